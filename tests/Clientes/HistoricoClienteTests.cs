/*
 * Checks that the customer history screen, opened for one customer, lists only that customer's
 * documents of the type picked in its filter. A second customer gets an invoice for the same
 * article, so a leak across customers would show up as an extra row. The same grid is read again
 * after each filter change.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using SELRAZO.Formularios;
using SELRAZO.Tests.Reglas;
using Xunit;

namespace SELRAZO.Tests.Clientes
{
    public class HistoricoClienteTests
    {
        [Fact]
        public void HistoricoMuestraLosDocumentosDelClientePorTipo()
        {
            Pantalla.Ingresar();
            DatosClientes.Cliente("960001");
            DatosClientes.Articulo("HIA1");
            string factura = DatosClientes.FacturaCredito("960001", "HIA1");
            // PedidosTests.Pedido takes a real order through the orders screen, so the history has
            // one invoice and one order to tell apart.
            string pedido = PedidosTests.Pedido("960001", "HIA1", 1);
            DatosClientes.Cliente("960002");
            // This invoice belongs to 960002 and must not appear in the history of 960001.
            DatosClientes.FacturaCredito("960002", "HIA1");

            using (drarolorHistoricoCliente frm = new drarolorHistoricoCliente("960001"))
            {
                Pantalla.Abrir(frm);
                ComboBox tipo = Pantalla.Control<ComboBox>(frm, "cmbIdFiltro");
                GridControl grid = Pantalla.Control<GridControl>(frm, "grdDetalle");

                tipo.SelectedValue = 4; // Facturas
                // Assigning SelectedValue in code does not raise SelectionChangeCommitted, so the
                // handler that reloads the grid is called here.
                Pantalla.SinErrores(() => Pantalla.Evento(frm, "cmbIdFiltro_SelectionChangeCommitted"));
                DataTable facturas = DatosClientes.Tabla(grid);
                Assert.Single(facturas.Rows);
                Assert.Equal(factura, facturas.Rows[0]["Numero"]);
                // The invoice's value in the history is its full total of 238.
                Assert.Equal(238m, Convert.ToDecimal(facturas.Rows[0]["Valor"]));

                tipo.SelectedValue = 1; // Pedidos
                Pantalla.SinErrores(() => Pantalla.Evento(frm, "cmbIdFiltro_SelectionChangeCommitted"));
                DataTable pedidos = DatosClientes.Tabla(grid);
                Assert.Single(pedidos.Rows);
                Assert.Equal(pedido, pedidos.Rows[0]["Numero"]);
            }
        }
    }
}
