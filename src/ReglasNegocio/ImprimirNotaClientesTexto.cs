/*
 * Prints one credit note, looked up by its number, as a single narrow receipt page. The
 * constructor stores the number and calls cargardetalle, which fills ten DataTable fields from SQL
 * Server over one connection. The constructor then sizes a custom paper from the detail row count,
 * selects a printer and calls Print. Print raises pd_PrintPage, which draws each section from top
 * to bottom by advancing one running y position. cargardetalle must run before the paper size is
 * computed and before printing, because both read the fields it fills. The constructor, the print
 * handler and cargardetalle each show exceptions in the error form instead of rethrowing, so a
 * failed load still goes on to print whatever rows were loaded.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using System.Drawing.Printing;
using SELRAZO.Formularios;

namespace SELRAZO.ReglasNegocio
{
    /// <summary>
    /// Creating an instance does all the work: loading the data, printing and releasing the tables
    /// happen inside the constructor, so a caller only needs to write new
    /// ImprimirNotaClientesTexto(numero).
    /// </summary>
    class ImprimirNotaClientesTexto
    {
        /// <summary>
        /// Holds the page Graphics taken from the print event so the finally block in the
        /// constructor can reach it; it stays null if printing never reaches the handler.
        /// </summary>
        Graphics g;
        string gnumero = "";
        /// <summary>
        /// Created with the instance, so its DefaultPageSettings can be set before Print is called
        /// and read again inside pd_PrintPage.
        /// </summary>
        PrintDocument pd = new PrintDocument();
        /// <summary>
        /// Base paper height in hundredths of an inch, the unit PaperSize uses; the detail rows add
        /// 24 each on top of this.
        /// </summary>
        int largopapel = 1400;
        /// <summary>
        /// Starts at 3 and is replaced by the real detail row count only when cargardetalle finds
        /// at least one row, so an empty note still gets 3 rows' worth of extra height.
        /// </summary>
        int cantidadregistros = 3;
        /// <summary>
        /// One table per query in cargardetalle; each is filled there once and read only by
        /// pd_PrintPage.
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
        DataTable dttextopropina = new DataTable();

        /// <summary>
        /// pnumero becomes gnumero before cargardetalle runs, because every parameterised query
        /// binds that field.
        /// </summary>
        public ImprimirNotaClientesTexto(string pnumero)
        {
            try
            {
                gnumero = pnumero;
                // Has to run first: cargardetalle sets cantidadregistros, and the paper height on
                // the next lines depends on it.
                cargardetalle();
                System.Drawing.Printing.PageSettings ps = new PageSettings();
                
                // Width 275 and height largopapel + rows × 24, in hundredths of an inch; for
                // example, 10 detail rows give 1400 + 240 = 1640, and an empty note gives 1400 +
                // 72 = 1472.
                ps.PaperSize = new PaperSize("Custom", 275, largopapel + (cantidadregistros * 24));
                pd.DefaultPageSettings = ps;
                // OriginAtMargins is left at its default of false, so the handler's coordinates
                // are measured from the page corner and these margins do not shift the drawn text.
                pd.DefaultPageSettings.Margins.Left = 5; // Change these values as required
                pd.DefaultPageSettings.Margins.Right = 0; // Change these values as required
                pd.DefaultPageSettings.Margins.Bottom = 0; // Change these values as required
                // Looks up the printer name stored for the logged-in user, then maps it through
                // clsImpresoras; an empty mapped name keeps the system default printer.
                string nombreimp = clsUsuario.nombreimpresora(drarolorLogin.IdUsuario);
                string impresoraasociada = clsImpresoras.NombreImpresoraAsociada(nombreimp);
                if (!string.IsNullOrEmpty(impresoraasociada))
                pd.PrinterSettings.PrinterName = impresoraasociada;
                // The handler must be attached before Print; Print raises PrintPage on this thread
                // and returns after the page is done, and HasMorePages is never set, so only one
                // page prints.
                pd.PrintPage += new PrintPageEventHandler(pd_PrintPage);
                pd.Print();
            }
            catch (Exception Exp)
            {
                // Any failure while configuring or starting the print shows a modal error form,
                // and the constructor then returns normally without rethrowing.
                Formularios.frmErrores frmMsg =
                    new Formularios.frmErrores(Exp);
                frmMsg.BringToFront();
                frmMsg.ShowDialog();
                frmMsg.Dispose();  // Disponer memoria del Objeto
            }
            finally
            {
                if (g != null)
                    g.Dispose();
                // The finally block runs after Print has returned, so the tables are released only
                // once drawing has finished or failed.
                dtDetalle.Dispose();
                dtEmpresa.Dispose();
                dtEncabezado.Dispose();
                dttotales.Dispose();
                dtcantidadproductos.Dispose();
                dtimpuestos.Dispose();
                dtsubtotales.Dispose();
                dttextopropina.Dispose();
                dtconfiguracion.Dispose();
            }
        }

        /// <summary>
        /// Draws the whole receipt in one pass; detalley starts at 0 and each line first adds 10,
        /// 15 or 20 to it, so removing a section moves everything after it up.
        /// </summary>
        void pd_PrintPage(object sender, PrintPageEventArgs e)
        {
            try
            {
                // Label for the tip line, chosen from the propinaoservicio setting; with no
                // setting row it stays "propina".
                string textorepresentaciongrafica="propina";
                if(dtconfiguracion.Rows.Count>0)
                {
                    // DataTable column lookup falls back to a case-insensitive match, so "valor"
                    // finds the column selected as valor. Matching ignores case and surrounding
                    // spaces: " Servicios " selects "servicio", and any other value keeps
                    // "propina".
                    switch (dtconfiguracion.Rows[0]["valor"].ToString().ToLower().Trim())
                    {
                        case "servicio":
                        case "servicios":
                            textorepresentaciongrafica = "servicio";
                            break;
                    }
                }
                decimal subtotal=0;

                // The aggregate subtotal query has no GROUP BY, so it returns exactly one row and
                // this loop reads that single valordescuento, rounded to whole units. The variable
                // holds the discount, not a subtotal. With no detail rows the SUM is NULL, it
                // converts to an empty string, and decimal.Parse throws into the catch below.
                for (int i = 0; i < dtsubtotales.Rows.Count; i++)
                {
                    subtotal = Math.Round(decimal.Parse(dtsubtotales.Rows[i]["valordescuento"].ToString()), 0);
                }

                g = e.Graphics;
                Font Arial1 = new Font("Arial", 9, FontStyle.Bold);
                Font Arial4 = new Font("Arial", 9, FontStyle.Regular);
                Font Arial5 = new Font("Arial", 11, FontStyle.Bold);
                Font Arial3 = new Font("Arial", 7, FontStyle.Regular);
                System.Drawing.Color lapizgris = System.Drawing.Color.FromArgb(255, Color.Black);
                System.Drawing.SolidBrush brochagris = new System.Drawing.SolidBrush(lapizgris);
                // Horizontal centre for centred lines, taken from the paper width: 275 / 2 = 137
                // with integer division.
                int posicion_x = (pd.DefaultPageSettings.PaperSize.Width) / 2; // Ajustar automáticamente al centro según el tamaño de la hoja
                StringFormat centrado = new StringFormat();
                centrado.Alignment = StringAlignment.Center;
                // Number of dashes in the rule under the cashier line; the other rules use 39 or
                // 65 characters.
                int limite = 70;
                float detalley = 0;
                float detallex = 5;
                string prueba = "";
                // The company block is drawn only when InformacionEmpresa returned a row; that
                // query has no WHERE clause, so only its first row is used.
                if (dtEmpresa.Rows.Count > 0)
                {
                    // A non-empty nombrecomercial app setting takes precedence over the stored
                    // trade name; either one is printed with the note number appended directly
                    // after it.
                    if (!string.IsNullOrEmpty(System.Configuration.ConfigurationManager.AppSettings["nombrecomercial"]))
                        prueba = System.Configuration.ConfigurationManager.AppSettings["nombrecomercial"].ToString();
                    else
                        prueba = dtEmpresa.Rows[0]["NombreComercial"].ToString();

                    detalley = detalley + 10;
                    g.DrawString(prueba + gnumero, Arial5, brochagris, posicion_x, detalley, centrado);
                    detalley = detalley + 20;
                    g.DrawString(dtEmpresa.Rows[0]["Nit"].ToString(), Arial5, brochagris, posicion_x, detalley, centrado);
                    detalley = detalley + 20;
                    g.DrawString(dtEmpresa.Rows[0]["RazonSocial"].ToString(), Arial5, brochagris, posicion_x, detalley, centrado);
                    // Each optional company line adds its 20-unit step only when its text is
                    // drawn, so missing fields leave no blank gap.
                    if (dtEmpresa.Rows[0]["Telefono"].ToString() != "")
                    {
                        detalley = detalley + 20;
                        g.DrawString(dtEmpresa.Rows[0]["Direccion"].ToString(), Arial4, brochagris, posicion_x, detalley, centrado);
                    }
                    if (dtEmpresa.Rows[0]["Telefono"].ToString() != "")
                    {
                        detalley = detalley + 20;
                        g.DrawString("TELEFONO: " + dtEmpresa.Rows[0]["Telefono"].ToString(), Arial4, brochagris, posicion_x, detalley, centrado);
                    }
                    if (dtEmpresa.Rows[0]["Celular"].ToString() != "")
                    {
                        detalley = detalley + 20;
                        g.DrawString("CELULAR: " + dtEmpresa.Rows[0]["Celular"].ToString(), Arial4, brochagris, posicion_x, detalley, centrado);
                    }
                    if (dtEmpresa.Rows[0]["email"].ToString() != "")
                    {
                        detalley = detalley + 20;
                        g.DrawString("EMAIL: " + dtEmpresa.Rows[0]["email"].ToString(), Arial4, brochagris, posicion_x, detalley, centrado);
                    }

                }
                detalley = detalley + 20;
                g.DrawString("====".PadRight(39, '='), Arial4, brochagris, detallex, detalley);
                detalley = detalley + 20;
                // Printed whether or not a header row was found.
                g.DrawString("NOTA CREDITO: " + gnumero, Arial4, brochagris, detallex, detalley);
                if (dtEncabezado.Rows.Count > 0)
                {
                    detalley = detalley + 15;
                    // The printed date is the moment of printing, not the note's stored Fecha.
                    g.DrawString("FECHA: " + DateTime.Now.ToString(), Arial4, brochagris, detallex, detalley);
                    // The cashier shown is the Responsable of the cash-register opening when one
                    // is set; otherwise it falls back to the uppercased user description.
                    prueba = "CAJA:  " + dtEncabezado.Rows[0]["IdCaja"].ToString() + "  CAJERO:" + (dtEncabezado.Rows[0]["Responsable"].ToString() == "" ? dtEncabezado.Rows[0]["Usuario"].ToString() : dtEncabezado.Rows[0]["Responsable"].ToString());
                    detalley = detalley + 15;
                    g.DrawString(prueba, Arial4, brochagris, detallex, detalley);
                    // The Anulado text must read True or False, in any case; any other text,
                    // including an empty value, throws FormatException into the catch below, and
                    // the rest of the page is not drawn.
                    if (bool.Parse(dtEncabezado.Rows[0]["Anulado"].ToString()))
                    {
                        detalley = detalley + 15;
                        prueba = "===DOCUMENTO ANULADO===";
                        g.DrawString("===DOCUMENTO ANULADO===", Arial4, brochagris, detallex, detalley);
                    }
                    detalley = detalley + 15;
                    g.DrawString("-----".PadRight(limite, '-'), Arial4, brochagris, detallex, detalley);
                    // Only the label changes with the terminal type: "INMO" prints INQUILINO and
                    // every other type prints CLIENTE, with the same client name.
                    switch (drarolorLogin.Tipo_TPV)
                    {
                        case "INMO":
                            detalley = detalley + 15;
                            g.DrawString("INQUILINO:    " + dtEncabezado.Rows[0]["NombreCliente"].ToString(), Arial4, brochagris, detallex, detalley);
                            break;
                        default:
                            detalley = detalley + 15;
                            g.DrawString("CLIENTE:    " + dtEncabezado.Rows[0]["NombreCliente"].ToString(), Arial4, brochagris, detallex, detalley);
                            break;
                    }

                    // The check digit, when present, is joined with a hyphen; for example,
                    // IdCliente 900123456 with dv 7 prints as 900123456-7.
                    if (string.IsNullOrEmpty(dtEncabezado.Rows[0]["dv"].ToString()))
                        prueba = "CEDULA/NIT: " + dtEncabezado.Rows[0]["IdCliente"].ToString();
                    else
                        prueba = "CEDULA/NIT: " + dtEncabezado.Rows[0]["IdCliente"].ToString() + "-" + dtEncabezado.Rows[0]["dv"].ToString();
                    detalley = detalley + 15;
                    g.DrawString(prueba, Arial4, brochagris, detallex, detalley);
                    // Telephone and address are printed for every client id except this exact
                    // literal.
                    if (dtEncabezado.Rows[0]["IdCliente"].ToString() != "222222222222")
                    {
                        prueba = "TELEFONO:   " + dtEncabezado.Rows[0]["Telefono"].ToString();
                        detalley = detalley + 15;
                        g.DrawString(prueba, Arial4, brochagris, detallex, detalley);
                        prueba = "DIRECCION:  " + dtEncabezado.Rows[0]["Direccion"].ToString();
                        detalley = detalley + 15;
                        g.DrawString(prueba, Arial4, brochagris, detallex, detalley);
                    }
                }
                int cantidaddecimales = 0;
                decimal total = 0;
                // Decimal places for quantities: "CARN" uses 3; the four listed types use the
                // user's NumDecimalInventario, which must parse as an integer; all others use 0.
                switch (drarolorLogin.Tipo_TPV)
                {
                    case "CARN":
                        cantidaddecimales = 3;
                        break;
                    case "DOMI":
                    case "TEXT":
                    case "ALMA":
                    case "FPOS":
                        cantidaddecimales = int.Parse(drarolorLogin.NumDecimalInventario); ;
                        break;
                    default:
                        cantidaddecimales = 0;
                        break;
                }
                detalley = detalley + 15;
                g.DrawString("--".PadRight(65, '-'), Arial4, brochagris, detallex, detalley);
                detalley = detalley + 15;
                // Column captions only; the detail rows below are placed with espaciar and
                // PadRight, not from these widths.
                g.DrawString("CODIGO".PadRight(7) + "|DESCR".PadRight(10) + "|UND".PadRight(6) + "|CANT".PadRight(6) + "|VALOR".PadRight(6) + "|TOTAL".PadRight(6), Arial4, brochagris, detallex, detalley);
                detalley = detalley + 15;
                g.DrawString("-----".PadRight(65, '-'), Arial4, brochagris, detallex, detalley);
                // Each detail item takes two lines: reference plus description, then unit,
                // quantity, unit price and line total.
                for (int i = 0; i < dtDetalle.Rows.Count; i++)
                {
                    // Descriptions longer than 37 characters are cut to their first 37; shorter
                    // ones are trimmed and printed whole.
                    if (dtDetalle.Rows[i]["Descripcion"].ToString().Length > 37)
                    {
                        detalley = detalley + 15;
                        // espaciar pads the reference to 14 characters, so a 3-character reference
                        // gets 11 spaces before the description.
                        g.DrawString(dtDetalle.Rows[i]["IdReferencia"].ToString().Trim() + espaciar(dtDetalle.Rows[i]["IdReferencia"].ToString().Trim().Length, 14) + dtDetalle.Rows[i]["Descripcion"].ToString().Substring(0, 37).PadRight(29), Arial3, brochagris, detallex, detalley);
                    }
                    else
                    {
                        detalley = detalley + 15;
                        g.DrawString(dtDetalle.Rows[i]["IdReferencia"].ToString().Trim() + espaciar(dtDetalle.Rows[i]["IdReferencia"].ToString().Trim().Length, 14) + dtDetalle.Rows[i]["Descripcion"].ToString().Trim(), Arial3, brochagris, detallex, detalley);
                    }
                    detalley = detalley + 15;
                    // The quantity uses the "c" format with the chosen decimals under the current
                    // culture; price and line total use "c0". SubTotal is Cantidad × Valor
                    // computed in SQL.
                    g.DrawString(dtDetalle.Rows[i]["IdUnidad"].ToString().Trim() + espaciar(dtDetalle.Rows[i]["IdUnidad"].ToString().Trim().Length, 14) + decimal.Parse(dtDetalle.Rows[i]["Cantidad"].ToString()).ToString("c" + cantidaddecimales).PadRight(9) + "$" + decimal.Parse(dtDetalle.Rows[i]["Valor"].ToString()).ToString("c0").PadRight(18) + "$" + decimal.Parse(dtDetalle.Rows[i]["Subtotal"].ToString()).ToString("c0"), Arial3, brochagris, detallex, detalley);
                    // Each line total is rounded before it is added; for example, 2 × 1250.40 =
                    // 2500.80 adds 2501.
                    total = total + Math.Round(decimal.Parse(dtDetalle.Rows[i]["SubTotal"].ToString()), 0);
                }
                detalley = detalley + 15;
                g.DrawString("--".PadRight(65, '-'), Arial4, brochagris, detallex, detalley);
                detalley = detalley + 15;

                // Different pad widths for the three labels put the amounts at roughly the same
                // position.
                prueba = "SUBTOTAL:".PadRight(35, ' ');
                g.DrawString(prueba + "$ " + total.ToString("c0"), Arial4, brochagris, detallex, detalley);
                detalley = detalley + 15;
                prueba = "DESCUENTO:".PadRight(32, ' ');
                g.DrawString(prueba + "$ " + subtotal.ToString("c0"), Arial4, brochagris, detallex, detalley);
                detalley = detalley + 15;
                prueba = "SUBT - DESCUENTO:".PadRight(26, ' ');
                // Net is the rounded line sum minus the rounded discount; for example, 10000 −
                // 1500 prints 8500.
                g.DrawString(prueba + "$ " + (total - subtotal).ToString("c0"), Arial4, brochagris, detallex, detalley);

                // The tip or service line is skipped for "FPOS", "ALMA" and "INMO". For other
                // types it is drawn only when a textopropina setting row exists; the setting's
                // value is not read.
                switch (drarolorLogin.Tipo_TPV)
                {
                    case "FPOS":
                    case "ALMA":
                    case "INMO":
                        break;
                    default:
                        if (dttextopropina.Rows.Count > 0)
                        {
                            // With a totals row the stored valorpropina is printed; the totals
                            // query already turns a NULL into 0.
                            if (dttotales.Rows.Count > 0)
                            {
                                if (textorepresentaciongrafica == "propina")
                                {
                                    prueba = "PROPINA:".PadRight(37, ' ');
                                    detalley = detalley + 15;
                                    g.DrawString(prueba + "$ " + decimal.Parse(dttotales.Rows[0]["valorpropina"].ToString()).ToString("c0"), Arial4, brochagris, detallex, detalley);
                                }
                                else
                                {
                                    prueba = "SERVICIO:".PadRight(36, ' ');
                                    detalley = detalley + 15;
                                    g.DrawString(prueba + "$ " + decimal.Parse(dttotales.Rows[0]["valorpropina"].ToString()).ToString("c0"), Arial4, brochagris, detallex, detalley);
                                }
                            }
                            else
                            {
                                // Without a totals row, 0 is printed with the "{0:c}" format,
                                // which keeps the culture's default decimals, unlike the "c0"
                                // amounts above.
                                if (textorepresentaciongrafica == "propina")
                                {
                                    prueba = "PROPINA:".PadRight(37, ' ');
                                    detalley = detalley + 15;
                                    g.DrawString(prueba + "$ " + string.Format("{0:c}", 0), Arial4, brochagris, detallex, detalley);
                                }
                                else
                                {
                                    prueba = "SERVICIO:".PadRight(36, ' ');
                                    detalley = detalley + 15;
                                    g.DrawString(prueba + "$ " + string.Format("{0:c}", 0), Arial4, brochagris, detallex, detalley);
                                }
                            }
                        }

                        break;

                }
                // The grand total comes from the note's stored total, not from the line sum
                // computed above, so the two can differ.
                if (dttotales.Rows.Count > 0)
                {
                    prueba = "TOTAL:".PadRight(28, ' ');
                    detalley = detalley + 15;
                    g.DrawString(prueba + "$ " + decimal.Parse(dttotales.Rows[0]["total"].ToString()).ToString("c0"), Arial5, brochagris, detallex, detalley);
                }
                else
                {
                    prueba = "TOTAL:".PadRight(28, ' ');
                    detalley = detalley + 15;
                    g.DrawString(prueba + "$ " + string.Format("{0:c}", 0), Arial5, brochagris, detallex, detalley);
                }
                detalley = detalley + 15;
                g.DrawString("====".PadRight(39, '='), Arial4, brochagris, detallex, detalley);
                // The discount breakdown is drawn only when some detail line has a non-zero
                // discount, one line per distinct discount percentage.
                if (dtdescuentos.Rows.Count > 0)
                {
                    detalley = detalley + 15;
                    g.DrawString("DISCRIMINACION DE DESCUENTOS", Arial4, brochagris, detallex, detalley);
                    detalley = detalley + 15;
                    g.DrawString("% DESCTO".PadRight(15) + "BASE".PadRight(18) + "VLR DSCTO".PadRight(10), Arial4, brochagris, detallex, detalley);
                    detalley = detalley + 15;
                    g.DrawString("--".PadRight(65, '-'), Arial4, brochagris, detallex, detalley);
                    for (int i = 0; i < dtdescuentos.Rows.Count; i++)
                    {
                        detalley = detalley + 15;
                        // Each line shows the percentage, the gross base (price × quantity) and
                        // the discount value; for example, 10 % over 5000 × 2 gives base 10000 and
                        // discount 1000.
                        g.DrawString(decimal.Parse(dtdescuentos.Rows[i]["Descuento"].ToString()).ToString() + " %".PadRight(15) + "$ " + string.Format("{0:c}", decimal.Parse(dtdescuentos.Rows[i]["BaseDescuento"].ToString()).ToString("c0")).PadRight(20) + " $ " + string.Format("{0:c}", decimal.Parse(dtdescuentos.Rows[i]["ValorDescuento"].ToString()).ToString("c0")), Arial4, brochagris, detallex, detalley);
                    }
                    detalley = detalley + 15;
                    g.DrawString("--".PadRight(65, '-'), Arial4, brochagris, detallex, detalley);
                }

                // Reads company row 0 without a count check, so an empty company table throws
                // here. The tax breakdown is printed only for the six listed company type codes;
                // any other code skips the whole block.
                switch (dtEmpresa.Rows[0]["tipoempresa"].ToString())
                {
                    case "RC":
                    case "GC":
                    case "RESPIMP":
                    case "RESPIVAIMP":
                    case "REGSIM":
                    case "RESPIVA":
                        detalley = detalley + 15;
                        g.DrawString("DISCRIMINACION DE IMPUESTOS", Arial4, brochagris, detallex, detalley);
                        detalley = detalley + 15;
                        g.DrawString("% IMPUEST".PadRight(15) + "BASE".PadRight(13) + "VLR IMPTO".PadRight(10), Arial4, brochagris, detallex, detalley);
                        detalley = detalley + 15;
                        g.DrawString("--".PadRight(65, '-'), Arial4, brochagris, detallex, detalley);
                        for (int i = 0; i < dtimpuestos.Rows.Count; i++)
                        {
                            detalley = detalley + 15;
                            // Base and tax come from the impuestos query, grouped by combined rate
                            // and classification; for example, price 119 at 19 %, quantity 2, no
                            // discount gives base 200 and tax 38.
                            g.DrawString(decimal.Parse(dtimpuestos.Rows[i]["porcentaje"].ToString()).ToString() + " %".PadRight(13) + " $ " + string.Format("{0:c}", decimal.Parse(dtimpuestos.Rows[i]["base"].ToString()).ToString("c0")).PadRight(16) + "$ " + string.Format("{0:c}", decimal.Parse(dtimpuestos.Rows[i]["valorimpuesto"].ToString()).ToString("c0")), Arial4, brochagris, detallex, detalley);
                        }
                        detalley = detalley + 15;
                        g.DrawString("--".PadRight(65, '-'), Arial4, brochagris, detallex, detalley);
                        break;
                }


                if (dtEmpresa.Rows.Count > 0)
                {
                    // Replace runs after ToUpper, so it only has to match the uppercase spelling.
                    prueba = dtEmpresa.Rows[0]["descriptipoempresa"].ToString().ToUpper().Replace("RESPOSABLE", "RESPONSABLE");
                    detalley = detalley + 15;
                    g.DrawString(prueba, Arial4, brochagris, detallex, detalley);
                }
                detalley = detalley + 15;
                g.DrawString("--".PadRight(65, '-'), Arial4, brochagris, detallex, detalley);
                // The item count sums quantities of lines priced above zero and uses the same
                // decimal places as the detail rows.
                if (dtcantidadproductos.Rows.Count > 0)
                {
                    detalley = detalley + 15;
                    g.DrawString("CANT. ART: " + decimal.Parse(dtcantidadproductos.Rows[0]["items"].ToString()).ToString("c" + cantidaddecimales).PadRight(9), Arial4, brochagris, detallex, detalley);
                }
                // Reads header row 0 without a count check, so a note whose client join found
                // nothing throws here and the footer below is not drawn.
                if (!string.IsNullOrWhiteSpace(dtEncabezado.Rows[0]["Observaciones"].ToString()))
                {
                    detalley = detalley + 15;
                    g.DrawString("--".PadRight(65, '-'), Arial4, brochagris, detallex, detalley);
                    detalley = detalley + 15;
                    g.DrawString(dtEncabezado.Rows[0]["Observaciones"].ToString(), Arial4, brochagris, detallex, detalley);
                    detalley = detalley + 15;
                    // Draws the single character with code 29 one step below the observations.
                    g.DrawString(Convert.ToString((char)29), Arial4, brochagris, detallex, detalley);
                }
                detalley = detalley + 15;
                g.DrawString("====".PadRight(39, '='), Arial4, brochagris, detallex, detalley);

                prueba = "Software de facturacion SISTEMAS POS";
                detalley = detalley + 15;
                // Centres text in 39 columns. It first right-aligns the text in (39 + length) / 2
                // columns, then pads the result on the right to 39. The 36-character text gives
                // 37, so there is one leading space and two trailing spaces.
                g.DrawString(string.Format("{0,-" + (39).ToString() + "}", string.Format("{0," + ((39 + prueba.Length) / 2).ToString() + "}", prueba)), Arial4, brochagris, detallex, detalley);
                prueba = "Distribuido por SISTEMAS SELRAZO S.A.S";
                detalley = detalley + 15;
                g.DrawString(string.Format("{0,-" + (39).ToString() + "}", string.Format("{0," + ((39 + prueba.Length) / 2).ToString() + "}", prueba)), Arial4, brochagris, detallex, detalley);

                prueba = "NIT. 000.000.000-0";
                detalley = detalley + 15;
                g.DrawString(string.Format("{0,-" + (39).ToString() + "}", string.Format("{0," + ((39 + prueba.Length) / 2).ToString() + "}", prueba)), Arial4, brochagris, detallex, detalley);

                detalley = detalley + 15;
                g.DrawString("--".PadRight(65, '-'), Arial4, brochagris, detallex, detalley);

                // Four more single-character lines, each 15 units lower, close the page.
                detalley = detalley + 15;
                g.DrawString(Convert.ToString((char)29), Arial4, brochagris, detallex, detalley);
                detalley = detalley + 15;
                g.DrawString(Convert.ToString((char)29), Arial4, brochagris, detallex, detalley);
                detalley = detalley + 15;
                g.DrawString(Convert.ToString((char)29), Arial4, brochagris, detallex, detalley);
                detalley = detalley + 15;
                g.DrawString(Convert.ToString((char)29), Arial4, brochagris, detallex, detalley);
            }
            catch (Exception Exp)
            {
                // A failure while drawing leaves whatever was already drawn on the page; the error
                // form is shown during the PrintPage event, before Print returns.
                Formularios.frmErrores frmMsg =
                    new Formularios.frmErrores(Exp);
                frmMsg.BringToFront();
                frmMsg.ShowDialog();
                frmMsg.Dispose();  // Disponer memoria del Objeto
            }
        }

        /// <summary>
        /// Fills every DataTable field over one open connection, reusing one adapter whose command
        /// text and parameters are replaced before each Fill.
        /// </summary>
        private void cargardetalle()
        {
            // Created outside the try block so the finally block can always close and dispose
            // them, even when Open fails.
            SqlConnection sqlcon = new SqlConnection();
            SqlDataAdapter sqladapter = new SqlDataAdapter();
            try
            {
                // Establecemos la cadena de conexion
                sqlcon.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                // Abrimos la conexion
                sqlcon.Open();
                #region "Empresa"
                // Definimos el Comando Condición del Filtro
                sqladapter.SelectCommand = new SqlCommand();
                sqladapter.SelectCommand.Connection = sqlcon; // Asignamos la Conexion al comando
                sqladapter.SelectCommand.CommandText = string.Format(@"SELECT te.Nit, te.RazonSocial, te.NombreComercial, te.Direccion, te.Telefono, te.Celular, te.Logo, te.email, te.TipoEmpresa, (SELECT TOP 1 descripcion from tipoempresa where codigo=te.TipoEmpresa) as descriptipoempresa
                                                                        FROM InformacionEmpresa te");

                // Fill adds rows to the table and does not clear it, so each table is filled once
                // per instance.
                sqladapter.Fill(dtEmpresa);
                #endregion
                #region "Encabezado"
                // Parameters are cleared before each command so every query carries exactly one
                // @numero binding.
                sqladapter.SelectCommand.Parameters.Clear();
                // The INNER JOIN to Clientes drops the header when the note's Nit has no client;
                // the LEFT JOIN to Usuarios keeps it when the user is missing, leaving Usuario
                // null. Responsable is taken from the cash-register opening linked to the note.
                sqladapter.SelectCommand.CommandText = string.Format(@"  select  f.Factura, f.IdUsuario,   UPPER(u.Descripcion) as Usuario, f.IdCaja, f.Fecha,
		                                                                    C.IdCliente, c.dv, c.Nombres as NombreCliente, c.Direccion,c.Telefono, f.Anulado,  
			                                                                    f.Observaciones,
			                                                                     (SELECT TOP 1 responsable from CajasAperturas  ca where ca.numero=f.numerocajaapertura) as Responsable
	                                                                    from Notas_CxC1 f
		                                                                    INNER JOIN Clientes c on f.Nit=c.IdCliente 
		                                                                    left JOIN Usuarios u on u.IdUsuario=f.IdUsuario  
	                                                                    where f.Numero=@numero 

                                                                        ");
                sqladapter.SelectCommand.Parameters.AddWithValue("numero", gnumero);
                sqladapter.Fill(dtEncabezado);
                #endregion
                #region "detalle"
                sqladapter.SelectCommand.Parameters.Clear();
                // SubTotal is computed here as Cantidad × Valor; IdUnidad is a scalar subquery per
                // line, and rows keep their insertion order by ID.
                sqladapter.SelectCommand.CommandText = string.Format(@"select de.IdReferencia, de.Descripcion, de.Cantidad, de.Valor,  (de.Cantidad * de.Valor) as SubTotal, (SELECT idunidad from Referencias r where de.idreferencia=r.idreferencia  ) as IdUnidad 
		                                                                  from Notas_CxC2 de 
		                                                                where de.Numero=@numero
		                                                                order by de.ID");
                sqladapter.SelectCommand.Parameters.AddWithValue("numero", gnumero);
                sqladapter.Fill(dtDetalle);
                #endregion
                #region "total y subtotales"
                sqladapter.SelectCommand.Parameters.Clear();
                // Reads one row of stored totals for the note; only valorpropina and total are
                // used by the handler.
                sqladapter.SelectCommand.CommandText = string.Format(@"select  ISNULL(f.valorpropina,0) as valorpropina, f.subtotal, f.valordescuento, f.total, f.totaliva as valoriva, f.totalimpoconsumo as valorimpoconsumo, 
                                                                        ISNULL(f.totaliva,0)+  ISNULL(f.totalimpoconsumo,0)  as impuesto
	                                                                        from Notas_CxC1 f	
	                                                                        where f.Numero=@numero");
                sqladapter.SelectCommand.Parameters.AddWithValue("numero", gnumero);
                sqladapter.Fill(dttotales);
                #endregion
                #region "cantidaditems"
                sqladapter.SelectCommand.Parameters.Clear();
                // Lines with Valor 0 or less are left out of the count; with no matching lines SUM
                // returns one NULL row.
                sqladapter.SelectCommand.CommandText = string.Format(@"select sum(cantidad) items from Notas_CxC2 where numero=@numero and Valor > 0 ");
                sqladapter.SelectCommand.Parameters.AddWithValue("numero", gnumero);
                sqladapter.Fill(dtcantidadproductos);
                #endregion
                #region "impuestos"
                sqladapter.SelectCommand.Parameters.Clear();
                // The price is treated as tax-inclusive. The base is Valor / (1 + rate/100) minus
                // the line discount, times Cantidad, summed per combined IVA + impoconsumo rate
                // and classification, and rounded to whole units. The tax is that base times the
                // rate. A missing or "NINGUNO" classification is reported as GRAVADO.
                sqladapter.SelectCommand.CommandText = string.Format(@"select de.iva+de.impoconsumo  as porcentaje,  case when (upper(ISNULL(r.clasificacionimpuesto,'N'))='NINGUNO' OR upper(ISNULL(r.clasificacionimpuesto,'N'))='N') THEN 'GRAVADO' WHEN r.clasificacionimpuesto='impuestobolsa' THEN 'IMPUESTO A LA BOLSA' ELSE upper(r.clasificacionimpuesto) END clasificacion,
                                                                                ROUND(sum(((DE.Valor/(1+((de.iva+de.impoconsumo)/100)))-((DE.Valor/(1+((de.iva+de.impoconsumo)/100)))*(DE.descuento/100)))*DE.cantidad),0) as base,
                                                                                ROUND(SUM((((DE.Valor/(1+((de.iva+de.impoconsumo)/100)))-((DE.Valor/(1+((de.iva+de.impoconsumo)/100)))*(DE.descuento/100)))*DE.cantidad)*((de.IVA+de.impoconsumo)/100)),0) as valorimpuesto
                                                                                from Notas_CxC2 de
                                                                                left join Referencias r on r.idreferencia=de.idreferencia 
                                                                                where de.Numero=@numero 
                                                                                group by de.iva+de.impoconsumo, r.clasificacionimpuesto");
                sqladapter.SelectCommand.Parameters.AddWithValue("numero", gnumero);
                sqladapter.Fill(dtimpuestos);
                #endregion
                #region "descuentos"
                sqladapter.SelectCommand.Parameters.Clear();
                // Discounts are grouped by percentage and computed on gross price × quantity;
                // dividing by 100.00 keeps the fraction even for whole-number percentages.
                sqladapter.SelectCommand.CommandText = string.Format(@"select de.descuento, sum(de.valor*de.cantidad) BaseDescuento, sum((de.valor*de.cantidad)*(de.descuento/100.00)) ValorDescuento
                                                                        from Notas_CxC2 de
                                                                        where de.descuento<>0 and de.Numero=@numero
                                                                        group by de.descuento
	                                                                        ");
                sqladapter.SelectCommand.Parameters.AddWithValue("numero", gnumero);
                sqladapter.Fill(dtdescuentos);
                #endregion
                #region "subtotal"
                sqladapter.SelectCommand.Parameters.Clear();
                // No GROUP BY, so exactly one row comes back even for an empty note, with NULL
                // sums in that case.
                sqladapter.SelectCommand.CommandText = string.Format(@"select  sum(valor) as subtotal, sum((valor*cantidad) *(descuento/100)) as valordescuento
                                                                        from Notas_CxC2 f	
                                                                        where f.Numero=@numero");
                sqladapter.SelectCommand.Parameters.AddWithValue("numero", gnumero);
                sqladapter.Fill(dtsubtotales);
                #endregion
                #region "propina"
                sqladapter.SelectCommand.Parameters.Clear();
                // These two configuration queries take no parameters, which is why nothing is
                // added after Clear.
                sqladapter.SelectCommand.CommandText = string.Format(@"select Valor from Configuracion where Definicion='textopropina'  ");
                sqladapter.Fill(dttextopropina);
                #endregion
                #region "propinaoservicio"
                sqladapter.SelectCommand.Parameters.Clear();
                sqladapter.SelectCommand.CommandText = string.Format(@"select valor from Configuracion where definicion='propinaoservicio' ");
                sqladapter.Fill(dtconfiguracion);
                #endregion
                // Left unchanged at its starting value when the note has no detail lines, so the
                // paper height never uses zero rows.
                if (dtDetalle.Rows.Count > 0)
                    cantidadregistros = dtDetalle.Rows.Count;
            }
            catch (Exception Exp)
            {
                // A failed query shows the error form and returns; tables filled before the
                // failure keep their rows, and the constructor still goes on to print.
                Formularios.frmErrores frmMsg =
                    new Formularios.frmErrores(Exp);
                frmMsg.BringToFront();
                frmMsg.ShowDialog();
                frmMsg.Dispose();  // Disponer memoria del Objeto
            }
            finally
            {
                sqladapter.Dispose();
                sqlcon.Close(); // Cerramos la conexión
                sqlcon.Dispose(); // Liberar recursos de la conexión
            }
        }

        /// <summary>
        /// Returns valor − tamaño spaces; when tamaño is equal to or greater than valor the loop
        /// does not run and an empty string is returned. For example, espaciar(3, 14) gives 11
        /// spaces.
        /// </summary>
        public string espaciar(int tamaño, int valor)
        {
            int diferencia = 0;
            string prueba = "";
            diferencia = valor - tamaño;
            for (int i = 0; i < diferencia; i++)
            {
                prueba += " ";
            }
            return prueba;
        }
    }
}
