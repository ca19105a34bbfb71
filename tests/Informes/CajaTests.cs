/*
 * These tests check the cash-box reports against the sales Cargar loads. Each test builds a report
 * screen through Ver, passing either a date range and the name of the button that runs the query
 * or nulls, and a function that pulls a data source, a grid's table or a text out of the screen.
 * Fila finds a row by a column value, so each assertion targets a known document, opening or
 * payment code.
 */
using System.Data;
using System.Linq;
using SELRAZO.Informes;
using Xunit;
using static SELRAZO.Tests.Informes.Movimientos;
using static SELRAZO.Tests.Informes.Pantalla;

namespace SELRAZO.Tests.Informes
{
    /// <summary>The cash-box reports over the sales of Movimientos, taken in the opening 0000090001.</summary>
    [Collection("Informes")]
    public class CajaTests
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so Cargar runs before every test.
        /// </summary>
        public CajaTests() { Cargar(); }

        [Fact]
        public void Comprobante_diario_da_ventas_por_familia_caja_medios_de_pago_y_anuladas()
        {
            DataTable familias = null, caja = null, anuladas = null;
            // The callback stores three sources in locals and returns 0 only because Ver expects a
            // result.
            Ver(() => new drarolorComprobanteDiario(Reporte, ""), Inicio, Fin, "btnConsultar", f =>
            {
                familias = Fuente(f, "MovFamilia");
                caja = Fuente(f, "MovCaja");
                anuladas = Fuente(f, "Anuladas");
                return 0;
            });
            Assert.Equal(276m, Suma(familias, "ValorTotal"));
            // The cash row is found by its first invoice, INF1; its last invoice must be INF2,
            // with a cash total of 385 and tips of 10.
            DataRow facturas = Fila(caja, "primerafactura", "INF1");
            Assert.Equal("INF2", facturas["ultimafactura"]);
            Assert.Equal(385m, (decimal)facturas["TotalCaja"]);
            Assert.Equal(10m, (decimal)facturas["Propinas"]);
            // The cancelled INF3 must still be listed among the cancelled invoices with its total
            // of 595.
            Assert.Equal(595m, (decimal)Fila(anuladas, "numero", "INF3")["total"]);
            // A range with no sales must give an empty cash table.
            Assert.Empty(Informe(() => new drarolorComprobanteDiario(Reporte, ""), "MovCaja", VacioInicio, VacioFin).Rows);
        }

        [Fact]
        public void Comprobante_diario_por_caja_da_los_movimientos_de_la_apertura()
        {
            // Payment code 10 is expected at 288 minus 119; that 119 is the amount the range
            // closing reports as NotasCredito for this same opening.
            DataTable pagos = Ver(() => new drarolorComprobanteDiarioXCaja(Reporte, "0000090001"), null, null, null, f => Fuente(f, "MediosPago"));
            Assert.Equal(288m - 119m, (decimal)Fila(pagos, "Codigo", "10")["TotalMediosPago"]);
            Assert.Equal(107m, (decimal)Fila(pagos, "Codigo", "03")["TotalMediosPago"]);
        }

        [Fact]
        public void Comprobante_diario_por_caja_reparte_la_propina_entre_los_medios_de_pago()
        {
            // For opening 0000090002 the tip is split 3, 4 and 3 across three payment codes, 10 in
            // all.
            DataTable propinas = Ver(() => new drarolorComprobanteDiarioXCaja(Reporte, "0000090002"), null, null, null, f => Fuente(f, "Propinas"));
            Assert.Equal(3m, (decimal)Fila(propinas, "codigo", "04")["ValorPropina"]);
            Assert.Equal(4m, (decimal)Fila(propinas, "codigo", "0601")["ValorPropina"]);
            Assert.Equal(3m, (decimal)Fila(propinas, "codigo", "10")["ValorPropina"]);
        }

        [Fact]
        public void Comprobante_diario_por_caja_resta_la_nota_credito_con_su_propina_una_vez()
        {
            // The credit-note row Z01NC must show -100 in sales and -10 in tip, and a total of
            // -110, so its tip is subtracted only once.
            DataRow nota = Ver(() => new drarolorComprobanteDiarioXCaja(Reporte, "0000090002"), null, null, null, f => Fila(Fuente(f, "Propinas"), "codigo", "Z01NC"));
            Assert.Equal(-100m, (decimal)nota["TotalVentas"]);
            Assert.Equal(-10m, (decimal)nota["ValorPropina"]);
            Assert.Equal(-110m, (decimal)nota["Total"]);
        }

        [Fact]
        public void Cierre_de_cajas_por_rango_y_su_grafica_resumen_cada_apertura()
        {
            // The closing grid has one row per opening; 0000090001 must show 2 invoices generated
            // and 1 cancelled.
            DataTable dt = Ver(() => new drarolorCierreCajaRangos(), Inicio, Fin, "btnconsultar", f => Grilla(f, "grdFacturas"));
            DataRow cierre = Fila(dt, "Cierre", "0000090001");
            Assert.Equal(2, System.Convert.ToInt32(cierre["FacturasGeneradas"]));
            Assert.Equal(1, System.Convert.ToInt32(cierre["FacturasAnuladas"]));
            Assert.Equal(107m, (decimal)cierre["CREDITO"]);
            Assert.Equal(-119m, (decimal)cierre["NotasCredito"]);
            DataTable grafica = Ver(() => new drarolorCierreCajaRangos(), Inicio, Fin, "btnconsultar", f =>
            {
                // The chart button opens a separate window, which Ventana finds; its data grid
                // must repeat the 107 of CREDITO shown in the closing grid.
                Campo<System.Windows.Forms.Button>(f, "btnGrafica").PerformClick();
                return Grilla(Ventana<drarolorGraficar>(), "grdDatos");
            });
            Assert.Equal(107m, (decimal)Fila(grafica, "Cierre", "0000090001")["CREDITO"]);
        }

        /// <summary>The closing slip of an opening whose counts are partly NULL reads those as 0.</summary>
        [Fact]
        public void Cierre_en_texto_toma_como_cero_la_moneda_sin_contar()
        {
            // The opening is inserted only if absent, so reruns against the same database do not
            // duplicate it. It is dated twenty years before Inicio, with Moneda500 left NULL.
            Reglas.Datos.Ejecutar(@"if not exists(select numero from CajasAperturas where numero='0000080042')
                insert into CajasAperturas(ID, IdBodega, Caja, FechaApertura, FechaCierre, Base, IdUsuario, numero, Consecutivo, turno, horacierre, Billete10, Moneda500)
                values('0000080042', '01', '01', @p0, @p0, 0, 'admin', '0000080042', 1, '1', @p0, 2, NULL)", Inicio.AddYears(-20));
            // The slip's text is read from txtTirilla and must show 20000 as currency with no
            // decimals, in the culture in use, so the NULL count is taken as 0.
            string texto = Ver(() => new Formularios.drarolorTirillaCierreCajaTexto("0000080042"), null, null, null, f => Campo<System.Windows.Forms.Control>(f, "txtTirilla").Text);
            Assert.Contains("REPORTADO POR CAJERO      $ " + 20000m.ToString("c0"), texto);
        }

        [Fact]
        public void Aperturas_del_cajon_monedero_lista_cada_apertura()
        {
            DataTable dt = Ver(() => new drarolorAperturasCajonMonedero(), null, null, null, f => Grilla(f, "grdDetalle"));
            // The grid's row for user INFADMIN must carry cash box "01".
            Assert.Equal("01", Fila(dt, "idusuario", "INFADMIN")["caja"]);
        }
    }
}
