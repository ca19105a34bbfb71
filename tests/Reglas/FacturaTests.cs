/*
 * Tests POS and held invoices end to end. Each test builds a sale with the Venta helper (lines,
 * then payments, then Guardar or GuardarFactura) and checks the rows left in Facturas1, Facturas2,
 * FormasPago, CxC, SaldosBodega and Consecutivos, or the receipt text and print jobs. Every test
 * seeds its own sequence, warehouse, items and third parties under a distinct suffix, so tests
 * sharing the "Reglas" collection and database don't read each other's rows. Datos.Sesion must run
 * before Datos.SaldoInicial, because the opening stock is stored under the working month that
 * Sesion sets.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using SELRAZO.Formularios;
using SELRAZO.ReglasNegocio;
using Xunit;

namespace SELRAZO.Tests.Reglas
{
    /// <summary>
    /// The POS invoice: what clsFacturacion.GuardarPOS leaves in the database, and the receipt
    /// that General.ImprimirFacturaTexto lays out for it.
    /// </summary>
    [Collection("Reglas")]
    public class FacturaTests
    {
        /// <summary>
        /// Deletes before inserting so each setting has exactly one row, however many tests have
        /// set it before.
        /// </summary>
        private static void Configuracion(string definicion, string valor)
        {
            Datos.Ejecutar("delete from Configuracion where Definicion=@p0", definicion);
            Datos.Ejecutar("insert into Configuracion(Definicion, Valor) values(@p0, @p1)", definicion, valor);
        }

        /// <summary>
        /// Two units of a product at 11,900 with 19% VAT inside and a 10% discount, and a service
        /// at 5,000 without VAT: 28,800 of lines, 2,380 of discount, a VAT base of 18,000 with
        /// 3,420 of VAT, 26,420 to pay, paid with 30,000 in cash.
        /// </summary>
        private static string VentaConIva(string sufijo, string consecutivo)
        {
            // Setup order matters: Sesion sets the working month that SaldoInicial files the stock
            // under.
            Datos.Sesion("1");
            // The sequence starts at 7, so the first invoice numbered from it is prefix F41 plus
            // 7, "F417" for suffix 41.
            Datos.Consecutivo(consecutivo, "POS", "F" + sufijo, 7, 999);
            Datos.Bodega("B" + sufijo);
            // Worked totals: 2 × 11,900 = 23,800, less 10% = 21,420 with VAT inside, so the VAT
            // base is 21,420 / 1.19 = 18,000 and the VAT is 3,420. Adding the 5,000 service gives
            // 26,420 to pay, and the 23,000 passed to Guardar is 18,000 + 5,000.
            Datos.Referencia("R" + sufijo, 11900m, 19m);
            Datos.Referencia("S" + sufijo, 5000m, 0m, servicio: true);
            // Ten units on hand, so selling two should leave 8.
            Datos.SaldoInicial("B" + sufijo, "R" + sufijo, 10m);
            Venta.Terceros("N" + sufijo, "V" + sufijo);
            // Paying 30,000 in cash against 26,420 gives 3,580 of change.
            return new Venta().Linea("R" + sufijo, 2m, 11900m, 19m, 10m).Linea("S" + sufijo, 1m, 5000m, 0m).Pago("10", 30000m, 3580m)
                .Guardar(consecutivo, "B" + sufijo, "C" + sufijo, "N" + sufijo, "V" + sufijo, 23000m, 2380m, 3420m, 26420m);
        }

        [Fact]
        public void Una_venta_guarda_sus_lineas_sus_totales_y_su_pago_y_rebaja_el_inventario()
        {
            string numero = VentaConIva("41", "9401");

            Assert.Equal("F417", numero);
            DataTable factura = Datos.Tabla("select total, valoriva, valordescuento, Nit, IdBodega from Facturas1 where Numero=@p0", numero);
            Assert.Equal(26420m, Convert.ToDecimal(factura.Rows[0]["total"]));
            Assert.Equal(3420m, Convert.ToDecimal(factura.Rows[0]["valoriva"]));
            Assert.Equal(2380m, Convert.ToDecimal(factura.Rows[0]["valordescuento"]));
            Assert.Equal(2, Datos.Tabla("select * from Facturas2 where Numero=@p0", numero).Rows.Count);
            // The change is stored on the cash payment row.
            Assert.Equal(3580m, Datos.Numero("select Devuelta from FormasPago where Numero=@p0 and MedioPago='10'", numero));
            // 10 − 2 = 8.
            Assert.Equal(8m, clsSaldosBodega.ConsultarSaldosBodega("R41", "B41", ""));
            // A service gets no balance row at all.
            Assert.Equal(0, Datos.Tabla("select * from SaldosBodega where IdReferencia='S41'").Rows.Count);
            // Saving the invoice moves the sequence from 7 to 8.
            Assert.Equal(8m, Datos.Numero("select Actual from Consecutivos where IdConsecutivo='9401'"));
        }

        [Fact]
        public void Reemplazar_el_numero_de_una_factura_la_deja_bajo_el_nuevo_numero()
        {
            Datos.Sesion("1");
            Datos.Consecutivo("9409", "POS", "FR", 1, 999);
            Datos.Bodega("B49");
            Datos.Referencia("S49", 10000m, 0m, servicio: true);
            Venta.Terceros("N49", "V49");
            // The Venta object is kept because its Pagos table is passed again to
            // ReemplazarNumero.
            Venta venta = new Venta().Linea("S49", 1m, 10000m, 0m).Pago("10", 10000m);
            string numero = venta.Guardar("9409", "B49", "C49", "N49", "V49", 10000m, 0, 0, 10000m);

            // "FR900" is passed as the new number. The test then checks that the header and its
            // single line sit under FR900 and that no header is left under the old number.
            string nuevo = clsFacturacion.ReemplazarNumero("9409", numero, "", false, "B49", "", "N49", "CLIENTE N49", "", "V49", 0, 0, "", "C49",
                clsFacturacion.SeleccionarDetalle(numero), DateTime.Today, DateTime.Now, DateTime.Now, venta.Pagos, "", 0, false, "", 0, null, "", "",
                10000m, "", 0, 0, 10000m, 0, 0, 0, null, 0, 0, 0, "RC", "", false, false, "FR900", "", 0, 0, 0, 0, 0);

            Assert.Equal("FR900", nuevo);
            Assert.Equal(10000m, Datos.Numero("select total from Facturas1 where Numero='FR900'"));
            Assert.Equal(1, Datos.Tabla("select * from Facturas2 where Numero='FR900'").Rows.Count);
            Assert.Equal(0, Datos.Tabla("select * from Facturas1 where Numero=@p0", numero).Rows.Count);
        }

        [Fact]
        public void Una_venta_a_credito_deja_su_saldo_por_cobrar()
        {
            Datos.Sesion("1");
            Datos.Consecutivo("9402", "POS", "FB", 1, 999);
            Datos.Bodega("B42");
            Datos.Referencia("S42", 10000m, 0m, servicio: true);
            Venta.Terceros("N42", "V42");

            // A "CR" payment for the full total should leave that whole amount owed in CxC.
            string numero = new Venta().Linea("S42", 1m, 10000m, 0m).Pago("CR", 10000m)
                .Guardar("9402", "B42", "C42", "N42", "V42", 10000m, 0, 0, 10000m);

            DataTable cxc = Datos.Tabla("select Nit, SaldoInicial from CxC where Numero=@p0", numero);
            // The Nit is trimmed before comparing, so padding in the stored value doesn't matter.
            Assert.Equal("N42", cxc.Rows[0]["Nit"].ToString().Trim());
            Assert.Equal(10000m, Convert.ToDecimal(cxc.Rows[0]["SaldoInicial"]));
        }

        [Fact]
        public void Una_venta_sin_saldo_no_deja_nada_y_devuelve_el_numero()
        {
            Datos.Sesion("1");
            // With FacturaNegativos at "0", a sale larger than the stock must be refused.
            Configuracion("FacturaNegativos", "0");
            // The sequence starts at 3, so the refused sale would have been FC3.
            Datos.Consecutivo("9403", "POS", "FC", 3, 999);
            Datos.Bodega("B43");
            Datos.Referencia("R43", 1000m, 0m);
            Datos.SaldoInicial("B43", "R43", 1m);
            Venta.Terceros("N43", "V43");

            // Two units are asked for while one is on hand.
            Exception error = Assert.Throws<Exception>(() => new Venta().Linea("R43", 2m, 1000m, 0m).Pago("10", 2000m)
                .Guardar("9403", "B43", "C43", "N43", "V43", 2000m, 0, 0, 2000m));

            Assert.Contains("no tiene inventario disponible", error.Message);
            // Actual stays at 3, so the number taken for the refused sale is given back.
            Assert.Equal(3m, Datos.Numero("select Actual from Consecutivos where IdConsecutivo='9403'"));
            Assert.Equal(0, Datos.Tabla("select * from Facturas1 where Numero='FC3'").Rows.Count);
            // The stock is untouched after the refusal.
            Assert.Equal(1m, clsSaldosBodega.ConsultarSaldosBodega("R43", "B43", ""));
        }

        /// <summary>
        /// An invoice saved on hold has rebated its stock, so saving it again takes its old lines
        /// back first and the stock is rebated once.
        /// </summary>
        [Fact]
        public void Una_factura_en_espera_guardada_de_nuevo_rebaja_el_inventario_una_sola_vez()
        {
            Datos.Sesion("1");
            // Uses a sequence of form "F", not "POS", because this sale is saved through
            // GuardarFactura.
            Datos.Consecutivo("9407", "F", "F47", 1, 999);
            Datos.Bodega("B47");
            Datos.Referencia("R47", 1000m, 0m);
            Datos.SaldoInicial("B47", "R47", 10m);
            Venta.Terceros("N47", "V47");
            Venta venta = new Venta().Linea("R47", 2m, 1000m, 0m).Pago("10", 2000m);

            // A blank number creates the invoice. The returned number is passed on the second call
            // so that one saves over the first.
            string numero = venta.GuardarFactura("9407", "", "B47", "C47", "N47", "V47", 2000m, true);
            venta.GuardarFactura("9407", numero, "B47", "C47", "N47", "V47", 2000m, true);

            // 10 − 2 = 8, not 6, so the lines of the first save were taken back before the second
            // save rebated the stock.
            Assert.Equal(8m, clsSaldosBodega.ConsultarSaldosBodega("R47", "B47", ""));
        }

        /// <summary>A payment with its own collection date (a postdated cheque) keeps that date.</summary>
        [Fact]
        public void Un_pago_de_la_factura_guarda_su_fecha_de_cobro()
        {
            Datos.Sesion("1");
            Datos.Consecutivo("9408", "F", "F48", 1, 999);
            Datos.Bodega("B48");
            Datos.Referencia("S48", 1000m, 0m, servicio: true);
            Venta.Terceros("N48", "V48");
            Venta venta = new Venta().Linea("S48", 1m, 1000m, 0m).Pago("10", 1000m);
            // The collection date is set on the payment row 30 days ahead, before saving, to tell
            // it apart from the invoice date.
            DateTime cobro = DateTime.Today.AddDays(30);
            venta.Pagos.Rows[0]["FechaCobro"] = cobro;

            string numero = venta.GuardarFactura("9408", "", "B48", "C48", "N48", "V48", 1000m, false);

            Assert.Equal(cobro, Convert.ToDateTime(Datos.Tabla("select FechaCobro from FormasPago where Numero=@p0", numero).Rows[0][0]));
        }

        /// <summary>The invoices screen of another company passes that company's configuration file.</summary>
        [Fact]
        public void Una_factura_de_otra_empresa_se_consulta_y_se_anula_en_su_base()
        {
            Datos.Sesion("1");
            Datos.Consecutivo("9410", "POS", "F50", 1, 999);
            Datos.Bodega("B50");
            Datos.Referencia("R50", 1000m, 0m);
            Datos.SaldoInicial("B50", "R50", 10m);
            Venta.Terceros("N50", "V50");
            // The sale takes 2 of the 10 units.
            string numero = new Venta().Linea("R50", 2m, 1000m, 0m).Pago("10", 2000m).Guardar("9410", "B50", "C50", "N50", "V50", 2000m, 0, 0, 2000m);
            // The sequence is marked to transmit, which the FacturaElectronica check below is
            // expected to report.
            Datos.Ejecutar("update Consecutivos set transmitefe=1 where IdConsecutivo='9410'");
            // The temporary file RutaBd writes holds only globalConexion, pointing at the tests'
            // own database, so calls given this path read and write the same rows.
            string ruta = RutaBd.Archivo();

            Assert.True(clsFacturacion.FacturaElectronica(numero, ruta));
            Assert.False(clsFacturacion.FacturaAnulada(numero, ruta));
            Assert.Equal("OK", clsFacturacion.GuardarAnularFactura(numero, true, "PRUEBA", ruta));
            Assert.True(clsFacturacion.FacturaAnulada(numero, ruta));
            // Annulling returns the 2 units, so the stock is back to 10.
            Assert.Equal(10m, clsSaldosBodega.ConsultarSaldosBodega("R50", "B50", ""));
        }

        [Fact]
        public void El_tiquete_lleva_las_lineas_el_descuento_los_impuestos_por_tarifa_y_el_total()
        {
            // Company type RC is set before saving, so the receipt is laid out for that type.
            Datos.Ejecutar("update InformacionEmpresa set TipoEmpresa='RC'");
            string numero = VentaConIva("44", "9404");

            string texto = General.ImprimirFacturaTexto(numero, "", true);
            // Carriage returns are stripped before splitting, so each entry is one printed line
            // whatever the line ending.
            string[] lineas = texto.Replace("\r", "").Split('\n');

            Assert.Contains(lineas, l => l.StartsWith("R44") && l.Contains("ARTICULO R44"));
            // The subtotal is the gross of the lines, 2 × 11,900 + 5,000 = 28,800, before the
            // discount.
            Assert.Contains(lineas, l => l.StartsWith("SUBTOTAL:") && l.EndsWith(28800m.ToString("c0")));
            Assert.Contains(lineas, l => l.StartsWith("DESCUENTO:") && l.EndsWith(2380m.ToString("c0")));
            // TrimEnd is applied because the TOTAL line may end in padding.
            Assert.Contains(lineas, l => l.StartsWith("TOTAL:") && l.TrimEnd().EndsWith(26420m.ToString("c0")));
            // VAT is worked out from the tax-inclusive prices, after the discount, rate by rate.
            string iva = lineas.Single(l => l.StartsWith("19"));
            // The 19% line carries the 18,000 base and the 3,420 of VAT from VentaConIva.
            Assert.Contains(18000m.ToString("c0"), iva);
            Assert.Contains(3420m.ToString("c0"), iva);
            // The 0% line carries the 5,000 service.
            Assert.Contains(lineas, l => l.StartsWith("0") && l.Contains("%") && l.Contains(5000m.ToString("c0")));
        }

        [Fact]
        public void El_tiquete_de_una_venta_de_cortesia_lleva_la_cantidad_de_articulos()
        {
            Datos.Ejecutar("update InformacionEmpresa set TipoEmpresa='RC'");
            Datos.Sesion("1");
            Datos.Consecutivo("9406", "POS", "F46", 1, 999);
            Datos.Bodega("B46");
            Datos.Referencia("S46", 0m, 0m, servicio: true);
            Venta.Terceros("N46", "V46");
            // A zero-priced service sold with no payment and all totals at zero.
            string numero = new Venta().Linea("S46", 1m, 0m, 0m).Guardar("9406", "B46", "C46", "N46", "V46", 0, 0, 0, 0);

            string texto;
            using (new Dialogos())
                texto = General.ImprimirFacturaTexto(numero, "", true);

            // Only priced lines count as articles, so a sale of courtesies counts none.
            Assert.Contains("CANT. ART: " + 0m.ToString("c0"), texto);
        }

        [Fact]
        public void La_factura_impresa_sale_por_la_impresora_de_tiquetes()
        {
            string numero = VentaConIva("45", "9405");
            // Print jobs are read back as files from the spool folder under the test's base
            // directory.
            string carpeta = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "spool");
            // One second back, so a file written within the same second as the print still counts.
            DateTime desde = DateTime.Now.AddSeconds(-1);

            // With false the receipt is printed instead of only returned as text.
            General.ImprimirFacturaTexto(numero, "", false);

            // The receipt text goes as one job and the paper cut as the next.
            string[] impresos = Directory.GetFiles(carpeta).Where(f => File.GetLastWriteTime(f) >= desde)
                .Select(f => File.ReadAllText(f, System.Text.Encoding.GetEncoding(1252))).ToArray();
            // Exactly one job holds the invoice number.
            string tiquete = impresos.Single(t => t.Contains(numero));
            Assert.Contains("ARTICULO R45", tiquete);
            // The cut job holds only the ESC/POS initialise (ESC @) and paper cut (GS V 1) codes.
            Assert.Contains(impresos, t => t == "\u001b@\u001dV\u0001");
        }
    }
}
