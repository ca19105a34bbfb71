/*
 * Runs a DevExpress ribbon form for customer notes at a point of sale, where a note is tied to an
 * "NC" consecutive and, optionally, an invoice. Both constructors start with every ribbon button
 * off, the fields locked and only the consecutive combo usable. Load reads company and
 * configuration data, builds the lookup editors and binds the grids. It then selects the
 * consecutive itself when only one exists, or waits for the user. SeleccionConsecutivo fixes
 * IdConsecutivo and moves the form into browse mode, while BloquearControles and BloqueaMenu
 * switch the fields and buttons between browsing and editing.
 */
using System;  
using System.ComponentModel;
using System.Data; 
using System.Windows.Forms;  
using DevExpress.XtraBars;  
using DevExpress.XtraEditors;  
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Mask;  
using DevExpress.XtraEditors.Controls;  
using DevExpress.XtraGrid;  
using SELRAZO.ReglasNegocio;  

namespace SELRAZO.Formularios  
{  
    public partial class drarolorNotasClientesPOS : DevExpress.XtraBars.Ribbon.RibbonForm  
    {
        DIANCore.IDIANService _dianService;
        string _consecutivoOriginal = "";
        /// <summary>
        /// Cash register and user ids; only the two-argument constructor sets them, so they stay
        /// empty when the parameterless constructor is used.
        /// </summary>
        private string IdCaja = "";
        private string IdUsuario = "";
        /// <summary>
        /// Set by SeleccionConsecutivo from the combo's selected value, and reset to empty when no
        /// valid consecutive is selected.
        /// </summary>
        private string IdConsecutivo = "";
        private string gtipoEmpresa = "";  
        private string gtipoEmpresaCliente = "";
       
        /// <summary>
        /// Number of decimals for prices, kept as a string because it is joined into the mask text;
        /// it stays "2" unless the configuration supplies another value.
        /// </summary>
        private string gnumDecimalesPrecio = "2";
        private bool gautoretenedor = false;  
        private int DiasCredito = 0;  
        /// <summary>
        /// Holds the two nature choices for cmbnaturaleza; Load adds its columns and rows only
        /// after cargarrepositorios has already assigned it as that editor's data source.
        /// </summary>
        private DataTable dtNaturaleza = new DataTable();  
        private RepositoryItemGridLookUpEdit cmbidcentrocostos = new RepositoryItemGridLookUpEdit();  
        private RepositoryItemGridLookUpEdit idconceptocontable = new RepositoryItemGridLookUpEdit();  
        private RepositoryItemGridLookUpEdit cmbnaturaleza = new RepositoryItemGridLookUpEdit();  
        /// <summary>
        /// Numeric currency editor for prices; Load builds its mask from the configured decimals.
        /// </summary>
        private RepositoryItemTextEdit editorDecimalesPrecio = new RepositoryItemTextEdit();
        private System.ComponentModel.IContainer components = null;

        public drarolorNotasClientesPOS()
        {
            InitializeComponent();
            // Both constructors set the same Tag and the same locked start state, so a change to
            // one usually belongs in the other too.
            this.Tag = "83";
            // Until a consecutive is chosen, the combo is the only enabled input and the search
            // grid stays disabled.
            BloquearControles(true);
            this.bbGuardar.Enabled = false;
            this.bbCancelar.Enabled = false;
            this.bbNuevo.Enabled = false;
            this.bbEditar.Enabled = false;
            this.bbAnular.Enabled = false;
            this.bbImprimir.Enabled = false;
            this.bbPrimero.Enabled = false;
            this.bbAnterior.Enabled = false;
            this.bbSiguiente.Enabled = false;
            this.bbUltimo.Enabled = false;
            this.bbBuscar.Enabled = false;
            cmbConsecutivo.Enabled = true;
            grdbusqueda.Enabled = false;
        }

        /// <summary>
        /// Used when the caller knows the cash register and user; the rest matches the
        /// parameterless constructor.
        /// </summary>
        public drarolorNotasClientesPOS(string paraIdCaja, string paraIdUsuario)
        {
            InitializeComponent();
            this.Tag = "83";

            IdCaja = paraIdCaja;
            IdUsuario = paraIdUsuario;

            BloquearControles(true);
            this.bbGuardar.Enabled = false;
            this.bbCancelar.Enabled = false;
            this.bbNuevo.Enabled = false;
            this.bbEditar.Enabled = false;
            this.bbAnular.Enabled = false;
            this.bbImprimir.Enabled = false;
            this.bbPrimero.Enabled = false;
            this.bbAnterior.Enabled = false;
            this.bbSiguiente.Enabled = false;
            this.bbUltimo.Enabled = false;
            this.bbBuscar.Enabled = false;
            cmbConsecutivo.Enabled = true;
            grdbusqueda.Enabled = false;
        }

        private void drarolorNotasClientesPOS_Load(object sender, EventArgs e)
        {
            try
            {
                gautoretenedor = clsEmpresas.Autoretenedor();
                cargarrepositorios();

                // Only consecutives for "NC" are offered; the selected value is IdConsecutivo,
                // which SeleccionConsecutivo later reads through SelectedValue.
                cmbConsecutivo.DataSource = clsConsecutivos.SeleccionarConsecutivosFormulario("NC");
                cmbConsecutivo.ValueMember = "IdConsecutivo";
                cmbConsecutivo.DisplayMember = "Consecutivo";
                chkAnulado.Enabled = false;
                string numDecimales = clsConfiguracion.SeleccionarValor("numdecimales");
                // A null or empty setting falls back to two decimals. For example, a setting of
                // "3" gives the mask "c3", a currency display with three decimals.
                if (string.IsNullOrEmpty(numDecimales))
                {
                    numDecimales = "2";
                    gnumDecimalesPrecio = "2";
                }
                else
                    gnumDecimalesPrecio = numDecimales;
                editorDecimalesPrecio.Mask.MaskType = MaskType.Numeric;
                editorDecimalesPrecio.Mask.EditMask = "c" + numDecimales;
                editorDecimalesPrecio.Mask.UseMaskAsDisplayFormat = true;

                // The detail grid is bound before ConfiguraColumnasGrid runs, so the columns that
                // method configures already exist.
                grdDetalle.DataSource = clsNotas_CxC.SeleccionarDetallePOS("**NINGUNO**");
                ConfiguraColumnasGrid();

                dtNaturaleza.Columns.Add("IdNaturaleza", typeof(string));
                dtNaturaleza.Columns.Add("Naturaleza", typeof(string));

                dtNaturaleza.Rows.Add(new object[] { "D", "Debito" });
                dtNaturaleza.Rows.Add(new object[] { "C", "Credito" });

                grdRetencion.DataSource = clsImpuestos.SeleccionarImpuestosRetencion();
                vwRetencion.Columns["Codigo"].Visible = false;

                grdbusqueda.DataSource = clsNotas_CxC.SeleccionarFiltrado("numero='*NINGUNO*'", 0);  
                // Loads whatever number is currently in txtNumero, so the form opens with that
                // note shown or with an empty view.
                CargarNota(txtNumero.Text);

                cmbIdBodega.Properties.DataSource = clsBodegas.SeleccionarActivos();
                cmbIdBodega.Properties.ValueMember = "IdBodega";
                cmbIdBodega.Properties.DisplayMember = "Descripcion";
                // PopulateViewColumns has to run before the next two lines, which look up view
                // columns by name and would find nothing otherwise.
                cmbIdBodega.Properties.PopulateViewColumns();
                cmbIdBodega.Properties.View.Columns["IdBodega"].Visible = false;    
                cmbIdBodega.Properties.View.Columns["Estado"].Visible = false;
                // No warehouse is preselected, so the user has to pick one when editing.
                cmbIdBodega.EditValue = null;
                // With exactly one consecutive, it is selected and applied at once, which unlocks
                // the menu. With zero or several, the index is cleared and the form stays locked
                // until the user chooses.
                if (cmbConsecutivo.Items.Count == 1)
                {
                    cmbConsecutivo.SelectedIndex = 0;
                    SeleccionConsecutivo();
                }
                else
                    cmbConsecutivo.SelectedIndex = -1;

                ConfigurarComboBoxFactura();
            }
            catch (Exception ex)
            {
                // Any exception in Load is shown in a modal error form, and the steps after the
                // failing one do not run. The form therefore stays in whatever partial state had
                // been reached.
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        /// <summary>
        /// Sets up the three grid lookup editors. All three filter their popups by substring, allow
        /// typing, and open the popup as soon as the user types. The cost-center editor is filled
        /// from active warehouses and keyed by IdBodega.
        /// </summary>
        private void cargarrepositorios()
        {
            cmbidcentrocostos.DataSource = clsBodegas.SeleccionarActivos();
            cmbidcentrocostos.ValueMember = "IdBodega";
            cmbidcentrocostos.DisplayMember = "Descripcion";
            cmbidcentrocostos.PopupFilterMode = PopupFilterMode.Contains;  
            cmbidcentrocostos.TextEditStyle = TextEditStyles.Standard;  
            cmbidcentrocostos.ImmediatePopup = true;
            idconceptocontable.DataSource = SELRAZO.ReglasNegocio.clsConceptosContables.SeleccionarActivosCombo();
            idconceptocontable.ValueMember = "IdConceptoContable";
            idconceptocontable.DisplayMember = "Descripcion";
            idconceptocontable.PopupFilterMode = PopupFilterMode.Contains;  
            idconceptocontable.TextEditStyle = TextEditStyles.Standard;  
            idconceptocontable.ImmediatePopup = true;  
            // dtNaturaleza has no columns yet when this line runs; Load adds its columns and the D
            // and C rows after this method returns.
            cmbnaturaleza.DataSource = dtNaturaleza;  
            cmbnaturaleza.ValueMember = "IdNaturaleza";
            cmbnaturaleza.DisplayMember = "Naturaleza";
            cmbnaturaleza.PopupFilterMode = PopupFilterMode.Contains;
            cmbnaturaleza.TextEditStyle = TextEditStyles.Standard;  
            cmbnaturaleza.ImmediatePopup = true;
        }

        /// <summary>
        /// Applies the consecutive chosen in cmbConsecutivo. With no selection it warns, clears
        /// IdConsecutivo and returns with the form still locked.
        /// </summary>
        private void SeleccionConsecutivo()
        {
            if (cmbConsecutivo.SelectedValue == null)
            {
                FlyoutMessageBox.Show("Debe seleccionar un consecutivo válido de la lista!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                IdConsecutivo = "";
                cmbConsecutivo.Focus();
                return;  
            }

            // BloqueaMenu(false) enables navigation, new, edit, void and print while the fields
            // stay locked, which is browse mode.
            ribbon.Enabled = true;  
            BloqueaMenu(false);
            BloquearControles(true);
            IdConsecutivo = cmbConsecutivo.SelectedValue.ToString();
            // Locking the combo here means the consecutive can't change for the rest of the
            // session through any code shown.
            cmbConsecutivo.Enabled = false;
            grdbusqueda.Enabled = true;
        }

        /// <summary>
        /// true makes the note read-only and false opens it for editing. txtNombreCliente and
        /// chkAnulado stay disabled either way, and the notes field switches ReadOnly rather than
        /// Enabled.
        /// </summary>
        public void BloquearControles(bool bloquea)
        {
            try  
            {  
                if (bloquea)  
                {
                    cmbfactura.Enabled = false;
                    txtIdCliente.Enabled = false;  
                    txtNombreCliente.Enabled = false;
                    txtObservaciones.Properties.ReadOnly = true;  
                    txtCuenta.Enabled = false;  
                    dtmfecha.Enabled = false;
                    dtmFechaVencimiento.Enabled = false;
                    txtTotalOtrasRetenciones.Enabled = false;  
                    cmbIdBodega.Enabled = false;
                    tgaplicafactura.Enabled = false;  
                    chkAnulado.Enabled = false;
                    chkcalculareteiva.Enabled = false;
                    dropDBRetencion.Enabled = false;
                    dropDBRetencionFletes.Enabled = false;
                    dropDBRetencionServicios.Enabled = false;
                    vwDetalle.OptionsBehavior.Editable = false;
                    chkcalcularetecree.Enabled = false;
                    txtporcretecree.Enabled = false;
                    rbnc.Enabled = false;
                    rbnd.Enabled = false;
                    
                }  
                else  
                {
                    cmbfactura.Enabled = true;
                    txtIdCliente.Enabled = true;  
                    txtNombreCliente.Enabled = false;
                    txtObservaciones.Properties.ReadOnly = false;
                    txtCuenta.Enabled = true;
                    dtmfecha.Enabled = true;
                    dtmFechaVencimiento.Enabled = true;
                    txtTotalOtrasRetenciones.Enabled = true;  
                    cmbIdBodega.Enabled = true;
                    tgaplicafactura.Enabled = true;
                    chkAnulado.Enabled = false;
                    chkcalculareteiva.Enabled = true;
                    dropDBRetencion.Enabled = true;
                    dropDBRetencionFletes.Enabled = true;
                    dropDBRetencionServicios.Enabled = true;
                    vwDetalle.OptionsBehavior.Editable = true;  
                    chkcalcularetecree.Enabled = true;
                    txtporcretecree.Enabled = true;
                    rbnc.Enabled = true;
                    rbnd.Enabled = true;
                    
                }  
            }  
            catch (Exception ex)  
            {  
                frmErrores frm = new frmErrores(ex);  
                frm.BringToFront();  
                frm.ShowDialog(this);  
                frm.Dispose();  
            }  
        }
        /// <summary>
        /// The parameter works in reverse of its name. true gives editing mode: save, cancel,
        /// invoice balances and product loading on, and navigation, new, edit, void, print and
        /// search off. false gives browse mode, the exact inverse.
        /// </summary>
        public void BloqueaMenu(bool bloquea)
        {
            try  
            {  
                if (bloquea)  
                {  
                    this.bbGuardar.Enabled = true;  
                    this.bbCancelar.Enabled = true;  
                    this.bbNuevo.Enabled = false;  
                    this.bbEditar.Enabled = false;  
                    this.bbAnular.Enabled = false;  
                    this.bbImprimir.Enabled = false;  
                    this.bbPrimero.Enabled = false;  
                    this.bbAnterior.Enabled = false;  
                    this.bbSiguiente.Enabled = false;  
                    this.bbUltimo.Enabled = false;
                    this.bbBuscar.Enabled = false;
                    this.bbsaldosfactura.Enabled = true;
                    this.btnCargarProductos.Enabled = true;
                }  
                else  
                {  
                    this.bbGuardar.Enabled = false;  
                    this.bbCancelar.Enabled = false;  
                    this.bbNuevo.Enabled = true;  
                    this.bbEditar.Enabled = true;  
                    this.bbAnular.Enabled = true;  
                    this.bbImprimir.Enabled = true;  
                    this.bbPrimero.Enabled = true;  
                    this.bbAnterior.Enabled = true;  
                    this.bbSiguiente.Enabled = true;  
                    this.bbUltimo.Enabled = true;
                    this.bbBuscar.Enabled = true;
                    this.bbsaldosfactura.Enabled = false;
                    this.btnCargarProductos.Enabled = false;
                }  
            }  
            catch (Exception ex)  
            {  
                frmErrores frm = new frmErrores(ex);  
                frm.BringToFront();  
                frm.ShowDialog(this);  
                frm.Dispose();  
            }  
        }  
    }  
}
