/*
 * Ties a customer note to one of the customer's pending invoices, and also loads templates,
 * retention rates and prints. The tgaplicafactura toggle fills cmbfactura with the customer's
 * pending invoices and locks the customer box. Closing that combo normally or pressing Enter runs
 * ProcesarCambioFactura. It shows the invoice balance and, while the note has no number, may
 * switch cmbConsecutivo through CambiarConsecutivoSegunFactura, falling back to the value kept in
 * _consecutivoOriginal. bbsaldosfactura and btnCargarProductos copy invoice lines into the
 * DataTable bound to grdDetalle, skipping lines whose idfuente is already present, and then lock
 * the invoice, warehouse and customer controls. Most handlers finish with Totalizar and show any
 * exception in a modal frmErrores dialog.
 */
#region

using System;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using SELRAZO.ReglasNegocio;

#endregion

namespace SELRAZO.Formularios
{
    /// <summary>
    ///     Esta es la clase de la ventana de notas y demás cosas de clientes
    /// </summary>
    public partial class drarolorNotasClientesPOS : RibbonForm
    {
        /// <summary>
        /// Loads a stored template, picked in drarolorConsultarPlantillas opened with "G", into the
        /// form. It stops early if bbNuevo is still enabled, if the picker closes with no
        /// selection, or if the template code has no header row.
        /// </summary>
        private void bbcargarplantilla_ItemClick(object sender, ItemClickEventArgs e)
        {
            DataTable dtEncabezado = new DataTable();
            try
            {
                // Like the other loaders here, this one only runs while bbNuevo is disabled.
                if (bbNuevo.Enabled) return;

                var fConsultar = new drarolorConsultarPlantillas("G", "Plantillas de Cuasación de Gastos");
                // ShowDialog blocks until the picker closes, so drRegistroSeleccionado is read
                // only after the user has chosen or cancelled; null means nothing was chosen.
                fConsultar.ShowDialog(this);
                var dr = fConsultar.drRegistroSeleccionado;
                if (dr == null) return;

                dtEncabezado = clsNotas_CxC.Seleccionar(dr["Codigo"].ToString());
                // A missing header stops before the grid is touched, so the lines already in the
                // grid stay.
                if (dtEncabezado.Rows.Count == 0) return;

                // The whole grid data source is replaced by the template lines, so any lines typed
                // earlier are dropped, not merged.
                grdDetalle.DataSource = clsNotas_CxC.SeleccionarDetallePOS(dr["Codigo"].ToString());
                txtIdCliente.Text = dtEncabezado.Rows[0]["Nit"].ToString();
                txtObservaciones.Text = dtEncabezado.Rows[0]["Observaciones"].ToString();
                txtCuenta.Text = dtEncabezado.Rows[0]["Cuenta"].ToString();
                // CargarCliente runs after txtIdCliente holds the template's Nit, so the customer
                // data matches the template. Totalizar then recomputes on the new rows.
                CargarCliente();
                Totalizar();
            }
            catch (Exception ex)
            {
                var f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }
            finally
            {
                // The finally block disposes the header table on every path, including the early
                // returns; the grid is bound to the separate table from SeleccionarDetallePOS.
                dtEncabezado.Dispose();
            }
        }

        /// <summary>
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtIdCliente_Leave(object sender, EventArgs e)
        {
            // Leaving the box empty skips the lookup, so the previous customer data and credit
            // days stay on screen.
            if (txtIdCliente.Text == "") return;
            CargarCliente();
            DiasCreditos();
        }

        /// <summary>
        ///     Se esta cambiando el valor del campo valor y se recalucula el total de la factura
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtTotalOtrasRetenciones_EditValueChanged(object sender, EventArgs e)
        {
            Totalizar();
        }

        /// <summary>
        /// Decides per column whether the focused cell may open an editor, by setting e.Cancel.
        /// Rows with a non-blank idfuente came from an invoice: their value, IVA, description and
        /// naturaleza are locked. Cantidad, by contrast, is editable only on such rows, and not
        /// when the row's manejaseriales flag is true.
        /// </summary>
        private void vwDetalle_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var view = sender as GridView;
            var drfila = (DataRowView) vwDetalle.GetRow(vwDetalle.FocusedRowHandle);
            try
            {
                if (drfila == null) return;

                switch (view.FocusedColumn.FieldName.ToLower())
                {
                    case "ivaporcompra":
                        // An empty IVA is written back as 0 so the decimal.Parse below cannot
                        // fail. With IVA 0 or less, ivaporcompra is forced to false and the editor
                        // is cancelled, so the flag can be set only on rows with positive IVA.
                        if (drfila["IVA"].ToString() == "") drfila["IVA"] = 0;
                        if (decimal.Parse(drfila["IVA"].ToString()) <= 0)
                        {
                            drfila["ivaporcompra"] = false;
                            e.Cancel = true;
                        }

                        break;
                    case "valor":
                    case "iva":
                    case "descripcion":
                    case "naturaleza":
                        // A non-blank idfuente marks a line copied from an invoice by
                        // bbsaldosfactura or btnCargarProductos; these fields keep the invoice's
                        // values.
                        if (!string.IsNullOrWhiteSpace(drfila["idfuente"].ToString())) e.Cancel = true;
                        break;
                    case "cantidad":
                        // Free lines, with no idfuente, cannot have their quantity edited; only
                        // invoice lines can.
                        if (string.IsNullOrWhiteSpace(drfila["idfuente"].ToString())) e.Cancel = true;
                        // No se deben ingresar seriales si la referencia no maneja seriales
                        if (view.GetRowCellValue(view.FocusedRowHandle, "manejaseriales") == null) return;
                        // A null manejaseriales cell returns above without reading the flag, and
                        // any e.Cancel already set still holds. bool.Parse throws on text other
                        // than True or False, which lands in the error dialog.
                        var manejaseriales =
                            bool.Parse(view.GetRowCellValue(view.FocusedRowHandle, "manejaseriales").ToString());
                        if (manejaseriales) e.Cancel = true;
                        break;
                }
            }
            catch (Exception ex)
            {
                var f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }
            finally
            {
                drfila = null;
            }
        }

        /// <summary>
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtFactura_EditValueChanged(object sender, EventArgs e)
        {
            // No es necesario hacer nada por el momento aquí
        }

        /// <summary>
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtIdCliente_EditValueChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Credit days are recomputed on every date change, not only when the customer changes.
        /// </summary>
        private void dtmfecha_EditValueChanged(object sender, EventArgs e)
        {
            DiasCreditos();
        }

        private void dtmfecha_EditValueChanging(object sender, ChangingEventArgs e)
        {
        }

        /// <summary>
        /// Evento que cuando se activa o desactiva la opcion de aplicar a factura el combobox de facturas
        /// cambia su valor por atales mismos * NINGUNO * y * TODAS *
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tgaplicafactura_Toggled(object sender, EventArgs e)
        {
            // aplicarafactura is a constant true, so the inner check below always matches whenever
            // the else branch is reached.
            const bool aplicarafactura = true;
            try
            {
                // A null toggle value leaves the combo and the customer box as they are.
                if (tgaplicafactura.EditValue == null) return;
                // The toggle value is parsed from its text; text that is not a boolean throws and
                // is shown in the error dialog.
                var aplicar = bool.Parse(tgaplicafactura.EditValue.ToString());
                if (!aplicar)
                {
                    // When off, the combo is loaded with the fixed key "****NINGUNO***" instead of
                    // a customer, then cleared and disabled, and the customer can be edited again.
                    cmbfactura.Properties.DataSource =
                        clsNotas_CxC.SeleccionarFacturasPendientesClientes("****NINGUNO***");
                    cmbfactura.Enabled = false;
                    cmbfactura.EditValue = null;
                    txtIdCliente.Enabled = true;
                }
                else
                {
                    if (aplicar == aplicarafactura)
                    {
                        cmbfactura.Enabled = true;
                        // When on, the list holds the pending invoices of whatever customer is in
                        // txtIdCliente at that moment. The customer box is then locked so the list
                        // cannot drift from the customer.
                        cmbfactura.Properties.DataSource =
                            clsNotas_CxC.SeleccionarFacturasPendientesClientes(txtIdCliente.Text);
                        cmbfactura.Properties.ValueMember = "Factura";
                        cmbfactura.Properties.DisplayMember = "Factura";
                        // PopulateViewColumns rebuilds the popup columns from the new data source;
                        // ValueMember and DisplayMember are both Factura, so the key shown is the
                        // invoice number itself.
                        cmbfactura.Properties.PopulateViewColumns();
                        // Clearing the value after each refill means a previously chosen invoice
                        // never survives a toggle. The balance and sequence are updated again only
                        // by the Closed or KeyDown handlers.
                        cmbfactura.EditValue = null;
                        txtIdCliente.Enabled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                var f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }
        }

        /// <summary>
        /// Método para configurar mejor el combobox de facturas
        /// </summary>
        private void ConfigurarComboBoxFactura()
        {
            // Configurar el combo box de forma estable
            cmbfactura.Properties.ImmediatePopup = false;
            // Sets the invoice combo to no immediate popup, standard typing, StartsWith filtering
            // and validation on Enter, and attaches the Closed and KeyDown handlers, which both
            // lead to ProcesarCambioFactura. The handlers are attached with +=, so each call adds
            // another subscription; call it once per form. The saved sequence is whatever
            // cmbConsecutivo holds at the moment of the call.
            cmbfactura.Properties.TextEditStyle = TextEditStyles.Standard;
            cmbfactura.Properties.PopupFilterMode = PopupFilterMode.StartsWith;
            cmbfactura.Properties.ValidateOnEnterKey = true;

            // Evento que se dispara cuando se cierra el combo
            cmbfactura.Closed += cmbfactura_Closed;

            // Evento para capturar Enter
            cmbfactura.KeyDown += cmbfactura_KeyDown;

            // Guardar el consecutivo original para poder regresar
            GuardarConsecutivoOriginal();
        }

        /// <summary>
        /// Guarda el consecutivo original para poder regresar si es necesario
        /// </summary>
        private void GuardarConsecutivoOriginal()
        {
            // Records _consecutivoOriginal from the selected value, or else from IdConsecutivo in
            // the first row of the bound table. If neither applies, the field keeps its previous
            // value.
            try
            {
                if (cmbConsecutivo.SelectedValue != null)
                {
                    _consecutivoOriginal = cmbConsecutivo.SelectedValue.ToString();
                }
                else if (cmbConsecutivo.Items.Count > 0)
                {
                    // The cast throws if DataSource is not a DataTable; the catch below then
                    // stores an empty string.
                    var dt = (DataTable) cmbConsecutivo.DataSource;
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        _consecutivoOriginal = dt.Rows[0]["IdConsecutivo"].ToString();
                    }
                }
            }
            catch (Exception)
            {
                // An empty string is what RegresarAConsecutivoOriginal treats as no saved value,
                // making it fall back to the first row of the list.
                _consecutivoOriginal = "";
            }
        }

        /// <summary>
        /// Maneja el evento KeyDown en el combo de facturas
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbfactura_KeyDown(object sender, KeyEventArgs e)
        {
            // Capturar Enter
            if (e.KeyCode == Keys.Return)
            {
                // Enter triggers the same processing as closing the popup, so a typed invoice
                // number takes effect without opening the list.
                ProcesarCambioFactura();
            }
        }

        /// <summary>
        /// Maneja el evento Closed del combo de facturas
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbfactura_Closed(object sender, ClosedEventArgs e)
        {
            // Solo procesar si se cerró normalmente (no por escape)
            if (e.CloseMode == PopupCloseMode.Normal && cmbfactura.EditValue != null)
            {
                // Closing by Escape, or any mode other than Normal, or closing with no value,
                // leaves the balance and the sequence untouched.
                ProcesarCambioFactura();
            }
        }

        /// <summary>
        /// With no invoice, the balance shows 0. Otherwise the balance comes from the lookup row's
        /// Saldo; for example, Saldo "150000" shows 150000. The sequence is re-evaluated only while
        /// txtNumero is empty, so a note that already has a number never changes sequence. There is
        /// no catch here, so a Saldo that does not parse as decimal throws to the calling event.
        /// </summary>
        private void ProcesarCambioFactura()
        {
            if (cmbfactura.EditValue == null)
            {
                txtsaldofactura.EditValue = 0;
            }
            else
            {
                var dr = cmbfactura.Properties.GetRowByKeyValue(cmbfactura.EditValue) as DataRowView;
                // If the key is not found in the data source, the balance keeps its prior value,
                // while the sequence check below still runs.
                if (dr != null) txtsaldofactura.EditValue = decimal.Parse(dr["Saldo"].ToString());

                // Si es una nueva nota, verificar si se debe cambiar el consecutivo según la factura seleccionada
                if (string.IsNullOrEmpty(txtNumero.Text))
                {
                    CambiarConsecutivoSegunFactura(cmbfactura.EditValue.ToString());
                }
            }
        }

        /// <summary>
        /// Cambia el consecutivo según la factura seleccionada
        /// Si la factura usa el consecutivo por defecto, cambia al consecutivo configurado en 'consecutivonota45'
        /// </summary>
        /// <param name="facturaSeleccionada">Número de la factura seleccionada</param>
        private void CambiarConsecutivoSegunFactura(string facturaSeleccionada)
        {
            // Compares the invoice's sequence with the configured "idconsecutivo". If they are
            // equal, it switches to the sequence named by "consecutivonota45", but only if that
            // sequence's Formulario is "NC"; if they differ, it restores the saved original. For
            // example, with invoice sequence A, default A and the setting naming B with Formulario
            // NC, the combo and IdConsecutivo become B; an invoice on sequence C restores the
            // original. Errors go only to debug output, so the form keeps its current sequence.
            try
            {
                // Obtener el consecutivo de la factura seleccionada
                var consecutivoFactura = clsFacturacion.SeleccionarIdConsecutivo(facturaSeleccionada);

                // Obtener el consecutivo por defecto desde configuración
                var consecutivoPorDefecto = clsConfiguracion.SeleccionarValor("idconsecutivo").Trim();

                // Si el consecutivo de la factura es el consecutivo por defecto
                if (consecutivoFactura == consecutivoPorDefecto)
                {
                    // Consultar el valor de configuración 'consecutivonota45'
                    var consecutivoNota45 = clsConfiguracion.SeleccionarValor("consecutivonota45");

                    // Si existe un consecutivo configurado para notas tipo 45
                    if (!string.IsNullOrEmpty(consecutivoNota45))
                    {
                        // Buscar el consecutivo por su código
                        var dtConsecutivos = clsConsecutivos.Seleccionar(consecutivoNota45);

                        // If the setting names no existing sequence, or its Formulario is not
                        // "NC", nothing changes: the current sequence is kept, not restored to the
                        // original.
                        if (dtConsecutivos.Rows.Count > 0)
                        {
                            var formulario = dtConsecutivos.Rows[0]["Formulario"].ToString();

                            // Verificar que sea de tipo NC (nota de cliente)
                            if (formulario == "NC")
                            {
                                // The combo selection and IdConsecutivo are set together so the
                                // stored id matches what the user sees.
                                cmbConsecutivo.SelectedValue = dtConsecutivos.Rows[0]["IdConsecutivo"].ToString();
                                IdConsecutivo = dtConsecutivos.Rows[0]["IdConsecutivo"].ToString();
                            }
                        }

                        dtConsecutivos.Dispose();
                    }
                }
                else
                {
                    // Only the configured default is trimmed; the comparison above is exact and
                    // case-sensitive, so any other difference leads here.
                    RegresarAConsecutivoOriginal();
                }
            }
            catch (Exception ex)
            {
                // Log el error pero no interrumpir el flujo normal
                Debug.WriteLine($"Error cambiando consecutivo según factura: {ex.Message}");
            }
        }

        /// <summary>
        /// Regresa al consecutivo original configurado
        /// </summary>
        private void RegresarAConsecutivoOriginal()
        {
            // Restores _consecutivoOriginal when one was saved; otherwise it selects the first
            // IdConsecutivo of the bound table. IdConsecutivo is updated along with the combo in
            // both cases, and if the table is null or empty nothing changes.
            try
            {
                if (!string.IsNullOrEmpty(_consecutivoOriginal))
                {
                    // Regresar al consecutivo original guardado
                    cmbConsecutivo.SelectedValue = _consecutivoOriginal;
                    IdConsecutivo = _consecutivoOriginal;
                }
                else
                {
                    // Si no hay consecutivo original guardado, seleccionar el primero disponible
                    var dt = (DataTable) cmbConsecutivo.DataSource;
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        var firstConsecutivo = dt.Rows[0]["IdConsecutivo"].ToString();
                        cmbConsecutivo.SelectedValue = firstConsecutivo;
                        IdConsecutivo = firstConsecutivo;
                    }
                }
            }
            catch (Exception ex)
            {
                // Log el error pero no interrumpir el flujo normal
                Debug.WriteLine($"Error regresando a consecutivo original: {ex.Message}");
            }
        }


        /// <summary>
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bbsaldosfactura_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Checks, in order, that bbNuevo is disabled, that the customer is non-blank and
            // exists, and that an invoice is chosen and non-blank. It then opens the balances
            // dialog for that invoice in NC mode and, only when the dialog's TipoSaldo is "8",
            // copies each returned line into the grid. For example, with results ID 10 (quantity
            // 2), 11 (quantity 0) and 12 (quantity 1), and 10 already in the grid, only 12 is
            // added. Other TipoSaldo values add nothing, but the totals are still recomputed.
            DataRow nRow;
            var dtBase = new DataTable();
            var dtViene = new DataTable();
            var dtwsaldos = new DataTable();

            try
            {
                if (bbNuevo.Enabled) return;
                if (string.IsNullOrWhiteSpace(txtIdCliente.Text))
                {
                    MessageBox.Show(@"Debe ingresar un cliente válido, por favor verifique!", Text, MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    return;
                }

                if (!clsClientes.ExisteCliente(txtIdCliente.Text))
                {
                    MessageBox.Show(@"El cliente ingresado no existe, por favor verifique!", Text, MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    return;
                }

                if (cmbfactura.EditValue == null)
                {
                    MessageBox.Show(@"Debe cargar una factura para la nota, por favor verifique!", Text,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    return;
                }

                if (string.IsNullOrWhiteSpace(cmbfactura.EditValue.ToString()))
                {
                    MessageBox.Show(@"Debe cargar una factura para la nota, por favor verifique!", Text,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    return;
                }

                var f = new drarolorFacturacionSaldos(cmbfactura.EditValue.ToString(),
                    drarolorFacturacionSaldos.SaldosDe.NC);
                f.MinimizeBox = false;
                f.ShowDialog(this);
                // A null or empty result means the dialog was left without selecting balances;
                // nothing is added and the totals are not recomputed.
                if (f.dtResultado == null) return;
                if (f.dtResultado.Rows.Count == 0) return;

                dtBase = (DataTable) grdDetalle.DataSource;
                // Procesar los saldos de acuerdo al tipo.
                switch (f.TipoSaldo)
                {
                    case "8":
                        for (var i = 0; i < f.dtResultado.Rows.Count; i++)
                        {
                            // Lines with zero or negative quantity pending are skipped, so only
                            // returnable amounts become note lines.
                            if (decimal.Parse(f.dtResultado.Rows[i]["Cantidad"].ToString()) <= 0) continue;
                            // Verificar que no se traiga lo que ya se había traido.
                            var dr = dtBase.Select(string.Format("idfuente='{0}'",
                                f.dtResultado.Rows[i]["ID"].ToString()));
                            // idfuente holds the invoice line ID, so matching on it keeps a second
                            // run from adding the same invoice line twice.
                            if (dr.Length > 0) continue;
                            nRow = dtBase.NewRow();
                            // ID stays blank because the line is not yet saved; Numero takes the
                            // current note number, which is empty on a new note.
                            nRow["ID"] = "";
                            // No se trae el número. 
                            nRow["Numero"] = txtNumero.Text;
                            nRow["idreferencia"] = f.dtResultado.Rows[i]["IdReferencia"].ToString();
                            nRow["Descripcion"] = f.dtResultado.Rows[i]["Referencia"].ToString();
                            nRow["cantidad"] = decimal.Parse(f.dtResultado.Rows[i]["Cantidad"].ToString());
                            nRow["Valor"] = decimal.Parse(f.dtResultado.Rows[i]["Valor"].ToString());
                            nRow["Descuento"] = f.dtResultado.Rows[i]["Descuento"].ToString();
                            nRow["IVA"] = decimal.Parse(f.dtResultado.Rows[i]["IVA"].ToString());
                            nRow["Anulado"] = 0;
                            nRow["idfuente"] = f.dtResultado.Rows[i]["ID"].ToString();
                            nRow["Factura"] = f.dtResultado.Rows[i]["numero"].ToString();
                            nRow["esproducto"] =
                                clsReferencias.EsProducto(f.dtResultado.Rows[i]["IdReferencia"].ToString());
                            nRow["esflete"] = false;
                            // Copied lines start with naturaleza "D", whatever rbnc shows, until
                            // cambiarnaturaleza rewrites them.
                            nRow["naturaleza"] = "D";
                            nRow["numerofuente"] = f.dtResultado.Rows[i]["numero"].ToString();
                            if (f.dtResultado.Columns.Contains("lote"))
                                nRow["lote"] = f.dtResultado.Rows[i]["lote"].ToString();
                            // The cost is the reference's last cost at the time of loading, not a
                            // value carried on the invoice.
                            nRow["costo"] =
                                clsReferencias.UltimoCosto(f.dtResultado.Rows[i]["IdReferencia"].ToString());
                            // The four optional tax columns are copied only when the result has
                            // them, with blank text turned into 0 before parsing; for example,
                            // impoconsumo "" gives 0 and "1200" gives 1200. ICUI and IBUA land in
                            // imp_icui and imp_ibua.
                            if (f.dtResultado.Columns.Contains("impoconsumo"))
                                nRow["impoconsumo"] =
                                    decimal.Parse(f.dtResultado.Rows[i]["impoconsumo"].ToString() == ""
                                        ? "0"
                                        : f.dtResultado.Rows[i]["impoconsumo"].ToString());
                            if (f.dtResultado.Columns.Contains("ipc"))
                                nRow["ipc"] = decimal.Parse(f.dtResultado.Rows[i]["ipc"].ToString() == ""
                                    ? "0"
                                    : f.dtResultado.Rows[i]["ipc"].ToString());
                            if (f.dtResultado.Columns.Contains("ICUI"))
                                nRow["imp_icui"] = decimal.Parse(f.dtResultado.Rows[i]["ICUI"].ToString() == ""
                                    ? "0"
                                    : f.dtResultado.Rows[i]["ICUI"].ToString());
                            if (f.dtResultado.Columns.Contains("IBUA"))
                                nRow["imp_ibua"] = decimal.Parse(f.dtResultado.Rows[i]["IBUA"].ToString() == ""
                                    ? "0"
                                    : f.dtResultado.Rows[i]["IBUA"].ToString());
                            dtBase.Rows.Add(nRow);
                            // Once any line is added, the invoice combo and toggle are disabled,
                            // tying the note to this invoice.
                            cmbfactura.Enabled = false;
                            tgaplicafactura.Enabled = false;
                        }

                        // La bodega de donde se venden los productos es fija.
                        cmbIdBodega.EditValue = clsNotas_CxC.seleccionarbodega(cmbfactura.EditValue.ToString());
                        cmbIdBodega.Enabled = false;
                        // se debe seleccionar la información de la propina si aplica.
                        txtPorcentajePropina.EditValue =
                            clsNotas_CxC.seleccionarporcpropinafactura(cmbfactura.EditValue.ToString());
                        txtTotalPropina.EditValue =
                            clsNotas_CxC.seleccionarvalorpropinafactura(cmbfactura.EditValue.ToString());
                        break;
                    default:
                        break;
                }

                // The dialog is disposed only after its dtResultado and TipoSaldo have been read.
                f.Dispose();
                // Se calcula el total por el método de totalizar
                Totalizar();
                // The customer box is locked after loading so the lines cannot end up under
                // another customer.
                txtIdCliente.Enabled = false;
            }
            catch (Exception ex)
            {
                var f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }
            finally
            {
                dtBase.Dispose();
                nRow = null;
                dtViene.Dispose();
                dtwsaldos.Dispose();
            }
        }

        /// <summary>
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void vwRetencionServicios_DoubleClick(object sender, EventArgs e)
        {
            // Copies the focused service retention row's description, percentage and code into the
            // text boxes, recomputes totals and closes the popup. A double-click with no focused
            // row does nothing.
            DataRow dr;
            try
            {
                dr = vwRetencionServicios.GetDataRow(vwRetencionServicios.FocusedRowHandle);
                if (dr == null) return;
                txtDescripcionRetencionServicios.Text = dr["Descripcion"].ToString();
                txtPorcentajeRetencionServicios.Text = dr["Porcentaje"].ToString();
                txtCodigoRetencionServicios.Text = dr["Codigo"].ToString();
                Totalizar();
                popupGridRetencionServicios.HidePopup();
            }
            catch (Exception ex)
            {
                var f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }
            finally
            {
                dr = null;
            }
        }

        /// <summary>
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void vwretencionfletes_DoubleClick(object sender, EventArgs e)
        {
            // Same flow as the service retention picker, but for freight retention: fills the
            // freight fields, recomputes and closes its popup.
            DataRow dr;
            try
            {
                dr = vwretencionfletes.GetDataRow(vwretencionfletes.FocusedRowHandle);
                if (dr == null) return;
                txtDescripcionRetencionFlete.Text = dr["Descripcion"].ToString();
                txtPorcentajeRetencionFlete.Text = dr["Porcentaje"].ToString();
                txtCodigoRetencionFlete.Text = dr["Codigo"].ToString();
                Totalizar();
                popgridretencionfletes.HidePopup();
            }
            catch (Exception ex)
            {
                var f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }
            finally
            {
                dr = null;
            }
        }

        /// <summary>
        ///     El click en el checkbox de calcular la retención del reteree.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkcalcularetecree_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Totals are recomputed on both checking and unchecking, so turning the option off
                // removes its effect at once.
                Totalizar();
            }
            catch (Exception ex)
            {
                var f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }
        }

        /// <summary>
        ///     Par calcular el total de la retención del reteree, calculado sobre la factura completa
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtporcretecree_EditValueChanged(object sender, EventArgs e)
        {
            // Verificar que esté marcado para cacular la retención
            if (chkcalcularetecree.Checked) Totalizar();
        }

        /// <summary>
        ///     Al cambiar el RB se actualiza la naturaleza de los productos y el recaúculo de totales
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbnc_CheckedChanged(object sender, EventArgs e)
        {
            // Only a note with no number yet follows the radio button; saved notes keep their
            // lines' naturaleza.
            if (string.IsNullOrEmpty(txtNumero.Text)) cambiarnaturaleza();
        }

        /// <summary>
        /// </summary>
        private void cambiarnaturaleza()
        {
            try
            {
                // A checked rbnc gives "D", otherwise "C", and it is written to every row,
                // including invoice lines loaded as "D"; for example, unchecking with three rows
                // makes all three "C". If the grid source is not a DataTable, dt is null and the
                // loop throws into the error dialog.
                string naturaleza = rbnc.Checked ? "D" : "C";
                DataTable dt = grdDetalle.DataSource as DataTable;
                for (var i = 0; i < dt.Rows.Count; i++)
                {
                    dt.Rows[i]["Naturaleza"] = naturaleza;
                }

                Totalizar();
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
        ///     Permite desbloquear recursos de consecutivo en caso de ser necesario.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btndesbloquearconsecutivos_Click(object sender, EventArgs e)
        {
            // Works only while bbGuardar is disabled. It re-enables the sequence combo, then
            // clears the controls and rebuilds the grid columns, in that order.
            if (!bbGuardar.Enabled)
            {
                cmbConsecutivo.Enabled = true;
                LimpiarControles();
                ConfiguraColumnasGrid();
            }
        }


        /// <summary>
        ///     Captura con ENTER ó doble click sobre el grid de productos
        ///     busca sus seriales y de paso si tiene hace el control del lote..
        /// </summary>
        /// <param name="drfila"></param>
        private void cargarseriales(DataRowView drfila)
        {
            if (drfila["IdReferencia"].ToString().Trim() == "") return;
        }

        /// <summary>
        ///     Recalcula al cambio los totales
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtTotalRegalias_EditValueChanged(object sender, EventArgs e)
        {
            // Totals follow this field only while bbGuardar is enabled; changes while it is
            // disabled leave the totals as they are.
            if (bbGuardar.Enabled) Totalizar();
        }

        /// <summary>
        /// Prints a saved note: it needs a note number and bbGuardar disabled. The printer is the
        /// user's configured one if any, else the PrintDocument default, and its brand picks the
        /// path. "driver", in any case, builds ImprimirNotaClientesTexto with the number; any other
        /// brand calls General.ImprimirNotaClientesTexto with an empty second argument.
        /// </summary>
        private void bbImprimirTirilla_ItemClick(object sender, ItemClickEventArgs e)
        {
            var pd = new System.Drawing.Printing.PrintDocument();
            try
            {
                if (string.IsNullOrEmpty(txtNumero.Text)) return;
                if (bbGuardar.Enabled) return;
                var impresora = clsUsuario.nombreimpresora(drarolorLogin.IdUsuario);
                // The PrintDocument is used only to resolve the printer name; it is disposed in
                // the finally block.
                if (!string.IsNullOrEmpty(impresora)) pd.PrinterSettings.PrinterName = impresora;

                string marca = clsImpresoras.MarcaImpresora(pd.PrinterSettings.PrinterName);
                // A null brand makes ToLower throw, which shows the error dialog instead of
                // printing.
                switch (marca.ToLower())
                {
                    case "driver":
                        var imp = new ImprimirNotaClientesTexto(txtNumero.Text);
                        break;
                    default:
                        General.ImprimirNotaClientesTexto(txtNumero.Text,
                            "");
                        break;
                }
            }
            catch (Exception ex)
            {
                var f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }
            finally
            {
                pd.Dispose();
            }
        }
        
        /// <summary>
        /// Carga los productos facturados simular pero en una nota de crédito desde 
        /// una factura para que el cliente pida la mercancía nuevamente debido a inconformidades.
        
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCargarProductos_Click(object sender, EventArgs e)
        {

            // Runs the same guards and the same line copy as bbsaldosfactura, but without a dialog
            // or TipoSaldo check. It reads the pending lines straight from
            // clsNotas_CxC.SeleccionarDetalleFacturaPendientes for the chosen invoice.
            var dtBase = new DataTable();
            var dtSaldosFactura = new DataTable();
            try
            {
                if (bbNuevo.Enabled) return;
                if (string.IsNullOrWhiteSpace(txtIdCliente.Text))
                {
                    MessageBox.Show(@"Debe ingresar un cliente válido, por favor verifique!", Text, MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    return;
                }

                if (!clsClientes.ExisteCliente(txtIdCliente.Text))
                {
                    MessageBox.Show(@"El cliente ingresado no existe, por favor verifique!", Text, MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    return;
                }

                if (cmbfactura.EditValue == null)
                {
                    MessageBox.Show(@"Debe cargar una factura para la nota, por favor verifique!", Text,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    return;
                }

                if (string.IsNullOrWhiteSpace(cmbfactura.EditValue.ToString()))
                {
                    MessageBox.Show(@"Debe cargar una factura para la nota, por favor verifique!", Text,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    return;
                }

                dtSaldosFactura = clsNotas_CxC.SeleccionarDetalleFacturaPendientes(cmbfactura.EditValue.ToString());
                // With no pending lines it returns before setting the warehouse and tip or
                // recomputing totals.
                if (dtSaldosFactura.Rows.Count <= 0) return;

                dtBase = (DataTable)grdDetalle.DataSource;
                DataRow nRow;
                for (int i = 0; i < dtSaldosFactura.Rows.Count; i++)
                {
                    //si la cantidad por trae es menor o igual 0, no se toma en cuenta el producto
                    if (decimal.Parse(dtSaldosFactura.Rows[i]["Cantidad"].ToString()) <= 0) continue;
                    // Verificar que no se traiga lo que ya se había traido.
                    {
                        var dr = dtBase.Select(string.Format("idfuente='{0}'",
                            dtSaldosFactura.Rows[i]["ID"].ToString()));
                        // Lines already in the grid, matched by idfuente against the invoice line
                        // ID, are skipped, so pressing the button twice adds nothing new.
                        if (dr.Length > 0) continue;
                        nRow = dtBase.NewRow();
                        nRow["ID"] = "";
                        // No se trae el número. 
                        nRow["Numero"] = txtNumero.Text;
                        nRow["idreferencia"] = dtSaldosFactura.Rows[i]["IdReferencia"].ToString();
                        nRow["Descripcion"] = dtSaldosFactura.Rows[i]["Referencia"].ToString();
                        nRow["cantidad"] = decimal.Parse(dtSaldosFactura.Rows[i]["Cantidad"].ToString());
                        nRow["Valor"] = decimal.Parse(dtSaldosFactura.Rows[i]["Valor"].ToString());
                        nRow["Descuento"] = dtSaldosFactura.Rows[i]["Descuento"].ToString();
                        nRow["IVA"] = decimal.Parse(dtSaldosFactura.Rows[i]["IVA"].ToString());
                        nRow["Anulado"] = 0;
                        nRow["idfuente"] = dtSaldosFactura.Rows[i]["ID"].ToString();
                        nRow["Factura"] = dtSaldosFactura.Rows[i]["numero"].ToString();
                        nRow["esproducto"] =
                            clsReferencias.EsProducto(dtSaldosFactura.Rows[i]["IdReferencia"].ToString());
                        nRow["esflete"] = false;
                        nRow["naturaleza"] = "D";
                        nRow["numerofuente"] = dtSaldosFactura.Rows[i]["numero"].ToString();
                        if (dtSaldosFactura.Columns.Contains("lote"))
                            nRow["lote"] = dtSaldosFactura.Rows[i]["lote"].ToString();
                        nRow["costo"] =
                            clsReferencias.UltimoCosto(dtSaldosFactura.Rows[i]["IdReferencia"].ToString());
                        // Optional taxes are copied only when the source has the column, with
                        // blank text turned into 0; ICUI and IBUA map to imp_icui and imp_ibua.
                        if (dtSaldosFactura.Columns.Contains("impoconsumo"))
                            nRow["impoconsumo"] =
                                decimal.Parse(dtSaldosFactura.Rows[i]["impoconsumo"].ToString() == ""
                                    ? "0"
                                    : dtSaldosFactura.Rows[i]["impoconsumo"].ToString());
                        if (dtSaldosFactura.Columns.Contains("ipc"))
                            nRow["ipc"] = decimal.Parse(dtSaldosFactura.Rows[i]["ipc"].ToString() == ""
                                ? "0"
                                : dtSaldosFactura.Rows[i]["ipc"].ToString());
                        if (dtSaldosFactura.Columns.Contains("ICUI"))
                            nRow["imp_icui"] = decimal.Parse(dtSaldosFactura.Rows[i]["ICUI"].ToString() == ""
                                ? "0"
                                : dtSaldosFactura.Rows[i]["ICUI"].ToString());
                        if (dtSaldosFactura.Columns.Contains("IBUA"))
                            nRow["imp_ibua"] = decimal.Parse(dtSaldosFactura.Rows[i]["IBUA"].ToString() == ""
                                ? "0"
                                : dtSaldosFactura.Rows[i]["IBUA"].ToString());
                        dtBase.Rows.Add(nRow);
                        // Adding any line disables the invoice combo and toggle, so the invoice
                        // cannot be swapped under loaded lines.
                        cmbfactura.Enabled = false;
                        tgaplicafactura.Enabled = false;


                    }
                }
                    
                        // La bodega de donde se venden los productos es fija.
                        cmbIdBodega.EditValue = clsNotas_CxC.seleccionarbodega(cmbfactura.EditValue.ToString());
                        // The warehouse is taken from the invoice and locked; this and the tip
                        // values run even when every line was skipped as a duplicate or as zero
                        // quantity.
                        cmbIdBodega.Enabled = false;
                        // se debe seleccionar la información de la propina si aplica.
                        txtPorcentajePropina.EditValue =
                            clsNotas_CxC.seleccionarporcpropinafactura(cmbfactura.EditValue.ToString());
                        txtTotalPropina.EditValue =
                            clsNotas_CxC.seleccionarvalorpropinafactura(cmbfactura.EditValue.ToString());
                    

                // Se calcula el total por el método de totalizar
                Totalizar();
                // The customer box is locked after totals are recomputed, as in bbsaldosfactura.
                txtIdCliente.Enabled = false;
            
            }
            catch (Exception ex)
            {
                var f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }
            finally
            {
                dtSaldosFactura.Dispose();
                dtBase.Dispose();
            }
        }
    }
}
