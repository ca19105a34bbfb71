using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace SELRAZO.Tests
{
    /// <summary>
    /// Answers the modal windows (message boxes, dialogs) that the code under test opens on the
    /// test's thread, each once: the answer gets the window and its text (a message box by its
    /// message, the error window by its title, message and detail, any other window by its title;
    /// every text is kept in Textos). What the answer does runs after the window is up, on the
    /// window's own message loop, and the result closes the window unless it is DialogResult.None
    /// (the answer closes the window itself). With no answer given, each window is answered OK.
    /// </summary>
    sealed class Dialogos : IDisposable
    {
        public readonly List<string> Textos = new List<string>();
        private readonly Func<Form, string, DialogResult> respuesta;
        private readonly HashSet<Form> atendidas = new HashSet<Form>();
        private readonly Timer reloj = new Timer { Interval = 50 };

        public Dialogos(Func<Form, string, DialogResult> respuesta = null)
        {
            this.respuesta = respuesta ?? ((ventana, texto) => DialogResult.OK);
            reloj.Tick += Responder;
            reloj.Start();
        }

        private void Responder(object sender, EventArgs e)
        {
            foreach (Form ventana in Application.OpenForms.Cast<Form>().ToList())
            {
                if (!ventana.Modal || !ventana.Visible || !atendidas.Add(ventana)) continue;
                FieldInfo mensaje = ventana.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                string texto = mensaje != null ? (string)mensaje.GetValue(ventana) : ventana.Text;
                if (ventana is SELRAZO.Formularios.frmErrores)
                    texto += ": " + ventana.Controls.Find("lblMensaje", true)[0].Text + ": " + ventana.Controls.Find("txtDetalle", true)[0].Text;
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
        }

        public void Dispose()
        {
            reloj.Stop();
            reloj.Dispose();
        }
    }
}
