/*
 * Drives each terminal type's sales screen through a Guion script and then checks what the sale
 * left in the store's data through Tienda. The script's steps are queued before the screen exists
 * and only run when Correr opens it. Vender queues one counter sale: wait for the screen, an
 * optional startup step, three codes, removal of the last line, the options button, a discount
 * dialog, totalize and cash payment. Comprobar then reads back the invoice, lines, payment, stock
 * and receipt. Two tests point the till at a series of their own and set it back to 10 in a
 * finally block. All tests share the xUnit collection "PosTipos", so they never run in parallel
 * while sharing Tienda.Caja and its series.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SELRAZO.Formularios;
using SELRAZO.Tests.Reglas;
using Xunit;

namespace SELRAZO.Tests.PosTipos
{
    /// <summary>
    /// A sale at the counter on the sales screen of each terminal type: the cashier enters products
    /// by their code, takes one off, gives 10 % off from the options, totals, pays in cash with a
    /// 50,000 note, and the screen leaves the invoice, its lines, its payment with the change, the
    /// stock sold and the printed receipt.
    /// </summary>
    [Collection("PosTipos")]
    public class VentaMostradorTests
    {
        /// <summary>The global discount of the options: the 10 % of the cashier's list.</summary>
        private static void DescuentoGlobal(Guion guion)
        {
            // The dialog is handled inside En when it opens. Row handle 0 takes the first row of
            // the list, and Aceptar applies it. Comprobar expects 10 on every line, so that row
            // must be the 10 % that Vender registers.
            guion.En<drarolorListaDescuentosEnValor>(lista =>
            {
                Guion.Campo<DevExpress.XtraGrid.Views.Grid.GridView>(lista, "vwDescuentos").FocusedRowHandle = 0;
                Guion.Campo<Button>(lista, "btnAceptar").PerformClick();
            });
        }

        /// <summary>The per-line discount of the options: every line, the 10 % of the list.</summary>
        private static void DescuentoUnitario(Guion guion)
        {
            // Two dialogs are handled in the order they open. In the line chooser, the select-all
            // check marks every line before the selection is applied. In the discount list, row 0
            // is chosen as in DescuentoGlobal.
            guion.En<drarolorAplicarDescuentoUnitario>(lineas =>
            {
                Guion.Campo<DevExpress.XtraEditors.CheckButton>(lineas, "chkbtnseleccionartodos").Checked = true;
                Guion.Campo<Button>(lineas, "btnAplicarSeleccion").PerformClick();
            })
            .En<drarolorListaDescuentos>(lista =>
            {
                Guion.Campo<DevExpress.XtraGrid.Views.Grid.GridView>(lista, "vwDescuentos").FocusedRowHandle = 0;
                Guion.Campo<Button>(lista, "btnAceptar").PerformClick();
            });
        }

        /// <summary>
        /// Enters two products and a second unit of the first, removes that second unit, gives the
        /// discount, totals and pays; returns the script so the test can read what the screen
        /// showed.
        /// </summary>
        private static Guion Vender(Func<Form> abrir, string primero, string segundo, string opcion, Action<Guion> descuento, Action<Guion> alAbrir = null)
        {
            // The 10 % discount is registered before anything runs. The finally below removes it
            // even when the run fails, so no later test finds it in the list.
            Tienda.Descuento(10m);
            // pantalla is still null while the steps are queued. The lambdas read it only when
            // Correr runs them, after the assignment inside the Correr call.
            Form pantalla = null;
            Guion guion = new Guion();
            // This first step holds every other step until the screen exists and is shown.
            guion.Esperar(() => pantalla != null && pantalla.Visible);
            // alAbrir lets a terminal insert its own steps after the screen appears and before any
            // code is typed; the home-delivery test uses it for the customer search.
            if (alAbrir != null) alAbrir(guion);
            // The first code is entered twice, so the grid's last row is its second unit. Once
            // that row is removed, each product ends with quantity 1, as Comprobar asserts.
            guion
                 .Hacer(() => Guion.Escribir(pantalla, "txtCodigoRef", primero))
                 .Hacer(() => Guion.Escribir(pantalla, "txtCodigoRef", segundo))
                 .Hacer(() => Guion.Escribir(pantalla, "txtCodigoRef", primero))
                 .Hacer(() =>
                 {
                     DataGridView grid = Guion.Campo<DataGridView>(pantalla, "grdDetalle");
                     // The current cell is set to the first visible cell of the last row, because
                     // DataGridView refuses a hidden cell as current.
                     grid.CurrentCell = grid.Rows[grid.RowCount - 1].Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                     // The delete button is pressed with the code box focused, the state the
                     // cashier is in after typing a code.
                     Guion.Enfocar(pantalla, "txtCodigoRef");
                     Guion.Pulsar(pantalla, "btnEliminar");
                 })
                 .Hacer(() => Guion.Pulsar(pantalla, "btnMasOpciones"))
                 .En<drarolorOpcionesFacturador>(opciones => Miembros.Todos(opciones).OfType<Button>().Single(b => b.Name == "btn" + opcion).PerformClick());
            // The discount steps come after the options step, because the option's click is what
            // opens their dialogs.
            descuento(guion);
            // Totalize, then pay with the 50,000 note. Comprobar expects a total of 22,500 and
            // change of 27,500.
            guion.Hacer(() => Guion.Pulsar(pantalla, "btnTotalizar"))
                 .PagarEnEfectivo("btnBillete50mil");
            try
            {
                // Correr creates the screen through abrir, which also assigns pantalla, and runs
                // the queued steps. Their failures are read later from guion.Errores.
                guion.Correr(() => pantalla = abrir());
            }
            finally
            {
                Tienda.QuitarDescuento(10m);
            }
            return guion;
        }

        /// <summary>What every counter sale of the tests leaves: 20,000 + 5,000 less 10 % paid with 50,000.</summary>
        private static void Comprobar(Guion guion, string primero, string segundo, string nombre)
        {
            // The assertion message joins the recorded errors one per line, so a failing step
            // shows its reason.
            Assert.True(guion.Errores.Count == 0, string.Join(Environment.NewLine, guion.Errores));
            // The invoice is found by its first product code; each test sells codes of its own.
            DataRow factura = Tienda.Factura(primero);
            Assert.NotNull(factura);
            string numero = factura["Numero"].ToString();
            // espera must be false, meaning the sale was issued. The expired-series test treats
            // true as not invoiced.
            Assert.False(Convert.ToBoolean(factura["espera"]));
            // 20,000 + 5,000 = 25,000, less 10 % = 22,500.
            Assert.Equal(22500m, Convert.ToDecimal(factura["total"]));
            Assert.Equal(Tienda.Caja, factura["IdCaja"].ToString());

            DataTable lineas = Tienda.Lineas(numero);
            // The lines must be exactly the two products, in the order they were entered, so the
            // removed unit left no third line.
            Assert.Equal(new[] { primero, segundo }, lineas.Rows.Cast<DataRow>().Select(r => r["IdReferencia"].ToString()).ToArray());
            Assert.All(lineas.Rows.Cast<DataRow>(), r => Assert.Equal(1m, Convert.ToDecimal(r["Cantidad"])));
            // Descuento is 10 on every line, whether the discount was given globally or per line.
            Assert.All(lineas.Rows.Cast<DataRow>(), r => Assert.Equal(10m, Convert.ToDecimal(r["Descuento"])));

            DataTable pagos = Tienda.Pagos(numero);
            Assert.Single(pagos.Rows);
            Assert.Equal("10", pagos.Rows[0]["MedioPago"].ToString());
            // There is one payment, the whole 50,000 note, with Devuelta = 50,000 − 22,500 =
            // 27,500.
            Assert.Equal(50000m, Convert.ToDecimal(pagos.Rows[0]["Valor"]));
            Assert.Equal(27500m, Convert.ToDecimal(pagos.Rows[0]["Devuelta"]));

            // One unit of each product is counted as sold; the removed unit is not.
            Assert.Equal(1m, Tienda.Vendido(primero));
            Assert.Equal(1m, Tienda.Vendido(segundo));

            // The receipt must name the first product and print the discount and change lines.
            string recibo = Tienda.Recibo(numero);
            Assert.Contains(nombre, recibo);
            Assert.Contains("DESCUENTO", recibo);
            Assert.Contains("CAMBIO", recibo);
        }

        [Fact]
        public void La_carniceria_vende_en_mostrador()
        {
            Tienda.Abrir("CARN");
            Tienda.Producto("CAR1", "LOMO DE RES", 20000m, 0m, 10m);
            Tienda.Producto("CAR2", "CHORIZO", 5000m, 19m, 10m);

            // The opening lambda lets Vender create the butcher's screen only inside Correr, after
            // its steps are queued.
            Guion guion = Vender(() => new drarolorFacturacionPosCarniceria("C1", Tienda.Caja, Tienda.Cajero, "", 1, ""), "CAR1", "CAR2", "descuentoglobal", DescuentoGlobal);

            Comprobar(guion, "CAR1", "CAR2", "LOMO DE RES");
        }

        [Fact]
        public void El_domicilio_vende_en_mostrador()
        {
            Tienda.Abrir("DOMI");
            Tienda.Producto("DOM1", "PIZZA FAMILIAR", 20000m, 0m, 10m);
            Tienda.Producto("DOM2", "GASEOSA LITRO", 5000m, 19m, 10m);

            // A new home-delivery order starts in the customer search; leaving it without a
            // customer bills the walk-in customer.
            Guion guion = Vender(() => new drarolorFacturacionPosDomicilio("DOMIC1", Tienda.Caja, Tienda.Cajero, "", 1, ""), "DOM1", "DOM2", "descuentounitario", DescuentoUnitario,
                g => g.Esperar(() => Guion.Arriba().GetType().Name == "drarolorBusquedaClientes").Hacer(() => Guion.Arriba().Close())
                      .Esperar(() => Guion.Arriba() is drarolorFacturacionPosDomicilio));

            // With the per-line discount, 10 % off 20,000 and off 5,000 gives 18,000 + 4,500 =
            // 22,500, the same total Comprobar expects from the global discount.
            Comprobar(guion, "DOM1", "DOM2", "PIZZA FAMILIAR");
        }

        [Fact]
        public void La_peluqueria_vende_en_mostrador()
        {
            Tienda.Abrir("PELQ");
            Tienda.Producto("PEL1", "CORTE CABALLERO", 20000m, 0m, 10m);
            Tienda.Producto("PEL2", "CERA PARA CABELLO", 5000m, 19m, 10m);

            Guion guion = Vender(() => new drarolorFacturacionPosPeluqueria("P1", Tienda.Caja, Tienda.Cajero, "", 1, ""), "PEL1", "PEL2", "descuentoglobal", DescuentoGlobal);

            Comprobar(guion, "PEL1", "PEL2", "CORTE CABALLERO");
        }

        [Fact]
        public void El_almacen_textil_vende_en_mostrador()
        {
            Tienda.Abrir("TEXT");
            Tienda.Producto("TEX1", "CAMISA LINO", 20000m, 0m, 10m);
            Tienda.Producto("TEX2", "MEDIAS ALGODON", 5000m, 19m, 10m);

            Guion guion = Vender(() => new drarolorFacturacionPosTextil("", Tienda.Caja, Tienda.Cajero, "", 1, ""), "TEX1", "TEX2", "descuentoglobal", DescuentoGlobal);

            Comprobar(guion, "TEX1", "TEX2", "CAMISA LINO");
        }

        /// <summary>
        /// The counter's invoice series has a DIAN resolution that ended yesterday: the cashier is
        /// told so when paying, and the sale is not issued as an invoice.
        /// </summary>
        [Fact]
        public void El_almacen_textil_no_factura_con_la_resolucion_vencida()
        {
            Tienda.Abrir("TEXT");
            Tienda.Producto("TVE1", "PANTALON DRIL", 20000m, 0m, 10m);
            // Series 9702 is saved with a start date two years back and an end date of yesterday,
            // so it is expired on whatever day the test runs.
            SELRAZO.ReglasNegocio.clsConsecutivos.Guardar("9702", "FACTURA POS VENCIDA", "F", "FVE", "1", "999", "1", "RES9702", DateTime.Today.AddYears(-2), "", true, "", 0, "",
                false, DateTime.Today.AddDays(-1), false, false, "HAB", "", 0, false, false, "", "");
            // The till is pointed at series 9702. The finally below sets it back to 10 even if the
            // run fails, so the next tests in the collection use series 10 again.
            Datos.Ejecutar("update Cajas set IdConsecutivo=9702 where idcaja=@p0", Tienda.Caja);

            Form pantalla = null;
            Guion guion = new Guion();
            // One product, totalize, and the 20,000 note; no discount is involved here.
            guion.Esperar(() => pantalla != null && pantalla.Visible)
                 .Hacer(() => Guion.Escribir(pantalla, "txtCodigoRef", "TVE1"))
                 .Hacer(() => Guion.Pulsar(pantalla, "btnTotalizar"))
                 .PagarEnEfectivo("btnBillete20mil");
            try
            {
                guion.Correr(() => pantalla = new drarolorFacturacionPosTextil("", Tienda.Caja, Tienda.Cajero, "", 1, ""));
            }
            finally
            {
                Datos.Ejecutar("update Cajas set IdConsecutivo=10 where idcaja=@p0", Tienda.Caja);
            }

            Assert.True(guion.Errores.Count == 0, string.Join(Environment.NewLine, guion.Errores));
            // The cashier's warning is matched by its text among the messages the script recorded.
            Assert.Contains(guion.Mensajes, m => m.Contains("se encuentra vencida"));
            DataRow factura = Tienda.Factura("TVE1");
            // The test passes if there is no invoice for TVE1, or if it stayed with espera true. A
            // fully issued one fails with the given message.
            Assert.True(factura == null || Convert.ToBoolean(factura["espera"]), "se facturó con la resolución vencida");
        }

        /// <summary>
        /// The counter's invoice series transmits electronically with its technical key: the sale
        /// records the CUFE that the receipt prints (Facturas1.cufe), and once the DIAN library has
        /// transmitted it, the invoicing screen finds it transmitted and refuses to edit or void it.
        /// </summary>
        [Fact]
        public void El_almacen_textil_transmite_la_factura_electronica()
        {
            Tienda.Abrir("TEXT");
            Tienda.Producto("TFE1", "CHAQUETA JEAN", 20000m, 0m, 10m);
            Tienda.Producto("TFE2", "CORREA CUERO", 5000m, 19m, 10m);
            // Series 9701 runs from today to a year ahead, has true where 9702 had false, and
            // carries its technical key as the last argument.
            SELRAZO.ReglasNegocio.clsConsecutivos.Guardar("9701", "FACTURA ELECTRONICA", "F", "FEL", "1", "999", "1", "RES9701", DateTime.Today, "", true, "", 0, "",
                true, DateTime.Today.AddYears(1), false, false, "HAB", "", 0, false, false, "", "CLAVE9701");
            Datos.Ejecutar("update Cajas set IdConsecutivo=9701 where idcaja=@p0", Tienda.Caja);
            // venta is assigned inside try, so the till's series is set back to 10 in finally even
            // if Vender throws.
            Guion venta;
            try
            {
                venta = Vender(() => new drarolorFacturacionPosTextil("", Tienda.Caja, Tienda.Cajero, "", 1, ""), "TFE1", "TFE2", "descuentoglobal", DescuentoGlobal);
            }
            finally
            {
                Datos.Ejecutar("update Cajas set IdConsecutivo=10 where idcaja=@p0", Tienda.Caja);
            }
            Assert.True(venta.Errores.Count == 0, string.Join(Environment.NewLine, venta.Errores));
            // The invoice number is needed to find its transmission row in fe_documentos.
            string numero = Tienda.Factura("TFE1")["Numero"].ToString();
            // The CUFE must be exactly 96 lowercase hexadecimal digits.
            Assert.Matches("^[0-9a-f]{96}$", Tienda.Factura("TFE1")["cufe"].ToString());

            drarolorFacturacion facturas = null;
            // anular starts true, so the final assertion fails if the step never reads the button.
            bool anular = true;
            Guion consulta = new Guion();
            // The transmission runs in the background after the sale.
            consulta.Esperar(() => facturas != null && facturas.Visible && Datos.Numero("select count(*) from fe_documentos where documento=@p0 and transmitido=1", numero) > 0)
                 .Hacer(() =>
                 {
                     // The series is set in the combo, then SeleccionConsecutivo, a private method
                     // without parameters, is invoked by reflection. If it is renamed, GetMethod
                     // returns null and the step fails.
                     Guion.Campo<ComboBox>(facturas, "cmbConsecutivo").SelectedValue = "9701";
                     typeof(drarolorFacturacion).GetMethod("SeleccionConsecutivo", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(facturas, null);
                     // bbUltimo moves to the newest invoice of series 9701, the one just sold.
                     // Editing it must raise the already-transmitted message asserted below.
                     Guion.Campo<DevExpress.XtraBars.BarButtonItem>(facturas, "bbUltimo").PerformClick();
                     Guion.Campo<DevExpress.XtraBars.BarButtonItem>(facturas, "bbEditar").PerformClick();
                     // The void button's Enabled state is read after the edit attempt, when the
                     // screen has found the invoice transmitted.
                     anular = Guion.Campo<DevExpress.XtraBars.BarButtonItem>(facturas, "bbAnular").Enabled;
                 });
            // The steps wait both for this screen and for the background transmission of the
            // invoice.
            consulta.Correr(() => facturas = new drarolorFacturacion(false));

            Assert.Contains(consulta.Mensajes, m => m.Contains("ya fue transmitida a la DIAN"));
            Assert.False(anular);
        }
    }
}
