/*
 * Shows each row from clsVehiculos.ControlMesa as one checkable line. On Desbloquear it calls
 * LiberarMesa for each checked row with its idmesa and process_id, then reloads the list.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Lists the tables that are in use (controlmesasusuarios) and frees the checked ones, so a
    /// table left locked by a session that ended can be opened again.
    /// </summary>
    public partial class drarolorLiberarMesas : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Row i backs list item i, because items are added in row order; btnLiberar maps checked
        /// indices back through this table, so both must always be refilled together.
        /// </summary>
        private DataTable dtMesas;

        public drarolorLiberarMesas()
        {
            InitializeComponent();
        }

        private void drarolorLiberarMesas_Load(object sender, EventArgs e)
        {
            CargarMesas();
        }

        private void CargarMesas()
        {
            try
            {
                // Cleared first so a reload does not append; if the query then fails, the list
                // stays empty.
                lstMesas.Items.Clear();
                dtMesas = clsVehiculos.ControlMesa();
                foreach (DataRow fila in dtMesas.Rows)
                    lstMesas.Items.Add(string.Format("{0} - {1} | {2} | {3}", fila["idmesa"], fila["mesa"], fila["usuario"], fila["fecha"]));
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        private void btnLiberar_Click(object sender, EventArgs e)
        {
            try
            {
                // With nothing checked, it only warns and makes no calls.
                if (lstMesas.CheckedIndices.Count == 0)
                {
                    MessageBox.Show("Seleccione las mesas a desbloquear.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                foreach (int indice in lstMesas.CheckedIndices)
                    clsVehiculos.LiberarMesa(dtMesas.Rows[indice]["idmesa"].ToString(), dtMesas.Rows[indice]["process_id"].ToString());
                // Reloads so the freed rows drop out and the indices match the new rows again.
                CargarMesas();
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        private void btnCerrar_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
