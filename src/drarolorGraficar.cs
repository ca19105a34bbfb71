using System;
using System.Data;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;
using SELRAZO.Formularios;

namespace SELRAZO
{
    /// <summary>
    /// The chart window ("Cubo") of the sales, cash-box and receivables reports: it shows the
    /// series the report hands it, one row per point, with the sum of each numeric column at the
    /// foot of the grid.
    /// </summary>
    public partial class drarolorGraficar : DevExpress.XtraEditors.XtraForm
    {
        public drarolorGraficar(string titulo, DataTable datos)
        {
            InitializeComponent();
            this.Text = titulo;

            try
            {
                grdDatos.DataSource = datos;
                foreach (GridColumn columna in vwDatos.Columns)
                {
                    Type tipo = datos.Columns[columna.FieldName].DataType;
                    if (tipo == typeof(decimal) || tipo == typeof(double) || tipo == typeof(float) || tipo == typeof(int) || tipo == typeof(long) || tipo == typeof(short))
                        columna.Summary.Add(SummaryItemType.Sum, columna.FieldName, "{0:n2}");
                }
                vwDatos.BestFitColumns();
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }
    }
}
