/*
 * Prints one delivery note (remisión) as a narrow receipt through System.Drawing printing. The
 * constructor first calls cargardetalle, which runs several SQL queries for the given number and
 * fills the class's DataTables. It then sizes the page from the number of detail rows, picks the
 * printer and calls Print. Print raises PrintPage, and pd_PrintPage draws the receipt top to
 * bottom from those tables, moving one shared y coordinate down after each line. Each of the three
 * stages catches its own exceptions and shows them in frmErrores, so a failed query still leads to
 * a print attempt with whatever tables were filled.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.Data;
using System.Data.SqlClient;
using System.Drawing.Printing;
using RawPrint;
using SELRAZO.Formularios;


namespace SELRAZO.ReglasNegocio
{
    /// <summary>
    /// Each instance prints exactly one document: all the work happens inside the constructor, and
    /// the fields only carry data from loading to drawing.
    /// </summary>
    class ImprimirRemisionesTexto
    {
        /// <summary>
        /// Holds the Graphics handed to the last PrintPage event, so the constructor's finally
        /// block can reach it after printing.
        /// </summary>
        private Graphics g;        
        private string gnumero = "";
        private PrintDocument pd = new PrintDocument();
        /// <summary>
        /// Base page height, to which 24 units per detail row are added in the constructor.
        /// </summary>
        int largopapel = 1400;
        /// <summary>
        /// Overwritten by cargardetalle with the real detail row count; stays at 3 only when the
        /// document has no detail lines.
        /// </summary>
        int cantidadregistros = 3;
        /// <summary>
        /// These tables are filled by cargardetalle and read by pd_PrintPage, so they must be
        /// loaded before Print is called.
        /// </summary>
        DataTable dtDetalle = new DataTable();
        DataTable dtEmpresa = new DataTable();
        DataTable dtEncabezado = new DataTable();
        DataTable dttotales = new DataTable();
        DataTable dtcantidadproductos = new DataTable();
        DataTable dtimpuestos = new DataTable();
        DataTable dtdescuentos = new DataTable();
        DataTable dtsubtotales = new DataTable();
        DataTable dtconfiguracion = new DataTable();

        /// <summary>
        /// Builds, configures and prints the document in one call; the caller keeps no handle to it
        /// afterwards.
        /// </summary>
        public ImprimirRemisionesTexto(string pnumero)
        {
             try
            {
                gnumero = pnumero;

                // Must run before the page size is set, because the page height depends on
                // cantidadregistros, which this call updates.
                cargardetalle();

                PageSettings ps = new PageSettings();
                // PaperSize takes hundredths of an inch, so the page is 2.75 inches wide. With 10
                // detail rows the height is 1400 + 10 × 24 = 1640; with no rows it is 1400 + 3 ×
                // 24 = 1472.
                ps.PaperSize = new System.Drawing.Printing.PaperSize("Custom", 275, largopapel + cantidadregistros * 24);                
                pd.DefaultPageSettings = ps;
                // Only the left, right and bottom margins are changed; the top margin keeps the
                // PageSettings default.
                pd.DefaultPageSettings.Margins.Left = 5;
                pd.DefaultPageSettings.Margins.Right = 0;
                pd.DefaultPageSettings.Margins.Bottom = 0;

                //SELECCIONA LA IMPRESORA
                String nombreimpresora = clsUsuario.nombreimpresora(drarolorLogin.IdUsuario);
                // The printer name for the logged-in user is mapped to a physical printer name.
                // When that lookup returns null or empty, PrinterName is left alone and the
                // document goes to the default printer.
                String impresoraFisica = clsImpresoras.NombreImpresoraAsociada(nombreimpresora);
                if (!string.IsNullOrEmpty(impresoraFisica))
                    pd.PrinterSettings.PrinterName = impresoraFisica;

                // The handler must be attached before Print; without it Print would produce a
                // blank page.
                pd.PrintPage += new PrintPageEventHandler(this.pd_PrintPage);
                pd.Print();
            }
            catch (Exception e)
            {
                SELRAZO.Formularios.frmErrores frmError = new SELRAZO.Formularios.frmErrores(e);
                frmError.BringToFront();
                frmError.ShowDialog();
                frmError.Dispose();
            }
            finally
            {
                // g is non-null only when a page was actually rendered, so the check covers a
                // failure in loading or printer setup.
                if (g != null) g.Dispose();

                dtDetalle.Dispose();
                dtEmpresa.Dispose();
                dtEncabezado.Dispose();
                dttotales.Dispose();
                dtcantidadproductos.Dispose();
                dtimpuestos.Dispose();
                dtsubtotales.Dispose();
                dtconfiguracion.Dispose();
            }
        }

        /// <summary>
        /// Draws the whole receipt on a single page. cordenaday starts at 0 and grows by 15 for
        /// each normal line and by 20 inside the company block, so the order of the DrawString
        /// calls is the order on paper.
        /// </summary>
        private void pd_PrintPage(object sender, PrintPageEventArgs e)
        {
            try
            {               
                g = e.Graphics;               
                System.Drawing.Font fuente12n = new System.Drawing.Font("Arial", 9, System.Drawing.FontStyle.Bold);
                System.Drawing.Font fuente9 = new System.Drawing.Font("Arial", 9, System.Drawing.FontStyle.Regular);
                System.Drawing.Font fuente12nsistemaPos = new System.Drawing.Font("Arial", 11, System.Drawing.FontStyle.Bold);
                System.Drawing.Font fuente7 = new System.Drawing.Font("Arial", 7, System.Drawing.FontStyle.Regular);
                Color c = System.Drawing.Color.FromArgb(255, System.Drawing.Color.Black);
                SolidBrush SolidBrushcolor = new SolidBrush(c);                

                // Half the paper width: 275 / 2 = 137 in integer division. Combined with the
                // Center alignment in formato, this is the x point each company line is centred
                // on.
                int CentroPapel = pd.DefaultPageSettings.PaperSize.Width / 2;                          

                StringFormat formato = new StringFormat();
                formato.Alignment = StringAlignment.Center;

                // Number of characters used for the dash separator after the header fields.
                int espacio = 70;

                float cordenaday = 0, cordenadax = 5f;
                string linea = "";

                                
                //Paso 4
                if (dtEmpresa.Rows.Count > 0)//verifica que el select a la empresa genero un resultado
                {
                    // A non-empty "nombrecomercial" app setting replaces the trade name stored in
                    // the database, so it can be changed without touching the table.
                    if (!string.IsNullOrEmpty(System.Configuration.ConfigurationManager.AppSettings["nombrecomercial"]))
                        linea = System.Configuration.ConfigurationManager.AppSettings["nombrecomercial"].ToString();
                    else
                        linea = dtEmpresa.Rows[0]["NombreComercial"].ToString();

                    // Only the first company row is used, even if the table holds more than one.
                    cordenaday += 10;                    
                    g.DrawString(linea, fuente12nsistemaPos, SolidBrushcolor, CentroPapel, cordenaday, formato);
                    cordenaday += 20;                                        
                    g.DrawString(dtEmpresa.Rows[0]["Nit"].ToString(), fuente12nsistemaPos, SolidBrushcolor, CentroPapel, cordenaday, formato);

                    cordenaday += 20;
                    g.DrawString(dtEmpresa.Rows[0]["RazonSocial"].ToString(), fuente12nsistemaPos, SolidBrushcolor, CentroPapel, cordenaday, formato);

                    // Address, phone, mobile and email each print, and move y down, only when
                    // non-empty, so missing fields leave no blank gaps.
                    if (dtEmpresa.Rows[0]["Direccion"].ToString() != "")
                    {
                        cordenaday += 20;
                        g.DrawString(dtEmpresa.Rows[0]["Direccion"].ToString(), fuente9, SolidBrushcolor, CentroPapel, cordenaday, formato);
                    }

                    if (dtEmpresa.Rows[0]["Telefono"].ToString() != "")
                    {
                        cordenaday += 20;
                        g.DrawString("TELEFONO: " + dtEmpresa.Rows[0]["Telefono"].ToString(), fuente9, SolidBrushcolor, CentroPapel, cordenaday, formato);
                    }

                    if (dtEmpresa.Rows[0]["Celular"].ToString() != "")
                    {
                        cordenaday += 20;
                        g.DrawString("CELULAR: " + dtEmpresa.Rows[0]["Celular"].ToString(), fuente9, SolidBrushcolor, CentroPapel, cordenaday, formato);
                    }

                    if (dtEmpresa.Rows[0]["email"].ToString() != "")
                    {
                        cordenaday += 20;
                        g.DrawString("EMAIL: " + dtEmpresa.Rows[0]["email"].ToString(), fuente9, SolidBrushcolor, CentroPapel, cordenaday, formato);
                    }
                }
                cordenaday += 20;                
                g.DrawString("====".PadRight(39, '='), fuente9, SolidBrushcolor, cordenadax, cordenaday);

                cordenaday += 20;
                g.DrawString("REMISION: " + gnumero, fuente9, SolidBrushcolor, cordenadax, cordenaday);



                // Without a header row, date, seller, annulled mark and customer block are all
                // skipped and the item table follows right after the number.
                if (dtEncabezado.Rows.Count > 0)
                {
                    //Paso 5
                    cordenaday += 15;                    
                    // The date is converted to a string and parsed back, then shown in
                    // day/month/year order with a 24-hour clock.
                    g.DrawString("FECHA: " + DateTime.Parse(dtEncabezado.Rows[0]["Fecha"].ToString()).ToString("dd/MM/yyyy HH:mm:ss"), fuente9, SolidBrushcolor, cordenadax, cordenaday);

                    //Paso 6
                    linea = "VENDEDOR: " + dtEncabezado.Rows[0]["Vendedor"].ToString();
                    cordenaday += 15;
                    g.DrawString(linea, fuente9, SolidBrushcolor, cordenadax, cordenaday);

                    //Paso 7
                    if (bool.Parse(dtEncabezado.Rows[0]["Anulado"].ToString()))//verificando si es anulado o no
                    {
                        cordenaday += 15;
                        linea = "===DOCUMENTO ANULADO===";
                        g.DrawString(linea, fuente9, SolidBrushcolor, cordenadax, cordenaday);
                    }

                    //Paso 8
                    cordenaday += 15;
                    g.DrawString("-----".PadRight(espacio, '-'), fuente9, SolidBrushcolor, cordenadax, cordenaday);

                    //Paso 9
                    cordenaday += 15;
                    g.DrawString("CLIENTE:    " + dtEncabezado.Rows[0]["NombreCliente"].ToString(), fuente9, SolidBrushcolor, cordenadax, cordenaday);




                    //Paso 10
                    if (string.IsNullOrEmpty(dtEncabezado.Rows[0]["dv"].ToString()))
                        linea = "CEDULA/NIT: " + dtEncabezado.Rows[0]["Nit"].ToString();
                    else
                        linea = "CEDULA/NIT: " + dtEncabezado.Rows[0]["Nit"].ToString() + "-" + dtEncabezado.Rows[0]["dv"].ToString();


                    cordenaday += 15;
                    g.DrawString(linea, fuente9, SolidBrushcolor, cordenadax, cordenaday);

                    // For this exact Nit value the customer's phone and address lines are left
                    // out.
                    if (dtEncabezado.Rows[0]["Nit"].ToString() != "222222222222")
                    {
                        //Paso 11                    
                        linea = "TELEFONO:   " + dtEncabezado.Rows[0]["Telefono"].ToString();
                        cordenaday += 15;
                        g.DrawString(linea, fuente9, SolidBrushcolor, cordenadax, cordenaday);

                        //Paso 12
                        linea = "DIRECCION:  " + dtEncabezado.Rows[0]["Direccion"].ToString();
                        cordenaday += 15;
                        g.DrawString(linea, fuente9, SolidBrushcolor, cordenadax, cordenaday);
                    }
                }

                //Paso 12
                decimal subtotal;
                // Running total of the line subtotals, built up in the detail loop below.
                subtotal=0;

                // Number of decimals for quantities, used both for the per-line quantity and for
                // the item count near the end.
                int decimalesEnInventarios = int.Parse(drarolorLogin.NumDecimalInventario);

                cordenaday += 15;               
                g.DrawString("--".PadRight(65, '-'), fuente9, SolidBrushcolor, cordenadax, cordenaday);

                cordenaday += 15;               
                // Column titles are lined up with PadRight counts that roughly match the spacing
                // that espaciar and PadRight give the detail rows below.
                g.DrawString("CODIGO".PadRight(7) + "|DESCR".PadRight(10) + "|UND".PadRight(6) + "|CANT".PadRight(6) + "|VALOR".PadRight(6) + "|TOTAL".PadRight(6), fuente9, SolidBrushcolor, cordenadax, cordenaday);

                cordenaday += 15;
               
                g.DrawString("-----".PadRight(65, '-'), fuente9, SolidBrushcolor, cordenadax, cordenaday);               

                // Each detail row takes two lines in the 7-point font: reference and description
                // first, then unit, quantity, unit price and line total.
                for (int i = 0; i < dtDetalle.Rows.Count; i++)
                {
                    // Descriptions longer than 37 characters are cut to their first 37 so the line
                    // stays within the paper width.
                    if (dtDetalle.Rows[i]["Descripcion"].ToString().Length > 37)
                    {
                        cordenaday += 15;                       
                        // espaciar pads the reference to 14 characters. A 5-character reference
                        // gets 9 spaces; a reference of 14 or more characters gets none and runs
                        // straight into the description.
                        g.DrawString(dtDetalle.Rows[i]["IdReferencia"].ToString().Trim() + espaciar(dtDetalle.Rows[i]["IdReferencia"].ToString().Trim().Length, 14) + dtDetalle.Rows[i]["Descripcion"].ToString().Substring(0, 37).PadRight(29), fuente7, SolidBrushcolor, cordenadax, cordenaday);
                    }
                    else
                    {
                        cordenaday += 15;                        
                        g.DrawString(dtDetalle.Rows[i]["IdReferencia"].ToString().Trim() + espaciar(dtDetalle.Rows[i]["IdReferencia"].ToString().Trim().Length, 14) + dtDetalle.Rows[i]["Descripcion"].ToString().Trim(), fuente7, SolidBrushcolor, cordenadax, cordenaday);
                    }

                    cordenaday += 15;                   
                    // The unit is padded to 14 characters, the quantity to 9 and the unit price to
                    // 18, each with a "$" in front of the money values. Prices and totals use
                    // "n0", so they show no decimals and use the current culture's group
                    // separator.
                    g.DrawString(dtDetalle.Rows[i]["IdUnidad"].ToString().Trim() +
                                espaciar(dtDetalle.Rows[i]["IdUnidad"].ToString().Trim().Length, 14) +
                                (decimal.Parse(dtDetalle.Rows[i]["Cantidad"].ToString())).ToString("n" + decimalesEnInventarios).PadRight(9) + "$" +
                                decimal.Parse(dtDetalle.Rows[i]["Valor"].ToString()).ToString("n0").PadRight(18) + "$" +
                                decimal.Parse(dtDetalle.Rows[i]["Subtotal"].ToString()).ToString("n0"), fuente7, SolidBrushcolor, cordenadax, cordenaday);                   

                    // Each line total is rounded before it is added, using Math.Round's default
                    // round-half-to-even. For example, 1.5 and 2.5 become 2 and 2, so the subtotal
                    // is 4 and not the 4.0 that summing first and rounding after would also give;
                    // with 1.5 and 1.5 it is 4 instead of 3.
                    subtotal += System.Math.Round(decimal.Parse(dtDetalle.Rows[i]["SubTotal"].ToString()), 0);
                }
                //Paso 15
                cordenaday += 15;
                g.DrawString("--".PadRight(65, '-'), fuente9, SolidBrushcolor, cordenadax, cordenaday);

                cordenaday += 15;

                // The label widths 35, 32, 26 and 28 differ so that the "$" amounts roughly line
                // up in the proportional font.
                linea = "SUBTOTAL:".PadRight(35, ' ');
                g.DrawString(linea + "$ " + subtotal.ToString("n0"), fuente9, SolidBrushcolor, cordenadax, cordenaday);

                decimal valorDescuento = 0;
                // The stored discount comes from the header. If it cannot be parsed, for example
                // when the column is null and gives an empty string, both the discount line and
                // the net line are skipped and only a console message is written.
                if (decimal.TryParse(dtEncabezado.Rows[0]["valordescuento"].ToString(), out valorDescuento))
                {
                    cordenaday += 15;
                    linea = "DESCUENTO:".PadRight(32, ' ');
                    g.DrawString(linea + "$ " + valorDescuento.ToString("n0"), fuente9, SolidBrushcolor, cordenadax, cordenaday);

                    cordenaday += 15;
                    linea = "SUBT - DESCUENTO:".PadRight(26, ' ');
                    // Printed as the line subtotal from this loop minus the header's discount. It
                    // is not read from the header's own subtotal column.
                    g.DrawString(linea + "$ " + (subtotal - valorDescuento).ToString("n0"), fuente9, SolidBrushcolor, cordenadax, cordenaday);
                }
                else
                {
                    // Manejar el caso donde la conversión falla
                    Console.WriteLine("Error al convertir valordescuento: " + dtEncabezado.Rows[0]["valordescuento"].ToString());
                }

                decimal total = 0;
                // The printed total is the header's stored total, not something computed here, so
                // it can differ from the subtotal and discount lines above it.
                if (decimal.TryParse(dtEncabezado.Rows[0]["total"].ToString(), out total))
                {
                    linea = "TOTAL:".PadRight(28, ' ');
                     cordenaday += 15;
                    g.DrawString(linea + "$ " + total.ToString("n0"),
                                 fuente12n, SolidBrushcolor, cordenadax, cordenaday);
                }
                else
                {
                    // Manejar el caso donde la conversión falla
                    Console.WriteLine("Error al convertir total: " + dtEncabezado.Rows[0]["total"].ToString());
                }
                
                //Paso 17
                cordenaday += 15;
               
                g.DrawString("====".PadRight(39, '='), fuente9, SolidBrushcolor, cordenadax, cordenaday);

//DISCRIMINACION DE DESCUENTOS-----------------------------------------------------
                if (dtdescuentos.Rows.Count > 0) //dt contiene informacion
                {
                    //Paso 17
                    cordenaday += 15;
                    
                    g.DrawString("DISCRIMINACION DE DESCUENTOS", fuente9, SolidBrushcolor, cordenadax, cordenaday);
                    
                    cordenaday += 15;
                    g.DrawString("% DESCTO".PadRight(15) + "BASE".PadRight(18) + "VLR DSCTO".PadRight(10), fuente9, SolidBrushcolor, cordenadax, cordenaday);
                   
                    cordenaday += 15;
                    g.DrawString("--".PadRight(65, '-'), fuente9, SolidBrushcolor, cordenadax, cordenaday);
                    
                    for (int i = 0; i < dtdescuentos.Rows.Count; i++)
                    {
                        decimal porcentaje, vlrbase, vlrdescuento;

                        // A row prints only when all three values parse; if one fails, the row is
                        // skipped and the others still print.
                        if (decimal.TryParse(dtdescuentos.Rows[i]["Descuento"].ToString(), out porcentaje) &&
                            decimal.TryParse(dtdescuentos.Rows[i]["BaseDescuento"].ToString(), out vlrbase) &&
                            decimal.TryParse(dtdescuentos.Rows[i]["ValorDescuento"].ToString(), out vlrdescuento))
                        {
                            cordenaday += 15;
                            // PadRight applies only to the " %" literal, giving a 15-character
                            // suffix after the percentage. For example, 10 percent prints as
                            // "10.00" followed by " %" and spaces.
                            g.DrawString(porcentaje.ToString("n2") + " %".PadRight(15) + "$ " + vlrbase.ToString("n0").PadRight(20) + " $ " + vlrdescuento.ToString("n0"),
                                         fuente9, SolidBrushcolor, cordenadax, cordenaday);
                        }
                        else
                        {
                            // Manejar los casos en que la conversión falla
                            Console.WriteLine($"Error al convertir valores de descuento en la fila {i}");
                        }
                    }
                    
                    cordenaday += 15;
                    g.DrawString("--".PadRight(65, '-'), fuente9, SolidBrushcolor, cordenadax, cordenaday);

                }

//DISCRIMINACION DE IMPUESTOS-----------------------------------------------------
                if (dtimpuestos.Rows.Count > 0) //dt contiene informacion
                {
                    //Paso 17
                    cordenaday += 15;                    
                    g.DrawString("DISCRIMINACION DE IMPUESTOS", fuente9, SolidBrushcolor, cordenadax, cordenaday);
                    cordenaday += 15;
                    g.DrawString("% IMPUEST".PadRight(15) + "BASE".PadRight(13) + "VLR IMPTO".PadRight(10), fuente9, SolidBrushcolor, cordenadax, cordenaday);

                    cordenaday += 15;
                    g.DrawString("--".PadRight(65, '-'), fuente9, SolidBrushcolor, cordenadax, cordenaday);
                    
                    for (int i = 0; i < dtimpuestos.Rows.Count; i++)
                    {
                        decimal procentajeImpuesto, base1, valorImpuesto;

                        if (decimal.TryParse(dtimpuestos.Rows[i]["porcentaje"].ToString(), out procentajeImpuesto) &&
                            decimal.TryParse(dtimpuestos.Rows[i]["base"].ToString(), out base1) &&
                            decimal.TryParse(dtimpuestos.Rows[i]["valorimpuesto"].ToString(), out valorImpuesto))
                        {
                            cordenaday += 15;
                            // The base and tax amount are already rounded to whole units by the
                            // query; "n0" only adds group separators.
                            g.DrawString(procentajeImpuesto.ToString("n2") + " %".PadRight(13) + " $ " + base1.ToString("n0").PadRight(16) + "$ " + valorImpuesto.ToString("n0"),
                                         fuente9, SolidBrushcolor, cordenadax, cordenaday);
                        }
                        else
                        {
                            // Manejar los casos en que la conversión falla
                            Console.WriteLine($"Error al convertir valores de impuesto en la fila {i}");
                        }
                    }

                    cordenaday += 15;
                    g.DrawString("--".PadRight(65, '-'), fuente9, SolidBrushcolor, cordenadax, cordenaday);

                }

                //Paso 18
                if (dtcantidadproductos.Rows.Count > 0) //dt contiene informacion
                {
                    decimal items;
                    if (decimal.TryParse(dtcantidadproductos.Rows[0]["items"].ToString(), out items))
                    {
                        cordenaday += 15;
                        g.DrawString("CANT. ART: " + items.ToString("n" + decimalesEnInventarios).PadRight(9),
                                     fuente9, SolidBrushcolor, cordenadax, cordenaday);
                    }
                    else
                    {
                        // Manejar el caso donde la conversión falla
                        Console.WriteLine($"Error al convertir la cantidad de artículos");
                    }
                }

                //Paso 19
                if (!string.IsNullOrWhiteSpace(dtEncabezado.Rows[0]["Observaciones"].ToString()))
                {
                cordenaday += 15;                
                 g.DrawString("--".PadRight(65, '-'), fuente9, SolidBrushcolor, cordenadax, cordenaday);

                 //Paso 20
                 cordenaday += 15;                 
                 g.DrawString(dtEncabezado.Rows[0]["Observaciones"].ToString(), fuente9, SolidBrushcolor, cordenadax, cordenaday);

                //Paso 21
                 cordenaday += 15;
                 g.DrawString(Convert.ToString((char)29), fuente9, SolidBrushcolor, cordenadax, cordenaday); //GS Comienzo de corte de papel parcial.
                }

                //Paso 23
                cordenaday += 15;
                
                g.DrawString("====".PadRight(39, '='), fuente9, SolidBrushcolor, cordenadax, cordenaday);


               //Paso 24
                linea = "Software de facturación SISTEMAS POS";
                cordenaday += 15;
               
                // This centers text in 39 characters. The text is first right-aligned in a field
                // of (39 + length) / 2 and then left-aligned in 39. For example, with 21
                // characters the inner width is 30, so 9 spaces come first, then the text, then 9
                // trailing spaces.
                g.DrawString(string.Format("{0,-" + 39 + "}", string.Format("{0," + (39 + linea.Length) / 2 + "}", linea)), fuente9, SolidBrushcolor, cordenadax, cordenaday);
               
               //Paso 25
                linea = "Distribuido por SISTEMAS SELRAZO S.A.S";
                cordenaday += 15;
                g.DrawString(string.Format("{0,-" + 39 + "}", string.Format("{0," + (39 + linea.Length) / 2 + "}", linea)), fuente9, SolidBrushcolor, cordenadax, cordenaday);
                //Paso 26
                linea = "NIT. 000.000.000-0";
                cordenaday += 15;
               
                g.DrawString(string.Format("{0,-" + 39 + "}", string.Format("{0," + (39 + linea.Length) / 2 + "}", linea)), fuente9, SolidBrushcolor, cordenadax, cordenaday);
                
               //Paso 27
                cordenaday += 15;
                g.DrawString("--".PadRight(65, '-'), fuente9, SolidBrushcolor, cordenadax, cordenaday);


                // Four more such lines are drawn, each 15 units lower, after the final separator.
                for (int i = 0; i < 4; i++)
                {
                    //Paso 28
                    cordenaday += 15;
                    
                    g.DrawString(Convert.ToString((char)29), fuente9, SolidBrushcolor, cordenadax, cordenaday); //GS Comienzo de corte de papel parcial.

                }
            }
            catch (Exception r)
            {
                SELRAZO.Formularios.frmErrores frmError = new SELRAZO.Formularios.frmErrores(r);
                frmError.BringToFront();
                frmError.ShowDialog();
                frmError.Dispose();
            }
        }


        private void cargardetalle()
        {
            System.Data.SqlClient.SqlConnection Conexion = new System.Data.SqlClient.SqlConnection();
            System.Data.SqlClient.SqlDataAdapter da1 = new System.Data.SqlClient.SqlDataAdapter();

            try
            {
                Conexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;

                Conexion.Open();

                da1.SelectCommand = new System.Data.SqlClient.SqlCommand();
                da1.SelectCommand.Connection = Conexion;

                // EMPRESA
                da1.SelectCommand.CommandText = @"SELECT Nit, RazonSocial, NombreComercial, Direccion, Telefono, Celular, Logo, email, TipoEmpresa
                                                      FROM InformacionEmpresa";
                // The company query has no filter, and pd_PrintPage reads only its first row.
                da1.Fill(dtEmpresa);

                // ENCABEZADO REMISIÓN
                da1.SelectCommand.CommandText = @"SELECT r.Numero, r.Mes, r.Anulado, r.IdBodega, r.Nit, r.Vendedor, r.Descuento, r.FechaCreacion, 
                                                             r.Observaciones, r.IdUsuario, r.FechaVencimiento, r.Fecha, r.IdCaja, r.IdCentroCosto,
                                                             r.Corte, r.totalitems, r.subtotal, r.valordescuento, r.valoriva, r.valorimpoconsumo, r.total,
                                                             c.Nombres as NombreCliente, c.Direccion, c.Telefono, c.DV
                                                      FROM Remisiones1 r
                                                      LEFT JOIN Clientes c ON r.Nit = c.IdCliente
                                                      WHERE r.Numero = @numero";
                // The parameter is added once and stays in the command's collection when
                // CommandText changes, so every later query binds @numero to the same document
                // number. Adding it again would declare the same name twice.
                da1.SelectCommand.Parameters.AddWithValue("@numero", gnumero);
                da1.Fill(dtEncabezado);

                // DETALLE REMISIÓN
                da1.SelectCommand.CommandText = @"SELECT r.IdReferencia, r.Descripcion, r.Cantidad, r.Valor, (r.Cantidad * r.Valor) as SubTotal, 
                                                             ref.IdUnidad
                                                      FROM Remisiones2 r
                                                      LEFT JOIN Referencias ref ON r.IdReferencia = ref.IdReferencia
                                                      WHERE r.Numero = @numero
                                                      ORDER BY r.ID";
                // SubTotal is computed in SQL as quantity × price, without any discount. The LEFT
                // JOIN keeps lines whose reference has no match, and their IdUnidad is then null
                // and prints as empty.
                da1.Fill(dtDetalle);

                // CANTIDAD DE PRODUCTOS
                da1.SelectCommand.CommandText = "SELECT SUM(Cantidad) as items FROM Remisiones2 WHERE Numero = @numero AND Valor > 0";
                // Only lines with a positive price are counted, so zero-priced lines do not add to
                // the printed item count.
                da1.Fill(dtcantidadproductos);

                // IMPUESTOS
                da1.SelectCommand.CommandText = @"SELECT r.IVA + r.impoconsumo as porcentaje, 
                                                             ROUND(SUM(((r.Valor/(1+((r.IVA+r.impoconsumo)/100)))-((r.Valor/(1+((r.IVA+r.impoconsumo)/100)))*(r.Descuento/100)))*r.Cantidad), 0) as base,
                                                             ROUND(SUM((((r.Valor/(1+((r.IVA+r.impoconsumo)/100)))-((r.Valor/(1+((r.IVA+r.impoconsumo)/100)))*(r.Descuento/100)))*r.Cantidad)*((r.IVA+r.impoconsumo)/100)), 0) as valorimpuesto
                                                      FROM Remisiones2 r
                                                      WHERE r.Numero = @numero 
                                                      GROUP BY r.IVA + r.impoconsumo";
                // Prices are treated as tax-inclusive: the net price is Valor / (1 + rate/100),
                // the line discount is taken off it, and the result is multiplied by the quantity.
                // For example, Valor 119 at 19% IVA, no impoconsumo, no discount and quantity 1
                // gives a base of 100 and a tax of 19.
                da1.Fill(dtimpuestos);

                // DESCUENTOS
                da1.SelectCommand.CommandText = @"SELECT r.Descuento, SUM(r.Valor * r.Cantidad) as BaseDescuento, 
                                                             SUM((r.Valor * r.Cantidad) * (r.Descuento/100.00)) as ValorDescuento
                                                      FROM Remisiones2 r
                                                      WHERE r.Descuento <> 0 AND r.Numero = @numero
                                                      GROUP BY r.Descuento";
                // Lines with no discount are excluded. The base is the gross Valor × Cantidad, and
                // the value is that base × percentage / 100. For example, 10% on 2 × 100 plus 1 ×
                // 50 gives a base of 250 and a discount of 25.
                da1.Fill(dtdescuentos);

                // CANTIDAD DE REGISTROS
                if (dtDetalle.Rows.Count > 0)
                    cantidadregistros = dtDetalle.Rows.Count;
            }
            catch (Exception r)
            {
                // A failure here shows the error dialog and returns normally. Tables filled before
                // the failing query keep their rows, and the constructor goes on to print with
                // them.
                SELRAZO.Formularios.frmErrores frmError = new SELRAZO.Formularios.frmErrores(r);
                frmError.BringToFront();
                frmError.ShowDialog();
                frmError.Dispose();
            }
            finally
            {
                // Runs whether or not a query failed, so the connection is always closed and
                // released before printing starts.
                da1.Dispose();
                Conexion.Close();
                Conexion.Dispose();
            }
        }
        /// <summary>
        /// Returns valor − tamaño spaces, padding a value of length tamaño out to a column width of
        /// valor. For example, tamaño 4 and valor 14 give 10 spaces. When tamaño is at least valor
        /// the loop never runs and the result is an empty string.
        /// </summary>
        public string espaciar(int tamaño, int valor)
        {
            int espacios = 0;
            string resultado = "";
            espacios= valor-tamaño;

            for (int i = 0; i < espacios; i++)
            {
                resultado += " ";
            }
            return resultado;
        }
    }
}
