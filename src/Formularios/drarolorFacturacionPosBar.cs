/*
 * Builds a touch billing screen for one table and cash box. On Load it reads the box's warehouse,
 * sequence and price list from the database, and closes the form if any of them is missing. It
 * then sets the default customer and waiter, reads the uvt_ventaspos and receipt settings, and
 * hides the buttons the logged-in user's permission flags exclude. Next it fills pnlFamilias with
 * one button per active product group, up to one columns-by-rows page, and fills pnlreferencias
 * with the first group's items. Clicking a group button rebuilds pnlreferencias for that group the
 * same way CargarProductos does. Shown prices come from the column for the box's price list, so
 * IdListaPrecios must be set before either panel is built.
 */
using SELRAZO.ReglasNegocio;
using System;
using System.Data;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;

using DevExpress.XtraPrinting;
using DevExpress.XtraGrid;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using System.Configuration;
using System.IO;
using DIANCore;

namespace SELRAZO.Formularios
{      
    public partial class drarolorFacturacionPosBar : Form
    {
        private IDIANService _dianService;
        // The UI thread's context, taken at Load, so background transmission can still show its
        // errors after the form has closed.
        private System.Threading.SynchronizationContext contextoUI;
        #region Declaración de variables
        #region Variables String
        private String ControlFoco = "";
        //Parametros de Caja y Usuario
        private String IdConsecutivo = "";
        /// <summary>
        /// IdCaja and IdUsuario come from the constructor. IdBodega and IdListaPrecios, like
        /// IdConsecutivo above, are filled from the box row during Load. IdGrupo holds the group
        /// whose items are currently in pnlreferencias.
        /// </summary>
        private String IdCaja = "";
        private String IdBodega = "";
        private String IdListaPrecios = "";
        private String strCodigoMesa = "";
        private String IdUsuario = "";
        private String IdGrupo = "";
        private bool guardaractivado = false;
        #endregion
        #region variables DataTable
        /// <summary>
        /// Date formats of the Spanish (Spain) culture; culture names are matched without regard to
        /// case, so "Es-Es" resolves to es-ES.
        /// </summary>
        System.Globalization.DateTimeFormatInfo dateTimeFormats = new System.Globalization.CultureInfo("Es-Es").DateTimeFormat;
        //Datos del Encabezado de la Factura
        private DateTime dtmFecha = DateTime.Now;
        private DateTime dtmFechaVencimiento = DateTime.Now;
        private DateTime dtmFechaCreacion = DateTime.Now;

        /// <summary>
        /// gIdVendedor is passed in by both constructors, while gIdMesero is read from the
        /// vendedorcontado setting during Load and stays empty without it.
        /// </summary>
        private string gIdVendedor = "";
        private string gIdMesero = "";
        private string gIdEstudiante = "";
        /// <summary>
        /// One client unless the second constructor passes another count.
        /// </summary>
        private int gCantidadClientes = 1;
        
        private bool gsepararcuenta = false;

        /// <summary>
        /// Invoice totals, each starting at zero for a new form.
        /// </summary>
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
        decimal Totales_IBUA = 0;
        decimal Totales_ICUI = 0;
        // Withholdings are not worked out on this screen, so they are saved as zero.
        decimal Totales_TotalRetenciones = 0;
        decimal Totales_TotalAutoRetenciones = 0;
        #endregion

        #region Declaración de Variables double
        private String LecturaItems_ID = "";
        private String LecturaItems_CodigoRef = "";
        private String LecturaItems_DescripcionRef = "";
        private String LecturaItems_IdRegistro = "";
        private String LecturaItems_IdBodega = "";
        private decimal LecturaItems_CantidadRef = 0;
        private decimal LecturaItems_Valor = 0;
        private decimal LecturaItems_IVA = 0;
        private decimal LecturaItems_IPC = 0;
        private decimal LecturaItems_ICUI = 0;
        private decimal LecturaItems_IBUA = 0;
        private decimal LecturaItems_DescuentoRef = 0;
        private decimal LecturaItems_Impoconsumo = 0;
        private decimal LecturaItems_Costo = 0;
        bool LecturaItems_EsServicio = false;
        #endregion
        #region Declaración TimeSpans
        private System.TimeSpan gtimespan;  //Declarando la variable global timespan
        #endregion
        #region
        private DPFP.Template Template;
        #endregion

        /// <summary>
        /// Order type, set again to "CONSUMIR" in Load whenever no invoice number was passed in.
        /// </summary>
        private string TipoPedido = "CONSUMIR";

        private bool grescatada = false;

        /// <summary>
        /// Grows by one page of group buttons (columns times rows) on every CargarFamilias call.
        /// </summary>
        private int gposicion_familia = 0;

        /// <summary>
        /// Invoice number from the second constructor; while it is empty, Load calls
        /// GuardarFactura.
        /// </summary>
        private string gnumfact = "";

        /// <summary>
        /// Stays zero when the uvt_ventaspos setting is blank or missing.
        /// </summary>
        private decimal uvt_ventaspos = 0;

        private bool mensajemostrado_uvt = false;

        /// <summary>
        /// Kept as text; Load replaces a blank setting with "0" and keeps any other trimmed value
        /// as it is.
        /// </summary>
        private string imprimecomprobantedeconsumo = "0";

        private bool gtransmite_enlinea = false;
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
        private System.Windows.Forms.Panel pnlFamilias;
        private System.Windows.Forms.SplitContainer splitContainer7;
        private DevExpress.XtraEditors.LabelControl lblFamilia;
        private System.Windows.Forms.Panel pnlreferencias;
        private System.Windows.Forms.Label label4;
        public System.Windows.Forms.ComboBox cmbSede;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtVale;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.SplitContainer splitContainer5;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnPedidosRappi;
        private System.Windows.Forms.Button btnHuellero;
        private System.Windows.Forms.Button btnComprobante;
        private System.Windows.Forms.Button btnTransmitirLinea;
        private System.Windows.Forms.Button btnConsumoInterno;
        private System.ComponentModel.IContainer components = null;
        #endregion

        /// <summary>
        /// Only builds the controls; the box, table, user and invoice number keep their empty
        /// defaults.
        /// </summary>
        public drarolorFacturacionPosBar()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Opens the screen for a table without an invoice number, so gnumfact stays empty and Load
        /// goes on to call GuardarFactura. The account-split flag is kept in gsepararcuenta.
        /// </summary>
        public drarolorFacturacionPosBar(String paraCodigoMesa, String paraIdCaja, String paraIdUsuario, String paraidvendedor,bool psepararcuenta, String pvacio)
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
        /// Opens the screen with a client count and an invoice number; a non-empty pnumfactu stops
        /// Load from calling GuardarFactura.
        /// </summary>
        public drarolorFacturacionPosBar(String paraCodigoMesa, String paraIdCaja, String paraIdUsuario, String paraidvendedor, int paraCantidadClientes, String pnumfactu)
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
        
        /// <summary>
        /// Setup runs in a fixed order: box record checks, customer and waiter, settings, grid and
        /// group buttons, permissions, and finally the optional save of a new invoice. A failed
        /// check closes the form before any later step runs.
        /// </summary>
        private void drarolorFacturacionPosBarP_Load(object sender, EventArgs e)
        {
            contextoUI = System.Threading.SynchronizationContext.Current;
			DataTable datos = new DataTable();
			try
			{
                // Only the first row of the box record is read; IdBodega, IdConsecutivo and
                // IdListaPrecios all come from it.
                datos = clsCajas.Seleccionar(IdCaja);
                if (datos.Rows.Count == 0)
				{
                    MessageBox.Show(String.Format("La caja {0} no se encuentra registrada!", IdCaja), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // Close is posted with BeginInvoke, so it runs from the message queue after
                    // Load returns instead of inside the handler. The return skips the rest of the
                    // setup.
                    this.BeginInvoke((MethodInvoker)Close);
					return;
				}
                IdBodega = datos.Rows[0]["IdBodega"].ToString();
                IdConsecutivo = datos.Rows[0]["IdConsecutivo"].ToString();
                // DBNull turns into an empty string through ToString, so a null sequence id is
                // caught by this same test and closes the form the same way.
                if (IdConsecutivo =="")
                {
                    MessageBox.Show(String.Format("El consecutivo {0} registrado para la caja se encuentra desactivado!", datos.Rows[0]["Consecutivo"].ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.BeginInvoke((MethodInvoker)Close);
                    return;
                }
                // On DBNull, IdListaPrecios keeps its empty default, and the trim test below
                // rejects it. The id is later appended to "PrecioVenta" to pick the price column.
                if (!Convert.IsDBNull(datos.Rows[0]["IdListaPrecios"]))
					IdListaPrecios = datos.Rows[0]["IdListaPrecios"].ToString();
				if (IdListaPrecios.Trim() == "")
				{
					MessageBox.Show(String.Format("La caja {0} no tiene asignada una lista de precios para facturar válida!", datos.Rows[0]["Caja"].ToString().Trim()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.BeginInvoke((MethodInvoker)Close);
					return;
				}
                //--------------------------------------
				// Cargar el consumidor final
				//--------------------------------------
				txtIdCliente.Text = "222222222222";
                CargarCliente(txtIdCliente.Text);
                //--------------------------------------
                // Cargar el Mesero
                //--------------------------------------
                if (!String.IsNullOrEmpty(ConfigurationManager.AppSettings["vendedorcontado"]))
                {
                    // The waiter box shows the id, a dash and the name looked up for that id.
                    gIdMesero = ConfigurationManager.AppSettings["vendedorcontado"].ToString();
                }
                txtIdMesero.Text = gIdMesero + " - " + clsVendedores.SeleccionarNombres(gIdMesero);
                chkAnulado.Enabled = false;
                dtmFecha = DateTime.Now;
                dtmFechaVencimiento = DateTime.Now;
                dtmFechaCreacion = DateTime.Now;
                //------------------------------------------
                //seleccionar el valor de la uvt vigente
                //------------------------------------------
                var configuracion = clsConfiguracion.SeleccionarValor("uvt_ventaspos");
                // decimal.Parse uses the current culture. A value that doesn't parse throws into
                // the catch below, so the grid, group buttons and permission checks after it are
                // not set up.
                if (!String.IsNullOrEmpty(configuracion))
                    uvt_ventaspos = decimal.Parse(configuracion);
                //------------------------------------------
                // Activando validacion de comprobante de consumo
                //------------------------------------------
                imprimecomprobantedeconsumo = clsConfiguracion.SeleccionarValor("imprimecomprobantedeconsumo").Trim();
                if (String.IsNullOrEmpty(imprimecomprobantedeconsumo))
                    imprimecomprobantedeconsumo = "0";
                //----------------------------------------------
				ConfiguraGrid();
                // CargarFamilias also loads the first group's items, so pnlreferencias is already
                // filled before the cashier picks a group.
                CargarFamilias();
                //----------------------------------------------
                // Mostrar botones dependiendo de los permisos
                //------------------------------------------
                // Articulos de Venta
                //------------------------------------------
                if (drarolorLogin.OcultarArticulos)
                    btnArticulos.Visible = false;
                //------------------------------------------
                // Articulos de Eliminar
                //------------------------------------------
                if (drarolorLogin.OcultarEliminarProductos)
                    btnEliminar.Visible = false;
                //------------------------------------------
                // Comentarios
                //------------------------------------------
                if (drarolorLogin.OcultarComentarios)
                    btnCaracteristicas.Visible = false;
                //------------------------------------------
                // Articulos de cobro rápido
                //------------------------------------------
                if (drarolorLogin.OcultarCobroRapido)
                    btnCobroRapido.Visible = false;
                // The permission flags are static members of drarolorLogin, read once while the
                // form opens, so later changes to them don't reach an open form. Most of them only
                // hide buttons, but this one disables the price editor.
                if (!drarolorLogin.ModificaPrecios)
                    txtValor_Modifica_Ref.Enabled = false;

                if (drarolorLogin.OcultarHuellero)
                    btnHuellero.Visible = false;

                if (drarolorLogin.OcultarBotonComprobante)
                    btnComprobante.Visible = false;

                if (drarolorLogin.OcultarTransmitirLinea)
                    btnTransmitirLinea.Visible = false;
                if (drarolorLogin.OcultarConsumoInterno)
                    btnConsumoInterno.Visible = false;

                // A new invoice is marked with chkespera before GuardarFactura runs. When an
                // invoice number was passed in, this save is skipped.
                if (String.IsNullOrEmpty(gnumfact))
                {
                    TipoPedido = "CONSUMIR";
                    chkespera.Checked = true;
                    GuardarFactura();
                }  

                // Focus goes to the reference code box whether or not a new invoice was saved.
                txtCodigoRef.Focus();
            }
            catch (Exception ex)
            {
                // Any exception above, including database or parse errors, is shown modally in
                // frmErrores. The form stays open with whatever setup had finished before the
                // error.
                frmErrores fmuestraerror = new frmErrores(ex);
                fmuestraerror.BringToFront();
                fmuestraerror.ShowDialog(this);
                fmuestraerror.Dispose();
            }
            finally
            {
                // Disposes whichever table datos holds last: the one returned by
                // clsCajas.Seleccionar when that call succeeded, otherwise the empty table created
                // above.
                datos.Dispose();
            }
        }
        /// <summary>
        /// Places group buttons in rows inside pnlFamilias, in the order the query returns the
        /// groups. It stops after one page of columns times rows, or when the groups run out.
        /// </summary>
        private void CargarFamilias()
        {
			DataTable datos = new DataTable();
			try
			{
				datos = clsGrupos.SeleccionarActivosPOS();
                int Posicion_Vertical = pnlFamilias.Top + 1;
				int Posicion_Horizontal = pnlFamilias.Left - 1;

				System.Int32 contador = 0;
				// The page size is columns times rows; for example, 4 columns and 3 rows give at
				// most 12 group buttons.
				System.Int32 numero_columna = drarolorLogin.NumColumnaFamiliaTPV;
                System.Int32 numero_filas = drarolorLogin.NumFilasFamiliaTPV;
                // The loop below always starts at the first row, so this counter does not decide
                // which groups appear.
                gposicion_familia = gposicion_familia + (numero_columna * numero_filas);

				for (int x = 0; x < datos.Rows.Count; x++)
				{
					// Stops once a full page is placed. With 3 columns, 2 rows and 8 groups, the
					// groups at index 6 and 7 get no button. If columns or rows is zero, the
					// product is zero, so no button is made.
					if (contador == (numero_columna * numero_filas))
					{
                        break;
					}
					else
					{
                        // Only when x is 0, at the start of the first row, are that group's items
                        // loaded into pnlreferencias.
                        if (x == 0)
                            CargarProductos(datos.Rows[x]["IdGrupo"].ToString(), datos.Rows[x]["Grupo"].ToString().TrimEnd().TrimStart());

						// The inner loop lays out one row and moves x forward itself, one group
						// per button; the x-- after it cancels the outer loop's own step. With 3
						// columns, x runs 0, 1, 2 inside and ends at 3, drops to 2, and the for
						// step brings it back to 3 for the next row.
						for (int i = 0; i < numero_columna; i++)
						{
							// If the groups run out partway through a row, the method returns;
							// finally still disposes datos.
							if (x >= datos.Rows.Count)
								return;

							contador++;
							Button btn = new Button();
							// Buttons are 90 by 48 pixels and step 93 across and 49 down, leaving
							// a 3-pixel gap between columns and 1 pixel between rows.
							btn.Size = new System.Drawing.Size(90, 48);
							btn.Font = new System.Drawing.Font("Microsoft Sans Serif", 7f, FontStyle.Regular);
							btn.FlatStyle = FlatStyle.Flat;
							if (datos.Rows[x]["colorboton"].ToString() != "")
							{
								// Colors are stored as known color names such as "WhiteSmoke", or as
								// the hex value of a custom colour. For "Transparent", a WhiteSmoke
								// border keeps the button outline visible.
								btn.BackColor = drarolorMaestroSubgrupos.ColorDesdeNombre(datos.Rows[x]["colorboton"].ToString());
								if (datos.Rows[x]["colorboton"].ToString() == "Transparent")
									btn.FlatAppearance.BorderColor = Color.FromName("WhiteSmoke");
								else
									btn.FlatAppearance.BorderColor = drarolorMaestroSubgrupos.ColorDesdeNombre(datos.Rows[x]["colorboton"].ToString());
							}
							else
							{
								btn.BackColor = Color.WhiteSmoke;
								btn.FlatAppearance.BorderColor = Color.WhiteSmoke;
							}
							if (datos.Rows[x]["colorletra"].ToString() != "")
								btn.ForeColor = drarolorMaestroSubgrupos.ColorDesdeNombre(datos.Rows[x]["colorletra"].ToString());
							btn.Top = Posicion_Vertical;
							btn.Left = Posicion_Horizontal;
							// The group id is stored in Name; btngrupo_Click reads it to query
							// that group's items.
							btn.Name = datos.Rows[x]["IdGrupo"].ToString();
							
							btn.Text = datos.Rows[x]["Grupo"].ToString().TrimEnd().TrimStart();
							// When a picture is found, the caption is cleared so only the picture
							// shows. File.Exists is false for an empty path, so groups without an
							// image keep their text.
							if (File.Exists(datos.Rows[x]["RutaImagen"].ToString()))
							{
								btn.Image = Image.FromFile(datos.Rows[x]["RutaImagen"].ToString());
								btn.BackgroundImageLayout = ImageLayout.Stretch;
								btn.ImageAlign = ContentAlignment.TopCenter;
                                btn.Text = "";
							}
							btn.Click += new EventHandler(btngrupo_Click);
							pnlFamilias.Controls.Add(btn);
							Posicion_Horizontal += 93;
							x++;
						}
                        // Moves down one row and back to the left edge.
                        Posicion_Vertical += 49;
						Posicion_Horizontal = pnlFamilias.Left - 1;
						x--;
					}
				}
			}
			catch (Exception ex)
			{
				// Errors are shown in frmErrores, and any buttons already added stay on the panel.
				frmErrores fmuestraerror = new frmErrores(ex);
				fmuestraerror.BringToFront();
				fmuestraerror.ShowDialog(this);
				fmuestraerror.Dispose();
			}
			finally
			{
				datos.Dispose();
			}
		}
        /// <summary>
        /// Rebuilds pnlreferencias with one button and up to three labels per item or subgroup of
        /// the given group, laid out in rows of CantidadColumnasPV buttons. lblFamilia and IdGrupo
        /// are updated only when the group has rows.
        /// </summary>
        private void CargarProductos(string pidgrupo,string pnombregrupo)
        {
			DataTable datos = new DataTable();
			try
			{
                // LiberarControles runs on the panel before Controls.Clear removes every child, so
                // each call replaces the panel's content instead of adding to it.
                LiberarControles(pnlreferencias, null);
                pnlreferencias.Controls.Clear();
                datos = clsReferencias.SeleccionarGruposSubgruposReferencias(pidgrupo);
				// When the group has no rows, the method returns after the panel has already been
				// emptied, leaving lblFamilia and IdGrupo on the previous group.
				if (datos.Rows.Count == 0)
					return;
                lblFamilia.Text = pnombregrupo;
                IdGrupo = "";
                IdGrupo = pidgrupo;
                int Posicion_Vertical = pnlreferencias.Top - 1;
				int Posicion_Horizontal = pnlreferencias.Left - 1;
                System.Int32 numero_columna = drarolorLogin.CantidadColumnasPV;
				bool tiene_mas_de_15_caracteres = false;
				string DescripcionRef = "";
                string nombreref = "";
                // A non-positive column count ends the method with the panel empty. Without this
                // check, the inner loop would place nothing and x would never advance.
                if (numero_columna <= 0) return;
				for (int x = 0; x <= datos.Rows.Count -1; x++)
				{
					tiene_mas_de_15_caracteres = false;
					for (int i = 0; i < numero_columna; i++)
					{
						if (x >= datos.Rows.Count)
							return;

						Button btn = new Button();
						Label lbldesc = new Label();
						Label lbldesc2 = new Label();
						Label lblvalor = new Label();

						// Item buttons are 100 by 90 pixels and step 105 across, a 5-pixel gap.
						// The labels sit under them at offsets 89, 100 and 111.
						btn.Size = new System.Drawing.Size(100, 90);
						btn.Font = new System.Drawing.Font("Microsoft Sans Serif", 7f);
						btn.FlatStyle = FlatStyle.Flat;
						lbldesc.Font = new System.Drawing.Font("Microsoft Sans Serif", 7f);
						lbldesc2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7f);
						lblvalor.Font = new System.Drawing.Font("Microsoft Sans Serif", 7f);

						if (datos.Rows[x]["colorboton"].ToString() != "")
						{
							btn.BackColor = drarolorMaestroSubgrupos.ColorDesdeNombre(datos.Rows[x]["colorboton"].ToString());
							if (datos.Rows[x]["colorboton"].ToString() == "Transparent")
								btn.FlatAppearance.BorderColor = Color.FromName("WhiteSmoke");
							else
								btn.FlatAppearance.BorderColor = drarolorMaestroSubgrupos.ColorDesdeNombre(datos.Rows[x]["colorboton"].ToString());
						}
						else
						{
							btn.BackColor = Color.WhiteSmoke;
							btn.FlatAppearance.BorderColor = Color.WhiteSmoke;
						}
						if (datos.Rows[x]["colorletra"].ToString() != "")
							btn.ForeColor = drarolorMaestroSubgrupos.ColorDesdeNombre(datos.Rows[x]["colorletra"].ToString());
						btn.Top = Posicion_Vertical;
						btn.Left = Posicion_Horizontal;
						btn.Name = datos.Rows[x]["Codigo"].ToString();
                        DescripcionRef = datos.Rows[x]["Descripcion"].ToString().TrimStart().TrimEnd();
						lbldesc.Height = 13;
						lbldesc.Width = 108;
						lbldesc2.Height = 13;
						lbldesc2.Width = 100;
						// Descriptions of up to 15 characters use one line with the price just
						// below. Longer ones split at character 15 and push the price down a line.
						// For example, "Hamburguesa doble queso" (23 characters) becomes
						// "Hamburguesa dob" and "le queso".
						if (DescripcionRef.Length <= 15)
						{
							lbldesc.Top = btn.Top + 89;
							lbldesc.Left = Posicion_Horizontal;

							lbldesc2.Top = btn.Top + 100;
							lbldesc2.Left = Posicion_Horizontal;
							lbldesc2.Visible = false;

							lblvalor.Top = btn.Top + 100;
							lblvalor.Left = Posicion_Horizontal;

							lbldesc.Name = "lblreferencia" + datos.Rows[x]["Codigo"].ToString();
							lbldesc.Text = DescripcionRef;

							lbldesc2.Name = "lblreferencia" + datos.Rows[x]["Codigo"].ToString();
							lbldesc2.Text = DescripcionRef;
						}
						else
						{
							lbldesc.Top = btn.Top + 89;
							lbldesc.Left = Posicion_Horizontal;

							lbldesc2.Top = btn.Top + 100;
							lbldesc2.Left = Posicion_Horizontal;

							lblvalor.Top = btn.Top + 111;
							lblvalor.Left = Posicion_Horizontal;

							lbldesc.Name = "lblreferencia" + datos.Rows[x]["Codigo"].ToString();
							lbldesc.Text = DescripcionRef.Substring(0, 15);

							lbldesc2.Name = "lblreferencia" + datos.Rows[x]["Codigo"].ToString();
							// The second line starts at index 15 and takes Length minus 15
							// characters, so it always holds the whole remainder.
							lbldesc2.Text = DescripcionRef.Substring(15, DescripcionRef.Length - lbldesc.Text.Length);

							tiene_mas_de_15_caracteres = true;
						}

						// Only rows whose EsSubgrupo is exactly "1" are treated as subgroups;
						// every other value, including empty, builds a priced item button.
						if (datos.Rows[x]["EsSubgrupo"].ToString() != "1")
						{
							btn.Tag = "";

							lblvalor.Name = "lblprecioventa" + datos.Rows[x]["Codigo"].ToString();
							// The price column name is built from the list id; with IdListaPrecios
							// "1" it reads "PrecioVenta1". It is formatted with "c0", so no
							// decimals are shown. A value that doesn't parse throws into the
							// catch.
							lblvalor.Text = "$" + decimal.Parse(datos.Rows[x]["PrecioVenta" + this.IdListaPrecios].ToString()).ToString("c0");
                            lblvalor.Height = 13;
                            lblvalor.Width = 100;
                            // Out-of-stock items show the productoagotado resource instead of
                            // their own picture, and their description and price labels stay
                            // visible.
                            if (datos.Rows[x]["productoagotado"].ToString() != "1")
							{
								if (File.Exists(datos.Rows[x]["RutaImagen"].ToString()))
								{
									btn.Image = Image.FromFile(datos.Rows[x]["RutaImagen"].ToString());
									btn.ImageAlign = ContentAlignment.TopCenter;
									btn.BackgroundImageLayout = ImageLayout.Stretch;
								}
								else
								{
                                    // Without a picture, the description and price go onto the
                                    // button on two lines, and all three labels are hidden.
                                    nombreref = DescripcionRef + System.Environment.NewLine;
                                    nombreref = nombreref + "$" + decimal.Parse(datos.Rows[x]["PrecioVenta" + this.IdListaPrecios].ToString()).ToString("c0");
                                    btn.Text = nombreref;
									lblvalor.Visible = false;
									lbldesc2.Visible = false;
									lbldesc.Visible = false;
								}
							}
							else
							{
                                btn.Image = SELRAZO.Properties.Resources.productoagotado;
								btn.ImageAlign = ContentAlignment.TopCenter;
								btn.BackgroundImageLayout = ImageLayout.Stretch;
								btn.AccessibleName = "Producto agotado";
							}
						}
						else
						{
							lblvalor.Visible = false;
							lbldesc2.Visible = false;
							lbldesc.Visible = false;
							// Subgroup buttons carry Tag "1" and item buttons an empty Tag; both
							// share btnreferencia_Click.
							btn.Tag = "1";
							if (System.IO.File.Exists(datos.Rows[x]["RutaImagen"].ToString()))
							{
								btn.Image = Image.FromFile(datos.Rows[x]["RutaImagen"].ToString());
								btn.ImageAlign = ContentAlignment.TopCenter;
								btn.BackgroundImageLayout = ImageLayout.Stretch;
							}
							else
							{
                                nombreref = DescripcionRef;
                                btn.Text = nombreref;
							}
						}
						btn.Click += new EventHandler(btnreferencia_Click);
						Posicion_Horizontal += 105;
						pnlreferencias.Controls.Add(btn);
						pnlreferencias.Controls.Add(lbldesc);
						pnlreferencias.Controls.Add(lbldesc2);
						pnlreferencias.Controls.Add(lblvalor);
						x++;
					}
					// Row height depends on whether any button in that row needed a second
					// description line: 126 pixels if so, otherwise 116.
					if (tiene_mas_de_15_caracteres)
						Posicion_Vertical += 126;
					else
						Posicion_Vertical += 116;
					Posicion_Horizontal = pnlreferencias.Left - 1;
					// Same x-- correction as in CargarFamilias: it cancels the for step after the
					// inner loop has already moved x forward.
					x--;
				}
			}
			catch (Exception ex)
			{
				frmErrores fmuestraerror = new frmErrores(ex);
				fmuestraerror.BringToFront();
				fmuestraerror.ShowDialog(this);
				fmuestraerror.Dispose();
			}
			finally
			{
				datos.Dispose();
			}
		}
        /// <summary>
        /// Handler for the group buttons: it rebuilds pnlreferencias for the clicked group with the
        /// same layout as CargarProductos, taking the group id from the button's Name and the
        /// heading from its Text.
        /// </summary>
        private void btngrupo_Click(object sender, EventArgs e)
        {
			DataTable datos = new DataTable();
            Button btn = (Button)sender;
			try
			{
                LiberarControles(pnlreferencias, null);
                pnlreferencias.Controls.Clear();
                // btn.Name holds the group id that CargarFamilias stored on the button.
                datos = clsReferencias.SeleccionarGruposSubgruposReferencias(btn.Name);
				if (datos.Rows.Count == 0)
					return;
                // A group button showing a picture had its Text cleared, so in that case the
                // heading becomes an empty string.
                lblFamilia.Text = btn.Text;
                IdGrupo = "";
                IdGrupo = btn.Name;
                int Posicion_Vertical = pnlreferencias.Top - 1;
				int Posicion_Horizontal = pnlreferencias.Left - 1;
                System.Int32 numero_columna = drarolorLogin.CantidadColumnasPV;
				bool tiene_mas_de_15_caracteres = false;
				string DescripcionRef = "";
                string nombreref = "";
                // From here on the layout repeats CargarProductos step for step, with btnr as the
                // item button, so a change to one layout must also be made in the other.
                if (numero_columna <= 0) return;
				for (int x = 0; x <= datos.Rows.Count -1; x++)
				{
					tiene_mas_de_15_caracteres = false;
					for (int i = 0; i < numero_columna; i++)
					{
						if (x >= datos.Rows.Count)
							return;

						Button btnr = new Button();
						Label lbldesc = new Label();
						Label lbldesc2 = new Label();
						Label lblvalor = new Label();

						btnr.Size = new System.Drawing.Size(100, 90);
						btnr.Font = new System.Drawing.Font("Microsoft Sans Serif", 7f);
						btnr.FlatStyle = FlatStyle.Flat;
						lbldesc.Font = new System.Drawing.Font("Microsoft Sans Serif", 7f);
						lbldesc2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7f);
						lblvalor.Font = new System.Drawing.Font("Microsoft Sans Serif", 7f);

						if (datos.Rows[x]["colorboton"].ToString() != "")
						{
							btnr.BackColor = drarolorMaestroSubgrupos.ColorDesdeNombre(datos.Rows[x]["colorboton"].ToString());
							if (datos.Rows[x]["colorboton"].ToString() == "Transparent")
								btnr.FlatAppearance.BorderColor = Color.FromName("WhiteSmoke");
							else
								btnr.FlatAppearance.BorderColor = drarolorMaestroSubgrupos.ColorDesdeNombre(datos.Rows[x]["colorboton"].ToString());
						}
						else
						{
							btnr.BackColor = Color.WhiteSmoke;
							btnr.FlatAppearance.BorderColor = Color.WhiteSmoke;
						}
						if (datos.Rows[x]["colorletra"].ToString() != "")
							btnr.ForeColor = drarolorMaestroSubgrupos.ColorDesdeNombre(datos.Rows[x]["colorletra"].ToString());
						btnr.Top = Posicion_Vertical;
						btnr.Left = Posicion_Horizontal;
						btnr.Name = datos.Rows[x]["Codigo"].ToString();
                        DescripcionRef = datos.Rows[x]["Descripcion"].ToString().TrimStart().TrimEnd();
						lbldesc.Height = 13;
						lbldesc.Width = 108;
						lbldesc2.Height = 13;
						lbldesc2.Width = 100;
						if (DescripcionRef.Length <= 15)
						{
							lbldesc.Top = btnr.Top + 89;
							lbldesc.Left = Posicion_Horizontal;

							lbldesc2.Top = btnr.Top + 100;
							lbldesc2.Left = Posicion_Horizontal;
							lbldesc2.Visible = false;

							lblvalor.Top = btnr.Top + 100;
							lblvalor.Left = Posicion_Horizontal;

							lbldesc.Name = "lblreferencia" + datos.Rows[x]["Codigo"].ToString();
							lbldesc.Text = DescripcionRef;

							lbldesc2.Name = "lblreferencia" + datos.Rows[x]["Codigo"].ToString();
							lbldesc2.Text = DescripcionRef;
						}
						else
						{
							lbldesc.Top = btnr.Top + 89;
							lbldesc.Left = Posicion_Horizontal;

							lbldesc2.Top = btnr.Top + 100;
							lbldesc2.Left = Posicion_Horizontal;

							lblvalor.Top = btnr.Top + 111;
							lblvalor.Left = Posicion_Horizontal;

							lbldesc.Name = "lblreferencia" + datos.Rows[x]["Codigo"].ToString();
							lbldesc.Text = DescripcionRef.Substring(0, 15);

							lbldesc2.Name = "lblreferencia" + datos.Rows[x]["Codigo"].ToString();
							lbldesc2.Text = DescripcionRef.Substring(15, DescripcionRef.Length - lbldesc.Text.Length);

							tiene_mas_de_15_caracteres = true;
						}

						if (datos.Rows[x]["EsSubgrupo"].ToString() != "1")
						{
							btnr.Tag = "";

							lblvalor.Name = "lblprecioventa" + datos.Rows[x]["Codigo"].ToString();
							// Same column rule as CargarProductos: "PrecioVenta" followed by
							// IdListaPrecios, parsed and formatted with "c0".
							lblvalor.Text = "$" + decimal.Parse(datos.Rows[x]["PrecioVenta" + this.IdListaPrecios].ToString()).ToString("c0");
                            lblvalor.Height = 13;
                            lblvalor.Width = 100;
                            if (datos.Rows[x]["productoagotado"].ToString() != "1")
							{
								if (File.Exists(datos.Rows[x]["RutaImagen"].ToString()))
								{
									btnr.Image = Image.FromFile(datos.Rows[x]["RutaImagen"].ToString());
									btnr.ImageAlign = ContentAlignment.TopCenter;
									btnr.BackgroundImageLayout = ImageLayout.Stretch;
								}
								else
								{
                                    nombreref = DescripcionRef + System.Environment.NewLine;
                                    nombreref = nombreref + "$" + decimal.Parse(datos.Rows[x]["PrecioVenta" + this.IdListaPrecios].ToString()).ToString("c0");
                                    btnr.Text = nombreref;
									lblvalor.Visible = false;
									lbldesc2.Visible = false;
									lbldesc.Visible = false;
								}
							}
							else
							{
                                btnr.Image = SELRAZO.Properties.Resources.productoagotado;
								btnr.ImageAlign = ContentAlignment.TopCenter;
								btnr.BackgroundImageLayout = ImageLayout.Stretch;
								btnr.AccessibleName = "Producto agotado";
							}
						}
						else
						{
							lblvalor.Visible = false;
							lbldesc2.Visible = false;
							lbldesc.Visible = false;
							btnr.Tag = "1";
							if (File.Exists(datos.Rows[x]["RutaImagen"].ToString()))
							{
								btnr.Image = Image.FromFile(datos.Rows[x]["RutaImagen"].ToString());
								btnr.ImageAlign = ContentAlignment.TopCenter;
								btnr.BackgroundImageLayout = ImageLayout.Stretch;
							}
							else
							{
                                nombreref =DescripcionRef;
                                btnr.Text = nombreref;
							}
						}
						// Item and subgroup buttons built here share the same click handler as
						// those built by CargarProductos; the Tag set above tells them apart.
						btnr.Click += new EventHandler(btnreferencia_Click);
						Posicion_Horizontal += 105;
						pnlreferencias.Controls.Add(btnr);
						pnlreferencias.Controls.Add(lbldesc);
						pnlreferencias.Controls.Add(lbldesc2);
						pnlreferencias.Controls.Add(lblvalor);
						x++;
					}
					if (tiene_mas_de_15_caracteres)
						Posicion_Vertical += 126;
					else
						Posicion_Vertical += 116;
					Posicion_Horizontal = pnlreferencias.Left - 1;
					x--;
				}
			}
			catch (Exception ex)
			{
				frmErrores fmuestraerror = new frmErrores(ex);
				fmuestraerror.BringToFront();
				fmuestraerror.ShowDialog(this);
				fmuestraerror.Dispose();
			}
			finally
			{
				datos.Dispose();
			}
		}
    }
}
