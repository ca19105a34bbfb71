/*
 * A launcher window whose four buttons each open a separate form for sending one kind of document:
 * drarolorEnviarEntradas, drarolorEnviarSalidas, drarolorEnviarCompras or drarolorEnviarFacturas.
 * Each handler builds a new form and shows it without blocking, so repeated clicks open more
 * windows. Any exception while building or showing that form is shown in frmErrores, which this
 * window owns.
 */
using System;
using System.Windows.Forms;

namespace SELRAZO.Formularios
{
    public partial class drarolorExportarDocumentos : Form
    {
        public drarolorExportarDocumentos()
        {
            // Builds the buttons and attaches the four Click handlers, so none of them run without
            // this call.
            InitializeComponent();
        }

        private void btnimportarentradas_Click(object sender, EventArgs e)
        {
            try
            {
                drarolorEnviarEntradas frmEnviar = new drarolorEnviarEntradas();
                frmEnviar.BringToFront();
                // Set before Show, because Windows Forms applies StartPosition only when the
                // window first appears.
                frmEnviar.StartPosition = FormStartPosition.CenterScreen;
                // Show returns at once, leaving this window usable while the new one stays open.
                frmEnviar.Show();
            }
            catch (Exception ex)
            {
                // Only failures from creating or showing the form land here, not errors raised
                // later inside it.
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                // A form shown with ShowDialog is not disposed on close, so it is disposed here.
                frm.Dispose();
            }
        }

        private void btnimportarsalidas_Click(object sender, EventArgs e)
        {
            try
            {
                // Same pattern as the entradas handler, for salidas.
                drarolorEnviarSalidas frmEnviar = new drarolorEnviarSalidas();
                frmEnviar.BringToFront();
                frmEnviar.StartPosition = FormStartPosition.CenterScreen;
                frmEnviar.Show();
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        private void btnimportarcompras_Click(object sender, EventArgs e)
        {
            try
            {
                // Same pattern, for compras.
                drarolorEnviarCompras frmEnviar = new drarolorEnviarCompras();
                frmEnviar.BringToFront();
                frmEnviar.StartPosition = FormStartPosition.CenterScreen;
                frmEnviar.Show();
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        private void btnimportarfacturas_Click(object sender, EventArgs e)
        {
            try
            {
                // Same pattern, for facturas.
                drarolorEnviarFacturas frmEnviar = new drarolorEnviarFacturas();
                frmEnviar.BringToFront();
                frmEnviar.StartPosition = FormStartPosition.CenterScreen;
                frmEnviar.Show();
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }
    }
}
