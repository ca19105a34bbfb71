/*
 * On Load, fills a read-only grid with the templates of the type given to the constructor. A
 * double-click or Aceptar takes the focused row, stores it in drRegistroSeleccionado, sets
 * DialogResult to OK and closes.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Lista las plantillas de un tipo de documento para elegir una; quien la abre lee la fila
    /// elegida en drRegistroSeleccionado (null si se cancela).
    /// </summary>
    public partial class drarolorConsultarPlantillas : DevExpress.XtraEditors.XtraForm
    {
        public DataRow drRegistroSeleccionado = null;
        private readonly string gtipo = "";

        public drarolorConsultarPlantillas(string Tipo, string Titulo)
        {
            InitializeComponent();
            gtipo = Tipo;
            Text = Titulo;
        }

        private void drarolorConsultarPlantillas_Load(object sender, EventArgs e)
        {
            try
            {
                // If loading fails, frmErrores shows the error and the form stays open with an
                // empty grid.
                grdPlantillas.DataSource = clsPlantillas.SeleccionarTipoPlantilla(gtipo);
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        private void Seleccionar()
        {
            drRegistroSeleccionado = vwPlantillas.GetDataRow(vwPlantillas.FocusedRowHandle);
            // When no data row is focused, for example in an empty grid, the field stays null and
            // the form does not close, so the user can pick again.
            if (drRegistroSeleccionado == null) return;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void grdPlantillas_DoubleClick(object sender, EventArgs e)
        {
            Seleccionar();
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            Seleccionar();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            // Cancelling does not set DialogResult here, so callers learn of a cancel from
            // drRegistroSeleccionado being null.
            drRegistroSeleccionado = null;
            Close();
        }
    }
}
