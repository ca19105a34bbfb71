namespace SELRAZO.Formularios
{
    public partial class drarolorMaestroReferenciasCorta: DevExpress.XtraBars.Ribbon.RibbonForm
    {
        private void InitializeComponentPart5()
        {

            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(drarolorMaestroReferenciasCorta));
            this.txtStockMinimo.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtStockMinimo.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtStockMinimo.Properties.Mask.EditMask = "n2";
            this.txtStockMinimo.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtStockMinimo.Properties.MaxLength = 10;
            this.txtStockMinimo.Size = new System.Drawing.Size(55, 20);
            this.txtStockMinimo.TabIndex = 18;
            this.txtStockMinimo.Visible = false;
            this.labelControl7.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl7.Location = new System.Drawing.Point(224, 335);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(72, 14);
            this.labelControl7.TabIndex = 20;
            this.labelControl7.Text = "Stock Mínimo";
            this.labelControl7.Visible = false;
            // 
            // cmbIdUnidad
            // 
            this.cmbIdUnidad.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cmbIdUnidad.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbIdUnidad.FormattingEnabled = true;
            this.cmbIdUnidad.Location = new System.Drawing.Point(125, 72);
            this.cmbIdUnidad.Name = "cmbIdUnidad";
            this.cmbIdUnidad.Size = new System.Drawing.Size(222, 21);
            this.cmbIdUnidad.TabIndex = 4;
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl3.Location = new System.Drawing.Point(13, 77);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(37, 14);
            this.labelControl3.TabIndex = 17;
            this.labelControl3.Text = "Unidad";
            // 
            // cmbIdCentroCosto
            // 
            this.cmbIdCentroCosto.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cmbIdCentroCosto.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbIdCentroCosto.FormattingEnabled = true;
            this.cmbIdCentroCosto.Location = new System.Drawing.Point(354, 401);
            this.cmbIdCentroCosto.Name = "cmbIdCentroCosto";
            this.cmbIdCentroCosto.Size = new System.Drawing.Size(106, 21);
            this.cmbIdCentroCosto.TabIndex = 25;
            this.cmbIdCentroCosto.Visible = false;
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl5.Location = new System.Drawing.Point(275, 394);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(73, 13);
            this.labelControl5.TabIndex = 15;
            this.labelControl5.Text = "Centro Costo";
            this.labelControl5.Visible = false;
            // 
            // cmbIdGrupo
            // 
            this.cmbIdGrupo.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cmbIdGrupo.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbIdGrupo.FormattingEnabled = true;
            this.cmbIdGrupo.Location = new System.Drawing.Point(125, 49);
            this.cmbIdGrupo.Name = "cmbIdGrupo";
            this.cmbIdGrupo.Size = new System.Drawing.Size(222, 21);
            this.cmbIdGrupo.TabIndex = 3;
            this.cmbIdGrupo.SelectionChangeCommitted += new System.EventHandler(this.cmbIdGrupo_SelectionChangeCommitted);
            // 
            // LabelControl4
            // 
            this.LabelControl4.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelControl4.Location = new System.Drawing.Point(14, 52);
            this.LabelControl4.Name = "LabelControl4";
            this.LabelControl4.Size = new System.Drawing.Size(33, 14);
            this.LabelControl4.TabIndex = 13;
            this.LabelControl4.Text = "Grupo";
            // 
            // chkEstado
            // 
            this.chkEstado.Location = new System.Drawing.Point(404, 6);
            this.chkEstado.MenuManager = this.ribbon;
            this.chkEstado.Name = "chkEstado";
            this.chkEstado.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkEstado.Properties.Appearance.Options.UseFont = true;
            this.chkEstado.Properties.Caption = "Activo";
            this.chkEstado.Size = new System.Drawing.Size(63, 19);
            this.chkEstado.TabIndex = 51;
            // 
            // txtDescripcion
            // 
            this.txtDescripcion.Location = new System.Drawing.Point(125, 27);
            this.txtDescripcion.Name = "txtDescripcion";
            this.txtDescripcion.Properties.MaxLength = 500;
            this.txtDescripcion.Size = new System.Drawing.Size(435, 20);
            this.txtDescripcion.TabIndex = 1;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl2.Location = new System.Drawing.Point(14, 30);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(61, 14);
            this.labelControl2.TabIndex = 2;
            this.labelControl2.Text = "Descripción";
            // 
            // txtIdReferencia
            // 
            this.txtIdReferencia.Location = new System.Drawing.Point(125, 6);
            this.txtIdReferencia.Name = "txtIdReferencia";
            this.txtIdReferencia.Properties.MaxLength = 50;
            this.txtIdReferencia.Size = new System.Drawing.Size(180, 20);
            this.txtIdReferencia.TabIndex = 0;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1.Location = new System.Drawing.Point(14, 9);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(37, 14);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Código";
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "Root";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.tabbedControlGroup1});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(906, 424);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // tabbedControlGroup1
            // 
            this.tabbedControlGroup1.CustomizationFormText = "tabbedControlGroup1";
            this.tabbedControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.tabbedControlGroup1.Name = "tabbedControlGroup1";
            this.tabbedControlGroup1.SelectedTabPage = this.lyGeneral;
            this.tabbedControlGroup1.SelectedTabPageIndex = 0;
            this.tabbedControlGroup1.Size = new System.Drawing.Size(886, 404);
            this.tabbedControlGroup1.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lyGeneral,
            this.lyCompuestos,
            this.layoutControlGroup2,
            this.layoutControlArticulos});
            // 
            // lyGeneral
            // 
            this.lyGeneral.AppearanceTabPage.Header.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lyGeneral.AppearanceTabPage.Header.Options.UseFont = true;
            this.lyGeneral.CustomizationFormText = "Generar";
            this.lyGeneral.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1});
            this.lyGeneral.Location = new System.Drawing.Point(0, 0);
            this.lyGeneral.Name = "lyGeneral";
            this.lyGeneral.Size = new System.Drawing.Size(862, 358);
            this.lyGeneral.Text = "General";
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.groupControl1;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(862, 358);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // lyCompuestos
            // 
            this.lyCompuestos.AppearanceTabPage.Header.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lyCompuestos.AppearanceTabPage.Header.Options.UseFont = true;
            this.lyCompuestos.CustomizationFormText = "Compuestos";
            this.lyCompuestos.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem3,
            this.layoutControlItem4,
            this.splitterItem2});
            this.lyCompuestos.Location = new System.Drawing.Point(0, 0);
            this.lyCompuestos.Name = "lyCompuestos";
            this.lyCompuestos.Size = new System.Drawing.Size(862, 358);
            this.lyCompuestos.Text = "Compuestos";
            this.lyCompuestos.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.groupControl2;
            this.layoutControlItem3.CustomizationFormText = "layoutControlItem3";
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(862, 53);
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.labelControl34);
            this.groupControl2.Controls.Add(this.txtCantidadRef);
            this.groupControl2.Controls.Add(this.chkManejaInventario);
            this.groupControl2.Controls.Add(this.txtDescripcionRefCompuesto);
            this.groupControl2.Controls.Add(this.btnEliminar);
            this.groupControl2.Controls.Add(this.btnAgregar);
            this.groupControl2.Controls.Add(this.txtID);
            this.groupControl2.Controls.Add(this.txtIdRefCompuesto);
            this.groupControl2.Controls.Add(this.labelControl27);
            this.groupControl2.Location = new System.Drawing.Point(24, 46);
            this.groupControl2.LookAndFeel.SkinName = "Office 2013";
            this.groupControl2.LookAndFeel.UseDefaultLookAndFeel = false;
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.ShowCaption = false;
            this.groupControl2.Size = new System.Drawing.Size(858, 49);
            this.groupControl2.TabIndex = 33;
            this.groupControl2.Text = "groupControl2";
            this.groupControl2.UseDisabledStatePainter = false;
            // 
            // labelControl34
            // 
            this.labelControl34.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl34.Location = new System.Drawing.Point(585, 31);
            this.labelControl34.Name = "labelControl34";
            this.labelControl34.Size = new System.Drawing.Size(47, 14);
            this.labelControl34.TabIndex = 33;
            this.labelControl34.Text = "Cantidad";
            // 
            // txtCantidadRef
            // 
            this.txtCantidadRef.EditValue = "0";
            this.txtCantidadRef.Location = new System.Drawing.Point(641, 28);
            this.txtCantidadRef.Name = "txtCantidadRef";
            this.txtCantidadRef.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCantidadRef.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtCantidadRef.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCantidadRef.Properties.Mask.EditMask = "n2";
            this.txtCantidadRef.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtCantidadRef.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtCantidadRef.Properties.MaxLength = 16;
            this.txtCantidadRef.Size = new System.Drawing.Size(78, 20);
            this.txtCantidadRef.TabIndex = 3236;
            this.txtCantidadRef.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCantidadRef_KeyDown);
            this.txtCantidadRef.Leave += new System.EventHandler(this.txtCantidadRef_Leave);
            // 
            // chkManejaInventario
            // 
            this.chkManejaInventario.Location = new System.Drawing.Point(232, 5);
            this.chkManejaInventario.MenuManager = this.ribbon;
            this.chkManejaInventario.Name = "chkManejaInventario";
            this.chkManejaInventario.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkManejaInventario.Properties.Appearance.Options.UseFont = true;
            this.chkManejaInventario.Properties.Caption = "Requiere producción";
            this.chkManejaInventario.Size = new System.Drawing.Size(155, 19);
            this.chkManejaInventario.TabIndex = 31;
            // 
            // txtDescripcionRefCompuesto
            // 
            this.txtDescripcionRefCompuesto.Enabled = false;
            this.txtDescripcionRefCompuesto.Location = new System.Drawing.Point(234, 28);
            this.txtDescripcionRefCompuesto.Name = "txtDescripcionRefCompuesto";
            this.txtDescripcionRefCompuesto.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDescripcionRefCompuesto.Properties.Appearance.Options.UseFont = true;
            this.txtDescripcionRefCompuesto.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtDescripcionRefCompuesto.Properties.MaxLength = 500;
            this.txtDescripcionRefCompuesto.Size = new System.Drawing.Size(329, 20);
            this.txtDescripcionRefCompuesto.TabIndex = 1;
            // 
            // btnEliminar
            // 
            this.btnEliminar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnEliminar.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnEliminar.Image = ((System.Drawing.Image)(resources.GetObject("btnEliminar.Image")));
            this.btnEliminar.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopLeft;
            this.btnEliminar.Location = new System.Drawing.Point(795, 14);
            this.btnEliminar.Name = "btnEliminar";
            this.btnEliminar.Size = new System.Drawing.Size(49, 40);
            this.btnEliminar.TabIndex = 38;
            this.btnEliminar.ToolTip = "Eliminar Registro";
            this.btnEliminar.Click += new System.EventHandler(this.btnEliminar_Click);
            // 
            // btnAgregar
            // 
            this.btnAgregar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAgregar.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnAgregar.Image = ((System.Drawing.Image)(resources.GetObject("btnAgregar.Image")));
            this.btnAgregar.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopLeft;
            this.btnAgregar.Location = new System.Drawing.Point(741, 14);
            this.btnAgregar.Name = "btnAgregar";
            this.btnAgregar.Size = new System.Drawing.Size(49, 40);
            this.btnAgregar.TabIndex = 37;
            this.btnAgregar.ToolTip = "Agregar Registro";
            this.btnAgregar.Click += new System.EventHandler(this.btnAgregar_Click);
            // 
            // txtID
            // 
            this.txtID.Enabled = false;
            this.txtID.Location = new System.Drawing.Point(46, 120);
            this.txtID.Name = "txtID";
            this.txtID.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtID.Properties.Appearance.Options.UseFont = true;
            this.txtID.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtID.Properties.MaxLength = 10;
            this.txtID.Size = new System.Drawing.Size(101, 20);
            this.txtID.TabIndex = 27;
            this.txtID.Visible = false;
            // 
            // txtIdRefCompuesto
            // 
            this.txtIdRefCompuesto.Location = new System.Drawing.Point(75, 28);
            this.txtIdRefCompuesto.Name = "txtIdRefCompuesto";
            this.txtIdRefCompuesto.Properties.MaxLength = 50;
            this.txtIdRefCompuesto.Size = new System.Drawing.Size(153, 20);
            this.txtIdRefCompuesto.TabIndex = 0;
            this.txtIdRefCompuesto.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtIdRefCompuesto_KeyDown);
            this.txtIdRefCompuesto.Leave += new System.EventHandler(this.txtIdRefCompuesto_Leave);
            // 
            // labelControl27
            // 
            this.labelControl27.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl27.Location = new System.Drawing.Point(16, 31);
            this.labelControl27.Name = "labelControl27";
            this.labelControl27.Size = new System.Drawing.Size(50, 14);
            this.labelControl27.TabIndex = 14;
            this.labelControl27.Text = "Producto";
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.grdCompuestos;
            this.layoutControlItem4.CustomizationFormText = "layoutControlItem4";
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 53);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(862, 300);
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextVisible = false;
            // 
            // grdCompuestos
            // 
            this.grdCompuestos.Location = new System.Drawing.Point(24, 99);
            this.grdCompuestos.MainView = this.vwCompuestos;
            this.grdCompuestos.MenuManager = this.ribbon;
            this.grdCompuestos.Name = "grdCompuestos";
            this.grdCompuestos.Size = new System.Drawing.Size(858, 296);
            this.grdCompuestos.TabIndex = 39;
            this.grdCompuestos.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.vwCompuestos});
            this.grdCompuestos.Visible = false;
            this.grdCompuestos.DoubleClick += new System.EventHandler(this.grdCompuestos_DoubleClick);
            // 
            // vwCompuestos
            // 
            this.vwCompuestos.ActiveFilterEnabled = false;
            this.vwCompuestos.GridControl = this.grdCompuestos;
            this.vwCompuestos.Name = "vwCompuestos";
            this.vwCompuestos.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.vwCompuestos.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.vwCompuestos.OptionsBehavior.Editable = false;
            this.vwCompuestos.OptionsView.ShowGroupPanel = false;
            // 
            // splitterItem2
            // 
            this.splitterItem2.AllowHotTrack = true;
            this.splitterItem2.CustomizationFormText = "splitterItem2";
            this.splitterItem2.Location = new System.Drawing.Point(0, 353);
            this.splitterItem2.Name = "splitterItem2";
            this.splitterItem2.Size = new System.Drawing.Size(862, 5);
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.AppearanceTabPage.Header.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.layoutControlGroup2.AppearanceTabPage.Header.Options.UseFont = true;
            this.layoutControlGroup2.CustomizationFormText = "Imagen";
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem2});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.Size = new System.Drawing.Size(862, 358);
            this.layoutControlGroup2.Text = "Imagen";
            this.layoutControlGroup2.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.groupControl4;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(862, 358);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // groupControl4
            // 
            this.groupControl4.Controls.Add(this.btnLimpiarImagen);
            this.groupControl4.Controls.Add(this.btnBuscarImagenLista);
            this.groupControl4.Controls.Add(this.picReferencia);
            this.groupControl4.Controls.Add(this.btnSeleccionImagen);
            this.groupControl4.Controls.Add(this.txtRutaImagen);
            this.groupControl4.Controls.Add(this.labelControl9);
            this.groupControl4.Location = new System.Drawing.Point(24, 46);
            this.groupControl4.LookAndFeel.SkinName = "Office 2013";
            this.groupControl4.LookAndFeel.UseDefaultLookAndFeel = false;
            this.groupControl4.Name = "groupControl4";
            this.groupControl4.ShowCaption = false;
            this.groupControl4.Size = new System.Drawing.Size(858, 354);
            this.groupControl4.TabIndex = 40;
            this.groupControl4.Text = "groupControl4";
            // 
            // btnLimpiarImagen
            // 
            this.btnLimpiarImagen.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnLimpiarImagen.Image = ((System.Drawing.Image)(resources.GetObject("btnLimpiarImagen.Image")));
            this.btnLimpiarImagen.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.RightCenter;
            this.btnLimpiarImagen.Location = new System.Drawing.Point(557, 35);
            this.btnLimpiarImagen.Name = "btnLimpiarImagen";
            this.btnLimpiarImagen.Size = new System.Drawing.Size(43, 24);
            this.btnLimpiarImagen.TabIndex = 57;
            this.btnLimpiarImagen.ToolTip = "Quitar imagen";
            this.btnLimpiarImagen.Click += new System.EventHandler(this.btnLimpiarImagen_Click);
            // 
            // btnBuscarImagenLista
            // 
            this.btnBuscarImagenLista.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnBuscarImagenLista.Image = ((System.Drawing.Image)(resources.GetObject("btnBuscarImagenLista.Image")));
            this.btnBuscarImagenLista.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.RightCenter;
            this.btnBuscarImagenLista.Location = new System.Drawing.Point(510, 35);
            this.btnBuscarImagenLista.Name = "btnBuscarImagenLista";
            this.btnBuscarImagenLista.Size = new System.Drawing.Size(43, 24);
            this.btnBuscarImagenLista.TabIndex = 56;
            this.btnBuscarImagenLista.ToolTip = "Seleccionar imagen de la lista";
            this.btnBuscarImagenLista.Click += new System.EventHandler(this.btnBuscarImagenLista_Click);
            // 
            // picReferencia
            // 
            this.picReferencia.ErrorImage = null;
            this.picReferencia.Location = new System.Drawing.Point(606, 5);
            this.picReferencia.Name = "picReferencia";
            this.picReferencia.Size = new System.Drawing.Size(354, 271);
            this.picReferencia.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picReferencia.TabIndex = 43;
            this.picReferencia.TabStop = false;
            // 
            // btnSeleccionImagen
            // 
            this.btnSeleccionImagen.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnSeleccionImagen.Location = new System.Drawing.Point(557, 7);
            this.btnSeleccionImagen.Name = "btnSeleccionImagen";
            this.btnSeleccionImagen.Size = new System.Drawing.Size(43, 20);
            this.btnSeleccionImagen.TabIndex = 1;
            this.btnSeleccionImagen.Text = "...";
            this.btnSeleccionImagen.Click += new System.EventHandler(this.btnSeleccionImagen_Click);
            // 
            // txtRutaImagen
            // 
            this.txtRutaImagen.Enabled = false;
            this.txtRutaImagen.Location = new System.Drawing.Point(96, 7);
            this.txtRutaImagen.Name = "txtRutaImagen";
            this.txtRutaImagen.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtRutaImagen.Properties.Mask.EditMask = "n2";
            this.txtRutaImagen.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.None;
            this.txtRutaImagen.Properties.MaxLength = 500;
            this.txtRutaImagen.Size = new System.Drawing.Size(457, 20);
            this.txtRutaImagen.TabIndex = 0;
            // 
            // labelControl9
            // 
            this.labelControl9.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl9.Location = new System.Drawing.Point(16, 10);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(70, 14);
            this.labelControl9.TabIndex = 41;
            this.labelControl9.Text = "Ruta Imagen";
            // 
            // layoutControlArticulos
            // 
            this.layoutControlArticulos.AppearanceTabPage.Header.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.layoutControlArticulos.AppearanceTabPage.Header.Options.UseFont = true;
            this.layoutControlArticulos.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem6});
            this.layoutControlArticulos.Location = new System.Drawing.Point(0, 0);
            this.layoutControlArticulos.Name = "layoutControlArticulos";
            this.layoutControlArticulos.OptionsItemText.TextToControlDistance = 4;
            this.layoutControlArticulos.Size = new System.Drawing.Size(862, 358);
            this.layoutControlArticulos.Text = "Articulos";
            this.layoutControlArticulos.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.groupControl3;
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(862, 358);
            this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem6.TextVisible = false;
            // 
            // groupControl3
            // 
            this.groupControl3.Controls.Add(this.grdComponentes);
            this.groupControl3.Location = new System.Drawing.Point(24, 46);
            this.groupControl3.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupControl3.Name = "groupControl3";
            this.groupControl3.ShowCaption = false;
            this.groupControl3.Size = new System.Drawing.Size(858, 354);
            this.groupControl3.TabIndex = 158;
            this.groupControl3.Text = "groupControl3";
            // 
            // grdComponentes
            // 
            this.grdComponentes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdComponentes.Location = new System.Drawing.Point(2, 2);
            this.grdComponentes.MainView = this.vwComponentes;
            this.grdComponentes.Name = "grdComponentes";
            this.grdComponentes.Size = new System.Drawing.Size(854, 350);
            this.grdComponentes.TabIndex = 15;
            this.grdComponentes.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.vwComponentes,
            this.gridView6});
            // 
            // vwComponentes
            // 
            this.vwComponentes.ColumnPanelRowHeight = 40;
            this.vwComponentes.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
            this.vwComponentes.GridControl = this.grdComponentes;
            this.vwComponentes.Name = "vwComponentes";
            this.vwComponentes.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.vwComponentes.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.vwComponentes.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.vwComponentes.OptionsView.EnableAppearanceEvenRow = true;
            this.vwComponentes.OptionsView.EnableAppearanceOddRow = true;
            this.vwComponentes.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.vwComponentes.OptionsView.ShowGroupPanel = false;
            this.vwComponentes.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.vwComponentes_CellValueChanged);
            this.vwComponentes.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.vwComponentes_CellValueChanging);
            this.vwComponentes.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.vwComponentes_ValidateRow);
            this.vwComponentes.KeyDown += new System.Windows.Forms.KeyEventHandler(this.vwComponentes_KeyDown);
            this.vwComponentes.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.vwComponentes_ValidatingEditor);
            // 
            // gridView6
            // 
            this.gridView6.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
            this.gridView6.GridControl = this.grdComponentes;
            this.gridView6.Name = "gridView6";
            this.gridView6.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView6.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView6.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridView6.OptionsBehavior.Editable = false;
            this.gridView6.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridView6.OptionsSelection.MultiSelect = true;
            this.gridView6.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.groupControl3);
            this.layoutControl1.Controls.Add(this.grdCompuestos);
            this.layoutControl1.Controls.Add(this.groupControl2);
            this.layoutControl1.Controls.Add(this.groupControl4);
            this.layoutControl1.Controls.Add(this.groupControl1);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 102);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(63, 59, 265, 350);
            this.layoutControl1.OptionsFocus.EnableAutoTabOrder = false;
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(906, 424);
            this.layoutControl1.TabIndex = 5;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // radialMenu1
            // 
            this.radialMenu1.Name = "radialMenu1";
            this.radialMenu1.Ribbon = this.ribbon;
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
            this.barDockControlTop.Size = new System.Drawing.Size(906, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 526);
            this.barDockControlBottom.Size = new System.Drawing.Size(906, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 526);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(906, 0);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 526);
            // 
            // bar2
            // 
            this.bar2.BarName = "Main menu";
            this.bar2.DockCol = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            this.bar2.Text = "Main menu";
            // 
            // txtDesperdicio
            // 
            this.txtDesperdicio.EditValue = "0";
            this.txtDesperdicio.Location = new System.Drawing.Point(444, 213);
            this.txtDesperdicio.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.txtDesperdicio.Name = "txtDesperdicio";
            this.txtDesperdicio.Properties.Appearance.Options.UseTextOptions = true;
            this.txtDesperdicio.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtDesperdicio.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtDesperdicio.Properties.Mask.EditMask = "n0";
            this.txtDesperdicio.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtDesperdicio.Properties.MaxLength = 2;
            this.txtDesperdicio.Size = new System.Drawing.Size(76, 20);
            this.txtDesperdicio.TabIndex = 271;
            this.txtDesperdicio.Visible = false;
            // 
            // labelControl75
            // 
            this.labelControl75.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl75.Location = new System.Drawing.Point(348, 215);
            this.labelControl75.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.labelControl75.Name = "labelControl75";
            this.labelControl75.Size = new System.Drawing.Size(88, 14);
            this.labelControl75.TabIndex = 270;
        }
    }
}
