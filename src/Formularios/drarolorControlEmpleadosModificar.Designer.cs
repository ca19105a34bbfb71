namespace SELRAZO.Formularios
{
    partial class drarolorControlEmpleadosModificar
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
            this.lblEmpleado = new DevExpress.XtraEditors.LabelControl();
            this.txtEmpleado = new DevExpress.XtraEditors.TextEdit();
            this.lblFechaIngreso = new DevExpress.XtraEditors.LabelControl();
            this.dtmFechaIngreso = new DevExpress.XtraEditors.DateEdit();
            this.lblFechaSalida = new DevExpress.XtraEditors.LabelControl();
            this.dtmFechaSalida = new DevExpress.XtraEditors.DateEdit();
            this.btnGuardar = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancelar = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // lblEmpleado
            // 
            this.lblEmpleado.Location = new System.Drawing.Point(12, 12);
            this.lblEmpleado.Name = "lblEmpleado";
            this.lblEmpleado.Text = "Empleado";
            // 
            // txtEmpleado
            // 
            this.txtEmpleado.Location = new System.Drawing.Point(12, 28);
            this.txtEmpleado.Name = "txtEmpleado";
            this.txtEmpleado.Size = new System.Drawing.Size(330, 22);
            this.txtEmpleado.Enabled = false;
            // 
            // lblFechaIngreso
            // 
            this.lblFechaIngreso.Location = new System.Drawing.Point(12, 58);
            this.lblFechaIngreso.Name = "lblFechaIngreso";
            this.lblFechaIngreso.Text = "Fecha y hora de ingreso";
            // 
            // dtmFechaIngreso
            // 
            this.dtmFechaIngreso.Location = new System.Drawing.Point(12, 74);
            this.dtmFechaIngreso.Name = "dtmFechaIngreso";
            this.dtmFechaIngreso.Size = new System.Drawing.Size(160, 22);
            this.dtmFechaIngreso.Properties.Mask.EditMask = "g";
            this.dtmFechaIngreso.Properties.Mask.UseMaskAsDisplayFormat = true;
            // 
            // lblFechaSalida
            // 
            this.lblFechaSalida.Location = new System.Drawing.Point(182, 58);
            this.lblFechaSalida.Name = "lblFechaSalida";
            this.lblFechaSalida.Text = "Fecha y hora de salida";
            // 
            // dtmFechaSalida
            // 
            this.dtmFechaSalida.Location = new System.Drawing.Point(182, 74);
            this.dtmFechaSalida.Name = "dtmFechaSalida";
            this.dtmFechaSalida.Size = new System.Drawing.Size(160, 22);
            this.dtmFechaSalida.Properties.Mask.EditMask = "g";
            this.dtmFechaSalida.Properties.Mask.UseMaskAsDisplayFormat = true;
            // 
            // btnGuardar
            // 
            this.btnGuardar.Location = new System.Drawing.Point(142, 110);
            this.btnGuardar.Name = "btnGuardar";
            this.btnGuardar.Size = new System.Drawing.Size(95, 28);
            this.btnGuardar.Text = "Guardar";
            this.btnGuardar.Click += new System.EventHandler(this.btnGuardar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new System.Drawing.Point(247, 110);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(95, 28);
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // drarolorControlEmpleadosModificar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnGuardar);
            this.Controls.Add(this.dtmFechaSalida);
            this.Controls.Add(this.lblFechaSalida);
            this.Controls.Add(this.dtmFechaIngreso);
            this.Controls.Add(this.lblFechaIngreso);
            this.Controls.Add(this.txtEmpleado);
            this.Controls.Add(this.lblEmpleado);
            this.Name = "drarolorControlEmpleadosModificar";
            this.ClientSize = new System.Drawing.Size(356, 150);
            this.Text = "Modificar Ingreso del Empleado";
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.LabelControl lblEmpleado;
        private DevExpress.XtraEditors.TextEdit txtEmpleado;
        private DevExpress.XtraEditors.LabelControl lblFechaIngreso;
        private DevExpress.XtraEditors.DateEdit dtmFechaIngreso;
        private DevExpress.XtraEditors.LabelControl lblFechaSalida;
        private DevExpress.XtraEditors.DateEdit dtmFechaSalida;
        private DevExpress.XtraEditors.SimpleButton btnGuardar;
        private DevExpress.XtraEditors.SimpleButton btnCancelar;
    }
}
