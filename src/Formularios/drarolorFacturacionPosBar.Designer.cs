namespace SELRAZO.Formularios
{
    partial class drarolorFacturacionPosBar
    {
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
            this.components = new System.ComponentModel.Container();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.label1 = new System.Windows.Forms.Label();
            this.txtNumero = new System.Windows.Forms.TextBox();
            this.lblMesa = new System.Windows.Forms.Label();
            this.lblTiempoTrans = new System.Windows.Forms.Label();
            this.labelFamilia = new DevExpress.XtraEditors.LabelControl();
            this.label2 = new System.Windows.Forms.Label();
            this.txtIdMesero = new System.Windows.Forms.TextBox();
            this.chkAnulado = new System.Windows.Forms.CheckBox();
            this.chkespera = new System.Windows.Forms.CheckBox();
            this.chkTrasmitido = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtIdCliente = new System.Windows.Forms.TextBox();
            this.btnConsularClientes = new System.Windows.Forms.Button();
            this.txtNombreCliente = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbSede = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtVale = new System.Windows.Forms.TextBox();
            this.txtCodigoRef = new System.Windows.Forms.TextBox();
            this.btnCodigoRefBarra = new System.Windows.Forms.Button();
            this.txtObservaciones = new System.Windows.Forms.TextBox();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.grdDetalle = new System.Windows.Forms.DataGridView();
            this.splitContainer5 = new System.Windows.Forms.SplitContainer();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtDescripcion_Modifica_Ref = new DevExpress.XtraEditors.TextEdit();
            this.txtCantidad_Modifica_Ref = new DevExpress.XtraEditors.TextEdit();
            this.txtValor_Modifica_Ref = new DevExpress.XtraEditors.TextEdit();
            this.btnAgregar_Modifica_Ref = new System.Windows.Forms.Button();
            this.txtTotalFacturaDoc = new System.Windows.Forms.TextBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnBuscar = new System.Windows.Forms.Button();
            this.btnMasOpciones = new System.Windows.Forms.Button();
            this.btnCaracteristicas = new System.Windows.Forms.Button();
            this.btnComponentes = new System.Windows.Forms.Button();
            this.btnArticulos = new System.Windows.Forms.Button();
            this.btnEliminar = new System.Windows.Forms.Button();
            this.btnAumentarCantidad = new System.Windows.Forms.Button();
            this.btnDisminuirCantidad = new System.Windows.Forms.Button();
            this.btnTecladoTactil = new System.Windows.Forms.Button();
            this.btnPreFactura = new System.Windows.Forms.Button();
            this.btnTotalizar = new System.Windows.Forms.Button();
            this.btnCobroRapido = new System.Windows.Forms.Button();
            this.btnMesas = new System.Windows.Forms.Button();
            this.btnPedidosRappi = new System.Windows.Forms.Button();
            this.btnHuellero = new System.Windows.Forms.Button();
            this.btnComprobante = new System.Windows.Forms.Button();
            this.btnTransmitirLinea = new System.Windows.Forms.Button();
            this.btnConsumoInterno = new System.Windows.Forms.Button();
            this.btnAnuData = new System.Windows.Forms.Button();
            this.btnBorrarAnulacionData = new System.Windows.Forms.Button();
            this.btnBorrarCompraData = new System.Windows.Forms.Button();
            this.btnCerrar = new System.Windows.Forms.Button();
            this.splitContainer4 = new System.Windows.Forms.SplitContainer();
            this.splitContainer6 = new System.Windows.Forms.SplitContainer();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnfamiliaatras = new System.Windows.Forms.Button();
            this.btnfamiliaadelante = new System.Windows.Forms.Button();
            this.pnlFamilias = new System.Windows.Forms.Panel();
            this.splitContainer7 = new System.Windows.Forms.SplitContainer();
            this.panel3 = new System.Windows.Forms.Panel();
            this.lblFamilia = new DevExpress.XtraEditors.LabelControl();
            this.btnsubirreferencias = new System.Windows.Forms.Button();
            this.btnbajarreferencias = new System.Windows.Forms.Button();
            this.pnlreferencias = new System.Windows.Forms.Panel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetalle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescripcion_Modifica_Ref.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCantidad_Modifica_Ref.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtValor_Modifica_Ref.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer7)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            this.splitContainer5.Panel1.SuspendLayout();
            this.splitContainer5.Panel2.SuspendLayout();
            this.splitContainer5.SuspendLayout();
            this.panel1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.splitContainer4.Panel1.SuspendLayout();
            this.splitContainer4.Panel2.SuspendLayout();
            this.splitContainer4.SuspendLayout();
            this.splitContainer6.Panel1.SuspendLayout();
            this.splitContainer6.Panel2.SuspendLayout();
            this.splitContainer6.SuspendLayout();
            this.panel2.SuspendLayout();
            this.pnlFamilias.SuspendLayout();
            this.splitContainer7.Panel1.SuspendLayout();
            this.splitContainer7.Panel2.SuspendLayout();
            this.splitContainer7.SuspendLayout();
            this.panel3.SuspendLayout();
            this.pnlreferencias.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer4);
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Size = new System.Drawing.Size(1024, 700);
            this.splitContainer1.TabIndex = 0;
            this.splitContainer1.SplitterDistance = 540;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Panel1.Controls.Add(this.label1);
            this.splitContainer2.Panel1.Controls.Add(this.txtNumero);
            this.splitContainer2.Panel1.Controls.Add(this.lblMesa);
            this.splitContainer2.Panel1.Controls.Add(this.lblTiempoTrans);
            this.splitContainer2.Panel1.Controls.Add(this.labelFamilia);
            this.splitContainer2.Panel1.Controls.Add(this.label2);
            this.splitContainer2.Panel1.Controls.Add(this.txtIdMesero);
            this.splitContainer2.Panel1.Controls.Add(this.chkAnulado);
            this.splitContainer2.Panel1.Controls.Add(this.chkespera);
            this.splitContainer2.Panel1.Controls.Add(this.chkTrasmitido);
            this.splitContainer2.Panel1.Controls.Add(this.label3);
            this.splitContainer2.Panel1.Controls.Add(this.txtIdCliente);
            this.splitContainer2.Panel1.Controls.Add(this.btnConsularClientes);
            this.splitContainer2.Panel1.Controls.Add(this.txtNombreCliente);
            this.splitContainer2.Panel1.Controls.Add(this.label4);
            this.splitContainer2.Panel1.Controls.Add(this.cmbSede);
            this.splitContainer2.Panel1.Controls.Add(this.label5);
            this.splitContainer2.Panel1.Controls.Add(this.txtVale);
            this.splitContainer2.Panel1.Controls.Add(this.txtCodigoRef);
            this.splitContainer2.Panel1.Controls.Add(this.btnCodigoRefBarra);
            this.splitContainer2.Panel1.Controls.Add(this.txtObservaciones);
            this.splitContainer2.Panel2.Controls.Add(this.splitContainer3);
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Size = new System.Drawing.Size(540, 700);
            this.splitContainer2.TabIndex = 1;
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer2.SplitterDistance = 145;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(6, 9);
            this.label1.Name = "label1";
            this.label1.TabIndex = 2;
            this.label1.Text = "Número:";
            this.label1.AutoSize = true;
            // 
            // txtNumero
            // 
            this.txtNumero.Location = new System.Drawing.Point(62, 6);
            this.txtNumero.Name = "txtNumero";
            this.txtNumero.Size = new System.Drawing.Size(90, 20);
            this.txtNumero.TabIndex = 3;
            this.txtNumero.ReadOnly = true;
            // 
            // lblMesa
            // 
            this.lblMesa.Location = new System.Drawing.Point(160, 9);
            this.lblMesa.Name = "lblMesa";
            this.lblMesa.TabIndex = 4;
            this.lblMesa.Text = "Mesa:";
            this.lblMesa.AutoSize = true;
            // 
            // lblTiempoTrans
            // 
            this.lblTiempoTrans.Location = new System.Drawing.Point(300, 9);
            this.lblTiempoTrans.Name = "lblTiempoTrans";
            this.lblTiempoTrans.TabIndex = 5;
            this.lblTiempoTrans.Text = "00:00";
            this.lblTiempoTrans.AutoSize = true;
            // 
            // labelFamilia
            // 
            this.labelFamilia.Location = new System.Drawing.Point(350, 6);
            this.labelFamilia.Name = "labelFamilia";
            this.labelFamilia.Size = new System.Drawing.Size(180, 20);
            this.labelFamilia.TabIndex = 6;
            this.labelFamilia.Text = "FACTURA POS";
            this.labelFamilia.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(6, 35);
            this.label2.Name = "label2";
            this.label2.TabIndex = 7;
            this.label2.Text = "Mesero:";
            this.label2.AutoSize = true;
            // 
            // txtIdMesero
            // 
            this.txtIdMesero.Location = new System.Drawing.Point(62, 32);
            this.txtIdMesero.Name = "txtIdMesero";
            this.txtIdMesero.Size = new System.Drawing.Size(200, 20);
            this.txtIdMesero.TabIndex = 8;
            this.txtIdMesero.ReadOnly = true;
            // 
            // chkAnulado
            // 
            this.chkAnulado.Location = new System.Drawing.Point(270, 33);
            this.chkAnulado.Name = "chkAnulado";
            this.chkAnulado.Size = new System.Drawing.Size(70, 20);
            this.chkAnulado.TabIndex = 9;
            this.chkAnulado.Text = "Anulado";
            // 
            // chkespera
            // 
            this.chkespera.Location = new System.Drawing.Point(345, 33);
            this.chkespera.Name = "chkespera";
            this.chkespera.Size = new System.Drawing.Size(65, 20);
            this.chkespera.TabIndex = 10;
            this.chkespera.Text = "Espera";
            // 
            // chkTrasmitido
            // 
            this.chkTrasmitido.Location = new System.Drawing.Point(415, 33);
            this.chkTrasmitido.Name = "chkTrasmitido";
            this.chkTrasmitido.Size = new System.Drawing.Size(95, 20);
            this.chkTrasmitido.TabIndex = 11;
            this.chkTrasmitido.Text = "Transmitido";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(6, 61);
            this.label3.Name = "label3";
            this.label3.TabIndex = 12;
            this.label3.Text = "Cliente:";
            this.label3.AutoSize = true;
            // 
            // txtIdCliente
            // 
            this.txtIdCliente.Location = new System.Drawing.Point(62, 58);
            this.txtIdCliente.Name = "txtIdCliente";
            this.txtIdCliente.Size = new System.Drawing.Size(110, 20);
            this.txtIdCliente.TabIndex = 13;
            this.txtIdCliente.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtIdCliente_KeyDown);
            this.txtIdCliente.Enter += new System.EventHandler(this.txtIdCliente_Enter);
            // 
            // btnConsularClientes
            // 
            this.btnConsularClientes.Location = new System.Drawing.Point(175, 56);
            this.btnConsularClientes.Name = "btnConsularClientes";
            this.btnConsularClientes.Size = new System.Drawing.Size(30, 24);
            this.btnConsularClientes.TabIndex = 14;
            this.btnConsularClientes.Text = "...";
            this.btnConsularClientes.Click += new System.EventHandler(this.btnConsularClientes_Click);
            // 
            // txtNombreCliente
            // 
            this.txtNombreCliente.Location = new System.Drawing.Point(210, 58);
            this.txtNombreCliente.Name = "txtNombreCliente";
            this.txtNombreCliente.Size = new System.Drawing.Size(300, 20);
            this.txtNombreCliente.TabIndex = 15;
            this.txtNombreCliente.ReadOnly = true;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(6, 87);
            this.label4.Name = "label4";
            this.label4.TabIndex = 16;
            this.label4.Text = "Sede:";
            this.label4.AutoSize = true;
            // 
            // cmbSede
            // 
            this.cmbSede.Location = new System.Drawing.Point(62, 84);
            this.cmbSede.Name = "cmbSede";
            this.cmbSede.Size = new System.Drawing.Size(150, 21);
            this.cmbSede.TabIndex = 17;
            this.cmbSede.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(220, 87);
            this.label5.Name = "label5";
            this.label5.TabIndex = 18;
            this.label5.Text = "Vale:";
            this.label5.AutoSize = true;
            // 
            // txtVale
            // 
            this.txtVale.Location = new System.Drawing.Point(255, 84);
            this.txtVale.Name = "txtVale";
            this.txtVale.Size = new System.Drawing.Size(90, 20);
            this.txtVale.TabIndex = 19;
            // 
            // txtCodigoRef
            // 
            this.txtCodigoRef.Location = new System.Drawing.Point(355, 84);
            this.txtCodigoRef.Name = "txtCodigoRef";
            this.txtCodigoRef.Size = new System.Drawing.Size(120, 20);
            this.txtCodigoRef.TabIndex = 20;
            this.txtCodigoRef.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCodigoRef_KeyDown);
            this.txtCodigoRef.Enter += new System.EventHandler(this.txtCodigoRef_Enter);
            // 
            // btnCodigoRefBarra
            // 
            this.btnCodigoRefBarra.Location = new System.Drawing.Point(478, 82);
            this.btnCodigoRefBarra.Name = "btnCodigoRefBarra";
            this.btnCodigoRefBarra.Size = new System.Drawing.Size(30, 24);
            this.btnCodigoRefBarra.TabIndex = 21;
            this.btnCodigoRefBarra.Text = "...";
            this.btnCodigoRefBarra.Click += new System.EventHandler(this.btnCodigoRefBarra_Click);
            // 
            // txtObservaciones
            // 
            this.txtObservaciones.Location = new System.Drawing.Point(6, 112);
            this.txtObservaciones.Name = "txtObservaciones";
            this.txtObservaciones.Size = new System.Drawing.Size(504, 20);
            this.txtObservaciones.TabIndex = 22;
            // 
            // splitContainer3
            // 
            this.splitContainer3.Panel1.Controls.Add(this.grdDetalle);
            this.splitContainer3.Panel2.Controls.Add(this.splitContainer5);
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Size = new System.Drawing.Size(540, 551);
            this.splitContainer3.TabIndex = 23;
            this.splitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer3.SplitterDistance = 260;
            // 
            // grdDetalle
            // 
            this.grdDetalle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdDetalle.Name = "grdDetalle";
            this.grdDetalle.TabIndex = 24;
            this.grdDetalle.AllowUserToAddRows = false;
            this.grdDetalle.AllowUserToDeleteRows = false;
            this.grdDetalle.ReadOnly = true;
            this.grdDetalle.RowHeadersVisible = false;
            this.grdDetalle.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdDetalle.MultiSelect = false;
            this.grdDetalle.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.grdDetalle_CellFormatting);
            this.grdDetalle.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grdDetalle_KeyDown);
            // 
            // splitContainer5
            // 
            this.splitContainer5.Panel1.Controls.Add(this.panel1);
            this.splitContainer5.Panel2.Controls.Add(this.flowLayoutPanel1);
            this.splitContainer5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer5.Name = "splitContainer5";
            this.splitContainer5.Size = new System.Drawing.Size(540, 287);
            this.splitContainer5.TabIndex = 25;
            this.splitContainer5.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer5.SplitterDistance = 60;
            this.splitContainer5.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.txtDescripcion_Modifica_Ref);
            this.panel1.Controls.Add(this.txtCantidad_Modifica_Ref);
            this.panel1.Controls.Add(this.txtValor_Modifica_Ref);
            this.panel1.Controls.Add(this.btnAgregar_Modifica_Ref);
            this.panel1.Controls.Add(this.txtTotalFacturaDoc);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Name = "panel1";
            this.panel1.TabIndex = 26;
            // 
            // txtDescripcion_Modifica_Ref
            // 
            this.txtDescripcion_Modifica_Ref.Location = new System.Drawing.Point(6, 6);
            this.txtDescripcion_Modifica_Ref.Name = "txtDescripcion_Modifica_Ref";
            this.txtDescripcion_Modifica_Ref.Size = new System.Drawing.Size(200, 20);
            this.txtDescripcion_Modifica_Ref.TabIndex = 27;
            this.txtDescripcion_Modifica_Ref.Properties.ReadOnly = true;
            // 
            // txtCantidad_Modifica_Ref
            // 
            this.txtCantidad_Modifica_Ref.Location = new System.Drawing.Point(210, 6);
            this.txtCantidad_Modifica_Ref.Name = "txtCantidad_Modifica_Ref";
            this.txtCantidad_Modifica_Ref.Size = new System.Drawing.Size(60, 20);
            this.txtCantidad_Modifica_Ref.TabIndex = 28;
            this.txtCantidad_Modifica_Ref.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCantidad_Modifica_Ref_KeyDown);
            // 
            // txtValor_Modifica_Ref
            // 
            this.txtValor_Modifica_Ref.Location = new System.Drawing.Point(274, 6);
            this.txtValor_Modifica_Ref.Name = "txtValor_Modifica_Ref";
            this.txtValor_Modifica_Ref.Size = new System.Drawing.Size(90, 20);
            this.txtValor_Modifica_Ref.TabIndex = 29;
            this.txtValor_Modifica_Ref.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtValor_Modifica_Ref_KeyDown);
            // 
            // btnAgregar_Modifica_Ref
            // 
            this.btnAgregar_Modifica_Ref.Location = new System.Drawing.Point(368, 4);
            this.btnAgregar_Modifica_Ref.Name = "btnAgregar_Modifica_Ref";
            this.btnAgregar_Modifica_Ref.Size = new System.Drawing.Size(50, 24);
            this.btnAgregar_Modifica_Ref.TabIndex = 30;
            this.btnAgregar_Modifica_Ref.Text = "OK";
            this.btnAgregar_Modifica_Ref.Click += new System.EventHandler(this.btnAgregar_Modifica_Ref_Click);
            // 
            // txtTotalFacturaDoc
            // 
            this.txtTotalFacturaDoc.Location = new System.Drawing.Point(6, 30);
            this.txtTotalFacturaDoc.Name = "txtTotalFacturaDoc";
            this.txtTotalFacturaDoc.Size = new System.Drawing.Size(412, 26);
            this.txtTotalFacturaDoc.TabIndex = 31;
            this.txtTotalFacturaDoc.ReadOnly = true;
            this.txtTotalFacturaDoc.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTotalFacturaDoc.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.btnBuscar);
            this.flowLayoutPanel1.Controls.Add(this.btnMasOpciones);
            this.flowLayoutPanel1.Controls.Add(this.btnCaracteristicas);
            this.flowLayoutPanel1.Controls.Add(this.btnComponentes);
            this.flowLayoutPanel1.Controls.Add(this.btnArticulos);
            this.flowLayoutPanel1.Controls.Add(this.btnEliminar);
            this.flowLayoutPanel1.Controls.Add(this.btnAumentarCantidad);
            this.flowLayoutPanel1.Controls.Add(this.btnDisminuirCantidad);
            this.flowLayoutPanel1.Controls.Add(this.btnTecladoTactil);
            this.flowLayoutPanel1.Controls.Add(this.btnPreFactura);
            this.flowLayoutPanel1.Controls.Add(this.btnTotalizar);
            this.flowLayoutPanel1.Controls.Add(this.btnCobroRapido);
            this.flowLayoutPanel1.Controls.Add(this.btnMesas);
            this.flowLayoutPanel1.Controls.Add(this.btnPedidosRappi);
            this.flowLayoutPanel1.Controls.Add(this.btnHuellero);
            this.flowLayoutPanel1.Controls.Add(this.btnComprobante);
            this.flowLayoutPanel1.Controls.Add(this.btnTransmitirLinea);
            this.flowLayoutPanel1.Controls.Add(this.btnConsumoInterno);
            this.flowLayoutPanel1.Controls.Add(this.btnAnuData);
            this.flowLayoutPanel1.Controls.Add(this.btnBorrarAnulacionData);
            this.flowLayoutPanel1.Controls.Add(this.btnBorrarCompraData);
            this.flowLayoutPanel1.Controls.Add(this.btnCerrar);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.TabIndex = 32;
            this.flowLayoutPanel1.AutoScroll = true;
            // 
            // btnBuscar
            // 
            this.btnBuscar.Name = "btnBuscar";
            this.btnBuscar.Size = new System.Drawing.Size(80, 50);
            this.btnBuscar.TabIndex = 33;
            this.btnBuscar.Text = "Buscar";
            this.btnBuscar.Click += new System.EventHandler(this.btnBuscar_Click);
            // 
            // btnMasOpciones
            // 
            this.btnMasOpciones.Name = "btnMasOpciones";
            this.btnMasOpciones.Size = new System.Drawing.Size(80, 50);
            this.btnMasOpciones.TabIndex = 34;
            this.btnMasOpciones.Text = "Más opciones";
            this.btnMasOpciones.Click += new System.EventHandler(this.btnMasOpciones_Click);
            // 
            // btnCaracteristicas
            // 
            this.btnCaracteristicas.Name = "btnCaracteristicas";
            this.btnCaracteristicas.Size = new System.Drawing.Size(80, 50);
            this.btnCaracteristicas.TabIndex = 35;
            this.btnCaracteristicas.Text = "Comentarios";
            this.btnCaracteristicas.Click += new System.EventHandler(this.btnCaracteristicas_Click);
            // 
            // btnComponentes
            // 
            this.btnComponentes.Name = "btnComponentes";
            this.btnComponentes.Size = new System.Drawing.Size(80, 50);
            this.btnComponentes.TabIndex = 36;
            this.btnComponentes.Text = "Opcionales";
            this.btnComponentes.Click += new System.EventHandler(this.btnComponentes_Click);
            // 
            // btnArticulos
            // 
            this.btnArticulos.Name = "btnArticulos";
            this.btnArticulos.Size = new System.Drawing.Size(80, 50);
            this.btnArticulos.TabIndex = 37;
            this.btnArticulos.Text = "Artículos";
            // 
            // btnEliminar
            // 
            this.btnEliminar.Name = "btnEliminar";
            this.btnEliminar.Size = new System.Drawing.Size(80, 50);
            this.btnEliminar.TabIndex = 38;
            this.btnEliminar.Text = "Eliminar";
            this.btnEliminar.Click += new System.EventHandler(this.btnEliminar_Click);
            // 
            // btnAumentarCantidad
            // 
            this.btnAumentarCantidad.Name = "btnAumentarCantidad";
            this.btnAumentarCantidad.Size = new System.Drawing.Size(80, 50);
            this.btnAumentarCantidad.TabIndex = 39;
            this.btnAumentarCantidad.Text = "+";
            this.btnAumentarCantidad.Click += new System.EventHandler(this.btnAumentarCantidad_Click);
            // 
            // btnDisminuirCantidad
            // 
            this.btnDisminuirCantidad.Name = "btnDisminuirCantidad";
            this.btnDisminuirCantidad.Size = new System.Drawing.Size(80, 50);
            this.btnDisminuirCantidad.TabIndex = 40;
            this.btnDisminuirCantidad.Text = "-";
            this.btnDisminuirCantidad.Click += new System.EventHandler(this.btnDisminuirCantidad_Click);
            // 
            // btnTecladoTactil
            // 
            this.btnTecladoTactil.Name = "btnTecladoTactil";
            this.btnTecladoTactil.Size = new System.Drawing.Size(80, 50);
            this.btnTecladoTactil.TabIndex = 41;
            this.btnTecladoTactil.Text = "Cantidad";
            this.btnTecladoTactil.Click += new System.EventHandler(this.btnTecladoTactil_Click);
            // 
            // btnPreFactura
            // 
            this.btnPreFactura.Name = "btnPreFactura";
            this.btnPreFactura.Size = new System.Drawing.Size(80, 50);
            this.btnPreFactura.TabIndex = 42;
            this.btnPreFactura.Text = "Precuenta";
            this.btnPreFactura.Click += new System.EventHandler(this.btnPreFactura_Click);
            // 
            // btnTotalizar
            // 
            this.btnTotalizar.Name = "btnTotalizar";
            this.btnTotalizar.Size = new System.Drawing.Size(80, 50);
            this.btnTotalizar.TabIndex = 43;
            this.btnTotalizar.Text = "Totalizar";
            this.btnTotalizar.Click += new System.EventHandler(this.btnTotalizar_Click);
            // 
            // btnCobroRapido
            // 
            this.btnCobroRapido.Name = "btnCobroRapido";
            this.btnCobroRapido.Size = new System.Drawing.Size(80, 50);
            this.btnCobroRapido.TabIndex = 44;
            this.btnCobroRapido.Text = "Cobro rápido";
            this.btnCobroRapido.Click += new System.EventHandler(this.btnCobroRapido_Click);
            // 
            // btnMesas
            // 
            this.btnMesas.Name = "btnMesas";
            this.btnMesas.Size = new System.Drawing.Size(80, 50);
            this.btnMesas.TabIndex = 45;
            this.btnMesas.Text = "Mesas";
            this.btnMesas.Click += new System.EventHandler(this.btnMesas_Click);
            // 
            // btnPedidosRappi
            // 
            this.btnPedidosRappi.Name = "btnPedidosRappi";
            this.btnPedidosRappi.Size = new System.Drawing.Size(80, 50);
            this.btnPedidosRappi.TabIndex = 46;
            this.btnPedidosRappi.Text = "Rappi";
            this.btnPedidosRappi.Click += new System.EventHandler(this.btnPedidosRappi_Click);
            // 
            // btnHuellero
            // 
            this.btnHuellero.Name = "btnHuellero";
            this.btnHuellero.Size = new System.Drawing.Size(80, 50);
            this.btnHuellero.TabIndex = 47;
            this.btnHuellero.Text = "Huella";
            this.btnHuellero.Click += new System.EventHandler(this.btnHuellero_Click);
            // 
            // btnComprobante
            // 
            this.btnComprobante.Name = "btnComprobante";
            this.btnComprobante.Size = new System.Drawing.Size(80, 50);
            this.btnComprobante.TabIndex = 48;
            this.btnComprobante.Text = "Comprobante";
            this.btnComprobante.Click += new System.EventHandler(this.btnComprobante_Click);
            // 
            // btnTransmitirLinea
            // 
            this.btnTransmitirLinea.Name = "btnTransmitirLinea";
            this.btnTransmitirLinea.Size = new System.Drawing.Size(80, 50);
            this.btnTransmitirLinea.TabIndex = 49;
            this.btnTransmitirLinea.Text = "Transmitir";
            // 
            // btnConsumoInterno
            // 
            this.btnConsumoInterno.Name = "btnConsumoInterno";
            this.btnConsumoInterno.Size = new System.Drawing.Size(80, 50);
            this.btnConsumoInterno.TabIndex = 50;
            this.btnConsumoInterno.Text = "Consumo interno";
            // 
            // btnAnuData
            // 
            this.btnAnuData.Name = "btnAnuData";
            this.btnAnuData.Size = new System.Drawing.Size(80, 50);
            this.btnAnuData.TabIndex = 51;
            this.btnAnuData.Text = "Anular datáfono";
            this.btnAnuData.Click += new System.EventHandler(this.btnAnuData_Click);
            // 
            // btnBorrarAnulacionData
            // 
            this.btnBorrarAnulacionData.Name = "btnBorrarAnulacionData";
            this.btnBorrarAnulacionData.Size = new System.Drawing.Size(80, 50);
            this.btnBorrarAnulacionData.TabIndex = 52;
            this.btnBorrarAnulacionData.Text = "Borrar anulación";
            this.btnBorrarAnulacionData.Click += new System.EventHandler(this.btnBorrarAnulacionData_Click);
            // 
            // btnBorrarCompraData
            // 
            this.btnBorrarCompraData.Name = "btnBorrarCompraData";
            this.btnBorrarCompraData.Size = new System.Drawing.Size(80, 50);
            this.btnBorrarCompraData.TabIndex = 53;
            this.btnBorrarCompraData.Text = "Borrar compra";
            this.btnBorrarCompraData.Click += new System.EventHandler(this.btnBorrarCompraData_Click);
            // 
            // btnCerrar
            // 
            this.btnCerrar.Name = "btnCerrar";
            this.btnCerrar.Size = new System.Drawing.Size(80, 50);
            this.btnCerrar.TabIndex = 54;
            this.btnCerrar.Text = "Cerrar";
            this.btnCerrar.Click += new System.EventHandler(this.btnCerrar_Click);
            // 
            // splitContainer4
            // 
            this.splitContainer4.Panel1.Controls.Add(this.splitContainer6);
            this.splitContainer4.Panel2.Controls.Add(this.splitContainer7);
            this.splitContainer4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer4.Name = "splitContainer4";
            this.splitContainer4.Size = new System.Drawing.Size(480, 700);
            this.splitContainer4.TabIndex = 55;
            this.splitContainer4.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer4.SplitterDistance = 200;
            // 
            // splitContainer6
            // 
            this.splitContainer6.Panel1.Controls.Add(this.panel2);
            this.splitContainer6.Panel2.Controls.Add(this.pnlFamilias);
            this.splitContainer6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer6.Name = "splitContainer6";
            this.splitContainer6.Size = new System.Drawing.Size(480, 200);
            this.splitContainer6.TabIndex = 56;
            this.splitContainer6.SplitterDistance = 40;
            this.splitContainer6.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnfamiliaatras);
            this.panel2.Controls.Add(this.btnfamiliaadelante);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Name = "panel2";
            this.panel2.TabIndex = 57;
            // 
            // btnfamiliaatras
            // 
            this.btnfamiliaatras.Location = new System.Drawing.Point(2, 2);
            this.btnfamiliaatras.Name = "btnfamiliaatras";
            this.btnfamiliaatras.Size = new System.Drawing.Size(34, 48);
            this.btnfamiliaatras.TabIndex = 58;
            this.btnfamiliaatras.Text = "<";
            this.btnfamiliaatras.Click += new System.EventHandler(this.btnfamiliaatras_Click);
            // 
            // btnfamiliaadelante
            // 
            this.btnfamiliaadelante.Location = new System.Drawing.Point(2, 54);
            this.btnfamiliaadelante.Name = "btnfamiliaadelante";
            this.btnfamiliaadelante.Size = new System.Drawing.Size(34, 48);
            this.btnfamiliaadelante.TabIndex = 59;
            this.btnfamiliaadelante.Text = ">";
            this.btnfamiliaadelante.Click += new System.EventHandler(this.btnfamiliaadelante_Click);
            // 
            // pnlFamilias
            // 
            this.pnlFamilias.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFamilias.Name = "pnlFamilias";
            this.pnlFamilias.TabIndex = 60;
            // 
            // splitContainer7
            // 
            this.splitContainer7.Panel1.Controls.Add(this.panel3);
            this.splitContainer7.Panel2.Controls.Add(this.pnlreferencias);
            this.splitContainer7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer7.Name = "splitContainer7";
            this.splitContainer7.Size = new System.Drawing.Size(480, 496);
            this.splitContainer7.TabIndex = 61;
            this.splitContainer7.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer7.SplitterDistance = 30;
            this.splitContainer7.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.lblFamilia);
            this.panel3.Controls.Add(this.btnsubirreferencias);
            this.panel3.Controls.Add(this.btnbajarreferencias);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Name = "panel3";
            this.panel3.TabIndex = 62;
            // 
            // lblFamilia
            // 
            this.lblFamilia.Location = new System.Drawing.Point(4, 6);
            this.lblFamilia.Name = "lblFamilia";
            this.lblFamilia.TabIndex = 63;
            this.lblFamilia.Text = "";
            // 
            // btnsubirreferencias
            // 
            this.btnsubirreferencias.Location = new System.Drawing.Point(330, 2);
            this.btnsubirreferencias.Name = "btnsubirreferencias";
            this.btnsubirreferencias.Size = new System.Drawing.Size(50, 26);
            this.btnsubirreferencias.TabIndex = 64;
            this.btnsubirreferencias.Text = "▲";
            this.btnsubirreferencias.Click += new System.EventHandler(this.btnsubirreferencias_Click);
            // 
            // btnbajarreferencias
            // 
            this.btnbajarreferencias.Location = new System.Drawing.Point(384, 2);
            this.btnbajarreferencias.Name = "btnbajarreferencias";
            this.btnbajarreferencias.Size = new System.Drawing.Size(50, 26);
            this.btnbajarreferencias.TabIndex = 65;
            this.btnbajarreferencias.Text = "▼";
            this.btnbajarreferencias.Click += new System.EventHandler(this.btnbajarreferencias_Click);
            // 
            // pnlreferencias
            // 
            this.pnlreferencias.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlreferencias.Name = "pnlreferencias";
            this.pnlreferencias.TabIndex = 66;
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // drarolorFacturacionPosBar
            // 
            this.ClientSize = new System.Drawing.Size(1024, 700);
            this.Controls.Add(this.splitContainer1);
            this.Name = "drarolorFacturacionPosBar";
            this.Text = "FACTURACIÓN";
            this.Load += new System.EventHandler(this.drarolorFacturacionPosBarP_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.drarolorFacturacionPosBarP_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtValor_Modifica_Ref.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCantidad_Modifica_Ref.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescripcion_Modifica_Ref.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetalle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.pnlreferencias.ResumeLayout(false);
            this.pnlreferencias.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.splitContainer7.Panel1.ResumeLayout(false);
            this.splitContainer7.Panel1.PerformLayout();
            this.splitContainer7.Panel2.ResumeLayout(false);
            this.splitContainer7.ResumeLayout(false);
            this.pnlFamilias.ResumeLayout(false);
            this.pnlFamilias.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.splitContainer6.Panel1.ResumeLayout(false);
            this.splitContainer6.Panel1.PerformLayout();
            this.splitContainer6.Panel2.ResumeLayout(false);
            this.splitContainer6.ResumeLayout(false);
            this.splitContainer4.Panel1.ResumeLayout(false);
            this.splitContainer4.Panel1.PerformLayout();
            this.splitContainer4.Panel2.ResumeLayout(false);
            this.splitContainer4.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.splitContainer5.Panel1.ResumeLayout(false);
            this.splitContainer5.Panel1.PerformLayout();
            this.splitContainer5.Panel2.ResumeLayout(false);
            this.splitContainer5.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel1.PerformLayout();
            this.splitContainer3.Panel2.ResumeLayout(false);
            this.splitContainer3.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnComponentes;
        private System.Windows.Forms.Button btnAnuData;
        private System.Windows.Forms.Button btnBorrarAnulacionData;
        private System.Windows.Forms.Button btnBorrarCompraData;
        private System.Windows.Forms.Button btnCerrar;
    }
}
