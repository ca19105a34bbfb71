/*
 * Shows each employee's time records for a date range in a grid, and lets the user edit a row, run
 * the query again or export the grid to Excel. The constructor fills in the two date editors and
 * the title. Load then fetches the rows from clsVendedores.SeleccionarControlEmpleados, sets up
 * the columns and adds an unbound "Modificar" button column. That button opens a modal edit form
 * for the focused row and then calls consultar to reload the grid. The Consultar button and F5
 * also call consultar, and the xlsx export builds a merged header from the company data and both
 * dates.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;
using System.Diagnostics;
using DevExpress.XtraPrinting;
using DevExpress.Export;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Repository;
using DevExpress.Data;
using System.Drawing;
using DevExpress.Export.Xl;
using DevExpress.Printing.ExportHelpers;
using DevExpress.Utils;
using DevExpress.Images;

namespace SELRAZO.Formularios
{
    public partial class drarolorControlEmpleados : Form
    {

        #region "Metodos iniciales"
        //Variables iniciales para que funcione la conexion con las base de datos
        string bd_Admin = "";
        string nombre_reporte = "";


        /// <summary>
        /// The dates are set here, before Load runs, because Load reads both editors to run the
        /// first query.
        /// </summary>
        public drarolorControlEmpleados(string pnombre_reporte, string bd, DateTime pfechainicio, DateTime pfechafin)
        {
            InitializeComponent();

            //Guarda la base de datos.... necesario par los llamados
            this.bd_Admin = bd;
            this.nombre_reporte = pnombre_reporte;
            // Later queries also read these editors, so whatever the user picks in them replaces
            // the dates passed in.
            dtmFechaFin.DateTime = pfechafin;
            dtmFechaInicio.DateTime = pfechainicio;

            // When bd is null or empty, the title uses nombrecomercial() with no arguments;
            // otherwise the trade name comes from the given database path.
            if (!string.IsNullOrEmpty(bd_Admin))
                this.Text = "HORAS TRABAJADAS - " + clsEmpresas.nombrecomercialrutabd(bd_Admin);
            else
                this.Text = "HORAS TRABAJADAS - " + clsEmpresas.nombrecomercial();
        }


        #endregion

        #region "Eventos del formulario"
        /// <summary>
        /// Previo a mostrarse el formulario
        /// </summary>
        private void drarolorControlEmpleados_Load(object sender, EventArgs e)
        {
            // Every column name used below must be a field of the returned data, because the grid
            // builds its columns from the data source; a missing name gives a null column and a
            // NullReferenceException, which the catch below shows.
            try
            {
                //Carga la tabla principal del formulario
                grdControlEmpleados.DataSource = clsVendedores.SeleccionarControlEmpleados(dtmFechaInicio.DateTime, dtmFechaFin.DateTime);
                
                // Widths are in pixels and are set here once; the Modificar column gets its width
                // further down.
                vwControlEmpleados.Columns["codigo"].Width = 60; vwControlEmpleados.Columns["nombres"].Width = 100;
                vwControlEmpleados.Columns["fechaingreso"].Width = 110; vwControlEmpleados.Columns["fechasalida"].Width = 110;
                vwControlEmpleados.Columns["Horas"].Width = 45; vwControlEmpleados.Columns["Dias"].Width = 45;
                vwControlEmpleados.Columns["Minutos"].Width = 45;

                vwControlEmpleados.Columns["codigo"].Caption = "Codigo"; vwControlEmpleados.Columns["nombres"].Caption = "Nombres";
                vwControlEmpleados.Columns["fechaingreso"].Caption = "Fecha Ingreso"; vwControlEmpleados.Columns["fechasalida"].Caption = "Fecha Salida";
                
                // Both timestamp columns use the same pattern as the date editors, so a value
                // reads like 2020-01-31 17:45.
                vwControlEmpleados.Columns["fechaingreso"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                vwControlEmpleados.Columns["fechaingreso"].DisplayFormat.FormatString = "yyyy-MM-dd HH:mm";
                vwControlEmpleados.Columns["fechasalida"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                vwControlEmpleados.Columns["fechasalida"].DisplayFormat.FormatString = "yyyy-MM-dd HH:mm";

                // "n2" shows two decimals with group separators, so 1234.5 is shown as "1,234.50"
                // under an English culture.
                vwControlEmpleados.Columns["Horas"].DisplayFormat.FormatType = FormatType.Numeric;
                vwControlEmpleados.Columns["Horas"].DisplayFormat.FormatString = "n2";
                vwControlEmpleados.Columns["Minutos"].DisplayFormat.FormatType = FormatType.Numeric;
                vwControlEmpleados.Columns["Minutos"].DisplayFormat.FormatString = "n2";
                vwControlEmpleados.Columns["Dias"].DisplayFormat.FormatType = FormatType.Numeric;
                vwControlEmpleados.Columns["Dias"].DisplayFormat.FormatString = "n2";

                // Every data column is read-only, so the only interactive cell in a row is the
                // Modificar button.
                vwControlEmpleados.Columns["codigo"].OptionsColumn.AllowEdit = false;
                vwControlEmpleados.Columns["nombres"].OptionsColumn.AllowEdit = false;
                vwControlEmpleados.Columns["fechaingreso"].OptionsColumn.AllowEdit = false;
                vwControlEmpleados.Columns["fechasalida"].OptionsColumn.AllowEdit = false;
                vwControlEmpleados.Columns["Horas"].OptionsColumn.AllowEdit = false;
                vwControlEmpleados.Columns["Dias"].OptionsColumn.AllowEdit = false;
                vwControlEmpleados.Columns["Minutos"].OptionsColumn.AllowEdit = false;
                vwControlEmpleados.RowHeight = 25; vwControlEmpleados.Appearance.Row.Font = new Font("Tahoma", 9f);

                //Agregar columna de modificado
                if (!vwControlEmpleados.Columns.Contains(vwControlEmpleados.Columns["Modificar"]))
                {
                    // The column has no field name and is unbound, so it holds no data and exists
                    // only to carry the button; VisibleIndex 0 puts it first.
                    DevExpress.XtraGrid.Columns.GridColumn Editar = vwControlEmpleados.Columns.AddVisible("Modificar", string.Empty);
                    Editar.UnboundType = DevExpress.Data.UnboundColumnType.Object;
                    Editar.Caption = "Modificar"; Editar.Width = 15; Editar.VisibleIndex = 0;
                    Editar.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;

                    // The name "btnmodificar" must match the lookup a few lines below, which
                    // attaches the click handler through the grid's RepositoryItems collection.
                    RepositoryItemButtonEdit btnEditar = new RepositoryItemButtonEdit();
                    btnEditar.Name = "btnmodificar"; btnEditar.Buttons[0].ToolTip = "Modificar registro";
                    btnEditar.Buttons[0].Kind = DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph;
                    btnEditar.Buttons[0].Image = global::DevExpress.Images.ImageResourceCache.Default.GetImage("devav/actions/edit_16x16.png");
                    btnEditar.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
                    // DisableTextEditor stops the cell from accepting typed text, so a click can
                    // only press the button.
                    btnEditar.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
                    Editar.ColumnEdit = btnEditar; grdControlEmpleados.RepositoryItems.Add(btnEditar);
                    grdControlEmpleados.RepositoryItems["btnmodificar"].Click += DrarolorControlEmpleados_Click;
                    vwControlEmpleados.Columns["Modificar"].Width = 50;
                    
                }
            }
            catch (Exception ex)
            {
                // Every handler shows errors the same way: a modal error form owned by this form,
                // disposed once it closes, so the exception never leaves the event.
                frmErrores views = new frmErrores(ex); views.BringToFront(); views.ShowDialog(this); views.Dispose();
            }
        }

        /// <summary>
        /// Runs when the Modificar button of any row is clicked and works on the focused row, which
        /// becomes that row when its cell is clicked.
        /// </summary>
        private void DrarolorControlEmpleados_Click(object sender, EventArgs e)
        {
            try
            {
                // UpdateCurrentRow commits any pending cell edit before the DataRow is read.
                vwControlEmpleados.UpdateCurrentRow();
                DataRow dr = vwControlEmpleados.GetDataRow(vwControlEmpleados.FocusedRowHandle);
                // Rows missing either timestamp are skipped, because both are parsed into DateTime
                // for the edit form.
                if (dr == null) return; if (dr["fechaingreso"].ToString() == "") return; if (dr["fechasalida"].ToString() == "") return;

                // DateTime.Parse uses the current culture; a value it cannot read throws
                // FormatException, which the catch below reports.
                drarolorControlEmpleadosModificar _frm = new drarolorControlEmpleadosModificar(dr["codigo"].ToString(), dr["nombres"].ToString(), DateTime.Parse(dr["fechaingreso"].ToString()), DateTime.Parse(dr["fechasalida"].ToString()));
                _frm.StartPosition = FormStartPosition.CenterScreen;
                // The grid is reloaded after the modal form closes, whatever result it returned,
                // so saved changes appear.
                _frm.BringToFront(); _frm.ShowDialog(); _frm.Dispose(); consultar();
            }
            catch (Exception ex)
            {
                frmErrores views = new frmErrores(ex); views.BringToFront(); views.ShowDialog(this); views.Dispose();
            }
        }

        private void btnconsultar_Click(object sender, EventArgs e)
        {
            consultar();
        }

        /// <summary>
        /// Only rebinds the data with the current editor dates; the column setup from Load is not
        /// run again here.
        /// </summary>
        private void consultar()
        {
            try
            {
                grdControlEmpleados.DataSource = clsVendedores.SeleccionarControlEmpleados(dtmFechaInicio.DateTime, dtmFechaFin.DateTime);
            }
            catch (Exception ex)
            {
                frmErrores views = new frmErrores(ex); views.BringToFront(); views.ShowDialog(this); views.Dispose();
            }
        }

        private void btnExportarExcel_Click(object sender, EventArgs e)
        {
            try
            {
                // When the grid is empty, the export stops without showing the save dialog.
                if (vwControlEmpleados.RowCount == 0) return;
                // ExportSettings.DefaultExportType is static, so DataAware becomes the default for
                // every later export in the process.
                ExportSettings.DefaultExportType = ExportType.DataAware; XlsxExportOptionsEx options = new XlsxExportOptionsEx(); options.CustomizeSheetHeader += new CustomizeSheetHeaderEventHandler(options_CustomizeSheetHeader);
                sfdRuta.Filter = "Archivos Excel | *.xlsx"; sfdRuta.FileName = "ControlTiempo";
                if (sfdRuta.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // Writing the file raises CustomizeSheetHeader on these options, which inserts
                    // the header rows above the grid data.
                    grdControlEmpleados.ExportToXlsx(sfdRuta.FileName, options);
                    // Opens the saved file with whatever program is associated with .xlsx files.
                    System.Diagnostics.Process.Start(sfdRuta.FileName);
                }
            }
            catch (Exception ex)
            {
                frmErrores views = new frmErrores(ex); views.BringToFront(); views.ShowDialog(this); views.Dispose();
            }
        }

        /// <summary>
        /// Adds a single cell with the company data, the report name and both dates, plus an empty
        /// row, then merges them. With a 7-column DataTable the merge covers columns 0 to 6 and
        /// rows 0 to 1, which is A1:G2.
        /// </summary>
        private void options_CustomizeSheetHeader(DevExpress.Export.ContextEventArgs e)
        {
            try
            {
                string nombreempresa = clsEmpresas.SeleccionarDatosEmpresas();
                nombreempresa = nombreempresa + "Control empleados " + Environment.NewLine;
                // Here the dates are turned into text with the default format of the current
                // culture, not the yyyy-MM-dd HH:mm mask the editors use.
                nombreempresa = nombreempresa + "Fecha inicio: " + dtmFechaInicio.DateTime + Environment.NewLine;
                nombreempresa = nombreempresa + "Fecha fin: " + dtmFechaFin.DateTime + Environment.NewLine;
                CellObject cell = new CellObject(); cell.Value = nombreempresa;

                XlFormattingObject textFormatting = new XlFormattingObject();
                textFormatting.Font = new XlCellFont() { Bold = true, Size = 12 };
                textFormatting.Alignment = new XlCellAlignment() { HorizontalAlignment = XlHorizontalAlignment.Center, VerticalAlignment = XlVerticalAlignment.Top };

                cell.Formatting = textFormatting;
                e.ExportContext.AddRow(new CellObject[] { cell });
                e.ExportContext.AddRow();
                // The cast uses as, so a data source that is not a DataTable gives null and a
                // NullReferenceException, which the catch reports.
                e.ExportContext.MergeCells(new XlCellRange(new XlCellPosition(0, 0), new XlCellPosition((grdControlEmpleados.DataSource as DataTable).Columns.Count - 1, 1)));
            }
            catch (Exception ex)
            {
                frmErrores views = new frmErrores(ex); views.BringToFront(); views.ShowDialog(this); views.Dispose();
            }
        }

        /// <summary>
        /// Boton que permite cerrar el formulario
        /// </summary>
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Atajos de teclado para la búsqueda: F5: Consulta, ESC: Cerrar formulario.
        /// </summary>
        private void drarolorControlEmpleadosP_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // KeyData includes modifier keys, so a combination such as Shift+F5 matches none
                // of these cases.
                switch (e.KeyData)
                {
                    case System.Windows.Forms.Keys.F5:
                        consultar();
                        break;
                    case System.Windows.Forms.Keys.Escape:
                        this.Close();
                        break;
                    case System.Windows.Forms.Keys.Left:
                    case System.Windows.Forms.Keys.Right:
                    case System.Windows.Forms.Keys.Up:
                    case System.Windows.Forms.Keys.Down:
                        // PostEditor saves the value in any open cell editor to the data source
                        // before the grid takes focus.
                        vwControlEmpleados.Focus(); vwControlEmpleados.PostEditor();
                        break;
                }
            }
            catch (Exception ex)
            {
                frmErrores views = new frmErrores(ex); views.BringToFront(); views.ShowDialog(this); views.Dispose();
            }
        }



        #endregion


        /// <summary>
        /// Moves the focus one cell at a time with the arrow keys and sets Handled, so the grid's
        /// own navigation does not move the focus a second time.
        /// </summary>
        private void grdControlEmpleados_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                switch (e.KeyData)
                {
                    // Return is caught with no action, and Handled is not set, so the grid still
                    // handles the key in its default way.
                    case Keys.Return:
                        break;
                    case Keys.Left:
                    case Keys.Right:
                    case Keys.Up:
                    case Keys.Down:
                        vwControlEmpleados.PostEditor();
                        DataRow dr = vwControlEmpleados.GetDataRow(vwControlEmpleados.FocusedRowHandle);
                        // Nothing happens for arrow keys when no data row is focused.
                        if (dr == null) return;
                        switch (e.KeyData)
                        {
                            case Keys.Left:
                                // A hidden focused column (VisibleIndex below 0) snaps to the
                                // first visible column. After that, a column at visible index 3
                                // moves to 2, and index 0 stays where it is.
                                if (vwControlEmpleados.FocusedColumn.VisibleIndex < 0) vwControlEmpleados.FocusedColumn = vwControlEmpleados.VisibleColumns[0];
                                if (vwControlEmpleados.FocusedColumn.VisibleIndex > 0) { vwControlEmpleados.FocusedColumn = vwControlEmpleados.VisibleColumns[vwControlEmpleados.FocusedColumn.VisibleIndex - 1]; e.Handled = true; }
                                break;
                            case Keys.Right:
                                if (vwControlEmpleados.FocusedColumn.VisibleIndex < 0) vwControlEmpleados.FocusedColumn = vwControlEmpleados.VisibleColumns[0];
                                // Moves right only while a visible column exists to the right;
                                // with 8 visible columns the last index that can move is 6, going
                                // to 7.
                                if (vwControlEmpleados.FocusedColumn.VisibleIndex >= 0 && vwControlEmpleados.FocusedColumn.VisibleIndex < vwControlEmpleados.VisibleColumns.Count - 1)
                                { vwControlEmpleados.FocusedColumn = vwControlEmpleados.VisibleColumns[vwControlEmpleados.FocusedColumn.VisibleIndex + 1]; e.Handled = true; }
                                break;
                            case Keys.Up:
                                // Handles 0 and below stop upward movement, so focus does not move
                                // past the first data row.
                                if (vwControlEmpleados.FocusedRowHandle <= 0) break;
                                // The current handle plus or minus one is passed to GetRowHandle
                                // as a visible row index to get the handle of the next row.
                                vwControlEmpleados.FocusedRowHandle = vwControlEmpleados.GetRowHandle(vwControlEmpleados.FocusedRowHandle - 1);
                                e.Handled = true;
                                break;
                            case Keys.Down:
                                // On the last row, handle RowCount - 1, the key is left to the
                                // grid.
                                if (vwControlEmpleados.FocusedRowHandle == vwControlEmpleados.RowCount - 1) break;
                                vwControlEmpleados.FocusedRowHandle = vwControlEmpleados.GetRowHandle(vwControlEmpleados.FocusedRowHandle + 1);
                                e.Handled = true;
                                break;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                frmErrores views = new frmErrores(ex); views.BringToFront(); views.ShowDialog(this); views.Dispose();
            }
        }
    }
}
