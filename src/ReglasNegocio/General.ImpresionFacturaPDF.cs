/*
 * Builds a narrow point-of-sale receipt for one invoice number as a temporary PDF and sends it to
 * a printer. ImprimirFacturaPDF opens one SQL connection and runs a series of parameterized
 * queries through a single reused adapter, filling separate DataTables. It then lays the receipt
 * out from top to bottom with iTextSharp. A DevExpress MemoEdit serves only as a text buffer, and
 * one Phrase and one Paragraph are cleared and refilled for each block. The finished file is
 * loaded with Spire.Pdf, printed a configured number of times and deleted, and any exception is
 * shown in an error form instead of reaching the caller.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Configuration;
using System.Windows.Forms;
using System.Web.Services;

using System.Data.SqlClient;
using System.Data;
using System.IO;

using System.IO.Ports;
using System.Drawing;

using System.Runtime.InteropServices;
using SELRAZO.Formularios;
using iTextSharp.text.pdf;
using iTextSharp.text;

using SELRAZO.ReglasNegocio;
using System.Drawing.Printing;
using DevExpress.XtraEditors.Repository;

using DevExpress.XtraGrid.Views.Grid;
using PdfiumViewer;

namespace SELRAZO.ReglasNegocio
{
    public partial class General
    {
        public static void ImprimirFacturaPDF(string strNumero)
        {
            // Created empty here so the finally block can always close and dispose it, even if
            // reading the connection string throws.
            SqlConnection conexion = new SqlConnection();
            SqlDataAdapter adapter = new SqlDataAdapter();            
            // One table per query; dt holds the company row, which is read again at many points
            // below.
            DataTable dt = new DataTable();
            DataTable dtfactura = new DataTable();
            DataTable dtdetalle = new DataTable();
            DataTable dtimpresiones = new DataTable();
            DataTable dtTotales = new DataTable();
            DataTable dtFormasPago = new DataTable();
            DataTable dtCambio = new DataTable();
            DataTable dtItems = new DataTable();
            DataTable dtResolucion = new DataTable();
            DataTable dtImpoConsumo = new DataTable();
            DataTable dtDescuento = new DataTable();
            DataTable dtSubtotal = new DataTable();

            DataTable dtTextoPropina = new DataTable();
            DataTable dtTextoFactura = new DataTable();
            DataTable dtpropinaoservicio = new DataTable();
            DataTable dtnumeropartner = new DataTable();
            DataTable dtagrupaimpresionentirilla = new DataTable();

            try
            {

                // Reads the connection string named globalConexion from the application
                // configuration; if that entry is missing, the indexer yields null, the property
                // access throws and the catch block reports it.
                conexion.ConnectionString = (ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString);
                conexion.Open();

                // The single SqlCommand is reused for every query. Each block sets CommandText,
                // adds @numero where needed and then clears the parameters, so the next query
                // carries no stale or duplicate parameter.
                adapter.SelectCommand = new SqlCommand();
                adapter.SelectCommand.Connection = conexion;
                // Company data for the header, with the company-type description resolved by a
                // subquery; only row 0 is ever read.
                adapter.SelectCommand.CommandText = string.Format(@"SELECT te.Nit, te.RazonSocial, te.NombreComercial, te.Direccion, te.Telefono, te.Celular, te.Logo, te.email, te.TipoEmpresa, (SELECT TOP 1 descripcion from tipoempresa where codigo=te.TipoEmpresa) as descriptipoempresa, te.autoretenedor
                                                                        FROM InformacionEmpresa te");
                adapter.Fill(dt);

                adapter.SelectCommand.Parameters.Clear(); 
                // The inner joins to Clientes and Vendedores mean that an invoice without a
                // matching client or seller returns no row, and every block guarded by
                // dtfactura.Rows.Count is then left out of the receipt. Responsable comes from the
                // cash-register opening linked to the invoice and is printed as the cashier.
                adapter.SelectCommand.CommandText = string.Format(@"select UPPER(v.Nombres) as Vendedor, f.IdUsuario, f.placa, UPPER(u.Descripcion) as Usuario, f.IdCaja, f.Fecha,
		                                                                        C.IdCliente, C.dv, c.Nombres as NombreCliente, c.Direccion,c.Telefono, f.Anulado,
                                                                            (SELECT TOP 1 responsable from CajasAperturas  ca where ca.numero=f.numerocajaapertura) as Responsable
                                                                        from Facturas1 f
	                                                                        INNER JOIN Clientes c on f.Nit=c.IdCliente 
	                                                                        left JOIN Usuarios u on u.IdUsuario=f.IdUsuario 
	                                                                        INNER JOIN Vendedores v ON f.Vendedor=v.IdVendedor 
                                                                        where f.Numero=@numero");
                adapter.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                adapter.Fill(dtfactura);
                adapter.SelectCommand.Parameters.Clear(); 

                // COUNT always yields exactly one row, so dtimpresiones has a row even for an
                // invoice that was never reprinted, and its count is then 0.
                adapter.SelectCommand.CommandText = string.Format(@"select ISNULL(count(numero),0) as cantidadimpresion from facturasreimpresion where numero=@numero");
                adapter.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                adapter.Fill(dtimpresiones);
                adapter.SelectCommand.Parameters.Clear();

                // When the setting agrupaimpresionentirilla equals "1", detail lines with the same
                // reference and description are merged; any other value, or no setting row, prints
                // each line as stored.
                adapter.SelectCommand.CommandText = string.Format(@"select valor from Configuracion where Definicion='agrupaimpresionentirilla'");
                adapter.Fill(dtagrupaimpresionentirilla);
                adapter.SelectCommand.Parameters.Clear();
                if (dtagrupaimpresionentirilla.Rows.Count > 0)
                {
                    if (dtagrupaimpresionentirilla.Rows[0]["valor"].ToString() == "1")
                    {
                        // Grouped form: quantities and subtotals are summed per reference, and
                        // ordering by MIN(ID) keeps each group where its first line appeared.
                        // Example: lines of qty 1 and qty 2 of the same item at 5000 become one
                        // line with Cantidad 3 and SubTotal 15000.
                        adapter.SelectCommand.CommandText = string.Format(@"select IdReferencia, Descripcion,  sum(Cantidad) as Cantidad, sum(Valor) as Valor,  sum(Cantidad * Valor) as SubTotal	
		                                                                from Facturas2
		                                                                where Numero=@numero  
                                                                        group by IdReferencia, Descripcion
		                                                                order by min(ID)");
                        adapter.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                        adapter.Fill(dtdetalle);
                        adapter.SelectCommand.Parameters.Clear();
                    }
                    else
                    {
                        // Ungrouped form, also used in the outer else branch when the setting is
                        // missing; SubTotal is quantity times unit value before any discount.
                        adapter.SelectCommand.CommandText = string.Format(@"select IdReferencia, Descripcion, Cantidad, Valor	,  (Cantidad * Valor) as SubTotal	
		                                                                from Facturas2
		                                                                where Numero=@numero  
		                                                                order by ID");
                        adapter.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                        adapter.Fill(dtdetalle);
                        adapter.SelectCommand.Parameters.Clear();
                    }
                }
                else
                {
                    adapter.SelectCommand.CommandText = string.Format(@"select IdReferencia, Descripcion, Cantidad, Valor	,  (Cantidad * Valor) as SubTotal	
		                                                                from Facturas2
		                                                                where Numero=@numero  
		                                                                order by ID");
                    adapter.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                    adapter.Fill(dtdetalle);
                    adapter.SelectCommand.Parameters.Clear();
                }
                    
                // Stored header totals; the TOTAL and tip lines print these values rather than
                // anything computed from the detail lines.
                adapter.SelectCommand.CommandText = string.Format(@"select  ISNULL(f.valorpropina,0) as valorpropina, f.subtotal, f.valordescuento, f.total, f.valoriva, f.valorimpoconsumo, ISNULL(f.valoriva,0)+  ISNULL(f.valorimpoconsumo,0)  as impuesto
                                                                            from Facturas1 f	
                                                                            where f.Numero=@numero");
                adapter.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                adapter.Fill(dtTotales);
                adapter.SelectCommand.Parameters.Clear();


                // Only payment methods with a positive amount are listed.
                adapter.SelectCommand.CommandText = string.Format(@"select mp.Descripcion, fp.Valor
                                                                        from FormasPago fp inner join MediosPago mp on mp.Codigo=fp.MedioPago
                                                                        where fp.Numero=@numero and (valor)>0");
                adapter.SelectCommand.Parameters.AddWithValue("numero", strNumero);                
                adapter.Fill(dtFormasPago);
                adapter.SelectCommand.Parameters.Clear();

                // Change given back is read from the same payment rows: one row per payment with a
                // positive Devuelta, each labelled CAMBIO.
                adapter.SelectCommand.CommandText = string.Format(@"select 'CAMBIO' as Cambio, fp.Devuelta
                                                                        from FormasPago fp inner join MediosPago mp on mp.Codigo=fp.MedioPago
                                                                        where fp.Numero=@numero and (Devuelta)>0");
                adapter.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                adapter.Fill(dtCambio);
                adapter.SelectCommand.Parameters.Clear();

                // SUM without GROUP BY returns one row; with no detail lines its value is NULL,
                // and the later Decimal.Parse of the resulting empty string throws into the catch
                // block.
                adapter.SelectCommand.CommandText = string.Format(@"select sum(cantidad) items from Facturas2 where numero=@numero  ");
                adapter.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                adapter.Fill(dtItems);
                adapter.SelectCommand.Parameters.Clear();

                // Resolution text for the footer: each value is taken from the invoice when set
                // there and falls back to the Consecutivos sequence otherwise. CONCAT treats NULL
                // parts as empty, and style 120 cut to 10 characters gives yyyy-mm-dd. Example:
                // prefix FE, desde 1, hasta 1000 and no tiporesolucion give "HAB DESDE FE1 HASTA
                // FE1000".
                adapter.SelectCommand.CommandText = string.Format(@"SELECT  
    ISNULL(en.resolucion, c.resolucion) AS resolucion, 
    CONCAT(
        ISNULL(c.tiporesolucion, 'HAB'),
        ' DESDE ',
        ISNULL(en.prefijo, C.Prefijo),
        CAST(ISNULL(en.desde, C.Desde) AS VARCHAR(20)),
        ' HASTA ',
        ISNULL(en.prefijo, C.Prefijo),
        CAST(ISNULL(en.hasta, C.Hasta) AS VARCHAR(20))
    ) AS DesdeHasta,
    CONCAT(
        'FECHA DE FORMALIZACION: ',
        CONVERT(VARCHAR(10), ISNULL(en.fecharesolucion, c.FechaResolucion), 120),
        ' ',
        c.ObservacionesResolucion
    ) AS fecha, 
    CONCAT(
        'FECHA FIN: ',
        CONVERT(VARCHAR(10), ISNULL(en.fechafinresolucion, c.fechafinresolucion), 120)
    ) AS fechafin, 
    c.cajaunica, 
    c.tipodocumentofact, 
    c.Consecutivo
FROM Consecutivos C 
INNER JOIN Facturas1 en ON C.IdConsecutivo = en.IdConsecutivo 
WHERE en.Numero = @numero");
               
                // Later code reads dtResolucion.Rows[0] without a count check, so this query must
                // return a row; an invoice whose IdConsecutivo has no Consecutivos row ends in the
                // catch block.
                adapter.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                adapter.Fill(dtResolucion);
                adapter.SelectCommand.Parameters.Clear();


                // Tax breakdown grouped by combined rate (iva + impoconsumo) and product tax
                // class. Each line's gross value is divided by 1 + rate/100, reduced by the line
                // discount percent and multiplied by quantity to give the base, and the tax is
                // that base times rate/100. Example: Valor 11900, rate 19, discount 10, qty 2 give
                // 10000, then 9000, base 18000, tax 3420. An empty, N or NINGUNO class prints as
                // GRAVADO.
                adapter.SelectCommand.CommandText = string.Format(@"select de.iva+de.impoconsumo  as porcentaje,  case when (upper(ISNULL(r.clasificacionimpuesto,'N'))='NINGUNO' OR upper(ISNULL(r.clasificacionimpuesto,'N'))='N') THEN 'GRAVADO' WHEN r.clasificacionimpuesto='impuestobolsa' THEN 'IMPUESTO A LA BOLSA' ELSE upper(r.clasificacionimpuesto) END clasificacion,
                                                                        ROUND(sum(((DE.Valor/(1+((de.iva+de.impoconsumo)/100)))-((DE.Valor/(1+((de.iva+de.impoconsumo)/100)))*(DE.descuento/100)))*DE.cantidad),0) as base,
                                                                        ROUND(SUM((((DE.Valor/(1+((de.iva+de.impoconsumo)/100)))-((DE.Valor/(1+((de.iva+de.impoconsumo)/100)))*(DE.descuento/100)))*DE.cantidad)*((de.IVA+de.impoconsumo)/100)),0) as valorimpuesto
                                                                        from Facturas2 de
                                                                        inner join Referencias r on r.idreferencia=de.idreferencia 
                                                                        where de.Numero=@numero  
                                                                        group by de.iva+de.impoconsumo, r.clasificacionimpuesto");

                adapter.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                adapter.Fill(dtImpoConsumo);
                adapter.SelectCommand.Parameters.Clear();

                // Discounts grouped by percentage, skipping lines with no discount; the base is
                // the gross line total and the value is that base times the percent. With no
                // discounted lines the table stays empty and the discount section is not printed.
                adapter.SelectCommand.CommandText = string.Format(@"select de.descuento, sum(de.valor*de.cantidad) BaseDescuento, sum((de.valor*de.cantidad)*(de.descuento/100)) ValorDescuento
                                                                        from Facturas2 de
                                                                        where de.descuento<>0 and de.Numero=@numero 
                                                                        group by de.descuento");
              
                adapter.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                adapter.Fill(dtDescuento);
                adapter.SelectCommand.Parameters.Clear();

                // Only valordescuento from this single row feeds the DESCUENTO line; it is the sum
                // of each gross line total times its discount percent.
                adapter.SelectCommand.CommandText = string.Format(@"select  sum(valor) as subtotal, sum((valor*cantidad) *(descuento/100)) as valordescuento
                                                                        from Facturas2 f	
                                                                        where f.Numero=@numero  ");
                adapter.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                adapter.Fill(dtSubtotal);
                adapter.SelectCommand.Parameters.Clear();


                // Setting that switches on the tip advisory text near the end; that block prints
                // only when the value is "1".
                adapter.SelectCommand.CommandText = string.Format(@"select Valor from Configuracion where Definicion='textopropina' ");
                adapter.Fill(dtTextoPropina);
                adapter.SelectCommand.Parameters.Clear();

               
                // Every active custom footer text row is printed, in the order the database
                // returns them.
                adapter.SelectCommand.CommandText = string.Format(@"select texto from textoenfactura where estado='1' ");
                adapter.Fill(dtTextoFactura);
                adapter.SelectCommand.Parameters.Clear();

                adapter.SelectCommand.CommandText = string.Format(@"select valor from Configuracion where definicion='propinaoservicio'");
                adapter.Fill(dtpropinaoservicio);

                // Defaults to propina; only "servicio" or "servicios", in any case and with
                // surrounding spaces, switch the label to servicio.
                string strpropinaoservicio = "propina";
                if (dtpropinaoservicio.Rows.Count > 0)
                {
                    switch (dtpropinaoservicio.Rows[0]["valor"].ToString().ToLower().Trim())
                    {
                        case "servicio":
                            strpropinaoservicio = "servicio";
                            break;
                        case "servicios":
                            strpropinaoservicio = "servicio";
                            break;
                        default:
                            break;
                    }
                    
                }

                // The temp file name is a fresh GUID, so concurrent prints do not collide; the
                // temp folder under the application directory must already exist, or the
                // FileStream throws.
                string RutaCarpetaAplicacion = AppDomain.CurrentDomain.BaseDirectory;
                string strNombreArchivo = Guid.NewGuid().ToString(); 
                String strArchivoNuevo = Path.Combine(RutaCarpetaAplicacion + "temp\\", strNombreArchivo + ".pdf");

                // The page is 230 points wide and 1500 tall, a narrow receipt strip. With margins
                // of 1 on the sides and 0 at the top and bottom, the content is 228 points wide.
                iTextSharp.text.Rectangle rec = new iTextSharp.text.Rectangle(230, 1500);

                Document doc = new Document(rec, 1, 1, 0, 0);

                // The writer streams into the new file, and it must be closed before Spire.Pdf
                // reads the file further down.
                PdfWriter writer = PdfWriter.GetInstance(doc, new FileStream(strArchivoNuevo, FileMode.Create));
                doc.Open();

                // Times Roman with CP1252 is used for the body text; the two Helvetica fonts serve
                // bold headings and 8-point detail text.
                BaseFont bfTimes = BaseFont.CreateFont(BaseFont.TIMES_ROMAN, BaseFont.CP1252, BaseFont.NOT_EMBEDDED);
                iTextSharp.text.Font fuentedatoscliente = new iTextSharp.text.Font(bfTimes, 10, iTextSharp.text.Font.NORMAL);
                iTextSharp.text.Font fuenteencabezado = FontFactory.GetFont(FontFactory.HELVETICA_BOLD, 10);
                iTextSharp.text.Font fuentedetalle = FontFactory.GetFont(FontFactory.HELVETICA, 8);

                Spire.Pdf.PdfDocument pdf;

                // The logo path stored in the company row is drawn only when it is not empty and
                // the file exists on this machine; otherwise the receipt starts with the name
                // block.
                if (dt.Rows.Count > 0)
                {
                    if (dt.Rows[0]["logo"].ToString() != "")
                    {
                        if (File.Exists(dt.Rows[0]["logo"].ToString()))
                        {
                            var itextSharpLogoImage = iTextSharp.text.Image.GetInstance(dt.Rows[0]["logo"].ToString());

                            itextSharpLogoImage.BorderWidth = 0;
                            float percentage = 0.0f;
                            itextSharpLogoImage.Alignment = Element.ALIGN_CENTER;
                            // Scales the logo to 200 points wide whatever its source size.
                            // Example: a 400-point-wide image gives 0.5, so ScalePercent(50),
                            // which keeps it inside the 228-point content width.
                            percentage = 200 / itextSharpLogoImage.Width;
                            itextSharpLogoImage.ScalePercent(percentage * 100);
                            doc.Add(itextSharpLogoImage);
                        }
                    }

                }

                // The MemoEdit is never shown; its Text property is only a string buffer that each
                // block fills, renders and resets.
                DevExpress.XtraEditors.MemoEdit memo = new DevExpress.XtraEditors.MemoEdit();

                string strLinea = "";
                Decimal decSubtotal = 0;
                Decimal decDescuentoSubTotal = 0;
                Decimal decCantidadImpresion = 0;

                // The query returns a single row, so the loop leaves decDescuentoSubTotal equal to
                // that row's discount rounded to whole units.
                for (int i = 0; i < dtSubtotal.Rows.Count; i++)
                {
                    decDescuentoSubTotal = Math.Round(Decimal.Parse(dtSubtotal.Rows[i]["valordescuento"].ToString()), 0);

                }

                if (dt.Rows.Count > 0)
                {
                    // A nombrecomercial app setting, when present, overrides the commercial name
                    // stored in the database.
                    if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["nombrecomercial"]))
                        strLinea = ConfigurationManager.AppSettings["nombrecomercial"].ToString();
                    else
                        strLinea = dt.Rows[0]["NombreComercial"].ToString();
                    memo.Text = memo.Text + strLinea + Environment.NewLine;
                    strLinea = "NIT: " + dt.Rows[0]["Nit"].ToString();
                    memo.Text = memo.Text + strLinea + Environment.NewLine;
                    strLinea = dt.Rows[0]["RazonSocial"].ToString();
                    memo.Text = memo.Text + strLinea + Environment.NewLine;
                }

                Phrase phrase1 = new Phrase();
                phrase1.Add(new Chunk(memo.Text, fuenteencabezado));

                // p keeps this centered alignment through the later Clear calls, so each block
                // added through p is centered, while blocks added as new Paragraph(phrase1) use
                // the default alignment.
                Paragraph p = new Paragraph(phrase1);
                p.Alignment = Element.ALIGN_CENTER;
                doc.Add(p);
                memo.Text = "";             
                if (dt.Rows.Count > 0)
                {
                    strLinea = dt.Rows[0]["Direccion"].ToString();
                    memo.Text = memo.Text + strLinea + Environment.NewLine;

                    // The phone, mobile and email lines appear only when the stored value is not
                    // empty.
                    if (dt.Rows[0]["Telefono"].ToString() != "")
                    {
                        strLinea = "TELEFONO: " + dt.Rows[0]["Telefono"].ToString();
                        memo.Text = memo.Text + strLinea + Environment.NewLine;
                    }

                    if (dt.Rows[0]["Celular"].ToString() != "")
                    {
                        strLinea = "CELULAR: " + dt.Rows[0]["Celular"].ToString();
                        memo.Text = memo.Text + strLinea + Environment.NewLine;
                    }

                    if (dt.Rows[0]["email"].ToString() != "")
                    {
                        strLinea = "EMAIL: " + dt.Rows[0]["email"].ToString();
                        memo.Text = memo.Text + strLinea + Environment.NewLine;
                    }

                }


                // phrase1 and p are emptied before each reuse so the next block does not repeat
                // the text of the previous one; this Clear-then-Add pattern repeats for every
                // block below.
                phrase1.Clear();
                p.Clear();

                phrase1.Add(new Chunk(memo.Text, fuentedatoscliente));
                p.Add(phrase1);
                doc.Add(p);
                // PadRight on "----" with '-' yields a 50-character dashed rule; the other rules
                // use the same pattern with 40 or 68 characters.
                memo.Text = "----".PadRight(50, '-') + Environment.NewLine;
                phrase1.Clear();
                p.Clear();
                phrase1.Add(new Chunk(memo.Text, fuentedatoscliente));
                p.Add(phrase1);
                doc.Add(p);
                memo.Text = "";


                if (dt.Rows.Count > 0)
                {
                    // Company types RS, NORESP or an empty type get the DOCUMENTO EQUIVALENTE
                    // heading, and any other type is titled FACTURA DE VENTA POS; the invoice
                    // number follows in bold.
                    switch (dt.Rows[0]["tipoempresa"].ToString())
                    {
                        case "RS":
                        case "":
                        case "NORESP":
                            strLinea = "DOCUMENTO EQUIVALENTE: ";
                            memo.Text += strLinea;
                            break;

                        default:
                            strLinea = "FACTURA DE VENTA POS: ";
                            memo.Text += strLinea;
                            break;

                    }
                    phrase1.Clear();
                    p.Clear();

                    phrase1.Add(new Chunk(memo.Text, fuentedatoscliente));
                    phrase1.Add(new Chunk(strNumero + Environment.NewLine, fuenteencabezado));

                    doc.Add(new Paragraph(phrase1));
                    memo.Text = "";
                    phrase1.Clear();
                    p.Clear();
                }



                if (dtfactura.Rows.Count > 0)
                {
                    strLinea = "FECHA: " + dtfactura.Rows[0]["Fecha"].ToString();
                    memo.Text = memo.Text + strLinea + Environment.NewLine;

                    // Tipo_TPV decides how the seller line reads. PELQ and CARN show the placa
                    // value as PUESTO; ALMA, TEXT, FPOS and INMO show only the seller; any other
                    // type shows the placa value as MESA.
                    switch (drarolorLogin.Tipo_TPV)
                    {
                        case "PELQ":
                        case "CARN":
                            strLinea = "PUESTO:  " + dtfactura.Rows[0]["placa"].ToString() + "  VENDEDOR:" + dtfactura.Rows[0]["Vendedor"].ToString();
                            memo.Text = memo.Text + strLinea + Environment.NewLine;
                            break;
                        case "ALMA":
                        case "TEXT":
                        case "FPOS":
                        case "INMO":
                            strLinea = "VENDEDOR:" + dtfactura.Rows[0]["Vendedor"].ToString();
                            memo.Text = memo.Text + strLinea + Environment.NewLine;
                            break;
                        default:
                            strLinea = "MESA:  " + dtfactura.Rows[0]["placa"].ToString() + "  VENDEDOR:" + dtfactura.Rows[0]["Vendedor"].ToString();
                            memo.Text = memo.Text + strLinea + Environment.NewLine;
                            break;
                    }

                    strLinea = "CAJA:  " + dtfactura.Rows[0]["IdCaja"].ToString() + "  CAJERO:" + dtfactura.Rows[0]["Responsable"].ToString();
                    memo.Text = memo.Text + strLinea + Environment.NewLine;

                    // An empty cajaunica counts as false; otherwise the text must parse as a
                    // boolean, which is the "True"/"False" text a bit column converts to.
                    if ((dtResolucion.Rows[0]["cajaunica"].ToString().Trim() != "") ? bool.Parse(dtResolucion.Rows[0]["cajaunica"].ToString()): false)
                    {
                        strLinea = "CAJA UNICA ";
                        memo.Text += strLinea + Environment.NewLine;

                    }
                }


                phrase1.Clear();
                p.Clear();

                phrase1.Add(new Chunk(memo.Text, fuentedatoscliente));
                doc.Add(new Paragraph(phrase1));

                if (dtfactura.Rows.Count > 0)
                {
                    // bool.Parse needs "True" or "False", so a NULL Anulado becomes an empty
                    // string and throws into the catch block. Voided invoices still print, with
                    // the marker line.
                    if (bool.Parse(dtfactura.Rows[0]["Anulado"].ToString()))
                    {
                        memo.Text = "===DOCUMENTO ANULADO===" + Environment.NewLine;
                        phrase1.Clear();
                        p.Clear();
                        phrase1.Add(new Chunk(memo.Text, fuenteencabezado));
                        p.Add(phrase1);
                        doc.Add(p);
                    }

                    memo.Text = "----".PadRight(50, '-') + Environment.NewLine;
                    phrase1.Clear();
                    p.Clear();
                    phrase1.Add(new Chunk(memo.Text, fuentedatoscliente));
                    p.Add(phrase1);
                    doc.Add(p);
                    memo.Text = "";

                    strLinea = "CLIENTE:    " + dtfactura.Rows[0]["NombreCliente"].ToString();
                    memo.Text += strLinea + Environment.NewLine;

                    // The check digit is appended after a hyphen only when present; for example,
                    // IdCliente 123456 with dv 7 prints 123456-7.
                    if (string.IsNullOrEmpty(dtfactura.Rows[0]["dv"].ToString()))
                        strLinea = "CEDULA/NIT: " + dtfactura.Rows[0]["IdCliente"].ToString();
                    else
                        strLinea = "CEDULA/NIT: " + dtfactura.Rows[0]["IdCliente"].ToString() + "-" + dtfactura.Rows[0]["dv"].ToString();

                    memo.Text += strLinea + Environment.NewLine;

                    strLinea = "TELEFONO:   " + dtfactura.Rows[0]["Telefono"].ToString();
                    memo.Text += strLinea + Environment.NewLine;

                    strLinea = "DIRECCION:  " + dtfactura.Rows[0]["Direccion"].ToString();
                    memo.Text += strLinea + Environment.NewLine;

                    phrase1.Clear();
                    p.Clear();

                    phrase1.Add(new Chunk(memo.Text, fuentedatoscliente));

                    doc.Add(new Paragraph(phrase1));

                }


                // Detail table with three columns in a 3:15:7 width ratio spanning the full
                // content width; the three header cells keep the default border, and each line
                // cell sets NO_BORDER itself.
                PdfPTable tableEncabezado = new PdfPTable(3);
                tableEncabezado.SpacingBefore = 3f;
                tableEncabezado.SpacingAfter = 1f;
                float[] widthsTableCalificacion;
                widthsTableCalificacion = new float[] { 3f, 15f, 7f };
                tableEncabezado.SetWidths(widthsTableCalificacion);
                tableEncabezado.WidthPercentage = 100;
                tableEncabezado.HorizontalAlignment = Element.ALIGN_LEFT;

                PdfPCell cell;


                cell = new PdfPCell(new Phrase("Cant", fuenteencabezado));
                tableEncabezado.AddCell(cell);
                cell = new PdfPCell(new Phrase("Descripción", fuenteencabezado));
                tableEncabezado.AddCell(cell);
                cell = new PdfPCell(new Phrase("Valor", fuenteencabezado));
                tableEncabezado.AddCell(cell);

                // DefaultCell applies only to cells added from plain text, not to the PdfPCell
                // objects added below.
                tableEncabezado.DefaultCell.Border = PdfPCell.NO_BORDER;

                PdfPCell celltable1Na = new PdfPCell();
                celltable1Na.Border = PdfPCell.NO_BORDER;

                for (int i = 0; i < dtdetalle.Rows.Count; i++)
                {
                    // The quantity is formatted with the current culture's currency pattern and no
                    // decimals, the same "c0" pattern used for the money columns.
                    celltable1Na = new PdfPCell(new Phrase(decimal.Parse(dtdetalle.Rows[i]["Cantidad"].ToString()).ToString("c0"), fuentedetalle));
                    celltable1Na.Border = PdfPCell.NO_BORDER;
                    tableEncabezado.AddCell(celltable1Na);

                    celltable1Na = new PdfPCell(new Phrase(dtdetalle.Rows[i]["Descripcion"].ToString(), fuentedetalle));
                    celltable1Na.Border = PdfPCell.NO_BORDER;
                    tableEncabezado.AddCell(celltable1Na);

                    celltable1Na = new PdfPCell(new Phrase("$ " + decimal.Parse(dtdetalle.Rows[i]["SubTotal"].ToString()).ToString("c0"), fuentedetalle));
                    celltable1Na.Border = PdfPCell.NO_BORDER;
                    tableEncabezado.AddCell(celltable1Na);

                    // SUBTOTAL is the sum of each line's subtotal rounded to whole units before
                    // adding; for example, 10499.6 and 200.4 give 10500 + 200 = 10700.
                    decSubtotal += Math.Round(decimal.Parse(dtdetalle.Rows[i]["SubTotal"].ToString()), 0);
                }

                doc.Add(tableEncabezado);


                memo.Text = "===".PadRight(40, '=') + Environment.NewLine;

                phrase1.Clear();
                p.Clear();

                phrase1.Add(new Chunk(memo.Text, fuentedatoscliente));
                p.Add(phrase1);
                doc.Add(p);
                memo.Text = "";


                memo.Text = "SUBTOTAL: ". PadRight(35);

                phrase1.Clear();
                p.Clear();
                phrase1.Add(new Chunk(memo.Text, fuenteencabezado));
                phrase1.Add(new Chunk("$ " + decSubtotal.ToString("c0") + Environment.NewLine, fuentedatoscliente));
                doc.Add(new Paragraph(phrase1));

                memo.Text = "";
                phrase1.Clear();
                p.Clear();

                memo.Text = "DESCUENTO: ".PadRight(33);

                phrase1.Clear();
                p.Clear();
                phrase1.Add(new Chunk(memo.Text, fuenteencabezado));
                phrase1.Add(new Chunk("$ " + decDescuentoSubTotal.ToString("c0") + Environment.NewLine, fuentedatoscliente));
                doc.Add(new Paragraph(phrase1));

                memo.Text = "";
                phrase1.Clear();
                p.Clear();


                memo.Text = "SUBTO - DESC: ".PadRight(33);

                phrase1.Clear();
                p.Clear();
                phrase1.Add(new Chunk(memo.Text, fuenteencabezado));
                // SUBTO - DESC is decSubtotal minus decDescuentoSubTotal, both already rounded to
                // whole units; for example, 10700 - 1070 = 9630.
                phrase1.Add(new Chunk("$ " + (decSubtotal - decDescuentoSubTotal).ToString("c0") + Environment.NewLine, fuentedatoscliente));
                doc.Add(new Paragraph(phrase1));

                phrase1.Clear();
                p.Clear();


                // The FPOS, ALMA and INMO point-of-sale types print no tip or service line; all
                // others print one, labelled according to strpropinaoservicio.
                switch (drarolorLogin.Tipo_TPV)
                {
                    case "FPOS":
                    case "ALMA":
                    case "INMO":
                        break;
                    default:
                        if (strpropinaoservicio == "propina")
                        {
                            phrase1.Add(new Chunk("PROPINA: ".PadRight(37), fuenteencabezado));
                        }
                        else
                        {
                            phrase1.Add(new Chunk("SERVICIO: ".PadRight(37), fuenteencabezado));

                        }
                        // With no totals row, the amount falls back to zero formatted with
                        // "{0:c}", which keeps the culture's default decimals, unlike the "c0"
                        // amounts.
                        if (dtTotales.Rows.Count > 0)
                        {
                            phrase1.Add(new Chunk("$ " + decimal.Parse(dtTotales.Rows[0]["valorpropina"].ToString()).ToString("c0") + Environment.NewLine, fuentedatoscliente));
                        }
                        else
                        {
                            phrase1.Add(new Chunk("$ " + string.Format("{0:c}", 0) + Environment.NewLine, fuentedatoscliente));
                        }
                        doc.Add(new Paragraph(phrase1));
                        break;
                }


                // TOTAL prints the stored invoice total from dtTotales, not decSubtotal minus the
                // discount.
                strLinea = "TOTAL: ".PadRight(39);

                phrase1.Clear();
                p.Clear();

                phrase1.Add(new Chunk(strLinea, fuenteencabezado));
                if (dtTotales.Rows.Count > 0) phrase1.Add(new Chunk("$ " + decimal.Parse(dtTotales.Rows[0]["total"].ToString()).ToString("c0") + Environment.NewLine, fuentedatoscliente));
                else phrase1.Add(new Chunk("$ " + string.Format("{0:c}", 0) + Environment.NewLine, fuentedatoscliente));

                doc.Add(new Paragraph(phrase1));
                memo.Text = "---".PadRight(68, '-') + Environment.NewLine;

                phrase1.Clear();
                p.Clear();

                phrase1.Add(new Chunk(memo.Text, fuentedatoscliente));
                p.Add(phrase1);
                doc.Add(p);



                memo.Text = "";

                // Each payment method and each change row becomes one line: the description padded
                // to 44 characters, then the amount. The section closes with a 40-character rule.
                for (int i = 0; i < dtFormasPago.Rows.Count; i++)
                {
                    memo.Text = memo.Text + dtFormasPago.Rows[i]["Descripcion"].ToString().PadRight(44) + "$ " + Decimal.Parse(dtFormasPago.Rows[i]["Valor"].ToString()).ToString("c0").PadRight(9) + Environment.NewLine;
                }

                for (int i = 0; i < dtCambio.Rows.Count; i++)
                {
                    memo.Text = memo.Text + dtCambio.Rows[i]["Cambio"].ToString().PadRight(44) + "$ " + Decimal.Parse(dtCambio.Rows[i]["Devuelta"].ToString()).ToString("c0").PadRight(9) + Environment.NewLine;
                }

                memo.Text = memo.Text + "===".PadRight(40, '=') + Environment.NewLine;

                phrase1.Clear();
                p.Clear();


                phrase1.Add(new Chunk(memo.Text, fuentedatoscliente));
                doc.Add(new Paragraph(phrase1));


                // The discount breakdown appears only when at least one detail line has a non-zero
                // discount.
                if (dtDescuento.Rows.Count > 0)
                {
                    memo.Text = "DISCRIMINACION DE DESCUENTOS" + Environment.NewLine;

                    phrase1.Clear();
                    p.Clear();

                    phrase1.Add(new Chunk(memo.Text, fuenteencabezado));
                    p.Alignment = Element.ALIGN_CENTER;

                    p.Add(phrase1);
                    doc.Add(p);

                    memo.Text = "% DESCTO".PadRight(15) + "BASE".PadRight(20) + "VLR DSCTO".PadRight(10) + Environment.NewLine;

                    phrase1.Clear();
                    p.Clear();

                    phrase1.Add(new Chunk(memo.Text, fuenteencabezado));
                    doc.Add(new Paragraph(phrase1));
                    memo.Text = "---".PadRight(68, '-') + Environment.NewLine;
                    phrase1.Clear();
                    p.Clear();
                    phrase1.Add(new Chunk(memo.Text, fuentedatoscliente));
                    p.Add(phrase1);
                    doc.Add(p);
                    memo.Text = "";
                    for (int i = 0; i < dtDescuento.Rows.Count; i++)
                    {
                        // The percent uses the plain decimal format, while the base and value use
                        // c0.
                        memo.Text = memo.Text + " " + decimal.Parse(dtDescuento.Rows[i]["Descuento"].ToString()).ToString().PadRight(27) + "$ " + decimal.Parse(dtDescuento.Rows[i]["BaseDescuento"].ToString()).ToString("c0").PadRight(20) + " $ " + decimal.Parse(dtDescuento.Rows[i]["ValorDescuento"].ToString()).ToString("c0") + Environment.NewLine;
                    }

                    memo.Text = memo.Text + "===".PadRight(40, '=') + Environment.NewLine;

                    phrase1.Clear();
                    p.Clear();


                    phrase1.Add(new Chunk(memo.Text, fuentedatoscliente));
                    doc.Add(new Paragraph(phrase1));

                }
                // Reads dt.Rows[0] without a count check, so a missing company row throws here.
                // Only the six listed company types get the tax breakdown; all others skip it.
                switch (dt.Rows[0]["tipoempresa"].ToString())
                {
                    case "RC":
                    case "GC":
                    case "RESPIMP":
                    case "RESPIVAIMP":
                    case "REGSIM":
                    case "RESPIVA":
                        memo.Text = "DISCRIMINACION DE IMPUESTOS" + Environment.NewLine;

                        phrase1.Clear();
                        p.Clear();

                        phrase1.Add(new Chunk(memo.Text, fuenteencabezado));
                        p.Alignment = Element.ALIGN_CENTER;

                        p.Add(phrase1);
                        doc.Add(p);

                        memo.Text = "% IMPUEST".PadRight(15) + "BASE".PadRight(20) + "VLR IMPTO".PadRight(10) + Environment.NewLine;

                        phrase1.Clear();
                        p.Clear();

                        phrase1.Add(new Chunk(memo.Text, fuenteencabezado));
                        doc.Add(new Paragraph(phrase1));
                        memo.Text = "-----".PadRight(68, '-') + Environment.NewLine;
                        phrase1.Clear();
                        p.Clear();
                        phrase1.Add(new Chunk(memo.Text, fuentedatoscliente));
                        doc.Add(new Paragraph(phrase1));
                        memo.Text = "";
                        for (int i = 0; i < dtImpoConsumo.Rows.Count; i++)
                        {
                            // Each tax line reads: the combined rate, "%", the classification
                            // padded to 15 characters, then the base and the tax value in c0
                            // format.
                            memo.Text = memo.Text + " " + decimal.Parse(dtImpoConsumo.Rows[i]["porcentaje"].ToString()).ToString() + " % " + dtImpoConsumo.Rows[i]["clasificacion"].ToString().PadRight(15) + " $ " + decimal.Parse(dtImpoConsumo.Rows[i]["base"].ToString()).ToString("c0").PadRight(20) + "$ " + decimal.Parse(dtImpoConsumo.Rows[i]["valorimpuesto"].ToString()).ToString("c0") + Environment.NewLine;
                        }

                        memo.Text = memo.Text + "==".PadRight(40, '=') + Environment.NewLine;

                        phrase1.Clear();
                        p.Clear();


                        phrase1.Add(new Chunk(memo.Text, fuentedatoscliente));
                        doc.Add(new Paragraph(phrase1));


                        break;

                    default:
                        break;

                }

                if (dt.Rows.Count > 0)
                {
                    // Prints the company-type description in upper case, replacing the spelling
                    // RESPOSABLE with RESPONSABLE.
                    memo.Text = dt.Rows[0]["descriptipoempresa"].ToString().ToUpper().Replace("RESPOSABLE", "RESPONSABLE");
                    phrase1.Clear();
                    p.Clear();

                    phrase1.Add(new Chunk(memo.Text, fuentedatoscliente));
                    p.Alignment = Element.ALIGN_CENTER;

                    p.Add(phrase1);
                    doc.Add(p);
                }


                if (dt.Rows.Count > 0)
                {
                    // An empty autoretenedor is read as False; any other value must parse as a
                    // boolean.
                    if (bool.Parse((dt.Rows[0]["autoretenedor"].ToString() == "") ? "False" : dt.Rows[0]["autoretenedor"].ToString()))
                        memo.Text = "SOMOS AUTORRETENEDORES";
                    else
                        memo.Text = "NO SOMOS AUTORRETENEDORES";
                    phrase1.Clear();
                    p.Clear();

                    phrase1.Add(new Chunk(memo.Text, fuentedatoscliente));
                    p.Alignment = Element.ALIGN_CENTER;

                    p.Add(phrase1);
                    doc.Add(p);
                }

                memo.Text = "==".PadRight(40, '=') + Environment.NewLine;

                phrase1.Clear();
                p.Clear();


                phrase1.Add(new Chunk(memo.Text, fuentedatoscliente));
                doc.Add(new Paragraph(phrase1));

                memo.Text = "";

                if (dtItems.Rows.Count > 0)
                {
                    // IMPRESION prints the number of reprint records for this invoice, which is 0
                    // when none exist.
                    if (dtimpresiones.Rows.Count > 0) decCantidadImpresion = decimal.Parse(dtimpresiones.Rows[0]["cantidadimpresion"].ToString());
                    memo.Text += "CANT. ART: " + Decimal.Parse(dtItems.Rows[0]["items"].ToString()).ToString("c0").PadRight(25) + " IMPRESION: " + decCantidadImpresion.ToString() + Environment.NewLine;
                }
                phrase1.Clear();
                p.Clear();


                phrase1.Add(new Chunk(memo.Text, fuentedatoscliente));
                doc.Add(new Paragraph(phrase1));

                memo.Text = "==".PadRight(40, '=') + Environment.NewLine;

                phrase1.Clear();
                p.Clear();


                phrase1.Add(new Chunk(memo.Text, fuentedatoscliente));
                doc.Add(new Paragraph(phrase1));
                memo.Text = "";

                // The resolution block prints only when a resolution number comes from the invoice
                // or its sequence; CUENTA CERRADA is printed either way.
                if (!string.IsNullOrEmpty(dtResolucion.Rows[0]["resolucion"].ToString()))
                {
                    strLinea = dtResolucion.Rows[0]["Consecutivo"].ToString();
                    memo.Text = memo.Text + strLinea + Environment.NewLine;
                    strLinea = "FORMULARIO  #: " + dtResolucion.Rows[0]["resolucion"].ToString();
                    memo.Text = memo.Text + strLinea + Environment.NewLine;
                    strLinea = dtResolucion.Rows[0]["DesdeHasta"].ToString();
                    memo.Text = memo.Text + strLinea + Environment.NewLine;
                    strLinea = dtResolucion.Rows[0]["fecha"].ToString();
                    memo.Text = memo.Text + strLinea + Environment.NewLine;
                    strLinea = dtResolucion.Rows[0]["fechafin"].ToString();
                    memo.Text = memo.Text + strLinea + Environment.NewLine;
                }

                memo.Text = memo.Text + "CUENTA CERRADA" + Environment.NewLine;

                phrase1.Clear();
                p.Clear();

                phrase1.Add(new Chunk(memo.Text, fuentedatoscliente));
                p.Alignment = Element.ALIGN_CENTER;

                p.Add(phrase1);
                doc.Add(p);


                memo.Text = "==".PadRight(40, '=') + Environment.NewLine;

                phrase1.Clear();
                p.Clear();


                phrase1.Add(new Chunk(memo.Text, fuentedatoscliente));
                doc.Add(new Paragraph(phrase1));


                memo.Text = "";

                /*********************************Propina***************************************/

                if (dtTextoPropina.Rows.Count > 0)
                {
                    // Only a value of exactly "1" after trimming switches on the fixed tip
                    // advisory, which is printed in the 8-point detail font.
                    if (dtTextoPropina.Rows[0]["Valor"].ToString().Trim() == "1")
                    {
                        memo.Text += "Advertencia Propina:" + Environment.NewLine;
                        memo.Text += "Se informa a los consumidores que este establecimiento de comercio sugiere a sus con sumidores una propina correspondiente al 10% del valor de la cual podrá ser aceptado, rechazado o modificado por usted, de acuerdo con su valoracion del servicio prestado. Al momento de solicitar la cuenta, indiquele a la persona que lo atiende si quiere que dicho valor sea o no incluido en la factura o indiquele el valor que quiere dar como propina.".PadRight(55) + Environment.NewLine;
                        // Convert.ToChar(29) inserts the character with code 29 on its own line
                        // between the paragraphs; the same character appears again around the
                        // custom texts and at the end.
                        memo.Text = memo.Text + Convert.ToChar(29) + Environment.NewLine;
                        memo.Text += "En este establecimiento de comercio los dineros recogidos por concepto de propina se destinan en un 100% a todo el personal involucrado en la cadena de servicio.".PadRight(55) + Environment.NewLine;
                        memo.Text = memo.Text + Convert.ToChar(29) + Environment.NewLine;
                        memo.Text += "En caso de que tenga algun inconveniente con el cobro de la propina, comuniquese con la linea excluisva dispuesta en Bogota para atender las inquietudes sobre el tema: 651 3240 o a la linea de Atención al ciudadano de la Superintendencia de industria y Comercio: 592 0400 en Bogota o para el resto del pais, linea gratuita nacional: 018000-910165 para que radique su queja.".PadRight(55) + Environment.NewLine;

                        phrase1.Clear();
                        p.Clear();

                        phrase1.Add(new Chunk(memo.Text, fuentedetalle));
                        doc.Add(new Paragraph(phrase1));

                        memo.Text = "";
                    }
                }


                // When custom footer texts exist, a centered rule is printed first. The texts
                // themselves, bracketed by the code-29 character, are not rendered here; they stay
                // in memo and become part of the closing block.
                if (dtTextoFactura.Rows.Count > 0)
                {
                    memo.Text = memo.Text + "==".PadRight(40, '=') + Environment.NewLine;
                    phrase1.Clear();
                    p.Clear();

                    phrase1.Add(new Chunk(memo.Text, fuentedatoscliente));
                    p.Alignment = Element.ALIGN_CENTER;

                    p.Add(phrase1);
                    doc.Add(p);
                    memo.Text = "";


                    memo.Text = memo.Text + Convert.ToChar(29) + Environment.NewLine;

                    for (int i = 0; i < dtTextoFactura.Rows.Count; i++)
                    {
                        memo.Text = memo.Text + dtTextoFactura.Rows[i]["texto"].ToString() + Environment.NewLine;
                    }
                    memo.Text = memo.Text + Convert.ToChar(29) + Environment.NewLine;
                }

                // The closing block gathers, in order: the custom texts if any, a rule, the fixed
                // software credit lines, the optional partner phone from configuration and the
                // thank-you line. All of it is printed as one centered paragraph.
                memo.Text = memo.Text + "==".PadRight(40, '=') + Environment.NewLine;

               
                strLinea = "Software de facturacion SISTEMAS POS";
                memo.Text = memo.Text + strLinea + Environment.NewLine;
                strLinea = "Distribuido por SISTEMAS SELRAZO S.A.S";
                memo.Text = memo.Text + strLinea + Environment.NewLine;
                strLinea = "NIT.900.000.000-0 ";
                memo.Text = memo.Text + strLinea + Environment.NewLine;


                // Reuses the same command after the layout work; the connection is still open
                // because it is closed only in finally.
                adapter.SelectCommand.CommandText = string.Format(@"select Valor from Configuracion where Definicion='telefonopartner'  ");
                adapter.Fill(dtnumeropartner);
                adapter.SelectCommand.Parameters.Clear();
                if (dtnumeropartner.Rows.Count > 0)
                {
                    if (!string.IsNullOrEmpty(dtnumeropartner.Rows[0]["Valor"].ToString()))
                    {
                        strLinea = dtnumeropartner.Rows[0]["Valor"].ToString();
                        memo.Text = memo.Text + strLinea + Environment.NewLine;
                    }
                }
                

                strLinea = "** GRACIAS POR SU COMPRA **";
                memo.Text = memo.Text + strLinea + Environment.NewLine;

                phrase1.Clear();
                p.Clear();

                phrase1.Add(new Chunk(memo.Text, fuentedatoscliente));
                p.Alignment = Element.ALIGN_CENTER;

                p.Add(phrase1);
                doc.Add(p);


                // A trailing 68-dash rule and two code-29 lines end the strip.
                strLinea = "-----".PadRight(68, '-') + Environment.NewLine;
                memo.Text = strLinea;

                memo.Text = memo.Text + Convert.ToChar(29) + Environment.NewLine;
                memo.Text = memo.Text + Convert.ToChar(29) + Environment.NewLine;


                phrase1.Clear();
                p.Clear();

                phrase1.Add(new Chunk(memo.Text, fuentedatoscliente));
                doc.Add(new Paragraph(phrase1));


                // Closing the document finishes the PDF, and this has to happen before Spire.Pdf
                // loads the same path below.
                doc.Close();
                writer.Close();

                memo.Dispose();

                pdf = new Spire.Pdf.PdfDocument();

                pdf.LoadFromFile(strArchivoNuevo);

                // The user's printer from clsUsuario.nombreimpresora applies when it is not empty,
                // and a nombreimpresorafacturas app setting overrides it; with neither set,
                // PrinterName is left untouched.
                string strimpresora = clsUsuario.nombreimpresora(drarolorLogin.IdUsuario);
                if (strimpresora != "") pdf.PrinterName = strimpresora;
                string impresoraFacturas = ConfigurationManager.AppSettings["nombreimpresorafacturas"];
                if (!string.IsNullOrEmpty(impresoraFacturas)) pdf.PrinterName = impresoraFacturas;

                // A positive numerocopiasfacturas setting sets the copy count; a zero or negative
                // value, or no setting, falls back to drarolorLogin.NumeroCopiasFactura. A
                // non-numeric setting makes int.Parse throw into the catch block. Example: "2"
                // prints twice, while "0" with NumeroCopiasFactura 1 prints once.
                string strNumeroCopiasfactura = ConfigurationManager.AppSettings["numerocopiasfacturas"];

                if (!string.IsNullOrEmpty(strNumeroCopiasfactura))
                {
                    if (int.Parse(strNumeroCopiasfactura.Trim()) > 0)
                    {
                        // Each Print call sends the whole receipt once, so every copy is its own
                        // print job.
                        for (int i = 1; i <= int.Parse(strNumeroCopiasfactura.Trim()); i++)
                        {
                            pdf.PrintDocument.Print();
                        }
                    }
                    else
                    {

                        for (int i = 1; i <= drarolorLogin.NumeroCopiasFactura; i++)
                        {
                            pdf.PrintDocument.Print();
                        }

                    }
                }
                else
                {
                    for (int i = 1; i <= drarolorLogin.NumeroCopiasFactura; i++)
                    {
                        pdf.PrintDocument.Print();
                    }

                }


                // The Spire document is disposed before the temporary PDF is deleted from the temp
                // folder.
                pdf.Dispose();
                if (File.Exists(RutaCarpetaAplicacion + "temp\\\\" + strNombreArchivo + ".pdf")) File.Delete(RutaCarpetaAplicacion + "temp\\\\" + strNombreArchivo + ".pdf");

            }
            catch (Exception ex)
            {
                // Any failure while querying, laying out or printing lands here and is shown
                // modally in frmErrores; the method then returns normally.
                frmErrores frmerrores = new frmErrores(ex);
                frmerrores.BringToFront();
                frmerrores.ShowDialog();
                frmerrores.Dispose();
            }
            finally
            {
                // Runs on success and failure alike: closes the connection if it is still open,
                // then disposes the adapter, the connection and the listed tables.
                if (conexion.State == ConnectionState.Open) conexion.Close();
                adapter.Dispose();
                conexion.Dispose();
                dtimpresiones.Dispose();
                dtdetalle.Dispose();
                dt.Dispose();
                dtfactura.Dispose();
                dtTotales.Dispose();
                dtFormasPago.Dispose();
                dtCambio.Dispose();
                dtItems.Dispose();
                dtResolucion.Dispose();
                dtImpoConsumo.Dispose();
                dtSubtotal.Dispose();
                dtTextoPropina.Dispose();
                dtagrupaimpresionentirilla.Dispose();
                dtnumeropartner.Dispose();
            }

        }

    }

}
