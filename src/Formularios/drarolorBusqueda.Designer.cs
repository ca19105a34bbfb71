namespace SELRAZO.Formularios
{
    partial class drarolorBusqueda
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(drarolorBusqueda));
            this.panel1 = new System.Windows.Forms.Panel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.btnHojadevida = new DevExpress.XtraEditors.SimpleButton();
            this.btnBuscar = new DevExpress.XtraEditors.SimpleButton();
            this.btnAceptar = new DevExpress.XtraEditors.SimpleButton();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.rdgFiltro = new DevExpress.XtraEditors.RadioGroup();
            this.btnCerrar = new DevExpress.XtraEditors.SimpleButton();
            this.chkServicio = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
            this.txtBusqueda = new DevExpress.XtraEditors.TextEdit();
            this.grdResultado = new DevExpress.XtraGrid.GridControl();
            this.vwResultado = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rdgFiltro.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkServicio.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBusqueda.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdResultado)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwResultado)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.splitContainer1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(961, 524);
            this.panel1.TabIndex = 0;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.btnHojadevida);
            this.splitContainer1.Panel1.Controls.Add(this.btnBuscar);
            this.splitContainer1.Panel1.Controls.Add(this.btnAceptar);
            this.splitContainer1.Panel1.Controls.Add(this.groupControl2);
            this.splitContainer1.Panel1.Controls.Add(this.btnCerrar);
            this.splitContainer1.Panel1.Controls.Add(this.chkServicio);
            this.splitContainer1.Panel1.Controls.Add(this.labelControl16);
            this.splitContainer1.Panel1.Controls.Add(this.txtBusqueda);
            this.splitContainer1.Panel2.Controls.Add(this.grdResultado);
            this.splitContainer1.Size = new System.Drawing.Size(961, 524);
            this.splitContainer1.SplitterDistance = 79;
            this.splitContainer1.TabIndex = 0;
            // 
            // btnHojadevida
            // 
            this.btnHojadevida.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnHojadevida.Appearance.ForeColor = System.Drawing.Color.Black;
            this.btnHojadevida.Appearance.Options.UseFont = true;
            this.btnHojadevida.Appearance.Options.UseForeColor = true;
            this.btnHojadevida.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnHojadevida.Image = ((System.Drawing.Image)(resources.GetObject("btnHojadevida.Image")));
            this.btnHojadevida.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnHojadevida.Location = new System.Drawing.Point(728, 18);
            this.btnHojadevida.Name = "btnHojadevida";
            this.btnHojadevida.Size = new System.Drawing.Size(85, 55);
            this.btnHojadevida.TabIndex = 73;
            this.btnHojadevida.Text = "Hoja de vida";
            this.btnHojadevida.ToolTip = "Hoja de vida";
            this.btnHojadevida.Click += new System.EventHandler(this.btnHojadevida_Click);
            // 
            // btnBuscar
            // 
            this.btnBuscar.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBuscar.Appearance.ForeColor = System.Drawing.Color.Black;
            this.btnBuscar.Appearance.Options.UseFont = true;
            this.btnBuscar.Appearance.Options.UseForeColor = true;
            this.btnBuscar.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnBuscar.Image = ((System.Drawing.Image)(resources.GetObject("btnBuscar.Image")));
            this.btnBuscar.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnBuscar.Location = new System.Drawing.Point(546, 18);
            this.btnBuscar.Name = "btnBuscar";
            this.btnBuscar.Size = new System.Drawing.Size(85, 55);
            this.btnBuscar.TabIndex = 72;
            this.btnBuscar.Text = "Buscar";
            this.btnBuscar.ToolTip = "Buscar ";
            this.btnBuscar.Click += new System.EventHandler(this.btnBuscar_Click);
            // 
            // btnAceptar
            // 
            this.btnAceptar.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAceptar.Appearance.Options.UseFont = true;
            this.btnAceptar.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnAceptar.Image = ((System.Drawing.Image)(resources.GetObject("btnAceptar.Image")));
            this.btnAceptar.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnAceptar.Location = new System.Drawing.Point(637, 18);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(85, 55);
            this.btnAceptar.TabIndex = 68;
            this.btnAceptar.Text = "Confirmar";
            this.btnAceptar.ToolTip = "Aceptar";
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // groupControl2
            // 
            this.groupControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.groupControl2.Controls.Add(this.rdgFiltro);
            this.groupControl2.Location = new System.Drawing.Point(62, 4);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.ShowCaption = false;
            this.groupControl2.Size = new System.Drawing.Size(225, 37);
            this.groupControl2.TabIndex = 71;
            this.groupControl2.Text = "groupControl2";
            // 
            // rdgFiltro
            // 
            this.rdgFiltro.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.rdgFiltro.EditValue = ((short)(0));
            this.rdgFiltro.Location = new System.Drawing.Point(4, 4);
            this.rdgFiltro.Name = "rdgFiltro";
            this.rdgFiltro.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(235, 236, 239);
            this.rdgFiltro.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdgFiltro.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.rdgFiltro.Properties.Appearance.Options.UseBackColor = true;
            this.rdgFiltro.Properties.Appearance.Options.UseFont = true;
            this.rdgFiltro.Properties.Appearance.Options.UseForeColor = true;
            this.rdgFiltro.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((short)(1)), "Todas"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((short)(0)), "Con Saldo")});
            this.rdgFiltro.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.rdgFiltro.Size = new System.Drawing.Size(216, 29);
            this.rdgFiltro.TabIndex = 2;
            this.rdgFiltro.SelectedIndexChanged += new System.EventHandler(this.rdgFiltro_SelectedIndexChanged);
            // 
            // btnCerrar
            // 
            this.btnCerrar.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCerrar.Appearance.ForeColor = System.Drawing.Color.Black;
            this.btnCerrar.Appearance.Options.UseFont = true;
            this.btnCerrar.Appearance.Options.UseForeColor = true;
            this.btnCerrar.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnCerrar.Image = global::SELRAZO.Properties.Resources.Salir_32x32;
            this.btnCerrar.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnCerrar.Location = new System.Drawing.Point(819, 18);
            this.btnCerrar.Name = "btnCerrar";
            this.btnCerrar.Size = new System.Drawing.Size(85, 55);
            this.btnCerrar.TabIndex = 69;
            this.btnCerrar.Text = "Salir";
            this.btnCerrar.ToolTip = "Cerrar";
            this.btnCerrar.Click += new System.EventHandler(this.btnCerrar_Click);
            // 
            // chkServicio
            // 
            this.chkServicio.Location = new System.Drawing.Point(312, 13);
            this.chkServicio.Name = "chkServicio";
            this.chkServicio.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkServicio.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.chkServicio.Properties.Appearance.Options.UseFont = true;
            this.chkServicio.Properties.Appearance.Options.UseForeColor = true;
            this.chkServicio.Properties.Caption = "Servicio";
            this.chkServicio.Size = new System.Drawing.Size(88, 22);
            this.chkServicio.TabIndex = 67;
            this.chkServicio.CheckedChanged += new System.EventHandler(this.chkServicio_CheckedChanged);
            // 
            // labelControl16
            // 
            this.labelControl16.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl16.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControl16.Location = new System.Drawing.Point(13, 49);
            this.labelControl16.Name = "labelControl16";
            this.labelControl16.Size = new System.Drawing.Size(51, 18);
            this.labelControl16.TabIndex = 70;
            this.labelControl16.Text = "Buscar";
            // 
            // txtBusqueda
            // 
            this.txtBusqueda.Location = new System.Drawing.Point(65, 44);
            this.txtBusqueda.Name = "txtBusqueda";
            this.txtBusqueda.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBusqueda.Properties.Appearance.Options.UseFont = true;
            this.txtBusqueda.Properties.AutoHeight = false;
            this.txtBusqueda.Size = new System.Drawing.Size(422, 29);
            this.txtBusqueda.TabIndex = 66;
            this.txtBusqueda.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBusqueda_KeyDown);
            // 
            // grdResultado
            // 
            this.grdResultado.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdResultado.Location = new System.Drawing.Point(0, 0);
            this.grdResultado.MainView = this.vwResultado;
            this.grdResultado.Name = "grdResultado";
            this.grdResultado.Size = new System.Drawing.Size(961, 441);
            this.grdResultado.TabIndex = 60;
            this.grdResultado.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.vwResultado,
            this.gridView1});
            this.grdResultado.DoubleClick += new System.EventHandler(this.grdResultado_DoubleClick);
            this.grdResultado.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grdResultado_KeyDown);
            // 
            // vwResultado
            // 
            this.vwResultado.ActiveFilterEnabled = false;
            this.vwResultado.GridControl = this.grdResultado;
            this.vwResultado.Name = "vwResultado";
            this.vwResultado.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.vwResultado.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.vwResultado.OptionsBehavior.Editable = false;
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.grdResultado;
            this.gridView1.Name = "gridView1";
            // 
            // drarolorBusqueda
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(961, 524);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "drarolorBusqueda";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "5";
            this.Text = "Consulta de información";
            this.Load += new System.EventHandler(this.drarolorBusquedaP_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.drarolorBusquedaP_KeyDown);
            this.panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rdgFiltro.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkServicio.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBusqueda.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdResultado)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwResultado)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private DevExpress.XtraGrid.GridControl grdResultado;
        private DevExpress.XtraGrid.Views.Grid.GridView vwResultado;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraEditors.SimpleButton btnHojadevida;
        private DevExpress.XtraEditors.SimpleButton btnBuscar;
        private DevExpress.XtraEditors.SimpleButton btnAceptar;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.RadioGroup rdgFiltro;
        private DevExpress.XtraEditors.SimpleButton btnCerrar;
        private DevExpress.XtraEditors.CheckEdit chkServicio;
        private DevExpress.XtraEditors.LabelControl labelControl16;
        private DevExpress.XtraEditors.TextEdit txtBusqueda;
    }
}
