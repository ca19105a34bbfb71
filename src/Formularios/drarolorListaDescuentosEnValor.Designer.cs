namespace SELRAZO.Formularios
{
    partial class drarolorListaDescuentosEnValor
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
            this.lblTotal = new DevExpress.XtraEditors.LabelControl();
            this.grdDescuentos = new DevExpress.XtraGrid.GridControl();
            this.vwDescuentos = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.lblValor = new DevExpress.XtraEditors.LabelControl();
            this.txtValor = new DevExpress.XtraEditors.TextEdit();
            this.btnAceptar = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancelar = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.grdDescuentos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwDescuentos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtValor.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTotal
            // 
            this.lblTotal.Location = new System.Drawing.Point(12, 12);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.TabIndex = 0;
            this.lblTotal.Text = "Total:";
            // 
            // grdDescuentos
            // 
            this.grdDescuentos.Location = new System.Drawing.Point(12, 35);
            this.grdDescuentos.MainView = this.vwDescuentos;
            this.grdDescuentos.Name = "grdDescuentos";
            this.grdDescuentos.Size = new System.Drawing.Size(436, 285);
            this.grdDescuentos.TabIndex = 1;
            this.grdDescuentos.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.vwDescuentos});
            this.grdDescuentos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // vwDescuentos
            // 
            this.vwDescuentos.GridControl = this.grdDescuentos;
            this.vwDescuentos.Name = "vwDescuentos";
            this.vwDescuentos.OptionsView.ShowGroupPanel = false;
            this.vwDescuentos.OptionsBehavior.Editable = false;
            this.vwDescuentos.DoubleClick += new System.EventHandler(this.btnAceptar_Click);
            // 
            // lblValor
            // 
            this.lblValor.Location = new System.Drawing.Point(12, 330);
            this.lblValor.Name = "lblValor";
            this.lblValor.TabIndex = 2;
            this.lblValor.Text = "Descuento en valor:";
            // 
            // txtValor
            // 
            this.txtValor.Location = new System.Drawing.Point(130, 327);
            this.txtValor.Name = "txtValor";
            this.txtValor.Size = new System.Drawing.Size(150, 20);
            this.txtValor.TabIndex = 3;
            // 
            // btnAceptar
            // 
            this.btnAceptar.Location = new System.Drawing.Point(228, 368);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(105, 40);
            this.btnAceptar.TabIndex = 4;
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new System.Drawing.Point(343, 368);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(105, 40);
            this.btnCancelar.TabIndex = 5;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // drarolorListaDescuentosEnValor
            // 
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new System.Drawing.Size(460, 420);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.txtValor);
            this.Controls.Add(this.lblValor);
            this.Controls.Add(this.grdDescuentos);
            this.Controls.Add(this.lblTotal);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "drarolorListaDescuentosEnValor";
            this.Text = "Descuentos";
            this.Load += new System.EventHandler(this.drarolorListaDescuentosEnValor_Load);
            ((System.ComponentModel.ISupportInitialize)(this.txtValor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwDescuentos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdDescuentos)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl lblTotal;
        private DevExpress.XtraGrid.GridControl grdDescuentos;
        private DevExpress.XtraGrid.Views.Grid.GridView vwDescuentos;
        private DevExpress.XtraEditors.LabelControl lblValor;
        private DevExpress.XtraEditors.TextEdit txtValor;
        private DevExpress.XtraEditors.SimpleButton btnAceptar;
        private DevExpress.XtraEditors.SimpleButton btnCancelar;
    }
}
