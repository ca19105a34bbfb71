namespace SELRAZO.Formularios
{
    partial class drarolorSolicitarLicencia
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.TextEdit txtNit;
        private DevExpress.XtraEditors.TextEdit txtNombreEmpresa;
        private DevExpress.XtraEditors.TextEdit txtNombreComercial;
        private DevExpress.XtraEditors.TextEdit txtDireccion;
        private DevExpress.XtraEditors.TextEdit txtTelefono;
        private DevExpress.XtraEditors.TextEdit txtCelular;
        private DevExpress.XtraEditors.TextEdit txtDepartamento;
        private DevExpress.XtraEditors.TextEdit txtCiudad;
        private DevExpress.XtraEditors.TextEdit txtResponsable;
        private DevExpress.XtraEditors.TextEdit txtTelefonoResponsable;
        private DevExpress.XtraEditors.TextEdit txtCorreoResponsable;
        private DevExpress.XtraEditors.MemoEdit txtMotivo;
        private DevExpress.XtraEditors.CheckEdit chkLicenciaTemporal;
        private DevExpress.XtraEditors.TextEdit txtClaveMes;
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

        /// <summary>
        /// Places one captioned editor on row fila of the form.
        /// </summary>
        private void ConfigurarCampo(DevExpress.XtraEditors.BaseEdit editor, string nombre, string titulo, int fila, int alto)
        {
            DevExpress.XtraEditors.LabelControl etiqueta = new DevExpress.XtraEditors.LabelControl();
            etiqueta.Location = new System.Drawing.Point(15, 18 + fila * 30);
            etiqueta.Name = "lbl" + nombre;
            etiqueta.Text = titulo;
            editor.Location = new System.Drawing.Point(170, 15 + fila * 30);
            editor.Name = nombre;
            editor.Size = new System.Drawing.Size(300, alto);
            editor.TabIndex = fila;
            this.Controls.Add(etiqueta);
            this.Controls.Add(editor);
        }

        private void InitializeComponent()
        {
            this.txtNit = new DevExpress.XtraEditors.TextEdit();
            this.txtNombreEmpresa = new DevExpress.XtraEditors.TextEdit();
            this.txtNombreComercial = new DevExpress.XtraEditors.TextEdit();
            this.txtDireccion = new DevExpress.XtraEditors.TextEdit();
            this.txtTelefono = new DevExpress.XtraEditors.TextEdit();
            this.txtCelular = new DevExpress.XtraEditors.TextEdit();
            this.txtDepartamento = new DevExpress.XtraEditors.TextEdit();
            this.txtCiudad = new DevExpress.XtraEditors.TextEdit();
            this.txtResponsable = new DevExpress.XtraEditors.TextEdit();
            this.txtTelefonoResponsable = new DevExpress.XtraEditors.TextEdit();
            this.txtCorreoResponsable = new DevExpress.XtraEditors.TextEdit();
            this.chkLicenciaTemporal = new DevExpress.XtraEditors.CheckEdit();
            this.txtClaveMes = new DevExpress.XtraEditors.TextEdit();
            this.txtMotivo = new DevExpress.XtraEditors.MemoEdit();
            this.btnEnviar = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancelar = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            this.ConfigurarCampo(this.txtNit, "txtNit", "Nit empresa", 0, 20);
            this.ConfigurarCampo(this.txtNombreEmpresa, "txtNombreEmpresa", "Razón social", 1, 20);
            this.ConfigurarCampo(this.txtNombreComercial, "txtNombreComercial", "Nombre comercial", 2, 20);
            this.ConfigurarCampo(this.txtDireccion, "txtDireccion", "Dirección", 3, 20);
            this.ConfigurarCampo(this.txtTelefono, "txtTelefono", "Teléfono", 4, 20);
            this.ConfigurarCampo(this.txtCelular, "txtCelular", "Celular", 5, 20);
            this.ConfigurarCampo(this.txtDepartamento, "txtDepartamento", "Departamento", 6, 20);
            this.ConfigurarCampo(this.txtCiudad, "txtCiudad", "Ciudad", 7, 20);
            this.ConfigurarCampo(this.txtResponsable, "txtResponsable", "Responsable", 8, 20);
            this.ConfigurarCampo(this.txtTelefonoResponsable, "txtTelefonoResponsable", "Teléfono contacto", 9, 20);
            this.ConfigurarCampo(this.txtCorreoResponsable, "txtCorreoResponsable", "Correo contacto", 10, 20);
            this.ConfigurarCampo(this.chkLicenciaTemporal, "chkLicenciaTemporal", "Licencia temporal", 11, 20);
            this.ConfigurarCampo(this.txtClaveMes, "txtClaveMes", "Clave mes", 12, 20);
            this.ConfigurarCampo(this.txtMotivo, "txtMotivo", "Motivo licencia", 13, 60);
            this.chkLicenciaTemporal.Properties.Caption = "";
            // 
            // btnEnviar
            // 
            this.btnEnviar.Location = new System.Drawing.Point(270, 500);
            this.btnEnviar.Name = "btnEnviar";
            this.btnEnviar.Size = new System.Drawing.Size(95, 30);
            this.btnEnviar.TabIndex = 14;
            this.btnEnviar.Text = "Enviar solicitud";
            this.btnEnviar.Click += new System.EventHandler(this.btnEnviar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new System.Drawing.Point(375, 500);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(95, 30);
            this.btnCancelar.TabIndex = 15;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // drarolorSolicitarLicencia
            // 
            this.ClientSize = new System.Drawing.Size(490, 545);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnEnviar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "drarolorSolicitarLicencia";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SOLICITUD DE CLAVE DE PRODUCTO";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
