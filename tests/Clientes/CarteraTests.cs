/*
 * Checks the customer balance reports against credit invoices entered through DatosClientes and
 * then adjusted with SQL on their CxC rows. Consultar opens a report screen. When the screen is
 * the ages report, it also sets a date range and runs the query. It then hands back the DataTable
 * bound to the report's "cxc" data source, which Datos finds by name. The chart tests instead
 * click btnGrafica_Click and read the grid of the drarolorGraficar form that opens.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Microsoft.Reporting.WinForms;
using SELRAZO.Tests.Reglas;
using Xunit;

namespace SELRAZO.Tests.Clientes
{
    public class CarteraTests
    {
        static DataTable Datos(Form frm, string fuente)
        {
            // Scans the viewer's local report data sources for the requested name and returns the
            // table bound to it.
            foreach (ReportDataSource ds in Pantalla.Control<ReportViewer>(frm, "reportViewer1").LocalReport.DataSources)
                if (ds.Name == fuente) return (DataTable)ds.Value;
            // A name that matches nothing gives null, so a later Rows access throws instead of
            // failing an assertion.
            return null;
        }

        /// <summary>The report of the customer; the ages report from the start of the day.</summary>
        static DataTable Consultar(Form frm)
        {
            Pantalla.Abrir(frm);
            // Only the ages screen needs a date range and the consult click; the other screens are
            // read as soon as they are shown.
            if (frm is SELRAZO.drarolorCxCEdades)
            {
                Pantalla.Control<DateEdit>(frm, "dtmFechaInicio").DateTime = DateTime.Today;
                Pantalla.Control<DateEdit>(frm, "dtmFechaFin").DateTime = DateTime.Today.AddDays(1);
                // SinErrores fails the test if the click brings up the frmErrores dialog.
                Pantalla.SinErrores(() => Pantalla.Evento(frm, "btnConsultar_Click"));
            }
            return Datos(frm, "cxc");
        }

        [Fact]
        public void CarteraPorEdadesYPendienteMuestranLoQueDebeElCliente()
        {
            Pantalla.Ingresar();
            DatosClientes.Cliente("980001");
            DatosClientes.Articulo("CXA1");
            string debe = DatosClientes.FacturaCredito("980001", "CXA1");
            string pagada = DatosClientes.FacturaCredito("980001", "CXA1");
            // Each invoice owes 238 (2 units of 119 with IVA). Crediting 100 leaves 138 pending on
            // debe, and crediting 238 leaves pagada at zero.
            SELRAZO.Tests.Reglas.Datos.Ejecutar("update CxC set Creditos=100 where Numero=@p0", debe);
            SELRAZO.Tests.Reglas.Datos.Ejecutar("update CxC set Creditos=238 where Numero=@p0", pagada);

            using (SELRAZO.drarolorCxCEdades frm = new SELRAZO.drarolorCxCEdades("CxC por edades", "980001", ""))
            {
                DataTable edades = Consultar(frm);
                // The ages report lists both invoices, the settled one included, and each is
                // picked out by its numero column.
                Assert.Equal(2, edades.Rows.Count);
                DataRow fila = edades.Select("numero='" + debe + "'")[0];
                Assert.Equal(138m, Convert.ToDecimal(fila["DeudaPendiente"]));
                Assert.Equal("PENDIENTE", fila["EstadoFactura"]);
                Assert.Equal("0-30 DÍAS", fila["EdadFactura"]);
                // The invoice credited its full 238 is marked COBRADA rather than dropped from
                // this report.
                Assert.Equal("COBRADA", edades.Select("numero='" + pagada + "'")[0]["EstadoFactura"]);
            }
            using (SELRAZO.drarolorCxC frm = new SELRAZO.drarolorCxC("CxC", "980001", ""))
            {
                DataTable cartera = Consultar(frm);
                // The CxC screen returns a single row, debe, with its 138 pending; pagada does not
                // appear.
                Assert.Single(cartera.Rows);
                Assert.Equal(debe, cartera.Rows[0]["numero"]);
                Assert.Equal(138m, Convert.ToDecimal(cartera.Rows[0]["DeudaPendiente"]));
            }
            using (SELRAZO.drarolorCxCHistorico frm = new SELRAZO.drarolorCxCHistorico("CxC historico", "980001", ""))
            {
                DataTable historico = Consultar(frm);
                // The history screen also returns only debe, and its Abonado shows the 100
                // credited by the update above.
                Assert.Single(historico.Rows);
                Assert.Equal(debe, historico.Rows[0]["numero"]);
                Assert.Equal(100m, Convert.ToDecimal(historico.Rows[0]["Abonado"]));
            }
        }

        /// <summary>A debt with no invoice behind it (an opening balance) is charted with an invoice value of 0.</summary>
        [Fact]
        public void LaGraficaDelHistoricoMuestraLaDeudaSinFactura()
        {
            Pantalla.Ingresar();
            DatosClientes.Cliente("980003");
            // An opening-balance row: SaldoInicial 500 with no Debitos, Creditos or invoice behind
            // it.
            SELRAZO.Tests.Reglas.Datos.Ejecutar("insert into CxC(Numero, Mes, Nit, Anulado, Fecha, Vencimiento, SaldoInicial) values('CXH980003', '202501', '980003', 0, @p0, @p0, 500)", DateTime.Today);

            using (SELRAZO.drarolorCxCHistorico frm = new SELRAZO.drarolorCxCHistorico("CxC historico", "980003", ""))
            {
                Pantalla.Abrir(frm);
                Pantalla.SinErrores(() => Pantalla.Evento(frm, "btnGrafica_Click"));
                // Single requires exactly one chart form open. Disposing it in the using keeps a
                // later test from finding this one too.
                using (SELRAZO.drarolorGraficar grafica = Application.OpenForms.OfType<SELRAZO.drarolorGraficar>().Single())
                {
                    // The chart's grid table must hold one row: invoice value 0 and pending debt
                    // equal to the 500 opening balance.
                    DataRow fila = (DataRow)Assert.Single(DatosClientes.Tabla(Pantalla.Control<DevExpress.XtraGrid.GridControl>(grafica, "grdDatos")).Rows);
                    Assert.Equal(0m, Convert.ToDecimal(fila["ValorFactura"]));
                    Assert.Equal(500m, Convert.ToDecimal(fila["DeudaPendiente"]));
                }
            }
        }

        /// <summary>The history of another company reads the database of its configuration file.</summary>
        [Fact]
        public void HistoricoDeOtraEmpresaYSuGraficaLeenSuBase()
        {
            Pantalla.Ingresar();
            DatosClientes.Cliente("980002");
            DatosClientes.Articulo("CXA2");
            string debe = DatosClientes.FacturaCredito("980002", "CXA2");

            // The third constructor argument is empty in the other tests; here it carries the path
            // from RutaBd.Archivo. Both the report and its chart must still find the one invoice.
            using (SELRAZO.drarolorCxCHistorico frm = new SELRAZO.drarolorCxCHistorico("CxC historico", "980002", RutaBd.Archivo()))
            {
                Assert.Equal(debe, ((DataRow)Assert.Single(Consultar(frm).Rows))["numero"]);
                Pantalla.SinErrores(() => Pantalla.Evento(frm, "btnGrafica_Click"));
                using (SELRAZO.drarolorGraficar grafica = Application.OpenForms.OfType<SELRAZO.drarolorGraficar>().Single())
                    Assert.Equal(debe, ((DataRow)Assert.Single(DatosClientes.Tabla(Pantalla.Control<DevExpress.XtraGrid.GridControl>(grafica, "grdDatos")).Rows))["numero"]);
            }
        }
    }
}
