using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace SELRAZO.Tests.Rappi
{
    /// <summary>
    /// Runs a screen as a user works it: on a thread with its own message loop, answering each
    /// modal window (confirmations, messages, the preparation-time and reason dialogs) the way the
    /// test says, and keeping the title and text of every one it answered.
    /// </summary>
    sealed class Pantalla
    {
        private readonly Func<Form, DialogResult?> responder;
        private readonly HashSet<Form> respondidos = new HashSet<Form>();
        public readonly List<string> Dialogos = new List<string>();

        private Pantalla(Func<Form, DialogResult?> responder)
        {
            this.responder = responder;
        }

        /// <summary>
        /// Runs the scenario on the test's thread. Awaited continuations of the screens come back
        /// through the scenario's own synchronization context (Windows Forms under Mono would send
        /// them to the first thread that ever made a control); modal windows are answered by
        /// responder (null leaves a window open, and after two minutes every open one is closed);
        /// the screens it opened are closed at the end.
        /// </summary>
        public static Pantalla Ejecutar(Action<Pantalla> escenario, Func<Form, DialogResult?> responder)
        {
            var pantalla = new Pantalla(responder);
            SynchronizationContext anterior = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(pantalla.contexto);
            DateTime limite = DateTime.Now.AddMinutes(2);
            var reloj = new System.Windows.Forms.Timer { Interval = 50 };
            reloj.Tick += (s, e) =>
            {
                pantalla.contexto.Ejecutar();
                pantalla.Responder();
                if (DateTime.Now > limite)
                    foreach (Form ventana in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        pantalla.Dialogos.Add("Sin respuesta: " + ventana.Text);
                        ventana.DialogResult = DialogResult.Cancel;
                    }
            };
            reloj.Start();
            try
            {
                escenario(pantalla);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + " | diálogos: " + string.Join(" | ", pantalla.Dialogos), ex);
            }
            finally
            {
                reloj.Stop();
                reloj.Dispose();
                foreach (Form abierto in Application.OpenForms.Cast<Form>().ToList())
                    abierto.Dispose();
                pantalla.contexto.Ejecutar();
                SynchronizationContext.SetSynchronizationContext(anterior);
            }
            return pantalla;
        }

        /// <summary>The continuations of the screens' awaits, run as the scenario pumps messages.</summary>
        private sealed class Contexto : SynchronizationContext
        {
            private readonly ConcurrentQueue<KeyValuePair<SendOrPostCallback, object>> pendientes = new ConcurrentQueue<KeyValuePair<SendOrPostCallback, object>>();

            public override void Post(SendOrPostCallback d, object state)
            {
                pendientes.Enqueue(new KeyValuePair<SendOrPostCallback, object>(d, state));
            }

            public override void Send(SendOrPostCallback d, object state)
            {
                d(state);
            }

            public override SynchronizationContext CreateCopy()
            {
                return this;
            }

            public void Ejecutar()
            {
                KeyValuePair<SendOrPostCallback, object> trabajo;
                while (pendientes.TryDequeue(out trabajo))
                    trabajo.Key(trabajo.Value);
            }
        }

        private readonly Contexto contexto = new Contexto();

        /// <summary>Keeps the message loop running until the condition holds (or fails after 30 s).</summary>
        public void Esperar(Func<bool> condicion, string que)
        {
            DateTime limite = DateTime.Now.AddSeconds(30);
            while (!condicion())
            {
                if (DateTime.Now > limite)
                    throw new TimeoutException("No se cumplió: " + que);
                contexto.Ejecutar();
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>Lets the screen finish what it started (pending awaits and messages).</summary>
        public void Asentar(int milisegundos = 500)
        {
            DateTime fin = DateTime.Now.AddMilliseconds(milisegundos);
            while (DateTime.Now < fin)
            {
                contexto.Ejecutar();
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        public bool Mostro(string texto)
        {
            return Dialogos.Any(d => d.Contains(texto));
        }

        private void Responder()
        {
            foreach (Form ventana in Application.OpenForms.Cast<Form>().ToList())
            {
                if (!ventana.Modal || respondidos.Contains(ventana))
                    continue;
                DialogResult? respuesta = responder(ventana);
                if (respuesta == null)
                    continue;
                respondidos.Add(ventana);
                Dialogos.Add(ventana.Text + ": " + Texto(ventana));
                ventana.DialogResult = respuesta.Value;
            }
        }

        /// <summary>
        /// The answer of a user who goes ahead: Yes where the window asks yes or no, else OK (the
        /// accept button of the screens' own dialogs).
        /// </summary>
        public static DialogResult? Afirmativo(Form ventana)
        {
            FieldInfo botones = ventana.GetType().GetField("msgbox_buttons", BindingFlags.Instance | BindingFlags.NonPublic);
            if (botones != null)
            {
                var tipo = (MessageBoxButtons)botones.GetValue(ventana);
                return tipo == MessageBoxButtons.YesNo || tipo == MessageBoxButtons.YesNoCancel ? DialogResult.Yes : DialogResult.OK;
            }
            return Miembros.Todos(ventana).OfType<Button>().Any(b => b.DialogResult == DialogResult.Yes) ? DialogResult.Yes : DialogResult.OK;
        }

        /// <summary>The message of a message box (Mono keeps it in a field), or the window's labels.</summary>
        public static string Texto(Form ventana)
        {
            FieldInfo campo = ventana.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            if (campo != null)
                return campo.GetValue(ventana) as string;
            return string.Join(" ", Miembros.Todos(ventana).OfType<Label>().Select(l => l.Text));
        }

        /// <summary>Calls a screen's own event handler, as its button or grid does.</summary>
        public static void Llamar(object pantalla, string manejador, params object[] argumentos)
        {
            Miembros.Llamar(pantalla, manejador, argumentos);
        }

        public static T Campo<T>(object pantalla, string nombre) => Miembros.Campo<T>(pantalla, nombre);
    }
}
