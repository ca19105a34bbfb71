namespace SELRAZO.Formularios
{
    partial class drarolorCarteraClientes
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
            this.grdFacturas = new DevExpress.XtraGrid.GridControl();
            this.vwFacturas = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.lblTotal = new DevExpress.XtraEditors.LabelControl();
            this.btnAceptar = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancelar = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.grdFacturas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwFacturas)).BeginInit();
            this.SuspendLayout();
            // 
            // grdFacturas
            // 
            this.grdFacturas.Location = new System.Drawing.Point(12, 12);
            this.grdFacturas.MainView = this.vwFacturas;
            this.grdFacturas.Name = "grdFacturas";
            this.grdFacturas.Size = new System.Drawing.Size(736, 444);
            this.grdFacturas.TabIndex = 0;
            this.grdFacturas.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.vwFacturas});
            this.grdFacturas.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // vwFacturas
            // 
            this.vwFacturas.GridControl = this.grdFacturas;
            this.vwFacturas.Name = "vwFacturas";
            this.vwFacturas.OptionsView.ShowGroupPanel = false;
            this.vwFacturas.OptionsBehavior.Editable = false;
            // 
            // lblTotal
            // 
            this.lblTotal.Location = new System.Drawing.Point(12, 480);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.TabIndex = 1;
            this.lblTotal.Text = "Saldo total:";
            this.lblTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // btnAceptar
            // 
            this.btnAceptar.Location = new System.Drawing.Point(528, 468);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(105, 40);
            this.btnAceptar.TabIndex = 2;
            this.btnAceptar.Text = "Abonar";
            this.btnAceptar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new System.Drawing.Point(643, 468);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(105, 40);
            this.btnCancelar.TabIndex = 3;
            this.btnCancelar.Text = "Cerrar";
            this.btnCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // drarolorCarteraClientes
            // 
            this.ClientSize = new System.Drawing.Size(760, 520);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.lblTotal);
            this.Controls.Add(this.grdFacturas);
            this.Name = "drarolorCarteraClientes";
            this.Text = "Cartera";
            this.Load += new System.EventHandler(this.drarolorCarteraClientes_Load);
            ((System.ComponentModel.ISupportInitialize)(this.vwFacturas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdFacturas)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraGrid.GridControl grdFacturas;
        private DevExpress.XtraGrid.Views.Grid.GridView vwFacturas;
        private DevExpress.XtraEditors.LabelControl lblTotal;
        private DevExpress.XtraEditors.SimpleButton btnAceptar;
        private DevExpress.XtraEditors.SimpleButton btnCancelar;
    }
}
