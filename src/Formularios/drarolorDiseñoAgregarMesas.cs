/*
 * Loads the rows from clsVehiculos.SeleccionarMesa into a grid and hides three bookkeeping
 * columns. Accept copies the focused row's value into codigo_mesa and closes, and Cancel clears
 * the field and closes. The caller reads codigo_mesa once the form has closed. A load failure
 * opens frmErrores modally over this form.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Lists the tables and returns the code of the one picked to place on the map in
    /// codigo_mesa ("" when none is picked).
    /// </summary>
    public partial class drarolorDiseñoAgregarMesas : Form
    {
        public string codigo_mesa = "";

        public drarolorDiseñoAgregarMesas()
        {
            InitializeComponent();
        }

        private void drarolorDiseñoAgregarMesas_Load(object sender, EventArgs e)
        {
            try
            {
                grdMesas.DataSource = clsVehiculos.SeleccionarMesa();
                vwMesas.Columns["fechacreacion"].Visible = false;
                vwMesas.Columns["idusuario"].Visible = false;
                vwMesas.Columns["fechamodificacion"].Visible = false;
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
            DataRow dr = vwMesas.GetFocusedDataRow();
            // With no focused row the form stays open and codigo_mesa keeps its previous value.
            if (dr == null) return;
            // The value is taken from the row's Placa column.
            codigo_mesa = dr["Placa"].ToString();
            Close();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            // Clearing here means a value set earlier is not returned after Cancel.
            codigo_mesa = "";
            Close();
        }
    }
}
