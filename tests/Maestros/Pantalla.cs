using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using SELRAZO.Formularios;

namespace SELRAZO.Tests.Maestros
{
    /// <summary>
    /// A screen driven as its user drives it: shown, its editors filled, its buttons clicked and
    /// its grid rows double-clicked. The message boxes it opens are answered (Respuesta, Yes unless
    /// told otherwise) and their texts kept in Mensajes; an error window (frmErrores) is closed and
    /// its message kept in Errores.
    /// </summary>
    sealed class Pantalla : IDisposable
    {
        public readonly Form Forma;
        public readonly List<string> Mensajes = new List<string>();
        public readonly List<string> Errores = new List<string>();
        public DialogResult Respuesta = DialogResult.Yes;
        private readonly Dialogos dialogos;

        public Pantalla(Form forma)
        {
            Forma = forma;
            dialogos = new Dialogos(Responder);
            forma.Show();
            Application.DoEvents();
        }

        private DialogResult Responder(Form ventana, string texto)
        {
            if (ventana is frmErrores)
            {
                Errores.Add(Campo<Control>(ventana, "lblMensaje").Text);
                return DialogResult.OK;
            }
            Mensajes.Add(texto);
            return Respuesta;
        }

        public static T Campo<T>(object objeto, string nombre) => Miembros.Campo<T>(objeto, nombre);

        public T Campo<T>(string nombre)
        {
            return Campo<T>(Forma, nombre);
        }

        /// <summary>Types or picks a value in an editor of the screen.</summary>
        public void Escribir(string editor, object valor)
        {
            object control = Campo<object>(editor);
            if (control is CheckEdit)
                ((CheckEdit)control).Checked = (bool)valor;
            else if (control is DateEdit)
                ((DateEdit)control).DateTime = (DateTime)valor;
            else if (control is BaseEdit)
                ((BaseEdit)control).EditValue = valor;
            else if (control is CheckBox)
                ((CheckBox)control).Checked = (bool)valor;
            else if (control is ComboBox && (((ComboBox)control).DataSource != null || ((ComboBox)control).DropDownStyle == ComboBoxStyle.DropDownList))
            {
                // A pick in the list, which raises SelectionChangeCommitted as the user's pick does.
                ComboBox lista = (ComboBox)control;
                if (lista.DataSource != null) lista.SelectedValue = valor;
                else lista.SelectedItem = valor;
                typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(lista, new object[] { EventArgs.Empty });
            }
            else
                ((Control)control).Text = valor.ToString();
            Application.DoEvents();
        }

        public void Clic(string boton)
        {
            object control = Campo<object>(boton);
            if (control is BarItem)
                ((BarItem)control).PerformClick();
            else
                ((Button)control).PerformClick();
            Application.DoEvents();
        }

        /// <summary>Double-clicks the row of the grid whose column holds the value.</summary>
        public void DobleClic(string grilla, string columna, object valor)
        {
            GridControl grid = Campo<GridControl>(grilla);
            GridView vista = (GridView)grid.MainView;
            vista.FocusedRowHandle = vista.LocateByValue(columna, valor);
            typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { EventArgs.Empty });
            Application.DoEvents();
        }

        public void Dispose()
        {
            dialogos.Dispose();
            if (!Forma.IsDisposed)
            {
                Forma.Close();
                Forma.Dispose();
            }
        }
    }
}
