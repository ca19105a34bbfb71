namespace SELRAZO
{
    partial class drarolorEnviarDocumentos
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(drarolorEnviarDocumentos));
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.dtmfecha = new DevExpress.XtraEditors.DateEdit();
            this.btnImportarFacturas = new DevExpress.XtraEditors.SimpleButton();
            this.mmMnesaje = new DevExpress.XtraEditors.MemoEdit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmfecha.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmfecha.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mmMnesaje.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl2.Location = new System.Drawing.Point(17, 16);
            this.labelControl2.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(34, 16);
            this.labelControl2.TabIndex = 26;
            this.labelControl2.Text = "Fecha";
            // 
            // dtmfecha
            // 
            this.dtmfecha.EditValue = null;
            this.dtmfecha.Location = new System.Drawing.Point(59, 13);
            this.dtmfecha.Margin = new System.Windows.Forms.Padding(4);
            this.dtmfecha.Name = "dtmfecha";
            this.dtmfecha.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtmfecha.Properties.Appearance.Options.UseFont = true;
            this.dtmfecha.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtmfecha.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtmfecha.Properties.DisplayFormat.FormatString = "yyyy-MM-dd";
            this.dtmfecha.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dtmfecha.Properties.EditFormat.FormatString = "yyyy-MM-dd";
            this.dtmfecha.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dtmfecha.Properties.Mask.EditMask = "yyyy-MM-dd";
            this.dtmfecha.Size = new System.Drawing.Size(110, 22);
            this.dtmfecha.TabIndex = 25;
            // 
            // btnImportarFacturas
            // 
            this.btnImportarFacturas.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnImportarFacturas.Image = ((System.Drawing.Image)(resources.GetObject("btnImportarFacturas.Image")));
            this.btnImportarFacturas.Location = new System.Drawing.Point(176, 5);
            this.btnImportarFacturas.Name = "btnImportarFacturas";
            this.btnImportarFacturas.Size = new System.Drawing.Size(143, 40);
            this.btnImportarFacturas.TabIndex = 23;
            this.btnImportarFacturas.Text = "Enviar documentos";
            this.btnImportarFacturas.Click += new System.EventHandler(this.btnImportar_Click);
            // 
            // mmMnesaje
            // 
            this.mmMnesaje.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.mmMnesaje.Location = new System.Drawing.Point(0, 53);
            this.mmMnesaje.Name = "mmMnesaje";
            this.mmMnesaje.Size = new System.Drawing.Size(364, 374);
            this.mmMnesaje.TabIndex = 0;
            // 
            // drarolorEnviarDocumentos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(364, 427);
            this.Controls.Add(this.mmMnesaje);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.dtmfecha);
            this.Controls.Add(this.btnImportarFacturas);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "drarolorEnviarDocumentos";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Enviar entradas -salidas - compras - facturas";
            this.Load += new System.EventHandler(this.Form1_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dtmfecha.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmfecha.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mmMnesaje.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton btnImportarFacturas;
        private DevExpress.XtraEditors.MemoEdit mmMnesaje;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.DateEdit dtmfecha;
    }
}
