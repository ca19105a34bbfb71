using System;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Shows the closing slip of a cash-box session as text and prints it on the user's receipt
    /// printer. The products sold are part of the slip unless they are left out here or by the
    /// "ocultarproductosvendidosencierre" setting.
    /// </summary>
    public partial class drarolorTirillaCierreCajaTexto : Form
    {
        string Numero = "";

        public drarolorTirillaCierreCajaTexto(string pNumero)
        {
            InitializeComponent();
            Numero = pNumero;
            Text = "Cierre de caja: " + pNumero;
        }

        private void drarolorTirillaCierreCajaTexto_Load(object sender, EventArgs e)
        {
            chkProductos.Checked = true;
            Generar();
        }

        private void Generar()
        {
            try
            {
                txtTirilla.Text = General.GenerarTextoCierreCaja(Numero, chkProductos.Checked, clsConfiguracion.SeleccionarValor("ocultarproductosvendidosencierre"));
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        private void chkProductos_CheckedChanged(object sender, EventArgs e)
        {
            Generar();
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            General.ImprimirCierreCajaTexto(Numero, "", chkProductos.Checked);
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
