/*
 * Builds a plain-text sales receipt for one invoice number from SQL Server data, then either
 * returns it for on-screen display or sends it to a receipt printer. One open connection and one
 * reused data adapter run a series of queries in sequence, each filling its own DataTable, with
 * the invoice number passed as the @numero parameter. The text is built up in a DevExpress
 * MemoEdit in a fixed order: company header, document and customer data, item lines, totals and
 * payments, discount and tax breakdowns, resolution data, notices and footer. Column widths come
 * from a printer width clamped to 32–48 characters. Settings from the drarolorLogin session object
 * decide which sections appear and how many copies print. Any exception is shown in an error form
 * and produces an empty string, and the finally block closes and releases the database objects on
 * every exit path.
 */
using System;
using System.Data;
using System.Net.Mail;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Data.SqlClient;
using System.Xml.XPath;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using System.Configuration;
using System.Security.Cryptography;
using ExcelDataReader;
using System.Linq;
using ExcelDataReader.Exceptions;
using DevExpress.XtraGrid.Views.Grid;
using SELRAZO.Formularios;
using StringBuilder = System.Text.StringBuilder;
using Newtonsoft.Json;
using System.Net.Http;
using DIANCore;
using SELRAZO.ReglasNegocio;
using PC;
using System.Net.Http.Headers;
using SELRAZO.Reportes;
using System.Web.Services.Description;
using System.Xml.Serialization;
using RawPrint;

namespace SELRAZO.ReglasNegocio
{
    public partial class General
    {
        /// <summary>
        /// Renders the receipt for invoice strNumero. When pImpresionEnPantalla is true, the
        /// finished text is returned and nothing is printed. Otherwise the text is printed one or
        /// more times and the return value is an empty string, which is also what the catch block
        /// returns, so a caller cannot tell a successful print from a failure by the result.
        /// bd_Admin only selects which configuration file supplies the connection string.
        /// </summary>
        public static string ImprimirFacturaTexto(string strNumero, string bd_Admin, bool pImpresionEnPantalla = false)
        {

            // Every database object is created before the try block so the finally block can close
            // the connection and dispose the adapter and tables, whichever path the method leaves
            // by.
            SqlConnection DECConeccionLocal = new SqlConnection();
            SqlDataAdapter DADBuscador = new SqlDataAdapter();
            DataTable DTBBuscador = new DataTable();
            DataTable DTBBuscador7 = new DataTable();
            DataTable DTBArticulosDocumento = new DataTable();
            DataTable DTBBuscador2 = new DataTable();
            DataTable DTBBuscador3 = new DataTable();
            DataTable DTBBuscador1 = new DataTable();
            DataTable DTBBuscador4 = new DataTable();
            DataTable DTBBuscador6 = new DataTable();
            DataTable dtBuscar9 = new DataTable();
            DataTable DTBBuscador5 = new DataTable();
            DataTable dtBuscar10 = new DataTable();
            DataTable dtBuscar13 = new DataTable();
            DataTable dtBuscar15 = new DataTable();
            DataTable dtbuscar17 = new DataTable();
            DataTable dtbuscar16 = new DataTable();
            DataTable dtbbuscar17 = new DataTable();
            DataTable dtbuscarpropina = new DataTable();

            // str is the print job object. Its PrinterSettings.PrinterName decides the target
            // printer, and that name also drives the width and extra-line lookups in
            // clsImpresoras. In graphic mode it also carries the font, the text and the margins.
            PC.PCPrint str = new PC.PCPrint();

            try
            {              

                // A non-empty bd_Admin is the path of a .config file whose globalConexion entry is
                // used; otherwise the program's own globalConexion entry is used.
                if (!String.IsNullOrEmpty(bd_Admin))
                {
                    // OpenMappedExeConfiguration loads the file named by bd_Admin as an
                    // application config. If that file has no globalConexion entry, the indexer
                    // returns null, and reading ConnectionString throws into the catch block.
                    DECConeccionLocal.ConnectionString = ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap { ExeConfigFilename = bd_Admin }, ConfigurationUserLevel.None).ConnectionStrings.ConnectionStrings["globalConexion"].ConnectionString;
                }
                else
                {
                    DECConeccionLocal.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                }
                
                // The connection stays open for every query below, including the late
                // telefonopartner lookup near the footer. A single SqlCommand serves all of them;
                // only CommandText and the parameters are swapped.
                DECConeccionLocal.Open();
                DADBuscador.SelectCommand = new SqlCommand();
                DADBuscador.SelectCommand.Connection = DECConeccionLocal;

                // Company data. Only row 0 is read later. descriptipoempresa resolves the company
                // type code to its stored description, and autoretenedor feeds the
                // withholding-agent line.
                DADBuscador.SelectCommand.CommandText = string.Format(@"SELECT te.Nit, te.RazonSocial, te.NombreComercial, te.Direccion, te.Telefono, te.Celular, te.Logo, te.email, te.TipoEmpresa, (SELECT TOP 1 descripcion from tipoempresa where codigo=te.TipoEmpresa) as descriptipoempresa, te.autoretenedor
                                                                        FROM InformacionEmpresa te");

                DADBuscador.Fill(DTBBuscador);
                DADBuscador.SelectCommand.Parameters.Clear();


                // Invoice header, customer and seller. Customer and seller use inner joins, so if
                // either row is missing the query returns no rows and the customer block below is
                // skipped. Users use a left join, so a missing user only leaves Usuario empty.
                // Mesa is the modelo of the vehicle with the invoice's placa. The three sede
                // columns come from the customer's branch whose code matches idsede.
                DADBuscador.SelectCommand.CommandText = string.Format(@"select UPPER(v.Nombres) as Vendedor, f.IdUsuario, f.placa, (SELECT TOP 1 modelo from Vehiculos where placa=f.placa) as Mesa, UPPER(u.Descripcion) as Usuario, f.IdCaja, f.Fecha,
		                                                                        C.IdCliente, c.dv, c.Nombres as NombreCliente, c.Direccion,c.Telefono, f.Anulado, f.vale, 
                                                                                (SELECT TOP 1 s.descripcion from Sucursales s where s.Codigo=f.idsede and s.idcliente=f.Nit) as NombreSede, 
                                                                                (SELECT TOP 1 s.telefono from Sucursales s where s.Codigo=f.idsede and s.idcliente=f.Nit) as TelefonoSede, 
                                                                                (SELECT TOP 1 s.direccion from Sucursales s where s.Codigo=f.idsede and s.idcliente=f.Nit) as DireccionSede, f.Observaciones,
                                                                                 (SELECT TOP 1 responsable from CajasAperturas  ca where ca.numero=f.numerocajaapertura) as Responsable
                                                                        from Facturas1 f
	                                                                        INNER JOIN Clientes c on f.Nit=c.IdCliente 
	                                                                        left JOIN Usuarios u on u.IdUsuario=f.IdUsuario 
	                                                                        INNER JOIN Vendedores v ON f.Vendedor=v.IdVendedor 
                                                                        where f.Numero=@numero");
                // Parameters are cleared after every fill so the shared command carries exactly
                // one numero parameter when the next query adds it again with AddWithValue.
                DADBuscador.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                DADBuscador.Fill(DTBBuscador7);
                DADBuscador.SelectCommand.Parameters.Clear();


                // COUNT never returns NULL, so this always yields one row holding the number of
                // reprint records for the invoice. That number is printed as IMPRESION near the
                // end.
                DADBuscador.SelectCommand.CommandText = string.Format(@"select ISNULL(count(numero),0) as cantidadimpresion from facturasreimpresion where numero=@numero");
                DADBuscador.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                DADBuscador.Fill(DTBArticulosDocumento);
                DADBuscador.SelectCommand.Parameters.Clear();


                // The agrupaimpresionentirilla setting picks the item query. A value of 1 uses the
                // grouped form; any other value, or no row at all, uses the plain per-line form.
                // Both return the same columns in entry order by ID, so the printing loops do not
                // depend on which one ran.
                DADBuscador.SelectCommand.CommandText = string.Format(@"select valor from Configuracion where Definicion='agrupaimpresionentirilla'");
                DADBuscador.Fill(dtBuscar10);
                DADBuscador.SelectCommand.Parameters.Clear();

                if (dtBuscar10.Rows.Count > 0)
                {
                    if (dtBuscar10.Rows[0]["valor"].ToString() == "1")
                    {
                        // Grouped form: quantities are summed per group, and SubTotal is the
                        // summed quantity times the unit price. The join compares references
                        // upper-cased on both sides, so a difference in letter case between
                        // Facturas2 and Referencias still matches.
                        DADBuscador.SelectCommand.CommandText = string.Format(@"SELECT de.IdReferencia, 
                                                                               de.Descripcion,  
                                                                               SUM(de.Cantidad) as Cantidad, 
                                                                               de.Valor as Valor,  
                                                                               SUM(de.Cantidad) * de.Valor as SubTotal, 
                                                                               r.IdUnidad, 
                                                                               de.oculto
                                                                        FROM Facturas2 de
                                                                        INNER JOIN Referencias r ON UPPER(de.IdReferencia) = UPPER(r.IdReferencia)
                                                                        WHERE de.Numero = @numero 
                                                                        GROUP BY de.IdReferencia, de.Descripcion, r.IdUnidad, de.Valor, de.oculto, de.ID
                                                                        ORDER BY de.ID");
                        DADBuscador.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                        DADBuscador.Fill(DTBBuscador2);
                        DADBuscador.SelectCommand.Parameters.Clear();
                    }
                    else
                    {
                        // Plain form: one row per detail line, with SubTotal = Cantidad * Valor,
                        // so 3 units at 1500 give 4500. The inner join leaves out lines whose
                        // reference has no row in Referencias.
                        DADBuscador.SelectCommand.CommandText = string.Format(@"Select de.IdReferencia, de.Descripcion, de.Cantidad, de.Valor, (de.Cantidad * de.Valor) as SubTotal, r.IdUnidad, de.oculto	
		                                                                from Facturas2 de
                                                                        inner join Referencias r on de.IdReferencia=r.IdReferencia 
		                                                                where de.Numero=@numero 
		                                                                order by de.ID");
                        DADBuscador.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                        DADBuscador.Fill(DTBBuscador2);
                        DADBuscador.SelectCommand.Parameters.Clear();
                    }

                }
                else
                {
                    DADBuscador.SelectCommand.CommandText = string.Format(@"select de.IdReferencia, de.Descripcion, de.Cantidad, de.Valor,  (de.Cantidad * de.Valor) as SubTotal, r.IdUnidad, de.oculto	
		                                                                from Facturas2 de
                                                                        inner join Referencias r on de.IdReferencia=r.IdReferencia 
		                                                                where de.Numero=@numero 
		                                                                order by de.ID");
                    DADBuscador.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                    DADBuscador.Fill(DTBBuscador2);
                    DADBuscador.SelectCommand.Parameters.Clear();
                }

                // Invoice totals as stored in the header. valorpropina is forced to 0 when NULL,
                // and impuesto adds IVA and impoconsumo, treating NULL as 0.
                DADBuscador.SelectCommand.CommandText = string.Format(@"select  ISNULL(f.valorpropina,0) as valorpropina, f.subtotal, f.valordescuento, f.total, f.valoriva, f.valorimpoconsumo, ISNULL(f.valoriva,0)+  ISNULL(f.valorimpoconsumo,0)  as impuesto
                                                                            from Facturas1 f	
                                                                            where f.Numero=@numero");
                DADBuscador.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                DADBuscador.Fill(DTBBuscador3);
                DADBuscador.SelectCommand.Parameters.Clear();


                // Payment lines with a positive amount, each labelled with the description of its
                // payment means. They are printed one per line after TOTAL.
                DADBuscador.SelectCommand.CommandText = string.Format(@"select mp.Descripcion, fp.Valor
                                                                        from FormasPago fp inner join MediosPago mp on mp.Codigo=fp.MedioPago
                                                                        where fp.Numero=@numero and (valor)>0");
                DADBuscador.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                DADBuscador.Fill(DTBBuscador4);
                DADBuscador.SelectCommand.Parameters.Clear();

                // Change given back: one row per payment with a positive Devuelta. Each row
                // carries the literal label CAMBIO, so the print loop can reuse the same
                // label-and-amount layout as the payments.
                DADBuscador.SelectCommand.CommandText = string.Format(@"select 'CAMBIO' as Cambio, fp.Devuelta
                                                                        from FormasPago fp inner join MediosPago mp on mp.Codigo=fp.MedioPago
                                                                        where fp.Numero=@numero and (Devuelta)>0");
                DADBuscador.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                DADBuscador.Fill(DTBBuscador6);
                DADBuscador.SelectCommand.Parameters.Clear();

                // Article count for the CANT. ART line. It sums quantities over lines with a
                // positive price only, so zero-priced lines are not counted. ISNULL turns an
                // invoice with no such lines into 0.
                DADBuscador.SelectCommand.CommandText = string.Format(@"select ISNULL(sum(cantidad),0) items from Facturas2 where numero=@numero and Valor > 0 ");
                DADBuscador.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                DADBuscador.Fill(dtBuscar9);
                DADBuscador.SelectCommand.Parameters.Clear();

                // Numbering resolution data. Each ISNULL prefers the value stored on the invoice
                // and falls back to the consecutive series. DesdeHasta example: tiporesolucion
                // NULL, prefix FV, from 1 and to 5000 give HAB DESDE FV1 HASTA FV5000. CONVERT
                // style 23 formats both dates as yyyy-mm-dd. The serial comes from the cash
                // register recorded on the invoice.
                DADBuscador.SelectCommand.CommandText = string.Format(@"SELECT  
                                                                    ISNULL(en.resolucion, c.resolucion) AS resolucion,
                                                                    CONCAT(
                                                                        ISNULL(c.tiporesolucion, 'HAB'),
                                                                        ' DESDE ',
                                                                        ISNULL(en.prefijo, C.Prefijo),
                                                                        ISNULL(en.desde, C.Desde),
                                                                        ' HASTA ',
                                                                        ISNULL(en.prefijo, C.Prefijo),
                                                                        ISNULL(en.hasta, C.Hasta)
                                                                    ) AS DesdeHasta,
                                                                    'FECHA DE FORMALIZACION: ' + CONVERT(VARCHAR, ISNULL(en.fecharesolucion, c.FechaResolucion), 23) AS fecha,
                                                                    'FECHA FIN: ' + CONVERT(VARCHAR, ISNULL(en.fechafinresolucion, c.fechafinresolucion), 23) AS fechafin,
                                                                    c.cajaunica,
                                                                    c.tipodocumentofact,
                                                                    c.Consecutivo,
                                                                    c.ObservacionesResolucion,
                                                                    (SELECT TOP 1 serial FROM Cajas c WHERE c.idcaja = en.idcaja) AS serial,
                                                                    C.transmitefe
                                                                FROM Consecutivos C 
                                                                INNER JOIN Facturas1 en ON C.IdConsecutivo = en.IdConsecutivo 
                                                                WHERE en.Numero = @numero");
                DADBuscador.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                DADBuscador.Fill(dtBuscar13);
                DADBuscador.SelectCommand.Parameters.Clear();

               

                // Tax breakdown per combined rate (iva plus impoconsumo). The unit price is
                // treated as tax-included, so the base backs the tax out and then takes off the
                // line discount. Example: Valor 11900, rate 19, descuento 0 and cantidad 2 give
                // base 20000 and valorimpuesto 3800. A NULL, N or NINGUNO classification becomes
                // GRAVADO, and impuestobolsa becomes IMPUESTO A LA BOLSA.
                DADBuscador.SelectCommand.CommandText = string.Format(@"select de.iva+de.impoconsumo  as porcentaje,  case when (upper(ISNULL(r.clasificacionimpuesto,'N'))='NINGUNO' OR upper(ISNULL(r.clasificacionimpuesto,'N'))='N') THEN 'GRAVADO' WHEN r.clasificacionimpuesto='impuestobolsa' THEN 'IMPUESTO A LA BOLSA' ELSE upper(r.clasificacionimpuesto) END clasificacion,
                                                                                ROUND(sum(((DE.Valor/(1+((de.iva+de.impoconsumo)/100)))-((DE.Valor/(1+((de.iva+de.impoconsumo)/100)))*(DE.descuento/100)))*DE.cantidad),0) as base,
                                                                                ROUND(SUM((((DE.Valor/(1+((de.iva+de.impoconsumo)/100)))-((DE.Valor/(1+((de.iva+de.impoconsumo)/100)))*(DE.descuento/100)))*DE.cantidad)*((de.IVA+de.impoconsumo)/100)),0) as valorimpuesto
                                                                                from Facturas2 de
                                                                                inner join Referencias r on r.idreferencia=de.idreferencia 
                                                                                where de.Numero=@numero 
                                                                                group by de.iva+de.impoconsumo, r.clasificacionimpuesto");
                DADBuscador.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                DADBuscador.Fill(DTBBuscador1);
                DADBuscador.SelectCommand.Parameters.Clear();

                // Discount breakdown grouped by percentage, for lines with a non-zero discount
                // only. Example: two 10% lines, 1000 x 2 and 500 x 1, give BaseDescuento 2500 and
                // ValorDescuento 250. If no line has a discount, no rows come back and the section
                // is not printed.
                DADBuscador.SelectCommand.CommandText = string.Format(@"select de.descuento, sum(de.valor*de.cantidad) BaseDescuento, sum((de.valor*de.cantidad)*(de.descuento/100)) ValorDescuento
                                                                        from Facturas2 de
                                                                        where de.descuento<>0 and de.Numero=@numero  
                                                                        group by de.descuento");
                DADBuscador.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                DADBuscador.Fill(DTBBuscador5);
                DADBuscador.SelectCommand.Parameters.Clear();

                // valordescuento here becomes the DESCUENTO figure in the totals. It is computed
                // on gross prices times quantity, so 1000 x 3 at 10% gives 300.
                DADBuscador.SelectCommand.CommandText = string.Format(@"select  sum(valor) as subtotal, sum((valor*cantidad) *(descuento/100)) as valordescuento
                                                                        from Facturas2 f	
                                                                        where f.Numero=@numero");
                DADBuscador.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                DADBuscador.Fill(dtBuscar15);
                DADBuscador.SelectCommand.Parameters.Clear();

                // The textopropina setting acts in two places below. The presence of its row alone
                // turns on the tip line in the totals. A value of 1 also prints the tip advisory
                // text.
                DADBuscador.SelectCommand.CommandText = string.Format(@"select Valor from Configuracion where Definicion='textopropina'  ");
                DADBuscador.Fill(dtbuscar17);
                DADBuscador.SelectCommand.Parameters.Clear();

                // Free text lines for the receipt footer: active rows (estado 1 or True) that are
                // not marked for the large invoice format.
                DADBuscador.SelectCommand.CommandText = string.Format(@"select texto from textoenfactura where (estado='1' or estado='True') and (ISNULL(facturagrande,'0')=0)");
                DADBuscador.Fill(dtbuscar16);
                DADBuscador.SelectCommand.Parameters.Clear();


                // Label for the tip amount. The values servicio and servicios, compared after
                // lower-casing and trimming, switch the label to SERVICIO; for example, '
                // Servicios ' maps to servicio. Any other value, or no row, keeps PROPINA.
                DADBuscador.SelectCommand.CommandText = string.Format(@"select valor from Configuracion where definicion='propinaoservicio' ");
                DADBuscador.Fill(dtbuscarpropina);
                string strTipoPropina = "propina";
                if(dtbuscarpropina.Rows.Count > 0)
                {
                    switch (dtbuscarpropina.Rows[0]["valor"].ToString().ToLower().Trim())
                    {
                        case "servicio":
                        case "servicios":
                        strTipoPropina = "servicio";
                        break;
                    }
                }


                ///para mejorar el ancho del papel segun la impresora 
                
                string impresorapuesto = clsUsuario.nombreimpresora(drarolorLogin.IdUsuario);
                // The user's own printer from clsUsuario is applied first. The
                // nombreimpresorafacturas app setting then overrides it when present, so the
                // setting wins over the user's choice. With neither, PrinterName keeps the value
                // str was created with.
                if (impresorapuesto != "")
                {
                    str.PrinterSettings.PrinterName = impresorapuesto;
                }

                string impresoraMarcada = System.Configuration.ConfigurationManager.AppSettings["nombreimpresorafacturas"];
                if (!string.IsNullOrEmpty(impresoraMarcada)) {
                    str.PrinterSettings.PrinterName = impresoraMarcada;
                }

                // The MemoEdit serves only as a text buffer. Each section appends lines ending in
                // Environment.NewLine to its Text, and that text is what gets returned or printed.
                DevExpress.XtraEditors.MemoEdit memoEdit1 = new DevExpress.XtraEditors.MemoEdit();

                string Linea = "";
                Decimal Subtotal = 0;
                Decimal Descuento = 0;
                Decimal Valiva = 0;
                Decimal Cantimpresion = 0;
                int anchoimpresora = 39;

                // The width lookup is keyed by the printer name, which is why the printer is
                // settled above before this call. The initial 39 is overwritten here.
                anchoimpresora = clsImpresoras.margeimpresora(str.PrinterSettings.PrinterName);

                // The width is clamped to 32..48 because every layout below is written as an
                // offset from 48: (48 - anchoimpresora) is how many characters narrower than 48
                // the printer is, 0 at 48 and 16 at 32. A width of exactly 32 also switches the
                // item list to the compact layout.
                if (anchoimpresora > 48)
                {
                    anchoimpresora = 48;
                }

                if (anchoimpresora < 32)
                {
                    anchoimpresora = 32;
                }


                // The aggregate query returns one row, so the loop leaves Descuento as that row's
                // valordescuento rounded to whole units. Math.Round on a decimal rounds halves to
                // even: 250.5 becomes 250 and 251.5 becomes 252.
                for (int i = 0; i < dtBuscar15.Rows.Count; i++)
                {
                    Descuento = Math.Round(Decimal.Parse(dtBuscar15.Rows[i]["valordescuento"].ToString()));
                }

                // Company header, printed only when the company row exists. A non-empty
                // nombrecomercial app setting replaces the trade name stored in the database.
                if (DTBBuscador.Rows.Count > 0)
                {
                    if (!String.IsNullOrEmpty(ConfigurationManager.AppSettings["nombrecomercial"]))
                        Linea = ConfigurationManager.AppSettings["nombrecomercial"].ToString();
                    else
                        Linea = DTBBuscador.Rows[0]["NombreComercial"].ToString();


                    // Centering works in two steps. The inner format right-aligns the text in
                    // (width + length) / 2 columns, and the outer format pads it on the right to
                    // the full width. At width 40, a 12-character name sits in 26 columns (14
                    // leading spaces) and is then padded to 40. Text longer than the width is not
                    // cut, only left unpadded. Every centered line below uses this same pattern.
                    memoEdit1.Text += string.Format("{0,-" + anchoimpresora + "}", string.Format("{0," + ((anchoimpresora + Linea.Length) / 2).ToString() + "}", Linea)) + Environment.NewLine;


                    Linea = "NIT: " + DTBBuscador.Rows[0]["Nit"].ToString();
                    memoEdit1.Text += string.Format("{0,-" + anchoimpresora + "}", string.Format("{0," + ((anchoimpresora + Linea.Length) / 2).ToString() + "}", Linea)) + Environment.NewLine;

                    Linea = DTBBuscador.Rows[0]["RazonSocial"].ToString();
                    memoEdit1.Text += string.Format("{0,-" + anchoimpresora + "}", string.Format("{0," + ((anchoimpresora + Linea.Length) / 2).ToString() + "}", Linea)) + Environment.NewLine;

                    Linea = DTBBuscador.Rows[0]["Direccion"].ToString();
                    memoEdit1.Text += string.Format("{0,-" + anchoimpresora + "}", string.Format("{0," + ((anchoimpresora + Linea.Length) / 2).ToString() + "}", Linea)) + Environment.NewLine;

                    // The telephone, cellular and email lines appear only when the stored value is
                    // non-empty.
                    if (DTBBuscador.Rows[0]["Telefono"].ToString() != "")
                    {
                        Linea = "TELEFONO: " + DTBBuscador.Rows[0]["Telefono"].ToString();
                        memoEdit1.Text += string.Format("{0,-" + anchoimpresora + "}", string.Format("{0," + ((anchoimpresora + Linea.Length) / 2).ToString() + "}", Linea)) + Environment.NewLine;
                    }

                    if (DTBBuscador.Rows[0]["Celular"].ToString() != "")
                    {
                        Linea = "CELULAR: " + DTBBuscador.Rows[0]["Celular"].ToString();
                        memoEdit1.Text += string.Format("{0,-" + anchoimpresora + "}", string.Format("{0," + ((anchoimpresora + Linea.Length) / 2).ToString() + "}", Linea)) + Environment.NewLine;
                    }

                    if (DTBBuscador.Rows[0]["email"].ToString() != "")
                    {
                        Linea = "EMAIL: " + DTBBuscador.Rows[0]["email"].ToString();
                        memoEdit1.Text += string.Format("{0,-" + anchoimpresora + "}", string.Format("{0," + ((anchoimpresora + Linea.Length) / 2).ToString() + "}", Linea)) + Environment.NewLine;
                    }

                }

                // "===".PadRight(w, '=') yields a rule of exactly w characters, for example 40 '='
                // at width 40. Every separator below is drawn the same way.
                memoEdit1.Text += "===".PadRight(anchoimpresora, '=') + Environment.NewLine;

                if (DTBBuscador.Rows.Count > 0)
                {
                    // Document title. The series' tipodocumentofact wins when set. Otherwise
                    // company types RS and NORESP, or an empty type, print DOCUMENTO EQUIVALENTE,
                    // and any other type prints FACTURA DE VENTA POS. The number shown is
                    // strNumero exactly as passed in.
                    if (!String.IsNullOrEmpty(dtBuscar13.Rows[0]["tipodocumentofact"].ToString().Trim()))
                    {
                        Linea = dtBuscar13.Rows[0]["tipodocumentofact"].ToString().Trim().ToUpper() + ": " + strNumero;
                        memoEdit1.Text += Linea + Environment.NewLine;
                    }
                    else
                    {
                        switch (DTBBuscador.Rows[0]["tipoempresa"].ToString())
                        {
                            case "RS":
                            case "":
                            case "NORESP":
                                Linea = "DOCUMENTO EQUIVALENTE: " + strNumero;
                                memoEdit1.Text += Linea + Environment.NewLine;
                                break;
                            default:
                                Linea = "FACTURA DE VENTA POS: " + strNumero;
                                memoEdit1.Text += Linea + Environment.NewLine;
                                break;
                        }
                    }

                }


                // Invoice and customer block, skipped entirely when the header query found no row.
                if (DTBBuscador7.Rows.Count > 0)
                {
                    Linea = "FECHA:  " + DTBBuscador7.Rows[0]["Fecha"].ToString();
                    memoEdit1.Text += Linea + Environment.NewLine;

                    // Terminal type decides the seat line. PELQ and CARN print PUESTO; TEXT, ALMA,
                    // INMO and FPOS print nothing; every other type prints MESA. Both labels show
                    // the Mesa column derived from the invoice's placa.
                    switch (drarolorLogin.Tipo_TPV)
                    {
                        case "PELQ":
                        case "CARN":
                            Linea = "PUESTO:   " + DTBBuscador7.Rows[0]["Mesa"].ToString();
                            memoEdit1.Text += Linea + Environment.NewLine;
                            break;
                        case "TEXT":
                        case "ALMA":
                        case "INMO":
                        case "FPOS":
                            break;
                        default:
                            Linea = "MESA:   " + DTBBuscador7.Rows[0]["Mesa"].ToString();
                            memoEdit1.Text += Linea + Environment.NewLine;
                            break;
                    }

                    // The cashier is the responsable of the cash opening linked to the invoice.
                    // When that is empty, the upper-cased user description is printed instead.
                    Linea = "CAJA:  " + DTBBuscador7.Rows[0]["IdCaja"].ToString() + "  CAJERO:" + ((DTBBuscador7.Rows[0]["Responsable"].ToString() == "") ? DTBBuscador7.Rows[0]["Usuario"].ToString() : DTBBuscador7.Rows[0]["Responsable"].ToString());
                    memoEdit1.Text += Linea + Environment.NewLine;

                    // An empty cajaunica counts as false. Otherwise bool.Parse accepts only True
                    // or False text in any case; anything else throws into the catch block.
                    if (((dtBuscar13.Rows[0]["cajaunica"].ToString().Trim() != "") ? bool.Parse(dtBuscar13.Rows[0]["cajaunica"].ToString()) : false))
                    {
                        Linea = "CAJA UNICA ";
                        memoEdit1.Text += Linea + Environment.NewLine;
							
                    }

                    // The vale number is printed only for TEXT and ALMA terminals, and only when
                    // the invoice has one.
                    switch(drarolorLogin.Tipo_TPV)
                    {
                        case "TEXT":
                        case "ALMA":
							if (!string.IsNullOrEmpty(DTBBuscador7.Rows[0]["vale"].ToString()))
							{
								Linea = "VALE:  " + DTBBuscador7.Rows[0]["vale"].ToString();
								memoEdit1.Text += Linea + Environment.NewLine;
							}
							break;
                    }

                    Linea = "VENDEDOR: " + DTBBuscador7.Rows[0]["Vendedor"].ToString();
                    memoEdit1.Text += Linea + Environment.NewLine;


                    // Anulado must parse as a boolean. When it is true, a centered voided-document
                    // banner is printed before the customer data.
                    if (bool.Parse(DTBBuscador7.Rows[0]["Anulado"].ToString()))
                    {
                        Linea = "===DOCUMENTO ANULADO===";
                        memoEdit1.Text += string.Format("{0,-" + anchoimpresora + "}", string.Format("{0," + ((anchoimpresora + Linea.Length) / 2).ToString() + "}", Linea)) + Environment.NewLine;
                    }

                    memoEdit1.Text += "---".PadRight(anchoimpresora, '-') + Environment.NewLine;

                    // INMO terminals label the customer INQUILINO; all other terminal types use
                    // CLIENTE.
                    switch(drarolorLogin.Tipo_TPV)
                    { 
                        case "INMO":
                            Linea = "INQUILINO:    " + DTBBuscador7.Rows[0]["NombreCliente"].ToString();
                            memoEdit1.Text += Linea + Environment.NewLine;
                            break;
                        default:
                            Linea = "CLIENTE:    " + DTBBuscador7.Rows[0]["NombreCliente"].ToString();
                            memoEdit1.Text += Linea + Environment.NewLine;
                            break;
                    }

                    // When the customer has a verification digit, it is appended after a hyphen:
                    // id 900123456 with dv 7 prints 900123456-7.
                    if (string.IsNullOrEmpty(DTBBuscador7.Rows[0]["dv"].ToString()))
                    {
                        Linea = "CEDULA/NIT: " + DTBBuscador7.Rows[0]["IdCliente"].ToString();
                    }
                    else
                    {
                        Linea = "CEDULA/NIT: " + DTBBuscador7.Rows[0]["IdCliente"].ToString() + "-" + DTBBuscador7.Rows[0]["dv"].ToString();

                    }

                    memoEdit1.Text += Linea + Environment.NewLine;


                    // For customer id 222222222222, the phone, address and branch lines are left
                    // out. Every other customer gets phone and address, plus each branch field
                    // that is non-empty.
                    if (DTBBuscador7.Rows[0]["IdCliente"].ToString() != "222222222222")
                    {
                        Linea = "TELEFONO:   " + DTBBuscador7.Rows[0]["Telefono"].ToString();
                        memoEdit1.Text += Linea + Environment.NewLine;

                        Linea = "DIRECCION:  " + DTBBuscador7.Rows[0]["Direccion"].ToString();
                        memoEdit1.Text += Linea + Environment.NewLine;

                        if (DTBBuscador7.Rows[0]["NombreSede"].ToString() != "")
                        {
                            Linea = "SEDE: " + DTBBuscador7.Rows[0]["NombreSede"].ToString();
                            memoEdit1.Text += Linea + Environment.NewLine;
                        }



                        if (DTBBuscador7.Rows[0]["TelefonoSede"].ToString() != "")
                        {
                            Linea = "TElEFONO SEDE: " + DTBBuscador7.Rows[0]["TelefonoSede"].ToString();
                            memoEdit1.Text += Linea + Environment.NewLine;
                        }

                        if (DTBBuscador7.Rows[0]["DireccionSede"].ToString() != "")
                        {
                            Linea = "DIRECCION SEDE: " + DTBBuscador7.Rows[0]["DireccionSede"].ToString();
                            memoEdit1.Text += Linea + Environment.NewLine;
                        }
                    }
                }

                memoEdit1.Text += "==".PadRight(anchoimpresora, '=') + Environment.NewLine;


                // Item header for widths above 32. Only the DESCR column shrinks with the printer:
                // at 48 it is 17 wide and the six columns total 7+17+6+6+6+6 = 48, while at 40 it
                // is 9 wide for a total of 40. Below width 37 the computed pad falls under the 6
                // characters of |DESCR, and PadRight then leaves it at 6.
                if (anchoimpresora > 32)
                {
                    memoEdit1.Text += "CODIGO".PadRight(7) + "|DESCR".PadRight(17 - (48 - anchoimpresora)) + "|UND".PadRight(6) + "|CANT".PadRight(6) + "|VALOR".PadRight(6) + "|TOTAL".PadRight(6) + Environment.NewLine;
                    memoEdit1.Text += "-----".PadRight(anchoimpresora, '-') + Environment.NewLine;
                }
                else
                {
                    // Compact header used at width 32, with quantity, description and value
                    // columns padded to 5, 26 and 10 characters.
                    memoEdit1.Text += "CANT".PadRight(5) + "|DESCRIPCION".PadRight(26) + "|VALOR".PadRight(10) + Environment.NewLine;
                    memoEdit1.Text += "-----".PadRight(anchoimpresora, '-') + Environment.NewLine;
                }


                // decimales is the number of digits shown for quantities. It changes only in the
                // wide layout, so at width 32 both item quantities and the article count use 0
                // decimals.
                int decimales = 0;

                if (anchoimpresora > 32)
                {
                    // CARN terminals show 3 decimals. DOMI, TEXT, ALMA and FPOS use the user's
                    // inventory-decimals setting, which must parse as an integer. All other types
                    // show none.
                    switch (drarolorLogin.Tipo_TPV)
                    {
                        case "CARN":
                            decimales = 3;
                            break;
                        case "DOMI":
                        case "TEXT":
                        case "ALMA":
                        case "FPOS":
                            decimales = int.Parse(drarolorLogin.NumDecimalInventario);
                            break;

                        default:
                            decimales = 0;
                            break;
                    }

                    for (int i = 0; i < DTBBuscador2.Rows.Count; i++)
                    {

                        // A line is skipped only when it is hidden (oculto true) and its price is
                        // zero or negative; a hidden line with a positive price still prints. An
                        // empty oculto counts as false. Skipped lines also stay out of the printed
                        // SUBTOTAL.
                        if (bool.Parse((DTBBuscador2.Rows[i]["oculto"].ToString() == "") ? "False" : DTBBuscador2.Rows[i]["oculto"].ToString()) && (Decimal.Parse(DTBBuscador2.Rows[i]["Valor"].ToString()) <= 0))
                        {
                            //No hae nada, no debe aparecer en la impresión de la factura
                        }
                        else
                        {
                            // Each wide item entry takes two rows. The first holds the reference
                            // padded to 8, then the description, cut to 40 - (48 - width)
                            // characters when longer: 40 at width 48 and 32 at width 40.
                            if (DTBBuscador2.Rows[i]["Descripcion"].ToString().Length > 40 - (48 - anchoimpresora))
                                memoEdit1.Text += DTBBuscador2.Rows[i]["IdReferencia"].ToString().Trim().PadRight(8) + DTBBuscador2.Rows[i]["Descripcion"].ToString().Substring(0, 40 - (48 - anchoimpresora)).PadRight(30 - (48 - anchoimpresora)) + Environment.NewLine;
                            else
                                memoEdit1.Text += DTBBuscador2.Rows[i]["IdReferencia"].ToString().Trim().PadRight(8) + DTBBuscador2.Rows[i]["Descripcion"].ToString().Trim() + Environment.NewLine;
                            // Second row: the unit padded to 8, then the quantity in currency
                            // format with decimales digits. The unit price and the line subtotal
                            // follow in currency format with no decimals, each after a $.
                            memoEdit1.Text += DTBBuscador2.Rows[i]["IdUnidad"].ToString().Trim().PadRight(8) + Decimal.Parse(DTBBuscador2.Rows[i]["Cantidad"].ToString()).ToString("c" + decimales).PadRight(7) + "$" + Decimal.Parse(DTBBuscador2.Rows[i]["Valor"].ToString()).ToString("c0").PadRight(10) + "$" + Decimal.Parse(DTBBuscador2.Rows[i]["Subtotal"].ToString()).ToString("c0").PadRight(9).ToString() + Environment.NewLine;
                            // SUBTOTAL is summed here from the printed lines, each rounded to
                            // whole units first, instead of being read from the invoice header.
                            // Lines of 1500.4 and 2000.6 add up as 1500 + 2001 = 3501.
                            Subtotal = Subtotal + Math.Round(Decimal.Parse(DTBBuscador2.Rows[i]["SubTotal"].ToString()));
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < DTBBuscador2.Rows.Count; i++)
                    {                      

                        if (bool.Parse((DTBBuscador2.Rows[i]["oculto"].ToString() == "") ? "False" : DTBBuscador2.Rows[i]["oculto"].ToString()) && (Decimal.Parse(DTBBuscador2.Rows[i]["Valor"].ToString()) <= 0))
                        {
                            //No hae nada, no debe aparecer en la impresión de la factura
                        }
                        else
                        {
                            // Compact entry: the quantity padded to 4 and the description held to
                            // 28 characters, cut when longer. A second row follows with the line
                            // subtotal indented by 20 spaces.
                            if (DTBBuscador2.Rows[i]["Descripcion"].ToString().Length <= 28)
                            {
                                memoEdit1.Text += Decimal.Parse(DTBBuscador2.Rows[i]["Cantidad"].ToString()).ToString("c0").PadRight(4) + DTBBuscador2.Rows[i]["Descripcion"].ToString().PadRight(28) + Environment.NewLine;
                                memoEdit1.Text += " ".PadRight(20) + "$ " + Decimal.Parse(DTBBuscador2.Rows[i]["SubTotal"].ToString()).ToString("c0") + Environment.NewLine;
                            }
                            else
                            {
                                string descr = String.Format("{0:c}", Decimal.Parse(DTBBuscador2.Rows[i]["Cantidad"].ToString()).ToString("c0")).PadRight(4) + DTBBuscador2.Rows[i]["Descripcion"].ToString().Substring(0, 28).PadRight(28) + Environment.NewLine;
                                memoEdit1.Text += descr;
                                memoEdit1.Text += " ".PadRight(20) + "$ " + Decimal.Parse(DTBBuscador2.Rows[i]["SubTotal"].ToString()).ToString("c0") + Environment.NewLine;
                            }
                            
                            // Same running sum as in the wide layout, so both layouts print a
                            // SUBTOTAL built from rounded line amounts.
                            Subtotal = Subtotal + Math.Round(Decimal.Parse(DTBBuscador2.Rows[i]["SubTotal"].ToString()));
                        }
                    }
                }

                memoEdit1.Text += "---".PadRight(anchoimpresora, '-') + Environment.NewLine;

                // Totals labels are padded to 34 - (48 - width), which equals width - 14: 34 at
                // width 48 and 18 at width 32. The rest of the line holds '$ ' and the amount.
                Linea = "SUBTOTAL: ".PadRight(34 - (48 - anchoimpresora)) + "$ " + Subtotal.ToString("c0");
                memoEdit1.Text += Linea + Environment.NewLine;


                Linea = "DESCUENTO: ".PadRight(34 - (48 - anchoimpresora)) + "$ " + Descuento.ToString("c0");
                memoEdit1.Text += Linea + Environment.NewLine;

                // The net figure is the rounded line sum minus the rounded discount, for example
                // 3501 - 300 = 3201. It is computed here, not read from the invoice.
                Linea = "SUBT - DESCUENTO: ".PadRight(34 - (48 - anchoimpresora)) + "$ " + (Subtotal - Descuento).ToString("c0");
                memoEdit1.Text += Linea + Environment.NewLine;

                // The tip line is omitted for FPOS, ALMA and INMO terminals. For other terminals
                // it appears only when a textopropina row exists, whatever its value. The amount
                // is the invoice's valorpropina, or zero when the totals query found no invoice
                // row.
                switch (drarolorLogin.Tipo_TPV)
                {
                    case "FPOS":
                    case "ALMA":
                    case "INMO":
                        break;
                    default:
                        if (dtbuscar17.Rows.Count > 0)
                        {
                            if (DTBBuscador3.Rows.Count > 0)
                            {
                                if(strTipoPropina == "propina") { 
                                    Linea = "PROPINA: ".PadRight(34 - (48 - anchoimpresora)) + "$ " + Decimal.Parse(DTBBuscador3.Rows[0]["valorpropina"].ToString()).ToString("c0");
                                }
                                else
                                {
                                    Linea = "SERVICIO: ".PadRight(34 - (48 - anchoimpresora)) + "$ " + Decimal.Parse(DTBBuscador3.Rows[0]["valorpropina"].ToString()).ToString("c0");
                                }
                                
                            }
                            else
                            {
                                if (strTipoPropina == "propina")
                                    Linea = "PROPINA: ".PadRight(34 - (48 - anchoimpresora)) + "$ " + String.Format("{0:c}", 0);
                                else
                                    Linea = "SERVICIO: ".PadRight(34 - (48 - anchoimpresora)) + "$ " + String.Format("{0:c}", 0);
                            }
                            memoEdit1.Text += Linea + Environment.NewLine;
                        }
                        break;
                }

                // TOTAL comes from the invoice header, not from the SUBTOTAL, DESCUENTO and tip
                // figures computed above. Total keeps 0 when the header row is missing.
                Decimal Total = 0;
                if (DTBBuscador3.Rows.Count > 0)
                {
                    Total = Decimal.Parse(DTBBuscador3.Rows[0]["total"].ToString());
                    Linea = "TOTAL: ".PadRight(34 - (48 - anchoimpresora)) + "$ " + Decimal.Parse(DTBBuscador3.Rows[0]["total"].ToString()).ToString("c0");
                }
                else
                    Linea = "TOTAL: ".PadRight(34 - (48 - anchoimpresora)) + "$ " + String.Format("{0:c}", 0);
                

                memoEdit1.Text += Linea.PadRight(anchoimpresora) + Environment.NewLine;

                memoEdit1.Text += "---".PadRight(anchoimpresora, '-') + Environment.NewLine;

                // One line per payment means with its amount, followed by any change lines. Both
                // use the same width - 14 label column as the totals.
                for (int i = 0; i < DTBBuscador4.Rows.Count; i++)
                {
                    memoEdit1.Text += DTBBuscador4.Rows[i]["Descripcion"].ToString().PadRight(34 - (48 - anchoimpresora)) + "$ " + Decimal.Parse(DTBBuscador4.Rows[i]["Valor"].ToString()).ToString("c0").PadRight(9) + Environment.NewLine;
                }

                for (int i = 0; i < DTBBuscador6.Rows.Count; i++)
                {
                    memoEdit1.Text += DTBBuscador6.Rows[i]["Cambio"].ToString().PadRight(34 - (48 - anchoimpresora)) + "$ " + Decimal.Parse(DTBBuscador6.Rows[i]["Devuelta"].ToString()).ToString("c0").PadRight(9) + Environment.NewLine;
                }

                memoEdit1.Text += "==".PadRight(anchoimpresora, '=') + Environment.NewLine;

                // The discount breakdown appears only when some line has a discount. Each row
                // shows the percentage, the gross base and the discount amount.
                if (DTBBuscador5.Rows.Count > 0)
                {
                    Linea = "DISCRIMINACION DE DESCUENTOS";
                    memoEdit1.Text += string.Format("{0,-" + anchoimpresora + "}", string.Format("{0," + ((anchoimpresora + Linea.Length) / 2).ToString() + "}", Linea)) + Environment.NewLine;

                    memoEdit1.Text += "% DESCTO".PadRight(10) + "BASE".PadRight(22 - (48 - anchoimpresora)) + "VLR DSCTO".PadRight(10) + Environment.NewLine;
                    memoEdit1.Text += "-----".PadRight(anchoimpresora, '-') + Environment.NewLine;


                    for (int i = 0; i < DTBBuscador5.Rows.Count; i++)
                    {
                        // Each discount row: the percentage padded to 6, then the base after '$ '
                        // padded to 20 - (48 - width), which is width - 28, then the discount
                        // amount after ' $ '.
                        memoEdit1.Text += Decimal.Parse(DTBBuscador5.Rows[i]["Descuento"].ToString()).ToString().PadRight(6) + "$ " + String.Format("{0:c}", Decimal.Parse(DTBBuscador5.Rows[i]["BaseDescuento"].ToString()).ToString("c0")).PadRight(20 - (48 - anchoimpresora)) + " $ " + String.Format("{0:c}", Decimal.Parse(DTBBuscador5.Rows[i]["ValorDescuento"].ToString()).ToString("c0")).PadRight(8) + Environment.NewLine;
                    }

                    memoEdit1.Text += "==".PadRight(anchoimpresora, '=') + Environment.NewLine;
                }


                // The tax breakdown is printed only for these six company type codes. Any other
                // code, including the RS and NORESP types used for the equivalent-document title,
                // gets no tax section.
                switch (DTBBuscador.Rows[0]["tipoempresa"].ToString())
                {
                    case "RC":
                    case "GC":
                    case "RESPIMP":
                    case "RESPIVAIMP":
                    case "REGSIM":
                    case "RESPIVA":
                        Linea = "DISCRIMINACION DE IMPUESTOS";
                        memoEdit1.Text += string.Format("{0,-" + anchoimpresora + "}", string.Format("{0," + ((anchoimpresora + Linea.Length) / 2).ToString() + "}", Linea)) + Environment.NewLine;

                        memoEdit1.Text += "% IMPUEST".PadRight(15) + "BASE".PadRight(22 - (48 - anchoimpresora)) + "VLR IMPTO".PadRight(10) + Environment.NewLine;
                        memoEdit1.Text += "-----".PadRight(anchoimpresora, '-') + Environment.NewLine;


                        for (int i = 0; i < DTBBuscador1.Rows.Count; i++)
                        {
                            // Each tax row shows the combined rate followed by ' %' padded to 12,
                            // then the base and the tax amount in currency format with no
                            // decimals.
                            memoEdit1.Text += Decimal.Parse(DTBBuscador1.Rows[i]["porcentaje"].ToString()).ToString() + " %".PadRight(12) + " $ " + String.Format("{0:c}", Decimal.Parse(DTBBuscador1.Rows[i]["base"].ToString()).ToString("c0")).PadRight(20 - (48 - anchoimpresora)) + "$ " + String.Format("{0:c}", Decimal.Parse(DTBBuscador1.Rows[i]["valorimpuesto"].ToString()).ToString("c0")).PadRight(8) + Environment.NewLine;
                        }
                        memoEdit1.Text += "==".PadRight(anchoimpresora, '=') + Environment.NewLine;
                        break;
                }

                if (DTBBuscador.Rows.Count > 0)
                {
                    // The company type description is upper-cased, and any stored spelling
                    // RESPOSABLE is replaced by RESPONSABLE before centering.
                    Linea = DTBBuscador.Rows[0]["descriptipoempresa"].ToString().ToUpper().Replace("RESPOSABLE", "RESPONSABLE");
                    memoEdit1.Text += string.Format("{0,-" + anchoimpresora + "}", string.Format("{0," + ((anchoimpresora + Linea.Length) / 2).ToString() + "}", Linea)) + Environment.NewLine;
                }

                if (DTBBuscador.Rows.Count > 0)
                {
                    // Withholding-agent line. An empty autoretenedor counts as false; otherwise
                    // the value must parse as a boolean.
                    if (bool.Parse((DTBBuscador.Rows[0]["autoretenedor"].ToString() == "") ? "False" : DTBBuscador.Rows[0]["autoretenedor"].ToString()))
                        Linea = "SOMOS AUTORRETENEDORES";
                    else
                        Linea = "NO SOMOS AUTORRETENEDORES";

                    memoEdit1.Text += string.Format("{0,-" + anchoimpresora + "}", string.Format("{0," + ((anchoimpresora + Linea.Length) / 2).ToString() + "}", Linea)) + Environment.NewLine;
                }

                memoEdit1.Text += "==".PadRight(anchoimpresora, '=') + Environment.NewLine;

                // The item-count row always exists because the query is an aggregate. With no
                // priced lines, items is 0.
                if (dtBuscar9.Rows.Count > 0)
                {
                    // IMPRESION shows the reprint record count, and Cantimpresion stays 0 if that
                    // table had no row. The article count uses the same decimales as the item
                    // quantities.
                    if (DTBArticulosDocumento.Rows.Count > 0)
                        Cantimpresion = Decimal.Parse(DTBArticulosDocumento.Rows[0]["cantidadimpresion"].ToString());

                    memoEdit1.Text += "CANT. ART: " + Decimal.Parse(dtBuscar9.Rows[0]["items"].ToString()).ToString("c" + decimales).PadRight(18 - (48 - anchoimpresora)) + " IMPRESION: " + Cantimpresion.ToString().PadRight(7) + Environment.NewLine;
                }

                memoEdit1.Text += "==".PadRight(anchoimpresora, '=') + Environment.NewLine;

                // The resolution block appears only when a resolution number is available from the
                // invoice or its series. It prints the series name, form number, number range,
                // start date and end date, each centered.
                if (!string.IsNullOrEmpty(dtBuscar13.Rows[0]["resolucion"].ToString()))
                {

                    Linea = dtBuscar13.Rows[0]["Consecutivo"].ToString();
                    memoEdit1.Text += string.Format("{0,-" + anchoimpresora + "}", string.Format("{0," + ((anchoimpresora + Linea.Length) / 2).ToString() + "}", Linea)) + Environment.NewLine;

                    Linea = "FORMULARIO  #: " + dtBuscar13.Rows[0]["resolucion"].ToString();
                    memoEdit1.Text += string.Format("{0,-" + anchoimpresora + "}", string.Format("{0," + ((anchoimpresora + Linea.Length) / 2).ToString() + "}", Linea)) + Environment.NewLine;

                    Linea = dtBuscar13.Rows[0]["DesdeHasta"].ToString();
                    memoEdit1.Text += string.Format("{0,-" + anchoimpresora + "}", string.Format("{0," + ((anchoimpresora + Linea.Length) / 2).ToString() + "}", Linea)) + Environment.NewLine;

                    Linea = dtBuscar13.Rows[0]["fecha"].ToString();
                    memoEdit1.Text += string.Format("{0,-" + anchoimpresora + "}", string.Format("{0," + ((anchoimpresora + Linea.Length) / 2).ToString() + "}", Linea)) + Environment.NewLine;

                    Linea = dtBuscar13.Rows[0]["fechafin"].ToString();
                    memoEdit1.Text += string.Format("{0,-" + anchoimpresora + "}", string.Format("{0," + ((anchoimpresora + Linea.Length) / 2).ToString() + "}", Linea)) + Environment.NewLine;
                }


                // The cash register serial is printed only when the invoice's register has one.
                if (!string.IsNullOrEmpty(dtBuscar13.Rows[0]["serial"].ToString()))
                {
                    Linea = "SERIAL: " + dtBuscar13.Rows[0]["serial"].ToString();
                    memoEdit1.Text += string.Format("{0,-" + anchoimpresora + "}", string.Format("{0," + ((anchoimpresora + Linea.Length) / 2).ToString() + "}", Linea)) + Environment.NewLine;
                }

                memoEdit1.Text += "==".PadRight(anchoimpresora, '=') + Environment.NewLine;

                Linea = "CUENTA CERRADA";
                memoEdit1.Text += string.Format("{0,-" + anchoimpresora + "}", string.Format("{0," + ((anchoimpresora + Linea.Length) / 2).ToString() + "}", Linea)) + Environment.NewLine;

                if (dtbuscar17.Rows.Count > 0)
                {
                    // A textopropina value of exactly 1 prints the tip advisory. These paragraphs
                    // are not wrapped by this code: PadRight(55) only pads text shorter than 55
                    // characters, so each paragraph goes out as one long line.
                    if (dtbuscar17.Rows[0]["Valor"].ToString().Trim() == "1")
                    {
                        memoEdit1.Text += "==".PadRight(anchoimpresora, '=') + Environment.NewLine;
                        memoEdit1.Text += "Advertencia Propina:".PadRight(anchoimpresora) + Environment.NewLine;
                        memoEdit1.Text += "Se informa a los consumidores que este establecimiento de comercio sugiere a sus con sumidores una propina correspondiente al 10% del valor de la cual podrá ser aceptado, rechazado o modificado por usted, de acuerdo con su valoracion del servicio prestado. Al momento de solicitar la cuenta, indiquele a la persona que lo atiende si quiere que dicho valor sea o no incluido en la factura o indiquele el valor que quiere dar como propina.".PadRight(55) + Environment.NewLine;
                        // Convert.ToChar(29) is the same GS control character used in the cut
                        // command below. Here it is written alone on its own line between
                        // paragraphs.
                        memoEdit1.Text += Convert.ToChar(29) + Environment.NewLine;
                        memoEdit1.Text += "En este establecimiento de comercio los dineros recogidos por concepto de propina se destinan en un 100% a todo el personal involucrado en la cadena de servicio.".PadRight(55) + Environment.NewLine;
                        memoEdit1.Text += Convert.ToChar(29) + Environment.NewLine;
                        memoEdit1.Text += "En caso de que tenga algun inconveniente con el cobro de la propina, comuniquese con la linea excluisva dispuesta en Bogota para atender las inquietudes sobre el tema: 651 3240 o a la linea de Atención al ciudadano de la Superintendencia de industria y Comercio: 592 0400 en Bogota o para el resto del pais, linea gratuita nacional: 018000-910165 para que radique su queja.".PadRight(55) + Environment.NewLine;
                    }
                }

                // Footer texts from textoenfactura, each padded to the full width, with a GS line
                // before and after the group.
                if (dtbuscar16.Rows.Count > 0)
                {
                    memoEdit1.Text += "==".PadRight(anchoimpresora, '=') + Environment.NewLine;
                    memoEdit1.Text += Convert.ToChar(29) + Environment.NewLine;
                    for (int i = 0; i <= dtbuscar16.Rows.Count - 1; i++)
                    {
                        memoEdit1.Text += dtbuscar16.Rows[i]["texto"].ToString().PadRight(anchoimpresora) + Environment.NewLine;
                    }
                    memoEdit1.Text += Convert.ToChar(29) + Environment.NewLine;
                }

                // The invoice's observations are printed only when they contain non-whitespace
                // text.
                if (!string.IsNullOrWhiteSpace(DTBBuscador7.Rows[0]["Observaciones"].ToString()))
                {
                    memoEdit1.Text += "==".PadRight(anchoimpresora, '=') + Environment.NewLine;
                    memoEdit1.Text += DTBBuscador7.Rows[0]["Observaciones"].ToString().PadRight(anchoimpresora) + Environment.NewLine;
                    memoEdit1.Text += Convert.ToChar(29) + Environment.NewLine;
                }
                                

                memoEdit1.Text += "==".PadRight(anchoimpresora, '=') + Environment.NewLine;
                Linea = "Software de facturacion SISTEMAS POS";
                memoEdit1.Text += string.Format("{0,-" + anchoimpresora + "}", string.Format("{0," + ((anchoimpresora + Linea.Length) / 2).ToString() + "}", Linea)) + Environment.NewLine;

                Linea = "Distribuido por SISTEMAS SELRAZO S.A.S";
                memoEdit1.Text += string.Format("{0,-" + anchoimpresora + "}", string.Format("{0," + ((anchoimpresora + Linea.Length) / 2).ToString() + "}", Linea)) + Environment.NewLine;

                Linea = "NIT. 900.000.000-0";
                memoEdit1.Text += string.Format("{0,-" + anchoimpresora + "}", string.Format("{0," + ((anchoimpresora + Linea.Length) / 2).ToString() + "}", Linea)) + Environment.NewLine;



                // The partner phone setting is read here, after most of the text is built, on the
                // still-open connection. A non-empty value is printed centered.
                DADBuscador.SelectCommand.CommandText = string.Format(@"select Valor from Configuracion where Definicion='telefonopartner'  ");
                DADBuscador.Fill(dtbbuscar17);
                DADBuscador.SelectCommand.Parameters.Clear();


                if (dtbbuscar17.Rows.Count > 0)
                {
                    if (!string.IsNullOrEmpty(dtbbuscar17.Rows[0]["Valor"].ToString()))
                    {
                        Linea = dtbbuscar17.Rows[0]["Valor"].ToString();
                        memoEdit1.Text += string.Format("{0,-" + anchoimpresora + "}", string.Format("{0," + ((anchoimpresora + Linea.Length) / 2).ToString() + "}", Linea)) + Environment.NewLine;
                    }
                }

                

                Linea = "** GRACIAS POR SU COMPRA **";
                memoEdit1.Text += string.Format("{0,-" + anchoimpresora + "}", string.Format("{0," + ((anchoimpresora + Linea.Length) / 2).ToString() + "}", Linea)) + Environment.NewLine;
                memoEdit1.Text += "-----".PadRight(anchoimpresora, '-') + Environment.NewLine;

                // Seven GS lines close the body. They are part of the returned text in on-screen
                // mode too.
                memoEdit1.Text += Convert.ToChar(29) + Environment.NewLine;
                memoEdit1.Text += Convert.ToChar(29) + Environment.NewLine;
                memoEdit1.Text += Convert.ToChar(29) + Environment.NewLine;
                memoEdit1.Text += Convert.ToChar(29) + Environment.NewLine;
                memoEdit1.Text += Convert.ToChar(29) + Environment.NewLine;
                memoEdit1.Text += Convert.ToChar(29) + Environment.NewLine;
                memoEdit1.Text += Convert.ToChar(29) + Environment.NewLine;


                string MemoEditString = "";

                // On-screen mode stops here. It returns the text built so far, without the
                // printer-specific trailing lines, and prints nothing. The finally block still
                // closes the connection and disposes the tables and str.
                if (pImpresionEnPantalla)
                {
                    MemoEditString = memoEdit1.Text;
                    memoEdit1.Dispose();
                    return MemoEditString;
                }

                // clsImpresoras gives a trailing line count for this printer. Each added line is
                // two spaces, a GS character and a space. A count of 0 or less adds none.
                int lineasNotas = clsImpresoras.cantidadlineas(str.PrinterSettings.PrinterName);

                for (int i = 1; i <= lineasNotas; i++)
                {
                    memoEdit1.Text += "  " + Convert.ToChar(29) + " " + Environment.NewLine;
                }


                String GS = Convert.ToChar(29).ToString();
                String ESC = Convert.ToChar(27).ToString();

                String comandoInicializar, comandoCortar;
                // ESC @ is the ESC/POS initialize command, and GS V followed by 1 is the ESC/POS
                // cut command. The pair is sent after each raw copy.
                comandoInicializar = ESC + "@";
                comandoCortar = GS + "V" + (char)1;


                ///cantidad de impresion
                string impresiones = System.Configuration.ConfigurationManager.AppSettings["numerocopiasfacturas"];

                // TipoImpresion 2 prints through str as graphics. The font is 9-point Consolas, a
                // monospaced face, so the space-padded columns line up, and all four margins are
                // set to 1. Any other value sends the text straight to the named printer with
                // RawPrinterHelper.
                if (drarolorLogin.TipoImpresion == "2") {
                    str.PrinterFont = new Font("Consolas", 9);
                    str.TextToPrint = memoEdit1.Text;
                    str.OriginAtMargins = false;
                    
                    str.DefaultPageSettings.Margins.Left = 1;
                    str.DefaultPageSettings.Margins.Right = 1;
                    str.DefaultPageSettings.Margins.Top = 1;
                    str.DefaultPageSettings.Margins.Bottom = 1;
                  

                    // Copy count: a positive numerocopiasfacturas app setting wins, so '2' prints
                    // twice. An empty value, or one of 0 or less, falls back to
                    // drarolorLogin.NumeroCopiasFactura. Non-numeric text makes Int32.Parse throw
                    // into the catch block.
                    if (!string.IsNullOrEmpty(impresiones))
                    {
                        if (Int32.Parse(impresiones.Trim()) > 0)
                        {
                            for (int i = 1; i <= Int32.Parse(impresiones.Trim()); i++)
                            {
                                str.Print();
                            }
                        }
                        else
                        {
                            for (int i = 1; i <= drarolorLogin.NumeroCopiasFactura; i++)
                            {
                                str.Print();
                            }
                        }
                    }
                    else
                    {
                        for (int i = 1; i <= drarolorLogin.NumeroCopiasFactura; i++)
                        {
                            str.Print();
                        }
                    }
                }
                else 
                {
                    // The raw path uses the same copy-count rule as the graphic path above.
                    if (!string.IsNullOrEmpty(impresiones))
                    {
                        if (Int32.Parse(impresiones.Trim()) > 0)
                        {
                            for (int i = 1; i <= Int32.Parse(impresiones.Trim()); i++)
                            {
                                // Each raw copy sends the full text, then a separate
                                // initialize-and-cut job, so every copy is cut on its own.
                                RawPrinterHelper.SendStringToPrinter(str.PrinterSettings.PrinterName, memoEdit1.Text);
                                RawPrinterHelper.SendStringToPrinter(str.PrinterSettings.PrinterName, comandoInicializar + comandoCortar);
                            }
                        }
                        else
                        {
                            for (int i = 1; i <= drarolorLogin.NumeroCopiasFactura; i++)
                            {
                                RawPrinterHelper.SendStringToPrinter(str.PrinterSettings.PrinterName, memoEdit1.Text);
                                RawPrinterHelper.SendStringToPrinter(str.PrinterSettings.PrinterName, comandoInicializar + comandoCortar);
                            }
                        }
                    }
                    else
                    {
                        for (int i = 1; i <= drarolorLogin.NumeroCopiasFactura; i++)
                        {
                            RawPrinterHelper.SendStringToPrinter(str.PrinterSettings.PrinterName, memoEdit1.Text);
                            RawPrinterHelper.SendStringToPrinter(str.PrinterSettings.PrinterName, comandoInicializar + comandoCortar);
                        }
                    }
                }

                memoEdit1.Dispose();

                // On the printing path MemoEditString is still empty, so the method returns an
                // empty string.
                return MemoEditString;

            }

            catch (Exception ex)
            {
                // Any failure in the queries, value parsing or printing is shown modally in
                // frmErrores, and the method returns an empty string. Steps after the failing one
                // do not run.
                Formularios.frmErrores frmErrores = new Formularios.frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog();
                frmErrores.Dispose();
                return "";
            }
            finally
            {
                // Runs on every exit path, including the early on-screen return. The connection is
                // closed only if it is still open; then the adapter, connection, tables and str
                // are disposed.
                if (DECConeccionLocal.State == ConnectionState.Open)
                    DECConeccionLocal.Close();
                DADBuscador.Dispose();
                DECConeccionLocal.Dispose();
                DTBArticulosDocumento.Dispose();
                DTBBuscador2.Dispose();
                DTBBuscador.Dispose();
                DTBBuscador7.Dispose();
                DTBBuscador3.Dispose();
                DTBBuscador4.Dispose();
                DTBBuscador6.Dispose();
                dtBuscar9.Dispose();
                dtBuscar13.Dispose();
                DTBBuscador1.Dispose();
                dtBuscar15.Dispose();
                dtbuscar17.Dispose();
                dtBuscar10.Dispose();
                dtbbuscar17.Dispose();
                dtbuscarpropina.Dispose();
                str.Dispose();
            }
        }

    }

}
