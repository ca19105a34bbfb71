using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using System.Drawing;
using SELRAZO.Properties;

namespace SELRAZO
{
    public partial class drarolorPrincipal : RibbonForm
    {
        /// <summary>
        /// Designer-built layout; the paired BeginInit/EndInit calls keep DevExpress controls from
        /// applying settings mid-setup.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(drarolorPrincipal));
            DevExpress.XtraEditors.TileItemElement tileItemElement1 = new DevExpress.XtraEditors.TileItemElement();
            DevExpress.XtraEditors.TileItemFrame tileItemFrame1 = new DevExpress.XtraEditors.TileItemFrame();
            DevExpress.XtraEditors.TileItemElement tileItemElement3 = new DevExpress.XtraEditors.TileItemElement();
            DevExpress.XtraEditors.TileItemFrame tileItemFrame2 = new DevExpress.XtraEditors.TileItemFrame();
            DevExpress.XtraEditors.TileItemElement tileItemElement4 = new DevExpress.XtraEditors.TileItemElement();
            DevExpress.XtraEditors.TileItemElement tileItemElement10 = new DevExpress.XtraEditors.TileItemElement();
            DevExpress.XtraEditors.TileItemFrame tileItemFrame6 = new DevExpress.XtraEditors.TileItemFrame();
            DevExpress.XtraEditors.TileItemElement tileItemElement13 = new DevExpress.XtraEditors.TileItemElement();
            DevExpress.XtraEditors.TileItemFrame tileItemFrame7 = new DevExpress.XtraEditors.TileItemFrame();
            DevExpress.XtraEditors.TileItemElement tileItemElement15 = new DevExpress.XtraEditors.TileItemElement();
            DevExpress.XtraEditors.TileItemFrame tileItemFrame8 = new DevExpress.XtraEditors.TileItemFrame();
            DevExpress.XtraEditors.TileItemElement tileItemElement18 = new DevExpress.XtraEditors.TileItemElement();
            DevExpress.XtraEditors.TileItemFrame tileItemFrame10 = new DevExpress.XtraEditors.TileItemFrame();
            DevExpress.XtraEditors.TileItemElement tileItemElement20 = new DevExpress.XtraEditors.TileItemElement();
            this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.btmodulo = new DevExpress.XtraBars.BarButtonItem();
            this.btUsuario = new DevExpress.XtraBars.BarButtonItem();
            this.btFechaTrabajo = new DevExpress.XtraBars.BarButtonItem();
            this.bbMesas = new DevExpress.XtraBars.BarButtonItem();
            this.bbAperturaCaja = new DevExpress.XtraBars.BarButtonItem();
            this.bbHistoricoCierres = new DevExpress.XtraBars.BarButtonItem();
            this.bbCerrarCaja = new DevExpress.XtraBars.BarButtonItem();
            this.bbDesbloquearMesas = new DevExpress.XtraBars.BarButtonItem();
            this.btnit = new DevExpress.XtraBars.BarButtonItem();
            this.btrazonsocial = new DevExpress.XtraBars.BarButtonItem();
            this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemDateEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.ribbonStatusBar = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.btModo = new DevExpress.XtraBars.BarButtonItem();
            this.navBarItem1 = new DevExpress.XtraNavBar.NavBarItem();
            this.tileNavPane1 = new DevExpress.XtraBars.Navigation.TileNavPane();
            this.tnvcTPV = new DevExpress.XtraBars.Navigation.NavButton();
            this.tnvcMaestros = new DevExpress.XtraBars.Navigation.NavButton();
            this.tnvcAdministrativo = new DevExpress.XtraBars.Navigation.NavButton();
            this.tnvcInventario = new DevExpress.XtraBars.Navigation.NavButton();
            this.tnvcInformes = new DevExpress.XtraBars.Navigation.NavButton();
            this.tnvcCubos = new DevExpress.XtraBars.Navigation.NavButton();
            this.tnvcLicencia = new DevExpress.XtraBars.Navigation.NavButton();
            this.nvbBackup = new DevExpress.XtraBars.Navigation.NavButton();
            this.tnvcRappi = new DevExpress.XtraBars.Navigation.NavButton();
            this.tnvcConfiguracion = new DevExpress.XtraBars.Navigation.NavButton();
            this.nvbCerrar = new DevExpress.XtraBars.Navigation.NavButton();
            this.tileGroup3 = new DevExpress.XtraEditors.TileGroup();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.hyperlinkLicencia = new DevExpress.XtraEditors.HyperlinkLabelControl();
            this.hyperlinkTerminosCondiciones = new DevExpress.XtraEditors.HyperlinkLabelControl();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.lblHora = new DevExpress.XtraEditors.LabelControl();
            this.lblFecha = new DevExpress.XtraEditors.LabelControl();
            this.lblBienvenido = new DevExpress.XtraEditors.LabelControl();
            this.panelLogo = new System.Windows.Forms.Panel();
            this.tileGroup5 = new DevExpress.XtraEditors.TileGroup();
            this.tileItem3 = new DevExpress.XtraEditors.TileItem();
            this.tileGroup2 = new DevExpress.XtraEditors.TileGroup();
            this.tileItem1 = new DevExpress.XtraEditors.TileItem();
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.tileGroup1 = new DevExpress.XtraEditors.TileGroup();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.radialMenu1 = new DevExpress.XtraBars.Ribbon.RadialMenu(this.components);
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.tmValidaLicencia = new System.Windows.Forms.Timer(this.components);
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            ((System.ComponentModel.ISupportInitialize)this.ribbon).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radialMenu1)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbon
            // 
            this.ribbon.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.ribbon.AllowMdiChildButtons = false;
            this.ribbon.ApplicationButtonText = null;
            this.ribbon.BackColor = System.Drawing.Color.White;
            this.ribbon.ExpandCollapseItem.Id = 0;
            this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbon.ExpandCollapseItem,
            this.btmodulo,
            this.btUsuario,
            this.btFechaTrabajo,
            this.bbMesas,
            this.bbAperturaCaja,
            this.bbHistoricoCierres,
            this.bbCerrarCaja,
            this.bbDesbloquearMesas,
            this.btnit,
            this.btrazonsocial,
            this.barStaticItem1});
            this.ribbon.Location = new System.Drawing.Point(0, 0);
            this.ribbon.MaxItemId = 2;
            this.ribbon.MdiMergeStyle = DevExpress.XtraBars.Ribbon.RibbonMdiMergeStyle.Never;
            this.ribbon.Name = "ribbon";
            this.ribbon.OptionsTouch.TouchUI = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit1,
            this.repositoryItemDateEdit1});
            this.ribbon.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2010;
            this.ribbon.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.ShowCategoryInCaption = false;
            this.ribbon.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Show;
            this.ribbon.Size = new System.Drawing.Size(1414, 27);
            this.ribbon.StatusBar = this.ribbonStatusBar;
            this.ribbon.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            // 
            // btmodulo
            // 
            this.btmodulo.Caption = "Módulo";
            this.btmodulo.Id = 5;
            this.btmodulo.Name = "btmodulo";
            // 
            // btUsuario
            // 
            this.btUsuario.Caption = "Usuario";
            this.btUsuario.Id = 4;
            this.btUsuario.Name = "btUsuario";
            // 
            // btFechaTrabajo
            // 
            this.btFechaTrabajo.Caption = "Fecha actual";
            this.btFechaTrabajo.Id = 1;
            this.btFechaTrabajo.Name = "btFechaTrabajo";
            // 
            // bbMesas
            // 
            this.bbMesas.Caption = "Mesas";
            this.bbMesas.Glyph = global::SELRAZO.Properties.Resources.mesa;
            this.bbMesas.Id = 3;
            this.bbMesas.ItemAppearance.Hovered.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bbMesas.ItemAppearance.Hovered.Options.UseFont = true;
            this.bbMesas.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bbMesas.ItemAppearance.Normal.Options.UseFont = true;
            this.bbMesas.ItemInMenuAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bbMesas.ItemInMenuAppearance.Normal.Options.UseFont = true;
            this.bbMesas.Name = "bbMesas";
            this.bbMesas.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbMesas_ItemClick);
            // 
            // bbAperturaCaja
            // 
            this.bbAperturaCaja.Caption = "Apertura caja";
            this.bbAperturaCaja.Glyph = ((System.Drawing.Image)(resources.GetObject("bbAperturaCaja.Glyph")));
            this.bbAperturaCaja.Id = 4;
            this.bbAperturaCaja.ItemAppearance.Hovered.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bbAperturaCaja.ItemAppearance.Hovered.Options.UseFont = true;
            this.bbAperturaCaja.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bbAperturaCaja.ItemAppearance.Normal.Options.UseFont = true;
            this.bbAperturaCaja.ItemInMenuAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bbAperturaCaja.ItemInMenuAppearance.Normal.Options.UseFont = true;
            this.bbAperturaCaja.Name = "bbAperturaCaja";
            this.bbAperturaCaja.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbAperturaCaja_ItemClick);
            // 
            // bbHistoricoCierres
            // 
            this.bbHistoricoCierres.Caption = "Historico cierres";
            this.bbHistoricoCierres.Glyph = ((System.Drawing.Image)(resources.GetObject("bbHistoricoCierres.Glyph")));
            this.bbHistoricoCierres.Id = 5;
            this.bbHistoricoCierres.ItemInMenuAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bbHistoricoCierres.ItemInMenuAppearance.Normal.Options.UseFont = true;
            this.bbHistoricoCierres.Name = "bbHistoricoCierres";
            this.bbHistoricoCierres.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbHistoricoCierres_ItemClick);
            // 
            // bbCerrarCaja
            // 
            this.bbCerrarCaja.Caption = "Cerrar caja";
            this.bbCerrarCaja.Glyph = ((System.Drawing.Image)(resources.GetObject("bbCerrarCaja.Glyph")));
            this.bbCerrarCaja.Id = 6;
            this.bbCerrarCaja.ItemInMenuAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bbCerrarCaja.ItemInMenuAppearance.Normal.Options.UseFont = true;
            this.bbCerrarCaja.Name = "bbCerrarCaja";
            this.bbCerrarCaja.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbCerrarCaja_ItemClick);
            // 
            // bbDesbloquearMesas
            // 
            this.bbDesbloquearMesas.Caption = "Desbloquear mesas";
            this.bbDesbloquearMesas.Glyph = ((System.Drawing.Image)(resources.GetObject("bbDesbloquearMesas.Glyph")));
            this.bbDesbloquearMesas.Id = 5;
            this.bbDesbloquearMesas.ItemInMenuAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bbDesbloquearMesas.ItemInMenuAppearance.Normal.Options.UseFont = true;
            this.bbDesbloquearMesas.Name = "bbDesbloquearMesas";
            this.bbDesbloquearMesas.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbDesbloquearMesas_ItemClick);
            // 
            // btnit
            // 
            this.btnit.Caption = "Nit";
            this.btnit.Id = 1;
            this.btnit.Name = "btnit";
            // 
            // btrazonsocial
            // 
            this.btrazonsocial.Caption = "Razó social";
            this.btrazonsocial.Id = 2;
            this.btrazonsocial.Name = "btrazonsocial";
            // 
            // barStaticItem1
            // 
            this.barStaticItem1.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barStaticItem1.Caption = "Versión: 2.0.0";
            this.barStaticItem1.Id = 1;
            this.barStaticItem1.Name = "barStaticItem1";
            this.barStaticItem1.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // repositoryItemDateEdit1
            // 
            this.repositoryItemDateEdit1.AutoHeight = false;
            this.repositoryItemDateEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemDateEdit1.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemDateEdit1.CalendarView = DevExpress.XtraEditors.Repository.CalendarView.Vista;
            this.repositoryItemDateEdit1.Name = "repositoryItemDateEdit1";
            this.repositoryItemDateEdit1.VistaDisplayMode = DevExpress.Utils.DefaultBoolean.True;
            // 
            // ribbonStatusBar
            // 
            this.ribbonStatusBar.ItemLinks.Add(this.btFechaTrabajo);
            this.ribbonStatusBar.ItemLinks.Add(this.btUsuario);
            this.ribbonStatusBar.ItemLinks.Add(this.btmodulo);
            this.ribbonStatusBar.ItemLinks.Add(this.btnit);
            this.ribbonStatusBar.ItemLinks.Add(this.btrazonsocial);
            this.ribbonStatusBar.ItemLinks.Add(this.barStaticItem1);
            this.ribbonStatusBar.Location = new System.Drawing.Point(0, 826);
            this.ribbonStatusBar.Name = "ribbonStatusBar";
            this.ribbonStatusBar.Ribbon = this.ribbon;
            this.ribbonStatusBar.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ribbonStatusBar.ShowSizeGrip = false;
            this.ribbonStatusBar.Size = new System.Drawing.Size(1414, 31);
            // 
            // btModo
            // 
            this.btModo.Caption = "Modo";
            this.btModo.Id = 3;
            this.btModo.Name = "btModo";
            this.btModo.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // navBarItem1
            // 
            this.navBarItem1.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.navBarItem1.Appearance.Options.UseFont = true;
            this.navBarItem1.Caption = "Impuestos retención";
            this.navBarItem1.LargeImage = global::SELRAZO.Properties.Resources.btnmaestrocostos;
            this.navBarItem1.Name = "navBarItem1";
            this.navBarItem1.SmallImage = global::SELRAZO.Properties.Resources.btnmaestrocostos;
            // 
            // tileNavPane1
            // 
            this.tileNavPane1.Appearance.BackColor = System.Drawing.Color.Gainsboro;
            this.tileNavPane1.Appearance.Options.UseBackColor = true;
            this.tileNavPane1.AppearanceHovered.ForeColor = System.Drawing.Color.Black;
            this.tileNavPane1.AppearanceHovered.Options.UseForeColor = true;
            this.tileNavPane1.ButtonPadding = new System.Windows.Forms.Padding(12);
            this.tileNavPane1.Buttons.Add(this.tnvcTPV);
            this.tileNavPane1.Buttons.Add(this.tnvcMaestros);
            this.tileNavPane1.Buttons.Add(this.tnvcAdministrativo);
            this.tileNavPane1.Buttons.Add(this.tnvcInventario);
            this.tileNavPane1.Buttons.Add(this.tnvcInformes);
            this.tileNavPane1.Buttons.Add(this.tnvcCubos);
            this.tileNavPane1.Buttons.Add(this.tnvcLicencia);
            this.tileNavPane1.Buttons.Add(this.nvbBackup);
            this.tileNavPane1.Buttons.Add(this.tnvcRappi);
            this.tileNavPane1.Buttons.Add(this.tnvcConfiguracion);
            this.tileNavPane1.Buttons.Add(this.nvbCerrar);
            this.tileNavPane1.DefaultCategory.Name = "tileNavCategory1";
            this.tileNavPane1.DefaultCategory.OptionsDropDown.BackColor = System.Drawing.Color.Empty;
            this.tileNavPane1.DefaultCategory.OwnerCollection = null;
            this.tileNavPane1.DefaultCategory.Tile.DropDownOptions.BeakColor = System.Drawing.Color.Empty;
            this.tileNavPane1.DefaultCategory.Tile.ItemSize = DevExpress.XtraBars.Navigation.TileBarItemSize.Default;
            this.tileNavPane1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tileNavPane1.Location = new System.Drawing.Point(0, 27);
            this.tileNavPane1.Name = "tileNavPane1";
            this.tileNavPane1.OptionsPrimaryDropDown.BackColor = System.Drawing.Color.Empty;
            this.tileNavPane1.OptionsSecondaryDropDown.BackColor = System.Drawing.Color.Empty;
            this.tileNavPane1.Size = new System.Drawing.Size(1414, 58);
            this.tileNavPane1.TabIndex = 31;
            this.tileNavPane1.Text = "tileNavPane1";
            // 
            // tnvcTPV
            // 
            this.tnvcTPV.Alignment = DevExpress.XtraBars.Navigation.NavButtonAlignment.Left;
            this.tnvcTPV.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.tnvcTPV.Appearance.ForeColor = System.Drawing.Color.Black;
            this.tnvcTPV.Appearance.Options.UseFont = true;
            this.tnvcTPV.Appearance.Options.UseForeColor = true;
            this.tnvcTPV.AppearanceHovered.BackColor = System.Drawing.Color.Silver;
            this.tnvcTPV.AppearanceHovered.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.tnvcTPV.AppearanceHovered.Options.UseBackColor = true;
            this.tnvcTPV.AppearanceHovered.Options.UseFont = true;
            this.tnvcTPV.AppearanceSelected.BackColor = System.Drawing.Color.DarkGray;
            this.tnvcTPV.AppearanceSelected.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.tnvcTPV.AppearanceSelected.Options.UseBackColor = true;
            this.tnvcTPV.AppearanceSelected.Options.UseFont = true;
            this.tnvcTPV.Caption = "TPV";
            this.tnvcTPV.Glyph = ((System.Drawing.Image)(resources.GetObject("tnvcTPV.Glyph")));
            this.tnvcTPV.Name = "tnvcTPV";
            this.tnvcTPV.ElementClick += new DevExpress.XtraBars.Navigation.NavElementClickEventHandler(this.tnvcTPV_ElementClick);
            // 
            // tnvcMaestros
            // 
            this.tnvcMaestros.Alignment = DevExpress.XtraBars.Navigation.NavButtonAlignment.Left;
            this.tnvcMaestros.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.tnvcMaestros.Appearance.ForeColor = System.Drawing.Color.Black;
            this.tnvcMaestros.Appearance.Options.UseFont = true;
            this.tnvcMaestros.Appearance.Options.UseForeColor = true;
            this.tnvcMaestros.AppearanceHovered.BackColor = System.Drawing.Color.Silver;
            this.tnvcMaestros.AppearanceHovered.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.tnvcMaestros.AppearanceHovered.Options.UseBackColor = true;
            this.tnvcMaestros.AppearanceHovered.Options.UseFont = true;
            this.tnvcMaestros.AppearanceSelected.BackColor = System.Drawing.Color.DarkGray;
            this.tnvcMaestros.AppearanceSelected.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.tnvcMaestros.AppearanceSelected.Options.UseBackColor = true;
            this.tnvcMaestros.AppearanceSelected.Options.UseFont = true;
            this.tnvcMaestros.Caption = "Maestros";
            this.tnvcMaestros.Glyph = ((System.Drawing.Image)(resources.GetObject("tnvcMaestros.Glyph")));
            this.tnvcMaestros.Name = "tnvcMaestros";
            this.tnvcMaestros.ElementClick += new DevExpress.XtraBars.Navigation.NavElementClickEventHandler(this.tnvcMaestros_ElementClick);
            // 
            // tnvcAdministrativo
            // 
            this.tnvcAdministrativo.Alignment = DevExpress.XtraBars.Navigation.NavButtonAlignment.Left;
            this.tnvcAdministrativo.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.tnvcAdministrativo.Appearance.ForeColor = System.Drawing.Color.Black;
            this.tnvcAdministrativo.Appearance.Options.UseFont = true;
            this.tnvcAdministrativo.Appearance.Options.UseForeColor = true;
            this.tnvcAdministrativo.AppearanceHovered.BackColor = System.Drawing.Color.Silver;
            this.tnvcAdministrativo.AppearanceHovered.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.tnvcAdministrativo.AppearanceHovered.ForeColor = System.Drawing.Color.Black;
            this.tnvcAdministrativo.AppearanceHovered.Options.UseBackColor = true;
            this.tnvcAdministrativo.AppearanceHovered.Options.UseFont = true;
            this.tnvcAdministrativo.AppearanceHovered.Options.UseForeColor = true;
            this.tnvcAdministrativo.AppearanceSelected.BackColor = System.Drawing.Color.DarkGray;
            this.tnvcAdministrativo.AppearanceSelected.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.tnvcAdministrativo.AppearanceSelected.ForeColor = System.Drawing.Color.Black;
            this.tnvcAdministrativo.AppearanceSelected.Options.UseBackColor = true;
            this.tnvcAdministrativo.AppearanceSelected.Options.UseFont = true;
            this.tnvcAdministrativo.AppearanceSelected.Options.UseForeColor = true;
            this.tnvcAdministrativo.Caption = "Administrativo";
            this.tnvcAdministrativo.Glyph = ((System.Drawing.Image)(resources.GetObject("tnvcAdministrativo.Glyph")));
            this.tnvcAdministrativo.Name = "tnvcAdministrativo";
            this.tnvcAdministrativo.ElementClick += new DevExpress.XtraBars.Navigation.NavElementClickEventHandler(this.tnvcAdministrativo_ElementClick);
            // 
            // tnvcInventario
            // 
            this.tnvcInventario.Alignment = DevExpress.XtraBars.Navigation.NavButtonAlignment.Left;
            this.tnvcInventario.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.tnvcInventario.Appearance.ForeColor = System.Drawing.Color.Black;
            this.tnvcInventario.Appearance.Options.UseFont = true;
            this.tnvcInventario.Appearance.Options.UseForeColor = true;
            this.tnvcInventario.AppearanceHovered.BackColor = System.Drawing.Color.Silver;
            this.tnvcInventario.AppearanceHovered.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.tnvcInventario.AppearanceHovered.ForeColor = System.Drawing.Color.Black;
            this.tnvcInventario.AppearanceHovered.Options.UseBackColor = true;
            this.tnvcInventario.AppearanceHovered.Options.UseFont = true;
            this.tnvcInventario.AppearanceHovered.Options.UseForeColor = true;
            this.tnvcInventario.AppearanceSelected.BackColor = System.Drawing.Color.DarkGray;
            this.tnvcInventario.AppearanceSelected.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.tnvcInventario.AppearanceSelected.Options.UseBackColor = true;
            this.tnvcInventario.AppearanceSelected.Options.UseFont = true;
            this.tnvcInventario.Caption = "Inventario";
            this.tnvcInventario.Glyph = ((System.Drawing.Image)(resources.GetObject("tnvcInventario.Glyph")));
            this.tnvcInventario.Name = "tnvcInventario";
            this.tnvcInventario.ElementClick += new DevExpress.XtraBars.Navigation.NavElementClickEventHandler(this.tnvcInventario_ElementClick);
            // 
            // tnvcInformes
            // 
            this.tnvcInformes.Alignment = DevExpress.XtraBars.Navigation.NavButtonAlignment.Left;
            this.tnvcInformes.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.tnvcInformes.Appearance.ForeColor = System.Drawing.Color.Black;
            this.tnvcInformes.Appearance.Options.UseFont = true;
            this.tnvcInformes.Appearance.Options.UseForeColor = true;
            this.tnvcInformes.AppearanceHovered.BackColor = System.Drawing.Color.Silver;
            this.tnvcInformes.AppearanceHovered.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.tnvcInformes.AppearanceHovered.Options.UseBackColor = true;
            this.tnvcInformes.AppearanceHovered.Options.UseFont = true;
            this.tnvcInformes.AppearanceSelected.BackColor = System.Drawing.Color.DarkGray;
            this.tnvcInformes.AppearanceSelected.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.tnvcInformes.AppearanceSelected.Options.UseBackColor = true;
            this.tnvcInformes.AppearanceSelected.Options.UseFont = true;
            this.tnvcInformes.Caption = "Informes";
            this.tnvcInformes.Glyph = ((System.Drawing.Image)(resources.GetObject("tnvcInformes.Glyph")));
            this.tnvcInformes.Name = "tnvcInformes";
            this.tnvcInformes.ElementClick += new DevExpress.XtraBars.Navigation.NavElementClickEventHandler(this.tnvcInformes_ElementClick);
            // 
            // tnvcCubos
            // 
            this.tnvcCubos.Alignment = DevExpress.XtraBars.Navigation.NavButtonAlignment.Left;
            this.tnvcCubos.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.tnvcCubos.Appearance.ForeColor = System.Drawing.Color.Black;
            this.tnvcCubos.Appearance.Options.UseFont = true;
            this.tnvcCubos.Appearance.Options.UseForeColor = true;
            this.tnvcCubos.Appearance.Options.UseTextOptions = true;
            this.tnvcCubos.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.tnvcCubos.AppearanceHovered.BackColor = System.Drawing.Color.Silver;
            this.tnvcCubos.AppearanceHovered.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.tnvcCubos.AppearanceHovered.ForeColor = System.Drawing.Color.Black;
            this.tnvcCubos.AppearanceHovered.Options.UseBackColor = true;
            this.tnvcCubos.AppearanceHovered.Options.UseFont = true;
            this.tnvcCubos.AppearanceHovered.Options.UseForeColor = true;
            this.tnvcCubos.AppearanceSelected.BackColor = System.Drawing.Color.DarkGray;
            this.tnvcCubos.AppearanceSelected.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.tnvcCubos.AppearanceSelected.Options.UseBackColor = true;
            this.tnvcCubos.AppearanceSelected.Options.UseFont = true;
            this.tnvcCubos.Caption = "Entradas y Salidas";
            this.tnvcCubos.Glyph = ((System.Drawing.Image)(resources.GetObject("tnvcCubos.Glyph")));
            this.tnvcCubos.Name = "tnvcCubos";
            this.tnvcCubos.ElementClick += new DevExpress.XtraBars.Navigation.NavElementClickEventHandler(this.tnvcCubos_ElementClick);
            // 
            // tnvcLicencia
            // 
            this.tnvcLicencia.Alignment = DevExpress.XtraBars.Navigation.NavButtonAlignment.Left;
            this.tnvcLicencia.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.tnvcLicencia.Appearance.ForeColor = System.Drawing.Color.Black;
            this.tnvcLicencia.Appearance.Options.UseFont = true;
            this.tnvcLicencia.Appearance.Options.UseForeColor = true;
            this.tnvcLicencia.AppearanceHovered.BackColor = System.Drawing.Color.Silver;
            this.tnvcLicencia.AppearanceHovered.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.tnvcLicencia.AppearanceHovered.ForeColor = System.Drawing.Color.Black;
            this.tnvcLicencia.AppearanceHovered.Options.UseBackColor = true;
            this.tnvcLicencia.AppearanceHovered.Options.UseFont = true;
            this.tnvcLicencia.AppearanceHovered.Options.UseForeColor = true;
            this.tnvcLicencia.AppearanceSelected.BackColor = System.Drawing.Color.DarkGray;
            this.tnvcLicencia.AppearanceSelected.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.tnvcLicencia.AppearanceSelected.Options.UseBackColor = true;
            this.tnvcLicencia.AppearanceSelected.Options.UseFont = true;
            this.tnvcLicencia.Caption = "Licencia";
            this.tnvcLicencia.Glyph = global::SELRAZO.Properties.Resources.licencia_32x32;
            this.tnvcLicencia.Name = "tnvcLicencia";
            this.tnvcLicencia.ElementClick += new DevExpress.XtraBars.Navigation.NavElementClickEventHandler(this.tnvcLicencia_ElementClick);
            // 
            // nvbBackup
            // 
            this.nvbBackup.Alignment = DevExpress.XtraBars.Navigation.NavButtonAlignment.Right;
            this.nvbBackup.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.nvbBackup.Appearance.ForeColor = System.Drawing.Color.Black;
            this.nvbBackup.Appearance.Options.UseFont = true;
            this.nvbBackup.Appearance.Options.UseForeColor = true;
            this.nvbBackup.Caption = "Backup";
            this.nvbBackup.Glyph = ((System.Drawing.Image)(resources.GetObject("nvbBackup.Glyph")));
            this.nvbBackup.Name = "nvbBackup";
            this.nvbBackup.ElementClick += new DevExpress.XtraBars.Navigation.NavElementClickEventHandler(this.nvbBackup_ElementClick);
            // 
            // tnvcRappi
            // 
            this.tnvcRappi.Alignment = DevExpress.XtraBars.Navigation.NavButtonAlignment.Right;
            this.tnvcRappi.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.tnvcRappi.Appearance.ForeColor = System.Drawing.Color.Black;
            this.tnvcRappi.Appearance.Options.UseFont = true;
            this.tnvcRappi.Appearance.Options.UseForeColor = true;
            this.tnvcRappi.AppearanceHovered.BackColor = System.Drawing.Color.Silver;
            this.tnvcRappi.AppearanceHovered.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.tnvcRappi.AppearanceHovered.ForeColor = System.Drawing.Color.Black;
            this.tnvcRappi.AppearanceHovered.Options.UseBackColor = true;
            this.tnvcRappi.AppearanceHovered.Options.UseFont = true;
            this.tnvcRappi.AppearanceHovered.Options.UseForeColor = true;
            this.tnvcRappi.AppearanceSelected.BackColor = System.Drawing.Color.DarkGray;
            this.tnvcRappi.AppearanceSelected.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.tnvcRappi.AppearanceSelected.Options.UseBackColor = true;
            this.tnvcRappi.AppearanceSelected.Options.UseFont = true;
            this.tnvcRappi.Caption = "";
            this.tnvcRappi.Glyph = global::SELRAZO.Properties.Resources.rappi;
            this.tnvcRappi.Name = "tnvcRappi";
            this.tnvcRappi.Visible = false;
            this.tnvcRappi.ElementClick += new DevExpress.XtraBars.Navigation.NavElementClickEventHandler(this.tnvcRappi_ElementClick);
            // 
            // tnvcConfiguracion
            // 
            this.tnvcConfiguracion.Alignment = DevExpress.XtraBars.Navigation.NavButtonAlignment.Right;
            this.tnvcConfiguracion.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.tnvcConfiguracion.Appearance.ForeColor = System.Drawing.Color.Black;
            this.tnvcConfiguracion.Appearance.Options.UseFont = true;
            this.tnvcConfiguracion.Appearance.Options.UseForeColor = true;
            this.tnvcConfiguracion.AppearanceHovered.BackColor = System.Drawing.Color.Silver;
            this.tnvcConfiguracion.AppearanceHovered.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.tnvcConfiguracion.AppearanceHovered.Options.UseBackColor = true;
            this.tnvcConfiguracion.AppearanceHovered.Options.UseFont = true;
            this.tnvcConfiguracion.AppearanceSelected.BackColor = System.Drawing.Color.DarkGray;
            this.tnvcConfiguracion.AppearanceSelected.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.tnvcConfiguracion.AppearanceSelected.Options.UseBackColor = true;
            this.tnvcConfiguracion.AppearanceSelected.Options.UseFont = true;
            this.tnvcConfiguracion.Caption = "Configuración";
            this.tnvcConfiguracion.Glyph = ((System.Drawing.Image)(resources.GetObject("tnvcConfiguracion.Glyph")));
            this.tnvcConfiguracion.Name = "tnvcConfiguracion";
            this.tnvcConfiguracion.ElementClick += new DevExpress.XtraBars.Navigation.NavElementClickEventHandler(this.tnvcConfiguracion_ElementClick);
            // 
            // nvbCerrar
            // 
            this.nvbCerrar.Alignment = DevExpress.XtraBars.Navigation.NavButtonAlignment.Right;
            this.nvbCerrar.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.nvbCerrar.Appearance.ForeColor = System.Drawing.Color.Black;
            this.nvbCerrar.Appearance.Options.UseFont = true;
            this.nvbCerrar.Appearance.Options.UseForeColor = true;
            this.nvbCerrar.AppearanceHovered.BackColor = System.Drawing.Color.Silver;
            this.nvbCerrar.AppearanceHovered.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.nvbCerrar.AppearanceHovered.ForeColor = System.Drawing.Color.Black;
            this.nvbCerrar.AppearanceHovered.Options.UseBackColor = true;
            this.nvbCerrar.AppearanceHovered.Options.UseFont = true;
            this.nvbCerrar.AppearanceHovered.Options.UseForeColor = true;
            this.nvbCerrar.AppearanceSelected.BackColor = System.Drawing.Color.DarkGray;
            this.nvbCerrar.AppearanceSelected.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.nvbCerrar.AppearanceSelected.ForeColor = System.Drawing.Color.White;
            this.nvbCerrar.AppearanceSelected.Options.UseBackColor = true;
            this.nvbCerrar.AppearanceSelected.Options.UseFont = true;
            this.nvbCerrar.AppearanceSelected.Options.UseForeColor = true;
            this.nvbCerrar.Caption = "Cerrar";
            this.nvbCerrar.Glyph = global::SELRAZO.Properties.Resources.Salir_32x32;
            this.nvbCerrar.Name = "nvbCerrar";
            this.nvbCerrar.ElementClick += new DevExpress.XtraBars.Navigation.NavElementClickEventHandler(this.nvbCerrar_ElementClick);
            // 
            // tileGroup3
            // 
            this.tileGroup3.Name = "tileGroup3";
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 85);
            this.splitContainerControl1.Name = "splitContainerControl1";
            // 
            // splitContainerControl1.Panel1
            // 
            this.splitContainerControl1.Panel1.Controls.Add(this.hyperlinkLicencia);
            this.splitContainerControl1.Panel1.Controls.Add(this.hyperlinkTerminosCondiciones);
            this.splitContainerControl1.Panel1.Controls.Add(this.pictureEdit1);
            this.splitContainerControl1.Panel1.Controls.Add(this.lblHora);
            this.splitContainerControl1.Panel1.Controls.Add(this.lblFecha);
            this.splitContainerControl1.Panel1.Controls.Add(this.lblBienvenido);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            // 
            // splitContainerControl1.Panel2
            // 
            this.splitContainerControl1.Panel2.Controls.Add(this.panelLogo);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(1414, 741);
            this.splitContainerControl1.SplitterPosition = 619;
            this.splitContainerControl1.TabIndex = 35;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // hyperlinkLicencia
            // 
            this.hyperlinkLicencia.Appearance.Font = new System.Drawing.Font("Tahoma", 15F);
            this.hyperlinkLicencia.Cursor = System.Windows.Forms.Cursors.Hand;
            this.hyperlinkLicencia.Location = new System.Drawing.Point(4, 533);
            this.hyperlinkLicencia.Name = "hyperlinkLicencia";
            this.hyperlinkLicencia.Size = new System.Drawing.Size(112, 24);
            this.hyperlinkLicencia.TabIndex = 4;
            this.hyperlinkLicencia.Text = "Licencia SELRAZO";
            this.hyperlinkLicencia.Click += new System.EventHandler(this.hyperlinkLicencia_Click);
            // 
            // hyperlinkTerminosCondiciones
            // 
            this.hyperlinkTerminosCondiciones.Appearance.Font = new System.Drawing.Font("Tahoma", 15F);
            this.hyperlinkTerminosCondiciones.Cursor = System.Windows.Forms.Cursors.Hand;
            this.hyperlinkTerminosCondiciones.Location = new System.Drawing.Point(3, 563);
            this.hyperlinkTerminosCondiciones.Name = "hyperlinkTerminosCondiciones";
            this.hyperlinkTerminosCondiciones.Size = new System.Drawing.Size(304, 24);
            this.hyperlinkTerminosCondiciones.TabIndex = 3;
            this.hyperlinkTerminosCondiciones.Text = "Contrato - Términos y condiciones";
            this.hyperlinkTerminosCondiciones.Click += new System.EventHandler(this.hyperlinkTerminosCondiciones_Click);
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pictureEdit1.EditValue = global::SELRAZO.Properties.Resources.logomig;
            this.pictureEdit1.Location = new System.Drawing.Point(114, 134);
            this.pictureEdit1.MenuManager = this.ribbon;
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit1.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pictureEdit1.Size = new System.Drawing.Size(395, 199);
            this.pictureEdit1.TabIndex = 3;
            // 
            // lblHora
            // 
            this.lblHora.Appearance.Font = new System.Drawing.Font("Tahoma", 20.25F, System.Drawing.FontStyle.Bold);
            this.lblHora.Appearance.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.lblHora.Location = new System.Drawing.Point(4, 496);
            this.lblHora.Name = "lblHora";
            this.lblHora.Size = new System.Drawing.Size(86, 33);
            this.lblHora.TabIndex = 2;
            this.lblHora.Text = "00:00 ";
            // 
            // lblFecha
            // 
            this.lblFecha.Appearance.Font = new System.Drawing.Font("Tahoma", 20.25F, System.Drawing.FontStyle.Bold);
            this.lblFecha.Appearance.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.lblFecha.Location = new System.Drawing.Point(3, 459);
            this.lblFecha.Name = "lblFecha";
            this.lblFecha.Size = new System.Drawing.Size(287, 33);
            this.lblFecha.TabIndex = 1;
            this.lblFecha.Text = "jueve, 31 enero 2019";
            this.lblFecha.Click += new System.EventHandler(this.lblFecha_Click);
            // 
            // lblBienvenido
            // 
            this.lblBienvenido.Appearance.Font = new System.Drawing.Font("Tahoma", 20.25F);
            this.lblBienvenido.Location = new System.Drawing.Point(191, 95);
            this.lblBienvenido.Name = "lblBienvenido";
            this.lblBienvenido.Size = new System.Drawing.Size(227, 33);
            this.lblBienvenido.TabIndex = 0;
            this.lblBienvenido.Text = "Bienvenido Usuario";
            // 
            // panelLogo
            // 
            this.panelLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panelLogo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLogo.Location = new System.Drawing.Point(0, 0);
            this.panelLogo.Name = "panelLogo";
            this.panelLogo.Size = new System.Drawing.Size(790, 741);
            this.panelLogo.TabIndex = 0;
            // 
            // tileGroup5
            // 
            this.tileGroup5.Items.Add(this.tileItem3);
            this.tileGroup5.Name = "tileGroup5";
            // 
            // tileItem3
            // 
            this.tileItem3.AppearanceItem.Hovered.BackColor = System.Drawing.Color.Gray;
            this.tileItem3.AppearanceItem.Hovered.Options.UseBackColor = true;
            this.tileItem3.AppearanceItem.Normal.BackColor = System.Drawing.Color.Gray;
            this.tileItem3.AppearanceItem.Normal.Options.UseBackColor = true;
            this.tileItem3.AppearanceItem.Pressed.BackColor = System.Drawing.Color.Gray;
            this.tileItem3.AppearanceItem.Pressed.Options.UseBackColor = true;
            this.tileItem3.AppearanceItem.Selected.BackColor = System.Drawing.Color.Gray;
            this.tileItem3.AppearanceItem.Selected.Options.UseBackColor = true;
            tileItemElement1.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.Squeeze;
            tileItemElement1.Text = "";
            this.tileItem3.Elements.Add(tileItemElement1);
            this.tileItem3.FrameAnimationInterval = 10000;
            tileItemElement3.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.Squeeze;
            tileItemElement3.Text = "";
            tileItemFrame1.Elements.Add(tileItemElement3);
            tileItemElement4.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.Squeeze;
            tileItemElement4.Text = "";
            tileItemFrame2.Elements.Add(tileItemElement4);
            this.tileItem3.Frames.Add(tileItemFrame1);
            this.tileItem3.Frames.Add(tileItemFrame2);
            this.tileItem3.Id = 1;
            this.tileItem3.ItemSize = DevExpress.XtraEditors.TileItemSize.Large;
            this.tileItem3.Name = "tileItem3";
            // 
            // tileGroup2
            // 
            this.tileGroup2.Items.Add(this.tileItem1);
            this.tileGroup2.Name = "tileGroup2";
            // 
            // tileItem1
            // 
            this.tileItem1.AppearanceItem.Hovered.BackColor = System.Drawing.Color.Gray;
            this.tileItem1.AppearanceItem.Hovered.Options.UseBackColor = true;
            this.tileItem1.AppearanceItem.Normal.BackColor = System.Drawing.Color.Gray;
            this.tileItem1.AppearanceItem.Normal.Options.UseBackColor = true;
            this.tileItem1.AppearanceItem.Pressed.BackColor = System.Drawing.Color.Gray;
            this.tileItem1.AppearanceItem.Pressed.Options.UseBackColor = true;
            this.tileItem1.AppearanceItem.Selected.BackColor = System.Drawing.Color.Gray;
            this.tileItem1.AppearanceItem.Selected.Options.UseBackColor = true;
            tileItemElement10.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.Squeeze;
            tileItemElement10.Text = "";
            this.tileItem1.Elements.Add(tileItemElement10);
            this.tileItem1.FrameAnimationInterval = 10000;
            tileItemElement13.Image = global::SELRAZO.Properties.Resources.FondoEVROMEX;
            tileItemElement13.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.Squeeze;
            tileItemElement13.Text = "";
            tileItemFrame6.Elements.Add(tileItemElement13);
            tileItemFrame6.Image = global::SELRAZO.Properties.Resources.FondoEVROMEX;
            tileItemElement15.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.Squeeze;
            tileItemElement15.Text = "";
            tileItemFrame7.Elements.Add(tileItemElement15);
            tileItemElement18.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.Squeeze;
            tileItemElement18.Text = "";
            tileItemFrame8.Elements.Add(tileItemElement18);
            tileItemElement20.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.Squeeze;
            tileItemElement20.Text = "";
            tileItemFrame10.Elements.Add(tileItemElement20);
            this.tileItem1.Frames.Add(tileItemFrame6);
            this.tileItem1.Frames.Add(tileItemFrame7);
            this.tileItem1.Frames.Add(tileItemFrame8);
            this.tileItem1.Frames.Add(tileItemFrame10);
            this.tileItem1.Id = 1;
            this.tileItem1.ItemSize = DevExpress.XtraEditors.TileItemSize.Large;
            this.tileItem1.Name = "tileItem1";
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.Text = "Tools";
            // 
            // tileGroup1
            // 
            this.tileGroup1.Name = "tileGroup1";
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 10000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.MaxItemId = 0;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(1414, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 857);
            this.barDockControlBottom.Size = new System.Drawing.Size(1414, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 857);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(1414, 0);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 857);
            // 
            // bar3
            // 
            this.bar3.BarName = "Main menu";
            this.bar3.DockCol = 0;
            this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar3.OptionsBar.MultiLine = true;
            this.bar3.OptionsBar.UseWholeRow = true;
            this.bar3.Text = "Main menu";
            // 
            // radialMenu1
            // 
            this.radialMenu1.AutoExpand = true;
            this.radialMenu1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(83)))), ((int)(((byte)(143)))));
            this.radialMenu1.Glyph = ((System.Drawing.Image)(resources.GetObject("radialMenu1.Glyph")));
            this.radialMenu1.ItemLinks.Add(this.bbMesas);
            this.radialMenu1.ItemLinks.Add(this.bbHistoricoCierres);
            this.radialMenu1.ItemLinks.Add(this.bbAperturaCaja);
            this.radialMenu1.ItemLinks.Add(this.bbCerrarCaja);
            this.radialMenu1.ItemLinks.Add(this.bbDesbloquearMesas);
            this.radialMenu1.Name = "radialMenu1";
            this.radialMenu1.Ribbon = this.ribbon;
            // 
            // bar2
            // 
            this.bar2.BarName = "Mesas";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.OptionsBar.AllowRename = true;
            this.bar2.Text = "Mesas";
            // 
            // tmValidaLicencia
            // 
            this.tmValidaLicencia.Enabled = true;
            this.tmValidaLicencia.Interval = 2000000;
            this.tmValidaLicencia.Tick += new System.EventHandler(this.tmValidaLicencia_Tick);
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "Módulo";
            this.barButtonItem1.Id = 5;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // drarolorPrincipal
            // 
            this.AllowFormGlass = DevExpress.Utils.DefaultBoolean.True;
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1414, 857);
            this.Controls.Add(this.splitContainerControl1);
            this.Controls.Add(this.tileNavPane1);
            this.Controls.Add(this.ribbonStatusBar);
            this.Controls.Add(this.ribbon);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.KeyPreview = true;
            this.Name = "drarolorPrincipal";
            this.Ribbon = this.ribbon;
            this.StatusBar = this.ribbonStatusBar;
            this.Text = "SELRAZO - RESTAURANTE";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.drarolorPrincipal_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.drarolorPrincipal_FormClosed);
            this.Load += new System.EventHandler(this.drarolorPrincipal_Load_1);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.drarolorPrincipal_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radialMenu1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
        private DevExpress.XtraBars.BarButtonItem btmodulo;
        private DevExpress.XtraBars.BarButtonItem btUsuario;
        private DevExpress.XtraBars.BarButtonItem btFechaTrabajo;
        private DevExpress.XtraBars.BarButtonItem bbMesas;
        private DevExpress.XtraBars.BarButtonItem bbAperturaCaja;
        private DevExpress.XtraBars.BarButtonItem bbHistoricoCierres;
        private DevExpress.XtraBars.BarButtonItem bbCerrarCaja;
        private DevExpress.XtraBars.BarButtonItem bbDesbloquearMesas;
        private DevExpress.XtraBars.BarButtonItem btnit;
        private DevExpress.XtraBars.BarButtonItem btrazonsocial;
        private DevExpress.XtraBars.BarStaticItem barStaticItem1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit1;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar;
        private DevExpress.XtraBars.BarButtonItem btModo;
        private DevExpress.XtraNavBar.NavBarItem navBarItem1;
        private DevExpress.XtraBars.Navigation.TileNavPane tileNavPane1;
        private DevExpress.XtraBars.Navigation.NavButton tnvcTPV;
        private DevExpress.XtraBars.Navigation.NavButton tnvcMaestros;
        private DevExpress.XtraBars.Navigation.NavButton tnvcAdministrativo;
        private DevExpress.XtraBars.Navigation.NavButton tnvcInventario;
        private DevExpress.XtraBars.Navigation.NavButton tnvcInformes;
        private DevExpress.XtraBars.Navigation.NavButton tnvcCubos;
        private DevExpress.XtraBars.Navigation.NavButton tnvcLicencia;
        private DevExpress.XtraBars.Navigation.NavButton nvbBackup;
        private DevExpress.XtraBars.Navigation.NavButton tnvcRappi;
        private DevExpress.XtraBars.Navigation.NavButton tnvcConfiguracion;
        private DevExpress.XtraBars.Navigation.NavButton nvbCerrar;
        private DevExpress.XtraEditors.TileGroup tileGroup3;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraEditors.HyperlinkLabelControl hyperlinkLicencia;
        private DevExpress.XtraEditors.HyperlinkLabelControl hyperlinkTerminosCondiciones;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private DevExpress.XtraEditors.LabelControl lblHora;
        private DevExpress.XtraEditors.LabelControl lblFecha;
        private DevExpress.XtraEditors.LabelControl lblBienvenido;
        private System.Windows.Forms.Panel panelLogo;
        private DevExpress.XtraEditors.TileGroup tileGroup5;
        private DevExpress.XtraEditors.TileItem tileItem3;
        private DevExpress.XtraEditors.TileGroup tileGroup2;
        private DevExpress.XtraEditors.TileItem tileItem1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraEditors.TileGroup tileGroup1;
        private System.Windows.Forms.Timer timer1;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.Bar bar3;
        private DevExpress.XtraBars.Ribbon.RadialMenu radialMenu1;
        private DevExpress.XtraBars.Bar bar2;
        private System.Windows.Forms.Timer tmValidaLicencia;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
    }
}
