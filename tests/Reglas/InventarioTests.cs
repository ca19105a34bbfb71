/*
 * Tests stock per warehouse as documents move it. Exits are saved through clsSalidas.Guardar with
 * a one-line detail table built here, and the tests check the number the document takes, the
 * Salidas and balance of its warehouse, and what a refused exit leaves. Further tests cover a
 * goods receipt and its edit, the move of a sale into the Ventas balance on a caller's open
 * connection, and the choice of serials for a document under edit. Each test seeds its own
 * suffixed rows after Datos.Sesion, whose working month SaldoInicial files stock under.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using SELRAZO.Formularios;
using SELRAZO.ReglasNegocio;
using Xunit;

namespace SELRAZO.Tests.Reglas
{
    /// <summary>
    /// Stock per warehouse through the exits document (clsSalidas.Guardar, as the exits screen
    /// saves it): the document takes its number from its sequence, and each product line moves
    /// the balance of its warehouse; likewise a goods receipt (clsEntradasMercancia.Guardar) and
    /// its edit, a sale's move of the balance (clsSaldosBodega.moversaldosinventario), and the
    /// serials offered while a document is edited (clsSeriales.seleccionarserialesbodega).
    /// </summary>
    [Collection("Reglas")]
    public class InventarioTests
    {
        /// <summary>
        /// Builds a one-row detail in the column names and types the exits save reads. It has an
        /// empty ID and zero VAT, discount and other taxes, so only quantity and unit value differ
        /// between calls.
        /// </summary>
        private static DataTable Detalle(string referencia, decimal cantidad, decimal valor)
        {
            DataTable dt = new DataTable();
            foreach (string c in new[] { "ID", "IdReferencia", "Descripcion", "lote", "idunidad" })
                dt.Columns.Add(c, typeof(string));
            foreach (string c in new[] { "Cantidad", "Valor", "IVA", "Descuento", "impoconsumo", "ipc", "imp_ibua", "imp_icui" })
                dt.Columns.Add(c, typeof(decimal));
            dt.Rows.Add("", referencia, "ARTICULO " + referencia, "", "UND", cantidad, valor, 0m, 0m, 0m, 0m, 0m, 0m);
            return dt;
        }

        /// <summary>
        /// Every unit is valued at 1,000, and the total passed in both total places is 1,000 ×
        /// quantity (3 units gives 3,000).
        /// </summary>
        private static string Salida(string consecutivo, string bodega, string referencia, decimal cantidad)
        {
            return clsSalidas.Guardar(consecutivo, "", false, bodega, "", "", "prueba", Detalle(referencia, cantidad, 1000m), "", "",
                DateTime.Now, DateTime.Now, null, 1000m * cantidad, 0, 0, 0, 0, 0, 1000m * cantidad);
        }

        [Fact]
        public void Una_salida_rebaja_el_saldo_de_su_bodega()
        {
            Datos.Sesion("1");
            // The sequence starts at 1, so the first exit is "SA1".
            Datos.Consecutivo("9201", "SAL", "SA", 1, 999);
            Datos.Bodega("B21");
            Datos.Referencia("R21", 1000m, 0m);
            Datos.SaldoInicial("B21", "R21", 10m);

            string numero = Salida("9201", "B21", "R21", 3m);

            Assert.Equal("SA1", numero);
            // 10 − 3 = 7 on hand, with the 3 recorded under Salidas and on the detail row.
            Assert.Equal(7m, clsSaldosBodega.ConsultarSaldosBodega("R21", "B21", ""));
            Assert.Equal(3m, Datos.Numero("select Salidas from SaldosBodega where IdBodega='B21' and IdReferencia='R21'"));
            Assert.Equal(3m, Datos.Numero("select Cantidad from Salidas2 where Numero=@p0", numero));
        }

        [Fact]
        public void El_numero_tomado_dos_veces_da_dos_numeros_seguidos()
        {
            Datos.Sesion("1");
            // Starting at 41, two exits take SB41 and SB42 and leave Actual at 43.
            Datos.Consecutivo("9202", "SAL", "SB", 41, 999);
            Datos.Bodega("B22");
            Datos.Referencia("S22", 1000m, 0m, servicio: true);

            string primero = Salida("9202", "B22", "S22", 1m);
            string segundo = Salida("9202", "B22", "S22", 1m);

            Assert.Equal("SB41", primero);
            Assert.Equal("SB42", segundo);
            Assert.Equal(43m, Datos.Numero("select Actual from Consecutivos where IdConsecutivo='9202'"));
            // A service moves no stock.
            Assert.Equal(0, Datos.Tabla("select * from SaldosBodega where IdReferencia='S22'").Rows.Count);
        }

        [Fact]
        public void Una_salida_mayor_que_el_saldo_que_dejan_las_anteriores_no_deja_nada_y_devuelve_el_numero()
        {
            Datos.Sesion("1");
            // Starts at 5: the first exit takes SC5 and 8 of the 10 units, leaving 2.
            Datos.Consecutivo("9203", "SAL", "SC", 5, 999);
            Datos.Bodega("B23");
            Datos.Referencia("R23", 1000m, 0m);
            Datos.SaldoInicial("B23", "R23", 10m);
            Salida("9203", "B23", "R23", 8m);

            // Three units against the 2 left must be refused.
            Exception error = Assert.Throws<Exception>(() => Salida("9203", "B23", "R23", 3m));

            Assert.Contains("no tiene inventario disponible", error.Message);
            // Actual stays at 6, so SC6 is given back, never saved, and the stock stays at 2.
            Assert.Equal(6m, Datos.Numero("select Actual from Consecutivos where IdConsecutivo='9203'"));
            Assert.Equal(0, Datos.Tabla("select * from Salidas1 where Numero='SC6'").Rows.Count);
            Assert.Equal(2m, clsSaldosBodega.ConsultarSaldosBodega("R23", "B23", ""));
        }

        [Fact]
        public void La_salida_de_un_compuesto_que_maneja_inventario_rebaja_sus_partes()
        {
            Datos.Sesion("1");
            Datos.Consecutivo("9204", "SAL", "SD", 1, 999);
            Datos.Bodega("B24");
            // The kit is compound and handles inventory, and each kit uses 2 of P24.
            Datos.Referencia("K24", 5000m, 0m, compuesto: true, manejaInventario: true);
            Datos.Referencia("P24", 1000m, 0m);
            Datos.Componente("K24", "P24", 2m);
            Datos.SaldoInicial("B24", "P24", 10m);

            // Three kits × 2 parts = 6 taken from 10, leaving 4. The kit itself gets no balance
            // row.
            Salida("9204", "B24", "K24", 3m);

            Assert.Equal(4m, clsSaldosBodega.ConsultarSaldosBodega("P24", "B24", ""));
            Assert.Equal(0, Datos.Tabla("select * from SaldosBodega where IdReferencia='K24'").Rows.Count);
        }

        [Fact]
        public void La_salida_de_un_compuesto_cuya_parte_solo_tiene_saldo_en_otra_bodega_no_se_hace()
        {
            Datos.Sesion("1");
            Datos.Consecutivo("9205", "SAL", "SE", 1, 999);
            Datos.Bodega("B25");
            Datos.Bodega("B26");
            Datos.Referencia("K25", 5000m, 0m, compuesto: true, manejaInventario: true);
            Datos.Referencia("P25", 1000m, 0m);
            Datos.Referencia("Q25", 1000m, 0m);
            Datos.Componente("K25", "P25", 2m);
            Datos.Componente("K25", "Q25", 1m);
            Datos.SaldoInicial("B25", "P25", 10m);
            // Q25 has stock only in B26, while the exit is from B25.
            Datos.SaldoInicial("B26", "Q25", 10m);

            // The error names the part lacking stock. Both parts keep their 10, so neither part
            // was moved when the other failed.
            Exception error = Assert.Throws<Exception>(() => Salida("9205", "B25", "K25", 3m));

            Assert.Contains("Q25 no tiene inventario disponible", error.Message);
            Assert.Equal(10m, clsSaldosBodega.ConsultarSaldosBodega("P25", "B25", ""));
            Assert.Equal(10m, clsSaldosBodega.ConsultarSaldosBodega("Q25", "B26", ""));
        }

        /// <summary>A goods receipt of one line (clsEntradasMercancia.Guardar): new when numero is blank, else an edit of it.</summary>
        private static string EntradaMercancia(string numero, string consecutivo, string bodega, string referencia, decimal cantidad)
        {
            // Detail columns for the goods receipt, one line valued at 1,000 with no discount or
            // VAT.
            DataTable dt = new DataTable();
            foreach (string c in new[] { "ID", "IdReferencia", "Descripcion", "lote", "NumOrdenCompra", "idfuente", "IdCentroCosto" })
                dt.Columns.Add(c, typeof(string));
            foreach (string c in new[] { "CantidadEntregada", "Valor", "Descuento", "IVA" })
                dt.Columns.Add(c, typeof(decimal));
            dt.Rows.Add("", referencia, "ARTICULO " + referencia, "", "", "", "", cantidad, 1000m, 0m, 0m);
            // The dates are passed as yyyy-MM-dd text.
            string hoy = DateTime.Today.ToString("yyyy-MM-dd");
            return clsEntradasMercancia.Guardar(numero, false, "PROV", "", "", 0, "", hoy, hoy, dt, bodega, "", "", DateTime.Now, "", consecutivo, null, "", null, null);
        }

        [Fact]
        public void Editar_una_entrada_de_mercancia_devuelve_su_cantidad_y_entra_la_nueva()
        {
            Datos.Sesion("1");
            Datos.Consecutivo("9206", "EM", "EMA", 1, 999);
            Datos.Bodega("B27");
            Datos.Referencia("R27", 1000m, 0m);

            // A receipt of 5 is saved, then edited to 3 under the same number.
            string numero = EntradaMercancia("", "9206", "B27", "R27", 5m);
            EntradaMercancia(numero, "9206", "B27", "R27", 3m);

            // Entradas ends at 3, not 8, so the edit took the 5 back before entering the 3.
            Assert.Equal(3m, Datos.Numero("select Entradas from SaldosBodega where IdBodega='B27' and IdReferencia='R27'"));
            Assert.Equal(3m, Datos.Numero("select CantidadEntregada from EntradasMercancia2 where Numero=@p0", numero));
        }

        [Fact]
        public void Los_seriales_del_documento_que_se_edita_son_solo_los_que_sacaron_su_referencia()
        {
            // All five serial rows are in B74 with quantity 1, and they differ by document,
            // reference and type.
            string sql = "insert into seriales(numero, ID, idreferencia, serial, tipo, idbodega, cantidad) values(@p0, @p1, @p2, @p3, @p4, 'B74', 1)";
            Datos.Ejecutar(sql, "OC74", "1", "R74", "S74A", "EN");
            Datos.Ejecutar(sql, "DX74", "1", "R74", "S74A", "F");
            Datos.Ejecutar(sql, "DX74", "2", "T74", "S74B", "F");
            Datos.Ejecutar(sql, "DX74", "1", "R74", "S74C", "EN");
            Datos.Ejecutar(sql, "OC74", "2", "R74", "S74C", "F");

            // Only S74A is a serial of R74 on a DX74 row of type F. S74B belongs to T74, and S74C
            // appears on DX74 only with type EN.
            DataTable seriales = clsSeriales.seleccionarserialesbodega("DX74", "B74", "R74");

            Assert.Equal("S74A", ((DataRow)Assert.Single(seriales.Rows))["serial"]);
        }

        [Fact]
        public void Mover_el_saldo_de_una_venta_lo_suma_a_las_ventas_de_su_bodega()
        {
            Datos.Sesion("1");
            Datos.Bodega("B28");
            Datos.Referencia("R28", 1000m, 0m);

            // The call is given an adapter on an already open connection, with an empty command.
            using (SqlConnection cn = new SqlConnection(Datos.Cadena))
            using (SqlDataAdapter da = new SqlDataAdapter(new SqlCommand("", cn)))
            {
                cn.Open();
                clsSaldosBodega.moversaldosinventario("B28", "R28", "", 2m, clsSaldosBodega.enmtipoSaldo.Ventas, da, DateTime.Now);
            }

            // No balance row was seeded for R28, yet Ventas reads 2 after the move.
            Assert.Equal(2m, Datos.Numero("select Ventas from SaldosBodega where IdBodega='B28' and IdReferencia='R28'"));
        }
    }
}
