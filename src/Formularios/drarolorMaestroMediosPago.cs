/*
 * Maintains the payment-method master records through a ribbon form with a browse mode and an edit
 * mode. Load fills the grid from clsMediosPago.Seleccionar(), hides several columns, binds the
 * bank lookup and opens in browse mode. The navigation buttons and a grid double-click each write
 * a code into txtCodigo and then call CargarMediosPago, which reads the record again by that code
 * and fills the editors. Nuevo and Editar unlock the editors and switch the ribbon to
 * Guardar/Cancelar; Guardar validates, saves, refreshes the grid and returns to browse mode.
 * txtCodigo.Text is the shared key that every load, edit check and save reads, and
 * txtCodigo.Enabled tells a new record from an edit.
 */
#pragma warning disable CS0219

using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Data;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    public partial class drarolorMaestroMediosPago : DevExpress.XtraBars.Ribbon.RibbonForm
    {        
        public drarolorMaestroMediosPago()
        {
            InitializeComponent();
            // Assigns the same Tag value that InitializeComponent sets, so the value still holds
            // after construction if the designer setting changes.
            this.Tag = "117";
        }
      
        private void drarolorMaestroMediosPago_Load(object sender, EventArgs e)
        {
            try
            {
                 grdDetalle.DataSource = clsMediosPago.Seleccionar();
                 // These column names must exist in the table that Seleccionar returns, or the
                 // lookup fails and the error form opens. Any columns hidden before that point
                 // stay hidden.
                 vwDetalle.Columns["visiblepos"].Visible = false;
                 vwDetalle.Columns["muevebancos"].Visible = false;

                 vwDetalle.Columns["Retencion"].Visible = false;
                 vwDetalle.Columns["idbanco"].Visible = false;
                 vwDetalle.Columns["Cuenta"].Visible = false;

                 // Load binds the list from SeleccionarTodosCombo, while bbNuevo rebinds it to
                 // SeleccionarActivosCombo. The lookup matches EditValue against the idbanco
                 // column and shows the banco column.
                 cmbbanco.Properties.DataSource = clsBancos.SeleccionarTodosCombo();
                 cmbbanco.Properties.ValueMember = "idbanco";
                 cmbbanco.Properties.DisplayMember = "banco";

                 // A plain string comparison. Any value other than "1", including null, leaves the
                 // Cuenta label and editor hidden.
                 if (drarolorLogin.ManejaInterfazContable == "1")
                 {
                     labelCuenta.Visible = true;
                     txtCuenta.Visible = true;
                 }

                // Opens in browse mode: editors disabled, navigation enabled, Guardar and Cancelar
                // disabled.
                BloquearControles(true);
                BloqueaMenu(false);
            }
            catch (Exception ex)
            {
                frmErrores Mensaje = new frmErrores(ex);
                Mensaje.BringToFront();
                Mensaje.ShowDialog(this);
                Mensaje.Dispose();
            }
        }

        /// <summary>
        /// Disabling groupControl1 locks every editor inside it at once. txtCodigo's own Enabled
        /// flag is set separately by bbNuevo and bbEditar.
        /// </summary>
        public void BloquearControles(bool bloquea)
        {
            try
            {
                if (bloquea)
                    groupControl1.Enabled = false;
                else
                    groupControl1.Enabled = true;
            }
            catch (Exception ex)
            {
                frmErrores Mensaje = new frmErrores(ex);
                Mensaje.BringToFront();
                Mensaje.ShowDialog(this);
                Mensaje.Dispose();
            }
        }

        /// <summary>
        /// true selects edit mode, where only Guardar and Cancelar are enabled. false selects
        /// browse mode, which is the reverse. Every call in this form pairs it with
        /// BloquearControles using the opposite argument. Imprimir and Cerrar are never touched.
        /// </summary>
        public void BloqueaMenu(bool bloquea)
        {
            try
            {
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
            catch (Exception ex)
            {
                frmErrores Mensaje = new frmErrores(ex);
                Mensaje.BringToFront();
                Mensaje.ShowDialog(this);
                Mensaje.Dispose();
            }
        }

        /// <summary>
        /// Sets the defaults for a new record. These differ from the designer's start values:
        /// GeneraCxC and ValidaSaldoConsumo begin on in the designer but off here. The bank lookup
        /// is cleared separately in bbNuevo.
        /// </summary>
        private void LimpiarControles()
        {
            txtCodigo.Text = "";
            txtDescripcion.Text = "";
            txtCuenta.Text = "";
            txtComision.Text = "0";
            txtRetencion.Text = "0";
            tgEstado.EditValue = true;
            tgGeneraCxC.EditValue = false;
            tgMueveBancos.EditValue = false;
            tgVisiblePos.EditValue = true;
            tgValidaPagoQR.EditValue = false;
            tgValidaSaldoConsumo.EditValue = false;
            chkBono.Checked = false;
        }

        /// <summary>
        /// Reads only the first row returned for txtCodigo.Text. If no row comes back it returns
        /// early, so the editors keep whatever they showed before.
        /// </summary>
        private void CargarMediosPago()
        {
            DataTable dt = new DataTable();
            try
            {                
                dt = clsMediosPago.Seleccionar(txtCodigo.Text);
                if (dt.Rows.Count == 0)
                    return;

                txtDescripcion.Text = dt.Rows[0]["Descripcion"].ToString();
                tgEstado.EditValue = bool.Parse(dt.Rows[0]["Estado"].ToString());
                // An empty field, such as a DBNull that ToString turns into "", is mapped to a
                // default before bool.Parse. GeneraCxC defaults to False and visiblepos to True.
                // Estado on the line above has no such mapping, so an empty Estado throws a
                // FormatException. The error form then opens and the remaining fields are left
                // unset.
                tgGeneraCxC.EditValue = bool.Parse(dt.Rows[0]["GeneraCxC"].ToString() == "" ? "False" : dt.Rows[0]["GeneraCxC"].ToString());
                tgMueveBancos.EditValue = bool.Parse(dt.Rows[0]["muevebancos"].ToString() == "" ? "False" : dt.Rows[0]["muevebancos"].ToString());
                tgVisiblePos.EditValue = bool.Parse(dt.Rows[0]["visiblepos"].ToString() == "" ? "True" : dt.Rows[0]["visiblepos"].ToString());
                tgValidaPagoQR.EditValue = bool.Parse(dt.Rows[0]["validapagoqr"].ToString() == "" ? "False" : dt.Rows[0]["validapagoqr"].ToString());
                tgValidaSaldoConsumo.EditValue = bool.Parse(dt.Rows[0]["validasaldoconsumo"].ToString() == "" ? "False" : dt.Rows[0]["validasaldoconsumo"].ToString());
                txtRetencion.Text = dt.Rows[0]["Retencion"].ToString();
                txtComision.Text = dt.Rows[0]["Comision"].ToString();
                // The "Cuenta" field shows only when drarolorLogin.ManejaInterfazContable is "1", but
                // its value is loaded and saved whether or not the field is visible.
                txtCuenta.Text = dt.Rows[0]["Cuenta"].ToString();
                // idbanco is assigned as text. Guardar reads it back through ToString, so an empty
                // value is saved as an empty string.
                cmbbanco.EditValue = dt.Rows[0]["idbanco"].ToString();
                chkBono.Checked = bool.Parse(dt.Rows[0]["bono"].ToString() == "" ? "False" : dt.Rows[0]["bono"].ToString());
            }
            catch (Exception ex)
            {
                frmErrores Mensaje = new frmErrores(ex);
                Mensaje.BringToFront();
                Mensaje.ShowDialog(this);
                Mensaje.Dispose();
            }
            finally { dt.Dispose(); }
        }

        private void Guardar()
        {
            try
            {
                // Both checks trim first, so a code of only spaces counts as empty. Focus returns
                // to the field that failed, and the form stays in edit mode.
                if (txtCodigo.Text.Trim().Length == 0)
                {
                    MessageBox.Show("Debe ingresar un código válido!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtCodigo.Focus();
                    return;
                }
                if (txtDescripcion.Text.Trim().Length == 0)
                {
                    MessageBox.Show("Debe ingresar una descripción válida!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtDescripcion.Focus();
                    return;
                }

                // txtCodigo is enabled only after bbNuevo, so the duplicate check runs for new
                // records only. If the code already exists, answering No returns and stays in edit
                // mode. Answering Yes falls through to the same Guardar call, which then writes
                // over the existing code.
                if (txtCodigo.Enabled)
                    if (clsMediosPago.ExisteMediospago(txtCodigo.Text.Trim()))
                        if (MessageBox.Show(string.Format("El código {0} ya existe, desea actualizar el registro?", txtCodigo.Text.Trim()), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                            return;

                // Stays "" when no bank is chosen; bbNuevo sets the lookup's EditValue to null.
                string banco = "";

                if (cmbbanco.EditValue != null)
                    banco = cmbbanco.EditValue.ToString();

                // The arguments are positional and must follow the parameter order of
                // clsMediosPago.Guardar. The toggles yield "True"/"False", which bool.Parse
                // accepts. The commission and retention text goes through float.Parse with the
                // current culture. If parsing fails, the catch runs before the mode reset below,
                // so the form stays in edit mode.
                clsMediosPago.Guardar(txtCodigo.Text, txtDescripcion.Text, 
                                     float.Parse(txtComision.EditValue.ToString()),
                                     bool.Parse(tgEstado.EditValue.ToString()),
                                     float.Parse(txtRetencion.EditValue.ToString()),
                                     bool.Parse(tgGeneraCxC.EditValue.ToString()),
                                     txtCuenta.Text,
                                     bool.Parse(tgMueveBancos.EditValue.ToString()),
                                     banco,
                                     bool.Parse(tgVisiblePos.EditValue.ToString()),
                                     bool.Parse(tgValidaPagoQR.EditValue.ToString()),
                                     bool.Parse(tgValidaSaldoConsumo.EditValue.ToString()),
                                     chkBono.Checked);
                
                // The grid is queried again so the saved row appears. The form returns to browse
                // mode only after the save succeeds.
                grdDetalle.DataSource = clsMediosPago.Seleccionar();
  
                BloquearControles(true);
                BloqueaMenu(false);
            }
            catch (Exception ex)
            {
                frmErrores Mensaje = new frmErrores(ex);
                Mensaje.BringToFront();
                Mensaje.ShowDialog(this);
                Mensaje.Dispose();
            }
        }

        #region Eventos

        /// <summary>
        /// Returns to browse mode first, then restores the editors from storage. An empty code, or
        /// a code not yet saved as after Nuevo, clears the editors. Otherwise CargarMediosPago
        /// reloads the stored values and discards any edits. The record is queried once here and
        /// again inside CargarMediosPago.
        /// </summary>
        private void bbCancelar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataTable dt = new DataTable();
            try
            {
                BloquearControles(true);
                BloqueaMenu(false);
                if (txtCodigo.Text.Trim() == "")
                {
                    LimpiarControles();
                    return;
                }

                dt = clsMediosPago.Seleccionar(txtCodigo.Text);
                if (dt.Rows.Count == 0)
                {
                    LimpiarControles();
                    return;
                }
                CargarMediosPago();
             }
             catch (Exception ex)
             {
                 frmErrores Mensaje = new frmErrores(ex);
                 Mensaje.BringToFront();
                 Mensaje.ShowDialog(this);
                 Mensaje.Dispose();
             }
             finally {dt.Dispose();}
        }

        private void bbPrimero_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataTable dt = new DataTable();
            try
            {
                // Only the Codigo column of the returned row is used. CargarMediosPago then
                // fetches the full record by that code. An empty result leaves the form unchanged.
                dt = clsMediosPago.SeleccionarPrimerRegistro();
                if (dt.Rows.Count == 0)
                    return;
                txtCodigo.Text = dt.Rows[0]["Codigo"].ToString();
                CargarMediosPago();
            }
            catch (Exception ex)
            {
                frmErrores Mensaje = new frmErrores(ex);
                Mensaje.BringToFront();
                Mensaje.ShowDialog(this);
                Mensaje.Dispose();
            }
            finally { dt.Dispose(); }
        }

        private void bbAnterior_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataTable dt = new DataTable();
            try
            {
                // The query is relative to the code currently in txtCodigo. When it returns no
                // row, for example at the first record, nothing changes.
                dt = clsMediosPago.SeleccionarAnteriorRegistro(txtCodigo.Text);
                if (dt.Rows.Count == 0)
                    return;
                txtCodigo.Text = dt.Rows[0]["Codigo"].ToString();
                CargarMediosPago();
            }
            catch (Exception ex)
            {
                frmErrores Mensaje = new frmErrores(ex);
                Mensaje.BringToFront();
                Mensaje.ShowDialog(this);
                Mensaje.Dispose();
            }
            finally { dt.Dispose(); }
        }

        private void bbSiguiente_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataTable dt = new DataTable();
            try
            {                 
                // Works like bbAnterior but moves forward from the current code; an empty result
                // leaves the form as it is.
                dt = clsMediosPago.SeleccionarSiguienteRegistro(txtCodigo.Text);
                if (dt.Rows.Count == 0)
                    return;
                txtCodigo.Text = dt.Rows[0]["Codigo"].ToString();
                CargarMediosPago();
            }
            catch (Exception ex)
            {
                frmErrores Mensaje = new frmErrores(ex);
                Mensaje.BringToFront();
                Mensaje.ShowDialog(this);
                Mensaje.Dispose();
            }
            finally { dt.Dispose(); }
        }

        private void bbUltimo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataTable dt = new DataTable();
            try
            {
                 dt = clsMediosPago.SeleccionarUltimoRegistro();
                 if (dt.Rows.Count == 0)
                    return;
                 txtCodigo.Text = dt.Rows[0]["Codigo"].ToString();
                 CargarMediosPago();
            }
            catch (Exception ex)
            {
                frmErrores Mensaje = new frmErrores(ex);
                Mensaje.BringToFront();
                Mensaje.ShowDialog(this);
                Mensaje.Dispose();
            }
            finally { dt.Dispose(); }
        }

        private void bbEditar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // Checks the code currently shown, so an empty or unsaved code shows the message
                // and the form stays in browse mode.
                if (!clsMediosPago.ExisteMediospago(txtCodigo.Text))
                {
                    MessageBox.Show("El medio de pago seleccionado no existe para ser editado!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                BloquearControles(false);
                BloqueaMenu(true);
                // Locking the code keeps the record's key fixed during the edit, and it makes
                // Guardar skip the duplicate prompt.
                txtCodigo.Enabled = false;
                txtDescripcion.Focus();
            }
            catch (Exception ex)
            {
                frmErrores Mensaje = new frmErrores(ex);
                Mensaje.BringToFront();
                Mensaje.ShowDialog(this);
                Mensaje.Dispose();
            }
        }

        private void bbNuevo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            LimpiarControles();
            BloqueaMenu(true);
            BloquearControles(false);
            txtCodigo.Enabled = true;

            // Rebinds the lookup to SeleccionarActivosCombo. Clearing both Text and EditValue
            // leaves no bank selected, so Guardar sends an empty bank unless one is picked.
            cmbbanco.Properties.DataSource = clsBancos.SeleccionarActivosCombo();
            cmbbanco.Properties.ValueMember = "idbanco";
            cmbbanco.Properties.DisplayMember = "banco";
            cmbbanco.Text = "";
            cmbbanco.EditValue = null;
        }

        private void bbGuardar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Guardar();            
        }

        private void bbImprimir_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Opens the report form modally with the "mediospago" key.
            drarolorReportes drarolorReporte = new drarolorReportes("mediospago");
            drarolorReporte.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            drarolorReporte.ShowDialog();		
        }

        private void bbCerrar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Close();
        }

        #endregion

        /// <summary>
        /// Forces browse mode before loading, so any edit in progress is dropped without a prompt.
        /// GetDataRow returns null for a handle that is not a data row, such as the auto-filter row
        /// or an empty grid, and the method then returns. The row supplies only Codigo; the editors
        /// are filled from a fresh query rather than from the grid.
        /// </summary>
        private void grdDetalle_DoubleClick(object sender, EventArgs e)
        {
            DataRow fila;
            try
            {
                BloquearControles(true);
                BloqueaMenu(false);
                fila = vwDetalle.GetDataRow(vwDetalle.FocusedRowHandle);
                if (fila == null)
                    return;
                txtCodigo.Text = fila["Codigo"].ToString();
                CargarMediosPago();
            }
            catch (Exception ex)
            {
                frmErrores Mensaje = new frmErrores(ex);
                Mensaje.BringToFront();
                Mensaje.ShowDialog(this);
                Mensaje.Dispose();
            }
            finally { fila = null; }
        }
        
    }
}
