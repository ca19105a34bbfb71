/*
 * Fills a purchase detail row from a typed reference code, then recomputes the document's totals,
 * taxes and withholdings on the form. CargarInfoReferencia resolves the code on the focused grid
 * row, fills that row's price and tax columns, and then calls Totalizar. Totalizar walks every row
 * of the grid's DataTable, writes per-row subtotals and margins, and fills the total fields. It
 * then calls filtralistadoretenciones, CalcularReteIVA and, when needed, CalcularReteICA in that
 * order. These methods share the total text boxes, and the source withholding is subtracted from
 * txtTotalFactura before Totalizar adds freight and the other taxes. When bbGuardar is disabled
 * (bbEditar enabled for ReteICA), withholdings are read back from the stored purchase through
 * clsComprasMercancia.Seleccionar instead of being computed.
 */
namespace SELRAZO.Formularios {
    using System;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using SELRAZO.Reportes;
    using System.Net.Sockets;
    using ExcelDataReader;
    using SELRAZO.ReglasNegocio;
    using System.Globalization;
    using System.Drawing.Imaging;
    using DevExpress.XtraEditors;
    using ribiLicencia;

    public partial class drarolorComprasMercancia : DevExpress.XtraBars.Ribbon.RibbonForm {
        /// <summary>
        /// Returns true only when the focused row ends up holding an existing, active reference.
        /// Each failure path returns false: no focused row, no match, an inactive reference, or an
        /// exception. On no match or an inactive reference the row's code and description are
        /// cleared. An exception is shown in frmErrores.
        /// </summary>
        private bool CargarInfoReferencia() {
            DataRow fila;
            DataTable parainformacion = new DataTable();
            try {
                // Pushes the value still being typed in the grid cell into the DataRow, so the
                // typed code is the one looked up.
                vwDetalle.PostEditor();

                fila = vwDetalle.GetDataRow(vwDetalle.FocusedRowHandle);
                if (fila == null) return false;

                // The "tipocosto" setting picks the cost query and defaults to "U". Any value
                // other than U, P or E leaves the table with no rows. The lookup then falls
                // through to the supplier-reference and homologation searches below.
                string ptipocosto = "U";

                if (clsConfiguracion.ExisteConfiguracion("tipocosto")) {
                    ptipocosto = clsConfiguracion.SeleccionarValor("tipocosto");
                }
                // The comparison ignores case because of ToUpper. U and P filter by the selected
                // warehouse in cmbIdBodega, while E queries by reference only.
                switch (ptipocosto.ToUpper()) {
                    case "U":
                        parainformacion = clsReferencias.SeleccionarComprasUltimoCosto(fila["IdReferencia"].ToString(), cmbIdBodega.SelectedValue.ToString());
                        break;
                    case "P":
                        parainformacion = clsReferencias.SeleccionarCompras(fila["IdReferencia"].ToString(), cmbIdBodega.SelectedValue.ToString());
                        break;
                    case "E":
                        parainformacion = clsReferencias.SeleccionarComprasCostoEstandar(fila["IdReferencia"].ToString());
                        break;
                }

                // More than one match means the code is ambiguous. The user picks one in the
                // barcode dialog, its returned code replaces the row's code, and the same
                // cost-mode query runs again with it.
                if (parainformacion.Rows.Count > 1) {
                    drarolorReferenciasCodigoBarras frm = new drarolorReferenciasCodigoBarras(fila["IdReferencia"].ToString(), drarolorReferenciasCodigoBarras.Tipo.codigobarras);
                    frm.ShowDialog();
                    fila["IdReferencia"] = frm.CodigoRetornado;
                    switch (ptipocosto.ToUpper()) {
                        case "U":
                            parainformacion = clsReferencias.SeleccionarComprasUltimoCosto(fila["IdReferencia"].ToString(), cmbIdBodega.SelectedValue.ToString());
                            break;
                        case "P":
                            parainformacion = clsReferencias.SeleccionarCompras(fila["IdReferencia"].ToString(), cmbIdBodega.SelectedValue.ToString());
                            break;
                        case "E":
                            parainformacion = clsReferencias.SeleccionarComprasCostoEstandar(fila["IdReferencia"].ToString());
                            break;
                    }
                    frm.Dispose();
                }

                // Only codes longer than three characters after trimming are tried as supplier
                // references. A single match is used exactly as that query returns it, without
                // re-running the cost-mode query. Several matches open the picker in
                // supplier-reference mode.
                if (parainformacion.Rows.Count == 0) {
                    if (fila["IdReferencia"].ToString().Trim().Length > 3) {
                        parainformacion = clsReferencias.SeleccionarReferenciaProveedor(fila["IdReferencia"].ToString());
                        if (parainformacion.Rows.Count > 1) {
                            drarolorReferenciasCodigoBarras frm = new drarolorReferenciasCodigoBarras(fila["IdReferencia"].ToString(), drarolorReferenciasCodigoBarras.Tipo.referenciaproveedor);
                            frm.ShowDialog();
                            fila["IdReferencia"] = frm.CodigoRetornado;
                            switch (ptipocosto.ToUpper()) {
                                case "U":
                                    parainformacion = clsReferencias.SeleccionarComprasUltimoCosto(fila["IdReferencia"].ToString(), cmbIdBodega.SelectedValue.ToString());
                                    break;
                                case "P":
                                    parainformacion = clsReferencias.SeleccionarCompras(fila["IdReferencia"].ToString(), cmbIdBodega.SelectedValue.ToString());
                                    break;
                                case "E":
                                    parainformacion = clsReferencias.SeleccionarComprasCostoEstandar(fila["IdReferencia"].ToString());
                                    break;
                            }
                            frm.Dispose();

                        }
                    }
                }

                // Last fallback: the same length rule and picker logic, applied to the
                // homologation lookup.
                if (parainformacion.Rows.Count == 0) {
                    if (fila["IdReferencia"].ToString().Trim().Length > 3) {
                        parainformacion = clsReferencias.SeleccionarReferenciaHomologacion(fila["IdReferencia"].ToString());
                        if (parainformacion.Rows.Count > 1) {
                            drarolorReferenciasCodigoBarras frm = new drarolorReferenciasCodigoBarras(fila["IdReferencia"].ToString(), drarolorReferenciasCodigoBarras.Tipo.homologaciontaller);
                            frm.ShowDialog();
                            fila["IdReferencia"] = frm.CodigoRetornado;
                            switch (ptipocosto.ToUpper()) {
                                case "U":
                                    parainformacion = clsReferencias.SeleccionarComprasUltimoCosto(fila["IdReferencia"].ToString(), cmbIdBodega.SelectedValue.ToString());
                                    break;
                                case "P":
                                    parainformacion = clsReferencias.SeleccionarCompras(fila["IdReferencia"].ToString(), cmbIdBodega.SelectedValue.ToString());
                                    break;
                                case "E":
                                    parainformacion = clsReferencias.SeleccionarComprasCostoEstandar(fila["IdReferencia"].ToString());
                                    break;
                            }
                            frm.Dispose();

                        }
                    }
                }

                // Still no rows after every search, so the code is rejected and the row's code and
                // description are blanked so the user can retype them.
                if (parainformacion.Rows.Count == 0) {
                    MessageBox.Show("La referencia ingresada no existe, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning); fila["IdReferencia"] = ""; fila["Descripcion"] = ""; return false;
                }

                // Estado is compared as the text "False", which is how a false boolean column
                // turns into a string.
                if (parainformacion.Rows[0]["Estado"].ToString() == "False") {
                    MessageBox.Show("La referencia ingresada se encuentra inactiva, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning); fila["IdReferencia"] = ""; fila["Descripcion"] = ""; return false;
                }

                // New rows get a key of "_" followed by the 32 uppercase hex digits of a GUID with
                // its dashes removed. An existing ID is kept.
                if (fila["ID"].ToString() == "") fila["ID"] = "_" + Guid.NewGuid().ToString().Replace("-", "").ToUpper();
                fila["IdReferencia"] = parainformacion.Rows[0]["IdReferencia"].ToString();
                fila["Descripcion"] = parainformacion.Rows[0]["Referencia"].ToString();
                fila["idunidad"] = parainformacion.Rows[0]["idunidad"].ToString();
                // A freshly loaded reference always starts at quantity 1, with ley and peso reset
                // to 0.
                fila["Cantidad"] = 1;
                fila["ley"] = 0;
                fila["peso"] = 0;
                fila["tipo"] = bool.Parse(parainformacion.Rows[0]["Tipo"].ToString());
                // Suppliers whose company type is "RS" get IVA 0 whatever the reference carries.
                // An empty IVA column also gives 0.
                if (gtipoEmpresaProveedor == "RS") fila["IVA"] = 0;
                else fila["IVA"] = parainformacion.Rows[0]["IVA"].ToString() == "" ? 0 : decimal.Parse(parainformacion.Rows[0]["IVA"].ToString());
                // Valor is the unit price including IVA and ICUI. It uses PrecioInicial, or Costo when
                // PrecioInicial is 0. Example: Costo 100 with IVA 19 gives 119.
                fila["icui"] = parainformacion.Rows[0]["imp_icui"].ToString() == "" ? 0 : decimal.Parse(parainformacion.Rows[0]["imp_icui"].ToString());
                fila["Valor"] = decimal.Parse(parainformacion.Rows[0]["PrecioInicial"].ToString()) == 0 ? decimal.Parse(parainformacion.Rows[0]["Costo"].ToString()) * (1 + (decimal.Parse(fila["IVA"].ToString()) + decimal.Parse(fila["icui"].ToString())) / 100) : decimal.Parse(parainformacion.Rows[0]["PrecioInicial"].ToString()) * (1 + (decimal.Parse(fila["IVA"].ToString()) + decimal.Parse(fila["icui"].ToString())) / 100);
                // The net unit price follows the same PrecioInicial-or-Costo rule as Valor, but
                // without taxes, and is rounded to gnumdecimales places.
                fila["ValorSinIVA"] = Math.Round(decimal.Parse(parainformacion.Rows[0]["PrecioInicial"].ToString()) == 0 ? decimal.Parse(parainformacion.Rows[0]["Costo"].ToString()) : decimal.Parse(parainformacion.Rows[0]["PrecioInicial"].ToString()), gnumdecimales);
                fila["Descuento"] = parainformacion.Rows[0]["Descuento"].ToString() == "" ? 0 : decimal.Parse(parainformacion.Rows[0]["Descuento"].ToString());
                fila["precioventa1"] = parainformacion.Rows[0]["PrecioVenta1"].ToString() == "" ? 0 : decimal.Parse(parainformacion.Rows[0]["PrecioVenta1"].ToString());
                fila["ipc"] = parainformacion.Rows[0]["ipc"].ToString() == "" ? 0 : decimal.Parse(parainformacion.Rows[0]["ipc"].ToString());
                fila["icui"] = parainformacion.Rows[0]["imp_icui"].ToString() == "" ? 0 : decimal.Parse(parainformacion.Rows[0]["imp_icui"].ToString());
                fila["ibua"] = parainformacion.Rows[0]["imp_ibua"].ToString() == "" ? 0 : decimal.Parse(parainformacion.Rows[0]["imp_ibua"].ToString());
                // The waste value is rounded to a whole number.
                fila["desperdicio"] = parainformacion.Rows[0]["desperdicio"].ToString() == "" ? 0 : Math.Round(decimal.Parse(parainformacion.Rows[0]["desperdicio"].ToString()), 0);

                // Derived quantity columns must be filled before the row is committed and
                // totalled. UpdateCurrentRow pushes the changes through the grid view.
                CalcularCantidadTotal(fila);
                vwDetalle.UpdateCurrentRow();

                // Totals are recomputed right away, so the footer fields reflect the newly loaded
                // line.
                Totalizar();

                if (parainformacion.Rows[0]["manejaseriales"].ToString() == "") parainformacion.Rows[0]["manejaseriales"] = false;

                return true;
            } catch (Exception ex) {
                frmErrores frm = new frmErrores(ex); frm.BringToFront(); frm.ShowDialog(this); frm.Dispose();
                return false;
            } finally {
                parainformacion.Dispose();
                fila = null;
            }
        }

        /// <summary>
        /// Returns the final invoice total, or 0 after showing an error. It also sets the
        /// gtieneproductos and gtieneservicios flags, which filtralistadoretenciones uses to choose
        /// the applicable withholdings. This method only ever sets those flags to true.
        /// </summary>
        private decimal Totalizar() {
            DataRow fila;
            DataTable dt = new DataTable();

            try {
                // Commits any pending cell edit so the value being typed is included in the
                // totals.
                vwDetalle.PostEditor();
                decimal totalconiva = 0m;
                decimal total = 0m;
                decimal totaldf = 0m;
                decimal totalValorDescuento = 0m;
                decimal totaldescuento = 0m;
                decimal totaliva = 0m;
                decimal subtotal = 0m;

                decimal valorSinIVA = 0m;
                decimal valorDescuento = 0m;
                decimal valorIVA = 0m;

                decimal totalIPC = 0;
                decimal totalICUI = 0;
                decimal totalIBUA = 0;

                vwDetalle.Columns["Valor"].Caption = "Valor Con IVA";

                // Reads the bound DataTable directly, so every row in the table is included,
                // whatever the view shows.
                dt = ((DataTable)grdDetalle.DataSource);

                for (int i = 0; i < dt.Rows.Count; i++) {
                    fila = dt.Rows[i];
                    if (fila == null) { break; }

                    // In tipo, false marks a product and true a service. A row without a type is
                    // classified through clsReferencias.EsProducto, and the result is stored so
                    // later passes skip that query.
                    if (fila["tipo"].ToString() == "") {
                        if (clsReferencias.EsProducto(fila["IdReferencia"].ToString())) {
                            gtieneproductos = true;
                            fila["tipo"] = false;
                        } else {
                            gtieneservicios = true;
                            fila["tipo"] = true;
                        }
                    } else {
                        if (!bool.Parse(fila["tipo"].ToString())) gtieneproductos = true;
                        else gtieneservicios = true;
                    }



                    // Empty cells are set to zero first, because every later step runs
                    // decimal.Parse on these columns and would throw on an empty string.
                    if (fila["Cantidad"].ToString() == "") fila["Cantidad"] = 0;
                    if (fila["Valor"].ToString() == "") fila["Valor"] = 0;
                    if (fila["ValorSinIVA"].ToString() == "") fila["ValorSinIVA"] = 0;
                    if (fila["IVA"].ToString() == "") fila["IVA"] = 0;
                    if (fila["ipc"].ToString() == "") fila["ipc"] = 0;
                    if (fila["ibua"].ToString() == "") fila["ibua"] = "0";
                    if (fila["icui"].ToString() == "") fila["icui"] = "0";
                    if (fila["Descuento"].ToString() == "") fila["Descuento"] = 0;
                    if (fila["descuentounitario"].ToString() == "") fila["descuentounitario"] = 0;
                    if (fila["precioventa1"].ToString() == "") fila["precioventa1"] = 0;
                    if (fila["ley"].ToString() == "") fila["ley"] = 0;
                    if (fila["peso"].ToString() == "") fila["peso"] = 0;
                    if (fila["desperdicio"].ToString() == "") fila["desperdicio"] = 0;

                    if (fila["CantidadTotal"].ToString() == "") CalcularCantidadTotal(fila);

                    totalconiva += decimal.Parse(fila["Valor"].ToString());

                    // Line base before discount: the tax-inclusive unit price is divided by 1 plus
                    // the IVA and ICUI rates, then multiplied by the quantity. Example: Valor 119,
                    // IVA 19, ICUI 0, Cantidad 2 gives 100 × 2 = 200.
                    valorSinIVA = valorSinIVA = decimal.Parse(fila["Valor"].ToString()) / ((decimal.Parse(fila["IVA"].ToString()) + decimal.Parse(fila["icui"].ToString())) / 100 + 1) * decimal.Parse(fila["Cantidad"].ToString());
                    // Despite its name, valorDescuento is the line amount after the discount.
                    // Continuing the example, with Descuento 10: 200 − 20 = 180.
                    valorDescuento = (-1) * valorSinIVA * decimal.Parse(fila["Descuento"].ToString()) / 100 + valorSinIVA;
                    totaldescuento += valorDescuento;
                    // totaldf collects only the discounted amount (20 in the example).
                    // totaldescuento collects the post-discount base (180).
                    totaldf += valorSinIVA - valorDescuento;
                    // IVA and ICUI are charged on the post-discount base: 180 × 0.19 = 34.2 of IVA
                    // in the example.
                    valorIVA = valorDescuento * (decimal.Parse(fila["IVA"].ToString()) / 100);
                    totaliva += valorIVA;
                    totalICUI += valorDescuento * (decimal.Parse(fila["icui"].ToString()) / 100);
                    // IPC and IBUA are charged per unit, as quantity times the row's value, not as
                    // percentages.
                    totalIBUA += decimal.Parse(fila["Cantidad"].ToString()) * decimal.Parse(fila["ibua"].ToString());
                    total += decimal.Parse(fila["Valor"].ToString()) * decimal.Parse(fila["Cantidad"].ToString());

                    if (fila["SubTotal"].ToString() == "") fila["SubTotal"] = "0";
                    fila["SubTotal"] = valorSinIVA;
                    subtotal += valorSinIVA;

                    // The value shown in txtTotalUnidad is the sum of each row's CantidadTotal.
                    totalValorDescuento += decimal.Parse(fila["CantidadTotal"].ToString());
                    
                    totalIPC += decimal.Parse(fila["Cantidad"].ToString()) * decimal.Parse(fila["ipc"].ToString());
                    
                    // Rewrites the stored net unit price from Valor so it stays in step with edits
                    // to the tax-inclusive price. It is rounded to gnumdecimales.
                    fila["ValorSinIVA"] = Math.Round(decimal.Parse(fila["Valor"].ToString()) / (1 + (decimal.Parse(fila["IVA"].ToString()) + decimal.Parse(fila["icui"].ToString())) / 100), gnumdecimales);

                    // Margin is measured on the sale price, to one decimal. Example: precioventa1
                    // 150 and ValorSinIVA 100 give (150 − 100) / 150 × 100 = 33.3. A sale price of
                    // 0 or less gives a margin of 0, which also avoids dividing by zero.
                    if (decimal.Parse(fila["precioventa1"].ToString()) > 0) fila["margen"] = Math.Round((decimal.Parse(fila["precioventa1"].ToString()) - decimal.Parse(fila["ValorSinIVA"].ToString())) / decimal.Parse(fila["precioventa1"].ToString()) * 100, 1);
                    else fila["margen"] = 0;
                }

                txtTotalAntesDescuento.EditValue = subtotal;
                txtTotalUnidad.EditValue = totalValorDescuento;
                txtTotalDescuento.EditValue = totaldf;
                txtValorIVA.EditValue = totaliva;
                txtTotalICUI.EditValue = totalICUI;
                txtTotalIBUA.EditValue = totalIBUA;
                // Provisional total: the post-discount base plus IVA. The withholding steps below
                // adjust this field, so they must run after it is set.
                txtTotalFactura.EditValue = totaldescuento + totaliva;

                filtralistadoretenciones(subtotal, totaldf);

                // ReteIVA is rounded to a whole amount, with halves going away from zero.
                txtTotalReteIVA.EditValue = Math.Round(CalcularReteIVA(), MidpointRounding.AwayFromZero);
                if (txtTotalReteIVA.EditValue == null) txtTotalReteIVA.EditValue = 0;
                if (txtTotalReteIVA.EditValue.ToString() == "") txtTotalReteIVA.EditValue = 0;

                // With editing enabled, ReteICA is the value stored on the saved purchase (column
                // valorindustriacomercio). Otherwise it is computed only when chkcalculareteica is
                // checked.
                if (bbEditar.Enabled) {
                    dt = clsComprasMercancia.Seleccionar(txtNumero.Text);
                    if (dt.Rows.Count > 0) txtTotalReteICA.EditValue = dt.Rows[0]["valorindustriacomercio"].ToString() != "" ? double.Parse(dt.Rows[0]["valorindustriacomercio"].ToString()) : 0;
                    else txtTotalReteICA.EditValue = 0;
                } else {
                    if (chkcalculareteica.Checked) {
                        CalcularReteICA(subtotal, totaldf);
                    } else txtTotalReteICA.EditValue = 0;
                }
                // ReteICA is rounded the same way as ReteIVA, to a whole amount with halves away
                // from zero.
                txtTotalReteICA.EditValue = Math.Round(decimal.Parse(txtTotalReteICA.EditValue.ToString()), MidpointRounding.AwayFromZero);

                txtTotalIPC.EditValue = totalIPC;

                // Final total: the value after the source withholding, plus freight, minus ReteIVA
                // and ReteICA, plus IPC, IBUA and ICUI. txttotalflete must hold a parseable
                // number, or this step throws and the method returns 0.
                txtTotalFactura.EditValue = decimal.Parse(txtTotalFactura.EditValue.ToString()) + decimal.Parse(txttotalflete.EditValue.ToString()) - decimal.Parse(txtTotalReteIVA.EditValue.ToString()) - decimal.Parse(txtTotalReteICA.EditValue.ToString()) + totalIPC + totalIBUA + totalICUI;

                return decimal.Parse(txtTotalFactura.EditValue.ToString());
            } catch (Exception ex) {
                frmErrores frm = new frmErrores(ex); frm.BringToFront(); frm.ShowDialog(this); frm.Dispose();
                return 0m;
            } finally {
                fila = null;
                dt.Dispose();
            }
        }

        /// <summary>
        /// Chooses the source withholding and writes it into txtTotalRetencion. parasubTotal is the
        /// pre-discount base and paravalorDescuento the discount amount, both from Totalizar.
        /// </summary>
        private void filtralistadoretenciones(decimal parasubTotal, decimal paravalorDescuento) {
            DataTable dtRetencion = new DataTable();
            DataTable infocompra = new DataTable();

            try {
                // While saving is disabled, the stored retefuente is used instead of a new
                // calculation. It is subtracted from the total, and the method returns early.
                if (!bbGuardar.Enabled) {
                    infocompra = clsComprasMercancia.Seleccionar(txtNumero.Text);
                    if (infocompra.Rows.Count > 0) txtTotalRetencion.EditValue = infocompra.Rows[0]["retefuente"].ToString() != "" ? decimal.Parse(infocompra.Rows[0]["retefuente"].ToString()) : decimal.Zero;
                    else txtTotalRetencion.EditValue = 0;
                    txtTotalFactura.EditValue = decimal.Parse(txtTotalFactura.EditValue.ToString()) - decimal.Parse(txtTotalRetencion.EditValue.ToString());
                    return;
                }
                // Self-withholding suppliers get no source withholding. Every field is cleared,
                // and the invoice total is left unchanged.
                if (gproveedor_autoretenedor) {
                    txtDescripcionRetencion.Text = "";
                    txtPorcentajeRetencion.EditValue = 0;
                    txtCodigoRetencion.Text = "";
                    txtTotalRetencion.EditValue = 0;
                    return;
                }
                // The candidate withholdings depend on whether the document holds products,
                // services or both, and on the supplier's company type.
                dtRetencion = clsImpuestos.SeleccionarImpuestosRetencion(gtieneproductos, gtieneservicios, gtipoEmpresaProveedor);

                vwRetencion.Columns["Codigo"].Visible = false;
                // The first candidate is filled in only when the automatic setting is "1" and the
                // user has not chosen a withholding by hand. Otherwise the description, percentage
                // and code the user chose are kept.
                if ((gcalcularetencionautomaticamente == "1") && (!gcambiaretencionmanual)) {
                    if (dtRetencion != null) {
                        if (dtRetencion.Rows.Count > 0) {
                            txtDescripcionRetencion.Text = dtRetencion.Rows[0]["Descripcion"].ToString();
                            txtPorcentajeRetencion.EditValue = dtRetencion.Rows[0]["Porcentaje"].ToString();
                            txtCodigoRetencion.Text = dtRetencion.Rows[0]["Codigo"].ToString();
                        } else {
                            txtDescripcionRetencion.Text = "";
                            txtPorcentajeRetencion.EditValue = 0;
                            txtCodigoRetencion.Text = "";
                        }
                    }
                    else {
                        txtDescripcionRetencion.Text = "";
                        txtPorcentajeRetencion.EditValue = 0;
                        txtCodigoRetencion.Text = "";
                    }
                }
                grdRetencion.DataSource = dtRetencion;

                // The amount is computed, and the invoice total reduced, only for suppliers
                // flagged for this tax. Otherwise txtTotalRetencion keeps its previous value.
                if (gaplica_impuesto_retefuente_Proveedor) {
                    decimal valorBase = clsImpuestos.SeleccionarBase(txtCodigoRetencion.Text);
                    decimal subTotal = decimal.Parse(txtTotalAntesDescuento.EditValue.ToString());
                    // Withholding applies only when the net base reaches the threshold stored for
                    // the code. Example: subtotal 1000, discount 100, threshold 500 and 2.5% give
                    // 900 × 0.025 = 22.5. A base of 400 would give 0.
                    if (subTotal - paravalorDescuento >= valorBase) {
                        txtTotalRetencion.EditValue = (parasubTotal - paravalorDescuento) * (decimal.Parse(txtPorcentajeRetencion.EditValue.ToString()) / 100);
                    } else {
                        txtTotalRetencion.EditValue = 0;
                    }
                    txtTotalFactura.EditValue = decimal.Parse(txtTotalFactura.EditValue.ToString()) - decimal.Parse(txtTotalRetencion.EditValue.ToString());
                }
            } catch (Exception ex) {
                frmErrores frm = new frmErrores(ex); frm.BringToFront(); frm.ShowDialog(this); frm.Dispose();
            } finally {
                if (dtRetencion != null) dtRetencion.Dispose();
                if (infocompra != null) infocompra.Dispose();
            }
        }
        /// <summary>
        /// Returns the IVA withholding without rounding, and Totalizar rounds it. Outside the
        /// saved-purchase path the amount is returned only when the supplier is flagged for ReteIVA
        /// and chkcalculareteiva is checked. In every other case it returns 0.
        /// </summary>
        private decimal CalcularReteIVA() {
            bool loaplicaiva = true;
            DataRow fila;
            decimal totalIv;
            totalIv = 0.0m;

            decimal valorSinIVA;
            decimal valorDescuento;
            decimal porcentajeIVA;
            decimal porcentajedescuento;
            decimal cantidad;
            valorDescuento = 0;
            DataTable infocompra = new DataTable();

            try {
                // For a purchase that cannot be saved, the stored reteiva is returned directly,
                // and the field is filled too.
                if (!bbGuardar.Enabled) {
                    infocompra = clsComprasMercancia.Seleccionar(txtNumero.Text);
                    if (infocompra.Rows.Count > 0) txtTotalReteIVA.EditValue = infocompra.Rows[0]["reteiva"].ToString() != "" ? decimal.Parse(infocompra.Rows[0]["reteiva"].ToString()) : decimal.Zero;
                    else txtTotalReteIVA.EditValue = 0;
                    return decimal.Parse(txtTotalReteIVA.EditValue.ToString());
                }
                if (gproveedor_autoretenedor) return 0;
                // Iterates through the grid view's rows by handle rather than the DataTable,
                // stopping at the first row handle without a DataRow.
                for (int i = 0; i < vwDetalle.RowCount; i++) {
                    fila = vwDetalle.GetDataRow(vwDetalle.GetRowHandle(i));
                    if (fila == null) { break; }

                    porcentajeIVA = fila["IVA"].ToString() != "" ? decimal.Parse(fila["IVA"].ToString()) : 0;
                    porcentajedescuento = fila["Descuento"].ToString() != "" ? decimal.Parse(fila["Descuento"].ToString()) : 0;
                    valorSinIVA = fila["ValorSinIVA"].ToString() != "" ? decimal.Parse(fila["ValorSinIVA"].ToString()) : 0;
                    cantidad = fila["Cantidad"].ToString() != "" ? decimal.Parse(fila["Cantidad"].ToString()) : 0;
                    // IVA is taken on the discounted net unit price times the quantity. Example:
                    // ValorSinIVA 100, Descuento 10, Cantidad 2 and IVA 19 give 2 × 90 × 0.19 =
                    // 34.2.
                    valorDescuento = valorSinIVA * (1 - porcentajedescuento / 100);
                    totalIv += cantidad * valorDescuento * (porcentajeIVA / 100);


                }
                // The summed IVA is multiplied by 0.15, parsed with the invariant culture so the
                // decimal point reads the same in every regional setting. In the example, 34.2 ×
                // 0.15 = 5.13.
                totalIv = totalIv * decimal.Parse("0.15", CultureInfo.InvariantCulture);
                bool loaplica = gaplica_impuesto_reteiva_Proveedor;
                if (!loaplica) return 0;
                else {
                    if (loaplica == loaplicaiva) {
                        // Inside this branch both flags are true, so the result depends only on
                        // the checkbox. Returning a value also colours the ReteIVA field red.
                        if (chkcalculareteiva.Checked) {
                            txtTotalReteIVA.ForeColor = Color.Red;
                            return totalIv;
                        }
                        return 0;
                    } else return totalIv;
                }

            } catch (Exception ex) {
                frmErrores frm = new frmErrores(ex); frm.BringToFront(); frm.ShowDialog(this); frm.Dispose();
                return 0;
            } finally { if (infocompra != null) infocompra.Dispose(); }
        }

        /// <summary>
        /// Writes the industry-and-commerce withholding into txtTotalReteICA rather than returning
        /// it. The base is the pre-discount subtotal minus the discount amount.
        /// </summary>
        private void CalcularReteICA(decimal parasubTotal, decimal paravalorDescuento) {
            DataTable infocompra = new DataTable();
            try {
                // In edit mode the stored reteica value from the saved purchase is used, and no
                // new calculation is made.
                if (bbEditar.Enabled) {
                    infocompra = clsComprasMercancia.Seleccionar(txtNumero.Text);
                    if (infocompra.Rows.Count > 0) txtTotalReteICA.EditValue = infocompra.Rows[0]["reteica"].ToString() != "" ? decimal.Parse(infocompra.Rows[0]["reteica"].ToString()) : decimal.Zero;
                    else txtTotalReteICA.EditValue = 0;
                } else {
                    if (gproveedor_autoretenedor) txtTotalReteICA.EditValue = 0;
                    else {
                        // A non-zero amount needs all of these: both supplier ReteICA flags set
                        // and chkcalculareteica checked. If any of them is missing, the field is
                        // 0.
                        if (gaplica_impuesto_reteica_Proveedor) {
                            if (gaplica_reteica_proveedor) {
                                if (chkcalculareteica.Checked) {
                                    // The supplier's location flag picks where the rate comes
                                    // from: the supplier's own rate, or the rate of the supplier's
                                    // municipality. Example: base 900 at rate 1 gives 9.
                                    if (gproveedor_esdebogota) {
                                        decimal porcentajeica = clsProveedores.SeleccionarImpIndustriaComercio(txtIdProveedor.Text);
                                        txtTotalReteICA.EditValue = (parasubTotal - paravalorDescuento) * (porcentajeica / 100);
                                    } else {
                                        decimal porcentajeica = clsProveedores.SeleccionarImpIndustriaComercioMunicipioProveedor(txtIdProveedor.Text);
                                        txtTotalReteICA.EditValue = (parasubTotal - paravalorDescuento) * (porcentajeica / 100);
                                    }
                                } else txtTotalReteICA.EditValue = 0;
                            } else txtTotalReteICA.EditValue = 0;
                        } else txtTotalReteICA.EditValue = 0;
                    }
                }
            } catch (Exception ex) {
                frmErrores frm = new frmErrores(ex); frm.BringToFront(); frm.ShowDialog(this); frm.Dispose();
            } finally { if (infocompra != null) infocompra.Dispose(); }
        }

    }
}
