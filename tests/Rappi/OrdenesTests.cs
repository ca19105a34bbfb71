/*
 * Tests the Rappi orders screen and the notification service against orders created through
 * Plataforma. Each test starts with Sesion, which opens the session, sets the till and warehouse
 * on drarolorLogin and sets the platform credentials. Abrir then opens the screen and focuses the
 * order's row, located by Fila. Actions mostly go through the screen's handlers called by name
 * with Pantalla.Llamar. Results are checked afterwards on the platform through Plataforma.Pedido
 * and in Ticket3, Ticket4, RappiPedidos and RappiPedidosItems.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using Newtonsoft.Json.Linq;
using SELRAZO.Formularios;
using SELRAZO.ReglasNegocio;
using SELRAZO.ReglasNegocios;
using SELRAZO.Tests.Reglas;
using Xunit;

namespace SELRAZO.Tests.Rappi
{
    /// <summary>
    /// The orders screen (drarolorOrdenesRappi) against the Rappi stand-in: orders placed on the
    /// platform are listed, taken (a ticket, its kitchen ticket and the platform's state) or
    /// rejected (with its reason).
    /// </summary>
    public class OrdenesTests
    {
        private static void Sesion()
        {
            Datos.Sesion("1");
            // The till and warehouse are static fields on drarolorLogin, set to 01 before any
            // screen is opened.
            drarolorLogin.IdCaja = "01";
            drarolorLogin.IdBodega = "01";
            Plataforma.Credenciales();
        }

        /// <summary>
        /// Scans the grid rows for the order and returns -1 when it is not listed. A row that is
        /// not an OrdenRappi gives null through as, and so never matches.
        /// </summary>
        private static int Fila(GridView vista, string orderId)
        {
            for (int i = 0; i < vista.RowCount; i++)
                if ((vista.GetRow(i) as OrdenRappi)?.OrderId == orderId)
                    return i;
            return -1;
        }

        /// <summary>Opens the orders screen, waits for the order in its grid and focuses it.</summary>
        private static drarolorOrdenesRappi Abrir(Pantalla pantalla, string orderId)
        {
            var ordenes = new drarolorOrdenesRappi();
            ordenes.Show();
            GridView vista = Pantalla.Campo<GridView>(ordenes, "vistaOrdenes");
            // The wait polls until the order has loaded into the grid. Fila is then called again
            // to focus the row it found.
            pantalla.Esperar(() => Fila(vista, orderId) >= 0, "la orden " + orderId + " en la grilla");
            vista.FocusedRowHandle = Fila(vista, orderId);
            return ordenes;
        }

        [Fact]
        public void Tomar_un_pedido_guarda_su_ticket_imprime_la_comanda_y_lo_toma_en_Rappi()
        {
            Sesion();
            // 2 units at 15,000 make the 30,000 asserted on the ticket.
            Plataforma.Producto("RAP1", 15000m);
            string orderId = Plataforma.NuevoPedido("RAP1", 15000m, 2, "Ana");

            Pantalla p = Pantalla.Ejecutar(pantalla =>
            {
                drarolorOrdenesRappi ordenes = Abrir(pantalla, orderId);
                // The accept handler is called directly, with null sender and arguments.
                Pantalla.Llamar(ordenes, "RepBtnAceptar_ButtonClick", null, null);
                pantalla.Esperar(() => pantalla.Mostro("Pedido Rappi Aceptado"), "el mensaje de pedido aceptado");
            }, Pantalla.Afirmativo);

            JObject pedido = Plataforma.Pedido(orderId);
            Assert.Equal("TAKEN", pedido["state"].ToString());
            // After the screen's take, the platform must show a cooking time of 25. The
            // already-taken tests rely on their 10 staying unchanged.
            Assert.Equal(25, pedido["cooking_time"].Value<int>());
            // The ticket is linked to the order through vale, and exactly one must exist.
            DataTable ticket = Datos.Tabla("select Numero, total, tipopedido from Ticket3 where vale=@p0", orderId);
            Assert.Equal(1, ticket.Rows.Count);
            Assert.Equal(30000m, Convert.ToDecimal(ticket.Rows[0]["total"]));
            string numero = ticket.Rows[0]["Numero"].ToString();
            DataTable lineas = Datos.Tabla("select IdReferencia, Cantidad, comandaenviada from Ticket4 where Numero=@p0", numero);
            Assert.Equal("RAP1", lineas.Rows[0]["IdReferencia"]);
            Assert.Equal(2m, Convert.ToDecimal(lineas.Rows[0]["Cantidad"]));
            // comandaenviada must be true on the line, so the kitchen ticket was sent.
            Assert.True(Convert.ToBoolean(lineas.Rows[0]["comandaenviada"]));
            Assert.Equal("Aceptado", Datos.Tabla("select Estado from RappiPedidos where OrderId=@p0", orderId).Rows[0][0]);
            // No dialog may begin with Error, even when every check above passed.
            Assert.DoesNotContain(p.Dialogos, d => d.StartsWith("Error"));
        }

        [Fact]
        public void Rechazar_un_pedido_lo_rechaza_en_Rappi_con_el_motivo_elegido_y_no_deja_ticket()
        {
            Sesion();
            Plataforma.Producto("RAP2", 9000m);
            string orderId = Plataforma.NuevoPedido("RAP2", 9000m, 1, "Luis");

            Pantalla p = Pantalla.Ejecutar(pantalla =>
            {
                drarolorOrdenesRappi ordenes = Abrir(pantalla, orderId);
                Pantalla.Llamar(ordenes, "RepBtnRechazar_ButtonClick", null, null);
                pantalla.Esperar(() => pantalla.Mostro("Orden Rechazada"), "el mensaje de orden rechazada");
            }, Pantalla.Afirmativo);

            JObject pedido = Plataforma.Pedido(orderId);
            Assert.Equal("REJECTED", pedido["state"].ToString());
            // The platform must hold the rejection with this reason, and the confirmation dialog
            // asserted below must have been shown.
            Assert.Equal("The order has invalid items", pedido["reason"].ToString());
            Assert.Equal("Rechazado", Datos.Tabla("select Estado from RappiPedidos where OrderId=@p0", orderId).Rows[0][0]);
            // A rejected order leaves no ticket.
            Assert.Equal(0, Datos.Tabla("select Numero from Ticket3 where vale=@p0", orderId).Rows.Count);
            Assert.True(p.Mostro("Confirmar rechazo"));
        }

        [Fact]
        public void Un_pedido_que_Rappi_ya_no_deja_tomar_sigue_pendiente_y_se_pide_verificarlo()
        {
            Sesion();
            Plataforma.Producto("RAP6", 7000m);
            string orderId = Plataforma.NuevoPedido("RAP6", 7000m, 1, "Eva");

            Pantalla p = Pantalla.Ejecutar(pantalla =>
            {
                drarolorOrdenesRappi ordenes = Abrir(pantalla, orderId);
                // Another device takes the order on the platform while the screen shows it.
                Assert.True(System.Threading.Tasks.Task.Run(() => new clsRappiApi().AceptarOrdenAsync(orderId, 10)).Result);
                // The take above runs on a pool thread and is waited for with Result, so its await
                // does not need the form's thread. The local row is then put back to Pendiente, so
                // the screen still tries to take the order.
                Datos.Ejecutar("update RappiPedidos set Estado='Pendiente' where OrderId=@p0", orderId);
                Pantalla.Llamar(ordenes, "RepBtnAceptar_ButtonClick", null, null);
                pantalla.Esperar(() => pantalla.Mostro("Advertencia - Verificar Estado"), "el aviso de verificar el estado");
            }, Pantalla.Afirmativo);

            // The cooking time stays at the other device's 10, so the screen's take was refused.
            Assert.Equal(10, Plataforma.Pedido(orderId)["cooking_time"].Value<int>());
            Assert.Equal("Pendiente", Datos.Tabla("select Estado from RappiPedidos where OrderId=@p0", orderId).Rows[0][0]);
            Assert.False(p.Mostro("Pedido Rappi Aceptado"));
        }

        /// <summary>Taking again an order that Rappi did not confirm reuses its ticket.</summary>
        [Fact]
        public void Tomar_otra_vez_un_pedido_que_Rappi_no_confirmo_no_repite_su_ticket()
        {
            Sesion();
            Plataforma.Producto("RAP7", 6000m);
            string orderId = Plataforma.NuevoPedido("RAP7", 6000m, 1, "Rita");

            Pantalla.Ejecutar(pantalla =>
            {
                drarolorOrdenesRappi ordenes = Abrir(pantalla, orderId);
                Assert.True(System.Threading.Tasks.Task.Run(() => new clsRappiApi().AceptarOrdenAsync(orderId, 10)).Result);
                Datos.Ejecutar("update RappiPedidos set Estado='Pendiente' where OrderId=@p0", orderId);
                // Two attempts are made. Each waits until the warning count reaches its own
                // number, so the second click is not satisfied by the first warning.
                for (int vez = 1; vez <= 2; vez++)
                {
                    Pantalla.Llamar(ordenes, "RepBtnAceptar_ButtonClick", null, null);
                    pantalla.Esperar(() => pantalla.Dialogos.Count(d => d.Contains("Advertencia - Verificar Estado")) == vez, "el aviso de verificar el estado");
                }
            }, Pantalla.Afirmativo);

            // Both attempts together leave a single ticket for the order.
            Assert.Equal(1, Datos.Tabla("select Numero from Ticket3 where vale=@p0", orderId).Rows.Count);
        }

        /// <summary>With auto-acceptance on, a refresh takes the new orders and leaves alone those already taken.</summary>
        [Fact]
        public void La_aceptacion_automatica_no_vuelve_a_tomar_un_pedido_ya_tomado()
        {
            Sesion();
            Plataforma.Producto("RAP8", 8000m);
            string tomado = Plataforma.NuevoPedido("RAP8", 8000m, 1, "Olga");
            Assert.True(System.Threading.Tasks.Task.Run(() => new clsRappiApi().AceptarOrdenAsync(tomado, 10)).Result);
            string nuevo = Plataforma.NuevoPedido("RAP8", 8000m, 1, "Pia");
            // Console output is captured and Console.Out is restored in finally, even if the run
            // fails. The assertion searches this output for the take path of the order taken
            // beforehand.
            var consola = new System.IO.StringWriter();
            System.IO.TextWriter anterior = Console.Out;
            Console.SetOut(consola);
            try
            {
                Pantalla.Ejecutar(pantalla =>
                {
                    drarolorOrdenesRappi ordenes = Abrir(pantalla, nuevo);
                    // Auto-acceptance is switched on before the refresh, so the refresh itself
                    // takes the new order.
                    Pantalla.Campo<DevExpress.XtraEditors.CheckEdit>(ordenes, "chkAutoAceptacion").Checked = true;
                    Pantalla.Campo<DevExpress.XtraEditors.SimpleButton>(ordenes, "btnRefrescar").PerformClick();
                    pantalla.Esperar(() => Plataforma.Pedido(nuevo)["state"].ToString() == "TAKEN", "la toma automática del pedido nuevo");
                    // Asentar(2000) keeps the run going after the new order is taken, leaving room
                    // for any take of the old order to show in the output.
                    pantalla.Asentar(2000);
                }, Pantalla.Afirmativo);
            }
            finally
            {
                Console.SetOut(anterior);
            }

            Assert.DoesNotContain("/orders/" + tomado + "/take/", consola.ToString());
        }

        [Fact]
        public void La_pantalla_cuenta_los_pedidos_pendientes()
        {
            Sesion();
            Plataforma.Producto("RAP9", 5000m);
            string orderId = Plataforma.NuevoPedido("RAP9", 5000m, 1, "Nora");
            string texto = null;
            Control estadisticas = null;

            Pantalla.Ejecutar(pantalla =>
            {
                drarolorOrdenesRappi ordenes = Abrir(pantalla, orderId);
                // The pending-count text is read while the new order is on screen.
                texto = Pantalla.Campo<DevExpress.XtraEditors.LabelControl>(ordenes, "lblTotalPendientes").Text;
                // Each refresh replaces the statistics label: the one it replaces is released.
                Control panel = Pantalla.Campo<Control>(ordenes, "panelInferior");
                estadisticas = panel.Controls[0];
                // ActualizarEstadisticas is called by name; afterwards the panel's first control
                // must be a different object.
                Pantalla.Llamar(ordenes, "ActualizarEstadisticas");
                Assert.NotSame(estadisticas, panel.Controls[0]);
            }, Pantalla.Afirmativo);

            // At least the new order is pending, so the label cannot read "Pendientes: 0".
            Assert.NotEqual("Pendientes: 0", texto);
            // The label that was replaced must be disposed.
            Assert.True(estadisticas.IsDisposed);
        }

        [Fact]
        public void Un_pedido_nuevo_se_guarda_y_se_avisa_y_el_aviso_abre_su_detalle()
        {
            Sesion();
            Plataforma.Producto("RAP3", 12000m);
            // The setting is deleted, then inserted, so exactly one rappihabilitado row holds 1.
            Datos.Ejecutar("delete from Configuracion where Definicion='rappihabilitado'");
            Datos.Ejecutar("insert into Configuracion(Definicion, Valor) values('rappihabilitado', '1')");
            // This order exists before the service starts. Waiting for its row below separates it
            // from the new order placed afterwards.
            string anterior = Plataforma.NuevoPedido("RAP3", 12000m, 1, "Previo");
            string nuevo = null;
            drarolorRappiAlerta alerta = null;

            Pantalla p = Pantalla.Ejecutar(pantalla =>
            {
                // The wait after the start holds until the earlier order has been stored in
                // RappiPedidos.
                RappiNotificationManager.Instance.IniciarServicio();
                pantalla.Esperar(() => Datos.Tabla("select Id from RappiPedidos where OrderId=@p0", anterior).Rows.Count == 1, "las órdenes que ya había");
                nuevo = Plataforma.NuevoPedido("RAP3", 12000m, 3, "Marta");
                // The query is started by hand rather than left to the timer, and it runs to
                // completion before the alert is looked for.
                var consulta = RappiNotificationManager.Instance.ConsultarOrdenesPendientes();
                pantalla.Esperar(() => consulta.IsCompleted, "la consulta de órdenes nuevas");
                // SingleOrDefault gives null when no alert is open and throws if several are, so
                // exactly one must be open.
                alerta = Application.OpenForms.Cast<Form>().OfType<drarolorRappiAlerta>().SingleOrDefault();
                Assert.NotNull(alerta);
                Assert.Contains(nuevo, Pantalla.Texto(alerta));
                Pantalla.Campo<DevExpress.XtraEditors.SimpleButton>(alerta, "btnVerDetalle").PerformClick();
                pantalla.Esperar(() => pantalla.Mostro("Detalles de la Orden Rappi"), "el detalle de la orden");
            }, Pantalla.Afirmativo);
            // Once started, the service polls for the rest of the run: stopped here, so that no alert of
            // a later test's order opens over another test's screens.
            Miembros.Campo<Timer>(RappiNotificationManager.Instance, "tmrConsultaOrdenes").Stop();
            // The setting is removed again after the timer is stopped.
            Datos.Ejecutar("delete from Configuracion where Definicion='rappihabilitado'");

            // The detail dialog must name the customer. The item row keeps SKU RAP3 and 3 units,
            // and the order stays Pendiente because nobody took it.
            Assert.Contains("Marta", p.Dialogos.Single(d => d.StartsWith("Detalles de la Orden Rappi")));
            DataTable items = Datos.Tabla("select Sku, Cantidad, PrecioUnitario from RappiPedidosItems where OrderId=@p0", nuevo);
            Assert.Equal("RAP3", items.Rows[0]["Sku"]);
            Assert.Equal(3m, Convert.ToDecimal(items.Rows[0]["Cantidad"]));
            Assert.Equal("Pendiente", Datos.Tabla("select Estado from RappiPedidos where OrderId=@p0", nuevo).Rows[0][0]);
        }
    }
}
