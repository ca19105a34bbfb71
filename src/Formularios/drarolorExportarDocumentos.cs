using System;
using System.Windows.Forms;

namespace SELRAZO.Formularios
{
    public partial class drarolorExportarDocumentos : Form
    {
        public drarolorExportarDocumentos()
        {
            InitializeComponent();
        }

        private void btnimportarentradas_Click(object sender, EventArgs e)
        {
            try
            {
                drarolorEnviarEntradas f1 = new drarolorEnviarEntradas();
                f1.BringToFront();
                // StartPosition is read only when the form is first shown, so it must be set
                // before Show, or the centring is ignored.
                f1.StartPosition = FormStartPosition.CenterScreen;
                // Show is modeless: the handler returns at once, and every click opens another
                // independent instance.
                f1.Show();
            }
            catch (Exception f3)
            {
                frmErrores e1 = new frmErrores(f3);
                e1.BringToFront();
                // Passing this as owner keeps the error dialog above this menu until it is closed.
                e1.ShowDialog(this);
                // A form shown with ShowDialog is not disposed on close, so it is released here.
                e1.Dispose();
            }
        }

        private void btnimportarsalidas_Click(object sender, EventArgs e)
        {
            try
            {
                drarolorEnviarSalidas f1 = new drarolorEnviarSalidas();
                f1.BringToFront();
                f1.StartPosition = FormStartPosition.CenterScreen;
                f1.Show();
            }
            catch (Exception f3)
            {
                frmErrores e1 = new frmErrores(f3);
                e1.BringToFront();
                e1.ShowDialog(this);
                e1.Dispose();
            }
        }

        private void btnimportarcompras_Click(object sender, EventArgs e)
        {
            try
            {
                drarolorEnviarCompras f1 = new drarolorEnviarCompras();
                f1.BringToFront();
                f1.StartPosition = FormStartPosition.CenterScreen;
                f1.Show();
            }
            catch (Exception f3)
            {
                frmErrores e1 = new frmErrores(f3);
                e1.BringToFront();
                e1.ShowDialog(this);
                e1.Dispose();
            }
        }

        private void btnimportarfacturas_Click(object sender, EventArgs e)
        {
            try
            {
                drarolorEnviarFacturas f1 = new drarolorEnviarFacturas();
                f1.BringToFront();
                f1.StartPosition = FormStartPosition.CenterScreen;
                f1.Show();
            }
            catch (Exception f3)
            {
                frmErrores e1 = new frmErrores(f3);
                e1.BringToFront();
                e1.ShowDialog(this);
                e1.Dispose();
            }
        }
    }
}
