/*
 * Builds a read-only report of warehouse stock balances gathered from several company databases,
 * and lets the user export it to Excel. The constructor receives a table whose rows each carry a
 * "rutabd" configuration path. On Load, CargarReporte calls info once per row; info reads the
 * "globalConexion" connection string, runs one fixed SQL query and returns that database's rows.
 * CargarReporte appends the returned rows into one table, binds it to the grid, and sets widths,
 * numeric masks and footer sums on columns named after the query's aliases. Errors at each stage
 * are shown through frmErrores instead of propagating.
 */
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using SELRAZO;
using SELRAZO.ReglasNegocio;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Form with one grid (vwDetalle inside grdDetalle) below a strip holding the Export and Exit
    /// buttons.
    /// </summary>
    public class drarolorSaldosBodegaEmpresas : Form
    {
        /// <summary>
        /// Source list given to the constructor; CargarReporte reads only its "rutabd" column, one
        /// database per row.
        /// </summary>
        private DataTable dtbd_Admin;
        private DevExpress.XtraGrid.GridControl grdDetalle;
        private DevExpress.XtraGrid.Views.Grid.GridView vwDetalle;
        private SaveFileDialog sfdRuta;
        private SplitContainer splitContainer1;
        private DevExpress.XtraEditors.SimpleButton bbExportarExcel;
        private DevExpress.XtraEditors.SimpleButton btnCancelar;
        private System.ComponentModel.IContainer components = null;

        public drarolorSaldosBodegaEmpresas(DataTable pdtbd_Admin)
        {
            // Text is assigned after InitializeComponent so that this uppercase title replaces the
            // one the designer code sets.
            InitializeComponent();
            dtbd_Admin = pdtbd_Admin;
            this.Text = "SALDOS BODEGAS";
        }

        /// <summary>
        /// Wired to the Exit button in InitializeComponent.
        /// </summary>
        private void bbcerrar_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Wired to Load in InitializeComponent, so the report is built once when the form first
        /// appears. CargarReporte catches its own errors, so this catch only sees what escapes it.
        /// </summary>
        private void drarolorSaldosBodega_Load(object sender, EventArgs e)
        {
            try
            {
                CargarReporte();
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
        /// Merges the results of all databases into dt. Example: three rows in dtbd_Admin, where
        /// the second database fails, the first returns 40 rows and the third returns 25. dt takes
        /// its schema from the first result and ends with 65 rows.
        /// </summary>
        private void CargarReporte()
        {
            SqlConnection cnx = new SqlConnection();
            SqlDataAdapter db = new SqlDataAdapter();
            DataTable dt = new DataTable();
            DataTable dtEmp = new DataTable();

            try
            {
                // info opens and closes its own connection on each pass, so the databases are
                // queried one after another, never in parallel.
                for (int i = 0; i < dtbd_Admin.Rows.Count; i++)
                {
                    dtEmp.Rows.Clear();

                    // An empty or null "rutabd" value makes info fall back to the application's
                    // own configuration file.
                    dtEmp = info(dtbd_Admin.Rows[i]["rutabd"].ToString());
                    // info has already shown its error form when it returns null, so that database
                    // is simply skipped. dtEmp is reset to an empty table so the Rows.Clear at the
                    // top of the next pass still has an object to act on.
                    if (dtEmp == null)
                    {
                        dtEmp = new DataTable();
                        continue;
                    }

                    // Every database runs the same query, so the first loaded result's schema serves as
                    // the target for all of them. ImportRow copies each row into it.
                    if (dt.Columns.Count == 0)
                        dt = dtEmp.Clone();

                    // Rows are appended in the order each database returned them. Until the user
                    // sorts, the grid shows one database's rows ordered by IdReferencia, then the
                    // next database's rows.
                    for (int j = 0; j < dtEmp.Rows.Count; j++)
                    {

                        dt.ImportRow(dtEmp.Rows[j]);
                    }
                }

                // Marks every imported row as unchanged.
                dt.AcceptChanges();

                // This replaces the table info last bound, and the grid builds its columns from
                // dt's schema. The lookups by name below depend on the aliases in info's query.
                grdDetalle.DataSource = dt;
                vwDetalle.Columns["Empresa"].Width = 120;
                vwDetalle.Columns["Bodega"].Width = 120;
                vwDetalle.Columns["Referencia"].Width = 300;
                vwDetalle.Columns["IdReferencia"].Width = 100;
                // Costo and CostoTotal always show two-decimal currency, independent of the
                // inventory decimal setting.
                vwDetalle.Columns["Costo"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                vwDetalle.Columns["Costo"].DisplayFormat.FormatString = "c2";
                vwDetalle.Columns["CostoTotal"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                vwDetalle.Columns["CostoTotal"].DisplayFormat.FormatString = "c2";


                RepositoryItemTextEdit textMask;

                // One repository item is shared by the six quantity columns, so any change to its
                // mask affects all six.
                textMask = new RepositoryItemTextEdit();
                textMask.Mask.MaskType = MaskType.Numeric;
                // The decimal count comes from drarolorLogin.NumDecimalInventario. A value of 3 gives
                // the mask "c3", a currency display with three decimals.
                textMask.Mask.EditMask = "c" + drarolorLogin.NumDecimalInventario;
                textMask.Mask.UseMaskAsDisplayFormat = true;
                vwDetalle.Columns["SaldoInicial"].ColumnEdit = textMask;
                vwDetalle.Columns["Compras"].ColumnEdit = textMask;
                vwDetalle.Columns["Entradas"].ColumnEdit = textMask;
                vwDetalle.Columns["Ventas"].ColumnEdit = textMask;
                vwDetalle.Columns["Salidas"].ColumnEdit = textMask;
                vwDetalle.Columns["Saldo"].ColumnEdit = textMask;

                // Footer sums are visible because ShowFooter is enabled in InitializeComponent.
                // The quantity sums follow the inventory decimal count: with 3 the format is
                // "Sum={0:c3}".
                vwDetalle.Columns["SaldoInicial"].Summary.Add(DevExpress.Data.SummaryItemType.Sum, "SaldoInicial", "Sum={0:c" + drarolorLogin.NumDecimalInventario + "}");
                vwDetalle.Columns["Compras"].Summary.Add(DevExpress.Data.SummaryItemType.Sum, "Compras", "Sum={0:c" + drarolorLogin.NumDecimalInventario + "}");
                vwDetalle.Columns["Entradas"].Summary.Add(DevExpress.Data.SummaryItemType.Sum, "Entradas", "Sum={0:c" + drarolorLogin.NumDecimalInventario + "}");
                vwDetalle.Columns["Ventas"].Summary.Add(DevExpress.Data.SummaryItemType.Sum, "Ventas", "Sum={0:c" + drarolorLogin.NumDecimalInventario + "}");
                vwDetalle.Columns["Salidas"].Summary.Add(DevExpress.Data.SummaryItemType.Sum, "Salidas", "Sum={0:c" + drarolorLogin.NumDecimalInventario + "}");
                vwDetalle.Columns["Saldo"].Summary.Add(DevExpress.Data.SummaryItemType.Sum, "Saldo", "Sum={0:c" + drarolorLogin.NumDecimalInventario + "}");
                vwDetalle.Columns["CostoTotal"].Summary.Add(DevExpress.Data.SummaryItemType.Sum, "CostoTotal", "Sum={0:c2}");
                // This footer adds the unit costs of all displayed rows together.
                vwDetalle.Columns["Costo"].Summary.Add(DevExpress.Data.SummaryItemType.Sum, "Costo", "Sum={0:c2}");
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
                db.Dispose();
                cnx.Close();
                cnx.Dispose();
                dt.Dispose();
                dtEmp.Dispose();
            }
        }

        /// <summary>
        /// Loads one database's rows. With an empty or null bd_Admin it uses the application's
        /// configuration; otherwise it opens the named file as a mapped exe configuration. It
        /// returns the filled table, or null after showing frmErrores when anything fails, so
        /// callers must check for null.
        /// </summary>
        private DataTable info(string bd_Admin)
        {
            SqlConnection cnx = new SqlConnection();
            SqlDataAdapter db = new SqlDataAdapter();
            DataTable dt = new DataTable();

            try
            {

                // Configuración de la cadena de conexión
                try
                {
                    if (!string.IsNullOrEmpty(bd_Admin))
                    {
                        var fileMap = new ExeConfigurationFileMap { ExeConfigFilename = bd_Admin };
                        var config = ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);
                        // The mapped file must define a connection string named "globalConexion".
                        // A missing entry throws here, and the catch below rewraps it.
                        string cadenaConexion = config.ConnectionStrings.ConnectionStrings["globalConexion"].ConnectionString;
                        cnx.ConnectionString = cadenaConexion;
                    }
                    else
                    {
                        cnx.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                    }
                }
                catch (Exception ex)
                {
                    // The wrapper adds the configuration path to the message, so the error form
                    // shows which database failed. The outer catch then displays it and returns
                    // null.
                    throw new Exception($"Error al configurar la conexión desde {bd_Admin}: {ex.Message}", ex);
                }

                // Abrir la conexión
                cnx.Open();

                // Configurar la consulta
                db.SelectCommand = new SqlCommand();
                db.SelectCommand.Connection = cnx;
                // Empresa repeats the first nombrecomercial of InformacionEmpresa on every row,
                // which tells the databases apart after merging. Saldo is SaldoInicial + Compras +
                // Entradas - Salidas - Ventas, so 10 + 5 + 2 - 1 - 4 = 12; it is rounded to three
                // decimals, and becomes 0 when any term is NULL. Costo is the valor of the latest
                // purchase or entry line for the reference, by header fecha, or 0 if there is
                // none. CostoTotal is Saldo × Costo, so 12 × 2.5 = 30.
                db.SelectCommand.CommandText = $@"SELECT 
                                                                        (SELECT TOP 1 nombrecomercial FROM InformacionEmpresa) AS Empresa,
                                                                        b.descripcion AS Bodega, 
                                                                        g.Grupo AS Familia, 
                                                                        sb.idreferencia AS IdReferencia, 
                                                                        r.referencia AS Referencia, 
                                                                        sb.saldoinicial AS SaldoInicial, 
                                                                        sb.compras AS Compras, 
                                                                        sb.entradas AS Entradas, 
                                                                        sb.ventas AS Ventas, 
                                                                        sb.salidas AS Salidas, 
                                                                        ROUND(CAST(ISNULL((sb.SaldoInicial + sb.Compras + sb.Entradas - sb.Salidas - sb.Ventas), 0) AS DECIMAL(14,3)), 3) AS Saldo, 
                                                                        ISNULL((
                                                                            SELECT TOP 1 valor 
                                                                            FROM (
                                                                                SELECT en.fecha, de.valor 
                                                                                FROM compras1 en 
                                                                                INNER JOIN compras2 de ON en.numero = de.numero 
                                                                                WHERE de.idreferencia = sb.idreferencia 
                                                                                UNION ALL
                                                                                SELECT en.fecha, de.valor 
                                                                                FROM Entradas1 en 
                                                                                INNER JOIN Entradas2 de ON en.numero = de.numero 
                                                                                WHERE de.idreferencia = sb.idreferencia
                                                                            ) AS CombinedData
                                                                            ORDER BY fecha DESC
                                                                        ), 0) AS Costo,
                                                                        ROUND(
                                                                            CAST(ISNULL((sb.SaldoInicial + sb.Compras + sb.Entradas - sb.Salidas - sb.Ventas), 0) AS DECIMAL(14,3)) * 
                                                                            ISNULL((
                                                                                SELECT TOP 1 valor 
                                                                                FROM (
                                                                                    SELECT en.fecha, de.valor 
                                                                                    FROM compras1 en 
                                                                                    INNER JOIN compras2 de ON en.numero = de.numero 
                                                                                    WHERE de.idreferencia = sb.idreferencia 
                                                                                    UNION ALL
                                                                                    SELECT en.fecha, de.valor 
                                                                                    FROM Entradas1 en 
                                                                                    INNER JOIN Entradas2 de ON en.numero = de.numero 
                                                                                    WHERE de.idreferencia = sb.idreferencia
                                                                                ) AS CombinedData
                                                                                ORDER BY fecha DESC
                                                                            ), 0), 
                                                                        3) AS CostoTotal
                                                                    FROM 
                                                                        saldosbodega sb 
                                                                        INNER JOIN Referencias r ON sb.idreferencia = r.idreferencia
                                                                        LEFT JOIN Grupos g ON r.IdGrupo = g.IdGrupo	
                                                                        INNER JOIN Bodegas b ON sb.idbodega = b.idbodega
                                                                    WHERE 
                                                                        ISNULL(g.inventario, '1') = '1'
                                                                    ORDER BY 
                                                                        sb.idreferencia";

                // Fill opens nothing new here because the connection is already open; it reads all
                // result rows into dt.
                db.Fill(dt);
                db.SelectCommand.Parameters.Clear();

                // This binds one database's table. CargarReporte rebinds the grid to the merged
                // table after its loop.
                grdDetalle.DataSource = dt;

                return dt;

            }
            catch (Exception ex)
            {
                // The error is shown here, inside info, so CargarReporte receives only null and
                // keeps going with the other databases.
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();

                return null;
            }
            finally
            {
                db.Dispose();
                cnx.Close();
                cnx.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Export handler; nothing happens while the view has no rows.
        /// </summary>
        private void bbExportarExcel_Click(object sender, EventArgs e)
        {
            try
            {
                if (vwDetalle.RowCount == 0)
                    return;

                //Se colocan las opciones para exportar.
                DevExpress.Export.ExportSettings.DefaultExportType = DevExpress.Export.ExportType.DataAware;
                // Setting DefaultExportType on the static ExportSettings also affects any later
                // grid export in the process, not just this one.
                DevExpress.XtraPrinting.XlsxExportOptionsEx options = new DevExpress.XtraPrinting.XlsxExportOptionsEx();
                // The handler inserts the title block above the exported column headers.
                options.CustomizeSheetHeader += options_CustomizeSheetHeader;

                sfdRuta.Filter = "Archivos Excel | *.xlsx";
                // The suggested name is SaldosBodega_ followed by today's date in yyyy-MM-dd form;
                // the filter limits the dialog to .xlsx.
                sfdRuta.FileName = "SaldosBodega_" + DateTime.Now.ToString("yyyy-MM-dd");
                if (sfdRuta.ShowDialog() == DialogResult.OK)
                {
                    // The export writes only after the user confirms a path; cancelling the dialog
                    // skips both the export and opening the file.
                    grdDetalle.ExportToXlsx(sfdRuta.FileName, options);
                    // Passes the saved path to Process.Start so the file is opened right after
                    // export.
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
        /// Builds the sheet header from one cell: the text returned by
        /// clsEmpresas.SeleccionarDatosEmpresas, then a title line, then a line with the current
        /// date and time. The cell is bold, size 14, centered horizontally and aligned to the top.
        /// </summary>
        void options_CustomizeSheetHeader(DevExpress.Export.ContextEventArgs e)
        {
            try
            {
                string strReporte = clsEmpresas.SeleccionarDatosEmpresas();
                // Each added line ends with Environment.NewLine, so the merged cell shows the
                // parts stacked.
                strReporte += "Saldos bodegas" + Environment.NewLine;
                strReporte += "Fecha: " + DateTime.Now + Environment.NewLine;

                DevExpress.Printing.ExportHelpers.CellObject cell = new DevExpress.Printing.ExportHelpers.CellObject();
                cell.Value = strReporte;
                //Colocacion de atributos del cell.
                DevExpress.Export.XlFormattingObject formatting = new DevExpress.Export.XlFormattingObject();
                formatting.Font = new DevExpress.Export.XlCellFont() { Bold = true, Size = 14, };
                formatting.Alignment = new DevExpress.Export.Xl.XlCellAlignment() { HorizontalAlignment = DevExpress.Export.Xl.XlHorizontalAlignment.Center, VerticalAlignment = DevExpress.Export.Xl.XlVerticalAlignment.Top };

                cell.Formatting = formatting;

                // After the header row and a blank row are added, the merge spans columns 0 to
                // column count − 1 over rows 0 and 1. With the 13 columns of info's query, that is
                // A1:M2. The column count comes from grdDetalle.DataSource read as a DataTable.
                e.ExportContext.AddRow(new[] { cell });

                //Agregar fila vacia.
                e.ExportContext.AddRow();

                //Combinar las celdas del encabezado
                e.ExportContext.MergeCells(new DevExpress.Export.Xl.XlCellRange(
                new DevExpress.Export.Xl.XlCellPosition(0, 0),
                new DevExpress.Export.Xl.XlCellPosition((grdDetalle.DataSource as DataTable).Columns.Count - 1, 1)));
            }
            catch (Exception ex)
            {
                // Errors while building the header are shown here and do not stop the handler from
                // returning to the export.
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        /// <summary>
        /// Releases the designer components before the base form disposes its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets up the designer layout. The split container's top panel holds the two buttons and
        /// the bottom panel the grid. The grid is read-only, with adding and deleting rows turned
        /// off, and shows an auto-filter row and a footer. This method also wires Load and both
        /// Click handlers, which is why the form does nothing without it.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(drarolorSaldosBodegaEmpresas));
            this.grdDetalle = new DevExpress.XtraGrid.GridControl();
            this.vwDetalle = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.sfdRuta = new System.Windows.Forms.SaveFileDialog();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.bbExportarExcel = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancelar = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetalle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwDetalle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // grdDetalle
            // 
            this.grdDetalle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdDetalle.Location = new System.Drawing.Point(0, 0);
            this.grdDetalle.MainView = this.vwDetalle;
            this.grdDetalle.Name = "grdDetalle";
            this.grdDetalle.Size = new System.Drawing.Size(831, 489);
            this.grdDetalle.TabIndex = 35;
            this.grdDetalle.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.vwDetalle});
            // 
            // vwDetalle
            // 
            this.vwDetalle.GridControl = this.grdDetalle;
            this.vwDetalle.Name = "vwDetalle";
            this.vwDetalle.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.vwDetalle.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.vwDetalle.OptionsBehavior.Editable = false;
            this.vwDetalle.OptionsBehavior.ReadOnly = true;
            this.vwDetalle.OptionsView.ShowAutoFilterRow = true;
            this.vwDetalle.OptionsView.ShowFooter = true;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.bbExportarExcel);
            this.splitContainer1.Panel1.Controls.Add(this.btnCancelar);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.grdDetalle);
            this.splitContainer1.Size = new System.Drawing.Size(831, 536);
            this.splitContainer1.SplitterDistance = 43;
            this.splitContainer1.TabIndex = 28;
            // 
            // bbExportarExcel
            // 
            this.bbExportarExcel.Appearance.Options.UseTextOptions = true;
            this.bbExportarExcel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.bbExportarExcel.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.bbExportarExcel.Image = ((System.Drawing.Image)(resources.GetObject("bbExportarExcel.Image")));
            this.bbExportarExcel.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.bbExportarExcel.Location = new System.Drawing.Point(1, 5);
            this.bbExportarExcel.Margin = new System.Windows.Forms.Padding(1);
            this.bbExportarExcel.Name = "bbExportarExcel";
            this.bbExportarExcel.Size = new System.Drawing.Size(113, 35);
            this.bbExportarExcel.TabIndex = 1004;
            this.bbExportarExcel.Text = "Exportar";
            this.bbExportarExcel.Click += new System.EventHandler(this.bbExportarExcel_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.Appearance.ForeColor = System.Drawing.Color.Black;
            this.btnCancelar.Appearance.Options.UseFont = true;
            this.btnCancelar.Appearance.Options.UseForeColor = true;
            this.btnCancelar.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnCancelar.Image = global::SELRAZO.Properties.Resources.Salir_32x32;
            this.btnCancelar.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnCancelar.Location = new System.Drawing.Point(119, 4);
            this.btnCancelar.Margin = new System.Windows.Forms.Padding(4);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(104, 35);
            this.btnCancelar.TabIndex = 1003;
            this.btnCancelar.Text = "Salir";
            this.btnCancelar.ToolTip = "Cancelar";
            this.btnCancelar.Click += new System.EventHandler(this.bbcerrar_Click);
            // 
            // drarolorSaldosBodegaEmpresas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(831, 536);
            this.Controls.Add(this.splitContainer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "drarolorSaldosBodegaEmpresas";
            this.Text = "Saldos Bodegas";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.drarolorSaldosBodega_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grdDetalle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwDetalle)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
