namespace SELRAZO.Formularios
{
    partial class drarolorCorreos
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
            this.lblDestinatario = new DevExpress.XtraEditors.LabelControl();
            this.txtDestinatario = new DevExpress.XtraEditors.TextEdit();
            this.lblCC = new DevExpress.XtraEditors.LabelControl();
            this.txtCC = new DevExpress.XtraEditors.TextEdit();
            this.lblCorreoInventario = new DevExpress.XtraEditors.LabelControl();
            this.txtCorreoInventario = new DevExpress.XtraEditors.TextEdit();
            this.chkEnviaCierreCaja = new DevExpress.XtraEditors.CheckEdit();
            this.btnGuardar = new DevExpress.XtraEditors.SimpleButton();
            this.btnCerrar = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // lblDestinatario
            // 
            this.lblDestinatario.Location = new System.Drawing.Point(12, 12);
            this.lblDestinatario.Name = "lblDestinatario";
            this.lblDestinatario.Text = "Correo destinatario";
            // 
            // txtDestinatario
            // 
            this.txtDestinatario.Location = new System.Drawing.Point(12, 28);
            this.txtDestinatario.Name = "txtDestinatario";
            this.txtDestinatario.Size = new System.Drawing.Size(400, 22);
            // 
            // lblCC
            // 
            this.lblCC.Location = new System.Drawing.Point(12, 58);
            this.lblCC.Name = "lblCC";
            this.lblCC.Text = "Con copia a (CC)";
            // 
            // txtCC
            // 
            this.txtCC.Location = new System.Drawing.Point(12, 74);
            this.txtCC.Name = "txtCC";
            this.txtCC.Size = new System.Drawing.Size(400, 22);
            // 
            // lblCorreoInventario
            // 
            this.lblCorreoInventario.Location = new System.Drawing.Point(12, 104);
            this.lblCorreoInventario.Name = "lblCorreoInventario";
            this.lblCorreoInventario.Text = "Correo para el informe de inventario";
            // 
            // txtCorreoInventario
            // 
            this.txtCorreoInventario.Location = new System.Drawing.Point(12, 120);
            this.txtCorreoInventario.Name = "txtCorreoInventario";
            this.txtCorreoInventario.Size = new System.Drawing.Size(400, 22);
            // 
            // chkEnviaCierreCaja
            // 
            this.chkEnviaCierreCaja.Location = new System.Drawing.Point(12, 154);
            this.chkEnviaCierreCaja.Name = "chkEnviaCierreCaja";
            this.chkEnviaCierreCaja.Size = new System.Drawing.Size(400, 22);
            this.chkEnviaCierreCaja.Properties.Caption = "Enviar correo al generar el cierre de caja";
            // 
            // btnGuardar
            // 
            this.btnGuardar.Location = new System.Drawing.Point(212, 190);
            this.btnGuardar.Name = "btnGuardar";
            this.btnGuardar.Size = new System.Drawing.Size(95, 28);
            this.btnGuardar.Text = "Guardar";
            this.btnGuardar.Click += new System.EventHandler(this.btnGuardar_Click);
            // 
            // btnCerrar
            // 
            this.btnCerrar.Location = new System.Drawing.Point(317, 190);
            this.btnCerrar.Name = "btnCerrar";
            this.btnCerrar.Size = new System.Drawing.Size(95, 28);
            this.btnCerrar.Text = "Cerrar";
            this.btnCerrar.Click += new System.EventHandler(this.btnCerrar_Click);
            // 
            // drarolorCorreos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnCerrar);
            this.Controls.Add(this.btnGuardar);
            this.Controls.Add(this.chkEnviaCierreCaja);
            this.Controls.Add(this.txtCorreoInventario);
            this.Controls.Add(this.lblCorreoInventario);
            this.Controls.Add(this.txtCC);
            this.Controls.Add(this.lblCC);
            this.Controls.Add(this.txtDestinatario);
            this.Controls.Add(this.lblDestinatario);
            this.Name = "drarolorCorreos";
            this.ClientSize = new System.Drawing.Size(426, 232);
            this.Text = "Configuración de Correos";
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Load += new System.EventHandler(this.drarolorCorreos_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.LabelControl lblDestinatario;
        private DevExpress.XtraEditors.TextEdit txtDestinatario;
        private DevExpress.XtraEditors.LabelControl lblCC;
        private DevExpress.XtraEditors.TextEdit txtCC;
        private DevExpress.XtraEditors.LabelControl lblCorreoInventario;
        private DevExpress.XtraEditors.TextEdit txtCorreoInventario;
        private DevExpress.XtraEditors.CheckEdit chkEnviaCierreCaja;
        private DevExpress.XtraEditors.SimpleButton btnGuardar;
        private DevExpress.XtraEditors.SimpleButton btnCerrar;
    }
}
