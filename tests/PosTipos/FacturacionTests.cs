/*
 * Runs the general invoicing screen end to end through a Guion script, then checks the saved
 * invoice in the database. The test first seeds a store, the cash warehouse and three products. It
 * then queues steps that pick a series, start an invoice, fill its header and lines, delete the
 * last line, total, save and pay in the payment form. Nothing runs until Correr builds the screen,
 * so every step reads the pantalla variable that this construction assigns.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using SELRAZO.Formularios;
using SELRAZO.Tests.Reglas;
using Xunit;

namespace SELRAZO.Tests.PosTipos
{
    /// <summary>
    /// General invoicing (drarolorFacturacion): a new invoice for the walk-in customer with a
    /// product and three units of another at 10 % off, one line taken off again, paid in cash.
    /// Saving starts behind the monthly-payment check of the Save button, which stays in force:
    /// the test runs what the button runs after that check.
    /// </summary>
    [Collection("PosTipos")]
    public class FacturacionTests
    {
        /// <summary>
        /// Each line is set on the focused new row, then committed with UpdateCurrentRow so it
        /// exists before the next AddNewRow starts another.
        /// </summary>
        private static void Linea(GridView vista, string codigo, decimal cantidad, decimal descuento)
        {
            vista.AddNewRow();
            vista.SetRowCellValue(vista.FocusedRowHandle, "IdReferencia", codigo);
            vista.SetRowCellValue(vista.FocusedRowHandle, "Cantidad", cantidad);
            vista.SetRowCellValue(vista.FocusedRowHandle, "Descuento", descuento);
            vista.UpdateCurrentRow();
        }

        /// <summary>
        /// Runs a parameterless non-public instance method by name, so the test can call the
        /// screen's private handlers directly; an unknown name makes GetMethod return null and the
        /// step throw.
        /// </summary>
        private static void Metodo(object o, string nombre)
        {
            o.GetType().GetMethod(nombre, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, null);
        }

        [Fact]
        public void Una_factura_general_con_descuento_por_linea_se_guarda_pagada()
        {
            Tienda.Abrir("FPOS");
            // The cash warehouse id comes from the app configuration, and the row is inserted only
            // when absent so reruns against the same database don't add it twice.
            string bodegaContado = System.Configuration.ConfigurationManager.AppSettings["idbodega"];
            if (Datos.Tabla("select 1 from Bodegas where IdBodega=@p0", bodegaContado).Rows.Count == 0)
                Datos.Ejecutar("insert into Bodegas (IdBodega, Descripcion, Estado) values (@p0, 'BODEGA DE CONTADO', 1)", bodegaContado);
            Tienda.Producto("FAC1", "ESCRITORIO", 100000m, 0m, 5m);
            // At 11,900 with 19 % tax, FAC2 is 10,000 before tax, the figure behind the expected
            // total below.
            Tienda.Producto("FAC2", "RESMA PAPEL", 11900m, 19m, 50m);
            Tienda.Producto("FAC3", "GRAPADORA", 8000m, 19m, 5m);

            drarolorFacturacion pantalla = null;
            Guion guion = new Guion();
            guion.Esperar(() => pantalla != null && pantalla.Visible)
                 .Hacer(() =>
                 {
                     // With several invoice series (other tests add some) the cashier picks the seeded one.
                     ComboBox serie = Guion.Campo<ComboBox>(pantalla, "cmbConsecutivo");
                     // A series is chosen only when none is preselected, and SeleccionConsecutivo
                     // is called directly so the choice takes effect before Nuevo is clicked.
                     if (serie.SelectedIndex == -1)
                     {
                         serie.SelectedValue = "10";
                         Metodo(pantalla, "SeleccionConsecutivo");
                     }
                     Guion.Campo<DevExpress.XtraBars.BarButtonItem>(pantalla, "bbNuevo").PerformClick();
                 })
                 .Hacer(() =>
                 {
                     Guion.Campo<ComboBox>(pantalla, "cmbIdBodega").SelectedValue = Tienda.Bodega;
                     Guion.Campo<ComboBox>(pantalla, "cmbIdVendedor").SelectedIndex = 0;
                     Guion.Escribir(pantalla, "txtIdCliente", "222222222222");
                 })
                 .Hacer(() =>
                 {
                     GridView vista = Guion.Campo<GridView>(pantalla, "vwDetalle");
                     Linea(vista, "FAC1", 1m, 0m);
                     Linea(vista, "FAC2", 3m, 10m);
                     Linea(vista, "FAC3", 1m, 0m);
                     // Delete on the last line entered.
                     vista.FocusedRowHandle = vista.GetRowHandle(vista.DataRowCount - 1);
                     // RaiseKeyDown is not public on GridView, so reflection fires Delete as if
                     // pressed and lets the screen's own key handling remove the focused FAC3
                     // line.
                     vista.GetType().GetMethod("RaiseKeyDown", BindingFlags.Instance | BindingFlags.NonPublic)
                         .Invoke(vista, new object[] { new KeyEventArgs(Keys.Delete) });
                 })
                 .Hacer(() =>
                 {
                     GridView vista = Guion.Campo<GridView>(pantalla, "vwDetalle");
                     // Pending cell edits are pushed into the data source first, so Totalizar sums
                     // the final two lines before GuardarFactura, the part of Save after its
                     // check, brings up payment.
                     vista.PostEditor();
                     vista.UpdateCurrentRow();
                     Metodo(pantalla, "Totalizar");
                     Metodo(pantalla, "GuardarFactura");
                 })
                 .En<drarolorFormasPagoPosBar>(pago =>
                 {
                     GridView medios = Guion.Campo<GridView>(pago, "vwDetalle");
                     // The cash row is found by its code and given 150,000, above the 132,130
                     // total, so change is due; Totalizar recomputes before Finalizar.
                     int efectivo = medios.LocateByValue("Codigo", "10");
                     medios.FocusedRowHandle = efectivo;
                     medios.SetRowCellValue(efectivo, "Valor", 150000m);
                     Metodo(pago, "Totalizar");
                     Guion.Campo<Button>(pago, "btnFinalizar").PerformClick();
                 })
                 .Esperar(() => Guion.Arriba() is drarolorFacturacion);
            // The script ends once the invoicing screen is back on top, which means the payment
            // form has closed.
            guion.Correr(() => pantalla = new drarolorFacturacion(false));

            Assert.True(guion.Errores.Count == 0, string.Join(Environment.NewLine, guion.Errores));
            DataRow factura = Tienda.Factura("FAC1");
            Assert.NotNull(factura);
            string numero = factura["Numero"].ToString();
            // 100,000 + 3 x 10,000 before tax less 10 % = 27,000, and its 19 % VAT 5,130.
            Assert.Equal(132130m, Convert.ToDecimal(factura["total"]));
            // The expected line order is the entry order, so row 1 is FAC2 and carries its 10 %
            // discount.
            Assert.Equal(new[] { "FAC1", "FAC2" }, Tienda.Lineas(numero).Rows.Cast<DataRow>().Select(r => r["IdReferencia"].ToString()).ToArray());
            Assert.Equal(10m, Convert.ToDecimal(Tienda.Lineas(numero).Rows[1]["Descuento"]));
            DataTable pagos = Tienda.Pagos(numero);
            Assert.Equal(150000m, Convert.ToDecimal(pagos.Rows[0]["Valor"]));
            // Change is what was paid less the total: 150,000 - 132,130 = 17,870.
            Assert.Equal(150000m - 132130m, Convert.ToDecimal(pagos.Rows[0]["Devuelta"]));
            Assert.Equal(3m, Tienda.Vendido("FAC2"));
            // FAC3 was entered and deleted before saving, so none of it counts as sold.
            Assert.Equal(0m, Tienda.Vendido("FAC3"));
        }
    }
}
