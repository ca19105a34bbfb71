/*
 * Builds a payment-method sales report across several stores and shows it in one read-only grid.
 * The load event and the Consultar button both call CargarReporte, which checks the start date
 * against the user's permissions and then calls info once per row of the store table. info opens a
 * connection from that store's config file and runs one grouped query. The rows from all stores
 * are merged into one DataTable that becomes the grid's source. The chart button and the Excel
 * export both read that grid source, and the export also stamps the selected date range into a
 * merged header block.
 */
using DevExpress.Data;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using SELRAZO.Clases;
using SELRAZO.Reportes;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Configuration;
using DevExpress.XtraPrinting;
using System.Diagnostics;
using DevExpress.XtraEditors;
using SELRAZO.ReglasNegocio;
using DevExpress.Export;
using DevExpress.Export.Xl;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.Printing.ExportHelpers;
using SELRAZO.Formularios;

namespace SELRAZO
{
    public partial class drarolorVentasPorMediosPagoEmpresas : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        string bd_Admin = "";
        String nombre_reporte = "";
        /// <summary>
        /// One row per store; CargarReporte reads each row's "rutabd" column as the path of that
        /// store's config file.
        /// </summary>
        private DataTable dtbd_Admin;
        /// <summary>
        /// A single editor instance, reconfigured and reattached to the total column on every load.
        /// </summary>
        RepositoryItemTextEdit editorCantidad = new RepositoryItemTextEdit();

        public drarolorVentasPorMediosPagoEmpresas(String pnombre_reporte, DataTable pdtbd_Admin)
        {
            InitializeComponent();
            dtbd_Admin = pdtbd_Admin;
            nombre_reporte = pnombre_reporte;
            this.Text = "VENTAS POR MEDIOS PAGO";
        }

        private void drarolorVentasPorMediosPago_Load(object sender, EventArgs e)
        {
            dtmFechaFin.DateTime = DateTime.Now;
            // The range runs from midnight today to the current moment, so the first load on
            // opening falls in the current month and passes the permission check without a lookup.
            dtmFechaInicio.DateTime = DateTime.Today;
            CargarReporte();
        }

        /// <summary>
        /// Only the month and year of the given date matter. Any date in the current calendar month
        /// passes with no lookup and no message. For example, in March a start date of 28 February
        /// triggers the permission query.
        /// </summary>
        private bool ValidarPermisos(DateTime fechadocumento)
        {
            DataTable _dtbPermisos = new DataTable();
            try
            {
                if (fechadocumento.Year == DateTime.Now.Year && fechadocumento.Month == DateTime.Now.Month)
                {
                    return true;
                }

                // Rows[0] assumes the lookup returned at least one row. If it returns none, the
                // exception is caught below and the method returns false after showing the error
                // form.
                _dtbPermisos = clsSeguridad.ValidarPermisosReportes(nombre_reporte, drarolorLogin.IdUsuario);
                // Only the exact text "False" denies access. Any other value, including an empty
                // one, grants it.
                switch (_dtbPermisos.Rows[0]["vermesesanteriores"].ToString())
                {
                    case "False":
                        MessageBox.Show("El usuario logueado no tiene permiso para ver informes de meses anteriores!", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        return false;

                    default:
                        return true;
                }
            }
            catch (Exception ex)
            {
                Formularios.frmErrores _error = new Formularios.frmErrores(ex);
                _error.BringToFront();
                _error.ShowDialog(this);
                _error.Dispose(); return false;
            }
            finally
            {
                // The finally block runs after the return value is already fixed, so disposing
                // here does not change the result.
                _dtbPermisos.Dispose();
            }
        }

        private void CargarReporte()
        {
            DataTable _dtbDatos = new DataTable();
            DataTable _dtbAux = new DataTable();
            try
            {
                if (!ValidarPermisos(dtmFechaInicio.DateTime))
                    return;

                // Stores are queried one after another on the UI thread, so the form waits on each
                // connection in turn.
                for (int i = 0; i < dtbd_Admin.Rows.Count; i++)
                {
                    _dtbAux.Rows.Clear();
                    // When a store fails, info shows its own error form and returns an empty,
                    // column-less table. The loop then moves on, and a later store can still set
                    // the schema.
                    _dtbAux = info(dtbd_Admin.Rows[i]["rutabd"].ToString());
                    // The first store's result that has columns sets the schema, and rows from
                    // every later store are imported into that same shape. All stores must return
                    // identical columns.
                    if (_dtbDatos.Columns.Count == 0)
                        _dtbDatos = _dtbAux.Clone();

                    for (int s = 0; s < _dtbAux.Rows.Count; s++)
                    {
                        _dtbDatos.ImportRow(_dtbAux.Rows[s]);
                    }
                }

                // Imported rows keep their Added state until this call marks them all unchanged
                // before binding.
                _dtbDatos.AcceptChanges();

                grdDetalle.DataSource = _dtbDatos;
                vwDetalle.Columns["Empresa"].Width = 120;

                editorCantidad.Mask.MaskType = MaskType.Numeric;
                // Builds a currency mask whose decimal count comes from the login setting; for
                // example, 2 gives "c2".
                editorCantidad.Mask.EditMask = "c" + drarolorLogin.NumDecimalInventario;
                editorCantidad.Mask.UseMaskAsDisplayFormat = true;
                vwDetalle.Columns["TotalMediosPago"].ColumnEdit = editorCantidad;
            }
            catch (Exception ex)
            {
                Formularios.frmErrores _error = new Formularios.frmErrores(ex);
                _error.BringToFront();
                _error.ShowDialog(this);
                _error.Dispose();
            }
            finally
            {
                _dtbAux.Dispose(); _dtbDatos.Dispose();
            }
        }

        private void btnConsultar_Click(object sender, EventArgs e)
        {
            CargarReporte();
        }

        private void btnGrafica_Click(object sender, EventArgs e)
        {
            try
            {
                if (!ValidarPermisos(dtmFechaInicio.DateTime))
                    return;

                // Hands the chart form whatever table is currently bound, so it shows the last
                // loaded result, not a fresh query.
                drarolorGraficar _drarolorGraficar = new drarolorGraficar("VENTAS X MEDIOS PAGO", (DataTable)grdDetalle.DataSource);
                _drarolorGraficar.BringToFront();
                _drarolorGraficar.StartPosition = FormStartPosition.CenterScreen;
                _drarolorGraficar.Show();
            }
            catch (Exception ex)
            {
                Formularios.frmErrores _error = new Formularios.frmErrores(ex);
                _error.BringToFront();
                _error.ShowDialog(this);
                _error.Dispose();
            }
        }

        /// <summary>
        /// The parameter shadows the field of the same name. The path comes from one store row.
        /// </summary>
        private DataTable info(string bd_Admin)
        {
            SqlConnection _conn = new SqlConnection();
            SqlDataAdapter _adapter = new SqlDataAdapter();
            DataTable _dtbData = new DataTable();

            try
            {
                #region Conexión remota a las tiendas
                try
                {
                    // An empty path falls back to the application's own config. Otherwise the file
                    // at the path is opened as if it were an exe config. Either way the connection
                    // string named "globalConexion" is used.
                    if (!String.IsNullOrEmpty(bd_Admin))
                    {
                        ExeConfigurationFileMap configMap = new ExeConfigurationFileMap();
                        configMap.ExeConfigFilename = bd_Admin;
                        Configuration config = ConfigurationManager.OpenMappedExeConfiguration(configMap, ConfigurationUserLevel.None);
                        string sConn = config.ConnectionStrings.ConnectionStrings["globalConexion"].ConnectionString;
                        _conn.ConnectionString = sConn;
                    }
                    else
                    {
                        _conn.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                    }
                }
                catch (Exception ex)
                {
                    // Wraps the failure with the path, so the error form shows which store's
                    // config could not be read.
                    throw new Exception(string.Format("Error al configurar la conexión desde {0}: {1}", bd_Admin, ex.Message), ex);
                }
                #endregion
                _conn.Open();
                _adapter.SelectCommand = new SqlCommand();
                _adapter.SelectCommand.Connection = _conn;
                // Returns one row per payment method code and description for this store.
                // TotalMediosPago is the sum of valor minus devuelta, and NumTransacciones is the
                // count of payment rows. Empresa repeats the first trade name found in
                // InformacionEmpresa, which is how rows from different stores stay distinguishable
                // once merged. Invoices flagged anulado or espera are left out.
                _adapter.SelectCommand.CommandText = String.Format(@" select (SELECT TOP 1 nombrecomercial from InformacionEmpresa) as Empresa, mp.Codigo, mp.Descripcion, sum(valor-devuelta) as TotalMediosPago, count(fp.numero) NumTransacciones
                                                                        from Facturas1 en 
                                                                        inner join formaspago fp on fp.tipo='F' and fp.numero=en.numero
                                                                        inner join MediosPago mp on mp.Codigo=fp.MedioPago
                                                                        where en.anulado=0 and en.espera=0 
                                                                        and (en.fecha between @inicio and @fin)
                                                                        group by mp.Codigo, mp.Descripcion");

                // Both bounds are sent as typed DateTime parameters, and the end passes through
                // Utilidades.DateUtils.FinDeRango before the BETWEEN filter uses it.
                _adapter.SelectCommand.Parameters.Add("@inicio", SqlDbType.DateTime).Value = dtmFechaInicio.DateTime;
                _adapter.SelectCommand.Parameters.Add("@fin", SqlDbType.DateTime).Value = Utilidades.DateUtils.FinDeRango(dtmFechaFin.DateTime);

                _adapter.Fill(_dtbData);
                _adapter.SelectCommand.Parameters.Clear();
                return _dtbData;
            }
            catch (Exception ex)
            {
                Formularios.frmErrores _error = new Formularios.frmErrores(ex);
                _error.BringToFront();
                _error.ShowDialog(this);
                _error.Dispose();
                return new DataTable();
            }
            finally
            {
                // Runs on both success and failure; closing a connection that never opened is
                // allowed by SqlConnection.
                _adapter.Dispose(); _conn.Close(); _conn.Dispose();
            }
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void bbExportarExcel_Click(object sender, EventArgs e)
        {
            try
            {
                // Nothing is exported when the view has no visible rows, for example after the
                // auto-filter row hides them all.
                if (vwDetalle.RowCount == 0)
                    return;

                // This is a static DevExpress setting, so it also applies to any later grid export
                // in the process.
                ExportSettings.DefaultExportType = ExportType.DataAware;
                XlsxExportOptionsEx advOptions = new XlsxExportOptionsEx();
                advOptions.CustomizeSheetHeader += options_CustomizeSheetHeader;

                sfdRuta.Filter = "Archivos Excel | *.xlsx";
                sfdRuta.FileName = "Ventas por medios de pago_" + DateTime.Now.ToString("yyyy-MM-dd");
                if (sfdRuta.ShowDialog() == DialogResult.OK)
                {
                    grdDetalle.ExportToXlsx(sfdRuta.FileName, advOptions);
                    // Opens the saved workbook with whatever program the system associates with
                    // .xlsx.
                    Process.Start(sfdRuta.FileName);
                }
            }
            catch (Exception ex)
            {
                Formularios.frmErrores _error = new Formularios.frmErrores(ex);
                _error.BringToFront();
                _error.ShowDialog(this);
                _error.Dispose();
            }
        }

        /// <summary>
        /// Runs during export, before the grid rows are written, and fills the top of the sheet.
        /// </summary>
        private void options_CustomizeSheetHeader(ContextEventArgs e)
        {
            try
            {
                string _strTextoCabecera = "";

                _strTextoCabecera = _strTextoCabecera + "Ventas por medios de pago" + Environment.NewLine;
                // Dates are appended with DateTime's default ToString, so their format follows the
                // current culture, not the editors' display mask.
                _strTextoCabecera = _strTextoCabecera + "Fecha inicio: " + dtmFechaInicio.DateTime + Environment.NewLine;
                _strTextoCabecera = _strTextoCabecera + "Fecha fin: " + dtmFechaFin.DateTime + Environment.NewLine;

                CellObject cell = new CellObject();
                cell.Value = _strTextoCabecera;
                XlFormattingObject cellFormatting = new XlFormattingObject();
                cellFormatting.Font = new XlCellFont() { Bold = true, Size = 14 };
                cellFormatting.Alignment = new DevExpress.Export.Xl.XlCellAlignment()
                {
                    HorizontalAlignment = DevExpress.Export.Xl.XlHorizontalAlignment.Center,
                    VerticalAlignment = DevExpress.Export.Xl.XlVerticalAlignment.Top
                };
                cell.Formatting = cellFormatting;
                e.ExportContext.AddRow(new CellObject[] { cell });
                e.ExportContext.AddRow();
                // Merges two rows, the text row and the blank row, across every column of the
                // bound table. With five columns this covers columns 0–4 and rows 0–1, so the
                // multi-line header has room to show.
                e.ExportContext.MergeCells(new XlCellRange(new XlCellPosition(0, 0), new XlCellPosition((grdDetalle.DataSource as DataTable).Columns.Count - 1, 1)));
            }
            catch (Exception ex)
            {
                Formularios.frmErrores _error = new Formularios.frmErrores(ex);
                _error.BringToFront();
                _error.ShowDialog(this);
                _error.Dispose();
            }
        }
    }
}
