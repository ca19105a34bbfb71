/*
 * A Windows Forms ribbon screen for viewing, creating and saving sales quotations, with a header
 * of client, warehouse, seller, cost center, currency and dates, a detail grid of lines, and
 * totals. Load fills the lookup combos from the business-rule classes, reads the warehouse id and
 * the decimal count from configuration, builds the detail and search grid columns, then loads the
 * quote whose number is in txtNumero. BloquearControles switches the fields between read-only and
 * editable, and BloqueaMenu switches the ribbon between browse mode and edit mode. New checks the
 * user's permissions, unlocks the form and resets it to defaults, and Save commits the pending
 * grid edit and recomputes totals before saving.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;
using System.Configuration;

namespace SELRAZO.Formularios
{
    public partial class drarolorCotizacion : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Designer-created controls; the public ones, such as the combos and the total and client
        /// text boxes, can also be reached from outside the form.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        public ComboBox cmbIdBodega;
        private DevExpress.XtraEditors.LabelControl LabelControl4;
        public DevExpress.XtraEditors.TextEdit txtNumero;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        public ComboBox cmbConsecutivo;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraEditors.CheckEdit chkAnulado;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DevExpress.XtraEditors.DateEdit dtmFechaCreacion;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.DateEdit dtmFechaVencimiento;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.DateEdit dtmFecha;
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
        private DevExpress.XtraEditors.GroupControl groupControl4;
        private DevExpress.XtraGrid.GridControl grdDetalle;
        private DevExpress.XtraGrid.Views.Grid.GridView vwDetalle;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraEditors.GroupControl groupControl8;
        private DevExpress.XtraEditors.MemoEdit txtObservaciones;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        public ComboBox cmbIdVendedor;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        public DevExpress.XtraEditors.TextEdit txtNombreCliente;
        public DevExpress.XtraEditors.TextEdit txtIdCliente;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.SplitterItem splitterItem2;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgEdicion;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgNavegacion;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgImpresion;
        private DevExpress.XtraBars.BarButtonItem bbImprimir;
        private DevExpress.XtraEditors.CheckEdit chkAprobada;
        private DevExpress.XtraEditors.GroupControl groupControl7;
        public DevExpress.XtraEditors.TextEdit txtTotalFactura;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        public DevExpress.XtraEditors.TextEdit txtValorIVA;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        public DevExpress.XtraEditors.TextEdit txtTotalAntesDescuento;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraBars.BarButtonItem bbRemisiones;
        public ComboBox cmbCentroCosto;
        private DevExpress.XtraEditors.LabelControl labelControl42;
        private DevExpress.XtraEditors.LabelControl labelControl21;
        private DevExpress.XtraEditors.LabelControl labelControl20;
        private DevExpress.XtraEditors.LabelControl labelControl44;
        private DevExpress.XtraEditors.SimpleButton btnActualizarCliente;
        private DevExpress.XtraBars.BarButtonItem bbAyuda;
        private DevExpress.XtraBars.BarButtonItem bbCerrar;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgAyuda;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgCerrar;
        public DevExpress.XtraEditors.TextEdit txtTotalUnidad;
        private DevExpress.XtraEditors.LabelControl labelControl22;
        private DevExpress.XtraEditors.LabelControl labelControl23;
        public DevExpress.XtraEditors.TextEdit txtTotalDescuento;
        private DevExpress.XtraEditors.TextEdit txtTasaCambio;
        private DevExpress.XtraEditors.LabelControl labelControl24;
        private System.Windows.Forms.ComboBox cmbmoneda;
        private DevExpress.XtraEditors.TextEdit txtTRMCotizado;
        private DevExpress.XtraEditors.LabelControl labelControl16;
        private DevExpress.XtraEditors.LabelControl labelControl15;
        private DevExpress.XtraEditors.SimpleButton btnCargarPlantilla;
        private DevExpress.XtraEditors.SimpleButton btnCrearPlantilla;
        private DevExpress.XtraBars.PopupControlContainer popupGridBusqueda;
        private DevExpress.XtraBars.BarButtonItem bbBuscar;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgBusqueda;
        private DevExpress.XtraGrid.GridControl grdbusqueda;
        private DevExpress.XtraGrid.Views.Grid.GridView vwbusqueda;
        public DevExpress.XtraEditors.TextEdit txtFlete;
        private DevExpress.XtraEditors.LabelControl labelControl17;
        private DevExpress.XtraBars.BarButtonItem bbCorreo;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgCorreo;
        private DevExpress.XtraBars.BarButtonItem bbImprimirTirilla;

        private string ControlFoco = "";
        private string IdConsecutivo = "";
        /// <summary>
        /// Warehouse id read from the idbodega app setting in Load; LimpiarControles selects it
        /// again in cmbIdBodega for each new quote.
        /// </summary>
        private string IdCaja = "";
        private string IdBodega = "";
        /// <summary>
        /// Decimal count for the money masks, replaced in Load by the numdecimales configuration
        /// value when that value is present and not blank; 2 otherwise.
        /// </summary>
        private int gnumdecimales = 2;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Fields start read-only, and every ribbon action, both template buttons and the search
        /// grid are disabled, so nothing can be done until other code enables them.
        /// </summary>
        public drarolorCotizacion()
        {
            InitializeComponent();
            BloquearControles(true);
            this.chkAnulado.Enabled = false;
            this.bbGuardar.Enabled = false;
            this.bbCancelar.Enabled = false;
            this.bbNuevo.Enabled = false;
            this.bbEditar.Enabled = false;
            this.bbAnular.Enabled = false;
            this.bbPrimero.Enabled = false;
            this.bbAnterior.Enabled = false;
            this.bbSiguiente.Enabled = false;
            this.bbUltimo.Enabled = false;
            this.bbImprimir.Enabled = false;
            this.bbBuscar.Enabled = false;
            this.bbCorreo.Enabled = false;
            this.btnCargarPlantilla.Enabled = false;
            this.btnCrearPlantilla.Enabled = false;
            this.grdbusqueda.Enabled = false;
        }

        /// <summary>
        /// Opens on a given quote number: Load later passes txtNumero to CargarCotizacion, and
        /// BloqueaMenu(false) starts the ribbon in browse mode with New, Edit, Void, navigation,
        /// search, print and mail enabled.
        /// </summary>
        public drarolorCotizacion(string paraNumero)
        {
            InitializeComponent();
            txtNumero.Text = paraNumero;
            BloquearControles(true);
            BloqueaMenu(false);
        }

        private void drarolorCotizacion_Load(object sender, EventArgs e)
        {
            try
            {
                // Read here so IdBodega is set even when more than one active warehouse exists and
                // the block below is skipped.
                IdBodega = ConfigurationManager.AppSettings["idbodega"];

                // SelectedIndex -1 leaves these combos with no selection after binding, while the
                // currency combo below starts on its first row.
                cmbConsecutivo.DataSource = clsConsecutivos.SeleccionarConsecutivosFormulario("CO");
                cmbConsecutivo.ValueMember = "IdConsecutivo";
                cmbConsecutivo.DisplayMember = "Consecutivo";
                cmbConsecutivo.SelectedIndex = -1;


                cmbCentroCosto.DataSource = clsCentroCostos.SeleccionarCentroCostoActivos();
                cmbCentroCosto.ValueMember = "IdCentroCosto";
                cmbCentroCosto.DisplayMember = "CentroCosto";
                cmbCentroCosto.SelectedIndex = -1;

                cmbmoneda.DataSource = clsMonedas.Seleccionar();
                cmbmoneda.ValueMember = "codigo";
                cmbmoneda.DisplayMember = "descripcion";
                cmbmoneda.SelectedIndex = 0;

                System.Data.DataTable dtbodegas = clsBodegas.SeleccionarActivos();
                cmbIdBodega.DataSource = dtbodegas;
                cmbIdBodega.ValueMember = "IdBodega";
                cmbIdBodega.DisplayMember = "Descripcion";
                cmbIdBodega.SelectedIndex = -1;

                // With zero or one active warehouse, the configured warehouse is used and must
                // exist in the warehouse table.
                if (dtbodegas.Rows.Count < 2)
                {
                    IdBodega = ConfigurationManager.AppSettings["idbodega"];

                    if (!clsBodegas.ExisteBodega(IdBodega))
                    {
                        MessageBox.Show(string.Format("La bodega {0} registrada en el Config no se encuentra registrada!", IdBodega), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // BeginInvoke posts Close to run after the Load handler returns, and the
                        // return below stops the rest of the setup.
                        BeginInvoke(new MethodInvoker(Close));
                        return;
                    }

                    cmbIdBodega.SelectedValue = IdBodega;
                }

                // The decimal count must be known before ConfiguraAnchoColumnasGrid builds the
                // money masks. A non-numeric value makes int.Parse throw, and the catch below then
                // shows the error and skips the rest of Load.
                System.Data.DataTable dtconfig = clsConfiguracion.Seleccionar("numdecimales");

                if (dtconfig.Rows.Count > 0)
                    if (!String.IsNullOrEmpty(dtconfig.Rows[0]["Valor"].ToString().Trim()))
                        gnumdecimales = int.Parse(dtconfig.Rows[0]["Valor"].ToString().Trim());

                cmbIdBodega.Enabled = false;

                cmbIdVendedor.DataSource = clsVendedores.SeleccionarActivos();
                cmbIdVendedor.ValueMember = "Documento";
                cmbIdVendedor.DisplayMember = "Nombres";
                cmbIdVendedor.SelectedIndex = -1;

                // Binding the search grid here gives it the Numero, Mes, Nombres, Nit,
                // Observaciones and Fecha columns, which ConfiguraAnchoColumnasGrid then sizes, so
                // this must run before that call.
                grdbusqueda.DataSource = clsCotizaciones.SeleccionarFiltrado("numero='*NINGUNO*'");

                ConfiguraAnchoColumnasGrid(); 

                // Adds the per-row delete button column only when it is not already in the view,
                // so the Click handler is attached once per button column.
                if (!vwDetalle.Columns.Contains(vwDetalle.Columns[" "]))
                {
                    General.GridBtnEliminar(vwDetalle, grdDetalle);
                    grdDetalle.RepositoryItems["btneliminar"].Click += new System.EventHandler(DrarolorCotizacion_Click);
                }                

                // Swallows mouse-wheel turns over these two combos.
                cmbIdVendedor.MouseWheel += new MouseEventHandler(cmbIdVendedor_MouseWheel);
                cmbmoneda.MouseWheel += new MouseEventHandler(cmbmoneda_MouseWheel);

                // Loads the quote whose number the second constructor put in txtNumero.
                CargarCotizacion(txtNumero.Text);
            }
            catch (Exception ex)
            {
                frmErrores vError = new frmErrores(ex);
                vError.BringToFront();
                vError.ShowDialog(this);
                vError.Dispose();
            }
        }

        private void DrarolorCotizacion_Click(object sender, EventArgs e)
        {
            eliminarregistro();
        }


        /// <summary>
        /// Marking the HandledMouseEventArgs as handled keeps the wheel from changing the selected
        /// currency while the user scrolls.
        /// </summary>
        private void cmbmoneda_MouseWheel(object sender, MouseEventArgs e)
        {
            ((HandledMouseEventArgs)e).Handled = true;
        }

        private void cmbIdVendedor_MouseWheel(object sender, MouseEventArgs e)
        {
            ((HandledMouseEventArgs)e).Handled = true;
        }

        /// <summary>
        /// true makes the header and the detail grid read-only; false makes them editable. The
        /// currency combo and the Void check box stay disabled in both modes, so the currency can
        /// only change where a caller enables it separately, as New does.
        /// </summary>
        public void BloquearControles(bool bloquea)
        {
            try
            {
                if (bloquea == true)
                {
                    this.txtIdCliente.Properties.ReadOnly = true;
                    this.txtNombreCliente.Properties.ReadOnly = true;
                    this.txtObservaciones.Properties.ReadOnly = true;
                    this.txtTRMCotizado.Enabled = false;
                    this.txtFlete.Enabled = false;
                    this.cmbIdBodega.Enabled = false;
                    this.cmbCentroCosto.Enabled = false;
                    this.cmbIdVendedor.Enabled = false;
                    this.cmbmoneda.Enabled = false;
                    this.dtmFecha.Enabled = false;
                    this.dtmFechaVencimiento.Enabled = false;
                    this.chkAnulado.Enabled = false;
                    this.chkAprobada.Enabled = false;
                    this.vwDetalle.OptionsBehavior.Editable = false;
                    this.vwDetalle.OptionsBehavior.ReadOnly = true;
                }
                else
                {
                    this.txtIdCliente.Properties.ReadOnly = false;
                    this.txtNombreCliente.Properties.ReadOnly = false;
                    this.txtObservaciones.Properties.ReadOnly = false;
                    this.txtTRMCotizado.Enabled = true;
                    this.txtFlete.Enabled = true;
                    this.cmbIdBodega.Enabled = true;
                    this.cmbIdVendedor.Enabled = true;
                    this.cmbCentroCosto.Enabled = true;
                    this.cmbmoneda.Enabled = false;
                    this.dtmFecha.Enabled = true;
                    this.dtmFechaVencimiento.Enabled = true;
                    this.chkAnulado.Enabled = false;
                    this.chkAprobada.Enabled = true;
                    this.vwDetalle.OptionsBehavior.Editable = true;
                    this.vwDetalle.OptionsBehavior.ReadOnly = false;
                }
            }
            catch (Exception ex)
            {
                frmErrores vError = new frmErrores(ex);
                vError.BringToFront();
                vError.ShowDialog(this);
                vError.Dispose();
            }
        }

        /// <summary>
        /// true is edit mode: only Save, Cancel and Load Template are enabled. false is browse
        /// mode, the reverse set. Neither mode touches the print-slip, remittance, help or close
        /// buttons. Since false always enables Edit and Void, ValidarPermisos has to run after it
        /// for its restriction to stay in force.
        /// </summary>
        public void BloqueaMenu(bool bloquea)
        {
            try
            {
                if (bloquea == true)
                {
                    this.bbGuardar.Enabled = true;
                    this.bbCancelar.Enabled = true;
                    this.bbNuevo.Enabled = false;
                    this.bbEditar.Enabled = false;
                    this.bbAnular.Enabled = false;
                    this.bbPrimero.Enabled = false;
                    this.bbAnterior.Enabled = false;
                    this.bbSiguiente.Enabled = false;
                    this.bbUltimo.Enabled = false;
                    this.bbBuscar.Enabled = false;
                    this.bbImprimir.Enabled = false;
                    this.bbCorreo.Enabled = false;
                    this.btnCrearPlantilla.Enabled = false;
                    this.btnCargarPlantilla.Enabled = true;
                }
                else
                {
                    this.bbGuardar.Enabled = false;
                    this.bbCancelar.Enabled = false;
                    this.bbNuevo.Enabled = true;
                    this.bbEditar.Enabled = true;
                    this.bbAnular.Enabled = true;
                    this.bbPrimero.Enabled = true;
                    this.bbAnterior.Enabled = true;
                    this.bbSiguiente.Enabled = true;
                    this.bbUltimo.Enabled = true;
                    this.bbBuscar.Enabled = true;
                    this.bbImprimir.Enabled = true;
                    this.bbCorreo.Enabled = true;
                    this.btnCrearPlantilla.Enabled = true;
                    this.btnCargarPlantilla.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                frmErrores vError = new frmErrores(ex);
                vError.BringToFront();
                vError.ShowDialog(this);
                vError.Dispose();
            }
        }

        /// <summary>
        /// Resets the header and totals for a new quote: the consecutive and warehouse go back to
        /// the values held in IdConsecutivo and IdBodega, all three dates take the current time,
        /// and the amounts become 0. The detail grid is left as it is.
        /// </summary>
        private void LimpiarControles()
        {
            txtNumero.Text = "";
            txtObservaciones.Text = "";
            txtIdCliente.Text = "";
            txtNombreCliente.Text = "";
            cmbConsecutivo.SelectedValue = IdConsecutivo;
            cmbIdBodega.SelectedValue = IdBodega;
            cmbmoneda.SelectedIndex = 0;
            cmbCentroCosto.SelectedIndex = -1;
            cmbIdVendedor.SelectedIndex = -1;
            // Dates are set through Text with DateTime.Now formatted in the current culture.
            dtmFecha.Text = DateTime.Now.ToString();
            dtmFechaVencimiento.Text = DateTime.Now.ToString();
            dtmFechaCreacion.Text = DateTime.Now.ToString();
            chkAnulado.Checked = false;
            chkAprobada.Checked = false;
            txtTotalAntesDescuento.Text = "0";
            txtTotalFactura.Text = "0";
            txtValorIVA.Text = "0";
            txtTRMCotizado.Text = "0";
            txtTasaCambio.Text = "0";
            txtFlete.Text = "0";
            // Set after the clear above, so CargarCliente runs with this default client id.
            txtIdCliente.Text = "222222222222";

            CargarCliente();            
        }

        /// <summary>
        /// Zeros only the total boxes and freight; the detail rows and the header stay as they are.
        /// </summary>
        private void LimpiarControlesSubtotales()
        {
            txtTotalDescuento.Text = "0";
            txtTotalUnidad.Text = "0";
            txtTotalDescuento.Text = "0";
            txtTotalAntesDescuento.Text = "0";
            txtTotalFactura.Text = "0";
            txtValorIVA.Text = "0";
            txtFlete.Text = "0";
        }

        /// <summary>
        /// Rebinds grdDetalle to a fresh detail table obtained for the "**NINGUNO**" key, so each
        /// call replaces the rows shown. It then hides the key columns, sets widths, captions and
        /// numeric masks, and sizes the search grid columns.
        /// </summary>
        private void ConfiguraAnchoColumnasGrid()
        {
            System.Data.DataTable param = clsCotizaciones.SeleccionarDetalle("**NINGUNO**");

            // SubTotal and ValorSinIVA are added to the table here in memory, next to the columns
            // the query returns.
            param.Columns.Add("SubTotal", typeof(float));
            param.Columns.Add("ValorSinIVA", typeof(float));
            // Moves ValorSinIVA to index 6 so it sits at that position when the grid builds its
            // columns from the table order.
            param.Columns["ValorSinIVA"].SetOrdinal(6);
            
            grdDetalle.DataSource = param;

            vwDetalle.Columns["ID"].Visible = false;
            vwDetalle.Columns["Numero"].Visible = false;
            vwDetalle.Columns["Anulado"].Visible = false;

            // SubTotal can be read but not typed into.
            vwDetalle.Columns["SubTotal"].OptionsColumn.ReadOnly = true;
            vwDetalle.Columns["SubTotal"].OptionsColumn.AllowEdit = false;

            vwDetalle.Columns["IdReferencia"].Width = 100;
            vwDetalle.Columns["Descripcion"].Width = 250;

            vwDetalle.Columns["Valor"].Width = 100;
            vwDetalle.Columns["SubTotal"].Width = 100;
            vwDetalle.Columns["Valor"].Caption = "Valor Con IVA";

            // The header tells the user that a plus sign starts a reference search.
            vwDetalle.Columns["IdReferencia"].Caption = "IdReferencia \n Buscar con +";

            DevExpress.XtraEditors.Repository.RepositoryItemTextEdit textEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            textEdit1.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            textEdit1.Mask.UseMaskAsDisplayFormat = true;
            // The currency mask uses the configured decimals, for example gnumdecimales 2 gives
            // "c2" and 0 gives "c0". This one repository item serves Valor, ValorSinIVA and
            // SubTotal.
            textEdit1.Mask.EditMask = "c" + gnumdecimales.ToString();

            DevExpress.XtraEditors.Repository.RepositoryItemTextEdit textEditnum = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            textEditnum.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            textEditnum.Mask.UseMaskAsDisplayFormat = true;
            // Quantity and discount always show two decimals, whatever the configured count.
            textEditnum.Mask.EditMask = "c2";

            DevExpress.XtraEditors.Repository.RepositoryItemTextEdit textEditnumdescuento = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            textEditnumdescuento.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            textEditnumdescuento.Mask.UseMaskAsDisplayFormat = true;
            textEditnumdescuento.Mask.EditMask = "c2";
            // Caps the discount input at five characters, for example "99.99".
            textEditnumdescuento.MaxLength = 5;

            vwDetalle.Columns["Cantidad"].ColumnEdit = textEditnum;
            vwDetalle.Columns["Descuento"].ColumnEdit = textEditnumdescuento;
            vwDetalle.Columns["Valor"].ColumnEdit = textEdit1;
            vwDetalle.Columns["ValorSinIVA"].ColumnEdit = textEdit1;
            vwDetalle.Columns["SubTotal"].ColumnEdit = textEdit1;

            // These columns come from the search grid binding made in Load, so the search grid
            // must be bound before this method runs.
            vwbusqueda.Columns["Numero"].Width = 120;
            vwbusqueda.Columns["Mes"].Width = 60;
            vwbusqueda.Columns["Nombres"].Width = 120;
            vwbusqueda.Columns["Nit"].Width = 110;
            vwbusqueda.Columns["Observaciones"].Width = 200;
            vwbusqueda.Columns["Fecha"].Width = 110;
        }

        /// <summary>
        /// Edit and Void stay on for documents dated in the current calendar month. For older
        /// documents they are switched off when the user's permission row says earlier months
        /// may not be changed, or when ValidarPermisos returns no permission row for the user.
        /// </summary>
        private void ValidarPermisos(DateTime fechadocumento)
        {           
            // A document dated in the current calendar month, for example any day of this month
            // this year, takes this branch, whatever the day.
            if (fechadocumento.Year == DateTime.Now.Year && fechadocumento.Month == DateTime.Now.Month)
            {
                this.bbEditar.Enabled = true;
                this.bbAnular.Enabled = true;
            }
            else
            {
                // this.Tag must hold the form key for the permission lookup; a null Tag throws
                // here.
                System.Data.DataTable dt = clsSeguridad.ValidarPermisos(this.Tag.ToString(), drarolorLogin.IdUsuario);
                // No permission row counts as "False", so the buttons are switched off.
                string modificardespuesdecerrarmes = dt.Rows.Count > 0 ? dt.Rows[0]["modificadocmesanteriores"].ToString() : "False";

                // When the flag allows edits in earlier months, the buttons keep whatever state
                // they already had.
                if (modificardespuesdecerrarmes == "False")
                {
                    this.bbEditar.Enabled = false;
                    this.bbAnular.Enabled = false;
                }
            }
        }

        private void bbNuevo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // The permission row for this form and user is read fresh on each click.
                System.Data.DataTable dt = clsSeguridad.ValidarPermisos(this.Tag.ToString(), drarolorLogin.IdUsuario);

                if (dt.Rows.Count == 0)
                {
                    MessageBox.Show("El administrador no le ha otorgado permisos para crear documentos.", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Users in group "1" skip the Nuevo check; other users go through the switch
                // below.
                if (dt.Rows[0]["IdGrupo"].ToString() != "1")
                {
                    // Only a Nuevo value of "False" or empty asks for authorization; any other
                    // value, such as "True", goes straight on to open the new quote.
                    switch (dt.Rows[0]["Nuevo"].ToString())
                    {
                        case "False":
                        case "":
                            MessageBox.Show("El administrador no le ha otorgado permisos para crear documentos.", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            // A second login dialog lets a group "1" user authorize the creation.
                            // Leaving the id or the password empty cancels it quietly.
                            drarolorLogin2 frmLogin = new drarolorLogin2();
                            frmLogin.ShowDialog();

                            if (frmLogin.IdUsuario == "") return;
                            if (frmLogin.ClaveUsuario == "") return;

                            System.Data.DataTable dtu = clsSeguridad.ValidarUsuario(frmLogin.IdUsuario, frmLogin.ClaveUsuario);

                            if (dtu.Rows.Count == 0)
                            {
                                MessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }

                            // The authorizing account must belong to group "1"; a valid login in
                            // another group still blocks creation.
                            if (dtu.Rows[0]["Grupo"].ToString() != "1")
                            {
                                MessageBox.Show("El Usuario no tiene suficientes permisos para este proceso, debe ser un usuario administrador, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }

                            break;
                    }
                }

                // Fields become editable and the ribbon goes to edit mode before the reset, so
                // LimpiarControles fills controls that are already unlocked.
                BloquearControles(false);
                BloqueaMenu(true);

                LimpiarControles();
                // The currency is chosen only on a new quote; BloquearControles(false) keeps it
                // disabled.
                cmbmoneda.Enabled = true;
                grdDetalle.DataSource = clsCotizaciones.SeleccionarDetalle("**NINGUNO**");
                // ConfiguraAnchoColumnasGrid rebinds the grid to a fresh table with SubTotal and
                // ValorSinIVA added, so the new quote starts with an empty, formatted detail
                // before the totals are computed.
                ConfiguraAnchoColumnasGrid();
                Totalizar();
            }
            catch (Exception ex)
            {
                frmErrores vError = new frmErrores(ex);
                vError.BringToFront();
                vError.ShowDialog(this);
                vError.Dispose();
            }
        }

        /// <summary>
        /// Saving goes ahead only when CargarCliente returns true.
        /// </summary>
        private void bbGuardar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!CargarCliente()) return;

            // PostEditor commits the value still in the active cell editor, and UpdateCurrentRow
            // pushes that row to the data source; without both steps, the last typed value would
            // be missing from Totalizar and from the save.
            vwDetalle.PostEditor();
            vwDetalle.UpdateCurrentRow();
            Totalizar();

            // Runs after Totalizar so the saved totals match the detail grid.
            GuardarCotizacion();
        }
    }
}
