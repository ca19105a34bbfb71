/*
 * Exercises the Rappi settings screens through Pantalla and checks their effects in the database
 * through Datos and on the platform through clsRappiApi and Plataforma. Each test opens a session
 * with Datos.Sesion and drives one form inside Pantalla.Ejecutar. Values needed after the run are
 * captured into locals, and the assertions come once the run is over. The credentials test leaves
 * its own values stored and calls Plataforma.Credenciales at its end; the webhook test calls it
 * before opening its screen.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using Newtonsoft.Json.Linq;
using SELRAZO.Formularios;
using SELRAZO.ReglasNegocio;
using SELRAZO.Tests.Reglas;
using Xunit;

namespace SELRAZO.Tests.Rappi
{
    /// <summary>
    /// The store's Rappi credentials, its webhooks on the platform and the report of the orders it
    /// received.
    /// </summary>
    public class ConfiguracionTests
    {
        [Fact]
        public void Las_credenciales_guardadas_quedan_en_la_empresa_y_dan_acceso_a_Rappi()
        {
            Datos.Sesion("1");
            // The three columns are cleared first, so the asserted values can only come from the
            // screen's save.
            Datos.Ejecutar("update InformacionEmpresa set StoreIdRappi=null, ClientIdRappi=null, ClientSecretRappi=null");

            Pantalla p = Pantalla.Ejecutar(pantalla =>
            {
                var credenciales = new drarolorCredencialesRappi();
                credenciales.Show();
                // Edit is clicked before the fields are filled and saved. The wait keeps the run
                // open until the confirmation message appears.
                Pantalla.Campo<BarButtonItem>(credenciales, "bbEditar").PerformClick();
                Pantalla.Campo<TextEdit>(credenciales, "txtStoreIdRappi").Text = "905";
                Pantalla.Campo<TextEdit>(credenciales, "txtClientIdRappi").Text = "cliente-905";
                Pantalla.Campo<TextEdit>(credenciales, "txtClientSecretRappi").Text = "secreto-905";
                Pantalla.Campo<BarButtonItem>(credenciales, "bbGuardar").PerformClick();
                pantalla.Esperar(() => pantalla.Mostro("Credenciales actualizadas"), "el mensaje de credenciales guardadas");
            }, Pantalla.Afirmativo);

            // Row 0 is taken as the company's row.
            DataTable empresa = Datos.Tabla("select StoreIdRappi, ClientIdRappi, ClientSecretRappi from InformacionEmpresa");
            Assert.Equal("905", empresa.Rows[0]["StoreIdRappi"]);
            Assert.Equal("cliente-905", empresa.Rows[0]["ClientIdRappi"]);
            Assert.Equal("secreto-905", empresa.Rows[0]["ClientSecretRappi"]);
            var api = new clsRappiApi();
            // A new clsRappiApi reads the store id the screen saved.
            Assert.Equal("905", api.GetStoreId());
            // Result blocks until the token request ends. The reply must be JSON with a non-empty
            // access_token, and ?. turns a missing key into a failed assertion rather than an
            // exception.
            Assert.False(string.IsNullOrEmpty(JObject.Parse(api.GetToken2Async().Result)["access_token"]?.ToString()));
            Plataforma.Credenciales();
        }

        [Fact]
        public void Un_webhook_creado_y_sin_una_de_sus_tiendas_queda_asi_en_Rappi()
        {
            Datos.Sesion("1");
            // Credentials are set through Plataforma before the webhook screen calls the platform.
            Plataforma.Credenciales();
            DataGridView lista = null;

            Pantalla.Ejecutar(pantalla =>
            {
                var webhooks = new drarolorWebhooksRappi();
                webhooks.Show();
                TabControl pestanas = Pantalla.Campo<TabControl>(webhooks, "tabControl");
                // Each tab is selected before its fields are used. tabCrear creates the webhook
                // for stores 900 and 901, tabGestionar removes 901, and tabConsultar lists the
                // webhook.
                pestanas.SelectedTab = Pantalla.Campo<TabPage>(webhooks, "tabCrear");
                Pantalla.Campo<ComboBox>(webhooks, "cmbEvento").SelectedItem = "ORDER_EVENT_CANCEL";
                Pantalla.Campo<TextBox>(webhooks, "txtWebhookUrl").Text = "http://127.0.0.1:9900/rappi/cancelaciones";
                Pantalla.Campo<TextBox>(webhooks, "txtTiendas").Text = "900, 901";
                Pantalla.Campo<Button>(webhooks, "btnCrearWebhook").PerformClick();
                pantalla.Esperar(() => pantalla.Mostro("Webhook creado"), "el webhook creado");

                pestanas.SelectedTab = Pantalla.Campo<TabPage>(webhooks, "tabGestionar");
                Pantalla.Campo<ComboBox>(webhooks, "cmbEventoGestion").SelectedItem = "ORDER_EVENT_CANCEL";
                Pantalla.Campo<TextBox>(webhooks, "txtTiendasGestion").Text = "901";
                Pantalla.Campo<Button>(webhooks, "btnEliminarTiendas").PerformClick();
                pantalla.Esperar(() => pantalla.Mostro("Tiendas eliminadas"), "las tiendas quitadas");

                pestanas.SelectedTab = Pantalla.Campo<TabPage>(webhooks, "tabConsultar");
                Pantalla.Campo<ComboBox>(webhooks, "cmbEventoConsulta").SelectedItem = "ORDER_EVENT_CANCEL";
                lista = Pantalla.Campo<DataGridView>(webhooks, "dgvWebhooks");
                Pantalla.Campo<Button>(webhooks, "btnConsultarWebhooks").PerformClick();
                // The lookup must return one row, carrying the URL given at creation.
                pantalla.Esperar(() => lista.Rows.Count == 1, "el webhook consultado");
                Assert.Equal("http://127.0.0.1:9900/rappi/cancelaciones", lista.Rows[0].Cells["Url"].Value);
            }, Pantalla.Afirmativo);

            // Single fails if the platform holds no cancel-event webhook, or more than one. Its
            // stores must be only 900 after 901 was removed, and it must still be active.
            JToken webhook = Plataforma.Consultar("/api/v2/restaurants-integrations-public-api/webhook/ORDER_EVENT_CANCEL").Single();
            Assert.Equal(new[] { "900" }, webhook["stores"].Select(t => t.ToString()));
            Assert.True(webhook["active"].Value<bool>());
        }

        [Fact]
        public void Las_cajas_de_tiendas_no_admiten_letras_ni_saltos_y_la_url_se_revisa_al_salir()
        {
            Datos.Sesion("1");
            Pantalla.Ejecutar(pantalla =>
            {
                var webhooks = new drarolorWebhooksRappi();
                webhooks.Show();
                // Both store boxes must reject "a" and the carriage return. OnKeyPress is
                // protected, so it is called by name through Pantalla.Llamar, and e.Handled shows
                // whether the box swallowed the key.
                foreach (string caja in new[] { "txtTiendas", "txtTiendasGestion" })
                    foreach (char tecla in "a\r")
                    {
                        var e = new KeyPressEventArgs(tecla);
                        Pantalla.Llamar(Pantalla.Campo<Control>(webhooks, caja), "OnKeyPress", e);
                        // The message gives the character code, since a carriage return would not
                        // show.
                        Assert.True(e.Handled, caja + " admitió el carácter " + (int)tecla);
                    }
                TextBox url = Pantalla.Campo<TextBox>(webhooks, "txtWebhookUrl");
                Pantalla.Llamar(url, "OnEnter", EventArgs.Empty);
                Assert.Equal("https://", url.Text);
                foreach (string caja in new[] { "txtWebhookUrl", "txtNuevaUrl" })
                {
                    // A URL without a scheme must turn each URL box light pink when focus leaves
                    // it.
                    Pantalla.Campo<TextBox>(webhooks, caja).Text = "rappi.com/pedidos";
                    Pantalla.Llamar(Pantalla.Campo<TextBox>(webhooks, caja), "OnLeave", EventArgs.Empty);
                    Assert.Equal(System.Drawing.Color.LightPink, Pantalla.Campo<TextBox>(webhooks, caja).BackColor);
                }
            }, Pantalla.Afirmativo);
        }

        [Fact]
        public void El_reporte_lista_los_pedidos_recibidos_en_las_fechas_dadas_con_su_estado_y_total()
        {
            Datos.Sesion("1");
            var api = new clsRappiApi();
            // Each id is 7 or 8 followed by the clock ticks modulo 100000000, so the two ids
            // differ and reruns get new ones. For ticks ending in 12345678, they are 712345678 and
            // 812345678.
            string antiguo = "7" + DateTime.Now.Ticks % 100000000, reciente = "8" + DateTime.Now.Ticks % 100000000;
            // Both orders are saved from the same JSON: customer Rosa Diaz, one item, total 21500.
            foreach (string id in new[] { antiguo, reciente })
                api.GuardarPedidoEnBaseDatos(JObject.Parse("{\"order_detail\":{\"order_id\":\"" + id + "\",\"customer\":{\"first_name\":\"Rosa\",\"last_name\":\"Diaz\"}," +
                    "\"totals\":{\"total\":21500},\"items\":[{\"sku\":\"RAP9\",\"name\":\"PLATO RAP9\",\"quantity\":1,\"price\":21500}]}}"));
            // The older order is moved 40 days back to noon and marked Rechazado. The recent one
            // keeps its own reception date and is marked Aceptado.
            Datos.Ejecutar("update RappiPedidos set FechaRecepcion=@p0, Estado='Rechazado' where OrderId=@p1", DateTime.Today.AddDays(-40).AddHours(12), antiguo);
            Datos.Ejecutar("update RappiPedidos set Estado='Aceptado' where OrderId=@p0", reciente);
            DataGridView pedidos = null;
            var filas = new System.Collections.Generic.List<string[]>();
            string rechazados = null;

            Pantalla.Ejecutar(pantalla =>
            {
                var reporte = new drarolorReportePedidosRappi();
                reporte.Show();
                pedidos = Pantalla.Campo<DataGridView>(reporte, "dgvPedidos");
                // The window from 45 to 35 days back can hold the older order but not the recent
                // one.
                Pantalla.Campo<DateTimePicker>(reporte, "dtpFechaDesde").Value = DateTime.Today.AddDays(-45);
                Pantalla.Campo<DateTimePicker>(reporte, "dtpFechaHasta").Value = DateTime.Today.AddDays(-35);
                Pantalla.Campo<Button>(reporte, "btnFiltrar").PerformClick();
                pantalla.Asentar();
                foreach (DataGridViewRow fila in pedidos.Rows)
                    filas.Add(fila.Cells.Cast<DataGridViewCell>().Select(c => c.Value?.ToString()).ToArray());
                rechazados = Pantalla.Campo<Label>(reporte, "lblRechazadosCount").Text;
            }, Pantalla.Afirmativo);

            // Single over either id proves the recent order was left out. Columns 0, 2, 3 and 4
            // hold the id, state, total and customer.
            string[] pedido = filas.Single(f => f[0] == antiguo || f[0] == reciente);
            Assert.Equal(antiguo, pedido[0]);
            Assert.Equal("Rechazado", pedido[2]);
            Assert.Equal(21500m, decimal.Parse(pedido[3]));
            Assert.Equal("Rosa Diaz", pedido[4]);
            // Other rejected orders may fall in the same dates, so the label is compared with the
            // count of rejected rows shown rather than with 1.
            Assert.Equal(filas.Count(f => f[2] == "Rechazado").ToString(), rechazados);
        }
    }
}
