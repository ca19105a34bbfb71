/*
 * Implements the ribbon actions of an inbound-entry form: cancel, move to the first, previous,
 * next or last entry of the selected consecutive, edit, void and print, along with saving, loading
 * and totalling an entry. Each navigation handler asks clsEntradas for a row, writes its Numero
 * into txtNumero and then calls CargarEntrada. CargarEntrada fills the header controls and the
 * detail grid, recomputes the totals with Totalizar, locks the controls and finally calls
 * ValidarPermisos. Edit and void first check permissions with clsSeguridad and may ask for an
 * administrator login. GuardarEntrada validates the form, sends the header, the detail and the
 * totals to clsEntradas.Guardar, and reloads the number it returns.
 */
using SELRAZO.ReglasNegocio;
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using System.Data.SqlClient;
using DevExpress.XtraSplashScreen;

namespace SELRAZO.Formularios
{
    public partial class drarolorEntradas : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Discards unsaved changes by reloading the current number from storage. If that number is
        /// not stored, it loads the literal "*NINGUNO*" instead. Either way the controls end up
        /// locked and the menu goes back to browse mode.
        /// </summary>
        private void bbCancelar_ItemClick(object sender, ItemClickEventArgs e)
        {
            DataTable dt = new DataTable();
            try
            {
                dt = clsEntradas.Seleccionar(txtNumero.Text);
                if (dt.Rows.Count==0)
                {
                    CargarEntrada("*NINGUNO*");
                    BloquearControles(true);
                    BloqueaMenu(false);
                    return;
                }
                // Locking happens before loading, so the form is locked even if CargarEntrada
                // returns early or fails.
                BloquearControles(true);
                BloqueaMenu(false);
                CargarEntrada(txtNumero.Text);
            }
            catch (Exception ex)
            {
                frmErrores f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }
            finally
            {
                dt.Dispose();
            }
        }
        
        /// <summary>
        /// Loads the first entry of the consecutive held in IdConsecutivo. int.Parse throws if
        /// IdConsecutivo is not numeric, and the error goes to the catch. An empty result leaves
        /// the form unchanged.
        /// </summary>
        private void bbPrimero_ItemClick(object sender, ItemClickEventArgs e)
        {
            DataTable dt = new DataTable();
            try
            {
                dt = clsEntradas.SeleccionarPrimerRegistroConsecutivo(int.Parse(IdConsecutivo));
                if (dt.Rows.Count == 0) return;
                txtNumero.Text = dt.Rows[0]["Numero"].ToString();
                CargarEntrada(txtNumero.Text);
            }
            catch (Exception ex)
            {
                frmErrores f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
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
                // The previous entry is found from the creation date, formatted to the minute
                // ("yyyy-MM-dd HH:mm"), so seconds are not part of the key sent to the query.
                dt = clsEntradas.SeleccionarAnteriorRegistroConsecutivo(dtmFechaCreacion.DateTime.ToString("yyyy-MM-dd HH:mm"), int.Parse(IdConsecutivo));
                if (dt.Rows.Count == 0) return;
                txtNumero.Text = dt.Rows[0]["Numero"].ToString();
                CargarEntrada(txtNumero.Text);
            }
            catch (Exception ex)
            {
                frmErrores f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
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
                // Unlike the previous-entry search, this one is keyed by the current Numero rather
                // than by a date.
                dt = clsEntradas.SeleccionarSiguienteRegistroConsecutivo(txtNumero.Text, int.Parse(IdConsecutivo));
                if (dt.Rows.Count == 0) return;
                txtNumero.Text = dt.Rows[0]["Numero"].ToString();
                CargarEntrada(txtNumero.Text);
            }
            catch (Exception ex)
            {
                frmErrores f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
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
                // Same pattern as the first-entry search, but asks for the last row of the
                // consecutive.
                dt = clsEntradas.SeleccionarUltimoRegistroConsecutivo(int.Parse(IdConsecutivo));
                if (dt.Rows.Count == 0) return;
                txtNumero.Text = dt.Rows[0]["Numero"].ToString();
                CargarEntrada(txtNumero.Text);
            }
            catch (Exception ex)
            {
                frmErrores f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }
            finally
            {
                dt.Dispose();
            }
        }

        /// <summary>
        /// Allows editing only after passing several checks in order: the permission check or an
        /// administrator override, a selected number, an entry that is not voided, and an entry
        /// that is the latest record. Then it unlocks the controls and switches the menu to edit
        /// mode.
        /// </summary>
        private void bbEditar_ItemClick(object sender, ItemClickEventArgs e)
        {
            DataTable dt = new DataTable();
            DataTable dtPermisos = new DataTable();
            try
            {
                // this.Tag identifies the form to the permission query. A null Tag throws
                // NullReferenceException here, which goes to the catch.
                dtPermisos = clsSeguridad.ValidarPermisos(this.Tag.ToString(), drarolorLogin.IdUsuario);
                if (dtPermisos.Rows.Count == 0)
                {
                    MessageBox.Show("El administrador no le ha otorgado permisos para editar este documento.", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else
                {
                    // A user whose group is "1" (compared as a string) skips the check on the
                    // Editar column. For any other group, an Editar value other than "False" or
                    // empty lets the user continue.
                    if (dtPermisos.Rows[0]["IdGrupo"].ToString() != "1")
                    {
                        switch (dtPermisos.Rows[0]["Editar"].ToString())
                        {
                            case "False":
                            case "":
                                MessageBox.Show("El administrador no le ha otorgado permisos para editar este documento!", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                // The second login is an override. It succeeds only when those
                                // credentials validate and their Grupo is "1".
                                drarolorLogin2 login = new drarolorLogin2();
                                login.ShowDialog();
                                // If either field is empty, the handler exits silently without a
                                // message.
                                if (login.IdUsuario == "") return;
                                if (login.ClaveUsuario == "") return;
                                dt = clsSeguridad.ValidarUsuario(login.IdUsuario, login.ClaveUsuario);
                                if (dt.Rows.Count == 0)
                                {
                                    MessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                                if (dt.Rows[0]["Grupo"].ToString() != "1")
                                {
                                    MessageBox.Show("El Usuario no tiene suficientes permisos para este proceso, debe ser un usuario administrador, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                                break;
                            default:
                                break;
                        }
                    }
                }
                if (txtNumero.Text.Trim() == "")
                {
                    MessageBox.Show("Debe seleccionar primero una entrada para editarla!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (chkAnulado.Checked)
                {
                    MessageBox.Show("No se puede editar una entrada anulada", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // UltimoRegistro takes no consecutivo, so only the number it returns can be
                // edited. Any older entry is refused.
                if (clsEntradas.UltimoRegistro() != txtNumero.Text)
                {
                    MessageBox.Show("El documento no se puede modificar porque no es el último!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                BloquearControles(false);
                BloqueaMenu(true);
                // The warehouse and client stay disabled during editing even though
                // BloquearControles(false) unlocked the other controls.
                cmbIdBodega.Enabled = false;
                txtIdCliente.Enabled = false;
                cmbIdBodega.Focus();

            }
            catch (Exception ex)
            {
                frmErrores f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }
            finally
            {
                dtPermisos.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Uses the same permission gate as editing, but checks the Anular column. Then it requires
        /// an entry that is not already voided, a Yes confirmation and a non-empty reason before
        /// marking and saving.
        /// </summary>
        private void bbAnular_ItemClick(object sender, ItemClickEventArgs e)
        {
            DataTable dt = new DataTable();
            DataTable dtPermisos = new DataTable();
            try
            {
                dtPermisos = clsSeguridad.ValidarPermisos(this.Tag.ToString(), drarolorLogin.IdUsuario);
                if (dtPermisos.Rows.Count == 0)
                {
                    MessageBox.Show("El administrador no le ha otorgado permisos para anular este documento!", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else
                {
                    if (dtPermisos.Rows[0]["IdGrupo"].ToString() != "1")
                    {
                        switch (dtPermisos.Rows[0]["Anular"].ToString())
                        {
                            case "False":
                            case "":
                                MessageBox.Show("El administrador no le ha otorgado permisos para anular este documento!", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                drarolorLogin2 login = new drarolorLogin2();
                                login.ShowDialog();
                                if (login.IdUsuario == "") return;
                                if (login.ClaveUsuario == "") return;
                                dt = clsSeguridad.ValidarUsuario(login.IdUsuario, login.ClaveUsuario);
                                if (dt.Rows.Count == 0)
                                {
                                    MessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                                if (dt.Rows[0]["Grupo"].ToString() != "1")
                                {
                                    MessageBox.Show("El Usuario no tiene suficientes permisos para este proceso, debe ser un usuario administrador, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                                break;
                            default:
                                break;
                        }
                    }
                }
                if (chkAnulado.Checked)
                {
                    MessageBox.Show(string.Format("La entrada {0} ya se encuentra anulada.", txtNumero.Text), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Answering No leaves the entry untouched.
                if (MessageBox.Show(string.Format("¿Desea anular la entrada {0} ?", txtNumero.Text), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
                drarolorInputBox f = new drarolorInputBox(this.Text, "Ingrese el motivo por el cual desea anular el documento");
                f.ShowDialog();
                // A null or empty reason cancels before anything on the form changes.
                if (f.Valor == null || f.Valor == "") return;
                // The reason is added directly to the end of the existing observations, with no
                // separator.
                txtObservaciones.Text += f.Valor.ToString();
                // GuardarEntrada saves chkAnulado.Checked, so the flag must be set before the save
                // call. If GuardarEntrada's own checks stop the save, the reload that follows
                // restores the stored flag and observations.
                chkAnulado.Checked = true;
                GuardarEntrada();
                CargarEntrada(txtNumero.Text);
            }
            catch (Exception ex)
            {
                frmErrores f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }
            finally
            {
                dtPermisos.Dispose();
                dt.Dispose();
            }
        }

        private void bbImprimir_ItemClick(object sender, ItemClickEventArgs e)
        {
            Imprimir();
        }

        /// <summary>
        /// Checks the form in this order: consecutivo, warehouse, optional client, then at least
        /// one detail row. Each failure shows a warning and returns without saving.
        /// </summary>
        private void GuardarEntrada()
        {
            DataTable dt = new DataTable();
            try
            {
                if (cmbConsecutivo.SelectedIndex == -1)
                {
                    MessageBox.Show("Debe seleccionar un consecutivo para poder continuar la entrada!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (cmbIdBodega.SelectedIndex == -1)
                {
                    MessageBox.Show("Debe seleccionar una bodega de la lista!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbIdBodega.Focus();
                    return;
                }
                // The client is optional. It is checked against clsClientes only when text has
                // been typed.
                if (txtIdCliente.Text.Trim() != "")
                {
                    if (!clsClientes.ExisteCliente(txtIdCliente.Text.Trim()))
                    {
                        MessageBox.Show("Debe ingresar un cliente válido.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtIdCliente.Focus();
                        return;
                    }
                }
                // PostEditor commits the value in the grid cell being edited into the DataTable.
                // Without it, the last typed value would be left out of the save.
                vwMateriales.PostEditor();
                dt = (DataTable)grdMateriales.DataSource;
                if (!(dt.Rows.Count>0))
                {
                    MessageBox.Show("Para guardar el documento debe insertar al menos un registro en el detalle!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The selected project value is passed as the strObservacion argument. When no
                // project is selected, an empty string is sent.
                string strObservacion = "";
                if (cmbIdProyecto.SelectedValue != null) strObservacion = cmbIdProyecto.SelectedValue.ToString();
                // Guardar returns the document number, which is written back to txtNumero. The
                // totals are parsed from the total editors, so they reflect the last Totalizar
                // run. A null or non-numeric EditValue throws here.
                txtNumero.Text = clsEntradas.Guardar("", this.IdConsecutivo, txtNumero.Text, chkAnulado.Checked, cmbIdBodega.SelectedValue.ToString(), txtCuentaDebito.Text, txtCuentaCredito.Text, txtObservaciones.Text,
                    (DataTable)grdMateriales.DataSource, strObservacion, null, dtmFecha.DateTime, txtIdCliente.Text, decimal.Parse(txtTotalAntesDescuento.EditValue.ToString()),
                    decimal.Parse(txtValorIVA.EditValue.ToString()), decimal.Parse(txtTotalImpoconsumo.EditValue.ToString()), decimal.Parse(txtTotalIPC.EditValue.ToString()), decimal.Parse(txtTotalIBUA.EditValue.ToString()),
                        decimal.Parse(txtTotalICUI.EditValue.ToString()), decimal.Parse(txtTotalDocumento.EditValue.ToString()));
                // After saving, the form is locked and reloaded from storage, so it shows the
                // stored values.
                BloquearControles(true);
                BloqueaMenu(false);
                CargarEntrada(txtNumero.Text.Trim());
            }
            catch (Exception ex)
            {
                frmErrores f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }
            finally
            {
                dt.Dispose();
            }
        }
        
        /// <summary>
        /// Loads the header first. If no header row exists, it returns and leaves the form as it
        /// was. Otherwise it binds the detail, fills every header control, loads the client,
        /// recomputes the totals, locks the controls and applies ValidarPermisos.
        /// </summary>
        private void CargarEntrada(string Numero)
        {
            DataTable dtControles = new DataTable();
            DataTable dt = new DataTable();
            try
            {
                dtControles = clsEntradas.Seleccionar(Numero);
                if (dtControles.Rows.Count == 0) return;
                dt = clsEntradas.SeleccionarDetalle(Numero);
                // Totalizar reads and writes dr["SubTotal"], so the column must exist before the
                // table is bound. Without it, accessing the column would throw.
                if (!dt.Columns.Contains("SubTotal")) dt.Columns.Add("SubTotal", typeof(decimal));
                grdMateriales.DataSource = dt;
                txtNumero.Text = dtControles.Rows[0]["Numero"].ToString();
                cmbIdBodega.SelectedValue = dtControles.Rows[0]["IdBodega"].ToString();
                cmbIdProyecto.SelectedValue = dtControles.Rows[0]["IdProyecto"].ToString();
                txtCuentaCredito.Text = dtControles.Rows[0]["CuentaCredito"].ToString();
                txtCuentaDebito.Text = dtControles.Rows[0]["CuentaDebito"].ToString();
                dtmFechaCreacion.Text = dtControles.Rows[0]["FechaCreacion"].ToString();
                // An empty fecha falls back to the creation date.
                dtmFecha.Text = dtControles.Rows[0]["fecha"].ToString() == "" ? dtControles.Rows[0]["FechaCreacion"].ToString() : dtControles.Rows[0]["fecha"].ToString();
                txtObservaciones.Text = dtControles.Rows[0]["Observaciones"].ToString();
                // bool.Parse accepts only "True" or "False" (case-insensitive). A DBNull value
                // turns into "" and throws FormatException, which goes to the catch.
                chkAnulado.Checked = bool.Parse(dtControles.Rows[0]["Anulado"].ToString());
                txtIdCliente.Text = dtControles.Rows[0]["idcliente"].ToString();
                if (txtIdCliente.Text.Trim() != "") CargarCliente();
                // The totals shown are recalculated from the detail rows, not read from the header
                // row.
                Totalizar();
                BloquearControles(true);
                // Runs last, after the controls are locked, and receives the creation date just
                // loaded.
                ValidarPermisos(dtmFechaCreacion.DateTime);
            }
            catch (Exception ex)
            {
                frmErrores f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }
            finally
            {
                dtControles.Dispose();
                dt.Dispose();
            }
        }
        
        /// <summary>
        /// Does nothing when no number is loaded. Otherwise it opens the entry report modally for
        /// the current number.
        /// </summary>
        private void Imprimir()
        {
            try
            {
                if (txtNumero.Text == "") return;
                drarolorReporteEntradas f = new drarolorReporteEntradas(txtNumero.Text);
                f.StartPosition = FormStartPosition.CenterScreen;
                f.BringToFront();
                f.ShowDialog();
                f.Dispose();

            }
            catch (Exception ex)
            {
                frmErrores f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }
        }

        /// <summary>
        /// Recalculates every total from the grid's DataTable, writes each total to its editor and
        /// returns the document total. Example row: Valor 1000, Cantidad 3, Descuento 10, IVA 19,
        /// ipc 50 gives SubTotal 3000, net 2700, IVA 513 and IPC 150. The document total is then
        /// 2700 + 513 + 150 = 3363.
        /// </summary>
        private decimal Totalizar()
        {
            DataRow dr;
            DataTable dt = new DataTable();
            try
            {
                // Pushes pending edits of the focused grid row into the DataTable so they are
                // included in the totals.
                vwMateriales.UpdateCurrentRow();
                decimal decImpoconsumoUnitario, decSubTotal, decIVA, decTotalNeto, decTotalIVA, decTotalImpoconsumo, decTotalAntesDscto;
                decimal decTotalNetoDocumento, decTotalUnidades;
                decimal TotalIPC, TotalIBUA, TotalICUI;
                decTotalIVA = decimal.Zero; decTotalImpoconsumo = decimal.Zero; decTotalNetoDocumento = decimal.Zero; TotalIPC = decimal.Zero;
                decTotalAntesDscto = decimal.Zero; TotalIBUA = decimal.Zero; TotalICUI = decimal.Zero; decTotalUnidades = decimal.Zero;
                dt = (DataTable)grdMateriales.DataSource;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    dr = dt.Rows[i];
                    if (dr == null) break;
                    // Blank tax and price fields are set to "0" so decimal.Parse succeeds.
                    // Cantidad and Descuento are not defaulted, so a blank value there throws and
                    // the method returns zero.
                    if (dr["Valor"].ToString() == "") dr["Valor"] = "0";
                    if (dr["IVA"].ToString() == "") dr["IVA"] = "0";
                    if (dr["impoconsumo"].ToString() == "") dr["impoconsumo"] = "0";
                    if (dr["ipc"].ToString() == "") dr["ipc"] = "0";
                    if (dr["imp_ibua"].ToString() == "") dr["imp_ibua"] = "0";
                    if (dr["imp_icui"].ToString() == "") dr["imp_icui"] = "0";
                    decSubTotal = decimal.Parse(dr["Valor"].ToString()) * decimal.Parse(dr["Cantidad"].ToString());
                    // Multiplying by MinusOne subtracts the discount percentage. For example, 3000
                    // - 3000 × 10 / 100 = 2700.
                    decTotalNeto = decimal.MinusOne * decSubTotal * decimal.Parse(dr["Descuento"].ToString()) / 100 + decSubTotal;
                    decTotalNetoDocumento += decTotalNeto;
                    // IVA, impoconsumo and ICUI are percentages of the discounted net amount.
                    decIVA = decTotalNeto * (decimal.Parse(dr["IVA"].ToString()) / 100);
                    decTotalIVA += decIVA;
                    decImpoconsumoUnitario = decTotalNeto * (decimal.Parse(dr["impoconsumo"].ToString()) / 100);
                    decTotalImpoconsumo += decImpoconsumoUnitario;
                    TotalICUI += decTotalNeto * (decimal.Parse(dr["imp_icui"].ToString()) / 100);
                    // IBUA and IPC are not percentages. They are per-unit amounts multiplied by
                    // Cantidad, for example 3 × 50 = 150.
                    TotalIBUA += decimal.Parse(dr["Cantidad"].ToString()) * decimal.Parse(dr["imp_ibua"].ToString());
                    if (dr["SubTotal"].ToString() == "") dr["SubTotal"] = "0";
                    TotalIPC += decimal.Parse(dr["Cantidad"].ToString()) * decimal.Parse(dr["ipc"].ToString());
                    dr["SubTotal"] = decSubTotal;
                    // Adds up the unrounded per-row subtotals. Only the document-level totals are
                    // rounded below.
                    decTotalAntesDscto += decimal.Parse(dr["SubTotal"].ToString());
                    decTotalUnidades += decimal.Parse(dr["Cantidad"].ToString());
                }
                // Rounds to whole units, with midpoints going away from zero: 2.5 becomes 3 and
                // -2.5 becomes -3.
                decTotalAntesDscto=Math.Round(decTotalAntesDscto,MidpointRounding.AwayFromZero);
                decTotalNetoDocumento = Math.Round(decTotalNetoDocumento, MidpointRounding.AwayFromZero);
                decTotalIVA = Math.Round(decTotalIVA, MidpointRounding.AwayFromZero);
                decTotalImpoconsumo = Math.Round(decTotalImpoconsumo, MidpointRounding.AwayFromZero);
                TotalIBUA = Math.Round(TotalIBUA, MidpointRounding.AwayFromZero);
                TotalICUI = Math.Round(TotalICUI, MidpointRounding.AwayFromZero);
                txtTotalUnidades.EditValue = decTotalUnidades;
                txtTotalAntesDescuento.EditValue = decTotalAntesDscto;
                txtValorIVA.EditValue = decTotalIVA;
                txtTotalImpoconsumo.EditValue = decTotalImpoconsumo;
                // IPC is rounded only where it is shown and where it is added to the document
                // total. The TotalIPC variable itself stays unrounded.
                txtTotalIPC.EditValue = Math.Round(TotalIPC, MidpointRounding.AwayFromZero);
                txtTotalICUI.EditValue = TotalICUI;
                txtTotalIBUA.EditValue = TotalIBUA;
                // The document total adds up the rounded components. IVA is taken back from its
                // editor rather than from the variable.
                txtTotalDocumento.EditValue = decTotalNetoDocumento + decimal.Parse(txtValorIVA.EditValue.ToString()) + decTotalImpoconsumo + TotalIBUA + TotalICUI + Math.Round(TotalIPC, MidpointRounding.AwayFromZero);
                return decimal.Parse(txtTotalDocumento.EditValue.ToString());
            }
            catch (Exception ex)
            {
                frmErrores f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
                // After the error dialog, zero is returned. Editors set before the failure keep
                // their new values.
                return decimal.Zero;
            }
            finally
            {
                dr = null;
                dt.Dispose();
            }
        }
    }
}
