namespace SELRAZO.Formularios
{
    partial class drarolorCargarMesas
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(drarolorCargarMesas));
            this.pnlMesas = new System.Windows.Forms.Panel();
            this.grdFacturas = new DevExpress.XtraGrid.GridControl();
            this.vwFacturas = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tmrrefrescar = new System.Windows.Forms.Timer(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnCerrar = new System.Windows.Forms.Button();
            this.btnbajarreferencias = new System.Windows.Forms.Button();
            this.btnsubirreferencias = new System.Windows.Forms.Button();
            this.pnlMesas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdFacturas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwFacturas)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMesas
            // 
            this.pnlMesas.AutoScroll = true;
            this.pnlMesas.BackColor = System.Drawing.Color.FromArgb(235, 236, 239);
            this.pnlMesas.Controls.Add(this.grdFacturas);
            this.pnlMesas.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlMesas.Location = new System.Drawing.Point(0, 0);
            this.pnlMesas.Name = "pnlMesas";
            this.pnlMesas.Size = new System.Drawing.Size(900, 679);
            this.pnlMesas.TabIndex = 1;
            // 
            // grdFacturas
            // 
            this.grdFacturas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdFacturas.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.grdFacturas.Location = new System.Drawing.Point(0, 0);
            this.grdFacturas.MainView = this.vwFacturas;
            this.grdFacturas.Margin = new System.Windows.Forms.Padding(4);
            this.grdFacturas.Name = "grdFacturas";
            this.grdFacturas.Size = new System.Drawing.Size(900, 679);
            this.grdFacturas.TabIndex = 2;
            this.grdFacturas.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.vwFacturas});
            // 
            // vwFacturas
            // 
            this.vwFacturas.GridControl = this.grdFacturas;
            this.vwFacturas.Name = "vwFacturas";
            this.vwFacturas.OptionsBehavior.Editable = false;
            this.vwFacturas.OptionsView.ColumnAutoWidth = false;
            this.vwFacturas.OptionsView.RowAutoHeight = true;
            this.vwFacturas.OptionsView.ShowFooter = true;
            this.vwFacturas.OptionsView.ShowGroupPanel = false;
            // 
            // tmrrefrescar
            // 
            this.tmrrefrescar.Interval = 9000;
            this.tmrrefrescar.Tick += new System.EventHandler(this.tmrrefrescar_Tick);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnCerrar);
            this.panel1.Controls.Add(this.btnbajarreferencias);
            this.panel1.Controls.Add(this.btnsubirreferencias);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(900, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(104, 679);
            this.panel1.TabIndex = 2;
            // 
            // btnCerrar
            // 
            this.btnCerrar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCerrar.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCerrar.Image = global::SELRAZO.Properties.Resources.Salir_32x32;
            this.btnCerrar.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnCerrar.Location = new System.Drawing.Point(14, 364);
            this.btnCerrar.Margin = new System.Windows.Forms.Padding(0);
            this.btnCerrar.Name = "btnCerrar";
            this.btnCerrar.Size = new System.Drawing.Size(81, 70);
            this.btnCerrar.TabIndex = 2;
            this.btnCerrar.Text = "Salir";
            this.btnCerrar.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnCerrar.UseVisualStyleBackColor = true;
            this.btnCerrar.Click += new System.EventHandler(this.btnCerrar_Click);
            // 
            // btnbajarreferencias
            // 
            this.btnbajarreferencias.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnbajarreferencias.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnbajarreferencias.Image = global::SELRAZO.Properties.Resources.Bajar_32x32;
            this.btnbajarreferencias.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnbajarreferencias.Location = new System.Drawing.Point(14, 218);
            this.btnbajarreferencias.Margin = new System.Windows.Forms.Padding(0);
            this.btnbajarreferencias.Name = "btnbajarreferencias";
            this.btnbajarreferencias.Size = new System.Drawing.Size(81, 70);
            this.btnbajarreferencias.TabIndex = 1;
            this.btnbajarreferencias.Text = "Bajar";
            this.btnbajarreferencias.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnbajarreferencias.UseVisualStyleBackColor = true;
            this.btnbajarreferencias.Click += new System.EventHandler(this.btnbajarreferencias_Click);
            // 
            // btnsubirreferencias
            // 
            this.btnsubirreferencias.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnsubirreferencias.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnsubirreferencias.Image = global::SELRAZO.Properties.Resources.Subir_32x32;
            this.btnsubirreferencias.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnsubirreferencias.Location = new System.Drawing.Point(14, 125);
            this.btnsubirreferencias.Margin = new System.Windows.Forms.Padding(0);
            this.btnsubirreferencias.Name = "btnsubirreferencias";
            this.btnsubirreferencias.Size = new System.Drawing.Size(81, 70);
            this.btnsubirreferencias.TabIndex = 0;
            this.btnsubirreferencias.Text = "Subir";
            this.btnsubirreferencias.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnsubirreferencias.UseVisualStyleBackColor = true;
            this.btnsubirreferencias.Click += new System.EventHandler(this.btnsubirreferencias_Click);
            // 
            // drarolorCargarMesas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1004, 679);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pnlMesas);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "drarolorCargarMesas";
            this.Text = "Mesas";
            this.Load += new System.EventHandler(this.drarolorCargarMesasP_Load);
            this.pnlMesas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdFacturas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwFacturas)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnsubirreferencias;
        private System.Windows.Forms.Panel pnlMesas;
        private System.Windows.Forms.Timer tmrrefrescar;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnbajarreferencias;
        private System.Windows.Forms.Button btnCerrar;
        private DevExpress.XtraGrid.GridControl grdFacturas;
        private DevExpress.XtraGrid.Views.Grid.GridView vwFacturas;
    }
}
