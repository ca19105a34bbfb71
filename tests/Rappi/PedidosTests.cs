/*
 * Drives the orders window drarolorFacturasRappi against the platform at Plataforma.Url. Each test
 * places an order there, turns it into a ticket with clsFacturacion and accepts it through
 * clsRappiApi. It then runs the window inside Pantalla.Ejecutar, calling its handlers directly,
 * and checks what the platform, the ticket tables and the window's CodigoRetornado hold. Enfocar
 * waits for the ticket's row to be listed and focuses it before any handler is called. Every modal
 * window is answered with Pantalla.Afirmativo, and the answered ones are what Mostro and Dialogos
 * inspect.
 */
using System;
using System.Data;
using System.Linq;
using DevExpress.XtraGrid.Views.Grid;
using Newtonsoft.Json.Linq;
using SELRAZO.Formularios;
using SELRAZO.ReglasNegocio;
using SELRAZO.Tests.Reglas;
using Xunit;

namespace SELRAZO.Tests.Rappi
{
    /// <summary>
    /// The taken Rappi orders in the POS's orders window (drarolorFacturasRappi): marked ready for
    /// the courier on the platform, and handed to the POS to invoice.
    /// </summary>
    public class PedidosTests
    {
        /// <summary>An order taken by the store: its ticket (as the orders screen saves it) and the platform's state.</summary>
        private static string PedidoTomado(string sku, string nombre)
        {
            // Session, till, warehouse, credentials and product are all reset on each call, so one
            // test can take several orders in a row, as the invoicing test does with two.
            Datos.Sesion("1");
            drarolorLogin.IdCaja = "01";
            drarolorLogin.IdBodega = "01";
            Plataforma.Credenciales();
            // The product is saved at 11000, the same price the order is placed at, with quantity
            // 1.
            Plataforma.Producto(sku, 11000m);
            string orderId = Plataforma.NuevoPedido(sku, 11000m, 1, nombre);
            // The order is read back as the platform keeps it, and its "order" node is turned into
            // a ticket; the number returned is dropped here, because Ticket finds it later by the
            // order id stored in vale.
            clsFacturacion.ProcesarOrdenRappiATicket(Plataforma.Pedido(orderId)["order"], "01", "222222222222");
            // .Result blocks on the acceptance before Pantalla.Ejecutar has set its context; the
            // call must report true.
            Assert.True(new clsRappiApi().AceptarOrdenAsync(orderId, 15).Result);
            return orderId;
        }

        private static string Ticket(string orderId)
        {
            // Rows[0] needs the order to have produced a ticket; with no row the indexer throws.
            return Datos.Tabla("select Numero from Ticket3 where vale=@p0", orderId).Rows[0][0].ToString();
        }

        private static void Enfocar(Pantalla pantalla, drarolorFacturasRappi pedidos, string numero)
        {
            // The grid view comes from the form's private field, and its rows may fill in after
            // Show, so RowCount is polled until this Numero appears (Esperar gives up after 30 s).
            GridView vista = Pantalla.Campo<GridView>(pedidos, "vwPedidos");
            pantalla.Esperar(() => Enumerable.Range(0, vista.RowCount).Any(i => vista.GetDataRow(i)["Numero"].ToString() == numero), "el pedido en la lista");
            // The first row holding the number gets the focus, as a click on it would.
            vista.FocusedRowHandle = Enumerable.Range(0, vista.RowCount).First(i => vista.GetDataRow(i)["Numero"].ToString() == numero);
        }

        [Fact]
        public void Marcar_un_pedido_listo_lo_deja_listo_para_recoger_en_Rappi()
        {
            string orderId = PedidoTomado("RAP4", "Pedro");
            string numero = Ticket(orderId);

            Pantalla p = Pantalla.Ejecutar(pantalla =>
            {
                var pedidos = new drarolorFacturasRappi();
                pedidos.Show();
                Enfocar(pantalla, pedidos, numero);
                // The handler is called with a null sender and empty args, and its outcome is seen
                // only through the dialog it shows, so the test waits for one containing "Éxito".
                Pantalla.Llamar(pedidos, "BtnListo_Click", null, EventArgs.Empty);
                pantalla.Esperar(() => pantalla.Mostro("Éxito"), "el mensaje de pedido listo");
            }, Pantalla.Afirmativo);

            JObject pedido = Plataforma.Pedido(orderId);
            // The platform must hold READY_FOR_PICKUP, and ready_for_pick_up must be the last
            // event it recorded for the order.
            Assert.Equal("READY_FOR_PICKUP", pedido["state"].ToString());
            Assert.Equal("ready_for_pick_up", pedido["events"].Last["event"].ToString());
            // Single: exactly one answered dialog starts with "Éxito", and that dialog names the
            // ticket number.
            Assert.Contains(numero, p.Dialogos.Single(d => d.StartsWith("Éxito")));
        }

        [Fact]
        public void Mientras_se_marca_listo_otro_clic_no_entrega_el_pedido_al_POS()
        {
            string orderId = PedidoTomado("RAP10", "Ana");
            string numero = Ticket(orderId);
            string retornado = null;

            Pantalla.Ejecutar(pantalla =>
            {
                var pedidos = new drarolorFacturasRappi();
                pedidos.Show();
                Enfocar(pantalla, pedidos, numero);
                Pantalla.Llamar(pedidos, "BtnListo_Click", null, EventArgs.Empty);
                // The ready request is still awaited: its reply is handled when the screen pumps again.
                Pantalla.Llamar(pedidos, "BtnListo_Click", null, EventArgs.Empty);
                // Two list clicks arrive while the ready request is still pending, before anything
                // pumps its reply.
                Pantalla.Llamar(pedidos, "DrarolorListaPedidos_Click", null, EventArgs.Empty);
                Pantalla.Llamar(pedidos, "DrarolorListaPedidos_Click", null, EventArgs.Empty);
                // Read right after the clicks, before Esperar pumps, so it shows the window's
                // state while the ready request is still outstanding.
                retornado = pedidos.CodigoRetornado;
                pantalla.Esperar(() => pantalla.Mostro("Éxito"), "el mensaje de pedido listo");
            }, Pantalla.Afirmativo);

            // The test expects an empty string, not null: neither click handed the ticket to the
            // POS.
            Assert.Equal("", retornado);
            Assert.Equal("READY_FOR_PICKUP", Plataforma.Pedido(orderId)["state"].ToString());
        }

        [Fact]
        public void Un_pedido_de_un_producto_que_no_esta_en_el_catalogo_guarda_su_linea()
        {
            Datos.Sesion("1");
            drarolorLogin.IdCaja = "01";
            drarolorLogin.IdBodega = "01";
            Plataforma.Credenciales();
            // Deleting the reference first leaves the SKU outside the catalogue.
            Datos.Ejecutar("delete from Referencias where IdReferencia='RAPLIBRE'");
            string orderId = Plataforma.NuevoPedido("RAPLIBRE", 9000m, 2, "Lina");

            // No acceptance and no window here: the ticket is built straight from the order, and
            // its number is returned.
            string numero = clsFacturacion.ProcesarOrdenRappiATicket(Plataforma.Pedido(orderId)["order"], "01", "222222222222");

            // Single: the one item (RAPLIBRE, quantity 2 at 9000) must give exactly one detail
            // line, and that line keeps the SKU and the quantity.
            DataRow linea = clsFacturacion.SeleccionarDetalleRappi(numero).Rows.Cast<DataRow>().Single();
            Assert.Equal("RAPLIBRE", linea["IdReferencia"]);
            Assert.Equal(2m, Convert.ToDecimal(linea["Cantidad"]));
        }

        [Fact]
        public void Un_pedido_se_entrega_al_POS_para_facturarlo_y_uno_ya_facturado_no()
        {
            string orderId = PedidoTomado("RAP7", "Sara");
            string numero = Ticket(orderId);
            string facturado = Ticket(PedidoTomado("RAP8", "Tomas"));
            // The second order's ticket is marked invoiced directly in Ticket3 before any window
            // opens.
            Datos.Ejecutar("update Ticket3 set facturado=1 where Numero=@p0", facturado);
            string retornado = null;

            Pantalla p = Pantalla.Ejecutar(pantalla =>
            {
                var pedidos = new drarolorFacturasRappi();
                pedidos.Show();
                Enfocar(pantalla, pedidos, numero);
                // With the first order focused, the list click is expected to hand its ticket
                // number out through CodigoRetornado.
                Pantalla.Llamar(pedidos, "DrarolorListaPedidos_Click", null, EventArgs.Empty);
                retornado = pedidos.CodigoRetornado;
            }, Pantalla.Afirmativo);
            Assert.Equal(numero, retornado);
            // The ticket handed over must still resolve to its detail line with RAP7.
            DataTable detalle = clsFacturacion.SeleccionarDetalleRappi(retornado);
            Assert.Equal("RAP7", detalle.Rows[0]["IdReferencia"]);

            // The invoiced ticket is no longer listed, so the POS cannot take it twice.
            Pantalla.Ejecutar(pantalla =>
            {
                var pedidos = new drarolorFacturasRappi();
                pedidos.Show();
                // With no row to wait for, the window gets Asentar's default 500 ms to load before
                // the grid is checked.
                pantalla.Asentar();
                GridView vista = Pantalla.Campo<GridView>(pedidos, "vwPedidos");
                Assert.DoesNotContain(Enumerable.Range(0, vista.RowCount), i => vista.GetDataRow(i)["Numero"].ToString() == facturado);
            }, Pantalla.Afirmativo);
        }
    }
}
