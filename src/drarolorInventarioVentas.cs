/*
 * Builds a per-product quantity summary over a date range from one of four document kinds
 * (supplier purchases, special entries, special exits or sales invoices) read from SQL Server,
 * shows it in a grid, and can export it to Excel or print it as plain text on a raw printer. On
 * load the form sets a default range, fills the printer list and runs the first query; the
 * Consultar button runs it again with the current choices. CargarReporte first asks
 * ValidarPermisos whether the start date may be viewed, then gets its connection string from
 * ConfigurarConexion, and picks the SQL by the radio group's value. The constructor sets bd_Admin
 * and nombre_reporte, which later decide the connection source and the permission lookup. Export
 * and printing read what the grid holds, so they reflect the last query that succeeded. Errors are
 * shown in a frmErrores dialog and are not passed on.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Configuration;
using System.Data.SqlClient;
using DevExpress.Export;
using DevExpress.XtraEditors.Repository;
using DevExpress.Export.Xl;
using System.Diagnostics;
using SELRAZO.ReglasNegocio;
using DevExpress.XtraGrid;
using DevExpress.XtraPrinting;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using System.Drawing.Printing;
using SELRAZO.Formularios;
using RawPrint;

namespace SELRAZO
{
    public partial class drarolorInventarioVentas : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Path of an external configuration file used for the connection string and the company
        /// name in the title; empty means the application's own configuration.
        /// </summary>
        string bd_Admin = "";
        /// <summary>
        /// Report key passed to clsSeguridad.ValidarPermisosReportes when the requested start date
        /// falls outside the current month.
        /// </summary>
        string nombre_reporte = "";
        public drarolorInventarioVentas(string pnombre_reporte, string bd)
        {
            InitializeComponent();
            bd_Admin = bd;
            nombre_reporte = pnombre_reporte;
            // The title names the company from bd_Admin's configuration when one is given,
            // otherwise from the default configuration.
            if (!string.IsNullOrEmpty(bd_Admin))
                this.Text = "INVENTARIO MOVIMIENTO - " + clsEmpresas.nombrecomercialrutabd(bd_Admin);
            else
                this.Text = "INVENTARIO MOVIMIENTO - " + clsEmpresas.nombrecomercial();
        }

        private void drarolorInventarioVentas_Load(object sender, EventArgs e)
        {
            try
            {
                // The range runs from midnight today to the current moment, so the first load
                // always passes the month permission check.
                this.dtmFechaFin.DateTime = DateTime.Now;
                this.dtmFechaInicio.DateTime = DateTime.Today;
                CargarImpresoras();
                // The first query uses the option preset in the designer, "facturas", so the grid
                // opens with sales invoice totals.
                CargarReporte();
            }
            catch (Exception ex)
            {
                // Every catch block in this form shows the exception in a modal frmErrores dialog
                // owned by this form, then disposes the dialog.
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }

        }
        /// <summary>
        /// Returns true when the report may be shown for fechadocumento. It returns false and warns
        /// the user when the stored "vermesesanteriores" permission is "False", and it also returns
        /// false after any error.
        /// </summary>
        private bool ValidarPermisos(DateTime fechadocumento)
        {
            DataTable dts = new DataTable();
            try
            {
                // Only year and month are compared with the clock, so any day of the current month
                // passes without a database lookup.
                if ((fechadocumento.Year == DateTime.Now.Year) && (fechadocumento.Month == DateTime.Now.Month))
                {
                    return true;
                }
                else
                {
                    // Rows[0] assumes the lookup returns at least one row; an empty table throws,
                    // which the catch turns into an error dialog and a false result.
                    dts = clsSeguridad.ValidarPermisosReportes(nombre_reporte, drarolorLogin.IdUsuario);
                    string permisomesesanteriores = dts.Rows[0]["vermesesanteriores"].ToString();
                    // The flag is compared as text: "False" blocks, while "True" and any other
                    // value, an empty one included, allow the report.
                    switch (permisomesesanteriores)
                    {
                        case "False":
                            MessageBox.Show("El usuario logueado no tiene permiso para ver informes de meses anteriores!", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return false;
                        case "True":
                            return true;
                        default:
                            return true;
                    }
                }
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
                // Returning false after an error keeps CargarReporte from querying at all.
                return false;
            }
            finally
            {
                dts.Dispose();
            }
        }
        #region "PROCEDIMIENTOS"
        /// <summary>
        /// Lists the name of each installed printer in a one-column table and binds it to
        /// cmbImpresoras, so the user can choose where btnImprimir sends its output.
        /// </summary>
        private void CargarImpresoras()
        {
            DataTable dts = new DataTable();

            try
            {
                dts.Columns.Add("nombre", typeof(string));
                string strImpresora;
                for (int i = 0; i < PrinterSettings.InstalledPrinters.Count; i++)
                {
                    strImpresora = PrinterSettings.InstalledPrinters[i];
                    dts.Rows.Add(strImpresora);
                }
                this.cmbImpresoras.Properties.DataSource = dts;
                // Value and display both use the name column, so the lookup's EditValue is the
                // printer name string that btnImprimir reads.
                this.cmbImpresoras.Properties.ValueMember = "nombre";
                this.cmbImpresoras.Properties.DisplayMember = "nombre";
                this.cmbImpresoras.Properties.PopulateViewColumns();
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                dts.Dispose();
            }
        }
        /// <summary>
        /// Puts the "globalConexion" connection string into sqlconexion, read from the file at
        /// bd_Admin when it is set, otherwise from the application's configuration.
        /// </summary>
        private void ConfigurarConexion(SqlConnection sqlconexion)
        {
            try
            {
                if (!string.IsNullOrEmpty(bd_Admin))
                {
                    // bd_Admin is treated as the file name of an exe-style configuration file,
                    // opened without user-level overrides.
                    ExeConfigurationFileMap configFileMap = new ExeConfigurationFileMap();
                    configFileMap.ExeConfigFilename = bd_Admin;
                    Configuration oConfig = ConfigurationManager.OpenMappedExeConfiguration(configFileMap, ConfigurationUserLevel.None);
                    string strconexion = oConfig.ConnectionStrings.ConnectionStrings["globalConexion"].ConnectionString;
                    sqlconexion.ConnectionString = strconexion;
                }
                else
                {
                    sqlconexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a missing file or a missing "globalConexion" entry, is
                // rethrown with bd_Admin in the message and the first exception kept as inner
                // exception.
                throw new Exception(string.Format("Error al configurar la conexión desde {0}: {1}", bd_Admin, ex.Message), ex);
            }
        }
        /// <summary>
        /// Runs the query chosen in rgOpcionesInforme for the picked range and binds the result to
        /// grdDetalle, with columns Codigo, Nombre_Producto and Cantidad. Each query drops
        /// cancelled documents (anulado=0), sums quantity per code and description, and sorts by
        /// description.
        /// </summary>
        private void CargarReporte()
        {
            SqlConnection miconexion = new SqlConnection();
            SqlDataAdapter miadaptador = new SqlDataAdapter();
            DataTable dts = new DataTable();
            try
            {
                // Only the start date is checked. When permission is denied the method returns
                // before rebinding, so the grid keeps its previous rows; the finally block still
                // runs.
                if (!ValidarPermisos(this.dtmFechaInicio.DateTime))
                    return;

                //Configuracion de la conexion
                ConfigurarConexion(miconexion);
                // A connection that cannot be built or opened ends in the catch below and leaves
                // the grid unchanged.
                miconexion.Open();

                miadaptador.SelectCommand = new SqlCommand();
                miadaptador.SelectCommand.Connection = miconexion;

                // The switch keys are the values of the radio items declared in the designer, not
                // their captions; a new option needs a case here and one in btnImprimir_Click.
                switch (this.rgOpcionesInforme.EditValue.ToString())
                {
                    case "compras":
                        // Supplier purchases: joins header compras1 with detail compras2 on Numero
                        // and filters on the header date.
                        miadaptador.SelectCommand.CommandText = string.Format(@"SELECT  f2.IdReferencia as Codigo, f2.Descripcion as Nombre_Producto, SUM(f2.Cantidad) as Cantidad
                                                                                FROM  compras1 AS f1 
                                                                                         INNER JOIN compras2 AS f2 ON f1.Numero=f2.Numero                                                                                           
                                                                                WHERE  f1.Anulado =0 and (f1.fecha between @inicio and @fin)
                                                                                group by  f2.IdReferencia, f2.Descripcion 
                                                                                order by  f2.Descripcion  asc");
                        // The range is inclusive at both ends and compares date and time. An end at
                        // midnight, as a date picked from the calendar gives, stands for the whole end
                        // day; any other end time is kept as chosen.
                        miadaptador.SelectCommand.Parameters.Add("@inicio", System.Data.SqlDbType.DateTime).Value = this.dtmFechaInicio.DateTime;
                        miadaptador.SelectCommand.Parameters.Add("@fin", System.Data.SqlDbType.DateTime).Value = Utilidades.DateUtils.FinDeRango(this.dtmFechaFin.DateTime);
                        miadaptador.Fill(dts);
                        miadaptador.SelectCommand.Parameters.Clear();
                        break;
                    case "entradas":
                        // Special entries and, in the next case, special exits use the same query
                        // shape on their own header and detail tables.
                        miadaptador.SelectCommand.CommandText = string.Format(@"Select  de.idreferencia  as Codigo, de.descripcion  as Nombre_Producto, sum(de.cantidad) as Cantidad
                                                                                from entradas1 en inner join entradas2 de on en.numero=de.numero
                                                                                where en.anulado=0 and fecha between @inicio and @fin
                                                                                group by  de.IdReferencia, de.Descripcion 
                                                                                order by  de.Descripcion  asc");
                        miadaptador.SelectCommand.Parameters.Add("@inicio", System.Data.SqlDbType.DateTime).Value = this.dtmFechaInicio.DateTime;
                        miadaptador.SelectCommand.Parameters.Add("@fin", System.Data.SqlDbType.DateTime).Value = Utilidades.DateUtils.FinDeRango(this.dtmFechaFin.DateTime);
                        miadaptador.Fill(dts);
                        miadaptador.SelectCommand.Parameters.Clear();
                        break;
                    case "salidas":
                        miadaptador.SelectCommand.CommandText = string.Format(@"Select  de.idreferencia  as Codigo, de.descripcion  as Nombre_Producto, sum(de.cantidad) as Cantidad
                                                                               from Salidas1 en inner join Salidas2 de on en.numero=de.numero
                                                                                where en.anulado=0 and fecha between @inicio and @fin
                                                                               group by  de.IdReferencia, de.Descripcion 
                                                                                order by  de.Descripcion  asc");
                        miadaptador.SelectCommand.Parameters.Add("@inicio", System.Data.SqlDbType.DateTime).Value = this.dtmFechaInicio.DateTime;
                        miadaptador.SelectCommand.Parameters.Add("@fin", System.Data.SqlDbType.DateTime).Value = Utilidades.DateUtils.FinDeRango(this.dtmFechaFin.DateTime);
                        miadaptador.Fill(dts);
                        miadaptador.SelectCommand.Parameters.Clear();
                        break;
                    case "facturas":
                        // Sales invoices skip documents on hold (espera=0) and count only
                        // references with tipo=0. A sold item found in ReferenciasCompuestos is
                        // split into its components: selling 3 of an item made of 2 units of
                        // component A adds 3 × 2 = 6 to A. Items with no component row keep their
                        // own code and name, so an item sold directly and as a component falls
                        // into one group.
                        miadaptador.SelectCommand.CommandText = string.Format(@"select ISNULL(r2.idreferencia,de.idreferencia) as Codigo, ISNULL(r2.referencia,r.referencia) as Nombre_Producto, 
                                                                                    sum(ISNULL(de.cantidad*rc.cantidad,de.cantidad)) as Cantidad
                                                                                    from Facturas1 en 
                                                                                    inner join Facturas2 de on en.numero=de.numero 
                                                                                    inner join Referencias r on r.IdReferencia=de.IdReferencia
                                                                                    left join ReferenciasCompuestos rc on de.idreferencia=rc.idcompuesto
                                                                                    left join Referencias r2 on rc.idreferencia=r2.idreferencia
                                                                                    where en.anulado=0 and en.espera=0 and r.tipo=0 and (en.fecha between @inicio and @fin)
                                                                                    group by ISNULL(r2.idreferencia,de.idreferencia), ISNULL(r2.referencia,r.referencia)
                                                                                    order by  ISNULL(r2.referencia,r.referencia) asc");
                        miadaptador.SelectCommand.Parameters.Add("@inicio", System.Data.SqlDbType.DateTime).Value = this.dtmFechaInicio.DateTime;
                        miadaptador.SelectCommand.Parameters.Add("@fin", System.Data.SqlDbType.DateTime).Value = Utilidades.DateUtils.FinDeRango(this.dtmFechaFin.DateTime);
                        miadaptador.Fill(dts);
                        miadaptador.SelectCommand.Parameters.Clear();
                        break;
                }
                // The column setup below and the printing loop use the aliases Codigo,
                // Nombre_Producto and Cantidad, so every query must return them under those names.
                this.grdDetalle.DataSource = dts;
                //Columnas del producto
                this.vwDetalle.Columns["Codigo"].Width = 110;
                // Fixed widths of 110, 200 and 90 pixels for code, name and quantity.
                this.vwDetalle.Columns["Nombre_Producto"].Width = 200;
                this.vwDetalle.Columns["Cantidad"].Width = 90;
                this.vwDetalle.Columns["Cantidad"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                // The grid shows Cantidad in currency format. The number of decimals comes from
                // drarolorLogin.NumDecimalInventario; for example, 2 gives "c2".
                this.vwDetalle.Columns["Cantidad"].DisplayFormat.FormatString = "c" + drarolorLogin.NumDecimalInventario;

            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                // Runs on success, denial and error alike; Close on a connection that never opened
                // raises no error.
                miadaptador.Dispose();
                miconexion.Close();
                miconexion.Dispose();
                dts.Dispose();
            }
        }
        #endregion
        #region "EVENTOS"
        /// <summary>
        /// Reruns the query with the dates and option on screen at the time of the click.
        /// </summary>
        private void btnConsultar_Click(object sender, EventArgs e)
        {
            CargarReporte();
        }

        /// <summary>
        /// Saves the grid as PDF at a path the user picks; an empty grid or a cancelled dialog
        /// writes nothing.
        /// </summary>
        private void btnExportarPDF_Click(object sender, EventArgs e)
        {
            try
            {
                // RowCount counts the rows the view shows, so a filter that hides every row also
                // stops the export.
                if (this.vwDetalle.RowCount == 0)
                    return;

                this.sfdRuta.Filter = "Pdf Files|*.pdf";
                this.sfdRuta.FileName = "InventarioMovimientos";
                if (this.sfdRuta.ShowDialog() == DialogResult.OK)
                    grdDetalle.ExportToPdf(sfdRuta.FileName);
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }
        /// <summary>
        /// Saves the grid as an .xlsx file with a company and range header, then opens the saved
        /// file.
        /// </summary>
        private void btnExportarExcel_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.vwDetalle.RowCount == 0)
                    return;

                // DefaultExportType is a static setting, so data-aware export stays selected for
                // later grid exports in the same process too.
                DevExpress.Export.ExportSettings.DefaultExportType = ExportType.DataAware;
                XlsxExportOptionsEx options = new XlsxExportOptionsEx();
                // The handler below writes the title block above the exported columns.
                options.CustomizeSheetHeader += options_CustomizeSheetHeader;
                this.sfdRuta.Filter = "Archivos Excel | *.xlsx";
                this.sfdRuta.FileName = "InventarioMovimientos";
                if (this.sfdRuta.ShowDialog() == DialogResult.OK)
                {
                    grdDetalle.ExportToXlsx(this.sfdRuta.FileName, options);
                    // Opens the workbook with whatever program the system associates with .xlsx
                    // files.
                    Process.Start(sfdRuta.FileName);
                }
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }
        /// <summary>
        /// Writes a bold, centred title cell made of company data, the report option and both range
        /// ends, then one empty row, and merges the two rows across the width of the data.
        /// </summary>
        private void options_CustomizeSheetHeader(DevExpress.Export.ContextEventArgs e)
        {
            try
            {
                string nombreempresas = clsEmpresas.SeleccionarDatosEmpresas();
                // The option appears as its raw key, such as "compras", not the radio caption.
                nombreempresas = nombreempresas + "Inventario movimientos: " + this.rgOpcionesInforme.EditValue.ToString() + Environment.NewLine;
                // The dates use the default DateTime text form of the current culture, not the
                // picker's format.
                nombreempresas = nombreempresas + "Fecha inicio: " + this.dtmFechaInicio.DateTime + Environment.NewLine;
                nombreempresas = nombreempresas + "Fecha fin: " + this.dtmFechaFin.DateTime + Environment.NewLine;
                DevExpress.Printing.ExportHelpers.CellObject cell = new DevExpress.Printing.ExportHelpers.CellObject();
                cell.Value = nombreempresas;
                XlFormattingObject objformato = new XlFormattingObject();
                objformato.Font = new XlCellFont { Bold = true, Size = 12 };
                objformato.Alignment = new XlCellAlignment { HorizontalAlignment = XlHorizontalAlignment.Center, VerticalAlignment = XlVerticalAlignment.Top };
                cell.Formatting = objformato;
                e.ExportContext.AddRow(new DevExpress.Printing.ExportHelpers.CellObject[1] { cell });
                e.ExportContext.AddRow();
                // Positions are column then row, zero-based: with 3 columns the merge runs from
                // column 0, row 0 to column 2, row 1, the same as A1:C2.
                e.ExportContext.MergeCells(new XlCellRange(new XlCellPosition(0, 0), new XlCellPosition(((DataTable)this.grdDetalle.DataSource).Columns.Count - 1, 1)));
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }
        /// <summary>
        /// Builds the report as fixed-width plain text and sends it as raw data to the chosen
        /// printer, then sends a separate paper-cut sequence.
        /// </summary>
        private void btnImprimir_Click(object sender, EventArgs e)
        {
            // Supplies the default printer name when none is picked; disposed in finally.
            PC.PCPrint objPrintPDV = new PC.PCPrint();
            try
            {
                // The MemoEdit is used only as a text buffer and is never shown.
                MemoEdit ObjMemoControl = new MemoEdit();
                ObjMemoControl.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                ObjMemoControl.Text = "";

                ObjMemoControl.Text = "==============INVENTARIO MOVIMIENTOS==========" + Environment.NewLine;
                // Character 29 is the same GS control character used by the cut sequence below.
                ObjMemoControl.Text = ObjMemoControl.Text + Convert.ToChar(29) + Environment.NewLine;
                switch (this.rgOpcionesInforme.EditValue.ToString())
                {
                    case "compras":
                        ObjMemoControl.Text = ObjMemoControl.Text + "==============COMPRAS PROVEEDORES==========" + Environment.NewLine;
                        break;
                    case "entradas":
                        ObjMemoControl.Text = ObjMemoControl.Text + "==============ENTRADAS ESPACIALES==========" + Environment.NewLine;
                        break;
                    case "salidas":
                        ObjMemoControl.Text = ObjMemoControl.Text + "==============SALIDAS ESPECIALES===========" + Environment.NewLine;
                        break;
                    case "facturas":
                        ObjMemoControl.Text = ObjMemoControl.Text + "==============FACTURAS DE VENTAS===========" + Environment.NewLine;
                        break;
                    default:
                        break;
                }
                // The header is 10 + 22 + 9 = 41 characters wide.
                ObjMemoControl.Text = ObjMemoControl.Text + "CODIGO ".PadRight(10) + "PRODUCTO ".PadRight(22) + "|CANTIDAD" + Environment.NewLine;
                // Padding five dashes to 43 yields a rule of exactly 43 dashes.
                ObjMemoControl.Text = ObjMemoControl.Text + "-----".PadRight(43, '-') + Environment.NewLine;
                string strcodigo = "", strproducto = "";
                decimal decCantidad = 0;
                // Walks rows through row handles, so the printout follows the grid's current sort
                // and filter.
                for (int fila = 0; fila < this.vwDetalle.DataRowCount; fila++)
                {
                    DataRow dr = this.vwDetalle.GetDataRow(this.vwDetalle.GetRowHandle(fila));
                    // A missing data row ends the listing early rather than printing blanks.
                    if (dr == null) { break; }
                    strcodigo = dr["Codigo"].ToString();
                    strproducto = dr["Nombre_Producto"].ToString();
                    // Columns["Cantidad"] gives null when there is no such column, Contains then
                    // returns false and lines are printed without a quantity.
                    if (this.vwDetalle.Columns.Contains(this.vwDetalle.Columns["Cantidad"]))
                    {
                        // Parsing goes through text under the current culture, matching how
                        // ToString wrote it.
                        decCantidad = decimal.Parse(dr["Cantidad"].ToString());
                        // A name like "Sal marina fina de mesa 500g", 28 characters, is cut to
                        // "Sal marina fina de mesa" so the quantity stays in its column.
                        if (strproducto.Length > 23)
                            strproducto = strproducto.Substring(0, 23);
                        // Codes longer than 10 characters are not cut and push the rest of the
                        // line right. The quantity uses the same currency format as the grid, so
                        // its symbol follows the current culture.
                        ObjMemoControl.Text = ObjMemoControl.Text + strcodigo.PadRight(10) + strproducto.PadRight(24) + decCantidad.ToString("c" + drarolorLogin.NumDecimalInventario) + Environment.NewLine;
                    }
                    else
                    {
                        if (strproducto.Length > 23)
                            strproducto = strproducto.Substring(0, 23);
                        ObjMemoControl.Text = ObjMemoControl.Text + strcodigo.PadRight(10) + strproducto.PadRight(24) + Environment.NewLine;
                    }
                }
                ObjMemoControl.Text = ObjMemoControl.Text + "======".PadRight(43, '=') + Environment.NewLine;
                // A printer picked in the lookup replaces the default name; an empty or null
                // choice keeps it.
                if (this.cmbImpresoras.EditValue != null)
                {
                    if (this.cmbImpresoras.EditValue.ToString() != "")
                        objPrintPDV.PrinterSettings.PrinterName = this.cmbImpresoras.EditValue.ToString();
                }
                // Eight more lines, each holding only the GS character, end the printed text
                // before the cut.
                ObjMemoControl.Text = ObjMemoControl.Text + Convert.ToChar(29) + Environment.NewLine;
                ObjMemoControl.Text = ObjMemoControl.Text + Convert.ToChar(29) + Environment.NewLine;
                ObjMemoControl.Text = ObjMemoControl.Text + Convert.ToChar(29) + Environment.NewLine;
                ObjMemoControl.Text = ObjMemoControl.Text + Convert.ToChar(29) + Environment.NewLine;
                ObjMemoControl.Text = ObjMemoControl.Text + Convert.ToChar(29) + Environment.NewLine;
                ObjMemoControl.Text = ObjMemoControl.Text + Convert.ToChar(29) + Environment.NewLine;
                ObjMemoControl.Text = ObjMemoControl.Text + Convert.ToChar(29) + Environment.NewLine;
                ObjMemoControl.Text = ObjMemoControl.Text + Convert.ToChar(29) + Environment.NewLine;
                // The text goes straight to the printer's queue without any driver layout.
                RawPrinterHelper.SendStringToPrinter(objPrintPDV.PrinterSettings.PrinterName, ObjMemoControl.Text);

                //Corta la hoja
                string GS = Convert.ToString((char)29);
                string ESC = Convert.ToString((char)27);
                string comandoCortar = "";
                // In ESC/POS, ESC @ initializes the printer and GS V with argument 1 cuts the
                // paper; these are sent as a second job after the text.
                comandoCortar = ESC + "@";
                comandoCortar = comandoCortar + GS + "V" + (char)1;
                RawPrinterHelper.SendStringToPrinter(objPrintPDV.PrinterSettings.PrinterName, comandoCortar);
                ObjMemoControl.Dispose();
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                // Runs whether printing succeeded or failed.
                objPrintPDV.Dispose();
            }
        }


        #endregion

        
    }
}
