using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SELRAZO.Formularios;
using SELRAZO.Tests.Reglas;

namespace SELRAZO.Tests.Pos
{
    /// <summary>
    /// What a cashier does on a screen: types in a box, presses a key or a button, and answers
    /// the payment window; and the session and cash box a sale starts from.
    /// </summary>
    static class Pantalla
    {
        public static T Control<T>(Form pantalla, string nombre) where T : Control
        {
            return (T)pantalla.Controls.Find(nombre, true).Single();
        }

        public static void Escribir(Form pantalla, string caja, string texto)
        {
            Control<Control>(pantalla, caja).Text = texto;
        }

        /// <summary>Raises the handler the designer wires for a key on a control.</summary>
        public static void Tecla(Form pantalla, string manejador, Keys tecla)
        {
            Invocar(pantalla, manejador, new KeyEventArgs(tecla));
        }

        public static void Clic(Form pantalla, string boton)
        {
            ((Button)Control<Control>(pantalla, boton)).PerformClick();
            Application.DoEvents();
        }

        public static void Invocar(Form pantalla, string metodo, EventArgs e = null)
        {
            MethodInfo m = pantalla.GetType().GetMethod(metodo, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
            object[] args = m.GetParameters().Length == 0 ? new object[0] : new object[] { pantalla, e ?? EventArgs.Empty };
            m.Invoke(pantalla, args);
            Application.DoEvents();
        }

        /// <summary>
        /// Pays in the payment window: each (method, amount) is typed in the method's row, then
        /// Finalizar.
        /// </summary>
        public static void Pagar(Form ventana, params object[] pagos)
        {
            DataTable formas = (DataTable)Control<DataGridView>(ventana, "grdDetalle").DataSource;
            for (int i = 0; i < pagos.Length; i += 2)
            {
                DataRow forma = formas.Select("Codigo='" + pagos[i] + "'")[0];
                forma["Valor"] = Convert.ToDecimal(pagos[i + 1]);
                // As when the amount is typed in the grid's cell.
                Invocar(ventana, "grdDetalle_CellValueChanged", new DataGridViewCellEventArgs(0, formas.Rows.IndexOf(forma)));
            }
            Clic(ventana, "btnFinalizar");
        }

        /// <summary>Presses the option of the "more options" window.</summary>
        public static void Opcion(Form ventana, string opcion)
        {
            Clic(ventana, "btn" + opcion);
        }

        /// <summary>Focuses the row of a list window's grid whose column has the value.</summary>
        public static void Seleccionar(Form ventana, string grilla, string columna, string valor)
        {
            DevExpress.XtraGrid.Views.Grid.GridView vista = (DevExpress.XtraGrid.Views.Grid.GridView)Control<DevExpress.XtraGrid.GridControl>(ventana, grilla).MainView;
            for (int i = 0; i < vista.RowCount; i++)
                if (vista.GetDataRow(i)[columna].ToString() == valor) vista.FocusedRowHandle = i;
        }

        /// <summary>Types the value in an input box and accepts it.</summary>
        public static void Responder(Form ventana, string valor)
        {
            Escribir(ventana, "txtValor", valor);
            Clic(ventana, "btnAceptar");
        }

        /// <summary>Adds a product by typing its code and pressing Enter, as the cashier does.</summary>
        public static void Producto(Form pantalla, string codigo)
        {
            Escribir(pantalla, "txtCodigoRef", codigo);
            Tecla(pantalla, "txtCodigoRef_KeyDown", Keys.Enter);
        }

        /// <summary>A sale of the given products paid in cash; answers the rest with "yes".</summary>
        public static string Vender(params string[] productos)
        {
            using (new Dialogos((ventana, texto) =>
            {
                if (!(ventana is drarolorFormasPagoPosBarDetalleP)) return DialogResult.Yes;
                Pantalla.Pagar(ventana, "10", 100000m);
                return DialogResult.None;
            }))
            using (drarolorFacturacionPos pos = new drarolorFacturacionPos("", "01", "admin", "", 1, ""))
            {
                pos.Show();
                Application.DoEvents();
                foreach (string producto in productos) Pantalla.Producto(pos, producto);
                Pantalla.Clic(pos, "btnTotalizar");
            }
            return Datos.Tabla("select Numero from Facturas2 where IdReferencia=@p0", productos[0]).Rows[0][0].ToString();
        }

        /// <summary>A table of the bar, free, as the tables screen stores it.</summary>
        public static void Mesa(string codigo, string nombre)
        {
            Datos.Ejecutar("insert into Vehiculos(placa, modelo, estado, idcliente, fechacreacion) values(@p0, @p1, 1, '', getdate())", codigo, nombre);
        }

        /// <summary>A product sent to the kitchen printer of the given name.</summary>
        public static void ProductoCocina(string id, decimal precio, string impresora)
        {
            Datos.Referencia(id, precio, 0m);
            Datos.SaldoInicial("01", id, 50m);
            Datos.Ejecutar("update Referencias set nombreimpresora=@p0 where IdReferencia=@p1", impresora, id);
        }

        /// <summary>Opens a table from the tables screen, as the waiter does, and returns its sale screen.</summary>
        public static drarolorFacturacionPosBar AbrirMesa(string codigo)
        {
            drarolorCargarMesas mesas = Application.OpenForms.OfType<drarolorCargarMesas>().SingleOrDefault();
            if (mesas == null)
            {
                mesas = new drarolorCargarMesas();
                mesas.Show();
                Application.DoEvents();
            }
            ((Button)mesas.Controls.Find(codigo, true).Single()).PerformClick();
            Application.DoEvents();
            return Application.OpenForms.OfType<drarolorFacturacionPosBar>().Single();
        }

        /// <summary>A setting of the Configuracion table, as the configuration screen stores it.</summary>
        public static void Configurar(string definicion, string valor)
        {
            Datos.Ejecutar("delete from Configuracion where Definicion=@p0", definicion);
            Datos.Ejecutar("insert into Configuracion(Definicion, Descripcion, Valor) values(@p0, @p0, @p1)", definicion, valor);
        }

        private static string Spool
        {
            get { return System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "spool"); }
        }

        /// <summary>The print jobs the receipt printers have received so far.</summary>
        public static string[] Trabajos()
        {
            return System.IO.Directory.Exists(Spool) ? System.IO.Directory.GetFiles(Spool, "*.prn") : new string[0];
        }

        /// <summary>The text of the print jobs received since the given ones, in order.</summary>
        public static string Impreso(string[] antes)
        {
            return string.Join("\n", Trabajos().Except(antes).OrderBy(f => f)
                .Select(f => System.Text.Encoding.GetEncoding(1252).GetString(System.IO.File.ReadAllBytes(f))));
        }

        /// <summary>
        /// Logs in as the administrator and opens cash box 01 with the given base.
        /// </summary>
        public static void AbrirCaja(decimal baseCaja = 0)
        {
            Configurar("impresorafacturatexto", "1");
            Datos.Ejecutar(@"insert into Vendedores(IdVendedor, Nombres, Estado) select '1', 'CAJERO', 1 where not exists(select IdVendedor from Vendedores where IdVendedor='1')");
            Configurar("tipoimpresion", "1");
            using (drarolorLogin login = new drarolorLogin())
                login.Ingresar("admin", "admin");
            if (SELRAZO.ReglasNegocio.clsCajas.CajaAperturaUsuarioAbierta("admin", "01") == "NO")
                SELRAZO.ReglasNegocio.clsCajas.AbrirCaja("01", "01", (double)baseCaja, 0, "admin", "admin");
        }
    }
}
