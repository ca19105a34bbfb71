/*
 * Handles the ribbon buttons, keyboard and grid events of the supplier-note form. It covers
 * permission-gated edit and void, record navigation within one consecutive, provider lookup, and
 * line and total calculations. Navigation handlers fetch a note number from clsNotas_CxP for the
 * IdConsecutivo sequence, load it with CargarNota, and relock the form with
 * BloquearControles(true) and BloqueaMenu(false); edit inverts that pair. Edits in the vwDetalle
 * grid flow into Totalizar, which sums the lines, derives withholding, rete IVA (through
 * CalcularReteIVA) and rete ICA, and writes every total box. Most handlers catch exceptions and
 * show them in frmErrores.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using DevExpress.XtraBars;
using DevExpress.XtraLayout;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;


using SELRAZO.ReglasNegocio;
using DevExpress.XtraPrinting;
using System.ServiceModel;
using DevExpress.XtraGrid.Views.Base;

namespace SELRAZO.Formularios
{
    public partial class drarolorNotasProveedores : DevExpress.XtraBars.Ribbon.RibbonForm
    {

        /// <summary>
        /// Edit needs a loaded, non-voided note. The caller needs the "Editar" flag or group "1";
        /// otherwise an administrator (group "1") can sign in through drarolorLogin2 to authorise this
        /// one edit.
        /// </summary>
        private void bbEditar_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Both tables start empty so the finally block can dispose them even when a return or
            // exception happens before they are filled.
            DataTable dtSeguridad = new DataTable();
            DataTable dtValidacion = new DataTable();
            try
            {

                // Permissions are looked up by the form's Tag and the signed-in user. No row means
                // the user has no entry for this form at all, and the handler stops here without
                // offering the administrator sign-in below.
                dtSeguridad = clsSeguridad.ValidarPermisos(this.Tag.ToString(), drarolorLogin.IdUsuario);
                if (dtSeguridad.Rows.Count == 0)
                {
                    FlyoutMessageBox.Show("El administrador no le ha otorgado permisos para editar este documento!", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return;
                }
                if (dtSeguridad.Rows[0]["IdGrupo"].ToString() != "1")
                {
                    // Only the text values "False" and empty deny. Any other Editar value, such as
                    // "True", falls to default and the edit continues.
                    switch (dtSeguridad.Rows[0]["Editar"].ToString())
                    {
                        case "False":
                        case "":
                            FlyoutMessageBox.Show("El administrador no le ha otorgado permisos para editar este documento!", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                            drarolorLogin2 login = new drarolorLogin2();
                            login.ShowDialog();
                            // Closing the login dialog with an empty user or password cancels the
                            // edit without a message.
                            if (login.IdUsuario.ToString() == "") return;
                            if (login.ClaveUsuario.ToString() == "") return;
                            dtValidacion = clsSeguridad.ValidarUsuario(login.IdUsuario, login.ClaveUsuario);
                            if (dtValidacion.Rows.Count == 0)
                            {
                                FlyoutMessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                                return;
                            }
                            // The credentials must belong to group "1"; a valid login of a
                            // non-administrator is refused.
                            if (dtValidacion.Rows[0]["Grupo"].ToString() != "1")
                            {
                                FlyoutMessageBox.Show("El Usuario no tiene suficientes permisos para este proceso, debe ser un usuario administrador, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                                return;
                            }
                            break;
                        default:
                            break;
                    }
                }

                // These checks come after the permission step, so a user without rights is asked
                // to sign in even when no note is loaded.
                if (this.txtNumero.Text.Trim() == "")
                {
                    FlyoutMessageBox.Show("Debe seleccionar primero un gasto para editarla!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return;
                }

                if (chkAnulado.Checked)
                {
                    FlyoutMessageBox.Show("No se puede editar una gasto anulada", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return;
                }

                // Unlocks the fields and switches the menu to editing mode. The provider, the
                // apply-to-invoice toggle and the invoice combo stay disabled, so they cannot be
                // changed while an existing note is edited.
                BloquearControles(false);
                BloqueaMenu(true);
                txtIdProveedor.Enabled = false;
                tgaplicafactura.Enabled = false;
                cmbfactura.Enabled = false;

            }
            catch (Exception ex)
            {
                frmErrores frmerror = new frmErrores(ex);
                frmerror.BringToFront(); frmerror.ShowDialog(); frmerror.Dispose();
                return;
            }
            finally
            {
                dtValidacion.Dispose();
                dtSeguridad.Dispose();
            }



        }

        private void bbCancelar_ItemClick(object sender, ItemClickEventArgs e)
        {

            DataTable dt = new DataTable();
            try
            {
                // Re-reads the note by its number to discard unsaved edits. If no row comes back,
                // the form loads note "*NINGUNO*" and clears its controls instead.
                dt = clsNotas_CxP.Seleccionar(this.txtNumero.Text);
                if (dt.Rows.Count == 0)
                { CargarNota("*NINGUNO*"); LimpiarControles(); return; }
                CargarNota(this.txtNumero.Text);

            }
            catch (Exception ex)
            {
                frmErrores frmerror = new frmErrores(ex);
                frmerror.BringToFront(); frmerror.ShowDialog(); frmerror.Dispose();
                return;
            }
            finally
            {
                // Runs even after an error, so cancelling always returns the form to read-only
                // browsing.
                BloquearControles(true);
                BloqueaMenu(false);
                dt.Dispose();
            }
        }

        private void bbPrimero_ItemClick(object sender, ItemClickEventArgs e)
        {
            DataTable dt = new DataTable();
            try
            {
                // IdConsecutivo is a string parsed on each click, and a non-numeric value throws
                // and is reported through frmErrores. An empty result leaves the current note and
                // the lock state untouched.
                dt = clsNotas_CxP.SeleccionarPrimerRegistroConsecutivo(Int32.Parse(IdConsecutivo));
                if (dt.Rows.Count == 0) return;

                // txtNumero is written before CargarNota, so later previous/next clicks step from
                // this note.
                this.txtNumero.Text = dt.Rows[0]["Numero"].ToString();
                CargarNota(this.txtNumero.Text);
                BloquearControles(true);
                BloqueaMenu(false);
            }
            catch (Exception ex)
            {
                frmErrores frmerror = new frmErrores(ex);
                frmerror.BringToFront(); frmerror.ShowDialog(); frmerror.Dispose();
                return;
            }
            finally
            {
                dt.Dispose();
            }

        }

        private void bbAnterior_ItemClick(object sender, ItemClickEventArgs e)
        {
            DataTable dt = new DataTable();
            try
            {
                // Previous is relative to the number currently in txtNumero within the same
                // consecutive. At the first note no row comes back and nothing changes.
                dt = clsNotas_CxP.SeleccionarAnteriorRegistroConsecutivo(this.txtNumero.Text, Int32.Parse(IdConsecutivo));
                if (dt.Rows.Count == 0) return;

                this.txtNumero.Text = dt.Rows[0]["Numero"].ToString();
                CargarNota(this.txtNumero.Text);
                BloquearControles(true);
                BloqueaMenu(false);
            }
            catch (Exception ex)
            {
                frmErrores frmerror = new frmErrores(ex);
                frmerror.BringToFront(); frmerror.ShowDialog(); frmerror.Dispose();
                return;
            }
            finally
            {
                dt.Dispose();
            }

        }

        private void bbSiguiente_ItemClick(object sender, ItemClickEventArgs e)
        {
            DataTable dt = new DataTable();
            try
            {
                // Steps forward from txtNumero the same way; past the last note the click does
                // nothing.
                dt = clsNotas_CxP.SeleccionarSiguienteRegistroConsecutivo(this.txtNumero.Text, Int32.Parse(IdConsecutivo));
                if (dt.Rows.Count == 0) return;
                this.txtNumero.Text = dt.Rows[0]["Numero"].ToString();
                CargarNota(this.txtNumero.Text);
                BloquearControles(true);
                BloqueaMenu(false);
            }
            catch (Exception ex)
            {
                frmErrores frmerror = new frmErrores(ex);
                frmerror.BringToFront(); frmerror.ShowDialog(); frmerror.Dispose();
                return;
            }
            finally
            {
                dt.Dispose();
            }

        }

        private void bbUltimo_ItemClick(object sender, ItemClickEventArgs e)
        {
            DataTable dt = new DataTable();
            try
            {
                // Jumps to the highest note of the consecutive and makes it the starting point for
                // relative navigation.
                dt = clsNotas_CxP.SeleccionarUltimoRegistroConsecutivo(Int32.Parse(IdConsecutivo));
                if (dt.Rows.Count == 0) return;
                this.txtNumero.Text = dt.Rows[0]["Numero"].ToString();
                CargarNota(this.txtNumero.Text);
                BloquearControles(true);
                BloqueaMenu(false);

            }
            catch (Exception ex)
            {
                frmErrores frmerror = new frmErrores(ex);
                frmerror.BringToFront(); frmerror.ShowDialog(); frmerror.Dispose();
                return;
            }
            finally
            {
                dt.Dispose();
            }

        }

        private void bbAnular_ItemClick(object sender, ItemClickEventArgs e)
        {
            DataTable dtSeguridad = new DataTable();
            DataTable dtValidacion = new DataTable();
            try
            {

                // Same permission flow as editing, but keyed on the Anular column.
                dtSeguridad = clsSeguridad.ValidarPermisos(this.Tag.ToString(), drarolorLogin.IdUsuario);
                if (dtSeguridad.Rows.Count == 0)
                {
                    FlyoutMessageBox.Show("El administrador no le ha otorgado permisos para anular este documento!", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return;
                }

                if (dtSeguridad.Rows[0]["IdGrupo"].ToString() != "1")
                {
                    switch (dtSeguridad.Rows[0]["Anular"].ToString())
                    {
                        case "False":
                        case "":
                            FlyoutMessageBox.Show("El administrador no le ha otorgado permisos para anular este documento!", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                            drarolorLogin2 login = new drarolorLogin2();
                            login.ShowDialog();
                            if (login.IdUsuario == "") return;
                            if (login.ClaveUsuario == "") return;
                            dtValidacion = clsSeguridad.ValidarUsuario(login.IdUsuario, login.ClaveUsuario);
                            if (dtValidacion.Rows.Count == 0)
                            {
                                FlyoutMessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                                return;
                            }
                            if (dtValidacion.Rows[0]["Grupo"].ToString() != "1")
                            {
                                FlyoutMessageBox.Show("El Usuario no tiene suficientes permisos para este proceso, debe ser un usuario administrador, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                                return;
                            }
                            break;
                        default:
                            break;
                    }
                }

                // Checked after the permission step; a note already marked voided is not saved
                // again.
                if (chkAnulado.Checked)
                {
                    FlyoutMessageBox.Show("La nota ya se encuentra anulada!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return;
                }

                // The default button is Yes; answering No leaves the note unchanged.
                if (FlyoutMessageBox.Show(string.Format("¿Desea anular la nota {0} ?", this.txtNumero.Text), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                    return;

                // Voiding is done by ticking the voided box and then calling the normal save,
                // GuardarNota.
                chkAnulado.Checked = true;
                GuardarNota();

            }
            catch (Exception ex)
            {
                frmErrores frmerror = new frmErrores(ex);
                frmerror.BringToFront(); frmerror.ShowDialog(); frmerror.Dispose();
                return;
            }
            finally
            {
                dtSeguridad.Dispose();
                dtValidacion.Dispose();
            }



        }

        private void txtIdProveedor_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Both Enter and the OEM plus key trigger the lookup; any other key passes through
                // untouched.
                switch (e.KeyCode)
                {
                    case Keys.Return:
                    case Keys.Oemplus:
                        if (this.txtIdProveedor.Text.Trim() == "")
                        {
                            // An empty id opens the provider search. Cancelling it (no selected
                            // row) clears the box and puts focus back there.
                            drarolorBusquedaClientes frmBusqueda = new drarolorBusquedaClientes("proveedores", "Gastos: Búsqueda de proveedores");
                            frmBusqueda.BringToFront();
                            frmBusqueda.StartPosition = FormStartPosition.CenterScreen;
                            frmBusqueda.ShowDialog();
                            DataRow drTemp = frmBusqueda.drRegistroSeleccionado;
                            if (drTemp == null) { this.txtIdProveedor.Text = ""; this.txtIdProveedor.Focus(); return; }
                            // Nit and RazonSocial of the chosen row fill the header, then
                            // DiasCreditos runs for the new provider.
                            this.txtIdProveedor.Text = drTemp["Nit"].ToString();
                            this.txtNombreProveedor.Text = drTemp["RazonSocial"].ToString();
                            DiasCreditos();
                        }
                        else
                        {
                            // A typed id is checked by CargarProveedor. On success the id is
                            // selected again so the user can retype over it.
                            if (CargarProveedor())
                            {
                                DiasCreditos();
                                txtIdProveedor.Focus(); txtIdProveedor.SelectAll();
                            }
                            else
                            {
                                // On failure only the name is blanked; the typed id is saved and
                                // written back so it stays in the box.
                                string strTemp = this.txtIdProveedor.Text;
                                this.txtNombreProveedor.Text = "";
                                this.txtIdProveedor.Text = strTemp;
                            }
                        }
                        break;
                    default:

                        break;
                }

            }
            catch (Exception ex)
            {
                frmErrores frmerror = new frmErrores(ex);
                frmerror.BringToFront(); frmerror.ShowDialog(); frmerror.Dispose();
                return;
            }
            finally
            {
            }


        }

        private void vwDetalle_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {


            // Commits the active cell editor first so the row read next holds the new value.
            vwDetalle.PostEditor();
            DataRow dr = this.vwDetalle.GetDataRow(e.RowHandle);
            // Field names are compared in lower case; colnit1 is the provider column of a detail
            // line.
            switch (e.Column.FieldName.ToLower())
            {
                case "colnit1":
                    // A "+" typed into the provider cell opens the search instead of being treated
                    // as an id.
                    if (e.Value.ToString() == "+")
                    {
                        drarolorBusquedaClientes frmBusqueda = new drarolorBusquedaClientes("PROVEEDORES", "Gastos: Búsqueda de proveedores");
                        frmBusqueda.BringToFront();
                        frmBusqueda.StartPosition = FormStartPosition.CenterScreen;
                        frmBusqueda.ShowDialog();
                        DataRow drTemp = frmBusqueda.drRegistroSeleccionado;
                        frmBusqueda.Dispose();
                        // Cancelling the search empties the line's nit and returns before
                        // Totalizar runs.
                        if (drTemp == null) { dr["nit"] = ""; return; }
                        this.txtIdProveedorgrid.Text = drTemp["Nit"].ToString();
                        this.txtNombreProveedorGrid.Text = drTemp["RazonSocial"].ToString();
                        // The chosen provider is read again from clsProveedores to check that it
                        // exists and to read its Estado.
                        DataTable dtCondicion = clsProveedores.Seleccionar(this.txtIdProveedorgrid.Text);
                        if (dtCondicion.Rows.Count == 0)
                        {
                            this.txtNombreProveedorGrid.Text = "";
                            // Answering No empties the line's nit and returns. Answering Yes opens
                            // drarolorMaestroProveedores with the id; after it closes, the
                            // grid-side boxes are refilled from the search row and the method
                            // returns without totalizing.
                            if (FlyoutMessageBox.Show(string.Format("El documento {0} no existe, ¿desea crear el proveedor?", e.Value.ToString().Trim()), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                            { dr["nit"] = ""; return; }

                            drarolorMaestroProveedores frmProveedor2 = new drarolorMaestroProveedores(this.txtIdProveedorgrid.Text);
                            frmProveedor2.ShowDialog();

                            this.txtIdProveedorgrid.Text = drTemp["Nit"].ToString();
                            this.txtNombreProveedorGrid.Text = drTemp["RazonSocial"].ToString();
                            frmProveedor2.Dispose();
                            return;
                        }
                        else
                        {
                            // Estado is read as text and converted with Convert.ToBoolean, which
                            // accepts "True" or "False" and throws FormatException on any other
                            // text; this handler has no try/catch. An inactive provider is
                            // reported and the method returns without totalizing.
                            if (!(Convert.ToBoolean(dtCondicion.Rows[0]["Estado"].ToString())))
                            {
                                FlyoutMessageBox.Show(string.Format("El Proveedores {0} se encuentra inactivo!", dtCondicion.Rows[0]["RazonSocial"].ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                                return;
                            }
                            else
                            {
                                // Only a provider chosen through the search and found active loads
                                // its extra data through CargarInfoProveedor. A typed id that is
                                // found and active goes straight on to totalizing.
                                CargarInfoProveedor();
                            }
                        }


                    }
                    else
                    {
                        // A typed id is looked up directly. If it is not found, the user is
                        // offered drarolorMaestroProveedores pre-filled with that id.
                        DataTable dtCondicion = clsProveedores.Seleccionar(e.Value.ToString());
                        if (dtCondicion.Rows.Count == 0)
                        {
                            this.txtNombreProveedorGrid.Text = "";
                            if (FlyoutMessageBox.Show(string.Format("El documento {0} no existe, ¿desea crear el proveedor?", e.Value.ToString().Trim()), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                            { dr["nit"] = ""; return; }

                            drarolorMaestroProveedores frmProveedor2 = new drarolorMaestroProveedores(e.Value.ToString());
                            frmProveedor2.ShowDialog();
                            this.txtIdProveedorgrid.Text = e.Value.ToString();
                            frmProveedor2.Dispose();
                            return;
                        }
                        else
                        {
                            if (!(Convert.ToBoolean(dtCondicion.Rows[0]["Estado"].ToString())))
                            {
                                FlyoutMessageBox.Show(string.Format("El Proveedores {0} se encuentra inactivo!", dtCondicion.Rows[0]["RazonSocial"].ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                                return;
                            }
                        }
                    }

                    break;
                case "porcentaje":
                case "valor":

                    //este codigo es para cuando se cambia el valor o el porcentaje calcular desde esos datos la base
                    if (decimal.Parse(dr["porcentaje"].ToString()) > 0)
                    {
                        // base = Valor / (porcentaje / 100), rounded to whole units with
                        // Math.Round's default to-even rule. For example, Valor 19000 at 19 gives
                        // 100000, and Valor 1000 at 30 gives 3333.33, stored as 3333. A zero or
                        // negative percentage stores 0 instead of dividing.
                        dr["base"] = Math.Round(decimal.Parse(dr["Valor"].ToString()) / (decimal.Parse(dr["porcentaje"].ToString()) / 100), 0);

                    }
                    else
                    {
                        dr["base"] = "0";
                    }



                    break;
                default:
                    break;
            }

            //totalizar las notas
            Totalizar();





        }


        /// <summary>
        /// Recomputes every total box from the detail grid and returns the final invoice total as a
        /// double, or 0 after showing an error. It also writes 0 into empty Valor, IVA, descuento,
        /// base and porcentaje cells of the rows themselves, so the parses that follow, including
        /// those in CalcularReteIVA, see numbers.
        /// </summary>
        private double Totalizar()
        {
            DataTable dtConsulta = new DataTable();
            DataRow dr;
            try
            {
                vwDetalle.PostEditor();
                decimal dbTotalDebito, dbTotalCredito, dbTotalFactura, dbValorConDescuento, dbValorSinDescuento, dbtotaldescuento, dbTotalIVA, dbBaseSolo, dbValorIVA;

                dbTotalCredito = 0;
                dbTotalDebito = 0;
                dbTotalIVA = 0;
                dbTotalFactura = 0;
                dbtotaldescuento = 0;
                // Iterates by visible index. GetDataRow gives null for a handle that has no data
                // row behind it, and the loop stops at the first such one.
                for (int i = 0; i < vwDetalle.RowCount; i++)
                {
                    dr = vwDetalle.GetDataRow(vwDetalle.GetRowHandle(i));
                    if (dr == null) { break; }
                    if (dr["Valor"].ToString() == "") dr["Valor"] = "0";
                    if (dr["IVA"].ToString() == "") dr["IVA"] = 0;
                    if (dr["descuento"].ToString() == "") dr["descuento"] = 0;
                    if (dr["base"].ToString() == "") dr["base"] = 0;
                    if (dr["porcentaje"].ToString() == "") dr["porcentaje"] = 0;
                    dbValorSinDescuento = decimal.Parse(dr["Valor"].ToString());
                    // Discounted value = Valor − Valor × descuento / 100, and IVA is charged on
                    // that discounted value. Example: Valor 1000, descuento 10, IVA 19 gives 900
                    // discounted, 100 of discount and 171 of IVA.
                    dbValorConDescuento = (-1) * dbValorSinDescuento * decimal.Parse(dr["descuento"].ToString()) / 100 + dbValorSinDescuento;
                    dbValorIVA = dbValorConDescuento * (decimal.Parse(dr["IVA"].ToString()) / 100);

                    dbTotalFactura += dbValorConDescuento;
                    dbtotaldescuento += dbValorSinDescuento - dbValorConDescuento;
                    dbTotalIVA += dbValorIVA;


                    // The debit and credit sums take each line's discounted value grossed up by
                    // its IVA; in the example a "C" line adds 900 × 1.19 = 1071 to the credit
                    // side. A line whose Naturaleza is neither D nor C still counts in the
                    // invoice, discount and IVA sums, but on neither side.
                    switch (dr["Naturaleza"].ToString().ToUpper())
                    {
                        case "D":
                            dbTotalDebito += (decimal.Parse(dr["Valor"].ToString()) - decimal.Parse(dr["Valor"].ToString()) * (decimal.Parse(dr["descuento"].ToString()) / 100)) * (1 + (decimal.Parse(dr["IVA"].ToString()) / 100));
                            break;
                        case "C":
                            dbTotalCredito += (decimal.Parse(dr["Valor"].ToString()) - (decimal.Parse(dr["Valor"].ToString()) * (decimal.Parse(dr["descuento"].ToString()) / 100))) * (1 + (decimal.Parse(dr["IVA"].ToString()) / 100));
                            break;
                        default:
                            break;
                    }


                }

                // The net base is credits minus debits minus all IVA; with the single credit line
                // above it is 1071 − 0 − 171 = 900.
                dbBaseSolo = dbTotalCredito - dbTotalDebito - dbTotalIVA;
                this.txtTotalAntesDescuento.EditValue = dbBaseSolo;
                this.txtTotalDescuento.EditValue = dbtotaldescuento;

                //calcular la retencion dependiendo de la base
                decimal base_retencion;
                // The withholding threshold comes from the tax code in txtCodigoRetencion.
                base_retencion = clsImpuestos.SeleccionarBase(this.txtCodigoRetencion.Text);

                // Below the threshold, txtTotalRetencion is not written and keeps its previous
                // value. At or above it, the retention is (base − total discount) ×
                // txtPorcentajeRetencion / 100, or 0 for a self-withholding provider; for example
                // (900 − 100) × 2.5 / 100 = 20.
                if (dbBaseSolo >= base_retencion)
                {


                    if (!(clsProveedores.SeleccionarAutoretenedor(this.txtIdProveedor.Text)))
                        this.txtTotalRetencion.EditValue = (dbBaseSolo - dbtotaldescuento) * ((decimal.Parse(this.txtPorcentajeRetencion.EditValue.ToString())) / 100);
                    else this.txtTotalRetencion.EditValue = 0;

                }


                this.txtValorIVA.EditValue = dbTotalIVA;
                // An interim total (discounted sum + IVA − retention) is written here; the full
                // formula below replaces it.
                this.txtTotalFactura.EditValue = dbTotalFactura + dbTotalIVA - decimal.Parse(this.txtTotalRetencion.EditValue.ToString());


                //calcular la rete iva
                this.txtTotalReteIVA.EditValue = CalcularReteIVA();

                // While bbEditar is enabled, rete ICA is taken from the saved note's
                // valorindustriacomercio, or 0 if that is empty or the note is not found.
                // Otherwise it is base × the provider's industry-and-commerce rate / 100; for
                // example 900 at a rate of 1 gives 9.
                if (bbEditar.Enabled)
                {
                    dtConsulta = clsNotas_CxP.Seleccionar(this.txtNumero.Text);
                    if (dtConsulta.Rows.Count > 0)
                        this.txtTotalReteICA.EditValue = dtConsulta.Rows[0]["valorindustriacomercio"].ToString() != "" ? Double.Parse(dtConsulta.Rows[0]["valorindustriacomercio"].ToString()) : 0;
                    else
                        this.txtTotalReteICA.EditValue = 0;

                }
                else
                {
                    //calcular la rete ica

                    decimal rete_indcom = clsProveedores.SeleccionarImpIndustriaComercio(this.txtIdProveedor.Text);
                    this.txtTotalReteICA.EditValue = dbBaseSolo * (rete_indcom / 100);

                }

                //dejar ceros si es que tienen valor null
                if (this.txtTotalReteIVA.EditValue == null) this.txtTotalReteIVA.EditValue = 0;
                // Empty rete IVA text becomes 0 so the parse in the total formula does not fail.
                if (this.txtTotalReteIVA.EditValue.ToString() == "") this.txtTotalReteIVA.EditValue = 0;


                // Final total = base + IVA − each withholding rounded to whole units. Continuing
                // the example with rete IVA 26, no other withholdings and rete ICA 9: 900 + 171 −
                // 20 − 26 − 0 − 9 = 1016.
                this.txtTotalFactura.EditValue = dbBaseSolo + dbTotalIVA - Math.Round(decimal.Parse(this.txtTotalRetencion.EditValue.ToString()), 0) - Math.Round(decimal.Parse(this.txtTotalReteIVA.EditValue.ToString()), 0) - Math.Round(decimal.Parse(this.txtTotalOtrasRetenciones.EditValue.ToString()), 0) - Math.Round(decimal.Parse(this.txtTotalReteICA.EditValue.ToString()), 0);


                //filtrar la lista de retenciones
                filtralistadoretenciones();

                // The result is parsed back from the box's text, so the caller gets the same
                // figure shown on screen.
                return Double.Parse(this.txtTotalFactura.EditValue.ToString());



            }
            catch (Exception ex)
            {
                frmErrores frmerror = new frmErrores(ex);
                frmerror.BringToFront(); frmerror.ShowDialog(); frmerror.Dispose();
                return 0;
            }
            finally
            {

                dr = null;
                dtConsulta.Dispose();


            }




        }

        /// <summary>
        /// Returns the rete IVA amount: the IVA of each line on its discounted value, summed, times
        /// 0.15 and rounded away from zero. The company type in gtipoEmpresa and the provider's
        /// regime then decide whether that amount or 0 applies. It also colours txtTotalReteIVA
        /// blue, or red when an amount is returned under the checkbox rule.
        /// </summary>
        private decimal CalcularReteIVA()
        {
            this.txtTotalReteIVA.ForeColor = System.Drawing.Color.Blue;
            DataRow dr;
            decimal valor, valorsiniva;
            valor = 0;
            valorsiniva = 0;
            string ReteIva = "0";
            decimal deciva;
            deciva = 0;

            DataTable dt = new DataTable();
            try
            {
                if (clsConfiguracion.ExisteConfiguracion("ValorConIva")) ReteIva = clsConfiguracion.Seleccionar("ValorConIva").Rows[0]["Valor"].ToString();

                for (int i = 0; i < vwDetalle.RowCount; i++)
                {
                    dr = vwDetalle.GetDataRow(vwDetalle.GetRowHandle(i));
                    if (dr == null) { break; }

                    // An empty IVA cell counts as 0 here, while Valor and descuento are parsed
                    // directly; Totalizar has already zero-filled those before calling.
                    deciva = dr["IVA"].ToString() != "" ? decimal.Parse(dr["IVA"].ToString()) : 0;
                    valorsiniva = decimal.Parse(dr["Valor"].ToString()) * (1 - decimal.Parse(dr["descuento"].ToString()) / 100);
                    valor += valorsiniva * (deciva / 100);

                }
                // Example: one line of 1000 with 10 discount and 19 IVA gives 900 × 0.19 = 171,
                // then 171 × 0.15 = 25.65, which rounds away from zero to 26.
                valor = valor * Decimal.Parse("0.15");
                valor = Math.Round(valor, 0, MidpointRounding.AwayFromZero);

                // An RS company returns 0. An RC company looks up the provider's regime by
                // txtIdProveedor, while a GC company uses the gtipoEmpresaProveedor field instead.
                // In both cases an RS provider gives 0, and an RC provider gives the amount only
                // when chkcalculareteiva is checked. Any other company type, including null,
                // returns the amount unconditionally.
                switch (gtipoEmpresa)
                {
                    case "RS":
                        //vendedor responsable simple
                        return 0;

                    case "RC":
                        //vendedor responsable consolidado

                        string regimen = clsProveedores.SeleccionarTipoEmpresa(this.txtIdProveedor.Text);
                        if (regimen.ToUpper() == "RS")
                        {
                            //el comprador es tipo RS y al vendedor se le debe retener
                            return 0;
                        }

                        if (regimen.ToUpper() == "RC")
                        {
                            if (chkcalculareteiva.Checked)
                            {
                                this.txtTotalReteIVA.ForeColor = Color.Red;
                                return valor;
                            }
                            else
                            {
                                return 0;
                            }
                        }
                        // An RC company whose provider has any other regime leaves the switch and
                        // returns 0 below.
                        break;
                    case "GC":
                        //gen consol 

                        if (gtipoEmpresaProveedor == "RS")
                        {
                            return 0;
                        }
                        if (gtipoEmpresaProveedor == "RC")
                        {
                            if (chkcalculareteiva.Checked)
                            {
                                this.txtTotalReteIVA.ForeColor = Color.Red;
                                return valor;
                            }
                            else
                            {
                                // The GC branch also clears the box directly when the checkbox is
                                // off; Totalizar then writes the returned 0 into it as well.
                                this.txtTotalReteIVA.EditValue = 0;
                                return 0;
                            }
                        }
                        return 0;

                    default:
                        return valor;

                }



                return 0;
            }
            catch (Exception ex)
            {
                frmErrores frmerror = new frmErrores(ex);
                frmerror.BringToFront(); frmerror.ShowDialog(); frmerror.Dispose();
                return 0;
            }
            finally
            {
                dt.Dispose();
            }


        }





        private void vwbusqueda_ColumnFilterChanged(object sender, EventArgs e)
        {

            // The grid's active filter is turned into a DataSet-style where clause. It is passed
            // with the current consecutive to clsNotas_CxP, and the grid is reloaded with the rows
            // that call returns. This handler has no try/catch.
            DevExpress.Data.Filtering.CriteriaOperator myFilterCriteria = vwbusqueda.ActiveFilterCriteria;
            String where = DevExpress.Data.Filtering.CriteriaToWhereClauseHelper.GetDataSetWhere(myFilterCriteria);
            grdbusqueda.DataSource = (SELRAZO.ReglasNegocio.clsNotas_CxP.SeleccionarFiltradoConsecutivo(where, Int32.Parse(IdConsecutivo)));
            vwbusqueda.RefreshData();
        }

        private void vwbusqueda_DoubleClick(object sender, EventArgs e)
        {

            // A double-click with no focused data row does nothing.
            DataRow dr = vwbusqueda.GetDataRow(vwbusqueda.FocusedRowHandle);
            if (dr == null)
                return;
            // The form is relocked before CargarNota fills it, and the search popup is closed
            // last.
            BloquearControles(true);
            BloqueaMenu(false);

            CargarNota(dr["Numero"].ToString());
            this.popupGridBusqueda.HidePopup();
        }

        private void vwDetalle_ValidateRow(object sender, ValidateRowEventArgs e)
        {
            DataRowView gridRow;
            gridRow = ((DataRowView)e.Row);
            try
            {
                if (gridRow == null) return;//nuevo item
                e.ErrorText = "";

                // An empty DataRow cell holds DBNull rather than null, and DBNull prints as "", so
                // the empty-text checks below catch both.
                if (gridRow.Row["nit"] != null)
                {
                    // A line with no provider inherits the header provider from txtIdProveedor.
                    if (gridRow.Row["nit"].ToString() == "") gridRow.Row["nit"] = this.txtIdProveedor.Text;
                }

                if (gridRow.Row["Valor"] != null)
                {


                    if (gridRow.Row["Valor"].ToString() == "")
                    {
                        gridRow.Row["Valor"] = 0;

                    }
                }

                if (gridRow.Row["Naturaleza"] != null)
                {
                    if (gridRow.Row["Naturaleza"].ToString() == "")
                    {
                        // Lines default to debit nature ("D") and a Valor of 0 before totals are
                        // computed.
                        gridRow.Row["Naturaleza"] = "D";

                    }
                }

                // Focus moves to Descripcion, and totals are recomputed with the defaults in
                // place. e.Valid is never set to false here, so the row is always accepted.
                this.vwDetalle.FocusedColumn = this.vwDetalle.Columns["Descripcion"];
                Totalizar();
            }
            catch (Exception ex)
            {
                frmErrores frmerror = new frmErrores(ex);
                frmerror.BringToFront(); frmerror.ShowDialog(); frmerror.Dispose();
            }

        }




    }
}
