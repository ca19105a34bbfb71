/*
 * Lets the user pick lines of order Numero to reprint. The constructor copies the given detail
 * table. Load clears every imprimir flag and shows only Descripcion, Cantidad and imprimir, with
 * just the flag editable. Reimprimir saves the flags, prints once for each printer returned for
 * the order, then clears and saves the flags again before closing. gdtDetalle is the state all
 * handlers share.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Reprints the kitchen ticket of a saved order. The lines ticked in the Imprimir column are
    /// marked on the order, one ticket is printed for each printer that has ticked lines, and the
    /// marks are cleared again afterwards.
    /// </summary>
    public partial class drarolorReimprimirComanda : Form
    {
        string Numero = "";
        string IdUsuario = "";
        DataTable gdtDetalle;

        public drarolorReimprimirComanda(string pNumero, DataTable pdtDetalle, string pIdUsuario)
        {
            InitializeComponent();
            Numero = pNumero;
            IdUsuario = pIdUsuario;
            // Copying keeps the flag changes made here off the caller's table.
            gdtDetalle = pdtDetalle.Copy();
            Text = "Reimprimir comanda: " + pNumero;
        }

        private void drarolorReimprimirComanda_Load(object sender, EventArgs e)
        {
            try
            {
                // Starts with nothing ticked, so a reprint only covers the lines the user chooses.
                for (int i = 0; i < gdtDetalle.Rows.Count; i++)
                    gdtDetalle.Rows[i]["imprimir"] = false;
                grdDetalle.DataSource = gdtDetalle;
                foreach (DevExpress.XtraGrid.Columns.GridColumn columna in vwDetalle.Columns)
                {
                    // Field names match ignoring case, so Imprimir and imprimir both count.
                    columna.Visible = new[] { "Descripcion", "Cantidad", "imprimir" }.Contains(columna.FieldName, StringComparer.OrdinalIgnoreCase);
                    columna.OptionsColumn.AllowEdit = string.Equals(columna.FieldName, "imprimir", StringComparison.OrdinalIgnoreCase);
                }
                vwDetalle.Columns["imprimir"].Caption = "Imprimir";
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        private void btnTodos_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < gdtDetalle.Rows.Count; i++)
                gdtDetalle.Rows[i]["imprimir"] = true;
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            DataTable dtImpresoras = new DataTable();
            try
            {
                // Pushes a checkbox value still held in the editor into the row so the Select
                // below sees it.
                vwDetalle.PostEditor();
                if (gdtDetalle.Select("imprimir = true").Length == 0)
                {
                    MessageBox.Show("Debe seleccionar los productos a reimprimir!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The printer query and the print calls receive only Numero, not this table, so
                // the ticks are saved first.
                clsFacturacion.ActualizarReimprimirComanda(Numero, gdtDetalle);
                dtImpresoras = clsFacturacion.SeleccionarImpresorasReimprimirComanda(Numero);
                for (int i = 0; i < dtImpresoras.Rows.Count; i++)
                    General.ReeimprimirComandas(Numero, dtImpresoras.Rows[i]["nombreimpresora"].ToString());

                // With all flags false, this second save clears the marks; an exception before
                // this point leaves them stored.
                for (int i = 0; i < gdtDetalle.Rows.Count; i++)
                    gdtDetalle.Rows[i]["imprimir"] = false;
                clsFacturacion.ActualizarReimprimirComanda(Numero, gdtDetalle);
                Close();
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                // dtImpresoras starts as an empty table, so this Dispose has an object even when
                // the early return or an exception skips the query.
                dtImpresoras.Dispose();
            }
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
