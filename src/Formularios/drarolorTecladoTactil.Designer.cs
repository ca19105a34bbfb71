namespace SELRAZO.Formularios
{
    partial class drarolorTecladoTactil
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.LabelControl lblTitulo;
        private DevExpress.XtraEditors.TextEdit txtValor;
        private DevExpress.XtraEditors.SimpleButton btnBorrar;
        private DevExpress.XtraEditors.SimpleButton btnLimpiar;
        private DevExpress.XtraEditors.SimpleButton btnAceptar;
        private DevExpress.XtraEditors.SimpleButton btnCancelar;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private DevExpress.XtraEditors.SimpleButton ConfigurarTecla(string texto, int columna, int fila, System.EventHandler alPulsar)
        {
            DevExpress.XtraEditors.SimpleButton boton = new DevExpress.XtraEditors.SimpleButton();
            boton.Appearance.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold);
            boton.Location = new System.Drawing.Point(15 + columna * 80, 90 + fila * 65);
            boton.Name = "btn" + texto;
            boton.Size = new System.Drawing.Size(75, 60);
            boton.TabStop = false;
            boton.Text = texto;
            boton.Click += alPulsar;
            this.Controls.Add(boton);
            return boton;
        }

        private void InitializeComponent()
        {
            this.lblTitulo = new DevExpress.XtraEditors.LabelControl();
            this.txtValor = new DevExpress.XtraEditors.TextEdit();
            this.SuspendLayout();
            // 
            // lblTitulo
            // 
            this.lblTitulo.Appearance.Font = new System.Drawing.Font("Tahoma", 11F);
            this.lblTitulo.Location = new System.Drawing.Point(15, 15);
            this.lblTitulo.Name = "lblTitulo";
            // 
            // txtValor
            // 
            this.txtValor.Location = new System.Drawing.Point(15, 45);
            this.txtValor.Name = "txtValor";
            this.txtValor.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 16F);
            this.txtValor.Size = new System.Drawing.Size(315, 32);
            this.txtValor.TabIndex = 0;
            // 
            // teclas
            // 
            string[] teclas = { "7", "8", "9", "4", "5", "6", "1", "2", "3", "0",
                System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator };
            for (int i = 0; i < teclas.Length; i++)
                this.ConfigurarTecla(teclas[i], i % 3, i / 3, new System.EventHandler(this.btnTecla_Click));
            this.btnBorrar = this.ConfigurarTecla("←", 2, 3, new System.EventHandler(this.btnBorrar_Click));
            this.btnLimpiar = this.ConfigurarTecla("C", 3, 0, new System.EventHandler(this.btnLimpiar_Click));
            this.btnAceptar = this.ConfigurarTecla("OK", 3, 1, new System.EventHandler(this.btnAceptar_Click));
            this.btnCancelar = this.ConfigurarTecla("X", 3, 2, new System.EventHandler(this.btnCancelar_Click));
            // 
            // drarolorTecladoTactil
            // 
            this.ClientSize = new System.Drawing.Size(345, 355);
            this.Controls.Add(this.txtValor);
            this.Controls.Add(this.lblTitulo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "drarolorTecladoTactil";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "TECLADO";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
