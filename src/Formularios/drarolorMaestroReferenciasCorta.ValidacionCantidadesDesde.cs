/*
 * Checks up to four quantity bands, each a from/to pair of editors, so that every value is a whole
 * number and no band overlaps another. Each Validated handler first calls HayCantidadInvalida,
 * which scans all eight editors; a bad value in any of them ends the handler after that editor has
 * been reset and focused. Otherwise the edited value is compared against the other three bands in
 * a fixed order, and only the first conflict is reported. On a conflict the handler shows a
 * warning, writes 0 into its own editor and focuses it again. The handlers share no state other
 * than the editors' EditValue.
 */
#region Using directives

using System;
using System.Windows.Forms;
using DevExpress.XtraBars;
#endregion
namespace SELRAZO.Formularios
{
    public partial class drarolorMaestroReferenciasCorta : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Warns about the first range field whose value is not a whole number, resets it to 0 and
        /// focuses it. Returns true when such a field was found.
        /// </summary>
        private bool HayCantidadInvalida()
        {
            // The array order sets which editor is reported when several are bad, from txtDesde1
            // first to txtHasta4 last. Only that one editor is reset per call, so any others stay
            // bad until a later validation reaches them.
            foreach (DevExpress.XtraEditors.BaseEdit campo in new DevExpress.XtraEditors.BaseEdit[] { txtDesde1, txtHasta1, txtDesde2, txtHasta2, txtDesde3, txtHasta3, txtDesde4, txtHasta4 })
            {
                int valor;
                // A null EditValue becomes an empty string through Convert.ToString and fails
                // TryParse, so an empty editor counts as invalid. With the default integer style,
                // surrounding spaces and a leading sign are accepted, so negative numbers pass.
                // Decimals, group separators and values outside the int range fail.
                if (int.TryParse(Convert.ToString(campo.EditValue), out valor))
                    continue;
                MessageBox.Show("La cantidad no puede estar vacia, por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                campo.EditValue = 0;
                campo.Focus();
                return true;
            }
            return false;
        }
        /// <summary>
        /// Each rule below ends with a reset and focus of txtHasta4. The order is: the upper bound
        /// against its own lower bound, then whether it falls inside band 1, 2 or 3, then the
        /// start-at-zero rule, then the enclosure rule.
        /// </summary>
        private void txtHasta4_Validated(object sender, EventArgs e)
        {
            if (HayCantidadInvalida())
                return;
            // A band whose bounds are both 0 counts as unused and is never checked. Both values go
            // through int.Parse on EditValue.ToString(); a null or non-numeric EditValue has
            // already been warned about and reset to 0 above. The same applies to every other
            // handler in this file.
            if (int.Parse(txtDesde4.EditValue.ToString()) == 0)
                if (int.Parse(txtHasta4.EditValue.ToString()) == 0)
                    return;
            // The upper bound must be strictly greater than the lower one. With Desde4 = 10, a
            // Hasta4 of 10 is rejected and 11 passes. A band of 0 and 0 returned earlier and never
            // reaches this check.
            if (!(int.Parse(txtHasta4.EditValue.ToString()) > int.Parse(txtDesde4.EditValue.ToString())))
            {
                MessageBox.Show("La cantidad hasta4 no puede ser menor ala cantidad desde4, por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtHasta4.EditValue = 0;
                txtHasta4.Focus();
                return;
            }
            // This check and the next two use the closed interval [Desde, Hasta] of the other
            // band. With Desde1 = 1 and Hasta1 = 10, a Hasta4 of 10 is rejected and 11 passes. An
            // unused band of 0 and 0 can only match a Hasta4 of 0.
            if (int.Parse(txtHasta4.EditValue.ToString()) >= int.Parse(txtDesde1.EditValue.ToString()) && !(int.Parse(txtHasta4.EditValue.ToString()) > int.Parse(txtHasta1.EditValue.ToString())))
            {
                MessageBox.Show("La cantidad hasta4 no puede estar entre la cantidad desde1 y hasta1 , por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtHasta4.EditValue = 0;
                txtHasta4.Focus();
                return;
            }
            if (int.Parse(txtHasta4.EditValue.ToString()) >= int.Parse(txtDesde2.EditValue.ToString()) && !(int.Parse(txtHasta4.EditValue.ToString()) > int.Parse(txtHasta2.EditValue.ToString())))
            {
                MessageBox.Show("La cantidad hasta4 no puede estar entre la cantidad desde2 y hasta2 , por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtHasta4.EditValue = 0;
                txtHasta4.Focus();
                return;
            }
            // This branch has no return of its own. Because the remaining rules sit in the else, a
            // band 3 conflict still skips them.
            if (int.Parse(txtHasta4.EditValue.ToString()) >= int.Parse(txtDesde3.EditValue.ToString()) && !(int.Parse(txtHasta4.EditValue.ToString()) > int.Parse(txtHasta3.EditValue.ToString())))
            {
                MessageBox.Show("La cantidad hasta4 no puede estar entre la cantidad desde3 y hasta3 , por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtHasta4.EditValue = 0;
                txtHasta4.Focus();
            }
            else
            {
                // Here Hasta4 > Desde4 already holds. So Desde4 = 0 with Hasta4 = 5 is rejected,
                // and band 4 can start at 0 only when it also ends at 0, which returned earlier.
                if (int.Parse(txtHasta4.EditValue.ToString()) > 0)
                {
                    if (int.Parse(txtDesde4.EditValue.ToString()) == 0)
                    {
                        MessageBox.Show("La cantidad hasta4 no puede ser mayor que desde4 cuando este sea igual a cero, por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        txtHasta4.EditValue = 0;
                        txtHasta4.Focus();
                        return;
                    }
                }
                // Enclosure rule: only the first of Desde2, Desde3 and Desde1, in that order, that
                // is greater than Desde4 is used, and Hasta4 must then be strictly below that
                // band's upper bound. Example: Desde2 = 20, Hasta2 = 30, Desde4 = 5, Hasta4 = 40
                // passes the inclusion checks because 40 > 30, but 5 < 20 and 40 is not below 30,
                // so Hasta4 is reset. Once a branch is chosen, the later bands are not compared,
                // even if the inner test passes.
                if (int.Parse(txtDesde4.EditValue.ToString()) < int.Parse(txtDesde2.EditValue.ToString()))
                {
                    if (!(int.Parse(txtHasta4.EditValue.ToString()) < int.Parse(txtHasta2.EditValue.ToString())))
                    {
                        MessageBox.Show("La cantidad hasta4 no puede ser mayor que hasta2 cuando desde1 es menor que desde2, por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        txtHasta4.EditValue = 0;
                        txtHasta4.Focus();
                    }
                }
                else if (int.Parse(txtDesde4.EditValue.ToString()) < int.Parse(txtDesde3.EditValue.ToString()))
                {
                    if (!(int.Parse(txtHasta4.EditValue.ToString()) < int.Parse(txtHasta3.EditValue.ToString())))
                    {
                        MessageBox.Show("La cantidad hasta4 no puede ser mayor que hasta3 cuando desde1 es menor que desde3, por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        txtHasta4.EditValue = 0;
                        txtHasta4.Focus();
                    }
                }
                else if (int.Parse(txtDesde4.EditValue.ToString()) < int.Parse(txtDesde1.EditValue.ToString()))
                {
                    if (!(int.Parse(txtHasta4.EditValue.ToString()) < int.Parse(txtHasta1.EditValue.ToString())))
                    {
                        MessageBox.Show("La cantidad hasta4 no puede ser mayor que hasta1 cuando desde1 es menor que desde1, por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        txtHasta4.EditValue = 0;
                        txtHasta4.Focus();
                    }
                }
            }
        }
        /// <summary>
        /// Runs two kinds of check in one else-if chain. First it tests whether Desde1 lies inside
        /// band 2, 3 or 4. Then it tests whether the start of band 2, 3 or 4 lies inside band 1.
        /// Every branch resets txtDesde1, even when the message names another band's start.
        /// </summary>
        private void txtDesde1_Validated(object sender, EventArgs e)
        {
            if (HayCantidadInvalida())
                return;
            if (int.Parse(txtDesde1.EditValue.ToString()) == 0)
                if (int.Parse(txtHasta1.EditValue.ToString()) == 0)
                    return;
            // The interval is closed, [Desde2, Hasta2]. With band 2 at 20 to 30, a Desde1 of 20 or
            // 30 is rejected and 31 passes. An unused band 2 of 0 and 0 matches a Desde1 of 0, so
            // Desde1 = 0 with Hasta1 = 10 is reset here.
            if (int.Parse(txtDesde1.EditValue.ToString()) >= int.Parse(txtDesde2.EditValue.ToString()) && !(int.Parse(txtDesde1.EditValue.ToString()) > int.Parse(txtHasta2.EditValue.ToString())))
            {
                MessageBox.Show("La cantidad desde1 no puede estar entre la cantidad desde2 y hasta2 , por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtDesde1.EditValue = 0;
                txtDesde1.Focus();
            }
            else if (int.Parse(txtDesde1.EditValue.ToString()) >= int.Parse(txtDesde3.EditValue.ToString()) && !(int.Parse(txtDesde1.EditValue.ToString()) > int.Parse(txtHasta3.EditValue.ToString())))
            {
                MessageBox.Show("La cantidad desde1 no puede estar entre la cantidad desde3 y hasta3 , por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtDesde1.EditValue = 0;
                txtDesde1.Focus();
            }
            else if (int.Parse(txtDesde1.EditValue.ToString()) >= int.Parse(txtDesde4.EditValue.ToString()) && !(int.Parse(txtDesde1.EditValue.ToString()) > int.Parse(txtHasta4.EditValue.ToString())))
            {
                MessageBox.Show("La cantidad desde1 no puede estar entre la cantidad desde4 y hasta4 , por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtDesde1.EditValue = 0;
                txtDesde1.Focus();
            }
            else if (int.Parse(txtDesde2.EditValue.ToString()) >= int.Parse(txtDesde1.EditValue.ToString()) && int.Parse(txtDesde2.EditValue.ToString()) < int.Parse(txtHasta1.EditValue.ToString()))
            {
                // Reached when Desde2 lies in the half-open interval [Desde1, Hasta1). This
                // catches band 1 starting below band 2 and running into it, which the earlier
                // checks miss. Example: Desde1 = 10, Hasta1 = 25, Desde2 = 20. With Hasta1 = 20
                // instead, a Desde2 of exactly 20 passes this test.
                MessageBox.Show("La cantidad desde2 no puede estar entre la cantidad desde1 y hasta1 , por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtDesde1.EditValue = 0;
                txtDesde1.Focus();
            }
            else if (int.Parse(txtDesde3.EditValue.ToString()) >= int.Parse(txtDesde1.EditValue.ToString()) && int.Parse(txtDesde3.EditValue.ToString()) < int.Parse(txtHasta1.EditValue.ToString()))
            {
                MessageBox.Show("La cantidad desde3 no puede estar entre la cantidad desde1 y hasta1 , por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtDesde1.EditValue = 0;
                txtDesde1.Focus();
            }
            else
            {
                // Inverted form of the same half-open test for Desde4. Returning here means every
                // check passed and no editor was changed.
                if (!(int.Parse(txtDesde4.EditValue.ToString()) >= int.Parse(txtDesde1.EditValue.ToString())) || !(int.Parse(txtDesde4.EditValue.ToString()) < int.Parse(txtHasta1.EditValue.ToString())))
                    return;
                MessageBox.Show("La cantidad desde4 no puede estar entre la cantidad desde1 y hasta1 , por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtDesde1.EditValue = 0;
                txtDesde1.Focus();
            }
        }
        /// <summary>
        /// Same structure as txtDesde1_Validated, applied to band 2. Desde2 is tested inside bands
        /// 1, 3 and 4, then the starts of bands 1, 3 and 4 are tested inside [Desde2, Hasta2), and
        /// every branch resets txtDesde2.
        /// </summary>
        private void txtDesde2_Validated(object sender, EventArgs e)
        {
            if (HayCantidadInvalida())
                return;
            if (int.Parse(txtDesde2.EditValue.ToString()) == 0)
                if (int.Parse(txtHasta2.EditValue.ToString()) == 0)
                    return;
            // The interval is closed, [Desde1, Hasta1]. With band 1 at 1 to 10, a Desde2 of 10 is
            // rejected. Reaching the same bounds through txtDesde1_Validated with Desde2 = 10
            // would use the half-open interval [1, 10) and not flag it.
            if (int.Parse(txtDesde2.EditValue.ToString()) >= int.Parse(txtDesde1.EditValue.ToString()) && !(int.Parse(txtDesde2.EditValue.ToString()) > int.Parse(txtHasta1.EditValue.ToString())))
            {
                MessageBox.Show("La cantidad desde2 no puede estar entre la cantidad desde1 y hasta1 , por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtDesde2.EditValue = 0;
                txtDesde2.Focus();
            }
            else if (int.Parse(txtDesde2.EditValue.ToString()) >= int.Parse(txtDesde3.EditValue.ToString()) && !(int.Parse(txtDesde2.EditValue.ToString()) > int.Parse(txtHasta3.EditValue.ToString())))
            {
                MessageBox.Show("La cantidad desde2 no puede estar entre la cantidad desde3 y hasta3 , por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtDesde2.EditValue = 0;
                txtDesde2.Focus();
            }
            else if (int.Parse(txtDesde2.EditValue.ToString()) >= int.Parse(txtDesde4.EditValue.ToString()) && !(int.Parse(txtDesde2.EditValue.ToString()) > int.Parse(txtHasta4.EditValue.ToString())))
            {
                MessageBox.Show("La cantidad desde2 no puede estar entre la cantidad desde4 y hasta4 , por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtDesde2.EditValue = 0;
                txtDesde2.Focus();
            }
            else if (int.Parse(txtDesde1.EditValue.ToString()) >= int.Parse(txtDesde2.EditValue.ToString()) && int.Parse(txtDesde1.EditValue.ToString()) < int.Parse(txtHasta2.EditValue.ToString()))
            {
                // This and the next two checks look at another band's start inside the half-open
                // interval [Desde2, Hasta2). Example: Desde2 = 5, Hasta2 = 15, Desde1 = 8 resets
                // txtDesde2.
                MessageBox.Show("La cantidad desde1 no puede estar entre la cantidad desde2 y hasta2 , por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtDesde2.EditValue = 0;
                txtDesde2.Focus();
            }
            else if (int.Parse(txtDesde3.EditValue.ToString()) >= int.Parse(txtDesde2.EditValue.ToString()) && int.Parse(txtDesde3.EditValue.ToString()) < int.Parse(txtHasta2.EditValue.ToString()))
            {
                MessageBox.Show("La cantidad desde3 no puede estar entre la cantidad desde2 y hasta2 , por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtDesde2.EditValue = 0;
                txtDesde2.Focus();
            }
            else
            {
                // Returns without changes unless Desde4 lies in [Desde2, Hasta2).
                if (!(int.Parse(txtDesde4.EditValue.ToString()) >= int.Parse(txtDesde2.EditValue.ToString())) || !(int.Parse(txtDesde4.EditValue.ToString()) < int.Parse(txtHasta2.EditValue.ToString())))
                    return;
                MessageBox.Show("La cantidad desde4 no puede estar entre la cantidad desde2 y hasta2 , por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtDesde2.EditValue = 0;
                txtDesde2.Focus();
            }
        }
        /// <summary>
        /// Same structure again, for band 3. Closed-interval tests against bands 1, 2 and 4 come
        /// first, then the starts of bands 1, 2 and 4 are tested inside [Desde3, Hasta3). Any hit
        /// resets txtDesde3.
        /// </summary>
        private void txtDesde3_Validated(object sender, EventArgs e)
        {
            if (HayCantidadInvalida())
                return;
            if (int.Parse(txtDesde3.EditValue.ToString()) == 0)
                if (int.Parse(txtHasta3.EditValue.ToString()) == 0)
                    return;
            // Example: band 1 at 1 to 10 and Desde3 = 1 lies in [1, 10], so it is rejected here
            // before bands 2 and 4 are looked at.
            if (int.Parse(txtDesde3.EditValue.ToString()) >= int.Parse(txtDesde1.EditValue.ToString()) && !(int.Parse(txtDesde3.EditValue.ToString()) > int.Parse(txtHasta1.EditValue.ToString())))
            {
                MessageBox.Show("La cantidad desde3 no puede estar entre la cantidad desde1 y hasta1 , por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtDesde3.EditValue = 0;
                txtDesde3.Focus();
            }
            else if (int.Parse(txtDesde3.EditValue.ToString()) >= int.Parse(txtDesde2.EditValue.ToString()) && !(int.Parse(txtDesde3.EditValue.ToString()) > int.Parse(txtHasta2.EditValue.ToString())))
            {
                MessageBox.Show("La cantidad desde3 no puede estar entre la cantidad desde2 y hasta2 , por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtDesde3.EditValue = 0;
                txtDesde3.Focus();
            }
            else if (int.Parse(txtDesde3.EditValue.ToString()) >= int.Parse(txtDesde4.EditValue.ToString()) && !(int.Parse(txtDesde3.EditValue.ToString()) > int.Parse(txtHasta4.EditValue.ToString())))
            {
                MessageBox.Show("La cantidad desde3 no puede estar entre la cantidad desde4 y hasta4 , por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtDesde3.EditValue = 0;
                txtDesde3.Focus();
            }
            else if (int.Parse(txtDesde1.EditValue.ToString()) >= int.Parse(txtDesde3.EditValue.ToString()) && int.Parse(txtDesde1.EditValue.ToString()) < int.Parse(txtHasta3.EditValue.ToString()))
            {
                MessageBox.Show("La cantidad desde1 no puede estar entre la cantidad desde3 y hasta3 , por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtDesde3.EditValue = 0;
                txtDesde3.Focus();
            }
            else if (int.Parse(txtDesde2.EditValue.ToString()) >= int.Parse(txtDesde3.EditValue.ToString()) && int.Parse(txtDesde2.EditValue.ToString()) < int.Parse(txtHasta3.EditValue.ToString()))
            {
                MessageBox.Show("La cantidad desde2 no puede estar entre la cantidad desde3 y hasta3 , por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtDesde3.EditValue = 0;
                txtDesde3.Focus();
            }
            else
            {
                // Returns without changes unless Desde4 lies in [Desde3, Hasta3).
                if (!(int.Parse(txtDesde4.EditValue.ToString()) >= int.Parse(txtDesde3.EditValue.ToString())) || !(int.Parse(txtDesde4.EditValue.ToString()) < int.Parse(txtHasta3.EditValue.ToString())))
                    return;
                MessageBox.Show("La cantidad desde4 no puede estar entre la cantidad desde3 y hasta3 , por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtDesde3.EditValue = 0;
                txtDesde3.Focus();
            }
        }

        /// <summary>
        /// Same structure for band 4, with txtDesde4 reset on any hit. This handler never compares
        /// Desde4 with Hasta4; that ordering is enforced only in txtHasta4_Validated.
        /// </summary>
        private void txtDesde4_Validated(object sender, EventArgs e)
        {
            if (HayCantidadInvalida())
                return;
            if (int.Parse(txtDesde4.EditValue.ToString()) == 0)
                if (int.Parse(txtHasta4.EditValue.ToString()) == 0)
                    return;
            // Example: band 1 at 1 to 10 and Desde4 = 7 lies in [1, 10] and is reset. Had Desde4
            // been 0 with band 1 unused, the closed interval [0, 0] would match instead.
            if (int.Parse(txtDesde4.EditValue.ToString()) >= int.Parse(txtDesde1.EditValue.ToString()) && !(int.Parse(txtDesde4.EditValue.ToString()) > int.Parse(txtHasta1.EditValue.ToString())))
            {
                MessageBox.Show("La cantidad desde4 no puede estar entre la cantidad desde1 y hasta1 , por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtDesde4.EditValue = 0;
                txtDesde4.Focus();
            }
            else if (int.Parse(txtDesde4.EditValue.ToString()) >= int.Parse(txtDesde2.EditValue.ToString()) && !(int.Parse(txtDesde4.EditValue.ToString()) > int.Parse(txtHasta2.EditValue.ToString())))
            {
                MessageBox.Show("La cantidad desde4 no puede estar entre la cantidad desde2 y hasta2 , por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtDesde4.EditValue = 0;
                txtDesde4.Focus();
            }
            else if (int.Parse(txtDesde4.EditValue.ToString()) >= int.Parse(txtDesde3.EditValue.ToString()) && !(int.Parse(txtDesde4.EditValue.ToString()) > int.Parse(txtHasta3.EditValue.ToString())))
            {
                MessageBox.Show("La cantidad desde4 no puede estar entre la cantidad desde3 y hasta3 , por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtDesde4.EditValue = 0;
                txtDesde4.Focus();
            }
            else if (int.Parse(txtDesde1.EditValue.ToString()) >= int.Parse(txtDesde4.EditValue.ToString()) && int.Parse(txtDesde1.EditValue.ToString()) < int.Parse(txtHasta4.EditValue.ToString()))
            {
                MessageBox.Show("La cantidad desde1 no puede estar entre la cantidad desde4 y hasta4 , por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtDesde4.EditValue = 0;
                txtDesde4.Focus();
            }
            else if (int.Parse(txtDesde2.EditValue.ToString()) >= int.Parse(txtDesde4.EditValue.ToString()) && int.Parse(txtDesde2.EditValue.ToString()) < int.Parse(txtHasta4.EditValue.ToString()))
            {
                MessageBox.Show("La cantidad desde2 no puede estar entre la cantidad desde4 y hasta4 , por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtDesde4.EditValue = 0;
                txtDesde4.Focus();
            }
            else
            {
                // Returns without changes unless Desde3 lies in [Desde4, Hasta4). Example: Desde4
                // = 30, Hasta4 = 40, Desde3 = 35 resets txtDesde4.
                if (!(int.Parse(txtDesde3.EditValue.ToString()) >= int.Parse(txtDesde4.EditValue.ToString())) || !(int.Parse(txtDesde3.EditValue.ToString()) < int.Parse(txtHasta4.EditValue.ToString())))
                    return;
                MessageBox.Show("La cantidad desde3 no puede estar entre la cantidad desde4 y hasta4 , por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtDesde4.EditValue = 0;
                txtDesde4.Focus();
            }
        }
    }
}
