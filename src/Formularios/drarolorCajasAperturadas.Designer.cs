namespace SELRAZO.Formularios
{
    partial class drarolorCajasAperturadas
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(drarolorCajasAperturadas));
            this.panel1 = new System.Windows.Forms.Panel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.btnCerrar = new DevExpress.XtraEditors.SimpleButton();
            this.btnExportarExcel = new DevExpress.XtraEditors.SimpleButton();
            this.grdAperturasCajas = new DevExpress.XtraGrid.GridControl();
            this.vwAperturasCajas = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.sfdRuta = new System.Windows.Forms.SaveFileDialog();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdAperturasCajas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwAperturasCajas)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.splitContainer1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(962, 561);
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
            this.splitContainer1.Panel1.Controls.Add(this.btnCerrar);
            this.splitContainer1.Panel1.Controls.Add(this.btnExportarExcel);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.grdAperturasCajas);
            this.splitContainer1.Size = new System.Drawing.Size(962, 561);
            this.splitContainer1.SplitterDistance = 48;
            this.splitContainer1.TabIndex = 2;
            // 
            // btnCerrar
            // 
            this.btnCerrar.Appearance.BackColor = System.Drawing.Color.White;
            this.btnCerrar.Appearance.Options.UseBackColor = true;
            this.btnCerrar.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnCerrar.Image = global::SELRAZO.Properties.Resources.Salir_32x32;
            this.btnCerrar.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnCerrar.Location = new System.Drawing.Point(545, 7);
            this.btnCerrar.Name = "btnCerrar";
            this.btnCerrar.Size = new System.Drawing.Size(100, 33);
            this.btnCerrar.TabIndex = 9;
            this.btnCerrar.Text = "Cerrar";
            this.btnCerrar.ToolTip = "Cerrar";
            this.btnCerrar.Click += new System.EventHandler(this.btnCerrar_Click);
            // 
            // btnExportarExcel
            // 
            this.btnExportarExcel.Appearance.BackColor = System.Drawing.Color.White;
            this.btnExportarExcel.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExportarExcel.Appearance.Options.UseBackColor = true;
            this.btnExportarExcel.Appearance.Options.UseFont = true;
            this.btnExportarExcel.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnExportarExcel.Image = ((System.Drawing.Image)(resources.GetObject("btnExportarExcel.Image")));
            this.btnExportarExcel.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnExportarExcel.Location = new System.Drawing.Point(439, 7);
            this.btnExportarExcel.Name = "btnExportarExcel";
            this.btnExportarExcel.Size = new System.Drawing.Size(100, 33);
            this.btnExportarExcel.TabIndex = 8;
            this.btnExportarExcel.Tag = "";
            this.btnExportarExcel.Text = "Exportar";
            this.btnExportarExcel.Click += new System.EventHandler(this.btnExportarExcel_Click);
            // 
            // grdAperturasCajas
            // 
            this.grdAperturasCajas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdAperturasCajas.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4);
            this.grdAperturasCajas.Location = new System.Drawing.Point(0, 0);
            this.grdAperturasCajas.MainView = this.vwAperturasCajas;
            this.grdAperturasCajas.Margin = new System.Windows.Forms.Padding(4);
            this.grdAperturasCajas.Name = "grdAperturasCajas";
            this.grdAperturasCajas.Size = new System.Drawing.Size(962, 509);
            this.grdAperturasCajas.TabIndex = 1;
            this.grdAperturasCajas.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.vwAperturasCajas});
            this.grdAperturasCajas.DoubleClick += new System.EventHandler(this.grdAperturasCajas_DoubleClick);
            // 
            // vwAperturasCajas
            // 
            this.vwAperturasCajas.GridControl = this.grdAperturasCajas;
            this.vwAperturasCajas.Name = "vwAperturasCajas";
            this.vwAperturasCajas.OptionsBehavior.ReadOnly = true;
            // 
            // drarolorCajasAperturadas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(962, 561);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "drarolorCajasAperturadas";
            this.Text = "Historico de cierres";
            this.Load += new System.EventHandler(this.drarolorCajasAperturadasP_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.drarolorCajasAperturadasP_KeyDown);
            this.panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdAperturasCajas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwAperturasCajas)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraGrid.GridControl grdAperturasCajas;
        private DevExpress.XtraGrid.Views.Grid.GridView vwAperturasCajas;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private DevExpress.XtraEditors.SimpleButton btnExportarExcel;
        private DevExpress.XtraEditors.SimpleButton btnCerrar;
        private System.Windows.Forms.SaveFileDialog sfdRuta;
    }
}
