/*
 * Handles purchase returns on this form: it loads a purchase's lines into the invoice grid
 * (grdFacturacion) and builds the return in a second grid (grdDevoluciones). Selected invoice
 * lines are copied into the return grid by btnConfirmar_Click. Each copied line keeps the source
 * line's ID in idfuente, and that link lets quantity edits be checked against the invoiced
 * quantity. Loading a purchase locks the supplier, purchase number and invoice number fields,
 * which stops txtNumeroCompra_KeyDown from reloading. Saved returns are found through a
 * server-filtered search grid, reopened from it, and printed as a report.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;
using DevExpress.XtraGrid.Columns;

namespace SELRAZO.Formularios
{
    public partial class drarolorDevolucionCompras : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Reads the purchase header for the number in txtNumeroCompra, then binds its lines to the
        /// invoice grid. It returns false when the field is empty, when no header row comes back,
        /// or when an exception is shown. A missing header also clears the number, the subtotals,
        /// the grid and the stored withholding percentage.
        /// </summary>
        private bool CargarDetalleFactura()
        {
            DataTable dt = new DataTable();
            DataTable dtDetalle = new DataTable();
            try
            {
                if(txtNumeroCompra.Text == "")
                    return false;

                dt = clsComprasMercancia.Seleccionar(txtNumeroCompra.Text);
              
                if (dt.Rows.Count <= 0)
                {
                    txtNumeroCompra.Text = "";
                    LimpiarControlesSubtotales();
                    grdFacturacion.DataSource = null;
                    porcretefuentefac = 0;
                    return false;
                }
                cmbIdBodega.SelectedValue = dt.Rows[0]["IdBodega"].ToString();
                IdBodega = dt.Rows[0]["IdBodega"].ToString();
                txtNumeroFactura.Text = dt.Rows[0]["NumFactura"].ToString();
                // An empty porcretefuente becomes 0; any other text is parsed with float.Parse,
                // and text that does not parse goes to the catch block, so the method returns
                // false.
                porcretefuentefac = dt.Rows[0]["porcretefuente"].ToString() != "" ? float.Parse(dt.Rows[0]["porcretefuente"].ToString()) : float.Parse("0");
                txtretefuentefac.EditValue = dt.Rows[0]["retefuente"].ToString() != "" ? double.Parse(dt.Rows[0]["retefuente"].ToString()) : float.Parse("0");
                txtIdProveedor.Text = dt.Rows[0]["Nit"].ToString();

                // Runs after the supplier's Nit has been put into txtIdProveedor.
                this.CargarProveedor();

                // The lines come from clsDevolucionCompras, keyed by the same purchase number as
                // the header.
                dtDetalle = clsDevolucionCompras.SeleccionarDetalleCompra(txtNumeroCompra.Text);

                // Two Single columns are added with no values, and ValorSinIVA is moved to
                // position 6. The same steps run for every table bound to either grid, so
                // btnConfirmar_Click can copy ValorSinIVA across by name.
                dtDetalle.Columns.Add("SubTotal", Type.GetType("System.Single"));
                dtDetalle.Columns.Add("ValorSinIVA", Type.GetType("System.Single"));
                dtDetalle.Columns["ValorSinIVA"].SetOrdinal(6);
                vwDetalleFacturacion.Columns["ValorSinIVA"].OptionsColumn.ReadOnly = true;

                grdFacturacion.DataSource = dtDetalle;

                // Totals are worked out only after the table is bound to the grid.
                this.TotalizarFacturacion();

                // With these fields read-only, pressing Enter in txtNumeroCompra does nothing
                // until something clears the flag.
                txtIdProveedor.Properties.ReadOnly = true;
                txtNumeroCompra.Properties.ReadOnly = true;
                txtNumeroFactura.Properties.ReadOnly = true;
                
                return true;
            }
            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
                return false;
            }
            finally
            {
                dt.Dispose();
                dtDetalle.Dispose();
            }
        }
        /// <summary>
        /// Like CargarDetalleFactura, but it binds the purchase lines to the return grid and reads
        /// no header. An empty result clears the return subtotals and the grid, then returns false.
        /// </summary>
        private bool CargarDetalleFacturaEnDevolucion()
        {
            DataTable dt = new DataTable();
            try
            {
                dt = clsDevolucionCompras.SeleccionarDetalleCompra(txtNumeroCompra.Text);

                if (dt.Rows.Count <= 0)
                {
                    LimpiarControlesSubtotalesDevolucion();
                    grdDevoluciones.DataSource = null;
                    return false;
                }
                dt.Columns.Add("SubTotal", Type.GetType("System.Single"));
                dt.Columns.Add("ValorSinIVA", Type.GetType("System.Single"));
                dt.Columns["ValorSinIVA"].SetOrdinal(6);

                grdDevoluciones.DataSource = dt;

                this.TotalizarDevolucion();

                txtIdProveedor.Properties.ReadOnly = true;
                txtNumeroCompra.Properties.ReadOnly = true;
                txtNumeroFactura.Properties.ReadOnly = true;

                return true;
            }
            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
                return false;
            }
            finally
            {
                dt.Dispose();
            }
        }
        /// <summary>
        /// Opens a saved return by its number. The return lines are bound to grdDevoluciones, the
        /// header fields are filled, and the original purchase is reloaded into the invoice grid.
        /// If no header row is found, nothing on the form changes.
        /// </summary>
        private void CargarDevolucion(string Numero)
        {
            DataTable dt = new DataTable();
            DataTable dtDetalle = new DataTable();
            try
            {
                dt = clsDevolucionCompras.Seleccionar(Numero);
                if (dt.Rows.Count > 0)
                {
                    dtDetalle = clsDevolucionCompras.SeleccionarDetalleDevolucion(Numero);

                    dtDetalle.Columns.Add("SubTotal", Type.GetType("System.Single"));
                    dtDetalle.Columns.Add("ValorSinIVA", Type.GetType("System.Single"));
                    dtDetalle.Columns["ValorSinIVA"].SetOrdinal(6);

                    grdDevoluciones.DataSource = dtDetalle;

                    txtNumero.Text = dt.Rows[0]["Numero"].ToString();
                    txtIdProveedor.Text = dt.Rows[0]["Nit"].ToString();
                    cmbIdBodega.SelectedValue = dt.Rows[0]["IdBodega"].ToString();
                    txtIdProveedor.Text = dt.Rows[0]["Nit"].ToString();
                    dtmFecha.Text = dt.Rows[0]["Fecha"].ToString();
                    dtmFechaCreacion.Text = dt.Rows[0]["FechaCreacion"].ToString();
                    txtObservaciones.Text = dt.Rows[0]["Observaciones"].ToString();
                    // bool.Parse accepts only "True" or "False", ignoring case; any other stored
                    // text raises an exception, which the catch block shows.
                    chkAnulado.Checked = bool.Parse(dt.Rows[0]["Anulado"].ToString());
                    txtNumeroCompra.Text = dt.Rows[0]["NumCompra"].ToString();
                    txtNumeroFactura.Text = dt.Rows[0]["NumFactura"].ToString();

                    // This needs NumCompra to be in txtNumeroCompra first. Its false result is
                    // ignored, so the return still shows when the purchase can't be found.
                    CargarDetalleFactura();

                    // The return totals are worked out again after the invoice totals.
                    TotalizarDevolucion();

                    // Permissions are checked against the creation date that was just loaded, not
                    // against the return date.
                    ValidarPermisos(dtmFechaCreacion.DateTime);

                    txtIdProveedor.Properties.ReadOnly = true;
                    txtNumeroCompra.Properties.ReadOnly = true;
                    txtNumeroFactura.Properties.ReadOnly = true;
                }
            }
            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
            finally
            {
                dt.Dispose();
                dtDetalle.Dispose();
            }
        }
        /// <summary>
        /// Copies the selected invoice lines into the return grid. A line is skipped when a return
        /// row already has the same IdReferencia and an idfuente equal to the line's ID. Each new
        /// row starts with the full invoiced quantity.
        /// </summary>
        private void btnConfirmar_Click(object sender, EventArgs e)
        {
            DataTable dt = new DataTable();
            DataTable grilla = new DataTable();
            try
            {
                if (vwDetalleFacturacion.SelectedRowsCount <= 0)
                {
                    MessageBox.Show("No se ha seleccionado ningún item para devolver!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // grdDevoluciones.DataSource must already hold a DataTable, as set by the loaders
                // or by txtNumeroCompra_KeyDown. Otherwise the cast fails, or the table is null
                // and the next line throws into the catch block.
                grilla = (DataTable)grdDevoluciones.DataSource;

                // Adds the computed columns only when they are missing, as with the table bound
                // from the "**NINGUNO**" lookup, so calling this twice does not add them twice.
                if (!grilla.Columns.Contains("SubTotal")) grilla.Columns.Add("SubTotal", Type.GetType("System.Single"));
                if (!grilla.Columns.Contains("ValorSinIVA")) grilla.Columns.Add("ValorSinIVA", Type.GetType("System.Single"));
                grilla.Columns["ValorSinIVA"].SetOrdinal(6);

                DataRow dr;

                DataRow drSelected = dt.NewRow();

                for (int i = 0; i < vwDetalleFacturacion.SelectedRowsCount; i++)
                {
                    bool encontro = false;
                    // Negative handles are group rows in a DevExpress grid and have no data row to
                    // copy.
                    if (vwDetalleFacturacion.GetSelectedRows()[i] >= 0)
                    {
                        drSelected = vwDetalleFacturacion.GetDataRow(vwDetalleFacturacion.GetSelectedRows()[i]);

                        // A line matches on both keys. For example, if reference A on invoice line
                        // ID 7 is already in the grid with idfuente 7, it is skipped, but
                        // reference A on line ID 8 is still added.
                        for (int j = 0; j < grilla.Rows.Count; j++)
                        {
                            if (grilla.Rows[j]["IdReferencia"].ToString() == drSelected["IdReferencia"].ToString() && grilla.Rows[j]["idfuente"].ToString() == drSelected["ID"].ToString())
                            {
                                encontro = true;
                            }
                        }

                        if (encontro)
                            continue;

                        dr = grilla.NewRow();

                        // Values are assigned as strings, and DataTable converts them to each
                        // column's type when the row is set.
                        dr["IdReferencia"] = drSelected["IdReferencia"].ToString();
                        dr["Descripcion"] = drSelected["Descripcion"].ToString();
                        dr["Cantidad"] = drSelected["Cantidad"].ToString();
                        dr["Valor"] = drSelected["Valor"].ToString();
                        dr["ValorSinIVA"] = drSelected["ValorSinIVA"].ToString();
                        dr["Descuento"] = drSelected["Descuento"].ToString();
                        dr["IVA"] = drSelected["IVA"].ToString();
                        dr["NumOrdenCompra"] = drSelected["NumOrdenCompra"].ToString();
                        dr["NumEntradaCia"] = drSelected["NumEntradaCia"].ToString();
                        dr["idfuente"] = drSelected["ID"].ToString();

                        grilla.Rows.Add(dr);
                    }
                }
                // AcceptChanges makes the copied values the Original version, and that is the
                // value the quantity check puts back when a return quantity of zero or less is
                // entered.
                grilla.AcceptChanges();

                this.TotalizarDevolucion();
            }
            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
            finally
            {
                dt.Dispose();
                grilla.Dispose();
            }
        }
        /// <summary>
        /// Only edits to the quantity column are checked; edits to any other column just
        /// recalculate the return totals.
        /// </summary>
        private void vwDetalleDevoluciones_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            DataTable dt = new DataTable();
            try
            {
                switch (e.Column.Name.ToLower())
                {
                    case "colcantidad":

                        // Zero or negative amounts are rejected before the invoice lookup: the line
                        // goes back to the quantity it was loaded with, and the totals follow it.
                        if (float.Parse(e.Value.ToString()) <= 0)
                        {
                            MessageBox.Show("La cantidad a devolver debe ser mayor a cero!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            vwDetalleDevoluciones.GetDataRow(e.RowHandle)["Cantidad"] = vwDetalleDevoluciones.GetDataRow(e.RowHandle)["Cantidad", DataRowVersion.Original];
                            this.TotalizarDevolucion();
                            return;
                        }

                        // The invoice table is searched for the source line of the edited return
                        // row, matched by IdReferencia and by idfuente against ID.
                        dt = (DataTable)grdFacturacion.DataSource;

                        // The row is taken from the focused handle, not from e.RowHandle.
                        DataRow drdescripcion = vwDetalleDevoluciones.GetDataRow(vwDetalleDevoluciones.FocusedRowHandle);

                        if (drdescripcion == null)
                            return;

                        // If no invoice line matches, there is no upper limit and the new quantity
                        // is kept.
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            if (dt.Rows[i]["IdReferencia"].ToString() == drdescripcion["IdReferencia"].ToString() && dt.Rows[i]["ID"].ToString() == drdescripcion["idfuente"].ToString())
                            {
                                 if (float.Parse(e.Value.ToString()) > float.Parse(dt.Rows[i]["Cantidad"].ToString()))
                                 {
                                     
                                     MessageBox.Show("La cantidad ha devolver no puede ser mayor a la cantidad facturada!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                     // An amount above the invoiced quantity is replaced with the
                                     // invoiced quantity. The totals are recalculated here,
                                     // because this direct row write does not fire the event
                                     // again. For example, returning 15 of
                                     // an invoiced 10 sets the cell back to 10.
                                     drdescripcion["Cantidad"] = float.Parse(dt.Rows[i]["Cantidad"].ToString());
                                     this.TotalizarDevolucion();
                                     return;
                                 }
                            }
                        }
                       
                        break;
                }

                this.TotalizarDevolucion();
            }

            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
            finally
            {
                dt.Dispose();
            }
        }
        /// <summary>
        /// Delete removes the focused return line after a Yes/No prompt. AcceptChanges commits the
        /// removal, so the row leaves the table instead of staying marked as deleted. Ctrl+C copies
        /// the focused cell's text.
        /// </summary>
        private void grdDevoluciones_KeyDown(object sender, KeyEventArgs e)
        {
            DataTable dt = new DataTable();
            try
            {
                if (e.KeyCode == Keys.Delete)
                {
                    DataRow drDetalle = vwDetalleDevoluciones.GetDataRow(vwDetalleDevoluciones.FocusedRowHandle);
                    if (drDetalle == null) return;

                    if (MessageBox.Show(string.Format("¿Esta seguro de eliminar el registro {0} ?", drDetalle["Descripcion"].ToString()), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;

                    dt = grdDevoluciones.DataSource as DataTable;
                    dt.Rows.Remove(drDetalle);
                    dt.AcceptChanges();

                    this.TotalizarDevolucion();
                }

                // Handled stops the grid's own copy, so only the focused cell's display text goes
                // to the clipboard.
                if (e.Control && e.KeyCode == Keys.C)
                {
                    if (!string.IsNullOrEmpty(vwDetalleDevoluciones.GetFocusedDisplayText())) Clipboard.SetText(vwDetalleDevoluciones.GetFocusedDisplayText());
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
            finally
            {
                dt.Dispose();
            }
        }
        /// <summary>
        /// Prints only a return that has a number, passing it as the "numero" parameter of the
        /// "DevolucionCompras" report in a modal viewer.
        /// </summary>
        private void bbImprimir_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                if (txtNumero.Text == "") return;

                Microsoft.Reporting.WinForms.ReportParameterCollection rpc = new Microsoft.Reporting.WinForms.ReportParameterCollection();

                rpc.Add(new Microsoft.Reporting.WinForms.ReportParameter("numero", txtNumero.Text));

                drarolorReportes rpt = new drarolorReportes("DevolucionCompras", rpc, false);

                rpt.StartPosition = FormStartPosition.CenterParent;

                rpt.ShowDialog();

            }
            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
        }
        /// <summary>
        /// Ctrl+C on the invoice grid copies only the focused cell's display text.
        /// </summary>
        private void grdFacturacion_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.C)
            {
                string texto = vwDetalleFacturacion.GetFocusedDisplayText();
                if (!string.IsNullOrEmpty(texto)) Clipboard.SetText(texto);
                e.Handled = true;
            }
        }
        /// <summary>
        /// Acts only on a plain Enter, since KeyData includes modifier keys and Shift+Enter does
        /// not match. With an empty number, a search dialog filtered by the supplier text picks a
        /// purchase; closing it with no pick clears the field and returns focus to it.
        /// </summary>
        private void txtNumeroCompra_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Keys key = e.KeyData;
                switch (key)
                {
                    case Keys.Enter:

                        if (txtNumeroCompra.Properties.ReadOnly) return;

                        if (txtNumeroCompra.Text.Trim() == "")
                        {
                            drarolorBusqueda frmbusqueda = new drarolorBusqueda("devolucioncompras", "Devolución de Compras de Mercancias: Búsqueda de Compras de Mercancias", txtIdProveedor.Text);
                            frmbusqueda.ShowDialog();
                            DataRow dr = frmbusqueda.drRegistroSeleccionado;
                            if (dr is null)
                            {
                                txtNumeroCompra.Text = "";
                                txtNumeroCompra.Focus();
                                return;
                            }
                            // The chosen purchase's number is loaded exactly as if it had been
                            // typed in.
                            txtNumeroCompra.Text = dr["Numero"].ToString();

                            this.CargarDetalleFactura();
                            // The return grid is rebound to the result for "**NINGUNO**", which
                            // replaces the lines of any earlier purchase. That table has no
                            // computed columns until btnConfirmar_Click adds them.
                            this.grdDevoluciones.DataSource = clsDevolucionCompras.SeleccionarDetalleDevolucion("**NINGUNO**");
                        }
                        else
                        {
                            this.CargarDetalleFactura();
                            this.grdDevoluciones.DataSource = clsDevolucionCompras.SeleccionarDetalleDevolucion("**NINGUNO**");
                        }


                        break;
                }
            }
            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
        }
        /// <summary>
        /// Double-clicking a search result clears the subtotals and opens that return through
        /// CargarDevolucion.
        /// </summary>
        private void grdbusqueda_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                DataRow drFilaSeleccionada = vwbusqueda.GetDataRow(vwbusqueda.FocusedRowHandle);
                if (drFilaSeleccionada is null) return;

                txtNumero.Text = drFilaSeleccionada["Numero"].ToString();
                this.LimpiarControlesSubtotales();
                this.CargarDevolucion(txtNumero.Text);
            }
            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
        }
        /// <summary>
        /// Turns the grid's active column filter into a DataSet-style where clause and runs the
        /// search on the server with IdConsecutivo, so the rows shown come from the query, not from
        /// filtering the grid locally.
        /// </summary>
        private void vwbusqueda_ColumnFilterChanged(object sender, EventArgs e)
        {
            DevExpress.Data.Filtering.CriteriaOperator fc = vwbusqueda.ActiveFilterCriteria;
            string strCriterio = DevExpress.Data.Filtering.CriteriaToWhereClauseHelper.GetDataSetWhere(fc);
            grdbusqueda.DataSource = clsDevolucionCompras.SeleccionarFiltrado(strCriterio, IdConsecutivo);
            vwbusqueda.RefreshData();
        }

        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
