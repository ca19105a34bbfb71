/*
 * Lets the user renumber where groups appear. CargarOrden binds the table from
 * clsGrupos.SeleccionaGruposOrden and locks IdGrupo and Grupo, which leaves NuevoOrden to be
 * typed. Guardar sends each filled NuevoOrden to clsGrupos.ActualizarOrdenGrupo and then reloads,
 * so the grid shows the stored order.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Orden en que aparecen los grupos en los botones del punto de venta (clsGrupos): se escribe la
    /// nueva posición de cada grupo y se guarda.
    /// </summary>
    public partial class drarolorGruposOrden : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        public drarolorGruposOrden()
        {
            InitializeComponent();
        }

        private void drarolorGruposOrden_Load(object sender, EventArgs e)
        {
            try
            {
                CargarOrden();
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        private void CargarOrden()
        {
            grdOrden.DataSource = clsGrupos.SeleccionaGruposOrden();
            // This runs on load and after every save, so the two identifying columns stay
            // read-only each time the grid is rebound.
            vwOrden.Columns["IdGrupo"].OptionsColumn.AllowEdit = false;
            vwOrden.Columns["Grupo"].OptionsColumn.AllowEdit = false;
        }

        private void bbGuardar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // This commits the value still open in the cell editor; without it, the last
                // number typed would not yet be in the table.
                vwOrden.UpdateCurrentRow();
                DataTable dt = (DataTable)grdOrden.DataSource;
                foreach (DataRow fila in dt.Rows)
                {
                    // Blank rows keep their position, and 3 in a row sends that row's IdGrupo with
                    // 3. Text that is not a whole number makes int.Parse throw, which leaves
                    // earlier rows already updated and shows frmErrores.
                    if (fila["NuevoOrden"].ToString().Trim() == "") continue;
                    clsGrupos.ActualizarOrdenGrupo(fila["IdGrupo"].ToString(), int.Parse(fila["NuevoOrden"].ToString()));
                }
                CargarOrden();
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        private void bbCerrar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Close();
        }
    }
}
