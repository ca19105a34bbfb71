using System;
using System.Data;
using System.IO;
using System.Linq;
using SELRAZO.Formularios;
using SELRAZO.ReglasNegocio;
using SELRAZO.Tests.Reglas;

namespace SELRAZO.Tests.PosTipos
{
    /// <summary>
    /// What a shop enters before it sells at the counter: the cashier's point-of-sale settings,
    /// the cash seller and the text receipt that the settings name, its products with their
    /// stock, and the cash box opened by the cashier. Then the login, as the program runs it after
    /// the licence check.
    /// </summary>
    static class Tienda
    {
        public const string Caja = "01";
        public const string Bodega = "01";
        public const string Cajero = "admin";

        public static void Abrir(string tipoTerminal)
        {
            Datos.Ejecutar("update Usuarios set cantidadcolumnaspv=5, numcolumnasfamiliaspv=5, numfilasfamiliaspv=1 where IdUsuario=@p0", Cajero);
            SiFalta("Vendedores", "IdVendedor", System.Configuration.ConfigurationManager.AppSettings["vendedorcontado"],
                "insert into Vendedores (IdVendedor, Nombres, Estado, Comision, Operario, fechacreacion) values (@p0, 'VENDEDOR DE CONTADO', 1, 0, 0, GETDATE())");
            SiFalta("Configuracion", "Definicion", "impresorafacturatexto",
                "insert into Configuracion (Definicion, Descripcion, Valor) values (@p0, 'Factura POS en texto', '1')");

            Assert(new drarolorLogin().Ingresar(Cajero, "admin"), "el cajero no pudo entrar");
            drarolorLogin.Tipo_TPV = tipoTerminal;
            if (clsCajas.CajaAperturaUsuarioAbierta(Cajero, Caja) == "NO")
                clsCajas.AbrirCaja(Bodega, Caja, 0, 0, Cajero, "CAJERO");
        }

        /// <summary>A product of the general group, its price with tax included, and its stock.</summary>
        public static void Producto(string codigo, string nombre, decimal precio, decimal iva, decimal existencias)
        {
            Datos.Ejecutar(@"insert into Referencias (IdReferencia, Referencia, IdUnidad, PrecioVenta1, IVA, impoconsumo, Costo, Estado, Tipo, Compuesto, ManejaInventario, clasificacionimpuesto, IdGrupo, idsubgrupo)
                             values (@p0, @p1, 'UND', @p2, @p3, 0, 0, 1, 0, 0, 1, 'NINGUNO', '01', '')", codigo, nombre, precio, iva);
            Datos.Ejecutar(@"insert into SaldosBodega (IdBodega, Mes, IdReferencia, SaldoInicial, Ventas, Compras, Entradas, Salidas, costoponderado, lote)
                             values (@p0, @p1, @p2, @p3, 0, 0, 0, 0, 0, '')", Bodega, drarolorLogin.Mes.Substring(0, 6), codigo, existencias);
        }

        /// <summary>A discount percentage, and the cashier's permission to apply it.</summary>
        public static void Descuento(decimal porcentaje)
        {
            Datos.Ejecutar("insert into descuentos (porcentaje, descripcion, Estado, cuentacontable) values (@p0, @p1, 1, '')", porcentaje, "DESCUENTO " + porcentaje);
            Datos.Ejecutar("insert into permisosdescuentos (idusuario, porcentaje, estado) values (@p0, @p1, 1)", Cajero, porcentaje);
        }

        /// <summary>Takes the discount off again, so the other tests find the list as it was.</summary>
        public static void QuitarDescuento(decimal porcentaje)
        {
            Datos.Ejecutar("delete from permisosdescuentos where porcentaje=@p0", porcentaje);
            Datos.Ejecutar("delete from descuentos where porcentaje=@p0", porcentaje);
        }

        public static decimal Vendido(string codigo)
        {
            return Datos.Numero("select Ventas from SaldosBodega where IdBodega=@p0 and IdReferencia=@p1", Bodega, codigo);
        }

        /// <summary>The last invoice that sold the product.</summary>
        public static DataRow Factura(string codigo)
        {
            DataTable dt = Datos.Tabla(@"select f.* from Facturas1 f where f.Numero in (select Numero from Facturas2 where IdReferencia=@p0)
                                          order by f.FechaCreacion desc", codigo);
            return dt.Rows.Count == 0 ? null : dt.Rows[0];
        }

        public static DataTable Lineas(string numero)
        {
            return Datos.Tabla("select IdReferencia, Cantidad, Valor, Descuento from Facturas2 where Numero=@p0 order by IdReferencia", numero);
        }

        public static DataTable Pagos(string numero)
        {
            return Datos.Tabla("select MedioPago, Valor, Devuelta from FormasPago where Numero=@p0 and Tipo='F'", numero);
        }

        /// <summary>The text the receipt printer received last that names the invoice.</summary>
        public static string Recibo(string numero)
        {
            string carpeta = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, System.Configuration.ConfigurationManager.AppSettings["carpetaimpresion"] ?? "spool");
            if (!Directory.Exists(carpeta)) return "";
            return Directory.GetFiles(carpeta).OrderByDescending(f => f)
                .Select(f => File.ReadAllText(f, System.Text.Encoding.GetEncoding(1252)))
                .FirstOrDefault(t => t.Contains(": " + numero + Environment.NewLine) || t.Contains(" " + numero + "\n")) ?? "";
        }

        private static void SiFalta(string tabla, string columna, string valor, string insercion)
        {
            if (Datos.Tabla("select 1 from " + tabla + " where " + columna + "=@p0", valor).Rows.Count == 0)
                Datos.Ejecutar(insercion, valor);
        }

        private static void Assert(bool condicion, string mensaje)
        {
            if (!condicion) throw new InvalidOperationException(mensaje);
        }
    }
}
