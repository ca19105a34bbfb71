/*
 * Builds and prints a plain-text ticket for one quotation, given its number. It runs a fixed
 * sequence of SQL queries on one open connection and reuses one command whose @numero parameter is
 * cleared after each fill. The queries load company data, the quotation header, its detail lines,
 * totals, tax and discount breakdowns, and a footer phone from Configuracion. It then lays the
 * ticket out in a memo, using a character width that comes from the chosen printer and is clamped
 * to 32..48 columns. The ticket goes either through a driver print with a fixed font or as raw
 * text followed by a paper-cut command. Any exception is shown in an error dialog and not
 * rethrown, and the finally block releases the connection, adapter, tables and print document.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using PC;
using System.Drawing;
using RawPrint;
using SELRAZO.Formularios;

namespace SELRAZO.ReglasNegocio
{
    public partial class General
    {        
        public static void ImprimirCotizacion(string strNumero)
        {
           
            // Each query result gets its own DataTable, filled once and read later while the
            // ticket text is built; all of them are disposed in the finally block.
            SqlConnection cnn = new SqlConnection();
            SqlDataAdapter da = new SqlDataAdapter();
            DataTable dtEmpresa = new DataTable();
            DataTable dtFactura = new DataTable();
            DataTable dtDetalle = new DataTable();
            DataTable dtTotal = new DataTable();
            DataTable dtItems = new DataTable();
            DataTable dtImpuesto = new DataTable();
            DataTable dtDescuento = new DataTable();
            DataTable dtAnticipos = new DataTable();
            
            DataTable dtConfiguracion = new DataTable();
            DataTable dtTelefonoEmpresa = new DataTable();


            // The same PCPrint instance holds the selected printer name, which is also used to
            // look up the ticket width and the extra trailing line count, so the printer must be
            // chosen before those lookups run.
            PCPrint pd = new PCPrint();

            try
            {
                
                // A missing "globalConexion" entry or a failed Open throws here, and control goes
                // straight to the catch block without printing anything.
                cnn.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                cnn.Open();

                // One SelectCommand is reused for every query; each block sets CommandText, adds
                // @numero when needed, fills, then clears Parameters so the next query starts with
                // an empty parameter list.
                da.SelectCommand = new SqlCommand();
                da.SelectCommand.Connection = cnn;
                
                da.SelectCommand.CommandText = @"SELECT te.Nit, te.RazonSocial, te.NombreComercial, te.Direccion, te.Telefono, te.Celular, te.Logo, te.email, te.TipoEmpresa, 
                                                     (select top 1 descripcion from tipoempresa where codigo=te.TipoEmpresa) as descriptipoempresa
                                                     FROM InformacionEmpresa te";
               
                // The query has no WHERE clause, and later code reads only Rows[0] of this table.
                da.Fill(dtEmpresa);
                da.SelectCommand.Parameters.Clear();
    
                // Both joins to Clientes and Vendedores are INNER, so a quotation whose client or
                // vendor row is missing yields no header row and the whole header section below is
                // skipped. The sede columns are returned as empty strings by this query.
                da.SelectCommand.CommandText = @"select UPPER(v.Nombres) as Vendedor, f.IdUsuario, f.placa, 
                                                     (select top 1 modelo from Vehiculos where placa=f.placa) as Mesa, 
                                                     UPPER(u.Descripcion) as Usuario, f.IdCaja, f.Fecha,
                                                     C.IdCliente, c.dv, c.Nombres as NombreCliente, c.Direccion, c.Telefono, f.Anulado,
                                                     '' as NombreSede, 
                                                     '' as TelefonoSede, 
                                                     '' as DireccionSede
                                                     from Cotizaciones1 f
                                                     INNER JOIN Clientes c on f.Nit=c.IdCliente
                                                     left JOIN Usuarios u on u.IdUsuario=f.IdUsuario
                                                     INNER JOIN Vendedores v ON f.Vendedor=v.IdVendedor
                                                     where f.Numero=@numero";
               
                da.SelectCommand.Parameters.AddWithValue("@numero", strNumero);
                da.Fill(dtFactura);
                da.SelectCommand.Parameters.Clear();

                // The 'agrupaimpresionentirilla' setting picks between grouped and ungrouped
                // detail lines.
                da.SelectCommand.CommandText = @"select valor from Configuracion where Definicion='agrupaimpresionentirilla'";
                da.Fill(dtConfiguracion);
                da.SelectCommand.Parameters.Clear();

                if (dtConfiguracion.Rows.Count > 0)
                {
                    // With the value "1", lines sharing IdReferencia and Descripcion are merged:
                    // quantities and values are summed, and the lines keep the order of their
                    // first occurrence through MIN(ID). For example, rows for the same reference
                    // with quantities 2 and 3 at price 10 print as one line with Cantidad 5 and
                    // SubTotal 50.
                    if (dtConfiguracion.Rows[0]["valor"].ToString() == "1")
                    {
                        da.SelectCommand.CommandText = @"select IdReferencia, Descripcion, sum(Cantidad) as Cantidad, 
                                                             sum(Valor) as Valor, sum(Cantidad * Valor) as SubTotal	
                                                             from Cotizaciones2
                                                             where Numero=@numero 
                                                             group by IdReferencia, Descripcion
                                                             order by MIN(ID)";
                   
                        da.SelectCommand.Parameters.AddWithValue("@numero", strNumero);
                        da.Fill(dtDetalle);
                        da.SelectCommand.Parameters.Clear();
                    }
                    else
                    {
                        da.SelectCommand.CommandText = @"select IdReferencia, Descripcion, Cantidad, Valor, 
                                                             (Cantidad * Valor) as SubTotal	
                                                             from Cotizaciones2
                                                             where Numero=@numero 
                                                             order by ID";
                    
                        da.SelectCommand.Parameters.AddWithValue("@numero", strNumero);
                        da.Fill(dtDetalle);
                        da.SelectCommand.Parameters.Clear();
                    }
                }
                else
                {
                    // When the setting row does not exist, or holds any value other than "1",
                    // every detail row prints on its own in ID order.
                    da.SelectCommand.CommandText = @"select IdReferencia, Descripcion, Cantidad, Valor,
                                                         (Cantidad * Valor) as SubTotal	
                                                         from Cotizaciones2
                                                         where Numero=@numero 
                                                         order by ID";
                   
                    da.SelectCommand.Parameters.AddWithValue("@numero", strNumero);
                    da.Fill(dtDetalle);
                    da.SelectCommand.Parameters.Clear();
                }

                // Each price is divided by (IVA/100 + 1) to strip tax from a tax-inclusive value;
                // for example Valor 119 with IVA 19 gives 100. The discount is taken on that base,
                // and the tax on the discounted base. Only the "total" column, the gross
                // Cantidad*Valor minus the line discount, is read when the ticket is built.
                da.SelectCommand.CommandText = @"SELECT sum((f2.Valor / ((f2.IVA / 100)+1))) AS ValorSinIVA, 
                                                     sum(((f2.Valor * f2.Cantidad) / ((f2.IVA / 100)+1))) AS ValorBase, 
                                                     sum((((f2.Valor * f2.Cantidad) / ((f2.IVA / 100)+1)*(f2.Descuento/100)))) as ValorDescuento,
                                                     sum((((f2.Valor * f2.Cantidad) / ((f2.IVA / 100)+1))-(((f2.Valor * f2.Cantidad) / ((f2.IVA / 100)+1)*(f2.Descuento/100))))) as valorbasedesc,
                                                     sum((((f2.Valor * f2.Cantidad) / ((f2.IVA / 100)+1))-(((f2.Valor * f2.Cantidad) / ((f2.IVA / 100)+1)*(f2.Descuento/100))))*(f2.IVA / 100)) as ValorIva,
                                                     sum(( f2.Cantidad *(f2.Valor / ((f2.IVA / 100)+1)))) AS subtotal,
                                                     sum((f2.Cantidad * f2.Valor) - ((f2.Cantidad * f2.Valor) * (f2.Descuento / 100))) AS total
                                                     FROM Cotizaciones2 AS f2
                                                     INNER JOIN referencias r ON r.IdReferencia=f2.IdReferencia
                                                     WHERE f2.Numero = @numero";
                
                da.SelectCommand.Parameters.AddWithValue("@numero", strNumero);
                da.Fill(dtTotal);
                da.SelectCommand.Parameters.Clear();

                // Total quantity across all lines of the quotation.
                da.SelectCommand.CommandText = @"select sum(cantidad) items from Cotizaciones2 where numero=@numero";
                
                da.SelectCommand.Parameters.AddWithValue("@numero", strNumero);
                da.Fill(dtItems);
                da.SelectCommand.Parameters.Clear();

                // Groups the lines by tax rate. For each rate, base is the tax-free unit price
                // less its discount times quantity, and valorimpuesto is that base times the rate,
                // both rounded to whole units by SQL ROUND.
                da.SelectCommand.CommandText = @"select de.iva as porcentaje, 
                                                     ROUND(sum(((DE.Valor/(1+((de.iva)/100)))-((DE.Valor/(1+((de.iva)/100)))*(DE.descuento/100)))*DE.cantidad),0) as base,
                                                     ROUND(SUM((((DE.Valor/(1+((de.iva)/100)))-((DE.Valor/(1+((de.iva)/100)))*(DE.descuento/100)))*DE.cantidad)*((de.IVA)/100)),0) as valorimpuesto
                                                     from Cotizaciones2 de
                                                     where de.Numero=@numero 
                                                     group by de.iva";

                da.SelectCommand.Parameters.AddWithValue("@numero", strNumero);
                da.Fill(dtImpuesto);
                da.SelectCommand.Parameters.Clear();

                // Only lines with a non-zero discount count here, grouped by discount percentage,
                // with the base taken on the gross, tax-inclusive Valor*Cantidad.
                da.SelectCommand.CommandText = @"select de.descuento, 
                                                     sum(de.valor*de.cantidad) BaseDescuento, 
                                                     sum((de.valor*de.cantidad)*(de.descuento/100)) ValorDescuento
                                                     from Cotizaciones2 de
                                                     where de.descuento<>0 and de.Numero=@numero  
                                                     group by de.descuento";

                da.SelectCommand.Parameters.AddWithValue("@numero", strNumero);
                da.Fill(dtDescuento);
                da.SelectCommand.Parameters.Clear();

                // Of these two aggregates, only valordescuento is read later, to fill the
                // DESCUENTO line.
                da.SelectCommand.CommandText = @"select sum(valor) as subtotal, 
                                                     sum((valor*cantidad) *(descuento/100)) as valordescuento
                                                     from Cotizaciones2 f	
                                                     where f.Numero=@numero";
                
                da.SelectCommand.Parameters.AddWithValue("@numero", strNumero);
                da.Fill(dtAnticipos);
                da.SelectCommand.Parameters.Clear();
     
                // The user-specific printer is applied first; a non-empty
                // "nombreimpresorafacturas" app setting assigned next overrides it, so the app
                // setting wins when both exist.
                String local_imprime = clsUsuario.nombreimpresora(drarolorLogin.IdUsuario);

                if (local_imprime != "")
                {
                    pd.PrinterSettings.PrinterName = local_imprime;
                }
                String sImpresora = ConfigurationManager.AppSettings["nombreimpresorafacturas"];
                if (!string.IsNullOrEmpty(sImpresora))
                {
                    pd.PrinterSettings.PrinterName = sImpresora;
                }

                DevExpress.XtraEditors.MemoEdit mmFactura = new DevExpress.XtraEditors.MemoEdit();
                string titulo = "";
                decimal subtotal; subtotal = new decimal();
                decimal desc; desc = new decimal();

                decimal total; total = new decimal();

                // The starting value of 39 is overwritten at once by the printer-specific width
                // from clsImpresoras.margeimpresora.
                int margenimpresora = 39;
                margenimpresora = clsImpresoras.margeimpresora(pd.PrinterSettings.PrinterName);

                // All column arithmetic below is written as offsets from 48 and assumes a width
                // between 32 and 48; for example a reported width of 50 becomes 48 and 30 becomes
                // 32.
                if (margenimpresora > 48)
                    margenimpresora = 48;
                if (margenimpresora < 32)
                    margenimpresora = 32;

                // The aggregate query has no GROUP BY, so it returns a single row and desc ends up
                // holding its discount rounded to whole units.
                for (int idesc = 0; idesc < dtAnticipos.Rows.Count; idesc++)
                {
                    desc = Math.Round(decimal.Parse(dtAnticipos.Rows[idesc]["valordescuento"].ToString()), 0);
                }

                if (dtEmpresa.Rows.Count > 0)
                {
                    // Each header line is centered: the inner format right-aligns the text in
                    // (width + length) / 2 columns, and the outer format pads it on the right to
                    // the full width. With width 40 and a 10-character title, that gives 15
                    // spaces, the title, then 15 spaces.
                    titulo = dtEmpresa.Rows[0]["NombreComercial"].ToString();
                    mmFactura.Text += string.Format("{0,-" + margenimpresora + "}", string.Format("{0," + (((margenimpresora + titulo.Length) / 2)).ToString() + "}", titulo)) + Environment.NewLine;
                    titulo = "NIT: " + dtEmpresa.Rows[0]["Nit"].ToString();
                    mmFactura.Text += string.Format("{0,-" + margenimpresora + "}", string.Format("{0," + (((margenimpresora + titulo.Length) / 2)).ToString() + "}", titulo)) + Environment.NewLine;
                    titulo = dtEmpresa.Rows[0]["RazonSocial"].ToString();
                    mmFactura.Text += string.Format("{0,-" + margenimpresora + "}", string.Format("{0," + (((margenimpresora + titulo.Length) / 2)).ToString() + "}", titulo)) + Environment.NewLine;
                    titulo = dtEmpresa.Rows[0]["Direccion"].ToString();
                    mmFactura.Text += string.Format("{0,-" + margenimpresora + "}", string.Format("{0," + (((margenimpresora + titulo.Length) / 2)).ToString() + "}", titulo)) + Environment.NewLine;

                    // The phone, cell and email lines print only when the company has a non-empty
                    // value for them.
                    if (dtEmpresa.Rows[0]["Telefono"].ToString() != "")
                    {
                        titulo = "TELEFONO: " + dtEmpresa.Rows[0]["Telefono"].ToString();
                        mmFactura.Text += string.Format("{0,-" + margenimpresora + "}", string.Format("{0," + (((margenimpresora + titulo.Length) / 2)).ToString() + "}", titulo)) + Environment.NewLine;
                    }

                    if (dtEmpresa.Rows[0]["Celular"].ToString() != "")
                    {
                        titulo = "CELULAR: " + dtEmpresa.Rows[0]["Celular"].ToString();
                        mmFactura.Text += string.Format("{0,-" + margenimpresora + "}", string.Format("{0," + (((margenimpresora + titulo.Length) / 2)).ToString() + "}", titulo)) + Environment.NewLine;
                    }

                    if (dtEmpresa.Rows[0]["email"].ToString() != "")
                    {
                        titulo = "EMAIL: " + dtEmpresa.Rows[0]["email"].ToString();
                        mmFactura.Text += string.Format("{0,-" + margenimpresora + "}", string.Format("{0," + (((margenimpresora + titulo.Length) / 2)).ToString() + "}", titulo)) + Environment.NewLine;
                    }
                }
                // PadRight with a fill character stretches the short seed to exactly
                // margenimpresora characters, so every separator spans the full ticket width.
                mmFactura.Text += "===".PadRight(margenimpresora, '=') + Environment.NewLine;
                titulo = "COTIZACION: " + strNumero;
                mmFactura.Text += titulo + Environment.NewLine;

                if (dtFactura.Rows.Count > 0)
                {
                    titulo = "FECHA:  " + dtFactura.Rows[0]["Fecha"].ToString();
                    mmFactura.Text += titulo + Environment.NewLine;
                    titulo = "VENDEDOR: " + dtFactura.Rows[0]["Vendedor"].ToString();
                    mmFactura.Text += titulo + Environment.NewLine;

                    // Anulado is read through its string form and bool.Parse, so the column must
                    // render as a boolean string; when it is true, a centered voided-document
                    // banner is added.
                    if (bool.Parse(dtFactura.Rows[0]["Anulado"].ToString()))
                    {
                        titulo = "===DOCUMENTO ANULADO===";
                        mmFactura.Text += string.Format("{0,-" + margenimpresora + "}", string.Format("{0," + (((margenimpresora + titulo.Length) / 2)).ToString() + "}", titulo)) + Environment.NewLine;
                    }

                    mmFactura.Text += "---".PadRight(margenimpresora, '-') + Environment.NewLine;

                    // The "INMO" TPV type labels the client as INQUILINO; every other type uses
                    // CLIENTE.
                    switch (drarolorLogin.Tipo_TPV)
                    {
                        case "INMO":
                            titulo = "INQUILINO:    " + dtFactura.Rows[0]["NombreCliente"].ToString();
                            mmFactura.Text += titulo + Environment.NewLine;
                            break;

                        default:
                            titulo = "CLIENTE:    " + dtFactura.Rows[0]["NombreCliente"].ToString();
                            mmFactura.Text += titulo + Environment.NewLine;
                            break;
                    }

                    // When dv is present it is appended to the client id after a hyphen.
                    if (String.IsNullOrEmpty(dtFactura.Rows[0]["dv"].ToString()))
                        titulo = "CEDULA/NIT: " + dtFactura.Rows[0]["IdCliente"].ToString();

                    else
                        titulo = "CEDULA/NIT: " + dtFactura.Rows[0]["IdCliente"].ToString() + "-" + dtFactura.Rows[0]["dv"].ToString();
                    mmFactura.Text += titulo +
                        Environment.NewLine;
                    titulo = "TELEFONO:   " + dtFactura.Rows[0]["Telefono"].ToString();
                    mmFactura.Text += titulo + Environment.NewLine;
                    titulo = "DIRECCION:  " + dtFactura.Rows[0]["Direccion"].ToString();
                    mmFactura.Text += titulo + Environment.NewLine;

                    // Each sede line is added only when its column is non-empty.
                    if (dtFactura.Rows[0]["NombreSede"].ToString() != "")
                    {
                        titulo = "SEDE: " + dtFactura.Rows[0]["NombreSede"].ToString();
                        mmFactura.Text += titulo + Environment.NewLine;
                    }

                    if (dtFactura.Rows[0]["TelefonoSede"].ToString() != "")
                    {
                        titulo = "TElEFONO SEDE: " + dtFactura.Rows[0]["TelefonoSede"].ToString();
                        mmFactura.Text += titulo + Environment.NewLine;
                    }

                    if (dtFactura.Rows[0]["DireccionSede"].ToString() != "")
                    {
                        titulo = "DIRECCION SEDE: " + dtFactura.Rows[0]["DireccionSede"].ToString();
                        mmFactura.Text += titulo + Environment.NewLine;
                    }
                }
                mmFactura.Text += "==".PadRight(margenimpresora, '=') + Environment.NewLine;

                // FPOS tickets use a four-column header (code, description, quantity, value),
                // while all other types use three. The description column shrinks by the same
                // amount the width falls below 48; for example the FPOS description column is 24
                // wide at 48 columns and 16 at 40.
                switch (drarolorLogin.Tipo_TPV)
                {
                    case "FPOS":
                        mmFactura.Text += "CODIGO".PadRight(8) + "|DESCRIPCION".PadRight(24 - (48 - margenimpresora)) + "|CANT".PadRight(8) + "|VALOR".PadRight(10) + Environment.NewLine;
                        mmFactura.Text += "-----".PadRight(margenimpresora, '-') + Environment.NewLine;                   
                        break;
                    default:
                        mmFactura.Text += "CANT".PadRight(8) + "|DESCRIPCION".PadRight(30 - (48 - margenimpresora)) + "|VALOR".PadRight(10) + Environment.NewLine;
                        mmFactura.Text += "-----".PadRight(margenimpresora, '-') + Environment.NewLine;
                        break;
                }

                // NumDecimales sets how many decimals the quantity shows. It applies only in the
                // wider layouts, since the 32-column layout formats quantities with "c0".
                int NumDecimales = 0;
                if (margenimpresora > 32)
                {
                    switch (drarolorLogin.Tipo_TPV)
                    {
                        case "CARN":
                            NumDecimales = 3;
                            break;
                        case "DOMI":
                        case "TEXT":
                        case "ALMA":
                        case "FPOS":
                            // The decimal count comes from drarolorLogin.NumDecimalInventario; a
                            // value that is not an integer makes int.Parse throw, and the error
                            // dialog is shown.
                            NumDecimales = int.Parse(drarolorLogin.NumDecimalInventario);
                            break;
                        default:
                            NumDecimales = 0;
                            break;
                    }

                    switch (drarolorLogin.Tipo_TPV)
                    {
                        case "FPOS":
                            // FPOS prints two lines per item: the full description, then the
                            // reference padded to 32-(48-width) columns, the quantity, "$" and the
                            // line subtotal.
                            for (int i = 0; i < dtDetalle.Rows.Count; i++)
                            {

                                mmFactura.Text += dtDetalle.Rows[i]["Descripcion"].ToString().Trim() + Environment.NewLine;
                                mmFactura.Text += dtDetalle.Rows[i]["IdReferencia"].ToString().Trim().PadRight(32 - (48 - margenimpresora)) +
                                                   decimal.Parse(dtDetalle.Rows[i]["Cantidad"].ToString()).ToString("c" + NumDecimales).PadRight(7) +
                                                  "$" +
                                                   decimal.Parse(dtDetalle.Rows[i]["SubTotal"].ToString()).ToString("c0").PadRight(9) + Environment.NewLine;
                                // The running subtotal adds each line's SubTotal rounded to whole
                                // units, so it can differ from the SQL totals, which are not
                                // rounded.
                                subtotal += Math.Round(decimal.Parse(dtDetalle.Rows[i]["SubTotal"].ToString()), 0);
                            }
                            break;

                        default:
                            for (int i = 0; i < dtDetalle.Rows.Count; i++)
                            {
                                // Descriptions longer than 29-(48-width) characters are cut to
                                // that length and then padded to one more column, which keeps a
                                // space before "$ ". At width 40 that means cutting at 21
                                // characters and padding to 22.
                                if (dtDetalle.Rows[i]["Descripcion"].ToString().Length <= (29 - (48 - margenimpresora)))
                                {
                                    mmFactura.Text += decimal.Parse(dtDetalle.Rows[i]["Cantidad"].ToString()).ToString("c" + NumDecimales).PadRight(8) +
                                    dtDetalle.Rows[i]["Descripcion"].ToString().PadRight(30 - (48 - margenimpresora)) +
                                     "$ " +
                                    decimal.Parse(dtDetalle.Rows[i]["SubTotal"].ToString()).ToString("c0").PadRight(9) + Environment.NewLine;
                                }
                                else
                                {
                                    mmFactura.Text += decimal.Parse(dtDetalle.Rows[i]["Cantidad"].ToString()).ToString("c" + NumDecimales).PadRight(8) +
                                    dtDetalle.Rows[i]["Descripcion"].ToString().Substring(0, (29 - (48 - margenimpresora))).PadRight(30 - (48 - margenimpresora)) +
                                     "$ " +
                                    decimal.Parse(dtDetalle.Rows[i]["SubTotal"].ToString()).ToString("c0").PadRight(9) + Environment.NewLine;
                                }
                                subtotal += Math.Round(decimal.Parse(dtDetalle.Rows[i]["SubTotal"].ToString()), 0);
                            }
                            break;
                    }
                }
                else
                {
                    // At the minimum width of 32, each item uses two lines: a 4-column quantity
                    // and a 28-column description, then the value indented by 20 spaces.
                    // Descriptions longer than 28 characters are cut to 28.
                    for (int i = 0; i < dtDetalle.Rows.Count; i++)
                    {
                        if (dtDetalle.Rows[i]["Descripcion"].ToString().Length <= 28)
                        {
                            mmFactura.Text += decimal.Parse(dtDetalle.Rows[i]["Cantidad"].ToString()).ToString("c0").PadRight(4) + dtDetalle.Rows[i]["Descripcion"].ToString().PadRight(28) + Environment.NewLine;
                            mmFactura.Text += " ".PadRight(20) + "$ " + decimal.Parse(dtDetalle.Rows[i]["SubTotal"].ToString()).ToString("c0") + Environment.NewLine;
                        }
                        else
                        {
                            mmFactura.Text += string.Format("{0:c}", decimal.Parse(dtDetalle.Rows[i]["Cantidad"].ToString()).ToString("c0")).PadRight(4) + dtDetalle.Rows[i]["Descripcion"].ToString().Substring(0, 28).PadRight(28) + Environment.NewLine;
                            mmFactura.Text += " ".PadRight(20) + "$ " + decimal.Parse(dtDetalle.Rows[i]["SubTotal"].ToString()).ToString("c0") + Environment.NewLine;
                        }
                        subtotal += Math.Round(decimal.Parse(dtDetalle.Rows[i]["SubTotal"].ToString()), 0);
                    }
                }

                mmFactura.Text += "---".PadRight(margenimpresora, '-') + Environment.NewLine;

                // Totals labels are padded to 34-(48-width) columns so the amounts line up; at
                // width 40 the labels take 26 columns.
                titulo = "SUBTOTAL: ".PadRight(34 - (48 - margenimpresora)) + "$ " + subtotal.ToString("c0");
                mmFactura.Text += titulo + Environment.NewLine;

                // The discount shown is the rounded desc from the aggregate query, and the next
                // line subtracts it from the locally summed subtotal.
                titulo = "DESCUENTO: ".PadRight(34 - (48 - margenimpresora)) + "$ " + desc.ToString("c0");
                mmFactura.Text += titulo + Environment.NewLine;

                titulo = "SUBT - DESCUENTO: ".PadRight(34 - (48 - margenimpresora)) + "$ " + (subtotal - desc).ToString("c0");
                mmFactura.Text += titulo + Environment.NewLine;

                // TOTAL comes from the SQL "total" column, which is tax-inclusive with line
                // discounts applied, and it does not come from the subtotal and discount lines
                // printed above. With no totals row it shows zero formatted as currency.
                if (dtTotal.Rows.Count > 0)
                    titulo = "TOTAL: ".PadRight(34 - (48 - margenimpresora)) + "$ " + decimal.Parse(dtTotal.Rows[0]["total"].ToString()).ToString("c0");
                else
                    titulo = "TOTAL: ".PadRight(34 - (48 - margenimpresora)) + "$ " + string.Format("{0:c}", 0);

                mmFactura.Text += titulo.PadRight(margenimpresora) + Environment.NewLine;

                mmFactura.Text += "==".PadRight(margenimpresora, '=') + Environment.NewLine;

                // The discount breakdown prints only when at least one line has a non-zero
                // discount, with one row per discount percentage.
                if (dtDescuento.Rows.Count > 0)
                {
                    titulo = "DISCRIMINACION DE DESCUENTOS";
                    mmFactura.Text += string.Format("{0,-" + margenimpresora + "}", string.Format("{0," + (((margenimpresora + titulo.Length) / 2)).ToString() + "}", titulo)) + Environment.NewLine;
                    mmFactura.Text += "% DESCTO".PadRight(10) + "BASE".PadRight(22 - (48 - margenimpresora)) + "VLR DSCTO".PadRight(10) + Environment.NewLine;
                    mmFactura.Text += "-----".PadRight(margenimpresora, '-') + Environment.NewLine;
                    for (int i = 0; i < dtDescuento.Rows.Count; i++)
                    {
                        mmFactura.Text += decimal.Parse(dtDescuento.Rows[i]["Descuento"].ToString()).ToString().PadRight(6) +
                                        "$ " +
                                         string.Format("{0:c}", decimal.Parse(dtDescuento.Rows[i]["BaseDescuento"].ToString()).ToString("c0")).PadRight(20 - (48 - margenimpresora)) +
                                         " $ " +
                                        string.Format("{0:c}", decimal.Parse(dtDescuento.Rows[i]["ValorDescuento"].ToString()).ToString("c0")).PadRight(8) + Environment.NewLine;
                    }
                    mmFactura.Text += "==".PadRight(margenimpresora, '=') + Environment.NewLine;
                }

                // The tax breakdown prints only for the listed tipoempresa codes; any other code
                // prints nothing. This reads dtEmpresa.Rows[0] directly, so it needs the company
                // query to have returned a row.
                switch (dtEmpresa.Rows[0]["tipoempresa"].ToString())
                {
                    case "RC":
                    case "GC":
                    case "RESPIMP":
                    case "RESPIVAIMP":
                    case "REGSIM":
                    case "RESPIVA":
                        titulo = "DISCRIMINACION DE IMPUESTOS";
                        mmFactura.Text += string.Format("{0,-" + margenimpresora + "}", string.Format("{0," + (((margenimpresora + titulo.Length) / 2)).ToString() + "}", titulo)) + Environment.NewLine;
                        mmFactura.Text += "% IMPUEST".PadRight(15) + "BASE".PadRight(22 - (48 - margenimpresora)) + "VLR IMPTO".PadRight(10) + Environment.NewLine;
                        mmFactura.Text += "-----".PadRight(margenimpresora, '-') + Environment.NewLine;

                        for (int i = 0; i < dtImpuesto.Rows.Count; i++)
                        {
                            // Each tax row shows the rate, its base and its tax value, taken from
                            // the per-rate grouping, with bases and values already rounded by SQL.
                            mmFactura.Text += decimal.Parse(dtImpuesto.Rows[i]["porcentaje"].ToString()) +
                                              " %".PadRight(12) +
                                              " $ " +
                                              string.Format("{0:c}", decimal.Parse(dtImpuesto.Rows[i]["base"].ToString()).ToString("c0")).PadRight(20 - (48 - margenimpresora)) +
                                             "$ " +
                                              string.Format("{0:c}", decimal.Parse(dtImpuesto.Rows[i]["valorimpuesto"].ToString()).ToString("c0")).PadRight(8) + Environment.NewLine;
                        }
                        mmFactura.Text += "==".PadRight(margenimpresora, '=') + Environment.NewLine;
                        break;
                    default:
                        break;
                }
                
                // Two fixed, centered credit lines sit at the foot of the ticket.
                titulo = "Software de facturacion SISTEMAS POS";
                mmFactura.Text += string.Format("{0,-" + margenimpresora + "}", string.Format("{0," + (((margenimpresora + titulo.Length) / 2)).ToString() + "}", titulo)) + Environment.NewLine;
                titulo = "Distribuido por SISTEMAS SELRAZO S.A.S";
                mmFactura.Text += string.Format("{0,-" + margenimpresora + "}", string.Format("{0," + (((margenimpresora + titulo.Length) / 2)).ToString() + "}", titulo)) + Environment.NewLine;
                // The footer phone comes from the 'telefonopartner' setting; when the row is
                // missing or its value is empty, a fixed literal is printed instead.
                da.SelectCommand.CommandText = string.Format("select Valor from Configuracion where Definicion='telefonopartner'  ");
                da.Fill(dtTelefonoEmpresa);
                da.SelectCommand.Parameters.Clear();

                if (dtTelefonoEmpresa.Rows.Count > 0)
                {
                    if (!string.IsNullOrEmpty(dtTelefonoEmpresa.Rows[0]["Valor"].ToString()))
                    {

                        titulo = dtTelefonoEmpresa.Rows[0]["Valor"].ToString();
                        mmFactura.Text += string.Format("{0,-" + margenimpresora + "}", string.Format("{0," + (((margenimpresora + titulo.Length) / 2)).ToString() + "}", titulo)) + Environment.NewLine;
                    }
                    else
                    {
                        titulo = "3000000000";
                        mmFactura.Text += string.Format("{0,-" + margenimpresora + "}", string.Format("{0," + (((margenimpresora + titulo.Length) / 2)).ToString() + "}", titulo)) + Environment.NewLine;
                    }
                }
                else
                {
                    titulo = "3000000000";
                    mmFactura.Text += string.Format("{0,-" + margenimpresora + "}", string.Format("{0," + (((margenimpresora + titulo.Length) / 2)).ToString() + "}", titulo)) + Environment.NewLine;
                }
                
                // After the closing separator, seven lines holding the GS control character are
                // appended, and then more lines follow below.
                mmFactura.Text += "-----".PadRight(margenimpresora, '-') + Environment.NewLine;
                mmFactura.Text += (Convert.ToString((char)29)) + Environment.NewLine;
                mmFactura.Text += (Convert.ToString((char)29)) + Environment.NewLine;
                mmFactura.Text += (Convert.ToString((char)29)) + Environment.NewLine;
                mmFactura.Text += (Convert.ToString((char)29)) + Environment.NewLine;
                mmFactura.Text += (Convert.ToString((char)29)) + Environment.NewLine;
                mmFactura.Text += (Convert.ToString((char)29)) + Environment.NewLine;
                mmFactura.Text += (Convert.ToString((char)29)) + Environment.NewLine;

                // The number of extra trailing lines is configured per printer through
                // clsImpresoras.cantidadlineas, so the feed before the cut can be tuned for each
                // device.
                int cantitems = clsImpresoras.cantidadlineas(pd.PrinterSettings.PrinterName);
                for (int i = 1; i <= cantitems; i++)
                {
                    mmFactura.Text += "  " + Convert.ToString((char)29) + " " + Environment.NewLine;
                }

                // The cut sequence follows ESC/POS: ESC @ resets the printer, and GS V with
                // argument 1 performs the cut.
                String GS = Convert.ToString((char)29);
                String ESC = Convert.ToString((char)27);
                String comandoCortar = "";
                comandoCortar = ESC + "@";
                comandoCortar = comandoCortar + GS + "V" + Convert.ToString((char)1);// corta el papel en la ultima linea (imprimarlo una sola vez X IMPRESORA EPSON)
                // TipoImpresion "2" prints the text through the Windows print pipeline with a
                // monospaced font and 1-unit margins, and this path never sends the cut command.
                // Any other value sends the text as raw bytes.
                if (drarolorLogin.TipoImpresion == "2")
                {
                    pd.PrinterFont = new Font("Consolas", 9f);
                    pd.TextToPrint = mmFactura.Text;
                    pd.OriginAtMargins = false; //bordes - false es para las no tiquetera
                    pd.DefaultPageSettings.Margins.Left = 1;
                    pd.DefaultPageSettings.Margins.Right = 1;
                    pd.DefaultPageSettings.Margins.Top = 1;
                    pd.DefaultPageSettings.Margins.Bottom = 1;
                    pd.Print();
                    pd.Dispose();
                }
                else
                {
                    // The ticket text and the cut command go as two raw sends to the same printer,
                    // text first, so the cut happens after the content.
                    RawPrinterHelper.SendStringToPrinter(pd.PrinterSettings.PrinterName, mmFactura.Text);
                    RawPrinterHelper.SendStringToPrinter(pd.PrinterSettings.PrinterName, comandoCortar);
                }

                // The memo control serves only as a text buffer for the ticket and is never shown.
                mmFactura.Dispose();
     
                }
            catch (Exception ex)
            {
                // Errors are shown to the user in a modal frmErrores dialog and are not rethrown,
                // so the caller gets no signal that printing failed.
                SELRAZO.Formularios.frmErrores f = new Formularios.frmErrores(ex);
                f.BringToFront();
                f.ShowDialog();
                f.Dispose();
            }
            finally
            {
                // The finally block runs on both success and failure, closing the connection if it
                // is still open and disposing the adapter, tables and print document.
                if (cnn.State == ConnectionState.Open)
                    cnn.Close();

                da.Dispose();
                cnn.Dispose();
                dtFactura.Dispose();
                dtEmpresa.Dispose();
                dtDetalle.Dispose();
                dtTotal.Dispose();
                dtItems.Dispose();
                dtImpuesto.Dispose();
                dtAnticipos.Dispose();
                dtConfiguracion.Dispose();
                dtTelefonoEmpresa.Dispose();
                pd.Dispose();
            }
        }

    }
}
