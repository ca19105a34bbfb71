using System;
using System.Windows.Forms;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Muestra en pantalla el texto de una factura tal como sale en la tirilla.
    /// </summary>
    public partial class drarolorFacturaEnPantalla : DevExpress.XtraEditors.XtraForm
    {
        public drarolorFacturaEnPantalla(string paraTexto)
        {
            InitializeComponent();
            txtFactura.Text = paraTexto;
        }

        private void btnCerrar_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
