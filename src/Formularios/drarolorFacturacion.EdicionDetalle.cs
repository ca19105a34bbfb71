/*
 * Handles editing of the billing form's detail grid: loading a quote's lines, reacting to cell
 * edits, validating rows, deleting lines, and styling or hiding rows. A quote number typed in
 * txtCotizacion flows through CargarCotizacion, which reshapes the quote detail into the grid's
 * DataTable and calls Totalizar. Later edits go through vwDetalle_CellValueChanged, which derives
 * prices, checks order and remission balances, stock and lots, and then retotals.
 * vwDetalle_ValidateRow checks quantity (when that column is focused) and lot again before a row
 * is left. The handlers share the bound DataTable, the selected warehouse, the client and invoice
 * number boxes and the login lot setting, and each one reports exceptions through frmErrores.
 */
using System;
using System.Data;
using System.Configuration;
using System.Drawing.Printing;
using System.Security.Cryptography;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;
using SELRAZO.Formularios;
using DevExpress.XtraGrid;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.Data;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;
using DevExpress.XtraBars;
using System.Xml.Serialization;
using SELRAZO.Clases;
using Newtonsoft.Json;
using System.Net.Http;

namespace SELRAZO.Formularios
{
    public partial class drarolorFacturacion : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region [Eventos Controles]
        /// <summary>
        /// Opens the vendor master for the selected vendor code, or an empty code when nothing is
        /// selected. It then reloads the vendor list so that vendors created or edited there appear
        /// in the combo at once.
        /// </summary>
        private void btnActualizarVendedor_Click(object sender, EventArgs e)
        {
            try 
	        {	        
		        string vCodigo = "";

                if (cmbIdVendedor.SelectedValue != null) vCodigo = cmbIdVendedor.SelectedValue.ToString();

                // The form gets the current code, so it opens on that vendor.
                drarolorMaestroVendedores frm = new drarolorMaestroVendedores(vCodigo);
                
                // Without permission the form is disposed and the list is not reloaded.
                if (!General.ValidarPermisosFormulario(frm))
                {
                    frm.Dispose();
                    return;
                }

                // The dialog is shown only when General.ValidaFormAbierto returns false. In either
                // case the list below is still rebuilt.
                if (!General.ValidaFormAbierto(frm))
                {
                    frm.StartPosition = FormStartPosition.CenterScreen;
                    frm.ShowDialog();
                }

                // Rebinding replaces the list with active vendors only. Clearing the index first
                // and then setting SelectedValue puts the earlier vendor back after the rebind.
                cmbIdVendedor.DataSource = clsVendedores.SeleccionarActivos();
                cmbIdVendedor.ValueMember = "Documento";
                cmbIdVendedor.DisplayMember = "Nombres";
                cmbIdVendedor.SelectedIndex = -1;
                cmbIdVendedor.SelectedValue = vCodigo;

                frm.Dispose();
	        }
	        catch (Exception ex)
	        {
                // Any exception is shown modally in frmErrores, owned by this form. The same
                // pattern closes each handler here.
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
	        }                       
        }        

        private void grdDetalle_KeyDown(object sender, KeyEventArgs e)
        {         
  	        try 
	        {
                // F9 opens the reference master on the focused line's IdReferencia. A focus with
                // no data row behind it does nothing.
                if (e.KeyCode == Keys.F9)
                {
                    DataRow drSeleccionado = vwDetalle.GetDataRow(vwDetalle.FocusedRowHandle);
                    if (drSeleccionado == null) return;

                    drarolorMaestroReferencias frm = new drarolorMaestroReferencias(drSeleccionado["IdReferencia"].ToString());

                    if (!General.ValidarPermisosFormulario(frm))
                    {
                        return;
                    }

                    if (!General.ValidaFormAbierto(frm))
                    {
                        frm.StartPosition = FormStartPosition.CenterScreen;
                        frm.ShowDialog();
                    }

                    frm.Dispose();
                }
                

                // Ctrl+C copies the focused cell's display text, meaning the formatted text rather
                // than the raw value. The key is marked handled even when that text is empty.
                if ((e.Control && e.KeyCode == Keys.C))
                {
                    if (!string.IsNullOrEmpty(vwDetalle.GetFocusedDisplayText()))
                        Clipboard.SetText(vwDetalle.GetFocusedDisplayText());
                    e.Handled = true;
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
        #endregion

        #region [Eventos TextBox]
        /// <summary>
        /// Loads the quote typed in txtCotizacion into the detail grid. The detail table is
        /// reshaped to the columns the rest of the form reads, and prices are converted when Moneda
        /// is "2". Per-reference cost, warehouse and ipc are filled in before binding and totaling.
        /// An unknown number clears the box, the subtotals and the grid.
        /// </summary>
        private void CargarCotizacion()
        {
            DataTable dtCotizacion = new DataTable();
            DataTable dtDetalle = new DataTable();

            try
            {

                // An empty box loads nothing and leaves the grid as it is.
                if (txtCotizacion.Text == "")
                    return;

                dtCotizacion = clsCotizaciones.Seleccionar(txtCotizacion.Text);

                if (dtCotizacion.Rows.Count > 0)
                {
                    // Only the first quote row is read, for Flete here and for Moneda and TRM
                    // below.
                    txtFlete.Text = dtCotizacion.Rows[0]["Flete"].ToString();
                    dtDetalle = clsCotizaciones.SeleccionarDetalleEnFactura(txtCotizacion.Text);

                    // Columns the detail query may not return are added so that later code
                    // indexing them by name does not throw. For example, CellValueChanged reads
                    // ipc, icui, ibua, impoconsumo, tipo and descripunidad. ValorSinIVA and
                    // SubTotal are added without a Contains check, so the query must not return
                    // either of them. ValorSinIVA is moved to position 7.
                    if (!dtDetalle.Columns.Contains("lote")) dtDetalle.Columns.Add("lote", typeof(string));
                    dtDetalle.Columns.Add("ValorSinIVA", typeof(decimal));
                    dtDetalle.Columns["ValorSinIVA"].SetOrdinal(7);
                    if (!dtDetalle.Columns.Contains("impoconsumo")) dtDetalle.Columns.Add("impoconsumo", typeof(decimal));
                    if (!dtDetalle.Columns.Contains("icui")) dtDetalle.Columns.Add("icui", typeof(decimal));
                    if (!dtDetalle.Columns.Contains("ibua")) dtDetalle.Columns.Add("ibua", typeof(decimal));
                    if (!dtDetalle.Columns.Contains("ipc")) dtDetalle.Columns.Add("ipc", typeof(decimal));
                    if (!dtDetalle.Columns.Contains("numordenservicio")) dtDetalle.Columns.Add("numordenservicio", typeof(string));
                    if (!dtDetalle.Columns.Contains("oculto")) dtDetalle.Columns.Add("oculto", typeof(Boolean));
                    if (!dtDetalle.Columns.Contains("imprimir")) dtDetalle.Columns.Add("imprimir", typeof(Boolean));
                    if (!dtDetalle.Columns.Contains("estado")) dtDetalle.Columns.Add("estado", typeof(string));
                    if (!dtDetalle.Columns.Contains("tipo")) dtDetalle.Columns.Add("tipo", typeof(string));
                    if (!dtDetalle.Columns.Contains("faltaseriales")) dtDetalle.Columns.Add("faltaseriales", typeof(Boolean));
                    if (!dtDetalle.Columns.Contains("descripunidad")) dtDetalle.Columns.Add("descripunidad", typeof(string));
                    if (!dtDetalle.Columns.Contains("costo")) dtDetalle.Columns.Add("costo", typeof(decimal));
                    if (!dtDetalle.Columns.Contains("idbodega")) dtDetalle.Columns.Add("idbodega", typeof(string));
                    dtDetalle.Columns.Add("SubTotal", typeof(decimal));

                    // When the quote's Moneda is "2", each Valor is multiplied by the quote's TRM.
                    // For example, Valor 25 with TRM 4000 becomes 100000. ValorSinIVA is not
                    // computed here.
                    if (dtCotizacion.Rows[0]["Moneda"].ToString() == "2")
                    {
                        for (int i = 0; i < dtDetalle.Rows.Count; i++)
                        {
                            dtDetalle.Rows[i]["Valor"] = decimal.Parse(dtDetalle.Rows[i]["Valor"].ToString()) * decimal.Parse(dtCotizacion.Rows[0]["TRM"].ToString());
                        }
                    }

                    for (int i = 0; i < dtDetalle.Rows.Count; i++)
                    {
                        // impoconsumo is forced to 0 on every line, whatever the query returned.
                        // icui and ibua keep their values, and only nulls become 0. The price
                        // formulas in CellValueChanged parse these columns with decimal.Parse, so
                        // they must hold numbers.
                        dtDetalle.Rows[i]["impoconsumo"] = 0;
                        if (dtDetalle.Rows[i]["icui"] == DBNull.Value) dtDetalle.Rows[i]["icui"] = 0;
                        if (dtDetalle.Rows[i]["ibua"] == DBNull.Value) dtDetalle.Rows[i]["ibua"] = 0;
                        // Three lookups per line (cost, warehouse, ipc), each keyed by
                        // IdReferencia, so a quote with n lines makes 3n calls to clsReferencias.
                        dtDetalle.Rows[i]["costo"] = clsReferencias.SeleccionarCostoReal(dtDetalle.Rows[i]["IdReferencia"].ToString());
                        dtDetalle.Rows[i]["idbodega"] = clsReferencias.SeleccionarBodega(dtDetalle.Rows[i]["IdReferencia"].ToString());
                        dtDetalle.Rows[i]["ipc"] = clsReferencias.SeleccionarIPC(dtDetalle.Rows[i]["IdReferencia"].ToString());
                    }

                    // Totalizar runs after binding, so it works on the newly bound table.
                    grdDetalle.DataSource = dtDetalle;
                    Totalizar();                    
                }
                else
                {
                    // No quote with that number: the box, the subtotals and the grid are all
                    // cleared.
                    txtCotizacion.Text = "";                    
                    LimpiarControlesSubtotales();                    
                    grdDetalle.DataSource = null;
                }
                
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                dtDetalle.Dispose();
                dtCotizacion.Dispose();
            }
        }

        /// <summary>
        /// Enter in the quote box: a blank box opens a quote search, and a filled box loads the
        /// typed number. Other keys are ignored.
        /// </summary>
        private void txtCotizacion_KeyDown(object sender, KeyEventArgs e)
        {
            DataRow drDatos = null;

            try
            {
                Keys key = e.KeyData;

                switch (key)
                {
                    case Keys.Return:
                        
                        if (txtCotizacion.Text.Trim() == "")
                        {
                            // The search form receives txtIdCliente.Text together with the search
                            // key and title.
                            drarolorBusqueda frm = new drarolorBusqueda("cotizacionclientesenfacturas", "Facturar Cotización: Búsqueda de Cotización", txtIdCliente.Text);                            
                            frm.ShowDialog();

                            drDatos = frm.drRegistroSeleccionado;

                            // Closing the search without a choice clears the quote, the subtotals
                            // and the grid, and puts focus back in the box.
                            if (drDatos == null)
                            {
                                txtCotizacion.Text = "";
                                txtCotizacion.Focus();
                                LimpiarControlesSubtotales();
                                grdDetalle.DataSource = null;
                                return;
                            }

                            // The chosen row's Numero becomes the box text before loading, because
                            // CargarCotizacion reads the number from txtCotizacion.
                            txtCotizacion.Text = drDatos["Numero"].ToString();
                            CargarCotizacion();
                            return;
                        }                                                

                        // A typed number is loaded as is; an unknown one is cleared by
                        // CargarCotizacion.
                        CargarCotizacion();                        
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
            finally
            {
                drDatos = null;
            }
            
        }

        /// <summary>
        /// Leaving a filled box runs CargarCotizacion again, even after Enter already loaded it,
        /// and then moves focus to the vendor combo.
        /// </summary>
        private void txtCotizacion_Leave(object sender, EventArgs e)
        {
            if (txtCotizacion.Text.Trim() == "")
                return;

            CargarCotizacion();
            cmbIdVendedor.Focus();
        }
        #endregion

        #region [Eventos Grilla]
        /// <summary>
        /// Reacts to a committed cell edit on the focused line. It dispatches on the column's Name
        /// (such as colidreferencia), not its FieldName, so renaming a grid column changes which
        /// branch runs. Reference edits load line data, quantity edits check balances, stock and
        /// lots, price edits derive the other price, and tax or discount edits only retotal.
        /// </summary>
        private void vwDetalle_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            try
            {
                string bdadmitivo = ConfigurationManager.AppSettings["bdAdmitivo"];

                // PostEditor pushes the editor's text into the row before the row is read below.
                vwDetalle.PostEditor();

                // With no warehouse selected, every branch is skipped and focus moves to the
                // reference column. The edited value stays in the cell.
                if (cmbIdBodega.SelectedValue == null) {
                    MessageBox.Show("Debe seleccionar una bodega para poder continuar, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    vwDetalle.FocusedColumn = vwDetalle.Columns["IdReferencia"];
                    return;
                }
                
                switch (e.Column.Name.ToLower())
                {
                    case "colidreferencia":

                        // "+" in the reference cell, committed by CellValueChanging, opens a
                        // reference search scoped to the selected warehouse. Cancelling clears the
                        // reference and returns without loading line data. A choice writes its
                        // IdReferencia into the row.
                        if (e.Value.ToString() == "+") {
                            drarolorBusqueda frm = new drarolorBusqueda("referenciafacturacionbodega", "Facturación: Búsqueda de referencias", "", cmbIdBodega.SelectedValue.ToString());
                            frm.ShowDialog();
                            
                            DataRow drDatos = frm.drRegistroSeleccionado;

                            DataRow drFila = vwDetalle.GetDataRow(vwDetalle.FocusedRowHandle);

                            if (drDatos == null)
                            {
                                drFila["IdReferencia"] = "";
                                return;
                            }
                            drFila["IdReferencia"] = drDatos["IdReferencia"];
                        }

                        
                        // Also reached when a reference code is typed directly.
                        CargarInfoReferenciaGrid();
                        break;
                    case "colcantidad":

                        DataTable dtResultado = new DataTable();
                        DataTable dtPedido = new DataTable();
                        DataTable dtRemision = new DataTable();
                        DataTable dtDetallePedidoRemision = new DataTable();
                        DataTable dtNegativos = new DataTable();
                        DataTable dtInsumosCompuestos = new DataTable();
                        DataTable dtSeriales = new DataTable();

                        // Quantity edit. Checks run in this order: positive quantity, then order
                        // or remission balance, then stock and lots. Any failure shows a warning
                        // and returns before Totalizar.
                        DataRow drSeleccionado = vwDetalle.GetDataRow(vwDetalle.FocusedRowHandle);
                        if (drSeleccionado == null) return;

                        // A zero or negative quantity is left in the cell. ValidateRow rejects it
                        // again if the quantity column is focused when the row is left.
                        if (decimal.Parse(e.Value.ToString()) <= 0) {
                            MessageBox.Show("La cantidad ingresada debe ser mayor a cero!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        // dtResultado holds the reference's Tipo, Compuesto, ManejaInventario,
                        // manejalotes and metodolote values, read from its first row below.
                        dtResultado = clsReferencias.SeleccionarTipoRefer(drSeleccionado["IdReferencia"].ToString());

                        // With no invoice number yet, a line that came from an order (pedido) or a
                        // remission may not exceed that source's outstanding Saldo for this client
                        // and idfuente. A missing balance row counts as 0. Over the limit, the
                        // quantity is reset to the balance: with balance 4 and 6 entered, the
                        // warning shows 4 and the cell becomes 4.
                        if (txtNumero.Text.Trim() == "")
                        {
                            if (drSeleccionado["pedido"].ToString() != "")
                            {
                                dtPedido = clsClientes.SaldosPedidos(txtIdCliente.Text, drSeleccionado["idfuente"].ToString());
                                decimal pendientePedido = 0;

                                if (dtPedido.Rows.Count > 0) pendientePedido = decimal.Parse(dtPedido.Rows[0]["Saldo"].ToString());

                                if (decimal.Parse(drSeleccionado["Cantidad"].ToString()) > pendientePedido) {
                                    MessageBox.Show(String.Format("La cantidad ingresada supera el saldo pendiente. Cantidad pendiente: {0}", pendientePedido), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    drSeleccionado["Cantidad"] = pendientePedido;
                                    return;
                                }
                            }

                            if (drSeleccionado["remision"].ToString() != "")
                            {
                                dtRemision = clsClientes.SaldosRemisiones(txtIdCliente.Text, drSeleccionado["idfuente"].ToString());
                                decimal pendienteRemision = 0;

                                if (dtRemision.Rows.Count > 0) pendienteRemision = decimal.Parse(dtRemision.Rows[0]["Saldo"].ToString());

                                if (decimal.Parse(drSeleccionado["Cantidad"].ToString()) > pendienteRemision) {
                                    MessageBox.Show(String.Format("La cantidad ingresada supera el saldo pendiente. Cantidad pendiente es: {0}", pendienteRemision), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    drSeleccionado["Cantidad"] = pendienteRemision;
                                    return;
                                }
                            }
                        }
                        else {
                            // With an invoice number, the limit is this line's stored quantity
                            // from clsFacturacion.SeleccionarDetalle plus the outstanding balance,
                            // so stored 3 plus balance 2 allows up to 5. A line with no stored
                            // detail returns with no further check and no retotal.
                            decimal pendiente = 0;

                            if (drSeleccionado["pedido"].ToString() != "")
                            {
                                dtDetallePedidoRemision = clsFacturacion.SeleccionarDetalle(txtNumero.Text, drSeleccionado["ID"].ToString());

                                if (dtDetallePedidoRemision.Rows.Count == 0) return;

                                dtPedido = clsClientes.SaldosPedidos(txtIdCliente.Text, drSeleccionado["idfuente"].ToString());

                                decimal pendientePedido = 0;

                                if (dtPedido.Rows.Count > 0) pendientePedido = decimal.Parse(dtPedido.Rows[0]["Saldo"].ToString());

                                pendiente = decimal.Parse(dtDetallePedidoRemision.Rows[0]["Cantidad"].ToString()) + pendientePedido;

                                if (decimal.Parse(drSeleccionado["Cantidad"].ToString()) > pendiente)
                                {
                                    MessageBox.Show(String.Format("La cantidad ingresada supera el saldo pendiente. Cantidad pendiente: {0}", pendiente), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    drSeleccionado["Cantidad"] = pendiente;
                                    return;
                                }
                            }
                            
                            if (drSeleccionado["remision"].ToString() != "")
                            {
                                dtDetallePedidoRemision = clsFacturacion.SeleccionarDetalle(txtNumero.Text, drSeleccionado["ID"].ToString());

                                if (dtDetallePedidoRemision.Rows.Count == 0) return;

                                dtRemision = clsClientes.SaldosRemisiones(txtIdCliente.Text, drSeleccionado["idfuente"].ToString());

                                decimal pendienteRemision = 0;

                                if (dtRemision.Rows.Count > 0) pendienteRemision = decimal.Parse(dtRemision.Rows[0]["Saldo"].ToString());

                                pendiente = decimal.Parse(dtDetallePedidoRemision.Rows[0]["Cantidad"].ToString()) + pendienteRemision;

                                if (decimal.Parse(drSeleccionado["Cantidad"].ToString()) > pendiente)
                                {
                                    MessageBox.Show(String.Format("La cantidad ingresada supera el saldo pendiente. Cantidad pendiente es: {0}", pendiente), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    drSeleccionado["Cantidad"] = pendiente;
                                    return;
                                }
                            }
                        }

                        
                        // Stock checks apply only to lines that are not from a remission and whose
                        // reference Tipo parses to false. They also require the FacturaNegativos
                        // setting to exist with Valor "0".
                        if (drSeleccionado["remision"].ToString() == "")
                        {
                            if (!bool.Parse(dtResultado.Rows[0]["Tipo"].ToString()))
                            {
                                dtNegativos = clsConfiguracion.Seleccionar("FacturaNegativos");

                                if (dtNegativos.Rows.Count > 0)
                                {
                                    if (dtNegativos.Rows[0]["Valor"].ToString() == "0")
                                    {
                                        // Balance of this reference in the selected warehouse.
                                        decimal saldo = clsSaldosBodega.ConsultarSaldoReferencia(drSeleccionado["IdReferencia"].ToString(), cmbIdBodega.SelectedValue.ToString());
                                        bool validarLotes = true;

                                        // An empty Compuesto counts as false. A non-composite
                                        // reference, or a composite one whose ManejaInventario is
                                        // false, is checked against its own balance. When the
                                        // quantity is too high, the cell keeps the entered value
                                        // and no total is refreshed.
                                        if (!bool.Parse((dtResultado.Rows[0]["Compuesto"].ToString() == "") ? "False" : dtResultado.Rows[0]["Compuesto"].ToString()))
                                        {
                                            if (decimal.Parse(e.Value.ToString()) > saldo)
                                            {
                                                MessageBox.Show(String.Format("La cantidad de la referencia {0} a facturar supera el inventario disponible!", drSeleccionado["IdReferencia"].ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                                return;
                                            }
                                        }
                                        else
                                        {
                                            if (!bool.Parse(dtResultado.Rows[0]["ManejaInventario"].ToString()))
                                            {
                                                if (decimal.Parse(e.Value.ToString()) > decimal.Parse(saldo.ToString()))
                                                {
                                                    MessageBox.Show(String.Format("La cantidad de la referencia {0} a facturar supera el inventario disponible!", drSeleccionado["IdReferencia"].ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                                    return;
                                                }
                                            }
                                            else
                                            {
                                                // A composite reference with ManejaInventario true
                                                // is checked through its components instead, and lot
                                                // handling is skipped for it. Each component that
                                                // clsReferencias.EsProducto accepts needs its
                                                // Cantidad times the entered quantity. With Cantidad
                                                // 2 and quantity 3 it needs 6, so a component Saldo
                                                // of 5 stops the edit. These products are computed
                                                // in double.
                                                validarLotes = false;
                                                dtInsumosCompuestos = clsProduccionCompuestos.SeleccionarReferenciaCompuesto(drSeleccionado["IdReferencia"].ToString(), IdBodega);

                                                for (int i = 0; i < dtInsumosCompuestos.Rows.Count; i++)
                                                {
                                                    if (clsReferencias.EsProducto(dtInsumosCompuestos.Rows[i]["IdReferencia"].ToString()))
                                                    {
                                                        if (double.Parse(dtInsumosCompuestos.Rows[i]["Cantidad"].ToString()) * double.Parse(e.Value.ToString()) > double.Parse(dtInsumosCompuestos.Rows[i]["Saldo"].ToString()))
                                                        {
                                                            // Always true at this point, since the whole block
                                                            // sits inside the FacturaNegativos "0" branch.
                                                            if (dtNegativos.Rows[0]["Valor"].ToString() == "0")
                                                            {
                                                                MessageBox.Show(String.Format("El insumo {0} no tiene inventario disponible, por favor verifique!, Saldo: {1}; Cantidad a descontar: {2}", dtInsumosCompuestos.Rows[i]["IdReferencia"].ToString(), dtInsumosCompuestos.Rows[i]["Saldo"].ToString(), float.Parse(dtInsumosCompuestos.Rows[i]["Cantidad"].ToString()) * float.Parse(e.Value.ToString())), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                                                return;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }

                                        // Lot splitting is reached only inside the
                                        // FacturaNegativos "0" branch, and it also needs lots
                                        // enabled at login and validarLotes still true. An empty
                                        // manejalotes counts as true. A metodolote of "N" or empty
                                        // skips the call; any other method passes the whole line
                                        // to ActualizarCantidades.
                                        if (validarLotes && drarolorLogin.ManejaLotes == "SI")
                                        {
                                            if (bool.Parse(((dtResultado.Rows[0]["manejalotes"].ToString() == "") ? "True" : dtResultado.Rows[0]["manejalotes"].ToString())))
                                            {
                                                switch (dtResultado.Rows[0]["metodolote"].ToString())
                                                {                                                    
                                                    case "N":
                                                    case "":                                                        
                                                        break;
                                                    default:                                                       
                                                        // The line's numeric columns are parsed with
                                                        // decimal.Parse, so Valor, ValorSinIVA, IVA,
                                                        // impoconsumo, Descuento, ipc, icui and ibua must
                                                        // all hold numbers here.
                                                        ActualizarCantidades(drSeleccionado["ID"].ToString(), drSeleccionado["Numero"].ToString(), drSeleccionado["IdReferencia"].ToString(),
                                                            drSeleccionado["Descripcion"].ToString(), decimal.Parse(e.Value.ToString()), decimal.Parse(drSeleccionado["Valor"].ToString()),
                                                            decimal.Parse(drSeleccionado["ValorSinIVA"].ToString()), decimal.Parse(drSeleccionado["IVA"].ToString()), decimal.Parse(drSeleccionado["impoconsumo"].ToString()),
                                                            decimal.Parse(drSeleccionado["Descuento"].ToString()), drSeleccionado["pedido"].ToString(), drSeleccionado["idfuente"].ToString(), drSeleccionado["tipo"].ToString(), dtResultado.Rows[0]["metodolote"].ToString(), 
                                                            drSeleccionado["descripunidad"].ToString(), decimal.Parse(drSeleccionado["ipc"].ToString()), decimal.Parse(drSeleccionado["icui"].ToString()), decimal.Parse(drSeleccionado["ibua"].ToString()));
                                                        break;
                                                }                                                
                                            }
                                        }

                                        
                                    }
                                }                               
                            }
                            
                        }

                        // Cleanup and Totalizar run only when every check above has passed.
                        drSeleccionado = null;
                        if (dtResultado != null) dtResultado.Dispose();
                        if (dtPedido != null) dtPedido.Dispose();
                        if (dtRemision != null) dtRemision.Dispose();
                        if (dtDetallePedidoRemision != null) dtDetallePedidoRemision.Dispose();
                        if (dtNegativos != null) dtNegativos.Dispose();
                        if (dtInsumosCompuestos != null) dtInsumosCompuestos.Dispose();
                        if (dtSeriales != null) dtSeriales.Dispose();

                        Totalizar();
                        break;
                    case "colvalor":

                        // Price with taxes edited: ValorSinIVA = (Valor - ipc - ibua) / (1 + (IVA
                        // + impoconsumo + icui) / 100), rounded to gnumdecimales places. With
                        // Valor 1290, ipc 50, ibua 0, IVA 19 and the others 0, that is 1240 / 1.19
                        // = 1042.0168, or 1042.02 at two places. An empty Valor is first set to 0.
                        DataRow drSeleccionado2 = vwDetalle.GetDataRow(vwDetalle.FocusedRowHandle);
                        if (drSeleccionado2 == null) return;

                        if (drSeleccionado2["Valor"].ToString() == "") drSeleccionado2["Valor"] = 0;
                        
                        drSeleccionado2["ValorSinIVA"] = Math.Round(((decimal.Parse(drSeleccionado2["Valor"].ToString()) - decimal.Parse(drSeleccionado2["ipc"].ToString()) - decimal.Parse(drSeleccionado2["ibua"].ToString())) / ((1 + (decimal.Parse(drSeleccionado2["IVA"].ToString()) + decimal.Parse(drSeleccionado2["impoconsumo"].ToString()) + decimal.Parse(drSeleccionado2["icui"].ToString())) / 100))), gnumdecimales);
                        
                        Totalizar();
                        break;
                    case "colvalorsiniva":

                        // Net price edited: the inverse, Valor = ValorSinIVA × (1 + (IVA +
                        // impoconsumo + icui) / 100) + ipc + ibua, rounded the same way. In the
                        // same example, 1042.02 gives 1240.0038 + 50 = 1290.0038, or 1290.00 at
                        // two places.
                        DataRow drSeleccionado3 = vwDetalle.GetDataRow(vwDetalle.FocusedRowHandle);
                        if (drSeleccionado3 == null) return;

                        if (drSeleccionado3["ValorSinIVA"].ToString() == "") drSeleccionado3["ValorSinIVA"] = 0;

                        drSeleccionado3["Valor"] = Math.Round((decimal.Parse(drSeleccionado3["ValorSinIVA"].ToString()) * (1 + ((decimal.Parse(drSeleccionado3["IVA"].ToString()) + decimal.Parse(drSeleccionado3["impoconsumo"].ToString()) + decimal.Parse(drSeleccionado3["icui"].ToString())) / 100)) + decimal.Parse(drSeleccionado3["ipc"].ToString()) + decimal.Parse(drSeleccionado3["ibua"].ToString())), gnumdecimales);
                        
                        Totalizar();
                        break;
                    // These columns feed only the totals, so no other cell changes.
                    case "coliva":
                    case "colimpoconsumo":
                    case "coldescuento":
                        Totalizar();
                        break;
                }
                // Posts the editor again after the row values changed above.
                vwDetalle.PostEditor();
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
        /// Runs when the grid validates a row before leaving it. The quantity rules apply only when
        /// the focused column at that moment is Cantidad (matched by FieldName), and failures set
        /// e.Valid to false so the user stays on the row. The lot check below runs whatever column
        /// is focused.
        /// </summary>
        private void vwDetalle_ValidateRow(object sender, DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs e)
        {
            DataRow drSeleccionado = null;
            DataTable dtPedido = new DataTable();
            DataTable dtRemision = new DataTable();
            DataTable dtDetallePedidoRemision = new DataTable();

            try
            {
                drSeleccionado = vwDetalle.GetDataRow(vwDetalle.FocusedRowHandle);

                if (drSeleccionado == null) return;

                switch (vwDetalle.FocusedColumn.FieldName.ToLower())
                {
                    case "cantidad":

                        // A line without a reference cannot be committed while its quantity is
                        // being edited.
                        if (drSeleccionado["IdReferencia"].ToString() == "")
                        {
                            e.Valid = false;
                            return;
                        }

                        if (decimal.Parse(drSeleccionado["Cantidad"].ToString()) <= 0)
                        {
                            MessageBox.Show("La cantidad ingresada debe ser mayor a cero!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            e.Valid = false;
                            return;
                        }

                        // Same balance limits as the quantity branch of CellValueChanged, with the
                        // cell reset to the balance and the row kept invalid.
                        if (txtNumero.Text.Trim() == "")
                        {
                            if (drSeleccionado["pedido"].ToString() != "")
                            {
                                dtPedido = clsClientes.SaldosPedidos(txtIdCliente.Text, drSeleccionado["idfuente"].ToString());
                                decimal pendientePedido = 0;

                                if (dtPedido.Rows.Count > 0) pendientePedido = decimal.Parse(dtPedido.Rows[0]["Saldo"].ToString());

                                if (decimal.Parse(drSeleccionado["Cantidad"].ToString()) > pendientePedido) {
                                    MessageBox.Show(String.Format("La cantidad ingresada supera el saldo pendiente. Cantidad pendiente: {0}", pendientePedido), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    drSeleccionado["Cantidad"] = pendientePedido;
                                    e.Valid = false;
                                    return;
                                }
                            }

                            if (drSeleccionado["remision"].ToString() != "")
                            {
                                dtRemision = clsClientes.SaldosRemisiones(txtIdCliente.Text, drSeleccionado["idfuente"].ToString());
                                decimal pendienteRemision = 0;

                                if (dtRemision.Rows.Count > 0) pendienteRemision = decimal.Parse(dtRemision.Rows[0]["Saldo"].ToString());

                                if (decimal.Parse(drSeleccionado["Cantidad"].ToString()) > pendienteRemision) {
                                    MessageBox.Show(String.Format("La cantidad ingresada supera el saldo pendiente. Cantidad pendiente es: {0}", pendienteRemision), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    drSeleccionado["Cantidad"] = pendienteRemision;
                                    e.Valid = false;
                                    return;
                                }
                            }
                        }
                        else
                        {
                            decimal pendiente = 0;

                            if (drSeleccionado["pedido"].ToString() != "")
                            {
                                dtDetallePedidoRemision = clsFacturacion.SeleccionarDetalle(txtNumero.Text, drSeleccionado["ID"].ToString());

                                // With an invoice number, an order line with no stored detail is
                                // rejected outright.
                                if (dtDetallePedidoRemision.Rows.Count == 0) {
                                    e.Valid = false;
                                    return;
                                }

                                dtPedido = clsClientes.SaldosPedidos(txtIdCliente.Text, drSeleccionado["idfuente"].ToString());

                                decimal pendientePedido = 0;

                                if (dtPedido.Rows.Count > 0) pendientePedido = decimal.Parse(dtPedido.Rows[0]["Saldo"].ToString());
                                
                                pendiente = decimal.Parse(dtDetallePedidoRemision.Rows[0]["Cantidad"].ToString()) + pendientePedido;

                                if (decimal.Parse(drSeleccionado["Cantidad"].ToString()) > pendiente)
                                {
                                    MessageBox.Show(String.Format("La cantidad ingresada supera el saldo pendiente. Cantidad pendiente: {0}", pendiente), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    drSeleccionado["Cantidad"] = pendiente;
                                    e.Valid = false;
                                    return;
                                }
                            }
                            
                            if (drSeleccionado["remision"].ToString() != "")
                            {
                                dtDetallePedidoRemision = clsFacturacion.SeleccionarDetalle(txtNumero.Text, drSeleccionado["ID"].ToString());

                                if (dtDetallePedidoRemision.Rows.Count == 0) // Si no comenzó la facturación
                                {
                                    // With nothing stored yet, the limit is the remission's
                                    // outstanding balance on its own.
                                    dtRemision = clsClientes.SaldosRemisiones(txtIdCliente.Text, drSeleccionado["idfuente"].ToString());
                                    if (dtRemision.Rows.Count > 0) pendiente = decimal.Parse(dtRemision.Rows[0]["Saldo"].ToString());

                                    if (decimal.Parse(drSeleccionado["Cantidad"].ToString()) > pendiente)
                                    {
                                        MessageBox.Show(String.Format("La cantidad ingresada supera el saldo pendiente. Cantidad pendiente es: {0}", pendiente), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        drSeleccionado["Cantidad"] = pendiente;
                                        e.Valid = false;
                                        return;
                                    }
                                }
                                else
                                {
                                    dtRemision = clsClientes.SaldosRemisiones(txtIdCliente.Text, drSeleccionado["idfuente"].ToString());

                                    decimal pendienteRemision = 0;

                                    if (dtRemision.Rows.Count > 0) pendienteRemision = decimal.Parse(dtRemision.Rows[0]["Saldo"].ToString());

                                    // Otherwise the limit is the stored quantity plus the
                                    // remission balance, as in the order case.
                                    pendiente = decimal.Parse(dtDetallePedidoRemision.Rows[0]["Cantidad"].ToString()) + pendienteRemision;

                                    if (decimal.Parse(drSeleccionado["Cantidad"].ToString()) > pendiente)
                                    {
                                        MessageBox.Show(String.Format("La cantidad ingresada supera el saldo pendiente. Cantidad pendiente es: {0}", pendiente), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        drSeleccionado["Cantidad"] = pendiente;
                                        return;
                                    }
                                }
                            }
                        }

                        
                        break;                    
                }

                // Lot check: when lots are enabled at login and the reference manages lots, a
                // non-empty lot must exist for that reference. An empty lot passes.
                if (drarolorLogin.ManejaLotes == "SI")
                {
                    if (clsReferencias.ManejaLotes(drSeleccionado["IdReferencia"].ToString()))
                    {
                        if (!string.IsNullOrEmpty(drSeleccionado["lote"].ToString().Trim()))
                        {
                            if (!clsLotes.ExisteLote(drSeleccionado["lote"].ToString(), drSeleccionado["IdReferencia"].ToString()))
                            {
                                // e.ErrorText is the message the grid shows for the rejected row.
                                e.ErrorText = "El lote seleccionado no existe, por favor verifique!";
                                e.Valid = false;
                                return;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                // The tables are disposed here on every path, including the early returns.
                drSeleccionado = null;
                if (dtPedido != null) dtPedido.Dispose();
                if (dtRemision != null) dtRemision.Dispose();
                if (dtDetallePedidoRemision != null) dtDetallePedidoRemision.Dispose();
            }
        }

        private void vwDetalle_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete in the grid removes the focused line through eliminarregistro.
            if (e.KeyCode == Keys.Delete)
            { 
                eliminarregistro();
            }
        }

        /// <summary>
        /// Removes the focused line after the user confirms, then totals again.
        /// </summary>
        private void eliminarregistro()
        {
            try
            {
                // Lines can be deleted only while the save button is enabled.
                if (!bbGuardar.Enabled) return;
                DataRow drDetalle = vwDetalle.GetDataRow(vwDetalle.FocusedRowHandle);
                if (drDetalle == null) return;

                if (MessageBox.Show(string.Format("¿Esta seguro de eliminar el registro {0} ?", drDetalle["Descripcion"].ToString()), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
                // The row is removed from the bound table itself. AcceptChanges then commits every
                // pending change in that table, so all remaining rows report Unchanged afterwards.
                DataTable DtGrilla = grdDetalle.DataSource as DataTable;
                DtGrilla.Rows.Remove(drDetalle);
                DtGrilla.AcceptChanges();
                Totalizar();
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
        /// Typing "+" in the reference cell commits it, so CellValueChanged opens the search.
        /// </summary>
        private void vwDetalle_CellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            // Only the reference column reacts, compared by FieldName without regard to case. A
            // trimmed "+" sends Enter; any other text waits for the normal commit.
            if (e.Column.FieldName.ToLower() != "idreferencia") return;
            if (e.Value == null) return;
            if (e.Value.ToString().Trim() == "+") SendKeys.Send("{ENTER}");
        }

        /// <summary>
        /// With lots enabled, each lot cell lists the lots of its own line's reference.
        /// </summary>
        private void vwDetalle_CustomRowCellEdit(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
        {
            try
            {
                // Nothing is swapped when lots are off or for columns other than lote. Negative
                // handles, such as the new-item or group rows, keep the column's default editor.
                if (drarolorLogin.ManejaLotes != "SI") return;
                if (e.Column.FieldName != "lote") return;
                if (e.RowHandle < 0) return;

                // A new lookup repository item is built on each call. It is filled from
                // clsLotes.SeleccionarCombobox for this row's IdReferencia, with lote as both
                // value and text.
                string idreferencia = vwDetalle.GetRowCellValue(e.RowHandle, vwDetalle.Columns["IdReferencia"]).ToString();
                AccRepositoryItemLookUpEdit rep = new AccRepositoryItemLookUpEdit(clsLotes.SeleccionarCombobox(idreferencia), "lote", new System.Collections.Generic.List<string>());
                rep.ValueMember = "lote";
                rep.DisplayMember = "lote";
                e.RepositoryItem = rep;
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
        /// Voided lines show in red; they add nothing to the totals.
        /// </summary>
        private void vwDetalle_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            DataRow dr = vwDetalle.GetDataRow(e.RowHandle);
            // An empty Anulado is skipped before Convert.ToBoolean runs on it. The red color
            // applies to every cell of a voided line.
            if (dr == null || dr["Anulado"].ToString() == "") return;
            if (Convert.ToBoolean(dr["Anulado"])) e.Appearance.ForeColor = System.Drawing.Color.Red;
        }

        /// <summary>
        /// Component lines (oculto) belong to their product and stay out of view.
        /// </summary>
        private void vwDetalle_CustomRowFilter(object sender, DevExpress.XtraGrid.Views.Base.RowFilterEventArgs e)
        {
            // e.ListSourceRow indexes the bound table's Rows directly. An index outside that range
            // leaves the grid's own filtering decision in place.
            DataTable dt = grdDetalle.DataSource as DataTable;
            if (dt == null || e.ListSourceRow >= dt.Rows.Count) return;
            // oculto is compared as text, so a null value keeps the line visible. Handled makes
            // the grid use this result.
            if (dt.Rows[e.ListSourceRow]["oculto"].ToString() == "True")
            {
                e.Visible = false;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Ctrl+C copies the text of the focused cell.
        /// </summary>
        private void drarolorFacturacion_KeyDown(object sender, KeyEventArgs e)
        {
            // Form-level Ctrl+C copies the focused grid cell's display text, and only when that
            // text is not empty.
            if (e.KeyCode == Keys.C && e.Control && !string.IsNullOrEmpty(vwDetalle.GetFocusedDisplayText()))
            {
                Clipboard.SetText(vwDetalle.GetFocusedDisplayText());
                e.Handled = true;
            }
        }
        #endregion
    }
}
