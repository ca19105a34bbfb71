/*
 * Sets up a point-of-sale invoicing form and builds its touch grids of product groups and
 * products. The parameterised constructors store the cash register, user, seller and table code.
 * The Load handler then checks the register's record and closes the form if the warehouse settings
 * are unusable. If the record is valid, it reads configuration, binds the sellers combo and lays
 * out one page of group buttons plus the products of the first group. Clicking a group button
 * rebuilds the product grid for that group. IdListaPrecios must be set before any product grid is
 * built, because it selects the price column, and drarolorLogin's static settings fix grid sizes
 * and hidden buttons.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraNavBar;
using DIANCore;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    public partial class drarolorFacturacionPosTextil : Form
    {
        private DIANCore.IDIANService _dianService;
        private TimeSpan gtimespan;
        private string ControlFoco = "";

        private string IdConsecutivo = "";
        private string IdCaja = "";
        private string IdBodega = "";
        private string IdListaPrecios = "";

        private string strCodigoMesa = "";
        private DPFP.Template Template;
        private string IdUsuario = "";
        private string IdGrupo = "";

        /// <summary>
        /// Date formats of the Spanish (Spain) culture; culture names are case-insensitive, so
        /// "Es-Es" resolves to es-ES.
        /// </summary>
        System.Globalization.DateTimeFormatInfo dateTimeFormats = new System.Globalization.CultureInfo("Es-Es").DateTimeFormat;

        /// <summary>
        /// These initializers run at construction; Load assigns DateTime.Now again, so the stored
        /// times reflect when the form was loaded.
        /// </summary>
        private System.DateTime dtmFecha = DateTime.Now;
        private System.DateTime dtmFechaVencimiento = DateTime.Now;
        private System.DateTime dtmFechaCreacion = DateTime.Now;

       

        private decimal Totales_TotalUnidades = 0;
        private decimal Totales_TotalAntesDescuento = 0;
        private decimal Totales_TotalDescuento = 0;
        private decimal Totales_ValorIVA = 0;
        private decimal Totales_TotalImpoconsumo = 0;
        private decimal Totales_PorcentajePropina = 0;
        private decimal Totales_TotalPropina = 0;
        private decimal Totales_TotalFactura = 0;
        private decimal Totales_PorcDescuento = 0;
        private decimal Totales_IPC = 0;
        private decimal Totales_IBUA = 0;
        private decimal Totales_ICUI = 0;



        private string LecturaItems_ID = "";
        private string LecturaItems_CodigoRef = "";
        private string LecturaItems_DescripcionRef = "";
        private string LecturaItems_IdRegistro = "";
        private decimal LecturaItems_CantidadRef = 0;
        private decimal LecturaItems_Valor = 0;
        private decimal LecturaItems_IVA = 0;
        private decimal LecturaItems_DescuentoRef = 0;
        private decimal LecturaItems_Impoconsumo = 0;
        private decimal LecturaItems_Costo = 0;
        private decimal LecturaItems_IPC = 0;
        private decimal LecturaItems_ICUI = 0;
        private decimal LecturaItems_IBUA = 0;
        private string LecturaItems_IdBodega = "";
        private bool LecturaItems_EsServicio = false;

        private bool guardaractivado = false;


        // Variables Nuevas
        private string gIdVendedor = "";
        private string gIdMesero = "";
        private string gIdEstudiante = "";

        private int gCantidadClientes = 1;
        private bool gsepararcuenta = false;

        /// <summary>
        /// Load assigns this same value again when no invoice number was passed in.
        /// </summary>
        private string TipoPedido = "CONSUMIR";


        private bool grescatada = false;

        /// <summary>
        /// Grows by one full page of group buttons (columns × rows) each time CargarFamilias runs,
        /// e.g. 4 columns × 3 rows adds 12.
        /// </summary>
        private int gposicion_familia = 0;
        private string gnumfact = "";

        /// <summary>
        /// Filled in Load from the "uvt_ventaspos" configuration value; stays 0 when that value is
        /// empty.
        /// </summary>
        private decimal uvt_ventaspos = 0;
        private bool mensajemostrado_uvt = false;

        /// <summary>
        /// String flag from configuration; Load forces it to "0" when the stored value is blank.
        /// </summary>
        private string imprimecomprobantedeconsumo = "0";

        /// <summary>
        /// Taken from the "urlws" appSettings key in Load; stays "" when the key is absent.
        /// </summary>
        private string url_dian = "";
        private bool gtransmite_enlinea = false;

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.TextBox txtNumero;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblTiempoTrans;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtIdCliente;
        private System.Windows.Forms.TextBox txtNombreCliente;
        private System.Windows.Forms.Button btnConsularClientes;
        private System.Windows.Forms.TextBox txtCodigoRef;
        private System.Windows.Forms.Button btnCodigoRefBarra;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Button btnAumentarCantidad;
        private System.Windows.Forms.Button btnDisminuirCantidad;
        private System.Windows.Forms.Button btnBuscar;
        private System.Windows.Forms.Button btnMasOpciones;
        private System.Windows.Forms.Button btnCaracteristicas;
        private System.Windows.Forms.Button btnArticulos;
        private System.Windows.Forms.Button btnEliminar;
        private System.Windows.Forms.Button btnTecladoTactil;
        private System.Windows.Forms.SplitContainer splitContainer4;
        private System.Windows.Forms.Button btnTotalizar;
        private System.Windows.Forms.Button btnCobroRapido;
        private System.Windows.Forms.Button btnMesas;
        private System.Windows.Forms.Button btnbajarreferencias;
        private System.Windows.Forms.Button btnsubirreferencias;
        private System.Windows.Forms.CheckBox chkAnulado;
        private System.Windows.Forms.CheckBox chkespera;
        private System.Windows.Forms.CheckBox chkTrasmitido;
        private System.Windows.Forms.TextBox txtObservaciones;
        private System.Windows.Forms.TextBox txtTotalFacturaDoc;
        private System.Windows.Forms.Button btnPreFactura;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.SplitContainer splitContainer6;
        private System.Windows.Forms.Panel panel1;
        public DevExpress.XtraEditors.TextEdit txtDescripcion_Modifica_Ref;
        private System.Windows.Forms.Button btnAgregar_Modifica_Ref;
        public DevExpress.XtraEditors.TextEdit txtCantidad_Modifica_Ref;
        public DevExpress.XtraEditors.TextEdit txtValor_Modifica_Ref;
        private System.Windows.Forms.Button btnfamiliaadelante;
        private System.Windows.Forms.Button btnfamiliaatras;
        private DevExpress.XtraEditors.LabelControl labelFamilia;
        private System.Windows.Forms.SplitContainer splitContainer5;
        private System.Windows.Forms.Panel pnlFamilias;
        private System.Windows.Forms.SplitContainer splitContainer7;
        private DevExpress.XtraEditors.LabelControl lblFamilia;
        private System.Windows.Forms.Panel pnlreferencias;
        private System.Windows.Forms.TextBox txtVale;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        public System.Windows.Forms.ComboBox cmbSede;
        public System.Windows.Forms.ComboBox cmbVendedor;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button btnHuellero;
        private System.Windows.Forms.TextBox txtNombreEstudiante;
        private System.Windows.Forms.DataGridView grdDetalle;
        private System.Windows.Forms.Button btnTransmitirLinea;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Only builds the controls, so IdCaja stays "" and Load looks up register "", closing the
        /// form with a warning if no such record exists.
        /// </summary>
        public drarolorFacturacionPosTextil()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Both parameterised overloads set Tag to "25" and title the window with register and
        /// table, e.g. IdCaja "01" and table "5" give "FACTURACIÓN - CAJA: 01  | N: 5". This
        /// overload leaves gnumfact empty, so Load marks the order as waiting.
        /// </summary>
        public drarolorFacturacionPosTextil(string paraCodigoMesa, string paraIdCaja, string paraIdUsuario, string paraidvendedor, bool psepararcuenta, string pvacio)
        {
            InitializeComponent();
            this.Tag = "25";
            strCodigoMesa = paraCodigoMesa;
            IdCaja = paraIdCaja;
            IdUsuario = paraIdUsuario;
            gIdVendedor = paraidvendedor;
            gsepararcuenta = psepararcuenta;
            this.Text = "FACTURACIÓN - CAJA: " + IdCaja + "  | N: " + strCodigoMesa;
        }


        /// <summary>
        /// Unlike the other overload, this one stores a client count and an invoice number; a
        /// non-empty invoice number makes Load skip the waiting-order defaults.
        /// </summary>
        public drarolorFacturacionPosTextil(string paraCodigoMesa, string paraIdCaja, string paraIdUsuario, string paraidvendedor, int paraCantidadClientes, string pnumfactu)
        {
            InitializeComponent();
            this.Tag = "25";
            strCodigoMesa = paraCodigoMesa;
            IdCaja = paraIdCaja;
            IdUsuario = paraIdUsuario;
            gIdVendedor = paraidvendedor;
            gCantidadClientes = paraCantidadClientes;
            gnumfact = pnumfactu;
            this.Text = "FACTURACIÓN - CAJA: " + IdCaja + "  | N: " + strCodigoMesa;
        }



        /// <summary>
        /// Validation runs in a fixed order: register, then sequence, then price list, and the
        /// first failure warns and closes. Only when all three pass are configuration, sellers and
        /// the button grids loaded. The grids must come after IdListaPrecios is known, since
        /// product prices are read from a column named after it.
        /// </summary>
        private void drarolorFacturacionPosBarP_Load(object sender, EventArgs e)
        {

            // The finally block disposes whatever table dtbl refers to at that point, which after
            // the query is the register table.
            DataTable dtbl = new DataTable();

            try
            {
                // Datos de la caja
                dtbl = clsCajas.Seleccionar(IdCaja);
                // With no register row, nothing below can be looked up, so the form warns and
                // closes.
                if (dtbl.Rows.Count == 0)
                {
                    MessageBox.Show(String.Format("La caja {0} no se encuentra registrada!", IdCaja), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // BeginInvoke posts Close to run after the Load handler has returned, instead
                    // of closing the form while it is still loading.
                    this.BeginInvoke(new MethodInvoker(Close));
                    return;
                }

                // Bodega
                IdBodega = dtbl.Rows[0]["IdBodega"].ToString();

                // Consecutivo
                IdConsecutivo = dtbl.Rows[0]["IdConsecutivo"].ToString();
                // An empty sequence id blocks invoicing; the warning names the sequence through
                // the row's "Consecutivo" column.
                if (IdConsecutivo == "")
                {
                    MessageBox.Show(String.Format("El consecutivo {0} registrado para la caja se encuentra desactivado!", dtbl.Rows[0]["Consecutivo"].ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.BeginInvoke(new MethodInvoker(Close));
                    return;
                }

                // Lista de precios
                if (!Convert.IsDBNull(dtbl.Rows[0]["IdListaPrecios"])) IdListaPrecios = dtbl.Rows[0]["IdListaPrecios"].ToString();
                // A DBNull price list leaves the field at its initial "", and a whitespace-only id
                // also fails the Trim check, so both close the form.
                if (IdListaPrecios.Trim() == "")
                {
                    MessageBox.Show(String.Format("La caja {0} no tiene asignada una lista de precios para facturar válida!", dtbl.Rows[0]["Caja"].ToString().Trim()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.BeginInvoke(new MethodInvoker(Close));
                    return;
                }

                // Any blank setting, including one returned as empty, falls back to "0" on the
                // next line.
                imprimecomprobantedeconsumo = clsConfiguracion.SeleccionarValor("imprimecomprobantedeconsumo").Trim();
                if (string.IsNullOrEmpty(imprimecomprobantedeconsumo)) imprimecomprobantedeconsumo = "0";

                // datos cliente
                txtIdCliente.Text = "222222222222";
                // Every sale starts on the fixed default client id assigned just above, which is
                // passed to CargarCliente.
                CargarCliente(txtIdCliente.Text);

                // The seller id comes from the "vendedorcontado" appSettings key and is only
                // overwritten when the key has a non-empty value.
                if (!string.IsNullOrEmpty(System.Configuration.ConfigurationManager.AppSettings["vendedorcontado"]))
                {
                    gIdMesero = System.Configuration.ConfigurationManager.AppSettings["vendedorcontado"].ToString();
                }

                cmbVendedor.DataSource = clsVendedores.SeleccionarActivos();
                cmbVendedor.ValueMember = "Documento";
                cmbVendedor.DisplayMember = "Nombres";
                // Clears the selection that data binding makes by default; the next line then
                // tries to select the seller whose Documento equals gIdMesero.
                cmbVendedor.SelectedIndex = -1; //Muestra el placeholder de texto
                cmbVendedor.SelectedValue = gIdMesero;
               
                if (System.Configuration.ConfigurationManager.AppSettings["urlws"] != null) url_dian = System.Configuration.ConfigurationManager.AppSettings["urlws"];

                chkAnulado.Enabled = false;

                // These times are reset here so they reflect when the form opened, not when it was
                // constructed.
                dtmFecha = DateTime.Now;
                dtmFechaVencimiento = DateTime.Now;
                dtmFechaCreacion = DateTime.Now;

                string valoru = clsConfiguracion.SeleccionarValor("uvt_ventaspos");
                // decimal.Parse uses the current culture, and a value it cannot parse throws into
                // the catch below, which skips the grid and button setup that follow.
                if (!string.IsNullOrEmpty(valoru)) uvt_ventaspos = decimal.Parse(valoru);

                // The grid is configured before the group and product buttons are created.
                ConfiguraGrid();

                // Depends on IdListaPrecios being set above; building the first group's products
                // reads "PrecioVenta" + IdListaPrecios from each row.
                CargarFamilias();

                // Static login settings decide which action buttons this user sees and whether the
                // price editor can be edited.
                if (drarolorLogin.OcultarArticulos) btnArticulos.Visible = false;
                if (drarolorLogin.OcultarEliminarProductos) btnEliminar.Visible = false;
                if (drarolorLogin.OcultarComentarios) btnCaracteristicas.Visible = false;
                if (!drarolorLogin.ModificaPrecios) txtValor_Modifica_Ref.Enabled = false;
                if (drarolorLogin.OcultarCobroRapido) btnCobroRapido.Visible = false;
                if (drarolorLogin.OcultarHuellero) btnHuellero.Visible = false;
                if (drarolorLogin.OcultarTransmitirLinea) btnTransmitirLinea.Visible = false;

                // With no invoice number (the first or parameterless constructor), the order
                // defaults to "CONSUMIR" and is marked as waiting.
                if (string.IsNullOrEmpty(gnumfact))
                {
                    TipoPedido = "CONSUMIR";

                    chkespera.Checked = true;
                }

                txtCodigoRef.Focus();


            }
            catch (Exception ex)
            {
                // Any exception during load is shown modally in frmErrores, and the form stays
                // open with whatever was set before the failure.
                frmErrores f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }
            finally
            {
                dtbl.Dispose();
            }

        }

        #region Cargar Familia y Productos

        /// <summary>
        /// Builds at most one page of group buttons, NumColumnaFamiliaTPV wide and
        /// NumFilasFamiliaTPV tall, and loads the products of the first group. Each group row
        /// becomes a button whose Name holds the group id, which btngrupo_Click later reads. If
        /// columns × rows is 0, no button is made and no products are loaded.
        /// </summary>
        private void CargarFamilias()
        {
            DataTable dtbgrupos = new DataTable();
            try
            {
                dtbgrupos = SELRAZO.ReglasNegocio.clsGrupos.SeleccionarActivosPOS();
                // Buttons are placed inside pnlFamilias, but the starting offsets come from the
                // panel's own Top and Left in its parent.
                int posY = pnlFamilias.Top + 1;
                int posX = pnlFamilias.Left - 1;
                int i = 0;
                int j = drarolorLogin.NumColumnaFamiliaTPV;
                int k = drarolorLogin.NumFilasFamiliaTPV;
                // The page size j × k caps how many buttons are placed below.
                gposicion_familia = gposicion_familia + (j * k);
                // x is advanced by the inner loop once per button; the trailing "x = x - 1" undoes
                // the extra step so the outer x++ lands on the next unplaced row. With 4 columns
                // and 10 groups, rows 0–3, 4–7 and 8–9 fill three lines.
                for (int x = 0; x < dtbgrupos.Rows.Count; x++)
                {
                    // i counts the buttons placed and is checked only at the start of a line. Once
                    // a full page exists (e.g. 4 × 2 = 8 buttons), every remaining group is
                    // skipped. When j × k is 0, i already equals it at x = 0, so nothing is drawn.
                    if (i == (j * k)) continue;
                    // Only the first group's products are shown at load; later groups load when
                    // their button is clicked.
                    if (x == 0)
                    {
                        CargarProductos(dtbgrupos.Rows[x]["IdGrupo"].ToString(), dtbgrupos.Rows[x]["Grupo"].ToString().TrimEnd(new char[0]).TrimStart(new char[0]));
                    }

                    for (int y = 0; y < j; y++)
                    {
                        // Ends the whole method when a line is only partly filled, because the
                        // groups have run out.
                        if (!(x < dtbgrupos.Rows.Count)) return;
                        i++;



                        Button btngrup = new Button();
                        // Buttons of 90 × 48 placed 93 apart horizontally and 49 apart vertically
                        // leave a 3-pixel and a 1-pixel gap.
                        btngrup.Size = new System.Drawing.Size(90, 48);
                        btngrup.Font = new Font("Microsoft Sans Serif", 7F, FontStyle.Regular);
                        btngrup.FlatStyle = FlatStyle.Flat;

                        // An empty "colorboton" falls back to WhiteSmoke for both background and
                        // border; the value "Transparent" keeps a WhiteSmoke border.
                        if (dtbgrupos.Rows[x]["colorboton"].ToString() != "")
                        {
                            btngrup.BackColor = drarolorMaestroSubgrupos.ColorDesdeNombre(dtbgrupos.Rows[x]["colorboton"].ToString());
                            if (dtbgrupos.Rows[x]["colorboton"].ToString() == "Transparent")
                                btngrup.FlatAppearance.BorderColor = System.Drawing.Color.FromName("WhiteSmoke");
                            else
                                btngrup.FlatAppearance.BorderColor = drarolorMaestroSubgrupos.ColorDesdeNombre(dtbgrupos.Rows[x]["colorboton"].ToString());
                        }
                        else
                        {
                            btngrup.BackColor = System.Drawing.Color.WhiteSmoke;
                            btngrup.FlatAppearance.BorderColor = System.Drawing.Color.WhiteSmoke;
                        }
                        // The text color changes only when "colorletra" is non-empty; otherwise
                        // the button default stays.
                        if (dtbgrupos.Rows[x]["colorletra"].ToString() != "")
                            btngrup.ForeColor = drarolorMaestroSubgrupos.ColorDesdeNombre(dtbgrupos.Rows[x]["colorletra"].ToString());

                        btngrup.Top = posY;
                        btngrup.Left = posX;
                        // The group id travels in Name, because btngrupo_Click takes the id to
                        // query from the clicked button's Name.
                        btngrup.Name = dtbgrupos.Rows[x]["IdGrupo"].ToString();
                        // Trimming with an empty character array removes leading and trailing
                        // whitespace.
                        btngrup.Text = dtbgrupos.Rows[x]["Grupo"].ToString().TrimEnd(new char[0]).TrimStart(new char[0]);

                        // File.Exists is false for an empty path, so a DBNull image path shows the
                        // caption instead of an image.
                        if (System.IO.File.Exists(dtbgrupos.Rows[x]["RutaImagen"].ToString()))
                        {
                            btngrup.Image = Image.FromFile(dtbgrupos.Rows[x]["RutaImagen"].ToString());
                            btngrup.BackgroundImageLayout = ImageLayout.Stretch;
                            btngrup.ImageAlign = ContentAlignment.TopCenter;
                            // When an image is shown the caption is blanked, and since
                            // btngrupo_Click copies Text into lblFamilia, that heading is empty
                            // for such groups.
                            btngrup.Text = "";
                        }

                        btngrup.Click += new System.EventHandler(btngrupo_Click);
                        pnlFamilias.Controls.Add(btngrup);

                        // Moves one column right and consumes one group row per button.
                        posX += 93;
                        x += 1;
                    }
                    // After each line, drops one button height and returns to the left edge.
                    posY += 49;
                    posX = pnlFamilias.Left - 1;
                    x = x - 1;
                }
            }
            catch (Exception ex)
            {
                // Errors are shown in frmErrores; buttons already added before the failure stay on
                // the panel.
                frmErrores f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }
            finally
            {
                // Disposes the groups table, which by now is the one returned by the query.
                dtbgrupos.Dispose();
            }
        }
        /// <summary>
        /// Lays out the products and subgroups of one group in pnlreferencias, CantidadColumnasPV
        /// per line. Each entry is a button, named with its Codigo, plus up to three labels below
        /// it. It returns early, leaving heading and IdGrupo untouched, when the group has no rows,
        /// and after setting them when the column count is not positive.
        /// </summary>
        private void CargarProductos(string pidgrupo, string pnombregrupo)
        {
            DataTable dtbarticulos = new DataTable();
            try
            {
                // LiberarControles runs before the query, so it acts on pnlreferencias even when
                // the new group turns out to be empty.
                drarolorFacturacionPosBar.LiberarControles(pnlreferencias, null);
                dtbarticulos = SELRAZO.ReglasNegocio.clsReferencias.SeleccionarGruposSubgruposReferencias(pidgrupo);
                // An empty group returns here, leaving the previous heading and IdGrupo in place.
                if (dtbarticulos.Rows.Count == 0) return;
                lblFamilia.Text = pnombregrupo;

                IdGrupo = "";
                // IdGrupo records the group currently shown; it is set before the column check, so
                // it changes even if no buttons are drawn.
                IdGrupo = pidgrupo;

                int posy = pnlreferencias.Top - 1;
                int posx = pnlreferencias.Left - 1;

                // A column count of 0 or less would make the inner loop never run, so the method
                // stops instead of looping without placing anything.
                int col = drarolorLogin.CantidadColumnasPV;
                if (col <= 0) return;

                // esllave is reset per line and turns true if any description on that line needs a
                // second label, making that line taller.
                bool esllave = false;

                string labelmostrar = "";
                string lblreferencia = "";
                // Same stepping as CargarFamilias: the inner loop consumes one row per button and
                // "x -= 1" offsets the outer x++, so each row is placed once.
                for (int x = 0; x < dtbarticulos.Rows.Count; x++)
                {
                    esllave = false;

                    for (int y = 0; y < col; y++)
                    {
                        // Returns once all rows are placed in a partly filled last line, skipping
                        // that line's height step.
                        if (!(x < dtbarticulos.Rows.Count)) return;

                        Button btnprodu = new Button();
                        Label lblreferencia1 = new Label();
                        Label lblreferencia2 = new Label();
                        Label lblprecio = new Label();

                        // Buttons of 100 × 90 placed 105 apart; description and price labels sit
                        // just below each button.
                        btnprodu.Size = new System.Drawing.Size(100, 90);
                        btnprodu.Font = new Font("Microsoft Sans Serif", 7F);
                        btnprodu.FlatStyle = FlatStyle.Flat;
                        lblreferencia1.Font = new Font("Microsoft Sans Serif", 7F);
                        lblreferencia2.Font = new Font("Microsoft Sans Serif", 7F);
                        lblprecio.Font = new Font("Microsoft Sans Serif", 7F);

                        if (dtbarticulos.Rows[x]["colorboton"].ToString() != "")
                        {
                            btnprodu.BackColor = drarolorMaestroSubgrupos.ColorDesdeNombre(dtbarticulos.Rows[x]["colorboton"].ToString());
                            if (dtbarticulos.Rows[x]["colorboton"].ToString() == "Transparent")
                                btnprodu.FlatAppearance.BorderColor = System.Drawing.Color.FromName("WhiteSmoke");
                            else
                                btnprodu.FlatAppearance.BorderColor = drarolorMaestroSubgrupos.ColorDesdeNombre(dtbarticulos.Rows[x]["colorboton"].ToString());
                        }
                        else
                        {
                            btnprodu.BackColor = System.Drawing.Color.WhiteSmoke;
                            btnprodu.FlatAppearance.BorderColor = System.Drawing.Color.WhiteSmoke;
                        }
                        if (dtbarticulos.Rows[x]["colorletra"].ToString() != "")
                            btnprodu.ForeColor = drarolorMaestroSubgrupos.ColorDesdeNombre(dtbarticulos.Rows[x]["colorletra"].ToString());

                        btnprodu.Top = posy;
                        btnprodu.Left = posx;
                        btnprodu.Name = dtbarticulos.Rows[x]["Codigo"].ToString();

                        // Trimming with an empty character array removes surrounding whitespace
                        // from the description.
                        labelmostrar = dtbarticulos.Rows[x]["Descripcion"].ToString().TrimStart(new char[0]).TrimEnd(new char[0]);
                        lblreferencia1.Height = 13;
                        lblreferencia1.Width = 108;
                        lblreferencia2.Height = 13;
                        lblreferencia2.Width = 100;

                        // Descriptions of up to 15 characters use one label with the price at
                        // +100, and the second label is hidden. Longer ones are split across two
                        // labels with the price moved down to +111.
                        if (!(labelmostrar.Length > 15))
                        {
                            lblreferencia1.Top = btnprodu.Top + 89;
                            lblreferencia1.Left = posx;

                            lblreferencia2.Top = btnprodu.Top + 100;
                            lblreferencia2.Left = posx;
                            lblreferencia2.Visible = false;

                            lblprecio.Top = btnprodu.Top + 100;
                            lblprecio.Left = posx;

                            lblreferencia1.Name = "lblreferencia" + dtbarticulos.Rows[x]["Codigo"].ToString();
                            lblreferencia1.Text = labelmostrar;
                            lblreferencia2.Name = "lblreferencia" + dtbarticulos.Rows[x]["Codigo"].ToString();
                            lblreferencia2.Text = labelmostrar;
                        }
                        else
                        {
                            lblreferencia1.Top = btnprodu.Top + 89;
                            lblreferencia1.Left = posx;

                            lblreferencia2.Top = btnprodu.Top + 100;
                            lblreferencia2.Left = posx;

                            lblprecio.Top = btnprodu.Top + 111;
                            lblprecio.Left = posx;

                            lblreferencia1.Name = "lblreferencia" + dtbarticulos.Rows[x]["Codigo"].ToString();
                            lblreferencia1.Text = labelmostrar.Substring(0, 15);
                            lblreferencia2.Name = "lblreferencia" + dtbarticulos.Rows[x]["Codigo"].ToString();
                            // The second label takes everything after character 15, e.g. "CAMISETA
                            // MANGA LARGA" (20 characters) splits into "CAMISETA MANGA " and
                            // "LARGA".
                            lblreferencia2.Text = labelmostrar.Substring(15, labelmostrar.Length - lblreferencia1.Text.Length);

                            // Marks this line as needing the taller 126-pixel step for the extra
                            // label.
                            esllave = true;
                        }

            // Rows not flagged "1" are products with a price; rows flagged "1" are subgroups,
            // shown without labels and tagged "1" instead of "".
            if (dtbarticulos.Rows[x]["EsSubgrupo"].ToString() != "1")
                        {
                            btnprodu.Tag = "";

                            lblprecio.Name = "lblprecioventa" + dtbarticulos.Rows[x]["Codigo"].ToString();
                            // The price column name is built from the price list, e.g.
                            // IdListaPrecios "2" reads "PrecioVenta2". An empty or non-numeric
                            // value makes decimal.Parse throw into the catch, ending the layout
                            // partway.
                            lblprecio.Text = "$" + decimal.Parse(dtbarticulos.Rows[x]["PrecioVenta" + IdListaPrecios].ToString()).ToString("c0");
                            lblprecio.Height = 13;
                            lblprecio.Width = 100;

                            // A product flagged "1" in "productoagotado" shows the stock-out
                            // resource image and keeps its labels visible.
                            if (dtbarticulos.Rows[x]["productoagotado"].ToString() != "1")
                            {
                                if (System.IO.File.Exists(dtbarticulos.Rows[x]["RutaImagen"].ToString()))
                                {
                                    btnprodu.Image = Image.FromFile(dtbarticulos.Rows[x]["RutaImagen"].ToString());
                                    btnprodu.ImageAlign = ContentAlignment.TopCenter;
                                    btnprodu.BackgroundImageLayout = ImageLayout.Stretch;
                                }
                                else
                                {
                                    // Without an image, the description and price are drawn on the
                                    // button itself, so all three labels are hidden.
                                    lblreferencia = labelmostrar + System.Environment.NewLine;
                                    lblreferencia = lblreferencia + "$" + decimal.Parse(dtbarticulos.Rows[x]["PrecioVenta" + IdListaPrecios].ToString()).ToString("c0");
                                    btnprodu.Text = lblreferencia;
                                    lblprecio.Visible = false;
                                    lblreferencia2.Visible = false;
                                    lblreferencia1.Visible = false;
                                }
                            }
                            else
                            {
                                btnprodu.Image = SELRAZO.Properties.Resources.productoagotado;
                                btnprodu.ImageAlign = ContentAlignment.TopCenter;
                                btnprodu.BackgroundImageLayout = ImageLayout.Stretch;
                                // AccessibleName is set only on stock-out products.
                                btnprodu.AccessibleName = "Producto agotado";
                            }
                        }
                        else
                        {
                            lblprecio.Visible = false;
                            lblreferencia2.Visible = false;
                            lblreferencia1.Visible = false;

                            // Tag "1" distinguishes subgroup buttons from product buttons (Tag
                            // ""); both are wired to btnreferencia_Click.
                            btnprodu.Tag = "1";

                            if (System.IO.File.Exists(dtbarticulos.Rows[x]["RutaImagen"].ToString()))
                            {
                                btnprodu.Image = Image.FromFile(dtbarticulos.Rows[x]["RutaImagen"].ToString());
                                btnprodu.ImageAlign = ContentAlignment.TopCenter;
                                btnprodu.BackgroundImageLayout = ImageLayout.Stretch;
                            }
                            else
                            {
                                lblreferencia = labelmostrar;
                                btnprodu.Text = lblreferencia;
                            }
                        }

                        // Every entry gets the same click handler; the button's Name carries
                        // Codigo and its Tag tells product from subgroup.
                        btnprodu.Click += new System.EventHandler(btnreferencia_Click);
                        posx += 105;
                        pnlreferencias.Controls.Add(btnprodu);
                        // Both description labels share the name "lblreferencia" + Codigo; only
                        // product rows give the price label a name.
                        pnlreferencias.Controls.Add(lblreferencia1);
                        pnlreferencias.Controls.Add(lblreferencia2);
                        pnlreferencias.Controls.Add(lblprecio);
                        // Consumes one row per button; the matching "x -= 1" follows the inner
                        // loop.
                        x++;
                    }
                    // Lines containing a split description need 11 more pixels than the 116-pixel
                    // default.
                    if (esllave) posy += 126;
                    else posy += 116;
                    posx = pnlreferencias.Left - 1;
                    x -= 1;
                }
            }
            catch (Exception ex)
            {
                // Errors are shown in frmErrores, and entries added before the failure stay in
                // pnlreferencias.
                frmErrores f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }
            finally
            {
                dtbarticulos.Dispose();
            }
        }

        /// <summary>
        /// Rebuilds the product grid for the clicked group button, with the same layout, column
        /// count and early returns as CargarProductos. The group id is taken from the sender's Name
        /// and the heading from its Text.
        /// </summary>
        private void btngrupo_Click(object sender, System.EventArgs e)
        {
            DataTable dtbarticulos = new DataTable();
            // The cast runs outside the try, so a sender that is not a Button throws without
            // reaching frmErrores.
            Button tipogrupo = (Button)sender;
            try
            {
                // Runs before the query, so it acts on the panel even when the clicked group has
                // no entries.
                drarolorFacturacionPosBar.LiberarControles(pnlreferencias, null);
                dtbarticulos = SELRAZO.ReglasNegocio.clsReferencias.SeleccionarGruposSubgruposReferencias(tipogrupo.Name);
                if (dtbarticulos.Rows.Count == 0) return;
                // A group button that shows an image has an empty Text, which leaves the heading
                // blank here.
                lblFamilia.Text = tipogrupo.Text;

                IdGrupo = "";
                // Records the clicked group as the one currently shown, before the column check
                // that may still return without drawing.
                IdGrupo = tipogrupo.Name;

                int posy = pnlreferencias.Top - 1;
                int posx = pnlreferencias.Left - 1;

                // Same guard as in CargarProductos: a non-positive column count stops the method
                // before any button is drawn.
                int col = drarolorLogin.CantidadColumnasPV;
                if (col <= 0) return;

                bool esllave = false;

                string labelmostrar = "";
                string lblreferencia = "";
                // The inner loop advances x per button and "x -= 1" after it offsets the outer
                // x++, so every row is placed exactly once.
                for (int x = 0; x < dtbarticulos.Rows.Count; x++)
                {
                    esllave = false;

                    for (int y = 0; y < col; y++)
                    {
                        // Leaves the method once the rows run out in a partly filled last line.
                        if (!(x < dtbarticulos.Rows.Count)) return;

                        Button btnprodu = new Button();
                        Label lblreferencia1 = new Label();
                        Label lblreferencia2 = new Label();
                        Label lblprecio = new Label();

                        btnprodu.Size = new System.Drawing.Size(100, 90);
                        btnprodu.Font = new Font("Microsoft Sans Serif", 7F);
                        btnprodu.FlatStyle = FlatStyle.Flat;
                        lblreferencia1.Font = new Font("Microsoft Sans Serif", 7F);
                        lblreferencia2.Font = new Font("Microsoft Sans Serif", 7F);
                        lblprecio.Font = new Font("Microsoft Sans Serif", 7F);

                        if (dtbarticulos.Rows[x]["colorboton"].ToString() != "")
                        {
                            btnprodu.BackColor = drarolorMaestroSubgrupos.ColorDesdeNombre(dtbarticulos.Rows[x]["colorboton"].ToString());
                            if (dtbarticulos.Rows[x]["colorboton"].ToString() == "Transparent")
                                btnprodu.FlatAppearance.BorderColor = System.Drawing.Color.FromName("WhiteSmoke");
                            else
                                btnprodu.FlatAppearance.BorderColor = drarolorMaestroSubgrupos.ColorDesdeNombre(dtbarticulos.Rows[x]["colorboton"].ToString());
                        }
                        else
                        {
                            btnprodu.BackColor = System.Drawing.Color.WhiteSmoke;
                            btnprodu.FlatAppearance.BorderColor = System.Drawing.Color.WhiteSmoke;
                        }
                        if (dtbarticulos.Rows[x]["colorletra"].ToString() != "")
                            btnprodu.ForeColor = drarolorMaestroSubgrupos.ColorDesdeNombre(dtbarticulos.Rows[x]["colorletra"].ToString());

                        btnprodu.Top = posy;
                        btnprodu.Left = posx;
                        btnprodu.Name = dtbarticulos.Rows[x]["Codigo"].ToString();

                        labelmostrar = dtbarticulos.Rows[x]["Descripcion"].ToString().TrimStart(new char[0]).TrimEnd(new char[0]);
                        lblreferencia1.Height = 13;
                        lblreferencia1.Width = 108;
                        lblreferencia2.Height = 13;
                        lblreferencia2.Width = 100;

                        // Descriptions of 15 characters or fewer keep one label; longer ones are
                        // split at character 15 and push the price label down.
                        if (!(labelmostrar.Length > 15))
                        {
                            lblreferencia1.Top = btnprodu.Top + 89;
                            lblreferencia1.Left = posx;

                            lblreferencia2.Top = btnprodu.Top + 100;
                            lblreferencia2.Left = posx;
                            lblreferencia2.Visible = false;

                            lblprecio.Top = btnprodu.Top + 100;
                            lblprecio.Left = posx;

                            lblreferencia1.Name = "lblreferencia" + dtbarticulos.Rows[x]["Codigo"].ToString();
                            lblreferencia1.Text = labelmostrar;
                            lblreferencia2.Name = "lblreferencia" + dtbarticulos.Rows[x]["Codigo"].ToString();
                            lblreferencia2.Text = labelmostrar;
                        }
                        else
                        {
                            lblreferencia1.Top = btnprodu.Top + 89;
                            lblreferencia1.Left = posx;

                            lblreferencia2.Top = btnprodu.Top + 100;
                            lblreferencia2.Left = posx;

                            lblprecio.Top = btnprodu.Top + 111;
                            lblprecio.Left = posx;

                            lblreferencia1.Name = "lblreferencia" + dtbarticulos.Rows[x]["Codigo"].ToString();
                            lblreferencia1.Text = labelmostrar.Substring(0, 15);
                            lblreferencia2.Name = "lblreferencia" + dtbarticulos.Rows[x]["Codigo"].ToString();
                            // Takes the remainder after the first 15 characters, e.g. a
                            // 20-character description gives a 5-character second line.
                            lblreferencia2.Text = labelmostrar.Substring(15, labelmostrar.Length - lblreferencia1.Text.Length);

                            esllave = true;
                        }

             // Rows flagged "1" in "EsSubgrupo" are subgroups without a price; all others are
             // priced products.
             if (dtbarticulos.Rows[x]["EsSubgrupo"].ToString() != "1")
                        {
                            btnprodu.Tag = "";

                            lblprecio.Name = "lblprecioventa" + dtbarticulos.Rows[x]["Codigo"].ToString();
                            // Reads the price from "PrecioVenta" + IdListaPrecios; an unparsable
                            // value throws into the catch and stops the layout partway.
                            lblprecio.Text = "$" + decimal.Parse(dtbarticulos.Rows[x]["PrecioVenta" + IdListaPrecios].ToString()).ToString("c0");
                            lblprecio.Height = 13;
                            lblprecio.Width = 100;

                            // Stock-out products get the resource image; other products get their
                            // own image, or otherwise a caption carrying description and price.
                            if (dtbarticulos.Rows[x]["productoagotado"].ToString() != "1")
                            {
                                if (System.IO.File.Exists(dtbarticulos.Rows[x]["RutaImagen"].ToString()))
                                {
                                    btnprodu.Image = Image.FromFile(dtbarticulos.Rows[x]["RutaImagen"].ToString());
                                    btnprodu.ImageAlign = ContentAlignment.TopCenter;
                                    btnprodu.BackgroundImageLayout = ImageLayout.Stretch;
                                }
                                else
                                {
                                    // Without an image, the caption holds description and price on
                                    // two lines, and the separate labels are hidden.
                                    lblreferencia = labelmostrar + System.Environment.NewLine;
                                    lblreferencia = lblreferencia + "$" + decimal.Parse(dtbarticulos.Rows[x]["PrecioVenta" + IdListaPrecios].ToString()).ToString("c0");
                                    btnprodu.Text = lblreferencia;
                                    lblprecio.Visible = false;
                                    lblreferencia2.Visible = false;
                                    lblreferencia1.Visible = false;
                                }
                            }
                            else
                            {
                                // The stock-out image replaces any product image, and the labels
                                // stay visible beneath it.
                                btnprodu.Image = SELRAZO.Properties.Resources.productoagotado;
                                btnprodu.ImageAlign = ContentAlignment.TopCenter;
                                btnprodu.BackgroundImageLayout = ImageLayout.Stretch;
                                btnprodu.AccessibleName = "Producto agotado";
                            }
                        }
                        else
                        {
                            lblprecio.Visible = false;
                            lblreferencia2.Visible = false;
                            lblreferencia1.Visible = false;

                            // Subgroup buttons carry Tag "1", product buttons Tag "", both handled
                            // by btnreferencia_Click.
                            btnprodu.Tag = "1";

                            if (System.IO.File.Exists(dtbarticulos.Rows[x]["RutaImagen"].ToString()))
                            {
                                btnprodu.Image = Image.FromFile(dtbarticulos.Rows[x]["RutaImagen"].ToString());
                                btnprodu.ImageAlign = ContentAlignment.TopCenter;
                                btnprodu.BackgroundImageLayout = ImageLayout.Stretch;
                            }
                            else
                            {
                                lblreferencia = labelmostrar;
                                btnprodu.Text = lblreferencia;
                            }
                        }

                        // Buttons move 105 pixels right and the loop consumes one row per button.
                        btnprodu.Click += new System.EventHandler(btnreferencia_Click);
                        posx += 105;
                        pnlreferencias.Controls.Add(btnprodu);
                        pnlreferencias.Controls.Add(lblreferencia1);
                        pnlreferencias.Controls.Add(lblreferencia2);
                        pnlreferencias.Controls.Add(lblprecio);
                        x++;
                    }
                    // A line with any split description steps down 126 pixels instead of 116.
                    if (esllave) posy += 126;
                    else posy += 116;
                    posx = pnlreferencias.Left - 1;
                    // Offsets the outer x++ so the next line starts at the first unplaced row.
                    x -= 1;
                }
            }
            catch (Exception ex)
            {
                // Any error is shown modally, and entries added before it remain on the panel.
                frmErrores f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }
            finally
            {
                // Disposes the table returned for the clicked group.
                dtbarticulos.Dispose();
            }
        }
        #endregion

    }
}
