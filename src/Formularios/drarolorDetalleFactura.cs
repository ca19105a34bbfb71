/*
 * Shows a bill's lines in a grid, limited to five columns, and labels the subtotal, the tip and
 * their sum, all computed when the window loads. The constructor only stores the table and tip
 * percentage and fills the customer and date labels. Any failure during loading goes to the
 * frmErrores dialog.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Shows the lines of the bill being taken, with the customer, the date and the totals: the
    /// lines at their price less their discount, the tip at the bill's tip percentage, and the
    /// sum of both. The table received is a copy, so nothing here changes the bill.
    /// </summary>
    public partial class drarolorDetalleFactura : Form
    {
        DataTable gdtDetalle;
        decimal gPorcentajePropina = 0;

        public drarolorDetalleFactura(DataTable pdtDetalle, decimal pPorcentajePropina, string pIdCliente, string pNombres, DateTime pFecha)
        {
            InitializeComponent();
            gdtDetalle = pdtDetalle;
            gPorcentajePropina = pPorcentajePropina;
            lblCliente.Text = "Cliente: " + pIdCliente + " - " + pNombres;
            lblFecha.Text = "Fecha: " + pFecha.ToString("dd-MM-yyyy HH:mm");
        }

        private void drarolorDetalleFactura_Load(object sender, EventArgs e)
        {
            try
            {
                decimal subtotal = 0;
                for (int i = 0; i < gdtDetalle.Rows.Count; i++)
                {
                    DataRow dr = gdtDetalle.Rows[i];
                    // An empty or DBNull cell gives an empty string and counts as 0; other text is
                    // parsed with the current culture.
                    decimal cantidad = dr["Cantidad"].ToString() == "" ? 0 : decimal.Parse(dr["Cantidad"].ToString());
                    decimal valor = dr["Valor"].ToString() == "" ? 0 : decimal.Parse(dr["Valor"].ToString());
                    decimal descuento = dr["Descuento"].ToString() == "" ? 0 : decimal.Parse(dr["Descuento"].ToString());
                    // Example: Valor 10000, Cantidad 2, Descuento 10 gives 10000 × 2 × 0.9 =
                    // 18000.
                    subtotal += valor * cantidad * (1 - descuento / 100);
                }
                // The tip is rounded to whole units with halves going up, so 18005 at 10% gives
                // 1800.5, shown as 1801; the subtotal is left unrounded.
                decimal propina = Math.Round(subtotal * gPorcentajePropina / 100, 0, MidpointRounding.AwayFromZero);

                grdDetalle.DataSource = gdtDetalle;
                // Hides every column except these five, matching field names without regard to
                // case.
                foreach (DevExpress.XtraGrid.Columns.GridColumn columna in vwDetalle.Columns)
                    columna.Visible = new[] { "IdReferencia", "Descripcion", "Cantidad", "Valor", "Descuento" }.Contains(columna.FieldName, StringComparer.OrdinalIgnoreCase);

                lblSubtotal.Text = "Subtotal: " + subtotal.ToString("c0");
                lblPropina.Text = "Propina (" + gPorcentajePropina.ToString("0.##") + "%): " + propina.ToString("c0");
                lblTotal.Text = "Total: " + (subtotal + propina).ToString("c0");
            }
            catch (Exception ex)
            {
                // A missing column or non-numeric text ends up here, and the total labels keep
                // their designer text.
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
