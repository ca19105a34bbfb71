/*
 * Loads provider tax settings into a grid, lets the user switch three withholding columns on or
 * off, and saves the whole table back. Load binds grdImpuestos to the table from
 * SeleccionarImpuestosProveedor and locks the empresa and proveedor columns. Guardar commits the
 * pending edit, hands the bound DataTable to GuardarImpuestosProveedor, then reloads from the
 * store. The cell-edit handler swaps in toggle-switch editors for the withholding columns.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace SELRAZO.Formularios
{
    public partial class drarolorConfiguracionImpuestosProveedor : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Each editor is built once and reused for every row's cell.
        /// </summary>
        RepositoryItemToggleSwitch reporeteiva = new RepositoryItemToggleSwitch();
        RepositoryItemToggleSwitch reporetefuente = new RepositoryItemToggleSwitch();
        RepositoryItemToggleSwitch reporeteica = new RepositoryItemToggleSwitch();

        public drarolorConfiguracionImpuestosProveedor()
        {
            InitializeComponent();
            // This must follow InitializeComponent, since Tag holds the designer value only after
            // that call and is then replaced by Name.
            ReglasNegocio.General.ActualizarTagGrupoPermisos(Text, Tag.ToString(), Name);
            Tag = Name;
        }

        private void drarolorConfiguracionImpuestosProveedor_Load(object sender, EventArgs e)
        {
            try
            {
                // Items are found by their Name string, so renaming a button in the designer
                // breaks these lookups.
                ribbon.Items["bbNuevo"].Enabled = false;
                ribbon.Items["bbEditar"].Enabled = false;
                ribbon.Items["bbCancelar"].Enabled = false;
                rbpgNavegacion.Visible = false;
                grdImpuestos.DataSource = SELRAZO.ReglasNegocio.clsImpuestos.SeleccionarImpuestosProveedor();
                vwDetalle.Columns["empresa"].OptionsColumn.AllowEdit = false;
                vwDetalle.Columns["proveedor"].OptionsColumn.AllowEdit = false;
                vwDetalle.BestFitColumns();
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog();
                frm.Dispose();
            }
        }

        private void bbGuardar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Guardar();
        }
        void Guardar()
        {
            try
            {
                // PostEditor moves the value still held in the open editor into the cell and
                // UpdateCurrentRow commits the row, so the last toggle change reaches the
                // DataTable before saving.
                vwDetalle.PostEditor();
                vwDetalle.UpdateCurrentRow();
                // The cast assumes DataSource is still the DataTable bound in Load or after the
                // previous save.
                SELRAZO.ReglasNegocio.clsImpuestos.GuardarImpuestosProveedor((DataTable)grdImpuestos.DataSource);
                grdImpuestos.DataSource = SELRAZO.ReglasNegocio.clsImpuestos.SeleccionarImpuestosProveedor();
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog();
                frm.Dispose();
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
                // Negative handles are not data rows, so they keep the default editor.
                if (e.RowHandle < 0) return;
                // Lowercasing makes the match independent of how the data source cases its column
                // names; other columns keep their default editor.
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
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog();
                frm.Dispose();
            }
        }

    }
}
