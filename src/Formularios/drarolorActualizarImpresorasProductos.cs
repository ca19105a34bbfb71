/*
 * Shows every product's printer assignments in one editable grid and saves all changes in one
 * call. Loading and saving both go through CargarProductos, which binds the grid to clsReferencias
 * data and locks the non-printer columns. Saving passes the bound DataTable back to
 * clsReferencias.ActualizarImpresoras and then reloads. Any exception is shown in a modal
 * frmErrores dialog.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Impresoras de comanda de todos los productos en una sola grilla (clsReferencias): se cambian
    /// las impresoras de cada producto y se guardan juntas.
    /// </summary>
    public partial class drarolorActualizarImpresorasProductos : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        public drarolorActualizarImpresorasProductos()
        {
            InitializeComponent();
        }

        private void drarolorActualizarImpresorasProductos_Load(object sender, EventArgs e)
        {
            try
            {
                CargarProductos();
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        private void CargarProductos()
        {
            // The returned data must include Grupo, IdReferencia and Producto columns, or the
            // column lookups below fail and the caller's error dialog appears.
            grdProductos.DataSource = clsReferencias.SeleccionarProductosImpresoras();
            // Solo las impresoras se cambian en esta grilla.
            vwProductos.Columns["Grupo"].OptionsColumn.AllowEdit = false;
            vwProductos.Columns["IdReferencia"].OptionsColumn.AllowEdit = false;
            vwProductos.Columns["Producto"].OptionsColumn.AllowEdit = false;
        }

        private void bbGuardar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // Commits the cell being edited into the DataTable; without it the last change
                // could be left out of the save.
                vwProductos.UpdateCurrentRow();
                clsReferencias.ActualizarImpresoras((DataTable)grdProductos.DataSource);
                // Reloads so the grid shows what was stored.
                CargarProductos();
                MessageBox.Show("Las impresoras de los productos fueron actualizadas", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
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
