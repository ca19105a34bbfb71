using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using Microsoft.Reporting.WinForms;

namespace SELRAZO.Tests.Informes
{
    /// <summary>
    /// Opens a report screen as a user does, on the test's thread: it shows
    /// the form, types the dates, clicks a button and reads what the screen shows (the tables of
    /// its report viewer or its grid). Error windows (frmErrores) and message boxes that the
    /// screen opens are closed and their texts kept.
    /// </summary>
    static class Pantalla
    {
        public static readonly List<string> Errores = new List<string>();
        public static readonly List<string> Mensajes = new List<string>();

        /// <summary>Runs the steps on the test's thread, closing the error windows and message
        /// boxes that they open.</summary>
        public static T En<T>(Func<T> pasos)
        {
            using (new Dialogos((ventana, texto) =>
            {
                if (ventana is Formularios.frmErrores)
                    Errores.Add(Campo<Control>(ventana, "txtDetalle").Text);
                else if (ventana.GetType().Name.Contains("MessageBox"))
                    Mensajes.Add(ventana.Text + " " + texto);
                else
                    return DialogResult.None;
                return DialogResult.OK;
            }))
                return pasos();
        }

        public static T Campo<T>(object objeto, string nombre) => Miembros.Campo<T>(objeto, nombre);

        /// <summary>
        /// Shows the screen, types the period when one is given, clicks the button and passes the
        /// open screen to leer; then closes every window the screen opened. An error window shown
        /// meanwhile fails the test with its text.
        /// </summary>
        public static T Ver<T>(Func<Form> crear, DateTime? inicio, DateTime? fin, string boton, Func<Form, T> leer)
        {
            return En(() =>
            {
                Errores.Clear();
                Mensajes.Clear();
                List<Form> antes = Application.OpenForms.Cast<Form>().ToList();
                Form pantalla = crear();
                try
                {
                    pantalla.Show();
                    Application.DoEvents();
                    if (inicio != null)
                    {
                        Campo<DateEdit>(pantalla, "dtmFechaInicio").DateTime = inicio.Value;
                        Campo<DateEdit>(pantalla, "dtmFechaFin").DateTime = fin.Value;
                    }
                    if (boton != null)
                        Campo<Button>(pantalla, boton).PerformClick();
                    Application.DoEvents();
                    if (Errores.Count > 0)
                        throw new Exception("La pantalla mostró un error: " + Errores[0]);
                    return leer(pantalla);
                }
                finally
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Except(antes).ToList())
                        f.Close();
                    pantalla.Dispose();
                }
            });
        }

        /// <summary>
        /// The table a report shows for a period, after "Ver reporte": its report viewer's data
        /// source of that name, or, with grilla, the rows of that grid.
        /// </summary>
        public static DataTable Informe(Func<Form> crear, string fuente, DateTime inicio, DateTime fin, bool grilla = false)
        {
            return Ver(crear, inicio, fin, "btnConsultar", f => grilla ? Grilla(f, fuente) : Fuente(f, fuente));
        }

        /// <summary>A table of the screen's report viewer, by its data source name.</summary>
        public static DataTable Fuente(Form pantalla, string nombre)
        {
            ReportViewer visor = Campo<ReportViewer>(pantalla, "reportViewer1");
            ReportDataSource fuente = visor.LocalReport.DataSources.FirstOrDefault(d => d.Name == nombre);
            return fuente == null ? null : ((DataTable)fuente.Value).Copy();
        }

        /// <summary>The rows a grid of the screen shows.</summary>
        public static DataTable Grilla(Form pantalla, string nombre)
        {
            return ((DataTable)Campo<GridControl>(pantalla, nombre).DataSource).Copy();
        }

        /// <summary>The window of type V that the screen opened.</summary>
        public static V Ventana<V>() where V : Form
        {
            return Application.OpenForms.OfType<V>().Single();
        }

        public static decimal Suma(DataTable tabla, string columna)
        {
            return tabla.Rows.Cast<DataRow>().Sum(r => r[columna] == DBNull.Value ? 0m : Convert.ToDecimal(r[columna]));
        }

        public static DataRow Fila(DataTable tabla, string columna, object valor)
        {
            return tabla.Rows.Cast<DataRow>().Single(r => Convert.ToString(r[columna]) == Convert.ToString(valor));
        }
    }
}
