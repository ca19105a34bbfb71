using System;
using System.Data;
using System.Windows.Forms;
using SELRAZO.Formularios;
using SELRAZO.Tests.Reglas;
using Xunit;

namespace SELRAZO.Tests.Maestros
{
    /// <summary>
    /// What the master screen tests share: the administrator's session and reads of the rows the
    /// screens leave in the database.
    /// </summary>
    static class Base
    {
        /// <summary>Shows the screen to the administrator, logged in as the program logs in.</summary>
        public static Pantalla Abrir(Form forma)
        {
            using (Dialogos dialogos = new Dialogos())
            using (drarolorLogin login = new drarolorLogin())
                Assert.True(login.Ingresar("admin", "admin"));
            return new Pantalla(forma);
        }

        /// <summary>The first value of the first row the query returns, as text ("" when none).</summary>
        public static string Valor(string sql, params object[] valores)
        {
            DataTable dt = Datos.Tabla(sql, valores);
            return dt.Rows.Count == 0 || dt.Rows[0][0] == DBNull.Value ? "" : dt.Rows[0][0].ToString();
        }

        public static int Filas(string sql, params object[] valores)
        {
            return Datos.Tabla(sql, valores).Rows.Count;
        }

        /// <summary>A bit column read back as the screen wrote it.</summary>
        public static bool Verdadero(string sql, params object[] valores)
        {
            string v = Valor(sql, valores);
            return v == "1" || v.Equals("true", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>The screen refused an entry with its message and wrote no error.</summary>
        public static void Rechazo(Pantalla p, string mensaje)
        {
            Assert.Contains(mensaje, p.Mensajes);
            Assert.Empty(p.Errores);
        }

        /// <summary>
        /// The jobs of a master screen, clicked as its user would: a new row (code and description,
        /// plus what llenar types), a change of its description, its removal (deleted, or inactive
        /// when the table keeps an Estado column), and a new row without code, which the screen
        /// refuses. Each step is checked on the row the screen left in the table.
        /// </summary>
        public static void Maestro(Form forma, string txtCodigo, string codigo, string txtDescripcion, string consulta, string estado,
            Action<Pantalla> llenar = null)
        {
            using (Pantalla p = Abrir(forma))
            {
                p.Clic("bbNuevo");
                p.Escribir(txtCodigo, codigo);
                p.Escribir(txtDescripcion, "PRIMERA " + codigo);
                if (llenar != null) llenar(p);
                p.Clic("bbGuardar");
                Assert.Empty(p.Errores);
                Assert.Equal("PRIMERA " + codigo, Valor(consulta, codigo));

                p.Clic("bbEditar");
                p.Escribir(txtDescripcion, "CAMBIADA " + codigo);
                p.Clic("bbGuardar");
                Assert.Equal("CAMBIADA " + codigo, Valor(consulta, codigo));

                p.Clic("bbEliminar");
                if (estado == null)
                    Assert.Equal(0, Filas(consulta, codigo));
                else
                    Assert.False(Verdadero(estado, codigo));

                p.Clic("bbNuevo");
                p.Escribir(txtDescripcion, "SIN CODIGO");
                if (llenar != null) llenar(p);
                p.Clic("bbGuardar");
                Rechazo(p, "Debe ingresar un código válido");
                Assert.Equal(0, Filas(consulta, ""));
            }
        }
    }
}
