namespace SELRAZO.Formularios {
    partial class drarolorTotalizarFacturas {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(drarolorTotalizarFacturas));
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.dtmfechafin = new DevExpress.XtraEditors.DateEdit();
            this.LabelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.dtmfechainicio = new DevExpress.XtraEditors.DateEdit();
            this.lblCantidad = new DevExpress.XtraEditors.LabelControl();
            this.bbprogreso = new DevExpress.XtraEditors.ProgressBarControl();
            this.lblDocumento = new DevExpress.XtraEditors.LabelControl();
            this.btnTotalizarFacturas = new System.Windows.Forms.Button();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            ((System.ComponentModel.ISupportInitialize)(this.dtmfechafin.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmfechafin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmfechainicio.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmfechainicio.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bbprogreso.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControl1.Location = new System.Drawing.Point(225, 16);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(53, 13);
            this.labelControl1.TabIndex = 20;
            this.labelControl1.Text = "Fecha fin";
            // 
            // dtmfechafin
            // 
            this.dtmfechafin.EditValue = null;
            this.dtmfechafin.Location = new System.Drawing.Point(284, 13);
            this.dtmfechafin.Name = "dtmfechafin";
            this.dtmfechafin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtmfechafin.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtmfechafin.Size = new System.Drawing.Size(138, 20);
            this.dtmfechafin.TabIndex = 21;
            // 
            // LabelControl4
            // 
            this.LabelControl4.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelControl4.Appearance.ForeColor = System.Drawing.Color.Black;
            this.LabelControl4.Location = new System.Drawing.Point(6, 14);
            this.LabelControl4.Name = "LabelControl4";
            this.LabelControl4.Size = new System.Drawing.Size(69, 13);
            this.LabelControl4.TabIndex = 18;
            this.LabelControl4.Text = "Fecha inicio";
            // 
            // dtmfechainicio
            // 
            this.dtmfechainicio.EditValue = null;
            this.dtmfechainicio.Location = new System.Drawing.Point(81, 11);
            this.dtmfechainicio.Name = "dtmfechainicio";
            this.dtmfechainicio.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtmfechainicio.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtmfechainicio.Size = new System.Drawing.Size(138, 20);
            this.dtmfechainicio.TabIndex = 19;
            // 
            // lblCantidad
            // 
            this.lblCantidad.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCantidad.Location = new System.Drawing.Point(6, 109);
            this.lblCantidad.Name = "lblCantidad";
            this.lblCantidad.Size = new System.Drawing.Size(61, 16);
            this.lblCantidad.TabIndex = 24;
            this.lblCantidad.Text = "lblcantidad";
            this.lblCantidad.Visible = false;
            // 
            // bbprogreso
            // 
            this.bbprogreso.EditValue = null;
            this.bbprogreso.Location = new System.Drawing.Point(6, 52);
            this.bbprogreso.Name = "bbprogreso";
            this.bbprogreso.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bbprogreso.Properties.AutoHeight = true;
            this.bbprogreso.Properties.ShowTitle = true;
            this.bbprogreso.Size = new System.Drawing.Size(277, 22);
            this.bbprogreso.TabIndex = 22;
            this.bbprogreso.TabStop = true;
            this.bbprogreso.Visible = false;
            // 
            // lblDocumento
            // 
            this.lblDocumento.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDocumento.Location = new System.Drawing.Point(6, 80);
            this.lblDocumento.Name = "lblDocumento";
            this.lblDocumento.Size = new System.Drawing.Size(76, 16);
            this.lblDocumento.TabIndex = 23;
            this.lblDocumento.Text = "lbldocumento";
            this.lblDocumento.Visible = false;
            // 
            // btnTotalizarFacturas
            // 
            this.btnTotalizarFacturas.Location = new System.Drawing.Point(323, 52);
            this.btnTotalizarFacturas.Name = "btnTotalizarFacturas";
            this.btnTotalizarFacturas.Size = new System.Drawing.Size(115, 44);
            this.btnTotalizarFacturas.TabIndex = 25;
            this.btnTotalizarFacturas.Text = "Totalizar facturas";
            this.btnTotalizarFacturas.UseVisualStyleBackColor = true;
            this.btnTotalizarFacturas.Click += new System.EventHandler(this.btnTotalizarFacturas_Click);
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.btnTotalizarFacturas);
            this.groupControl1.Controls.Add(this.dtmfechainicio);
            this.groupControl1.Controls.Add(this.lblCantidad);
            this.groupControl1.Controls.Add(this.LabelControl4);
            this.groupControl1.Controls.Add(this.bbprogreso);
            this.groupControl1.Controls.Add(this.dtmfechafin);
            this.groupControl1.Controls.Add(this.lblDocumento);
            this.groupControl1.Controls.Add(this.labelControl1);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl1.Location = new System.Drawing.Point(0, 0);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.ShowCaption = false;
            this.groupControl1.Size = new System.Drawing.Size(471, 136);
            this.groupControl1.TabIndex = 26;
            this.groupControl1.Text = "groupControl1";
            // 
            // drarolorTotalizarFacturas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(471, 136);
            this.Controls.Add(this.groupControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "drarolorTotalizarFacturas";
            this.Text = "Totalizar facturas";
            this.Load += new System.EventHandler(this.drarolorTotalizarFacturas_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dtmfechafin.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmfechafin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmfechainicio.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmfechainicio.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bbprogreso.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.DateEdit dtmfechafin;
        private DevExpress.XtraEditors.LabelControl LabelControl4;
        private DevExpress.XtraEditors.DateEdit dtmfechainicio;
        private DevExpress.XtraEditors.LabelControl lblCantidad;
        private DevExpress.XtraEditors.ProgressBarControl bbprogreso;
        private DevExpress.XtraEditors.LabelControl lblDocumento;
        private System.Windows.Forms.Button btnTotalizarFacturas;
        private DevExpress.XtraEditors.GroupControl groupControl1;
    }
}
