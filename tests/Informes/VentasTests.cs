/*
 * Opens each sales report screen as a user does and checks its figures against the sales that
 * Movimientos loads. Most tests call Informe, which shows the screen, types Inicio and Fin, clicks
 * btnConsultar, and copies a named data source of the report viewer or, with grilla, a grid. Fila
 * and Suma then pick one row or add up a column. Screens that open a second window through
 * btnFiltrar or btnGrafica go through Ver, which reads that window's grdDatos before Ver closes
 * it. Most expected values are derived from 288 for INF1 (10 of it tip), 107 for INF2 and 119 for
 * the note.
 */
using System.Data;
using System.Linq;
using SELRAZO.Formularios;
using SELRAZO.Informes;
using Xunit;
using static SELRAZO.Tests.Informes.Movimientos;
using static SELRAZO.Tests.Informes.Pantalla;

namespace SELRAZO.Tests.Informes
{
    /// <summary>
    /// The sales reports, over the sales of Movimientos: INF1 (288 with 10 of tip, cash), INF2
    /// (107, credit), INF3 voided and the credit note INFNC1 (-119).
    /// </summary>
    [Collection("Informes")]
    public class VentasTests
    {
        /// <summary>
        /// A new instance is built for each test, so Cargar runs before each one. The Informes
        /// collection runs these tests one at a time alongside the other classes that share this
        /// data.
        /// </summary>
        public VentasTests() { Cargar(); }

        [Fact]
        public void Ventas_por_productos_muestra_cada_factura_con_sus_notas_y_nada_en_un_periodo_vacio()
        {
            // The rows are INF1 twice and INF2, so voided INF3 is absent. The total of 276 is 226
            // for INFP1 plus 50 for INFP2, the same figures the lines report gives.
            DataTable dt = Informe(() => new drarolorVentasPorProductos(Reporte, ""), "VentasProducto", Inicio, Fin);
            Assert.Equal(new[] { "INF1", "INF1", "INF2" }, dt.Rows.Cast<DataRow>().Select(r => r["Factura"].ToString()).OrderBy(x => x));
            Assert.Equal(276m, Suma(dt, "TOTAL"));
            Assert.Equal(3m, Suma(dt, "Cantidad"));
            // VacioInicio and VacioFin bound a period with no sales. The report must still return
            // its data source, with no rows: a null from Fuente would fail on .Rows.
            Assert.Empty(Informe(() => new drarolorVentasPorProductos(Reporte, ""), "VentasProducto", VacioInicio, VacioFin).Rows);
        }

        [Fact]
        public void Filtrar_abre_las_filas_del_informe_en_una_grilla()
        {
            // btnFiltrar opens a drarolorFiltrar window. Ventana uses Single, so exactly one such
            // window must be open. Its grid is copied inside leer because Ver closes every new
            // window in its finally block.
            DataTable dt = Ver(() => new drarolorVentasPorProductos(Reporte, ""), Inicio, Fin, "btnFiltrar", f => Grilla(Ventana<drarolorFiltrar>(), "grdDatos"));
            Assert.Equal(3, dt.Rows.Count);
            Assert.Equal(276m, Suma(dt, "TOTAL"));
        }

        [Fact]
        public void Cubo_abre_la_serie_del_informe_con_sus_totales()
        {
            DataTable dt = Ver(() => new drarolorVentasXLineas(Reporte, ""), Inicio, Fin, "btnGrafica", f => Grilla(Ventana<drarolorGraficar>(), "grdDatos"));
            Assert.Equal(226m, (decimal)Fila(dt, "cod_producto", "INFP1")["TOTAL"]);
            Assert.Equal(50m, (decimal)Fila(dt, "cod_producto", "INFP2")["TOTAL"]);
        }

        [Fact]
        public void Ventas_por_mesero_da_cada_factura_sin_propina_y_menos_sus_notas()
        {
            DataTable dt = Informe(() => new drarolorVentasPorMeseros(Reporte, ""), "VentasMeseros", Inicio, Fin);
            // Worked example: INF1 is 288. Taking off its 10 of tip gives 278, and taking off the
            // 119 of credit note INFNC1 gives 159. INF2 has no note and stays at 107.
            Assert.Equal(288m - 10m - 119m, (decimal)Fila(dt, "Factura", "INF1")["Total"]);
            Assert.Equal(107m, (decimal)Fila(dt, "Factura", "INF2")["Total"]);
            // Two rows only: neither the voided INF3 nor the note gets a row of its own.
            Assert.Equal(2, dt.Rows.Count);
        }

        [Fact]
        public void Ventas_por_medios_de_pago_suma_lo_recibido_menos_las_vueltas()
        {
            // The screen reads one database per row of this rutabd table. One row is enough here,
            // and the test near the end of the file feeds it two rows.
            DataTable tabla = new DataTable();
            tabla.Columns.Add("rutabd");
            tabla.Rows.Add("");
            DataTable dt = Informe(() => new drarolorVentasPorMediosPagoEmpresas(Reporte, tabla), "grdDetalle", Inicio, Fin, grilla: true);
            // Code 10 is INF1's cash payment of 288, tip included. Code 03 is INF2 on credit.
            Assert.Equal(288m, (decimal)Fila(dt, "Codigo", "10")["TotalMediosPago"]);
            Assert.Equal(107m, (decimal)Fila(dt, "Codigo", "03")["TotalMediosPago"]);
            Assert.Empty(Informe(() => new drarolorVentasPorMediosPagoEmpresas(Reporte, tabla), "grdDetalle", VacioInicio, VacioFin, grilla: true).Rows);
        }

        [Fact]
        public void Ventas_por_lineas_descuenta_las_notas_credito_de_cada_producto()
        {
            DataTable dt = Informe(() => new drarolorVentasXLineas(Reporte, ""), "Ventas", Inicio, Fin);
            // INFP1 is netted of the note: 2 units and 226 of total, grouped under line LINEA INF.
            DataRow gaseosa = Fila(dt, "cod_producto", "INFP1");
            Assert.Equal("LINEA INF", gaseosa["Linea"]);
            Assert.Equal(2m, (decimal)gaseosa["Cantidad"]);
            Assert.Equal(226m, (decimal)gaseosa["TOTAL"]);
            Assert.Equal(50m, (decimal)Fila(dt, "cod_producto", "INFP2")["TOTAL"]);
        }

        [Fact]
        public void Ventas_por_dias_y_horas_lista_las_lineas_vendidas()
        {
            DataTable dt = Informe(() => new drarolorVentasXDiasHoras(Reporte, ""), "DataSet1", Inicio, Fin);
            Assert.Equal(3, dt.Rows.Count);
            // 395 is 345 plus 50, the line totals that the commission tests below also find for
            // INFP1 and INFP2.
            Assert.Equal(395m, Suma(dt, "total"));
        }

        [Fact]
        public void Ventas_por_dias_y_formas_de_pago_separa_ventas_y_propinas()
        {
            DataTable dt = Informe(() => new drarolorVentasXDiasFormasPagos(Reporte, ""), "DataSet1", Inicio, Fin);
            DataRow efectivo = Fila(dt, "codigo", "10");
            // Worked example: cash INF1 is 288. Its sales part is 288 - 10 = 278, and the tip of
            // 10 goes to ValorPropina. Credit code 03 totals 107.
            Assert.Equal(278m, (decimal)efectivo["TotalVentas"]);
            Assert.Equal(10m, (decimal)efectivo["ValorPropina"]);
            Assert.Equal(107m, (decimal)Fila(dt, "codigo", "03")["Total"]);
        }

        [Fact]
        public void Ventas_con_descuento_lista_solo_las_lineas_descontadas()
        {
            DataTable dt = Informe(() => new drarolorVentasXDescuentoXDias(Reporte, ""), "VentasProducto", Inicio, Fin);
            // Single fails unless exactly one line qualifies. Only INF2's line, 107 after a
            // discount of 12, carries a discount.
            DataRow linea = dt.Rows.Cast<DataRow>().Single();
            Assert.Equal("INF2", linea["Factura"]);
            Assert.Equal(107m, (decimal)linea["TOTAL"]);
            Assert.Equal(12m, (decimal)linea["DESCUENTO_total"]);
        }

        [Fact]
        public void Ventas_por_comision_aplica_el_porcentaje_del_vendedor()
        {
            DataTable dt = Informe(() => new drarolorVentasXComision(Reporte, ""), "VentasProducto", Inicio, Fin);
            DataRow gaseosa = Fila(dt, "cod_producto", "INFP1");
            // Worked example: INFP1's total here is 345, which is 226 plus the 119 of the note.
            // TotalComision is 34.5, 10% of 345, compared as a double to 6 decimal places.
            Assert.Equal(345m, (decimal)gaseosa["TOTAL"]);
            Assert.Equal(34.5, System.Convert.ToDouble(gaseosa["TotalComision"]), 6);
        }

        [Fact]
        public void Ventas_por_comision_detallado_da_la_comision_de_cada_factura()
        {
            DataTable dt = Informe(() => new drarolorVentasXComisionDetallado(Reporte, ""), "VentasProducto", Inicio, Fin);
            Assert.Equal(3, dt.Rows.Count);
            // Worked example: 34.5 on INFP1's 345 plus 5 on INFP2's 50 gives 39.5, spread over
            // three rows.
            Assert.Equal(39.5, dt.Rows.Cast<DataRow>().Sum(r => System.Convert.ToDouble(r["TotalComision"])), 6);
        }

        [Fact]
        public void Ventas_propinas_y_su_grafica_separan_la_propina_del_efectivo()
        {
            DataTable dt = Informe(() => new drarolorVentasPropinas(Reporte, ""), "Ventas", Inicio, Fin);
            DataRow efectivo = Fila(dt, "codigo", "10");
            Assert.Equal(278m, (decimal)efectivo["TotalVentas"]);
            Assert.Equal(10m, (decimal)efectivo["ValorPropina"]);
            // The same screen is reopened and its btnGrafica window is read. The chart grid must
            // also carry the cash tip of 10.
            DataTable grafica = Ver(() => new drarolorVentasPropinas(Reporte, ""), Inicio, Fin, "btnGrafica", f => Grilla(Ventana<drarolorGraficar>(), "grdDatos"));
            Assert.Equal(10m, (decimal)Fila(grafica, "codigo", "10")["ValorPropina"]);
        }

        [Fact]
        public void La_grafica_de_propinas_de_otra_empresa_lee_su_base()
        {
            // The path from Reglas.RutaBd.Archivo() makes the chart read through that .config,
            // which names the tests' database, so the same tip of 10 must appear.
            DataTable grafica = Ver(() => new drarolorVentasPropinas(Reporte, Reglas.RutaBd.Archivo()), Inicio, Fin, "btnGrafica", f => Grilla(Ventana<drarolorGraficar>(), "grdDatos"));
            Assert.Equal(10m, (decimal)Fila(grafica, "codigo", "10")["ValorPropina"]);
        }

        [Fact]
        public void Ventas_propinas_por_vendedor_y_su_grafica_dan_la_propina_de_cada_vendedor()
        {
            DataTable dt = Informe(() => new drarolorVentasPropinasVendedores(Reporte, ""), "Ventas", Inicio, Fin);
            // Vendor INFV's row totals 288 and carries the tip of 10.
            DataRow vendedor = Fila(dt, "vendedor", "INFV");
            Assert.Equal(10m, (decimal)vendedor["ValorPropina"]);
            Assert.Equal(288m, (decimal)vendedor["Total"]);
            DataTable grafica = Ver(() => new drarolorVentasPropinasVendedores(Reporte, ""), Inicio, Fin, "btnGrafica", f => Grilla(Ventana<drarolorGraficar>(), "grdDatos"));
            Assert.Equal(10m, (decimal)Fila(grafica, "vendedor", "INFV")["ValorPropina"]);
        }

        [Fact]
        public void Ventas_propinas_por_dias_da_la_propina_del_dia()
        {
            DataTable dt = Informe(() => new drarolorVentasPropinasXDias(Reporte, ""), "DataSet1", Inicio, Fin);
            Assert.Equal(10m, Suma(dt, "ValorPropina"));
            Assert.Equal(288m, (decimal)Fila(dt, "codigo", "10")["Total"]);
        }

        [Fact]
        public void Ventas_de_productos_por_vendedor_netea_las_notas()
        {
            DataTable dt = Informe(() => new drarolorVentasProductosVendedor(Reporte, ""), "Ventas", Inicio, Fin);
            DataRow gaseosa = Fila(dt, "cod_producto", "INFP1");
            Assert.Equal("VENDEDOR INF", gaseosa["Vendedor"]);
            Assert.Equal(226m, (decimal)gaseosa["TOTAL"]);
        }

        [Fact]
        public void Ventas_agrupadas_netea_las_notas_por_producto()
        {
            DataTable dt = Informe(() => new drarolorVentasProductosConsolidado(Reporte, ""), "VentasProducto", Inicio, Fin);
            Assert.Equal(2m, (decimal)Fila(dt, "cod_producto", "INFP1")["Cantidad"]);
            Assert.Equal(226m, (decimal)Fila(dt, "cod_producto", "INFP1")["TOTAL"]);
            Assert.Equal(50m, (decimal)Fila(dt, "cod_producto", "INFP2")["TOTAL"]);
        }

        [Fact]
        public void Ventas_agrupadas_por_empresas_resta_el_valor_de_las_notas_credito()
        {
            DataTable tabla = new DataTable();
            tabla.Columns.Add("rutabd");
            tabla.Rows.Add("");
            DataTable dt = Informe(() => new drarolorVentasProductosConsolidadoEmpresas(Reporte, tabla), "grdDetalle", Inicio, Fin, grilla: true);
            Assert.Equal(2m, (decimal)Fila(dt, "cod_producto", "INFP1")["Cantidad"]);
            Assert.Equal(226m, (decimal)Fila(dt, "cod_producto", "INFP1")["TOTAL"]);
        }

        [Fact]
        public void Ventas_agrupadas_por_empresas_sigue_con_las_demas_si_una_no_responde()
        {
            DataTable tabla = new DataTable();
            tabla.Columns.Add("rutabd");
            tabla.Rows.Add("no-existe.config");
            tabla.Rows.Add("");
            // The steps are written out instead of calling Informe, because Ver throws as soon as
            // an error window has been shown, and here one error from the missing .config row is
            // expected.
            DataTable dt = En(() =>
            {
                using (System.Windows.Forms.Form f = new drarolorVentasProductosConsolidadoEmpresas(Reporte, tabla))
                {
                    f.Show();
                    System.Windows.Forms.Application.DoEvents();
                    Campo<DevExpress.XtraEditors.DateEdit>(f, "dtmFechaInicio").DateTime = Inicio;
                    Campo<DevExpress.XtraEditors.DateEdit>(f, "dtmFechaFin").DateTime = Fin;
                    // Cleared after the dates are typed, so Errores holds only what the click
                    // raised.
                    Errores.Clear();
                    Campo<System.Windows.Forms.Button>(f, "btnConsultar").PerformClick();
                    System.Windows.Forms.Application.DoEvents();
                    // The grid is copied inside the using block, before the form is disposed.
                    return Grilla(f, "grdDetalle");
                }
            });
            // There is one error for the unreachable first row, and INFP1 still shows 226 from the
            // second row, so the screen went on after the failure.
            Assert.Single(Errores);
            Assert.Equal(226m, (decimal)Fila(dt, "cod_producto", "INFP1")["TOTAL"]);
        }

        [Fact]
        public void Costo_de_la_mercancia_vendida_da_venta_y_costo_del_dia()
        {
            DataTable dt = Informe(() => new drarolorCostoMercanciaVendidaXDia(Reporte, ""), "VentasProducto", Inicio, Fin);
            DataRow dia = dt.Rows.Cast<DataRow>().Single();
            // Single requires one day row: 276 of sales against a cost of 100.
            Assert.Equal(276m, (decimal)dia["Total"]);
            Assert.Equal(100m, (decimal)dia["CostoTotal"]);
        }

        [Fact]
        public void Un_usuario_sin_permiso_de_meses_anteriores_no_ve_el_informe()
        {
            drarolorLogin.IdUsuario = "admin";
            // With no dates and no button, Ver only shows the screen and reads what it displays on
            // opening. That is the baseline the refused query is compared with.
            DataTable alAbrir = Ver(() => new drarolorVentasXLineas(SinMesesAnteriores, ""), null, null, null, f => Fuente(f, "Ventas"));
            // The period one month back is the one SinMesesAnteriores refuses. Informe clears
            // Mensajes first, so the permission message found there comes from this query.
            DataTable dt = Informe(() => new drarolorVentasXLineas(SinMesesAnteriores, ""), "Ventas", Inicio.AddMonths(-1), Fin.AddMonths(-1));
            Assert.Contains(Mensajes, m => m.Contains("no tiene permiso"));
            // The refused period is not queried: the report keeps the day's sales it showed on opening.
            Assert.Equal(alAbrir.Rows.Count, dt.Rows.Count);
        }
    }
}
