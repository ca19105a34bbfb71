using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SELRAZO.Formularios;
using SELRAZO.Tests.Reglas;
using Xunit;

namespace SELRAZO.Tests.Pos
{
    /// <summary>The counter screen (drarolorFacturacionPos): a sale billed at the counter.</summary>
    [Collection("Pos")]
    public class MostradorTests
    {
        [Fact]
        public void Una_venta_en_el_mostrador_deja_factura_lineas_pago_saldo_e_impresion()
        {
            Pantalla.AbrirCaja();
            Datos.Referencia("PM1", 11900m, 19m, manejaInventario: true);
            Datos.SaldoInicial("01", "PM1", 10m);
            DateTime inicio = DateTime.Now.AddSeconds(-1);

            using (Ventanas ventanas = new Ventanas((ventana, texto) =>
            {
                if (!(ventana is drarolorFormasPagoPosBarDetalleP)) return DialogResult.OK;
                Pantalla.Pagar(ventana, "10", 30000m);
                return DialogResult.None;
            }))
            using (drarolorFacturacionPos pos = new drarolorFacturacionPos("", "01", "admin", "", 1, ""))
            {
                pos.Show();
                Application.DoEvents();
                for (int i = 0; i < 2; i++)
                {
                    Pantalla.Escribir(pos, "txtCodigoRef", "PM1");
                    Pantalla.Tecla(pos, "txtCodigoRef_KeyDown", Keys.Enter);
                }
                Pantalla.Clic(pos, "btnTotalizar");
            }

            DataRow factura = Datos.Tabla("select Numero, Total, Nit, Anulado from Facturas1 where Numero in (select Numero from Facturas2 where IdReferencia='PM1')").Rows.Cast<DataRow>().Single();
            string numero = factura["Numero"].ToString();
            Assert.Equal(23800m, Convert.ToDecimal(factura["Total"]));
            Assert.Equal(2m, Datos.Numero("select sum(Cantidad) from Facturas2 where Numero=@p0", numero));
            Assert.Equal(30000m, Datos.Numero("select sum(Valor) from FormasPago where Numero=@p0 and Tipo='F'", numero));
            Assert.Equal(6200m, Datos.Numero("select sum(Devuelta) from FormasPago where Numero=@p0 and Tipo='F'", numero));
            Assert.Equal(2m, Datos.Numero("select Ventas from SaldosBodega where IdBodega='01' and IdReferencia='PM1'"));
            string impreso = Pantalla.Impreso(inicio);
            Assert.Contains(numero, impreso);
            Assert.Contains("CAMBIO", impreso);
        }
    
        [Fact]
        public void Una_venta_puesta_en_espera_se_recupera_de_la_lista_y_se_factura()
        {
            Pantalla.AbrirCaja();
            Datos.Referencia("PM2", 5000m, 0m, manejaInventario: true);
            Datos.SaldoInicial("01", "PM2", 10m);

            using (Ventanas ventanas = new Ventanas((ventana, texto) =>
            {
                if (!(ventana is drarolorFormasPagoPosBarDetalleP)) return DialogResult.OK;
                Pantalla.Pagar(ventana, "10", 5000m);
                return DialogResult.None;
            }))
            {
                drarolorFacturacionPos pos = new drarolorFacturacionPos("", "01", "admin", "", 1, "");
                pos.Show();
                Application.DoEvents();
                Pantalla.Escribir(pos, "txtCodigoRef", "PM2");
                Pantalla.Tecla(pos, "txtCodigoRef_KeyDown", Keys.Enter);
                Pantalla.Clic(pos, "btnFacturasEnEspera");

                Assert.True(pos.IsDisposed);
                string enespera = Datos.Tabla("select Numero from Ticket2 where IdReferencia='PM2'").Rows[0][0].ToString();
                Assert.Equal(0m, Datos.Numero("select count(*) from Facturas2 where IdReferencia='PM2'"));

                drarolorFacturasEnEsperas esperas = Application.OpenForms.OfType<drarolorFacturasEnEsperas>().Single();
                Pantalla.Clic(esperas, "btnAceptar");
                drarolorFacturacionPos recuperada = Application.OpenForms.OfType<drarolorFacturacionPos>().Single();
                Assert.Equal(enespera, Pantalla.Control<TextBox>(recuperada, "txtNumero").Text);
                Pantalla.Clic(recuperada, "btnTotalizar");
                recuperada.Close();
            }

            string ticket = Datos.Tabla("select Numero from Ticket2 where IdReferencia='PM2'").Rows[0][0].ToString();
            DataRow factura = Datos.Tabla("select Numero, Total from Facturas1 where Numero in (select Numero from Facturas2 where IdReferencia='PM2')").Rows.Cast<DataRow>().Single();
            Assert.Equal(5000m, Convert.ToDecimal(factura["Total"]));
            Assert.Equal(1m, Datos.Numero("select Ventas from SaldosBodega where IdBodega='01' and IdReferencia='PM2'"));
            Assert.Equal(1m, Datos.Numero("select count(*) from Ticket1 where Numero=@p0 and facturado=1", ticket));
        }
    }
}
