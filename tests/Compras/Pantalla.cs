using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace SELRAZO.Tests.Compras
{
    /// <summary>
    /// Drives a screen as a user would: reads its controls by name, clicks its buttons, and notes
    /// (and answers) every message or dialog the screen opens while an action runs, so that a test
    /// never waits on a window nobody closes.
    /// </summary>
    static class Pantalla
    {
        /// <summary>The texts of the dialogs opened during the last action.</summary>
        public static readonly List<string> Dialogos = new List<string>();

        /// <summary>Looks at each dialog before it is closed (for a window that shows a file that is gone once it closes).</summary>
        public static Action<Form> AlAbrir;

        /// <summary>How a question (Yes/No) is answered.</summary>
        public static DialogResult Respuesta = DialogResult.Yes;

        /// <summary>How any other window (a prompt, a dialog) is answered.</summary>
        public static DialogResult RespuestaVentana = DialogResult.Cancel;

        /// <summary>Fails with the texts of the dialogs that opened, if any did.</summary>
        public static void SinDialogos()
        {
            Xunit.Assert.True(Dialogos.Count == 0, string.Join(Environment.NewLine, Dialogos));
        }

        public static T Control<T>(object pantalla, string nombre) => Miembros.Campo<T>(pantalla, nombre);

        /// <summary>Picks the item of a list whose value is the given text, as a user picks it.</summary>
        public static void Elegir(ComboBox lista, string valor)
        {
            for (int i = 0; i < lista.Items.Count; i++)
            {
                lista.SelectedIndex = i;
                if (Convert.ToString(lista.SelectedValue) == valor) return;
            }
            throw new ArgumentException(valor + " no está en la lista " + lista.Name);
        }

        /// <summary>Picks the numbering series on the screen, as a user does before working.</summary>
        public static void Serie(Form pantalla, string id)
        {
            var lista = Control<ComboBox>(pantalla, "cmbConsecutivo");
            Elegir(lista, id);
            Hacer(pantalla, () => Llamar(pantalla, "cmbConsecutivo_SelectionChangeCommitted", lista, EventArgs.Empty));
        }

        public static bool Tiene(ComboBox lista, string valor)
        {
            foreach (object item in lista.Items)
                if (item is System.Data.DataRowView fila && Convert.ToString(fila[lista.ValueMember]) == valor) return true;
            return false;
        }

        /// <summary>Calls one of the screen's handlers, as its control would.</summary>
        public static void Llamar(object pantalla, string metodo, params object[] argumentos)
        {
            Miembros.Llamar(pantalla, metodo, argumentos);
        }

        /// <summary>Runs the action on the screen, answering the dialogs it opens (the shared answerer).</summary>
        public static void Hacer(Form pantalla, Action accion)
        {
            using (new SELRAZO.Tests.Dialogos((ventana, texto) =>
            {
                Dialogos.Add(ventana.GetType().Name + ": " + Textos(ventana));
                AlAbrir?.Invoke(ventana);
                return ventana.GetType().Name.Contains("MessageBox") ? Respuesta : RespuestaVentana;
            }))
            {
                accion();
                Application.DoEvents();
            }
        }

        /// <summary>Shows the screen (its Load runs) with the dialog watch on.</summary>
        public static void Abrir(Form pantalla)
        {
            Hacer(pantalla, () => { pantalla.Show(); Application.DoEvents(); });
        }

        /// <summary>Closes the screen, answering what it asks on the way out.</summary>
        public static void Cerrar(Form pantalla)
        {
            Hacer(pantalla, pantalla.Close);
        }

        public static void Clic(Form pantalla, string boton)
        {
            object b = Control<object>(pantalla, boton);
            Hacer(pantalla, () =>
            {
                if (b is DevExpress.XtraBars.BarItem item) item.PerformClick();
                // A button on a page not shown (a tab, a popup) is clicked as its click event.
                else typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(b, new object[] { EventArgs.Empty });
            });
        }

        private static string Textos(Control c)
        {
            string texto = c.Text;
            // Mono draws a message box's text itself: it is kept in a field of the box.
            foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
                if (f.FieldType == typeof(string) && f.Name.Contains("text")) texto += " | " + f.GetValue(c);
            foreach (Control h in c.Controls) { string t = Textos(h); if (t.Trim() != "") texto += " | " + t; }
            return texto;
        }
    }
}
