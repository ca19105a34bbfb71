/*
 * A bank maintenance form: it lists every bank in a grid, steps through records, and creates or
 * edits one, saving through clsBancos. The form has two modes that BloquearControles and
 * BloqueaMenu always switch together. In browse mode the fields are locked and navigation is
 * enabled; in edit mode only Guardar and Cancelar are active. Every path that shows a bank first
 * writes its code into txtIdBanco and then calls CargarBanco, so that box is the shared key.
 * Whether txtIdBanco is enabled also tells Guardar if the session is a new entry or an edit.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;
using DevExpress.XtraGrid.Columns;

namespace SELRAZO.Formularios
{
    public partial class drarolorMaestroBancos : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        public drarolorMaestroBancos()
        {
            InitializeComponent();
            base.Tag = "3";
        }

        private void drarolorBancos_Load(object sender, EventArgs e)
        {
            try
            {
                // The no-argument Seleccionar fills the grid with all banks. grdBancos_DoubleClick
                // later reads the "IdBanco" column from these rows.
                grdBancos.DataSource = clsBancos.Seleccionar(); //cargo la grilla
                // The form opens in browse mode: all fields are locked, Nuevo, Editar and
                // navigation are enabled, and Guardar and Cancelar are disabled.
                BloquearControles(true);
                BloqueaMenu(false);
            }
            catch (Exception a_Error)
            {
                // Every handler here uses this pattern: the exception is shown in a modal
                // frmErrores owned by this form, then disposed. It does not propagate, so the form
                // stays in whatever mode it had reached when the error occurred.
                frmErrores Errores = new frmErrores(a_Error);
                Errores.BringToFront();
                Errores.ShowDialog(this);
                Errores.Dispose();
            }
        }

        //--------------> Rutinas de uso comun
        public void BloquearControles(bool bloquea)
        {
            try
            {
                // groupControl1 holds the code, description, account, state and balance editors,
                // so this one flag locks or unlocks all input at once.
                if (bloquea)
                    this.groupControl1.Enabled = false; 
                else
                    this.groupControl1.Enabled = true; 
            }
            catch (Exception a_Error)
            {
                frmErrores Errores = new frmErrores(a_Error);
                Errores.BringToFront();
                Errores.ShowDialog(this);
                Errores.Dispose();
            }
        }
        public void BloqueaMenu(bool bloquea)
        {
            try
            {
                // True means edit mode. Navigation, Nuevo and Editar are turned off, so no handler
                // can load another code into txtIdBanco while an edit is unsaved. bbImprimir and
                // bbCerrar are not touched in either branch.
                if (bloquea)
                {
                    bbGuardar.Enabled = true;
                    bbCancelar.Enabled = true;
                    bbNuevo.Enabled = false;
                    bbEditar.Enabled = false;
                    bbPrimero.Enabled = false;
                    bbAnterior.Enabled = false;
                    bbSiguiente.Enabled = false;
                    bbUltimo.Enabled = false;
                } 
                else
                {
                    bbGuardar.Enabled = false;
                    bbCancelar.Enabled = false;
                    bbNuevo.Enabled = true;
                    bbEditar.Enabled = true;
                    bbPrimero.Enabled = true;
                    bbAnterior.Enabled = true;
                    bbSiguiente.Enabled = true;
                    bbUltimo.Enabled = true;
                }
            }
            catch (Exception a_Error)
            {
                frmErrores Errores = new frmErrores(a_Error);
                Errores.BringToFront();
                Errores.ShowDialog(this);
                Errores.Dispose();
            }
        }
        //--------------> Fin de rutinas para uso comun

        //--------------> Navegación
        private void bbNuevo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // txtIdBanco is enabled explicitly because bbEditar may have disabled it. An
                // enabled code box is what makes Guardar treat the save as a new entry and run the
                // duplicate check.
                BloquearControles(false);
                BloqueaMenu(true);
                txtIdBanco.Enabled = true;
                LimpiarControles();
                txtIdBanco.Focus();
            }
            catch (Exception a_Error)
            {
                frmErrores Errores = new frmErrores(a_Error);
                Errores.BringToFront();
                Errores.ShowDialog(this);
                Errores.Dispose();
            }
        }
        /// <summary>
        /// Resets the form to a blank new record with Estado checked. Setting txtsaldoinicial fires
        /// its EditValueChanged handler, which runs Totalizar while the other balances may still
        /// hold old values. txtdisponible is set last, so it always ends at 0.
        /// </summary>
        private void LimpiarControles()
        {
            txtIdBanco.Text = "";
            txtBanco.Text = "";
            txtcuenta.Text = "";
            chkEstado.Checked = true;

            txtsaldoinicial.EditValue = 0;
            txtrecibos.EditValue = 0;
            txtegresos.EditValue = 0;
            txtventas.EditValue = 0;
            txtdisponible.EditValue = 0;
        }

        private void bbCancelar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The DataTable is created up front so the finally block has something to dispose even
            // if Seleccionar throws.
            DataTable dt = new DataTable();
            try
            {
                // The form returns to browse mode before the fields are restored. There are three
                // outcomes: an empty code clears the form, a code with no stored row (for example
                // a new code that was never saved) clears it, and otherwise CargarBanco reloads
                // the stored values and discards the edits.
                BloquearControles(true);
                BloqueaMenu(false);

                if (txtIdBanco.Text.Trim() == "")
                {
                    LimpiarControles();
                    return;
                }
                dt = clsBancos.Seleccionar(this.txtIdBanco.Text);
                if (dt.Rows.Count == 0)
                {
                    LimpiarControles();
                    return;
                }
                CargarBanco();
            }
            catch (Exception a_Error)
            {
                frmErrores Errores = new frmErrores(a_Error);
                Errores.BringToFront();
                Errores.ShowDialog(this);
                Errores.Dispose();
            }
            finally
            {
                dt.Dispose();
            }
        }
        //--------------> Fin de Navegación        

        //--------------> Guardar registro
        private void bbGuardar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The save button's only step is to call Guardar.
            Guardar();
        }

        private void Guardar()
        {
            try
            {
                // Both the code and the description are checked after trimming. On failure the
                // user gets a warning, focus moves to the field, and the form stays in edit mode.
                if (this.txtIdBanco.Text.Trim().Length == 0)
                {
                    MessageBox.Show("Debe ingresar un código válido", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtIdBanco.Focus();
                    return;
                }

                if (this.txtBanco.Text.Trim().Length == 0)
                {
                    MessageBox.Show("Debe ingresar una descripción válida", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtBanco.Focus();
                    return;
                }

                // An enabled code box means the session came from Nuevo. If that code already
                // exists, the user must confirm an overwrite; answering No returns and leaves the
                // form in edit mode. Edits started from bbEditar skip this check.
                if (txtIdBanco.Enabled) //ingreso
                {
                    //Compruebo que el código no este ingresado 
                    if (clsBancos.ExisteBanco(this.txtIdBanco.Text.Trim()))
                    {
                        if (MessageBox.Show(string.Format("El código {0} ya existe, desea actualizar el registro?", 
                            this.txtIdBanco.Text.Trim()), this.Text, MessageBoxButtons.YesNo, 
                            MessageBoxIcon.Question) == DialogResult.No)
                                return;
                    }
                }

                // The text is passed exactly as typed, not trimmed. Of the balances, only the
                // initial balance is sent; it is parsed from the editor's string value. Recibos,
                // egresos and ventas are display-only here.
                clsBancos.Guardar(txtIdBanco.Text, txtBanco.Text, chkEstado.Checked,
                    txtcuenta.Text, decimal.Parse(txtsaldoinicial.EditValue.ToString()));
                // After a successful save the form is cleared, the grid is reloaded from the
                // database, and the form returns to browse mode.
                LimpiarControles();
                grdBancos.DataSource = clsBancos.Seleccionar();
                BloquearControles(true);
                BloqueaMenu(false);
            }
            catch (Exception a_Error)
            {
                frmErrores Errores = new frmErrores(a_Error);
                Errores.BringToFront();
                Errores.ShowDialog(this);
                Errores.Dispose();
            }
        }
        //--------------> Fin de Guardar registro

        private void CargarBanco()
        {
            // Both lookups use the code currently in txtIdBanco. If no bank row is found, the
            // method returns and leaves the other fields unchanged.
            DataTable dt = new DataTable();
            try
            {
                dt = clsBancos.Seleccionar(this.txtIdBanco.Text);
                if (dt.Rows.Count == 0) return;

                txtBanco.Text = dt.Rows[0]["Banco"].ToString();
                txtcuenta.Text = dt.Rows[0]["cuenta"].ToString();
                // Boolean.Parse reads the column's string form, so Estado must render as "True" or
                // "False".
                chkEstado.Checked = Boolean.Parse(dt.Rows[0]["Estado"].ToString());

                //Saldos del banco
                dt = clsBancos.SeleccionarSaldos(this.txtIdBanco.Text);

                // Each balance column that is DBNull shows as 0. For example, saldoinicial 1000,
                // recibos 200, egresos 150 and ventas 300 give an available balance of 1350
                // through Totalizar.
                if (dt.Rows.Count > 0)
                {
                    txtsaldoinicial.EditValue = dt.Rows[0]["saldoinicial"] != System.DBNull.Value ? Decimal.Parse(dt.Rows[0]["saldoinicial"].ToString()) : Decimal.Zero;
                    txtrecibos.EditValue = dt.Rows[0]["recibos"] != System.DBNull.Value ? Decimal.Parse(dt.Rows[0]["recibos"].ToString()) : Decimal.Zero;
                    txtegresos.EditValue = dt.Rows[0]["egresos"] != System.DBNull.Value ? Decimal.Parse(dt.Rows[0]["egresos"].ToString()) : Decimal.Zero;
                    txtventas.EditValue = dt.Rows[0]["ventas"] != System.DBNull.Value ? Decimal.Parse(dt.Rows[0]["ventas"].ToString()) : Decimal.Zero;
                }
                else
                {
                    // A bank with no balance row shows every balance as 0.
                    txtsaldoinicial.EditValue = 0;
                    txtrecibos.EditValue = 0;
                    txtegresos.EditValue = 0;
                    txtventas.EditValue = 0;
                    txtdisponible.EditValue = 0;
                }

                // Totalizar runs once more after all four balances are set. The run fired by the
                // txtsaldoinicial change happened before the other three were loaded.
                Totalizar();
            }
            catch (Exception a_Error)
            {
                frmErrores Errores = new frmErrores(a_Error);
                Errores.BringToFront();
                Errores.ShowDialog(this);
                Errores.Dispose();
            }
            finally
            {
                dt.Dispose();
            }
        }

        /// <summary>
        /// Computes available balance = initial balance + sales + receipts − outgoings, for example
        /// 1000 + 300 + 200 − 150 = 1350. Null editors are set to 0 first so ToString does not
        /// fail. There is no try block, so a parse failure propagates to the caller.
        /// </summary>
        private void Totalizar()
        {
            if (txtsaldoinicial.EditValue == null) txtsaldoinicial.EditValue = 0;
            if (txtrecibos.EditValue == null) txtrecibos.EditValue = 0;
            if (txtegresos.EditValue == null) txtegresos.EditValue = 0;
            if (txtventas.EditValue == null) txtventas.EditValue = 0;

            txtdisponible.EditValue = decimal.Parse(txtsaldoinicial.EditValue.ToString()) + decimal.Parse(txtventas.EditValue.ToString()) +
                decimal.Parse(txtrecibos.EditValue.ToString()) - decimal.Parse(txtegresos.EditValue.ToString());
        }

        //--------------> Inicio de Eventos / Navegadores
        private void bbPrimero_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataTable dt = new DataTable();
            try
            {
                // An empty result (no banks at all) leaves the form as it is. These navigation
                // buttons are enabled only in browse mode, so they never discard an edit.
                dt = clsBancos.SeleccionarPrimerRegistro();

                if (dt.Rows.Count == 0) return;
                txtIdBanco.Text = dt.Rows[0]["IdBanco"].ToString();
                CargarBanco();
            }
            catch (Exception a_Error)
            {
                frmErrores Errores = new frmErrores(a_Error);
                Errores.BringToFront();
                Errores.ShowDialog(this);
                Errores.Dispose();
            }
            finally
            {
                dt.Dispose();
            }
        }

        private void bbAnterior_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataTable dt = new DataTable();
            try
            {
                // The previous record is found relative to the code now in txtIdBanco. At the
                // first bank nothing is returned and the form is left as it is.
                dt = clsBancos.SeleccionarAnteriorRegistro(txtIdBanco.Text);
                
                if (dt.Rows.Count == 0) return;
                txtIdBanco.Text = dt.Rows[0]["IdBanco"].ToString();
                CargarBanco();
            }
            catch (Exception a_Error)
            {
                frmErrores Errores = new frmErrores(a_Error);
                Errores.BringToFront();
                Errores.ShowDialog(this);
                Errores.Dispose();
            }
            finally
            {
                dt.Dispose();
            }
        }

        private void bbSiguiente_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataTable dt = new DataTable();
            try
            {
                // The next record is found relative to the current code. At the last bank the form
                // stays unchanged.
                dt = clsBancos.SeleccionarSiguienteRegistro(this.txtIdBanco.Text);

                if (dt.Rows.Count == 0) return;
                txtIdBanco.Text = dt.Rows[0]["IdBanco"].ToString();
                CargarBanco();
            }
            catch (Exception a_Error)
            {
                frmErrores Errores = new frmErrores(a_Error);
                Errores.BringToFront();
                Errores.ShowDialog(this);
                Errores.Dispose();
            }
            finally
            {
                dt.Dispose();
            }
        }

        private void bbUltimo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataTable dt = new DataTable();
            try
            {
                dt = clsBancos.SeleccionarUltimoRegistro();

                if (dt.Rows.Count == 0) return;
                txtIdBanco.Text = dt.Rows[0]["IdBanco"].ToString();
                CargarBanco();
            }
            catch (Exception a_Error)
            {
                frmErrores Errores = new frmErrores(a_Error);
                Errores.BringToFront();
                Errores.ShowDialog(this);
                Errores.Dispose();
            }
            finally
            {
                dt.Dispose();
            }
        }
        //--------------> Fin de Eventos / Navegadores

        private void bbEditar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // Editing requires a stored bank for the current code. After the form is cleared,
                // for example, the empty code fails this check.
                if (!clsBancos.ExisteBanco(this.txtIdBanco.Text))
                {
                    MessageBox.Show("El banco seleccionado no existe para ser editado!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                BloquearControles(false);
                BloqueaMenu(true);
                // Locking the code box keeps the key unchanged during the edit and makes Guardar
                // skip the duplicate check.
                txtIdBanco.Enabled = false;
                txtBanco.Focus();
            }
            catch (Exception a_Error)
            {
                frmErrores Errores = new frmErrores(a_Error);
                Errores.BringToFront();
                Errores.ShowDialog(this);
                Errores.Dispose();
            }
        }

        private void grdBancos_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // Browse mode is forced first, so a double-click drops any unsaved edit without
                // asking.
                BloquearControles(true);
                BloqueaMenu(false);
                DataRow dr = this.grdDetalle.GetDataRow(this.grdDetalle.FocusedRowHandle);
                // GetDataRow returns null when the focused handle is not a data row, such as the
                // auto-filter row this view shows.
                if (dr == null) return;
                txtIdBanco.Text = dr["IdBanco"].ToString();
                CargarBanco();
            }
            catch (Exception a_Error)
            {
                frmErrores Errores = new frmErrores(a_Error);
                Errores.BringToFront();
                Errores.ShowDialog(this);
                Errores.Dispose();
            }
        }

        private void bbImprimir_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // "Bancos" selects the report that drarolorReportes shows. The report opens as a modal
            // dialog centred on this form.
            drarolorReportes Reportes = new drarolorReportes("Bancos");
            Reportes.StartPosition = FormStartPosition.CenterParent;
            Reportes.ShowDialog();
        }

        private void bbCerrar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Close();
        }

        private void txtsaldoinicial_EditValueChanged(object sender, EventArgs e)
        {
            // Recomputes the available balance as the user types the initial balance. This is the
            // only balance editor that is not read-only.
            Totalizar();
        }
        
    }
}
