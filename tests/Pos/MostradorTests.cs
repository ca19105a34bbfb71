/*
 * Bills sales on the counter screen, created directly for cash box 01 and user admin, and checks
 * what each sale leaves in the database: invoice headers and lines, payments and change, stock
 * sales in SaldosBodega, held tickets and printing. Each test creates its own references with an
 * opening stock of 10 in warehouse 01. It drives the grid and buttons through Pantalla and pays in
 * the payment window through a Dialogos handler, while other windows get OK or Yes. The global
 * discount and annulment go through btnMasOpciones, the options window, and then the window each
 * option opens.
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
    /// <summary>The counter screen (drarolorFacturacionPos): a sale billed at the counter.</summary>
    [Collection("Pos")]
    public class MostradorTests
    {
        [Fact]
        public void Una_venta_en_el_mostrador_deja_factura_lineas_pago_saldo_e_impresion()
        {
            Pantalla.AbrirCaja();
            // PM1 costs 11900 with 19 percent tax and handles stock, so selling it moves
            // SaldosBodega.
            Datos.Referencia("PM1", 11900m, 19m, manejaInventario: true);
            Datos.SaldoInicial("01", "PM1", 10m);
            // Print jobs before the sale, so Impreso returns only this invoice.
            string[] antes = Pantalla.Trabajos();

            using (Dialogos ventanas = new Dialogos((ventana, texto) =>
            {
                if (!(ventana is drarolorFormasPagoPosBarDetalleP)) return DialogResult.OK;
                Pantalla.Pagar(ventana, "10", 30000m);
                return DialogResult.None;
            }))
            using (drarolorFacturacionPos pos = new drarolorFacturacionPos("", "01", "admin", "", 1, ""))
            {
                pos.Show();
                Application.DoEvents();
                Pantalla.Producto(pos, "PM1");
                Pantalla.Producto(pos, "PM1");
                Pantalla.Clic(pos, "btnTotalizar");
            }

            // The invoice is found through its PM1 line; Single fails if the sale produced no
            // invoice or more than one.
            DataRow factura = Datos.Tabla("select Numero, Total, Nit, Anulado from Facturas1 where Numero in (select Numero from Facturas2 where IdReferencia='PM1')").Rows.Cast<DataRow>().Single();
            string numero = factura["Numero"].ToString();
            // 2 × 11900 = 23800, so the 11900 price already includes the tax.
            Assert.Equal(23800m, Convert.ToDecimal(factura["Total"]));
            Assert.Equal(2m, Datos.Numero("select sum(Cantidad) from Facturas2 where Numero=@p0", numero));
            Assert.Equal(30000m, Datos.Numero("select sum(Valor) from FormasPago where Numero=@p0 and Tipo='F'", numero));
            // 30000 paid − 23800 = 6200 given back as change.
            Assert.Equal(6200m, Datos.Numero("select sum(Devuelta) from FormasPago where Numero=@p0 and Tipo='F'", numero));
            // Both units sold are counted in Ventas.
            Assert.Equal(2m, Datos.Numero("select Ventas from SaldosBodega where IdBodega='01' and IdReferencia='PM1'"));
            string impreso = Pantalla.Impreso(antes);
            Assert.Contains(numero, impreso);
            // The printed invoice carries its number and a change line.
            Assert.Contains("CAMBIO", impreso);
        }
    
        [Fact]
        public void Una_venta_puesta_en_espera_se_recupera_de_la_lista_y_se_factura()
        {
            Pantalla.AbrirCaja();
            Datos.Referencia("PM2", 5000m, 0m, manejaInventario: true);
            Datos.SaldoInicial("01", "PM2", 10m);

            using (Dialogos ventanas = new Dialogos((ventana, texto) =>
            {
                if (!(ventana is drarolorFormasPagoPosBarDetalleP)) return DialogResult.OK;
                Pantalla.Pagar(ventana, "10", 5000m);
                return DialogResult.None;
            }))
            {
                // Not in a using, because putting the sale on hold disposes this screen, as
                // IsDisposed shows.
                drarolorFacturacionPos pos = new drarolorFacturacionPos("", "01", "admin", "", 1, "");
                pos.Show();
                Application.DoEvents();
                Pantalla.Producto(pos, "PM2");
                Pantalla.Clic(pos, "btnFacturasEnEspera");

                Assert.True(pos.IsDisposed);
                // The held sale is stored as a ticket line, and nothing is invoiced yet.
                string enespera = Datos.Tabla("select Numero from Ticket2 where IdReferencia='PM2'").Rows[0][0].ToString();
                Assert.Equal(0m, Datos.Numero("select count(*) from Facturas2 where IdReferencia='PM2'"));

                drarolorFacturasEnEsperas esperas = Application.OpenForms.OfType<drarolorFacturasEnEsperas>().Single();
                Pantalla.Clic(esperas, "btnAceptar");
                // Accepting in the on-hold list opens exactly one counter screen, loaded with the
                // held ticket's number.
                drarolorFacturacionPos recuperada = Application.OpenForms.OfType<drarolorFacturacionPos>().Single();
                Assert.Equal(enespera, Pantalla.Control<TextBox>(recuperada, "txtNumero").Text);
                Pantalla.Clic(recuperada, "btnTotalizar");
                recuperada.Close();
            }

            // The ticket number, read again after billing, is the one expected to be marked
            // facturado.
            string ticket = Datos.Tabla("select Numero from Ticket2 where IdReferencia='PM2'").Rows[0][0].ToString();
            DataRow factura = Datos.Tabla("select Numero, Total from Facturas1 where Numero in (select Numero from Facturas2 where IdReferencia='PM2')").Rows.Cast<DataRow>().Single();
            Assert.Equal(5000m, Convert.ToDecimal(factura["Total"]));
            // Stock moves once, at billing, and not when the sale was put on hold.
            Assert.Equal(1m, Datos.Numero("select Ventas from SaldosBodega where IdBodega='01' and IdReferencia='PM2'"));
            Assert.Equal(1m, Datos.Numero("select count(*) from Ticket1 where Numero=@p0 and facturado=1", ticket));
        }
    
        [Fact]
        public void Un_producto_quitado_de_la_venta_no_se_factura_ni_sale_del_inventario()
        {
            Pantalla.AbrirCaja();
            Datos.Referencia("PM3", 2000m, 0m, manejaInventario: true);
            Datos.Referencia("PM4", 3000m, 0m, manejaInventario: true);
            Datos.SaldoInicial("01", "PM3", 10m);
            Datos.SaldoInicial("01", "PM4", 10m);

            using (Dialogos ventanas = new Dialogos((ventana, texto) =>
            {
                if (!(ventana is drarolorFormasPagoPosBarDetalleP)) return DialogResult.Yes;
                Pantalla.Pagar(ventana, "10", 3000m);
                return DialogResult.None;
            }))
            using (drarolorFacturacionPos pos = new drarolorFacturacionPos("", "01", "admin", "", 1, ""))
            {
                pos.Show();
                Application.DoEvents();
                Pantalla.Producto(pos, "PM3");
                Pantalla.Producto(pos, "PM4");
                // Row 0 is PM3, the first line added; deleting it leaves only PM4 at 3000, which
                // is paid exactly.
                pos.vwDetalle.FocusedRowHandle = 0;
                // The delete button of the grid's row.
                Pantalla.Invocar(pos, "DrarolorFacturacionPos_Click");
                Assert.Equal(3000m, decimal.Parse(pos.txtTotalFactura.EditValue.ToString()));
                Pantalla.Clic(pos, "btnTotalizar");
                // The delete asked for a confirmation naming the line, and the handler answered it
                // Yes.
                Assert.Contains(ventanas.Textos, t => t.StartsWith("¿Está seguro de eliminar el registro ARTICULO PM3"));
            }

            string numero = Datos.Tabla("select Numero from Facturas2 where IdReferencia='PM4'").Rows[0][0].ToString();
            Assert.Equal(0m, Datos.Numero("select count(*) from Facturas2 where IdReferencia='PM3'"));
            Assert.Equal(3000m, Datos.Numero("select Total from Facturas1 where Numero=@p0", numero));
            // The removed line leaves no Ventas on PM3, while PM4 counts its one unit.
            Assert.Equal(0m, Datos.Numero("select Ventas from SaldosBodega where IdBodega='01' and IdReferencia='PM3'"));
            Assert.Equal(1m, Datos.Numero("select Ventas from SaldosBodega where IdBodega='01' and IdReferencia='PM4'"));
        }

        [Fact]
        public void El_descuento_global_elegido_de_la_lista_rebaja_cada_linea_y_el_total()
        {
            Pantalla.AbrirCaja();
            Datos.Referencia("PM5", 10000m, 0m);
            Datos.SaldoInicial("01", "PM5", 10m);
            // A 10 percent discount that admin may give, picked from the list by its porcentaje.
            Datos.Ejecutar("insert into descuentos(porcentaje, descripcion, estado) values(10, 'DIEZ POR CIENTO', 1)");
            Datos.Ejecutar("insert into permisosdescuentos(idusuario, porcentaje, estado) values('admin', 10, 1)");

            using (new Dialogos((ventana, texto) =>
            {
                if (ventana is drarolorOpcionesFacturador) Pantalla.Opcion(ventana, "descuentoglobal");
                else if (ventana is drarolorListaDescuentosEnValor)
                {
                    Pantalla.Seleccionar(ventana, "grdDescuentos", "porcentaje", "10");
                    Pantalla.Clic(ventana, "btnAceptar");
                }
                else if (ventana is drarolorFormasPagoPosBarDetalleP) Pantalla.Pagar(ventana, "10", 18000m);
                else return DialogResult.Yes;
                return DialogResult.None;
            }))
            using (drarolorFacturacionPos pos = new drarolorFacturacionPos("", "01", "admin", "", 1, ""))
            {
                pos.Show();
                Application.DoEvents();
                Pantalla.Producto(pos, "PM5");
                Pantalla.Producto(pos, "PM5");
                Pantalla.Clic(pos, "btnMasOpciones");
                // The 18000 paid is exactly 2 × 10000 less 10 percent.
                Pantalla.Clic(pos, "btnTotalizar");
            }

            string numero = Datos.Tabla("select Numero from Facturas2 where IdReferencia='PM5'").Rows[0][0].ToString();
            // Max and min both being 10 means every line of the invoice carries the 10 percent
            // discount.
            Assert.Equal(10m, Datos.Numero("select max(Descuento) from Facturas2 where Numero=@p0", numero));
            Assert.Equal(10m, Datos.Numero("select min(Descuento) from Facturas2 where Numero=@p0", numero));
            // 20000 − 2000 = 18000.
            Assert.Equal(18000m, Datos.Numero("select Total from Facturas1 where Numero=@p0", numero));
        }

        [Fact]
        public void Una_cantidad_en_cero_se_rechaza_y_la_linea_vuelve_a_su_cantidad()
        {
            Pantalla.AbrirCaja();
            Datos.Referencia("PM7", 5000m, 0m);
            Datos.SaldoInicial("01", "PM7", 10m);

            // Dialogos without a handler, used here only to collect the messages.
            using (Dialogos ventanas = new Dialogos())
            using (drarolorFacturacionPos pos = new drarolorFacturacionPos("", "01", "admin", "", 1, ""))
            {
                pos.Show();
                Application.DoEvents();
                Pantalla.Producto(pos, "PM7");
                // The cashier types 0 in the line's quantity cell.
                pos.vwDetalle.FocusedRowHandle = 0;
                pos.vwDetalle.FocusedColumn = pos.vwDetalle.Columns["Cantidad"];
                // ShowEditor opens the cell editor and PostEditor commits the 0, so the value goes
                // through the grid's editing path the way a typed value would.
                pos.vwDetalle.ShowEditor();
                pos.vwDetalle.ActiveEditor.EditValue = 0m;
                pos.vwDetalle.PostEditor();
                // Lets the validation and its message run before the checks.
                Application.DoEvents();

                Assert.Contains("La cantidad ingresada debe ser mayor a cero!", ventanas.Textos);
                // The line returns to quantity 1, and the total stays 5000.
                Assert.Equal(1m, Convert.ToDecimal(pos.vwDetalle.GetRowCellValue(0, "Cantidad")));
                Assert.Equal(5000m, decimal.Parse(pos.txtTotalFactura.EditValue.ToString()));
            }
        }

        [Fact]
        public void Anular_una_factura_elegida_de_la_lista_la_marca_con_su_motivo()
        {
            Pantalla.AbrirCaja();
            Datos.Referencia("PM6", 4000m, 0m, manejaInventario: true);
            Datos.SaldoInicial("01", "PM6", 10m);
            // Vender sells PM6 and returns the invoice number; the sale counts 1 in Ventas before
            // the annulment.
            string numero = Pantalla.Vender("PM6");
            Assert.Equal(1m, Datos.Numero("select Ventas from SaldosBodega where IdBodega='01' and IdReferencia='PM6'"));

            using (Dialogos ventanas = new Dialogos((ventana, texto) =>
            {
                if (ventana is drarolorOpcionesFacturador) Pantalla.Opcion(ventana, "anularfactura");
                else if (ventana is drarolorFacturacionPosAnular)
                {
                    // The annul window selects the invoice by Numero; the input box asking for a
                    // reason is answered CLIENTE DESISTIO.
                    Pantalla.Seleccionar(ventana, "grdFacturas", "Numero", numero);
                    Pantalla.Clic(ventana, "btnAceptar");
                }
                else if (ventana is drarolorInputBox) Pantalla.Responder(ventana, "CLIENTE DESISTIO");
                else return DialogResult.Yes;
                return DialogResult.None;
            }))
            using (drarolorFacturacionPos pos = new drarolorFacturacionPos("", "01", "admin", "", 1, ""))
            {
                pos.Show();
                Application.DoEvents();
                Pantalla.Clic(pos, "btnMasOpciones");
                Assert.Contains("Factura anulada exitosamente.", ventanas.Textos);
            }

            // The invoice is marked Anulado=1 rather than deleted, and its Observaciones hold the
            // reason.
            Assert.Equal(1m, Datos.Numero("select count(*) from Facturas1 where Numero=@p0 and Anulado=1", numero));
            Assert.Contains("CLIENTE DESISTIO", Datos.Tabla("select Observaciones from Facturas1 where Numero=@p0", numero).Rows[0][0].ToString());
            // Annulling returns the stock: Ventas goes back from 1 to 0.
            Assert.Equal(0m, Datos.Numero("select Ventas from SaldosBodega where IdBodega='01' and IdReferencia='PM6'"));
        }
    }
}
