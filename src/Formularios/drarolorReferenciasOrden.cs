/*
 * Lets the user renumber the products of one group on the point of sale buttons. CargarOrden binds
 * the group's rows from clsReferencias to the grid and locks IdReferencia and Referencia. The user
 * types positions in NuevoOrden, and Guardar writes each filled position back before reloading.
 * gidgrupo, set in the constructor, is the only state the load and save paths share, and errors
 * from either path are shown in frmErrores.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Orden en que aparecen los productos de un grupo en los botones del punto de venta
    /// (clsReferencias): se escribe la nueva posición de cada producto y se guarda.
    /// </summary>
    public partial class drarolorReferenciasOrden : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        private readonly string gidgrupo;

        public drarolorReferenciasOrden(string IdGrupo, string Grupo)
        {
            InitializeComponent();
            gidgrupo = IdGrupo;
            Text = "Orden de los Productos - " + Grupo;
        }

        private void drarolorReferenciasOrden_Load(object sender, EventArgs e)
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
            grdOrden.DataSource = clsReferencias.SeleccionarReferenciasGruposOrden(gidgrupo);
            // Only these two columns are locked, so every other column returned, NuevoOrden
            // included, stays editable.
            vwOrden.Columns["IdReferencia"].OptionsColumn.AllowEdit = false;
            vwOrden.Columns["Referencia"].OptionsColumn.AllowEdit = false;
        }

        private void bbGuardar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // Commits the row still being edited so its NuevoOrden value reaches the DataTable
                // before the loop reads it.
                vwOrden.UpdateCurrentRow();
                DataTable dt = (DataTable)grdOrden.DataSource;
                foreach (DataRow fila in dt.Rows)
                {
                    // Blank rows are skipped, so a product keeps its current position unless a
                    // value is typed for it.
                    if (fila["NuevoOrden"].ToString().Trim() == "") continue;
                    // A non-numeric entry makes int.Parse throw, and the catch shows the error;
                    // rows already updated stay written and the remaining rows are not.
                    clsReferencias.ActualizarOrdenReferencua(fila["IdReferencia"].ToString(), int.Parse(fila["NuevoOrden"].ToString()));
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
