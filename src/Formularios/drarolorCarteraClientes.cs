/*
 * The constructor keeps the customer, register and user ids and puts the customer id and name in
 * the title. Consultar binds the customer's balances, hides the receipt-only columns, formats
 * Saldo and adds every row's Saldo into lblTotal. It runs on Load and again after the receipts
 * dialog closes, so new payments show straight away. Failures go to frmErrores instead of
 * propagating.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Shows the customer's invoices with a pending balance and their total. "Abonar" opens the
    /// cash receipts of the register for this customer, and the list is read again after it.
    /// </summary>
    public partial class drarolorCarteraClientes : Form
    {
        string IdCliente = "";
        string IdCaja = "";
        string IdUsuario = "";

        public drarolorCarteraClientes(string pIdCliente, string pNombres, string pIdCaja, string pIdUsuario)
        {
            InitializeComponent();
            IdCliente = pIdCliente;
            IdCaja = pIdCaja;
            IdUsuario = pIdUsuario;
            Text = "Cartera: " + pIdCliente + " - " + pNombres;
        }

        private void drarolorCarteraClientes_Load(object sender, EventArgs e)
        {
            Consultar();
        }

        private void Consultar()
        {
            DataTable dtSaldos = new DataTable();
            try
            {
                dtSaldos = clsClientes.SaldoFacturasCliente(IdCliente);
                grdFacturas.DataSource = dtSaldos;
                // Only invoice, date, balance and days overdue are shown; the other columns are
                // for the receipts screen.
                foreach (string columna in new[] { "Abona", "CodigoRetencion", "Porcentaje", "Base", "ValorRetencion", "Valor" })
                    vwFacturas.Columns[columna].Visible = false;
                // If any named column is missing from the result, indexing returns null and the
                // call throws before the total is computed. The label then keeps its previous
                // text.
                vwFacturas.Columns["Saldo"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                vwFacturas.Columns["Saldo"].DisplayFormat.FormatString = "c0";

                // Each Saldo is parsed from its text in the current culture, so an empty or DBNull
                // value throws into the catch. For example, balances 150000 and 50000 show a total
                // of 200,000 as currency; no rows give 0.
                decimal total = 0;
                for (int i = 0; i < dtSaldos.Rows.Count; i++)
                    total += decimal.Parse(dtSaldos.Rows[i]["Saldo"].ToString());
                lblTotal.Text = "Saldo total: " + total.ToString("c0");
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
                drarolorRecibosPos frm = new drarolorRecibosPos(IdCaja, IdUsuario, IdCliente);
                // Without permission for the receipts form, it is disposed unshown and the list is
                // not re-read.
                if (!General.ValidarPermisosFormulario(frm))
                {
                    frm.Dispose();
                    return;
                }
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.ShowDialog(this);
                frm.Dispose();
                // The list is re-read whenever the dialog closes, whether or not a receipt was
                // saved.
                Consultar();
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
            Close();
        }
    }
}
