/*
 * Builds a plain-text receipt for one merchandise purchase and sends it straight to a printer as
 * raw text. The click handler takes the purchase number from txtNumero and runs four queries over
 * one connection: company data, the purchase header with supplier and user, the detail lines, and
 * the totals. It then picks the printer, first from the user's setting and then from the
 * application config. It lays the receipt out in columns sized to that printer's width, gathers
 * the text in a MemoEdit, and sends it followed by an ESC/POS reset and cut. Errors are shown in
 * frmErrores, and a finally block releases the connection, adapter, tables and print document.
 */
using DevExpress.XtraPrinting;
using ribiLicencia;
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using DevExpress.Utils;
using DevExpress.XtraBars;
using System.Drawing.Printing;using SELRAZO.ReglasNegocio;
using RawPrint;

namespace SELRAZO.Formularios
{
    public partial class drarolorComprasMercancia : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Prints the purchase whose number is in txtNumero. Every query, format and print error is
        /// caught here and shown in a dialog, so the caller never sees an exception.
        /// </summary>
        private void bbImprimirTirilla_ItemClick(object sender, ItemClickEventArgs e)
        {

            SqlConnection Conexion = new SqlConnection();
            SqlDataAdapter cmd = new SqlDataAdapter();
            DataTable dtConsulta = new DataTable();
            DataTable dtDetalle = new DataTable();
            DataTable dtInformacion = new DataTable();
            DataTable dtTotales = new DataTable();
            // Only its PrinterSettings.PrinterName is used, to choose the target printer and look
            // up its width; the document itself is never printed.
            PC.PCPrint pd = new PC.PCPrint();

            try
            {
                // An empty number returns before the connection opens; the finally block still
                // runs and disposes the unopened objects.
                if (string.IsNullOrEmpty(txtNumero.Text))
                    return;
                Conexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;

                Conexion.Open();
                // One SqlCommand is reused for all four queries, so the parameters are cleared
                // before each new query; otherwise a second @numero would be added beside the
                // first.
                cmd.SelectCommand = new SqlCommand();
                cmd.SelectCommand.Connection = Conexion;
                // TOP 1 takes a single company row; if the table is empty, the whole company
                // header block below is skipped.
                cmd.SelectCommand.CommandText = string.Format(@"SELECT TOP 1 te.Nit, te.RazonSocial, te.NombreComercial, te.Direccion, te.Telefono, te.Celular, te.Logo, te.email, te.TipoEmpresa, (select descripcion from tipoempresa where codigo=te.TipoEmpresa) as descriptipoempresa
                                                                        FROM InformacionEmpresa te");
                cmd.Fill(dtConsulta);

                cmd.SelectCommand.Parameters.Clear();
                // With INNER JOIN, a purchase whose Nit has no matching supplier returns no row,
                // and the supplier block is then left out. With LEFT JOIN, a missing user still
                // yields the row.
                cmd.SelectCommand.CommandText = string.Format(@"select   en.IdUsuario, UPPER(u.Descripcion) as Usuario, en.Fecha, en.NumFactura,
	                                                                        en.Nit,  p.razonsocial, p.Direccion, p.Telefono1, en.Anulado
                                                                        from Compras1 en
                                                                        INNER JOIN Proveedores p on en.Nit=p.nit 
                                                                        left JOIN Usuarios u on u.IdUsuario=en.IdUsuario  
                                                                        where en.Numero=@numero");
                cmd.SelectCommand.Parameters.AddWithValue("numero", txtNumero.Text);
                cmd.Fill(dtInformacion);

                cmd.SelectCommand.Parameters.Clear();
                // SubTotal is computed in SQL as Cantidad * Valor for each line; ordering by ID
                // prints the lines in stored order.
                cmd.SelectCommand.CommandText = string.Format(@"select IdReferencia, Descripcion, Cantidad, Valor	,  (Cantidad * Valor) as SubTotal	
		                                                            from Compras2
		                                                            where Numero=@numero 
		                                                            order by ID");
                cmd.SelectCommand.Parameters.AddWithValue("numero", txtNumero.Text);
                cmd.Fill(dtDetalle);

                cmd.SelectCommand.Parameters.Clear();
                // The totals section later reads Rows[0] of this table with no count check, so a
                // number with no Compras1 row throws and ends in the error dialog.
                cmd.SelectCommand.CommandText = string.Format(@"select  en.subtotal, en.flete, en.totaldescuento, en.total, en.totaliva, en.retefuente, en.reteica, en.reteiva
                                                                            from Compras1 en	
                                                                            where en.Numero=@numero");
                cmd.SelectCommand.Parameters.AddWithValue("numero", txtNumero.Text);
                cmd.Fill(dtTotales);

                cmd.SelectCommand.Parameters.Clear();


                // The user's own printer is set first; a non-empty nombreimpresorafacturas app
                // setting then overwrites it, so the config value wins when both exist.
                string impresoraUsuario = ReglasNegocio.clsUsuario.nombreimpresora(drarolorLogin.IdUsuario);
                if (impresoraUsuario != "")
                {
                    pd.PrinterSettings.PrinterName = impresoraUsuario;
                }

                string NombreImpresora = System.Configuration.ConfigurationManager.AppSettings["nombreimpresorafacturas"];
                if (!string.IsNullOrEmpty(NombreImpresora))
                {
                    pd.PrinterSettings.PrinterName = NombreImpresora;
                }
                // Serves only as a text buffer; it is never shown and is disposed after sending.
                DevExpress.XtraEditors.MemoEdit MemoEdit1 = new DevExpress.XtraEditors.MemoEdit();


                string InformacionLinea = "";
                // The initial 39 is always replaced by the printer's configured width, which is
                // then clamped to 32 to 48 characters.
                int longitudletra = 39;
                longitudletra = clsImpresoras.margeimpresora(pd.PrinterSettings.PrinterName);
                if (longitudletra > 48)
                    longitudletra = 48;
                if (longitudletra < 32)
                    longitudletra = 32;
                if (dtConsulta.Rows.Count > 0)
                {
                    // The format "{0,N}" right-aligns the text in N characters, with N = (width +
                    // length) / 2, and PadRight fills the rest, which centres it. For example,
                    // width 40 and a 10-character name gives N = 25, so 15 spaces come before it
                    // and 15 after. Text longer than the width is neither centred nor cut.
                    InformacionLinea = dtConsulta.Rows[0]["NombreComercial"].ToString();
                    MemoEdit1.Text = MemoEdit1.Text +
                    string.Format("{0," + ((longitudletra + InformacionLinea.Length) / 2).ToString() + "}", InformacionLinea).PadRight(longitudletra) +
                        System.Environment.NewLine;
                    InformacionLinea = "NIT: " + dtConsulta.Rows[0]["Nit"].ToString();
                    MemoEdit1.Text = MemoEdit1.Text +
                        string.Format("{0," + ((longitudletra + InformacionLinea.Length) / 2).ToString() + "}", InformacionLinea).PadRight(longitudletra) +
                        System.Environment.NewLine;
                    InformacionLinea = dtConsulta.Rows[0]["RazonSocial"].ToString();
                    MemoEdit1.Text = MemoEdit1.Text +
                        string.Format("{0," + ((longitudletra + InformacionLinea.Length) / 2).ToString() + "}", InformacionLinea).PadRight(longitudletra) +
                        System.Environment.NewLine;
                    InformacionLinea = dtConsulta.Rows[0]["Direccion"].ToString();
                    MemoEdit1.Text = MemoEdit1.Text +
                        string.Format("{0," + ((longitudletra + InformacionLinea.Length) / 2).ToString() + "}", InformacionLinea).PadRight(longitudletra) +
                        System.Environment.NewLine;
                    // The phone and cell lines are printed only when those fields are non-empty.
                    if (dtConsulta.Rows[0]["Telefono"].ToString() != "")
                    {
                        InformacionLinea = "TELEFONO: " + dtConsulta.Rows[0]["Telefono"].ToString();
                        MemoEdit1.Text = MemoEdit1.Text +
                            string.Format("{0," + ((longitudletra + InformacionLinea.Length) / 2).ToString() + "}", InformacionLinea).PadRight(longitudletra) +
                            System.Environment.NewLine;
                    }
                    if (dtConsulta.Rows[0]["Celular"].ToString() != "")
                    {
                        InformacionLinea = "CELULAR: " + dtConsulta.Rows[0]["Celular"].ToString();
                        MemoEdit1.Text = MemoEdit1.Text +
                            string.Format("{0," + ((longitudletra + InformacionLinea.Length) / 2).ToString() + "}", InformacionLinea).PadRight(longitudletra) +
                            System.Environment.NewLine;
                    }
                }
                MemoEdit1.Text = MemoEdit1.Text + "".PadRight(longitudletra, '=') + System.Environment.NewLine;
                InformacionLinea = "COMPRA MERCANCIA";
                MemoEdit1.Text = MemoEdit1.Text +
                    string.Format("{0," + ((longitudletra + InformacionLinea.Length) / 2).ToString() + "}", InformacionLinea).PadRight(longitudletra) +
                    System.Environment.NewLine;
                // These lines are left-aligned and not padded, so long values simply run past the
                // width.
                InformacionLinea = "NUMERO: " + txtNumero.Text;
                MemoEdit1.Text = MemoEdit1.Text +
                    InformacionLinea +
                    System.Environment.NewLine;
                if (dtInformacion.Rows.Count > 0)
                {
                    InformacionLinea = "FACTURA: " + dtInformacion.Rows[0]["NumFactura"].ToString();
                    MemoEdit1.Text = MemoEdit1.Text +
                        InformacionLinea +
                        System.Environment.NewLine;
                    InformacionLinea = "FECHA:  " + dtInformacion.Rows[0]["Fecha"].ToString();
                    MemoEdit1.Text = MemoEdit1.Text +
                        InformacionLinea +
                        System.Environment.NewLine;
                    MemoEdit1.Text = MemoEdit1.Text + "".PadRight(longitudletra, '-') + System.Environment.NewLine;
                    InformacionLinea = "PROVEEDOR:    " + dtInformacion.Rows[0]["razonsocial"].ToString();
                    MemoEdit1.Text = MemoEdit1.Text +
                        InformacionLinea +
                        System.Environment.NewLine;
                    InformacionLinea = "CEDULA/NIT: " + dtInformacion.Rows[0]["Nit"].ToString();
                    MemoEdit1.Text = MemoEdit1.Text +
                        InformacionLinea +
                        System.Environment.NewLine;
                    InformacionLinea = "TELEFONO:   " + dtInformacion.Rows[0]["Telefono1"].ToString();
                    MemoEdit1.Text = MemoEdit1.Text +
                        InformacionLinea +
                        System.Environment.NewLine;
                    InformacionLinea = "DIRECCIÓN:  " + dtInformacion.Rows[0]["Direccion"].ToString();
                    MemoEdit1.Text = MemoEdit1.Text +
                        InformacionLinea +
                        System.Environment.NewLine;
                }
                MemoEdit1.Text = MemoEdit1.Text + "".PadRight(longitudletra, '=') + System.Environment.NewLine;
                // The column widths add up to the printer width: 8 + (30 - (48 - w)) + 10 = w. So
                // w = 48 gives 8 + 30 + 10, and w = 40 gives 8 + 22 + 10.
                MemoEdit1.Text = MemoEdit1.Text + "CANT".PadRight(8) +
                    "|DESCRIPCION".PadRight(30 - (48 - longitudletra)) +
                    "|VALOR".PadRight(10) +
                    System.Environment.NewLine;
                MemoEdit1.Text = MemoEdit1.Text + "".PadRight(longitudletra, '-') + System.Environment.NewLine;
                int NumDecimales = 0;
                // Widths 33 to 48 use the one-line layout; only the minimum width of 32 uses the
                // two-line layout below.
                if (longitudletra > 32)
                {
                    // The quantity is shown in currency format with the configured number of
                    // inventory decimals; a non-numeric setting throws here.
                    NumDecimales = int.Parse(drarolorLogin.NumDecimalInventario);
                    for (int i = 0; i < dtDetalle.Rows.Count; i++)
                    {
                        // A description fits if its length is at most the column width minus one,
                        // which keeps at least one space before the amount. At w = 48 the limit is
                        // 29 characters in a 30-character column.
                        if (dtDetalle.Rows[i]["Descripcion"].ToString().Length <= (29 - (48 - longitudletra)))
                        {
                            InformacionLinea = decimal.Parse(dtDetalle.Rows[i]["Cantidad"].ToString()).ToString("c" + NumDecimales).PadRight(8) +
                                dtDetalle.Rows[i]["Descripcion"].ToString().PadRight(30 - (48 - longitudletra)) +
                                "$ " + decimal.Parse(dtDetalle.Rows[i]["SubTotal"].ToString()).ToString("c0").PadRight(9) +
                                System.Environment.NewLine;
                            MemoEdit1.Text = MemoEdit1.Text +
                                InformacionLinea;
                        }
                        else
                        {
                            // Longer descriptions are cut to the same limit before padding, so
                            // each item stays on one line.
                            InformacionLinea = decimal.Parse(dtDetalle.Rows[i]["Cantidad"].ToString()).ToString("c" + NumDecimales).PadRight(8) +
                                dtDetalle.Rows[i]["Descripcion"].ToString().Substring(0, (29 - (48 - longitudletra))).PadRight(30 - (48 - longitudletra)) +
                                "$ " + decimal.Parse(dtDetalle.Rows[i]["SubTotal"].ToString()).ToString("c0").PadRight(9) +
                                System.Environment.NewLine;
                            MemoEdit1.Text = MemoEdit1.Text +
                                InformacionLinea;
                        }
                    }
                }
                else
                {
                    // At width 32 each item takes two lines: the quantity padded to 4 plus the
                    // description padded to 28 fills all 32 characters, and the amount goes on the
                    // next line after 20 spaces.
                    for (int i = 0; i < dtDetalle.Rows.Count; i++)
                    {
                        if (dtDetalle.Rows[i]["Descripcion"].ToString().Length <= 28)
                        {
                            InformacionLinea = decimal.Parse(dtDetalle.Rows[i]["Cantidad"].ToString()).ToString("c0").PadRight(4) +
                                dtDetalle.Rows[i]["Descripcion"].ToString().PadRight(28) +
                                System.Environment.NewLine;
                            MemoEdit1.Text = MemoEdit1.Text +
                                InformacionLinea;
                            InformacionLinea = " ".PadRight(20) +
                                "$ " + decimal.Parse(dtDetalle.Rows[i]["SubTotal"].ToString()).ToString("c0") +
                                System.Environment.NewLine;
                            MemoEdit1.Text = MemoEdit1.Text +
                                InformacionLinea;
                        }
                        else
                        {
                            // Applying {0:c} to a string that is already formatted leaves it as
                            // is, so this line only differs from the branch above by truncating
                            // the description to 28 characters.
                            InformacionLinea = string.Format("{0:c}", decimal.Parse(dtDetalle.Rows[i]["Cantidad"].ToString()).ToString("c0")).PadRight(4) +
                                dtDetalle.Rows[i]["Descripcion"].ToString().Substring(0, 28).PadRight(28) +
                                System.Environment.NewLine;
                            MemoEdit1.Text = MemoEdit1.Text +
                                InformacionLinea;
                            InformacionLinea = " ".PadRight(20) +
                                "$ " + decimal.Parse(dtDetalle.Rows[i]["SubTotal"].ToString()).ToString("c0") +
                                System.Environment.NewLine;
                            MemoEdit1.Text = MemoEdit1.Text +
                                InformacionLinea;
                        }
                    }
                }
                MemoEdit1.Text = MemoEdit1.Text + "".PadRight(longitudletra, '-') + System.Environment.NewLine;

                // Each label is padded to w - 14 characters, leaving 14 for "$ " and the amount;
                // at w = 48 labels take 34 characters.
                InformacionLinea = "SUBTOTAL: ".PadRight(34 - (48 - longitudletra)) +
                    "$ " + decimal.Parse(dtTotales.Rows[0]["subtotal"].ToString()).ToString("c0");
                MemoEdit1.Text = MemoEdit1.Text +
                    InformacionLinea +
                    System.Environment.NewLine;
                InformacionLinea = "FLETE: ".PadRight(34 - (48 - longitudletra)) +
                    "$ " + decimal.Parse(dtTotales.Rows[0]["flete"].ToString()).ToString("c0");
                MemoEdit1.Text = MemoEdit1.Text +
                    InformacionLinea +
                    System.Environment.NewLine;
                InformacionLinea = "IMPUESTO: ".PadRight(34 - (48 - longitudletra)) +
                    "$ " + decimal.Parse(dtTotales.Rows[0]["totaliva"].ToString()).ToString("c0");
                MemoEdit1.Text = MemoEdit1.Text +
                    InformacionLinea +
                    System.Environment.NewLine;
                InformacionLinea = "DESCUENTO: ".PadRight(34 - (48 - longitudletra)) +
                    "$ " + decimal.Parse(dtTotales.Rows[0]["totaldescuento"].ToString()).ToString("c0");
                MemoEdit1.Text = MemoEdit1.Text +
                    InformacionLinea +
                    System.Environment.NewLine;
                InformacionLinea = "RETEFUENTE: ".PadRight(34 - (48 - longitudletra)) +
                    "$ " + decimal.Parse(dtTotales.Rows[0]["retefuente"].ToString()).ToString("c0");
                MemoEdit1.Text = MemoEdit1.Text +
                    InformacionLinea +
                    System.Environment.NewLine;
                InformacionLinea = "RETEIVA: ".PadRight(34 - (48 - longitudletra)) +
                    "$ " + decimal.Parse(dtTotales.Rows[0]["reteiva"].ToString()).ToString("c0");
                MemoEdit1.Text = MemoEdit1.Text +
                    InformacionLinea +
                    System.Environment.NewLine;
                InformacionLinea = "RETEICA: ".PadRight(34 - (48 - longitudletra)) +
                    "$ " + decimal.Parse(dtTotales.Rows[0]["reteica"].ToString()).ToString("c0");
                MemoEdit1.Text = MemoEdit1.Text +
                    InformacionLinea +
                    System.Environment.NewLine;
                InformacionLinea = "TOTAL: ".PadRight(34 - (48 - longitudletra)) +
                    "$ " + decimal.Parse(dtTotales.Rows[0]["total"].ToString()).ToString("c0");
                // Only the TOTAL line is padded to the full width.
                MemoEdit1.Text = MemoEdit1.Text +
                    InformacionLinea.PadRight(longitudletra) +
                    System.Environment.NewLine;

                MemoEdit1.Text = MemoEdit1.Text + "".PadRight(longitudletra, '-') + System.Environment.NewLine;

                // Four lines, each holding only control character 29 and a newline, end the text
                // body before the separate command string is sent.
                MemoEdit1.Text = MemoEdit1.Text + Convert.ToChar(29) + System.Environment.NewLine;
                MemoEdit1.Text = MemoEdit1.Text + Convert.ToChar(29) + System.Environment.NewLine;
                MemoEdit1.Text = MemoEdit1.Text + Convert.ToChar(29) + System.Environment.NewLine;
                MemoEdit1.Text = MemoEdit1.Text + Convert.ToChar(29) + System.Environment.NewLine;
                string GS = Convert.ToString((char)29);
                string ESC = Convert.ToString((char)27);
                string cmds = "";

                // ESC @ is the ESC/POS initialize command, and GS V 1 is the ESC/POS cut command.
                cmds = ESC + "@";
                cmds = cmds + GS + "V" + (char)1;

                // The receipt text and the command string go as two separate raw sends to the same
                // printer, text first, so the cut comes after the body.
                RawPrinterHelper.SendStringToPrinter(pd.PrinterSettings.PrinterName, MemoEdit1.Text);
                RawPrinterHelper.SendStringToPrinter(pd.PrinterSettings.PrinterName, cmds);
                // This is reached only on success; after an exception the MemoEdit is not disposed
                // here.
                MemoEdit1.Dispose();
            }
            catch (Exception ex)
            {
                // The dialog is modal, so the handler waits until the user closes it before the
                // finally block releases resources.
                frmErrores oFrmErrores = new frmErrores(ex);
                oFrmErrores.BringToFront();
                oFrmErrores.ShowDialog();
                oFrmErrores.Dispose();
            }
            finally
            {
                // The connection is open only if the code got past Open, so the state is checked
                // before Close. This block also runs after the early return for an empty number.
                if (Conexion.State == ConnectionState.Open)
                    Conexion.Close();
                cmd.Dispose();
                Conexion.Dispose();
                dtDetalle.Dispose();
                dtConsulta.Dispose();
                dtInformacion.Dispose();
                dtTotales.Dispose();
                pd.Dispose();
            }
        }
        /// <summary>
        /// Disposes the form's designer component container when called from Dispose, then lets the
        /// base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
