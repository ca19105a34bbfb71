/*
 * Drives the remissions screen the way a user does, then reads the database to check what saving
 * left behind: the header, the lines, the remission's own pending balance, the warehouse stock,
 * and the balance of an order it draws from. Each test seeds its own client and item under
 * distinct codes. It starts the form through RemisionNueva and works its grid inside SinErrores.
 * It reads the assigned number after bbGuardar, before the using block disposes the form.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using SELRAZO.Formularios;
using SELRAZO.Tests.Reglas;
using Xunit;

namespace SELRAZO.Tests.Clientes
{
    public class RemisionesTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so this runs before each one and every test
        /// starts from a logged-in session.
        /// </summary>
        public RemisionesTests()
        {
            Pantalla.Ingresar();
        }

        /// <summary>
        /// Starts an unsaved remission for warehouse 01 and seller 01. The client's NIT goes in
        /// last and is confirmed with Enter, once both combos are already set. The caller owns the
        /// returned form and must dispose it.
        /// </summary>
        static drarolorRemisiones RemisionNueva(string nit)
        {
            drarolorRemisiones frm = new drarolorRemisiones();
            Pantalla.Abrir(frm);
            Pantalla.SinErrores(() => Pantalla.Clic(frm, "bbNuevo"));
            Pantalla.Control<ComboBox>(frm, "cmbIdBodega").SelectedValue = "01";
            Pantalla.Control<ComboBox>(frm, "cmbIdVendedor").SelectedValue = "01";
            Pantalla.SinErrores(() => Pantalla.Enter(frm, "txtIdCliente", nit));
            return frm;
        }

        [Fact]
        public void RemisionGuardaSusLineasSuSaldoYSacaElInventario()
        {
            DatosClientes.Cliente("950001");
            DatosClientes.Articulo("RMA1");

            string remision;
            using (drarolorRemisiones frm = RemisionNueva("950001"))
            {
                GridView vw = Pantalla.Control<GridView>(frm, "vwDetalle");
                // The item is set on a new row in one step and the quantity in a later one.
                // Whatever the screen does when the item is entered has therefore run before the
                // quantity is committed with UpdateCurrentRow.
                Pantalla.SinErrores(() => { vw.AddNewRow(); vw.SetRowCellValue(vw.FocusedRowHandle, "IdReferencia", "RMA1"); });
                Pantalla.SinErrores(() => { vw.SetRowCellValue(vw.FocusedRowHandle, "Cantidad", 3); vw.UpdateCurrentRow(); });
                // The total is checked before saving. EditValue is an object, so it is converted
                // to decimal before comparing with 357.
                Assert.Equal(357m, Convert.ToDecimal(Pantalla.Control<DevExpress.XtraEditors.TextEdit>(frm, "txtTotalFactura").EditValue));
                Pantalla.SinErrores(() => Pantalla.Clic(frm, "bbGuardar"));
                // The number must be read here, while the form is still open, because the using
                // block disposes it.
                remision = Pantalla.Texto(frm, "txtNumero");
            }

            Assert.StartsWith("M", remision);
            // Header in Remisiones1, line in Remisiones2, then the remission's own balance:
            // cantidad + entradas − salidas must be the 3 sent, with nothing moved since.
            Assert.Equal("950001", Datos.Tabla("select Nit from Remisiones1 where Numero=@p0", remision).Rows[0]["Nit"]);
            Assert.Equal(3m, Datos.Numero("select Cantidad from Remisiones2 where Numero=@p0 and IdReferencia='RMA1'", remision));
            Assert.Equal(3m, Datos.Numero("select cantidad + entradas - salidas from SaldosRemisiones where numero=@p0", remision));
            // The sum runs over every month row of warehouse 01 for the item, so it checks the
            // total stock left after the remission took its 3 units out.
            Assert.Equal(7m, Datos.Numero("select sum(saldoinicial - ventas - Salidas + compras + entradas) from SaldosBodega where IdBodega='01' and IdReferencia='RMA1'"));
        }

        [Fact]
        public void RemisionTraeElPedidoPendienteYLoDescuenta()
        {
            DatosClientes.Cliente("950002");
            DatosClientes.Articulo("RMA2");
            // A pending order for 4 units, saved through the orders tests, is the one the balances
            // dialog has to offer.
            string pedido = PedidosTests.Pedido("950002", "RMA2", 4);

            string remision;
            using (drarolorRemisiones frm = RemisionNueva("950002"))
            {
                // The pending order in the balances dialog, ticked without a quantity: all of it.
                Pantalla.SinErrores(() => Pantalla.Clic(frm, "bbSaldos"), saldos =>
                {
                    // The lambda receives the dialog that bbSaldos opens. Every row it lists is
                    // unticked except this test's order, so other pending orders are not brought
                    // in as well.
                    DataTable t = DatosClientes.Tabla(Pantalla.Control<GridControl>(saldos, "grdSaldos"));
                    foreach (DataRow r in t.Rows) r["Activo"] = r["numero"].ToString() == pedido;
                    Pantalla.Evento(saldos, "btnAceptar_Click");
                });
                // Exactly one line must arrive, carrying the order's full 4 and the order's number
                // in the pedido column.
                DataTable lineas = DatosClientes.Tabla(Pantalla.Control<GridControl>(frm, "grdDetalle"));
                Assert.Single(lineas.Rows);
                Assert.Equal(4m, Convert.ToDecimal(lineas.Rows[0]["Cantidad"]));
                Assert.Equal(pedido, lineas.Rows[0]["pedido"]);
                Pantalla.SinErrores(() => Pantalla.Clic(frm, "bbGuardar"));
                remision = Pantalla.Texto(frm, "txtNumero");
            }

            Assert.Equal(4m, Datos.Numero("select Cantidad from Remisiones2 where Numero=@p0", remision));
            // Summed over the order's rows, the order's balance must drop to 0: the 4 ordered are
            // offset by the 4 the remission took.
            Assert.Equal(0m, Datos.Numero("select sum(cantidad + entradas - salidas) from saldosPedidos where numero=@p0", pedido));
        }
    }
}
