namespace SELRAZO.Formularios
{
    partial class drarolorConfiguracionPreciosMasivo
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTitulo = new System.Windows.Forms.Label();
            this.grdConfiguracion = new DevExpress.XtraGrid.GridControl();
            this.vwConfiguracion = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colNIT = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCliente = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPeriodo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTieneFacturas = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCantFacturas = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPrecioFactura = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTotalFacturas = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTieneGastos = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCantGastos = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPrecioGasto = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTotalGastos = new DevExpress.XtraGrid.Columns.GridColumn();
            this.btnGenerarFacturas = new System.Windows.Forms.Button();
            this.btnCancelar = new System.Windows.Forms.Button();
            this.lblInstrucciones = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.grdConfiguracion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwConfiguracion)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitulo
            // 
            this.lblTitulo.AutoSize = true;
            this.lblTitulo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitulo.Location = new System.Drawing.Point(20, 20);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Size = new System.Drawing.Size(281, 20);
            this.lblTitulo.TabIndex = 0;
            this.lblTitulo.Text = "Configurar precios para N clientes";
            // 
            // grdConfiguracion
            // 
            this.grdConfiguracion.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdConfiguracion.Location = new System.Drawing.Point(20, 80);
            this.grdConfiguracion.MainView = this.vwConfiguracion;
            this.grdConfiguracion.Name = "grdConfiguracion";
            this.grdConfiguracion.Size = new System.Drawing.Size(1040, 450);
            this.grdConfiguracion.TabIndex = 1;
            this.grdConfiguracion.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.vwConfiguracion});
            // 
            // vwConfiguracion
            // 
            this.vwConfiguracion.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colNIT,
            this.colCliente,
            this.colPeriodo,
            this.colTieneFacturas,
            this.colCantFacturas,
            this.colPrecioFactura,
            this.colTotalFacturas,
            this.colTieneGastos,
            this.colCantGastos,
            this.colPrecioGasto,
            this.colTotalGastos});
            this.vwConfiguracion.GridControl = this.grdConfiguracion;
            this.vwConfiguracion.Name = "vwConfiguracion";
            this.vwConfiguracion.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.vwConfiguracion_CellValueChanged);
            // 
            // colNIT
            // 
            this.colNIT.Caption = "NIT";
            this.colNIT.FieldName = "NIT";
            this.colNIT.Name = "colNIT";
            this.colNIT.OptionsColumn.AllowEdit = false;
            this.colNIT.Visible = true;
            this.colNIT.VisibleIndex = 0;
            this.colNIT.Width = 100;
            // 
            // colCliente
            // 
            this.colCliente.Caption = "Cliente";
            this.colCliente.FieldName = "Cliente";
            this.colCliente.Name = "colCliente";
            this.colCliente.OptionsColumn.AllowEdit = false;
            this.colCliente.Visible = true;
            this.colCliente.VisibleIndex = 1;
            this.colCliente.Width = 200;
            // 
            // colPeriodo
            // 
            this.colPeriodo.Caption = "Período";
            this.colPeriodo.FieldName = "Periodo";
            this.colPeriodo.Name = "colPeriodo";
            this.colPeriodo.OptionsColumn.AllowEdit = false;
            this.colPeriodo.Visible = true;
            this.colPeriodo.VisibleIndex = 2;
            this.colPeriodo.Width = 80;
            // 
            // colTieneFacturas
            // 
            this.colTieneFacturas.Caption = "Tiene Fact.";
            this.colTieneFacturas.FieldName = "TieneFacturas";
            this.colTieneFacturas.Name = "colTieneFacturas";
            this.colTieneFacturas.OptionsColumn.AllowEdit = false;
            this.colTieneFacturas.Visible = true;
            this.colTieneFacturas.VisibleIndex = 3;
            this.colTieneFacturas.Width = 60;
            // 
            // colCantFacturas
            // 
            this.colCantFacturas.Caption = "Cant. Fact.";
            this.colCantFacturas.FieldName = "CantFacturas";
            this.colCantFacturas.Name = "colCantFacturas";
            this.colCantFacturas.OptionsColumn.AllowEdit = false;
            this.colCantFacturas.Visible = true;
            this.colCantFacturas.VisibleIndex = 4;
            this.colCantFacturas.Width = 60;
            // 
            // colPrecioFactura
            // 
            this.colPrecioFactura.Caption = "Precio Fact.";
            this.colPrecioFactura.FieldName = "PrecioFactura";
            this.colPrecioFactura.Name = "colPrecioFactura";
            this.colPrecioFactura.Visible = true;
            this.colPrecioFactura.VisibleIndex = 5;
            this.colPrecioFactura.Width = 90;
            // 
            // colTotalFacturas
            // 
            this.colTotalFacturas.Caption = "Total Fact.";
            this.colTotalFacturas.FieldName = "TotalFacturas";
            this.colTotalFacturas.Name = "colTotalFacturas";
            this.colTotalFacturas.OptionsColumn.AllowEdit = false;
            this.colTotalFacturas.Visible = true;
            this.colTotalFacturas.VisibleIndex = 6;
            this.colTotalFacturas.Width = 90;
            // 
            // colTieneGastos
            // 
            this.colTieneGastos.Caption = "Tiene Gast.";
            this.colTieneGastos.FieldName = "TieneGastos";
            this.colTieneGastos.Name = "colTieneGastos";
            this.colTieneGastos.OptionsColumn.AllowEdit = false;
            this.colTieneGastos.Visible = true;
            this.colTieneGastos.VisibleIndex = 7;
            this.colTieneGastos.Width = 60;
            // 
            // colCantGastos
            // 
            this.colCantGastos.Caption = "Cant. Gast.";
            this.colCantGastos.FieldName = "CantGastos";
            this.colCantGastos.Name = "colCantGastos";
            this.colCantGastos.OptionsColumn.AllowEdit = false;
            this.colCantGastos.Visible = true;
            this.colCantGastos.VisibleIndex = 8;
            this.colCantGastos.Width = 60;
            // 
            // colPrecioGasto
            // 
            this.colPrecioGasto.Caption = "Precio Gast.";
            this.colPrecioGasto.FieldName = "PrecioGasto";
            this.colPrecioGasto.Name = "colPrecioGasto";
            this.colPrecioGasto.Visible = true;
            this.colPrecioGasto.VisibleIndex = 9;
            this.colPrecioGasto.Width = 90;
            // 
            // colTotalGastos
            // 
            this.colTotalGastos.Caption = "Total Gast.";
            this.colTotalGastos.FieldName = "TotalGastos";
            this.colTotalGastos.Name = "colTotalGastos";
            this.colTotalGastos.OptionsColumn.AllowEdit = false;
            this.colTotalGastos.Visible = true;
            this.colTotalGastos.VisibleIndex = 10;
            this.colTotalGastos.Width = 90;
            // 
            // btnGenerarFacturas
            // 
            this.btnGenerarFacturas.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnGenerarFacturas.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnGenerarFacturas.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGenerarFacturas.Location = new System.Drawing.Point(830, 550);
            this.btnGenerarFacturas.Name = "btnGenerarFacturas";
            this.btnGenerarFacturas.Size = new System.Drawing.Size(120, 35);
            this.btnGenerarFacturas.TabIndex = 2;
            this.btnGenerarFacturas.Text = "Generar Facturas";
            this.btnGenerarFacturas.UseVisualStyleBackColor = true;
            this.btnGenerarFacturas.Click += new System.EventHandler(this.btnGenerarFacturas_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.Location = new System.Drawing.Point(960, 550);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(100, 35);
            this.btnCancelar.TabIndex = 3;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // lblInstrucciones
            // 
            this.lblInstrucciones.AutoSize = true;
            this.lblInstrucciones.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblInstrucciones.Location = new System.Drawing.Point(21, 50);
            this.lblInstrucciones.Name = "lblInstrucciones";
            this.lblInstrucciones.Size = new System.Drawing.Size(474, 13);
            this.lblInstrucciones.TabIndex = 4;
            this.lblInstrucciones.Text = "Configure los precios por documento para cada cliente. Los totales se calcularán" +
    " automáticamente.";
            // 
            // drarolorConfiguracionPreciosMasivo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1080, 600);
            this.Controls.Add(this.lblInstrucciones);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnGenerarFacturas);
            this.Controls.Add(this.grdConfiguracion);
            this.Controls.Add(this.lblTitulo);
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(800, 500);
            this.Name = "drarolorConfiguracionPreciosMasivo";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Configuración Masiva de Precios - Facturación Web";
            ((System.ComponentModel.ISupportInitialize)(this.grdConfiguracion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwConfiguracion)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblTitulo;
        private DevExpress.XtraGrid.GridControl grdConfiguracion;
        private DevExpress.XtraGrid.Views.Grid.GridView vwConfiguracion;
        private DevExpress.XtraGrid.Columns.GridColumn colNIT;
        private DevExpress.XtraGrid.Columns.GridColumn colCliente;
        private DevExpress.XtraGrid.Columns.GridColumn colPeriodo;
        private DevExpress.XtraGrid.Columns.GridColumn colTieneFacturas;
        private DevExpress.XtraGrid.Columns.GridColumn colCantFacturas;
        private DevExpress.XtraGrid.Columns.GridColumn colPrecioFactura;
        private DevExpress.XtraGrid.Columns.GridColumn colTotalFacturas;
        private DevExpress.XtraGrid.Columns.GridColumn colTieneGastos;
        private DevExpress.XtraGrid.Columns.GridColumn colCantGastos;
        private DevExpress.XtraGrid.Columns.GridColumn colPrecioGasto;
        private DevExpress.XtraGrid.Columns.GridColumn colTotalGastos;
        private System.Windows.Forms.Button btnGenerarFacturas;
        private System.Windows.Forms.Button btnCancelar;
        private System.Windows.Forms.Label lblInstrucciones;
    }
}
