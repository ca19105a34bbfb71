/*
 * Part of an invoicing form that loads the chosen client and its tax flags, then recomputes the
 * invoice totals and withholdings from the detail grid when lines, discounts, freight or retention
 * choices change. CargarCliente fills shared form fields (gtipoEmpresaCliente and the three
 * gAplicaImpuestoCliente flags) that Totalizar and its helpers read later. Totalizar walks the
 * detail rows and writes ValorSinIVA and SubTotal back into them. It fills the total boxes, then
 * calls filtralistadoretenciones, CalcularReteIVA and CalcularReteICA in that order, each feeding
 * or adjusting txtTotalFactura. While the invoice is not editable, the stored withholdings of the
 * saved invoice are read back instead of computed.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraPrinting;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraGrid.Columns;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System.Data.SqlClient;
using System.Data.Common;
using System.Media;

using DevExpress.XtraTab;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraLayout;


//Reglas del Negocio
using SELRAZO.ReglasNegocio;
using System.Media;
using DevExpress.Printing;
using System.Net.Mail;
using SELRAZO.Reportes;


using System.Security.Cryptography;
using Newtonsoft.Json;
using System.Net.Http;
using System.Web;



namespace SELRAZO.Formularios
{
    public partial class drarolorFacturacion : DevExpress.XtraBars.Ribbon.RibbonForm
    {
		/// <summary>
		/// Returns true when txtIdCliente names an active client, or one is created for it through
		/// the client form. Returns false when the user declines creation, the client is inactive,
		/// or an exception is shown.
		/// </summary>
		private bool CargarCliente()
		{
            DataTable dt = new DataTable();
            try
            {
                // Cleared first so a failed or declined load leaves no client type from the
                // previous client for the withholding list.
                gtipoEmpresaCliente = "";
                dt = clsClientes.Seleccionar(txtIdCliente.Text);
                // No row means the document is unknown, so the user either creates the client or
                // abandons the entry.
                if (dt.Rows.Count == 0)
                {
                    txtNombreCliente.Text = "";
                    if ((MessageBox.Show(string.Format("El documento {0} no existe, ¿desea crear el cliente?", txtIdCliente.Text.Trim()), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No))
                    {
                        // Declining clears the document and the quote and puts focus back, so the
                        // form holds no half-loaded client.
                        txtIdCliente.Text = "";
						txtIdCliente.Focus();
                        txtCotizacion.Text = "";

                        return false;
                    }
                    
                    // The new client form may return a different document, so the id is copied
                    // back and the load is repeated. The recursive call's result is returned.
                    drarolorMaestroClientes f = new drarolorMaestroClientes(txtIdCliente.Text);
                    f.StartPosition = FormStartPosition.CenterScreen;
                    f.gcrear_desde_documento = true;
                    f.ShowDialog();
                    txtIdCliente.Text = f.gdocumento;
                    f.Dispose();
                    return CargarCliente();
                }
                else
                {

                    // Estado holds a boolean as text. An empty or non-boolean value makes
                    // Convert.ToBoolean throw, which ends in the error form and a false result.
                    if (!Convert.ToBoolean(dt.Rows[0]["Estado"].ToString()))
                    {
                        MessageBox.Show(string.Format("El cliente {0} se encuentra inactivo!", dt.Rows[0]["Nombres"].ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        txtIdCliente.Focus();
                        txtIdCliente.SelectAll();
                        txtCotizacion.Text = "";
                        return false;
                    }

                    txtNombreCliente.Text = dt.Rows[0]["Nombres"].ToString();
                    // An empty txtNumero means a new invoice. Only then do the client's default
                    // seller and credit term overwrite the form; an invoice already loaded keeps
                    // its own.
                    if (txtNumero.Text == "")
                    {
                        if (dt.Rows[0]["vendedor"].ToString().Trim() != "")
                            cmbIdVendedor.SelectedValue = dt.Rows[0]["vendedor"].ToString();
                        dtmFechaVencimiento.DateTime = DateTime.Now;
                        // The due date is today plus the client's diascredito, with an empty value
                        // read as 0. So 30 gives today plus 30 days, and empty gives today.
                        dtmFechaVencimiento.DateTime = dtmFechaVencimiento.DateTime.AddDays(double.Parse(dt.Rows[0]["diascredito"].ToString() == "" ? "0" : dt.Rows[0]["diascredito"].ToString()));

                    }

                    // Retention controls change only while bbGuardar is enabled. For a
                    // self-withholding company (gAutoRetenedor) the retention picker and the
                    // ReteIVA box are disabled and the chosen retention is cleared. This matches
                    // the withholding helpers, which produce zero in that case.
                    if (bbGuardar.Enabled)
                    {
                        if (gAutoRetenedor)
                        {
                            dropDBRetencion.Enabled = false;
                            txtDescripcionRetencion.Text = "";
                            txtPorcentajeRetencion.EditValue = decimal.Parse("0");
                            txtCodigoRetencion.Text = "";
                            chkcalculareteiva.Enabled = false;
                        }
                        else
                        {
                            dropDBRetencion.Enabled = true;
                            chkcalculareteiva.Enabled = true;
                        }


                    }

                    //cargar parametros de tipo de persona
                    gtipoEmpresaCliente = clsClientes.SeleccionarTipoEmpresa(txtIdCliente.Text);
                    // Each flag tells whether that withholding applies between the company type
                    // gtipoEmpresa and the client's type. The helpers called from Totalizar give
                    // no withholding while their flag is false.
                    gAplicaImpuestoClienteRetefuente = clsImpuestos.AplicaImpuestoCliente(gtipoEmpresa, gtipoEmpresaCliente, "retefuente");
                    gAplicaImpuestoClienteReteiva = clsImpuestos.AplicaImpuestoCliente(gtipoEmpresa, gtipoEmpresaCliente, "reteiva");
                    gAplicaImpuestoClienteReteica = clsImpuestos.AplicaImpuestoCliente(gtipoEmpresa, gtipoEmpresaCliente, "reteica");
                    
                }
                // Focus moves to the seller. When the load started from a typed document succeeds,
                // txtIdCliente_KeyDown moves it back to the document box.
                cmbIdVendedor.Focus();
                txtCotizacion.Text = "";
                // The branch list is reloaded for this client and left with no selection, so a
                // branch of the previous client cannot stay chosen.
                cmbSede.DataSource = clsSucursales.SeleccionarActivos(txtIdCliente.Text);
                cmbSede.ValueMember = "Codigo";
                cmbSede.DisplayMember = "Descripcion";
                cmbSede.SelectedIndex = -1;
                return true;
            }
            catch (Exception Ex)
            {
                // Any exception, including a failed parse of diascredito or Estado, is shown in
                // the error form and counts as a failed load.
                frmErrores frm = new frmErrores(Ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
                return false;
            }
            finally
            {
                dt.Dispose();
            }

		}
		/// <summary>
		/// NoAction keeps the grid from showing its own message when a row fails validation.
		/// </summary>
		private void vwDetalle_InvalidRowException(object sender, DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventArgs e)
		{
			e.ExceptionMode = DevExpress.XtraEditors.Controls.ExceptionMode.NoAction;
		}
        /// <summary>
        /// Blocks editing of the reference or lot cell on lines whose reference is lot-managed.
        /// </summary>
        private void vwDetalle_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Lot rules apply only when the logged-in setup handles lots; otherwise the cells stay
            // editable as configured.
            if (drarolorLogin.ManejaLotes != "SI") return;
            
            try
            {
                // FieldName is lower-cased, so the case labels must be written in lower case.
                switch (vwDetalle.FocusedColumn.FieldName.ToLower())
                {
                    case "idreferencia":
                        GridView View1 = sender as GridView;
                        DataRow Fila = null;
                        // A negative handle is the new-item row or a group row, which has no data
                        // row to check.
                        if (View1.FocusedRowHandle < 0) return;
                        Fila = vwDetalle.GetDataRow(vwDetalle.FocusedRowHandle);
                        if (Fila == null) return;
                        
                         // Once a lot-managed reference is on the line, the reference cell can no
                         // longer be edited.
                         if (clsReferencias.ManejaLotes(Fila["IdReferencia"].ToString())) e.Cancel = true;
                       break;
                    case "lote":
                        GridView View = sender as GridView;
                        if (View.FocusedRowHandle < 0) return;

                        DataRow r = vwDetalle.GetDataRow(vwDetalle.FocusedRowHandle);
                        if (clsReferencias.ManejaLotes(r["IdReferencia"].ToString()))
                        {
                            // A lot-managed line with a non-empty remision keeps its lot. Lines
                            // without one, and references without lots, stay editable.
                            if (r["remision"].ToString() != "") e.Cancel = true;
                        }
                        break;
                }
            }
            catch (Exception Ex)
            {
                frmErrores frm = new frmErrores(Ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }
        /// <summary>
        /// Recomputes the total boxes from the detail lines and returns the final invoice total. It
        /// returns 0 after showing the error form.
        /// </summary>
        private decimal Totalizar()
        {
            DataRow dr;
            DataTable dtLista = new DataTable();
            DataTable dt = new DataTable();
            // Commits the value being edited in the focused row so it is counted below.
            vwDetalle.UpdateCurrentRow();
            try
            {

                decimal suma = 0m;
                decimal TotalCosto = 0;
                decimal TotalUtilidad = 0;
                decimal TotalGral = 0;
                decimal TotalIVA = 0;
                decimal ValorIVA = 0;
                decimal ValorNeto = 0;
                decimal ValorLineaIVA = 0;
                decimal ValorLineaImpoconsumo = 0;
                decimal impoconsumo = 0;
                decimal ibua = 0;
                decimal icui = 0;
                decimal ipc = 0;
                decimal suma1 = 0;
                decimal suma2 = 0;
                decimal cantidad = 0;

                // The product and service flags are rebuilt on each pass and choose the retention
                // list in filtralistadoretenciones.
                gtieneproductos = false;
                gtieneservicios = false;
                vwDetalle.Columns["Valor"].Caption = "Valor Con IVA";
                dtLista = (DataTable)grdDetalle.DataSource;

                for (int r = 0; r <= dtLista.Rows.Count - 1; r++)
                {
                    dr = dtLista.Rows[r];
                    if (dr == null) break;

                    // tipo false marks a product and true a service. An empty tipo is filled once
                    // from clsReferencias.EsProducto and stored in the row. The flags are set
                    // before the voided check, so voided lines still count toward them.
                    if (dr["tipo"].ToString() == "")
                    {
                        if (clsReferencias.EsProducto(dr["IdReferencia"].ToString()))
                        {
                            gtieneproductos = true;
                            dr["tipo"] = false;
                        }
                        else
                        {
                            gtieneservicios = true;
                            dr["tipo"] = true;
                        }
                    }
                    else
                    {
                        if (bool.Parse(dr["tipo"].ToString())) gtieneservicios = true; else gtieneproductos = true;
                    }
                    // An empty Anulado is stored as false. Voided lines add nothing to any total,
                    // and their ValorSinIVA and SubTotal are not rewritten.
                    if (dr["Anulado"].ToString() == "") dr["Anulado"] = false;
                    if (Convert.ToBoolean(dr["Anulado"])) continue;

                    if (dr["oculto"].ToString() == "") dr["oculto"] = false;
                    // Empty amounts become "0" so the decimal.Parse calls below do not throw.
                    // Cantidad and Descuento get no default and must hold numbers.
                    if (dr["Valor"].ToString() == "") dr["Valor"] = "0";
                    if (dr["costo"].ToString() == "") dr["costo"] = "0";
                    if (dr["IVA"].ToString() == "") dr["IVA"] = "0";
                    if (dr["impoconsumo"].ToString() == "") dr["impoconsumo"] = "0";
                    // A line carrying impoconsumo has its IVA forced to 0, so both taxes never
                    // apply to one line.
                    if (decimal.Parse(dr["impoconsumo"].ToString()) > 0) dr["IVA"] = decimal.Parse("0");

                    if (dr["ipc"].ToString() == "") dr["ipc"] = "0";
                    if (dr["ibua"].ToString() == "") dr["ibua"] = "0";
                    if (dr["icui"].ToString() == "") dr["icui"] = "0";

                    // suma adds each active line's unit Valor without its quantity; it is used
                    // only for txtDescuentoEnValor.
                    suma += decimal.Parse(dr["Valor"].ToString());
                    // Valor is a unit price with taxes included. The fixed per-unit ipc and ibua
                    // are taken off, the percentage taxes are divided out, and the result is
                    // multiplied by Cantidad. For example, Valor 119, IVA 19, no other taxes and
                    // Cantidad 2 give 119 / 1.19 × 2 = 200.
                    ValorIVA = ((decimal.Parse(dr["Valor"].ToString()) - decimal.Parse(dr["ipc"].ToString()) - decimal.Parse(dr["ibua"].ToString())) / ((decimal.Parse(dr["IVA"].ToString()) / 100) + (decimal.Parse(dr["impoconsumo"].ToString()) / 100) + (decimal.Parse(dr["icui"].ToString()) / 100) + 1)) * decimal.Parse(dr["Cantidad"].ToString());
                    // The line discount is a percentage of that pre-tax amount. 200 with Descuento
                    // 10 gives a net of 180, and the 20 taken off accumulates in TotalUtilidad.
                    ValorNeto = ((decimal)-1) * ValorIVA * decimal.Parse(dr["Descuento"].ToString()) / 100 + ValorIVA;
                    TotalGral += ValorNeto;
                    TotalUtilidad += ((ValorIVA) - ValorNeto);
                    // Percentage taxes are charged on the net after discount, so 180 at 19 % IVA
                    // adds 34.2. impoconsumo and icui follow the same rule.
                    ValorLineaIVA = ValorNeto * (((decimal.Parse(dr["IVA"].ToString()) / 100)));
                    TotalIVA += ValorLineaIVA;
                    ValorLineaImpoconsumo = ValorNeto * (((decimal.Parse(dr["impoconsumo"].ToString()) / 100)));
                    impoconsumo += ValorLineaImpoconsumo;
                    icui += (ValorNeto) * (((decimal.Parse(dr["icui"].ToString()) / 100)));

                    // ibua, like ipc, is a fixed amount per unit, so it is multiplied by Cantidad
                    // rather than applied as a rate.
                    ibua += decimal.Parse(dr["Cantidad"].ToString()) * decimal.Parse(dr["ibua"].ToString());

                    TotalCosto += decimal.Parse(dr["Valor"].ToString()) * decimal.Parse(dr["Cantidad"].ToString());

                    if (dr["SubTotal"].ToString() == "") dr["SubTotal"] = "0";
                    // ValorSinIVA is the pre-tax unit price rounded to gnumdecimales places, so
                    // 119 at 19 % stores 100. CalcularReteIVA reads this column, so it must be
                    // written before that call.
                    dr["ValorSinIVA"] = Math.Round((decimal.Parse(dr["Valor"].ToString()) - decimal.Parse(dr["ipc"].ToString()) - decimal.Parse(dr["ibua"].ToString())) / (1 + ((decimal.Parse(dr["IVA"].ToString()) / 100) + (decimal.Parse(dr["impoconsumo"].ToString()) / 100) + (decimal.Parse(dr["icui"].ToString()) / 100))), gnumdecimales);
                    ipc += decimal.Parse(dr["Cantidad"].ToString()) * decimal.Parse(dr["ipc"].ToString());

                    // SubTotal holds the line's pre-tax, pre-discount amount (200 in the example),
                    // and suma1 sums it for txtTotalAntesDescuento.
                    dr["SubTotal"] = ValorIVA;
                    suma1 += decimal.Parse(dr["SubTotal"].ToString());
                    cantidad += decimal.Parse(dr["Cantidad"].ToString());
                }
                // Math.Round with only a MidpointRounding rounds to whole units with halves away
                // from zero, so 34.2 becomes 34 and 34.5 becomes 35.
                suma1 = Math.Round(suma1, MidpointRounding.AwayFromZero);
                TotalGral = Math.Round(TotalGral, MidpointRounding.AwayFromZero);
                suma2 = Math.Round(suma2, MidpointRounding.AwayFromZero); //NO SE ESTA USANDO ESTA VARIABLE
                TotalUtilidad = Math.Round(TotalUtilidad, MidpointRounding.AwayFromZero);
                TotalIVA = Math.Round(TotalIVA, MidpointRounding.AwayFromZero);
                impoconsumo = Math.Round(impoconsumo, MidpointRounding.AwayFromZero);
                ibua = Math.Round(ibua, MidpointRounding.AwayFromZero);
                icui = Math.Round(icui, MidpointRounding.AwayFromZero);
                // This must be set before filtralistadoretenciones, which compares it with the
                // retention base.
                txtTotalAntesDescuento.EditValue = suma1;

                suma2 = TotalGral - suma2;
                txtTotalDescuento.EditValue = TotalUtilidad;

                // The header percentage drives only this displayed discount value; line totals use
                // each row's own Descuento.
                txtDescuentoEnValor.EditValue = Math.Round((suma * (decimal.Parse(txtPorcDescuento.EditValue.ToString()) / 100)), MidpointRounding.AwayFromZero);

                txtValorIVA.EditValue = TotalIVA;
                txtTotalImpoconsumo.EditValue = impoconsumo;
                txtTotalIPC.EditValue = Math.Round(ipc, MidpointRounding.AwayFromZero);
                txtTotalICUI.EditValue = icui;
                txtTotalIBUA.EditValue = ibua;
                // Gross total before withholdings: the net, plus IVA, minus txtCortesia, plus
                // txtFlete and the other taxes. The example gives 180 + 34 = 214.
                txtTotalFactura.EditValue = TotalGral + decimal.Parse(txtValorIVA.EditValue.ToString()) - decimal.Parse(txtCortesia.EditValue.ToString()) + decimal.Parse(txtFlete.EditValue.ToString()) + impoconsumo + ibua + icui;
                // It receives the rounded subtotal and discount and rewrites txtTotalFactura in
                // place, so it must run after the gross total and before the final sum.
                filtralistadoretenciones(suma1, TotalUtilidad);
                // A null or empty result becomes 0 so the final sum below can parse it.
                txtTotalReteIVA.EditValue = CalcularReteIVA();
                if (txtTotalReteIVA.EditValue == null) txtTotalReteIVA.EditValue = 0;
                if (txtTotalReteIVA.EditValue.ToString() == "") txtTotalReteIVA.EditValue = 0;
                // CalcularReteICA writes txtTotalReteICA itself rather than returning a value.
                CalcularReteICA(suma1, TotalUtilidad);
                if (txtTotalReteICA.EditValue == null) txtTotalReteICA.EditValue = 0;
                if (txtTotalReteICA.EditValue.ToString() == "") txtTotalReteICA.EditValue = 0;
                // Final total: the box after retefuente, minus ReteIVA and ReteICA, plus
                // txtTotalPropina and the rounded ipc, which the gross above left out. Continuing
                // the example, 4.5 of retefuente gives 209.5, rounded to 210. With the ReteIVA box
                // checked, 5.13 of ReteIVA then gives 204.87.
                txtTotalFactura.EditValue = decimal.Parse(txtTotalFactura.EditValue.ToString()) - decimal.Parse(txtTotalReteIVA.EditValue.ToString()) - decimal.Parse(txtTotalReteICA.EditValue.ToString()) + decimal.Parse(txtTotalPropina.EditValue.ToString()) + Math.Round(ipc, MidpointRounding.AwayFromZero);

                return decimal.Parse(txtTotalFactura.EditValue.ToString());
            }
            catch (Exception Ex)
            {
                frmErrores frm = new frmErrores(Ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
                return 0m;
            }
            finally
            {
                dr = null;
                dtLista.Dispose();
                dt.Dispose();
            }
        }
        /// <summary>
        /// Loads the withholding options for the product/service mix and the client type into
        /// grdRetencion. It sets the chosen retefuente in txtTotalRetencion and subtracts it from
        /// txtTotalFactura, which Totalizar must have filled first.
        /// </summary>
        private void filtralistadoretenciones(decimal parasubTotal, decimal paravalorDescuento)
        {
            DataTable dtr = new DataTable();
            DataTable dt = new DataTable();
            try
            {
                dtr = clsImpuestos.SeleccionarImpuestosRetencion(gtieneproductos, gtieneservicios, gtipoEmpresaCliente);
                grdRetencion.DataSource = dtr;
                // With bbGuardar disabled, the stored retefuente of the saved invoice is
                // subtracted instead of a computed one. A missing invoice or an empty value counts
                // as 0.
                if (!bbGuardar.Enabled)
                {

                    dt = clsFacturacion.Seleccionar(txtNumero.Text);
                    if (dt.Rows.Count > 0)
                        txtTotalRetencion.EditValue = (dt.Rows[0]["retefuente"].ToString() != "" ? decimal.Parse(dt.Rows[0]["retefuente"].ToString()) : 0m);
                    else
                        txtTotalRetencion.EditValue = 0;
                    txtTotalFactura.EditValue = decimal.Parse(txtTotalFactura.EditValue.ToString()) - decimal.Parse(txtTotalRetencion.EditValue.ToString());
                    // Math.Round with no mode rounds halves to even, unlike the away-from-zero
                    // rounding in Totalizar: 209.5 becomes 210 and 208.5 becomes 208.
                    txtTotalFactura.EditValue = Math.Round(decimal.Parse(txtTotalFactura.EditValue.ToString()));

                }
                else
                {
                    // A self-withholding company gets no retefuente. On this path the total is
                    // left unchanged and not rounded.
                    if (gAutoRetenedor)
                    {
                        txtDescripcionRetencion.Text = "";
                        txtPorcentajeRetencion.EditValue = 0;
                        txtCodigoRetencion.Text = "";
                        txtTotalRetencion.EditValue = 0;

                    }
                    else
                    {
                        vwRetencion.Columns["Codigo"].Visible = false;
                        // With automatic retention on ("1") and no manual choice, the first option
                        // of the list is taken, and an empty or null list clears the choice.
                        // Otherwise the previous choice, such as one picked in grdRetencion, is
                        // kept.
                        if (gcalcularetencionautomaticamente == "1" && !gcambiaretencionmanual)
                        {
                            if (dtr != null)
                            {
                                if (dtr.Rows.Count > 0)
                                {
                                    txtDescripcionRetencion.Text = dtr.Rows[0]["Descripcion"].ToString();
                                    txtPorcentajeRetencion.EditValue = dtr.Rows[0]["Porcentaje"].ToString();
                                    txtCodigoRetencion.Text = dtr.Rows[0]["Codigo"].ToString();
                                }
                                else
                                {
                                    txtDescripcionRetencion.Text = "";
                                    txtPorcentajeRetencion.EditValue = 0;
                                    txtCodigoRetencion.Text = "";

                                }
                            }
                            else
                            {
                                txtDescripcionRetencion.Text = "";
                                txtPorcentajeRetencion.EditValue = 0;
                                txtCodigoRetencion.Text = "";
                            }
                        }

                        // When retefuente does not apply to the client, txtTotalRetencion keeps
                        // its previous value and nothing is subtracted.
                        if (gAplicaImpuestoClienteRetefuente)
                        {
                            // The retention applies only when the total before discount, less the
                            // discount, reaches the base of the chosen code. With a subtotal of
                            // 200, a discount of 20 and 2.5 %, a net of 180 at or above the base
                            // gives 4.5; below the base it gives 0.
                            decimal baseimpuesto = clsImpuestos.SeleccionarBase(txtCodigoRetencion.Text);
                            decimal SubTotaldespuesIva = decimal.Parse(txtTotalAntesDescuento.EditValue.ToString());
                            if ((SubTotaldespuesIva - paravalorDescuento) >= baseimpuesto)
                                txtTotalRetencion.EditValue = ((parasubTotal - paravalorDescuento) * (decimal.Parse(txtPorcentajeRetencion.EditValue.ToString()) / 100));
                            else
                                txtTotalRetencion.EditValue = 0;
                            txtTotalFactura.EditValue = decimal.Parse(txtTotalFactura.EditValue.ToString()) - decimal.Parse(txtTotalRetencion.EditValue.ToString());
                        }
                        txtTotalFactura.EditValue = Math.Round(decimal.Parse(txtTotalFactura.EditValue.ToString()));
                    }

                }
            }
            catch (Exception Ex)
            {
                frmErrores frm = new frmErrores(Ex);
                frm.BringToFront();
                frm.ShowDialog();
                frm.Dispose();

            }
            finally
            {
                if (dtr != null) dtr.Dispose();
                if (dt != null) dt.Dispose();
            }

        }
        /// <summary>
        /// Returns the ReteIVA to show. In edit mode it does not write txtTotalReteIVA, because
        /// Totalizar assigns the result.
        /// </summary>
        private decimal CalcularReteIVA()
        {
            bool siretenedoriva = true;
            DataRow dr;
            decimal valorreteiva = 0;
            decimal base_reteiva = 0;
            decimal porcIVA = 0;
            decimal porcDES = 0;
            decimal sinIVA = 0;
            decimal cant = 0;
            DataTable dt = new DataTable();
            try
            {
                // For a saved invoice (bbGuardar disabled), the stored reteiva is written to the
                // box and also returned.
                if (!bbGuardar.Enabled)
                {
                    dt = clsFacturacion.Seleccionar(txtNumero.Text);
                    if (dt.Rows.Count > 0)
                        txtTotalReteIVA.EditValue = (dt.Rows[0]["reteiva"].ToString() != "" ? decimal.Parse(dt.Rows[0]["reteiva"].ToString()) : 0m);
                    else
                        txtTotalReteIVA.EditValue = 0;
                    return decimal.Parse(txtTotalReteIVA.EditValue.ToString());
                }
                else
                {
                    if (gAutoRetenedor) return 0;
                    // Reads rows from the grid's data table, so rows hidden by a grid filter
                    // are summed too, and voided lines are skipped here.
                    DataTable dtLista = (DataTable)grdDetalle.DataSource;
                    for (int r = 0; r < dtLista.Rows.Count; r++)
                    {
                        dr = dtLista.Rows[r];
                        if (dr == null) break;
                        if (dr["Anulado"].ToString() != "" && Convert.ToBoolean(dr["Anulado"])) continue;
                        // An empty IVA, Descuento, ValorSinIVA or Cantidad counts as 0, so a line
                        // without a quantity adds nothing.
                        porcIVA = dr["IVA"].ToString() != "" ? decimal.Parse(dr["IVA"].ToString()) : 0m;
                        porcDES = dr["Descuento"].ToString() != "" ? decimal.Parse(dr["Descuento"].ToString()) : 0m;
                        sinIVA = dr["ValorSinIVA"].ToString() != "" ? decimal.Parse(dr["ValorSinIVA"].ToString()) : 0m;
                        cant = dr["Cantidad"].ToString() != "" ? decimal.Parse(dr["Cantidad"].ToString()) : 0m;

                        // IVA is recomputed from the rounded ValorSinIVA after the line discount.
                        // 100 with 10 % off is 90, and two units at 19 % give 34.2 of IVA.
                        base_reteiva = sinIVA * (1 - porcDES / 100);
                        valorreteiva += cant * base_reteiva * (porcIVA / 100);
                    }
                    // The withholding is 15 % of that IVA, so 34.2 gives 5.13; it is not rounded
                    // here.
                    valorreteiva = valorreteiva * decimal.Parse("0.15");
                    // Gives 0 when ReteIVA does not apply to the client. When it applies, the
                    // amount is returned only while chkcalculareteiva is checked, and the box text
                    // is then turned red.
                    if (!gAplicaImpuestoClienteReteiva) return 0;

                    if (gAplicaImpuestoClienteReteiva == siretenedoriva)
                    {
                        if (chkcalculareteiva.Checked)
                        {
                            txtTotalReteIVA.ForeColor = System.Drawing.Color.Red;
                            return valorreteiva;
                        }
                        else
                            return 0;
                    }
                    else
                        return valorreteiva;
                }

            }
            catch (Exception Ex)
            {
                frmErrores frm = new frmErrores(Ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
                return 0;
            }
            finally
            {

                if (dt != null) dt.Dispose();
            }
        }
        /// <summary>
        /// Totalizar passes the rounded subtotal and discount, and the result goes straight into
        /// txtTotalReteICA.
        /// </summary>
        private void CalcularReteICA(decimal parasubTotal, decimal paravalorDescuento)
        {
            DataTable dt = new DataTable();
            try
            {
                // While bbEditar is enabled, the saved invoice's stored reteica is shown instead,
                // or 0 when it is missing or empty.
                if (bbEditar.Enabled)
                {
                    dt = clsFacturacion.Seleccionar(txtNumero.Text);
                    if (dt.Rows.Count > 0)
                        txtTotalReteICA.EditValue = (dt.Rows[0]["reteica"].ToString() != "" ? decimal.Parse(dt.Rows[0]["reteica"].ToString()) : 0m);
                    else
                        txtTotalReteICA.EditValue = 0;
                }
                else
                {
                    if (gAutoRetenedor)
                        txtTotalReteICA.EditValue = 0;
                    else
                    {
                        // The withholding needs the client flag, gAplicaReteIca and a checked
                        // chkcalculareteica; if any one is off, the result is 0.
                        if (gAplicaImpuestoClienteReteica)
                        {
                            if (gAplicaReteIca)
                            {
                                if (chkcalculareteica.Checked)
                                {
                                    // gimpindustriacomercio multiplies the net directly, so it
                                    // holds a fraction, not a percentage: 0.01 on a net of 180
                                    // gives 1.8. The result is not rounded here.
                                    txtTotalReteICA.EditValue = (parasubTotal - paravalorDescuento) * gimpindustriacomercio;
                                }
                                else
                                    txtTotalReteICA.EditValue = 0;
                            }
                            else
                                txtTotalReteICA.EditValue = 0;
                        }
                        else
                            txtTotalReteICA.EditValue = 0;
                    }
                }

            }
            catch (Exception Ex)
            {
                frmErrores frm = new frmErrores(Ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();

            }
            finally
            {

                if (dt != null) dt.Dispose();
            }
        }
        private void vwDetalle_InitNewRow(object sender, DevExpress.XtraGrid.Views.Grid.InitNewRowEventArgs e)
        {
            // New rows start on the reference column, so the item is entered first.
            vwDetalle.FocusedColumn = vwDetalle.Columns["IdReferencia"];
        }

        /// <summary>
        /// CalcularReteIVA reads this box, so toggling it recomputes all totals.
        /// </summary>
        private void chkcalculareteiva_CheckedChanged(object sender, EventArgs e)
        {
            Totalizar();
        }

        /// <summary>
        /// CalcularReteICA reads this box, so toggling it recomputes all totals.
        /// </summary>
        private void chkcalculareteica_CheckedChanged(object sender, EventArgs e)
        {
            Totalizar();
        }

        /// <summary>
        /// The freight enters the total. Changes made while the form builds or clears, before the
        /// lines are bound, wait for the next total.
        /// </summary>
        private void txtFlete_EditValueChanged(object sender, EventArgs e)
        {
            if (grdDetalle.DataSource == null) return;
            // An empty freight is stored as 0 because Totalizar parses txtFlete.
            if (txtFlete.Text.Trim() == "") txtFlete.EditValue = 0;
            Totalizar();
        }

        /// <summary>
        /// Totalizar turns the percentage into the discount value.
        /// </summary>
        private void txtPorcDescuento_Leave(object sender, EventArgs e)
        {
            // An empty box is stored as 0 because Totalizar parses it to fill txtDescuentoEnValor.
            if (txtPorcDescuento.Text.Trim() == "") txtPorcDescuento.EditValue = 0;
            Totalizar();
        }

        /// <summary>
        /// A discount typed as a value is kept as its share of the total before discount: 50 off
        /// 200 gives 25 %.
        /// </summary>
        private void txtDescuentoEnValor_Leave(object sender, EventArgs e)
        {
            if (txtDescuentoEnValor.Text.Trim() == "") txtDescuentoEnValor.EditValue = 0;
            decimal totalantesdescuento = decimal.Parse(txtTotalAntesDescuento.EditValue.ToString());
            // A zero total before discount would divide by zero, so the percentage is left as it
            // was and nothing is recomputed.
            if (totalantesdescuento == 0) return;
            txtPorcDescuento.EditValue = decimal.Parse(txtDescuentoEnValor.EditValue.ToString()) * 100 / totalantesdescuento;
            // Totalizar then refills txtDescuentoEnValor from the new percentage applied to the
            // sum of unit prices with tax. So for one line of Valor 119 × 2 at 19 %, a typed 50
            // gives 25 % and the box shows 30.
            Totalizar();
        }

        /// <summary>
        /// Copies the double-clicked option's description, percentage and code into the retention
        /// boxes, recomputes and closes the popup. The pick survives the recompute only when
        /// automatic retention is off or gcambiaretencionmanual is true; otherwise
        /// filtralistadoretenciones puts the list's first option back.
        /// </summary>
        private void grdRetencion_DoubleClick(object sender, EventArgs e)
        {
            DataRow dr = null;
            try
            {
                dr = vwRetencion.GetDataRow(vwRetencion.FocusedRowHandle);
                // With no focused data row, such as a double-click outside the rows, nothing
                // changes.
                if (dr == null) return;

                txtDescripcionRetencion.Text = dr["Descripcion"].ToString();
                txtPorcentajeRetencion.Text = dr["Porcentaje"].ToString();
                txtCodigoRetencion.Text = dr["Codigo"].ToString();
                Totalizar();
                popupGridRetencion.HidePopup();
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
                dr = null;
            }
        }
		/// <summary>
		/// Errors from SeleccionConsecutivo, such as a non-numeric value or a missing column,
		/// surface in the error form.
		/// </summary>
		private void cmbConsecutivo_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
            try
            {
                SeleccionConsecutivo();
            }
            catch (Exception Ex)
            {
                frmErrores frm = new frmErrores(Ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();

            }
		}
		/// <summary>
		/// Fixes the numbering sequence for the session and lists its invoices in the search grid.
		/// </summary>
		private void SeleccionConsecutivo()
		{
			// Without a valid selection, IdConsecutivo is cleared so later steps do not use a
			// previous sequence.
			if (cmbConsecutivo.SelectedValue == null)
			{
				System.Windows.Forms.MessageBox.Show("Debe seleccionar un consecutivo válido de la lista!", this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				IdConsecutivo = "";
				cmbConsecutivo.Focus();
			}
			else
			{
				BloqueaMenu(false);
				IdConsecutivo = cmbConsecutivo.SelectedValue.ToString();
				// The combo is locked once a sequence is chosen, so it cannot change under the
				// loaded search list.
				cmbConsecutivo.Enabled = false;
				grdbusqueda.Enabled = true;
				// IdConsecutivo must parse as an int. The result must contain Numero, Mes, Nit,
				// Cliente, Vendedor, IdBodega and Fecha for the formatting below.
				grdbusqueda.DataSource = clsFacturacion.SeleccionarFiltrado(int.Parse(IdConsecutivo));
				vwbusqueda.Columns["Numero"].Width = 110;
				vwbusqueda.Columns["Mes"].Width = 50;
                vwbusqueda.Columns["Nit"].Width = 110;
                vwbusqueda.Columns["Cliente"].Width = 180;
                vwbusqueda.Columns["Vendedor"].Width = 90;
                vwbusqueda.Columns["IdBodega"].Width = 70;

                vwbusqueda.Columns["Fecha"].DisplayFormat.FormatType = FormatType.DateTime;
                vwbusqueda.Columns["Fecha"].DisplayFormat.FormatString = "yyyy-MM-dd";

				// Alerts for the chosen sequence are shown through alertConsecutivo.
				SELRAZO.ReglasNegocio.General.NotificacionesConsecutivo(alertConsecutivo, IdConsecutivo);
			}
		}

        private void txtIdCliente_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			DataRow dr = null;

            try
            {
                Keys key = e.KeyData;
                // KeyData includes modifiers, so only a bare Enter acts; Shift+Enter does nothing.
                switch (key)
                {
                    case Keys.Return:
                        // An empty document opens the client search. Cancelling it clears the box
                        // and leaves no client loaded.
                        if (txtIdCliente.Text.Trim() == "")
                        {
                            drarolorBusqueda f = new drarolorBusqueda("clientes", "Facturación: Búsqueda de clientes");
                            f.ShowDialog();
                            dr = f.drRegistroSeleccionado;
                            f.Dispose();
                            if (dr == null)
                            {
                                txtIdCliente.Text = "";
                                txtIdCliente.Focus();
                                return;
                            }
                            txtIdCliente.Text = dr["IdCliente"].ToString();
                            // The result is not checked here; CargarCliente has already shown any
                            // message it needs.
                            CargarCliente();
                        }
                        else
                        {
                            // On success, focus returns to the document with its text selected,
                            // overriding the move to the seller inside CargarCliente.
                            if (CargarCliente())
                            {
                                txtIdCliente.Focus();
                                txtIdCliente.SelectAll();
                                txtCotizacion.Text = "";
                            }
                            else
                            {
                                // Keeps whatever document CargarCliente left in the box and clears
                                // only the name. That is empty after declining creation, or the
                                // typed document after an inactive client or an error.
                                string docum = txtIdCliente.Text;
                                txtNombreCliente.Text = "";
                                txtIdCliente.Text = docum;
                                txtCotizacion.Text = "";
                            }
                        }
                        break;
                }
            }
            catch (Exception Ex)
            {
                frmErrores frm = new frmErrores(Ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();

            }
            finally
            {
                dr = null;
            }
		}
	}
}
