using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;

namespace SELRAZO.Tests.Exportes
{
    /// <summary>
    /// Drives the export and import screens as a user does: clicks their buttons, answers the
    /// windows they open (a file window gets the path typed in and accepted, a message box is
    /// answered yes and noted) and reads what reached the central server's stand-in.
    /// </summary>
    static class Pantalla
    {
        /// <summary>The texts of the messages shown during the last action.</summary>
        public static readonly List<string> Mensajes = new List<string>();

        /// <summary>The path typed in the next file window (open or save).</summary>
        public static string Archivo;

        /// <summary>The button pressed in a window built in code (a choice of options).</summary>
        public static string Opcion;

        /// <summary>Fails with the texts of the messages shown, if any was.</summary>
        public static void SinMensajes()
        {
            Xunit.Assert.True(Mensajes.Count == 0, string.Join(Environment.NewLine, Mensajes));
        }

        public static T Control<T>(object pantalla, string nombre) => Miembros.Campo<T>(pantalla, nombre);

        /// <summary>Runs the action, answering every window it opens.</summary>
        public static void Hacer(Action accion)
        {
            Mensajes.Clear();
            using (new SELRAZO.Tests.Dialogos(Responder))
            {
                accion();
                Application.DoEvents();
            }
        }

        public static void Abrir(Form pantalla)
        {
            Hacer(() => { pantalla.Show(); Application.DoEvents(); });
        }

        public static void Clic(Form pantalla, string boton)
        {
            Control b = Control<Control>(pantalla, boton);
            Hacer(() => typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(b, new object[] { EventArgs.Empty }));
        }

        /// <summary>Calls one of the screen's handlers, as its control does.</summary>
        public static void Llamar(Form pantalla, string metodo)
        {
            Hacer(() => Miembros.Llamar(pantalla, metodo, pantalla, EventArgs.Empty));
        }

        private static DialogResult Responder(Form ventana, string texto)
        {
            List<Control> controles = Miembros.Todos(ventana).ToList();
            ComboBox nombre = controles.OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown && c.GetType() == typeof(ComboBox));
            if (nombre != null && ventana.AcceptButton != null && Archivo != null)
            {
                nombre.Text = Archivo;
                Archivo = null;
                ((Button)ventana.AcceptButton).PerformClick();
                return DialogResult.OK;
            }
            Button opcion = controles.OfType<Button>().FirstOrDefault(b => b.Text == Opcion);
            if (opcion != null)
            {
                opcion.PerformClick();
                return DialogResult.Yes;
            }
            // Another window of the program (an error, for instance) is noted with the texts it shows.
            if (!ventana.GetType().Name.Contains("MessageBox"))
                texto = string.Join(" | ", new[] { texto }.Concat(controles.Select(c => c.Text).Where(t => !string.IsNullOrWhiteSpace(t))));
            Mensajes.Add(texto);
            return DialogResult.Yes;
        }


        /// <summary>
        /// The documents of one kind (facturas, compras, entradas, salidas) that the central
        /// server's stand-in has received (its data folder, as tests/run.sh starts it).
        /// </summary>
        public static JArray Recibidos(string coleccion)
        {
            string ruta = Path.Combine(Servicios, "almacen.json");
            if (!File.Exists(ruta)) return new JArray();
            return (JArray)JObject.Parse(File.ReadAllText(ruta))[coleccion] ?? new JArray();
        }

        /// <summary>The services stand-in's data folder, as tests/run.sh starts it.</summary>
        public static string Servicios
        {
            get
            {
                // The runner works in the tests' build folder: the data folder is under the
                // repository's root, the folder of the build file.
                DirectoryInfo raiz = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
                while (!File.Exists(Path.Combine(raiz.FullName, "SELRAZO.csproj"))) raiz = raiz.Parent;
                return Path.Combine(raiz.FullName, "run", "tests", "services");
            }
        }

        /// <summary>A new file path in the temporary folder.</summary>
        public static string Temporal(string extension)
        {
            return Path.Combine(Path.GetTempPath(), "selrazo-" + Guid.NewGuid().ToString("N") + extension);
        }
    }
}
