/*
 * Builds the plain-text ticket for an order item that was voided, then sends it to a printer.
 * EncabezadoImprimirComandas and DetalleImprimirProductoEliminado each open their own connection
 * from the "globalConexion" connection string, read the ticket number's rows, and lay the text out
 * in a 35-column layout. ImprimirProductoEliminado takes a header string and a detail string,
 * joins them, and picks the output path from the printer's brand and the login settings. All three
 * methods read settings from drarolorLogin. Any exception is shown in a modal frmErrores dialog;
 * the text builders then return an empty string.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using RawPrint;
using SELRAZO.Formularios;

namespace SELRAZO.ReglasNegocio
{
    public partial class General
    {

        #region ""ComandasCocina""
        /// <summary>
        /// Returns the slip header for ticket strNumero: a title line, the company trade name and
        /// control number, then the date, table and seller from the ticket. Client lines follow
        /// depending on the terminal type in drarolorLogin. Returns "" after showing the error
        /// dialog if any query or formatting step throws.
        /// </summary>
        public static string EncabezadoImprimirComandas(string strNumero)
        {
            SqlConnection cnn = new SqlConnection();
            SqlDataAdapter da = new SqlDataAdapter();
            DataTable dttablaempresa = new DataTable();
            DataTable dttablacliente = new DataTable();
            // Holds the reprint count for this number; it is filled here but nothing below reads
            // it.
            DataTable dtcantidadimpresion = new DataTable();


            try
            {
                // Throws if the "globalConexion" entry is missing from the config file; the catch
                // below turns that into an error dialog and an empty header.
                cnn.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                cnn.Open();


                da.SelectCommand = new SqlCommand();
                da.SelectCommand.Connection = cnn;
                // Reads every company row; the loop further down writes a name and control line
                // for each row, so several rows would repeat those lines.
                da.SelectCommand.CommandText = string.Format(@"SELECT   Nit, RazonSocial, NombreComercial, Direccion, Telefono, Celular, Logo, email, TipoEmpresa FROM  InformacionEmpresa");
                da.Fill(dttablaempresa);
                da.SelectCommand.Parameters.Clear();

                // The inner joins drop the ticket if its seller or client row is missing, leaving
                // dttablacliente empty. The seller, table and client lines then never print, but
                // the header is still returned. The correlated TOP 1 subquery supplies the vehicle
                // model, which is printed as the table ("MESA").
                da.SelectCommand.CommandText = string.Format(@"SELECT  
                                                                        v.Nombres,  
                                                                        f.IdCaja, 
                                                                        f.placa,
                                                                        (SELECT TOP 1 vh.modelo 
                                                                         FROM Vehiculos vh 
                                                                         WHERE f.placa = vh.placa) AS modelo, 
                                                                        f.FechaCreacion,  
                                                                        f.IdUsuario, 
                                                                        f.tipopedido, 
                                                                        c.direccion, 
                                                                        c.nombres AS Cliente, 
                                                                        c.telefono, 
                                                                        c.celular
                                                                    FROM 
                                                                        Ticket1 f
                                                                        INNER JOIN Vendedores v ON f.Vendedor = v.IdVendedor  
                                                                        INNER JOIN Clientes c ON f.nit = c.idcliente 
                                                                    WHERE 
                                                                        f.Numero = @numero");
                // The parameters are cleared after each Fill because the same SelectCommand is
                // reused. Adding "numero" again without clearing would give the command a
                // duplicate parameter name.
                da.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                da.Fill(dttablacliente);
                da.SelectCommand.Parameters.Clear();

                da.SelectCommand.CommandText = string.Format(@"SELECT TOP 1 count(numero) as cantidadimpresion from facturasreimpresion where numero=@numero");
                da.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                da.Fill(dtcantidadimpresion);
                da.SelectCommand.Parameters.Clear();


                // The MemoEdit only accumulates text. Its alignment setting does not affect the
                // returned string, whose centering comes from the padding below.
                MemoEdit memoedit = new MemoEdit();
                memoedit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                memoedit.Text = "";

                string strwhitespace = "";
                strwhitespace = "==============COMANDA================";
                // Centers text in 35 columns in two steps. The inner format right-aligns the text
                // to width (35 + length) / 2, and the outer format pads it to 35 on the right. For
                // the 37-character title, the computed width of 36 is shorter than the text, so it
                // is printed as-is, with no truncation.
                memoedit.Text += string.Format("{0,-35}", string.Format("{0," + ((35 + strwhitespace.Length) / 2).ToString() + "}", strwhitespace)) + Environment.NewLine;

                // For "CONTROL: 12" (length 11), the width is (35 + 11) / 2 = 23. That gives 12
                // leading spaces, then the outer format pads the line to 35 characters.
                for (int i = 0; i < dttablaempresa.Rows.Count; i++)
                {
                    strwhitespace = dttablaempresa.Rows[i]["NombreComercial"].ToString().Trim();
                    memoedit.Text += string.Format("{0,-35}", string.Format("{0," + ((35 + strwhitespace.Length) / 2).ToString() + "}", strwhitespace)) + Environment.NewLine;

                    strwhitespace = "CONTROL: " + strNumero;
                    memoedit.Text += string.Format("{0,-35}", string.Format("{0," + ((35 + strwhitespace.Length) / 2).ToString() + "}", strwhitespace)) + Environment.NewLine;
                }

                // The date is the machine's current time at build time, not the ticket's
                // FechaCreacion.
                if (dttablacliente.Rows.Count > 0)
                {
                    strwhitespace = "FECHA: " + DateTime.Now.ToString(); ;
                    memoedit.Text += strwhitespace + Environment.NewLine;

                    strwhitespace = "MESA: " + dttablacliente.Rows[0]["modelo"].ToString().Trim();
                    memoedit.Text += strwhitespace + Environment.NewLine;

                    strwhitespace = "VENDEDOR: " + dttablacliente.Rows[0]["Nombres"].ToString().Trim();
                    memoedit.Text += strwhitespace + Environment.NewLine;
                }

                // On a "DOMI" terminal the full contact block is printed: client, phone, mobile
                // and address. Otherwise only the client name is printed, and only when
                // DatosClienteEnComanda is "1". The dash separator is written even when no ticket
                // row was found.
                if (drarolorLogin.Tipo_TPV == "DOMI")
                {
                    memoedit.Text += "----".PadRight(35, '-') + Environment.NewLine;

                    if (dttablacliente.Rows.Count > 0)
                    {

                        strwhitespace = "CLIENTE: " + dttablacliente.Rows[0]["Cliente"].ToString().Trim();
                        memoedit.Text += strwhitespace + Environment.NewLine;

                        strwhitespace = "TELEFONO: " + dttablacliente.Rows[0]["Telefono"].ToString().Trim();
                        memoedit.Text += strwhitespace + Environment.NewLine;

                        strwhitespace = "CELULAR: " + dttablacliente.Rows[0]["Celular"].ToString().Trim();
                        memoedit.Text += strwhitespace + Environment.NewLine;

                        strwhitespace = "DR: " + dttablacliente.Rows[0]["Direccion"].ToString().Trim();
                        memoedit.Text += strwhitespace + Environment.NewLine;

                    }
                }
                else
                {
                    if (drarolorLogin.DatosClienteEnComanda == "1")
                    {
                        memoedit.Text += "----".PadRight(35, '-') + Environment.NewLine;

                        if (dttablacliente.Rows.Count > 0)
                        {

                            strwhitespace = "CLIENTE: " + dttablacliente.Rows[0]["Cliente"].ToString().Trim();
                            memoedit.Text += strwhitespace + Environment.NewLine;
                        }
                    }
                }

                // The centered order-type banner between asterisks is added only for "DOMI"
                // terminals, and only when the ticket row exists.
                if (dttablacliente.Rows.Count > 0)
                {
                    if (drarolorLogin.Tipo_TPV == "DOMI")
                    {
                        memoedit.Text += "----".PadRight(35, '-') + Environment.NewLine;
                        strwhitespace = "********** " + dttablacliente.Rows[0]["tipopedido"].ToString() + " **********";
                        memoedit.Text += string.Format("{0,-35}", string.Format("{0," + ((35 + strwhitespace.Length) / 2).ToString() + "}", strwhitespace)) + Environment.NewLine;
                    }

                }

                // "====".PadRight(35, '=') yields a rule of exactly 35 '=' characters.
                memoedit.Text += "====".PadRight(35, '=') + Environment.NewLine;

                var textocondettalle = memoedit.Text;
                // The text is copied out before disposal because the control itself is not
                // returned.
                memoedit.Dispose();
                return textocondettalle;
            }
            catch (Exception ex)
            {

                // Shows the exception modally and blocks until the user closes it. The empty
                // return lets callers concatenate the result without a null check.
                Formularios.frmErrores f = new Formularios.frmErrores(ex);
                f.BringToFront();
                f.ShowDialog();
                f.Dispose();

                return "";
            }
            finally
            {
                // Runs on success and failure alike, so the connection is released even when the
                // error dialog was shown.
                if (cnn.State == System.Data.ConnectionState.Open) { cnn.Close(); }
                da.Dispose();
                cnn.Dispose();
                dtcantidadimpresion.Dispose();
                dttablaempresa.Dispose();
                dttablacliente.Dispose();
            }
        }

        /// <summary>
        /// Returns the detail block for the voided item. It has a "PRODUCTO ANULADO" banner, the
        /// centered reason motivoanulacion, and one line per item of ticket strNumero with
        /// registration idregistro. Each item line is followed by its characteristics. The price
        /// column appears only when ComandaConValor is "1".
        /// </summary>
        public static string DetalleImprimirProductoEliminado(string strNumero, string motivoanulacion, string idregistro)
        {
            SqlConnection cnn = new SqlConnection();
            SqlDataAdapter da = new SqlDataAdapter();
            DataTable dttable = new DataTable();
            DataTable caracteristicas = new DataTable();

            try
            {
                cnn.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                cnn.Open();

                da.SelectCommand = new SqlCommand();
                da.SelectCommand.Connection = cnn;

                // Items come from facturasreferenciasimprimir, matched to Ticket2 on number, id
                // and reference to obtain the price. Rows are ordered by id and then registration.
                // DISTINCT drops exact duplicate rows produced by the join.
                da.SelectCommand.CommandText = string.Format(@"SELECT DISTINCT ffi.idreferencia as IdReferencia, ffi.descripcion as Descripcion, 
                                                                           ffi.cantidad as Cantidad, f2.Valor, ffi.idregistro, ffi.tipo, ffi.id
                                                                    from facturasreferenciasimprimir ffi  
                                                                    inner join Ticket2 f2 on ffi.numero=f2.numero and ffi.id=f2.id and ffi.idreferencia=f2.idreferencia                                                                                                                                                                                                                                                 
                                                                    where ffi.Numero=@numero and ffi.idregistro=@idregistro
                                                                    order by ffi.id, ffi.idregistro");
                da.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                da.SelectCommand.Parameters.AddWithValue("idregistro", idregistro);
                da.Fill(dttable);
                da.SelectCommand.Parameters.Clear();

                // Builds the text in a throwaway MemoEdit, the same way as the header method.
                MemoEdit memoedit = new MemoEdit();
                memoedit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                memoedit.Text = "";


                memoedit.Text += "====".PadRight(35, '=') + Environment.NewLine;

                var strwhitespace = "PRODUCTO ANULADO";
                memoedit.Text += string.Format("{0,-35}", string.Format("{0," + ((35 + strwhitespace.Length) / 2).ToString() + "}", strwhitespace)) + Environment.NewLine;
                memoedit.Text += "====".PadRight(35, '=') + Environment.NewLine;
                memoedit.Text += "====".PadRight(35, '=') + Environment.NewLine;

                strwhitespace = "MOTIVO ANULACION";
                memoedit.Text += string.Format("{0,-35}", string.Format("{0," + ((35 + strwhitespace.Length) / 2).ToString() + "}", strwhitespace)) + Environment.NewLine;
                memoedit.Text += "-----".PadRight(35, '-') + Environment.NewLine;

                // If the reason is longer than 35 characters, it is not wrapped or cut. The
                // computed width is then smaller than the text, so the line simply runs past the
                // column.
                strwhitespace = motivoanulacion;
                memoedit.Text += string.Format("{0,-35}", string.Format("{0," + ((35 + strwhitespace.Length) / 2).ToString() + "}", strwhitespace)) + Environment.NewLine;
                memoedit.Text += "====".PadRight(35, '=') + Environment.NewLine;
                memoedit.Text += "====".PadRight(35, '=') + Environment.NewLine;

                // Two layouts share the same characteristic lookup and differ only in the price
                // column and in the description handling.
                if (drarolorLogin.ComandaConValor == "1")
                {
                    // Header columns: 6 for quantity and 26 for description, then the price. The
                    // following rule is 39 characters wide, not 35.
                    memoedit.Text += "CANT. ".PadRight(6) + "DESCRIPCION".PadRight(26) + "VALOR" + Environment.NewLine;
                    memoedit.Text += "-----".PadRight(39, '-') + Environment.NewLine;

                    for (int i = 0; i < dttable.Rows.Count; i++)
                    {
                        // Descriptions over 25 characters are cut to 25 and padded to 26. This
                        // keeps the "$ " price at column 33. For example, a 30-character name
                        // keeps only its first 25 characters.
                        if (dttable.Rows[i]["Descripcion"].ToString().Length > 25)
                            memoedit.Text += decimal.Parse(dttable.Rows[i]["Cantidad"].ToString()).ToString("n0").PadRight(6) + dttable.Rows[i]["Descripcion"].ToString().Substring(0, 25).PadRight(26) + "$ " + decimal.Parse(dttable.Rows[i]["Valor"].ToString()).ToString("n0") + Environment.NewLine;
                        else
                            memoedit.Text += decimal.Parse(dttable.Rows[i]["Cantidad"].ToString()).ToString("n0").PadRight(6) + dttable.Rows[i]["Descripcion"].ToString().PadRight(26) + "$ " + decimal.Parse(dttable.Rows[i]["Valor"].ToString()).ToString("n0") + Environment.NewLine;

                        // Reset clears both the rows and the schema. Without it, each Fill would
                        // append this item's characteristics to the previous item's, and they
                        // would be printed again.
                        caracteristicas.Reset();
                        da.SelectCommand.CommandText = string.Format(" select caracteristica from facturascaracteristicas where numero=@numero and idreferencia=@idreferencia and idregistro=@idregistro");
                        da.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                        da.SelectCommand.Parameters.AddWithValue("idreferencia", dttable.Rows[i]["IdReferencia"].ToString());
                        da.SelectCommand.Parameters.AddWithValue("idregistro", dttable.Rows[i]["idregistro"].ToString());
                        da.Fill(caracteristicas);
                        da.SelectCommand.Parameters.Clear();


                        for (int i2 = 0; i2 < caracteristicas.Rows.Count; i2++)
                        {
                            // Formatting a string with "{0:c}" leaves " " unchanged, so this
                            // produces a six-space indent under the quantity column. Each
                            // characteristic is then printed as "*** " plus its text.
                            memoedit.Text += string.Format("{0:c}", " ").PadRight(6) + ("*** " + caracteristicas.Rows[i2]["caracteristica"].ToString()).PadRight(26) + Environment.NewLine;
                        }
                    }
                }
                else
                {
                    // Without prices, descriptions are padded to 26 but never cut, so long names
                    // run past the 35-column rule.
                    memoedit.Text += "CANT. ".PadRight(6) + "DESCRIPCION".PadRight(28) + Environment.NewLine;
                    memoedit.Text += "-----".PadRight(35, '-') + Environment.NewLine;

                    for (int i = 0; i < dttable.Rows.Count; i++)
                    {
                        // Quantity is parsed with the current culture and shown with "n0". For
                        // example, 2.000 becomes "2", and 1500 becomes "1,500" under a culture
                        // that uses a comma for grouping.
                        memoedit.Text += decimal.Parse(dttable.Rows[i]["Cantidad"].ToString()).ToString("n0").PadRight(6) + dttable.Rows[i]["Descripcion"].ToString().PadRight(26) + Environment.NewLine;


                        caracteristicas.Reset();
                        da.SelectCommand.CommandText = string.Format(" select caracteristica from facturascaracteristicas where numero=@numero and idreferencia=@idreferencia and idregistro=@idregistro");
                        da.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                        da.SelectCommand.Parameters.AddWithValue("idreferencia", dttable.Rows[i]["IdReferencia"].ToString());
                        da.SelectCommand.Parameters.AddWithValue("idregistro", dttable.Rows[i]["idregistro"].ToString());
                        da.Fill(caracteristicas);
                        da.SelectCommand.Parameters.Clear();

                        for (int i2 = 0; i2 < caracteristicas.Rows.Count; i2++)
                        {
                            memoedit.Text += string.Format("{0:c}", " ").PadRight(6) + ("*** " + caracteristicas.Rows[i2]["caracteristica"].ToString()).PadRight(26) + Environment.NewLine;
                        }
                    }
                }

                memoedit.Text += "====".PadRight(35, '=') + Environment.NewLine;
                // Four lines holding only character 29, the same GS control character that
                // ImprimirProductoEliminado names, close the detail block.
                memoedit.Text += Convert.ToString((char)29) + Environment.NewLine;
                memoedit.Text += Convert.ToString((char)29) + Environment.NewLine;
                memoedit.Text += Convert.ToString((char)29) + Environment.NewLine;
                memoedit.Text += Convert.ToString((char)29) + Environment.NewLine;
                

                var textocondettalle = memoedit.Text;
                memoedit.Dispose();
                return textocondettalle;
            }
            catch (Exception ex)
            {

                // On failure the partial text is discarded: the error dialog is shown and "" is
                // returned.
                Formularios.frmErrores f = new Formularios.frmErrores(ex);
                f.BringToFront();
                f.ShowDialog();
                f.Dispose();

                return "";
            }
            finally
            {
                if (cnn.State == System.Data.ConnectionState.Open) { cnn.Close(); }
                da.Dispose();
                cnn.Dispose();
                dttable.Dispose();
                caracteristicas.Dispose();
            }

        }

        /// <summary>
        /// Prints header plus detail on the printer linked to strNombreImpresora. It returns
        /// nothing, and errors are only reported through the dialog.
        /// </summary>
        public static void ImprimirProductoEliminado(string strNumero, string strTextoEncabezado, string strDetalle, string strNombreImpresora)
        {
            PC.PCPrint pc = new PC.PCPrint();
            try
            {
                // The header parameter is reused as the complete document buffer. Feed lines are
                // appended to it later.
                strTextoEncabezado = strTextoEncabezado + strDetalle + Environment.NewLine;

                // The name passed in is first resolved to its associated printer, and the brand is
                // looked up by that resolved name.
                strNombreImpresora = clsImpresoras.NombreImpresoraAsociada(strNombreImpresora.Trim());
                var marca = clsImpresoras.MarcaImpresora(strNombreImpresora.Trim());

                int icantidaddclineas;
                // The brand comparison ignores case. Only "bixolon" has its own path; every other
                // brand falls through to the generic text or raw paths.
                switch (marca.ToLower())
                {
                    case "bixolon":
                        // If the connection fails, nothing is printed and no error is raised.
                        if (BXLAPI.ConnectPrinter(strNombreImpresora) == true)
                        {
                            int x_coordinate, y_coordinate, CWidth;
                            x_coordinate = 0;
                            y_coordinate = 0;
                            CWidth = 0;
                            // When the document cannot be started, the method returns immediately.
                            // The finally block still disposes pc.
                            if (BXLAPI.Start_Doc("Print Receipt") == false) return;

                            BXLAPI.Start_Page();
                            // A "FontControl" call with "w" is printed first. The y-coordinate is
                            // then advanced by the width value it returns, so the receipt text
                            // starts below it.
                            CWidth = BXLAPI.PrintDeviceFont(x_coordinate, y_coordinate, "FontControl", 0, "w");
                            y_coordinate += CWidth;

                            // The whole document goes out as a single FontA11 call at that
                            // position. No cut or feed lines are added on this path.
                            CWidth = BXLAPI.PrintDeviceFont(x_coordinate, y_coordinate, "FontA11", 0, strTextoEncabezado);
                            BXLAPI.End_Page();
                            BXLAPI.End_Doc();
                            BXLAPI.DisconnectPrinter();
                        }
                        break;
                    default:
                        // Appends one feed line per configured line count, each holding character
                        // 29 between spaces. A count of 0 or less adds none.
                        icantidaddclineas = clsImpresoras.cantidadlineas(strNombreImpresora);
                        for (int i = 1; i <= icantidaddclineas; i++)
                        {
                            strTextoEncabezado += "  " + (char)29 + " " + Environment.NewLine;
                        }

                        // When TipoImpresion is "2", the text goes through the PCPrint print
                        // document in Consolas 9 with 1-unit margins, and no raw cut command is
                        // sent. Any other value sends raw bytes instead.
                        if (drarolorLogin.TipoImpresion == "2")
                        {
                            pc.PrinterSettings.PrinterName = strNombreImpresora;
                            pc.PrinterFont = new Font("Consolas", 9);
                            pc.TextToPrint = strTextoEncabezado;
                            pc.OriginAtMargins = false;
                            pc.DefaultPageSettings.Margins.Left = 1;
                            pc.DefaultPageSettings.Margins.Right = 1;
                            pc.DefaultPageSettings.Margins.Top = 1;
                            pc.DefaultPageSettings.Margins.Bottom = 1;
                            pc.Print();
                        }
                        else
                        {
                            // The text and the command sequence are sent as two separate raw jobs,
                            // so the command always reaches the printer after all feed lines.
                            RawPrinterHelper.SendStringToPrinter(strNombreImpresora, strTextoEncabezado);

                            string GS = Convert.ToString((char)29);
                            string ESC = Convert.ToString((char)27);
                            string comandoCortar = "";
                            // The command is ESC "@" followed by GS "V" with argument 1. The
                            // variable name marks this as the cut command.
                            comandoCortar = ESC + @"@";
                            comandoCortar = comandoCortar + GS + "V" + (char)(1);

                            RawPrinterHelper.SendStringToPrinter(strNombreImpresora, comandoCortar);
                        }
                        break;
                }

            }
            catch (Exception ex)
            {
                // Reports the failure modally; any jobs already sent before the exception are not
                // undone.
                Formularios.frmErrores f = new Formularios.frmErrores(ex);
                f.BringToFront();
                f.ShowDialog();
                f.Dispose();
            }
            finally
            {
                // pc is created before the try, so it is disposed on every path, including the
                // early return on the Bixolon path.
                pc.Dispose();
            }
        }

        #endregion



    }
}
