/*
 * Ribbon form for entering, browsing and printing invoices drawn from the consecutives of type
 * "F". The constructor builds the designer controls, stores the modification-mode flag and
 * disables every editor and ribbon button. Load then fills the lookup combos from the
 * business-layer classes and checks that the configured warehouse, cash customer and cash seller
 * exist, closing the form if any is missing. It also reads configuration and company flags into
 * the fields near the end of the class, and finally calls CargarFactura and SeleccionConsecutivo.
 * BloquearControles switches the editors between read-only and editable, and BloqueaMenu switches
 * the ribbon between an editing set (save/cancel) and a browsing set (new, edit, navigation).
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Configuration;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{

    public partial class drarolorFacturacion : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        DatosFacturacionWeb datosFacturacionWeb;
        /// <summary>
        /// Created in the constructor inside a try; if that construction throws, the field stays
        /// null and the error only goes to debug output, so the form still opens and any code that
        /// uses this field has to allow for null.
        /// </summary>
        private SELRAZO.ReglasNegocio.clsGestorReportesVPS gestorReportesVPS;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        public System.Windows.Forms.ComboBox cmbIdBodega;
        private DevExpress.XtraEditors.LabelControl LabelControl4;
        public DevExpress.XtraEditors.TextEdit txtNumero;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        public System.Windows.Forms.ComboBox cmbConsecutivo;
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
        public System.Windows.Forms.ComboBox cmbIdVendedor;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        public DevExpress.XtraEditors.TextEdit txtNombreCliente;
        public DevExpress.XtraEditors.TextEdit txtIdCliente;
        private DevExpress.XtraEditors.LabelControl lblCliente;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgEdicion;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgNavegacion;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgImpresion;
        private DevExpress.XtraBars.BarButtonItem bbImprimir;
        private DevExpress.XtraEditors.GroupControl groupControl7;
        public DevExpress.XtraEditors.TextEdit txtTotalFactura;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        public DevExpress.XtraEditors.TextEdit txtValorIVA;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        public DevExpress.XtraEditors.TextEdit txtTotalAntesDescuento;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraBars.BarButtonItem bbRemisiones;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgSaldos;
        public System.Windows.Forms.ComboBox cmbCentroCosto;
        private DevExpress.XtraEditors.LabelControl labelControl42;
        public DevExpress.XtraEditors.TextEdit txtCortesia;
        private DevExpress.XtraEditors.LabelControl labelControl43;
        private DevExpress.XtraBars.BarButtonItem bbAyuda;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgAyuda;
        private DevExpress.XtraEditors.LabelControl labelControl46;
        private DevExpress.XtraEditors.LabelControl labelControl45;
        private DevExpress.XtraEditors.LabelControl labelControl44;
        private DevExpress.XtraBars.BarButtonItem bbCerrar;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgCerrar;
        private DevExpress.XtraEditors.SimpleButton btnCargarCliente;
        private DevExpress.XtraEditors.SimpleButton btnActualizarVendedor;
        private DevExpress.XtraBars.Alerter.AlertControl alertControlNotificaciones;
        private DevExpress.XtraEditors.LabelControl labelControl20;
        public DevExpress.XtraEditors.TextEdit txtCotizacion;
        private DevExpress.XtraEditors.LabelControl labelControl21;
        public DevExpress.XtraEditors.TextEdit txtTotalDescuento;
        public DevExpress.XtraEditors.TextEdit txtFlete;
        private DevExpress.XtraEditors.LabelControl labelControl22;
        private DevExpress.XtraBars.BarButtonItem bbBuscar;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgBusqueda;
        private DevExpress.XtraBars.PopupControlContainer popupGridBusqueda;
        private DevExpress.XtraGrid.GridControl grdbusqueda;
        private DevExpress.XtraGrid.Views.Grid.GridView vwbusqueda;
        private DevExpress.XtraBars.BarButtonItem bbCorreo;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgCorreo;
        public System.Windows.Forms.ComboBox cmbSede;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        public DevExpress.XtraEditors.TextEdit txtTotalImpoconsumo;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraLayout.SplitterItem splitterItem2;
        public DevExpress.XtraEditors.TextEdit txtCodigoRetencion;
        private DevExpress.XtraEditors.DropDownButton dropDBRetencion;
        public DevExpress.XtraEditors.TextEdit txtPorcentajeRetencion;
        private DevExpress.XtraEditors.LabelControl labelControl23;
        public DevExpress.XtraEditors.TextEdit txtDescripcionRetencion;
        private DevExpress.XtraBars.PopupControlContainer popupGridRetencion;
        private DevExpress.XtraGrid.GridControl grdRetencion;
        private DevExpress.XtraGrid.Views.Grid.GridView vwRetencion;
        public DevExpress.XtraEditors.TextEdit txtTotalReteIVA;
        private DevExpress.XtraEditors.LabelControl labelControl18;
        public DevExpress.XtraEditors.TextEdit txtTotalRetencion;
        private DevExpress.XtraEditors.LabelControl labelControl17;
        public DevExpress.XtraEditors.TextEdit txtDescuentoEnValor;
        public DevExpress.XtraEditors.TextEdit txtPorcDescuento;
        private DevExpress.XtraEditors.LabelControl labelControl16;
        public DevExpress.XtraEditors.TextEdit txtPlaca;
        private DevExpress.XtraEditors.LabelControl lblPlaca;
        private DevExpress.XtraBars.Alerter.AlertControl alertConsecutivo;
        private DevExpress.XtraEditors.GroupControl groupControl31;
        private DevExpress.XtraEditors.LabelControl labelControl29;
        public DevExpress.XtraEditors.TextEdit txtTotalAnticipo;
        private DevExpress.XtraEditors.CheckEdit chkcalculareteiva;
        public DevExpress.XtraEditors.TextEdit txtTotalReteICA;
        private DevExpress.XtraEditors.LabelControl labelControl19;
        private DevExpress.XtraEditors.CheckEdit chkcalculareteica;
        private DevExpress.XtraEditors.CheckEdit chkespera;
        private DevExpress.XtraEditors.LabelControl lblReemplazo;
        public DevExpress.XtraEditors.TextEdit txtNumeroReemPlazar;
        private DevExpress.XtraBars.BarButtonItem bbImportarFacturas;
        public DevExpress.XtraEditors.TextEdit txtVale;
        private DevExpress.XtraEditors.LabelControl labelControl15;
        public DevExpress.XtraEditors.TextEdit txtTotalPropina;
        public DevExpress.XtraEditors.TextEdit txtPorcentajePropina;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraBars.BarButtonItem bbImprimirManifiesto;
        public DevExpress.XtraEditors.TextEdit txtTotalIPC;
        private DevExpress.XtraEditors.LabelControl labelControl24;
        public DevExpress.XtraEditors.TextEdit txtTotalIBUA;
        private DevExpress.XtraEditors.LabelControl labelControl26;
        public DevExpress.XtraEditors.TextEdit txtTotalICUI;
        private DevExpress.XtraEditors.LabelControl labelControl25;
        private DevExpress.XtraBars.BarButtonItem bbExportarFacturas1;
        private DevExpress.XtraBars.BarButtonItem bbExportarFacturas2;
        private DevExpress.XtraBars.BarButtonItem bbExportarFormasPago;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraEditors.CheckEdit chkRepetir;
        private DevExpress.XtraBars.BarButtonItem bbRepetirFacturas;
        public DevExpress.XtraEditors.TextEdit txtNotaCredito;
        private DevExpress.XtraEditors.LabelControl labelControl27;
        private DevExpress.XtraBars.BarButtonItem bbFacturasWeb;
        /// <summary>
        /// Starts as null here; no code in this class assigns it.
        /// </summary>
        private DatosFacturacionWeb gDatosFacturacionWeb = null;
        private bool gEnProcesoRepeticion = false;
        private DataTable gFacturasParaEditar = null;
        private int gIndiceFacturaActual = 0;
        /// <summary>
        /// Consecutive id that Load selects again in cmbConsecutivo when txtNumero holds a number
        /// after CargarFactura runs.
        /// </summary>
        private string IdConsecutivo = "";
        private string IdCaja = "";
        /// <summary>
        /// Warehouse id read from the "idbodega" app setting, but only when fewer than two
        /// warehouses are active; with two or more it keeps its empty initial value when Load
        /// assigns it to cmbIdBodega.SelectedValue.
        /// </summary>
        private string IdBodega = "";
        private string placa = "";
        /// <summary>
        /// Number of decimals, 2 by default. Load replaces it with the "numdecimales" configuration
        /// value when that value is not blank; a non-numeric value makes int.Parse throw, which
        /// lands in Load's catch and skips the rest of Load.
        /// </summary>
        private int gnumdecimales = 2;
        /// <summary>
        /// Designer component container.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// pmodificarfacturas turns on modification mode, which Load applies only after everything
        /// else has been loaded.
        /// </summary>
        public drarolorFacturacion(bool pmodificarfacturas)
        {
            InitializeComponent();
            Tag = "24";

            // Stored before Load runs so that Load can read it at its end.
            gmodificarfacturas = pmodificarfacturas;

            // Desactivar los controles por defecto y botones
            BloquearControles(true);
            this.dtmFecha.Enabled = false;
            this.dtmFechaVencimiento.Enabled = false;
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
            this.bbImprimirManifiesto.Enabled = false;
            this.bbRemisiones.Enabled = false;
            this.bbBuscar.Enabled = false;
            this.bbCorreo.Enabled = false;

            // The search results grid stays disabled along with the search button.
            this.grdbusqueda.Enabled = false;
            
            // Inicializar gestor VPS
            try
            {
                gestorReportesVPS = new SELRAZO.ReglasNegocio.clsGestorReportesVPS();
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine("Error inicializando gestor VPS: " + ex.Message);
            }
        }

        /// <summary>
        /// Order matters: the combos and the cash customer are set before CargarFactura, and
        /// consecutive selection and modification mode come after it. Any exception stops the
        /// remaining steps and shows the error form.
        /// </summary>
        void drarolorFacturacion_Load(object sender, EventArgs e)
        {

            // This empty table is replaced at the "numdecimales" lookup, so the finally block
            // disposes whichever table dt holds at that point: the empty one if an exception came
            // earlier, the configuration table otherwise.
            DataTable dt = new DataTable();
            DataTable dtUbicaciones = new DataTable();


            try
            {
                // Only the "INMO" terminal type changes the customer caption; any other type keeps
                // the designer text.
                switch (drarolorLogin.Tipo_TPV)
                {
                    case "INMO":
                        lblCliente.Text = "Inquilino";
                        break;
                }

                // The manifest print button is hidden for any configuration value other than "1".
                if (clsConfiguracion.SeleccionarValor("manejamanifiesto") != "1")
                    bbImprimirManifiesto.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;

                // The repeat and web invoice buttons are shown only when the value is exactly "1";
                // otherwise they keep their designer visibility.
                if (clsConfiguracion.SeleccionarValor("nuevafacturacionmig") == "1")
                {
                    bbRepetirFacturas.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                    bbFacturasWeb.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                }

                // Only consecutives of form type "F" are offered.
                var consecutivos = clsConsecutivos.SeleccionarConsecutivosFormulario("F");
                cmbConsecutivo.DataSource = consecutivos;
                cmbConsecutivo.ValueMember = "IdConsecutivo";
                cmbConsecutivo.DisplayMember = "Consecutivo";

                cmbCentroCosto.DataSource = clsCentroCostos.SeleccionarCentroCostoActivos();
                cmbCentroCosto.ValueMember = "IdCentroCosto";
                cmbCentroCosto.DisplayMember = "CentroCosto";
                // Starts with no cost center chosen, so the user has to pick one.
                cmbCentroCosto.SelectedIndex = -1;

                dtUbicaciones = clsBodegas.SeleccionarActivos();
                cmbIdBodega.DataSource = dtUbicaciones;
                cmbIdBodega.ValueMember = "IdBodega";
                cmbIdBodega.DisplayMember = "Descripcion";
                // Preselects the first active warehouse. With no active warehouses, setting index
                // 0 on an empty ComboBox throws ArgumentOutOfRangeException, which goes to the
                // catch below.
                cmbIdBodega.SelectedIndex = 0;

                // With zero or one active warehouse, the warehouse comes from the app config
                // instead of the list. For example, one active row means Rows.Count is 1, so the
                // "idbodega" setting is read and must exist as a warehouse.
                if (dtUbicaciones.Rows.Count < 2)
                {
                    IdBodega = ConfigurationManager.AppSettings["idbodega"];

                    if (!clsBodegas.ExisteBodega(IdBodega))
                    {
                        MessageBox.Show(String.Format("La bodega {0} registrada en el Config no se encuentra registrada!", IdBodega), Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        // Close is posted with BeginInvoke so it runs after the Load handler
                        // returns, and return skips the rest of Load.
                        BeginInvoke(new MethodInvoker(Close));
                        return;
                    }

                    cmbIdBodega.SelectedValue = IdBodega;
                }

                // The cash-sale customer document must already exist as a customer, or the form
                // closes the same deferred way.
                string documentocontado = "222222222222";
                if (!SELRAZO.ReglasNegocio.clsClientes.ExisteCliente(documentocontado))
                {
                    MessageBox.Show(String.Format("El Cliente {0} registrado para las ventas de contado no se encuentra registrado!", documentocontado), Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    BeginInvoke(new MethodInvoker(Close));
                    return;
                }

                // The cash customer is the default on every load; CargarCliente is called with its
                // document already in txtIdCliente.
                txtIdCliente.Text = documentocontado;
                CargarCliente();

                // Warehouse is set from IdBodega and the combo is locked here, whether it came
                // from the config or kept its empty default.
                cmbIdBodega.SelectedValue = IdBodega;
                cmbIdBodega.Enabled = false;

                cmbIdVendedor.DataSource = clsVendedores.SeleccionarActivos();
                cmbIdVendedor.ValueMember = "Documento";
                cmbIdVendedor.DisplayMember = "Nombres";
                // No seller is selected unless the "vendedorcontado" setting below names one.
                cmbIdVendedor.SelectedIndex = -1;

                // Optional setting. When present, the named seller must exist or the form closes;
                // when absent, the seller stays unselected.
                if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["vendedorcontado"]))
                {
                    string IdVendedor = ConfigurationManager.AppSettings["vendedorcontado"].ToString();

                    if (!SELRAZO.ReglasNegocio.clsVendedores.ExisteVendedor(IdVendedor))
                    {
                        MessageBox.Show(String.Format("El Vendedor {0} registrado para las ventas de contado no se encuentra registrado!", IdVendedor), Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        BeginInvoke(new MethodInvoker(Close));
                        return;
                    }

                    cmbIdVendedor.SelectedValue = IdVendedor;
                }

                // A blank configuration value is normalized to "0" so later comparisons see a
                // definite flag.
                gcalcularetencionautomaticamente = clsConfiguracion.SeleccionarValor("calcularetencionautomaticamente");
                if (gcalcularetencionautomaticamente == "") gcalcularetencionautomaticamente = "0";

                //CARGA DE IMPUESTOS RETENCION
                grdRetencion.DataSource = SELRAZO.ReglasNegocio.clsImpuestos.SeleccionarImpuestosRetencion();
                // The Codigo column of the retention lookup grid is hidden from the user.
                vwRetencion.Columns["Codigo"].Visible = false;

                // Compared after ToUpper, so "gc" and "GC" both disable the retention drop-down.
                if (SELRAZO.ReglasNegocio.clsEmpresas.SeleccionarTipoEmpresaLocal().ToUpper() == "GC")
                    dropDBRetencion.Enabled = false;
                else
                    dropDBRetencion.Enabled = true;

                // Company-level retention flags and the industry-and-commerce rate are read once
                // per load into the fields declared further down.
                gAutoRetenedor = SELRAZO.ReglasNegocio.clsEmpresas.Autoretenedor();
                gAplicaReteIca = SELRAZO.ReglasNegocio.clsEmpresas.AplicaReteICA();
                gimpindustriacomercio = SELRAZO.ReglasNegocio.clsEmpresas.SeleccionarImpIndustriaComercioMunicipioEmpresa();

                // Only the first row's Valor is used, after trimming.
                dt = clsConfiguracion.Seleccionar("numdecimales");
                if (dt.Rows.Count > 0)
                    if (!string.IsNullOrEmpty(dt.Rows[0]["Valor"].ToString().Trim()))
                        gnumdecimales = int.Parse(dt.Rows[0]["Valor"].ToString().Trim());

                ConfiguraAnchoColumnasGrid();

                // Passed as an empty list of extra fields to the lot lookup editor.
                List<string> ListaCampos = new List<string>();
                SELRAZO.ReglasNegocio.AccRepositoryItemLookUpEdit RepLotes = new SELRAZO.ReglasNegocio.AccRepositoryItemLookUpEdit(SELRAZO.ReglasNegocio.clsLotes.SeleccionarCombobox("**NINGUNO**"), "lote", ListaCampos);
                RepLotes.ValueMember = "lote";
                RepLotes.DisplayMember = "lote";

                // Detail rows pick their lot from the lot list, which includes a "**NINGUNO**"
                // entry passed to the lookup source.
                vwDetalle.Columns["lote"].ColumnEdit = RepLotes;

                // The delete-button column is added only when the view has no column named with a
                // single space, so a second Load does not add a second button or hook the click
                // handler twice.
                if (!vwDetalle.Columns.Contains(vwDetalle.Columns[" "]))
                {
                    SELRAZO.ReglasNegocio.General.GridBtnEliminar(vwDetalle, grdDetalle);
                    // Clicking the row delete button goes through DrarolorFacturacion_Click to
                    // eliminarregistro.
                    grdDetalle.RepositoryItems["btneliminar"].Click += DrarolorFacturacion_Click;
                }

                // The handler marks wheel events as handled, so scrolling over the seller combo
                // cannot change the seller by accident.
                this.cmbIdVendedor.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.cmbIdVendedor_MouseWheel);

                // Loads the invoice for whatever number is currently in txtNumero.
                CargarFactura(txtNumero.Text);

                // With exactly one consecutive it is chosen automatically and SeleccionConsecutivo
                // runs; with zero or several the combo is cleared so the user chooses.
                if (cmbConsecutivo.Items.Count == 1)
                {
                    cmbConsecutivo.SelectedIndex = 0;
                    SeleccionConsecutivo();
                }
                else
                    cmbConsecutivo.SelectedIndex = -1;

                // When an invoice number is present, its IdConsecutivo overrides the automatic
                // choice above and SeleccionConsecutivo runs again.
                if (this.txtNumero.Text.Trim() != "")
                {
                    cmbConsecutivo.SelectedValue = IdConsecutivo;
                    SeleccionConsecutivo();
                }

                // Modification mode opens the invoice number and creation date for editing, shows
                // the replacement-number fields and shows the import button. BloquearControles
                // never enables these two editors, so only this step does.
                if (gmodificarfacturas)
                {
                    txtNumero.Enabled = true;
                    dtmFechaCreacion.Enabled = true;
                    lblReemplazo.Visible = true;
                    txtNumeroReemPlazar.Visible = true;
                    bbImportarFacturas.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                }

            }
            catch (Exception ex)
            {
                frmErrores frm_errores = new frmErrores(ex);
                frm_errores.BringToFront();
                frm_errores.ShowDialog(this);
                frm_errores.Dispose();
            }
            finally
            {
                dt.Dispose();
            }

        }
        /// <summary>
        /// Click handler for the detail grid's delete button.
        /// </summary>
        private void DrarolorFacturacion_Click(object sender, EventArgs e)
        {
            eliminarregistro();
        }

        /// <summary>
        /// Marks the wheel event as handled so the ComboBox does not move its selection.
        /// </summary>
        void cmbIdVendedor_MouseWheel(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            ((System.Windows.Forms.HandledMouseEventArgs)e).Handled = true;
        }

        /// <summary>
        /// true puts the form in read-only mode and false in edit mode. In both modes txtNumero,
        /// txtNotaCredito and chkAnulado stay disabled. dtmFechaCreacion is disabled in read-only
        /// mode and not re-enabled in edit mode.
        /// </summary>
        public void BloquearControles(Boolean bloquea)
        {
            try
            {
                if (bloquea)            // si esta en true, No permite que se escriba nada
                {
                    txtNumero.Enabled = false;
                    txtIdCliente.Enabled = false;
                    txtObservaciones.Properties.ReadOnly = true;
                    txtCortesia.Enabled = false;
                    cmbIdBodega.Enabled = false;
                    cmbCentroCosto.Enabled = false;
                    cmbIdVendedor.Enabled = false;
                    cmbSede.Enabled = false;
                    txtCotizacion.Enabled = false;
                    txtVale.Enabled = false;
                    txtFlete.Enabled = false;
                    txtNotaCredito.Enabled = false;

                    dtmFecha.Enabled = false;
                    dtmFechaVencimiento.Enabled = false;
                    dtmFechaCreacion.Enabled = false;
                    chkAnulado.Enabled = false;
                    chkcalculareteica.Enabled = false;
                    chkcalculareteiva.Enabled = false;
                    chkRepetir.Enabled = false;
                    txtPorcDescuento.Enabled = false;
                    txtDescuentoEnValor.Enabled = false;
                    
                    // Also makes the detail grid read-only, so lines cannot be edited while
                    // browsing.
                    vwDetalle.OptionsBehavior.ReadOnly = true;

                }
                else
                {
                    // Edit mode still keeps the invoice number closed; only modification mode in
                    // Load opens it.
                    txtNumero.Enabled = false;
                    txtIdCliente.Enabled = true;
                    txtObservaciones.Properties.ReadOnly = false;
                    txtCortesia.Enabled = true;
                    txtFlete.Enabled = true;
                    txtCotizacion.Enabled = true;
                    txtVale.Enabled = true;
                    txtNotaCredito.Enabled = false;

                    // Edit mode enables the warehouse combo even though Load locks it.
                    cmbIdBodega.Enabled = true;
                    cmbIdVendedor.Enabled = true;
                    cmbCentroCosto.Enabled = true;
                    cmbSede.Enabled = true;

                    dtmFecha.Enabled = true;
                    dtmFechaVencimiento.Enabled = true;
                    chkAnulado.Enabled = false;
                    chkcalculareteica.Enabled = true;
                    chkcalculareteiva.Enabled = true;
                    chkRepetir.Enabled = true;
                    txtPorcDescuento.Enabled = true;
                    txtDescuentoEnValor.Enabled = true;

                    // Detail lines become editable only in edit mode.
                    vwDetalle.OptionsBehavior.ReadOnly = false;
                }
            }
            catch (Exception ex)
            {
                frmErrores frm_errores = new frmErrores(ex);
                frm_errores.BringToFront();
                frm_errores.ShowDialog(this);
                frm_errores.Dispose();
            }
        }

        /// <summary>
        /// true sets the menu for editing (save and cancel on; new, edit, void, navigation, search
        /// and mail off); false sets it for browsing, with the reverse. Print, manifest print and
        /// remisiones are enabled in both modes.
        /// </summary>
        public void BloqueaMenu(bool bloquea)
        {
            try
            {
                if (bloquea)
                {
                    bbGuardar.Enabled = true;
                    bbCancelar.Enabled = true;
                    bbNuevo.Enabled = false;
                    bbEditar.Enabled = false;
                    bbAnular.Enabled = false;
                    bbPrimero.Enabled = false;
                    bbAnterior.Enabled = false;
                    bbSiguiente.Enabled = false;
                    bbUltimo.Enabled = false;
                    bbBuscar.Enabled = false;
                    bbCorreo.Enabled = false;
                    bbImprimir.Enabled = true;
                    bbImprimirManifiesto.Enabled = true;
                    bbRemisiones.Enabled = true;
                }
                else
                {
                    bbGuardar.Enabled = false;
                    bbCancelar.Enabled = false;
                    bbNuevo.Enabled = true;
                    bbEditar.Enabled = true;
                    bbAnular.Enabled = true;
                    bbPrimero.Enabled = true;
                    bbAnterior.Enabled = true;
                    bbSiguiente.Enabled = true;
                    bbUltimo.Enabled = true;
                    bbBuscar.Enabled = true;
                    bbCorreo.Enabled = true;
                    bbImprimir.Enabled = true;
                    bbImprimirManifiesto.Enabled = true;
                    bbRemisiones.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                frmErrores frm_errores = new frmErrores(ex);
                frm_errores.BringToFront();
                frm_errores.ShowDialog(this);
                frm_errores.Dispose();
            }
        }


        DataTable dtSeriales = new DataTable();
        DataTable gdtSerialesDocumento = new DataTable();

        bool gtieneproductos = false;
        bool gtieneservicios = false;

        string gtipoEmpresa = "";
        string gtipoEmpresaCliente = "";

        //VARIABLES PARA APLICAR TIPOS DE RETENCION DESDE LAS VARIABLES DE COMERCIO
        decimal gimpindustriacomercio = 0.0M;
        /// <summary>
        /// Set in Load from the company data.
        /// </summary>
        bool gAutoRetenedor = false;
        /// <summary>
        /// Set in Load from the company data.
        /// </summary>
        bool gAplicaReteIca = false;
        bool gAplicaImpuestoClienteRetefuente = false;
        bool gAplicaImpuestoClienteReteiva = false;
        bool gAplicaImpuestoClienteReteica = false;
        /// <summary>
        /// Holds the "calcularetencionautomaticamente" configuration value, set in Load, where a
        /// blank value is replaced with "0".
        /// </summary>
        string gcalcularetencionautomaticamente = "0";

        bool gcambiaretencionmanual = false;

        /// <summary>
        /// Copied from the constructor argument and checked at the end of Load to enable number,
        /// creation date and replacement editing.
        /// </summary>
        bool gmodificarfacturas = false;

    }

}
