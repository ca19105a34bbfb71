namespace SELRAZO.Formularios
{
    partial class drarolorImportarInformacion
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(drarolorImportarInformacion));
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.bbExportarFeDocumentos = new DevExpress.XtraEditors.SimpleButton();
            this.bbImportarAllVentas = new DevExpress.XtraEditors.SimpleButton();
            this.bbExportarCajasAperturas = new DevExpress.XtraEditors.SimpleButton();
            this.bbExportarFormasPago = new DevExpress.XtraEditors.SimpleButton();
            this.bbExportarFacturas2 = new DevExpress.XtraEditors.SimpleButton();
            this.bbExportarFacturas1 = new DevExpress.XtraEditors.SimpleButton();
            this.btnImportarLineas = new DevExpress.XtraEditors.SimpleButton();
            this.btnImportarSubgrupos = new DevExpress.XtraEditors.SimpleButton();
            this.btnReferComentarios = new DevExpress.XtraEditors.SimpleButton();
            this.btnComentarios = new DevExpress.XtraEditors.SimpleButton();
            this.btnGruposComentarios = new DevExpress.XtraEditors.SimpleButton();
            this.btnReferenciaArticulos = new DevExpress.XtraEditors.SimpleButton();
            this.btnImportarCxC = new DevExpress.XtraEditors.SimpleButton();
            this.btnImportarMesas = new DevExpress.XtraEditors.SimpleButton();
            this.btnImportarMeseros = new DevExpress.XtraEditors.SimpleButton();
            this.btnImportarClientes = new DevExpress.XtraEditors.SimpleButton();
            this.btnImportarSaldosBodegas = new DevExpress.XtraEditors.SimpleButton();
            this.btnImportarCodigoBarras = new DevExpress.XtraEditors.SimpleButton();
            this.btnImportarFormasPagos = new DevExpress.XtraEditors.SimpleButton();
            this.btnImportarFacturasDetalle = new DevExpress.XtraEditors.SimpleButton();
            this.btnImportarFamilias = new DevExpress.XtraEditors.SimpleButton();
            this.btnImportarFacturasEncabezado = new DevExpress.XtraEditors.SimpleButton();
            this.btnImportarCierresCajas = new DevExpress.XtraEditors.SimpleButton();
            this.btnImportarOrdenProducto = new DevExpress.XtraEditors.SimpleButton();
            this.btnImportarRecetas = new DevExpress.XtraEditors.SimpleButton();
            this.btnImportarReferencias = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.groupControl1);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 27);
            this.layoutControl1.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(84, 165, 250, 350);
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(817, 394);
            this.layoutControl1.TabIndex = 1;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.bbExportarFeDocumentos);
            this.groupControl1.Controls.Add(this.bbImportarAllVentas);
            this.groupControl1.Controls.Add(this.bbExportarCajasAperturas);
            this.groupControl1.Controls.Add(this.bbExportarFormasPago);
            this.groupControl1.Controls.Add(this.bbExportarFacturas2);
            this.groupControl1.Controls.Add(this.bbExportarFacturas1);
            this.groupControl1.Controls.Add(this.btnImportarLineas);
            this.groupControl1.Controls.Add(this.btnImportarSubgrupos);
            this.groupControl1.Controls.Add(this.btnReferComentarios);
            this.groupControl1.Controls.Add(this.btnComentarios);
            this.groupControl1.Controls.Add(this.btnGruposComentarios);
            this.groupControl1.Controls.Add(this.btnReferenciaArticulos);
            this.groupControl1.Controls.Add(this.btnImportarCxC);
            this.groupControl1.Controls.Add(this.btnImportarMesas);
            this.groupControl1.Controls.Add(this.btnImportarMeseros);
            this.groupControl1.Controls.Add(this.btnImportarClientes);
            this.groupControl1.Controls.Add(this.btnImportarSaldosBodegas);
            this.groupControl1.Controls.Add(this.btnImportarCodigoBarras);
            this.groupControl1.Controls.Add(this.btnImportarFormasPagos);
            this.groupControl1.Controls.Add(this.btnImportarFacturasDetalle);
            this.groupControl1.Controls.Add(this.btnImportarFamilias);
            this.groupControl1.Controls.Add(this.btnImportarFacturasEncabezado);
            this.groupControl1.Controls.Add(this.btnImportarCierresCajas);
            this.groupControl1.Controls.Add(this.btnImportarOrdenProducto);
            this.groupControl1.Controls.Add(this.btnImportarRecetas);
            this.groupControl1.Controls.Add(this.btnImportarReferencias);
            this.groupControl1.Location = new System.Drawing.Point(2, 2);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.ShowCaption = false;
            this.groupControl1.Size = new System.Drawing.Size(813, 390);
            this.groupControl1.TabIndex = 4;
            this.groupControl1.Text = "groupControl1";
            // 
            // bbExportarFeDocumentos
            // 
            this.bbExportarFeDocumentos.Appearance.BackColor = System.Drawing.Color.PowderBlue;
            this.bbExportarFeDocumentos.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bbExportarFeDocumentos.Appearance.Options.UseBackColor = true;
            this.bbExportarFeDocumentos.Appearance.Options.UseFont = true;
            this.bbExportarFeDocumentos.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.bbExportarFeDocumentos.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.bbExportarFeDocumentos.Location = new System.Drawing.Point(608, 171);
            this.bbExportarFeDocumentos.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.bbExportarFeDocumentos.Name = "bbExportarFeDocumentos";
            this.bbExportarFeDocumentos.Size = new System.Drawing.Size(195, 47);
            this.bbExportarFeDocumentos.TabIndex = 37;
            this.bbExportarFeDocumentos.Text = "Exportar Fe_Documentos";
            this.bbExportarFeDocumentos.Click += new System.EventHandler(this.bbExportarFeDocumentos_Click);
            // 
            // bbImportarAllVentas
            // 
            this.bbImportarAllVentas.Appearance.BackColor = System.Drawing.Color.PowderBlue;
            this.bbImportarAllVentas.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bbImportarAllVentas.Appearance.Options.UseBackColor = true;
            this.bbImportarAllVentas.Appearance.Options.UseFont = true;
            this.bbImportarAllVentas.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.bbImportarAllVentas.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.bbImportarAllVentas.Location = new System.Drawing.Point(608, 226);
            this.bbImportarAllVentas.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.bbImportarAllVentas.Name = "bbImportarAllVentas";
            this.bbImportarAllVentas.Size = new System.Drawing.Size(195, 47);
            this.bbImportarAllVentas.TabIndex = 36;
            this.bbImportarAllVentas.Text = "Importar Todas Las Ventas";
            this.bbImportarAllVentas.Click += new System.EventHandler(this.bbImportarAllVentas_Click);
            // 
            // bbExportarCajasAperturas
            // 
            this.bbExportarCajasAperturas.Appearance.BackColor = System.Drawing.Color.PowderBlue;
            this.bbExportarCajasAperturas.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bbExportarCajasAperturas.Appearance.Options.UseBackColor = true;
            this.bbExportarCajasAperturas.Appearance.Options.UseFont = true;
            this.bbExportarCajasAperturas.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.bbExportarCajasAperturas.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.bbExportarCajasAperturas.Location = new System.Drawing.Point(608, 116);
            this.bbExportarCajasAperturas.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.bbExportarCajasAperturas.Name = "bbExportarCajasAperturas";
            this.bbExportarCajasAperturas.Size = new System.Drawing.Size(195, 47);
            this.bbExportarCajasAperturas.TabIndex = 35;
            this.bbExportarCajasAperturas.Text = "Exportar CajasAperturas";
            this.bbExportarCajasAperturas.Click += new System.EventHandler(this.bbExportarCajasAperturas_Click);
            // 
            // bbExportarFormasPago
            // 
            this.bbExportarFormasPago.Appearance.BackColor = System.Drawing.Color.PowderBlue;
            this.bbExportarFormasPago.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bbExportarFormasPago.Appearance.Options.UseBackColor = true;
            this.bbExportarFormasPago.Appearance.Options.UseFont = true;
            this.bbExportarFormasPago.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.bbExportarFormasPago.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.bbExportarFormasPago.Location = new System.Drawing.Point(608, 61);
            this.bbExportarFormasPago.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.bbExportarFormasPago.Name = "bbExportarFormasPago";
            this.bbExportarFormasPago.Size = new System.Drawing.Size(195, 47);
            this.bbExportarFormasPago.TabIndex = 34;
            this.bbExportarFormasPago.Text = "Exportar FormasPago";
            this.bbExportarFormasPago.Click += new System.EventHandler(this.bbExportarFormasPago_Click);
            // 
            // bbExportarFacturas2
            // 
            this.bbExportarFacturas2.Appearance.BackColor = System.Drawing.Color.PowderBlue;
            this.bbExportarFacturas2.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bbExportarFacturas2.Appearance.Options.UseBackColor = true;
            this.bbExportarFacturas2.Appearance.Options.UseFont = true;
            this.bbExportarFacturas2.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.bbExportarFacturas2.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.bbExportarFacturas2.Location = new System.Drawing.Point(608, 6);
            this.bbExportarFacturas2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.bbExportarFacturas2.Name = "bbExportarFacturas2";
            this.bbExportarFacturas2.Size = new System.Drawing.Size(195, 47);
            this.bbExportarFacturas2.TabIndex = 33;
            this.bbExportarFacturas2.Text = "Exportar Facturas2";
            this.bbExportarFacturas2.Click += new System.EventHandler(this.bbExportarFacturas2_Click);
            // 
            // bbExportarFacturas1
            // 
            this.bbExportarFacturas1.Appearance.BackColor = System.Drawing.Color.PowderBlue;
            this.bbExportarFacturas1.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bbExportarFacturas1.Appearance.Options.UseBackColor = true;
            this.bbExportarFacturas1.Appearance.Options.UseFont = true;
            this.bbExportarFacturas1.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.bbExportarFacturas1.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.bbExportarFacturas1.Location = new System.Drawing.Point(407, 337);
            this.bbExportarFacturas1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.bbExportarFacturas1.Name = "bbExportarFacturas1";
            this.bbExportarFacturas1.Size = new System.Drawing.Size(195, 47);
            this.bbExportarFacturas1.TabIndex = 32;
            this.bbExportarFacturas1.Text = "Exportar Facturas1";
            this.bbExportarFacturas1.Click += new System.EventHandler(this.bbExportarFacturas1_Click);
            // 
            // btnImportarLineas
            // 
            this.btnImportarLineas.Appearance.BackColor = System.Drawing.Color.PowderBlue;
            this.btnImportarLineas.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImportarLineas.Appearance.Options.UseBackColor = true;
            this.btnImportarLineas.Appearance.Options.UseFont = true;
            this.btnImportarLineas.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnImportarLineas.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.btnImportarLineas.Location = new System.Drawing.Point(407, 6);
            this.btnImportarLineas.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnImportarLineas.Name = "btnImportarLineas";
            this.btnImportarLineas.Size = new System.Drawing.Size(195, 47);
            this.btnImportarLineas.TabIndex = 31;
            this.btnImportarLineas.Text = "Importar lineas";
            this.btnImportarLineas.Click += new System.EventHandler(this.btnImportarLineas_Click);
            // 
            // btnImportarSubgrupos
            // 
            this.btnImportarSubgrupos.Appearance.BackColor = System.Drawing.Color.PowderBlue;
            this.btnImportarSubgrupos.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImportarSubgrupos.Appearance.Options.UseBackColor = true;
            this.btnImportarSubgrupos.Appearance.Options.UseFont = true;
            this.btnImportarSubgrupos.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnImportarSubgrupos.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.btnImportarSubgrupos.Location = new System.Drawing.Point(206, 6);
            this.btnImportarSubgrupos.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnImportarSubgrupos.Name = "btnImportarSubgrupos";
            this.btnImportarSubgrupos.Size = new System.Drawing.Size(195, 47);
            this.btnImportarSubgrupos.TabIndex = 30;
            this.btnImportarSubgrupos.Text = "Importar subgrupos ";
            this.btnImportarSubgrupos.Click += new System.EventHandler(this.btnImportarSubgrupos_Click);
            // 
            // btnReferComentarios
            // 
            this.btnReferComentarios.Appearance.BackColor = System.Drawing.Color.PowderBlue;
            this.btnReferComentarios.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnReferComentarios.Appearance.Options.UseBackColor = true;
            this.btnReferComentarios.Appearance.Options.UseFont = true;
            this.btnReferComentarios.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnReferComentarios.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.btnReferComentarios.Location = new System.Drawing.Point(207, 336);
            this.btnReferComentarios.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnReferComentarios.Name = "btnReferComentarios";
            this.btnReferComentarios.Size = new System.Drawing.Size(195, 47);
            this.btnReferComentarios.TabIndex = 29;
            this.btnReferComentarios.Text = "Importar  refer comentarios";
            this.btnReferComentarios.Click += new System.EventHandler(this.btnReferComentarios_Click);
            // 
            // btnComentarios
            // 
            this.btnComentarios.Appearance.BackColor = System.Drawing.Color.PowderBlue;
            this.btnComentarios.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnComentarios.Appearance.Options.UseBackColor = true;
            this.btnComentarios.Appearance.Options.UseFont = true;
            this.btnComentarios.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnComentarios.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.btnComentarios.Location = new System.Drawing.Point(6, 336);
            this.btnComentarios.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnComentarios.Name = "btnComentarios";
            this.btnComentarios.Size = new System.Drawing.Size(195, 47);
            this.btnComentarios.TabIndex = 28;
            this.btnComentarios.Text = "Importar comentarios";
            this.btnComentarios.Click += new System.EventHandler(this.btnComentarios_Click);
            // 
            // btnGruposComentarios
            // 
            this.btnGruposComentarios.Appearance.BackColor = System.Drawing.Color.PowderBlue;
            this.btnGruposComentarios.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGruposComentarios.Appearance.Options.UseBackColor = true;
            this.btnGruposComentarios.Appearance.Options.UseFont = true;
            this.btnGruposComentarios.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnGruposComentarios.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.btnGruposComentarios.Location = new System.Drawing.Point(409, 281);
            this.btnGruposComentarios.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnGruposComentarios.Name = "btnGruposComentarios";
            this.btnGruposComentarios.Size = new System.Drawing.Size(195, 47);
            this.btnGruposComentarios.TabIndex = 27;
            this.btnGruposComentarios.Text = "Importar grupos comentarios";
            this.btnGruposComentarios.Click += new System.EventHandler(this.btnGruposComentarios_Click);
            // 
            // btnReferenciaArticulos
            // 
            this.btnReferenciaArticulos.Appearance.BackColor = System.Drawing.Color.PowderBlue;
            this.btnReferenciaArticulos.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnReferenciaArticulos.Appearance.Options.UseBackColor = true;
            this.btnReferenciaArticulos.Appearance.Options.UseFont = true;
            this.btnReferenciaArticulos.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnReferenciaArticulos.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.btnReferenciaArticulos.Location = new System.Drawing.Point(207, 281);
            this.btnReferenciaArticulos.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnReferenciaArticulos.Name = "btnReferenciaArticulos";
            this.btnReferenciaArticulos.Size = new System.Drawing.Size(195, 47);
            this.btnReferenciaArticulos.TabIndex = 26;
            this.btnReferenciaArticulos.Text = "Importar ref articulos";
            this.btnReferenciaArticulos.Click += new System.EventHandler(this.btnReferenciaArticulos_Click);
            // 
            // btnImportarCxC
            // 
            this.btnImportarCxC.Appearance.BackColor = System.Drawing.Color.PowderBlue;
            this.btnImportarCxC.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImportarCxC.Appearance.Options.UseBackColor = true;
            this.btnImportarCxC.Appearance.Options.UseFont = true;
            this.btnImportarCxC.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnImportarCxC.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.btnImportarCxC.Location = new System.Drawing.Point(6, 281);
            this.btnImportarCxC.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnImportarCxC.Name = "btnImportarCxC";
            this.btnImportarCxC.Size = new System.Drawing.Size(195, 47);
            this.btnImportarCxC.TabIndex = 25;
            this.btnImportarCxC.Text = "Importar cxc";
            this.btnImportarCxC.Click += new System.EventHandler(this.btnImportarCxC_Click);
            // 
            // btnImportarMesas
            // 
            this.btnImportarMesas.Appearance.BackColor = System.Drawing.Color.PowderBlue;
            this.btnImportarMesas.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImportarMesas.Appearance.Options.UseBackColor = true;
            this.btnImportarMesas.Appearance.Options.UseFont = true;
            this.btnImportarMesas.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnImportarMesas.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.btnImportarMesas.Location = new System.Drawing.Point(409, 226);
            this.btnImportarMesas.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnImportarMesas.Name = "btnImportarMesas";
            this.btnImportarMesas.Size = new System.Drawing.Size(195, 47);
            this.btnImportarMesas.TabIndex = 24;
            this.btnImportarMesas.Text = "Importar mesas";
            this.btnImportarMesas.Click += new System.EventHandler(this.btnImportarMesas_Click);
            // 
            // btnImportarMeseros
            // 
            this.btnImportarMeseros.Appearance.BackColor = System.Drawing.Color.PowderBlue;
            this.btnImportarMeseros.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImportarMeseros.Appearance.Options.UseBackColor = true;
            this.btnImportarMeseros.Appearance.Options.UseFont = true;
            this.btnImportarMeseros.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnImportarMeseros.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.btnImportarMeseros.Location = new System.Drawing.Point(207, 226);
            this.btnImportarMeseros.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnImportarMeseros.Name = "btnImportarMeseros";
            this.btnImportarMeseros.Size = new System.Drawing.Size(195, 47);
            this.btnImportarMeseros.TabIndex = 23;
            this.btnImportarMeseros.Text = "Importar meseros";
            this.btnImportarMeseros.Click += new System.EventHandler(this.btnImportarMeseros_Click);
            // 
            // btnImportarClientes
            // 
            this.btnImportarClientes.Appearance.BackColor = System.Drawing.Color.PowderBlue;
            this.btnImportarClientes.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImportarClientes.Appearance.Options.UseBackColor = true;
            this.btnImportarClientes.Appearance.Options.UseFont = true;
            this.btnImportarClientes.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnImportarClientes.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.btnImportarClientes.Location = new System.Drawing.Point(409, 116);
            this.btnImportarClientes.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnImportarClientes.Name = "btnImportarClientes";
            this.btnImportarClientes.Size = new System.Drawing.Size(195, 47);
            this.btnImportarClientes.TabIndex = 22;
            this.btnImportarClientes.Text = "Importar clientes";
            this.btnImportarClientes.Click += new System.EventHandler(this.btnImportarClientes_Click);
            // 
            // btnImportarSaldosBodegas
            // 
            this.btnImportarSaldosBodegas.Appearance.BackColor = System.Drawing.Color.PowderBlue;
            this.btnImportarSaldosBodegas.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImportarSaldosBodegas.Appearance.Options.UseBackColor = true;
            this.btnImportarSaldosBodegas.Appearance.Options.UseFont = true;
            this.btnImportarSaldosBodegas.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnImportarSaldosBodegas.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.btnImportarSaldosBodegas.Location = new System.Drawing.Point(6, 226);
            this.btnImportarSaldosBodegas.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnImportarSaldosBodegas.Name = "btnImportarSaldosBodegas";
            this.btnImportarSaldosBodegas.Size = new System.Drawing.Size(195, 47);
            this.btnImportarSaldosBodegas.TabIndex = 21;
            this.btnImportarSaldosBodegas.Text = "Importar saldos bodegas";
            this.btnImportarSaldosBodegas.Click += new System.EventHandler(this.btnImportarSaldosBodegas_Click);
            // 
            // btnImportarCodigoBarras
            // 
            this.btnImportarCodigoBarras.Appearance.BackColor = System.Drawing.Color.PowderBlue;
            this.btnImportarCodigoBarras.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImportarCodigoBarras.Appearance.Options.UseBackColor = true;
            this.btnImportarCodigoBarras.Appearance.Options.UseFont = true;
            this.btnImportarCodigoBarras.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnImportarCodigoBarras.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.btnImportarCodigoBarras.Location = new System.Drawing.Point(6, 116);
            this.btnImportarCodigoBarras.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnImportarCodigoBarras.Name = "btnImportarCodigoBarras";
            this.btnImportarCodigoBarras.Size = new System.Drawing.Size(195, 47);
            this.btnImportarCodigoBarras.TabIndex = 20;
            this.btnImportarCodigoBarras.Text = "Importar código de barras";
            this.btnImportarCodigoBarras.Click += new System.EventHandler(this.btnImportarCodigoBarras_Click);
            // 
            // btnImportarFormasPagos
            // 
            this.btnImportarFormasPagos.Appearance.BackColor = System.Drawing.Color.PowderBlue;
            this.btnImportarFormasPagos.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImportarFormasPagos.Appearance.Options.UseBackColor = true;
            this.btnImportarFormasPagos.Appearance.Options.UseFont = true;
            this.btnImportarFormasPagos.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnImportarFormasPagos.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.btnImportarFormasPagos.Location = new System.Drawing.Point(409, 171);
            this.btnImportarFormasPagos.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnImportarFormasPagos.Name = "btnImportarFormasPagos";
            this.btnImportarFormasPagos.Size = new System.Drawing.Size(195, 47);
            this.btnImportarFormasPagos.TabIndex = 19;
            this.btnImportarFormasPagos.Text = "Importar formas pagos";
            this.btnImportarFormasPagos.Click += new System.EventHandler(this.btnImportarFormasPagos_Click);
            // 
            // btnImportarFacturasDetalle
            // 
            this.btnImportarFacturasDetalle.Appearance.BackColor = System.Drawing.Color.PowderBlue;
            this.btnImportarFacturasDetalle.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImportarFacturasDetalle.Appearance.Options.UseBackColor = true;
            this.btnImportarFacturasDetalle.Appearance.Options.UseFont = true;
            this.btnImportarFacturasDetalle.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnImportarFacturasDetalle.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.btnImportarFacturasDetalle.Location = new System.Drawing.Point(207, 171);
            this.btnImportarFacturasDetalle.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnImportarFacturasDetalle.Name = "btnImportarFacturasDetalle";
            this.btnImportarFacturasDetalle.Size = new System.Drawing.Size(195, 47);
            this.btnImportarFacturasDetalle.TabIndex = 18;
            this.btnImportarFacturasDetalle.Text = "Importar facturas detalle";
            this.btnImportarFacturasDetalle.Click += new System.EventHandler(this.btnImportarFacturasDetalle_Click);
            // 
            // btnImportarFamilias
            // 
            this.btnImportarFamilias.Appearance.BackColor = System.Drawing.Color.PowderBlue;
            this.btnImportarFamilias.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImportarFamilias.Appearance.Options.UseBackColor = true;
            this.btnImportarFamilias.Appearance.Options.UseFont = true;
            this.btnImportarFamilias.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnImportarFamilias.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.btnImportarFamilias.Location = new System.Drawing.Point(5, 6);
            this.btnImportarFamilias.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnImportarFamilias.Name = "btnImportarFamilias";
            this.btnImportarFamilias.Size = new System.Drawing.Size(195, 47);
            this.btnImportarFamilias.TabIndex = 17;
            this.btnImportarFamilias.Text = "Importar grupos (familias)";
            this.btnImportarFamilias.Click += new System.EventHandler(this.btnImportarFamilias_Click);
            // 
            // btnImportarFacturasEncabezado
            // 
            this.btnImportarFacturasEncabezado.Appearance.BackColor = System.Drawing.Color.PowderBlue;
            this.btnImportarFacturasEncabezado.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImportarFacturasEncabezado.Appearance.Options.UseBackColor = true;
            this.btnImportarFacturasEncabezado.Appearance.Options.UseFont = true;
            this.btnImportarFacturasEncabezado.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnImportarFacturasEncabezado.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.btnImportarFacturasEncabezado.Location = new System.Drawing.Point(5, 171);
            this.btnImportarFacturasEncabezado.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnImportarFacturasEncabezado.Name = "btnImportarFacturasEncabezado";
            this.btnImportarFacturasEncabezado.Size = new System.Drawing.Size(195, 47);
            this.btnImportarFacturasEncabezado.TabIndex = 16;
            this.btnImportarFacturasEncabezado.Text = "Importar facturas encabezado";
            this.btnImportarFacturasEncabezado.Click += new System.EventHandler(this.btnImportarFacturasEncabezado_Click);
            // 
            // btnImportarCierresCajas
            // 
            this.btnImportarCierresCajas.Appearance.BackColor = System.Drawing.Color.PowderBlue;
            this.btnImportarCierresCajas.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImportarCierresCajas.Appearance.Options.UseBackColor = true;
            this.btnImportarCierresCajas.Appearance.Options.UseFont = true;
            this.btnImportarCierresCajas.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnImportarCierresCajas.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.btnImportarCierresCajas.Location = new System.Drawing.Point(207, 116);
            this.btnImportarCierresCajas.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnImportarCierresCajas.Name = "btnImportarCierresCajas";
            this.btnImportarCierresCajas.Size = new System.Drawing.Size(195, 47);
            this.btnImportarCierresCajas.TabIndex = 15;
            this.btnImportarCierresCajas.Text = "Importar cierres de caja";
            this.btnImportarCierresCajas.Click += new System.EventHandler(this.btnImportarCierresCajas_Click);
            // 
            // btnImportarOrdenProducto
            // 
            this.btnImportarOrdenProducto.Appearance.BackColor = System.Drawing.Color.PowderBlue;
            this.btnImportarOrdenProducto.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImportarOrdenProducto.Appearance.Options.UseBackColor = true;
            this.btnImportarOrdenProducto.Appearance.Options.UseFont = true;
            this.btnImportarOrdenProducto.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnImportarOrdenProducto.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.btnImportarOrdenProducto.Location = new System.Drawing.Point(409, 61);
            this.btnImportarOrdenProducto.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnImportarOrdenProducto.Name = "btnImportarOrdenProducto";
            this.btnImportarOrdenProducto.Size = new System.Drawing.Size(195, 47);
            this.btnImportarOrdenProducto.TabIndex = 14;
            this.btnImportarOrdenProducto.Text = "Importar orden productos";
            this.btnImportarOrdenProducto.Click += new System.EventHandler(this.btnImportarOrdenProducto_Click);
            // 
            // btnImportarRecetas
            // 
            this.btnImportarRecetas.Appearance.BackColor = System.Drawing.Color.PowderBlue;
            this.btnImportarRecetas.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImportarRecetas.Appearance.Options.UseBackColor = true;
            this.btnImportarRecetas.Appearance.Options.UseFont = true;
            this.btnImportarRecetas.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnImportarRecetas.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.btnImportarRecetas.Location = new System.Drawing.Point(206, 61);
            this.btnImportarRecetas.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnImportarRecetas.Name = "btnImportarRecetas";
            this.btnImportarRecetas.Size = new System.Drawing.Size(195, 47);
            this.btnImportarRecetas.TabIndex = 13;
            this.btnImportarRecetas.Text = "Importar recetas";
            this.btnImportarRecetas.Click += new System.EventHandler(this.btnImportarRecetas_Click);
            // 
            // btnImportarReferencias
            // 
            this.btnImportarReferencias.Appearance.BackColor = System.Drawing.Color.PowderBlue;
            this.btnImportarReferencias.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImportarReferencias.Appearance.Options.UseBackColor = true;
            this.btnImportarReferencias.Appearance.Options.UseFont = true;
            this.btnImportarReferencias.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnImportarReferencias.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.btnImportarReferencias.Location = new System.Drawing.Point(6, 61);
            this.btnImportarReferencias.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnImportarReferencias.Name = "btnImportarReferencias";
            this.btnImportarReferencias.Size = new System.Drawing.Size(195, 47);
            this.btnImportarReferencias.TabIndex = 12;
            this.btnImportarReferencias.Text = "Importar productos";
            this.btnImportarReferencias.Click += new System.EventHandler(this.btnImportarReferencias_Click);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(817, 394);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.groupControl1;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(817, 394);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // ribbon
            // 
            this.ribbon.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.ribbon.ApplicationButtonText = null;
            this.ribbon.ExpandCollapseItem.Id = 0;
            this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbon.ExpandCollapseItem});
            this.ribbon.Location = new System.Drawing.Point(0, 0);
            this.ribbon.MaxItemId = 1;
            this.ribbon.Name = "ribbon";
            this.ribbon.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2010;
            this.ribbon.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.ShowCategoryInCaption = false;
            this.ribbon.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Show;
            this.ribbon.Size = new System.Drawing.Size(817, 27);
            this.ribbon.Tag = "80";
            this.ribbon.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            // 
            // drarolorImportarInformacion
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(817, 421);
            this.Controls.Add(this.layoutControl1);
            this.Controls.Add(this.ribbon);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "drarolorImportarInformacion";
            this.Ribbon = this.ribbon;
            this.Tag = "drarolorSeleccionarMesero";
            this.Text = "Importar información";
            this.Load += new System.EventHandler(this.drarolorSeleccionarMesero_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraEditors.SimpleButton btnImportarReferencias;
        private DevExpress.XtraEditors.SimpleButton btnImportarRecetas;
        private DevExpress.XtraEditors.SimpleButton btnImportarOrdenProducto;
        private DevExpress.XtraEditors.SimpleButton btnImportarCierresCajas;
        private DevExpress.XtraEditors.SimpleButton btnImportarFacturasEncabezado;
        private DevExpress.XtraEditors.SimpleButton btnImportarFamilias;
        private DevExpress.XtraEditors.SimpleButton btnImportarFacturasDetalle;
        private DevExpress.XtraEditors.SimpleButton btnImportarFormasPagos;
        private DevExpress.XtraEditors.SimpleButton btnImportarCodigoBarras;
        private DevExpress.XtraEditors.SimpleButton btnImportarSaldosBodegas;
        private DevExpress.XtraEditors.SimpleButton btnImportarClientes;
        private DevExpress.XtraEditors.SimpleButton btnImportarMesas;
        private DevExpress.XtraEditors.SimpleButton btnImportarMeseros;
        private DevExpress.XtraEditors.SimpleButton btnImportarCxC;
        private DevExpress.XtraEditors.SimpleButton btnReferenciaArticulos;
        private DevExpress.XtraEditors.SimpleButton btnGruposComentarios;
        private DevExpress.XtraEditors.SimpleButton btnComentarios;
        private DevExpress.XtraEditors.SimpleButton btnReferComentarios;
        private DevExpress.XtraEditors.SimpleButton btnImportarLineas;
        private DevExpress.XtraEditors.SimpleButton btnImportarSubgrupos;
        private DevExpress.XtraEditors.SimpleButton bbExportarFacturas1;
        private DevExpress.XtraEditors.SimpleButton bbImportarAllVentas;
        private DevExpress.XtraEditors.SimpleButton bbExportarCajasAperturas;
        private DevExpress.XtraEditors.SimpleButton bbExportarFormasPago;
        private DevExpress.XtraEditors.SimpleButton bbExportarFacturas2;
        private DevExpress.XtraEditors.SimpleButton bbExportarFeDocumentos;
    }
}
