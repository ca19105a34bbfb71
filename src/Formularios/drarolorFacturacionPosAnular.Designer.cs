namespace SELRAZO.Formularios
{
    partial class drarolorFacturacionPosAnular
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
            this.lblDesde = new DevExpress.XtraEditors.LabelControl();
            this.dtmDesde = new DevExpress.XtraEditors.DateEdit();
            this.lblHasta = new DevExpress.XtraEditors.LabelControl();
            this.dtmHasta = new DevExpress.XtraEditors.DateEdit();
            this.btnConsultar = new DevExpress.XtraEditors.SimpleButton();
            this.grdFacturas = new DevExpress.XtraGrid.GridControl();
            this.vwFacturas = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.btnAceptar = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancelar = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.dtmDesde.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmHasta.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdFacturas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwFacturas)).BeginInit();
            this.SuspendLayout();
            // 
            // lblDesde
            // 
            this.lblDesde.Location = new System.Drawing.Point(12, 15);
            this.lblDesde.Name = "lblDesde";
            this.lblDesde.TabIndex = 0;
            this.lblDesde.Text = "Desde:";
            // 
            // dtmDesde
            // 
            this.dtmDesde.Location = new System.Drawing.Point(60, 12);
            this.dtmDesde.Name = "dtmDesde";
            this.dtmDesde.Size = new System.Drawing.Size(120, 20);
            this.dtmDesde.TabIndex = 1;
            // 
            // lblHasta
            // 
            this.lblHasta.Location = new System.Drawing.Point(195, 15);
            this.lblHasta.Name = "lblHasta";
            this.lblHasta.TabIndex = 2;
            this.lblHasta.Text = "Hasta:";
            // 
            // dtmHasta
            // 
            this.dtmHasta.Location = new System.Drawing.Point(240, 12);
            this.dtmHasta.Name = "dtmHasta";
            this.dtmHasta.Size = new System.Drawing.Size(120, 20);
            this.dtmHasta.TabIndex = 3;
            // 
            // btnConsultar
            // 
            this.btnConsultar.Location = new System.Drawing.Point(375, 8);
            this.btnConsultar.Name = "btnConsultar";
            this.btnConsultar.Size = new System.Drawing.Size(100, 28);
            this.btnConsultar.TabIndex = 4;
            this.btnConsultar.Text = "Consultar";
            this.btnConsultar.Click += new System.EventHandler(this.btnConsultar_Click);
            // 
            // grdFacturas
            // 
            this.grdFacturas.Location = new System.Drawing.Point(12, 45);
            this.grdFacturas.MainView = this.vwFacturas;
            this.grdFacturas.Name = "grdFacturas";
            this.grdFacturas.Size = new System.Drawing.Size(796, 410);
            this.grdFacturas.TabIndex = 5;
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
            this.vwFacturas.DoubleClick += new System.EventHandler(this.btnAceptar_Click);
            // 
            // btnAceptar
            // 
            this.btnAceptar.Location = new System.Drawing.Point(588, 468);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(105, 40);
            this.btnAceptar.TabIndex = 6;
            this.btnAceptar.Text = "Seleccionar";
            this.btnAceptar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new System.Drawing.Point(703, 468);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(105, 40);
            this.btnCancelar.TabIndex = 7;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // drarolorFacturacionPosAnular
            // 
            this.ClientSize = new System.Drawing.Size(820, 520);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.grdFacturas);
            this.Controls.Add(this.btnConsultar);
            this.Controls.Add(this.dtmHasta);
            this.Controls.Add(this.lblHasta);
            this.Controls.Add(this.dtmDesde);
            this.Controls.Add(this.lblDesde);
            this.Name = "drarolorFacturacionPosAnular";
            this.Text = "Anular facturas";
            this.Load += new System.EventHandler(this.drarolorFacturacionPosAnular_Load);
            ((System.ComponentModel.ISupportInitialize)(this.vwFacturas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdFacturas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmHasta.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmDesde.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl lblDesde;
        private DevExpress.XtraEditors.DateEdit dtmDesde;
        private DevExpress.XtraEditors.LabelControl lblHasta;
        private DevExpress.XtraEditors.DateEdit dtmHasta;
        private DevExpress.XtraEditors.SimpleButton btnConsultar;
        private DevExpress.XtraGrid.GridControl grdFacturas;
        private DevExpress.XtraGrid.Views.Grid.GridView vwFacturas;
        private DevExpress.XtraEditors.SimpleButton btnAceptar;
        private DevExpress.XtraEditors.SimpleButton btnCancelar;
    }
}
