/*
 * Builds a report of non-voided order lines gathered from several SQL Server databases, one per
 * row of the admin table, over the start and end chosen in two date-time editors. Loading the form
 * or pressing Consultar runs CargarReporte, which checks ValidarPermisos on the start date, calls
 * info once per database and appends every result into one table bound to the grid. info resolves
 * each database's connection string from an external config file or from the application's own
 * config, then runs one parameterized query that also derives net, discount, tax and total amounts
 * per line. The grid's data source is what btnGrafica's form and the Excel export both read, so
 * they act on the last loaded result, while the export header reads the date editors again at
 * export time.
 */
using System;
using SELRAZO.Formularios;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Configuration;

namespace SELRAZO.Informes
{
    public class drarolorReportePedidosClientesEmpresas : Form
    {
        /// <summary>
        /// One row per database to query; CargarReporte reads each row's "rutabd" as the path of a
        /// config file holding that database's "globalConexion" string, and an empty value makes
        /// info use the application's own config.
        /// </summary>
        System.Data.DataTable dtbd_Admin;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private DevExpress.XtraEditors.SimpleButton btnConsultar;
        private DevExpress.XtraEditors.DateEdit dtmFechaInicio;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.DateEdit dtmFechaFin;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SimpleButton btnGrafica;
        private DevExpress.XtraEditors.SimpleButton btnCancelar;
        private DevExpress.XtraGrid.GridControl grdDetalle;
        private DevExpress.XtraGrid.Views.Grid.GridView vwDetalle;
        private DevExpress.XtraEditors.SimpleButton bbExportarExcel;
        private System.Windows.Forms.SaveFileDialog sfdRuta;
        /// <summary>
        /// Report key passed to clsSeguridad.ValidarPermisosReportes together with the logged-in
        /// user to look up whether earlier months may be viewed.
        /// </summary>
        string nombre_reporte = "";
        /// <summary>
        /// Mask editor for the Cantidad column; its decimal count comes from
        /// drarolorLogin.NumDecimalInventario when the report loads.
        /// </summary>
        DevExpress.XtraEditors.Repository.RepositoryItemTextEdit editorCantidad = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
        /// <summary>
        /// One two-decimal currency mask editor shared by every money column in the grid.
        /// </summary>
        DevExpress.XtraEditors.Repository.RepositoryItemTextEdit editorValor = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
        private System.ComponentModel.IContainer components = null;

        public drarolorReportePedidosClientesEmpresas(string pnombre_reporte, System.Data.DataTable pdtbd_Admin)
        {
            InitializeComponent();
            dtbd_Admin = pdtbd_Admin;
            nombre_reporte = pnombre_reporte;
            // Runs after InitializeComponent, so this caption replaces the one the designer code
            // sets.
            this.Text = "PEDIDOS CLIENTES EMPRESAS";
        }

        /// <summary>
        /// Returns true without any lookup when the start date falls in the current calendar month
        /// and year. Otherwise it reads the first permission row and refuses only when
        /// "vermesesanteriores" prints as "False"; any other value, including an empty one, allows
        /// the report. With no permission rows, Rows[0] throws, the error form is shown and false
        /// is returned.
        /// </summary>
        bool ValidarPermisos(DateTime fechadocumento)
        {
            var dtPermisos = new System.Data.DataTable();
            try
            {
                if (fechadocumento.Year == DateTime.Now.Year && fechadocumento.Month == DateTime.Now.Month)
                {
                    return true;
                }

                dtPermisos = SELRAZO.ReglasNegocio.clsSeguridad.ValidarPermisosReportes(nombre_reporte, drarolorLogin.IdUsuario);
                switch (dtPermisos.Rows[0]["vermesesanteriores"].ToString())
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
                var frm = new SELRAZO.Formularios.frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
                return false;
            }
            finally
            {
                dtPermisos.Dispose();
            }
        }

        /// <summary>
        /// Wired to the form's Load event in InitializeComponent despite its name, so the report is
        /// filled once as soon as the form opens.
        /// </summary>
        private void drarolorVentasProductosConsolidado_Load(object sender, EventArgs e)
        {
            try
            {
                // The range runs from midnight today to the current time, so the load-time
                // permission check falls in the current month and needs no lookup.
                dtmFechaFin.DateTime = DateTime.Now;
                dtmFechaInicio.DateTime = DateTime.Today;
                CargarReporte();
            }
            catch (Exception ex)
            {
                var frm = new SELRAZO.Formularios.frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        private void CargarReporte()
        {
            var sqlCon = new SqlConnection();
            var sqlDat = new SqlDataAdapter();
            var dtbResumen = new System.Data.DataTable();
            var dtbDetalle = new System.Data.DataTable();
            try
            {
                // On refusal the grid keeps whatever it showed before, since nothing below runs.
                if (!ValidarPermisos(dtmFechaInicio.DateTime)) return;
                for (int i = 0; i < dtbd_Admin.Rows.Count; i++)
                {
                    // ImportRow copies rows, so clearing the previous database's table does not
                    // touch rows already in dtbResumen.
                    dtbDetalle.Rows.Clear();
                    dtbDetalle = info(dtbd_Admin.Rows[i]["rutabd"].ToString());
                    // A database that could not be read has already shown its error and is skipped.
                    if (dtbDetalle == null) { dtbDetalle = new System.Data.DataTable(); continue; }
                    // The column layout is taken from the first database that answered. ImportRow
                    // then copies later rows into it by column name, so every database must return
                    // the same aliases.
                    if (dtbResumen.Columns.Count == 0) dtbResumen = dtbDetalle.Clone();
                    for (int y = 0; y < dtbDetalle.Rows.Count; y++)
                    {
                        dtbResumen.ImportRow(dtbDetalle.Rows[y]);
                    }
                }
                // Marks every imported row as unchanged, so the merged table carries no pending
                // edits.
                dtbResumen.AcceptChanges();

                // Rows appear grouped by database in dtbd_Admin order; the query's date ordering
                // holds only inside each database's block.
                grdDetalle.DataSource = dtbResumen;
                // These column names are the query's aliases and must stay in step with the SELECT
                // in info.
                vwDetalle.Columns["Empresa"].Width = 120;
                editorCantidad.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                // For example, with three inventory decimals the mask becomes "c3", a currency
                // format with three decimal places.
                editorCantidad.Mask.EditMask = "c" + drarolorLogin.NumDecimalInventario;
                editorCantidad.Mask.UseMaskAsDisplayFormat = true;

                editorValor.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                editorValor.Mask.EditMask = "c2";
                editorValor.Mask.UseMaskAsDisplayFormat = true;

                // Only Cantidad uses the inventory-decimal mask; all the amount columns below
                // share editorValor.
                vwDetalle.Columns["Cantidad"].ColumnEdit = editorCantidad;
                vwDetalle.Columns["total"].ColumnEdit = editorValor;
                vwDetalle.Columns["Valor"].ColumnEdit = editorValor;
                vwDetalle.Columns["subtotal"].ColumnEdit = editorValor;
                vwDetalle.Columns["ValorSinIVA"].ColumnEdit = editorValor;
                vwDetalle.Columns["ValorDescuento"].ColumnEdit = editorValor;
                vwDetalle.Columns["ValorIva"].ColumnEdit = editorValor;

                vwDetalle.Columns["total"].Caption = "Total";
                vwDetalle.Columns["subtotal"].Caption = "Subtotal";
                vwDetalle.Columns["Descuento"].Caption = "% Descuento";
                vwDetalle.Columns["IVA"].Caption = "% Impuesto";
                vwDetalle.Columns["ValorIva"].Caption = "Valor IVA";
            }
            catch (Exception ex)
            {
                var frm = new SELRAZO.Formularios.frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                sqlDat.Dispose();
                sqlCon.Close();
                sqlCon.Dispose();
                dtbResumen.Dispose();
            }
        }

        /// <summary>
        /// Opens a connection to one database and returns its order lines for the current date
        /// range, or null after showing the error form, which CargarReporte takes as "skip this
        /// database". Config errors are wrapped with the file path in the message, so the error
        /// form names the database that failed.
        /// </summary>
        System.Data.DataTable info(string bd_Admin)
        {
            var sqlCon = new SqlConnection();
            var sqlDat = new SqlDataAdapter();
            var dt = new System.Data.DataTable();

            try
            {
                try
                {
                    if (!string.IsNullOrEmpty(bd_Admin))
                    {
                        var fileMap = new ExeConfigurationFileMap();
                        // Ruta del archivo de configuración de la base de datos de administración
                        fileMap.ExeConfigFilename = bd_Admin;

                        // Abrir el archivo de configuración externo
                        Configuration admConfig = ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);

                        // Leer la cadena de conexión
                        string admConnectionString = admConfig.ConnectionStrings.ConnectionStrings["globalConexion"].ConnectionString;

                        // Usar la cadena de conexión
                        sqlCon.ConnectionString = admConnectionString;
                    }
                    else
                    {
                        // Cadena de conexión del archivo de configuración de la aplicación
                        sqlCon.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;

                    }
                }
                catch (Exception ex)
                {
                    // Manejar excepciones que puedan ocurrir al abrir el archivo o al leer la cadena de conexión
                    throw new Exception(string.Format("Error al configurar la conexión desde {0}: {1}", bd_Admin, ex.Message), ex);
                }

                // Abrir conexión
                sqlCon.Open();

                sqlDat.SelectCommand = new SqlCommand();
                sqlDat.SelectCommand.Connection = sqlCon;
                sqlDat.SelectCommand.CommandText = string.Format(@"SELECT (SELECT TOP 1 nombrecomercial from InformacionEmpresa) as Empresa, f1.nit, c.nombres, f1.fechacreacion as fecha, f1.numero, f2.IdReferencia, f2.Descripcion, f2.Cantidad, f2.Valor, 
                                                                                    (f2.Valor / ((f2.IVA / 100)+1)) AS ValorSinIVA,                                                                                 
                                                                                    f2.Descuento, 
                                                                                  
                                                                                  (((f2.Valor * f2.Cantidad) / ((f2.IVA / 100)+1)*(f2.Descuento/100))) as ValorDescuento, 
                                                                                    f2.IVA, 
                                                                                  (((f2.Valor * f2.Cantidad) / ((f2.IVA / 100)+1))-(((f2.Valor * f2.Cantidad) / ((f2.IVA / 100)+1)*(f2.Descuento/100))))*(f2.IVA / 100) as ValorIva,
                                                                                 ( f2.Cantidad *(f2.Valor / ((f2.IVA / 100)+1))) AS subtotal,
                                                                                 (f2.Cantidad * f2.Valor) - ((f2.Cantidad * f2.Valor) * (f2.Descuento / 100)) AS total
                                                                                FROM  Pedidos1 AS f1 
                                                                                         INNER JOIN Pedidos2 AS f2 ON f1.Numero = f2.Numero 
                                                                                         INNER JOIN referencias r ON r.IdReferencia=f2.IdReferencia  
                                                                                          INNER JOIN Clientes c on c.idcliente=f1.nit             
                                                                                WHERE  f1.anulado=0 and f1.fechacreacion between @inicio and @fin
                                                                                order by f1.fechacreacion desc");
                // BETWEEN includes both ends, and the editors carry hours and minutes, so the time
                // of day limits the range too; an end at midnight covers its whole day.
                sqlDat.SelectCommand.Parameters.Add("@inicio", System.Data.SqlDbType.DateTime).Value = dtmFechaInicio.DateTime;
                sqlDat.SelectCommand.Parameters.Add("@fin", System.Data.SqlDbType.DateTime).Value = Utilidades.DateUtils.FinDeRango(dtmFechaFin.DateTime);
                sqlDat.Fill(dt);
                // Clears the parameters once the adapter has filled the table, so the command
                // keeps none of them afterwards.
                sqlDat.SelectCommand.Parameters.Clear();
                return dt;
            }
            catch (Exception ex)
            {
                var frm = new SELRAZO.Formularios.frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
                return null;
            }
            finally
            {
                sqlDat.Dispose();
                sqlCon.Close();
                sqlCon.Dispose();
                dt.Dispose();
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
                // Hands over the grid's current data table, so the new form shows only the last
                // successful load.
                var frm = new drarolorGraficar("PEDIDOS CLIENTES EMPRESAS", (System.Data.DataTable)grdDetalle.DataSource);
                frm.BringToFront();
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.Show();
            }
            catch (Exception ex)
            {
                var frm = new SELRAZO.Formularios.frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void bbExportarExcel_Click(object sender, EventArgs e)
        {
            try
            {
                // With an empty grid nothing is exported and no save dialog opens.
                if (vwDetalle.RowCount == 0) return;

                // ExportSettings is static, so this switches every later grid export in the
                // application to data-aware mode, not only this one.
                DevExpress.Export.ExportSettings.DefaultExportType = DevExpress.Export.ExportType.DataAware;
                var options = new DevExpress.XtraPrinting.XlsxExportOptionsEx();
                // The handler is attached to this options object only, so the title rows are added
                // just to this export.
                options.CustomizeSheetHeader += new DevExpress.Export.CustomizeSheetHeaderEventHandler(options_CustomizeSheetHeader);

                sfdRuta.Filter = "Archivos Excel | *.xlsx";
                // The suggested file name carries today's date as yyyy-MM-dd; the user may still
                // change it in the dialog.
                sfdRuta.FileName = "PEDIDOS CLIENTES EMPRESAS_" + DateTime.Now.ToString("yyyy-MM-dd");

                if (sfdRuta.ShowDialog() == DialogResult.OK)
                {
                    grdDetalle.ExportToXlsx(sfdRuta.FileName, options);
                    // Opens the saved workbook with whatever program the system associates with
                    // .xlsx.
                    System.Diagnostics.Process.Start(sfdRuta.FileName);
                }
            }
            catch (Exception ex)
            {
                var frm = new SELRAZO.Formularios.frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        /// <summary>
        /// Writes a bold, centered three-line title with the editors' start and end values, then a
        /// blank spacer row, and merges both rows across the data's full width. With the query's 16
        /// columns the merge runs from column index 0 to 15 and row 0 to 1, that is A1 through P2.
        /// </summary>
        void options_CustomizeSheetHeader(DevExpress.Export.ContextEventArgs e)
        {
            try
            {
                string strTitulo = "";
                strTitulo += "Pedidos clientes empresas" + Environment.NewLine;
                strTitulo += "Fecha inicio: " + dtmFechaInicio.DateTime + Environment.NewLine;
                strTitulo += "Fecha fin: " + dtmFechaFin.DateTime + Environment.NewLine;

                var objCelda = new DevExpress.Printing.ExportHelpers.CellObject();
                objCelda.Value = strTitulo;
                var objFormato = new DevExpress.Export.XlFormattingObject();
                objFormato.Font = new DevExpress.Export.XlCellFont { Bold = true, Size = 14 };
                objFormato.Alignment = new DevExpress.Export.Xl.XlCellAlignment
                {
                    HorizontalAlignment = DevExpress.Export.Xl.XlHorizontalAlignment.Center,
                    VerticalAlignment = DevExpress.Export.Xl.XlVerticalAlignment.Top
                };
                objCelda.Formatting = objFormato;
                e.ExportContext.AddRow(new DevExpress.Printing.ExportHelpers.CellObject[] { objCelda });

                // Spacing row  
                e.ExportContext.AddRow();

                // The width comes from the grid's data table, so the merge always spans as many
                // columns as the query returns.
                e.ExportContext.MergeCells(new DevExpress.Export.Xl.XlCellRange(new DevExpress.Export.Xl.XlCellPosition(0, 0), new DevExpress.Export.Xl.XlCellPosition((grdDetalle.DataSource as System.Data.DataTable).Columns.Count - 1, 1)));

            }
            catch (Exception ex)
            {
                var frm = new SELRAZO.Formularios.frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Only the designer container is released here; the two mask editors created in the
            // field initializers are not added to it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the button bar and date editors in the top panel and the read-only grid, with
        /// auto-filter row and footer, in the bottom panel. Both date editors allow time editing in
        /// yyyy-MM-dd HH:mm, which is why the time of day limits the queried range.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(drarolorReportePedidosClientesEmpresas));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.bbExportarExcel = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancelar = new DevExpress.XtraEditors.SimpleButton();
            this.btnGrafica = new DevExpress.XtraEditors.SimpleButton();
            this.btnConsultar = new DevExpress.XtraEditors.SimpleButton();
            this.dtmFechaInicio = new DevExpress.XtraEditors.DateEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.dtmFechaFin = new DevExpress.XtraEditors.DateEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.grdDetalle = new DevExpress.XtraGrid.GridControl();
            this.vwDetalle = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.sfdRuta = new System.Windows.Forms.SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaInicio.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaInicio.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaFin.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaFin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetalle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwDetalle)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.bbExportarExcel);
            this.splitContainer1.Panel1.Controls.Add(this.btnCancelar);
            this.splitContainer1.Panel1.Controls.Add(this.btnGrafica);
            this.splitContainer1.Panel1.Controls.Add(this.btnConsultar);
            this.splitContainer1.Panel1.Controls.Add(this.dtmFechaInicio);
            this.splitContainer1.Panel1.Controls.Add(this.labelControl1);
            this.splitContainer1.Panel1.Controls.Add(this.dtmFechaFin);
            this.splitContainer1.Panel1.Controls.Add(this.labelControl2);
            this.splitContainer1.Panel2.Controls.Add(this.grdDetalle);
            this.splitContainer1.Size = new System.Drawing.Size(935, 570);
            this.splitContainer1.SplitterDistance = 54;
            this.splitContainer1.TabIndex = 0;
            // 
            // bbExportarExcel
            // 
            this.bbExportarExcel.Appearance.Options.UseTextOptions = true;
            this.bbExportarExcel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.bbExportarExcel.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.bbExportarExcel.Image = ((System.Drawing.Image)(resources.GetObject("bbExportarExcel.Image")));
            this.bbExportarExcel.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.bbExportarExcel.Location = new System.Drawing.Point(533, 9);
            this.bbExportarExcel.Margin = new System.Windows.Forms.Padding(1);
            this.bbExportarExcel.Name = "bbExportarExcel";
            this.bbExportarExcel.Size = new System.Drawing.Size(113, 35);
            this.bbExportarExcel.TabIndex = 1003;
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
            this.btnCancelar.Location = new System.Drawing.Point(764, 9);
            this.btnCancelar.Margin = new System.Windows.Forms.Padding(4);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(110, 35);
            this.btnCancelar.TabIndex = 193;
            this.btnCancelar.Text = "Salir";
            this.btnCancelar.ToolTip = "Cancelar";
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // btnGrafica
            // 
            this.btnGrafica.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGrafica.Appearance.Options.UseFont = true;
            this.btnGrafica.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnGrafica.Image = ((System.Drawing.Image)(resources.GetObject("btnGrafica.Image")));
            this.btnGrafica.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnGrafica.Location = new System.Drawing.Point(650, 9);
            this.btnGrafica.Name = "btnGrafica";
            this.btnGrafica.Size = new System.Drawing.Size(110, 35);
            this.btnGrafica.TabIndex = 190;
            this.btnGrafica.Text = "Cubo";
            this.btnGrafica.Click += new System.EventHandler(this.btnGrafica_Click);
            // 
            // btnConsultar
            // 
            this.btnConsultar.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnConsultar.Image = ((System.Drawing.Image)(resources.GetObject("btnConsultar.Image")));
            this.btnConsultar.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnConsultar.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.btnConsultar.Location = new System.Drawing.Point(419, 9);
            this.btnConsultar.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnConsultar.Name = "btnConsultar";
            this.btnConsultar.Size = new System.Drawing.Size(110, 35);
            this.btnConsultar.TabIndex = 75;
            this.btnConsultar.Text = "Consultar";
            this.btnConsultar.Click += new System.EventHandler(this.btnConsultar_Click);
            // 
            // dtmFechaInicio
            // 
            this.dtmFechaInicio.EditValue = null;
            this.dtmFechaInicio.Location = new System.Drawing.Point(49, 15);
            this.dtmFechaInicio.Name = "dtmFechaInicio";
            this.dtmFechaInicio.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtmFechaInicio.Properties.Appearance.Options.UseFont = true;
            this.dtmFechaInicio.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtmFechaInicio.Properties.CalendarTimeEditing = DevExpress.Utils.DefaultBoolean.True;
            this.dtmFechaInicio.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtmFechaInicio.Properties.DisplayFormat.FormatString = "yyyy-MM-dd HH:mm";
            this.dtmFechaInicio.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dtmFechaInicio.Properties.EditFormat.FormatString = "yyyy-MM-dd HH:mm";
            this.dtmFechaInicio.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dtmFechaInicio.Properties.Mask.EditMask = "yyyy-MM-dd HH:mm";
            this.dtmFechaInicio.Size = new System.Drawing.Size(140, 22);
            this.dtmFechaInicio.TabIndex = 71;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1.Location = new System.Drawing.Point(14, 17);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(30, 16);
            this.labelControl1.TabIndex = 72;
            this.labelControl1.Text = "Inicio";
            // 
            // dtmFechaFin
            // 
            this.dtmFechaFin.EditValue = null;
            this.dtmFechaFin.Location = new System.Drawing.Point(219, 14);
            this.dtmFechaFin.Name = "dtmFechaFin";
            this.dtmFechaFin.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtmFechaFin.Properties.Appearance.Options.UseFont = true;
            this.dtmFechaFin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtmFechaFin.Properties.CalendarTimeEditing = DevExpress.Utils.DefaultBoolean.True;
            this.dtmFechaFin.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtmFechaFin.Properties.DisplayFormat.FormatString = "yyyy-MM-dd HH:mm";
            this.dtmFechaFin.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dtmFechaFin.Properties.EditFormat.FormatString = "yyyy-MM-dd HH:mm";
            this.dtmFechaFin.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dtmFechaFin.Properties.Mask.EditMask = "yyyy-MM-dd HH:mm";
            this.dtmFechaFin.Size = new System.Drawing.Size(140, 22);
            this.dtmFechaFin.TabIndex = 73;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl2.Location = new System.Drawing.Point(196, 19);
            this.labelControl2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(17, 16);
            this.labelControl2.TabIndex = 74;
            this.labelControl2.Text = "Fin";
            // 
            // grdDetalle
            // 
            this.grdDetalle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdDetalle.Location = new System.Drawing.Point(0, 0);
            this.grdDetalle.MainView = this.vwDetalle;
            this.grdDetalle.Name = "grdDetalle";
            this.grdDetalle.Size = new System.Drawing.Size(935, 512);
            this.grdDetalle.TabIndex = 37;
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
            this.vwDetalle.OptionsView.ShowAutoFilterRow = true;
            this.vwDetalle.OptionsView.ShowFooter = true;
            // 
            // drarolorReportePedidosClientesEmpresas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(935, 570);
            this.Controls.Add(this.splitContainer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "drarolorReportePedidosClientesEmpresas";
            this.Text = "Pedidos clientes empresas";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.drarolorVentasProductosConsolidado_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaInicio.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaInicio.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaFin.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaFin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetalle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwDetalle)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
