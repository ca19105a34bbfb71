namespace SELRAZO.Formularios
{
    partial class drarolorFacturacionPosPeluqueria
    {
        /// <summary>
        /// Builds the screen's controls and wires their events.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.label1 = new System.Windows.Forms.Label();
            this.txtNumero = new System.Windows.Forms.TextBox();
            this.lblPuesto = new System.Windows.Forms.Label();
            this.lblTiempoTrans = new System.Windows.Forms.Label();
            this.chkAnulado = new System.Windows.Forms.CheckBox();
            this.chkespera = new System.Windows.Forms.CheckBox();
            this.chkTrasmitido = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtIdMesero = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtIdCliente = new System.Windows.Forms.TextBox();
            this.txtNombreCliente = new System.Windows.Forms.TextBox();
            this.btnConsularClientes = new System.Windows.Forms.Button();
            this.btnCambiarPeluquero = new System.Windows.Forms.Button();
            this.txtCodigoRef = new System.Windows.Forms.TextBox();
            this.btnCodigoRefBarra = new System.Windows.Forms.Button();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.grdDetalle = new System.Windows.Forms.DataGridView();
            this.splitContainer6 = new System.Windows.Forms.SplitContainer();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtDescripcion_Modifica_Ref = new DevExpress.XtraEditors.TextEdit();
            this.txtCantidad_Modifica_Ref = new DevExpress.XtraEditors.TextEdit();
            this.txtValor_Modifica_Ref = new DevExpress.XtraEditors.TextEdit();
            this.btnAgregar_Modifica_Ref = new System.Windows.Forms.Button();
            this.splitContainer4 = new System.Windows.Forms.SplitContainer();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnAumentarCantidad = new System.Windows.Forms.Button();
            this.btnDisminuirCantidad = new System.Windows.Forms.Button();
            this.btnBuscar = new System.Windows.Forms.Button();
            this.btnMasOpciones = new System.Windows.Forms.Button();
            this.btnCaracteristicas = new System.Windows.Forms.Button();
            this.btnComponentes = new System.Windows.Forms.Button();
            this.btnEliminar = new System.Windows.Forms.Button();
            this.btnTecladoTactil = new System.Windows.Forms.Button();
            this.txtTotalFacturaDoc = new System.Windows.Forms.TextBox();
            this.txtObservaciones = new System.Windows.Forms.TextBox();
            this.btnTotalizar = new System.Windows.Forms.Button();
            this.btnCobroRapido = new System.Windows.Forms.Button();
            this.btnPreFactura = new System.Windows.Forms.Button();
            this.btnMesas = new System.Windows.Forms.Button();
            this.splitContainer5 = new System.Windows.Forms.SplitContainer();
            this.panel3 = new System.Windows.Forms.Panel();
            this.pnlFamilias = new System.Windows.Forms.Panel();
            this.btnfamiliaatras = new System.Windows.Forms.Button();
            this.btnfamiliaadelante = new System.Windows.Forms.Button();
            this.labelFamilia = new DevExpress.XtraEditors.LabelControl();
            this.splitContainer9 = new System.Windows.Forms.SplitContainer();
            this.pnlreferencias = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblFamilia = new DevExpress.XtraEditors.LabelControl();
            this.btnsubirreferencias = new System.Windows.Forms.Button();
            this.btnbajarreferencias = new System.Windows.Forms.Button();
            this.btnCerrar = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.grdDetalle)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            this.splitContainer6.Panel1.SuspendLayout();
            this.splitContainer6.Panel2.SuspendLayout();
            this.splitContainer6.SuspendLayout();
            this.panel1.SuspendLayout();
            this.splitContainer4.Panel1.SuspendLayout();
            this.splitContainer4.Panel2.SuspendLayout();
            this.splitContainer4.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.splitContainer5.Panel1.SuspendLayout();
            this.splitContainer5.Panel2.SuspendLayout();
            this.splitContainer5.SuspendLayout();
            this.panel3.SuspendLayout();
            this.pnlFamilias.SuspendLayout();
            this.splitContainer9.Panel1.SuspendLayout();
            this.splitContainer9.Panel2.SuspendLayout();
            this.splitContainer9.SuspendLayout();
            this.pnlreferencias.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer5);
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.splitContainer1.Size = new System.Drawing.Size(1280, 760);
            this.splitContainer1.SplitterDistance = 640;
            this.splitContainer1.TabIndex = 1;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Panel1.Controls.Add(this.label1);
            this.splitContainer2.Panel1.Controls.Add(this.txtNumero);
            this.splitContainer2.Panel1.Controls.Add(this.lblPuesto);
            this.splitContainer2.Panel1.Controls.Add(this.lblTiempoTrans);
            this.splitContainer2.Panel1.Controls.Add(this.chkAnulado);
            this.splitContainer2.Panel1.Controls.Add(this.chkespera);
            this.splitContainer2.Panel1.Controls.Add(this.chkTrasmitido);
            this.splitContainer2.Panel1.Controls.Add(this.label2);
            this.splitContainer2.Panel1.Controls.Add(this.txtIdMesero);
            this.splitContainer2.Panel1.Controls.Add(this.label3);
            this.splitContainer2.Panel1.Controls.Add(this.txtIdCliente);
            this.splitContainer2.Panel1.Controls.Add(this.txtNombreCliente);
            this.splitContainer2.Panel1.Controls.Add(this.btnConsularClientes);
            this.splitContainer2.Panel1.Controls.Add(this.btnCambiarPeluquero);
            this.splitContainer2.Panel1.Controls.Add(this.txtCodigoRef);
            this.splitContainer2.Panel1.Controls.Add(this.btnCodigoRefBarra);
            this.splitContainer2.Panel2.Controls.Add(this.splitContainer3);
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer2.Size = new System.Drawing.Size(640, 760);
            this.splitContainer2.SplitterDistance = 150;
            this.splitContainer2.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 11);
            this.label1.Name = "label1";
            this.label1.AutoSize = false;
            this.label1.Size = new System.Drawing.Size(60, 20);
            this.label1.TabIndex = 3;
            this.label1.Text = "Factura";
            // 
            // txtNumero
            // 
            this.txtNumero.Location = new System.Drawing.Point(70, 8);
            this.txtNumero.Name = "txtNumero";
            this.txtNumero.ReadOnly = true;
            this.txtNumero.Size = new System.Drawing.Size(110, 22);
            this.txtNumero.TabIndex = 4;
            // 
            // lblPuesto
            // 
            this.lblPuesto.Location = new System.Drawing.Point(190, 11);
            this.lblPuesto.Name = "lblPuesto";
            this.lblPuesto.AutoSize = false;
            this.lblPuesto.Size = new System.Drawing.Size(130, 20);
            this.lblPuesto.TabIndex = 5;
            this.lblPuesto.Text = "Puesto:";
            // 
            // lblTiempoTrans
            // 
            this.lblTiempoTrans.Location = new System.Drawing.Point(325, 11);
            this.lblTiempoTrans.Name = "lblTiempoTrans";
            this.lblTiempoTrans.AutoSize = false;
            this.lblTiempoTrans.Size = new System.Drawing.Size(60, 20);
            this.lblTiempoTrans.TabIndex = 6;
            this.lblTiempoTrans.Text = "00:00";
            // 
            // chkAnulado
            // 
            this.chkAnulado.Location = new System.Drawing.Point(390, 9);
            this.chkAnulado.Name = "chkAnulado";
            this.chkAnulado.Enabled = false;
            this.chkAnulado.Size = new System.Drawing.Size(75, 20);
            this.chkAnulado.TabIndex = 7;
            this.chkAnulado.Text = "Anulada";
            // 
            // chkespera
            // 
            this.chkespera.Location = new System.Drawing.Point(465, 9);
            this.chkespera.Name = "chkespera";
            this.chkespera.Enabled = false;
            this.chkespera.Size = new System.Drawing.Size(80, 20);
            this.chkespera.TabIndex = 8;
            this.chkespera.Text = "En espera";
            // 
            // chkTrasmitido
            // 
            this.chkTrasmitido.Location = new System.Drawing.Point(545, 9);
            this.chkTrasmitido.Name = "chkTrasmitido";
            this.chkTrasmitido.Enabled = false;
            this.chkTrasmitido.Size = new System.Drawing.Size(90, 20);
            this.chkTrasmitido.TabIndex = 9;
            this.chkTrasmitido.Text = "Transmitida";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 41);
            this.label2.Name = "label2";
            this.label2.AutoSize = false;
            this.label2.Size = new System.Drawing.Size(60, 20);
            this.label2.TabIndex = 10;
            this.label2.Text = "Vendedor";
            // 
            // txtIdMesero
            // 
            this.txtIdMesero.Location = new System.Drawing.Point(70, 38);
            this.txtIdMesero.Name = "txtIdMesero";
            this.txtIdMesero.ReadOnly = true;
            this.txtIdMesero.Size = new System.Drawing.Size(180, 22);
            this.txtIdMesero.TabIndex = 11;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 71);
            this.label3.Name = "label3";
            this.label3.AutoSize = false;
            this.label3.Size = new System.Drawing.Size(60, 20);
            this.label3.TabIndex = 12;
            this.label3.Text = "Cliente";
            // 
            // txtIdCliente
            // 
            this.txtIdCliente.Location = new System.Drawing.Point(70, 68);
            this.txtIdCliente.Name = "txtIdCliente";
            this.txtIdCliente.Size = new System.Drawing.Size(110, 22);
            this.txtIdCliente.TabIndex = 13;
            this.txtIdCliente.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtIdCliente_KeyDown);
            this.txtIdCliente.Enter += new System.EventHandler(this.txtIdCliente_Enter);
            // 
            // txtNombreCliente
            // 
            this.txtNombreCliente.Location = new System.Drawing.Point(185, 68);
            this.txtNombreCliente.Name = "txtNombreCliente";
            this.txtNombreCliente.ReadOnly = true;
            this.txtNombreCliente.Size = new System.Drawing.Size(255, 22);
            this.txtNombreCliente.TabIndex = 14;
            // 
            // btnConsularClientes
            // 
            this.btnConsularClientes.Location = new System.Drawing.Point(445, 66);
            this.btnConsularClientes.Name = "btnConsularClientes";
            this.btnConsularClientes.UseVisualStyleBackColor = true;
            this.btnConsularClientes.Size = new System.Drawing.Size(40, 26);
            this.btnConsularClientes.TabIndex = 15;
            this.btnConsularClientes.Text = "...";
            this.btnConsularClientes.Click += new System.EventHandler(this.btnConsularClientes_Click);
            // 
            // btnCambiarPeluquero
            // 
            this.btnCambiarPeluquero.Location = new System.Drawing.Point(255, 36);
            this.btnCambiarPeluquero.Name = "btnCambiarPeluquero";
            this.btnCambiarPeluquero.UseVisualStyleBackColor = true;
            this.btnCambiarPeluquero.Size = new System.Drawing.Size(40, 26);
            this.btnCambiarPeluquero.TabIndex = 16;
            this.btnCambiarPeluquero.Text = "...";
            this.btnCambiarPeluquero.Click += new System.EventHandler(this.btnCambiarPeluquero_Click);
            // 
            // txtCodigoRef
            // 
            this.txtCodigoRef.Location = new System.Drawing.Point(8, 108);
            this.txtCodigoRef.Name = "txtCodigoRef";
            this.txtCodigoRef.Size = new System.Drawing.Size(290, 22);
            this.txtCodigoRef.TabIndex = 17;
            this.txtCodigoRef.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCodigoRef_KeyDown);
            this.txtCodigoRef.Enter += new System.EventHandler(this.txtCodigoRef_Enter);
            // 
            // btnCodigoRefBarra
            // 
            this.btnCodigoRefBarra.Location = new System.Drawing.Point(302, 104);
            this.btnCodigoRefBarra.Name = "btnCodigoRefBarra";
            this.btnCodigoRefBarra.UseVisualStyleBackColor = true;
            this.btnCodigoRefBarra.Size = new System.Drawing.Size(90, 30);
            this.btnCodigoRefBarra.TabIndex = 18;
            this.btnCodigoRefBarra.Text = "Código";
            this.btnCodigoRefBarra.Click += new System.EventHandler(this.btnCodigoRefBarra_Click);
            // 
            // splitContainer3
            // 
            this.splitContainer3.Panel1.Controls.Add(this.grdDetalle);
            this.splitContainer3.Panel2.Controls.Add(this.splitContainer6);
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.Location = new System.Drawing.Point(0, 0);
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer3.Size = new System.Drawing.Size(640, 606);
            this.splitContainer3.SplitterDistance = 330;
            this.splitContainer3.TabIndex = 19;
            // 
            // grdDetalle
            // 
            this.grdDetalle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdDetalle.Location = new System.Drawing.Point(0, 0);
            this.grdDetalle.Name = "grdDetalle";
            this.grdDetalle.AllowUserToAddRows = false;
            this.grdDetalle.AllowUserToDeleteRows = false;
            this.grdDetalle.MultiSelect = false;
            this.grdDetalle.ReadOnly = true;
            this.grdDetalle.RowHeadersVisible = false;
            this.grdDetalle.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdDetalle.Size = new System.Drawing.Size(640, 330);
            this.grdDetalle.TabIndex = 20;
            this.grdDetalle.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.grdDetalle_CellFormatting);
            this.grdDetalle.DataSourceChanged += new System.EventHandler(this.grdDetalle_DataSourceChanged);
            this.grdDetalle.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grdDetalle_KeyDown);
            // 
            // splitContainer6
            // 
            this.splitContainer6.Panel1.Controls.Add(this.panel1);
            this.splitContainer6.Panel2.Controls.Add(this.splitContainer4);
            this.splitContainer6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer6.Location = new System.Drawing.Point(0, 0);
            this.splitContainer6.Name = "splitContainer6";
            this.splitContainer6.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer6.Size = new System.Drawing.Size(640, 272);
            this.splitContainer6.SplitterDistance = 56;
            this.splitContainer6.TabIndex = 21;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.txtDescripcion_Modifica_Ref);
            this.panel1.Controls.Add(this.txtCantidad_Modifica_Ref);
            this.panel1.Controls.Add(this.txtValor_Modifica_Ref);
            this.panel1.Controls.Add(this.btnAgregar_Modifica_Ref);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(640, 56);
            this.panel1.TabIndex = 22;
            // 
            // txtDescripcion_Modifica_Ref
            // 
            this.txtDescripcion_Modifica_Ref.Location = new System.Drawing.Point(8, 14);
            this.txtDescripcion_Modifica_Ref.Name = "txtDescripcion_Modifica_Ref";
            this.txtDescripcion_Modifica_Ref.Size = new System.Drawing.Size(300, 22);
            this.txtDescripcion_Modifica_Ref.TabIndex = 23;
            // 
            // txtCantidad_Modifica_Ref
            // 
            this.txtCantidad_Modifica_Ref.Location = new System.Drawing.Point(315, 14);
            this.txtCantidad_Modifica_Ref.Name = "txtCantidad_Modifica_Ref";
            this.txtCantidad_Modifica_Ref.Size = new System.Drawing.Size(90, 22);
            this.txtCantidad_Modifica_Ref.TabIndex = 24;
            this.txtCantidad_Modifica_Ref.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCantidad_Modifica_Ref_KeyDown);
            // 
            // txtValor_Modifica_Ref
            // 
            this.txtValor_Modifica_Ref.Location = new System.Drawing.Point(410, 14);
            this.txtValor_Modifica_Ref.Name = "txtValor_Modifica_Ref";
            this.txtValor_Modifica_Ref.Size = new System.Drawing.Size(120, 22);
            this.txtValor_Modifica_Ref.TabIndex = 25;
            this.txtValor_Modifica_Ref.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtValor_Modifica_Ref_KeyDown);
            // 
            // btnAgregar_Modifica_Ref
            // 
            this.btnAgregar_Modifica_Ref.Location = new System.Drawing.Point(538, 6);
            this.btnAgregar_Modifica_Ref.Name = "btnAgregar_Modifica_Ref";
            this.btnAgregar_Modifica_Ref.UseVisualStyleBackColor = true;
            this.btnAgregar_Modifica_Ref.Size = new System.Drawing.Size(95, 40);
            this.btnAgregar_Modifica_Ref.TabIndex = 26;
            this.btnAgregar_Modifica_Ref.Text = "Modificar";
            this.btnAgregar_Modifica_Ref.Click += new System.EventHandler(this.btnAgregar_Modifica_Ref_Click);
            // 
            // splitContainer4
            // 
            this.splitContainer4.Panel1.Controls.Add(this.flowLayoutPanel1);
            this.splitContainer4.Panel2.Controls.Add(this.txtTotalFacturaDoc);
            this.splitContainer4.Panel2.Controls.Add(this.txtObservaciones);
            this.splitContainer4.Panel2.Controls.Add(this.btnTotalizar);
            this.splitContainer4.Panel2.Controls.Add(this.btnCobroRapido);
            this.splitContainer4.Panel2.Controls.Add(this.btnPreFactura);
            this.splitContainer4.Panel2.Controls.Add(this.btnMesas);
            this.splitContainer4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer4.Location = new System.Drawing.Point(0, 0);
            this.splitContainer4.Name = "splitContainer4";
            this.splitContainer4.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer4.Size = new System.Drawing.Size(640, 212);
            this.splitContainer4.SplitterDistance = 100;
            this.splitContainer4.TabIndex = 27;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.btnAumentarCantidad);
            this.flowLayoutPanel1.Controls.Add(this.btnDisminuirCantidad);
            this.flowLayoutPanel1.Controls.Add(this.btnBuscar);
            this.flowLayoutPanel1.Controls.Add(this.btnMasOpciones);
            this.flowLayoutPanel1.Controls.Add(this.btnCaracteristicas);
            this.flowLayoutPanel1.Controls.Add(this.btnComponentes);
            this.flowLayoutPanel1.Controls.Add(this.btnEliminar);
            this.flowLayoutPanel1.Controls.Add(this.btnTecladoTactil);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(640, 100);
            this.flowLayoutPanel1.TabIndex = 28;
            // 
            // btnAumentarCantidad
            // 
            this.btnAumentarCantidad.Name = "btnAumentarCantidad";
            this.btnAumentarCantidad.UseVisualStyleBackColor = true;
            this.btnAumentarCantidad.Size = new System.Drawing.Size(100, 44);
            this.btnAumentarCantidad.TabIndex = 29;
            this.btnAumentarCantidad.Text = "+";
            this.btnAumentarCantidad.Click += new System.EventHandler(this.btnAumentarCantidad_Click);
            // 
            // btnDisminuirCantidad
            // 
            this.btnDisminuirCantidad.Name = "btnDisminuirCantidad";
            this.btnDisminuirCantidad.UseVisualStyleBackColor = true;
            this.btnDisminuirCantidad.Size = new System.Drawing.Size(100, 44);
            this.btnDisminuirCantidad.TabIndex = 30;
            this.btnDisminuirCantidad.Text = "-";
            this.btnDisminuirCantidad.Click += new System.EventHandler(this.btnDisminuirCantidad_Click);
            // 
            // btnBuscar
            // 
            this.btnBuscar.Name = "btnBuscar";
            this.btnBuscar.UseVisualStyleBackColor = true;
            this.btnBuscar.Size = new System.Drawing.Size(100, 44);
            this.btnBuscar.TabIndex = 31;
            this.btnBuscar.Text = "Buscar";
            this.btnBuscar.Click += new System.EventHandler(this.btnBuscar_Click);
            // 
            // btnMasOpciones
            // 
            this.btnMasOpciones.Name = "btnMasOpciones";
            this.btnMasOpciones.UseVisualStyleBackColor = true;
            this.btnMasOpciones.Size = new System.Drawing.Size(100, 44);
            this.btnMasOpciones.TabIndex = 32;
            this.btnMasOpciones.Text = "Más opciones";
            this.btnMasOpciones.Click += new System.EventHandler(this.btnMasOpciones_Click);
            // 
            // btnCaracteristicas
            // 
            this.btnCaracteristicas.Name = "btnCaracteristicas";
            this.btnCaracteristicas.UseVisualStyleBackColor = true;
            this.btnCaracteristicas.Size = new System.Drawing.Size(100, 44);
            this.btnCaracteristicas.TabIndex = 33;
            this.btnCaracteristicas.Text = "Características";
            this.btnCaracteristicas.Click += new System.EventHandler(this.btnCaracteristicas_Click);
            // 
            // btnComponentes
            // 
            this.btnComponentes.Name = "btnComponentes";
            this.btnComponentes.UseVisualStyleBackColor = true;
            this.btnComponentes.Size = new System.Drawing.Size(100, 44);
            this.btnComponentes.TabIndex = 34;
            this.btnComponentes.Text = "Componentes";
            this.btnComponentes.Click += new System.EventHandler(this.btnComponentes_Click);
            // 
            // btnEliminar
            // 
            this.btnEliminar.Name = "btnEliminar";
            this.btnEliminar.UseVisualStyleBackColor = true;
            this.btnEliminar.Size = new System.Drawing.Size(100, 44);
            this.btnEliminar.TabIndex = 35;
            this.btnEliminar.Text = "Eliminar";
            this.btnEliminar.Click += new System.EventHandler(this.btnEliminar_Click);
            // 
            // btnTecladoTactil
            // 
            this.btnTecladoTactil.Name = "btnTecladoTactil";
            this.btnTecladoTactil.UseVisualStyleBackColor = true;
            this.btnTecladoTactil.Size = new System.Drawing.Size(100, 44);
            this.btnTecladoTactil.TabIndex = 36;
            this.btnTecladoTactil.Text = "Teclado";
            this.btnTecladoTactil.Click += new System.EventHandler(this.btnTecladoTactil_Click);
            // 
            // txtTotalFacturaDoc
            // 
            this.txtTotalFacturaDoc.Location = new System.Drawing.Point(8, 8);
            this.txtTotalFacturaDoc.Name = "txtTotalFacturaDoc";
            this.txtTotalFacturaDoc.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold);
            this.txtTotalFacturaDoc.ReadOnly = true;
            this.txtTotalFacturaDoc.Size = new System.Drawing.Size(200, 35);
            this.txtTotalFacturaDoc.TabIndex = 37;
            this.txtTotalFacturaDoc.Text = "$ 0";
            // 
            // txtObservaciones
            // 
            this.txtObservaciones.Location = new System.Drawing.Point(8, 50);
            this.txtObservaciones.Name = "txtObservaciones";
            this.txtObservaciones.Multiline = true;
            this.txtObservaciones.Size = new System.Drawing.Size(200, 50);
            this.txtObservaciones.TabIndex = 38;
            // 
            // btnTotalizar
            // 
            this.btnTotalizar.Location = new System.Drawing.Point(215, 8);
            this.btnTotalizar.Name = "btnTotalizar";
            this.btnTotalizar.UseVisualStyleBackColor = true;
            this.btnTotalizar.Size = new System.Drawing.Size(100, 92);
            this.btnTotalizar.TabIndex = 39;
            this.btnTotalizar.Text = "Totalizar";
            this.btnTotalizar.Click += new System.EventHandler(this.btnTotalizar_Click);
            // 
            // btnCobroRapido
            // 
            this.btnCobroRapido.Location = new System.Drawing.Point(320, 8);
            this.btnCobroRapido.Name = "btnCobroRapido";
            this.btnCobroRapido.UseVisualStyleBackColor = true;
            this.btnCobroRapido.Size = new System.Drawing.Size(100, 92);
            this.btnCobroRapido.TabIndex = 40;
            this.btnCobroRapido.Text = "Cobro rápido";
            this.btnCobroRapido.Click += new System.EventHandler(this.btnCobroRapido_Click);
            // 
            // btnPreFactura
            // 
            this.btnPreFactura.Location = new System.Drawing.Point(425, 8);
            this.btnPreFactura.Name = "btnPreFactura";
            this.btnPreFactura.UseVisualStyleBackColor = true;
            this.btnPreFactura.Size = new System.Drawing.Size(100, 92);
            this.btnPreFactura.TabIndex = 41;
            this.btnPreFactura.Text = "Pre-factura";
            this.btnPreFactura.Click += new System.EventHandler(this.btnPreFactura_Click);
            // 
            // btnMesas
            // 
            this.btnMesas.Location = new System.Drawing.Point(530, 8);
            this.btnMesas.Name = "btnMesas";
            this.btnMesas.UseVisualStyleBackColor = true;
            this.btnMesas.Size = new System.Drawing.Size(100, 92);
            this.btnMesas.TabIndex = 42;
            this.btnMesas.Text = "Mesas";
            this.btnMesas.Click += new System.EventHandler(this.btnMesas_Click);
            // 
            // splitContainer5
            // 
            this.splitContainer5.Panel1.Controls.Add(this.panel3);
            this.splitContainer5.Panel1.Controls.Add(this.labelFamilia);
            this.splitContainer5.Panel2.Controls.Add(this.splitContainer9);
            this.splitContainer5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer5.Location = new System.Drawing.Point(0, 0);
            this.splitContainer5.Name = "splitContainer5";
            this.splitContainer5.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer5.Size = new System.Drawing.Size(636, 760);
            this.splitContainer5.SplitterDistance = 86;
            this.splitContainer5.TabIndex = 43;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.pnlFamilias);
            this.panel3.Controls.Add(this.btnfamiliaatras);
            this.panel3.Controls.Add(this.btnfamiliaadelante);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 26);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(636, 60);
            this.panel3.TabIndex = 44;
            // 
            // pnlFamilias
            // 
            this.pnlFamilias.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFamilias.Location = new System.Drawing.Point(0, 0);
            this.pnlFamilias.Name = "pnlFamilias";
            this.pnlFamilias.AutoScroll = true;
            this.pnlFamilias.Size = new System.Drawing.Size(546, 60);
            this.pnlFamilias.TabIndex = 45;
            // 
            // btnfamiliaatras
            // 
            this.btnfamiliaatras.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnfamiliaatras.Name = "btnfamiliaatras";
            this.btnfamiliaatras.UseVisualStyleBackColor = true;
            this.btnfamiliaatras.Size = new System.Drawing.Size(45, 60);
            this.btnfamiliaatras.TabIndex = 46;
            this.btnfamiliaatras.Text = "<";
            this.btnfamiliaatras.Click += new System.EventHandler(this.btnfamiliaatras_Click);
            // 
            // btnfamiliaadelante
            // 
            this.btnfamiliaadelante.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnfamiliaadelante.Name = "btnfamiliaadelante";
            this.btnfamiliaadelante.UseVisualStyleBackColor = true;
            this.btnfamiliaadelante.Size = new System.Drawing.Size(45, 60);
            this.btnfamiliaadelante.TabIndex = 47;
            this.btnfamiliaadelante.Text = ">";
            this.btnfamiliaadelante.Click += new System.EventHandler(this.btnfamiliaadelante_Click);
            // 
            // labelFamilia
            // 
            this.labelFamilia.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelFamilia.Location = new System.Drawing.Point(0, 0);
            this.labelFamilia.Name = "labelFamilia";
            this.labelFamilia.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.labelFamilia.Size = new System.Drawing.Size(636, 26);
            this.labelFamilia.TabIndex = 48;
            this.labelFamilia.Text = "FAMILIAS";
            // 
            // splitContainer9
            // 
            this.splitContainer9.Panel1.Controls.Add(this.pnlreferencias);
            this.splitContainer9.Panel2.Controls.Add(this.panel2);
            this.splitContainer9.Panel2.Controls.Add(this.lblFamilia);
            this.splitContainer9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer9.Location = new System.Drawing.Point(0, 0);
            this.splitContainer9.Name = "splitContainer9";
            this.splitContainer9.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.splitContainer9.Size = new System.Drawing.Size(636, 674);
            this.splitContainer9.SplitterDistance = 520;
            this.splitContainer9.TabIndex = 49;
            // 
            // pnlreferencias
            // 
            this.pnlreferencias.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlreferencias.Location = new System.Drawing.Point(0, 0);
            this.pnlreferencias.Name = "pnlreferencias";
            this.pnlreferencias.AutoScroll = true;
            this.pnlreferencias.Size = new System.Drawing.Size(520, 674);
            this.pnlreferencias.TabIndex = 50;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnsubirreferencias);
            this.panel2.Controls.Add(this.btnbajarreferencias);
            this.panel2.Controls.Add(this.btnCerrar);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 26);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(112, 648);
            this.panel2.TabIndex = 51;
            // 
            // lblFamilia
            // 
            this.lblFamilia.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblFamilia.Location = new System.Drawing.Point(0, 0);
            this.lblFamilia.Name = "lblFamilia";
            this.lblFamilia.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblFamilia.Size = new System.Drawing.Size(112, 26);
            this.lblFamilia.TabIndex = 52;
            // 
            // btnsubirreferencias
            // 
            this.btnsubirreferencias.Location = new System.Drawing.Point(4, 4);
            this.btnsubirreferencias.Name = "btnsubirreferencias";
            this.btnsubirreferencias.UseVisualStyleBackColor = true;
            this.btnsubirreferencias.Size = new System.Drawing.Size(104, 80);
            this.btnsubirreferencias.TabIndex = 53;
            this.btnsubirreferencias.Text = "Subir";
            this.btnsubirreferencias.Click += new System.EventHandler(this.btnsubirreferencias_Click);
            // 
            // btnbajarreferencias
            // 
            this.btnbajarreferencias.Location = new System.Drawing.Point(4, 88);
            this.btnbajarreferencias.Name = "btnbajarreferencias";
            this.btnbajarreferencias.UseVisualStyleBackColor = true;
            this.btnbajarreferencias.Size = new System.Drawing.Size(104, 80);
            this.btnbajarreferencias.TabIndex = 54;
            this.btnbajarreferencias.Text = "Bajar";
            this.btnbajarreferencias.Click += new System.EventHandler(this.btnbajarreferencias_Click);
            // 
            // btnCerrar
            // 
            this.btnCerrar.Location = new System.Drawing.Point(4, 560);
            this.btnCerrar.Name = "btnCerrar";
            this.btnCerrar.UseVisualStyleBackColor = true;
            this.btnCerrar.Size = new System.Drawing.Size(104, 80);
            this.btnCerrar.TabIndex = 55;
            this.btnCerrar.Text = "Cerrar";
            this.btnCerrar.Click += new System.EventHandler(this.btnCerrar_Click);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // drarolorFacturacionPosPeluqueria
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1280, 760);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FACTURACIÓN";
            this.Controls.Add(this.splitContainer1);
            this.Name = "drarolorFacturacionPosPeluqueria";
            this.Load += new System.EventHandler(this.drarolorFacturacionPosPeluqueria_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.drarolorFacturacionPosBarP_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.grdDetalle)).EndInit();
            this.panel2.ResumeLayout(false);
            this.pnlreferencias.ResumeLayout(false);
            this.splitContainer9.Panel1.ResumeLayout(false);
            this.splitContainer9.Panel2.ResumeLayout(false);
            this.splitContainer9.ResumeLayout(false);
            this.pnlFamilias.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.splitContainer5.Panel1.ResumeLayout(false);
            this.splitContainer5.Panel2.ResumeLayout(false);
            this.splitContainer5.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.splitContainer4.Panel1.ResumeLayout(false);
            this.splitContainer4.Panel2.ResumeLayout(false);
            this.splitContainer4.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.splitContainer6.Panel1.ResumeLayout(false);
            this.splitContainer6.Panel2.ResumeLayout(false);
            this.splitContainer6.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            this.splitContainer3.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnCambiarPeluquero;
        private System.Windows.Forms.Button btnCerrar;
    }
}
