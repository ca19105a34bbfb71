/*
 * Drives the customer notes screens and checks what they save to Notas_CxC1 and Notas_CxC2 and how
 * the customer's CxC balance moves. NotaCredito runs the usual path for a credit note against an
 * invoice: new note, customer, apply-to-invoice toggle, invoice pick, then the balances dialog. In
 * that dialog the first pending line is marked with the quantity to return. An optional callback
 * can change the note before it is saved. The other tests build notes by hand, adding lines either
 * straight to the grid's DataTable or through its view, and check totals, due dates and saving
 * without an invoice.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using SELRAZO.Formularios;
using SELRAZO.Tests.Reglas;
using Xunit;

namespace SELRAZO.Tests.Clientes
{
    public class NotasClientesTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test logs in before it touches a
        /// screen.
        /// </summary>
        public NotasClientesTests()
        {
            Pantalla.Ingresar();
        }

        /// <summary>
        /// A credit note made on the notes screen for the customer's invoice: the invoice's pending
        /// lines come from the balances dialog, and `devolver` units of the first one are credited.
        /// Returns what the dialog listed as pending.
        /// </summary>
        static DataTable NotaCredito(string nit, string factura, decimal devolver, out string numero, Action<drarolorNotasClientes> antesDeGuardar = null)
        {
            // Stays null if the balances dialog never opens, since only its answer fills it.
            DataTable pendientes = null;
            using (drarolorNotasClientes frm = new drarolorNotasClientes())
            {
                Pantalla.Abrir(frm);
                Pantalla.SinErrores(() => Pantalla.Clic(frm, "bbNuevo"));
                // Enter runs the customer box's KeyDown handler with the typed number, as pressing
                // Enter would.
                Pantalla.SinErrores(() => Pantalla.Enter(frm, "txtIdCliente", nit));
                Pantalla.SinErrores(() => Pantalla.Control<ToggleSwitch>(frm, "tgaplicafactura").EditValue = true);
                Pantalla.SinErrores(() =>
                {
                    Pantalla.Control<GridLookUpEdit>(frm, "cmbfactura").EditValue = factura;
                    // The handler the popup's close would trigger is called directly with a normal
                    // close, once the invoice value is already set.
                    Pantalla.Evento(frm, "cmbfactura_Closed", new DevExpress.XtraEditors.Controls.ClosedEventArgs(PopupCloseMode.Normal));
                });
                // The second argument answers the first SELRAZO dialog the click opens, the
                // balances dialog.
                Pantalla.SinErrores(() => Pantalla.Clic(frm, "bbsaldosfactura"), saldos =>
                {
                    // Copied before the edit, so the caller sees the quantities the dialog offered
                    // rather than the one typed in.
                    pendientes = DatosClientes.Tabla(Pantalla.Control<GridControl>(saldos, "grdSaldos")).Copy();
                    DataTable t = DatosClientes.Tabla(Pantalla.Control<GridControl>(saldos, "grdSaldos"));
                    // Only the first pending line is marked active, with devolver units; the other
                    // lines are left as they were.
                    t.Rows[0]["Activo"] = true;
                    t.Rows[0]["Cantidad"] = devolver;
                    Pantalla.Evento(saldos, "btnAceptar_Click");
                });
                // Runs inside SinErrores, so a change made by the callback that raises the error
                // dialog fails the test.
                if (antesDeGuardar != null) Pantalla.SinErrores(() => antesDeGuardar(frm));
                Pantalla.SinErrores(() => Pantalla.Clic(frm, "bbGuardar"));
                // The number is read after the save, while the form is still open.
                numero = Pantalla.Texto(frm, "txtNumero");
            }
            return pendientes;
        }

        [Fact]
        public void NotaCreditoContraUnaFacturaBajaElSaldoDelCliente()
        {
            DatosClientes.Cliente("910001");
            DatosClientes.Articulo("NCA1");
            string factura = DatosClientes.FacturaCredito("910001", "NCA1");

            // Returns 1 of the 2 units sold on the 238 invoice.
            NotaCredito("910001", factura, 1, out string nota);

            Assert.StartsWith("NC", nota);
            DataTable encabezado = Datos.Tabla("select Nit, Factura, Total from Notas_CxC1 where Numero=@p0", nota);
            Assert.Equal("910001", encabezado.Rows[0]["Nit"]);
            Assert.Equal(factura, encabezado.Rows[0]["Factura"]);
            // One unit at 119 gives the note total of 119.
            Assert.Equal(119m, Convert.ToDecimal(encabezado.Rows[0]["Total"]));
            DataTable lineas = Datos.Tabla("select IdReferencia, Cantidad, Valor, numerofuente from Notas_CxC2 where Numero=@p0", nota);
            Assert.Single(lineas.Rows);
            Assert.Equal("NCA1", lineas.Rows[0]["IdReferencia"]);
            Assert.Equal(1m, Convert.ToDecimal(lineas.Rows[0]["Cantidad"]));
            // The single line points back to the invoice through numerofuente.
            Assert.Equal(factura, lineas.Rows[0]["numerofuente"]);
            // The balance drops from 238 to 119.
            Assert.Equal(238m - 119m, DatosClientes.SaldoCliente("910001"));
        }

        [Fact]
        public void UnFleteSumaAlTotalDeLaNotaYSeLeRestaSuRetencion()
        {
            DatosClientes.Cliente("910003");
            using (drarolorNotasClientes frm = new drarolorNotasClientes())
            {
                Pantalla.Abrir(frm);
                Pantalla.SinErrores(() => Pantalla.Clic(frm, "bbNuevo"));
                Pantalla.SinErrores(() => Pantalla.Enter(frm, "txtIdCliente", "910003"));
                // A freight retention of 1% picked for the note.
                Pantalla.Control<TextEdit>(frm, "txtPorcentajeRetencionFlete").EditValue = 1m;
                // The freight row goes straight into the grid's DataTable, so the test calls
                // Totalizar by reflection to recompute the totals.
                DataTable detalle = DatosClientes.Tabla(Pantalla.Control<GridControl>(frm, "grdDetalle"));
                DataRow flete = detalle.NewRow();
                flete["Descripcion"] = "FLETE";
                flete["Naturaleza"] = "D";
                // esflete marks the row as freight, the value the 1% retention is taken from.
                flete["esflete"] = true;
                flete["Valor"] = 1000m;
                detalle.Rows.Add(flete);
                Pantalla.SinErrores(() => Miembros.Llamar(frm, "Totalizar"));

                // The freight of 1000 less its retention of 10.
                Assert.Equal(990m, Convert.ToDecimal(Pantalla.Control<TextEdit>(frm, "txtTotalFactura").EditValue));
            }
        }

        [Fact]
        public void UnaLineaEscritaEnLaGrillaSumaAlTotalDeLaNota()
        {
            DatosClientes.Cliente("910005");
            using (drarolorNotasClientes frm = new drarolorNotasClientes())
            {
                Pantalla.Abrir(frm);
                Pantalla.SinErrores(() => Pantalla.Clic(frm, "bbNuevo"));
                Pantalla.SinErrores(() => Pantalla.Enter(frm, "txtIdCliente", "910005"));
                // Unlike the freight test, this line goes through the view. The screen's own row
                // handling must total it without a Totalizar call.
                var vista = Pantalla.Control<DevExpress.XtraGrid.Views.Grid.GridView>(frm, "vwDetalle");
                // A line typed into the grid: its row is validated, and the check re-totals.
                Pantalla.SinErrores(() =>
                {
                    vista.AddNewRow();
                    vista.SetRowCellValue(vista.FocusedRowHandle, "Descripcion", "AJUSTE");
                    vista.SetRowCellValue(vista.FocusedRowHandle, "Naturaleza", "D");
                    vista.SetRowCellValue(vista.FocusedRowHandle, "Valor", 1000m);
                    // UpdateCurrentRow commits the new row, which is where the check that
                    // re-totals runs.
                    vista.UpdateCurrentRow();
                });

                // A single D line of 1000 with no retention leaves the total at 1000.
                Assert.Equal(1000m, Convert.ToDecimal(Pantalla.Control<TextEdit>(frm, "txtTotalFactura").EditValue));
            }
        }

        /// <summary>Changing a note's date, on both notes screens, makes it fall due the customer's credit days after the new date.</summary>
        [Fact]
        public void CambiarLaFechaDeLaNotaLaVenceLosDiasDeCreditoDespuesDeLaNuevaFecha()
        {
            DatosClientes.Cliente("910009");
            // Both screens are built before the loop, and each is disposed in turn by the using.
            foreach (Form frm in new Form[] { new drarolorNotasClientes(), new drarolorNotasClientesPOS("01", drarolorLogin.IdUsuario) })
                using (frm)
                {
                    Pantalla.Abrir(frm);
                    Pantalla.SinErrores(() => Pantalla.Clic(frm, "bbNuevo"));
                    Pantalla.SinErrores(() => Pantalla.Enter(frm, "txtIdCliente", "910009"));
                    // Setting the date goes through SinErrores so the handler that recomputes the
                    // due date runs under the error check.
                    Pantalla.SinErrores(() => Pantalla.Control<DateEdit>(frm, "dtmfecha").DateTime = new DateTime(2024, 3, 1));
                    // Cliente gives the customer 30 credit days, so the due date lands 30 days
                    // after the new date.
                    Assert.Equal(new DateTime(2024, 3, 31), Pantalla.Control<DateEdit>(frm, "dtmFechaVencimiento").DateTime);
                }
        }

        [Fact]
        public void NotaPosSinFacturaSeGuarda()
        {
            DatosClientes.Cliente("910004");
            string nota;
            using (drarolorNotasClientesPOS frm = new drarolorNotasClientesPOS("01", drarolorLogin.IdUsuario))
            {
                Pantalla.Abrir(frm);
                Pantalla.SinErrores(() => Pantalla.Clic(frm, "bbNuevo"));
                Pantalla.SinErrores(() => Pantalla.Enter(frm, "txtIdCliente", "910004"));
                // "01" is the warehouse Articulo stocks; it is set without SinErrores, so any
                // dialog it opens goes unanswered.
                Pantalla.Control<GridLookUpEdit>(frm, "cmbIdBodega").EditValue = "01";
                // The note applies to no invoice: the toggle the customer turned on is turned off,
                // and a line is typed by hand.
                Pantalla.SinErrores(() => Pantalla.Control<ToggleSwitch>(frm, "tgaplicafactura").EditValue = false);
                // The hand-typed line goes straight into the grid's DataTable, with no invoice
                // reference.
                DataTable detalle = DatosClientes.Tabla(Pantalla.Control<GridControl>(frm, "grdDetalle"));
                DataRow linea = detalle.NewRow();
                linea["Descripcion"] = "AJUSTE";
                linea["Naturaleza"] = "D";
                linea["Valor"] = 100m;
                detalle.Rows.Add(linea);
                Pantalla.SinErrores(() => Pantalla.Clic(frm, "bbGuardar"));
                nota = Pantalla.Texto(frm, "txtNumero");
            }

            // The save must produce a number, and the header it wrote stores an empty Factura.
            Assert.NotEqual("", nota);
            Assert.Equal("", Datos.Tabla("select Factura from Notas_CxC1 where Numero=@p0", nota).Rows[0]["Factura"].ToString());
        }

        [Fact]
        public void LaFacturaSoloOfreceLoQueLeQuedaPorDevolver()
        {
            DatosClientes.Cliente("910002");
            DatosClientes.Articulo("NCA2");
            string factura = DatosClientes.FacturaCredito("910002", "NCA2");

            // Two notes each return 1 unit; their out numbers are discarded.
            DataTable antes = NotaCredito("910002", factura, 1, out _);
            DataTable despues = NotaCredito("910002", factura, 1, out _);

            // The first dialog offered the 2 units sold and the second only the 1 left.
            Assert.Equal(2m, Convert.ToDecimal(antes.Rows[0]["Cantidad"]));
            Assert.Equal(1m, Convert.ToDecimal(despues.Rows[0]["Cantidad"]));
            // Two notes of 119 clear the 238 owed.
            Assert.Equal(0m, DatosClientes.SaldoCliente("910002"));
        }

        [Fact]
        public void UnaLineaNoDevuelveMasDeLoQueLeQuedaALaFactura()
        {
            DatosClientes.Cliente("910006");
            DatosClientes.Articulo("NCA6");
            string factura = DatosClientes.FacturaCredito("910006", "NCA6");
            // A first note returns 1 of the 2 units, leaving 1 for the second.
            NotaCredito("910006", factura, 1, out _);

            // Of the 2 units sold, 1 was returned: typing 2 in the line of a second note leaves 1.
            NotaCredito("910006", factura, 1, out string nota, frm =>
            {
                var vista = Pantalla.Control<DevExpress.XtraGrid.Views.Grid.GridView>(frm, "vwDetalle");
                // Row 0 of vwDetalle holds the line brought from the balances dialog. The 2 is set
                // there after the dialog closes and before the save.
                vista.SetRowCellValue(0, "Cantidad", 2m);
            });

            // What the second note saved is held to the 1 unit the invoice still had to return.
            Assert.Equal(1m, Datos.Numero("select sum(Cantidad) from Notas_CxC2 where Numero=@p0", nota));
        }
    }
}
