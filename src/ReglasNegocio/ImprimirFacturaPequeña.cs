/*
 * Prints one sale invoice as a narrow roll-paper receipt and, when a setting asks for it, also
 * exports the same document to PDF. The constructor does all the work. It picks the printer and
 * calls cargar_informacion to fill the shared DataTable fields for the invoice in gnumero. It then
 * sizes a single custom page from the loaded row counts and calls Print, which raises pd_PrintPage
 * to draw the receipt from top to bottom with a running vertical position. The drawing reads only
 * those tables and application settings, so loading has to finish before printing starts. Each
 * stage catches its own exceptions and shows them in an frmErrores dialog, and the constructor's
 * finally block then disposes the tables.
 */
using System;
using System.Linq;
using System.Drawing.Printing;
using System.Drawing;
using System.Data;
using System.Configuration;
using SELRAZO.Formularios;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraPrinting.Preview;
using DevExpress.XtraPrinting;
using System.Drawing.Imaging;
using System.Threading.Tasks;

namespace SELRAZO.ReglasNegocio
{
    /// <summary>
    /// Each instance handles one invoice. Constructing it with an invoice number runs the load, the
    /// print and the optional PDF export, and no further calls are needed afterwards.
    /// </summary>
    class ImprimirFacturaPequeña
    {
        /// <summary>
        /// Graphics of the page being drawn, taken from the PrintPage event arguments in
        /// pd_PrintPage. The constructor's finally block disposes it if a page was drawn.
        /// </summary>
        private Graphics g;
        /// <summary>
        /// Print job shared by the constructor, which configures and starts it, and by the PDF
        /// export, which hands it to the viewer as its document source.
        /// </summary>
        private PrintDocument pd = new PrintDocument();
        /// <summary>
        /// Printer assigned to the logged-in user. An empty string means the job keeps the system
        /// default printer unless the application setting overrides it.
        /// </summary>
        private string nombreimpresoracaja = "";
        private string gnumero = "";
        /// <summary>
        /// Base page length, in hundredths of an inch, that covers the fixed header and footer. The
        /// constructor adds per-item and per-text allowances on top of it.
        /// </summary>
        private int largopapel = 900;
        /// <summary>
        /// Count of detail lines used to stretch the page. It starts at 2, so an invoice with no
        /// detail rows still gets some room for the item area.
        /// </summary>
        private int cantidadregistros = 2;
        /// <summary>
        /// Each table below is filled by one query in cargar_informacion and is only read
        /// afterwards. Most receipt sections check Rows.Count before reading Rows[0], so an empty
        /// result simply leaves that section out.
        /// </summary>
        private DataTable dtEmpresa = new DataTable();
        private DataTable dtEncabezado = new DataTable();
        private DataTable dtDetalle = new DataTable();
        private DataTable dtcaracteristicas = new DataTable();
        /// <summary>
        /// Holds the number of rows in facturasreimpresion for this invoice, as a single
        /// cantidadimpresion column.
        /// </summary>
        private DataTable dtCantidadImpresion = new DataTable();
        /// <summary>
        /// Configuration row whose valor decides how the detail lines are loaded: "1" selects the
        /// grouped query, and anything else or no row selects one printed row per stored line.
        /// </summary>
        private DataTable dtagrupaimpresionentirilla = new DataTable();
        private DataTable dttotales = new DataTable();
        private DataTable dtformaspago = new DataTable();
        private DataTable dtcambio = new DataTable();
        private DataTable dtcantidadproductos = new DataTable();
        /// <summary>
        /// Resolution, range, dates, cash-register serial and the transmitefe and fepos flags.
        /// These drive the document title, the authorisation block and whether the CUFE is printed.
        /// </summary>
        private DataTable dtresolucion = new DataTable();
        private DataTable dtimpuestos = new DataTable();
        private DataTable dtdescuentos = new DataTable();
        private DataTable dtsubtotales = new DataTable();
        /// <summary>
        /// Configuration row for the tip text. A Valor of "1" both adds the tip warning block to
        /// the receipt and adds 80 units of page length in the constructor, so the two checks must
        /// stay in step.
        /// </summary>
        private DataTable dttextopropina = new DataTable();
        /// <summary>
        /// Active custom texts for small invoices. Each row adds 12 units of page length and one or
        /// more wrapped lines in the additional-information block.
        /// </summary>
        private DataTable dttextofactura = new DataTable();
        /// <summary>
        /// Configuration value that selects the word used for the tip line: "servicio" or
        /// "servicios" prints SERVICIO, and anything else prints PROPINA.
        /// </summary>
        private DataTable dtconfiguracion = new DataTable();
        private DataTable dttele_partner = new DataTable();
        /// <summary>
        /// Optional expedition date. It is printed under the generation date only when the caller
        /// supplies it.
        /// </summary>
        private DateTime? fechaTransmision;

        // Configuracion de impresión de tributos
        private DataTable dtConfigImpresion = new DataTable();

        /// <summary>
        /// Runs the whole job in order: choose the printer, load data, size the page, print, and
        /// optionally export a PDF. Any exception stops the remaining steps and is shown in a
        /// dialog. The finally block then releases the tables whatever happened.
        /// </summary>
        public ImprimirFacturaPequeña(string pfactura, DateTime? pfechaTransmision = null)
        {
            try
            {
                gnumero = pfactura;
                this.fechaTransmision = pfechaTransmision;
                // Asks clsUsuario for the printer linked to the current drarolorLogin user.
                nombreimpresoracaja = clsUsuario.nombreimpresora(drarolorLogin.IdUsuario);

                if (nombreimpresoracaja != "")
                {
                    pd.PrinterSettings.PrinterName = nombreimpresoracaja;
                }
                //Manualmente indicando la impresora a utilizar
                string nombreimpresoraconfiguracion = ConfigurationManager.AppSettings["nombreimpresorafacturas"];
                // The nombreimpresorafacturas application setting is applied after the user's
                // printer, so when it is set it always wins over the per-user choice.
                if(!String.IsNullOrEmpty(nombreimpresoraconfiguracion))
                {
                    pd.PrinterSettings.PrinterName = nombreimpresoraconfiguracion;
                }
               
                // Must run before the page is sized, because the page length below depends on the
                // detail, tip-text and custom-text row counts it loads.
                cargar_informacion();

                int largoadicional = 0;
                // The tip warning block printed at the end of pd_PrintPage only appears when this
                // same flag is "1", and this allowance reserves room for it.
                if (dttextopropina.Rows.Count > 0 && dttextopropina.Rows[0]["Valor"].ToString().Trim() == "1")
                    largoadicional += 80;

                if(dttextofactura.Rows.Count>0)
                    largoadicional += dttextofactura.Rows.Count*12;

               
                // Each printed item takes two lines (description, then quantity and values), so
                // the count is doubled here, replacing the plain row count set during loading.
                if (dtDetalle.Rows.Count > 0)
                    cantidadregistros = dtDetalle.Rows.Count*2;

                PageSettings ps = new PageSettings();
                
                // PaperSize uses hundredths of an inch: 260 is 2.6 inches wide. Example: 5 detail
                // rows give 10 lines, so 10 × 12 = 120, plus 80 for the tip text and 3 custom
                // texts × 12 = 36, which gives 900 + 120 + 80 + 36 = 1136, about 11.4 inches.
                ps.PaperSize = new PaperSize("Custom", 260, largopapel + (cantidadregistros*12) + largoadicional);
                pd.DefaultPageSettings = ps;
                // Margins are also in hundredths of an inch. The drawing code uses absolute
                // coordinates from the page Graphics, starting at PosX 5 and a top offset of 0.
                pd.DefaultPageSettings.Margins.Left = 5;
                pd.DefaultPageSettings.Margins.Right = 5;
                pd.DefaultPageSettings.Margins.Bottom = 0;

                // The handler never sets HasMorePages, so Print produces exactly one page, however
                // long the content is.
                pd.PrintPage += new PrintPageEventHandler(pd_PrintPage);
                pd.Print();

                //Para imprimir pdf               
                string rutapdf = "";
                // The export runs only when the rutapdf key exists. An empty value still exports,
                // with a file name relative to the process's current directory.
                if (ConfigurationManager.AppSettings["rutapdf"] != null)
                {
                    rutapdf = ConfigurationManager.AppSettings["rutapdf"].ToString();

                    // The DevExpress viewer takes the same PrintDocument as its source, so the PDF
                    // carries the same content as the printed receipt.
                    DocumentViewer documentViewer = new DocumentViewer();
                    documentViewer.DocumentSource = pd;                    
                    // These options govern the viewer's own export UI: a save dialog, no options
                    // prompt, and a question after exporting. The direct ExportToPdf call below
                    // writes the file without those dialogs.
                    documentViewer.PrintingSystem.ExportOptions.PrintPreview.SaveMode = SaveMode.UsingSaveFileDialog;
                    documentViewer.PrintingSystem.ExportOptions.PrintPreview.ShowOptionsBeforeExport = false;
                    documentViewer.PrintingSystem.ExportOptions.PrintPreview.ActionAfterExport = ActionAfterExport.AskUser;

                    //****** Formateamos la factura para presentarla en pdf
                    documentViewer.PrintingSystem.ExportOptions.PrintPreview.DefaultFileName = rutapdf + gnumero + ".pdf";
                    documentViewer.InitiateDocumentCreation();
                    documentViewer.PrintingSystem.ExportToPdf(rutapdf+gnumero+".pdf");
                }                           
            }
            catch (Exception ex)
            {
                // Shows the exception modally, so the print and export stop here until the user
                // closes the dialog.
                frmErrores fr = new frmErrores(ex);
                fr.BringToFront();
                fr.ShowDialog();
                fr.Dispose();
            }
            finally
            {
                // g is only set once pd_PrintPage has run, so it stays null if loading or printing
                // failed before any page was drawn.
                if (g != null)
                    g.Dispose();

                // Releases the tables filled by cargar_informacion. The instance is not meant for
                // reuse after construction.
                dtCantidadImpresion.Dispose();
                dtcaracteristicas.Dispose();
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
                dtConfigImpresion.Dispose();
            }
        }

        /// <summary>
        /// Draws the entire receipt onto one page. altoencabezado is the running Y position and
        /// grows by PosY (10) after nearly every line. Centred text is drawn into a RectangleF 240
        /// wide with the centring StringFormat, while left-aligned text is drawn at the point
        /// (PosX, altoencabezado). Any exception aborts the rest of the page and shows a dialog.
        /// </summary>
        private void pd_PrintPage(object sender, PrintPageEventArgs e)
        {
            try
            {
                // Defaults to "propina" when the propinaoservicio configuration row is missing.
                string etiqueta = "propina";
                if(dtconfiguracion.Rows.Count>0)
                {
                    // The value is lower-cased and trimmed first, so "Servicio " and "SERVICIOS"
                    // both select "servicio".
                    switch(dtconfiguracion.Rows[0]["valor"].ToString().ToLower().Trim())
                    {
                        case "servicio":
                        case "servicios":
                            etiqueta="servicio";
                            break;

                        default:
                            etiqueta="propina";
                            break;
                    }
                }

                // Stored in the field so the constructor's finally block can dispose it after
                // printing.
                g = e.Graphics;
                //ESTABLECIENDO LAS FUENTES
                Font fuentenormal = new Font("Arial", 7, FontStyle.Regular);
                Font fuentenormalnegrita = new Font("Arial", 7, FontStyle.Bold);
                Font fuenteGrandenormal = new Font("Arial", 8, FontStyle.Regular);
                Font fuenteGrandeAdvertenciaNegrita = new Font("Arial", 8, FontStyle.Bold);
                Font fuenteGrandenormalnegrita = new Font("Arial", 9, FontStyle.Bold);
                //ESTABLECIENDO LOS COLORES CON LOS QUE SE VA A IMPRIMIR
                Color cColor = Color.FromArgb(255, Color.Black);

                SolidBrush sb = new SolidBrush(cColor);
                // Centring applies only to the DrawString calls that pass a rectangle. Calls that
                // pass a point ignore this format and draw left-aligned from PosX.
                StringFormat format = new StringFormat();
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;

                // altoencabezado starts at the top of the page, PosY is both the line step and the
                // rectangle height, and anchotexto is the printable width, with rectangles using
                // anchotexto - 10 = 240.
                float altoencabezado = 0;
                float PosX = 5;                
                float PosY = 10;
                float anchotexto = 250;

                if (dtEmpresa.Rows.Count > 0)
                {
                    // The logo is drawn only when the stored path is non-empty and the file
                    // exists. Otherwise the header starts directly with the trade name.
                    if(dtEmpresa.Rows[0]["logo"].ToString() != "" && File.Exists(dtEmpresa.Rows[0]["logo"].ToString()))
                    {
                        Image img = Image.FromFile(dtEmpresa.Rows[0]["logo"].ToString());
                        // Calcular posición X para centrar la imagen
                        float imgX = (anchotexto - 80) / 2; // 80 = ancho de la imagen
                        float imgY = altoencabezado;
                        
                        // Dibujar la imagen del logo
                        g.DrawImage(img, imgX, imgY, 80, 50);
                        
                        // Actualizar el alto del encabezado
                        altoencabezado += 55;
                    }

                    // The nombrecomercial application setting, when non-empty, replaces the trade
                    // name stored in InformacionEmpresa.
                    string nombrecomercial = !String.IsNullOrEmpty(ConfigurationManager.AppSettings["nombrecomercial"]) ? ConfigurationManager.AppSettings["nombrecomercial"].ToString().Trim() : dtEmpresa.Rows[0]["NombreComercial"].ToString().Trim();
                    RectangleF rc1 = new RectangleF(PosX, altoencabezado, anchotexto - 10, PosY);
                    g.DrawString(nombrecomercial, fuenteGrandeAdvertenciaNegrita, sb, rc1, format);
                    altoencabezado += PosY;

                    string nit = String.Format("NIT: {0}", dtEmpresa.Rows[0]["Nit"]);
                    RectangleF rc2 = new RectangleF(PosX, altoencabezado, anchotexto - 10, PosY);
                    g.DrawString(nit, fuenteGrandenormal, sb, rc2, format);
                    altoencabezado += PosY;

                    RectangleF rc6 = new RectangleF(PosX, altoencabezado, anchotexto - 10, PosY);
                    g.DrawString(dtEmpresa.Rows[0]["RazonSocial"].ToString().Trim(), fuentenormal, sb, rc6, format);
                    altoencabezado += PosY;

                    // An empty autoretenedor value is treated as "False" before bool.Parse, so
                    // only a stored true value adds AUTORRETENEDOR after the regime description.
                    string auto = bool.Parse(dtEmpresa.Rows[0]["autoretenedor"].ToString() == "" ? "False" : dtEmpresa.Rows[0]["autoretenedor"].ToString()) ? "AUTORRETENEDOR" : "";
                    // The regime description is upper-cased and the spelling "RESPOSABLE" is
                    // replaced with "RESPONSABLE" before printing. The final Trim drops the
                    // trailing space when auto is empty.
                    string respr = dtEmpresa.Rows[0]["descriptipoempresa"].ToString().ToUpper().Replace("RESPOSABLE", "RESPONSABLE");
                    RectangleF rc14 = new RectangleF(PosX, altoencabezado, anchotexto - 10, PosY);
                    g.DrawString(String.Format("{0} {1}", respr, auto).Trim() , fuentenormal, sb, rc14, format);
                    altoencabezado += PosY;

                    RectangleF rc7 = new RectangleF(PosX, altoencabezado, anchotexto - 10, PosY);
                    g.DrawString(dtEmpresa.Rows[0]["Direccion"].ToString().Trim(), fuentenormal, sb, rc7, format);
                    altoencabezado += PosY;
                    // The phone line is skipped entirely when the stored telephone is empty, so
                    // the following lines move up by one step.
                    if (dtEmpresa.Rows[0]["Telefono"].ToString() != "")
                    {
                        RectangleF rce = new RectangleF(PosX, altoencabezado, anchotexto - 10, PosY);
                        g.DrawString(String.Format("TEL: {0}", dtEmpresa.Rows[0]["Telefono"]), fuentenormal, sb, rce, format);
                        altoencabezado += PosY;
                    }
                }

                //***** Imprimiendo cabecera
                RectangleF rc442 = new RectangleF(PosX, altoencabezado, anchotexto - 10, PosY);
                // A 48-dash separator is centred in the 240-wide rectangle. The same pattern
                // separates every section below.
                g.DrawString("".PadRight(48, '-'), fuentenormal, sb, rc442, format);
                altoencabezado += PosY;

                // Chooses the document title. A non-empty tipodocumentofact is used as is, in
                // upper case. Otherwise transmitefe false gives DOCUMENTO EQUIVALENTE, and
                // transmitefe true gives the POS or electronic-invoice title depending on fepos,
                // with empty flags read as False.
                if (dtresolucion.Rows.Count > 0)
                {
                    string texto = "";
                    if (!String.IsNullOrEmpty(dtresolucion.Rows[0]["tipodocumentofact"].ToString().Trim()))
                    {
                        texto = dtresolucion.Rows[0]["tipodocumentofact"].ToString().Trim().ToUpper();
                    }
                    else
                    {
                        if (!bool.Parse(dtresolucion.Rows[0]["transmitefe"].ToString()=="" ? "False" : dtresolucion.Rows[0]["transmitefe"].ToString()))
                            texto = "DOCUMENTO EQUIVALENTE";
                        else
                            texto = bool.Parse(dtresolucion.Rows[0]["fepos"].ToString() == "" ? "False" : dtresolucion.Rows[0]["fepos"].ToString()) ? "DOCUMENTO EQUIVALENTE POS" : "FACTURA ELECTRONICA DE VENTA";
                    }                   

                    // Dots are stripped from the printed number, so "FE.123" prints as "FE123".
                    // The resolution range built in cargar_informacion strips dots from the prefix
                    // in the same way.
                    string textodos = gnumero.Replace(".", "");

                    string tx = String.Format("{0}: {1}", texto, textodos);

                    // Calcular el ancho del texto combinado con la fuente en negrita
                    float anchoTextoCompleto = g.MeasureString(tx, fuenteGrandeAdvertenciaNegrita).Width;

                    // Comprobar si el texto cabe en el ancho especificado (anchotexto)
                    if (anchoTextoCompleto <= anchotexto - 10) // Restar 10 para considerar márgenes
                    {
                        // El texto cabe en una sola línea
                        RectangleF rect = new RectangleF(PosX, altoencabezado, anchotexto - 10, PosY);
                        g.DrawString(tx, fuenteGrandeAdvertenciaNegrita, sb, rect, format);
                        altoencabezado += PosY;
                    }
                    else
                    {
                        // El texto no cabe igual, se divide en dos líneas
                        RectangleF recttitulo = new RectangleF(PosX, altoencabezado, anchotexto - 10, PosY);
                        g.DrawString(texto, fuenteGrandeAdvertenciaNegrita, sb, recttitulo, format);
                        altoencabezado += PosY;

                        // Dibujar la segunda línea
                        RectangleF rect2 = new RectangleF(PosX, altoencabezado, anchotexto - 10, PosY);
                        g.DrawString(textodos, fuenteGrandeAdvertenciaNegrita, sb, rect2, format);
                        altoencabezado += PosY;
                    }
                }

                // Header lines are drawn only when the invoice query returned a row. Because that
                // query uses inner joins to Clientes and Vendedores, a missing client or seller
                // leaves this block out.
                if (dtEncabezado.Rows.Count > 0)
                {
                    g.DrawString(String.Format("FECHA GENERACIÓN: {0}", dtEncabezado.Rows[0]["Fecha"].ToString()), fuentenormal, sb, PosX, altoencabezado);
                    altoencabezado += PosY;

                    // Solo mostrar fecha de expedición si existe
                    if (this.fechaTransmision.HasValue)
                    {
                        g.DrawString(String.Format("FECHA EXPEDICIÓN: {0}", this.fechaTransmision.Value.ToString("dd/MM/yyyy HH:mm")), fuentenormal, sb, PosX, altoencabezado);
                        altoencabezado += PosY;
                    }
                    // The responsible person of the cash opening is preferred. When it is empty,
                    // the user description from Usuarios is printed instead.
                    string cajero = dtEncabezado.Rows[0]["Responsable"].ToString() == "" ? dtEncabezado.Rows[0]["Usuario"].ToString() : dtEncabezado.Rows[0]["Responsable"].ToString();
                    g.DrawString(String.Format("CAJA: {0} CAJERO: {1}", dtEncabezado.Rows[0]["IdCaja"], cajero), fuentenormal, sb, PosX, altoencabezado);
                    altoencabezado += PosY;

                    g.DrawString(String.Format("VENDEDOR: {0}", dtEncabezado.Rows[0]["Vendedor"].ToString().Trim()), fuentenormal, sb, PosX, altoencabezado);                                   
                    altoencabezado += PosY;

                    // Tipo_TPV "INMO" labels the customer as INQUILINO, and every other value
                    // labels it as CLIENTE.
                    string inqcli = drarolorLogin.Tipo_TPV == "INMO" ? "INQUILINO" : "CLIENTE";
                    g.DrawString(String.Format("{0}: {1}", inqcli, dtEncabezado.Rows[0]["NombreCliente"]), fuentenormal, sb, PosX, altoencabezado);                   
                    altoencabezado += PosY;
                    
                    // The check digit is appended with a hyphen only when present. For example,
                    // IdCliente 800123 and dv 4 print "800123-4".
                    string dv = String.IsNullOrEmpty(dtEncabezado.Rows[0]["dv"].ToString()) ? "" : "-" + dtEncabezado.Rows[0]["dv"].ToString();
                    g.DrawString(String.Format("CEDULA/NIT: {0}{1}", dtEncabezado.Rows[0]["IdCliente"], dv), fuentenormal, sb, PosX, altoencabezado);              
                    altoencabezado += PosY;

                    // Unlike the other flags, Anulado is parsed without an empty-string fallback,
                    // so the column must hold True or False for the header to finish drawing.
                    if (Boolean.Parse(dtEncabezado.Rows[0]["Anulado"].ToString()))
                    {
                        RectangleF rc405 = new RectangleF(PosX, altoencabezado, anchotexto - 10, PosY);
                        g.DrawString("*** DOCUMENTO ANULADO ***", fuenteGrandeAdvertenciaNegrita, sb, rc405, format);
                        altoencabezado += PosY;
                    }
                }

                RectangleF rc44 = new RectangleF(PosX, altoencabezado, anchotexto - 10, PosY);
                g.DrawString("".PadRight(48, '-'), fuentenormal, sb, rc44, format);
                altoencabezado += PosY;
                // The header labels are fixed text. The item lines below align to them only
                // through character padding in the 7-pt proportional font.
                g.DrawString("COD   DESCRIPCION    UND    CANT   VALOR   TOTAL", fuentenormalnegrita, sb, PosX, altoencabezado);
                altoencabezado += PosY;

                RectangleF rc3 = new RectangleF(PosX, altoencabezado, anchotexto - 10, PosY);
                g.DrawString("".PadRight(48, '-'), fuentenormal, sb, rc3, format);
                altoencabezado += PosY;

                //***** Pintando detalle
                int numerodecimales = drarolorLogin.Tipo_TPV == "CARN" ? 3 : (drarolorLogin.Tipo_TPV == "DOMI" || drarolorLogin.Tipo_TPV == "TEXT" || drarolorLogin.Tipo_TPV == "ALMA" || drarolorLogin.Tipo_TPV == "FPOS") ? int.Parse(drarolorLogin.NumDecimalInventario) : 0;
                decimal subtotalitems = 0;
                int cont = 1;
                // Each visible detail row produces two lines. cont numbers only the printed rows,
                // so hidden rows leave no gaps: rows A, hidden B and C print as Item 1 and Item 2.
                for (int i = 0; i < dtDetalle.Rows.Count; i++)
                {
                    // A row is skipped only when it is marked oculto and its price is zero or
                    // negative. A hidden row that has a positive price is still printed.
                    if (Boolean.Parse(dtDetalle.Rows[i]["oculto"].ToString() == "" ? "False" : dtDetalle.Rows[i]["oculto"].ToString()) && decimal.Parse(dtDetalle.Rows[i]["Valor"].ToString()) <= 0)
                    {
                    }
                    else
                    {
                        string item = String.Format("Item {0}: ", cont);
                        string Referencia = dtDetalle.Rows[i]["IdReferencia"].ToString().Trim();
                        string Descripcion = dtDetalle.Rows[i]["Descripcion"].ToString().Trim();
                        string Unidad = dtDetalle.Rows[i]["IdUnidad"].ToString().Trim();
                        // The reference is cut to 8 characters and the unit to 3, so these two
                        // fields cannot push the description off the line.
                        if (Referencia.Length > 8) Referencia = Referencia.Substring(0, 8);
                        if (Unidad.Length > 3) Unidad = Unidad.Substring(0, 3);

                        // Calcular longitud máxima para descripción
                        int itemrefLength = item.Length + Referencia.Length + 1;
                        int maxDescripcion = 42 - itemrefLength;
                        if (Descripcion.Length > maxDescripcion) Descripcion = Descripcion.Substring(0, maxDescripcion);

                        string itemref = String.Format("{0}{1} {2}", item, Referencia, Descripcion);
                        // The unit is appended after the 42-character limit, so the line can reach
                        // 46 characters, and it adds nothing when the unit is empty.
                        if (!String.IsNullOrEmpty(Unidad)) itemref += String.Format(" {0}", Unidad);

                        g.DrawString(itemref, fuentenormal, sb, PosX, altoencabezado);
                        altoencabezado += PosY;

                        decimal Valor = decimal.Parse(dtDetalle.Rows[i]["Valor"].ToString());
                        decimal Subtotal = decimal.Parse(dtDetalle.Rows[i]["Subtotal"].ToString());
                        decimal Cantidad = decimal.Parse(dtDetalle.Rows[i]["Cantidad"].ToString());
                        // "F" plus the decimal count fixes the decimals shown. For example, 2.5
                        // with 3 decimals prints 2.500, and with 0 decimals prints 3, because the
                        // format rounds.
                        string cantidadformateada = Cantidad.ToString("F" + numerodecimales);
                        // "c0" formats with the current culture's currency format and no decimals,
                        // and the code prepends its own "$" to the result.
                        string Valorformateado = "$" + Valor.ToString("c0");
                        string Subtotalformateado = "$" + Subtotal.ToString("c0");
                       
                        // The three widths total 45 characters. Each value is right-aligned by
                        // PadLeft inside its width, and longer values push the columns to the
                        // right.
                        int cantidadCharsCantidad = 12; // Ajusta para cantidad y X
                        int cantidadCharsValor = 18; // Ajusta para valor 
                        int cantidadCharsSubtotal = 15; // Ajusta para subtotal

                        // Format each column with padding and right alignment
                        string cantidad_1 = cantidadformateada.PadLeft(cantidadCharsCantidad);
                        string valor_a = Valorformateado.PadLeft(cantidadCharsValor);
                        string subtotal_a = Subtotalformateado.PadLeft(cantidadCharsSubtotal);

                        // Combine formatted columns
                        string linea1 = (cantidad_1 + valor_a + subtotal_a);

                        // Imprimir la línea
                        g.DrawString(linea1, fuentenormal, sb, PosX, altoencabezado);
                        altoencabezado += PosY;

                        // The subtotal adds each printed row's subtotal rounded to whole units
                        // with Math.Round's default to-even rule: 1234.5 becomes 1234 and 1235.5
                        // becomes 1236. Skipped hidden rows are not added.
                        subtotalitems += Math.Round(Subtotal, 0);
                        cont++;
                    }
                }
       
                RectangleF rc4 = new RectangleF(PosX, altoencabezado, anchotexto - 10, PosY);
                g.DrawString("".PadRight(48, '-'), fuentenormal, sb, rc4, format);
                altoencabezado += PosY;
               
                // The invoice discount comes from the sum of line discounts in dtsubtotales,
                // rounded to whole units. It stays 0 when that query returned no row.
                decimal valordescuentofactura = 0;
                if (dtsubtotales.Rows.Count > 0)
                {
                    valordescuentofactura = Math.Round(decimal.Parse(dtsubtotales.Rows[0]["valordescuento"].ToString()), 0);                   
                }

                //Imprimiendo el subtotal
                g.DrawString(String.Format("SUBTOTAL: ${0:c0}", subtotalitems), fuentenormal, sb, PosX, altoencabezado);
                altoencabezado += PosY;

                if (valordescuentofactura > 0)
                {                    
                    g.DrawString(String.Format("DESCUENTO: ${0:c0}", valordescuentofactura), fuentenormal, sb, PosX, altoencabezado);
                    altoencabezado += PosY;
                }

                //Imprimiendo la propina o servicio
                if (dttextopropina.Rows.Count > 0 && drarolorLogin.Tipo_TPV != "FPOS" && drarolorLogin.Tipo_TPV != "ALMA" && drarolorLogin.Tipo_TPV != "INMO")
                {
                    if (dttotales.Rows.Count > 0)
                    {
                        decimal valorpropina = decimal.Parse(dttotales.Rows[0]["valorpropina"].ToString());
                        if (valorpropina > 0)
                        {
                            g.DrawString(String.Format("{0}: ${1:c0}", etiqueta.ToUpper(), valorpropina), fuentenormal, sb, PosX, altoencabezado);
                            altoencabezado += PosY;
                        }
                    }
                }

                // The total is read from the stored invoice header, not derived from the subtotal,
                // discount and tip printed above.
                if (dttotales.Rows.Count > 0)
                {
                    g.DrawString(String.Format("TOTAL: ${0:c0}", decimal.Parse(dttotales.Rows[0]["total"].ToString())), fuenteGrandenormalnegrita, sb, PosX, altoencabezado);
                    altoencabezado += PosY;
                }
               
                RectangleF rc44A = new RectangleF(PosX, altoencabezado, anchotexto - 10, PosY);
                g.DrawString("".PadRight(48, '-'), fuentenormal, sb, rc44A, format);
                altoencabezado += PosY;

                // Imprimiendo formas de pago
                for (int p = 0; p < dtformaspago.Rows.Count; p++)
                {
                    string mediopago = dtformaspago.Rows[p]["Descripcion"].ToString();
                    if (mediopago.Length > 25) mediopago = mediopago.Substring(0, 25);
                    string valorabono = "$" + decimal.Parse(dtformaspago.Rows[p]["Valor"].ToString()).ToString("c0");
                    g.DrawString(string.Format("{0} {1}",mediopago.PadRight(25), valorabono), fuentenormal, sb, PosX, altoencabezado);
                    altoencabezado += PosY;
                }

                //Imprimiendo devoluciones
                for (int p = 0; p < dtcambio.Rows.Count; p++)
                {
                    string mediocambio = dtcambio.Rows[p]["Cambio"].ToString().PadRight(25);                   
                    string valorcambio = "$" + decimal.Parse(dtcambio.Rows[p]["Devuelta"].ToString()).ToString("c0");
                    g.DrawString(string.Format("{0} {1}", mediocambio, valorcambio), fuentenormal, sb, PosX, altoencabezado);
                    altoencabezado += PosY;
                }

                RectangleF rc45A = new RectangleF(PosX, altoencabezado, anchotexto - 10, PosY);
                g.DrawString("".PadRight(48, '-'), fuentenormal, sb, rc45A, format);
                altoencabezado += PosY;

                #region Detalle impuestos
                // The tax summary needs both a qualifying company regime and at least one tax row.
                // A missing company row disables the summary.
                bool generar = false;
                
                if (dtEmpresa.Rows.Count > 0)
                {
                    string tipoempresa = dtEmpresa.Rows[0]["tipoempresa"].ToString();
                    string descriptipoempresa = dtEmpresa.Rows[0]["descriptipoempresa"]?.ToString() ?? "";
                    
                    // RC es Régimen Común, RESPIMP es responsable de impuestos, RESPIVAIMP responsable de IVA e impuestos
                    string[] regimenesCGeneran = new[] { "RC", "GC", "RESPIMP", "RESPIVAIMP", "AR", "ADTI" };
                    
                    // Example: tipoempresa "RC" qualifies directly. "NORESP" qualifies only when
                    // its description is anything other than "No responsable" in any letter case,
                    // so "NO RESPONSABLE" does not qualify.
                    if (regimenesCGeneran.Contains(tipoempresa) || 
                        (tipoempresa == "NORESP" && 
                        !descriptipoempresa.Equals("No responsable", StringComparison.OrdinalIgnoreCase)))
                    {
                        generar = true;
                    }
                }

                if (generar && dtimpuestos.Rows.Count > 0)
                {
                    g.DrawString("RESUMEN DE IMPUESTOS", fuentenormalnegrita, sb, PosX, altoencabezado);
                    altoencabezado += PosY;
                    g.DrawString("% IMPUEST      BASE      VLR IMPTO", fuentenormal, sb, PosX, altoencabezado);
                    altoencabezado += PosY;

                    for (int i = 0; i < dtimpuestos.Rows.Count; i++)
                    {
                        decimal porcentaje = decimal.Parse(dtimpuestos.Rows[i]["porcentaje"].ToString());
                        decimal Base = decimal.Parse(dtimpuestos.Rows[i]["base"].ToString());
                        decimal Valorimpuesto = decimal.Parse(dtimpuestos.Rows[i]["valorimpuesto"].ToString());
                        // The percentage is shown with no decimals, for example 19%. The base and
                        // tax use the culture's whole-unit currency format, separated by fixed
                        // runs of spaces.
                        string Detalleimpuesto = String.Format("{0:0}%                   {1:c0}        {2:c0}", porcentaje, Base, Valorimpuesto);
                        g.DrawString(Detalleimpuesto, fuentenormal, sb, PosX, altoencabezado);
                        altoencabezado += PosY;
                    }

                    RectangleF rec44A = new RectangleF(PosX, altoencabezado, anchotexto - 10, PosY);
                    g.DrawString("".PadRight(48, '-'), fuentenormal, sb, rec44A, format);
                    altoencabezado += PosY;
                }
                #endregion
               
                //Impresión de resolución
                if (dtresolucion.Rows.Count > 0 && !String.IsNullOrEmpty(dtresolucion.Rows[0]["resolucion"].ToString()))
                {
                    g.DrawString("AUTORIZACIÓN FACTURACIÓN ELECTRÓNICA", fuentenormal, sb, PosX, altoencabezado);
                    altoencabezado += PosY;
                    g.DrawString(String.Format("FORMULARIO  #: {0}", dtresolucion.Rows[0]["resolucion"]), fuentenormal, sb, PosX, altoencabezado);
                    altoencabezado += PosY;
                    g.DrawString(dtresolucion.Rows[0]["DesdeHasta"].ToString(), fuentenormal, sb, PosX, altoencabezado);
                    altoencabezado += PosY;

                    // The query prefixes labels to the dates with string concatenation, so a null
                    // date makes the whole column null, which reads as empty here and skips the
                    // line.
                    if (!String.IsNullOrEmpty(dtresolucion.Rows[0]["fecha"].ToString()))
                    {
                        g.DrawString(dtresolucion.Rows[0]["fecha"].ToString(), fuentenormal, sb, PosX, altoencabezado);
                        altoencabezado += PosY;
                    }
                    if (!String.IsNullOrEmpty(dtresolucion.Rows[0]["fechafin"].ToString()))
                    {
                        g.DrawString(dtresolucion.Rows[0]["fechafin"].ToString(), fuentenormal, sb, PosX, altoencabezado);
                        altoencabezado += PosY;
                    }
                }

                // The serial comes from the cash register linked to the invoice and is upper-cased
                // before printing.
                if (dtresolucion.Rows.Count > 0 && !String.IsNullOrEmpty(dtresolucion.Rows[0]["serial"].ToString()))
                {
                    RectangleF rc0 = new RectangleF(PosX, altoencabezado, anchotexto - 10, PosY);
                    g.DrawString(String.Format("SERIAL: {0}", dtresolucion.Rows[0]["serial"].ToString().ToUpper()), fuentenormal, sb, rc0, format);
                    altoencabezado += PosY;
                }

                RectangleF rcno = new RectangleF(PosX, altoencabezado, anchotexto - 10, PosY);
                g.DrawString("".PadRight(48, '-'), fuentenormal, sb, rcno, format);
                altoencabezado += PosY;

                RectangleF rchec = new RectangleF(PosX, altoencabezado, anchotexto - 10, PosY);
                g.DrawString("CUENTA CERRADA", fuenteGrandeAdvertenciaNegrita, sb, rchec, format);
                altoencabezado += PosY;

                RectangleF rc44AA = new RectangleF(PosX, altoencabezado, anchotexto - 10, PosY);
                g.DrawString("".PadRight(48, '-'), fuentenormal, sb, rc44AA, format);
                altoencabezado += PosY;

                //Imprimiendo CUFE
                if (dtEncabezado.Rows.Count > 0 && !String.IsNullOrEmpty(dtEncabezado.Rows[0]["cufe"].ToString()))
                {
                    // La factura está transmitida si transmitefe=true o fepos=true
                    bool transmitida = false;
                    if (dtresolucion.Rows.Count > 0)
                    {
                        bool transmitefe = bool.Parse(dtresolucion.Rows[0]["transmitefe"].ToString() == "" ? "False" : dtresolucion.Rows[0]["transmitefe"].ToString());
                        bool fepos = bool.Parse(dtresolucion.Rows[0]["fepos"].ToString() == "" ? "False" : dtresolucion.Rows[0]["fepos"].ToString());
                        transmitida = transmitefe || fepos;
                    }

                    // Solo mostramos CUFE si está transmitida
                    if (transmitida)
                    {
                        // CUFE completo pero en dos líneas máximo
                        string cufe = dtEncabezado.Rows[0]["cufe"].ToString();
                        // The value is split at 40 characters, and everything after that goes on
                        // the second line without further wrapping. For example, a 60-character
                        // value prints 40 and then 20 characters.
                        int charsPerLine = 40;

                        // Mostrar CUFE en dos líneas: primera línea completa y segunda línea con el resto
                        string linea1 = cufe.Substring(0, Math.Min(charsPerLine, cufe.Length));
                        g.DrawString("CUFE: " + linea1, fuentenormal, sb, PosX, altoencabezado);
                        altoencabezado += PosY;

                        // Si hay más caracteres, mostrar segunda línea
                        if (cufe.Length > charsPerLine)
                        {
                            string linea2 = cufe.Substring(charsPerLine);
                            g.DrawString(linea2, fuentenormal, sb, PosX, altoencabezado);
                            altoencabezado += PosY;
                        }
                    }
                }

                // The QR block runs only when the RutaPDFs key exists. It has its own try, so a QR
                // failure shows a dialog but the rest of the receipt is still drawn.
                if (ConfigurationManager.AppSettings["RutaPDFs"] != null)
                {
                    try
                    {
                        string rutaPDFs = ConfigurationManager.AppSettings["RutaPDFs"].ToString();
                        // The file name is the invoice number, a hyphen and the company's nitfe,
                        // with a .gif extension. For example, number 123 and nitfe 800 give
                        // 123-800.gif inside RutaPDFs. An empty company table throws here and
                        // lands in the inner catch.
                        string archivoQR = string.Format("{0}-{1}.gif", gnumero, dtEmpresa.Rows[0]["nitfe"].ToString().Trim());
                        string rutaCompletaQR = Path.Combine(rutaPDFs, archivoQR);

                        if (File.Exists(rutaCompletaQR))
                        {
                            using (Image qrImage = Image.FromFile(rutaCompletaQR))
                            {
                                // (250 - 120) / 2 = 65 centres the 120-square QR image. The 125
                                // added afterwards is its height plus a 5-unit gap.
                                float qrX = (anchotexto - 120) / 2; // Centrar la imagen QR
                                g.DrawImage(qrImage, qrX, altoencabezado, 120, 120);
                                altoencabezado += 125; // Espacio después del QR
                            }
                        }
                        else
                        {
                            // Si no existe el archivo, intentamos generarlo
                            var billingManager = new DIANCore.BillingManager(null);
                            var result = Task.Run(() => billingManager.ProcesarFactura(gnumero)).Result;
                            
                            // The returned QR image is drawn only when the result reports success
                            // and the returned file exists. Otherwise the receipt continues with
                            // no QR and no message.
                            if (result.Success && File.Exists(result.QRPath))
                            {
                                using (Image qrImage = Image.FromFile(result.QRPath))
                                {
                                    float qrX = (anchotexto - 120) / 2;
                                    g.DrawImage(qrImage, qrX, altoencabezado, 120, 120);
                                    altoencabezado += 125;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        using (frmErrores fe = new frmErrores(ex))
                        {
                            fe.ShowDialog();
                        }
                    }
                }
               
                // Fixed provider lines, centred and always printed regardless of the data.
                RectangleF rc4paz = new RectangleF(PosX, altoencabezado, anchotexto - 10, PosY);
                g.DrawString("Documento Electrónico generado por", fuentenormal, sb, rc4paz, format);
                altoencabezado += PosY;
                RectangleF rc4paz2 = new RectangleF(PosX, altoencabezado, anchotexto - 10, PosY);
                g.DrawString("Proveedor Tecnológico PROVEEDOR EJEMPLO S.A.S", fuentenormal, sb, rc4paz2, format);
                altoencabezado += PosY;
                RectangleF rc4paz3 = new RectangleF(PosX, altoencabezado, anchotexto - 10, PosY);
                g.DrawString("NIT: 900000000-0", fuentenormal, sb, rc4paz3, format);
                altoencabezado += PosY;
                RectangleF rc45AA = new RectangleF(PosX, altoencabezado, anchotexto - 10, PosY);
                g.DrawString("".PadRight(48, '-'), fuentenormal, sb, rc45AA, format);
                altoencabezado += PosY;

                // Same condition as the constructor's 80-unit allowance, so this block and the
                // extra page length appear together.
                if (dttextopropina.Rows.Count > 0 && dttextopropina.Rows[0]["Valor"].ToString().Trim() == "1")
                {
                    RectangleF rc4adv = new RectangleF(PosX, altoencabezado, anchotexto - 10, PosY);
                    g.DrawString("Advertencia Propina:", fuentenormalnegrita, sb, rc4adv, format);
                    altoencabezado += PosY;
                    g.DrawString("Se informa que este establecimiento sugiere", fuentenormal, sb, PosX, altoencabezado);
                    altoencabezado += PosY;
                    g.DrawString("propina del 10% que puede ser aceptada,", fuentenormal, sb, PosX, altoencabezado);
                    altoencabezado += PosY;
                    g.DrawString("rechazada o modificada por usted, de acuerdo", fuentenormal, sb, PosX, altoencabezado);
                    altoencabezado += PosY;
                    g.DrawString("con su valoración del servicio prestado.", fuentenormal, sb, PosX, altoencabezado);
                    altoencabezado += PosY;
                    g.DrawString("Al momento de solicitar la cuenta, indique", fuentenormal, sb, PosX, altoencabezado);
                    altoencabezado += PosY;
                    g.DrawString("si quiere que dicho valor sea incluido.", fuentenormal, sb, PosX, altoencabezado);
                    altoencabezado += PosY;
                    g.DrawString("Consultas SIC: 018000-910165", fuentenormal, sb, PosX, altoencabezado);
                    altoencabezado += PosY;

                    RectangleF rc444 = new RectangleF(PosX, altoencabezado, anchotexto - 10, PosY);
                    g.DrawString("".PadRight(48, '-'), fuentenormal, sb, rc444, format);
                    altoencabezado += PosY;
                }

                //== IMPRIMIENDO TEXTO ADICIONAL--------------
                if (dttextofactura.Rows.Count > 0)
                {
                    RectangleF rc424 = new RectangleF(PosX, altoencabezado, anchotexto - 10, PosY);
                    g.DrawString("INFORMACIÓN ADICIONAL", fuentenormalnegrita, sb, rc424, format);
                    altoencabezado += PosY;

                    RectangleF rc42 = new RectangleF(PosX, altoencabezado, anchotexto - 10, PosY);
                    g.DrawString("".PadRight(35, '-'), fuentenormal, sb, rc42, format);
                    altoencabezado += PosY;
                    for (int i = 0; i < dttextofactura.Rows.Count; i++)
                    {
                        string rx = dttextofactura.Rows[i]["texto"].ToString().Trim();
                        if (!String.IsNullOrEmpty(rx))
                        {
                            // Texts up to 38 characters print centred on one line with a 2-unit
                            // extra gap. Longer texts are word-wrapped below.
                            if (rx.Length <= 38)
                            {
                                RectangleF rct = new RectangleF(PosX, altoencabezado, anchotexto - 10, PosY);
                                g.DrawString(rx, fuentenormal, sb, rct, format);
                                altoencabezado += PosY + 2;
                            }
                            else
                            {
                                // Dividir texto largo en múltiples líneas
                                string[] palabras = rx.Split(new char[] { ' ' });
                                string lineaActual = "";
                                int maxLongitud = 38; // Máximo de caracteres por línea

                                foreach (string palabra in palabras)
                                {
                                    string lineaTentativa = string.IsNullOrEmpty(lineaActual) ? palabra : lineaActual + " " + palabra;
                                    
                                    if (lineaTentativa.Length <= maxLongitud)
                                    {
                                        lineaActual = lineaTentativa;
                                    }
                                    else
                                    {
                                        // Imprimir línea actual y comenzar nueva
                                        if (!string.IsNullOrEmpty(lineaActual))
                                        {
                                            RectangleF rctLinea = new RectangleF(PosX, altoencabezado, anchotexto - 10, PosY);
                                            g.DrawString(lineaActual, fuentenormal, sb, rctLinea, format);
                                            altoencabezado += PosY + 1;
                                        }
                                        // A single word longer than 38 characters becomes a line
                                        // of its own without being cut.
                                        lineaActual = palabra;
                                    }
                                }
                                
                                // Imprimir última línea si existe
                                if (!string.IsNullOrEmpty(lineaActual))
                                {
                                    RectangleF rctLinea = new RectangleF(PosX, altoencabezado, anchotexto - 10, PosY);
                                    g.DrawString(lineaActual, fuentenormal, sb, rctLinea, format);
                                    altoencabezado += PosY + 1;
                                }
                                
                                // Wrapped texts get an extra 2 units after their last line, on top
                                // of the 1-unit extra per wrapped line.
                                altoencabezado += 2; // Espacio adicional después del comentario largo
                            }
                        }
                    }
                    RectangleF rcc = new RectangleF(PosX, altoencabezado, anchotexto - 10, PosY);
                    g.DrawString("".PadRight(48, '-'), fuentenormal, sb, rcc, format);
                    altoencabezado += PosY;
                }

                // Imprimimos el comentario de la factura si tiene información
                if (dtEncabezado.Rows.Count > 0 && !string.IsNullOrWhiteSpace(dtEncabezado.Rows[0]["Observaciones"].ToString()))
                {
                    // Get the comment
                    string comentario = dtEncabezado.Rows[0]["Observaciones"].ToString();
                    
                    // Break comment into lines if it's too long
                    if (comentario.Length > 45)
                    {
                        string[] palabras = comentario.Split(new char[] { ' ' });
                        string lineaActual = "";

                        foreach (string palabra in palabras)
                        {
                            if ((lineaActual + " " + palabra).Length <= 45)
                            {
                                lineaActual = string.IsNullOrEmpty(lineaActual) ? palabra : lineaActual + " " + palabra;
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(lineaActual))
                                {
                                    g.DrawString(lineaActual, fuentenormal, sb, PosX, altoencabezado);
                                    altoencabezado += PosY;
                                }
                                lineaActual = palabra;
                            }
                        }
                        
                        // Imprimir la última línea
                        if (!string.IsNullOrEmpty(lineaActual))
                        {
                            g.DrawString(lineaActual, fuentenormal, sb, PosX, altoencabezado);
                            altoencabezado += PosY;
                        }
                    }
                    else
                    {
                        // Si el comentario es corto, imprimirlo en una sola línea
                        g.DrawString(comentario, fuentenormal, sb, PosX, altoencabezado);
                        altoencabezado += PosY;
                    }
                    
                    RectangleF rcComentario = new RectangleF(PosX, altoencabezado, anchotexto - 10, PosY);
                    g.DrawString("".PadRight(48, '-'), fuentenormal, sb, rcComentario, format);
                    altoencabezado += PosY;
                }

                // Fixed software and distributor lines, always printed.
                RectangleF rc4ps = new RectangleF(PosX, altoencabezado, anchotexto - 10, PosY);
                g.DrawString("Software de facturación SISTEMAS POS", fuentenormal, sb, rc4ps, format);
                altoencabezado += PosY;
                RectangleF rc4ps2 = new RectangleF(PosX, altoencabezado, anchotexto - 10, PosY);
                g.DrawString("Distribuido por SISTEMAS SELRAZO S.A.S", fuentenormal, sb, rc4ps2, format);
                altoencabezado += PosY;
                RectangleF rc4ps3 = new RectangleF(PosX, altoencabezado, anchotexto - 10, PosY);
                g.DrawString("NIT: 900.000.000-0", fuentenormal, sb, rc4ps3, format);
                altoencabezado += PosY;
                RectangleF rc44PS = new RectangleF(PosX, altoencabezado, anchotexto - 10, PosY);
                g.DrawString("".PadRight(48, '-'), fuentenormal, sb, rc44PS, format);
                altoencabezado += PosY;

                //***** Imprimiendo nro de contacto
                if(dttele_partner.Rows.Count>0 && !String.IsNullOrEmpty(dttele_partner.Rows[0]["Valor"].ToString()))
                {
                    RectangleF rc4telpartner = new RectangleF(PosX, altoencabezado, anchotexto - 10, PosY);
                    g.DrawString(dttele_partner.Rows[0]["Valor"].ToString(), fuentenormal, sb, rc4telpartner, format);
                    altoencabezado += PosY;
                }

                RectangleF rc424p = new RectangleF(PosX, altoencabezado, anchotexto - 10, PosY);
                g.DrawString("*** GRACIAS POR SU COMPRA ***", fuenteGrandeAdvertenciaNegrita, sb, rc424p, format);
                // Advances two lines after the closing message. Nothing else is drawn after it on
                // this page.
                altoencabezado += PosY*2;
            }
            catch (Exception ex)
            {
                // A drawing failure leaves the page with whatever was drawn before the exception,
                // and the print job still completes.
                frmErrores fr = new frmErrores(ex);
                fr.BringToFront();
                fr.ShowDialog();
                fr.Dispose();
            }
        }

        private void cargar_informacion()
        {
            SqlConnection conexion = new SqlConnection();
            SqlDataAdapter adaptador = new SqlDataAdapter();

            try
            {
                // Reads the globalConexion connection string. A missing entry throws here and is
                // reported by the catch below.
                conexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                conexion.Open();

                adaptador.SelectCommand = new SqlCommand();
                adaptador.SelectCommand.Connection = conexion;

                // Company data, including the regime description looked up from tipoempresa and
                // nitfe for the QR file name. pd_PrintPage reads only the first row.
                adaptador.SelectCommand.CommandText = String.Format("SELECT te.Nit, te.RazonSocial, te.NombreComercial, te.Direccion, te.Telefono, te.Celular, te.Logo, te.email, te.TipoEmpresa, " +
                                                                    "(select TOP 1 descripcion from tipoempresa where codigo=te.TipoEmpresa) as descriptipoempresa, te.autoretenedor, te.nitfe " +
                                                                    "FROM InformacionEmpresa te");
                adaptador.Fill(dtEmpresa);
                adaptador.SelectCommand.Parameters.Clear();

                // Invoice header with seller, user, register, date, client and CUFE. The inner
                // joins on client and seller mean the header is empty if either is missing, and
                // all matches are compared upper-cased.
                adaptador.SelectCommand.CommandText = String.Format("select UPPER(v.Nombres) as Vendedor, f.IdUsuario, f.placa, " +
                                                                    "(select TOP 1 modelo from Vehiculos where UPPER(placa)=UPPER(f.placa)) as Mesa, " +
                                                                    "UPPER(u.Descripcion) as Usuario, f.IdCaja, f.Fecha, " +
                                                                    "C.IdCliente, c.dv, c.Nombres as NombreCliente, c.Direccion, c.Telefono, f.Anulado, f.vale, " +
                                                                    "(select TOP 1 s.descripcion from Sucursales s where s.Codigo=f.idsede and UPPER(s.idcliente)=UPPER(f.Nit)) as NombreSede, " +
                                                                    "(select TOP 1 s.telefono from Sucursales s where s.Codigo=f.idsede and UPPER(s.idcliente)=UPPER(f.Nit)) as TelefonoSede, " +
                                                                    "(select TOP 1 s.direccion from Sucursales s where s.Codigo=f.idsede and UPPER(s.idcliente)=UPPER(f.Nit)) as DireccionSede, " +
                                                                    "f.Observaciones, " +
                                                                    "(select TOP 1 responsable from CajasAperturas ca where ca.numero=f.numerocajaapertura) as Responsable, " +
                                                                    "f.CUFE " +
                                                                    "from Facturas1 f " +
                                                                    "INNER JOIN Clientes c on UPPER(f.Nit)=UPPER(c.IdCliente) " +
                                                                    "left JOIN Usuarios u on UPPER(u.IdUsuario)=UPPER(f.IdUsuario) " +
                                                                    "INNER JOIN Vendedores v ON UPPER(f.Vendedor)=UPPER(v.IdVendedor) " +
                                                                    "where f.Numero=@numero");
                adaptador.SelectCommand.Parameters.AddWithValue("numero", gnumero);
                adaptador.Fill(dtEncabezado);
                adaptador.SelectCommand.Parameters.Clear();

                //*****cantidad de impresiones 
                adaptador.SelectCommand.CommandText = String.Format("select ISNULL(count(numero),0) as cantidadimpresion from facturasreimpresion where numero=@numero");
                adaptador.SelectCommand.Parameters.AddWithValue("numero", gnumero);
                adaptador.Fill(dtCantidadImpresion);
                adaptador.SelectCommand.Parameters.Clear();
               
                //*****detalle de la factura
                adaptador.SelectCommand.CommandText = String.Format("select valor from Configuracion where Definicion='agrupaimpresionentirilla'");
                adaptador.Fill(dtagrupaimpresionentirilla);
                adaptador.SelectCommand.Parameters.Clear();

                if (dtagrupaimpresionentirilla.Rows.Count > 0)
                {                    
                    if (dtagrupaimpresionentirilla.Rows[0]["valor"].ToString() == "1")
                    {
                        // Grouped mode merges lines that share reference, description, unit, price
                        // and oculto, adds up their quantities and orders them by the first line's
                        // ID. Example: the same product at 5000 with quantities 1 and 2 becomes
                        // one row of 3 with subtotal 15000.
                        adaptador.SelectCommand.CommandText = String.Format("Select de.IdReferencia, de.Descripcion, " +
                                                                                "sum(de.Cantidad) as Cantidad, " +
                                                                                "de.Valor as Valor, " +
                                                                                "sum(de.Cantidad) * de.Valor as SubTotal, " +
                                                                                "r.IdUnidad, " +
                                                                                "de.oculto, " +
                                                                                "MIN(de.ID) as OrderID " + // Agregamos esto para poder ordenar
                                                                                "from Facturas2 de " +
                                                                                "inner join Referencias r on UPPER(de.IdReferencia)=UPPER(r.IdReferencia) " +
                                                                                "where de.Numero=@numero " +
                                                                                "group by de.IdReferencia, de.Descripcion, r.IdUnidad, " +
                                                                                "de.Valor, de.oculto " +
                                                                                "order by OrderID");
                        adaptador.SelectCommand.Parameters.AddWithValue("numero", gnumero);
                        adaptador.Fill(dtDetalle);
                        adaptador.SelectCommand.Parameters.Clear();
                    }
                    else
                    {
                        // Ungrouped mode returns one row per stored line in ID order, with the
                        // subtotal computed as quantity times price.
                        adaptador.SelectCommand.CommandText = String.Format("Select de.IdReferencia, de.Descripcion, de.Cantidad, de.Valor, " +
                                                                            "(de.Cantidad * de.Valor) as SubTotal, r.IdUnidad, de.oculto	" +
                                                                            "from Facturas2 de " +
                                                                            "inner join Referencias r on UPPER(de.IdReferencia)=UPPER(r.IdReferencia) " +
                                                                            "where de.Numero=@numero " +
                                                                            "order by de.ID");
                        adaptador.SelectCommand.Parameters.AddWithValue("numero", gnumero);
                        adaptador.Fill(dtDetalle);
                        adaptador.SelectCommand.Parameters.Clear();
                    } 
                }
                else
                {
                    // When the agrupaimpresionentirilla setting is absent, lines load exactly as
                    // in ungrouped mode.
                    adaptador.SelectCommand.CommandText = String.Format("select de.IdReferencia, de.Descripcion, de.Cantidad, de.Valor, " +
                                                                                    "(de.Cantidad * de.Valor) as SubTotal, r.IdUnidad, de.oculto	" +
                                                                                    "from Facturas2 de " +
                                                                                    "inner join Referencias r on UPPER(de.IdReferencia)=UPPER(r.IdReferencia) " +
                                                                                    "where de.Numero=@numero " +
                                                                                    "order by de.ID");
                    adaptador.SelectCommand.Parameters.AddWithValue("numero", gnumero);
                    adaptador.Fill(dtDetalle);
                    adaptador.SelectCommand.Parameters.Clear();
                }

                // This plain row count is later doubled by the constructor, which sizes the page
                // at two lines per item.
                if (dtDetalle.Rows.Count > 0)
                    cantidadregistros = dtDetalle.Rows.Count;

                //*******Para imprimir totales de la factura, sin descuento ni propinas                
                adaptador.SelectCommand.CommandText = String.Format("select ISNULL(f.valorpropina,0) as valorpropina, f.subtotal, f.valordescuento, " +
                                                                    "f.total, f.valoriva, f.valorimpoconsumo, " +
                                                                    "ISNULL(f.valoriva,0) + ISNULL(f.valorimpoconsumo,0) as impuesto, " +
                                                                    "ISNULL(f.totalipc,0) as totalipc, ISNULL(f.total_icui,0) as total_icui, " +
                                                                    "ISNULL(f.total_ibua,0) as total_ibua" +
                                                                    " from Facturas1 f	" +
                                                                    "where f.Numero=@numero");
                adaptador.SelectCommand.Parameters.AddWithValue("numero", gnumero);
                adaptador.Fill(dttotales);
                adaptador.SelectCommand.Parameters.Clear();

                //*******Imprimiendo las formas de pago
                adaptador.SelectCommand.CommandText = String.Format("select mp.Descripcion, fp.Valor " +
                                                                    "from FormasPago fp inner join MediosPago mp on mp.Codigo=fp.MedioPago " +
                                                                    "where fp.Numero=@numero and (valor)>0");
                adaptador.SelectCommand.Parameters.AddWithValue("numero", gnumero);
                adaptador.Fill(dtformaspago);
                adaptador.SelectCommand.Parameters.Clear();

                //******Imprimiendo la devolución
                adaptador.SelectCommand.CommandText = String.Format("select 'CAMBIO' as Cambio, fp.Devuelta " +
                                                                    "from FormasPago fp inner join MediosPago mp on mp.Codigo=fp.MedioPago " +
                                                                    "where fp.Numero=@numero and (Devuelta)>0");
                adaptador.SelectCommand.Parameters.AddWithValue("numero", gnumero);
                adaptador.Fill(dtcambio);
                adaptador.SelectCommand.Parameters.Clear();

                //****Cantidad de productos
                adaptador.SelectCommand.CommandText = String.Format("select sum(cantidad) items from Facturas2 where numero=@numero and Valor > 0 ");
                adaptador.SelectCommand.Parameters.AddWithValue("numero", gnumero);
                adaptador.Fill(dtcantidadproductos);
                adaptador.SelectCommand.Parameters.Clear();

                //****Resolucion de facturación
                adaptador.SelectCommand.CommandText = String.Format("select ISNULL(en.resolucion,c.resolucion) as resolucion, " +
                                                                    "ISNULL(c.tiporesolucion,'HAB') + ' DESDE ' + REPLACE(ISNULL(en.prefijo,C.Prefijo), '.', '') + " +
                                                                    "ISNULL(en.desde,C.Desde) + ' HASTA ' + REPLACE(ISNULL(en.prefijo,C.Prefijo), '.', '') + " +
                                                                    "ISNULL(en.hasta,C.Hasta) as DesdeHasta," +
                                                                    "'FECHA DE FORMALIZACION: ' + CONVERT(varchar, ISNULL(en.fecharesolucion,c.FechaResolucion), 23) as fecha, " +
                                                                    "'FECHA FIN: ' + CONVERT(varchar, ISNULL(en.fechafinresolucion,c.fechafinresolucion), 23) as fechafin, " +
                                                                    "c.cajaunica, c.tipodocumentofact, c.Consecutivo, c.ObservacionesResolucion, " +
                                                                    "(select TOP 1 serial from Cajas c where UPPER(c.idcaja)=UPPER(en.idcaja)) as serial," +
                                                                    "C.transmitefe, C.fepos  " +
                                                                    "from Consecutivos C " +
                                                                    "inner join Facturas1 en on C.IdConsecutivo=en.IdConsecutivo " +
                                                                    "where en.Numero=@numero");
                adaptador.SelectCommand.Parameters.AddWithValue("numero", gnumero);
                adaptador.Fill(dtresolucion);
                adaptador.SelectCommand.Parameters.Clear();

                //****Impuestos 
                adaptador.SelectCommand.CommandText = String.Format("select de.iva+de.impoconsumo as porcentaje, " +
                                                                    "case when (UPPER(ISNULL(r.clasificacionimpuesto,'N'))='NINGUNO' OR UPPER(ISNULL(r.clasificacionimpuesto,'N'))='N') " +
                                                                        "THEN 'GRAVADO' " +
                                                                        "WHEN r.clasificacionimpuesto='impuestobolsa' " +
                                                                        "THEN 'IMPUESTO A LA BOLSA' " +
                                                                        "ELSE UPPER(r.clasificacionimpuesto) " +
                                                                    "END clasificacion," +
                                                                    "ROUND(sum(((DE.Valor/(1+((de.iva+de.impoconsumo)/100)))-((DE.Valor/(1+((de.iva+de.impoconsumo)/100)))*(DE.descuento/100)))*DE.cantidad),0) as base," +
                                                                    "ROUND(SUM((((DE.Valor/(1+((de.iva+de.impoconsumo)/100)))-((DE.Valor/(1+((de.iva+de.impoconsumo)/100)))*(DE.descuento/100)))*DE.cantidad)*((de.IVA+de.impoconsumo)/100)),0) as valorimpuesto " +
                                                                    "from Facturas2 de " +
                                                                    "inner join Referencias r on r.idreferencia=de.idreferencia " +
                                                                    "where de.Numero=@numero " +
                                                                    "group by de.iva+de.impoconsumo, r.clasificacionimpuesto");
                adaptador.SelectCommand.Parameters.AddWithValue("numero", gnumero);
                adaptador.Fill(dtimpuestos);
                adaptador.SelectCommand.Parameters.Clear();

                //****Descuento
                adaptador.SelectCommand.CommandText = String.Format("select de.descuento, sum(de.valor*de.cantidad) BaseDescuento, " +
                                                                    "sum((de.valor*de.cantidad)*(de.descuento/100)) ValorDescuento " +
                                                                    "from Facturas2 de " +
                                                                    "where de.descuento<>0 and de.Numero=@numero  " +
                                                                    "group by de.descuento");
                adaptador.SelectCommand.Parameters.AddWithValue("numero", gnumero);
                adaptador.Fill(dtdescuentos);
                adaptador.SelectCommand.Parameters.Clear();

                // Gives the sum of unit prices and the total line discount. Example: price 10000,
                // quantity 2 and 10% discount give 10000 × 2 × 0.10 = 2000. Because of the
                // aggregate, one row comes back even when the invoice has no lines.
                adaptador.SelectCommand.CommandText = String.Format("select sum(valor) as subtotal, " +
                                                                    "sum((valor*cantidad) *(descuento/100)) as valordescuento " +
                                                                    "from Facturas2 f	" +
                                                                    "where f.Numero=@numero");
                adaptador.SelectCommand.Parameters.AddWithValue("numero", gnumero);
                adaptador.Fill(dtsubtotales);
                adaptador.SelectCommand.Parameters.Clear();

                //****4.Imprimir texto de propina voluntaria en la factura
                adaptador.SelectCommand.CommandText = String.Format("select Valor from Configuracion where Definicion='textopropina'");
                adaptador.Fill(dttextopropina);
                adaptador.SelectCommand.Parameters.Clear();

                //*****textos personalizados en la factura
                adaptador.SelectCommand.CommandText = String.Format("select texto from textoenfactura " +
                                                                    "where (estado='1' or estado='True') and (ISNULL(facturagrande,'0')='0')");
                adaptador.Fill(dttextofactura);
                adaptador.SelectCommand.Parameters.Clear();

                //*****Imprimiendo configuración de propina o servicio
                adaptador.SelectCommand.CommandText = String.Format("select valor from Configuracion where definicion='propinaoservicio'");
                adaptador.Fill(dtconfiguracion);

                adaptador.SelectCommand.CommandText = String.Format("select Valor from Configuracion where Definicion='telefonopartner'");
                adaptador.Fill(dttele_partner);
                adaptador.SelectCommand.Parameters.Clear();

                // Leer configuraciones de impresión de tributos
                adaptador.SelectCommand.CommandText = @"SELECT 
                    MAX(CASE WHEN Definicion = 'imprimeicui' THEN Valor END) as imprimeicui,
                    MAX(CASE WHEN Definicion = 'imprimeipc' THEN Valor END) as imprimeipc,
                    MAX(CASE WHEN Definicion = 'imprimeibua' THEN Valor END) as imprimeibua
                    FROM Configuracion 
                    WHERE Definicion IN ('imprimeicui', 'imprimeipc', 'imprimeibua')";
                adaptador.Fill(dtConfigImpresion);
                adaptador.SelectCommand.Parameters.Clear();
            }
            catch(Exception ex)
            {
                // Reports the failure. The tables filled before it keep their rows, and the ones
                // after it stay empty for printing.
                frmErrores fr = new frmErrores(ex);
                fr.BringToFront();
                fr.ShowDialog();
                fr.Dispose();
            }
            finally
            {
                // Runs on success and on failure, so the connection is always closed after
                // loading.
                adaptador.Dispose();
                conexion.Close();
                conexion.Dispose();
            }
        }

        /// <summary>
        /// Returns valor - tamaño spaces, for example espaciar(3, 8) returns five spaces. When
        /// tamaño is equal to or greater than valor, the loop does not run and an empty string is
        /// returned.
        /// </summary>
        public string espaciar(int tamaño, int valor)
        {
            int numerosblancos = 0;
            string cadena = "";
            numerosblancos = valor - tamaño;
            for (int i = 0; i < numerosblancos; i++)
            {
                cadena += " ";
            }
            return cadena;
        }
    }
}
