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

        public static T Control<T>(object form, string nombre)
        {
            FieldInfo f = form.GetType().GetField(nombre, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (f == null) throw new MissingFieldException(form.GetType().Name, nombre);
            return (T)f.GetValue(form);
        }

        public static string Texto(object form, string nombre) => Control<Control>(form, nombre).Text;

        /// <summary>Runs a handler of the screen as its control's event would.</summary>
        public static void Evento(object form, string metodo, EventArgs e = null)
        {
            MethodInfo m = form.GetType().GetMethod(metodo, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) throw new MissingMethodException(form.GetType().Name, metodo);
            m.Invoke(form, new object[] { form, e ?? EventArgs.Empty });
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
        /// Does the action and answers the dialogs it opens (message boxes and forms), in order:
        /// each answer gets the dialog and does what the user would. Dialogs without an answer
        /// are accepted (message boxes) or closed. Returns what each dialog said.
        /// </summary>
        public static List<string> Responder(Action accion, params Action<Form>[] respuestas)
        {
            List<string> vistos = new List<string>();
            Queue<Action<Form>> cola = new Queue<Action<Form>>(respuestas);
            HashSet<Form> atendidos = new HashSet<Form>();
            Timer reloj = new Timer { Interval = 100 };
            reloj.Tick += (s, e) =>
            {
                Form dialogo = null;
                foreach (Form f in Application.OpenForms)
                    if (f.Modal && !atendidos.Contains(f)) dialogo = f;
                if (dialogo == null) return;
                atendidos.Add(dialogo);
                vistos.Add(dialogo.GetType().Name + ": " + Mensaje(dialogo));
                if (!EsMensaje(dialogo) && cola.Count > 0) { cola.Dequeue()(dialogo); return; }
                dialogo.DialogResult = EsMensaje(dialogo) ? DialogResult.Yes : DialogResult.Cancel;
                dialogo.Close();
            };
            reloj.Start();
            try { accion(); Application.DoEvents(); }
            finally { reloj.Stop(); reloj.Dispose(); }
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

        static bool EsMensaje(Form f) => !f.GetType().Namespace.StartsWith("SELRAZO");

        static string Mensaje(Control c)
        {
            FieldInfo texto = c.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            if (texto != null) return (string)texto.GetValue(c);
            string t = c is Form ? c.Text + " " : "";
            foreach (Control h in c.Controls) t += (h is Label || h is TextBox ? h.Text + " " : "") + Mensaje(h);
            return t;
        }
    }
}
