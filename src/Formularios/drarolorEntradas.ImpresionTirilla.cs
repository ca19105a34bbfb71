/*
 * Prints a stock entry receipt on a roll printer when a ribbon button is clicked. The click
 * handler reads three things from SQL Server over one connection and one reused data adapter:
 * company data, the entry header and its detail lines. It lays them out as fixed-width text, with
 * the width taken from a per-printer margin clamped to 32–48 columns. It then sends the text,
 * followed by a separate cut sequence, straight to the chosen printer. Any exception is shown in
 * an error form, and the finally block releases the connection, adapter, tables and print object
 * whatever happens.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using RawPrint;
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
namespace SELRAZO.Formularios
{
    public partial class drarolorEntradas : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Uses the entry number in txtNumero as the key for both entry queries and prints it on
        /// the receipt, so nothing happens while that box is empty.
        /// </summary>
        private void bbImprimirTirilla_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SqlConnection cnn = new SqlConnection();
            SqlDataAdapter da = new SqlDataAdapter();
            System.Data.DataTable dtempresa = new System.Data.DataTable();
            System.Data.DataTable dtcabeza = new System.Data.DataTable();
            System.Data.DataTable dtdetalle = new System.Data.DataTable();
            PC.PCPrint prt = new PC.PCPrint();

            try 
            {
                // Returning here still runs the finally block; the connection was never opened, so
                // the State check there skips Close.
                if (string.IsNullOrEmpty(txtNumero.Text)) return;
                // If "globalConexion" is missing from the config, this throws and the error form
                // is shown.
                cnn.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                cnn.Open();

                #region empresa
                // A single SelectCommand on the same open connection is reused for all three
                // queries.
                da.SelectCommand = new SqlCommand();
                da.SelectCommand.Connection = cnn;
                da.SelectCommand.CommandText = string.Format(@"SELECT te.Nit, te.RazonSocial, te.NombreComercial, te.Direccion, te.Telefono, te.Celular, te.Logo, te.email, te.TipoEmpresa, (SELECT TOP 1 descripcion from tipoempresa where codigo=te.TipoEmpresa) as descriptipoempresa
                                                                        FROM InformacionEmpresa te");
                da.Fill(dtempresa);
                // Each query clears its parameters after filling, so the next
                // AddWithValue("numero") starts from an empty collection instead of adding a
                // second parameter with the same name.
                da.SelectCommand.Parameters.Clear();
                #endregion
                #region cabeza
                da.SelectCommand.CommandText = string.Format(@"select   en.IdUsuario, UPPER(u.Descripcion) as Usuario, en.Fecha,  en.Anulado
                                                                        from Entradas1 en 
                                                                        left JOIN Usuarios u on u.IdUsuario=en.IdUsuario  
                                                                        where en.Numero=@numero");
                // The entry number is passed as a parameter, not concatenated into the SQL.
                da.SelectCommand.Parameters.AddWithValue("numero", txtNumero.Text);
                da.Fill(dtcabeza);
                da.SelectCommand.Parameters.Clear();
                #endregion

                #region
                // SubTotal is computed by the database as Cantidad * Valor, and rows come back in
                // ID order, so they print in insertion order.
                da.SelectCommand.CommandText = string.Format(@"select IdReferencia, Descripcion, Cantidad, Valor,  (Cantidad * Valor) as SubTotal	
		                                                            from Entradas2
		                                                            where Numero=@numero 
		                                                            order by ID");
                da.SelectCommand.Parameters.AddWithValue("numero", txtNumero.Text);
                da.Fill(dtdetalle);
                da.SelectCommand.Parameters.Clear();
                #endregion

                // The user's own printer is set first, then replaced by the
                // "nombreimpresorafacturas" app setting when that setting has a value. An empty
                // result from both leaves the default printer of the print settings.
                string nombreprint = SELRAZO.ReglasNegocio.clsUsuario.nombreimpresora(drarolorLogin.IdUsuario);
                if (nombreprint != "")
                {
                    prt.PrinterSettings.PrinterName = nombreprint;
                }

                string nombreimpresorafacturas = ConfigurationManager.AppSettings["nombreimpresorafacturas"];
                if (!string.IsNullOrEmpty(nombreimpresorafacturas))
                {
                    prt.PrinterSettings.PrinterName = nombreimpresorafacturas;
                }

                MemoEdit mmo = new MemoEdit();
                string _linea = "";

                decimal _totalpedido = 0;
                decimal _totalcantidad = 0;

                int MARGEIMPRESORA = 39;
                // The 39 is overwritten straight away by the margin stored for the selected
                // printer name.
                MARGEIMPRESORA = ReglasNegocio.clsImpresoras.margeimpresora(prt.PrinterSettings.PrinterName);

                // With this clamp the width is always between 32 and 48, which keeps every width
                // expression of the form N - (48 - MARGEIMPRESORA) positive below.
                if (MARGEIMPRESORA > 48) MARGEIMPRESORA = 48; //Maximo valor permitido
                if (MARGEIMPRESORA < 32) MARGEIMPRESORA = 32; //minimo ancho del papel

                #region encabezado
                // Only the first company row is used, and the whole company header is skipped when
                // the table is empty.
                if (dtempresa.Rows.Count > 0)
                {
                    _linea = dtempresa.Rows[0]["NombreComercial"].ToString();
                    // This centers the text by right-aligning it in a field of (width + length) /
                    // 2 and then padding to the full width. For example, with width 40 and "NIT:
                    // 900" (8 chars), the field is 24, which gives 16 leading spaces, and the
                    // padding brings the line to 40. Text longer than the width is not cut.
                    mmo.Text += String.Format("{0," + ((MARGEIMPRESORA + _linea.Length) / 2).ToString() + "}", _linea).PadRight(MARGEIMPRESORA) + System.Environment.NewLine;
                    _linea = "NIT: " + dtempresa.Rows[0]["Nit"].ToString();
                    mmo.Text += String.Format("{0," + ((MARGEIMPRESORA + _linea.Length) / 2).ToString() + "}", _linea).PadRight(MARGEIMPRESORA) + System.Environment.NewLine;
                    _linea = dtempresa.Rows[0]["RazonSocial"].ToString();
                    mmo.Text += String.Format("{0," + ((MARGEIMPRESORA + _linea.Length) / 2).ToString() + "}", _linea).PadRight(MARGEIMPRESORA) + System.Environment.NewLine;
                    _linea = dtempresa.Rows[0]["Direccion"].ToString();
                    mmo.Text += String.Format("{0," + ((MARGEIMPRESORA + _linea.Length) / 2).ToString() + "}", _linea).PadRight(MARGEIMPRESORA) + System.Environment.NewLine;
                    // Phone and mobile lines print only when the column is not empty.
                    if (dtempresa.Rows[0]["Telefono"].ToString() != "")
                    {
                        _linea = "TELEFONO: " + dtempresa.Rows[0]["Telefono"].ToString();
                        mmo.Text += String.Format("{0," + ((MARGEIMPRESORA + _linea.Length) / 2).ToString() + "}", _linea).PadRight(MARGEIMPRESORA) + System.Environment.NewLine;
                    }
                    if (dtempresa.Rows[0]["Celular"].ToString() != "")
                    {
                        _linea = "CELULAR: " + dtempresa.Rows[0]["Celular"].ToString();
                        mmo.Text += String.Format("{0," + ((MARGEIMPRESORA + _linea.Length) / 2).ToString() + "}", _linea).PadRight(MARGEIMPRESORA) + System.Environment.NewLine;
                    }
                }

                mmo.Text += "===".PadRight(MARGEIMPRESORA, '=') + System.Environment.NewLine;
                _linea = "ENTRADA INVENTARIO";
                mmo.Text += String.Format("{0," + ((MARGEIMPRESORA + _linea.Length) / 2).ToString() + "}", _linea).PadRight(MARGEIMPRESORA) + System.Environment.NewLine;

                // The number always prints from the text box, but the date and its separator print
                // only when a header row was found.
                _linea = "NUMERO: " + txtNumero.Text;
                mmo.Text += _linea + System.Environment.NewLine;
                if (dtcabeza.Rows.Count > 0)
                {
                    _linea = "FECHA:  " + dtcabeza.Rows[0]["Fecha"].ToString();
                    mmo.Text += _linea + System.Environment.NewLine;
                    mmo.Text += "---".PadRight(MARGEIMPRESORA, '-') + System.Environment.NewLine;
                }
                mmo.Text += "==".PadRight(MARGEIMPRESORA, '=') + System.Environment.NewLine;

                // The description column is 30 - (48 - width) wide: 30 at width 48, 22 at width 40
                // and 14 at width 32.
                mmo.Text += "CANT".PadRight(8) + "|DESCRIPCION".PadRight(30 - (48 - MARGEIMPRESORA)) + "|VALOR".PadRight(10) + System.Environment.NewLine;
                mmo.Text += "-----".PadRight(MARGEIMPRESORA, '-') + System.Environment.NewLine;

                #endregion

                #region detalle
                int NumDecimales = 0;
                // After clamping, the else branch runs only at the minimum width of 32, which uses
                // a two-line layout per item.
                if (MARGEIMPRESORA > 32)
                {
                    // The number of decimal places for quantities comes from the logged-in
                    // session; a non-numeric value makes int.Parse throw into the catch.
                    NumDecimales = int.Parse(drarolorLogin.NumDecimalInventario);

                    for (int i = 0; i < dtdetalle.Rows.Count; i++)
                    {
                        // Descriptions longer than 29 - (48 - width) characters are cut to that
                        // length, which is one less than the column, leaving at least one space
                        // before the amount. For example, at width 48 they are cut to 29
                        // characters in a 30-wide column.
                        if (dtdetalle.Rows[i]["Descripcion"].ToString().Length > (29 - (48 - MARGEIMPRESORA)))
                        {
                            mmo.Text += decimal.Parse(dtdetalle.Rows[i]["Cantidad"].ToString()).ToString("c" + NumDecimales.ToString()).PadRight(8) +
                                    dtdetalle.Rows[i]["Descripcion"].ToString().Substring(0, 29 - (48 - MARGEIMPRESORA)).PadRight(30 - (48 - MARGEIMPRESORA)) +
                                    "$ " + decimal.Parse(dtdetalle.Rows[i]["SubTotal"].ToString()).ToString("c0").PadRight(09) + System.Environment.NewLine;
                        }
                        else
                        {
                            mmo.Text += decimal.Parse(dtdetalle.Rows[i]["Cantidad"].ToString()).ToString("c" + NumDecimales.ToString()).PadRight(8) +
                                       dtdetalle.Rows[i]["Descripcion"].ToString().PadRight(30 - (48 - MARGEIMPRESORA)) +
                                       "$ " + decimal.Parse(dtdetalle.Rows[i]["SubTotal"].ToString()).ToString("c0").PadRight(09) + System.Environment.NewLine;
                        }

                        // Both totals add up the raw decimal values, not the formatted text, so
                        // rounding done for display does not affect them.
                        _totalpedido = _totalpedido + decimal.Parse(dtdetalle.Rows[i]["SubTotal"].ToString());
                        _totalcantidad = _totalcantidad + decimal.Parse(dtdetalle.Rows[i]["Cantidad"].ToString());
                    }
                }
                else
                {
                    for (int i = 0; i < dtdetalle.Rows.Count; i++)
                    {
                        // At width 32 the quantity goes in 4 columns and the description in at
                        // most 28, which fills the line. The subtotal goes on its own line after
                        // 20 spaces.
                        if (dtdetalle.Rows[i]["Descripcion"].ToString().Length <= 28)
                        {
                            mmo.Text += decimal.Parse(dtdetalle.Rows[i]["Cantidad"].ToString()).ToString("c0").PadRight(4)
                                 + dtdetalle.Rows[i]["Descripcion"].ToString().PadRight(28) + System.Environment.NewLine;
                            mmo.Text += " ".PadRight(20) + "$ " + decimal.Parse(dtdetalle.Rows[i]["SubTotal"].ToString()).ToString("c0") + System.Environment.NewLine;
                        }
                        else
                        {
                            // This branch differs from the one above only in cutting the
                            // description to its first 28 characters.
                            mmo.Text += String.Format("{0:c}", decimal.Parse(dtdetalle.Rows[i]["Cantidad"].ToString()).ToString("c0")).PadRight(4)
                                      + dtdetalle.Rows[i]["Descripcion"].ToString().Substring(0, 28).PadRight(28) + System.Environment.NewLine;
                            mmo.Text += " ".PadRight(20) + "$ " + decimal.Parse(dtdetalle.Rows[i]["SubTotal"].ToString()).ToString("c0") + System.Environment.NewLine;

                        }

                        _totalpedido = _totalpedido + decimal.Parse(dtdetalle.Rows[i]["SubTotal"].ToString());
                        _totalcantidad = _totalcantidad + decimal.Parse(dtdetalle.Rows[i]["Cantidad"].ToString());
                    }
                }
                #endregion

                #region totales
                mmo.Text += "---".PadRight(MARGEIMPRESORA, '-') + System.Environment.NewLine;
                // Labels are padded to 34 - (48 - width) columns, so the amounts start at column
                // 34 when the width is 48 and at column 18 when it is 32.
                _linea = "UNIDADES: ".PadRight(34 - (48 - MARGEIMPRESORA)) + "$ " + _totalcantidad.ToString("c0");
                mmo.Text += _linea + System.Environment.NewLine;
                _linea = "TOTAL: ".PadRight(34 - (48 - MARGEIMPRESORA)) + "$ " + _totalpedido.ToString("c0");

                mmo.Text += _linea.PadRight(MARGEIMPRESORA) + System.Environment.NewLine;
                mmo.Text += "-----".PadRight(MARGEIMPRESORA, '-') + System.Environment.NewLine;
                #endregion

                #region pie
                // Four lines holding the same control character that is named GS below are added
                // at the end of the receipt text.
                mmo.Text += Convert.ToChar(29) + System.Environment.NewLine;
                mmo.Text += Convert.ToChar(29) + System.Environment.NewLine;
                mmo.Text += Convert.ToChar(29) + System.Environment.NewLine;
                mmo.Text += Convert.ToChar(29) + System.Environment.NewLine;
                string GS = Convert.ToString((char)29);
                string ESC = Convert.ToString((char)27);
                string comandoCortar = "";
                // The cut sequence is ESC followed by '@', then GS followed by chars 86 and 1.
                comandoCortar = ESC + @"@";
                comandoCortar = comandoCortar + GS + (char)86 + (char)1;
                #endregion

                #region rawnet
                // The receipt text and the cut sequence go to the printer as two separate raw
                // jobs, text first, so the cut comes after the content.
                RawPrinterHelper.SendStringToPrinter(prt.PrinterSettings.PrinterName, mmo.Text);
                RawPrinterHelper.SendStringToPrinter(prt.PrinterSettings.PrinterName, comandoCortar);

                mmo.Dispose();
                #endregion
            }
            catch (Exception ex)
            {
                // Any failure in querying, parsing, formatting or printing ends up here and is
                // shown modally; nothing is printed after the failing step.
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog();
                frm.Dispose();
            }
            finally
            {
                // Close runs only if Open succeeded; the other objects are disposed in every case,
                // including the early return.
                if (cnn.State == ConnectionState.Open) cnn.Close();
                da.Dispose();
                cnn.Dispose();
                dtdetalle.Dispose();
                dtempresa.Dispose();
                dtcabeza.Dispose();
                prt.Dispose();
            }
        }

        /// <summary>
        /// Disposes the component container only on an explicit dispose (disposing true) and when
        /// it exists, then always lets the base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
