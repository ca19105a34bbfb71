/*
 * Renders one sale invoice as a fixed-width text receipt and prints it. One connection and one
 * data adapter run a series of queries that fill separate tables: the issuer, the invoice header,
 * its lines, totals, payments, change, numbering range, tax and discount breakdowns, and
 * configuration texts. Each query clears the adapter's parameters before the next one reuses the
 * same command. The text is built in a memo control line by line, with column widths derived from
 * a per-printer character width clamped to 32–48. The result goes either to a graphic print
 * document or as raw text followed by a cut sequence, once per configured copy.
 */
using System;
using System.Linq;
using System.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DIANCore;
using System.ServiceModel;
using System.Net.Http;

using SELRAZO.Formularios;
using DevExpress.Data;
using System.Runtime.Serialization.Formatters.Binary;
using Newtonsoft.Json;
using System.Net.Security;
using System.Xml.Serialization;
using System.Web.Services;
using System.Windows.Forms;
using ExcelDataReader;
using SpireDev = Spire.Pdf;
using System.Configuration;
using RawPrint;


namespace SELRAZO.ReglasNegocio
{
    public partial class General
    {
        #region Fctura Texto
        /// <summary>
        /// Builds the short receipt for one invoice number as plain text and sends it to the
        /// receipt printer. When bd_Admin is not empty, the connection string is the "globalConexion"
        /// entry of the .config file it names; otherwise the program's own entry is used. Any exception,
        /// including a parse failure on data, is shown in the error dialog and nothing more is
        /// printed. The finally block always closes the connection and disposes the adapter and
        /// tables.
        /// </summary>
        public static void ImprimirFacturaTextoCorta(string strNumero, string bd_Admin)
        {
            // Created before the try so the finally block can close and dispose them whatever step
            // fails.
            System.Data.SqlClient.SqlConnection Conect = new System.Data.SqlClient.SqlConnection();
            System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter();
            System.Data.DataTable dt = new System.Data.DataTable();
            System.Data.DataTable dtFactura = new System.Data.DataTable();
            System.Data.DataTable dtImpresiones = new System.Data.DataTable();
            System.Data.DataTable dtProductos = new System.Data.DataTable();
            System.Data.DataTable dtpagos = new System.Data.DataTable();
            System.Data.DataTable dtCambio = new System.Data.DataTable();
            System.Data.DataTable dtItems = new System.Data.DataTable();
            System.Data.DataTable dtResolucion = new System.Data.DataTable();
            System.Data.DataTable dtImpuestos = new System.Data.DataTable();
            System.Data.DataTable dtDescuento1 = new System.Data.DataTable();
            System.Data.DataTable dtDescuento = new System.Data.DataTable();
            System.Data.DataTable dtPiepagina = new System.Data.DataTable();
            System.Data.DataTable dtPiepagina1 = new System.Data.DataTable();
            System.Data.DataTable dtTextoFactura = new System.Data.DataTable();
            System.Data.DataTable dtTelepartner = new System.Data.DataTable();
            System.Data.DataTable dtagruparimpresion = new System.Data.DataTable();

            // Serves two roles: its PrinterSettings.PrinterName is the printer chosen below, which
            // also drives the width and feed-line lookups, and it is the print document used when
            // TipoImpresion is "2".
            PC.PCPrint printdoc2 = new PC.PCPrint();

            try
            {
                if (!string.IsNullOrEmpty(bd_Admin))
                {
                    // Loads bd_Admin as a configuration file. If that file has no globalConexion
                    // entry, the indexer yields null, the property access throws, and the catch
                    // shows the error.
                    Conect.ConnectionString = ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap { ExeConfigFilename = bd_Admin }, ConfigurationUserLevel.None).ConnectionStrings.ConnectionStrings["globalConexion"].ConnectionString;
                }
                else
                {
                    Conect.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                }
                Conect.Open();
                // One command object is reused for every query. Because the connection is already
                // open, each Fill leaves it open, so all reads share a single session until the
                // finally block.
                da.SelectCommand = new System.Data.SqlClient.SqlCommand();
                da.SelectCommand.Connection = Conect;


                // Issuer data. Later code reads only row 0 and assumes it exists wherever it
                // indexes dt.Rows[0] outside a row-count check.
                da.SelectCommand.CommandText = string.Format(@"SELECT te.Nit, te.RazonSocial, te.NombreComercial, te.Direccion, te.Telefono, te.Celular, te.Logo, te.email, te.TipoEmpresa, (SELECT TOP 1 descripcion from tipoempresa where codigo=te.TipoEmpresa) as descriptipoempresa, te.autoretenedor
                                                                        FROM InformacionEmpresa te");

                da.Fill(dt);

                da.SelectCommand.Parameters.Clear();



                // Header query. The inner joins on Clientes and Vendedores mean an invoice without
                // a matching client or seller returns no row, and the whole customer block below
                // is skipped. Usuarios is a left join, so Usuario may be empty. Branch name, phone
                // and address come from the branch that matches both the invoice's idsede and its
                // client Nit.
                da.SelectCommand.CommandText = string.Format(@"select UPPER(v.Nombres) as Vendedor, f.IdUsuario, f.placa, (SELECT TOP 1 modelo from Vehiculos where placa=f.placa) as Mesa, UPPER(u.Descripcion) as Usuario, f.IdCaja, f.Fecha,
		                                                                        C.IdCliente, c.dv, c.Nombres as NombreCliente, c.Direccion,c.Telefono, f.Anulado,  (select s.descripcion from Sucursales s where s.Codigo=f.idsede and s.idcliente=f.Nit) as NombreSede, 
                                                                                (SELECT TOP 1 s.telefono from Sucursales s where s.Codigo=f.idsede and s.idcliente=f.Nit) as TelefonoSede, 
                                                                                (SELECT TOP 1 s.direccion from Sucursales s where s.Codigo=f.idsede and s.idcliente=f.Nit) as DireccionSede,
                                                                                (SELECT TOP 1 responsable from CajasAperturas  ca where ca.numero=f.numerocajaapertura) as Responsable
                                                                        from Facturas1 f
	                                                                        INNER JOIN Clientes c on f.Nit=c.IdCliente 
	                                                                        left JOIN Usuarios u on u.IdUsuario=f.IdUsuario 
	                                                                        INNER JOIN Vendedores v ON f.Vendedor=v.IdVendedor 
                                                                        where f.Numero=@numero");

                da.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                da.Fill(dtFactura);


                // Each query clears the parameter collection before reusing the command; adding
                // "numero" a second time without the clear would leave a duplicate parameter on
                // the command.
                da.SelectCommand.Parameters.Clear();

                da.SelectCommand.CommandText = string.Format(@"select ISNULL(count(numero),0) as cantidadimpresion from facturasreimpresion where numero=@numero");

                da.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                da.Fill(dtImpresiones);

                da.SelectCommand.Parameters.Clear();

                // Reads the configuration flag that decides whether identical product lines are
                // merged on the receipt.
                da.SelectCommand.CommandText = string.Format(@"select valor from Configuracion where Definicion='agrupaimpresionentirilla'");

                da.Fill(dtagruparimpresion);
                da.SelectCommand.Parameters.Clear();

                // Three paths fill dtProductos with the same columns: merged when the flag row
                // exists and its value is "1", one row per invoice line otherwise, and one row per
                // line when the flag row is absent.
                if (dtagruparimpresion.Rows.Count > 0)
                {
                    if (dtagruparimpresion.Rows[0]["valor"].ToString() == "1")
                    {
                        // Lines sharing reference, description, unit, unit price and hidden flag
                        // collapse into one, with their quantities summed and the subtotal
                        // recomputed. Example: two lines of the same reference at 3000 with
                        // quantities 1 and 2 become one line with quantity 3 and subtotal 9000.
                        // MIN(de.ID) keeps the order in which each product first appeared. The
                        // join here compares references case-insensitively through UPPER.
                        da.SelectCommand.CommandText = string.Format(@"Select de.IdReferencia, 
                                                                               de.Descripcion,  
                                                                               sum(de.Cantidad) as Cantidad, 
                                                                               de.Valor as Valor,  
                                                                               sum(de.Cantidad) * de.Valor as SubTotal, 
                                                                               r.IdUnidad, 
                                                                               de.oculto	
                                                                        from Facturas2 de
                                                                        inner join Referencias r on UPPER(de.IdReferencia) = UPPER(r.IdReferencia)
                                                                        where de.Numero = @numero 
                                                                        group by de.IdReferencia, 
                                                                                 de.Descripcion, 
                                                                                 r.IdUnidad, 
                                                                                 de.Valor, 
                                                                                 de.oculto
                                                                        order by MIN(de.ID)");

                        da.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                        da.Fill(dtProductos);

                        da.SelectCommand.Parameters.Clear();
                    }
                    else
                    {
                        // Ungrouped listing in insertion order, with SubTotal computed per line as
                        // quantity times unit price.
                        da.SelectCommand.CommandText = string.Format(@"Select de.IdReferencia, de.Descripcion, de.Cantidad, de.Valor, (de.Cantidad * de.Valor) as SubTotal, r.IdUnidad, de.oculto	
		                                                                from Facturas2 de
                                                                        inner join Referencias r on de.IdReferencia=r.IdReferencia 
		                                                                where de.Numero=@numero 
		                                                                order by de.ID");

                        da.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                        da.Fill(dtProductos);

                        da.SelectCommand.Parameters.Clear();
                    }
                }
                else
                {
                    da.SelectCommand.CommandText = string.Format(@"select de.IdReferencia, de.Descripcion, de.Cantidad, de.Valor,  (de.Cantidad * de.Valor) as SubTotal, r.IdUnidad, de.oculto	
		                                                                from Facturas2 de
                                                                        inner join Referencias r on de.IdReferencia=r.IdReferencia 
		                                                                where de.Numero=@numero 
		                                                                order by de.ID");

                    da.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                    da.Fill(dtProductos);

                    da.SelectCommand.Parameters.Clear();
                }

                // Invoice-level totals taken from the stored header; of these columns the receipt
                // prints only total.
                da.SelectCommand.CommandText = string.Format(@"select  ISNULL(f.valorpropina,0) as valorpropina, f.subtotal, f.valordescuento, f.total, f.valoriva, f.valorimpoconsumo, ISNULL(f.valoriva,0)+  ISNULL(f.valorimpoconsumo,0)  as impuesto
                                                                            from Facturas1 f	
                                                                            where f.Numero=@numero");

                da.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                da.Fill(dtPiepagina);

                da.SelectCommand.Parameters.Clear();

                // Only payment rows with a positive amount are listed, each labelled with its
                // payment-method description.
                da.SelectCommand.CommandText = string.Format(@"select mp.Descripcion, fp.Valor
                                                                        from FormasPago fp inner join MediosPago mp on mp.Codigo=fp.MedioPago
                                                                        where fp.Numero=@numero and (valor)>0");

                da.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                da.Fill(dtpagos);

                da.SelectCommand.Parameters.Clear();

                // Change rows use a constant CAMBIO label so the printing loop can treat them like
                // payment rows.
                da.SelectCommand.CommandText = string.Format(@"select 'CAMBIO' as Cambio, fp.Devuelta
                                                                        from FormasPago fp inner join MediosPago mp on mp.Codigo=fp.MedioPago
                                                                        where fp.Numero=@numero and (Devuelta)>0");

                da.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                da.Fill(dtCambio);

                da.SelectCommand.Parameters.Clear();


                da.SelectCommand.CommandText = string.Format(@"select sum(cantidad) items from Facturas2 where numero=@numero  ");

                da.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                da.Fill(dtItems);

                da.SelectCommand.Parameters.Clear();


                // Numbering-range data. Each ISNULL prefers the value stored on the invoice and
                // falls back to the consecutive's. Example: invoice prefix, from and to all null,
                // consecutive prefix FE, range 1 to 1000 and no tiporesolucion give "HAB DESDE FE1
                // HASTA FE1000". Style 120 cut to 10 characters prints dates as yyyy-mm-dd.
                // Because of the inner join, an invoice without a consecutive yields no row.
                da.SelectCommand.CommandText = string.Format(@"SELECT  
                                                                    ISNULL(en.resolucion, c.resolucion) AS resolucion, 

                                                                    ISNULL(c.tiporesolucion, 'HAB') + ' DESDE ' + ISNULL(en.prefijo, C.Prefijo) + ISNULL(en.desde, C.Desde) + ' HASTA ' + ISNULL(en.prefijo, C.Prefijo) + ISNULL(en.hasta, C.Hasta) AS DesdeHasta, 

                                                                    'FECHA DE FORMALIZACION: ' + CONVERT(VARCHAR(10), ISNULL(en.fecharesolucion, c.FechaResolucion), 120) AS fecha, 

                                                                    'FECHA FIN: ' + CONVERT(VARCHAR(10), ISNULL(en.fechafinresolucion, c.fechafinresolucion), 120) AS fechafin, 

                                                                    c.cajaunica, 

                                                                    c.tipodocumentofact, 

                                                                    c.Consecutivo, 

                                                                    c.ObservacionesResolucion, 

                                                                    (SELECT TOP 1 serial FROM Cajas c WHERE c.idcaja = en.idcaja) AS serial

                                                                FROM Consecutivos C 

                                                                INNER JOIN Facturas1 en ON C.IdConsecutivo = en.IdConsecutivo 

                                                                WHERE en.Numero = @numero");


                da.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                da.Fill(dtResolucion);

                da.SelectCommand.Parameters.Clear();


                // Tax breakdown per combined rate (IVA plus consumption tax). The unit price is
                // treated as tax-inclusive: it is divided by 1 + rate/100, reduced by the line
                // discount percentage, and multiplied by quantity to give the base; the tax is
                // base times rate/100. Both are rounded to whole units. Example: price 11900, rate
                // 19, no discount, quantity 2 gives base 20000 and tax 3800.
                da.SelectCommand.CommandText = string.Format(@"select de.iva+de.impoconsumo  as porcentaje, 
                                                                                ROUND(sum(((DE.Valor/(1+((de.iva+de.impoconsumo)/100)))-((DE.Valor/(1+((de.iva+de.impoconsumo)/100)))*(DE.descuento/100)))*DE.cantidad),0) as base,
                                                                                ROUND(SUM((((DE.Valor/(1+((de.iva+de.impoconsumo)/100)))-((DE.Valor/(1+((de.iva+de.impoconsumo)/100)))*(DE.descuento/100)))*DE.cantidad)*((de.IVA+de.impoconsumo)/100)),0) as valorimpuesto
                                                                                from Facturas2 de
                                                                                where de.Numero=@numero 
                                                                                group by de.iva+de.impoconsumo");

                da.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                da.Fill(dtImpuestos);

                da.SelectCommand.Parameters.Clear();


                // Only lines with a non-zero discount, grouped by percentage. Example: 10% on 2 ×
                // 5000 gives base 10000 and discount 1000.
                da.SelectCommand.CommandText = string.Format(@"select de.descuento, sum(de.valor*de.cantidad) BaseDescuento, sum((de.valor*de.cantidad)*(de.descuento/100)) ValorDescuento
                                                                        from Facturas2 de
                                                                        where de.descuento<>0 and de.Numero=@numero  
                                                                        group by de.descuento");

                da.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                da.Fill(dtDescuento1);

                da.SelectCommand.Parameters.Clear();


                // With no GROUP BY this aggregate always returns exactly one row; only
                // valordescuento is read later.
                da.SelectCommand.CommandText = string.Format(@"select  sum(valor) as subtotal, sum((valor*cantidad) *(descuento/100)) as valordescuento
                                                                        from Facturas2 f	
                                                                        where f.Numero=@numero");

                da.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                da.Fill(dtDescuento);

                da.SelectCommand.Parameters.Clear();


                da.SelectCommand.CommandText = string.Format(@"select Valor from Configuracion where Definicion='textopropina' ");


                da.Fill(dtPiepagina1);

                da.SelectCommand.Parameters.Clear();

                da.SelectCommand.CommandText = string.Format(@"select texto from textoenfactura where estado='1' ");


                da.Fill(dtTextoFactura);

                da.SelectCommand.Parameters.Clear();



                // Printer name stored for the logged-in user. It is applied only when non-empty;
                // otherwise the print document keeps its own default name.
                string impresoraenparametrizacion = clsUsuario.nombreimpresora(drarolorLogin.IdUsuario);
                if (impresoraenparametrizacion != "")
                {
                    printdoc2.PrinterSettings.PrinterName = impresoraenparametrizacion;
                }


                // When the application setting is present, it overrides the user's printer, so the
                // setting takes precedence.
                string impresoraenconfig = ConfigurationManager.AppSettings["nombreimpresorafacturas"];
                if (!string.IsNullOrEmpty(impresoraenconfig))
                {
                    printdoc2.PrinterSettings.PrinterName = impresoraenconfig;
                }



                // The memo's Text is used as the accumulating receipt buffer. Every section
                // appends to it, and it is disposed after printing.
                DevExpress.XtraEditors.MemoEdit memo = new DevExpress.XtraEditors.MemoEdit();

                string detalle = "";
                decimal totalantesdeimpuesto = 0;
                decimal valordescuento = 0;
                decimal valorpropina = 0;

                int margeneimpresora = 39;
                // Characters per line for the chosen printer. The starting value of 39 is replaced
                // by this lookup, and the result is then clamped.
                margeneimpresora = clsImpresoras.margeimpresora(printdoc2.PrinterSettings.PrinterName);

                // The clamp keeps the width within 32–48, which every padding expression below
                // relies on. Example: a reported 58 becomes 48, and 20 becomes 32. Many widths are
                // written as N-(48-w), which is N at 48 and shrinks one for one as the printer
                // narrows.
                if (margeneimpresora  > 48)
                    margeneimpresora = 48;
                if (margeneimpresora < 32)
                    margeneimpresora = 32;

                // The aggregate row is rounded to a whole amount. If the invoice has no lines, SUM
                // returns NULL, the text is empty, decimal.Parse throws, and the catch shows the
                // error, so nothing is printed.
                for (int j = 0; j < dtDescuento.Rows.Count; j++)
                {
                    valordescuento = Math.Round(decimal.Parse(dtDescuento.Rows[j]["valordescuento"].ToString()), 0);
                }

                if (dt.Rows.Count > 0)
                {
                    // A configured trade name in the application settings replaces the issuer's
                    // NombreComercial from the database.
                    if (!string.IsNullOrEmpty(System.Configuration.ConfigurationManager.AppSettings["nombrecomercial"]))
                        detalle = System.Configuration.ConfigurationManager.AppSettings["nombrecomercial"].ToString();
                    else
                        detalle = dt.Rows[0]["NombreComercial"].ToString();
                        // Despite its indentation, this line is outside the else and runs in both
                        // branches. Centering works in two steps: the inner format right-aligns
                        // the text in (w+len)/2 columns, and the outer one left-aligns that in w
                        // columns. Example: w=40 and "NIT: 123" (8 characters) gives 16 leading
                        // spaces, then padding to 40. Text longer than w is not cut.
                        memo.Text= memo.Text+ string.Format("{0,-" + margeneimpresora + "}", string.Format("{0," + ((margeneimpresora + detalle.Length) / 2).ToString() + "}", detalle)) + Environment.NewLine;
                    detalle = "NIT: " + dt.Rows[0]["Nit"].ToString();
                    memo.Text = memo.Text+ string.Format("{0,-" + margeneimpresora + "}", string.Format("{0," + ((margeneimpresora + detalle.Length) / 2).ToString() + "}", detalle)) + Environment.NewLine;
                    detalle = dt.Rows[0]["RazonSocial"].ToString();
                    memo.Text = memo.Text + string.Format("{0,-" + margeneimpresora + "}", string.Format("{0," + ((margeneimpresora + detalle.Length) / 2).ToString() + "}", detalle)) + Environment.NewLine;
                    detalle = dt.Rows[0]["Direccion"].ToString();
                    memo.Text = memo.Text + string.Format("{0,-" + margeneimpresora + "}", string.Format("{0," + ((margeneimpresora + detalle.Length) / 2).ToString() + "}", detalle)) + Environment.NewLine;
                    if (dt.Rows[0]["Telefono"].ToString() != "")
                    {
                        detalle = "TELEFONO: " + dt.Rows[0]["Telefono"].ToString();
                        memo.Text = memo.Text + string.Format("{0,-" + margeneimpresora + "}", string.Format("{0," + ((margeneimpresora + detalle.Length) / 2).ToString() + "}", detalle)) + Environment.NewLine;
                    }
                    if (dt.Rows[0]["Celular"].ToString() != "")
                    {
                        detalle = "CELULAR: " + dt.Rows[0]["Celular"].ToString();
                        memo.Text = memo.Text + string.Format("{0,-" + margeneimpresora + "}", string.Format("{0," + ((margeneimpresora + detalle.Length) / 2).ToString() + "}", detalle)) + Environment.NewLine;
                    }
                }
                // PadRight on a three-character seed with '=' produces a rule exactly w characters
                // long, because w is at least 32.
                memo.Text = memo.Text + "===".PadRight(margeneimpresora, '=') + Environment.NewLine;

                if (dt.Rows.Count > 0)
                {
                    // Requires a row in dtResolucion. If the join found none, Rows[0] throws and
                    // the catch shows the error, so nothing is printed. An explicit document type
                    // name on the consecutive wins over the tax-regime switch below.
                    if (!string.IsNullOrEmpty(dtResolucion.Rows[0]["tipodocumentofact"].ToString().Trim()))
                    {
                        detalle = dtResolucion.Rows[0]["tipodocumentofact"].ToString().Trim().ToUpper() + ": " + strNumero;
                        memo.Text = memo.Text + detalle + Environment.NewLine;
                    }
                    else
                    {
                        // Regime codes RS, NORESP, or an empty code print the equivalent-document
                        // title; any other code prints the POS sales invoice title.
                        switch (dt.Rows[0]["tipoempresa"].ToString())
                        {
                            case "RS":
                            case "":
                            case "NORESP":
                                detalle = "DOCUMENTO EQUIVALENTE: " + strNumero;
                                memo.Text = memo.Text + detalle + Environment.NewLine;
                                break;
                            default:
                                detalle = "FACTURA DE VENTA POS: " + strNumero;
                                memo.Text = memo.Text + detalle + Environment.NewLine;
                                break;
                        }
                    }
                }
                // The whole date, table, cashier and customer block is skipped when the header
                // query returned no row.
                if (dtFactura.Rows.Count > 0)
                {
                    detalle = "FECHA:  " + dtFactura.Rows[0]["Fecha"].ToString();
                    memo.Text = memo.Text + detalle + Environment.NewLine;
                    // Terminal type decides the label for the Mesa value: PELQ and CARN print it
                    // as PUESTO, TEXT and ALMA omit it, and every other type prints it as MESA.
                    // The value itself is the model of the vehicle whose plate is on the invoice.
                    switch (drarolorLogin.Tipo_TPV)
                    {
                        case "PELQ":
                        case "CARN":
                            detalle = "PUESTO:   " + dtFactura.Rows[0]["Mesa"].ToString();
                            memo.Text = memo.Text + detalle + Environment.NewLine;
                            break;
                        case "TEXT":
                        case "ALMA":
                            break;
                        default:
                            detalle = "MESA:   " + dtFactura.Rows[0]["Mesa"].ToString();
                            memo.Text = memo.Text + detalle + Environment.NewLine;
                            break;
                    }

                    // Uses the responsible person of the cash opening when one exists; otherwise
                    // it uses the user description, which may be empty because Usuarios is
                    // left-joined.
                    detalle = "CAJA:  " + dtFactura.Rows[0]["IdCaja"].ToString() + "  CAJERO:" + (dtFactura.Rows[0]["Responsable"].ToString() == "" ? dtFactura.Rows[0]["Usuario"].ToString() : dtFactura.Rows[0]["Responsable"].ToString());
                    memo.Text = memo.Text + detalle + Environment.NewLine;

                    // An empty cajaunica is treated as false. Any other text must be a .NET
                    // boolean literal such as True or False, or bool.Parse throws into the catch.
                    if (bool.Parse(dtResolucion.Rows[0]["cajaunica"].ToString().Trim() != "" ? dtResolucion.Rows[0]["cajaunica"].ToString() : false.ToString()))
                    {
                        detalle = "CAJA UNICA ";
                        memo.Text = memo.Text + detalle + Environment.NewLine;
                    }
                    // A voided invoice gets a centered banner, and the rest of the receipt still
                    // prints.
                    if (bool.Parse(dtFactura.Rows[0]["Anulado"].ToString()))
                    {
                        detalle = "===DOCUMENTO ANULADO===";
                        memo.Text = memo.Text + string.Format("{0,-" + margeneimpresora + "}", string.Format("{0," + ((margeneimpresora + detalle.Length) / 2).ToString() + "}", detalle)) + Environment.NewLine;
                    }
                    memo.Text = memo.Text + "---".PadRight(margeneimpresora, '-') + Environment.NewLine;
                    detalle = "CLIENTE:    " + dtFactura.Rows[0]["NombreCliente"].ToString();
                    memo.Text = memo.Text + detalle + Environment.NewLine;
                    // The check digit is appended after a hyphen only when present, so an id of
                    // 900123 with dv 4 prints as 900123-4.
                    if (string.IsNullOrEmpty(dtFactura.Rows[0]["dv"].ToString()))
                        detalle = "CEDULA/NIT: " + dtFactura.Rows[0]["IdCliente"].ToString();
                    else
                        detalle = "CEDULA/NIT: " + dtFactura.Rows[0]["IdCliente"].ToString() + "-" + dtFactura.Rows[0]["dv"].ToString();
                    memo.Text = memo.Text + detalle + Environment.NewLine;

                    // When the client id equals this fixed literal, the phone, address and branch
                    // lines are left out.
                    if (dtFactura.Rows[0]["IdCliente"].ToString() != "222222222222")
                    {
                        detalle = "TELEFONO:   " + dtFactura.Rows[0]["Telefono"].ToString();
                        memo.Text = memo.Text + detalle + Environment.NewLine;
                        detalle = "DIRECCIÓN:  " + dtFactura.Rows[0]["Direccion"].ToString();
                        memo.Text = memo.Text + detalle + Environment.NewLine;
                        // Each branch line prints only when its subquery found a value, so branch
                        // phone and address can appear without the branch name.
                        if (dtFactura.Rows[0]["NombreSede"].ToString() != "")
                        {
                            detalle = "SEDE: " + dtFactura.Rows[0]["NombreSede"].ToString();
                            memo.Text = memo.Text + detalle + Environment.NewLine;
                        }

                        if (dtFactura.Rows[0]["TelefonoSede"].ToString() != "")
                        {
                            detalle = "TElEFONO SEDE: " + dtFactura.Rows[0]["TelefonoSede"].ToString();
                            memo.Text = memo.Text + detalle + Environment.NewLine;
                        }


                        if (dtFactura.Rows[0]["DireccionSede"].ToString() != "")
                        {
                            detalle = "DIRECCION SEDE: " + dtFactura.Rows[0]["DireccionSede"].ToString();
                            memo.Text = memo.Text + detalle + Environment.NewLine;
                        }
                    }
                }
                memo.Text = memo.Text + "==".PadRight(margeneimpresora, '=') + Environment.NewLine;
                // The wide layout is used for every width above 32. For widths from 37 to 48 the
                // header columns add up to exactly w: 7 + (17-(48-w)) + 4×6. At 48, DESCR gets 17
                // columns; at 40 it gets 9. Below 37 the description label is longer than its pad
                // width, so the header runs past w.
                if (margeneimpresora > 32)
                {
                    memo.Text = memo.Text + "CODIGO".PadRight(7) + "|DESCR".PadRight(17-(48-margeneimpresora)) + "|UND".PadRight(6) + "|CANT".PadRight(6) + "|VALOR".PadRight(6) + "|TOTAL".PadRight(6) + Environment.NewLine;
                    memo.Text = memo.Text + "-----".PadRight(margeneimpresora, '-') + Environment.NewLine;
                }
                else
                {
                    // The narrow layout is used only when the width is exactly 32, the clamp's
                    // floor.
                    memo.Text = memo.Text + "CANT".PadRight(5) + "|DESCRIPCION".PadRight(26) + "|VALOR".PadRight(10) + Environment.NewLine;
                    memo.Text = memo.Text + "-----".PadRight(margeneimpresora, '-') + Environment.NewLine;
                }
                // Quantity decimals for the wide layout: CARN terminals show 3,
                // DOMI/TEXT/ALMA/FPOS use the inventory decimal setting (a non-numeric value
                // throws into the catch), and all other terminals show none. Example: quantity 1.5
                // prints as "1.500" with 3 decimals and "2" with 0.
                int cantidaddecimaleso = 0;
                if (margeneimpresora > 32)
                {
                    switch (drarolorLogin.Tipo_TPV)
                    {
                        case "CARN":
                            cantidaddecimaleso = 3;
                            break;
                        case "DOMI":
                        case "TEXT":
                        case "ALMA":
                        case "FPOS":
                            cantidaddecimaleso = int.Parse(drarolorLogin.NumDecimalInventario);
                            break;
                        default:
                            cantidaddecimaleso = 0;
                            break;
                    }
                    for (int i = 0; i < dtProductos.Rows.Count; i++)
                    {
                        // A line is skipped only when it is hidden and its unit price is zero or
                        // negative. An empty hidden flag counts as false, so such lines print.
                        // Skipped lines also stay out of the SUBTOTAL sum.
                        if (bool.Parse(dtProductos.Rows[i]["oculto"].ToString() == "" ? "False" : dtProductos.Rows[i]["oculto"].ToString()) && decimal.Parse(dtProductos.Rows[i]["Valor"].ToString()) <= 0)
                        {

                        }
                        else
                        {
                            // Descriptions longer than 40-(48-w) characters are cut to that
                            // length. Example: 40 characters at w=48, or 28 at w=36. Shorter
                            // descriptions are trimmed and printed whole after the reference,
                            // which is padded to 8 columns.
                            if (dtProductos.Rows[i]["Descripcion"].ToString().Length > 40-(48-margeneimpresora))
                                memo.Text = memo.Text + dtProductos.Rows[i]["IdReferencia"].ToString().Trim().PadRight(8) + dtProductos.Rows[i]["Descripcion"].ToString().Substring(0, 40-(48 - margeneimpresora)).PadRight(30 - (48 - margeneimpresora)) + Environment.NewLine;
                            else
                                memo.Text = memo.Text + dtProductos.Rows[i]["IdReferencia"].ToString().Trim().PadRight(8) + dtProductos.Rows[i]["Descripcion"].ToString().Trim() + Environment.NewLine;

                            // Second row of each item: unit padded to 8, quantity to 7, then unit
                            // price and line subtotal, each with a literal "$" and formatted as
                            // currency with no decimals in the current culture.
                            memo.Text = memo.Text + dtProductos.Rows[i]["IdUnidad"].ToString().Trim().PadRight(8) + decimal.Parse(dtProductos.Rows[i]["Cantidad"].ToString()).ToString("F" + cantidaddecimaleso).PadRight(7) + "$" + decimal.Parse(dtProductos.Rows[i]["Valor"].ToString()).ToString("c0").PadRight(10) + "$" + decimal.Parse(dtProductos.Rows[i]["Subtotal"].ToString()).ToString("c0").PadRight(9) + Environment.NewLine;
                            // SUBTOTAL is the sum of each printed line's subtotal rounded to a
                            // whole amount. Example: 3 × 333.33 = 999.99 adds 1000.
                            totalantesdeimpuesto = totalantesdeimpuesto + Math.Round(decimal.Parse(dtProductos.Rows[i]["SubTotal"].ToString()), 0);
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < dtProductos.Rows.Count; i++)
                    {
                        if (bool.Parse(dtProductos.Rows[i]["oculto"].ToString() == "" ? "False" : dtProductos.Rows[i]["oculto"].ToString()) && decimal.Parse(dtProductos.Rows[i]["Valor"].ToString()) <= 0)
                        {

                        }
                        else
                        {
                            // Narrow items take two rows: quantity padded to 4 and description
                            // padded to 28, or cut to its first 28 characters when longer, then
                            // the line subtotal indented 20 spaces.
                            if (dtProductos.Rows[i]["Descripcion"].ToString().Length <= 28)
                            {
                                memo.Text = memo.Text + decimal.Parse(dtProductos.Rows[i]["Cantidad"].ToString()).ToString("c0").PadRight(4) +
                                    dtProductos.Rows[i]["Descripcion"].ToString().PadRight(28) + Environment.NewLine;
                                memo.Text = memo.Text + " ".PadRight(20) + "$ " + decimal.Parse(dtProductos.Rows[i]["SubTotal"].ToString()).ToString("c0") + Environment.NewLine;
                            }
                            else
                            {
                                memo.Text = memo.Text + string.Format("{0:c}", decimal.Parse(dtProductos.Rows[i]["Cantidad"].ToString()).ToString("c0")).PadRight(4) +
                                    dtProductos.Rows[i]["Descripcion"].ToString().Substring(0, 28).PadRight(28) + Environment.NewLine;
                                memo.Text = memo.Text + " ".PadRight(20) + "$ " + decimal.Parse(dtProductos.Rows[i]["SubTotal"].ToString()).ToString("c0") + Environment.NewLine;
                            }
                            totalantesdeimpuesto = totalantesdeimpuesto + Math.Round(decimal.Parse(dtProductos.Rows[i]["SubTotal"].ToString()), 0);
                        }
                    }
                }

                // Totals labels are padded to 34-(48-w) columns, so the amounts line up: at column
                // 34 for w=48 and column 18 for w=32.
                memo.Text = memo.Text + "---".PadRight(margeneimpresora, '-') + Environment.NewLine;

                // Printed subtotal is the sum computed from the printed lines, while TOTAL below
                // comes from the stored invoice header. The two are not derived from each other.
                detalle = "SUBTOTAL: ".PadRight(34 - (48 - margeneimpresora)) + "$ " + totalantesdeimpuesto.ToString("c0");
                memo.Text = memo.Text + detalle + Environment.NewLine;

                detalle = "DESCUENTO: ".PadRight(34 - (48 - margeneimpresora)) + "$ " + valordescuento.ToString("c0");
                memo.Text = memo.Text + detalle + Environment.NewLine;

                // Without a header totals row, TOTAL prints zero through the {0:c} format instead
                // of failing.
                if (dtPiepagina.Rows.Count > 0)
                    detalle = "TOTAL: ".PadRight(34 - (48 - margeneimpresora)) + "$ " + decimal.Parse(dtPiepagina.Rows[0]["total"].ToString()).ToString("c0");
                else
                    detalle = "TOTAL: ".PadRight(34 - (48 - margeneimpresora)) + "$ " + string.Format("{0:c}", 0);
                memo.Text = memo.Text + detalle.PadRight(margeneimpresora)+ Environment.NewLine;

                memo.Text = memo.Text + "---".PadRight(margeneimpresora, '-') + Environment.NewLine;

                // Payment and change rows share one layout, so CAMBIO aligns with the payment
                // methods above it.
                for (int i = 0; i < dtpagos.Rows.Count; i++)
                {
                    memo.Text = memo.Text + dtpagos.Rows[i]["Descripcion"].ToString().PadRight(34 - (48 - margeneimpresora)) + "$ " + decimal.Parse(dtpagos.Rows[i]["Valor"].ToString()).ToString("c0").PadRight(9) + Environment.NewLine;
                }

                for (int i = 0; i < dtCambio.Rows.Count; i++)
                {
                    memo.Text = memo.Text + dtCambio.Rows[i]["Cambio"].ToString().PadRight(34 - (48 - margeneimpresora)) + "$ " + decimal.Parse(dtCambio.Rows[i]["Devuelta"].ToString()).ToString("c0").PadRight(9) + Environment.NewLine;
                }

                memo.Text = memo.Text + "==".PadRight(margeneimpresora, '=') + Environment.NewLine;

                // The discount breakdown appears only when at least one line carries a non-zero
                // discount. Percentages print with their stored decimals, since decimal.ToString
                // is called without a format.
                if (dtDescuento1.Rows.Count > 0)
                {
                    detalle = "DISCRIMINACION DE DESCUENTOS";
                    memo.Text = memo.Text + string.Format("{0,-" + margeneimpresora + "}", string.Format("{0," + ((margeneimpresora + detalle.Length) / 2).ToString() + "}", detalle)) + Environment.NewLine;
                    memo.Text = memo.Text + "% DESCTO".PadRight(10) + "BASE".PadRight(22 - (48 - margeneimpresora)) + "VLR DSCTO".PadRight(10) + Environment.NewLine;
                    memo.Text = memo.Text + "-----".PadRight(margeneimpresora, '-') + Environment.NewLine;
                    for (int i = 0; i < dtDescuento1.Rows.Count; i++)
                    {
                        memo.Text = memo.Text + decimal.Parse(dtDescuento1.Rows[i]["Descuento"].ToString()).ToString().PadRight(6) + "$ " +
                                                          string.Format("{0:c}", decimal.Parse(dtDescuento1.Rows[i]["BaseDescuento"].ToString()).ToString("c0")).PadRight(20 - (48 - margeneimpresora)) + " $ " +
                                                          string.Format("{0:c}", decimal.Parse(dtDescuento1.Rows[i]["ValorDescuento"].ToString()).ToString("c0")).PadRight(8) + Environment.NewLine;
                    }
                    memo.Text = memo.Text + "==".PadRight(margeneimpresora, '=') + Environment.NewLine;
                }
                // The tax breakdown prints only for the listed regime codes; any other code,
                // including an empty one, prints no tax table. This reads dt.Rows[0] outside a
                // row-count check, so it needs an issuer row.
                switch (dt.Rows[0]["tipoempresa"].ToString())
                {
                    case "RC":
                    case "GC":
                    case "RESPIMP":
                    case "RESPIVAIMP":
                    case "REGSIM":
                    case "RESPIVA":
                        detalle = "DISCRIMINACION DE IMPUESTOS";
                        memo.Text = memo.Text + string.Format("{0,-" + margeneimpresora + "}", string.Format("{0," + ((margeneimpresora + detalle.Length) / 2).ToString() + "}", detalle)) + Environment.NewLine;
                        memo.Text = memo.Text + "% IMPUEST".PadRight(15) + "BASE".PadRight(22 - (48 - margeneimpresora)) + "VLR IMPTO".PadRight(10) + Environment.NewLine;
                        memo.Text = memo.Text + "-----".PadRight(margeneimpresora, '-') + Environment.NewLine;
                        for (int i = 0; i < dtImpuestos.Rows.Count; i++)
                        {
                            // Each row shows the combined rate, its taxable base and the tax
                            // amount from the grouped query, so one row appears per distinct rate
                            // on the invoice.
                            memo.Text = memo.Text + decimal.Parse(dtImpuestos.Rows[i]["porcentaje"].ToString()).ToString() + " %".PadRight(12) +
                                                                  " $ " + string.Format("{0:c}", decimal.Parse(dtImpuestos.Rows[i]["base"].ToString()).ToString("c0")).PadRight(20 - (48 - margeneimpresora)) +
                                                                  "$ " + string.Format("{0:c}", decimal.Parse(dtImpuestos.Rows[i]["valorimpuesto"].ToString()).ToString("c0")).PadRight(8) + Environment.NewLine;
                        }
                        memo.Text = memo.Text + "==".PadRight(margeneimpresora, '=') + Environment.NewLine;

                        break;
                    default:
                        break;
                }
                // The numbering-range block prints only when a resolution number resolved from
                // either the invoice or the consecutive. It shows the consecutive text, resolution
                // number, range and start and end dates, all centered.
                if (!string.IsNullOrEmpty(dtResolucion.Rows[0]["resolucion"].ToString()))
                {
                    detalle = dtResolucion.Rows[0]["Consecutivo"].ToString();
                    memo.Text = memo.Text + string.Format("{0,-" + margeneimpresora + "}", string.Format("{0," + ((margeneimpresora + detalle.Length) / 2).ToString() + "}", detalle)) + Environment.NewLine;
                    detalle = "FORMULARIO  #: " + dtResolucion.Rows[0]["resolucion"].ToString();
                    memo.Text = memo.Text + string.Format("{0,-" + margeneimpresora + "}", string.Format("{0," + ((margeneimpresora + detalle.Length) / 2).ToString() + "}", detalle)) + Environment.NewLine;
                    detalle = dtResolucion.Rows[0]["DesdeHasta"].ToString();
                    memo.Text = memo.Text + string.Format("{0,-" + margeneimpresora + "}", string.Format("{0," + ((margeneimpresora + detalle.Length) / 2).ToString() + "}", detalle)) + Environment.NewLine;
                    detalle = dtResolucion.Rows[0]["fecha"].ToString();
                    memo.Text = memo.Text + string.Format("{0,-" + margeneimpresora + "}", string.Format("{0," + ((margeneimpresora + detalle.Length) / 2).ToString() + "}", detalle)) + Environment.NewLine;
                    detalle = dtResolucion.Rows[0]["fechafin"].ToString();
                    memo.Text = memo.Text + string.Format("{0,-" + margeneimpresora + "}", string.Format("{0," + ((margeneimpresora + detalle.Length) / 2).ToString() + "}", detalle)) + Environment.NewLine;
                }
                // The serial comes from the cash register the invoice was issued on and is omitted
                // when that register has none.
                if (!string.IsNullOrEmpty(dtResolucion.Rows[0]["serial"].ToString()))
                {
                    detalle = "SERIAL: " + dtResolucion.Rows[0]["serial"].ToString();
                    memo.Text = memo.Text + string.Format("{0,-" + margeneimpresora + "}", string.Format("{0," + ((margeneimpresora + detalle.Length) / 2).ToString() + "}", detalle)) + Environment.NewLine;
                }

                // Regime description in upper case, with the RESPOSABLE spelling replaced so the
                // printed text reads RESPONSABLE, followed by the closed-account note.
                detalle = dt.Rows[0]["descriptipoempresa"].ToString().ToUpper().Replace("RESPOSABLE", "RESPONSABLE") + " - CUENTA CERRADA";
                memo.Text = memo.Text + string.Format("{0,-" + margeneimpresora + "}", string.Format("{0," + ((margeneimpresora + detalle.Length) / 2).ToString() + "}", detalle)) + Environment.NewLine;

                if (dt.Rows.Count > 0)
                {
                    // An empty autoretenedor value counts as false; otherwise it must parse as a
                    // boolean.
                    if (bool.Parse(dt.Rows[0]["autoretenedor"].ToString() == "" ? "False" : dt.Rows[0]["autoretenedor"].ToString()))
                        detalle = "SOMOS AUTORRETENEDORES";
                    else
                        detalle = "NO SOMOS AUTORRETENEDORES";
                    memo.Text = memo.Text + string.Format("{0,-" + margeneimpresora + "}", string.Format("{0," + ((margeneimpresora + detalle.Length) / 2).ToString() + "}", detalle)) + Environment.NewLine;
                }
                // Each active custom text row prints padded to the line width between rules. A GS
                // control character on its own line is emitted before and after the block.
                if (dtTextoFactura.Rows.Count > 0)
                {
                    memo.Text = memo.Text + "==".PadRight(margeneimpresora, '=') + Environment.NewLine;
                    memo.Text = memo.Text + Convert.ToString((char)29) + Environment.NewLine;
                    for (int i = 0; i < dtTextoFactura.Rows.Count; i++)
                    {
                        memo.Text = memo.Text + dtTextoFactura.Rows[i]["texto"].ToString().PadRight(margeneimpresora) + Environment.NewLine;
                    }
                    memo.Text = memo.Text + Convert.ToString((char)29) + Environment.NewLine;
                }
                memo.Text = memo.Text + "==".PadRight(margeneimpresora, '=') + Environment.NewLine;

                // Read after the body is built and uses no parameters, which is why the previous
                // Clear leaves the command ready.
                da.SelectCommand.CommandText = string.Format(@"select Valor from Configuracion where Definicion='telefonopartner'  ");
                da.Fill(dtTelepartner);
                da.SelectCommand.Parameters.Clear();

                // The attribution lines are always printed. The configured phone is appended to
                // the last line only when the configuration row exists and its value is non-empty;
                // a missing row and an empty value both give the same lines without it.
                if (dtTelepartner.Rows.Count > 0)
                {
                    if (!string.IsNullOrEmpty(dtTelepartner.Rows[0]["Valor"].ToString()))
                    {
                        detalle = "Software de facturacion SISTEMAS POS";
                        memo.Text = memo.Text + string.Format("{0,-" + margeneimpresora + "}", string.Format("{0," + ((margeneimpresora + detalle.Length) / 2).ToString() + "}", detalle)) + Environment.NewLine;

                        detalle = "Distribuido por SISTEMAS SELRAZO S.A.S";
                        memo.Text = memo.Text + string.Format("{0,-" + margeneimpresora + "}", string.Format("{0," + ((margeneimpresora + detalle.Length) / 2).ToString() + "}", detalle)) + Environment.NewLine;

                        detalle = "NIT.900.000.000-0 - CEL " + dtTelepartner.Rows[0]["Valor"].ToString();
                        memo.Text = memo.Text + string.Format("{0,-" + margeneimpresora + "}", string.Format("{0," + ((margeneimpresora + detalle.Length) / 2).ToString() + "}", detalle)) + Environment.NewLine;
                    }
                    else
                    {
                        detalle = "Software de facturacion SISTEMAS POS";
                        memo.Text = memo.Text + string.Format("{0,-" + margeneimpresora + "}", string.Format("{0," + ((margeneimpresora + detalle.Length) / 2).ToString() + "}", detalle)) + Environment.NewLine;

                        detalle = "Distribuido por SISTEMAS SELRAZO S.A.S";
                        memo.Text = memo.Text + string.Format("{0,-" + margeneimpresora + "}", string.Format("{0," + ((margeneimpresora + detalle.Length) / 2).ToString() + "}", detalle)) + Environment.NewLine;

                        detalle = "NIT.900.000.000-0 ";
                        memo.Text = memo.Text + string.Format("{0,-" + margeneimpresora + "}", string.Format("{0," + ((margeneimpresora + detalle.Length) / 2).ToString() + "}", detalle)) + Environment.NewLine;
                    }
                }
                else
                {
                    detalle = "Software de facturacion SISTEMAS POS";
                    memo.Text = memo.Text + string.Format("{0,-" + margeneimpresora + "}", string.Format("{0," + ((margeneimpresora + detalle.Length) / 2).ToString() + "}", detalle)) + Environment.NewLine;

                    detalle = "Distribuido por SISTEMAS SELRAZO S.A.S";
                    memo.Text = memo.Text + string.Format("{0,-" + margeneimpresora + "}", string.Format("{0," + ((margeneimpresora + detalle.Length) / 2).ToString() + "}", detalle)) + Environment.NewLine;

                    detalle = "NIT.900.000.000-0 ";
                    memo.Text = memo.Text + string.Format("{0,-" + margeneimpresora + "}", string.Format("{0," + ((margeneimpresora + detalle.Length) / 2).ToString() + "}", detalle)) + Environment.NewLine;
                }

                detalle = "** GRACIAS POR SU COMPRA **";
                memo.Text = memo.Text + string.Format("{0,-" + margeneimpresora + "}", string.Format("{0," + ((margeneimpresora + detalle.Length) / 2).ToString() + "}", detalle)) + Environment.NewLine;


                // Closing rule followed by four GS-only lines, then the extra blank-ish lines
                // below.
                memo.Text = memo.Text + "-----".PadRight(margeneimpresora, '-') + Environment.NewLine;
                memo.Text = memo.Text + Convert.ToString((char)29) + Environment.NewLine;
                memo.Text = memo.Text + Convert.ToString((char)29) + Environment.NewLine;
                memo.Text = memo.Text + Convert.ToString((char)29) + Environment.NewLine;
                memo.Text = memo.Text + Convert.ToString((char)29) + Environment.NewLine;

                // Number of extra trailing lines configured for this printer. Zero or a negative
                // count adds none.
                int lineasentirilla = clsImpresoras.cantidadlineas(printdoc2.PrinterSettings.PrinterName);

                for (int i = 1; i <= lineasentirilla; i++)
                {
                    memo.Text = memo.Text + "  " + Convert.ToString((char)29) + " " + Environment.NewLine;
                }

                // Cut sequence for raw mode: ESC @ followed by GS V with argument 1, as used by
                // ESC/POS receipt printers. It is sent only in the raw path, never in graphic
                // mode.
                string GS = Convert.ToString((char)29);
                string ESC = Convert.ToString((char)27);
                string comandoCortar = "";
                comandoCortar = ESC + "@";
                comandoCortar = comandoCortar + GS + "V" + Convert.ToString((char)1);

                // The application setting for copies wins when it holds a positive integer. A zero
                // or negative value, or a missing setting, falls back to the user's
                // NumeroCopiasFactura. A non-numeric value throws into the catch before anything
                // is printed.
                string numerocopiasfacturas = ConfigurationManager.AppSettings["numerocopiasfacturas"];
                // TipoImpresion "2" prints the text through the print document in a monospaced
                // font, so the space-based column alignment holds. Any other value sends the text
                // to the printer as a raw string.
                if (drarolorLogin.TipoImpresion == "2")
                {
                    printdoc2.PrinterFont = new System.Drawing.Font("Consolas", 9);
                    printdoc2.TextToPrint = memo.Text;

                    // Set the margin and offset
                    printdoc2.OriginAtMargins = false;
                    // Margins are set to the minimum of 1 on every side so the fixed-width lines
                    // use as much of the narrow paper as possible.
                    printdoc2.DefaultPageSettings.Margins.Left = 1;
                    printdoc2.DefaultPageSettings.Margins.Right = 1;
                    printdoc2.DefaultPageSettings.Margins.Top = 1;
                    printdoc2.DefaultPageSettings.Margins.Bottom = 1;

                    if (!string.IsNullOrEmpty(numerocopiasfacturas))
                    {
                        // Example: a setting of "2" prints two copies. "0" prints the user's
                        // configured count, and if that count is zero or less nothing prints.
                        if (int.Parse(numerocopiasfacturas.Trim()) > 0)
                        {
                            for (int i = 1; i <= int.Parse(numerocopiasfacturas.Trim()); i++)
                            {
                                // Print
                                printdoc2.Print();
                            }
                        }
                        else
                        {
                            for (int i = 1; i <= drarolorLogin.NumeroCopiasFactura; i++)
                            {
                                // Print
                                printdoc2.Print();
                            }
                        }
                    }
                    else
                    {
                        for (int i = 1; i <= drarolorLogin.NumeroCopiasFactura; i++)
                        {
                            // Print
                            printdoc2.Print();
                        }
                    }

                }
                else
                {
                    // Raw mode sends the receipt text and the cut sequence as two separate jobs
                    // per copy, so every copy is cut on its own.
                    if (!string.IsNullOrEmpty(numerocopiasfacturas))
                    {
                        if (int.Parse(numerocopiasfacturas.Trim()) > 0)
                        {
                            for (int i = 1; i <= int.Parse(numerocopiasfacturas.Trim()); i++)
                            {
                                RawPrinterHelper.SendStringToPrinter(printdoc2.PrinterSettings.PrinterName, memo.Text);
                                RawPrinterHelper.SendStringToPrinter(printdoc2.PrinterSettings.PrinterName, comandoCortar);
                            }
                        }
                        else
                        {
                            for (int i = 1; i <= drarolorLogin.NumeroCopiasFactura; i++)
                            {
                                RawPrinterHelper.SendStringToPrinter(printdoc2.PrinterSettings.PrinterName, memo.Text);
                                RawPrinterHelper.SendStringToPrinter(printdoc2.PrinterSettings.PrinterName, comandoCortar);
                            }
                        }
                    }
                    else
                    {
                        for (int i = 1; i <= drarolorLogin.NumeroCopiasFactura; i++)
                        {
                            RawPrinterHelper.SendStringToPrinter(printdoc2.PrinterSettings.PrinterName, memo.Text);
                            RawPrinterHelper.SendStringToPrinter(printdoc2.PrinterSettings.PrinterName, comandoCortar);
                        }
                    }
                }

                // Disposed only on success; on an exception the memo is left to the garbage
                // collector.
                memo.Dispose();

            }
            catch (System.Exception ex)
            {
                // Errors are shown in a modal dialog and not rethrown, so callers cannot tell from
                // the return whether printing happened.
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog();
                frm.Dispose();
            }
            finally
            {
                // Runs on success and failure. The connection is closed only if Open succeeded,
                // then the adapter, connection, tables and print document are disposed.
                if (Conect.State == System.Data.ConnectionState.Open)
                    Conect.Close();
                da.Dispose();
                Conect.Dispose();
                dtImpresiones.Dispose();
                dtProductos.Dispose();
                dt.Dispose();
                dtFactura.Dispose();
                dtPiepagina.Dispose();
                dtpagos.Dispose();
                dtCambio.Dispose();
                dtItems.Dispose();
                dtResolucion.Dispose();
                dtImpuestos.Dispose();
                dtDescuento.Dispose();
                dtPiepagina1.Dispose();
                dtagruparimpresion.Dispose();
                dtTelepartner.Dispose();
                printdoc2.Dispose();
            }
        }
        #endregion
    }
}
