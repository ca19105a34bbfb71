/*
 * Lists pending Rappi orders in the upper grid and shows the lines of the focused order in the
 * lower one. On load the grid is filled from SeleccionarPedidosRappi, and configurargrid formats
 * its columns and adds two button columns: "Ver pedido", which runs facturar, and "Listo", which
 * tells the Rappi API that the order is ready. facturar rechecks that the order is neither
 * invoiced nor annulled, then puts its Numero in the public CodigoRetornado and closes the form.
 * Clicking the grid or moving with the arrow keys reloads the detail through cargardetalle, and
 * guardaractivado is the flag that facturar and BtnListo_Click share.
 */
using DevExpress.XtraEditors;
using System;
using System.Data;
using System.Drawing;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace SELRAZO.Formularios
{
    public partial class drarolorFacturasRappi : Form
    {
        /// <summary>
        /// Set while facturar or BtnListo_Click is running, so a second click or Enter during that
        /// time returns at once, before the try whose finally clears it. Both handlers reset it in
        /// their finally blocks, their later early returns included.
        /// </summary>
        private bool guardaractivado = false;
        /// <summary>
        /// Stays empty unless facturar accepts an order; it is set just before the form closes, so
        /// closing through Salir leaves it as "".
        /// </summary>
        public string CodigoRetornado = "";

        public drarolorFacturasRappi()
        {
            InitializeComponent();
        }

        private void drarolorFacturasEnEsperas_Load(object sender, EventArgs e)
        {
            // The data is bound before configurargrid because that method looks up columns by
            // name, and those columns come from the bound table; a missing column makes the lookup
            // return null and the exception ends up in frmErrores.
            grdPedidos.DataSource = SELRAZO.ReglasNegocio.clsFacturacion.SeleccionarPedidosRappi();
            configurargrid();
        }

        private void configurargrid()
        {
            try
            {
                // IdMesa stays in the data but is not shown.
                vwPedidos.Columns["IdMesa"].Visible = false;

                vwPedidos.Columns["Numero"].Width = 90;
                vwPedidos.Columns["Nit"].Width = 90;
                vwPedidos.Columns["Total"].Width = 110;
                vwPedidos.Columns["Nombres"].Width = 190;
                vwPedidos.Columns["Fecha"].Width = 110;
                vwPedidos.Columns["Fecha"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                vwPedidos.Columns["Fecha"].DisplayFormat.FormatString = "yyyy-MM-dd HH:mm";
                vwPedidos.Columns["Total"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                // "c0" shows Total as currency with no decimals under the current culture, so
                // 25000.4 displays without its fraction.
                vwPedidos.Columns["Total"].DisplayFormat.FormatString = "c0";

                vwPedidos.Columns["Numero"].OptionsColumn.AllowEdit = false;
                vwPedidos.Columns["Nit"].OptionsColumn.AllowEdit = false;
                vwPedidos.Columns["Fecha"].OptionsColumn.AllowEdit = false;
                vwPedidos.Columns["Nombres"].OptionsColumn.AllowEdit = false;
                vwPedidos.Columns["Total"].OptionsColumn.AllowEdit = false;

                // configurargrid runs again after each refresh in BtnListo_Click, and this check
                // keeps the column, its repository item and the Click subscription from being
                // added a second time.
                if (!vwPedidos.Columns.Contains(vwPedidos.Columns["btnAbri"]))
                {
                    DevExpress.XtraGrid.Columns.GridColumn gridColumnAbrir = vwPedidos.Columns.AddVisible("btnAbri", string.Empty);
                    // The unbound Object column carries no data of its own; it only hosts the
                    // button editor.
                    gridColumnAbrir.UnboundType = DevExpress.Data.UnboundColumnType.Object;
                    DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit RepositoryItemButtonEditAbrir = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
                    RepositoryItemButtonEditAbrir.Name = "btnAbri";
                    RepositoryItemButtonEditAbrir.Buttons[0].ToolTip = "Ver pedido";
                    RepositoryItemButtonEditAbrir.Buttons[0].Kind = DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph;
                    RepositoryItemButtonEditAbrir.Buttons[0].Image = DevExpress.Images.ImageResourceCache.Default.GetImage("office2013/navigation/up_32x32.png");
                    RepositoryItemButtonEditAbrir.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
                    // Disabling the text editor means the cell takes no typing and a click acts
                    // only as the button.
                    RepositoryItemButtonEditAbrir.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
                    grdPedidos.RepositoryItems.Add(RepositoryItemButtonEditAbrir);
                    gridColumnAbrir.ColumnEdit = RepositoryItemButtonEditAbrir;
                    gridColumnAbrir.Width = 70;
                    vwPedidos.Columns["btnAbri"].Caption = "Ver pedido";
                    // ShowAlways draws the glyph in every row, not only in the focused one.
                    gridColumnAbrir.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
                    // The handler is attached to the repository item, not to a row, so facturar
                    // works from the grid's focused row.
                    grdPedidos.RepositoryItems["btnAbri"].Click += DrarolorListaPedidos_Click;
                }

                // Columna para marcar pedido como listo
                if (!vwPedidos.Columns.Contains(vwPedidos.Columns["btnListo"]))
                {
                    DevExpress.XtraGrid.Columns.GridColumn gridColumnListo = vwPedidos.Columns.AddVisible("btnListo", string.Empty);
                    gridColumnListo.UnboundType = DevExpress.Data.UnboundColumnType.Object;
                    DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit RepositoryItemButtonEditListo = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
                    RepositoryItemButtonEditListo.Name = "btnListo";
                    RepositoryItemButtonEditListo.Buttons[0].ToolTip = "Marcar como listo para recoger";
                    RepositoryItemButtonEditListo.Buttons[0].Kind = DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph;
                    RepositoryItemButtonEditListo.Buttons[0].Image = DevExpress.Images.ImageResourceCache.Default.GetImage("office2013/actions/apply_32x32.png");
                    RepositoryItemButtonEditListo.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
                    RepositoryItemButtonEditListo.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
                    grdPedidos.RepositoryItems.Add(RepositoryItemButtonEditListo);
                    gridColumnListo.ColumnEdit = RepositoryItemButtonEditListo;
                    gridColumnListo.Width = 70;
                    vwPedidos.Columns["btnListo"].Caption = "Listo";
                    gridColumnListo.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
                    grdPedidos.RepositoryItems["btnListo"].Click += BtnListo_Click;
                }
            }
            catch (Exception ex)
            {
                // Any error while setting up the columns is shown modally in frmErrores, and the
                // form is disposed once it is closed.
                frmErrores frmerror = new frmErrores(ex);
                frmerror.BringToFront();
                frmerror.ShowDialog(this);
                frmerror.Dispose();
            }
        }

        /// <summary>
        /// Runs as async void, so the UI thread stays free while the API call is awaited; only
        /// guardaractivado stops a second click or Enter from starting another action during that
        /// wait.
        /// </summary>
        private async void BtnListo_Click(object sender, EventArgs e)
        {
            if (guardaractivado)
                return;

            try
            {
                guardaractivado = true;

                // If no data row is focused, for example when the grid is empty, GetDataRow gives
                // null and the return still goes through the finally that clears the flag.
                DataRow drInfo = vwPedidos.GetDataRow(vwPedidos.FocusedRowHandle);
                if (drInfo == null)
                    return;

                // Obtener el número del pedido seleccionado
                string numeroPedido = drInfo["Numero"].ToString();
                
                // Confirmar con el usuario
                if (MessageBox.Show(string.Format("¿Está seguro que desea marcar el pedido {0} como listo para recoger?", numeroPedido), 
                    "Confirmar", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    // Answering No returns through the finally as well, so the flag is not left
                    // set.
                    return;
                }

                // Mostrar mensaje de espera
                using (var waitDlg = new DevExpress.Utils.WaitDialogForm("Marcando pedido como listo...", "Por favor espere"))
                {
                    // The wait dialog stays up through the query and the awaited API call and is
                    // disposed on every exit from the using block. Errors in this inner part are
                    // shown as a plain message box, so the outer catch and frmErrores only see
                    // errors from the earlier steps.
                    try
                    {
                        // Buscar pedido por número para obtener su ID @vale
                        string orderId = "";
                        
                        // Consultar el id de la orden en la base de datos
                        using(SqlConnection sqlCon = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString))
                        {
                            sqlCon.Open();
                            // The Rappi order id is taken from the vale column of the Ticket3 row
                            // whose Numero matches and whose tipopedido is 'RAPPI'. Numero is
                            // passed as a parameter, not spliced into the SQL.
                            SqlCommand cmd = new SqlCommand("SELECT vale FROM Ticket3 WHERE Numero = @numero AND tipopedido = 'RAPPI'", sqlCon);
                            cmd.Parameters.AddWithValue("@numero", numeroPedido);
                            // ExecuteScalar returns null when no row matches and DBNull when vale
                            // is NULL. DBNull.ToString() gives "", so both cases end up in the
                            // IsNullOrEmpty check below.
                            object result = cmd.ExecuteScalar();
                            if (result != null)
                            {
                                orderId = result.ToString();
                            }
                        }
                        
                        // Covers three cases: no matching ticket, a NULL vale, or an empty vale.
                        // In each one the API is not called.
                        if (string.IsNullOrEmpty(orderId))
                        {
                            MessageBox.Show("No se pudo obtener el ID de la orden de Rappi para este pedido.", 
                                "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }

                        // Llamar al método de la API para marcar el pedido como listo
                        ReglasNegocio.clsRappiApi rappiApi = new ReglasNegocio.clsRappiApi();
                        // Under WinForms the code after this await runs back on the UI thread,
                        // which is why the message boxes and the grid rebind below can touch the
                        // controls directly.
                        bool resultado = await rappiApi.MarcarPedidoListoAsync(orderId);

                        if (resultado)
                        {
                            MessageBox.Show(string.Format("El pedido {0} ha sido marcado como listo para recoger en Rappi.", numeroPedido), 
                                "Éxito", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            // On success the list is fetched again and configurargrid is rerun;
                            // its existence checks keep the button columns from being duplicated.
                            grdPedidos.DataSource = SELRAZO.ReglasNegocio.clsFacturacion.SeleccionarPedidosRappi();
                            configurargrid();
                        }
                        else
                        {
                            // A false result only shows the message; the grid is left as it was.
                            MessageBox.Show("Hubo un problema al marcar el pedido como listo en Rappi. Verifique la conexión e intente nuevamente.", 
                                "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    catch (Exception exInner)
                    {
                        MessageBox.Show(string.Format("Error al marcar pedido como listo: {0}", exInner.Message), 
                            "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            catch (Exception ex)
            {
                frmErrores frmerror = new frmErrores(ex);
                frmerror.BringToFront();
                frmerror.ShowDialog(this);
                frmerror.Dispose();
            }
            finally
            {
                // The flag is cleared only after the awaited call has finished, so it spans the
                // whole operation, API round trip included.
                guardaractivado = false;
            }
        }

        /// <summary>
        /// The "Ver pedido" cell button and the Enter key both lead into facturar.
        /// </summary>
        private void DrarolorListaPedidos_Click(object sender, EventArgs e)
        {
            facturar();
        }

        /// <summary>
        /// Checks the focused order against the database instead of trusting the grid, which may be
        /// out of date. If the order is already invoiced or annulled, it warns, rebinds the list
        /// and returns; otherwise it hands the number back and closes.
        /// </summary>
        private void facturar()
        {
            DataRow drInfo = null;
            DataTable dtInforme = new DataTable();
            DataTable dtDetalle = new DataTable();
            if (guardaractivado)
                return;

            try
            {
                guardaractivado = true;

                drInfo = vwPedidos.GetDataRow(vwPedidos.FocusedRowHandle);
                if (drInfo == null)
                    return;

                // The invoiced check comes first, so an order that is both invoiced and annulled
                // shows only the invoiced warning.
                if (SELRAZO.ReglasNegocio.clsFacturacion.PedidoRappiFacturado(drInfo["Numero"].ToString()) == true)
                {
                    MessageBox.Show("El pedido ya fue facturado, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // This rebinds the list without calling configurargrid again.
                    grdPedidos.DataSource = SELRAZO.ReglasNegocio.clsFacturacion.SeleccionarPedidosRappi();
                    return;
                }

                if (SELRAZO.ReglasNegocio.clsFacturacion.PedidoRappiAnulado(drInfo["Numero"].ToString()) == true)
                {
                    MessageBox.Show("El pedido se encuentra anulado, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    grdPedidos.DataSource = SELRAZO.ReglasNegocio.clsFacturacion.SeleccionarPedidosRappi();
                    return;
                }

                // CodigoRetornado is set before Close so it already holds the number when the form
                // closes; the finally still runs afterwards and clears the flag.
                CodigoRetornado = drInfo["Numero"].ToString();
                this.Close();
            }
            catch (Exception ex)
            {
                frmErrores frmerror = new frmErrores(ex);
                frmerror.BringToFront();
                frmerror.ShowDialog(this);
                frmerror.Dispose();
            }
            finally
            {
                guardaractivado = false;
                drInfo = null;
                dtInforme.Dispose();
            }
        }

        /// <summary>
        /// Any click in the order grid reloads the detail grid for whichever row is focused at that
        /// moment.
        /// </summary>
        private void grdPedidos_Click(object sender, EventArgs e)
        {
            try
            {
                cargardetalle();
            }
            catch (Exception ex)
            {
                frmErrores frmerror = new frmErrores(ex);
                frmerror.BringToFront();
                frmerror.ShowDialog(this);
                frmerror.Dispose();
            }
        }

        /// <summary>
        /// Loads the lines of the focused order by its Numero, binds them to the lower grid, hides
        /// ID and Numero, and sets widths and numeric formats. A null focused row leaves the detail
        /// grid unchanged.
        /// </summary>
        private void cargardetalle()
        {
            DataTable dtLista = new DataTable();
            DataRow drInfo;
            try
            {
                drInfo = vwPedidos.GetDataRow(vwPedidos.FocusedRowHandle);
                if (drInfo == null)
                    return;

                dtLista = SELRAZO.ReglasNegocio.clsFacturacion.SeleccionarDetallePedidoRappi(drInfo["Numero"].ToString());
                grdDetalle.DataSource = dtLista;

                vwDetalle.Columns["ID"].Visible = false;
                vwDetalle.Columns["Numero"].Visible = false;

                vwDetalle.Columns["IdReferencia"].Width = 120;
                vwDetalle.Columns["Descripcion"].Width = 300;
                vwDetalle.Columns["Cantidad"].Width = 110;
                vwDetalle.Columns["Valor"].Width = 110;

                vwDetalle.Columns["Cantidad"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                // The format is built at run time: with NumDecimalInventario = 2 the string is
                // "c2", which is currency with two decimals. Valor below uses the same setting.
                vwDetalle.Columns["Cantidad"].DisplayFormat.FormatString = "c" + drarolorLogin.NumDecimalInventario;
                
                vwDetalle.Columns["Valor"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                vwDetalle.Columns["Valor"].DisplayFormat.FormatString = "c" + drarolorLogin.NumDecimalInventario;

            }
            catch (Exception ex)
            {
                frmErrores frmerror = new frmErrores(ex);
                frmerror.BringToFront();
                frmerror.ShowDialog(this);
                frmerror.Dispose();
            }
            finally
            {
                dtLista.Dispose();
                drInfo = null;
            }
        }

        /// <summary>
        /// Enter runs facturar. The arrow keys move the focus by hand and then reload the detail,
        /// so the lower grid follows keyboard navigation as well as clicks.
        /// </summary>
        private void grdPedidos_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                switch (e.KeyData)
                {
                    case Keys.Enter:
                        this.facturar();
                        break;
                    case Keys.Left: 
                    case Keys.Up: 
                    case Keys.Right:
                    case Keys.Down:
                        // Commits any value still open in a cell editor before the focus moves.
                        vwPedidos.PostEditor();
                        DataRow drInfo = vwPedidos.GetDataRow(vwPedidos.FocusedRowHandle);
                        if (drInfo == null)
                            return;

                        switch (e.KeyData)
                        {
                            case Keys.Left:
                                // A VisibleIndex below 0 means the focused column is hidden, so
                                // focus first goes to the first visible column. From index 3, Left
                                // moves to index 2; at index 0, Handled stays false and the grid
                                // handles the key itself.
                                if (vwPedidos.FocusedColumn.VisibleIndex < 0) vwPedidos.FocusedColumn = vwPedidos.VisibleColumns[0];
                                if (vwPedidos.FocusedColumn.VisibleIndex > 0)
                                {
                                    vwPedidos.FocusedColumn = vwPedidos.VisibleColumns[vwPedidos.FocusedColumn.VisibleIndex - 1];
                                    e.Handled = true;
                                }
                                break;
                            case Keys.Right:
                                if (vwPedidos.FocusedColumn.VisibleIndex < 0) vwPedidos.FocusedColumn = vwPedidos.VisibleColumns[0];
                                // With 7 visible columns, Right moves focus only while the index
                                // is below 6.
                                if (vwPedidos.FocusedColumn.VisibleIndex < vwPedidos.VisibleColumns.Count - 1)
                                {
                                    vwPedidos.FocusedColumn = vwPedidos.VisibleColumns[vwPedidos.FocusedColumn.VisibleIndex + 1];
                                    e.Handled = true;
                                }
                                break;
                            case Keys.Up:
                                // At the first row Up returns early, skipping cargardetalle and
                                // leaving the key to the grid. Down does the same at handle
                                // RowCount - 1, for example handle 4 when there are 5 rows.
                                if (vwPedidos.FocusedRowHandle <= 0) return;
                                vwPedidos.FocusedRowHandle = vwPedidos.GetRowHandle(vwPedidos.FocusedRowHandle - 1);
                                e.Handled = true;
                                break;
                            case Keys.Down:
                                if (vwPedidos.FocusedRowHandle == vwPedidos.RowCount - 1) return;
                                vwPedidos.FocusedRowHandle = vwPedidos.GetRowHandle(vwPedidos.FocusedRowHandle + 1);
                                e.Handled = true;
                                break;
                        }
                        // The detail is reloaded even for Left and Right, which do not change the
                        // row.
                        cargardetalle();
                        break;
                }
            }
            catch (Exception ex)
            {
                frmErrores frmerror = new frmErrores(ex);
                frmerror.BringToFront();
                frmerror.ShowDialog(this);
                frmerror.Dispose();
            }
        }

        /// <summary>
        /// Closes the form without touching CodigoRetornado, so it stays empty.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
