/*
 * Lets an operator pick a user group and edit that group's permissions in a grid. Load fills the
 * combo with the groups but selects none, so the grid stays empty until the user commits a choice.
 * That choice calls CargarPermisos, which fetches the group's rows from clsGrupoPermisos. Saving
 * posts any pending grid edit, hands the whole bound DataTable to clsGrupoPermisos.Guardar and
 * then reloads from the store. Every handler shows exceptions in a modal frmErrores dialog.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Permisos de cada grupo de usuarios sobre las pantallas (clsGrupoPermisos): se elige el grupo,
    /// se marcan sus permisos en la grilla y se guardan.
    /// </summary>
    public partial class drarolorGrupoPermisos : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        public drarolorGrupoPermisos()
        {
            InitializeComponent();
        }

        private void drarolorGrupoPermisos_Load(object sender, EventArgs e)
        {
            try
            {
                cmbIdGrupo.DataSource = clsGrupoUsuario.Seleccionar();
                cmbIdGrupo.ValueMember = "IdGrupo";
                cmbIdGrupo.DisplayMember = "Descripcion";
                // Index -1 leaves SelectedValue null, so CargarPermisos and Guardar do nothing
                // until the user picks a group. Setting the index in code does not raise
                // SelectionChangeCommitted.
                cmbIdGrupo.SelectedIndex = -1;
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        private void CargarPermisos()
        {
            // The group key is passed to the query as a string. The returned table must hold the
            // IdGrupo, Formulario, Categoria and Tag columns configured below.
            if (cmbIdGrupo.SelectedValue == null) return;
            grdPermisos.DataSource = clsGrupoPermisos.Seleccionar(cmbIdGrupo.SelectedValue.ToString());
            vwPermisos.Columns["IdGrupo"].Visible = false;
            // Solo se marcan los permisos; la pantalla y su Tag no se cambian aquí.
            vwPermisos.Columns["Formulario"].OptionsColumn.AllowEdit = false;
            vwPermisos.Columns["Categoria"].OptionsColumn.AllowEdit = false;
            vwPermisos.Columns["Tag"].OptionsColumn.AllowEdit = false;
        }

        private void cmbIdGrupo_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                CargarPermisos();
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        private void bbGuardar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                if (cmbIdGrupo.SelectedValue == null)
                {
                    MessageBox.Show("Debe seleccionar un grupo", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Commits the row still being edited, so a checkbox changed just before clicking
                // Guardar is part of the table that gets saved.
                vwPermisos.UpdateCurrentRow();
                // The cast assumes the grid is still bound to the DataTable from Seleccionar.
                // Reloading afterwards shows what the store now holds.
                clsGrupoPermisos.Guardar(cmbIdGrupo.SelectedValue.ToString(), (DataTable)grdPermisos.DataSource);
                CargarPermisos();
                MessageBox.Show("Los permisos fueron guardados", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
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
