namespace SELRAZO.Formularios
{
    partial class drarolorFormasPagoPosBarDetalleP
    {
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.Button btnBillete20mil;
        private System.Windows.Forms.Button btnTotal;
        private System.Windows.Forms.Button btnLimpiarValor;
        private System.Windows.Forms.Button btnMoneda50;
        private System.Windows.Forms.Button btnMoneda100;
        private System.Windows.Forms.Button btnMoneda200;
        private System.Windows.Forms.Button btnMoneda500;
        private System.Windows.Forms.Button btnMoneda1000;
        private System.Windows.Forms.Button btnBillete1mil;
        private System.Windows.Forms.Button btnBillete2mil;
        private System.Windows.Forms.Button btnBillete5mil;
        private System.Windows.Forms.Button btnBillete10mil;
        private System.Windows.Forms.Button btnBillete100mil;
        private System.Windows.Forms.Button btnBillete50mil;
        private System.Windows.Forms.Button btnFinalizar;
        private System.Windows.Forms.Button btnCancelar;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblCambioDebe;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lblPropina;
        private System.Windows.Forms.Button btnAgregarPropina;
        private System.Windows.Forms.Button btnQuitarPropina;
        private System.Windows.Forms.Button btnModificarPropinaPorcentaje;
        private System.Windows.Forms.DataGridView grdDetalle;
        private System.Windows.Forms.Button btnPropinaValor;
        public DevExpress.XtraEditors.TextEdit txtTotalCambio;
        public DevExpress.XtraEditors.TextEdit txtTotalPagado;
        public DevExpress.XtraEditors.TextEdit txtTotalFactura;
        public DevExpress.XtraEditors.TextEdit txtTotalImpoconsumo;
        public DevExpress.XtraEditors.TextEdit txtValorIVA;
        public DevExpress.XtraEditors.TextEdit txtTotalDescuento;
        public DevExpress.XtraEditors.TextEdit txtTotalPropina;
        public DevExpress.XtraEditors.TextEdit txtPorcentajePropina;
        private System.Windows.Forms.Button btnValidarPagosQR;
        private DevExpress.XtraEditors.LabelControl lblTipoFactura;

        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(drarolorFormasPagoPosBarDetalleP));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.grdDetalle = new System.Windows.Forms.DataGridView();
            this.lblTipoFactura = new DevExpress.XtraEditors.LabelControl();
            this.btnValidarPagosQR = new System.Windows.Forms.Button();
            this.txtTotalCambio = new DevExpress.XtraEditors.TextEdit();
            this.txtTotalPagado = new DevExpress.XtraEditors.TextEdit();
            this.txtTotalFactura = new DevExpress.XtraEditors.TextEdit();
            this.txtTotalImpoconsumo = new DevExpress.XtraEditors.TextEdit();
            this.txtValorIVA = new DevExpress.XtraEditors.TextEdit();
            this.txtTotalDescuento = new DevExpress.XtraEditors.TextEdit();
            this.txtTotalPropina = new DevExpress.XtraEditors.TextEdit();
            this.txtPorcentajePropina = new DevExpress.XtraEditors.TextEdit();
            this.btnPropinaValor = new System.Windows.Forms.Button();
            this.btnQuitarPropina = new System.Windows.Forms.Button();
            this.btnModificarPropinaPorcentaje = new System.Windows.Forms.Button();
            this.btnAgregarPropina = new System.Windows.Forms.Button();
            this.lblPropina = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblCambioDebe = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnCancelar = new System.Windows.Forms.Button();
            this.btnFinalizar = new System.Windows.Forms.Button();
            this.btnBillete20mil = new System.Windows.Forms.Button();
            this.btnTotal = new System.Windows.Forms.Button();
            this.btnLimpiarValor = new System.Windows.Forms.Button();
            this.btnMoneda50 = new System.Windows.Forms.Button();
            this.btnMoneda100 = new System.Windows.Forms.Button();
            this.btnMoneda200 = new System.Windows.Forms.Button();
            this.btnMoneda500 = new System.Windows.Forms.Button();
            this.btnMoneda1000 = new System.Windows.Forms.Button();
            this.btnBillete1mil = new System.Windows.Forms.Button();
            this.btnBillete2mil = new System.Windows.Forms.Button();
            this.btnBillete5mil = new System.Windows.Forms.Button();
            this.btnBillete10mil = new System.Windows.Forms.Button();
            this.btnBillete100mil = new System.Windows.Forms.Button();
            this.btnBillete50mil = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetalle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalCambio.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalPagado.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalFactura.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalImpoconsumo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtValorIVA.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalDescuento.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalPropina.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPorcentajePropina.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackColor = System.Drawing.Color.DarkGray;
            this.splitContainer1.Panel2.Controls.Add(this.btnBillete20mil);
            this.splitContainer1.Panel2.Controls.Add(this.btnTotal);
            this.splitContainer1.Panel2.Controls.Add(this.btnLimpiarValor);
            this.splitContainer1.Panel2.Controls.Add(this.btnMoneda50);
            this.splitContainer1.Panel2.Controls.Add(this.btnMoneda100);
            this.splitContainer1.Panel2.Controls.Add(this.btnMoneda200);
            this.splitContainer1.Panel2.Controls.Add(this.btnMoneda500);
            this.splitContainer1.Panel2.Controls.Add(this.btnMoneda1000);
            this.splitContainer1.Panel2.Controls.Add(this.btnBillete1mil);
            this.splitContainer1.Panel2.Controls.Add(this.btnBillete2mil);
            this.splitContainer1.Panel2.Controls.Add(this.btnBillete5mil);
            this.splitContainer1.Panel2.Controls.Add(this.btnBillete10mil);
            this.splitContainer1.Panel2.Controls.Add(this.btnBillete100mil);
            this.splitContainer1.Panel2.Controls.Add(this.btnBillete50mil);
            this.splitContainer1.Size = new System.Drawing.Size(961, 515);
            this.splitContainer1.SplitterDistance = 719;
            this.splitContainer1.TabIndex = 0;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.grdDetalle);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.lblTipoFactura);
            this.splitContainer2.Panel2.Controls.Add(this.btnValidarPagosQR);
            this.splitContainer2.Panel2.Controls.Add(this.txtTotalCambio);
            this.splitContainer2.Panel2.Controls.Add(this.txtTotalPagado);
            this.splitContainer2.Panel2.Controls.Add(this.txtTotalFactura);
            this.splitContainer2.Panel2.Controls.Add(this.txtTotalImpoconsumo);
            this.splitContainer2.Panel2.Controls.Add(this.txtValorIVA);
            this.splitContainer2.Panel2.Controls.Add(this.txtTotalDescuento);
            this.splitContainer2.Panel2.Controls.Add(this.txtTotalPropina);
            this.splitContainer2.Panel2.Controls.Add(this.txtPorcentajePropina);
            this.splitContainer2.Panel2.Controls.Add(this.btnPropinaValor);
            this.splitContainer2.Panel2.Controls.Add(this.btnQuitarPropina);
            this.splitContainer2.Panel2.Controls.Add(this.btnModificarPropinaPorcentaje);
            this.splitContainer2.Panel2.Controls.Add(this.btnAgregarPropina);
            this.splitContainer2.Panel2.Controls.Add(this.lblPropina);
            this.splitContainer2.Panel2.Controls.Add(this.label6);
            this.splitContainer2.Panel2.Controls.Add(this.label5);
            this.splitContainer2.Panel2.Controls.Add(this.label4);
            this.splitContainer2.Panel2.Controls.Add(this.lblCambioDebe);
            this.splitContainer2.Panel2.Controls.Add(this.label2);
            this.splitContainer2.Panel2.Controls.Add(this.label1);
            this.splitContainer2.Panel2.Controls.Add(this.btnCancelar);
            this.splitContainer2.Panel2.Controls.Add(this.btnFinalizar);
            this.splitContainer2.Size = new System.Drawing.Size(719, 515);
            this.splitContainer2.SplitterDistance = 286;
            this.splitContainer2.TabIndex = 0;
            // 
            // grdDetalle
            // 
            this.grdDetalle.AllowUserToAddRows = false;
            this.grdDetalle.BackgroundColor = System.Drawing.Color.White;
            this.grdDetalle.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.grdDetalle.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdDetalle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdDetalle.GridColor = System.Drawing.SystemColors.ActiveCaption;
            this.grdDetalle.Location = new System.Drawing.Point(0, 0);
            this.grdDetalle.Name = "grdDetalle";
            this.grdDetalle.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.grdDetalle.RowHeadersVisible = false;
            this.grdDetalle.RowHeadersWidth = 50;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grdDetalle.RowsDefaultCellStyle = dataGridViewCellStyle1;
            this.grdDetalle.RowTemplate.Height = 40;
            this.grdDetalle.Size = new System.Drawing.Size(719, 286);
            this.grdDetalle.TabIndex = 1;
            this.grdDetalle.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdDetalle_CellClick);
            this.grdDetalle.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdDetalle_CellValueChanged);
            // 
            // lblTipoFactura
            // 
            this.lblTipoFactura.Appearance.BackColor = System.Drawing.Color.LightSlateGray;
            this.lblTipoFactura.Appearance.BackColor2 = System.Drawing.Color.Black;
            this.lblTipoFactura.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTipoFactura.Appearance.ForeColor = System.Drawing.Color.White;
            this.lblTipoFactura.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lblTipoFactura.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lblTipoFactura.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTipoFactura.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.BottomCenter;
            this.lblTipoFactura.Location = new System.Drawing.Point(0, 0);
            this.lblTipoFactura.Margin = new System.Windows.Forms.Padding(1);
            this.lblTipoFactura.Name = "lblTipoFactura";
            this.lblTipoFactura.Size = new System.Drawing.Size(719, 27);
            this.lblTipoFactura.TabIndex = 175;
            this.lblTipoFactura.Text = "FACTURACIÓN POS";
            // 
            // btnValidarPagosQR
            // 
            this.btnValidarPagosQR.BackColor = System.Drawing.Color.Transparent;
            this.btnValidarPagosQR.FlatAppearance.BorderSize = 0;
            this.btnValidarPagosQR.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnValidarPagosQR.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnValidarPagosQR.ForeColor = System.Drawing.Color.Transparent;
            this.btnValidarPagosQR.Image = global::SELRAZO.Properties.Resources.imagenqr;
            this.btnValidarPagosQR.Location = new System.Drawing.Point(355, 6);
            this.btnValidarPagosQR.Margin = new System.Windows.Forms.Padding(2);
            this.btnValidarPagosQR.Name = "btnValidarPagosQR";
            this.btnValidarPagosQR.Size = new System.Drawing.Size(62, 49);
            this.btnValidarPagosQR.TabIndex = 59;
            this.btnValidarPagosQR.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnValidarPagosQR.UseVisualStyleBackColor = false;
            this.btnValidarPagosQR.Visible = false;
            this.btnValidarPagosQR.Click += new System.EventHandler(this.btnValidarPagosQR_Click);
            // 
            // txtTotalCambio
            // 
            this.txtTotalCambio.EditValue = "0";
            this.txtTotalCambio.Location = new System.Drawing.Point(493, 124);
            this.txtTotalCambio.Name = "txtTotalCambio";
            this.txtTotalCambio.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalCambio.Properties.Appearance.ForeColor = System.Drawing.Color.Green;
            this.txtTotalCambio.Properties.Appearance.Options.UseFont = true;
            this.txtTotalCambio.Properties.Appearance.Options.UseForeColor = true;
            this.txtTotalCambio.Properties.Appearance.Options.UseTextOptions = true;
            this.txtTotalCambio.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtTotalCambio.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.txtTotalCambio.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTotalCambio.Properties.Mask.EditMask = "c0";
            this.txtTotalCambio.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtTotalCambio.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtTotalCambio.Properties.ReadOnly = true;
            this.txtTotalCambio.Size = new System.Drawing.Size(215, 36);
            this.txtTotalCambio.TabIndex = 58;
            // 
            // txtTotalPagado
            // 
            this.txtTotalPagado.EditValue = "0";
            this.txtTotalPagado.Location = new System.Drawing.Point(493, 86);
            this.txtTotalPagado.Name = "txtTotalPagado";
            this.txtTotalPagado.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalPagado.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.txtTotalPagado.Properties.Appearance.Options.UseFont = true;
            this.txtTotalPagado.Properties.Appearance.Options.UseForeColor = true;
            this.txtTotalPagado.Properties.Appearance.Options.UseTextOptions = true;
            this.txtTotalPagado.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtTotalPagado.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.txtTotalPagado.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTotalPagado.Properties.Mask.EditMask = "c0";
            this.txtTotalPagado.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtTotalPagado.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtTotalPagado.Properties.ReadOnly = true;
            this.txtTotalPagado.Size = new System.Drawing.Size(215, 36);
            this.txtTotalPagado.TabIndex = 57;
            // 
            // txtTotalFactura
            // 
            this.txtTotalFactura.EditValue = "0";
            this.txtTotalFactura.Location = new System.Drawing.Point(493, 48);
            this.txtTotalFactura.Name = "txtTotalFactura";
            this.txtTotalFactura.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalFactura.Properties.Appearance.ForeColor = System.Drawing.Color.Red;
            this.txtTotalFactura.Properties.Appearance.Options.UseFont = true;
            this.txtTotalFactura.Properties.Appearance.Options.UseForeColor = true;
            this.txtTotalFactura.Properties.Appearance.Options.UseTextOptions = true;
            this.txtTotalFactura.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtTotalFactura.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.txtTotalFactura.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTotalFactura.Properties.Mask.EditMask = "c0";
            this.txtTotalFactura.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtTotalFactura.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtTotalFactura.Properties.ReadOnly = true;
            this.txtTotalFactura.Size = new System.Drawing.Size(215, 36);
            this.txtTotalFactura.TabIndex = 56;
            // 
            // txtTotalImpoconsumo
            // 
            this.txtTotalImpoconsumo.EditValue = "0";
            this.txtTotalImpoconsumo.Location = new System.Drawing.Point(132, 188);
            this.txtTotalImpoconsumo.Name = "txtTotalImpoconsumo";
            this.txtTotalImpoconsumo.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalImpoconsumo.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.txtTotalImpoconsumo.Properties.Appearance.Options.UseFont = true;
            this.txtTotalImpoconsumo.Properties.Appearance.Options.UseForeColor = true;
            this.txtTotalImpoconsumo.Properties.Appearance.Options.UseTextOptions = true;
            this.txtTotalImpoconsumo.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtTotalImpoconsumo.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.txtTotalImpoconsumo.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTotalImpoconsumo.Properties.Mask.EditMask = "c0";
            this.txtTotalImpoconsumo.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtTotalImpoconsumo.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtTotalImpoconsumo.Properties.ReadOnly = true;
            this.txtTotalImpoconsumo.Size = new System.Drawing.Size(208, 30);
            this.txtTotalImpoconsumo.TabIndex = 55;
            // 
            // txtValorIVA
            // 
            this.txtValorIVA.EditValue = "0";
            this.txtValorIVA.Location = new System.Drawing.Point(132, 157);
            this.txtValorIVA.Name = "txtValorIVA";
            this.txtValorIVA.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtValorIVA.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.txtValorIVA.Properties.Appearance.Options.UseFont = true;
            this.txtValorIVA.Properties.Appearance.Options.UseForeColor = true;
            this.txtValorIVA.Properties.Appearance.Options.UseTextOptions = true;
            this.txtValorIVA.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtValorIVA.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.txtValorIVA.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtValorIVA.Properties.Mask.EditMask = "c0";
            this.txtValorIVA.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtValorIVA.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtValorIVA.Properties.ReadOnly = true;
            this.txtValorIVA.Size = new System.Drawing.Size(208, 30);
            this.txtValorIVA.TabIndex = 54;
            // 
            // txtTotalDescuento
            // 
            this.txtTotalDescuento.EditValue = "0";
            this.txtTotalDescuento.Location = new System.Drawing.Point(132, 126);
            this.txtTotalDescuento.Name = "txtTotalDescuento";
            this.txtTotalDescuento.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalDescuento.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.txtTotalDescuento.Properties.Appearance.Options.UseFont = true;
            this.txtTotalDescuento.Properties.Appearance.Options.UseForeColor = true;
            this.txtTotalDescuento.Properties.Appearance.Options.UseTextOptions = true;
            this.txtTotalDescuento.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtTotalDescuento.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.txtTotalDescuento.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTotalDescuento.Properties.Mask.EditMask = "c0";
            this.txtTotalDescuento.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtTotalDescuento.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtTotalDescuento.Properties.ReadOnly = true;
            this.txtTotalDescuento.Size = new System.Drawing.Size(208, 30);
            this.txtTotalDescuento.TabIndex = 53;
            // 
            // txtTotalPropina
            // 
            this.txtTotalPropina.EditValue = "0";
            this.txtTotalPropina.Location = new System.Drawing.Point(207, 95);
            this.txtTotalPropina.Name = "txtTotalPropina";
            this.txtTotalPropina.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalPropina.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.txtTotalPropina.Properties.Appearance.Options.UseFont = true;
            this.txtTotalPropina.Properties.Appearance.Options.UseForeColor = true;
            this.txtTotalPropina.Properties.Appearance.Options.UseTextOptions = true;
            this.txtTotalPropina.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtTotalPropina.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.txtTotalPropina.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTotalPropina.Properties.Mask.EditMask = "c0";
            this.txtTotalPropina.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtTotalPropina.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtTotalPropina.Properties.ReadOnly = true;
            this.txtTotalPropina.Size = new System.Drawing.Size(133, 30);
            this.txtTotalPropina.TabIndex = 52;
            // 
            // txtPorcentajePropina
            // 
            this.txtPorcentajePropina.EditValue = "0";
            this.txtPorcentajePropina.Location = new System.Drawing.Point(132, 95);
            this.txtPorcentajePropina.Name = "txtPorcentajePropina";
            this.txtPorcentajePropina.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPorcentajePropina.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.txtPorcentajePropina.Properties.Appearance.Options.UseFont = true;
            this.txtPorcentajePropina.Properties.Appearance.Options.UseForeColor = true;
            this.txtPorcentajePropina.Properties.Appearance.Options.UseTextOptions = true;
            this.txtPorcentajePropina.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtPorcentajePropina.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.txtPorcentajePropina.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtPorcentajePropina.Properties.Mask.EditMask = "n3";
            this.txtPorcentajePropina.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtPorcentajePropina.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtPorcentajePropina.Properties.ReadOnly = true;
            this.txtPorcentajePropina.Size = new System.Drawing.Size(74, 30);
            this.txtPorcentajePropina.TabIndex = 51;
            // 
            // btnPropinaValor
            // 
            this.btnPropinaValor.BackColor = System.Drawing.Color.DarkCyan;
            this.btnPropinaValor.FlatAppearance.BorderColor = System.Drawing.Color.CadetBlue;
            this.btnPropinaValor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPropinaValor.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPropinaValor.ForeColor = System.Drawing.Color.Black;
            this.btnPropinaValor.Image = global::SELRAZO.Properties.Resources.Currency_Negro_32x32;
            this.btnPropinaValor.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnPropinaValor.Location = new System.Drawing.Point(177, 30);
            this.btnPropinaValor.Margin = new System.Windows.Forms.Padding(2);
            this.btnPropinaValor.Name = "btnPropinaValor";
            this.btnPropinaValor.Size = new System.Drawing.Size(81, 63);
            this.btnPropinaValor.TabIndex = 29;
            this.btnPropinaValor.Text = "P. Valor";
            this.btnPropinaValor.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnPropinaValor.UseVisualStyleBackColor = false;
            this.btnPropinaValor.Click += new System.EventHandler(this.btnPropinaValor_Click);
            // 
            // btnQuitarPropina
            // 
            this.btnQuitarPropina.BackColor = System.Drawing.Color.DarkCyan;
            this.btnQuitarPropina.FlatAppearance.BorderColor = System.Drawing.Color.CadetBlue;
            this.btnQuitarPropina.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnQuitarPropina.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnQuitarPropina.ForeColor = System.Drawing.Color.Black;
            this.btnQuitarPropina.Image = global::SELRAZO.Properties.Resources.Cancel_Negro_32x32;
            this.btnQuitarPropina.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnQuitarPropina.Location = new System.Drawing.Point(261, 30);
            this.btnQuitarPropina.Margin = new System.Windows.Forms.Padding(2);
            this.btnQuitarPropina.Name = "btnQuitarPropina";
            this.btnQuitarPropina.Size = new System.Drawing.Size(81, 63);
            this.btnQuitarPropina.TabIndex = 19;
            this.btnQuitarPropina.Text = "Quitar P.";
            this.btnQuitarPropina.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnQuitarPropina.UseVisualStyleBackColor = false;
            this.btnQuitarPropina.Click += new System.EventHandler(this.btnQuitarPropina_Click);
            // 
            // btnModificarPropinaPorcentaje
            // 
            this.btnModificarPropinaPorcentaje.BackColor = System.Drawing.Color.DarkCyan;
            this.btnModificarPropinaPorcentaje.FlatAppearance.BorderColor = System.Drawing.Color.CadetBlue;
            this.btnModificarPropinaPorcentaje.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnModificarPropinaPorcentaje.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnModificarPropinaPorcentaje.ForeColor = System.Drawing.Color.Black;
            this.btnModificarPropinaPorcentaje.Image = global::SELRAZO.Properties.Resources.descuento_32x32;
            this.btnModificarPropinaPorcentaje.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnModificarPropinaPorcentaje.Location = new System.Drawing.Point(92, 30);
            this.btnModificarPropinaPorcentaje.Margin = new System.Windows.Forms.Padding(2);
            this.btnModificarPropinaPorcentaje.Name = "btnModificarPropinaPorcentaje";
            this.btnModificarPropinaPorcentaje.Size = new System.Drawing.Size(81, 63);
            this.btnModificarPropinaPorcentaje.TabIndex = 18;
            this.btnModificarPropinaPorcentaje.Text = "Propin %";
            this.btnModificarPropinaPorcentaje.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnModificarPropinaPorcentaje.UseVisualStyleBackColor = false;
            this.btnModificarPropinaPorcentaje.Click += new System.EventHandler(this.btnModificarPropinaPorcentaje_Click);
            // 
            // btnAgregarPropina
            // 
            this.btnAgregarPropina.BackColor = System.Drawing.Color.DarkCyan;
            this.btnAgregarPropina.FlatAppearance.BorderColor = System.Drawing.Color.CadetBlue;
            this.btnAgregarPropina.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAgregarPropina.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAgregarPropina.ForeColor = System.Drawing.Color.Black;
            this.btnAgregarPropina.Image = global::SELRAZO.Properties.Resources.Action_Add_32x32;
            this.btnAgregarPropina.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnAgregarPropina.Location = new System.Drawing.Point(7, 30);
            this.btnAgregarPropina.Margin = new System.Windows.Forms.Padding(2);
            this.btnAgregarPropina.Name = "btnAgregarPropina";
            this.btnAgregarPropina.Size = new System.Drawing.Size(81, 63);
            this.btnAgregarPropina.TabIndex = 17;
            this.btnAgregarPropina.Text = "Propina";
            this.btnAgregarPropina.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnAgregarPropina.UseVisualStyleBackColor = false;
            this.btnAgregarPropina.Click += new System.EventHandler(this.btnAgregarPropina_Click);
            // 
            // lblPropina
            // 
            this.lblPropina.AutoSize = true;
            this.lblPropina.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPropina.Location = new System.Drawing.Point(3, 98);
            this.lblPropina.Name = "lblPropina";
            this.lblPropina.Size = new System.Drawing.Size(75, 24);
            this.lblPropina.TabIndex = 14;
            this.lblPropina.Text = "Propina";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(3, 127);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(130, 24);
            this.label6.TabIndex = 12;
            this.label6.Text = "Vr. Descuento";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(3, 157);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(69, 24);
            this.label5.TabIndex = 10;
            this.label5.Text = "Vr. IVA";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(3, 186);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(113, 24);
            this.label4.TabIndex = 8;
            this.label4.Text = "Vr. Impocon";
            // 
            // lblCambioDebe
            // 
            this.lblCambioDebe.AutoSize = true;
            this.lblCambioDebe.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCambioDebe.Location = new System.Drawing.Point(351, 133);
            this.lblCambioDebe.Name = "lblCambioDebe";
            this.lblCambioDebe.Size = new System.Drawing.Size(82, 23);
            this.lblCambioDebe.TabIndex = 6;
            this.lblCambioDebe.Text = "Cambio";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(351, 94);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 23);
            this.label2.TabIndex = 4;
            this.label2.Text = "Pagado";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(351, 55);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(136, 23);
            this.label1.TabIndex = 2;
            this.label1.Text = "Total a pagar";
            // 
            // btnCancelar
            // 
            this.btnCancelar.BackColor = System.Drawing.Color.DarkCyan;
            this.btnCancelar.FlatAppearance.BorderColor = System.Drawing.Color.CadetBlue;
            this.btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelar.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ForeColor = System.Drawing.Color.White;
            this.btnCancelar.Location = new System.Drawing.Point(342, 165);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(181, 52);
            this.btnCancelar.TabIndex = 1;
            this.btnCancelar.Text = "CANCELAR";
            this.btnCancelar.UseVisualStyleBackColor = false;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // btnFinalizar
            // 
            this.btnFinalizar.BackColor = System.Drawing.Color.DarkCyan;
            this.btnFinalizar.FlatAppearance.BorderColor = System.Drawing.Color.CadetBlue;
            this.btnFinalizar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFinalizar.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFinalizar.ForeColor = System.Drawing.Color.White;
            this.btnFinalizar.Location = new System.Drawing.Point(527, 165);
            this.btnFinalizar.Name = "btnFinalizar";
            this.btnFinalizar.Size = new System.Drawing.Size(181, 52);
            this.btnFinalizar.TabIndex = 0;
            this.btnFinalizar.Text = "FINALIZAR";
            this.btnFinalizar.UseVisualStyleBackColor = false;
            this.btnFinalizar.Click += new System.EventHandler(this.btnFinalizar_Click);
            // 
            // btnBillete20mil
            // 
            this.btnBillete20mil.BackgroundImage = global::SELRAZO.Properties.Resources.billete20mil;
            this.btnBillete20mil.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnBillete20mil.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            this.btnBillete20mil.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBillete20mil.Location = new System.Drawing.Point(4, 156);
            this.btnBillete20mil.Margin = new System.Windows.Forms.Padding(1);
            this.btnBillete20mil.Name = "btnBillete20mil";
            this.btnBillete20mil.Size = new System.Drawing.Size(125, 69);
            this.btnBillete20mil.TabIndex = 173;
            this.btnBillete20mil.UseVisualStyleBackColor = true;
            this.btnBillete20mil.Click += new System.EventHandler(this.btnBillete20mil_Click);
            // 
            // btnTotal
            // 
            this.btnTotal.BackColor = System.Drawing.Color.DarkGray;
            this.btnTotal.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnTotal.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            this.btnTotal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTotal.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTotal.Location = new System.Drawing.Point(131, 4);
            this.btnTotal.Margin = new System.Windows.Forms.Padding(1);
            this.btnTotal.Name = "btnTotal";
            this.btnTotal.Size = new System.Drawing.Size(98, 70);
            this.btnTotal.TabIndex = 172;
            this.btnTotal.Text = "Total";
            this.btnTotal.UseVisualStyleBackColor = false;
            this.btnTotal.Click += new System.EventHandler(this.btnTotal_Click);
            // 
            // btnLimpiarValor
            // 
            this.btnLimpiarValor.BackColor = System.Drawing.Color.DarkGray;
            this.btnLimpiarValor.BackgroundImage = global::SELRAZO.Properties.Resources.btnnuevo;
            this.btnLimpiarValor.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnLimpiarValor.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            this.btnLimpiarValor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLimpiarValor.Location = new System.Drawing.Point(131, 436);
            this.btnLimpiarValor.Margin = new System.Windows.Forms.Padding(1);
            this.btnLimpiarValor.Name = "btnLimpiarValor";
            this.btnLimpiarValor.Size = new System.Drawing.Size(98, 70);
            this.btnLimpiarValor.TabIndex = 171;
            this.btnLimpiarValor.UseVisualStyleBackColor = false;
            this.btnLimpiarValor.Click += new System.EventHandler(this.btnLimpiarValor_Click);
            // 
            // btnMoneda50
            // 
            this.btnMoneda50.BackColor = System.Drawing.Color.DarkGray;
            this.btnMoneda50.BackgroundImage = global::SELRAZO.Properties.Resources.moneda50;
            this.btnMoneda50.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnMoneda50.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            this.btnMoneda50.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMoneda50.Location = new System.Drawing.Point(131, 364);
            this.btnMoneda50.Margin = new System.Windows.Forms.Padding(1);
            this.btnMoneda50.Name = "btnMoneda50";
            this.btnMoneda50.Size = new System.Drawing.Size(98, 70);
            this.btnMoneda50.TabIndex = 170;
            this.btnMoneda50.UseVisualStyleBackColor = false;
            this.btnMoneda50.Click += new System.EventHandler(this.btnMoneda50_Click);
            // 
            // btnMoneda100
            // 
            this.btnMoneda100.BackColor = System.Drawing.Color.DarkGray;
            this.btnMoneda100.BackgroundImage = global::SELRAZO.Properties.Resources.moneda100;
            this.btnMoneda100.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnMoneda100.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            this.btnMoneda100.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMoneda100.Location = new System.Drawing.Point(131, 292);
            this.btnMoneda100.Margin = new System.Windows.Forms.Padding(1);
            this.btnMoneda100.Name = "btnMoneda100";
            this.btnMoneda100.Size = new System.Drawing.Size(98, 70);
            this.btnMoneda100.TabIndex = 169;
            this.btnMoneda100.UseVisualStyleBackColor = false;
            this.btnMoneda100.Click += new System.EventHandler(this.btnMoneda100_Click);
            // 
            // btnMoneda200
            // 
            this.btnMoneda200.BackColor = System.Drawing.Color.DarkGray;
            this.btnMoneda200.BackgroundImage = global::SELRAZO.Properties.Resources.moneda200;
            this.btnMoneda200.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnMoneda200.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            this.btnMoneda200.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMoneda200.Location = new System.Drawing.Point(131, 220);
            this.btnMoneda200.Margin = new System.Windows.Forms.Padding(1);
            this.btnMoneda200.Name = "btnMoneda200";
            this.btnMoneda200.Size = new System.Drawing.Size(98, 70);
            this.btnMoneda200.TabIndex = 168;
            this.btnMoneda200.UseVisualStyleBackColor = false;
            this.btnMoneda200.Click += new System.EventHandler(this.btnMoneda200_Click);
            // 
            // btnMoneda500
            // 
            this.btnMoneda500.BackColor = System.Drawing.Color.DarkGray;
            this.btnMoneda500.BackgroundImage = global::SELRAZO.Properties.Resources.moneda500;
            this.btnMoneda500.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnMoneda500.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            this.btnMoneda500.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMoneda500.Location = new System.Drawing.Point(131, 148);
            this.btnMoneda500.Margin = new System.Windows.Forms.Padding(1);
            this.btnMoneda500.Name = "btnMoneda500";
            this.btnMoneda500.Size = new System.Drawing.Size(98, 70);
            this.btnMoneda500.TabIndex = 167;
            this.btnMoneda500.UseVisualStyleBackColor = false;
            this.btnMoneda500.Click += new System.EventHandler(this.btnMoneda500_Click);
            // 
            // btnMoneda1000
            // 
            this.btnMoneda1000.BackColor = System.Drawing.Color.DarkGray;
            this.btnMoneda1000.BackgroundImage = global::SELRAZO.Properties.Resources.monedamil;
            this.btnMoneda1000.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnMoneda1000.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            this.btnMoneda1000.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMoneda1000.Location = new System.Drawing.Point(131, 76);
            this.btnMoneda1000.Margin = new System.Windows.Forms.Padding(1);
            this.btnMoneda1000.Name = "btnMoneda1000";
            this.btnMoneda1000.Size = new System.Drawing.Size(98, 70);
            this.btnMoneda1000.TabIndex = 166;
            this.btnMoneda1000.UseVisualStyleBackColor = false;
            this.btnMoneda1000.Click += new System.EventHandler(this.btnMoneda1000_Click);
            // 
            // btnBillete1mil
            // 
            this.btnBillete1mil.BackgroundImage = global::SELRAZO.Properties.Resources.billetemil;
            this.btnBillete1mil.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnBillete1mil.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            this.btnBillete1mil.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBillete1mil.Location = new System.Drawing.Point(4, 440);
            this.btnBillete1mil.Margin = new System.Windows.Forms.Padding(1);
            this.btnBillete1mil.Name = "btnBillete1mil";
            this.btnBillete1mil.Size = new System.Drawing.Size(125, 70);
            this.btnBillete1mil.TabIndex = 165;
            this.btnBillete1mil.UseVisualStyleBackColor = true;
            this.btnBillete1mil.Click += new System.EventHandler(this.btnBillete1mil_Click);
            // 
            // btnBillete2mil
            // 
            this.btnBillete2mil.BackgroundImage = global::SELRAZO.Properties.Resources.billete2mil;
            this.btnBillete2mil.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnBillete2mil.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            this.btnBillete2mil.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBillete2mil.Location = new System.Drawing.Point(4, 368);
            this.btnBillete2mil.Margin = new System.Windows.Forms.Padding(1);
            this.btnBillete2mil.Name = "btnBillete2mil";
            this.btnBillete2mil.Size = new System.Drawing.Size(125, 70);
            this.btnBillete2mil.TabIndex = 164;
            this.btnBillete2mil.UseVisualStyleBackColor = true;
            this.btnBillete2mil.Click += new System.EventHandler(this.btnBillete2mil_Click);
            // 
            // btnBillete5mil
            // 
            this.btnBillete5mil.BackgroundImage = global::SELRAZO.Properties.Resources.billete5mil;
            this.btnBillete5mil.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnBillete5mil.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            this.btnBillete5mil.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBillete5mil.Location = new System.Drawing.Point(4, 296);
            this.btnBillete5mil.Margin = new System.Windows.Forms.Padding(1);
            this.btnBillete5mil.Name = "btnBillete5mil";
            this.btnBillete5mil.Size = new System.Drawing.Size(125, 70);
            this.btnBillete5mil.TabIndex = 163;
            this.btnBillete5mil.UseVisualStyleBackColor = true;
            this.btnBillete5mil.Click += new System.EventHandler(this.btnBillete5mil_Click);
            // 
            // btnBillete10mil
            // 
            this.btnBillete10mil.BackgroundImage = global::SELRAZO.Properties.Resources.billete10mil;
            this.btnBillete10mil.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnBillete10mil.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            this.btnBillete10mil.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBillete10mil.Location = new System.Drawing.Point(4, 226);
            this.btnBillete10mil.Margin = new System.Windows.Forms.Padding(1);
            this.btnBillete10mil.Name = "btnBillete10mil";
            this.btnBillete10mil.Size = new System.Drawing.Size(125, 70);
            this.btnBillete10mil.TabIndex = 162;
            this.btnBillete10mil.UseVisualStyleBackColor = true;
            this.btnBillete10mil.Click += new System.EventHandler(this.btnBillete10mil_Click);
            // 
            // btnBillete100mil
            // 
            this.btnBillete100mil.BackgroundImage = global::SELRAZO.Properties.Resources.billetecienmil;
            this.btnBillete100mil.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnBillete100mil.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            this.btnBillete100mil.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBillete100mil.Location = new System.Drawing.Point(4, 4);
            this.btnBillete100mil.Margin = new System.Windows.Forms.Padding(1);
            this.btnBillete100mil.Name = "btnBillete100mil";
            this.btnBillete100mil.Size = new System.Drawing.Size(125, 70);
            this.btnBillete100mil.TabIndex = 161;
            this.btnBillete100mil.UseVisualStyleBackColor = true;
            this.btnBillete100mil.Click += new System.EventHandler(this.btnBillete100mil_Click);
            // 
            // btnBillete50mil
            // 
            this.btnBillete50mil.BackgroundImage = global::SELRAZO.Properties.Resources.billete50mil;
            this.btnBillete50mil.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnBillete50mil.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            this.btnBillete50mil.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBillete50mil.Location = new System.Drawing.Point(4, 81);
            this.btnBillete50mil.Margin = new System.Windows.Forms.Padding(1);
            this.btnBillete50mil.Name = "btnBillete50mil";
            this.btnBillete50mil.Size = new System.Drawing.Size(125, 70);
            this.btnBillete50mil.TabIndex = 160;
            this.btnBillete50mil.UseVisualStyleBackColor = true;
            this.btnBillete50mil.Click += new System.EventHandler(this.btnBillete50mil_Click);
            // 
            // drarolorFormasPagoPosBarDetalleP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(961, 515);
            this.ControlBox = false;
            this.Controls.Add(this.splitContainer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "drarolorFormasPagoPosBarDetalleP";
            this.ShowIcon = false;
            this.Text = "Formas de Pago";
            this.Load += new System.EventHandler(this.drarolorFormasPagoPosBarDetalleP_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdDetalle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalCambio.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalPagado.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalFactura.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalImpoconsumo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtValorIVA.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalDescuento.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalPropina.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPorcentajePropina.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
