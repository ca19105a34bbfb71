namespace SELRAZO.Formularios
{
    partial class drarolorFacturacionSaldos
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
            this.rgTipoSaldo = new DevExpress.XtraEditors.RadioGroup();
            this.grdSaldos = new DevExpress.XtraGrid.GridControl();
            this.vwSaldos = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.btnAceptar = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancelar = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.grdSaldos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwSaldos)).BeginInit();
            this.SuspendLayout();
            // 
            // rgTipoSaldo
            // 
            this.rgTipoSaldo.Location = new System.Drawing.Point(12, 12);
            this.rgTipoSaldo.Name = "rgTipoSaldo";
            this.rgTipoSaldo.Properties.Columns = 2;
            this.rgTipoSaldo.Size = new System.Drawing.Size(400, 30);
            this.rgTipoSaldo.TabIndex = 0;
            this.rgTipoSaldo.EditValueChanged += new System.EventHandler(this.rgTipoSaldo_EditValueChanged);
            // 
            // grdSaldos
            // 
            this.grdSaldos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdSaldos.Location = new System.Drawing.Point(12, 50);
            this.grdSaldos.MainView = this.vwSaldos;
            this.grdSaldos.Name = "grdSaldos";
            this.grdSaldos.Size = new System.Drawing.Size(860, 400);
            this.grdSaldos.TabIndex = 1;
            this.grdSaldos.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.vwSaldos});
            // 
            // vwSaldos
            // 
            this.vwSaldos.GridControl = this.grdSaldos;
            this.vwSaldos.Name = "vwSaldos";
            this.vwSaldos.OptionsView.ShowGroupPanel = false;
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAceptar.Location = new System.Drawing.Point(666, 460);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(100, 28);
            this.btnAceptar.TabIndex = 2;
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancelar.Location = new System.Drawing.Point(772, 460);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(100, 28);
            this.btnCancelar.TabIndex = 3;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // drarolorFacturacionSaldos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(884, 500);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.grdSaldos);
            this.Controls.Add(this.rgTipoSaldo);
            this.MaximizeBox = false;
            this.Name = "drarolorFacturacionSaldos";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Saldos pendientes";
            this.Load += new System.EventHandler(this.drarolorFacturacionSaldos_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grdSaldos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwSaldos)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.RadioGroup rgTipoSaldo;
        private DevExpress.XtraGrid.GridControl grdSaldos;
        private DevExpress.XtraGrid.Views.Grid.GridView vwSaldos;
        private DevExpress.XtraEditors.SimpleButton btnAceptar;
        private DevExpress.XtraEditors.SimpleButton btnCancelar;
    }
}
