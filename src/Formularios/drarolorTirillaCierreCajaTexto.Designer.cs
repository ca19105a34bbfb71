namespace SELRAZO.Formularios
{
    partial class drarolorTirillaCierreCajaTexto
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
            this.txtTirilla = new DevExpress.XtraEditors.MemoEdit();
            this.chkProductos = new DevExpress.XtraEditors.CheckEdit();
            this.btnAceptar = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancelar = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.txtTirilla.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkProductos.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // txtTirilla
            // 
            this.txtTirilla.Location = new System.Drawing.Point(12, 12);
            this.txtTirilla.Name = "txtTirilla";
            this.txtTirilla.Size = new System.Drawing.Size(456, 564);
            this.txtTirilla.TabIndex = 0;
            this.txtTirilla.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTirilla.Font = new System.Drawing.Font("Consolas", 9F);
            this.txtTirilla.Properties.ReadOnly = true;
            // 
            // chkProductos
            // 
            this.chkProductos.Location = new System.Drawing.Point(12, 595);
            this.chkProductos.Name = "chkProductos";
            this.chkProductos.Size = new System.Drawing.Size(200, 20);
            this.chkProductos.TabIndex = 1;
            this.chkProductos.Properties.Caption = "Incluir productos vendidos";
            this.chkProductos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkProductos.CheckedChanged += new System.EventHandler(this.chkProductos_CheckedChanged);
            // 
            // btnAceptar
            // 
            this.btnAceptar.Location = new System.Drawing.Point(248, 588);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(105, 40);
            this.btnAceptar.TabIndex = 2;
            this.btnAceptar.Text = "Imprimir";
            this.btnAceptar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new System.Drawing.Point(363, 588);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(105, 40);
            this.btnCancelar.TabIndex = 3;
            this.btnCancelar.Text = "Cerrar";
            this.btnCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // drarolorTirillaCierreCajaTexto
            // 
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new System.Drawing.Size(480, 640);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.chkProductos);
            this.Controls.Add(this.txtTirilla);
            this.Name = "drarolorTirillaCierreCajaTexto";
            this.Text = "Cierre de caja";
            this.Load += new System.EventHandler(this.drarolorTirillaCierreCajaTexto_Load);
            ((System.ComponentModel.ISupportInitialize)(this.chkProductos.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTirilla.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.MemoEdit txtTirilla;
        private DevExpress.XtraEditors.CheckEdit chkProductos;
        private DevExpress.XtraEditors.SimpleButton btnAceptar;
        private DevExpress.XtraEditors.SimpleButton btnCancelar;
    }
}
