using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using SELRAZO.Formularios;
using Xunit;

namespace SELRAZO.Tests.Clientes
{
    /// <summary>
    /// Drives a screen as a user does: logs in behind the licence check, reaches the screen's
    /// controls, clicks its buttons and answers the dialogs it opens.
    /// </summary>
    static class Pantalla
    {
        /// <summary>What the login runs after the licence check, for the administrator.</summary>
        public static void Ingresar()
        {
            using (drarolorLogin login = new drarolorLogin())
                Assert.True(login.Ingresar("admin", "admin"));
        }

        public static T Control<T>(object form, string nombre) => Miembros.Campo<T>(form, nombre);

        public static string Texto(object form, string nombre) => Control<Control>(form, nombre).Text;

        /// <summary>Runs a handler of the screen as its control's event would.</summary>
        public static void Evento(object form, string metodo, EventArgs e = null)
        {
            Miembros.Llamar(form, metodo, form, e ?? EventArgs.Empty);
        }

        public static void Clic(object form, string boton)
        {
            Control<DevExpress.XtraBars.BarItem>(form, boton).PerformClick();
            Application.DoEvents();
        }

        /// <summary>Enter pressed in a text box of the screen (its KeyDown handler).</summary>
        public static void Enter(object form, string caja, string valor)
        {
            Control<Control>(form, caja).Text = valor;
            Evento(form, caja + "_KeyDown", new KeyEventArgs(Keys.Enter));
        }

        /// <summary>
        /// Does the action and answers the dialogs it opens (Dialogos), in order: each
        /// answer gets a dialog form and does what the user would. Message boxes are accepted and
        /// forms without an answer closed. Returns each dialog's type and text.
        /// </summary>
        public static List<string> Responder(Action accion, params Action<Form>[] respuestas)
        {
            List<string> vistos = new List<string>();
            Queue<Action<Form>> cola = new Queue<Action<Form>>(respuestas);
            HashSet<Form> atendidos = new HashSet<Form>();
            using (new Dialogos((ventana, texto) =>
            {
                // A dialog still open while its answer runs is left to that answer.
                if (!atendidos.Add(ventana)) return DialogResult.None;
                vistos.Add(ventana.GetType().Name + ": " + texto);
                if (ventana is frmErrores) vistos[vistos.Count - 1] += " " + Textos(ventana);
                bool mensaje = !ventana.GetType().Namespace.StartsWith("SELRAZO");
                if (!mensaje && cola.Count > 0) { cola.Dequeue()(ventana); return DialogResult.OK; }
                return mensaje ? DialogResult.Yes : DialogResult.Cancel;
            }))
            {
                accion();
                Application.DoEvents();
            }
            return vistos;
        }

        /// <summary>The action, with its dialogs answered, must show no error.</summary>
        public static List<string> SinErrores(Action accion, params Action<Form>[] respuestas)
        {
            List<string> vistos = Responder(accion, respuestas);
            foreach (string v in vistos) Assert.False(v.StartsWith("frmErrores"), v);
            return vistos;
        }

        public static void Abrir(Form form) => SinErrores(() => { form.Show(); Application.DoEvents(); });

        static string Textos(Control c)
        {
            string t = "";
            foreach (Control h in c.Controls) t += (h is Label || h is TextBox ? h.Text + " " : "") + Textos(h);
            return t;
        }
    }
}
