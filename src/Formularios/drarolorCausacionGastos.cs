/*
 * Runs a ribbon form for entering and browsing expense records (gastos), where each record is
 * numbered under a chosen consecutive series. The constructors start the form with its fields
 * locked. Load binds the lookup editors, grids and combos, calls CargarGasto with whatever number
 * is in txtNumero, and selects the consecutive automatically when only one exists.
 * SeleccionConsecutivo fixes IdConsecutivo for the session and unlocks the ribbon.
 * BloquearControles and BloqueaMenu switch the form between a read-only browsing state and an
 * editing state, and LimpiarControles resets the header for a blank entry. Errors in these steps
 * are shown in a modal frmErrores dialog instead of being thrown further.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Configuration;
using SELRAZO.ReglasNegocio;
using DevExpress.XtraBars;
using System.Data.SqlClient;

namespace SELRAZO.Formularios
{
    public partial class drarolorCausacionGastos : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// IdCaja comes from the "idcajapos" app setting in Load. IdConsecutivo is set only by
        /// SeleccionConsecutivo and is reset to "" when no valid consecutive is chosen.
        /// </summary>
        private string IdCaja = "", IdConsecutivo = "", gtipoEmpresa = "", gtipoEmpresaProveedor = "";
        private decimal gimpindustriacomercio = 0;
        private int DiasCredito = 0;
        /// <summary>
        /// Two-row lookup table for line nature, D/Debito and C/Credito. cargarrepositorios binds
        /// this same instance to cmbnaturaleza before Load adds its columns and rows.
        /// </summary>
        DataTable dtNaturaleza = new DataTable();
        /// <summary>
        /// In-grid lookup editors for the detail grid: provider, cost center, accounting concept
        /// and nature. They are filled in cargarrepositorios, and Load attaches their Enter and
        /// EditValueChanged handlers.
        /// </summary>
        DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit cmbnit = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
        DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit cmbidcentrocostos = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
        DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit idconceptocontable = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
        DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit cmbnaturaleza = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
        private bool gproveedor_autoretenedor = false;

        /// <summary>
        /// Ribbon, layout, grid, popup and editor controls that InitializeComponent creates and
        /// places.
        /// </summary>
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
        private BarButtonItem bbPrimero;
        private BarButtonItem bbAnterior;
        private BarButtonItem bbNuevo;
        private BarButtonItem bbGuardar;
        private BarButtonItem bbAnular;
        private BarButtonItem bbSiguiente;
        private BarButtonItem bbUltimo;
        private BarButtonItem bbEditar;
        private BarButtonItem bbCancelar;
        private BarButtonItem bbAdicionarMaterial;
        private BarButtonItem bbEditarMaterial;
        private BarButtonItem bbQuitarMaterial;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage2;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgEdicion;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgNavegacion;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private GroupControl groupControl1;
        private LabelControl labelControl5;
        private DateEdit dtmFechaCreacion;
        public TextEdit txtNombreProveedor;
        public TextEdit txtIdProveedor;
        private LabelControl labelControl6;
        private CheckEdit chkAnulado;
        public TextEdit txtNumero;
        private LabelControl labelControl1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraGrid.GridControl grdDetalle;
        private DevExpress.XtraGrid.Views.Grid.GridView vwDetalle;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.SplitterItem splitterItem1;
        private MemoEdit txtObservaciones;
        private LabelControl labelControl2;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgImpresion;
        private DevExpress.XtraGrid.GridControl grdbusqueda;
        private DevExpress.XtraGrid.Views.Grid.GridView vwbusqueda;
        private LabelControl labelControl12;
        private DateEdit dtmFechaVencimiento;
        public TextEdit txtFactura;
        private LabelControl labelControl3;
        public TextEdit txtNombreProveedorGrid;
        public TextEdit txtIdProveedorgrid;
        private GroupControl groupControl8;
        public ComboBox cmbConsecutivo;
        private LabelControl labelControl13;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgAyuda;
        private BarButtonItem bbImprimir;
        private BarButtonItem bbAyuda;
        public TextEdit txtCuenta;
        private LabelControl labelControl10;
        private BarButtonItem bbCerrar;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgCerrar;
        private SimpleButton btnActualizarProveedor;
        private BarButtonItem bbBuscar;
        internal DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgBusqueda;
        private PopupControlContainer popupGridBusqueda;
        public TextEdit txtCodigoRetencion;
        private DropDownButton dropDBRetencion;
        public TextEdit txtPorcentajeRetencion;
        private LabelControl labelControl23;
        public TextEdit txtDescripcionRetencion;
        private PopupControlContainer popupGridRetencion;
        private DevExpress.XtraGrid.GridControl grdRetencion;
        private DevExpress.XtraGrid.Views.Grid.GridView vwRetencion;
        private GroupControl groupControl7;
        private CheckEdit chkcalculareteiva;
        private PopupControlContainer popgridretencionfletes;
        private DevExpress.XtraGrid.GridControl grdretencionfletes;
        private DevExpress.XtraGrid.Views.Grid.GridView vwretencionfletes;
        private LabelControl labelControl24;
        public TextEdit txtTotalReteIVA;
        private LabelControl labelControl22;
        public TextEdit txtTotalReteICA;
        private LabelControl labelControl8;
        public TextEdit txtTotalRetencion;
        private LabelControl labelControl21;
        public TextEdit txtTotalDescuento;
        public TextEdit txtTotalFactura;
        private LabelControl labelControl14;
        public TextEdit txtValorIVA;
        private LabelControl labelControl15;
        public TextEdit txtTotalAntesDescuento;
        private LabelControl labelControl16;
        private BarButtonItem bbcargarplantilla;
        private BarButtonItem bbcrearplantilla;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgplantillas;
        private LabelControl labelControl4;
        public TextEdit txtTotalOtrasRetenciones;
        private LabelControl labelControl9;
        private LabelControl labelControl7;
        private LabelControl labelControl11;
        private DevExpress.XtraEditors.GridLookUpEdit cmbCentroCosto;
        private DevExpress.XtraGrid.Views.Grid.GridView gridLookUpEdit1View;
        private LabelControl labelControl18;
        private DateEdit dtmfecha;
        public TextEdit txtusuario;
        private LabelControl labelControl19;
        private BarButtonItem bbMenuPrincipal;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgMenuPrincipal;
        private DevExpress.XtraBars.Ribbon.RadialMenu radialMenu1;
        private BarManager barManager1;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private Bar bar2;
        private BarButtonItem bbexportarcontabilidad;
        private PopupControlContainer popupexportarmega;
        private DateEdit dtmfechafin;
        private LabelControl labelControl25;
        private DateEdit dtmfechainicio;
        private SimpleButton btnaceptarexportarmega;
        private LabelControl labelControl17;
        /// <summary>
        /// Container for designer components, disposed with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Opens the form for a new session. Every ribbon button, including search, is disabled and
        /// only cmbConsecutivo is left enabled, so the user must pick a consecutive before anything
        /// else works. The search grid stays disabled until SeleccionConsecutivo succeeds.
        /// </summary>
        public drarolorCausacionGastos()
        {
            InitializeComponent();
            this.Tag = "91";
            BloquearControles(true);
            bbGuardar.Enabled = false;
            bbCancelar.Enabled = false;
            bbNuevo.Enabled = false;
            bbEditar.Enabled = false;
            bbAnular.Enabled = false;
            bbImprimir.Enabled = false;
            bbPrimero.Enabled = false;
            bbAnterior.Enabled = false;
            bbSiguiente.Enabled = false;
            bbUltimo.Enabled = false;
            bbBuscar.Enabled = false;
            bbexportarcontabilidad.Enabled = false;
            bbcargarplantilla.Enabled = false;
            bbcrearplantilla.Enabled = false;
            cmbConsecutivo.Enabled = true;
            grdbusqueda.Enabled = false;
        }

        /// <summary>
        /// Opens the form on a given number. paraNumero is put into txtNumero so that the
        /// CargarGasto call in Load uses it. BloqueaMenu(false) enables the navigation and action
        /// buttons at once, unlike the parameterless constructor.
        /// </summary>
        public drarolorCausacionGastos(string paraNumero)
        {
            InitializeComponent();
            this.Tag = "91";
            txtNumero.Text = paraNumero;
            BloquearControles(true);
            BloqueaMenu(false);
        }

        /// <summary>
        /// Sets up the whole form in a fixed order. Repositories are bound and their handlers
        /// attached, then the consecutive combo, the detail, retention and search grids, and the
        /// cost-center combo are bound. After that the current number is loaded and the consecutive
        /// is chosen.
        /// </summary>
        private void drarolorCausacionGastos_Load(object sender, EventArgs e)
        {
            try
            {
                // Binds the four in-grid lookup editors before their event handlers are hooked on
                // the following lines.
                cargarrepositorios();
                cmbnaturaleza.Enter += new System.EventHandler(naturaleza_Enter);
                idconceptocontable.Enter += new System.EventHandler(idconceptocontable_Enter);
                cmbidcentrocostos.Enter += new System.EventHandler(cmbidcentrocostos_Enter);
                cmbnit.Enter += new System.EventHandler(nit_Enter);
                idconceptocontable.EditValueChanged += new System.EventHandler(Idconceptocontable_EditValueChanged);
                // With the null-conditional operator, IdCaja becomes null rather than "" when the
                // setting is missing.
                IdCaja = ConfigurationManager.AppSettings["idcajapos"]?.ToString();
                // Only consecutives returned for the "G" argument are offered. Their IdConsecutivo
                // column becomes SelectedValue.
                cmbConsecutivo.DataSource = clsConsecutivos.SeleccionarConsecutivosFormulario("G");
                cmbConsecutivo.ValueMember = "IdConsecutivo";
                cmbConsecutivo.DisplayMember = "Consecutivo";
                chkAnulado.Enabled = false;
                // Binds the detail grid using the same sentinel number that LimpiarControles uses.
                // ConfiguraColumnasGrid then runs on the columns that binding produced.
                grdDetalle.DataSource = clsGastos.SeleccionarDetalle("**NINGUNO**");
                ConfiguraColumnasGrid();
                // Columns and rows are added here, after cmbnaturaleza already holds this table,
                // so the editor sees them through the shared reference.
                dtNaturaleza.Columns.Add("IdNaturaleza", typeof(System.String));
                dtNaturaleza.Columns.Add("Naturaleza", typeof(System.String));
                dtNaturaleza.Rows.Add("D", "Debito");
                dtNaturaleza.Rows.Add("C", "Credito");
                grdRetencion.DataSource = clsImpuestos.SeleccionarImpuestosRetencion();
                vwRetencion.Columns["Codigo"].Visible = false;
                // Gives the search grid a starting source by filtering on a sentinel number
                // instead of leaving it unbound.
                grdbusqueda.DataSource = clsGastos.SeleccionarFiltrado("numero='*NINGUNO*'");
                dropDBRetencion.Enabled = false;
                cmbCentroCosto.Properties.DataSource = clsCentroCostos.SeleccionarCentroCostoActivos();
                cmbCentroCosto.Properties.ValueMember = "IdCentroCosto";
                cmbCentroCosto.Properties.DisplayMember = "CentroCosto";
                // PopulateViewColumns creates the lookup view's columns so that the IdCentroCosto
                // column exists to be hidden on the next line.
                cmbCentroCosto.Properties.PopulateViewColumns();
                cmbCentroCosto.Properties.View.Columns["IdCentroCosto"].Visible = false;
                // Leaves the header cost center empty instead of defaulting to the first active
                // one.
                cmbCentroCosto.EditValue = null;
                // txtNumero is "" when the parameterless constructor was used, or paraNumero when
                // the other constructor was used.
                CargarGasto((txtNumero.Text));
                // With exactly one consecutive, it is selected and applied at once. For example,
                // one item gives SelectedIndex 0, then SeleccionConsecutivo sets IdConsecutivo and
                // locks the combo. With zero or several items, the index is cleared to -1 and the
                // user must choose.
                if (cmbConsecutivo.Items.Count == 1)
                {
                    cmbConsecutivo.SelectedIndex = 0;
                    SeleccionConsecutivo();
                }
                else
                    cmbConsecutivo.SelectedIndex = -1;
            }
            catch (Exception ex)
            {
                // Any exception raised during setup is shown modally in frmErrores and then
                // disposed. The form stays open with whatever setup finished before the failure.
                frmErrores fe = new frmErrores(ex);
                fe.BringToFront();
                fe.ShowDialog(this);
                fe.Dispose();
            }
        }
        /// <summary>
        /// Configures each lookup editor the same way: a data source, a stored value column and a
        /// shown text column. Each also gets Contains filtering, free typing and a popup that opens
        /// while typing. Provider cells store Nit but display RazonSocial.
        /// </summary>
        private void cargarrepositorios()
        {
            cmbnit.DataSource = clsProveedores.SeleccionarCombo();
            cmbnit.ValueMember = "Nit";
            cmbnit.DisplayMember = "RazonSocial";
            cmbnit.PopupFilterMode = DevExpress.XtraEditors.PopupFilterMode.Contains;
            cmbnit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            cmbnit.ImmediatePopup = true;

            // Uses the same active cost-center source as the header cmbCentroCosto in Load.
            cmbidcentrocostos.DataSource = clsCentroCostos.SeleccionarCentroCostoActivos();
            cmbidcentrocostos.ValueMember = "IdCentroCosto";
            cmbidcentrocostos.DisplayMember = "CentroCosto";
            cmbidcentrocostos.PopupFilterMode = DevExpress.XtraEditors.PopupFilterMode.Contains;
            cmbidcentrocostos.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
             cmbidcentrocostos.ImmediatePopup = true;

            idconceptocontable.DataSource = clsConceptosContables.SeleccionarActivosCombo();
            idconceptocontable.ValueMember = "IdConceptoContable";
            idconceptocontable.DisplayMember = "Descripcion";
            idconceptocontable.PopupFilterMode = DevExpress.XtraEditors.PopupFilterMode.Contains;
            idconceptocontable.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            idconceptocontable.ImmediatePopup = true;

            // dtNaturaleza has no columns yet at this point, because Load adds them after this
            // method returns.
            cmbnaturaleza.DataSource = dtNaturaleza;
            cmbnaturaleza.ValueMember = "IdNaturaleza";
            cmbnaturaleza.DisplayMember = "Naturaleza";
            cmbnaturaleza.PopupFilterMode = DevExpress.XtraEditors.PopupFilterMode.Contains;
            cmbnaturaleza.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            cmbnaturaleza.ImmediatePopup = true;
        }

        /// <summary>
        /// Applies the consecutive chosen in cmbConsecutivo. With no valid selection it warns,
        /// clears IdConsecutivo and returns focus to the combo without unlocking anything.
        /// Otherwise it enables the ribbon in browsing state, locks the fields, stores the id and
        /// disables the combo so the series cannot change for the rest of the session. It also
        /// enables the search grid.
        /// </summary>
        private void SeleccionConsecutivo()
        {
            if (cmbConsecutivo.SelectedValue == null)
            {
                DevExpress.XtraBars.FlyoutMessageBox.Show("Debe seleccionar un consecutivo válido de la lista!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                IdConsecutivo = "";
                cmbConsecutivo.Focus();
            }
            else
            {
                ribbon.Enabled = true;
                BloqueaMenu(false);
                BloquearControles(true);
                // SelectedValue holds the IdConsecutivo column because of the ValueMember set in
                // Load.
                IdConsecutivo = cmbConsecutivo.SelectedValue.ToString();
                cmbConsecutivo.Enabled = false;
                grdbusqueda.Enabled = true;
            }
        }

        /// <summary>
        /// true means read-only browsing and false means editing; the header fields, retention
        /// dropdown, ReteIVA check and detail grid editing all follow the flag. Observaciones is
        /// toggled through ReadOnly rather than Enabled, so its text can still be selected while
        /// locked.
        /// </summary>
        public void BloquearControles(Boolean bloquea)
        {
            try
            {
                if (bloquea == true)
                {
                    txtFactura.Enabled = false;
                    txtIdProveedor.Enabled = false;
                    txtNombreProveedor.Enabled = false;
                    txtObservaciones.Properties.ReadOnly = true;
                    txtCuenta.Enabled = false;
                    dtmfecha.Enabled = false;
                    dtmFechaVencimiento.Enabled = false;
                    txtTotalOtrasRetenciones.Enabled = false;                   
                    cmbCentroCosto.Enabled = false;
                    // The annulment checkbox is disabled in both branches, so this method never
                    // lets the user edit it.
                    chkAnulado.Enabled = false;
                    chkcalculareteiva.Enabled = false;
                    dropDBRetencion.Enabled = false;
                    // Turning off grid editing blocks in-cell changes through the lookup
                    // repositories as well.
                    vwDetalle.OptionsBehavior.Editable = false;
                }
                else
                {
                    txtFactura.Enabled = true;
                    txtIdProveedor.Enabled = true;
                    txtNombreProveedor.Enabled = true;
                    txtObservaciones.Properties.ReadOnly = false;
                    txtCuenta.Enabled = true;
                    dtmfecha.Enabled = true;
                    dtmFechaVencimiento.Enabled = true;
                    txtTotalOtrasRetenciones.Enabled = true;
                    cmbCentroCosto.Enabled = true;
                    chkAnulado.Enabled = false;
                    chkcalculareteiva.Enabled = true;
                    dropDBRetencion.Enabled = true;
                    vwDetalle.OptionsBehavior.Editable = true;
                }
            }
            catch (Exception exp)
            {
                frmErrores frm = new frmErrores(exp);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        /// <summary>
        /// The flag describes the menu state and is the opposite of BloquearControles. true is
        /// editing, which enables only Guardar, Cancelar and cargarplantilla. false is browsing,
        /// which enables everything else and disables those three. Each button managed here takes
        /// opposite values in the two branches. Ayuda, Cerrar and MenuPrincipal are not changed by
        /// either branch.
        /// </summary>
        public void BloqueaMenu(Boolean bloquea)
        {
            try
            {
                if (bloquea == true)
                {
                    bbGuardar.Enabled = true;
                    bbCancelar.Enabled = true;
                    bbNuevo.Enabled = false;
                    bbEditar.Enabled = false;
                    bbAnular.Enabled = false;
                    bbImprimir.Enabled = false;
                    bbPrimero.Enabled = false;
                    bbAnterior.Enabled = false;
                    bbSiguiente.Enabled = false;
                    bbUltimo.Enabled = false;
                    bbexportarcontabilidad.Enabled = false;
                    bbBuscar.Enabled = false;
                    bbcrearplantilla.Enabled = false;
                    // Loading a template is allowed only while editing, whereas creating one is
                    // allowed only while browsing.
                    bbcargarplantilla.Enabled = true;
                }
                else
                {
                    bbGuardar.Enabled = false;
                    bbCancelar.Enabled = false;
                    bbNuevo.Enabled = true;
                    bbEditar.Enabled = true;
                    bbAnular.Enabled = true;
                    bbImprimir.Enabled = true;
                    bbPrimero.Enabled = true;
                    bbAnterior.Enabled = true;
                    bbSiguiente.Enabled = true;
                    bbUltimo.Enabled = true;
                    bbBuscar.Enabled = true;
                    bbexportarcontabilidad.Enabled = true;
                    bbcrearplantilla.Enabled = true;
                    bbcargarplantilla.Enabled = false;
                }
            }
            catch (Exception exp)
            {
                frmErrores frm = new frmErrores(exp);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        /// <summary>
        /// Resets the header and retention fields for a blank record. The three dates are set to
        /// the current time, otras retenciones to 0 and the annulled flag to false. The detail grid
        /// is rebound with the sentinel number. The total fields and cmbCentroCosto are not changed
        /// here.
        /// </summary>
        private void LimpiarControles()
        {
            try
            {
                txtNumero.Text = "";
                txtObservaciones.Text = "";
                txtIdProveedor.Text = "";
                txtNombreProveedor.Text = "";
                txtFactura.Text = "";
                txtIdProveedorgrid.Text = "";
                txtNombreProveedorGrid.Text = "";
                txtCuenta.Text = "";
                txtCodigoRetencion.Text = "";
                // The retention percentage is reset to "0" rather than "", unlike the retention
                // code and description.
                txtPorcentajeRetencion.Text = "0";
                txtDescripcionRetencion.Text = "";
                dtmFechaCreacion.DateTime = System.DateTime.Now;
                dtmfecha.DateTime = System.DateTime.Now;
                dtmFechaVencimiento.DateTime = System.DateTime.Now;
                txtTotalOtrasRetenciones.EditValue = 0;
                chkAnulado.Checked = false;
                grdDetalle.DataSource = clsGastos.SeleccionarDetalle("**NINGUNO**");
            }
            catch (Exception exp)
            {
                frmErrores frm = new frmErrores(exp);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }
    }
}
