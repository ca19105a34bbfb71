/*
 * Prints kitchen order slips ("comandas") for one ticket number on one named printer, reading
 * company data, the ticket header and that printer's unsent detail lines from SQL Server.
 * ImprimirComandas builds a 35-column text slip for each distinct seller among the detail lines
 * and sends it through BXLAPI, PCPrint or a raw string, depending on the printer's brand and
 * drarolorLogin.TipoImpresion. ImprimirComandasEtiq instead prints one label per idregistro and
 * gets its text from GenerarContenidoTirilla, which lays out 32-column lines with LimpiarTexto,
 * CentrarTexto and DividirTexto. Each method opens one connection and reuses one SqlDataAdapter
 * command for every query, so parameters must be cleared between queries. Exceptions are shown in
 * frmErrores rather than thrown to the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using PC;
using RawPrint;
using SELRAZO.Formularios;

namespace SELRAZO.ReglasNegocio
{
    public partial class General
    {
        /// <summary>
        /// Detail rows are grouped by their vendedor column and one slip is printed per group, so
        /// in PELQ mode a single call can print several slips; in any other mode the column is
        /// always the empty string and at most one slip is printed.
        /// </summary>
        public static void ImprimirComandas(string strNumero, string strNombreImpresora)
        {
            // All disposable objects are created before the try so the finally block can dispose
            // them whichever step fails.
            SqlConnection sqlCon = new SqlConnection();
            SqlDataAdapter sqladapt = new SqlDataAdapter();
            DataTable dtDetalle = new DataTable();
            DataTable dtModelo = new DataTable();
            DataTable dtIdCaja = new DataTable();
            DataTable dtEmpresa = new DataTable();
            PCPrint myPCPint = new PCPrint();
            DataTable dtDetalle2 = new DataTable();
            DataTable vendedores = new DataTable();

            try
            {
                // A missing "globalConexion" entry makes this line throw, which lands in the catch
                // and shows the error form.
                sqlCon.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                sqlCon.Open();

                sqladapt.SelectCommand = new SqlCommand();
                sqladapt.SelectCommand.Connection = sqlCon;

                sqladapt.SelectCommand.CommandText = string.Format(@"SELECT   Nit, RazonSocial, NombreComercial, Direccion, Telefono, Celular, Logo, email, TipoEmpresa FROM  InformacionEmpresa");

                sqladapt.Fill(dtEmpresa);
                // The adapter's single SelectCommand is reused for every query below. Clearing
                // parameters after each Fill is required: adding @numero again to a command that
                // still holds it would duplicate the parameter name and make the next Fill fail.
                sqladapt.SelectCommand.Parameters.Clear();

                // The header comes from Ticket1 with INNER JOINs to Vendedores and Clientes, so if
                // either match is missing, dtIdCaja is empty and the slip omits the date, table,
                // seller and client lines. "modelo" is the first Vehiculos.modelo for the ticket's
                // placa and is printed as the table (MESA).
                sqladapt.SelectCommand.CommandText = string.Format(@"select  v.Nombres,  f.IdCaja, f.placa,(select TOP 1 vh.modelo from Vehiculos vh where f.placa=vh.placa) as  modelo, f.FechaCreacion,  f.IdUsuario, f.tipopedido, c.direccion, c.nombres as Cliente, c.telefono, c.celular
                                                                        from Ticket1 f
                                                                            INNER JOIN Vendedores v ON f.Vendedor=v.IdVendedor
                                                                            INNER JOIN Clientes c on f.nit=c.idcliente
                                                                        where f.Numero=@numero");
                sqladapt.SelectCommand.Parameters.AddWithValue("numero", strNumero);

                sqladapt.Fill(dtIdCaja);
                sqladapt.SelectCommand.Parameters.Clear();

                // Only PELQ fills vendedor per line from Ticket2.idvendedor, and a line whose
                // seller is not found gets NULL there. Both queries keep only lines whose
                // Ticket2.comandaenviada is null or 0 and whose nombreimpresora matches
                // case-insensitively, ordered by id and then idregistro.
                if (drarolorLogin.Tipo_TPV == "PELQ")
                {
                    sqladapt.SelectCommand.CommandText = string.Format(@"  select ffi.idreferencia as IdReferencia, ffi.descripcion as Descripcion, ffi.cantidad as Cantidad, f2.Valor, ffi.idregistro, ffi.tipo, (select TOP 1 nombres from vendedores v where f2.idvendedor=v.idvendedor) as vendedor
                                                                        from facturasreferenciasimprimir ffi   
                                                                        inner join Ticket2 f2 on ffi.numero=f2.numero and ffi.id=f2.id and ffi.idreferencia=f2.idreferencia                                                                                                                                                                 
                                                                        where  ffi.Numero=@numero and ISNULL(f2.comandaenviada,0)=0  and UPPER(ffi.nombreimpresora)=UPPER(@nombreimpresora)
                                                                        order by ffi.id, ffi.idregistro");
                    sqladapt.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                    sqladapt.SelectCommand.Parameters.AddWithValue("nombreimpresora", strNombreImpresora);

                    sqladapt.Fill(dtDetalle);
                    sqladapt.SelectCommand.Parameters.Clear();
                }
                else //para los demas tipo tpv en el values no se usa el vendedor
                {
                    sqladapt.SelectCommand.CommandText = string.Format(@"  select ffi.idreferencia as IdReferencia, ffi.descripcion as Descripcion, ffi.cantidad as Cantidad, f2.Valor, ffi.idregistro, ffi.tipo, '' as vendedor
                                                                        from facturasreferenciasimprimir ffi   
                                                                        inner join Ticket2 f2 on ffi.numero=f2.numero and ffi.id=f2.id and ffi.idreferencia=f2.idreferencia                                                                                                                                                                 
                                                                        where  ffi.Numero=@numero and ISNULL(f2.comandaenviada,0)=0  and UPPER(ffi.nombreimpresora)=UPPER(@nombreimpresora)
                                                                        order by ffi.id, ffi.idregistro");
                    sqladapt.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                    sqladapt.SelectCommand.Parameters.AddWithValue("nombreimpresora", strNombreImpresora);

                    sqladapt.Fill(dtDetalle);
                    sqladapt.SelectCommand.Parameters.Clear();
                }


                DevExpress.XtraEditors.MemoEdit t = new DevExpress.XtraEditors.MemoEdit();
                t.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                // The printer name is remapped only after the detail queries, so the SQL filter
                // uses the name as passed in, while printing and the brand lookup use the
                // associated name.
                strNombreImpresora = clsImpresoras.NombreImpresoraAsociada(strNombreImpresora.Trim());
                string marca = clsImpresoras.MarcaImpresora(strNombreImpresora.Trim());

                string texto = "";
                // Keeps the first row of each distinct vendedor value, in the order each value
                // first appears in dtDetalle. If dtDetalle has no rows, CopyToDataTable throws
                // InvalidOperationException and the catch shows the error form, so nothing is
                // printed.
                vendedores = dtDetalle.AsEnumerable()
                    .GroupBy(r => r.Field<string>("vendedor"))
                    .Select(g => g.First()).CopyToDataTable();

                for (int j = 0; j < vendedores.Rows.Count; j++)
                {
                    t.Text = "";
                    texto = "";
                    texto = "==============COMANDA================";
                    // Centers text in 35 columns by right-aligning it in (35 + length) / 2 and
                    // then left-aligning the result in 35. For an 11-character name, (35 + 11) / 2
                    // = 23, which gives 12 leading spaces, the name and 12 trailing spaces; text
                    // of 35 or more characters passes through unchanged.
                    t.Text += string.Format("{0,-35}", string.Format("{0," + ((35 + texto.Length) / 2).ToString() + "}", texto)) + Environment.NewLine;

                    // Each InformacionEmpresa row adds its trade name and a CONTROL line with the
                    // ticket number, so these two lines repeat once per company row.
                    for (int i = 0; i < dtEmpresa.Rows.Count; i++)
                    {
                        texto = dtEmpresa.Rows[i]["NombreComercial"].ToString().Trim();
                        t.Text += string.Format("{0,-35}", string.Format("{0," + ((35 + texto.Length) / 2).ToString() + "}", texto)) + Environment.NewLine;

                        texto = "CONTROL: " + strNumero;
                        t.Text += string.Format("{0,-35}", string.Format("{0," + ((35 + texto.Length) / 2).ToString() + "}", texto)) + Environment.NewLine;
                    }

                    if (dtIdCaja.Rows.Count > 0)
                    {
                        // The printed date is the current local time when printing, not the
                        // ticket's FechaCreacion.
                        texto = "FECHA: " + DateTime.Now.ToString();
                        t.Text += texto + Environment.NewLine;

                        texto = "MESA: " + dtIdCaja.Rows[0]["modelo"].ToString().Trim();
                        t.Text += texto + Environment.NewLine;

                        // A blank vendedor falls back to the ticket header's seller name. This
                        // covers the non-PELQ constant and also a NULL, which ToString turns into
                        // "".
                        texto = "VENDEDOR: " + (vendedores.Rows[j]["vendedor"].ToString() == "" ? dtIdCaja.Rows[0]["Nombres"].ToString().Trim() : vendedores.Rows[j]["vendedor"].ToString());
                        t.Text += texto + Environment.NewLine;
                    }

                    // For DOMI, every header row adds a client, phone, mobile and address block;
                    // if DatosClienteEnComanda is also "1", the client name is printed a second
                    // time below.
                    if (drarolorLogin.Tipo_TPV == "DOMI")
                    {
                        t.Text += "----".PadRight(35, '-') + Environment.NewLine;
                        for (int i = 0; i < dtIdCaja.Rows.Count; i++)
                        {
                            texto = "CLIENTE: " + dtIdCaja.Rows[i]["Cliente"].ToString().Trim();
                            t.Text += texto + Environment.NewLine;

                            texto = "TELEFONO: " + dtIdCaja.Rows[i]["Telefono"].ToString().Trim();
                            t.Text += texto + Environment.NewLine;

                            texto = "CELULAR: " + dtIdCaja.Rows[i]["Celular"].ToString().Trim();
                            t.Text += texto + Environment.NewLine;

                            texto = "DR: " + dtIdCaja.Rows[i]["Direccion"].ToString().Trim();
                            t.Text += texto + Environment.NewLine;
                        }
                    }
                    if (drarolorLogin.DatosClienteEnComanda == "1")
                    {
                        t.Text += "----".PadRight(35, '-') + Environment.NewLine;
                        if (dtIdCaja.Rows.Count > 0)
                        {
                            texto = "CLIENTE: " + dtIdCaja.Rows[0]["Cliente"].ToString().Trim();
                            t.Text += texto + Environment.NewLine;
                        }
                    }

                    if (dtIdCaja.Rows.Count > 0)
                    {
                        if (drarolorLogin.Tipo_TPV == "DOMI")
                        {
                            t.Text += "----".PadRight(35, '-') + Environment.NewLine;
                            // DOMI also prints tipopedido from the first header row, framed by
                            // asterisks and centered in the same way as the title.
                            texto = "********** " + dtIdCaja.Rows[0]["tipopedido"].ToString() + " **********";
                            t.Text += string.Format("{0,-35}", string.Format("{0," + ((35 + texto.Length) / 2).ToString() + "}", texto)) + Environment.NewLine;
                        }
                    }

                    t.Text += "====".PadRight(35, '=') + Environment.NewLine;


                    // Selects this seller's lines with a DataTable expression. Single quotes in
                    // the name are doubled so they do not end the string literal, and isnull lets
                    // NULL match the empty name used for a blank seller.
                    dtDetalle2 = dtDetalle.Select(string.Format("isnull(vendedor,'')='{0}'", vendedores.Rows[j]["vendedor"].ToString().Replace("'", "''"))).CopyToDataTable();

                    // With ComandaConValor "1", the layout is quantity in 6 columns, description
                    // in 26 and the value from column 32. Otherwise there is no value column and
                    // the quantity is printed as stored.
                    if (drarolorLogin.ComandaConValor == "1")
                    {
                        t.Text += "CANT. ".PadRight(6) + "DESCRIPCION".PadRight(26) + "VALOR" + Environment.NewLine;
                        // The rule here is 39 dashes, against 35 in the layout without values.
                        t.Text += "-----".PadRight(39, '-') + Environment.NewLine;
                        for (int i = 0; i < dtDetalle2.Rows.Count; i++)
                        {
                            if (dtDetalle2.Rows[i]["Descripcion"].ToString().Length > 25)
                            {
                                // Descriptions over 25 chars are cut to 25 so the value column
                                // stays aligned at column 32. The "n0" format depends on the
                                // current culture's group separator.
                                t.Text += decimal.Parse(dtDetalle2.Rows[i]["Cantidad"].ToString()).ToString("0.##").PadRight(6) + dtDetalle2.Rows[i]["Descripcion"].ToString().Substring(0, 25).PadRight(26) + "$ " + decimal.Parse(dtDetalle2.Rows[i]["Valor"].ToString()).ToString("n0") + Environment.NewLine;
                            }
                            else
                            {
                                // Quantity is parsed as decimal and shown with at most two
                                // decimals ("0.##"), so 2.50 becomes "2.5" and 3.00 becomes "3". A
                                // non-numeric Cantidad or Valor makes decimal.Parse throw, and the
                                // catch then ends printing of this slip and any later one.
                                t.Text += decimal.Parse(dtDetalle2.Rows[i]["Cantidad"].ToString()).ToString("0.##").PadRight(6) + dtDetalle2.Rows[i]["Descripcion"].ToString().PadRight(26) + "$ " + decimal.Parse(dtDetalle2.Rows[i]["Valor"].ToString()).ToString("n0") + Environment.NewLine;
                            }


                            // Reset drops both rows and columns, so each Fill rebuilds dtModelo
                            // from the characteristics query. Each characteristic prints as its
                            // own line, indented 6 spaces and prefixed with "*** ".
                            dtModelo.Reset();
                            sqladapt.SelectCommand.CommandText = string.Format(@" select caracteristica from facturascaracteristicas where numero=@numero and idreferencia=@idreferencia and idregistro=@idregistro");
                            sqladapt.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                            sqladapt.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalle2.Rows[i]["IdReferencia"].ToString());
                            sqladapt.SelectCommand.Parameters.AddWithValue("idregistro", dtDetalle2.Rows[i]["idregistro"].ToString());

                            sqladapt.Fill(dtModelo);
                            sqladapt.SelectCommand.Parameters.Clear();
                            for (int x = 0; x < dtModelo.Rows.Count; x++)
                            {
                                // Formatting a string with "{0:c}" ignores the specifier and
                                // yields the string itself, so this produces one space padded to
                                // 6.
                                t.Text += string.Format("{0:c}", " ").PadRight(6) + ("*** " + dtModelo.Rows[x]["caracteristica"].ToString()).PadRight(26) + Environment.NewLine;
                            }
                        }
                    }
                    else
                    {
                        t.Text += "CANT. ".PadRight(6) + "DESCRIPCION".PadRight(28) + Environment.NewLine;
                        t.Text += "-----".PadRight(35, '-') + Environment.NewLine;
                          for (int i = 0; i < dtDetalle2.Rows.Count; i++)
                        {
                            // Here "{0:c}" leaves Cantidad's text as it is, without the "0.##"
                            // trimming of the valued layout. A quantity longer than 6 or a
                            // description longer than 26 characters is not cut and makes the line
                            // wider.
                            t.Text += string.Format("{0:c}", dtDetalle2.Rows[i]["Cantidad"].ToString()).PadRight(6) + dtDetalle2.Rows[i]["Descripcion"].ToString().PadRight(26) + Environment.NewLine;


                            // Same per-line characteristics lookup as in the valued layout, with
                            // the same parameter reuse and clearing.
                            dtModelo.Reset();
                            sqladapt.SelectCommand.CommandText = string.Format(@" select caracteristica from facturascaracteristicas where numero=@numero and idreferencia=@idreferencia and idregistro=@idregistro");
                            sqladapt.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                            sqladapt.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalle2.Rows[i]["IdReferencia"].ToString());
                            sqladapt.SelectCommand.Parameters.AddWithValue("idregistro", dtDetalle2.Rows[i]["idregistro"].ToString());

                            sqladapt.Fill(dtModelo);
                            sqladapt.SelectCommand.Parameters.Clear();
                            for (int x = 0; x < dtModelo.Rows.Count; x++)
                            {
                                t.Text += string.Format("{0:c}", " ").PadRight(6) + ("*** " + dtModelo.Rows[x]["caracteristica"].ToString()).PadRight(26) + Environment.NewLine;
                            }


                        }
                    }
                    
                    // marca comes from clsImpresoras for the remapped name and is compared
                    // lowercased, so any casing of "bixolon" takes the same branch.
                    switch (marca.ToLower())
                    {
                        case "bixolon":

                            t.Text += "====".PadRight(35, '=') + Environment.NewLine;

                            // If the printer cannot be connected, this slip is skipped without an
                            // error and the loop goes on to the next seller.
                            if (BXLAPI.ConnectPrinter(strNombreImpresora) == true)
                            {
                                int x = 0;
                                int y = 0;
                                int resultado = 0;



                                // A failed Start_Doc returns from the whole method, so no later
                                // seller's slip is printed; the finally block still closes the
                                // connection.
                                if (BXLAPI.Start_Doc("Print Receipt") == false) return;


                                BXLAPI.Start_Page();
                                resultado = BXLAPI.PrintDeviceFont(x, y, "FontControl", 0, ("w"));
                                // The height returned by the first PrintDeviceFont moves y down,
                                // so the slip text starts below it.
                                y = y + resultado;
                                resultado = BXLAPI.PrintDeviceFont(x, y, "FontA11", 0, (t.Text));

                                BXLAPI.End_Page();
                                BXLAPI.End_Doc();
                                BXLAPI.DisconnectPrinter();
                            }
                            break;
                        default:

                            t.Text += "====".PadRight(35, '=') + Environment.NewLine;
                            // Eight fixed lines holding the GS character (29) follow the slip,
                            // then cantidadlineas more indented ones for this printer. For
                            // example, a value of 3 gives 11 such lines; a value of 0 or less adds
                            // only the eight fixed ones.
                            t.Text += Convert.ToChar(29) + Environment.NewLine;
                            t.Text += Convert.ToChar(29) + Environment.NewLine;
                            t.Text += Convert.ToChar(29) + Environment.NewLine;
                            t.Text += Convert.ToChar(29) + Environment.NewLine;
                            t.Text += Convert.ToChar(29) + Environment.NewLine;
                            t.Text += Convert.ToChar(29) + Environment.NewLine;
                            t.Text += Convert.ToChar(29) + Environment.NewLine;
                            t.Text += Convert.ToChar(29) + Environment.NewLine;

                            int contenido = clsImpresoras.cantidadlineas(strNombreImpresora);
                            for (int i = 1; i <= contenido; i++)
                            {
                                t.Text += "  " + Convert.ToChar(29) + " " + Environment.NewLine;
                            }


                            // TipoImpresion "2" prints through PCPrint in Consolas, a monospaced
                            // font, which keeps the space-padded columns lined up. Any other value
                            // sends the text as a raw string.
                            if (drarolorLogin.TipoImpresion == "2")
                            {

                                myPCPint.PrinterSettings.PrinterName = strNombreImpresora;
                                myPCPint.PrinterFont = new System.Drawing.Font("Consolas", 9F);
                                myPCPint.TextToPrint = t.Text;
                                myPCPint.OriginAtMargins = false;
                                myPCPint.DefaultPageSettings.Margins.Left = 1;
                                myPCPint.DefaultPageSettings.Margins.Right = 1;
                                myPCPint.DefaultPageSettings.Margins.Top = 1;
                                myPCPint.DefaultPageSettings.Margins.Bottom = 1;
                                myPCPint.Print();

                            }
                            else
                            {

                                // The slip text and the sequence in comandoCortar, built from ESC
                                // and GS, are sent to the printer as two separate raw jobs.
                                RawPrint.RawPrinterHelper.SendStringToPrinter(strNombreImpresora, t.Text);

                                String GS = Convert.ToChar(29).ToString();
                                String ESC = Convert.ToChar(27).ToString();
                                String comandoCortar = "";
                                comandoCortar = ESC + '@';
                                comandoCortar = comandoCortar + GS + 'V' + '\x1';
                                RawPrint.RawPrinterHelper.SendStringToPrinter(strNombreImpresora, comandoCortar);

                            }
                            break;
                    }
                }
                t.Dispose();
                myPCPint.Dispose();
            }
            catch (Exception ex)
            {
                // Any exception from the queries, parsing or printing is shown modally in
                // frmErrores and not rethrown, so callers cannot tell whether printing succeeded.
                SELRAZO.Formularios.frmErrores frmErr = new Formularios.frmErrores(ex);
                frmErr.BringToFront();
                frmErr.ShowDialog();
                frmErr.Dispose();
            }
            finally
            {
                if (sqlCon.State == ConnectionState.Open) sqlCon.Close();
                sqladapt.Dispose();
                sqlCon.Dispose();
                dtDetalle.Dispose();
                dtModelo.Dispose();
                dtIdCaja.Dispose();
                dtEmpresa.Dispose();
                vendedores.Dispose();
                dtDetalle2.Dispose();
            }
        }

        /// <summary>
        /// Prints one label per distinct idregistro among the ticket's unsent lines for this
        /// printer. It uses the same queries as ImprimirComandas, but placa, seller and client keys
        /// are compared uppercased and the seller column is always empty. Each label is built by
        /// GenerarContenidoTirilla, sent according to the printer's brand, and followed by a
        /// one-second pause.
        /// </summary>
        public static void ImprimirComandasEtiq(string strNumero, string strNombreImpresora)
        {
            SqlConnection sqlCon = new SqlConnection();
            SqlDataAdapter sqladapt = new SqlDataAdapter();
            DataTable dtDetalle = new DataTable();
            DataTable dtIdCaja = new DataTable();
            DataTable dtEmpresa = new DataTable();
            DataTable dtTextoImpresion = new DataTable();
            PCPrint myPCPint = new PCPrint();

            DataTable tiquetes = new DataTable();
            DataTable dtDetalle2 = new DataTable();

            try
            {
                sqlCon.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                sqlCon.Open();

                sqladapt.SelectCommand = new SqlCommand();
                sqladapt.SelectCommand.Connection = sqlCon;

                sqladapt.SelectCommand.CommandText = string.Format(@"SELECT Nit, RazonSocial, NombreComercial, Direccion, Telefono, Celular, Logo, email, TipoEmpresa FROM InformacionEmpresa");
                sqladapt.Fill(dtEmpresa);
                sqladapt.SelectCommand.Parameters.Clear();

                sqladapt.SelectCommand.CommandText = string.Format(@"select v.Nombres, f.IdCaja, f.placa,
                                                                    (select TOP 1 vh.modelo 
                                                                     from Vehiculos vh 
                                                                     where UPPER(f.placa)=UPPER(vh.placa)) as modelo,
                                                                    f.FechaCreacion, f.IdUsuario, f.tipopedido,
                                                                    c.direccion, c.nombres as Cliente, c.telefono, c.celular
                                                                from Ticket1 f
                                                                INNER JOIN Vendedores v ON UPPER(f.Vendedor)=UPPER(v.IdVendedor)
                                                                INNER JOIN Clientes c on UPPER(f.nit)=UPPER(c.idcliente)
                                                                where f.Numero=@numero");
                sqladapt.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                sqladapt.Fill(dtIdCaja);
                sqladapt.SelectCommand.Parameters.Clear();

                sqladapt.SelectCommand.CommandText = string.Format(@"select ffi.idreferencia as IdReferencia,
                                                                    ffi.descripcion as Descripcion,
                                                                    ffi.cantidad as Cantidad,
                                                                    f2.Valor,
                                                                    ffi.idregistro,
                                                                    ffi.tipo,
                                                                    '' as vendedor
                                                                from facturasreferenciasimprimir ffi
                                                                inner join Ticket2 f2 
                                                                    on ffi.numero=f2.numero 
                                                                    and ffi.id=f2.id 
                                                                    and ffi.idreferencia=f2.idreferencia
                                                                where ffi.Numero=@numero 
                                                                    and ISNULL(f2.comandaenviada,0)=0 
                                                                    and UPPER(ffi.nombreimpresora)=UPPER(@nombreimpresora)
                                                                order by ffi.id, ffi.idregistro");
                sqladapt.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                sqladapt.SelectCommand.Parameters.AddWithValue("nombreimpresora", strNombreImpresora);
                sqladapt.Fill(dtDetalle);
                sqladapt.SelectCommand.Parameters.Clear();

                strNombreImpresora = clsImpresoras.NombreImpresoraAsociada(strNombreImpresora.Trim());
                string marca = clsImpresoras.MarcaImpresora(strNombreImpresora.Trim());

                // Keeps one row per idregistro value, in order of first appearance. An empty
                // dtDetalle makes CopyToDataTable throw, and the error form is shown instead of
                // any label.
                tiquetes = dtDetalle.AsEnumerable()
                    .GroupBy(r => r.Field<string>("idregistro"))
                    .Select(g => g.First()).CopyToDataTable();

                // The same value is used three ways: as a two-digit hex byte in the Bixolon
                // command, as the top margin and starting y in the graphics path, and as a raw
                // character in the raw path.
                byte desplazamientoVertical = 30;

                for (int j = 0; j < tiquetes.Rows.Count; j++)
                {
                    // Takes all lines sharing this idregistro, with quotes doubled as in
                    // ImprimirComandas.
                    dtDetalle2 = dtDetalle.Select(string.Format("isnull(idregistro,'')='{0}'", tiquetes.Rows[j]["idregistro"].ToString().Replace("'", "''"))).CopyToDataTable();
                    // dtTextoImpresion serves as a scratch table for characteristics, and sqladapt
                    // still holds the open connection, so the characteristics are queried inside
                    // GenerarContenidoTirilla.
                    string contenidoTirilla = GenerarContenidoTirilla(dtEmpresa, dtIdCaja, dtDetalle2, dtTextoImpresion, tiquetes.Rows[j], strNumero, sqladapt);

                    switch (marca.ToLower())
                    {
                        case "bixolon":
                            // Each label opens and closes its own BXLAPI connection. A failed
                            // Start_Doc returns from the whole method and skips the remaining
                            // labels.
                            if (BXLAPI.ConnectPrinter(strNombreImpresora))
                            {
                                if (!BXLAPI.Start_Doc("Print Receipt"))
                                    return;

                                BXLAPI.PrintDeviceFont(0, 0, "1B40", 0, ""); // Inicializa
                                BXLAPI.PrintDeviceFont(0, 0, "1D5603", 0, ""); // Corta papel
                                BXLAPI.PrintDeviceFont(0, 0, "1B0C", 0, "");
                                // With desplazamientoVertical at 30, the X2 format gives "1E", so
                                // the string sent is "1B4C001E".
                                BXLAPI.PrintDeviceFont(0, 0, $"1B4C00{desplazamientoVertical:X2}", 0, ""); // Desplaza en papel
                                BXLAPI.Start_Page();
                                // The whole label is printed in one PrintDeviceFont call at
                                // position 0,0.
                                BXLAPI.PrintDeviceFont(0, 0, "FontA11", 0, contenidoTirilla);
                                BXLAPI.End_Page();
                                BXLAPI.PrintDeviceFont(0, 0, "1B0C", 0, "");
                                BXLAPI.End_Doc();
                                BXLAPI.DisconnectPrinter();
                            }
                            break;
                        default:
                            if (drarolorLogin.TipoImpresion == "2")
                            {
                                // A new PrintDocument is created for each label, and the using
                                // block disposes it after Print returns.
                                using (System.Drawing.Printing.PrintDocument myPrintDoc = new System.Drawing.Printing.PrintDocument())
                                {
                                    myPrintDoc.PrinterSettings.PrinterName = strNombreImpresora;
                                    // PaperSize and Margins are in hundredths of an inch, so the
                                    // page is 1.97 by 2.56 inches with a 0.30-inch top margin.
                                    myPrintDoc.DefaultPageSettings.PaperSize = new System.Drawing.Printing.PaperSize("Custom", 197, 256);
                                    myPrintDoc.DefaultPageSettings.Margins = new System.Drawing.Printing.Margins(0, 0, desplazamientoVertical, 0);

                                    myPrintDoc.PrintPage += (sender, e) =>
                                    {
                                        using (System.Drawing.Font font = new System.Drawing.Font("Arial", 8, System.Drawing.FontStyle.Bold))
                                        {
                                            // Lines come from splitting on '\n'. They are drawn
                                            // from y = desplazamientoVertical, each one font line
                                            // height below the last.
                                            float yPosition = desplazamientoVertical;
                                            foreach (string linea in contenidoTirilla.Split('\n'))
                                            {
                                                e.Graphics.DrawString(linea, font, System.Drawing.Brushes.Black, 0, yPosition);
                                                yPosition += font.GetHeight();
                                            }
                                        }
                                        // Setting HasMorePages to false makes each label a single
                                        // page; lines drawn past the page bottom do not continue
                                        // on another page.
                                        e.HasMorePages = false;
                                    };
                                    myPrintDoc.Print();
                                }
                            }
                            else
                            {
                                // The raw job places the label between a prefix and a suffix of
                                // control sequences and sends all of it as one string, unlike
                                // ImprimirComandas, which sends the text and the cut separately.
                                string comandos = "\x1b" + "@";  // INIT
                                comandos += "\x1d" + "V" + "\x03"; // CUT
                                comandos += "\x1b" + "\x0c";
                                // The character after the MOVER sequence is (char)30, the value of
                                // desplazamientoVertical.
                                comandos += $"\x1b" + "L" + "\x00" + (char)desplazamientoVertical; // MOVER
                                comandos += "\x1b" + "!" + "\x01"; // FONT

                                string finalizacion = "\x1b" + "!" + "\x00"; // FONT normal
                                finalizacion += "\x1b" + "\x0c";
                                finalizacion += "\x1d" + "V" + "\x42" + "\x00";

                                RawPrint.RawPrinterHelper.SendStringToPrinter(strNombreImpresora, comandos + contenidoTirilla + finalizacion);
                            }
                            break;
                    }

                    // Waits one second after each label, blocking the calling thread, before
                    // building the next label.
                    System.Threading.Thread.Sleep(1000);
                }
            }
            catch (Exception ex)
            {
                SELRAZO.Formularios.frmErrores frmErr = new Formularios.frmErrores(ex);
                frmErr.BringToFront();
                frmErr.ShowDialog();
                frmErr.Dispose();
            }
            finally
            {
                if (sqlCon.State == ConnectionState.Open) sqlCon.Close();
                sqladapt.Dispose();
                sqlCon.Dispose();
                dtDetalle.Dispose();
                dtTextoImpresion.Dispose();
                dtIdCaja.Dispose();
                dtEmpresa.Dispose();
                tiquetes.Dispose();
                myPCPint.Dispose();
                dtDetalle2.Dispose();
            }
        }

        /// <summary>
        /// Builds one 32-column label: a centered COMANDA title and CONTROL line, a header, and
        /// each detail line word-wrapped with its characteristics beneath. It ends with a rule of
        /// '=' and then blank lines until there are at least 20 lines. lineasEnTirilla counts every
        /// AppendLine; for example, one short description with no characteristics gives 5 + 1 + 1 =
        /// 7 lines, so 13 blank lines are added.
        /// </summary>
        private static string GenerarContenidoTirilla(
            DataTable dtEmpresa,
            DataTable dtEncabezado,
            DataTable dtDetalle,
            DataTable dtcaracteristicas,
            DataRow rowVendedor,
            string strNumero,
            SqlDataAdapter sqladapt)
        {
            System.Text.StringBuilder tirilla = new System.Text.StringBuilder();
            int lineasEnTirilla = 0;

            // The title starts with the characters "\x1b!\x10". The CONTROL line starts with
            // "\x1b!\x00", the same sequence that the raw path labels as normal font.
            tirilla.AppendLine("\x1b" + "!" + "\x10" + CentrarTexto("COMANDA"));
            lineasEnTirilla++;
            tirilla.AppendLine("\x1b" + "!" + "\x00" + CentrarTexto("CONTROL: " + LimpiarTexto(strNumero)));
            lineasEnTirilla++;

            tirilla.AppendLine(new string('-', 32));
            lineasEnTirilla++;
            tirilla.AppendLine("CANT DESCRIPCION");
            lineasEnTirilla++;
            tirilla.AppendLine(new string('-', 32));
            lineasEnTirilla++;

            foreach (DataRow fila in dtDetalle.Rows)
            {
                // Quantity is trimmed with "0.##" and right-aligned in 4 columns, so 1.50 becomes
                // " 1.5".
                string cantidad = decimal.Parse(fila["Cantidad"].ToString()).ToString("0.##").PadLeft(4);
                string descripcion = LimpiarTexto(fila["Descripcion"].ToString());
                // Descriptions wrap at 28 characters. The first piece follows the quantity and a
                // space (4 + 1 + 28 = 33 columns once padded), and later pieces are indented 4
                // spaces to sit under it. An empty description gives no pieces, so that line
                // prints neither quantity nor text.
                List<string> lineasDescripcion = DividirTexto(descripcion, 28);

                for (int i = 0; i < lineasDescripcion.Count; i++)
                {
                    if (i == 0)
                    {
                        tirilla.AppendLine($"{cantidad} {lineasDescripcion[i].PadRight(28)}");
                    }
                    else
                    {
                        tirilla.AppendLine($"    {lineasDescripcion[i].PadRight(28)}");
                    }
                    lineasEnTirilla++;
                }

                // Características
                dtcaracteristicas.Clear();
                // Clear keeps the columns from the first Fill and drops the old rows. Parameters
                // are cleared before adding because the adapter arrives with whatever the caller
                // left on it. Here the raw column values are passed rather than their strings.
                sqladapt.SelectCommand.CommandText = "select caracteristica from facturascaracteristicas where numero=@numero and idreferencia=@idreferencia and idregistro=@idregistro";
                sqladapt.SelectCommand.Parameters.Clear();
                sqladapt.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                sqladapt.SelectCommand.Parameters.AddWithValue("idreferencia", fila["IdReferencia"]);
                sqladapt.SelectCommand.Parameters.AddWithValue("idregistro", fila["idregistro"]);
                sqladapt.Fill(dtcaracteristicas);

                foreach (DataRow caracteristica in dtcaracteristicas.Rows)
                {
                    string textoCaracteristica = LimpiarTexto(caracteristica["caracteristica"].ToString());
                    // Characteristics wrap at 24 characters so that "    *** " (8 characters) plus
                    // a piece fits in 32 columns.
                    List<string> lineasCaracteristica = DividirTexto(textoCaracteristica, 24);
                    foreach (var lineaCaracteristica in lineasCaracteristica)
                    {
                        tirilla.AppendLine($"    *** {lineaCaracteristica}".PadRight(32));
                        lineasEnTirilla++;
                    }
                }
            }

            tirilla.AppendLine(new string('=', 32));
            lineasEnTirilla++;

            // Short labels are padded with blank lines to 20 lines; labels already at 20 or more
            // get no padding and are not cut.
            while (lineasEnTirilla < 20)
            {
                tirilla.AppendLine("");
                lineasEnTirilla++;
            }

            return tirilla.ToString();
        }

        private static string LimpiarTexto(string texto)
        {
            // Returns "" for null or empty input. Otherwise it keeps only characters 32 to 126
            // plus code points 241 and 209, dropping tabs, line breaks and other non-ASCII
            // letters; for example, "Café\n" becomes "Caf".
            if (string.IsNullOrEmpty(texto)) return string.Empty;

            System.Text.StringBuilder textoSaneado = new System.Text.StringBuilder();
            foreach (char c in texto)
            {
                if ((c >= 32 && c <= 126) || c == 241 || c == 209)
                {
                    textoSaneado.Append(c);
                }
            }
            return textoSaneado.ToString();
        }

        private static string CentrarTexto(string texto)
        {
            // Pads to 32 columns, putting the odd extra space on the right: "COMANDA" (7
            // characters) leaves 25, giving 12 spaces before and 13 after. Text of 32 or more
            // characters is returned unchanged, and a null argument throws.
            int espacios = Math.Max(0, 32 - texto.Length);
            return new string(' ', espacios / 2) + texto + new string(' ', espacios - (espacios / 2));
        }

        private static List<string> DividirTexto(string texto, int longitud)
        {
            List<string> lineas = new List<string>();
            // Breaks at the last space within the first longitud characters, or cuts at longitud
            // when there is no space; the rest is trimmed, so the break space is dropped. With
            // longitud 10, "ABC DEFGHIJ KL" gives "ABC" and "DEFGHIJ KL", and "ABCDEFGHIJKLM"
            // gives "ABCDEFGHIJ" and "KLM".
            while (texto.Length > longitud)
            {
                int posicion = texto.Substring(0, longitud).LastIndexOf(' ');
                if (posicion == -1) posicion = longitud;
                lineas.Add(texto.Substring(0, posicion));
                texto = texto.Substring(posicion).Trim();
            }
            // When nothing is left, nothing is added, so an empty input returns an empty list; a
            // null input throws at the first Length check.
            if (texto.Length > 0) lineas.Add(texto);
            return lineas;
        }
    }
}
