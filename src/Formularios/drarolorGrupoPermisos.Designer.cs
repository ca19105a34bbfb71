namespace SELRAZO.Formularios
{
    partial class drarolorGrupoPermisos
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
            this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.bbGuardar = new DevExpress.XtraBars.BarButtonItem();
            this.bbCerrar = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rbpgEdicion = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rbpgCerrar = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.lblGrupo = new DevExpress.XtraEditors.LabelControl();
            this.cmbIdGrupo = new System.Windows.Forms.ComboBox();
            this.grdPermisos = new DevExpress.XtraGrid.GridControl();
            this.vwPermisos = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.SuspendLayout();
            // 
            // ribbon
            // 
            this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.bbGuardar,
            this.bbCerrar});
            this.ribbon.Location = new System.Drawing.Point(0, 0);
            this.ribbon.MaxItemId = 3;
            this.ribbon.Name = "ribbon";
            this.ribbon.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1});
            // 
            // bbGuardar
            // 
            this.bbGuardar.Caption = "Guardar";
            this.bbGuardar.Id = 1;
            this.bbGuardar.Name = "bbGuardar";
            this.bbGuardar.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.bbGuardar.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbGuardar_ItemClick);
            // 
            // bbCerrar
            // 
            this.bbCerrar.Caption = "Cerrar";
            this.bbCerrar.Id = 2;
            this.bbCerrar.Name = "bbCerrar";
            this.bbCerrar.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.bbCerrar.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbCerrar_ItemClick);
            // 
            // ribbonPage1
            // 
            this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rbpgEdicion,
            this.rbpgCerrar});
            this.ribbonPage1.Name = "ribbonPage1";
            this.ribbonPage1.Text = "Inicio";
            // 
            // rbpgEdicion
            // 
            this.rbpgEdicion.ItemLinks.Add(this.bbGuardar);
            this.rbpgEdicion.Name = "rbpgEdicion";
            this.rbpgEdicion.Text = "Edición";
            // 
            // rbpgCerrar
            // 
            this.rbpgCerrar.ItemLinks.Add(this.bbCerrar);
            this.rbpgCerrar.Name = "rbpgCerrar";
            this.rbpgCerrar.Text = "Cerrar";
            // 
            // lblGrupo
            // 
            this.lblGrupo.Location = new System.Drawing.Point(12, 130);
            this.lblGrupo.Name = "lblGrupo";
            this.lblGrupo.Text = "Grupo de usuarios";
            // 
            // cmbIdGrupo
            // 
            this.cmbIdGrupo.Location = new System.Drawing.Point(12, 146);
            this.cmbIdGrupo.Name = "cmbIdGrupo";
            this.cmbIdGrupo.Size = new System.Drawing.Size(300, 22);
            this.cmbIdGrupo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbIdGrupo.SelectionChangeCommitted += new System.EventHandler(this.cmbIdGrupo_SelectionChangeCommitted);
            // 
            // grdPermisos
            // 
            this.grdPermisos.Location = new System.Drawing.Point(12, 180);
            this.grdPermisos.Name = "grdPermisos";
            this.grdPermisos.Size = new System.Drawing.Size(876, 400);
            this.grdPermisos.MainView = this.vwPermisos;
            this.grdPermisos.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.vwPermisos});
            this.grdPermisos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // vwPermisos
            // 
            this.vwPermisos.Name = "vwPermisos";
            this.vwPermisos.GridControl = this.grdPermisos;
            this.vwPermisos.OptionsView.ShowGroupPanel = false;
            // 
            // drarolorGrupoPermisos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grdPermisos);
            this.Controls.Add(this.cmbIdGrupo);
            this.Controls.Add(this.lblGrupo);
            this.Controls.Add(this.ribbon);
            this.Ribbon = this.ribbon;
            this.Name = "drarolorGrupoPermisos";
            this.ClientSize = new System.Drawing.Size(900, 592);
            this.Tag = "drarolorGrupoPermisos";
            this.Text = "Permisos por Grupo de Usuarios";
            this.Load += new System.EventHandler(this.drarolorGrupoPermisos_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
        private DevExpress.XtraBars.BarButtonItem bbGuardar;
        private DevExpress.XtraBars.BarButtonItem bbCerrar;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgEdicion;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgCerrar;
        private DevExpress.XtraEditors.LabelControl lblGrupo;
        private System.Windows.Forms.ComboBox cmbIdGrupo;
        private DevExpress.XtraGrid.GridControl grdPermisos;
        private DevExpress.XtraGrid.Views.Grid.GridView vwPermisos;
    }
}
