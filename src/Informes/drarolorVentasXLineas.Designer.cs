namespace SELRAZO.Informes
{
    partial class drarolorVentasXLineas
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(drarolorVentasXLineas));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.btnEnviarCorreo = new DevExpress.XtraEditors.SimpleButton();
            this.btnConsultar = new DevExpress.XtraEditors.SimpleButton();
            this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.dtmFechaInicio = new DevExpress.XtraEditors.DateEdit();
            this.dtmFechaFin = new DevExpress.XtraEditors.DateEdit();
            this.btnGrafica = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancelar = new DevExpress.XtraEditors.SimpleButton();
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
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.btnGrafica);
            this.splitContainer1.Panel1.Controls.Add(this.btnCancelar);
            this.splitContainer1.Panel1.Controls.Add(this.labelControl2);
            this.splitContainer1.Panel1.Controls.Add(this.labelControl1);
            this.splitContainer1.Panel1.Controls.Add(this.dtmFechaInicio);
            this.splitContainer1.Panel1.Controls.Add(this.dtmFechaFin);
            this.splitContainer1.Panel1.Controls.Add(this.btnEnviarCorreo);
            this.splitContainer1.Panel1.Controls.Add(this.btnConsultar);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.reportViewer1);
            this.splitContainer1.Size = new System.Drawing.Size(836, 570);
            this.splitContainer1.SplitterDistance = 48;
            this.splitContainer1.TabIndex = 0;
            // 
            // btnEnviarCorreo
            // 
            this.btnEnviarCorreo.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnEnviarCorreo.Image = ((System.Drawing.Image)(resources.GetObject("btnEnviarCorreo.Image")));
            this.btnEnviarCorreo.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnEnviarCorreo.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.btnEnviarCorreo.Location = new System.Drawing.Point(594, 4);
            this.btnEnviarCorreo.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnEnviarCorreo.Name = "btnEnviarCorreo";
            this.btnEnviarCorreo.Size = new System.Drawing.Size(113, 35);
            this.btnEnviarCorreo.TabIndex = 79;
            this.btnEnviarCorreo.Text = "Enviar Correo";
            this.btnEnviarCorreo.Click += new System.EventHandler(this.btnEnviarCorreo_Click);
            // 
            // btnConsultar
            // 
            this.btnConsultar.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnConsultar.Image = ((System.Drawing.Image)(resources.GetObject("btnConsultar.Image")));
            this.btnConsultar.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnConsultar.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.btnConsultar.Location = new System.Drawing.Point(356, 4);
            this.btnConsultar.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnConsultar.Name = "btnConsultar";
            this.btnConsultar.Size = new System.Drawing.Size(113, 35);
            this.btnConsultar.TabIndex = 75;
            this.btnConsultar.Text = "Ver reporte";
            this.btnConsultar.Click += new System.EventHandler(this.btnConsultar_Click);
            // 
            // reportViewer1
            // 
            this.reportViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.reportViewer1.Location = new System.Drawing.Point(0, 0);
            this.reportViewer1.Name = "reportViewer1";
            this.reportViewer1.Size = new System.Drawing.Size(836, 518);
            this.reportViewer1.TabIndex = 4;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl2.Location = new System.Drawing.Point(187, 14);
            this.labelControl2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(17, 16);
            this.labelControl2.TabIndex = 92;
            this.labelControl2.Text = "Fin";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1.Location = new System.Drawing.Point(5, 14);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(30, 16);
            this.labelControl1.TabIndex = 91;
            this.labelControl1.Text = "Inicio";
            // 
            // dtmFechaInicio
            // 
            this.dtmFechaInicio.EditValue = null;
            this.dtmFechaInicio.Location = new System.Drawing.Point(41, 11);
            this.dtmFechaInicio.Name = "dtmFechaInicio";
            this.dtmFechaInicio.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtmFechaInicio.Properties.Appearance.Options.UseFont = true;
            this.dtmFechaInicio.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtmFechaInicio.Properties.CalendarTimeEditing = DevExpress.Utils.DefaultBoolean.True;
            this.dtmFechaInicio.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtmFechaInicio.Properties.DisplayFormat.FormatString = "yyyy-MM-dd HH:mm";
            this.dtmFechaInicio.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dtmFechaInicio.Properties.EditFormat.FormatString = "yyyy-MM-dd HH:mm";
            this.dtmFechaInicio.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dtmFechaInicio.Properties.Mask.EditMask = "yyyy-MM-dd HH:mm";
            this.dtmFechaInicio.Size = new System.Drawing.Size(140, 22);
            this.dtmFechaInicio.TabIndex = 89;
            // 
            // dtmFechaFin
            // 
            this.dtmFechaFin.EditValue = null;
            this.dtmFechaFin.Location = new System.Drawing.Point(210, 11);
            this.dtmFechaFin.Name = "dtmFechaFin";
            this.dtmFechaFin.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtmFechaFin.Properties.Appearance.Options.UseFont = true;
            this.dtmFechaFin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtmFechaFin.Properties.CalendarTimeEditing = DevExpress.Utils.DefaultBoolean.True;
            this.dtmFechaFin.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtmFechaFin.Properties.DisplayFormat.FormatString = "yyyy-MM-dd HH:mm";
            this.dtmFechaFin.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dtmFechaFin.Properties.EditFormat.FormatString = "yyyy-MM-dd HH:mm";
            this.dtmFechaFin.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dtmFechaFin.Properties.Mask.EditMask = "yyyy-MM-dd HH:mm";
            this.dtmFechaFin.Size = new System.Drawing.Size(140, 22);
            this.dtmFechaFin.TabIndex = 90;
            // 
            // btnGrafica
            // 
            this.btnGrafica.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGrafica.Appearance.Options.UseFont = true;
            this.btnGrafica.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnGrafica.Image = ((System.Drawing.Image)(resources.GetObject("btnGrafica.Image")));
            this.btnGrafica.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnGrafica.Location = new System.Drawing.Point(475, 4);
            this.btnGrafica.Name = "btnGrafica";
            this.btnGrafica.Size = new System.Drawing.Size(113, 35);
            this.btnGrafica.TabIndex = 205;
            this.btnGrafica.Text = "Cubo";
            this.btnGrafica.Click += new System.EventHandler(this.btnGrafica_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.Appearance.ForeColor = System.Drawing.Color.Black;
            this.btnCancelar.Appearance.Options.UseFont = true;
            this.btnCancelar.Appearance.Options.UseForeColor = true;
            this.btnCancelar.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnCancelar.Image = global::SELRAZO.Properties.Resources.Salir_32x32;
            this.btnCancelar.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnCancelar.Location = new System.Drawing.Point(713, 4);
            this.btnCancelar.Margin = new System.Windows.Forms.Padding(4);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(110, 35);
            this.btnCancelar.TabIndex = 204;
            this.btnCancelar.Text = "Salir";
            this.btnCancelar.ToolTip = "Cancelar";
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // drarolorVentasXLineas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(836, 570);
            this.Controls.Add(this.splitContainer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "drarolorVentasXLineas";
            this.Text = "Ventas de productos por linea";
            this.Load += new System.EventHandler(this.drarolorVentasProductosConsolidado_Load);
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

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private DevExpress.XtraEditors.SimpleButton btnConsultar;
        private Microsoft.Reporting.WinForms.ReportViewer reportViewer1;
        private DevExpress.XtraEditors.SimpleButton btnEnviarCorreo;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.DateEdit dtmFechaInicio;
        private DevExpress.XtraEditors.DateEdit dtmFechaFin;
        private DevExpress.XtraEditors.SimpleButton btnGrafica;
        private DevExpress.XtraEditors.SimpleButton btnCancelar;
    }
}
