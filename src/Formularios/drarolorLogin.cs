/*
 * Runs the start-up sign-in. Load checks the licence and ends the program when it is refused.
 * Ingresar then checks the credentials and the licence's limit on connected users, lets the user
 * choose a company database, and fills the public static session fields that other screens read.
 * The checks stop at the first failure, each with its own message, so only a full pass fills the
 * session and marks the user active. On success the login window is hidden and the main window is
 * opened.
 */
using System;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// The start screen. It checks the licence, asks for user and password and keeps, in its
    /// static fields, the session that the other screens read: the user, the working month, the
    /// terminal type and the company and user settings.
    /// </summary>
    public partial class drarolorLogin : DevExpress.XtraEditors.XtraForm
    {
        // Sesión
        public static string IdUsuario;
        public static string Mes;
        public static string IdCaja;
        public static string IdBodega;
        /// <summary>
        /// The id of the running process, stored as text.
        /// </summary>
        public static string ProcessID;
        /// <summary>
        /// The machine name and the Windows user name, joined by a backslash.
        /// </summary>
        public static string UsuarioEquipo;
        /// <summary>
        /// Set only by a successful login in btnIngresar_Click.
        /// </summary>
        public static drarolorPrincipal formPrincipal;

        // Conexiones de la empresa seleccionada
        public static string stringConexionPrincipal;
        public static string stringConexionAuxiliar;
        public static string bdAdministrativaPrincipal;
        public static string bdAdministrativaAuxiliar;
        public static bool ConexionAuxiliar;

        // Configuración de la empresa
        public static string Tipo_TPV;
        public static string Tipo_TPV_DESCRIPCION;
        /// <summary>
        /// Starts at "2", and CargarSesion resets it to "2" when the stored setting is empty.
        /// </summary>
        public static string NumDecimalInventario = "2";
        /// <summary>
        /// Holds "SI" or "NO" rather than the stored value: only a stored "1" gives "SI".
        /// </summary>
        public static string ManejaLotes = "NO";
        public static string MapaMesasActivo;
        public static string EsAutoServicio;
        public static string TipoImpresion;
        public static string PideMeseroEnFactura;
        public static string ImpresoraFacturaTexto;
        public static string ImprimeProductosAnulados;
        public static string DatosClienteEnComanda;
        public static string ComandaConValor;
        public static string PreguntaSiDescargaInventario;
        public static string PideClaveCajeroAbrirMesas;
        public static string ManejaInterfazContable;
        public static string SeleccionaCantidadInventados;
        public static bool RecogerDineroFactura;

        // Configuración del usuario
        public static int NumeroCopiasFactura = 1;
        public static int CantidadColumnasPV;
        public static int NumFilasFamiliaTPV;
        public static int NumColumnaFamiliaTPV;
        public static string PuertoBascula;
        public static bool ModificaPrecios;
        public static bool ModificaPropina;
        public static bool PuedeFacturar;
        public static bool AccesoLimitadoMaestro;
        public static bool OcultarArticulos;
        public static bool OcultarBotonComprobante;
        public static bool OcultarCobroRapido;
        public static bool OcultarComentarios;
        public static bool OcultarConsumoInterno;
        public static bool OcultarEliminarProductos;
        public static bool OcultarFacturacion;
        public static bool OcultarHuellero;
        public static bool OcultarPropinas;
        public static bool OcultarTransmitirLinea;

        public drarolorLogin()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The licence is checked before anything else; when it is refused the program closes.
        /// </summary>
        private void drarolorLogin_Load(object sender, EventArgs e)
        {
            try
            {
                // The licence is checked before the user can type anything.
                if (!General.ValidaLicencia())
                {
                    Application.Exit();
                    return;
                }
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog();
                frm.Dispose();
                // An exception during the check also ends the program, but only after the error
                // window is closed.
                Application.Exit();
            }
        }

        private void btnIngresar_Click(object sender, EventArgs e)
        {
            try
            {
                // The user name is trimmed, but the password is passed exactly as typed.
                if (!Ingresar(txtUsuario.Text.Trim(), txtClave.Text))
                {
                    // On failure only the password is cleared, so the user can retype it.
                    txtClave.Text = "";
                    txtClave.Focus();
                    return;
                }

                // The login window is hidden, not closed, and the new main window is kept in the
                // static formPrincipal.
                Hide();
                formPrincipal = new drarolorPrincipal();
                formPrincipal.Show();
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog();
                frm.Dispose();
            }
        }

        private void btnSalir_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// What the login does after the licence check: checks user and password, lets the user
        /// pick the company database when there are several, and fills the session. Returns false,
        /// after telling the user why, when the user may not enter.
        /// </summary>
        public bool Ingresar(string usuario, string clave)
        {
            // Checks run in this order: empty fields, credentials, the licence's connected-user
            // limit, then the company choice.
            if (usuario == "" || clave == "")
            {
                MessageBox.Show("Ingrese el usuario y la contraseña.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            if (!clsUsuario.ValidarUsuario(usuario, clave))
            {
                MessageBox.Show("Usuario o contraseña incorrectos, o el usuario está inactivo.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            if (!clsUsuario.PuedeIniciarSesion(usuario))
            {
                MessageBox.Show("Se alcanzó el número de usuarios conectados que permite la licencia.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // A cancelled company choice returns false without showing a message.
            if (!SeleccionarEmpresa())
                return false;

            // The session is filled only after every check has passed, so a false return leaves
            // the static fields unchanged.
            CargarSesion(usuario);
            // Uses the IdUsuario read from the user's row, not the typed text.
            clsUsuario.MarcarUsuarioActivo(IdUsuario);
            return true;
        }

        /// <summary>
        /// Where rutabdempresas lists several company databases the user picks one, and the
        /// program's connection moves to the database of the chosen company's configuration file.
        /// </summary>
        private bool SeleccionarEmpresa()
        {
            DataTable dtEmpresas = clsRutaBDEmpresas.Seleccionar();
            // With zero or one row, the current connection is kept and nothing is asked.
            if (dtEmpresas.Rows.Count <= 1)
                return true;

            drarolorSeleccionarRutaEmpresas frm = new drarolorSeleccionarRutaEmpresas("login");
            frm.StartPosition = FormStartPosition.CenterScreen;
            frm.ShowDialog();
            // No selection counts as a cancelled login. The dialog is disposed on both paths.
            if (frm.drRegistrosSeleccionados == null || frm.drRegistrosSeleccionados.Rows.Count == 0)
            {
                frm.Dispose();
                return false;
            }
            // Only the first selected row is used. Its rutabd value is the path of the company's
            // configuration file.
            string rutabd = frm.drRegistrosSeleccionados.Rows[0]["rutabd"].ToString();
            frm.Dispose();

            ExeConfigurationFileMap map = new ExeConfigurationFileMap();
            map.ExeConfigFilename = rutabd;
            Configuration empresa = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
            Configuration configuration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            // Copies the globalConexion string from the company's file into the program's own
            // configuration, so both files must contain that entry.
            configuration.ConnectionStrings.ConnectionStrings["globalConexion"].ConnectionString = empresa.ConnectionStrings.ConnectionStrings["globalConexion"].ConnectionString;
            // Modified mode writes only the changed settings back to disk.
            configuration.Save(ConfigurationSaveMode.Modified);
            // Drops the cached section, so later reads of ConnectionStrings in this running
            // process return the new string.
            ConfigurationManager.RefreshSection("connectionStrings");
            return true;
        }

        /// <summary>
        /// Fills the session from the user's row, the working month and the configuration table.
        /// </summary>
        private static void CargarSesion(string usuario)
        {
            DataTable dtUsuario = clsUsuario.Seleccionar(usuario);
            // When no row exists for the user, Rows[0] throws before any field is set, and
            // btnIngresar_Click's catch shows the error.
            DataRow fila = dtUsuario.Rows[0];

            IdUsuario = fila["IdUsuario"].ToString();
            Mes = clsUsuario.FechaTrabajo();
            ProcessID = Process.GetCurrentProcess().Id.ToString();
            UsuarioEquipo = Environment.MachineName + "\\" + Environment.UserName;
            IdCaja = ConfigurationManager.AppSettings["idcajapos"];
            // A blank idbodega on the user falls back to the idbodega key in appSettings.
            IdBodega = fila["idbodega"].ToString() != "" ? fila["idbodega"].ToString() : ConfigurationManager.AppSettings["idbodega"];

            NumeroCopiasFactura = Entero(fila, "numerocopiasfacturas");
            // Entero returns 0 both for a null column and for a stored 0, so either case falls
            // back to the numerocopiasfacturas key in appSettings.
            if (NumeroCopiasFactura == 0) NumeroCopiasFactura = int.Parse(ConfigurationManager.AppSettings["numerocopiasfacturas"]);
            CantidadColumnasPV = Entero(fila, "cantidadcolumnaspv");
            NumColumnaFamiliaTPV = Entero(fila, "numcolumnasfamiliaspv");
            NumFilasFamiliaTPV = Entero(fila, "numfilasfamiliaspv");
            PuertoBascula = fila["puertobascula"].ToString();
            ModificaPrecios = Marcado(fila, "modificapreciopos");
            ModificaPropina = Marcado(fila, "modificapropina");
            PuedeFacturar = Marcado(fila, "puedefacturar");
            AccesoLimitadoMaestro = Marcado(fila, "accesolimitadomaestro");
            OcultarArticulos = Marcado(fila, "ocultarbotonarticulos");
            OcultarBotonComprobante = Marcado(fila, "ocultarbotoncomprobante");
            OcultarCobroRapido = Marcado(fila, "ocultarbotoncobrorapido");
            OcultarComentarios = Marcado(fila, "ocultarbotoncomentarios");
            OcultarConsumoInterno = Marcado(fila, "ocultarbotonconsumointerno");
            OcultarEliminarProductos = Marcado(fila, "ocultarbotoneliminarproductos");
            OcultarFacturacion = Marcado(fila, "ocultarbotonfacturacion");
            OcultarHuellero = Marcado(fila, "ocultarbotonhuellero");
            OcultarPropinas = Marcado(fila, "ocultarbotonpropinas");
            OcultarTransmitirLinea = Marcado(fila, "ocultarbotontransmitirenlinea");

            // After the per-user values, the company-wide values are read from the configuration
            // table.
            Tipo_TPV = clsEmpresas.SeleccionarTipoTPV();
            NumDecimalInventario = clsConfiguracion.SeleccionarValor("numdecimalinventario");
            if (NumDecimalInventario == "") NumDecimalInventario = "2";
            ManejaLotes = clsConfiguracion.SeleccionarValor("manejalotes") == "1" ? "SI" : "NO";
            MapaMesasActivo = clsConfiguracion.SeleccionarValor("mapamesasactivo");
            EsAutoServicio = clsConfiguracion.SeleccionarValor("esautoservicio");
            TipoImpresion = clsConfiguracion.SeleccionarValor("tipoimpresion");
            PideMeseroEnFactura = clsConfiguracion.SeleccionarValor("pidemeseroenfactura");
            ImpresoraFacturaTexto = clsConfiguracion.SeleccionarValor("impresorafacturatexto");
            ImprimeProductosAnulados = clsConfiguracion.SeleccionarValor("imprimeproductosanulados");
            DatosClienteEnComanda = clsConfiguracion.SeleccionarValor("datosclienteencomanda");
            ComandaConValor = clsConfiguracion.SeleccionarValor("comandaconvalor");
            PreguntaSiDescargaInventario = clsConfiguracion.SeleccionarValor("preguntasidescargainventario");
            PideClaveCajeroAbrirMesas = clsConfiguracion.SeleccionarValor("pideclavecajeroabrirmesas");
            ManejaInterfazContable = clsConfiguracion.SeleccionarValor("manejainterfazcontable");
            SeleccionaCantidadInventados = clsConfiguracion.SeleccionarValor("seleccionacantidadinventados");
            // Becomes true only when the stored value is exactly "1". An empty or any other value
            // gives false.
            RecogerDineroFactura = clsConfiguracion.SeleccionarValor("recogerdinerofactura") == "1";
        }

        private static bool Marcado(DataRow fila, string columna)
        {
            // DBNull counts as not set and returns false. Any other value goes through
            // Convert.ToBoolean, which throws if the value cannot be converted.
            return fila[columna] != DBNull.Value && Convert.ToBoolean(fila[columna]);
        }

        private static int Entero(DataRow fila, string columna)
        {
            // DBNull gives 0, which callers such as the invoice copy count treat as "use the
            // default".
            return fila[columna] != DBNull.Value ? Convert.ToInt32(fila[columna]) : 0;
        }
    }
}
