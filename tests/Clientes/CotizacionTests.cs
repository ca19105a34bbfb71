/*
 * Drives the quotation screen through its UI events and checks the result both on screen and in
 * the Cotizaciones tables. It then turns the saved quotation into a POS invoice and checks that
 * the invoice keeps the quotation number and lines. A second test switches the currency away and
 * back and expects the line price unchanged. The constructor logs in, and xUnit builds a fresh
 * instance for every test, so each test starts logged in.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using SELRAZO.Formularios;
using SELRAZO.ReglasNegocio;
using SELRAZO.Tests.Reglas;
using Xunit;

namespace SELRAZO.Tests.Clientes
{
    public class CotizacionTests
    {
        public CotizacionTests()
        {
            Pantalla.Ingresar();
        }

        [Fact]
        public void CotizacionSeGuardaYSeFacturaConSusLineas()
        {
            DatosClientes.Cliente("930001");
            DatosClientes.Articulo("COA1");

            string cotizacion;
            using (drarolorCotizacion frm = new drarolorCotizacion())
            {
                Pantalla.Abrir(frm);
                // Setting SelectedIndex from code does not raise SelectionChangeCommitted, which
                // WinForms fires only for user picks. The test therefore calls the handler itself.
                Pantalla.Control<ComboBox>(frm, "cmbConsecutivo").SelectedIndex = 0;
                Pantalla.SinErrores(() => Pantalla.Evento(frm, "cmbConsecutivo_SelectionChangeCommitted"));
                Pantalla.SinErrores(() => Pantalla.Clic(frm, "bbNuevo"));
                Pantalla.SinErrores(() => Pantalla.Enter(frm, "txtIdCliente", "930001"));
                Pantalla.Control<ComboBox>(frm, "cmbIdVendedor").SelectedValue = "01";
                GridView vw = Pantalla.Control<GridView>(frm, "vwDetalle");
                Pantalla.SinErrores(() => { vw.AddNewRow(); vw.SetRowCellValue(vw.FocusedRowHandle, "IdReferencia", "COA1"); });
                // UpdateCurrentRow commits the edited new row to the grid's data source. Without
                // it the row stays in edit mode and would not be part of what bbGuardar saves.
                Pantalla.SinErrores(() => { vw.SetRowCellValue(vw.FocusedRowHandle, "Cantidad", 3); vw.UpdateCurrentRow(); });
                Pantalla.SinErrores(() => Pantalla.Clic(frm, "bbGuardar"));
                cotizacion = Pantalla.Texto(frm, "txtNumero");
                // With a line price of 119, three units give 3 × 119 = 357. The "0" format rounds
                // the total to whole units, so the comparison ignores decimals.
                Assert.Equal("357", Convert.ToDecimal(Pantalla.Control<DevExpress.XtraEditors.TextEdit>(frm, "txtTotalFactura").EditValue).ToString("0"));
            }

            // The number read from the screen after saving must carry the CO prefix before it is
            // used to look up the saved header and lines.
            Assert.StartsWith("CO", cotizacion);
            DataTable encabezado = Datos.Tabla("select Nit, Vendedor, Anulado from Cotizaciones1 where Numero=@p0", cotizacion);
            Assert.Equal("930001", encabezado.Rows[0]["Nit"]);
            Assert.Equal("01", encabezado.Rows[0]["Vendedor"]);
            DataTable lineas = Datos.Tabla("select IdReferencia, Cantidad, Valor, IVA from Cotizaciones2 where Numero=@p0", cotizacion);
            Assert.Single(lineas.Rows);
            Assert.Equal(3m, Convert.ToDecimal(lineas.Rows[0]["Cantidad"]));
            Assert.Equal(119m, Convert.ToDecimal(lineas.Rows[0]["Valor"]));

            // The invoice screens load the quotation's lines and save them with its number.
            Venta venta = new Venta();
            // Every row returned for the quotation becomes one sale line, carrying its discount
            // too. The single payment of 357 covers the whole quotation total.
            foreach (DataRow r in clsCotizaciones.SeleccionarDetalleEnFactura(cotizacion).Rows)
                venta.Linea(r["IdReferencia"].ToString(), Convert.ToDecimal(r["Cantidad"]), Convert.ToDecimal(r["Valor"]), Convert.ToDecimal(r["IVA"]), Convert.ToDecimal(r["Descuento"]));
            venta.Pago("10", 357);
            // The quotation number is passed in so the invoice header records it. The amounts 300,
            // 57 and 357 in the argument list agree with 300 + 57 = 357.
            string factura = clsFacturacion.GuardarPOS("10", "", "", cotizacion, false, "01", "", "930001", "CLIENTE 930001", "01", 0, 0, "", "01",
                venta.Detalle, DateTime.Today, DateTime.Now, DateTime.Now, venta.Pagos, "", 0, "", 0, null, drarolorLogin.IdUsuario, "", 0, false,
                3, 300, 0, 57, 0, 357, 0, "", 0, 0, 0, 0, "RC", "", false, false, 1, 0, "", "", 0, 0, 0, "");

            Assert.Equal(cotizacion, Datos.Tabla("select Cotizacion from Facturas1 where Numero=@p0", factura).Rows[0]["Cotizacion"]);
            DataTable facturadas = Datos.Tabla("select IdReferencia, Cantidad, Valor from Facturas2 where Numero=@p0", factura);
            Assert.Single(facturadas.Rows);
            Assert.Equal("COA1", facturadas.Rows[0]["IdReferencia"]);
            Assert.Equal(3m, Convert.ToDecimal(facturadas.Rows[0]["Cantidad"]));
        }

        [Fact]
        public void CambiarDeMonedaYVolverDejaLosPreciosComoEstaban()
        {
            DatosClientes.Cliente("930002");
            DatosClientes.Articulo("COA2");
            // The extra currency exists only for this test. The finally block deletes it even when
            // an assertion fails, so later tests never see it.
            Datos.Ejecutar("insert into Monedas(codigo, descripcion, tasacambio, estado) values('2', 'DOLAR', 4000, 1)");
            try
            {
                using (drarolorCotizacion frm = new drarolorCotizacion())
                {
                    Pantalla.Abrir(frm);
                    Pantalla.Control<ComboBox>(frm, "cmbConsecutivo").SelectedIndex = 0;
                    Pantalla.SinErrores(() => Pantalla.Evento(frm, "cmbConsecutivo_SelectionChangeCommitted"));
                    Pantalla.SinErrores(() => Pantalla.Clic(frm, "bbNuevo"));
                    Pantalla.SinErrores(() => Pantalla.Enter(frm, "txtIdCliente", "930002"));
                    GridView vw = Pantalla.Control<GridView>(frm, "vwDetalle");
                    Pantalla.SinErrores(() => { vw.AddNewRow(); vw.SetRowCellValue(vw.FocusedRowHandle, "IdReferencia", "COA2"); });
                    Pantalla.SinErrores(() => { vw.SetRowCellValue(vw.FocusedRowHandle, "Cantidad", 1); vw.UpdateCurrentRow(); });

                    // Dollars at 4000, then back to pesos at 1.
                    foreach (string moneda in new[] { "2", "1" })
                    {
                        // The commit handler is raised after each pick, so the prices go through
                        // both changes in turn before they are read back.
                        Pantalla.Control<ComboBox>(frm, "cmbmoneda").SelectedValue = moneda;
                        Pantalla.SinErrores(() => Pantalla.Evento(frm, "cmbmoneda_SelectionChangeCommitted"));
                    }

                    // The quotation is never saved, so the check reads the table bound to the
                    // detail grid, which holds the values the screen shows.
                    DataTable lineas = (DataTable)Pantalla.Control<DevExpress.XtraGrid.GridControl>(frm, "grdDetalle").DataSource;
                    // Rounding to two decimals lets the price match 119 even if the two
                    // conversions leave a tiny fraction.
                    Assert.Equal(119m, Math.Round(Convert.ToDecimal(lineas.Rows[0]["Valor"]), 2));
                }
            }
            finally
            {
                Datos.Ejecutar("delete from Monedas where codigo='2'");
            }
        }
    }
}
