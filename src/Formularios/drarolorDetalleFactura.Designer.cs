namespace SELRAZO.Formularios
{
    partial class drarolorDetalleFactura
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
            this.lblCliente = new DevExpress.XtraEditors.LabelControl();
            this.lblFecha = new DevExpress.XtraEditors.LabelControl();
            this.grdDetalle = new DevExpress.XtraGrid.GridControl();
            this.vwDetalle = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.lblSubtotal = new DevExpress.XtraEditors.LabelControl();
            this.lblPropina = new DevExpress.XtraEditors.LabelControl();
            this.lblTotal = new DevExpress.XtraEditors.LabelControl();
            this.btnCancelar = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetalle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwDetalle)).BeginInit();
            this.SuspendLayout();
            // 
            // lblCliente
            // 
            this.lblCliente.Location = new System.Drawing.Point(12, 12);
            this.lblCliente.Name = "lblCliente";
            this.lblCliente.TabIndex = 0;
            this.lblCliente.Text = "Cliente:";
            // 
            // lblFecha
            // 
            this.lblFecha.Location = new System.Drawing.Point(12, 32);
            this.lblFecha.Name = "lblFecha";
            this.lblFecha.TabIndex = 1;
            this.lblFecha.Text = "Fecha:";
            // 
            // grdDetalle
            // 
            this.grdDetalle.Location = new System.Drawing.Point(12, 55);
            this.grdDetalle.MainView = this.vwDetalle;
            this.grdDetalle.Name = "grdDetalle";
            this.grdDetalle.Size = new System.Drawing.Size(676, 350);
            this.grdDetalle.TabIndex = 2;
            this.grdDetalle.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.vwDetalle});
            this.grdDetalle.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // vwDetalle
            // 
            this.vwDetalle.GridControl = this.grdDetalle;
            this.vwDetalle.Name = "vwDetalle";
            this.vwDetalle.OptionsView.ShowGroupPanel = false;
            this.vwDetalle.OptionsBehavior.Editable = false;
            // 
            // lblSubtotal
            // 
            this.lblSubtotal.Location = new System.Drawing.Point(12, 415);
            this.lblSubtotal.Name = "lblSubtotal";
            this.lblSubtotal.TabIndex = 3;
            this.lblSubtotal.Text = "Subtotal:";
            this.lblSubtotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // lblPropina
            // 
            this.lblPropina.Location = new System.Drawing.Point(12, 435);
            this.lblPropina.Name = "lblPropina";
            this.lblPropina.TabIndex = 4;
            this.lblPropina.Text = "Propina:";
            this.lblPropina.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // lblTotal
            // 
            this.lblTotal.Location = new System.Drawing.Point(12, 455);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.TabIndex = 5;
            this.lblTotal.Text = "Total:";
            this.lblTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblTotal.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new System.Drawing.Point(583, 468);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(105, 40);
            this.btnCancelar.TabIndex = 6;
            this.btnCancelar.Text = "Cerrar";
            this.btnCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // drarolorDetalleFactura
            // 
            this.ClientSize = new System.Drawing.Size(700, 520);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.lblTotal);
            this.Controls.Add(this.lblPropina);
            this.Controls.Add(this.lblSubtotal);
            this.Controls.Add(this.grdDetalle);
            this.Controls.Add(this.lblFecha);
            this.Controls.Add(this.lblCliente);
            this.Name = "drarolorDetalleFactura";
            this.Text = "Detalle de la factura";
            this.Load += new System.EventHandler(this.drarolorDetalleFactura_Load);
            ((System.ComponentModel.ISupportInitialize)(this.vwDetalle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetalle)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl lblCliente;
        private DevExpress.XtraEditors.LabelControl lblFecha;
        private DevExpress.XtraGrid.GridControl grdDetalle;
        private DevExpress.XtraGrid.Views.Grid.GridView vwDetalle;
        private DevExpress.XtraEditors.LabelControl lblSubtotal;
        private DevExpress.XtraEditors.LabelControl lblPropina;
        private DevExpress.XtraEditors.LabelControl lblTotal;
        private DevExpress.XtraEditors.SimpleButton btnCancelar;
    }
}
