namespace SELRAZO.Formularios
{
    partial class drarolorExportarDocumentos
    {
        /// <summary>
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(drarolorExportarDocumentos));
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnimportarfacturas = new DevExpress.XtraEditors.SimpleButton();
            this.btnimportarcompras = new DevExpress.XtraEditors.SimpleButton();
            this.btnimportarsalidas = new DevExpress.XtraEditors.SimpleButton();
            this.btnimportarentradas = new DevExpress.XtraEditors.SimpleButton();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnimportarfacturas);
            this.panel1.Controls.Add(this.btnimportarcompras);
            this.panel1.Controls.Add(this.btnimportarsalidas);
            this.panel1.Controls.Add(this.btnimportarentradas);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(400, 137);
            this.panel1.TabIndex = 0;
            // 
            // btnimportarfacturas
            // 
            this.btnimportarfacturas.Appearance.BackColor = System.Drawing.Color.PowderBlue;
            this.btnimportarfacturas.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnimportarfacturas.Appearance.Options.UseBackColor = true;
            this.btnimportarfacturas.Appearance.Options.UseFont = true;
            this.btnimportarfacturas.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnimportarfacturas.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnimportarfacturas.Location = new System.Drawing.Point(203, 68);
            this.btnimportarfacturas.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnimportarfacturas.Name = "btnimportarfacturas";
            this.btnimportarfacturas.Size = new System.Drawing.Size(185, 47);
            this.btnimportarfacturas.TabIndex = 21;
            this.btnimportarfacturas.Text = "Exportar ventas clientes";
            this.btnimportarfacturas.Click += new System.EventHandler(this.btnimportarfacturas_Click);
            // 
            // btnimportarcompras
            // 
            this.btnimportarcompras.Appearance.BackColor = System.Drawing.Color.PowderBlue;
            this.btnimportarcompras.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnimportarcompras.Appearance.Options.UseBackColor = true;
            this.btnimportarcompras.Appearance.Options.UseFont = true;
            this.btnimportarcompras.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnimportarcompras.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnimportarcompras.Location = new System.Drawing.Point(12, 68);
            this.btnimportarcompras.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnimportarcompras.Name = "btnimportarcompras";
            this.btnimportarcompras.Size = new System.Drawing.Size(185, 47);
            this.btnimportarcompras.TabIndex = 20;
            this.btnimportarcompras.Text = "Exportar compras proveedor";
            this.btnimportarcompras.Click += new System.EventHandler(this.btnimportarcompras_Click);
            // 
            // btnimportarsalidas
            // 
            this.btnimportarsalidas.Appearance.BackColor = System.Drawing.Color.PowderBlue;
            this.btnimportarsalidas.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnimportarsalidas.Appearance.Options.UseBackColor = true;
            this.btnimportarsalidas.Appearance.Options.UseFont = true;
            this.btnimportarsalidas.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnimportarsalidas.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnimportarsalidas.Location = new System.Drawing.Point(203, 13);
            this.btnimportarsalidas.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnimportarsalidas.Name = "btnimportarsalidas";
            this.btnimportarsalidas.Size = new System.Drawing.Size(185, 47);
            this.btnimportarsalidas.TabIndex = 19;
            this.btnimportarsalidas.Text = "Exportar salidas";
            this.btnimportarsalidas.Click += new System.EventHandler(this.btnimportarsalidas_Click);
            // 
            // btnimportarentradas
            // 
            this.btnimportarentradas.Appearance.BackColor = System.Drawing.Color.PowderBlue;
            this.btnimportarentradas.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnimportarentradas.Appearance.Options.UseBackColor = true;
            this.btnimportarentradas.Appearance.Options.UseFont = true;
            this.btnimportarentradas.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnimportarentradas.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnimportarentradas.Location = new System.Drawing.Point(12, 13);
            this.btnimportarentradas.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnimportarentradas.Name = "btnimportarentradas";
            this.btnimportarentradas.Size = new System.Drawing.Size(185, 47);
            this.btnimportarentradas.TabIndex = 18;
            this.btnimportarentradas.Text = "Exportar entradas";
            this.btnimportarentradas.Click += new System.EventHandler(this.btnimportarentradas_Click);
            // 
            // drarolorExportarDocumentos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 137);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "drarolorExportarDocumentos";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "drarolorImportarDocumentos";
            this.Text = "Exportar documentos";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.SimpleButton btnimportarsalidas;
        private DevExpress.XtraEditors.SimpleButton btnimportarentradas;
        private DevExpress.XtraEditors.SimpleButton btnimportarcompras;
        private DevExpress.XtraEditors.SimpleButton btnimportarfacturas;
    }
}
