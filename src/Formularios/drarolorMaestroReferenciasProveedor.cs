/*
 * Shows, read-only, the suppliers a referencia was bought from; the referencia given at
 * construction is used once on Load to fill the caption and the grid.
 */
using System;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Proveedores a los que se ha comprado una referencia, con su último precio
    /// (clsReferencias.SeleccionarProveedoresReferencia).
    /// </summary>
    public partial class drarolorMaestroReferenciasProveedor : DevExpress.XtraEditors.XtraForm
    {
        private readonly string gidreferencia;

        public drarolorMaestroReferenciasProveedor(string IdReferencia)
        {
            InitializeComponent();
            // Kept only for the Load handler; the grid view is not editable, so nothing is written
            // back.
            gidreferencia = IdReferencia;
        }

        private void drarolorMaestroReferenciasProveedor_Load(object sender, EventArgs e)
        {
            try
            {
                // If either lookup throws, frmErrores shows the exception and the grid stays
                // unbound.
                lblReferencia.Text = gidreferencia + " - " + clsReferencias.SeleccionarNombre(gidreferencia);
                grdProveedores.DataSource = clsReferencias.SeleccionarProveedoresReferencia(gidreferencia);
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
