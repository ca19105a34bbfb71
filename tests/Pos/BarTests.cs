/*
 * Drives the bar screen end to end: each test opens the cash box, creates its own table and
 * kitchen products, then works the screens through Pantalla. A Dialogos handler answers every
 * window those screens open, steering the payment, option and split windows by type and returning
 * Yes to the rest. Once the windows close, the tests read the database through Datos to check the
 * invoices, payments, tickets and table control left behind. Printed output is caught by taking
 * Pantalla.Trabajos before an action and passing it to Pantalla.Impreso afterwards.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SELRAZO.Formularios;
using SELRAZO.Tests.Reglas;
using Xunit;

namespace SELRAZO.Tests.Pos
{
    /// <summary>
    /// The bar and restaurant screen (drarolorFacturacionPosBar), opened on a table from the
    /// tables screen.
    /// </summary>
    [Collection("Pos")]
    public class BarTests
    {
        /// <summary>
        /// Closes every open form so no sale screen or dialog carries into the next test. The list
        /// is copied first because closing a form removes it from Application.OpenForms, and
        /// changing that collection while looping over it throws.
        /// </summary>
        private static void CerrarVentanas()
        {
            foreach (Form abierta in Application.OpenForms.Cast<Form>().ToList()) abierta.Close();
        }

        [Fact]
        public void Un_pedido_en_la_mesa_sale_por_comanda_y_se_factura_al_cobrar()
        {
            Pantalla.AbrirCaja();
            Pantalla.Mesa("MB1", "MESA B1");
            Pantalla.ProductoCocina("PB1", 8000m, "COCINA");
            // Print jobs already present, so Impreso below returns only what the order printed.
            string[] antes = Pantalla.Trabajos();
            string comanda;

            // The payment window is paid 20000 with medium 10 against the 16000 bill, leaving 4000
            // change; every other window is answered Yes.
            using (new Dialogos((ventana, texto) =>
            {
                if (!(ventana is drarolorFormasPagoPosBarDetalleP)) return DialogResult.Yes;
                Pantalla.Pagar(ventana, "10", 20000m);
                return DialogResult.None;
            }))
            {
                drarolorFacturacionPosBar pedido = Pantalla.AbrirMesa("MB1");
                Pantalla.Producto(pedido, "PB1");
                Pantalla.Producto(pedido, "PB1");
                // Going back to the tables screen is what prints the order ticket read next.
                Pantalla.Clic(pedido, "btnMesas");
                comanda = Pantalla.Impreso(antes);

                // The table is opened a second time to bill it, so the billing works from the
                // order stored when the table was left.
                drarolorFacturacionPosBar cobro = Pantalla.AbrirMesa("MB1");
                Pantalla.Clic(cobro, "btnTotalizar");
                CerrarVentanas();
            }

            Assert.Contains("COMANDA", comanda);
            Assert.Contains("MESA: MESA B1", comanda);
            // Each of the two additions prints its own ARTICULO PB1 line rather than one line with
            // quantity 2.
            Assert.Equal(2, comanda.Split('\n').Count(l => l.Contains("ARTICULO PB1")));
            // Single fails if billing the table produced no invoice or more than one.
            DataRow factura = Datos.Tabla("select Numero, Total from Facturas1 where placa='MB1'").Rows.Cast<DataRow>().Single();
            // 2 × 8000 = 16000; the 20000 paid minus 16000 gives the 4000 change checked below.
            Assert.Equal(16000m, Convert.ToDecimal(factura["Total"]));
            Assert.Equal(2m, Datos.Numero("select sum(Cantidad) from Facturas2 where Numero=@p0", factura["Numero"]));
            Assert.Equal(4000m, Datos.Numero("select sum(Devuelta) from FormasPago where Numero=@p0 and Tipo='F'", factura["Numero"]));
            // No unbilled ticket remains and ControlMesa returns no row, so the table is free
            // again after billing.
            Assert.Equal(0m, Datos.Numero("select count(*) from Ticket1 where placa='MB1' and isnull(facturado,0)=0"));
            Assert.Equal(0, SELRAZO.ReglasNegocio.clsVehiculos.ControlMesa("MB1").Rows.Count);
        }

        [Fact]
        public void La_cuenta_dividida_da_una_factura_por_cada_parte()
        {
            Pantalla.AbrirCaja();
            Pantalla.Mesa("MB2", "MESA B2");
            Pantalla.ProductoCocina("PB2", 5000m, "COCINA");
            Pantalla.ProductoCocina("PB3", 7000m, "COCINA");

            using (new Dialogos((ventana, texto) =>
            {
                // The options window picks split-bill, and the split window moves the PB3 line
                // into the new part before accepting. Each part is then paid 10000 with medium 10,
                // which covers either 5000 or 7000.
                if (ventana is drarolorOpcionesFacturador) Pantalla.Opcion(ventana, "dividircuenta");
                else if (ventana is drarolorSepararCuenta)
                {
                    DataGridView cuenta = Pantalla.Control<DataGridView>(ventana, "grdFactura");
                    // Single requires exactly one PB3 line in the bill; the current cell is put on
                    // that row before btnAñadir is clicked.
                    DataGridViewRow fila = cuenta.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["IdReferencia"].Value.ToString() == "PB3");
                    cuenta.CurrentCell = fila.Cells["Descripcion"];
                    Pantalla.Clic(ventana, "btnAñadir");
                    Pantalla.Clic(ventana, "btnAceptar");
                }
                else if (ventana is drarolorFormasPagoPosBarDetalleP) Pantalla.Pagar(ventana, "10", 10000m);
                else return DialogResult.Yes;
                return DialogResult.None;
            }))
            {
                drarolorFacturacionPosBar pedido = Pantalla.AbrirMesa("MB2");
                Pantalla.Producto(pedido, "PB2");
                Pantalla.Producto(pedido, "PB3");
                Pantalla.Clic(pedido, "btnMesas");

                drarolorFacturacionPosBar cuenta = Pantalla.AbrirMesa("MB2");
                Pantalla.Clic(cuenta, "btnMasOpciones");
                // After the split, exactly one sale screen is open and it is a new one; that
                // screen's part is the one billed here.
                drarolorFacturacionPosBar segunda = Application.OpenForms.OfType<drarolorFacturacionPosBar>().Single();
                Assert.NotSame(cuenta, segunda);
                Pantalla.Clic(segunda, "btnTotalizar");
                CerrarVentanas();
            }

            // Joining lines to headers and ordering by reference gives one row per line, PB2 first
            // and PB3 second.
            DataTable facturas = Datos.Tabla(@"select f1.Numero, f1.Total, f2.IdReferencia from Facturas1 f1 inner join Facturas2 f2 on f1.Numero=f2.Numero
                                               where f1.placa='MB2' order by f2.IdReferencia");
            Assert.Equal(new[] { "PB2", "PB3" }, facturas.Rows.Cast<DataRow>().Select(r => r["IdReferencia"].ToString()));
            // Two different numbers with one line each show the split made two invoices, 5000 for
            // PB2 and 7000 for PB3.
            Assert.NotEqual(facturas.Rows[0]["Numero"], facturas.Rows[1]["Numero"]);
            Assert.Equal(5000m, Convert.ToDecimal(facturas.Rows[0]["Total"]));
            Assert.Equal(7000m, Convert.ToDecimal(facturas.Rows[1]["Total"]));
        }

        [Fact]
        public void Una_mesa_se_paga_con_efectivo_y_tarjeta()
        {
            Pantalla.AbrirCaja();
            Pantalla.Mesa("MB3", "MESA B3");
            Pantalla.ProductoCocina("PB4", 30000m, "COCINA");

            using (new Dialogos((ventana, texto) =>
            {
                if (!(ventana is drarolorFormasPagoPosBarDetalleP)) return DialogResult.Yes;
                // Pays 15000 with medium 10 and 20000 with medium 0601 against the 30000 bill,
                // 5000 over.
                Pantalla.Pagar(ventana, "10", 15000m, "0601", 20000m);
                return DialogResult.None;
            }))
            {
                drarolorFacturacionPosBar pedido = Pantalla.AbrirMesa("MB3");
                Pantalla.Producto(pedido, "PB4");
                Pantalla.Clic(pedido, "btnTotalizar");
                CerrarVentanas();
            }

            string numero = Datos.Tabla("select Numero from Facturas1 where placa='MB3'").Rows[0][0].ToString();
            // Valor>0 leaves out payment rows with no value; ordering MedioPago as text puts 0601
            // before 10.
            DataTable pagos = Datos.Tabla("select MedioPago, Valor, Devuelta from FormasPago where Numero=@p0 and Tipo='F' and Valor>0 order by MedioPago", numero);
            Assert.Equal(new[] { "0601", "10" }, pagos.Rows.Cast<DataRow>().Select(r => r["MedioPago"].ToString()));
            Assert.Equal(20000m, Convert.ToDecimal(pagos.Rows[0]["Valor"]));
            Assert.Equal(15000m, Convert.ToDecimal(pagos.Rows[1]["Valor"]));
            // The 5000 overpaid (15000 + 20000 − 30000) is recorded as change on the medium 10
            // row.
            Assert.Equal(5000m, Convert.ToDecimal(pagos.Rows[1]["Devuelta"]));
        }

        [Fact]
        public void La_comanda_se_reimprime_con_los_productos_elegidos()
        {
            Pantalla.AbrirCaja();
            Pantalla.Mesa("MB4", "MESA B4");
            // Both products go to the BARRA station, so the first order ticket lists both; only
            // the reprint is filtered.
            Pantalla.ProductoCocina("PB5", 6000m, "BARRA");
            Pantalla.ProductoCocina("PB6", 9000m, "BARRA");
            string reimpresa;

            using (Dialogos ventanas = new Dialogos((ventana, texto) =>
            {
                // The reprint window sets imprimir only on PB6 in the grid's data table, so the
                // reprint should list PB6 alone.
                if (ventana is drarolorOpcionesFacturador) Pantalla.Opcion(ventana, "reimprimircomanda");
                else if (ventana is drarolorReimprimirComanda)
                {
                    DataTable lineas = (DataTable)Pantalla.Control<DevExpress.XtraGrid.GridControl>(ventana, "grdDetalle").DataSource;
                    lineas.Select("IdReferencia='PB6'")[0]["imprimir"] = true;
                    Pantalla.Clic(ventana, "btnAceptar");
                }
                else return DialogResult.Yes;
                return DialogResult.None;
            }))
            {
                drarolorFacturacionPosBar pedido = Pantalla.AbrirMesa("MB4");
                Pantalla.Producto(pedido, "PB5");
                Pantalla.Producto(pedido, "PB6");
                Pantalla.Clic(pedido, "btnMesas");

                // Taken after the first order ticket has printed, so reimpresa holds only the
                // reprint.
                string[] antes = Pantalla.Trabajos();
                drarolorFacturacionPosBar mesa = Pantalla.AbrirMesa("MB4");
                Pantalla.Clic(mesa, "btnMasOpciones");
                reimpresa = Pantalla.Impreso(antes);
                CerrarVentanas();
            }

            Assert.Contains("COMANDA", reimpresa);
            Assert.Contains("MESA: MESA B4", reimpresa);
            Assert.Contains("ARTICULO PB6", reimpresa);
            Assert.DoesNotContain("ARTICULO PB5", reimpresa);
            // The imprimir flags set in the reprint window are not left on the stored ticket
            // lines.
            Assert.Equal(0m, Datos.Numero("select count(*) from Ticket2 where IdReferencia in ('PB5','PB6') and imprimir=1"));
        }

        [Fact]
        public void Cerrar_el_cambio_de_mesero_sin_elegir_deja_el_mesero_del_pedido()
        {
            Pantalla.AbrirCaja();
            Pantalla.Mesa("MB9", "MESA B9");
            Pantalla.ProductoCocina("PB9", 6000m, "COCINA");
            string mesero;

            using (Dialogos ventanas = new Dialogos((ventana, texto) =>
            {
                // Cancelling the waiter window, closing it without a choice, is the path under
                // test.
                if (ventana is drarolorOpcionesFacturador) Pantalla.Opcion(ventana, "cambiarvendedor");
                else if (ventana is drarolorSeleccionarMesero) return DialogResult.Cancel;
                else return DialogResult.Yes;
                return DialogResult.None;
            }))
            {
                drarolorFacturacionPosBar pedido = Pantalla.AbrirMesa("MB9");
                Pantalla.Producto(pedido, "PB9");
                // The waiter the order already had, read before the options open.
                mesero = Pantalla.Control<TextBox>(pedido, "txtIdMesero").Text;
                Pantalla.Clic(pedido, "btnMasOpciones");
                Assert.Equal(mesero, Pantalla.Control<TextBox>(pedido, "txtIdMesero").Text);
                Pantalla.Clic(pedido, "btnMesas");
                // Leaving the table after the cancel must not ask for a waiter.
                Assert.DoesNotContain("Debe seleccionar un vendedor de la lista.", ventanas.Textos);
                CerrarVentanas();
            }

            // The order line is stored once and the ticket keeps a non-empty Vendedor.
            Assert.Equal(1m, Datos.Numero("select count(*) from Ticket2 where IdReferencia='PB9'"));
            Assert.NotEqual("", Datos.Tabla("select Vendedor from Ticket1 where placa='MB9'").Rows[0][0].ToString());
        }
    }
}
