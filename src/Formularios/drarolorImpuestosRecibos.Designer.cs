namespace SELRAZO.Formularios
{
    partial class drarolorImpuestosRecibos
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
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.txtBase = new DevExpress.XtraEditors.TextEdit();
            this.grdImpuestos = new DevExpress.XtraGrid.GridControl();
            this.vwImpuestos = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.btnAceptar = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancelar = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.grdImpuestos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwImpuestos)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(12, 16);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(80, 13);
            this.labelControl1.Text = "Base";
            // 
            // txtBase
            // 
            this.txtBase.Location = new System.Drawing.Point(100, 13);
            this.txtBase.Name = "txtBase";
            this.txtBase.Size = new System.Drawing.Size(150, 20);
            this.txtBase.TabIndex = 0;
            // 
            // grdImpuestos
            // 
            this.grdImpuestos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdImpuestos.Location = new System.Drawing.Point(12, 45);
            this.grdImpuestos.MainView = this.vwImpuestos;
            this.grdImpuestos.Name = "grdImpuestos";
            this.grdImpuestos.Size = new System.Drawing.Size(560, 300);
            this.grdImpuestos.TabIndex = 1;
            this.grdImpuestos.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.vwImpuestos});
            // 
            // vwImpuestos
            // 
            this.vwImpuestos.GridControl = this.grdImpuestos;
            this.vwImpuestos.Name = "vwImpuestos";
            this.vwImpuestos.OptionsView.ShowGroupPanel = false;
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAceptar.Location = new System.Drawing.Point(366, 360);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(100, 28);
            this.btnAceptar.TabIndex = 2;
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancelar.Location = new System.Drawing.Point(472, 360);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(100, 28);
            this.btnCancelar.TabIndex = 3;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // drarolorImpuestosRecibos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 400);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.grdImpuestos);
            this.Controls.Add(this.txtBase);
            this.Controls.Add(this.labelControl1);
            this.MaximizeBox = false;
            this.Name = "drarolorImpuestosRecibos";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Retenciones";
            this.Load += new System.EventHandler(this.drarolorImpuestosRecibos_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grdImpuestos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwImpuestos)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit txtBase;
        private DevExpress.XtraGrid.GridControl grdImpuestos;
        private DevExpress.XtraGrid.Views.Grid.GridView vwImpuestos;
        private DevExpress.XtraEditors.SimpleButton btnAceptar;
        private DevExpress.XtraEditors.SimpleButton btnCancelar;
    }
}
