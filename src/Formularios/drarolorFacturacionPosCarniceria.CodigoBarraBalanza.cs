/*
 * Turns a code read into txtCodigoBarraBalanza into sale lines on the point-of-sale invoice grid.
 * On Enter, the key handler picks one of three reading modes from configuration. The first mode
 * matches the code to per-product files in a folder. The second reads today's .TOT file and loads
 * every line whose code matches. The third decodes an EAN-style code that carries a product code
 * and a weight or unit count. Only the third mode calls CargarInfoReferenciaBalanza with two
 * arguments. That method looks up the reference and prices it, including a day-and-hour price
 * list. It then writes the line into grdDetalle's DataTable, adds required components and chosen
 * options under one shared idregistro, and saves through Totalizar and GuardarFactura, sharing the
 * LecturaItems_* fields, guardaractivado, chkespera and txtNumero with the rest of the form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;
using System.IO;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// facturas de venta
    /// </summary>
    /// 
    public partial class drarolorFacturacionPosCarniceria : System.Windows.Forms.Form
    {

        /// <summary>
        /// Read code bar balanza
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtCodigoBarraBalanza_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {

            try
            {


                // Only the Enter case is handled. KeyData includes modifier keys, so Shift+Enter
                // or Ctrl+Enter matches no case and the handler does nothing.
                switch (e.KeyData)
                {

                    case Keys.Enter:


                        // Blank or whitespace-only input is ignored with no message, and the field
                        // is left as it is.
                        if (string.IsNullOrEmpty(txtCodigoBarraBalanza.Text.Trim()) == true) return;

                        // Marks the current entry as coming from the scale field. It is set before
                        // any mode is chosen, so it stays set even when the read fails later.
                        this.focus_ingreso = "balanza";

                        // Leemos el codigo de la balanza
                        var lbl_balanzaepelsa = clsConfiguracion.SeleccionarValor("balanzaepelsa").Trim();

                        // Only the exact value "1" selects the per-product file mode. Any other
                        // value, including an empty one, falls through to the second configuration
                        // switch in the else branch.
                        if (string.IsNullOrEmpty(lbl_balanzaepelsa) == false && lbl_balanzaepelsa == "1")
                        {

                            // Leemos el código de balanza
                            string barcode = txtCodigoBarraBalanza.Text.Trim();

                            // Failures in this mode are reported with a plain error box rather
                            // than frmErrores, and the code stays in the field so it can be read
                            // again.
                            try
                            {
                                // Verificar si el código es el nuevo formato 240
                                if (barcode.StartsWith("240"))
                                {
                                    // Codes starting with 240 are passed whole to
                                    // ProcesarNuevoFormatoTicket, and no folder is read. The field
                                    // is cleared and refocused only after that call returns
                                    // without throwing.
                                    ProcesarNuevoFormatoTicket(barcode);

                            // Limpiar el campo y dar focus de nuevo a la entrada
                            txtCodigoBarraBalanza.Text = "";
                            txtCodigoBarraBalanza.Focus();
                                }
                                else
                                {
                                    // Obtener la ruta del archivo plano desde la configuración
                                    string rutaArchivoPlano = System.Configuration.ConfigurationManager.AppSettings["rutalecturaarchivoplano"];
                                    
                                    // The folder comes from the application's appSettings, not
                                    // from clsConfiguracion. A missing or empty value stops the
                                    // read with an error and leaves the code in the field.
                                    if (string.IsNullOrEmpty(rutaArchivoPlano))
                                    {
                                        MessageBox.Show("No se ha definido la ruta de los archivos de balanza", "Error", 
                                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        return;
                                    }
                                    
                                    // A missing folder stops here. Past this check, the product
                                    // code taken from the barcode is left-padded to four digits,
                                    // and files with that name and any extension are searched for.
                                    // For example, code 25 looks for 0025.*, while a code of four
                                    // or more digits is used unchanged.
                                    if (!Directory.Exists(rutaArchivoPlano))
                                    {
                                        MessageBox.Show($"La ruta de los archivos de balanza no existe: {rutaArchivoPlano}", "Error", 
                                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        return;
                                    }
                                    
                                    // Extraer el código del producto del código de barras
                                    string codigoProducto = ExtractProductIdFromBarcode(barcode);
                                    
                                    // Los archivos se buscan con el código de producto de 4 dígitos
                                    string codigoProductoFormateado = codigoProducto.PadLeft(4, '0');
                                    
                                    // Buscar el archivo del producto con cualquier extensión
                                    string[] archivos = Directory.GetFiles(rutaArchivoPlano, $"{codigoProductoFormateado}.*");
                                    
                                    // Si no se encuentra, intentar alternativas
                                    if (archivos.Length == 0)
                                    {
                                        // Intentar todos los archivos en la carpeta
                                        string[] todosArchivos = Directory.GetFiles(rutaArchivoPlano);
                                        
                                        // The fallback scans every file in the folder, so an empty
                                        // folder ends the read with a warning before any name
                                        // comparison.
                                        if (todosArchivos.Length == 0)
                                        {
                                            MessageBox.Show($"No se encontraron archivos en la carpeta especificada", "Error", 
                                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                            return;
                                        }
                                        
                                        // Buscar coincidencia parcial
                                        List<string> archivosCoincidentes = new List<string>();
                                        // Example: for code 25 with no 0025.* file, both 025.txt
                                        // and 00025.dat match because each trims to 25, but
                                        // 250.txt does not. Each file matching in this way is
                                        // kept, not only the first.
                                        foreach (string archivo in todosArchivos)
                                        {
                                            string nombreSinExt = System.IO.Path.GetFileNameWithoutExtension(archivo);
                                            // Comparamos sin ceros a la izquierda
                                            string nombreSinCeros = nombreSinExt.TrimStart('0');
                                            
                                            // When there is no exact file, a match is accepted if
                                            // both names, with leading zeros removed, are equal.
                                            // This can match more than one file, and
                                            // the newest one is then used.
                                            if (nombreSinCeros == codigoProducto.TrimStart('0'))
                                            {
                                                archivosCoincidentes.Add(archivo);
                                            }
                                        }
                                        
                                        // With no partial match, archivos stays the empty array
                                        // from the exact search, so the check below reports the
                                        // product as missing.
                                        if (archivosCoincidentes.Count > 0)
                                        {
                                            archivos = archivosCoincidentes.ToArray();
                                        }
                                    }
                                    
                                    // Reaching here with no file means neither search matched.
                                    // Otherwise the list is sorted newest first by comparing b's
                                    // last write time against a's, and only archivos[0] is
                                    // processed; files with the same write time have no defined
                                    // order.
                                    if (archivos.Length == 0)
                                    {
                                        MessageBox.Show($"No se encontró ningún archivo de balanza para el código {codigoProducto}", "Error", 
                                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return;
                                    }
                                    
                                    // Ordenar por fecha de modificación (más reciente primero)
                                    Array.Sort(archivos, (a, b) => File.GetLastWriteTime(b).CompareTo(File.GetLastWriteTime(a)));
                                    
                                    // Usar el archivo más reciente
                                    string rutaArchivoProducto = archivos[0];
                                    
                                    // Any exception from the size check, the read or
                                    // ProcesarArchivoBalanza is shown as a file read error here,
                                    // and the code is not cleared.
                                    try
                                    {
                                        // Verificar si el archivo está vacío
                                        if (new FileInfo(rutaArchivoProducto).Length == 0)
                                        {
                                            MessageBox.Show($"El archivo encontrado está vacío: {Path.GetFileName(rutaArchivoProducto)}", "Error", 
                                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                            return;
                                        }
                                        
                                        // Verificar que el archivo tenga contenido válido
                                        string[] lineas = File.ReadAllLines(rutaArchivoProducto);
                                        // Besides being non-empty, the file needs at least one
                                        // line starting with L01. The lines read here serve only
                                        // this check; ProcesarArchivoBalanza receives the path and
                                        // reads the file itself.
                                        if (lineas.Length == 0 || !lineas.Any(l => l.StartsWith("L01")))
                                        {
                                            MessageBox.Show($"El archivo no contiene líneas de productos válidas: {Path.GetFileName(rutaArchivoProducto)}", "Error", 
                                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                            return;
                                        }
                                        
                                        // The input field is cleared and refocused only after
                                        // ProcesarArchivoBalanza returns without throwing.
                                        ProcesarArchivoBalanza(rutaArchivoProducto);
                                        
                                        // Limpiar el campo y dar focus de nuevo a la entrada
                                        txtCodigoBarraBalanza.Text = "";
                                        txtCodigoBarraBalanza.Focus();
                                    }
                                    catch (Exception ex)
                                    {
                                        MessageBox.Show($"Error al leer el archivo: {ex.Message}", "Error", 
                                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // Catches what the inner file handler does not, including failures
                                // in ProcesarNuevoFormatoTicket, ExtractProductIdFromBarcode and
                                // the directory listing calls.
                                MessageBox.Show($"Error al procesar el código de barras: {ex.Message}", "Error", 
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                        else
                        {
                            // Second switch. The value 1 reads today's .TOT file. An empty value
                            // is treated as 0, and anything other than 1 uses the EAN-style
                            // decoding in the else branch.
                            var lecturabalanza = clsConfiguracion.SeleccionarValor("lecturaticketarchivoplanobalanza").Trim();
                            if (string.IsNullOrEmpty(lecturabalanza)) lecturabalanza = "0";
                            if (lecturabalanza == "1")
                            {

                                // Codes of six characters or fewer are ignored silently.
                                // Substring(6, 5) below needs at least 11 characters, so a code of
                                // 7 to 10 characters throws there, and the outer catch shows the
                                // error in frmErrores.
                                if (txtCodigoBarraBalanza.Text.Trim().Length <= 6) return;
                                var rutaArchivoPlano = System.Configuration.ConfigurationManager.AppSettings["rutalecturaarchivoplano"];
                                if (string.IsNullOrEmpty(rutaArchivoPlano) == true)
                                {
                                    MessageBox.Show("No se a definido la ruta del archivo plano, por favor verifique!", this.Text,
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }


                                // The file name is BL followed by six characters built from
                                // today's day and month, padded on the left with zeros.
                                var vNomArchivo = "BL";
                                string today = DateTime.Now.ToString("dM");

                                // Months 10, 11 and 12 become the letters A, B and C after the
                                // day. For example, 5 October gives 5A, then 00005A, so the file
                                // is BL00005A. Other months use the dM format, day and month
                                // without leading zeros: 5 March gives 53, giving BL000053, and 25
                                // March gives 253, giving BL000253.
                                switch (DateTime.Now.Month.ToString())
                                {

                                    case "10":

                                        vNomArchivo = vNomArchivo + (DateTime.Now.Day.ToString() + "A").PadLeft(6, '0');

                                        break;


                                    case "11":
                                        vNomArchivo = vNomArchivo + (DateTime.Now.Day.ToString() + "B").PadLeft(6, '0');
                                        break;

                                    case "12":
                                        vNomArchivo = vNomArchivo + (DateTime.Now.Day.ToString() + "C").PadLeft(6, '0');

                                        break;


                                    default:
                                        vNomArchivo = vNomArchivo + ((today ?? "").ToString()).PadLeft(6, '0');
                                        break;



                                }

                                // The folder must exist before the day's file is checked, so a
                                // wrong path gets its own message instead of the no-orders one.
                                if (System.IO.Directory.Exists(rutaArchivoPlano) == false)
                                {
                                    MessageBox.Show("Ruta de archivo plano no válida, por favor verifique!", this.Text,
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }



                                // The path is joined by plain concatenation, so the configured
                                // folder must end with a directory separator for the file to be
                                // found. A missing file is reported as no orders loaded today.
                                if (File.Exists(rutaArchivoPlano + vNomArchivo + ".TOT") == false)
                                {
                                    MessageBox.Show("No hay pedidos cargados el dia de hoy, por favor verifique!", this.Text,
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                                else
                                {
                                    // Leemos el archivo plano
                                    string[] vArchivoPlano = System.IO.File.ReadAllLines(rutaArchivoPlano + vNomArchivo + ".TOT");

                                    DataTable dtItemsH2 = (DataTable)grdDetalle.DataSource;
                                    var barcode = "";
                                    // The five characters at positions 6 to 10 of the code are the
                                    // item key, padded to seven digits to match the file. For
                                    // example, a scanned code whose positions 6 to 10 hold 12345
                                    // gives 0012345.
                                    barcode = txtCodigoBarraBalanza.Text.Trim().Substring(6, 5);

                                    barcode = barcode.PadLeft(7, '0');


                                    // Every line whose first seven characters equal the padded key
                                    // is loaded, so repeated keys add several items. A line
                                    // shorter than seven characters throws in the comparison, and
                                    // the outer catch shows it in frmErrores.
                                    foreach (var line in vArchivoPlano)
                                    {

                                        if (line.Substring(0, 7) == barcode)
                                        {
                                            var idarchivo = "";
                                            decimal cantidad = 0;
                                            decimal total = 0;
                                            // A matching line has a fixed layout: positions 10 to
                                            // 15 hold the reference id, 16 to 21 the quantity, and
                                            // 22 to 28 the total. A matching line therefore needs
                                            // at least 29 characters.
                                            idarchivo = line.Substring(10, 6);
                                            cantidad = decimal.Parse(line.Substring(16, 6));
                                            // Quantities above 100 are read as grams and turned
                                            // into kilograms. For example, 001250 parses to 1250
                                            // and becomes 1.25, while 000050 stays 50.
                                            if (cantidad > 100) cantidad = cantidad / 1000;
                                            total = decimal.Parse(line.Substring(22, 7));
                                            // A false result from the three-value call stops the
                                            // loop at once. It also skips the totals, the save and
                                            // the clearing below, so the code stays in the field.
                                            if (CargarInfoReferenciaBalanza(idarchivo, cantidad, total) == false) return;
                                        }

                                    }
                                    // Efectuamos los calculos

                                    Totalizar();

                                    // Totalizar runs first, then chkespera is set and
                                    // GuardarFactura is called once after the whole file has been
                                    // read, whatever the number of matching lines, including none.
                                    chkespera.Checked = true;
                                    GuardarFactura();




                                    txtCodigoBarraBalanza.Text = "";
                                    txtCodigoBarraBalanza.Focus();
                                }
                            }
                            else
                            {
                                // EAN-style codes need at least 13 characters. Anything shorter is
                                // ignored silently, and the substrings below read only positions 0
                                // to 11.
                                if (txtCodigoBarraBalanza.Text.Trim().Length <= 12) return;



                                var tipocodigounidad = "";
                                var intcodigounidad = "";
                                decimal intvalorunidad;
                                intvalorunidad = new decimal();

                                // Almacenamos el tipo de codigo
                                tipocodigounidad = txtCodigoBarraBalanza.Text.Trim().Substring(0, 2);

                                // Almacenamos el codigo de la unidad
                                intcodigounidad = int.Parse(txtCodigoBarraBalanza.Text.Trim().Substring(2, 5)).ToString();

                                // Almacenamos el valor de la unidad
                                intvalorunidad = decimal.Parse(txtCodigoBarraBalanza.Text.Trim().Substring(7, 5));

                                // Positions 0 to 1 give the code type and 2 to 6 the product code,
                                // which int.Parse strips of leading zeros; positions 7 to 11 give
                                // the quantity value. Non-digit characters in the product or
                                // quantity parts make the parse throw, and the error goes to
                                // frmErrores.
                                switch (tipocodigounidad.ToLower())
                                {
                                    case "25":
                                        // Type 25 carries grams. For example, 2500123012505 gives
                                        // product 123 and 01250, which becomes 1250 and then a
                                        // quantity of 1.25.
                                        intvalorunidad = intvalorunidad / 1000;
                                        // This mode ignores the bool result and does not clear the
                                        // field itself.
                                        CargarInfoReferenciaBalanza(intcodigounidad, intvalorunidad);
                                        break;


                                    case "20":
                                        // Type 20 uses the five digits as an integer quantity as
                                        // they are. For example, 2000123000027 gives product 123
                                        // with quantity 2.
                                        CargarInfoReferenciaBalanza(intcodigounidad, intvalorunidad);
                                        break;

                                    default:
                                        // Any other two-digit prefix stops with a warning and
                                        // loads nothing.
                                        MessageBox.Show("Código unidad no registrado, por favor verifique!", this.Text,
                                                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return;
                                }



                            }
                        }


                        break;
                }


            }
            catch (Exception ex)
            {

                // Exceptions the inner handlers do not catch, such as parse and substring failures
                // in the .TOT and EAN-style modes, are shown in the modal frmErrores dialog, which
                // is then disposed.
                frmErrores vErrores = new frmErrores(ex);
                vErrores.BringToFront();
                vErrores.ShowDialog(this);
                vErrores.Dispose();

            }
            finally
            {

            }

        }

        /// <summary>
        /// Cargamos la información de la referencia por medio del código de la referencia
        /// </summary>
        /// <param name="pidrefer"></param>
        /// <param name="pcantidad"></param>
        public bool CargarInfoReferenciaBalanza(string pidrefer, decimal pcantidad)
        {


            // Table for search reference long cod bar 
            DataTable vItemPosList = new DataTable();

            // Table for search reference short
            DataTable vItemShortPosList = new DataTable();


            // Tabla para radicar la información
            DataTable vTable = new DataTable();

            DataRow vFilaItem;


            // Table 
            DataTable vItemListaPrecios = new DataTable();

            // This table first holds the required components and is then reset and reused for the
            // chosen options.
            DataTable ItemsPromocionales = new DataTable();

            string vNombreDia;

            // These times bound the window in which the special price list applies, compared
            // against the current time of day.
            TimeSpan TiempoInicio;
            TimeSpan TiempoFin;
            TimeSpan HoraSistema;

            try
            {

                // Only the first row returned by the lookup is used from here on.
                vItemPosList = clsReferencias.SeleccionarFacturacionPOS(pidrefer);
                if (vItemPosList.Rows.Count == 0)
                {

                    MessageBox.Show(string.Format("La referencia ingresada {0} no existe, por favor verifique!", pidrefer),
                     this.Text,
                     MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    LimpiarControlesDetalle();
                    txtCodigoBarraBalanza.Focus();
                    txtCodigoBarraBalanza.SelectAll();
                    // An unknown reference clears the detail controls and selects the scale
                    // field's text so the next scan replaces it. It returns false, which callers
                    // can use to stop further processing.
                    return false;
                }
                // The flag is compared as text, so only a value whose string form is exactly False
                // blocks the item. An empty value passes.
                if (vItemPosList.Rows[0]["Estado"].ToString() == "False")
                {

                    MessageBox.Show("La referencia ingresada se encuentra inactiva, por favor verifique!", this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    LimpiarControlesDetalle();
                    txtCodigoBarraBalanza.Focus();
                    txtCodigoBarraBalanza.SelectAll();
                    return false;
                }
                // txtCodigoRef is filled from the looked-up row and later becomes the IdReferencia
                // of the new line.
                txtCodigoRef.Text = vItemPosList.Rows[0]["IdReferencia"].ToString();
                // An empty char array makes TrimStart and TrimEnd remove white space, so this
                // trims both ends.
                LecturaItems_DescripcionRef = vItemPosList.Rows[0]["Referencia"].ToString().TrimStart(new char[] { }).TrimEnd(new char[] { });


                LecturaItems_CantidadRef = pcantidad;
                // An empty tipo counts as not a service. Any value other than True or False makes
                // bool.Parse throw, and the catch returns false.
                LecturaItems_EsServicio = bool.Parse((vItemPosList.Rows[0]["tipo"].ToString()) == "" ? "False" : (vItemPosList.Rows[0]["tipo"].ToString()));
                // Empty tax fields count as 0.
                LecturaItems_IPC = (vItemPosList.Rows[0]["ipc"].ToString()) == "" ? 0 : decimal.Parse(vItemPosList.Rows[0]["ipc"].ToString());
                LecturaItems_ICUI = (vItemPosList.Rows[0]["icui"].ToString()) == "" ? 0 : decimal.Parse(vItemPosList.Rows[0]["icui"].ToString());
                LecturaItems_IBUA = (vItemPosList.Rows[0]["ibua"].ToString()) == "" ? 0 : decimal.Parse(vItemPosList.Rows[0]["ibua"].ToString());
                LecturaItems_IVA = (vItemPosList.Rows[0]["IVA"].ToString()) == "" ? 0 : decimal.Parse((vItemPosList.Rows[0]["IVA"].ToString()));
                // An empty impoconsumo is written back into the looked-up row as 0 before parsing.
                // Descuento has no such guard, so an empty discount throws and the method returns
                // false.
                if (vItemPosList.Rows[0]["impoconsumo"].ToString() == "") vItemPosList.Rows[0]["impoconsumo"] = "0";
                LecturaItems_Impoconsumo = decimal.Parse((vItemPosList.Rows[0]["impoconsumo"].ToString()));
                LecturaItems_DescuentoRef = decimal.Parse((vItemPosList.Rows[0]["Descuento"].ToString()));

                // Si tiene impoconsumo se le quita el IVA
                if (LecturaItems_Impoconsumo > 0) LecturaItems_IVA = decimal.Parse("0");


                // The regular price comes from the column named PrecioVenta followed by the list
                // number. For example, with IdListaPrecios set to 2 the column is PrecioVenta2.
                if (vItemListaPrecios.Rows.Count > 0)
                {

                    if (((vItemListaPrecios.Rows[0]["ListaPrecio"].ToString()) == "" ? "1" : (vItemListaPrecios.Rows[0]["ListaPrecio"].ToString())) != "1")
                        LecturaItems_Valor = decimal.Parse(vItemPosList.Rows[0]["PrecioVenta"
                            + ((vItemListaPrecios.Rows[0]["ListaPrecio"].ToString()) == "" ? IdListaPrecios : (vItemListaPrecios.Rows[0]["ListaPrecio"].ToString()))].ToString());
                    else

                        LecturaItems_Valor = decimal.Parse(vItemPosList.Rows[0]["PrecioVenta" + IdListaPrecios].ToString());

                }
                else
                    LecturaItems_Valor = decimal.Parse(vItemPosList.Rows[0]["PrecioVenta" + IdListaPrecios].ToString());


                // Sacamos el tag del dia de la semana
                vNombreDia = DateTime.Now.ToString("dddd", dateTimeFormats);

                // Sacamos los horas 
                TiempoInicio = DateTime.Parse((vItemPosList.Rows[0]["horainicio"].ToString()) == "" ? "00:00" : vItemPosList.Rows[0]["horainicio"].ToString()).TimeOfDay;

                // An empty start or end hour becomes 00:00, so with both empty the window covers
                // only the exact instant of midnight.
                TiempoFin = DateTime.Parse((vItemPosList.Rows[0]["horafin"].ToString()) == "" ? "00:00" : vItemPosList.Rows[0]["horafin"].ToString()).TimeOfDay;


                // Marca de tiempo presente
                HoraSistema = DateTime.Now.TimeOfDay;

                // Validamos el dia de la semana
                switch (vNombreDia.ToLower())
                {

                    // The case labels are Spanish day names, written with and without accents for
                    // Wednesday and Saturday. A day name from dateTimeFormats that matches no
                    // label keeps the regular price.
                    case "lunes":

                        // Each day follows the same rule: its column must be non-empty and True,
                        // and the current time must fall within the window. For example, a Monday
                        // at 15:00 with a 14:00 to 16:00 window and listapreciohorafeliz 3 takes
                        // PrecioVenta3.
                        if ((vItemPosList.Rows[0]["lunes"].ToString() == "") == false && bool.Parse(vItemPosList.Rows[0]["lunes"].ToString()) == true)
                        {

                            // The bounds are inclusive. A window whose start is later than its
                            // end, such as 22:00 to 02:00, never matches.
                            if (HoraSistema >= TiempoInicio && HoraSistema <= TiempoFin)
                            {
                                int listapreciohorafeliz = vItemPosList.Rows[0]["listapreciohorafeliz"].ToString() == "" ? 0 : int.Parse(vItemPosList.Rows[0]["listapreciohorafeliz"].ToString());

                                // Only lists 1 to 4 replace the price. A value of 0, empty, or
                                // anything else leaves the price already chosen.
                                switch (listapreciohorafeliz)
                                {

                                    case 1:
                                    case 2:
                                    case 3:
                                    case 4:

                                        LecturaItems_Valor = decimal.Parse(vItemPosList.Rows[0]["PrecioVenta" + listapreciohorafeliz].ToString());
                                        break;
                                }
                            }

                        }
                        break;

                    case "martes":


                        if ((vItemPosList.Rows[0]["martes"].ToString() == "") == false && bool.Parse(vItemPosList.Rows[0]["martes"].ToString()) == true)
                        {

                            if (HoraSistema >= TiempoInicio && HoraSistema <= TiempoFin)
                            {

                                int listapreciohorafeliz = vItemPosList.Rows[0]["listapreciohorafeliz"].ToString() == "" ? 0 : int.Parse(vItemPosList.Rows[0]["listapreciohorafeliz"].ToString());

                                switch (listapreciohorafeliz)
                                {

                                    case 1:
                                    case 2:
                                    case 3:
                                    case 4:

                                        LecturaItems_Valor = decimal.Parse(vItemPosList.Rows[0]["PrecioVenta" + listapreciohorafeliz].ToString());
                                        break;
                                }
                            }
                        }

                        break;

                    // Both spellings read the same miercoles column.
                    case "miércoles":
                    case "miercoles":

                        if ((vItemPosList.Rows[0]["miercoles"].ToString() == "") == false && bool.Parse(vItemPosList.Rows[0]["miercoles"].ToString()) == true)
                        {

                            if (HoraSistema >= TiempoInicio && HoraSistema <= TiempoFin)
                            {

                                int listapreciohorafeliz = vItemPosList.Rows[0]["listapreciohorafeliz"].ToString() == "" ? 0 : int.Parse(vItemPosList.Rows[0]["listapreciohorafeliz"].ToString());

                                switch (listapreciohorafeliz)
                                {

                                    case 1:
                                    case 2:
                                    case 3:
                                    case 4:

                                        LecturaItems_Valor = decimal.Parse(vItemPosList.Rows[0]["PrecioVenta" + listapreciohorafeliz].ToString());
                                        break;
                                }
                            }
                        }
                        break;

                    case "jueves":


                        if ((vItemPosList.Rows[0]["jueves"].ToString() == "") == false && bool.Parse(vItemPosList.Rows[0]["jueves"].ToString()) == true)
                        {

                            if (HoraSistema >= TiempoInicio && HoraSistema <= TiempoFin)
                            {

                                int listapreciohorafeliz = vItemPosList.Rows[0]["listapreciohorafeliz"].ToString() == "" ? 0 : int.Parse(vItemPosList.Rows[0]["listapreciohorafeliz"].ToString());

                                switch (listapreciohorafeliz)
                                {

                                    case 1:
                                    case 2:
                                    case 3:
                                    case 4:

                                        LecturaItems_Valor = decimal.Parse(vItemPosList.Rows[0]["PrecioVenta" + listapreciohorafeliz].ToString());
                                        break;
                                }
                            }
                        }
                        break;

                    case "viernes":

                        if ((vItemPosList.Rows[0]["viernes"].ToString() == "") == false && bool.Parse(vItemPosList.Rows[0]["viernes"].ToString()) == true)
                        {

                            if (HoraSistema >= TiempoInicio && HoraSistema <= TiempoFin)
                            {

                                int listapreciohorafeliz = vItemPosList.Rows[0]["listapreciohorafeliz"].ToString() == "" ? 0 : int.Parse(vItemPosList.Rows[0]["listapreciohorafeliz"].ToString());

                                switch (listapreciohorafeliz)
                                {

                                    case 1:
                                    case 2:
                                    case 3:
                                    case 4:

                                        LecturaItems_Valor = decimal.Parse(vItemPosList.Rows[0]["PrecioVenta" + listapreciohorafeliz].ToString());
                                        break;
                                }
                            }
                        }
                        break;

                    case "sábado":
                    // Both spellings read the same sabado column.
                    case "sabado":

                        if ((vItemPosList.Rows[0]["sabado"].ToString() == "") == false && bool.Parse(vItemPosList.Rows[0]["sabado"].ToString()) == true)
                        {

                            if (HoraSistema >= TiempoInicio && HoraSistema <= TiempoFin)
                            {

                                int listapreciohorafeliz = vItemPosList.Rows[0]["listapreciohorafeliz"].ToString() == "" ? 0 : int.Parse(vItemPosList.Rows[0]["listapreciohorafeliz"].ToString());

                                switch (listapreciohorafeliz)
                                {

                                    case 1:
                                    case 2:
                                    case 3:
                                    case 4:
                                        LecturaItems_Valor = decimal.Parse(vItemPosList.Rows[0]["PrecioVenta" + listapreciohorafeliz].ToString());
                                        break;
                                }
                            }
                        }

                        break;

                    case "domingo":

                        if ((vItemPosList.Rows[0]["domingo"].ToString() == "") == false && bool.Parse(vItemPosList.Rows[0]["domingo"].ToString()) == true)
                        {

                            if (HoraSistema >= TiempoInicio && HoraSistema <= TiempoFin)
                            {
                                int listapreciohorafeliz = vItemPosList.Rows[0]["listapreciohorafeliz"].ToString() == "" ? 0 : int.Parse(vItemPosList.Rows[0]["listapreciohorafeliz"].ToString());

                                switch (listapreciohorafeliz)
                                {

                                    case 1:
                                    case 2:
                                    case 3:
                                    case 4:
                                        LecturaItems_Valor = decimal.Parse(vItemPosList.Rows[0]["PrecioVenta" + listapreciohorafeliz].ToString());
                                        break;

                                }

                            }
                        }

                        break;
                }


                // Validamos que la referencia sea modificable por el valor
                if ((vItemPosList.Rows[0]["modificaprecio"].ToString() == "") == false && bool.Parse(vItemPosList.Rows[0]["modificaprecio"].ToString()) == true)
                {

                    // cantidad 
                    txtCantidad_Modifica_Ref.EditValue = pcantidad;

                    // Descripcion
                    txtDescripcion_Modifica_Ref.Text = LecturaItems_DescripcionRef;

                    // Valor
                    txtValor_Modifica_Ref.EditValue = LecturaItems_Valor;

                    // A price-editable reference is only staged in the _Modifica_Ref controls for
                    // confirmation. No row is written, and the method returns true.
                    txtCantidad_Modifica_Ref.Focus();
                    txtCantidad_Modifica_Ref.SelectAll();

                    // The finally block still runs on this return, so guardaractivado is cleared
                    // and the lookup tables are disposed.
                    return true;
                }


                // Guardar items
                vTable = (DataTable)grdDetalle.DataSource;
                // An empty LecturaItems_ID means a new line; otherwise the existing row with that
                // ID is edited in place. If no row has that ID, indexing the empty result throws,
                // and the catch returns false. costo and idbodega below come from
                // LecturaItems_Costo and LecturaItems_IdBodega, which this method does not set, so
                // they carry whatever values the form already held.
                if (LecturaItems_ID.Trim() == "")
                    vFilaItem = vTable.NewRow();
                else
                    vFilaItem = vTable.Select(string.Format("ID='{0}'", LecturaItems_ID))[0];

                // Id de la referencia
                vFilaItem["IdReferencia"] = txtCodigoRef.Text;

                // Descripcion de la referencia
                vFilaItem["Descripcion"] = LecturaItems_DescripcionRef;

                // Cantidad de la referencia 
                vFilaItem["Cantidad"] = LecturaItems_CantidadRef;

                // Valor de la referencia
                vFilaItem["Valor"] = LecturaItems_Valor;

                // IPC de la referencia
                vFilaItem["ipc"] = LecturaItems_IPC;

                // ICUI de la referencia
                vFilaItem["icui"] = LecturaItems_ICUI;

                // IBUA de la referencia
                vFilaItem["ibua"] = LecturaItems_IBUA;

                // Impoconsumo  de la referencia
                vFilaItem["impoconsumo"] = LecturaItems_Impoconsumo;

                // IVa de la referencia
                vFilaItem["IVA"] = LecturaItems_IVA;

                // Estado nuevo
                vFilaItem["estado"] = "0";

                // Es servicio
                vFilaItem["tipo"] = LecturaItems_EsServicio;

                // Costo
                vFilaItem["costo"] = LecturaItems_Costo;

                //IdBodega
                vFilaItem["idbodega"] = LecturaItems_IdBodega;

                // id de registro
                bool esNuevo = LecturaItems_ID.Trim() == "";
                // A new line gets an underscore followed by the first 15 hex digits of a fresh
                // GUID, 16 characters in all. The ID column further down gets a separate GUID, so
                // ID and idregistro differ.
                var vidregistro = esNuevo ? "_" + Guid.NewGuid().ToString("N").Substring(0, 15) : vFilaItem["idregistro"].ToString();
                // The same idregistro is given to the parent row and to every component and option
                // row, which ties them together as one sale line. An edited row keeps its own, so
                // the components it already has stay linked to it.
                vFilaItem["idregistro"] = vidregistro;
                // Keeps the line's group key in form state after the method returns.
                LecturaItems_IdRegistro = vidregistro;

                // Descuento
                if (Totales_PorcDescuento != 0)
                    vFilaItem["Descuento"] = Totales_PorcDescuento;
                else
                    vFilaItem["Descuento"] = LecturaItems_DescuentoRef;



                // Adicionamos la fila
                if (LecturaItems_ID == "")
                {

                    // ID de Registro
                    vFilaItem["ID"] = "_" + Guid.NewGuid().ToString("N").Substring(0, 15);
                    // Only a new row is added, because an edited row is already in the table.
                    // Before this step, a non-zero invoice-wide Totales_PorcDescuento replaced the
                    // reference's own discount on the row.
                    vTable.Rows.Add(vFilaItem);

                }


                // Pasar la información a la grilla
                grdDetalle.DataSource = vTable;



                //  Capturamos la posicion
                var vPosicion = grdDetalle.CurrentCell.RowIndex;
                // Copies taken before the detail controls are cleared. The component, option and
                // characteristics steps below use these copies.
                var vBuscarIdReferencia = txtCodigoRef.Text;
                var vBuscarDescripcionRef = LecturaItems_DescripcionRef;


                // Limpiamos los controles
                LimpiarControlesDetalle();

                // dar foco 
                txtCodigoRef.Enabled = true;
                // Focus goes to txtCodigoRef here and is moved to the scale field at the end of a
                // successful call.
                txtCodigoRef.Focus();


                //Guardamos la información maestra
                if (txtNumero.Text == "")
                {
                    // An invoice without a number is totalled and saved as waiting before
                    // components and options are added.
                    chkespera.Checked = true;
                    Totalizar();


                    // A failed first save returns false. The line already added stays in the
                    // grid's table.
                    if (GuardarFactura() == false)
                    {
                        return false;
                    }
                }



                // Consultamos si la referencia maneja InventarioDetallado o Componentes
                if (esNuevo) ItemsPromocionales = clsReferencias.ConsultarObligatorios(vBuscarIdReferencia);

                // Recorremos los items
                for (int i = 0; i < ItemsPromocionales.Rows.Count; i++)
                {
                    // Required components are added, to a new row only, as hidden, non-printing
                    // rows with zero discount. They share the parent's idregistro.
                    vFilaItem = vTable.NewRow();
                    // ID de Registro
                    vFilaItem["ID"] = "_" + Guid.NewGuid().ToString("N").Substring(0, 15);


                    // Id de la referencia
                    vFilaItem["IdReferencia"] = ItemsPromocionales.Rows[i]["idcomponente"].ToString();

                    // Descripcion de la referencia
                    vFilaItem["Descripcion"] = ItemsPromocionales.Rows[i]["componente"].ToString();

                    // Cantidad de la referencia 
                    vFilaItem["Cantidad"] = decimal.Parse((ItemsPromocionales.Rows[i]["cantidad"].ToString()));

                    // Valor de la referencia
                    vFilaItem["Valor"] = decimal.Parse((ItemsPromocionales.Rows[i]["valor"].ToString()));

                    // IPC de la referencia
                    vFilaItem["ipc"] = clsReferencias.SeleccionarIPC(ItemsPromocionales.Rows[i]["idcomponente"].ToString());

                    // ICUI de la referencia
                    vFilaItem["icui"] = clsReferencias.SeleccionarICUI(ItemsPromocionales.Rows[i]["idcomponente"].ToString());

                    // IBUA de la referencia
                    vFilaItem["ibua"] = clsReferencias.SeleccionarIBUA(ItemsPromocionales.Rows[i]["idcomponente"].ToString());

                    // Impoconsumo  de la referencia
                    vFilaItem["impoconsumo"] = decimal.Parse((ItemsPromocionales.Rows[i]["impoconsumo"].ToString()));

                    // IVa de la referencia
                    vFilaItem["IVA"] = decimal.Parse((ItemsPromocionales.Rows[i]["iva"].ToString()));


                    // Components follow the same rule as the main item: a positive impoconsumo
                    // zeroes IVA.
                    if (decimal.Parse((ItemsPromocionales.Rows[i]["impoconsumo"].ToString())) > 0)
                        vFilaItem["IVA"] = decimal.Parse("0");

                    // Descuento
                    vFilaItem["Descuento"] = decimal.Parse("0");

                    // Estado nuevo
                    vFilaItem["estado"] = "0";

                    // sin imprimir
                    vFilaItem["imprimir"] = false;


                    // oculto
                    vFilaItem["oculto"] = true;

                    // id de registro
                    vFilaItem["idregistro"] = vidregistro;

                    // costo
                    vFilaItem["costo"] = decimal.Parse((ItemsPromocionales.Rows[i]["costoreal"].ToString()));

                    // bodega
                    vFilaItem["idbodega"] = ItemsPromocionales.Rows[i]["idbodega"].ToString();


                    // Component fields are parsed with decimal.Parse. An empty or non-numeric
                    // cantidad, valor, impoconsumo, iva or costoreal throws, and the call returns
                    // false after any rows already added.
                    vTable.Rows.Add(vFilaItem);



                }

                // Pasar la información a la grilla
                grdDetalle.DataSource = vTable;
                // The component rows have already been added to the same table the grid shows, so
                // rebinding it makes them visible together with the parent row.
                vFilaItem = null;

                ItemsPromocionales.Rows.Clear();
                ItemsPromocionales.Columns.Clear();
                // Reset clears rows and columns so the variable can take the option list. On an
                // edited line no option list is queried, so this empty table makes the option step
                // find no rows.
                ItemsPromocionales.Reset();



                // Consultamos los accesorios
                if (esNuevo) ItemsPromocionales = clsReferencias.ConsultarOpcionales(vBuscarIdReferencia);
                // Options are offered only for a new line that has optional items.
                if (ItemsPromocionales.Rows.Count > 0)
                {

                    System.Data.DataTable dtNiveles = ItemsPromocionales.Clone();

                    // Keeps the first row of each distinct nivel, in order of first appearance.
                    // For example, options at levels 1, 1 and 2 give two levels and two dialogs.
                    // The nivel column must hold Int64 values for Field<long> to read it.
                    dtNiveles = ItemsPromocionales.AsEnumerable().GroupBy(r => r.Field<long>("nivel")).Select(g => g.First()).CopyToDataTable();

                    var indiceNivel = 0;
                    while (indiceNivel < dtNiveles.Rows.Count)
                    {

                        // One option dialog is opened per level, with the invoice number, the
                        // reference, its description and the shared idregistro.
                        drarolorReferenciasArticulos vReferenciasArticulos =
                       new drarolorReferenciasArticulos(txtNumero.Text, vBuscarIdReferencia, vBuscarDescripcionRef, vidregistro, 1, drarolorReferenciasArticulos.Tipo.Opcionales, int.Parse(dtNiveles.Rows[indiceNivel]["nivel"].ToString()));
                        vReferenciasArticulos.StartPosition = FormStartPosition.CenterScreen;
                        vReferenciasArticulos.ShowDialog();
                        // A cancelled dialog adds nothing for that level, and the loop moves on to
                        // the next one.
                        if (vReferenciasArticulos.gcancelar == true)
                        {

                        }
                        else
                        {


                            ItemsPromocionales?.Rows.Clear();
                            ItemsPromocionales?.Columns.Clear();
                            // The dialog's result replaces the option list. dtNiveles was built
                            // earlier, so this swap does not change which levels are still to be
                            // shown. A null result adds nothing.
                            ItemsPromocionales = vReferenciasArticulos.dtResultado;
                            if (ItemsPromocionales != null)
                            {

                                // Recorremos los items
                                for (int i = 0; i < ItemsPromocionales.Rows.Count; i++)
                                {
                                    vFilaItem = vTable.NewRow();
                                    // ID de Registro
                                    vFilaItem["ID"] = "_" + Guid.NewGuid().ToString("N").Substring(0, 15);


                                    // Id de la referencia
                                    vFilaItem["IdReferencia"] = ItemsPromocionales.Rows[i]["idcomponente"].ToString();

                                    // Descripcion de la referencia
                                    vFilaItem["Descripcion"] = ItemsPromocionales.Rows[i]["componente"].ToString();

                                    // Cantidad de la referencia 
                                    vFilaItem["Cantidad"] = decimal.Parse((ItemsPromocionales.Rows[i]["cantidad"].ToString()));

                                    // Valor de la referencia
                                    vFilaItem["Valor"] = decimal.Parse((ItemsPromocionales.Rows[i]["valor"].ToString()));

                                    // IPC de la referencia
                                    vFilaItem["ipc"] = clsReferencias.SeleccionarIPC(ItemsPromocionales.Rows[i]["idcomponente"].ToString());

                                    // ICUI de la referencia
                                    vFilaItem["icui"] = clsReferencias.SeleccionarICUI(ItemsPromocionales.Rows[i]["idcomponente"].ToString());

                                    // IBUA de la referencia
                                    vFilaItem["ibua"] = clsReferencias.SeleccionarIBUA(ItemsPromocionales.Rows[i]["idcomponente"].ToString());

                                    // Impoconsumo  de la referencia
                                    vFilaItem["impoconsumo"] = decimal.Parse((ItemsPromocionales.Rows[i]["impoconsumo"].ToString()));

                                    // IVa de la referencia
                                    vFilaItem["IVA"] = decimal.Parse((ItemsPromocionales.Rows[i]["iva"].ToString()));

                                    // Si impoconsumo es mayor a 0, no se cobra IVA
                                    if (decimal.Parse((ItemsPromocionales.Rows[i]["impoconsumo"].ToString())) > 0)
                                        vFilaItem["IVA"] = decimal.Parse("0");

                                    // Descuento
                                    vFilaItem["Descuento"] = decimal.Parse("0");

                                    // Estado nuevo
                                    vFilaItem["estado"] = "0";

                                    // sin imprimir
                                    vFilaItem["imprimir"] = false;


                                    // oculto
                                    vFilaItem["oculto"] = true;

                                    // id de registro
                                    vFilaItem["idregistro"] = vidregistro;

                                    // costo
                                    vFilaItem["costo"] = decimal.Parse((ItemsPromocionales.Rows[i]["costoreal"].ToString()));

                                    // bodega
                                    vFilaItem["idbodega"] = ItemsPromocionales.Rows[i]["idbodega"].ToString();


                                    // Chosen options are stored like components: hidden, not
                                    // printed, with zero discount and the parent's idregistro.
                                    vTable.Rows.Add(vFilaItem);



                                }

                                // Pasar la información a la grilla
                                grdDetalle.DataSource = vTable;
                            }

                            // Only dialogs that were not cancelled are disposed here.
                            vReferenciasArticulos.Dispose();

                        }

                        indiceNivel++;
                    }

                    // Disposed once every level has been shown.
                    dtNiveles.Dispose();
                }

                // Si el guardado ya está activado se retorna false
                if (guardaractivado == true)
                {
                    // Returns false without the final totals or the characteristics form when
                    // guardaractivado is already set. The finally block clears the flag on every
                    // way out of the method, including this one.
                    return false;
                }

                // Activadmos la directriz de guardado
                guardaractivado = true;



                // Guardar información maestra
                chkespera.Checked = true;
                // Totals are recalculated after components and options, so the added rows count in
                // them.
                Totalizar();

                // The characteristics lookup uses the copied reference id, since txtCodigoRef was
                // cleared earlier.
                vItemShortPosList = clsReferencias.SeleccionarCaracteristicas(vBuscarIdReferencia);

                // Validamos si la referencia tiene caracteristicas
                if (vItemShortPosList.Rows.Count > 0)
                {

                    // The invoice is saved again before the characteristics form opens, and a
                    // failed save returns false without opening it.
                    if (GuardarFactura() == false)
                    {
                        return false;
                    }

                    // Llamamos el formulario de referencias con caracteristicas
                    drarolorReferenciasCaracteristicas vFormReferencias =
                    new drarolorReferenciasCaracteristicas(vBuscarIdReferencia, txtNumero.Text, vidregistro, drarolorReferenciasCaracteristicas.Tipo.Caracteristicas);
                    vFormReferencias.StartPosition = FormStartPosition.CenterScreen;
                    // The characteristics form receives the invoice number and idregistro, which
                    // tie its data to this line.
                    vFormReferencias.ShowDialog();
                    vFormReferencias.Dispose();
                }

                // Scrolls to and selects the description cell of the grid's last row, where a new
                // line was appended.
                grdDetalle.ClearSelection();
                grdDetalle.FirstDisplayedScrollingRowIndex = grdDetalle.RowCount - 1;
                grdDetalle.Refresh();
                grdDetalle.CurrentCell = grdDetalle.Rows[grdDetalle.RowCount - 1].Cells["Descripcion"];
                grdDetalle.Rows[grdDetalle.RowCount - 1].Selected = true;



                // Focus returns to the scale field for the next scan. The field's text is not
                // cleared here.
                txtCodigoBarraBalanza.Focus();


                // True means the line was processed through all the steps above.
                return true;

            }


            catch (Exception ex)
            {

                // Any exception, including parse failures and a missing edited row, is shown in
                // frmErrores and turned into a false result.
                frmErrores vErrores = new frmErrores(ex);
                vErrores.BringToFront();
                vErrores.ShowDialog(this);
                vErrores.Dispose();

                return false;
            }
            finally
            {
                // Runs on every exit path: it resets guardaractivado and disposes the working
                // tables.
                guardaractivado = false;
                vItemPosList.Dispose();
                vItemShortPosList.Dispose();
                if (ItemsPromocionales != null)
                    ItemsPromocionales.Dispose();
                vTable.Dispose();
                vItemListaPrecios.Dispose();


            }
        }

    }
}
