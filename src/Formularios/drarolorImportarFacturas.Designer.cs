namespace SELRAZO.Formularios
{
    partial class drarolorImportarFacturas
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(drarolorImportarFacturas));
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnEliminarTicket = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.txtAño = new DevExpress.XtraEditors.TextEdit();
            this.btnEliminarPorAño = new DevExpress.XtraEditors.SimpleButton();
            this.cmbConsecutivo = new System.Windows.Forms.ComboBox();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.btnReemplazarFacturas = new DevExpress.XtraEditors.SimpleButton();
            this.dtmFechaInicio = new DevExpress.XtraEditors.DateEdit();
            this.dtmFechaFin = new DevExpress.XtraEditors.DateEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.btnEliminarFacturas = new DevExpress.XtraEditors.SimpleButton();
            this.lblCantidad = new DevExpress.XtraEditors.LabelControl();
            this.btnSalir = new DevExpress.XtraEditors.SimpleButton();
            this.btnImportarFacturas = new DevExpress.XtraEditors.SimpleButton();
            this.bbprogreso = new DevExpress.XtraEditors.ProgressBarControl();
            this.lblDocumento = new DevExpress.XtraEditors.LabelControl();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtAño.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaInicio.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaInicio.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaFin.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaFin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bbprogreso.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnEliminarTicket);
            this.panel1.Controls.Add(this.labelControl3);
            this.panel1.Controls.Add(this.txtAño);
            this.panel1.Controls.Add(this.btnEliminarPorAño);
            this.panel1.Controls.Add(this.cmbConsecutivo);
            this.panel1.Controls.Add(this.labelControl13);
            this.panel1.Controls.Add(this.btnReemplazarFacturas);
            this.panel1.Controls.Add(this.dtmFechaInicio);
            this.panel1.Controls.Add(this.dtmFechaFin);
            this.panel1.Controls.Add(this.labelControl2);
            this.panel1.Controls.Add(this.labelControl1);
            this.panel1.Controls.Add(this.btnEliminarFacturas);
            this.panel1.Controls.Add(this.lblCantidad);
            this.panel1.Controls.Add(this.btnSalir);
            this.panel1.Controls.Add(this.btnImportarFacturas);
            this.panel1.Controls.Add(this.bbprogreso);
            this.panel1.Controls.Add(this.lblDocumento);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(857, 169);
            this.panel1.TabIndex = 0;
            // 
            // btnEliminarTicket
            // 
            this.btnEliminarTicket.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnEliminarTicket.Image = ((System.Drawing.Image)(resources.GetObject("btnEliminarTicket.Image")));
            this.btnEliminarTicket.Location = new System.Drawing.Point(765, 127);
            this.btnEliminarTicket.Name = "btnEliminarTicket";
            this.btnEliminarTicket.Size = new System.Drawing.Size(73, 31);
            this.btnEliminarTicket.TabIndex = 79;
            this.btnEliminarTicket.Text = "Eliminar\r\n ticket";
            this.btnEliminarTicket.Click += new System.EventHandler(this.btnEliminarTicket_Click);
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl3.Location = new System.Drawing.Point(686, 102);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(22, 16);
            this.labelControl3.TabIndex = 78;
            this.labelControl3.Text = "Año";
            // 
            // txtAño
            // 
            this.txtAño.Location = new System.Drawing.Point(714, 101);
            this.txtAño.Name = "txtAño";
            this.txtAño.Properties.MaxLength = 4;
            this.txtAño.Size = new System.Drawing.Size(38, 20);
            this.txtAño.TabIndex = 77;
            // 
            // btnEliminarPorAño
            // 
            this.btnEliminarPorAño.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnEliminarPorAño.Image = ((System.Drawing.Image)(resources.GetObject("btnEliminarPorAño.Image")));
            this.btnEliminarPorAño.Location = new System.Drawing.Point(686, 127);
            this.btnEliminarPorAño.Name = "btnEliminarPorAño";
            this.btnEliminarPorAño.Size = new System.Drawing.Size(73, 31);
            this.btnEliminarPorAño.TabIndex = 76;
            this.btnEliminarPorAño.Text = "Eliminar\r\n X Año";
            this.btnEliminarPorAño.Click += new System.EventHandler(this.btnEliminarPorAño_Click);
            // 
            // cmbConsecutivo
            // 
            this.cmbConsecutivo.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cmbConsecutivo.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbConsecutivo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbConsecutivo.ForeColor = System.Drawing.Color.DarkRed;
            this.cmbConsecutivo.FormattingEnabled = true;
            this.cmbConsecutivo.ItemHeight = 13;
            this.cmbConsecutivo.Location = new System.Drawing.Point(270, 83);
            this.cmbConsecutivo.Name = "cmbConsecutivo";
            this.cmbConsecutivo.Size = new System.Drawing.Size(410, 21);
            this.cmbConsecutivo.TabIndex = 74;
            // 
            // labelControl13
            // 
            this.labelControl13.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl13.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControl13.Location = new System.Drawing.Point(270, 64);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(194, 14);
            this.labelControl13.TabIndex = 75;
            this.labelControl13.Text = "Seleccione el consecutivo a eliminar";
            // 
            // btnReemplazarFacturas
            // 
            this.btnReemplazarFacturas.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnReemplazarFacturas.Image = ((System.Drawing.Image)(resources.GetObject("btnReemplazarFacturas.Image")));
            this.btnReemplazarFacturas.Location = new System.Drawing.Point(478, 110);
            this.btnReemplazarFacturas.Name = "btnReemplazarFacturas";
            this.btnReemplazarFacturas.Size = new System.Drawing.Size(98, 47);
            this.btnReemplazarFacturas.TabIndex = 73;
            this.btnReemplazarFacturas.Text = "Reemplazar \r\nfacturas";
            this.btnReemplazarFacturas.Click += new System.EventHandler(this.btnReemplazarFacturas_Click);
            // 
            // dtmFechaInicio
            // 
            this.dtmFechaInicio.EditValue = null;
            this.dtmFechaInicio.Location = new System.Drawing.Point(340, 30);
            this.dtmFechaInicio.Name = "dtmFechaInicio";
            this.dtmFechaInicio.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            this.dtmFechaInicio.Size = new System.Drawing.Size(136, 20);
            this.dtmFechaInicio.TabIndex = 69;
            // 
            // dtmFechaFin
            // 
            this.dtmFechaFin.EditValue = null;
            this.dtmFechaFin.Location = new System.Drawing.Point(491, 29);
            this.dtmFechaFin.Name = "dtmFechaFin";
            this.dtmFechaFin.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            this.dtmFechaFin.Size = new System.Drawing.Size(136, 20);
            this.dtmFechaFin.TabIndex = 71;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl2.Location = new System.Drawing.Point(491, 7);
            this.labelControl2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(49, 14);
            this.labelControl2.TabIndex = 72;
            this.labelControl2.Text = "Fecha fin";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1.Location = new System.Drawing.Point(340, 11);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(62, 14);
            this.labelControl1.TabIndex = 70;
            this.labelControl1.Text = "Fecha inicio";
            // 
            // btnEliminarFacturas
            // 
            this.btnEliminarFacturas.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnEliminarFacturas.Image = ((System.Drawing.Image)(resources.GetObject("btnEliminarFacturas.Image")));
            this.btnEliminarFacturas.Location = new System.Drawing.Point(374, 110);
            this.btnEliminarFacturas.Name = "btnEliminarFacturas";
            this.btnEliminarFacturas.Size = new System.Drawing.Size(98, 47);
            this.btnEliminarFacturas.TabIndex = 25;
            this.btnEliminarFacturas.Text = "Eliminar\r\nfacturas";
            this.btnEliminarFacturas.Click += new System.EventHandler(this.btnEliminarFacturas_Click);
            // 
            // lblCantidad
            // 
            this.lblCantidad.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCantidad.Location = new System.Drawing.Point(12, 62);
            this.lblCantidad.Name = "lblCantidad";
            this.lblCantidad.Size = new System.Drawing.Size(61, 16);
            this.lblCantidad.TabIndex = 24;
            this.lblCantidad.Text = "lblcantidad";
            this.lblCantidad.Visible = false;
            // 
            // btnSalir
            // 
            this.btnSalir.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnSalir.Image = ((System.Drawing.Image)(resources.GetObject("btnSalir.Image")));
            this.btnSalir.Location = new System.Drawing.Point(582, 110);
            this.btnSalir.Name = "btnSalir";
            this.btnSalir.Size = new System.Drawing.Size(98, 47);
            this.btnSalir.TabIndex = 23;
            this.btnSalir.Text = "Salir";
            this.btnSalir.Click += new System.EventHandler(this.btnSalir_Click);
            // 
            // btnImportarFacturas
            // 
            this.btnImportarFacturas.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnImportarFacturas.Image = ((System.Drawing.Image)(resources.GetObject("btnImportarFacturas.Image")));
            this.btnImportarFacturas.Location = new System.Drawing.Point(270, 110);
            this.btnImportarFacturas.Name = "btnImportarFacturas";
            this.btnImportarFacturas.Size = new System.Drawing.Size(98, 47);
            this.btnImportarFacturas.TabIndex = 22;
            this.btnImportarFacturas.Text = "Importar\r\nfacturas";
            this.btnImportarFacturas.Click += new System.EventHandler(this.btnImportarFacturas_Click);
            // 
            // bbprogreso
            // 
            this.bbprogreso.EditValue = null;
            this.bbprogreso.Location = new System.Drawing.Point(12, 12);
            this.bbprogreso.Name = "bbprogreso";
            this.bbprogreso.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bbprogreso.Properties.AutoHeight = true;
            this.bbprogreso.Properties.ShowTitle = true;
            this.bbprogreso.Size = new System.Drawing.Size(277, 22);
            this.bbprogreso.TabIndex = 20;
            this.bbprogreso.TabStop = true;
            // 
            // lblDocumento
            // 
            this.lblDocumento.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDocumento.Location = new System.Drawing.Point(12, 40);
            this.lblDocumento.Name = "lblDocumento";
            this.lblDocumento.Size = new System.Drawing.Size(76, 16);
            this.lblDocumento.TabIndex = 21;
            this.lblDocumento.Text = "lbldocumento";
            this.lblDocumento.Visible = false;
            // 
            // drarolorImportarFacturas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(857, 169);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "drarolorImportarFacturas";
            this.Text = "Importar facturas";
            this.Load += new System.EventHandler(this.drarolorImportarFacturas_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtAño.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaInicio.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaInicio.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaFin.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaFin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bbprogreso.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.ProgressBarControl bbprogreso;
        private DevExpress.XtraEditors.LabelControl lblDocumento;
        private DevExpress.XtraEditors.LabelControl lblCantidad;
        private DevExpress.XtraEditors.SimpleButton btnSalir;
        private DevExpress.XtraEditors.SimpleButton btnImportarFacturas;
        private DevExpress.XtraEditors.SimpleButton btnEliminarFacturas;
        private DevExpress.XtraEditors.DateEdit dtmFechaInicio;
        private DevExpress.XtraEditors.DateEdit dtmFechaFin;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton btnReemplazarFacturas;
        public System.Windows.Forms.ComboBox cmbConsecutivo;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.TextEdit txtAño;
        private DevExpress.XtraEditors.SimpleButton btnEliminarPorAño;
        private DevExpress.XtraEditors.SimpleButton btnEliminarTicket;
    }
}
