/*
 * Checks that General's print routines print an invoice, a short invoice, a credit note, a
 * remission and a consumption ticket for another company's .config path, and that they print an
 * employee's worked-hours slip. Impreso takes a snapshot of the receipt printers' jobs. It then
 * runs the print inside En, which closes error windows and message boxes and keeps their texts,
 * and hands the print the path from Reglas.RutaBd.Archivo(). It returns only what was printed
 * after the snapshot. The remission and ticket tests insert their own rows first, and the hours
 * test counts lines of a page log instead of reading receipt printers.
 */
using System;
using System.IO;
using SELRAZO.ReglasNegocio;
using Xunit;
using static SELRAZO.Tests.Informes.Movimientos;
using static SELRAZO.Tests.Informes.Pantalla;

namespace SELRAZO.Tests.Informes
{
    /// <summary>
    /// The receipts and slips the program prints as text or through a report. The text receipts
    /// are printed here for another company's database: bd_Admin is then the path of that
    /// company's .config file, whose globalConexion the print reads (here one naming the tests'
    /// own database).
    /// </summary>
    [Collection("Informes")]
    public class ImpresionTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so Movimientos' Cargar and the admin session
        /// run before every test. The Informes collection keeps these tests from running alongside
        /// the other classes of that collection.
        /// </summary>
        public ImpresionTests()
        {
            Cargar();
            Reglas.Datos.Sesion("admin");
        }

        /// <summary>What the receipt printers received while imprimir ran with such a .config path.</summary>
        static string Impreso(Action<string> imprimir)
        {
            // Trabajos lists the jobs the printers already hold. Passing that list to Impreso lets
            // it return only the output of this print, not that of earlier tests.
            string[] antes = Pos.Pantalla.Trabajos();
            // En takes a Func<T>, so the action is wrapped to return a dummy 0. Message boxes and
            // error windows that the print opens are closed and their texts kept in Pantalla's
            // lists.
            En(() => { imprimir(Reglas.RutaBd.Archivo()); return 0; });
            return Pos.Pantalla.Impreso(antes);
        }

        [Fact]
        public void La_factura_de_otra_empresa_se_muestra_con_su_numero()
        {
            string texto = "";
            // ImprimirFacturaTexto returns the receipt text, so this test checks that returned
            // text. The printer output that Impreso collects is ignored.
            Impreso(config => texto = General.ImprimirFacturaTexto("INF1", config, true));
            Assert.Contains("INF1", texto);
        }

        [Fact]
        public void La_factura_corta_de_otra_empresa_se_imprime()
        {
            Assert.Contains("INF1", Impreso(config => General.ImprimirFacturaTextoCorta("INF1", config)));
        }

        [Fact]
        public void La_nota_de_otra_empresa_se_imprime()
        {
            Assert.Contains("INFNC1", Impreso(config => General.ImprimirNotaClientesTexto("INFNC1", config)));
        }

        [Fact]
        public void La_remision_de_otra_empresa_se_imprime()
        {
            // The 'if not exists' guard keeps a rerun against the same database from inserting a
            // second IMPR1 header. @p0 is bound to Movimientos' Inicio.
            Reglas.Datos.Ejecutar(@"if not exists(select Numero from Remisiones1 where Numero='IMPR1')
                insert into Remisiones1(Numero, Anulado, IdBodega, Nit, Vendedor, Descuento, IdUsuario, Fecha, IdCaja, subtotal, valordescuento, valoriva, valorimpoconsumo, total)
                values('IMPR1', 0, '01', 'INF222', 'INFV', 0, 'admin', @p0, '01', 50, 0, 0, 0, 50)", Inicio);
            // The detail row points at IMPR1 through Numero. Its description AGUA is the text the
            // assertion looks for in the printed output.
            Reglas.Datos.Ejecutar(@"if not exists(select ID from Remisiones2 where ID='IMPR1-1')
                insert into Remisiones2(ID, Numero, IdReferencia, Descripcion, Cantidad, Valor, Descuento, IVA, Anulado, impoconsumo, lote)
                values('IMPR1-1', 'IMPR1', 'INFP2', 'AGUA', 1, 50, 0, 0, 0, 0, '')");
            Assert.Contains("AGUA", Impreso(config => General.ImprimirRemisionesTexto("IMPR1", config)));
        }

        [Fact]
        public void El_comprobante_de_consumo_de_otra_empresa_se_imprime()
        {
            // The same guarded inserts build a consumption ticket IMPT1 and its one AGUA line, so
            // ImprimirComprobanteConsumo has something to print.
            Reglas.Datos.Ejecutar(@"if not exists(select Numero from Ticket1 where Numero='IMPT1')
                insert into Ticket1(Numero, anulado, IdBodega, Nit, Vendedor, Descuento, IdUsuario, Fecha, IdCaja, numerocajaapertura, subtotal, valordescuento, valoriva, valorimpoconsumo, total, valorpropina)
                values('IMPT1', 0, '01', 'INF222', 'INFV', 0, 'admin', @p0, '01', '0000090001', 50, 0, 0, 0, 50, 0)", Inicio);
            Reglas.Datos.Ejecutar(@"if not exists(select ID from Ticket2 where ID='IMPT1-1')
                insert into Ticket2(ID, numero, IdReferencia, Descripcion, Cantidad, Valor, Descuento, IVA, Anulado, impoconsumo, oculto, tipo)
                values('IMPT1-1', 'IMPT1', 'INFP2', 'AGUA', 1, 50, 0, 0, 0, 0, 0, 0)");
            Assert.Contains("AGUA", Impreso(config => General.ImprimirComprobanteConsumo("IMPT1", config)));
        }

        [Fact]
        public void Las_horas_trabajadas_de_un_empleado_se_imprimen()
        {
            DateTime ingreso = new DateTime(2025, 4, 12, 8, 0, 0);
            // Deleting first leaves exactly one IMPE1 row on each run, with an exit 8 hours 30
            // minutes after the entry.
            Reglas.Datos.Ejecutar("delete from controlempleados where codigo='IMPE1'");
            Reglas.Datos.Ejecutar("insert into controlempleados(codigo, nombres, fechaingreso, fechasalida) values('IMPE1', 'ANA IMP', @p0, @p1)", ingreso, ingreso.AddHours(8).AddMinutes(30));
            // Ensures the temp folder under the base directory exists before the slip is printed.
            Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + "temp\\");
            // The slip is printed as a PDF on the POS queue of the tests' CUPS scheduler, whose
            // page log lists each job.
            string log = Path.Combine(Path.GetDirectoryName(Environment.GetEnvironmentVariable("CUPS_SERVER")), "page_log");
            // Counts the page log's lines and takes a missing log as 0 jobs, so the first job ever
            // logged still shows as a rise over antes.
            Func<int> trabajos = () => File.Exists(log) ? File.ReadAllLines(log).Length : 0;
            int antes = trabajos();
            // Errores is a static list shared by every test, so it is cleared to hold only this
            // print's errors.
            Errores.Clear();

            // The period runs from midnight of the entry day to midnight of the next day, which
            // covers the whole shift inserted above.
            En(() => { General.ImprimirHorasTrabajadas("IMPE1", ingreso.Date, ingreso.Date.AddDays(1), "POS"); return 0; });

            Assert.Empty(Errores);
            // SpinUntil polls for up to 10000 ms until the log grows, because the job may be
            // logged only after ImprimirHorasTrabajadas returns. On a timeout it returns false and
            // the test fails.
            Assert.True(System.Threading.SpinWait.SpinUntil(() => trabajos() > antes, 10000));
        }
    }
}
