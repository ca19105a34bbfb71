/*
 * Imports invoices from an Excel sheet, one invoice per distinct "numero", and deletes stored
 * invoices by consecutive and date range, by year, or deletes all tickets. For each invoice, the
 * import click handler copies that invoice's lines into their own table and calls Totalizar, which
 * checks every reference and writes the invoice totals into the shared Totales_ fields. The
 * handler then checks the cash plus card amounts against that total, builds the payment-method
 * table and passes everything to clsFacturacion.GuardarImportadas. It zeroes the Totales_ fields
 * before the next invoice. The delete handlers run SQL directly on the "globalConexion"
 * connection, or call clsFacturacion.EliminarFacturas once per invoice number.
 */
using DevExpress.Data;
using System;
using System.Linq;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;
using System.Data.SqlClient;
using System.Data;
using System.Configuration;


namespace SELRAZO.Formularios
{
    public partial class drarolorImportarFacturas : Form
    {
        /// <summary>
        /// Shared state between Totalizar and the import loop: Totalizar writes these for the
        /// invoice being processed, the loop reads them in the payment check and the save call,
        /// then sets them back to zero.
        /// </summary>
        decimal Totales_PorcentajePropina = 0, Totales_TotalPropina = 0, Totales_TotalFactura = 0, Totales_TotalUnidades = 0, Totales_TotalAntesDescuento = 0,
            Totales_TotalDescuento = 0, Totales_ValorIVA = 0, Totales_TotalImpoconsumo = 0;

        public drarolorImportarFacturas()
        {
            InitializeComponent();
        }

        private void btnSalir_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnImportarFacturas_Click(object sender, EventArgs e)
        {
            // The DataTables are created before the try so the finally block can dispose them even
            // when the dialog is cancelled or reading fails.
            OpenFileDialog dlg = new OpenFileDialog();
            DataTable dtInfo = new DataTable();
            DataTable dtInfoClientes = new DataTable();
            DataTable dtInfoDetalle = new DataTable();
            DataTable dtFormasPagos = new DataTable();
            DataTable dFormasPago = new DataTable();
            try
            {
                dlg.Filter = "Excel Worksheets|*.xls;*.xlsx";
                if (dlg.ShowDialog() == DialogResult.Cancel) return;
                bbprogreso.EditValue = 10;
                bbprogreso.Visible = true;
                lblDocumento.Visible = true;
                lblDocumento.Text = "Cargando facturas desde el excel...";
                panel1.Refresh();
                // The progress values 10, 60 and 80 are fixed steps for the load phase, not
                // measured progress.
                dtInfo = General.leerExcel(dlg.FileName);
                bbprogreso.EditValue = 60;
                panel1.Refresh();
                // This empty check also keeps CopyToDataTable below from running on an empty
                // sequence, which would throw.
                if (dtInfo.Rows.Count == 0)
                {
                    MessageBox.Show(string.Format("No se encontró facturas para subir, por favor verifique!"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                //Agrupar por numero
                dtInfoClientes = dtInfo
                    .AsEnumerable()
                    .GroupBy(row => new { numero = row.Field<string>("numero") })
                    .Select(g => g.First())
                    .CopyToDataTable();
                // Sorting the DefaultView only orders the view; the loop below indexes Rows
                // directly, so invoices are processed in the order each number first appears in
                // the sheet.
                dtInfoClientes.DefaultView.Sort = "numero ASC";

                bbprogreso.EditValue = 80;
                panel1.Refresh();

                decimal ptotalefectivo, ptotaltarjeta;
                ptotalefectivo = 0;
                ptotaltarjeta = 0;
                bool existe;
                string caja, cajero;
                caja = "";
                cajero = "";
                // Each pass handles one invoice number. A validation failure returns from the
                // whole import, and invoices saved in earlier passes stay saved.
                for (int i = 0; i < dtInfoClientes.Rows.Count; i++)
                {
                    ptotalefectivo = 0;
                    ptotaltarjeta = 0;
                    // Apostrophes in the number are doubled so the filter expression still parses;
                    // a number such as A'7 becomes numero='A''7'. The resulting table holds every
                    // sheet row of this invoice.
                    dtInfoDetalle = dtInfo.Select($"numero='{dtInfoClientes.Rows[i]["numero"].ToString().Replace("'", "''")}'").CopyToDataTable();

                    // These columns are added empty and Totalizar fills defaults into several of
                    // them. If the sheet already has a column with one of these names, Columns.Add
                    // throws and the import stops; only "costo" is guarded against that.
                    dtInfoDetalle.Columns.Add("oculto", typeof(bool));
                    dtInfoDetalle.Columns.Add("id", typeof(string));
                    dtInfoDetalle.Columns.Add("descuento", typeof(decimal));
                    dtInfoDetalle.Columns.Add("anulado", typeof(bool));
                    dtInfoDetalle.Columns.Add("imprimir", typeof(bool));
                    dtInfoDetalle.Columns.Add("estado", typeof(string));
                    dtInfoDetalle.Columns.Add("tipo", typeof(bool));
                    dtInfoDetalle.Columns.Add("idregistro", typeof(string));
                    dtInfoDetalle.Columns.Add("fechaenviocomanda", typeof(DateTime));                    
                    dtInfoDetalle.Columns.Add("comandaenviada", typeof(bool));
                    dtInfoDetalle.Columns.Add("descripunidad", typeof(string));

                    if (!dtInfoDetalle.Columns.Contains("costo"))
                        dtInfoDetalle.Columns.Add("costo", typeof(decimal));


                    // A false result means Totalizar already showed its message (missing reference
                    // or exception), so the import stops here.
                    if (!Totalizar(dtInfoClientes.Rows[i]["numero"].ToString(), i + 1, dtInfoClientes.Rows.Count, dtInfoDetalle) == true) return;
                    
                    lblDocumento.Text = "Guardando factura: " + dtInfoClientes.Rows[i]["numero"].ToString();
                    panel1.Refresh();

                    // Cash and card amounts are summed over all lines of the invoice, so a payment
                    // split across lines adds up; "efectivo" and "tarjeta" must hold parseable
                    // numbers on every line or decimal.Parse throws. The same pass clears the
                    // seller on each line and turns an empty cost into 0.
                    for (int v = 0; v < dtInfoDetalle.Rows.Count; v++)
                    {
                        ptotalefectivo = ptotalefectivo + decimal.Parse(dtInfoDetalle.Rows[v]["efectivo"].ToString());
                        ptotaltarjeta = ptotaltarjeta + decimal.Parse(dtInfoDetalle.Rows[v]["tarjeta"].ToString());
                        dtInfoDetalle.Rows[v]["idvendedor"] = ""; 
                        if(dtInfoDetalle.Rows[v]["costo"].ToString() == "")
                            dtInfoDetalle.Rows[v]["costo"] = "0"; 
                    }
                    // The comparison is exact on decimals, against the total that Totalizar built
                    // from rounded parts. For example, lines totalling 214 need efectivo plus
                    // tarjeta to be exactly 214 across the lines.
                    if (this.Totales_TotalFactura != (ptotaltarjeta + ptotalefectivo))
                    {
                        MessageBox.Show(string.Format("El total de la factura {0} no coincide con el total de medios pagos, por favor verifique!", dtInfoClientes.Rows[i]["numero"].ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;

                    }


                    // The payment-method list is fetched again for every invoice, so the Valor
                    // values written into it below apply only to the current invoice.
                    dFormasPago = clsFormasPago.SeleccionarFormasPagoFactura("", "F");
                    // The row with code "10" receives the cash sum and the row with code "0601"
                    // receives the card sum; if either code is absent, that amount is not placed
                    // in any row.
                    DataRow[] drPagoEfectivo = dFormasPago.Select($"codigo='{"10"}'");
                    if (dFormasPago.Rows.Count > 0)
                    {
                        if (drPagoEfectivo.Length != 0)
                        {
                            drPagoEfectivo[0]["Valor"] = ptotalefectivo;
                        }
                    }
                    DataRow[] drTarjeta = dFormasPago.Select($"codigo='{"0601"}'");
                    if (dFormasPago.Rows.Count > 0)
                    {
                        if (drTarjeta.Length != 0)
                        {
                            drTarjeta[0]["Valor"] = ptotaltarjeta;
                        }
                    }


                    // Clone copies only the schema, so dtFormasPagos starts empty for this invoice
                    // and gets one imported row per payment method.
                    dtFormasPagos.Reset();
                    dtFormasPagos = dFormasPago.Clone();
                    for (int v = 0; v < dFormasPago.Rows.Count; v++)
                    {
                        DataRow dr = dFormasPago.Rows[v];
                        // Empty values become 0, any ID is cleared and Devuelta is set to 0 before
                        // the row is imported.
                        if (dr["Valor"] == null) dr["Valor"] = 0;
                        if (dr["Valor"].ToString() == "") dr["Valor"] = 0;
                        if (dr["ID"].ToString().Length > 0) dr["ID"] = "";
                        dr["Devuelta"] = 0;
                        dtFormasPagos.ImportRow(dr);

                    }

                    // The cash row with code "10" is added only when the copied table has more
                    // than one row and none of them has that code. With zero or one row nothing is
                    // added.
                    if (dtFormasPagos.Rows.Count > 1)
                    {
                        existe = false;

                        for (int k = 0; k < dtFormasPagos.Rows.Count; k++)
                        {
                            if (dtFormasPagos.Rows[k]["Codigo"].ToString() == "10")
                                existe = true;
                        }

                        if (!existe)
                        {

                            DataRow drp = dtFormasPagos.NewRow();
                            drp["Codigo"] = "10";
                            drp["Descripcion"] = "EFECTIVO";
                            drp["Valor"] = "0";
                            drp["Devuelta"] = "0";
                            dtFormasPagos.Rows.Add(drp);

                        }


                    }




                    // An empty idcaja defaults to cash register "001".
                    caja = dtInfoClientes.Rows[i]["idcaja"].ToString() == "" ? "001" : dtInfoClientes.Rows[i]["idcaja"].ToString();
                    // "fecha" is read as an Excel serial number and converted with
                    // DateTime.FromOADate; the fractional part is the time of day, so .5 means
                    // noon. A text date in that cell makes double.Parse throw.
                    cajero = clsCajas.ConsultarNumeroCajaApertura(DateTime.FromOADate(double.Parse(dtInfoClientes.Rows[i]["fecha"].ToString())), caja);




                    // The header values come from the first sheet row of this invoice. The same
                    // converted sheet date is passed for all three date arguments, and the user
                    // tag is "IMPORTADAS:" followed by the logged-in user's id.
                    clsFacturacion.GuardarImportadas(dtInfoClientes.Rows[i]["idconsecutivo"].ToString(),
                        dtInfoClientes.Rows[i]["numero"].ToString(),
                        cajero,
                        "",
                        false,
                        dtInfoClientes.Rows[i]["idbodega"].ToString(),
                        "",
                        dtInfoClientes.Rows[i]["nit"].ToString(),
                        dtInfoClientes.Rows[i]["idvendedor"].ToString(),
                        decimal.Parse("0"),
                        decimal.Parse("0"),
                        "IMPORTADAS:" + drarolorLogin.IdUsuario,
                        caja,
                        dtInfoDetalle,
                        DateTime.FromOADate(double.Parse(dtInfoClientes.Rows[i]["fecha"].ToString())),
                        DateTime.FromOADate(double.Parse(dtInfoClientes.Rows[i]["fecha"].ToString())),
                        DateTime.FromOADate(double.Parse(dtInfoClientes.Rows[i]["fecha"].ToString())),
                        dtFormasPagos,
                        dtInfoClientes.Rows[i]["mesa"].ToString(),
                        decimal.Parse("0"),
                        false,
                        "",
                        decimal.Parse("0"),
                        dtInfoClientes.Rows[i]["idusuario"].ToString(),
                        "",
                        decimal.Parse("0"),
                        false,
                        this.Totales_TotalUnidades, this.Totales_TotalAntesDescuento,
                        this.Totales_TotalDescuento, this.Totales_ValorIVA, this.Totales_TotalImpoconsumo,
                        this.Totales_TotalFactura, decimal.Parse("0"),
                        "", decimal.Parse("0"), decimal.Parse("0"), decimal.Parse("0"), decimal.Parse("0"), "",
                        "",
                        false, false,
                        0, this.Totales_TotalPropina);

                    // The totals are zeroed after each save so no value from this invoice is left
                    // in the fields when the next one is processed.
                    Totales_PorcentajePropina = 0;
                    Totales_TotalPropina = 0;
                    Totales_TotalFactura = 0;
                    Totales_TotalUnidades = 0;
                    Totales_TotalAntesDescuento = 0;
                    Totales_TotalDescuento = 0;
                    Totales_ValorIVA = 0;
                    Totales_TotalImpoconsumo = 0;
                    // Reset drops rows and columns; the variable is assigned a fresh copy at the
                    // start of the next pass anyway.
                    dtInfoDetalle.Reset();
                }
                
            }
            catch (Exception ex)
            {
                // Any exception, including parse errors in the sheet, ends the import and is shown
                // modally in frmErrores.
                frmErrores f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }
            finally
            {
                // Runs on every exit path, including a cancelled dialog and the early returns, so
                // the progress bar and labels are always hidden and cleared.
                dtInfoClientes.Dispose();
                dtInfoDetalle.Dispose();
                bbprogreso.EditValue = 0;
                bbprogreso.Visible = false;
                lblDocumento.Visible = false;
                lblCantidad.Visible = false;
                lblDocumento.Text = "";
                lblCantidad.Text = "";

            }
        }
        /// <summary>
        /// Computes the totals of one invoice from its detail rows and stores them in the Totales_
        /// fields; numero, siguiente and cantidad are used only for the progress labels, e.g. "3 de
        /// 10". Returns false after showing a message when a reference is unknown or any step
        /// throws, and true otherwise.
        /// </summary>
        private bool Totalizar(string numero, int siguiente, int cantidad, DataTable dtInfoDetalle)
        {
            DataRow drRowInfo;
            DataTable dtImpoconsumo = new DataTable();
            DataTable dtResolucion = new DataTable();
            try
            {
                bbprogreso.Visible = true;
                lblDocumento.Visible = true;
                lblCantidad.Visible = true;
                bbprogreso.EditValue = 10;
                lblDocumento.Text = "Totalizando factura: " + numero;
                lblCantidad.Text = siguiente + " de  " + cantidad;
                panel1.Refresh();
                bbprogreso.EditValue = 20;
                panel1.Refresh();

                decimal pTotal, pValorDescuento, pSubTotalDetalle, pValorIva, pValorImpuesto, pVrSubTotal, pTotalExcluidoDescuentoGlobal, pTotalAntesDescuento;
                pTotal = 0;
                pValorDescuento = 0;
                pSubTotalDetalle = 0;
                pValorIva = 0;
                pValorImpuesto = 0;
                pVrSubTotal = 0;
                pTotalExcluidoDescuentoGlobal = 0;
                pTotalAntesDescuento = 0;
                decimal pTotalIva = 0, pTotalImpuesto = 0, pTotalUnidades = 0;
                for (int r = 0; r < dtInfoDetalle.Rows.Count; r++)
                {
                    drRowInfo = dtInfoDetalle.Rows[r];
                    // A null row stops the loop; the totals then cover only the rows already read.
                    if (drRowInfo == null)
                    {
                        break;
                    }

                    // One unknown reference rejects the whole invoice, and the caller then ends
                    // the import.
                    if(!clsReferencias.ExisteReferencia(drRowInfo["IdReferencia"].ToString()))
                    {
                        MessageBox.Show(string.Format("La referencia {0} no existe, por favor verifique!", drRowInfo["IdReferencia"].ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }
                    // Empty cells get defaults so the parses below and the later save see values.
                    // Cantidad has no default, so an empty quantity throws and is reported by the
                    // catch.
                    if (drRowInfo["oculto"].ToString() == "") drRowInfo["oculto"] = false;
                    if (drRowInfo["Valor"].ToString() == "") drRowInfo["Valor"] = "0";
                    if (drRowInfo["IVA"].ToString() == "") drRowInfo["IVA"] = "0";
                    if (drRowInfo["impoconsumo"].ToString() == "") drRowInfo["impoconsumo"] = "0";
                    if (drRowInfo["imprimir"].ToString() == "") drRowInfo["imprimir"] = false;
                    if (drRowInfo["comandaenviada"].ToString() == "") drRowInfo["comandaenviada"] = false;
                    if (drRowInfo["estado"].ToString() == "") drRowInfo["estado"] = "0";
                    if (drRowInfo["descuento"].ToString() == "") drRowInfo["descuento"] = "0";

                    pTotal += decimal.Parse(drRowInfo["Valor"].ToString());
                    // Valor is treated as a unit price that already includes IVA and impoconsumo;
                    // dividing by (1 + rates) removes the taxes before multiplying by the
                    // quantity. Example: Valor 119, IVA 19, impoconsumo 0, Cantidad 2 gives 119 /
                    // 1.19 * 2 = 200.
                    pSubTotalDetalle = decimal.Parse(drRowInfo["Valor"].ToString()) /
                                        ((decimal.Parse(drRowInfo["IVA"].ToString()) / 100) +
                                        (decimal.Parse(drRowInfo["impoconsumo"].ToString()) / 100) + 1) *
                                        decimal.Parse(drRowInfo["Cantidad"].ToString());
                    // Despite its name, this holds the line amount after discount, not the
                    // discount. With the 200 from the example and Descuento 10, it is 200 - 20 =
                    // 180, and pVrSubTotal gains 200 - 180 = 20, the actual discount.
                    pValorDescuento = -1 * pSubTotalDetalle * decimal.Parse(drRowInfo["Descuento"].ToString()) / 100 + pSubTotalDetalle;
                    pTotalExcluidoDescuentoGlobal += pValorDescuento;
                    pVrSubTotal += pSubTotalDetalle - pValorDescuento;
                    // Taxes are charged on the discounted amount: 180 * 19 / 100 = 34.2 IVA in the
                    // example.
                    pValorIva = (pValorDescuento * (decimal.Parse(drRowInfo["IVA"].ToString()) / 100));
                    pTotalIva += pValorIva;
                    pValorImpuesto = (pValorDescuento * (decimal.Parse(drRowInfo["impoconsumo"].ToString()) / 100));
                    pTotalImpuesto += pValorImpuesto;
                    pTotalAntesDescuento += pSubTotalDetalle;
                    pTotalUnidades += decimal.Parse(drRowInfo["Cantidad"].ToString());

                }


                bbprogreso.EditValue = 40;
                panel1.Refresh();

                // Rounding happens only on the sums, not per line. AwayFromZero rounds a 34.5 up
                // to 35, where the default banker's rounding would give 34.
                pTotalAntesDescuento = Math.Round(pTotalAntesDescuento, MidpointRounding.AwayFromZero);
                pTotalExcluidoDescuentoGlobal = Math.Round(pTotalExcluidoDescuentoGlobal, MidpointRounding.AwayFromZero);
                pVrSubTotal = Math.Round(pVrSubTotal, MidpointRounding.AwayFromZero);
                pTotalIva = Math.Round(pTotalIva, MidpointRounding.AwayFromZero);
                pTotalImpuesto = Math.Round(pTotalImpuesto, MidpointRounding.AwayFromZero);

                this.Totales_TotalUnidades = pTotalUnidades;
                this.Totales_TotalAntesDescuento = pTotalAntesDescuento;
                // Totales_TotalDescuento gets pVrSubTotal, the summed discount amount.
                this.Totales_TotalDescuento = pVrSubTotal;
                this.Totales_ValorIVA = pTotalIva;
                this.Totales_TotalImpoconsumo = pTotalImpuesto;
                // The tip is always zero here, so Totales_TotalPropina is stored as 0 and adds
                // nothing to the total.
                decimal ptotalpropina = 0;
                this.Totales_TotalPropina = ptotalpropina;



                bbprogreso.EditValue = 60;
                panel1.Refresh();
                // Total = discounted amount + IVA + impoconsumo + tip. The example line gives 180
                // + 34 + 0 + 0 = 214, which the caller compares with the cash plus card amounts.
                Totales_TotalFactura = pTotalExcluidoDescuentoGlobal + this.Totales_ValorIVA + pTotalImpuesto + ptotalpropina;

                bbprogreso.EditValue = 80;
                panel1.Refresh();

               bbprogreso.EditValue = 100;
                panel1.Refresh();


                return true;
            }
            catch (Exception ex)
            {
                // Errors here are shown as a plain message instead of frmErrores, and the false
                // result stops the caller's loop.
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            finally
            {
                // Hides the progress controls after every call, so each invoice starts its own 10
                // to 100 progress cycle.
                bbprogreso.EditValue = 0;
                bbprogreso.Visible = false;
                lblDocumento.Visible = false;
                lblCantidad.Visible = false;
                lblDocumento.Text = "";
                lblCantidad.Text = "";
                drRowInfo = null;

                dtResolucion.Dispose();
                dtImpoconsumo.Dispose();
            }

        }

        /// <summary>
        /// Deletes every invoice of the selected consecutive whose Fecha falls in the chosen range,
        /// one number at a time, through clsFacturacion.EliminarFacturas.
        /// </summary>
        private void btnEliminarFacturas_Click(object sender, EventArgs e)
        {
            SqlConnection cnn = new SqlConnection();
            SqlDataAdapter dtd = new SqlDataAdapter();
            DataTable dtInfo = new DataTable();
            try
            {
                 // Both checks are needed: Load sets SelectedIndex to -1, and SelectedValue can
                 // still be null when the bound row lacks a value.
                 if (cmbConsecutivo.SelectedIndex == -1)
                {
                    MessageBox.Show(string.Format("Debe seleccionar un consecutivo para poder continuar!"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
               if (cmbConsecutivo.SelectedValue == null)
                {
                    MessageBox.Show(string.Format("Debe seleccionar un consecutivo para poder continuar!"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (MessageBox.Show(string.Format("¿Esta seguro de eliminar la facturas que estan en el rango de fecha seleccionada?"), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
                // The connection is used only to look up the invoice numbers; the deletions go
                // through clsFacturacion.
                cnn.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                cnn.Open();
                dtd.SelectCommand = new SqlCommand();
                dtd.SelectCommand.Connection = cnn;
                bbprogreso.EditValue = 10;
                bbprogreso.Visible = true;
                lblDocumento.Visible = true;
                lblDocumento.Text = "Consultando facturas...";
                lblCantidad.Text = "";
                panel1.Refresh();
                // BETWEEN includes both ends, and the editors carry minutes (yyyy-MM-dd HH:mm
                // mask), so an invoice stamped exactly at the end minute is included. With both
                // pickers left at the values set in Load, the range is a single instant.
                dtd.SelectCommand.CommandText = string.Format(@"select EN.Numero   
                                                                            FROM Facturas1 EN 
                                                                            WHERE IdConsecutivo=@idconsecutivo AND  (EN.Fecha between  @inicio and  @fin)");
                dtd.SelectCommand.Parameters.AddWithValue("idconsecutivo", cmbConsecutivo.SelectedValue.ToString());
                dtd.SelectCommand.Parameters.Add("@inicio", System.Data.SqlDbType.DateTime).Value = dtmFechaInicio.DateTime;
                dtd.SelectCommand.Parameters.Add("@fin", System.Data.SqlDbType.DateTime).Value = dtmFechaFin.DateTime;
                dtd.Fill(dtInfo);
                // The parameters are cleared after filling so the command could be reused without
                // duplicate parameter names.
                dtd.SelectCommand.Parameters.Clear();                
                bbprogreso.EditValue = 30;
                panel1.Refresh();
                if (dtInfo.Rows.Count == 0)
                {
                    MessageBox.Show(string.Format("No se encontró facturas en el rango seleccionado "), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                lblCantidad.Visible = true;
                bbprogreso.EditValue = 40;
                for (int i = 0; i < dtInfo.Rows.Count; i++)
                {
                    lblDocumento.Text = "Eliminando factura: " + dtInfo.Rows[i]["Numero"].ToString();
                    lblCantidad.Text = (i + 1) + " de  " + dtInfo.Rows.Count;
                    panel1.Refresh();
                    // Each invoice is deleted by number alone; the consecutive and date filter
                    // applies only to the lookup above.
                    clsFacturacion.EliminarFacturas(dtInfo.Rows[i]["Numero"].ToString());
                }
                bbprogreso.EditValue = 100;
                MessageBox.Show(string.Format("Facturas eliminadas exitosamente."), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            catch (Exception ex)
            {
                frmErrores f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }
            finally
            {
                // Close and Dispose also run when Open was never reached, for example on an early
                // return for a missing selection.
                dtd.Dispose();
                cnn.Close();
                cnn.Dispose();
                dtInfo.Dispose();
                bbprogreso.EditValue = 0;
                bbprogreso.Visible = false;
                lblDocumento.Visible = false;
                lblCantidad.Visible = false;
                lblDocumento.Text = "";
                lblCantidad.Text = "";
            }
        }

        private void drarolorImportarFacturas_Load(object sender, EventArgs e)
        {
            // Both dates start at the current moment, so the delete range is empty until the user
            // widens it.
            dtmFechaFin.DateTime = DateTime.Now;
            dtmFechaInicio.DateTime = DateTime.Now;
            cmbConsecutivo.DataSource = clsConsecutivos.SeleccionarConsecutivosFormularioTodos("F");
            cmbConsecutivo.ValueMember = "IdConsecutivo";
            cmbConsecutivo.DisplayMember = "Consecutivo";
            // No consecutive is preselected, which forces an explicit choice before
            // btnEliminarFacturas will run.
            cmbConsecutivo.SelectedIndex = -1;
        }

        private void btnReemplazarFacturas_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the replacement form without a parent or modal wait, so this form stays
                // usable while it is open.
                drarolorReemplazarFacturas f = new drarolorReemplazarFacturas();
                f.BringToFront();
                f.StartPosition = FormStartPosition.CenterScreen;
                f.Show();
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
        /// Deletes all invoices and tickets whose year matches txtAño, across their related tables,
        /// in two batches on one connection.
        /// </summary>
        private void btnEliminarPorAño_Click(object sender, EventArgs e)
        {
            SqlConnection cnn = new SqlConnection();
            SqlDataAdapter dtd = new SqlDataAdapter();
            try
            {
                // Only emptiness is checked; the editor's MaxLength of 4 limits the input length,
                // and text that matches no year deletes nothing.
                if(string.IsNullOrWhiteSpace(txtAño.Text))
                {
                    MessageBox.Show(string.Format("Debe ingresar el año para poder continuar!"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (MessageBox.Show(string.Format("¿Está seguro de eliminar la facturas que estan en el año ingresado ?"), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
                cnn.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                cnn.Open();
                dtd.SelectCommand = new SqlCommand();
                dtd.SelectCommand.Connection = cnn;               

                // DATENAME(yyyy, fecha) yields the year as text, which is compared with the text
                // parameter. The child tables are deleted first because each subquery reads
                // Facturas1; deleting Facturas1 first would make those subqueries empty and leave
                // the child rows in place.
                dtd.SelectCommand.CommandText = string.Format($@"delete from facturascaracteristicas where numero in ( select numero  from Facturas1 where  DATENAME(yyyy, fecha)=@año  );
                                                                        delete from facturasreimpresion where numero  in ( select numero  from Facturas1 where  DATENAME(yyyy, fecha)=@año  );
                                                                        delete from cxc where  numero  in ( select numero  from Facturas1 where  DATENAME(yyyy, fecha)=@año  );
                                                                        delete from FormasPago where numero  in ( select numero  from Facturas1 where  DATENAME(yyyy, fecha)=@año  );
                                                                        delete from Facturas2 where  numero  in ( select numero  from Facturas1 where  DATENAME(yyyy, fecha)=@año  );
                                                                        delete from Facturas1 where  DATENAME(yyyy, fecha)=@año ;   ");
                dtd.SelectCommand.Parameters.AddWithValue("año", txtAño.Text);
                dtd.SelectCommand.ExecuteNonQuery();
                 dtd.SelectCommand.Parameters.Clear();
                // Same order for tickets: Ticket2 rows are removed while their Ticket1 headers
                // still exist to be matched by year.
                dtd.SelectCommand.CommandText = string.Format($@"  delete from Ticket2 where numero  in ( select numero  from Ticket1 where  DATENAME(yyyy, fecha)=@año  );
                                                                        delete from Ticket1 where  DATENAME(yyyy, fecha)=@año;   ");
                dtd.SelectCommand.Parameters.AddWithValue("año", txtAño.Text);
                dtd.SelectCommand.ExecuteNonQuery();
                dtd.SelectCommand.Parameters.Clear();
                // The message is shown after both batches succeed; if the second batch fails, the
                // invoice deletions already executed remain.
                MessageBox.Show(string.Format("Facturas eliminadas exitosamente."), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                frmErrores f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }
            finally
            {
                dtd.Dispose();
                cnn.Close();
                cnn.Dispose();      
            }
        }

        /// <summary>
        /// Deletes every row of Ticket2 and then Ticket1, with no filter, after a single
        /// confirmation.
        /// </summary>
        private void btnEliminarTicket_Click(object sender, EventArgs e)
        {
            SqlConnection cnn = new SqlConnection();
            SqlDataAdapter dtd = new SqlDataAdapter();
            try
            {
                if (MessageBox.Show(string.Format("¿Está seguro de eliminar la lostickets  ?"), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
                cnn.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                cnn.Open();
                dtd.SelectCommand = new SqlCommand();
                dtd.SelectCommand.Connection = cnn;

                // Ticket2 is emptied before Ticket1, the same child-before-header order used in
                // the year-based delete.
                dtd.SelectCommand.CommandText = string.Format($@"  delete from Ticket2 ;
                                                                        delete from Ticket1 ");
                dtd.SelectCommand.ExecuteNonQuery();
                dtd.SelectCommand.Parameters.Clear();
                MessageBox.Show(string.Format("Tickets eliminados exitosamente."), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                frmErrores f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }
            finally
            {
                dtd.Dispose();
                cnn.Close();
                cnn.Dispose();
            }
        }
    }

}
