using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace SELRAZO.Tests.Pos
{
    /// <summary>
    /// Answers the modal windows the screens open, each once: message boxes by their text, other
    /// windows by what the test does in them (a message box is answered Yes when the test gives no
    /// answer). What the test does runs after the window is up, on
    /// the window's own message loop, and an answer closes the window unless the test closes it
    /// itself (DialogResult.None). Every window's text is kept in Textos.
    /// </summary>
    sealed class Ventanas : IDisposable
    {
        public readonly List<string> Textos = new List<string>();
        private readonly Func<Form, string, DialogResult> respuesta;
        private readonly HashSet<Form> atendidas = new HashSet<Form>();
        private readonly Timer reloj = new Timer { Interval = 50 };

        public Ventanas(Func<Form, string, DialogResult> respuesta = null)
        {
            this.respuesta = respuesta ?? ((ventana, texto) => DialogResult.Yes);
            reloj.Tick += (s, e) =>
            {
                foreach (Form ventana in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!ventana.Modal || !ventana.Visible || !atendidas.Add(ventana)) continue;
                    FieldInfo mensaje = ventana.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    string texto = mensaje != null ? (string)mensaje.GetValue(ventana) : ventana.Text;
                    if (ventana is SELRAZO.Formularios.frmErrores)
                        texto += ": " + ventana.Controls.Find("txtDetalle", true)[0].Text;
                    Textos.Add(texto);
                    ventana.BeginInvoke(new Action(() =>
                    {
                        try
                        {
                            DialogResult resultado = respuesta(ventana, texto);
                            if (resultado != DialogResult.None && ventana.Visible) ventana.DialogResult = resultado;
                        }
                        catch (Exception error)
                        {
                            // A failed answer closes the window, so the test goes on and fails.
                            Textos.Add(error.ToString());
                            ventana.DialogResult = DialogResult.Abort;
                        }
                    }));
                }
            };
            reloj.Start();
        }

        public void Dispose()
        {
            reloj.Stop();
            reloj.Dispose();
        }
    }
}
