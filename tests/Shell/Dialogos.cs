using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace SELRAZO.Tests.Shell
{
    /// <summary>
    /// Answers the modal windows (message boxes, dialogs) that the code under test opens on the
    /// test's thread: each one is recorded in Textos (a message box by its message, the error
    /// window by its title and message, any other window by its title) and handed to the answer
    /// given, which closes it.
    /// </summary>
    sealed class Dialogos : IDisposable
    {
        public readonly List<string> Textos = new List<string>();
        private readonly Func<Form, string, DialogResult> respuesta;
        private readonly Timer reloj = new Timer { Interval = 50 };

        /// <param name="respuesta">Gives the answer to a window and its text; the window is
        /// closed with it.</param>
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
                if (!ventana.Modal || !ventana.Visible) continue;
                FieldInfo mensaje = ventana.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                string texto = mensaje != null ? (string)mensaje.GetValue(ventana) : ventana.Text;
                if (ventana is SELRAZO.Formularios.frmErrores)
                    texto += ": " + ventana.Controls.Find("lblMensaje", true)[0].Text;
                Textos.Add(texto);
                DialogResult resultado = respuesta(ventana, texto);
                if (ventana.Visible) ventana.DialogResult = resultado;
            }
        }

        public void Dispose()
        {
            reloj.Stop();
            reloj.Dispose();
        }
    }
}
