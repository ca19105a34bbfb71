/*
 * Tests the table map. Tables are laid out on a salon in the design screen, the map is opened from
 * the main screen, and touching a table opens its sale screen. A table's state is read from the
 * first pixel of its button picture and compared with the first pixel of the state pictures on
 * disk, verde for free and rojo for occupied. Another test checks that picking a table while
 * joining tables reserves nothing.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SELRAZO.Formularios;
using SELRAZO.ReglasNegocio;
using SELRAZO.Tests.Reglas;
using Xunit;

namespace SELRAZO.Tests.Pos
{
    /// <summary>
    /// The table map (drarolorMapaMesas), laid out in its design screen and opened by the sales
    /// entry when the setting mapamesasactivo is 1.
    /// </summary>
    [Collection("Pos")]
    public class MapaMesasTests
    {
        /// <summary>The colour of a table's picture on the map.</summary>
        private static Color Tono(Form mapa, string mesa)
        {
            // Pixel (0,0) of the table button's image; the cast throws unless that image is a
            // Bitmap.
            return ((Bitmap)Pantalla.Control<SimpleButtonRIBI>(mapa, mesa).Image).GetPixel(0, 0);
        }

        /// <summary>The colour of the picture of a table in the given state (verde, rojo).</summary>
        private static Color Dibujo(string estado)
        {
            // The picture is loaded from the test output folder; Color is a value type, so the
            // returned colour stays valid after the bitmap is disposed.
            using (Bitmap dibujo = new Bitmap(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "imagenes_mapamesas", "mesas", estado, "mesa.png")))
                return dibujo.GetPixel(0, 0);
        }

        /// <summary>Touches a table on the open map and returns the sale screen it opens.</summary>
        private static drarolorFacturacionPosBar Tocar(string mesa)
        {
            Control boton = Pantalla.Control<SimpleButtonRIBI>(Application.OpenForms.OfType<drarolorMapaMesas>().Single(), mesa);
            // OnClick is protected on Control, so it is called through reflection to raise the
            // button's Click as a touch would.
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(boton, new object[] { EventArgs.Empty });
            Application.DoEvents();
            // Single fails unless touching the table opened exactly one sale screen.
            return Application.OpenForms.OfType<drarolorFacturacionPosBar>().Single();
        }

        private static drarolorMapaMesas Mapa()
        {
            drarolorMapaMesas mapa = Application.OpenForms.OfType<drarolorMapaMesas>().Single();
            // SM1 is the salon code the test inserts; clicking it brings up that salon on the map.
            Pantalla.Clic(mapa, "SM1");
            return mapa;
        }

        /// <summary>A free table picked while joining tables is left free for other terminals.</summary>
        [Fact]
        public void Una_mesa_libre_elegida_al_juntar_mesas_no_queda_en_uso()
        {
            Pantalla.Mesa("MM3", "MESA M3");
            using (Dialogos ventanas = new Dialogos())
            using (drarolorCargarMesas mesas = new drarolorCargarMesas("ajuntarmesas"))
            {
                using (drarolorLogin login = new drarolorLogin())
                    Assert.True(login.Ingresar("admin", "admin"));
                mesas.Show();
                Application.DoEvents();
                Pantalla.Clic(mesas, "MM3");
                Assert.Empty(ventanas.Textos);
            }
            // No controlmesasusuarios row marks MM3 as in use, so other terminals still see it
            // free.
            Assert.Equal(0m, Datos.Numero("select count(*) from controlmesasusuarios where idmesa='MM3'"));
        }

        [Fact]
        public void La_mesa_del_mapa_se_ocupa_con_el_pedido_y_se_libera_al_facturar()
        {
            string mesa = "";
            string ocupada, libre;
            // The map is used only with mapamesasactivo at 1. finally removes the setting and
            // clears the static MapaMesasActivo so later tests do not get the map.
            Pantalla.Configurar("mapamesasactivo", "1");
            try
            {
                Pantalla.AbrirCaja();
                Datos.Ejecutar("insert into Salones(codigo, nombre, estado, impresora) values('SM1', 'SALON M1', 1, '')");
                Pantalla.Mesa("MM1", "MESA M1");
                Pantalla.Mesa("MM2", "MESA M2");
                Pantalla.ProductoCocina("PMM1", 4000m, "COCINA");
                using (new Dialogos((ventana, texto) =>
                {
                    // The add-table window selects whichever table mesa holds at that moment; the
                    // image window selects mesa.png and views it.
                    if (ventana is drarolorDiseñoAgregarMesas)
                    {
                        Pantalla.Seleccionar(ventana, "grdMesas", "Placa", mesa);
                        Pantalla.Clic(ventana, "btnAceptar");
                    }
                    else if (ventana is drarolorDiseñoImagenMesas)
                    {
                        Pantalla.Seleccionar(ventana, "grdDetalle", "nombre", "mesa.png");
                        Pantalla.Invocar(ventana, "btnVer_Click");
                    }
                    else if (ventana is drarolorFormasPagoPosBarDetalleP) Pantalla.Pagar(ventana, "10", 5000m);
                    else return DialogResult.Yes;
                    return DialogResult.None;
                }))
                {
                    using (drarolorDiseñoMapaMesas diseño = new drarolorDiseñoMapaMesas())
                    {
                        diseño.Show();
                        Application.DoEvents();
                        Pantalla.Clic(diseño, "SM1");
                        foreach (string m in new[] { "MM1", "MM2" })
                        {
                            // mesa is set before each click because the handler reads it when the
                            // add-table window opens.
                            mesa = m;
                            Pantalla.Clic(diseño, "bbAgregarMesa");
                        }
                        // Saving writes both tables as mapamesas rows of salon SM1, checked at the
                        // end.
                        Pantalla.Clic(diseño, "bbGuardar");
                    }

                    using (drarolorPrincipal principal = new drarolorPrincipal())
                        typeof(drarolorPrincipal).GetMethod("bbMesas_ItemClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(principal, new object[] { null, null });
                    Assert.Equal(Dibujo("verde"), Tono(Mapa(), "MM1"));

                    drarolorFacturacionPosBar pedido = Tocar("MM1");
                    Pantalla.Producto(pedido, "PMM1");
                    Pantalla.Clic(pedido, "btnMesas");
                    drarolorMapaMesas mapa = Mapa();
                    // The colours are kept as strings and asserted after finally, so the setting
                    // is cleaned up before those assertions can fail.
                    ocupada = Tono(mapa, "MM1") + " " + Tono(mapa, "MM2");

                    // Touching MM1 again opens its stored order, which is billed and paid 5000
                    // against 4000.
                    Pantalla.Clic(Tocar("MM1"), "btnTotalizar");
                    mapa = Mapa();
                    libre = Tono(mapa, "MM1") + " " + Tono(mapa, "MM2");
                    foreach (Form abierta in Application.OpenForms.Cast<Form>().ToList()) abierta.Close();
                }
            }
            finally
            {
                Datos.Ejecutar("delete from Configuracion where Definicion='mapamesasactivo'");
                drarolorLogin.MapaMesasActivo = "";
            }

            // With its order open MM1 shows red while MM2 stays green; after billing both are
            // green.
            Assert.Equal(Dibujo("rojo") + " " + Dibujo("verde"), ocupada);
            Assert.Equal(Dibujo("verde") + " " + Dibujo("verde"), libre);
            Assert.Equal(4000m, Datos.Numero("select Total from Facturas1 where placa='MM1'"));
            Assert.Equal(new[] { "MM1", "MM2" }, Datos.Tabla("select codigo from mapamesas where idsalon='SM1' and tipo='mesa' order by codigo")
                .Rows.Cast<System.Data.DataRow>().Select(r => r[0].ToString()));
        }
    }
}
