/*
 * Shows, for the total passed in, the discount percentages returned for the user, each with the
 * amount it takes off, and lets the user pick one or, when allowed, type an amount instead. The
 * constructor stores the user and the total, Load builds and binds the table, and Aceptar, which a
 * double-click on the grid also reaches, turns the choice into gporc and sets blaplicar before
 * closing. The caller reads both public fields after the form closes. Cancelar, or closing without
 * a valid choice, leaves blaplicar false and gporc at 0.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Lists the discount percentages the user may apply with what each takes off the given
    /// total. A user allowed to give discounts in value may instead type the amount, which is
    /// turned into its percentage of the total. blaplicar tells whether a discount was chosen and
    /// gporc holds its percentage.
    /// </summary>
    public partial class drarolorListaDescuentosEnValor : Form
    {
        /// <summary>
        /// Set to true only when Aceptar finishes, so the caller must check it before trusting
        /// gporc.
        /// </summary>
        public bool blaplicar = false;
        public decimal gporc = 0;

        string IdUsuario = "";
        decimal gTotal = 0;

        public drarolorListaDescuentosEnValor(string pIdUsuario, decimal pTotal)
        {
            InitializeComponent();
            IdUsuario = pIdUsuario;
            gTotal = pTotal;
            // "c0" formats as currency in the current culture with no decimals.
            lblTotal.Text = "Total: " + pTotal.ToString("c0");
        }

        private void drarolorListaDescuentosEnValor_Load(object sender, EventArgs e)
        {
            DataTable dtDescuentos = new DataTable();
            try
            {
                dtDescuentos = clsDescuentos.SeleccionarDescuentosUsuario(IdUsuario);
                dtDescuentos.Columns.Add("Valor", typeof(decimal));
                for (int i = 0; i < dtDescuentos.Rows.Count; i++)
                    dtDescuentos.Rows[i]["Valor"] = Math.Round(gTotal * decimal.Parse(dtDescuentos.Rows[i]["porcentaje"].ToString()) / 100, 0, MidpointRounding.AwayFromZero);
                grdDescuentos.DataSource = dtDescuentos;
                vwDescuentos.Columns["Valor"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                vwDescuentos.Columns["Valor"].DisplayFormat.FormatString = "c0";

                // This visibility chooses which branch Aceptar takes.
                bool envalor = clsUsuario.aplicadescuentoenvalorPos(IdUsuario);
                lblValor.Visible = envalor;
                txtValor.Visible = envalor;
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
            try
            {
                decimal valor = 0;
                // Whenever the box is visible and not blank, the typed amount is used instead of
                // the grid row, and this also holds for a double-click on the grid.
                if (txtValor.Visible && txtValor.Text.Trim() != "")
                {
                    // Only amounts above 0 and no higher than the total pass, so the division
                    // below never divides by zero.
                    if (!decimal.TryParse(txtValor.Text.Trim(), out valor) || valor <= 0 || valor > gTotal || gTotal == 0)
                    {
                        MessageBox.Show("El valor del descuento no es válido, por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtValor.Focus();
                        return;
                    }
                    // The percentage is not rounded: 4500 off 30000 gives 15, while 3333 off 10000
                    // gives 33.33.
                    gporc = valor * 100 / gTotal;
                }
                else
                {
                    DataRow dr = vwDescuentos.GetFocusedDataRow();
                    // With no focused row, such as an empty list, nothing happens and the form
                    // stays open.
                    if (dr == null) return;
                    gporc = decimal.Parse(dr["porcentaje"].ToString());
                }
                blaplicar = true;
                Close();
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
            blaplicar = false;
            Close();
        }
    }
}
