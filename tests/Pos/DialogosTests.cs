/*
 * Tests single dialogs of the sale screens on their own. Each test creates the form directly,
 * shows it, fills its controls through Pantalla and reads back the public fields it sets, while
 * Dialogos collects the messages the form raises.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using SELRAZO.Formularios;
using SELRAZO.Tests.Reglas;
using Xunit;

namespace SELRAZO.Tests.Pos
{
    /// <summary>The rules of the dialogs the sale screens open.</summary>
    [Collection("Pos")]
    public class DialogosTests
    {
        [Fact]
        public void El_descuento_en_valor_se_vuelve_porcentaje_del_total_y_no_puede_pasarlo()
        {
            Pantalla.AbrirCaja();
            // The value discount is allowed for admin before the list opens on a 50000 total.
            Datos.Ejecutar("update Usuarios set aplicadescuentoenvalor=1 where IdUsuario='admin'");
            using (Dialogos ventanas = new Dialogos((ventana, texto) => DialogResult.Yes))
            using (drarolorListaDescuentosEnValor lista = new drarolorListaDescuentosEnValor("admin", 50000m))
            {
                lista.Show();
                Application.DoEvents();
                // 60000 is more than the 50000 total, so it is refused and blaplicar stays false.
                Pantalla.Escribir(lista, "txtValor", "60000");
                Pantalla.Clic(lista, "btnAceptar");
                Assert.False(lista.blaplicar);
                Assert.Contains("El valor del descuento no es válido, por favor verifique!", ventanas.Textos);

                Pantalla.Escribir(lista, "txtValor", "5000");
                Pantalla.Clic(lista, "btnAceptar");
                Assert.True(lista.blaplicar);
                // 5000 of 50000 is 10 percent.
                Assert.Equal(10m, lista.gporc);
            }
        }

        [Fact]
        public void El_arqueo_suma_cada_billete_y_moneda_por_su_valor()
        {
            using (drarolorCajaControl arqueo = new drarolorCajaControl(0, "01", DateTime.Now.ToString("yyyyMMdd")))
            {
                arqueo.Show();
                Pantalla.Escribir(arqueo, "txtBillete50", "2");
                Pantalla.Escribir(arqueo, "txtMoneda1000", "3");
                Pantalla.Escribir(arqueo, "txtMoneda500", "1");
                // A count that is not a number is taken as zero, as Moneda20 shows below.
                Pantalla.Escribir(arqueo, "txtMoneda20", "x");
                Pantalla.Clic(arqueo, "btnAceptar");

                // 3 × 1000 + 1 × 500 = 3500; the two Billete50 notes make up the other 100000, and
                // the x count adds nothing.
                Assert.Equal(103500d, arqueo.Arqueo);
                Assert.Equal(2, arqueo.Billete50);
                Assert.Equal(3, arqueo.Moneda1000);
                Assert.Equal(1, arqueo.Moneda500);
                Assert.Equal(0, arqueo.Moneda20);
            }
        }

        [Fact]
        public void Las_opciones_del_facturador_son_las_de_la_pantalla_del_tipo_de_terminal()
        {
            Pantalla.AbrirCaja();
            // Tipo_TPV is static, so its value is kept here and restored in finally for the other
            // tests.
            string tipo = drarolorLogin.Tipo_TPV;
            try
            {
                drarolorLogin.Tipo_TPV = "REST";
                using (drarolorOpcionesFacturador bar = new drarolorOpcionesFacturador("01", "admin", "01"))
                {
                    bar.Show();
                    // The REST terminal gets the split-bill and tip buttons but no on-hold list.
                    Assert.Single(bar.Controls.Find("btndividircuenta", true));
                    Assert.Single(bar.Controls.Find("btnpropina", true));
                    Assert.Empty(bar.Controls.Find("btnfacturasenesperas", true));
                }

                drarolorLogin.Tipo_TPV = "FPOS";
                using (drarolorOpcionesFacturador mostrador = new drarolorOpcionesFacturador("01", "admin", "01"))
                {
                    mostrador.Show();
                    Assert.Empty(mostrador.Controls.Find("btndividircuenta", true));
                    // Clicking an option sets TipoBoton to the button's name without its btn
                    // prefix.
                    Pantalla.Clic(mostrador, "btnfacturasenesperas");
                    Assert.Equal("facturasenesperas", mostrador.TipoBoton);
                }
            }
            finally
            {
                drarolorLogin.Tipo_TPV = tipo;
            }
        }

        [Fact]
        public void La_mesa_solo_se_abre_con_la_clave_del_cajero()
        {
            Pantalla.AbrirCaja();
            using (Dialogos ventanas = new Dialogos((ventana, texto) => DialogResult.Yes))
            using (drarolorConfirmarClaveCajero clave = new drarolorConfirmarClaveCajero("admin"))
            {
                clave.Show();
                // A wrong password leaves Respuesta empty and shows the message; the correct one,
                // admin, gives OK.
                Pantalla.Escribir(clave, "txtClave", "errada");
                Pantalla.Clic(clave, "btnAceptar");
                Assert.Equal("", clave.Respuesta);
                Assert.Contains("Contraseña incorrecta, por favor verifique!", ventanas.Textos);

                Pantalla.Escribir(clave, "txtClave", "admin");
                Pantalla.Clic(clave, "btnAceptar");
                Assert.Equal("OK", clave.Respuesta);
            }
        }
    }
}
