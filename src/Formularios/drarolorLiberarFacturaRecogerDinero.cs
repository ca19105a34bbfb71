using System;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Shown for an invoice waiting for its money to be collected. LiberarFactura is "SI" to
    /// release it as paid, "MP" to choose its payment methods first, or "" to leave it waiting.
    /// </summary>
    public partial class drarolorLiberarFacturaRecogerDinero : Form
    {
        public string LiberarFactura = "";

        string Numero = "";

        public drarolorLiberarFacturaRecogerDinero(string pNumero)
        {
            InitializeComponent();
            Numero = pNumero;
        }

        private void drarolorLiberarFacturaRecogerDinero_Load(object sender, EventArgs e)
        {
            try
            {
                lblFactura.Text = "Factura: " + Numero + "   Total: " + clsFacturacion.totalfactura(Numero).ToString("c0");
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
            LiberarFactura = "SI";
            Close();
        }

        private void btnMediosPago_Click(object sender, EventArgs e)
        {
            LiberarFactura = "MP";
            Close();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            LiberarFactura = "";
            Close();
        }
    }
}
