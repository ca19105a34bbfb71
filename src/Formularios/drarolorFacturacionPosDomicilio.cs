/*
 * Runs the point-of-sale billing screen for delivery orders and draws its touch menu of product
 * families and products. On load it reads the cash register (caja) row to get the warehouse,
 * consecutive and price list, and closes the form if any of them is missing. It then loads the
 * default client, the waiter from app settings and the uvt_ventaspos value, and lays out the grid
 * and the family buttons. It applies the login flags, fills the payment combo and, for a new
 * order, asks for the client. Family buttons call btngrupo_Click, which redraws the product panel
 * with the same layout as CargarProductos. IdListaPrecios must be set before any product is drawn,
 * because it picks the price column.
 */
#region "Librerías usadas"
using SELRAZO.ReglasNegocio;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Configuration;
using System.Globalization;
using SELRAZO.Reportes;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DIANCore;
using System.Net.Http;
using System.Web.Services.Protocols;
#endregion

namespace SELRAZO.Formularios
{
    public partial class drarolorFacturacionPosDomicilio : Form
    {
        #region Instancias de objetos
        IDIANService _dianService;
        #endregion

        #region Controles
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.TextBox txtNumero;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtIdMesero;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblTiempoTrans;
        private System.Windows.Forms.Label lblMesa;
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
        private System.Windows.Forms.Panel pnlFamilias;
        private System.Windows.Forms.SplitContainer splitContainer7;
        private DevExpress.XtraEditors.LabelControl lblFamilia;
        private System.Windows.Forms.Panel pnlreferencias;
        private System.Windows.Forms.Button btnParallevar;
        private System.Windows.Forms.Button btnDomicilios;
        private System.Windows.Forms.Button btnConsumir;
        private System.Windows.Forms.Button btnPedidos;
        private System.Windows.Forms.Button btnNuevoPedido;
        public System.Windows.Forms.ComboBox cmbSede;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtVale;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.SplitContainer splitContainer5;
        private System.Windows.Forms.Panel panel2;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.GridLookUpEdit cmbFormasPago;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Definición de variables
        /// <summary>
        /// IdCaja and IdUsuario come from the constructors. IdBodega, IdConsecutivo and
        /// IdListaPrecios are filled in Load from the caja row. IdGrupo holds the group whose
        /// products are on screen and is reassigned by CargarProductos and btngrupo_Click.
        /// gIdMesero is read from the "vendedorcontado" app setting.
        /// </summary>
        string ControlFoco = "", IdConsecutivo = "", IdCaja = "", IdBodega = "", IdListaPrecios = "", strCodigoMesa = "",
            IdUsuario = "", IdGrupo = "", gIdVendedor = "", gIdMesero = "", gIdEstudiante = "";
        System.Globalization.DateTimeFormatInfo dateTimeFormats = new CultureInfo("Es-Es").DateTimeFormat;
        bool guardaractivado = false;
        /// <summary>
        /// All three dates are reset to DateTime.Now in Load, so the values taken at construction
        /// are replaced once the form opens.
        /// </summary>
        DateTime dtmFecha = DateTime.Now, dtmFechaVencimiento = DateTime.Now, dtmFechaCreacion = DateTime.Now;
        TimeSpan gtimespan;
        /// <summary>
        /// gCantidadClientes keeps 1 unless the overload that takes paraCantidadClientes is used.
        /// gposicion_familia grows by columns times rows on each CargarFamilias call.
        /// </summary>
        int gCantidadClientes = 1, gposicion_familia = 0;
        /// <summary>
        /// Set only by the constructor overload that takes psepararcuenta. Every other overload
        /// leaves it false.
        /// </summary>
        bool gsepararcuenta = false;
        /// <summary>
        /// An empty value marks a new delivery order. Load opens the client search only in that
        /// case, so the overload taking pnumfactu with a non-empty value skips the search.
        /// </summary>
        string gnumfact = "";

        // Totales
        decimal Totales_TotalUnidades = 0, Totales_TotalAntesDescuento = 0, Totales_TotalDescuento = 0, Totales_ValorIVA = 0,
                Totales_TotalImpoconsumo = 0, Totales_PorcentajePropina = 0, Totales_TotalPropina = 0, Totales_TotalFactura = 0,
                Totales_PorcDescuento = 0, Totales_IPC = 0, Totales_IBUA = 0, Totales_ICUI = 0;

        // Lectura de registro en el grid
        string LecturaItems_ID = "", LecturaItems_CodigoRef = "", LecturaItems_DescripcionRef = "", LecturaItems_IdRegistro = "";
        decimal LecturaItems_CantidadRef = 0, LecturaItems_Valor = 0, LecturaItems_IPC = 0, LecturaItems_IVA = 0,
                LecturaItems_ICUI = 0, LecturaItems_IBUA = 0, LecturaItems_DescuentoRef = 0, LecturaItems_Impoconsumo = 0,
                LecturaItems_Costo = 0;
        string LecturaItems_IdBodega = "";
        bool LecturaItems_EsServicio = false;
        /// <summary>
        /// Load writes the same "DOMICILIO" value again when gnumfact is empty, so the type stays
        /// "DOMICILIO" in both constructor paths.
        /// </summary>
        string TipoPedido = "DOMICILIO";
        bool grescatada = false;
        /// <summary>
        /// Stays 0 unless the configuration value "uvt_ventaspos" is non-empty. It is parsed with
        /// decimal.Parse in the current culture, so a non-numeric value throws inside Load and is
        /// shown by the error dialog.
        /// </summary>
        decimal uvt_ventaspos = 0;
        bool mensajemostrado_uvt = false;
        #endregion
        #region Constructor
        /// <summary>
        /// Sets no caja, so IdCaja stays "". Load then looks up a caja with an empty id and closes
        /// the form if that returns no rows.
        /// </summary>
        public drarolorFacturacionPosDomicilio()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Unlike the other overload, this one sets gsepararcuenta and leaves gnumfact empty. Load
        /// therefore treats the form as a new order and opens the client search. The caja is not
        /// checked here but in Load.
        /// </summary>
        public drarolorFacturacionPosDomicilio(string paraCodigoMesa, string paraIdCaja, string paraIdUsuario, string paraidvendedor, bool psepararcuenta, string pvacio)
        {
            InitializeComponent();
            this.Tag = "25";

            strCodigoMesa = paraCodigoMesa;
            IdCaja = paraIdCaja;
            IdUsuario = paraIdUsuario;
            gIdVendedor = paraidvendedor;
            lblMesa.Text = "Mesa: " + strCodigoMesa;
            gsepararcuenta = psepararcuenta;
            this.Text = "FACTURACIÓN - CAJA: " + IdCaja + "  | Mesa: " + strCodigoMesa;
        }

        /// <summary>
        /// Sets gCantidadClientes and gnumfact instead of gsepararcuenta. When pnumfactu is
        /// non-empty, Load skips the client search and leaves chkespera as the designer set it.
        /// </summary>
        public drarolorFacturacionPosDomicilio(string paraCodigoMesa, string paraIdCaja, string paraIdUsuario, string paraidvendedor, int paraCantidadClientes, string pnumfactu)
        {
            InitializeComponent();
            this.Tag = "25";

            strCodigoMesa = paraCodigoMesa;
            IdCaja = paraIdCaja;
            IdUsuario = paraIdUsuario;
            gIdVendedor = paraidvendedor;
            gCantidadClientes = paraCantidadClientes;
            lblMesa.Text = "Mesa: " + strCodigoMesa;
            gnumfact = pnumfactu;
            this.Text = "FACTURACIÓN - CAJA: " + IdCaja + "  | Mesa: " + strCodigoMesa;
        }
        #endregion

        #region Eventos del formulario
        /// <summary>
        /// The order of steps matters. The caja checks must pass first, because IdListaPrecios has
        /// to be known before CargarFamilias draws the first group's prices. Each failed check
        /// returns before any later setup runs.
        /// </summary>
        private void drarolorFacturacionPosBarP_Load(object sender, EventArgs e)
        {
            DataTable dtbCaja = new DataTable();
            try
            {
                dtbCaja = clsCajas.Seleccionar(IdCaja);
                if (dtbCaja.Rows.Count == 0)
                {
                    MessageBox.Show(string.Format("La caja {0} no se encuentra registrada!", IdCaja), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // Close is posted with BeginInvoke, so the form closes after Load returns
                    // rather than from inside it. The return skips the rest of the setup.
                    this.BeginInvoke(new MethodInvoker(Close));
                    return;
                }

                IdBodega = dtbCaja.Rows[0]["IdBodega"].ToString();
                IdConsecutivo = dtbCaja.Rows[0]["IdConsecutivo"].ToString();
                if (IdConsecutivo == "") // consecutivo está desactivado
                {
                    MessageBox.Show(string.Format("El consecutivo {0} registrado para la caja se encuentra desactivado!",
                        dtbCaja.Rows[0]["Consecutivo"].ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.BeginInvoke(new MethodInvoker(Close));
                    return;
                }
                // IdListaPrecios is appended to "PrecioVenta" to pick the price column. For
                // example, list "2" reads column PrecioVenta2, so a blank list would name a column
                // that the price lookups cannot use.
                if (!Convert.IsDBNull(dtbCaja.Rows[0]["IdListaPrecios"]))
                    IdListaPrecios = dtbCaja.Rows[0]["IdListaPrecios"].ToString();

                if (IdListaPrecios.Trim() == "")
                {
                    MessageBox.Show(string.Format("La caja {0} no tiene asignada una lista de precios para facturar válida!",
                        dtbCaja.Rows[0]["Caja"].ToString().Trim()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.BeginInvoke(new MethodInvoker(Close));
                    return;
                }

                // "222222222222" is the fallback client. It is loaded here and loaded again below
                // whenever the search is cancelled or returns an id that does not exist.
                txtIdCliente.Text = "222222222222";
                CargarCliente(txtIdCliente.Text);

                // Without the setting, gIdMesero stays "" and the box shows " - " followed by
                // whatever SeleccionarNombres returns for an empty id.
                if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["vendedorcontado"]))
                {
                    gIdMesero = ConfigurationManager.AppSettings["vendedorcontado"].ToString();
                }

                txtIdMesero.Text = gIdMesero + " - " + clsVendedores.SeleccionarNombres(gIdMesero);

                chkAnulado.Enabled = false;
                dtmFecha = DateTime.Now; dtmFechaVencimiento = DateTime.Now; dtmFechaCreacion = DateTime.Now;

                string valuvt = clsConfiguracion.SeleccionarValor("uvt_ventaspos");
                if (!string.IsNullOrEmpty(valuvt))
                    uvt_ventaspos = decimal.Parse(valuvt);

                // ConfiguraGrid runs before CargarFamilias. CargarFamilias also draws the first
                // family's products through CargarProductos.
                ConfiguraGrid();
               
                CargarFamilias();

                // These flags only hide or disable controls and never turn them back on. Their
                // state is whatever the designer set, limited by the login options.
                if (drarolorLogin.OcultarArticulos) btnComponentes.Visible = false;
                if (drarolorLogin.OcultarEliminarProductos) btnEliminar.Visible = false;
                if (drarolorLogin.OcultarComentarios) btnCaracteristicas.Visible = false;
                if (!drarolorLogin.ModificaPrecios) txtValor_Modifica_Ref.Enabled = false;

                if (drarolorLogin.OcultarCobroRapido) btnCobroRapido.Enabled = false;

                // The lookup shows the Codigo and Descripcion columns of the payment forms.
                // Setting EditValue to null leaves no payment form chosen when the screen opens.
                cmbFormasPago.Properties.DataSource = clsFormasPago.SeleccionarFormasPagoCombobox();
                cmbFormasPago.Properties.ValueMember = "Codigo";
                cmbFormasPago.Properties.DisplayMember = "Descripcion";
                cmbFormasPago.Properties.PopulateViewColumns();
                cmbFormasPago.Properties.View.Columns["Codigo"].Width = 100;
                cmbFormasPago.Properties.View.Columns["Descripcion"].Width = 250;
                cmbFormasPago.Properties.View.RowHeight = 30;
                cmbFormasPago.EditValue = null;

                // Only a new order, with no invoice number passed in, asks for a client. Closing
                // the dialog without a choice leaves registroSeleccionado null and falls back to
                // the default client.
                if (string.IsNullOrEmpty(gnumfact))
                {
                    TipoPedido = "DOMICILIO";
                    drarolorBusquedaClientes drarolorBuscaClientes = new drarolorBusquedaClientes("clientes", "Facturación: Búsqueda de clientes");
                    drarolorBuscaClientes.ShowDialog();
                    DataRow registroSeleccionado = drarolorBuscaClientes.drRegistroSeleccionado;
                    if (registroSeleccionado == null)
                    {
                        txtIdCliente.Text = "222222222222";
                        CargarCliente(txtIdCliente.Text);
                    }
                    else
                    {
                        // A non-empty PrioridadRegistro from the search dialog wins over the
                        // IdCliente column of the selected row.
                        if (!string.IsNullOrEmpty(drarolorBuscaClientes.PrioridadRegistro))
                            txtIdCliente.Text = drarolorBuscaClientes.PrioridadRegistro;
                        else
                            txtIdCliente.Text = registroSeleccionado["IdCliente"].ToString();
                        // An id that clsClientes.ExisteCliente rejects is replaced by the default
                        // client rather than left in the box.
                        if (clsClientes.ExisteCliente(txtIdCliente.Text))
                        {
                            CargarCliente(txtIdCliente.Text);
                        }
                        else
                        {
                            txtIdCliente.Text = "222222222222";
                            CargarCliente(txtIdCliente.Text);
                        }
                    }
                    // The dialog's results are read into locals and the text box before it is
                    // disposed. The order is then marked as waiting with chkespera.
                    drarolorBuscaClientes.Dispose();
                    chkespera.Checked = true;
                }

                txtCodigoRef.Focus();
            }
            catch (Exception ex)
            {
                // Any exception during setup is shown modally in frmErrores, and the form stays
                // open with whatever was loaded up to that point.
                var frmError = new frmErrores(ex);
                frmError.BringToFront();
                frmError.ShowDialog(this);
                frmError.Dispose();
            }
            finally
            {
                // The finally block also runs on the early returns above, so the caja table is
                // disposed on every path.
                dtbCaja.Dispose();
            }
        }

        #region CargarFamilias
        /// <summary>
        /// Builds at most NumColumnaFamiliaTPV × NumFilasFamiliaTPV family buttons. The inner loop
        /// advances i once per button, and after each row i is stepped back by one so that the
        /// outer i++ lands on the next unused group. Example with 10 groups, 4 columns and 2 rows:
        /// the rows take groups 0–3 and 4–7, then fila reaches 8 and the method returns, so groups
        /// 8 and 9 get no button.
        /// </summary>
        private void CargarFamilias()
        {
            DataTable dtbgrupos = new DataTable();
            try
            {
                dtbgrupos = clsGrupos.SeleccionarActivosPOS();

                int pospropertytop = pnlFamilias.Top + 1;
                int pospropertyleft = pnlFamilias.Left - 1;
                int fila = 0;
                int numColumnaFamilia = drarolorLogin.NumColumnaFamiliaTPV;
                int numFilasFamiliaTPV = drarolorLogin.NumFilasFamiliaTPV;
                // The capacity is added to gposicion_familia before any button is drawn, even when
                // fewer groups exist.
                gposicion_familia += numColumnaFamilia * numFilasFamiliaTPV;

                for (int i = 0; i < dtbgrupos.Rows.Count; i++)
                {
                    // If either setting is 0, the capacity is 0 and this returns on the first
                    // pass, so no family and no product is drawn.
                    if (fila == (numColumnaFamilia * numFilasFamiliaTPV)) return;

                    // Only on the first pass does the first active group fill the product panel,
                    // so the screen opens showing that group.
                    if (i == 0)
                        CargarProductos(dtbgrupos.Rows[i]["IdGrupo"].ToString(), dtbgrupos.Rows[i]["Grupo"].ToString().TrimEnd().TrimStart());

                    for (int j = 0; j < numColumnaFamilia; j++)
                    {
                        // Stops in the middle of a row once the groups run out, skipping the row
                        // step below.
                        if (i >= dtbgrupos.Rows.Count) return;

                        fila = fila + 1;

                        Button btn = new Button();

                        // Buttons are 90×48 and step 93 across and 49 down, which leaves gaps of 3
                        // and 1 pixels.
                        btn.Size = new Size(90, 48);
                        btn.Font = new Font("Microsoft Sans Serif", 7, FontStyle.Regular);
                        btn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                        if (dtbgrupos.Rows[i]["colorboton"].ToString() != "")
                        {
                            // ColorDesdeNombre takes a known color name or the hex value of a
                            // custom colour. An unknown name gives a color whose components are
                            // all zero instead of throwing, so a misspelled colorboton shows up as
                            // a black button.
                            btn.BackColor = drarolorMaestroSubgrupos.ColorDesdeNombre(dtbgrupos.Rows[i]["colorboton"].ToString());
                            if (dtbgrupos.Rows[i]["colorboton"].ToString() == "Transparent")
                                btn.FlatAppearance.BorderColor = Color.FromName("WhiteSmoke");
                            else
                                btn.FlatAppearance.BorderColor = drarolorMaestroSubgrupos.ColorDesdeNombre(dtbgrupos.Rows[i]["colorboton"].ToString());
                        }
                        else
                        {
                            btn.BackColor = Color.WhiteSmoke;
                            btn.FlatAppearance.BorderColor = Color.WhiteSmoke;
                        }
                        if (dtbgrupos.Rows[i]["colorletra"].ToString() != "")
                            btn.ForeColor = drarolorMaestroSubgrupos.ColorDesdeNombre(dtbgrupos.Rows[i]["colorletra"].ToString());
                        btn.Top = pospropertytop;
                        btn.Left = pospropertyleft;
                        // The button's Name holds the IdGrupo, and btngrupo_Click uses it to query
                        // that group's products.
                        btn.Name = dtbgrupos.Rows[i]["IdGrupo"].ToString();
                        btn.Text = dtbgrupos.Rows[i]["Grupo"].ToString().TrimEnd().TrimStart();

                        // If the image file exists, the image replaces the caption and the text is
                        // cleared. btngrupo_Click then copies that empty text into lblFamilia.
                        if (File.Exists(dtbgrupos.Rows[i]["RutaImagen"].ToString()))
                        {
                            btn.Image = System.Drawing.Image.FromFile(dtbgrupos.Rows[i]["RutaImagen"].ToString());
                            btn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
                            btn.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
                            btn.Text = "";
                        }


                        btn.Click += new System.EventHandler(btngrupo_Click);

                        pnlFamilias.Controls.Add(btn);

                        pospropertyleft = pospropertyleft + 93;
                        i = i + 1;
                    }

                    pospropertytop = pospropertytop + 49;
                    pospropertyleft = pnlFamilias.Left - 1;
                    // Undoes the extra increment from the inner loop so the outer i++ starts the
                    // next row on the next unused group.
                    i = i - 1;
                }
            }
            catch (Exception ex)
            {
                // On an error, the buttons already added stay in the panel and the rest are not
                // drawn.
                var frmError = new frmErrores(ex);
                frmError.BringToFront();
                frmError.ShowDialog(this);
                frmError.Dispose();
            }
            finally
            {
                dtbgrupos.Dispose();
            }
        }
        #endregion

        #region CargarProductos
        /// <summary>
        /// Clears the product panel and lays out one button per product or subgroup of the given
        /// group, in rows of drarolorLogin.CantidadColumnasPV. Each button gets three labels under it
        /// (name, rest of name, price). The same layout is repeated in btngrupo_Click, so any
        /// change must be made in both.
        /// </summary>
        void CargarProductos(string pidgrupo, string pnombregrupo)
        {
            DataTable dtbarticulos = new DataTable();
            try
            {
                #region codigo ejecutado una sola vez

                // Runs before Controls.Clear, which removes the old buttons and labels from the
                // panel but does not dispose them.
                drarolorFacturacionPosBar.LiberarControles(pnlreferencias, null);
                pnlreferencias.Controls.Clear();

                dtbarticulos = clsReferencias.SeleccionarGruposSubgruposReferencias(pidgrupo);
                // An empty group returns with the panel cleared, while lblFamilia and IdGrupo keep
                // the previous group.
                if (dtbarticulos.Rows.Count == 0) return;

                lblFamilia.Text = pnombregrupo;
                IdGrupo = "";
                IdGrupo = pidgrupo;
                int posreferenciatop = pnlreferencias.Top - 1;
                int posreferenciaLeft = pnlreferencias.Left - 1;
                int numColumnas = drarolorLogin.CantidadColumnasPV;
                bool esmasproducto = false;

                string textoboton = "";
                string texto = "";
                // Checked after the panel is cleared and lblFamilia is updated. A column count of
                // 0 or less leaves the new group's title over an empty panel.
                if (numColumnas <= 0) return;

                // Uses the same index stepping as CargarFamilias. Example with 7 items and 3
                // columns: the rows take k = 0–2, 3–5 and 6, and then the inner check returns at k
                // = 7.
                for (int k = 0; k < dtbarticulos.Rows.Count; k++)
                {
                    esmasproducto = false;

                    for (int i = 0; i < numColumnas; i++)
                    {
                        if (k >= dtbarticulos.Rows.Count) return;

                        Button pbtn = new Button();
                        Label plblreferencia = new Label();
                        Label plblCodigo = new Label();
                        Label plblprecioventa = new Label();

                        pbtn.Size = new Size(100, 90);
                        pbtn.Font = new Font("Microsoft Sans Serif", 7);
                        pbtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;

                        plblreferencia.Font = new Font("Microsoft Sans Serif", 7);
                        plblCodigo.Font = new Font("Microsoft Sans Serif", 7);
                        plblprecioventa.Font = new Font("Microsoft Sans Serif", 7);

                        if (dtbarticulos.Rows[k]["colorboton"].ToString() != "")
                        {
                            pbtn.BackColor = drarolorMaestroSubgrupos.ColorDesdeNombre(dtbarticulos.Rows[k]["colorboton"].ToString());
                            if (dtbarticulos.Rows[k]["colorboton"].ToString() == "Transparent")
                                pbtn.FlatAppearance.BorderColor = Color.FromName("WhiteSmoke");
                            else
                                pbtn.FlatAppearance.BorderColor = drarolorMaestroSubgrupos.ColorDesdeNombre(dtbarticulos.Rows[k]["colorboton"].ToString());
                        }
                        else
                        {
                            pbtn.BackColor = Color.WhiteSmoke;
                            pbtn.FlatAppearance.BorderColor = Color.WhiteSmoke;
                        }
                        if (dtbarticulos.Rows[k]["colorletra"].ToString() != "")
                            pbtn.ForeColor = drarolorMaestroSubgrupos.ColorDesdeNombre(dtbarticulos.Rows[k]["colorletra"].ToString());

                        pbtn.Top = posreferenciatop;
                        pbtn.Left = posreferenciaLeft;
                        pbtn.Name = dtbarticulos.Rows[k]["Codigo"].ToString();
                        texto = dtbarticulos.Rows[k]["Descripcion"].ToString().TrimStart().TrimEnd();
                        plblreferencia.Height = 13; plblreferencia.Width = 108;
                        plblCodigo.Height = 13; plblCodigo.Width = 100;

                        // Names of up to 15 characters use one label line, with the price at +100.
                        // Longer names are split at 15. For example, a 23-character name gives 15
                        // characters on the first label and Substring(15, 23 − 15) = 8 on the
                        // second, with the price moved to +111.
                        if (texto.Length <= 15)
                        {
                            plblreferencia.Top = pbtn.Top + 89;
                            plblreferencia.Left = posreferenciaLeft;
                            plblCodigo.Top = pbtn.Top + 100;
                            plblCodigo.Left = posreferenciaLeft;
                            plblCodigo.Visible = false;
                            plblprecioventa.Top = pbtn.Top + 100;
                            plblprecioventa.Left = posreferenciaLeft;

                            plblreferencia.Name = "lblreferencia" + dtbarticulos.Rows[k]["Codigo"].ToString();
                            plblreferencia.Text = texto;
                            plblCodigo.Name = "lblreferencia" + dtbarticulos.Rows[k]["Codigo"].ToString();
                            plblCodigo.Text = texto;
                        }
                        else
                        {
                            plblreferencia.Top = pbtn.Top + 89;
                            plblreferencia.Left = posreferenciaLeft;
                            plblCodigo.Top = pbtn.Top + 100;
                            plblCodigo.Left = posreferenciaLeft;
                            plblprecioventa.Top = pbtn.Top + 111;
                            plblprecioventa.Left = posreferenciaLeft;

                            plblreferencia.Name = "lblreferencia" + dtbarticulos.Rows[k]["Codigo"].ToString();
                            plblreferencia.Text = texto.Substring(0, 15);
                            plblCodigo.Name = "lblreferencia" + dtbarticulos.Rows[k]["Codigo"].ToString();
                            plblCodigo.Text = texto.Substring(15, texto.Length - plblreferencia.Text.Length);

                            // Marks the row as having a two-line name, so the next row is placed
                            // lower.
                            esmasproducto = true;
                        }

                        // Rows with EsSubgrupo "1" get Tag "1" and no price. All other rows get
                        // Tag "" and show the price from column "PrecioVenta" + IdListaPrecios.
                        if (dtbarticulos.Rows[k]["EsSubgrupo"].ToString() != "1")
                        {
                            pbtn.Tag = "";

                            plblprecioventa.Name = "lblprecioventa" + dtbarticulos.Rows[k]["Codigo"].ToString();
                            // decimal.Parse throws on an empty or non-numeric price. The catch
                            // below then stops the layout, and the buttons already added remain.
                            plblprecioventa.Text = "$" + decimal.Parse(dtbarticulos.Rows[k]["PrecioVenta" + IdListaPrecios].ToString()).ToString("c0");
                            plblprecioventa.Height = 13; plblprecioventa.Width = 100;

                            // A sold-out product ("1") always shows the productoagotado image,
                            // even when it has its own image file, and its labels stay visible.
                            if (dtbarticulos.Rows[k]["productoagotado"].ToString() != "1")
                            {
                                if (File.Exists(dtbarticulos.Rows[k]["RutaImagen"].ToString()))
                                {
                                    pbtn.Image = System.Drawing.Image.FromFile(dtbarticulos.Rows[k]["RutaImagen"].ToString());
                                    pbtn.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
                                    pbtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
                                }
                                else
                                {
                                    // With no image, the name and price go into the button caption
                                    // and all three labels are hidden, so nothing is drawn twice.
                                    textoboton = texto + System.Environment.NewLine;
                                    textoboton = textoboton + "$" + decimal.Parse(dtbarticulos.Rows[k]["PrecioVenta" + IdListaPrecios].ToString()).ToString("c0");
                                    pbtn.Text = textoboton;
                                    plblprecioventa.Visible = false;
                                    plblCodigo.Visible = false;
                                    plblreferencia.Visible = false;
                                }
                            }
                            else
                            {
                                pbtn.Image = global::SELRAZO.Properties.Resources.productoagotado;
                                pbtn.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
                                pbtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
                                pbtn.AccessibleName = "Producto agotado";
                            }
                        }
                        else
                        {
                            plblprecioventa.Visible = false;
                            plblCodigo.Visible = false;
                            plblreferencia.Visible = false;
                            pbtn.Tag = "1";
                            // Subgroups show only their image or their name, because all three
                            // labels were hidden above.
                            if (File.Exists(dtbarticulos.Rows[k]["RutaImagen"].ToString()))
                            {
                                pbtn.Image = System.Drawing.Image.FromFile(dtbarticulos.Rows[k]["RutaImagen"].ToString());
                                pbtn.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
                                pbtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
                            }
                            else
                            {
                                textoboton = texto;
                                pbtn.Text = textoboton;
                            }
                        }
                        // Product and subgroup buttons share btnreferencia_Click, and their Tag
                        // tells the two kinds apart.
                        pbtn.Click += new System.EventHandler(btnreferencia_Click);
                        // Buttons are 100 wide and step 105 across.
                        posreferenciaLeft = posreferenciaLeft + 105;

                        pnlreferencias.Controls.Add(pbtn);
                        pnlreferencias.Controls.Add(plblreferencia);
                        pnlreferencias.Controls.Add(plblCodigo);
                        pnlreferencias.Controls.Add(plblprecioventa);

                        k = k + 1;
                    }

                    // Rows step 126 when any item in the row has a two-line name, so the price
                    // label at +111 fits, and 116 otherwise.
                    if (esmasproducto)
                        posreferenciatop = posreferenciatop + 126;
                    else
                        posreferenciatop = posreferenciatop + 116;
                    posreferenciaLeft = pnlreferencias.Left - 1;
                    k = k - 1;
                }

                #endregion
            }
            catch (Exception ex)
            {
                var frmError = new frmErrores(ex);
                frmError.BringToFront();
                frmError.ShowDialog(this);
                frmError.Dispose();
            }
            finally
            {
                dtbarticulos.Dispose();
            }
        }
        #endregion

        /// <summary>
        /// Does the same work as CargarProductos, but takes the group id from the clicked button's
        /// Name and the title from its Text. Layout changes must be kept the same in both methods.
        /// </summary>
        private void btngrupo_Click(object sender, EventArgs e)
        {
            DataTable dtbarticulos = new DataTable();

            // The cast is outside the try, so it relies on this handler being attached only to the
            // buttons built in CargarFamilias.
            Button tboton = (Button)sender;
            try
            {
                #region codigo ejecutado una sola vez

                drarolorFacturacionPosBar.LiberarControles(pnlreferencias, null);
                pnlreferencias.Controls.Clear();

                // Name is the IdGrupo that CargarFamilias stored on the button.
                dtbarticulos = clsReferencias.SeleccionarGruposSubgruposReferencias(tboton.Name);
                if (dtbarticulos.Rows.Count == 0) return;

                // Image family buttons have empty text, so for them the title label is cleared.
                lblFamilia.Text = tboton.Text;
                IdGrupo = "";
                IdGrupo = tboton.Name;
                int posreferenciatop = pnlreferencias.Top - 1;
                int posreferenciaLeft = pnlreferencias.Left - 1;
                int numColumnas = drarolorLogin.CantidadColumnasPV;
                bool esmasproducto = false;

                string textoboton = "";
                string texto = "";
                // As in CargarProductos, a column count of 0 or less leaves the panel empty after
                // the title has changed.
                if (numColumnas <= 0) return;

                for (int k = 0; k < dtbarticulos.Rows.Count; k++)
                {
                    esmasproducto = false;

                    for (int i = 0; i < numColumnas; i++)
                    {
                        // Returns once all items are placed, in the middle of a row.
                        if (k >= dtbarticulos.Rows.Count) return;

                        Button pbtn = new Button();
                        Label plblreferencia = new Label();
                        Label plblCodigo = new Label();
                        Label plblprecioventa = new Label();

                        pbtn.Size = new Size(100, 90);
                        pbtn.Font = new Font("Microsoft Sans Serif", 7);
                        pbtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;

                        plblreferencia.Font = new Font("Microsoft Sans Serif", 7);
                        plblCodigo.Font = new Font("Microsoft Sans Serif", 7);
                        plblprecioventa.Font = new Font("Microsoft Sans Serif", 7);

                        if (dtbarticulos.Rows[k]["colorboton"].ToString() != "")
                        {
                            pbtn.BackColor = drarolorMaestroSubgrupos.ColorDesdeNombre(dtbarticulos.Rows[k]["colorboton"].ToString());
                            if (dtbarticulos.Rows[k]["colorboton"].ToString() == "Transparent")
                                pbtn.FlatAppearance.BorderColor = Color.FromName("WhiteSmoke");
                            else
                                pbtn.FlatAppearance.BorderColor = drarolorMaestroSubgrupos.ColorDesdeNombre(dtbarticulos.Rows[k]["colorboton"].ToString());
                        }
                        else
                        {
                            pbtn.BackColor = Color.WhiteSmoke;
                            pbtn.FlatAppearance.BorderColor = Color.WhiteSmoke;
                        }
                        if (dtbarticulos.Rows[k]["colorletra"].ToString() != "")
                            pbtn.ForeColor = drarolorMaestroSubgrupos.ColorDesdeNombre(dtbarticulos.Rows[k]["colorletra"].ToString());

                        pbtn.Top = posreferenciatop;
                        pbtn.Left = posreferenciaLeft;
                        pbtn.Name = dtbarticulos.Rows[k]["Codigo"].ToString();
                        texto = dtbarticulos.Rows[k]["Descripcion"].ToString().TrimStart().TrimEnd();
                        plblreferencia.Height = 13; plblreferencia.Width = 108;
                        plblCodigo.Height = 13; plblCodigo.Width = 100;

                        // Same 15-character split as CargarProductos: a longer name wraps onto a
                        // second label and moves the price label down to +111.
                        if (texto.Length <= 15)
                        {
                            plblreferencia.Top = pbtn.Top + 89;
                            plblreferencia.Left = posreferenciaLeft;
                            plblCodigo.Top = pbtn.Top + 100;
                            plblCodigo.Left = posreferenciaLeft;
                            plblCodigo.Visible = false;
                            plblprecioventa.Top = pbtn.Top + 100;
                            plblprecioventa.Left = posreferenciaLeft;

                            plblreferencia.Name = "lblreferencia" + dtbarticulos.Rows[k]["Codigo"].ToString();
                            plblreferencia.Text = texto;
                            plblCodigo.Name = "lblreferencia" + dtbarticulos.Rows[k]["Codigo"].ToString();
                            plblCodigo.Text = texto;
                        }
                        else
                        {
                            plblreferencia.Top = pbtn.Top + 89;
                            plblreferencia.Left = posreferenciaLeft;
                            plblCodigo.Top = pbtn.Top + 100;
                            plblCodigo.Left = posreferenciaLeft;
                            plblprecioventa.Top = pbtn.Top + 111;
                            plblprecioventa.Left = posreferenciaLeft;

                            plblreferencia.Name = "lblreferencia" + dtbarticulos.Rows[k]["Codigo"].ToString();
                            plblreferencia.Text = texto.Substring(0, 15);
                            plblCodigo.Name = "lblreferencia" + dtbarticulos.Rows[k]["Codigo"].ToString();
                            plblCodigo.Text = texto.Substring(15, texto.Length - plblreferencia.Text.Length);

                            esmasproducto = true;
                        }

                        // Subgroup rows get Tag "1" and product rows get Tag "", the same values
                        // CargarProductos sets for btnreferencia_Click.
                        if (dtbarticulos.Rows[k]["EsSubgrupo"].ToString() != "1")
                        {
                            pbtn.Tag = "";

                            plblprecioventa.Name = "lblprecioventa" + dtbarticulos.Rows[k]["Codigo"].ToString();
                            // The price column is picked by IdListaPrecios, which Load sets before
                            // any family button can be clicked.
                            plblprecioventa.Text = "$" + decimal.Parse(dtbarticulos.Rows[k]["PrecioVenta" + IdListaPrecios].ToString()).ToString("c0");
                            plblprecioventa.Height = 13; plblprecioventa.Width = 100;

                            if (dtbarticulos.Rows[k]["productoagotado"].ToString() != "1")
                            {
                                if (File.Exists(dtbarticulos.Rows[k]["RutaImagen"].ToString()))
                                {
                                    pbtn.Image = System.Drawing.Image.FromFile(dtbarticulos.Rows[k]["RutaImagen"].ToString());
                                    pbtn.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
                                    pbtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
                                }
                                else
                                {
                                    textoboton = texto + System.Environment.NewLine;
                                    textoboton = textoboton + "$" + decimal.Parse(dtbarticulos.Rows[k]["PrecioVenta" + IdListaPrecios].ToString()).ToString("c0");
                                    pbtn.Text = textoboton;
                                    plblprecioventa.Visible = false;
                                    plblCodigo.Visible = false;
                                    plblreferencia.Visible = false;
                                }
                            }
                            else
                            {
                                pbtn.Image = global::SELRAZO.Properties.Resources.productoagotado;
                                pbtn.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
                                pbtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
                                pbtn.AccessibleName = "Producto agotado";
                            }
                        }
                        else
                        {
                            plblprecioventa.Visible = false;
                            plblCodigo.Visible = false;
                            plblreferencia.Visible = false;
                            pbtn.Tag = "1";
                            if (File.Exists(dtbarticulos.Rows[k]["RutaImagen"].ToString()))
                            {
                                pbtn.Image = System.Drawing.Image.FromFile(dtbarticulos.Rows[k]["RutaImagen"].ToString());
                                pbtn.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
                                pbtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
                            }
                            else
                            {
                                textoboton = texto;
                                pbtn.Text = textoboton;
                            }
                        }
                        pbtn.Click += new System.EventHandler(btnreferencia_Click);
                        posreferenciaLeft = posreferenciaLeft + 105;

                        pnlreferencias.Controls.Add(pbtn);
                        pnlreferencias.Controls.Add(plblreferencia);
                        pnlreferencias.Controls.Add(plblCodigo);
                        pnlreferencias.Controls.Add(plblprecioventa);

                        k = k + 1;
                    }

                    // Same row step as CargarProductos: 126 after a row with a two-line name, 116
                    // otherwise.
                    if (esmasproducto)
                        posreferenciatop = posreferenciatop + 126;
                    else
                        posreferenciatop = posreferenciatop + 116;
                    posreferenciaLeft = pnlreferencias.Left - 1;
                    // Steps k back by one so the outer k++ begins the next row at the first item
                    // not yet placed.
                    k = k - 1;
                }

                #endregion

            }
            catch (Exception ex)
            {
                // Errors are shown in frmErrores, and any buttons drawn before the failure remain
                // in the panel.
                var frmError = new frmErrores(ex);
                frmError.BringToFront();
                frmError.ShowDialog(this);
                frmError.Dispose();
            }
            finally
            {
                // The finally block also runs on the early returns above, so the product table is
                // disposed on every path.
                dtbarticulos.Dispose();
            }
        }
        #endregion
    }
}
