/*
 * Event handlers for a product reference form, covering four numbered quantity ranges (desde/hasta
 * pairs 1 to 4), the group, subgroup and subcategory combos, the line combo, the reference grid
 * and four sale prices. When a desde field loses focus, its value is checked against the other
 * three ranges; on a conflict a warning is shown, that desde is reset to 0 and focus is put back
 * on it. Picking a group or subgroup reloads the dependent combos and, for a new document
 * (documentonuevo), rebuilds the reference code through generarcodigo. Pressing Enter filters the
 * grid or turns a percentage into a sale price based on the standard cost, and errors caught in
 * the try blocks are shown in a modal frmErrores dialog.
 */
using ExcelDataReader;
using SELRAZO.Properties;
using System;
using System.Windows.Forms;
using System.Data.OleDb;
using DPFP.Capture;
using DPFP;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    public partial class drarolorMaestroReferencias : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region Eventos de validación

        /// <summary>
        /// Checks range 1 against ranges 2 to 4 when txtDesde1 loses focus. It runs no further than
        /// the first matching branch of the else-if chain, so only one warning appears. Every desde
        /// and hasta field must hold an integer, because int.Parse is called on each EditValue's
        /// text and nothing here catches what it throws.
        /// </summary>
        private void txtDesde1_Validated(object sender, EventArgs e)
        {
            // The row is skipped only when both desde1 and hasta1 are 0, which treats it as
            // unused. With desde1 = 0 and hasta1 = 50, the checks still run.
            if (int.Parse(this.txtDesde1.EditValue.ToString()) == 0)
                if (int.Parse(this.txtHasta1.EditValue.ToString()) == 0)
                    return;
            // These first three tests ask whether desde1 lies inside another range, bounds
            // included. With desde2 = 10 and hasta2 = 20, a desde1 of 10, 15 or 20 triggers this
            // warning. An unused range with both values 0 matches only a desde1 of 0.
            if (int.Parse(this.txtDesde1.EditValue.ToString()) >= int.Parse(this.txtDesde2.EditValue.ToString()) && int.Parse(this.txtDesde1.EditValue.ToString()) <= int.Parse(this.txtHasta2.EditValue.ToString()))
            {
                MessageBox.Show("La cantidad desde1 no puede estar entre la cantidad desde2 y hasta2 , por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.txtDesde1.EditValue = 0;
                txtDesde1.Focus();
            }
            else if (int.Parse(this.txtDesde1.EditValue.ToString()) >= int.Parse(this.txtDesde3.EditValue.ToString()) && int.Parse(this.txtDesde1.EditValue.ToString()) <= int.Parse(this.txtHasta3.EditValue.ToString()))
            {
                MessageBox.Show("La cantidad desde1 no puede estar entre la cantidad desde3 y hasta3 , por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.txtDesde1.EditValue = 0;
                txtDesde1.Focus();
            }
            else if (int.Parse(this.txtDesde1.EditValue.ToString()) >= int.Parse(this.txtDesde4.EditValue.ToString()) && int.Parse(this.txtDesde1.EditValue.ToString()) <= int.Parse(this.txtHasta4.EditValue.ToString()))
            {
                MessageBox.Show("La cantidad desde1 no puede estar entre la cantidad desde4 y hasta4 , por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.txtDesde1.EditValue = 0;
                txtDesde1.Focus();
            }
            else if (int.Parse(this.txtDesde2.EditValue.ToString()) >= int.Parse(this.txtDesde1.EditValue.ToString()) && int.Parse(this.txtDesde2.EditValue.ToString()) < int.Parse(this.txtHasta1.EditValue.ToString()))
            {
                // This test and the two after it go the other way: they ask whether another range
                // starts inside range 1, with hasta1 excluded. Example: desde1 = 10, hasta1 = 20,
                // desde2 = 15. The tests above fail because 10 is below 15, so this branch fires
                // since 15 >= 10 and 15 < 20. A desde2 of exactly 20 would pass. The field reset
                // is txtDesde1 even though the message names desde2.
                MessageBox.Show("La cantidad desde2 no puede estar entre la cantidad desde1 y hasta1 , por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Each branch, including the reverse ones, resets only this handler's own field
                // and never the other range's desde.
                this.txtDesde1.EditValue = 0;
                txtDesde1.Focus();
            }
            else if (int.Parse(this.txtDesde3.EditValue.ToString()) >= int.Parse(this.txtDesde1.EditValue.ToString()) && int.Parse(this.txtDesde3.EditValue.ToString()) < int.Parse(this.txtHasta1.EditValue.ToString()))
            {
                MessageBox.Show("La cantidad desde3 no puede estar entre la cantidad desde1 y hasta1 , por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.txtDesde1.EditValue = 0;
                txtDesde1.Focus();
            }
            else if (int.Parse(this.txtDesde4.EditValue.ToString()) >= int.Parse(this.txtDesde1.EditValue.ToString()) && int.Parse(this.txtDesde4.EditValue.ToString()) < int.Parse(this.txtHasta1.EditValue.ToString()))
            {
                MessageBox.Show("La cantidad desde4 no puede estar entre la cantidad desde1 y hasta1 , por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.txtDesde1.EditValue = 0;
                txtDesde1.Focus();
            }
        }

        /// <summary>
        /// Same checks as txtDesde1_Validated, with range 2 as the subject: first whether desde2
        /// falls inside ranges 1, 3 or 4 (bounds included), then whether desde1, desde3 or desde4
        /// starts in [desde2, hasta2). Any conflict resets txtDesde2.
        /// </summary>
        private void txtDesde2_Validated(object sender, EventArgs e)
        {
            if (int.Parse(this.txtDesde2.EditValue.ToString()) == 0)
                if (int.Parse(this.txtHasta2.EditValue.ToString()) == 0)
                    return;
            if (int.Parse(this.txtDesde2.EditValue.ToString()) >= int.Parse(this.txtDesde1.EditValue.ToString()) && int.Parse(this.txtDesde2.EditValue.ToString()) <= int.Parse(this.txtHasta1.EditValue.ToString()))
            {
                MessageBox.Show("La cantidad desde2 no puede estar entre la cantidad desde1 y hasta1 , por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.txtDesde2.EditValue = 0;
                txtDesde2.Focus();
            }
            else if (int.Parse(this.txtDesde2.EditValue.ToString()) >= int.Parse(this.txtDesde3.EditValue.ToString()) && int.Parse(this.txtDesde2.EditValue.ToString()) <= int.Parse(this.txtHasta3.EditValue.ToString()))
            {
                MessageBox.Show("La cantidad desde2 no puede estar entre la cantidad desde3 y hasta3 , por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.txtDesde2.EditValue = 0;
                txtDesde2.Focus();
            }
            else if (int.Parse(this.txtDesde2.EditValue.ToString()) >= int.Parse(this.txtDesde4.EditValue.ToString()) && int.Parse(this.txtDesde2.EditValue.ToString()) <= int.Parse(this.txtHasta4.EditValue.ToString()))
            {
                MessageBox.Show("La cantidad desde2 no puede estar entre la cantidad desde4 y hasta4 , por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.txtDesde2.EditValue = 0;
                txtDesde2.Focus();
            }
            else if (int.Parse(this.txtDesde1.EditValue.ToString()) >= int.Parse(this.txtDesde2.EditValue.ToString()) && int.Parse(this.txtDesde1.EditValue.ToString()) < int.Parse(this.txtHasta2.EditValue.ToString()))
            {
                MessageBox.Show("La cantidad desde1 no puede estar entre la cantidad desde2 y hasta2 , por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.txtDesde2.EditValue = 0;
                txtDesde2.Focus();
            }
            else if (int.Parse(this.txtDesde3.EditValue.ToString()) >= int.Parse(this.txtDesde2.EditValue.ToString()) && int.Parse(this.txtDesde3.EditValue.ToString()) < int.Parse(this.txtHasta2.EditValue.ToString()))
            {
                MessageBox.Show("La cantidad desde3 no puede estar entre la cantidad desde2 y hasta2 , por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.txtDesde2.EditValue = 0;
                txtDesde2.Focus();
            }
            else if (int.Parse(this.txtDesde4.EditValue.ToString()) >= int.Parse(this.txtDesde2.EditValue.ToString()) && int.Parse(this.txtDesde4.EditValue.ToString()) < int.Parse(this.txtHasta2.EditValue.ToString()))
            {
                MessageBox.Show("La cantidad desde4 no puede estar entre la cantidad desde2 y hasta2 , por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.txtDesde2.EditValue = 0;
                txtDesde2.Focus();
            }
        }

        /// <summary>
        /// Same pattern for range 3, compared with ranges 1, 2 and 4. Any conflict resets txtDesde3
        /// to 0 and refocuses it.
        /// </summary>
        private void txtDesde3_Validated(object sender, EventArgs e)
        {
            if (int.Parse(this.txtDesde3.EditValue.ToString()) == 0)
                if (int.Parse(this.txtHasta3.EditValue.ToString()) == 0)
                    return;
            if (int.Parse(this.txtDesde3.EditValue.ToString()) >= int.Parse(this.txtDesde1.EditValue.ToString()) && int.Parse(this.txtDesde3.EditValue.ToString()) <= int.Parse(this.txtHasta1.EditValue.ToString()))
            {
                MessageBox.Show("La cantidad desde3 no puede estar entre la cantidad desde1 y hasta1 , por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.txtDesde3.EditValue = 0;
                txtDesde3.Focus();
            }
            else if (int.Parse(this.txtDesde3.EditValue.ToString()) >= int.Parse(this.txtDesde2.EditValue.ToString()) && int.Parse(this.txtDesde3.EditValue.ToString()) <= int.Parse(this.txtHasta2.EditValue.ToString()))
            {
                MessageBox.Show("La cantidad desde3 no puede estar entre la cantidad desde2 y hasta2 , por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.txtDesde3.EditValue = 0;
                txtDesde3.Focus();
            }
            else if (int.Parse(this.txtDesde3.EditValue.ToString()) >= int.Parse(this.txtDesde4.EditValue.ToString()) && int.Parse(this.txtDesde3.EditValue.ToString()) <= int.Parse(this.txtHasta4.EditValue.ToString()))
            {
                MessageBox.Show("La cantidad desde3 no puede estar entre la cantidad desde4 y hasta4 , por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.txtDesde3.EditValue = 0;
                txtDesde3.Focus();
            }
            else if (int.Parse(this.txtDesde1.EditValue.ToString()) >= int.Parse(this.txtDesde3.EditValue.ToString()) && int.Parse(this.txtDesde1.EditValue.ToString()) < int.Parse(this.txtHasta3.EditValue.ToString()))
            {
                MessageBox.Show("La cantidad desde1 no puede estar entre la cantidad desde3 y hasta3 , por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.txtDesde3.EditValue = 0;
                txtDesde3.Focus();
            }
            else if (int.Parse(this.txtDesde2.EditValue.ToString()) >= int.Parse(this.txtDesde3.EditValue.ToString()) && int.Parse(this.txtDesde2.EditValue.ToString()) < int.Parse(this.txtHasta3.EditValue.ToString()))
            {
                MessageBox.Show("La cantidad desde2 no puede estar entre la cantidad desde3 y hasta3 , por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.txtDesde3.EditValue = 0;
                txtDesde3.Focus();
            }
            else if (int.Parse(this.txtDesde4.EditValue.ToString()) >= int.Parse(this.txtDesde3.EditValue.ToString()) && int.Parse(this.txtDesde4.EditValue.ToString()) < int.Parse(this.txtHasta3.EditValue.ToString()))
            {
                MessageBox.Show("La cantidad desde4 no puede estar entre la cantidad desde3 y hasta3 , por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.txtDesde3.EditValue = 0;
                txtDesde3.Focus();
            }
        }

        /// <summary>
        /// Same pattern for range 4, compared with ranges 1, 2 and 3. Any conflict resets txtDesde4
        /// to 0 and refocuses it.
        /// </summary>
        private void txtDesde4_Validated(object sender, EventArgs e)
        {
            if (int.Parse(this.txtDesde4.EditValue.ToString()) == 0)
                if (int.Parse(this.txtHasta4.EditValue.ToString()) == 0)
                    return;
            if (int.Parse(this.txtDesde4.EditValue.ToString()) >= int.Parse(this.txtDesde1.EditValue.ToString()) && int.Parse(this.txtDesde4.EditValue.ToString()) <= int.Parse(this.txtHasta1.EditValue.ToString()))
            {
                MessageBox.Show("La cantidad desde4 no puede estar entre la cantidad desde1 y hasta1 , por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.txtDesde4.EditValue = 0;
                txtDesde4.Focus();
            }
            else if (int.Parse(this.txtDesde4.EditValue.ToString()) >= int.Parse(this.txtDesde2.EditValue.ToString()) && int.Parse(this.txtDesde4.EditValue.ToString()) <= int.Parse(this.txtHasta2.EditValue.ToString()))
            {
                MessageBox.Show("La cantidad desde4 no puede estar entre la cantidad desde2 y hasta2 , por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.txtDesde4.EditValue = 0;
                txtDesde4.Focus();
            }
            else if (int.Parse(this.txtDesde4.EditValue.ToString()) >= int.Parse(this.txtDesde3.EditValue.ToString()) && int.Parse(this.txtDesde4.EditValue.ToString()) <= int.Parse(this.txtHasta3.EditValue.ToString()))
            {
                MessageBox.Show("La cantidad desde4 no puede estar entre la cantidad desde3 y hasta3 , por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.txtDesde4.EditValue = 0;
                txtDesde4.Focus();
            }
            else if (int.Parse(this.txtDesde1.EditValue.ToString()) >= int.Parse(this.txtDesde4.EditValue.ToString()) && int.Parse(this.txtDesde1.EditValue.ToString()) < int.Parse(this.txtHasta4.EditValue.ToString()))
            {
                MessageBox.Show("La cantidad desde1 no puede estar entre la cantidad desde4 y hasta4 , por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.txtDesde4.EditValue = 0;
                txtDesde4.Focus();
            }
            else if (int.Parse(this.txtDesde2.EditValue.ToString()) >= int.Parse(this.txtDesde4.EditValue.ToString()) && int.Parse(this.txtDesde2.EditValue.ToString()) < int.Parse(this.txtHasta4.EditValue.ToString()))
            {
                MessageBox.Show("La cantidad desde2 no puede estar entre la cantidad desde4 y hasta4 , por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.txtDesde4.EditValue = 0;
                txtDesde4.Focus();
            }
            else if (int.Parse(this.txtDesde3.EditValue.ToString()) >= int.Parse(this.txtDesde4.EditValue.ToString()) && int.Parse(this.txtDesde3.EditValue.ToString()) < int.Parse(this.txtHasta4.EditValue.ToString()))
            {
                MessageBox.Show("La cantidad desde3 no puede estar entre la cantidad desde4 y hasta4 , por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.txtDesde4.EditValue = 0;
                txtDesde4.Focus();
            }
        }


        /// <summary>
        /// Cascades a committed group choice into the subgroup and subcategory combos, then
        /// regenerates the code for a new document.
        /// </summary>
        private void cmbIdGrupo_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (cmbIdGrupo.SelectedValue == null) return;
            // Subgroups are reloaded for the chosen group. SelectedIndex = -1 leaves none
            // selected, so the user must pick one, which fires
            // cmbSubgrupos_SelectionChangeCommitted.
            cmbSubgrupos.DataSource = clsSubgrupos.SeleccionarIdGrupo(cmbIdGrupo.SelectedValue.ToString());
            cmbSubgrupos.ValueMember = "IdSubgrupo";
            cmbSubgrupos.DisplayMember = "Subgrupo";
            cmbSubgrupos.SelectedIndex = -1;

            // With no subgroup chosen yet, subcategories are loaded for the group with the literal
            // "**NINGUNO**" passed as the subgroup argument.
            cmbSubcategorias.DataSource = clsSubCategoria.SeleccionarIdGrupoSubgrupo(cmbIdGrupo.SelectedValue.ToString(), "**NINGUNO**");
            cmbSubcategorias.ValueMember = "idsubcategoria";
            cmbSubcategorias.DisplayMember = "categoria";
            cmbSubcategorias.SelectedIndex = -1;


            // The subgroup was just cleared, so generarcodigo returns at its null check and leaves
            // txtIdReferencia unchanged until a subgroup is picked.
            if (documentonuevo == true)
            {
                generarcodigo();
            }

        }

        /// <summary>
        /// Both the group and the subgroup must be selected, because the subcategory query and the
        /// generated code need both values.
        /// </summary>
        private void cmbSubgrupos_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (cmbIdGrupo.SelectedValue == null) return;
            if (cmbSubgrupos.SelectedValue == null) return;
            cmbSubcategorias.DataSource = clsSubCategoria.SeleccionarIdGrupoSubgrupo(cmbIdGrupo.SelectedValue.ToString(), cmbSubgrupos.SelectedValue.ToString());
            cmbSubcategorias.ValueMember = "idsubcategoria";
            cmbSubcategorias.DisplayMember = "categoria";
            cmbSubcategorias.SelectedIndex = -1;



            // Only a new document gets a fresh code. For an existing reference, changing the group
            // or subgroup leaves txtIdReferencia as it is.
            if (documentonuevo == true)
            {
                generarcodigo();
            }



        }


        private void generarcodigo()
        {
            try
            {
                // A new product takes the code group-subgroup-number, the number following the
                // highest one of that group and subgroup (clsReferencias.CodigoAutomatico).
                if (cmbIdGrupo.SelectedValue == null || cmbSubgrupos.SelectedValue == null) return;
                string grupo = cmbIdGrupo.SelectedValue.ToString();
                string subgrupo = cmbSubgrupos.SelectedValue.ToString();
                // Example: group "01", subgroup "03" and a CodigoAutomatico result of 7 give
                // "01-03-7". Any exception from that call goes to the catch below, and the text
                // box keeps its old value.
                txtIdReferencia.Text = string.Format("{0}-{1}-{2}", grupo, subgrupo, clsReferencias.CodigoAutomatico(grupo, subgrupo));
            }
            catch (Exception ex)
            {
                // The error dialog is modal and owned by this form, and it is disposed as soon as
                // it closes.
                frmErrores f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }
        }



        /// <summary>
        /// Opens the line maintenance form on the currently selected line, then reloads the line
        /// combo so that edits made there appear here.
        /// </summary>
        private void btnActualizarLinea_Click(object sender, EventArgs e)
        {
            try
            {
                // The id is read before the dialog opens. It stays empty when no line is selected,
                // and it is used again below to reselect the line.
                string idlinea = "";
                if (cmbIdLinea.SelectedValue != null) idlinea = cmbIdLinea.SelectedValue.ToString();
                Formularios.drarolorMaestroLineas frm = new Formularios.drarolorMaestroLineas(idlinea);


                // If the permission check fails, the form is disposed without being shown, and the
                // combo is not reloaded.
                if (!ReglasNegocio.General.ValidarPermisosFormulario(frm))
                {
                    frm.Dispose();
                    return;
                }
                // The line form is shown modally only when General.ValidaFormAbierto returns
                // false. Either way, the combo reload below still runs.
                if (!General.ValidaFormAbierto(frm))
                {
                    frm.StartPosition = FormStartPosition.CenterScreen;
                    frm.ShowDialog();
                }
                // Only active lines are reloaded. ValueMember and DisplayMember are set again
                // after the rebind so that SelectedValue matches on idlinea.
                cmbIdLinea.DataSource = clsLineasAdmin.SeleccionarActivos();

                cmbIdLinea.ValueMember = "idlinea";
                cmbIdLinea.DisplayMember = "linea";
                // The selection is cleared before the saved id is assigned, so no old position
                // survives the rebind.
                cmbIdLinea.SelectedIndex = -1;
                cmbIdLinea.SelectedValue = idlinea;






            }
            catch (Exception ex)
            {
                frmErrores f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }
        }

        private void bbPresentaciones_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                if (!clsReferencias.ExisteReferencia(txtIdReferencia.Text)) return;
                string idgrupo = "";
                string idunidad = "";
                if (cmbIdGrupo.SelectedValue != null) idgrupo = cmbIdGrupo.SelectedValue.ToString();
                if (cmbIdUnidad.SelectedValue != null) idunidad = cmbIdUnidad.SelectedValue.ToString();

            }
            catch (Exception ex)
            {
                frmErrores f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }
        }




        #endregion Eventos de validación


        private void txtImpoconsumo_Validated(object sender, EventArgs e)
        {
        }

        private void txtIVA_Validated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// On Enter, the grid is rebound to references filtered on the focused column's current
        /// cell value.
        /// </summary>
        private void vwReferencias_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {

                // The column's string form, with spaces removed, becomes the field name, and the
                // cell value is wrapped in a LIKE with wildcards on both sides. Single quotes are
                // doubled: a value of AB'C gives "... like '%AB''C%'". A null value becomes an
                // empty string, giving "like '%%'".
                string filtro = vwReferencias.FocusedColumn.ToString().Replace(" ", "") + " like '%" + Convert.ToString(vwReferencias.FocusedValue).Replace("'", "''") + "%'";

                // The data source is replaced, and both the view and the grid are refreshed so
                // that the new rows are drawn.
                grdReferencias.DataSource = clsReferencias.SeleccionarFiltrado(filtro);
                this.vwReferencias.RefreshData();
                grdReferencias.RefreshDataSource();
            }
        }

        /// <summary>
        /// On Enter, computes sale price 1 as a margin on the sale price: cost / (1 − pct/100).
        /// Example: cost 800 at 20% gives 800 / 0.8 = 1000.
        /// </summary>
        private void txtPorcPrecioV1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                double c;
                // If the standard cost is empty or not a number, TryParse leaves c at 0, so the
                // price comes out 0 instead of throwing. The percentage, by contrast, goes through
                // double.Parse and must be numeric.
                double.TryParse(Convert.ToString(txtCostoEstandar.EditValue), out c);
                // Math.Round with 0 digits rounds halves to the even number (2.5 becomes 2). A
                // percentage of 100 makes the divisor 0, so the double result is infinity for a
                // positive cost, or NaN for a cost of 0.
                this.txtPrecioVenta1.EditValue = Math.Round(c / (1 - (double.Parse(txtPorcPrecioV1.EditValue.ToString()) / 100)), 0);

            }
        }

        /// <summary>
        /// Same formula as txtPorcPrecioV1_KeyDown, using txtPorcPrecioV2 to set txtPrecioVenta2
        /// from the same standard cost.
        /// </summary>
        private void txtPorcPrecioV2_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                double c;
                double.TryParse(Convert.ToString(txtCostoEstandar.EditValue), out c);
                this.txtPrecioVenta2.EditValue = Math.Round(c / (1 - (double.Parse(txtPorcPrecioV2.EditValue.ToString()) / 100)), 0);

            }
        }

        /// <summary>
        /// Same formula, using txtPorcPrecioV3 to set txtPrecioVenta3.
        /// </summary>
        private void txtPorcPrecioV3_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {


                double c;
                double.TryParse(Convert.ToString(txtCostoEstandar.EditValue), out c);
                this.txtPrecioVenta3.EditValue = Math.Round(c / (1 - (double.Parse(txtPorcPrecioV3.EditValue.ToString()) / 100)), 0);

            }
        }

        /// <summary>
        /// Same formula, using txtPorcPrecioV4 to set txtPrecioVenta4. All four prices share
        /// txtCostoEstandar, so if the cost changes, each percentage must be confirmed with Enter
        /// again.
        /// </summary>
        private void txtPorcPrecioV4_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                double c;
                double.TryParse(Convert.ToString(txtCostoEstandar.EditValue), out c);
                this.txtPrecioVenta4.EditValue = Math.Round(c / (1 - (double.Parse(txtPorcPrecioV4.EditValue.ToString()) / 100)), 0);

            }
        }
    }
}
