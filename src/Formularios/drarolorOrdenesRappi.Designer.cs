namespace SELRAZO.Formularios
{
    partial class drarolorOrdenesRappi
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelSuperior = new DevExpress.XtraEditors.PanelControl();
            this.lblTitulo = new DevExpress.XtraEditors.LabelControl();
            this.btnRefrescar = new DevExpress.XtraEditors.SimpleButton();
            this.chkAutoRefresh = new DevExpress.XtraEditors.CheckEdit();
            this.chkAutoAceptacion = new DevExpress.XtraEditors.CheckEdit();
            this.lblUltimaActualizacion = new DevExpress.XtraEditors.LabelControl();
            this.panelFiltros = new DevExpress.XtraEditors.PanelControl();
            this.lblTotalOrdenes = new DevExpress.XtraEditors.LabelControl();
            this.lblTotalPendientes = new DevExpress.XtraEditors.LabelControl();
            this.gridOrdenes = new DevExpress.XtraGrid.GridControl();
            this.vistaOrdenes = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCliente = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFecha = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEstado = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAceptar = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repBtnAceptar = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.colRechazar = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repBtnRechazar = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.colDetalles = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repBtnDetalles = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.panelInferior = new DevExpress.XtraEditors.PanelControl();
            this.refreshTimer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.panelSuperior)).BeginInit();
            this.panelSuperior.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkAutoRefresh.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAutoAceptacion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelFiltros)).BeginInit();
            this.panelFiltros.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridOrdenes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vistaOrdenes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repBtnAceptar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repBtnRechazar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repBtnDetalles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelInferior)).BeginInit();
            this.SuspendLayout();
            // 
            // panelSuperior
            // 
            this.panelSuperior.Controls.Add(this.lblTitulo);
            this.panelSuperior.Controls.Add(this.btnRefrescar);
            this.panelSuperior.Controls.Add(this.chkAutoRefresh);
            this.panelSuperior.Controls.Add(this.chkAutoAceptacion);
            this.panelSuperior.Controls.Add(this.lblUltimaActualizacion);
            this.panelSuperior.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSuperior.Location = new System.Drawing.Point(0, 0);
            this.panelSuperior.Name = "panelSuperior";
            this.panelSuperior.Size = new System.Drawing.Size(1400, 60);
            this.panelSuperior.TabIndex = 0;
            // 
            // lblTitulo
            // 
            this.lblTitulo.Appearance.Font = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Bold);
            this.lblTitulo.Appearance.ForeColor = System.Drawing.Color.FromArgb(255, 90, 0);
            this.lblTitulo.Appearance.Options.UseFont = true;
            this.lblTitulo.Appearance.Options.UseForeColor = true;
            this.lblTitulo.Location = new System.Drawing.Point(15, 15);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Size = new System.Drawing.Size(260, 30);
            this.lblTitulo.TabIndex = 0;
            this.lblTitulo.Text = "Órdenes Rappi";
            // 
            // btnRefrescar
            // 
            this.btnRefrescar.Location = new System.Drawing.Point(300, 14);
            this.btnRefrescar.Name = "btnRefrescar";
            this.btnRefrescar.Size = new System.Drawing.Size(110, 32);
            this.btnRefrescar.TabIndex = 1;
            this.btnRefrescar.Text = "Refrescar";
            // 
            // chkAutoRefresh
            // 
            this.chkAutoRefresh.Location = new System.Drawing.Point(430, 20);
            this.chkAutoRefresh.Name = "chkAutoRefresh";
            this.chkAutoRefresh.Properties.Caption = "Actualización automática";
            this.chkAutoRefresh.Size = new System.Drawing.Size(180, 20);
            this.chkAutoRefresh.TabIndex = 2;
            // 
            // chkAutoAceptacion
            // 
            this.chkAutoAceptacion.Location = new System.Drawing.Point(620, 20);
            this.chkAutoAceptacion.Name = "chkAutoAceptacion";
            this.chkAutoAceptacion.Properties.Caption = "Aceptación automática";
            this.chkAutoAceptacion.Size = new System.Drawing.Size(170, 20);
            this.chkAutoAceptacion.TabIndex = 3;
            // 
            // lblUltimaActualizacion
            // 
            this.lblUltimaActualizacion.Location = new System.Drawing.Point(810, 22);
            this.lblUltimaActualizacion.Name = "lblUltimaActualizacion";
            this.lblUltimaActualizacion.Size = new System.Drawing.Size(260, 16);
            this.lblUltimaActualizacion.TabIndex = 4;
            // 
            // panelFiltros
            // 
            this.panelFiltros.Controls.Add(this.lblTotalOrdenes);
            this.panelFiltros.Controls.Add(this.lblTotalPendientes);
            this.panelFiltros.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFiltros.Location = new System.Drawing.Point(0, 60);
            this.panelFiltros.Name = "panelFiltros";
            this.panelFiltros.Size = new System.Drawing.Size(1400, 36);
            this.panelFiltros.TabIndex = 1;
            // 
            // lblTotalOrdenes
            // 
            this.lblTotalOrdenes.Location = new System.Drawing.Point(15, 10);
            this.lblTotalOrdenes.Name = "lblTotalOrdenes";
            this.lblTotalOrdenes.Size = new System.Drawing.Size(200, 16);
            this.lblTotalOrdenes.TabIndex = 0;
            this.lblTotalOrdenes.Text = "Total: 0";
            // 
            // lblTotalPendientes
            // 
            this.lblTotalPendientes.Location = new System.Drawing.Point(240, 10);
            this.lblTotalPendientes.Name = "lblTotalPendientes";
            this.lblTotalPendientes.Size = new System.Drawing.Size(300, 16);
            this.lblTotalPendientes.TabIndex = 1;
            this.lblTotalPendientes.Text = "Pendientes: 0";
            // 
            // gridOrdenes
            // 
            this.gridOrdenes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridOrdenes.Location = new System.Drawing.Point(0, 96);
            this.gridOrdenes.MainView = this.vistaOrdenes;
            this.gridOrdenes.Name = "gridOrdenes";
            this.gridOrdenes.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repBtnAceptar,
            this.repBtnRechazar,
            this.repBtnDetalles});
            this.gridOrdenes.Size = new System.Drawing.Size(1400, 644);
            this.gridOrdenes.TabIndex = 2;
            this.gridOrdenes.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.vistaOrdenes});
            // 
            // vistaOrdenes
            // 
            this.vistaOrdenes.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colId,
            this.colCliente,
            this.colFecha,
            this.colTotal,
            this.colEstado,
            this.colAceptar,
            this.colRechazar,
            this.colDetalles});
            this.vistaOrdenes.GridControl = this.gridOrdenes;
            this.vistaOrdenes.Name = "vistaOrdenes";
            this.vistaOrdenes.OptionsView.ShowGroupPanel = false;
            // 
            // colId
            // 
            this.colId.FieldName = "OrderId";
            this.colId.Name = "colId";
            this.colId.Visible = true;
            this.colId.VisibleIndex = 0;
            // 
            // colCliente
            // 
            this.colCliente.FieldName = "CustomerName";
            this.colCliente.Name = "colCliente";
            this.colCliente.Visible = true;
            this.colCliente.VisibleIndex = 1;
            // 
            // colFecha
            // 
            this.colFecha.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colFecha.FieldName = "OrderDate";
            this.colFecha.Name = "colFecha";
            this.colFecha.Visible = true;
            this.colFecha.VisibleIndex = 2;
            // 
            // colTotal
            // 
            this.colTotal.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colTotal.FieldName = "Total";
            this.colTotal.Name = "colTotal";
            this.colTotal.Visible = true;
            this.colTotal.VisibleIndex = 3;
            // 
            // colEstado
            // 
            this.colEstado.FieldName = "Status";
            this.colEstado.Name = "colEstado";
            this.colEstado.Visible = true;
            this.colEstado.VisibleIndex = 4;
            // 
            // colAceptar
            // 
            this.colAceptar.ColumnEdit = this.repBtnAceptar;
            this.colAceptar.FieldName = "colAceptar";
            this.colAceptar.Name = "colAceptar";
            this.colAceptar.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.colAceptar.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.colAceptar.Visible = true;
            this.colAceptar.VisibleIndex = 5;
            // 
            // repBtnAceptar
            // 
            this.repBtnAceptar.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph)});
            this.repBtnAceptar.Name = "repBtnAceptar";
            this.repBtnAceptar.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // colRechazar
            // 
            this.colRechazar.ColumnEdit = this.repBtnRechazar;
            this.colRechazar.FieldName = "colRechazar";
            this.colRechazar.Name = "colRechazar";
            this.colRechazar.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.colRechazar.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.colRechazar.Visible = true;
            this.colRechazar.VisibleIndex = 6;
            // 
            // repBtnRechazar
            // 
            this.repBtnRechazar.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph)});
            this.repBtnRechazar.Name = "repBtnRechazar";
            this.repBtnRechazar.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // colDetalles
            // 
            this.colDetalles.ColumnEdit = this.repBtnDetalles;
            this.colDetalles.FieldName = "colDetalles";
            this.colDetalles.Name = "colDetalles";
            this.colDetalles.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.colDetalles.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.colDetalles.Visible = true;
            this.colDetalles.VisibleIndex = 7;
            // 
            // repBtnDetalles
            // 
            this.repBtnDetalles.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph)});
            this.repBtnDetalles.Name = "repBtnDetalles";
            this.repBtnDetalles.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // panelInferior
            // 
            this.panelInferior.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelInferior.Location = new System.Drawing.Point(0, 740);
            this.panelInferior.Name = "panelInferior";
            this.panelInferior.Size = new System.Drawing.Size(1400, 60);
            this.panelInferior.TabIndex = 3;
            // 
            // drarolorOrdenesRappi
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1400, 800);
            this.Controls.Add(this.gridOrdenes);
            this.Controls.Add(this.panelInferior);
            this.Controls.Add(this.panelFiltros);
            this.Controls.Add(this.panelSuperior);
            this.Name = "drarolorOrdenesRappi";
            this.Tag = "drarolorOrdenesRappi";
            this.Text = "Gestión de Órdenes Rappi";
            ((System.ComponentModel.ISupportInitialize)(this.panelSuperior)).EndInit();
            this.panelSuperior.ResumeLayout(false);
            this.panelSuperior.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkAutoRefresh.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAutoAceptacion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelFiltros)).EndInit();
            this.panelFiltros.ResumeLayout(false);
            this.panelFiltros.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridOrdenes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vistaOrdenes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repBtnAceptar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repBtnRechazar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repBtnDetalles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelInferior)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
