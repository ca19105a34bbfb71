/*
 * Loads per-warehouse stock balances from SQL Server into a read-only DevExpress grid and lets the
 * user export them to an xlsx file or send them by email. The Load event calls CargarReporte,
 * which gets its connection string from ConfigurarConexion, runs the single query from
 * ObtenerQueryInventario and binds the resulting DataTable. ConfigurarColumnas then sets widths,
 * formats, masks and footer sums on the columns the grid built from that table. Both export
 * buttons use options_CustomizeSheetHeader to put a merged company header above the data, and
 * errors from any step go to MostrarError.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Configuration;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using System.IO;
using DevExpress.Export;
using DevExpress.XtraPrinting;
using DevExpress.Printing.ExportHelpers;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    public partial class drarolorSaldosBodega : Form
    {
        /// <summary>
        /// Path of an alternate .exe.config file; empty means the application's own configuration
        /// is used. It decides both the connection string in ConfigurarConexion and which company
        /// name goes in the title.
        /// </summary>
        private string bd_Admin = "";

        /// <summary>
        /// Tag receives the form's Name, which InitializeComponent has already set, and the title
        /// gets the commercial name from the default configuration.
        /// </summary>
        public drarolorSaldosBodega()
        {
            InitializeComponent();
            Tag = Name;
            Text = "SALDOS BODEGAS - " + clsEmpresas.nombrecomercial();
        }

        /// <summary>
        /// A null or empty bd gives the same title and connection as the parameterless constructor;
        /// otherwise the company name is read through that config path.
        /// </summary>
        public drarolorSaldosBodega(string bd)
        {
            InitializeComponent();
            bd_Admin = bd;
            if (!String.IsNullOrEmpty(bd_Admin))
                Text = "SALDOS BODEGAS - " + clsEmpresas.nombrecomercialrutabd(bd_Admin);
            else
                Text = "SALDOS BODEGAS - " + clsEmpresas.nombrecomercial();
        }

        private void bbcerrar_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// CargarReporte catches errors inside its own using block, so this handler only sees
        /// exceptions raised outside it.
        /// </summary>
        private void drarolorSaldosBodega_Load(object sender, EventArgs e)
        {
            try
            {
                CargarReporte();
            }
            catch (Exception ex)
            {
                MostrarError(ex);
            }
        }

        /// <summary>
        /// With bd_Admin set, that file is opened as a mapped exe configuration and its
        /// "globalConexion" entry is read; otherwise the entry comes from the running application's
        /// config. A missing entry or file is rethrown with bd_Admin in the message (blank for the
        /// default config) and the original exception kept as inner exception.
        /// </summary>
        private void ConfigurarConexion(SqlConnection sqlconexion)
        {
            try
            {
                if (!String.IsNullOrEmpty(bd_Admin))
                {
                    var fileMap = new ExeConfigurationFileMap { ExeConfigFilename = bd_Admin };
                    var cfg = ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);
                    var tmpconnection = cfg.ConnectionStrings.ConnectionStrings["globalConexion"].ConnectionString;
                    sqlconexion.ConnectionString = tmpconnection;
                }
                else
                {
                    sqlconexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                }
            }
            catch (Exception ex)
            {
                throw new Exception($"Error al configurar la conexión desde {bd_Admin}: {ex.Message}", ex);
            }
        }

        /// <summary>
        /// When the query returns no rows, the grid is not bound and no column setup runs, so the
        /// user only sees the information message. Column setup must follow the binding, because
        /// the view creates its columns from the bound DataTable.
        /// </summary>
        private void CargarReporte()
        {
            using (SqlConnection sqlconexion = new SqlConnection())
            using (var da = new SqlDataAdapter())
            using (var dt = new DataTable())
            {
                try
                {
                    ConfigurarConexion(sqlconexion);
                    sqlconexion.Open();

                    da.SelectCommand = new SqlCommand
                    {
                        Connection = sqlconexion,
                        CommandText = ObtenerQueryInventario()
                    };

                    da.Fill(dt);

                    if (dt.Rows.Count == 0)
                    {
                        MessageBox.Show("No se encontraron datos para mostrar.", "Información",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

                    grdDetalle.DataSource = dt;
                    ConfigurarColumnas();
                }
                catch (Exception ex)
                {
                    MostrarError(ex);
                }
            }
        }

        /// <summary>
        /// Saldo is SaldoInicial + Compras + Entradas - Salidas - Ventas rounded to three decimals,
        /// e.g. 10 + 5 + 2 - 1 - 4 = 12.000; if any term is NULL the whole sum is NULL and becomes
        /// 0. Costo is the valor of the most recent line, by header fecha, for the same
        /// idreferencia across compras and Entradas documents, or 0 when there is none. It is
        /// matched only by reference, so every warehouse and lot of an item shows the same cost.
        /// CostoTotal is Saldo times Costo, e.g. 12 x 2.50 = 30.00. The LEFT JOIN with ISNULL keeps
        /// references that have no group.
        /// </summary>
        private string ObtenerQueryInventario()
        {
            return @"SELECT 
    b.descripcion AS Bodega, 
    g.Grupo AS Familia, 
    sb.idreferencia, 
    r.referencia, 
    sb.lote, 
    sb.saldoinicial, 
    sb.compras, 
    sb.entradas, 
    sb.ventas, 
    sb.salidas, 
    ROUND(CAST(ISNULL((sb.SaldoInicial + sb.Compras + sb.Entradas - sb.Salidas - sb.Ventas), 0) AS NUMERIC(14,3)), 3) AS Saldo, 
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
        ) AS SubQuery
        ORDER BY fecha DESC
    ), 0) AS Costo,
    ROUND(CAST(ISNULL((sb.SaldoInicial + sb.Compras + sb.Entradas - sb.Salidas - sb.Ventas), 0) AS NUMERIC(14,3)), 3) * 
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
        ) AS SubQuery
        ORDER BY fecha DESC
    ), 0) AS CostoTotal
FROM saldosbodega sb 
INNER JOIN Referencias r ON sb.idreferencia = r.idreferencia
LEFT JOIN Grupos g ON r.IdGrupo = g.IdGrupo	
INNER JOIN Bodegas b ON sb.idbodega = b.idbodega
WHERE ISNULL(g.inventario, '1') = '1'
ORDER BY sb.idreferencia";
        }

        /// <summary>
        /// Returns early when the view has no columns. The lot column is hidden only when
        /// drarolorLogin.ManejaLotes is exactly "NO".
        /// </summary>
        private void ConfigurarColumnas()
        {
            if (vwDetalle.Columns.Count == 0) return;

            // Ajustar anchos de columna
            ConfigurarAnchoColumnas();

            // Formatear columnas
            ConfigurarFormatoColumnas();

            // Configurar editores de columna
            ConfigurarEditorColumnas();

            // Configurar sumarios
            ConfigurarSumarioColumnas();

            // Ocultar columna de lote si no se maneja
            if (drarolorLogin.ManejaLotes == "NO" && vwDetalle.Columns["lote"] != null)
            {
                vwDetalle.Columns["lote"].Visible = false;
            }
        }

        /// <summary>
        /// Widths are in pixels; any name that matches no column is skipped by SetColumnWidth.
        /// </summary>
        private void ConfigurarAnchoColumnas()
        {
            SetColumnWidth("Bodega", 120);
            SetColumnWidth("Referencia", 300);
            SetColumnWidth("IdReferencia", 100);
            SetColumnWidth("lote", 80);
        }

        /// <summary>
        /// Looks the column up by name and ignores a missing one instead of throwing.
        /// </summary>
        private void SetColumnWidth(string columnName, int width)
        {
            if (vwDetalle.Columns[columnName] != null)
            {
                vwDetalle.Columns[columnName].Width = width;
            }
        }

        /// <summary>
        /// "c2" shows the unit cost and total cost as currency with two decimals in the current
        /// culture.
        /// </summary>
        private void ConfigurarFormatoColumnas()
        {
            ConfigurarFormatoColumna("Costo", DevExpress.Utils.FormatType.Numeric, "c2");
            ConfigurarFormatoColumna("CostoTotal", DevExpress.Utils.FormatType.Numeric, "c2");
        }

        private void ConfigurarFormatoColumna(string columnName, DevExpress.Utils.FormatType formatType, string formatString)
        {
            if (vwDetalle.Columns[columnName] != null)
            {
                vwDetalle.Columns[columnName].DisplayFormat.FormatType = formatType;
                vwDetalle.Columns[columnName].DisplayFormat.FormatString = formatString;
            }
        }

        /// <summary>
        /// One editor instance is shared by all six quantity columns. The mask is "c" followed by
        /// drarolorLogin.NumDecimalInventario, so a setting of 3 gives "c3". UseMaskAsDisplayFormat
        /// makes the read-only cells display with that mask as well.
        /// </summary>
        private void ConfigurarEditorColumnas()
        {
            var editor = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit
            {
                Mask =
                {
                    MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric,
                    EditMask = "c" + drarolorLogin.NumDecimalInventario,
                    UseMaskAsDisplayFormat = true
                }
            };

            // Names absent from the view are skipped, as in the other helpers.
            string[] columnasNumericas = { "SaldoInicial", "Compras", "Entradas", "Ventas", "Salidas", "Saldo" };
            foreach (var columnName in columnasNumericas)
            {
                if (vwDetalle.Columns[columnName] != null)
                {
                    vwDetalle.Columns[columnName].ColumnEdit = editor;
                }
            }
        }

        /// <summary>
        /// The doubled braces in the interpolated string produce literal braces, so with
        /// NumDecimalInventario = 2 the footer format becomes "Sum={0:c2}". Each call adds new
        /// summary items, so it relies on running once per binding.
        /// </summary>
        private void ConfigurarSumarioColumnas()
        {
            string[] columnasSumarizar = { "SaldoInicial", "Compras", "Entradas", "Ventas", "Salidas", "Saldo" };
            foreach (var columnName in columnasSumarizar)
            {
                if (vwDetalle.Columns[columnName] != null)
                {
                    vwDetalle.Columns[columnName].Summary.Add(
                        DevExpress.Data.SummaryItemType.Sum,
                        columnName,
                        $"Sum={{0:c{drarolorLogin.NumDecimalInventario}}}"
                    );
                }
            }

            // Configurar sumarios para costos
            ConfigurarSumarioColumna("CostoTotal", "c2");
            // The Costo footer adds up unit costs across rows rather than computing a total value.
            ConfigurarSumarioColumna("Costo", "c2");
        }

        /// <summary>
        /// With format "c2" the footer text pattern is "Sum={0:c2}".
        /// </summary>
        private void ConfigurarSumarioColumna(string columnName, string format)
        {
            if (vwDetalle.Columns[columnName] != null)
            {
                vwDetalle.Columns[columnName].Summary.Add(
                    DevExpress.Data.SummaryItemType.Sum,
                    columnName,
                    $"Sum={{0:{format}}}"
                );
            }
        }

        /// <summary>
        /// Does nothing when the grid has no rows. ExportSettings.DefaultExportType is a static
        /// DevExpress setting, so DataAware mode stays set for later exports in the process. The
        /// suggested file name ends with today's date in yyyy-MM-dd form, and after saving,
        /// Process.Start opens the file with its associated program.
        /// </summary>
        private void bbExportarExcel_Click(object sender, EventArgs e)
        {
            try
            {
                if (vwDetalle.RowCount == 0) return;

                // Configurar opciones de exportación
                ExportSettings.DefaultExportType = ExportType.DataAware;

                var options = new XlsxExportOptionsEx();
                options.CustomizeSheetHeader += options_CustomizeSheetHeader;

                sfdRuta.Filter = "Archivos Excel | *.xlsx";
                sfdRuta.FileName = "SaldosBodega_" + DateTime.Now.ToString("yyyy-MM-dd");

                if (sfdRuta.ShowDialog() == DialogResult.OK)
                {
                    grdDetalle.ExportToXlsx(sfdRuta.FileName, options);
                    // Abrir el archivo
                    System.Diagnostics.Process.Start(sfdRuta.FileName);
                }
            }
            catch (Exception ex)
            {
                MostrarError(ex);
            }
        }

        /// <summary>
        /// The header cell holds the company data, a title line and the current date and time,
        /// followed by an empty separator row. The merge runs from column 0, row 0 to the last
        /// DataTable column, row 1, so it spans the header and the blank row. The column count
        /// comes from the DataTable and includes columns hidden in the grid, such as lote. If the
        /// data source is not a DataTable, the resulting exception is shown by MostrarError.
        /// </summary>
        private void options_CustomizeSheetHeader(ContextEventArgs e)
        {
            try
            {
                string cabecera = clsEmpresas.SeleccionarDatosEmpresas();
                cabecera += "Saldos bodegas" + Environment.NewLine;
                cabecera += "Fecha: " + DateTime.Now + Environment.NewLine;

                CellObject cell = new CellObject()
                {
                    Value = cabecera,
                    Formatting = new DevExpress.Export.XlFormattingObject()
                    {
                        Font = new DevExpress.Export.XlCellFont()
                        {
                            Bold = true,
                            Size = 14
                        },
                        Alignment = new DevExpress.Export.Xl.XlCellAlignment()
                        {
                            HorizontalAlignment = DevExpress.Export.Xl.XlHorizontalAlignment.Center,
                            VerticalAlignment = DevExpress.Export.Xl.XlVerticalAlignment.Top
                        }
                    }
                };

                ((IExportContext)e.ExportContext).AddRow(new CellObject[] { cell });
                ((IExportContext)e.ExportContext).AddRow(); // Fila vacía como separador

                // Combinar celdas para la cabecera
                ((IExportContext)e.ExportContext).MergeCells(new DevExpress.Export.Xl.XlCellRange(
                    new DevExpress.Export.Xl.XlCellPosition(0, 0),
                    new DevExpress.Export.Xl.XlCellPosition((grdDetalle.DataSource as DataTable).Columns.Count - 1, 1)));
            }
            catch (Exception ex)
            {
                MostrarError(ex);
            }
        }

        /// <summary>
        /// Asks for confirmation first and stops on No. The workbook is written to a "temp" folder
        /// under the application base directory. Its name combines the date with six characters of
        /// a new Guid starting at index 1, so repeated sends on the same day do not overwrite each
        /// other. General.EnviarCorreoInventario's boolean result only chooses between the success
        /// message and the warning.
        /// </summary>
        private void bbEnviarCorreo_Click(object sender, EventArgs e)
        {
            try
            {
                if (vwDetalle.RowCount == 0) return;

                var result = MessageBox.Show("¿Está seguro de enviar el correo?", this.Text,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.No) return;

                // Configurar opciones de exportación
                ExportSettings.DefaultExportType = ExportType.DataAware;
                var options = new XlsxExportOptionsEx();
                options.CustomizeSheetHeader += options_CustomizeSheetHeader;

                // Generar archivo temporal
                string directory = AppDomain.CurrentDomain.BaseDirectory;
                string nombreArchivo = $"Inventario_{DateTime.Now:yyyy-MM-dd}_{Guid.NewGuid().ToString().Substring(1, 6)}";
                string rutaArchivo = Path.Combine(directory, "temp", $"{nombreArchivo}.xlsx");

                grdDetalle.ExportToXlsx(rutaArchivo, options);

                // Enviar correo
                bool correoEnviado = General.EnviarCorreoInventario(
                    $"INVENTARIO {DateTime.Now:yyyy-MM-dd HH:mm}",
                    "INVENTARIO A LA FECHA",
                    rutaArchivo);

                MessageBox.Show(
                    correoEnviado ? "El correo se ha enviado correctamente!" : "El correo no se envió correctamente, por favor verifique!",
                    this.Text,
                    MessageBoxButtons.OK,
                    correoEnviado ? MessageBoxIcon.Information : MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                MostrarError(ex);
            }
        }

        /// <summary>
        /// The error form opens modally, owned by this form, and is disposed once it is closed.
        /// </summary>
        private void MostrarError(Exception err)
        {
            using (frmErrores frm = new frmErrores(err))
            {
                frm.BringToFront();
                frm.ShowDialog(this);
            }
        }
    }
}
