using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars.Navigation;
using SELRAZO.Formularios;
using Xunit;

namespace SELRAZO.Tests.Shell
{
    /// <summary>
    /// The menus of the main window: every entry opens its screen for the administrator.
    /// </summary>
    [Collection("Shell")]
    public class MenusTests
    {
        [Fact]
        public void Cada_entrada_de_los_menus_abre_su_pantalla()
        {
            using (Dialogos dialogos = new Dialogos())
            using (drarolorLogin login = new drarolorLogin())
                Assert.True(login.Ingresar("admin", "admin"));

            List<string> fallas = new List<string>();
            foreach (Form menu in new Form[] { new drarolorMenuAdministrativo(), new drarolorMenuInventario(), new drarolorMenuInformes(),
                                               new drarolorMenuCubos(), new drarolorMenuConfiguracion() })
            {
                menu.Show();
                foreach (FieldInfo campo in menu.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance)
                                                .Where(c => c.FieldType == typeof(AccordionControlElement)))
                {
                    AccordionControlElement entrada = (AccordionControlElement)campo.GetValue(menu);
                    if (entrada.Style != ElementStyle.Item) continue;

                    List<Form> antes = Application.OpenForms.Cast<Form>().ToList();
                    using (Dialogos dialogos = new Dialogos())
                    {
                        typeof(AccordionControlElement).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(entrada, null);
                        Application.DoEvents();
                        List<Form> nuevas = Application.OpenForms.Cast<Form>().Where(f => !antes.Contains(f)).ToList();
                        if (nuevas.Count(f => f.Visible) != 1 || dialogos.Textos.Count > 0)
                            fallas.Add(menu.Name + "." + entrada.Name + ": " + string.Join(" | ", dialogos.Textos));
                        foreach (Form pantalla in nuevas) pantalla.Close();
                    }
                }
                menu.Close();
            }
            Assert.Empty(fallas);
        }
    }
}
