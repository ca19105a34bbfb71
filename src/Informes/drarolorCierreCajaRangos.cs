/*
 * Lets the user pick a start and end date, loads the cash-register closings in that range from the
 * business layer into a grid, formats the grid's columns, and offers Excel export and a chart
 * window. Both dates default to now when the form loads. consultar rebuilds the grid from scratch
 * and styles two kinds of columns: fixed columns by name, and columns whose names come from the
 * payment-method list. Export, its sheet header and the chart all read whatever DataTable the grid
 * is bound to, so they reflect the last query run. Every handler reports failures through the same
 * modal error dialog instead of letting exceptions escape.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System.Drawing.Text;
using System.Drawing.Printing;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using System.Diagnostics;

namespace SELRAZO.Informes
{
    public partial class drarolorCierreCajaRangos : Form
    {   
        /// <summary>
        /// Builds the form and titles the window with the company's trade name.
        /// </summary>
        public drarolorCierreCajaRangos()
        {
            InitializeComponent();
            // This must follow InitializeComponent, which sets the designer title "Cierres de
            // cajas por rango"; placed earlier, it would be overwritten by that title.
            this.Text = "CIERRES DE CAJAS - " + ReglasNegocio.clsEmpresas.nombrecomercial();
        }
        string bd_Admin = "";
        /// <summary>
        /// Handles Load and starts both editors at the current date, so the first query needs no
        /// typing. Their masks show only yyyy-MM-dd, but DateTime still carries the time of day
        /// into the query.
        /// </summary>
        private void drarolorFacturasGeneradasP_Load(object sender, EventArgs e)
        {
            dtmFechaInicio.DateTime = DateTime.Now;
            dtmFechaFin.DateTime = DateTime.Now;
        }
        /// <summary>
        /// Handles the Salir button by closing the form.
        /// </summary>
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Handles the Consultar button; F5 runs the same query.
        /// </summary>
        private void btnconsultar_Click(object sender, EventArgs e)
        {
            consultar();
        }
        /// <summary>
        /// Form-level shortcuts, which reach this handler because KeyPreview is true in the
        /// designer. The form sees the key before the focused editor does.
        /// </summary>
        private void drarolorFacturasGeneradasP_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // KeyData includes modifier keys, so only an unmodified F5 or Escape matches;
                // Shift+F5, for example, falls through to default.
                switch (e.KeyData)
                {
                    case Keys.F5:
                        consultar();
                        break;
                    case Keys.Escape:
                        this.Close();
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // ShowDialog does not dispose the form when it closes, so the error form is
                // disposed explicitly afterward. The same pattern repeats in every catch below.
                Formularios.frmErrores frm = new Formularios.frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }
        /// <summary>
        /// Runs the range query and lays out the grid. Columns are generated from the returned
        /// DataTable, then sized and formatted by name.
        /// </summary>
        private void consultar()
        {
            DataTable dttable = new DataTable();
            try
            {
                // Unbinding and clearing columns first makes the grid rebuild its columns from the
                // new table, so no column or setting from an earlier query survives.
                grdFacturas.DataSource = null;
                vwFacturas.Columns.Clear();
                // The payment-method list supplies the names of the dynamic columns formatted in
                // the loop below.
                dttable = ReglasNegocio.clsMediosPago.ConsultarMediosPagos();
                grdFacturas.DataSource = ReglasNegocio.General.CierresCajasPorRango(dtmFechaInicio.DateTime, dtmFechaFin.DateTime);
                vwFacturas.Columns["Cierre"].Width = 75;
                vwFacturas.Columns["Vendedor"].Width = 90;
                vwFacturas.Columns["Caja"].Width = 50;
                vwFacturas.Columns["Responsable"].Width = 90;
                vwFacturas.Columns["FacturaInicial"].Width = 90;
                vwFacturas.Columns["FacturaFinal"].Width = 90;                
                vwFacturas.Columns["FacturasGeneradas"].Width = 90;
                vwFacturas.Columns["FacturasAnuladas"].Width = 90;                
                vwFacturas.Columns["NotasGeneradas"].Width = 90;
                vwFacturas.Columns["RecibosGenerados"].Width = 90;
                vwFacturas.Columns["GastosGenerados"].Width = 90;
                vwFacturas.Columns["ProductosVendidos"].Width = 90;
                vwFacturas.Columns["PagoAProveedores"].Width = 90;
                vwFacturas.Columns["NotasCredito"].Width = 90;                
                vwFacturas.Columns["TotalGastosCaja"].Width = 90;
                vwFacturas.Columns["TotalIngresosCaja"].Width = 90;
                vwFacturas.Columns["IngresosEfectivo"].Width = 90;
                vwFacturas.Columns["TotalDescuento"].Width = 90;
                vwFacturas.Columns["TotalAnulaciones"].Width = 90;
                vwFacturas.Columns["FechaApertura"].Width = 100;
                vwFacturas.Columns["FechaApertura"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                vwFacturas.Columns["FechaApertura"].DisplayFormat.FormatString = "yyyy-MM-dd HH:mm";
                vwFacturas.Columns["FechaCierre"].Width = 100;
                vwFacturas.Columns["FechaCierre"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                vwFacturas.Columns["FechaCierre"].DisplayFormat.FormatString = "yyyy-MM-dd HH:mm";
                vwFacturas.RowHeight = 20;
                vwFacturas.Appearance.Row.Font = new Font("Tahoma", 8);
                vwFacturas.Columns["Base"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                // c0 and c2 are currency formats for the current culture with zero and two
                // decimals. With a US culture, for example, 1500 shows as $1,500 and $1,500.00.
                vwFacturas.Columns["Base"].DisplayFormat.FormatString = "c0";
                vwFacturas.Columns["PagoAProveedores"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                vwFacturas.Columns["PagoAProveedores"].DisplayFormat.FormatString = "c2";
                vwFacturas.Columns["NotasCredito"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                vwFacturas.Columns["NotasCredito"].DisplayFormat.FormatString = "c2";
                vwFacturas.Columns["TotalGastosCaja"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                vwFacturas.Columns["TotalGastosCaja"].DisplayFormat.FormatString = "c2";
                vwFacturas.Columns["IngresosEfectivo"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                vwFacturas.Columns["IngresosEfectivo"].DisplayFormat.FormatString = "c2";
                vwFacturas.Columns["TotalDescuento"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                vwFacturas.Columns["TotalDescuento"].DisplayFormat.FormatString = "c2";
                vwFacturas.Columns["TotalAnulaciones"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                vwFacturas.Columns["TotalAnulaciones"].DisplayFormat.FormatString = "c2";
                // For each payment-method description D, up to three columns may exist: D,
                // "PROPINA D" and "MV Cart D". Each one that exists gets width 100 and two-decimal
                // currency.
                for (int i = 0; i < dttable.Rows.Count; i++)
                {
                    // A name lookup for a column that is not in the grid yields no column, so
                    // Contains returns false and the block is skipped instead of failing. This
                    // guard is what lets the set of payment columns vary.
                    if (vwFacturas.Columns.Contains(vwFacturas.Columns[dttable.Rows[i]["descripcion"].ToString()]))
                    {
                        vwFacturas.Columns[dttable.Rows[i]["descripcion"].ToString()].Width = 100;
                        vwFacturas.Columns[dttable.Rows[i]["descripcion"].ToString()].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                        vwFacturas.Columns[dttable.Rows[i]["descripcion"].ToString()].DisplayFormat.FormatString = "c2";
                    }
                    if (vwFacturas.Columns.Contains(vwFacturas.Columns["PROPINA "+dttable.Rows[i]["descripcion"].ToString()]))
                    {
                        vwFacturas.Columns["PROPINA " + dttable.Rows[i]["descripcion"].ToString()].Width = 100;
                        vwFacturas.Columns["PROPINA " + dttable.Rows[i]["descripcion"].ToString()].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                        vwFacturas.Columns["PROPINA " + dttable.Rows[i]["descripcion"].ToString()].DisplayFormat.FormatString = "c2";
                    }
                    if (vwFacturas.Columns.Contains(vwFacturas.Columns["MV Cart " + dttable.Rows[i]["descripcion"].ToString()]))
                    {
                        vwFacturas.Columns["MV Cart " + dttable.Rows[i]["descripcion"].ToString()].Width = 100;
                        vwFacturas.Columns["MV Cart " + dttable.Rows[i]["descripcion"].ToString()].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                        vwFacturas.Columns["MV Cart " + dttable.Rows[i]["descripcion"].ToString()].DisplayFormat.FormatString = "c2";
                    }
                    
                }
                // The credit-note columns are optional in the result and are formatted only when
                // present.
                if (vwFacturas.Columns.Contains(vwFacturas.Columns["EFECTIVO NOTAS CR."]))
                {
                    vwFacturas.Columns["EFECTIVO NOTAS CR."].Width = 100;
                    vwFacturas.Columns["EFECTIVO NOTAS CR."].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                    vwFacturas.Columns["EFECTIVO NOTAS CR."].DisplayFormat.FormatString = "c2";
                }

                if (vwFacturas.Columns.Contains(vwFacturas.Columns["PROPINA NOTAS CR."]))
                {
                    vwFacturas.Columns["PROPINA NOTAS CR."].Width = 100;
                    vwFacturas.Columns["PROPINA NOTAS CR."].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                    vwFacturas.Columns["PROPINA NOTAS CR."].DisplayFormat.FormatString = "c2";
                }

                // Moves these two columns to the end, with TotalAnulaciones last. With 30 columns,
                // TotalDescuento first takes index 29, then TotalAnulaciones is placed at 30 after
                // it. Swapping the two statements would put TotalDescuento last.
                vwFacturas.Columns["TotalDescuento"].VisibleIndex = vwFacturas.Columns.Count-1;
                vwFacturas.Columns["TotalAnulaciones"].VisibleIndex = vwFacturas.Columns.Count;
            }
            catch (Exception ex)
            {
                Formularios.frmErrores frm = new Formularios.frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }
        private void configurargrid()
        {
            DataTable dttable = new DataTable();
            try
            {
                dttable = ReglasNegocio.clsMediosPago.ConsultarMediosPagos();
                grdFacturas.DataSource = ReglasNegocio.clsFacturacion.SeleccionarFacturasGeneradas(dtmFechaInicio.DateTime, dtmFechaFin.DateTime, bd_Admin);
                vwFacturas.Columns["numeroticket"].Visible = false;
                vwFacturas.Columns["Numero"].Width = 60;
                vwFacturas.Columns["Mesa"].Width = 50;
                vwFacturas.Columns["Caja"].Width = 50;
                vwFacturas.Columns["Anulado"].Width = 60;
                vwFacturas.Columns["Nit"].Width = 60;
                vwFacturas.Columns["Vale"].Width = 50;
                vwFacturas.Columns["NumeroCajaApertura"].Width = 90;
                vwFacturas.Columns["NumeroCajaApertura"].Caption = "Numero Apertura";
                vwFacturas.Columns["Fecha"].Width = 100;
                vwFacturas.Columns["Fecha"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                vwFacturas.Columns["Fecha"].DisplayFormat.FormatString = "yyyy-MM-dd HH:mm";
                vwFacturas.Columns["FechaApertura"].Width = 100;
                vwFacturas.Columns["FechaApertura"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                vwFacturas.Columns["FechaApertura"].DisplayFormat.FormatString = "yyyy-MM-dd HH:mm";
                vwFacturas.Columns["FechaCierre"].Width = 100;
                vwFacturas.Columns["FechaCierre"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                vwFacturas.Columns["FechaCierre"].DisplayFormat.FormatString = "yyyy-MM-dd HH:mm";
                vwFacturas.RowHeight = 20;
                vwFacturas.Appearance.Row.Font = new Font("Tahoma", 8);
                vwFacturas.Columns["Total"].Width = 90;
                vwFacturas.Columns["Total"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                vwFacturas.Columns["Total"].DisplayFormat.FormatString = "c0";
                vwFacturas.Columns["TotalIVA"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                vwFacturas.Columns["TotalIVA"].DisplayFormat.FormatString = "c0";
                vwFacturas.Columns["TotalImpoconsumo"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                vwFacturas.Columns["TotalImpoconsumo"].DisplayFormat.FormatString = "c0";
                vwFacturas.Columns["TotalPropina"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                vwFacturas.Columns["TotalPropina"].DisplayFormat.FormatString = "c0";
                for (int i = 0; i < dttable.Rows.Count; i++)
                {
                    if (vwFacturas.Columns.Contains(vwFacturas.Columns[dttable.Rows[i]["descripcion"].ToString().Replace(" ", "")]))
                    {
                        vwFacturas.Columns[dttable.Rows[i]["descripcion"].ToString().Replace(" ", "")].Width = 90;
                        vwFacturas.Columns[dttable.Rows[i]["descripcion"].ToString().Replace(" ", "")].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                        vwFacturas.Columns[dttable.Rows[i]["descripcion"].ToString().Replace(" ", "")].DisplayFormat.FormatString = "c0";
                    }
                }
                this.Text = "Facturas generadas";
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
            }
        }
        /// <summary>
        /// Exports the bound data to an .xlsx file the user chooses, then opens it. Nothing happens
        /// when the grid has no rows.
        /// </summary>
        private void btnExportarExcel_Click(object sender, EventArgs e)
        {
            try
            {
                if (vwFacturas.RowCount == 0)
                    return;
                // DefaultExportType is a static setting, so choosing DataAware here also applies
                // to any later export elsewhere in the application.
                DevExpress.Export.ExportSettings.DefaultExportType = DevExpress.Export.ExportType.DataAware;
                // A new options object is created on each click, so the header handler is attached
                // once per export and never piles up across exports.
                DevExpress.XtraPrinting.XlsxExportOptionsEx options = new DevExpress.XtraPrinting.XlsxExportOptionsEx();
                options.CustomizeSheetHeader += options_CustomizeSheetHeader;
                sfdRuta.Filter = "Archivos Excel | *.xlsx";
                sfdRuta.FileName = "CierreCajas";
                if (sfdRuta.ShowDialog() == DialogResult.OK)
                {
                    grdFacturas.ExportToXlsx(sfdRuta.FileName, options);
                    // Process.Start opens the saved file with whatever program the shell
                    // associates with .xlsx.
                    System.Diagnostics.Process.Start(sfdRuta.FileName);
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
        /// Writes the sheet header during export. It puts the company data, report title and both
        /// dates into one bold, centered cell, then adds an empty row.
        /// </summary>
        void options_CustomizeSheetHeader(DevExpress.Export.ContextEventArgs e)
        {
            try
            {
                string datos = ReglasNegocio.clsEmpresas.SeleccionarDatosEmpresas(bd_Admin);
                datos = datos + "Cierre de cajas por rango " + Environment.NewLine;
                // Only the date part is kept, but it is printed with the culture's default
                // DateTime format, which may still show a midnight time.
                datos = datos + "Fecha inicio: "+dtmFechaInicio.DateTime.Date + Environment.NewLine;
                datos = datos + "Fecha fin: "+dtmFechaFin.DateTime.Date + Environment.NewLine;
                DevExpress.Printing.ExportHelpers.CellObject cell = new DevExpress.Printing.ExportHelpers.CellObject();
                cell.Value = datos;
                DevExpress.Export.XlFormattingObject fo = new DevExpress.Export.XlFormattingObject();
                fo.Font = new DevExpress.Export.XlCellFont() { Bold = true, Size = 12 };
                fo.Alignment = new DevExpress.Export.Xl.XlCellAlignment() { HorizontalAlignment = DevExpress.Export.Xl.XlHorizontalAlignment.Center, VerticalAlignment = DevExpress.Export.Xl.XlVerticalAlignment.Top };
                cell.Formatting = fo;
                e.ExportContext.AddRow(new DevExpress.Printing.ExportHelpers.CellObject[] { cell });
                e.ExportContext.AddRow();
                // XlCellPosition takes column then row, so the merge covers rows 0 and 1 across
                // every column of the bound table. With 25 columns, for example, the merged area
                // is A1:Y2. The as-cast assumes the DataSource is a DataTable.
                e.ExportContext.MergeCells(new DevExpress.Export.Xl.XlCellRange(new DevExpress.Export.Xl.XlCellPosition(0, 0), new DevExpress.Export.Xl.XlCellPosition((grdFacturas.DataSource as DataTable).Columns.Count - 1, 1)));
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
        /// Opens the chart window, non-modally, with a fixed title and the table currently bound to
        /// the grid. The user can keep both windows open.
        /// </summary>
        private void btnGrafica_Click(object sender, EventArgs e)
        {
            try
            {
                drarolorGraficar frm = new drarolorGraficar("CIERRE DE CAJAS POR RANGO", (DataTable)grdFacturas.DataSource);
                frm.BringToFront();
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.Show();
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
