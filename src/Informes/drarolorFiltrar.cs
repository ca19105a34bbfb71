using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;
using SELRAZO.Formularios;

namespace SELRAZO.Informes
{
    /// <summary>
    /// The "Filtrar" window of the sales and inventory reports: the rows of the report in a grid
    /// whose filter row narrows them, with the sum of each numeric column over the rows left, and
    /// an export of those rows to Excel.
    /// </summary>
    public partial class drarolorFiltrar : DevExpress.XtraEditors.XtraForm
    {
        public drarolorFiltrar(DataTable datos)
        {
            InitializeComponent();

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

        private void btnExportarExcel_Click(object sender, EventArgs e)
        {
            try
            {
                if (vwDatos.RowCount == 0)
                    return;

                sfdRuta.Filter = "Archivos Excel | *.xlsx";
                sfdRuta.FileName = "Informe_" + DateTime.Now.ToString("yyyy-MM-dd");
                if (sfdRuta.ShowDialog(this) == DialogResult.OK)
                    grdDatos.ExportToXlsx(sfdRuta.FileName);
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
