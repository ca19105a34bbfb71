/*
 * Loads a grid of per-client tax settings from clsImpuestos, shows three withholding columns as
 * toggle switches, and writes the whole table back on save. On load, the new, edit and cancel
 * buttons are disabled and navigation is hidden, which leaves saving and closing as the only
 * actions. A save commits the pending cell edit, passes the grid's table to the save call, and
 * then reloads from the source.
 */
using DevExpress.XtraBars;
using SELRAZO.ReglasNegocio;
using System;
using System.Windows.Forms;

namespace SELRAZO.Formularios
{
    public partial class drarolorConfiguracionImpuestosClientes : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        public drarolorConfiguracionImpuestosClientes()
        {
            InitializeComponent();
            // Tag is read here before the next line replaces it with Name, so these two lines must
            // stay in this order.
            General.ActualizarTagGrupoPermisos(this.Text, this.Tag.ToString(), this.Name);
            this.Tag = this.Name;
        }
        private void drarolorConfiguracionImpuestosClientes_Load(object sender, EventArgs e)
        {
            try
            {
                ribbon.Items["bbNuevo"].Enabled = false;
                ribbon.Items["bbEditar"].Enabled = false;
                ribbon.Items["bbCancelar"].Enabled = false;
                rbpgNavegacion.Visible = false;
                grdImpuestos.DataSource = clsImpuestos.SeleccionarImpuestosClientes();
                // The returned data must contain "empresa" and "cliente" columns. These two are
                // locked so that only the tax flags can be edited.
                vwDetalle.Columns["empresa"].OptionsColumn.AllowEdit = false;
                vwDetalle.Columns["cliente"].OptionsColumn.AllowEdit = false;
                vwDetalle.BestFitColumns();
            }
            catch (Exception ex)
            {
                frmErrores Frm = new frmErrores(ex);
                Frm.BringToFront();
                Frm.ShowDialog();
                Frm.Dispose();
            }
        }
        private void bbGuardar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Guardar();
        }
        private void Guardar()
        {
            try
            {
                // Pushes the open editor's value into the row, so a toggle the user has not left
                // yet is still included in the save.
                vwDetalle.PostEditor();
                vwDetalle.UpdateCurrentRow();
                // Works only while DataSource is a DataTable, as set by
                // SeleccionarImpuestosClientes.
                clsImpuestos.GuardarImpuestosClientes((System.Data.DataTable) grdImpuestos.DataSource);

                grdImpuestos.DataSource = clsImpuestos.SeleccionarImpuestosClientes();

            }
            catch (Exception ex)
            {
                frmErrores Frm = new frmErrores(ex);
                Frm.BringToFront();
                Frm.ShowDialog();
                Frm.Dispose();
            }
        }

        private void bbCerrar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Close();
        }

        private void vwDetalle_CustomRowCellEdit(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
        {
            try
            {
                // Negative handles mark special rows, such as group or new-item rows, and these
                // keep their default editors.
                if (e.RowHandle < 0) return;
                // Field names are lower-cased, so "ReteIVA" matches "reteiva". Any other column
                // keeps its default editor.
                switch (e.Column.FieldName.ToLower())
                {
                    case "retefuente":
                        e.RepositoryItem = reporetefuente;
                        break;
                    case "reteiva":
                        e.RepositoryItem = reporeteiva;
                        break;
                    case "reteica":
                        e.RepositoryItem = reporeteica;
                        break;
                }
            }
            catch (Exception ex)
            {
                frmErrores Frm = new frmErrores(ex);
                Frm.BringToFront();
                Frm.ShowDialog();
                Frm.Dispose();
            }
        }
    }
}
