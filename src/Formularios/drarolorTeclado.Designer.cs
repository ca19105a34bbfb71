namespace SELRAZO.Formularios
{
    partial class drarolorTeclado
    {
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraEditors.TextEdit txtBusqueda;
        private DevExpress.XtraEditors.SimpleButton btnEspacio;
        private DevExpress.XtraEditors.SimpleButton btnBackslash;
        private DevExpress.XtraEditors.SimpleButton btnSlash;
        private DevExpress.XtraEditors.SimpleButton btnGuionBajo;
        private DevExpress.XtraEditors.SimpleButton btnGuionMedio;
        private DevExpress.XtraEditors.SimpleButton btnNum9;
        private DevExpress.XtraEditors.SimpleButton btnNum8;
        private DevExpress.XtraEditors.SimpleButton btnLimpiar;
        private DevExpress.XtraEditors.SimpleButton btnNum1;
        private DevExpress.XtraEditors.SimpleButton btnDesacer;
        private DevExpress.XtraEditors.SimpleButton btnNum2;
        private DevExpress.XtraEditors.SimpleButton btnEnter;
        private DevExpress.XtraEditors.SimpleButton btnNum3;
        private DevExpress.XtraEditors.SimpleButton btnNum0;
        private DevExpress.XtraEditors.SimpleButton btnNum4;
        private DevExpress.XtraEditors.SimpleButton btnNum5;
        private DevExpress.XtraEditors.SimpleButton btnNum6;
        private DevExpress.XtraEditors.SimpleButton btnNum7;
        private DevExpress.XtraEditors.SimpleButton btnU;
        private DevExpress.XtraEditors.SimpleButton btnT;
        private DevExpress.XtraEditors.SimpleButton btnO;
        private DevExpress.XtraEditors.SimpleButton btnI;
        private DevExpress.XtraEditors.SimpleButton btnR;
        private DevExpress.XtraEditors.SimpleButton btnW;
        private DevExpress.XtraEditors.SimpleButton btnE;
        private DevExpress.XtraEditors.SimpleButton btnQ;
        private DevExpress.XtraEditors.SimpleButton btnY;
        private DevExpress.XtraEditors.GroupControl groupControl4;
        private DevExpress.XtraEditors.SimpleButton btnM;
        private DevExpress.XtraEditors.SimpleButton btnX;
        private DevExpress.XtraEditors.SimpleButton btnC;
        private DevExpress.XtraEditors.SimpleButton btnV;
        private DevExpress.XtraEditors.SimpleButton btnB;
        private DevExpress.XtraEditors.SimpleButton btnN;
        private DevExpress.XtraEditors.SimpleButton btnZ;
        private DevExpress.XtraEditors.SimpleButton btnL;
        private DevExpress.XtraEditors.SimpleButton btnK;
        private DevExpress.XtraEditors.SimpleButton btnÑ;
        private DevExpress.XtraEditors.SimpleButton btnG;
        private DevExpress.XtraEditors.SimpleButton btnJ;
        private DevExpress.XtraEditors.SimpleButton btnH;
        private DevExpress.XtraEditors.SimpleButton btnP;
        private DevExpress.XtraEditors.SimpleButton btnA;
        private DevExpress.XtraEditors.SimpleButton btnS;
        private DevExpress.XtraEditors.SimpleButton btnD;
        private DevExpress.XtraEditors.SimpleButton btnF;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.SplitterItem splitterItem2;

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void ConfigurarTecla(DevExpress.XtraEditors.SimpleButton boton, string nombre, int x, int y, int ancho, int tabIndex, string texto, System.EventHandler alPulsar)
        {
            boton.Appearance.BackColor = System.Drawing.Color.DimGray;
            boton.Appearance.Font = new System.Drawing.Font("Tahoma", 25F, System.Drawing.FontStyle.Bold);
            boton.Appearance.ForeColor = System.Drawing.Color.White;
            boton.Appearance.Options.UseBackColor = true;
            boton.Appearance.Options.UseFont = true;
            boton.Appearance.Options.UseForeColor = true;
            boton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            boton.Location = new System.Drawing.Point(x, y);
            boton.Name = nombre;
            boton.Size = new System.Drawing.Size(ancho, 60);
            boton.TabIndex = tabIndex;
            if (texto != null)
                boton.Text = texto;
            boton.Click += alPulsar;
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(drarolorTeclado));
            this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.groupControl4 = new DevExpress.XtraEditors.GroupControl();
            this.btnDesacer = new DevExpress.XtraEditors.SimpleButton();
            this.btnLimpiar = new DevExpress.XtraEditors.SimpleButton();
            this.btnNum9 = new DevExpress.XtraEditors.SimpleButton();
            this.btnNum0 = new DevExpress.XtraEditors.SimpleButton();
            this.btnNum8 = new DevExpress.XtraEditors.SimpleButton();
            this.btnM = new DevExpress.XtraEditors.SimpleButton();
            this.btnEnter = new DevExpress.XtraEditors.SimpleButton();
            this.btnNum1 = new DevExpress.XtraEditors.SimpleButton();
            this.btnNum3 = new DevExpress.XtraEditors.SimpleButton();
            this.btnNum6 = new DevExpress.XtraEditors.SimpleButton();
            this.btnNum5 = new DevExpress.XtraEditors.SimpleButton();
            this.btnNum4 = new DevExpress.XtraEditors.SimpleButton();
            this.btnNum2 = new DevExpress.XtraEditors.SimpleButton();
            this.btnX = new DevExpress.XtraEditors.SimpleButton();
            this.btnC = new DevExpress.XtraEditors.SimpleButton();
            this.btnV = new DevExpress.XtraEditors.SimpleButton();
            this.btnB = new DevExpress.XtraEditors.SimpleButton();
            this.btnN = new DevExpress.XtraEditors.SimpleButton();
            this.btnZ = new DevExpress.XtraEditors.SimpleButton();
            this.btnEspacio = new DevExpress.XtraEditors.SimpleButton();
            this.btnL = new DevExpress.XtraEditors.SimpleButton();
            this.btnNum7 = new DevExpress.XtraEditors.SimpleButton();
            this.btnGuionBajo = new DevExpress.XtraEditors.SimpleButton();
            this.btnBackslash = new DevExpress.XtraEditors.SimpleButton();
            this.btnGuionMedio = new DevExpress.XtraEditors.SimpleButton();
            this.btnK = new DevExpress.XtraEditors.SimpleButton();
            this.btnSlash = new DevExpress.XtraEditors.SimpleButton();
            this.btnÑ = new DevExpress.XtraEditors.SimpleButton();
            this.btnG = new DevExpress.XtraEditors.SimpleButton();
            this.btnJ = new DevExpress.XtraEditors.SimpleButton();
            this.btnH = new DevExpress.XtraEditors.SimpleButton();
            this.btnP = new DevExpress.XtraEditors.SimpleButton();
            this.btnA = new DevExpress.XtraEditors.SimpleButton();
            this.btnS = new DevExpress.XtraEditors.SimpleButton();
            this.btnD = new DevExpress.XtraEditors.SimpleButton();
            this.btnF = new DevExpress.XtraEditors.SimpleButton();
            this.btnY = new DevExpress.XtraEditors.SimpleButton();
            this.btnU = new DevExpress.XtraEditors.SimpleButton();
            this.btnQ = new DevExpress.XtraEditors.SimpleButton();
            this.btnT = new DevExpress.XtraEditors.SimpleButton();
            this.btnE = new DevExpress.XtraEditors.SimpleButton();
            this.btnO = new DevExpress.XtraEditors.SimpleButton();
            this.btnW = new DevExpress.XtraEditors.SimpleButton();
            this.btnI = new DevExpress.XtraEditors.SimpleButton();
            this.btnR = new DevExpress.XtraEditors.SimpleButton();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.txtBusqueda = new DevExpress.XtraEditors.TextEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.splitterItem2 = new DevExpress.XtraLayout.SplitterItem();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl4)).BeginInit();
            this.groupControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtBusqueda.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem2)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbon
            // 
            this.ribbon.ApplicationButtonText = null;
            this.ribbon.ExpandCollapseItem.Id = 0;
            this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbon.ExpandCollapseItem});
            this.ribbon.Location = new System.Drawing.Point(0, 0);
            this.ribbon.MaxItemId = 1;
            this.ribbon.MdiMergeStyle = DevExpress.XtraBars.Ribbon.RibbonMdiMergeStyle.Always;
            this.ribbon.Name = "ribbon";
            this.ribbon.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2010;
            this.ribbon.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.ShowCategoryInCaption = false;
            this.ribbon.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.ShowFullScreenButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Hide;
            this.ribbon.Size = new System.Drawing.Size(701, 27);
            this.ribbon.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.groupControl4);
            this.layoutControl1.Controls.Add(this.groupControl1);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 27);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(95, 172, 250, 350);
            this.layoutControl1.OptionsFocus.EnableAutoTabOrder = false;
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(701, 376);
            this.layoutControl1.TabIndex = 1;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // groupControl4
            // 
            this.groupControl4.Controls.Add(this.btnDesacer);
            this.groupControl4.Controls.Add(this.btnLimpiar);
            this.groupControl4.Controls.Add(this.btnNum9);
            this.groupControl4.Controls.Add(this.btnNum0);
            this.groupControl4.Controls.Add(this.btnNum8);
            this.groupControl4.Controls.Add(this.btnM);
            this.groupControl4.Controls.Add(this.btnEnter);
            this.groupControl4.Controls.Add(this.btnNum1);
            this.groupControl4.Controls.Add(this.btnNum3);
            this.groupControl4.Controls.Add(this.btnNum6);
            this.groupControl4.Controls.Add(this.btnNum5);
            this.groupControl4.Controls.Add(this.btnNum4);
            this.groupControl4.Controls.Add(this.btnNum2);
            this.groupControl4.Controls.Add(this.btnX);
            this.groupControl4.Controls.Add(this.btnC);
            this.groupControl4.Controls.Add(this.btnV);
            this.groupControl4.Controls.Add(this.btnB);
            this.groupControl4.Controls.Add(this.btnN);
            this.groupControl4.Controls.Add(this.btnZ);
            this.groupControl4.Controls.Add(this.btnEspacio);
            this.groupControl4.Controls.Add(this.btnL);
            this.groupControl4.Controls.Add(this.btnNum7);
            this.groupControl4.Controls.Add(this.btnGuionBajo);
            this.groupControl4.Controls.Add(this.btnBackslash);
            this.groupControl4.Controls.Add(this.btnGuionMedio);
            this.groupControl4.Controls.Add(this.btnK);
            this.groupControl4.Controls.Add(this.btnSlash);
            this.groupControl4.Controls.Add(this.btnÑ);
            this.groupControl4.Controls.Add(this.btnG);
            this.groupControl4.Controls.Add(this.btnJ);
            this.groupControl4.Controls.Add(this.btnH);
            this.groupControl4.Controls.Add(this.btnP);
            this.groupControl4.Controls.Add(this.btnA);
            this.groupControl4.Controls.Add(this.btnS);
            this.groupControl4.Controls.Add(this.btnD);
            this.groupControl4.Controls.Add(this.btnF);
            this.groupControl4.Controls.Add(this.btnY);
            this.groupControl4.Controls.Add(this.btnU);
            this.groupControl4.Controls.Add(this.btnQ);
            this.groupControl4.Controls.Add(this.btnT);
            this.groupControl4.Controls.Add(this.btnE);
            this.groupControl4.Controls.Add(this.btnO);
            this.groupControl4.Controls.Add(this.btnW);
            this.groupControl4.Controls.Add(this.btnI);
            this.groupControl4.Controls.Add(this.btnR);
            this.groupControl4.Location = new System.Drawing.Point(2, 53);
            this.groupControl4.LookAndFeel.SkinName = "Office 2013";
            this.groupControl4.LookAndFeel.UseDefaultLookAndFeel = false;
            this.groupControl4.Name = "groupControl4";
            this.groupControl4.ShowCaption = false;
            this.groupControl4.Size = new System.Drawing.Size(697, 321);
            this.groupControl4.TabIndex = 63;
            this.groupControl4.Text = "groupControl4";
            // 
            // keys
            // 
            ConfigurarTecla(this.btnDesacer, "btnDesacer", 486, 252, 68, 184, "<-", new System.EventHandler(this.btnDesacer_Click));
            ConfigurarTecla(this.btnLimpiar, "btnLimpiar", 624, 191, 68, 188, "LIM", new System.EventHandler(this.btnLimpiar_Click));
            ConfigurarTecla(this.btnNum9, "btnNum9", 555, 8, 68, 190, "9", new System.EventHandler(this.btnNum9_Click));
            ConfigurarTecla(this.btnNum0, "btnNum0", 624, 8, 68, 182, "0", new System.EventHandler(this.btnNum0_Click));
            ConfigurarTecla(this.btnNum8, "btnNum8", 486, 8, 68, 189, "8", new System.EventHandler(this.btnNum8_Click));
            ConfigurarTecla(this.btnM, "btnM", 417, 191, 68, 209, "M", new System.EventHandler(this.btnM_Click));
            ConfigurarTecla(this.btnEnter, "btnEnter", 555, 252, 137, 183, "OK", new System.EventHandler(this.btnEnter_Click));
            ConfigurarTecla(this.btnNum1, "btnNum1", 3, 8, 68, 185, "1", new System.EventHandler(this.btnNum1_Click));
            ConfigurarTecla(this.btnNum3, "btnNum3", 141, 8, 68, 177, "3", new System.EventHandler(this.btnNum3_Click));
            ConfigurarTecla(this.btnNum6, "btnNum6", 348, 8, 68, 180, "6", new System.EventHandler(this.btnNum6_Click));
            ConfigurarTecla(this.btnNum5, "btnNum5", 279, 8, 68, 179, "5", new System.EventHandler(this.btnNum5_Click));
            ConfigurarTecla(this.btnNum4, "btnNum4", 210, 8, 68, 178, "4", new System.EventHandler(this.btnNum4_Click));
            ConfigurarTecla(this.btnNum2, "btnNum2", 72, 8, 68, 176, "2", new System.EventHandler(this.btnNum2_Click));
            ConfigurarTecla(this.btnX, "btnX", 72, 191, 68, 208, "X", new System.EventHandler(this.btnX_Click));
            ConfigurarTecla(this.btnC, "btnC", 141, 191, 68, 207, "C", new System.EventHandler(this.btnC_Click));
            ConfigurarTecla(this.btnV, "btnV", 210, 191, 68, 206, "V", new System.EventHandler(this.btnV_Click));
            ConfigurarTecla(this.btnB, "btnB", 279, 191, 68, 205, "B", new System.EventHandler(this.btnB_Click));
            ConfigurarTecla(this.btnN, "btnN", 348, 191, 68, 204, "N", new System.EventHandler(this.btnN_Click));
            ConfigurarTecla(this.btnZ, "btnZ", 3, 191, 68, 203, "Z", new System.EventHandler(this.btnZ_Click));
            ConfigurarTecla(this.btnEspacio, "btnEspacio", 141, 252, 344, 195, null, new System.EventHandler(this.btnEspacio_Click));
            ConfigurarTecla(this.btnL, "btnL", 555, 130, 68, 202, "L", new System.EventHandler(this.btnL_Click));
            ConfigurarTecla(this.btnNum7, "btnNum7", 417, 8, 68, 181, "7", new System.EventHandler(this.btnNum7_Click));
            ConfigurarTecla(this.btnGuionBajo, "btnGuionBajo", 72, 252, 68, 192, "_", new System.EventHandler(this.btnGuionBajo_Click));
            ConfigurarTecla(this.btnBackslash, "btnBackslash", 486, 191, 68, 194, "\\", new System.EventHandler(this.btnBackslash_Click));
            ConfigurarTecla(this.btnGuionMedio, "btnGuionMedio", 3, 252, 68, 191, "-", new System.EventHandler(this.btnGuionMedio_Click));
            ConfigurarTecla(this.btnK, "btnK", 486, 130, 68, 201, "K", new System.EventHandler(this.btnK_Click));
            ConfigurarTecla(this.btnSlash, "btnSlash", 555, 191, 68, 193, "/", new System.EventHandler(this.btnSlash_Click));
            ConfigurarTecla(this.btnÑ, "btnÑ", 624, 130, 68, 200, "Ñ", new System.EventHandler(this.btnÑ_Click));
            ConfigurarTecla(this.btnG, "btnG", 279, 130, 68, 199, "G", new System.EventHandler(this.btnG_Click));
            ConfigurarTecla(this.btnJ, "btnJ", 417, 130, 68, 196, "J", new System.EventHandler(this.btnJ_Click));
            ConfigurarTecla(this.btnH, "btnH", 348, 130, 68, 195, "H", new System.EventHandler(this.btnH_Click));
            ConfigurarTecla(this.btnP, "btnP", 624, 69, 68, 194, "P", new System.EventHandler(this.btnP_Click));
            ConfigurarTecla(this.btnA, "btnA", 3, 130, 68, 193, "A", new System.EventHandler(this.btnA_Click));
            ConfigurarTecla(this.btnS, "btnS", 72, 130, 68, 192, "S", new System.EventHandler(this.btnS_Click));
            ConfigurarTecla(this.btnD, "btnD", 141, 130, 68, 191, "D", new System.EventHandler(this.btnD_Click));
            ConfigurarTecla(this.btnF, "btnF", 210, 130, 68, 190, "F", new System.EventHandler(this.btnF_Click));
            ConfigurarTecla(this.btnY, "btnY", 348, 69, 68, 189, "Y", new System.EventHandler(this.btnY_Click));
            ConfigurarTecla(this.btnU, "btnU", 417, 69, 68, 188, "U", new System.EventHandler(this.btnU_Click));
            ConfigurarTecla(this.btnQ, "btnQ", 3, 69, 68, 181, "Q", new System.EventHandler(this.btnQ_Click));
            ConfigurarTecla(this.btnT, "btnT", 279, 69, 68, 187, "T", new System.EventHandler(this.btnT_Click));
            ConfigurarTecla(this.btnE, "btnE", 141, 69, 68, 182, "E", new System.EventHandler(this.btnE_Click));
            ConfigurarTecla(this.btnO, "btnO", 555, 69, 68, 186, "O", new System.EventHandler(this.btnO_Click));
            ConfigurarTecla(this.btnW, "btnW", 72, 69, 68, 183, "W", new System.EventHandler(this.btnW_Click));
            ConfigurarTecla(this.btnI, "btnI", 486, 69, 68, 185, "I", new System.EventHandler(this.btnI_Click));
            ConfigurarTecla(this.btnR, "btnR", 210, 69, 68, 184, "R", new System.EventHandler(this.btnR_Click));
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.txtBusqueda);
            this.groupControl1.Location = new System.Drawing.Point(2, 2);
            this.groupControl1.LookAndFeel.SkinName = "Office 2013";
            this.groupControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.ShowCaption = false;
            this.groupControl1.Size = new System.Drawing.Size(697, 42);
            this.groupControl1.TabIndex = 7;
            this.groupControl1.UseDisabledStatePainter = false;
            // 
            // txtBusqueda
            // 
            this.txtBusqueda.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtBusqueda.Enabled = false;
            this.txtBusqueda.Location = new System.Drawing.Point(2, 2);
            this.txtBusqueda.Name = "txtBusqueda";
            this.txtBusqueda.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 19.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBusqueda.Properties.Appearance.Options.UseFont = true;
            this.txtBusqueda.Size = new System.Drawing.Size(693, 38);
            this.txtBusqueda.TabIndex = 0;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "Root";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem3,
            this.splitterItem2});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(701, 376);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.groupControl1;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(701, 46);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.groupControl4;
            this.layoutControlItem3.CustomizationFormText = "layoutControlItem3";
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 51);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(701, 325);
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            // 
            // splitterItem2
            // 
            this.splitterItem2.AllowHotTrack = true;
            this.splitterItem2.CustomizationFormText = "splitterItem2";
            this.splitterItem2.Location = new System.Drawing.Point(0, 46);
            this.splitterItem2.Name = "splitterItem2";
            this.splitterItem2.Size = new System.Drawing.Size(701, 5);
            // 
            // drarolorTeclado
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(701, 403);
            this.ControlBox = false;
            this.Controls.Add(this.layoutControl1);
            this.Controls.Add(this.ribbon);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "drarolorTeclado";
            this.Ribbon = this.ribbon;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "5";
            this.Text = "Teclado";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.drarolorBusquedaTactil_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.drarolorBusquedaPOS_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl4)).EndInit();
            this.groupControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtBusqueda.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
