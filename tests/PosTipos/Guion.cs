using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SELRAZO.Formularios;

namespace SELRAZO.Tests.PosTipos
{
    /// <summary>
    /// Works a screen as a user would: the screen opens on a window thread of its own (under
    /// Xvfb), and the steps run one after the other, each on the window that is on top, so a step
    /// can answer the dialog the step before it opened. Message boxes are answered, and their
    /// text kept; an error window (frmErrores) is closed and its text kept in Errores.
    /// </summary>
    class Guion
    {
        private readonly Queue<Func<bool>> pasos = new Queue<Func<bool>>();
        public readonly List<string> Mensajes = new List<string>();
        public readonly List<string> Errores = new List<string>();

        /// <summary>The answer given to every message box (Yes also accepts an OK box).</summary>
        public DialogResult Respuesta = DialogResult.Yes;

        public Guion Hacer(Action accion)
        {
            pasos.Enqueue(() =>
            {
                Form arriba = Arriba();
                arriba.BeginInvoke(new Action(() =>
                {
                    try { accion(); }
                    catch (Exception ex) { Errores.Add(ex.ToString()); }
                }));
                return true;
            });
            return this;
        }

        public Guion Esperar(Func<bool> condicion)
        {
            pasos.Enqueue(condicion);
            return this;
        }

        /// <summary>Waits for a window of type T on top, then works it.</summary>
        public Guion En<T>(Action<T> accion) where T : Form
        {
            Esperar(() => Arriba() is T);
            return Hacer(() => accion((T)Arriba()));
        }

        /// <summary>
        /// On the payment window: picks cash (method 10), pays with the note's button (billete) and
        /// finishes, then waits for the window to close.
        /// </summary>
        public Guion PagarEnEfectivo(string billete)
        {
            return En<drarolorFormasPagoPosBarDetalleP>(pago =>
            {
                DataGridView medios = Campo<DataGridView>(pago, "grdDetalle");
                medios.CurrentCell = medios.Rows.Cast<DataGridViewRow>()
                    .First(r => ((System.Data.DataRowView)r.DataBoundItem)["Codigo"].ToString() == "10").Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                Pulsar(pago, billete);
                Pulsar(pago, "btnFinalizar");
            })
            .Esperar(() => !(Arriba() is drarolorFormasPagoPosBarDetalleP));
        }

        /// <summary>
        /// Opens the screen, runs the steps and closes every window it left open. Fails when a
        /// step waits longer than the time given.
        /// </summary>
        public void Correr(Func<Form> abrir, int segundos = 90)
        {
            Exception falla = null;
            string pendiente = null;
            Thread hilo = new Thread(() =>
            {
                try
                {
                    Form anfitrion = new Form { ShowInTaskbar = false, StartPosition = FormStartPosition.Manual, Location = new System.Drawing.Point(0, 0), Size = new System.Drawing.Size(10, 10) };
                    System.Windows.Forms.Timer reloj = new System.Windows.Forms.Timer { Interval = 250 };
                    DateTime limite = DateTime.Now.AddSeconds(segundos);
                    bool cerrando = false;
                    reloj.Tick += (s, e) =>
                    {
                        Form arriba = Arriba();
                        if (arriba != null && Responder(arriba)) return;
                        if (cerrando) { Cerrar(anfitrion); return; }
                        if (pasos.Count > 0 && DateTime.Now > limite)
                        {
                            pendiente = "Un paso no terminó a tiempo; ventana arriba: " + (arriba == null ? "ninguna" : arriba.GetType().Name);
                            pasos.Clear();
                        }
                        if (pasos.Count == 0) { cerrando = true; return; }
                        if (pasos.Peek()()) pasos.Dequeue();
                    };
                    anfitrion.Shown += (s, e) =>
                    {
                        reloj.Start();
                        abrir().Show();
                    };
                    Application.Run(anfitrion);
                    reloj.Dispose();
                }
                catch (Exception ex)
                {
                    falla = ex;
                }
            });
            hilo.SetApartmentState(ApartmentState.STA);
            hilo.Start();
            hilo.Join();
            if (falla != null) throw new Exception("La pantalla falló", falla);
            if (pendiente != null) throw new Exception(pendiente + Environment.NewLine + string.Join(Environment.NewLine, Mensajes.Concat(Errores)));
        }

        /// <summary>Answers a message box or an error window; true when it was one.</summary>
        private bool Responder(Form arriba)
        {
            if (arriba is frmErrores)
            {
                Errores.Add(string.Join(Environment.NewLine, Miembros.Todos(arriba).OfType<TextBox>().Select(t => t.Text)));
                arriba.Close();
                return true;
            }
            if (arriba.GetType().Name == "MessageBoxForm")
            {
                FieldInfo texto = arriba.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                Mensajes.Add(texto == null ? arriba.Text : (string)texto.GetValue(arriba));
                arriba.DialogResult = Respuesta;
                return true;
            }
            return false;
        }

        /// <summary>Closes the windows that are open, the one on top first, then the host.</summary>
        private void Cerrar(Form anfitrion)
        {
            Form arriba = Arriba();
            if (arriba != null && arriba != anfitrion)
            {
                if (arriba.Modal) arriba.DialogResult = DialogResult.Cancel; else arriba.Close();
                return;
            }
            anfitrion.Close();
        }

        public static Form Arriba()
        {
            return Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
        }

        /// <summary>A control, component or value that a screen keeps in a field of its own.</summary>
        public static T Campo<T>(object pantalla, string nombre) => Miembros.Campo<T>(pantalla, nombre);

        /// <summary>Clicks a button of the screen.</summary>
        public static void Pulsar(object pantalla, string boton)
        {
            Campo<Button>(pantalla, boton).PerformClick();
        }

        /// <summary>Types text in a text box of the screen and presses Enter in it.</summary>
        public static void Escribir(object pantalla, string caja, string texto)
        {
            Control c = Campo<Control>(pantalla, caja);
            c.Text = texto;
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { new KeyEventArgs(Keys.Return) });
        }

        /// <summary>Gives a control the focus, as the user's click or tab does.</summary>
        public static void Enfocar(object pantalla, string control)
        {
            typeof(Control).GetMethod("OnEnter", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Campo<Control>(pantalla, control), new object[] { EventArgs.Empty });
        }
    }
}
