/*
 * Checks the purchase, stock movement, transfer, production and recipe reports against the
 * documents Movimientos loads. Each test reads a report's data source or grid from the opened
 * form. Period reports are asked for Inicio..Fin, where the loaded documents fall, or for the
 * empty minute after it. Single-document reports take the document number instead. Expected
 * quantities and costs are traced from the inserted lines.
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
    /// <summary>The purchase, stock and production reports over Movimientos.</summary>
    [Collection("Informes")]
    public class InventarioTests
    {
        public InventarioTests() { Cargar(); }

        [Fact]
        public void Compras_generales_detalla_la_compra_con_su_iva()
        {
            DataTable detalle = Informe(() => new drarolorComprasGenerales(Reporte, ""), "Detallado", Inicio, Fin);
            DataRow linea = Fila(detalle, "numero", "INFC1");
            // INFC1 has one line of 10 GASEOSA at 59.50 with VAT: 500 before the 19% and 595 after
            // it.
            Assert.Equal(10m, (decimal)linea["Cantidad"]);
            Assert.Equal(500m, (decimal)linea["subtotal"]);
            Assert.Equal(595m, (decimal)linea["total"]);
            // No purchase falls in the minute after the period, so the detail is empty.
            Assert.Empty(Informe(() => new drarolorComprasGenerales(Reporte, ""), "Detallado", VacioInicio, VacioFin).Rows);
        }

        [Fact]
        public void Movimientos_consolidados_y_su_filtro_suman_cada_movimiento_por_producto()
        {
            DataTable dt = Informe(() => new drarolorInventarioMovimientosConsolidadoP(Reporte, ""), "DataSet1", Inicio, Fin);
            DataRow[] agua = dt.Select("Codigo = 'INFP2'");
            // AGUA comes in 4 through entry INFE1 and goes out 1 through exit INFS1.
            Assert.Equal(4m, System.Convert.ToDecimal(agua.Single(r => r["Tipo"].ToString() == "ENTRADAS BODEGA")["Cantidad"]));
            Assert.Equal(1m, System.Convert.ToDecimal(agua.Single(r => r["Tipo"].ToString() == "SALIDAS BODEGA")["Cantidad"]));
            DataRow[] gaseosa = dt.Select("Codigo = 'INFP1'");
            Assert.Equal(10m, System.Convert.ToDecimal(gaseosa.Single(r => r["Tipo"].ToString() == "COMPRAS PROVEEDOR")["Cantidad"]));
            // GASEOSA sales are INF1's 2 plus INF2's 1; the 5 on the voided INF3 are not counted.
            Assert.Equal(3m, System.Convert.ToDecimal(gaseosa.Single(r => r["Tipo"].ToString() == "FACTURAS VENTAS")["Cantidad"]));
            // The filter window that btnFiltrar opens must list as many rows as the report itself.
            DataTable filtro = Ver(() => new drarolorInventarioMovimientosConsolidadoP(Reporte, ""), Inicio, Fin, "btnFiltrar", f => Grilla(Ventana<drarolorFiltrar>(), "grdDatos"));
            Assert.Equal(dt.Rows.Count, filtro.Rows.Count);
        }

        [Fact]
        public void Movimiento_de_inventario_con_fin_a_medianoche_cubre_todo_el_dia()
        {
            // A day picked from the calendar for both ends: the sales of INF1 and INF4 fall later that day.
            DataTable dt = Informe(() => new drarolorInventarioVentas(Reporte, ""), "grdDetalle", Inicio.Date, Inicio.Date, true);
            // 3 is INF1's one AGUA plus INF4's two, so the end date must reach to the end of the
            // day, not stop at its midnight.
            Assert.Equal(3m, System.Convert.ToDecimal(Fila(dt, "Codigo", "INFP2")["Cantidad"]));
        }

        [Fact]
        public void Traslado_de_inventario_muestra_bodegas_y_lineas()
        {
            DataTable encabezado = null, lineas = null;
            Ver(() => new drarolorReporteTrasladoInventario("INFT1"), null, null, null, f =>
            {
                encabezado = Fuente(f, "DataSet2");
                lineas = Fuente(f, "DataSet1");
                return 0;
            });
            // The transfer goes from bodega 01 to INFB, whose description is BODEGA INF. Its
            // single line is 1 AGUA at 20.
            Assert.Equal("BODEGA INF", encabezado.Rows[0]["BodegaDestino"]);
            Assert.Equal(20m, (decimal)Fila(lineas, "IdReferencia", "INFP2")["Total"]);
        }

        [Fact]
        public void Orden_de_produccion_muestra_productos_y_materias_primas()
        {
            DataTable orden = null, productos = null, materias = null;
            Ver(() => new drarolorReporteProduccionCompuestos("INFP1"), null, null, null, f =>
            {
                orden = Fuente(f, "OrdenProduccion");
                productos = Fuente(f, "Productos");
                materias = Fuente(f, "MateriaPrima");
                return 0;
            });
            // The order was stored with estado 'P', which the report shows as EN PRODUCCION.
            Assert.Equal("EN PRODUCCION", orden.Rows[0]["estado"]);
            // Products: 3 COMBO at cost 80 give 240. Raw materials: 3 GASEOSA at 40 plus 6 AGUA at
            // 20 also give 240.
            Assert.Equal(240m, Suma(productos, "totalcosto"));
            Assert.Equal(240m, Suma(materias, "totalcosto"));
        }

        [Fact]
        public void Informe_de_recetas_lista_los_componentes_de_cada_compuesto()
        {
            DataTable dt = Ver(() => new drarolorInformeRecetas(), null, null, null, f => Fuente(f, "Recetas"));
            DataRow[] combo = dt.Select("IdReferencia = 'INFK1'");
            // COMBO is 1 GASEOSA and 2 AGUA, and its cost 80 is 1×40 + 2×20.
            Assert.Equal(2m, System.Convert.ToDecimal(combo.Single(r => r["IdReceta"].ToString() == "INFP2")["Cantidad"]));
            Assert.Equal(80m, combo.Sum(r => System.Convert.ToDecimal(r["CostoTotal"])));
        }
    }
}
