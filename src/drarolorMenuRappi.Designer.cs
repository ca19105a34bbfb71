namespace SELRAZO
{
    partial class drarolorMenuRappi
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton btnCerrar;
        private DevExpress.XtraBars.Navigation.AccordionControl accordionControl1;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accPedidos;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accOrdenes;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accReportePedidos;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accTienda;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accEnviarMenu;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accDisponibilidad;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accHorarios;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accConfiguracion;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accWebhooks;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accCredenciales;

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
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.btnCerrar = new DevExpress.XtraEditors.SimpleButton();
            this.accordionControl1 = new DevExpress.XtraBars.Navigation.AccordionControl();
            this.accPedidos = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accOrdenes = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accReportePedidos = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accTienda = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accEnviarMenu = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accDisponibilidad = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accHorarios = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accConfiguracion = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accWebhooks = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accCredenciales = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.accordionControl1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.labelControl1);
            this.panelControl1.Controls.Add(this.btnCerrar);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(340, 40);
            this.panelControl1.TabIndex = 0;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Bold);
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(255, 90, 0);
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Appearance.Options.UseForeColor = true;
            this.labelControl1.Location = new System.Drawing.Point(8, 8);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(80, 23);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Rappi";
            // 
            // btnCerrar
            // 
            this.btnCerrar.Location = new System.Drawing.Point(250, 5);
            this.btnCerrar.Name = "btnCerrar";
            this.btnCerrar.Size = new System.Drawing.Size(80, 30);
            this.btnCerrar.TabIndex = 1;
            this.btnCerrar.Text = "Cerrar";
            this.btnCerrar.ToolTip = "Cerrar";
            this.btnCerrar.Click += new System.EventHandler(this.btnCerrar_Click);
            // 
            // accordionControl1
            // 
            this.accordionControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.accordionControl1.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
            this.accPedidos,
            this.accTienda,
            this.accConfiguracion});
            this.accordionControl1.Location = new System.Drawing.Point(0, 40);
            this.accordionControl1.Name = "accordionControl1";
            this.accordionControl1.Size = new System.Drawing.Size(340, 380);
            this.accordionControl1.TabIndex = 1;
            // 
            // accPedidos
            // 
            this.accPedidos.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
            this.accOrdenes,
            this.accReportePedidos});
            this.accPedidos.Expanded = true;
            this.accPedidos.Name = "accPedidos";
            this.accPedidos.Text = "Pedidos";
            // 
            // accOrdenes
            // 
            this.accOrdenes.Name = "accOrdenes";
            this.accOrdenes.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accOrdenes.Text = "Órdenes Rappi";
            this.accOrdenes.Click += new System.EventHandler(this.accOrdenes_Click);
            // 
            // accReportePedidos
            // 
            this.accReportePedidos.Name = "accReportePedidos";
            this.accReportePedidos.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accReportePedidos.Text = "Reporte de pedidos";
            this.accReportePedidos.Click += new System.EventHandler(this.accReportePedidos_Click);
            // 
            // accTienda
            // 
            this.accTienda.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
            this.accEnviarMenu,
            this.accDisponibilidad,
            this.accHorarios});
            this.accTienda.Expanded = true;
            this.accTienda.Name = "accTienda";
            this.accTienda.Text = "Tienda";
            // 
            // accEnviarMenu
            // 
            this.accEnviarMenu.Name = "accEnviarMenu";
            this.accEnviarMenu.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accEnviarMenu.Text = "Enviar menú";
            this.accEnviarMenu.Click += new System.EventHandler(this.accEnviarMenu_Click);
            // 
            // accDisponibilidad
            // 
            this.accDisponibilidad.Name = "accDisponibilidad";
            this.accDisponibilidad.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accDisponibilidad.Text = "Disponibilidad de tienda";
            this.accDisponibilidad.Click += new System.EventHandler(this.accDisponibilidad_Click);
            // 
            // accHorarios
            // 
            this.accHorarios.Name = "accHorarios";
            this.accHorarios.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accHorarios.Text = "Horarios";
            this.accHorarios.Click += new System.EventHandler(this.accHorarios_Click);
            // 
            // accConfiguracion
            // 
            this.accConfiguracion.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
            this.accWebhooks,
            this.accCredenciales});
            this.accConfiguracion.Expanded = true;
            this.accConfiguracion.Name = "accConfiguracion";
            this.accConfiguracion.Text = "Configuración";
            // 
            // accWebhooks
            // 
            this.accWebhooks.Name = "accWebhooks";
            this.accWebhooks.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accWebhooks.Text = "Webhooks";
            this.accWebhooks.Click += new System.EventHandler(this.accWebhooks_Click);
            // 
            // accCredenciales
            // 
            this.accCredenciales.Name = "accCredenciales";
            this.accCredenciales.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accCredenciales.Text = "Credenciales";
            this.accCredenciales.Click += new System.EventHandler(this.accCredenciales_Click);
            // 
            // drarolorMenuRappi
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(340, 420);
            this.Controls.Add(this.accordionControl1);
            this.Controls.Add(this.panelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "drarolorMenuRappi";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "drarolorMenuRappi";
            this.Text = "Rappi";
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.accordionControl1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
