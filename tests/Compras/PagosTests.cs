/*
 * Supplier payables are tested through the program's own screens. The helpers open the expense or
 * payment screen, pick the numbering series, fill the header and one grid row, fire handlers
 * through Pantalla, save, and return the still-open screen so the test can read the assigned
 * number before closing it. Each test first sets up a session, supplier, bank and series, then
 * checks the SaldoCxP balance, stored totals, report data sources or the lines the split screen
 * builds. Pantalla.Dialogos only accumulates, so tests clear it before acting and call SinDialogos
 * afterwards to fail on any message that appeared. Each test uses its own supplier, bank and
 * series ids so its rows in the shared database stay apart.
 */
using System;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using SELRAZO.Formularios;
using SELRAZO.ReglasNegocio;
using SELRAZO.Tests.Reglas;
using Xunit;

namespace SELRAZO.Tests.Compras
{
    /// <summary>
    /// What is owed to suppliers: an expense caused on its screen becomes a payable, a payment
    /// (egreso) on its screen pays it off, and the payment can be spread over the oldest invoices.
    /// </summary>
    [Collection("Reglas")]
    public class PagosTests
    {
        internal const string SaldoCxP = "select SaldoInicial - Debitos + Creditos from CxP where Numero=@p0 and Nit=@p1";

        /// <summary>Causes an expense of one line on the expenses screen and saves it.</summary>
        internal static string Causar(string serie, string nit, string factura, decimal valor, int diasAtras = 0, decimal iva = 0)
        {
            // The number must be read while the screen is still open, because Gasto returns it
            // after saving without closing it.
            var frm = Gasto(serie, nit, factura, valor, diasAtras, iva);
            // Tests treat an empty number as a failed save, which is why they assert it is not "".
            string numero = Pantalla.Control<DevExpress.XtraEditors.TextEdit>(frm, "txtNumero").Text;
            Pantalla.Cerrar(frm);
            return numero;
        }

        /// <summary>The expenses screen left open on the expense it has just caused and saved.</summary>
        private static drarolorCausacionGastos Gasto(string serie, string nit, string factura, decimal valor, int diasAtras = 0, decimal iva = 0)
        {
            var frm = new drarolorCausacionGastos();
            Pantalla.Abrir(frm);
            // The series is picked before Nuevo, as a user does, so the new document is started
            // under that numbering.
            Pantalla.Serie(frm, serie);
            Pantalla.Clic(frm, "bbNuevo");
            Pantalla.Control<DevExpress.XtraEditors.TextEdit>(frm, "txtFactura").Text = factura;
            // With diasAtras the expense is backdated; the split test uses 10 and 2 days so that
            // G-33A is older than G-33B.
            Pantalla.Control<DevExpress.XtraEditors.DateEdit>(frm, "dtmfecha").DateTime = DateTime.Today.AddDays(-diasAtras);
            var txtNit = Pantalla.Control<DevExpress.XtraEditors.TextEdit>(frm, "txtIdProveedor");
            txtNit.Text = nit;
            // Setting Text does not raise Leave, so the handler that loads the supplier is called
            // directly, inside Hacer so any dialog it opens is answered and noted.
            Pantalla.Hacer(frm, () => Pantalla.Llamar(frm, "txtIdProveedor_Leave", txtNit, EventArgs.Empty));
            var v = Pantalla.Control<GridView>(frm, "vwDetalle");
            // Row edits run inside Hacer as well, so a message raised by the grid's events cannot
            // block the test.
            Pantalla.Hacer(frm, () =>
            {
                v.AddNewRow();
                v.SetRowCellValue(v.FocusedRowHandle, "Descripcion", "ARRIENDO");
                v.SetRowCellValue(v.FocusedRowHandle, "Valor", valor);
                v.SetRowCellValue(v.FocusedRowHandle, "IVA", iva);
                v.SetRowCellValue(v.FocusedRowHandle, "Naturaleza", "D");
                // Commits the new row to the grid's data source; without it the line could still
                // be in edit when the expense is saved.
                v.UpdateCurrentRow();
            });
            Pantalla.Clic(frm, "bbGuardar");
            return frm;
        }

        [Fact]
        public void Un_gasto_causado_queda_por_pagar_y_el_egreso_lo_paga()
        {
            Datos.Sesion("admin");
            ComprasTests.Proveedor("P31");
            clsBancos.Guardar("B31", "BANCO B31", true, "1234", 0);
            Datos.Consecutivo("9331", "G", "QGA", 1, 9999);
            Datos.Consecutivo("9332", "E", "QEG", 1, 9999);
            // Clears the texts noted during setup so that only the expense and payment steps are
            // checked.
            Pantalla.Dialogos.Clear();

            string gasto = Causar("9331", "P31", "G-31", 80000m);
            // SinDialogos is checked again after the payment without clearing the list, so the
            // second check covers both steps.
            Pantalla.SinDialogos();
            Assert.NotEqual("", gasto);
            Assert.Equal(80000m, Datos.Numero(SaldoCxP, "G-31", "P31"));

            var frm = Egreso("9332", "P31", "B31", "G-31");
            string egreso = Pantalla.Control<DevExpress.XtraEditors.TextEdit>(frm, "txtNumero").Text;
            Pantalla.Cerrar(frm);

            Pantalla.SinDialogos();
            Assert.NotEqual("", egreso);
            // The payment's value comes from the invoice balance that the line picked up, so it is
            // 80000 with no value typed.
            Assert.Equal(80000m, Datos.Numero("select Valor from Egresos1 where Numero=@p0", egreso));
            Assert.Equal(0m, Datos.Numero(SaldoCxP, "G-31", "P31"));
            // The bank's payments total also carries the 80000.
            Assert.Equal(80000m, Datos.Numero("select egresos from saldosbancos where idbanco='B31'"));
        }

        /// <summary>The payments screen left open on the payment it has just saved, of one line paying the supplier's invoice from the bank.</summary>
        private static drarolorEgresos Egreso(string serie, string nit, string banco, string factura)
        {
            var frm = new drarolorEgresos();
            Pantalla.Abrir(frm);
            Pantalla.Serie(frm, serie);
            Pantalla.Clic(frm, "bbNuevo");
            var txtNit = Pantalla.Control<DevExpress.XtraEditors.TextEdit>(frm, "txtIdProveedor");
            txtNit.Text = nit;
            // This screen loads the supplier on Return in the id box, so KeyDown is raised rather
            // than Leave.
            Pantalla.Hacer(frm, () => Pantalla.Llamar(frm, "txtIdProveedor_KeyDown", txtNit, new KeyEventArgs(Keys.Return)));
            Pantalla.Control<DevExpress.XtraEditors.LookUpEdit>(frm, "cmbIdBanco").EditValue = banco;
            var v = Pantalla.Control<GridView>(frm, "vwDetalle");
            Pantalla.Hacer(frm, () =>
            {
                v.AddNewRow();
                // Each line carries its own Nit alongside the header's supplier.
                v.SetRowCellValue(v.FocusedRowHandle, "Nit", nit);
                v.SetRowCellValue(v.FocusedRowHandle, "Descripcion", "PAGO ARRIENDO");
                // Choosing the invoice brings its balance as the line's value.
                v.SetRowCellValue(v.FocusedRowHandle, "Factura", factura);
                v.UpdateCurrentRow();
            });
            Pantalla.Clic(frm, "bbGuardar");
            return frm;
        }

        /// <summary>A payment sent by mail ("Enviar Correo") reaches the address confirmed in the prompt, its PDF attached.</summary>
        [Fact]
        public void Un_egreso_enviado_por_correo_llega_a_la_direccion_confirmada_con_su_pdf()
        {
            Datos.Sesion("admin");
            ComprasTests.Proveedor("P63");
            Datos.Ejecutar("update Proveedores set Email='p63@correo.example' where Nit='P63'");
            clsBancos.Guardar("B63", "BANCO B63", true, "6363", 0);
            Datos.Consecutivo("9363", "G", "QGR", 1, 9999);
            Datos.Consecutivo("9364", "E", "QER", 1, 9999);
            Causar("9363", "P63", "G-63", 10000m);
            var frm = Egreso("9364", "P63", "B63", "G-63");
            // The voucher's PDF is written to the images folder of the settings first.
            string carpeta = ConfigurationManager.AppSettings["RutaImagenes"];
            bool nueva = !Directory.Exists(carpeta);
            Directory.CreateDirectory(carpeta);
            try
            {
                // OK accepts the prompt with the address it shows; the static answer is put back
                // to Cancel in finally so later tests are not affected.
                Pantalla.RespuestaVentana = DialogResult.OK;
                Pantalla.Clic(frm, "bbEnviarCorreo");
            }
            finally
            {
                Pantalla.RespuestaVentana = DialogResult.Cancel;
                Pantalla.Cerrar(frm);
                if (nueva) Directory.Delete(carpeta, true);
            }

            string eml = Directory.GetFiles(Path.Combine(SELRAZO.Tests.Exportes.Pantalla.Servicios, "correo"), "*.eml").Single(c => File.ReadAllText(c).Contains("X-Receiver: p63@correo.example"));
            // The attachments sit in a folder named like the .eml without its extension; exactly
            // one file is expected, and it must start with the PDF signature.
            Assert.StartsWith("%PDF", File.ReadAllText(Assert.Single(Directory.GetFiles(Path.ChangeExtension(eml, null)))));
        }

        [Fact]
        public void Las_cuentas_por_pagar_muestran_lo_que_se_le_debe_al_proveedor()
        {
            Datos.Sesion("admin");
            ComprasTests.Proveedor("P32");
            Datos.Consecutivo("9333", "G", "QGB", 1, 9999);
            Pantalla.Dialogos.Clear();
            Causar("9333", "P32", "G-32", 25000m);

            var frm = new SELRAZO.drarolorCxP("CUENTAS POR PAGAR", "P32", "");
            Pantalla.Abrir(frm);
            var visor = Pantalla.Control<Microsoft.Reporting.WinForms.ReportViewer>(frm, "reportViewer1");
            // Reads the table behind the report's data source named "cxp"; First throws if the
            // screen bound no such source.
            var cxp = (DataTable)visor.LocalReport.DataSources.First(d => d.Name == "cxp").Value;
            Pantalla.Cerrar(frm);

            Pantalla.SinDialogos();
            // P32 has a single expense, so the report must list exactly that invoice with its full
            // 25000.
            Assert.Single(cxp.Rows);
            Assert.Equal("G-32", cxp.Rows[0]["Factura"]);
            Assert.Equal(25000m, Convert.ToDecimal(cxp.Rows[0]["Saldo"]));
        }

        [Fact]
        public void Repartir_un_pago_abona_primero_las_facturas_mas_viejas()
        {
            Datos.Sesion("admin");
            ComprasTests.Proveedor("P33");
            Datos.Consecutivo("9334", "G", "QGC", 1, 9999);
            Pantalla.Dialogos.Clear();
            // G-33A (30000) is dated 10 days back and G-33B (50000) 2 days back, which fixes the
            // order in which the payment is spread.
            Causar("9334", "P33", "G-33A", 30000m, diasAtras: 10);
            Causar("9334", "P33", "G-33B", 50000m, diasAtras: 2);

            var frm = new drarolorEgresosRepartirValorEnFacturas("P33");
            Pantalla.Abrir(frm);
            // 40000 is spread from the oldest invoice: G-33A takes its full 30000, and the
            // remaining 10000 goes to G-33B, leaving 40000 of that invoice unpaid.
            Pantalla.Control<DevExpress.XtraEditors.TextEdit>(frm, "txtabono").EditValue = 40000m;
            Pantalla.Clic(frm, "btnAgregar");
            Pantalla.Clic(frm, "btnGuardar");
            // The generated lines are read from the screen's table after saving, in the order the
            // split produced them.
            DataTable lineas = frm.dtregistros;

            Pantalla.SinDialogos();
            Assert.Equal(2, lineas.Rows.Count);
            Assert.Equal("G-33A", lineas.Rows[0]["Factura"]);
            Assert.Equal(30000m, Convert.ToDecimal(lineas.Rows[0]["Valor"]));
            Assert.Equal("G-33B", lineas.Rows[1]["Factura"]);
            Assert.Equal(10000m, Convert.ToDecimal(lineas.Rows[1]["Valor"]));
            Assert.Equal("D", lineas.Rows[1]["Naturaleza"]);
        }

        [Fact]
        public void El_iva_de_un_gasto_se_suma_a_lo_que_se_debe()
        {
            Datos.Sesion("admin");
            ComprasTests.Proveedor("P34");
            Datos.Consecutivo("9335", "G", "QGD", 1, 9999);
            Pantalla.Dialogos.Clear();

            // An IVA of 19 on a value of 100000 gives totaliva 19000, and the payable becomes
            // 100000 + 19000 = 119000.
            string gasto = Causar("9335", "P34", "G-34", 100000m, iva: 19m);

            Pantalla.SinDialogos();
            Assert.NotEqual("", gasto);
            Assert.Equal(19000m, Datos.Numero("select totaliva from Gastos1 where Numero=@p0", gasto));
            Assert.Equal(119000m, Datos.Numero(SaldoCxP, "G-34", "P34"));
        }

        [Fact]
        public void Guardar_de_nuevo_un_gasto_de_un_mes_anterior_guarda_su_nuevo_total()
        {
            Datos.Sesion("admin");
            ComprasTests.Proveedor("P35");
            Datos.Consecutivo("9336", "G", "QGE", 1, 9999);
            Pantalla.Dialogos.Clear();
            // The screen is kept open after the first save so the same expense can be edited and
            // saved again.
            var frm = Gasto("9336", "P35", "G-35", 50000m);
            string gasto = Pantalla.Control<DevExpress.XtraEditors.TextEdit>(frm, "txtNumero").Text;
            // The expense belongs to the month before the one worked in now, and is saved again
            // with a new value.
            Datos.Ejecutar("update Gastos1 set Mes=@p0 where Numero=@p1", DateTime.Today.AddMonths(-1).ToString("yyyyMM"), gasto);
            // The screen is put in edit mode as its Edit button does (this build wires no handler to it).
            Pantalla.Hacer(frm, () => { Pantalla.Llamar(frm, "BloqueaMenu", true); Pantalla.Llamar(frm, "BloquearControles", false); });
            var v = Pantalla.Control<GridView>(frm, "vwDetalle");
            // Row handle 0 is the expense's only line; its value goes from 50000 to 70000, and
            // both the payable and the stored total must follow.
            Pantalla.Hacer(frm, () => v.SetRowCellValue(0, "Valor", 70000m));
            Pantalla.Clic(frm, "bbGuardar");
            Pantalla.Cerrar(frm);

            Pantalla.SinDialogos();
            Assert.NotEqual("", gasto);
            Assert.Equal(70000m, Datos.Numero(SaldoCxP, "G-35", "P35"));
            Assert.Equal(70000m, Datos.Numero("select total from Gastos1 where Numero=@p0", gasto));
        }
    }
}
