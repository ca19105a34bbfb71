using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Cash count at closing: the cashier types how many bills and coins of each denomination
    /// are in the drawer. Arqueo is the counted total, kept with the counts when the box is
    /// closed. The count is blind: the cash the system expects is not shown. Closing the window
    /// without accepting leaves every count at zero.
    /// </summary>
    public partial class drarolorCajaControl : Form
    {
        public double Arqueo = 0;
        public int Billete100 = 0;
        public int Billete50 = 0;
        public int Billete20 = 0;
        public int Billete10 = 0;
        public int Billete5 = 0;
        public int Billete2 = 0;
        public int Billete1 = 0;
        public int Moneda1000 = 0;
        public int Moneda500 = 0;
        public int Moneda200 = 0;
        public int Moneda100 = 0;
        public int Moneda50 = 0;
        public int Moneda20 = 0;

        public drarolorCajaControl(double pEfectivo, string pBodega, string pFecha)
        {
            InitializeComponent();
        }

        static int Cantidad(TextEdit txt)
        {
            int cantidad;
            return int.TryParse(txt.Text.Trim(), out cantidad) && cantidad > 0 ? cantidad : 0;
        }

        private double Totalizar()
        {
            return Cantidad(txtBillete100) * 100000d + Cantidad(txtBillete50) * 50000d + Cantidad(txtBillete20) * 20000d
                 + Cantidad(txtBillete10) * 10000d + Cantidad(txtBillete5) * 5000d + Cantidad(txtBillete2) * 2000d
                 + Cantidad(txtBillete1) * 1000d + Cantidad(txtMoneda1000) * 1000d + Cantidad(txtMoneda500) * 500d
                 + Cantidad(txtMoneda200) * 200d + Cantidad(txtMoneda100) * 100d + Cantidad(txtMoneda50) * 50d
                 + Cantidad(txtMoneda20) * 20d;
        }

        private void txtCantidad_EditValueChanged(object sender, EventArgs e)
        {
            lblTotal.Text = "Total contado: " + Totalizar().ToString("c0");
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            Billete100 = Cantidad(txtBillete100);
            Billete50 = Cantidad(txtBillete50);
            Billete20 = Cantidad(txtBillete20);
            Billete10 = Cantidad(txtBillete10);
            Billete5 = Cantidad(txtBillete5);
            Billete2 = Cantidad(txtBillete2);
            Billete1 = Cantidad(txtBillete1);
            Moneda1000 = Cantidad(txtMoneda1000);
            Moneda500 = Cantidad(txtMoneda500);
            Moneda200 = Cantidad(txtMoneda200);
            Moneda100 = Cantidad(txtMoneda100);
            Moneda50 = Cantidad(txtMoneda50);
            Moneda20 = Cantidad(txtMoneda20);
            Arqueo = Totalizar();
            Close();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
