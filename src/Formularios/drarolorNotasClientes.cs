/*
 * A DevExpress ribbon form for client notes backed by clsNotas_CxC, with a detail grid, a
 * retention-tax grid and a search grid. The constructors lock every editor and disable every
 * ribbon button except the consecutive selector. The Load handler then fills the lookups and
 * grids. Once a consecutive of type "NC" is chosen, SeleccionConsecutivo switches the form into
 * browse mode through BloqueaMenu(false) and BloquearControles(true). The two toggles are always
 * called in opposite pairs: BloqueaMenu(true) enables Guardar and Cancelar for editing, and
 * BloqueaMenu(false) enables the navigation, search and print buttons instead.
 */
using System;
using System.Data;
using System.Windows.Forms;

using DevExpress.Utils;
using SELRAZO.ReglasNegocio;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraPrinting;
using DIANCore;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Newtonsoft.Json;
using Font = System.Drawing.Font;

namespace SELRAZO.Formularios
{
    public partial class drarolorNotasClientes : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        private IDIANService _dianService; //guarda la referencia del servicio DIAN
        private string _consecutivoOriginal = ""; //guarda el idconsecutivo original
        /// <summary>
        /// IdCaja and IdUsuario stay empty unless the two-argument constructor is used.
        /// </summary>
        private string IdCaja = "";
        private string IdUsuario = "";
        /// <summary>
        /// Empty until SeleccionConsecutivo reads the selected value, and reset to empty when
        /// nothing valid is selected.
        /// </summary>
        private string IdConsecutivo = "";
        /// <summary>
        /// Bound to cmbnaturaleza in cargarrepositorios before it has any columns or rows; the Load
        /// handler adds them later to this same instance, so the lookup sees them.
        /// </summary>
        private DataTable dtNaturaleza = new DataTable();
        private string gtipoEmpresa = "";
        private string gtipoEmpresaCliente = "";
        private Boolean gautoretenedor = false;
        /// <summary>
        /// Kept as text because it is concatenated into the price edit mask; it falls back to "2"
        /// when the configuration value is missing.
        /// </summary>
        private string gnumDecimalesPrecio = "2";
        private int DiasCredito = 0;

        /// <summary>
        /// Repository items are in-cell editors for grid columns; they are filled here and
        /// presumably attached to columns elsewhere.
        /// </summary>
        private RepositoryItemGridLookUpEdit cmbidcentrocostos = new RepositoryItemGridLookUpEdit();
        private RepositoryItemGridLookUpEdit idconceptocontable = new RepositoryItemGridLookUpEdit();
        private RepositoryItemGridLookUpEdit cmbnaturaleza = new RepositoryItemGridLookUpEdit();
        private RepositoryItemTextEdit editorDecimalesPrecio = new RepositoryItemTextEdit();

        /// <summary>
        /// Starts in a fully locked state: nothing can be edited, searched or navigated until a
        /// consecutive is selected.
        /// </summary>
        public drarolorNotasClientes()
        {
            InitializeComponent();
            //Almacena la constante de este Formulario
            this.Tag = "83";
            BloquearControles(true); //Bloqueamos 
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
            cmbConsecutivo.Enabled = true;
            // The search grid is off so no note can be picked before IdConsecutivo is set.
            this.grdbusqueda.Enabled = false;
        }

        /// <summary>
        /// Same locked start as the default constructor, but it also records the cash register and
        /// user passed in.
        /// </summary>
        public drarolorNotasClientes(string paraIdCaja, string paraIdUsuario)
        {
            InitializeComponent();


            //Almacena la constante de este Formulario
            this.Tag = "83";
            IdCaja = paraIdCaja;
            IdUsuario = paraIdUsuario;
            BloquearControles(true); //Bloqueamos 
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
            cmbConsecutivo.Enabled = true;
            this.grdbusqueda.Enabled = false;
        }

        /// <summary>
        /// Any exception during setup is caught once, so a later step that fails leaves the
        /// remaining steps unrun and shows the error dialog.
        /// </summary>
        private void drarolorNotasClientes_Load(object sender, EventArgs e)
        {
            try
            {
                // The company's auto-withholding flag is read once here and cached for the life of
                // the form.
                gautoretenedor = ReglasNegocio.clsEmpresas.Autoretenedor();
                // Must run before dtNaturaleza gets its columns, since it only binds the table
                // reference.
                cargarrepositorios();
                // Only consecutives registered for the "NC" form code are offered.
                cmbConsecutivo.DataSource = ReglasNegocio.clsConsecutivos.SeleccionarConsecutivosFormulario("NC");
                cmbConsecutivo.ValueMember = "IdConsecutivo";
                cmbConsecutivo.DisplayMember = "Consecutivo";
                chkAnulado.Enabled = false;

                //obtener el valor que hay en la tabla de configuracion
                string decimalesPrecio = clsConfiguracion.SeleccionarValor("numdecimales");

                // A null or empty configuration value uses two decimals, so the mask below never
                // becomes a bare "c".
                if (string.IsNullOrEmpty(decimalesPrecio))
                {
                    decimalesPrecio = "2";
                    gnumDecimalesPrecio = "2";
                }
                else
                {
                    gnumDecimalesPrecio = decimalesPrecio;
                }

                //configurar el editor de los precios
                this.editorDecimalesPrecio.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                // Numeric mask in currency format; for example, numdecimales "3" gives the mask
                // "c3", which displays prices as currency with three decimals.
                this.editorDecimalesPrecio.Mask.EditMask = "c" + decimalesPrecio;
                this.editorDecimalesPrecio.Mask.UseMaskAsDisplayFormat = true;
                // The detail grid is bound using the literal "**NINGUNO**" as the note number
                // before the column setup that follows.
                grdDetalle.DataSource = ReglasNegocio.clsNotas_CxC.SeleccionarDetalle("**NINGUNO**");
                ConfiguraColumnasGrid();

                dtNaturaleza.Columns.Add("IdNaturaleza");
                dtNaturaleza.Columns.Add("Naturaleza");

                // "D" and "C" are the stored values; "Debito" and "Credito" are what the lookup
                // shows.
                dtNaturaleza.Rows.Add("D", "Debito");
                dtNaturaleza.Rows.Add("C", "Credito");

                grdRetencion.DataSource = ReglasNegocio.clsImpuestos.SeleccionarImpuestosRetencion();
                // The Codigo column is hidden after binding, so the retention data source must
                // include a column with that name or this line throws.
                vwRetencion.Columns["Codigo"].Visible = false;

                // Bound with a filter on the literal number '*NINGUNO*' and a second argument of
                // 0.
                grdbusqueda.DataSource = ReglasNegocio.clsNotas_CxC.SeleccionarFiltrado("numero='*NINGUNO*'",0);
                // Loads whatever number is in txtNumero at startup.
                CargarNota(txtNumero.Text);

                cmbIdBodega.Properties.DataSource = SELRAZO.ReglasNegocio.clsBodegas.SeleccionarActivos();
                cmbIdBodega.Properties.ValueMember = "IdBodega";
                cmbIdBodega.Properties.DisplayMember = "Descripcion";
                // PopulateViewColumns creates the view's columns from the data source; without it
                // the two lookups by name below would find no column and throw.
                cmbIdBodega.Properties.PopulateViewColumns();
                cmbIdBodega.Properties.View.Columns["IdBodega"].Visible = false;
                cmbIdBodega.Properties.View.Columns["Estado"].Visible = false;
                // Clears any preselected warehouse so the editor starts blank.
                cmbIdBodega.EditValue = null;

                // With exactly one consecutive it is chosen automatically and the form goes
                // straight to browse mode; with zero or several the user must choose, so
                // SelectedIndex -1 leaves the form locked.
                if (cmbConsecutivo.Items.Count == 1)
                {
                    cmbConsecutivo.SelectedIndex = 0;
                    SeleccionConsecutivo();
                }
                else
                {
                    cmbConsecutivo.SelectedIndex = -1;
                }
                ConfigurarComboBoxFactura();
            }
            catch (Exception ex)
            {
                // Error dialog pattern used throughout: shown modally over this form, then
                // disposed once closed.
                frmErrores ofrmErrores = new frmErrores(ex);
                ofrmErrores.BringToFront();
                ofrmErrores.ShowDialog(this);
                ofrmErrores.Dispose();
            }
        }

        /// <summary>
        /// StartsWith filtering with a typed-in text box and ImmediatePopup lets the user narrow
        /// each lookup while typing; the cost center lookup lists active warehouses.
        /// </summary>
        private void cargarrepositorios()
        {
            this.cmbidcentrocostos.DataSource = ReglasNegocio.clsBodegas.SeleccionarActivos();
            this.cmbidcentrocostos.ValueMember = "IdBodega";
            this.cmbidcentrocostos.DisplayMember = "Descripcion";
            this.cmbidcentrocostos.PopupFilterMode = DevExpress.XtraEditors.PopupFilterMode.StartsWith;
            this.cmbidcentrocostos.TextEditStyle = TextEditStyles.Standard;
            this.cmbidcentrocostos.ImmediatePopup = true;

            this.idconceptocontable.DataSource = ReglasNegocio.clsConceptosContables.SeleccionarActivosCombo();
            this.idconceptocontable.ValueMember = "IdConceptoContable";
            this.idconceptocontable.DisplayMember = "Descripcion";

            this.idconceptocontable.PopupFilterMode = DevExpress.XtraEditors.PopupFilterMode.StartsWith;
            this.idconceptocontable.TextEditStyle = TextEditStyles.Standard;
            this.idconceptocontable.ImmediatePopup = true;

            this.cmbnaturaleza.DataSource = dtNaturaleza;
            this.cmbnaturaleza.ValueMember = "IdNaturaleza";
            this.cmbnaturaleza.DisplayMember = "Naturaleza";

            this.cmbnaturaleza.PopupFilterMode = DevExpress.XtraEditors.PopupFilterMode.StartsWith;
            this.cmbnaturaleza.TextEditStyle = TextEditStyles.Standard;
            this.cmbnaturaleza.ImmediatePopup = true;
        }

        #region Metodos
        private void SeleccionConsecutivo()
        {

            // A null SelectedValue keeps the form locked, warns the user and returns focus to the
            // combo.
            if (cmbConsecutivo.SelectedValue == null)
            {
                DevExpress.XtraBars.FlyoutMessageBox.Show("Debe seleccionar un consecutivo válido de la lista!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                IdConsecutivo = "";
                cmbConsecutivo.Focus();
            }
            else
            {
                // Enables the navigation buttons but leaves the fields read-only, so a note can be
                // browsed but not yet changed.
                ribbon.Enabled = true;
                BloqueaMenu(false); //Bloquea o desbloquea el menu
                BloquearControles(true); //Bloquea o desbloqea los controles

                IdConsecutivo = cmbConsecutivo.SelectedValue.ToString();
                // The consecutive is fixed once chosen; nothing shown here enables the combo
                // again.
                cmbConsecutivo.Enabled = false;
                this.grdbusqueda.Enabled = true;
            }
        }

        //Metodo para bloquear los controles
        public void BloquearControles(Boolean bloquea)
        {
            // true makes every field read-only, and false unlocks them for editing.
            try
            {
                if (bloquea == true)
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
                    // chkAnulado is disabled in both branches, so the void flag is never edited by
                    // hand through this method.
                    chkAnulado.Enabled = false;
                    chkcalculareteiva.Enabled = false;
                    dropDBRetencion.Enabled = false;
                    dropDBRetencionFletes.Enabled = false;
                    dropDBRetencionServicios.Enabled = false;
                    // Turning off Editable on the view locks all detail cells at once, including
                    // the repository-item editors.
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
                    // The client name stays disabled even in edit mode, while the client id next
                    // to it becomes editable.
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
                frmErrores ofrmErrores = new frmErrores(ex);
                ofrmErrores.BringToFront();
                ofrmErrores.ShowDialog(this);
                ofrmErrores.Dispose();

            }
        }

        //Metodos para Desbloquear botones del menu
        public void BloqueaMenu(Boolean bloquea)
        {
            // true is edit mode, with only Guardar, Cancelar and saldos de factura enabled. false
            // is browse mode, which enables every other button.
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
                    bbBuscar.Enabled = false;
                    // bbsaldosfactura is always the opposite of the navigation buttons, so invoice
                    // balances can only be opened while a note is being edited.
                    bbsaldosfactura.Enabled = true;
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
                    bbsaldosfactura.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                frmErrores ofrmErrores = new frmErrores(ex);
                ofrmErrores.BringToFront();
                ofrmErrores.ShowDialog(this);
                ofrmErrores.Dispose();
            }
        }

        #endregion

    }
}
