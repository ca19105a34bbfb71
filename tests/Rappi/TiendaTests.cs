/*
 * Exercises the Rappi menu, availability and schedule screens inside Pantalla.Ejecutar, then asks
 * the platform's API through Plataforma.Consultar what it now holds for store Plataforma.Tienda.
 * Sesion logs in and writes the store credentials before each test. Controls are reached through
 * their private field names and pressed with PerformClick, or their handlers are called directly.
 * Each step waits for the screen's confirmation dialog before the next, and every modal window is
 * answered with Pantalla.Afirmativo.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using SELRAZO.Formularios;
using SELRAZO.Tests.Reglas;
using Xunit;

namespace SELRAZO.Tests.Rappi
{
    /// <summary>
    /// What the store sends to Rappi from the Rappi menu: its menu, its availability and its
    /// schedule with holidays and special days, as the Rappi stand-in keeps them.
    /// </summary>
    public class TiendaTests
    {
        /// <summary>
        /// Base path of the platform's restaurant integration API, used for the menu and
        /// availability queries.
        /// </summary>
        private const string Api = "/api/v2/restaurants-integrations-public-api";

        /// <summary>
        /// Logs in as "1" and saves credentials with store id Plataforma.Tienda, the store every
        /// query below addresses.
        /// </summary>
        private static void Sesion()
        {
            Datos.Sesion("1");
            Plataforma.Credenciales();
        }

        [Fact]
        public void Disponibilidad_horarios_y_webhooks_se_abren_desde_el_menu_Rappi()
        {
            Sesion();
            // The menu checks the permissions of the user who logged in.
            Datos.Sesion("admin");
            string[] abiertas = null;

            Pantalla p = Pantalla.Ejecutar(pantalla =>
            {
                var menu = new drarolorMenuRappi();
                menu.Show();
                // All three entries are called, each with a null sender, before any pumping; the
                // windows they open show up during Asentar.
                foreach (string entrada in new[] { "accDisponibilidad_Click", "accHorarios_Click", "accWebhooks_Click" })
                    Pantalla.Llamar(menu, entrada, null, EventArgs.Empty);
                pantalla.Asentar();
                // The visible form names are read inside the scenario, because Ejecutar disposes
                // every open form once the scenario ends.
                abiertas = Application.OpenForms.Cast<Form>().Where(f => f.Visible).Select(f => f.Name).ToArray();
            }, Pantalla.Afirmativo);

            // Afirmativo never returns null, so any modal window shown during the run would have
            // been recorded; an empty list means none of the three entries opened one.
            Assert.Empty(p.Dialogos);
            foreach (string abierta in new[] { "drarolorRappiDisponibilidad", "drarolorHorariosRappi", "drarolorWebhooksRappi" })
                Assert.Contains(abierta, abiertas);
        }

        [Fact]
        public void Enviar_el_menu_manda_los_productos_de_Rappi_y_lo_registra()
        {
            Sesion();
            // RAP5 is saved at 18000 with its Rappi flag set to 1, and the menu sent is expected
            // to include it.
            Plataforma.Producto("RAP5", 18000m);

            Pantalla p = Pantalla.Ejecutar(pantalla =>
            {
                var menu = new drarolorMenuRappi();
                menu.Show();
                Pantalla.Llamar(menu, "accEnviarMenu_Click", null, EventArgs.Empty);
                pantalla.Esperar(() => pantalla.Mostro("Menú enviado"), "el mensaje de menú enviado");
            }, Pantalla.Afirmativo);

            // Consultar fetches its own token first; Single requires RAP5 exactly once among the
            // menu's items.
            JToken producto = Plataforma.Consultar(Api + "/menu/" + Plataforma.Tienda)["items"].Single(i => i["sku"].ToString() == "RAP5");
            Assert.Equal(18000m, producto["price"].Value<decimal>());
            Assert.Equal("PLATO RAP5", producto["name"].ToString());
            // The product's group is '01', and the test expects the platform to report the
            // category as GENERAL.
            Assert.Equal("GENERAL", producto["category"]["name"].ToString());
            // The newest MENU_COMPLETO row (highest Id) in RappiSincronizacion must record
            // success.
            Assert.True(Convert.ToBoolean(Datos.Tabla("select top 1 Exitoso from RappiSincronizacion where IdReferencia='MENU_COMPLETO' order by Id desc").Rows[0][0]));
        }

        [Fact]
        public void Apagar_la_tienda_la_deja_apagada_en_Rappi()
        {
            Sesion();
            Label estado = null;

            Pantalla.Ejecutar(pantalla =>
            {
                var disponibilidad = new drarolorRappiDisponibilidad();
                disponibilidad.Show();
                estado = Pantalla.Campo<Label>(disponibilidad, "lblEstadoActual");
                // Waiting for ENCENDIDA first makes sure the screen has loaded the current state
                // before the button is pressed.
                pantalla.Esperar(() => estado.Text == "ENCENDIDA", "el estado de la tienda");
                Pantalla.Campo<Button>(disponibilidad, "btnApagarTienda").PerformClick();
                // Both the label and the success dialog are awaited, since either one could appear
                // first.
                pantalla.Esperar(() => estado.Text == "APAGADA" && pantalla.Mostro("Operación Exitosa"), "la tienda apagada");
                // 2.5 s more of pumping, then the label is checked again, so a later update cannot
                // have switched it back unseen.
                pantalla.Asentar(2500);
                Assert.Equal("APAGADA", estado.Text);
            }, Pantalla.Afirmativo);

            // The store id is sent as a number inside a JSON array, and the reply, keyed by the id
            // as text, must say false.
            JToken tiendas = Plataforma.Consultar(Api + "/availability/stores", "POST", new JArray(int.Parse(Plataforma.Tienda)));
            Assert.False(tiendas[Plataforma.Tienda].Value<bool>());
            // The store is turned back on afterwards, because other tests wait for ENCENDIDA when
            // they open the screen.
            Plataforma.Consultar(Api + "/availability/stores", "PUT", new JObject { ["turn_on"] = new JArray(Plataforma.Tienda) });
        }

        [Fact]
        public void El_registro_de_disponibilidad_queda_debajo_de_los_controles()
        {
            Sesion();

            Pantalla.Ejecutar(pantalla =>
            {
                var disponibilidad = new drarolorRappiDisponibilidad();
                disponibilidad.Show();
                pantalla.Esperar(() => Pantalla.Campo<Label>(disponibilidad, "lblEstadoActual").Text == "ENCENDIDA", "el estado de la tienda");
                // Checked once the state has loaded: the logs panel's top must be at or below the
                // controls panel's bottom, so the two don't overlap.
                Assert.True(Pantalla.Campo<Panel>(disponibilidad, "panelLogs").Top >= Pantalla.Campo<Panel>(disponibilidad, "panelControles").Bottom);
            }, Pantalla.Afirmativo);
        }

        [Fact]
        public void El_horario_los_festivos_y_los_dias_especiales_quedan_en_Rappi()
        {
            Sesion();

            Pantalla.Ejecutar(pantalla =>
            {
                var horarios = new drarolorHorariosRappi();
                horarios.Show();
                // In the grid test, index 2 shows up as wed, so the list starts on Monday and
                // index 4 is Friday, the fri slot asserted below.
                Pantalla.Campo<ComboBox>(horarios, "cmbDia").SelectedIndex = 4;
                Pantalla.Campo<Button>(horarios, "btnCrearHorarioRegular").PerformClick();
                pantalla.Esperar(() => pantalla.Mostro("Franja horaria creada"), "la franja semanal");

                TabControl pestanas = Pantalla.Campo<TabControl>(horarios, "tabControl1");
                // The holiday tab is selected before its fields are filled, as a user would do it.
                pestanas.SelectedTab = Pantalla.Campo<TabPage>(horarios, "tabDiasFestivos");
                Pantalla.Campo<TextBox>(horarios, "txtHolidayDayId").Text = "6";
                // Holiday day id 6, with a slot from 10:00 to 16:00 built on today's date; only
                // the time part is asserted.
                Pantalla.Campo<DateTimePicker>(horarios, "dtpHoraInicioFestivo").Value = DateTime.Today.AddHours(10);
                Pantalla.Campo<DateTimePicker>(horarios, "dtpHoraFinFestivo").Value = DateTime.Today.AddHours(16);
                Pantalla.Campo<Button>(horarios, "btnAgregarFranjaFestivo").PerformClick();
                pantalla.Esperar(() => pantalla.Mostro("agregada al día festivo"), "la franja del festivo");

                pestanas.SelectedTab = Pantalla.Campo<TabPage>(horarios, "tabDiasEspeciales");
                // 24 December, named Nochebuena.
                Pantalla.Campo<NumericUpDown>(horarios, "numDia").Value = 24;
                Pantalla.Campo<NumericUpDown>(horarios, "numMes").Value = 12;
                Pantalla.Campo<TextBox>(horarios, "txtNombreDiaEspecial").Text = "Nochebuena";
                Pantalla.Campo<Button>(horarios, "btnCrearDiaEspecial").PerformClick();
                pantalla.Esperar(() => pantalla.Mostro("Día especial creado"), "el día especial");
            }, Pantalla.Afirmativo);

            string horario = "/api/rest-ops-utils/store/schedule/" + Plataforma.Tienda;
            // The weekly schedule must hold a fri slot from 08:00:00 to 20:00:00.
            Assert.Contains(Plataforma.Consultar(horario), f => f["day"].ToString() == "fri" && f["hour_start"].ToString() == "08:00:00" && f["hour_end"].ToString() == "20:00:00");
            // Holiday day 6 must appear exactly once, and it must hold the 10:00 to 16:00 slot.
            JToken navidad = Plataforma.Consultar(horario + "/holiday")["storeSpecialScheduleDays"].Single(d => d["id"].ToString() == "6");
            Assert.Contains(navidad["storeSchedules"], f => f["hour_start"].ToString() == "10:00:00" && f["hour_end"].ToString() == "16:00:00");
            // The last special day is taken to be the one just created; it must carry the name,
            // the day, the month and exactly one slot.
            JToken especial = Plataforma.Consultar(horario + "/special")["storeSpecialScheduleDays"].Last;
            Assert.Equal("Nochebuena", especial["name"].ToString());
            Assert.Equal(24, especial["day"].Value<int>());
            Assert.Equal(12, especial["month"].Value<int>());
            Assert.Single(especial["storeSchedules"]);
        }

        [Fact]
        public void La_franja_creada_se_ve_en_la_tabla_con_los_campos_de_la_respuesta()
        {
            Sesion();

            Pantalla.Ejecutar(pantalla =>
            {
                var horarios = new drarolorHorariosRappi();
                horarios.Show();
                Pantalla.Campo<ComboBox>(horarios, "cmbDia").SelectedIndex = 2;
                Pantalla.Campo<Button>(horarios, "btnCrearHorarioRegular").PerformClick();
                DataGridView tabla = Pantalla.Campo<DataGridView>(horarios, "dgvHorarioRegular");
                // The wait ends once the grid has a column named after the response field
                // hour_start.
                pantalla.Esperar(() => tabla.Columns.Contains("hour_start"), "la franja en la tabla");
                // Row 0 must show the day and the start time as the response gives them, with
                // index 2 shown as wed.
                Assert.Equal("wed", tabla.Rows[0].Cells["day"].FormattedValue);
                Assert.Equal("08:00:00", tabla.Rows[0].Cells["hour_start"].FormattedValue);
            }, Pantalla.Afirmativo);
        }
    }
}
