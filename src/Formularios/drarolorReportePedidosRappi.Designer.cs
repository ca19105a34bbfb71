namespace SELRAZO.Formularios
{
    partial class drarolorReportePedidosRappi
    {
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
            this.panelHeader = new System.Windows.Forms.Panel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.panelFilters = new System.Windows.Forms.Panel();
            this.groupBoxFiltros = new System.Windows.Forms.GroupBox();
            this.lblFechaDesde = new System.Windows.Forms.Label();
            this.dtpFechaDesde = new System.Windows.Forms.DateTimePicker();
            this.lblFechaHasta = new System.Windows.Forms.Label();
            this.dtpFechaHasta = new System.Windows.Forms.DateTimePicker();
            this.lblEstado = new System.Windows.Forms.Label();
            this.cmbEstado = new System.Windows.Forms.ComboBox();
            this.btnFiltrar = new System.Windows.Forms.Button();
            this.btnLimpiar = new System.Windows.Forms.Button();
            this.btnExportarExcel = new System.Windows.Forms.Button();
            this.panelStats = new System.Windows.Forms.Panel();
            this.panelStatTotal = new System.Windows.Forms.Panel();
            this.lblTotalTitle = new System.Windows.Forms.Label();
            this.lblTotalCount = new System.Windows.Forms.Label();
            this.panelStatAceptados = new System.Windows.Forms.Panel();
            this.lblAceptadosTitle = new System.Windows.Forms.Label();
            this.lblAceptadosCount = new System.Windows.Forms.Label();
            this.panelStatRechazados = new System.Windows.Forms.Panel();
            this.lblRechazadosTitle = new System.Windows.Forms.Label();
            this.lblRechazadosCount = new System.Windows.Forms.Label();
            this.panelGrid = new System.Windows.Forms.Panel();
            this.dgvPedidos = new System.Windows.Forms.DataGridView();
            this.colOrderId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFechaRecepcion = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colEstado = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colValorTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCliente = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colVerDetalle = new System.Windows.Forms.DataGridViewButtonColumn();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblRegistros = new System.Windows.Forms.ToolStripStatusLabel();
            this.panelHeader.SuspendLayout();
            this.panelFilters.SuspendLayout();
            this.groupBoxFiltros.SuspendLayout();
            this.panelStats.SuspendLayout();
            this.panelStatTotal.SuspendLayout();
            this.panelStatAceptados.SuspendLayout();
            this.panelStatRechazados.SuspendLayout();
            this.panelGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPedidos)).BeginInit();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelHeader
            // 
            this.panelHeader.BackColor = System.Drawing.Color.FromArgb(255, 90, 0);
            this.panelHeader.Controls.Add(this.lblTitle);
            this.panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelHeader.Location = new System.Drawing.Point(0, 0);
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.Size = new System.Drawing.Size(1000, 60);
            this.panelHeader.TabIndex = 0;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Bold);
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(20, 14);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Reporte de Pedidos Rappi";
            // 
            // panelFilters
            // 
            this.panelFilters.Controls.Add(this.groupBoxFiltros);
            this.panelFilters.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFilters.Location = new System.Drawing.Point(0, 60);
            this.panelFilters.Name = "panelFilters";
            this.panelFilters.Padding = new System.Windows.Forms.Padding(10, 5, 10, 5);
            this.panelFilters.Size = new System.Drawing.Size(1000, 80);
            this.panelFilters.TabIndex = 1;
            // 
            // groupBoxFiltros
            // 
            this.groupBoxFiltros.Controls.Add(this.lblFechaDesde);
            this.groupBoxFiltros.Controls.Add(this.dtpFechaDesde);
            this.groupBoxFiltros.Controls.Add(this.lblFechaHasta);
            this.groupBoxFiltros.Controls.Add(this.dtpFechaHasta);
            this.groupBoxFiltros.Controls.Add(this.lblEstado);
            this.groupBoxFiltros.Controls.Add(this.cmbEstado);
            this.groupBoxFiltros.Controls.Add(this.btnFiltrar);
            this.groupBoxFiltros.Controls.Add(this.btnLimpiar);
            this.groupBoxFiltros.Controls.Add(this.btnExportarExcel);
            this.groupBoxFiltros.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxFiltros.Name = "groupBoxFiltros";
            this.groupBoxFiltros.TabIndex = 0;
            this.groupBoxFiltros.TabStop = false;
            this.groupBoxFiltros.Text = "Filtros";
            // 
            // lblFechaDesde
            // 
            this.lblFechaDesde.AutoSize = true;
            this.lblFechaDesde.Location = new System.Drawing.Point(15, 30);
            this.lblFechaDesde.Name = "lblFechaDesde";
            this.lblFechaDesde.Text = "Desde:";
            // 
            // dtpFechaDesde
            // 
            this.dtpFechaDesde.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpFechaDesde.Location = new System.Drawing.Point(65, 26);
            this.dtpFechaDesde.Name = "dtpFechaDesde";
            this.dtpFechaDesde.Size = new System.Drawing.Size(110, 20);
            this.dtpFechaDesde.TabIndex = 1;
            // 
            // lblFechaHasta
            // 
            this.lblFechaHasta.AutoSize = true;
            this.lblFechaHasta.Location = new System.Drawing.Point(190, 30);
            this.lblFechaHasta.Name = "lblFechaHasta";
            this.lblFechaHasta.Text = "Hasta:";
            // 
            // dtpFechaHasta
            // 
            this.dtpFechaHasta.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpFechaHasta.Location = new System.Drawing.Point(240, 26);
            this.dtpFechaHasta.Name = "dtpFechaHasta";
            this.dtpFechaHasta.Size = new System.Drawing.Size(110, 20);
            this.dtpFechaHasta.TabIndex = 2;
            // 
            // lblEstado
            // 
            this.lblEstado.AutoSize = true;
            this.lblEstado.Location = new System.Drawing.Point(365, 30);
            this.lblEstado.Name = "lblEstado";
            this.lblEstado.Text = "Estado:";
            // 
            // cmbEstado
            // 
            this.cmbEstado.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEstado.Items.AddRange(new object[] {
            "Todos",
            "Pendiente",
            "Aceptado",
            "Rechazado"});
            this.cmbEstado.Location = new System.Drawing.Point(420, 26);
            this.cmbEstado.Name = "cmbEstado";
            this.cmbEstado.Size = new System.Drawing.Size(130, 21);
            this.cmbEstado.TabIndex = 3;
            // 
            // btnFiltrar
            // 
            this.btnFiltrar.Location = new System.Drawing.Point(570, 22);
            this.btnFiltrar.Name = "btnFiltrar";
            this.btnFiltrar.Size = new System.Drawing.Size(90, 30);
            this.btnFiltrar.TabIndex = 4;
            this.btnFiltrar.Text = "Filtrar";
            this.btnFiltrar.Click += new System.EventHandler(this.btnFiltrar_Click);
            // 
            // btnLimpiar
            // 
            this.btnLimpiar.Location = new System.Drawing.Point(670, 22);
            this.btnLimpiar.Name = "btnLimpiar";
            this.btnLimpiar.Size = new System.Drawing.Size(90, 30);
            this.btnLimpiar.TabIndex = 5;
            this.btnLimpiar.Text = "Limpiar";
            this.btnLimpiar.Click += new System.EventHandler(this.btnLimpiar_Click);
            // 
            // btnExportarExcel
            // 
            this.btnExportarExcel.Location = new System.Drawing.Point(770, 22);
            this.btnExportarExcel.Name = "btnExportarExcel";
            this.btnExportarExcel.Size = new System.Drawing.Size(110, 30);
            this.btnExportarExcel.TabIndex = 6;
            this.btnExportarExcel.Text = "Exportar";
            this.btnExportarExcel.Click += new System.EventHandler(this.btnExportarExcel_Click);
            // 
            // panelStats
            // 
            this.panelStats.Controls.Add(this.panelStatTotal);
            this.panelStats.Controls.Add(this.panelStatAceptados);
            this.panelStats.Controls.Add(this.panelStatRechazados);
            this.panelStats.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelStats.Location = new System.Drawing.Point(0, 140);
            this.panelStats.Name = "panelStats";
            this.panelStats.Size = new System.Drawing.Size(1000, 70);
            this.panelStats.TabIndex = 2;
            // 
            // panelStatTotal
            // 
            this.panelStatTotal.BackColor = System.Drawing.Color.FromArgb(232, 240, 254);
            this.panelStatTotal.Controls.Add(this.lblTotalTitle);
            this.panelStatTotal.Controls.Add(this.lblTotalCount);
            this.panelStatTotal.Location = new System.Drawing.Point(10, 5);
            this.panelStatTotal.Name = "panelStatTotal";
            this.panelStatTotal.Size = new System.Drawing.Size(200, 60);
            // 
            // lblTotalTitle
            // 
            this.lblTotalTitle.AutoSize = true;
            this.lblTotalTitle.Location = new System.Drawing.Point(10, 8);
            this.lblTotalTitle.Name = "lblTotalTitle";
            this.lblTotalTitle.Text = "Total pedidos";
            // 
            // lblTotalCount
            // 
            this.lblTotalCount.AutoSize = true;
            this.lblTotalCount.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
            this.lblTotalCount.Location = new System.Drawing.Point(10, 26);
            this.lblTotalCount.Name = "lblTotalCount";
            this.lblTotalCount.Text = "0";
            // 
            // panelStatAceptados
            // 
            this.panelStatAceptados.BackColor = System.Drawing.Color.FromArgb(212, 237, 218);
            this.panelStatAceptados.Controls.Add(this.lblAceptadosTitle);
            this.panelStatAceptados.Controls.Add(this.lblAceptadosCount);
            this.panelStatAceptados.Location = new System.Drawing.Point(220, 5);
            this.panelStatAceptados.Name = "panelStatAceptados";
            this.panelStatAceptados.Size = new System.Drawing.Size(200, 60);
            // 
            // lblAceptadosTitle
            // 
            this.lblAceptadosTitle.AutoSize = true;
            this.lblAceptadosTitle.Location = new System.Drawing.Point(10, 8);
            this.lblAceptadosTitle.Name = "lblAceptadosTitle";
            this.lblAceptadosTitle.Text = "Aceptados";
            // 
            // lblAceptadosCount
            // 
            this.lblAceptadosCount.AutoSize = true;
            this.lblAceptadosCount.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
            this.lblAceptadosCount.Location = new System.Drawing.Point(10, 26);
            this.lblAceptadosCount.Name = "lblAceptadosCount";
            this.lblAceptadosCount.Text = "0";
            // 
            // panelStatRechazados
            // 
            this.panelStatRechazados.BackColor = System.Drawing.Color.FromArgb(248, 215, 218);
            this.panelStatRechazados.Controls.Add(this.lblRechazadosTitle);
            this.panelStatRechazados.Controls.Add(this.lblRechazadosCount);
            this.panelStatRechazados.Location = new System.Drawing.Point(430, 5);
            this.panelStatRechazados.Name = "panelStatRechazados";
            this.panelStatRechazados.Size = new System.Drawing.Size(200, 60);
            // 
            // lblRechazadosTitle
            // 
            this.lblRechazadosTitle.AutoSize = true;
            this.lblRechazadosTitle.Location = new System.Drawing.Point(10, 8);
            this.lblRechazadosTitle.Name = "lblRechazadosTitle";
            this.lblRechazadosTitle.Text = "Rechazados";
            // 
            // lblRechazadosCount
            // 
            this.lblRechazadosCount.AutoSize = true;
            this.lblRechazadosCount.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
            this.lblRechazadosCount.Location = new System.Drawing.Point(10, 26);
            this.lblRechazadosCount.Name = "lblRechazadosCount";
            this.lblRechazadosCount.Text = "0";
            // 
            // panelGrid
            // 
            this.panelGrid.Controls.Add(this.dgvPedidos);
            this.panelGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelGrid.Name = "panelGrid";
            this.panelGrid.Padding = new System.Windows.Forms.Padding(10);
            this.panelGrid.TabIndex = 3;
            // 
            // dgvPedidos
            // 
            this.dgvPedidos.AllowUserToAddRows = false;
            this.dgvPedidos.AllowUserToDeleteRows = false;
            this.dgvPedidos.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvPedidos.BackgroundColor = System.Drawing.Color.White;
            this.dgvPedidos.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colOrderId,
            this.colFechaRecepcion,
            this.colEstado,
            this.colValorTotal,
            this.colCliente,
            this.colVerDetalle});
            this.dgvPedidos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvPedidos.Name = "dgvPedidos";
            this.dgvPedidos.ReadOnly = true;
            this.dgvPedidos.RowHeadersVisible = false;
            this.dgvPedidos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPedidos.TabIndex = 0;
            this.dgvPedidos.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPedidos_CellClick);
            // 
            // colOrderId
            // 
            this.colOrderId.HeaderText = "Orden";
            this.colOrderId.Name = "colOrderId";
            // 
            // colFechaRecepcion
            // 
            this.colFechaRecepcion.HeaderText = "Fecha recepción";
            this.colFechaRecepcion.Name = "colFechaRecepcion";
            // 
            // colEstado
            // 
            this.colEstado.HeaderText = "Estado";
            this.colEstado.Name = "colEstado";
            // 
            // colValorTotal
            // 
            this.colValorTotal.HeaderText = "Valor total";
            this.colValorTotal.Name = "colValorTotal";
            // 
            // colCliente
            // 
            this.colCliente.HeaderText = "Cliente";
            this.colCliente.Name = "colCliente";
            // 
            // colVerDetalle
            // 
            this.colVerDetalle.HeaderText = "Detalle";
            this.colVerDetalle.Name = "colVerDetalle";
            this.colVerDetalle.Text = "Ver";
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblStatus,
            this.lblRegistros});
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.TabIndex = 4;
            // 
            // lblStatus
            // 
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Spring = true;
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblRegistros
            // 
            this.lblRegistros.Name = "lblRegistros";
            this.lblRegistros.Text = "Registros: 0";
            // 
            // drarolorReportePedidosRappi
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 650);
            this.Controls.Add(this.panelGrid);
            this.Controls.Add(this.panelStats);
            this.Controls.Add(this.panelFilters);
            this.Controls.Add(this.panelHeader);
            this.Controls.Add(this.statusStrip);
            this.Name = "drarolorReportePedidosRappi";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Reporte de Pedidos Rappi";
            this.Load += new System.EventHandler(this.drarolorReportePedidosRappi_Load);
            this.panelHeader.ResumeLayout(false);
            this.panelHeader.PerformLayout();
            this.groupBoxFiltros.ResumeLayout(false);
            this.groupBoxFiltros.PerformLayout();
            this.panelFilters.ResumeLayout(false);
            this.panelStatTotal.ResumeLayout(false);
            this.panelStatTotal.PerformLayout();
            this.panelStatAceptados.ResumeLayout(false);
            this.panelStatAceptados.PerformLayout();
            this.panelStatRechazados.ResumeLayout(false);
            this.panelStatRechazados.PerformLayout();
            this.panelStats.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPedidos)).EndInit();
            this.panelGrid.ResumeLayout(false);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
