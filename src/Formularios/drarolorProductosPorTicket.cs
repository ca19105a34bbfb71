/*
 * Lists the tickets in a date range in an upper grid and the product lines of the focused ticket
 * in a lower grid, and offers Excel, PDF and per-product summary outputs. Load binds the detail
 * grid once to lay out its columns, then calls configurargrid to run the ticket query for the
 * default range; consultar reruns that query with the edited dates. Clicks and the Return or arrow
 * keys on the ticket grid read the focused row's Numero and rebind the detail grid with that
 * ticket's lines. The Excel, PDF, sheet-header and summary code all read the DataTable bound to
 * grdTickets, and the Excel-with-details and summary paths query the lines of each ticket again.
 * Each ticket and detail query passes the bd_Admin field set in the constructor, and most handlers
 * catch exceptions and show them in frmErrores.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Utils;
using System.IO;
using DevExpress.Printing.ExportHelpers;
using DevExpress.Export;
using DevExpress.Export.Xl;
using System.Diagnostics;


namespace SELRAZO.Formularios
{
    /// <summary>
    /// This is the ticket report. The top grid lists tickets in the chosen range, and the bottom
    /// grid shows the lines of the focused ticket.
    /// </summary>
    public class drarolorProductosPorTicket : Form
    {
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.SplitContainer splitContainer3;
        /// <summary>
        /// Lower grid. Its DataSource is replaced, not merged, each time a ticket's lines are
        /// loaded.
        /// </summary>
        private DevExpress.XtraGrid.GridControl grdDetalleTickets;
        private DevExpress.XtraGrid.Views.Grid.GridView vwDetalleTickets;
        /// <summary>
        /// Upper grid. The export, sheet header and summary code cast its DataSource to DataTable,
        /// so it must stay bound to a DataTable or those casts throw.
        /// </summary>
        private DevExpress.XtraGrid.GridControl grdTickets;
        private DevExpress.XtraGrid.Views.Grid.GridView vwTickets;
        private DevExpress.XtraEditors.SimpleButton btnCancelar;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton btnExportarExcel;
        private DevExpress.XtraEditors.SimpleButton btnconsultar;
        /// <summary>
        /// Shared by the Excel and PDF exports. Each handler sets Filter and FileName before
        /// showing it, so neither depends on what the other left behind.
        /// </summary>
        private System.Windows.Forms.SaveFileDialog sfdRuta;
        /// <summary>
        /// Together with dtmFechaFin, this sets the range for every ticket query. Both dates are
        /// also printed in the CSV preamble and in the Excel sheet header.
        /// </summary>
        private DevExpress.XtraEditors.DateEdit dtmFechaInicio;
        private DevExpress.XtraEditors.DateEdit dtmFechaFin;

        private DevExpress.XtraEditors.SimpleButton btnExportarPDF;
        private DevExpress.XtraEditors.SimpleButton btnResumen;
        /// <summary>
        /// Set once in the constructor. It is passed to each ticket and detail query and to the
        /// company data used in the sheet header.
        /// </summary>
        private string bd_Admin = "";
        /// <summary>
        /// Designer container. Dispose releases it when the form is disposed with disposing true.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// bd selects the database passed to every query. When it is empty, the title uses the
        /// default company name.
        /// </summary>
        public drarolorProductosPorTicket(string bd)
        {
            // InitializeComponent must run first, because it creates every control and sets a
            // default Text that the branches below overwrite.
            InitializeComponent();
            this.bd_Admin = bd;

            // Actualizar título con nombre de la empresa
            if (!String.IsNullOrEmpty(this.bd_Admin))
            {
                // The company name is looked up through the database name held in bd_Admin and
                // appended after the fixed prefix.
                this.Text = "PRODUCTOS POR TICKET - " + SELRAZO.ReglasNegocio.clsEmpresas.nombrecomercialrutabd(this.bd_Admin);
            }
            else
            {
                // Same prefix as above. Only the source of the company name differs when no
                // database name was given.
                this.Text = "PRODUCTOS POR TICKET - " + SELRAZO.ReglasNegocio.clsEmpresas.nombrecomercial();
            }

        }

        /// <summary>
        /// Runs once when the form first shows, after the constructor, so the date editors get
        /// their values before the first ticket query reads them.
        /// </summary>
        private void drarolorProductosPorTicket_Load(object sender, EventArgs e)
        {
            // configurargrid runs its ticket query from midnight today to the current moment.
            dtmFechaInicio.DateTime = DateTime.Today;
            // The end stays at the moment Load ran. Tickets created later are left out of
            // consultar runs until the end date is edited.
            dtmFechaFin.DateTime = DateTime.Now;

            // A single try covers the whole setup. The first missing detail column stops the
            // remaining settings, and configurargrid is then never reached, so the ticket grid
            // stays empty.
            try
            {
                // Binding a result here, before any ticket is chosen, gives the detail grid its
                // columns. The settings below look columns up by name, and a missing one throws
                // into the error dialog.
                grdDetalleTickets.DataSource = SELRAZO.ReglasNegocio.clsFacturacion.SeleccionarDetalleTickets("**NINGUNO**", bd_Admin);
                // Row height and font here apply to the detail view. The font replaces the
                // 9.75-point row font the designer set for this view.
                vwDetalleTickets.RowHeight = 20;
                vwDetalleTickets.Appearance.Row.Font = new Font("Tahoma", Convert.ToSingle(8), System.Drawing.FontStyle.Regular);
                // These lookups have no Contains guard. Each named column must be in the detail
                // result, because a null column here throws a NullReferenceException into the
                // catch below.
                vwDetalleTickets.Columns["ID"].Visible = false;
                vwDetalleTickets.Columns["Numero"].Visible = true;

                vwDetalleTickets.Columns["IdReferencia"].Visible = true;
                vwDetalleTickets.Columns["Anulado"].Visible = false;
                vwDetalleTickets.Columns["remision"].Visible = false;
                vwDetalleTickets.Columns["pedido"].Visible = false;
                vwDetalleTickets.Columns["idfuente"].Visible = false;
                vwDetalleTickets.Columns["numordenservicio"].Visible = false;
                vwDetalleTickets.Columns["oculto"].Visible = false;
                vwDetalleTickets.Columns["imprimir"].Visible = false;
                vwDetalleTickets.Columns["estado"].Visible = false;
                vwDetalleTickets.Columns["idregistro"].Visible = false;

                // Both send columns are required. They are shown here and then formatted and
                // locked further down without a guard.
                vwDetalleTickets.Columns["fechaenviocomanda"].Visible = true;
                vwDetalleTickets.Columns["comandaenviada"].Visible = true;

                // Columns[name] gives null for an absent column and Contains(null) is false, so
                // these optional columns are only changed when the query returns them.
                if (vwDetalleTickets.Columns.Contains(vwDetalleTickets.Columns["faltaseriales"]))
                    vwDetalleTickets.Columns["faltaseriales"].Visible = false;

                if (vwDetalleTickets.Columns.Contains(vwDetalleTickets.Columns["descripunidad"]))
                    vwDetalleTickets.Columns["descripunidad"].Visible = false;

                if (vwDetalleTickets.Columns.Contains(vwDetalleTickets.Columns["tipo"]))
                    vwDetalleTickets.Columns["tipo"].Visible = false;

                // In PELQ mode, idvendedor keeps the visibility it had after binding.
                switch (drarolorLogin.Tipo_TPV)
                {
                    case "PELQ":
                        break;

                    default:
                        // Every other Tipo_TPV value shows the seller column. idvendedor is also
                        // locked further down without a guard, so the detail result must contain
                        // it in either mode.
                        vwDetalleTickets.Columns["idvendedor"].Visible = true;
                        break;
                }

                // Fixed widths take effect because ColumnAutoWidth is off for this view in the
                // designer.
                vwDetalleTickets.Columns["Descripcion"].Width = 250;
                vwDetalleTickets.Columns["Numero"].Width = 120;
                vwDetalleTickets.Columns["Valor"].Width = 110;

                // Configurar formato para las nuevas columnas
                vwDetalleTickets.Columns["fechaenviocomanda"].Width = 130;
                // The send time is shown to the second, while the ticket grid's date columns stop
                // at minutes.
                vwDetalleTickets.Columns["fechaenviocomanda"].Caption = "Fecha Envío";
                vwDetalleTickets.Columns["fechaenviocomanda"].DisplayFormat.FormatType = FormatType.DateTime;
                vwDetalleTickets.Columns["fechaenviocomanda"].DisplayFormat.FormatString = "yyyy-MM-dd HH:mm:ss";

                vwDetalleTickets.Columns["Valor"].DisplayFormat.FormatType = FormatType.Numeric;
                // c2 formats with the current culture's currency symbol and two decimals. For
                // example, 12.5 shows as $12.50 in an en-US culture.
                vwDetalleTickets.Columns["Valor"].DisplayFormat.FormatString = "c2";

                vwDetalleTickets.Columns["Cantidad"].DisplayFormat.FormatType = FormatType.Numeric;
                // This is a currency format with NumDecimalInventario decimals, for example 3
                // gives c3.
                vwDetalleTickets.Columns["Cantidad"].DisplayFormat.FormatString = "c" + drarolorLogin.NumDecimalInventario;

                // The designer already sets Editable false for the whole view. These per-column
                // flags lock the listed columns on top of that, and each named column must exist.
                vwDetalleTickets.Columns["Numero"].OptionsColumn.AllowEdit = false;
                vwDetalleTickets.Columns["Descripcion"].OptionsColumn.AllowEdit = false;
                vwDetalleTickets.Columns["Valor"].OptionsColumn.AllowEdit = false;
                vwDetalleTickets.Columns["Descuento"].OptionsColumn.AllowEdit = false;
                vwDetalleTickets.Columns["Anulado"].OptionsColumn.AllowEdit = false;
                vwDetalleTickets.Columns["Cantidad"].OptionsColumn.AllowEdit = false;
                vwDetalleTickets.Columns["idvendedor"].OptionsColumn.AllowEdit = false;
                vwDetalleTickets.Columns["fechaenviocomanda"].OptionsColumn.AllowEdit = false;
                vwDetalleTickets.Columns["comandaenviada"].OptionsColumn.AllowEdit = false;
                // This runs after the detail grid is set up, and it binds and configures the
                // tickets grid.
                configurargrid();

            }
            catch (Exception ex)
            {
                // Each catch builds its own frmErrores, shows it modally over this form and
                // disposes it once it is closed.
                frmErrores f5 = new frmErrores(ex);
                f5.BringToFront();
                f5.ShowDialog(this);
                f5.Dispose();
            }
        }

        /// <summary>
        /// The Click event belongs to the grid control, so the handler reads the focused row rather
        /// than the row under the pointer. A click that does not move the focus reloads the same
        /// ticket.
        /// </summary>
        private void grdTickets_Click(object sender, EventArgs e)
        {
            DataRow row;

            try
            {
                // row is null when nothing is focused or the focus is on a group row.
                row = vwTickets.GetDataRow(vwTickets.FocusedRowHandle);   // Para capturar el primay de filtrado 
                if (row == null) return;

                // Numero is converted to text and passed as the ticket key. The lower grid is
                // rebound to the returned table.
                grdDetalleTickets.DataSource = SELRAZO.ReglasNegocio.clsFacturacion.SeleccionarDetalleTickets(row["Numero"].ToString(), bd_Admin);

            }
            catch (Exception ex)
            {
                frmErrores f8 = new frmErrores(ex);
                f8.BringToFront();
                f8.ShowDialog(this);
                f8.Dispose();
            }

        }


        /// <summary>
        /// Arrow keys move the focus by hand and then reload the detail so it follows the focused
        /// ticket. Return reloads without moving.
        /// </summary>
        private void grdTickets_KeyDown(object sender, KeyEventArgs e)
        {
            DataRow row;

            try
            {
                // KeyData includes modifier keys. Shift+Down or Ctrl+Up therefore match no case
                // and are left to the grid.
                switch (e.KeyData)
                {
                    case Keys.Return:
                        // Return reloads the lines of the focused row and leaves the focus where
                        // it is.
                        cargardetalle();
                        break;

                    // The four arrows move the focus here instead of leaving it to the grid, so
                    // the new row is already focused when cargardetalle reads it below.
                    case Keys.Left:
                    case Keys.Up:
                    case Keys.Right:
                    case Keys.Down:
                        // Any open cell editor is committed before the focused row is read.
                        vwTickets.PostEditor();
                        row = vwTickets.GetDataRow(vwTickets.FocusedRowHandle);   // Para capturar el primay de filtrado 
                        // With no focused data row, the key is left unhandled and the detail is
                        // not reloaded.
                        if (row == null) return;

                        switch (e.KeyData)
                        {
                            case Keys.Left:
                                // A hidden focused column has VisibleIndex -1, so focus restarts
                                // at the first visible column.
                                if (vwTickets.FocusedColumn.VisibleIndex < 0) vwTickets.FocusedColumn = vwTickets.VisibleColumns[0];
                                // At visible index 0 nothing moves and Handled stays false, so the
                                // grid also receives the key. The detail is still reloaded below.
                                if (vwTickets.FocusedColumn.VisibleIndex > 0)
                                {
                                    vwTickets.FocusedColumn = vwTickets.VisibleColumns[vwTickets.FocusedColumn.VisibleIndex - 1];
                                    e.Handled = true;
                                }

                                break;
                            case Keys.Right:
                                if (vwTickets.FocusedColumn.VisibleIndex < 0) vwTickets.FocusedColumn = vwTickets.VisibleColumns[0];
                                // Right moves one visible column, for example from index 2 to 3,
                                // and stops at the last index (Count - 1). At the last column
                                // Handled stays false.
                                if (vwTickets.FocusedColumn.VisibleIndex >= 0 && vwTickets.FocusedColumn.VisibleIndex < vwTickets.VisibleColumns.Count - 1)
                                {
                                    vwTickets.FocusedColumn = vwTickets.VisibleColumns[vwTickets.FocusedColumn.VisibleIndex + 1];
                                    e.Handled = true;
                                }

                                break;
                            case Keys.Up:
                                // At the first row this returns before reloading the detail, and
                                // the key is left for the grid to handle.
                                if (vwTickets.FocusedRowHandle <= 0) return;
                                // This moves the focus one row up and marks the key handled, so
                                // the grid does not move it a second time.
                                vwTickets.FocusedRowHandle = vwTickets.GetRowHandle(vwTickets.FocusedRowHandle - 1);
                                e.Handled = true;
                                break;
                            case Keys.Down:
                                // At the last row this returns before reloading the detail, and
                                // the key is left for the grid to handle.
                                if (vwTickets.FocusedRowHandle == vwTickets.RowCount - 1) return;
                                // With 5 rows, focus at 3 moves to 4. Focus at 4 has already
                                // returned in the check above.
                                vwTickets.FocusedRowHandle = vwTickets.GetRowHandle(vwTickets.FocusedRowHandle + 1);
                                e.Handled = true;
                                break;
                        }
                        // Left and Right keep the same row, so this reloads the same ticket.
                        cargardetalle();
                        break;
                }

            }
            catch (Exception ex)
            {
                frmErrores f3 = new frmErrores(ex);
                f3.BringToFront();
                f3.ShowDialog(this);
                f3.Dispose();
            }
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {

            // Escape in the form's key handler leads to this same Close.
            Close();
        }

        private void btnconsultar_Click(object sender, EventArgs e)
        {
            // Same query path as F5 in the form's key handler.
            consultar();
        }


        /// <summary>
        /// KeyPreview is on, so these keys reach the form before the focused control.
        /// </summary>
        private void drarolorProductosPorTicket_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Handled is never set here, so the focused control still receives each key after
                // this handler.
                switch (e.KeyData)
                {
                    case Keys.F5:   // Consultar
                        // F5 reruns the ticket query with the current date editors.
                        consultar();
                        break;

                    case Keys.Escape:
                        Close();
                        break;

                    case Keys.Left:
                    case Keys.Up:
                    case Keys.Right:
                    case Keys.Down:
                        // Arrow keys pull the focus to the tickets view.
                        vwTickets.Focus();
                        // PostEditor runs after Focus so that an editor left open in the ticket
                        // view is committed.
                        vwTickets.PostEditor();

                        break;
                }

            }
            catch (Exception ex)
            {
                frmErrores f7 = new frmErrores(ex);
                f7.BringToFront();
                f7.ShowDialog(this);
                f7.Dispose();
            }

        }


        /// <summary>
        /// Reruns the ticket query and rebinds the upper grid. It sets no widths, formats or
        /// RowStyle handler, and it leaves the lower grid showing the lines it last loaded.
        /// </summary>
        private void consultar()
        {
            try
            {
                // The start and end DateTime values are passed as edited, with their time of day.
                grdTickets.DataSource = SELRAZO.ReglasNegocio.clsFacturacion.SeleccionarTickets(dtmFechaInicio.DateTime, dtmFechaFin.DateTime, bd_Admin);
                // This replaces the title with the company name set in the constructor, the same
                // as configurargrid does.
                this.Text = "Productos por Ticket";

            }
            catch (Exception ex)
            {
                frmErrores f6 = new frmErrores(ex);
                f6.BringToFront();
                f6.ShowDialog(this);
                f6.Dispose();
            }

        }


        /// <summary>
        /// Runs the ticket query and configures its columns. Only Load calls this, so the RowStyle
        /// handler is attached once. Columns looked up directly must exist, otherwise the error
        /// dialog opens and the rest of the setup is skipped.
        /// </summary>
        private void configurargrid()
        {
            try
            {
                // Same query as consultar, here using the dates Load has just set.
                grdTickets.DataSource = SELRAZO.ReglasNegocio.clsFacturacion.SeleccionarTickets(dtmFechaInicio.DateTime, dtmFechaFin.DateTime, bd_Admin);

                // Numero, IdBodega, Nit, Vendedor, Fecha, FechaCreacion, Total, Anulado and
                // facturado are looked up without a guard, so the ticket query must return each of
                // them.
                vwTickets.Columns["Numero"].Width = 60;
                vwTickets.Columns["IdBodega"].Width = 60;
                vwTickets.Columns["Nit"].Width = 60;
                vwTickets.Columns["Vendedor"].Width = 60;


                vwTickets.Columns["Fecha"].Width = 100;
                // Ticket dates are shown to the minute with a fixed pattern, whatever the culture.
                vwTickets.Columns["Fecha"].DisplayFormat.FormatType = FormatType.DateTime;
                vwTickets.Columns["Fecha"].DisplayFormat.FormatString = "yyyy-MM-dd HH:mm";

                vwTickets.Columns["FechaCreacion"].Width = 100;
                vwTickets.Columns["FechaCreacion"].DisplayFormat.FormatType = FormatType.DateTime;
                vwTickets.Columns["FechaCreacion"].DisplayFormat.FormatString = "yyyy-MM-dd HH:mm";

                // Configuración de la nueva columna TotalItems
                if (vwTickets.Columns.Contains(vwTickets.Columns["totalitems"]))
                {
                    vwTickets.Columns["totalitems"].Width = 70;
                    vwTickets.Columns["totalitems"].Caption = "Productos";
                    vwTickets.Columns["totalitems"].DisplayFormat.FormatType = FormatType.Numeric;
                    // n0 shows a whole number with group separators. For example, 1234 shows as
                    // 1,234 in an en-US culture.
                    vwTickets.Columns["totalitems"].DisplayFormat.FormatString = "n0";
                }

                vwTickets.RowHeight = 20;
                // This font applies to the ticket rows. The bold for finished tickets in
                // VwTickets_RowStyle is built from the appearance font of each row.
                vwTickets.Appearance.Row.Font = new Font("Tahoma", Convert.ToSingle(8), System.Drawing.FontStyle.Regular);

                vwTickets.Columns["Total"].Width = 90;
                vwTickets.Columns["Total"].DisplayFormat.FormatType = FormatType.Numeric;
                // c0 rounds only the displayed total to whole currency units. For example, 12.60
                // shows as $13 in an en-US culture, while the stored value is unchanged.
                vwTickets.Columns["Total"].DisplayFormat.FormatString = "c0";

                // This column is hidden but still read by VwTickets_RowStyle through the DataRow.
                vwTickets.Columns["Anulado"].Visible = false;
                // facturado stays visible in the grid and also drives the light-cyan row color.
                vwTickets.Columns["facturado"].Visible = true;

                if (vwTickets.Columns.Contains(vwTickets.Columns["Vale"]))
                    vwTickets.Columns["Vale"].Visible = false;

                if (vwTickets.Columns.Contains(vwTickets.Columns["numerocajaapertura"]))
                    vwTickets.Columns["numerocajaapertura"].Visible = false;

                // Configuración de las nuevas columnas
                if (vwTickets.Columns.Contains(vwTickets.Columns["tipopedido"]))
                {
                    // tipopedido is shown with a readable caption. The Excel export also copies it
                    // onto every line of the CSV.
                    vwTickets.Columns["tipopedido"].Visible = true;
                    vwTickets.Columns["tipopedido"].Caption = "Tipo Pedido";
                    vwTickets.Columns["tipopedido"].Width = 80;
                }

                if (vwTickets.Columns.Contains(vwTickets.Columns["terminado"]))
                {
                    vwTickets.Columns["terminado"].Visible = true;
                    vwTickets.Columns["terminado"].Caption = "Finalizado";
                    vwTickets.Columns["terminado"].Width = 60;
                }

                // Configurar colores para filas
                vwTickets.RowStyle += new RowStyleEventHandler(VwTickets_RowStyle);

                // The plain title set here replaces the company title built in the constructor
                // once Load reaches this point.
                this.Text = "Productos por Ticket";

            }
            catch (Exception ex)
            {
                frmErrores f2 = new frmErrores(ex);
                f2.BringToFront();
                f2.ShowDialog(this);
                f2.Dispose();
            }

        }

        private void VwTickets_RowStyle(object sender, RowStyleEventArgs e)
        {
            // Negative handles are group or special rows with no DataRow behind them.
            if (e.RowHandle >= 0)
            {
                // Anulado takes precedence over facturado, and only one of the two colors applies.
                // A missing column or DBNull counts as false.
                DataRow row = vwTickets.GetDataRow(e.RowHandle);
                // GetDataRow can still give null for a handle with no DataRow behind it. Such rows
                // keep their default appearance.
                if (row != null)
                {
                    // Anulado en rojo
                    if (row.Table.Columns.Contains("Anulado") && row["Anulado"] != DBNull.Value && Convert.ToBoolean(row["Anulado"]))
                    {
                        // This is the color pair for a voided ticket. Because of the else below,
                        // it wins over the facturado color.
                        e.Appearance.BackColor = System.Drawing.Color.MistyRose;
                        e.Appearance.ForeColor = System.Drawing.Color.Red;
                    }
                    // Facturado en azul claro
                    else if (row.Table.Columns.Contains("facturado") && row["facturado"] != DBNull.Value && Convert.ToBoolean(row["facturado"]))
                    {
                        // Only the background changes here, so the text keeps the view's normal
                        // row color.
                        e.Appearance.BackColor = System.Drawing.Color.LightCyan;
                    }

                    // Si está terminado, resaltar en negrita
                    if (row.Table.Columns.Contains("terminado") && row["terminado"] != DBNull.Value && Convert.ToBoolean(row["terminado"]))
                    {
                        // Bold is applied on top of whichever colors were set above.
                        e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
                    }
                }
            }
        }

        /// <summary>
        /// There is no catch here; its caller wraps it in try/catch and shows the error dialog.
        /// </summary>
        private void cargardetalle()
        {
            DataRow row;
            // This is the same lookup as in grdTickets_Click. It returns quietly when no data row
            // has the focus.
            row = vwTickets.GetDataRow(vwTickets.FocusedRowHandle);   // Para capturar el primay de filtrado 
            if (row == null) return;

            // This is the same query as the click handler. grdTickets_KeyDown calls this after
            // moving the focus, so the lines follow the new row.
            grdDetalleTickets.DataSource = SELRAZO.ReglasNegocio.clsFacturacion.SeleccionarDetalleTickets(row["Numero"].ToString(), bd_Admin);
        }

        /// <summary>
        /// Writes the upper grid to xlsx and, if the user chooses Yes, also writes a
        /// semicolon-separated CSV of all lines for the tickets in the bound table.
        /// </summary>
        private void btnExportarExcel_Click(object sender, EventArgs e)
        {
            // The outer catch covers the dialogs, the xlsx export and the detail queries. The CSV
            // writing has its own inner catch further down.
            try
            {
                // An empty list returns silently.
                if (vwTickets.RowCount == 0) return;
                
                // Preguntar al usuario si desea exportar los detalles
                DialogResult resultado = System.Windows.Forms.MessageBox.Show("¿Desea exportar los datos con detalle de productos?\n\n- Sí: Exportará tickets y sus productos en archivos separados\n- No: Exportará solo la lista de tickets", 
                    "Tipo de Exportación", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                
                // Cancel stops here. No exports only the ticket list, and Yes also writes the CSV
                // of lines.
                if (resultado == DialogResult.Cancel)
                    return;

                // ExportSettings is static, so this stays in force for every later grid export in
                // the process. The sheet header handler belongs to data-aware export.
                ExportSettings.DefaultExportType = DevExpress.Export.ExportType.DataAware; 
                // A fresh options object is created for each export, so the header handler is
                // attached to this instance only.
                var options = new DevExpress.XtraPrinting.XlsxExportOptionsEx();
                // options_CustomizeSheetHeader runs during ExportToXlsx and writes the title block
                // above the rows.
                options.CustomizeSheetHeader += options_CustomizeSheetHeader;

                sfdRuta.Filter = "Archivos Excel | *.xlsx";
                // The default name has no extension. The dialog takes .xlsx from the filter.
                sfdRuta.FileName = "ProductosPorTicket";

                // Cancelling the save dialog ends the handler with no file written.
                if (sfdRuta.ShowDialog() == DialogResult.OK)
                {
                    // Exportar los tickets
                    grdTickets.ExportToXlsx(sfdRuta.FileName, options);

                    // With Yes, a CSV named after the chosen file is written next to it, for
                    // example Ventas.xlsx gives Ventas_Detalles.csv.
                    if (resultado == DialogResult.Yes)
                    {
                        // Preparar la ruta para el archivo de detalles
                        string rutaDetalles = Path.Combine(Path.GetDirectoryName(sfdRuta.FileName), 
                            Path.GetFileNameWithoutExtension(sfdRuta.FileName) + "_Detalles.csv");
                        
                        // Obtener los tickets que se están mostrando actualmente
                        DataTable dtTickets = (DataTable)grdTickets.DataSource;
                        
                        // Crear un DataTable único para todos los detalles
                        DataTable dtConsolidado = new DataTable();
                        // There are 15 columns. Their order here is the order of the CSV header
                        // and of each data row.
                        dtConsolidado.Columns.Add("NumeroTicket", typeof(string));
                        dtConsolidado.Columns.Add("FechaTicket", typeof(DateTime));
                        dtConsolidado.Columns.Add("IdReferencia", typeof(string));
                        dtConsolidado.Columns.Add("Descripcion", typeof(string));
                        // Cantidad through IVA are double columns. A detail value assigned to them
                        // is converted by the DataTable, and one that cannot be converted throws
                        // into its catch below.
                        dtConsolidado.Columns.Add("Cantidad", typeof(double));
                        dtConsolidado.Columns.Add("Costo", typeof(double));
                        dtConsolidado.Columns.Add("Valor", typeof(double));
                        dtConsolidado.Columns.Add("Total", typeof(double));
                        dtConsolidado.Columns.Add("Descuento", typeof(double));
                        dtConsolidado.Columns.Add("IVA", typeof(double));
                        // fechaenviocomanda accepts DBNull, which the writer turns into an empty
                        // field.
                        dtConsolidado.Columns.Add("fechaenviocomanda", typeof(DateTime));
                        dtConsolidado.Columns.Add("idvendedor", typeof(string));
                        dtConsolidado.Columns.Add("TipoPedido", typeof(string));
                        dtConsolidado.Columns.Add("Terminado", typeof(bool));
                        dtConsolidado.Columns.Add("Facturado", typeof(bool));

                        // Counts lines added across all tickets. Zero means no CSV is written and
                        // a warning is shown instead.
                        int contadorTotalDetalles = 0;

                        // Procesar cada ticket y agregar sus detalles al DataTable consolidado
                        foreach (DataRow row in dtTickets.Rows)
                        {
                            // This walks every row of the bound table, one detail query per
                            // ticket. Tickets hidden by a grid filter are exported too, in table
                            // order rather than grid sort order.
                            string numeroTicket = row["Numero"].ToString();
                            // This throws on a null Fecha, which aborts the export after the xlsx
                            // has already been written.
                            DateTime fechaTicket = Convert.ToDateTime(row["Fecha"]);
                            // tipoPedido, terminado and facturado keep these defaults when the
                            // ticket table lacks the column or holds DBNull.
                            string tipoPedido = "";
                            bool terminado = false;
                            bool facturado = false;
                            
                            // Obtener información adicional si está disponible
                            if (row.Table.Columns.Contains("tipopedido") && row["tipopedido"] != DBNull.Value)
                                tipoPedido = row["tipopedido"].ToString();
                            // Convert.ToBoolean accepts a bool or a numeric value such as 1 or 0.
                            if (row.Table.Columns.Contains("terminado") && row["terminado"] != DBNull.Value)
                                terminado = Convert.ToBoolean(row["terminado"]);
                            if (row.Table.Columns.Contains("facturado") && row["facturado"] != DBNull.Value)
                                facturado = Convert.ToBoolean(row["facturado"]);
                            
                            // Obtener los detalles de este ticket
                            DataTable dtDetalles = SELRAZO.ReglasNegocio.clsFacturacion.SeleccionarDetalleTickets(
                                numeroTicket, bd_Admin);
                            
                            // A ticket with a null result or no lines adds nothing to the
                            // consolidated table.
                            if (dtDetalles != null && dtDetalles.Rows.Count > 0)
                            {
                                // Agregar cada detalle al DataTable consolidado
                                foreach (DataRow detalleRow in dtDetalles.Rows)
                                {
                                    // Ticket-level values repeat on every line of that ticket. For
                                    // example, a ticket with 3 lines gives 3 CSV rows with the
                                    // same Ticket, Fecha Ticket and flags.
                                    DataRow newRow = dtConsolidado.NewRow();
                                    newRow["NumeroTicket"] = numeroTicket;
                                    newRow["FechaTicket"] = fechaTicket;
                                    newRow["TipoPedido"] = tipoPedido;
                                    newRow["Terminado"] = terminado;
                                    newRow["Facturado"] = facturado;
                                    
                                    // Copiar las columnas del detalle
                                    try { newRow["IdReferencia"] = detalleRow["IdReferencia"]; } catch { newRow["IdReferencia"] = ""; }
                                    // Each copy is guarded on its own. A column missing from the
                                    // detail result makes the indexer throw, and only that field
                                    // falls back to its default.
                                    try { newRow["Descripcion"] = detalleRow["Descripcion"]; } catch { newRow["Descripcion"] = ""; }
                                    // Numeric fields fall back to 0, not DBNull, so they are never
                                    // written empty.
                                    try { newRow["Cantidad"] = detalleRow["Cantidad"]; } catch { newRow["Cantidad"] = 0; }
                                    try { newRow["Costo"] = detalleRow["Costo"]; } catch { newRow["Costo"] = 0; }
                                    try { newRow["Valor"] = detalleRow["Valor"]; } catch { newRow["Valor"] = 0; }
                                    // Total is Cantidad times Valor, with Descuento and IVA left
                                    // out. A value that does not parse counts as 0, so 3 × 2.50
                                    // gives 7.50 and an unparsable Valor gives 0.
                                    try { 
                                        double cantidad = 0, valor = 0;
                                        // TryParse uses the current culture. A DBNull Cantidad
                                        // gives an empty string, which fails to parse and leaves
                                        // 0.
                                        double.TryParse(detalleRow["Cantidad"].ToString(), out cantidad);
                                        double.TryParse(detalleRow["Valor"].ToString(), out valor);
                                        newRow["Total"] = cantidad * valor;
                                    } catch { newRow["Total"] = 0; }
                                    try { newRow["Descuento"] = detalleRow["Descuento"]; } catch { newRow["Descuento"] = 0; }
                                    try { newRow["IVA"] = detalleRow["IVA"]; } catch { newRow["IVA"] = 0; }
                                    try { newRow["fechaenviocomanda"] = detalleRow["fechaenviocomanda"]; } catch { newRow["fechaenviocomanda"] = DBNull.Value; }
                                    // A missing seller column leaves an empty string, which is
                                    // written as an empty field.
                                    try { newRow["idvendedor"] = detalleRow["idvendedor"]; } catch { newRow["idvendedor"] = ""; }
                                    
                                    // The row joins the table only after every field has been set,
                                    // so each added row has all 15 columns filled or DBNull.
                                    dtConsolidado.Rows.Add(newRow);
                                    contadorTotalDetalles++;
                                }
                            }
                        }
                        
                        // Exportar el DataTable consolidado a un archivo CSV
                        if (contadorTotalDetalles > 0)
                        {
                            // This is reached only when at least one detail line was gathered.
                            try
                            {
                                // The false argument overwrites an existing file. Encoding.UTF8
                                // writes a byte-order mark first.
                                using (StreamWriter sw = new StreamWriter(rutaDetalles, false, System.Text.Encoding.UTF8))
                                {
                                    // Escribir encabezados
                                    sw.WriteLine("DETALLES DE PRODUCTOS POR TICKET");
                                    // Three preamble lines and a blank line come before the header
                                    // row, so a reader must skip four lines.
                                    sw.WriteLine($"Fecha inicio: {dtmFechaInicio.DateTime.ToString("yyyy-MM-dd HH:mm:ss")}");
                                    // The dates use a fixed pattern, so the preamble reads the
                                    // same under any culture.
                                    sw.WriteLine($"Fecha fin: {dtmFechaFin.DateTime.ToString("yyyy-MM-dd HH:mm:ss")}");
                                    sw.WriteLine();
                                    
                                    // Encabezados de columnas
                                    for (int col = 0; col < dtConsolidado.Columns.Count; col++)
                                    {
                                        // Header names come from dtConsolidado itself, so a column
                                        // added above appears in the header and in the data in the
                                        // same position.
                                        string columnName = dtConsolidado.Columns[col].ColumnName;
                                        // Renombrar las columnas para mejor legibilidad
                                        switch(columnName)
                                        {
                                            // Only these five columns are renamed. The others,
                                            // such as Costo and IVA, keep their table names in the
                                            // header.
                                            case "NumeroTicket": columnName = "Ticket"; break;
                                            case "FechaTicket": columnName = "Fecha Ticket"; break;
                                            case "IdReferencia": columnName = "Código"; break;
                                            case "fechaenviocomanda": columnName = "Fecha Envío"; break;
                                            case "idvendedor": columnName = "Vendedor"; break;
                                        }
                                        
                                        // Header names are written unquoted, like the data values.
                                        sw.Write(columnName);
                                        // Fields are separated by semicolons, with no separator
                                        // after the last column.
                                        if (col < dtConsolidado.Columns.Count - 1) sw.Write(";");
                                    }
                                    // Ends the header row before the data rows start.
                                    sw.WriteLine();
                                    
                                    // Datos
                                    foreach (DataRow row in dtConsolidado.Rows)
                                    {
                                        // The inner loop visits every column, null or not, so each
                                        // row has 15 fields and 14 separators.
                                        for (int col = 0; col < dtConsolidado.Columns.Count; col++)
                                        {
                                            // A null cell writes nothing but still gets its
                                            // separator, so the columns stay aligned.
                                            if (!row.IsNull(col))
                                            {
                                                // ToString is the fallback for strings and for
                                                // Cantidad, which is not in the N2 list. For
                                                // example, Cantidad 1.5 keeps its default text, 1.5
                                                // in a culture with a period decimal.
                                                string valor = row[col].ToString();
                                                
                                                // Formatear valores especiales
                                                if (dtConsolidado.Columns[col].DataType == typeof(DateTime))
                                                    valor = Convert.ToDateTime(row[col]).ToString("yyyy-MM-dd HH:mm:ss");
                                                else if (dtConsolidado.Columns[col].DataType == typeof(double) && 
                                                        (dtConsolidado.Columns[col].ColumnName == "Costo" || 
                                                         dtConsolidado.Columns[col].ColumnName == "Valor" || 
                                                         dtConsolidado.Columns[col].ColumnName == "Total" || 
                                                         dtConsolidado.Columns[col].ColumnName == "Descuento" ||
                                                         dtConsolidado.Columns[col].ColumnName == "IVA"))
                                                    valor = Convert.ToDouble(row[col]).ToString("N2");
                                                else if (dtConsolidado.Columns[col].DataType == typeof(bool))
                                                    valor = Convert.ToBoolean(row[col]) ? "Sí" : "No";
                                                
                                                // Reemplazar punto y coma
                                                valor = valor.Replace(";", ",");
                                                
                                                // Values are written unquoted, which is why
                                                // semicolons inside them were turned into commas to
                                                // keep the field count fixed.
                                                sw.Write(valor);
                                            }
                                            // The separator is written whether or not the cell had
                                            // a value.
                                            if (col < dtConsolidado.Columns.Count - 1) sw.Write(";");
                                        }
                                        // Ends the data row. The file ends with a line break after
                                        // the last row.
                                        sw.WriteLine();
                                    }
                                }
                                
                                // The ticket total is the bound table's row count, which also
                                // counts rows that a grid filter hides.
                                MessageBox.Show(
                                    $"Se han exportado dos archivos:\n\n" +
                                    $"1. {Path.GetFileName(sfdRuta.FileName)} - Tickets (Excel)\n" +
                                    $"2. {Path.GetFileName(rutaDetalles)} - Detalles de productos (CSV)\n\n" +
                                    $"Total de tickets: {dtTickets.Rows.Count}\n" +
                                    $"Total de productos: {contadorTotalDetalles}",
                                    "Exportación Completada", 
                                    MessageBoxButtons.OK, 
                                    MessageBoxIcon.Information);

                                // Both files open in their associated applications. A failure here
                                // is reported as a CSV error even though both files were written.
                                Process.Start(sfdRuta.FileName);
                                Process.Start(rutaDetalles);
                            }
                            catch (Exception ex)
                            {
                                // Errors from writing the CSV or from launching either file land
                                // here instead of in frmErrores.
                                MessageBox.Show($"Error al exportar a CSV: {ex.Message}", 
                                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                        else
                        {
                            // In this case the xlsx already written is left on disk and not
                            // opened.
                            MessageBox.Show(
                                "No se encontraron detalles para los tickets seleccionados.", 
                                "Sin detalles", 
                                MessageBoxButtons.OK, 
                                MessageBoxIcon.Warning);
                        }
                    }
                    else
                    {
                        // Solo abrir el archivo principal si no se exportan detalles
                        Process.Start(sfdRuta.FileName);

                        // This message appears after the workbook has been handed to
                        // Process.Start.
                        MessageBox.Show(
                            "El archivo se ha exportado correctamente.",
                            "Exportación Completada", 
                            MessageBoxButtons.OK, 
                            MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors raised before the CSV step, including the detail queries and the xlsx
                // export, are shown here.
                frmErrores f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }
        }

        /// <summary>
        /// This adds a bold, centered title block (company data, report name, date range) above the
        /// exported rows.
        /// </summary>
        private void options_CustomizeSheetHeader(DevExpress.Export.ContextEventArgs e)
        {
            try
            {
                // SeleccionarDatosEmpresas comes first. The report name is appended directly after
                // it, so any line break between them must come from that text.
                string Departamento = "";
                Departamento = SELRAZO.ReglasNegocio.clsEmpresas.SeleccionarDatosEmpresas(bd_Admin);
                Departamento = Departamento + "Productos por Ticket " + Environment.NewLine;
                // These dates use the culture's default DateTime format, unlike the fixed format
                // used in the CSV.
                Departamento = Departamento + "Fecha inicio: " + dtmFechaInicio.DateTime + Environment.NewLine;
                Departamento = Departamento + "Fecha fin: " + dtmFechaFin.DateTime + Environment.NewLine;

                // All header lines sit in one cell, bold at 12 points, centered horizontally and
                // aligned to the top.
                var cellObject = new CellObject();
                cellObject.Value = Departamento;
                cellObject.Formatting = new XlFormattingObject()
                {
                    Font = new XlCellFont() { Bold = true, Size = 12 },
                    Alignment = new XlCellAlignment()
                    {
                        HorizontalAlignment = XlHorizontalAlignment.Center,
                        VerticalAlignment = XlVerticalAlignment.Top
                    }
                };
                // The row with the cell is added first so that it becomes row 0, and the merge
                // below covers it together with the empty row 1.
                e.ExportContext.AddRow(new[] { cellObject });
                // This empty row and the title row are the two rows merged below.
                e.ExportContext.AddRow();
                // The column count comes from the bound table. A source that is not a DataTable
                // makes this cast throw into the catch below.
                DataTable d = (DataTable)grdTickets.DataSource;

                // This merges columns 0 to n-1 of rows 0 and 1, where n counts every column of the
                // bound table, hidden ones included.
                e.ExportContext.MergeCells(
                      new XlCellRange(new XlCellPosition(0, 0),
                      new XlCellPosition(d.Columns.Count - 1, 1)));
            }
            catch (Exception ex)
            {
                // The exception is caught inside the handler, so the export call that raised the
                // event does not see it.
                frmErrores f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }

        }

        private void btnExportarPDF_Click(object sender, EventArgs e)
        {
            try
            {

                // This returns silently when the list is empty, and the PDF is not opened after
                // export.
                if (vwTickets.RowCount == 0)
                    return;

                // The shared save dialog is switched to a PDF filter before use.
                sfdRuta.Filter = "Pdf Files|*.pdf";
                // The same default base name is used as for Excel. The extension comes from the
                // filter.
                sfdRuta.FileName = "ProductosPorTicket";

                if (sfdRuta.ShowDialog() == DialogResult.OK)
                    grdTickets.ExportToPdf(sfdRuta.FileName);
            }
            catch (Exception ex)
            {
                // Errors from the PDF export are shown in frmErrores like the other handlers.
                frmErrores f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }


        }

        /// <summary>
        /// Builds a per-product summary of every ticket in the bound table, with one detail query
        /// per ticket, and shows it in a modal window.
        /// </summary>
        private void btnResumen_Click(object sender, EventArgs e)
        {
            try
            {
                // RowCount counts the rows visible in the view, while the loop below reads every
                // row of the bound table.
                if (vwTickets.RowCount == 0)
                {
                    MessageBox.Show("No hay datos para generar el resumen.", "Sin datos", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // Crear un formulario para mostrar el resumen
                Form frmResumen = new Form();
                // The window is built in code on each click and is not reused between clicks.
                frmResumen.Text = "Resumen de Productos por Ticket";
                frmResumen.Size = new System.Drawing.Size(800, 600);
                frmResumen.StartPosition = FormStartPosition.CenterParent;
                // The summary window shares this form's icon.
                frmResumen.Icon = this.Icon;

                // Agregar un grid para mostrar los resultados
                DevExpress.XtraGrid.GridControl grdResumen = new DevExpress.XtraGrid.GridControl();
                // Dock Fill makes the grid take all of the window's client area.
                grdResumen.Dock = DockStyle.Fill;

                // Crear la vista del grid
                DevExpress.XtraGrid.Views.Grid.GridView vwResumen = new DevExpress.XtraGrid.Views.Grid.GridView();
                // The view is created in code and set as MainView before binding, so its columns
                // are generated from dtResumen when DataSource is set.
                grdResumen.MainView = vwResumen;

                // Agregar los controles al formulario
                frmResumen.Controls.Add(grdResumen);
                
                // Agregar botón para exportar a Excel
                System.Windows.Forms.Button btnExportarResumen = new System.Windows.Forms.Button();
                btnExportarResumen.Text = "Exportar a Excel";
                // The fixed button size is kept when the window is resized, because only its
                // position is anchored.
                btnExportarResumen.Size = new System.Drawing.Size(120, 30);
                // The button is placed from the initial window size and anchored bottom-right, so
                // it follows resizing.
                btnExportarResumen.Location = new System.Drawing.Point(frmResumen.Width - 140, frmResumen.Height - 80);
                btnExportarResumen.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
                // The button is added to the same window as the grid.
                frmResumen.Controls.Add(btnExportarResumen);

                // Procesar los datos para crear el resumen
                DataTable dtTickets = (DataTable)grdTickets.DataSource;
                
                // Crear DataTable para el resumen
                DataTable dtResumen = new DataTable();
                // There are seven summary columns. ValorPromedio holds a provisional value until
                // the averaging loop below.
                dtResumen.Columns.Add("IdReferencia", typeof(string));
                dtResumen.Columns.Add("Descripcion", typeof(string));
                dtResumen.Columns.Add("CantidadTotal", typeof(double));
                dtResumen.Columns.Add("ValorPromedio", typeof(double));
                dtResumen.Columns.Add("TotalVendido", typeof(double));
                dtResumen.Columns.Add("NumeroTickets", typeof(int));
                dtResumen.Columns.Add("UltimaFecha", typeof(DateTime));
                
                // Diccionario para acumular resultados por producto
                Dictionary<string, DataRow> productos = new Dictionary<string, DataRow>();
                
                // Procesar cada ticket
                foreach (DataRow row in dtTickets.Rows)
                {
                    // One detail query runs per ticket, so the time taken grows with the number of
                    // tickets in the range.
                    string numeroTicket = row["Numero"].ToString();
                    DataTable dtDetalles = SELRAZO.ReglasNegocio.clsFacturacion.SeleccionarDetalleTickets(
                        numeroTicket, bd_Admin);
                    
                    // A ticket with a null result or no lines adds nothing to the summary.
                    if (dtDetalles != null && dtDetalles.Rows.Count > 0)
                    {
                        foreach (DataRow detalleRow in dtDetalles.Rows)
                        {
                            // Unlike the CSV export, these reads have no guard. A missing column,
                            // or a DBNull Cantidad, Valor or Fecha, throws and stops the whole
                            // summary.
                            string idReferencia = detalleRow["IdReferencia"].ToString();
                            string descripcion = detalleRow["Descripcion"].ToString();
                            double cantidad = Convert.ToDouble(detalleRow["Cantidad"]);
                            double valor = Convert.ToDouble(detalleRow["Valor"]);
                            // The line total is quantity times price, for example 3 × 2.50 = 7.50.
                            // Discounts and IVA are not included.
                            double total = cantidad * valor;
                            // Each line is dated with its ticket's Fecha, not with a date from the
                            // line itself.
                            DateTime fecha = Convert.ToDateTime(row["Fecha"]);
                            
                            // Clave única para cada producto
                            string key = idReferencia + "||" + descripcion;
                            
                            // Code and description together form the key, so one code sold under
                            // two descriptions gives two summary rows.
                            if (productos.ContainsKey(key))
                            {
                                // Actualizar valores existentes
                                DataRow existingRow = productos[key];
                                // Quantity and total are added to the running sums. For example,
                                // an existing 2 units plus a line of 3 gives 5.
                                existingRow["CantidadTotal"] = Convert.ToDouble(existingRow["CantidadTotal"]) + cantidad;
                                existingRow["TotalVendido"] = Convert.ToDouble(existingRow["TotalVendido"]) + total;
                                // This counts detail lines, not distinct tickets. A product on two
                                // lines of the same ticket adds 2.
                                existingRow["NumeroTickets"] = Convert.ToInt32(existingRow["NumeroTickets"]) + 1;
                                
                                // UltimaFecha keeps the latest ticket Fecha seen for the product.
                                if (fecha > Convert.ToDateTime(existingRow["UltimaFecha"]))
                                    existingRow["UltimaFecha"] = fecha;
                            }
                            else
                            {
                                // Agregar nuevo producto
                                DataRow newRow = dtResumen.NewRow();
                                // The first line of a product fixes its code and description in
                                // the summary.
                                newRow["IdReferencia"] = idReferencia;
                                newRow["Descripcion"] = descripcion;
                                newRow["CantidadTotal"] = cantidad;
                                // This holds the first line's price until the loop after
                                // aggregation replaces it with the weighted average.
                                newRow["ValorPromedio"] = valor;
                                newRow["TotalVendido"] = total;
                                // The first line counts as 1. Later lines of the same product add
                                // 1 each.
                                newRow["NumeroTickets"] = 1;
                                newRow["UltimaFecha"] = fecha;
                                // The same DataRow goes into the table and into the dictionary, so
                                // later updates through the dictionary change the table row
                                // directly.
                                dtResumen.Rows.Add(newRow);
                                productos.Add(key, newRow);
                            }
                        }
                    }
                }
                
                // Calcular valor promedio
                foreach (DataRow row in dtResumen.Rows)
                {
                    // This is the weighted average price. For example, 2 units at 10 and 3 at 20
                    // give 80 / 5 = 16. When the quantity total is zero or negative, the first
                    // line's Valor stays.
                    double totalVendido = Convert.ToDouble(row["TotalVendido"]);
                    // CantidadTotal is the sum of the line quantities and is used as the divisor.
                    double cantidadTotal = Convert.ToDouble(row["CantidadTotal"]);
                    
                    // A product whose quantities add up to 0, for example a sale of 2 and a return
                    // of -2, keeps the first line's price.
                    if (cantidadTotal > 0)
                        row["ValorPromedio"] = totalVendido / cantidadTotal;
                }
                
                // Configurar y mostrar resultados
                grdResumen.DataSource = dtResumen;
                
                // ReadOnly and Editable false together keep every summary cell from being edited.
                vwResumen.OptionsBehavior.ReadOnly = true;
                vwResumen.OptionsBehavior.Editable = false;
                vwResumen.OptionsView.ShowGroupPanel = false;
                vwResumen.OptionsView.ShowIndicator = false;
                // The auto filter row lets the user narrow the list. The export button writes
                // whatever grdResumen holds.
                vwResumen.OptionsView.ShowAutoFilterRow = true;
                
                // The summary columns exist only after binding, so captions and widths are set
                // after DataSource.
                vwResumen.Columns["IdReferencia"].Caption = "Código";
                vwResumen.Columns["IdReferencia"].Width = 80;
                
                vwResumen.Columns["Descripcion"].Caption = "Descripción";
                vwResumen.Columns["Descripcion"].Width = 250;
                
                vwResumen.Columns["CantidadTotal"].Caption = "Cantidad";
                vwResumen.Columns["CantidadTotal"].Width = 80;
                
                vwResumen.Columns["ValorPromedio"].Caption = "Precio Prom.";
                vwResumen.Columns["ValorPromedio"].Width = 100;
                
                vwResumen.Columns["TotalVendido"].Caption = "Total Vendido";
                vwResumen.Columns["TotalVendido"].Width = 100;
                
                vwResumen.Columns["NumeroTickets"].Caption = "# Tickets";
                vwResumen.Columns["NumeroTickets"].Width = 70;
                
                vwResumen.Columns["UltimaFecha"].Caption = "Última Venta";
                vwResumen.Columns["UltimaFecha"].Width = 120;
                
                // Formato para columnas
                vwResumen.Columns["CantidadTotal"].DisplayFormat.FormatType = FormatType.Numeric;
                // n2 shows quantities with two decimals and group separators.
                vwResumen.Columns["CantidadTotal"].DisplayFormat.FormatString = "n2";
                
                vwResumen.Columns["ValorPromedio"].DisplayFormat.FormatType = FormatType.Numeric;
                // c2 formats the average price with the current culture's currency symbol and two
                // decimals.
                vwResumen.Columns["ValorPromedio"].DisplayFormat.FormatString = "c2";
                
                vwResumen.Columns["TotalVendido"].DisplayFormat.FormatType = FormatType.Numeric;
                vwResumen.Columns["TotalVendido"].DisplayFormat.FormatString = "c2";
                
                vwResumen.Columns["UltimaFecha"].DisplayFormat.FormatType = FormatType.DateTime;
                // The last sale is shown to the minute, matching the ticket grid's Fecha format.
                vwResumen.Columns["UltimaFecha"].DisplayFormat.FormatString = "yyyy-MM-dd HH:mm";
                
                // Ordenar por Total Vendido descendente
                vwResumen.Columns["TotalVendido"].SortOrder = DevExpress.Data.ColumnSortOrder.Descending;
                
                // Evento para el botón de exportar
                btnExportarResumen.Click += (s, ev) =>
                {
                    // A new save dialog is created for each click, separate from sfdRuta.
                    SaveFileDialog sfd = new SaveFileDialog();
                    sfd.Filter = "Archivos Excel | *.xlsx";
                    // The file name ends with the current date as yyyyMMdd.
                    sfd.FileName = "Resumen_Productos_" + DateTime.Now.ToString("yyyyMMdd");
                    
                    if (sfd.ShowDialog() == DialogResult.OK)
                    {
                        // No sheet header handler is attached here, so the summary file has the
                        // grid and nothing above it.
                        var options = new DevExpress.XtraPrinting.XlsxExportOptionsEx();
                        grdResumen.ExportToXlsx(sfd.FileName, options);
                        // The exported workbook opens in the application associated with .xlsx.
                        Process.Start(sfd.FileName);
                    }
                };

                // The window is modal with no owner passed, and this method waits here until it
                // closes.
                frmResumen.ShowDialog();
            }
            catch (Exception ex)
            {
                // Errors while building or showing the summary are shown in frmErrores, with this
                // form as owner.
                frmErrores f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }
        }

        /// <summary>
        /// Disposes the designer components container. base.Dispose then disposes the form and its
        /// child controls.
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
        /// Designer layout built from three nested split containers. The top band holds the two
        /// date editors, their labels and the Consultar, Excel, PDF and Resumen buttons. The middle
        /// band splits into the ticket grid and the exit button, and the bottom panel holds the
        /// line grid. Both views are set not editable, with ColumnAutoWidth off and RowAutoHeight
        /// on. The ticket view also shows a footer. KeyPreview is turned on, the window opens
        /// maximized, and Load, the form KeyDown, the grid Click and KeyDown and each button Click
        /// are wired to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(drarolorProductosPorTicket));
            this.panel1 = new System.Windows.Forms.Panel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.btnResumen = new DevExpress.XtraEditors.SimpleButton();
            this.btnExportarPDF = new DevExpress.XtraEditors.SimpleButton();
            this.btnExportarExcel = new DevExpress.XtraEditors.SimpleButton();
            this.btnconsultar = new DevExpress.XtraEditors.SimpleButton();
            this.dtmFechaInicio = new DevExpress.XtraEditors.DateEdit();
            this.dtmFechaFin = new DevExpress.XtraEditors.DateEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.grdTickets = new DevExpress.XtraGrid.GridControl();
            this.vwTickets = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.btnCancelar = new DevExpress.XtraEditors.SimpleButton();
            this.grdDetalleTickets = new DevExpress.XtraGrid.GridControl();
            this.vwDetalleTickets = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.sfdRuta = new System.Windows.Forms.SaveFileDialog();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaInicio.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaInicio.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaFin.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaFin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).BeginInit();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdTickets)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwTickets)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetalleTickets)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwDetalleTickets)).BeginInit();
            this.SuspendLayout();
            //
            // panel1
            //
            this.panel1.Controls.Add(this.splitContainer1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1032, 648);
            this.panel1.TabIndex = 0;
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
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            //
            // splitContainer1.Panel2
            //
            this.splitContainer1.Panel2.Controls.Add(this.grdDetalleTickets);
            this.splitContainer1.Size = new System.Drawing.Size(1032, 648);
            this.splitContainer1.SplitterDistance = 421;
            this.splitContainer1.TabIndex = 0;
            //
            // splitContainer2
            //
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            //
            // splitContainer2.Panel1
            //
            this.splitContainer2.Panel1.Controls.Add(this.btnResumen);
            this.splitContainer2.Panel1.Controls.Add(this.btnExportarPDF);
            this.splitContainer2.Panel1.Controls.Add(this.btnExportarExcel);
            this.splitContainer2.Panel1.Controls.Add(this.btnconsultar);
            this.splitContainer2.Panel1.Controls.Add(this.dtmFechaInicio);
            this.splitContainer2.Panel1.Controls.Add(this.dtmFechaFin);
            this.splitContainer2.Panel1.Controls.Add(this.labelControl2);
            this.splitContainer2.Panel1.Controls.Add(this.labelControl1);
            //
            // splitContainer2.Panel2
            //
            this.splitContainer2.Panel2.Controls.Add(this.splitContainer3);
            this.splitContainer2.Size = new System.Drawing.Size(1032, 421);
            this.splitContainer2.SplitterDistance = 46;
            this.splitContainer2.TabIndex = 0;
            //
            // btnResumen
            //
            this.btnResumen.Appearance.BackColor = System.Drawing.Color.White;
            this.btnResumen.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnResumen.Appearance.Options.UseBackColor = true;
            this.btnResumen.Appearance.Options.UseFont = true;
            this.btnResumen.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnResumen.Image = ((System.Drawing.Image)(resources.GetObject("btnResumen.Image")));
            this.btnResumen.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.btnResumen.Location = new System.Drawing.Point(964, 9);
            this.btnResumen.Name = "btnResumen";
            this.btnResumen.Size = new System.Drawing.Size(97, 36);
            this.btnResumen.TabIndex = 87;
            this.btnResumen.Text = "Resumen";
            this.btnResumen.Click += new System.EventHandler(this.btnResumen_Click);
            //
            // btnExportarPDF
            //
            this.btnExportarPDF.Appearance.BackColor = System.Drawing.Color.White;
            this.btnExportarPDF.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExportarPDF.Appearance.Options.UseBackColor = true;
            this.btnExportarPDF.Appearance.Options.UseFont = true;
            this.btnExportarPDF.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnExportarPDF.Image = ((System.Drawing.Image)(resources.GetObject("btnExportarPDF.Image")));
            this.btnExportarPDF.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.btnExportarPDF.Location = new System.Drawing.Point(860, 9);
            this.btnExportarPDF.Name = "btnExportarPDF";
            this.btnExportarPDF.Size = new System.Drawing.Size(97, 36);
            this.btnExportarPDF.TabIndex = 86;
            this.btnExportarPDF.Text = "PDF";
            this.btnExportarPDF.Click += new System.EventHandler(this.btnExportarPDF_Click);
            //
            // btnExportarExcel
            //
            this.btnExportarExcel.Appearance.BackColor = System.Drawing.Color.White;
            this.btnExportarExcel.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExportarExcel.Appearance.Options.UseBackColor = true;
            this.btnExportarExcel.Appearance.Options.UseFont = true;
            this.btnExportarExcel.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnExportarExcel.Image = ((System.Drawing.Image)(resources.GetObject("btnExportarExcel.Image")));
            this.btnExportarExcel.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.btnExportarExcel.Location = new System.Drawing.Point(756, 9);
            this.btnExportarExcel.Name = "btnExportarExcel";
            this.btnExportarExcel.Size = new System.Drawing.Size(97, 36);
            this.btnExportarExcel.TabIndex = 85;
            this.btnExportarExcel.Text = "Excel";
            this.btnExportarExcel.Click += new System.EventHandler(this.btnExportarExcel_Click);
            //
            // btnconsultar
            //
            this.btnconsultar.Appearance.BackColor = System.Drawing.Color.White;
            this.btnconsultar.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnconsultar.Appearance.ForeColor = System.Drawing.Color.Black;
            this.btnconsultar.Appearance.Options.UseBackColor = true;
            this.btnconsultar.Appearance.Options.UseFont = true;
            this.btnconsultar.Appearance.Options.UseForeColor = true;
            this.btnconsultar.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnconsultar.Image = ((System.Drawing.Image)(resources.GetObject("btnconsultar.Image")));
            this.btnconsultar.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.btnconsultar.Location = new System.Drawing.Point(652, 9);
            this.btnconsultar.Margin = new System.Windows.Forms.Padding(4);
            this.btnconsultar.Name = "btnconsultar";
            this.btnconsultar.Size = new System.Drawing.Size(97, 36);
            this.btnconsultar.TabIndex = 84;
            this.btnconsultar.Text = "Consultar";
            this.btnconsultar.ToolTip = "Consultar rango de tickets";
            this.btnconsultar.Click += new System.EventHandler(this.btnconsultar_Click);
            //
            // dtmFechaInicio
            //
            this.dtmFechaInicio.EditValue = null;
            this.dtmFechaInicio.Location = new System.Drawing.Point(49, 16);
            this.dtmFechaInicio.Name = "dtmFechaInicio";
            this.dtmFechaInicio.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtmFechaInicio.Properties.Appearance.Options.UseFont = true;
            this.dtmFechaInicio.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtmFechaInicio.Properties.CalendarTimeEditing = DevExpress.Utils.DefaultBoolean.False;
            this.dtmFechaInicio.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtmFechaInicio.Properties.DisplayFormat.FormatString = "yyyy-MM-dd HH:mm";
            this.dtmFechaInicio.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dtmFechaInicio.Properties.EditFormat.FormatString = "yyyy-MM-dd HH:mm";
            this.dtmFechaInicio.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dtmFechaInicio.Properties.Mask.EditMask = "yyyy-MM-dd HH:mm";
            this.dtmFechaInicio.Size = new System.Drawing.Size(144, 22);
            this.dtmFechaInicio.TabIndex = 82;
            //
            // dtmFechaFin
            //
            this.dtmFechaFin.EditValue = null;
            this.dtmFechaFin.Location = new System.Drawing.Point(225, 17);
            this.dtmFechaFin.Name = "dtmFechaFin";
            this.dtmFechaFin.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtmFechaFin.Properties.Appearance.Options.UseFont = true;
            this.dtmFechaFin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtmFechaFin.Properties.CalendarTimeEditing = DevExpress.Utils.DefaultBoolean.False;
            this.dtmFechaFin.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtmFechaFin.Properties.DisplayFormat.FormatString = "yyyy-MM-dd HH:mm";
            this.dtmFechaFin.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dtmFechaFin.Properties.EditFormat.FormatString = "yyyy-MM-dd HH:mm";
            this.dtmFechaFin.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dtmFechaFin.Properties.Mask.EditMask = "yyyy-MM-dd HH:mm";
            this.dtmFechaFin.Size = new System.Drawing.Size(144, 22);
            this.dtmFechaFin.TabIndex = 83;
            //
            // labelControl2
            //
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl2.Location = new System.Drawing.Point(200, 20);
            this.labelControl2.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(18, 18);
            this.labelControl2.TabIndex = 81;
            this.labelControl2.Text = "Fin";
            //
            // labelControl1
            //
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1.Location = new System.Drawing.Point(9, 18);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(33, 18);
            this.labelControl1.TabIndex = 80;
            this.labelControl1.Text = "Inicio";
            //
            // splitContainer3
            //
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.Location = new System.Drawing.Point(0, 0);
            this.splitContainer3.Name = "splitContainer3";
            //
            // splitContainer3.Panel1
            //
            this.splitContainer3.Panel1.Controls.Add(this.grdTickets);
            //
            // splitContainer3.Panel2
            //
            this.splitContainer3.Panel2.Controls.Add(this.btnCancelar);
            this.splitContainer3.Size = new System.Drawing.Size(1032, 371);
            this.splitContainer3.SplitterDistance = 933;
            this.splitContainer3.TabIndex = 0;
            //
            // grdTickets
            //
            this.grdTickets.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdTickets.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.grdTickets.Location = new System.Drawing.Point(0, 0);
            this.grdTickets.MainView = this.vwTickets;
            this.grdTickets.Margin = new System.Windows.Forms.Padding(4);
            this.grdTickets.Name = "grdTickets";
            this.grdTickets.Size = new System.Drawing.Size(933, 371);
            this.grdTickets.TabIndex = 1;
            this.grdTickets.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.vwTickets});
            this.grdTickets.Click += new System.EventHandler(this.grdTickets_Click);
            this.grdTickets.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grdTickets_KeyDown);
            //
            // vwTickets
            //
            this.vwTickets.GridControl = this.grdTickets;
            this.vwTickets.Name = "vwTickets";
            this.vwTickets.OptionsBehavior.Editable = false;
            this.vwTickets.OptionsView.ColumnAutoWidth = false;
            this.vwTickets.OptionsView.RowAutoHeight = true;
            this.vwTickets.OptionsView.ShowFooter = true;
            //
            // btnCancelar
            //
            this.btnCancelar.Appearance.BackColor = System.Drawing.Color.White;
            this.btnCancelar.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.Appearance.ForeColor = System.Drawing.Color.Black;
            this.btnCancelar.Appearance.Options.UseBackColor = true;
            this.btnCancelar.Appearance.Options.UseFont = true;
            this.btnCancelar.Appearance.Options.UseForeColor = true;
            this.btnCancelar.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnCancelar.Image = global::SELRAZO.Properties.Resources.Salir_32x32;
            this.btnCancelar.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnCancelar.Location = new System.Drawing.Point(7, 293);
            this.btnCancelar.Margin = new System.Windows.Forms.Padding(4);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(75, 67);
            this.btnCancelar.TabIndex = 122;
            this.btnCancelar.Text = "Salir";
            this.btnCancelar.ToolTip = "Cancelar";
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            //
            // grdDetalleTickets
            //
            this.grdDetalleTickets.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdDetalleTickets.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.grdDetalleTickets.Location = new System.Drawing.Point(0, 0);
            this.grdDetalleTickets.MainView = this.vwDetalleTickets;
            this.grdDetalleTickets.Margin = new System.Windows.Forms.Padding(4);
            this.grdDetalleTickets.Name = "grdDetalleTickets";
            this.grdDetalleTickets.Size = new System.Drawing.Size(1032, 223);
            this.grdDetalleTickets.TabIndex = 2;
            this.grdDetalleTickets.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.vwDetalleTickets});
            //
            // vwDetalleTickets
            //
            this.vwDetalleTickets.Appearance.FooterPanel.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vwDetalleTickets.Appearance.GroupButton.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vwDetalleTickets.Appearance.GroupPanel.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vwDetalleTickets.Appearance.Row.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vwDetalleTickets.Appearance.Row.Options.UseFont = true;
            this.vwDetalleTickets.GridControl = this.grdDetalleTickets;
            this.vwDetalleTickets.Name = "vwDetalleTickets";
            this.vwDetalleTickets.OptionsBehavior.Editable = false;
            this.vwDetalleTickets.OptionsView.ColumnAutoWidth = false;
            this.vwDetalleTickets.OptionsView.RowAutoHeight = true;
            this.vwDetalleTickets.OptionsView.ShowGroupPanel = false;
            //
            // drarolorProductosPorTicket
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1032, 648);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "drarolorProductosPorTicket";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "drarolorProductosPorTicket";
            this.Text = "Productos por Ticket";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.drarolorProductosPorTicket_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.drarolorProductosPorTicket_KeyDown);
            this.panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaInicio.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaInicio.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaFin.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaFin.Properties)).EndInit();
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).EndInit();
            this.splitContainer3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdTickets)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwTickets)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetalleTickets)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwDetalleTickets)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
