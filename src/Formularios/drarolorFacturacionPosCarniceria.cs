/*
 * Runs a touch-screen point-of-sale invoicing window for one cash register. Load reads the
 * register's warehouse, numbering sequence and price list, loads a fixed default client and fills
 * a panel with group buttons. Clicking a group refills the same panel with its subgroups and
 * references. Clicking a subgroup drills one level further, and clicking a reference puts its code
 * in txtCodigoRef and calls CargarInfoReferencia. IdListaPrecios, set in Load, picks the price
 * column for every button, and IdGrupo, set on a group click, scopes the subgroup query. Before
 * each rebuild, LiberarReferencias disposes the old buttons, images and fonts, and then the panel
 * is cleared.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Net.Mail;
using System.IO;
using System.Net.Http;
using System.Xml.Serialization;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Configuration;
using DIANCore;
using Newtonsoft.Json;
using ExcelDataReader;//nugget de excel
using System.Globalization;
using System.Media;

namespace SELRAZO.Formularios
{
    public partial class drarolorFacturacionPosCarniceria : Form
    {
        private IDIANService _dianService;
        private TimeSpan gtimespan;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.TextBox txtNumero;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtIdMesero;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblTiempoTrans;
        private System.Windows.Forms.Label lblMesa;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtIdCliente;
        private System.Windows.Forms.TextBox txtNombreCliente;
        private System.Windows.Forms.Button btnConsularClientes;
        private System.Windows.Forms.TextBox txtCodigoRef;
        private System.Windows.Forms.Button btnCodigoRefBarra;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private System.Windows.Forms.DataGridView grdDetalle;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Button btnAumentarCantidad;
        private System.Windows.Forms.Button btnDisminuirCantidad;
        private System.Windows.Forms.Button btnBuscar;
        private System.Windows.Forms.Button btnMasOpciones;
        private System.Windows.Forms.Button btnCaracteristicas;
        private System.Windows.Forms.Button btnComponentes;
        private System.Windows.Forms.Button btnEliminar;
        private System.Windows.Forms.Button btnTecladoTactil;
        private System.Windows.Forms.SplitContainer splitContainer4;
        private System.Windows.Forms.SplitContainer splitContainer5;
        private System.Windows.Forms.Panel pnlreferencias;
        private System.Windows.Forms.Button btnTotalizar;
        private System.Windows.Forms.Button btnCobroRapido;
        private System.Windows.Forms.Button btnMesas;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
        private System.Windows.Forms.Button btnCerrar;
        private System.Windows.Forms.Button btnregresargrupos;
        private System.Windows.Forms.Button btnbajarreferencias;
        private System.Windows.Forms.Button btnsubirreferencias;
        private System.Windows.Forms.Button btnfinreferencias;
        private System.Windows.Forms.Button btninicioreferencia;
        private System.Windows.Forms.CheckBox chkAnulado;
        private System.Windows.Forms.CheckBox chkespera;
        private System.Windows.Forms.CheckBox chkTrasmitido;
        private System.Windows.Forms.TextBox txtObservaciones;
        private System.Windows.Forms.TextBox txtTotalFacturaDoc;
        private System.Windows.Forms.Button btnPreFactura;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.SplitContainer splitContainer6;
        public DevExpress.XtraEditors.TextEdit txtCantidad_Modifica_Ref;
        private System.Windows.Forms.Button btnAgregar_Modifica_Ref;
        public DevExpress.XtraEditors.TextEdit txtValor_Modifica_Ref;
        public DevExpress.XtraEditors.TextEdit txtDescripcion_Modifica_Ref;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnBalanzaRef;
        private System.Windows.Forms.TextBox txtCodigoBarraBalanza;
        private System.Windows.Forms.Label label5;
        public System.Windows.Forms.ComboBox cmbSede;
        private DevExpress.XtraEditors.LabelControl labelFamilia;

        private string ControlFoco = "";
        private string IdConsecutivo = "";
        private string IdCaja = "";
        private string IdBodega = "";
        /// <summary>
        /// Suffix of the price column that every reference button reads. With list 2, for example,
        /// prices come from column PrecioVenta2. Load closes the form when this ends up blank.
        /// </summary>
        private string IdListaPrecios = "";
        private string strCodigoMesa = "";
        private string IdUsuario = "";
        /// <summary>
        /// Set by btngrupo_Click to the clicked group's id, then passed with a subgroup code to
        /// SeleccionarSubgruposReferencias. It keeps its previous value when the chosen group
        /// returns no rows.
        /// </summary>
        private string IdGrupo = "";
        private bool guardaractivado = false;
        private string gIdVendedor = "";
        /// <summary>
        /// Filled from the vendedorcontado app setting in Load. When that setting is missing it
        /// stays empty, and txtIdMesero shows the name looked up for an empty id.
        /// </summary>
        private string gIdMesero = "";
        private string gIdEstudiante = "";
        /// <summary>
        /// Defaults to one. Only the constructor that takes a client count changes it.
        /// </summary>
        private int gCantidadClientes = 1;
        /// <summary>
        /// Only the constructor with the bool flag sets this. The other constructors leave it
        /// false.
        /// </summary>
        private bool gsepararcuenta = false;
        /// <summary>
        /// Day and month names of the Spanish culture, built once when the form is created.
        /// </summary>
        private DateTimeFormatInfo dateTimeFormats = new CultureInfo("Es-Es").DateTimeFormat;
        /// <summary>
        /// All three dates are set when the form is constructed and set again to the current time
        /// in Load, so they match when the window finished loading rather than when it was created.
        /// </summary>
        private DateTime dtmFecha = DateTime.Now;
        private DateTime dtmFechaVencimiento = DateTime.Now;
        private DateTime dtmFechaCreacion = DateTime.Now;

        /// <summary>
        /// Invoice totals kept as decimals, all starting at zero for a new document.
        /// </summary>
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

        private string focus_ingreso = "estandar";
        private bool grescatada = false;
        /// <summary>
        /// Document number handed in by the constructor that takes a client count. When it is
        /// empty, as with the other two constructors, Load saves a new document right away.
        /// </summary>
        private string gnumfact = "";
        /// <summary>
        /// Read from the uvt_ventaspos configuration value in Load. It stays 0 when that value is
        /// missing or empty.
        /// </summary>
        private decimal uvt_ventaspos = 0;
        private bool mensajemostrado_uvt = false;

        private System.ComponentModel.IContainer components = null;
        //**************************************************************************************************************

        public drarolorFacturacionPosCarniceria()
        {
            // Only builds the controls. IdCaja stays empty, so Load looks up a register with an
            // empty id and warns and closes if none is found.
            InitializeComponent();
        }
        public drarolorFacturacionPosCarniceria(string paraCodigoMesa, string paraIdCaja, string paraIdUsuario, string paraidvendedor, bool psepararcuenta,string pvacio)
        {
            // Stores the table, register, user and seller and sets Tag to 25. gnumfact stays
            // empty, so Load will save a new document at once.
            InitializeComponent();

            this.Tag = "25";

            strCodigoMesa = paraCodigoMesa;
            IdCaja = paraIdCaja;
            IdUsuario = paraIdUsuario;
            gIdVendedor = paraidvendedor;

            lblMesa.Text = "Mesa: " + strCodigoMesa;
            gsepararcuenta = psepararcuenta;

            this.Text = "FACTURACIÓN - CAJA: " + IdCaja;
        }

        public drarolorFacturacionPosCarniceria(string paraCodigoMesa, string paraIdCaja, string paraIdUsuario, string paraidvendedor, int paraCantidadClientes, string pnumfactu)
        {
            // Used when a document number is supplied. pnumfactu goes to gnumfact, which makes
            // Load skip the initial save, and the client count is kept in gCantidadClientes while
            // gsepararcuenta stays false.
            InitializeComponent();

            this.Tag = "25";

            strCodigoMesa = paraCodigoMesa;
            IdCaja = paraIdCaja;
            IdUsuario = paraIdUsuario;
            gIdVendedor = paraidvendedor;
            gCantidadClientes = paraCantidadClientes;

            lblMesa.Text = "Mesa: " + strCodigoMesa;
            gnumfact = pnumfactu;
            

            this.Text = "FACTURACIÓN - CAJA: " + IdCaja;
        }

        private void drarolorFacturacionPosBarP_Load(object sender, EventArgs e)
        {
            // Validates the register before anything else is built. Each of the three checks below
            // shows a warning and posts Close through BeginInvoke, so the form closes after Load
            // returns instead of during it. The return then skips all remaining setup.
            DataTable dtbTemporal = new DataTable("Temporal");

            try
            {
                //* Carga los datos desde la BD para la caja asignada ************************************************
                dtbTemporal = SELRAZO.ReglasNegocio.clsCajas.Seleccionar(IdCaja);

                if (dtbTemporal.Rows.Count == 0)
                {
                    MessageBox.Show(string.Format("La caja {0} no se encuentra registrada!", IdCaja), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    this.BeginInvoke(new MethodInvoker(this.Close));
                    return;
                }

                // IdBodega and IdConsecutivo are taken from the first row only. An empty
                // IdConsecutivo stops the form, with the Consecutivo column named in the warning.
                IdBodega = dtbTemporal.Rows[0]["IdBodega"].ToString();
                IdConsecutivo = dtbTemporal.Rows[0]["IdConsecutivo"].ToString();

                if (IdConsecutivo == "")
                {
                    MessageBox.Show(string.Format("El consecutivo {0} registrado para la caja se encuentra desactivado!", dtbTemporal.Rows[0]["Consecutivo"].ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    this.BeginInvoke(new MethodInvoker(this.Close));
                    return;
                }

                //* Trae el IdListaPrecios para la caja
                if (!Convert.IsDBNull(dtbTemporal.Rows[0]["IdListaPrecios"]))
                    IdListaPrecios = dtbTemporal.Rows[0]["IdListaPrecios"].ToString();

                // A DBNull column leaves IdListaPrecios at its initial empty value, which this
                // check then rejects. Values made only of spaces are rejected too.
                if (IdListaPrecios.Trim() == "")
                {
                    MessageBox.Show(string.Format("La caja {0} no tiene asignada una lista de precios para facturar válida!", dtbTemporal.Rows[0]["Caja"].ToString().Trim()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    this.BeginInvoke(new MethodInvoker(this.Close));
                    return;
                }
                //******************************************************************************************************

                //* Carga el cliente x defecto **************************************************************************
                txtIdCliente.Text = "222222222222";
                // The client id is placed in the textbox first, and that same text is passed to
                // CargarCliente.
                CargarCliente(txtIdCliente.Text);

                //*************************************************************************************************

                //* Carga información preliminar ********************************************************************
                if (!String.IsNullOrEmpty(System.Configuration.ConfigurationManager.AppSettings["vendedorcontado"]))
                {
                    gIdMesero = System.Configuration.ConfigurationManager.AppSettings["vendedorcontado"].ToString();
                }
                // Shown as the id, a dash and the looked-up names. With no app setting the text
                // starts with " - ".
                txtIdMesero.Text = gIdMesero + " - " + SELRAZO.ReglasNegocio.clsVendedores.SeleccionarNombres(gIdMesero);
                //******************************************************************************************************
                chkAnulado.Enabled = false;

                // Preconfigura las fechas con la fecha actual **********************************************************
                dtmFecha = DateTime.Now;
                dtmFechaVencimiento = DateTime.Now;
                dtmFechaCreacion = DateTime.Now;
                //******************************************************************************************************

                // Trae el valor de la UVT para Ventas POS
                string uvt = SELRAZO.ReglasNegocio.clsConfiguracion.SeleccionarValor("uvt_ventaspos");
                // decimal.Parse uses the current culture. A value it cannot parse throws, the
                // catch below shows the error form, and grid setup, group buttons, permission
                // checks and the initial save are all skipped.
                if (!String.IsNullOrEmpty(uvt))
                    uvt_ventaspos = decimal.Parse(uvt);

                // Grid and group panel are built only after the register checks pass, so a form
                // that is about to close never builds them.
                ConfiguraGrid();
                txtCodigoRef.Focus();
                this.CargarGrupos();

                // Login-level permission flags hide or disable buttons. They are read once here,
                // so changes made after the form opens do not reach this window.
                if (SELRAZO.Formularios.drarolorLogin.OcultarArticulos) btnComponentes.Visible = false;
                if (SELRAZO.Formularios.drarolorLogin.OcultarEliminarProductos) btnEliminar.Visible = false;
                if (SELRAZO.Formularios.drarolorLogin.OcultarComentarios) btnCaracteristicas.Visible = false;
                if (!SELRAZO.Formularios.drarolorLogin.ModificaPrecios) txtValor_Modifica_Ref.Enabled = false;
                if (SELRAZO.Formularios.drarolorLogin.OcultarCobroRapido) btnCobroRapido.Enabled = false;

                // With no document number supplied, chkespera is checked before GuardarFactura is
                // called, so the save runs with that box already ticked.
                if (String.IsNullOrEmpty(gnumfact))
                {
                    chkespera.Checked = true;
                    GuardarFactura();
                }
            }
            catch (Exception ex)
            {
                // Any exception in the steps above ends up here. The error form is modal and is
                // disposed once closed, and this form stays open with whatever setup had finished.
                frmErrores frmTemp = new frmErrores(ex);
                frmTemp.BringToFront();
                frmTemp.ShowDialog(this);
                frmTemp.Dispose();
            }
            finally
            {
                // Disposes the table the variable holds at this point. After a successful query
                // that is the one returned by Seleccionar, not the empty table created above.
                dtbTemporal.Dispose();
            }
        }

        //**************************************************************************************************************
        private void CargarGrupos()
        {
            // Lays group buttons out in a grid of CantidadColumnasPV columns. Each button is 95 by
            // 80 pixels, placed 100 pixels apart across and 85 down, starting from offsets taken
            // from the panel's own Top and Left.
            DataTable dtbTemporal = new DataTable("Temporal");

            try
            {
                dtbTemporal = SELRAZO.ReglasNegocio.clsGrupos.SeleccionarActivosPOS();

                int intTamañoFuente = 8;

                // x drives Top, moving down one line at a time, and y drives Left, moving across
                // columns.
                int x = pnlreferencias.Top + 1;
                int y = pnlreferencias.Left - 1;

                int columnas = SELRAZO.Formularios.drarolorLogin.CantidadColumnasPV;
                // A column count of zero or less builds nothing and leaves the panel empty.
                if (columnas <= 0) return;

                // The inner loop advances l itself, one row per button, and the l-- after it
                // cancels the outer l++ so no row is skipped. With 3 columns and 7 rows, rows 0 to
                // 2 fill the first line and 3 to 5 the second. Row 6 is then placed, l reaches 7,
                // and the inner check returns, ending the method with a one-button last line.
                for (int l = 0; l < dtbTemporal.Rows.Count; l++)
                {
                    for (int i = 0; i < columnas; i = i + 1)
                    {
                        if (l >= dtbTemporal.Rows.Count)
                        {
                            return;
                        }
                        Button btnReferencia = new Button();
                        btnReferencia.Size = new System.Drawing.Size(95, 80);

                        btnReferencia.Font = new System.Drawing.Font("Microsoft Sans Serif", intTamañoFuente, System.Drawing.FontStyle.Regular);

                        btnReferencia.FlatStyle = FlatStyle.Flat;
                        // An empty colorboton gives a WhiteSmoke button and border. Transparent
                        // keeps a WhiteSmoke border, and any other colour name paints the border
                        // the same as the background.
                        if (dtbTemporal.Rows[l]["colorboton"].ToString() != "")
                        {
                            btnReferencia.BackColor = drarolorMaestroSubgrupos.ColorDesdeNombre(dtbTemporal.Rows[l]["colorboton"].ToString());
                            if (dtbTemporal.Rows[l]["colorboton"].ToString() == "Transparent")
                                btnReferencia.FlatAppearance.BorderColor = System.Drawing.Color.FromName("WhiteSmoke");
                            else
                                btnReferencia.FlatAppearance.BorderColor = drarolorMaestroSubgrupos.ColorDesdeNombre(dtbTemporal.Rows[l]["colorboton"].ToString());
                        }
                        else
                        {
                            btnReferencia.BackColor = System.Drawing.Color.WhiteSmoke;
                            btnReferencia.FlatAppearance.BorderColor = System.Drawing.Color.WhiteSmoke;
                        }
                        if (dtbTemporal.Rows[l]["colorletra"].ToString() != "")
                            btnReferencia.ForeColor = drarolorMaestroSubgrupos.ColorDesdeNombre(dtbTemporal.Rows[l]["colorletra"].ToString());

                        btnReferencia.Top = x;
                        btnReferencia.Left = y;
                        // The group id is kept in Name. btngrupo_Click reads it back to query the
                        // group's contents and to set IdGrupo.
                        btnReferencia.Name = dtbTemporal.Rows[l]["IdGrupo"].ToString();
                        btnReferencia.Text = dtbTemporal.Rows[l]["Grupo"].ToString().TrimEnd().TrimStart().ToUpper();

                        // When the image file exists, the text is cleared so only the picture
                        // shows. Image.FromFile keeps the file open until LiberarReferencias
                        // disposes the image.
                        if (File.Exists(dtbTemporal.Rows[l]["RutaImagen"].ToString()))
                        {

                            btnReferencia.Image = Image.FromFile(dtbTemporal.Rows[l]["RutaImagen"].ToString());
                            btnReferencia.BackgroundImageLayout = ImageLayout.Stretch;
                            btnReferencia.ImageAlign = ContentAlignment.TopCenter;
                            btnReferencia.Text = "";
                        }

                        btnReferencia.Click += new EventHandler(btngrupo_Click);

                        y += 100;

                        pnlreferencias.Controls.Add(btnReferencia);
                        l++;
                    }

                    // Moves down to the next line and back to the left edge.
                    x += 85;
                    y = pnlreferencias.Left - 1;
                    l--;
                }
            }
            catch (Exception ex)
            {
                frmErrores frmTemp = new frmErrores(ex);
                frmTemp.BringToFront();
                frmTemp.ShowDialog(this);
                frmTemp.Dispose();
            }
            finally
            {
                dtbTemporal.Dispose();
            }
        }

        private void btngrupo_Click(object sender, EventArgs e)
        {
            // Replaces the group panel with the group's subgroups and references. Old controls are
            // disposed except the clicked button, which is still needed for its Name and is
            // disposed in the finally block.
            DataTable dtbTemporal = new DataTable("Temporal");
            Button btnRef = (Button)sender;

            try
            {
                LiberarReferencias(btnRef);
                pnlreferencias.Controls.Clear();

                dtbTemporal = SELRAZO.ReglasNegocio.clsReferencias.SeleccionarGruposSubgruposReferencias(btnRef.Name);

                // With no rows, the panel is left empty and IdGrupo keeps its previous value.
                if (dtbTemporal.Rows.Count == 0) return;

                IdGrupo = "";
                IdGrupo = btnRef.Name;

                int intTamañoFuente = 9;

                int x = pnlreferencias.Top - 1;
                int y = pnlreferencias.Left - 1;

                int columnas = SELRAZO.Formularios.drarolorLogin.CantidadColumnasPV;
                // A non-positive column count returns after the panel was already cleared, leaving
                // it empty.
                if (columnas <= 0) return;
                bool saltar = false;
                string sMensaje = "";

                // Same row-walking loop as CargarGrupos, with 100 by 90 buttons spaced 105 pixels
                // across. saltar resets on each line and turns true if any button in that line
                // needed a two-line caption.
                for (int l = 0; l < dtbTemporal.Rows.Count; l++)
                {
                    saltar = false;
                    for (int i = 0; i < columnas; i = i + 1)
                    {
                        if (l >= dtbTemporal.Rows.Count)
                        {
                            return;
                        }

                        Button btnReferencia = new Button();
                        Label lblReferencia = new System.Windows.Forms.Label();
                        Label lblReferenciaf = new System.Windows.Forms.Label();
                        Label lblPrecio = new System.Windows.Forms.Label();

                        btnReferencia.Size = new System.Drawing.Size(100, 90);

                        btnReferencia.Font = new System.Drawing.Font("Microsoft Sans Serif", intTamañoFuente);

                        btnReferencia.FlatStyle = FlatStyle.Flat;
                        if (dtbTemporal.Rows[l]["colorboton"].ToString() != "")
                        {
                            btnReferencia.BackColor = drarolorMaestroSubgrupos.ColorDesdeNombre(dtbTemporal.Rows[l]["colorboton"].ToString());
                            if (dtbTemporal.Rows[l]["colorboton"].ToString() == "Transparent")
                                btnReferencia.FlatAppearance.BorderColor = System.Drawing.Color.FromName("WhiteSmoke");
                            else
                                btnReferencia.FlatAppearance.BorderColor = drarolorMaestroSubgrupos.ColorDesdeNombre(dtbTemporal.Rows[l]["colorboton"].ToString());
                        }
                        else
                        {
                            btnReferencia.BackColor = System.Drawing.Color.WhiteSmoke;
                            btnReferencia.FlatAppearance.BorderColor = System.Drawing.Color.WhiteSmoke;
                        }
                        if (dtbTemporal.Rows[l]["colorletra"].ToString() != "")
                            btnReferencia.ForeColor = drarolorMaestroSubgrupos.ColorDesdeNombre(dtbTemporal.Rows[l]["colorletra"].ToString());

                        btnReferencia.Top = x;
                        btnReferencia.Left = y;
                        // Name holds the subgroup or reference code that btnreferencia_Click
                        // passes on.
                        btnReferencia.Name = dtbTemporal.Rows[l]["Codigo"].ToString();

                        lblReferencia.Height = 13;
                        lblReferencia.Width = 108;
                        lblReferenciaf.Height = 13;
                        lblReferenciaf.Width = 100;
                        // Captions longer than 15 characters are split: the first 15 go to
                        // lblReferencia and the rest to lblReferenciaf. For a 24-character
                        // description, Substring(15, 24 - 15) takes the last 9 characters.
                        if (dtbTemporal.Rows[l]["Descripcion"].ToString().TrimStart().TrimEnd().Length <= 15)
                        {
                            // Short captions hide the second label and put the price at +100,
                            // directly under the name label at +89.
                            lblReferencia.Top = btnReferencia.Top + 89;
                            lblReferencia.Left = y;

                            lblReferenciaf.Top = btnReferencia.Top + 100;
                            lblReferenciaf.Left = y;

                            lblReferenciaf.Visible = false;

                            lblPrecio.Top = btnReferencia.Top + 100;
                            lblPrecio.Left = y;

                            lblReferencia.Name = "lblreferencia" + dtbTemporal.Rows[l]["Codigo"].ToString();
                            lblReferencia.Text = dtbTemporal.Rows[l]["Descripcion"].ToString().TrimStart().TrimEnd();

                            lblReferenciaf.Name = "lblreferencia" + dtbTemporal.Rows[l]["Codigo"].ToString();
                            lblReferenciaf.Text = dtbTemporal.Rows[l]["Descripcion"].ToString().TrimStart().TrimEnd();
                        }
                        else
                        {
                            lblReferencia.Top = btnReferencia.Top + 89;
                            lblReferencia.Left = y;

                            lblReferenciaf.Top = btnReferencia.Top + 100;
                            lblReferenciaf.Left = y;

                            lblPrecio.Top = btnReferencia.Top + 111;
                            lblPrecio.Left = y;

                            lblReferencia.Name = "lblreferencia" + dtbTemporal.Rows[l]["Codigo"].ToString();
                            lblReferencia.Text = dtbTemporal.Rows[l]["Descripcion"].ToString().TrimStart().TrimEnd().Substring(0, 15);

                            lblReferenciaf.Name = "lblreferencia" + dtbTemporal.Rows[l]["Codigo"].ToString();
                            lblReferenciaf.Text = dtbTemporal.Rows[l]["Descripcion"].ToString().TrimStart().TrimEnd().Substring(15, dtbTemporal.Rows[l]["Descripcion"].ToString().TrimStart().TrimEnd().Length - lblReferencia.Text.Length);
                            saltar = true;
                        }

                        // Anything not flagged as a subgroup is a sellable reference. Its price
                        // label comes from the PrecioVenta column of the register's list, and Tag
                        // is set empty so a click adds it.
                        if (dtbTemporal.Rows[l]["EsSubgrupo"].ToString() != "1")
                        {
                            btnReferencia.Tag = "";

                            lblPrecio.Name = "lblprecioventa" + dtbTemporal.Rows[l]["Codigo"].ToString();
                            // c0 formats the parsed price as currency with no decimals. A missing
                            // PrecioVenta column or a non-numeric value throws, and the catch ends
                            // the rebuild with only the buttons placed so far.
                            lblPrecio.Text = "$" + decimal.Parse(dtbTemporal.Rows[l]["PrecioVenta" + IdListaPrecios].ToString()).ToString("c0");
                            lblPrecio.Height = 13;
                            lblPrecio.Width = 100;

                            // Without an image file, the description and price are drawn on the
                            // button itself and all three labels are hidden.
                            if (dtbTemporal.Rows[l]["productoagotado"].ToString() != "1")
                            {
                                if (File.Exists(dtbTemporal.Rows[l]["RutaImagen"].ToString()))
                                {
                                    btnReferencia.Image = Image.FromFile(dtbTemporal.Rows[l]["RutaImagen"].ToString());
                                    btnReferencia.ImageAlign = ContentAlignment.TopCenter;
                                    btnReferencia.BackgroundImageLayout = ImageLayout.Stretch;
                                }
                                else
                                {
                                    sMensaje = dtbTemporal.Rows[l]["Descripcion"].ToString().TrimStart().TrimEnd() + System.Environment.NewLine;
                                    sMensaje = sMensaje + "$" + decimal.Parse(dtbTemporal.Rows[l]["PrecioVenta" + IdListaPrecios].ToString()).ToString("c0");

                                    btnReferencia.Text = sMensaje;
                                    btnReferencia.Font = new System.Drawing.Font("Microsoft Sans Serif", intTamañoFuente);
                                    lblPrecio.Visible = false;
                                    lblReferenciaf.Visible = false;
                                    lblReferencia.Visible = false;
                                }
                            }
                            else
                            {
                                // Sold-out references show the resource image and get an
                                // AccessibleName. btnreferencia_Click returns at once for any
                                // button that has one, so they cannot be added. Their labels stay
                                // visible.
                                btnReferencia.Image = global::SELRAZO.Properties.Resources.productoagotado;
                                btnReferencia.ImageAlign = ContentAlignment.TopCenter;
                                btnReferencia.BackgroundImageLayout = ImageLayout.Stretch;
                                btnReferencia.AccessibleName = "Producto agotado";
                            }
                        }
                        else
                        {
                            // Subgroups get Tag 1, which btnreferencia_Click checks to open the
                            // subgroup instead of adding an item. They show only their image, or
                            // their description when no image file exists.
                            lblPrecio.Visible = false;
                            lblReferenciaf.Visible = false;
                            lblReferencia.Visible = false;
                            btnReferencia.Tag = "1";
                            if (File.Exists(dtbTemporal.Rows[l]["RutaImagen"].ToString()))
                            {
                                btnReferencia.Image = Image.FromFile(dtbTemporal.Rows[l]["RutaImagen"].ToString());
                                btnReferencia.ImageAlign = ContentAlignment.TopCenter;
                                btnReferencia.BackgroundImageLayout = ImageLayout.Stretch;
                            }
                            else
                            {
                                sMensaje = dtbTemporal.Rows[l]["Descripcion"].ToString().TrimStart().TrimEnd();

                                btnReferencia.Text = sMensaje;
                            }
                        }

                        // Subgroups and references share one handler; Tag and AccessibleName
                        // decide what a click does.
                        btnReferencia.Click += new EventHandler(btnreferencia_Click);

                        y += 105;

                        pnlreferencias.Controls.Add(btnReferencia);
                        pnlreferencias.Controls.Add(lblReferencia);
                        pnlreferencias.Controls.Add(lblReferenciaf);
                        pnlreferencias.Controls.Add(lblPrecio);
                        l++;
                    }
                    // Lines with a two-line caption need 126 pixels of height, otherwise 116,
                    // which is enough for the button, name and price.
                    if (saltar)
                        x += 126;
                    else
                        x += 116;

                    y = pnlreferencias.Left - 1;
                    l--;
                }
            }
            catch (Exception ex)
            {
                frmErrores frmTemp = new frmErrores(ex);
                frmTemp.BringToFront();
                frmTemp.ShowDialog(this);
                frmTemp.Dispose();
            }
            finally
            {
                // btnRef was spared by LiberarReferencias and removed from the panel by
                // Controls.Clear, so it is disposed here once the handler no longer needs it.
                dtbTemporal.Dispose();
                btnRef.Dispose();
            }
        }

        private void btnreferencia_Click(object sender, EventArgs e)
        {
            // Handles every button in the panel. Sold-out buttons do nothing, subgroup buttons
            // rebuild the panel with that subgroup's references, and any other button adds a
            // reference through CargarInfoReferencia.
            DataTable dtbTemporal = new DataTable("Temporal");
            Button btnRef = (Button)sender;

            try
            {
                // Only sold-out buttons are given an AccessibleName in this code, so this return
                // ignores them.
                if (btnRef.AccessibleName != null) return;

                // Tag 1 marks a subgroup. The query combines the group remembered in IdGrupo with
                // this button's code.
                if (btnRef.Tag.ToString() == "1")
                {
                    dtbTemporal = SELRAZO.ReglasNegocio.clsReferencias.SeleccionarSubgruposReferencias(IdGrupo, btnRef.Name);
                    // When the subgroup has no references, execution falls through to the
                    // reference checks below with the subgroup's code.
                    if (dtbTemporal.Rows.Count > 0)
                    {
                        Button btnRefTem = (Button)sender;

                        // The clicked button is spared from disposal and then removed by
                        // Controls.Clear.
                        LiberarReferencias(btnRef);
                        pnlreferencias.Controls.Clear();

                        int intTamañoFuente = 9;

                        int x = pnlreferencias.Top - 1;
                        int y = pnlreferencias.Left - 1;

                        int columnas = SELRAZO.Formularios.drarolorLogin.CantidadColumnasPV;
                        if (columnas <= 0) return;
                        bool saltar = false;

                        string sMensaje = "";

                        // Same layout loop as the group panel, but buttons are 110 by 90 and
                        // placed 110 pixels apart, and Name holds IdReferencia.
                        for (int l = 0; l < dtbTemporal.Rows.Count; l++)
                        {
                            saltar = false;
                            for (int i = 0; i < columnas; i = i + 1)
                            {
                                if (l >= dtbTemporal.Rows.Count)
                                {
                                    return;
                                }

                                Button btnReferencia = new Button();
                                Label lblReferencia = new System.Windows.Forms.Label();
                                Label lblReferenciaf = new System.Windows.Forms.Label();
                                Label lblPrecio = new System.Windows.Forms.Label();

                                btnReferencia.Size = new System.Drawing.Size(110, 90);

                                btnReferencia.Font = new System.Drawing.Font("Microsoft Sans Serif", intTamañoFuente);

                                btnReferencia.FlatStyle = FlatStyle.Flat;
                                if (dtbTemporal.Rows[l]["colorboton"].ToString() != "")
                                {
                                    btnReferencia.BackColor = drarolorMaestroSubgrupos.ColorDesdeNombre(dtbTemporal.Rows[l]["colorboton"].ToString());
                                    if (dtbTemporal.Rows[l]["colorboton"].ToString() == "Transparent")
                                        btnReferencia.FlatAppearance.BorderColor = System.Drawing.Color.FromName("WhiteSmoke");
                                    else
                                        btnReferencia.FlatAppearance.BorderColor = drarolorMaestroSubgrupos.ColorDesdeNombre(dtbTemporal.Rows[l]["colorboton"].ToString());
                                }
                                else
                                {
                                    btnReferencia.BackColor = System.Drawing.Color.WhiteSmoke;
                                    btnReferencia.FlatAppearance.BorderColor = System.Drawing.Color.WhiteSmoke;
                                }
                                if (dtbTemporal.Rows[l]["colorletra"].ToString() != "")
                                    btnReferencia.ForeColor = drarolorMaestroSubgrupos.ColorDesdeNombre(dtbTemporal.Rows[l]["colorletra"].ToString());

                                btnReferencia.Top = x;
                                btnReferencia.Left = y;
                                btnReferencia.Name = dtbTemporal.Rows[l]["IdReferencia"].ToString();

                                lblReferencia.Height = 13;
                                lblReferencia.Width = 108;
                                lblReferenciaf.Height = 13;
                                lblReferenciaf.Width = 100;
                                // Names longer than 15 characters are split the same way: for a
                                // 20-character name, Substring(15, 5) puts the last 5 characters
                                // on the second label.
                                if (dtbTemporal.Rows[l]["Referencia"].ToString().TrimStart().TrimEnd().Length <= 15)
                                {
                                    // For short names both name labels carry the same text, and
                                    // the price sits at +111 in either case.
                                    lblReferencia.Top = btnReferencia.Top + 89;
                                    lblReferencia.Left = y;

                                    lblReferenciaf.Top = btnReferencia.Top + 100;
                                    lblReferenciaf.Left = y;

                                    lblPrecio.Top = btnReferencia.Top + 111;
                                    lblPrecio.Left = y;

                                    lblReferencia.Name = "lblreferencia" + dtbTemporal.Rows[l]["IdReferencia"].ToString();
                                    lblReferencia.Text = dtbTemporal.Rows[l]["Referencia"].ToString().TrimStart().TrimEnd();

                                    lblReferenciaf.Name = "lblreferencia" + dtbTemporal.Rows[l]["IdReferencia"].ToString();
                                    lblReferenciaf.Text = dtbTemporal.Rows[l]["Referencia"].ToString().TrimStart().TrimEnd();
                                }
                                else
                                {
                                    lblReferencia.Top = btnReferencia.Top + 89;
                                    lblReferencia.Left = y;

                                    lblReferenciaf.Top = btnReferencia.Top + 100;
                                    lblReferenciaf.Left = y;

                                    lblPrecio.Top = btnReferencia.Top + 111;
                                    lblPrecio.Left = y;

                                    lblReferencia.Name = "lblreferencia" + dtbTemporal.Rows[l]["IdReferencia"].ToString();
                                    lblReferencia.Text = dtbTemporal.Rows[l]["Referencia"].ToString().TrimStart().TrimEnd().Substring(0, 15);

                                    lblReferenciaf.Name = "lblreferencia" + dtbTemporal.Rows[l]["IdReferencia"].ToString();
                                    lblReferenciaf.Text = dtbTemporal.Rows[l]["Referencia"].ToString().TrimStart().TrimEnd().Substring(15, dtbTemporal.Rows[l]["Referencia"].ToString().TrimStart().TrimEnd().Length - lblReferencia.Text.Length);
                                    saltar = true;
                                }

                                lblPrecio.Name = "lblprecioventa" + dtbTemporal.Rows[l]["IdReferencia"].ToString();
                                lblPrecio.Text = "$" + decimal.Parse(dtbTemporal.Rows[l]["PrecioVenta" + IdListaPrecios].ToString()).ToString("c0");
                                lblPrecio.Width = 110;
                                lblPrecio.Height = 13;

                                // Every button built here gets an empty Tag, so clicking it always
                                // takes the add path, never the subgroup path.
                                btnReferencia.Tag = "";

                                if (dtbTemporal.Rows[l]["productoagotado"].ToString() != "1")
                                {
                                    if (File.Exists(dtbTemporal.Rows[l]["RutaImagen"].ToString()))
                                    {
                                        btnReferencia.Image = Image.FromFile(dtbTemporal.Rows[l]["RutaImagen"].ToString());
                                        btnReferencia.ImageAlign = ContentAlignment.TopCenter;
                                        btnReferencia.BackgroundImageLayout = ImageLayout.Stretch;
                                    }
                                    else
                                    {
                                        sMensaje = dtbTemporal.Rows[l]["Referencia"].ToString().TrimStart().TrimEnd() + System.Environment.NewLine;
                                        sMensaje = sMensaje + "$" + decimal.Parse(dtbTemporal.Rows[l]["PrecioVenta" + IdListaPrecios].ToString()).ToString("c0");

                                        btnReferencia.Text = sMensaje;

                                        lblPrecio.Visible = false;
                                        lblReferenciaf.Visible = false;
                                        lblReferencia.Visible = false;
                                    }
                                }
                                else
                                {
                                    // Sold-out references get the resource image and an
                                    // AccessibleName, which makes the check at the top of this
                                    // handler ignore their clicks.
                                    btnReferencia.Image = global::SELRAZO.Properties.Resources.productoagotado;
                                    btnReferencia.ImageAlign = ContentAlignment.TopCenter;
                                    btnReferencia.BackgroundImageLayout = ImageLayout.Stretch;
                                    btnReferencia.AccessibleName = "Producto agotado";
                                }

                                btnReferencia.Click += new EventHandler(btnreferencia_Click);

                                // Buttons are 110 wide and advance 110, so neighbours touch with
                                // no gap.
                                y += 110;

                                pnlreferencias.Controls.Add(btnReferencia);
                                pnlreferencias.Controls.Add(lblReferencia);
                                pnlreferencias.Controls.Add(lblReferenciaf);
                                pnlreferencias.Controls.Add(lblPrecio);
                                l++;
                            }
                            if (saltar)
                                x += 126;
                            else
                                x += 116;

                            y = pnlreferencias.Left - 1;
                            l--;
                        }
                        // This return keeps a subgroup click from falling through to the add path
                        // below.
                        return;
                    }
                }


                // Codes that ExisteReferenciaPOS rejects are ignored without any message.
                if (!SELRAZO.ReglasNegocio.clsReferencias.ExisteReferenciaPOS(btnRef.Name))
                    return;

                // No argument is passed to CargarInfoReferencia, so the code reaches it only
                // through txtCodigoRef.
                txtCodigoRef.Text = btnRef.Name;

                CargarInfoReferencia();
            }
            catch (Exception ex)
            {
                frmErrores frmTemp = new frmErrores(ex);
                frmTemp.BringToFront();
                frmTemp.ShowDialog(this);
                frmTemp.Dispose();
            }
            finally
            {
                dtbTemporal.Dispose();
            }
        }

        private void btnregresargrupos_Click(object sender, EventArgs e)
        {
            // Passing null spares nothing, so every button, label, image and font in the panel is
            // disposed before the group buttons are rebuilt.
            LiberarReferencias(null);
            pnlreferencias.Controls.Clear();
            this.CargarGrupos();
        }

        private void LiberarReferencias(Control excepto)
        {
            // Walks the panel from the last control back, because disposing a control removes it
            // from its parent's Controls and would shift the later indices of a forward loop.
            for (int i = pnlreferencias.Controls.Count - 1; i >= 0; i--)
            {
                Control c = pnlreferencias.Controls[i];
                Button b = c as Button;
                // The image is detached before disposal so the button never holds a disposed
                // image. Disposing it also releases the file opened by Image.FromFile.
                if (b != null && b.Image != null) { Image img = b.Image; b.Image = null; img.Dispose(); }
                // Fonts created per button are disposed, but not the panel's own font, nor the
                // spared button's font, which that button still uses.
                if (b != null && c != excepto && b.Font != pnlreferencias.Font) b.Font.Dispose();
                // The spared control is not disposed and stays in the panel until the caller
                // clears it.
                if (c != excepto) c.Dispose();
            }
        }

        private void btnbajarreferencias_Click(object sender, EventArgs e)
        {
            // Scrolls down 160 pixels, or straight to Maximum when fewer than 160 remain.
            if (this.pnlreferencias.VerticalScroll.Value + 160 <= this.pnlreferencias.VerticalScroll.Maximum)
            {
                int valor = this.pnlreferencias.VerticalScroll.Value + 160;
                this.pnlreferencias.VerticalScroll.Value = valor;
                this.pnlreferencias.VerticalScroll.Value = valor;
            }
            else
            {
                this.pnlreferencias.VerticalScroll.Value = this.pnlreferencias.VerticalScroll.Maximum;
                this.pnlreferencias.VerticalScroll.Value = this.pnlreferencias.VerticalScroll.Maximum;
            }
        }

        private void btnsubirreferencias_Click(object sender, EventArgs e)
        {
            // Scrolls up 160 pixels, or straight to Minimum when fewer than 160 remain.
            if (this.pnlreferencias.VerticalScroll.Value - 160 >= this.pnlreferencias.VerticalScroll.Minimum)
            {
                int valor = this.pnlreferencias.VerticalScroll.Value - 160;
                this.pnlreferencias.VerticalScroll.Value = valor;
                this.pnlreferencias.VerticalScroll.Value = valor;
            }
            else
            {
                this.pnlreferencias.VerticalScroll.Value = this.pnlreferencias.VerticalScroll.Minimum;
                this.pnlreferencias.VerticalScroll.Value = this.pnlreferencias.VerticalScroll.Minimum;
            }
        }

        private void btnfinreferencias_Click(object sender, EventArgs e)
        {
            // Jumps to the bottom of the list in one step instead of 160-pixel moves.
            this.pnlreferencias.VerticalScroll.Value = this.pnlreferencias.VerticalScroll.Maximum;
            this.pnlreferencias.VerticalScroll.Value = this.pnlreferencias.VerticalScroll.Maximum;
        }

        private void btninicioreferencia_Click(object sender, EventArgs e)
        {
            // Jumps back to the top of the list in one step.
            this.pnlreferencias.VerticalScroll.Value = this.pnlreferencias.VerticalScroll.Minimum;
            this.pnlreferencias.VerticalScroll.Value = this.pnlreferencias.VerticalScroll.Minimum;
        }


    }

}
