namespace SELRAZO.Informes
{
    partial class drarolorComprobanteDiario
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(drarolorComprobanteDiario));
            this.panel1 = new System.Windows.Forms.Panel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.btnTirillaRangoFecha = new DevExpress.XtraEditors.SimpleButton();
            this.btnEnviarCorreo = new DevExpress.XtraEditors.SimpleButton();
            this.btnTirilla = new DevExpress.XtraEditors.SimpleButton();
            this.dtmFechaInicio = new DevExpress.XtraEditors.DateEdit();
            this.dtmFechaFin = new DevExpress.XtraEditors.DateEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.btnConsultar = new DevExpress.XtraEditors.SimpleButton();
            this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            this.cmbCajas = new System.Windows.Forms.ComboBox();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaInicio.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaInicio.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaFin.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaFin.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.splitContainer1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(992, 588);
            this.panel1.TabIndex = 0;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.cmbCajas);
            this.splitContainer1.Panel1.Controls.Add(this.btnTirillaRangoFecha);
            this.splitContainer1.Panel1.Controls.Add(this.btnEnviarCorreo);
            this.splitContainer1.Panel1.Controls.Add(this.btnTirilla);
            this.splitContainer1.Panel1.Controls.Add(this.dtmFechaInicio);
            this.splitContainer1.Panel1.Controls.Add(this.dtmFechaFin);
            this.splitContainer1.Panel1.Controls.Add(this.labelControl2);
            this.splitContainer1.Panel1.Controls.Add(this.labelControl1);
            this.splitContainer1.Panel1.Controls.Add(this.btnConsultar);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.reportViewer1);
            this.splitContainer1.Size = new System.Drawing.Size(992, 588);
            this.splitContainer1.SplitterDistance = 57;
            this.splitContainer1.TabIndex = 0;
            // 
            // btnTirillaRangoFecha
            // 
            this.btnTirillaRangoFecha.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnTirillaRangoFecha.Image = ((System.Drawing.Image)(resources.GetObject("btnTirillaRangoFecha.Image")));
            this.btnTirillaRangoFecha.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnTirillaRangoFecha.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.btnTirillaRangoFecha.Location = new System.Drawing.Point(756, 5);
            this.btnTirillaRangoFecha.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnTirillaRangoFecha.Name = "btnTirillaRangoFecha";
            this.btnTirillaRangoFecha.Size = new System.Drawing.Size(105, 36);
            this.btnTirillaRangoFecha.TabIndex = 78;
            this.btnTirillaRangoFecha.Text = "Tirilla por \r\nrango fecha";
            this.btnTirillaRangoFecha.Click += new System.EventHandler(this.btnTirillaRangoFecha_Click);
            // 
            // btnEnviarCorreo
            // 
            this.btnEnviarCorreo.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnEnviarCorreo.Image = ((System.Drawing.Image)(resources.GetObject("btnEnviarCorreo.Image")));
            this.btnEnviarCorreo.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnEnviarCorreo.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.btnEnviarCorreo.Location = new System.Drawing.Point(867, 5);
            this.btnEnviarCorreo.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnEnviarCorreo.Name = "btnEnviarCorreo";
            this.btnEnviarCorreo.Size = new System.Drawing.Size(113, 36);
            this.btnEnviarCorreo.TabIndex = 77;
            this.btnEnviarCorreo.Text = "Enviar Correo";
            this.btnEnviarCorreo.Click += new System.EventHandler(this.btnEnviarCorreo_Click);
            // 
            // btnTirilla
            // 
            this.btnTirilla.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnTirilla.Image = ((System.Drawing.Image)(resources.GetObject("btnTirilla.Image")));
            this.btnTirilla.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnTirilla.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.btnTirilla.Location = new System.Drawing.Point(650, 5);
            this.btnTirilla.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnTirilla.Name = "btnTirilla";
            this.btnTirilla.Size = new System.Drawing.Size(100, 36);
            this.btnTirilla.TabIndex = 76;
            this.btnTirilla.Text = "Tirilla";
            this.btnTirilla.Click += new System.EventHandler(this.btnTirilla_Click);
            // 
            // dtmFechaInicio
            // 
            this.dtmFechaInicio.EditValue = null;
            this.dtmFechaInicio.Location = new System.Drawing.Point(40, 12);
            this.dtmFechaInicio.Name = "dtmFechaInicio";
            this.dtmFechaInicio.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtmFechaInicio.Properties.Appearance.Options.UseFont = true;
            this.dtmFechaInicio.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtmFechaInicio.Properties.CalendarTimeEditing = DevExpress.Utils.DefaultBoolean.True;
            this.dtmFechaInicio.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtmFechaInicio.Properties.DisplayFormat.FormatString = "yyyy-MM-dd HH:mm:ss";
            this.dtmFechaInicio.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dtmFechaInicio.Properties.EditFormat.FormatString = "yyyy-MM-dd HH:mm";
            this.dtmFechaInicio.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dtmFechaInicio.Properties.Mask.EditMask = "yyyy-MM-dd HH:mm:ss";
            this.dtmFechaInicio.Size = new System.Drawing.Size(161, 24);
            this.dtmFechaInicio.TabIndex = 71;
            // 
            // dtmFechaFin
            // 
            this.dtmFechaFin.EditValue = null;
            this.dtmFechaFin.Location = new System.Drawing.Point(253, 12);
            this.dtmFechaFin.Name = "dtmFechaFin";
            this.dtmFechaFin.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtmFechaFin.Properties.Appearance.Options.UseFont = true;
            this.dtmFechaFin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtmFechaFin.Properties.CalendarTimeEditing = DevExpress.Utils.DefaultBoolean.True;
            this.dtmFechaFin.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtmFechaFin.Properties.DisplayFormat.FormatString = "yyyy-MM-dd HH:mm:ss";
            this.dtmFechaFin.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dtmFechaFin.Properties.EditFormat.FormatString = "yyyy-MM-dd HH:mm:ss";
            this.dtmFechaFin.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dtmFechaFin.Properties.Mask.EditMask = "yyyy-MM-dd HH:mm:ss";
            this.dtmFechaFin.Size = new System.Drawing.Size(161, 24);
            this.dtmFechaFin.TabIndex = 73;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl2.Location = new System.Drawing.Point(206, 15);
            this.labelControl2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(36, 17);
            this.labelControl2.TabIndex = 74;
            this.labelControl2.Text = "Fecha";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1.Location = new System.Drawing.Point(5, 15);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(31, 17);
            this.labelControl1.TabIndex = 72;
            this.labelControl1.Text = "Inicio";
            // 
            // btnConsultar
            // 
            this.btnConsultar.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnConsultar.Image = ((System.Drawing.Image)(resources.GetObject("btnConsultar.Image")));
            this.btnConsultar.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnConsultar.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.btnConsultar.Location = new System.Drawing.Point(545, 5);
            this.btnConsultar.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnConsultar.Name = "btnConsultar";
            this.btnConsultar.Size = new System.Drawing.Size(99, 36);
            this.btnConsultar.TabIndex = 75;
            this.btnConsultar.Text = "Ver reporte";
            this.btnConsultar.Click += new System.EventHandler(this.btnConsultar_Click);
            // 
            // reportViewer1
            // 
            this.reportViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.reportViewer1.Location = new System.Drawing.Point(0, 0);
            this.reportViewer1.Name = "reportViewer1";
            this.reportViewer1.Size = new System.Drawing.Size(992, 527);
            this.reportViewer1.TabIndex = 3;
            // 
            // cmbCajas
            // 
            this.cmbCajas.FormattingEnabled = true;
            this.cmbCajas.Location = new System.Drawing.Point(418, 13);
            this.cmbCajas.Name = "cmbCajas";
            this.cmbCajas.Size = new System.Drawing.Size(121, 21);
            this.cmbCajas.TabIndex = 79;
            this.cmbCajas.SelectedIndexChanged += new System.EventHandler(this.cmbCajas_SelectedIndexChanged);
            // 
            // drarolorComprobanteDiario
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(992, 588);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "drarolorComprobanteDiario";
            this.Text = "Comprobante diario ";
            this.Load += new System.EventHandler(this.drarolorComprobanteDiarioP_Load);
            this.panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaInicio.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaInicio.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaFin.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaFin.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private DevExpress.XtraEditors.SimpleButton btnTirilla;
        private DevExpress.XtraEditors.DateEdit dtmFechaInicio;
        private DevExpress.XtraEditors.DateEdit dtmFechaFin;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton btnConsultar;
        private Microsoft.Reporting.WinForms.ReportViewer reportViewer1;
        private DevExpress.XtraEditors.SimpleButton btnEnviarCorreo;
        private DevExpress.XtraEditors.SimpleButton btnTirillaRangoFecha;
        private System.Windows.Forms.ComboBox cmbCajas;
    }
}
