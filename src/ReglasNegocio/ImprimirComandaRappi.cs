/*
 * Prints a kitchen order ticket for a delivery order as soon as an instance is constructed. The
 * constructor first loads the ticket's pending item lines for one printer into dtDetalle, then
 * sizes a narrow custom page from the row count, selects the mapped physical printer and calls
 * Print. Print raises PrintPage, handled by pd_PrintPage, before the constructor's finally
 * disposes dtDetalle. pd_PrintPage opens its own connection to read company and ticket header
 * data, then draws the header, customer block, item lines with their characteristics, and a
 * footer. A failure at any stage is shown in an error dialog instead of being rethrown.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Printing;
using System.Configuration;
using SELRAZO.Formularios;

namespace SELRAZO.ReglasNegocio
{
    /// <summary>
    /// There are no public methods, so creating an instance is the print action itself.
    /// </summary>
    class ImprimirComandaRappi
    {
        /// <summary>
        /// Set to the page Graphics inside pd_PrintPage; it stays null if the handler never ran,
        /// which is why the constructor disposes it with a null-conditional call.
        /// </summary>
        Graphics g;
        string gnumero = "";
        /// <summary>
        /// Used both as the filter value for facturasreferenciasimprimir.nombreimpresora and as the
        /// key for looking up the installed printer name.
        /// </summary>
        string gimpresora = "";
        /// <summary>
        /// Only printed on the ticket; no query uses it.
        /// </summary>
        string gorderIdRappi = "";

        readonly PrintDocument pd = new PrintDocument();
        /// <summary>
        /// Base page height in hundredths of an inch, the unit PaperSize uses.
        /// </summary>
        int largopapel = 1600;
        /// <summary>
        /// Stays 3 when no detail rows load, otherwise becomes the row count; each row adds 28 to
        /// the page height.
        /// </summary>
        int cantidadregistros = 3;
        /// <summary>
        /// Filled by cargardetalle before the page is sized and read row by row in pd_PrintPage.
        /// </summary>
        DataTable dtDetalle = new DataTable();

        public ImprimirComandaRappi(string pticket, string pimpresora, string orderIdRappi)
        {
            try
            {
                gnumero = pticket;
                gimpresora = pimpresora;
                gorderIdRappi = orderIdRappi;
                // This has to run before the paper size is built, because the height depends on
                // cantidadregistros.
                cargardetalle();

                PageSettings ps = new PageSettings();
                // With 5 detail rows the height is 1600 + 5 * 28 = 1740; with none it is 1600 + 3
                // * 28 = 1684. The width of 280 is 2.8 inches.
                ps.PaperSize = new PaperSize("Custom", 280, largopapel + (cantidadregistros * 28));

                // Margins are set through pd after the assignment, so they land on the
                // PageSettings instance pd now holds.
                pd.DefaultPageSettings = ps;
                pd.DefaultPageSettings.Margins.Left = 5;
                pd.DefaultPageSettings.Margins.Right = 5;
                pd.DefaultPageSettings.Margins.Bottom = 5;
                pd.DefaultPageSettings.Margins.Top = 5;

                // When the logical name maps to nothing, the PrinterName stays unchanged and the
                // default printer is used.
                string nombreimpresora = clsImpresoras.NombreImpresoraAsociada(gimpresora);
                if (!string.IsNullOrEmpty(nombreimpresora))
                {
                    pd.PrinterSettings.PrinterName = nombreimpresora;
                }

                // The handler has to be attached before Print, since Print is what raises
                // PrintPage.
                pd.PrintPage += pd_PrintPage;
                pd.Print();
            }
            catch (Exception ex)
            {
                // The dialog is modal and the constructor then returns normally, so the caller
                // gets no exception to tell a failed print apart.
                SELRAZO.Formularios.frmErrores frmerrores = new frmErrores(ex);
                frmerrores.BringToFront();
                frmerrores.ShowDialog();
                frmerrores.Dispose();
            }
            finally
            {
                g?.Dispose();
                dtDetalle.Dispose();
            }
        }

        private void pd_PrintPage(object sender, PrintPageEventArgs e)
        {
            // These are created outside the try so the finally block can close and dispose them
            // whatever happens.
            SqlConnection conexion = new SqlConnection();
            SqlDataAdapter adapter = new SqlDataAdapter();
            DataTable dtempresas = new DataTable();
            DataTable dtfactura = new DataTable();
            DataTable dtComentarios = new DataTable();

            try
            {
                // If the "globalConexion" entry is missing, the indexer returns null and the
                // resulting exception lands in the catch below.
                conexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                conexion.Open();

                adapter.SelectCommand = new SqlCommand();
                adapter.SelectCommand.Connection = conexion;
                // Only the first company row is ever read, and only NombreComercial from it.
                adapter.SelectCommand.CommandText = "SELECT Nit, RazonSocial, NombreComercial, Direccion, Telefono, Celular, Logo, email, TipoEmpresa FROM InformacionEmpresa";
                adapter.Fill(dtempresas);
                adapter.SelectCommand.Parameters.Clear();

                // Obtener información del ticket con datos de Rappi
                adapter.SelectCommand.CommandText = @"
                    SELECT v.Nombres, f.IdCaja, f.placa, f.FechaCreacion, f.IdUsuario, 
                           f.tipopedido, c.direccion, c.nombres as Cliente, c.telefono, 
                           c.celular, f.observaciones, f.vale
                    FROM Ticket3 f
                    INNER JOIN Vendedores v ON f.Vendedor = v.IdVendedor  
                    INNER JOIN Clientes c ON f.nit = c.idcliente 
                    WHERE f.Numero = @numero";
                // The parameters are cleared after each fill so that reusing the same command for
                // the next query does not send duplicate names.
                adapter.SelectCommand.Parameters.AddWithValue("numero", gnumero);
                adapter.Fill(dtfactura);
                adapter.SelectCommand.Parameters.Clear();

                // The field is updated too, so the constructor can dispose this Graphics later.
                g = e.Graphics;

                // ========== FUENTES ==========
                Font fontTituloPrincipal = new Font("Arial", 12, FontStyle.Bold);
                Font fontTitulo = new Font("Arial", 14, FontStyle.Bold);
                Font fontParrafoBold = new Font("Arial", 10, System.Drawing.FontStyle.Bold);
                Font fontParrafo = new Font("Arial", 9, System.Drawing.FontStyle.Regular);
                Font fontParrafoPeque = new Font("Arial", 8, System.Drawing.FontStyle.Regular);

                // ========== COLORES ==========
                Color colorRappi = Color.FromArgb(255, 90, 0);        // Naranja Rappi
                Color colorNegro = Color.FromArgb(45, 45, 45);        // Negro suave
                Color colorGris = Color.FromArgb(120, 120, 120);      // Gris

                SolidBrush myBrushRappi = new SolidBrush(colorRappi);
                SolidBrush myBrush = new SolidBrush(colorNegro);
                SolidBrush myBrushGris = new SolidBrush(colorGris);

                // ========== POSICIÓN INICIAL ==========
                int centro = pd.DefaultPageSettings.PaperSize.Width / 2;

                // Centered strings use centro as the x anchor, half the paper width (140 with the
                // 280 width), so they center on the page.
                StringFormat formatoCentrado = new StringFormat();
                formatoCentrado.Alignment = StringAlignment.Center;

                // x is a fixed left edge and y a running vertical cursor; every drawn line first
                // moves y down by a fixed step.
                float x = 8;
                float y = 5;

                // ========== ENCABEZADO RAPPI ==========
                int anchoLinea = 32;
                
                // Línea decorativa superior
                g.DrawString("".PadRight(anchoLinea, '='), 
                    fontParrafo, myBrushRappi, x, y);
                // Each step of 25, 20, 18 and so on roughly matches the font height of the line
                // about to be drawn.
                y = y + 25;

                // Título RAPPI
                g.DrawString("R A P P I  P E D I D O", fontTitulo, 
                    myBrushRappi, centro, y, formatoCentrado);
                y = y + 25;

                // Línea decorativa inferior
                g.DrawString("".PadRight(anchoLinea, '='), 
                    fontParrafo, myBrushRappi, x, y);
                
                // ========== INFORMACIÓN DE EMPRESA ==========
                if (dtempresas.Rows.Count > 0)
                {
                    // Without a company row this block is skipped entirely and y is not advanced.
                    y = y + 20;
                    g.DrawString(dtempresas.Rows[0]["NombreComercial"].ToString().Trim().ToUpper(), 
                        fontTituloPrincipal, myBrush, centro, y, formatoCentrado);
                    
                    y = y + 18;
                    // The label shows gnumero, the ticket number passed to the constructor.
                    g.DrawString("CONTROL COCINA: " + gnumero,
                        fontParrafoBold, myBrush, centro, y, formatoCentrado);
                }

                // ========== INFORMACIÓN DEL PEDIDO ==========
                if (dtfactura.Rows.Count > 0)
                {
                    y = y + 25;
                    g.DrawString("".PadRight(anchoLinea, '-'), fontParrafo, myBrushGris, x, y);
                    
                    y = y + 20;
                    // The printed date is the moment of printing taken from DateTime.Now, not a
                    // value read from the ticket.
                    g.DrawString("FECHA: " + DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"),
                        fontParrafo, myBrush, x, y);
                    
                    y = y + 18;
                    g.DrawString("ID RAPPI: " + gorderIdRappi, 
                        fontParrafoBold, myBrushRappi, x, y);
                    
                    y = y + 18;
                    g.DrawString("VENDEDOR: " + dtfactura.Rows[0]["Nombres"].ToString().Trim(), 
                        fontParrafo, myBrush, x, y);
                    
                    y = y + 18;
                    g.DrawString("IMPRESORA: " + gimpresora, 
                        fontParrafoPeque, myBrushGris, x, y);

                    y = y + 22;
                    g.DrawString("".PadRight(anchoLinea, '-'), fontParrafo, myBrushGris, x, y);
                    
                    // ========== INFORMACIÓN DEL CLIENTE RAPPI ==========
                    y = y + 18;
                    g.DrawString("CLIENTE RAPPI", fontParrafoBold, myBrushRappi, x, y);
                    
                    y = y + 16;
                    g.DrawString("Nombre: " + dtfactura.Rows[0]["Cliente"].ToString().Trim(), 
                        fontParrafo, myBrush, x, y);
                    
                    // A NULL observation converts to an empty string, so both NULL and blank text
                    // skip this block.
                    if (!string.IsNullOrEmpty(dtfactura.Rows[0]["observaciones"].ToString().Trim()))
                    {
                        y = y + 18;
                        g.DrawString("OBSERVACIONES:", fontParrafoBold, myBrush, x, y);
                        y = y + 14;
                        g.DrawString("   " + dtfactura.Rows[0]["observaciones"].ToString().Trim(),
                            fontParrafoPeque, myBrush, x, y);
                    }

                    y = y + 22;
                    g.DrawString("ENTREGA RAPPI", fontParrafoBold, myBrushRappi, centro, y, formatoCentrado);
                }

                // ========== PRODUCTOS ==========
                y = y + 25;
                g.DrawString("".PadRight(anchoLinea, '='), fontParrafo, myBrushRappi, x, y);
                
                y = y + 18;
                g.DrawString("P R O D U C T O S", fontTituloPrincipal, myBrush, centro, y, formatoCentrado);
                
                y = y + 18;
                g.DrawString("".PadRight(anchoLinea, '='), fontParrafo, myBrushRappi, x, y);
                
                y = y + 16;
                g.DrawString("CANT    DESCRIPCIÓN", fontParrafoBold, myBrush, x, y);
                
                y = y + 16;
                g.DrawString("".PadRight(anchoLinea, '-'), fontParrafo, myBrushGris, x, y);

                // Each pass draws one item and then queries and draws that item's characteristics,
                // which costs one round trip per row.
                for (int i = 0; i < dtDetalle.Rows.Count; i++)
                {
                    y = y + 18;

                    // Cantidad
                    string cantidad = Math.Round(decimal.Parse(dtDetalle.Rows[i]["Cantidad"].ToString()), 0).ToString();
                    // Cantidad is parsed from its text with the current culture and rounded to
                    // whole units, so 2.50 becomes 2 because Math.Round on a decimal rounds to
                    // even. It is then left-padded to width 3 so quantities line up.
                    g.DrawString(cantidad.PadLeft(3), fontParrafoBold, myBrushRappi, x, y);

                    // Descripción con límite de caracteres
                    string descripcion = dtDetalle.Rows[i]["Descripcion"].ToString();
                    // A 30-character description prints its first 22 characters, then the
                    // remaining 8 on a second, smaller indented line. Descriptions of 23 to 28
                    // characters stay on a single line.
                    if (descripcion.Length > 28)
                    {
                        g.DrawString(descripcion.Substring(0, 22), fontParrafo, myBrush, (x + 35), y);
                        y = y + 14;
                        g.DrawString("    " + descripcion.Substring(22), fontParrafoPeque, myBrush, (x + 35), y);
                    }
                    else
                    {
                        g.DrawString(descripcion, fontParrafo, myBrush, (x + 35), y);
                    }

                    // ========== CARACTERÍSTICAS (COMPLEMENTOS RAPPI) ==========
                    dtComentarios.Reset();
                    // The Reset just before this clears the columns and rows left by the previous
                    // item, so characteristics never pile up across items.
                    adapter.SelectCommand.CommandText = @"
                        SELECT caracteristica 
                        FROM facturascaracteristicas 
                        WHERE numero = @numero AND idreferencia = @idreferencia AND idregistro = @idregistro";
                    // Items are matched by ticket number, reference and idregistro, which are the
                    // idreferencia and idregistro columns loaded by cargardetalle.
                    adapter.SelectCommand.Parameters.AddWithValue("numero", gnumero);
                    adapter.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalle.Rows[i]["IdReferencia"].ToString());
                    adapter.SelectCommand.Parameters.AddWithValue("idregistro", dtDetalle.Rows[i]["idregistro"].ToString());
                    adapter.Fill(dtComentarios);
                    adapter.SelectCommand.Parameters.Clear();

                    for (int ix = 0; ix < dtComentarios.Rows.Count; ix++)
                    {
                        // Blank or NULL characteristics are skipped; each one that is drawn moves
                        // y down 14.
                        if (!string.IsNullOrEmpty(dtComentarios.Rows[ix]["caracteristica"].ToString().Trim()))
                        {
                            y = y + 14;
                            g.DrawString("    ⚡ " + dtComentarios.Rows[ix]["caracteristica"].ToString(), 
                                fontParrafoPeque, myBrushRappi, (x + 35), y);
                        }
                    }
                }

                // ========== PIE ==========
                y = y + 25;
                // The footer goes directly after the last item, wherever y has reached.
                g.DrawString("".PadRight(anchoLinea, '='), fontParrafo, myBrushRappi, x, y);
                
                y = y + 15;
                g.DrawString("¡Pedido listo? Marcar como preparado en el sistema", 
                    fontParrafoPeque, myBrushGris, centro, y, formatoCentrado);

                myBrushRappi.Dispose();
                myBrush.Dispose();
                myBrushGris.Dispose();
            }
            catch (Exception ex)
            {
                // The error dialog opens from inside the print handler, so Print returns only
                // after the user closes it.
                SELRAZO.Formularios.frmErrores frmerrores = new frmErrores(ex);
                frmerrores.BringToFront();
                frmerrores.ShowDialog();
                frmerrores.Dispose();
            }
            finally
            {
                // The connection is closed only when it actually opened, since Open may have
                // failed.
                adapter?.Dispose();
                if (conexion.State == ConnectionState.Open)
                    conexion.Close();
                conexion?.Dispose();
                dtempresas?.Dispose();
                dtfactura?.Dispose();
                dtComentarios?.Dispose();
            }
        }

        /// <summary>
        /// Loads the item lines for gnumero that belong to gimpresora and whose comandaenviada flag
        /// in Ticket4 is NULL or 0. The lines are ordered by id and then idregistro, which sets the
        /// printed order. The query uses its own connection because it runs before any page exists.
        /// </summary>
        private void cargardetalle()
        {
            SqlConnection conexion = new SqlConnection();
            SqlDataAdapter adapter = new SqlDataAdapter();

            try
            {
                conexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                conexion.Open();

                adapter.SelectCommand = new SqlCommand();
                adapter.SelectCommand.Connection = conexion;
                adapter.SelectCommand.CommandText = @"
                    SELECT DISTINCT 
                        ffi.idreferencia as IdReferencia, 
                        ffi.descripcion as Descripcion, 
                        ffi.cantidad as Cantidad, 
                        f4.Valor, 
                        ffi.idregistro, 
                        ffi.tipo,
                        ffi.id
                    FROM facturasreferenciasimprimir ffi   
                    INNER JOIN Ticket4 f4 ON ffi.numero = f4.numero 
                                        AND ffi.id = f4.id 
                                        AND ffi.idreferencia = f4.idreferencia                                                                                                                                                                 
                    WHERE ffi.Numero = @numero 
                    AND ISNULL(f4.comandaenviada, 0) = 0  
                    AND ffi.nombreimpresora = @nombreimpresora 
                    ORDER BY ffi.id, ffi.idregistro";
                adapter.SelectCommand.Parameters.AddWithValue("numero", gnumero);
                adapter.SelectCommand.Parameters.AddWithValue("nombreimpresora", gimpresora);
                // DISTINCT collapses rows that would otherwise repeat through the join on Ticket4.
                adapter.Fill(dtDetalle);
                adapter.SelectCommand.Parameters.Clear();

                // With zero rows the default of 3 is kept, so the page is still sized and the
                // products section prints with headers only.
                if (dtDetalle.Rows.Count > 0)
                    cantidadregistros = dtDetalle.Rows.Count;
            }
            catch (Exception ex)
            {
                SELRAZO.Formularios.frmErrores frmerrores = new frmErrores(ex);
                frmerrores.BringToFront();
                frmerrores.ShowDialog();
                frmerrores.Dispose();
            }
            finally
            {
                adapter?.Dispose();
                if (conexion.State == ConnectionState.Open)
                    conexion.Close();
                conexion?.Dispose();
            }
        }
    }
}
