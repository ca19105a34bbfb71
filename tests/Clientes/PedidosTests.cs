/*
 * Covers customer orders. Pedido takes an order through the orders screen and is also used by the
 * history tests. Domicilio saves a home-delivery ticket directly through
 * clsFacturacion.GuardarTicket, without any screen. The tests check the stored order, its pending
 * balance, a decimal quantity under a comma culture, the order list by type, and invoicing from
 * that list. Pedido's optional callback runs on the still-open form after saving, so later actions
 * see the saved order.
 */
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using SELRAZO.Formularios;
using SELRAZO.ReglasNegocio;
using SELRAZO.Tests.Reglas;
using Xunit;

namespace SELRAZO.Tests.Clientes
{
    public class PedidosTests
    {
        public PedidosTests()
        {
            Pantalla.Ingresar();
        }

        /// <summary>A customer order of `cantidad` units taken on the orders screen.</summary>
        public static string Pedido(string nit, string articulo, decimal cantidad, Action<drarolorPedidosClientes> luego = null)
        {
            using (drarolorPedidosClientes frm = new drarolorPedidosClientes())
            {
                Pantalla.Abrir(frm);
                // The first numbering is picked, and its handler is raised by hand because
                // assigning SelectedIndex does not fire SelectionChangeCommitted.
                Pantalla.Control<ComboBox>(frm, "cmbConsecutivo").SelectedIndex = 0;
                Pantalla.SinErrores(() => Pantalla.Evento(frm, "cmbConsecutivo_SelectionChangeCommitted"));
                Pantalla.SinErrores(() => Pantalla.Clic(frm, "bbNuevo"));
                Pantalla.Control<ComboBox>(frm, "cmbIdBodega").SelectedValue = "01";
                Pantalla.Control<ComboBox>(frm, "cmbIdVendedor").SelectedValue = "01";
                Pantalla.SinErrores(() => Pantalla.Enter(frm, "txtIdCliente", nit));
                GridView vw = Pantalla.Control<GridView>(frm, "vwMateriales");
                // The article goes in as one wrapped step and the quantity as the next.
                // UpdateCurrentRow commits the row only once both are set.
                Pantalla.SinErrores(() => { vw.AddNewRow(); vw.SetRowCellValue(vw.FocusedRowHandle, "IdReferencia", articulo); });
                Pantalla.SinErrores(() => { vw.SetRowCellValue(vw.FocusedRowHandle, "Cantidad", cantidad); vw.UpdateCurrentRow(); });
                Pantalla.SinErrores(() => Pantalla.Clic(frm, "bbGuardar"));
                // The callback runs before the form is disposed, so it can still act on the order
                // just saved.
                luego?.Invoke(frm);
                return Pantalla.Texto(frm, "txtNumero");
            }
        }

        /// <summary>
        /// A home-delivery order of the article (100 before tax, 119 with its 19% VAT) saved as a
        /// ticket at the till, not yet invoiced, with a tip of `propina` percent (as much in pesos);
        /// returns its number.
        /// </summary>
        private static string Domicilio(string nit, string articulo, decimal propina)
        {
            // Venta builds the detail table from one line of the article, and an ID column is
            // added to that table before it is passed on.
            Venta venta = new Venta().Linea(articulo, 1, 119, 19);
            venta.Detalle.Columns.Add("ID", typeof(string));
            // propina is passed as the tip and is also summed into 119 + propina, so a tip of 10
            // makes that figure 129.
            return clsFacturacion.GuardarTicket("", "", false, "01", "", nit, "CLIENTE " + nit, "01", 0, 0, "", "01",
                venta.Detalle, DateTime.Today, DateTime.Now, DateTime.Now, "", 0, drarolorLogin.IdUsuario, "", propina, false,
                1, 100, 0, 19, 0, 119 + propina, 0, "", 0, 0, 0, 0, "", "", false, false, 1, propina, "DOMICILIO", "", "", "10", false, 0, 0, 0, "");
        }

        [Fact]
        public void PedidoTomadoQuedaPendienteDeEntregar()
        {
            DatosClientes.Cliente("940001");
            DatosClientes.Articulo("PEA1");

            string pedido = Pedido("940001", "PEA1", 5);

            Assert.StartsWith("P", pedido);
            Assert.Equal("940001", Datos.Tabla("select Nit from Pedidos1 where Numero=@p0", pedido).Rows[0]["Nit"]);
            // All 5 units ordered are stored on the order's line.
            Assert.Equal(5m, Datos.Numero("select Cantidad from Pedidos2 where Numero=@p0", pedido));
            // The pending balances the delivery notes and invoices bring in list it.
            DataTable pendientes = null;
            // Opened in its Pedidos mode, the balances form lists this customer's orders that
            // still have units pending, and all 5 are still there.
            using (drarolorFacturacionSaldos saldos = new drarolorFacturacionSaldos("940001", drarolorFacturacionSaldos.SaldosDe.Pedidos))
            {
                Pantalla.Abrir(saldos);
                pendientes = DatosClientes.Tabla(Pantalla.Control<GridControl>(saldos, "grdSaldos"));
                Assert.Single(pendientes.Rows);
                Assert.Equal(pedido, pendientes.Rows[0]["numero"]);
                Assert.Equal(5m, Convert.ToDecimal(pendientes.Rows[0]["Saldo"]));
            }
        }

        [Fact]
        public void PedidoConCantidadDecimalEnComaQuedaPendienteConSuCantidad()
        {
            DatosClientes.Cliente("940004");
            DatosClientes.Articulo("PEA4");
            // The current culture is saved so that finally can restore it even if the order fails,
            // which keeps other tests on this thread unaffected.
            CultureInfo cultura = Thread.CurrentThread.CurrentCulture;
            string pedido;
            try
            {
                // A machine whose culture writes decimals with a comma (2,5).
                Thread.CurrentThread.CurrentCulture = new CultureInfo("es-CO");
                pedido = Pedido("940004", "PEA4", 2.5m);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = cultura;
            }

            // Both the stored line and saldosPedidos must hold 2.5, not a value misread from text
            // written with a comma.
            Assert.Equal(2.5m, Datos.Numero("select Cantidad from Pedidos2 where Numero=@p0", pedido));
            Assert.Equal(2.5m, Datos.Numero("select cantidad from saldosPedidos where numero=@p0", pedido));
        }

        [Fact]
        public void CrearPlantillaAbreLaFichaDeLaPlantilla()
        {
            DatosClientes.Cliente("940004");
            DatosClientes.Articulo("PEA4");

            bool abierta = false;
            Pedido("940004", "PEA4", 2, frm =>
            {
                // The template is made from the saved order while its form is still open.
                Pantalla.SinErrores(() => Pantalla.Evento(frm, "btnCrearPlantilla_Click"));
                // ToList copies the open forms first, because closing a form while enumerating
                // Application.OpenForms would change the collection.
                foreach (drarolorMaestroPlantillas plantilla in Application.OpenForms.OfType<drarolorMaestroPlantillas>().ToList())
                {
                    // Visible is read before Close, so if several template forms are open, the
                    // last one decides the result.
                    abierta = plantilla.Visible;
                    plantilla.Close();
                }
            });

            Assert.True(abierta);
        }

        [Fact]
        public void ListaDePedidosMuestraLosPendientesDeCadaTipo()
        {
            DatosClientes.Cliente("940002");
            DatosClientes.Articulo("PEA2");
            // An order for delivery taken at the home-delivery till, not yet invoiced.
            string ticket = Domicilio("940002", "PEA2", 0);

            using (drarolorListaPedidos frm = new drarolorListaPedidos("01", drarolorLogin.IdUsuario, "10", "01"))
            {
                // It opens on the home deliveries.
                Pantalla.Abrir(frm);
                // The ticket number is quoted inside the Select filter expression.
                DataRow[] fila = DatosClientes.Tabla(Pantalla.Control<GridControl>(frm, "grdPedidos")).Select("Numero='" + ticket + "'");
                Assert.Single(fila);
                Assert.Equal("940002", fila[0]["Nit"]);
                // The ticket's total of 119 is the article at 100 plus 19% tax, with no tip.
                Assert.Equal(119m, Convert.ToDecimal(fila[0]["Total"]));
                // After btnParallevar_Click changes the list, the home-delivery ticket must no
                // longer appear in it.
                Pantalla.SinErrores(() => Pantalla.Evento(frm, "btnParallevar_Click"));
                Assert.Empty(DatosClientes.Tabla(Pantalla.Control<GridControl>(frm, "grdPedidos")).Select("Numero='" + ticket + "'"));
            }
        }

        [Fact]
        public void FacturarPedidosConservaLaPropinaDelPedido()
        {
            SELRAZO.Tests.Pos.Pantalla.AbrirCaja();
            DatosClientes.Cliente("940003");
            DatosClientes.Articulo("PEA3");
            // A home-delivery order of 100 before tax with a 10% tip, not yet invoiced.
            string ticket = Domicilio("940003", "PEA3", 10);

            using (drarolorListaPedidos frm = new drarolorListaPedidos("01", drarolorLogin.IdUsuario, "10", "01"))
            {
                Pantalla.Abrir(frm);
                foreach (DataRow r in DatosClientes.Tabla(Pantalla.Control<GridControl>(frm, "grdPedidos")).Rows)
                    r["Activo"] = r["Numero"].ToString() == ticket;
                Pantalla.Control<DevExpress.XtraEditors.GridLookUpEdit>(frm, "cmbVendedores").EditValue = "01";
                Pantalla.SinErrores(() => Pantalla.Evento(frm, "btnFacturarPedidos_Click"));
            }

            // The invoice is found by the ticket it came from, and there must be exactly one.
            DataTable factura = Datos.Tabla("select propina, valorpropina from Facturas1 where numeroticket=@p0", ticket);
            Assert.Single(factura.Rows);
            // The tip keeps both its 10 percent and its value of 10, which is 10% of the 100
            // before tax.
            Assert.Equal(10m, Convert.ToDecimal(factura.Rows[0]["propina"]));
            Assert.Equal(10m, Convert.ToDecimal(factura.Rows[0]["valorpropina"]));
        }
    }
}
