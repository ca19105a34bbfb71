/*
 * Builds, saves and reloads a merchandise purchase document on this form, and also handles search,
 * supplier lookup and the due date from credit days. The balances picker appends lines to the
 * DataTable behind the detail grid. It skips lines already imported by reference, source number
 * and source ID. GuardarCompra checks the header and commits pending grid edits. It then passes
 * the detail, serials, import and attachment tables and the totals to clsComprasMercancia.Guardar.
 * When a number comes back, CargarCompra reloads the document from storage. CargarCompra,
 * CargarProveedores and Totalizar share form-level state such as gtipoEmpresa,
 * gtipoEmpresaProveedor, dtSeriales, gdtSerialesDocumento, IdConsecutivo and the supplier tax
 * flags.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;
using System.Configuration;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraSplashScreen;
using SELRAZO.AccesoDatos;
using DevExpress.XtraSplashScreen;
using SELRAZO.AccesoDatos;
using DevExpress.XtraGrid.Columns;
using Newtonsoft.Json;
using System.IO.Compression;
namespace SELRAZO.Formularios
{
    public partial class drarolorComprasMercancia : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Opens the purchase balances dialog for the current supplier and copies each returned
        /// line into the detail grid's table, unless it is already there. Totals are recomputed
        /// once at the end.
        /// </summary>
        private void bbSaldos_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataTable dt = new DataTable();
            try
            {
                // A supplier must be chosen first, because the dialog is built with the supplier
                // ID. An empty ID returns before anything is opened.
                if (txtIdProveedor.Text == "")
                {
                    MessageBox.Show("Debe seleccionar un proveedor de la lista para consultar los saldos!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtIdProveedor.Focus();
                    return;
                }
                SELRAZO.Formularios.drarolorFacturacionSaldos opc = new drarolorFacturacionSaldos(this.txtIdProveedor.Text, Formularios.drarolorFacturacionSaldos.SaldosDe.Compras);
                opc.ShowDialog();
                // A null dtResultado leaves the detail grid untouched.
                if (opc.dtResultado != null)
                {
                    // This is the table bound to grdDetalle, so rows added to it appear in the
                    // grid directly.
                    dt = (DataTable)grdDetalle.DataSource;
                    DataRow row;

                    for (int i = 0; i < opc.dtResultado.Rows.Count; i++)
                    {
                        Boolean registrado = false;

                        // An existing line counts as already imported when it has the same
                        // reference, the same source number and the same idfuente as the
                        // candidate's IdReferencia, Numero and ID. The source number is
                        // NumOrdenCompra when that column is filled, otherwise NumEntradaCia.
                        // Lines with both columns empty never match.
                        for (int p = 0; p < dt.Rows.Count; p++)
                        {
                            if (dt.Rows[p]["NumOrdenCompra"].ToString() != "")
                            {
                                // Example: a line with IdReferencia "A1", NumOrdenCompra "15" and
                                // idfuente "7" blocks a candidate with IdReferencia "A1", Numero
                                // "15" and ID "7". A candidate with ID "8" from the same order is
                                // still added.
                                if (dt.Rows[p]["IdReferencia"].ToString() == opc.dtResultado.Rows[i]["IdReferencia"].ToString() && dt.Rows[p]["NumOrdenCompra"].ToString() == opc.dtResultado.Rows[i]["Numero"].ToString() && dt.Rows[p]["idfuente"].ToString() == opc.dtResultado.Rows[i]["ID"].ToString())
                                    registrado = true;
                            }
                            else
                            {
                                if (dt.Rows[p]["NumEntradaCia"].ToString() != "")
                                {
                                    if (dt.Rows[p]["IdReferencia"].ToString() == opc.dtResultado.Rows[i]["IdReferencia"].ToString() && dt.Rows[p]["NumEntradaCia"].ToString() == opc.dtResultado.Rows[i]["Numero"].ToString() && dt.Rows[p]["idfuente"].ToString() == opc.dtResultado.Rows[i]["ID"].ToString())
                                        registrado = true;
                                }
                            }
                        }
                        // Duplicates are skipped silently, so choosing the same balance twice
                        // never doubles a line.
                        if (registrado) continue;

                        row = dt.NewRow();

                        // The line ID stays blank and Numero takes the current document number,
                        // which is empty while the purchase has not been saved yet.
                        row["ID"] = "";
                        row["Numero"] = txtNumero.Text;
                        row["IdReferencia"] = opc.dtResultado.Rows[i]["IdReferencia"].ToString();
                        row["Descripcion"] = opc.dtResultado.Rows[i]["Referencia"].ToString();

                        // A Cantidad of zero or less falls back to the pending Saldo. For example,
                        // Cantidad 0 with Saldo 12 gives 12. A non-numeric value throws a
                        // FormatException, which the catch below reports, and the rest of the loop
                        // is skipped.
                        if (Decimal.Parse(opc.dtResultado.Rows[i]["Cantidad"].ToString()) <= 0)
                            row["Cantidad"] = opc.dtResultado.Rows[i]["Saldo"].ToString();
                        else
                            row["Cantidad"] = opc.dtResultado.Rows[i]["Cantidad"].ToString();

                        row["Valor"] = opc.dtResultado.Rows[i]["Valor"].ToString();
                        row["Descuento"] = opc.dtResultado.Rows[i]["Descuento"].ToString();
                        row["IVA"] = opc.dtResultado.Rows[i]["IVA"].ToString();
                        row["idfuente"] = opc.dtResultado.Rows[i]["ID"].ToString();
                        // Removes IVA from the value and rounds to gnumdecimales. For example,
                        // Valor 119 with IVA 19 gives 119 / 1.19 = 100.
                        row["ValorSinIVA"] = Math.Round(Decimal.Parse(opc.dtResultado.Rows[i]["Valor"].ToString()) / (1 + Decimal.Parse(opc.dtResultado.Rows[i]["IVA"].ToString()) / 100), gnumdecimales);
                        row["IdCentroCosto"] = opc.dtResultado.Rows[i]["CentroCosto"].ToString();
                        row["PrecioVenta1"] = opc.dtResultado.Rows[i]["PrecioVenta1"].ToString();
                        // The three per-reference charges are looked up by reference ID, not
                        // copied from the dialog's result.
                        row["ipc"] = clsReferencias.SeleccionarIPC(opc.dtResultado.Rows[i]["IdReferencia"].ToString());
                        row["icui"] = clsReferencias.SeleccionarICUI(opc.dtResultado.Rows[i]["IdReferencia"].ToString());
                        row["ibua"] = clsReferencias.SeleccionarIBUA(opc.dtResultado.Rows[i]["IdReferencia"].ToString());
                        // TipoSaldo "3" marks a purchase-order source and "4" marks an entry
                        // source. Each fills one source-number column and clears the other. Any
                        // other value leaves both columns at their new-row defaults.
                        switch(opc.TipoSaldo)
                        {
                            case "3":
                                row["NumOrdenCompra"] = opc.dtResultado.Rows[i]["numero"].ToString();
                                row["NumEntradaCia"] = "";
                                // For purchase orders, the header warehouse and cost center are
                                // taken from the order. When several orders are imported, the last
                                // one processed decides the selection.
                                DataTable DT = clsOrdenesCompra.Seleccionar(opc.dtResultado.Rows[i]["numero"].ToString());
                                if (DT.Rows.Count > 0)
                                {
                                    cmbIdBodega.SelectedValue = DT.Rows[0]["IdBodega"].ToString();
                                    cmbCentroCostos.SelectedValue = DT.Rows[0]["IdCentroCosto"].ToString();
                                }
                                break;
                            case "4":
                                row["NumOrdenCompra"] = "";
                                row["NumEntradaCia"] = opc.dtResultado.Rows[i]["numero"].ToString();
                                break;
                        }

                        dt.Rows.Add(row);
                    }
                    // Totals are recalculated only after all lines are in, not once per added
                    // line.
                    Totalizar();
                }
            }
            catch (Exception ex)
            {
                // Every failure in this handler is shown in the modal frmErrores window instead of
                // propagating.
                frmErrores MsgError = new frmErrores(ex);
                MsgError.BringToFront();
                MsgError.ShowDialog(this);
                MsgError.Dispose();
            }
            finally
            {
                dt.Dispose();
            }
        }

        /// <summary>
        /// Checks the header and the detail in order, saves through clsComprasMercancia.Guardar,
        /// and on success reloads the stored document and locks the form for editing. Each failed
        /// check shows a message, focuses the offending control and returns without saving.
        /// </summary>
        private void GuardarCompra()
        {
            try
            {
                if (txtFactura.Text == "")
                {
                    MessageBox.Show("Debe ingresar un número de factura!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtFactura.Focus();
                    return;
                }

                if (cmbIdBodega.SelectedIndex == -1)
                {
                    MessageBox.Show("Debe seleccionar una bodega de la lista!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    cmbIdBodega.Focus();
                    return;
                }

                if (!clsProveedores.ExisteProveedor(txtIdProveedor.Text))
                {
                    MessageBox.Show("El proveedor ingresado no existe, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtIdProveedor.Focus();
                    return;
                }

                // Only new documents, those with an empty Numero, are checked against the
                // supplier's registered invoice numbers.
                if (txtNumero.Text == "")
                {
                    if (clsComprasMercancia.ExisteFacturaProveedor(txtIdProveedor.Text, txtFactura.Text.Trim()))
                    {
                        MessageBox.Show("Ya existe un numero de factura registrada por este proveedor, por favor verificar!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                }

                // Both null and empty become 0, because the value is later passed through
                // decimal.Parse, which would throw on either.
                if (txtporcdescuentoglobal.EditValue == null) txtporcdescuentoglobal.EditValue = 0;
                if (txtporcdescuentoglobal.EditValue.ToString() == "") txtporcdescuentoglobal.EditValue = 0;

                // Commits the cell being edited and the row in progress to the underlying
                // DataTables. Without this, the last typed value would be missing from the saved
                // data and from the row count check below.
                vwDetalle.PostEditor();
                vwDetalle.UpdateCurrentRow();
                vwdocumentosimportacion.PostEditor();
                vwdocumentosadjuntos.PostEditor();
                

                DataTable dtdocumentosimportacion = (DataTable)grddocumentosimportacion.DataSource;

                DataTable dtdocumentosadjuntos = (DataTable)grddocumentosadjuntos.DataSource;

                // This runs after posting, so a first line typed but not yet committed still
                // counts.
                if (((DataTable)grdDetalle.DataSource).Rows.Count == 0)
                {
                    MessageBox.Show("Debe ingresar almenos un registro en el detalle del documento!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    vwDetalle.Focus();
                    return;
                }

                // Both discount accumulators stay at zero and are passed to Guardar as they are.
                decimal fl_totaldescuento = 0;

                decimal fl_totaldesglobal = 0;

                string cCentroCosto = "";

                // A missing cost center selection is sent as an empty string.
                if (cmbCentroCostos.SelectedValue != null) cCentroCosto = cmbCentroCostos.SelectedValue.ToString();



                string cNumero = "";

                // Both branches make the same call. The anulado state reaches Guardar through its
                // second argument.
                if (!chkAnulado.Checked)
                {
                    // The totals are read back from the editors with decimal.Parse and
                    // double.Parse. An empty or non-numeric EditValue throws, the catch reports
                    // it, and nothing is saved. txtTotalReteICA supplies two of the arguments.
                    cNumero = clsComprasMercancia.Guardar(txtNumero.Text, chkAnulado.Checked, dtmfecha.DateTime, cmbIdBodega.SelectedValue.ToString(), txtFactura.Text, txtObservaciones.Text, txtIdProveedor.Text, dtmFechaVencimiento.DateTime, (DataTable)grdDetalle.DataSource, cCentroCosto, cmbConsecutivo.SelectedValue.ToString(), dtSeriales, txtCodigoRetencion.Text, decimal.Parse(txtporcdescuentoglobal.EditValue.ToString()),  decimal.Parse(txtTotalReteIVA.EditValue.ToString()), decimal.Parse(txtTotalReteICA.EditValue.ToString()), double.Parse(txtPorcentajeRetencion.EditValue.ToString()),
                        decimal.Parse(txtTotalRetencion.EditValue.ToString()), decimal.Parse(txtValorIVA.EditValue.ToString()), decimal.Parse(txtTotalFactura.EditValue.ToString()), gdtSerialesDocumento,
                         "", dtdocumentosimportacion, fl_totaldesglobal, fl_totaldescuento, dtdocumentosadjuntos, decimal.Parse("0"), decimal.Parse("0"), decimal.Parse("0"), decimal.Parse(txttotalflete.EditValue.ToString()), gtipoEmpresa, gtipoEmpresaProveedor, chkcalculareteiva.Checked, chkcalculareteica.Checked,false, null, Decimal.Parse(txtTotalAntesDescuento.EditValue.ToString()), Decimal.Parse(txtTotalDescuento.EditValue.ToString()), Decimal.Parse(txtTotalReteICA.EditValue.ToString())
                        ,Decimal.Parse(txtTotalIPC.EditValue.ToString()), Decimal.Parse(txtTotalICUI.EditValue.ToString()), Decimal.Parse(txtTotalIBUA.EditValue.ToString()));
                }
                else
                    cNumero = clsComprasMercancia.Guardar(txtNumero.Text, chkAnulado.Checked, dtmfecha.DateTime, cmbIdBodega.SelectedValue.ToString(), txtFactura.Text, txtObservaciones.Text, txtIdProveedor.Text, dtmFechaVencimiento.DateTime, (DataTable)grdDetalle.DataSource, cCentroCosto, cmbConsecutivo.SelectedValue.ToString(), dtSeriales, txtCodigoRetencion.Text, decimal.Parse(txtporcdescuentoglobal.EditValue.ToString()), decimal.Parse(txtTotalReteIVA.EditValue.ToString()), decimal.Parse(txtTotalReteICA.EditValue.ToString()), double.Parse(txtPorcentajeRetencion.EditValue.ToString()),
                    decimal.Parse(txtTotalRetencion.EditValue.ToString()), decimal.Parse(txtValorIVA.EditValue.ToString()), decimal.Parse(txtTotalFactura.EditValue.ToString()), gdtSerialesDocumento,
                     "", dtdocumentosimportacion, fl_totaldesglobal, fl_totaldescuento, dtdocumentosadjuntos, decimal.Parse("0"), decimal.Parse("0"), decimal.Parse("0"), decimal.Parse(txttotalflete.EditValue.ToString()), gtipoEmpresa, gtipoEmpresaProveedor, chkcalculareteiva.Checked, chkcalculareteica.Checked, false, null, Decimal.Parse(txtTotalAntesDescuento.EditValue.ToString()), Decimal.Parse(txtTotalDescuento.EditValue.ToString()), Decimal.Parse(txtTotalReteICA.EditValue.ToString())
                    , Decimal.Parse(txtTotalIPC.EditValue.ToString()), Decimal.Parse(txtTotalICUI.EditValue.ToString()), Decimal.Parse(txtTotalIBUA.EditValue.ToString()));

                // An empty number from Guardar means nothing was stored, so the form is left as it
                // was.
                if (cNumero == "") return;

                // Reloads from storage so the form shows what was actually saved, then locks the
                // controls, resets the menu and applies the permissions for the creation date.
                txtNumero.Text = cNumero;
                CargarCompra(txtNumero.Text);
                BloquearControles(true);
                BloqueaMenu(false);
                ValidarPermisos(this.dtmFechaCreacion.DateTime);
            }
            catch (Exception MsgError)
            {
                frmErrores frm = new frmErrores(MsgError);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        /// <summary>
        /// Loads a stored purchase into the form: header fields, supplier data, retentions, the
        /// detail grid, import documents, attachments and serials, then applies masks, totals and
        /// permissions. An unknown number returns without changing the form.
        /// </summary>
        private void CargarCompra(string Numero)
        {
            DataTable dtCompra = new DataTable();
            DataTable dtDetalle = new DataTable();
            DataTable dtmaestroretenciones = new DataTable();


            try
            {
                dtCompra = clsComprasMercancia.Seleccionar(Numero);

                if (dtCompra.Rows.Count == 0) return;
                dtSeriales = clsSeriales.SeleccionarDetalle(this.txtNumero.Text);

                txtNumero.Text = dtCompra.Rows[0]["Numero"].ToString();
                txtFactura.Text = dtCompra.Rows[0]["NumFactura"].ToString();
                txtIdProveedor.Text = dtCompra.Rows[0]["Nit"].ToString();
                cmbIdBodega.SelectedValue = dtCompra.Rows[0]["IdBodega"].ToString();
                cmbCentroCostos.SelectedValue = dtCompra.Rows[0]["IdCentroCosto"].ToString();
                dtmFechaCreacion.DateTime = Convert.ToDateTime(dtCompra.Rows[0]["FechaCreacion"].ToString());
                dtmfecha.DateTime = Convert.ToDateTime(dtCompra.Rows[0]["fecha"].ToString());
                dtmFechaVencimiento.DateTime = Convert.ToDateTime(dtCompra.Rows[0]["Vencimiento"].ToString());
                txtObservaciones.Text = dtCompra.Rows[0]["Observaciones"].ToString();
                // Anulado must hold a string that bool.Parse accepts. Anything else throws and is
                // reported by the catch.
                chkAnulado.Checked = bool.Parse(dtCompra.Rows[0]["Anulado"].ToString());
                txtCodigoRetencion.Text = dtCompra.Rows[0]["idimpuesto"].ToString();
                txtporcdescuentoglobal.EditValue = dtCompra.Rows[0]["descuento"].ToString();
                cmbConsecutivo.SelectedValue = dtCompra.Rows[0]["IdConsecutivo"].ToString();
                IdConsecutivo = dtCompra.Rows[0]["IdConsecutivo"].ToString();
                // The numbering sequence is locked once a document is loaded. IdConsecutivo also
                // scopes the search grid's filtered queries.
                cmbConsecutivo.Enabled = false;
                // CargarProveedores refreshes the supplier name and tax flags and clears
                // gtipoEmpresaProveedor. That is why the stored supplier type is assigned after
                // this call and not before it.
                CargarProveedores();
                txttotalflete.EditValue = dtCompra.Rows[0]["flete"].ToString() != "" ? decimal.Parse(dtCompra.Rows[0]["flete"].ToString()) : 0;
                gtipoEmpresa = dtCompra.Rows[0]["tipoempresa"].ToString();
                // When the stored company type is blank, the company's current type is used.
                if (gtipoEmpresa.Trim() == "") gtipoEmpresa = clsEmpresas.tipoempresa();

                // A blank stored supplier type falls back to the supplier's current type.
                gtipoEmpresaProveedor = dtCompra.Rows[0]["tipoproveedor"].ToString();
                if (gtipoEmpresaProveedor.Trim() == "")
                   gtipoEmpresaProveedor = clsProveedores.SeleccionarTipoEmpresa(this.txtIdProveedor.Text);


                // Empty flags load as unchecked. Other values must be valid booleans.
                chkcalculareteiva.Checked = dtCompra.Rows[0]["calculareteiva"].ToString() != "" ? bool.Parse(dtCompra.Rows[0]["calculareteiva"].ToString()) : false;
                chkcalculareteica.Checked = dtCompra.Rows[0]["calculareteica"].ToString() != "" ? bool.Parse(dtCompra.Rows[0]["calculareteica"].ToString()) : false;
                txtTotalRetencion.EditValue = decimal.Parse(dtCompra.Rows[0]["retefuente"].ToString() == "" ? "0" : dtCompra.Rows[0]["retefuente"].ToString());


                txtTotalReteIVA.EditValue = decimal.Parse(dtCompra.Rows[0]["reteiva"].ToString() == "" ? "0" : dtCompra.Rows[0]["reteiva"].ToString());
                // A stored reteica above zero is shown as it is. Otherwise valorindustriacomercio
                // is shown. For example, reteica "" with valorindustriacomercio 5000 displays
                // 5000.
                if (decimal.Parse(dtCompra.Rows[0]["reteica"].ToString() == "" ? "0" : dtCompra.Rows[0]["reteica"].ToString()) > 0)
                    txtTotalReteICA.EditValue = decimal.Parse(dtCompra.Rows[0]["reteica"].ToString() == "" ? "0" : dtCompra.Rows[0]["reteica"].ToString());
                else
                    txtTotalReteICA.EditValue = decimal.Parse(dtCompra.Rows[0]["valorindustriacomercio"].ToString() == "" ? "0" : dtCompra.Rows[0]["valorindustriacomercio"].ToString());

                txtTotalIPC.EditValue = decimal.Parse(dtCompra.Rows[0]["totalipc"].ToString() == "" ? "0" : dtCompra.Rows[0]["totalipc"].ToString());

                dtDetalle = clsComprasMercancia.SeleccionarDetalle(Numero);
                // ValorSinIVA is added only when the query lacks it. SubTotal is always added, so
                // the detail query must not return a column with that name, or Add throws a
                // DuplicateNameException.
                if (!dtDetalle.Columns.Contains("ValorSinIVA")) dtDetalle.Columns.Add("ValorSinIVA", typeof(Decimal));
                dtDetalle.Columns.Add("SubTotal", typeof(Decimal));
                grdDetalle.DataSource = dtDetalle;

                // The retention master supplies the description and the percentage for the stored
                // retention code, when the code is found.
                dtmaestroretenciones = clsImpuestos.SeleccionarImpuestosRetencion(txtCodigoRetencion.Text);
                if (dtmaestroretenciones.Rows.Count > 0)
                {
                    txtDescripcionRetencion.Text = dtmaestroretenciones.Rows[0]["Descripcion"].ToString();
                    txtPorcentajeRetencion.Text = dtmaestroretenciones.Rows[0]["Porcentaje"].ToString();
                }
                // The stored porcretefuente always replaces the master's percentage, and an empty
                // value becomes "0".
                txtPorcentajeRetencion.Text = dtCompra.Rows[0]["porcretefuente"].ToString() == "" ? "0" : dtCompra.Rows[0]["porcretefuente"].ToString();
                // Clears the header table before the variable is reused to hold the import
                // documents.
                dtCompra.Reset();
                dtCompra = clsComprasMercancia.seleccionardocumentosimportacion(txtNumero.Text);
                grddocumentosimportacion.DataSource = dtCompra;

                // The numero and formulario columns are hidden only when the view has them.
                if (vwdocumentosimportacion.Columns.Contains(vwdocumentosimportacion.Columns["numero"]))
                    vwdocumentosimportacion.Columns["numero"].Visible = false;

                if (vwdocumentosimportacion.Columns.Contains(vwdocumentosimportacion.Columns["formulario"]))
                    vwdocumentosimportacion.Columns["formulario"].Visible = false;

                cargardocumentosadjuntos();
                configuracolumnasgriddocumentosadjuntos();



                // Serials of type "CM" for this document number are kept in gdtSerialesDocumento,
                // which GuardarCompra passes back on the next save.
                gdtSerialesDocumento = clsSeriales.Seleccionar("CM", txtNumero.Text);
                MascaraDetalle();
                Totalizar();
                ValidarPermisos(this.dtmFechaCreacion.DateTime);
            }
            catch (Exception MsgError)
            {
                frmErrores frm = new frmErrores(MsgError);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                dtCompra.Dispose();
                dtDetalle.Dispose();
                dtmaestroretenciones.Dispose();
            }
        }

        /// <summary>
        /// Sets the due date to now plus the supplier's credit days, read straight from the
        /// Proveedores table. The supplier ID has single quotes doubled before it is placed in the
        /// query text. No matching supplier leaves the due date unchanged.
        /// </summary>
        private void DiasCreditos()
        {
            clsAccesoDatos conn = new clsAccesoDatos();
            DataTable dt = new DataTable();
            
            try
            {
                string cDB = ConfigurationManager.AppSettings["bdAdmitivo"];
                dt = conn.EjecutarQry(String.Format("select ISNULL(DiasCredito,0) AS DiasCredito from Proveedores where Nit='{1}'", cDB, this.txtIdProveedor.Text.Replace("'", "''")));
                if (dt.Rows.Count == 0)
                    return;
                // ISNULL in the query already turns a null into 0, so this branch covers a blank
                // value.
                if(dt.Rows[0]["DiasCredito"].ToString().Trim() == "" || dt.Rows[0]["DiasCredito"] == null)
                {
                    this.dtmFechaVencimiento.Text = DateTime.Now.ToString();
                }
                else
                {
                    // Convert.ToInt16 throws an OverflowException for values outside the Int16
                    // range, and the catch reports it.
                    DiasCredito = Convert.ToInt16(dt.Rows[0]["DiasCredito"]);
                    // The base is the current date and time, time of day included. For example, 30
                    // credit days gives a due date 30 days from now.
                    dtmFechaVencimiento.DateTime = DateTime.Now;
                    dtmFechaVencimiento.DateTime = dtmFechaVencimiento.DateTime.AddDays(DiasCredito);
                }

            }
            catch (Exception MsgError)
            {
                frmErrores frm = new frmErrores(MsgError);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                conn.Dispose();
            }
           
        }

        /// <summary>
        /// Each filter change runs a new query: the focused column's text, a like pattern built
        /// from the focused cell's value, and IdConsecutivo so only documents of the current
        /// sequence are searched. Single quotes in the value are doubled, so O'Neil is sent as
        /// O''Neil.
        /// </summary>
        private void vwbusqueda_ColumnFilterChanged(object sender, EventArgs e)
        {
            string strCondicion = vwbusqueda.FocusedColumn + " like '%" + Convert.ToString(vwbusqueda.FocusedValue).Replace("'", "''") + "%'";
            this.grdbusqueda.DataSource = clsComprasMercancia.SeleccionarFiltrado(strCondicion, IdConsecutivo);
            vwbusqueda.RefreshData();
        }

        /// <summary>
        /// Double-clicking a search result loads that purchase. Subtotal controls are cleared first
        /// so the previous document's figures do not remain.
        /// </summary>
        private void grdbusqueda_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                DataRow row = vwbusqueda.GetDataRow(vwbusqueda.FocusedRowHandle);
                // A null row, meaning no data row has focus, does nothing.
                if (row == null) return;
                txtNumero.Text = row["Numero"].ToString();

                LimpiarControlesSubtotales();
                CargarCompra(txtNumero.Text);
            }
            catch (Exception MsgError)
            {
                frmErrores frm = new frmErrores(MsgError);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        /// <summary>
        /// Looks up the supplier in txtIdProveedor and sets the supplier name, the self-withholder
        /// flag and the tax-applicability flags. It returns false for an empty ID, a declined
        /// creation, an inactive supplier or an error, and true otherwise. Totalizar runs in the
        /// finally block, so totals are recomputed on every exit.
        /// </summary>
        private Boolean CargarProveedores()
        {

            DataTable dt = new DataTable();
            DataTable dtretenciones = new DataTable();


            try
            {
                // Cleared first so an empty or rejected supplier leaves no stale type behind.
                gtipoEmpresaProveedor = "";
                if (this.txtIdProveedor.Text.Trim() == "") return false;

                dt = clsProveedores.Seleccionar(this.txtIdProveedor.Text);
                // For an unknown supplier, the user may create it in the supplier master. The
                // method then calls itself to reload the supplier, and asks again if the supplier
                // still does not exist. Answering No clears the ID.
                if (dt.Rows.Count == 0)
                {
                    this.txtNombreProveedor.Text = "";
                    if (MessageBox.Show(String.Format("El documento {0} no existe, ¿desea crear el proveedor?", this.txtIdProveedor.Text.Trim()), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        this.txtIdProveedor.Text = "";
                        this.txtIdProveedor.Focus();
                        return false;
                    }
                    SELRAZO.Formularios.drarolorMaestroProveedores frmMaestroProveedores = new drarolorMaestroProveedores(this.txtIdProveedor.Text);
                    frmMaestroProveedores.ShowDialog();
                    CargarProveedores();
                }
                else
                {
                    // Estado false means an inactive supplier. The method stops with the ID
                    // selected for correction.
                    if (!Convert.ToBoolean(dt.Rows[0]["Estado"].ToString()))
                    {
                        MessageBox.Show(String.Format("El proveedor {0} se encuentra inactivo!", dt.Rows[0]["RazonSocial"].ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        this.txtIdProveedor.Focus();
                        this.txtIdProveedor.SelectAll();
                        return false;
                    }
                    else
                    {
                        this.txtNombreProveedor.Text = dt.Rows[0]["RazonSocial"].ToString();
                        // A blank Autoretenedor is treated as false before it is converted.
                        if(dt.Rows[0]["Autoretenedor"].ToString() == "") dt.Rows[0]["Autoretenedor"] = false;
                        gtipoEmpresaProveedor = clsProveedores.SeleccionarTipoEmpresa(this.txtIdProveedor.Text);
                        gproveedor_autoretenedor = Convert.ToBoolean(dt.Rows[0]["Autoretenedor"].ToString());
                        // Applicability of each retention depends on the pair of company type and
                        // supplier type, evaluated separately for retefuente, reteiva and reteica.
                        gaplica_impuesto_retefuente_Proveedor = clsImpuestos.AplicaImpuestoProveedor(gtipoEmpresa,gtipoEmpresaProveedor,"retefuente");
                        gaplica_impuesto_reteiva_Proveedor = clsImpuestos.AplicaImpuestoProveedor(gtipoEmpresa, gtipoEmpresaProveedor, "reteiva");
                        gaplica_impuesto_reteica_Proveedor = clsImpuestos.AplicaImpuestoProveedor(gtipoEmpresa, gtipoEmpresaProveedor, "reteica");
                        gaplica_reteica_proveedor = clsProveedores.AplicaReteICA(txtIdProveedor.Text);
                        gproveedor_esdebogota = clsProveedores.EsDeBogota(txtIdProveedor.Text);
                        // The retention controls are changed only while saving is enabled. For a
                        // self-withholding supplier, the retention selector and both calculation
                        // checkboxes are disabled and the retention code and percentage are
                        // cleared.
                        if (this.bbGuardar.Enabled)
                        {
                            if (gproveedor_autoretenedor)
                            {
                                this.dropDBRetencion.Enabled = false;
                                this.txtDescripcionRetencion.Text = "";
                                this.txtPorcentajeRetencion.EditValue = decimal.Parse("0");
                                this.txtCodigoRetencion.Text = "";
                                this.chkcalculareteiva.Enabled = false;
                                this.chkcalculareteica.Enabled = false;
                            }
                            else
                                this.dropDBRetencion.Enabled = true;
                        }
                        
                    }
                   
                }
                // The automatic-retention setting is read again from configuration on each
                // successful lookup.
                gcalcularetencionautomaticamente = clsConfiguracion.SeleccionarValor("calcularetencionautomaticamente");

                return true;
            }
            catch (Exception MsgError)
            {
                frmErrores frm = new frmErrores(MsgError);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
                return false;
            }
            finally
            {                
                dt.Dispose();
                dtretenciones.Dispose();
                Totalizar();
            }

        }
    }
}
