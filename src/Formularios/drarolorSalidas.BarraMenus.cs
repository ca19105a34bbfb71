/*
 * Drives the stock-exit document form. Ribbon buttons move through the documents of the chosen
 * consecutivo, load one into the header controls and materials grid, and switch between a locked
 * view and an edit state. IdConsecutivo is set once when the consecutivo is chosen and is needed
 * by every navigation and search call. gdtSerialesDocumento is loaded with a document and handed
 * back on save. Totalizar recomputes the totals boxes from the grid and GuardarSalida reads those
 * boxes, so totals must be current before saving. Edit and annul check permissions and can fall
 * back to an administrator login.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors.Repository;
using SELRAZO.ReglasNegocio;
using System.Linq;

namespace SELRAZO.Formularios
{
    public partial class drarolorSalidas : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region Ribbon

        /// <summary>
        /// Checks consecutivo, bodega and detail in that order, stopping at the first one missing,
        /// then passes header, grid and totals to clsSalidas.Guardar.
        /// </summary>
        private void GuardarSalida()
        {
            try
            {
                if (cmbConsecutivo.SelectedIndex == -1)
                {
                    MessageBox.Show("Debe seleccionar un consecutivo para poder continuar la salida!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (cmbIdBodega.SelectedIndex == -1)
                {
                    MessageBox.Show("Debe seleccionar una bodega de la lista!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbIdBodega.Focus();
                    return;
                }

                // Commits any value still being typed in a grid cell, so the row count and saved
                // data include it.
                vwMateriales.PostEditor();
                DataTable dt = (DataTable)grdMateriales.DataSource;
                if (dt.Rows.Count <= 0)
                {
                    MessageBox.Show("Para guardar el documento debe insertar al menos un registro en el detalle!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                string cIdProyecto = "";
                // The cost centre is optional; with nothing selected an empty id is sent.
                if (cmbCentroCosto.SelectedValue != null)
                    cIdProyecto = cmbCentroCosto.SelectedValue.ToString();

                // The totals are parsed from the text boxes that Totalizar fills, so a box holding
                // a non-number makes this throw into the catch.
                string cMensaje = clsSalidas.Guardar(IdConsecutivo, txtNumero.Text, chkAnulado.Checked, cmbIdBodega.SelectedValue.ToString(), txtCuentaDebito.Text, txtCuentaCredito.Text, txtObservaciones.Text, (DataTable)grdMateriales.DataSource, txtRecibe.Text, cIdProyecto, dtmFechaCreacion.DateTime, dtmFecha.DateTime, gdtSerialesDocumento,
                    decimal.Parse(txtTotalAntesDescuento.EditValue.ToString()), decimal.Parse(txtValorIVA.EditValue.ToString()), decimal.Parse(txtTotalImpoconsumo.EditValue.ToString()), decimal.Parse(txtTotalIPC.EditValue.ToString())
                    , decimal.Parse(txtTotalIBUA.EditValue.ToString()), decimal.Parse(txtTotalICUI.EditValue.ToString()), decimal.Parse(txtTotalDocumento.EditValue.ToString()));

                // An empty reply leaves the form in edit mode with nothing changed, so the user
                // can correct and retry.
                if (cMensaje == "") return;

                // The reply is the document number, which matters for a new document.
                txtNumero.Text = cMensaje;
                // After a save the form returns to view mode: controls locked and the navigation
                // menu back on.
                BloquearControles(true);
                BloqueaMenu(false);
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        /// <summary>
        /// Decides whether Edit and Annul stay available for a document of the given date.
        /// </summary>
        private void ValidarPermisos(DateTime fechadocumento)
        {
            DataTable dt = new DataTable();
            try
            {
                // Only year and month are compared. A document dated any day of the current month
                // keeps both buttons on without a database lookup.
                if(fechadocumento.Year == DateTime.Now.Year && fechadocumento.Month == DateTime.Now.Month)
                {
                    bbEditar.Enabled = true;
                    bbAnular.Enabled = true;
                    return;
                }

                dt = clsSeguridad.ValidarPermisos(Tag.ToString(), drarolorLogin.IdUsuario);
                // Both a missing permission row and a stored "False" disable the buttons. Any
                // other value leaves them as they were, not re-enabled.
                switch (dt.Rows.Count > 0 ? dt.Rows[0]["modificadocmesanteriores"].ToString() : "False")
                {
                    case "False":
                        bbEditar.Enabled = false;
                        bbAnular.Enabled = false;
                        break;
                }
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally { dt.Dispose(); }
        }

        /// <summary>
        /// Fills the whole form from the stored document. If the header is not found it returns at
        /// once, leaving the form as it was.
        /// </summary>
        private void CargarSalida(string Numero)
        {
            DataTable dt = new DataTable(), dtC = new DataTable();
            try
            {
                dtC = clsSalidas.Seleccionar(Numero);
                if (dtC.Rows.Count == 0) return;

                dt = clsSalidas.SeleccionarDetalle(Numero);
                // Totalizar writes each line's subtotal into SubTotal, so the column is added when
                // the detail query lacks it.
                if (!dt.Columns.Contains("SubTotal")) dt.Columns.Add("SubTotal", typeof(decimal));
                // The grid must be bound before Totalizar runs below, because Totalizar reads its
                // DataSource.
                grdMateriales.DataSource = dt;

                txtNumero.Text = dtC.Rows[0]["Numero"].ToString();
                cmbIdBodega.SelectedValue = dtC.Rows[0]["IdBodega"].ToString();
                cmbCentroCosto.SelectedValue = dtC.Rows[0]["idproyecto"].ToString();
                txtCuentaCredito.Text = dtC.Rows[0]["CuentaCredito"].ToString();
                txtCuentaDebito.Text = dtC.Rows[0]["CuentaDebito"].ToString();
                // An empty fecha falls back to the creation date, so the date box is never left
                // blank for a stored document.
                dtmFecha.Text = dtC.Rows[0]["fecha"].ToString() == "" ? dtC.Rows[0]["FechaCreacion"].ToString() : dtC.Rows[0]["fecha"].ToString();
                dtmFechaCreacion.Text = dtC.Rows[0]["FechaCreacion"].ToString();
                txtObservaciones.Text = dtC.Rows[0]["Observaciones"].ToString();
                txtRecibe.Text = dtC.Rows[0]["Recibe"].ToString();
                txtNumTraslado.Text = dtC.Rows[0]["numtraslado"].ToString();
                // Anulado must read "True" or "False"; anything else makes bool.Parse throw.
                chkAnulado.Checked = bool.Parse(dtC.Rows[0]["Anulado"].ToString());
                Totalizar();

                // Serials are loaded under the "SA" document type and this number, and
                // GuardarSalida sends them back.
                gdtSerialesDocumento = clsSeriales.Seleccionar("SA", txtNumero.Text);
                // Uses the date just shown, so it must follow the line that sets dtmFecha.
                ValidarPermisos(dtmFecha.DateTime);
                BloquearControles(true);
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally { dtC.Dispose(); dt.Dispose(); }
        }

        private void bbCancelar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataTable dt = new DataTable();
            try
            {
                // Looks up the number on screen to tell an unsaved new document from a stored one.
                dt = clsSalidas.Seleccionar(txtNumero.Text);
                if (dt.Rows.Count == 0)
                {
                    // The unsaved number has no stored row, so the "*NINGUNO*" number is loaded
                    // instead.
                    CargarSalida("*NINGUNO*");
                    BloquearControles(true);
                    BloqueaMenu(false);
                    return;
                }

                BloquearControles(true);
                BloqueaMenu(false);
                // A stored document is reloaded, dropping any unsaved changes made while editing.
                CargarSalida(txtNumero.Text);
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally { dt.Dispose(); }
        }

        private void bbPrimero_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataTable dt = new DataTable();
            try
            {
                // IdConsecutivo must be numeric; if no consecutivo was chosen it is empty,
                // int.Parse throws and the error form shows.
                dt = clsSalidas.SeleccionarPrimerRegistroConsecutivo(int.Parse(IdConsecutivo));
                if (dt.Rows.Count == 0) return;
                txtNumero.Text = dt.Rows[0]["Numero"].ToString();
                CargarSalida(txtNumero.Text);
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally { dt.Dispose(); }
        }

        private void bbAnterior_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataTable dt = new DataTable();
            try
            {
                // The previous document is found by creation date to the minute, formatted
                // "yyyy-MM-dd HH:mm", not by number.
                dt = clsSalidas.SeleccionarAnteriorRegistroConsecutivo(dtmFechaCreacion.DateTime.ToString("yyyy-MM-dd HH:mm"), int.Parse(IdConsecutivo));
                if (dt.Rows.Count == 0) return;
                txtNumero.Text = dt.Rows[0]["Numero"].ToString();
                CargarSalida(txtNumero.Text);
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally { dt.Dispose(); }
        }

        private void bbSiguiente_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataTable dt = new DataTable();
            try
            {
                // The next document is found from the number on screen within the consecutivo.
                dt = clsSalidas.SeleccionarSiguienteRegistroConsecutivo(txtNumero.Text, int.Parse(IdConsecutivo));
                if (dt.Rows.Count == 0) return;
                txtNumero.Text = dt.Rows[0]["Numero"].ToString();
                CargarSalida(txtNumero.Text);
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally { dt.Dispose(); }
        }

        private void bbUltimo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataTable dt = new DataTable();
            try
            {
                dt = clsSalidas.SeleccionarUltimoRegistroConsecutivo(int.Parse(IdConsecutivo));
                if (dt.Rows.Count == 0)
                {
                    // With no documents in the consecutivo, only the grid is rebound, to the
                    // detail of "*NINGUNO*"; the header controls are left as they were.
                    grdMateriales.DataSource = clsSalidas.SeleccionarDetalle("*NINGUNO*");
                    return;
                }
                txtNumero.Text = dt.Rows[0]["Numero"].ToString();
                CargarSalida(txtNumero.Text);
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally { dt.Dispose(); }
        }

        private void bbEditar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataTable dt = new DataTable(), dtU = new DataTable();
            try
            {
                // The permission row is looked up by the form's Tag and the logged-in user.
                dt = clsSeguridad.ValidarPermisos(Tag.ToString(), drarolorLogin.IdUsuario);
                if (dt.Rows.Count == 0)
                {
                    MessageBox.Show("El administrador no le ha otorgado permisos para editar este documento.", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else if (dt.Rows[0]["IdGrupo"].ToString() != "1")
                {
                    // "False" or an empty value opens a second login. The edit continues only if
                    // that user's credentials match and the user's Grupo is "1". Any other Editar
                    // value goes straight on.
                    switch (dt.Rows[0]["Editar"].ToString())
                    {
                        case "False":
                        case "":
                            MessageBox.Show("El administrador no le ha otorgado permisos para editar este documento.", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            drarolorLogin2 drarolor = new drarolorLogin2();
                            drarolor.ShowDialog();

                            // Closing the login box with an empty user or password cancels
                            // quietly, with no message.
                            if (drarolor.IdUsuario == "") return;
                            if (drarolor.ClaveUsuario == "") return;

                            dtU = clsSeguridad.ValidarUsuario(drarolor.IdUsuario, drarolor.ClaveUsuario);

                            if (dtU.Rows.Count == 0)
                            {
                                MessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            if (dtU.Rows[0]["Grupo"].ToString() != "1")
                            {
                                MessageBox.Show("El Usuario no tiene suficientes permisos para este proceso, debe ser un usuario administrador, por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            break;
                    }
                }
                
                // The document checks come after the permission step, so the second login can be
                // asked for even when nothing is loaded.
                if (txtNumero.Text.Trim() == "")
                {
                    MessageBox.Show("Debe seleccionar primero una salida para editarla!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (chkAnulado.Checked)
                {
                    MessageBox.Show("No se puede editar una salida anulada", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                BloquearControles(false);
                BloqueaMenu(true);
                // The warehouse stays fixed while editing an existing exit, even though the other
                // controls are unlocked.
                cmbIdBodega.Enabled = false;
            }
            catch(Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally { dtU.Dispose(); dt.Dispose(); }
        }

        /// <summary>
        /// Follows the same permission path as editing, but reads the Anular column.
        /// </summary>
        private void bbAnular_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataTable dt = new DataTable(), dtU = new DataTable();
            try
            {
                dt = clsSeguridad.ValidarPermisos(Tag.ToString(), drarolorLogin.IdUsuario);
                if (dt.Rows.Count == 0)
                {
                    MessageBox.Show("El administrador no le ha otorgado permisos para anular este documento.", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else if (dt.Rows[0]["IdGrupo"].ToString() != "1")
                {
                    switch (dt.Rows[0]["Anular"].ToString())
                    {
                        case "False":
                        case "":
                            MessageBox.Show("El administrador no le ha otorgado permisos para anular este documento.", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            drarolorLogin2 drarolor = new drarolorLogin2();
                            drarolor.ShowDialog();

                            if (drarolor.IdUsuario == "") return;
                            if (drarolor.ClaveUsuario == "") return;

                            dtU = clsSeguridad.ValidarUsuario(drarolor.IdUsuario, drarolor.ClaveUsuario);

                            if (dtU.Rows.Count == 0)
                            {
                                MessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            if (dtU.Rows[0]["Grupo"].ToString() != "1")
                            {
                                MessageBox.Show("El Usuario no tiene suficientes permisos para este proceso, debe ser un usuario administrador, por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            break;
                    }
                }

                if (chkAnulado.Checked)
                {
                    MessageBox.Show(string.Format("La salida {0} ya se encuentra anulada.", txtNumero.Text), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (MessageBox.Show(string.Format("¿Desea anular la salida {0} ?", txtNumero.Text), Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
                drarolorInputBox drarolorInput = new drarolorInputBox(Text, "Ingrese el motivo por el cual desea anular el documento");
                drarolorInput.ShowDialog();
                // A cancelled or empty reason stops the annulment, and nothing has been changed
                // yet at that point.
                if (drarolorInput.Valor == null || drarolorInput.Valor == "") return;
                
                // The reason is appended right after the existing observations, with no separator.
                txtObservaciones.Text += drarolorInput.Valor.ToString();
                chkAnulado.Checked = true;

                // Annulment is stored by saving the whole document with Anulado checked. The
                // reload then shows the stored state, which still shows the document as not
                // annulled if the save stopped at a validation.
                GuardarSalida();
                CargarSalida(txtNumero.Text);
            }
            catch(Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally { dtU.Dispose(); dt.Dispose(); }
        }

        /// <summary>
        /// Recomputes every totals box from the grid rows, writes each line's SubTotal, and returns
        /// the document total; on error it returns zero.
        /// </summary>
        private decimal Totalizar()
        {
            DataRow dr;
            DataTable dt = new DataTable(), dtU = new DataTable();
            try
            {
                // Pushes the row being edited into the DataTable so its values are counted.
                vwMateriales.UpdateCurrentRow();
                decimal totalPrecios, PreUnitarioTotal, total, descuento, neto, iva, totalIVAProducto, totalDesctoProducto, totalImpoconsumoProducto, totalSubTotal, unidades, totalImpoconsumo, totalIPC, totalIBUA, totalIBUAProducto, totalICUI, totalICUIProducto, totalDocumento;

                totalPrecios = 0;
                totalDocumento = 0;
                total = 0;
                PreUnitarioTotal = 0;
                neto = 0;
                descuento = 0;
                totalDesctoProducto = 0;
                iva = 0;
                totalIVAProducto = 0;
                totalSubTotal = 0;
                unidades = 0;
                totalImpoconsumo = 0;
                totalImpoconsumoProducto = 0;
                totalIPC = 0;
                totalIBUA = 0;
                totalIBUAProducto = 0;
                totalICUI = 0;
                totalICUIProducto = 0;

                dt = (DataTable)grdMateriales.DataSource;

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    dr = dt.Rows[i];
                    if (dr == null) break;
                    // Empty tax and value cells are written back as "0" in the row itself.
                    // Cantidad and Descuento are not defaulted, so they must already hold numbers
                    // or the parse throws into the catch.
                    if (dr["Valor"].ToString() == "") { dr["Valor"] = "0"; }
                    if (dr["IVA"].ToString() == "") { dr["IVA"] = "0"; }
                    if (dr["impoconsumo"].ToString() == "") { dr["impoconsumo"] = "0"; }
                    if (dr["ipc"].ToString() == "") { dr["ipc"] = "0"; }
                    if (dr["imp_ibua"].ToString() == "") { dr["imp_ibua"] = "0"; }
                    if (dr["imp_icui"].ToString() == "") { dr["imp_icui"] = "0"; }

                    totalPrecios = totalPrecios + decimal.Parse(dr["Valor"].ToString());

                    total = decimal.Parse(dr["Valor"].ToString()) * decimal.Parse(dr["Cantidad"].ToString());
                    // The line total minus its percent discount. Valor 1000, Cantidad 2 and
                    // Descuento 10 give total 2000 and PreUnitarioTotal 1800.
                    PreUnitarioTotal = ((decimal.MinusOne * total) * decimal.Parse(dr["Descuento"].ToString()) / (decimal)100) + total;
                    totalSubTotal = totalSubTotal + PreUnitarioTotal;

                    totalDesctoProducto = totalDesctoProducto + (total - PreUnitarioTotal);
                    // IVA, impoconsumo and ICUI are percentages of the discounted amount; with IVA
                    // 19 the 1800 above yields 342.
                    totalIVAProducto = PreUnitarioTotal * (decimal.Parse(dr["IVA"].ToString()) / (decimal)100);
                    iva = iva + totalIVAProducto;

                    totalImpoconsumoProducto = PreUnitarioTotal * (decimal.Parse(dr["impoconsumo"].ToString()) / (decimal)100);
                    totalImpoconsumo = totalImpoconsumo + totalImpoconsumoProducto;

                    totalICUIProducto = PreUnitarioTotal * (decimal.Parse(dr["imp_icui"].ToString()) / (decimal)100);
                    totalICUI = totalICUI + totalICUIProducto;

                    // IBUA and IPC are fixed amounts per unit: Cantidad times the rate, not a
                    // percentage.
                    totalIBUAProducto = decimal.Parse(dr["Cantidad"].ToString()) * decimal.Parse(dr["imp_ibua"].ToString());
                    totalIBUA = totalIBUA + totalIBUAProducto;

                    totalPrecios = totalPrecios + (decimal.Parse(dr["Valor"].ToString()) * decimal.Parse(dr["Cantidad"].ToString()));
                    if (dr["SubTotal"].ToString() == "") { dr["SubTotal"] = "0"; }

                    totalIPC = totalIPC + (decimal.Parse(dr["Cantidad"].ToString()) * decimal.Parse(dr["ipc"].ToString()));
                    // SubTotal holds the line total before discount (2000 in the example), so
                    // neto, shown before discount, sums these.
                    dr["SubTotal"] = total;
                    neto = neto + decimal.Parse(dr["SubTotal"].ToString());
                    unidades = unidades + decimal.Parse(dr["Cantidad"].ToString());

                }

                // Totals are rounded to whole units with halves going away from zero, so 341.5
                // becomes 342.
                neto = Math.Round(neto, MidpointRounding.AwayFromZero);
                totalSubTotal = Math.Round(totalSubTotal, MidpointRounding.AwayFromZero);
                descuento = Math.Round(descuento, MidpointRounding.AwayFromZero);
                totalDesctoProducto = Math.Round(totalDesctoProducto, MidpointRounding.AwayFromZero);
                iva = Math.Round(iva, MidpointRounding.AwayFromZero);
                totalImpoconsumo = Math.Round(totalImpoconsumo, MidpointRounding.AwayFromZero);
                totalIBUA = Math.Round(totalIBUA, MidpointRounding.AwayFromZero);
                totalICUI = Math.Round(totalICUI, MidpointRounding.AwayFromZero);
                

                txtTotalUnidades.EditValue = unidades;
                txtTotalAntesDescuento.EditValue = neto;

                totalDocumento = totalSubTotal - descuento;
                txtValorIVA.EditValue = iva;
                txtTotalImpoconsumo.EditValue = totalImpoconsumo;
                txtTotalIPC.EditValue = Math.Round(totalIPC, MidpointRounding.AwayFromZero);
                txtTotalICUI.EditValue = totalICUI;
                txtTotalIBUA.EditValue = totalIBUA;
                // The document total is the discounted subtotal plus all taxes. The example line
                // gives 1800 + 342 = 2142 when the other taxes are zero.
                txtTotalDocumento.EditValue = totalSubTotal + decimal.Parse(txtValorIVA.EditValue.ToString()) + totalImpoconsumo + totalIBUA + totalICUI + Math.Round(totalIPC, MidpointRounding.AwayFromZero);
                return decimal.Parse(txtTotalDocumento.EditValue.ToString());

            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
                return decimal.Zero;
            }
            finally { dt.Dispose(); dtU.Dispose(); dr = null; }
        }

        private void ImprimirSalida()
        {
            try
            {
                // Without a document number there is nothing to print.
                if (txtNumero.Text == "") return;
                drarolorReporteSalidas drarolor = new drarolorReporteSalidas(txtNumero.Text);
                drarolor.StartPosition = FormStartPosition.CenterScreen;
                drarolor.BringToFront();
                drarolor.ShowDialog();
                drarolor.Dispose();
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        #endregion

        #region Eventos

        private void vwbusqueda_ColumnFilterChanged(object sender, EventArgs e)
        {
            string cFiltro;

            // Builds a LIKE filter on the focused column from its focused value, with single
            // quotes doubled. A value d'a becomes '%d''a%'.
            cFiltro = vwbusqueda.FocusedColumn + " like '%" + Convert.ToString(vwbusqueda.FocusedValue).Replace("'", "''") + "%'";
            // The search is limited to the current consecutivo, so IdConsecutivo must already be
            // set.
            grdbusqueda.DataSource = clsSalidas.SeleccionarFiltradoConsecutivo(cFiltro, int.Parse(IdConsecutivo));

            vwbusqueda.RefreshData();
        }

        private void vwbusqueda_DoubleClick(object sender, EventArgs e)
        {
            // A double-click on an empty area gives no row and is ignored.
            DataRow dr = vwbusqueda.GetDataRow(vwbusqueda.FocusedRowHandle);
            if (dr == null) return;
            CargarSalida(dr["Numero"].ToString());
        }

        private void grdMateriales_DoubleClick(object sender, EventArgs e)
        {
            // Only acts while the document is in edit mode, signalled by the Save button being
            // enabled.
            if (!bbGuardar.Enabled) return;

            DataRow dr = vwMateriales.GetDataRow(vwMateriales.FocusedRowHandle);
            if (dr == null)
            {
                return;
            }
        }

        private void cmbConsecutivo_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                SeleccionConsecutivo();
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        #endregion

        #region Funciones

        private void SeleccionConsecutivo()
        {
            // With no valid selection the consecutivo is cleared, so navigation calls that parse
            // it will fail until one is chosen.
            if (cmbConsecutivo.SelectedValue == null)
            {
                MessageBox.Show("Debe seleccionar un consecutivo válido de la lista!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                IdConsecutivo = "";
                cmbConsecutivo.Focus();
            }
            else
            {
                ribbon.Enabled = true;
                BloqueaMenu(false);
                grdbusqueda.Enabled = true;
                // The consecutivo is fixed once chosen, because its combo is disabled; the ribbon
                // and search grid only open after this.
                IdConsecutivo = cmbConsecutivo.SelectedValue.ToString();
                cmbConsecutivo.Enabled = false;
            }
        }

        #endregion

        #region Formulario

        private void bbImprimir_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ImprimirSalida();
        }

        private void bbAyuda_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The form's Tag selects the help content to show.
            drarolorCapacitacion drarolor = new drarolorCapacitacion(Tag.ToString());
            drarolor.Show();

        }

        private void bbCerrar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Close();
        }

        private void grdMateriales_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+C copies the focused cell's display text. Setting Handled stops the grid from
            // running its own copy.
            if (e.Control == true && e.KeyCode == Keys.C)
            {
                if (!string.IsNullOrEmpty(vwMateriales.GetFocusedDisplayText())) Clipboard.SetText(vwMateriales.GetFocusedDisplayText());
                e.Handled = true;
            }
        }

        #endregion

        private void btnCargarPlantilla_Click(object sender, EventArgs e)
        {
            DataTable dt = new DataTable();
            try
            {
                // Templates load only in edit mode, shown by New being disabled, and only once a
                // warehouse is chosen, because prices depend on it.
                if (bbNuevo.Enabled) return;
                if (cmbIdBodega.SelectedValue == null) return;

                drarolorConsultarPlantillas drarolor = new drarolorConsultarPlantillas("SA", "Plantillas de salidas de inventario");
                drarolor.ShowDialog();
                DataRow dr = drarolor.drRegistroSeleccionado;
                if (dr == null) return;

                // The template's detail is read with its Codigo as the document number.
                dt = clsSalidas.SeleccionarDetalle(dr["Codigo"].ToString());
                // The detail must not already contain SubTotal, or Add throws; the catch then
                // shows the error.
                dt.Columns.Add("SubTotal", typeof(float));
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DataTable dtf = clsReferencias.SeleccionarCompras(dt.Rows[i]["IdReferencia"].ToString(), cmbIdBodega.SelectedValue.ToString());
                    if(dtf.Rows.Count > 0)
                    {
                        // The warehouse's PrecioInicial is used when positive, otherwise Costo.
                        // PrecioInicial 0 with Costo 1500 sets Valor to 1500.
                        if (double.Parse(dtf.Rows[0]["PrecioInicial"].ToString()) <= 0)
                            dt.Rows[i]["Valor"] = dtf.Rows[0]["Costo"];
                        else
                            dt.Rows[i]["Valor"] = dtf.Rows[0]["PrecioInicial"];
                    }
                }
                grdMateriales.DataSource = dt;
                // Runs after rebinding so the totals reflect the template's lines and prices.
                Totalizar();
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally { dt.Dispose(); }
        }

        private void btnCrearPlantilla_Click(object sender, EventArgs e)
        {
            try
            {
                // A template is built from a stored exit, so a number is needed.
                if (txtNumero.Text.Trim() == "") return;

                drarolorMaestroPlantillas drarolor = new drarolorMaestroPlantillas(txtNumero.Text, "SA");
                // The template form is discarded without being shown when the user lacks
                // permission for it.
                if (!SELRAZO.ReglasNegocio.General.ValidarPermisosFormulario((DevExpress.XtraBars.Ribbon.RibbonForm)drarolor))
                {
                    drarolor.Dispose();
                    return;
                }
                // Shown only when no copy of it is already open.
                if (!SELRAZO.ReglasNegocio.General.ValidaFormAbierto(drarolor))
                {
                    drarolor.StartPosition = FormStartPosition.CenterScreen;
                    drarolor.Show();
                }
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

    }

}
