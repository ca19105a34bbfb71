namespace SELRAZO.Formularios
{
    partial class drarolorReferenciasCodigoBarras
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
            this.lblCodigo = new DevExpress.XtraEditors.LabelControl();
            this.grdReferencias = new DevExpress.XtraGrid.GridControl();
            this.vwReferencias = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.btnAceptar = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancelar = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // lblCodigo
            // 
            this.lblCodigo.Location = new System.Drawing.Point(12, 12);
            this.lblCodigo.Name = "lblCodigo";
            this.lblCodigo.Text = "";
            // 
            // grdReferencias
            // 
            this.grdReferencias.Location = new System.Drawing.Point(12, 32);
            this.grdReferencias.Name = "grdReferencias";
            this.grdReferencias.Size = new System.Drawing.Size(676, 260);
            this.grdReferencias.MainView = this.vwReferencias;
            this.grdReferencias.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.vwReferencias});
            this.grdReferencias.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.grdReferencias.DoubleClick += new System.EventHandler(this.btnAceptar_Click);
            // 
            // vwReferencias
            // 
            this.vwReferencias.Name = "vwReferencias";
            this.vwReferencias.GridControl = this.grdReferencias;
            this.vwReferencias.OptionsView.ShowGroupPanel = false;
            this.vwReferencias.OptionsBehavior.Editable = false;
            // 
            // btnAceptar
            // 
            this.btnAceptar.Location = new System.Drawing.Point(488, 300);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(95, 28);
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new System.Drawing.Point(593, 300);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(95, 28);
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // drarolorReferenciasCodigoBarras
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.grdReferencias);
            this.Controls.Add(this.lblCodigo);
            this.Name = "drarolorReferenciasCodigoBarras";
            this.ClientSize = new System.Drawing.Size(700, 340);
            this.Text = "Seleccione la Referencia";
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Load += new System.EventHandler(this.drarolorReferenciasCodigoBarras_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.LabelControl lblCodigo;
        private DevExpress.XtraGrid.GridControl grdReferencias;
        private DevExpress.XtraGrid.Views.Grid.GridView vwReferencias;
        private DevExpress.XtraEditors.SimpleButton btnAceptar;
        private DevExpress.XtraEditors.SimpleButton btnCancelar;
    }
}
