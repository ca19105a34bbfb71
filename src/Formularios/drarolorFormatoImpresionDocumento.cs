/*
 * Lets the user edit the line-by-line ticket template for invoices, and prints invoice tickets as
 * fixed-width text built from that template. On load the grid is bound to the template rows that
 * clsFormatosImpresion.Seleccionar returns for "factura". Saving commits the grid edit, hands the
 * bound DataTable to clsFormatosImpresion.Guardar and binds a freshly read copy. The static
 * ImprimirFactura opens one SQL Server connection and runs a series of queries keyed by the
 * invoice number, then walks the template rows and appends 45-column text for each row's kind
 * before printing. Imprimir and CreateReceipt separately draw a fixed receipt through a
 * PrintDocument.
 */
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System;
using System.Windows.Forms;
using System.Data;
using SELRAZO.ReglasNegocio;
using DevExpress.XtraGrid;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using System.Resources;
using System.Drawing;
using DevExpress.Utils;
using System.Data.SqlClient;
using System.Configuration;
using DevExpress.XtraEditors;
using System.Drawing.Printing;

namespace SELRAZO.Formularios
{
    public partial class drarolorFormatoImpresionDocumento : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        public string gNumero = "";
        public string gIdUsuario = "";
        public DataTable gdtResultado;
    
        public drarolorFormatoImpresionDocumento()
        {            
            // A failure while building the designer controls is reported in the error form instead
            // of escaping the constructor, so the form object still exists afterwards.
            try {
                InitializeComponent();
            }
            catch(Exception ex)
            {
                // The same pattern appears in each catch of this class: the error form is shown
                // modally, owned by this form, and disposed right after it closes.
                frmErrores frmErr = new frmErrores(ex);
                frmErr.BringToFront();
                frmErr.ShowDialog(this);
                frmErr.Dispose();
            }
            finally
            {

            }
        }

        private void drarolorFormatoImpresionDocumento_Load(object sender, EventArgs e)
        {
            // The column lookups below need Seleccionar's result to contain the columns documento,
            // texto and linea; if one is missing the access fails and the error form is shown
            // instead.
            try
            {
                // Only the "factura" template is loaded here, matching the document type that
                // btnGuardar_Click saves and simpleButton1_Click prints.
                grdFormatoImpresion.DataSource = clsFormatosImpresion.Seleccionar("factura");
                // Every row shown carries the same document key, so the column is hidden and the
                // user edits only the line kind and its text.
                vwFormatoImpresion.Columns["documento"].Visible = false;
                // The template text is left-aligned so the leading spaces and placeholders the
                // user types stay visible.
                vwFormatoImpresion.Columns["texto"].AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
                vwFormatoImpresion.Columns["linea"].Width = 60;
                vwFormatoImpresion.Columns["texto"].Width = 260;            
            }
            catch (Exception ex)
            {
                frmErrores frmErr = new frmErrores(ex);
                frmErr.BringToFront();
                frmErr.ShowDialog(this);
                frmErr.Dispose();
            }

        }

        private void DrarolorFormatoImpresionDocumento_Click(object sender, EventArgs e)
        {

        }

        private void btnCancelarImpresion_Click(object sender, EventArgs e)
        {
            // Closes without saving; any edits still pending in the grid are discarded.
            this.Close();
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            // This placeholder is only disposed if the cast below never runs; once the cast
            // succeeds the variable refers to the grid's previous table instead.
            DataTable dtFormatoImpresion = new DataTable();
            try
            {
                // Commits the cell being edited, including one in the new-item row at the bottom,
                // into the bound DataTable; without it the last typed value would not reach
                // Guardar.
                vwFormatoImpresion.UpdateCurrentRow();
                // The cast requires Seleccionar to return a DataTable; any other source type
                // throws here and is reported through the error form.
                dtFormatoImpresion = (DataTable)grdFormatoImpresion.DataSource;
                clsFormatosImpresion.Guardar("factura", dtFormatoImpresion);                
                // Rebinding reloads the saved rows from the store, so the grid shows what was
                // actually persisted rather than the edited copy.
                grdFormatoImpresion.DataSource = clsFormatosImpresion.Seleccionar("factura");
            }
            catch (Exception ex)
            {
                frmErrores frmErr = new frmErrores(ex);
                frmErr.BringToFront();
                frmErr.ShowDialog(this);
                frmErr.Dispose();
            }
            finally
            {
                // By now the grid is bound to the new table from the rebind, so the table disposed
                // here is the one that was just saved and is no longer displayed.
                dtFormatoImpresion.Dispose();
            }
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            // Prints a fixed invoice number as an invoice ticket, with the number of copies parsed
            // from a literal.
            ImprimirFactura("TR25", "factura", Int16.Parse("1"));
        }

        /// <summary>
        /// Static so the ticket can be printed without an instance of this form. Each query's rows
        /// go into their own DataTable. The template rows from formatoimprimirtickets for
        /// tipodocumento then decide which sections appear and in what sequence. Errors show an
        /// unowned error dialog, and the finally block releases the connection and tables.
        /// </summary>
        public static void ImprimirFactura(string strNumero, string tipodocumento, Int16 numerocopias)
        {
            SqlConnection sqlCon = new SqlConnection();
            SqlDataAdapter selectda = new SqlDataAdapter();
            DataTable dtEmpresa = new DataTable();
            DataTable dtFactura = new DataTable();
            DataTable dtReimpresiones = new DataTable();
            DataTable dtDetalle = new DataTable();
            DataTable dtTotales = new DataTable();
            DataTable dtFormasPago = new DataTable();
            DataTable dtCambio = new DataTable();
            DataTable dtcantidaditems = new DataTable();
            DataTable dtresolucion = new DataTable();
            DataTable dtimpuestos = new DataTable();
            DataTable dtdescuentosglobales = new DataTable();
            DataTable dtpropina = new DataTable();
            DataTable dtlineas = new DataTable();  
            DataTable dttelefono = new DataTable();

            // The printer object is created before the try, so the text assembled below can be
            // handed to it at the end.
            PC.PCPrint pc = new PC.PCPrint();
            try
            {
                // The connection string comes from the "globalConexion" entry in the application
                // config; a missing entry throws before any query runs.
                sqlCon.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                // The connection is opened explicitly and reused for every Fill below, rather than
                // being opened and closed by each Fill.
                sqlCon.Open();

                // One adapter and one command are reused for every query. Each block sets
                // CommandText, adds its parameters, fills its own table and then clears the
                // parameters, so the next AddWithValue of "numero" does not add a second parameter
                // with the same name.
                selectda.SelectCommand = new SqlCommand();
                selectda.SelectCommand.Connection = sqlCon;

                // Company data; only the first row is ever read, and every use of it below except
                // the resolucion block first checks that a row exists.
                selectda.SelectCommand.CommandText = string.Format("SELECT Nit, RazonSocial, NombreComercial, Direccion, Telefono, Celular, Logo, email, TipoEmpresa\r\n                                                                        FROM InformacionEmpresa");
                selectda.Fill(dtEmpresa);
                selectda.SelectCommand.Parameters.Clear();

                // Because Clientes and Vendedores are inner-joined, an invoice whose client or
                // vendor row is missing yields no rows, and the header placeholders below are then
                // left unreplaced.
                selectda.SelectCommand.CommandText = string.Format("select UPPER(v.Nombres) as Vendedor, f.placa, UPPER(u.Descripcion) as Usuario, f.IdCaja, f.Fecha,\r\n\t\t                                                                        C.IdCliente, c.Nombres as NombreCliente, c.Direccion,c.Telefono\r\n                                                                        from Facturas1 f\r\n\t                                                                        INNER JOIN Clientes c on f.Nit=c.IdCliente\r\n\t                                                                        left JOIN Usuarios u on u.IdUsuario=f.IdUsuario \r\n\t                                                                        INNER JOIN Vendedores v ON f.Vendedor=v.IdVendedor \r\n                                                                        where f.Numero=@numero");
                selectda.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                selectda.Fill(dtFactura);
                selectda.SelectCommand.Parameters.Clear();

                // Counts the reprint records for this invoice; the count is printed next to the
                // item count in the cantidaditems section.
                selectda.SelectCommand.CommandText = string.Format("select ISNULL(count(numero),0) as cantidadimpresion from facturasreimpresion where numero=@numero");
                selectda.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                selectda.Fill(dtReimpresiones);
                selectda.SelectCommand.Parameters.Clear();

                // Detail lines whose oculto text lowercases to 'true' are left out, here and in
                // the item count, tax and discount queries, so hidden lines never reach the
                // ticket. Rows come back in ID order.
                selectda.SelectCommand.CommandText = string.Format("select IdReferencia, Descripcion, Cantidad, Valor\t,  (Cantidad * Valor) as SubTotal\t\r\n\t\t                                                                from Facturas2\r\n\t\t                                                                where Numero=@numero AND ( CASE WHEN LOWER(oculto) = 'true' THEN 1 ELSE 0 END )=0\r\n\t\t                                                                order by ID");
                selectda.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                selectda.Fill(dtDetalle);
                selectda.SelectCommand.Parameters.Clear();

                // Header totals; only valorpropina and total are printed, each rounded to whole
                // units.
                selectda.SelectCommand.CommandText = string.Format("select  ISNULL(f.valorpropina,0) as valorpropina, f.subtotal, f.valordescuento, f.total, f.valoriva, f.valorimpoconsumo, ISNULL(f.valoriva,0)+  ISNULL(f.valorimpoconsumo,0)  as impuesto\r\n                                                                            from Facturas1 f\t\r\n                                                                            where f.Numero=@numero");
                selectda.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                selectda.Fill(dtTotales);
                selectda.SelectCommand.Parameters.Clear();

                // Only payment methods with a positive amount are listed.
                selectda.SelectCommand.CommandText = string.Format("select mp.Descripcion, fp.Valor\r\n                                                                        from FormasPago fp inner join MediosPago mp on mp.Codigo=fp.MedioPago\r\n                                                                        where fp.Numero=@numero and (valor)>0");
                selectda.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                selectda.Fill(dtFormasPago);
                selectda.SelectCommand.Parameters.Clear();

                // Change rows carry the fixed label 'CAMBIO', which becomes the printed caption,
                // and only rows with a positive Devuelta are returned.
                selectda.SelectCommand.CommandText = string.Format("select 'CAMBIO' as Cambio, fp.Devuelta\r\n                                                                        from FormasPago fp inner join MediosPago mp on mp.Codigo=fp.MedioPago\r\n                                                                        where fp.Numero=@numero and (Devuelta)>0");
                selectda.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                selectda.Fill(dtCambio);
                selectda.SelectCommand.Parameters.Clear();

                selectda.SelectCommand.CommandText = string.Format("select sum(cantidad) items from Facturas2 where numero=@numero and ( CASE WHEN LOWER(oculto) = 'true' THEN 1 ELSE 0 END )=0");
                selectda.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                selectda.Fill(dtcantidaditems);
                selectda.SelectCommand.Parameters.Clear();

                // The resolution query returns three ready-made caption strings, which are
                // centered as they come in the resolucion section.
                selectda.SelectCommand.CommandText = string.Format("select 'FORMULARIO  #: ' || resolucion as resolucion, 'AUT DESDE ' || C.Prefijo || C.Desde || ' HASTA ' || C.Prefijo || C.Hasta as DesdeHasta,\r\n                                                                            'FECHA DE FORMALIZACION: ' || date(c.FechaResolucion) || ' ' || c.ObservacionesResolucion  as fecha\r\n\t                                                                            from Consecutivos C inner join Facturas1 en on C.IdConsecutivo=en.IdConsecutivo where en.Numero=@numero");
                selectda.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                selectda.Fill(dtresolucion);
                selectda.SelectCommand.Parameters.Clear();

                // Groups visible lines by combined IVA plus impoconsumo rate. Base removes the tax
                // from the unit price, applies the line discount and multiplies by quantity; tax
                // is base times rate. Example: Valor 11900 at 19% and 0% discount, quantity 2:
                // 11900 / 1.19 = 10000, base 20000, tax 3800.
                selectda.SelectCommand.CommandText = string.Format("select de.iva+de.impoconsumo  as porcentaje, \r\n                                                                                ROUND(sum(((DE.Valor/(1+((de.iva+de.impoconsumo)/100)))-((DE.Valor/(1+((de.iva+de.impoconsumo)/100)))*(DE.descuento/100)))*DE.cantidad),0) as base,\r\n                                                                                ROUND(SUM((((DE.Valor/(1+((de.iva+de.impoconsumo)/100)))-((DE.Valor/(1+((de.iva+de.impoconsumo)/100)))*(DE.descuento/100)))*DE.cantidad)*((de.IVA+de.impoconsumo)/100)),0) as valorimpuesto\r\n                                                                                from Facturas2 de\r\n                                                                                where de.Numero=@numero AND ( CASE WHEN LOWER(de.oculto) = 'true' THEN 1 ELSE 0 END )=0\r\n                                                                                group by de.iva+de.impoconsumo");
                selectda.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                selectda.Fill(dtimpuestos);
                selectda.SelectCommand.Parameters.Clear();

                // An aggregate without GROUP BY, so one row comes back. Example: Valor 10000,
                // cantidad 2, descuento 10 gives valordescuento 2000.
                selectda.SelectCommand.CommandText = string.Format("select  sum(valor) as subtotal, sum(valor * cantidad *(descuento/100)) as valordescuento\r\n                                                                        from Facturas2 f\t\r\n                                                                        where f.Numero=@numero AND  ( CASE WHEN LOWER(f.oculto) = 'true' THEN 1 ELSE 0 END )=0");
                selectda.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                selectda.Fill(dtdescuentosglobales);
                selectda.SelectCommand.Parameters.Clear();

                // Configuration flag that decides whether the tip notice is printed.
                selectda.SelectCommand.CommandText = string.Format("select Valor from Configuracion where Definicion='textopropina' ");
                selectda.Fill(dtpropina);
                selectda.SelectCommand.Parameters.Clear();

                // Template for the requested document type. Each row has a kind in linea and a
                // text in texto; the query has no ORDER BY, so rows are handled in the order the
                // database returns them.
                selectda.SelectCommand.CommandText = string.Format("select linea, texto from formatoimprimirtickets where documento=@tipodocumento ");
                selectda.SelectCommand.Parameters.AddWithValue("tipodocumento", tipodocumento);
                selectda.Fill(dtlineas);
                selectda.SelectCommand.Parameters.Clear();

                // A MemoEdit that is never displayed serves as the text buffer; every section
                // appends to its Text and the final value is what gets printed.
                MemoEdit memoedit = new MemoEdit();
                string strlinea = "";

                decimal sumasubtotal;
                sumasubtotal = 0;

                decimal descuentoglobal;
                descuentoglobal = 0;

                decimal cantidadimpresion;
                cantidadimpresion = 0;

                // Only the valordescuento column is read; with the single aggregate row this
                // leaves the rounded discount total in descuentoglobal.
                for (int i = 0; i < dtdescuentosglobales.Rows.Count; i++)
                {
                    descuentoglobal = Math.Round(decimal.Parse(dtdescuentosglobales.Rows[i]["valordescuento"].ToString()), 0);
                }

                // Each template row goes through every kind check below, and at most one matches.
                // A row with an unrecognized kind adds nothing. For data-driven kinds such as
                // detalle, formaspago or impuesto the template text is ignored.
                for (int y = 0; y < dtlineas.Rows.Count; y++)
                {
                    strlinea = dtlineas.Rows[y]["texto"].ToString();

                    //datos de la empresa centrados
                    if (dtlineas.Rows[y]["linea"].ToString() == "empresa")
                    {
                        // Each company placeholder is replaced only when a company row exists;
                        // otherwise the placeholder text is printed as typed.
                        if (strlinea.Contains("@nit"))
                        {
                            if (dtEmpresa.Rows.Count > 0)
                            {
                                // The "NIT: " label is put before the whole line, not just before
                                // the value, so "@nit" alone prints as "NIT: " followed by the
                                // number.
                                strlinea = "NIT: " + strlinea.Replace("@nit", dtEmpresa.Rows[0]["Nit"].ToString());
                            }
                        }

                        if (strlinea.Contains("@nombrecomercial"))
                        {
                            if (dtEmpresa.Rows.Count > 0)
                            {
                                strlinea = strlinea.Replace("@nombrecomercial", dtEmpresa.Rows[0]["NombreComercial"].ToString());
                            }
                        }

                        if (strlinea.Contains("@razonsocial"))
                        {
                            if (dtEmpresa.Rows.Count > 0)
                            {
                                strlinea = strlinea.Replace("@razonsocial", dtEmpresa.Rows[0]["RazonSocial"].ToString());
                            }
                        }

                        if (strlinea.Contains("@direccion"))
                        {
                            if (dtEmpresa.Rows.Count > 0)
                            {
                                strlinea = strlinea.Replace("@direccion", dtEmpresa.Rows[0]["Direccion"].ToString());
                            }
                        }

                        if (strlinea.Contains("@telefono"))
                        {
                            if (dtEmpresa.Rows.Count > 0)
                            {
                                // Prefixes stack: a line holding both @telefono and @celular comes
                                // out as "CELULAR: TELEFONO: ..." because each replacement
                                // prepends its label to the entire line.
                                strlinea = "TELEFONO: " + strlinea.Replace("@telefono", dtEmpresa.Rows[0]["Telefono"].ToString());
                            }
                        }

                        if (strlinea.Contains("@celular"))
                        {
                            if (dtEmpresa.Rows.Count > 0)
                            {
                                strlinea = "CELULAR: " + strlinea.Replace("@celular", dtEmpresa.Rows[0]["Celular"].ToString());
                            }
                        }

                        // Centers within 45 columns: the inner format right-aligns the text in a
                        // field of (45 + length) / 2, and the outer one pads it on the right to
                        // 45. Example: a 13-character line gets width 29, so 16 leading spaces.
                        // Lines longer than 45 are not cut.
                        memoedit.Text = memoedit.Text + string.Format("{0,-45}", string.Format("{0," + ((45 + strlinea.Length) / 2).ToString() + "}", strlinea)) + Environment.NewLine;
                    }

                    //divisor
                    if (dtlineas.Rows[y]["linea"].ToString() == "linea") memoedit.Text = memoedit.Text + strlinea.PadRight(24, '=') + Environment.NewLine;

                    //encabezado del documento
                    if (dtlineas.Rows[y]["linea"].ToString() == "encabezado")
                    {
                        // @cajero is replaced before @caja because "@caja" is a prefix of
                        // "@cajero"; in the opposite order the @caja replacement would consume the
                        // start of @cajero and leave "ero" behind.
                        if (strlinea.Contains("@numero")) strlinea = strlinea.Replace("@numero", strNumero);
                        if (strlinea.Contains("@fecha"))
                        {
                            if (dtFactura.Rows.Count > 0) strlinea = strlinea.Replace("@fecha", dtFactura.Rows[0]["Fecha"].ToString());
                        }
                        if (strlinea.Contains("@mesa"))
                        {
                            if (dtFactura.Rows.Count > 0) strlinea = strlinea.Replace("@mesa", dtFactura.Rows[0]["placa"].ToString());
                        }
                        if (strlinea.Contains("@mesero"))
                        {
                            if (dtFactura.Rows.Count > 0) strlinea = strlinea.Replace("@mesero", dtFactura.Rows[0]["Vendedor"].ToString());
                        }
                        if (strlinea.Contains("@cajero"))
                        {
                            if (dtFactura.Rows.Count > 0) strlinea = strlinea.Replace("@cajero", dtFactura.Rows[0]["Usuario"].ToString());
                        }
                        if (strlinea.Contains("@caja"))
                        {
                            if (dtFactura.Rows.Count > 0) strlinea = strlinea.Replace("@caja", dtFactura.Rows[0]["IdCaja"].ToString());
                        }
                        memoedit.Text = memoedit.Text + strlinea + Environment.NewLine;
                    }

                    //detalle de la factura
                    if (dtlineas.Rows[y]["linea"].ToString() == "detalle")
                    {
                        // Column header: "CANT" padded to 4, "|DESCRIPCION" to 30 and "|VALOR" to
                        // 10, 44 characters in all.
                        memoedit.Text = memoedit.Text + "CANT".PadRight(4) + "|DESCRIPCION".PadRight(30) + "|VALOR".PadRight(10) + Environment.NewLine;
                        // PadRight only adds characters, so the five dashes grow to a 45-dash
                        // rule.
                        memoedit.Text = memoedit.Text + "-----".PadRight(45, '-') + Environment.NewLine;

                        for (int i = 0; i < dtDetalle.Rows.Count; i++)
                        {
                            // Descriptions up to 28 characters are padded to 28; longer ones are
                            // cut to their first 28 characters, so the amount column lines up.
                            // Example: a 30-character name loses its last 2 characters.
                            if (!(dtDetalle.Rows[i]["Descripcion"].ToString().Length > 28))
                            {
                                // Quantity is rounded to a whole number and padded to 5. The
                                // amount is rounded, formatted with the current culture's currency
                                // format after a literal "$ ", and padded to at least 9.
                                memoedit.Text = memoedit.Text + Math.Round(decimal.Parse(dtDetalle.Rows[i]["Cantidad"].ToString()), 0).ToString().PadRight(5) + dtDetalle.Rows[i]["Descripcion"].ToString().PadRight(28) + "$ " + string.Format("{0:c}", Math.Round(decimal.Parse(dtDetalle.Rows[i]["SubTotal"].ToString()), 0)).PadRight(9) + Environment.NewLine;
                            }
                            else
                            {
                                memoedit.Text = memoedit.Text + Math.Round(decimal.Parse(dtDetalle.Rows[i]["Cantidad"].ToString()), 0).ToString().PadRight(5) + dtDetalle.Rows[i]["Descripcion"].ToString().Substring(0, 28).PadRight(28) + "$ " + string.Format("{0:c}", Math.Round(decimal.Parse(dtDetalle.Rows[i]["SubTotal"].ToString()), 0)).PadRight(9) + Environment.NewLine;
                            }
                            // The running subtotal sums the rounded line amounts as they are
                            // printed, so it only has a value once a detalle row has been
                            // processed. A totales row that comes earlier, or a template without
                            // detalle, prints a subtotal of 0.
                            sumasubtotal = sumasubtotal + Math.Round(decimal.Parse(dtDetalle.Rows[i]["SubTotal"].ToString()), 0);
                        }
                    }

                    //totales
                    if (dtlineas.Rows[y]["linea"].ToString() == "totales")
                    {
                        if (strlinea.Contains("@subtotal"))
                        {
                            // Each total placeholder becomes 20 spaces, "$ " and the
                            // culture-formatted amount, which pushes the amount to the right of
                            // any caption typed before it.
                            strlinea = strlinea.Replace("@subtotal", "".PadRight(20) + "$ " + string.Format("{0:c}", sumasubtotal));
                        }

                        if (strlinea.Contains("@descuento"))
                        {
                            // The discount comes from the detail-level aggregate computed before
                            // the loop, not from the valordescuento column of the invoice header.
                            strlinea = strlinea.Replace("@descuento", "".PadRight(20) + "$ " + string.Format("{0:c}", descuentoglobal));
                        }

                        if (strlinea.Contains("@propina"))
                        {
                            // Tip and total come from the invoice header, rounded to whole units;
                            // with no header row they print as 0.
                            if (dtTotales.Rows.Count > 0) strlinea = strlinea.Replace("@propina", "".PadRight(20) + "$ " + string.Format("{0:c}", Math.Round(decimal.Parse(dtTotales.Rows[0]["valorpropina"].ToString()), 0)));
                            else strlinea = strlinea.Replace("@propina", "".PadRight(20) + "$ " + string.Format("{0:c}", 0));
                        }

                        if (strlinea.Contains("@total"))
                        {
                            if (dtTotales.Rows.Count > 0) strlinea = strlinea.Replace("@total", "".PadRight(20) + "$ " + string.Format("{0:c}", Math.Round(decimal.Parse(dtTotales.Rows[0]["total"].ToString()), 0)));
                            else strlinea = strlinea.Replace("@total", "".PadRight(20) + "$ " + string.Format("{0:c}", 0));
                        }

                        // Short lines are padded to 45 columns; longer ones are printed whole.
                        memoedit.Text = memoedit.Text + strlinea.PadRight(45) + Environment.NewLine;
                    }

                    //formas de pago
                    if (dtlineas.Rows[y]["linea"].ToString() == "formaspago")
                    {
                        for (int i = 0; i < dtFormasPago.Rows.Count; i++)
                        {
                            // One line per payment method: description padded to 28 and the
                            // rounded amount, using the same column layout as the detail lines.
                            memoedit.Text = memoedit.Text + dtFormasPago.Rows[i]["Descripcion"].ToString().PadRight(28) + "$ " + string.Format("{0:c}", Math.Round(decimal.Parse(dtFormasPago.Rows[i]["Valor"].ToString()), 0)).PadRight(9) + Environment.NewLine;
                        }
                    }

                    //cambio
                    if (dtlineas.Rows[y]["linea"].ToString() == "cambio")
                    {
                        for (int i = 0; i < dtCambio.Rows.Count; i++)
                        {
                            memoedit.Text = memoedit.Text + dtCambio.Rows[i]["Cambio"].ToString().PadRight(28) + "$ " + string.Format("{0:c}", Math.Round(decimal.Parse(dtCambio.Rows[i]["Devuelta"].ToString()), 0)).PadRight(9) + Environment.NewLine;
                        }
                    }

                    //lineas de impuestos
                    if (dtlineas.Rows[y]["linea"].ToString() == "impuesto")
                    {
                        // The section title is centered with the same (45 + length) / 2 rule used
                        // for company lines.
                        memoedit.Text = memoedit.Text + string.Format("{0,-45}", string.Format("{0," + ((45 + "DISCRIMINACION DE IMPUESTOS".Length) / 2).ToString() + "}", "DISCRIMINACION DE IMPUESTOS")) + Environment.NewLine;
                        memoedit.Text = memoedit.Text + "% IMPUEST".PadRight(15) + "BASE".PadRight(15) + "VLR IMPTO".PadRight(10) + Environment.NewLine;
                        memoedit.Text = memoedit.Text + "-----".PadRight(45, '-') + Environment.NewLine;
                        for (int n = 0; n < dtimpuestos.Rows.Count; n++)
                        {
                            // Only the " %" suffix is padded to 14, not the rate before it, so the
                            // base column shifts right by the number of digits in the rate.
                            // Example: 19 prints as "19 %" followed by 12 spaces.
                            memoedit.Text = memoedit.Text + Math.Round(decimal.Parse(dtimpuestos.Rows[n]["porcentaje"].ToString()), 0).ToString() + " %".PadRight(14) + "$ " + string.Format("{0:c}", Math.Round(decimal.Parse(dtimpuestos.Rows[n]["base"].ToString()), 0)).PadRight(14) + "$ " + string.Format("{0:c}", Math.Round(decimal.Parse(dtimpuestos.Rows[n]["valorimpuesto"].ToString()), 0)).PadRight(10) + Environment.NewLine;
                        }
                    }

                    //regimen de la empresa
                    if (dtlineas.Rows[y]["linea"].ToString() == "tipoempresa")
                    {
                        if (dtEmpresa.Rows.Count > 0)
                        {
                            // DataRow column lookup is case-insensitive when there is no exact
                            // match, so "tipoempresa" finds the TipoEmpresa column. An empty code
                            // counts as "RS", and any other unlisted code prints no line.
                            switch (dtEmpresa.Rows[0]["tipoempresa"].ToString())
                            {
                                case "RS":
                                case "":
                                    memoedit.Text = memoedit.Text + string.Format("{0,-45}", string.Format("{0," + ((45 + "REGIMEN SIMPLIFICADO".Length) / 2).ToString() + "}", "REGIMEN SIMPLIFICADO")) + Environment.NewLine;
                                    break;
                                case "RC":
                                    memoedit.Text = memoedit.Text + string.Format("{0,-45}", string.Format("{0," + ((45 + "REGIMEN COMUN".Length) / 2).ToString() + "}", "REGIMEN COMUN")) + Environment.NewLine;
                                    break;
                                case "GC":
                                    memoedit.Text = memoedit.Text + string.Format("{0,-45}", string.Format("{0," + ((45 + "GRAN CONTRIBUYENTE".Length) / 2).ToString() + "}", "GRAN CONTRIBUYENTE")) + Environment.NewLine;
                                    break;
                            }
                        }
                    }

                    //cantidad de articulos
                    if (dtlineas.Rows[y]["linea"].ToString() == "cantidaditems")
                    {
                        if (dtcantidaditems.Rows.Count > 0)
                        {
                            // The reprint count is read only inside this section and only when the
                            // item sum returned a row; otherwise it stays 0.
                            if (dtReimpresiones.Rows.Count > 0) cantidadimpresion = decimal.Parse(dtReimpresiones.Rows[0]["cantidadimpresion"].ToString());
                            // The item total is printed as returned by the SUM, padded to 10,
                            // followed by the reprint count.
                            memoedit.Text = memoedit.Text + "CANT. ART: " + dtcantidaditems.Rows[0]["items"].ToString().PadRight(10) + " IMPRESION: " + cantidadimpresion.ToString().PadRight(10) + Environment.NewLine;
                        }
                    }

                    //resolucion
                    if (dtlineas.Rows[y]["linea"].ToString() == "resolucion")
                    {
                        // The resolution block is printed for every company type except "RS".
                        if (dtEmpresa.Rows[0]["tipoempresa"].ToString() != "RS")
                        {
                            memoedit.Text = memoedit.Text + string.Format("{0,-45}", string.Format("{0," + ((45 + "AUTORIZACION RESOLUCION DE FACTURACION".Length) / 2).ToString() + "}", "AUTORIZACION RESOLUCION DE FACTURACION")) + Environment.NewLine;
                            if (dtresolucion.Rows.Count > 0)
                            {
                                memoedit.Text = memoedit.Text + string.Format("{0,-45}", string.Format("{0," + ((45 + dtresolucion.Rows[0]["resolucion"].ToString().Length) / 2).ToString() + "}", dtresolucion.Rows[0]["resolucion"].ToString())) + Environment.NewLine;
                                memoedit.Text = memoedit.Text + string.Format("{0,-45}", string.Format("{0," + ((45 + dtresolucion.Rows[0]["DesdeHasta"].ToString().Length) / 2).ToString() + "}", dtresolucion.Rows[0]["DesdeHasta"].ToString())) + Environment.NewLine;
                                memoedit.Text = memoedit.Text + string.Format("{0,-45}", string.Format("{0," + ((45 + dtresolucion.Rows[0]["fecha"].ToString().Length) / 2).ToString() + "}", dtresolucion.Rows[0]["fecha"].ToString())) + Environment.NewLine;
                            }
                        }
                    }

                    //@textopropina
                    if (dtlineas.Rows[y]["linea"].ToString() == "textopropina")
                    {
                        if (dtpropina.Rows.Count > 0)
                        {
                            // The notice is printed only when the configured value, trimmed, is
                            // exactly "1"; any other value or a missing row skips it.
                            if (dtpropina.Rows[0]["Valor"].ToString().Trim() == "1")
                            {
                                // PadRight only lengthens short lines to 42 or 55 characters; the
                                // longer sentences are printed whole and wrap however the printer
                                // handles them.
                                memoedit.Text = memoedit.Text + "Advertencia Propina:".PadRight(42) + Environment.NewLine;
                                memoedit.Text = memoedit.Text + "Se informa a los consumidores que este establecimiento de comercio sugiere a sus consumidores una propina correspondiente al 10% del valor de la".PadRight(42) + Environment.NewLine;
                                memoedit.Text = memoedit.Text + "cual podrá ser aceptado, rechazado o modificado por usted, de acuerdo con su valoracion del servicio prestado. Al momento de solicitar la cuenta".PadRight(42) + Environment.NewLine;
                                memoedit.Text = memoedit.Text + ", indiquele a la persona que lo atiende si quiere que dicho valor sea o no incluido en".PadRight(42) + Environment.NewLine;
                                memoedit.Text = memoedit.Text + "la factura o indiquele el valor que quiere dar".PadRight(42) + Environment.NewLine;
                                memoedit.Text = memoedit.Text + "como propina.".PadRight(55) + Environment.NewLine;
                                memoedit.Text = memoedit.Text + "En este establecimiento de comercio los dineros recogidos por concepto de propina se destinan en".PadRight(42) + Environment.NewLine;
                                memoedit.Text = memoedit.Text + "un 100% a todo el personal involucrado en la".PadRight(42) + Environment.NewLine;
                                memoedit.Text = memoedit.Text + "cadena de servicio.".PadRight(55) + Environment.NewLine;
                                memoedit.Text = memoedit.Text + "En caso de que tenga algun inconveniente con el cobro de la propina, comuniquese con la linea excluisva dispuesta en Bogota para atender las ".PadRight(42) + Environment.NewLine;
                                memoedit.Text = memoedit.Text + "inquietudes sobre el tema: 651 3240 o a la linea".PadRight(42) + Environment.NewLine;
                                memoedit.Text = memoedit.Text + "de Atencion al ciudadano de la Superintendencia".PadRight(42) + Environment.NewLine;
                                memoedit.Text = memoedit.Text + "de industria y Comercio: 592 0400 en Bogota o para el resto del pais, linea gratuita nacional: 018000-910165 para que radique su queja.".PadRight(42) + Environment.NewLine;
                            }
                        }
                    }
                }

                //pie del ticket
                memoedit.Text = memoedit.Text + "-----".PadRight(45, '-') + Environment.NewLine;
                // These footer lines are appended after every template row has been handled,
                // whatever the template contains.
                memoedit.Text = memoedit.Text + string.Format("{0,-45}", string.Format("{0," + ((45 + "SOFTWARE DISTRIBUIDO POR".Length) / 2).ToString() + "}", "SOFTWARE DISTRIBUIDO POR")) + Environment.NewLine;
                memoedit.Text = memoedit.Text + string.Format("{0,-45}", string.Format("{0," + ((45 + "SISTEMAS SELRAZO SAS".Length) / 2).ToString() + "}", "SISTEMAS SELRAZO SAS")) + Environment.NewLine;

                // The configured contact number, when present and non-empty, is centered;
                // otherwise a fixed fallback number is centered in its place.
                selectda.SelectCommand.CommandText = string.Format("select Valor from Configuracion where Definicion='telefonopartner'  ");
                selectda.Fill(dttelefono);
                selectda.SelectCommand.Parameters.Clear();
                if (dttelefono.Rows.Count > 0)
                {
                    if (!string.IsNullOrEmpty(dttelefono.Rows[0]["Valor"].ToString()))
                    {
                        memoedit.Text = memoedit.Text + string.Format("{0,-45}", string.Format("{0," + ((45 + dttelefono.Rows[0]["Valor"].ToString().Length) / 2).ToString() + "}", dttelefono.Rows[0]["Valor"].ToString())) + Environment.NewLine;
                    }
                    else
                    {
                        memoedit.Text = memoedit.Text + string.Format("{0,-45}", string.Format("{0," + ((45 + "3000000000".Length) / 2).ToString() + "}", "3000000000")) + Environment.NewLine;
                    }
                }
                else
                {
                    memoedit.Text = memoedit.Text + string.Format("{0,-45}", string.Format("{0," + ((45 + "3000000000".Length) / 2).ToString() + "}", "3000000000")) + Environment.NewLine;
                }
                // This fixed number is appended in every case, after whichever line the branch
                // above produced.
                memoedit.Text = memoedit.Text + string.Format("{0,-45}", string.Format("{0," + ((45 + "3000000000".Length) / 2).ToString() + "}", "3000000000")) + Environment.NewLine;
                memoedit.Text = memoedit.Text + string.Format("{0,-45}", string.Format("{0," + ((45 + "** Gracias por su compra **".Length) / 2).ToString() + "}", "** Gracias por su compra **")) + Environment.NewLine;
                memoedit.Text = memoedit.Text + "-----".PadRight(45, '-') + Environment.NewLine;

                // A monospaced font keeps the padded columns aligned on paper; each character
                // takes the same width.
                pc.PrinterFont = new Font("Consolas", 9);
                pc.TextToPrint = memoedit.Text;
                // Margins of 1 on every side, with OriginAtMargins off, let the text start close
                // to the paper edge.
                pc.OriginAtMargins = false;
                pc.DefaultPageSettings.Margins.Left = 1;
                pc.DefaultPageSettings.Margins.Right = 1;
                pc.DefaultPageSettings.Margins.Top = 1;
                pc.DefaultPageSettings.Margins.Bottom = 1;
                pc.Print();
                pc.Dispose();
            }
            catch (Exception ex)
            {
                // No owner is passed because this static method has no form instance to attach the
                // dialog to.
                frmErrores frmErr = new frmErrores(ex);
                frmErr.BringToFront();
                frmErr.ShowDialog();
                frmErr.Dispose();
            }
            finally
            {
                // Runs whether or not printing succeeded, so the connection is closed even after a
                // query fails.
                selectda.Dispose();
                sqlCon.Close();
                sqlCon.Dispose();
                dtReimpresiones.Dispose();
                dtDetalle.Dispose();
                dtEmpresa.Dispose();
                dtFactura.Dispose();
                dtTotales.Dispose();
                dtFormasPago.Dispose();
                dtCambio.Dispose();
                dtcantidaditems.Dispose();
                dtresolucion.Dispose();
                dtimpuestos.Dispose();
                dtdescuentosglobales.Dispose();
                dtpropina.Dispose();
                dttelefono.Dispose();
            }
        }

        /// <summary>
        /// Printing goes to the default printer settings of a new PrintDocument; its PrintPage
        /// event calls CreateReceipt, which draws the whole page.
        /// </summary>
        private void Imprimir()
        {
            PrintDocument p = new PrintDocument();
            p.PrintPage += new PrintPageEventHandler(CreateReceipt);
            p.Print();
        }

        /// <summary>
        /// Draws a fixed receipt with GDI+: cash is a parsed literal and the subtotal stays 0, so
        /// the change printed equals the cash value. HasMorePages is never set, so the document
        /// ends after this one page.
        /// </summary>
        public void CreateReceipt(object sender, PrintPageEventArgs e)
        {
            float cash = float.Parse("2967799");
            float change = 0;
            Graphics g = e.Graphics;
            Font printFont = new Font("Courier New", 12);
            // The font height in pixels sets how far startY moves after the header, so rows do not
            // overlap.
            float fontHeight = printFont.GetHeight();

            // Every string is drawn at x = 10. Its vertical position is y + startY, where y stays
            // 10 and startY grows after each element.
            int startX = 10;
            int y = 10;
            int startY = 40;

            // The title is drawn at y alone, above the header that starts at y + startY = 50.
            g.DrawString(" Demo Bistro", new Font("Arial", 67), new SolidBrush(Color.Black), startX, y);


            string header = "Item Name".PadRight(30) + "Price";
            g.DrawString(header, printFont, new SolidBrush(Color.Black), startX, y + startY);
            startY += (int)fontHeight;

            g.DrawString("----------------------------------", printFont, new SolidBrush(Color.Black), startX, y + startY);


            // After the dashed rule, startY moves one font height plus 5 pixels further down.
            startY = startY + (int)fontHeight + 5;

            float subtotal = 0;
            // With subtotal fixed at 0, change = cash - 0.
            change = cash - subtotal;

            startY += 20;
            // Currency values use the current culture's currency format; the total line uses a
            // larger bold font.
            g.DrawString("Total to pay ".PadRight(30) + string.Format("{0:c}", subtotal), new Font("Courier New", 24, FontStyle.Bold), new SolidBrush(Color.Black), startX, y + startY);

            startY += 30;
            g.DrawString("CASH ".PadRight(30) + string.Format("{0:c}", cash), printFont, new SolidBrush(Color.Black), startX, y + startY);

            // Steps of 15 and 30 pixels are fixed, not derived from the font height, so a larger
            // printFont would make these lines overlap.
            startY += 15;
            g.DrawString("CHANGE ".PadRight(30) + string.Format("{0:c}", change), printFont, new SolidBrush(Color.Black), startX, y + startY);

            startY += 30;
            g.DrawString("     Thank-you for your custom,", printFont, new SolidBrush(Color.Black), startX, y + startY);

            startY += 15;
            g.DrawString("       please come back soon!", printFont, new SolidBrush(Color.Black), startX, y + startY);

        }  
    }                    
}
