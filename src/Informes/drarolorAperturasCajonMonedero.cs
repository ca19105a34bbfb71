/*
 * Shows every row of the aperturascajonmonedero table in a read-only grid and lets the user export
 * it to Excel or send it by mail. On Load, CargarReporte calls ConfigurarConexion to pick the
 * connection string, fills a DataTable and binds it to grdDetalle. The export and mail handlers
 * both build an xlsx from the grid and attach options_CustomizeSheetHeader, which reads the bound
 * DataTable's column count. Those handlers therefore rely on CargarReporte having set the
 * DataSource first. bd_Admin, set only by the second constructor, decides which configuration file
 * supplies the connection.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using System.Data.SqlClient;

using System.Configuration;

using System.Diagnostics;

using DevExpress.Export;
using DevExpress.XtraPrinting;
using DevExpress.Printing.ExportHelpers;
using DevExpress.Export.Xl;

namespace SELRAZO.Informes
{
    public partial class drarolorAperturasCajonMonedero : Form
    {
        public drarolorAperturasCajonMonedero()
        {
            InitializeComponent();
            // Only this parameterless constructor sets Tag to the form name; the bd overload
            // leaves Tag unset.
            this.Tag = this.Name;

            this.Text = "APERTURAS CAJON MONEDERO - " + ReglasNegocio.clsEmpresas.nombrecomercial();
        }

        private string bd_Admin = "";
        /// <summary>
        /// bd is the full path of an .exe.config file; an empty or null value makes the form behave
        /// like the parameterless constructor, using the running application's configuration.
        /// </summary>
        public drarolorAperturasCajonMonedero(string bd)
        {
            InitializeComponent();

            bd_Admin = bd;

            if (!string.IsNullOrEmpty(bd_Admin))
                this.Text = "APERTURAS CAJON MONEDERO - " + ReglasNegocio.clsEmpresas.nombrecomercialrutabd(bd_Admin);
            else
                this.Text = "APERTURAS CAJON MONEDERO - " + ReglasNegocio.clsEmpresas.nombrecomercial();
        }

        private void bbcerrar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void drarolorRegistroAperturaCajonMonedero_Load(object sender, EventArgs e)
        {
            try
            {
                // CargarReporte already shows its own errors, so this catch only sees exceptions
                // raised outside its try block.
                CargarReporte();
            }
            catch (Exception ex)
            {
                Formularios.frmErrores frm = new Formularios.frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        /// <summary>
        /// Configura la conexión desde el archivo de configuración indicado en bd_Admin, o usa la conexión por defecto si bd_Admin está vacía.
        /// </summary>
        private void ConfigurarConexion(SqlConnection sqlconexion)
        {
            try
            {
                // Both branches read the same key, globalConexion; a missing key gives a null
                // settings entry, so reading its ConnectionString throws and lands in the catch
                // below.
                if (!string.IsNullOrEmpty(bd_Admin))
                {
                    // Usa el constructor con path para asegurar que se abre el archivo correcto
                    System.Configuration.ExeConfigurationFileMap fileMap = new System.Configuration.ExeConfigurationFileMap();
                    fileMap.ExeConfigFilename = bd_Admin;  // "PATH_COMPLETA_BBDD.exe.Config"
                    System.Configuration.Configuration configura = System.Configuration.ConfigurationManager.OpenMappedExeConfiguration(fileMap, System.Configuration.ConfigurationUserLevel.None);
                    string connectionString = configura.ConnectionStrings.ConnectionStrings["globalConexion"].ConnectionString;
                    sqlconexion.ConnectionString = connectionString;
                }
                else
                {
                    // Conexión por defecto desde el .exe.config actual
                    sqlconexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                }
            }
            catch (Exception ex)
            {
                // Rethrows with bd_Admin in the message so the error screen shows which
                // configuration file failed; the original exception is kept as InnerException.
                throw new Exception(string.Format("Error al configurar la conexión desde {0}: {1}", bd_Admin, ex.Message), ex);
            }
        }

        private void CargarReporte()
        {
            SqlConnection sqlconexion = new SqlConnection();
            SqlDataAdapter sqldatos = new SqlDataAdapter();
            DataTable tabla = new DataTable();
            try
            {
                // The connection string must be set before Open, so ConfigurarConexion runs first;
                // any failure there is shown by the catch below.
                ConfigurarConexion(sqlconexion);
                sqlconexion.Open();
                sqldatos.SelectCommand = new SqlCommand();
                sqldatos.SelectCommand.Connection = sqlconexion;

                sqldatos.SelectCommand.CommandText = string.Format("select * from aperturascajonmonedero");

                sqldatos.Fill(tabla);
                sqldatos.SelectCommand.Parameters.Clear();

                // Binding the table lets the grid create one column per table column, which is why
                // the fecha column can be looked up right after.
                grdDetalle.DataSource = tabla;

                // Relies on the query returning a column named fecha; without it the lookup fails
                // and the error screen is shown.
                vwDetalle.Columns["fecha"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                vwDetalle.Columns["fecha"].DisplayFormat.FormatString = "yyyy-MM-dd HH:mm";
            }
            catch (Exception ex)
            {
                Formularios.frmErrores frm = new Formularios.frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                // Runs whether the fill succeeded or not, so the connection is closed even when
                // the query or the column formatting throws.
                if (sqlconexion.State == ConnectionState.Open)
                    sqlconexion.Close();
                sqldatos.Dispose();
                sqlconexion.Dispose();
                tabla.Dispose();
            }
        }

        private void bbExportarExcel_Click(object sender, EventArgs e)
        {
            try
            {
                // Verificar si hay datos para exportar
                if (vwDetalle.RowCount == 0)
                {
                    // RowCount counts the rows the view shows, so a grid emptied by the auto
                    // filter row also ends the export silently.
                    return;
                }

                // Configurar exportación a Excel basada en datos
                DevExpress.Export.ExportSettings.DefaultExportType = DevExpress.Export.ExportType.DataAware;

                // DataAware is a process-wide static setting, so it also applies to any later
                // DevExpress export in the application.
                XlsxExportOptionsEx xlsxOptionsEx = new XlsxExportOptionsEx();
                xlsxOptionsEx.CustomizeSheetHeader += options_CustomizeSheetHeader;

                sfdRuta.Filter = "Archivos Excel | *.xlsx";
                sfdRuta.FileName = "AperturasCajonMonedero_" + DateTime.Now.ToString("yyyy-MM-dd");

                if (sfdRuta.ShowDialog() == DialogResult.OK)
                {
                    grdDetalle.ExportToXlsx(sfdRuta.FileName, xlsxOptionsEx);
                    // Opens the saved workbook with the program the system associates with .xlsx
                    // files.
                    Process.Start(sfdRuta.FileName);
                }
            }
            catch (Exception ex)
            {
                Formularios.frmErrores frm = new Formularios.frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        /// <summary>
        /// Manejador del evento CustomizeSheetHeader para personalizar el encabezado del reporte.
        /// </summary>
        private void options_CustomizeSheetHeader(DevExpress.Export.ContextEventArgs e)
        {
            try
            {
                // Información de la empresa
                string informacionEmpresa = ReglasNegocio.clsEmpresas.SeleccionarDatosEmpresas();

                // Incluir nombre del reporte
                informacionEmpresa = informacionEmpresa + "Aperturas cajon monedero" + Environment.NewLine;
                // DateTime.Now is turned into text with the current culture's date and time
                // format.
                informacionEmpresa += "Fecha: " + DateTime.Now + Environment.NewLine;

                CellObject textCell = new CellObject();
                textCell.Value = informacionEmpresa;

                XlFormattingObject corporateCaptionFormatting = new XlFormattingObject();
                corporateCaptionFormatting.Font = new XlCellFont() { Bold = true, Size = 14 };
                corporateCaptionFormatting.Alignment = new XlCellAlignment() { HorizontalAlignment = XlHorizontalAlignment.Center, VerticalAlignment = XlVerticalAlignment.Top };
                textCell.Formatting = corporateCaptionFormatting;

                // The title row and the empty row after it push the grid data down, leaving two
                // header rows above the column captions.
                e.ExportContext.AddRow(textCell);
                e.ExportContext.AddRow();

                // Unir celdas para centrar el título en el encabezado
                e.ExportContext.MergeCells(new XlCellRange(new XlCellPosition(0, 0), new XlCellPosition((grdDetalle.DataSource as DataTable).Columns.Count - 1, 1)));
            }
            catch (Exception ex)
            {
                Formularios.frmErrores frm = new Formularios.frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        /// <summary>
        /// Unlike the export button, this path asks for confirmation and writes to a fixed folder
        /// without a save dialog.
        /// </summary>
        private void bbEnviarCorreo_Click(object sender, EventArgs e)
        {
            try
            {
                // Verificar si hay datos para exportar
                if (vwDetalle.RowCount == 0)
                {
                    return;
                }

                if (MessageBox.Show(string.Format("¿Está seguro de enviar el correo"), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;

                // Configurar exportación a Excel basada en datos
                DevExpress.Export.ExportSettings.DefaultExportType = DevExpress.Export.ExportType.DataAware;

                XlsxExportOptionsEx xlsxOptionsEx = new XlsxExportOptionsEx();
                xlsxOptionsEx.CustomizeSheetHeader += options_CustomizeSheetHeader;

                string ruta = AppDomain.CurrentDomain.BaseDirectory;
                
                // Characters 1 to 6 of a new GUID are appended, so two sends on the same day are
                // unlikely to reuse a file name.
                string narchivo = "AperturasCajonMonedero_" + DateTime.Now.ToString("yyyy-MM-dd") + "_" + Guid.NewGuid().ToString().Substring(1, 6);
                // The workbook is written to a temp subfolder under the application's base
                // directory.
                string rutaCompleta = System.IO.Path.Combine(ruta + "temp\\", narchivo + ".xlsx");
                grdDetalle.ExportToXlsx(rutaCompleta, xlsxOptionsEx);

                // The subject uses hh, a 12-hour clock, and the boolean result alone decides which
                // message box appears.
                if (ReglasNegocio.General.EnviarCorreoInventario("APERTURAS CAJON MONEDERO " + DateTime.Now.ToString("yyyy-MM-dd hh:mm"), "APERTURAS CAJON MONEDERO", ruta + "temp\\" + "\\" + narchivo + ".xlsx"))
                    MessageBox.Show("El correo se ha enviado correctamente!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                    MessageBox.Show("El correo no se envió correctamente, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                Formularios.frmErrores frm = new Formularios.frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }
    }
}
