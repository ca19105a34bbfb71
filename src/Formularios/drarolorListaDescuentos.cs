/*
 * Fills a read-only grid with clsDescuentos.SeleccionarDescuentosUsuario for the user id given to
 * the constructor, and returns the focused row's porcentaje in DatoModificado. Double-clicking the
 * grid takes the same path as Aceptar.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Lists the discount percentages the user may apply. DatoModificado holds the percentage
    /// picked, as text, and stays empty when none is picked.
    /// </summary>
    public partial class drarolorListaDescuentos : Form
    {
        public string DatoModificado = "";

        string IdUsuario = "";

        public drarolorListaDescuentos(string pIdUsuario)
        {
            InitializeComponent();
            IdUsuario = pIdUsuario;
        }

        private void drarolorListaDescuentos_Load(object sender, EventArgs e)
        {
            try
            {
                grdDescuentos.DataSource = clsDescuentos.SeleccionarDescuentosUsuario(IdUsuario);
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
            DataRow dr = vwDescuentos.GetFocusedDataRow();
            // With no focused row, the dialog stays open and DatoModificado is not changed.
            if (dr == null) return;
            // The value goes through decimal.Parse, so it must be numeric in the current culture.
            DatoModificado = decimal.Parse(dr["porcentaje"].ToString()).ToString();
            Close();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            // Empty, as it also stays when the window is closed without a choice.
            DatoModificado = "";
            Close();
        }
    }
}
