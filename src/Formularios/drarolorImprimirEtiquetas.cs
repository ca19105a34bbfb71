/*
 * Builds printable sheets of product labels as PDF tables with iTextSharp, each label cell holding
 * optional text lines and a barcode image made by BarcodeLib, then shows the PDF in a modal viewer
 * and deletes its temporary files afterwards. Layout values such as columns, width, height,
 * paddings, font sizes and the include flags are read from the form's editors; Load fills them
 * from the stored label configuration and the save button writes them back as a new configuration.
 * One print path takes the references between a "from" and a "to" code, and the other prints a
 * chosen number of copies of a single reference. Errors in any handler are caught and shown in the
 * shared frmErrores dialog.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using System.Drawing.Imaging;
using System.IO;
using System.Data.SqlClient;
using System.Data.OleDb;

using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Drawing.Printing;

using Rectangle = iTextSharp.text.Rectangle;
using Image = iTextSharp.text.Image;
using Barcode = BarcodeLib.Barcode;

namespace SELRAZO.Formularios
{
    public partial class drarolorImprimirEtiquetas : Form
    {
        /// <summary>
        /// Reference code passed in by the second constructor; while it stays empty, Load leaves
        /// the product code and description boxes untouched.
        /// </summary>
        private string gidreferencia = "";

        /// <summary>
        /// Opens the form with no product preselected.
        /// </summary>
        public drarolorImprimirEtiquetas()
        {
            InitializeComponent();
            this.Tag = this.Name;
        }

        /// <summary>
        /// Opens the form for one reference with the copy count already filled in; both values are
        /// set before Load runs, and Load then uses gidreferencia to fill the code box and look up
        /// the description.
        /// </summary>
        public drarolorImprimirEtiquetas(string pidreferencia,decimal pcantidadimpresion)
        {
            InitializeComponent();
            this.Tag = this.Name;
            //pasa parametros
            gidreferencia = pidreferencia;
            // The decimal is stored as the editor value and later read back through ToString and
            // int.Parse, so a value whose text is not a plain integer makes the single-product
            // print throw.
            txtNumeroImpresion.EditValue = pcantidadimpresion;
        }

        /// <summary>
        /// Range print: loads the references between txtDesde and txtHasta, pads the list so the
        /// last table row is full, and adds one cell per row with description, price, barcode and
        /// code, all in the description font size.
        /// </summary>
        private void btnImprimi_Click(object sender, EventArgs e)
        {
            DataTable odtDatos = new DataTable();
            try
            {
                // The returned table must have IdReferencia, Referencia and PrecioVenta1 columns,
                // which the loop below reads by name.
                odtDatos = ReglasNegocio.clsReferencias.SeleccionarRango(txtDesde.Text,txtHasta.Text);
                // An empty range stops here with a warning, before any file is created.
                if (odtDatos.Rows.Count == 0)
                {
                    MessageBox.Show(string.Format("No se encontraron productos en el rango definido, por favor verifique !"),
                            this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }                
                //generar pdf
                Barcode oBarCode;
                // The PDF and the barcode images go into a "temp" folder under the application
                // directory; FileStream does not create that folder, so it must already exist.
                string lRutaTemporal = AppDomain.CurrentDomain.BaseDirectory;
                // A new GUID in the name keeps each print's PDF separate from earlier ones.
                string pNombre = "Etiqueta_" + Guid.NewGuid().ToString();
                string pRutaPDF = System.IO.Path.Combine(lRutaTemporal + "temp\\", pNombre + ".pdf");

                // Letter page with 1-point margins on left, right and bottom and 2 points at the
                // top.
                Document doc = new Document(PageSize.Letter, 1f, 1f, 2f, 1f);
                PdfWriter writer = PdfWriter.GetInstance(doc, new FileStream(pRutaPDF, FileMode.Create));
                //Open the document for writing
                doc.Open();


                //fuente
                // Creamos un tipo de letra
                BaseFont fuente = BaseFont.CreateFont(BaseFont.TIMES_ROMAN, BaseFont.CP1252, false);
                iTextSharp.text.Font newFont;

                if (chkTextoNegrita.Checked) newFont = new iTextSharp.text.Font(fuente, int.Parse(txtTamañoLetraDescripcion.EditValue.ToString()), iTextSharp.text.Font.BOLD); 
                else newFont = new iTextSharp.text.Font(fuente, int.Parse(txtTamañoLetraDescripcion.EditValue.ToString()), iTextSharp.text.Font.NORMAL);
                PdfPTable tablaEtiquetas = new PdfPTable(int.Parse(txtCantidadColumnas.EditValue.ToString()));
                // TotalWidth is the width of the whole table, not of one label; LockedWidth makes
                // iTextSharp use it instead of a page percentage.
                tablaEtiquetas.TotalWidth = int.Parse(txtAnchoEtiqueta.EditValue.ToString()); // ancho
                tablaEtiquetas.LockedWidth = true;

                // All columns get the same relative width, so SetWidths splits TotalWidth evenly;
                // with 3 columns and 605 each column is about 201.7 points.
                float[] widths = new float[int.Parse(txtCantidadColumnas.EditValue.ToString())];
                for (int i = 0; i < int.Parse(txtCantidadColumnas.EditValue.ToString()); i++)
                {
                    widths[i] = int.Parse(txtAnchoEtiqueta.EditValue.ToString());
                }

                tablaEtiquetas.SetWidths(widths);
                tablaEtiquetas.HorizontalAlignment = 0;


                Phrase pF = new Phrase();
                Paragraph pPar = new Paragraph(pF);
                pPar.Alignment = Element.ALIGN_CENTER;                

                PdfPCell cell = new PdfPCell();

                string pDescripcion = " ";
                if (chkBordeEtiqueta.Checked) cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER;
                else cell.Border = Rectangle.NO_BORDER;

                // Fills the last row with blanks. Example: 7 rows and 3 columns give 7 % 3 = 1,
                // then 3 - 1 = 2 blanks, so 9 cells; when the count is already a multiple, such as
                // 6, the result is 3 and a whole row of blank labels is added.
                int pValidacion = odtDatos.Rows.Count % int.Parse(txtCantidadColumnas.EditValue.ToString());
                pValidacion = int.Parse(txtCantidadColumnas.EditValue.ToString()) - pValidacion;
                for (int i = 0; i < pValidacion; i++)
                {
                    // Filler rows take these values by column position; their blank id makes the
                    // checks below leave out the price and the barcode.
                    odtDatos.Rows.Add(" ", " ", "0");
                }
                string pId = "";
                string pBarras = "";
                for (int i = 0; i < odtDatos.Rows.Count; i++)
                {
                    pDescripcion = "";
                    // The barcode value defaults to the reference id and is replaced by the stored
                    // barcode when SelecionarBarCode returns a non-empty one; the lookup also runs
                    // for filler rows.
                    pId = odtDatos.Rows[i]["IdReferencia"].ToString();

                    pBarras = ReglasNegocio.clsReferencias.SelecionarBarCode(odtDatos.Rows[i]["IdReferencia"].ToString());
                    if (!string.IsNullOrEmpty(pBarras)) pId = pBarras;

                    // The text paragraph always has two lines, description or a space, then price
                    // or a space, so labels keep the same layout whatever options are checked.
                    if (chkIncluirNombre.Checked)
                    {
                        pDescripcion = odtDatos.Rows[i]["Referencia"].ToString() + Environment.NewLine;
                    }
                    else pDescripcion =  " " + Environment.NewLine;
                    if (chkIncluirPrecio.Checked)
                    {
                        // "c0" formats with the current culture's currency pattern and no
                        // decimals, and that text follows the literal "$ " prefix.
                        if (odtDatos.Rows[i]["IdReferencia"].ToString().Trim() != "") pDescripcion = pDescripcion + "$ " + decimal.Parse(odtDatos.Rows[i]["PrecioVenta1"].ToString()).ToString("c0") + Environment.NewLine;
                        else pDescripcion = pDescripcion + " " + Environment.NewLine;
                    }
                    else
                    {
                        pDescripcion = pDescripcion + " " + Environment.NewLine;
                    }

                    cell = new PdfPCell();
                    cell.FixedHeight = int.Parse(txtAltoEtiqueta.EditValue.ToString());
                    // A new PdfPCell keeps iTextSharp's default box border, so only the unchecked
                    // case has to clear it.
                    if (!chkBordeEtiqueta.Checked) cell.Border = Rectangle.NO_BORDER;
                    cell.PaddingTop = int.Parse(txtEspacioArriba.EditValue.ToString());

                    Paragraph pDatos = new Paragraph(pDescripcion, newFont);
                    pDatos.Alignment = Element.ALIGN_CENTER;
                    cell.AddElement(pDatos);

                    // Only rows with a non-blank id get a barcode, which skips the filler rows.
                    if (odtDatos.Rows[i]["IdReferencia"].ToString().Trim() != "") //codigo barras
                    {                        
                        oBarCode = new Barcode();
                        // CODE128B image of 300 by 70 pixels, saved as a GIF named after the
                        // barcode value and read back as an iTextSharp image.
                        oBarCode.Encode(BarcodeLib.TYPE.CODE128B, pId, Color.Black, Color.White, 300, 70);
                        oBarCode.SaveImage(System.IO.Path.Combine(lRutaTemporal + "temp\\", pId + ".gif"), BarcodeLib.SaveTypes.GIF);

                        Image oImagen = Image.GetInstance(lRutaTemporal + "temp\\\\" + pId + ".gif");
                        oImagen.BorderWidth = 0;
                        float percentage = 0.0f;
                        oImagen.Alignment = Image.ALIGN_CENTER;
                        // Scales the image to 100 units wide whatever its native width: a 300-wide
                        // image gives 100 / 300 = 0.333, and ScalePercent(33.3) yields 100.
                        percentage = 100 / oImagen.Width;
                        oImagen.ScalePercent(percentage * 100);
                        cell.AddElement(oImagen);
                    }

                    if (chkIncluirCodigo.Checked)
                    {
                        pDescripcion = odtDatos.Rows[i]["IdReferencia"].ToString();
                        Paragraph pCodigo = new Paragraph(pDescripcion, newFont);
                        pCodigo.Alignment = Element.ALIGN_CENTER;
                        cell.AddElement(pCodigo);
                    }
                    else
                    {
                        // A space paragraph stands in for the code so the line is kept when the
                        // code is not printed.
                        Paragraph pCodigo = new Paragraph(" ", newFont);
                        pCodigo.Alignment = Element.ALIGN_CENTER;
                        cell.AddElement(pCodigo);
                    }
                    cell.PaddingBottom = int.Parse(txtEspacioAbajo.EditValue.ToString());
                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                    tablaEtiquetas.AddCell(cell);

                    // The GIF is removed once its cell is added, using the same path that
                    // GetInstance read.
                    if (System.IO.File.Exists(lRutaTemporal + "temp\\\\" + pId + ".gif")) System.IO.File.Delete(lRutaTemporal + "temp\\\\" + pId + ".gif");
                }

                // The table is added as one element and Close writes the file, so the viewer below
                // gets a complete PDF.
                doc.Add(tablaEtiquetas);
                doc.Close();
                writer.Close();

                // The viewer is modal; the PDF is deleted only after it closes, and if an
                // exception is thrown earlier the catch leaves any PDF or GIF already written in
                // place.
                drarolorAbrirPDF frm = new drarolorAbrirPDF(pRutaPDF);
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.BringToFront();
                frm.ShowDialog();
                frm.Dispose();

                if (System.IO.File.Exists(lRutaTemporal + "temp\\\\" + pNombre + ".pdf")) System.IO.File.Delete(lRutaTemporal + "temp\\\\" + pNombre + ".pdf");
            }
            catch (Exception pSms)
            {
                frmErrores frm = new frmErrores(pSms);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                // Runs on every exit, including the early return when the range is empty.
                odtDatos.Dispose();
            }
        }

        /// <summary>
        /// Loads the PDF with PdfiumViewer, shows a PrintDialog bound to its print document, and
        /// prints only when the dialog returns OK; the using blocks dispose the print document and
        /// the PDF afterwards.
        /// </summary>
        private void Imprimir(string _pdfPath)
        {
            // To print this PDF
            bool print = false;
            using (var document = PdfiumViewer.PdfDocument.Load(_pdfPath))
            {
                using (var printDocument = document.CreatePrintDocument())
                {
                    var dialog = new PrintDialog
                    {
                        Document = printDocument
                    };

                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        print = true;
                    }

                    // The extra PrintPage handler is attached after the dialog and before Print,
                    // so it runs during printing together with the document's own page handling.
                    printDocument.PrintPage += new PrintPageEventHandler(OnPrintPage);
                    if (print)
                    {
                        printDocument.Print();
                    }
                }
            }
        }

        /// <summary>
        /// Sets HasMorePages to false on each page event it receives.
        /// </summary>
        private void OnPrintPage(object sender, PrintPageEventArgs e)
        {
            // Specifies whether more pages are printed.	
            e.HasMorePages = false;
        }

        /// <summary>
        /// Saves the current settings as a new configuration row; the id is the first 10 of the 32
        /// hex digits of a GUID in "N" format.
        /// </summary>
        private void btnGuardarConfiguracion_Click(object sender, EventArgs e)
        {
            try
            {
                string vIdEtiqueta = Guid.NewGuid().ToString("N").Substring(0, 10);
                // Arguments are positional: columns, width, height, top and bottom spacing, code,
                // name, price, bold, border, then the description, price and code font sizes,
                // spacing between labels, barcode size, cost, company name, company font size and
                // full cost. Any int.Parse failure throws before the call, so nothing is saved.
                ReglasNegocio.clsEtiquetas.Guardar(vIdEtiqueta, int.Parse(txtCantidadColumnas.EditValue.ToString()),
                                                    int.Parse(txtAnchoEtiqueta.EditValue.ToString()), int.Parse(txtAltoEtiqueta.EditValue.ToString()),
                                                    int.Parse(txtEspacioArriba.EditValue.ToString()), int.Parse(txtEspacioAbajo.EditValue.ToString()),
                                                    chkIncluirCodigo.Checked, chkIncluirNombre.Checked, chkIncluirPrecio.Checked,
                                                    chkTextoNegrita.Checked, chkBordeEtiqueta.Checked,  int.Parse(txtTamañoLetraDescripcion.EditValue.ToString()),
                                                    int .Parse(txtTamañoLetraPrecio.EditValue.ToString()), int.Parse(txtTamañoLetraCodigo.EditValue.ToString()),
                                                    int.Parse(txtEspacioEntreEtiqueta.EditValue.ToString()), int.Parse(txtAnchoCodigoBarra.EditValue.ToString()),
                                                    chkIncluirCosto.Checked,chkIncluirNombreEmpresa.Checked,int.Parse(txtTamañoLetraEmpresa.EditValue.ToString()),chkCostoCompleto.Checked);
            }
            catch (Exception pSms)
            {
                frmErrores frm = new frmErrores(pSms);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        /// <summary>
        /// Loads the stored configuration into the editors, then preloads the reference given to
        /// the constructor; only the first row is read and, with no row, the designer defaults
        /// stay.
        /// </summary>
        private void drarolorImprimirEtiquetas_Load(object sender, EventArgs e)
        {
            DataTable odtDatos = new DataTable();
            try
            {
                odtDatos = ReglasNegocio.clsEtiquetas.Configuracion();
                if (odtDatos.Rows.Count > 0)
                {
                    // These first six values have no fallback, so an empty or non-numeric field
                    // throws, skips the rest of the block and the preload, and opens the error
                    // dialog.
                    txtCantidadColumnas.EditValue = int.Parse(odtDatos.Rows[0]["cantidadcolumnas"].ToString());
                    txtAnchoEtiqueta.EditValue = int.Parse(odtDatos.Rows[0]["anchoetiqueta"].ToString());
                    txtAltoEtiqueta.EditValue = int.Parse(odtDatos.Rows[0]["altoetiqueta"].ToString());
                    txtEspacioArriba.EditValue = int.Parse(odtDatos.Rows[0]["espacioarriba"].ToString());
                    txtEspacioAbajo.EditValue = int.Parse(odtDatos.Rows[0]["espacioabajo"].ToString());
                    txtTamañoLetraDescripcion.EditValue = int.Parse(odtDatos.Rows[0]["tamañoletra"].ToString());

                    // Empty fields fall back to the designer defaults 14, 12, 12, 11 and 40; a
                    // DBNull field turns into "" through ToString, so it takes the fallback too.
                    txtTamañoLetraPrecio.EditValue = int.Parse(odtDatos.Rows[0]["tamañoletraprecio"].ToString() == "" ? "14" : odtDatos.Rows[0]["tamañoletraprecio"].ToString());
                    txtTamañoLetraCodigo.EditValue = int.Parse(odtDatos.Rows[0]["tamañoletracodigo"].ToString() == "" ? "12" : odtDatos.Rows[0]["tamañoletracodigo"].ToString());
                    txtTamañoLetraEmpresa.EditValue = int.Parse(odtDatos.Rows[0]["tamañoletraempresa"].ToString() == "" ? "12" : odtDatos.Rows[0]["tamañoletraempresa"].ToString());

                    txtEspacioEntreEtiqueta.EditValue = int.Parse(odtDatos.Rows[0]["espacioentreetiqueta"].ToString() == "" ? "11" : odtDatos.Rows[0]["espacioentreetiqueta"].ToString());
                    txtAnchoCodigoBarra.EditValue = int.Parse(odtDatos.Rows[0]["anchocodigobarra"].ToString() == "" ? "40" : odtDatos.Rows[0]["anchocodigobarra"].ToString());


                    // bool.Parse accepts only "True" or "False", in any case; an empty value in
                    // these five fields throws, while the three below fall back to "False".
                    chkIncluirCodigo.Checked = bool.Parse(odtDatos.Rows[0]["incluircodigo"].ToString());
                    chkIncluirPrecio.Checked = bool.Parse(odtDatos.Rows[0]["incluirprecio"].ToString());
                    chkIncluirNombre.Checked = bool.Parse(odtDatos.Rows[0]["incluirnombre"].ToString());
                    chkTextoNegrita.Checked = bool.Parse(odtDatos.Rows[0]["textonegrita"].ToString());
                    chkBordeEtiqueta.Checked = bool.Parse(odtDatos.Rows[0]["bordeetiqueta"].ToString());
                    chkIncluirCosto.Checked = bool.Parse(odtDatos.Rows[0]["incluircosto"].ToString() == "" ? "False" : odtDatos.Rows[0]["incluircosto"].ToString());
                    chkIncluirNombreEmpresa.Checked = bool.Parse(odtDatos.Rows[0]["incluirnombreempresa"].ToString() == "" ? "False" : odtDatos.Rows[0]["incluirnombreempresa"].ToString());
                    chkCostoCompleto.Checked = bool.Parse(odtDatos.Rows[0]["costocompleto"].ToString() == "" ? "False" : odtDatos.Rows[0]["costocompleto"].ToString());
                }

                // The preload runs whether or not a configuration row was found.
                if (!string.IsNullOrEmpty(gidreferencia))
                {
                    txtCodigoReferencia.Text = gidreferencia;
                    txtDescripcion.Text = ReglasNegocio.clsReferencias.SeleccionarNombre(gidreferencia);
                }
            }
            catch (Exception pSms)
            {
                frmErrores frm = new frmErrores(pSms);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally { }
        }

        /// <summary>
        /// Enter in an empty "from" box opens the reference search; a chosen row puts its
        /// IdReferencia in the box and moves focus to the "to" box, while a cancelled search (null
        /// row) clears the box and keeps focus. Enter on a box that already has text does nothing.
        /// </summary>
        private void txtDesde_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Keys vKeyData = e.KeyData;
                if (vKeyData == Keys.Return)
                {
                    if (txtDesde.Text.Trim() == "")
                    {
                        Formularios.drarolorBusqueda frm = new drarolorBusqueda("referenciafacturaciontpv", "Seleccionar rango desde: Búsqueda de referencias", "", "");
                        frm.ShowDialog();
                        DataRow drTemp = frm.drRegistroSeleccionado;
                        frm.Dispose();
                        if (drTemp == null)
                        {
                            txtDesde.Text = "";
                            txtDesde.Focus();
                            return;
                        }
                        txtDesde.Text = drTemp["IdReferencia"].ToString();
                        txtHasta.Focus();
                    }
                }
            }
            catch (Exception pSms)
            {
                frmErrores frm = new frmErrores(pSms);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        /// <summary>
        /// Same search for the "to" box; after a selection the focus stays where it is.
        /// </summary>
        private void txtHasta_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Keys vKeyData = e.KeyData;
                if (vKeyData == Keys.Return)
                {
                    if (txtHasta.Text.Trim() == "")
                    {
                        Formularios.drarolorBusqueda frm = new drarolorBusqueda("referenciafacturaciontpv", "Seleccionar rango desde: Búsqueda de referencias", "", "");
                        frm.ShowDialog();
                        DataRow drTemp = frm.drRegistroSeleccionado;
                        frm.Dispose();
                        if (drTemp == null)
                        {
                            txtHasta.Text = "";
                            txtHasta.Focus();
                            return;
                        }
                        txtHasta.Text = drTemp["IdReferencia"].ToString();
                    }
                }
            }
            catch (Exception pSms)
            {
                frmErrores frm = new frmErrores(pSms);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        /// <summary>
        /// Single-product print: checks the reference and the copy count, repeats the product row
        /// once per copy, and lays the copies out in rows of txtCantidadColumnas labels separated
        /// by spacer rows, each text part with its own font size.
        /// </summary>
        private void btnImprimirProducto_Click(object sender, EventArgs e)
        {
            DataTable odtDatos = new DataTable();
            try
            {
                // An unknown code stops here with a warning, before any validation of the count.
                odtDatos = ReglasNegocio.clsReferencias.Seleccionar(txtCodigoReferencia.Text);
                if (odtDatos.Rows.Count == 0)
                {
                    MessageBox.Show(string.Format("No se encontraron productos con el codigo ingresado, por favor verifique !"),
                            this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                if (!(int.Parse(txtNumeroImpresion.EditValue.ToString()) > 0))
                {
                    MessageBox.Show(string.Format("Debe ingresar el numero de impresión, por favor verifique !"),
                            this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // The copy count must reach the column count; with 3 columns at least 3 copies are
                // needed.
                if (int.Parse(txtNumeroImpresion.EditValue.ToString()) < int.Parse(txtCantidadColumnas.EditValue.ToString()))
                {
                    MessageBox.Show(string.Format("El numero de impresión no puede ser menor que la cantidad de columnas, por favor verifique !"),
                            this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                if (!(int.Parse(txtNumeroImpresion.EditValue.ToString()) > 0)) return;
                //generar pdf
                Barcode oBarCode;
                string lRutaTemporal = AppDomain.CurrentDomain.BaseDirectory;
                string pNombre = "Etiqueta_" + Guid.NewGuid().ToString();
                string pRutaPDF = System.IO.Path.Combine(lRutaTemporal + "temp\\", pNombre + ".pdf");

                // Letter page with 1-point margins on every side.
                Document doc = new Document(PageSize.Letter, 1f, 1f, 1f, 1f);
                PdfWriter writer = PdfWriter.GetInstance(doc, new FileStream(pRutaPDF, FileMode.Create));
                //Open the document for writing
                doc.Open();
                //fuente
                // Creamos un tipo de letra
                BaseFont fuente = BaseFont.CreateFont(BaseFont.TIMES_ROMAN, BaseFont.CP1252, false);
                // newFont is used for the code and the cost, newFontDescripcion for the company
                // name and the description, and newFontPrecio for the price.
                iTextSharp.text.Font newFont,newFontDescripcion,newFontPrecio;

                if (chkTextoNegrita.Checked)
                {
                    newFont = new iTextSharp.text.Font(fuente, int.Parse(txtTamañoLetraCodigo.EditValue.ToString()), iTextSharp.text.Font.BOLD);
                    newFontDescripcion = new iTextSharp.text.Font(fuente, int.Parse(txtTamañoLetraDescripcion.EditValue.ToString()), iTextSharp.text.Font.BOLD);
                    newFontPrecio = new iTextSharp.text.Font(fuente, int.Parse(txtTamañoLetraPrecio.EditValue.ToString()), iTextSharp.text.Font.BOLD);
                }
                else
                {
                    newFont = new iTextSharp.text.Font(fuente, int.Parse(txtTamañoLetraCodigo.EditValue.ToString()), iTextSharp.text.Font.NORMAL);
                    newFontDescripcion = new iTextSharp.text.Font(fuente, int.Parse(txtTamañoLetraDescripcion.EditValue.ToString()), iTextSharp.text.Font.NORMAL);
                    newFontPrecio = new iTextSharp.text.Font(fuente, int.Parse(txtTamañoLetraPrecio.EditValue.ToString()), 
                        iTextSharp.text.Font.NORMAL);
                }                    
                PdfPTable tablaEtiquetas = new PdfPTable(int.Parse(txtCantidadColumnas.EditValue.ToString()));
                tablaEtiquetas.TotalWidth = int.Parse(txtAnchoEtiqueta.EditValue.ToString()); // ancho
                tablaEtiquetas.LockedWidth = true;

                float[] widths = new float[int.Parse(txtCantidadColumnas.EditValue.ToString())];
                for (int i = 0; i < int.Parse(txtCantidadColumnas.EditValue.ToString()); i++)
                {
                    widths[i] = int.Parse(txtAnchoEtiqueta.EditValue.ToString());
                }

                tablaEtiquetas.SetWidths(widths);
                tablaEtiquetas.HorizontalAlignment = 0;
                Phrase pF = new Phrase();
                Paragraph pPar = new Paragraph(pF);
                pPar.Alignment = Element.ALIGN_CENTER;

                PdfPCell cell = new PdfPCell();

                string pDescripcion = " ";
                if (chkBordeEtiqueta.Checked) cell.Border = Rectangle.TOP_BORDER | Rectangle.BOTTOM_BORDER;
                else cell.Border = Rectangle.NO_BORDER;

                // ImportRow adds count - 1 copies of the first row, so 5 copies give 1 + 4 = 5
                // rows; AcceptChanges then marks them all as unchanged.
                for (int i = 0; i < int.Parse(txtNumeroImpresion.EditValue.ToString()) -1; i++)
                {
                    odtDatos.ImportRow(odtDatos.Rows[0]);
                }                
                odtDatos.AcceptChanges();

                string pId = "";
                string pIdBarras = "";
                for (int i = 0; i < odtDatos.Rows.Count; i++)
                {
                    // Before every table row except the first, a full row of borderless spacer
                    // cells as tall as the spacing value is added. With 3 columns this happens at
                    // i = 3, 6 and so on, so 7 copies give labels, spacer, labels, spacer, one
                    // label.
                    if (i > 0)
                    {
                        if (i % int.Parse(txtCantidadColumnas.EditValue.ToString()) == 0)
                        {
                            for (int j = 0; j < int.Parse(txtCantidadColumnas.EditValue.ToString()); j++)
                            {
                                cell = new PdfPCell();
                                cell.FixedHeight = int.Parse(txtEspacioEntreEtiqueta.EditValue.ToString());
                                cell.Border = Rectangle.NO_BORDER;
                                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                tablaEtiquetas.AddCell(cell);
                            }
                        }
                    }

                    pDescripcion = "";
                    pId = odtDatos.Rows[i]["IdReferencia"].ToString();

                    // The barcode lookup and the company name query below run once per copy and
                    // return the same result for each.
                    pIdBarras = ReglasNegocio.clsReferencias.SelecionarBarCode(odtDatos.Rows[i]["IdReferencia"].ToString());
                    if (!string.IsNullOrEmpty(pIdBarras)) pId = pIdBarras;

                    cell = new PdfPCell();
                    cell.FixedHeight = int.Parse(txtAltoEtiqueta.EditValue.ToString());
                    if (!chkBordeEtiqueta.Checked) cell.Border = Rectangle.NO_BORDER;
                    cell.PaddingTop = int.Parse(txtEspacioArriba.EditValue.ToString());

                    if (chkIncluirNombreEmpresa.Checked)
                    {
                        pDescripcion = ReglasNegocio.clsEmpresas.nombrecomercial();

                        Paragraph pDatos = new Paragraph(pDescripcion, newFontDescripcion);
                        pDatos.Alignment = Element.ALIGN_CENTER;
                        // SetLeading(1f, 1f) sets line spacing to 1 point plus 1 times the font
                        // size, keeping the lines tight.
                        pDatos.SetLeading(1f, 1f);
                        cell.AddElement(pDatos);
                    }

                    if (chkIncluirNombre.Checked)
                    {
                        pDescripcion = odtDatos.Rows[i]["Referencia"].ToString();

                        Paragraph pDatos = new Paragraph(pDescripcion, newFontDescripcion);
                        pDatos.Alignment = Element.ALIGN_CENTER;
                        pDatos.SetLeading(1f, 1f);
                        cell.AddElement(pDatos);
                    }

                    if (chkIncluirCosto.Checked)
                    {
                        // The cost is rounded to a whole number with decimal.Round, which rounds
                        // halves to even, and its digits are reversed.
                        decimal pCosto = decimal.Round(decimal.Parse(odtDatos.Rows[i]["Costo"].ToString().Trim()),0);
                        string pNumeroTexto = Reverse(pCosto.ToString());
                        if (!chkCostoCompleto.Checked)
                        {
                            // Without full cost only the last three characters of the reversed
                            // text are kept, which are the first three digits in reverse: 12345
                            // becomes "54321" and then "321"; a cost of three digits or fewer is
                            // printed whole, reversed.
                            if (pNumeroTexto.Length > 3) pNumeroTexto = pNumeroTexto.Remove(0, pNumeroTexto.Length - 3);
                        }

                        Paragraph pDatos = new Paragraph(pNumeroTexto, newFont);
                        pDatos.Alignment = Element.ALIGN_RIGHT;
                        // A fixed 8-point leading with no font factor, and the text sits 20 points
                        // in from the cell's right edge.
                        pDatos.SetLeading(8f, 0);
                        pDatos.IndentationRight = 20;
                        cell.AddElement(pDatos);
                    }

                    pDescripcion = "";
                    if (chkIncluirPrecio.Checked)
                    {
                        // Every copy here has a real id, so the price line is always filled; the
                        // paragraph is added whenever price is checked.
                        if (odtDatos.Rows[i]["IdReferencia"].ToString().Trim() != "") pDescripcion = pDescripcion + "$ " + decimal.Parse(odtDatos.Rows[i]["PrecioVenta1"].ToString()).ToString("c0") + Environment.NewLine;                        
                        Paragraph pDatos = new Paragraph(pDescripcion, newFontPrecio);
                        pDatos.SetLeading(1f, 1f);
                        pDatos.Alignment = Element.ALIGN_CENTER;
                        cell.AddElement(pDatos);                        
                    }

                    if (odtDatos.Rows[i]["IdReferencia"].ToString().Trim() != "") //codigo barras
                    {
                        oBarCode = new Barcode();
                        // CODE128 image 250 pixels wide; the value from the "ancho codigo barra"
                        // editor is passed as the image height in pixels.
                        oBarCode.Encode(BarcodeLib.TYPE.CODE128, pId, Color.Black, Color.White, 250, int.Parse(txtAnchoCodigoBarra.EditValue.ToString()));
                        oBarCode.SaveImage(System.IO.Path.Combine(lRutaTemporal + "temp\\", pId + ".gif"), BarcodeLib.SaveTypes.GIF);

                        Image oImagen = Image.GetInstance(lRutaTemporal + "temp\\\\" + pId + ".gif");
                        oImagen.BorderWidth = 0;
                        oImagen.Alignment = Image.ALIGN_CENTER;
                        // Scaled to 70 percent of its native size, unlike the range print, which
                        // fits the image to a fixed width.
                        oImagen.ScalePercent(70);
                        cell.AddElement(oImagen);
                    }

                    // Unlike the range print, no placeholder line is added when the code is left
                    // out.
                    if (chkIncluirCodigo.Checked)
                    {
                        pDescripcion = odtDatos.Rows[i]["IdReferencia"].ToString();
                        
                        Paragraph pDatos = new Paragraph(pDescripcion, newFont);
                        pDatos.Alignment = Element.ALIGN_CENTER;
                        cell.AddElement(pDatos);
                    }
                    cell.PaddingBottom = int.Parse(txtEspacioAbajo.EditValue.ToString());
                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                    tablaEtiquetas.AddCell(cell);

                    if (System.IO.File.Exists(lRutaTemporal + "temp\\\\" + pId + ".gif")) System.IO.File.Delete(lRutaTemporal + "temp\\\\" + pId + ".gif");
                }

                // CompleteRow fills a partial last row with default cells, set borderless just
                // before, so the row is still written; 5 copies in 3 columns end with 2 labels and
                // 1 empty cell.
                tablaEtiquetas.DefaultCell.Border = Rectangle.NO_BORDER;
                tablaEtiquetas.CompleteRow();
                doc.Add(tablaEtiquetas);
                doc.Close();
                writer.Close();

                drarolorAbrirPDF frm = new drarolorAbrirPDF(pRutaPDF);
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.BringToFront();
                frm.ShowDialog();
                frm.Dispose();

                if (System.IO.File.Exists(lRutaTemporal + "temp\\\\" + pNombre + ".pdf")) System.IO.File.Delete(lRutaTemporal + "temp\\\\" + pNombre + ".pdf");
            }
            catch (Exception pSms)
            {
                frmErrores frm = new frmErrores(pSms);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                odtDatos.Dispose();
            }
        }

        /// <summary>
        /// Reverses the characters of the string, so "1250" becomes "0521"; it is used to print the
        /// cost.
        /// </summary>
        public static string Reverse(string s)
        {
            char[] charArray = s.ToCharArray();
            Array.Reverse(charArray);
            return new string(charArray);
        }

        /// <summary>
        /// Enter on the product code box: an empty box opens the reference search first, and a
        /// cancelled search clears the box and stops there.
        /// </summary>
        private void txtCodigoReferencia_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Keys vKeyData = e.KeyData;
                if (vKeyData == Keys.Return)
                {
                    if (txtCodigoReferencia.Text.Trim() == "")
                    {
                        Formularios.drarolorBusqueda frm = new drarolorBusqueda("referenciafacturaciontpv", "Seleccionar rango desde: Búsqueda de referencias", "", "");
                        frm.ShowDialog();
                        DataRow drTemp = frm.drRegistroSeleccionado;
                        frm.Dispose();
                        if (drTemp == null)
                        {
                            txtCodigoReferencia.Text = "";
                            txtCodigoReferencia.Focus();
                            return;
                        }
                        txtCodigoReferencia.Text = drTemp["IdReferencia"].ToString();
                    }

                    // The description is only replaced when the code exists, so an unknown typed
                    // code leaves the previous description showing.
                    if (ReglasNegocio.clsReferencias.ExisteReferencia(txtCodigoReferencia.Text)) txtDescripcion.Text = ReglasNegocio.clsReferencias.SeleccionarNombre(txtCodigoReferencia.Text);
                }
            }
            catch (Exception pSms)
            {
                frmErrores frm = new frmErrores(pSms);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }
    }
}
