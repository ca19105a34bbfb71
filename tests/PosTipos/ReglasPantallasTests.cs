/*
 * xUnit tests that open the sales screens of several terminal types and work them through a Guion
 * script, then check what the screen held or what reached the database. Each test calls
 * Tienda.Abrir with a terminal type, adds its products and tables, queues steps that each wait for
 * or act on the window on top, and hands Correr a factory that opens the first screen. Lambdas
 * share locals with the script: the factory assigns pantalla on the window thread, so the first
 * step waits for it, and values captured by steps are read only after Correr returns. Every test
 * first asserts that no step or error window left text in Errores.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SELRAZO.Formularios;
using SELRAZO.Tests.Reglas;
using Xunit;

namespace SELRAZO.Tests.PosTipos
{
    /// <summary>Rules that the sales screens of the terminal types apply while the cashier works.</summary>
    [Collection("PosTipos")]
    public class ReglasPantallasTests
    {
        [Fact]
        public void La_etiqueta_de_balanza_de_tipo_25_vende_el_peso_en_kilos_y_la_de_tipo_20_las_unidades()
        {
            // Terminal type CARN makes the login open this point-of-sale type; the two products
            // get 20 units of stock so the sales are not stopped for lack of stock.
            Tienda.Abrir("CARN");
            Tienda.Producto("731", "COSTILLA DE CERDO", 18000m, 0m, 20m);
            Tienda.Producto("732", "HUEVOS X 30", 15000m, 0m, 20m);

            Form pantalla = null;
            DataTable lineas = null;
            Guion guion = new Guion();
            // pantalla is null until Correr runs the factory on its window thread, so the typing
            // steps wait for it to be assigned and shown.
            guion.Esperar(() => pantalla != null && pantalla.Visible)
                 // Type 25, product 00731, 1250 grams, check digit.
                 .Hacer(() => Guion.Escribir(pantalla, "txtCodigoBarraBalanza", "2500731012505"))
                 // Type 20, product 00732, 2 units.
                 .Hacer(() => Guion.Escribir(pantalla, "txtCodigoBarraBalanza", "2000732000025"))
                 .Hacer(() => lineas = ((DataTable)Guion.Campo<DataGridView>(pantalla, "grdDetalle").DataSource).Copy());
            // The grid's table is copied inside a step, on the window thread, because the screen
            // is closed once Correr finishes.
            guion.Correr(() => pantalla = new drarolorFacturacionPosCarniceria("C2", Tienda.Caja, Tienda.Cajero, "", 1, ""));

            Assert.True(guion.Errores.Count == 0, string.Join(Environment.NewLine, guion.Errores));
            // The weight label's 01250 grams becomes 1250 / 1000 = 1.25 in Cantidad, while the
            // unit label's 00002 stays 2.
            Assert.Equal(1.25m, Convert.ToDecimal(lineas.Select("IdReferencia='731'").Single()["Cantidad"]));
            Assert.Equal(2m, Convert.ToDecimal(lineas.Select("IdReferencia='732'").Single()["Cantidad"]));
        }

        [Fact]
        public void El_aviso_de_factura_electronica_sale_una_vez_al_pasar_el_tope_de_uvt()
        {
            Tienda.Abrir("CARN");
            // The cap is set to 30000 against a price of 20000, so the first line totals 20000
            // (below), the second 40000 (past the cap) and the third 60000.
            Datos.Ejecutar("insert into Configuracion (Definicion, Descripcion, Valor) values ('uvt_ventaspos', 'Tope de venta POS', '30000')");
            Tienda.Producto("UVT1", "PIERNA DE CERDO", 20000m, 0m, 20m);
            int avisos = 0;

            Form pantalla = null;
            Guion guion = new Guion();
            // The notice is expected after the second line only; after the third line, once the
            // grid has 3 rows, a notice on top would count a second time and fail the final check
            // of 1.
            guion.Esperar(() => pantalla != null && pantalla.Visible)
                 .Hacer(() => Guion.Escribir(pantalla, "txtCodigoRef", "UVT1"))
                 .Hacer(() => Guion.Escribir(pantalla, "txtCodigoRef", "UVT1"))
                 .En<drarolorMensaje>(aviso => { avisos++; aviso.Close(); })
                 .Esperar(() => Guion.Arriba() is drarolorFacturacionPosCarniceria)
                 .Hacer(() => Guion.Escribir(pantalla, "txtCodigoRef", "UVT1"))
                 .Esperar(() => Guion.Campo<DataGridView>(pantalla, "grdDetalle").RowCount == 3)
                 .Hacer(() => { if (Guion.Arriba() is drarolorMensaje) avisos++; });
            // The cap is removed in finally so the other tests in the same collection do not sell
            // with it, even when the screen fails.
            try
            {
                guion.Correr(() => pantalla = new drarolorFacturacionPosCarniceria("C3", Tienda.Caja, Tienda.Cajero, "", 1, ""));
            }
            finally
            {
                Datos.Ejecutar("delete from Configuracion where Definicion='uvt_ventaspos'");
            }

            Assert.True(guion.Errores.Count == 0, string.Join(Environment.NewLine, guion.Errores));
            Assert.Equal(1, avisos);
        }

        /// <summary>Touches a table of the tables screen on top, as the waiter does.</summary>
        private static void Mesa(string codigo)
        {
            ((Button)Guion.Arriba().Controls.Find(codigo, true).Single()).PerformClick();
        }

        [Fact]
        public void La_carniceria_libera_la_mesa_anterior_al_cambiar_de_mesa()
        {
            // Two free tables are inserted with state 1, as the tables screen stores them; the
            // sale starts on MC1 and moves to MC2 through the options window.
            Tienda.Abrir("CARN");
            Tienda.Producto("CMB1", "SOBREBARRIGA", 16000m, 0m, 20m);
            Datos.Ejecutar("insert into Vehiculos(placa, modelo, estado, idcliente, fechacreacion) values('MC1', 'MESA C1', 1, '', getdate()), ('MC2', 'MESA C2', 1, '', getdate())");

            Guion guion = new Guion();
            // The tables screen opens first; touching MC1 opens the butcher's sale screen, and the
            // change-table option returns to the tables screen to pick MC2.
            guion.Esperar(() => Guion.Arriba() is drarolorCargarMesas)
                 .Hacer(() => Mesa("MC1"))
                 .En<drarolorFacturacionPosCarniceria>(pantalla => Guion.Escribir(pantalla, "txtCodigoRef", "CMB1"))
                 .Hacer(() => Guion.Pulsar(Guion.Arriba(), "btnMasOpciones"))
                 .En<drarolorOpcionesFacturador>(opciones => Miembros.Todos(opciones).OfType<Button>().Single(b => b.Name == "btncambiarmesa").PerformClick())
                 .En<drarolorCargarMesas>(mesas => Mesa("MC2"))
                 .Esperar(() => Guion.Arriba() is drarolorFacturacionPosCarniceria);
            guion.Correr(() => new drarolorCargarMesas());

            Assert.True(guion.Errores.Count == 0, string.Join(Environment.NewLine, guion.Errores));
            // The ticket header that holds the product's line must now name MC2, so the open sale
            // moved with the change.
            Assert.Equal("MC2", Datos.Tabla("select placa from Ticket1 where Numero in (select Numero from Ticket2 where IdReferencia='CMB1')").Rows[0][0].ToString());
            // No row for MC1 in controlmesasusuarios means the first table was released rather
            // than left held by the user.
            Assert.Equal(0m, Datos.Numero("select count(*) from controlmesasusuarios where idmesa='MC1'"));
        }

        [Fact]
        public void La_cuenta_dividida_de_la_peluqueria_pasa_lo_separado_al_otro_puesto()
        {
            // PELQ runs the hairdresser's screen over the same tables screen; the stations MP1 and
            // MP2 are inserted as free tables.
            Tienda.Abrir("PELQ");
            Tienda.Producto("PSC1", "CORTE DAMA", 30000m, 0m, 20m);
            Tienda.Producto("PSC2", "TINTURA", 45000m, 0m, 20m);
            Datos.Ejecutar("insert into Vehiculos(placa, modelo, estado, idcliente, fechacreacion) values('MP1', 'PUESTO P1', 1, '', getdate()), ('MP2', 'PUESTO P2', 1, '', getdate())");

            Guion guion = new Guion();
            guion.Esperar(() => Guion.Arriba() is drarolorCargarMesas)
                 .Hacer(() => Mesa("MP1"))
                 .En<drarolorFacturacionPosPeluqueria>(pantalla => Guion.Escribir(pantalla, "txtCodigoRef", "PSC1"))
                 .Hacer(() => Guion.Escribir(Guion.Arriba(), "txtCodigoRef", "PSC2"))
                 .Hacer(() => Guion.Pulsar(Guion.Arriba(), "btnMasOpciones"))
                 .En<drarolorOpcionesFacturador>(opciones => Miembros.Todos(opciones).OfType<Button>().Single(b => b.Name == "btndividircuenta").PerformClick())
                 .En<drarolorSepararCuenta>(separar =>
                 {
                     // Setting CurrentCell on the PSC2 row marks the line to move; Añadir passes
                     // it to the separated account and Aceptar returns to the tables screen to
                     // choose its station.
                     DataGridView cuenta = Guion.Campo<DataGridView>(separar, "grdFactura");
                     cuenta.CurrentCell = cuenta.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["IdReferencia"].Value.ToString() == "PSC2").Cells["Descripcion"];
                     Guion.Pulsar(separar, "btnAñadir");
                     Guion.Pulsar(separar, "btnAceptar");
                 })
                 .En<drarolorCargarMesas>(mesas => Mesa("MP2"))
                 .Esperar(() => Guion.Arriba() is drarolorFacturacionPosBar);
            guion.Correr(() => new drarolorCargarMesas());

            Assert.True(guion.Errores.Count == 0, string.Join(Environment.NewLine, guion.Errores));
            DataTable lineas = Datos.Tabla(@"select t1.placa, t2.IdReferencia from Ticket1 t1 inner join Ticket2 t2 on t1.Numero=t2.Numero
                                             where t2.IdReferencia in ('PSC1','PSC2') order by t2.IdReferencia");
            // Ordered by IdReferencia, PSC1 must stay on MP1 and the separated PSC2 must be on
            // MP2.
            Assert.Equal(new[] { "MP1 PSC1", "MP2 PSC2" }, lineas.Rows.Cast<DataRow>().Select(r => r["placa"] + " " + r["IdReferencia"]));
        }

        [Fact]
        public void El_pedido_para_llevar_queda_con_su_tipo_en_la_factura()
        {
            // DOMI opens the home-delivery screen, which first shows a customer search window; it
            // is matched by type name and closed to reach the sale.
            Tienda.Abrir("DOMI");
            Tienda.Producto("LLE1", "HAMBURGUESA", 15000m, 0m, 20m);

            Form pantalla = null;
            Guion guion = new Guion();
            // The steps press the take-away button before adding the product, then totalize and
            // pay a 15000 sale with the 20000 note in cash.
            guion.Esperar(() => Guion.Arriba() != null && Guion.Arriba().GetType().Name == "drarolorBusquedaClientes")
                 .Hacer(() => Guion.Arriba().Close())
                 .Esperar(() => Guion.Arriba() is drarolorFacturacionPosDomicilio)
                 .Hacer(() => Guion.Pulsar(pantalla, "btnParallevar"))
                 .Hacer(() => Guion.Escribir(pantalla, "txtCodigoRef", "LLE1"))
                 .Hacer(() => Guion.Pulsar(pantalla, "btnTotalizar"))
                 .PagarEnEfectivo("btnBillete20mil");
            guion.Correr(() => pantalla = new drarolorFacturacionPosDomicilio("DOMIC1", Tienda.Caja, Tienda.Cajero, "", 1, ""));

            Assert.True(guion.Errores.Count == 0, string.Join(Environment.NewLine, guion.Errores));
            // Tienda.Factura returns the latest invoice that sold LLE1, whose tipopedido must keep
            // the take-away type.
            Assert.Equal("PARA LLEVAR", Tienda.Factura("LLE1")["tipopedido"].ToString());
        }

        [Fact]
        public void El_domicilio_ofrece_solo_las_opciones_que_atiende()
        {
            Tienda.Abrir("DOMI");
            // The options that the home-delivery screen's "Más opciones" runs.
            string[] atendidas = { "descuentounitario", "reimprimircomanda", "abonoscartera", "ajuntarmesas", "domicilios",
                                   "detallefactura", "ultimasfacturas", "cambiarmesa", "pedidosrappi", "listaprecios" };
            // ofrecidas is filled only when the options window's step runs, from the Tag of every
            // button that carries one.
            string[] ofrecidas = null;
            Form pantalla = null;
            Guion guion = new Guion();
            guion.Esperar(() => Guion.Arriba() != null && Guion.Arriba().GetType().Name == "drarolorBusquedaClientes")
                 .Hacer(() => Guion.Arriba().Close())
                 .Esperar(() => Guion.Arriba() is drarolorFacturacionPosDomicilio)
                 .Hacer(() => Guion.Pulsar(pantalla, "btnMasOpciones"))
                 .En<drarolorOpcionesFacturador>(opciones => ofrecidas = Miembros.Todos(opciones).OfType<Button>()
                     .Where(b => b.Tag != null).Select(b => b.Tag.ToString()).ToArray());
            guion.Correr(() => pantalla = new drarolorFacturacionPosDomicilio("DOMIC1", Tienda.Caja, Tienda.Cajero, "", 1, ""));

            Assert.True(guion.Errores.Count == 0, string.Join(Environment.NewLine, guion.Errores));
            // Checking one expected option first keeps an empty list from passing the subset check
            // below.
            Assert.Contains("descuentounitario", ofrecidas);
            // Every offered tag must be in atendidas, so no option appears on the delivery screen
            // that it does not run.
            Assert.Empty(ofrecidas.Except(atendidas));
        }
    }
}
