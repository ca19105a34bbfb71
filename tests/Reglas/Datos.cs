using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;
using System.Security;
using SELRAZO.Formularios;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Tests.Reglas
{
    /// <summary>
    /// The rows the rule tests enter in the program's database (its connection string
    /// globalConexion), and the session values the rules read from the login.
    /// </summary>
    static class Datos
    {
        public static string Cadena
        {
            get { return ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString; }
        }

        /// <summary>The settings the program reads, as Mono's configuration system keeps them.</summary>
        public static KeyValueConfigurationCollection Ajustes
        {
            get
            {
                object sistema = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                return ((Configuration)sistema.GetType().GetProperty("Configuration", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(sistema)).AppSettings.Settings;
            }
        }

        /// <summary>Runs sql with its values as @p0, @p1, ...</summary>
        public static void Ejecutar(string sql, params object[] valores)
        {
            using (SqlConnection cn = new SqlConnection(Cadena))
            using (SqlCommand cmd = Comando(cn, sql, valores))
            {
                cn.Open();
                cmd.ExecuteNonQuery();
            }
        }

        public static DataTable Tabla(string sql, params object[] valores)
        {
            using (SqlConnection cn = new SqlConnection(Cadena))
            using (SqlDataAdapter da = new SqlDataAdapter(Comando(cn, sql, valores)))
            {
                DataTable dt = new DataTable();
                da.Fill(dt);
                return dt;
            }
        }

        public static decimal Numero(string sql, params object[] valores)
        {
            DataTable dt = Tabla(sql, valores);
            return dt.Rows.Count == 0 || dt.Rows[0][0] == DBNull.Value ? 0 : Convert.ToDecimal(dt.Rows[0][0]);
        }

        private static SqlCommand Comando(SqlConnection cn, string sql, object[] valores)
        {
            SqlCommand cmd = new SqlCommand(sql, cn);
            for (int i = 0; i < valores.Length; i++)
                cmd.Parameters.AddWithValue("p" + i, valores[i] ?? DBNull.Value);
            return cmd;
        }

        /// <summary>The login values the rules read: user, working month, inventory decimals.</summary>
        public static void Sesion(string idUsuario)
        {
            drarolorLogin.IdUsuario = idUsuario;
            drarolorLogin.Mes = DateTime.Now.ToString("yyyyMM");
            drarolorLogin.NumDecimalInventario = "2";
            drarolorLogin.TipoImpresion = "1";
            drarolorLogin.Tipo_TPV = "POS";
            drarolorLogin.NumeroCopiasFactura = 1;
        }

        /// <summary>A numbering range saved as the sequences screen saves it.</summary>
        public static void Consecutivo(string id, string formulario, string prefijo, int actual, int hasta)
        {
            clsConsecutivos.Guardar(id, "PRUEBA " + id, formulario, prefijo, "1", hasta.ToString(), actual.ToString(), "RES" + id,
                DateTime.Today, "", true, "", 0, "", false, DateTime.Today.AddYears(1), false, false, "HAB", "", 0, false, false, "", "");
        }

        public static void Bodega(string id)
        {
            Ejecutar("insert into Bodegas(IdBodega, Descripcion, Estado) values(@p0, @p1, 1)", id, "BODEGA " + id);
        }

        /// <summary>An item: a product (Tipo 0) or a service (Tipo 1), its price with tax included.</summary>
        public static void Referencia(string id, decimal precio, decimal iva, bool servicio = false, bool compuesto = false, bool manejaInventario = false)
        {
            Ejecutar(@"insert into Referencias(IdReferencia, Referencia, IdUnidad, PrecioVenta1, IVA, impoconsumo, Costo, Estado, Tipo, Compuesto, ManejaInventario, clasificacionimpuesto)
                       values(@p0, @p1, 'UND', @p2, @p3, 0, 0, 1, @p4, @p5, @p6, 'NINGUNO')",
                id, "ARTICULO " + id, precio, iva, servicio, compuesto, manejaInventario);
        }

        public static void Componente(string kit, string parte, decimal cantidad)
        {
            Ejecutar("insert into ReferenciasCompuestos(IdCompuesto, IdReferencia, Cantidad) values(@p0, @p1, @p2)", kit, parte, cantidad);
        }

        /// <summary>The opening stock of an item in a warehouse for the working month, or for the month given (yyyyMM).</summary>
        public static void SaldoInicial(string bodega, string referencia, decimal cantidad, string mes = null)
        {
            Ejecutar(@"insert into SaldosBodega(IdBodega, Mes, IdReferencia, SaldoInicial, Ventas, Compras, Entradas, Salidas, costoponderado, lote)
                       values(@p0, @p1, @p2, @p3, 0, 0, 0, 0, 0, '')", bodega, mes ?? drarolorLogin.Mes.Substring(0, 6), referencia, cantidad);
        }
    }

    /// <summary>
    /// The path of another company's configuration file, as the screens and rules take it in
    /// bd_Admin: its connection string globalConexion is used. Here it names the tests' database.
    /// </summary>
    static class RutaBd
    {
        static string archivo;

        public static string Archivo()
        {
            if (archivo != null) return archivo;
            archivo = Path.Combine(Path.GetTempPath(), "selrazo-ruta-" + System.Guid.NewGuid().ToString("N") + ".config");
            File.WriteAllText(archivo, "<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration><connectionStrings><add name=\"globalConexion\" connectionString=\""
                + SecurityElement.Escape(Datos.Cadena) + "\"/></connectionStrings></configuration>");
            return archivo;
        }
    }
}
