/*
 * Backs a ribbon form whose buttons move data between Excel workbooks and business-rule classes.
 * Each import handler asks for an .xls or .xlsx path and passes it to a static import method. Each
 * export handler fills a grid that is never shown from a static export method, then saves that
 * grid as .xlsx. One handler first opens a selection dialog built at runtime, then sends the
 * chosen file to one of eight importers using a string key. Handlers share no state: each one
 * creates and disposes its own dialogs and grids, and sends any exception to the frmErrores
 * dialog.
 */
namespace SELRAZO.Formularios
{
    using System;
    using System.Data;
    using DevExpress.XtraEditors;
    using SELRAZO.ReglasNegocio;
    using DevExpress.XtraEditors.Controls;
    using System.Windows.Forms;
    using DevExpress.XtraGrid;
    using DevExpress.XtraPrinting;
    using System.Drawing;
    using DevExpress.XtraEditors.Repository;

    public partial class drarolorImportarInformacion : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// InitializeComponent creates the controls and attaches every button's Click handler and
        /// the Load handler, so the buttons do nothing until it has run.
        /// </summary>
        public drarolorImportarInformacion()
        {
            InitializeComponent();
        }

        private void drarolorSeleccionarMesero_Load(object sender, EventArgs e)
        {
            DataTable dt = new DataTable();

            try
            {
                
            }
            catch (Exception ex)
            {
                frmErrores frmMensaje = new frmErrores(ex);
                frmMensaje.BringToFront();
                frmMensaje.ShowDialog(this);
                frmMensaje.Dispose();
            }
            finally 
            {
                dt.Dispose();
            }
        }

        #region productos

        /// <summary>
        /// Imports products. It runs the sequence the other import handlers copy: pick a workbook,
        /// stop on cancel, call the importer with the path, then report success or show the error
        /// dialog.
        /// </summary>
        private void btnImportarReferencias_Click(object sender, EventArgs e)
        {
            // The dialog is created outside the try so that the finally block can dispose it on
            // every exit, including the early return on cancel.
            OpenFileDialog openFileDialog = new OpenFileDialog();

            try
            {
                // The filter only controls which files the dialog lists. The importer receives
                // whatever path the dialog returns.
                openFileDialog.Filter = "Excel Worksheets|*.xls;*.xlsx";

                    // Only Cancel stops the import; an OK result continues. A return inside the
                    // try still runs the finally block, so the dialog is still disposed.
                    if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.Cancel) { return; }

                    // The import runs synchronously on the UI thread, so the form stays
                    // unresponsive until clsReferencias returns. If it throws, the code skips the
                    // success message and goes straight to the catch block.
                    clsReferencias.ImportarReferencias(openFileDialog.FileName);

                // The message depends only on the call finishing without an exception. No result
                // from the importer is read here.
                MessageBox.Show("El proceso de importación fue completado exitosamente!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                // Error display used throughout: frmErrores receives the exception and opens
                // modally, owned by this form. It is disposed explicitly because closing a form
                // shown with ShowDialog does not dispose it.
                frmErrores frmMensaje = new frmErrores(ex);
                frmMensaje.BringToFront();
                frmMensaje.ShowDialog(this);
                frmMensaje.Dispose();
            }
            finally 
            {
                // Runs after success, cancel or failure, so no OpenFileDialog outlives the click.
                openFileDialog.Dispose();
            }
        }

        /// <summary>
        /// Imports recipes. The file selection is the same as for products, but the path goes to
        /// ImportarRecetas on the same clsReferencias class.
        /// </summary>
        private void btnImportarRecetas_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();

            try
            {
                openFileDialog.Filter = "Excel Worksheets|*.xls;*.xlsx";

                if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.Cancel) { return; }

                // Any link between recipes and products already imported is handled inside
                // clsReferencias. This form does not require the product import to run first.
                clsReferencias.ImportarRecetas(openFileDialog.FileName);

                MessageBox.Show("El proceso de importación fue completado exitosamente!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                frmErrores frmMensaje = new frmErrores(ex);
                frmMensaje.BringToFront();
                frmMensaje.ShowDialog(this);
                frmMensaje.Dispose();
            }
            finally 
            {
                openFileDialog.Dispose();
            }
        }

        /// <summary>
        /// Imports a product ordering sheet through clsReferencias.SubirOrdenReferencias, using the
        /// same dialog and error handling as the other imports.
        /// </summary>
        private void btnImportarOrdenProducto_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();

            try
            {
                openFileDialog.Filter = "Excel Worksheets|*.xls;*.xlsx";

                if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.Cancel) { return; }

                // The method used here is SubirOrdenReferencias, not an Importar method. Search
                // for that name when tracing what the sheet updates.
                clsReferencias.SubirOrdenReferencias(openFileDialog.FileName);

                MessageBox.Show("El proceso de importación fue completado exitosamente!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                frmErrores frmMensaje = new frmErrores(ex);
                frmMensaje.BringToFront();
                frmMensaje.ShowDialog(this);
                frmMensaje.Dispose();
            }
            finally 
            {
                openFileDialog.Dispose();
            }
        }

        #endregion productos

        #region grupos familias

        /// <summary>
        /// Imports the groups that the button caption calls families, through clsGrupos.
        /// </summary>
        private void btnImportarFamilias_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();

            try
            {
                openFileDialog.Filter = "Excel Worksheets|*.xls;*.xlsx";

                if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.Cancel) { return; }

                // The form has separate buttons for groups, subgroups and lines. It enforces no
                // order between them, so any parent-before-child requirement depends on what the
                // import classes check.
                clsGrupos.ImportarFamilias(openFileDialog.FileName);

                MessageBox.Show("El proceso de importación fue completado exitosamente!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                frmErrores frmMensaje = new frmErrores(ex);
                frmMensaje.BringToFront();
                frmMensaje.ShowDialog(this);
                frmMensaje.Dispose();
            }
            finally
            {
                openFileDialog.Dispose();
            }
        }

        #endregion

        #region Facturacion
        /// <summary>
        /// Imports invoice headers. This is a separate click from the invoice detail import below.
        /// </summary>
        private void btnImportarFacturasEncabezado_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();

            try
            {
                openFileDialog.Filter = "Excel Worksheets|*.xls;*.xlsx";

                if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.Cancel) { return; }

                // The form does not make the header import run before the detail import. If detail
                // rows depend on existing headers, the user must run this button first.
                clsFacturacion.ImportarFacturasEncabezado(openFileDialog.FileName);

                MessageBox.Show("El proceso de importación fue completado exitosamente!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                frmErrores frmMensaje = new frmErrores(ex);
                frmMensaje.BringToFront();
                frmMensaje.ShowDialog(this);
                frmMensaje.Dispose();
            }
            finally
            {
                openFileDialog.Dispose();
            }
        }

        /// <summary>
        /// Imports invoice detail lines with the same workbook selection and error handling as the
        /// header import.
        /// </summary>
        private void btnImportarFacturasDetalle_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();

            try
            {
                openFileDialog.Filter = "Excel Worksheets|*.xls;*.xlsx";

                if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.Cancel) { return; }

                // Any mismatch between detail rows and headers surfaces as an exception from
                // ImportarFacturasDetalle, which the catch block shows in frmErrores.
                clsFacturacion.ImportarFacturasDetalle(openFileDialog.FileName);

                MessageBox.Show("El proceso de importación fue completado exitosamente!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                frmErrores frmMensaje = new frmErrores(ex);
                frmMensaje.BringToFront();
                frmMensaje.ShowDialog(this);
                frmMensaje.Dispose();
            }
            finally
            {
                openFileDialog.Dispose();
            }
        }

        /// <summary>
        /// Imports payment methods through the older route. The combined sales dialog further down
        /// uses ImportarFormasPagoNuevo instead.
        /// </summary>
        private void btnImportarFormasPagos_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();

            try
            {
                openFileDialog.Filter = "Excel Worksheets|*.xls;*.xlsx";

                if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.Cancel) { return; }

                // Two payment-method importers exist on clsFacturacion. This button always calls
                // ImportarFormasPago, never the Nuevo variant.
                clsFacturacion.ImportarFormasPago(openFileDialog.FileName);

                MessageBox.Show("El proceso de importación fue completado exitosamente!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                frmErrores frmMensaje = new frmErrores(ex);
                frmMensaje.BringToFront();
                frmMensaje.ShowDialog(this);
                frmMensaje.Dispose();
            }
            finally
            {
                openFileDialog.Dispose();
            }
        }
        #endregion

        /// <summary>
        /// Imports barcodes. They go to clsReferencias like products, recipes and articles, but
        /// through their own method.
        /// </summary>
        private void btnImportarCodigoBarras_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();

            try
            {
                openFileDialog.Filter = "Excel Worksheets|*.xls;*.xlsx";

                if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.Cancel) { return; }

                // The path passes straight to the importer without any check on the sheet's
                // layout. A wrong layout only shows up as an exception from clsReferencias.
                clsReferencias.ImportarCodigoBarras(openFileDialog.FileName);

                MessageBox.Show("El proceso de importación fue completado exitosamente!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                frmErrores frmMensaje = new frmErrores(ex);
                frmMensaje.BringToFront();
                frmMensaje.ShowDialog(this);
                frmMensaje.Dispose();
            }
            finally
            {
                openFileDialog.Dispose();
            }
        }

        /// <summary>
        /// Imports cash-register closings, the one import that goes through clsCajas.
        /// </summary>
        private void btnImportarCierresCajas_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();

            try
            {
                openFileDialog.Filter = "Excel Worksheets|*.xls;*.xlsx";

                if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.Cancel) { return; }

                // The message in this handler and in the others refers to an import, but what the
                // call writes depends entirely on ImportarCierreCajas.
                clsCajas.ImportarCierreCajas(openFileDialog.FileName);

                MessageBox.Show("El proceso de importación fue completado exitosamente!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                frmErrores frmMensaje = new frmErrores(ex);
                frmMensaje.BringToFront();
                frmMensaje.ShowDialog(this);
                frmMensaje.Dispose();
            }
            finally
            {
                openFileDialog.Dispose();
            }
        }

        /// <summary>
        /// Imports per-warehouse balances through clsSaldosBodega.
        /// </summary>
        private void btnImportarSaldosBodegas_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();

            try
            {
                openFileDialog.Filter = "Excel Worksheets|*.xls;*.xlsx";

                if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.Cancel) { return; }

                // Because the call is synchronous, a large balances sheet keeps the form
                // unresponsive until it finishes.
                clsSaldosBodega.ImportarSaldosBodegas(openFileDialog.FileName);

                MessageBox.Show("El proceso de importación fue completado exitosamente!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                frmErrores frmMensaje = new frmErrores(ex);
                frmMensaje.BringToFront();
                frmMensaje.ShowDialog(this);
                frmMensaje.Dispose();
            }
            finally
            {
                openFileDialog.Dispose();
            }
        }

        /// <summary>
        /// Imports customers through clsClientes. The combined sales dialog has a separate route,
        /// clsFacturacion.ImportarClientes.
        /// </summary>
        private void btnImportarClientes_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();

            try
            {
                openFileDialog.Filter = "Excel Worksheets|*.xls;*.xlsx";

                if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.Cancel) { return; }

                // This button and the Clientes choice in the combined dialog call different
                // classes, so changing one does not change the other.
                clsClientes.ImportarClientes(openFileDialog.FileName);

                MessageBox.Show("El proceso de importación fue completado exitosamente!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                frmErrores frmMensaje = new frmErrores(ex);
                frmMensaje.BringToFront();
                frmMensaje.ShowDialog(this);
                frmMensaje.Dispose();
            }
            finally
            {
                openFileDialog.Dispose();
            }
        }

        /// <summary>
        /// Imports the staff that the caption calls meseros, through clsVendedores.ImportarMeseros.
        /// </summary>
        private void btnImportarMeseros_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();

            try
            {
                openFileDialog.Filter = "Excel Worksheets|*.xls;*.xlsx";

                if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.Cancel) { return; }

                clsVendedores.ImportarMeseros(openFileDialog.FileName);

                MessageBox.Show("El proceso de importación fue completado exitosamente!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                frmErrores frmMensaje = new frmErrores(ex);
                frmMensaje.BringToFront();
                frmMensaje.ShowDialog(this);
                frmMensaje.Dispose();
            }
            finally
            {
                openFileDialog.Dispose();
            }
        }

        /// <summary>
        /// Imports the records that the caption calls mesas. The method it calls belongs to
        /// clsVehiculos.
        /// </summary>
        private void btnImportarMesas_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();

            try
            {
                openFileDialog.Filter = "Excel Worksheets|*.xls;*.xlsx";

                if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.Cancel) { return; }

                // The importer lives on clsVehiculos, so search there rather than for a tables
                // class when tracing this import.
                clsVehiculos.ImportarMesas(openFileDialog.FileName);

                MessageBox.Show("El proceso de importación fue completado exitosamente!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                frmErrores frmMensaje = new frmErrores(ex);
                frmMensaje.BringToFront();
                frmMensaje.ShowDialog(this);
                frmMensaje.Dispose();
            }
            finally
            {
                openFileDialog.Dispose();
            }
        }

        /// <summary>
        /// Imports accounts-receivable data through clsClientes, the same class that imports
        /// customers.
        /// </summary>
        private void btnImportarCxC_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();

            try
            {
                openFileDialog.Filter = "Excel Worksheets|*.xls;*.xlsx";

                if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.Cancel) { return; }

                // ImportarCxC and ImportarClientes share a class but are separate calls, and
                // neither runs the other from this form.
                clsClientes.ImportarCxC(openFileDialog.FileName);

                MessageBox.Show("El proceso de importación fue completado exitosamente!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                frmErrores frmMensaje = new frmErrores(ex);
                frmMensaje.BringToFront();
                frmMensaje.ShowDialog(this);
                frmMensaje.Dispose();
            }
            finally
            {
                openFileDialog.Dispose();
            }
        }

        /// <summary>
        /// The button is labelled as an article reference import. It calls
        /// clsReferencias.ImportarArticulos, which is separate from the product import under the
        /// products region.
        /// </summary>
        private void btnReferenciaArticulos_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();

            try
            {
                openFileDialog.Filter = "Excel Worksheets|*.xls;*.xlsx";

                if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.Cancel) { return; }

                // Uses the same class as the product import but a different method, so the two
                // buttons fill whatever each method targets separately.
                clsReferencias.ImportarArticulos(openFileDialog.FileName);

                MessageBox.Show("El proceso de importación fue completado exitosamente!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                frmErrores frmMensaje = new frmErrores(ex);
                frmMensaje.BringToFront();
                frmMensaje.ShowDialog(this);
                frmMensaje.Dispose();
            }
            finally
            {
                openFileDialog.Dispose();
            }
        }

        /// <summary>
        /// The caption speaks of comment groups, but the call goes to
        /// clsGruposCaracteristicas.ImportarGrupos.
        /// </summary>
        private void btnGruposComentarios_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();

            try
            {
                openFileDialog.Filter = "Excel Worksheets|*.xls;*.xlsx";

                if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.Cancel) { return; }

                // Three buttons use clsGruposCaracteristicas: groups here, the entries in the next
                // handler, and the product links after that.
                clsGruposCaracteristicas.ImportarGrupos(openFileDialog.FileName);

                MessageBox.Show("El proceso de importación fue completado exitosamente!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                frmErrores frmMensaje = new frmErrores(ex);
                frmMensaje.BringToFront();
                frmMensaje.ShowDialog(this);
                frmMensaje.Dispose();
            }
            finally
            {
                openFileDialog.Dispose();
            }
        }

        /// <summary>
        /// The button is labelled as a comment import. It calls ImportarCaracteristica on
        /// clsGruposCaracteristicas.
        /// </summary>
        private void btnComentarios_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();

            try
            {
                openFileDialog.Filter = "Excel Worksheets|*.xls;*.xlsx";

                if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.Cancel) { return; }

                // This form does not check whether groups were imported first. Any required order
                // has to come from the importer or the user.
                clsGruposCaracteristicas.ImportarCaracteristica(openFileDialog.FileName);

                MessageBox.Show("El proceso de importación fue completado exitosamente!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                frmErrores frmMensaje = new frmErrores(ex);
                frmMensaje.BringToFront();
                frmMensaje.ShowDialog(this);
                frmMensaje.Dispose();
            }
            finally
            {
                openFileDialog.Dispose();
            }
        }

        /// <summary>
        /// Imports the links between products and comments through
        /// ImportarReferenciasCaracteristica.
        /// </summary>
        private void btnReferComentarios_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();

            try
            {
                openFileDialog.Filter = "Excel Worksheets|*.xls;*.xlsx";

                if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.Cancel) { return; }

                // These links relate products to comment entries, so importing them normally
                // follows both the product and comment imports. Only the user enforces that here.
                clsGruposCaracteristicas.ImportarReferenciasCaracteristica(openFileDialog.FileName);

                MessageBox.Show("El proceso de importación fue completado exitosamente!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                frmErrores frmMensaje = new frmErrores(ex);
                frmMensaje.BringToFront();
                frmMensaje.ShowDialog(this);
                frmMensaje.Dispose();
            }
            finally
            {
                openFileDialog.Dispose();
            }
        }

        /// <summary>
        /// Imports lines through clsLineasAdmin with the standard workbook flow.
        /// </summary>
        private void btnImportarLineas_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();

            try
            {
                openFileDialog.Filter = "Excel Worksheets|*.xls;*.xlsx";

                if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.Cancel) { return; }

                // This is the only import that goes through clsLineasAdmin.
                clsLineasAdmin.ImportarLineas(openFileDialog.FileName);

                MessageBox.Show("El proceso de importación fue completado exitosamente!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                frmErrores frmMensaje = new frmErrores(ex);
                frmMensaje.BringToFront();
                frmMensaje.ShowDialog(this);
                frmMensaje.Dispose();
            }
            finally
            {
                openFileDialog.Dispose();
            }
        }

        /// <summary>
        /// Imports subgroups through clsSubgrupos with the standard workbook flow.
        /// </summary>
        private void btnImportarSubgrupos_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();

            try
            {
                openFileDialog.Filter = "Excel Worksheets|*.xls;*.xlsx";

                if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.Cancel) { return; }

                // The method name uses a capital G in ImportarSubGrupos. Search for that spelling
                // when tracing the call.
                clsSubgrupos.ImportarSubGrupos(openFileDialog.FileName);

                MessageBox.Show("El proceso de importación fue completado exitosamente!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                frmErrores frmMensaje = new frmErrores(ex);
                frmMensaje.BringToFront();
                frmMensaje.ShowDialog(this);
                frmMensaje.Dispose();
            }
            finally
            {
                openFileDialog.Dispose();
            }
        }

        /// <summary>
        /// Exports invoice data. The export handlers all follow this pattern: build a grid that is
        /// never placed on the form, bind it to a DataTable from clsFacturacion, name the columns
        /// after their fields, then save the grid as .xlsx if there are rows.
        /// </summary>
        private void bbExportarFacturas1_Click(object sender, EventArgs e)
        {
            try
            {
                // The grid is never added to the form's controls. It only exists to drive
                // DevExpress's Excel export.
                DevExpress.XtraGrid.GridControl grdDev = new DevExpress.XtraGrid.GridControl();
                DevExpress.XtraGrid.Views.Grid.GridView grdView = new DevExpress.XtraGrid.Views.Grid.GridView();

                grdDev.MainView = grdView;
                grdDev.Name = "grdExportarFacturas1";
                grdView.Name = "vwFibuExportView";
                grdView.GridControl = grdDev;
                // Registering the view in ViewCollection as well as setting MainView completes the
                // pairing between grid and view that a designer-built grid would have.
                grdDev.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { grdView });
                // ForceInitialize makes the grid set up its internal state now, because a grid
                // that is never shown does not initialize itself through display.
                grdDev.ForceInitialize();
                // A control without a parent form has no BindingContext to inherit. Without one
                // the DataSource would not bind and the view would get no columns.
                grdDev.BindingContext = new BindingContext();
                // With no columns defined, the view creates one column per field of the returned
                // table when the source is assigned.
                grdDev.DataSource = clsFacturacion.ExportarFacturas1();

                // Replaces the captions the grid generates with the raw field names, so the
                // exported header row matches the data's column names.
                foreach (DevExpress.XtraGrid.Columns.GridColumn Col in grdView.Columns) { Col.Caption = Col.FieldName; }

                // The cast assumes the export method returned a DataTable. A null or a different
                // type throws into the catch block. An empty table ends the click silently without
                // opening the save dialog.
                if (((DataTable)grdDev.DataSource).Rows.Count == 0) return;

                SaveFileDialog dlg = new SaveFileDialog();
                // The only workbook format offered is .xlsx, which matches ExportToXlsx below.
                dlg.Filter = "Archivos Excel | *.xlsx";
                dlg.FileName = "Facturas1";
                // Closing the dialog any other way skips the export but still disposes the dialog
                // and grid.
                if (dlg.ShowDialog() == DialogResult.OK)
                {                    
                    // Writes the grid's data, with the captions set above, to the chosen path.
                    grdDev.ExportToXlsx(dlg.FileName);
                }
                // The dialog and grid are disposed only on this normal path after the row check.
                dlg.Dispose();

                grdDev.Dispose();
            }
            catch (Exception ex)
            {
                frmErrores frmMensaje = new frmErrores(ex);
                frmMensaje.BringToFront();
                frmMensaje.ShowDialog(this);
                frmMensaje.Dispose();
            }
        }

        /// <summary>
        /// Same export as Facturas1, but the data comes from ExportarFacturas2 and the suggested
        /// file name is Facturas2.
        /// </summary>
        private void bbExportarFacturas2_Click(object sender, EventArgs e)
        {
            try
            {
                DevExpress.XtraGrid.GridControl grdDev = new DevExpress.XtraGrid.GridControl();
                DevExpress.XtraGrid.Views.Grid.GridView grdView = new DevExpress.XtraGrid.Views.Grid.GridView();

                grdDev.MainView = grdView;
                grdDev.Name = "grdExportarFacturas2";
                grdView.Name = "vwFibuExportView";
                grdView.GridControl = grdDev;
                grdDev.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { grdView });
                grdDev.ForceInitialize();
                grdDev.BindingContext = new BindingContext();
                // The source method is the only difference in data from Facturas1, so the two
                // workbooks differ only in what each query returns.
                grdDev.DataSource = clsFacturacion.ExportarFacturas2();

                foreach (DevExpress.XtraGrid.Columns.GridColumn Col in grdView.Columns) { Col.Caption = Col.FieldName; }

                if (((DataTable)grdDev.DataSource).Rows.Count == 0) return;

                SaveFileDialog dlg = new SaveFileDialog();
                dlg.Filter = "Archivos Excel | *.xlsx";
                dlg.FileName = "Facturas2";
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    grdDev.ExportToXlsx(dlg.FileName);
                }
                dlg.Dispose();

                grdDev.Dispose();
            }
            catch (Exception ex)
            {
                frmErrores frmMensaje = new frmErrores(ex);
                frmMensaje.BringToFront();
                frmMensaje.ShowDialog(this);
                frmMensaje.Dispose();
            }
        }

        /// <summary>
        /// Exports payment methods using the off-screen grid pattern with default export options.
        /// </summary>
        private void bbExportarFormasPago_Click(object sender, EventArgs e)
        {
            try
            {
                DevExpress.XtraGrid.GridControl grdDev = new DevExpress.XtraGrid.GridControl();
                DevExpress.XtraGrid.Views.Grid.GridView grdView = new DevExpress.XtraGrid.Views.Grid.GridView();

                grdDev.MainView = grdView;
                grdDev.Name = "grdExportarFormasPago";
                grdView.Name = "vwFibuExportView";
                grdView.GridControl = grdDev;
                grdDev.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { grdView });
                grdDev.ForceInitialize();
                grdDev.BindingContext = new BindingContext();
                // The suggested file name is FormasPago. The default-option export writes the
                // grid's default formatting for each column.
                grdDev.DataSource = clsFacturacion.ExportarFormasPago();

                foreach (DevExpress.XtraGrid.Columns.GridColumn Col in grdView.Columns) { Col.Caption = Col.FieldName; }

                if (((DataTable)grdDev.DataSource).Rows.Count == 0) return;

                SaveFileDialog dlg = new SaveFileDialog();
                dlg.Filter = "Archivos Excel | *.xlsx";
                dlg.FileName = "FormasPago";
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    grdDev.ExportToXlsx(dlg.FileName);
                }
                dlg.Dispose();

                grdDev.Dispose();
            }
            catch (Exception ex)
            {
                frmErrores frmMensaje = new frmErrores(ex);
                frmMensaje.BringToFront();
                frmMensaje.ShowDialog(this);
                frmMensaje.Dispose();
            }
        }

        /// <summary>
        /// Exports cash-register openings. Unlike the other exports, it gives columns a date or
        /// number format chosen by field name and passes explicit export options.
        /// </summary>
        private void bbExportarCajasAperturas_Click(object sender, EventArgs e)
        {
            try
            {
                DevExpress.XtraGrid.GridControl grdDev = new DevExpress.XtraGrid.GridControl();
                DevExpress.XtraGrid.Views.Grid.GridView grdView = new DevExpress.XtraGrid.Views.Grid.GridView();

                grdDev.MainView = grdView;
                grdDev.Name = "grdExportarCajasAperturas";
                grdView.Name = "vwFibuExportView";
                grdView.GridControl = grdDev;
                grdDev.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { grdView });
                grdDev.ForceInitialize();
                grdDev.BindingContext = new BindingContext();
                // Keeping the table in a local variable makes no difference to the rest of the
                // method, because the empty check still reads it through DataSource.
                var table = clsFacturacion.ExportarCajasAperturas();
                grdDev.DataSource = table;
                // Formatear columnas
                foreach (DevExpress.XtraGrid.Columns.GridColumn Col in grdView.Columns)
                { 
                    // The caption is set before formatting, so every column exports under its raw
                    // field name whichever branch below applies.
                    Col.Caption = Col.FieldName;
                    // The branches are checked in order and the first match wins, and every test
                    // is case-sensitive. For example, FechaCierre gets the date format, while a
                    // field containing only lowercase "fecha" does not.
                    if (Col.FieldName.Contains("Fecha"))
                    { 
                        RepositoryItemDateEdit dateEdit = new RepositoryItemDateEdit();
                        // This pattern shows a date with its time, so 5 March 2024 at 14:07:09
                        // appears as 2024-03-05 14:07:09.
                        dateEdit.DisplayFormat.FormatString = "yyyy-MM-dd HH:mm:ss";
                        dateEdit.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                        dateEdit.EditFormat.FormatString = "yyyy-MM-dd HH:mm:ss";
                        dateEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                        // The edit mask and edit format only matter if the cell is edited, which
                        // does not happen in a grid that is never shown. The display format is the
                        // one that shapes the view.
                        dateEdit.Mask.EditMask = "yyyy-MM-dd HH:mm:ss";
                        Col.ColumnEdit = dateEdit;
                    }
                    else if (Col.FieldName == "horacierre")
                    { 
                        // Only a field named exactly horacierre gets a plain text editor, so it is
                        // not treated as a date or a number.
                        RepositoryItemTextEdit txtEdit = new RepositoryItemTextEdit();
                        Col.ColumnEdit = txtEdit;
                    } 
                    else if (Col.FieldName.StartsWith("Billete")|| Col.FieldName.StartsWith ("Moneda")
                        || Col.FieldName.StartsWith("valor")|| Col.FieldName.StartsWith("vr")
                        || Col.FieldName == "Base" || Col.FieldName ==  "SaldoInicial")
                    {
                        // Columns whose names start with Billete, Moneda, valor or vr, plus the
                        // exact names Base and SaldoInicial, are shown as numbers. Valor with a
                        // capital V does not match.
                        RepositoryItemTextEdit decimalEdit = new RepositoryItemTextEdit();
                        decimalEdit.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                        // The n2 format uses group separators and two decimals, so 1234.5 is shown
                        // as 1,234.50 under a comma-and-period culture.
                        decimalEdit.DisplayFormat.FormatString = "n2";
                        Col.ColumnEdit = decimalEdit;
                    }
                }
                // The row check runs after formatting. An empty result still ends the click
                // without the save dialog.
                if (((DataTable)grdDev.DataSource).Rows.Count == 0) return;

                SaveFileDialog dlg = new SaveFileDialog();
                dlg.Filter = "Archivos Excel | *.xlsx";
                dlg.FileName = "CajasAperturas";
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // TextExportMode.Value writes the cells' underlying values instead of their
                    // formatted text, so dates and amounts reach the workbook as typed values.
                    // ShowGridLines turns on grid lines in the sheet.
                    var options = new XlsxExportOptions
                    {
                        TextExportMode = DevExpress.XtraPrinting.TextExportMode.Value,
                        ShowGridLines = true
                    };
                    // This is the only export that passes options. The others use the grid's
                    // default export behaviour.
                    grdDev.ExportToXlsx(dlg.FileName,options);
                }
                dlg.Dispose();

                grdDev.Dispose();
            }
            catch (Exception ex)
            {
                frmErrores frmMensaje = new frmErrores(ex);
                frmMensaje.BringToFront();
                frmMensaje.ShowDialog(this);
                frmMensaje.Dispose();
            }
        }

        /// <summary>
        /// Exports electronic documents. It formats columns by field name like the cash openings
        /// export, but with different names and the default export options.
        /// </summary>
        private void bbExportarFeDocumentos_Click(object sender, EventArgs e)
        {
            try
            {
                DevExpress.XtraGrid.GridControl grdDev = new DevExpress.XtraGrid.GridControl();
                DevExpress.XtraGrid.Views.Grid.GridView grdView = new DevExpress.XtraGrid.Views.Grid.GridView();

                grdDev.MainView = grdView;
                grdDev.Name = "grdExportarFeDocumentos";
                grdView.Name = "vwFibuExportView";
                grdView.GridControl = grdDev;
                grdDev.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { grdView });
                grdDev.ForceInitialize();
                grdDev.BindingContext = new BindingContext();
                grdDev.DataSource = clsFacturacion.ExportarFeDocumentos();

                foreach (DevExpress.XtraGrid.Columns.GridColumn Col in grdView.Columns)
                {
                    Col.Caption = Col.FieldName;

                    // The test is a case-sensitive StartsWith on lowercase fecha, unlike the
                    // Contains("Fecha") test in the cash openings export. A field like
                    // FechaEmision would keep its default format here.
                    if (Col.FieldName.StartsWith("fecha"))
                    {
                        // Only the display format is set. Without Value mode, the default export
                        // typically writes the displayed yyyy-MM-dd HH:mm:ss text.
                        RepositoryItemDateEdit dateEdit = new RepositoryItemDateEdit();
                        dateEdit.DisplayFormat.FormatString = "yyyy-MM-dd HH:mm:ss";
                        dateEdit.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                        Col.ColumnEdit = dateEdit;
                    }
                    else if (Col.FieldName == "subtotal" || Col.FieldName == "iva" ||
                        Col.FieldName == "impoconsumo" || Col.FieldName == "valor" )
                    {
                        // Only the exact field names subtotal, iva, impoconsumo and valor get the
                        // two-decimal numeric display. Other amount columns keep their default
                        // format.
                        RepositoryItemTextEdit decimalEdit = new RepositoryItemTextEdit();
                        decimalEdit.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                        decimalEdit.DisplayFormat.FormatString = "n2";
                        Col.ColumnEdit = decimalEdit;

                    }
                }
                if (((DataTable)grdDev.DataSource).Rows.Count == 0) return;

                SaveFileDialog dlg = new SaveFileDialog();
                dlg.Filter = "Archivos Excel | *.xlsx";
                dlg.FileName = "DocumentosElectronicos";
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // The file name defaults to DocumentosElectronicos.
                    grdDev.ExportToXlsx(dlg.FileName);
                }
                dlg.Dispose();

                grdDev.Dispose();
            }
            catch (Exception ex)
            {
                frmErrores frmMensaje = new frmErrores(ex);
                frmMensaje.BringToFront();
                frmMensaje.ShowDialog(this);
                frmMensaje.Dispose();
            }
        }

        /// <summary>
        /// Combined sales import. A dialog built at runtime asks which of eight data types the
        /// workbook holds, then a file picker runs, and finally the matching clsFacturacion
        /// importer is called with the path.
        /// </summary>
        private void bbImportarAllVentas_Click(object sender, EventArgs e)
        {            
            // Created before the try so that the finally block disposes it even when either dialog
            // is cancelled.
            OpenFileDialog openFileDialog = new OpenFileDialog();

            try
            {
                // The using block disposes the selection form and the buttons it holds, including
                // when the code returns early from inside it.
                using (Form seleccionForm = new Form())
                {
                    seleccionForm.Text = "Seleccionar Tipo de Importación";
                    seleccionForm.Size = new Size(300, 420);
                    seleccionForm.StartPosition = FormStartPosition.CenterParent;
                    seleccionForm.FormBorderStyle = FormBorderStyle.FixedDialog;
                    seleccionForm.MaximizeBox = false;
                    seleccionForm.MinimizeBox = false;

                    Button btnFacturas1 = new Button();
                    btnFacturas1.Text = "Importar Facturas1";
                    btnFacturas1.Location = new Point(50, 20);
                    btnFacturas1.Size = new Size(200, 30);
                    btnFacturas1.Tag = "Facturas1";
                    // Each choice button sets DialogResult to Yes and puts its key in the form's
                    // Tag. Setting DialogResult does not end ShowDialog until this handler
                    // returns, so the Tag set on the next line is already in place when the caller
                    // reads it.
                    btnFacturas1.Click += (s, ev) => {
                        seleccionForm.DialogResult = System.Windows.Forms.DialogResult.Yes;
                        seleccionForm.Tag = "Facturas1";
                    };

                    Button btnFacturas2 = new Button();
                    btnFacturas2.Text = "Importar Facturas2";
                    btnFacturas2.Location = new Point(50, 60);
                    btnFacturas2.Size = new Size(200, 30);
                    btnFacturas2.Tag = "Facturas2";
                    btnFacturas2.Click += (s, ev) => {
                        // This handler uses the short DialogResult name where the others write it
                        // out in full. Both refer to the same WinForms enum, so the behaviour is
                        // the same.
                        seleccionForm.DialogResult =DialogResult.Yes;
                        seleccionForm.Tag = "Facturas2";
                    };

                    Button btnFormasPago = new Button();
                    btnFormasPago.Text = "Importar Formas de Pago";
                    btnFormasPago.Location = new Point(50, 100);
                    btnFormasPago.Size = new Size(200, 30);
                    btnFormasPago.Tag = "FormasPago";
                    btnFormasPago.Click += (s, ev) => {
                        seleccionForm.DialogResult = System.Windows.Forms.DialogResult.Yes;
                        seleccionForm.Tag = "FormasPago";
                    };

                    Button btnCajasAperturas = new Button();
                    btnCajasAperturas.Text = "Importar Cajas Aperturas";
                    btnCajasAperturas.Location = new Point(50, 140);
                    btnCajasAperturas.Size = new Size(200, 30);
                    btnCajasAperturas.Tag = "CajasAperturas";
                    btnCajasAperturas.Click += (s, ev) => {
                        seleccionForm.DialogResult = System.Windows.Forms.DialogResult.Yes;
                        seleccionForm.Tag = "CajasAperturas";
                    };

                    Button btnFeDocumentos = new Button();
                    btnFeDocumentos.Text = "Importar Documentos Electrónicos";
                    btnFeDocumentos.Location = new Point(50, 180);
                    btnFeDocumentos.Size = new Size(200, 30);
                    btnFeDocumentos.Tag = "FeDocumentos";
                    btnFeDocumentos.Click += (s, ev) => {
                        seleccionForm.DialogResult = System.Windows.Forms.DialogResult.Yes;
                        seleccionForm.Tag = "FeDocumentos";
                    };

                    Button btnNotasCxC1 = new Button();
                    btnNotasCxC1.Text = "Importar Notas CxC1";
                    // The buttons are spaced 40 pixels apart from y = 20, so the seventh sits at
                    // 20 + 6 × 40 = 260. Adding a button means shifting Cancel and enlarging the
                    // 420-pixel form.
                    btnNotasCxC1.Location = new Point(50, 220);
                    btnNotasCxC1.Size = new Size(200, 30);
                    btnNotasCxC1.Tag = "NotasCxC1";
                    btnNotasCxC1.Click += (s, ev) => {
                        seleccionForm.DialogResult = System.Windows.Forms.DialogResult.Yes;
                        seleccionForm.Tag = "NotasCxC1";
                    };

                    Button btnNotasCxC2 = new Button();
                    btnNotasCxC2.Text = "Importar Notas CxC2";
                    btnNotasCxC2.Location = new Point(50, 260);
                    btnNotasCxC2.Size = new Size(200, 30);
                    btnNotasCxC2.Tag = "NotasCxC2";
                    btnNotasCxC2.Click += (s, ev) => {
                        seleccionForm.DialogResult = System.Windows.Forms.DialogResult.Yes;
                        seleccionForm.Tag = "NotasCxC2";
                    };

                    Button btnClientes = new Button();
                    btnClientes.Text = "Importar Clientes";
                    btnClientes.Location = new Point(50, 300);
                    btnClientes.Size = new Size(200, 30);
                    btnClientes.Tag = "Clientes";
                    btnClientes.Click += (s, ev) => {
                        seleccionForm.DialogResult = System.Windows.Forms.DialogResult.Yes;
                        seleccionForm.Tag = "Clientes";
                    };

                    Button btnCancelar = new Button();
                    btnCancelar.Text = "Cancelar";
                    btnCancelar.Location = new Point(50, 340);
                    btnCancelar.Size = new Size(200, 30);
                    // Giving Cancel a DialogResult lets it close the modal form without a handler.
                    // Closing the window with its title-bar close button also returns Cancel.
                    btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;

                    // Only controls added here appear on the form. A button created but left out
                    // of this array would never be visible or clickable.
                    seleccionForm.Controls.AddRange(new Control[] { btnFacturas1, btnFacturas2, btnFormasPago, btnCajasAperturas, btnFeDocumentos, btnNotasCxC1, btnNotasCxC2, btnClientes, btnCancelar });

                    // ShowDialog can return only Yes or Cancel here, so reaching the next line
                    // means a choice button set a Tag.
                    if (seleccionForm.ShowDialog() == DialogResult.Cancel) return;

                    openFileDialog.Filter = "Excel Worksheets|*.xls;*.xlsx";

                    // Cancelling the file picker after a choice ends the click. The using block
                    // and the finally block still dispose both dialogs.
                    if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.Cancel) { return; }

                    // Tag is non-null here because every path that returns Yes also sets a string
                    // key in it.
                    string tipoSeleccionado = seleccionForm.Tag.ToString();
                    // Starts as false, so a key with no matching case leaves it false and produces
                    // no message.
                    bool resultado = false;

                    // The case labels must match the Tag strings in the button handlers exactly,
                    // character for character. Renaming one side without the other makes that
                    // choice do nothing.
                    switch (tipoSeleccionado)
                    {
                        case "Facturas1":
                            resultado = clsFacturacion.ImportarFacturas1(openFileDialog.FileName);
                            break;
                        case "Facturas2":
                            resultado = clsFacturacion.ImportarFacturas2(openFileDialog.FileName);
                            break;
                        case "FormasPago":
                            // This choice goes to ImportarFormasPagoNuevo, which is not the
                            // ImportarFormasPago used by the standalone payment-methods button.
                            resultado = clsFacturacion.ImportarFormasPagoNuevo(openFileDialog.FileName);
                            break;
                        case "CajasAperturas":
                            resultado = clsFacturacion.ImportarCajasAperturas(openFileDialog.FileName);
                            break;
                        case "FeDocumentos":
                            resultado = clsFacturacion.ImportarFeDocumentos(openFileDialog.FileName);
                            break;
                        case "NotasCxC1":
                            resultado = clsFacturacion.ImportarNotasCxC1(openFileDialog.FileName);
                            break;
                        case "NotasCxC2":
                            resultado = clsFacturacion.ImportarNotasCxC2(openFileDialog.FileName);
                            break;
                        case "Clientes":
                            // Customers chosen here go through clsFacturacion, while the
                            // standalone customers button uses clsClientes.
                            resultado = clsFacturacion.ImportarClientes(openFileDialog.FileName);
                            break;
                    }

                    // Unlike the other imports, success depends on the importer's boolean result.
                    // A false result ends quietly with no message and no error dialog. Only
                    // exceptions reach frmErrores.
                    if (resultado) {                    
                    MessageBox.Show("El proceso de importación fue completado exitosamente!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
            catch (Exception ex)
            {
                frmErrores frmMensaje = new frmErrores(ex);
                frmMensaje.BringToFront();
                frmMensaje.ShowDialog(this);
                frmMensaje.Dispose();
            }
            finally
            {
                // Runs on every exit, including both cancellations and failures, so the file
                // picker is always disposed.
                openFileDialog.Dispose();
            }
        }

    }
}
