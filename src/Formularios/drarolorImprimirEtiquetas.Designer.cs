namespace SELRAZO.Formularios
{
    partial class drarolorImprimirEtiquetas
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(drarolorImprimirEtiquetas));
            this.panel1 = new System.Windows.Forms.Panel();
            this.chkCostoCompleto = new System.Windows.Forms.CheckBox();
            this.txtTamañoLetraEmpresa = new DevExpress.XtraEditors.TextEdit();
            this.label15 = new System.Windows.Forms.Label();
            this.chkIncluirNombreEmpresa = new System.Windows.Forms.CheckBox();
            this.chkIncluirCosto = new System.Windows.Forms.CheckBox();
            this.txtAnchoCodigoBarra = new DevExpress.XtraEditors.TextEdit();
            this.label14 = new System.Windows.Forms.Label();
            this.txtEspacioEntreEtiqueta = new DevExpress.XtraEditors.TextEdit();
            this.label13 = new System.Windows.Forms.Label();
            this.txtTamañoLetraCodigo = new DevExpress.XtraEditors.TextEdit();
            this.label12 = new System.Windows.Forms.Label();
            this.txtTamañoLetraPrecio = new DevExpress.XtraEditors.TextEdit();
            this.label11 = new System.Windows.Forms.Label();
            this.txtDescripcion = new DevExpress.XtraEditors.TextEdit();
            this.label10 = new System.Windows.Forms.Label();
            this.txtNumeroImpresion = new DevExpress.XtraEditors.TextEdit();
            this.txtCodigoReferencia = new DevExpress.XtraEditors.TextEdit();
            this.label9 = new System.Windows.Forms.Label();
            this.btnImprimirProducto = new DevExpress.XtraEditors.SimpleButton();
            this.txtHasta = new DevExpress.XtraEditors.TextEdit();
            this.label7 = new System.Windows.Forms.Label();
            this.txtDesde = new DevExpress.XtraEditors.TextEdit();
            this.label8 = new System.Windows.Forms.Label();
            this.txtAltoEtiqueta = new DevExpress.XtraEditors.TextEdit();
            this.label6 = new System.Windows.Forms.Label();
            this.btnGuardarConfiguracion = new DevExpress.XtraEditors.SimpleButton();
            this.chkBordeEtiqueta = new System.Windows.Forms.CheckBox();
            this.txtEspacioAbajo = new DevExpress.XtraEditors.TextEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.txtEspacioArriba = new DevExpress.XtraEditors.TextEdit();
            this.label5 = new System.Windows.Forms.Label();
            this.chkTextoNegrita = new System.Windows.Forms.CheckBox();
            this.txtTamañoLetraDescripcion = new DevExpress.XtraEditors.TextEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.chkIncluirNombre = new System.Windows.Forms.CheckBox();
            this.chkIncluirPrecio = new System.Windows.Forms.CheckBox();
            this.chkIncluirCodigo = new System.Windows.Forms.CheckBox();
            this.txtAnchoEtiqueta = new DevExpress.XtraEditors.TextEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.txtCantidadColumnas = new DevExpress.XtraEditors.TextEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.btnImprimir = new DevExpress.XtraEditors.SimpleButton();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTamañoLetraEmpresa.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAnchoCodigoBarra.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEspacioEntreEtiqueta.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTamañoLetraCodigo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTamañoLetraPrecio.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescripcion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNumeroImpresion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCodigoReferencia.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHasta.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDesde.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAltoEtiqueta.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEspacioAbajo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEspacioArriba.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTamañoLetraDescripcion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAnchoEtiqueta.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCantidadColumnas.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.chkCostoCompleto);
            this.panel1.Controls.Add(this.txtTamañoLetraEmpresa);
            this.panel1.Controls.Add(this.label15);
            this.panel1.Controls.Add(this.chkIncluirNombreEmpresa);
            this.panel1.Controls.Add(this.chkIncluirCosto);
            this.panel1.Controls.Add(this.txtAnchoCodigoBarra);
            this.panel1.Controls.Add(this.label14);
            this.panel1.Controls.Add(this.txtEspacioEntreEtiqueta);
            this.panel1.Controls.Add(this.label13);
            this.panel1.Controls.Add(this.txtTamañoLetraCodigo);
            this.panel1.Controls.Add(this.label12);
            this.panel1.Controls.Add(this.txtTamañoLetraPrecio);
            this.panel1.Controls.Add(this.label11);
            this.panel1.Controls.Add(this.txtDescripcion);
            this.panel1.Controls.Add(this.label10);
            this.panel1.Controls.Add(this.txtNumeroImpresion);
            this.panel1.Controls.Add(this.txtCodigoReferencia);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.btnImprimirProducto);
            this.panel1.Controls.Add(this.txtHasta);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.txtDesde);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.txtAltoEtiqueta);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.btnGuardarConfiguracion);
            this.panel1.Controls.Add(this.chkBordeEtiqueta);
            this.panel1.Controls.Add(this.txtEspacioAbajo);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.txtEspacioArriba);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.chkTextoNegrita);
            this.panel1.Controls.Add(this.txtTamañoLetraDescripcion);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.chkIncluirNombre);
            this.panel1.Controls.Add(this.chkIncluirPrecio);
            this.panel1.Controls.Add(this.chkIncluirCodigo);
            this.panel1.Controls.Add(this.txtAnchoEtiqueta);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.txtCantidadColumnas);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.btnImprimir);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(603, 286);
            this.panel1.TabIndex = 1;
            // 
            // chkCostoCompleto
            // 
            this.chkCostoCompleto.AutoSize = true;
            this.chkCostoCompleto.Location = new System.Drawing.Point(468, 57);
            this.chkCostoCompleto.Name = "chkCostoCompleto";
            this.chkCostoCompleto.Size = new System.Drawing.Size(99, 17);
            this.chkCostoCompleto.TabIndex = 44;
            this.chkCostoCompleto.Text = "Costo completo";
            this.chkCostoCompleto.UseVisualStyleBackColor = true;
            // 
            // txtTamañoLetraEmpresa
            // 
            this.txtTamañoLetraEmpresa.EditValue = "12";
            this.txtTamañoLetraEmpresa.Location = new System.Drawing.Point(307, 82);
            this.txtTamañoLetraEmpresa.Name = "txtTamañoLetraEmpresa";
            this.txtTamañoLetraEmpresa.Properties.Appearance.Options.UseTextOptions = true;
            this.txtTamañoLetraEmpresa.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtTamañoLetraEmpresa.Properties.DisplayFormat.FormatString = "n0";
            this.txtTamañoLetraEmpresa.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtTamañoLetraEmpresa.Properties.EditFormat.FormatString = "n0";
            this.txtTamañoLetraEmpresa.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtTamañoLetraEmpresa.Properties.Mask.EditMask = "n0";
            this.txtTamañoLetraEmpresa.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtTamañoLetraEmpresa.Size = new System.Drawing.Size(36, 20);
            this.txtTamañoLetraEmpresa.TabIndex = 43;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(175, 85);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(112, 13);
            this.label15.TabIndex = 42;
            this.label15.Text = "Tamaño letra empresa";
            // 
            // chkIncluirNombreEmpresa
            // 
            this.chkIncluirNombreEmpresa.AutoSize = true;
            this.chkIncluirNombreEmpresa.Checked = true;
            this.chkIncluirNombreEmpresa.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkIncluirNombreEmpresa.Location = new System.Drawing.Point(366, 83);
            this.chkIncluirNombreEmpresa.Name = "chkIncluirNombreEmpresa";
            this.chkIncluirNombreEmpresa.Size = new System.Drawing.Size(106, 17);
            this.chkIncluirNombreEmpresa.TabIndex = 41;
            this.chkIncluirNombreEmpresa.Text = "Nombre empresa";
            this.chkIncluirNombreEmpresa.UseVisualStyleBackColor = true;
            // 
            // chkIncluirCosto
            // 
            this.chkIncluirCosto.AutoSize = true;
            this.chkIncluirCosto.Location = new System.Drawing.Point(366, 110);
            this.chkIncluirCosto.Name = "chkIncluirCosto";
            this.chkIncluirCosto.Size = new System.Drawing.Size(53, 17);
            this.chkIncluirCosto.TabIndex = 40;
            this.chkIncluirCosto.Text = "Costo";
            this.chkIncluirCosto.UseVisualStyleBackColor = true;
            // 
            // txtAnchoCodigoBarra
            // 
            this.txtAnchoCodigoBarra.EditValue = "40";
            this.txtAnchoCodigoBarra.Location = new System.Drawing.Point(307, 108);
            this.txtAnchoCodigoBarra.Name = "txtAnchoCodigoBarra";
            this.txtAnchoCodigoBarra.Properties.Appearance.Options.UseTextOptions = true;
            this.txtAnchoCodigoBarra.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtAnchoCodigoBarra.Properties.DisplayFormat.FormatString = "n0";
            this.txtAnchoCodigoBarra.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtAnchoCodigoBarra.Properties.EditFormat.FormatString = "n0";
            this.txtAnchoCodigoBarra.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtAnchoCodigoBarra.Properties.Mask.EditMask = "n0";
            this.txtAnchoCodigoBarra.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtAnchoCodigoBarra.Size = new System.Drawing.Size(36, 20);
            this.txtAnchoCodigoBarra.TabIndex = 39;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(176, 111);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(100, 13);
            this.label14.TabIndex = 38;
            this.label14.Text = "Ancho codigo barra";
            // 
            // txtEspacioEntreEtiqueta
            // 
            this.txtEspacioEntreEtiqueta.EditValue = "11";
            this.txtEspacioEntreEtiqueta.Location = new System.Drawing.Point(126, 130);
            this.txtEspacioEntreEtiqueta.Name = "txtEspacioEntreEtiqueta";
            this.txtEspacioEntreEtiqueta.Properties.Appearance.Options.UseTextOptions = true;
            this.txtEspacioEntreEtiqueta.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtEspacioEntreEtiqueta.Properties.DisplayFormat.FormatString = "n0";
            this.txtEspacioEntreEtiqueta.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtEspacioEntreEtiqueta.Properties.EditFormat.FormatString = "n0";
            this.txtEspacioEntreEtiqueta.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtEspacioEntreEtiqueta.Properties.Mask.EditMask = "n0";
            this.txtEspacioEntreEtiqueta.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtEspacioEntreEtiqueta.Size = new System.Drawing.Size(36, 20);
            this.txtEspacioEntreEtiqueta.TabIndex = 37;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(3, 133);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(118, 13);
            this.label13.TabIndex = 36;
            this.label13.Text = "Espacio entre etiquetas";
            // 
            // txtTamañoLetraCodigo
            // 
            this.txtTamañoLetraCodigo.EditValue = "12";
            this.txtTamañoLetraCodigo.Location = new System.Drawing.Point(307, 56);
            this.txtTamañoLetraCodigo.Name = "txtTamañoLetraCodigo";
            this.txtTamañoLetraCodigo.Properties.Appearance.Options.UseTextOptions = true;
            this.txtTamañoLetraCodigo.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtTamañoLetraCodigo.Properties.DisplayFormat.FormatString = "n0";
            this.txtTamañoLetraCodigo.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtTamañoLetraCodigo.Properties.EditFormat.FormatString = "n0";
            this.txtTamañoLetraCodigo.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtTamañoLetraCodigo.Properties.Mask.EditMask = "n0";
            this.txtTamañoLetraCodigo.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtTamañoLetraCodigo.Size = new System.Drawing.Size(36, 20);
            this.txtTamañoLetraCodigo.TabIndex = 35;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(175, 59);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(104, 13);
            this.label12.TabIndex = 34;
            this.label12.Text = "Tamaño letra codigo";
            // 
            // txtTamañoLetraPrecio
            // 
            this.txtTamañoLetraPrecio.EditValue = "14";
            this.txtTamañoLetraPrecio.Location = new System.Drawing.Point(307, 30);
            this.txtTamañoLetraPrecio.Name = "txtTamañoLetraPrecio";
            this.txtTamañoLetraPrecio.Properties.Appearance.Options.UseTextOptions = true;
            this.txtTamañoLetraPrecio.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtTamañoLetraPrecio.Properties.DisplayFormat.FormatString = "n0";
            this.txtTamañoLetraPrecio.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtTamañoLetraPrecio.Properties.EditFormat.FormatString = "n0";
            this.txtTamañoLetraPrecio.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtTamañoLetraPrecio.Properties.Mask.EditMask = "n0";
            this.txtTamañoLetraPrecio.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtTamañoLetraPrecio.Size = new System.Drawing.Size(36, 20);
            this.txtTamañoLetraPrecio.TabIndex = 33;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(175, 34);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(101, 13);
            this.label11.TabIndex = 32;
            this.label11.Text = "Tamaño letra precio";
            // 
            // txtDescripcion
            // 
            this.txtDescripcion.Location = new System.Drawing.Point(172, 174);
            this.txtDescripcion.Name = "txtDescripcion";
            this.txtDescripcion.Properties.MaxLength = 500;
            this.txtDescripcion.Properties.ReadOnly = true;
            this.txtDescripcion.Size = new System.Drawing.Size(421, 20);
            this.txtDescripcion.TabIndex = 31;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(332, 212);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(106, 13);
            this.label10.TabIndex = 30;
            this.label10.Text = "Numero de impresión";
            // 
            // txtNumeroImpresion
            // 
            this.txtNumeroImpresion.EditValue = "1";
            this.txtNumeroImpresion.Location = new System.Drawing.Point(444, 209);
            this.txtNumeroImpresion.Name = "txtNumeroImpresion";
            this.txtNumeroImpresion.Properties.Appearance.Options.UseTextOptions = true;
            this.txtNumeroImpresion.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtNumeroImpresion.Properties.DisplayFormat.FormatString = "n0";
            this.txtNumeroImpresion.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtNumeroImpresion.Properties.EditFormat.FormatString = "n0";
            this.txtNumeroImpresion.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtNumeroImpresion.Properties.Mask.EditMask = "n0";
            this.txtNumeroImpresion.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtNumeroImpresion.Size = new System.Drawing.Size(57, 20);
            this.txtNumeroImpresion.TabIndex = 29;
            // 
            // txtCodigoReferencia
            // 
            this.txtCodigoReferencia.EditValue = "";
            this.txtCodigoReferencia.Location = new System.Drawing.Point(76, 174);
            this.txtCodigoReferencia.Name = "txtCodigoReferencia";
            this.txtCodigoReferencia.Size = new System.Drawing.Size(92, 20);
            this.txtCodigoReferencia.TabIndex = 28;
            this.txtCodigoReferencia.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCodigoReferencia_KeyDown);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(7, 178);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(65, 13);
            this.label9.TabIndex = 27;
            this.label9.Text = "Codigo Prod";
            // 
            // btnImprimirProducto
            // 
            this.btnImprimirProducto.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.btnImprimirProducto.Image = ((System.Drawing.Image)(resources.GetObject("btnImprimirProducto.Image")));
            this.btnImprimirProducto.Location = new System.Drawing.Point(335, 235);
            this.btnImprimirProducto.Name = "btnImprimirProducto";
            this.btnImprimirProducto.Size = new System.Drawing.Size(147, 37);
            this.btnImprimirProducto.TabIndex = 26;
            this.btnImprimirProducto.Text = "Imprimir producto";
            this.btnImprimirProducto.Click += new System.EventHandler(this.btnImprimirProducto_Click);
            // 
            // txtHasta
            // 
            this.txtHasta.EditValue = "";
            this.txtHasta.Location = new System.Drawing.Point(56, 256);
            this.txtHasta.Name = "txtHasta";
            this.txtHasta.Size = new System.Drawing.Size(106, 20);
            this.txtHasta.TabIndex = 25;
            this.txtHasta.Visible = false;
            this.txtHasta.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtHasta_KeyDown);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 259);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(35, 13);
            this.label7.TabIndex = 24;
            this.label7.Text = "Hasta";
            this.label7.Visible = false;
            // 
            // txtDesde
            // 
            this.txtDesde.EditValue = "";
            this.txtDesde.Location = new System.Drawing.Point(56, 231);
            this.txtDesde.Name = "txtDesde";
            this.txtDesde.Size = new System.Drawing.Size(106, 20);
            this.txtDesde.TabIndex = 23;
            this.txtDesde.Visible = false;
            this.txtDesde.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDesde_KeyDown);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(12, 234);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(38, 13);
            this.label8.TabIndex = 22;
            this.label8.Text = "Desde";
            this.label8.Visible = false;
            // 
            // txtAltoEtiqueta
            // 
            this.txtAltoEtiqueta.EditValue = "160";
            this.txtAltoEtiqueta.Location = new System.Drawing.Point(126, 56);
            this.txtAltoEtiqueta.Name = "txtAltoEtiqueta";
            this.txtAltoEtiqueta.Properties.Appearance.Options.UseTextOptions = true;
            this.txtAltoEtiqueta.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtAltoEtiqueta.Properties.DisplayFormat.FormatString = "n0";
            this.txtAltoEtiqueta.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtAltoEtiqueta.Properties.EditFormat.FormatString = "n0";
            this.txtAltoEtiqueta.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtAltoEtiqueta.Properties.Mask.EditMask = "n0";
            this.txtAltoEtiqueta.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtAltoEtiqueta.Size = new System.Drawing.Size(36, 20);
            this.txtAltoEtiqueta.TabIndex = 21;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(3, 59);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(66, 13);
            this.label6.TabIndex = 20;
            this.label6.Text = "Alto etiqueta";
            // 
            // btnGuardarConfiguracion
            // 
            this.btnGuardarConfiguracion.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.btnGuardarConfiguracion.Image = ((System.Drawing.Image)(resources.GetObject("btnGuardarConfiguracion.Image")));
            this.btnGuardarConfiguracion.Location = new System.Drawing.Point(444, 111);
            this.btnGuardarConfiguracion.Name = "btnGuardarConfiguracion";
            this.btnGuardarConfiguracion.Size = new System.Drawing.Size(147, 37);
            this.btnGuardarConfiguracion.TabIndex = 19;
            this.btnGuardarConfiguracion.Text = "Guardar configuración";
            this.btnGuardarConfiguracion.Click += new System.EventHandler(this.btnGuardarConfiguracion_Click);
            // 
            // chkBordeEtiqueta
            // 
            this.chkBordeEtiqueta.AutoSize = true;
            this.chkBordeEtiqueta.Location = new System.Drawing.Point(468, 34);
            this.chkBordeEtiqueta.Name = "chkBordeEtiqueta";
            this.chkBordeEtiqueta.Size = new System.Drawing.Size(95, 17);
            this.chkBordeEtiqueta.TabIndex = 18;
            this.chkBordeEtiqueta.Text = "Borde etiqueta";
            this.chkBordeEtiqueta.UseVisualStyleBackColor = true;
            // 
            // txtEspacioAbajo
            // 
            this.txtEspacioAbajo.EditValue = "0";
            this.txtEspacioAbajo.Location = new System.Drawing.Point(126, 105);
            this.txtEspacioAbajo.Name = "txtEspacioAbajo";
            this.txtEspacioAbajo.Properties.Appearance.Options.UseTextOptions = true;
            this.txtEspacioAbajo.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtEspacioAbajo.Properties.DisplayFormat.FormatString = "n0";
            this.txtEspacioAbajo.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtEspacioAbajo.Properties.EditFormat.FormatString = "n0";
            this.txtEspacioAbajo.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtEspacioAbajo.Properties.Mask.EditMask = "n0";
            this.txtEspacioAbajo.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtEspacioAbajo.Size = new System.Drawing.Size(36, 20);
            this.txtEspacioAbajo.TabIndex = 17;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 108);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(74, 13);
            this.label3.TabIndex = 16;
            this.label3.Text = "Espacio abajo";
            // 
            // txtEspacioArriba
            // 
            this.txtEspacioArriba.EditValue = "0";
            this.txtEspacioArriba.Location = new System.Drawing.Point(126, 80);
            this.txtEspacioArriba.Name = "txtEspacioArriba";
            this.txtEspacioArriba.Properties.Appearance.Options.UseTextOptions = true;
            this.txtEspacioArriba.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtEspacioArriba.Properties.DisplayFormat.FormatString = "n0";
            this.txtEspacioArriba.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtEspacioArriba.Properties.EditFormat.FormatString = "n0";
            this.txtEspacioArriba.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtEspacioArriba.Properties.Mask.EditMask = "n0";
            this.txtEspacioArriba.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtEspacioArriba.Size = new System.Drawing.Size(36, 20);
            this.txtEspacioArriba.TabIndex = 15;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(3, 83);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(74, 13);
            this.label5.TabIndex = 14;
            this.label5.Text = "Espacio arriba";
            // 
            // chkTextoNegrita
            // 
            this.chkTextoNegrita.AutoSize = true;
            this.chkTextoNegrita.Location = new System.Drawing.Point(468, 8);
            this.chkTextoNegrita.Name = "chkTextoNegrita";
            this.chkTextoNegrita.Size = new System.Drawing.Size(103, 17);
            this.chkTextoNegrita.TabIndex = 13;
            this.chkTextoNegrita.Text = "Texto en negrita";
            this.chkTextoNegrita.UseVisualStyleBackColor = true;
            // 
            // txtTamañoLetraDescripcion
            // 
            this.txtTamañoLetraDescripcion.EditValue = "14";
            this.txtTamañoLetraDescripcion.Location = new System.Drawing.Point(307, 6);
            this.txtTamañoLetraDescripcion.Name = "txtTamañoLetraDescripcion";
            this.txtTamañoLetraDescripcion.Properties.Appearance.Options.UseTextOptions = true;
            this.txtTamañoLetraDescripcion.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtTamañoLetraDescripcion.Properties.DisplayFormat.FormatString = "n0";
            this.txtTamañoLetraDescripcion.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtTamañoLetraDescripcion.Properties.EditFormat.FormatString = "n0";
            this.txtTamañoLetraDescripcion.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtTamañoLetraDescripcion.Properties.Mask.EditMask = "n0";
            this.txtTamañoLetraDescripcion.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtTamañoLetraDescripcion.Size = new System.Drawing.Size(36, 20);
            this.txtTamañoLetraDescripcion.TabIndex = 12;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(175, 9);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(126, 13);
            this.label4.TabIndex = 11;
            this.label4.Text = "Tamaño letra descripción";
            // 
            // chkIncluirNombre
            // 
            this.chkIncluirNombre.AutoSize = true;
            this.chkIncluirNombre.Checked = true;
            this.chkIncluirNombre.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkIncluirNombre.Location = new System.Drawing.Point(366, 9);
            this.chkIncluirNombre.Name = "chkIncluirNombre";
            this.chkIncluirNombre.Size = new System.Drawing.Size(82, 17);
            this.chkIncluirNombre.TabIndex = 10;
            this.chkIncluirNombre.Text = "Descripción";
            this.chkIncluirNombre.UseVisualStyleBackColor = true;
            // 
            // chkIncluirPrecio
            // 
            this.chkIncluirPrecio.AutoSize = true;
            this.chkIncluirPrecio.Checked = true;
            this.chkIncluirPrecio.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkIncluirPrecio.Location = new System.Drawing.Point(366, 32);
            this.chkIncluirPrecio.Name = "chkIncluirPrecio";
            this.chkIncluirPrecio.Size = new System.Drawing.Size(56, 17);
            this.chkIncluirPrecio.TabIndex = 9;
            this.chkIncluirPrecio.Text = "Precio";
            this.chkIncluirPrecio.UseVisualStyleBackColor = true;
            // 
            // chkIncluirCodigo
            // 
            this.chkIncluirCodigo.AutoSize = true;
            this.chkIncluirCodigo.Checked = true;
            this.chkIncluirCodigo.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkIncluirCodigo.Location = new System.Drawing.Point(366, 58);
            this.chkIncluirCodigo.Name = "chkIncluirCodigo";
            this.chkIncluirCodigo.Size = new System.Drawing.Size(59, 17);
            this.chkIncluirCodigo.TabIndex = 8;
            this.chkIncluirCodigo.Text = "Codigo";
            this.chkIncluirCodigo.UseVisualStyleBackColor = true;
            // 
            // txtAnchoEtiqueta
            // 
            this.txtAnchoEtiqueta.EditValue = "605";
            this.txtAnchoEtiqueta.Location = new System.Drawing.Point(126, 30);
            this.txtAnchoEtiqueta.Name = "txtAnchoEtiqueta";
            this.txtAnchoEtiqueta.Properties.Appearance.Options.UseTextOptions = true;
            this.txtAnchoEtiqueta.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtAnchoEtiqueta.Properties.DisplayFormat.FormatString = "n0";
            this.txtAnchoEtiqueta.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtAnchoEtiqueta.Properties.EditFormat.FormatString = "n0";
            this.txtAnchoEtiqueta.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtAnchoEtiqueta.Properties.Mask.EditMask = "n0";
            this.txtAnchoEtiqueta.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtAnchoEtiqueta.Size = new System.Drawing.Size(36, 20);
            this.txtAnchoEtiqueta.TabIndex = 5;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 33);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(79, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Ancho etiqueta";
            // 
            // txtCantidadColumnas
            // 
            this.txtCantidadColumnas.EditValue = "3";
            this.txtCantidadColumnas.Location = new System.Drawing.Point(126, 6);
            this.txtCantidadColumnas.Name = "txtCantidadColumnas";
            this.txtCantidadColumnas.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCantidadColumnas.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtCantidadColumnas.Properties.DisplayFormat.FormatString = "n0";
            this.txtCantidadColumnas.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCantidadColumnas.Properties.EditFormat.FormatString = "n0";
            this.txtCantidadColumnas.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCantidadColumnas.Properties.Mask.EditMask = "n0";
            this.txtCantidadColumnas.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtCantidadColumnas.Size = new System.Drawing.Size(36, 20);
            this.txtCantidadColumnas.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(97, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Cantidad columnas";
            // 
            // btnImprimir
            // 
            this.btnImprimir.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.btnImprimir.Image = ((System.Drawing.Image)(resources.GetObject("btnImprimir.Image")));
            this.btnImprimir.Location = new System.Drawing.Point(172, 235);
            this.btnImprimir.Name = "btnImprimir";
            this.btnImprimir.Size = new System.Drawing.Size(123, 37);
            this.btnImprimir.TabIndex = 0;
            this.btnImprimir.Text = "Imprimir rango";
            this.btnImprimir.Visible = false;
            this.btnImprimir.Click += new System.EventHandler(this.btnImprimi_Click);
            // 
            // drarolorImprimirEtiquetas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(603, 286);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "drarolorImprimirEtiquetas";
            this.Tag = "drarolorImprimirEtiquetas";
            this.Text = "Imprimir";
            this.Load += new System.EventHandler(this.drarolorImprimirEtiquetas_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTamañoLetraEmpresa.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAnchoCodigoBarra.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEspacioEntreEtiqueta.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTamañoLetraCodigo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTamañoLetraPrecio.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescripcion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNumeroImpresion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCodigoReferencia.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHasta.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDesde.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAltoEtiqueta.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEspacioAbajo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEspacioArriba.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTamañoLetraDescripcion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAnchoEtiqueta.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCantidadColumnas.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraEditors.SimpleButton btnImprimir;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.TextEdit txtCantidadColumnas;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.TextEdit txtAnchoEtiqueta;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox chkIncluirNombre;
        private System.Windows.Forms.CheckBox chkIncluirPrecio;
        private System.Windows.Forms.CheckBox chkIncluirCodigo;
        private DevExpress.XtraEditors.TextEdit txtTamañoLetraDescripcion;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox chkTextoNegrita;
        private DevExpress.XtraEditors.TextEdit txtEspacioArriba;
        private System.Windows.Forms.Label label5;
        private DevExpress.XtraEditors.TextEdit txtEspacioAbajo;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox chkBordeEtiqueta;
        private DevExpress.XtraEditors.SimpleButton btnGuardarConfiguracion;
        private DevExpress.XtraEditors.TextEdit txtAltoEtiqueta;
        private System.Windows.Forms.Label label6;
        private DevExpress.XtraEditors.TextEdit txtHasta;
        private System.Windows.Forms.Label label7;
        private DevExpress.XtraEditors.TextEdit txtDesde;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label10;
        private DevExpress.XtraEditors.TextEdit txtNumeroImpresion;
        private DevExpress.XtraEditors.TextEdit txtCodigoReferencia;
        private System.Windows.Forms.Label label9;
        private DevExpress.XtraEditors.SimpleButton btnImprimirProducto;
        private DevExpress.XtraEditors.TextEdit txtDescripcion;
        private DevExpress.XtraEditors.TextEdit txtTamañoLetraCodigo;
        private System.Windows.Forms.Label label12;
        private DevExpress.XtraEditors.TextEdit txtTamañoLetraPrecio;
        private System.Windows.Forms.Label label11;
        private DevExpress.XtraEditors.TextEdit txtEspacioEntreEtiqueta;
        private System.Windows.Forms.Label label13;
        private DevExpress.XtraEditors.TextEdit txtAnchoCodigoBarra;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.CheckBox chkIncluirCosto;
        private DevExpress.XtraEditors.TextEdit txtTamañoLetraEmpresa;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.CheckBox chkIncluirNombreEmpresa;
        private System.Windows.Forms.CheckBox chkCostoCompleto;
    }
}
