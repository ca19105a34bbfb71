/*
 * Reprints the kitchen order tickets (comandas) for one order number on one named printer. It
 * reads company data, the order header and the item lines from SQL Server through a single
 * connection and a single reused data adapter. ReeimprimirComandasEtiq splits the items by
 * idregistro and prints each group as its own slip, whose text comes from GenerarContenidoTirilla,
 * with a one-second pause after each slip. ReeimprimirComandas takes only items flagged for
 * printing, splits them by seller and builds each ticket's text itself, adding per-item
 * characteristic lines. Both resolve the printer name and brand through clsImpresoras and then
 * print through the Bixolon SDK, a GDI print job or raw printer bytes, chosen by brand and by the
 * login's TipoImpresion.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Configuration;
using Microsoft.Reporting.WinForms;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;

using SELRAZO.Formularios;
using Newtonsoft.Json;
using System.Net.Http;
using System.ServiceModel;
using System.IO.Ports;
using DevExpress.XtraEditors;
using RawPrint;




namespace SELRAZO.ReglasNegocio
{
    public partial class General
    {
        /// <summary>
        /// Reprints the slips of order strNumero for the items stored under printer
        /// strNombreImpresora, one slip per distinct idregistro. The item query matches the printer
        /// name ignoring case and does not filter on Ticket2's imprimir flag, so every stored line
        /// for that printer is reprinted. Any exception stops the remaining slips and is shown in
        /// frmErrores, and the finally block still closes the connection and disposes the tables.
        /// </summary>
        public static void ReeimprimirComandasEtiq(string strNumero, string strNombreImpresora)
        {
           
            // One connection serves every query in this method: it is opened once below and closed
            // only in the finally block.
            SqlConnection cn = new SqlConnection();
            SqlDataAdapter da = new SqlDataAdapter();
            DataTable dt = new DataTable();
            DataTable dtImpresion = new DataTable();
            DataTable dtCaracteristica = new DataTable();
            DataTable dtEncabezado = new DataTable();
            DataTable dtEmpresa = new DataTable();
            DataTable dtDetalle2 = new DataTable();
            PC.PCPrint pa = new PC.PCPrint();
            try
            {
                // If the "globalConexion" entry is missing from the configuration, the lookup
                // returns null and reading ConnectionString throws, which lands in the catch
                // block.
                cn.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                cn.Open();

                da.SelectCommand = new SqlCommand();
                da.SelectCommand.Connection = cn;

                da.SelectCommand.CommandText = string.Format("SELECT Nit, RazonSocial, NombreComercial, Direccion, Telefono, Celular, Logo, email, TipoEmpresa FROM InformacionEmpresa");
                da.Fill(dtEmpresa);
                // The same SqlCommand object is reused for every query, so its parameters are
                // cleared after each fill and each query starts with only its own parameters.
                da.SelectCommand.Parameters.Clear();

                // The plate, seller and customer joins compare with UPPER on both sides, so they
                // match regardless of letter case. If the order has no matching seller or
                // customer, dtEncabezado comes back empty.
                da.SelectCommand.CommandText = string.Format(@"select v.Nombres, f.IdCaja, f.placa,
                                                            (select TOP 1 vh.modelo 
                                                             from Vehiculos vh 
                                                             where UPPER(f.placa)=UPPER(vh.placa)) as modelo,
                                                            f.FechaCreacion, f.IdUsuario, f.tipopedido,
                                                            c.direccion, c.nombres as Cliente, c.telefono, c.celular
                                                        from Ticket1 f
                                                        INNER JOIN Vendedores v ON UPPER(f.Vendedor)=UPPER(v.IdVendedor)
                                                        INNER JOIN Clientes c on UPPER(f.nit)=UPPER(c.idcliente)
                                                        where f.Numero=@numero");
                da.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                da.Fill(dtEncabezado);
                da.SelectCommand.Parameters.Clear();

                // ISNULL turns a null idregistro into '', so items without a record id still group
                // together and match the filter used later. The three-column join pairs each print
                // line with its ticket line to read Valor. Ordering by id, then idregistro, makes
                // the groups come out in the order of their first item.
                da.SelectCommand.CommandText = string.Format(@"select ffi.idreferencia as IdReferencia,
                                                                   ffi.descripcion as Descripcion,
                                                                   ffi.cantidad as Cantidad,
                                                                   f2.Valor,
                                                                   ISNULL(ffi.idregistro,'') as idregistro,
                                                                   ffi.tipo,
                                                                   '' as vendedor
                                                            from facturasreferenciasimprimir ffi   
                                                            inner join Ticket2 f2 
                                                                on ffi.numero=f2.numero 
                                                                and ffi.id=f2.id 
                                                                and ffi.idreferencia=f2.idreferencia                                                                                                                                                                 
                                                            where ffi.Numero=@numero 
                                                                and UPPER(ffi.nombreimpresora)=UPPER(@nombreimpresora)
                                                            order by ffi.id, ffi.idregistro");
                da.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                da.SelectCommand.Parameters.AddWithValue("nombreimpresora", strNombreImpresora);

                // If nothing matches, dt stays empty, the check below fails and no slip is
                // printed.
                da.Fill(dt);
                da.SelectCommand.Parameters.Clear();

                // The query above used the name exactly as passed in. From here on the name is
                // replaced by the one clsImpresoras associates with it, and the brand is looked up
                // for that associated name, so both the print target and the print path follow
                // that mapping.
                strNombreImpresora = clsImpresoras.NombreImpresoraAsociada(strNombreImpresora.Trim());
                String strMarcaImpresora = clsImpresoras.MarcaImpresora(strNombreImpresora.Trim());

                if (dt != null && dt.Rows.Count > 0)
                {
                    // GroupBy keeps keys in first-seen order, and First takes one representative
                    // row per idregistro. The row-count guard above matters because
                    // CopyToDataTable throws InvalidOperationException on an empty sequence.
                    dtCaracteristica = dt.AsEnumerable().GroupBy(r => r.Field<string>("idregistro")).Select(g => g.First()).CopyToDataTable();
                    // The value 30 is used as the vertical offset in all three print paths: as hex
                    // digits in the Bixolon command, as the top margin and starting y of the GDI
                    // page, and as a raw character in the byte prefix.
                    byte desplazamientoVertical = 30;

                    for (int i = 0; i < dtCaracteristica.Rows.Count; i++)
                    {
                        // Apostrophes are doubled so that an idregistro containing one stays a
                        // valid literal in the DataTable filter; for example, A'1 becomes 'A''1'.
                        // The ISNULL mirrors the one in the SQL query.
                        DataRow[] dr = dt.Select(string.Format("ISNULL(idregistro,'')='{0}'", dtCaracteristica.Rows[i]["idregistro"].ToString().Replace("'", "''")));
                        if (dr == null || dr.Length == 0) continue;

                        //Filtrado de productos
                        dtDetalle2 = dr.CopyToDataTable();

                        // Logica de generación y respectiva impresion
                        String strContenidoTirilla = GenerarContenidoTirilla(dtEmpresa, dtEncabezado, dtDetalle2, dtImpresion, dtCaracteristica.Rows[i], strNumero, da);
                        // The brand is compared in lower case. Only "bixolon" uses the SDK; any
                        // other brand, including an empty one, goes to the default branch.
                        switch (strMarcaImpresora.ToLower())
                        {
                            case "bixolon":
                                // If the printer cannot be connected, this slip is skipped without
                                // any message, and the loop still pauses and moves on to the next
                                // group.
                                if (BXLAPI.ConnectPrinter(strNombreImpresora))
                                {
                                    // If Start_Doc fails, the method returns at once, so the
                                    // remaining groups are not printed; the finally block still
                                    // runs.
                                    if (BXLAPI.Start_Doc("Print Receipt"))
                                    {
                                        BXLAPI.PrintDeviceFont(0, 0, "1B40", 0, "");
                                        BXLAPI.PrintDeviceFont(0, 0, "1D5603", 0, ""); //aqui activan el corte de papel
                                        //Line height
                                        BXLAPI.PrintDeviceFont(0, 0, "1B0C", 0, "");
                                        // X2 writes the offset as two hex digits, so with 30 the
                                        // command string becomes "1B4C001E".
                                        BXLAPI.PrintDeviceFont(0, 0, String.Format("1B4C00{0:X2}", desplazamientoVertical), 0, ""); //Display position Y
                                        BXLAPI.Start_Page();

                                        //aqui recupero la información de texto desde memoria
                                        BXLAPI.PrintDeviceFont(0, 0, "FontA11", 0, strContenidoTirilla);

                                        BXLAPI.End_Page();

                                        BXLAPI.PrintDeviceFont(0, 0, "1B0C", 0, ""); //Line height default sets
                                        BXLAPI.End_Doc();
                                        BXLAPI.DisconnectPrinter();
                                    }
                                    else return;
                                }
                                break;
                            default:
                                // A TipoImpresion of "2" prints through the Windows driver with
                                // GDI; any other value sends raw bytes to the printer.
                                if (drarolorLogin.TipoImpresion == "2")
                                {
                                    using (PrintDocument pd = new PrintDocument())
                                    {
                                        pd.PrinterSettings.PrinterName = strNombreImpresora;
                                        // PaperSize and Margins are in hundredths of an inch, so
                                        // the page is about 1.97 by 2.56 inches with a 0.30-inch
                                        // top margin.
                                        pd.DefaultPageSettings.PaperSize = new PaperSize("Custom", 197, 256);
                                        pd.DefaultPageSettings.Margins = new Margins(0, 0, desplazamientoVertical, 0);

                                        // The handler runs during pd.Print. It draws the whole
                                        // slip on a single page and then sets HasMorePages to
                                        // false, so text that runs past the page height is not
                                        // continued on another page.
                                        pd.PrintPage += (sender, args) =>
                                        {
                                            using (Font f = new Font("Arial", 8, FontStyle.Bold))
                                            {
                                                // Drawing starts at y = 30 and each line moves down
                                                // by the font's line height. Splitting only on '\n'
                                                // leaves any '\r' at the end of each line's text.
                                                float yPos = desplazamientoVertical;
                                                var lines = strContenidoTirilla.Split('\n');

                                                foreach (string line in lines)
                                                {
                                                    args.Graphics.DrawString(line, f, Brushes.Black, 0f, yPos);
                                                    yPos += f.GetHeight();
                                                }
                                            }
                                            // this will signal to print engine that
                                            //this page alone is formatted and ready
                                            //to be printed.
                                            args.HasMorePages = false;
                                        };

                                        // Print is called inside the using block, so the document
                                        // is disposed once Print returns.
                                        pd.Print();
                                    }
                                }
                                else
                                {
                                    //para comandas
                                    //Epson
                                    string parMaCla = Convert.ToString(Convert.ToChar(27)) + "@";
                                    parMaCla += Convert.ToString(Convert.ToChar(29)) + "V" + Convert.ToString(Convert.ToChar(3)); //el 3 es para desburar o no el papel
                                    parMaCla += Convert.ToString(Convert.ToChar(27)) + Convert.ToString(Convert.ToChar(12)); //desde margen es 12
                                    // Here the same offset of 30 is sent as a single character
                                    // with code 30, matching the value used in the Bixolon
                                    // command.
                                    parMaCla += Convert.ToString(Convert.ToChar(27)) + "L" + Convert.ToString(Convert.ToChar(0)) + Convert.ToString(Convert.ToChar(desplazamientoVertical));
                                    parMaCla += Convert.ToString(Convert.ToChar(27)) + "!" + Convert.ToString(Convert.ToChar(1));

                                    // The suffix is sent after the content, in the same job as the
                                    // prefix.
                                    string parFinCla = Convert.ToString(Convert.ToChar(27)) + "!" + Convert.ToString(Convert.ToChar(0));
                                    parFinCla += Convert.ToString(Convert.ToChar(27)) + Convert.ToString(Convert.ToChar(12));
                                    parFinCla += Convert.ToString(Convert.ToChar(29)) + "VB" + Convert.ToString(Convert.ToChar(0));

                                    // The prefix, the slip text and the suffix are concatenated
                                    // and sent as one raw print job.
                                    RawPrinterHelper.SendStringToPrinter(strNombreImpresora, parMaCla + strContenidoTirilla + parFinCla);
                                }
                                break;
                        }

                        // The one-second pause follows every group, including the last, and blocks
                        // the calling thread.
                        System.Threading.Thread.Sleep(1000);
                    }
                }
            }
            catch (Exception Ex)
            {
                // The error is shown in a modal dialog and is not rethrown, so the caller gets no
                // signal that the reprint stopped part-way.
                SELRAZO.Formularios.frmErrores  frmErrores = new SELRAZO.Formularios.frmErrores(Ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog();
                frmErrores.Dispose();
            }
            finally
            {
                // The finally block runs after success, after a caught exception and after the
                // early return in the Bixolon branch.
                if (cn.State == ConnectionState.Open) cn.Close();
                da.Dispose();
                cn.Dispose();
                dt.Dispose();
                dtImpresion.Dispose();
                dtEncabezado.Dispose();
                dtEmpresa.Dispose();
                dtCaracteristica.Dispose();
                pa.Dispose();
                dtDetalle2.Dispose();
            }
        }

        /// <summary>
        /// Reprints the comanda of order strNumero for printer strNombreImpresora, building the
        /// ticket text here instead of through GenerarContenidoTirilla. Only lines whose Ticket2
        /// imprimir flag is true and whose stored printer name equals strNombreImpresora exactly
        /// are used. One ticket is printed per distinct seller value. Outside PELQ terminals that
        /// value is '' on every line, which gives a single ticket.
        /// </summary>
        public static void ReeimprimirComandas(string strNumero, string strNombreImpresora)
        {
            SqlConnection cn = new SqlConnection();
            SqlDataAdapter da = new SqlDataAdapter();
            DataTable dt = new DataTable();
            DataTable dtCaracteristica = new DataTable();
            PC.PCPrint pa = new PC.PCPrint();
            DataTable dtEncabezado = new DataTable();
            DataTable dtDetalle2 = new DataTable();
            DataTable dtEmpresa = new DataTable();
            DataTable dtUltimaImpresion = new DataTable();
            try
            {
                cn.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                cn.Open();

                da.SelectCommand = new SqlCommand();
                da.SelectCommand.Connection = cn;

                da.SelectCommand.CommandText = String.Format(@"SELECT   Nit, RazonSocial, NombreComercial, Direccion, Telefono, Celular, Logo, email, TipoEmpresa FROM  InformacionEmpresa");
                da.Fill(dtEmpresa);
                da.SelectCommand.Parameters.Clear();

                // Unlike the label query, these joins compare values exactly, without UPPER, so a
                // difference in letter case leaves dtEncabezado empty.
                da.SelectCommand.CommandText = String.Format(@"select  v.Nombres,  f.IdCaja, f.placa,(SELECT TOP 1 vh.modelo from Vehiculos vh where f.placa=vh.placa) as  modelo, f.FechaCreacion,  f.IdUsuario, f.tipopedido, c.direccion, c.nombres as Cliente, c.telefono, c.celular
                                                                            from Ticket1 f
                                                                                INNER JOIN Vendedores v ON f.Vendedor=v.IdVendedor  
                                                                                INNER JOIN Clientes c on f.nit=c.idcliente 
                                                                            where f.Numero=@numero");
                da.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                da.Fill(dtEncabezado);
                da.SelectCommand.Parameters.Clear();
                // On PELQ terminals each line carries the name of its own Ticket2 seller, so the
                // grouping below prints one comanda per seller. The name is null when no seller
                // matches.
                if (drarolorLogin.Tipo_TPV == "PELQ")
                {
                    da.SelectCommand.CommandText = String.Format(@"  select ffi.idreferencia as IdReferencia, ffi.descripcion as Descripcion, ffi.cantidad as Cantidad, f2.Valor, ffi.idregistro, ffi.tipo, (SELECT TOP 1 nombres from vendedores v where f2.idvendedor=v.idvendedor) as vendedor
                                                                                    from facturasreferenciasimprimir ffi   
                                                                                    inner join Ticket2 f2 on ffi.numero=f2.numero and ffi.id=f2.id and ffi.idreferencia=f2.idreferencia                                                                                                                                                                 
                                                                                    where  ffi.Numero=@numero and f2.imprimir=@imprimir  and ffi.nombreimpresora=@nombreimpresora
                                                                                    order by ffi.id, ffi.idregistro");
                    da.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                    da.SelectCommand.Parameters.AddWithValue("nombreimpresora", strNombreImpresora);
                    da.SelectCommand.Parameters.AddWithValue("imprimir", true);
                    da.Fill(dt);
                    da.SelectCommand.Parameters.Clear();
                }
                else
                {
                    // Other terminals set vendedor to '' on every line, so all lines fall into a
                    // single comanda.
                    da.SelectCommand.CommandText = String.Format(@"  select ffi.idreferencia as IdReferencia, ffi.descripcion as Descripcion, ffi.cantidad as Cantidad, f2.Valor, ffi.idregistro, ffi.tipo, '' as vendedor
                                                                                    from facturasreferenciasimprimir ffi   
                                                                                    inner join Ticket2 f2 on ffi.numero=f2.numero and ffi.id=f2.id and ffi.idreferencia=f2.idreferencia                                                                                                                                                                 
                                                                                    where  ffi.Numero=@numero and f2.imprimir=@imprimir  and ffi.nombreimpresora=@nombreimpresora
                                                                                    order by ffi.id, ffi.idregistro");
                    da.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                    da.SelectCommand.Parameters.AddWithValue("nombreimpresora", strNombreImpresora);
                    da.SelectCommand.Parameters.AddWithValue("imprimir", true);
                    da.Fill(dt);
                    da.SelectCommand.Parameters.Clear();
                }

                // The MemoEdit serves only as a text buffer and is never placed on a form. Its
                // Text builds up lines separated by Environment.NewLine and is reset for each
                // ticket.
                DevExpress.XtraEditors.MemoEdit mmo = new DevExpress.XtraEditors.MemoEdit();
                mmo.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                mmo.Text = "";

                // The name is resolved after the queries, as in the label method, so the SQL
                // filter used the unmapped name while printing uses the associated one.
                strNombreImpresora = clsImpresoras.NombreImpresoraAsociada(strNombreImpresora.Trim());
                string strMarcaimpresora = clsImpresoras.MarcaImpresora(strNombreImpresora.Trim());
                string str = "";
                //aqui hago la agrupación por vendedor                
                dtUltimaImpresion = dt.Rows.Count > 0 ? dt.AsEnumerable().GroupBy(r => r.Field<string>("vendedor")).Select(g => g.First()).CopyToDataTable() : dt.Clone();

                for (int j = 0; j < dtUltimaImpresion.Rows.Count; j++)
                {
                    #region prepara comanda
                    mmo.Text = "";

                    str = "";
                    str = "==============COMANDA================";
                    // Centering within 35 columns: right-align in (35 + length) / 2, then
                    // left-align to 35. For "CONTROL: 123" (12 characters), 47 / 2 = 23 with
                    // integer division, which puts 11 spaces before the text and 12 after it. Text
                    // longer than 35 characters gets no padding.
                    mmo.Text += String.Format("{0,-35}", String.Format("{0," + ((35 + str.Length) / 2).ToString() + "}", str)) + Environment.NewLine;

                    // This runs once per row of InformacionEmpresa, so each row adds its own name
                    // and control line; with no rows, neither line appears.
                    for (int i = 0; i < dtEmpresa.Rows.Count; i++)
                    {
                        str = dtEmpresa.Rows[i]["NombreComercial"].ToString().Trim();
                        mmo.Text += String.Format("{0,-35}", String.Format("{0," + ((35 + str.Length) / 2).ToString() + "}", str)) + Environment.NewLine;

                        str = "CONTROL: " + strNumero;
                        mmo.Text += String.Format("{0,-35}", String.Format("{0," + ((35 + str.Length) / 2).ToString() + "}", str)) + Environment.NewLine;
                    }
                    if (dtEncabezado.Rows.Count > 0)
                    {
                        // The date is the current clock time in the current culture's default
                        // format, so the ticket shows when it was reprinted, not FechaCreacion.
                        str = "FECHA: " + DateTime.Now.ToString();
                        mmo.Text += str + Environment.NewLine;

                        // The MESA line shows the modelo of the first Vehiculos row with the same
                        // plate. When no vehicle matches it is empty, since the subquery yields
                        // null and DBNull.ToString() returns "".
                        str = "MESA: " + dtEncabezado.Rows[0]["modelo"].ToString().Trim();
                        mmo.Text += str + Environment.NewLine;

                        // An empty item seller falls back to the order's seller from dtEncabezado.
                        str = "VENDEDOR: " + (dtUltimaImpresion.Rows[j]["vendedor"].ToString() == "" ? dtEncabezado.Rows[0]["Nombres"].ToString().Trim() : dtUltimaImpresion.Rows[j]["vendedor"].ToString());
                        mmo.Text += str + Environment.NewLine;

                    }
                    // Delivery terminals print the customer contact block for every row of dtEncabezado.
                    if (drarolorLogin.Tipo_TPV == "DOMI")
                    {
                        // On DOMI terminals the contact block repeats once for each header row,
                        // with a separator line before it.
                        mmo.Text += "----".PadRight(35, '-') + Environment.NewLine;
                        for (int i = 0; i < dtEncabezado.Rows.Count; i++)
                        {
                            str = "CLIENTE: " + dtEncabezado.Rows[i]["Cliente"].ToString().Trim();
                            mmo.Text += str + Environment.NewLine;
                            str = "TELEFONO: " + dtEncabezado.Rows[i]["Telefono"].ToString().Trim();
                            mmo.Text += str + Environment.NewLine;
                            str = "CELULAR: " + dtEncabezado.Rows[i]["Celular"].ToString().Trim();
                            mmo.Text += str + Environment.NewLine;
                            str = "DR: " + dtEncabezado.Rows[i]["Direccion"].ToString().Trim();
                            mmo.Text += str + Environment.NewLine;
                        }
                    }
                    // When DatosClienteEnComanda is "1", the separator is always added and the
                    // customer name only when a header row exists. On DOMI terminals both customer
                    // blocks can print.
                    if (drarolorLogin.DatosClienteEnComanda == "1")
                    {
                        mmo.Text += "----".PadRight(35, '-') + Environment.NewLine;
                        if (dtEncabezado.Rows.Count > 0)
                        {
                            str = "CLIENTE: " + dtEncabezado.Rows[0]["Cliente"].ToString().Trim();
                            mmo.Text += str + Environment.NewLine;
                        }
                    }
                    if (dtEncabezado.Rows.Count > 0)
                    {
                        if (drarolorLogin.Tipo_TPV == "DOMI")
                        {
                            mmo.Text += "----".PadRight(35, '-') + Environment.NewLine;
                            // The order type is centered between asterisks with the same 35-column
                            // formula, and appears only on DOMI terminals when a header row
                            // exists.
                            str = "********** " + dtEncabezado.Rows[0]["tipopedido"].ToString() + " **********";
                            mmo.Text += String.Format("{0,-35}", String.Format("{0," + ((35 + str.Length) / 2).ToString() + "}", str)) + Environment.NewLine;
                        }
                    }
                    mmo.Text += "====".PadRight(35, '=') + Environment.NewLine;
                    #endregion

                    #region datos productos
                    // Apostrophes are doubled to keep a seller name valid inside the filter
                    // literal. The isnull matters because a seller that matched no one groups
                    // under a null key; its representative row's DBNull prints as "", and the
                    // filter then selects the null and empty rows together.
                    dtDetalle2 = dt.Select(string.Format("isnull(vendedor,'')='{0}'", dtUltimaImpresion.Rows[j]["vendedor"].ToString().Replace("'", "''"))).CopyToDataTable();
                    // ComandaConValor "1" adds a VALOR column; any other value prints only
                    // quantity and description.
                    if (drarolorLogin.ComandaConValor == "1")
                    {
                        mmo.Text += "CANT. ".PadRight(6) + "DESCRIPCION".PadRight(26) + "VALOR" + Environment.NewLine;
                        mmo.Text += "-----".PadRight(39, '-') + Environment.NewLine;
                        for (int i = 0; i < dtDetalle2.Rows.Count; i++)
                        {
                            // Descriptions of 25 characters or fewer are padded to 26. Longer ones
                            // are cut to their first 25 characters and then padded, so a
                            // 33-character description prints 25 characters followed by one space.
                            // Quantity and value go through decimal.Parse under the current
                            // culture, and text that does not parse throws, which ends the whole
                            // reprint in the error dialog.
                            if (dtDetalle2.Rows[i]["Descripcion"].ToString().Length <= 25)
                            {
                                // The quantity and value are formatted as numbers with no
                                // decimals. Only the value carries the "$ " prefix.
                                mmo.Text += decimal.Parse(dtDetalle2.Rows[i]["Cantidad"].ToString()).ToString("n0").PadRight(6) + dtDetalle2.Rows[i]["Descripcion"].ToString().PadRight(26) + "$ " + decimal.Parse(dtDetalle2.Rows[i]["Valor"].ToString()).ToString("n0") + Environment.NewLine;
                            }
                            else
                            {
                                // Under a culture that groups thousands with commas, a Valor of
                                // 12500 prints here as "$ 12,500".
                                mmo.Text += decimal.Parse(dtDetalle2.Rows[i]["Cantidad"].ToString()).ToString("n0").PadRight(6) + dtDetalle2.Rows[i]["Descripcion"].ToString().Substring(0, 25).PadRight(26) + "$ " + decimal.Parse(dtDetalle2.Rows[i]["Valor"].ToString()).ToString("n0") + Environment.NewLine;
                            }
                            // Reset clears both rows and columns, so each fill starts from a blank
                            // table. One query runs per item line, and each characteristic prints
                            // on its own line under the item, prefixed with "*** ".
                            dtCaracteristica.Reset();
                            da.SelectCommand.CommandText = String.Format(@" select caracteristica from facturascaracteristicas where numero=@numero and idreferencia=@idreferencia and idregistro=@idregistro");
                            da.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                            da.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalle2.Rows[i]["IdReferencia"].ToString());
                            da.SelectCommand.Parameters.AddWithValue("idregistro", dtDetalle2.Rows[i]["idregistro"].ToString());
                            da.Fill(dtCaracteristica);
                            da.SelectCommand.Parameters.Clear();
                            for (int k = 0; k < dtCaracteristica.Rows.Count; k++)
                            {
                                // The "c" format has no effect on a string argument, so the
                                // quantity column is just a single space padded to six characters.
                                mmo.Text += string.Format("{0:c}", " ").PadRight(6) + ("*** " + dtCaracteristica.Rows[k]["caracteristica"].ToString()).PadRight(26) + Environment.NewLine;
                            }
                        }
                    }
                    else
                    {
                        // In this layout the quantity prints as its raw text, without number
                        // formatting, padded to six characters. The header pads the description to
                        // 28 characters while item rows pad it to 26.
                        mmo.Text += "CANT. ".PadRight(6) + "DESCRIPCION".PadRight(28) + Environment.NewLine;
                        mmo.Text += "-----".PadRight(35, '-') + Environment.NewLine;
                        for (int i = 0; i < dtDetalle2.Rows.Count; i++)
                        {
                            mmo.Text += string.Format("{0:c}", dtDetalle2.Rows[i]["Cantidad"].ToString()).PadRight(6) + dtDetalle2.Rows[i]["Descripcion"].ToString().PadRight(26) + Environment.NewLine;
                            // This is the same per-item characteristics lookup as in the valued
                            // layout.
                            dtCaracteristica.Reset();
                            da.SelectCommand.CommandText = String.Format(@" select caracteristica from facturascaracteristicas where numero=@numero and idreferencia=@idreferencia and idregistro=@idregistro");
                            da.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                            da.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalle2.Rows[i]["IdReferencia"].ToString());
                            da.SelectCommand.Parameters.AddWithValue("idregistro", dtDetalle2.Rows[i]["idregistro"].ToString());
                            da.Fill(dtCaracteristica);
                            da.SelectCommand.Parameters.Clear();
                            for (int k = 0; k < dtCaracteristica.Rows.Count; k++)
                            {
                                mmo.Text += string.Format("{0:c}", " ").PadRight(6) + ("*** " + dtCaracteristica.Rows[k]["caracteristica"].ToString()).PadRight(26) + Environment.NewLine;
                            }
                        }
                    }
                    #endregion datos productos

                    // Both branches append a closing rule to the text before printing.
                    switch (strMarcaimpresora.ToLower())
                    {
                        case "bixolon":
                            mmo.Text += "====".PadRight(35, '=') + Environment.NewLine;
                            // A failed connection skips this ticket without any message. The value
                            // returned by each PrintDeviceFont call is added to intPosy, so the
                            // main text is placed after the preceding "w" call.
                            if (BXLAPI.ConnectPrinter(strNombreImpresora))
                            {
                                int intPosx = 0; int intPosy = 0;
                                // If Start_Doc fails, the method returns at once and the remaining
                                // sellers' tickets are not printed; the finally block still runs.
                                if (BXLAPI.Start_Doc("Print Receipt"))
                                {
                                    BXLAPI.Start_Page();

                                    //aqui recupero la información de texto desde memoria
                                    intPosy += BXLAPI.PrintDeviceFont(intPosx, intPosy, "FontControl", 0, "w");
                                    intPosy += BXLAPI.PrintDeviceFont(intPosx, intPosy, "FontA11", 0, mmo.Text);
                                    BXLAPI.End_Page();

                                    BXLAPI.End_Doc();
                                    BXLAPI.DisconnectPrinter();
                                }
                                else return;
                            }
                            break;
                        default:
                            mmo.Text += "====".PadRight(35, '=') + Environment.NewLine;

                            // Eight trailing lines each hold character 29, the same character the
                            // cut code below names GS. More lines follow, their count taken from
                            // clsImpresoras.cantidadlineas.
                            mmo.Text += Convert.ToString((char)29) + Environment.NewLine;
                            mmo.Text += Convert.ToString((char)29) + Environment.NewLine;
                            mmo.Text += Convert.ToString((char)29) + Environment.NewLine;
                            mmo.Text += Convert.ToString((char)29) + Environment.NewLine;
                            mmo.Text += Convert.ToString((char)29) + Environment.NewLine;
                            mmo.Text += Convert.ToString((char)29) + Environment.NewLine;
                            mmo.Text += Convert.ToString((char)29) + Environment.NewLine;
                            mmo.Text += Convert.ToString((char)29) + Environment.NewLine;

                            int i1 = 1;
                            // For example, a count of 3 adds three lines of "  ", character 29, "
                            // ". A count of zero or less adds none.
                            int cantlineasepson = clsImpresoras.cantidadlineas(strNombreImpresora);
                            while (i1 <= cantlineasepson)
                            {
                                mmo.Text += "  " + Convert.ToString((char)29) + " " + Environment.NewLine;
                                i1++;
                            }

                            // TipoImpresion "2" prints through PCPrint with Consolas 9 and margins
                            // of 1; any other value sends the text as raw bytes.
                            if (drarolorLogin.TipoImpresion == "2")
                            {
                                pa.PrinterSettings.PrinterName = strNombreImpresora;
                                pa.PrinterFont = new System.Drawing.Font("Consolas", 9);
                                pa.TextToPrint = mmo.Text;
                                pa.OriginAtMargins = false;
                                pa.DefaultPageSettings.Margins.Left = 1;
                                pa.DefaultPageSettings.Margins.Right = 1;
                                pa.DefaultPageSettings.Margins.Top = 1;
                                pa.DefaultPageSettings.Margins.Bottom = 1;
                                pa.Print();
                            }
                            else
                            {
                                // The ticket text goes out as one raw job, and the reset-and-cut
                                // sequence follows as a separate second job.
                                RawPrinterHelper.SendStringToPrinter(strNombreImpresora, mmo.Text);

                                //este processo sirve para cortar la comanda, sin lo puesto arriba
                                String GS = Convert.ToString((char)29);
                                String ESC = Convert.ToString((char)27);
                                String comandoCortar = "";
                                comandoCortar = ESC + "@";
                                comandoCortar = comandoCortar + GS + "V" + Convert.ToChar(1);
                                RawPrinterHelper.SendStringToPrinter(strNombreImpresora, comandoCortar);
                            }
                            break;
                    }
                }

                mmo.Dispose();

                pa.Dispose();
            }
            catch (Exception Exp)
            {
                // As in the label method, the error is shown modally and not rethrown, and any
                // tickets already printed remain printed.
                SELRAZO.Formularios.frmErrores frmErrores = new SELRAZO.Formularios.frmErrores(Exp);
                frmErrores.BringToFront();
                frmErrores.ShowDialog();
                frmErrores.Dispose();
            }
            finally
            {
                // The finally block closes the connection if it is still open and disposes the
                // adapter and all tables, whether the method succeeded, failed or returned early.
                if (cn.State == ConnectionState.Open) cn.Close();
                da.Dispose();
                cn.Dispose();
                dt.Dispose();
                dtCaracteristica.Dispose();
                dtEncabezado.Dispose();
                dtDetalle2.Dispose();
                dtEmpresa.Dispose();
                dtUltimaImpresion.Dispose();
            }
        }
    }
}
