/*
 * Handles three jobs of the inventory exit form: the lot popup and new-row focus on the materials
 * grid, printing the saved exit as a fixed-width text ticket, and copying the exit into another
 * company's database as an inventory entry. Both buttons work from the exit number in txtNumero.
 * Printing rereads the company data, the header and the lines from the database, while the
 * transfer takes its lines straight from the grid's DataTable. bbGuardar.Enabled acts as the
 * edit-mode flag: the lot popup opens only while it is on, and the transfer runs only once it is
 * off. Errors in each handler are shown in frmErrores instead of being rethrown.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Configuration;
using System.Data.SqlClient;
using System.Net.Http;
using SELRAZO.ReglasNegocio;
using PC;
using RawPrint;
using DevExpress.XtraEditors;
using Newtonsoft.Json;
using DevExpress.XtraLayout;
using DevExpress.XtraGrid.Views.Grid;
using ExcelDataReader;
using DevExpress.XtraBars;
using System.Security.Cryptography;
using BarcodeLib;
using System.Drawing.Imaging;
using DIANCore;
using DevExpress.XtraPrinting;
using System.Data.OleDb;
using System.Net.Sockets;
using System.Web.Services;
using System.Security.Authentication;
using DevExpress.Data.Filtering;
using System.IO.Ports;
using ribiLicencia;
using Microsoft.VisualBasic.FileIO;


namespace SELRAZO.Formularios
{
    public partial class drarolorSalidas : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Shows popupLote when the user right-clicks a data row while the lot column is focused
        /// and the exit can still be edited. Clicks on headers or empty space, and clicks with any
        /// other column focused, produce no menu.
        /// </summary>
        private void vwMateriales_PopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
        {
            try
            {
                if (e.HitInfo.InRow)
                {
                    // A disabled save button means the exit is already stored, so lots can no
                    // longer be changed from here.
                    if (!bbGuardar.Enabled)
                        return;
                    
                    // Only the lot column gets the popup. The test compares the bound field name,
                    // so it must match "lote" exactly.
                    if (vwMateriales.FocusedColumn.FieldName != "lote")
                        return;
                    
                    DevExpress.XtraGrid.Views.Grid.GridView detailView = sender as DevExpress.XtraGrid.Views.Grid.GridView;
                    // Moves focus to the row under the pointer before the popup opens, so the
                    // focused row is the one that was clicked.
                    detailView.FocusedRowHandle = e.HitInfo.RowHandle;
                    DataRowView drReferencia = (DataRowView)vwMateriales.GetRow(e.HitInfo.RowHandle);
                    
                    // A null row means the handle has no data behind it, and no popup is shown.
                    if (drReferencia == null)
                        return;

                    // e.Point is relative to the grid, so it is converted to screen coordinates to
                    // place the popup at the mouse.
                    popupLote.ShowPopup(grdMateriales.PointToScreen(e.Point));
                }
            }
            catch (Exception ex)
            {
                // Any failure is shown modally in frmErrores, owned by this form, and the dialog
                // is disposed once it closes.
                SELRAZO.Formularios.frmErrores f = new SELRAZO.Formularios.frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }
        }

        /// <summary>
        /// Puts the cursor on IdReferencia when a new row starts, so entry begins with the item
        /// reference.
        /// </summary>
        private void vwMateriales_InitNewRow(object sender, DevExpress.XtraGrid.Views.Grid.InitNewRowEventArgs e)
        {
            vwMateriales.FocusedColumn = vwMateriales.Columns["IdReferencia"];
        }

        /// <summary>
        /// Builds the exit ticket as plain text and sends it raw to the printer, followed by a
        /// separate control string, with no preview. Company data, header and lines are read from
        /// the database by exit number, so only what is saved gets printed, not unsaved grid edits.
        /// </summary>
        private void bbImprimirTirilla_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SqlConnection Conexion = new SqlConnection();
            SqlDataAdapter SQLDataAdapter = new SqlDataAdapter();
            DataTable dtEmpresa = new DataTable();
            DataTable dtEncabezado = new DataTable();
            DataTable dtMateriales = new DataTable();
            PC.PCPrint pd = new PC.PCPrint();

            try
            {
                // Without an exit number there is nothing to look up, so the handler stops before
                // connecting. The finally block still runs and disposes the unused objects.
                if (string.IsNullOrEmpty(txtNumero.Text))
                    return;

                // The connection comes from the globalConexion entry in the application config. If
                // that entry is missing, the indexer returns null, the property access throws, and
                // the error dialog reports it.
                Conexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                Conexion.Open();

                SQLDataAdapter.SelectCommand = new SqlCommand();
                SQLDataAdapter.SelectCommand.Connection = Conexion;

                // Reads the company block for the ticket heading. Only the first row is used, and
                // with no rows the heading is skipped.
                SQLDataAdapter.SelectCommand.CommandText = string.Format(@"SELECT te.Nit, te.RazonSocial, te.NombreComercial, te.Direccion, te.Telefono, te.Celular, te.Logo, te.email, te.TipoEmpresa, (SELECT TOP 1 descripcion from tipoempresa where codigo=te.TipoEmpresa) as descriptipoempresa
                                                                        FROM InformacionEmpresa te");
                SQLDataAdapter.Fill(dtEmpresa);
                // One adapter and command serve all three queries. Clearing the parameters stops
                // the next AddWithValue from adding a second parameter with the same name.
                SQLDataAdapter.SelectCommand.Parameters.Clear();

                // The left join keeps the header even when its user row is missing. Of these
                // columns, only Fecha is printed.
                SQLDataAdapter.SelectCommand.CommandText = string.Format(@"select   en.IdUsuario, UPPER(u.Descripcion) as Usuario, en.Fecha,  en.Anulado
                                                                        from Salidas1 en 
                                                                        left JOIN Usuarios u on u.IdUsuario=en.IdUsuario  
                                                                        where en.Numero=@numero");
                // The exit number is bound as a parameter, not concatenated into the SQL, here and
                // in the lines query.
                SQLDataAdapter.SelectCommand.Parameters.AddWithValue("numero", txtNumero.Text);
                SQLDataAdapter.Fill(dtEncabezado);
                SQLDataAdapter.SelectCommand.Parameters.Clear();
                
                // SubTotal is computed in SQL as Cantidad times Valor, and the lines come back in
                // ID order.
                SQLDataAdapter.SelectCommand.CommandText = string.Format(@"select IdReferencia, Descripcion, Cantidad, Valor,  (Cantidad * Valor) as SubTotal	
		                                                            from Salidas2
		                                                            where Numero=@numero 
		                                                            order by ID");
                SQLDataAdapter.SelectCommand.Parameters.AddWithValue("numero", txtNumero.Text);
                SQLDataAdapter.Fill(dtMateriales);
                SQLDataAdapter.SelectCommand.Parameters.Clear();

                // The printer is chosen in two layers: first the user's printer from clsUsuario,
                // then the nombreimpresorafacturas setting, which overrides it when present. With
                // neither, PCPrint keeps its default printer name.
                string nombreimpresora = ReglasNegocio.clsUsuario.nombreimpresora(drarolorLogin.IdUsuario);

                if (nombreimpresora != "")
                {
                    pd.PrinterSettings.PrinterName = nombreimpresora;
                }

                var nombreimpresorafacturas = System.Configuration.ConfigurationManager.AppSettings["nombreimpresorafacturas"];

                // An empty or missing setting leaves the user's printer in place.
                if (!string.IsNullOrEmpty(nombreimpresorafacturas))
                {
                    pd.PrinterSettings.PrinterName = nombreimpresorafacturas;
                }

                // The memo editor serves only as a text buffer for the ticket and is never
                // displayed.
                var txtImpresionDatafono = new DevExpress.XtraEditors.MemoEdit();
                string cadenaimpresion = "";

                decimal totalImpresion = 0;
                decimal totalUnidades = 0;

                int tamano = 39;
                // The line width in characters comes from the printer's configured margin and is
                // clamped to 32–48, so the initial 39 is always replaced. A printer reporting 80
                // prints at 48; one reporting 20 prints at 32.
                tamano = ReglasNegocio.clsImpresoras.margeimpresora(pd.PrinterSettings.PrinterName);

                if (tamano > 48)
                    tamano = 48;

                if (tamano < 32)
                    tamano = 32;

                if (dtEmpresa.Rows.Count > 0)
                {
                    cadenaimpresion = dtEmpresa.Rows[0]["NombreComercial"].ToString();
                    // Centres each heading line. The inner format right-aligns the text in (width
                    // + length) / 2 columns, and the outer one pads it to the full width. With
                    // width 40 and a 10-character name, right-aligning in 25 gives 15 spaces and
                    // then the name, padded to 40. Text longer than the width is not cut.
                    txtImpresionDatafono.Text += string.Format("{0,-" + tamano + "}", string.Format("{0," + ((tamano + cadenaimpresion.Length) / 2).ToString() + "}", cadenaimpresion)) + Environment.NewLine;

                    cadenaimpresion = "NIT: " + dtEmpresa.Rows[0]["Nit"].ToString();
                    txtImpresionDatafono.Text += string.Format("{0,-" + tamano + "}", string.Format("{0," + ((tamano + cadenaimpresion.Length) / 2).ToString() + "}", cadenaimpresion)) + Environment.NewLine;

                    cadenaimpresion = dtEmpresa.Rows[0]["RazonSocial"].ToString();
                    txtImpresionDatafono.Text += string.Format("{0,-" + tamano + "}", string.Format("{0," + ((tamano + cadenaimpresion.Length) / 2).ToString() + "}", cadenaimpresion)) + Environment.NewLine;

                    cadenaimpresion = dtEmpresa.Rows[0]["Direccion"].ToString();
                    txtImpresionDatafono.Text += string.Format("{0,-" + tamano + "}", string.Format("{0," + ((tamano + cadenaimpresion.Length) / 2).ToString() + "}", cadenaimpresion)) + Environment.NewLine;

                    // Phone and mobile lines appear only when the column has text; a DBNull value
                    // reads as empty and is skipped as well.
                    if (dtEmpresa.Rows[0]["Telefono"].ToString() != "")
                    {
                        cadenaimpresion = "TELEFONO: " + dtEmpresa.Rows[0]["Telefono"].ToString();
                        txtImpresionDatafono.Text += string.Format("{0,-" + tamano + "}", string.Format("{0," + ((tamano + cadenaimpresion.Length) / 2).ToString() + "}", cadenaimpresion)) + Environment.NewLine;
                    }

                    if (dtEmpresa.Rows[0]["Celular"].ToString() != "")
                    {
                        cadenaimpresion = "CELULAR: " + dtEmpresa.Rows[0]["Celular"].ToString();
                        txtImpresionDatafono.Text += string.Format("{0,-" + tamano + "}", string.Format("{0," + ((tamano + cadenaimpresion.Length) / 2).ToString() + "}", cadenaimpresion)) + Environment.NewLine;
                    }
                }

                // PadRight fills with '=' up to the line width, so the rule spans the full width
                // whatever width was chosen.
                txtImpresionDatafono.Text += "===".PadRight(tamano, '=') + Environment.NewLine;

                cadenaimpresion = "SALIDA INVENTARIO";
                txtImpresionDatafono.Text += string.Format("{0,-" + tamano + "}", string.Format("{0," + ((tamano + cadenaimpresion.Length) / 2).ToString() + "}", cadenaimpresion)) + Environment.NewLine;

                cadenaimpresion = "NUMERO: " + txtNumero.Text;
                txtImpresionDatafono.Text += cadenaimpresion + Environment.NewLine;

                // The date line appears only if the exit header was found. An unknown number still
                // prints the heading, the number and any matching lines.
                if (dtEncabezado.Rows.Count > 0)
                {
                    cadenaimpresion = "FECHA:  " + dtEncabezado.Rows[0]["Fecha"].ToString();
                    txtImpresionDatafono.Text += cadenaimpresion + Environment.NewLine;
                    txtImpresionDatafono.Text += "---".PadRight(tamano, '-') + Environment.NewLine;
                }
            
                txtImpresionDatafono.Text += "==".PadRight(tamano, '=') + Environment.NewLine;
                // The header column widths add up to the line width: 8 for quantity, width − 18
                // for description and 10 for value. At width 48 that is 8 + 30 + 10.
                txtImpresionDatafono.Text += "CANT".PadRight(8) +
                    "|DESCRIPCION".PadRight(30 - (48 - tamano)) +
                    "|VALOR".PadRight(10) + Environment.NewLine;

                txtImpresionDatafono.Text += "-----".PadRight(tamano, '-') + Environment.NewLine;
                int numdecimal = 0;

                // Widths above 32 print one line per item. Exactly 32, the only smaller value left
                // after clamping, uses the two-line layout in the else branch.
                if (tamano > 32)
                {
                    // Quantity decimals come from drarolorLogin.NumDecimalInventario. A
                    // non-numeric value throws here and ends in the error dialog with nothing
                    // printed.
                    numdecimal = int.Parse(drarolorLogin.NumDecimalInventario);

                    for (int i = 0; i < dtMateriales.Rows.Count; i++)
                    {
                        // Descriptions of up to width − 19 characters print whole; longer ones are
                        // cut to width − 19. Both are then padded to width − 18, which leaves at
                        // least one space before the value. At width 48 the cut falls at 29
                        // characters.
                        if (dtMateriales.Rows[i]["Descripcion"].ToString().Length <= (29 - (48 - tamano)))
                        {
                            // The quantity uses the currency format with the configured decimals
                            // and the subtotal uses it with none, both following the current
                            // culture.
                            txtImpresionDatafono.Text += decimal.Parse(dtMateriales.Rows[i]["Cantidad"].ToString()).ToString(string.Format("c{0}", numdecimal)).PadRight(8) +
                                                        dtMateriales.Rows[i]["Descripcion"].ToString().PadRight(30 - (48 - tamano)) +
                                                        "$ " + decimal.Parse(dtMateriales.Rows[i]["SubTotal"].ToString()).ToString("c0").PadRight(9) + Environment.NewLine;
                        }
                        else
                        {
                            txtImpresionDatafono.Text += decimal.Parse(dtMateriales.Rows[i]["Cantidad"].ToString()).ToString(string.Format("c{0}", numdecimal)).PadRight(8) +
                                                       dtMateriales.Rows[i]["Descripcion"].ToString().Substring(0, (29 - (48 - tamano))).PadRight(30 - (48 - tamano)) +
                                                        "$ " + decimal.Parse(dtMateriales.Rows[i]["SubTotal"].ToString()).ToString("c0").PadRight(9) + Environment.NewLine;
                        }

                        // Totals are summed from the parsed row values, not from the rounded
                        // printed text, so decimals hidden by the format still count.
                        totalImpresion += decimal.Parse(dtMateriales.Rows[i]["SubTotal"].ToString());
                        totalUnidades += decimal.Parse(dtMateriales.Rows[i]["Cantidad"].ToString());
                    }
                }
                else
                {
                    // At 32 columns each item takes two lines. The first holds the quantity in 4
                    // columns and the description padded or cut to 28. The second holds the
                    // subtotal, indented by 20 spaces. Quantities show no decimals in this layout.
                    for (int i = 0; i < dtMateriales.Rows.Count; i++)
                    {
                        if (dtMateriales.Rows[i]["Descripcion"].ToString().Length <= 28)
                        {
                            txtImpresionDatafono.Text += decimal.Parse(dtMateriales.Rows[i]["Cantidad"].ToString()).ToString("c0").PadRight(4) +
                                                       dtMateriales.Rows[i]["Descripcion"].ToString().PadRight(28) + Environment.NewLine;

                            txtImpresionDatafono.Text += " ".PadRight(20) + "$ " + decimal.Parse(dtMateriales.Rows[i]["SubTotal"].ToString()).ToString("c0") + Environment.NewLine;
                        }
                        else
                        {
                            // Descriptions longer than 28 characters are cut to 28; the quantity
                            // is formatted as in the short case.
                            txtImpresionDatafono.Text += string.Format("{0:c}", decimal.Parse(dtMateriales.Rows[i]["Cantidad"].ToString()).ToString("c0")).PadRight(4) +
                                                        dtMateriales.Rows[i]["Descripcion"].ToString().Substring(0, 28).PadRight(28) + Environment.NewLine;

                            txtImpresionDatafono.Text += " ".PadRight(20) + "$ " + decimal.Parse(dtMateriales.Rows[i]["SubTotal"].ToString()).ToString("c0") + Environment.NewLine;
                        }

                        totalImpresion += decimal.Parse(dtMateriales.Rows[i]["SubTotal"].ToString());
                        totalUnidades += decimal.Parse(dtMateriales.Rows[i]["Cantidad"].ToString());
                    }
                }

                txtImpresionDatafono.Text += "---".PadRight(tamano, '-') + Environment.NewLine;

                // The label is padded to width − 14 so the amounts line up; at width 48 the "$ "
                // starts at column 35. Units use the same no-decimal currency format as the
                // amounts.
                cadenaimpresion = "UNIDADES: ".PadRight(34 - (48 - tamano)) + "$ " + totalUnidades.ToString("c0");
                txtImpresionDatafono.Text += cadenaimpresion + Environment.NewLine;

                cadenaimpresion = "TOTAL: ".PadRight(34 - (48 - tamano)) + "$ " + totalImpresion.ToString("c0");
                txtImpresionDatafono.Text += cadenaimpresion.PadRight(tamano) + Environment.NewLine;

                txtImpresionDatafono.Text += "-----".PadRight(tamano, '-') + Environment.NewLine;

                // These four lines, each holding character 29, are part of the ticket text and
                // come after the closing rule, before CharCut is sent.
                txtImpresionDatafono.Text += Convert.ToString((char)29) + Environment.NewLine;
                txtImpresionDatafono.Text += Convert.ToString((char)29) + Environment.NewLine;
                txtImpresionDatafono.Text += Convert.ToString((char)29) + Environment.NewLine;
                txtImpresionDatafono.Text += Convert.ToString((char)29) + Environment.NewLine;

                // GS and ESC are the raw control characters used to build CharCut, which is sent
                // as its own job after the ticket text.
                Char GS = (Char)29;
                Char ESC = (Char)27;
                string CharCut = "";

                CharCut += ESC + "@";
                CharCut += GS + "V\u0001";

                // Both sends go to the printer name resolved above, the ticket text first and
                // CharCut second.
                RawPrinterHelper.SendStringToPrinter(pd.PrinterSettings.PrinterName, txtImpresionDatafono.Text);
                RawPrinterHelper.SendStringToPrinter(pd.PrinterSettings.PrinterName, CharCut);

                txtImpresionDatafono.Dispose();
            }
            catch (Exception ex)
            {
                SELRAZO.Formularios.frmErrores f = new SELRAZO.Formularios.frmErrores(ex);
                f.BringToFront();
                f.ShowDialog();
                f.Dispose();
            }
            finally
            {
                // Runs on every path, early return included. The connection is closed only if it
                // was opened, then the adapter, tables and print document are released.
                if (Conexion.State == ConnectionState.Open)
                    Conexion.Close();

                SQLDataAdapter.Dispose();
                Conexion.Dispose();
                dtMateriales.Dispose();
                dtEmpresa.Dispose();
                dtEncabezado.Dispose();
                pd.Dispose();
            }
        }

        /// <summary>
        /// Copies a saved exit into another company's database as an inventory entry. The user
        /// picks the target company, consecutive and warehouse; then any missing item references
        /// are created there, the entry is saved with this exit's lines and totals, and the new
        /// entry number is stored on the exit.
        /// </summary>
        private void btnTrasladar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataTable dtDetalle = new DataTable();
            DataTable dtReferencia = new DataTable();
            DataTable dtCompuestos = new DataTable();
            DataTable dtComponentes = new DataTable();

            try
            {
                // Together with the next three checks, this requires a numbered exit that has no
                // transfer yet, is already saved (save disabled) and is not annulled. Each failed
                // check returns silently, with no message.
                if (string.IsNullOrEmpty(txtNumero.Text))
                    return;

                if (!string.IsNullOrEmpty(txtNumTraslado.Text))
                    return;

                if (bbGuardar.Enabled)
                    return;

                if (chkAnulado.Checked)
                    return;

                // The grid's own DataTable is used, not a copy, so changes below, such as blanking
                // ID, happen on the rows bound to the grid.
                dtDetalle = grdMateriales.DataSource as System.Data.DataTable;

                if (!(dtDetalle.Rows.Count > 0))
                    return;

                // Users without this permission get a warning here and stop before any selection
                // dialog opens.
                if (!clsUsuario.puedeverotrasempresas(drarolorLogin.IdUsuario))
                {
                    System.Windows.Forms.MessageBox.Show("Señor usuario, usted no tiene permiso para trasladar", this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    return;
                }

                // A list of target companies is required; with none configured the user is warned
                // and nothing opens.
                DataTable dt = ReglasNegocio.clsRutaBDEmpresas.Seleccionar();

                if (!(dt.Rows.Count > 0))
                {
                    System.Windows.Forms.MessageBox.Show("No se encontro empresa a trasladar", this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    return;
                }

                // The company picker opens in "traslado" mode. A null or empty selection means the
                // user cancelled, and the handler ends without changes.
                drarolorSeleccionarRutaEmpresas f = new drarolorSeleccionarRutaEmpresas("traslado");
                f.BringToFront();
                f.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                f.ShowDialog();

                if (f.drRegistrosSeleccionados == null)
                {
                    f.Dispose();
                    return;
                }

                if (f.drRegistrosSeleccionados.Rows.Count == 0)
                {
                    f.Dispose();
                    return;
                }

                string bodegadestino = "";
                string idcons = "";
                // Only the first selected company is used. Its rutabd value goes to every later
                // dialog and save so that they work against the target database.
                string rutabdver = f.drRegistrosSeleccionados.Rows[0]["rutabd"].ToString();

                // Lists consecutives of type "EN" in the target database; the chosen id numbers
                // the new entry there. An empty id means the user cancelled.
                SELRAZO.Formularios.drarolorConsecutivosSeleccion g = new SELRAZO.Formularios.drarolorConsecutivosSeleccion("EN",rutabdver);
                g.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                g.ShowDialog();

                idcons = g.propidconsecutivo;

                if (string.IsNullOrEmpty(idcons))
                    return;

                // The warehouse list also comes from the target database, and the chosen id is
                // passed to the entry save as the destination warehouse.
                SELRAZO.Formularios.drarolorBodegaSeleccion h = new Formularios.drarolorBodegaSeleccion(rutabdver);
                h.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                h.ShowDialog();

                bodegadestino = h.propidbodega;

                if (string.IsNullOrEmpty(bodegadestino))
                    return;

                // Last chance to cancel, with the question naming the target company. Nothing has
                // been written to either database before this point.
                if (System.Windows.Forms.MessageBox.Show(string.Format("¿Está seguro de realizar el traslado a la empresa {0} ?", f.drRegistrosSeleccionados.Rows[0]["nombre"].ToString()), this.Text, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                    return;

                for (int i = 0; i < dtDetalle.Rows.Count; i++)
                {
                    // ID is blanked on every line, so the rows carry no ID from this exit when
                    // they are passed to clsEntradas.Guardar.
                    dtDetalle.Rows[i]["ID"] = "";
                    //*************primero validamos si en la base de datos existe la referencia **************
                    if (!clsReferencias.ExisteReferencia(dtDetalle.Rows[i]["IdReferencia"].ToString(), rutabdver))
                    {
                        //************* si no existe ella en la base de datos nos devolvemos por su informacion*********
                        dtReferencia = ReglasNegocio.clsReferencias.Seleccionar(dtDetalle.Rows[i]["IdReferencia"].ToString());
                        // When the reference is missing from the source as well, no copy is
                        // attempted, but the line still goes into the entry.
                        if (dtReferencia.Rows.Count > 0)
                        {
                            // The compound and component tables are read from the source database
                            // and handed to Guardar with the rest of the reference.
                            dtCompuestos = ReglasNegocio.clsReferencias.SeleccionarCompuesto(dtDetalle.Rows[i]["IdReferencia"].ToString());
                            dtComponentes = clsReferencias.ConsultarComponentes(dtDetalle.Rows[i]["IdReferencia"].ToString());
                            
                            // ManejaInventario is parsed strictly; an empty value throws instead
                            // of defaulting to false.
                            bool manejainventario = bool.Parse(dtReferencia.Rows[0]["ManejaInventario"].ToString());
                            
                            int tarifa;

                            // The IBUA rate becomes 0 when it is DBNull, empty or not a whole
                            // number; for example, "12.5" gives 0.
                            if (Convert.IsDBNull(dtReferencia.Rows[0]["imp_ibua_tarifa"]) || string.IsNullOrEmpty(dtReferencia.Rows[0]["imp_ibua_tarifa"].ToString()))
                            {
                                tarifa = 0;
                            }
                            else
                            {                                
                                if (!int.TryParse(dtReferencia.Rows[0]["imp_ibua_tarifa"].ToString(), out tarifa))
                                {
                                    tarifa = 0;
                                }

                            }

                            // Saves the reference into the target database (rutabdver) using the
                            // source values. Empty optional flags become false, empty hours 00:00
                            // and an empty expiry date today. Empty colours, lot method, tax class
                            // and cost type take fixed defaults. Fields such as StockMinimo, IVA,
                            // Estado and the Desde/Hasta ranges have no default, so an empty value
                            // throws and the transfer stops before the entry is saved.
                            string retorno = clsReferencias.Guardar(dtDetalle.Rows[i]["IdReferencia"].ToString(),
                                             dtReferencia.Rows[0]["Referencia"].ToString(),
                                             dtReferencia.Rows[0]["IdGrupo"].ToString(),
                                                dtReferencia.Rows[0]["IdUnidad"].ToString(),                                               
                                             float.Parse(dtReferencia.Rows[0]["StockMinimo"].ToString()),
                                             float.Parse(dtReferencia.Rows[0]["StockMaximo"].ToString()),
                                             double.Parse(Convert.IsDBNull(dtReferencia.Rows[0]["Costo"]) ? "0" : dtReferencia.Rows[0]["Costo"].ToString()),
                                             double.Parse(Convert.IsDBNull(dtReferencia.Rows[0]["PrecioVenta1"]) ? "0" : dtReferencia.Rows[0]["PrecioVenta1"].ToString()),
                                             double.Parse(Convert.IsDBNull(dtReferencia.Rows[0]["PrecioVenta2"]) ? "0" : dtReferencia.Rows[0]["PrecioVenta2"].ToString()),
                                             double.Parse(Convert.IsDBNull(dtReferencia.Rows[0]["PrecioVenta3"]) ? "0" : dtReferencia.Rows[0]["PrecioVenta3"].ToString()),
                                             double.Parse(Convert.IsDBNull(dtReferencia.Rows[0]["PrecioVenta4"]) ? "0" : dtReferencia.Rows[0]["PrecioVenta4"].ToString()),
                                             dtReferencia.Rows[0]["Ubicacion"].ToString(),
                                             dtReferencia.Rows[0]["IdCentroCosto"].ToString(),
                                             dtReferencia.Rows[0]["RutaImagen"].ToString(),
                                             dtReferencia.Rows[0]["ReferenciaProveedor"].ToString(),
                                             float.Parse(dtReferencia.Rows[0]["IVA"].ToString()),
                                             float.Parse(dtReferencia.Rows[0]["Descuento"].ToString()),
                                             bool.Parse(dtReferencia.Rows[0]["Estado"].ToString()),
                                             bool.Parse(dtReferencia.Rows[0]["Tipo"].ToString()),
                                             int.Parse(dtReferencia.Rows[0]["Desde1"].ToString()),
                                             int.Parse(dtReferencia.Rows[0]["Desde2"].ToString()),
                                             int.Parse(dtReferencia.Rows[0]["Desde3"].ToString()),
                                             int.Parse(dtReferencia.Rows[0]["Desde4"].ToString()),
                                             int.Parse(dtReferencia.Rows[0]["Hasta1"].ToString()),
                                             int.Parse(dtReferencia.Rows[0]["Hasta2"].ToString()),
                                             int.Parse(dtReferencia.Rows[0]["Hasta3"].ToString()),
                                             int.Parse(dtReferencia.Rows[0]["Hasta4"].ToString()),
                                             dtReferencia.Rows[0]["IdConceptoContable"].ToString(),
                                             dtCompuestos,
                                             manejainventario,
                                             dtReferencia.Rows[0]["Homologacion"].ToString(),
                                             !(dtReferencia.Rows[0]["PrecioVentaDolar"].ToString() == "") && bool.Parse(dtReferencia.Rows[0]["PrecioVentaDolar"].ToString()),
                                             "",
                                             !(dtReferencia.Rows[0]["Compuesto"].ToString() == "") && bool.Parse(dtReferencia.Rows[0]["Compuesto"].ToString()),
                                             float.Parse(Convert.IsDBNull(dtReferencia.Rows[0]["Comision"]) ? "0" : dtReferencia.Rows[0]["Comision"].ToString()),
                                             "",
                                             null,
                                             null,
                                             dtComponentes,
                                             dtReferencia.Rows[0]["idsubgrupo"].ToString(),
                                             float.Parse(Convert.IsDBNull(dtReferencia.Rows[0]["impoconsumo"]) ? "0" : dtReferencia.Rows[0]["impoconsumo"].ToString()),
                                             dtReferencia.Rows[0]["idlinea"].ToString(),
                                             dtReferencia.Rows[0]["IdUnidadpcc"].ToString(),
                                             int.Parse(Convert.IsDBNull(dtReferencia.Rows[0]["porcrentabilidad"]) ? "0" : dtReferencia.Rows[0]["porcrentabilidad"].ToString()),
                                             false,
                                             float.Parse(Convert.IsDBNull(dtReferencia.Rows[0]["porcpreciov1"]) ? "0" : dtReferencia.Rows[0]["porcpreciov1"].ToString()), 
                                             float.Parse(Convert.IsDBNull(dtReferencia.Rows[0]["porcpreciov2"]) ? "0" : dtReferencia.Rows[0]["porcpreciov2"].ToString()), 
                                             float.Parse(Convert.IsDBNull(dtReferencia.Rows[0]["porcpreciov3"]) ? "0" : dtReferencia.Rows[0]["porcpreciov3"].ToString()), 
                                             float.Parse(Convert.IsDBNull(dtReferencia.Rows[0]["porcpreciov4"]) ? "0" : dtReferencia.Rows[0]["porcpreciov4"].ToString()),
                                             dtReferencia.Rows[0]["tipocosto"].ToString()=="" ? "1" :dtReferencia.Rows[0]["tipocosto"].ToString(),
                                             false,
                                             dtReferencia.Rows[0]["modelos"].ToString(),
                                             !(dtReferencia.Rows[0]["manejaseriales"].ToString() == "") && bool.Parse(dtReferencia.Rows[0]["manejaseriales"].ToString()),
                                             !(dtReferencia.Rows[0]["metalcontrolado"].ToString() == "") && bool.Parse(dtReferencia.Rows[0]["metalcontrolado"].ToString()),
                                             dtReferencia.Rows[0]["idgrupocaracteristica"].ToString(),
                                             DateTime.Parse(dtReferencia.Rows[0]["horainicio"].ToString() == "" ? "00:00" : dtReferencia.Rows[0]["horainicio"].ToString()).TimeOfDay,
                                             DateTime.Parse(dtReferencia.Rows[0]["horafin"].ToString() == "" ? "00:00" : dtReferencia.Rows[0]["horafin"].ToString()).TimeOfDay,
                                             !(dtReferencia.Rows[0]["lunes"].ToString() == "") && bool.Parse(dtReferencia.Rows[0]["lunes"].ToString()),
                                             !(dtReferencia.Rows[0]["martes"].ToString() == "") && bool.Parse(dtReferencia.Rows[0]["martes"].ToString()),
                                             !(dtReferencia.Rows[0]["miercoles"].ToString() == "") && bool.Parse(dtReferencia.Rows[0]["miercoles"].ToString()),
                                             !(dtReferencia.Rows[0]["jueves"].ToString() == "") && bool.Parse(dtReferencia.Rows[0]["jueves"].ToString()),
                                             !(dtReferencia.Rows[0]["viernes"].ToString() == "") && bool.Parse(dtReferencia.Rows[0]["viernes"].ToString()),
                                             !(dtReferencia.Rows[0]["sabado"].ToString() == "") && bool.Parse(dtReferencia.Rows[0]["sabado"].ToString()),
                                             !(dtReferencia.Rows[0]["domingo"].ToString() == "") && bool.Parse(dtReferencia.Rows[0]["domingo"].ToString()),
                                             dtReferencia.Rows[0]["listapreciohorafeliz"].ToString()=="" ? 0 : int.Parse(dtReferencia.Rows[0]["listapreciohorafeliz"].ToString()),
                                             !(dtReferencia.Rows[0]["productoagotado"].ToString() == "") && bool.Parse(dtReferencia.Rows[0]["productoagotado"].ToString()),
                                             dtReferencia.Rows[0]["colorboton"].ToString()=="" ? "WhiteSmoke" : dtReferencia.Rows[0]["colorboton"].ToString(),
                                             dtReferencia.Rows[0]["colorletra"].ToString() == "" ? "Black" : dtReferencia.Rows[0]["colorletra"].ToString(),
                                             dtReferencia.Rows[0]["nombreimpresora"].ToString(),
                                             dtReferencia.Rows[0]["nombreimpresora2"].ToString(),
                                             dtReferencia.Rows[0]["numtoques"].ToString()=="" ? 0 : int.Parse(dtReferencia.Rows[0]["numtoques"].ToString()),
                                             rutabdver,
                                             !(dtReferencia.Rows[0]["modificaprecio"].ToString() == "") && bool.Parse(dtReferencia.Rows[0]["modificaprecio"].ToString()),
                                             !(dtReferencia.Rows[0]["pidevendedor"].ToString() == "") && bool.Parse(dtReferencia.Rows[0]["pidevendedor"].ToString()),
                                             dtReferencia.Rows[0]["numtoquesminimo"].ToString()=="" ? 0 : int.Parse(dtReferencia.Rows[0]["numtoquesminimo"].ToString()),
                                             decimal.Parse(dtReferencia.Rows[0]["costoreal"].ToString()=="" ? "0" : dtReferencia.Rows[0]["costoreal"].ToString()),
                                             DateTime.Parse(dtReferencia.Rows[0]["fechavencimiento"].ToString()=="" ? DateTime.Now.ToString() : dtReferencia.Rows[0]["fechavencimiento"].ToString()),
                                             dtReferencia.Rows[0]["idbodega"].ToString(),
                                             !(dtReferencia.Rows[0]["manejalotes"].ToString() == "") && bool.Parse(dtReferencia.Rows[0]["manejalotes"].ToString()),
                                             !(dtReferencia.Rows[0]["manejavencimiento"].ToString() == "") && bool.Parse(dtReferencia.Rows[0]["manejavencimiento"].ToString()),                                             
                                             dtReferencia.Rows[0]["metodolote"].ToString()=="" ? "N" : dtReferencia.Rows[0]["metodolote"].ToString(),
                                             dtReferencia.Rows[0]["registroinvima"].ToString(),
                                             dtReferencia.Rows[0]["clasificacionimpuesto"].ToString()=="" ? "n" : dtReferencia.Rows[0]["clasificacionimpuesto"].ToString(),
                                             dtReferencia.Rows[0]["nombreimpresora3"].ToString(),
                                             dtReferencia.Rows[0]["nombreimpresora4"].ToString(),
                                             dtReferencia.Rows[0]["nombreimpresora5"].ToString(),
                                             dtReferencia.Rows[0]["nombreimpresora6"].ToString(),
                                             dtReferencia.Rows[0]["nombreimpresora7"].ToString(),
                                             dtReferencia.Rows[0]["manifiesto"].ToString(),
                                             dtReferencia.Rows[0]["facturacompra"].ToString(),
                                             decimal.Parse(dtReferencia.Rows[0]["ipc"].ToString()==""? "0" : dtReferencia.Rows[0]["ipc"].ToString()),
                                             decimal.Parse(dtReferencia.Rows[0]["imp_icui"].ToString() == "" ? "0" : dtReferencia.Rows[0]["imp_icui"].ToString()),
                                             decimal.Parse(dtReferencia.Rows[0]["imp_ibua"].ToString() == "" ? "0" : dtReferencia.Rows[0]["imp_ibua"].ToString()),
                                             tarifa,
                                             decimal.Parse(dtReferencia.Rows[0]["imp_ibua_ml"].ToString() == "" ? "0" : dtReferencia.Rows[0]["imp_ibua_ml"].ToString()),
                                             !(dtReferencia.Rows[0]["prioridadimpresorasalon"].ToString() == "") && bool.Parse(dtReferencia.Rows[0]["prioridadimpresorasalon"].ToString()),
                                             "",
                                             decimal.Parse(dtReferencia.Rows[0]["desperdicio"].ToString()==""? "0" : dtReferencia.Rows[0]["desperdicio"].ToString()),
                                             !(dtReferencia.Rows[0]["Rappi"].ToString() == "") && bool.Parse(dtReferencia.Rows[0]["Rappi"].ToString()),
                                             double.Parse(Convert.IsDBNull(dtReferencia.Rows[0]["PrecioVentaRappi"]) ? "0" : dtReferencia.Rows[0]["PrecioVentaRappi"].ToString()));
                            
                        }
                    }
                }


                //**************datos cabecera*********
                string numtraslado = clsEntradas.Guardar(rutabdver,
                                                            idcons,
                                                            "",
                                                            false,
                                                            bodegadestino,
                                                            "",
                                                            "",
                                                            "Traslado de enventario - N°: " + txtNumero.Text + "  -  " + clsEmpresas.nombrecomercial(),
                                                            dtDetalle,
                                                            "",
                                                            null,
                                                            DateTime.Now,
                                                            "",
                                                            decimal.Parse(txtTotalAntesDescuento.EditValue.ToString()),
                                                            decimal.Parse(txtValorIVA.EditValue.ToString()),
                                                            decimal.Parse(txtTotalImpoconsumo.EditValue.ToString()),
                                                            decimal.Parse(txtTotalIPC.EditValue.ToString()),
                                                            decimal.Parse(txtTotalIBUA.EditValue.ToString()),
                                                            decimal.Parse(txtTotalICUI.EditValue.ToString()),
                                                            decimal.Parse(txtTotalDocumento.EditValue.ToString()));

                // By this point the entry has been saved in the target database with this exit's
                // grid lines, the chosen consecutive and warehouse, a note holding the exit number
                // and this company's trade name, and totals parsed from the form's total editors.
                // The returned entry number is now stored on this exit as its transfer number.
                clsSalidas.ActualizarNumTraslado(txtNumero.Text, numtraslado);

                // The exit is reloaded after its transfer number is stored. The guard on
                // txtNumTraslado at the top refuses a transfer whenever that box holds a number.
                CargarSalida(txtNumero.Text);

                System.Windows.Forms.MessageBox.Show("Traslado generado exitosamente.", this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);

            }
            catch (Exception ex)
            {
                SELRAZO.Formularios.frmErrores f = new SELRAZO.Formularios.frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }
            finally
            {
                // dtDetalle is bound to the grid, so it is left out when the lookup tables are
                // disposed.
                dtReferencia.Dispose();
                dtCompuestos.Dispose();
                dtComponentes.Dispose();
            }
        }

        /// <summary>
        /// Standard form disposal: designer components are released only on explicit disposal, and
        /// then the base RibbonForm cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
