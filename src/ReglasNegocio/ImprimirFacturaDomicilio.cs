/*
 * Prints a sales receipt on a narrow custom-size page and, when configured, also exports it to
 * PDF. Creating ImprimirFacturaDomicilio with an invoice number does all the work. It picks the
 * printer, calls cargar_informacion to fill the shared DataTable fields from SQL Server, sizes the
 * page from the detail row count, and starts printing. pd_PrintPage then draws the receipt from
 * top to bottom out of those tables, moving a running y coordinate down for each line. The tables
 * must be loaded before Print is called, because the print handler reads them without reloading.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using SELRAZO.Formularios;

namespace SELRAZO.ReglasNegocio
{
    /// <summary>
    /// Holds per-invoice print state in instance fields shared by the constructor,
    /// cargar_informacion and pd_PrintPage. Each instance prints exactly one invoice, the one
    /// passed to the constructor.
    /// </summary>
    class ImprimirFacturaDomicilio
    {
        /// <summary>
        /// Set to the page Graphics inside pd_PrintPage so the constructor's finally block can
        /// dispose it after printing. It stays null if no page was drawn.
        /// </summary>
        Graphics g = null;
        PrintDocument pd = new PrintDocument();
        /// <summary>
        /// Printer configured for the logged-in user. When it is empty, pd keeps its default
        /// printer unless the 'nombreimpresorafacturas' app setting names one.
        /// </summary>
        string nombreimpresoracaja = "";
        String gnumero = "";
        /// <summary>
        /// Base page height in hundredths of an inch. The constructor adds 24 for each counted
        /// record, so the page grows with the receipt.
        /// </summary>
        int largopapel = 1400;
        /// <summary>
        /// Record count used for the page height. It is 3 when the invoice has no detail rows;
        /// otherwise cargar_informacion replaces it with the detail row count. The constructor then
        /// raises it by 15 when the tip notice is enabled.
        /// </summary>
        int cantidadregistros = 3;

        /// <summary>
        /// Result tables filled once by cargar_informacion and read by pd_PrintPage. Much of the
        /// drawing code indexes Rows[0] directly. The company, header and resolution tables, and
        /// the totals table when tax lines are enabled, must each hold a row, or drawing stops in
        /// the handler's catch.
        /// </summary>
        DataTable dtEmpresa = new DataTable();        
        DataTable dtEncabezado = new DataTable();
        DataTable dtDetalle = new DataTable();
        DataTable dtcaracteristicas = new DataTable();
        DataTable dtCantidadImpresion = new DataTable();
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
        DataTable dtconfiguracion = new DataTable();
        DataTable dttele_partner = new DataTable();
        DataTable dtConfigImpresion = new DataTable();


        /// <summary>
        /// Does the whole job on construction: chooses the printer, loads data, sizes the page,
        /// prints, and optionally exports a PDF. Any exception raised here is shown in frmErrores
        /// and not rethrown, so the caller gets no signal that printing failed.
        /// </summary>
        public ImprimirFacturaDomicilio(string pfactura)
        {
            try
            {
                gnumero = pfactura;
                // The user's configured printer is applied first. The app-wide
                // 'nombreimpresorafacturas' setting, when non-empty, is applied after it and so
                // takes precedence over the per-user choice.
                nombreimpresoracaja = clsUsuario.nombreimpresora(drarolorLogin.IdUsuario);
                if (nombreimpresoracaja != "")
                {
                    pd.PrinterSettings.PrinterName = nombreimpresoracaja;
                }
                string NombreImpresora = ConfigurationManager.AppSettings["nombreimpresorafacturas"];
                if (!String.IsNullOrEmpty(NombreImpresora))
                {
                    pd.PrinterSettings.PrinterName = NombreImpresora;
                }

                // Must run before the page size is computed. It sets cantidadregistros from the
                // detail rows and fills dttextopropina, which is checked next.
                cargar_informacion();

                // Same condition that prints the tip notice in pd_PrintPage. The 15 extra records
                // reserve 15 × 24 = 360 hundredths of an inch for its lines.
                if (dttextopropina.Rows.Count > 0)
                    if (dttextopropina.Rows[0]["Valor"].ToString().Trim() == "1")
                        cantidadregistros = cantidadregistros + 15;
                
                // Worked example: 5 detail rows with the tip notice on give cantidadregistros 5 +
                // 15 = 20. The height is then 1400 + 20 × 24 = 1880 hundredths of an inch, on a
                // page 260 (2.6 inches) wide. The handler never sets HasMorePages, so everything
                // is drawn on this single page.
                PageSettings ps = new PageSettings();
                ps.PaperSize = new PaperSize("Custom", 260, largopapel + (cantidadregistros * 24));
                pd.DefaultPageSettings = ps;
                pd.DefaultPageSettings.Margins.Left = 5;
                pd.DefaultPageSettings.Margins.Right = 0;
                pd.DefaultPageSettings.Margins.Bottom = 0;            
                // The handler must be attached before Print is called, because Print raises
                // PrintPage to draw the page.
                pd.PrintPage += new PrintPageEventHandler(pd_PrintPage);
                pd.Print();

                String Url = "";
                // PDF export is optional and depends on the 'rutapdf' setting. The file name is
                // that setting concatenated directly with the invoice number, so the setting needs
                // its trailing path separator. For example, pdfs\ and invoice F100 give
                // pdfs\F100.pdf.
                if (ConfigurationManager.AppSettings["rutapdf"] != null)
                {
                    Url = ConfigurationManager.AppSettings["rutapdf"].ToString();
                    // The DevExpress viewer is given the same PrintDocument as its source and
                    // exports it straight to PDF. The export options use the default path, show no
                    // options dialog, and take no action after export.
                    DevExpress.XtraPrinting.Preview.DocumentViewer rptViewer = new DevExpress.XtraPrinting.Preview.DocumentViewer();
                    rptViewer.DocumentSource = pd;
                    rptViewer.PrintingSystem.ExportOptions.PrintPreview.SaveMode = DevExpress.XtraPrinting.SaveMode.UsingDefaultPath;
                    rptViewer.PrintingSystem.ExportOptions.PrintPreview.ShowOptionsBeforeExport = false;
                    rptViewer.PrintingSystem.ExportOptions.PrintPreview.ActionAfterExport = DevExpress.XtraPrinting.ActionAfterExport.Nothing;
                    rptViewer.PrintingSystem.ExportOptions.PrintPreview.DefaultFileName = Url + gnumero + ".pdf";
                    rptViewer.InitiateDocumentCreation();
                    rptViewer.PrintingSystem.ExportToPdf(Url + gnumero + ".pdf");
                }                               
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog();
                frm.Dispose();
            }
            finally
            {
                // Runs whether or not printing succeeded. It releases the Graphics captured by the
                // handler and the loaded tables.
                if (g != null)
                    g.Dispose();                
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
        /// Draws the entire receipt on one page. A single y coordinate starts at 0 and is advanced
        /// before each line, usually by 15 for 8-point text and by 10 for the 7-point tip notice; x
        /// stays at 5. Sections follow a fixed order: company heading, document data, customer,
        /// item lines, totals, payments, discount and tax breakdowns, resolution, notices,
        /// observations, footer, then the QR and CUFE. An exception outside the QR block stops
        /// drawing and is shown in frmErrores.
        /// </summary>
        private void pd_PrintPage(object sender, PrintPageEventArgs e)
        {
            try
            {

                // Label for the gratuity line. It is 'propina' unless the 'propinaoservicio'
                // setting reads servicio or servicios (any case, trimmed), which switches it to
                // SERVICIO.
                String Elemento = "propina";
                if (dtconfiguracion.Rows.Count > 0)
                {
                    switch (dtconfiguracion.Rows[0]["valor"].ToString().ToLower().Trim())
                    {
                        case "servicio":
                        case "servicios":
                            Elemento = "servicio";
                            break;
                    }
                }


                String texto = "";
                decimal subtotal = 0;
                decimal descuento = 0;
                decimal cantidadimpresion = 0;
                // Read before any row-count check, so the header query must have returned a row
                // for this invoice.
                string observaciones = dtEncabezado.Rows[0]["Observaciones"].ToString();
                // Set only when an observation line starting with 'CLIENTE: ' is found for the
                // fixed customer id checked below. It then changes the customer block and also
                // makes the observations section drop the parsed lines.
                bool incluyeclienteenobservaciones = false;

                string clienteObservaciones = string.Empty;
                string direccionObservaciones = string.Empty;
                string telefonoObservaciones = string.Empty;

                // The subtotal query has no GROUP BY, so it yields one aggregate row. The loop
                // leaves descuento as that row's discount rounded to whole units. Math.Round
                // rounds halves to even by default, so 1234.5 becomes 1234.
                for (int i = 0; i < dtsubtotales.Rows.Count; i++)
                    descuento = Math.Round(decimal.Parse(dtsubtotales.Rows[i]["valordescuento"].ToString()), 0);

                Font Arial8Bold = new Font("Arial", 8, FontStyle.Bold);
                Font Arial8 = new Font("Arial", 8, FontStyle.Regular);
                Font Arial9Bold = new Font("Arial", 9, FontStyle.Bold);
                Font Arial10Bold = new Font("Arial", 10, FontStyle.Bold);
                Font Arial7Regular = new Font("Arial", 7, FontStyle.Regular);
                // Kept in the field so the constructor's finally block can dispose it.
                g = e.Graphics;
                System.Drawing.Color c1 = System.Drawing.Color.FromArgb(255, System.Drawing.Color.Black);
                SolidBrush drawBrush = new SolidBrush(c1);
                StringFormat drawformat = new StringFormat();
                drawformat.Alignment = StringAlignment.Center;
                drawformat.LineAlignment = StringAlignment.Center;
                float coordenaday = 0;
                float coordenadax = 5;
                // Application base directory, used near the end to look for qr_empresa.jpg.
                string logo = AppDomain.CurrentDomain.BaseDirectory;
                // A logo path that exists draws the image in a 150 × 120 box at x 50, 20 below the
                // current y, and then moves y down by 150. An empty or missing path only adds 10.
                if (dtEmpresa.Rows.Count > 0)
                {
                    if (dtEmpresa.Rows[0]["logo"].ToString() != "")
                    {
                        if (File.Exists(dtEmpresa.Rows[0]["logo"].ToString()))
                        {
                            Image Logo = Image.FromFile(dtEmpresa.Rows[0]["logo"].ToString());
                            g.DrawImage(Logo, 50, coordenaday + 20, 150, 120);                            
                            coordenaday = coordenaday + 150;
                        }
                        else
                            coordenaday = coordenaday + 10;
                    }
                    else
                        coordenaday = coordenaday + 10;
                }
                if (dtEmpresa.Rows.Count > 0)
                {
                    // The 'nombrecomercial' app setting, when non-empty, replaces the trade name
                    // stored for the company.
                    if (!String.IsNullOrEmpty(ConfigurationManager.AppSettings["nombrecomercial"]))
                        g.DrawString(ConfigurationManager.AppSettings["nombrecomercial"].ToString().Trim(), Arial8, drawBrush, coordenadax, coordenaday);
                    else
                        g.DrawString(dtEmpresa.Rows[0]["NombreComercial"].ToString().Trim(), Arial8, drawBrush, coordenadax, coordenaday);
                    
                    coordenaday = coordenaday + 15;
                    g.DrawString("NIT: " + dtEmpresa.Rows[0]["Nit"].ToString(), Arial10Bold, drawBrush, coordenadax, coordenaday);
                    coordenaday = coordenaday + 15;
                    g.DrawString(dtEmpresa.Rows[0]["RazonSocial"].ToString().Trim(), Arial10Bold, drawBrush, coordenadax, coordenaday);
                    coordenaday = coordenaday + 15;
                    g.DrawString(dtEmpresa.Rows[0]["Direccion"].ToString().Trim(), Arial8, drawBrush, coordenadax, coordenaday);
                    // Phone, mobile and email lines are each printed only when non-empty, so the
                    // heading's height varies from one company to another.
                    if (dtEmpresa.Rows[0]["Telefono"].ToString() != "")
                    {
                        coordenaday = coordenaday + 15;
                        g.DrawString("TELEFONO: " + dtEmpresa.Rows[0]["Telefono"].ToString(), Arial8, drawBrush, coordenadax, coordenaday);
                    }
                    if (dtEmpresa.Rows[0]["Celular"].ToString() != "")
                    {
                        coordenaday = coordenaday + 15;
                        g.DrawString("CELULAR: " + dtEmpresa.Rows[0]["Celular"].ToString(), Arial8, drawBrush, coordenadax, coordenaday);
                    }
                    if (dtEmpresa.Rows[0]["email"].ToString() != "")
                    {
                        coordenaday = coordenaday + 15;
                        g.DrawString("EMAIL: " + dtEmpresa.Rows[0]["email"].ToString(), Arial8, drawBrush, coordenadax, coordenaday);
                    }
                }
                coordenaday = coordenaday + 15;
                // A row of 65 dashes is the separator used throughout the receipt.
                g.DrawString("".PadRight(65, '-'), Arial8, drawBrush, coordenadax, coordenaday);
                if (dtEmpresa.Rows.Count > 0)
                {

                    // Chooses the document label. A non-empty tipodocumentofact is printed in
                    // upper case. Otherwise, transmitefe false gives DOCUMENTO EQUIVALENTE. With
                    // transmitefe true, fepos chooses between the POS equivalent and the
                    // electronic sales invoice label. An empty flag counts as False; any other
                    // value must parse as a Boolean. dtresolucion must have a row here.
                    if (!String.IsNullOrEmpty(dtresolucion.Rows[0]["tipodocumentofact"].ToString().Trim()))
                    {
                        coordenaday = coordenaday + 15;
                        g.DrawString(dtresolucion.Rows[0]["tipodocumentofact"].ToString().Trim().ToUpper() + ": " + gnumero, Arial8, drawBrush, coordenadax, coordenaday);
                    }
                    else
                    {
                        if (Boolean.Parse(dtresolucion.Rows[0]["transmitefe"].ToString() == "" ? "False" : dtresolucion.Rows[0]["transmitefe"].ToString()) == false)
                            g.DrawString("DOCUMENTO EQUIVALENTE: " + gnumero, Arial8, drawBrush, coordenadax, coordenaday);
                        else
                        {
                            if (Boolean.Parse(dtresolucion.Rows[0]["fepos"].ToString() == "" ? "False" : dtresolucion.Rows[0]["fepos"].ToString()))
                                g.DrawString("DOCUMENTO EQUIVALENTE POS: " + gnumero, Arial8, drawBrush, coordenadax, coordenaday);
                            else
                                g.DrawString("FACTURA ELECTRONICA DE VENTA: " + gnumero, Arial8, drawBrush, coordenadax, coordenaday);
                        }
                    }
                }                               
                if (dtEncabezado.Rows.Count > 0)
                {
                    coordenaday = coordenaday + 15;
                    g.DrawString("FECHA: " + dtEncabezado.Rows[0]["Fecha"].ToString(), Arial8, drawBrush, coordenadax, coordenaday);
                    // The terminal type decides the seat line. PELQ and CARN print PUESTO; TEXT,
                    // ALMA, INMO and FPOS print none; any other type prints MESA. Both labels show
                    // the Mesa column, which the header query takes from the vehicle model
                    // matching the invoice's placa.
                    switch (drarolorLogin.Tipo_TPV)
                    {
                        case "PELQ":
                        case "CARN":
                            coordenaday = coordenaday + 15;
                            g.DrawString("PUESTO: " + dtEncabezado.Rows[0]["Mesa"].ToString().Trim(), Arial10Bold, drawBrush, coordenadax, coordenaday);
                            break;
                        case "TEXT":
                        case "ALMA":
                        case "INMO":
                        case "FPOS":
                            break;
                        default:                            
                            coordenaday = coordenaday + 15;
                            g.DrawString("MESA: " + dtEncabezado.Rows[0]["Mesa"].ToString().Trim(), Arial10Bold, drawBrush, coordenadax, coordenaday);
                            break;
                    }
                    coordenaday = coordenaday + 15;
                    // The cashier is the cash opening's Responsable, falling back to the invoice
                    // user's description when that is empty.
                    g.DrawString("CAJA:  " + dtEncabezado.Rows[0]["IdCaja"].ToString() + "  CAJERO:" + (dtEncabezado.Rows[0]["Responsable"].ToString() == "" ? dtEncabezado.Rows[0]["Usuario"].ToString() : dtEncabezado.Rows[0]["Responsable"].ToString()), Arial8, drawBrush, coordenadax, coordenaday);
                    // An empty cajaunica counts as false; any other value must parse as a Boolean.
                    if ((dtresolucion.Rows[0]["cajaunica"].ToString().Trim() != "" ? Boolean.Parse(dtresolucion.Rows[0]["cajaunica"].ToString()) : false))
                    {
                        coordenaday = coordenaday + 15;
                        g.DrawString("CAJA UNICA ", Arial8, drawBrush, coordenadax, coordenaday);
                    }
                    // Only TEXT and ALMA terminals print the voucher number, and only when it is
                    // non-empty.
                    switch (drarolorLogin.Tipo_TPV)
                    {
                        case "TEXT":
                        case "ALMA":
                            if (!string.IsNullOrEmpty(dtEncabezado.Rows[0]["vale"].ToString()))
                            {
                                coordenaday = coordenaday + 15;
                                g.DrawString("VALE:  " + dtEncabezado.Rows[0]["vale"].ToString(), Arial8, drawBrush, coordenadax, coordenaday);
                            }
                            break;
                    }
                    coordenaday = coordenaday + 15;
                    g.DrawString("VENDEDOR: " + dtEncabezado.Rows[0]["Vendedor"].ToString().Trim(), Arial8, drawBrush, coordenadax, coordenaday);
                    // Anulado is parsed without an empty check, so the column must hold Boolean
                    // text.
                    if (Boolean.Parse(dtEncabezado.Rows[0]["Anulado"].ToString()))
                    {
                        texto = "===DOCUMENTO ANULADO===";
                        coordenaday = coordenaday + 15;
                        // The nested formats center the banner in 45 characters. The 23-character
                        // text gives (45 + 23) / 2 = 34, so it is right-aligned in 34 columns with
                        // 11 leading spaces, and then {0,-45} pads it out to 45.
                        g.DrawString(string.Format("{0,-45}", string.Format("{0," + ((45 + texto.Length) / 2).ToString() + "}", texto)), Arial8, drawBrush, coordenadax, coordenaday);

                    }
                    coordenaday = coordenaday + 15;
                    g.DrawString("".PadRight(65, '-'), Arial8, drawBrush, coordenadax, coordenaday);
                    // INMO terminals label the customer INQUILINO. Every other type prints CLIENTE
                    // and may parse customer details from the observations.
                    switch (drarolorLogin.Tipo_TPV)
                    {
                        case "INMO":
                            coordenaday = coordenaday + 15;
                            g.DrawString("INQUILINO:    " + dtEncabezado.Rows[0]["NombreCliente"].ToString(), Arial8, drawBrush, coordenadax, coordenaday);                            
                            break;
                        default:
                            coordenaday = coordenaday + 15;
                            g.DrawString("CLIENTE:    " + dtEncabezado.Rows[0]["NombreCliente"].ToString(), Arial8, drawBrush, coordenadax, coordenaday);
                            // For this one fixed customer id, the name, address and phone are
                            // recovered from observation lines that begin exactly with 'CLIENTE:
                            // ', 'DIRECCIÓN: ' or 'TELÉFONO: '; case and accents must match. Lines
                            // are split on CR and LF with empty entries dropped. A later line with
                            // the same prefix overwrites an earlier one.
                            if (dtEncabezado.Rows[0]["IdCliente"].ToString() == "222222222222")
                            {
                                string[] lineasObservaciones = observaciones.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);

                                foreach (string linea in lineasObservaciones)
                                {
                                    if (linea.StartsWith("CLIENTE: "))
                                    {
                                        clienteObservaciones = linea.Substring("CLIENTE: ".Length);
                                        incluyeclienteenobservaciones = true;
                                    }
                                    else if (linea.StartsWith("DIRECCIÓN: "))
                                    {
                                        direccionObservaciones = linea.Substring("DIRECCIÓN: ".Length);
                                    }
                                    else if (linea.StartsWith("TELÉFONO: "))
                                    {
                                        telefonoObservaciones = linea.Substring("TELÉFONO: ".Length);
                                    }
                                }
                            }
                            // Prints the parsed name as a second CLIENTE line with the id, then
                            // the phone and address only when they were found. The CEDULA/NIT line
                            // after the switch is still printed as well.
                            if (incluyeclienteenobservaciones)
                            {
                                coordenaday = coordenaday + 15;
                                g.DrawString("CLIENTE:    " + clienteObservaciones, Arial8, drawBrush, coordenadax, coordenaday);

                                texto = "CEDULA/NIT: " + dtEncabezado.Rows[0]["IdCliente"].ToString();
                                coordenaday = coordenaday + 15;
                                g.DrawString(texto, Arial8, drawBrush, coordenadax, coordenaday);

                                if (!String.IsNullOrEmpty(telefonoObservaciones))
                                {
                                    texto = "TELEFONO:   " + telefonoObservaciones;
                                    coordenaday = coordenaday + 15;
                                    g.DrawString(texto, Arial8, drawBrush, coordenadax, coordenaday);
                                }

                                if (!String.IsNullOrEmpty(direccionObservaciones))
                                {
                                    texto = "DIRECCION:  " + direccionObservaciones;
                                    coordenaday = coordenaday + 15;
                                    g.DrawString(texto, Arial8, drawBrush, coordenadax, coordenaday);
                                }
                            }
                            break;
                    }

                    // The check digit is appended with a hyphen only when dv is non-empty. For
                    // example, id 900123456 with dv 7 prints CEDULA/NIT: 900123456-7.
                    if (String.IsNullOrEmpty(dtEncabezado.Rows[0]["dv"].ToString()))
                        texto = "CEDULA/NIT: " + dtEncabezado.Rows[0]["IdCliente"].ToString();
                    else
                        texto = "CEDULA/NIT: " + dtEncabezado.Rows[0]["IdCliente"].ToString() + "-" + dtEncabezado.Rows[0]["dv"].ToString();
                    
                    coordenaday = coordenaday + 15;
                    g.DrawString(texto, Arial8, drawBrush, coordenadax, coordenaday);
                    // Stored phone, address and branch data are printed for every customer except
                    // the fixed id above, whose details come from the observations instead.
                    if (dtEncabezado.Rows[0]["IdCliente"].ToString() != "222222222222")
                    {
                        texto = "TELEFONO:   " + dtEncabezado.Rows[0]["Telefono"].ToString();
                        coordenaday = coordenaday + 15;
                        g.DrawString(texto, Arial8, drawBrush, coordenadax, coordenaday);
                        string direc = dtEncabezado.Rows[0]["Direccion"].ToString();
                        // Multi-line addresses are split on CR/LF. The first piece follows the
                        // label and each further piece gets its own line. An empty address still
                        // prints the label alone.
                        string[] direccion = direc.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                        texto = "DIRECCION:  " + (direccion.Length > 0 ? direccion[0] : "");
                        coordenaday = coordenaday + 15;
                        g.DrawString(texto, Arial8, drawBrush, coordenadax, coordenaday);

                        for (int j = 1; j < direccion.Length; j++)
                        {
                            coordenaday = coordenaday + 15;
                            g.DrawString(direccion[j], Arial8, drawBrush, coordenadax, coordenaday);
                        }

                        // Branch name, phone and address come from the Sucursales row matching
                        // both the invoice's idsede and its customer. Each prints only when
                        // non-empty.
                        if (dtEncabezado.Rows[0]["NombreSede"].ToString() != "")
                        {
                            texto = "SEDE: " + dtEncabezado.Rows[0]["NombreSede"].ToString();
                            coordenaday = coordenaday + 15;
                            g.DrawString(texto, Arial8, drawBrush, coordenadax, coordenaday);
                        }
                        if (dtEncabezado.Rows[0]["TelefonoSede"].ToString() != "")
                        {
                            texto = "TElEFONO SEDE: " + dtEncabezado.Rows[0]["TelefonoSede"].ToString();
                            coordenaday = coordenaday + 15;
                            g.DrawString(texto, Arial8, drawBrush, coordenadax, coordenaday);
                        }
                        if (dtEncabezado.Rows[0]["DireccionSede"].ToString() != "")
                        {

                            string direcsede = dtEncabezado.Rows[0]["DireccionSede"].ToString();
                            string[] direccionsede = direcsede.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                            texto = "DIRECCION SEDE: " + (direccionsede.Length > 0 ? direccionsede[0] : "");
                            coordenaday = coordenaday + 15;
                            g.DrawString(texto, Arial8, drawBrush, coordenadax, coordenaday);

                            // Continuation lines are prefixed with 16 spaces, the character count
                            // of 'DIRECCION SEDE: ', to indent them past the label.
                            for (int j = 1; j < direccionsede.Length; j++)
                            {
                                coordenaday = coordenaday + 15;
                                g.DrawString("                " + direccionsede[j], Arial8, drawBrush, coordenadax, coordenaday);
                            }
                        }
                    }
                }
                coordenaday = coordenaday + 15;
                g.DrawString("".PadRight(65, '-'), Arial8, drawBrush, coordenadax, coordenaday);
                coordenaday = coordenaday + 15;
                // Column header for the item lines. Each item below takes two lines: reference and
                // description first, then unit, quantity, price and line total.
                g.DrawString("CODIGO".PadRight(7) + "|DESCR".PadRight(10) + "|UND".PadRight(6) + "|CANT".PadRight(6) + "|VALOR".PadRight(6) + "|TOTAL".PadRight(6),
                    Arial8, drawBrush, coordenadax, coordenaday);
                coordenaday = coordenaday + 15;
                g.DrawString("".PadRight(65, '-'), Arial8, drawBrush, coordenadax, coordenaday);

                // Decimal places for quantities. CARN uses 3; DOMI, TEXT, ALMA and FPOS take the
                // inventory setting, which must parse as an integer; other types use 0. The value
                // becomes the precision of the 'c' format, so 'c3' prints 1.5 as currency with
                // three decimals.
                int decimalescantidades=0; 
                switch (drarolorLogin.Tipo_TPV)
                {
                    case "CARN":
                        decimalescantidades = 3;
                        break;
                    case "DOMI":
                    case "TEXT":
                    case "ALMA":
                    case "FPOS":
                        decimalescantidades = Int32.Parse(drarolorLogin.NumDecimalInventario);
                        break;
                    default:
                        decimalescantidades = 0;
                        break;
                }


                for (int i = 0; i < dtDetalle.Rows.Count; i++)
                {
                    // Hidden lines are skipped only when their price is zero or negative; a hidden
                    // line with a positive price still prints. An empty oculto counts as False.
                    if ((Boolean.Parse(dtDetalle.Rows[i]["oculto"].ToString() == "" ? "False" : dtDetalle.Rows[i]["oculto"].ToString()) == true && decimal.Parse(dtDetalle.Rows[i]["Valor"].ToString()) <= 0))
                        continue;

                    // Descriptions longer than 37 characters are cut to their first 37. espaciar
                    // pads the trimmed reference to 14 columns: a 3-character reference gets 11
                    // spaces, and a reference of 14 or more gets none.
                    if (dtDetalle.Rows[i]["Descripcion"].ToString().Length > 37)
                    {
                        coordenaday = coordenaday + 15;
                        g.DrawString(dtDetalle.Rows[i]["IdReferencia"].ToString().Trim() + espaciar(dtDetalle.Rows[i]["IdReferencia"].ToString().Trim().Length, 14) + dtDetalle.Rows[i]["Descripcion"].ToString().Substring(0, 37).PadRight(29), Arial7Regular,
                            drawBrush, coordenadax, coordenaday);    
                    }
                    else
                    {
                        coordenaday = coordenaday + 15;
                        g.DrawString(dtDetalle.Rows[i]["IdReferencia"].ToString().Trim() + espaciar(dtDetalle.Rows[i]["IdReferencia"].ToString().Trim().Length, 14) + dtDetalle.Rows[i]["Descripcion"].ToString().Trim(), Arial7Regular,
                            drawBrush, coordenadax, coordenaday);                                                
                    }

                    // Quantity uses the terminal's precision, while price and line total are
                    // rounded to whole units by 'c0'. A literal '$' is written before each amount,
                    // in addition to whatever symbol the current culture's 'c' format produces.
                    coordenaday = coordenaday + 15;
                    g.DrawString(
                        dtDetalle.Rows[i]["IdUnidad"].ToString().Trim() + espaciar(dtDetalle.Rows[i]["IdUnidad"].ToString().Trim().Length, 14) +
                        decimal.Parse(dtDetalle.Rows[i]["Cantidad"].ToString()).ToString("c" + decimalescantidades).PadRight(9) +
                        "$" + decimal.Parse(dtDetalle.Rows[i]["Valor"].ToString()).ToString("c0").PadRight(18) +
                        "$" + decimal.Parse(dtDetalle.Rows[i]["Subtotal"].ToString()).ToString("c0"), Arial7Regular,
                        drawBrush, coordenadax, coordenaday);
                    // The printed SUBTOTAL is the sum of each line's SubTotal rounded to whole
                    // units, not the rounded sum. Lines of 1500.4 and 999.4 give 1500 + 999 =
                    // 2499, where rounding the total would give 2500. Lines skipped above are
                    // excluded.
                    subtotal = subtotal + Math.Round(decimal.Parse(dtDetalle.Rows[i]["SubTotal"].ToString()), 0);
                }

                coordenaday = coordenaday + 15;
                g.DrawString("".PadRight(65, '-'), Arial8, drawBrush, coordenadax, coordenaday);
                coordenaday = coordenaday + 15;
                // Labels are padded to different widths (35, 32 and 26) to position the amounts,
                // because the font is proportional and character counts do not align by
                // themselves.
                texto = "SUBTOTAL:".PadRight(35, ' ');
                g.DrawString(texto + "$ " + subtotal.ToString("c0"), Arial8, drawBrush, coordenadax, coordenaday);
                coordenaday = coordenaday + 15;
                texto = "DESCUENTO:".PadRight(32, ' ');
                g.DrawString(texto + "$ " + descuento.ToString("c0"), Arial8, drawBrush, coordenadax, coordenaday);
                coordenaday = coordenaday + 15;
                texto = "SUBT - DESCUENTO:".PadRight(26, ' ');
                // The net amount is the rounded item subtotal minus the rounded discount from the
                // subtotal query.
                g.DrawString(texto + "$ " + (subtotal - descuento).ToString("c0"), Arial8, drawBrush, coordenadax, coordenaday);

                // The config query aggregates with MAX and no GROUP BY, so it always returns
                // exactly one row. A definition missing from Configuracion yields NULL, which
                // prints as an empty string and never equals '1'. Each enabled line reads
                // dttotales.Rows[0], where ISNULL in the totals query turns missing tax values
                // into 0.
                if (dtConfigImpresion.Rows.Count > 0)
                {
                    // 1. TOTAL ICUI (si es 1)
                    if (dtConfigImpresion.Rows[0]["imprimeicui"].ToString() == "1")
                    {
                        texto = "ICUI:".PadRight(28, ' ');
                        coordenaday = coordenaday + 15;
                        g.DrawString(texto + "$ " + decimal.Parse(dttotales.Rows[0]["total_icui"].ToString()).ToString("c0"), Arial10Bold, drawBrush, coordenadax, coordenaday);
                    }

                    // 2. TOTAL IBUA (si es 1)
                    if (dtConfigImpresion.Rows[0]["imprimeibua"].ToString() == "1")
                    {
                        texto = "IBUA:".PadRight(28, ' ');
                        coordenaday = coordenaday + 15;
                        g.DrawString(texto + "$ " + decimal.Parse(dttotales.Rows[0]["total_ibua"].ToString()).ToString("c0"), Arial10Bold, drawBrush, coordenadax, coordenaday);
                    }

                    // 3. TOTAL IPC (si es 1)
                    if (dtConfigImpresion.Rows[0]["imprimeipc"].ToString() == "1")
                    {
                        texto = "IPC:".PadRight(28, ' ');
                        coordenaday = coordenaday + 15;
                        g.DrawString(texto + "$ " + decimal.Parse(dttotales.Rows[0]["totalipc"].ToString()).ToString("c0"), Arial10Bold, drawBrush, coordenadax, coordenaday);
                    }
                }

                // FPOS, ALMA and INMO never show the tip line. For other types it appears whenever
                // a 'textopropina' setting row exists, whatever its value, labeled according to
                // Elemento. With no totals row, it shows zero using the culture's default currency
                // decimals.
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
                                if (Elemento == "propina")
                                {
                                    texto = "PROPINA:".PadRight(37, ' ');
                                    coordenaday = coordenaday + 15;
                                    g.DrawString(texto + "$ " + decimal.Parse(dttotales.Rows[0]["valorpropina"].ToString()).ToString("c0"), Arial8, drawBrush, coordenadax, coordenaday);
                                }
                                else
                                {
                                    texto = "SERVICIO:".PadRight(36, ' ');
                                    coordenaday = coordenaday + 15;
                                    g.DrawString(texto + "$ " + decimal.Parse(dttotales.Rows[0]["valorpropina"].ToString()).ToString("c0"), Arial8, drawBrush, coordenadax, coordenaday);
                                }
                            }
                            else
                            {
                                if (Elemento == "propina")
                                {
                                    texto = "PROPINA:".PadRight(37, ' ');
                                    coordenaday = coordenaday + 15;
                                    g.DrawString(texto + "$ " + String.Format("{0:c}", 0), Arial8, drawBrush, coordenadax, coordenaday);
                                }
                                else
                                {
                                    texto = "SERVICIO:".PadRight(36, ' ');
                                    coordenaday = coordenaday + 15;
                                    g.DrawString(texto + "$ " + String.Format("{0:c}", 0), Arial8, drawBrush, coordenadax, coordenaday);
                                }
                            }


                        }
                        break;
                }
                // TOTAL comes from the invoice header's total. Without a totals row, a zero is
                // printed.
                if (dttotales.Rows.Count > 0)
                {
                    texto = "TOTAL:".PadRight(28, ' ');
                    coordenaday = coordenaday + 15;
                    g.DrawString(texto + "$ " + decimal.Parse(dttotales.Rows[0]["total"].ToString()).ToString("c0"), Arial10Bold, drawBrush, coordenadax, coordenaday);
                }
                else
                {
                    texto = "TOTAL:".PadRight(28, ' ');
                    coordenaday = coordenaday + 15;
                    g.DrawString(texto + "$ " + String.Format("{0:c}", 0), Arial10Bold, drawBrush, coordenadax, coordenaday);
                }
                coordenaday = coordenaday + 15;
                g.DrawString("".PadRight(65, '-'), Arial8, drawBrush, coordenadax, coordenaday);
                // One line per payment method with a positive amount, followed by one CAMBIO line
                // per payment row with positive change given back.
                for (int i = 0; i < dtformaspago.Rows.Count; i++)
                {
                    coordenaday = coordenaday + 15;
                    g.DrawString(dtformaspago.Rows[i]["Descripcion"].ToString().PadRight(35) +
                        "$ " + decimal.Parse(dtformaspago.Rows[i]["Valor"].ToString()).ToString("c0").PadRight(9), Arial8, drawBrush, coordenadax, coordenaday);
                }
                for (int i = 0; i < dtcambio.Rows.Count; i++)
                {
                    coordenaday = coordenaday + 15;
                    g.DrawString(dtcambio.Rows[i]["Cambio"].ToString().PadRight(35) + "$ " + decimal.Parse(dtcambio.Rows[i]["Devuelta"].ToString()).ToString("c0").PadRight(9), Arial8, drawBrush, coordenadax, coordenaday);
                }                
                coordenaday = coordenaday + 15;
                g.DrawString("".PadRight(65, '-'), Arial8, drawBrush, coordenadax, coordenaday);
                // Discount breakdown, one line per distinct discount percentage. The {0:c}
                // wrappers receive text already formatted with 'c0', so 'c0' decides the amount
                // format. PadRight(15) applies only to the ' %' literal, not to the percentage
                // before it.
                if (dtdescuentos.Rows.Count > 0)
                {
                    coordenaday = coordenaday + 15;
                    g.DrawString("DISCRIMINACION DE DESCUENTOS", Arial8, drawBrush, coordenadax, coordenaday);
                    coordenaday = coordenaday + 15;
                    g.DrawString("% DESCTO".PadRight(15) + "BASE".PadRight(18) + "VLR DSCTO".PadRight(10), Arial8, drawBrush, coordenadax, coordenaday);
                    coordenaday = coordenaday + 15;
                    g.DrawString("".PadRight(65, '-'), Arial8, drawBrush, coordenadax, coordenaday);
                    for (int i = 0; i < dtdescuentos.Rows.Count; i++)
                    {
                        coordenaday = coordenaday + 15;
                        g.DrawString(decimal.Parse(dtdescuentos.Rows[i]["Descuento"].ToString()).ToString() + " %".PadRight(15) + "$ " +
                            string.Format("{0:c}", decimal.Parse(dtdescuentos.Rows[i]["BaseDescuento"].ToString()).ToString("c0")).PadRight(20) +
                            " $ " + string.Format("{0:c}", decimal.Parse(dtdescuentos.Rows[i]["ValorDescuento"].ToString()).ToString("c0")), Arial8, drawBrush, coordenadax, coordenaday);
                    }
                    coordenaday = coordenaday + 15;
                    g.DrawString("".PadRight(65, '-'), Arial8, drawBrush, coordenadax, coordenaday);                                       
                }

                // Despite its name, a true value here causes the tax breakdown to be printed. It
                // is true for the listed company types, and for NORESP unless the stored
                // description is 'No responsable' (ignoring case). All other types skip the
                // breakdown. dtEmpresa must have a row.
                Boolean NoMostrarImpuestos = false;
                string tipoempresa = dtEmpresa.Rows[0]["tipoempresa"].ToString();
                string descriptipoempresa = dtEmpresa.Rows[0]["descriptipoempresa"]?.ToString() ?? "";

                // Listado de tipos EXACTOS
                string[] tiposExactos = { "RC", "GC", "RESPIMP", "RESPIVAIMP", "AR", "ADTI" };

                if (tiposExactos.Contains(tipoempresa))
                {
                    NoMostrarImpuestos = true;
                }
                else if (tipoempresa == "NORESP" && !descriptipoempresa.Equals("No responsable", StringComparison.OrdinalIgnoreCase))
                {
                    NoMostrarImpuestos = true;
                }



                if (NoMostrarImpuestos)
                {
                    coordenaday = coordenaday + 15;
                    g.DrawString("DISCRIMINACION DE IMPUESTOS", Arial8, drawBrush, coordenadax, coordenaday);
                    coordenaday = coordenaday + 15;
                    g.DrawString("% IMPUEST".PadRight(15) + "BASE".PadRight(13) + "VLR IMPTO".PadRight(10), Arial8, drawBrush, coordenadax, coordenaday);
                    coordenaday = coordenaday + 15;
                    g.DrawString("".PadRight(65, '-'), Arial8, drawBrush, coordenadax, coordenaday);
                    // Each tax row is one combined IVA plus consumption rate with its
                    // classification. The base removes the tax from the price and applies the line
                    // discount. Price 11900 at 19% with no discount and quantity 1 gives a base of
                    // 11900 / 1.19 = 10000 and a tax of 1900, both rounded in SQL.
                    for (int i = 0; i < dtimpuestos.Rows.Count; i++)
                    {
                        coordenaday = coordenaday + 15;
                        g.DrawString(decimal.Parse(dtimpuestos.Rows[i]["porcentaje"].ToString()).ToString() + " %".PadRight(13) +
                          " $ " + string.Format("{0:c}", decimal.Parse(dtimpuestos.Rows[i]["base"].ToString()).ToString("c0")).PadRight(16) +
                          "$ " + string.Format("{0:c}", decimal.Parse(dtimpuestos.Rows[i]["valorimpuesto"].ToString()).ToString("c0")), Arial8, drawBrush, coordenadax, coordenaday);
                    }
                    coordenaday = coordenaday + 15;
                    g.DrawString("".PadRight(65, '-'), Arial8, drawBrush, coordenadax, coordenaday);
                }

                if (dtEmpresa.Rows.Count > 0)
                {                                        
                    // Prints the company's tax-regime description in upper case, with the spelling
                    // RESPOSABLE replaced by RESPONSABLE.
                    texto = dtEmpresa.Rows[0]["descriptipoempresa"].ToString().ToUpper().Replace("RESPOSABLE", "RESPONSABLE");
                    coordenaday = coordenaday + 15;
                    g.DrawString(texto, Arial8, drawBrush, coordenadax, coordenaday);                    
                }
                coordenaday = coordenaday + 15;
                g.DrawString("".PadRight(65, '-'), Arial8, drawBrush, coordenadax, coordenaday);
                // The item count is the sum of quantities on lines with a positive price,
                // formatted with the same precision as item quantities. IMPRESION is the number of
                // reprint records for this invoice, or 0 when the count query returned no row.
                if (dtcantidadproductos.Rows.Count > 0)
                {
                    if (dtCantidadImpresion.Rows.Count > 0)
                        cantidadimpresion = decimal.Parse(dtCantidadImpresion.Rows[0]["cantidadimpresion"].ToString());
                    
                    coordenaday = coordenaday + 15;
                    g.DrawString("CANT. ART: " + decimal.Parse(dtcantidadproductos.Rows[0]["items"].ToString()).ToString("c" + decimalescantidades).PadRight(9) +
                        " IMPRESION: " + cantidadimpresion.ToString().PadRight(7),
                        Arial8, drawBrush, coordenadax, coordenaday);                    
                }
                if (dtEmpresa.Rows.Count > 0)
                {
                    // An empty autoretenedor counts as false; any other value must parse as a
                    // Boolean.
                    if (Boolean.Parse(dtEmpresa.Rows[0]["autoretenedor"].ToString()==""?"False":dtEmpresa.Rows[0]["autoretenedor"].ToString()))
                        texto = "SOMOS AUTORRETENEDORES";
                    else
                        texto = "NO SOMOS AUTORRETENEDORES";
                    coordenaday = coordenaday + 15;
                    g.DrawString(texto, Arial8, drawBrush, coordenadax, coordenaday);
                }
                                                               
                coordenaday = coordenaday + 15;
                g.DrawString("".PadRight(65, '-'), Arial8, drawBrush, coordenadax, coordenaday);
                // The resolution block prints only when a resolution number exists. That is the
                // invoice's own value, or the consecutive's value when the invoice's is NULL. The
                // range and date lines arrive already built by the resolution query.
                if (!String.IsNullOrEmpty(dtresolucion.Rows[0]["resolucion"].ToString()))
                {                    
                    texto = dtresolucion.Rows[0]["Consecutivo"].ToString();                                        
                    coordenaday = coordenaday + 15;
                    g.DrawString(texto, Arial7Regular, drawBrush, coordenadax, coordenaday);
                    texto = "FORMULARIO  #: " + dtresolucion.Rows[0]["resolucion"].ToString();                    
                    coordenaday = coordenaday + 15;
                    g.DrawString(texto, Arial7Regular, drawBrush, coordenadax, coordenaday);
                    texto = dtresolucion.Rows[0]["DesdeHasta"].ToString();
                    coordenaday = coordenaday + 15;
                    g.DrawString(texto, Arial7Regular, drawBrush, coordenadax, coordenaday);                    
                    texto = dtresolucion.Rows[0]["fecha"].ToString();
                    coordenaday = coordenaday + 15;
                    g.DrawString(texto, Arial7Regular, drawBrush, coordenadax, coordenaday);
                    texto = dtresolucion.Rows[0]["fechafin"].ToString();
                    coordenaday = coordenaday + 15;
                    g.DrawString(texto, Arial7Regular, drawBrush, coordenadax, coordenaday);
                }
                // The serial comes from the Cajas row matching the invoice's cash register. It is
                // uppercased and centered in 39 characters.
                if (!String.IsNullOrEmpty(dtresolucion.Rows[0]["serial"].ToString()))
                {                    
                    texto = "SERIAL: " + dtresolucion.Rows[0]["serial"].ToString().ToUpper();
                    coordenaday = coordenaday + 15;
                    g.DrawString(string.Format("{0,-39}", string.Format("{0," + ((39 + texto.Length) / 2).ToString() + "}", texto)), Arial7Regular, drawBrush, coordenadax, coordenaday);
                }

                coordenaday = coordenaday + 15;
                g.DrawString("".PadRight(65, '-'), Arial8, drawBrush, coordenadax, coordenaday);
                // Same centering as the other banners: 'CUENTA CERRADA' has 14 characters, (39 +
                // 14) / 2 = 26, which gives 12 leading spaces before padding to 39.
                texto = "CUENTA CERRADA";                
                coordenaday = coordenaday + 15;
                g.DrawString(string.Format("{0,-39}", string.Format("{0," + ((39 + texto.Length) / 2).ToString() + "}", texto)), Arial8, drawBrush, coordenadax, coordenaday);

                // Prints only when the 'textopropina' setting is exactly '1' after trimming,
                // matching the 15 extra records added to the page height in the constructor. Its
                // 7-point lines advance y by 10 instead of 15.
                if (dttextopropina.Rows.Count > 0)
                {
                    if (dttextopropina.Rows[0]["Valor"].ToString().Trim() == "1")
                    {
                        coordenaday = coordenaday + 15;
                        g.DrawString("".PadRight(65, '-'), Arial8, drawBrush, coordenadax, coordenaday);
                        texto = "Advertencia Propina:";
                        coordenaday = coordenaday + 10;
                        g.DrawString(texto, Arial7Regular, drawBrush, coordenadax, coordenaday);
                        texto = "Se informa a los consumidores que este establecimiento";
                        coordenaday = coordenaday + 10;
                        g.DrawString(texto, Arial7Regular, drawBrush, coordenadax, coordenaday);
                        texto = "de comercio sugiere a sus con sumidores una propina";
                        coordenaday = coordenaday + 10;
                        g.DrawString(texto, Arial7Regular, drawBrush, coordenadax, coordenaday);
                        texto = "correspondiente al 10% del valor de la cual podrá ser ";
                        coordenaday = coordenaday + 10;
                        g.DrawString(texto, Arial7Regular, drawBrush, coordenadax, coordenaday);
                        texto = "aceptado, rechazado o modificado por usted, de acuerdo ";
                        coordenaday = coordenaday + 10;
                        g.DrawString(texto, Arial7Regular, drawBrush, coordenadax, coordenaday);
                        texto = "con su valoracion del servicio prestado.";
                        coordenaday = coordenaday + 10;
                        g.DrawString(texto, Arial7Regular, drawBrush, coordenadax, coordenaday);
                        texto = "Al momento de solicitar la cuenta, indiquele a la persona";
                        coordenaday = coordenaday + 10;
                        g.DrawString(texto, Arial7Regular, drawBrush, coordenadax, coordenaday);
                        texto = "que lo atiende si quiere que dicho valor sea o no incluido";
                        coordenaday = coordenaday + 10;
                        g.DrawString(texto, Arial7Regular, drawBrush, coordenadax, coordenaday);
                        texto = "en la factura o indiquele el valor que quiere dar como propina.";
                        coordenaday = coordenaday + 10;
                        g.DrawString(texto, Arial7Regular, drawBrush, coordenadax, coordenaday);

                        coordenaday = coordenaday + 15;
                        g.DrawString(Convert.ToString((char)29), Arial8, drawBrush, coordenadax, coordenaday);

                        texto = "En este establecimiento de comercio los dineros recogidos por";
                        coordenaday = coordenaday + 10;
                        g.DrawString(texto, Arial7Regular, drawBrush, coordenadax, coordenaday);
                        texto = "concepto de propina se destinan en un 100% a todo el personal";
                        coordenaday = coordenaday + 10;
                        g.DrawString(texto, Arial7Regular, drawBrush, coordenadax, coordenaday);
                        texto = "involucrado en la cadena de servicio.";
                        coordenaday = coordenaday + 10;
                        g.DrawString(texto, Arial7Regular, drawBrush, coordenadax, coordenaday);

                        coordenaday = coordenaday + 15;
                        g.DrawString(Convert.ToString((char)29), Arial8, drawBrush, coordenadax, coordenaday);

                        texto = "En caso de que tenga algun inconveniente con el cobro de la";
                        coordenaday = coordenaday + 10;
                        g.DrawString(texto, Arial7Regular, drawBrush, coordenadax, coordenaday);
                        texto = "propina comuniquese con la linea excluisva dispuesta en Bogota";
                        coordenaday = coordenaday + 10;
                        g.DrawString(texto, Arial7Regular, drawBrush, coordenadax, coordenaday);
                        texto = "para atender las inquietudes sobre el tema: 651 3240 o a la";
                        coordenaday = coordenaday + 10;
                        g.DrawString(texto, Arial7Regular, drawBrush, coordenadax, coordenaday);
                        texto = "linea de Atención al de la Superintendencia de industria y";
                        coordenaday = coordenaday + 10;
                        g.DrawString(texto, Arial7Regular, drawBrush, coordenadax, coordenaday);
                        texto = "Comercio: 592 0400 en Bogota o para el resto del pais, linea";
                        coordenaday = coordenaday + 10;
                        g.DrawString(texto, Arial7Regular, drawBrush, coordenadax, coordenaday);
                        texto = "gratuita nacional: 018000-910165 para que radique su queja.";
                        coordenaday = coordenaday + 10;
                        g.DrawString(texto, Arial7Regular, drawBrush, coordenadax, coordenaday);
                    }
                }
                
                // Observations print only when not blank. If customer data was parsed from them,
                // the CLIENTE, DIRECCIÓN and TELÉFONO lines are removed and the rest are rejoined
                // with Environment.NewLine; if nothing is left, the section is omitted. Either
                // way, the text is drawn in a single DrawString call, which renders its embedded
                // line breaks.
                if (!string.IsNullOrWhiteSpace(observaciones))
                {
                    if (incluyeclienteenobservaciones)
                    {
                        string[] lineasObservaciones = observaciones.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                        string observacionesFiltradas = string.Empty;

                        foreach (string linea in lineasObservaciones)
                        {
                            // Verificamos si la línea NO comienza con los patrones conocidos
                            if (!linea.StartsWith("CLIENTE: ") && !linea.StartsWith("DIRECCIÓN: ") && !linea.StartsWith("TELÉFONO: "))
                            {
                                observacionesFiltradas += linea + Environment.NewLine;
                            }
                        }

                        if (!string.IsNullOrWhiteSpace(observacionesFiltradas))
                        {
                            coordenaday = coordenaday + 15;
                            g.DrawString("".PadRight(65, '-'), Arial8, drawBrush, coordenadax, coordenaday);
                            coordenaday = coordenaday + 15;
                            g.DrawString(observacionesFiltradas, Arial8, drawBrush, coordenadax, coordenaday);
                            coordenaday = coordenaday + 15;
                            g.DrawString(Convert.ToString((char)29), Arial8, drawBrush, coordenadax, coordenaday);
                        }
                    }
                    else
                    {
                        coordenaday = coordenaday + 15;
                        g.DrawString("".PadRight(65, '-'), Arial8, drawBrush, coordenadax, coordenaday);
                        coordenaday = coordenaday + 15;
                        g.DrawString(observaciones, Arial8, drawBrush, coordenadax, coordenaday);
                        coordenaday = coordenaday + 15;
                        g.DrawString(Convert.ToString((char)29), Arial8, drawBrush, coordenadax, coordenaday);
                    }
                }
                // Active custom texts (estado '1' or 'True', not flagged for the large invoice
                // format) print one row per line, with 30 units of space before the block and 50
                // after it.
                if (dttextofactura.Rows.Count > 0)
                {
                    coordenaday = coordenaday + 30;
                    g.DrawString("".PadRight(65, '-'), Arial8, drawBrush, coordenadax, coordenaday);
                    coordenaday = coordenaday + 15;
                    g.DrawString(Convert.ToString((char)29), Arial8, drawBrush, coordenadax, coordenaday);
                    for (int i = 0; i < dttextofactura.Rows.Count; i++)
                    {
                        coordenaday = coordenaday + 15;
                        g.DrawString(dttextofactura.Rows[i]["texto"].ToString(), Arial8, drawBrush, coordenadax, coordenaday);
                    }
                    coordenaday = coordenaday + 15;
                    g.DrawString(Convert.ToString((char)29), Arial8, drawBrush, coordenadax, coordenaday);
                    coordenaday = coordenaday + 50;
                }


                coordenaday = coordenaday + 15;
                g.DrawString("".PadRight(65, '-'), Arial8, drawBrush, coordenadax, coordenaday);
                // Fixed footer lines, each centered in 39 characters with the same nested format
                // used for the other banners.
                texto = "Software de facturacion SISTEMAS POS";                
                coordenaday = coordenaday + 15;
                g.DrawString(string.Format("{0,-39}", string.Format("{0," + ((39 + texto.Length) / 2).ToString() + "}", texto)), Arial8, drawBrush, coordenadax, coordenaday);                
                texto = "Distribuido por SISTEMAS SELRAZO S.A.S";                
                coordenaday = coordenaday + 15;
                g.DrawString(string.Format("{0,-39}", string.Format("{0," + ((39 + texto.Length) / 2).ToString() + "}", texto)), Arial8, drawBrush, coordenadax, coordenaday);
                texto = "NIT. 000.000.000-0";                
                coordenaday = coordenaday + 15;
                g.DrawString(string.Format("{0,-39}", string.Format("{0," + ((39 + texto.Length) / 2).ToString() + "}", texto)), Arial8, drawBrush, coordenadax, coordenaday);
                coordenaday = coordenaday + 15;
                g.DrawString("".PadRight(65, '-'), Arial8, drawBrush, coordenadax, coordenaday);


                // The 'telefonopartner' setting value, when a row exists and is non-empty, is
                // centered in 39 characters.
                if (dttele_partner.Rows.Count > 0)
                {
                    if (!String.IsNullOrEmpty(dttele_partner.Rows[0]["Valor"].ToString()))
                    {                        
                        texto = dttele_partner.Rows[0]["Valor"].ToString();
                        coordenaday = coordenaday + 15;
                        g.DrawString(string.Format("{0,-39}", string.Format("{0," + ((39 + texto.Length) / 2).ToString() + "}", texto)), Arial8, drawBrush, coordenadax, coordenaday);
                    }
                }
                texto = "** GRACIAS POR SU COMPRA **";                
                coordenaday = coordenaday + 15;
                g.DrawString(string.Format("{0,-39}", string.Format("{0," + ((39 + texto.Length) / 2).ToString() + "}", texto)), Arial8, drawBrush, coordenadax, coordenaday);
                coordenaday = coordenaday + 15;
                g.DrawString("".PadRight(65, '-'), Arial8, drawBrush, coordenadax, coordenaday);
                // QR image section, enabled by the 'RutaPDFs' setting. It first looks in that
                // folder for '<invoice>-<nitfe>.gif'; invoice F100 with nitfe 900123456 looks for
                // F100-900123456.gif. Exceptions here are caught locally and shown in frmErrores,
                // so the rest of the receipt is still drawn.
                if (ConfigurationManager.AppSettings["RutaPDFs"] != null)
                {
                    try
                    {
                        String ruta = ConfigurationManager.AppSettings["RutaPDFs"].ToString();
                        String rutaFinal = string.Format("{0}-{1}.gif", gnumero, dtEmpresa.Rows[0]["nitfe"].ToString().Trim());
                        String nuevaquery = Path.Combine(ruta, rutaFinal);

                        if (File.Exists(nuevaquery))
                        {
                            // The image is drawn 180 × 180 at x 50, 32 below the previous y (a 12
                            // gap plus the 20 offset), and y then moves 200 further. The using
                            // block releases the image file.
                            using (var Logo = Image.FromFile(nuevaquery))
                            {
                                coordenaday += 12;
                                g.DrawImage(Logo, 50, coordenaday + 20, 180, 180);
                                coordenaday += 200;
                            }
                        }
                        else
                        {
                            // When no image exists yet, BillingManager.ProcesarFactura runs on a
                            // thread-pool task, and .Result blocks the print handler until it
                            // finishes. Its QR image is drawn only if it reports Success and the
                            // file it names exists.
                            var billingManager = new DIANCore.BillingManager(null);                           
                            DIANCore.BillingManager.FacturaResult resultado = System.Threading.Tasks.Task.Run(() =>
                                billingManager.ProcesarFactura(gnumero)
                            ).Result;
                            if (resultado.Success && File.Exists(resultado.QRPath))
                            {
                                using (var Logo = Image.FromFile(resultado.QRPath))
                                {
                                    coordenaday += 12;
                                    g.DrawImage(Logo, 50, coordenaday + 20, 180, 180);
                                    coordenaday += 200;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        using (var frm = new frmErrores(ex))
                        {
                            frm.ShowDialog();
                        }
                    }
                }
                // CUFE prints only when the header has one and the consecutive has transmitefe or
                // fepos true, with empty counting as False. It is drawn inside a 270 × 50
                // rectangle so the long value wraps. The outline uses a transparent pen and leaves
                // no visible mark.
                if (!string.IsNullOrEmpty(dtEncabezado.Rows[0]["cufe"].ToString()) && (Boolean.Parse(dtresolucion.Rows[0]["transmitefe"].ToString() == "" ? "False" : dtresolucion.Rows[0]["transmitefe"].ToString())==true || Boolean.Parse(dtresolucion.Rows[0]["fepos"].ToString() == "" ? "False" : dtresolucion.Rows[0]["fepos"].ToString())))
                {
                    coordenaday = coordenaday + 4 + 10;
                    RectangleF area = new RectangleF(coordenadax, coordenaday, 270, 50);
                    g.DrawString("CUFE: " + dtEncabezado.Rows[0]["cufe"].ToString(), Arial8, drawBrush, area);
                    g.DrawRectangle(System.Drawing.Pens.Transparent, Rectangle.Round(area));
                }

                // After a gap of 40, an optional qr_empresa.jpg from the application folder is
                // drawn 150 × 120 at x 50.
                coordenaday = coordenaday + 40;
                if(File.Exists(logo + "qr_empresa.jpg"))
                {
                    Image Logo = Image.FromFile(logo + "qr_empresa.jpg");
                    g.DrawImage(Logo, 50, coordenaday + 20, 150, 120);                    
                }
                coordenaday = coordenaday + 15;
                g.DrawString(Convert.ToString((char)29), Arial8, drawBrush, coordenadax, coordenaday);
                coordenaday = coordenaday + 15;
                g.DrawString(Convert.ToString((char)29), Arial8, drawBrush, coordenadax, coordenaday);
                coordenaday = coordenaday + 15;
                g.DrawString(Convert.ToString((char)29), Arial8, drawBrush, coordenadax, coordenaday);
                coordenaday = coordenaday + 15;
                g.DrawString(Convert.ToString((char)29), Arial8, drawBrush, coordenadax, coordenaday);
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog();
                frm.Dispose();
            }
        }

        /// <summary>
        /// Fills every shared table through one open connection and one SqlDataAdapter whose
        /// SelectCommand is reused. Each query replaces CommandText, and Parameters are cleared
        /// after each fill so the next AddWithValue for numero does not clash with the previous
        /// one. If any query throws, the error is shown in frmErrores and the remaining tables stay
        /// empty. The constructor then carries on printing with whatever was loaded.
        /// </summary>
        void cargar_informacion()
        {
            SqlConnection sqlConn = new SqlConnection();
            SqlDataAdapter dbDatos = new SqlDataAdapter();
            try
            {

                sqlConn.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                      
                sqlConn.Open();
                dbDatos.SelectCommand = new SqlCommand();
                dbDatos.SelectCommand.Connection = sqlConn;

                // Encabezado de la factura
                dbDatos.SelectCommand.CommandText = string.Format("SELECT te.Nit, te.RazonSocial, te.NombreComercial, te.Direccion, te.Telefono, te.Celular, te.Logo, te.email, te.TipoEmpresa, \r\n                                                            (select TOP 1 descripcion from tipoempresa where codigo=te.TipoEmpresa) as descriptipoempresa, te.autoretenedor, te.nitfe\r\n                                                            FROM InformacionEmpresa te");
                // Company data, one row expected. descriptipoempresa is the first matching
                // tipoempresa description for the company's type code.
                dbDatos.Fill(dtEmpresa);
                dbDatos.SelectCommand.Parameters.Clear();
                // The header uses inner joins to the customer and seller, so an invoice whose
                // customer or seller record is missing returns no row. The user join is a left
                // join, so Usuario may be empty. Joins compare keys in upper case. Mesa, the
                // branch fields and Responsable come from TOP 1 subqueries.
                dbDatos.SelectCommand.CommandText = string.Format("select UPPER(v.Nombres) as Vendedor, f.IdUsuario, f.placa, \r\n                                                            (select TOP 1 modelo from Vehiculos where UPPER(placa)=UPPER(f.placa)) as Mesa, \r\n                                                            UPPER(u.Descripcion) as Usuario, f.IdCaja, f.Fecha,\r\n                                                            C.IdCliente, c.dv, c.Nombres as NombreCliente, c.Direccion, c.Telefono, f.Anulado, f.vale, \r\n                                                            (select TOP 1 s.descripcion from Sucursales s where s.Codigo=f.idsede and UPPER(s.idcliente)=UPPER(f.Nit)) as NombreSede, \r\n                                                            (select TOP 1 s.telefono from Sucursales s where s.Codigo=f.idsede and UPPER(s.idcliente)=UPPER(f.Nit)) as TelefonoSede, \r\n                                                            (select TOP 1 s.direccion from Sucursales s where s.Codigo=f.idsede and UPPER(s.idcliente)=UPPER(f.Nit)) as DireccionSede, \r\n                                                            f.Observaciones,\r\n                                                            (select TOP 1 responsable from CajasAperturas ca where ca.numero=f.numerocajaapertura) as Responsable, \r\n                                                            f.CUFE\r\n                                                            from Facturas1 f\r\n                                                            INNER JOIN Clientes c on UPPER(f.Nit)=UPPER(c.IdCliente)\r\n                                                            left JOIN Usuarios u on UPPER(u.IdUsuario)=UPPER(f.IdUsuario)\r\n                                                            INNER JOIN Vendedores v ON UPPER(f.Vendedor)=UPPER(v.IdVendedor)\r\n                                                            where f.Numero=@numero");
                dbDatos.SelectCommand.Parameters.AddWithValue("numero", gnumero);
                dbDatos.Fill(dtEncabezado);
                dbDatos.SelectCommand.Parameters.Clear();
                
                // COUNT always yields one row, so dtCantidadImpresion gets a single row holding
                // the reprint count.
                dbDatos.SelectCommand.CommandText = string.Format("select ISNULL(count(numero),0) as cantidadimpresion from facturasreimpresion where numero=@numero");
                dbDatos.SelectCommand.Parameters.AddWithValue("numero", gnumero);
                dbDatos.Fill(dtCantidadImpresion);
                dbDatos.SelectCommand.Parameters.Clear();
                       
                dbDatos.SelectCommand.CommandText = string.Format("select valor from Configuracion where Definicion='agrupaimpresionentirilla'");
                dbDatos.Fill(dtagrupaimpresionentirilla);
                dbDatos.SelectCommand.Parameters.Clear();
                // Detail loading depends on 'agrupaimpresionentirilla'. When it is '1', lines
                // sharing reference, description, unit, price and hidden flag are merged with
                // their quantities summed and ordered by their first ID. For example, two lines of
                // one item at 5000 with quantities 1 and 2 print once as quantity 3, subtotal
                // 15000. Any other value, or no setting row, loads one printed line per stored
                // line in ID order.
                if (dtagrupaimpresionentirilla.Rows.Count > 0)
                {
                    if (dtagrupaimpresionentirilla.Rows[0]["valor"].ToString() == "1")
                    {
                        dbDatos.SelectCommand.CommandText = string.Format("Select de.IdReferencia, de.Descripcion, \r\n                                                    sum(de.Cantidad) as Cantidad, \r\n                                                    de.Valor as Valor, \r\n                                                    sum(de.Cantidad) * de.Valor as SubTotal, \r\n                                                    r.IdUnidad, \r\n                                                    de.oculto,\r\n                                                    MIN(de.ID) as OrderID  -- Agregamos esto para poder ordenar\r\n                                                    from Facturas2 de\r\n                                                    inner join Referencias r on UPPER(de.IdReferencia)=UPPER(r.IdReferencia)\r\n                                                    where de.Numero=@numero \r\n                                                    group by de.IdReferencia, de.Descripcion, r.IdUnidad, \r\n                                                            de.Valor, de.oculto\r\n                                                    order by OrderID");
                        dbDatos.SelectCommand.Parameters.AddWithValue("numero", gnumero);
                        dbDatos.Fill(dtDetalle);
                        dbDatos.SelectCommand.Parameters.Clear();
                    }
                    else
                    {
                        dbDatos.SelectCommand.CommandText = string.Format("Select de.IdReferencia, de.Descripcion, de.Cantidad, de.Valor, \r\n                                                                    (de.Cantidad * de.Valor) as SubTotal, r.IdUnidad, de.oculto\t\r\n                                                                    from Facturas2 de\r\n                                                                    inner join Referencias r on UPPER(de.IdReferencia)=UPPER(r.IdReferencia)\r\n                                                                    where de.Numero=@numero \r\n                                                                    order by de.ID");
                        dbDatos.SelectCommand.Parameters.AddWithValue("numero", gnumero);
                        dbDatos.Fill(dtDetalle);
                        dbDatos.SelectCommand.Parameters.Clear();
                    }
                }
                else
                {
                    dbDatos.SelectCommand.CommandText = string.Format("select de.IdReferencia, de.Descripcion, de.Cantidad, de.Valor, \r\n                                                                (de.Cantidad * de.Valor) as SubTotal, r.IdUnidad, de.oculto\t\r\n                                                                from Facturas2 de\r\n                                                                inner join Referencias r on UPPER(de.IdReferencia)=UPPER(r.IdReferencia)\r\n                                                                where de.Numero=@numero \r\n                                                                order by de.ID");
                    dbDatos.SelectCommand.Parameters.AddWithValue("numero", gnumero);
                    dbDatos.Fill(dtDetalle);
                    dbDatos.SelectCommand.Parameters.Clear();
                }
                // Replaces the default of 3 only when the invoice has detail rows. The constructor
                // uses the result for the page height.
                if (dtDetalle.Rows.Count > 0)
                    cantidadregistros = dtDetalle.Rows.Count;

                // Totals use ISNULL defaults for the tip and the IPC, ICUI and IBUA taxes, so
                // those columns parse as 0 when unset.
                dbDatos.SelectCommand.CommandText = string.Format("select ISNULL(f.valorpropina,0) as valorpropina, f.subtotal, f.valordescuento, \r\n                                                            f.total, f.valoriva, f.valorimpoconsumo, \r\n                                                            ISNULL(f.valoriva,0) + ISNULL(f.valorimpoconsumo,0) as impuesto, \r\n                                                            ISNULL(f.totalipc,0) as totalipc, ISNULL(f.total_icui,0) as total_icui, \r\n                                                            ISNULL(f.total_ibua,0) as total_ibua\r\n                                                            from Facturas1 f\t\r\n                                                            where f.Numero=@numero");
                dbDatos.SelectCommand.Parameters.AddWithValue("numero", gnumero);
                dbDatos.Fill(dttotales);
                dbDatos.SelectCommand.Parameters.Clear();

                dbDatos.SelectCommand.CommandText = string.Format("select mp.Descripcion, fp.Valor\r\n                                                            from FormasPago fp inner join MediosPago mp on mp.Codigo=fp.MedioPago\r\n                                                            where fp.Numero=@numero and (valor)>0");
                dbDatos.SelectCommand.Parameters.AddWithValue("numero", gnumero);
                dbDatos.Fill(dtformaspago);
                dbDatos.SelectCommand.Parameters.Clear();

                dbDatos.SelectCommand.CommandText = string.Format("select 'CAMBIO' as Cambio, fp.Devuelta\r\n                                                            from FormasPago fp inner join MediosPago mp on mp.Codigo=fp.MedioPago\r\n                                                            where fp.Numero=@numero and (Devuelta)>0");
                dbDatos.SelectCommand.Parameters.AddWithValue("numero", gnumero);
                dbDatos.Fill(dtcambio);
                dbDatos.SelectCommand.Parameters.Clear();

                // Counts units, not lines: the summed quantity of lines with a positive price, or
                // 0 when there are none.
                dbDatos.SelectCommand.CommandText = string.Format("select ISNULL(sum(cantidad),0) items from Facturas2 where numero=@numero and Valor > 0 ");
                dbDatos.SelectCommand.Parameters.AddWithValue("numero", gnumero);
                dbDatos.Fill(dtcantidadproductos);
                dbDatos.SelectCommand.Parameters.Clear();                

                // Resolution data comes from the consecutive linked to this invoice. The invoice's
                // own resolution fields are preferred, with the consecutive's used when they are
                // NULL. Dates use CONVERT style 23, which is yyyy-mm-dd.
                dbDatos.SelectCommand.CommandText = string.Format("select ISNULL(en.resolucion,c.resolucion) as resolucion, \r\n                                                            ISNULL(c.tiporesolucion,'HAB') + ' DESDE ' + ISNULL(en.prefijo,C.Prefijo) + \r\n                                                            ISNULL(en.desde,C.Desde) + ' HASTA ' + ISNULL(en.prefijo,C.Prefijo) + \r\n                                                            ISNULL(en.hasta,C.Hasta) as DesdeHasta,\r\n                                                            'FECHA DE FORMALIZACION: ' + CONVERT(varchar, ISNULL(en.fecharesolucion,c.FechaResolucion), 23) as fecha, \r\n                                                            'FECHA FIN: ' + CONVERT(varchar, ISNULL(en.fechafinresolucion,c.fechafinresolucion), 23) as fechafin, \r\n                                                            c.cajaunica, c.tipodocumentofact, c.Consecutivo, c.ObservacionesResolucion, \r\n                                                            (select TOP 1 serial from Cajas c where UPPER(c.idcaja)=UPPER(en.idcaja)) as serial,\r\n                                                            C.transmitefe, C.fepos \r\n                                                            from Consecutivos C \r\n                                                            inner join Facturas1 en on C.IdConsecutivo=en.IdConsecutivo \r\n                                                            where en.Numero=@numero");
                dbDatos.SelectCommand.Parameters.AddWithValue("numero", gnumero);
                dbDatos.Fill(dtresolucion);
                dbDatos.SelectCommand.Parameters.Clear();

                // Groups detail lines by combined rate and classification. An empty, 'N' or
                // 'NINGUNO' classification is reported as GRAVADO, and 'impuestobolsa' is shown as
                // IMPUESTO A LA BOLSA.
                dbDatos.SelectCommand.CommandText = string.Format("select de.iva+de.impoconsumo as porcentaje, \r\n                                                            case when (UPPER(ISNULL(r.clasificacionimpuesto,'N'))='NINGUNO' OR UPPER(ISNULL(r.clasificacionimpuesto,'N'))='N') \r\n                                                                THEN 'GRAVADO' \r\n                                                                WHEN r.clasificacionimpuesto='impuestobolsa' \r\n                                                                THEN 'IMPUESTO A LA BOLSA' \r\n                                                                ELSE UPPER(r.clasificacionimpuesto) \r\n                                                            END clasificacion,\r\n                                                            ROUND(sum(((DE.Valor/(1+((de.iva+de.impoconsumo)/100)))-((DE.Valor/(1+((de.iva+de.impoconsumo)/100)))*(DE.descuento/100)))*DE.cantidad),0) as base,\r\n                                                            ROUND(SUM((((DE.Valor/(1+((de.iva+de.impoconsumo)/100)))-((DE.Valor/(1+((de.iva+de.impoconsumo)/100)))*(DE.descuento/100)))*DE.cantidad)*((de.IVA+de.impoconsumo)/100)),0) as valorimpuesto\r\n                                                            from Facturas2 de\r\n                                                            inner join Referencias r on r.idreferencia=de.idreferencia\r\n                                                            where de.Numero=@numero \r\n                                                            group by de.iva+de.impoconsumo, r.clasificacionimpuesto");
                dbDatos.SelectCommand.Parameters.AddWithValue("numero", gnumero);
                dbDatos.Fill(dtimpuestos);
                dbDatos.SelectCommand.Parameters.Clear();

                // Only lines with a non-zero discount are grouped, by discount percentage. The
                // base is price × quantity before the discount.
                dbDatos.SelectCommand.CommandText = string.Format("select de.descuento, sum(de.valor*de.cantidad) BaseDescuento, \r\n                                                            sum((de.valor*de.cantidad)*(de.descuento/100)) ValorDescuento\r\n                                                            from Facturas2 de\r\n                                                            where de.descuento<>0 and de.Numero=@numero  \r\n                                                            group by de.descuento");
                dbDatos.SelectCommand.Parameters.AddWithValue("numero", gnumero);
                dbDatos.Fill(dtdescuentos);
                dbDatos.SelectCommand.Parameters.Clear();

                // Aggregate row whose valordescuento is the sum over lines of price × quantity ×
                // percentage / 100. That discount is the only value pd_PrintPage reads from it.
                dbDatos.SelectCommand.CommandText = string.Format("select sum(valor) as subtotal, \r\n                                                            sum((valor*cantidad) *(descuento/100)) as valordescuento\r\n                                                            from Facturas2 f\t\r\n                                                            where f.Numero=@numero");
                dbDatos.SelectCommand.Parameters.AddWithValue("numero", gnumero);
                dbDatos.Fill(dtsubtotales);
                dbDatos.SelectCommand.Parameters.Clear();

                dbDatos.SelectCommand.CommandText = string.Format("select Valor from Configuracion where Definicion='textopropina'");
                dbDatos.Fill(dttextopropina);
                dbDatos.SelectCommand.Parameters.Clear();

                dbDatos.SelectCommand.CommandText = string.Format("select texto from textoenfactura \r\n                                                            where (estado='1' or estado='True') and (ISNULL(facturagrande,'0')='0')");
                dbDatos.Fill(dttextofactura);
                dbDatos.SelectCommand.Parameters.Clear();

                // No parameters were added since the last clear, so this command runs without
                // clearing first.
                dbDatos.SelectCommand.CommandText = string.Format("select valor from Configuracion where definicion='propinaoservicio'");
                dbDatos.Fill(dtconfiguracion);

                dbDatos.SelectCommand.CommandText = string.Format("select Valor from Configuracion where Definicion='telefonopartner'");
                dbDatos.Fill(dttele_partner);
                dbDatos.SelectCommand.Parameters.Clear();

                // Pivots the three tax print flags into one row with one column per flag.
                dbDatos.SelectCommand.CommandText = @"SELECT 
                MAX(CASE WHEN Definicion = 'imprimeicui' THEN Valor END) as imprimeicui,
                MAX(CASE WHEN Definicion = 'imprimeipc' THEN Valor END) as imprimeipc,
                MAX(CASE WHEN Definicion = 'imprimeibua' THEN Valor END) as imprimeibua
                FROM Configuracion 
                WHERE Definicion IN ('imprimeicui', 'imprimeipc', 'imprimeibua')";
                dbDatos.Fill(dtConfigImpresion);
                dbDatos.SelectCommand.Parameters.Clear();
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog();
                frm.Dispose();
            }
            finally
            {
                // Runs even after a failed query, so the connection is always closed and disposed.
                dbDatos.Dispose();
                sqlConn.Close();
                sqlConn.Dispose();
            }
        }

        /// <summary>
        /// Returns valor − tamaño spaces, padding a field of length tamaño out to valor columns. A
        /// zero or negative difference returns an empty string; for example, espaciar(3, 14) gives
        /// 11 spaces.
        /// </summary>
        public string espaciar(int tamaño, int valor)
        {
            int espacios = 0;
            string retorno = "";
            espacios = valor - tamaño;
            for (int i = 0; i < espacios; i++)
            {
                retorno = retorno + " ";
            }
            return retorno;
        }
    }
}
