namespace SELRAZO.Formularios {
    partial class drarolorFacturasGeneradas {
        /// <summary>
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se han de desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(drarolorFacturasGeneradas));
            this.panel1 = new System.Windows.Forms.Panel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.btnExportarExcel = new DevExpress.XtraEditors.SimpleButton();
            this.btnconsultar = new DevExpress.XtraEditors.SimpleButton();
            this.dtmFechaInicio = new DevExpress.XtraEditors.DateEdit();
            this.dtmFechaFin = new DevExpress.XtraEditors.DateEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.grdFacturas = new DevExpress.XtraGrid.GridControl();
            this.vwFacturas = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.btnEnPantalla = new System.Windows.Forms.Button();
            this.btnImprimirTodas = new DevExpress.XtraEditors.SimpleButton();
            this.btnCopiaFactura = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancelar = new DevExpress.XtraEditors.SimpleButton();
            this.btnAnular = new DevExpress.XtraEditors.SimpleButton();
            this.grdDetalleFacturas = new DevExpress.XtraGrid.GridControl();
            this.vwDetalleFacturas = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.sfdRuta = new System.Windows.Forms.SaveFileDialog();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaInicio.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaInicio.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaFin.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaFin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).BeginInit();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdFacturas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwFacturas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetalleFacturas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwDetalleFacturas)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.splitContainer1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(972, 699);
            this.panel1.TabIndex = 0;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.grdDetalleFacturas);
            this.splitContainer1.Size = new System.Drawing.Size(972, 699);
            this.splitContainer1.SplitterDistance = 456;
            this.splitContainer1.TabIndex = 0;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.btnExportarExcel);
            this.splitContainer2.Panel1.Controls.Add(this.btnconsultar);
            this.splitContainer2.Panel1.Controls.Add(this.dtmFechaInicio);
            this.splitContainer2.Panel1.Controls.Add(this.dtmFechaFin);
            this.splitContainer2.Panel1.Controls.Add(this.labelControl2);
            this.splitContainer2.Panel1.Controls.Add(this.labelControl1);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.splitContainer3);
            this.splitContainer2.Size = new System.Drawing.Size(972, 456);
            this.splitContainer2.SplitterDistance = 51;
            this.splitContainer2.TabIndex = 0;
            // 
            // btnExportarExcel
            // 
            this.btnExportarExcel.Appearance.BackColor = System.Drawing.Color.White;
            this.btnExportarExcel.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExportarExcel.Appearance.Options.UseBackColor = true;
            this.btnExportarExcel.Appearance.Options.UseFont = true;
            this.btnExportarExcel.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnExportarExcel.Image = ((System.Drawing.Image)(resources.GetObject("btnExportarExcel.Image")));
            this.btnExportarExcel.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.btnExportarExcel.Location = new System.Drawing.Point(756, 9);
            this.btnExportarExcel.Name = "btnExportarExcel";
            this.btnExportarExcel.Size = new System.Drawing.Size(97, 36);
            this.btnExportarExcel.TabIndex = 85;
            this.btnExportarExcel.Text = "Exportar";
            this.btnExportarExcel.Click += new System.EventHandler(this.btnExportarExcel_Click);
            // 
            // btnconsultar
            // 
            this.btnconsultar.Appearance.BackColor = System.Drawing.Color.White;
            this.btnconsultar.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnconsultar.Appearance.ForeColor = System.Drawing.Color.Black;
            this.btnconsultar.Appearance.Options.UseBackColor = true;
            this.btnconsultar.Appearance.Options.UseFont = true;
            this.btnconsultar.Appearance.Options.UseForeColor = true;
            this.btnconsultar.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnconsultar.Image = ((System.Drawing.Image)(resources.GetObject("btnconsultar.Image")));
            this.btnconsultar.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.btnconsultar.Location = new System.Drawing.Point(652, 9);
            this.btnconsultar.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnconsultar.Name = "btnconsultar";
            this.btnconsultar.Size = new System.Drawing.Size(97, 36);
            this.btnconsultar.TabIndex = 84;
            this.btnconsultar.Text = "Consultar";
            this.btnconsultar.ToolTip = "Consultar rango de facturas";
            this.btnconsultar.Click += new System.EventHandler(this.btnconsultar_Click);
            // 
            // dtmFechaInicio
            // 
            this.dtmFechaInicio.EditValue = null;
            this.dtmFechaInicio.Location = new System.Drawing.Point(49, 16);
            this.dtmFechaInicio.Name = "dtmFechaInicio";
            this.dtmFechaInicio.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtmFechaInicio.Properties.Appearance.Options.UseFont = true;
            this.dtmFechaInicio.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtmFechaInicio.Properties.CalendarTimeEditing = DevExpress.Utils.DefaultBoolean.True;
            this.dtmFechaInicio.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtmFechaInicio.Properties.DisplayFormat.FormatString = "yyyy-MM-dd HH:mm";
            this.dtmFechaInicio.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dtmFechaInicio.Properties.EditFormat.FormatString = "yyyy-MM-dd HH:mm";
            this.dtmFechaInicio.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dtmFechaInicio.Properties.Mask.EditMask = "yyyy-MM-dd HH:mm";
            this.dtmFechaInicio.Size = new System.Drawing.Size(144, 22);
            this.dtmFechaInicio.TabIndex = 82;
            // 
            // dtmFechaFin
            // 
            this.dtmFechaFin.EditValue = null;
            this.dtmFechaFin.Location = new System.Drawing.Point(225, 17);
            this.dtmFechaFin.Name = "dtmFechaFin";
            this.dtmFechaFin.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtmFechaFin.Properties.Appearance.Options.UseFont = true;
            this.dtmFechaFin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtmFechaFin.Properties.CalendarTimeEditing = DevExpress.Utils.DefaultBoolean.True;
            this.dtmFechaFin.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtmFechaFin.Properties.DisplayFormat.FormatString = "yyyy-MM-dd HH:mm";
            this.dtmFechaFin.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dtmFechaFin.Properties.EditFormat.FormatString = "yyyy-MM-dd HH:mm";
            this.dtmFechaFin.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dtmFechaFin.Properties.Mask.EditMask = "yyyy-MM-dd HH:mm";
            this.dtmFechaFin.Size = new System.Drawing.Size(144, 22);
            this.dtmFechaFin.TabIndex = 83;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl2.Location = new System.Drawing.Point(200, 20);
            this.labelControl2.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(18, 18);
            this.labelControl2.TabIndex = 81;
            this.labelControl2.Text = "Fin";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1.Location = new System.Drawing.Point(9, 18);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(33, 18);
            this.labelControl1.TabIndex = 80;
            this.labelControl1.Text = "Inicio";
            // 
            // splitContainer3
            // 
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.Location = new System.Drawing.Point(0, 0);
            this.splitContainer3.Name = "splitContainer3";
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.Controls.Add(this.grdFacturas);
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.Controls.Add(this.btnEnPantalla);
            this.splitContainer3.Panel2.Controls.Add(this.btnImprimirTodas);
            this.splitContainer3.Panel2.Controls.Add(this.btnCopiaFactura);
            this.splitContainer3.Panel2.Controls.Add(this.btnCancelar);
            this.splitContainer3.Panel2.Controls.Add(this.btnAnular);
            this.splitContainer3.Size = new System.Drawing.Size(972, 401);
            this.splitContainer3.SplitterDistance = 880;
            this.splitContainer3.TabIndex = 0;
            // 
            // grdFacturas
            // 
            this.grdFacturas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdFacturas.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.grdFacturas.Location = new System.Drawing.Point(0, 0);
            this.grdFacturas.MainView = this.vwFacturas;
            this.grdFacturas.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.grdFacturas.Name = "grdFacturas";
            this.grdFacturas.Size = new System.Drawing.Size(880, 401);
            this.grdFacturas.TabIndex = 1;
            this.grdFacturas.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.vwFacturas});
            this.grdFacturas.Click += new System.EventHandler(this.grdFacturas_Click);
            this.grdFacturas.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grdFacturas_KeyDown);
            // 
            // vwFacturas
            // 
            this.vwFacturas.GridControl = this.grdFacturas;
            this.vwFacturas.Name = "vwFacturas";
            this.vwFacturas.OptionsBehavior.Editable = false;
            this.vwFacturas.OptionsView.ColumnAutoWidth = false;
            this.vwFacturas.OptionsView.RowAutoHeight = true;
            this.vwFacturas.OptionsView.ShowFooter = true;
            // 
            // btnEnPantalla
            // 
            this.btnEnPantalla.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            this.btnEnPantalla.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEnPantalla.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEnPantalla.Image = global::SELRAZO.Properties.Resources.Print_32x32;
            this.btnEnPantalla.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnEnPantalla.Location = new System.Drawing.Point(7, 220);
            this.btnEnPantalla.Margin = new System.Windows.Forms.Padding(0);
            this.btnEnPantalla.Name = "btnEnPantalla";
            this.btnEnPantalla.Size = new System.Drawing.Size(75, 65);
            this.btnEnPantalla.TabIndex = 125;
            this.btnEnPantalla.Text = "En pantalla";
            this.btnEnPantalla.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnEnPantalla.UseVisualStyleBackColor = true;
            this.btnEnPantalla.Click += new System.EventHandler(this.btnEnPantalla_Click);
            // 
            // btnImprimirTodas
            // 
            this.btnImprimirTodas.Appearance.BackColor = System.Drawing.Color.White;
            this.btnImprimirTodas.Appearance.BorderColor = System.Drawing.Color.Transparent;
            this.btnImprimirTodas.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImprimirTodas.Appearance.ForeColor = System.Drawing.Color.Black;
            this.btnImprimirTodas.Appearance.Options.UseBackColor = true;
            this.btnImprimirTodas.Appearance.Options.UseBorderColor = true;
            this.btnImprimirTodas.Appearance.Options.UseFont = true;
            this.btnImprimirTodas.Appearance.Options.UseForeColor = true;
            this.btnImprimirTodas.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnImprimirTodas.Image = ((System.Drawing.Image)(resources.GetObject("btnImprimirTodas.Image")));
            this.btnImprimirTodas.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnImprimirTodas.Location = new System.Drawing.Point(7, 147);
            this.btnImprimirTodas.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnImprimirTodas.Name = "btnImprimirTodas";
            this.btnImprimirTodas.Size = new System.Drawing.Size(75, 68);
            this.btnImprimirTodas.TabIndex = 124;
            this.btnImprimirTodas.Text = "Imprimir \r\ntodas";
            this.btnImprimirTodas.ToolTip = "Imprimir copia";
            this.btnImprimirTodas.Click += new System.EventHandler(this.btnImprimirTodas_Click);
            // 
            // btnCopiaFactura
            // 
            this.btnCopiaFactura.Appearance.BackColor = System.Drawing.Color.White;
            this.btnCopiaFactura.Appearance.BorderColor = System.Drawing.Color.Transparent;
            this.btnCopiaFactura.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCopiaFactura.Appearance.ForeColor = System.Drawing.Color.Black;
            this.btnCopiaFactura.Appearance.Options.UseBackColor = true;
            this.btnCopiaFactura.Appearance.Options.UseBorderColor = true;
            this.btnCopiaFactura.Appearance.Options.UseFont = true;
            this.btnCopiaFactura.Appearance.Options.UseForeColor = true;
            this.btnCopiaFactura.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnCopiaFactura.Image = ((System.Drawing.Image)(resources.GetObject("btnCopiaFactura.Image")));
            this.btnCopiaFactura.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnCopiaFactura.Location = new System.Drawing.Point(7, 75);
            this.btnCopiaFactura.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnCopiaFactura.Name = "btnCopiaFactura";
            this.btnCopiaFactura.Size = new System.Drawing.Size(75, 68);
            this.btnCopiaFactura.TabIndex = 123;
            this.btnCopiaFactura.Text = "Imprimir";
            this.btnCopiaFactura.ToolTip = "Imprimir copia";
            this.btnCopiaFactura.Click += new System.EventHandler(this.btnCopiaFactura_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Appearance.BackColor = System.Drawing.Color.White;
            this.btnCancelar.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.Appearance.ForeColor = System.Drawing.Color.Black;
            this.btnCancelar.Appearance.Options.UseBackColor = true;
            this.btnCancelar.Appearance.Options.UseFont = true;
            this.btnCancelar.Appearance.Options.UseForeColor = true;
            this.btnCancelar.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnCancelar.Image = global::SELRAZO.Properties.Resources.Salir_32x32;
            this.btnCancelar.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnCancelar.Location = new System.Drawing.Point(7, 293);
            this.btnCancelar.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(75, 67);
            this.btnCancelar.TabIndex = 122;
            this.btnCancelar.Text = "Salir";
            this.btnCancelar.ToolTip = "Cancelar";
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // btnAnular
            // 
            this.btnAnular.Appearance.BackColor = System.Drawing.Color.White;
            this.btnAnular.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAnular.Appearance.ForeColor = System.Drawing.Color.Black;
            this.btnAnular.Appearance.Options.UseBackColor = true;
            this.btnAnular.Appearance.Options.UseFont = true;
            this.btnAnular.Appearance.Options.UseForeColor = true;
            this.btnAnular.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnAnular.Image = ((System.Drawing.Image)(resources.GetObject("btnAnular.Image")));
            this.btnAnular.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnAnular.Location = new System.Drawing.Point(7, 4);
            this.btnAnular.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnAnular.Name = "btnAnular";
            this.btnAnular.Size = new System.Drawing.Size(75, 67);
            this.btnAnular.TabIndex = 121;
            this.btnAnular.Text = "Anular";
            this.btnAnular.ToolTip = "Anular la factura";
            this.btnAnular.Click += new System.EventHandler(this.btnAnular_Click);
            // 
            // grdDetalleFacturas
            // 
            this.grdDetalleFacturas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdDetalleFacturas.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.grdDetalleFacturas.Location = new System.Drawing.Point(0, 0);
            this.grdDetalleFacturas.MainView = this.vwDetalleFacturas;
            this.grdDetalleFacturas.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.grdDetalleFacturas.Name = "grdDetalleFacturas";
            this.grdDetalleFacturas.Size = new System.Drawing.Size(972, 239);
            this.grdDetalleFacturas.TabIndex = 2;
            this.grdDetalleFacturas.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.vwDetalleFacturas});
            // 
            // vwDetalleFacturas
            // 
            this.vwDetalleFacturas.Appearance.FooterPanel.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vwDetalleFacturas.Appearance.GroupButton.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vwDetalleFacturas.Appearance.GroupPanel.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vwDetalleFacturas.Appearance.Row.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vwDetalleFacturas.Appearance.Row.Options.UseFont = true;
            this.vwDetalleFacturas.GridControl = this.grdDetalleFacturas;
            this.vwDetalleFacturas.Name = "vwDetalleFacturas";
            this.vwDetalleFacturas.OptionsBehavior.Editable = false;
            this.vwDetalleFacturas.OptionsView.ColumnAutoWidth = false;
            this.vwDetalleFacturas.OptionsView.RowAutoHeight = true;
            this.vwDetalleFacturas.OptionsView.ShowGroupPanel = false;
            // 
            // drarolorFacturasGeneradas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(972, 699);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "drarolorFacturasGeneradas";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "drarolorFacturasGeneradas";
            this.Text = "Facturas generadas";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.drarolorFacturasGeneradasP_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.drarolorFacturasGeneradasP_KeyDown);
            this.panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaInicio.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaInicio.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaFin.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaFin.Properties)).EndInit();
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).EndInit();
            this.splitContainer3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdFacturas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwFacturas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetalleFacturas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwDetalleFacturas)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private DevExpress.XtraGrid.GridControl grdDetalleFacturas;
        private DevExpress.XtraGrid.Views.Grid.GridView vwDetalleFacturas;
        private DevExpress.XtraGrid.GridControl grdFacturas;
        private DevExpress.XtraGrid.Views.Grid.GridView vwFacturas;
        private DevExpress.XtraEditors.SimpleButton btnImprimirTodas;
        private DevExpress.XtraEditors.SimpleButton btnCopiaFactura;
        private DevExpress.XtraEditors.SimpleButton btnCancelar;
        private DevExpress.XtraEditors.SimpleButton btnAnular;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton btnExportarExcel;
        private DevExpress.XtraEditors.SimpleButton btnconsultar;
        private System.Windows.Forms.SaveFileDialog sfdRuta;
        private DevExpress.XtraEditors.DateEdit dtmFechaInicio;
        private DevExpress.XtraEditors.DateEdit dtmFechaFin;
        private System.Windows.Forms.Button btnEnPantalla;
    }
}
