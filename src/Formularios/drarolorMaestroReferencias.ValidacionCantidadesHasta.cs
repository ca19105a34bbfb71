/*
 * Validates a component grid row and the upper bounds of four desde/hasta quantity ranges on the
 * form. vwComponentes_ValidateRow requires a component id on the focused row and turns an empty or
 * zero quantity into 1 before committing the row. Each txtHastaN_Validated handler runs when its
 * editor loses focus. It reads all eight range editors as integers and rejects a hasta value that
 * is not above its own desde, that lands inside another range, or that would enclose the next
 * range starting after it. A rejected value is shown in a warning, reset to 0, and focus goes back
 * to the editor.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using DevExpress.Data.Filtering;
using SELRAZO;
using SELRAZO.Clases;
using System.Runtime.Serialization.Json;
using Newtonsoft.Json;
using System.Net.Http;
using System.ServiceModel;
using System.Web.Services.Protocols;
using System.Media;

namespace SELRAZO.Formularios
{
    public partial class drarolorMaestroReferencias : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Reads the row through the focused row handle rather than from the event arguments, so it
        /// checks whichever row the grid has focused when validation fires.
        /// </summary>
        private void vwComponentes_ValidateRow(object sender, DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs e)
        {
            DataRow row = null;
            try
            {
                row = vwComponentes.GetDataRow(vwComponentes.FocusedRowHandle);
                // With no focused data row there is nothing to check, and e.Valid keeps whatever
                // value the grid passed in.
                if (row == null) return;

                // A DBNull cell also gives an empty string from ToString, so a new row with no
                // component chosen fails here. Setting e.Valid to false keeps the grid from
                // committing the row.
                if (row["idcomponente"].ToString() == "")
                {
                    e.Valid = false;
                    return;
                }

                // An empty quantity is set to 1 first so that the decimal.Parse on the next line
                // gets a number. Only an exact zero is replaced, so a negative quantity is left as
                // entered.
                if (row["cantidad"].ToString() == "") row["cantidad"] = 1;
                if (decimal.Parse(row["cantidad"].ToString()) == 0) row["cantidad"] = 1;

                // Pushes the defaulted quantity into the underlying DataRow so that the value 1 is
                // committed with the row.
                vwComponentes.UpdateCurrentRow();
            }
            catch (Exception Exc)
            {
                // Any exception in the checks above is shown in a modal frmErrores dialog. e.Valid
                // is left unchanged here, so the row is not blocked by the exception itself.
                frmErrores Frm = new frmErrores(Exc);
                Frm.BringToFront();
                Frm.ShowDialog(this);
                Frm.Dispose();
            }
            finally
            {
                row = null;
            }
        }
        /// <summary>
        /// Every int.Parse here expects each desde and hasta editor to hold an integer. A null or
        /// non-numeric value throws out of the handler, because this handler has no catch. The
        /// checks run in order, and the first failure returns.
        /// </summary>
        private void txtHasta1_Validated(object sender, EventArgs e)
        {
            // Both values at 0 means range 1 is unused, so no check applies. With desde1 at 0 and
            // hasta1 nonzero, the later steps still run.
            if (int.Parse(txtDesde1.EditValue.ToString()) == 0)
                if (int.Parse(txtHasta1.EditValue.ToString()) == 0) return;
            // Hasta must be strictly greater than desde. For example, desde1=10 and hasta1=10 is
            // rejected, and so is desde1=5 with hasta1=0. After a reset to 0, this check rejects
            // the field again on its next validation until a larger value is typed.
            if (int.Parse(txtHasta1.EditValue.ToString()) <= int.Parse(txtDesde1.EditValue.ToString()))
            {
                MessageBox.Show("La cantidad hasta1 no puede ser menor ala cantidad desde1, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // The same three steps close every rejection: clear the editor to 0, return focus
                // to it, and stop so that no later check reports a second message.
                txtHasta1.EditValue = 0;
                txtHasta1.Focus();
                return;
            }
            // Inclusive overlap test against range 2. For example, desde2=10 and hasta2=15 reject
            // any hasta1 from 10 to 15. An unused range 2 (0 to 0) can only catch a hasta1 of 0.
            if (int.Parse(txtHasta1.EditValue.ToString()) >= int.Parse(txtDesde2.EditValue.ToString()) && int.Parse(txtHasta1.EditValue.ToString()) <= int.Parse(txtHasta2.EditValue.ToString()))
            {
                MessageBox.Show("La cantidad hasta1 no puede estar entre la cantidad desde2 y hasta2 , por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtHasta1.EditValue = 0;
                txtHasta1.Focus();
                return;
            }
            // Same inclusive overlap test, against range 3.
            if (int.Parse(txtHasta1.EditValue.ToString()) >= int.Parse(txtDesde3.EditValue.ToString()) && int.Parse(txtHasta1.EditValue.ToString()) <= int.Parse(txtHasta3.EditValue.ToString()))
            {
                MessageBox.Show("La cantidad hasta1 no puede estar entre la cantidad desde3 y hasta3 , por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtHasta1.EditValue = 0;
                txtHasta1.Focus();
                return;
            }
            // Same inclusive overlap test, against range 4.
            if (int.Parse(txtHasta1.EditValue.ToString()) >= int.Parse(txtDesde4.EditValue.ToString()) && int.Parse(txtHasta1.EditValue.ToString()) <= int.Parse(txtHasta4.EditValue.ToString()))
            {
                MessageBox.Show("La cantidad hasta1 no puede estar entre la cantidad desde4 y hasta4 , por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtHasta1.EditValue = 0;
                txtHasta1.Focus();
                return;
            }
            // Reached with desde1=0 only when hasta1 is above 0 (for example 0 to 5), which passes
            // the ordering check above. This step rejects it, so a used range must start above
            // zero.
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
            // Only the first of ranges 2, 3, 4 whose desde is greater than desde1 is compared, and
            // hasta1 must stay below that range's hasta. For example, desde1=1, hasta1=20,
            // desde2=10, hasta2=15 passes the overlap test at 62 (20 > 15) but fails here, because
            // range 1 would contain range 2.
            if (int.Parse(txtDesde1.EditValue.ToString()) < int.Parse(txtDesde2.EditValue.ToString()))
            {
                if (int.Parse(txtHasta1.EditValue.ToString()) >= int.Parse(txtHasta2.EditValue.ToString()))
                {
                    MessageBox.Show("La cantidad hasta1 no puede ser mayor que hasta2 cuando desde1 es menor que desde2, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtHasta1.EditValue = 0;
                    txtHasta1.Focus();
                    return;
                }
            }
            else
            {
                // Reached when desde1 is not below desde2, which includes an unused range 2 with
                // desde2=0. Range 3 is then the one compared.
                if (int.Parse(txtDesde1.EditValue.ToString()) < int.Parse(txtDesde3.EditValue.ToString()))
                {
                    if (int.Parse(txtHasta1.EditValue.ToString()) >= int.Parse(txtHasta3.EditValue.ToString()))
                    {
                        MessageBox.Show("La cantidad hasta1 no puede ser mayor que hasta3 cuando desde1 es menor que desde3, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtHasta1.EditValue = 0;
                        txtHasta1.Focus();
                        return;
                    }
                }
                else
                {
                    // Last fallback. If desde1 is not below desde4 either, no enclosure check is
                    // made.
                    if (int.Parse(txtDesde1.EditValue.ToString()) < int.Parse(txtDesde4.EditValue.ToString()))
                    {
                        if (int.Parse(txtHasta1.EditValue.ToString()) >= int.Parse(txtHasta4.EditValue.ToString()))
                        {
                            MessageBox.Show("La cantidad hasta1 no puede ser mayor que hasta4 cuando desde1 es menor que desde4, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            txtHasta1.EditValue = 0;
                            txtHasta1.Focus();
                            return;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Mirror of txtHasta1_Validated for range 2. It tests overlap against ranges 1, 3 and 4,
        /// and the enclosure check tries ranges 1, 3, 4 in that order. The warning texts in this
        /// handler name hasta1/desde1 even though they report on range 2.
        /// </summary>
        private void txtHasta2_Validated(object sender, EventArgs e)
        {
            // Range 2 left at 0 to 0 counts as unused and is accepted without further checks.
            if (int.Parse(txtDesde2.EditValue.ToString()) == 0)
                if (int.Parse(txtHasta2.EditValue.ToString()) == 0) return;
            // Strictly increasing, as for range 1. For example, desde2=20 with hasta2=20 is
            // cleared.
            if (int.Parse(txtHasta2.EditValue.ToString()) <= int.Parse(txtDesde2.EditValue.ToString()))
            {
                MessageBox.Show("La cantidad hasta1 no puede ser menor ala cantidad desde1, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtHasta2.EditValue = 0;
                txtHasta2.Focus();
                return;
            }
            // Inclusive overlap with range 1. For example, desde1=1 and hasta1=9 reject hasta2
            // values 1 through 9.
            if (int.Parse(txtHasta2.EditValue.ToString()) >= int.Parse(txtDesde1.EditValue.ToString()) && int.Parse(txtHasta2.EditValue.ToString()) <= int.Parse(txtHasta1.EditValue.ToString()))
            {
                MessageBox.Show("La cantidad hasta2 no puede estar entre la cantidad desde1 y hasta1 , por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtHasta2.EditValue = 0;
                txtHasta2.Focus();
                return;
            }
            // Inclusive overlap with range 3.
            if (int.Parse(txtHasta2.EditValue.ToString()) >= int.Parse(txtDesde3.EditValue.ToString()) && int.Parse(txtHasta2.EditValue.ToString()) <= int.Parse(txtHasta3.EditValue.ToString()))
            {
                MessageBox.Show("La cantidad hasta2 no puede estar entre la cantidad desde3 y hasta3 , por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtHasta2.EditValue = 0;
                txtHasta2.Focus();
                return;
            }
            // Inclusive overlap with range 4.
            if (int.Parse(txtHasta2.EditValue.ToString()) >= int.Parse(txtDesde4.EditValue.ToString()) && int.Parse(txtHasta2.EditValue.ToString()) <= int.Parse(txtHasta4.EditValue.ToString()))
            {
                MessageBox.Show("La cantidad hasta2 no puede estar entre la cantidad desde4 y hasta4 , por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtHasta2.EditValue = 0;
                txtHasta2.Focus();
                return;
            }
            // A nonzero upper bound with desde2 at 0 is rejected, so range 2 cannot start at zero.
            if (int.Parse(txtHasta2.EditValue.ToString()) > 0)
            {
                if (int.Parse(txtDesde2.EditValue.ToString()) == 0)
                {
                    MessageBox.Show("La cantidad hasta2 no puede ser mayor que desde2 cuando este sea igual a cero, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtHasta2.EditValue = 0;
                    txtHasta2.Focus();
                    return;
                }
            }
            // The enclosure check looks at range 1 first. For example, desde2=1, hasta2=30,
            // desde1=5, hasta1=10 is rejected, because 30 >= 10.
            if (int.Parse(txtDesde2.EditValue.ToString()) < int.Parse(txtDesde1.EditValue.ToString()))
            {
                if (int.Parse(txtHasta2.EditValue.ToString()) >= int.Parse(txtHasta1.EditValue.ToString()))
                {
                    MessageBox.Show("La cantidad hasta2 no puede ser mayor que hasta1 cuando desde1 es menor que desde2, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtHasta2.EditValue = 0;
                    txtHasta2.Focus();
                    return;
                }
            }
            else
            {
                // Range 3 is compared only when desde2 is not below desde1.
                if (int.Parse(txtDesde2.EditValue.ToString()) < int.Parse(txtDesde3.EditValue.ToString()))
                {
                    if (int.Parse(txtHasta2.EditValue.ToString()) >= int.Parse(txtHasta3.EditValue.ToString()))
                    {
                        MessageBox.Show("La cantidad hasta2 no puede ser mayor que hasta3 cuando desde1 es menor que desde3, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtHasta2.EditValue = 0;
                        txtHasta2.Focus();
                        return;
                    }
                }
                else
                {
                    // Range 4 is compared only when neither range 1 nor range 3 starts after
                    // desde2.
                    if (int.Parse(txtDesde2.EditValue.ToString()) < int.Parse(txtDesde4.EditValue.ToString()))
                    {
                        if (int.Parse(txtHasta2.EditValue.ToString()) >= int.Parse(txtHasta4.EditValue.ToString()))
                        {
                            MessageBox.Show("La cantidad hasta2 no puede ser mayor que hasta4 cuando desde1 es menor que desde4, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            txtHasta2.EditValue = 0;
                            txtHasta2.Focus();
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Mirror handler for range 3. It tests overlap against ranges 1, 2 and 4, and the
        /// enclosure check tries ranges 2, 1, 4 in that order rather than in numeric order.
        /// </summary>
        private void txtHasta3_Validated(object sender, EventArgs e)
        {
            // Range 3 at 0 to 0 is treated as unused and skips every check.
            if (int.Parse(txtDesde3.EditValue.ToString()) == 0)
                if (int.Parse(txtHasta3.EditValue.ToString()) == 0) return;
            // Requires hasta3 to be strictly above desde3. A reset value of 0 fails this again
            // whenever desde3 is positive.
            if (int.Parse(txtHasta3.EditValue.ToString()) <= int.Parse(txtDesde3.EditValue.ToString()))
            {
                MessageBox.Show("La cantidad hasta3 no puede ser menor ala cantidad desde3, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtHasta3.EditValue = 0;
                txtHasta3.Focus();
                return;
            }
            // Inclusive overlap with range 1.
            if (int.Parse(txtHasta3.EditValue.ToString()) >= int.Parse(txtDesde1.EditValue.ToString()) && int.Parse(txtHasta3.EditValue.ToString()) <= int.Parse(txtHasta1.EditValue.ToString()))
            {
                MessageBox.Show("La cantidad hasta3 no puede estar entre la cantidad desde1 y hasta1 , por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtHasta3.EditValue = 0;
                txtHasta3.Focus();
                return;
            }
            // Inclusive overlap with range 2.
            if (int.Parse(txtHasta3.EditValue.ToString()) >= int.Parse(txtDesde2.EditValue.ToString()) && int.Parse(txtHasta3.EditValue.ToString()) <= int.Parse(txtHasta2.EditValue.ToString()))
            {
                MessageBox.Show("La cantidad hasta3 no puede estar entre la cantidad desde2 y hasta2 , por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtHasta3.EditValue = 0;
                txtHasta3.Focus();
                return;
            }
            // Inclusive overlap with range 4.
            if (int.Parse(txtHasta3.EditValue.ToString()) >= int.Parse(txtDesde4.EditValue.ToString()) && int.Parse(txtHasta3.EditValue.ToString()) <= int.Parse(txtHasta4.EditValue.ToString()))
            {
                MessageBox.Show("La cantidad hasta3 no puede estar entre la cantidad desde4 y hasta4 , por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtHasta3.EditValue = 0;
                txtHasta3.Focus();
                return;
            }
            // Blocks a used range 3 that starts at 0, for example desde3=0 with hasta3=8.
            if (int.Parse(txtHasta3.EditValue.ToString()) > 0)
            {
                if (int.Parse(txtDesde3.EditValue.ToString()) == 0)
                {
                    MessageBox.Show("La cantidad hasta3 no puede ser mayor que desde3 cuando este sea igual a cero, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtHasta3.EditValue = 0;
                    txtHasta3.Focus();
                    return;
                }
            }
            // The enclosure check starts with range 2. If desde2 is greater than desde3, hasta3
            // must be below hasta2.
            if (int.Parse(txtDesde3.EditValue.ToString()) < int.Parse(txtDesde2.EditValue.ToString()))
            {
                if (int.Parse(txtHasta3.EditValue.ToString()) >= int.Parse(txtHasta2.EditValue.ToString()))
                {
                    MessageBox.Show("La cantidad hasta3 no puede ser mayor que hasta2 cuando desde1 es menor que desde2, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtHasta3.EditValue = 0;
                    txtHasta3.Focus();
                    return;
                }
            }
            else
            {
                // Falls back to range 1 when range 2 does not start after range 3.
                if (int.Parse(txtDesde3.EditValue.ToString()) < int.Parse(txtDesde1.EditValue.ToString()))
                {
                    if (int.Parse(txtHasta3.EditValue.ToString()) >= int.Parse(txtHasta1.EditValue.ToString()))
                    {
                        MessageBox.Show("La cantidad hasta3 no puede ser mayor que hasta1 cuando desde1 es menor que desde1, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtHasta3.EditValue = 0;
                        txtHasta3.Focus();
                        return;
                    }
                }
                else
                {
                    // Range 4 is the final candidate. When no range starts after desde3, hasta3
                    // gets no enclosure limit.
                    if (int.Parse(txtDesde3.EditValue.ToString()) < int.Parse(txtDesde4.EditValue.ToString()))
                    {
                        if (int.Parse(txtHasta3.EditValue.ToString()) >= int.Parse(txtHasta4.EditValue.ToString()))
                        {
                            MessageBox.Show("La cantidad hasta3 no puede ser mayor que hasta4 cuando desde1 es menor que desde4, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            txtHasta3.EditValue = 0;
                            txtHasta3.Focus();
                            return;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Mirror handler for range 4. It tests overlap against ranges 1, 2 and 3, and the
        /// enclosure check tries ranges 2, 3, 1 in that order.
        /// </summary>
        private void txtHasta4_Validated(object sender, EventArgs e)
        {
            // Range 4 at 0 to 0 is unused and accepted as is.
            if (int.Parse(txtDesde4.EditValue.ToString()) == 0)
                if (int.Parse(txtHasta4.EditValue.ToString()) == 0) return;
            // Requires hasta4 to be strictly above desde4. For example, desde4=40 with hasta4=35
            // is cleared to 0.
            if (int.Parse(txtHasta4.EditValue.ToString()) <= int.Parse(txtDesde4.EditValue.ToString()))
            {
                MessageBox.Show("La cantidad hasta4 no puede ser menor ala cantidad desde4, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtHasta4.EditValue = 0;
                txtHasta4.Focus();
                return;
            }
            // Inclusive overlap with range 1.
            if (int.Parse(txtHasta4.EditValue.ToString()) >= int.Parse(txtDesde1.EditValue.ToString()) && int.Parse(txtHasta4.EditValue.ToString()) <= int.Parse(txtHasta1.EditValue.ToString()))
            {
                MessageBox.Show("La cantidad hasta4 no puede estar entre la cantidad desde1 y hasta1 , por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtHasta4.EditValue = 0;
                txtHasta4.Focus();
                return;
            }
            // Inclusive overlap with range 2.
            if (int.Parse(txtHasta4.EditValue.ToString()) >= int.Parse(txtDesde2.EditValue.ToString()) && int.Parse(txtHasta4.EditValue.ToString()) <= int.Parse(txtHasta2.EditValue.ToString()))
            {
                MessageBox.Show("La cantidad hasta4 no puede estar entre la cantidad desde2 y hasta2 , por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtHasta4.EditValue = 0;
                txtHasta4.Focus();
                return;
            }
            // Inclusive overlap with range 3.
            if (int.Parse(txtHasta4.EditValue.ToString()) >= int.Parse(txtDesde3.EditValue.ToString()) && int.Parse(txtHasta4.EditValue.ToString()) <= int.Parse(txtHasta3.EditValue.ToString()))
            {
                MessageBox.Show("La cantidad hasta4 no puede estar entre la cantidad desde3 y hasta3 , por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtHasta4.EditValue = 0;
                txtHasta4.Focus();
                return;
            }
            // A nonzero hasta4 with desde4 at 0 is rejected, matching the rule for the other three
            // ranges.
            if (int.Parse(txtHasta4.EditValue.ToString()) > 0)
            {
                if (int.Parse(txtDesde4.EditValue.ToString()) == 0)
                {
                    MessageBox.Show("La cantidad hasta4 no puede ser mayor que desde4 cuando este sea igual a cero, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtHasta4.EditValue = 0;
                    txtHasta4.Focus();
                    return;
                }
            }
            // The enclosure check tries range 2 first. For example, desde4=1, hasta4=50,
            // desde2=10, hasta2=20 is rejected, because 50 >= 20.
            if (int.Parse(txtDesde4.EditValue.ToString()) < int.Parse(txtDesde2.EditValue.ToString()))
            {
                if (int.Parse(txtHasta4.EditValue.ToString()) >= int.Parse(txtHasta2.EditValue.ToString()))
                {
                    MessageBox.Show("La cantidad hasta4 no puede ser mayor que hasta2 cuando desde1 es menor que desde2, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtHasta4.EditValue = 0;
                    txtHasta4.Focus();
                    return;
                }
            }
            else
            {
                // Range 3 is compared only when range 2 does not start after desde4.
                if (int.Parse(txtDesde4.EditValue.ToString()) < int.Parse(txtDesde3.EditValue.ToString()))
                {
                    if (int.Parse(txtHasta4.EditValue.ToString()) >= int.Parse(txtHasta3.EditValue.ToString()))
                    {
                        MessageBox.Show("La cantidad hasta4 no puede ser mayor que hasta3 cuando desde1 es menor que desde3, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtHasta4.EditValue = 0;
                        txtHasta4.Focus();
                        return;
                    }
                }
                else
                {
                    // Range 1 is checked last in this handler. If it also does not start after
                    // desde4, the value is kept.
                    if (int.Parse(txtDesde4.EditValue.ToString()) < int.Parse(txtDesde1.EditValue.ToString()))
                    {
                        if (int.Parse(txtHasta4.EditValue.ToString()) >= int.Parse(txtHasta1.EditValue.ToString()))
                        {
                            MessageBox.Show("La cantidad hasta4 no puede ser mayor que hasta1 cuando desde1 es menor que desde1, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            txtHasta4.EditValue = 0;
                            txtHasta4.Focus();
                            return;
                        }
                    }
                }
            }
        }
    }
}
