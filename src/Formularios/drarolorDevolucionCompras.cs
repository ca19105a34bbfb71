/*
 * Drives a purchase-returns form: the devolution detail grid starts empty and editable, the
 * purchase detail grid sits alongside it, and two sets of totals boxes can be reset to zero. Load
 * binds the sequence and warehouse combos, resolves the price list from the cash register named in
 * app settings, builds both grid schemas and leaves the form read-only with only Close and Help
 * active. BloquearControles and BloqueaMenu are the two switches between browse mode and edit
 * mode; they act separately, so callers flip both. Each method catches its own exceptions and
 * shows them in a modal frmErrores dialog instead of letting them propagate.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;

namespace SELRAZO.Formularios
{
    public partial class drarolorDevolucionCompras : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
        private DevExpress.XtraBars.BarButtonItem bbPrimero;
        private DevExpress.XtraBars.BarButtonItem bbAnterior;
        private DevExpress.XtraBars.BarButtonItem bbNuevo;
        private DevExpress.XtraBars.BarButtonItem bbGuardar;
        private DevExpress.XtraBars.BarButtonItem bbAnular;
        private DevExpress.XtraBars.BarButtonItem bbSiguiente;
        private DevExpress.XtraBars.BarButtonItem bbUltimo;
        private DevExpress.XtraBars.BarButtonItem bbEditar;
        private DevExpress.XtraBars.BarButtonItem bbCancelar;
        private DevExpress.XtraBars.BarButtonItem bbAdicionarMaterial;
        private DevExpress.XtraBars.BarButtonItem bbEditarMaterial;
        private DevExpress.XtraBars.BarButtonItem bbQuitarMaterial;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage2;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgEdicion;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgNavegacion;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        /// <summary>
        /// Several editors are declared public, so code outside this form can read or set them
        /// directly.
        /// </summary>
        public DevExpress.XtraEditors.TextEdit txtNombreProveedor;
        public DevExpress.XtraEditors.TextEdit txtIdProveedor;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.CheckEdit chkAnulado;
        public System.Windows.Forms.ComboBox cmbIdBodega;
        private DevExpress.XtraEditors.LabelControl LabelControl4;
        public DevExpress.XtraEditors.TextEdit txtNumero;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraGrid.GridControl grdFacturacion;
        private DevExpress.XtraGrid.Views.Grid.GridView vwDetalleFacturacion;
        public System.Windows.Forms.ComboBox cmbConsecutivo;
        private DevExpress.XtraEditors.LabelControl labelControl31;
        private DevExpress.XtraEditors.GroupControl groupControl5;
        private DevExpress.XtraEditors.MemoEdit txtObservaciones;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraLayout.TabbedControlGroup tabbedControlGroup1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup4;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
        private DevExpress.XtraLayout.SplitterItem splitterItem1;
        private DevExpress.XtraBars.BarButtonItem bbAyuda;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgAyuda;
        private DevExpress.XtraBars.BarButtonItem bbCerrar;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgCerrar;
        private DevExpress.XtraGrid.GridControl grdDevoluciones;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DevExpress.XtraEditors.DateEdit dtmFechaCreacion;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.DateEdit dtmFecha;
        private DevExpress.XtraEditors.LabelControl labelControl37;
        private DevExpress.XtraEditors.LabelControl labelControl36;
        public DevExpress.XtraEditors.TextEdit txtNumeroCompra;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraEditors.GroupControl groupControl7;
        public DevExpress.XtraEditors.TextEdit txtTotalCompra;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        public DevExpress.XtraEditors.TextEdit txtValorIVACompra;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        public DevExpress.XtraEditors.TextEdit txtTotalAntesDescuentoFac;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl23;
        private DevExpress.XtraEditors.GroupControl groupControl3;
        private DevExpress.XtraEditors.LabelControl labelControl25;
        public DevExpress.XtraEditors.TextEdit txtTotalDevolucion;
        private DevExpress.XtraEditors.LabelControl labelControl26;
        public DevExpress.XtraEditors.TextEdit txtValorIVADev;
        private DevExpress.XtraEditors.LabelControl labelControl27;
        public DevExpress.XtraEditors.TextEdit txtTotalAntesDescuentoDev;
        private DevExpress.XtraEditors.LabelControl labelControl30;
        private DevExpress.XtraEditors.GroupControl groupControl4;
        private DevExpress.XtraEditors.SimpleButton btnConfirmar;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.SplitterItem splitterItem2;
        private DevExpress.XtraBars.BarButtonItem bbImprimir;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgImprimir;
        private DevExpress.XtraGrid.Views.Grid.GridView vwDetalleDevoluciones;
        public DevExpress.XtraEditors.TextEdit txtNumeroFactura;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        public DevExpress.XtraEditors.TextEdit txtTotalDescuentoCompra;
        public DevExpress.XtraEditors.TextEdit txtTotalDescuentoDevolucion;
        private DevExpress.XtraEditors.LabelControl labelControl21;
        public DevExpress.XtraEditors.TextEdit txtTotalUnidadDevol;
        private DevExpress.XtraEditors.LabelControl labelControl16;
        public DevExpress.XtraEditors.TextEdit txtTotalUnidadCompra;
        private DevExpress.XtraEditors.LabelControl labelControl15;
        private DevExpress.XtraBars.BarButtonItem bbBuscar;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgBusqueda;
        private DevExpress.XtraBars.PopupControlContainer popupGridBusqueda;
        private DevExpress.XtraGrid.GridControl grdbusqueda;
        private DevExpress.XtraGrid.Views.Grid.GridView vwbusqueda;
        public DevExpress.XtraEditors.TextEdit txtretefuentefac;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        public DevExpress.XtraEditors.TextEdit txtretefuentedev;
        private DevExpress.XtraEditors.LabelControl labelControl9;

        /// <summary>
        /// Starts empty; LimpiarControles selects it in the sequence combo, and Load passes it to
        /// the search query while it is still empty.
        /// </summary>
        private string IdConsecutivo = "";
        private System.Data.DataTable dtDetalleFactura = new System.Data.DataTable();
        private System.Data.DataTable dtDetalleDevolucion = new System.Data.DataTable();
        /// <summary>
        /// Read once from the app settings key at construction; null if the key is absent.
        /// </summary>
        private string bdAdministrativo = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];
        float porcretefuentefac = 0;
        /// <summary>
        /// Filled in Load from the "idcajapos" app setting; Load closes the form if no register
        /// with this id is found.
        /// </summary>
        private string IdCaja = "";
        /// <summary>
        /// Price list taken from the register row; stays empty when that column is DBNull, and that
        /// empty value then goes to every reference lookup.
        /// </summary>
        private string IdListaPrecios = "";
        /// <summary>
        /// Default warehouse chosen by LimpiarControles; starts empty.
        /// </summary>
        private string IdBodega = "";
        private System.ComponentModel.IContainer components = null;

        public drarolorDevolucionCompras()
        {
            InitializeComponent();
            this.Tag = "106";
        }

        /// <summary>
        /// Runs once when the form loads; any failure after the combos are bound leaves the form in
        /// whatever partial state it reached, with the error shown.
        /// </summary>
        private void drarolorDevolucionCompras_Load(object sender, EventArgs e)
        {
            System.Data.DataTable dtCajas = new System.Data.DataTable();

            try
            {
                // The sequence list is filtered by the fixed code "DC"; SelectedIndex = -1 below
                // clears the automatic first-item selection that binding makes.
                cmbConsecutivo.DataSource = SELRAZO.ReglasNegocio.clsConsecutivos.SeleccionarConsecutivosFormulario("DC");
                cmbConsecutivo.ValueMember = "IdConsecutivo";
                cmbConsecutivo.DisplayMember = "Consecutivo";
                cmbConsecutivo.SelectedIndex = -1;

                cmbIdBodega.DataSource = SELRAZO.ReglasNegocio.clsBodegas.SeleccionarActivos();
                cmbIdBodega.ValueMember = "IdBodega";
                cmbIdBodega.DisplayMember = "Descripcion";
                cmbIdBodega.SelectedIndex = -1;

                // Reads a missing key as null, which is then passed to the register lookup as is.
                IdCaja = System.Configuration.ConfigurationManager.AppSettings["idcajapos"];

                dtCajas = SELRAZO.ReglasNegocio.clsCajas.Seleccionar(IdCaja);
                // No register row means no price list, so the form cannot price references and is
                // shut.
                if (dtCajas.Rows.Count == 0)
                {
                    MessageBox.Show(string.Format("La caja {0} no se encuentra registrada!", IdCaja), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // Close is posted through BeginInvoke rather than called here, so it runs
                    // after Load has returned and the form has finished opening.
                    this.BeginInvoke(new System.Windows.Forms.MethodInvoker(Close));
                    return;
                }

                // Only the first register row is used; the value is copied to a string, so
                // disposing dtCajas in finally is harmless.
                if (!Convert.IsDBNull(dtCajas.Rows[0]["IdListaPrecios"])) IdListaPrecios = dtCajas.Rows[0]["IdListaPrecios"].ToString();

                // The cancelled flag is display-only on this form; nothing shown here re-enables
                // it.
                chkAnulado.Enabled = false;

                // Both grids must be configured before any row-level method runs, since those read
                // columns such as SubTotal that these calls add.
                ConfigurarDetalleDevolucion();
                ConfigurarDetalleCompra();

                // Binds the search grid to a query filtered on a fixed numero marker plus the
                // sequence id, which is still empty at this point.
                grdbusqueda.DataSource = SELRAZO.ReglasNegocio.clsDevolucionCompras.SeleccionarFiltrado("numero='*NINGUNO*'", this.IdConsecutivo);

                // Start in browse mode: header fields and the devolution grid are read-only until
                // BloquearControles(false) is called.
                BloquearControles(true);

                // Everything except Close and Help is disabled, including navigation and search,
                // because no sequence or record is chosen yet.
                bbGuardar.Enabled = false;
                bbCancelar.Enabled = false;
                bbNuevo.Enabled = false;
                bbEditar.Enabled = false;
                bbAnular.Enabled = false;
                bbEditarMaterial.Enabled = false;
                bbImprimir.Enabled = false;
                bbPrimero.Enabled = false;
                bbAnterior.Enabled = false;
                bbSiguiente.Enabled = false;
                bbUltimo.Enabled = false;
                bbBuscar.Enabled = false;
                bbCerrar.Enabled = true;
                bbAyuda.Enabled = true;
            }
            catch (System.Exception ex)
            {
                SELRAZO.Formularios.frmErrores f = new SELRAZO.Formularios.frmErrores(ex);
                f.ShowDialog(this);
                f.Dispose();
            }
            finally
            {
                // Runs whether Load returned early, succeeded or failed.
                dtCajas.Dispose();
            }
        }

        /// <summary>
        /// true locks the header and devolution grid for browsing; false opens them for editing.
        /// </summary>
        public void BloquearControles(bool bloquea)
        {
            try
            {
                if (bloquea)
                {
                    txtIdProveedor.Properties.ReadOnly = true;
                    // The warehouse combo stays disabled in both modes, so it only ever shows the
                    // value LimpiarControles selects.
                    cmbIdBodega.Enabled = false;
                    // The invoice number is read-only in both modes; only the purchase number is
                    // opened for typing.
                    txtNumeroFactura.Properties.ReadOnly = true;
                    txtNumeroCompra.Properties.ReadOnly = true;
                    txtObservaciones.Properties.ReadOnly = true;

                    dtmFecha.Enabled = false;
                    groupControl4.Enabled = false;

                    // Both Editable and ReadOnly are set on the view so that neither setting alone
                    // can leave cells open.
                    vwDetalleDevoluciones.OptionsBehavior.Editable = false;
                    vwDetalleDevoluciones.OptionsBehavior.ReadOnly = true;
                }
                else
                {
                    txtIdProveedor.Properties.ReadOnly = false;
                    // Edit mode opens supplier, purchase number, notes, date, the group box and
                    // the devolution grid.
                    cmbIdBodega.Enabled = false;
                    txtNumeroFactura.Properties.ReadOnly = true;
                    txtNumeroCompra.Properties.ReadOnly = false;
                    txtObservaciones.Properties.ReadOnly = false;

                    dtmFecha.Enabled = true;
                    groupControl4.Enabled = true;

                    vwDetalleDevoluciones.OptionsBehavior.Editable = true;
                    vwDetalleDevoluciones.OptionsBehavior.ReadOnly = false;
                }
            }
            catch (System.Exception ex)
            {
                SELRAZO.Formularios.frmErrores f = new SELRAZO.Formularios.frmErrores(ex);
                f.ShowDialog(this);
                f.Dispose();
            }
        }

        /// <summary>
        /// true is edit mode (only Save and Cancel), false is browse mode (navigation, search, new,
        /// edit, print); Annul, Edit Material and Close are not touched here.
        /// </summary>
        public void BloqueaMenu(bool bloquea)
        {
            try
            {
                if (bloquea)
                {
                    // While editing, moving to another record or searching is blocked so unsaved
                    // changes cannot be left behind.
                    bbGuardar.Enabled = true;
                    bbCancelar.Enabled = true;
                    bbNuevo.Enabled = false;
                    bbEditar.Enabled = false;
                    bbPrimero.Enabled = false;
                    bbAnterior.Enabled = false;
                    bbSiguiente.Enabled = false;
                    bbUltimo.Enabled = false;
                    bbBuscar.Enabled = false;
                    bbImprimir.Enabled = false;
                }
                else
                {
                    bbGuardar.Enabled = false;
                    bbCancelar.Enabled = false;
                    bbNuevo.Enabled = true;
                    bbEditar.Enabled = true;
                    bbPrimero.Enabled = true;
                    bbAnterior.Enabled = true;
                    bbSiguiente.Enabled = true;
                    bbUltimo.Enabled = true;
                    bbBuscar.Enabled = true;
                    bbImprimir.Enabled = true;
                }
            }
            catch (System.Exception ex)
            {
                SELRAZO.Formularios.frmErrores f = new SELRAZO.Formularios.frmErrores(ex);
                f.ShowDialog(this);
                f.Dispose();
            }
        }

        /// <summary>
        /// Resets the header for a new record; the combos fall back to the IdConsecutivo and
        /// IdBodega fields.
        /// </summary>
        private void LimpiarControles()
        {
            txtNumero.Text = "";
            txtObservaciones.Text = "";
            txtIdProveedor.Text = "";
            txtNombreProveedor.Text = "";
            txtNumeroCompra.Text = "";
            txtNumeroFactura.Text = "";
            // If IdConsecutivo or IdBodega matches no bound value, the combo keeps its current
            // selection.
            cmbConsecutivo.SelectedValue = IdConsecutivo;
            cmbIdBodega.SelectedValue = IdBodega;
            dtmFecha.Text = System.DateTime.Now.ToShortDateString();
            // The chained assignment writes today into both date editors, as the short date string
            // of the current culture.
            dtmFechaCreacion.Text = dtmFecha.Text = System.DateTime.Now.ToShortDateString();
            chkAnulado.Checked = false;
        }

        /// <summary>
        /// Zeroes only the purchase totals boxes; the devolution ones have their own reset below.
        /// </summary>
        private void LimpiarControlesSubtotales()
        {
            txtTotalAntesDescuentoFac.Text = "0";
            txtTotalCompra.Text = "0";
            txtValorIVACompra.Text = "0";
            txtTotalDescuentoCompra.Text = "0";
            txtTotalUnidadCompra.Text = "0";
        }
        /// <summary>
        /// Same reset for the devolution totals; the retention boxes are cleared by neither method.
        /// </summary>
        private void LimpiarControlesSubtotalesDevolucion()
        {
            txtTotalAntesDescuentoDev.Text = "0";
            txtTotalDevolucion.Text = "0";
            txtValorIVADev.Text = "0";
            txtTotalDescuentoDevolucion.Text = "0";
            txtTotalUnidadDevol.Text = "0";
        }

        /// <summary>
        /// Builds the devolution grid from an empty detail query so the grid gets its column schema
        /// with no rows.
        /// </summary>
        private void ConfigurarDetalleDevolucion()
        {
            System.Data.DataTable dtResultado = new System.Data.DataTable();

            try
            {
                // The fixed argument is used only to obtain the result columns; the query result
                // must contain every column named below or the indexers return null and throw.
                dtResultado = SELRAZO.ReglasNegocio.clsDevolucionCompras.SeleccionarDetalleDevolucion("**NINGUNO**");
                // The Contains checks avoid a duplicate-name exception if the query already
                // returns SubTotal or ValorSinIVA.
                if (!dtResultado.Columns.Contains("SubTotal")) dtResultado.Columns.Add("SubTotal", typeof(float));
                if (!dtResultado.Columns.Contains("ValorSinIVA")) dtResultado.Columns.Add("ValorSinIVA", typeof(float));
                // Moves ValorSinIVA to zero-based position 6, and the grid builds its columns in
                // this table order.
                dtResultado.Columns["ValorSinIVA"].SetOrdinal(6);
                // Binding generates one grid column per table column, which is why the named
                // column lookups below only work after this line.
                grdDevoluciones.DataSource = dtResultado;

                // Key and link columns are hidden but stay in the data rows.
                vwDetalleDevoluciones.Columns["ID"].Visible = false;
                vwDetalleDevoluciones.Columns["Numero"].Visible = false;
                vwDetalleDevoluciones.Columns["idfuente"].Visible = false;

                // Every computed or looked-up column is locked; the ones not listed here, such as
                // Cantidad, stay editable when the view is editable.
                vwDetalleDevoluciones.Columns["IdReferencia"].OptionsColumn.ReadOnly = true;
                vwDetalleDevoluciones.Columns["IdReferencia"].OptionsColumn.AllowEdit = false;

                vwDetalleDevoluciones.Columns["Descripcion"].OptionsColumn.ReadOnly = true;
                vwDetalleDevoluciones.Columns["Descripcion"].OptionsColumn.AllowEdit = false;

                vwDetalleDevoluciones.Columns["Valor"].OptionsColumn.ReadOnly = true;
                vwDetalleDevoluciones.Columns["Valor"].OptionsColumn.AllowEdit = false;

                vwDetalleDevoluciones.Columns["ValorSinIVA"].OptionsColumn.ReadOnly = true;
                vwDetalleDevoluciones.Columns["ValorSinIVA"].OptionsColumn.AllowEdit = false;

                vwDetalleDevoluciones.Columns["IVA"].OptionsColumn.ReadOnly = true;
                vwDetalleDevoluciones.Columns["IVA"].OptionsColumn.AllowEdit = false;

                vwDetalleDevoluciones.Columns["Descuento"].OptionsColumn.ReadOnly = true;
                vwDetalleDevoluciones.Columns["Descuento"].OptionsColumn.AllowEdit = false;

                vwDetalleDevoluciones.Columns["SubTotal"].OptionsColumn.ReadOnly = true;
                vwDetalleDevoluciones.Columns["SubTotal"].OptionsColumn.AllowEdit = false;

                vwDetalleDevoluciones.Columns["IdReferencia"].Width = 140;
                vwDetalleDevoluciones.Columns["Descripcion"].Width = 300;
                vwDetalleDevoluciones.Columns["Valor"].Width = 100;
                vwDetalleDevoluciones.Columns["ValorSinIVA"].Width = 100;
                vwDetalleDevoluciones.Columns["Cantidad"].Width = 70;
                vwDetalleDevoluciones.Columns["IVA"].Width = 70;
                vwDetalleDevoluciones.Columns["Descuento"].Width = 80;
                vwDetalleDevoluciones.Columns["SubTotal"].Width = 100;

                // Valor holds the price with tax included; "c2" shows it and the two derived
                // amounts as currency with two decimals in the current culture.
                vwDetalleDevoluciones.Columns["Valor"].Caption = "Valor Con IVA";
                vwDetalleDevoluciones.Columns["Valor"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                vwDetalleDevoluciones.Columns["Valor"].DisplayFormat.FormatString = "c2";
                vwDetalleDevoluciones.Columns["SubTotal"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                vwDetalleDevoluciones.Columns["SubTotal"].DisplayFormat.FormatString = "c2";
                vwDetalleDevoluciones.Columns["ValorSinIVA"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                vwDetalleDevoluciones.Columns["ValorSinIVA"].DisplayFormat.FormatString = "c2";
            }
            catch (System.Exception ex)
            {
                SELRAZO.Formularios.frmErrores f = new SELRAZO.Formularios.frmErrores(ex);
                f.ShowDialog(this);
                f.Dispose();
            }
            finally
            {
                dtResultado.Dispose();
            }
        }
        /// <summary>
        /// Same schema setup as the devolution grid, for the purchase detail grid.
        /// </summary>
        private void ConfigurarDetalleCompra()
        {
            System.Data.DataTable dtResultado = new System.Data.DataTable();

            try
            {
                dtResultado = SELRAZO.ReglasNegocio.clsDevolucionCompras.SeleccionarDetalleCompra("**NINGUNO**");
                // Adds both columns without checking, so the purchase detail query must not
                // already return SubTotal or ValorSinIVA, or Add throws.
                dtResultado.Columns.Add("SubTotal", typeof(float));
                dtResultado.Columns.Add("ValorSinIVA", typeof(float));
                // Gives ValorSinIVA the same position as in the devolution grid, so both grids
                // line up column for column.
                dtResultado.Columns["ValorSinIVA"].SetOrdinal(6);
                grdFacturacion.DataSource = dtResultado;

                vwDetalleFacturacion.Columns["ID"].Visible = false;
                vwDetalleFacturacion.Columns["Numero"].Visible = false;
                vwDetalleFacturacion.Columns["idfuente"].Visible = false;
                // Only IVA and SubTotal are locked here, unlike the devolution grid, which locks
                // every priced column.
                vwDetalleFacturacion.Columns["IVA"].OptionsColumn.ReadOnly = true;
                vwDetalleFacturacion.Columns["SubTotal"].OptionsColumn.ReadOnly = true;
                // Closes any open cell editor left from before the columns were reconfigured.
                vwDetalleFacturacion.HideEditor();

                vwDetalleFacturacion.Columns["IdReferencia"].Width = 130;
                vwDetalleFacturacion.Columns["Descripcion"].Width = 260;
                vwDetalleFacturacion.Columns["Valor"].Width = 100;
                vwDetalleFacturacion.Columns["ValorSinIVA"].Width = 100;
                vwDetalleFacturacion.Columns["Cantidad"].Width = 70;
                vwDetalleFacturacion.Columns["IVA"].Width = 50;
                vwDetalleFacturacion.Columns["Descuento"].Width = 70;
                vwDetalleFacturacion.Columns["SubTotal"].Width = 100;

                vwDetalleFacturacion.Columns["Valor"].Caption = "Valor Con IVA";
                vwDetalleFacturacion.Columns["Valor"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                vwDetalleFacturacion.Columns["Valor"].DisplayFormat.FormatString = "c2";
                vwDetalleFacturacion.Columns["SubTotal"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                vwDetalleFacturacion.Columns["SubTotal"].DisplayFormat.FormatString = "c2";
                vwDetalleFacturacion.Columns["ValorSinIVA"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                vwDetalleFacturacion.Columns["ValorSinIVA"].DisplayFormat.FormatString = "c2";
            }
            catch (System.Exception ex)
            {
                SELRAZO.Formularios.frmErrores f = new SELRAZO.Formularios.frmErrores(ex);
                f.ShowDialog(this);
                f.Dispose();
            }
            finally
            {
                dtResultado.Dispose();
            }
        }

        /// <summary>
        /// Fills the focused devolution row from the reference typed in its IdReferencia cell, then
        /// recomputes its subtotal.
        /// </summary>
        private void CargarInfoReferencia()
        {
            System.Data.DataTable dtReferencia = new System.Data.DataTable();

            try
            {
                // Commits any value still in the open cell editor to the DataRow, so the reference
                // read below is what the user typed.
                vwDetalleDevoluciones.PostEditor();

                DataRow drFila = vwDetalleDevoluciones.GetDataRow(vwDetalleDevoluciones.FocusedRowHandle);
                // Without a focused data row there is nothing to fill.
                if (drFila == null) return;

                // Lookup uses the register's price list, so prices depend on IdListaPrecios set in
                // Load.
                dtReferencia = SELRAZO.ReglasNegocio.clsReferencias.SeleccionarFacturacion(drFila["IdReferencia"].ToString(), IdListaPrecios);

                // On a miss, the row keeps its typed values and no subtotal is recomputed.
                if (dtReferencia.Rows.Count == 0)
                {
                    MessageBox.Show("La referencia ingresada no existe, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Only the first matching reference row is used; its sale price becomes the row's
                // Valor.
                drFila["IdReferencia"] = dtReferencia.Rows[0]["IdReferencia"].ToString();
                drFila["Descripcion"] = dtReferencia.Rows[0]["Referencia"].ToString();
                // Quantity resets to 1 on every lookup, replacing whatever the row had.
                drFila["Cantidad"] = 1;
                drFila["Valor"] = dtReferencia.Rows[0]["ValorVenta"].ToString();
                drFila["IVA"] = dtReferencia.Rows[0]["IVA"].ToString();
                drFila["Descuento"] = dtReferencia.Rows[0]["Descuento"].ToString();

                // Must follow the field writes, since the subtotal is derived from Valor, IVA and
                // Cantidad.
                CargarSubtotalFilaDevolucion(vwDetalleDevoluciones.FocusedRowHandle);
            }
            catch (System.Exception ex)
            {
                SELRAZO.Formularios.frmErrores f = new SELRAZO.Formularios.frmErrores(ex);
                f.ShowDialog(this);
                f.Dispose();
            }
            finally
            {
                dtReferencia.Dispose();
            }
        }

        /// <summary>
        /// Computes the pre-tax line total of one purchase row and stores it in SubTotal.
        /// </summary>
        private void CargarSubtotalFilaCompra(int RowHandle)
        {
            try
            {
                System.Data.DataRow drFila = vwDetalleFacturacion.GetDataRow(RowHandle);
                if (drFila == null) return;

                // DBNull and empty cells both give "", so they are set to "0" first, which stops
                // float.Parse below from throwing on blanks.
                if (drFila["Cantidad"].ToString() == "") drFila["Cantidad"] = "0";
                if (drFila["Valor"].ToString() == "") drFila["Valor"] = "0";
                if (drFila["Descuento"].ToString() == "") drFila["Descuento"] = "0";
                if (drFila["IVA"].ToString() == "") drFila["IVA"] = "0";

                // Strips tax from the unit price and multiplies by quantity: Valor 119, IVA 19,
                // Cantidad 2 gives 119 / 1.19 = 100, times 2 = 200; Descuento is defaulted above
                // but not used here. Parsing follows the current culture, and a non-numeric cell
                // throws into the catch.
                float lnSubTotal = (float.Parse(drFila["Valor"].ToString()) / ((1 + (float.Parse(drFila["IVA"].ToString()) / 100)))) * (float.Parse(drFila["Cantidad"].ToString()));

                drFila["SubTotal"] = lnSubTotal;
            }
            catch (System.Exception ex)
            {
                SELRAZO.Formularios.frmErrores f = new SELRAZO.Formularios.frmErrores(ex);
                f.ShowDialog(this);
                f.Dispose();
            }
        }
        /// <summary>
        /// Devolution-grid twin of CargarSubtotalFilaCompra, with the same defaults and formula,
        /// applied to vwDetalleDevoluciones.
        /// </summary>
        private void CargarSubtotalFilaDevolucion(int RowHandle)
        {
            try
            {
                System.Data.DataRow drFila = vwDetalleDevoluciones.GetDataRow(RowHandle);
                if (drFila == null) return;

                if (drFila["Cantidad"].ToString() == "") drFila["Cantidad"] = "0";
                if (drFila["Valor"].ToString() == "") drFila["Valor"] = "0";
                if (drFila["Descuento"].ToString() == "") drFila["Descuento"] = "0";
                if (drFila["IVA"].ToString() == "") drFila["IVA"] = "0";

                // Same tax-stripping formula: Valor 58, IVA 16, Cantidad 3 gives 58 / 1.16 = 50,
                // times 3 = 150; an IVA of -100 would divide by zero and give infinity rather than
                // throw.
                float lnSubTotal = (float.Parse(drFila["Valor"].ToString()) / ((1 + (float.Parse(drFila["IVA"].ToString()) / 100)))) * (float.Parse(drFila["Cantidad"].ToString()));

                drFila["SubTotal"] = lnSubTotal;
            }
            catch (System.Exception ex)
            {
                SELRAZO.Formularios.frmErrores f = new SELRAZO.Formularios.frmErrores(ex);
                f.ShowDialog(this);
                f.Dispose();
            }
        }
        
    }
}
