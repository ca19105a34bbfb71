using System;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Consulta rápida de un producto por su código o su código de barras: precios, IVA, descuento,
    /// ubicación y estado (clsReferencias.ConsultarReferenciaDetalle). Escape la cierra.
    /// </summary>
    public partial class drarolorDetalleReferencia : DevExpress.XtraEditors.XtraForm
    {
        public drarolorDetalleReferencia()
        {
            InitializeComponent();
            KeyDown += (s, e) => { if (e.KeyCode == Keys.Escape) Close(); };
        }

        private void txtCodigo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter) return;
            try
            {
                grdDetalle.DataSource = clsReferencias.ConsultarReferenciaDetalle(txtCodigo.Text.Trim());
                if (vwDetalle.RowCount == 0)
                    MessageBox.Show(string.Format("No existe una referencia con el código {0}", txtCodigo.Text.Trim()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtCodigo.SelectAll();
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
