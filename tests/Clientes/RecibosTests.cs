/*
 * Exercises the customer receipts screen from entry to save, void, printing and accounting export,
 * and checks the rows written to Recibos1, Recibos2, FormasPago, CxC and the bank balances.
 * ReciboNuevo opens a new receipt for a customer with one C line paying an invoice, and Linea adds
 * further lines through the grid view. Guardar saves it, answering the payment dialog with the
 * whole amount in cash, and reports what that dialog asked for. One test calls clsRecibos.Guardar
 * directly with hand-built tables to follow the bank balance through save, edit and void.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Microsoft.Reporting.WinForms;
using SELRAZO.Formularios;
using SELRAZO.Tests.Reglas;
using Xunit;

namespace SELRAZO.Tests.Clientes
{
    public class RecibosTests
    {
        public RecibosTests()
        {
            // xUnit builds a new instance per test, so every test starts logged in.
            Pantalla.Ingresar();
        }

        /// <summary>A new receipt for the customer with a payment of `abono` on the invoice.</summary>
        static drarolorRecibos ReciboNuevo(string nit, string factura, decimal abono)
        {
            // The form is returned shown and undisposed; each caller wraps it in a using.
            drarolorRecibos frm = new drarolorRecibos();
            Pantalla.Abrir(frm);
            Pantalla.SinErrores(() => Pantalla.Clic(frm, "bbNuevo"));
            Pantalla.SinErrores(() => Pantalla.Enter(frm, "txtIdCliente", nit));
            // The payment goes in as a C line against the invoice.
            Linea(frm, factura, abono, "C");
            return frm;
        }

        /// <summary>Adds a detail line of the given nature (C or D) to the receipt.</summary>
        static void Linea(drarolorRecibos frm, string factura, decimal valor, string naturaleza)
        {
            GridView vw = Pantalla.Control<GridView>(frm, "vwDetalle");
            // The same steps as a user typing into the grid: a new row, its cells, then
            // UpdateCurrentRow to commit it so the screen's row handling runs.
            Pantalla.SinErrores(() =>
            {
                vw.AddNewRow();
                vw.SetRowCellValue(vw.FocusedRowHandle, "Factura", factura);
                vw.SetRowCellValue(vw.FocusedRowHandle, "Valor", valor);
                vw.SetRowCellValue(vw.FocusedRowHandle, "Naturaleza", naturaleza);
                vw.UpdateCurrentRow();
            });
        }

        /// <summary>Saves the receipt, paid in cash in the payment dialog; aPagar is what it asked for.</summary>
        static string Guardar(drarolorRecibos frm, out decimal aPagar)
        {
            // An out parameter can't be assigned inside a lambda, so the dialog answer writes this
            // local, which is copied to aPagar afterwards.
            decimal total = 0;
            Pantalla.SinErrores(() => Pantalla.Clic(frm, "bbGuardar"), pagos =>
            {
                // The whole amount in cash: the cash row, then the Total button.
                GridView medios = Pantalla.Control<GridView>(pagos, "vwDetalle");
                // If several rows have Codigo "10" the last one is focused; if none does, the
                // focus stays where it was.
                for (int i = 0; i < medios.RowCount; i++)
                    if (medios.GetRowCellValue(i, "Codigo").ToString() == "10") medios.FocusedRowHandle = i;
                // The Total button runs with the cash row focused.
                Pantalla.Evento(pagos, "btnTotal_Click");
                // txtTotalFactura is read before finishing, while the dialog still holds the
                // amount it asked for.
                total = Convert.ToDecimal(Pantalla.Control<DevExpress.XtraEditors.TextEdit>(pagos, "txtTotalFactura").EditValue);
                Pantalla.Evento(pagos, "btnFinalizar_Click");
            });
            aPagar = total;
            // The number is read from the form after the save, while it is still open.
            return Pantalla.Texto(frm, "txtNumero");
        }

        [Fact]
        public void ReciboAbonaALaFacturaDelCliente()
        {
            DatosClientes.Cliente("920001");
            DatosClientes.Articulo("RCA1");
            string factura = DatosClientes.FacturaCredito("920001", "RCA1");

            string recibo;
            decimal pagado;
            // 100 is paid on the 238 invoice.
            using (drarolorRecibos frm = ReciboNuevo("920001", factura, 100))
                recibo = Guardar(frm, out pagado);

            Assert.StartsWith("R", recibo);
            // The payment dialog asked for exactly the 100 paid.
            Assert.Equal(100m, pagado);
            DataTable lineas = Datos.Tabla("select Factura, Valor, Naturaleza from Recibos2 where Numero=@p0", recibo);
            Assert.Single(lineas.Rows);
            Assert.Equal(factura, lineas.Rows[0]["Factura"]);
            // FormasPago nets to 100 after Valor minus Devuelta.
            Assert.Equal(100m, Datos.Numero("select sum(Valor - Devuelta) from FormasPago where Numero=@p0 and Tipo='R'", recibo));
            // 138 is left owing.
            Assert.Equal(138m, DatosClientes.SaldoCliente("920001"));
        }

        [Fact]
        public void UnDebitoAUnDocumentoSinCarteraQuedaEnDebitos()
        {
            DatosClientes.Cliente("920004");
            DatosClientes.Articulo("RCA4");
            string factura = DatosClientes.FacturaCredito("920004", "RCA4");

            decimal pagado;
            using (drarolorRecibos frm = ReciboNuevo("920004", factura, 238))
            {
                // A D line of 50 on CH920004, a document with no CxC row before the receipt.
                Linea(frm, "CH920004", 50, "D");
                Guardar(frm, out pagado);
            }

            // The dialog asks for 238 minus 50, which is 188.
            Assert.Equal(188m, pagado);
            // The debit opens a CxC row for that document with 50 owed. Since the invoice is paid
            // off, that 50 is the customer's whole balance.
            Assert.Equal(50m, Datos.Numero("select Debitos - Creditos from CxC where Numero='CH920004'"));
            Assert.Equal(50m, DatosClientes.SaldoCliente("920004"));
        }

        [Fact]
        public void AnularUnReciboConservaSusPagosAnulados()
        {
            DatosClientes.Cliente("920005");
            DatosClientes.Articulo("RCA5");
            string factura = DatosClientes.FacturaCredito("920005", "RCA5");

            string recibo;
            using (drarolorRecibos frm = ReciboNuevo("920005", factura, 100))
            {
                recibo = Guardar(frm, out decimal pagado);
                // The void click opens a reason dialog, which is answered with text in txtValor
                // and then accepted.
                Pantalla.SinErrores(() => Pantalla.Clic(frm, "bbAnular"), motivo =>
                {
                    Pantalla.Control<Control>(motivo, "txtValor").Text = "PRUEBA";
                    Pantalla.Evento(motivo, "btnAceptar_Click");
                });
            }

            // The receipt header is marked void.
            Assert.True(Convert.ToBoolean(Datos.Tabla("select Anulado from Recibos1 where Numero=@p0", recibo).Rows[0]["Anulado"]));
            DataTable pagos = Datos.Tabla("select Valor, Anulado from FormasPago where Numero=@p0 and Tipo='R'", recibo);
            Assert.Single(pagos.Rows);
            // Its single payment row is kept rather than deleted, and marked void too.
            Assert.True(Convert.ToBoolean(pagos.Rows[0]["Anulado"]));
        }

        [Fact]
        public void EditarOAnularUnReciboDevuelveAlBancoLoQueLeSumo()
        {
            // Consecutive 9275 for the receipts saved below, payment method M75 flagged in
            // muevebancos, and bank BK75 starting at zero.
            Datos.Consecutivo("9275", "R75", "RBZ", 1, 999);
            Datos.Ejecutar("insert into MediosPago(Codigo, descripcion, estado, muevebancos) values('M75', 'CONSIGNACION 75', 0, 1)");
            Datos.Ejecutar("insert into saldosbancos(idbanco, saldoinicial, recibos, egresos, ventas) values('BK75', 0, 0, 0, 0)");
            // Detail and payment rows are string-column tables passed straight to
            // clsRecibos.Guardar, with no screen involved.
            DataTable detalle = new DataTable();
            foreach (string c in new[] { "Factura", "Valor", "Descripcion", "Naturaleza", "Anulado", "IdConceptoContable", "Documento", "porcentaje", "base" })
                detalle.Columns.Add(c);
            detalle.Rows.Add("", "100", "CONSIGNACION", "C", "False", "", "", "", "");
            // Builds a new payment table on each call, so every Guardar gets its own rows: 100
            // through M75 into BK75.
            Func<DataTable> pago = () =>
            {
                DataTable t = new DataTable();
                foreach (string c in new[] { "ID", "Codigo", "Cheque", "Entidad", "FechaCobro", "Valor", "Devuelta", "Anulado" })
                    t.Columns.Add(c);
                t.Rows.Add("", "M75", "", "BK75", DateTime.Today.ToString(), "100", "0", "False");
                return t;
            };

            // An empty number creates the receipt; the next call saves it again under the number
            // returned.
            string recibo = SELRAZO.ReglasNegocio.clsRecibos.Guardar("9275", "", false, "920006", "", "", detalle, pago(), "", DateTime.Now, "1");
            SELRAZO.ReglasNegocio.clsRecibos.Guardar("9275", recibo, false, "920006", "", "", detalle, pago(), "", DateTime.Now, "1");
            // The bank shows 100 rather than 200, so the edit takes back what the first save added
            // before adding it again.
            Assert.Equal(100m, Datos.Numero("select recibos from saldosbancos where idbanco='BK75'"));

            // Annulled as the screen does it, with no payment methods.
            SELRAZO.ReglasNegocio.clsRecibos.Guardar("9275", recibo, true, "920006", "", "", detalle, null, "", DateTime.Now, "1");
            // Voiding takes the 100 back as well, leaving the bank's receipts at zero.
            Assert.Equal(0m, Datos.Numero("select recibos from saldosbancos where idbanco='BK75'"));
        }

        [Fact]
        public void LaRetencionAplicadaSeDescuentaDelPagoYNoDelSaldo()
        {
            DatosClientes.Cliente("920002");
            DatosClientes.Articulo("RCA2");
            string factura = DatosClientes.FacturaCredito("920002", "RCA2");
            // A withholding tax RF25 of 2.5% with zero base and account 135515.
            Datos.Ejecutar("insert into Impuestos1(Codigo, Descripcion, Estado) values('RF25', 'RETEFUENTE 2.5', 1)");
            Datos.Ejecutar("insert into Impuestos2(ID, Codigo, Tipo, Porcentaje, Base, venta) values('RF25_1', 'RF25', 2, 2.5, 0, '135515')");

            string recibo;
            decimal pagado;
            using (drarolorRecibos frm = ReciboNuevo("920002", factura, 238))
            {
                // The taxes dialog is answered by marking only RF25 to apply and accepting.
                Pantalla.SinErrores(() => Pantalla.Evento(frm, "aplicarImpuestosToolStripMenuItem_Click"), retenciones =>
                {
                    DataTable impuestos = DatosClientes.Tabla(Pantalla.Control<GridControl>(retenciones, "grdImpuestos"));
                    foreach (DataRow r in impuestos.Rows) r["Aplicar"] = r["Codigo"].ToString() == "RF25";
                    Pantalla.Evento(retenciones, "btnAceptar_Click");
                });
                recibo = Guardar(frm, out pagado);
            }

            // The withholding is 2.5% of the invoice's subtotal (200): 5.
            Assert.Equal(233m, pagado);
            // The withholding is saved as a D line with no invoice, value 5 on base 200, and the
            // tax's account.
            DataTable retencion = Datos.Tabla("select Factura, Valor, Naturaleza, IdConceptoContable, base, porcentaje from Recibos2 where Numero=@p0 and Naturaleza='D'", recibo);
            Assert.Single(retencion.Rows);
            Assert.Equal(5m, Convert.ToDecimal(retencion.Rows[0]["Valor"]));
            Assert.Equal(200m, Convert.ToDecimal(retencion.Rows[0]["base"]));
            Assert.Equal("135515", retencion.Rows[0]["IdConceptoContable"]);
            Assert.Equal("", retencion.Rows[0]["Factura"].ToString());
            // The balance reaches 0 because the C line still credits the full 238.
            Assert.Equal(0m, DatosClientes.SaldoCliente("920002"));
        }

        [Fact]
        public void LaExportacionContableConservaLosDecimalesConComaDecimal()
        {
            // Saved so the finally block can put it back.
            CultureInfo cultura = Thread.CurrentThread.CurrentCulture;
            string ruta = Exportes.Pantalla.Temporal(".txt");
            using (drarolorRecibos frm = new drarolorRecibos())
            {
                Pantalla.Abrir(frm);
                // The form's IdConsecutivo field, read by reflection, names the consecutive whose
                // export query is swapped.
                string consecutivo = Miembros.Campo<string>(frm, "IdConsecutivo");
                foreach (string fecha in new[] { "dtmfechainicio", "dtmfechafin" })
                    Pantalla.Control<DevExpress.XtraEditors.DateEdit>(frm, fecha).DateTime = DateTime.Today;
                // The query is replaced with one returning a decimal and a text that contains a
                // comma.
                Datos.Ejecutar("update Consecutivos set querycontabilidad=@p0 where IdConsecutivo=@p1",
                    "select cast(1234.56 as decimal(18,2)) as Valor, 'CAJA, GENERAL' as Detalle", consecutivo);
                try
                {
                    // es-CO writes decimals with a comma, which is what the export must not carry
                    // into the value.
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("es-CO");
                    // Exportes.Pantalla.Archivo is set to the temporary path that the file is
                    // later read from.
                    Exportes.Pantalla.Archivo = ruta;
                    Exportes.Pantalla.Llamar(frm, "btnaceptarexportarmega_Click");
                }
                finally
                {
                    // Restores the culture and clears the query even when the export throws, so
                    // later tests see neither.
                    Thread.CurrentThread.CurrentCulture = cultura;
                    Datos.Ejecutar("update Consecutivos set querycontabilidad=null where IdConsecutivo=@p0", consecutivo);
                }
            }
            // The value keeps its point under es-CO, the comma inside the detail is gone, and the
            // two fields are joined by "!".
            Assert.Equal("1234.56!CAJA GENERAL", File.ReadAllText(ruta).Trim());
            File.Delete(ruta);
        }

        [Fact]
        public void ElReciboImpresoTotalizaSusLineas()
        {
            DatosClientes.Cliente("920003");
            DatosClientes.Articulo("RCA3");
            string factura = DatosClientes.FacturaCredito("920003", "RCA3");

            object total = null;
            using (drarolorRecibos frm = ReciboNuevo("920003", factura, 150))
            {
                Guardar(frm, out decimal pagado);
                // The print dialog is answered by reading the first row of the viewer's DataSet1
                // source.
                Pantalla.SinErrores(() => Pantalla.Clic(frm, "bbImprimir"), reporte =>
                {
                    ReportViewer visor = Pantalla.Control<ReportViewer>(reporte, "reportViewer1");
                    DataTable datos = (DataTable)visor.LocalReport.DataSources.First(d => d.Name == "DataSet1").Value;
                    total = datos.Rows[0]["TotalDocumento"];
                });
            }
            // One C line of 150 makes the printed document total 150.
            Assert.Equal(150m, Convert.ToDecimal(total));
        }
    }
}
