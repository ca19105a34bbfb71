namespace SELRAZO.Formularios
{
    partial class drarolorAbrirPDF
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PrintPreviewControl vistaPrevia;
        private DevExpress.XtraEditors.PanelControl pnlBotones;
        private DevExpress.XtraEditors.LabelControl lblPaginas;
        private DevExpress.XtraEditors.SimpleButton btnImprimir;
        private DevExpress.XtraEditors.SimpleButton btnCerrar;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) components.Dispose();
                if (documento != null) documento.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.vistaPrevia = new System.Windows.Forms.PrintPreviewControl();
            this.pnlBotones = new DevExpress.XtraEditors.PanelControl();
            this.lblPaginas = new DevExpress.XtraEditors.LabelControl();
            this.btnImprimir = new DevExpress.XtraEditors.SimpleButton();
            this.btnCerrar = new DevExpress.XtraEditors.SimpleButton();
            this.pnlBotones.SuspendLayout();
            this.SuspendLayout();
            // 
            // vistaPrevia
            // 
            this.vistaPrevia.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vistaPrevia.Name = "vistaPrevia";
            this.vistaPrevia.TabIndex = 0;
            this.vistaPrevia.Zoom = 0.5D;
            // 
            // pnlBotones
            // 
            this.pnlBotones.Controls.Add(this.lblPaginas);
            this.pnlBotones.Controls.Add(this.btnImprimir);
            this.pnlBotones.Controls.Add(this.btnCerrar);
            this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(800, 46);
            this.pnlBotones.TabIndex = 1;
            // 
            // lblPaginas
            // 
            this.lblPaginas.Location = new System.Drawing.Point(12, 15);
            this.lblPaginas.Name = "lblPaginas";
            this.lblPaginas.Text = "";
            // 
            // btnImprimir
            // 
            this.btnImprimir.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnImprimir.Location = new System.Drawing.Point(588, 8);
            this.btnImprimir.Name = "btnImprimir";
            this.btnImprimir.Size = new System.Drawing.Size(95, 30);
            this.btnImprimir.TabIndex = 1;
            this.btnImprimir.Text = "Imprimir";
            this.btnImprimir.Click += new System.EventHandler(this.btnImprimir_Click);
            // 
            // btnCerrar
            // 
            this.btnCerrar.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnCerrar.Location = new System.Drawing.Point(693, 8);
            this.btnCerrar.Name = "btnCerrar";
            this.btnCerrar.Size = new System.Drawing.Size(95, 30);
            this.btnCerrar.TabIndex = 2;
            this.btnCerrar.Text = "Cerrar";
            this.btnCerrar.Click += new System.EventHandler(this.btnCerrar_Click);
            // 
            // drarolorAbrirPDF
            // 
            this.CancelButton = this.btnCerrar;
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.vistaPrevia);
            this.Controls.Add(this.pnlBotones);
            this.Name = "drarolorAbrirPDF";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Documento PDF";
            this.Load += new System.EventHandler(this.drarolorAbrirPDF_Load);
            this.pnlBotones.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
