namespace SELRAZO.Formularios
{
    partial class drarolorCajaControl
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
            this.lblBillete100 = new DevExpress.XtraEditors.LabelControl();
            this.txtBillete100 = new DevExpress.XtraEditors.TextEdit();
            this.lblBillete50 = new DevExpress.XtraEditors.LabelControl();
            this.txtBillete50 = new DevExpress.XtraEditors.TextEdit();
            this.lblBillete20 = new DevExpress.XtraEditors.LabelControl();
            this.txtBillete20 = new DevExpress.XtraEditors.TextEdit();
            this.lblBillete10 = new DevExpress.XtraEditors.LabelControl();
            this.txtBillete10 = new DevExpress.XtraEditors.TextEdit();
            this.lblBillete5 = new DevExpress.XtraEditors.LabelControl();
            this.txtBillete5 = new DevExpress.XtraEditors.TextEdit();
            this.lblBillete2 = new DevExpress.XtraEditors.LabelControl();
            this.txtBillete2 = new DevExpress.XtraEditors.TextEdit();
            this.lblBillete1 = new DevExpress.XtraEditors.LabelControl();
            this.txtBillete1 = new DevExpress.XtraEditors.TextEdit();
            this.lblMoneda1000 = new DevExpress.XtraEditors.LabelControl();
            this.txtMoneda1000 = new DevExpress.XtraEditors.TextEdit();
            this.lblMoneda500 = new DevExpress.XtraEditors.LabelControl();
            this.txtMoneda500 = new DevExpress.XtraEditors.TextEdit();
            this.lblMoneda200 = new DevExpress.XtraEditors.LabelControl();
            this.txtMoneda200 = new DevExpress.XtraEditors.TextEdit();
            this.lblMoneda100 = new DevExpress.XtraEditors.LabelControl();
            this.txtMoneda100 = new DevExpress.XtraEditors.TextEdit();
            this.lblMoneda50 = new DevExpress.XtraEditors.LabelControl();
            this.txtMoneda50 = new DevExpress.XtraEditors.TextEdit();
            this.lblMoneda20 = new DevExpress.XtraEditors.LabelControl();
            this.txtMoneda20 = new DevExpress.XtraEditors.TextEdit();
            this.lblTotal = new DevExpress.XtraEditors.LabelControl();
            this.btnAceptar = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancelar = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.txtBillete100.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBillete50.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBillete20.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBillete10.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBillete5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBillete2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBillete1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMoneda1000.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMoneda500.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMoneda200.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMoneda100.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMoneda50.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMoneda20.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblBillete100
            // 
            this.lblBillete100.Location = new System.Drawing.Point(12, 15);
            this.lblBillete100.Name = "lblBillete100";
            this.lblBillete100.TabIndex = 0;
            this.lblBillete100.Text = "Billetes de $100.000";
            // 
            // txtBillete100
            // 
            this.txtBillete100.Location = new System.Drawing.Point(160, 12);
            this.txtBillete100.Name = "txtBillete100";
            this.txtBillete100.Size = new System.Drawing.Size(100, 20);
            this.txtBillete100.TabIndex = 1;
            this.txtBillete100.EditValueChanged += new System.EventHandler(this.txtCantidad_EditValueChanged);
            // 
            // lblBillete50
            // 
            this.lblBillete50.Location = new System.Drawing.Point(12, 43);
            this.lblBillete50.Name = "lblBillete50";
            this.lblBillete50.TabIndex = 2;
            this.lblBillete50.Text = "Billetes de $50.000";
            // 
            // txtBillete50
            // 
            this.txtBillete50.Location = new System.Drawing.Point(160, 40);
            this.txtBillete50.Name = "txtBillete50";
            this.txtBillete50.Size = new System.Drawing.Size(100, 20);
            this.txtBillete50.TabIndex = 3;
            this.txtBillete50.EditValueChanged += new System.EventHandler(this.txtCantidad_EditValueChanged);
            // 
            // lblBillete20
            // 
            this.lblBillete20.Location = new System.Drawing.Point(12, 71);
            this.lblBillete20.Name = "lblBillete20";
            this.lblBillete20.TabIndex = 4;
            this.lblBillete20.Text = "Billetes de $20.000";
            // 
            // txtBillete20
            // 
            this.txtBillete20.Location = new System.Drawing.Point(160, 68);
            this.txtBillete20.Name = "txtBillete20";
            this.txtBillete20.Size = new System.Drawing.Size(100, 20);
            this.txtBillete20.TabIndex = 5;
            this.txtBillete20.EditValueChanged += new System.EventHandler(this.txtCantidad_EditValueChanged);
            // 
            // lblBillete10
            // 
            this.lblBillete10.Location = new System.Drawing.Point(12, 99);
            this.lblBillete10.Name = "lblBillete10";
            this.lblBillete10.TabIndex = 6;
            this.lblBillete10.Text = "Billetes de $10.000";
            // 
            // txtBillete10
            // 
            this.txtBillete10.Location = new System.Drawing.Point(160, 96);
            this.txtBillete10.Name = "txtBillete10";
            this.txtBillete10.Size = new System.Drawing.Size(100, 20);
            this.txtBillete10.TabIndex = 7;
            this.txtBillete10.EditValueChanged += new System.EventHandler(this.txtCantidad_EditValueChanged);
            // 
            // lblBillete5
            // 
            this.lblBillete5.Location = new System.Drawing.Point(12, 127);
            this.lblBillete5.Name = "lblBillete5";
            this.lblBillete5.TabIndex = 8;
            this.lblBillete5.Text = "Billetes de $5.000";
            // 
            // txtBillete5
            // 
            this.txtBillete5.Location = new System.Drawing.Point(160, 124);
            this.txtBillete5.Name = "txtBillete5";
            this.txtBillete5.Size = new System.Drawing.Size(100, 20);
            this.txtBillete5.TabIndex = 9;
            this.txtBillete5.EditValueChanged += new System.EventHandler(this.txtCantidad_EditValueChanged);
            // 
            // lblBillete2
            // 
            this.lblBillete2.Location = new System.Drawing.Point(12, 155);
            this.lblBillete2.Name = "lblBillete2";
            this.lblBillete2.TabIndex = 10;
            this.lblBillete2.Text = "Billetes de $2.000";
            // 
            // txtBillete2
            // 
            this.txtBillete2.Location = new System.Drawing.Point(160, 152);
            this.txtBillete2.Name = "txtBillete2";
            this.txtBillete2.Size = new System.Drawing.Size(100, 20);
            this.txtBillete2.TabIndex = 11;
            this.txtBillete2.EditValueChanged += new System.EventHandler(this.txtCantidad_EditValueChanged);
            // 
            // lblBillete1
            // 
            this.lblBillete1.Location = new System.Drawing.Point(12, 183);
            this.lblBillete1.Name = "lblBillete1";
            this.lblBillete1.TabIndex = 12;
            this.lblBillete1.Text = "Billetes de $1.000";
            // 
            // txtBillete1
            // 
            this.txtBillete1.Location = new System.Drawing.Point(160, 180);
            this.txtBillete1.Name = "txtBillete1";
            this.txtBillete1.Size = new System.Drawing.Size(100, 20);
            this.txtBillete1.TabIndex = 13;
            this.txtBillete1.EditValueChanged += new System.EventHandler(this.txtCantidad_EditValueChanged);
            // 
            // lblMoneda1000
            // 
            this.lblMoneda1000.Location = new System.Drawing.Point(12, 211);
            this.lblMoneda1000.Name = "lblMoneda1000";
            this.lblMoneda1000.TabIndex = 14;
            this.lblMoneda1000.Text = "Monedas de $1.000";
            // 
            // txtMoneda1000
            // 
            this.txtMoneda1000.Location = new System.Drawing.Point(160, 208);
            this.txtMoneda1000.Name = "txtMoneda1000";
            this.txtMoneda1000.Size = new System.Drawing.Size(100, 20);
            this.txtMoneda1000.TabIndex = 15;
            this.txtMoneda1000.EditValueChanged += new System.EventHandler(this.txtCantidad_EditValueChanged);
            // 
            // lblMoneda500
            // 
            this.lblMoneda500.Location = new System.Drawing.Point(12, 239);
            this.lblMoneda500.Name = "lblMoneda500";
            this.lblMoneda500.TabIndex = 16;
            this.lblMoneda500.Text = "Monedas de $500";
            // 
            // txtMoneda500
            // 
            this.txtMoneda500.Location = new System.Drawing.Point(160, 236);
            this.txtMoneda500.Name = "txtMoneda500";
            this.txtMoneda500.Size = new System.Drawing.Size(100, 20);
            this.txtMoneda500.TabIndex = 17;
            this.txtMoneda500.EditValueChanged += new System.EventHandler(this.txtCantidad_EditValueChanged);
            // 
            // lblMoneda200
            // 
            this.lblMoneda200.Location = new System.Drawing.Point(12, 267);
            this.lblMoneda200.Name = "lblMoneda200";
            this.lblMoneda200.TabIndex = 18;
            this.lblMoneda200.Text = "Monedas de $200";
            // 
            // txtMoneda200
            // 
            this.txtMoneda200.Location = new System.Drawing.Point(160, 264);
            this.txtMoneda200.Name = "txtMoneda200";
            this.txtMoneda200.Size = new System.Drawing.Size(100, 20);
            this.txtMoneda200.TabIndex = 19;
            this.txtMoneda200.EditValueChanged += new System.EventHandler(this.txtCantidad_EditValueChanged);
            // 
            // lblMoneda100
            // 
            this.lblMoneda100.Location = new System.Drawing.Point(12, 295);
            this.lblMoneda100.Name = "lblMoneda100";
            this.lblMoneda100.TabIndex = 20;
            this.lblMoneda100.Text = "Monedas de $100";
            // 
            // txtMoneda100
            // 
            this.txtMoneda100.Location = new System.Drawing.Point(160, 292);
            this.txtMoneda100.Name = "txtMoneda100";
            this.txtMoneda100.Size = new System.Drawing.Size(100, 20);
            this.txtMoneda100.TabIndex = 21;
            this.txtMoneda100.EditValueChanged += new System.EventHandler(this.txtCantidad_EditValueChanged);
            // 
            // lblMoneda50
            // 
            this.lblMoneda50.Location = new System.Drawing.Point(12, 323);
            this.lblMoneda50.Name = "lblMoneda50";
            this.lblMoneda50.TabIndex = 22;
            this.lblMoneda50.Text = "Monedas de $50";
            // 
            // txtMoneda50
            // 
            this.txtMoneda50.Location = new System.Drawing.Point(160, 320);
            this.txtMoneda50.Name = "txtMoneda50";
            this.txtMoneda50.Size = new System.Drawing.Size(100, 20);
            this.txtMoneda50.TabIndex = 23;
            this.txtMoneda50.EditValueChanged += new System.EventHandler(this.txtCantidad_EditValueChanged);
            // 
            // lblMoneda20
            // 
            this.lblMoneda20.Location = new System.Drawing.Point(12, 351);
            this.lblMoneda20.Name = "lblMoneda20";
            this.lblMoneda20.TabIndex = 24;
            this.lblMoneda20.Text = "Monedas de $20";
            // 
            // txtMoneda20
            // 
            this.txtMoneda20.Location = new System.Drawing.Point(160, 348);
            this.txtMoneda20.Name = "txtMoneda20";
            this.txtMoneda20.Size = new System.Drawing.Size(100, 20);
            this.txtMoneda20.TabIndex = 25;
            this.txtMoneda20.EditValueChanged += new System.EventHandler(this.txtCantidad_EditValueChanged);
            // 
            // lblTotal
            // 
            this.lblTotal.Location = new System.Drawing.Point(12, 384);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.TabIndex = 26;
            this.lblTotal.Text = "Total contado: $ 0";
            this.lblTotal.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            // 
            // btnAceptar
            // 
            this.btnAceptar.Location = new System.Drawing.Point(68, 424);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(105, 40);
            this.btnAceptar.TabIndex = 27;
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new System.Drawing.Point(183, 424);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(105, 40);
            this.btnCancelar.TabIndex = 28;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // drarolorCajaControl
            // 
            this.AcceptButton = this.btnAceptar;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new System.Drawing.Size(300, 476);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.lblTotal);
            this.Controls.Add(this.txtMoneda20);
            this.Controls.Add(this.lblMoneda20);
            this.Controls.Add(this.txtMoneda50);
            this.Controls.Add(this.lblMoneda50);
            this.Controls.Add(this.txtMoneda100);
            this.Controls.Add(this.lblMoneda100);
            this.Controls.Add(this.txtMoneda200);
            this.Controls.Add(this.lblMoneda200);
            this.Controls.Add(this.txtMoneda500);
            this.Controls.Add(this.lblMoneda500);
            this.Controls.Add(this.txtMoneda1000);
            this.Controls.Add(this.lblMoneda1000);
            this.Controls.Add(this.txtBillete1);
            this.Controls.Add(this.lblBillete1);
            this.Controls.Add(this.txtBillete2);
            this.Controls.Add(this.lblBillete2);
            this.Controls.Add(this.txtBillete5);
            this.Controls.Add(this.lblBillete5);
            this.Controls.Add(this.txtBillete10);
            this.Controls.Add(this.lblBillete10);
            this.Controls.Add(this.txtBillete20);
            this.Controls.Add(this.lblBillete20);
            this.Controls.Add(this.txtBillete50);
            this.Controls.Add(this.lblBillete50);
            this.Controls.Add(this.txtBillete100);
            this.Controls.Add(this.lblBillete100);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "drarolorCajaControl";
            this.Text = "Arqueo de caja";
            ((System.ComponentModel.ISupportInitialize)(this.txtMoneda20.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMoneda50.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMoneda100.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMoneda200.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMoneda500.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMoneda1000.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBillete1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBillete2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBillete5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBillete10.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBillete20.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBillete50.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBillete100.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl lblBillete100;
        private DevExpress.XtraEditors.TextEdit txtBillete100;
        private DevExpress.XtraEditors.LabelControl lblBillete50;
        private DevExpress.XtraEditors.TextEdit txtBillete50;
        private DevExpress.XtraEditors.LabelControl lblBillete20;
        private DevExpress.XtraEditors.TextEdit txtBillete20;
        private DevExpress.XtraEditors.LabelControl lblBillete10;
        private DevExpress.XtraEditors.TextEdit txtBillete10;
        private DevExpress.XtraEditors.LabelControl lblBillete5;
        private DevExpress.XtraEditors.TextEdit txtBillete5;
        private DevExpress.XtraEditors.LabelControl lblBillete2;
        private DevExpress.XtraEditors.TextEdit txtBillete2;
        private DevExpress.XtraEditors.LabelControl lblBillete1;
        private DevExpress.XtraEditors.TextEdit txtBillete1;
        private DevExpress.XtraEditors.LabelControl lblMoneda1000;
        private DevExpress.XtraEditors.TextEdit txtMoneda1000;
        private DevExpress.XtraEditors.LabelControl lblMoneda500;
        private DevExpress.XtraEditors.TextEdit txtMoneda500;
        private DevExpress.XtraEditors.LabelControl lblMoneda200;
        private DevExpress.XtraEditors.TextEdit txtMoneda200;
        private DevExpress.XtraEditors.LabelControl lblMoneda100;
        private DevExpress.XtraEditors.TextEdit txtMoneda100;
        private DevExpress.XtraEditors.LabelControl lblMoneda50;
        private DevExpress.XtraEditors.TextEdit txtMoneda50;
        private DevExpress.XtraEditors.LabelControl lblMoneda20;
        private DevExpress.XtraEditors.TextEdit txtMoneda20;
        private DevExpress.XtraEditors.LabelControl lblTotal;
        private DevExpress.XtraEditors.SimpleButton btnAceptar;
        private DevExpress.XtraEditors.SimpleButton btnCancelar;
    }
}
