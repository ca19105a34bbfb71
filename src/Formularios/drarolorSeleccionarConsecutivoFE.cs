/*
 * Load binds the register's active numberings from clsCajas to the grid and hides its IdCaja and
 * Estado columns. Aceptar, or a double-click on the grid, copies the focused row's IdConsecutivo
 * and closes; Cancelar clears it and closes. Callers read IdConsecutivo after the dialog is
 * closed.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Lists the active numberings of the register and returns the one picked for electronic
    /// invoices in IdConsecutivo ("" when none is picked or the register has none).
    /// </summary>
    public partial class drarolorSeleccionarConsecutivoFE : Form
    {
        public string IdConsecutivo = "";

        string IdCaja = "";

        public drarolorSeleccionarConsecutivoFE(string pIdCaja)
        {
            InitializeComponent();
            // The id is stored before the form is shown, so the query in Load already has it.
            IdCaja = pIdCaja;
        }

        private void drarolorSeleccionarConsecutivoFE_Load(object sender, EventArgs e)
        {
            try
            {
                grdConsecutivos.DataSource = clsCajas.SeleccionarCajaConsecutivosActivos(IdCaja);
                vwConsecutivos.Columns["IdCaja"].Visible = false;
                vwConsecutivos.Columns["Estado"].Visible = false;
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            DataRow dr = vwConsecutivos.GetFocusedDataRow();
            // If there is no focused row, for example on an empty grid, the dialog stays open and
            // IdConsecutivo keeps its value.
            if (dr == null) return;
            IdConsecutivo = dr["IdConsecutivo"].ToString();
            Close();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            IdConsecutivo = "";
            Close();
        }
    }
}
