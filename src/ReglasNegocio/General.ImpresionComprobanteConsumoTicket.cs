/*
 * Builds the plain-text consumption receipt for one ticket number and sends it to a printer. It
 * opens one SQL Server connection and runs a series of queries through a single shared data
 * adapter: company data, ticket header, ticket lines, totals and a few configuration values. It
 * then writes the receipt line by line into a memo control's text. The width comes from the chosen
 * printer's margin setting, limited to 32–48 characters. The text goes out either as a formatted
 * print job or as raw text followed by a separate paper-cut command, depending on the login's
 * print type. All objects are created before the try block so the finally block can dispose them
 * on both success and failure.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using System.Configuration;

using System.Windows.Forms;
using System.Windows;
using RawPrint;
using SELRAZO.Formularios;



namespace SELRAZO.ReglasNegocio
{
    public partial class General
    {
        /// <summary>
        /// Builds the consumption receipt for ticket strNumero and prints it. Returns "OK" once the
        /// print call returns; on any exception it shows the error form modally and returns "".
        /// When bd_Admin is set, it is the path of a .config file whose "globalConexion" connection
        /// string is used; otherwise the program's own "globalConexion" connection string is used.
        /// </summary>
        public static string ImprimirComprobanteConsumo(string strNumero, string bd_Admin)
        {


            // Declared outside the try so the finally block can close and dispose it even when
            // opening or a query throws.
            SqlConnection cone = new SqlConnection();
            SqlDataAdapter sql = new SqlDataAdapter();
            DataTable dtempresa = new DataTable();
            DataTable dtfactura = new DataTable();
            DataTable dtdetalle = new DataTable();
            DataTable dtotros = new DataTable();
            DataTable dtitems = new DataTable();
            DataTable dtdescuentos = new DataTable();
            DataTable dtdescuentoTotal = new DataTable();
            DataTable dttextonopropina = new DataTable();
            DataTable dttextofactura = new DataTable();
            DataTable dtagruparreferencia = new DataTable();
            DataTable dttipo = new DataTable();
            // Printer object used for both output paths. Its PrinterSettings.PrinterName is set
            // below and also feeds the margin and extra-line lookups, so the name must be settled
            // before those calls.
            PC.PCPrint print = new PC.PCPrint();




            try
            {
                if (!string.IsNullOrEmpty(bd_Admin))
                {
                    // If either source lacks a "globalConexion" entry, this throws inside the try,
                    // so the caller gets the error form and an empty string.
                    cone.ConnectionString = ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap { ExeConfigFilename = bd_Admin }, ConfigurationUserLevel.None).ConnectionStrings.ConnectionStrings["globalConexion"].ConnectionString;
                }
                else
                {
                    cone.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                }
                // Opened once and shared by every query below, which all run in sequence through
                // the same adapter and command.
                cone.Open();
                //CONSULTA EMPRESA ********************************************************************************

                sql.SelectCommand = new SqlCommand();
                // One SqlCommand is reused for every query. Each Fill is followed by
                // Parameters.Clear, so the next query adds its own @numero exactly once instead of
                // stacking earlier parameters.
                sql.SelectCommand.Connection = cone;
                // Reads the company record. Only the first returned row is printed, and the whole
                // company block is skipped when the table is empty.
                sql.SelectCommand.CommandText = string.Format(@"SELECT te.Nit, te.RazonSocial, te.NombreComercial, te.Direccion, te.Telefono, te.Celular, te.Logo, te.email, te.TipoEmpresa, (SELECT TOP 1 descripcion from tipoempresa where codigo=te.TipoEmpresa) as descriptipoempresa, te.autoretenedor
                                                                        FROM InformacionEmpresa te");
                sql.Fill(dtempresa);
                sql.SelectCommand.Parameters.Clear();
                // Ticket header. The inner joins on Clientes and Vendedores mean a ticket whose
                // client or seller is missing returns no row, and the header block is then
                // skipped. The left join on Usuarios keeps the ticket when its user is missing.
                // Mesa and the branch fields come from TOP 1 subqueries, so duplicates there do
                // not add rows.
                sql.SelectCommand.CommandText = string.Format(@"select UPPER(v.Nombres) as Vendedor, f.IdUsuario, f.placa, (SELECT TOP 1 modelo from Vehiculos where placa=f.placa) as Mesa, UPPER(u.Descripcion) as Usuario, f.IdCaja, f.Fecha,
		                                                                        C.IdCliente, c.dv, c.Nombres as NombreCliente, c.Direccion,c.Telefono, f.Anulado, f.vale, 
                                                                                (SELECT TOP 1 s.descripcion from Sucursales s where s.Codigo=f.idsede and s.idcliente=f.Nit) as NombreSede, 
                                                                                (SELECT TOP 1 s.telefono from Sucursales s where s.Codigo=f.idsede and s.idcliente=f.Nit) as TelefonoSede, 
                                                                                (SELECT TOP 1 s.direccion from Sucursales s where s.Codigo=f.idsede and s.idcliente=f.Nit) as DireccionSede, f.Observaciones,
                                                                                 (SELECT TOP 1 responsable from CajasAperturas  ca where ca.numero=f.numerocajaapertura) as Responsable
                                                                        from Ticket1 f
	                                                                        INNER JOIN Clientes c on f.Nit=c.IdCliente 
	                                                                        left JOIN Usuarios u on u.IdUsuario=f.IdUsuario 
	                                                                        INNER JOIN Vendedores v ON f.Vendedor=v.IdVendedor 
                                                                        where f.Numero=@numero");
                sql.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                sql.Fill(dtfactura);
                sql.SelectCommand.Parameters.Clear();

                // This configuration value decides whether the ticket lines print grouped or one
                // per stored row.
                sql.SelectCommand.CommandText = string.Format(@"select valor from Configuracion where Definicion='agrupaimpresionentirilla'");
                sql.Fill(dtagruparreferencia);
                sql.SelectCommand.Parameters.Clear();

                if (dtagruparreferencia.Rows.Count > 0)
                {
                    // Only the exact string "1" turns grouping on. Any other value, like a missing
                    // configuration row, uses the ungrouped per-row query.
                    if (dtagruparreferencia.Rows[0]["valor"].ToString() == "1")
                    {
                        // Merges lines that share reference, description, unit, unit price and
                        // hidden flag, summing quantities. Example: reference A at 1000 with
                        // quantities 2 and 3 prints once with quantity 5 and subtotal 5000. The
                        // same reference at two different prices stays as two lines. Output is
                        // ordered by reference instead of entry order.
                        sql.SelectCommand.CommandText = string.Format(@"SELECT 
                                                                            de.IdReferencia, 
                                                                            de.Descripcion,  
                                                                            SUM(de.Cantidad) as Cantidad, 
                                                                            de.Valor as Valor,  
                                                                            SUM(de.Cantidad) * de.Valor as SubTotal, 
                                                                            r.IdUnidad, 
                                                                            de.oculto	
                                                                        FROM Ticket2 de
                                                                        INNER JOIN Referencias r ON de.IdReferencia = r.IdReferencia 
                                                                        WHERE de.Numero = @numero 
                                                                        GROUP BY 
                                                                            de.IdReferencia, 
                                                                            de.Descripcion, 
                                                                            r.IdUnidad, 
                                                                            de.Valor, 
                                                                            de.oculto
                                                                        ORDER BY de.IdReferencia");

                        sql.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                        sql.Fill(dtdetalle);
                        sql.SelectCommand.Parameters.Clear();
                    }
                    else
                    {
                        // Ungrouped: one printed line per stored ticket row, in insertion (ID)
                        // order, with the subtotal computed per row as quantity times price.
                        sql.SelectCommand.CommandText = string.Format(@"Select de.IdReferencia, de.Descripcion, de.Cantidad, de.Valor, (de.Cantidad * de.Valor) as SubTotal, r.IdUnidad, de.oculto	
		                                                                from Ticket2 de
                                                                        inner join Referencias r on de.IdReferencia=r.IdReferencia 
		                                                                where de.Numero=@numero 
		                                                                order by de.ID");
                        sql.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                        sql.Fill(dtdetalle);
                        sql.SelectCommand.Parameters.Clear();
                    }
                }
                else
                {
                    // Same query as the ungrouped branch, used when the grouping setting does not
                    // exist at all.
                    sql.SelectCommand.CommandText = string.Format(@"select de.IdReferencia, de.Descripcion, de.Cantidad, de.Valor,  (de.Cantidad * de.Valor) as SubTotal, r.IdUnidad, de.oculto	
		                                                                from Ticket2 de
                                                                        inner join Referencias r on de.IdReferencia=r.IdReferencia 
		                                                                where de.Numero=@numero 
		                                                                order by de.ID");
                    sql.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                    sql.Fill(dtdetalle);
                    sql.SelectCommand.Parameters.Clear();
                }

                // Header-level totals. Only valorpropina and total are printed later. The ISNULL
                // makes a missing tip parse as 0 instead of failing in decimal.Parse.
                sql.SelectCommand.CommandText = string.Format(@"select  ISNULL(f.valorpropina,0) as valorpropina, f.subtotal, f.valordescuento, f.total, f.valoriva, f.valorimpoconsumo, ISNULL(f.valoriva,0)+  ISNULL(f.valorimpoconsumo,0)  as impuesto
                                                                            from Ticket1 f	
                                                                            where f.Numero=@numero");
                sql.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                sql.Fill(dtotros);
                sql.SelectCommand.Parameters.Clear();
                sql.SelectCommand.CommandText = string.Format("select sum(cantidad) items from Ticket2 where numero=@numero and Valor > 0 ");
                sql.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                sql.Fill(dtitems);
                sql.SelectCommand.Parameters.Clear();

                sql.SelectCommand.CommandText = string.Format(@"select de.descuento, sum(de.valor*de.cantidad) BaseDescuento, sum((de.valor*de.cantidad)*(de.descuento/100)) ValorDescuento
                                                                        from Ticket2 de
                                                                        where de.descuento<>0 and de.Numero=@numero  
                                                                        group by de.descuento");
                sql.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                sql.Fill(dtdescuentos);
                sql.SelectCommand.Parameters.Clear();
                // Only valordescuento from this query is used. It applies each line's descuento as
                // a percentage of quantity times price. Example: price 10000, quantity 2,
                // descuento 10 gives 2000. With no GROUP BY it always returns exactly one row.
                sql.SelectCommand.CommandText = string.Format(@"select  sum(valor) as subtotal, sum((valor*cantidad) *(descuento/100)) as valordescuento
                                                                        from Ticket2 f	
                                                                        where f.Numero=@numero");
                sql.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                sql.Fill(dtdescuentoTotal);
                sql.SelectCommand.Parameters.Clear();
                // Only whether this row exists matters. Its text is never printed; the row's
                // presence switches the tip/service line on.
                sql.SelectCommand.CommandText = string.Format("select Valor from Configuracion where Definicion='textopropina'  ");
                sql.Fill(dttextonopropina);
                sql.SelectCommand.Parameters.Clear();
                sql.SelectCommand.CommandText = string.Format("select texto from textoenfactura where (estado='1' or estado='True') and (ISNULL(facturagrande,'0')=0)");
                sql.Fill(dttextofactura);
                sql.SelectCommand.Parameters.Clear();
                sql.SelectCommand.CommandText = string.Format("select valor from Configuracion where definicion='propinaoservicio' ");
                sql.Fill(dttipo);
                // Defaults to "propina". The setting is lower-cased and trimmed, so " Servicios "
                // or "SERVICIO" both switch the label to SERVICIO, while any other value keeps
                // PROPINA.
                string strtipoprop = "propina";
                if (dttipo.Rows.Count > 0)
                {
                    switch (dttipo.Rows[0]["valor"].ToString().ToLower().Trim())
                    {
                        case "servicio":
                        case "servicios":
                            strtipoprop = "servicio";
                            break;
                    }
                }

                // The user's own printer is applied first. A non-empty "nombreimpresorafacturas"
                // app setting then overrides it. When neither is set, whatever name the print
                // object already carries is used.
                string nombreimpresora = clsUsuario.nombreimpresora(drarolorLogin.IdUsuario);
                if (nombreimpresora != "")
                {
                    print.PrinterSettings.PrinterName = nombreimpresora;
                }
                string nombreimpresorafacturas = System.Configuration.ConfigurationManager.AppSettings["nombreimpresorafacturas"];
                if (!string.IsNullOrEmpty(nombreimpresorafacturas))
                {
                    print.PrinterSettings.PrinterName = nombreimpresorafacturas;
                }

                DevExpress.XtraEditors.MemoEdit txt = new DevExpress.XtraEditors.MemoEdit();
                string valor = "";

                decimal decsubtotal;
                decsubtotal = 0;
                decimal decdescuento;
                decdescuento = 0;
                int margen = 39;
                // The initial 39 is always overwritten by the printer's configured margin. That
                // value is clamped to 32–48: for example, 60 becomes 48 and 20 becomes 32. Every
                // column width below is derived from margen, so widening the clamp would break the
                // fixed offsets.
                margen = clsImpresoras.margeimpresora(print.PrinterSettings.PrinterName);
                if (margen > 48) margen = 48;
                if (margen < 32) margen = 32;


                // The discount query returns a single row, so this loop just takes its value
                // rounded to whole units. If there were several rows, the last one would win.
                for (int j = 0; j < dtdescuentoTotal.Rows.Count; j++)
                {
                    decdescuento = Math.Round(decimal.Parse(dtdescuentoTotal.Rows[j]["valordescuento"].ToString()), 0);
                }

                if (dtempresa.Rows.Count > 0)
                {
                    // An app setting "nombrecomercial" overrides the trade name stored in the
                    // company record.
                    if (!string.IsNullOrEmpty(System.Configuration.ConfigurationManager.AppSettings["nombrecomercial"]))
                        valor = System.Configuration.ConfigurationManager.AppSettings["nombrecomercial"].ToString();
                    else
                        valor = dtempresa.Rows[0]["NombreComercial"].ToString();
                    // Centers the text. It is right-aligned in a field of (margen + length) / 2
                    // characters, then padded to margen. Example: margen 40 and "NIT: 123" (8
                    // characters) give a 24-wide field, so 16 leading spaces. Text longer than
                    // margen gets no padding and overruns the line.
                    txt.Text = txt.Text + string.Format("{0," + ((margen + valor.Length) / 2).ToString() + "}", valor).PadRight(margen) + Environment.NewLine;
                    valor = "NIT: " + dtempresa.Rows[0]["Nit"].ToString();
                    txt.Text = txt.Text + string.Format("{0," + ((margen + valor.Length) / 2).ToString() + "}", valor).PadRight(margen) + Environment.NewLine;
                    valor = dtempresa.Rows[0]["RazonSocial"].ToString();
                    txt.Text = txt.Text + string.Format("{0," + ((margen + valor.Length) / 2).ToString() + "}", valor).PadRight(margen) + Environment.NewLine;
                    valor = dtempresa.Rows[0]["Direccion"].ToString();
                    txt.Text = txt.Text + string.Format("{0," + ((margen + valor.Length) / 2).ToString() + "}", valor).PadRight(margen) + Environment.NewLine;
                    if (dtempresa.Rows[0]["Telefono"].ToString() != "")
                    {
                        valor = "TELEFONO: " + dtempresa.Rows[0]["Telefono"].ToString();
                        txt.Text = txt.Text + string.Format("{0," + ((margen + valor.Length) / 2).ToString() + "}", valor).PadRight(margen) + Environment.NewLine;
                    }
                    if (dtempresa.Rows[0]["Celular"].ToString() != "")
                    {
                        valor = "CELULAR: " + dtempresa.Rows[0]["Celular"].ToString();
                        txt.Text = txt.Text + string.Format("{0," + ((margen + valor.Length) / 2).ToString() + "}", valor).PadRight(margen) + Environment.NewLine;
                    }
                }
                // PadRight with a fill character produces a rule exactly margen characters long,
                // whatever literal it starts from.
                txt.Text = txt.Text + "===".PadRight(margen, '=') + Environment.NewLine;
                valor = "COMPROBANTE DE CONSUMO";
                txt.Text = txt.Text + valor + Environment.NewLine;


                valor = "NO VALIDO COMO FACTURA: " + strNumero;
                txt.Text = txt.Text + valor + Environment.NewLine;

                // The whole customer/cashier block depends on the header query having returned the
                // ticket.
                if (dtfactura.Rows.Count > 0)
                {
                    valor = "FECHA:  " + dtfactura.Rows[0]["Fecha"].ToString();
                    txt.Text = txt.Text + valor + Environment.NewLine;
                    // The Mesa value prints as PUESTO for PELQ and CARN, is omitted for TEXT,
                    // ALMA, INMO and FPOS, and prints as MESA for every other Tipo_TPV.
                    switch (drarolorLogin.Tipo_TPV)
                    {
                        case "PELQ":
                        case "CARN":
                            valor = "PUESTO:   " + dtfactura.Rows[0]["Mesa"].ToString();
                            txt.Text = txt.Text + valor + Environment.NewLine;
                            break;
                        case "TEXT":
                        case "ALMA":
                        case "INMO":
                        case "FPOS":
                            break;
                        default:
                            valor = "MESA:   " + dtfactura.Rows[0]["Mesa"].ToString();
                            txt.Text = txt.Text + valor + Environment.NewLine;
                            break;
                    }
                    // The cashier is the responsible person of the linked cash-register opening
                    // when one is found. Otherwise it is the ticket's user description.
                    valor = "CAJA:  " + dtfactura.Rows[0]["IdCaja"].ToString() + "  CAJERO:" + (dtfactura.Rows[0]["Responsable"].ToString() == "" ? dtfactura.Rows[0]["Usuario"].ToString() : dtfactura.Rows[0]["Responsable"].ToString());
                    txt.Text = txt.Text + valor + Environment.NewLine;
                    switch (drarolorLogin.Tipo_TPV)
                    {
                        case "TEXT":
                        case "ALMA":
                            if (!string.IsNullOrEmpty(dtfactura.Rows[0]["vale"].ToString()))
                            {
                                valor = "VALE:  " + dtfactura.Rows[0]["vale"].ToString();
                                txt.Text = txt.Text + valor + Environment.NewLine;
                            }
                            break;
                    }
                    valor = "VENDEDOR: " + dtfactura.Rows[0]["Vendedor"].ToString();
                    txt.Text = txt.Text + valor + Environment.NewLine;
                    // Anulado is read from a bit column, whose text is "True" or "False". A voided
                    // ticket gets a centered banner under the seller line.
                    if (bool.Parse(dtfactura.Rows[0]["Anulado"].ToString()))
                    {
                        valor = "===COMPROBANTE CONSUMO ANULADO===";
                        txt.Text = txt.Text + string.Format("{0," + ((margen + valor.Length) / 2).ToString() + "}", valor).PadRight(margen) + Environment.NewLine;
                    }
                    txt.Text = txt.Text + "---".PadRight(margen, '-') + Environment.NewLine;
                    switch (drarolorLogin.Tipo_TPV)
                    {
                        case "INMO":
                            valor = "INQUILINO:    " + dtfactura.Rows[0]["NombreCliente"].ToString();
                            txt.Text = txt.Text + valor + Environment.NewLine;
                            break;
                        default:
                            valor = "CLIENTE:    " + dtfactura.Rows[0]["NombreCliente"].ToString();
                            txt.Text = txt.Text + valor + Environment.NewLine;
                            break;
                    }

                    // The verification digit is appended after a hyphen only when present.
                    // Example: IdCliente 900123 and dv 4 print as 900123-4.
                    if (string.IsNullOrEmpty(dtfactura.Rows[0]["dv"].ToString()))
                        valor = "CEDULA/NIT: " + dtfactura.Rows[0]["IdCliente"].ToString();
                    else
                        valor = "CEDULA/NIT: " + dtfactura.Rows[0]["IdCliente"].ToString() + "-" + dtfactura.Rows[0]["dv"].ToString();
                    txt.Text = txt.Text + valor + Environment.NewLine;

                }
                txt.Text = txt.Text + "==".PadRight(margen, '=') + Environment.NewLine;
                // Two layouts: a six-column layout when margen is above 32, and a three-column one
                // (quantity, description, value) at exactly 32.
                if (margen > 32)
                {
                    // Only the description header shrinks with the width: 17 - (48 - margen). At
                    // 48 that is 17, at 40 it is 9. Below 38 the width is shorter than "|DESCR"
                    // itself, so PadRight leaves it as is.
                    txt.Text = txt.Text + "CODIGO".PadRight(7) + "|DESCR".PadRight(17 - (48 - margen)) + "|UND".PadRight(6)
                        + "|CANT".PadRight(6) + "|VALOR".PadRight(6) + "|TOTAL".PadRight(6) + Environment.NewLine;
                    txt.Text = txt.Text + "-----".PadRight(margen, '-') + Environment.NewLine;
                }
                else
                {
                    txt.Text = txt.Text + "CANT".PadRight(5) + "|DESCRIPCION".PadRight(26)
                        + "|VALOR".PadRight(10) + Environment.NewLine;
                    txt.Text = txt.Text + "-----".PadRight(margen, '-') + Environment.NewLine;
                }
                //DETALLE                        
                // CODIGO-REFERENCIA	DESCRIPCION	UN	CANT	VALOR        TOTAL
                int decimales = 0;
                // Quantity decimals for the wide layout: fixed 3 for CARN, the login's inventory
                // decimals for DOMI/TEXT/ALMA/FPOS, and 0 otherwise. The narrow layout always
                // prints quantities with no decimals.
                if (margen > 32)
                {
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

                    for (int i = 0; i < dtdetalle.Rows.Count; i++)
                    {
                        // Skips a line only when it is marked hidden and its price is zero or
                        // negative. An empty oculto counts as not hidden, and hidden lines with a
                        // positive price still print.
                        if (bool.Parse((dtdetalle.Rows[i]["oculto"].ToString() == "" ? "False" : dtdetalle.Rows[i]["oculto"].ToString())) && decimal.Parse(dtdetalle.Rows[i]["Valor"].ToString()) <= 0)
                        {
                            continue;
                        }
                        // Descriptions longer than 40 - (48 - margen) are cut to that length. At
                        // margen 40 the limit is 32, so a 50-character description prints its
                        // first 32 characters. The following PadRight(22) then has no effect
                        // because the text is already longer.
                        if (dtdetalle.Rows[i]["Descripcion"].ToString().Length > 40 - (48 - margen))
                            txt.Text = txt.Text + dtdetalle.Rows[i]["IdReferencia"].ToString().Trim().PadRight(8)
                                + dtdetalle.Rows[i]["Descripcion"].ToString().Substring(0, 40 - (48 - margen)).PadRight(30 - (48 - margen)) + Environment.NewLine;
                        else
                            txt.Text = txt.Text + dtdetalle.Rows[i]["IdReferencia"].ToString().Trim().PadRight(8)
                                + dtdetalle.Rows[i]["Descripcion"].ToString().Trim() + Environment.NewLine;

                        // Second line of each item: unit, quantity in currency format with the
                        // chosen decimals, unit price and line subtotal, both rounded to whole
                        // units by the "c0" format.
                        txt.Text = txt.Text + dtdetalle.Rows[i]["IdUnidad"].ToString().Trim().PadRight(8)
                            + decimal.Parse(dtdetalle.Rows[i]["Cantidad"].ToString()).ToString("c" + decimales).PadRight(7) + "$"
                            + decimal.Parse(dtdetalle.Rows[i]["Valor"].ToString()).ToString("c0").PadRight(10) + "$"
                            + decimal.Parse(dtdetalle.Rows[i]["Subtotal"].ToString()).ToString("c0").PadRight(9)
                            + Environment.NewLine;
                        // The printed SUBTOTAL is the sum of each line's subtotal rounded
                        // separately, not a value read from the ticket header. Example: 1500.4 and
                        // 2000.6 add up to 1500 + 2001 = 3501.
                        decsubtotal = decsubtotal + Math.Round(decimal.Parse(dtdetalle.Rows[i]["SubTotal"].ToString()), 0);
                    }
                }
                else
                {
                    for (int i = 0; i < dtdetalle.Rows.Count; i++)
                    {
                        if (bool.Parse((dtdetalle.Rows[i]["oculto"].ToString() == "" ? "False" : dtdetalle.Rows[i]["oculto"].ToString())) && decimal.Parse(dtdetalle.Rows[i]["Valor"].ToString()) <= 0)
                        {
                            continue;
                        }
                        // Narrow layout: quantity and description (at most 28 characters) on one
                        // line, then the subtotal indented 20 spaces on the next line.
                        if (dtdetalle.Rows[i]["Descripcion"].ToString().Length <= 28)
                        {
                            txt.Text = txt.Text + decimal.Parse(dtdetalle.Rows[i]["Cantidad"].ToString()).ToString("c0").PadRight(4)
                                           + dtdetalle.Rows[i]["Descripcion"].ToString().PadRight(28) + Environment.NewLine;
                            txt.Text = txt.Text + " ".PadRight(20) + "$ " + decimal.Parse(dtdetalle.Rows[i]["SubTotal"].ToString()).ToString("c0") + Environment.NewLine;
                        }
                        else
                        {
                            txt.Text = txt.Text + string.Format("{0:c}", decimal.Parse(dtdetalle.Rows[i]["Cantidad"].ToString()).ToString("c0")).PadRight(4)
                                        + dtdetalle.Rows[i]["Descripcion"].ToString().Substring(0, 28).PadRight(28) + Environment.NewLine;
                            txt.Text = txt.Text + " ".PadRight(20) + "$ " + decimal.Parse(dtdetalle.Rows[i]["SubTotal"].ToString()).ToString("c0") + Environment.NewLine;

                        }
                        decsubtotal = decsubtotal + Math.Round(decimal.Parse(dtdetalle.Rows[i]["SubTotal"].ToString()), 0);
                    }
                }
                //OTROS*********************************************************************            
                txt.Text = txt.Text + "---".PadRight(margen, '-') + Environment.NewLine;
                // Totals labels are padded to 34 - (48 - margen), so 34 at width 48 and 18 at
                // width 32, which keeps the amounts in one column for each width.
                valor = "SUBTOTAL: ".PadRight(34 - (48 - margen)) + "$ " + decsubtotal.ToString("c0");
                txt.Text = txt.Text + valor + Environment.NewLine;
                valor = "DESCUENTO: ".PadRight(34 - (48 - margen)) + "$ " + decdescuento.ToString("c0");
                txt.Text = txt.Text + valor + Environment.NewLine;
                valor = "SUBT - DESCUENTO: ".PadRight(34 - (48 - margen)) + "$ " + (decsubtotal - decdescuento).ToString("c0");
                txt.Text = txt.Text + valor + Environment.NewLine;
                // The tip/service line is never printed for FPOS, ALMA or INMO. Elsewhere it
                // prints only when the textopropina setting exists, showing the ticket's tip, or
                // zero when the totals row is missing.
                switch (drarolorLogin.Tipo_TPV)
                {
                    case "FPOS":
                    case "ALMA":
                    case "INMO":
                        break;
                    default:
                        if (dttextonopropina.Rows.Count > 0)
                        {
                            if (dtotros.Rows.Count > 0)
                            {
                                if (strtipoprop == "propina")
                                    valor = "PROPINA: ".PadRight(34 - (48 - margen)) + "$ " + decimal.Parse(dtotros.Rows[0]["valorpropina"].ToString()).ToString("c0");
                                else
                                    valor = "SERVICIO: ".PadRight(34 - (48 - margen)) + "$ " + decimal.Parse(dtotros.Rows[0]["valorpropina"].ToString()).ToString("c0");
                            }
                            else
                            {
                                if (strtipoprop == "propina")
                                    valor = "PROPINA: ".PadRight(34 - (48 - margen)) + "$ " + string.Format("{0:c}", (decimal)0);
                                else
                                    valor = "SERVICIO: ".PadRight(34 - (48 - margen)) + "$ " + string.Format("{0:c}", (decimal)0);
                            }
                            txt.Text = txt.Text + valor + Environment.NewLine;
                        }
                        break;
                }
                decimal decTotal;
                decTotal = 0;
                // TOTAL is taken from the ticket header as stored. It is not recomputed from the
                // printed subtotal, discount and tip, so it can differ from those lines.
                if (dtotros.Rows.Count > 0)
                {
                    decTotal = decimal.Parse(dtotros.Rows[0]["total"].ToString());
                    valor = "TOTAL: ".PadRight(34 - (48 - margen)) + "$ " + decimal.Parse(dtotros.Rows[0]["total"].ToString()).ToString("c0");
                }
                else
                    valor = "TOTAL: ".PadRight(34 - (48 - margen)) + "$ " + string.Format("{0:c}", (decimal)0);
                txt.Text = txt.Text + valor.PadRight(margen) + Environment.NewLine;

                // Appends seven lines, each holding a single GS control character, after the
                // totals and before the printer-specific extra lines.
                txt.Text = txt.Text + Convert.ToString((char)29) + Environment.NewLine;
                txt.Text = txt.Text + Convert.ToString((char)29) + Environment.NewLine;
                txt.Text = txt.Text + Convert.ToString((char)29) + Environment.NewLine;
                txt.Text = txt.Text + Convert.ToString((char)29) + Environment.NewLine;
                txt.Text = txt.Text + Convert.ToString((char)29) + Environment.NewLine;
                txt.Text = txt.Text + Convert.ToString((char)29) + Environment.NewLine;
                txt.Text = txt.Text + Convert.ToString((char)29) + Environment.NewLine;
                // Adds as many further lines as configured for this printer, each being two
                // spaces, a GS character and a space.
                int lineas = clsImpresoras.cantidadlineas(print.PrinterSettings.PrinterName);
                for (int j = 1; j <= lineas; j++)
                {
                    txt.Text = txt.Text + "  " + Convert.ToString((char)29) + " " + Environment.NewLine;
                }
                string GS = Convert.ToString(((char)29));
                string ESC = Convert.ToString((char)27);
                string comandoCortar = "";
                // ESC @ is the ESC/POS printer initialize command and GS V 1 the partial paper
                // cut. It is only sent on the raw printing path.
                comandoCortar = ESC + "@";
                comandoCortar = comandoCortar + GS + "V" + (char)1;


                // Print type "2" sends the text as a normal print job with a monospaced font, so
                // the space-padded columns stay aligned. No cut command is sent on this path.
                if (drarolorLogin.TipoImpresion == "2")
                {
                    print.PrinterFont = new System.Drawing.Font("Consolas", 9);
                    print.TextToPrint = txt.Text;
                    print.OriginAtMargins = false;
                    print.DefaultPageSettings.Margins.Left = 1;
                    print.DefaultPageSettings.Margins.Right = 1;
                    print.DefaultPageSettings.Margins.Top = 1;
                    print.DefaultPageSettings.Margins.Bottom = 1;

                    print.Print();
                }
                else
                {
                    // Raw path: the receipt text and the cut command are sent to the same printer
                    // as two separate raw jobs, text first.
                    RawPrinterHelper.SendStringToPrinter(print.PrinterSettings.PrinterName, txt.Text);
                    RawPrinterHelper.SendStringToPrinter(print.PrinterSettings.PrinterName, comandoCortar);
                }
                // The memo control is only a text buffer and is disposed once its text has been
                // sent. On the exception path it is not reached.
                txt.Dispose();
                return "OK";
            }
            catch (Exception ex)
            {
                // Any failure, from configuration, SQL, parsing or printing, is shown modally to
                // the user. The caller sees an empty string instead of "OK".
                SELRAZO.Formularios.frmErrores f = new SELRAZO.Formularios.frmErrores(ex);
                f.BringToFront();
                f.ShowDialog();
                f.Dispose();
                return "";

            }
            finally
            {
                // Runs after both return paths. It closes the shared connection if still open and
                // releases the adapter, tables and print object created before the try.
                if (cone.State == System.Data.ConnectionState.Open) cone.Close();
                sql.Dispose();
                cone.Dispose();
                dtdetalle.Dispose();
                dtempresa.Dispose();
                dtfactura.Dispose();
                dtotros.Dispose();
                dtitems.Dispose();
                dtdescuentoTotal.Dispose();
                dttextonopropina.Dispose();
                dtagruparreferencia.Dispose();
                dttipo.Dispose();
                print.Dispose();
            }

        }

    }
}
