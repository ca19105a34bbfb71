/*
 * Checks an invoice renumbering before passing it to clsFacturacion.ReemplazarFacturas. Both
 * numbers must be non-empty after trimming, the old number must return at least one row from
 * clsFacturacion.Seleccionar, and the new number must return none. The user must then confirm.
 * Each failed check warns and returns without writing anything. On success both boxes are cleared,
 * and any exception is shown in a modal frmErrores.
 */
using System;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Replaces the number of an invoice (an imported one, for instance) with another number: the
    /// invoice, its lines, payments, receivable and cash openings move to the new number
    /// (clsFacturacion.ReemplazarFacturas).
    /// </summary>
    public partial class drarolorReemplazarFacturas : Form
    {
        public drarolorReemplazarFacturas()
        {
            InitializeComponent();
        }

        private void btnReemplazar_Click(object sender, EventArgs e)
        {
            try
            {
                string numero = txtNumero.Text.Trim();
                string reemplazo = txtNumeroReemplazo.Text.Trim();
                // This runs before any lookup, so an empty number never reaches
                // clsFacturacion.Seleccionar.
                if (numero == "" || reemplazo == "")
                {
                    MessageBox.Show(string.Format("Debe ingresar el número de la factura y el número que la reemplaza!"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (clsFacturacion.Seleccionar(numero).Rows.Count == 0)
                {
                    MessageBox.Show(string.Format("La factura {0} no existe, por favor verifique!", numero), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Moving it onto a number in use would merge two invoices under one number.
                if (clsFacturacion.Seleccionar(reemplazo).Rows.Count > 0)
                {
                    // This also rejects using the same number twice: with 100 in both boxes, 100
                    // was just found to exist and is refused here.
                    MessageBox.Show(string.Format("Ya existe una factura con el número {0}, por favor verifique!", reemplazo), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Answering No writes nothing and keeps both typed numbers.
                if (MessageBox.Show(string.Format("¿Está seguro de reemplazar la factura {0} por el número {1}?", numero, reemplazo), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;

                clsFacturacion.ReemplazarFacturas(numero, reemplazo);
                MessageBox.Show(string.Format("Factura reemplazada exitosamente."), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                // The boxes are cleared only after the replacement returns, so an exception leaves
                // the numbers in place for another try.
                txtNumero.Text = "";
                txtNumeroReemplazo.Text = "";
            }
            catch (Exception ex)
            {
                frmErrores f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }
        }

        private void btnSalir_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
