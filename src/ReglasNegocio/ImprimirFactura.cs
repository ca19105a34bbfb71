/*
 * Prints one sales invoice, identified by its number, as a single tall receipt page and can also
 * export it to PDF. The constructor picks the printer and calls cargar_informacion to fill the
 * DataTable fields for that number. It then sizes the page from the detail row count and calls
 * Print, which raises pd_PrintPage. pd_PrintPage reads only those shared tables plus login and app
 * settings, drawing each section top to bottom by advancing one vertical cursor. Errors in
 * loading, drawing or exporting are shown in an error form and not rethrown, so construction
 * returns normally even when nothing printed.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using System.Windows.Forms;
using System.IO;
using SELRAZO.Formularios;
using System.Drawing;
using SELRAZO.ReglasNegocio;
using System.Drawing.Printing;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Preview;
using RawPrint;
using BarcodeLib;
using PdfiumViewer;

namespace SELRAZO.ReglasNegocio
{
    /// <summary>
    /// Using the class means constructing it: the constructor loads, prints and optionally exports
    /// in one pass, and the fields below are filled once per instance.
    /// </summary>
    class ImprimirFactura
    {
        /// <summary>
        /// The one PrintDocument is both printed and, when rutapdf is set, handed to the PDF
        /// export, so its page settings and PrintPage handler serve both outputs.
        /// </summary>
        PrintDocument pd = new PrintDocument();
        /// <summary>
        /// Printer assigned to the logged-in user; an empty value leaves pd on the system default
        /// printer unless the app setting below replaces it.
        /// </summary>
        string nombreimpresoracaja = "";

        string gnumero = "";
        /// <summary>
        /// Graphics of the page being drawn, set at the start of pd_PrintPage so the constructor's
        /// finally block can dispose it afterwards.
        /// </summary>
        Graphics g;

        /// <summary>
        /// Base page height before the per-row allowance is added; PaperSize takes it in hundredths
        /// of an inch.
        /// </summary>
        int largopapel = 1400;
        /// <summary>
        /// Row allowance for the page height. It stays 3 only when the invoice has no detail rows,
        /// otherwise cargar_informacion replaces it with the detail row count, and the constructor
        /// adds 15 more when the tip notice is enabled.
        /// </summary>
        int cantidadregistros = 3;

        /// <summary>
        /// Transmission date given by the caller; when null the receipt leaves out the
        /// expedition-date line.
        /// </summary>
        DateTime? fechaTransmision;

        /// <summary>
        /// Each table below is filled once by cargar_informacion and then only read by
        /// pd_PrintPage; most reads go through Rows[0], so drawing depends on the invoice queries
        /// returning at least one row.
        /// </summary>
        DataTable dtEmpresa = new DataTable();
        DataTable dtEncabezado = new DataTable();
        DataTable dtDetalle = new DataTable();
        DataTable dtcaracteristicas = new DataTable();
        /// <summary>
        /// Holds one row with the count of recorded reprints of this invoice, printed as IMPRESION.
        /// </summary>
        DataTable dtCantidadImpresion = new DataTable();
        /// <summary>
        /// Holds the agrupaimpresionentirilla setting, which decides whether equal detail lines are
        /// merged before printing.
        /// </summary>
        DataTable dtagrupaimpresionentirilla = new DataTable();
        DataTable dttotales = new DataTable();
        DataTable dtformaspago = new DataTable();
        DataTable dtcambio = new DataTable();
        DataTable dtcantidadproductos = new DataTable();
        DataTable dtresolucion = new DataTable();
        DataTable dtimpuestos = new DataTable();
        DataTable dtdescuentos = new DataTable();
        DataTable dtsubtotales = new DataTable();
        DataTable dttextopropina = new DataTable();
        DataTable dttextofactura = new DataTable();
        /// <summary>
        /// Holds the propinaoservicio setting, which decides whether the tip line is labelled
        /// PROPINA or SERVICIO.
        /// </summary>
        DataTable dtconfiguracion = new DataTable();
        DataTable dttele_partner = new DataTable();
        /// <summary>
        /// One row with the imprimeicui, imprimeipc and imprimeibua settings that switch the extra
        /// tax total lines.
        /// </summary>
        DataTable dtConfigImpresion = new DataTable();

        /// <summary>
        /// All work happens here: load data, size the page, print, and export when configured.
        /// pfechaTransmision only adds the expedition-date line to the header.
        /// </summary>
        public ImprimirFactura(string pfactura, DateTime? pfechaTransmision = null)
        {
            try
            {
                gnumero = pfactura;
                fechaTransmision = pfechaTransmision;


                // Looks up the printer stored for the logged-in user's id; the name is applied
                // only when non-empty.
                nombreimpresoracaja = clsUsuario.nombreimpresora(drarolorLogin.IdUsuario);
                if (nombreimpresoracaja != "")
                {
                    pd.PrinterSettings.PrinterName = nombreimpresoracaja;
                }

                // Applied after the per-user printer, so a non-empty nombreimpresorafacturas
                // setting always takes precedence over the user's printer.
                string nombreimpresoraapp = System.Configuration.ConfigurationManager.AppSettings["nombreimpresorafacturas"];
                if (!string.IsNullOrEmpty(nombreimpresoraapp))
                {
                    pd.PrinterSettings.PrinterName = nombreimpresoraapp;
                }

                // Must run before the page size is computed, because it sets cantidadregistros
                // from the detail rows, and before Print, because pd_PrintPage reads only the
                // tables filled here.
                cargar_informacion();

                // The tip notice that pd_PrintPage prints under the same condition (textopropina
                // equal to "1" after trimming) needs roughly 15 extra rows of paper.
                if (dttextopropina.Rows.Count > 0)
                    if (dttextopropina.Rows[0]["Valor"].ToString().Trim() == "1")
                        cantidadregistros = cantidadregistros + 15;

                System.Drawing.Printing.PageSettings PaginaCuenta = new System.Drawing.Printing.PageSettings();
                // Width 260 and height in hundredths of an inch. Example: 10 detail rows with the
                // tip notice on gives cantidadregistros 25 and height 1400 + 25 * 24 = 2000, a 2.6
                // by 20 inch page. The handler never sets HasMorePages, so the whole receipt must
                // fit on this one page.
                PaginaCuenta.PaperSize = new System.Drawing.Printing.PaperSize("Custom", 260, largopapel + (cantidadregistros * 24));
                pd.DefaultPageSettings = PaginaCuenta;
                pd.DefaultPageSettings.Margins.Left = 5;
                pd.DefaultPageSettings.Margins.Right = 0;
                pd.DefaultPageSettings.Margins.Bottom = 0;
                // The handler is attached before Print, which raises PrintPage for the single page
                // before it returns.
                pd.PrintPage += new PrintPageEventHandler(pd_PrintPage);
                pd.Print();

                //Exportar a PDF
                string ruta = "";
                // The PDF copy is made only when the rutapdf setting exists. Its value is used as
                // a plain prefix, so it must end with a path separator: "C:\pdf\" plus FE100 gives
                // "C:\pdf\FE100.pdf".
                if (ConfigurationManager.AppSettings["rutapdf"] != null)
                {
                    ruta = ConfigurationManager.AppSettings["rutapdf"].ToString();

                    DevExpress.XtraPrinting.Preview.DocumentViewer documento = new DevExpress.XtraPrinting.Preview.DocumentViewer();
                    // The viewer takes pd itself as its document source, so the export is rendered
                    // with the same page settings and PrintPage handler, and the tables must still
                    // be filled at this point; they are disposed only in finally.
                    documento.DocumentSource = pd;
                    documento.PrintingSystem.ExportOptions.PrintPreview.SaveMode = DevExpress.XtraPrinting.SaveMode.AsDisplayed;
                    documento.PrintingSystem.ExportOptions.PrintPreview.ShowOptionsBeforeExport = false;
                    documento.PrintingSystem.ExportOptions.PrintPreview.ActionAfterExport = DevExpress.XtraPrinting.ActionAfterExport.AskUser;
                    documento.PrintingSystem.ExportOptions.PrintPreview.DefaultFileName = ruta + gnumero + ".pdf";
                    // Builds the pages before ExportToPdf writes them to the file named from
                    // rutapdf and gnumero.
                    documento.InitiateDocumentCreation();
                    documento.PrintingSystem.ExportToPdf(ruta + gnumero + ".pdf");
                }
            }
            catch (Exception ex)
            {
                // Any failure in printer setup, printing or export lands here. The error form is
                // shown modally and disposed, and the exception is not rethrown, so the caller
                // cannot tell from construction whether the receipt came out.
                frmErrores f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog();
                f.Dispose();
            }
            finally
            {
                // g holds the Graphics from the last pd_PrintPage run, and is null when printing
                // never reached the handler.
                if (g != null)
                    g.Dispose();
                // The tables are released only after printing and export, since both paths draw
                // from them.
                dtCantidadImpresion.Dispose();
                dtcaracteristicas.Dispose();
                dtCantidadImpresion.Dispose();
                dtDetalle.Dispose();
                dtEmpresa.Dispose();
                dtEncabezado.Dispose();
                dttotales.Dispose();
                dtformaspago.Dispose();
                dtcambio.Dispose();
                dtcantidadproductos.Dispose();
                dtresolucion.Dispose();
                dtimpuestos.Dispose();
                dtsubtotales.Dispose();
                dttextopropina.Dispose();
                dtagrupaimpresionentirilla.Dispose();
                dttele_partner.Dispose();
                dtconfiguracion.Dispose();
            }
        }

        /// <summary>
        /// Draws the whole receipt onto e.Graphics in one call. posicionvertical is the running y
        /// position: each row first advances it, usually by 15 units and by 10 for tip notice
        /// lines, and then draws at it. A new row only needs the same advance-then-draw pattern.
        /// Which sections appear depends on the loaded tables, drarolorLogin.Tipo_TPV and app
        /// settings.
        /// </summary>
        void pd_PrintPage(object sender, PrintPageEventArgs e)
        {
            try
            {
                // Defaults to the PROPINA wording. Only a propinaoservicio value of "servicio" or
                // "servicios", in any case and ignoring surrounding spaces, switches the tip line
                // to SERVICIO; a missing setting row keeps the default.
                string propinaoservicio = "propina";
                if (dtconfiguracion.Rows.Count > 0)
                {
                    switch (dtconfiguracion.Rows[0]["valor"].ToString().ToLower().Trim())
                    {
                        case "servicio":
                        case "servicios":
                            propinaoservicio = "servicio";
                            break;
                    }
                }


                string texto = "";
                decimal subtotal = 0;
                decimal descuento = 0;
                decimal garantia = 0;
                decimal cantidadimpresion = 0;

                // The subtotal query aggregates without GROUP BY, so it yields one row and
                // descuento becomes that row's discount total rounded to whole units; if the query
                // never ran the table is empty and descuento stays 0.
                for (int x = 0; x < dtsubtotales.Rows.Count; x++)
                {

                    descuento = Math.Round(decimal.Parse(dtsubtotales.Rows[x]["valordescuento"].ToString()), 0);
                }

                // Kept in the field so the constructor can dispose it once printing is over.
                g = e.Graphics;
                // fontdatos2 (Arial 8 regular) is used for most rows, fontencabezado (10 bold) for
                // NIT, company name, table and totals lines, and fontpolletica (7 regular) for
                // item rows and fine print.
                Font fontdatos = new Font("Arial", 8, FontStyle.Bold);
                Font fontdatos2 = new Font("Arial", 8, FontStyle.Regular);
                Font fontdatos3 = new Font("Arial", 9, FontStyle.Bold);
                Font fontencabezado = new Font("Arial", 10, FontStyle.Bold);
                Font fontpolletica = new Font("Arial", 7, FontStyle.Regular);

                Color BrochaColor = Color.FromArgb(255, Color.Black);
                SolidBrush Brocha = new SolidBrush(BrochaColor);

                StringFormat drawFormat = new StringFormat();
                drawFormat.Alignment = StringAlignment.Center;
                drawFormat.LineAlignment = StringAlignment.Center;

                // Running y cursor in page units; posicionhorizontal stays 5 for every row drawn.
                float posicionvertical = 0;
                float posicionhorizontal = 5;

                // Application base directory, used near the end to locate qr_empresa.jpg.
                string nombreapp = AppDomain.CurrentDomain.BaseDirectory;

                // Logo handling: with an existing logo file the image is drawn 150 by 120 at x 50,
                // 20 units below the cursor, and the cursor moves 150. With an empty or missing
                // path it moves only 10, and with no company row it does not move.
                if (dtEmpresa.Rows.Count > 0)
                {
                    if (dtEmpresa.Rows[0]["logo"].ToString() != "")
                    {
                        if (File.Exists(dtEmpresa.Rows[0]["logo"].ToString()))
                        {
                            Image imagen = Image.FromFile(dtEmpresa.Rows[0]["logo"].ToString());
                            g.DrawImage(imagen, x: 50, y: posicionvertical + 20, width: 150, height: 120);
                            posicionvertical = posicionvertical + 150;
                        }
                        else
                            posicionvertical = posicionvertical + 10;
                    }
                    else
                        posicionvertical = posicionvertical + 10;
                }


                /* Imprimir datos de la empresa*/
                if (dtEmpresa.Rows.Count > 0)
                {
                    // A non-empty nombrecomercial app setting replaces the trade name stored in
                    // the company row.
                    if (!string.IsNullOrEmpty(System.Configuration.ConfigurationManager.AppSettings["nombrecomercial"]))
                        g.DrawString(System.Configuration.ConfigurationManager.AppSettings["nombrecomercial"].ToString().Trim(), fontdatos2, Brocha, posicionhorizontal, posicionvertical);
                    else
                        g.DrawString(dtEmpresa.Rows[0]["NombreComercial"].ToString().Trim(), fontdatos2, Brocha, posicionhorizontal, posicionvertical);

                    posicionvertical = posicionvertical + 15;
                    g.DrawString("NIT: " + dtEmpresa.Rows[0]["Nit"].ToString(), fontencabezado, Brocha, posicionhorizontal, posicionvertical);
                    posicionvertical = posicionvertical + 15;
                    g.DrawString(dtEmpresa.Rows[0]["RazonSocial"].ToString().Trim(), fontencabezado, Brocha, posicionhorizontal, posicionvertical);
                    posicionvertical = posicionvertical + 15;

                    // The taxpayer-type description is uppercased and the text RESPOSABLE in it is
                    // replaced by RESPONSABLE before drawing.
                    texto = dtEmpresa.Rows[0]["descriptipoempresa"].ToString().ToUpper().Replace("RESPOSABLE", "RESPONSABLE");
                    g.DrawString(texto, fontdatos2, Brocha, posicionhorizontal, posicionvertical);

                    posicionvertical = posicionvertical + 15;
                    // An empty autoretenedor counts as false. Any other value must be True or
                    // False in text, in any case, for bool.Parse; any other text throws into this
                    // method's catch and the rest of the page stays blank.
                    if (bool.Parse(dtEmpresa.Rows[0]["autoretenedor"].ToString() == "" ? "False" : dtEmpresa.Rows[0]["autoretenedor"].ToString()))
                        texto = "SOMOS AUTORRETENEDORES";
                    else
                        texto = "NO SOMOS AUTORRETENEDORES";

                    g.DrawString(texto, fontdatos2, Brocha, posicionhorizontal, posicionvertical);
                    posicionvertical = posicionvertical + 15;
                    g.DrawString(dtEmpresa.Rows[0]["Direccion"].ToString().Trim(), fontdatos2, Brocha, posicionhorizontal, posicionvertical);

                    // Phone, mobile and email rows each print only when their column has text, so
                    // the height of the company block varies.
                    if (dtEmpresa.Rows[0]["Telefono"].ToString() != "")
                    {
                        posicionvertical = posicionvertical + 15;
                        g.DrawString("TELEFONO: " + dtEmpresa.Rows[0]["Telefono"].ToString(), fontdatos2, Brocha, posicionhorizontal, posicionvertical);
                    }

                    if (dtEmpresa.Rows[0]["Celular"].ToString() != "")
                    {
                        posicionvertical = posicionvertical + 15;
                        g.DrawString("CELULAR: " + dtEmpresa.Rows[0]["Celular"].ToString(), fontdatos2, Brocha, posicionhorizontal, posicionvertical);
                    }

                    if (dtEmpresa.Rows[0]["email"].ToString() != "")
                    {
                        posicionvertical = posicionvertical + 15;
                        g.DrawString("EMAIL: " + dtEmpresa.Rows[0]["email"].ToString(), fontdatos2, Brocha, posicionhorizontal, posicionvertical);
                    }
                }

                posicionvertical = posicionvertical + 15;
                // "--".PadRight(65, '-') yields 65 dashes; the same separator row is reused
                // throughout the receipt.
                g.DrawString("--".PadRight(65, '-'), fontdatos2, Brocha, posicionhorizontal, posicionvertical);

                // Although guarded by the company row, this block reads dtresolucion.Rows[0], so
                // the resolution query must also have returned a row.
                if (dtEmpresa.Rows.Count > 0)
                {
                    // Determinar el tipo de documento
                    string tipodocumento = "";
                    // Title selection: a non-empty tipodocumentofact wins, uppercased. Otherwise
                    // transmitefe false gives DOCUMENTO EQUIVALENTE, transmitefe true with fepos
                    // true gives DOCUMENTO EQUIVALENTE POS, and transmitefe true with fepos false
                    // gives FACTURA ELECTRONICA DE VENTA. Empty flags count as false.
                    if (!string.IsNullOrEmpty(dtresolucion.Rows[0]["tipodocumentofact"].ToString().Trim()))
                    {
                        tipodocumento = dtresolucion.Rows[0]["tipodocumentofact"].ToString().Trim().ToUpper();
                    }
                    else
                    {
                        if (!bool.Parse(dtresolucion.Rows[0]["transmitefe"].ToString() == "" ? "False" : dtresolucion.Rows[0]["transmitefe"].ToString()))
                            tipodocumento = "DOCUMENTO EQUIVALENTE";
                        else
                        {
                            if (bool.Parse(dtresolucion.Rows[0]["fepos"].ToString() == "" ? "False" : dtresolucion.Rows[0]["fepos"].ToString()))
                                tipodocumento = "DOCUMENTO EQUIVALENTE POS";
                            else
                                tipodocumento = "FACTURA ELECTRONICA DE VENTA";
                        }
                    }

                    // Preparar el texto completo
                    string numeroFactura = gnumero;
                    // Dots are removed only for this title, so FE.100 prints as FE100. The QR file
                    // name further down uses gnumero unchanged.
                    numeroFactura = numeroFactura.Replace(".", "");
                    string fullText = tipodocumento + ": " + numeroFactura;

                    // Configuración para autoajuste de fuente
                    float maxWidth = 250; // Ancho máximo disponible
                    float baseFontSize = 8f; // Tamaño de fuente normal
                    float minFontSize = 6.5f; // Tamaño mínimo permitido

                    // Crear fuente base y medir texto
                    Font testFont = new Font("Arial", baseFontSize, FontStyle.Regular);
                    SizeF textSize = g.MeasureString(fullText, testFont);

                    // Calcular tamaño de fuente
                    float finalFontSize;
                    // Worked example: a title measured 300 units wide gives 8 * 250 / 300, about
                    // 6.67 points. A 400-unit title would give 5, which is raised to the 6.5
                    // floor, so a very long title can still run past 250 units.
                    if (textSize.Width > maxWidth)
                    {
                        // Calcular proporción manteniendo mínimo legible
                        finalFontSize = Math.Max(minFontSize, baseFontSize * (maxWidth / textSize.Width));
                    }
                    else
                    {
                        finalFontSize = baseFontSize;
                    }

                    // Crear fuente final a tamaño calculado
                    Font adjustedFont = new Font("Arial", finalFontSize, FontStyle.Bold);

                    // Dibujar valor informativo
                    posicionvertical = posicionvertical + 15;
                    g.DrawString(fullText, adjustedFont, Brocha, posicionhorizontal, posicionvertical);
                }

                // The customer header needs the invoice header row; without one this block is
                // skipped, although later sections still read dtEncabezado.Rows[0].
                if (dtEncabezado.Rows.Count > 0)
                {
                    Font fontdatos4 = new Font("Arial", 7, FontStyle.Regular);
                    posicionvertical = posicionvertical + 15;
                    // The generation date comes from the invoice row as stored. The expedition
                    // date below appears only when fechaTransmision was passed.
                    g.DrawString("FECHA DE GENERACIÓN: " + dtEncabezado.Rows[0]["Fecha"].ToString(), fontdatos4, Brocha, posicionhorizontal, posicionvertical);

                    if (fechaTransmision.HasValue)
                    {
                        posicionvertical = posicionvertical + 15;
                        // Uses the 12-hour clock with the AM/PM designator, so a 14:05
                        // transmission prints as 02:05:00 followed by the culture's PM text.
                        g.DrawString("FECHA DE EXPEDICIÓN: " + fechaTransmision.Value.ToString("dd/MM/yyyy hh:mm:ss tt"), fontdatos4, Brocha, posicionhorizontal, posicionvertical);
                    }

                    // Terminal-type switch: PELQ and CARN label the Mesa column PUESTO. TEXT,
                    // ALMA, INMO and FPOS print no table line, and every other type prints it as
                    // MESA.
                    switch (drarolorLogin.Tipo_TPV)
                    {
                        case "PELQ":
                        case "CARN":
                            posicionvertical = posicionvertical + 15;
                            g.DrawString("PUESTO: " + dtEncabezado.Rows[0]["Mesa"].ToString().Trim(), fontencabezado, Brocha, posicionhorizontal, posicionvertical);
                            break;
                        case "TEXT":
                        case "ALMA":
                        case "INMO":
                        case "FPOS":
                            break;
                        default:
                            posicionvertical = posicionvertical + 15;
                            g.DrawString("MESA: " + dtEncabezado.Rows[0]["Mesa"].ToString().Trim(), fontencabezado, Brocha, posicionhorizontal, posicionvertical);
                            break;
                    }

                    posicionvertical = posicionvertical + 15;
                    // CAJERO shows the Responsable of the cash opening when present, and otherwise
                    // the description of the invoice's user.
                    g.DrawString("CAJA:  " + dtEncabezado.Rows[0]["IdCaja"].ToString() + "  CAJERO:" + (dtEncabezado.Rows[0]["Responsable"].ToString() == "" ? dtEncabezado.Rows[0]["Usuario"].ToString() : dtEncabezado.Rows[0]["Responsable"].ToString()), fontdatos2, Brocha, posicionhorizontal, posicionvertical);

                    // An empty cajaunica counts as false; any other text must parse as a bool.
                    if (dtresolucion.Rows[0]["cajaunica"].ToString().Trim() != "" ? bool.Parse(dtresolucion.Rows[0]["cajaunica"].ToString()) : false)
                    {
                        posicionvertical = posicionvertical + 15;
                        g.DrawString("CAJA UNICA ", fontdatos2, Brocha, posicionhorizontal, posicionvertical);
                    }

                    // The VALE line is only for TEXT and ALMA terminals, and only when the vale
                    // column has text.
                    switch (drarolorLogin.Tipo_TPV)
                    {
                        case "TEXT":
                        case "ALMA":
                            if (!string.IsNullOrEmpty(dtEncabezado.Rows[0]["vale"].ToString()))
                            {
                                posicionvertical = posicionvertical + 15;
                                g.DrawString("VALE:  " + dtEncabezado.Rows[0]["vale"].ToString(), fontdatos2, Brocha, posicionhorizontal, posicionvertical);
                            }
                            break;
                    }

                    posicionvertical = posicionvertical + 15;
                    g.DrawString("VENDEDOR: " + dtEncabezado.Rows[0]["Vendedor"].ToString().Trim(), fontdatos2, Brocha, posicionhorizontal, posicionvertical);

                    // Anulado goes straight to bool.Parse without an empty check, so the header
                    // row must carry a True or False value there.
                    if (bool.Parse(dtEncabezado.Rows[0]["Anulado"].ToString()))
                    {
                        texto = "===DOCUMENTO ANULADO===";
                        posicionvertical = posicionvertical + 15;
                        // Centers by character count: the inner format right-aligns the text in
                        // (45 + length) / 2 columns and the outer pads it to 45. For this
                        // 23-character text that is 34 columns, so 11 leading spaces.
                        g.DrawString(string.Format("{0,-" + 45 + "}", string.Format("{0," + ((45 + texto.Length) / 2).ToString() + "}", texto)), fontdatos2, Brocha, posicionhorizontal, posicionvertical);
                    }

                    posicionvertical = posicionvertical + 15;
                    g.DrawString("--".PadRight(65, '-'), fontdatos2, Brocha, posicionhorizontal, posicionvertical);

                    // INMO terminals label the customer INQUILINO, and every other type uses
                    // CLIENTE.
                    switch (drarolorLogin.Tipo_TPV)
                    {
                        case "INMO":
                            posicionvertical = posicionvertical + 15;
                            g.DrawString("INQUILINO:    " + dtEncabezado.Rows[0]["NombreCliente"].ToString(), fontdatos2, Brocha, posicionhorizontal, posicionvertical);
                            break;
                        default:
                            posicionvertical = posicionvertical + 15;
                            g.DrawString("CLIENTE:    " + dtEncabezado.Rows[0]["NombreCliente"].ToString(), fontdatos2, Brocha, posicionhorizontal, posicionvertical);
                            break;
                    }

                    // The check digit is appended after a hyphen only when dv has text, e.g.
                    // IdCliente 123456 with dv 7 prints as 123456-7.
                    if (string.IsNullOrEmpty(dtEncabezado.Rows[0]["dv"].ToString()))
                        texto = "CEDULA/NIT: " + dtEncabezado.Rows[0]["IdCliente"].ToString();
                    else
                        texto = "CEDULA/NIT: " + dtEncabezado.Rows[0]["IdCliente"].ToString() + "-" + dtEncabezado.Rows[0]["dv"].ToString();

                    posicionvertical = posicionvertical + 15;
                    g.DrawString(texto, fontdatos2, Brocha, posicionhorizontal, posicionvertical);

                    // Phone, address and branch lines are printed for every customer id except the
                    // literal 222222222222.
                    if (dtEncabezado.Rows[0]["IdCliente"].ToString() != "222222222222")
                    {
                        texto = "TELEFONO:   " + dtEncabezado.Rows[0]["Telefono"].ToString();
                        posicionvertical = posicionvertical + 15;
                        g.DrawString(texto, fontdatos2, Brocha, posicionhorizontal, posicionvertical);

                        // Procesar dirección con saltos de línea y división de palabras
                        string direccion = dtEncabezado.Rows[0]["Direccion"].ToString();
                        // Splits on CR and LF and drops empty pieces, so "A\r\nB" gives two lines
                        // and blank lines vanish.
                        string[] lineasDireccion = direccion.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);

                        // Procesar primera línea
                        if (lineasDireccion.Length > 0)
                        {
                            string primeraLinea = lineasDireccion[0];
                            // The labelled first row holds 25 characters of address after
                            // DIRECCION; continuation rows, indented by 12 spaces, allow 35.
                            int caracteresPrimeraLinea = 25;

                            if (primeraLinea.Length <= caracteresPrimeraLinea)
                            {
                                // Primera línea cabe completamente
                                texto = "DIRECCION:  " + primeraLinea;
                                posicionvertical = posicionvertical + 15;
                                g.DrawString(texto, fontdatos2, Brocha, posicionhorizontal, posicionvertical);
                            }
                            else
                            {
                                // Dividir primera línea
                                string[] palabrasPrimera = primeraLinea.Split(' ');
                                string textoPrimera = "";
                                bool primeraFila = true;

                                foreach (string palabra in palabrasPrimera)
                                {
                                    // posiblePalabra is the pending row with the next word
                                    // appended; it is kept while it fits maxChars, which is 25
                                    // until the labelled row has been printed and 35 after.
                                    string posiblePalabra = (string.IsNullOrEmpty(textoPrimera)) ? palabra : textoPrimera + " " + palabra;
                                    int maxChars = primeraFila ? caracteresPrimeraLinea : 35;

                                    if (posiblePalabra.Length <= maxChars)
                                    {
                                        textoPrimera = posiblePalabra;
                                    }
                                    else
                                    {
                                        // A non-empty pending row is flushed before a new one
                                        // starts; if it is empty, because the first word alone was
                                        // too long, nothing is drawn and that word simply becomes
                                        // the pending row.
                                        if (!string.IsNullOrEmpty(textoPrimera))
                                        {
                                            if (primeraFila)
                                            {
                                                texto = "DIRECCION:  " + textoPrimera;
                                                primeraFila = false;
                                            }
                                            else
                                            {
                                                texto = "            " + textoPrimera;
                                            }
                                            posicionvertical = posicionvertical + 15;
                                            g.DrawString(texto, fontdatos2, Brocha, posicionhorizontal, posicionvertical);
                                        }
                                        textoPrimera = palabra;
                                    }
                                }

                                // Prints what remains after the last word; if nothing was flushed
                                // inside the loop, this is still the labelled first row.
                                if (!string.IsNullOrEmpty(textoPrimera))
                                {
                                    if (primeraFila)
                                    {
                                        texto = "DIRECCION:  " + textoPrimera;
                                    }
                                    else
                                    {
                                        texto = "            " + textoPrimera;
                                    }
                                    posicionvertical = posicionvertical + 15;
                                    g.DrawString(texto, fontdatos2, Brocha, posicionhorizontal, posicionvertical);
                                }
                            }

                            // Procesar líneas restantes
                            for (int i = 1; i < lineasDireccion.Length; i++)
                            {
                                // Later address lines use the same wrap with a fixed 35-character
                                // limit and the 12-space indent, never the label.
                                string lineaActual = lineasDireccion[i];

                                if (lineaActual.Length <= 35)
                                {
                                    // Línea cabe en una fila
                                    posicionvertical = posicionvertical + 15;
                                    g.DrawString("            " + lineaActual, fontdatos2, Brocha, posicionhorizontal, posicionvertical);
                                }
                                else
                                {
                                    // Dividir línea
                                    string[] palabrasLinea = lineaActual.Split(' ');
                                    string textoLinea = "";

                                    foreach (string palabra in palabrasLinea)
                                    {
                                        string posiblePalabra = (string.IsNullOrEmpty(textoLinea)) ? palabra : textoLinea + " " + palabra;

                                        if (posiblePalabra.Length <= 35)
                                        {
                                            textoLinea = posiblePalabra;
                                        }
                                        else
                                        {
                                            if (!string.IsNullOrEmpty(textoLinea))
                                            {
                                                posicionvertical = posicionvertical + 15;
                                                g.DrawString("            " + textoLinea, fontdatos2, Brocha, posicionhorizontal, posicionvertical);
                                            }
                                            textoLinea = palabra;
                                        }
                                    }

                                    if (!string.IsNullOrEmpty(textoLinea))
                                    {
                                        posicionvertical = posicionvertical + 15;
                                        g.DrawString("            " + textoLinea, fontdatos2, Brocha, posicionhorizontal, posicionvertical);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Dirección vacía
                            texto = "DIRECCION:  ";
                            posicionvertical = posicionvertical + 15;
                            g.DrawString(texto, fontdatos2, Brocha, posicionhorizontal, posicionvertical);
                        }

                        // Branch data comes from the Sucursales row matching both the invoice's
                        // idsede and its customer; each branch line prints only when its column
                        // has text.
                        if (dtEncabezado.Rows[0]["NombreSede"].ToString() != "")
                        {
                            texto = "SEDE: " + dtEncabezado.Rows[0]["NombreSede"].ToString();
                            posicionvertical = posicionvertical + 15;
                            g.DrawString(texto, fontdatos2, Brocha, posicionhorizontal, posicionvertical);
                        }

                        if (dtEncabezado.Rows[0]["TelefonoSede"].ToString() != "")
                        {
                            texto = "TElEFONO SEDE: " + dtEncabezado.Rows[0]["TelefonoSede"].ToString();
                            posicionvertical = posicionvertical + 15;
                            g.DrawString(texto, fontdatos2, Brocha, posicionhorizontal, posicionvertical);
                        }

                        if (dtEncabezado.Rows[0]["DireccionSede"].ToString() != "")
                        {
                            string direccionsede = dtEncabezado.Rows[0]["DireccionSede"].ToString();
                            // The first branch address line follows the label; any further lines
                            // are indented by 16 spaces and are not wrapped.
                            string[] dirsedes = direccionsede.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                            texto = "DIRECCION SEDE: " + (dirsedes.Length > 0 ? dirsedes[0] : "");
                            posicionvertical = posicionvertical + 15;
                            g.DrawString(texto, fontdatos2, Brocha, posicionhorizontal, posicionvertical);
                            for (int a = 1; a < dirsedes.Length; a++)
                            {
                                posicionvertical = posicionvertical + 15;
                                g.DrawString("                " + dirsedes[a], fontdatos2, Brocha, posicionhorizontal, posicionvertical);
                            }
                        }
                    }
                }

                posicionvertical = posicionvertical + 15;
                g.DrawString("--".PadRight(65, '-'), fontdatos2, Brocha, posicionhorizontal, posicionvertical);

                posicionvertical = posicionvertical + 15;
                // Column header; each item below uses two rows, the first with item number,
                // reference and description, the second with unit, quantity, price and total.
                g.DrawString("CODIGO".PadRight(7) + "|DESCR".PadRight(10) + "|UND".PadRight(6) + "|CANT".PadRight(6) + "|VALOR".PadRight(6) + "|TOTAL".PadRight(6), fontdatos2, Brocha, posicionhorizontal, posicionvertical);
                posicionvertical = posicionvertical + 15;
                g.DrawString("-----".PadRight(65, '-'), fontdatos2, Brocha, posicionhorizontal, posicionvertical);

                // Decimal places for printed quantities: CARN uses 3, DOMI, TEXT, ALMA and FPOS
                // use drarolorLogin.NumDecimalInventario, which must hold an integer, and every
                // other type uses 0. The value is appended to the "c" currency format.
                int cantidadimpresioncaja = 0;
                switch (drarolorLogin.Tipo_TPV)
                {
                    case "CARN":
                        cantidadimpresioncaja = 3;
                        break;
                    case "DOMI":
                    case "TEXT":
                    case "ALMA":
                    case "FPOS":
                        cantidadimpresioncaja = int.Parse(drarolorLogin.NumDecimalInventario);
                        break;
                    default:
                        cantidadimpresioncaja = 0;
                        break;
                }

                // Each detail row is checked once; an empty oculto counts as false, so a row is
                // left out only when oculto is true and Valor is zero or less.
                for (int x = 0; x < dtDetalle.Rows.Count; x++)
                {
                    // Verificar si el item NO es oculto O (es oculto pero tiene valor mayor a 0)
                    if (!((bool.Parse(dtDetalle.Rows[x]["oculto"].ToString() == "" ? "False" : dtDetalle.Rows[x]["oculto"].ToString())) && (decimal.Parse(dtDetalle.Rows[x]["Valor"].ToString()) <= 0)))
                    {
                        // Descripción del item con número
                        string numeroItem = "Item " + (x + 1) + ": ";

                        // Descriptions longer than 37 characters are cut to their first 37;
                        // shorter ones are trimmed.
                        if (dtDetalle.Rows[x]["Descripcion"].ToString().Length > 37)
                        {
                            posicionvertical = posicionvertical + 15;
                            // espaciar pads item label plus reference to 14 characters: "Item 1: "
                            // (8) plus reference A12 (3) is 11, so 3 spaces precede the
                            // description; at 14 or more no space is added.
                            g.DrawString(numeroItem + dtDetalle.Rows[x]["IdReferencia"].ToString().Trim() + espaciar(numeroItem.Length + dtDetalle.Rows[x]["IdReferencia"].ToString().Trim().Length, 14) + dtDetalle.Rows[x]["Descripcion"].ToString().Substring(0, 37).PadRight(29), fontpolletica, Brocha, posicionhorizontal, posicionvertical);
                        }
                        else
                        {
                            posicionvertical = posicionvertical + 15;
                            g.DrawString(numeroItem + dtDetalle.Rows[x]["IdReferencia"].ToString().Trim() + espaciar(numeroItem.Length + dtDetalle.Rows[x]["IdReferencia"].ToString().Trim().Length, 14) + dtDetalle.Rows[x]["Descripcion"].ToString().Trim(), fontpolletica, Brocha, posicionhorizontal, posicionvertical);
                        }

                        // Línea de detalles - Unidad, Cantidad, Valor, Subtotal
                        posicionvertical = posicionvertical + 15;
                        // Second item row: unit padded to 14 characters and the quantity in
                        // currency format padded to 9. Then come the unit price padded to 18 and
                        // the line subtotal, both with no decimals and a literal $ before each.
                        g.DrawString(
                            dtDetalle.Rows[x]["IdUnidad"].ToString().Trim() + espaciar(dtDetalle.Rows[x]["IdUnidad"].ToString().Trim().Length, 14) +
                            decimal.Parse(dtDetalle.Rows[x]["Cantidad"].ToString()).ToString("c" + cantidadimpresioncaja).PadRight(9) + "$" +
                            decimal.Parse(dtDetalle.Rows[x]["Valor"].ToString()).ToString("c0").PadRight(18) + "$" +
                            decimal.Parse(dtDetalle.Rows[x]["Subtotal"].ToString()).ToString("c0"),
                            fontpolletica, Brocha, posicionhorizontal, posicionvertical
                        );

                        // The printed SUBTOTAL is the sum of the rounded line subtotals of the
                        // shown rows, not the stored invoice subtotal; each line is rounded before
                        // adding, so 10.4 plus 10.4 gives 20.
                        subtotal = subtotal + Math.Round(decimal.Parse(dtDetalle.Rows[x]["SubTotal"].ToString()), 0);
                    }
                }

                posicionvertical = posicionvertical + 15;
                g.DrawString("--".PadRight(65, '-'), fontdatos2, Brocha, posicionhorizontal, posicionvertical);

                posicionvertical = posicionvertical + 15;
                // SUBTOTAL, DESCUENTO and their difference; every amount is prefixed with "$ " and
                // formatted with "c0", the culture's currency format without decimals.
                texto = "SUBTOTAL:".PadRight(35, ' ');
                g.DrawString(texto + "$ " + subtotal.ToString("c0"), fontdatos2, Brocha, posicionhorizontal, posicionvertical);

                posicionvertical = posicionvertical + 15;
                texto = "DESCUENTO:".PadRight(32, ' ');
                g.DrawString(texto + "$ " + descuento.ToString("c0"), fontdatos2, Brocha, posicionhorizontal, posicionvertical);

                posicionvertical = posicionvertical + 15;
                texto = "SUBT - DESCUENTO:".PadRight(26, ' ');
                g.DrawString(texto + "$ " + (subtotal - descuento).ToString("c0"), fontdatos2, Brocha, posicionhorizontal, posicionvertical);

                // NUEVO: Imprimir totales de ICUI, IPC e IBUA según configuración
                if (dtConfigImpresion.Rows.Count > 0)
                {
                    // Imprimir ICUI si está activado
                    if (dtConfigImpresion.Rows[0]["imprimeicui"].ToString() == "1")
                    {
                        // The settings query aggregates without GROUP BY, so it always returns one
                        // row. A missing setting is NULL and prints as empty text, which is not
                        // "1". Only an explicit "1" shows the ICUI, IBUA or IPC total, and those
                        // lines need the totals row.
                        texto = "ICUI:".PadRight(28, ' ');
                        posicionvertical = posicionvertical + 15;
                        g.DrawString(texto + "$ " + decimal.Parse(dttotales.Rows[0]["total_icui"].ToString()).ToString("c0"), fontencabezado, Brocha, posicionhorizontal, posicionvertical);
                    }

                    // Imprimir IBUA si está activado
                    if (dtConfigImpresion.Rows[0]["imprimeibua"].ToString() == "1")
                    {
                        texto = "IBUA:".PadRight(28, ' ');
                        posicionvertical = posicionvertical + 15;
                        g.DrawString(texto + "$ " + decimal.Parse(dttotales.Rows[0]["total_ibua"].ToString()).ToString("c0"), fontencabezado, Brocha, posicionhorizontal, posicionvertical);
                    }

                    // Imprimir IPC si está activado
                    if (dtConfigImpresion.Rows[0]["imprimeipc"].ToString() == "1")
                    {
                        texto = "IPC:".PadRight(28, ' ');
                        posicionvertical = posicionvertical + 15;
                        g.DrawString(texto + "$ " + decimal.Parse(dttotales.Rows[0]["totalipc"].ToString()).ToString("c0"), fontencabezado, Brocha, posicionhorizontal, posicionvertical);
                    }
                }
                // The tip line is skipped for FPOS, ALMA and INMO. For other types it prints
                // whenever a textopropina setting row exists, whatever its value, using the stored
                // valorpropina (0 when null) or a zero amount when there is no totals row.
                switch (drarolorLogin.Tipo_TPV)
                {
                    case "FPOS":
                    case "ALMA":
                    case "INMO":
                        break;
                    default:
                        if (dttextopropina.Rows.Count > 0)
                        {
                            if (dttotales.Rows.Count > 0)
                            {
                                if (propinaoservicio == "propina")
                                {
                                    // PROPINA and SERVICIO use pad widths of 37 and 36 in front of
                                    // the same amount.
                                    texto = "PROPINA:".PadRight(37, ' ');
                                    posicionvertical = posicionvertical + 15;
                                    g.DrawString(texto + "$ " + decimal.Parse(dttotales.Rows[0]["valorpropina"].ToString()).ToString("c0"), fontdatos2, Brocha, posicionhorizontal, posicionvertical);
                                }
                                else
                                {
                                    texto = "SERVICIO:".PadRight(36, ' ');
                                    posicionvertical = posicionvertical + 15;
                                    g.DrawString(texto + "$ " + decimal.Parse(dttotales.Rows[0]["valorpropina"].ToString()).ToString("c0"), fontdatos2, Brocha, posicionhorizontal, posicionvertical);
                                }
                            }
                            else
                            {
                                if (propinaoservicio == "propina")
                                {
                                    texto = "PROPINA:".PadRight(37, ' ');
                                    posicionvertical = posicionvertical + 15;
                                    // The zero here is an int formatted with the culture's default
                                    // currency decimals, unlike the "c0" used for real amounts.
                                    g.DrawString(texto + "$ " + string.Format("{0:c}", 0), fontdatos2, Brocha, posicionhorizontal, posicionvertical);
                                }
                                else
                                {
                                    texto = "SERVICIO:".PadRight(36, ' ');
                                    posicionvertical = posicionvertical + 15;
                                    g.DrawString(texto + "$ " + string.Format("{0:c}", 0), fontdatos2, Brocha, posicionhorizontal, posicionvertical);
                                }
                            }
                        }
                        break;
                }

                // TOTAL is the invoice's stored total, not recomputed from the lines above;
                // without a totals row a zero amount prints.
                if (dttotales.Rows.Count > 0)
                {
                    texto = "TOTAL:".PadRight(28, ' ');
                    posicionvertical = posicionvertical + 15;
                    g.DrawString(texto + "$ " + decimal.Parse(dttotales.Rows[0]["total"].ToString()).ToString("c0"), fontencabezado, Brocha, posicionhorizontal, posicionvertical);
                }
                else
                {
                    texto = "TOTAL:".PadRight(28, ' ');
                    posicionvertical = posicionvertical + 15;
                    g.DrawString(texto + "$ " + string.Format("{0:c}", 0), fontencabezado, Brocha, posicionhorizontal, posicionvertical);
                }

                posicionvertical = posicionvertical + 15;
                g.DrawString("--".PadRight(65, '-'), fontdatos2, Brocha, posicionhorizontal, posicionvertical);

                // One row per payment method with a positive value, its description padded to 35
                // characters.
                for (int x = 0; x < dtformaspago.Rows.Count; x++)
                {
                    posicionvertical = posicionvertical + 15;
                    g.DrawString(dtformaspago.Rows[x]["Descripcion"].ToString().PadRight(35) + "$ " + decimal.Parse(dtformaspago.Rows[x]["Valor"].ToString()).ToString("c0").PadRight(9), fontdatos2, Brocha, posicionhorizontal, posicionvertical);
                }

                // Change rows exist only for payments with a positive Devuelta; each prints the
                // constant word CAMBIO and the amount.
                for (int x = 0; x < dtcambio.Rows.Count; x++)
                {
                    posicionvertical = posicionvertical + 15;
                    g.DrawString(dtcambio.Rows[x]["Cambio"].ToString().PadRight(35) + "$ " + decimal.Parse(dtcambio.Rows[x]["Devuelta"].ToString()).ToString("c0").PadRight(9), fontdatos2, Brocha, posicionhorizontal, posicionvertical);
                }

                posicionvertical = posicionvertical + 15;
                g.DrawString("--".PadRight(65, '-'), fontdatos2, Brocha, posicionhorizontal, posicionvertical);

                // The discount breakdown appears only when some detail line carries a non-zero
                // discount.
                if (dtdescuentos.Rows.Count > 0)
                {
                    posicionvertical = posicionvertical + 15;
                    g.DrawString("DISCRIMINACION DE DESCUENTOS", fontdatos2, Brocha, posicionhorizontal, posicionvertical);
                    posicionvertical = posicionvertical + 15;
                    g.DrawString("% DESCTO".PadRight(15) + "BASE".PadRight(18) + "VLR DSCTO".PadRight(10), fontdatos2, Brocha, posicionhorizontal, posicionvertical);
                    posicionvertical = posicionvertical + 15;
                    g.DrawString("--".PadRight(65, '-'), fontdatos2, Brocha, posicionhorizontal, posicionvertical);

                    for (int x = 0; x < dtdescuentos.Rows.Count; x++)
                    {
                        posicionvertical = posicionvertical + 15;
                        // Method calls bind before +, so PadRight(15) pads only " %": the
                        // percentage text is followed by " %" and 13 spaces. Passing an already
                        // formatted string to {0:c} returns it unchanged.
                        g.DrawString(decimal.Parse(dtdescuentos.Rows[x]["Descuento"].ToString()).ToString() + " %".PadRight(15) + "$ " + string.Format("{0:c}", decimal.Parse(dtdescuentos.Rows[x]["BaseDescuento"].ToString()).ToString("c0")).PadRight(20) + " $ " + string.Format("{0:c}", decimal.Parse(dtdescuentos.Rows[x]["ValorDescuento"].ToString()).ToString("c0")), fontdatos2, Brocha, posicionhorizontal, posicionvertical);
                    }

                    posicionvertical = posicionvertical + 15;
                    g.DrawString("--".PadRight(65, '-'), fontdatos2, Brocha, posicionhorizontal, posicionvertical);
                }

                bool imprimeImpuestos = false;
                // Reads the company row directly, so this point requires dtEmpresa to have a row.
                var tipoEmpresa = dtEmpresa.Rows[0]["tipoempresa"].ToString();
                var descripcionTipoEmpresa = dtEmpresa.Rows[0]["descriptipoempresa"]?.ToString() ?? "";

                // The tax breakdown prints for the listed company type codes, and for NORESP only
                // when its description is anything other than "No responsable", ignoring case;
                // every other type, including an empty one, skips it.
                var tiposImpuesto = new[] { "RC", "GC", "RESPIMP", "RESPIVAIMP", "AR", "ADTI" };

                if (tiposImpuesto.Contains(tipoEmpresa))
                {
                    imprimeImpuestos = true;
                }
                else if (tipoEmpresa == "NORESP" && !descripcionTipoEmpresa.Equals("No responsable", StringComparison.OrdinalIgnoreCase))
                {
                    imprimeImpuestos = true;
                }

                if (imprimeImpuestos)
                {
                    posicionvertical += 15;
                    g.DrawString("DISCRIMINACION DE IMPUESTOS", fontdatos2, Brocha, posicionhorizontal, posicionvertical);

                    posicionvertical += 15;
                    g.DrawString("% IMPUEST".PadRight(15) + "BASE".PadRight(13) + "VLR IMPTO".PadRight(10), fontdatos2, Brocha, posicionhorizontal, posicionvertical);

                    posicionvertical += 15;
                    g.DrawString("--".PadRight(65, '-'), fontdatos2, Brocha, posicionhorizontal, posicionvertical);

                    // One row per tax rate and classification from the tax query. The rate is
                    // followed by " %" padded to 13, then the base after " $ " padded to 16, then
                    // "$ " and the tax value.
                    for (int x = 0; x < dtimpuestos.Rows.Count; x++)
                    {
                        posicionvertical += 15;

                        g.DrawString(
                            decimal.Parse(dtimpuestos.Rows[x]["porcentaje"].ToString()).ToString() + " %".PadRight(13) +
                            " $ " + string.Format("{0:c}", decimal.Parse(dtimpuestos.Rows[x]["base"].ToString()).ToString("c0")).PadRight(16) +
                            "$ " + string.Format("{0:c}", decimal.Parse(dtimpuestos.Rows[x]["valorimpuesto"].ToString()).ToString("c0")),
                            fontdatos2, Brocha, posicionhorizontal, posicionvertical
                        );
                    }

                    posicionvertical += 15;
                    g.DrawString("--".PadRight(65, '-'), fontdatos2, Brocha, posicionhorizontal, posicionvertical);
                }

                // The product-count query is an aggregate, so its single row exists whenever the
                // query ran. items sums the quantities of lines with Valor above zero, and
                // IMPRESION stays 0 unless the reprint count row was loaded.
                if (dtcantidadproductos.Rows.Count > 0)
                {
                    if (dtCantidadImpresion.Rows.Count > 0)
                        cantidadimpresion = decimal.Parse(dtCantidadImpresion.Rows[0]["cantidadimpresion"].ToString());

                    posicionvertical = posicionvertical + 15;
                    // The article count uses the same decimal places and currency format as the
                    // item quantities.
                    g.DrawString("CANT. ART: " + decimal.Parse(dtcantidadproductos.Rows[0]["items"].ToString()).ToString("c" + cantidadimpresioncaja).PadRight(9) + " IMPRESION: " + cantidadimpresion.ToString().PadRight(7), fontdatos2, Brocha, posicionhorizontal, posicionvertical);
                }

                posicionvertical = posicionvertical + 15;
                g.DrawString("--".PadRight(65, '-'), fontdatos2, Brocha, posicionhorizontal, posicionvertical);

                // The authorization block needs the resolution row and is skipped when the
                // resolution number is empty; its five lines are preformatted by the resolution
                // query.
                if (!string.IsNullOrEmpty(dtresolucion.Rows[0]["resolucion"].ToString()))
                {
                    texto = "AUTORIZACIÓN FACTURACIÓN ELECTRÓNICA";
                    posicionvertical = posicionvertical + 15;
                    g.DrawString(texto, fontpolletica, Brocha, posicionhorizontal, posicionvertical);

                    texto = "FORMULARIO  #: " + dtresolucion.Rows[0]["resolucion"].ToString();
                    posicionvertical = posicionvertical + 15;
                    g.DrawString(texto, fontpolletica, Brocha, posicionhorizontal, posicionvertical);

                    texto = dtresolucion.Rows[0]["DesdeHasta"].ToString();
                    posicionvertical = posicionvertical + 15;
                    g.DrawString(texto, fontpolletica, Brocha, posicionhorizontal, posicionvertical);

                    texto = dtresolucion.Rows[0]["fecha"].ToString();
                    posicionvertical = posicionvertical + 15;
                    g.DrawString(texto, fontpolletica, Brocha, posicionhorizontal, posicionvertical);

                    texto = dtresolucion.Rows[0]["fechafin"].ToString();
                    posicionvertical = posicionvertical + 15;
                    g.DrawString(texto, fontpolletica, Brocha, posicionhorizontal, posicionvertical);
                }

                // Serial of the invoice's cash register, centered in 39 characters: "SERIAL: ABC"
                // (11 characters) is right-aligned in (39 + 11) / 2 = 25 columns, giving 14
                // leading spaces.
                if (!string.IsNullOrEmpty(dtresolucion.Rows[0]["serial"].ToString()))
                {
                    texto = "SERIAL: " + dtresolucion.Rows[0]["serial"].ToString().ToUpper();
                    posicionvertical = posicionvertical + 15;
                    g.DrawString(string.Format("{0,-" + 39 + "}", string.Format("{0," + ((39 + texto.Length) / 2).ToString() + "}", texto)), fontpolletica, Brocha, posicionhorizontal, posicionvertical);
                }

                posicionvertical = posicionvertical + 15;
                g.DrawString("--".PadRight(65, '-'), fontdatos2, Brocha, posicionhorizontal, posicionvertical);

                // "CUENTA CERRADA" (14 characters) is right-aligned in (39 + 14) / 2 = 26 columns,
                // so 12 leading spaces, and then padded to 39.
                texto = "CUENTA CERRADA";
                posicionvertical = posicionvertical + 15;
                g.DrawString(string.Format("{0,-" + 39 + "}", string.Format("{0," + ((39 + texto.Length) / 2).ToString() + "}", texto)), fontdatos2, Brocha, posicionhorizontal, posicionvertical);

                // The tip notice prints only for a textopropina value of exactly "1" after
                // trimming, the same test that added 15 rows of page height in the constructor;
                // its lines step by 10 and paragraph breaks by 15.
                if (dttextopropina.Rows.Count > 0)
                {
                    if (dttextopropina.Rows[0]["Valor"].ToString().Trim() == "1")
                    {
                        posicionvertical = posicionvertical + 15;
                        g.DrawString("--".PadRight(65, '-'), fontdatos2, Brocha, posicionhorizontal, posicionvertical);
                        texto = "Advertencia Propina:";
                        posicionvertical = posicionvertical + 10;
                        g.DrawString(texto, fontpolletica, Brocha, posicionhorizontal, posicionvertical);
                        texto = "Se informa a los consumidores que este establecimiento";
                        posicionvertical = posicionvertical + 10;
                        g.DrawString(texto, fontpolletica, Brocha, posicionhorizontal, posicionvertical);
                        texto = "de comercio sugiere a sus con sumidores una propina";
                        posicionvertical = posicionvertical + 10;
                        g.DrawString(texto, fontpolletica, Brocha, posicionhorizontal, posicionvertical);
                        texto = "correspondiente al 10% del valor de la cual podrá ser ";
                        posicionvertical = posicionvertical + 10;
                        g.DrawString(texto, fontpolletica, Brocha, posicionhorizontal, posicionvertical);
                        texto = "aceptado, rechazado o modificado por usted, de acuerdo ";
                        posicionvertical = posicionvertical + 10;
                        g.DrawString(texto, fontpolletica, Brocha, posicionhorizontal, posicionvertical);
                        texto = "con su valoracion del servicio prestado.";
                        posicionvertical = posicionvertical + 10;
                        g.DrawString(texto, fontpolletica, Brocha, posicionhorizontal, posicionvertical);
                        texto = "Al momento de solicitar la cuenta, indiquele a la persona";
                        posicionvertical = posicionvertical + 10;
                        g.DrawString(texto, fontpolletica, Brocha, posicionhorizontal, posicionvertical);
                        texto = "que lo atiende si quiere que dicho valor sea o no incluido";
                        posicionvertical = posicionvertical + 10;
                        g.DrawString(texto, fontpolletica, Brocha, posicionhorizontal, posicionvertical);
                        texto = "en la factura o indiquele el valor que quiere dar como propina.";
                        posicionvertical = posicionvertical + 10;
                        g.DrawString(texto, fontpolletica, Brocha, posicionhorizontal, posicionvertical);

                        posicionvertical = posicionvertical + 15;
                        // Paragraph break: a row holding only the character with code 29.
                        g.DrawString(Convert.ToString((char)29), fontdatos2, Brocha, posicionhorizontal, posicionvertical);

                        texto = "En este establecimiento de comercio los dineros recogidos por";
                        posicionvertical = posicionvertical + 10;
                        g.DrawString(texto, fontpolletica, Brocha, posicionhorizontal, posicionvertical);
                        texto = "concepto de propina se destinan en un 100% a todo el personal";
                        posicionvertical = posicionvertical + 10;
                        g.DrawString(texto, fontpolletica, Brocha, posicionhorizontal, posicionvertical);
                        texto = "involucrado en la cadena de servicio.";
                        posicionvertical = posicionvertical + 10;
                        g.DrawString(texto, fontpolletica, Brocha, posicionhorizontal, posicionvertical);

                        posicionvertical = posicionvertical + 15;
                        g.DrawString(Convert.ToString((char)29), fontdatos2, Brocha, posicionhorizontal, posicionvertical);

                        texto = "En caso de que tenga algun inconveniente con el cobro de la";
                        posicionvertical = posicionvertical + 10;
                        g.DrawString(texto, fontpolletica, Brocha, posicionhorizontal, posicionvertical);
                        texto = "propina comuniquese con la linea excluisva dispuesta en Bogota";
                        posicionvertical = posicionvertical + 10;
                        g.DrawString(texto, fontpolletica, Brocha, posicionhorizontal, posicionvertical);
                        texto = "para atender las inquietudes sobre el tema: 651 3240 o a la";
                        posicionvertical = posicionvertical + 10;
                        g.DrawString(texto, fontpolletica, Brocha, posicionhorizontal, posicionvertical);
                        texto = "linea de Atención al de la Superintendencia de industria y";
                        posicionvertical = posicionvertical + 10;
                        g.DrawString(texto, fontpolletica, Brocha, posicionhorizontal, posicionvertical);
                        texto = "Comercio: 592 0400 en Bogota o para el resto del pais, linea";
                        posicionvertical = posicionvertical + 10;
                        g.DrawString(texto, fontpolletica, Brocha, posicionhorizontal, posicionvertical);
                        texto = "gratuita nacional: 018000-910165 para que radique su queja.";
                        posicionvertical = posicionvertical + 10;
                        g.DrawString(texto, fontpolletica, Brocha, posicionhorizontal, posicionvertical);
                    }
                }

                // Printed only when Observaciones has non-blank text, drawn with one DrawString at
                // a single row; this reads dtEncabezado.Rows[0] outside the header guard.
                if (!string.IsNullOrWhiteSpace(dtEncabezado.Rows[0]["Observaciones"].ToString()))
                {
                    posicionvertical = posicionvertical + 15;
                    g.DrawString("--".PadRight(65, '-'), fontdatos2, Brocha, posicionhorizontal, posicionvertical);
                    posicionvertical = posicionvertical + 15;
                    g.DrawString(dtEncabezado.Rows[0]["Observaciones"].ToString(), fontdatos2, Brocha, posicionhorizontal, posicionvertical);
                    posicionvertical = posicionvertical + 15;
                    g.DrawString(Convert.ToString((char)29), fontdatos2, Brocha, posicionhorizontal, posicionvertical);
                }

                // Active invoice texts (estado 1 or True, not marked for the large format) print
                // one per row between rows of character 29, followed by an extra 50-unit gap.
                if (dttextofactura.Rows.Count > 0)
                {
                    posicionvertical = posicionvertical + 30;
                    g.DrawString("--".PadRight(65, '-'), fontdatos2, Brocha, posicionhorizontal, posicionvertical);
                    posicionvertical = posicionvertical + 15;
                    g.DrawString(Convert.ToString((char)29), fontdatos2, Brocha, posicionhorizontal, posicionvertical);

                    for (int x = 0; x < dttextofactura.Rows.Count; x++)
                    {
                        posicionvertical = posicionvertical + 15;
                        g.DrawString(dttextofactura.Rows[x]["texto"].ToString(), fontdatos2, Brocha, posicionhorizontal, posicionvertical);
                    }

                    posicionvertical = posicionvertical + 15;
                    g.DrawString(Convert.ToString((char)29), fontdatos2, Brocha, posicionhorizontal, posicionvertical);

                    posicionvertical = posicionvertical + 50;
                }

                posicionvertical = posicionvertical + 15;
                g.DrawString("--".PadRight(65, '-'), fontdatos2, Brocha, posicionhorizontal, posicionvertical);

                // Fixed footer lines, centered with the same 39-column formula as above.
                texto = "Software de facturacion SISTEMAS POS";
                posicionvertical = posicionvertical + 15;
                g.DrawString(string.Format("{0,-" + 39 + "}", string.Format("{0," + ((39 + texto.Length) / 2).ToString() + "}", texto)), fontdatos2, Brocha, posicionhorizontal, posicionvertical);

                texto = "Distribuido por SISTEMAS SELRAZO S.A.S";
                posicionvertical = posicionvertical + 15;
                g.DrawString(string.Format("{0,-" + 39 + "}", string.Format("{0," + ((39 + texto.Length) / 2).ToString() + "}", texto)), fontdatos2, Brocha, posicionhorizontal, posicionvertical);

                texto = "NIT. 900.000.000-0";
                posicionvertical = posicionvertical + 15;
                g.DrawString(string.Format("{0,-" + 39 + "}", string.Format("{0," + ((39 + texto.Length) / 2).ToString() + "}", texto)), fontdatos2, Brocha, posicionhorizontal, posicionvertical);

                posicionvertical = posicionvertical + 15;
                g.DrawString("--".PadRight(65, '-'), fontdatos2, Brocha, posicionhorizontal, posicionvertical);

                // Optional partner text from the telefonopartner setting, centered; an empty value
                // or missing setting prints nothing.
                if (dttele_partner.Rows.Count > 0)
                {
                    if (!string.IsNullOrEmpty(dttele_partner.Rows[0]["Valor"].ToString()))
                    {
                        texto = dttele_partner.Rows[0]["Valor"].ToString();
                        posicionvertical = posicionvertical + 15;
                        g.DrawString(string.Format("{0,-" + 39 + "}", string.Format("{0," + ((39 + texto.Length) / 2).ToString() + "}", texto)), fontdatos2, Brocha, posicionhorizontal, posicionvertical);
                    }
                    else
                    {
                    }
                }
                else
                {
                }

                texto = "** GRACIAS POR SU COMPRA **";
                posicionvertical = posicionvertical + 15;
                g.DrawString(string.Format("{0,-" + 39 + "}", string.Format("{0," + ((39 + texto.Length) / 2).ToString() + "}", texto)), fontdatos2, Brocha, posicionhorizontal, posicionvertical);

                posicionvertical = posicionvertical + 15;
                g.DrawString("--".PadRight(65, '-'), fontdatos2, Brocha, posicionhorizontal, posicionvertical);

                // NUEVO: Sección final de imprimir el proovedor del sistema
                posicionvertical = posicionvertical + 15;
                g.DrawString("Documento Electrónico generado por", fontpolletica, Brocha, posicionhorizontal, posicionvertical);

                posicionvertical = posicionvertical + 15;
                g.DrawString("Proveedor Tecnológico PROVEEDOR EJEMPLO S.A.S", fontpolletica, Brocha, posicionhorizontal, posicionvertical);

                posicionvertical = posicionvertical + 15;
                g.DrawString("NIT. 900000000-0", fontpolletica, Brocha, posicionhorizontal, posicionvertical);

                posicionvertical = posicionvertical + 15;
                g.DrawString("--".PadRight(65, '-'), fontdatos2, Brocha, posicionhorizontal, posicionvertical);

                // ********** PASO 1: QR (al centro) ********** 
                if ((ConfigurationManager.AppSettings["RutaPDFs"] != null))
                {
                    // The QR section runs only when RutaPDFs is set and has its own try, so a
                    // failure here shows the error form and the CUFE and closing rows still print.
                    try
                    {
                        // 1.1 Construir ruta del QR
                        string rutaQR = ConfigurationManager.AppSettings["RutaPDFs"].ToString();
                        // The file name joins the invoice number, dots kept, and the company's
                        // nitfe with a hyphen: FE100 and 123 give FE100-123.gif inside RutaPDFs.
                        string nombreArchivoQR = string.Format("{0}-{1}.gif", gnumero, dtEmpresa.Rows[0]["nitfe"].ToString().Trim());
                        string rutaCompletaQR = System.IO.Path.Combine(rutaQR, nombreArchivoQR);

                        // 1.2 Verificar si el archivo QR existe y cargarlo
                        if (System.IO.File.Exists(rutaCompletaQR))
                        {
                            // using disposes the image right after drawing, releasing the file.
                            // The QR is drawn 180 by 180 at x 50, with the cursor moving 12 before
                            // and 200 after.
                            using (Image FImagenQR = Image.FromFile(rutaCompletaQR))
                            {
                                posicionvertical = posicionvertical + 12;
                                // 1.3 Dibujar QR en posición central 
                                g.DrawImage(FImagenQR, x: 50, y: posicionvertical + 20, width: 180, height: 180);
                                posicionvertical = posicionvertical + 200;
                            }
                        }
                        else
                        {
                            // Si no hay QR, generarlo
                            var billingManager = new DIANCore.BillingManager(null);
                            var resultado = System.Threading.Tasks.Task.Run(() =>
                                billingManager.ProcesarFactura(gnumero)).Result;

                            if (resultado.Success && System.IO.File.Exists(resultado.QRPath))
                            {
                                using (Image FImagenQR = Image.FromFile(resultado.QRPath))
                                {
                                    posicionvertical = posicionvertical + 12;
                                    g.DrawImage(FImagenQR, x: 50, y: posicionvertical + 20, width: 180, height: 180);
                                    posicionvertical = posicionvertical + 200;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        using (SELRAZO.Formularios.frmErrores errForm = new SELRAZO.Formularios.frmErrores(ex))
                        {
                            errForm.ShowDialog();
                        }
                    }
                }

                // ********** PASO 2: CUFE (debajo del QR) ********** 
                if (!string.IsNullOrEmpty(dtEncabezado.Rows[0]["cufe"].ToString()) &&
                    (bool.Parse(dtresolucion.Rows[0]["transmitefe"].ToString() == "" ? "False" : dtresolucion.Rows[0]["transmitefe"].ToString()) ||
                     bool.Parse(dtresolucion.Rows[0]["fepos"].ToString() == "" ? "False" : dtresolucion.Rows[0]["fepos"].ToString())))
                {
                    // Reached only when the invoice has a CUFE and transmitefe or fepos is true,
                    // empty flags counting as false; both the header and resolution rows must
                    // exist for this test. Drawing into a 270-unit-wide rectangle makes DrawString
                    // wrap the long CUFE within that width.
                    posicionvertical = posicionvertical + 14;

                    // Definir área para CUFE 
                    RectangleF rectCUFE = new RectangleF(
                        posicionhorizontal,
                        posicionvertical,
                        270,   
                        50      
                    );

                    // Dibujar CUFE con ajuste automático
                    g.DrawString("CUFE: " + dtEncabezado.Rows[0]["cufe"].ToString(), fontdatos2, Brocha, rectCUFE);

                    // Rectángulo invisible del área del CUFE
                    g.DrawRectangle(Pens.Transparent, Rectangle.Round(rectCUFE));
                }

                // Moves a fixed 40 units, whatever height the wrapped CUFE took, or leaves that
                // gap when no CUFE was printed.
                posicionvertical = posicionvertical + 40;


                // qr_empresa.jpg is looked up beside the executable and drawn 150 by 120 at x 50,
                // 20 units below the cursor.
                if (File.Exists(nombreapp + "qr_empresa.jpg"))
                {
                    Image FImagenqr = Image.FromFile(nombreapp + "qr_empresa.jpg");
                    g.DrawImage(FImagenqr, x: 50, y: posicionvertical + 20, width: 150, height: 120);
                }

                // Four closing rows, 15 units apart, each holding only the character with code 29.
                posicionvertical = posicionvertical + 15;
                g.DrawString(Convert.ToString((char)29), fontdatos2, Brocha, posicionhorizontal, posicionvertical);
                posicionvertical = posicionvertical + 15;
                g.DrawString(Convert.ToString((char)29), fontdatos2, Brocha, posicionhorizontal, posicionvertical);
                posicionvertical = posicionvertical + 15;
                g.DrawString(Convert.ToString((char)29), fontdatos2, Brocha, posicionhorizontal, posicionvertical);
                posicionvertical = posicionvertical + 15;
                g.DrawString(Convert.ToString((char)29), fontdatos2, Brocha, posicionhorizontal, posicionvertical);
            }
            catch (Exception ex)
            {
                // An error while drawing stops the page at that point; after the error form is
                // closed, whatever was already drawn is what prints.
                frmErrores f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog();
                f.Dispose();
            }
            finally
            {
            }
        }

        private void cargar_informacion()
        {
            // conexion a la base de datos
            SqlConnection conexion = new SqlConnection();
            SqlDataAdapter adaptador = new SqlDataAdapter();

            try
            {
                // The globalConexion connection string must exist; if it is missing, this line
                // throws and every table stays empty.
                conexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                conexion.Open();
                adaptador.SelectCommand = new SqlCommand();
                adaptador.SelectCommand.Connection = conexion;

                string sqlempresa;
                // All rows of InformacionEmpresa are loaded, but printing reads only Rows[0];
                // descriptipoempresa is the first matching description in tipoempresa.
                sqlempresa = string.Format(@"SELECT te.Nit, te.RazonSocial, te.NombreComercial, te.Direccion, te.Telefono, te.Celular, te.Logo, te.email, te.TipoEmpresa, 
                                                            (select TOP 1 descripcion from tipoempresa where codigo=te.TipoEmpresa) as descriptipoempresa, te.autoretenedor, te.nitfe
                                                            FROM InformacionEmpresa te");

                adaptador.SelectCommand.CommandText = sqlempresa;
                adaptador.Fill(dtEmpresa);
                adaptador.SelectCommand.Parameters.Clear();

                string sqlencabezado;
                // The inner joins to Clientes and Vendedores mean an invoice whose customer or
                // seller id has no match yields no header row; ids are compared through UPPER.
                // Mesa is the modelo of the first vehicle with the invoice's placa, and the three
                // branch columns come from the branch matching idsede and the customer.
                sqlencabezado = string.Format(@"select UPPER(v.Nombres) as Vendedor, f.IdUsuario, f.placa, 
                                                            (select TOP 1 modelo from Vehiculos where UPPER(placa)=UPPER(f.placa)) as Mesa, 
                                                            UPPER(u.Descripcion) as Usuario, f.IdCaja, f.Fecha,
                                                            C.IdCliente, c.dv, c.Nombres as NombreCliente, c.Direccion, c.Telefono, f.Anulado, f.vale, 
                                                            (select TOP 1 s.descripcion from Sucursales s where s.Codigo=f.idsede and UPPER(s.idcliente)=UPPER(f.Nit)) as NombreSede, 
                                                            (select TOP 1 s.telefono from Sucursales s where s.Codigo=f.idsede and UPPER(s.idcliente)=UPPER(f.Nit)) as TelefonoSede, 
                                                            (select TOP 1 s.direccion from Sucursales s where s.Codigo=f.idsede and UPPER(s.idcliente)=UPPER(f.Nit)) as DireccionSede, 
                                                            f.Observaciones,
                                                            (select TOP 1 responsable from CajasAperturas ca where ca.numero=f.numerocajaapertura) as Responsable, 
                                                            f.CUFE
                                                            from Facturas1 f
                                                            INNER JOIN Clientes c on UPPER(f.Nit)=UPPER(c.IdCliente)
                                                            left JOIN Usuarios u on UPPER(u.IdUsuario)=UPPER(f.IdUsuario)
                                                            INNER JOIN Vendedores v ON UPPER(f.Vendedor)=UPPER(v.IdVendedor)
                                                            where f.Numero=@numero");

                adaptador.SelectCommand.CommandText = sqlencabezado;
                adaptador.SelectCommand.Parameters.AddWithValue("numero", gnumero);
                adaptador.Fill(dtEncabezado);
                adaptador.SelectCommand.Parameters.Clear();


                string sqlcantidadimpresion;
                // COUNT yields 0 when the invoice has never been reprinted, so this table always
                // gets exactly one row.
                sqlcantidadimpresion = string.Format(@"select ISNULL(count(numero),0) as cantidadimpresion from facturasreimpresion where numero=@numero");

                adaptador.SelectCommand.CommandText = sqlcantidadimpresion;
                adaptador.SelectCommand.Parameters.AddWithValue("numero", gnumero);
                adaptador.Fill(dtCantidadImpresion);
                adaptador.SelectCommand.Parameters.Clear();

                string sqlagrupaimpresionentirilla;
                sqlagrupaimpresionentirilla = string.Format(@"select valor from Configuracion where Definicion='agrupaimpresionentirilla'");

                adaptador.SelectCommand.CommandText = sqlagrupaimpresionentirilla;
                adaptador.Fill(dtagrupaimpresionentirilla);
                adaptador.SelectCommand.Parameters.Clear();

                // With agrupaimpresionentirilla set to "1", lines sharing reference, description,
                // unit, price and oculto are merged and ordered by their first line ID. Two lines
                // of reference A at price 5 with quantities 1 and 2 become one row with quantity 3
                // and subtotal 15. Any other value, or no setting row, prints each line separately
                // in ID order.
                if (dtagrupaimpresionentirilla.Rows.Count > 0)
                {
                    if (dtagrupaimpresionentirilla.Rows[0]["valor"].ToString() == "1")
                    {
                        string sqldetalle2;
                        sqldetalle2 = string.Format(@"Select de.IdReferencia, de.Descripcion, 
                                                    sum(de.Cantidad) as Cantidad, 
                                                    de.Valor as Valor, 
                                                    sum(de.Cantidad) * de.Valor as SubTotal, 
                                                    r.IdUnidad, 
                                                    de.oculto,
                                                    MIN(de.ID) as OrderID  -- Agregamos esto para poder ordenar
                                                    from Facturas2 de
                                                    inner join Referencias r on UPPER(de.IdReferencia)=UPPER(r.IdReferencia)
                                                    where de.Numero=@numero 
                                                    group by de.IdReferencia, de.Descripcion, r.IdUnidad, 
                                                            de.Valor, de.oculto
                                                    order by OrderID");
                        adaptador.SelectCommand.CommandText = sqldetalle2;
                        adaptador.SelectCommand.Parameters.AddWithValue("numero", gnumero);
                        adaptador.Fill(dtDetalle);
                        adaptador.SelectCommand.Parameters.Clear();
                    }
                    else
                    {
                        string sqldetalle;
                        sqldetalle = string.Format(@"Select de.IdReferencia, de.Descripcion, de.Cantidad, de.Valor, 
                                                                    (de.Cantidad * de.Valor) as SubTotal, r.IdUnidad, de.oculto	
                                                                    from Facturas2 de
                                                                    inner join Referencias r on UPPER(de.IdReferencia)=UPPER(r.IdReferencia)
                                                                    where de.Numero=@numero 
                                                                    order by de.ID");
                        adaptador.SelectCommand.CommandText = sqldetalle;
                        adaptador.SelectCommand.Parameters.AddWithValue("numero", gnumero);
                        adaptador.Fill(dtDetalle);
                        adaptador.SelectCommand.Parameters.Clear();
                    }
                }
                else
                {
                    string sqldetalle;
                    sqldetalle = string.Format(@"select de.IdReferencia, de.Descripcion, de.Cantidad, de.Valor, 
                                                                (de.Cantidad * de.Valor) as SubTotal, r.IdUnidad, de.oculto	
                                                                from Facturas2 de
                                                                inner join Referencias r on UPPER(de.IdReferencia)=UPPER(r.IdReferencia)
                                                                where de.Numero=@numero 
                                                                order by de.ID");
                    adaptador.SelectCommand.CommandText = sqldetalle;
                    adaptador.SelectCommand.Parameters.AddWithValue("numero", gnumero);
                    adaptador.Fill(dtDetalle);
                    adaptador.SelectCommand.Parameters.Clear();
                }

                // Replaces the default of 3 with the number of detail rows; the constructor turns
                // it into page height.
                if (dtDetalle.Rows.Count > 0)
                    cantidadregistros = dtDetalle.Rows.Count;

                string sqltotal;
                // Totals come from the invoice header row; ISNULL turns a missing tip or ICUI,
                // IBUA or IPC value into 0 so pd_PrintPage can parse it.
                sqltotal = string.Format(@"select ISNULL(f.valorpropina,0) as valorpropina, f.subtotal, f.valordescuento, 
                                                            f.total, f.valoriva, f.valorimpoconsumo, 
                                                            ISNULL(f.valoriva,0) + ISNULL(f.valorimpoconsumo,0) as impuesto, 
                                                            ISNULL(f.totalipc,0) as totalipc, ISNULL(f.total_icui,0) as total_icui, 
                                                            ISNULL(f.total_ibua,0) as total_ibua
                                                            from Facturas1 f	
                                                            where f.Numero=@numero");

                adaptador.SelectCommand.CommandText = sqltotal;
                adaptador.SelectCommand.Parameters.AddWithValue("numero", gnumero);
                adaptador.Fill(dttotales);
                adaptador.SelectCommand.Parameters.Clear();

                string sqlfpago;
                // Only payment rows with a positive Valor are listed, each with its payment
                // medium's description.
                sqlfpago = string.Format(@"select mp.Descripcion, fp.Valor
                                                            from FormasPago fp inner join MediosPago mp on mp.Codigo=fp.MedioPago
                                                            where fp.Numero=@numero and (valor)>0");

                adaptador.SelectCommand.CommandText = sqlfpago;
                adaptador.SelectCommand.Parameters.AddWithValue("numero", gnumero);
                adaptador.Fill(dtformaspago);
                adaptador.SelectCommand.Parameters.Clear();

                string sqlcambio;
                // The same FormasPago rows filtered to a positive Devuelta, each labelled with the
                // constant CAMBIO.
                sqlcambio = string.Format(@"select 'CAMBIO' as Cambio, fp.Devuelta
                                                            from FormasPago fp inner join MediosPago mp on mp.Codigo=fp.MedioPago
                                                            where fp.Numero=@numero and (Devuelta)>0");

                adaptador.SelectCommand.CommandText = sqlcambio;
                adaptador.SelectCommand.Parameters.AddWithValue("numero", gnumero);
                adaptador.Fill(dtcambio);
                adaptador.SelectCommand.Parameters.Clear();

                string sqlcantidadproductos;
                // Sums quantities of lines with Valor above zero; ISNULL gives 0 when there are
                // none, and the aggregate always returns one row.
                sqlcantidadproductos = string.Format(@"select ISNULL(sum(cantidad),0) items from Facturas2 where numero=@numero and Valor > 0 ");

                adaptador.SelectCommand.CommandText = sqlcantidadproductos;
                adaptador.SelectCommand.Parameters.AddWithValue("numero", gnumero);
                adaptador.Fill(dtcantidadproductos);

                adaptador.SelectCommand.Parameters.Clear();
                string sqlresolucion;
                // Values stored on the invoice (en) take precedence, with the consecutive (C) as
                // fallback. With no tiporesolucion, prefix FE., desde 1 and hasta 1000, DesdeHasta
                // is "HAB DESDE FE1 HASTA FE1000". Dates use CONVERT style 23, yyyy-mm-dd, and the
                // inner join needs the invoice's IdConsecutivo in Consecutivos.
                sqlresolucion = string.Format(@"select ISNULL(en.resolucion,c.resolucion) as resolucion, 
                                                                    ISNULL(c.tiporesolucion,'HAB') + ' DESDE ' + REPLACE(ISNULL(en.prefijo,C.Prefijo), '.', '') + 
                                                                    ISNULL(en.desde,C.Desde) + ' HASTA ' + REPLACE(ISNULL(en.prefijo,C.Prefijo), '.', '') + 
                                                                    ISNULL(en.hasta,C.Hasta) as DesdeHasta,
                                                                    'FECHA DE FORMALIZACION: ' + CONVERT(varchar, ISNULL(en.fecharesolucion,c.FechaResolucion), 23) as fecha, 
                                                                    'FECHA FIN: ' + CONVERT(varchar, ISNULL(en.fechafinresolucion,c.fechafinresolucion), 23) as fechafin, 
                                                                    c.cajaunica, c.tipodocumentofact, c.Consecutivo, c.ObservacionesResolucion, 
                                                                    (select TOP 1 serial from Cajas c where UPPER(c.idcaja)=UPPER(en.idcaja)) as serial,
                                                                    C.transmitefe, C.fepos 
                                                                    from Consecutivos C 
                                                                    inner join Facturas1 en on C.IdConsecutivo=en.IdConsecutivo 
                                                                    where en.Numero=@numero");

                adaptador.SelectCommand.CommandText = sqlresolucion;
                adaptador.SelectCommand.Parameters.AddWithValue("numero", gnumero);
                adaptador.Fill(dtresolucion);
                adaptador.SelectCommand.Parameters.Clear();

                string sqlimpuestos;
                // Groups by combined rate (iva plus impoconsumo) and classification. base strips
                // the included tax from the unit price, applies the line discount and multiplies
                // by quantity, and valorimpuesto is base times the rate, both rounded. Valor 119,
                // iva 19, impoconsumo 0, descuento 0, cantidad 2 give base 200 and tax 38.
                sqlimpuestos = string.Format(@"select de.iva+de.impoconsumo as porcentaje, 
                                                            case when (UPPER(ISNULL(r.clasificacionimpuesto,'N'))='NINGUNO' OR UPPER(ISNULL(r.clasificacionimpuesto,'N'))='N') 
                                                                THEN 'GRAVADO' 
                                                                WHEN r.clasificacionimpuesto='impuestobolsa' 
                                                                THEN 'IMPUESTO A LA BOLSA' 
                                                                ELSE UPPER(r.clasificacionimpuesto) 
                                                            END clasificacion,
                                                            ROUND(sum(((DE.Valor/(1+((de.iva+de.impoconsumo)/100)))-((DE.Valor/(1+((de.iva+de.impoconsumo)/100)))*(DE.descuento/100)))*DE.cantidad),0) as base,
                                                            ROUND(SUM((((DE.Valor/(1+((de.iva+de.impoconsumo)/100)))-((DE.Valor/(1+((de.iva+de.impoconsumo)/100)))*(DE.descuento/100)))*DE.cantidad)*((de.IVA+de.impoconsumo)/100)),0) as valorimpuesto
                                                            from Facturas2 de
                                                            inner join Referencias r on r.idreferencia=de.idreferencia
                                                            where de.Numero=@numero 
                                                            group by de.iva+de.impoconsumo, r.clasificacionimpuesto");

                adaptador.SelectCommand.CommandText = sqlimpuestos;
                adaptador.SelectCommand.Parameters.AddWithValue("numero", gnumero);
                adaptador.Fill(dtimpuestos);
                adaptador.SelectCommand.Parameters.Clear();

                string sqldescuentos;
                // Groups lines with a non-zero discount by percentage: BaseDescuento sums price
                // times quantity and ValorDescuento takes the percentage of it, so 2 units at 50
                // with 10 percent give base 100 and discount 10.
                sqldescuentos = string.Format(@"select de.descuento, sum(de.valor*de.cantidad) BaseDescuento, 
                                                            sum((de.valor*de.cantidad)*(de.descuento/100)) ValorDescuento
                                                            from Facturas2 de
                                                            where de.descuento<>0 and de.Numero=@numero  
                                                            group by de.descuento");
                adaptador.SelectCommand.CommandText = sqldescuentos;
                adaptador.SelectCommand.Parameters.AddWithValue("numero", gnumero);
                adaptador.Fill(dtdescuentos);
                adaptador.SelectCommand.Parameters.Clear();

                string sqlsubtotales;
                // An aggregate over all detail lines without GROUP BY, so it returns one row; its
                // valordescuento is what pd_PrintPage prints as DESCUENTO.
                sqlsubtotales = string.Format(@"select sum(valor) as subtotal, 
                                                            sum((valor*cantidad) *(descuento/100)) as valordescuento
                                                            from Facturas2 f	
                                                            where f.Numero=@numero");
                adaptador.SelectCommand.CommandText = sqlsubtotales;
                adaptador.SelectCommand.Parameters.AddWithValue("numero", gnumero);
                adaptador.Fill(dtsubtotales);
                adaptador.SelectCommand.Parameters.Clear();

                string sqltextopropina;
                // textopropina drives the extra page height and the tip notice when it equals "1",
                // and its mere presence enables the tip amount line.
                sqltextopropina = string.Format(@"select Valor from Configuracion where Definicion='textopropina'");
                adaptador.SelectCommand.CommandText = sqltextopropina;
                adaptador.Fill(dttextopropina);
                adaptador.SelectCommand.Parameters.Clear();

                string sqltextofactura;
                // Loads only active texts not marked for the large format; each row prints as its
                // own line near the footer.
                sqltextofactura = string.Format(@"select texto from textoenfactura 
                                                            where (estado='1' or estado='True') and (ISNULL(facturagrande,'0')='0')");
                adaptador.SelectCommand.CommandText = sqltextofactura;
                adaptador.Fill(dttextofactura);
                adaptador.SelectCommand.Parameters.Clear();

                string sqldevolverpropinaoservicio;
                // propinaoservicio selects between the PROPINA and SERVICIO labels.
                sqldevolverpropinaoservicio = string.Format(@"select valor from Configuracion where definicion='propinaoservicio'");
                adaptador.SelectCommand.CommandText = sqldevolverpropinaoservicio;
                adaptador.Fill(dtconfiguracion);

                string sqltelefonopartner;
                // telefonopartner text is printed centered near the footer when it is not empty.
                sqltelefonopartner = string.Format(@"select Valor from Configuracion where Definicion='telefonopartner'");
                adaptador.SelectCommand.CommandText = sqltelefonopartner;
                adaptador.Fill(dttele_partner);
                adaptador.SelectCommand.Parameters.Clear();


                // NUEVO: Consultar configuración de impresión de ICUI, IPC e IBUA
                string sqlConfigImpresion = @"SELECT 
                MAX(CASE WHEN Definicion = 'imprimeicui' THEN Valor END) as imprimeicui,
                MAX(CASE WHEN Definicion = 'imprimeipc' THEN Valor END) as imprimeipc,
                MAX(CASE WHEN Definicion = 'imprimeibua' THEN Valor END) as imprimeibua
                FROM Configuracion 
                WHERE Definicion IN ('imprimeicui', 'imprimeipc', 'imprimeibua')";

                // MAX(CASE ...) pivots the three settings into one row, each column holding its
                // Valor or NULL when that setting is absent.
                adaptador.SelectCommand.CommandText = sqlConfigImpresion;
                adaptador.Fill(dtConfigImpresion);
                adaptador.SelectCommand.Parameters.Clear();

            }
            catch (Exception ex)
            {
                // A failure part way leaves the tables filled so far and the rest empty; after the
                // error form closes, the constructor still sizes and prints the page from whatever
                // was loaded.
                frmErrores f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog();
                f.Dispose();
            }
            finally
            {
                // Adapter and connection are released whether or not a query failed.
                adaptador.Dispose();
                conexion.Close();
                conexion.Dispose();
            }
        }

        /// <summary>
        /// Returns valor minus tamaño spaces, or an empty string when tamaño is already valor or
        /// more; espaciar(11, 14) gives three spaces, which pads item columns to 14 characters.
        /// </summary>
        public string espaciar(int tamaño, int valor)
        {
            int Cantidad = 0;
            string salida = "";
            Cantidad = valor - tamaño;

            for (int e = 0; e < Cantidad; e++)
            {
                salida = salida + " ";
            }
            return salida;
        }
    }

}
