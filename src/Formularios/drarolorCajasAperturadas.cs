/*
 * Shows cash-register openings and closings from the CajasAperturas table in a read-only grid,
 * opens a closing-slip window for a chosen record, and exports the list to Excel. On load, the
 * logged-in user's group and flags decide which query fills the grid. The columns are then
 * formatted, a print-button column is added, and any opening number passed to the constructor is
 * opened at once. The print button and a double-click on a row both read that row's Numero, store
 * it in gNumeroApertura and pass it to CargarApertura. Any exception is shown in a modal
 * frmErrores dialog.
 */
using DevExpress.Printing;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace SELRAZO.Formularios
{
    public partial class drarolorCajasAperturadas : Form
    {

        /// <summary>
        /// Opening number to show a slip for; while it stays empty, the load step opens no slip. It
        /// is set by the second constructor and again on each row selection.
        /// </summary>
        public string gNumeroApertura = "";

        /// <summary>
        /// Leaves gNumeroApertura empty, so the form only lists records.
        /// </summary>
        public drarolorCajasAperturadas()
        {
            InitializeComponent();
        }

        /// <summary>
        /// After the grid loads, the Load handler passes this number to CargarApertura, so that
        /// slip opens together with the list.
        /// </summary>
        public drarolorCajasAperturadas(string pNumeroApertura)
        {
            InitializeComponent();

            gNumeroApertura = pNumeroApertura;

        }

        /// <summary>
        /// Runs once when the form first loads. It picks a query by permission, fills the grid,
        /// configures the columns and opens the slip for gNumeroApertura, in that order.
        /// </summary>
        private void drarolorCajasAperturadasP_Load(object sender, EventArgs e)
        {
            AccesoDatos.clsAccesoDatos objAyudantes = new AccesoDatos.clsAccesoDatos();
            DataTable dtbGrupoUsuario = new DataTable();

            try
            {
                // The id comes from the static drarolorLogin.IdUsuario; the returned table must
                // have the Grupo and vertodosloscierres columns read below.
                dtbGrupoUsuario = ReglasNegocio.clsSeguridad.ValidarTipoUsuario(drarolorLogin.IdUsuario);

                // With no matching user, the grid stays unbound and no slip opens; the finally
                // block still runs.
                if(dtbGrupoUsuario.Rows.Count == 0){
                    MessageBox.Show("El usuario no existe.", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
                }

                // Group "1", compared as text, always sees every record.
                if (dtbGrupoUsuario.Rows[0]["Grupo"].ToString() != "1")
                {

                    // Only a nonblank flag that parses to false limits the user to their own
                    // records; a blank flag (for example a DBNull, whose ToString is "") falls to
                    // the else branch and sees all. A bit column's ToString gives "True" or
                    // "False", which bool.Parse reads.
                    if (dtbGrupoUsuario.Rows[0]["vertodosloscierres"].ToString() != "" && !bool.Parse(dtbGrupoUsuario.Rows[0]["vertodosloscierres"].ToString()))
                    {
                        // string.Format has no placeholders here, so the text passes unchanged;
                        // the user id goes in as a SqlParameter. Rows come newest opening first.
                        grdAperturasCajas.DataSource = objAyudantes.EjecutarQry(string.Format(
                                                                                    " select ID, ISNULL(numero, '')as Numero, FechaApertura, FechaCierre, IdUsuario, IdBodega, Caja, Base, Turno  as Turno, ISNULL(vrcajero,0) as vrcajero, ISNULL(vrsoftware,0) as vrsoftware, ISNULL(vrdiferencia,0) as vrdiferencia, responsable\r\n " +
                                                                                    "                 from CajasAperturas where IdUsuario=@idusuario  order by FechaApertura desc "
                                                                                    ), new SqlParameter("idusuario", drarolorLogin.IdUsuario));
                    }
                    else
                    {
                        grdAperturasCajas.DataSource = objAyudantes.EjecutarQry(string.Format(
                                                                                    " select ID, ISNULL(numero, '') as Numero, FechaApertura, FechaCierre, IdUsuario, IdBodega, Caja, Base, Turno  as Turno, ISNULL(vrcajero,0) as vrcajero, ISNULL(vrsoftware,0) as vrsoftware, ISNULL(vrdiferencia,0) as vrdiferencia, responsable\r\n" +
                                                                                    "                 from CajasAperturas order by FechaApertura desc "
                                                                                    ));
                    }
                }
                else
                {

                    grdAperturasCajas.DataSource = objAyudantes.EjecutarQry(string.Format(
                                                                                " select ID, ISNULL(numero, '') as Numero, FechaApertura, FechaCierre, IdUsuario, IdBodega, Caja, Base, Turno  as Turno, ISNULL(vrcajero,0) as vrcajero, ISNULL(vrsoftware,0) as vrsoftware, ISNULL(vrdiferencia,0) as vrdiferencia, responsable\r\n" +
                                                                                "                 from CajasAperturas order by FechaApertura desc "
                                                                                ));
                }

                // These names must match the aliases in the SELECT lists above. ID, IdBodega and
                // Turno are hidden but stay in the bound DataTable.
                vwAperturasCajas.Columns["ID"].Visible = false;
                vwAperturasCajas.Columns["IdBodega"].Visible = false;
                vwAperturasCajas.Columns["Turno"].Visible = false;
                vwAperturasCajas.Columns["Numero"].Width = 70;
                vwAperturasCajas.Columns["FechaApertura"].Width = 100;
                vwAperturasCajas.Columns["FechaCierre"].Width = 100;
                vwAperturasCajas.Columns["IdUsuario"].Width = 70;
                vwAperturasCajas.Columns["Caja"].Width = 50;
                vwAperturasCajas.Columns["Base"].Width = 80;
                vwAperturasCajas.Columns["vrcajero"].Width = 100;
                vwAperturasCajas.Columns["vrsoftware"].Width = 100;
                vwAperturasCajas.Columns["vrdiferencia"].Width = 100;
                vwAperturasCajas.Columns["responsable"].Width = 120;

                vwAperturasCajas.Columns["Base"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                // "c0" is currency with no decimals in the current culture; under a "$" culture
                // with comma grouping, 150000 shows as "$150,000".
                vwAperturasCajas.Columns["Base"].DisplayFormat.FormatString = "c0";
                vwAperturasCajas.Columns["vrcajero"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                vwAperturasCajas.Columns["vrcajero"].DisplayFormat.FormatString = "c0";
                vwAperturasCajas.Columns["vrsoftware"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                vwAperturasCajas.Columns["vrsoftware"].DisplayFormat.FormatString = "c0";
                vwAperturasCajas.Columns["vrdiferencia"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                vwAperturasCajas.Columns["vrdiferencia"].DisplayFormat.FormatString = "c0";

                vwAperturasCajas.Columns["FechaApertura"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                // 24-hour clock, minutes and no seconds; the stored value keeps full precision.
                vwAperturasCajas.Columns["FechaApertura"].DisplayFormat.FormatString = "dd-MM-yyyy HH:mm";

                vwAperturasCajas.Columns["FechaCierre"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                vwAperturasCajas.Columns["FechaCierre"].DisplayFormat.FormatString = "dd-MM-yyyy HH:mm";

                vwAperturasCajas.Columns["FechaCierre"].OptionsColumn.AllowEdit = false;
                vwAperturasCajas.Columns["FechaApertura"].OptionsColumn.AllowEdit = false;
                vwAperturasCajas.Columns["Caja"].OptionsColumn.AllowEdit = false;
                vwAperturasCajas.Columns["IdUsuario"].OptionsColumn.AllowEdit = false;
                vwAperturasCajas.Columns["Base"].OptionsColumn.AllowEdit = false;
                vwAperturasCajas.Columns["IdBodega"].OptionsColumn.AllowEdit = false;
                vwAperturasCajas.Columns["vrcajero"].OptionsColumn.AllowEdit = false;
                vwAperturasCajas.Columns["vrsoftware"].OptionsColumn.AllowEdit = false;
                vwAperturasCajas.Columns["vrdiferencia"].OptionsColumn.AllowEdit = false;

                // When this configuration value trims to "1", the cashier, software and difference
                // amounts are hidden from the grid, while the rows still carry them.
                if(ReglasNegocio.clsConfiguracion.SeleccionarValor("ocultardiferenciahistoricocierres").Trim() == "1")
                {
                    vwAperturasCajas.Columns["vrcajero"].Visible = false;
                    vwAperturasCajas.Columns["vrsoftware"].Visible = false;
                    vwAperturasCajas.Columns["vrdiferencia"].Visible = false;
                }


                // This guard keeps a second run of this code from adding a second button column
                // and a second Click handler.
                if (!vwAperturasCajas.Columns.Contains(vwAperturasCajas.Columns["btnImprimir"]))
                {
                    // This unbound column has no data field; it exists only to show a print button
                    // on every row.
                    DevExpress.XtraGrid.Columns.GridColumn col = vwAperturasCajas.Columns.AddVisible("btnImprimir", String.Empty);
                    col.UnboundType = DevExpress.Data.UnboundColumnType.Object;
                    DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit riButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
                    riButtonEdit.Name = "btnimprimir";
                    riButtonEdit.Buttons[0].ToolTip = "Imprimir";
                    riButtonEdit.Buttons[0].Kind = DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph;
                    riButtonEdit.Buttons[0].Image = DevExpress.Images.ImageResourceCache.Default.GetImage("devav/actions/print_16x16.png");
                    riButtonEdit.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
                    riButtonEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
                    // The item is registered on the grid so that it can be found again by its Name
                    // "btnimprimir" further down; the column name "btnImprimir" is separate.
                    grdAperturasCajas.RepositoryItems.Add(riButtonEdit);
                    col.ColumnEdit = riButtonEdit;
                    col.Width = 40;
                    vwAperturasCajas.Columns["btnImprimir"].Caption = " ";
                    col.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
                    // The handler does not use sender; it reads the focused row, so it relies on
                    // the click having focused that row.
                    grdAperturasCajas.RepositoryItems["btnimprimir"].Click += DrarolorCajasAperturadas_Click;
                }

                // An empty number (from the parameterless constructor) makes this a no-op.
                CargarApertura(gNumeroApertura);

            }
            catch (Exception ex)
            {
                frmErrores _frmErrores = new frmErrores(ex);
                _frmErrores.BringToFront(); _frmErrores.ShowDialog(this); _frmErrores.Dispose();
            }
            finally
            {
                // This table only held the permission check; the grid is bound to the separate
                // table from EjecutarQry, so disposing it leaves the grid intact.
                objAyudantes = null;
                dtbGrupoUsuario.Dispose();
            }


        }

        /// <summary>
        /// Handles the print button: same steps as a double-click on a row.
        /// </summary>
        private void DrarolorCajasAperturadas_Click(object sender, EventArgs e)
        {
            DataRow drwDatos = null;

            try
            {

                // The result is null when the focused handle has no data row, for example when no
                // row is focused.
                drwDatos = vwAperturasCajas.GetDataRow(vwAperturasCajas.FocusedRowHandle);
                if (drwDatos == null)
                    return;
                // The query maps a NULL numero to '', so a blank here means the record has no
                // number to open.
                if (drwDatos["Numero"].ToString() == "")
                    return;

                gNumeroApertura = drwDatos["Numero"].ToString();
                CargarApertura(drwDatos["Numero"].ToString());

            }
            catch (Exception ex)
            {
                frmErrores _frmErrores = new frmErrores(ex);
                _frmErrores.BringToFront(); _frmErrores.ShowDialog(this); _frmErrores.Dispose();
            }
            finally
            {
                drwDatos = null;
            }
        }

        /// <summary>
        /// Opens the closing-slip window for one opening number. Show is non-modal, so each call
        /// opens a further slip while this list stays usable. A blank number does nothing.
        /// </summary>
        private void CargarApertura(string pNumero)
        {

            try
            {
                if (pNumero == "")
                    return;

                drarolorTirillaCierreCajaTexto _drarolorTirillaCierreCajaTexto = new drarolorTirillaCierreCajaTexto(pNumero);
                _drarolorTirillaCierreCajaTexto.StartPosition = FormStartPosition.CenterScreen;
                _drarolorTirillaCierreCajaTexto.BringToFront();
                _drarolorTirillaCierreCajaTexto.Show();


            }
            catch (Exception ex)
            {
                frmErrores _frmErrores = new frmErrores(ex);
                _frmErrores.BringToFront(); _frmErrores.ShowDialog(this); _frmErrores.Dispose();
            }
            finally
            {
            }
        }





        private void drarolorCajasAperturadasP_KeyDown(object sender, KeyEventArgs e)
        {

            // KeyData includes modifiers, so only exactly Shift+Escape matches; plain Escape or
            // Ctrl+Shift+Escape does nothing.
            switch (e.KeyData)
            {
                case Keys.Shift | Keys.Escape:
                    this.Close();
                    break;
            }

        }

        /// <summary>
        /// Does the same as the print button, reached by double-clicking a row.
        /// </summary>
        private void grdAperturasCajas_DoubleClick(object sender, EventArgs e)
        {
            DataRow drwDatos = null;

            try
            {
                drwDatos = vwAperturasCajas.GetDataRow(vwAperturasCajas.FocusedRowHandle);
                if (drwDatos == null)
                    return;
                if (drwDatos["Numero"].ToString() == "")
                    return;

                gNumeroApertura = drwDatos["Numero"].ToString();
                CargarApertura(drwDatos["Numero"].ToString());

            }
            catch (Exception ex)
            {
                frmErrores _frmErrores = new frmErrores(ex);
                _frmErrores.BringToFront(); _frmErrores.ShowDialog(this); _frmErrores.Dispose();
            }
            finally
            {
                drwDatos = null;
            }
        }

        private void btnCerrar_Click(object sender, EventArgs e)
        {
            this.Close();

        }

        private void btnExportarExcel_Click(object sender, EventArgs e)
        {
            try
            {


                // With no rows, this returns before the save dialog is shown.
                if (vwAperturasCajas.RowCount == 0)
                    return;

                // DefaultExportType is a static, process-wide setting, so it stays DataAware for
                // later grid exports elsewhere.
                DevExpress.Export.ExportSettings.DefaultExportType = DevExpress.Export.ExportType.DataAware;

                DevExpress.XtraPrinting.XlsExportOptionsEx options = new DevExpress.XtraPrinting.XlsExportOptionsEx();
                // The handler inserts the title rows above the exported grid data.
                options.CustomizeSheetHeader += options_CustomizeSheetHeader;

                sfdRuta.Filter = "Archivos Excel | *.xls";
                sfdRuta.FileName = "CIERRES DE CAJAS";
                // The file is written only when the user confirms; Cancel exports nothing.
                if (sfdRuta.ShowDialog() == DialogResult.OK)
                    grdAperturasCajas.ExportToXls(sfdRuta.FileName, options);

            }
            catch (Exception ex)
            {
                frmErrores _frmErrores = new frmErrores(ex);
                _frmErrores.BringToFront(); _frmErrores.ShowDialog(this); _frmErrores.Dispose();
            }
        }

       
        /// <summary>
        /// Builds the sheet title as one bold, centred cell holding the company data plus "CIERRES
        /// DE CAJAS", followed by a blank row, and merges both rows across the table's width.
        /// </summary>
        private void options_CustomizeSheetHeader(DevExpress.Export.ContextEventArgs e)
        {
            try
            {
                // The company text and the title share one cell; the appended NewLine ends that
                // cell's text.
                string nombreRep = ReglasNegocio.clsEmpresas.SeleccionarDatosEmpresas();

                nombreRep = nombreRep + "CIERRES DE CAJAS " + Environment.NewLine;

                DevExpress.Printing.ExportHelpers.CellObject coDatosEmpresa = new DevExpress.Printing.ExportHelpers.CellObject();
                coDatosEmpresa.Value = nombreRep;
                DevExpress.Export.XlFormattingObject objectFormatD = new DevExpress.Export.XlFormattingObject();
                objectFormatD.Font = new DevExpress.Export.XlCellFont() { Bold = true, Size = 12 };

                objectFormatD.Alignment = new DevExpress.Export.Xl.XlCellAlignment()
                {
                    HorizontalAlignment = DevExpress.Export.Xl.XlHorizontalAlignment.Center,
                    VerticalAlignment = DevExpress.Export.Xl.XlVerticalAlignment.Top
                };

                coDatosEmpresa.Formatting = objectFormatD;
                e.ExportContext.AddRow(new DevExpress.Printing.ExportHelpers.CellObject[] { coDatosEmpresa });

                // This blank second row becomes part of the merged block, giving the title two
                // rows of height.
                e.ExportContext.AddRow();

                // The width comes from the DataTable's column count, hidden columns included, not
                // from the visible grid columns. With the 13 columns of the query, the end
                // position is (12, 1), which merges A1:M2.
                e.ExportContext.MergeCells(new DevExpress.Export.Xl.XlCellRange(new DevExpress.Export.Xl.XlCellPosition(0, 0), new DevExpress.Export.Xl.XlCellPosition((grdAperturasCajas.DataSource as DataTable).Columns.Count-1, 1)));

            }
            catch (Exception ex)
            {
                // A failure here shows the dialog while the export is in progress.
                frmErrores _frmErrores = new frmErrores(ex);
                _frmErrores.BringToFront(); _frmErrores.ShowDialog(this); _frmErrores.Dispose();
            }
        }
    }
}
