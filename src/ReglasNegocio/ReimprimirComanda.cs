/*
 * Reprints an order ticket (comanda) for one ticket number on the printer tied to a given key. The
 * constructor does all the work. cargardetalle loads the items routed to that printer, the item
 * count sets the paper height, and Print raises pd_PrintPage. pd_PrintPage queries the company,
 * the ticket header and each item's characteristics, then draws the whole ticket on one page. The
 * header, item and footer blocks change with the drarolorLogin settings Tipo_TPV,
 * DatosClienteEnComanda and ComandaConValor. Errors at any stage open a frmErrores dialog instead
 * of propagating.
 */
using DevExpress.XtraEditors;
using SELRAZO.Formularios;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;

namespace SELRAZO.ReglasNegocio
{
    class ReimprimirComanda
    {
        /// <summary>
        /// Graphics surface of the page being printed; it is captured in pd_PrintPage and disposed
        /// in the constructor's finally.
        /// </summary>
        Graphics g;
        /// <summary>
        /// Items to print; cargardetalle fills it before printing and pd_PrintPage reads it during
        /// layout.
        /// </summary>
        DataTable dtDetalle = new DataTable();
        string gnumero = "";
        /// <summary>
        /// Starts as the printer key passed in, which cargardetalle filters on. pd_PrintPage later
        /// replaces it with the resolved printer name for display.
        /// </summary>
        string gimpresora = "";
        PrintDocument pd = new PrintDocument();
        /// <summary>
        /// Base page height; cantidadregistros adds to it per item.
        /// </summary>
        int largopapel = 1400;
        /// <summary>
        /// Item count used for the page height; it stays 3 when no detail rows are found.
        /// </summary>
        int cantidadregistros = 3;

        public ReimprimirComanda(string pfactura, string pimpresora)
        {
            try
            {
                this.gnumero = pfactura;
                this.gimpresora = pimpresora;
                // Must run before the paper size is built, because it updates cantidadregistros
                // from the loaded rows.
                cargardetalle();

                #region Definicion papel
                PageSettings configuracionpagina = new PageSettings();
                // Units are hundredths of an inch: 260 wide, and 1400 plus 24 per item tall. For
                // example, 5 items give 1400 + 5*24 = 1520.
                configuracionpagina.PaperSize = new PaperSize("Custom", 260, largopapel + (cantidadregistros * 24));
                pd.DefaultPageSettings = configuracionpagina;
                pd.DefaultPageSettings.Margins.Left = 5;
                pd.DefaultPageSettings.Margins.Right = 0;
                pd.DefaultPageSettings.Margins.Bottom = 0;

                // When the key resolves to no name, PrinterSettings keeps its default printer.
                String nombreimpresora = clsImpresoras.NombreImpresoraAsociada(gimpresora);
                if (!string.IsNullOrEmpty(nombreimpresora))
                    pd.PrinterSettings.PrinterName = nombreimpresora;
                pd.PrintPage += new PrintPageEventHandler(this.pd_PrintPage);
                // Print runs synchronously and raises PrintPage, so all layout and its queries
                // happen inside this call, before finally runs.
                pd.Print();
                #endregion  Definicion papel

            }
            catch (Exception ex)
            {

                frmErrores Vistaerror = new frmErrores(ex);
                Vistaerror.BringToFront();
                Vistaerror.ShowDialog();
                Vistaerror.Dispose();
            }
            finally
            {
                // g is only set once PrintPage has run, hence the null check; dtDetalle is
                // released after printing because it is no longer read.
                if (g != null)
                    g.Dispose();
                dtDetalle.Dispose();
            }
        }

        /// <summary>
        /// Opens its own connection and loads the header data, then draws line by line. topMargin
        /// is advanced before each line, so each block's vertical position depends on every earlier
        /// block. HasMorePages is never set, so the whole ticket is drawn on a single page.
        /// </summary>
        void pd_PrintPage(object sender, PrintPageEventArgs e)
        {
            SqlConnection cn = new SqlConnection();
            SqlDataAdapter da = new SqlDataAdapter();
            DataTable dtencabezado = new DataTable();
            DataTable dtencabezado1 = new DataTable();
            DataTable dtCaracteristicas = new DataTable();
            DataTable dt = new DataTable();


            try
            {
                cn.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                cn.Open();
                #region  Encabezado
                da.SelectCommand = new SqlCommand();
                da.SelectCommand.Connection = cn;
                da.SelectCommand.CommandText = string.Format("SELECT   Nit, RazonSocial, NombreComercial, Direccion, Telefono, Celular, Logo, email, TipoEmpresa FROM  InformacionEmpresa");
                da.Fill(dtencabezado);
                // The same adapter and command are reused for every query, so parameters are
                // cleared after each Fill to avoid a duplicate @numero on the next query.
                da.SelectCommand.Parameters.Clear();

                // Ticket header: salesperson, client data, and the model of the vehicle whose
                // plate matches the ticket, which is printed as MESA. The inner joins return no
                // row if the salesperson or client is missing, and then the whole customer block
                // below is skipped.
                da.SelectCommand.CommandText = string.Format("select  v.Nombres,  f.IdCaja, f.placa, f.cantidadclientes, (SELECT TOP 1 vh.modelo from Vehiculos vh where f.placa=vh.placa) as  modelo, f.FechaCreacion,  f.IdUsuario, f.tipopedido, c.direccion, c.nombres as Cliente, c.telefono, c.celular\r\n                                                                            from Ticket1 f\r\n                                                                                INNER JOIN Vendedores v ON f.Vendedor=v.IdVendedor  \r\n                                                                                INNER JOIN Clientes c on f.nit=c.idcliente \r\n                                                                            where f.Numero=@numero");
                da.SelectCommand.Parameters.AddWithValue("numero", gnumero);
                da.Fill(dtencabezado1);
                da.SelectCommand.Parameters.Clear();

                da.SelectCommand.CommandText = string.Format("SELECT TOP 1 count(numero) as cantidadimpresion from facturasreimpresion where numero=@numero");
                da.SelectCommand.Parameters.AddWithValue("numero", gnumero);
                da.Fill(dt);
                da.SelectCommand.Parameters.Clear();

                // From here on gimpresora holds the resolved printer name, which is only used for
                // the IMPRESORA line.
                gimpresora = clsImpresoras.NombreImpresoraAsociada(gimpresora);
                #endregion

                g = e.Graphics;
                Font printFontBold = new Font("Arial", 9, FontStyle.Bold);
                Font printFont = new Font("Arial", 9, FontStyle.Regular);
                Font printFontcantadesc = new Font("Arial", 11, FontStyle.Bold);
                Color customColors = Color.FromArgb(255, Color.Black);
                SolidBrush fontBrush = new SolidBrush(customColors);
                // With the 260-wide page, centered text is anchored at x = 130.
                int pagecenter = pd.DefaultPageSettings.PaperSize.Width / 2;

                StringFormat format = new StringFormat();
                format.Alignment = StringAlignment.Center;                

                #region  Camposencabezado

                // Length of the dashed separator lines.
                Int32 k = 70;
                float topMargin = 0f;
                float leftmargin = 5;

                g.DrawString("==============COMANDA================", printFont, fontBrush, pagecenter, topMargin, format);

                // The company name and control number are drawn only when InformacionEmpresa
                // returns a row, and only its first row is used.
                if (dtencabezado.Rows.Count > 0)
                {
                    topMargin = topMargin + 30;
                    g.DrawString(dtencabezado.Rows[0]["NombreComercial"].ToString().Trim(), printFont, fontBrush, pagecenter, topMargin, format);

                    topMargin = topMargin + 20;
                    g.DrawString("CONTROL: " + gnumero, printFontcantadesc, fontBrush, pagecenter, topMargin, format);
                }

                if (dtencabezado1.Rows.Count > 0)
                {
                    topMargin = topMargin + 20;
                    // The date printed is the time of the reprint, not the ticket's FechaCreacion.
                    g.DrawString("FECHA: " + DateTime.Now.ToString(), printFont, fontBrush, leftmargin, topMargin);

                    topMargin = topMargin + 20;
                    g.DrawString("MESA: " + dtencabezado1.Rows[0]["modelo"].ToString().Trim(), printFontcantadesc, fontBrush, leftmargin, topMargin);

                    topMargin = topMargin + 20;
                    g.DrawString("COMENSALES: " + dtencabezado1.Rows[0]["cantidadclientes"].ToString(), printFont, fontBrush, leftmargin, topMargin);                    

                    topMargin = topMargin + 20;
                    g.DrawString("VENDEDOR: " + dtencabezado1.Rows[0]["Nombres"].ToString().Trim(), printFont, fontBrush, leftmargin, topMargin);

                    topMargin = topMargin + 20;
                    g.DrawString("IMPRESORA: " + gimpresora, printFont, fontBrush, leftmargin, topMargin);

                    // For DOMI the full client contact block is printed: name, phone, mobile and a
                    // possibly multi-line address.
                    if (drarolorLogin.Tipo_TPV == "DOMI")
                    {
                        topMargin = topMargin + 15;
                        g.DrawString("".PadRight(k, '-'), printFont, fontBrush, leftmargin, topMargin);

                        topMargin = topMargin + 15;
                        g.DrawString("CLIENTE: " + dtencabezado1.Rows[0]["Cliente"].ToString().Trim(), printFontBold, fontBrush, leftmargin, topMargin);

                        topMargin = topMargin + 15;
                        g.DrawString("TELEFONO: " + dtencabezado1.Rows[0]["Telefono"].ToString().Trim(), printFont, fontBrush, leftmargin, topMargin);

                        topMargin = topMargin + 15;
                        g.DrawString("CELULAR: " + dtencabezado1.Rows[0]["Celular"].ToString().Trim(), printFont, fontBrush, leftmargin, topMargin);

                        string[] delimitador = { "\r\n" };
                        // The address is split on CRLF. The first line gets the "DR: " prefix and
                        // later lines are indented by seven spaces, each 15 units lower.
                        string[] paragraphs2 = dtencabezado1.Rows[0]["Direccion"].ToString().Trim().Split(delimitador, StringSplitOptions.None);
                        for (int i = 0; i < paragraphs2.Length; i++)
                        {
                            if (i == 0)
                            {
                                topMargin = topMargin + 15;
                                g.DrawString("DR: " + paragraphs2[i].ToString(), printFont, fontBrush, leftmargin, topMargin);
                            }
                            else
                            {
                                topMargin = topMargin + 15;
                                g.DrawString("       " + paragraphs2[i].ToString(), printFont, fontBrush, leftmargin, topMargin);
                            }

                        }
                    }
                    else
                    {
                        // Outside DOMI, only the client name is shown, and only when
                        // DatosClienteEnComanda is "1".
                        if (drarolorLogin.DatosClienteEnComanda == "1")
                        {
                            topMargin = topMargin + 15;
                            g.DrawString("".PadRight(k, '-'), printFont, fontBrush, leftmargin, topMargin);

                            topMargin = topMargin + 15;
                            g.DrawString("CLIENTE: " + dtencabezado1.Rows[0]["Cliente"].ToString().Trim(), printFontBold, fontBrush, leftmargin, topMargin);

                        }
                    }
                    #region pedidotpvtipodomi
                    // In DOMI mode a banner with the order type follows the client block, in the
                    // larger bold font.
                    if (drarolorLogin.Tipo_TPV == "DOMI")
                    {
                        topMargin = topMargin + 15;
                        g.DrawString("".PadRight(k, '-'), printFont, fontBrush, leftmargin, topMargin);

                        topMargin = topMargin + 20;
                        g.DrawString("************* " + dtencabezado1.Rows[0]["tipopedido"].ToString() + " *************", printFontcantadesc, fontBrush, leftmargin, topMargin);

                    }
                    #endregion pedidotpvtipodomi
                }
                topMargin = topMargin + 20;
                // "====" padded to 39 characters gives a rule of 39 equals signs.
                g.DrawString("====".PadRight(39, '='), printFont, fontBrush, leftmargin, topMargin);

                #endregion  Camposencabezado

                #region  CamposDetalle
                // ComandaConValor "1" adds a value column. Columns are padded to 8 characters for
                // quantity and 26 for description, then the value.
                if (drarolorLogin.ComandaConValor == "1")
                {
                    topMargin = topMargin + 15;
                    g.DrawString("CANT. ".PadRight(8) + "DESCRIPCION".PadRight(26) + "VALOR", printFont, fontBrush, (float)leftmargin, topMargin);

                    topMargin = topMargin + 15;
                    g.DrawString("".PadRight(k, '-'), printFont, fontBrush, leftmargin, topMargin);

                    for (int i = 0; i < dtDetalle.Rows.Count; i++)
                    {
                        // Descriptions over 25 characters are cut to their first 25 so the value
                        // column stays aligned; for example, a 30-character name keeps 25
                        // characters padded to 26.
                        if (dtDetalle.Rows[i]["Descripcion"].ToString().Length <= 25)
                        {
                            topMargin = topMargin + 15;
                            // The quantity is parsed as decimal and cast to int, so any fraction
                            // is dropped: 2.5 prints as 2.
                            string cant = ((int)decimal.Parse(dtDetalle.Rows[i]["Cantidad"].ToString())).ToString();
                            // N0 formats the value with no decimals and the current culture's
                            // group separators.
                            g.DrawString((cant.ToString()).PadRight(8) + dtDetalle.Rows[i]["Descripcion"].ToString().PadRight(26) + "$ " + decimal.Parse(dtDetalle.Rows[i]["Valor"].ToString()).ToString("N0"), printFont, fontBrush, (float)leftmargin, topMargin);
                        }
                        else
                        {
                            topMargin = topMargin + 15;
                            string cant = ((int)decimal.Parse(dtDetalle.Rows[i]["Cantidad"].ToString())).ToString();
                            g.DrawString((cant.ToString()).PadRight(8) + dtDetalle.Rows[i]["Descripcion"].ToString().Substring(0, 25).PadRight(26) + "$ " + decimal.Parse(dtDetalle.Rows[i]["Valor"].ToString()).ToString("N0"), printFont, fontBrush, (float)leftmargin, topMargin);
                        }

                        // Reset clears both rows and columns, so each item's Fill starts from an
                        // empty table instead of piling up the previous item's characteristics.
                        dtCaracteristicas.Reset();
                        // One query per item, keyed on ticket number, IdReferencia and idregistro,
                        // so each item lists only its own characteristics.
                        da.SelectCommand.CommandText = string.Format(" select caracteristica from facturascaracteristicas where numero=@numero and idreferencia=@idreferencia and idregistro=@idregistro");
                        da.SelectCommand.Parameters.AddWithValue("numero", gnumero);
                        da.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalle.Rows[i]["IdReferencia"].ToString());
                        da.SelectCommand.Parameters.AddWithValue("idregistro", dtDetalle.Rows[i]["idregistro"].ToString());
                        da.Fill(dtCaracteristicas);
                        da.SelectCommand.Parameters.Clear();

                        for (int j = 0; j < dtCaracteristicas.Rows.Count; j++)
                        {
                            // Blank characteristics are skipped and take no vertical space.
                            if (!string.IsNullOrEmpty(dtCaracteristicas.Rows[j]["caracteristica"].ToString().Trim()))
                            {
                                topMargin = topMargin + 15;
                                // A string ignores the "c" format, so this yields a single space
                                // padded to 8. That indents the "*** " line under the description
                                // column.
                                g.DrawString(String.Format("{0:c}", " ").PadRight(8) + ("*** " + dtCaracteristicas.Rows[j]["caracteristica"].ToString()).PadRight(26), printFontBold, fontBrush, (float)leftmargin, topMargin);
                            }
                        }

                    }
                }
                else
                {
                    // Without values, the description is not truncated, so long names may run past
                    // the page width.
                    topMargin = topMargin + 15;
                    g.DrawString("CANT. ".PadRight(8) + "DESCRIPCION".PadRight(28), printFont, fontBrush, (float)leftmargin, topMargin);

                    topMargin = topMargin + 15;
                    g.DrawString("".PadRight(k, '-'), printFont, fontBrush, leftmargin, topMargin);

                    for (int i = 0; i < dtDetalle.Rows.Count; i++)
                    {
                        topMargin = topMargin + 15;

                        string cant = ((int)decimal.Parse(dtDetalle.Rows[i]["Cantidad"].ToString())).ToString();
                        g.DrawString((cant.ToString()).PadRight(8) + dtDetalle.Rows[i]["Descripcion"].ToString().PadRight(26), printFont, fontBrush, (float)leftmargin, topMargin);

                        dtCaracteristicas.Reset();
                        da.SelectCommand.CommandText = string.Format(" select caracteristica from facturascaracteristicas where numero=@numero and idreferencia=@idreferencia and idregistro=@idregistro");
                        da.SelectCommand.Parameters.AddWithValue("numero", gnumero);
                        da.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalle.Rows[i]["IdReferencia"].ToString());
                        da.SelectCommand.Parameters.AddWithValue("idregistro", dtDetalle.Rows[i]["idregistro"].ToString());
                        da.Fill(dtCaracteristicas);
                        da.SelectCommand.Parameters.Clear();

                        for (int j = 0; j < dtCaracteristicas.Rows.Count; j++)
                        {
                            if (!string.IsNullOrEmpty(dtCaracteristicas.Rows[j]["caracteristica"].ToString().Trim()))
                            {
                                topMargin = topMargin + 15;
                                g.DrawString(String.Format("{0:c}", " ").PadRight(8) + ("*** " + dtCaracteristicas.Rows[j]["caracteristica"].ToString()).PadRight(26), printFontBold, fontBrush, (float)leftmargin, topMargin);
                            }
                        }

                    }
                }
                #endregion  CamposDetalle

                #region CamposSalida
                // The larger 40-unit gap separates the last item or characteristic from the
                // closing rule.
                topMargin = topMargin + 40;
                g.DrawString("====".PadRight(39, '='), printFont, fontBrush, leftmargin, topMargin);
                topMargin = topMargin + 20;
                g.DrawString(Convert.ToString(Convert.ToChar(29)), printFont, fontBrush, leftmargin, topMargin);
                topMargin = topMargin + 20;
                g.DrawString(Convert.ToString(Convert.ToChar(29)), printFont, fontBrush, leftmargin, topMargin);

                #region Codigodebarras
                // Only DOMI tickets get a Code128 barcode of the ticket number, 200 by 60 pixels,
                // drawn at x = 30 below the footer.
                if (drarolorLogin.Tipo_TPV == "DOMI")
                {
                    topMargin = topMargin + 30;
                    Image barcode = BarcodeLib.Barcode.DoEncode(BarcodeLib.TYPE.CODE128, gnumero, true, Color.Black, Color.White, 200, 60);
                    g.DrawImage(barcode, 30, topMargin);
                }
                #endregion Codigodebarras                
                #endregion CamposSalida

            }
            catch (Exception ex)
            {
                // A failure in any query or draw shows the error dialog modally inside the print
                // callback; lines already drawn stay on the page.
                frmErrores Vistaerror = new frmErrores(ex);
                Vistaerror.BringToFront();
                Vistaerror.ShowDialog();
                Vistaerror.Dispose();
            }
            finally
            {
                // Cleanup runs on both paths; the connection is closed here rather than after each
                // query because every query shares it.
                da.Dispose();
                cn.Close();
                cn.Dispose();
                dt.Dispose();
                dtencabezado.Dispose();
                dtencabezado1.Dispose();
                dtCaracteristicas.Dispose();
            }
        }

        /// <summary>
        /// Loads the items for this ticket that are flagged for printing and routed to the printer
        /// key, then updates cantidadregistros for the page height.
        /// </summary>
        private void cargardetalle()
        {           
            SqlConnection cn = new SqlConnection();
            SqlDataAdapter da = new SqlDataAdapter();
            try
            {
                cn.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                cn.Open();

                da.SelectCommand = new SqlCommand();
                da.SelectCommand.Connection = cn;

                // DISTINCT drops duplicate rows from the join. Ordering by id and then idregistro
                // sets the printed item order. Valor comes from Ticket2, matched on number, id and
                // reference.
                da.SelectCommand.CommandText = @"  
            SELECT DISTINCT 
                ffi.idreferencia as IdReferencia, 
                ffi.descripcion as Descripcion, 
                ffi.cantidad as Cantidad, 
                f2.Valor, 
                ffi.idregistro, 
                ffi.tipo,
                ffi.id
            FROM facturasreferenciasimprimir ffi   
            INNER JOIN Ticket2 f2 ON ffi.numero = f2.numero 
                                AND ffi.id = f2.id 
                                AND ffi.idreferencia = f2.idreferencia                                                                                                                                                                 
            WHERE ffi.Numero = @numero 
            AND f2.imprimir = @imprimir  
            AND ffi.nombreimpresora = @nombreimpresora 
            ORDER BY ffi.id, ffi.idregistro";

                da.SelectCommand.Parameters.AddWithValue("numero", gnumero);
                da.SelectCommand.Parameters.AddWithValue("nombreimpresora", gimpresora);
                // Only lines whose Ticket2.imprimir is true are included.
                da.SelectCommand.Parameters.AddWithValue("imprimir", true);

                da.Fill(dtDetalle);
                da.SelectCommand.Parameters.Clear();

                // An empty result leaves the default of 3, so the page height never falls below
                // 1400 + 72.
                if (dtDetalle.Rows.Count > 0)
                    cantidadregistros = dtDetalle.Rows.Count;

            }
            catch (Exception ex)
            {
                frmErrores Vistaerror = new frmErrores(ex);
                Vistaerror.BringToFront();
                Vistaerror.ShowDialog();
                Vistaerror.Dispose();

            }
            finally
            {
                da.Dispose();
                cn.Close();
                cn.Dispose();
            }
        }
    }
}
