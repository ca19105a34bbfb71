/*
 * Handles the detail grid of a point-of-sale invoice form: choosing an electronic-invoice
 * consecutive, adding or editing one item line, and changing the stylist. The item path reads
 * values that are already loaded into the LecturaItems_* fields and writes them into the DataTable
 * bound to grdDetalle. Under the main line it adds mandatory components, then the optional
 * components the user picks level by level, and gives every one of these rows the same idregistro.
 * The invoice is saved as pending when it has no number yet, because the dialogs that follow take
 * txtNumero.Text. The guardaractivado flag and the grid's current cell are shared between these
 * steps, and the DataSourceChanged and ListChanged handlers keep CurrentCell set for the code that
 * reads it.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;
using System.Net.Sockets;
using DevExpress.XtraEditors;
using System.Drawing;
using SELRAZO.Properties;
using PdfiumViewer;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraEditors.Controls;
using System.Net.Http;
using Newtonsoft.Json;
using System.Data;

namespace SELRAZO.Formularios {
    #region FacturacionPos
    public partial class drarolorFacturacionPosPeluqueria : Form {
        #region Facturacion Electronica
        /// <summary>
        /// Procedimiento para consultar los consecutivos con FE y cambiar el tipo de consecutivo de la pantalla de factura
        /// </summary>
        private void FacturaElectronica() {
            try {
                // The dialog lists the consecutives for IdCaja; an empty IdConsecutivo after it
                // closes means nothing was chosen, and the screen keeps its current consecutive
                // and label.
                drarolorSeleccionarConsecutivoFE objSelConsecFE = new drarolorSeleccionarConsecutivoFE(IdCaja);
                objSelConsecFE.StartPosition = FormStartPosition.CenterScreen;
                objSelConsecFE.BringToFront();
                objSelConsecFE.ShowDialog();
                if (string.IsNullOrEmpty(objSelConsecFE.IdConsecutivo))
                {
                    objSelConsecFE.Dispose();
                    return;
                }
                //establecer el consecutivo seleccionado
                this.IdConsecutivo = objSelConsecFE.IdConsecutivo;

                //Establecer la pantalla de factura en electronica
                labelFamilia.Appearance.BackColor2 = Color.Red;
                labelFamilia.Appearance.BackColor = Color.Red;
                labelFamilia.Text = "FACTURA ELECTRÓNICA";

                //liberar memoria      
                objSelConsecFE.Dispose();
            }
            catch (Exception Err) {
                // Any exception is shown in a modal frmErrores owned by this form and is not
                // rethrown, so the caller always continues.
                frmErrores objErrores = new frmErrores(Err);
                objErrores.BringToFront();
                objErrores.ShowDialog(this);
                objErrores.Dispose();
            }

        }
        #endregion

        #region Eventos del DataGridView

        private void grdDetalle_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // A blank "oculto" cell, such as DBNull, is read as false; any other text goes to
            // bool.Parse. Component rows added by btnAgregar_Modifica_Ref_Click carry oculto =
            // true and get this blue bold style, which sets them apart from their main item.
            if (bool.Parse((grdDetalle.Rows[e.RowIndex].Cells["oculto"].Value.ToString() == "") ? "False" : grdDetalle.Rows[e.RowIndex].Cells["oculto"].Value.ToString()))
            {
                e.CellStyle.ForeColor = System.Drawing.Color.Blue;
                e.CellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Bold);
                e.CellStyle.SelectionBackColor = Color.White;
                e.CellStyle.SelectionForeColor = Color.Blue;
            }
        }

        #endregion

        #region "Eventos del formulario "

        /// <summary>
        /// Writes one item line and its linked rows: it validates the input, fills a new or
        /// existing row, saves the invoice when needed, adds the mandatory and optional components,
        /// then opens the characteristics dialog and selects the last grid row.
        /// </summary>
        private void btnAgregar_Modifica_Ref_Click(object sender, EventArgs e)
        {
            DataTable dtFinal = new DataTable();
            DataTable dtOpcionales = new DataTable();
            DataRow dr;
            DataTable dtCaracteristicas = new DataTable();

            try
            {
                // Without a code, an existing reference and a loaded description, the method
                // returns and leaves the grid unchanged.
                if (txtCodigoRef.Text == "") return;
                if (!clsReferencias.ExisteReferencia(txtCodigoRef.Text)) return;
                if (LecturaItems_DescripcionRef == "") return;


                // This is the table bound to the grid, so edits to its rows appear there directly,
                // and later DataSource assignments rebind the same table.
                dtFinal = (DataTable)grdDetalle.DataSource;

                // A blank LecturaItems_ID means a new line; otherwise the existing row is found by
                // ID, and if no row matches, the [0] index throws and the error dialog is shown.
                if (LecturaItems_ID.Trim() == "")
                    dr = dtFinal.NewRow();
                else
                    dr = dtFinal.Select(string.Format("ID='{0}'", LecturaItems_ID))[0];
                dr["IdReferencia"] = txtCodigoRef.Text;
                dr["Descripcion"] = LecturaItems_DescripcionRef;
                dr["Cantidad"] = txtCantidad_Modifica_Ref.EditValue;
                dr["Valor"] = txtValor_Modifica_Ref.EditValue;
                dr["impoconsumo"] = LecturaItems_Impoconsumo;
                dr["ipc"] = LecturaItems_IPC;
                dr["IVA"] = LecturaItems_IVA;
                dr["estado"] = "0";
                dr["tipo"] = LecturaItems_EsServicio;
                dr["costo"] = LecturaItems_Costo;
                dr["idbodega"] = LecturaItems_IdBodega;
                // One registro id links the main item to every mandatory and optional component
                // added below it, so they travel together. Format: "_" plus the first 15 hex
                // digits of a new GUID, 16 characters in all. An edited row keeps its own, so the
                // components it already has stay linked to it.
                bool esNuevo = LecturaItems_ID.Trim() == "";
                string pIdRegistro = esNuevo ? "_" + Guid.NewGuid().ToString("N").Substring(0, 15) : dr["idregistro"].ToString();
                dr["idregistro"] = pIdRegistro;
                LecturaItems_IdRegistro = pIdRegistro;

                // A nonzero invoice-wide discount percentage replaces the item's own discount;
                // with Totales_PorcDescuento 10 and an item discount of 5, the row gets 10.
                if (this.Totales_PorcDescuento != 0)
                    dr["Descuento"] = Totales_PorcDescuento;
                else
                    dr["Descuento"] = LecturaItems_DescuentoRef;


                if (LecturaItems_ID == "")
                {
                    // The seller is asked only for new lines whose reference requires one, and
                    // whatever Documento holds after the dialog closes is stored.
                    if (LecturaItems_SolicitaVendedor)
                    {
                        drarolorSeleccionarMesero objSeleccionarVendedor = new drarolorSeleccionarMesero();
                        objSeleccionarVendedor.StartPosition = FormStartPosition.CenterScreen;
                        objSeleccionarVendedor.ShowDialog();
                        string pIdVendedor = objSeleccionarVendedor.Documento;
                        objSeleccionarVendedor.Dispose();
                        dr["idvendedor"] = pIdVendedor;
                    }
                    // A new row gets its ID only here and becomes part of the table at Rows.Add;
                    // an edited row keeps its ID.
                    dr["ID"] = "_" + Guid.NewGuid().ToString("N").Substring(0, 15);
                    dtFinal.Rows.Add(dr);
                }
                grdDetalle.DataSource = dtFinal;

                // CurrentCell must be set at this point, which the ListChanged handler below
                // ensures. The code and description are copied first so later steps keep them,
                // whatever LimpiarControlesDetalle resets.
                int rowindex = grdDetalle.CurrentCell.RowIndex;
                string pIdref = txtCodigoRef.Text;
                string pRefdes = LecturaItems_DescripcionRef;
                LimpiarControlesDetalle();
                txtCodigoRef.Enabled = true;
                txtCodigoRef.Focus();

                // With no invoice number, the invoice is marked as on hold, totalled and saved. If
                // the save fails, the method stops and the main row stays in the grid without
                // components.
                if (txtNumero.Text == "")
                {
                    chkespera.Checked = true;
                    Totalizar();
                    if (!GuardarFactura()) return;
                }

                // Components are added to a new row only; an edited row already has them.
                if (esNuevo) dtOpcionales = clsReferencias.ConsultarObligatorios(pIdref);
                // For an edited row, dtOpcionales is still the empty table created above, so this
                // loop adds nothing.
                for (int k = 0; k < dtOpcionales.Rows.Count; k++)
                {
                    dr = dtFinal.NewRow();
                    dr["ID"] = "_" + Guid.NewGuid().ToString("N").Substring(0, 15);
                    dr["IdReferencia"] = dtOpcionales.Rows[k]["idcomponente"].ToString();
                    dr["Descripcion"] = dtOpcionales.Rows[k]["componente"].ToString();
                    dr["Cantidad"] = decimal.Parse(dtOpcionales.Rows[k]["cantidad"].ToString());
                    dr["Valor"] = decimal.Parse(dtOpcionales.Rows[k]["valor"].ToString());
                    dr["ipc"] = clsReferencias.SeleccionarIPC(dtOpcionales.Rows[k]["idcomponente"].ToString());
                    dr["impoconsumo"] = decimal.Parse(dtOpcionales.Rows[k]["impoconsumo"].ToString());
                    dr["IVA"] = decimal.Parse(dtOpcionales.Rows[k]["iva"].ToString());
                    // When a component carries impoconsumo, its IVA is zeroed: impoconsumo 8 with
                    // iva 19 stores IVA 0.
                    if (decimal.Parse(dtOpcionales.Rows[k]["impoconsumo"].ToString()) > 0)
                        dr["IVA"] = decimal.Parse("0");
                    dr["Descuento"] = decimal.Parse("0");
                    dr["estado"] = "0";
                    // Component rows are excluded from printing and flagged oculto, which the
                    // CellFormatting handler shows in blue bold.
                    dr["imprimir"] = false;
                    dr["oculto"] = true;
                    dr["idregistro"] = pIdRegistro;
                    dr["costo"] = decimal.Parse(dtOpcionales.Rows[k]["costoreal"].ToString());
                    dr["idbodega"] = dtOpcionales.Rows[k]["idbodega"].ToString();
                    dtFinal.Rows.Add(dr);
                }
                grdDetalle.DataSource = dtFinal;
                dr = null;
                // Reset empties the table, so for an edited row the Rows.Count check below sees
                // zero and no optional dialogs open.
                dtOpcionales.Rows.Clear();
                dtOpcionales.Columns.Clear();
                dtOpcionales.Reset();

                if (esNuevo) dtOpcionales = clsReferencias.ConsultarOpcionales(pIdref);
                if (dtOpcionales.Rows.Count > 0)
                {
                    DataTable dtOpcionData = dtOpcionales.Clone();
                    // One row is kept for each distinct nivel, the first found, so one dialog
                    // opens per level in the order of first appearance: levels 1, 1, 2 give two
                    // dialogs, for 1 and then 2. Field<long> needs nivel to be an Int64 column.
                    dtOpcionData = dtOpcionales.AsEnumerable().GroupBy(r => r.Field<long>("nivel")).Select(g => g.First()).CopyToDataTable();
                    for (int i = 0; i < dtOpcionData.Rows.Count; i++)
                    {
                        // Each dialog gets the invoice number, the main reference, its
                        // description, the shared idregistro, a quantity of 1, the Opcionales type
                        // and the level.
                        drarolorReferenciasArticulos objReferenciasArticulos = new drarolorReferenciasArticulos(txtNumero.Text, pIdref, pRefdes, pIdRegistro, 1, drarolorReferenciasArticulos.Tipo.Opcionales, int.Parse(dtOpcionData.Rows[i]["nivel"].ToString()));
                        objReferenciasArticulos.StartPosition = FormStartPosition.CenterScreen;
                        objReferenciasArticulos.ShowDialog();

                        // The previous table is emptied before the dialog's result replaces it;
                        // dtOpcionData is a separate copy, so the loop over levels is not
                        // affected.
                        if (dtOpcionales != null)
                        {
                            dtOpcionales.Rows.Clear();
                            dtOpcionales.Columns.Clear();
                        }
                        dtOpcionales = objReferenciasArticulos.dtResultado;

                        // A null dtResultado adds no rows for that level.
                        if (dtOpcionales != null)
                        {
                            for (int j = 0; j < dtOpcionales.Rows.Count; j++)
                            {
                                dr = dtFinal.NewRow();
                                dr["ID"] = "_" + Guid.NewGuid().ToString("N").Substring(0, 15);
                                dr["IdReferencia"] = dtOpcionales.Rows[j]["idcomponente"].ToString();
                                dr["Descripcion"] = dtOpcionales.Rows[j]["componente"].ToString();
                                dr["Cantidad"] = decimal.Parse(dtOpcionales.Rows[j]["cantidad"].ToString());
                                dr["Valor"] = decimal.Parse(dtOpcionales.Rows[j]["valor"].ToString());
                                dr["ipc"] = clsReferencias.SeleccionarIPC(dtOpcionales.Rows[j]["idcomponente"].ToString());
                                dr["impoconsumo"] = decimal.Parse(dtOpcionales.Rows[j]["impoconsumo"].ToString());
                                dr["IVA"] = decimal.Parse(dtOpcionales.Rows[j]["iva"].ToString());
                                if (decimal.Parse(dtOpcionales.Rows[j]["impoconsumo"].ToString()) > 0)
                                    dr["IVA"] = decimal.Parse("0");
                                dr["Descuento"] = decimal.Parse("0");
                                dr["estado"] = "0";
                                dr["imprimir"] = false;
                                dr["oculto"] = true;
                                dr["idregistro"] = pIdRegistro;
                                dr["costo"] = decimal.Parse(dtOpcionales.Rows[j]["costoreal"].ToString());
                                dr["idbodega"] = dtOpcionales.Rows[j]["idbodega"].ToString();
                                dtFinal.Rows.Add(dr);
                            }
                            grdDetalle.DataSource = dtFinal;
                        }
                        objReferenciasArticulos.Dispose();
                    }
                    dtOpcionData.Dispose();
                }

                // While the flag is set, a later pass stops here before totals and
                // characteristics; the finally block clears the flag on every exit, this one
                // included.
                if (guardaractivado) return;
                guardaractivado = true;
                chkespera.Checked = true;
                Totalizar();
                // The characteristics dialog opens only when the reference has characteristics,
                // and the invoice is saved again first so the dialog receives the current invoice
                // number.
                dtCaracteristicas = clsReferencias.SeleccionarCaracteristicas(pIdref);
                if (dtCaracteristicas.Rows.Count > 0)
                {
                    if (!GuardarFactura()) return;
                    drarolorReferenciasCaracteristicas objReferenciasCaracteristicas = new drarolorReferenciasCaracteristicas(pIdref, txtNumero.Text, pIdRegistro, drarolorReferenciasCaracteristicas.Tipo.Caracteristicas);
                    objReferenciasCaracteristicas.StartPosition = FormStartPosition.CenterScreen;
                    objReferenciasCaracteristicas.ShowDialog();
                    objReferenciasCaracteristicas.Dispose();
                }
                grdDetalle.ClearSelection();
                // The grid scrolls to, selects and makes current the last row, which is the last
                // row the method added.
                grdDetalle.FirstDisplayedScrollingRowIndex = grdDetalle.RowCount - 1;
                grdDetalle.Refresh();
                grdDetalle.CurrentCell = grdDetalle.Rows[grdDetalle.RowCount - 1].Cells["Descripcion"];
                grdDetalle.Rows[grdDetalle.RowCount - 1].Selected = true;
                txtCodigoRef.Focus();
            }
            catch (Exception Err)
            {
                frmErrores objErrores = new frmErrores(Err);
                objErrores.BringToFront();
                objErrores.ShowDialog(this);
                objErrores.Dispose();
            }
            finally
            {
                // The flag is cleared and the local tables are disposed on every exit path,
                // whether the method finished, returned early or failed.
                guardaractivado = false;
                dtCaracteristicas.Dispose();
                if (dtOpcionales != null) dtOpcionales.Dispose();
                dtFinal.Dispose();
            }
        }

        private void txtCantidad_Modifica_Ref_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the quantity box moves to the value box, and Enter there clicks the add
            // button, so a line can be entered from the keyboard alone.
            if (e.KeyData == Keys.Return)
                txtValor_Modifica_Ref.Focus();
        }

        private void txtValor_Modifica_Ref_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Return)
                btnAgregar_Modifica_Ref.PerformClick();
        }

        private void btnCambiarPeluquero_Click(object sender, EventArgs e)
        {
            drarolorSeleccionarMesero objSeleccionarMesero = new drarolorSeleccionarMesero();
            objSeleccionarMesero.StartPosition = FormStartPosition.CenterScreen;
            objSeleccionarMesero.ShowDialog();
            // The chosen stylist is stored globally and shown as "document - name". Closing the
            // dialog without a choice keeps the current stylist.
            if (string.IsNullOrEmpty(objSeleccionarMesero.Documento))
            {
                objSeleccionarMesero.Dispose();
                return;
            }
            // gIdMesero holds the document only; the text box shows it together with the names.
            gIdMesero = objSeleccionarMesero.Documento;
            txtIdMesero.Text = gIdMesero + " - " + objSeleccionarMesero.Nombres;
            objSeleccionarMesero.Dispose();
        }

        #endregion

        /// <summary>
        /// The grid follows the current line of each table it is bound to. On Windows the first
        /// line that reaches an empty grid becomes its current cell; under Mono the grid hears of
        /// the line only after it moved, so the line is made current here, and the handlers that
        /// read CurrentCell find it.
        /// </summary>
        private void grdDetalle_DataSourceChanged(object sender, EventArgs e)
        {
            if (grdDetalle.DataSource == null || grdDetalle.BindingContext == null) return;
            // The CurrencyManager tracks the bound table's position. Removing the handler before
            // adding it means a manager gets it only once, even though the add method assigns the
            // same table to DataSource several times.
            CurrencyManager cm = (CurrencyManager)grdDetalle.BindingContext[grdDetalle.DataSource];
            cm.ListChanged -= grdDetalle_FilaAgregada;
            cm.ListChanged += grdDetalle_FilaAgregada;
        }

        private void grdDetalle_FilaAgregada(object sender, System.ComponentModel.ListChangedEventArgs e)
        {
            // The handler acts only when the grid has rows and no current cell, so it never moves
            // a cell the user already holds.
            if (grdDetalle.CurrentCell != null || grdDetalle.RowCount == 0) return;
            // The position is clamped into the grid's row range: Position -1 with 3 rows gives row
            // 0, and Position 5 gives row 2.
            int fila = Math.Max(0, Math.Min(((CurrencyManager)sender).Position, grdDetalle.RowCount - 1));
            foreach (DataGridViewColumn columna in grdDetalle.Columns)
            {
                // The first visible column becomes the current cell; if no column is visible,
                // CurrentCell stays null.
                if (!columna.Visible) continue;
                grdDetalle.CurrentCell = grdDetalle[columna.Index, fila];
                return;
            }
        }

        private void grdDetalle_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete on the grid passes the removal of the current line to EliminarRegistro.
            if (e.KeyData == Keys.Delete)
                EliminarRegistro();
        }

        protected override void Dispose(bool disposing)
        {
            // The designer's components are released only on an explicit dispose, before the base
            // form frees its own resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
    #endregion
}
