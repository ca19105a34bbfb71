using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace SELRAZO.Tests
{
    /// <summary>
    /// What the tests reach inside the program's screens by name: the fields that hold their
    /// controls, their event handlers, and the controls they hold.
    /// </summary>
    static class Miembros
    {
        private const BindingFlags DeInstancia = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        /// <summary>The field of that name, declared by the object's class or by one of its bases.</summary>
        public static T Campo<T>(object objeto, string nombre)
        {
            for (Type t = objeto.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo campo = t.GetField(nombre, DeInstancia);
                if (campo != null) return (T)campo.GetValue(objeto);
            }
            throw new MissingFieldException(objeto.GetType().Name, nombre);
        }

        /// <summary>Calls a method of the object (a screen's event handler) with those arguments.</summary>
        public static void Llamar(object objeto, string metodo, params object[] argumentos)
        {
            MethodInfo m = objeto.GetType().GetMethod(metodo, DeInstancia);
            if (m == null) throw new MissingMethodException(objeto.GetType().Name, metodo);
            m.Invoke(objeto, argumentos);
        }

        /// <summary>The controls inside a control, at every depth.</summary>
        public static IEnumerable<Control> Todos(Control control)
        {
            foreach (Control hijo in control.Controls)
            {
                yield return hijo;
                foreach (Control nieto in Todos(hijo)) yield return nieto;
            }
        }
    }
}
