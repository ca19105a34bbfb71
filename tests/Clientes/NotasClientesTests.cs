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
        public NotasClientesTests()
        {
            Pantalla.Ingresar();
        }

        /// <summary>
        /// A credit note made on the notes screen for the customer's invoice: the invoice's pending
        /// lines come from the balances dialog, and `devolver` units of the first one are credited.
        /// Returns what the dialog listed as pending.
        /// </summary>
        static DataTable NotaCredito(string nit, string factura, decimal devolver, out string numero)
        {
            DataTable pendientes = null;
            using (drarolorNotasClientes frm = new drarolorNotasClientes())
            {
                Pantalla.Abrir(frm);
                Pantalla.SinErrores(() => Pantalla.Clic(frm, "bbNuevo"));
                Pantalla.SinErrores(() => Pantalla.Enter(frm, "txtIdCliente", nit));
                Pantalla.SinErrores(() => Pantalla.Control<ToggleSwitch>(frm, "tgaplicafactura").EditValue = true);
                Pantalla.SinErrores(() =>
                {
                    Pantalla.Control<GridLookUpEdit>(frm, "cmbfactura").EditValue = factura;
                    Pantalla.Evento(frm, "cmbfactura_Closed", new DevExpress.XtraEditors.Controls.ClosedEventArgs(PopupCloseMode.Normal));
                });
                Pantalla.SinErrores(() => Pantalla.Clic(frm, "bbsaldosfactura"), saldos =>
                {
                    pendientes = DatosClientes.Tabla(Pantalla.Control<GridControl>(saldos, "grdSaldos")).Copy();
                    DataTable t = DatosClientes.Tabla(Pantalla.Control<GridControl>(saldos, "grdSaldos"));
                    t.Rows[0]["Activo"] = true;
                    t.Rows[0]["Cantidad"] = devolver;
                    Pantalla.Evento(saldos, "btnAceptar_Click");
                });
                Pantalla.SinErrores(() => Pantalla.Clic(frm, "bbGuardar"));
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

            NotaCredito("910001", factura, 1, out string nota);

            Assert.StartsWith("NC", nota);
            DataTable encabezado = Datos.Tabla("select Nit, Factura, Total from Notas_CxC1 where Numero=@p0", nota);
            Assert.Equal("910001", encabezado.Rows[0]["Nit"]);
            Assert.Equal(factura, encabezado.Rows[0]["Factura"]);
            Assert.Equal(119m, Convert.ToDecimal(encabezado.Rows[0]["Total"]));
            DataTable lineas = Datos.Tabla("select IdReferencia, Cantidad, Valor, numerofuente from Notas_CxC2 where Numero=@p0", nota);
            Assert.Single(lineas.Rows);
            Assert.Equal("NCA1", lineas.Rows[0]["IdReferencia"]);
            Assert.Equal(1m, Convert.ToDecimal(lineas.Rows[0]["Cantidad"]));
            Assert.Equal(factura, lineas.Rows[0]["numerofuente"]);
            Assert.Equal(238m - 119m, DatosClientes.SaldoCliente("910001"));
        }

        [Fact]
        public void LaFacturaSoloOfreceLoQueLeQuedaPorDevolver()
        {
            DatosClientes.Cliente("910002");
            DatosClientes.Articulo("NCA2");
            string factura = DatosClientes.FacturaCredito("910002", "NCA2");

            DataTable antes = NotaCredito("910002", factura, 1, out _);
            DataTable despues = NotaCredito("910002", factura, 1, out _);

            Assert.Equal(2m, Convert.ToDecimal(antes.Rows[0]["Cantidad"]));
            Assert.Equal(1m, Convert.ToDecimal(despues.Rows[0]["Cantidad"]));
            Assert.Equal(0m, DatosClientes.SaldoCliente("910002"));
        }
    }
}
