/*
 * Partial form logic for a purchase-of-goods screen. It covers the global discount (entered as a
 * percentage or an amount), the choice of a retention from a popup grid, two report buttons, an
 * attachments grid with file picking and opening, a text export driven by a query stored per
 * consecutive, and editing of lots on detail lines. The discount handlers all work on the
 * DataTable bound to grdDetalle: they write into each row's Descuento column and then call
 * Totalizar so the form's totals are recomputed. The checkbox and freight handlers also only call
 * Totalizar, so any change to those inputs refreshes the totals straight away. Errors in most
 * handlers are caught and shown modally through frmErrores, which is disposed once it closes.
 */
using DevExpress.XtraBars.Ribbon;
using System;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System.Text;
using DevExpress.XtraGrid.Columns;
using System.Collections.Generic;
using Microsoft.Reporting.WinForms;
using System.IO;
using System.Drawing;
using System.ServiceModel;
using System.Xml.Serialization;
using System.Data;
using System.Data.SqlClient;
using DevExpress.XtraGrid.Views.Grid;
using System.Configuration;
using System.Diagnostics;
using System.Collections.Concurrent;
using System.Net.NetworkInformation;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraBars;

namespace SELRAZO.Formularios
{
    public partial class drarolorComprasMercancia : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region "Formulario"
        /// <summary>
        /// Runs when the user picks a row in the retention popup grid. It copies that row's
        /// description, percentage and code into the retention text boxes and marks the retention
        /// as changed by hand. It then recalculates the totals and closes the popup.
        /// </summary>
        private void grdRetencion_DoubleClick(object sender, EventArgs e) 
        {
            DataRow drow = null;
            try
            {
                drow = vwRetencion.GetDataRow(vwRetencion.FocusedRowHandle);
                // A null row means no data row is focused, for example when the grid is empty, so
                // nothing is copied.
                if (drow == null) return;
                txtDescripcionRetencion.Text = drow["Descripcion"].ToString();
                txtPorcentajeRetencion.Text = drow["Porcentaje"].ToString();
                txtCodigoRetencion.Text = drow["Codigo"].ToString();
                // The flag is set before Totalizar runs, so the recalculation on the next line
                // already sees the retention as manually chosen.
                gcambiaretencionmanual = true;
                Totalizar();
                popupGridRetencion.HidePopup();
            }
            catch(Exception ex)
            {
                frmErrores oForm = new frmErrores(ex);
                oForm.BringToFront();
                oForm.ShowDialog(this);
                oForm.Dispose();
            }
        }
        /// <summary>
        /// When the global percentage changes, the totals are recomputed.
        /// </summary>
        private void txtporcdescuentoglobal_EditValueChanged(object sender, EventArgs e)
        {
            // A null or blank value is turned into 0 first, so code that later parses EditValue as
            // a decimal gets a number.
            if (txtporcdescuentoglobal.EditValue == null)txtporcdescuentoglobal.EditValue = 0;
            if (txtporcdescuentoglobal.EditValue.ToString() == "")txtporcdescuentoglobal.EditValue = 0;
            DataTable dtdetalle = this.grdDetalle.DataSource as DataTable;
            try
            {

                Totalizar();
            }
            catch (Exception ex)
            {
                frmErrores oForm = new frmErrores(ex);
                oForm.BringToFront();
                oForm.ShowDialog(this);
                oForm.Dispose();
            }
            finally
            {
                dtdetalle.Dispose();
            }
        }
        /// <summary>
        /// Applies a global discount typed as an amount. The amount is turned into an equivalent
        /// percentage of the invoice total, and that percentage is then applied to every detail
        /// line through CargarDescXPorcentaje.
        /// </summary>
        private void txtvalordescuentoglobal_Leave(object sender, EventArgs e)
        {
            DataTable dtdetalle = new DataTable();
            try
            {
                if (Convert.ToString(txtvalordescuentoglobal.EditValue) == "") txtvalordescuentoglobal.EditValue = 0;
                // With an invoice total shown as "0" there is nothing to discount, and the
                // percentage cannot be derived (it would divide by zero), so both fields are reset
                // and the handler stops.
                if (txtTotalFactura.Text == "0")
                {
                    txtporcdescuentoglobal.Text = "0";
                    txtvalordescuentoglobal.Text = "0";
                    return;                  
                }
                dtdetalle = (DataTable)grdDetalle.DataSource;
                // The check for existing line discounts only runs when no global percentage has
                // been entered yet. When a percentage is already present, the flow goes straight
                // to recalculation.
                if (decimal.Parse(txtporcdescuentoglobal.EditValue.ToString()) == 0)
                {
                    // An amount of 0 with a percentage of 0 means there is nothing to apply.
                    if (decimal.Parse(txtvalordescuentoglobal.EditValue.ToString()) == 0) return;
                    bool vdescfilacargado=false;
                    // Scans every detail row and sets the flag if any row has a positive
                    // Descuento.
                    for (int j = 0; j < dtdetalle.Rows.Count; j++)
                    {
                        if (decimal.Parse(dtdetalle.Rows[j]["Descuento"].ToString()) > 0) vdescfilacargado = true;
                    }
                    // The confirmation is shown whenever a line already has its own discount.
                    if (vdescfilacargado)
                    {
                        if (vdescfilacargado)
                        {
                            if (MessageBox.Show(string.Format("Señor usuario ya existe un descuento unitario asignado, el sistema pondra los descuentos unitarios en cero, desea continuar?"), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1) == DialogResult.No)
                            {
                                // If the user declines, both global fields are cleared and the
                                // line discounts are kept as they are.
                                txtporcdescuentoglobal.Text = "0";
                                txtvalordescuentoglobal.Text = "0";
                                return;
                            }
                        }
                    }

                }
                // The amount is read before the fields are reset, so it survives the resets on the
                // next lines.
                decimal vvalordescuentoglobal = decimal.Parse(txtvalordescuentoglobal.EditValue.ToString());
                txtporcdescuentoglobal.Text = "0";
                // Every line discount is zeroed so that the global discount replaces them instead
                // of stacking on top.
                for (int i = 0; i < dtdetalle.Rows.Count; i++)
                {
                    dtdetalle.Rows[i]["Descuento"] = 0;
                }
                // Totals are recalculated with no discounts, and the percentage below is computed
                // against the total that results.
                Totalizar();
                // Percentage equals the amount divided by the invoice total, times 100. Example:
                // an amount of 50 on a total of 1000 gives 5, so 5 is written to the percentage
                // field and the amount is restored to 50.
                txtporcdescuentoglobal.Text=((vvalordescuentoglobal / decimal.Parse(txtTotalFactura.EditValue.ToString())) * 100).ToString();
                txtvalordescuentoglobal.Text = vvalordescuentoglobal.ToString();
                // An amount above the total gives more than 100 percent. For example, 1200 on 1000
                // gives 120, which is rejected: the percentage goes back to 0, and the line
                // discounts stay at zero from the loop above.
                if (decimal.Parse(txtporcdescuentoglobal.EditValue.ToString()) > 100)
                {
                    System.Windows.Forms.MessageBox.Show("Señor usuario el porcentaje de descuento asignado supera el 100% , por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                   txtporcdescuentoglobal.Text = "0";
                    return;
                }
                // Spreads the derived percentage over all lines, then moves focus on to the
                // observations field.
                CargarDescXPorcentaje();
                txtObservaciones.Focus();
            }
            catch (Exception ex)
            {
                frmErrores oForm = new frmErrores(ex);
                oForm.BringToFront();
                oForm.ShowDialog(this);
                oForm.Dispose();
            }
            finally
            {
                dtdetalle.Dispose();
            }
        }
        /// <summary>
        /// Pressing Enter in the percentage field applies a positive percentage to all lines. A
        /// zero percentage sends the user to the amount field instead.
        /// </summary>
        private void txtporcdescuentoglobal_KeyDown(object sender, KeyEventArgs e)
        {
            Keys key = e.KeyData;
            if (key == Keys.Enter)
            {
                if (decimal.Parse(txtporcdescuentoglobal.EditValue.ToString()) > 0)
                {
                    // If the invoice total shows "0", the percentage is cleared, both as text and
                    // as EditValue, and nothing is applied.
                    if (txtTotalFactura.Text == "0")
                    {
                        txtporcdescuentoglobal.Text = "0";
                        txtvalordescuentoglobal.Text = "0";
                        txtporcdescuentoglobal.EditValue = 0;
                        return;
                    }
                    CargarDescXPorcentaje();
                }
                else
                    txtvalordescuentoglobal.Focus();
            }
        }
        /// <summary>
        /// Pressing Enter in the amount field moves on to observations when the amount parses as a
        /// number greater than 0. Otherwise focus goes back to the percentage field.
        /// </summary>
        private void txtvalordescuentoglobal_KeyDown(object sender, KeyEventArgs e)
        {
            Keys key = e.KeyData;
            if (key == Keys.Enter)
            {
                decimal vvalordescuento;
                if (decimal.TryParse(Convert.ToString(txtvalordescuentoglobal.EditValue), out vvalordescuento) && vvalordescuento > 0)
                    txtObservaciones.Focus();
                else
                    txtporcdescuentoglobal.Focus();
            }
        }
        /// <summary>
        /// Writes the global percentage into the Descuento column of every detail line, then
        /// recomputes the totals. It is shared by the Enter key on the percentage field and by the
        /// amount-to-percentage path above.
        /// </summary>
        private void CargarDescXPorcentaje()
        {
            DataTable dtdetalle = new DataTable();
            try
            {
                // Values over 100 are refused. For example, 120 shows the warning, resets the
                // field to 0, puts focus back on it, and leaves every line unchanged.
                if (decimal.Parse(txtporcdescuentoglobal.EditValue.ToString()) > 100)
                {
                    System.Windows.Forms.MessageBox.Show("Señor usuario el porcentaje de descuento asignado supera el 100% , por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtporcdescuentoglobal.Text = "0";
                    txtporcdescuentoglobal.Focus();
                    return;
                }
                dtdetalle = (DataTable)grdDetalle.DataSource;
                for (int i = 0; i < dtdetalle.Rows.Count; i++)
                {
                    // The same EditValue is assigned to each row, so every line ends up with an
                    // identical discount percentage.
                    dtdetalle.Rows[i]["Descuento"] = txtporcdescuentoglobal.EditValue;
                }
                Totalizar();
            }
            catch (Exception ex)
            {
                frmErrores oForm = new frmErrores(ex);
                oForm.BringToFront();
                oForm.ShowDialog(this);
                oForm.Dispose();
            }
            finally
            {
                dtdetalle.Dispose();
            }
        }
        /// <summary>
        /// Toggling the VAT-retention option changes the totals, so they are recalculated.
        /// </summary>
        private void chkcalculareteiva_CheckedChanged(object sender, EventArgs e)
        {
            Totalizar();
        }
        #endregion
        /// <summary>
        /// Form-level key handling.
        /// </summary>
        private void drarolorComprasMercancia_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                // F3 only checks that the detail grid is editable and that a row is focused, then
                // leaves the switch.
                case Keys.F3:// Busqueda Referencia,             
                    if (!vwDetalle.OptionsBehavior.Editable) return;
                    DataRow drow = vwDetalle.GetDataRow(vwDetalle.FocusedRowHandle);
                    if (drow == null) return;
                    break;
                case Keys.C:
                    // Ctrl+C copies the display text of the focused detail cell. The key is marked
                    // handled even when that text is empty, so nothing else is copied.
                    if (e.Control)
                    {
                        if (!string.IsNullOrEmpty(vwDetalle.GetFocusedDisplayText())) Clipboard.SetText(vwDetalle.GetFocusedDisplayText());
                        e.Handled = true;
                    }
                    break;
            }
        }
        /// <summary>
        /// Typing "+" into the IdReferencia cell sends an Enter keystroke, so the entry is
        /// committed without pressing Enter.
        /// </summary>
        private void vwDetalle_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            if (e.Column.FieldName.ToLower() == "idreferencia")
            {
                if (e.Value == null) return;
                    if (e.Value.ToString().Trim() == "+")SendKeys.Send("{ENTER}");
            }
        }
        private void bbdocumentosimportacion_ItemClick(object sender, ItemClickEventArgs e)
        {
        }
        /// <summary>
        /// Opens the production declaration report modally. The document number from txtNumero is
        /// passed as the "numero" parameter.
        /// </summary>
        private void bbdeclaracionproduccion_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                ReportParameterCollection lstParametros = new ReportParameterCollection();
                lstParametros.Add(new ReportParameter("numero", txtNumero.Text));
                drarolorReportes objReporte = new drarolorReportes("declaracionproduccion", lstParametros, false);
                objReporte.StartPosition = FormStartPosition.CenterParent;
                objReporte.ShowDialog();
                objReporte.Dispose();
            }
            catch (Exception ex)
            {
                frmErrores oForm = new frmErrores(ex);
                oForm.BringToFront();
                oForm.ShowDialog(this);
                oForm.Dispose();
            }
        }
        /// <summary>
        /// Opens the equivalent-document report modally, passing the same "numero" parameter.
        /// </summary>
        private void bbdocumentoequivalente_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                ReportParameterCollection lstParametros = new ReportParameterCollection();
                lstParametros.Add(new ReportParameter("numero", txtNumero.Text));
                drarolorReportes objReporte = new drarolorReportes("documentoequivalente", lstParametros, false);
                objReporte.StartPosition = FormStartPosition.CenterParent;
                objReporte.ShowDialog();
                objReporte.Dispose();
            }
            catch (Exception ex)
            {
                frmErrores oForm = new frmErrores(ex);
                oForm.BringToFront();
                oForm.ShowDialog(this);
                oForm.Dispose();
            }
        }
        private void bbMenuPrincipal_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ReglasNegocio.General.RadialMenu(this, radialMenu1, barManager1);
        }
        /// <summary>
        /// Shows the documents popup centred in the screen's working area. For example, a width of
        /// 1920 and a popup 600 wide give x = 960 - 300 = 660.
        /// </summary>
        private void bbdocumentos_ItemClick(object sender, ItemClickEventArgs e)
        {
            Rectangle r = Screen.GetWorkingArea(this);
            popdocumentos.ShowPopup(new Point(r.Width / 2 - popdocumentos.Width / 2, r.Height / 2 - popdocumentos.Height / 2));
        }
        /// <summary>
        /// Loads the attachments recorded for the current document number into the grid, then sets
        /// up its columns.
        /// </summary>
        private void cargardocumentosadjuntos()
        {
            DataTable dtsource = ReglasNegocio.clsComprasMercancia.seleccionardocumentosadjuntos(txtNumero.Text);
            grddocumentosadjuntos.DataSource = dtsource;
            configuracolumnasgriddocumentosadjuntos();
        }
        /// <summary>
        /// Hides the key columns, makes the path column read-only, and adds two unbound button
        /// columns, one to pick a file and one to open it. Each column is looked up before it is
        /// changed.
        /// </summary>
        private void configuracolumnasgriddocumentosadjuntos()
        {
            if (vwdocumentosadjuntos.Columns.Contains(vwdocumentosadjuntos.Columns["numero"])) vwdocumentosadjuntos.Columns["numero"].Visible = false;
            if (vwdocumentosadjuntos.Columns.Contains(vwdocumentosadjuntos.Columns["formulario"])) vwdocumentosadjuntos.Columns["formulario"].Visible = false;
            if (vwdocumentosadjuntos.Columns.Contains(vwdocumentosadjuntos.Columns["ruta"]))
            {
                vwdocumentosadjuntos.Columns["ruta"].Caption = "Archivo";
                vwdocumentosadjuntos.Columns["ruta"].OptionsColumn.AllowEdit = false;
                vwdocumentosadjuntos.Columns["ruta"].Width = 200;
            }
            // The grid is forced to initialise before the unbound columns are checked, so the
            // existence checks see the real column set.
            grddocumentosadjuntos.ForceInitialize();
            // Both button columns are added only if missing, so reloading the attachments does not
            // duplicate them or attach the click handler twice.
            if (!vwdocumentosadjuntos.Columns.Contains(vwdocumentosadjuntos.Columns["seleccionar"]))
            {
                DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit rep = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
                rep.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
                rep.ButtonClick += Repbtnseleccionar_ButtonClick;
                var item = vwdocumentosadjuntos.Columns.AddField("seleccionar");
                item.UnboundType = DevExpress.Data.UnboundColumnType.String;
                // Setting VisibleIndex to the current column count places the new column last.
                item.VisibleIndex = vwdocumentosadjuntos.Columns.Count;
                item.ColumnEdit = rep;
                item.Caption = "Selecc.";
                item.Width = 3;
            }
            if (!vwdocumentosadjuntos.Columns.Contains(vwdocumentosadjuntos.Columns["abrir"]))
            {
                DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit rep = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
                rep.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
                rep.ButtonClick += Repbtnabrir_ButtonClick;
                var item = vwdocumentosadjuntos.Columns.AddField("abrir");
                item.UnboundType = DevExpress.Data.UnboundColumnType.String;
                item.VisibleIndex = vwdocumentosadjuntos.Columns.Count;
                item.ColumnEdit = rep;
                item.Caption = "Abrir";
                item.Width = 3;
            }
            // Buttons are drawn in every row, not only in the focused cell.
            vwdocumentosadjuntos.OptionsView.ShowButtonMode = ShowButtonModeEnum.ShowAlways;
        }
        /// <summary>
        /// Opens the attachment with the application associated with its file type, but only if the
        /// stored path points to an existing file.
        /// </summary>
        private void Repbtnabrir_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            DataRow row = this.vwdocumentosadjuntos.GetFocusedDataRow();
            if (row == null) return;
            if (File.Exists(row["ruta"].ToString()))
                System.Diagnostics.Process.Start(row["ruta"].ToString());
        }
        /// <summary>
        /// Lets the user choose a file and stores its full path in the focused row's ruta column.
        /// Only the path is stored.
        /// </summary>
        private void Repbtnseleccionar_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // When the new-item row is focused, a real row is created first, so that
            // GetFocusedDataRow returns a row to write into.
            if (vwdocumentosadjuntos.IsNewItemRow(vwdocumentosadjuntos.FocusedRowHandle))
                vwdocumentosadjuntos.AddNewRow();
            DataRow row = this.vwdocumentosadjuntos.GetFocusedDataRow();
            if (row == null) return;
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = "Todos (*.*)|*.*";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                row["ruta"] = openFileDialog1.FileName;
            }
        }
        /// <summary>
        /// Leaving the freight field recalculates the totals.
        /// </summary>
        private void txttotalflete_Leave(object sender, EventArgs e)
        {
            Totalizar();
        }
        #region "hechos generadores"
        /// <summary>
        /// Toggling the ICA-retention option also triggers a recalculation.
        /// </summary>
        private void chkcalculareteica_CheckedChanged(object sender, EventArgs e)
        {
            Totalizar();
        }
        #endregion
        /// <summary>
        /// Chooses a cell editor for each row of the detail grid.
        /// </summary>
        private void vwDetalle_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            try
            {
                switch (e.Column.FieldName.ToLower())
                {
                    case "idcentrocosto":
                        // The cost-centre lookup fills its view columns and then hides the
                        // IdCentroCosto column, so only the remaining columns appear in the
                        // dropdown.
                        cmbidcentrocostos.PopulateViewColumns();
                        cmbidcentrocostos.View.Columns["IdCentroCosto"].Visible = false;
                        e.RepositoryItem = cmbidcentrocostos;
                        break;
                    case "lote":
                        // When lots are not managed, or the row handle is negative (not a data
                        // row), the default editor is kept.
                        if (drarolorLogin.ManejaLotes == "NO")
                            return;
                        if (e.RowHandle < 0) return;
                        DevExpress.XtraGrid.Views.Grid.GridView vwdetalle = sender as DevExpress.XtraGrid.Views.Grid.GridView;
                        // This variable holds the row's IdReferencia value, despite its name. It
                        // is used to load only the lots of that reference into a lookup whose
                        // value and display are both the "lote" field.
                        string vrowhandle = vwdetalle.GetRowCellValue(e.RowHandle, vwdetalle.Columns["IdReferencia"]).ToString();
                        List<string> oLote = new List<string>();
                        ReglasNegocio.AccRepositoryItemLookUpEdit oItemLook = new ReglasNegocio.AccRepositoryItemLookUpEdit(ReglasNegocio.clsLotes.SeleccionarCombobox(vrowhandle), "lote", oLote);
                        oItemLook.ValueMember = "lote";
                        oItemLook.DisplayMember = "lote";
                        e.RepositoryItem = oItemLook;
                        break;
                }
            }
            catch (Exception ex)
            {
                frmErrores oForm = new frmErrores(ex);
                oForm.BringToFront();
                oForm.ShowDialog(this);
                oForm.Dispose();
            }
        }
        /// <summary>
        /// Entering the lookup opens its dropdown at once.
        /// </summary>
        private void Cmbidcentrocostos_Enter(object sender, EventArgs e)
        {
            (sender as DevExpress.XtraEditors.GridLookUpEdit).ShowPopup();
        }
        private void CmbUnidades_Enter(object sender, EventArgs e)
        {
            (sender as DevExpress.XtraEditors.GridLookUpEdit).ShowPopup();
        }
        /// <summary>
        /// Runs the export and then closes the export popup, whatever the outcome of the export.
        /// </summary>
        private void btnaceptarexportarmega_Click(object sender, EventArgs e)
        {
            ejecutarexportarcontabilidad();
            popupexportarmega.HidePopup();
        }
        /// <summary>
        /// Exports accounting data to a text file. It reads the export query stored for the current
        /// IdConsecutivo and runs it over the chosen date range. Each row becomes one line of
        /// values separated by "!", and the result is written to a file chosen by the user.
        /// </summary>
        private void ejecutarexportarcontabilidad()
        {
            var conexionbase = new AccesoDatos.clsAccesoDatos();
            DataTable dtsource = new DataTable();
            SaveFileDialog dialogosave = new SaveFileDialog();
            try
            {
                string vbdadmitivo = ConfigurationManager.AppSettings["bdAdmitivo"];
                // Looks up the stored query for this consecutive. ISNULL turns a missing query
                // into an empty string, which the check below rejects.
                dtsource = conexionbase.EjecutarQry(string.Format("select ISNULL(querycontabilidad,'') AS querycontabilidad from consecutivos where idconsecutivo=@idconsecutivo", vbdadmitivo), new SqlParameter("idconsecutivo",IdConsecutivo));
                if (dtsource.Rows.Count == 0)
                {
                    System.Windows.Forms.MessageBox.Show("No se encontró el consecutivo seleccionado, por favor verifique!", this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    return;                
                
                }
                if (dtsource.Rows[0]["querycontabilidad"].ToString().Trim()=="")
                {
                    System.Windows.Forms.MessageBox.Show("El consecutivo no tiene definido un query para la exportación, por favor verifique!", this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    return;
                }
                string vqry = dtsource.Rows[0]["querycontabilidad"].ToString();
                // The first result is cleared before the variable is reused for the export data.
                dtsource.Reset();
                // The stored query runs against the database named in the bdAdmitivo setting,
                // receiving the two date pickers as @inicio and @fin.
                dtsource = conexionbase.EjecutarQry(vbdadmitivo, vqry, new SqlParameter("inicio", dtmfechainicio.DateTime), new SqlParameter("fin", dtmfechafin.DateTime));
                if (dtsource.Rows.Count == 0)
                {
                    System.Windows.Forms.MessageBox.Show("No se encontraron registros para exportar!", this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    return;
                }
                StringBuilder contenido = new StringBuilder();
                string vcadena = "";
                for (int i = 0; i < dtsource.Rows.Count; i++)
                {
                    for (int j = 0; j < dtsource.Columns.Count; j++)
                    {
                        // Each value is followed by "!".
                        vcadena = vcadena +dtsource.Rows[i][j].ToString() + "!";
                    }
                    // The trailing "!" is removed, and then every comma is stripped from the line.
                    // For example, the values A, 1,5 and X become "A!1,5!X" and then "A!15!X".
                    vcadena = vcadena.Substring(0, vcadena.Length - 1);
                    contenido.AppendLine(vcadena.Replace(",",""));
                    vcadena = "";
                }
                dialogosave.Filter = "txt files|*.txt";
                // The dialog is new, so its FileName is "" unless a file was chosen, and this is
                // what separates a cancel from a save.
                dialogosave.ShowDialog();
                if (dialogosave.FileName != "")
                {
                    System.IO.File.WriteAllText(dialogosave.FileName, contenido.ToString());
                    System.Windows.Forms.MessageBox.Show("Proceso completo!", this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }
            }
            catch (Exception f)
            {
                frmErrores oForm = new frmErrores(f);
                oForm.BringToFront();
                oForm.ShowDialog(this);
                oForm.Dispose();
            }
            finally
            {
                conexionbase = null;
                dtsource.Dispose();
                dialogosave.Dispose();
            }
        }
        /// <summary>
        /// Right-clicking a data row in the lot column, while saving is enabled, focuses that row
        /// and opens the lot popup at the mouse position.
        /// </summary>
        private void vwDetalle_PopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
        {
            try
            {
                if (e.HitInfo.InRow)
                {
                    if (!bbGuardar.Enabled) return;
                    if (vwDetalle.FocusedColumn.FieldName != "lote") return;
                    DevExpress.XtraGrid.Views.Grid.GridView masterview = sender as DevExpress.XtraGrid.Views.Grid.GridView;
                    masterview.FocusedRowHandle = e.HitInfo.RowHandle;
                    DataRowView drow = (DataRowView)vwDetalle.GetRow(e.HitInfo.RowHandle);
                    if (drow == null) return;
                    popupLote.ShowPopup(grdDetalle.PointToScreen(e.Point));
                }
            }
            catch (Exception ex)
            {
                frmErrores oForm = new frmErrores(ex);
                oForm.BringToFront();
                oForm.ShowDialog(this);
                oForm.Dispose();
            }
        }
        /// <summary>
        /// Opens the lot master for the focused line's reference. It does nothing when no row is
        /// focused or when the reference does not exist.
        /// </summary>
        private void bblotes_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                DataRow row = vwDetalle.GetDataRow(vwDetalle.FocusedRowHandle);
                if (row == null) return;
                if (!ReglasNegocio.clsReferencias.ExisteReferencia(row["IdReferencia"].ToString())) return;
                drarolorMaestroLotes oForm = new drarolorMaestroLotes("", row["IdReferencia"].ToString());
                oForm.BringToFront();
                oForm.StartPosition = FormStartPosition.CenterScreen;
                oForm.ShowDialog();
                // A lot chosen in the master form is copied back into the line. If the form
                // returns no lot, the existing value is kept.
                if (!string.IsNullOrEmpty(oForm.glote)) row["lote"] = oForm.glote;
                    oForm.Dispose();
            }
            catch (Exception ex)
            {
                frmErrores oForm = new frmErrores(ex);
                oForm.BringToFront();
                oForm.ShowDialog(this);
                oForm.Dispose();
            }
        }
    }
}
