/*
 * Validates the component grid and the four quantity ranges (desdeN..hastaN editors) of the
 * reference master form. CargarInfoReferencia resolves the focused row's code through
 * clsReferencias, then either fills the row with the reference name and default values or blanks
 * the code. ValidateRow rejects rows that have no code and turns an empty or zero quantity into 1.
 * The Delete key removes the focused row after the user confirms. Each txtHastaN Validated handler
 * checks range N against the other ranges; on a rule failure it shows a warning, resets hastaN to
 * 0 and puts focus back on it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;
using DevExpress.XtraBars.Ribbon;

namespace SELRAZO.Formularios
{
    public partial class drarolorMaestroReferenciasCorta : RibbonForm
    {



        #region " ** Validar Referencia ** "

        /// <summary>
        /// Returns true only when the focused row's idcomponente matches an existing, active
        /// reference. In that case the row also receives the reference name and fixed defaults. Any
        /// other outcome returns false.
        /// </summary>
        private bool CargarInfoReferencia()
        {
            DataRow drFila;
            DataTable dtbConsulta = new DataTable();
            DataTable dtbReferencia = new DataTable();

            try
            {
                // Pushes the value still held by the cell editor into the row, so idcomponente
                // below is the text just typed and not the previous cell value.
                vwComponentes.PostEditor();

                drFila = vwComponentes.GetDataRow(vwComponentes.FocusedRowHandle);
                // Without a focused data row there is nothing to resolve.
                if (drFila == null) return false;

                dtbConsulta = clsReferencias.Seleccionar(drFila["idcomponente"].ToString());

                // No rows means an unknown code. Clearing idcomponente leaves the row with an
                // empty code, which ValidateRow then refuses as invalid.
                if (dtbConsulta.Rows.Count == 0)
                {
                    MessageBox.Show("La referencia ingresada no existe, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    drFila["idcomponente"] = "";
                    drFila["componente"] = "";
                    return false;
                }

                // Estado must read as "True" or "False", in any letter case. Any other text,
                // including the empty string from DBNull, makes bool.Parse throw into the catch,
                // which returns false without clearing the row.
                if (bool.Parse(dtbConsulta.Rows[0]["Estado"].ToString()) == false)
                {
                    MessageBox.Show("La referencia ingresada se encuentra inactiva, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    drFila["idcomponente"] = "";
                    drFila["componente"] = "";
                    return false;
                }

                // Only the first matching row is used. The remaining columns are overwritten with
                // defaults, so a quantity already typed is lost; for example, cantidad 5 becomes
                // 1.
                drFila["componente"] = dtbConsulta.Rows[0]["Referencia"].ToString();
                drFila["cantidad"] = decimal.Parse("1");
                drFila["valor"] = decimal.Parse("0");
                drFila["obligatorio"] = false;
                drFila["estado"] = true;
                drFila["nivel"] = decimal.Parse("1");

                return true;
            }
            catch (Exception ex)
            {
                // Any exception is shown modally in frmErrores, which is disposed once closed, and
                // the lookup counts as failed.
                frmErrores frmError = new frmErrores(ex);
                frmError.BringToFront();
                frmError.ShowDialog(this);
                frmError.Dispose();
                return false;
            }
            finally
            {
                // The finally block runs on every path, including the early returns above.
                dtbConsulta.Dispose();
                drFila = null;
                dtbReferencia.Dispose();
            }
        }

        /// <summary>
        /// Deletes the focused component row when the Delete key is pressed over the grid view.
        /// </summary>
        private void vwComponentes_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Delete)
                {
                    DataRow drFila;
                    DataTable dtbComp = new DataTable();
                    // Commits the focused row's pending edits before the row is read, so the
                    // confirmation text shows its current componente.
                    vwComponentes.UpdateCurrentRow();

                    drFila = vwComponentes.GetDataRow(vwComponentes.FocusedRowHandle);
                    if (drFila == null) return;

                    // Answering No leaves the table untouched.
                    if (MessageBox.Show(string.Format("¿Esta seguro de eliminar el registro {0} ?", drFila["componente"].ToString()), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;

                    // The grid's data source is expected to be a DataTable. Any other source makes
                    // dtbComp null, and Remove then throws into the catch.
                    dtbComp = grdComponentes.DataSource as DataTable;

                    dtbComp.Rows.Remove(drFila);
                    // AcceptChanges commits every pending change in the table, not only this
                    // removal, so added and modified rows also become Unchanged.
                    dtbComp.AcceptChanges();
                    dtbComp.Dispose();
                    drFila = null;
                }
            }
            catch (Exception ex)
            {
                frmErrores frmError = new frmErrores(ex);
                frmError.BringToFront();
                frmError.ShowDialog(this);
                frmError.Dispose();
            }
        }

        /// <summary>
        /// Reads the focused row rather than e.Row. Setting e.Valid to false keeps the grid from
        /// accepting the row until a code is present.
        /// </summary>
        private void vwComponentes_ValidateRow(object sender, DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs e)
        {
            DataRow drFila;

            try
            {
                drFila = vwComponentes.GetDataRow(vwComponentes.FocusedRowHandle);
                if (drFila == null) return;

                if (drFila["idcomponente"].ToString() == "")
                {
                    e.Valid = false;
                    return;
                }

                // DBNull converts to "" here, so a missing quantity becomes 1. A zero such as "0"
                // or "0.00" also becomes 1. Negative and fractional quantities pass unchanged.
                if (drFila["cantidad"].ToString() == "") drFila["cantidad"] = 1;
                if (decimal.Parse(drFila["cantidad"].ToString()) == 0) drFila["cantidad"] = 1;

                vwComponentes.UpdateCurrentRow();
            }
            catch (Exception ex)
            {
                frmErrores frmError = new frmErrores(ex);
                frmError.BringToFront();
                frmError.ShowDialog(this);
                frmError.Dispose();
            }
            finally
            {
                drFila = null;
            }
        }

        /// <summary>
        /// Validates range 1 (desde1..hasta1) against ranges 2 to 4. Each editor's EditValue is
        /// parsed as int on every check, so an empty or non-integer value in any of the eight boxes
        /// is reported in the error form. Any failure resets hasta1 to 0 and
        /// returns focus to it.
        /// </summary>
        private void txtHasta1_Validated(object sender, EventArgs e)
        {
            try
            {
            // A range with both ends at 0 counts as unused and skips every check. If desde1 is 0
            // but hasta1 is not, the checks go on.
            if (int.Parse(txtDesde1.EditValue.ToString()) == 0)
                if (int.Parse(txtHasta1.EditValue.ToString()) == 0) return;
            // The end must be strictly greater than the start. For example, 5..5 and 5..3 are both
            // rejected.
            if (!(int.Parse(txtHasta1.EditValue.ToString()) > (int.Parse(txtDesde1.EditValue.ToString()))))
            {
                MessageBox.Show("La cantidad hasta1 no puede ser menor ala cantidad desde1, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtHasta1.EditValue = 0;
                txtHasta1.Focus();
            }
            else if (int.Parse(txtHasta1.EditValue.ToString()) >= int.Parse(txtDesde2.EditValue.ToString()) && !(int.Parse(txtHasta1.EditValue.ToString()) > int.Parse(txtHasta2.EditValue.ToString())))
            {
                // Reached when hasta1 lies inside desde2..hasta2, ends included. With range 2 =
                // 10..20, hasta1 = 15 or 20 fails and 25 passes. An unused range 2 (0..0) can only
                // catch hasta1 = 0, which the strict check above already rules out whenever desde1
                // is 0 or more.
                MessageBox.Show("La cantidad hasta1 no puede estar entre la cantidad desde2 y hasta2 , por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtHasta1.EditValue = 0;
                txtHasta1.Focus();
            }
            else if (int.Parse(txtHasta1.EditValue.ToString()) >= int.Parse(txtDesde3.EditValue.ToString()) && !(int.Parse(txtHasta1.EditValue.ToString()) > int.Parse(txtHasta3.EditValue.ToString())))
            {
                // The overlap tests run in the order 2, 3, 4 and stop at the first hit, so only
                // one warning appears.
                MessageBox.Show("La cantidad hasta1 no puede estar entre la cantidad desde3 y hasta3 , por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtHasta1.EditValue = 0;
                txtHasta1.Focus();
            }
            else if (int.Parse(txtHasta1.EditValue.ToString()) >= int.Parse(txtDesde4.EditValue.ToString()) && !(int.Parse(txtHasta1.EditValue.ToString()) > int.Parse(txtHasta4.EditValue.ToString())))
            {
                MessageBox.Show("La cantidad hasta1 no puede estar entre la cantidad desde4 y hasta4 , por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtHasta1.EditValue = 0;
                txtHasta1.Focus();
            }
            else
            {
                // Execution reaches here only with hasta1 > desde1. When desde1 is 0, any positive
                // hasta1 fails, so a used range must start above 0. For example, desde1 = 0 and
                // hasta1 = 5 triggers this warning.
                if (int.Parse(txtHasta1.EditValue.ToString()) > 0)
                {
                    if (int.Parse(txtDesde1.EditValue.ToString()) == 0)
                    {
                        MessageBox.Show("La cantidad hasta1 no puede ser mayor que desde1 cuando este sea igual a cero, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtHasta1.EditValue = 0;
                        txtHasta1.Focus();
                        return;
                    }
                }


                // Only the first of ranges 2, 3, 4 whose start is above desde1 is compared, and
                // hasta1 must end before that range's end. For example, with desde1 = 1, hasta1 =
                // 25 and range 2 = 10..20, the overlap test passes but 25 < 20 is false, so this
                // warning fires. An unused range 2 (desde2 = 0) is never chosen when desde1 ≥ 0,
                // and the check moves on to range 3.
                if (int.Parse(txtDesde1.EditValue.ToString()) < int.Parse(txtDesde2.EditValue.ToString()))
                {
                    if (!(int.Parse(txtHasta1.EditValue.ToString()) < int.Parse(txtHasta2.EditValue.ToString())))
                    {

                        MessageBox.Show("La cantidad hasta1 no puede ser mayor que hasta2 cuando desde1 es menor que desde2, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtHasta1.EditValue = 0;
                        txtHasta1.Focus();
                    }
                }
                else
                {
                    // Range 3 is compared only when desde1 is not below desde2.
                    if (int.Parse(txtDesde1.EditValue.ToString()) < int.Parse(txtDesde3.EditValue.ToString()))
                    {
                        if (!(int.Parse(txtHasta1.EditValue.ToString()) < int.Parse(txtHasta3.EditValue.ToString())))
                        {

                            MessageBox.Show("La cantidad hasta1 no puede ser mayor que hasta3 cuando desde1 es menor que desde3, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            txtHasta1.EditValue = 0;
                            txtHasta1.Focus();
                        }
                    }
                    else
                    {

                        // Range 4 is compared only when desde1 is below neither desde2 nor desde3.
                        // If it is not below desde4 either, no nesting check applies.
                        if (int.Parse(txtDesde1.EditValue.ToString()) < int.Parse(txtDesde4.EditValue.ToString()))
                        {
                            if (!(int.Parse(txtHasta1.EditValue.ToString()) < int.Parse(txtHasta4.EditValue.ToString())))
                            {

                                MessageBox.Show("La cantidad hasta1 no puede ser mayor que hasta4 cuando desde1 es menor que desde4, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                txtHasta1.EditValue = 0;
                                txtHasta1.Focus();
                            }
                        }
                    }


                }
            }
            }
            catch (Exception ex)
            {
                // An empty or non-integer value in any of the eight editors lands here. hasta1
                // keeps its value and focus is not moved.
                frmErrores frmError = new frmErrores(ex);
                frmError.BringToFront();
                frmError.ShowDialog(this);
                frmError.Dispose();
            }
        }

        /// <summary>
        /// Applies to range 2 the same rules txtHasta1_Validated applies to range 1. The overlap
        /// tests run against ranges 1, 3, 4, and the nesting step picks the first of ranges 1, 3, 4
        /// whose start exceeds desde2.
        /// </summary>
        private void txtHasta2_Validated(object sender, EventArgs e)
        {
            // When HayCantidadInvalida returns true, the handler stops before parsing any editor.
            if (HayCantidadInvalida())
                return;
            // Both ends at 0 mark range 2 as unused.
            if (int.Parse(txtDesde2.EditValue.ToString()) == 0)
                if (int.Parse(txtHasta2.EditValue.ToString()) == 0) return;
            // hasta2 must be strictly greater than desde2.
            if (!(int.Parse(txtHasta2.EditValue.ToString()) > (int.Parse(txtDesde2.EditValue.ToString()))))
            {
                MessageBox.Show("La cantidad hasta1 no puede ser menor ala cantidad desde1, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtHasta2.EditValue = 0;
                txtHasta2.Focus();
            }
            else if (int.Parse(txtHasta2.EditValue.ToString()) >= int.Parse(txtDesde1.EditValue.ToString()) && !(int.Parse(txtHasta2.EditValue.ToString()) > int.Parse(txtHasta1.EditValue.ToString())))
            {
                // hasta2 inside desde1..hasta1, ends included. For example, with range 1 = 1..9,
                // hasta2 = 9 fails and hasta2 = 10 passes.
                MessageBox.Show("La cantidad hasta2 no puede estar entre la cantidad desde1 y hasta1 , por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtHasta2.EditValue = 0;
                txtHasta2.Focus();
            }
            else if (int.Parse(txtHasta2.EditValue.ToString()) >= int.Parse(txtDesde3.EditValue.ToString()) && !(int.Parse(txtHasta2.EditValue.ToString()) > int.Parse(txtHasta3.EditValue.ToString())))
            {
                MessageBox.Show("La cantidad hasta2 no puede estar entre la cantidad desde3 y hasta3 , por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtHasta2.EditValue = 0;
                txtHasta2.Focus();
            }
            else if (int.Parse(txtHasta2.EditValue.ToString()) >= int.Parse(txtDesde4.EditValue.ToString()) && !(int.Parse(txtHasta2.EditValue.ToString()) > int.Parse(txtHasta4.EditValue.ToString())))
            {
                MessageBox.Show("La cantidad hasta2 no puede estar entre la cantidad desde4 y hasta4 , por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtHasta2.EditValue = 0;
                txtHasta2.Focus();
            }
            else
            {

                if (int.Parse(txtHasta2.EditValue.ToString()) > 0)
                {
                    // After the strict check, a zero desde2 with any positive hasta2 is rejected
                    // here.
                    if (int.Parse(txtDesde2.EditValue.ToString()) == 0)
                    {
                        MessageBox.Show("La cantidad hasta2 no puede ser mayor que desde2 cuando este sea igual a cero, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtHasta2.EditValue = 0;
                        txtHasta2.Focus();
                        return;
                    }
                }


                // If range 2 starts below range 1, it must also end below hasta1. For example,
                // with range 1 = 10..20, range 2 = 1..25 fails here.
                if (int.Parse(txtDesde2.EditValue.ToString()) < int.Parse(txtDesde1.EditValue.ToString()))
                {
                    if (!(int.Parse(txtHasta2.EditValue.ToString()) < int.Parse(txtHasta1.EditValue.ToString())))
                    {

                        MessageBox.Show("La cantidad hasta2 no puede ser mayor que hasta1 cuando desde1 es menor que desde2, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtHasta2.EditValue = 0;
                        txtHasta2.Focus();
                    }
                }
                else
                {
                    // Range 3 is compared only when desde2 is not below desde1.
                    if (int.Parse(txtDesde2.EditValue.ToString()) < int.Parse(txtDesde3.EditValue.ToString()))
                    {
                        if (!(int.Parse(txtHasta2.EditValue.ToString()) < int.Parse(txtHasta3.EditValue.ToString())))
                        {

                            MessageBox.Show("La cantidad hasta2 no puede ser mayor que hasta3 cuando desde1 es menor que desde3, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            txtHasta2.EditValue = 0;
                            txtHasta2.Focus();
                        }
                    }
                    else
                    {

                        // Range 4 is the last candidate. With no later start, no nesting check
                        // applies.
                        if (int.Parse(txtDesde2.EditValue.ToString()) < int.Parse(txtDesde4.EditValue.ToString()))
                        {
                            if (!(int.Parse(txtHasta2.EditValue.ToString()) < int.Parse(txtHasta4.EditValue.ToString())))
                            {

                                MessageBox.Show("La cantidad hasta2 no puede ser mayor que hasta4 cuando desde1 es menor que desde4, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                txtHasta2.EditValue = 0;
                                txtHasta2.Focus();
                            }
                        }
                    }

                }



            }
        }

        /// <summary>
        /// Applies to range 3 the same rules as the other handlers. The overlap tests run against
        /// ranges 1, 2, 4 in that order, while the nesting step tries range 2 first, then range 1,
        /// then range 4.
        /// </summary>
        private void txtHasta3_Validated(object sender, EventArgs e)
        {
            // When HayCantidadInvalida returns true, nothing is parsed or changed.
            if (HayCantidadInvalida())
                return;
            // Both ends at 0 mark range 3 as unused.
            if (int.Parse(txtDesde3.EditValue.ToString()) == 0)
                if (int.Parse(txtHasta3.EditValue.ToString()) == 0) return;
            // hasta3 must be strictly greater than desde3. For example, 7..7 fails.
            if (!(int.Parse(txtHasta3.EditValue.ToString()) > (int.Parse(txtDesde3.EditValue.ToString()))))
            {
                MessageBox.Show("La cantidad hasta3 no puede ser menor ala cantidad desde3, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtHasta3.EditValue = 0;
                txtHasta3.Focus();
            }
            else if (int.Parse(txtHasta3.EditValue.ToString()) >= int.Parse(txtDesde1.EditValue.ToString()) && !(int.Parse(txtHasta3.EditValue.ToString()) > int.Parse(txtHasta1.EditValue.ToString())))
            {
                // hasta3 inside desde1..hasta1, ends included, is rejected. The next two branches
                // do the same for ranges 2 and 4.
                MessageBox.Show("La cantidad hasta3 no puede estar entre la cantidad desde1 y hasta1 , por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtHasta3.EditValue = 0;
                txtHasta3.Focus();
            }
            else if (int.Parse(txtHasta3.EditValue.ToString()) >= int.Parse(txtDesde2.EditValue.ToString()) && !(int.Parse(txtHasta3.EditValue.ToString()) > int.Parse(txtHasta2.EditValue.ToString())))
            {
                MessageBox.Show("La cantidad hasta3 no puede estar entre la cantidad desde2 y hasta2 , por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtHasta3.EditValue = 0;
                txtHasta3.Focus();
            }
            else if (int.Parse(txtHasta3.EditValue.ToString()) >= int.Parse(txtDesde4.EditValue.ToString()) && !(int.Parse(txtHasta3.EditValue.ToString()) > int.Parse(txtHasta4.EditValue.ToString())))
            {
                MessageBox.Show("La cantidad hasta3 no puede estar entre la cantidad desde4 y hasta4 , por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtHasta3.EditValue = 0;
                txtHasta3.Focus();
            }
            else
            {

                if (int.Parse(txtHasta3.EditValue.ToString()) > 0)
                {
                    // A zero desde3 with a positive hasta3 is rejected.
                    if (int.Parse(txtDesde3.EditValue.ToString()) == 0)
                    {
                        MessageBox.Show("La cantidad hasta3 no puede ser mayor que desde3 cuando este sea igual a cero, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtHasta3.EditValue = 0;
                        txtHasta3.Focus();
                        return;
                    }
                }


                // If range 3 starts below range 2, it must also end below hasta2. For example,
                // with range 2 = 10..20, range 3 = 5..30 fails.
                if (int.Parse(txtDesde3.EditValue.ToString()) < int.Parse(txtDesde2.EditValue.ToString()))
                {
                    if (!(int.Parse(txtHasta3.EditValue.ToString()) < int.Parse(txtHasta2.EditValue.ToString())))
                    {

                        MessageBox.Show("La cantidad hasta3 no puede ser mayor que hasta2 cuando desde1 es menor que desde2, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtHasta3.EditValue = 0;
                        txtHasta3.Focus();
                    }
                }
                else
                {
                    // Range 1 is tried only when desde3 is not below desde2.
                    if (int.Parse(txtDesde3.EditValue.ToString()) < int.Parse(txtDesde1.EditValue.ToString()))
                    {
                        if (!(int.Parse(txtHasta3.EditValue.ToString()) < int.Parse(txtHasta1.EditValue.ToString())))
                        {

                            MessageBox.Show("La cantidad hasta3 no puede ser mayor que hasta1 cuando desde1 es menor que desde1, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            txtHasta3.EditValue = 0;
                            txtHasta3.Focus();
                        }
                    }
                    else
                    {

                        // Range 4 is the last candidate. With no later start, the handler ends
                        // without a nesting check.
                        if (int.Parse(txtDesde3.EditValue.ToString()) < int.Parse(txtDesde4.EditValue.ToString()))
                        {
                            if (!(int.Parse(txtHasta3.EditValue.ToString()) < int.Parse(txtHasta4.EditValue.ToString())))
                            {

                                MessageBox.Show("La cantidad hasta3 no puede ser mayor que hasta4 cuando desde1 es menor que desde4, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                txtHasta3.EditValue = 0;
                                txtHasta3.Focus();
                            }
                        }
                    }

                }



            }
        }
        #endregion

    }
}
