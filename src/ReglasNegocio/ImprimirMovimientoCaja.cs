/*
 * Prints a receipt for one cash-drawer movement, money in or out, on a narrow custom-size page as
 * soon as the object is constructed. The constructor stores the movement id and type in fields,
 * sets up the PrintDocument and printer, and calls Print, which raises pd_PrintPage during the
 * call. That handler reads the company details and the movement row from SQL Server, then draws
 * them top to bottom by advancing a running y position. The movement type picks both the title and
 * which amount column is shown. Errors in either stage are shown in an frmErrores dialog and not
 * passed to the caller.
 */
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
    class ImprimirMovimientoCaja
    {
        /// <summary>
        /// Holds the Graphics of the page being drawn. It is set in pd_PrintPage and disposed in
        /// the constructor's finally block after Print returns, so it stays null if no page was
        /// rendered.
        /// </summary>
        private Graphics g;
        string gnumero = "";
        /// <summary>
        /// Compared exactly with "entrada"; any other value, including a different casing, prints
        /// as an outflow.
        /// </summary>
        string gtipomovimiento = "";
        PrintDocument pd = new PrintDocument();
        /// <summary>
        /// Page length in hundredths of an inch, so 1400 gives a 14-inch page; the whole receipt
        /// must fit on this single page.
        /// </summary>
        int largopapel = 1400;
        int cantidadregistros = 3;

        System.Data.DataTable dtDetalle = new DataTable();

        /// <summary>
        /// Printing happens inside the constructor, so creating the object is all a caller does to
        /// print a receipt.
        /// </summary>
        public ImprimirMovimientoCaja(string pfactura, string TipoMovimiento)
        {
            try
            {
                gnumero = pfactura;
                gtipomovimiento = TipoMovimiento;

                PageSettings setting = new PageSettings();
                // PaperSize units are hundredths of an inch, so 260 by 1400 is a 2.6 by 14 inch
                // strip.
                setting.PaperSize = new PaperSize("Custom", 260, largopapel);
                pd.DefaultPageSettings = setting;
                pd.DefaultPageSettings.Margins.Left = 5;
                pd.DefaultPageSettings.Margins.Right = 0;
                pd.DefaultPageSettings.Margins.Bottom = 0;

                // Printer configured for the logged-in user. When the lookup returns null or
                // empty, the default printer in PrinterSettings is kept.
                string impresora = clsUsuario.nombreimpresora(drarolorLogin.IdUsuario);

                if (!string.IsNullOrEmpty(impresora))
                    pd.PrinterSettings.PrinterName = impresora;
                // The handler must be attached before Print, which raises PrintPage during the
                // call. HasMorePages is never set, so only one page is printed.
                pd.PrintPage += pd_PrintPage;
                pd.Print();
            }
            catch (Exception ex)
            {
                // Any failure during setup or printing is shown in a modal dialog and not
                // rethrown.
                frmErrores f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog();
                f.Dispose();
            }
            finally
            {
                if (g != null)
                    g.Dispose();
            }
        }
        private void pd_PrintPage(object sender, PrintPageEventArgs e)
        {
            SqlConnection conexion = new SqlConnection();
            SqlDataAdapter da = new SqlDataAdapter();
            DataTable dtEmpresa = new DataTable();
            DataTable dtFactura = new DataTable();
            DataTable dtProductos = new DataTable();
            DataTable dtCabeza = new DataTable();

            try
            {
                conexion.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                conexion.Open();

                da.SelectCommand = new SqlCommand();
                da.SelectCommand.Connection = conexion;
                // Only the first row of InformacionEmpresa is used for the header.
                da.SelectCommand.CommandText = string.Format("SELECT   Nit, RazonSocial, NombreComercial, Direccion, Telefono, Celular, Logo, email, TipoEmpresa FROM  InformacionEmpresa");
                da.Fill(dtEmpresa);

                da.SelectCommand.Parameters.Clear();
                // Reads one movement by id. The TOP 1 subqueries turn the user, provider and
                // payment codes into descriptions; when no match exists they yield NULL, which
                // prints as empty text.
                da.SelectCommand.CommandText = string.Format(@"select concepto, caja,  fecha, IdUsuario, ingreso, salida, numeroapertura, (SELECT TOP 1 u.Descripcion from Usuarios u where u.IdUsuario=c.idusuario) as Usuario, (SELECT TOP 1 razonsocial from Proveedores  where nit=c.idproveedor) as Proveedor, (SELECT TOP 1 Descripcion from MediosPago m  where m.Codigo=c.formapago) as formapago
                                                                        from cajasingresos 	c
                                                                        where id=@numero");
                da.SelectCommand.Parameters.AddWithValue("numero", gnumero);
                da.Fill(dtFactura);

                da.SelectCommand.Parameters.Clear();

                g = e.Graphics;
                Font fontsBold = new Font("Arial", 8, FontStyle.Bold);
                Font fontsRegular = new Font("Arial", 8, FontStyle.Regular);

                Color mycolor = Color.FromArgb(255, Color.Black);
                SolidBrush brush = new SolidBrush(mycolor);
                // Horizontal centre for centred text: 260 / 2 = 130.
                int cen_x = (pd.DefaultPageSettings.PaperSize.Width) / 2;
                StringFormat strformat = new StringFormat();
                strformat.Alignment = StringAlignment.Center;

                // With padsize 70, the '=' separators are 39 characters long (70 - 31) and the '-'
                // separator is 70 characters long.
                int padsize = 70;
                // Running vertical position. Each line adds its step before drawing, so the first
                // header line lands at 30.
                float posy = 0;
                float x = 5;

                if (dtEmpresa.Rows.Count > 0)
                {
                    posy = posy + 30;
                    g.DrawString(dtEmpresa.Rows[0]["NombreComercial"].ToString().Trim(), fontsBold, brush, cen_x, posy, strformat);
                    posy = posy + 20;
                    g.DrawString(dtEmpresa.Rows[0]["Nit"].ToString().Trim(), fontsBold, brush, cen_x, posy, strformat);
                    posy = posy + 20;
                    g.DrawString(dtEmpresa.Rows[0]["RazonSocial"].ToString().Trim(), fontsBold, brush, cen_x, posy, strformat);

                    // The address, phone and mobile lines are drawn only when non-blank, and later
                    // lines move up to close the gap.
                    if (!string.IsNullOrEmpty(dtEmpresa.Rows[0]["Direccion"].ToString().Trim()))
                    {
                        posy = posy + 20;
                        g.DrawString(dtEmpresa.Rows[0]["Direccion"].ToString().Trim(), fontsRegular, brush, cen_x, posy, strformat);
                    }

                    if (!string.IsNullOrEmpty(dtEmpresa.Rows[0]["Telefono"].ToString().Trim()))
                    {
                        posy = posy + 20;
                        g.DrawString(dtEmpresa.Rows[0]["Telefono"].ToString().Trim(), fontsRegular, brush, cen_x, posy, strformat);
                    }

                    if (!string.IsNullOrEmpty(dtEmpresa.Rows[0]["Celular"].ToString().Trim()))
                    {
                        posy = posy + 20;
                        g.DrawString(dtEmpresa.Rows[0]["Celular"].ToString().Trim(), fontsRegular, brush, cen_x, posy, strformat);
                    }
                }

                posy = posy + 20;
                g.DrawString("".PadRight(padsize - 31, '='), fontsRegular, brush, x, posy);

                if (gtipomovimiento=="entrada")
                {
                    posy = posy + 20;
                    g.DrawString("ENTRADA DE DINERO", fontsRegular, brush, x, posy);
                }
                else
                {
                    posy = posy + 20;
                    g.DrawString("SALIDA DE DINERO", fontsRegular, brush, x, posy);
                }

                // With no movement row, the date, cashier, details and value are all skipped,
                // leaving only the titles and separators.
                if (dtFactura.Rows.Count > 0)
                {
                    posy = posy + 20;
                    g.DrawString("FECHA: " + dtFactura.Rows[0]["Fecha"].ToString().Trim(), fontsRegular, brush, x, posy);
                    
                    posy = posy + 20;
                    g.DrawString("CAJA: " + dtFactura.Rows[0]["caja"].ToString().Trim() + "  CAJERO: " + dtFactura.Rows[0]["Usuario"].ToString(), fontsRegular, brush, x, posy);
                }

                posy = posy + 20;
                g.DrawString("".PadRight(padsize - 31, '='), fontsRegular, brush, x, posy);

                if (dtFactura.Rows.Count > 0)
                {
                    // The provider line appears only when the subquery found a name.
                    if (dtFactura.Rows[0]["proveedor"].ToString() != "")
                    {
                        posy = posy + 20;
                        g.DrawString("PROVEEDOR: " + dtFactura.Rows[0]["proveedor"].ToString(), fontsRegular, brush, x, posy);
                    }
                    posy = posy + 20;
                    g.DrawString("CONCEPTO: " + dtFactura.Rows[0]["concepto"].ToString(), fontsRegular, brush, x, posy);


                    posy = posy + 20;
                    g.DrawString("FORMA PAGO:   " + dtFactura.Rows[0]["formapago"].ToString(), fontsRegular, brush, x, posy);

                    posy = posy + 15;
                    g.DrawString("".PadRight(padsize, '-'), fontsRegular, brush, x, posy);

                    if (gtipomovimiento=="entrada")
                    {
                        posy = posy + 20;
                        // The amount is parsed from its text form and formatted as currency with
                        // no decimals under the current culture. A NULL amount becomes empty text,
                        // Parse then throws, and the catch below reports it.
                        g.DrawString("VALOR: $ " + decimal.Parse(dtFactura.Rows[0]["ingreso"].ToString()).ToString("c0"), fontsRegular, brush, x, posy);
                    }
                    else
                    {
                        posy = posy + 20;
                        g.DrawString("VALOR: $ " + decimal.Parse(dtFactura.Rows[0]["salida"].ToString()).ToString("c0"), fontsRegular, brush, x, posy);
                    }
                }


                posy = posy + 20;
                g.DrawString("".PadRight(padsize - 31, '='), fontsRegular, brush, x, posy);

                // The 140-unit gap leaves blank space above the signature line.
                posy = posy + 140;
                g.DrawString("Firma   ____________________________ ".PadRight(120), fontsRegular, brush, x, posy);
                

                posy = posy + 40;
                g.DrawString("SOFTWARE DISTRIBUIDO POR", fontsRegular, brush, cen_x, posy, strformat);

                posy = posy + 20;
                g.DrawString("SISTEMAS SELRAZO SAS", fontsRegular, brush, cen_x, posy, strformat);

                posy = posy + 20;
                g.DrawString(Convert.ToString((char)29), fontsRegular, brush, x, posy);

                posy = posy + 20;
                g.DrawString(Convert.ToString((char)29), fontsRegular, brush, x, posy);

            }
            catch (Exception ex)
            {
                frmErrores f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog();
                f.Dispose();
            }
            finally
            {
                // These run even when the connection never opened or a query failed.
                da.Dispose();
                conexion.Close();
                conexion.Dispose();
                dtCabeza.Dispose();
                dtEmpresa.Dispose();
                dtFactura.Dispose();
                dtProductos.Dispose();
            }
        }



    }
}
