namespace SELRAZO.Formularios
{
    partial class drarolorMaestroReferenciasProveedor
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
            this.lblReferencia = new DevExpress.XtraEditors.LabelControl();
            this.grdProveedores = new DevExpress.XtraGrid.GridControl();
            this.vwProveedores = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.SuspendLayout();
            // 
            // lblReferencia
            // 
            this.lblReferencia.Location = new System.Drawing.Point(12, 12);
            this.lblReferencia.Name = "lblReferencia";
            this.lblReferencia.Text = "";
            // 
            // grdProveedores
            // 
            this.grdProveedores.Location = new System.Drawing.Point(12, 32);
            this.grdProveedores.Name = "grdProveedores";
            this.grdProveedores.Size = new System.Drawing.Size(676, 300);
            this.grdProveedores.MainView = this.vwProveedores;
            this.grdProveedores.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.vwProveedores});
            this.grdProveedores.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // vwProveedores
            // 
            this.vwProveedores.Name = "vwProveedores";
            this.vwProveedores.GridControl = this.grdProveedores;
            this.vwProveedores.OptionsView.ShowGroupPanel = false;
            this.vwProveedores.OptionsBehavior.Editable = false;
            // 
            // drarolorMaestroReferenciasProveedor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grdProveedores);
            this.Controls.Add(this.lblReferencia);
            this.Name = "drarolorMaestroReferenciasProveedor";
            this.ClientSize = new System.Drawing.Size(700, 344);
            this.Text = "Proveedores de la Referencia";
            this.Load += new System.EventHandler(this.drarolorMaestroReferenciasProveedor_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.LabelControl lblReferencia;
        private DevExpress.XtraGrid.GridControl grdProveedores;
        private DevExpress.XtraGrid.Views.Grid.GridView vwProveedores;
    }
}
