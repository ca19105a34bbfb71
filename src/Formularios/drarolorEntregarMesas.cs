/*
 * Lists one waiter's occupied tables as an editable checklist and saves the ticked ones as a
 * handover. The constructor stores the ids and writes both names into the label. Load fetches the
 * tables into gdtMesas and binds them to the grid. The accept handler copies the ticked rows and
 * passes them to clsFacturacion.GuardarEntregaMesas before closing. Both handlers send exceptions
 * to frmErrores and leave the dialog open.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Hands the open tables of one waiter to another: the tables ticked in the list pass to the
    /// receiving waiter, and each handover is logged with the register's open session.
    /// </summary>
    public partial class drarolorEntregarMesas : Form
    {
        string IdMeseroEntrega = "";
        string IdMeseroRecibe = "";
        string IdCaja = "";
        string NumeroApertura = "";
        string IdUsuario = "";
        /// <summary>
        /// Shared by Load and the accept handler: Load replaces it with the query result plus the
        /// Entregar column, and the accept handler reads the ticks from it.
        /// </summary>
        DataTable gdtMesas = new DataTable();

        public drarolorEntregarMesas(string pIdMeseroEntrega, string pNombresEntrega, string pIdMeseroRecibe, string pNombresRecibe, string pIdCaja, string pNumeroApertura, string pIdUsuario)
        {
            InitializeComponent();
            IdMeseroEntrega = pIdMeseroEntrega;
            IdMeseroRecibe = pIdMeseroRecibe;
            IdCaja = pIdCaja;
            NumeroApertura = pNumeroApertura;
            IdUsuario = pIdUsuario;
            lblMeseros.Text = "Entrega: " + pNombresEntrega + "    Recibe: " + pNombresRecibe;
        }

        private void drarolorEntregarMesas_Load(object sender, EventArgs e)
        {
            try
            {
                gdtMesas = clsFacturacion.SeleccionarMesasOcupadasPorMesero(IdMeseroEntrega);
                // Entregar exists only in memory, and every row starts ticked, so all tables are
                // handed over unless the user unticks some.
                gdtMesas.Columns.Add("Entregar", typeof(bool));
                for (int i = 0; i < gdtMesas.Rows.Count; i++)
                    gdtMesas.Rows[i]["Entregar"] = true;
                grdMesas.DataSource = gdtMesas;
                vwMesas.Columns["idmesa"].Visible = false;
                // Only Entregar can be edited, so the user changes the selection but never the
                // table data.
                foreach (DevExpress.XtraGrid.Columns.GridColumn columna in vwMesas.Columns)
                    columna.OptionsColumn.AllowEdit = columna.FieldName == "Entregar";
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
                // Commits a checkbox still in edit mode to gdtMesas, so the Select below sees the
                // last click.
                vwMesas.PostEditor();
                DataTable dtEntregar = gdtMesas.Clone();
                foreach (DataRow dr in gdtMesas.Select("Entregar = true"))
                    dtEntregar.ImportRow(dr);
                // If every row is unticked, the user is warned and the dialog stays open for
                // another try.
                if (dtEntregar.Rows.Count == 0)
                {
                    MessageBox.Show("Debe seleccionar las mesas a entregar, por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                clsFacturacion.GuardarEntregaMesas(IdCaja, IdUsuario, NumeroApertura, IdMeseroEntrega, IdMeseroRecibe, dtEntregar);
                Close();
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
