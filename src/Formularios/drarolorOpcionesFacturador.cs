/*
 * Shows a menu of sales-screen options filtered by the terminal type in drarolorLogin.Tipo_TPV.
 * Load walks the Opciones table in order and adds one button per allowed entry, with the option
 * key in its Tag. A click on any of them stores that key in TipoBoton and closes the window, which
 * the caller then reads. Cancelar, Escape or the close box leave TipoBoton empty.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// The further options of the sales screens, one button each. Only the options that the
    /// sales screen of the terminal type carries out are shown. TipoBoton returns the option
    /// pressed, or "" when the window is closed.
    /// </summary>
    public partial class drarolorOpcionesFacturador : Form
    {
        /// <summary>
        /// Holds the first element of the pressed entry in Opciones, such as "cambiarmesa", never
        /// its caption.
        /// </summary>
        public string TipoBoton = "";

        string IdCaja = "";
        string IdUsuario = "";
        string IdBodega = "";

        // Terminal types of the table screens: bar and restaurant (REST, CAFE, DISC or none),
        // butcher's and hairdresser's.
        static readonly string[] Bar = { "REST", "CAFE", "DISC", "" };
        /// <summary>
        /// The empty string here and in Bar matches a terminal with no type, because Load turns a
        /// null Tipo_TPV into "".
        /// </summary>
        static readonly string[] Mesas = { "REST", "CAFE", "DISC", "", "CARN", "PELQ" };
        static readonly string[] Mostrador = { "FPOS", "INMO", "TEXT", "ALMA" };
        /// <summary>
        /// Every Textil type is also in Mostrador, so TEXT and ALMA terminals get all Mostrador
        /// options plus those whose lists add Textil.
        /// </summary>
        static readonly string[] Textil = { "TEXT", "ALMA" };
        // Of the options shown to every type, those the home-delivery screen (DOMI) runs.
        static readonly string[] Domicilio = { "descuentounitario", "reimprimircomanda", "abonoscartera", "detallefactura", "ultimasfacturas" };

        // Option, caption and the terminal types that show it (null: every type).
        static readonly object[][] Opciones =
        {
            new object[] { "copiafactura", "Copia factura", null },
            new object[] { "facturasenesperas", "Facturas en espera", Mostrador },
            new object[] { "entregamesas", "Entregar mesas", Mesas },
            new object[] { "cambiarmesa", "Cambiar mesa", Mesas },
            new object[] { "dividircuenta", "Dividir cuenta", Mesas },
            new object[] { "ajuntarmesas", "Juntar mesas", Mesas.Concat(Textil).ToArray() },
            new object[] { "datosmesa", "Datos mesa", Mesas },
            new object[] { "cambiarformaspago", "Cambiar formas de pago", null },
            new object[] { "anularfactura", "Anular factura", null },
            new object[] { "tiempoenviocomanda", "Tiempo envío comanda", null },
            new object[] { "productosagotados", "Productos agotados", null },
            new object[] { "abrircajonmonedero", "Abrir cajón monedero", null },
            new object[] { "ingresocaja", "Ingresos / salidas de caja", null },
            new object[] { "descuentoglobal", "Descuento global", null },
            new object[] { "descuentounitario", "Descuento unitario", null },
            new object[] { "reimprimircomanda", "Reimprimir comanda", null },
            new object[] { "abonoscartera", "Abonos a cartera", null },
            new object[] { "domicilios", "Domicilios", Mesas.Concat(Textil).ToArray() },
            new object[] { "detallefactura", "Detalle factura", null },
            new object[] { "ultimasfacturas", "Últimas facturas", null },
            new object[] { "facturaelectronica", "Factura electrónica", null },
            new object[] { "cambiarvendedor", "Cambiar vendedor", Bar.Concat(Mostrador).ToArray() },
            new object[] { "listaprecios", "Lista de precios", Bar.Concat(Mostrador).ToArray() },
            new object[] { "anulardata", "Anular datáfono", Bar.Concat(Textil).ToArray() },
            new object[] { "borraranulacion", "Borrar anulación datáfono", Bar.Concat(Textil).ToArray() },
            new object[] { "borrarcompra", "Borrar compra datáfono", Bar.Concat(Textil).ToArray() },
            new object[] { "crearprecuenta", "Crear precuenta", Bar.Concat(new[] { "CARN" }).ToArray() },
            new object[] { "pedidosrappi", "Pedidos Rappi", Bar },
            new object[] { "validarconsumos", "Validar consumos", Bar },
            new object[] { "propina", "Propina", Bar },
            new object[] { "notascredito", "Notas crédito", null },
            new object[] { "notas", "Notas", null },
        };

        public drarolorOpcionesFacturador(string pIdCaja, string pIdUsuario, string pIdBodega)
        {
            InitializeComponent();
            IdCaja = pIdCaja;
            IdUsuario = pIdUsuario;
            IdBodega = pIdBodega;
        }

        private void drarolorOpcionesFacturador_Load(object sender, EventArgs e)
        {
            // With no type set, tipotpv is "", which matches the "" entry of Bar and Mesas.
            string tipotpv = drarolorLogin.Tipo_TPV ?? "";
            foreach (object[] opcion in Opciones)
            {
                // A null third element means the option has no type restriction; casting null to
                // string[] does not throw.
                string[] tipos = (string[])opcion[2];
                // Example: with tipotpv "FPOS", "cambiarmesa" (Mesas) is skipped and
                // "facturasenesperas" (Mostrador) is shown.
                if (tipos != null && !tipos.Contains(tipotpv)) continue;
                // DOMI is in no type list, so the line above already drops every restricted
                // option. This line also drops the unrestricted ones outside Domicilio. A DOMI
                // terminal is left with five buttons: Descuento unitario, Reimprimir comanda,
                // Abonos a cartera, Detalle factura and Últimas facturas.
                if (tipos == null && tipotpv == "DOMI" && !Domicilio.Contains((string)opcion[0])) continue;
                DevExpress.XtraEditors.SimpleButton btnOpcion = new DevExpress.XtraEditors.SimpleButton();
                btnOpcion.Size = new System.Drawing.Size(150, 60);
                btnOpcion.Name = "btn" + opcion[0];
                btnOpcion.Text = (string)opcion[1];
                // The Tag carries the option key that btnOpcion_Click copies into TipoBoton.
                // Buttons flow in the order of Opciones.
                btnOpcion.Tag = opcion[0];
                btnOpcion.Click += btnOpcion_Click;
                pnlOpciones.Controls.Add(btnOpcion);
            }
        }

        private void btnOpcion_Click(object sender, EventArgs e)
        {
            TipoBoton = ((Control)sender).Tag.ToString();
            Close();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            // Resets TipoBoton so that a cancelled window always reports "".
            TipoBoton = "";
            Close();
        }
    }
}
