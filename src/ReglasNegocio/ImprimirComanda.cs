/*
 * Prints an order ticket headed "COMANDA" for one ticket number and one printer name. Only the
 * ticket's lines routed to that printer and not yet marked as sent are shown. The constructor
 * first loads those lines into dtDetalle through cargardetalle, sizes a custom paper from their
 * count, resolves the physical printer through clsImpresoras and calls Print, which raises
 * pd_PrintPage. The page handler opens its own connection to read company, header and per-line
 * characteristic data, then draws top to bottom while advancing one y coordinate, branching on
 * settings read from drarolorLogin. Exceptions are shown in frmErrores and swallowed, so printing
 * is still attempted after a failed load.
 */
using SELRAZO.ReglasNegocio;
using System.Data;
using System.Configuration;
using BarcodeLib;
using System.Data.SqlClient;
using System;
using System.Linq;
using System.Drawing.Printing;
using System.Drawing;
using SELRAZO.Formularios;

namespace SELRAZO.ReglasNegocio
{
    /// <summary>
    /// Used only through its constructor: creating an instance loads the data and prints at once,
    /// and the constructor is its only non-private member.
    /// </summary>
    class ImprimirComanda
    {
        #region Variables y Propiedades
        /// <summary>
        /// Set to the page's Graphics inside pd_PrintPage and disposed in the constructor's finally
        /// block; it stays null if printing never reaches the handler.
        /// </summary>
        Graphics g;
        string gnumero = "";
        /// <summary>
        /// Holds the caller's printer name until pd_PrintPage replaces it with the associated name
        /// for display, so cargardetalle must read it before printing starts.
        /// </summary>
        string gimpresora = "";
        PrintDocument pd = new PrintDocument();
        /// <summary>
        /// Base page height; together with cantidadregistros it gives the custom paper height set
        /// in the constructor.
        /// </summary>
        int largopapel = 1400;
        /// <summary>
        /// Defaults to 3 and is replaced by the detail row count only when cargardetalle finds at
        /// least one row, so an empty or failed load still sizes the page for three rows.
        /// </summary>
        int cantidadregistros = 3;

        /// <summary>
        /// Detail lines to print, filled once by cargardetalle, read by pd_PrintPage and disposed
        /// only after Print has returned.
        /// </summary>
        System.Data.DataTable dtDetalle = new System.Data.DataTable();
        #endregion

        public ImprimirComanda(string pfactura, string pimpresora)
        {
            try
            {
                gnumero = pfactura;
                gimpresora = pimpresora;
                // Must run before the paper size is built, because it sets cantidadregistros, and
                // before printing, because it queries by the caller's printer name.
                cargardetalle();

                System.Drawing.Printing.PageSettings recibo = new System.Drawing.Printing.PageSettings();
                // PaperSize takes hundredths of an inch: width 260 and height 1400 plus 24 per
                // detail row, so 10 rows give 1400 + 240 = 1640 and an empty load keeps the
                // default 3 rows for 1472.
                recibo.PaperSize = new PaperSize("Custom", 260, largopapel + (cantidadregistros * 24));
                pd.DefaultPageSettings = recibo;
                pd.DefaultPageSettings.Margins.Left = 5;
                pd.DefaultPageSettings.Margins.Right = 0;
                pd.DefaultPageSettings.Margins.Bottom = 0;
                string impresoraAsociada = SELRAZO.ReglasNegocio.clsImpresoras.NombreImpresoraAsociada(gimpresora);

                // Without an associated name the document keeps the default printer of
                // PrinterSettings.
                if(!String.IsNullOrEmpty(impresoraAsociada))
                    pd.PrinterSettings.PrinterName = impresoraAsociada;

                // The handler never sets HasMorePages, so the whole order is drawn on a single
                // page however many lines it has.
                pd.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(pd_PrintPage);
                pd.Print();
            }
            catch (Exception ex)
            {
                SELRAZO.Formularios.frmErrores frm = new Formularios.frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog();
                frm.Dispose();
            }
            finally
            {
                if (g != null)
                    g.Dispose();
                // Disposed here because Print has already returned, and pd_PrintPage has finished
                // reading the table.
                dtDetalle.Dispose();
            }
        }
        /// <summary>
        /// Draws the whole ticket on one page. One adapter is reused for every query, and its
        /// parameters are cleared after each fill so the same names can be added again. The header
        /// query uses INNER JOINs to Vendedores and Clientes, so a ticket without a matching seller
        /// or client yields no header rows and its header block is skipped.
        /// </summary>
        private void pd_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            SqlConnection conn = new SqlConnection();
            SqlDataAdapter df = new SqlDataAdapter();
            DataTable dtRestaurante = new DataTable();
            DataTable dtCabecera = new DataTable();
            DataTable dtCaracteristicas = new DataTable();
            DataTable dtImpresiones = new DataTable();
            try
            {
                conn.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                conn.Open();
                df.SelectCommand = new SqlCommand();
                df.SelectCommand.Connection = conn;

                df.SelectCommand.CommandText = String.Format(@"SELECT   Nit, RazonSocial, NombreComercial, Direccion, Telefono, Celular, Logo, email, TipoEmpresa FROM  InformacionEmpresa");
                df.Fill(dtRestaurante);
                df.SelectCommand.Parameters.Clear();

                // The TOP 1 subquery picks one vehicle model for the plate, printed below as MESA;
                // with no matching vehicle it is DBNull, which prints as an empty string.
                df.SelectCommand.CommandText = String.Format(@"select  v.Nombres,  f.IdCaja, f.placa, f.cantidadclientes, (SELECT TOP 1 vh.modelo from Vehiculos vh where f.placa=vh.placa) as  modelo, f.FechaCreacion,  f.IdUsuario, f.tipopedido, c.direccion, c.nombres as Cliente, c.telefono, c.celular
                                                                            from Ticket1 f
                                                                                INNER JOIN Vendedores v ON f.Vendedor=v.IdVendedor  
                                                                                INNER JOIN Clientes c on f.nit=c.idcliente 
                                                                            where f.Numero=@numero");
                df.SelectCommand.Parameters.AddWithValue("numero", gnumero);
                df.Fill(dtCabecera);
                df.SelectCommand.Parameters.Clear();

                df.SelectCommand.CommandText = String.Format(@"SELECT TOP 1 count(numero) as cantidadimpresion from facturasreimpresion where numero=@numero");
                df.SelectCommand.Parameters.AddWithValue("numero", gnumero);
                df.Fill(dtImpresiones);
                df.SelectCommand.Parameters.Clear();

                //Se obtiene el nombre a mostrar de la impresora asociada
                gimpresora = SELRAZO.ReglasNegocio.clsImpresoras.NombreImpresoraAsociada(gimpresora);

                g = e.Graphics;
                System.Drawing.Font prefuente = new Font("Arial", 9, FontStyle.Bold);
                System.Drawing.Font fuente = new Font("Arial", 9, FontStyle.Regular);
                System.Drawing.Font bigfuente = new Font("Arial", 11, FontStyle.Bold);
                System.Drawing.Color mycol = Color.FromArgb(255, Color.Black);
                System.Drawing.SolidBrush fontBrush = new SolidBrush(mycol);

                // Horizontal anchor for centered text: half of the 260 paper width, so 130.
                int center = pd.DefaultPageSettings.PaperSize.Width / 2;
                StringFormat drawFormatCenter = new StringFormat();
                drawFormatCenter.Alignment = StringAlignment.Center;
                // Length that short dash strings are padded to when drawing separator rules.
                int cantidadguiones = 70;
                // y is the running vertical position; leftmargin is the fixed left margin for left-aligned
                // lines.
                float y = 0F, leftmargin = 5F;

                // The first line is drawn at y = 0; every later line first advances y by a fixed
                // step.
                g.DrawString("==============COMANDA================", fuente, fontBrush, center, y, drawFormatCenter);

                // The company name and ticket number appear only if InformacionEmpresa returns a
                // row, and only its first row is used.
                if (dtRestaurante.Rows.Count > 0)
                {
                    y += 30F;
                    g.DrawString(dtRestaurante.Rows[0]["NombreComercial"].ToString().Trim(), fuente, fontBrush, center, y, drawFormatCenter);
                    y += 20F;
                    g.DrawString("CONTROL: " + gnumero, bigfuente, fontBrush, center, y, drawFormatCenter);
                }

                if (dtCabecera.Rows.Count > 0)
                {
                    y += 20F;
                    // Shows the moment of printing, not the ticket's FechaCreacion, which is
                    // queried but not drawn.
                    g.DrawString("FECHA: " + DateTime.Now.ToString(), fuente, fontBrush, leftmargin, y);
                    y += 20F;
                    g.DrawString("MESA: " + dtCabecera.Rows[0]["modelo"].ToString().Trim(), bigfuente, fontBrush, leftmargin, y);
                    y += 20F;
                    g.DrawString("COMENSALES: " + dtCabecera.Rows[0]["cantidadclientes"].ToString(), fuente, fontBrush, leftmargin, y);
                    y += 20F;
                    g.DrawString("VENDEDOR: " + dtCabecera.Rows[0]["Nombres"].ToString().Trim(), fuente, fontBrush, leftmargin, y);
                    y += 20F;
                    g.DrawString("IMPRESORA: " + gimpresora, fuente, fontBrush, leftmargin, y);

                    // DOMI mode prints the client's name, phones and address; other modes print
                    // only the name, and only when DatosClienteEnComanda is "1".
                    if (drarolorLogin.Tipo_TPV=="DOMI")
                    {
                        y += 15F;
                        g.DrawString("--".PadRight(cantidadguiones, '-'), fuente, fontBrush, leftmargin, y);
                        y += 15F;
                        g.DrawString("CLIENTE: " + dtCabecera.Rows[0]["Cliente"].ToString().Trim(), prefuente, fontBrush, leftmargin, y);
                        y += 15F;
                        g.DrawString("TELEFONO: " + dtCabecera.Rows[0]["Telefono"].ToString().Trim(), fuente, fontBrush, leftmargin, y);
                        y += 15F;
                        g.DrawString("CELULAR: " + dtCabecera.Rows[0]["Celular"].ToString().Trim(), fuente, fontBrush, leftmargin, y);

                        // The address is split on CRLF only: the first part gets "DR: " and later
                        // parts a seven-space indent. An empty address still prints one "DR: "
                        // line, because Split returns one empty element.
                        string[] lineas = dtCabecera.Rows[0]["Direccion"].ToString().Trim().Split(new string[] { "\r\n" }, StringSplitOptions.None);

                        for (int a = 0; a < lineas.Length; a++)
                        {
                            if (a == 0)
                            {
                                y += 15F;
                                g.DrawString("DR: " + lineas[a].ToString(), fuente, fontBrush, leftmargin, y);
                            }

                            else
                            {
                                y += 15F;
                                g.DrawString("       " + lineas[a].ToString(), fuente, fontBrush, leftmargin, y);
                            }
                        }                       
                    }
                    else
                    {
                        if(drarolorLogin.DatosClienteEnComanda=="1")
                        {
                            y += 15F;
                            g.DrawString("--".PadRight(cantidadguiones, '-'), fuente, fontBrush, leftmargin, y);
                            y += 15F;
                            g.DrawString("CLIENTE: " + dtCabecera.Rows[0]["Cliente"].ToString().Trim(), prefuente, fontBrush, leftmargin, y);
                        }
                    }

                    // A second DOMI check closes the client block with a rule and a banner showing
                    // tipopedido.
                    if (drarolorLogin.Tipo_TPV == "DOMI")
                    {
                        y += 15F;
                        g.DrawString("-----".PadRight(cantidadguiones, '-'), fuente, fontBrush, leftmargin, y);
                        y += 20F;
                        g.DrawString("************* " + dtCabecera.Rows[0]["tipopedido"].ToString() + " *************", bigfuente, fontBrush, leftmargin, y);
                    }                               
                }

                y += 20F;
                g.DrawString("====".PadRight(39, '='), fuente, fontBrush, leftmargin, y);

                // ComandaConValor "1" selects a layout with a price column; any other value prints
                // only quantity and description.
                if (drarolorLogin.ComandaConValor == "1")
                {
                    y += 15F;
                    g.DrawString("CANT. ".PadRight(8) + "DESCRIPCION".PadRight(26) + "VALOR", fuente, fontBrush, leftmargin, y);
                    y += 15F;
                    g.DrawString("-----".PadRight(cantidadguiones, '-'), fuente, fontBrush, leftmargin, y);
                    for (int a = 0; a < dtDetalle.Rows.Count; a++)
                    {
                        // Descriptions of up to 25 characters print whole and longer ones are cut
                        // to their first 25, so a 30-character name keeps characters 1 to 25 plus
                        // one pad space before the price.
                        if (dtDetalle.Rows[a]["Descripcion"].ToString().Length <= 25)
                        {
                            y += 15F;
                            // The quantity is parsed as a decimal and cast to int, which drops the
                            // fraction: 2.5 prints as 2.
                            string cantidad = ((int)decimal.Parse(dtDetalle.Rows[a]["Cantidad"].ToString())).ToString();
                            // The value uses the N0 format: no decimals, with group separators
                            // from the current culture.
                            g.DrawString(cantidad.PadRight(8) + dtDetalle.Rows[a]["Descripcion"].ToString().PadRight(26) + "$ " + decimal.Parse(dtDetalle.Rows[a]["Valor"].ToString()).ToString("N0"), fuente, fontBrush, leftmargin, y);
                        }
                        else
                        {
                            y += 15F;
                            string cantidad = ((int)decimal.Parse(dtDetalle.Rows[a]["Cantidad"].ToString())).ToString();
                            g.DrawString(cantidad.PadRight(8) + dtDetalle.Rows[a]["Descripcion"].ToString().Substring(0, 25).PadRight(26) + "$ " + decimal.Parse(dtDetalle.Rows[a]["Valor"].ToString()).ToString("N0"), fuente, fontBrush, leftmargin, y);
                        }
                        //-----------------------------------------------------------
                        //Obtenemos las caracteristicas de los insumos
                        //-----------------------------------------------------------
                        dtCaracteristicas.Reset();

                        // One characteristic query runs per detail line, matched on ticket number,
                        // reference and registro id; the Reset before it empties the table so
                        // characteristics don't pile up from earlier lines.
                        df.SelectCommand.CommandText = String.Format(@" select caracteristica from facturascaracteristicas where numero=@numero and idreferencia=@idreferencia and idregistro=@idregistro");
                        df.SelectCommand.Parameters.AddWithValue("numero", this.gnumero);
                        df.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalle.Rows[a]["IdReferencia"].ToString());
                        df.SelectCommand.Parameters.AddWithValue("idregistro", dtDetalle.Rows[a]["idregistro"].ToString());
                        
                        df.Fill(dtCaracteristicas);
                        df.SelectCommand.Parameters.Clear();

                        for (int b = 0; b < dtCaracteristicas.Rows.Count; b++)
                        {
                            // Characteristics that are empty or only whitespace are skipped.
                            if (!String.IsNullOrEmpty(dtCaracteristicas.Rows[b]["caracteristica"].ToString().Trim()))
                            {
                                y += 15F;
                                // Formatting a string with {0:c} ignores the specifier and gives
                                // one space, which PadRight(8) widens to eight spaces so the note
                                // lines up under the description column.
                                g.DrawString(String.Format("{0:c}", " ").PadRight(8) + ("*** " + dtCaracteristicas.Rows[b]["caracteristica"].ToString()).PadRight(26), prefuente, fontBrush, leftmargin, y);
                            }
                        }
                    }
                }
                else
                {
                    y += 15F;
                    g.DrawString("CANT. ".PadRight(8) + "DESCRIPCION".PadRight(28), fuente, fontBrush, leftmargin, y);
                    y += 15F;
                    g.DrawString("-----".PadRight(cantidadguiones, '-'), fuente, fontBrush, leftmargin, y);
                    for (int a = 0; a < dtDetalle.Rows.Count; a++)
                    {
                        y += 15F;
                        string cantidad = ((int)decimal.Parse(dtDetalle.Rows[a]["Cantidad"].ToString())).ToString();
                        // Unlike the priced layout, the description is not cut to 25 characters
                        // here.
                        g.DrawString(cantidad.PadRight(8) + dtDetalle.Rows[a]["Descripcion"].ToString().PadRight(26), fuente, fontBrush, leftmargin, y);
                        //-----------------------------------------------------------
                        //Obtenemos las caracteristicas de los insumos
                        //-----------------------------------------------------------
                        dtCaracteristicas.Reset();

                        // Same characteristic lookup as in the priced branch, run once per detail
                        // line.
                        df.SelectCommand.CommandText = String.Format(@" select caracteristica from facturascaracteristicas where numero=@numero and idreferencia=@idreferencia and idregistro=@idregistro");
                        df.SelectCommand.Parameters.AddWithValue("numero", this.gnumero);
                        df.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalle.Rows[a]["IdReferencia"].ToString());
                        df.SelectCommand.Parameters.AddWithValue("idregistro", dtDetalle.Rows[a]["idregistro"].ToString());

                        df.Fill(dtCaracteristicas);
                        df.SelectCommand.Parameters.Clear();

                        for (int b = 0; b < dtCaracteristicas.Rows.Count; b++)
                        {
                            if (!String.IsNullOrEmpty(dtCaracteristicas.Rows[b]["caracteristica"].ToString().Trim()))
                            {
                                y += 15F;
                                g.DrawString(String.Format("{0:c}", " ").PadRight(8) + ("*** " + dtCaracteristicas.Rows[b]["caracteristica"].ToString()).PadRight(26), prefuente, fontBrush, leftmargin, y);
                            }
                        }
                    }
                }

                // A 40-unit gap separates the last line or characteristic from the closing rule.
                y += 40F;
                g.DrawString("====".PadRight(39, '='), fuente, fontBrush, leftmargin, y);

                y += 20F;
                g.DrawString(Convert.ToString((char)29), fuente, fontBrush, leftmargin, y);
                y += 20F;
                g.DrawString(Convert.ToString((char)29), fuente, fontBrush, leftmargin, y);

                // DOMI tickets end with a CODE128 barcode of the ticket number, 200 by 60, drawn
                // at x = 30 below the last text line.
                if (drarolorLogin.Tipo_TPV == "DOMI")
                {
                    y += 30F;
                    System.Drawing.Image barcode = Barcode.DoEncode(TYPE.CODE128, gnumero, true,
                    Color.Black, Color.White, 200, 60);
                    g.DrawImage(barcode, 30F, y);
                }
            }
            catch (Exception ex)
            {
                // Errors are reported and swallowed; whatever was drawn before the failure is
                // still sent to the printer.
                SELRAZO.Formularios.frmErrores frm = new Formularios.frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog();
                frm.Dispose();
            }
            finally
            {
                // The connection and the per-page tables are released here, whether drawing
                // succeeded or not.
                df.Dispose();
                conn.Close();
                conn.Dispose();
                dtImpresiones.Dispose();
                dtRestaurante.Dispose();
                dtCabecera.Dispose();
                dtCaracteristicas.Dispose();
            }
        }
        /// <summary>
        /// Fills dtDetalle with the ticket's lines for the caller's printer name whose Ticket2 row
        /// has comandaenviada null or 0, ordered by id and then idregistro, with DISTINCT removing
        /// repeated rows from the join.
        /// </summary>
        private void cargardetalle()
        {
            SqlConnection conn = new SqlConnection();
            SqlDataAdapter ds = new SqlDataAdapter();
            try
            {
                conn.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                conn.Open();

                ds.SelectCommand = new SqlCommand();
                ds.SelectCommand.Connection = conn;
                ds.SelectCommand.CommandText = String.Format(@"  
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
            AND ISNULL(f2.comandaenviada,0) = 0  
            AND ffi.nombreimpresora = @nombreimpresora 
            ORDER BY ffi.id, ffi.idregistro");

                ds.SelectCommand.Parameters.AddWithValue("numero", this.gnumero);
                ds.SelectCommand.Parameters.AddWithValue("nombreimpresora", this.gimpresora);
                ds.Fill(dtDetalle);
                ds.SelectCommand.Parameters.Clear();

                // Only a non-empty result changes the row count used for the page height.
                if (dtDetalle.Rows.Count > 0)
                    cantidadregistros = dtDetalle.Rows.Count;
            }
            catch (Exception ex)
            {
                // A failed load is reported but not rethrown, so the constructor goes on to print
                // with whatever dtDetalle holds.
                SELRAZO.Formularios.frmErrores frm = new Formularios.frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog();
                frm.Dispose();
            }
            finally
            {
                ds.Dispose();
                conn.Close();
                conn.Dispose();
            }
        }
    }
}
