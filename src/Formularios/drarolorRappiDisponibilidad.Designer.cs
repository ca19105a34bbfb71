namespace SELRAZO.Formularios
{
    partial class drarolorRappiDisponibilidad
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
            this.panelHeader = new System.Windows.Forms.Panel();
            this.lblTitulo = new System.Windows.Forms.Label();
            this.pictureBoxLogo = new System.Windows.Forms.PictureBox();
            this.btnCerrar = new System.Windows.Forms.Button();
            this.panelMain = new System.Windows.Forms.Panel();
            this.panelControles = new System.Windows.Forms.Panel();
            this.groupBoxEstado = new System.Windows.Forms.GroupBox();
            this.panelEstadoActual = new System.Windows.Forms.Panel();
            this.lblEstadoActual = new System.Windows.Forms.Label();
            this.lblEstadoTitulo = new System.Windows.Forms.Label();
            this.btnRefrescarEstado = new System.Windows.Forms.Button();
            this.groupBoxAcciones = new System.Windows.Forms.GroupBox();
            this.panelAcciones = new System.Windows.Forms.Panel();
            this.btnEncenderTienda = new System.Windows.Forms.Button();
            this.btnApagarTienda = new System.Windows.Forms.Button();
            this.lblStoreId = new System.Windows.Forms.Label();
            this.txtStoreId = new System.Windows.Forms.TextBox();
            this.panelLogs = new System.Windows.Forms.Panel();
            this.groupBoxLogs = new System.Windows.Forms.GroupBox();
            this.txtLogs = new System.Windows.Forms.RichTextBox();
            this.btnLimpiarLogs = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.panelFooter = new System.Windows.Forms.Panel();
            this.lblVersion = new System.Windows.Forms.Label();
            this.panelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).BeginInit();
            this.panelMain.SuspendLayout();
            this.panelControles.SuspendLayout();
            this.groupBoxEstado.SuspendLayout();
            this.panelEstadoActual.SuspendLayout();
            this.groupBoxAcciones.SuspendLayout();
            this.panelAcciones.SuspendLayout();
            this.panelLogs.SuspendLayout();
            this.groupBoxLogs.SuspendLayout();
            this.panelFooter.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelHeader
            // 
            this.panelHeader.BackColor = System.Drawing.Color.FromArgb(255, 50, 67);
            this.panelHeader.Controls.Add(this.lblTitulo);
            this.panelHeader.Controls.Add(this.pictureBoxLogo);
            this.panelHeader.Controls.Add(this.btnCerrar);
            this.panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelHeader.Location = new System.Drawing.Point(0, 0);
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.Size = new System.Drawing.Size(800, 60);
            this.panelHeader.TabIndex = 0;
            // 
            // lblTitulo
            // 
            this.lblTitulo.AutoSize = true;
            this.lblTitulo.Font = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Bold);
            this.lblTitulo.ForeColor = System.Drawing.Color.White;
            this.lblTitulo.Location = new System.Drawing.Point(70, 16);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Size = new System.Drawing.Size(305, 30);
            this.lblTitulo.TabIndex = 1;
            this.lblTitulo.Text = "Disponibilidad Tienda Rappi";
            // 
            // pictureBoxLogo
            // 
            this.pictureBoxLogo.Image = global::SELRAZO.Properties.Resources.rappi;
            this.pictureBoxLogo.Location = new System.Drawing.Point(15, 12);
            this.pictureBoxLogo.Name = "pictureBoxLogo";
            this.pictureBoxLogo.Size = new System.Drawing.Size(49, 40);
            this.pictureBoxLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxLogo.TabIndex = 0;
            this.pictureBoxLogo.TabStop = false;
            // 
            // btnCerrar
            // 
            this.btnCerrar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCerrar.BackColor = System.Drawing.Color.FromArgb(220, 53, 69);
            this.btnCerrar.FlatAppearance.BorderSize = 0;
            this.btnCerrar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCerrar.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.btnCerrar.ForeColor = System.Drawing.Color.White;
            this.btnCerrar.Location = new System.Drawing.Point(750, 15);
            this.btnCerrar.Name = "btnCerrar";
            this.btnCerrar.Size = new System.Drawing.Size(35, 30);
            this.btnCerrar.TabIndex = 2;
            this.btnCerrar.Text = "X";
            this.btnCerrar.UseVisualStyleBackColor = false;
            this.btnCerrar.Click += new System.EventHandler(this.btnCerrar_Click);
            // 
            // panelMain
            // 
            this.panelMain.BackColor = System.Drawing.Color.FromArgb(248, 249, 250);
            this.panelMain.Controls.Add(this.panelLogs);
            this.panelMain.Controls.Add(this.panelControles);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 60);
            this.panelMain.Name = "panelMain";
            this.panelMain.Padding = new System.Windows.Forms.Padding(20);
            this.panelMain.Size = new System.Drawing.Size(800, 440);
            this.panelMain.TabIndex = 1;
            // 
            // panelControles
            // 
            this.panelControles.Controls.Add(this.groupBoxEstado);
            this.panelControles.Controls.Add(this.groupBoxAcciones);
            this.panelControles.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControles.Location = new System.Drawing.Point(20, 20);
            this.panelControles.Name = "panelControles";
            this.panelControles.Size = new System.Drawing.Size(760, 180);
            this.panelControles.TabIndex = 0;
            // 
            // groupBoxEstado
            // 
            this.groupBoxEstado.Controls.Add(this.panelEstadoActual);
            this.groupBoxEstado.Controls.Add(this.btnRefrescarEstado);
            this.groupBoxEstado.Dock = System.Windows.Forms.DockStyle.Right;
            this.groupBoxEstado.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.groupBoxEstado.ForeColor = System.Drawing.Color.FromArgb(73, 80, 87);
            this.groupBoxEstado.Location = new System.Drawing.Point(390, 0);
            this.groupBoxEstado.Name = "groupBoxEstado";
            this.groupBoxEstado.Padding = new System.Windows.Forms.Padding(15);
            this.groupBoxEstado.Size = new System.Drawing.Size(370, 180);
            this.groupBoxEstado.TabIndex = 1;
            this.groupBoxEstado.TabStop = false;
            this.groupBoxEstado.Text = "Estado Actual";
            // 
            // panelEstadoActual
            // 
            this.panelEstadoActual.BackColor = System.Drawing.Color.White;
            this.panelEstadoActual.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelEstadoActual.Controls.Add(this.lblEstadoActual);
            this.panelEstadoActual.Controls.Add(this.lblEstadoTitulo);
            this.panelEstadoActual.Location = new System.Drawing.Point(18, 35);
            this.panelEstadoActual.Name = "panelEstadoActual";
            this.panelEstadoActual.Size = new System.Drawing.Size(334, 80);
            this.panelEstadoActual.TabIndex = 0;
            // 
            // lblEstadoActual
            // 
            this.lblEstadoActual.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
            this.lblEstadoActual.ForeColor = System.Drawing.Color.FromArgb(108, 117, 125);
            this.lblEstadoActual.Location = new System.Drawing.Point(20, 40);
            this.lblEstadoActual.Name = "lblEstadoActual";
            this.lblEstadoActual.Size = new System.Drawing.Size(294, 25);
            this.lblEstadoActual.TabIndex = 1;
            this.lblEstadoActual.Text = "Verificando...";
            this.lblEstadoActual.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblEstadoTitulo
            // 
            this.lblEstadoTitulo.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblEstadoTitulo.ForeColor = System.Drawing.Color.FromArgb(108, 117, 125);
            this.lblEstadoTitulo.Location = new System.Drawing.Point(20, 15);
            this.lblEstadoTitulo.Name = "lblEstadoTitulo";
            this.lblEstadoTitulo.Size = new System.Drawing.Size(294, 20);
            this.lblEstadoTitulo.TabIndex = 0;
            this.lblEstadoTitulo.Text = "Estado de la tienda:";
            this.lblEstadoTitulo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnRefrescarEstado
            // 
            this.btnRefrescarEstado.BackColor = System.Drawing.Color.FromArgb(108, 117, 125);
            this.btnRefrescarEstado.FlatAppearance.BorderSize = 0;
            this.btnRefrescarEstado.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRefrescarEstado.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.btnRefrescarEstado.ForeColor = System.Drawing.Color.White;
            this.btnRefrescarEstado.Location = new System.Drawing.Point(18, 125);
            this.btnRefrescarEstado.Name = "btnRefrescarEstado";
            this.btnRefrescarEstado.Size = new System.Drawing.Size(334, 35);
            this.btnRefrescarEstado.TabIndex = 1;
            this.btnRefrescarEstado.Text = "🔄 Refrescar Estado";
            this.btnRefrescarEstado.UseVisualStyleBackColor = false;
            this.btnRefrescarEstado.Click += new System.EventHandler(this.btnRefrescarEstado_Click);
            // 
            // groupBoxAcciones
            // 
            this.groupBoxAcciones.Controls.Add(this.panelAcciones);
            this.groupBoxAcciones.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBoxAcciones.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.groupBoxAcciones.ForeColor = System.Drawing.Color.FromArgb(73, 80, 87);
            this.groupBoxAcciones.Location = new System.Drawing.Point(0, 0);
            this.groupBoxAcciones.Name = "groupBoxAcciones";
            this.groupBoxAcciones.Padding = new System.Windows.Forms.Padding(15);
            this.groupBoxAcciones.Size = new System.Drawing.Size(370, 180);
            this.groupBoxAcciones.TabIndex = 0;
            this.groupBoxAcciones.TabStop = false;
            this.groupBoxAcciones.Text = "Controles de Disponibilidad";
            // 
            // panelAcciones
            // 
            this.panelAcciones.Controls.Add(this.btnEncenderTienda);
            this.panelAcciones.Controls.Add(this.btnApagarTienda);
            this.panelAcciones.Controls.Add(this.lblStoreId);
            this.panelAcciones.Controls.Add(this.txtStoreId);
            this.panelAcciones.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelAcciones.Location = new System.Drawing.Point(15, 33);
            this.panelAcciones.Name = "panelAcciones";
            this.panelAcciones.Size = new System.Drawing.Size(340, 132);
            this.panelAcciones.TabIndex = 0;
            // 
            // btnEncenderTienda
            // 
            this.btnEncenderTienda.BackColor = System.Drawing.Color.FromArgb(40, 167, 69);
            this.btnEncenderTienda.FlatAppearance.BorderSize = 0;
            this.btnEncenderTienda.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEncenderTienda.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.btnEncenderTienda.ForeColor = System.Drawing.Color.White;
            this.btnEncenderTienda.Location = new System.Drawing.Point(15, 60);
            this.btnEncenderTienda.Name = "btnEncenderTienda";
            this.btnEncenderTienda.Size = new System.Drawing.Size(150, 40);
            this.btnEncenderTienda.TabIndex = 1;
            this.btnEncenderTienda.Text = "🟢 ENCENDER";
            this.btnEncenderTienda.UseVisualStyleBackColor = false;
            this.btnEncenderTienda.Click += new System.EventHandler(this.btnEncenderTienda_Click);
            // 
            // btnApagarTienda
            // 
            this.btnApagarTienda.BackColor = System.Drawing.Color.FromArgb(220, 53, 69);
            this.btnApagarTienda.FlatAppearance.BorderSize = 0;
            this.btnApagarTienda.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnApagarTienda.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.btnApagarTienda.ForeColor = System.Drawing.Color.White;
            this.btnApagarTienda.Location = new System.Drawing.Point(175, 60);
            this.btnApagarTienda.Name = "btnApagarTienda";
            this.btnApagarTienda.Size = new System.Drawing.Size(150, 40);
            this.btnApagarTienda.TabIndex = 2;
            this.btnApagarTienda.Text = "🔴 APAGAR";
            this.btnApagarTienda.UseVisualStyleBackColor = false;
            this.btnApagarTienda.Click += new System.EventHandler(this.btnApagarTienda_Click);
            // 
            // lblStoreId
            // 
            this.lblStoreId.AutoSize = true;
            this.lblStoreId.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblStoreId.ForeColor = System.Drawing.Color.FromArgb(108, 117, 125);
            this.lblStoreId.Location = new System.Drawing.Point(15, 10);
            this.lblStoreId.Name = "lblStoreId";
            this.lblStoreId.Size = new System.Drawing.Size(51, 15);
            this.lblStoreId.TabIndex = 0;
            this.lblStoreId.Text = "Store ID:";
            // 
            // txtStoreId
            // 
            this.txtStoreId.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtStoreId.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.txtStoreId.Location = new System.Drawing.Point(75, 8);
            this.txtStoreId.Name = "txtStoreId";
            this.txtStoreId.ReadOnly = true;
            this.txtStoreId.Size = new System.Drawing.Size(250, 23);
            this.txtStoreId.TabIndex = 0;
            this.txtStoreId.TabStop = false;
            // 
            // panelLogs
            // 
            this.panelLogs.Controls.Add(this.groupBoxLogs);
            this.panelLogs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLogs.Location = new System.Drawing.Point(20, 20);
            this.panelLogs.Name = "panelLogs";
            this.panelLogs.Padding = new System.Windows.Forms.Padding(0, 15, 0, 0);
            this.panelLogs.Size = new System.Drawing.Size(760, 400);
            this.panelLogs.TabIndex = 1;
            // 
            // groupBoxLogs
            // 
            this.groupBoxLogs.Controls.Add(this.txtLogs);
            this.groupBoxLogs.Controls.Add(this.btnLimpiarLogs);
            this.groupBoxLogs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxLogs.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.groupBoxLogs.ForeColor = System.Drawing.Color.FromArgb(73, 80, 87);
            this.groupBoxLogs.Location = new System.Drawing.Point(0, 15);
            this.groupBoxLogs.Name = "groupBoxLogs";
            this.groupBoxLogs.Padding = new System.Windows.Forms.Padding(15);
            this.groupBoxLogs.Size = new System.Drawing.Size(760, 385);
            this.groupBoxLogs.TabIndex = 0;
            this.groupBoxLogs.TabStop = false;
            this.groupBoxLogs.Text = "Registro de Actividad";
            // 
            // txtLogs
            // 
            this.txtLogs.BackColor = System.Drawing.Color.FromArgb(33, 37, 41);
            this.txtLogs.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtLogs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtLogs.Font = new System.Drawing.Font("Consolas", 9F);
            this.txtLogs.ForeColor = System.Drawing.Color.FromArgb(248, 249, 250);
            this.txtLogs.Location = new System.Drawing.Point(15, 33);
            this.txtLogs.Name = "txtLogs";
            this.txtLogs.ReadOnly = true;
            this.txtLogs.Size = new System.Drawing.Size(730, 302);
            this.txtLogs.TabIndex = 0;
            this.txtLogs.Text = "";
            // 
            // btnLimpiarLogs
            // 
            this.btnLimpiarLogs.BackColor = System.Drawing.Color.FromArgb(255, 193, 7);
            this.btnLimpiarLogs.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnLimpiarLogs.FlatAppearance.BorderSize = 0;
            this.btnLimpiarLogs.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLimpiarLogs.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.btnLimpiarLogs.ForeColor = System.Drawing.Color.FromArgb(33, 37, 41);
            this.btnLimpiarLogs.Location = new System.Drawing.Point(15, 335);
            this.btnLimpiarLogs.Name = "btnLimpiarLogs";
            this.btnLimpiarLogs.Size = new System.Drawing.Size(730, 35);
            this.btnLimpiarLogs.TabIndex = 1;
            this.btnLimpiarLogs.Text = "🗑\uFE0F Limpiar Logs";
            this.btnLimpiarLogs.UseVisualStyleBackColor = false;
            this.btnLimpiarLogs.Click += new System.EventHandler(this.btnLimpiarLogs_Click);
            // 
            // progressBar
            // 
            this.progressBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressBar.Location = new System.Drawing.Point(0, 500);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(800, 8);
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar.TabIndex = 2;
            this.progressBar.Visible = false;
            // 
            // panelFooter
            // 
            this.panelFooter.BackColor = System.Drawing.Color.FromArgb(233, 236, 239);
            this.panelFooter.Controls.Add(this.lblVersion);
            this.panelFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelFooter.Location = new System.Drawing.Point(0, 508);
            this.panelFooter.Name = "panelFooter";
            this.panelFooter.Size = new System.Drawing.Size(800, 25);
            this.panelFooter.TabIndex = 3;
            // 
            // lblVersion
            // 
            this.lblVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblVersion.AutoSize = true;
            this.lblVersion.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblVersion.ForeColor = System.Drawing.Color.FromArgb(108, 117, 125);
            this.lblVersion.Location = new System.Drawing.Point(700, 6);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(88, 13);
            this.lblVersion.TabIndex = 0;
            this.lblVersion.Text = "Rappi API v2.0.0";
            // 
            // drarolorRappiDisponibilidad
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(800, 533);
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.panelFooter);
            this.Controls.Add(this.panelHeader);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "drarolorRappiDisponibilidad";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Rappi - Disponibilidad de Tienda";
            this.Load += new System.EventHandler(this.drarolorRappiDisponibilidad_Load);
            this.panelHeader.ResumeLayout(false);
            this.panelHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).EndInit();
            this.panelMain.ResumeLayout(false);
            this.panelControles.ResumeLayout(false);
            this.groupBoxEstado.ResumeLayout(false);
            this.panelEstadoActual.ResumeLayout(false);
            this.groupBoxAcciones.ResumeLayout(false);
            this.panelAcciones.ResumeLayout(false);
            this.panelAcciones.PerformLayout();
            this.panelLogs.ResumeLayout(false);
            this.groupBoxLogs.ResumeLayout(false);
            this.panelFooter.ResumeLayout(false);
            this.panelFooter.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panelHeader;
        private System.Windows.Forms.Label lblTitulo;
        private System.Windows.Forms.PictureBox pictureBoxLogo;
        private System.Windows.Forms.Button btnCerrar;
        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.Panel panelControles;
        private System.Windows.Forms.GroupBox groupBoxEstado;
        private System.Windows.Forms.Panel panelEstadoActual;
        private System.Windows.Forms.Label lblEstadoActual;
        private System.Windows.Forms.Label lblEstadoTitulo;
        private System.Windows.Forms.Button btnRefrescarEstado;
        private System.Windows.Forms.GroupBox groupBoxAcciones;
        private System.Windows.Forms.Panel panelAcciones;
        private System.Windows.Forms.Button btnEncenderTienda;
        private System.Windows.Forms.Button btnApagarTienda;
        private System.Windows.Forms.Label lblStoreId;
        private System.Windows.Forms.TextBox txtStoreId;
        private System.Windows.Forms.Panel panelLogs;
        private System.Windows.Forms.GroupBox groupBoxLogs;
        private System.Windows.Forms.RichTextBox txtLogs;
        private System.Windows.Forms.Button btnLimpiarLogs;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Panel panelFooter;
        private System.Windows.Forms.Label lblVersion;
    }
}
