/*
 * Drives three invoice screens against data built by DatosClientes. Each test makes a customer, an
 * article and a credit invoice, then opens the form, sets its controls by name and raises its
 * handlers through Pantalla. The constructor logs in before every test, because xUnit builds a new
 * instance of the class for each one. Results are read back from the form's grid data or from the
 * database through Datos. Every figure rests on the invoice of 238, which the totalling test
 * asserts is a 200 subtotal plus 38 of tax.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using SELRAZO.Formularios;
using SELRAZO.Tests.Reglas;
using Xunit;

namespace SELRAZO.Tests.Clientes
{
    public class FacturasTests
    {
        public FacturasTests()
        {
            Pantalla.Ingresar();
        }

        [Fact]
        public void FacturasGeneradasListaLasDelDiaYMuestraUnaEnPantalla()
        {
            DatosClientes.Cliente("970001");
            DatosClientes.Articulo("FGA1");
            // The customer and article codes are different in each test, so the Select and Single
            // lookups below match only this test's rows.
            string factura = DatosClientes.FacturaCredito("970001", "FGA1");

            using (drarolorFacturasGeneradas frm = new drarolorFacturasGeneradas(""))
            {
                Pantalla.Abrir(frm);
                // The range runs from today to tomorrow, so an invoice dated today falls inside it
                // whether or not the end bound is inclusive.
                Pantalla.Control<DateEdit>(frm, "dtmFechaInicio").DateTime = DateTime.Today;
                Pantalla.Control<DateEdit>(frm, "dtmFechaFin").DateTime = DateTime.Today.AddDays(1);
                Pantalla.SinErrores(() => Pantalla.Evento(frm, "btnconsultar_Click"));
                DataTable facturas = DatosClientes.Tabla(Pantalla.Control<GridControl>(frm, "grdFacturas"));
                // Select filters the grid's own table by number, so other invoices of the day
                // listed there don't affect the check.
                DataRow[] fila = facturas.Select("Numero='" + factura + "'");
                Assert.Single(fila);
                // For a credit invoice, the full 238 shows both as Total and in the CREDITO
                // column.
                Assert.Equal(238m, Convert.ToDecimal(fila[0]["Total"]));
                Assert.Equal(238m, Convert.ToDecimal(fila[0]["CREDITO"]));

                GridView vw = Pantalla.Control<GridView>(frm, "vwFacturas");
                // The row handle is taken as the row's index in the table, which relies on the
                // view showing rows in table order.
                vw.FocusedRowHandle = facturas.Rows.IndexOf(fila[0]);
                string texto = null;
                // btnEnPantalla_Click opens a second form, and the second lambda receives it. The
                // lambda reads the printed text and closes the form so the test can go on.
                Pantalla.SinErrores(() => Pantalla.Evento(frm, "btnEnPantalla_Click"), pantalla =>
                {
                    texto = Pantalla.Texto(pantalla, "txtFactura");
                    pantalla.Close();
                });
                Assert.Contains(factura, texto);
                Assert.Contains("ARTICULO FGA1", texto);
            }
        }

        /// <summary>
        /// An invoice mailed from the invoicing screen ("Enviar Correo") reaches the mail server's
        /// stand-in, its PDF attached (the stand-in's mail folder, as tests/run.sh starts it).
        /// </summary>
        [Fact]
        public void UnaFacturaEnviadaPorCorreoLlegaConSuPdf()
        {
            DatosClientes.Cliente("970003");
            // The customer needs an Email for the mail to have a receiver, and the .eml file is
            // later found by that receiver header.
            Datos.Ejecutar("update Clientes set Email='cliente970003@correo.example' where IdCliente='970003'");
            DatosClientes.Articulo("FGA3");
            string factura = DatosClientes.FacturaCredito("970003", "FGA3");

            using (drarolorFacturacion frm = new drarolorFacturacion(false))
            {
                Pantalla.Abrir(frm);
                // Setting SelectedValue in code does not raise SelectionChangeCommitted, which
                // fires only on a user's choice, so the handler is raised by hand on the next
                // line.
                Pantalla.Control<ComboBox>(frm, "cmbConsecutivo").SelectedValue = "10";
                Pantalla.SinErrores(() => Pantalla.Evento(frm, "cmbConsecutivo_SelectionChangeCommitted"));
                GridView busqueda = Pantalla.Control<GridView>(frm, "vwbusqueda");
                // LocateByValue gives the handle of the row whose Numero equals the invoice.
                // Focusing it and then raising the double-click loads that invoice into the form.
                busqueda.FocusedRowHandle = busqueda.LocateByValue("Numero", factura);
                Pantalla.SinErrores(() => Pantalla.Evento(frm, "vwbusqueda_DoubleClick"));
                // Clicking bbCorreo opens the mail dialog, whose Enviar button is pressed.
                // SinErrores returns the messages seen, and the success text must be among them.
                List<string> vistos = Pantalla.SinErrores(() => Pantalla.Clic(frm, "bbCorreo"),
                    correo => Pantalla.Control<Button>(correo, "btnEnviar").PerformClick());
                Assert.Contains(vistos, v => v.Contains("El correo se ha enviado correctamente!"));
            }

            // Single fails if no saved mail, or more than one, carries this customer's receiver
            // header.
            string[] correos = Directory.GetFiles(Path.Combine(SELRAZO.Tests.Exportes.Pantalla.Servicios, "correo"), "*.eml");
            string eml = correos.Single(c => File.ReadAllText(c).Contains("X-Receiver: cliente970003@correo.example"));
            // The attachments sit in a folder named after the .eml file without its extension, and
            // exactly one file must be there.
            string adjunto = Assert.Single(Directory.GetFiles(Path.ChangeExtension(eml, null)));
            // A PDF file begins with the %PDF signature, so the start of the attachment shows what
            // it is.
            Assert.StartsWith("%PDF", File.ReadAllText(adjunto));
        }

        [Fact]
        public void TotalizarRehaceLosTotalesDeLasFacturasDesdeSusLineas()
        {
            DatosClientes.Cliente("970002");
            DatosClientes.Articulo("FGA2");
            string factura = DatosClientes.FacturaCredito("970002", "FGA2");
            // Overwriting the stored totals with 1 makes sure the values checked afterwards can
            // only come from recomputing the invoice lines.
            Datos.Ejecutar("update Facturas1 set subtotal=1, valoriva=1, total=1 where Numero=@p0", factura);

            using (drarolorTotalizarFacturas frm = new drarolorTotalizarFacturas())
            {
                Pantalla.Abrir(frm);
                Pantalla.Control<DateEdit>(frm, "dtmfechainicio").DateTime = DateTime.Today;
                Pantalla.Control<DateEdit>(frm, "dtmfechafin").DateTime = DateTime.Today.AddDays(1);
                // The invoice was dated today, so it falls inside the today-to-tomorrow range set
                // above and is re-totalled.
                Pantalla.SinErrores(() => Pantalla.Evento(frm, "btnTotalizarFacturas_Click"));
            }

            DataTable totales = Datos.Tabla("select subtotal, valoriva, total from Facturas1 where Numero=@p0", factura);
            // The expected values are 200 subtotal, 19% of it as tax (38), and 200 + 38 = 238 in
            // total.
            Assert.Equal(200m, Convert.ToDecimal(totales.Rows[0]["subtotal"]));
            Assert.Equal(38m, Convert.ToDecimal(totales.Rows[0]["valoriva"]));
            Assert.Equal(238m, Convert.ToDecimal(totales.Rows[0]["total"]));
        }
    }
}
