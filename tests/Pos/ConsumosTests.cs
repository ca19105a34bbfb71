/*
 * Checks that a consumption-card payment is limited to the card balance the consumption API keeps.
 * The test points configuracionapiconsumos at the service, adds a CO payment medium with
 * validasaldoconsumo=1, and tops the card up over HTTP. It then bills a table partly with that
 * card and reads the balance again through the balance window.
 */
using System;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using SELRAZO.Formularios;
using SELRAZO.Tests.Reglas;
using Xunit;

namespace SELRAZO.Tests.Pos
{
    /// <summary>
    /// Payments charged to a consumption card: the balance the consumption API holds for the card
    /// (the stand-in on 127.0.0.1:7120, configured in configuracionapiconsumos).
    /// </summary>
    [Collection("Pos")]
    public class ConsumosTests
    {
        [Fact]
        public void Una_mesa_se_paga_con_la_tarjeta_de_consumo_hasta_su_saldo_y_el_saldo_baja()
        {
            Pantalla.AbrirCaja();
            // Only this configuration row exists, for point of sale BAR.
            Datos.Ejecutar("delete from configuracionapiconsumos");
            Datos.Ejecutar("insert into configuracionapiconsumos(puntoventa, url, client_id, client_secret, grant_type) values('BAR', 'http://127.0.0.1:7120/consumos', 'pos', 'clave', 'client_credentials')");
            Datos.Ejecutar(@"insert into MediosPago(Codigo, Descripcion, Comision, Estado, Retencion, GeneraCxC, visiblepos, validapagoqr, validasaldoconsumo, bono)
                             values('CO', 'CONSUMO', 0, 1, 0, 0, 1, 0, 1, 0)");
            using (WebClient web = new WebClient())
            {
                web.Headers[HttpRequestHeader.ContentType] = "application/json";
                // Loads 15000 onto card TC1 before the sale; the body is JSON, hence the content
                // type.
                web.UploadString("http://127.0.0.1:7120/consumos/recargas", "{\"tarjeta\":\"TC1\",\"valor\":15000}");
            }
            Pantalla.Mesa("MCO1", "MESA CO1");
            Pantalla.ProductoCocina("PCO1", 20000m, "COCINA");

            using (Dialogos ventanas = new Dialogos((ventana, texto) =>
            {
                // The balance window is given the card, queries it and accepts, so the payment has
                // a balance to check against.
                if (ventana is drarolorValidarSaldoConsumo)
                {
                    Pantalla.Escribir(ventana, "txtTarjeta", "TC1");
                    Pantalla.Clic(ventana, "btnConsultar");
                    Pantalla.Clic(ventana, "btnAceptar");
                }
                else if (ventana is drarolorFormasPagoPosBarDetalleP)
                {
                    // The first attempt charges all 20000 to the card, more than its 15000, and is
                    // refused. The second charges 12000 to the card and 8000 to medium 10, which
                    // together make the 20000 bill.
                    Pantalla.Pagar(ventana, "CO", 20000m);
                    Pantalla.Pagar(ventana, "CO", 12000m, "10", 8000m);
                }
                else return DialogResult.Yes;
                return DialogResult.None;
            }))
            {
                drarolorFacturacionPosBar mesa = Pantalla.AbrirMesa("MCO1");
                Pantalla.Producto(mesa, "PCO1");
                Pantalla.Clic(mesa, "btnTotalizar");
                // The list is copied because closing forms changes Application.OpenForms.
                foreach (Form abierta in Application.OpenForms.Cast<Form>().ToList()) abierta.Close();
                Assert.Contains("Saldo insuficiente, por favor verifique!", ventanas.Textos);
                Assert.DoesNotContain(ventanas.Textos, t => t.Contains("Error"));
            }

            string numero = Datos.Tabla("select Numero from Facturas1 where placa='MCO1'").Rows[0][0].ToString();
            Assert.Equal(12000m, Datos.Numero("select Valor from FormasPago where Numero=@p0 and Tipo='F' and MedioPago='CO'", numero));
            using (drarolorValidarSaldoConsumo consulta = new drarolorValidarSaldoConsumo())
            {
                consulta.Show();
                Pantalla.Escribir(consulta, "txtTarjeta", "TC1");
                Pantalla.Clic(consulta, "btnConsultar");
                // 15000 loaded minus the 12000 charged leaves 3000.
                Assert.Equal(3000m, consulta.saldo);
            }
        }
    }
}
