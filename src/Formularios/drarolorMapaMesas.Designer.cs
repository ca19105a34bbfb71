namespace SELRAZO.Formularios
{
    partial class drarolorMapaMesas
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(drarolorMapaMesas));
            this.tmrrefrescar = new System.Windows.Forms.Timer(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.Panel3 = new System.Windows.Forms.Panel();
            this.pnlSalon = new System.Windows.Forms.FlowLayoutPanel();
            this.bbCerrar = new DevExpress.XtraEditors.SimpleButton();
            this.flowLayoutPanel1.SuspendLayout();
            this.Panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // tmrrefrescar
            // 
            this.tmrrefrescar.Interval = 9000;
            this.tmrrefrescar.Tick += new System.EventHandler(this.tmrrefrescar_Tick);
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1009, 611);
            this.panel1.TabIndex = 28;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(236)))), ((int)(((byte)(239)))));
            this.flowLayoutPanel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flowLayoutPanel1.Controls.Add(this.Panel3);
            this.flowLayoutPanel1.Controls.Add(this.bbCerrar);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 541);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(1009, 70);
            this.flowLayoutPanel1.TabIndex = 29;
            // 
            // Panel3
            // 
            this.Panel3.Controls.Add(this.pnlSalon);
            this.Panel3.Location = new System.Drawing.Point(3, 3);
            this.Panel3.Name = "Panel3";
            this.Panel3.Size = new System.Drawing.Size(924, 61);
            this.Panel3.TabIndex = 1016;
            // 
            // pnlSalon
            // 
            this.pnlSalon.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSalon.Location = new System.Drawing.Point(0, 0);
            this.pnlSalon.Name = "pnlSalon";
            this.pnlSalon.Size = new System.Drawing.Size(924, 61);
            this.pnlSalon.TabIndex = 0;
            // 
            // bbCerrar
            // 
            this.bbCerrar.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bbCerrar.Appearance.Options.UseFont = true;
            this.bbCerrar.Appearance.Options.UseTextOptions = true;
            this.bbCerrar.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.bbCerrar.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.bbCerrar.Image = global::SELRAZO.Properties.Resources.Salir_32x32;
            this.bbCerrar.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.bbCerrar.Location = new System.Drawing.Point(931, 1);
            this.bbCerrar.Margin = new System.Windows.Forms.Padding(1);
            this.bbCerrar.Name = "bbCerrar";
            this.bbCerrar.Size = new System.Drawing.Size(69, 68);
            this.bbCerrar.TabIndex = 1009;
            this.bbCerrar.Text = "Salir";
            this.bbCerrar.Click += new System.EventHandler(this.bbCerrar_Click);
            // 
            // drarolorMapaMesas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1009, 611);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "drarolorMapaMesas";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Mesas";
            this.Load += new System.EventHandler(this.drarolorDiseñoMesas_Load);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.Panel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Timer tmrrefrescar;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Panel Panel3;
        private System.Windows.Forms.FlowLayoutPanel pnlSalon;
        private DevExpress.XtraEditors.SimpleButton bbCerrar;
    }
}
