/*
 * Clicks every entry of the main menus, and two reports, as the administrator. Menu entries are
 * DevExpress accordion elements held in private fields, so the tests find them by reflection and
 * invoke the protected OnClick. After messages are pumped, any form not open before the click
 * counts as the screen that entry opened. Prompts the screens raise are answered through Dialogos
 * by ElegirEmpresa or Responder. Each opened screen is closed before the next click, so the
 * snapshot of OpenForms stays comparable.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars.Navigation;
using Microsoft.Reporting.WinForms;
using SELRAZO.Formularios;
using Xunit;

namespace SELRAZO.Tests.Shell
{
    /// <summary>
    /// The menus of the main window: every entry opens its screen for the administrator, with no
    /// error on the way (a screen may still tell that it has no data yet). The consolidated
    /// reports run over the one company database registered here, the program's own.
    /// </summary>
    [Collection("Shell")]
    public class MenusTests
    {
        /// <summary>
        /// Answers the prompts an entry may raise. The company picker gets its first company
        /// checked and accepted, a number prompt gets an opening number, and every dialog returns
        /// OK.
        /// </summary>
        private static DialogResult ElegirEmpresa(Form ventana, string texto)
        {
            if (ventana is drarolorSeleccionarRutaEmpresas)
            {
                ((DevExpress.XtraEditors.CheckedListBoxControl)ventana.Controls.Find("lstEmpresas", true)[0]).SetItemChecked(0, true);
                ((DevExpress.XtraEditors.SimpleButton)ventana.Controls.Find("btnAceptar", true)[0]).PerformClick();
            }
            else if (ventana is drarolorInputBox)
                // The daily journal of a cash box asks for the number of its opening.
                Responder(ventana, "0000000001");
            return DialogResult.OK;
        }

        /// <summary>Types numero in a number prompt (drarolorInputBox) and accepts it.</summary>
        private static void Responder(Form ventana, string numero)
        {
            // Controls.Find with true searches the whole control tree, so the box is found at any
            // nesting depth.
            ventana.Controls.Find("txtValor", true)[0].Text = numero;
            ((DevExpress.XtraEditors.SimpleButton)ventana.Controls.Find("btnAceptar", true)[0]).PerformClick();
        }

        [Fact]
        public void Cada_entrada_de_los_menus_abre_su_pantalla()
        {
            using (Dialogos dialogos = new Dialogos())
            using (drarolorLogin login = new drarolorLogin())
                Assert.True(login.Ingresar("admin", "admin"));

            // Registers one company whose database path is this process's config file, so the
            // consolidated reports have a company to run over. If any company is already
            // registered, the not exists guard inserts nothing, and the delete below then removes
            // nothing.
            SELRAZO.Tests.Reglas.Datos.Ejecutar("insert into rutabdempresas(codigo, nombre, rutabd) select 'E1', 'EMPRESA DE PRUEBA', @p0 where not exists(select 1 from rutabdempresas)",
                AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);

            List<string> fallas = new List<string>();
            try
            {
                // Each menu is its own form; it is shown before its entries are clicked and closed
                // after them.
                foreach (Form menu in new Form[] { new drarolorMenuAdministrativo(), new drarolorMenuInventario(), new drarolorMenuInformes(),
                                                   new drarolorMenuCubos(), new drarolorMenuConfiguracion() })
                {
                    menu.Show();
                    // Every private field of type AccordionControlElement is a candidate entry;
                    // only Item-style elements are clicked, and the rest are skipped below.
                    foreach (FieldInfo campo in menu.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance)
                                                    .Where(c => c.FieldType == typeof(AccordionControlElement)))
                    {
                        AccordionControlElement entrada = (AccordionControlElement)campo.GetValue(menu);
                        if (entrada.Style != ElementStyle.Item) continue;

                        // A snapshot of the open forms; whatever appears after the click is
                        // credited to this entry.
                        List<Form> antes = Application.OpenForms.Cast<Form>().ToList();
                        using (Dialogos dialogos = new Dialogos(ElegirEmpresa))
                        {
                            // OnClick is not public, so it is reached through reflection and
                            // called with no arguments.
                            typeof(AccordionControlElement).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(entrada, null);
                            Application.DoEvents();
                            List<Form> nuevas = Application.OpenForms.Cast<Form>().Where(f => !antes.Contains(f)).ToList();
                            // An entry passes only with exactly one visible new form and no
                            // message starting with Error. Other messages, such as a screen saying
                            // it has no data yet, are allowed.
                            if (nuevas.Count(f => f.Visible) != 1 || dialogos.Textos.Any(t => t.StartsWith("Error")))
                                fallas.Add(menu.Name + "." + entrada.Name + ": " + string.Join(" | ", dialogos.Textos));
                            // Every new form is closed, hidden ones included, so the next entry's
                            // snapshot does not contain this entry's screens.
                            foreach (Form pantalla in nuevas) pantalla.Close();
                        }
                    }
                    menu.Close();
                }
            }
            finally
            {
                // Other tests see one company unless they register more.
                SELRAZO.Tests.Reglas.Datos.Ejecutar("delete from rutabdempresas where codigo='E1'");
            }
            // Failures are collected instead of asserted one by one, so a single run lists every
            // broken entry with its menu, entry name and messages.
            Assert.Empty(fallas);
        }

        /// <summary>
        /// Clicks an entry of the reports menu as the administrator, typing numero where it asks
        /// for one, and returns what leer reads on the screen it opened.
        /// </summary>
        private static T Informe<T>(string entrada, string numero, Func<Form, T> leer)
        {
            // Logs in first so the session fields are set; the login window is disposed right
            // after.
            using (Dialogos dialogos = new Dialogos())
            using (drarolorLogin login = new drarolorLogin())
                Assert.True(login.Ingresar("admin", "admin"));
            List<Form> antes = Application.OpenForms.Cast<Form>().ToList();
            using (drarolorMenuInformes menu = new drarolorMenuInformes())
            using (new Dialogos((ventana, texto) =>
            {
                if (ventana is drarolorInputBox) Responder(ventana, numero);
                return DialogResult.OK;
            }))
            {
                menu.Show();
                // entrada is the private field name of the element. If no field has that name,
                // GetField returns null and the call throws a NullReferenceException.
                AccordionControlElement elemento = (AccordionControlElement)menu.GetType().GetField(entrada, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(menu);
                typeof(AccordionControlElement).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(elemento, null);
                Application.DoEvents();
                // Single throws unless exactly one new form other than the menu is open, and that
                // form is taken as the report screen.
                Form pantalla = Application.OpenForms.Cast<Form>().Single(f => !antes.Contains(f) && f != menu);
                // The screen is closed even when leer throws, so the next test does not find it
                // open.
                try { return leer(pantalla); }
                finally { pantalla.Close(); }
            }
        }

        [Fact]
        public void Produccion_de_compuestos_muestra_la_orden_pedida()
        {
            // mes is the current month as yyyyMM, for example 202503 in March 2025.
            SELRAZO.Tests.Reglas.Datos.Ejecutar(@"insert into ProduccionCompuestos1(numero, mes, NumeroEntrada, NumeroSalida, Fecha, Anulado, IdBodega, Observaciones, IdUsuario, idbodegapt, estado)
                                                  values('MNUP1', @p0, '', '', GETDATE(), 0, '01', 'ORDEN DEL MENU', 'admin', '01', 'P')", DateTime.Now.ToString("yyyyMM"));
            // Reads the data table the report viewer holds under the source name OrdenProduccion
            // after the screen loaded order MNUP1.
            DataTable orden = Informe("accProduccionCompuestos", "MNUP1", f => (DataTable)Miembros.Campo<ReportViewer>(f, "reportViewer1")
                .LocalReport.DataSources.First(d => d.Name == "OrdenProduccion").Value);
            Assert.Equal("ORDEN DEL MENU", orden.Rows[0]["Observaciones"]);
        }

        [Fact]
        public void Horas_trabajadas_muestra_los_turnos_de_hoy()
        {
            // One shift from 8:00 to 12:00 today.
            SELRAZO.Tests.Reglas.Datos.Ejecutar("insert into controlempleados(codigo, nombres, fechaingreso, fechasalida) values('MNUE1', 'EMPLEADO DEL MENU', @p0, @p1)",
                DateTime.Today.AddHours(8), DateTime.Today.AddHours(12));
            // No number is typed here; the grid's data source is read directly.
            DataTable turnos = Informe("accControlEmpleados", "", f => (DataTable)Miembros.Campo<DevExpress.XtraGrid.GridControl>(f, "grdControlEmpleados").DataSource);
            Assert.Single(turnos.Select("codigo = 'MNUE1'"));
        }
    }
}
