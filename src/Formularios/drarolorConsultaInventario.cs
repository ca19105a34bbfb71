/*
 * Windows Forms screen that queries inventory through clsReferencias.ConsultaInventario, shows the
 * result in a DevExpress grid, and lets the user open an item, export the grid to Excel or print a
 * plain-text stock list. Every reload goes through CargarInformacionInventario. The load event,
 * the Enter key in the filter box, the search button, the radio group, the service check box and
 * the return from the item form all call it. Each reload wipes the grid's columns and rebuilds
 * them from the new data, so widths, formats, summaries and permission-based hiding are applied
 * again every time. The printer list filled at load feeds the print routine, and the export
 * attaches a sheet-header handler that reads the company data.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Export;
using DevExpress.XtraPrinting;
using SELRAZO.ReglasNegocio;
using DevExpress.Data;
using System.Configuration;
using RawPrint;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Inventory query form. Its working state lives in its controls: the filter text, the radio
    /// value, the service check box and the chosen printer are read fresh on each reload or print.
    /// </summary>
    public class drarolorConsultaInventario : DevExpress.XtraBars.Ribbon.RibbonForm
    {

        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraGrid.GridControl grdMateriales;
        private DevExpress.XtraGrid.Views.Grid.GridView vwMateriales;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.SimpleSeparator simpleSeparator1;
        private DevExpress.XtraLayout.SplitterItem splitterItem1;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
        private DevExpress.XtraEditors.TextEdit txtFiltro;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.RadioGroup rdgFiltro;
        private DevExpress.XtraEditors.SimpleButton btnCerrar;
        private DevExpress.XtraEditors.CheckEdit chkServicio;
        private DevExpress.XtraEditors.SimpleButton btnExportarExcel;
        private SaveFileDialog sfdRuta;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.SimpleButton btnImprimir;
        private DevExpress.XtraEditors.GridLookUpEdit cmbImpresoras;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private GroupBox groupBox1;
        private DevExpress.XtraEditors.SimpleButton btnBuscar;
        /// <summary>
        /// Read from the application settings under the key "bdAdmitivo" when the form object is
        /// built; a missing key leaves it null.
        /// </summary>
        private string bdAdministrativo = ConfigurationManager.AppSettings["bdAdmitivo"];
        private System.ComponentModel.IContainer components = null;

        public drarolorConsultaInventario()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs once when the form loads. The wheel block is hooked first, then the printer list is
        /// filled and the filter emptied. The first query runs before focus moves to the filter
        /// box, so the grid starts with the radio group's designer value of 0.
        /// </summary>
        private void drarolorConsultaInventario_Load(object sender, EventArgs e)
        {
            rdgFiltro.MouseWheel += new MouseEventHandler(rdgFiltro_MouseWheel);
            CargarImpresoras();

            txtFiltro.Text = "";
            CargarInformacionInventario();
            txtFiltro.Focus();

            
        }
        /// <summary>
        /// Marking the wheel event handled keeps scrolling over the radio group from moving its
        /// selection. A moved selection would fire SelectedIndexChanged and run a new query.
        /// </summary>
        private void rdgFiltro_MouseWheel(object sender, MouseEventArgs e)
        {
            ((HandledMouseEventArgs)e).Handled = true;
        }
        /// <summary>
        /// Builds a one-column table ("nombre") with one row per installed printer name. It binds
        /// that table to the printer combo, using the same column as both value and display text.
        /// </summary>
        private void CargarImpresoras()
        {
            System.Data.DataTable impresoras = new DataTable();
            try
            {
                impresoras.Columns.Add("nombre", typeof(string));
                String impresora; int contador = 0;
                for (; contador < System.Drawing.Printing.PrinterSettings.InstalledPrinters.Count; contador++)
                {
                    impresora = System.Drawing.Printing.PrinterSettings.InstalledPrinters[contador];
                    impresoras.Rows.Add(impresora);

                }

                cmbImpresoras.Properties.DataSource = impresoras;
                cmbImpresoras.Properties.ValueMember = "nombre";
                cmbImpresoras.Properties.DisplayMember = "nombre";
                // PopulateViewColumns makes the lookup's dropdown grid show the "nombre" column.
                cmbImpresoras.Properties.PopulateViewColumns();



            }
            catch (Exception ex)
            {
                // Failures, such as a printer list that cannot be read, are shown in the modal
                // error form owned by this form, which is disposed once closed.
                frmErrores e = new frmErrores(ex);
                e.BringToFront();
                e.ShowDialog(this);
                e.Dispose();
            }
            finally
            {
                impresoras.Dispose();
            }
        }

        private void txtFiltro_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                //Si se presiona enter efectua la busqueda
                if (e.KeyChar == Convert.ToInt16(Keys.Enter))
                {
                    // Keys.Enter converts to 13, the carriage-return code that KeyPress reports
                    // for the Enter key, so the test above matches it; every other key just types
                    // into the box.
                    CargarInformacionInventario();
                }
            }
            catch (Exception ex)
            {
                frmErrores errores = new frmErrores(ex);
                errores.BringToFront();
                errores.ShowDialog(this);
                errores.Dispose();
            }
        }

        /// <summary>
        /// Runs the inventory query and formats the result. It passes the service check box as the
        /// flag, the radio value as text ("0" for the "Con Saldo" item, "1" for "Todas") and the
        /// raw box text as the filter. With the box ticked the mode is passed but one fixed layout
        /// applies; unticked, the switch picks the layout. If the returned table lacks a named
        /// column, the lookup returns null and the next property access throws, which ends the
        /// layout midway and shows the error form.
        /// </summary>
        private void CargarInformacionInventario()
        {
            // Unbinding and clearing the columns first makes the grid rebuild its columns from the
            // new table. This also drops the summaries and editors added on the previous reload,
            // so they do not pile up.
            grdMateriales.DataSource = null; vwMateriales.Columns.Clear();
            try
            {
                 if (chkServicio.Checked == true)
                {
                    // Service layout: Modelo is hidden although its width is still set below, and
                    // the four sale prices show as currency with two decimals.
                    grdMateriales.DataSource = clsReferencias.ConsultaInventario(chkServicio.Checked, rdgFiltro.EditValue.ToString(), txtFiltro.Text);
                    vwMateriales.Columns["Modelo"].Visible = false;

                    vwMateriales.Columns["IdReferencia"].Width = 100;
                    vwMateriales.Columns["Referencia"].Width = 200;
                    vwMateriales.Columns["Modelo"].Width = 200;
                    vwMateriales.Columns["Homologacion"].Width = 90;
                    vwMateriales.Columns["PrecioVenta1"].Width = 80;
                    vwMateriales.Columns["PrecioVenta2"].Width = 80;
                    vwMateriales.Columns["PrecioVenta3"].Width = 80;

                    vwMateriales.Columns["PrecioVenta4"].Width = 80;
                    vwMateriales.Columns["Ubicacion"].Width = 60;

                    vwMateriales.Columns["PrecioVenta1"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                    vwMateriales.Columns["PrecioVenta1"].DisplayFormat.FormatString = "c2";
                    vwMateriales.Columns["PrecioVenta2"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                    vwMateriales.Columns["PrecioVenta2"].DisplayFormat.FormatString = "c2";
                    vwMateriales.Columns["PrecioVenta3"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                    vwMateriales.Columns["PrecioVenta3"].DisplayFormat.FormatString = "c2";
                    vwMateriales.Columns["PrecioVenta4"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                    vwMateriales.Columns["PrecioVenta4"].DisplayFormat.FormatString = "c2";
                }
                else  //SOLO ARTICULOS CON SALDO
                {
                     // With the box unticked, only the values "0" and "1" get a query; any other
                     // value leaves the grid unbound and empty.
                     switch (rdgFiltro.EditValue.ToString())
                    {
                        case "0" :   //CONSOLIDADO
                            // Consolidated layout: only the first sale price stays visible, along
                            // with the stock, warehouse, lot, expiry, cost, cost-with-tax and
                            // total-cost columns.
                            grdMateriales.DataSource = clsReferencias.ConsultaInventario(chkServicio.Checked, rdgFiltro.EditValue.ToString(), txtFiltro.Text);
                            vwMateriales.Columns["Modelo"].Visible = false;
                            vwMateriales.Columns["PrecioVenta2"].Visible = false;
                            vwMateriales.Columns["PrecioVenta3"].Visible = false;
                            vwMateriales.Columns["PrecioVenta4"].Visible = false;

                            // The comparison is exact, so only the text "NO" hides the lot and
                            // expiry columns; any other value, "no" included, keeps them.
                            if (drarolorLogin.ManejaLotes == "NO")
                            {
                                vwMateriales.Columns["lote"].Visible = false;
                                vwMateriales.Columns["Vencimiento"].Visible = false;
                            }

                            vwMateriales.Columns["IdReferencia"].Width = 100;
                            vwMateriales.Columns["Referencia"].Width = 210;
                            vwMateriales.Columns["PrecioVenta1"].Width = 80;
                            vwMateriales.Columns["Ubicacion"].Width = 80;
                            vwMateriales.Columns["Bodega"].Width = 80;
                            vwMateriales.Columns["Saldo"].Width = 80;
                            vwMateriales.Columns["lote"].Width = 80;
                            vwMateriales.Columns["Costo"].Width = 80;
                            vwMateriales.Columns["Costo_con_impuestos"].Width = 80;
                            vwMateriales.Columns["Costo_con_impuestos"].Caption = "Costo + IMPTO";

                            vwMateriales.Columns["PrecioVenta1"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                            vwMateriales.Columns["PrecioVenta1"].DisplayFormat.FormatString = "c2";
                            vwMateriales.Columns["PrecioVenta2"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                            vwMateriales.Columns["PrecioVenta2"].DisplayFormat.FormatString = "c2";
                            vwMateriales.Columns["PrecioVenta3"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                            vwMateriales.Columns["PrecioVenta3"].DisplayFormat.FormatString = "c2";
                            vwMateriales.Columns["PrecioVenta4"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                            vwMateriales.Columns["PrecioVenta4"].DisplayFormat.FormatString = "c2";
                            vwMateriales.Columns["Costo"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                            vwMateriales.Columns["Costo"].DisplayFormat.FormatString = "c2";
                            vwMateriales.Columns["Costo_con_impuestos"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                            vwMateriales.Columns["Costo_con_impuestos"].DisplayFormat.FormatString = "c2";
                            vwMateriales.Columns["Saldo"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                            vwMateriales.Columns["Saldo"].DisplayFormat.FormatString = "c2";
                            vwMateriales.Columns["CostoTotal"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                            vwMateriales.Columns["CostoTotal"].DisplayFormat.FormatString = "c2";
                            vwMateriales.Columns["Vencimiento"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                            vwMateriales.Columns["Vencimiento"].DisplayFormat.FormatString = "dd-MM-yyyy";

                            // A numeric mask editor for Saldo whose currency pattern takes its
                            // decimal count from drarolorLogin.NumDecimalInventario; with a value
                            // of 3 the mask is "c3". UseMaskAsDisplayFormat makes the editor also
                            // display values through that mask.
                            DevExpress.XtraEditors.Repository.RepositoryItemTextEdit txtedit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
                            txtedit.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                            txtedit.Mask.EditMask = "c"+ drarolorLogin.NumDecimalInventario;
                            txtedit.Mask.UseMaskAsDisplayFormat = true;

                            vwMateriales.Columns["Saldo"].ColumnEdit = txtedit;
                           
                           



                            // The Saldo footer sum uses the same decimal count, so with 3 it is
                            // formatted as c3, while the three cost sums stay at two decimals. The
                            // footer itself is visible because ShowFooter is set on the view in
                            // InitializeComponent.
                            vwMateriales.Columns["Saldo"].Summary.Add(new GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Saldo", "Sum={0:c"+ drarolorLogin.NumDecimalInventario + "}"));
                            vwMateriales.Columns["CostoTotal"].Summary.Add(new GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "CostoTotal", "Sum={0:c2}"));
                            vwMateriales.Columns["Costo"].Summary.Add(new GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Costo", "Sum={0:c2}"));
                            vwMateriales.Columns["Costo_con_impuestos"].Summary.Add(new GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Costo_con_impuestos", "Sum={0:c2}"));

                            // Per-user rules run last, after formats and sums are set. The two
                            // checks on drarolorLogin.IdUsuario are independent: one hides the
                            // stock column, the other hides the three cost columns.
                            if (clsUsuario.ocultarsaldoinventario(drarolorLogin.IdUsuario))
                            {
                                vwMateriales.Columns["Saldo"].Visible = false;
                            }
                            if (clsUsuario.ocultarcostoinventario(drarolorLogin.IdUsuario))
                            {
                                vwMateriales.Columns["Costo"].Visible = false;
                                vwMateriales.Columns["CostoTotal"].Visible = false;
                                vwMateriales.Columns["Costo_con_impuestos"].Visible = false;
                            }
                            break;
                        case "1":  //DETALLADO
                            // Detailed layout: all four sale prices show as currency and Modelo is
                            // hidden. Only the two unit-cost columns get footer sums, and Saldo
                            // and CostoTotal are not touched here.
                            grdMateriales.DataSource = clsReferencias.ConsultaInventario(chkServicio.Checked, rdgFiltro.EditValue.ToString(), txtFiltro.Text);
                            vwMateriales.Columns["Modelo"].Visible = false;
                            vwMateriales.Columns["IdReferencia"].Width = 100;
                            vwMateriales.Columns["Referencia"].Width = 180;
                            vwMateriales.Columns["Modelo"].Width = 210;
                            vwMateriales.Columns["PrecioVenta1"].Width = 80;
                            vwMateriales.Columns["PrecioVenta2"].Width = 80;
                            vwMateriales.Columns["PrecioVenta3"].Width = 80;
                            vwMateriales.Columns["PrecioVenta4"].Width = 80;
                            vwMateriales.Columns["Ubicacion"].Width = 80;
                            vwMateriales.Columns["Costo"].Width = 80;
                            vwMateriales.Columns["Costo_con_impuestos"].Width = 80;
                            vwMateriales.Columns["Costo_con_impuestos"].Caption = "Costo + IMPTO";
                            
                            vwMateriales.Columns["PrecioVenta1"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                            vwMateriales.Columns["PrecioVenta1"].DisplayFormat.FormatString = "c2";
                            vwMateriales.Columns["PrecioVenta1"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                            vwMateriales.Columns["PrecioVenta1"].DisplayFormat.FormatString = "c2";
                            vwMateriales.Columns["PrecioVenta2"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                            vwMateriales.Columns["PrecioVenta2"].DisplayFormat.FormatString = "c2";
                            vwMateriales.Columns["PrecioVenta3"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                            vwMateriales.Columns["PrecioVenta3"].DisplayFormat.FormatString = "c2";
                            vwMateriales.Columns["PrecioVenta4"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                            vwMateriales.Columns["PrecioVenta4"].DisplayFormat.FormatString = "c2";
                            vwMateriales.Columns["Costo"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                            vwMateriales.Columns["Costo"].DisplayFormat.FormatString = "c2";
                            vwMateriales.Columns["Costo_con_impuestos"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                            vwMateriales.Columns["Costo_con_impuestos"].DisplayFormat.FormatString = "c2";
                            
                            // In this layout the cost rule hides only Costo and
                            // Costo_con_impuestos.
                            if (clsUsuario.ocultarcostoinventario(drarolorLogin.IdUsuario))
                            {
                                vwMateriales.Columns["Costo"].Visible = false;
                                vwMateriales.Columns["Costo_con_impuestos"].Visible = false;
                            }
                            vwMateriales.Columns["Costo"].Summary.Add(new GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Costo", "Sum={0:c2}"));
                            vwMateriales.Columns["Costo_con_impuestos"].Summary.Add(new GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Costo_con_impuestos", "Sum={0:c2}"));


                            break;
                    }
                    
                }

            }
            catch (Exception ex)
            {
                // The grid keeps whatever state it reached. It stays empty if the query itself
                // threw, or stays bound but partly formatted if a column step threw.
                frmErrores e = new frmErrores(ex);
                e.BringToFront();
                e.ShowDialog(this);
                e.Dispose();
            }
        }

        private void btnCerrar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// F9 in the grid opens the item form for the focused row's IdReferencia, the same path as
        /// a double click. If the permission check fails, the form is disposed and nothing reloads.
        /// Otherwise the grid is requeried after the possible dialog, whether or not
        /// ValidaFormAbierto let it open, and the form is disposed last.
        /// </summary>
        private void grdMateriales_KeyDown(object sender, KeyEventArgs e)
        {
            DataRow drDatos = null;
            try
            {
                if (e.KeyCode == System.Windows.Forms.Keys.F9)
                {
                    // With no focused data row GetDataRow gives null, and the IdReferencia read
                    // then throws into the error form.
                    drDatos = vwMateriales.GetDataRow(vwMateriales.FocusedRowHandle);

                    drarolorMaestroReferencias frm = new drarolorMaestroReferencias(drDatos["IdReferencia"].ToString());
                    if (!General.ValidarPermisosFormulario(frm))
                    {
                        frm.Dispose();
                        return;
                    }

                    if (!General.ValidaFormAbierto(frm))
                    {
                        frm.StartPosition = FormStartPosition.CenterScreen;
                        // ShowDialog blocks, so the reload below runs only after the item form
                        // closes.
                        frm.ShowDialog();
                    }

                    // Recargar la información del inventario
                    CargarInformacionInventario();

                    frm.Dispose();
                }

            }
            catch (Exception ex)
            {
                frmErrores errores = new frmErrores(ex);
                errores.BringToFront();
                errores.ShowDialog(this);
                errores.Dispose();
            }
            finally
            {
                drDatos = null;
            }
        }

        /// <summary>
        /// Follows the same steps as F9: open the focused item if permitted, then requery and
        /// dispose the form. A double click with no focused data row fails on the IdReferencia read
        /// and shows the error form.
        /// </summary>
        private void grdMateriales_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                DataRow drDatos = vwMateriales.GetDataRow(vwMateriales.FocusedRowHandle);

                drarolorMaestroReferencias frm = new drarolorMaestroReferencias(drDatos["IdReferencia"].ToString());
                if (!General.ValidarPermisosFormulario(frm))
                {
                    frm.Dispose();
                    return;
                }

                if (!General.ValidaFormAbierto(frm))
                {
                    frm.StartPosition = FormStartPosition.CenterScreen;
                    frm.ShowDialog();
                }

                // Recargar la información del inventario
                CargarInformacionInventario();

                frm.Dispose();

            }
            catch (Exception ex)
            {
                frmErrores errores = new frmErrores(ex);
                errores.BringToFront();
                errores.ShowDialog(this);
                errores.Dispose();
            }

        }

        /// <summary>
        /// Ticking or clearing the service box reruns the query at once, switching between the
        /// service layout and the per-mode layouts.
        /// </summary>
        private void chkServicio_CheckedChanged(object sender, EventArgs e)
        {
            CargarInformacionInventario();
        }

        /// <summary>
        /// Exports what the grid holds to an .xls file chosen by the user, and does nothing at all
        /// when the view has no rows. The suggested file name is "ConsultaInventario_" followed by
        /// the current date as yyyy-MM-dd.
        /// </summary>
        private void btnExportarExcel_Click(object sender, EventArgs e)
        {
            try
            {

                if (vwMateriales.RowCount == 0) return;

                // ExportSettings.DefaultExportType is a static setting, so switching it to
                // DataAware affects every later grid export in the process, not just this one.
                DevExpress.Export.ExportSettings.DefaultExportType = DevExpress.Export.ExportType.DataAware;
                DevExpress.XtraPrinting.XlsExportOptionsEx options = new XlsExportOptionsEx();
                // The header handler is attached to a fresh options object on each click, so it
                // runs once per export.
                options.CustomizeSheetHeader += new CustomizeSheetHeaderEventHandler(options_CustomizeSheetHeader);
               
                sfdRuta.Filter = "Archivos Excel | *.xls"; 
                sfdRuta.FileName = "ConsultaInventario_" + DateTime.Now.ToString("yyyy-MM-dd");
                // Cancelling the dialog writes nothing.
                if (sfdRuta.ShowDialog() == DialogResult.OK)
                    grdMateriales.ExportToXls(sfdRuta.FileName, options);



            }
            catch (Exception ex)
            {
                frmErrores errores = new frmErrores(ex);
                errores.BringToFront();
                errores.ShowDialog(this);
                errores.Dispose();
            }

        }

        /// <summary>
        /// Writes a two-row header above the exported data. The first row holds the company text
        /// from clsEmpresas followed by the report title, bold, 12-point and centred. An empty row
        /// follows, and both rows are merged across the table's width.
        /// </summary>
        private void options_CustomizeSheetHeader(DevExpress.Export.ContextEventArgs e)
        {
            try
            {
                String texto = clsEmpresas.SeleccionarDatosEmpresas();
                texto = texto + "Consulta de inventario " + Environment.NewLine;

                DevExpress.Printing.ExportHelpers.CellObject cell = new DevExpress.Printing.ExportHelpers.CellObject();
                    cell.Value = texto;
                    DevExpress.Export.XlFormattingObject format = new DevExpress.Export.XlFormattingObject();
                    format.Font = new DevExpress.Export.XlCellFont() {
                       Bold = true,
                       Size = 12
                     };

                    format.Alignment = new DevExpress.Export.Xl.XlCellAlignment()
                    {
                       HorizontalAlignment = DevExpress.Export.Xl.XlHorizontalAlignment.Center,
                       VerticalAlignment = DevExpress.Export.Xl.XlVerticalAlignment.Top
                    };

                    cell.Formatting = format;               
                e.ExportContext.AddRow(new DevExpress.Printing.ExportHelpers.CellObject[] { cell });  
                e.ExportContext.AddRow(); 
                // XlCellPosition takes the column first, then the row. The range runs from column
                // 0, row 0 to the last column of the bound DataTable on row 1, so with 12 table
                // columns it covers columns 0 to 11. The count includes columns hidden in the
                // grid. A data source that is not a DataTable makes the cast null and throws into
                // the catch.
                e.ExportContext.MergeCells(new DevExpress.Export.Xl.XlCellRange(new DevExpress.Export.Xl.XlCellPosition(0, 0), new DevExpress.Export.Xl.XlCellPosition((grdMateriales.DataSource as System.Data.DataTable).Columns.Count - 1, 1)));
 
            }
            catch (Exception ex)
            {
                frmErrores errores = new frmErrores(ex);
                errores.BringToFront();
                errores.ShowDialog(this);
                errores.Dispose();
            }
          
        }

        /// <summary>
        /// Ctrl+C copies only the focused cell's display text, not the row, and marks the key
        /// handled so the grid's own copy does not also run; an empty cell leaves the clipboard
        /// untouched. Escape with no modifier returns focus to the filter box.
        /// </summary>
        private void vwMateriales_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.C)
            {
                if (!string.IsNullOrEmpty(vwMateriales.GetFocusedDisplayText())) Clipboard.SetText(vwMateriales.GetFocusedDisplayText());
                e.Handled = true;
            }
            if (e.KeyData == Keys.Escape)
                txtFiltro.Focus();
        }

        /// <summary>
        /// Builds a fixed-width text listing of the grid's data rows and sends it to the printer
        /// chosen in the combo, then sends a cut command in a second call. An exception while
        /// building the text, such as a Saldo that decimal.Parse rejects, happens before anything
        /// is sent, and the error form shows it.
        /// </summary>
        private void btnImprimir_Click(object sender, EventArgs e)
        {
            PC.PCPrint printDocument1 = new PC.PCPrint();

            
            DataRow dr;
            try
            {
                //Crear la variable MemoEdit con todos los datos que se van a imprimir
                MemoEdit txt = new MemoEdit();
                txt.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;

                txt.Text = "";

                string NITEmpresa = "";

                txt.Text = "==============INVENTARIO===================" + Environment.NewLine;

              
                // Header widths: "CODIGO " padded to 10, plus "PRODUCTO " padded to 22, plus
                // "|SALDO" makes a 38-character line. The separator below pads five dashes out to
                // 43.
                txt.Text = txt.Text + ("CODIGO ".PadRight(10) + "PRODUCTO ".PadRight(22)   +  "|SALDO") + Environment.NewLine;
                txt.Text = txt.Text + ("-----".PadRight(43, '-')) + Environment.NewLine;
                
                String Codigo;
                String Producto = "";
                
                decimal Consecutivo = 0;
                // Rows are read by index up to DataRowCount; a null row ends the loop, so no later
                // rows are printed.
                for (int i = 0; i < vwMateriales.DataRowCount; i++)
                {
                    dr = vwMateriales.GetDataRow(vwMateriales.GetRowHandle(i));
                    if (dr == null)
                    {
                        break;
                    }
                    Producto = dr["Referencia"].ToString();
                    Codigo = dr["IdReferencia"].ToString();
                  
                    // The test is true only when the view has a column named Saldo. Otherwise
                    // Columns["Saldo"] is null and Contains(null) is false.
                    if (vwMateriales.Columns.Contains(vwMateriales.Columns["Saldo"]))
                    {
                        // Saldo goes through its string form, so a DBNull becomes "" and Parse
                        // throws.
                        Consecutivo = decimal.Parse(dr["Saldo"].ToString());
                        if (Producto.Length > 23)
                            Producto = Producto.Substring(0, 23);
                        // Example: code "A1" and a 30-character name give "A1" plus 8 spaces, then
                        // the first 23 name characters plus one space, then the stock as n2, so 5
                        // prints as "5.00". Codes longer than 10 characters are not cut and push
                        // the rest of the line to the right.
                        txt.Text = txt.Text + (Codigo.PadRight(10) + Producto.PadRight(24) + Consecutivo.ToString("n2")) + Environment.NewLine;
                    }
                    else
                    {
                        if (Producto.Length > 23)
                            Producto = Producto.Substring(0, 23);
                        // Without a Saldo column each line holds only the padded code and the
                        // truncated, padded name.
                        txt.Text = txt.Text + (Codigo.PadRight(10) + Producto.PadRight(24)) + Environment.NewLine;
                    }


                }
                

                
                txt.Text = txt.Text + ("======".PadRight(43, '=')) + Environment.NewLine;
                // A null or empty combo value leaves the printer name the PCPrint object started
                // with.
                if (cmbImpresoras.EditValue != null)
                {
                    if (cmbImpresoras.EditValue.ToString() != "")
                        printDocument1.PrinterSettings.PrinterName = cmbImpresoras.EditValue.ToString();
                }
                // Eight lines, each a GS character (code 29) followed by a newline, are added to
                // the end of the listing before it is sent.
                txt.Text = txt.Text + Convert.ToChar(29) + Environment.NewLine;                
                txt.Text = txt.Text + Convert.ToChar(29) + Environment.NewLine;
                txt.Text = txt.Text + Convert.ToChar(29) + Environment.NewLine;
                txt.Text = txt.Text + Convert.ToChar(29) + Environment.NewLine;
                txt.Text = txt.Text + Convert.ToChar(29) + Environment.NewLine;
                txt.Text = txt.Text + Convert.ToChar(29) + Environment.NewLine;
                txt.Text = txt.Text + Convert.ToChar(29) + Environment.NewLine;
                txt.Text = txt.Text + Convert.ToChar(29) + Environment.NewLine;
                // The listing goes out first, then the cut command in a second call, both to the
                // same printer name.
                RawPrinterHelper.SendStringToPrinter(printDocument1.PrinterSettings.PrinterName, txt.Text);

                //CORTE PARCIAL
                String GS = Convert.ToChar(29).ToString();
                String ESC = Convert.ToChar(27).ToString();
                string comandoCortar = "";
                comandoCortar = ESC + "@";
                comandoCortar = comandoCortar + GS + "V" + Convert.ToChar(1);
                // The cut string is ESC "@" followed by GS "V" and a character with code 1; it is
                // sent only after the listing.
                RawPrinterHelper.SendStringToPrinter(printDocument1.PrinterSettings.PrinterName, comandoCortar);

                txt.Dispose();


               
            }
            catch (Exception ex)
            {
                frmErrores errores = new frmErrores(ex);
                errores.BringToFront();
                errores.ShowDialog(this);
                errores.Dispose();
            }
            finally
            {
                // The print object is disposed on every path, including after an error.
                printDocument1.Dispose();
                dr = null;
            }

        }

        /// <summary>
        /// Reruns the query with the current filter text, radio value and service box.
        /// </summary>
        private void btnBuscar_Click(object sender, EventArgs e)
        {
            CargarInformacionInventario();
        }

        private void txtFiltro_Leave(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// Changing the radio item reruns the query with the new mode.
        /// </summary>
        private void rdgFiltro_SelectedIndexChanged(object sender, EventArgs e)
        {
            CargarInformacionInventario();
        }

        /// <summary>
        /// Disposes the designer component container when disposing is true, then lets the base
        /// form release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup: the filter box and buttons sit in a panel above the grid inside a layout
        /// control, and the event handlers are wired here. The radio group holds value 1 captioned
        /// "Todas" and value 0 captioned "Con Saldo", with 0 preselected. The results view is
        /// read-only, allows no adding or deleting, and shows the footer that the sums need. The
        /// printer combo pops up at once and filters its list by contains.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(drarolorConsultaInventario));
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.grdMateriales = new DevExpress.XtraGrid.GridControl();
            this.vwMateriales = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.btnBuscar = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.cmbImpresoras = new DevExpress.XtraEditors.GridLookUpEdit();
            this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.btnImprimir = new DevExpress.XtraEditors.SimpleButton();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.rdgFiltro = new DevExpress.XtraEditors.RadioGroup();
            this.btnExportarExcel = new DevExpress.XtraEditors.SimpleButton();
            this.chkServicio = new DevExpress.XtraEditors.CheckEdit();
            this.txtFiltro = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.btnCerrar = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.simpleSeparator1 = new DevExpress.XtraLayout.SimpleSeparator();
            this.splitterItem1 = new DevExpress.XtraLayout.SplitterItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.sfdRuta = new System.Windows.Forms.SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMateriales)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwMateriales)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbImpresoras.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rdgFiltro.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkServicio.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFiltro.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleSeparator1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.grdMateriales);
            this.layoutControl1.Controls.Add(this.groupControl1);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 27);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(1019, 526);
            this.layoutControl1.TabIndex = 1;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // grdMateriales
            // 
            this.grdMateriales.Location = new System.Drawing.Point(2, 93);
            this.grdMateriales.MainView = this.vwMateriales;
            this.grdMateriales.Name = "grdMateriales";
            this.grdMateriales.Size = new System.Drawing.Size(1015, 431);
            this.grdMateriales.TabIndex = 7;
            this.grdMateriales.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.vwMateriales});
            this.grdMateriales.DoubleClick += new System.EventHandler(this.grdMateriales_DoubleClick);
            this.grdMateriales.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grdMateriales_KeyDown);
            // 
            // vwMateriales
            // 
            this.vwMateriales.ActiveFilterEnabled = false;
            this.vwMateriales.GridControl = this.grdMateriales;
            this.vwMateriales.Name = "vwMateriales";
            this.vwMateriales.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.vwMateriales.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.vwMateriales.OptionsBehavior.Editable = false;
            this.vwMateriales.OptionsBehavior.ReadOnly = true;
            this.vwMateriales.OptionsView.ShowFooter = true;
            this.vwMateriales.KeyDown += new System.Windows.Forms.KeyEventHandler(this.vwMateriales_KeyDown);
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.btnBuscar);
            this.groupControl1.Controls.Add(this.groupBox1);
            this.groupControl1.Controls.Add(this.btnImprimir);
            this.groupControl1.Controls.Add(this.groupControl2);
            this.groupControl1.Controls.Add(this.btnExportarExcel);
            this.groupControl1.Controls.Add(this.chkServicio);
            this.groupControl1.Controls.Add(this.txtFiltro);
            this.groupControl1.Controls.Add(this.labelControl1);
            this.groupControl1.Controls.Add(this.btnCerrar);
            this.groupControl1.Location = new System.Drawing.Point(2, 2);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.ShowCaption = false;
            this.groupControl1.Size = new System.Drawing.Size(1015, 80);
            this.groupControl1.TabIndex = 0;
            // 
            // btnBuscar
            // 
            this.btnBuscar.Appearance.BackColor = System.Drawing.Color.White;
            this.btnBuscar.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBuscar.Appearance.ForeColor = System.Drawing.Color.Black;
            this.btnBuscar.Appearance.Options.UseBackColor = true;
            this.btnBuscar.Appearance.Options.UseFont = true;
            this.btnBuscar.Appearance.Options.UseForeColor = true;
            this.btnBuscar.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnBuscar.Image = ((System.Drawing.Image)(resources.GetObject("btnBuscar.Image")));
            this.btnBuscar.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnBuscar.Location = new System.Drawing.Point(713, 5);
            this.btnBuscar.Name = "btnBuscar";
            this.btnBuscar.Size = new System.Drawing.Size(68, 70);
            this.btnBuscar.TabIndex = 5;
            this.btnBuscar.Tag = "";
            this.btnBuscar.Text = "Buscar";
            this.btnBuscar.ToolTip = "Buscar ";
            this.btnBuscar.Click += new System.EventHandler(this.btnBuscar_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.labelControl13);
            this.groupBox1.Controls.Add(this.cmbImpresoras);
            this.groupBox1.Location = new System.Drawing.Point(402, 5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(269, 62);
            this.groupBox1.TabIndex = 188;
            this.groupBox1.TabStop = false;
            // 
            // labelControl13
            // 
            this.labelControl13.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl13.Location = new System.Drawing.Point(6, 10);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(66, 13);
            this.labelControl13.TabIndex = 187;
            this.labelControl13.Text = "Impresoras";
            // 
            // cmbImpresoras
            // 
            this.cmbImpresoras.Location = new System.Drawing.Point(6, 29);
            this.cmbImpresoras.MenuManager = this.ribbon;
            this.cmbImpresoras.Name = "cmbImpresoras";
            this.cmbImpresoras.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbImpresoras.Properties.ImmediatePopup = true;
            this.cmbImpresoras.Properties.PopupFilterMode = DevExpress.XtraEditors.PopupFilterMode.Contains;
            this.cmbImpresoras.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.cmbImpresoras.Properties.View = this.gridView2;
            this.cmbImpresoras.Size = new System.Drawing.Size(253, 20);
            this.cmbImpresoras.TabIndex = 889;
            // 
            // ribbon
            // 
            this.ribbon.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.ribbon.ApplicationButtonText = null;
            this.ribbon.ExpandCollapseItem.Id = 0;
            this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbon.ExpandCollapseItem});
            this.ribbon.Location = new System.Drawing.Point(0, 0);
            this.ribbon.MaxItemId = 1;
            this.ribbon.MdiMergeStyle = DevExpress.XtraBars.Ribbon.RibbonMdiMergeStyle.Always;
            this.ribbon.Name = "ribbon";
            this.ribbon.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2010;
            this.ribbon.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.ShowCategoryInCaption = false;
            this.ribbon.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.ShowFullScreenButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Hide;
            this.ribbon.ShowToolbarCustomizeItem = false;
            this.ribbon.Size = new System.Drawing.Size(1019, 27);
            this.ribbon.Tag = "80";
            this.ribbon.Toolbar.ShowCustomizeItem = false;
            this.ribbon.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            // 
            // gridView2
            // 
            this.gridView2.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView2.Name = "gridView2";
            this.gridView2.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView2.OptionsView.ShowGroupPanel = false;
            // 
            // btnImprimir
            // 
            this.btnImprimir.Appearance.BackColor = System.Drawing.Color.White;
            this.btnImprimir.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImprimir.Appearance.ForeColor = System.Drawing.Color.Black;
            this.btnImprimir.Appearance.Options.UseBackColor = true;
            this.btnImprimir.Appearance.Options.UseFont = true;
            this.btnImprimir.Appearance.Options.UseForeColor = true;
            this.btnImprimir.Appearance.Options.UseTextOptions = true;
            this.btnImprimir.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnImprimir.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnImprimir.Image = ((System.Drawing.Image)(resources.GetObject("btnImprimir.Image")));
            this.btnImprimir.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnImprimir.Location = new System.Drawing.Point(788, 5);
            this.btnImprimir.Margin = new System.Windows.Forms.Padding(4);
            this.btnImprimir.Name = "btnImprimir";
            this.btnImprimir.Size = new System.Drawing.Size(68, 69);
            this.btnImprimir.TabIndex = 6;
            this.btnImprimir.Tag = "";
            this.btnImprimir.Text = "Imprimir inventario";
            this.btnImprimir.ToolTip = "Imprimir inventario";
            this.btnImprimir.Click += new System.EventHandler(this.btnImprimir_Click);
            // 
            // groupControl2
            // 
            this.groupControl2.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.groupControl2.Appearance.Options.UseBackColor = true;
            this.groupControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.groupControl2.Controls.Add(this.rdgFiltro);
            this.groupControl2.Location = new System.Drawing.Point(50, 4);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.ShowCaption = false;
            this.groupControl2.Size = new System.Drawing.Size(224, 41);
            this.groupControl2.TabIndex = 68;
            this.groupControl2.Text = "groupControl2";
            // 
            // rdgFiltro
            // 
            this.rdgFiltro.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.rdgFiltro.EditValue = ((short)(0));
            this.rdgFiltro.Location = new System.Drawing.Point(5, 5);
            this.rdgFiltro.Name = "rdgFiltro";
            this.rdgFiltro.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.rdgFiltro.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdgFiltro.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.rdgFiltro.Properties.Appearance.Options.UseBackColor = true;
            this.rdgFiltro.Properties.Appearance.Options.UseFont = true;
            this.rdgFiltro.Properties.Appearance.Options.UseForeColor = true;
            this.rdgFiltro.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((short)(1)), "Todas"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((short)(0)), "Con Saldo")});
            this.rdgFiltro.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.rdgFiltro.Size = new System.Drawing.Size(214, 27);
            this.rdgFiltro.TabIndex = 2;
            this.rdgFiltro.SelectedIndexChanged += new System.EventHandler(this.rdgFiltro_SelectedIndexChanged);
            // 
            // btnExportarExcel
            // 
            this.btnExportarExcel.Appearance.BackColor = System.Drawing.Color.White;
            this.btnExportarExcel.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExportarExcel.Appearance.Options.UseBackColor = true;
            this.btnExportarExcel.Appearance.Options.UseFont = true;
            this.btnExportarExcel.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnExportarExcel.Image = ((System.Drawing.Image)(resources.GetObject("btnExportarExcel.Image")));
            this.btnExportarExcel.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnExportarExcel.Location = new System.Drawing.Point(863, 5);
            this.btnExportarExcel.Name = "btnExportarExcel";
            this.btnExportarExcel.Size = new System.Drawing.Size(68, 69);
            this.btnExportarExcel.TabIndex = 7;
            this.btnExportarExcel.Tag = "";
            this.btnExportarExcel.Text = "Exportar";
            this.btnExportarExcel.Click += new System.EventHandler(this.btnExportarExcel_Click);
            // 
            // chkServicio
            // 
            this.chkServicio.Location = new System.Drawing.Point(280, 14);
            this.chkServicio.Name = "chkServicio";
            this.chkServicio.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkServicio.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.chkServicio.Properties.Appearance.Options.UseFont = true;
            this.chkServicio.Properties.Appearance.Options.UseForeColor = true;
            this.chkServicio.Properties.Caption = "Servicio";
            this.chkServicio.Size = new System.Drawing.Size(88, 22);
            this.chkServicio.TabIndex = 3;
            this.chkServicio.CheckedChanged += new System.EventHandler(this.chkServicio_CheckedChanged);
            // 
            // txtFiltro
            // 
            this.txtFiltro.Location = new System.Drawing.Point(55, 45);
            this.txtFiltro.Name = "txtFiltro";
            this.txtFiltro.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFiltro.Properties.Appearance.Options.UseFont = true;
            this.txtFiltro.Size = new System.Drawing.Size(313, 26);
            this.txtFiltro.TabIndex = 1;
            this.txtFiltro.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFiltro_KeyPress);
            this.txtFiltro.Leave += new System.EventHandler(this.txtFiltro_Leave);
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1.Location = new System.Drawing.Point(7, 47);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(41, 18);
            this.labelControl1.TabIndex = 59;
            this.labelControl1.Text = "Filtro";
            // 
            // btnCerrar
            // 
            this.btnCerrar.Appearance.BackColor = System.Drawing.Color.White;
            this.btnCerrar.Appearance.Options.UseBackColor = true;
            this.btnCerrar.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnCerrar.Image = global::SELRAZO.Properties.Resources.Salir_32x32;
            this.btnCerrar.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnCerrar.Location = new System.Drawing.Point(937, 5);
            this.btnCerrar.Name = "btnCerrar";
            this.btnCerrar.Size = new System.Drawing.Size(68, 69);
            this.btnCerrar.TabIndex = 8;
            this.btnCerrar.Text = "Cerrar";
            this.btnCerrar.ToolTip = "Cerrar";
            this.btnCerrar.Click += new System.EventHandler(this.btnCerrar_Click);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.simpleSeparator1,
            this.splitterItem1});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(1019, 526);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.groupControl1;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(1019, 84);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.grdMateriales;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 91);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(1019, 435);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // simpleSeparator1
            // 
            this.simpleSeparator1.AllowHotTrack = false;
            this.simpleSeparator1.CustomizationFormText = "simpleSeparator1";
            this.simpleSeparator1.Location = new System.Drawing.Point(0, 89);
            this.simpleSeparator1.Name = "simpleSeparator1";
            this.simpleSeparator1.Size = new System.Drawing.Size(1019, 2);
            // 
            // splitterItem1
            // 
            this.splitterItem1.AllowHotTrack = true;
            this.splitterItem1.CustomizationFormText = "splitterItem1";
            this.splitterItem1.Location = new System.Drawing.Point(0, 84);
            this.splitterItem1.Name = "splitterItem1";
            this.splitterItem1.Size = new System.Drawing.Size(1019, 5);
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.groupControl1;
            this.layoutControlItem4.CustomizationFormText = "layoutControlItem4";
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(895, 190);
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextVisible = false;
            // 
            // drarolorConsultaInventario
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1019, 553);
            this.Controls.Add(this.layoutControl1);
            this.Controls.Add(this.ribbon);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "drarolorConsultaInventario";
            this.Ribbon = this.ribbon;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "80";
            this.Text = "Consulta de Inventario";
            this.Load += new System.EventHandler(this.drarolorConsultaInventario_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdMateriales)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwMateriales)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbImpresoras.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rdgFiltro.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkServicio.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFiltro.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleSeparator1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
