/*
 * Handles the invoice-line grid of a point-of-sale invoicing form, along with the keyboard
 * shortcuts and side windows around it. Key handlers move focus through the grid and mirror the
 * focused cell into a side panel (lblDescripcionRef, txtComodin, lblComodin). Every committed cell
 * edit goes to vwDetalle_CellValueChanged, which checks quantities against stock, composite
 * components and batches. It then either puts the old quantity back through RestaurarCantidad or
 * ends in Totalizar, so totals follow every accepted change. The form-level key handler and
 * txtCodigoRef_KeyPress share the gCancelatecla flag and the CantidaX prefix, and quotation
 * loading replaces the grid's bound DataTable with the quotation's lines. Each handler catches its
 * own exceptions and shows them in the frmErrores dialog.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using SELRAZO.ReglasNegocio;
using System.ServiceModel;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using Spire.Pdf;
using System.IO.Ports;
using Newtonsoft.Json.Linq;
using static SELRAZO.ReglasNegocio.General;
using PdfiumViewer;

namespace SELRAZO.Formularios
{
    public partial class drarolorFacturacionPos : Form
    {
        #region Subrutinas


        /// <summary>
        /// Opens the invoice-detail window modally with the grid's lines, the tip percentage, the
        /// customer id and name and the invoice date, and waits until it closes.
        /// </summary>
        private void DetalleFactura()
        {
            // Starts as an empty table so the finally block has something to dispose if the cast
            // below throws before the assignment happens.
            DataTable dt  = new DataTable();
            try
            {
               
                // The cast needs the grid to be bound to a DataTable; any other data source throws
                // and goes to the error dialog.
                dt = (DataTable)grdDetalle.DataSource;
                // The grid's table is passed as a copy, so edits made in the detail window never
                // reach the invoice lines; the finally block only disposes the local reference to
                // the bound table.
                drarolorDetalleFactura df = new drarolorDetalleFactura(dt.Copy(), Totales_PorcentajePropina, txtIdCliente.Text, txtNombreCliente.Text, dtmfecha.DateTime);
                // The detail window is shown modally over this form, and its start position is set
                // before ShowDialog so the centring takes effect.
                df.BringToFront();
                df.StartPosition = FormStartPosition.CenterScreen;
                df.ShowDialog();
              
            }
            catch (Exception ex)
            {
       
                // Any failure is shown in the error dialog, owned by this form, and the dialog is
                // disposed once the user closes it.
                frmErrores fe = new frmErrores(ex);
                fe.BringToFront();
                fe.ShowDialog(this);
                fe.Dispose();
            }
            finally
            {
                dt.Dispose();
            }
        }

        /// <summary>
        /// Undoes a rejected quantity edit by writing the editor's pre-edit value back into both
        /// the open editor and the row's Cantidad column. If no editor is open, the row is left as
        /// it is and only the totals are recomputed.
        /// </summary>
        private void RestaurarCantidad(DataRow dr)
        {
            if (vwDetalle.ActiveEditor != null)
            {
                // When the editor had no earlier value, DBNull.Value is used so the row gets a
                // database null instead of a CLR null.
                object anterior = vwDetalle.ActiveEditor.OldEditValue ?? DBNull.Value;
                vwDetalle.ActiveEditor.EditValue = anterior;
                dr["Cantidad"] = anterior;
            }
            // Runs whether or not a value was restored, so the totals always match what the row
            // holds after the undo.
            Totalizar();
        }

        /// <summary>
        /// Shows, modally, the latest invoices of the customer currently in txtIdCliente and
        /// txtNombreCliente, then disposes the window.
        /// </summary>
        private void UltimasFacturas()
        {
            try
            {
                drarolorUltimasFacturasClientes df = new drarolorUltimasFacturasClientes(txtIdCliente.Text, txtNombreCliente.Text);
                df.BringToFront();
                df.StartPosition = FormStartPosition.CenterScreen;
                df.ShowDialog();
                df.Dispose();
            }
            catch (Exception ex)
            {
                frmErrores fe = new frmErrores(ex);
                fe.BringToFront();
                fe.ShowDialog(this);
                fe.Dispose();
            }
        }

        #endregion

        #region eventos



        /// <summary>
        /// Records the salesperson chosen in the combo into gIdMesero. A commit that leaves no
        /// selected value or no selected index does not change the stored salesperson.
        /// </summary>
        private void cmbVendedor_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (cmbVendedor.SelectedValue == null) return;
            if (cmbVendedor.SelectedIndex == -1) return;

            // gIdMesero holds the selected value as text, so it keeps the last salesperson
            // committed until another selection replaces it.
            gIdMesero = cmbVendedor.SelectedValue.ToString();
        }



        /// <summary>
        /// Handles grid keys: Return refreshes the side panel for the focused cell, the arrows move
        /// focus one cell or row and refresh the panel, Delete removes a line through
        /// eliminarregistro, and Ctrl+C copies the focused cell's text.
        /// </summary>
        private void grdDetalle_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // KeyData includes modifiers, so Ctrl+C matches only its combined case and shifted
                // arrows match none.
                switch (e.KeyData)
                {
                    // Return first posts the editor so the row read below holds the value just
                    // typed, then shows the focused column's value in the side panel.
                    case Keys.Return:
                        vwDetalle.PostEditor();
                        // GetDataRow returns null when the focused handle is not a data row, for
                        // example with an empty grid, and the key then does nothing more.
                        DataRow drs_enter = vwDetalle.GetDataRow(vwDetalle.FocusedRowHandle);
                        if (drs_enter == null) return;

                        // Id, Valor and Descripcion all show the unit price; quantities use the
                        // inventory decimal count from login, other amounts two decimals, and the
                        // lote text is shown as is.
                        switch (vwDetalle.Columns.View.FocusedColumn.FieldName.ToLower())
                        {
                            case "id":
                            case "valor":
                            case "descripcion":
                                LimpiarControlesColumnas();
                                lblDescripcionRef.Text = drs_enter["Descripcion"].ToString();
                                // The value goes through its text and decimal.Parse under the
                                // current culture and is shown as currency with two decimals, so
                                // 1500 shows as 1500 with the culture's currency symbol and ".00"
                                // style decimals. An empty cell gives an empty string, Parse
                                // throws FormatException, and the error dialog is shown.
                                txtComodin.Text = decimal.Parse(drs_enter["Valor"].ToString().Trim()).ToString("c2");
                                lblComodin.Text = "Valor Unitario";
                                break;
                            case "cantidad":
                                LimpiarControlesColumnas();
                                lblDescripcionRef.Text = drs_enter["Descripcion"].ToString();
                                // The decimal count is appended to the "c" format, so with
                                // NumDecimalInventario at 3 a quantity of 2.5 shows as currency
                                // with three decimals, 2.500.
                                txtComodin.Text = decimal.Parse(drs_enter["Cantidad"].ToString().Trim()).ToString("c" + drarolorLogin.NumDecimalInventario);
                                lblComodin.Text = "Cantidad";
                                break;
                            case "lote":
                                LimpiarControlesColumnas();
                                lblDescripcionRef.Text = drs_enter["Descripcion"].ToString();
                                // The lote text is not parsed, so an empty or non-numeric lot
                                // never throws here.
                                txtComodin.Text = drs_enter["lote"].ToString();
                                lblComodin.Text = "Lote";
                                break;
                            case "iva":
                                LimpiarControlesColumnas();
                                lblDescripcionRef.Text = drs_enter["Descripcion"].ToString();
                                // The IVA percentage is shown through the currency format as well,
                                // so a 19 shows with the currency symbol and two decimals.
                                txtComodin.Text = decimal.Parse(drs_enter["IVA"].ToString().Trim()).ToString("c2");
                                lblComodin.Text = "% IVA";
                                break;
                            case "descuento":
                                LimpiarControlesColumnas();
                                lblDescripcionRef.Text = drs_enter["Descripcion"].ToString();
                                txtComodin.Text = decimal.Parse(drs_enter["Descuento"].ToString().Trim()).ToString("c2");
                                lblComodin.Text = "% Descuento";
                                break;
                            case "subtotal":
                                LimpiarControlesColumnas();
                                lblDescripcionRef.Text = drs_enter["Descripcion"].ToString();
                                txtComodin.Text = decimal.Parse(drs_enter["SubTotal"].ToString().Trim()).ToString("c2");
                                lblComodin.Text = "Total Item";
                                // Only the subtotal column, the last editable step of a line,
                                // moves focus back to the code box for the next item.
                                txtCodigoRef.Focus();
                                break;
                        }

                        break;
                    // Only the plain arrows reach here; the grid's own navigation is replaced by
                    // the moves below whenever e.Handled is set.
                    case Keys.Left:
                    case Keys.Up:
                    case Keys.Right:
                    case Keys.Down:
                        // The pending edit is posted before moving so the value typed in the cell
                        // being left is committed to its row.
                        vwDetalle.PostEditor();
                        DataRow dr_combo = vwDetalle.GetDataRow(vwDetalle.FocusedRowHandle);
                        // With no data row under focus, the key is left to the grid's default
                        // handling.
                        if (dr_combo == null) return;

                        switch (e.KeyData)
                        {
                            case Keys.Left:
                                // A hidden focused column reports a negative visible index, so
                                // focus is first placed on the first visible column.
                                if (vwDetalle.FocusedColumn.VisibleIndex < 0)
                                    vwDetalle.FocusedColumn = vwDetalle.VisibleColumns[0];

                                // At the first visible column the key is left unhandled and focus
                                // does not move.
                                if (vwDetalle.FocusedColumn.VisibleIndex > 0)
                                {
                                    vwDetalle.FocusedColumn = vwDetalle.VisibleColumns[vwDetalle.FocusedColumn.VisibleIndex - 1];
                                    e.Handled = true;
                                }
                                break;
                            case Keys.Right:
                                if (vwDetalle.FocusedColumn.VisibleIndex < 0)
                                    vwDetalle.FocusedColumn = vwDetalle.VisibleColumns[0];

                                // Right stops at the last visible column and leaves the key
                                // unhandled there.
                                if (vwDetalle.FocusedColumn.VisibleIndex >= 0 && vwDetalle.FocusedColumn.VisibleIndex < vwDetalle.VisibleColumns.Count - 1)
                                {
                                    vwDetalle.FocusedColumn = vwDetalle.VisibleColumns[vwDetalle.FocusedColumn.VisibleIndex + 1];
                                    e.Handled = true;
                                }
                                break;
                            case Keys.Up:
                                // Row handles run from zero, so the first row cannot move up; the
                                // method returns before the side panel is refreshed.
                                if (vwDetalle.FocusedRowHandle <= 0) return;
                                // The focused handle minus one is passed to GetRowHandle as a
                                // visible row index to find the row above.
                                vwDetalle.FocusedRowHandle = vwDetalle.GetRowHandle(vwDetalle.FocusedRowHandle - 1);
                                e.Handled = true;
                                break;
                            case Keys.Down:
                                // Down returns on the last row so the grid does not move past it.
                                if (vwDetalle.FocusedRowHandle == (vwDetalle.RowCount - 1)) return;
                                // Same step as Up, with the handle plus one taken as the next
                                // visible row.
                                vwDetalle.FocusedRowHandle = vwDetalle.GetRowHandle(vwDetalle.FocusedRowHandle + 1);
                                e.Handled = true;
                                break;
                        }

                        // The row is read again after moving, so the side panel shows the newly
                        // focused row rather than the one left.
                        dr_combo = vwDetalle.GetDataRow(vwDetalle.FocusedRowHandle);
                        if (dr_combo == null) return;

                        // With no focused column, focus falls back to Descripcion, so the panel
                        // shows the line's unit price.
                        if (vwDetalle.Columns.View.FocusedColumn == null)
                            vwDetalle.FocusedColumn = vwDetalle.Columns["Descripcion"];

                        // Uses the same column-to-panel mapping as Return, except that the
                        // subtotal column leaves focus in the grid instead of sending it to the
                        // code box.
                        switch (vwDetalle.Columns.View.FocusedColumn.FieldName.ToLower())
                        {
                            case "id":
                            case "valor":
                            case "descripcion":
                                LimpiarControlesColumnas();
                                lblDescripcionRef.Text = dr_combo["Descripcion"].ToString();
                                txtComodin.Text = decimal.Parse(dr_combo["Valor"].ToString().Trim()).ToString("c2");
                                lblComodin.Text = "Valor Unitario";
                                break;
                            case "cantidad":
                                LimpiarControlesColumnas();
                                lblDescripcionRef.Text = dr_combo["Descripcion"].ToString();
                                txtComodin.Text = decimal.Parse(dr_combo["Cantidad"].ToString().Trim()).ToString("c" + drarolorLogin.NumDecimalInventario);
                                lblComodin.Text = "Cantidad";
                                break;
                            case "lote":
                                LimpiarControlesColumnas();
                                lblDescripcionRef.Text = dr_combo["Descripcion"].ToString();
                                txtComodin.Text = dr_combo["lote"].ToString();
                                lblComodin.Text = "Lote";
                                break;
                            case "iva":
                                LimpiarControlesColumnas();
                                lblDescripcionRef.Text = dr_combo["Descripcion"].ToString();
                                txtComodin.Text = decimal.Parse(dr_combo["IVA"].ToString().Trim()).ToString("c2");
                                lblComodin.Text = "% IVA";
                                break;
                            case "descuento":
                                LimpiarControlesColumnas();
                                lblDescripcionRef.Text = dr_combo["Descripcion"].ToString();
                                txtComodin.Text = decimal.Parse(dr_combo["Descuento"].ToString().Trim()).ToString("c2");
                                lblComodin.Text = "% Descuento";
                                break;
                            case "subtotal":
                                LimpiarControlesColumnas();
                                lblDescripcionRef.Text = dr_combo["Descripcion"].ToString();
                                txtComodin.Text = decimal.Parse(dr_combo["SubTotal"].ToString().Trim()).ToString("c2");
                                lblComodin.Text = "Total Item";
                                break;
                        }
                        break;
                    // Deleting the focused line is left to eliminarregistro.
                    case Keys.Delete:
                        eliminarregistro();
                        break;
                    // Copies what the focused cell displays, formatted text included, not its raw
                    // value. An empty cell leaves the clipboard unchanged, and the key is marked
                    // handled either way.
                    case Keys.C | Keys.Control:
                        if (!string.IsNullOrEmpty(vwDetalle.GetFocusedDisplayText()))
                            Clipboard.SetText(vwDetalle.GetFocusedDisplayText());
                        e.Handled = true;
                        break;
                }
            }
            catch (Exception ex)
            {
                // Shown without an owner here, unlike the handlers that pass this to ShowDialog.
                frmErrores fe = new frmErrores(ex);
                fe.BringToFront();
                fe.ShowDialog();
                fe.Dispose();

            }
            finally
            {
             
            }
        }



        /// <summary>
        /// With batches enabled, each lote cell gets its own lookup listing that line's reference's
        /// batches; negative handles, such as the new-item row, are skipped.
        /// </summary>
        private void vwDetalle_CustomRowCellEdit(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
        {
            try
            {
                // Any ManejaLotes value other than "NO", including an empty one, lets the lookup
                // be built.
                if (drarolorLogin.ManejaLotes == "NO") return;
                if (e.Column.FieldName != "lote") return;
                // Negative handles are not data rows, so there is no reference to list batches
                // for.
                if (e.RowHandle < 0) return;

                DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
                // The reference is read from the row being drawn (e.RowHandle), not from the
                // focused row, so every line gets its own list.
                String idrefer = view.GetRowCellValue(e.RowHandle, view.Columns["IdReferencia"]).ToString();
                List<String> Lstcomodin = new List<String>();
                // A new repository item is built on every call, so each lote cell's list comes
                // from a fresh clsLotes.SeleccionarCombobox query for that line's reference. The
                // list passed as the third argument starts empty.
                AccRepositoryItemLookUpEdit rep = new AccRepositoryItemLookUpEdit(clsLotes.SeleccionarCombobox(idrefer), "lote", Lstcomodin);
                // Value and display both use the lote column, so the cell stores the same lot text
                // it shows.
                rep.ValueMember = "lote";
                rep.DisplayMember = "lote";
                e.RepositoryItem = rep;
            }
            catch (Exception ex)
            {
 
                frmErrores fe = new frmErrores(ex);
                fe.BringToFront();
                fe.ShowDialog(this);
                fe.Dispose();
            }
        }

        /// <summary>
        /// Reacts to edits by grid column name: quantity edits go through service-type,
        /// negative-stock, composite and batch checks before totals are recomputed; value, tax,
        /// consumption tax and discount edits only recompute totals.
        /// </summary>
        private void vwDetalle_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            try
            {
                // Posts the editor first so the focused row already holds the edited value when it
                // is read below.
                vwDetalle.PostEditor();

                #region variables


                DataRow dr;
                DataTable dtReferencia, dtConsultaCantidad, dtCOnfiguracion, dtcomponentes, dtloteUEPS;


                #endregion

                // Cases are matched on the lower-cased column control name, such as "colcantidad",
                // not on the field name used by the key handler.
                switch (e.Column.Name.ToLower())
                {
                    case "colcantidad":
                        #region Columna Cantidad
                        // All five tables start empty so each can be disposed at the end of the
                        // case whichever branch ran.
                        dtReferencia = new DataTable();
                        dtConsultaCantidad = new DataTable();
                        dtCOnfiguracion = new DataTable();
                        dtcomponentes = new DataTable();
                        dtloteUEPS = new DataTable();

                        // The row is taken from the focused handle, which is the row being edited
                        // when the edit comes from the user.
                        dr = vwDetalle.GetDataRow(vwDetalle.FocusedRowHandle);
                        if (dr == null) return;

                        //--------------------------------
                        //Si la Cantidad es menor a cero
                        //---------------------------------
                        if (decimal.Parse(e.Value.ToString()) <= (decimal)0)
                        {
                            // Zero is rejected as well as negatives because the check is <= 0. A
                            // quantity of 0 shows the warning and the earlier value is put back. A
                            // non-numeric value throws in Parse and reaches the error dialog
                            // instead.
                            MessageBox.Show("La cantidad ingresada debe ser mayor a cero!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            RestaurarCantidad(dr);
                            return;
                        }

                        //--------------------------------
                        //Consultar Saldo de la Referencia
                        //---------------------------------
                        dtReferencia = clsReferencias.SeleccionarTipoRefer(dr["IdReferencia"].ToString());

                        //verificar si la referencia no es de Servicios.
                        if (bool.Parse(dtReferencia.Rows[0]["Tipo"].ToString()) == false)
                        {
                            //----------------------
                            //Validando Inventario
                            //----------------------
                            dtCOnfiguracion = clsConfiguracion.Seleccionar("FacturaNegativos");
                            // With no FacturaNegativos row, or a value other than "0", stock is
                            // not checked at all, and the edit goes straight to the totals.
                            if (dtCOnfiguracion.Rows.Count > 0)
                            {
                                if (dtCOnfiguracion.Rows[0]["Valor"].ToString() == "0")
                                {
                                    // The balance is read for this line's reference in the form's
                                    // warehouse, IdBodega, and is used by both the plain and the
                                    // composite branches.
                                    decimal saldo = clsSaldosBodega.ConsultarSaldoReferencia(dr["IdReferencia"].ToString(), IdBodega);
                                    // An empty Compuesto value counts as not composite.
                                    if (bool.Parse(dtReferencia.Rows[0]["Compuesto"].ToString() == "" ? "False" : dtReferencia.Rows[0]["Compuesto"].ToString()) == false) //True-->Compuesto false-> no compuesto
                                    {
                                            //Validacion de saldos Actual
                                            if (decimal.Parse(e.Value.ToString()) > decimal.Parse(saldo.ToString()))
                                        {
                                            // Only a quantity strictly above the balance is
                                            // refused: with a balance of 5, entering 5 passes and
                                            // entering 6 shows this warning and restores the old
                                            // quantity.
                                            MessageBox.Show(string.Format("La cantidad de la referencia {0} a facturar supera el inventario disponible!",
                                            dr["IdReferencia"].ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                            RestaurarCantidad(dr);
                                            return;
                                        }

                                        // Batches are handled only when ManejaLotes is exactly
                                        // "SI", while the lote lookup above skips only on "NO". A
                                        // value that is neither gets the lookup but no batch
                                        // redistribution.
                                        if (drarolorLogin.ManejaLotes == "SI")
                                            {
                                                // An empty manejalotes value counts as
                                                // batch-managed, the opposite default from
                                                // Compuesto.
                                                if (bool.Parse(dtReferencia.Rows[0]["manejalotes"].ToString() == "" ? "True" : dtReferencia.Rows[0]["manejalotes"].ToString()))
                                                {
                                                    string metodoLote = dtReferencia.Rows[0]["metodolote"].ToString();
                                                    // Lot method "N" or empty means no batch
                                                    // redistribution; any other method hands the whole
                                                    // row to ActualizarCantidades with the new quantity
                                                    // and that method.
                                                    switch (metodoLote)
                                                    {
                                                        case "N":
                                                        case "":

                                                            break;
                                                        default:
                                                            // The new quantity comes from e.Value, while price,
                                                            // taxes, discount, tipo and ipc are parsed from the
                                                            // row. An empty numeric column throws
                                                            // FormatException and ends in the error dialog
                                                            // before the totals are refreshed.
                                                            ActualizarCantidades(dr["ID"].ToString(),
                                                                                  dr["Numero"].ToString(),
                                                                                  dr["IdReferencia"].ToString(),
                                                                                  dr["Descripcion"].ToString(),
                                                                                  decimal.Parse(e.Value.ToString()),
                                                                                 decimal.Parse(dr["Valor"].ToString()),
                                                                                decimal.Parse(dr["IVA"].ToString()),
                                                                                 decimal.Parse(dr["impoconsumo"].ToString()),
                                                                                 decimal.Parse(dr["icui"].ToString()),
                                                                                 decimal.Parse(dr["ibua"].ToString()),
                                                                                 decimal.Parse(dr["Descuento"].ToString()),
                                                                                  dr["tipo"].ToString(),
                                                                                  metodoLote,
                                                                                  decimal.Parse(dr["ipc"].ToString()));
                                                            break;
                                                    }

                                                }
                                            }
                                    }
                                    else   //Descontar Stock del compuesto
                                    {
                                        // A composite whose own ManejaInventario is false is
                                        // checked against its own balance like a plain reference;
                                        // when true, its components' balances are checked instead.
                                        if (bool.Parse(dtReferencia.Rows[0]["ManejaInventario"].ToString()) == false)
                                        {
                                            //Validacion de saldos actual del padre
                                            if (decimal.Parse(e.Value.ToString()) > decimal.Parse(saldo.ToString()))
                                            {
                                                // Same strict comparison as for plain references:
                                                // the composite's own balance must cover the whole
                                                // quantity.
                                                MessageBox.Show(string.Format("La cantidad de la referencia {0} a facturar supera el inventario disponible!",
                                                    dr["IdReferencia"].ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                                RestaurarCantidad(dr);
                                                return;
                                            }

                                            // Same batch rules as the non-composite branch: login
                                            // ManejaLotes must be "SI", an empty manejalotes
                                            // counts as true, and methods "N" and empty skip
                                            // redistribution.
                                            if (drarolorLogin.ManejaLotes == "SI")
                                            {
                                                if (bool.Parse(dtReferencia.Rows[0]["manejalotes"].ToString() == "" ? "True" : dtReferencia.Rows[0]["manejalotes"].ToString()))
                                                {
                                                    string metodoLote = dtReferencia.Rows[0]["metodolote"].ToString();
                                                    switch (metodoLote)
                                                    {
                                                        case "N":
                                                        case "":

                                                            break;
                                                        default:
                                                            ActualizarCantidades(dr["ID"].ToString(),
                                                                 dr["Numero"].ToString(),
                                                                 dr["IdReferencia"].ToString(),
                                                                 dr["Descripcion"].ToString(),
                                                                 decimal.Parse(e.Value.ToString()),
                                                                 decimal.Parse(dr["Valor"].ToString()),
                                                                 decimal.Parse(dr["IVA"].ToString()),
                                                                 decimal.Parse(dr["impoconsumo"].ToString()),
                                                                 decimal.Parse(dr["icui"].ToString()),
                                                                 decimal.Parse(dr["ibua"].ToString()),
                                                                 decimal.Parse(dr["Descuento"].ToString()),
                                                                   dr["tipo"].ToString(),
                                                                  metodoLote,
                                                                  decimal.Parse(dr["ipc"].ToString()));
                                                            break;
                                                    }
                                                }
                                            }
                                        }



                                        //Seleccionando los componentes del compuesto
                                        else
                                        {
                                            // Each returned row gives a component's IdReferencia,
                                            // its per-unit Cantidad and its Saldo in IdBodega.
                                            // Components that EsProducto does not accept are never
                                            // checked against their balance.
                                            dtcomponentes = clsProduccionCompuestos.SeleccionarReferenciaCompuesto(dr["IdReferencia"].ToString(), IdBodega);
                                            // Each product component needs its per-unit quantity
                                            // times the billed quantity. For example, 0.25 per
                                            // unit and 8 units need 2; a balance of 1.5 is
                                            // rejected.
                                            for (int i = 0; i < dtcomponentes.Rows.Count; i++)
                                            {
                                                //Solo se validan los componentes que son productos
                                                if (clsReferencias.EsProducto(dtcomponentes.Rows[i]["IdReferencia"].ToString()))
                                                {
                                                    //El componente debe tener saldo suficiente
                                                    if (double.Parse(dtcomponentes.Rows[i]["Cantidad"].ToString()) * double.Parse(e.Value.ToString()) > double.Parse(dtcomponentes.Rows[i]["Saldo"].ToString()))
                                                    {
                                                        // Re-reads the same setting already confirmed to be
                                                        // "0" above, so this branch always shows the warning
                                                        // and stops.
                                                        if (dtCOnfiguracion.Rows[0]["Valor"].ToString() == "0")
                                                        {
                                                            // The message repeats the component, its balance and
                                                            // the amount needed, recomputed as a float from the
                                                            // same per-unit quantity and billed quantity.
                                                            MessageBox.Show(string.Format("El insumo {0} no tiene inventario disponible, por favor verifique!, Saldo: {1}; Cantidad a descontar: {2}",
                                                                dtcomponentes.Rows[i]["IdReferencia"].ToString(),
                                                                dtcomponentes.Rows[i]["Saldo"].ToString(),
                                                                float.Parse(dtcomponentes.Rows[i]["Cantidad"].ToString()) * float.Parse(e.Value.ToString())),
                                                                this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                                            // The first short component rejects the edit; the
                                                            // components after it are not checked.
                                                            RestaurarCantidad(dr);
                                                            return;
                                                        }
                                                    }
                                                }
                                            }
                                        }

                                    }
                                }
                            }
                        }

                        // Reached on every path through the quantity case that is not rejected,
                        // including service references, before totals are refreshed.
                        dr = null;
                        // The null-conditional calls tolerate a table that a lookup returned as
                        // null.
                        dtReferencia?.Dispose();
                        dtConsultaCantidad?.Dispose();
                        dtCOnfiguracion?.Dispose();
                        dtcomponentes?.Dispose();
                        dtloteUEPS?.Dispose();
                        // Recomputes the invoice totals from the grid so an accepted quantity is
                        // reflected at once.
                        Totalizar();

                        break;
                    #endregion
                    // A unit-price edit refreshes the side panel with the new price before
                    // totalling, so the panel matches the cell just edited.
                    case "colvalor":
                        #region Columna Valor
                        DataRow drs = vwDetalle.GetDataRow(vwDetalle.FocusedRowHandle);
                        if (drs == null) return;


                        lblDescripcionRef.Text = drs["Descripcion"].ToString();

                        // The price shown comes from e.Value, the edited value itself, formatted
                        // as currency with two decimals.
                        txtComodin.Text = decimal.Parse(e.Value.ToString()).ToString("c2");
                        lblComodin.Text = "Valor Unitario";

                        drs = null;

                        Totalizar();

                        break;
                    #endregion
                    // IVA, consumption tax and discount edits need no check and only refresh the
                    // totals; any other column, such as lote, changes nothing here.
                    case "coliva":
                    case "colimpoconsumo":
                    case "coldescuento":
                        Totalizar();
                        break;
                }

                // Posts again after the checks, so a value written back by RestaurarCantidad or
                // the batch update is committed to the row.
                vwDetalle.PostEditor();
            }
            catch (Exception ex)
            {
 
                frmErrores fe = new frmErrores(ex);
                fe.BringToFront();
                fe.ShowDialog(this);
                fe.Dispose();
            }
        }


      



        /// <summary>
        /// Form-level shortcuts; the form must have KeyPreview on to see keys before child
        /// controls.
        /// </summary>
        private void drarolorFacturacionPos_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // KeyData carries modifiers, so each case matches one exact combination; plain F2
                // and Shift+F2 are different keys here.
                switch (e.KeyData)
                {
                    case Keys.F2:
                        // PerformClick runs the button's own click handler, so the shortcut and
                        // the button behave the same.
                        btnBuscar.PerformClick();
                        break;
                    case Keys.F3:
                        btnConsularClientes.PerformClick();
                        break;
                    case Keys.F4:
                        btnMasOpciones.PerformClick();
                        break;
                    case Keys.F6:
                        btnCartera.PerformClick();
                        break;
                    case Keys.F7:
                        // F7 calls the waiting-invoices routine directly, the same call
                        // btnFacturasEnEspera_Click makes.
                        FacturasEnEsperas();
                        break;
                    case Keys.F10:
                        btnTotalizar.PerformClick();
                        break;
                    case Keys.F11:
                        btnCobroRapido.PerformClick();
                        break;
                    case Keys.F12:



                        // F12 opens a new product-detail window without blocking, so each press
                        // adds another instance.
                        drarolorDetalleReferencia dr = new drarolorDetalleReferencia();
                        dr.BringToFront();
                        dr.StartPosition = FormStartPosition.CenterScreen;
                        dr.Show();

                        break;
                    // Builds a quantity prefix from the code box. With "3" typed, CantidaX becomes
                    // "3*" and the box is cleared, and gCancelatecla makes txtCodigoRef_KeyPress
                    // swallow the same key's character.
                    case Keys.Multiply:
                    case Keys.Oemplus | Keys.Shift:


                        //Crear CantidaX
                        CantidaX = txtCodigoRef.Text + "*";
                        //por texto codigo Referencia
                        txtCodigoRef.Text = "";
                        //Cancelar la tecla
                        gCancelatecla = true;


                        break;
                    // Shift+Escape is a separate KeyData from plain Escape below, so it opens the
                    // tables window instead of returning to the code box.
                    case Keys.Escape | Keys.Shift:
                        btnMesas.PerformClick();
                        break;
                    case Keys.N | Keys.Control:
                        // Ctrl+N releases the tables held by the current invoice number before
                        // clearing, so the stored invoice does not keep them.
                        if (txtNumero.Text != "")
                            clsFacturacion.LibararMesas(txtNumero.Text);
                        // Runs whether or not the invoice had a number to release.
                        NuevaFactura();
                        break;
                    case Keys.Left:
                    case Keys.Up:
                    case Keys.Right:
                    case Keys.Down:
                        // Arrows are left to the salesperson combo while it has focus so selection
                        // still works.
                        if (cmbVendedor.ContainsFocus) return;

                        // Arrows pull focus into the grid when it has lines; otherwise the code
                        // box takes it.
                        if (vwDetalle.RowCount > 0)
                            vwDetalle.Focus();
                        else
                            txtCodigoRef.Focus();


                        // The editor calls run even when focus went to the code box, and act on
                        // whatever cell the grid has focused.
                        vwDetalle.PostEditor();
                        // The editor is opened on the focused cell so typing edits it straight
                        // away.
                        vwDetalle.ShowEditor();
                        break;
                    case Keys.Escape:

                        // Escape always returns focus to the code box for scanning the next item.
                        txtCodigoRef.Focus();

                        break;
                }
            }
            catch (Exception ex)
            {
 
                frmErrores fe = new frmErrores(ex);
                fe.BringToFront();
                fe.ShowDialog();
                fe.Dispose();
            }
        }

        private void txtCodigoRef_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Consumes the single key press that raised the quantity shortcut so the "*" or "+"
            // does not land in the cleared box; the flag resets after one use.
            if (gCancelatecla)
            {
                e.Handled = true;
                gCancelatecla = false;
            }
        }

        private void btnNuevo_Click(object sender, EventArgs e)
        {

            // An invoice with a number and no lines only releases its tables; any invoice with
            // lines is parked as waiting before a new one starts.
            if (txtNumero.Text != "")
            {
                // Counts the rows of the bound DataTable; the cast needs the grid to be bound to
                // one.
                if (((DataTable)grdDetalle.DataSource).Rows.Count == 0)
                    clsFacturacion.LibararMesas(txtNumero.Text);
                else
                {
                    // The waiting box is checked before GuardarFactura runs, so the save is made
                    // with the invoice marked as waiting.
                    chkespera.Checked = true;
                    GuardarFactura();
                }
            }
            else
            {
                if (((DataTable)grdDetalle.DataSource).Rows.Count > 0)
                {
                    chkespera.Checked = true;
                    GuardarFactura();
                }
            }

            // Runs on every path, so the form always ends up on a blank invoice.
            NuevaFactura();
        }

        private void btnCartera_Click(object sender, EventArgs e)
        {
            try
            {
                // The customer's account window gets the current customer, cash register and user,
                // and is disposed once closed.
                drarolorCarteraClientes df = new drarolorCarteraClientes(txtIdCliente.Text, txtNombreCliente.Text, IdCaja,IdUsuario);
                df.StartPosition = FormStartPosition.CenterScreen;
                df.ShowDialog();
                df.Dispose();


                // Focus goes back to the code box only when the window closed without an
                // exception.
                txtCodigoRef.Focus();

            }
            catch (Exception ex)
            {
                frmErrores fe = new frmErrores(ex);
                fe.BringToFront();
                fe.ShowDialog();
                fe.Dispose();
            }
        }

        private void btnFacturasEnEspera_Click(object sender, EventArgs e)
        {
            FacturasEnEsperas();
        }

        private void btnContizaciones_Click(object sender, EventArgs e)
        {
            drarolorCotizacion df = new drarolorCotizacion();
            // The quotation window opens only with form permission, and an already open instance
            // is reused instead of shown twice.
            if (!General.ValidarPermisosFormulario(df)) return;

            if (!General.ValidaFormAbierto(df))
            {
                df.StartPosition = FormStartPosition.CenterScreen;
                df.Show();
            }

            df.BringToFront();
        }

        #endregion

        /// <summary>
        /// Loads the lines of the quotation typed in txtCotizacion as the lines of the sale, with
        /// their quantity, price, discount and IVA. A number that matches no quotation clears it.
        /// </summary>
        private void CargarCotizacion()
        {
            DataTable dtDetalleCotizacion = new DataTable();
            try
            {
                // An empty quotation number leaves the grid as it is.
                if (txtCotizacion.Text == "") return;
                // A number that matches no quotation is cleared, and the grid keeps its current
                // lines.
                if (clsCotizaciones.Seleccionar(txtCotizacion.Text).Rows.Count == 0)
                {
                    txtCotizacion.Text = "";
                    return;
                }
                dtDetalleCotizacion = clsCotizaciones.SeleccionarDetalleEnFactura(txtCotizacion.Text);
                // The grid's data source is replaced by this table, filled only with the
                // quotation's lines, so lines already shown in the sale are dropped from the grid.
                DataTable dtDetalle = clsFacturacion.SeleccionarDetallePOSLote("**NINGUNO**");
                foreach (DataRow drCotizacion in dtDetalleCotizacion.Rows)
                {
                    DataRow Fila = dtDetalle.NewRow();
                    string idreferencia = drCotizacion["IdReferencia"].ToString();
                    // Each line gets a temporary key of "_" plus the first 15 hex digits of a new
                    // GUID, 16 characters in all. idregistro gets a second, separate GUID in the
                    // same form.
                    Fila["ID"] = "_" + System.Guid.NewGuid().ToString("N").Substring(0, 15);
                    Fila["IdReferencia"] = idreferencia;
                    Fila["Descripcion"] = drCotizacion["Descripcion"];
                    Fila["Cantidad"] = drCotizacion["Cantidad"];
                    Fila["Valor"] = drCotizacion["Valor"];
                    Fila["Descuento"] = drCotizacion["Descuento"];
                    Fila["IVA"] = drCotizacion["IVA"];
                    // The consumption, icui and ibua taxes start at zero, while ipc, cost and
                    // warehouse are looked up per reference, so each line makes three reference
                    // lookups.
                    Fila["impoconsumo"] = 0;
                    Fila["icui"] = 0;
                    Fila["ibua"] = 0;
                    Fila["ipc"] = clsReferencias.SeleccionarIPC(idreferencia);
                    // New lines start visible, not yet printed, and with estado "0".
                    Fila["oculto"] = false;
                    Fila["imprimir"] = false;
                    Fila["estado"] = "0";
                    Fila["idregistro"] = "_" + System.Guid.NewGuid().ToString("N").Substring(0, 15);
                    Fila["costo"] = clsReferencias.SeleccionarCostoReal(idreferencia);
                    Fila["idbodega"] = clsReferencias.SeleccionarBodega(idreferencia);
                    dtDetalle.Rows.Add(Fila);
                }
                // Binding the new table replaces the grid's rows, and the totals are recomputed
                // from them.
                grdDetalle.DataSource = dtDetalle;
                Totalizar();
            }
            catch (Exception ex)
            {
                frmErrores fe = new frmErrores(ex);
                fe.BringToFront();
                fe.ShowDialog(this);
                fe.Dispose();
            }
            finally
            {
                // Only the quotation table is disposed; dtDetalle stays alive as the grid's data
                // source.
                dtDetalleCotizacion.Dispose();
            }
        }

        /// <summary>
        /// Return in the quotation box either loads the typed number or, with the box empty,
        /// searches for one first.
        /// </summary>
        private void txtCotizacion_KeyDown(object sender, KeyEventArgs e)
        {
            DataRow dr = null;

            try
            {
                switch (e.KeyData)
                {
                    case Keys.Return:


                        // An empty quotation box opens a search filtered by the current customer;
                        // cancelling clears the box and returns focus without loading.
                        if (txtCotizacion.Text.Trim() == "")
                        {
                            // The search is filtered by the current customer id, so only that
                            // customer's quotations can be picked.
                            drarolorBusqueda frb = new drarolorBusqueda("cotizacionclientesenfacturas", "Facturar Cotización: Búsqueda de Cotización",txtIdCliente.Text);
                            frb.ShowDialog();
                            dr = frb.drRegistroSeleccionado;

                            if (dr == null)
                            {
                                txtCotizacion.Text = "";
                                txtCotizacion.Focus();
                                return;
                            }

                            // The selected row's Numero fills the box, and CargarCotizacion then
                            // loads the quotation from that text.
                            txtCotizacion.Text = dr["Numero"].ToString();


                            CargarCotizacion();
                        }
                        else
                        {
                            // A typed number goes straight to loading; CargarCotizacion clears it
                            // if no quotation matches.
                            CargarCotizacion();
                        }
                        break;
                }

            }
            catch (Exception ex)
            {
 
                frmErrores fe = new frmErrores(ex);
                fe.BringToFront();
                fe.ShowDialog(this);
                fe.Dispose();
            }
            finally
            {
                dr = null;
            }
        }
    }
}
