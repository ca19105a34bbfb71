/*
 * Reads one delivery note and its company data from SQL Server, formats it as a fixed-width
 * receipt text and sends it to a printer. Seven queries run in sequence on one open connection
 * through a single reused adapter, and each fills its own DataTable. The printer name comes from
 * the user's setting, then the app settings. That name also sets the line width and the number of
 * feed lines. Together with the login's print type, it decides whether the text goes through
 * PCPrint or is sent raw with a cut command. Failures inside the main body are shown in a modal
 * error form instead of being thrown.
 */
using System;
using System.Data;
using System.Windows.Forms;
using PC;
using DevExpress.XtraEditors;
using System.Data.SqlClient;
using System.Configuration;
using System.Drawing;
using RawPrint;
using System.Security.Cryptography;
using System.Resources;
using SELRAZO.Formularios;
using DevExpress.Utils;
using System.Security.Cryptography.X509Certificates;

namespace SELRAZO.ReglasNegocio
{
    public partial class General
    {
        /// <summary>
        /// Builds the plain-text delivery note for strNumero, prints it, and returns the text. A
        /// non-empty bd_Admin is the path of a .config file whose "globalConexion" connection string
        /// is used; otherwise the program's own "globalConexion" connection string is used.
        /// </summary>
        public static string ImprimirRemisionesTexto(string strNumero, string bd_Admin)
        {
            // Everything created here is disposed in the finally block, whether printing succeeds
            // or fails.
            SqlConnection connection = new SqlConnection();
            SqlDataAdapter adapter = new SqlDataAdapter();
            DataTable dtbEmpresa = new DataTable();
            DataTable dtbComprobanteE = new DataTable();
            DataTable dtbComprobanteD = new DataTable();
            DataTable dtbTotales = new DataTable();
            DataTable dtbImpuestos = new DataTable();
            DataTable dtbCantidad = new DataTable();
            DataTable dtbDctos = new DataTable();
            DataTable dtbTotDctos = new DataTable();
            DataTable dtbValida = new DataTable();
            PC.PCPrint PrintDocument1 = new PC.PCPrint();
            try
            {
                if (!string.IsNullOrEmpty(bd_Admin))
                {
                    // Opens the given file as an exe configuration and reads its globalConexion
                    // entry; if that entry is absent, the indexer returns null, and the resulting
                    // exception is reported by the catch block.
                    connection.ConnectionString = ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap { ExeConfigFilename = bd_Admin }, ConfigurationUserLevel.None).ConnectionStrings.ConnectionStrings["globalConexion"].ConnectionString;
                }
                else
                {
                    connection.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                }
                // The connection stays open for all seven queries and is closed in finally.
                connection.Open();
                adapter.SelectCommand = new SqlCommand();
                adapter.SelectCommand.Connection = connection;
                // This query has no parameter and no WHERE clause, and the header below uses only
                // the first row it returns.
                adapter.SelectCommand.CommandText = @"SELECT te.Nit, te.RazonSocial, te.NombreComercial, te.Direccion, te.Telefono, te.Celular, te.Logo, te.email, te.TipoEmpresa,
                                                               (SELECT TOP 1 descripcion FROM tipoempresa WHERE codigo = te.TipoEmpresa) as descriptipoempresa
                                                        FROM InformacionEmpresa te";
                //Informacion de la empresa
                adapter.Fill(dtbEmpresa);
                // Because of the inner join, a note whose Nit has no matching client returns no
                // header row, and the date, client and observation blocks are then skipped.
                adapter.SelectCommand.CommandText = @"SELECT r.Numero, r.IdUsuario, UPPER(u.Descripcion) as Usuario, r.IdCaja, r.Fecha,
                                                           c.IdCliente, c.dv, c.Nombres as NombreCliente, c.Direccion, c.Telefono, r.Anulado,
                                                           r.Observaciones, r.Vendedor, r.IdBodega, r.Descuento, r.FechaVencimiento, r.subtotal, r.valordescuento, r.total
                                                    FROM Remisiones1 r
                                                    INNER JOIN Clientes c ON r.Nit = c.IdCliente
                                                    LEFT JOIN Usuarios u ON u.IdUsuario = r.IdUsuario
                                                    WHERE r.Numero = @numero";
                // Only this first query adds @numero with AddWithValue; each later query clears
                // the list and re-adds it as VarChar, because the same SqlCommand is reused and
                // the name must not be declared twice.
                adapter.SelectCommand.Parameters.AddWithValue("@numero", strNumero);
                adapter.Fill(dtbComprobanteE);
                // Lines are read in ID order, which is the order they print in; IdUnidad comes
                // from the first matching reference.
                adapter.SelectCommand.CommandText = @"SELECT r.IdReferencia, r.Descripcion, r.Cantidad, r.Valor, (r.Cantidad * r.Valor) as SubTotal,
                                      (SELECT TOP 1 idunidad FROM Referencias ref WHERE r.IdReferencia = ref.IdReferencia) as IdUnidad
                                      FROM Remisiones2 r
                                      WHERE r.Numero = @numero
                                      ORDER BY r.ID";
                adapter.SelectCommand.Parameters.Clear();
                adapter.SelectCommand.Parameters.Add("@numero", SqlDbType.VarChar).Value = strNumero;
                adapter.Fill(dtbComprobanteD);
                // Only the total column of this row is printed, as TOTAL; it is the stored header
                // total, not a sum of the printed lines.
                adapter.SelectCommand.CommandText = @"SELECT subtotal, valordescuento, total, valoriva, valorimpoconsumo,
                                      ISNULL(valoriva, 0) + ISNULL(valorimpoconsumo, 0) as impuesto
                                      FROM Remisiones1
                                      WHERE Numero = @numero";
                adapter.SelectCommand.Parameters.Clear();
                adapter.SelectCommand.Parameters.Add("@numero", SqlDbType.VarChar).Value = strNumero;
                adapter.Fill(dtbTotales);
                // SUM over no matching rows returns NULL, which the item-count block below treats
                // as absent.
                adapter.SelectCommand.CommandText = @"SELECT SUM(Cantidad) as items 
                                      FROM Remisiones2 
                                      WHERE Numero = @numero AND Valor > 0";
                adapter.SelectCommand.Parameters.Clear();
                adapter.SelectCommand.Parameters.Add("@numero", SqlDbType.VarChar).Value = strNumero;
                adapter.Fill(dtbCantidad);
                // Per line, the pre-tax price is Valor/(1+rate/100), less the line discount
                // percent, times Cantidad; rows are grouped by combined rate and classification.
                // Example: Valor 119, IVA 19, impoconsumo 0, Descuento 0, Cantidad 2 gives base
                // 200 and valorimpuesto 38. A null, N or NINGUNO classification is labelled
                // GRAVADO.
                adapter.SelectCommand.CommandText = @"SELECT r.IVA + r.impoconsumo as porcentaje,
                                      CASE 
                                          WHEN (UPPER(ISNULL(ref.clasificacionimpuesto,'N')) = 'NINGUNO' OR UPPER(ISNULL(ref.clasificacionimpuesto,'N')) = 'N') THEN 'GRAVADO'
                                          WHEN ref.clasificacionimpuesto = 'impuestobolsa' THEN 'IMPUESTO A LA BOLSA'
                                          ELSE UPPER(ref.clasificacionimpuesto)
                                      END clasificacion,
                                      ROUND(SUM(((r.Valor/(1+((r.IVA+r.impoconsumo)/100)))-((r.Valor/(1+((r.IVA+r.impoconsumo)/100)))*(r.Descuento/100)))*r.Cantidad), 0) as base,
                                      ROUND(SUM((((r.Valor/(1+((r.IVA+r.impoconsumo)/100)))-((r.Valor/(1+((r.IVA+r.impoconsumo)/100)))*(r.Descuento/100)))*r.Cantidad)*((r.IVA+r.impoconsumo)/100)), 0) as valorimpuesto
                                      FROM Remisiones2 r
                                      LEFT JOIN Referencias ref ON ref.IdReferencia = r.IdReferencia
                                      WHERE r.Numero = @numero
                                      GROUP BY r.IVA + r.impoconsumo, ref.clasificacionimpuesto";
                adapter.SelectCommand.Parameters.Clear();
                adapter.SelectCommand.Parameters.Add("@numero", SqlDbType.VarChar).Value = strNumero;
                adapter.Fill(dtbImpuestos);
                // Only lines with a nonzero discount appear, one row per distinct percent;
                // dividing by 100.00 keeps the percentage fractional.
                adapter.SelectCommand.CommandText = @"SELECT r.Descuento, SUM(r.Valor * r.Cantidad) as BaseDescuento, 
                                      SUM((r.Valor * r.Cantidad) * (r.Descuento/100.00)) as ValorDescuento
                                      FROM Remisiones2 r
                                      WHERE r.Descuento <> 0 AND r.Numero = @numero
                                      GROUP BY r.Descuento";
                adapter.SelectCommand.Parameters.Clear();
                adapter.SelectCommand.Parameters.Add("@numero", SqlDbType.VarChar).Value = strNumero;
                adapter.Fill(dtbDctos);
                // Only valordescuento from this result is used, as the DESCUENTO line; unlike the
                // tax query, it applies the percent to the full line value.
                adapter.SelectCommand.CommandText = @"SELECT SUM(Valor) as subtotal, 
                                      SUM((Valor * Cantidad) * (Descuento/100)) as valordescuento
                                      FROM Remisiones2
                                      WHERE Numero = @numero";
                adapter.SelectCommand.Parameters.Clear();
                adapter.SelectCommand.Parameters.Add("@numero", SqlDbType.VarChar).Value = strNumero;
                adapter.Fill(dtbTotDctos);
                // The printer set for the logged-in user is applied first; a non-empty
                // nombreimpresorafacturas app setting then overrides it.
                String vImpresora = clsUsuario.nombreimpresora(drarolorLogin.IdUsuario);
                if (vImpresora != "")
                {
                    PrintDocument1.PrinterSettings.PrinterName = vImpresora;
                }
                string fpImp = ConfigurationManager.AppSettings["nombreimpresorafacturas"];
                if (!string.IsNullOrEmpty(fpImp))
                {
                    PrintDocument1.PrinterSettings.PrinterName = fpImp;
                }
                // The receipt is assembled in the editor's Text property, one line at a time.
                MemoEdit memoEdit1 = new MemoEdit();
                String strImprimir = "";
                // Despite its name, valordescuento accumulates the rounded line subtotals and is
                // printed as SUBTOTAL.
                decimal valordescuento = 0;
                decimal descuentogeneral = 0;
                int intMargenLetra = 39;
                // The width returned for the printer replaces the default 39 and is then clamped
                // to 32..48 characters; most column widths below are written as offsets from 48.
                intMargenLetra = clsImpresoras.margeimpresora(PrintDocument1.PrinterSettings.PrinterName);
                if (intMargenLetra > 48) intMargenLetra = 48;
                if (intMargenLetra < 32) intMargenLetra = 32;

                if (dtbTotDctos.Rows.Count > 0)
                {
                    // A NULL sum leaves descuentogeneral at 0, because TryParse fails on the empty
                    // string.
                    decimal.TryParse(dtbTotDctos.Rows[0]["valordescuento"].ToString(), out descuentogeneral);
                    descuentogeneral = Math.Round(descuentogeneral, 0);
                }
                //Informacion de la Empresa
                if (dtbEmpresa.Rows.Count > 0)
                {
                    //Encabezado
                    strImprimir = !string.IsNullOrEmpty(ConfigurationManager.AppSettings["nombrecomercial"]) ? ConfigurationManager.AppSettings["nombrecomercial"].ToString() : dtbEmpresa.Rows[0]["NombreComercial"].ToString();
                    // Centering works by right-aligning the text in a field of (width + length)/2
                    // and then padding to the width. Example: width 40 and "NIT: 123" (8 chars)
                    // give a field of 24, so 16 spaces come before it; text longer than the width
                    // is not cut.
                    memoEdit1.Text += string.Format("{0," + ((intMargenLetra + strImprimir.Length) / 2).ToString() + "}", strImprimir).PadRight(intMargenLetra) + Environment.NewLine;
                    strImprimir = "NIT: " + dtbEmpresa.Rows[0]["Nit"].ToString();
                    memoEdit1.Text += string.Format("{0," + ((intMargenLetra + strImprimir.Length) / 2).ToString() + "}", strImprimir).PadRight(intMargenLetra) + Environment.NewLine;
                    strImprimir = dtbEmpresa.Rows[0]["RazonSocial"].ToString();
                    memoEdit1.Text += string.Format("{0," + ((intMargenLetra + strImprimir.Length) / 2).ToString() + "}", strImprimir).PadRight(intMargenLetra) + Environment.NewLine;
                    strImprimir = dtbEmpresa.Rows[0]["Direccion"].ToString();
                    memoEdit1.Text += string.Format("{0," + ((intMargenLetra + strImprimir.Length) / 2).ToString() + "}", strImprimir).PadRight(intMargenLetra) + Environment.NewLine;
                    // The telephone, mobile and email lines are printed only when their column is
                    // non-empty.
                    if (dtbEmpresa.Rows[0]["Telefono"].ToString() != "")
                    {
                        strImprimir = "TELEFONO: " + dtbEmpresa.Rows[0]["Telefono"].ToString();
                        memoEdit1.Text += string.Format("{0," + ((intMargenLetra + strImprimir.Length) / 2).ToString() + "}", strImprimir).PadRight(intMargenLetra) + Environment.NewLine;
                    }
                    if (dtbEmpresa.Rows[0]["Celular"].ToString() != "")
                    {
                        strImprimir = "CELULAR: " + dtbEmpresa.Rows[0]["Celular"].ToString();
                        memoEdit1.Text += string.Format("{0," + ((intMargenLetra + strImprimir.Length) / 2).ToString() + "}", strImprimir).PadRight(intMargenLetra) + Environment.NewLine;
                    }
                    if (dtbEmpresa.Rows[0]["email"].ToString() != "")
                    {
                        strImprimir = "EMAIL: " + dtbEmpresa.Rows[0]["email"].ToString();
                        memoEdit1.Text += string.Format("{0," + ((intMargenLetra + strImprimir.Length) / 2).ToString() + "}", strImprimir).PadRight(intMargenLetra) + Environment.NewLine;
                    }
                }
                // Each separator line is its short prefix padded with the same character to the
                // full width.
                memoEdit1.Text += "===".PadRight(intMargenLetra, '=') + Environment.NewLine;
                //Encabezado del Comprobante
                strImprimir = "REMISION: " + strNumero;
                memoEdit1.Text += strImprimir + Environment.NewLine;
                if (dtbComprobanteE.Rows.Count > 0)
                {
                    strImprimir = "FECHA:  " + dtbComprobanteE.Rows[0]["Fecha"].ToString();
                    memoEdit1.Text += strImprimir + Environment.NewLine;
                    strImprimir = "VENDEDOR:  " + dtbComprobanteE.Rows[0]["Vendedor"].ToString();
                    memoEdit1.Text += strImprimir + Environment.NewLine;
                    // bool.Parse throws on a NULL Anulado, which reads as an empty string, so the
                    // method ends in the catch block with nothing printed.
                    if (bool.Parse(dtbComprobanteE.Rows[0]["Anulado"].ToString()) == true)
                    {
                        strImprimir = "===DOCUMENTO ANULADO===";
                        memoEdit1.Text += string.Format("{0," + ((intMargenLetra + strImprimir.Length) / 2).ToString() + "}", strImprimir).PadRight(intMargenLetra) + Environment.NewLine;
                    }
                    memoEdit1.Text += "---".PadRight(intMargenLetra, '-') + Environment.NewLine;
                    strImprimir = "CLIENTE:    " + dtbComprobanteE.Rows[0]["NombreCliente"].ToString();
                    memoEdit1.Text += strImprimir + Environment.NewLine;
                    // The dv check digit, when present, is appended after a hyphen.
                    strImprimir = string.IsNullOrEmpty(dtbComprobanteE.Rows[0]["dv"].ToString()) ? "CEDULA/NIT: " + dtbComprobanteE.Rows[0]["IdCliente"].ToString() : "CEDULA/NIT: " + dtbComprobanteE.Rows[0]["IdCliente"].ToString() + "-" + dtbComprobanteE.Rows[0]["dv"].ToString();
                    memoEdit1.Text += strImprimir + Environment.NewLine;
                    // The phone and address lines are left out for this one client id.
                    if (dtbComprobanteE.Rows[0]["IdCliente"].ToString() != "222222222222")
                    {
                        strImprimir = "TELEFONO:   " + dtbComprobanteE.Rows[0]["Telefono"].ToString();
                        memoEdit1.Text += strImprimir + Environment.NewLine;
                        strImprimir = "DIRECCION:  " + dtbComprobanteE.Rows[0]["Direccion"].ToString();
                        memoEdit1.Text += strImprimir + Environment.NewLine;
                    }
                }
                memoEdit1.Text += "==".PadRight(intMargenLetra, '=') + Environment.NewLine;
                //Detalle del comprobante
                int deci = int.Parse(drarolorLogin.NumDecimalInventario);
                // Widths above 32 use a two-line item layout; exactly 32 uses a compact layout
                // with quantity, description and line total.
                if (intMargenLetra > 32)
                {
                    // The description column shrinks by the amount the width is below 48; at width
                    // 40, "|DESCR" is padded to 9.
                    memoEdit1.Text += "CODIGO".PadRight(7) + "|DESCR".PadRight(17 - (48 - intMargenLetra)) + "|UND".PadRight(6) + "|CANT".PadRight(6) + "|VALOR".PadRight(6) + "|TOTAL".PadRight(6) + Environment.NewLine;
                    memoEdit1.Text += "-----".PadRight(intMargenLetra, '-') + Environment.NewLine;
                    for (int i = 0; i < dtbComprobanteD.Rows.Count; i++)
                    {
                        // Descriptions longer than 40-(48-width) characters, which is 32 at width
                        // 40, are cut to that length; shorter ones are printed trimmed.
                        if (dtbComprobanteD.Rows[i]["Descripcion"].ToString().Length > (40 - (48 - intMargenLetra)))
                            memoEdit1.Text += dtbComprobanteD.Rows[i]["IdReferencia"].ToString().Trim().PadRight(8) + dtbComprobanteD.Rows[i]["Descripcion"].ToString().Substring(0, 40 - (48 - intMargenLetra)).PadRight((30 - (48 - intMargenLetra))) + Environment.NewLine;
                        else
                            memoEdit1.Text += dtbComprobanteD.Rows[i]["IdReferencia"].ToString().Trim().PadRight(8) + dtbComprobanteD.Rows[i]["Descripcion"].ToString().Trim() + Environment.NewLine;
                        // The second item line holds the unit, the quantity with the configured
                        // decimals, the unit price and the line subtotal, in fixed-width columns
                        // separated by $.
                        memoEdit1.Text += dtbComprobanteD.Rows[i]["IdUnidad"].ToString().Trim().PadRight(8) +
                                          decimal.Parse(dtbComprobanteD.Rows[i]["Cantidad"].ToString()).ToString("n" + deci).PadRight(7) + "$" +
                                          decimal.Parse(dtbComprobanteD.Rows[i]["Valor"].ToString()).ToString("n0").PadRight(10) + "$" +
                                          decimal.Parse(dtbComprobanteD.Rows[i]["Subtotal"].ToString()).ToString("n0").PadRight(9) + Environment.NewLine;
                        // Each line subtotal is rounded to whole units before summing, so SUBTOTAL
                        // can differ from the rounded sum of the exact values.
                        valordescuento += Math.Round(decimal.Parse(dtbComprobanteD.Rows[i]["SubTotal"].ToString()), 0);
                    }
                }
                else
                {
                    //Caso especial para impresoras de 32 caracteres se vuelve un formato especial
                    memoEdit1.Text += "CANT".PadRight(5) + "|DESCRIPCION".PadRight(26) + "|VALOR".PadRight(10) + Environment.NewLine;
                    memoEdit1.Text += "-----".PadRight(intMargenLetra, '-') + Environment.NewLine;
                    for (int i = 0; i < dtbComprobanteD.Rows.Count; i++)
                    {
                        // Both branches print the same two lines; they differ only in cutting the
                        // description to 28 characters.
                        if (dtbComprobanteD.Rows[i]["Descripcion"].ToString().Length <= 28)
                        {
                            memoEdit1.Text += decimal.Parse(dtbComprobanteD.Rows[i]["Cantidad"].ToString()).ToString("n0").PadRight(4) + dtbComprobanteD.Rows[i]["Descripcion"].ToString().PadRight(28) + Environment.NewLine;
                            // The line total is indented 20 spaces under the description.
                            memoEdit1.Text += " ".PadRight(20) + "$ " + decimal.Parse(dtbComprobanteD.Rows[i]["SubTotal"].ToString()).ToString("n0") + Environment.NewLine;
                        }
                        else
                        {
                            memoEdit1.Text += decimal.Parse(dtbComprobanteD.Rows[i]["Cantidad"].ToString()).ToString("n0").PadRight(4) + dtbComprobanteD.Rows[i]["Descripcion"].ToString().Substring(0, 28).PadRight(28) + Environment.NewLine;
                            memoEdit1.Text += " ".PadRight(20) + "$ " + decimal.Parse(dtbComprobanteD.Rows[i]["SubTotal"].ToString()).ToString("n0") + Environment.NewLine;
                        }
                        valordescuento += Math.Round(decimal.Parse(dtbComprobanteD.Rows[i]["SubTotal"].ToString()), 0);
                    }
                }
                memoEdit1.Text += "---".PadRight(intMargenLetra, '-') + Environment.NewLine;
                //Detalle de valores
                strImprimir = "SUBTOTAL: ".PadRight(34 - (48 - intMargenLetra)) + "$ " + valordescuento.ToString("n0");
                memoEdit1.Text += strImprimir + Environment.NewLine;
                strImprimir = "DESCUENTO: ".PadRight(34 - (48 - intMargenLetra)) + "$ " + descuentogeneral.ToString("n0");
                memoEdit1.Text += strImprimir + Environment.NewLine;
                // This amount is the difference of the two rounded figures printed above.
                strImprimir = "SUBT - DESCUENTO: ".PadRight(34 - (48 - intMargenLetra)) + "$ " + (valordescuento - descuentogeneral).ToString("n0");
                memoEdit1.Text += strImprimir + Environment.NewLine;
                // With no header row, the total prints as 0.
                if (dtbTotales.Rows.Count > 0)
                    strImprimir = "TOTAL: ".PadRight(34 - (48 - intMargenLetra)) + "$ " + decimal.Parse(dtbTotales.Rows[0]["total"].ToString()).ToString("n0");
                else
                    strImprimir = "TOTAL: ".PadRight(34 - (48 - intMargenLetra)) + "$ " + 0.ToString("n0");
                memoEdit1.Text += strImprimir.PadRight(intMargenLetra) + Environment.NewLine;
                memoEdit1.Text += "==".PadRight(intMargenLetra, '=') + Environment.NewLine;
                //Discriminacion Descuentos
                if (dtbDctos.Rows.Count > 0)
                {
                    strImprimir = "DISCRIMINACION DE DESCUENTOS";
                    memoEdit1.Text += string.Format("{0," + ((intMargenLetra + strImprimir.Length) / 2).ToString() + "}", strImprimir).PadRight(intMargenLetra) + Environment.NewLine;
                    // The BASE column narrows with the width in the same way as the item columns.
                    memoEdit1.Text += "% DESCTO".PadRight(10) + "BASE".PadRight(22 - (48 - intMargenLetra)) + "VLR DSCTO".PadRight(10) + Environment.NewLine;
                    memoEdit1.Text += "-----".PadRight(intMargenLetra, '-') + Environment.NewLine;
                    for (int i = 0; i < dtbDctos.Rows.Count; i++)
                    {
                        // The percent is printed with its stored decimals and no number format.
                        memoEdit1.Text += decimal.Parse(dtbDctos.Rows[i]["Descuento"].ToString()).ToString().PadRight(6) + "$ " +
                                          decimal.Parse(dtbDctos.Rows[i]["BaseDescuento"].ToString()).ToString("n0").PadRight(20 - (48 - intMargenLetra)) + " $ " +
                                          decimal.Parse(dtbDctos.Rows[i]["ValorDescuento"].ToString()).ToString("n0").PadRight(8) + Environment.NewLine;
                    }
                    memoEdit1.Text += "==".PadRight(intMargenLetra, '=') + Environment.NewLine;
                }
                //Discriminacion Impuestos
                if (dtbImpuestos.Rows.Count > 0)
                {
                    strImprimir = "DISCRIMINACION DE IMPUESTOS";
                    memoEdit1.Text += string.Format("{0," + ((intMargenLetra + strImprimir.Length) / 2).ToString() + "}", strImprimir).PadRight(intMargenLetra) + Environment.NewLine;
                    memoEdit1.Text += "% IMPUEST".PadRight(15) + "BASE".PadRight(22 - (48 - intMargenLetra)) + "VLR IMPTO".PadRight(10) + Environment.NewLine;
                    memoEdit1.Text += "-----".PadRight(intMargenLetra, '-') + Environment.NewLine;
                    for (int i = 0; i < dtbImpuestos.Rows.Count; i++)
                    {
                        // The padding applies to the " %" suffix, so the length of the percent
                        // number itself shifts the following columns.
                        memoEdit1.Text += decimal.Parse(dtbImpuestos.Rows[i]["porcentaje"].ToString()).ToString() + " %".PadRight(12) + " $ " +
                                          decimal.Parse(dtbImpuestos.Rows[i]["base"].ToString()).ToString("n0").PadRight(20 - (48 - intMargenLetra)) +
                                          "$ " + decimal.Parse(dtbImpuestos.Rows[i]["valorimpuesto"].ToString()).ToString("n0").PadRight(8) + Environment.NewLine;
                    }
                    memoEdit1.Text += "==".PadRight(intMargenLetra, '=') + Environment.NewLine;
                }
                //Observacion Tipo de Empresa
                if (dtbEmpresa.Rows.Count > 0)
                {
                    // The company type description is uppercased, and the spelling RESPOSABLE is
                    // replaced with RESPONSABLE before centering.
                    strImprimir = dtbEmpresa.Rows[0]["descriptipoempresa"].ToString().ToUpper().Replace("RESPOSABLE", "RESPONSABLE");
                    memoEdit1.Text += string.Format("{0," + ((intMargenLetra + strImprimir.Length) / 2).ToString() + "}", strImprimir).PadRight(intMargenLetra) + Environment.NewLine;
                }
                memoEdit1.Text += "==".PadRight(intMargenLetra, '=') + Environment.NewLine;
                //Cantidad de articulos
                if (dtbCantidad.Rows.Count > 0)
                {
                    decimal canArt;
                    // This line is skipped when the sum is NULL, which happens when no line has a
                    // positive Valor.
                    if (decimal.TryParse(dtbCantidad.Rows[0]["items"].ToString(), out canArt))
                    {
                        memoEdit1.Text += "CANT. ART: " + canArt.ToString("n" + deci).PadRight(18 - (48 - intMargenLetra)) + Environment.NewLine;
                    }
                }
                memoEdit1.Text += "==".PadRight(intMargenLetra, '=') + Environment.NewLine;
                //Datos Adicionales del formato
                if (dtbComprobanteE.Rows.Count > 0 && !string.IsNullOrWhiteSpace(dtbComprobanteE.Rows[0]["Observaciones"].ToString()))
                {

                    memoEdit1.Text += "==".PadRight(intMargenLetra, '=') + Environment.NewLine;
                    memoEdit1.Text += dtbComprobanteE.Rows[0]["Observaciones"].ToString().PadRight(intMargenLetra) + Environment.NewLine;
                    memoEdit1.Text += (char)29 + Environment.NewLine;
                }
                memoEdit1.Text += "==".PadRight(intMargenLetra, '=') + Environment.NewLine;
                //Datos de Software
                strImprimir = "Software de facturacion SISTEMAS POS";
                memoEdit1.Text += string.Format("{0," + ((intMargenLetra + strImprimir.Length) / 2).ToString() + "}", strImprimir).PadRight(intMargenLetra) + Environment.NewLine;
                strImprimir = "Distribuido por SISTEMAS SELRAZO S.A.S";
                memoEdit1.Text += string.Format("{0," + ((intMargenLetra + strImprimir.Length) / 2).ToString() + "}", strImprimir).PadRight(intMargenLetra) + Environment.NewLine;
                strImprimir = "NIT. 900.000.000-0";
                memoEdit1.Text += string.Format("{0," + ((intMargenLetra + strImprimir.Length) / 2).ToString() + "}", strImprimir).PadRight(intMargenLetra) + Environment.NewLine;
                memoEdit1.Text += "-----".PadRight(intMargenLetra, '-') + Environment.NewLine;
                // Seven lines, each holding a GS character, end the receipt text.
                for (int i = 0; i < 7; i++)
                {
                    memoEdit1.Text += (char)29 + Environment.NewLine;
                }

                // The printer-specific count adds that many more lines, each made of two spaces,
                // GS and a space; a count of zero or less adds none.
                int cantlines = clsImpresoras.cantidadlineas(PrintDocument1.PrinterSettings.PrinterName);
                for (int i = 1; i <= cantlines; i++)
                {
                    memoEdit1.Text += "  " + (char)29 + " " + Environment.NewLine;
                }

                string GS = Convert.ToString((char)29);
                string ESC = Convert.ToString((char)27);
                // ESC @ followed by GS V 1 is the ESC/POS initialize and cut sequence; it is sent
                // only in raw mode.
                string comandoCortar = ESC + "@";
                comandoCortar += GS + "V" + (char)1;
                // Print type "2" renders through PCPrint with the monospaced Consolas 9 font and
                // margins of 1, so the padded columns stay aligned; any other value sends the text
                // raw.
                if (drarolorLogin.TipoImpresion == "2")
                {
                    PrintDocument1.PrinterFont = new Font("Consolas", 9);
                    PrintDocument1.TextToPrint = memoEdit1.Text;
                    PrintDocument1.OriginAtMargins = false;
                    PrintDocument1.DefaultPageSettings.Margins.Left = 1;
                    PrintDocument1.DefaultPageSettings.Margins.Right = 1;
                    PrintDocument1.DefaultPageSettings.Margins.Top = 1;
                    PrintDocument1.DefaultPageSettings.Margins.Bottom = 1;
                    PrintDocument1.Print();
                }
                else
                {
                    // The text and the cut command are sent as two separate raw jobs to the same
                    // printer name.
                    RawPrinterHelper.SendStringToPrinter(PrintDocument1.PrinterSettings.PrinterName, memoEdit1.Text);
                    RawPrinterHelper.SendStringToPrinter(PrintDocument1.PrinterSettings.PrinterName, comandoCortar);
                }
                memoEdit1.Dispose();
                return memoEdit1.Text;
            }
            catch (Exception Ex)
            {
                // Any exception thrown while querying, formatting or printing is shown in a modal
                // error form, and the method then returns an empty string.
                frmErrores f = new frmErrores(Ex);
                f.BringToFront(); f.ShowDialog(); f.Dispose();
                return "";
            }
            finally
            {
                // This runs on both the success and the error path, and the connection is closed
                // only if it reached the open state.
                if (connection.State == ConnectionState.Open) connection.Close();
                adapter.Dispose();
                connection.Dispose();
                dtbComprobanteD.Dispose();
                dtbComprobanteE.Dispose();
                dtbEmpresa.Dispose();
                dtbTotales.Dispose();
                dtbCantidad.Dispose();
                dtbImpuestos.Dispose();
                dtbTotDctos.Dispose();
                dtbValida.Dispose();
                PrintDocument1.Dispose();
            }
        }
    }
}
