/*
 * Builds and prints the receipt for one invoice number. A single open connection and one reused
 * SqlDataAdapter run a fixed series of queries; each result table is added under a name to a
 * LocalReport that has no form around it. The report is rendered to a PDF file under the
 * application's temp folder, and that file is loaded with Spire.Pdf. The printer and copy count
 * come from the user record and app settings. The temporary file is then deleted. Any exception is
 * shown in the error form, and the finally block closes the connection and disposes the adapter,
 * the viewer and most of the tables.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using Microsoft.Reporting.WinForms;
using SELRAZO.Formularios;

namespace SELRAZO.ReglasNegocio
{
    public partial class General
    {

        /// <summary>
        /// Queries run in order on the same command; after each Fill the parameters are cleared, so
        /// the next query can add its own "numero" and carry exactly one of it. Nothing is
        /// returned, and failures are not rethrown, so the caller cannot tell whether printing
        /// happened.
        /// </summary>
        public static void ImprimirFactura(string strNumero)
        {
            // The viewer is never shown; only its LocalReport is used, to hold the data sources,
            // run the report definition and render it.
            ReportViewer rv = new ReportViewer();
            SqlConnection cn = new SqlConnection();
            SqlDataAdapter da = new SqlDataAdapter();
            DataTable dt = new DataTable();
            DataTable dtencabezado = new DataTable();
            DataTable dtcantidadimpresion = new DataTable();
            DataTable dtdetalle = new DataTable();
            DataTable dttotales = new DataTable();
            DataTable dtformaspago = new DataTable();
            DataTable dtcambio = new DataTable();
            DataTable dtresolucion = new DataTable();
            DataTable dtcantidadproductos = new DataTable();
            DataTable dtimpuestos = new DataTable();
            DataTable dtsubtotal = new DataTable();
            DataTable dtimpresioncuentas = new DataTable();
            DataTable dttextopropina = new DataTable();
            string reportPath = "";
            string root = "";
            DataTable dtAgruparDetalle = new DataTable();
            try
            {
                // If "globalConexion" is missing from the configuration, indexing returns null and
                // the property access throws; the catch block then shows the error form.
                cn.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                cn.Open();

                // One command object serves every query below; only CommandText and Parameters
                // change between fills.
                da.SelectCommand = new SqlCommand();
                da.SelectCommand.Connection = cn;
                rv.LocalReport.DataSources.Clear();

                // This query has no parameter and no WHERE clause, so every row of
                // InformacionEmpresa is loaded. descriptipoempresa is the upper-cased description
                // of the first matching tipoempresa row.
                da.SelectCommand.CommandText = string.Format(@"SELECT te.Nit, te.RazonSocial, te.NombreComercial, te.Direccion, te.Telefono, te.Celular, te.Logo, te.email, te.TipoEmpresa, upper((SELECT TOP 1 descripcion from tipoempresa where codigo=te.TipoEmpresa)) as descriptipoempresa, te.autoretenedor
                                                                        FROM InformacionEmpresa te");

                da.Fill(dt);
                da.SelectCommand.Parameters.Clear();

                // A non-empty "nombrecomercial" setting replaces the trade name in the first row
                // only. If InformacionEmpresa has no rows, Rows[0] throws and the error form is
                // shown.
                if (!string.IsNullOrEmpty(System.Configuration.ConfigurationManager.AppSettings["nombrecomercial"]))
                dt.Rows[0]["NombreComercial"] = System.Configuration.ConfigurationManager.AppSettings["nombrecomercial"].ToString();

                // The string passed to each ReportDataSource is the dataset name that
                // TirillaFactura.rdlc binds to. Renaming one here without changing the report
                // leaves that dataset unbound.
                ReportDataSource rds = new ReportDataSource("empresa", dt);
                rv.LocalReport.DataSources.Add(rds);

                // The inner joins to Clientes and Vendedores give an empty header when the
                // invoice's Nit or Vendedor has no match. Usuarios is left-joined and no column is
                // read from it. Usuario comes from the responsable of the linked CajasAperturas
                // row, or NULL if there is none.
                da.SelectCommand.CommandText = string.Format(@"select UPPER(v.Nombres) as Vendedor, f.placa, 
                                                                                (SELECT TOP 1 responsable from CajasAperturas  ca where ca.numero=f.numerocajaapertura) as Usuario,
                                                                                ---UPPER(u.Descripcion) as Usuario,
                                                                                f.IdCaja, f.Fecha,
		                                                                        C.IdCliente, c.Nombres as NombreCliente, c.Direccion,c.Telefono, f.Anulado 
                                                                            
                                                                        from Facturas1 f
	                                                                        INNER JOIN Clientes c on f.Nit=c.IdCliente
	                                                                        left JOIN Usuarios u on u.IdUsuario=f.IdUsuario 
	                                                                        INNER JOIN Vendedores v ON f.Vendedor=v.IdVendedor 
                                                                        where f.Numero=@numero");
                da.SelectCommand.Parameters.AddWithValue("numero", strNumero);

                da.Fill(dtencabezado);
                da.SelectCommand.Parameters.Clear();

                ReportDataSource rdsencabezado = new ReportDataSource("encabezado", dtencabezado);
                rv.LocalReport.DataSources.Add(rdsencabezado);

                // Always returns one row; the count is 0 when the invoice has no rows in
                // facturasreimpresion.
                da.SelectCommand.CommandText = string.Format(@"select count(numero) as cantidadimpresion from facturasreimpresion where numero=@numero");
                da.SelectCommand.Parameters.AddWithValue("numero", strNumero);

                da.Fill(dtcantidadimpresion);
                da.SelectCommand.Parameters.Clear();

                ReportDataSource rdscantidadimpresion = new ReportDataSource("cantidadimpresion", dtcantidadimpresion);
                rv.LocalReport.DataSources.Add(rdscantidadimpresion);

                // Detail lines keep insertion order through ORDER BY ID. SubTotal is computed per
                // line, for example Cantidad 3 × Valor 1500 = 4500, before any discount.
                da.SelectCommand.CommandText = string.Format(@"select IdReferencia, Descripcion, Cantidad, Valor	,  (Cantidad * Valor) as SubTotal	
		                                                                from Facturas2
		                                                                where Numero=@numero 
		                                                                order by ID");
                da.SelectCommand.Parameters.AddWithValue("numero", strNumero);

                da.Fill(dtdetalle);
                da.SelectCommand.Parameters.Clear();

                ReportDataSource rdsdetalle = new ReportDataSource("detalle", dtdetalle);
                rv.LocalReport.DataSources.Add(rdsdetalle);

                // Header totals come straight from Facturas1. A missing tip becomes 0, and
                // impuesto treats NULL parts as 0, so valoriva 1900 with a NULL valorimpoconsumo
                // gives 1900.
                da.SelectCommand.CommandText = string.Format(@"select  ISNULL(f.valorpropina,0) as valorpropina, f.subtotal, f.valordescuento, f.total, f.valoriva, f.valorimpoconsumo, ISNULL(f.valoriva,0)+  ISNULL(f.valorimpoconsumo,0)  as impuesto
                                                                            from Facturas1 f	
                                                                            where f.Numero=@numero");
                da.SelectCommand.Parameters.AddWithValue("numero", strNumero);

                da.Fill(dttotales);
                da.SelectCommand.Parameters.Clear();

                ReportDataSource rdstotales = new ReportDataSource("totales", dttotales);
                rv.LocalReport.DataSources.Add(rdstotales);

                // Only payment lines with a positive Valor are listed, so zero-value payment
                // methods do not appear on the receipt.
                da.SelectCommand.CommandText = string.Format(@"select mp.Descripcion, fp.Valor
                                                                        from FormasPago fp inner join MediosPago mp on mp.Codigo=fp.MedioPago
                                                                        where fp.Numero=@numero and (valor)>0");
                da.SelectCommand.Parameters.AddWithValue("numero", strNumero);

                da.Fill(dtformaspago);
                da.SelectCommand.Parameters.Clear();

                ReportDataSource rdsformaspago = new ReportDataSource("formaspago", dtformaspago);
                rv.LocalReport.DataSources.Add(rdsformaspago);

                // Gives one row per payment line with positive Devuelta, under the fixed label
                // 'CAMBIO'. When no change was given the table is empty.
                da.SelectCommand.CommandText = string.Format(@"select 'CAMBIO' as Cambio, fp.Devuelta
                                                                        from FormasPago fp inner join MediosPago mp on mp.Codigo=fp.MedioPago
                                                                        where fp.Numero=@numero and (Devuelta)>0");
                da.SelectCommand.Parameters.AddWithValue("numero", strNumero);

                da.Fill(dtcambio);
                da.SelectCommand.Parameters.Clear();

                ReportDataSource rdscambio = new ReportDataSource("cambio", dtcambio);
                rv.LocalReport.DataSources.Add(rdscambio);



                // An aggregate without GROUP BY always yields one row; items is NULL when the
                // invoice has no detail lines.
                da.SelectCommand.CommandText = string.Format(@"select sum(cantidad) items from Facturas2 where numero=@numero  ");
                da.SelectCommand.Parameters.AddWithValue("numero", strNumero);


                da.Fill(dtcantidadproductos);
                da.SelectCommand.Parameters.Clear();

                ReportDataSource rdscantidadproductos = new ReportDataSource("cantidadproductos", dtcantidadproductos);
                rv.LocalReport.DataSources.Add(rdscantidadproductos);
                
                // For each resolution field, the value stored on the invoice wins over the one on
                // its Consecutivos row, through ISNULL. The prefix is repeated before both ends of
                // the range, for example prefix FE, 1 and 5000 gives "HAB DESDE FE1 HASTA FE5000".
                // Dates are formatted yyyy-mm-dd by style 120, cut to 10 characters.
                da.SelectCommand.CommandText = string.Format(@"SELECT 
                                                                    'FORMULARIO  #: ' + ISNULL(en.resolucion, c.resolucion) AS resolucion, 
                                                                    'HAB DESDE ' + ISNULL(en.prefijo, C.Prefijo) + CAST(ISNULL(en.desde, C.Desde) AS VARCHAR(50)) + 
                                                                    ' HASTA ' + ISNULL(en.prefijo, C.Prefijo) + CAST(ISNULL(en.hasta, C.Hasta) AS VARCHAR(50)) AS DesdeHasta,
                                                                    'FECHA DE FORMALIZACION: ' + CONVERT(VARCHAR(10), ISNULL(en.fecharesolucion, c.FechaResolucion), 120) + 
                                                                    ' ' + c.ObservacionesResolucion AS fecha, 
                                                                    'FECHA FIN: ' + CONVERT(VARCHAR(10), ISNULL(en.fechafinresolucion, c.fechafinresolucion), 120) AS fechafin, 
                                                                    c.cajaunica
                                                                FROM Consecutivos C 
                                                                INNER JOIN Facturas1 en ON C.IdConsecutivo = en.IdConsecutivo 
                                                                WHERE en.Numero = @numero");
                da.SelectCommand.Parameters.AddWithValue("numero", strNumero);

                da.Fill(dtresolucion);
                da.SelectCommand.Parameters.Clear();

                ReportDataSource rdsresolucion = new ReportDataSource("resolucion", dtresolucion);
                rv.LocalReport.DataSources.Add(rdsresolucion);

                // Groups lines by combined rate (iva + impoconsumo) and classification. Each price
                // is taken as tax-inclusive: Valor 11900 at 19 % gives 11900 / 1.19 = 10000; a 10
                // % discount leaves 9000; 2 units make a base of 18000 and a tax of 18000 × 0.19 =
                // 3420. Both sums are rounded to whole units after adding. A NULL, 'N' or
                // 'NINGUNO' classification is printed as GRAVADO.
                da.SelectCommand.CommandText = string.Format(@"select de.iva+de.impoconsumo as porcentaje, case when (upper(ISNULL(r.clasificacionimpuesto,'N'))='NINGUNO' OR upper(ISNULL(r.clasificacionimpuesto,'N'))='N') THEN 'GRAVADO' WHEN r.clasificacionimpuesto='impuestobolsa' THEN 'IMPUESTO A LA BOLSA' ELSE upper(r.clasificacionimpuesto) END clasificacion,
                                                                                ROUND(sum(((DE.Valor/(1+((de.iva+de.impoconsumo)/100)))-((DE.Valor/(1+((de.iva+de.impoconsumo)/100)))*(DE.descuento/100)))*DE.cantidad),0) as base,
                                                                                ROUND(SUM((((DE.Valor/(1+((de.iva+de.impoconsumo)/100)))-((DE.Valor/(1+((de.iva+de.impoconsumo)/100)))*(DE.descuento/100)))*DE.cantidad)*((de.IVA+de.impoconsumo)/100)),0) as valorimpuesto
                                                                                from Facturas2 de
                                                                                inner join Referencias r on r.idreferencia=de.idreferencia 
                                                                                where de.Numero=@numero  
                                                                                group by de.iva+de.impoconsumo, r.clasificacionimpuesto");
                da.SelectCommand.Parameters.AddWithValue("numero", strNumero);

                da.Fill(dtimpuestos);
                da.SelectCommand.Parameters.Clear();

                ReportDataSource rdsimpuestos = new ReportDataSource("impuestos", dtimpuestos);
                rv.LocalReport.DataSources.Add(rdsimpuestos);

                // This sums valor × cantidad, the same basis the discount uses, so the two
                // figures are on the same basis.
                da.SelectCommand.CommandText = string.Format(@"select  sum(valor*cantidad) as subtotal, sum((valor*cantidad) *(descuento/100))  as valordescuento
                                                                        from Facturas2 f	
                                                                        where f.Numero=@numero  ");
                da.SelectCommand.Parameters.AddWithValue("numero", strNumero);

                // Example: a line with valor 1000, cantidad 3 and descuento 10 adds 3000 to
                // subtotal and 300 to valordescuento.
                da.Fill(dtsubtotal);
                da.SelectCommand.Parameters.Clear();

                ReportDataSource rdssubtotal = new ReportDataSource("subtotal", dtsubtotal);
                rv.LocalReport.DataSources.Add(rdssubtotal);


                // Takes no invoice parameter; the table is empty when Configuracion has no
                // 'textopropina' row, and the report then gets no tip text.
                da.SelectCommand.CommandText = string.Format(@"select Valor from Configuracion where Definicion='textopropina' ");


                da.Fill(dttextopropina);
                da.SelectCommand.Parameters.Clear();

                ReportDataSource rdstextopropina = new ReportDataSource("textopropina", dttextopropina);
                rv.LocalReport.DataSources.Add(rdstextopropina);


                // The value of this setting is passed to the report as its own dataset, next to
                // both the line-by-line detail and the grouped detail below.
                da.SelectCommand.CommandText = string.Format(@"select valor from Configuracion where Definicion='agrupaimpresionentirilla'");


                da.Fill(dtAgruparDetalle);
                da.SelectCommand.Parameters.Clear();

                ReportDataSource rdsagrupaimpresionentirilla = new ReportDataSource("agrupaimpresionentirilla", dtAgruparDetalle);
                rv.LocalReport.DataSources.Add(rdsagrupaimpresionentirilla);


                // Lines with the same reference and description are merged. Valor here is the sum
                // of the unit prices, not a unit price: two lines at 1500 with quantities 1 and 2
                // give Cantidad 3, Valor 3000 and SubTotal 4500.
                da.SelectCommand.CommandText = string.Format(@"select IdReferencia, Descripcion,  sum(Cantidad) as Cantidad, sum(Valor) as Valor,  sum(Cantidad * Valor) as SubTotal 
                                                                        from Facturas2
                                                                        where Numero=@numero  
                                                                        group by IdReferencia, Descripcion");
                da.SelectCommand.Parameters.AddWithValue("numero", strNumero);

                da.Fill(dtimpresioncuentas);
                da.SelectCommand.Parameters.Clear();

                ReportDataSource rdsdetalleagrupado = new ReportDataSource("detalleagrupado", dtimpresioncuentas);
                rv.LocalReport.DataSources.Add(rdsdetalleagrupado);

                // Both the report definition and the temp folder are looked up under the
                // executable's base directory. If the temp subfolder does not exist, creating the
                // PDF file throws.
                root = AppDomain.CurrentDomain.BaseDirectory;

                reportPath = System.IO.Path.Combine(root, "TirillaFactura.rdlc");

                Warning[] warnings;
                string[] streamids;
                string mimeType;
                string encoding;
                string extension;
                rv.LocalReport.ReportPath = reportPath;
                rv.LocalReport.EnableExternalImages = true;
                rv.ShowParameterPrompts = true;
                // Passes the invoice number into the report as its "numero" parameter, next to the
                // datasets already bound.
                ReportParameter p1 = new ReportParameter("numero", strNumero);
                rv.LocalReport.SetParameters(p1);
                rv.RefreshReport();
                
                // A fresh GUID file name keeps prints that run at the same time from writing to
                // the same temporary file.
                string archivo = Guid.NewGuid().ToString();
                // Rendering to "PDF" with null device info uses the renderer's default settings
                // and returns the whole document as one byte array.
                byte[] bytes = rv.LocalReport.Render(
                   "PDF", null, out mimeType, out encoding, out extension,
                   out streamids, out warnings);

                string pdfPath = System.IO.Path.Combine(root + "temp\\", archivo  + ".pdf");
                // FileMode.Create creates the file or truncates an existing one; the file must be
                // complete on disk before Spire loads it from that path.
                using (System.IO.FileStream stream = new System.IO.FileStream(pdfPath, System.IO.FileMode.Create))
                {
                    stream.Write(bytes, 0, bytes.Length);
                    stream.Close();
                }
                
                // Create a new PdfDocument object
                Spire.Pdf.PdfDocument pdf = new Spire.Pdf.PdfDocument();

                // Load a source pdf file
                pdf.LoadFromFile(pdfPath);

                // The printer is picked in steps: the name returned for the logged-in user is used
                // if it is not empty, and a non-empty "nombreimpresorafacturas" setting then
                // overrides it. If both are empty, PrinterName is never set here.
                string nombreimpresora = clsUsuario.nombreimpresora(drarolorLogin.IdUsuario);

                if (nombreimpresora != "")
                    pdf.PrinterName = nombreimpresora;


                string nombreimpresorafacturas = System.Configuration.ConfigurationManager.AppSettings["nombreimpresorafacturas"];

                if (!string.IsNullOrEmpty(nombreimpresorafacturas))
                    pdf.PrinterName = nombreimpresorafacturas;

                // A positive "numerocopiasfacturas" setting decides the number of copies. An
                // empty, zero or negative value falls back to the count held by drarolorLogin. If that
                // count is 0 or less, the loops print nothing. A non-numeric setting makes
                // int.Parse throw, and the error form is shown.
                string numerocopiasfacturas = System.Configuration.ConfigurationManager.AppSettings["numerocopiasfacturas"];

                if(!string.IsNullOrEmpty(numerocopiasfacturas))
                {
                    if (int.Parse(numerocopiasfacturas.Trim()) > 0)
                    {
                        // Example: a setting of "2" prints twice, whatever
                        // drarolorLogin.NumeroCopiasFactura holds. The bound is parsed again on
                        // each pass through the loop condition.
                        for (var vezImpresion = 1; vezImpresion <= int.Parse(numerocopiasfacturas.Trim()); vezImpresion++)
                        {
                            pdf.PrintDocument.Print();
                        }
                    }
                    else
                    {
                        // Reached when the setting parses to 0 or a negative number.
                        for (var vezImpresion = 1; vezImpresion <= drarolorLogin.NumeroCopiasFactura; vezImpresion++)
                        {
                            pdf.PrintDocument.Print();
                        }
                    }
                }
                else
                {
                    // Reached when the setting is missing or empty.
                    for (var vezImpresion = 1; vezImpresion <= drarolorLogin.NumeroCopiasFactura; vezImpresion++)
                    {
                        pdf.PrintDocument.Print();
                    }
                }





                // Close the document and dispose resources
                pdf.Dispose();

                // The temporary PDF is removed only on the success path, after the Spire document
                // is disposed. An exception earlier in the try block skips this step and leaves
                // the file in place.
                if (System.IO.File.Exists(root + "temp\\\\" + archivo + ".pdf"))
                    System.IO.File.Delete(root + "temp\\\\" + archivo + ".pdf");


            }
            catch (Exception ex)
            {
                // Any failure in the try block, such as a query, a missing report file, a
                // non-numeric copy count, rendering or printing, is shown modally and then
                // swallowed.
                SELRAZO.Formularios.frmErrores frm = new SELRAZO.Formularios.frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog();
                frm.Dispose();
            }
            finally
            {
                // The state check is needed because Open may have failed or never run before the
                // exception; Close is called only on a connection that is actually open.
                if (cn.State == ConnectionState.Open)
                    cn.Close();

                da.Dispose();
                cn.Dispose();
                dtcantidadimpresion.Dispose();
                dtdetalle.Dispose();
                dt.Dispose();
                dtencabezado.Dispose();
                dttotales.Dispose();
                dtformaspago.Dispose();
                dtcambio.Dispose();
                dtcantidadproductos.Dispose();
                dtresolucion.Dispose();
                dtimpuestos.Dispose();
                dtsubtotal.Dispose();
                dttextopropina.Dispose();
                rv.Dispose();
            }
        }
    }
}
