namespace SELRAZO.Formularios
{
    partial class drarolorSaldosBodega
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(drarolorSaldosBodega));
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.bbExportarExcel = new DevExpress.XtraEditors.SimpleButton();
            this.bbEnviarCorreo = new DevExpress.XtraEditors.SimpleButton();
            this.bbcerrar = new DevExpress.XtraEditors.SimpleButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.grdDetalle = new DevExpress.XtraGrid.GridControl();
            this.vwDetalle = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.sfdRuta = new System.Windows.Forms.SaveFileDialog();
            this.flowLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetalle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwDetalle)).BeginInit();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(235, 236, 239);
            this.flowLayoutPanel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flowLayoutPanel1.Controls.Add(this.bbExportarExcel);
            this.flowLayoutPanel1.Controls.Add(this.bbEnviarCorreo);
            this.flowLayoutPanel1.Controls.Add(this.bbcerrar);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(831, 73);
            this.flowLayoutPanel1.TabIndex = 26;
            // 
            // bbExportarExcel
            // 
            this.bbExportarExcel.Appearance.Options.UseTextOptions = true;
            this.bbExportarExcel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.bbExportarExcel.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.bbExportarExcel.Image = ((System.Drawing.Image)(resources.GetObject("bbExportarExcel.Image")));
            this.bbExportarExcel.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopLeft;
            this.bbExportarExcel.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.TopCenter;
            this.bbExportarExcel.Location = new System.Drawing.Point(1, 1);
            this.bbExportarExcel.Margin = new System.Windows.Forms.Padding(1);
            this.bbExportarExcel.Name = "bbExportarExcel";
            this.bbExportarExcel.Size = new System.Drawing.Size(54, 68);
            this.bbExportarExcel.TabIndex = 1001;
            this.bbExportarExcel.Text = "Exportar";
            this.bbExportarExcel.Click += new System.EventHandler(this.bbExportarExcel_Click);
            // 
            // bbEnviarCorreo
            // 
            this.bbEnviarCorreo.Appearance.Options.UseTextOptions = true;
            this.bbEnviarCorreo.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.bbEnviarCorreo.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.bbEnviarCorreo.Image = ((System.Drawing.Image)(resources.GetObject("bbEnviarCorreo.Image")));
            this.bbEnviarCorreo.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.bbEnviarCorreo.Location = new System.Drawing.Point(57, 1);
            this.bbEnviarCorreo.Margin = new System.Windows.Forms.Padding(1);
            this.bbEnviarCorreo.Name = "bbEnviarCorreo";
            this.bbEnviarCorreo.Size = new System.Drawing.Size(55, 68);
            this.bbEnviarCorreo.TabIndex = 1010;
            this.bbEnviarCorreo.Text = "Enviar\r\nCorreo";
            this.bbEnviarCorreo.Click += new System.EventHandler(this.bbEnviarCorreo_Click);
            // 
            // bbcerrar
            // 
            this.bbcerrar.Appearance.Options.UseTextOptions = true;
            this.bbcerrar.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.bbcerrar.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.bbcerrar.Image = ((System.Drawing.Image)(resources.GetObject("bbcerrar.Image")));
            this.bbcerrar.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.bbcerrar.Location = new System.Drawing.Point(114, 1);
            this.bbcerrar.Margin = new System.Windows.Forms.Padding(1);
            this.bbcerrar.Name = "bbcerrar";
            this.bbcerrar.Size = new System.Drawing.Size(55, 68);
            this.bbcerrar.TabIndex = 1009;
            this.bbcerrar.Text = "Cerrar";
            this.bbcerrar.Click += new System.EventHandler(this.bbcerrar_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.grdDetalle);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 73);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(831, 463);
            this.panel1.TabIndex = 27;
            // 
            // grdDetalle
            // 
            this.grdDetalle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdDetalle.Location = new System.Drawing.Point(0, 0);
            this.grdDetalle.MainView = this.vwDetalle;
            this.grdDetalle.Name = "grdDetalle";
            this.grdDetalle.Size = new System.Drawing.Size(831, 463);
            this.grdDetalle.TabIndex = 35;
            this.grdDetalle.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.vwDetalle});
            // 
            // vwDetalle
            // 
            this.vwDetalle.GridControl = this.grdDetalle;
            this.vwDetalle.Name = "vwDetalle";
            this.vwDetalle.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.vwDetalle.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.vwDetalle.OptionsBehavior.Editable = false;
            this.vwDetalle.OptionsBehavior.ReadOnly = true;
            this.vwDetalle.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.vwDetalle.OptionsView.ShowAutoFilterRow = true;
            this.vwDetalle.OptionsView.ShowFooter = true;
            // 
            // drarolorSaldosBodega
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(831, 536);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "drarolorSaldosBodega";
            this.Text = "Saldos Bodegas";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.drarolorSaldosBodega_Load);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdDetalle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwDetalle)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private DevExpress.XtraEditors.SimpleButton bbcerrar;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraGrid.GridControl grdDetalle;
        private DevExpress.XtraGrid.Views.Grid.GridView vwDetalle;
        private DevExpress.XtraEditors.SimpleButton bbExportarExcel;
        private System.Windows.Forms.SaveFileDialog sfdRuta;
        private DevExpress.XtraEditors.SimpleButton bbEnviarCorreo;
    }
}
