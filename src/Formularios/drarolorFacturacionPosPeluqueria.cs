/*
 * Point-of-sale invoicing form. On load it checks the configured cash register (caja) against the
 * database and takes its warehouse, numbering sequence and price list, then loads a default client
 * and seller and builds touch buttons for product groups and their references. The constructors
 * only store the mesa, caja, user and seller identifiers, and Load reads them when the form is
 * shown. CargarFamilias draws a configured grid of group buttons and at once draws the references
 * of the first group. Clicking a group button redraws the reference panel for that group, with
 * IdListaPrecios choosing the price column. When no invoice number was given, Load ends by marking
 * the invoice as on hold and calling GuardarFactura.
 */
#region Using directives

using System;
using DevExpress.XtraBars;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Globalization;
using System.IO;
using SELRAZO.Reportes;
using System.Data;
using Newtonsoft.Json;

#endregion Using directives


namespace SELRAZO.Formularios
{
    public partial class drarolorFacturacionPosPeluqueria : System.Windows.Forms.Form
    {
        #region Declaraciones

        System.TimeSpan gtimespan;
        private SplitContainer splitContainer1;
        private SplitContainer splitContainer2;
        private TextBox txtNumero;
        private Label label1;
        private TextBox txtIdMesero;
        private Label label2;
        private Label lblTiempoTrans;
        private Label lblPuesto;
        private Label label3;
        private TextBox txtIdCliente;
        private TextBox txtNombreCliente;
        private Button btnConsularClientes;
        private TextBox txtCodigoRef;
        private Button btnCodigoRefBarra;
        private SplitContainer splitContainer3;
        private DataGridView grdDetalle;
        private FlowLayoutPanel flowLayoutPanel1;
        private Button btnAumentarCantidad;
        private Button btnDisminuirCantidad;
        private Button btnBuscar;
        private Button btnMasOpciones;
        private Button btnCaracteristicas;
        private Button btnComponentes;
        private Button btnEliminar;
        private SplitContainer splitContainer4;
        private Panel pnlreferencias;
        private Button btnTotalizar;
        private Button btnCobroRapido;
        private Button btnTecladoTactil;
        private Button btnMesas;
        private CheckBox chkAnulado;
        private CheckBox chkespera;
        private CheckBox chkTrasmitido;
        private TextBox txtObservaciones;
        private Button btnPreFactura;
        private Timer timer1;
        private SplitContainer splitContainer6; private Panel panel1; public DevExpress.XtraEditors.TextEdit txtDescripcion_Modifica_Ref;
        private Button btnAgregar_Modifica_Ref; public DevExpress.XtraEditors.TextEdit txtCantidad_Modifica_Ref;
        public DevExpress.XtraEditors.TextEdit txtValor_Modifica_Ref; private TextBox txtTotalFacturaDoc;
        private SplitContainer splitContainer5;
        private DevExpress.XtraEditors.LabelControl lblFamilia;
        private DevExpress.XtraEditors.LabelControl labelFamilia;
        private Panel pnlFamilias;
        private Button btnfamiliaadelante;
        private Button btnfamiliaatras;
        private Button btnbajarreferencias;
        private Button btnsubirreferencias;
        private Panel panel3;
        private SplitContainer splitContainer9;
        private Panel panel2;
        string ControlFoco = "";

        /// <summary>
        /// Numbering sequence id copied from the caja row in Load; an empty value stops Load and
        /// closes the form.
        /// </summary>
        string IdConsecutivo = "";
        /// <summary>
        /// Cash register id passed to a constructor; Load looks it up and closes the form when no
        /// row comes back.
        /// </summary>
        string IdCaja = "";
        string IdBodega = "";
        /// <summary>
        /// Suffix appended to "PrecioVenta" to pick the price column, so with "2" the reference
        /// tables are read from PrecioVenta2.
        /// </summary>
        string IdListaPrecios = "";
        string strCodigoMesa = "";
        string IdUsuario = "";
        /// <summary>
        /// Group whose references were last drawn; it is set only when that group returned at least
        /// one row.
        /// </summary>
        private string IdGrupo = "";

        bool guardaractivado = false;

        string gIdVendedor = "";
        /// <summary>
        /// Filled in Load from the vendedorcontado app setting when present, otherwise left empty.
        /// </summary>
        string gIdMesero = "";

        string gIdEstudiante = "";

        /// <summary>
        /// Stays 1 unless the constructor that takes a client count sets it.
        /// </summary>
        int gCantidadClientes = 1;
        /// <summary>
        /// Set only by the constructor that takes the split-account flag; false otherwise.
        /// </summary>
        bool gsepararcuenta = false;

        //Vriable para almacenar información del formato de fecha
        DateTimeFormatInfo dateTimeFormats = new CultureInfo("Es-Es").DateTimeFormat;

        /// <summary>
        /// Set at construction and set again in Load once the caja checks pass, so all three hold
        /// the load time.
        /// </summary>
        DateTime dtmFecha = DateTime.Now;
        DateTime dtmFechaVencimiento = DateTime.Now;
        DateTime dtmFechaCreacion = DateTime.Now;

        //Variables para almacenar los totales
        decimal Totales_TotalUnidades = 0;
        decimal Totales_TotalAntesDescuento = 0;
        decimal Totales_TotalDescuento = 0;
        decimal Totales_ValorIVA = 0;
        decimal Totales_TotalImpoconsumo = 0;
        decimal Totales_PorcentajePropina = 0;
        decimal Totales_TotalPropina = 0;
        decimal Totales_TotalFactura = 0;

        decimal Totales_PorcDescuento = 0;
        decimal Totales_IPC = 0;

        //Variables para almacenar los valores cargados de los items (temporales)
        string LecturaItems_ID = "";
        string LecturaItems_CodigoRef = "";
        string LecturaItems_DescripcionRef = "";
        string LecturaItems_IdRegistro = "";

        decimal LecturaItems_CantidadRef = 0;
        decimal LecturaItems_Valor = 0;
        decimal LecturaItems_IVA = 0;
        decimal LecturaItems_DescuentoRef = 0;
        decimal LecturaItems_Impoconsumo = 0;
        decimal LecturaItems_Costo = 0;

        decimal LecturaItems_IPC = 0;

        string LecturaItems_IdBodega = "";

        bool LecturaItems_EsServicio = false;
        bool LecturaItems_SolicitaVendedor = false;

        /// <summary>
        /// Empty means Load creates and saves a new on-hold invoice; only the second identifier
        /// constructor can fill it.
        /// </summary>
        string gnumfact = "";
        /// <summary>
        /// Grows by one page of group buttons (columns times rows) on every CargarFamilias call.
        /// </summary>
        int gposicion_familia = 0;
        /// <summary>
        /// Stays 0 unless the uvt_ventaspos configuration value is non-empty and parses as a
        /// decimal.
        /// </summary>
        decimal uvt_ventaspos = 0;
        bool mensajemostrado_uvt = false;

        bool grescatada = false;

        /// <summary>
        /// Set in Load from the urlws app setting when it exists; otherwise stays empty.
        /// </summary>
        string url_dian = "";

        private System.ComponentModel.IContainer components = null;

        #endregion Declaraciones


        #region Constructores

        /// <summary>
        /// Only builds the controls, so every identifier stays empty and Load queries the caja with
        /// an empty id.
        /// </summary>
        public drarolorFacturacionPosPeluqueria()
        {
            InitializeComponent();
        }

        public drarolorFacturacionPosPeluqueria(string paraCodigoMesa, string paraIdCaja, string paraIdUsuario, string paraidvendedor, bool psepararcuenta, string pvacio)
        {
            InitializeComponent();
            // The form Tag is set to "25" by both constructors that take identifiers.
            this.Tag = "25";

            // Stores the mesa, caja, user, seller and split-account flag. gnumfact is never set
            // here, so Load always saves a new on-hold invoice for forms built this way.
            strCodigoMesa = paraCodigoMesa;
            IdCaja = paraIdCaja;
            IdUsuario = paraIdUsuario;
            gIdVendedor = paraidvendedor;

            // lblPuesto and the window title are built from the constructor arguments before Load
            // runs.
            lblPuesto.Text = "Puesto: " + strCodigoMesa;
            gsepararcuenta = psepararcuenta;

            this.Text = "FACTURACIÓN - CAJA: " + IdCaja;

        }

        /// <summary>
        /// Same as the other identifier constructor, but it takes a client count and an invoice
        /// number instead of the split-account flag. A non-empty pnumfactu makes Load skip creating
        /// a new invoice.
        /// </summary>
        public drarolorFacturacionPosPeluqueria(string paraCodigoMesa, string paraIdCaja, string paraIdUsuario, string paraidvendedor,
            int paraCantidadClientes, string pnumfactu)
        {
            InitializeComponent();
            this.Tag = "25";

            strCodigoMesa = paraCodigoMesa;
            IdCaja = paraIdCaja;
            IdUsuario = paraIdUsuario;
            gIdVendedor = paraidvendedor;
            gCantidadClientes = paraCantidadClientes;
            gnumfact = pnumfactu;

            lblPuesto.Text = "Puesto: " + strCodigoMesa;

            this.Text = "FACTURACIÓN - CAJA: " + IdCaja;

        }

        #endregion Constructores


        #region Funciones

        /// <summary>
        /// Runs the caja checks in order: the caja exists, it has an active sequence, and it has a
        /// price list. Each failure shows a warning and returns. Any exception is caught and shown
        /// in frmErrores, including a non-numeric uvt value.
        /// </summary>
        private void drarolorFacturacionPosPeluqueria_Load(object sender, EventArgs e)
        {
            // Starts as an empty table so the finally block has something to dispose even if the
            // lookup throws.
            var dttCajas = new DataTable();
            try
            {
                dttCajas = ReglasNegocio.clsCajas.Seleccionar(IdCaja);
                if (dttCajas.Rows.Count == 0)
                {
                    System.Windows.Forms.MessageBox.Show(String.Format("La caja {0} no se encuentra registrada!", IdCaja), this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    // BeginInvoke posts the close to the message loop, so it runs after this
                    // handler exits rather than in the middle of Load.
                    this.BeginInvoke((System.Windows.Forms.MethodInvoker)delegate { this.Close(); });
                    return;
                }
                else
                {
                    IdBodega = dttCajas.Rows[0]["IdBodega"].ToString();

                    IdConsecutivo = dttCajas.Rows[0]["IdConsecutivo"].ToString();
                    // An empty IdConsecutivo is treated as a deactivated sequence; the warning
                    // shows the Consecutivo column of the same row.
                    if (IdConsecutivo == "")
                    {
                        System.Windows.Forms.MessageBox.Show(String.Format("El consecutivo {0} registrado para la caja se encuentra desactivado!", dttCajas.Rows[0]["Consecutivo"].ToString()), this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        this.BeginInvoke((System.Windows.Forms.MethodInvoker)delegate { this.Close(); });
                        return;
                    }

                    // The DBNull check leaves IdListaPrecios empty for a null column, so the
                    // trimmed blank check below catches both null and whitespace values.
                    if (!Convert.IsDBNull(dttCajas.Rows[0]["IdListaPrecios"])) IdListaPrecios = dttCajas.Rows[0]["IdListaPrecios"].ToString();
                    if (IdListaPrecios.Trim() == "")
                    {
                        System.Windows.Forms.MessageBox.Show(String.Format("La caja {0} no tiene asignada una lista de precios para facturar válida!", dttCajas.Rows[0]["Caja"].ToString().Trim()), this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        this.BeginInvoke((System.Windows.Forms.MethodInvoker)delegate { this.Close(); });
                        return;
                    }

                    // Every form starts with this fixed client id, loaded through CargarCliente
                    // before the seller is set up.
                    txtIdCliente.Text = "222222222222";
                    CargarCliente(txtIdCliente.Text);

                    // Without the vendedorcontado setting gIdMesero stays empty, and the text box
                    // shows only the separator plus whatever the name lookup returns for an empty
                    // id.
                    if (!String.IsNullOrEmpty(System.Configuration.ConfigurationManager.AppSettings["vendedorcontado"]))
                    {
                        gIdMesero = System.Configuration.ConfigurationManager.AppSettings["vendedorcontado"].ToString();
                    }

                    txtIdMesero.Text = gIdMesero + " - " + ReglasNegocio.clsVendedores.SeleccionarNombres(gIdMesero);
                    // The null check keeps url_dian as an empty string when the setting is absent.
                    if(System.Configuration.ConfigurationManager.AppSettings["urlws"] !=null)
                        url_dian = System.Configuration.ConfigurationManager.AppSettings["urlws"];
                        

                    // The cancelled box is disabled for the whole life of the form after load.
                    chkAnulado.Enabled = false;

                    dtmFecha = DateTime.Now;
                    dtmFechaVencimiento = DateTime.Now;
                    dtmFechaCreacion = DateTime.Now;

                    // decimal.Parse uses the current culture. With dot grouping, "1.500" reads as
                    // 1500, and a non-number throws into the catch.
                    string valor_uvt = SELRAZO.ReglasNegocio.clsConfiguracion.SeleccionarValor("uvt_ventaspos");
                    if (!string.IsNullOrEmpty(valor_uvt))
                        uvt_ventaspos = decimal.Parse(valor_uvt);

                    // The grid is configured before CargarFamilias, which also draws the first
                    // group's reference buttons.
                    ConfiguraGrid();

                    txtCodigoRef.Focus();

                    CargarFamilias();

                    // Static login flags hide or disable features for the current user; each
                    // branch only hides or disables and never re-enables.
                    if (drarolorLogin.OcultarArticulos)
                        btnComponentes.Visible = false;
                    if (drarolorLogin.OcultarEliminarProductos)
                        btnEliminar.Visible = false;
                    if (drarolorLogin.OcultarComentarios)
                        btnCaracteristicas.Visible = false;
                    if (!drarolorLogin.ModificaPrecios)
                        txtValor_Modifica_Ref.Enabled = false;
                    if (drarolorLogin.OcultarCobroRapido)
                        btnCobroRapido.Enabled = false;

                    // The second constructor reaches this branch only when it is given an empty
                    // invoice number. The on-hold box is checked before GuardarFactura runs.
                    if (string.IsNullOrEmpty(gnumfact))
                    {
                        chkespera.Checked = true;
                        GuardarFactura();
                    }
                    
                }
                
            }
            catch (Exception exg)
            {
                // The error dialog is modal and is disposed after it closes; Load then ends with
                // the form still open.
                frmErrores objError = new frmErrores(exg);
                objError.BringToFront();
                objError.ShowDialog(this);
                objError.Dispose();
            }
            finally
            {
                // Also runs on the early returns above, because finally executes when return
                // leaves the try block.
                dttCajas.Dispose();
            }

        }

        /// <summary>
        /// Lays out group buttons on pnlFamilias, colfam per row and at most colfam*filasfam in
        /// total. Both loops share x: the inner loop advances it once per button, and the x-- after
        /// each row cancels the outer x++. Example with colfam 4, filasfam 2 and 10 groups: rows
        /// 0-3 and 4-7 are drawn, then numb is 8 and the loop breaks, so groups 8 and 9 get no
        /// button.
        /// </summary>
        private void CargarFamilias()
        {
            DataTable dttData = new DataTable();
            try
            {
                dttData = ReglasNegocio.clsGrupos.SeleccionarActivosPOS();

                int top = pnlFamilias.Top + 1;
                int left = pnlFamilias.Left - 1;
                int numb = 0;
                int colfam = drarolorLogin.NumColumnaFamiliaTPV;
                int filasfam = drarolorLogin.NumFilasFamiliaTPV;

                // Advances on every call, whether or not any groups come back.
                gposicion_familia = gposicion_familia + (colfam * filasfam);

                for (int x = 0; x < dttData.Rows.Count; x++)
                {
                    // Checked only at the start of a row, and each full row adds colfam, so numb
                    // reaches the limit exactly. A zero column or row count makes the limit 0, so
                    // the loop breaks before anything is drawn, including the first group's
                    // references.
                    if (numb == (colfam * filasfam)) { break; }

                    // Only the first group's references are drawn here; other groups are drawn
                    // when their button is clicked.
                    if (x == 0)
                        CargarProductos(dttData.Rows[x]["IdGrupo"].ToString(),
                            dttData.Rows[x]["Grupo"].ToString().TrimEnd().TrimStart());

                    for (int i = 0; i < colfam; i++)
                    {
                        // Guards the last, possibly partial row, where the inner loop would
                        // otherwise run past the end of the table.
                        if (x < dttData.Rows.Count)
                        {
                            numb++;
                            Button btnografico = new Button();
                            btnografico.Size = new Size(90, 48);
                            btnografico.Font = new Font("Microsoft Sans Serif", 7F, FontStyle.Regular);
                            btnografico.FlatStyle = FlatStyle.Flat;
                            // A "Transparent" colour gets a WhiteSmoke border instead of its own
                            // colour; an empty colour falls back to WhiteSmoke for both back and
                            // border.
                            if (dttData.Rows[x]["colorboton"].ToString() != "")
                            {
                                btnografico.BackColor = drarolorMaestroSubgrupos.ColorDesdeNombre(dttData.Rows[x]["colorboton"].ToString());
                                if (dttData.Rows[x]["colorboton"].ToString() == "Transparent")
                                    btnografico.FlatAppearance.BorderColor = Color.FromName("WhiteSmoke");
                                else
                                    btnografico.FlatAppearance.BorderColor = drarolorMaestroSubgrupos.ColorDesdeNombre(dttData.Rows[x]["colorboton"].ToString());
                            }
                            else
                            {
                                btnografico.BackColor = Color.WhiteSmoke;
                                btnografico.FlatAppearance.BorderColor = Color.WhiteSmoke;
                            }

                            if (dttData.Rows[x]["colorletra"].ToString() != "")
                                btnografico.ForeColor = drarolorMaestroSubgrupos.ColorDesdeNombre(dttData.Rows[x]["colorletra"].ToString());

                            btnografico.Top = top;
                            btnografico.Left = left;
                            // The Name holds the IdGrupo, which btngrupo_Click reads back to query
                            // that group's references.
                            btnografico.Name = dttData.Rows[x]["IdGrupo"].ToString();
                            btnografico.Text = dttData.Rows[x]["Grupo"].ToString().TrimEnd().TrimStart();
                            // When the image file exists the caption is cleared and only the
                            // picture shows.
                            if (File.Exists(dttData.Rows[x]["RutaImagen"].ToString()))
                            {
                                // Image.FromFile keeps the file open for as long as the image is
                                // in use.
                                btnografico.Image = Image.FromFile(dttData.Rows[x]["RutaImagen"].ToString());
                                btnografico.BackgroundImageLayout = ImageLayout.Stretch;
                                btnografico.ImageAlign = ContentAlignment.TopCenter;

                                btnografico.Text = "";
                            }

                            btnografico.Click += btngrupo_Click;

                            pnlFamilias.Controls.Add(btnografico);
                            // Buttons are 90x48 and step 93 px across and 49 px down, leaving gaps
                            // of 3 px and 1 px.
                            left = left + 93;
                            x++;
                        }
                    }
                    top = top + 49;
                    left = pnlFamilias.Left - 1;
                    // Undoes the inner loop's last advance so the outer x++ lands on the next
                    // unused row.
                    x--;

                }
            }
            catch (Exception exg)
            {
                // Failures here, such as an unreadable image file, are shown in frmErrores;
                // buttons already added stay on the panel.
                frmErrores objError = new frmErrores(exg);
                objError.BringToFront();
                objError.ShowDialog(this);
                objError.Dispose();
            }
            finally
            {
                dttData.Dispose();
            }
        }

        /// <summary>
        /// Redraws pnlreferencias with one button and three labels per reference row of the group,
        /// CantidadColumnasPV per row, sharing x between the loops as CargarFamilias does. A row is
        /// 116 px high, or 126 when any description in it has more than 15 characters and needs a
        /// second label line. The group id and name come from the parameters.
        /// </summary>
        private void CargarProductos(string pidgrupo, string pnombregrupo)
        {
            var dttreferencias = new DataTable();
            try
            {
                // Called before the query, so it runs even when the group has no references and
                // the method returns early.
                drarolorFacturacionPosBar.LiberarControles(pnlreferencias, null);
                dttreferencias = ReglasNegocio.clsReferencias.SeleccionarGruposSubgruposReferencias(pidgrupo);
                // An empty group leaves lblFamilia and IdGrupo unchanged.
                if (dttreferencias.Rows.Count == 0) return;

                lblFamilia.Text = pnombregrupo;

                IdGrupo = "";
                IdGrupo = pidgrupo;
                int top = pnlreferencias.Top - 1;
                int left = pnlreferencias.Left - 1;
                int columnasrefpos = drarolorLogin.CantidadColumnasPV;
                // A zero or negative column count returns here. Without this check the inner loop
                // would never advance x, and the outer loop would not end. lblFamilia and IdGrupo
                // are already set at this point.
                if (columnasrefpos <= 0) return;

                bool quebrarlinea = false;
                string nombreref = "";
                string rowRefDescripcion = "";

                for (int x = 0; x < dttreferencias.Rows.Count; x++)
                {
                    // Reset for each row, so only that row's descriptions decide its height.
                    quebrarlinea = false;
                    for (int i = 0; i < columnasrefpos; i++)
                    {
                        if (x < dttreferencias.Rows.Count)
                        {
                            Button btngrafico = new Button();
                            Label lbl1 = new Label();
                            Label lbl2 = new Label();
                            Label lblprecio = new Label();

                            btngrafico.Size = new Size(100, 90);
                            btngrafico.Font = new Font("Microsoft Sans Serif", 7F);
                            btngrafico.FlatStyle = FlatStyle.Flat;

                            lbl1.Font = new Font("Microsoft Sans Serif", 7F);
                            lbl2.Font = new Font("Microsoft Sans Serif", 7F);
                            lblprecio.Font = new Font("Microsoft Sans Serif", 7F);

                            if (dttreferencias.Rows[x]["colorboton"].ToString() != "")
                            {
                                btngrafico.BackColor = drarolorMaestroSubgrupos.ColorDesdeNombre(dttreferencias.Rows[x]["colorboton"].ToString());
                                if (dttreferencias.Rows[x]["colorboton"].ToString() == "Transparent")
                                    btngrafico.FlatAppearance.BorderColor = Color.FromName("WhiteSmoke");
                                else
                                    btngrafico.FlatAppearance.BorderColor = drarolorMaestroSubgrupos.ColorDesdeNombre(dttreferencias.Rows[x]["colorboton"].ToString());
                            }
                            else
                            {
                                btngrafico.BackColor = Color.WhiteSmoke;
                                btngrafico.FlatAppearance.BorderColor = Color.WhiteSmoke;
                            }

                            if (dttreferencias.Rows[x]["colorletra"].ToString() != "")
                                btngrafico.ForeColor = drarolorMaestroSubgrupos.ColorDesdeNombre(dttreferencias.Rows[x]["colorletra"].ToString());

                            btngrafico.Top = top;
                            btngrafico.Left = left;
                            btngrafico.Name = dttreferencias.Rows[x]["Codigo"].ToString();
                            rowRefDescripcion = dttreferencias.Rows[x]["Descripcion"].ToString().TrimStart().TrimEnd();
                            lbl1.Height = 13;
                            lbl1.Width = 108;
                            lbl2.Height = 13;
                            lbl2.Width = 100;
                            // Descriptions up to 15 characters fit on lbl1. The hidden lbl2 and
                            // the price share the second line at +100.
                            if (rowRefDescripcion.Length <= 15)
                            {
                                lbl1.Top = btngrafico.Top + 89;
                                lbl1.Left = left;

                                lbl2.Top = btngrafico.Top + 100;
                                lbl2.Left = left;
                                lbl2.Visible = false;

                                lblprecio.Top = btngrafico.Top + 100;
                                lblprecio.Left = left;

                                lbl1.Name = "lblreferencia" + dttreferencias.Rows[x]["Codigo"].ToString();
                                lbl1.Text = rowRefDescripcion;

                                lbl2.Name = "lblreferencia" + dttreferencias.Rows[x]["Codigo"].ToString();
                                lbl2.Text = rowRefDescripcion;
                            }
                            else
                            {
                                // Longer descriptions split at 15 characters: "CORTE CABALLERO
                                // CLASICO" (23 chars) gives lbl1 "CORTE CABALLERO" and lbl2 "
                                // CLASICO" (23-15=8 chars). The price moves down to +111.
                                lbl1.Top = btngrafico.Top + 89;
                                lbl1.Left = left;

                                lbl2.Top = btngrafico.Top + 100;
                                lbl2.Left = left;

                                lblprecio.Top = btngrafico.Top + 111;
                                lblprecio.Left = left;

                                lbl1.Name = "lblreferencia" + dttreferencias.Rows[x]["Codigo"].ToString();
                                lbl1.Text = rowRefDescripcion.Substring(0, 15);

                                lbl2.Name = "lblreferencia" + dttreferencias.Rows[x]["Codigo"].ToString();
                                lbl2.Text = rowRefDescripcion.Substring(15, rowRefDescripcion.Length - lbl1.Text.Length);

                                quebrarlinea = true;
                            }

                            // Rows with EsSubgrupo "1" are subgroups and have no price. The Tag
                            // records the kind: "1" for a subgroup, empty for a product.
                            if (dttreferencias.Rows[x]["EsSubgrupo"].ToString() != "1")
                            {
                                btngrafico.Tag = "";

                                lblprecio.Name = "lblprecioventa" + dttreferencias.Rows[x]["Codigo"].ToString();
                                // "c0" formats the price as currency with no decimals in the
                                // current culture, and a literal "$" goes in front of it. A null
                                // or non-numeric price throws into the catch.
                                lblprecio.Text = "$" + Decimal.Parse(dttreferencias.Rows[x]["PrecioVenta" + IdListaPrecios].ToString()).ToString("c0");
                                lblprecio.Height = 13;
                                lblprecio.Width = 100;

                                // Available products show their image with the labels beneath.
                                // Without an image file, the description and price go on the
                                // button itself and all three labels are hidden.
                                if (dttreferencias.Rows[x]["productoagotado"].ToString() != "1")
                                {
                                    if (File.Exists(dttreferencias.Rows[x]["RutaImagen"].ToString()))
                                    {
                                        btngrafico.Image = Image.FromFile(dttreferencias.Rows[x]["RutaImagen"].ToString());
                                        btngrafico.ImageAlign = ContentAlignment.TopCenter;
                                        btngrafico.BackgroundImageLayout = ImageLayout.Stretch;
                                    }
                                    else
                                    {
                                        nombreref = rowRefDescripcion + Environment.NewLine;
                                        nombreref = nombreref + "$" + Decimal.Parse(dttreferencias.Rows[x]["PrecioVenta" + IdListaPrecios].ToString()).ToString("c0");

                                        btngrafico.Text = nombreref;

                                        lblprecio.Visible = false;
                                        lbl2.Visible = false;
                                        lbl1.Visible = false;
                                    }
                                }
                                else
                                {
                                    // Out-of-stock products always show the built-in agotado
                                    // image, whatever RutaImagen holds, and keep their labels
                                    // visible.
                                    btngrafico.Image = SELRAZO.Properties.Resources.productoagotado;
                                    btngrafico.ImageAlign = ContentAlignment.TopCenter;
                                    btngrafico.BackgroundImageLayout = ImageLayout.Stretch;

                                    btngrafico.AccessibleName = "Producto agotado";

                                }

                            }
                            else
                            {
                                // Subgroups never show labels; their name goes on the button only
                                // when no image file exists.
                                lblprecio.Visible = false;
                                lbl2.Visible = false;
                                lbl1.Visible = false;

                                btngrafico.Tag = "1";
                                if (File.Exists(dttreferencias.Rows[x]["RutaImagen"].ToString()))
                                {
                                    btngrafico.Image = Image.FromFile(dttreferencias.Rows[x]["RutaImagen"].ToString());
                                    btngrafico.ImageAlign = ContentAlignment.TopCenter;
                                    btngrafico.BackgroundImageLayout = ImageLayout.Stretch;
                                }
                                else
                                {
                                    nombreref = rowRefDescripcion;

                                    btngrafico.Text = nombreref;
                                }
                            }

                            btngrafico.Click += btnreferencia_Click;

                            // Reference buttons are 100x90 and step 105 px across.
                            left = left + 105;

                            // Hidden labels are still added, so every reference adds four controls
                            // to the panel.
                            pnlreferencias.Controls.Add(btngrafico);
                            pnlreferencias.Controls.Add(lbl1);
                            pnlreferencias.Controls.Add(lbl2);
                            pnlreferencias.Controls.Add(lblprecio);
                            x++;
                        }
                    }
                    if (quebrarlinea)
                        top = top + 126;
                    else
                        top = top + 116;
                    left = pnlreferencias.Left - 1;
                    x--;
                }
            }
            catch (Exception exg)
            {
                frmErrores objError = new frmErrores(exg);
                objError.BringToFront();
                objError.ShowDialog(this);
                objError.Dispose();
            }
            finally
            {
                // Only the table is disposed; the buttons and labels stay in pnlreferencias.
                dttreferencias.Dispose();
            }
        }

        /// <summary>
        /// Handler attached to each group button by CargarFamilias. It repeats CargarProductos'
        /// layout, taking the group id from the button Name and the lblFamilia caption from its
        /// Text. The two share no code, so a layout change made in one is not seen in the other.
        /// </summary>
        private void btngrupo_Click(object sender, EventArgs e)
        {
            DataTable dttreferencias = new DataTable();
            // The cast runs outside the try; in the code shown, this handler is attached only to
            // Button instances.
            Button btnClicked = (Button)sender;
            try
            {
                drarolorFacturacionPosBar.LiberarControles(pnlreferencias, null);
                dttreferencias = ReglasNegocio.clsReferencias.SeleccionarGruposSubgruposReferencias(btnClicked.Name);
                // An empty group returns before lblFamilia and IdGrupo change, so they still
                // describe the previous group.
                if (dttreferencias.Rows.Count == 0) return;

                lblFamilia.Text = btnClicked.Text;

                IdGrupo = "";
                IdGrupo = btnClicked.Name;
                int top = pnlreferencias.Top - 1;
                int left = pnlreferencias.Left - 1;
                int columnasrefpos = drarolorLogin.CantidadColumnasPV;
                // As in CargarProductos, a non-positive column count must return here or the outer
                // loop would never advance.
                if (columnasrefpos <= 0) return;

                bool quebrarlinea = false;
                string nombreref = "";
                string rowRefDescripcion = "";

                for (int x = 0; x < dttreferencias.Rows.Count; x++)
                {
                    // Reset for each row, so a long description raises only the row it sits in.
                    quebrarlinea = false;
                    for (int i = 0; i < columnasrefpos; i++)
                    {
                        if (x < dttreferencias.Rows.Count)
                        {
                            Button btngrafico = new Button();
                            Label lbl1 = new Label();
                            Label lbl2 = new Label();
                            Label lblprecio = new Label();

                            btngrafico.Size = new Size(100, 90);
                            btngrafico.Font = new Font("Microsoft Sans Serif", 7F);
                            btngrafico.FlatStyle = FlatStyle.Flat;

                            lbl1.Font = new Font("Microsoft Sans Serif", 7F);
                            lbl2.Font = new Font("Microsoft Sans Serif", 7F);
                            lblprecio.Font = new Font("Microsoft Sans Serif", 7F);

                            if (dttreferencias.Rows[x]["colorboton"].ToString() != "")
                            {
                                btngrafico.BackColor = drarolorMaestroSubgrupos.ColorDesdeNombre(dttreferencias.Rows[x]["colorboton"].ToString());
                                if (dttreferencias.Rows[x]["colorboton"].ToString() == "Transparent")
                                    btngrafico.FlatAppearance.BorderColor = Color.FromName("WhiteSmoke");
                                else
                                    btngrafico.FlatAppearance.BorderColor = drarolorMaestroSubgrupos.ColorDesdeNombre(dttreferencias.Rows[x]["colorboton"].ToString());
                            }
                            else
                            {
                                btngrafico.BackColor = Color.WhiteSmoke;
                                btngrafico.FlatAppearance.BorderColor = Color.WhiteSmoke;
                            }

                            if (dttreferencias.Rows[x]["colorletra"].ToString() != "")
                                btngrafico.ForeColor = drarolorMaestroSubgrupos.ColorDesdeNombre(dttreferencias.Rows[x]["colorletra"].ToString());

                            btngrafico.Top = top;
                            btngrafico.Left = left;
                            btngrafico.Name = dttreferencias.Rows[x]["Codigo"].ToString();
                            rowRefDescripcion = dttreferencias.Rows[x]["Descripcion"].ToString().TrimStart().TrimEnd();
                            lbl1.Height = 13;
                            lbl1.Width = 108;
                            lbl2.Height = 13;
                            lbl2.Width = 100;
                            // Same 15-character split and label offsets as in CargarProductos.
                            if (rowRefDescripcion.Length <= 15)
                            {
                                lbl1.Top = btngrafico.Top + 89;
                                lbl1.Left = left;

                                lbl2.Top = btngrafico.Top + 100;
                                lbl2.Left = left;
                                lbl2.Visible = false;

                                lblprecio.Top = btngrafico.Top + 100;
                                lblprecio.Left = left;

                                lbl1.Name = "lblreferencia" + dttreferencias.Rows[x]["Codigo"].ToString();
                                lbl1.Text = rowRefDescripcion;

                                lbl2.Name = "lblreferencia" + dttreferencias.Rows[x]["Codigo"].ToString();
                                lbl2.Text = rowRefDescripcion;
                            }
                            else
                            {
                                lbl1.Top = btngrafico.Top + 89;
                                lbl1.Left = left;

                                lbl2.Top = btngrafico.Top + 100;
                                lbl2.Left = left;

                                lblprecio.Top = btngrafico.Top + 111;
                                lblprecio.Left = left;

                                lbl1.Name = "lblreferencia" + dttreferencias.Rows[x]["Codigo"].ToString();
                                lbl1.Text = rowRefDescripcion.Substring(0, 15);

                                lbl2.Name = "lblreferencia" + dttreferencias.Rows[x]["Codigo"].ToString();
                                lbl2.Text = rowRefDescripcion.Substring(15, rowRefDescripcion.Length - lbl1.Text.Length);

                                quebrarlinea = true;
                            }

                            // Same subgroup-or-product Tag marking as in CargarProductos.
                            if (dttreferencias.Rows[x]["EsSubgrupo"].ToString() != "1")
                            {
                                btngrafico.Tag = "";

                                lblprecio.Name = "lblprecioventa" + dttreferencias.Rows[x]["Codigo"].ToString();
                                // Reads the price column chosen by IdListaPrecios; a null or
                                // non-numeric value throws into the catch below.
                                lblprecio.Text = "$" + Decimal.Parse(dttreferencias.Rows[x]["PrecioVenta" + IdListaPrecios].ToString()).ToString("c0");
                                lblprecio.Height = 13;
                                lblprecio.Width = 100;

                                if (dttreferencias.Rows[x]["productoagotado"].ToString() != "1")
                                {
                                    if (File.Exists(dttreferencias.Rows[x]["RutaImagen"].ToString()))
                                    {
                                        btngrafico.Image = Image.FromFile(dttreferencias.Rows[x]["RutaImagen"].ToString());
                                        btngrafico.ImageAlign = ContentAlignment.TopCenter;
                                        btngrafico.BackgroundImageLayout = ImageLayout.Stretch;
                                    }
                                    else
                                    {
                                        nombreref = rowRefDescripcion + Environment.NewLine;
                                        nombreref = nombreref + "$" + Decimal.Parse(dttreferencias.Rows[x]["PrecioVenta" + IdListaPrecios].ToString()).ToString("c0");

                                        btngrafico.Text = nombreref;

                                        lblprecio.Visible = false;
                                        lbl2.Visible = false;
                                        lbl1.Visible = false;
                                    }
                                }
                                else
                                {
                                    btngrafico.Image = SELRAZO.Properties.Resources.productoagotado;
                                    btngrafico.ImageAlign = ContentAlignment.TopCenter;
                                    btngrafico.BackgroundImageLayout = ImageLayout.Stretch;

                                    btngrafico.AccessibleName = "Producto agotado";

                                }

                            }
                            else
                            {
                                lblprecio.Visible = false;
                                lbl2.Visible = false;
                                lbl1.Visible = false;

                                btngrafico.Tag = "1";
                                if (File.Exists(dttreferencias.Rows[x]["RutaImagen"].ToString()))
                                {
                                    btngrafico.Image = Image.FromFile(dttreferencias.Rows[x]["RutaImagen"].ToString());
                                    btngrafico.ImageAlign = ContentAlignment.TopCenter;
                                    btngrafico.BackgroundImageLayout = ImageLayout.Stretch;
                                }
                                else
                                {
                                    nombreref = rowRefDescripcion;

                                    btngrafico.Text = nombreref;
                                }
                            }

                            // Gets the same reference click handler as the buttons built by
                            // CargarProductos.
                            btngrafico.Click += btnreferencia_Click;

                            left = left + 105;

                            pnlreferencias.Controls.Add(btngrafico);
                            pnlreferencias.Controls.Add(lbl1);
                            pnlreferencias.Controls.Add(lbl2);
                            pnlreferencias.Controls.Add(lblprecio);
                            x++;
                        }
                    }
                    // Adds 126 px when this row needed a second description line, 116 px
                    // otherwise.
                    if (quebrarlinea)
                        top = top + 126;
                    else
                        top = top + 116;
                    left = pnlreferencias.Left - 1;
                    // Cancels the outer loop's increment so the next row starts at the first
                    // undrawn reference.
                    x--;
                }
            }
            catch (Exception exg)
            {
                // Errors are shown modally; reference buttons already added before the failure
                // stay on the panel.
                frmErrores objError = new frmErrores(exg);
                objError.BringToFront();
                objError.ShowDialog(this);
                objError.Dispose();
            }
            finally
            {
                // Disposes only the table; the created controls remain in pnlreferencias.
                dttreferencias.Dispose();
            }
        }

        #endregion Funciones
    }
}
