/*
 * Shows the products marked as sold out and keeps that list current. Consultar rebinds the grid
 * from clsReferencias when the form loads and again after each mark or release, so the grid always
 * shows what is stored after the last write. Marking first checks that the typed code exists.
 * Releasing works from the grid's focused row. Every exception is shown in a modal frmErrores
 * owned by this form, which is disposed once it closes.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Lists the products marked as sold out. A product code typed in the box is marked as sold
    /// out; "Liberar" takes the mark off the focused product.
    /// </summary>
    public partial class drarolorProductosAgotados : Form
    {
        string IdBodega = "";

        public drarolorProductosAgotados(string pIdBodega)
        {
            InitializeComponent();
            IdBodega = pIdBodega;
        }

        private void drarolorProductosAgotados_Load(object sender, EventArgs e)
        {
            Consultar();
        }

        private void Consultar()
        {
            try
            {
                // The whole data source is replaced rather than edited row by row, so each call
                // shows the stored state and not a locally patched copy.
                grdProductos.DataSource = clsReferencias.SeleccionarProdcutosAgotados();
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        private void btnAgotar_Click(object sender, EventArgs e)
        {
            try
            {
                // Trimming makes " 123 " and "123" the same code. A blank or whitespace-only entry
                // does nothing and shows no message.
                string idreferencia = txtIdReferencia.Text.Trim();
                if (idreferencia == "") return;
                if (!clsReferencias.ExisteReferencia(idreferencia))
                {
                    MessageBox.Show(string.Format("El producto {0} no existe, por favor verifique!", idreferencia), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                clsReferencias.MarcarProductoComoAgotado(idreferencia);
                // The box is cleared only after a successful mark, so a code rejected as missing
                // stays in place for correction.
                txtIdReferencia.Text = "";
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

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            try
            {
                DataRow dr = vwProductos.GetFocusedDataRow();
                // With no focused row, such as on an empty grid, the click does nothing.
                if (dr == null) return;
                clsReferencias.LiberarProductoAgotado(dr["IdReferencia"].ToString());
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
