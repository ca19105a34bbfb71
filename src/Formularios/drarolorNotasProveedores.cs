/*
 * Drives a ribbon form for creating, browsing and editing supplier notes, each with a grid of
 * accounting detail lines. Opening starts with every editor locked, and nothing is usable until a
 * consecutive (numbering series) is chosen in cmbConsecutivo. Once chosen, SeleccionConsecutivo
 * records IdConsecutivo and switches the ribbon to browse mode. From then on, BloqueaMenu and
 * BloquearControles are the two switches shared by the form's actions: BloqueaMenu chooses between
 * edit-mode and browse-mode buttons, and BloquearControles locks or unlocks the header editors and
 * the detail grid. The lookup editors used inside the detail grid are built once at load from
 * business-rule queries, and LimpiarControles returns the header and grid to a blank new-note
 * state.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Configuration;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraPrinting;
using ribi = SELRAZO.ReglasNegocio;
using Microsoft.Reporting.WinForms;
using SELRAZO.Clases;

namespace SELRAZO.Formularios
{
    public partial class drarolorNotasProveedores : DevExpress.XtraBars.Ribbon.RibbonForm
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
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.DateEdit dtmFechaCreacion;
        public DevExpress.XtraEditors.TextEdit txtNombreProveedor;
        public DevExpress.XtraEditors.TextEdit txtIdProveedor;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.CheckEdit chkAnulado;
        public DevExpress.XtraEditors.TextEdit txtNumero;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraGrid.GridControl grdDetalle;
        private DevExpress.XtraGrid.Views.Grid.GridView vwDetalle;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.SplitterItem splitterItem1;
        private DevExpress.XtraEditors.MemoEdit txtObservaciones;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgImpresion;
        private DevExpress.XtraGrid.GridControl grdbusqueda;
        private DevExpress.XtraGrid.Views.Grid.GridView vwbusqueda;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.DateEdit dtmFechaVencimiento;
        public DevExpress.XtraEditors.TextEdit txtNombreProveedorGrid;
        public DevExpress.XtraEditors.TextEdit txtIdProveedorgrid;
        private DevExpress.XtraEditors.GroupControl groupControl8;
        public System.Windows.Forms.ComboBox cmbConsecutivo;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgAyuda;
        private DevExpress.XtraBars.BarButtonItem bbImprimir;
        private DevExpress.XtraBars.BarButtonItem bbAyuda;
        public DevExpress.XtraEditors.TextEdit txtCuenta;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraBars.BarButtonItem bbCerrar;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgCerrar;
        private DevExpress.XtraEditors.SimpleButton btnActualizarProveedor;
        private DevExpress.XtraBars.BarButtonItem bbBuscar;
        internal DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgBusqueda;
        private DevExpress.XtraBars.PopupControlContainer popupGridBusqueda;
        public DevExpress.XtraEditors.TextEdit txtCodigoRetencion;
        private DevExpress.XtraEditors.DropDownButton dropDBRetencion;
        public DevExpress.XtraEditors.TextEdit txtPorcentajeRetencion;
        private DevExpress.XtraEditors.LabelControl labelControl23;
        public DevExpress.XtraEditors.TextEdit txtDescripcionRetencion;
        private DevExpress.XtraBars.PopupControlContainer popupGridRetencion;
        private DevExpress.XtraGrid.GridControl grdRetencion;
        private DevExpress.XtraGrid.Views.Grid.GridView vwRetencion;
        private DevExpress.XtraEditors.GroupControl groupControl7;
        private DevExpress.XtraEditors.CheckEdit chkcalculareteiva;
        private DevExpress.XtraBars.PopupControlContainer popgridretencionfletes;
        private DevExpress.XtraGrid.GridControl grdretencionfletes;
        private DevExpress.XtraGrid.Views.Grid.GridView vwretencionfletes;
        private DevExpress.XtraEditors.LabelControl labelControl24;
        public DevExpress.XtraEditors.TextEdit txtTotalReteIVA;
        private DevExpress.XtraEditors.LabelControl labelControl22;
        public DevExpress.XtraEditors.TextEdit txtTotalReteICA;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        public DevExpress.XtraEditors.TextEdit txtTotalRetencion;
        private DevExpress.XtraEditors.LabelControl labelControl21;
        public DevExpress.XtraEditors.TextEdit txtTotalDescuento;
        public DevExpress.XtraEditors.TextEdit txtTotalFactura;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        public DevExpress.XtraEditors.TextEdit txtValorIVA;
        private DevExpress.XtraEditors.LabelControl labelControl15;
        public DevExpress.XtraEditors.TextEdit txtTotalAntesDescuento;
        private DevExpress.XtraEditors.LabelControl labelControl16;
        private DevExpress.XtraBars.BarButtonItem bbcargarplantilla;
        private DevExpress.XtraBars.BarButtonItem bbcrearplantilla;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        public DevExpress.XtraEditors.TextEdit txtTotalOtrasRetenciones;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl17;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.GridLookUpEdit cmbIdBodega;
        private DevExpress.XtraGrid.Views.Grid.GridView gridLookUpEdit1View;
        private DevExpress.XtraEditors.LabelControl labelControl18;
        private DevExpress.XtraEditors.DateEdit dtmfecha;
        public DevExpress.XtraEditors.TextEdit txtusuario;
        private DevExpress.XtraEditors.LabelControl labelControl19;
        private DevExpress.XtraEditors.GridLookUpEdit cmbfactura;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraEditors.LabelControl labelControl20;
        private DevExpress.XtraEditors.ToggleSwitch tgaplicafactura;
        public DevExpress.XtraEditors.TextEdit txtsaldofactura;
        private DevExpress.XtraBars.BarButtonItem bbMenuPrincipal;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgMenuPrincipal;
        private DevExpress.XtraBars.Ribbon.RadialMenu radialMenu1;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.BarEditItem bbprogreso;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar1;

        /// <summary>
        /// Read from the "idcajapos" appSettings key at load; ConfigurationManager returns null
        /// here if the key is absent.
        /// </summary>
        string IdCaja = "";
        bool guardaractivado = false;
        /// <summary>
        /// Empty until SeleccionConsecutivo accepts a choice, and cleared again when a selection
        /// attempt finds no value.
        /// </summary>
        string IdConsecutivo = "";
        string gtipoEmpresa = "";
        string gtipoEmpresaProveedor = "";
        int DiasCredito = 0;
        /// <summary>
        /// Two fixed rows, D = Debito and C = Credito, filled during load and used as the data of
        /// the cmbnaturaleza lookup.
        /// </summary>
        DataTable dtNaturaleza = new DataTable();

        /// <summary>
        /// The four grid lookup editors are created here with the form but left unconfigured;
        /// cargarrepositorios fills their data and behaviour during load, before any Enter handler
        /// is attached to them.
        /// </summary>
        DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit cmbnit = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
        DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit cmbidcentrocostos = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
        DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit idconceptocontable = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
        DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit cmbnaturaleza = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();

        /// <summary>
        /// Opens with no note: all editors locked and every ribbon action disabled, so the user's
        /// first possible step is choosing a consecutive.
        /// </summary>
        public drarolorNotasProveedores()
        {
            InitializeComponent();
            this.Tag = "84";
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
            // The only live control at this point; the search grid stays disabled until
            // SeleccionConsecutivo enables it.
            cmbConsecutivo.Enabled = true;
            grdbusqueda.Enabled = false;
        }

        /// <summary>
        /// Opens on a given note number. Unlike the parameterless constructor, this one puts the
        /// ribbon straight into browse mode, so navigation and edit buttons are available without
        /// first choosing a consecutive.
        /// </summary>
        public drarolorNotasProveedores(string paraNumero)
        {
            InitializeComponent();
            this.Tag = "84";
            txtNumero.Text = paraNumero;
            BloquearControles(true);
            BloqueaMenu(false);
        }

        /// <summary>
        /// Load sequence: configure the detail-grid lookups, bind the consecutive list, prepare
        /// empty detail and search grids, set dates, load whatever number is in txtNumero, then
        /// bind the warehouse lookup and auto-pick the consecutive when only one exists. Any
        /// exception stops the rest of the sequence and is shown in the modal error form.
        /// </summary>
        private void drarolorNotasCredito_Load(object sender, EventArgs e)
        {
            try
            {
                // This must run before the Enter handlers below are attached, because those
                // handlers belong to the repository items that this call configures.
                cargarrepositorios();
                cmbidcentrocostos.Enter += new EventHandler(cmbidcentrocostos_Enter);
                cmbnit.Enter += new EventHandler(nit_Enter);
                idconceptocontable.Enter += new EventHandler(idconceptocontable_Enter);
                cmbnaturaleza.Enter += new EventHandler(naturaleza_Enter);

                IdCaja = ConfigurationManager.AppSettings["idcajapos"];
                // Only consecutives returned for the "NP" form code are offered; the value stored
                // later in IdConsecutivo comes from the IdConsecutivo column.
                cmbConsecutivo.DataSource = ribi.clsConsecutivos.SeleccionarConsecutivosFormulario("NP");
                cmbConsecutivo.ValueMember = "IdConsecutivo";
                cmbConsecutivo.DisplayMember = "Consecutivo";
                chkAnulado.Enabled = false;
                // Binds the detail grid through the same detail query used for real notes, passing
                // the marker '**NINGUNO**' instead of a note number, so the grid has its columns
                // before column setup runs on the next line.
                grdDetalle.DataSource = SELRAZO.ReglasNegocio.clsNotas_CxP.SeleccionarDetalle("**NINGUNO**");
                ConfiguraColumnasGrid();

                // cmbnaturaleza already points to this same DataTable instance from
                // cargarrepositorios, so the columns and the two rows added here are what that
                // lookup shows.
                dtNaturaleza.Columns.Add("IdNaturaleza", typeof(string));
                dtNaturaleza.Columns.Add("Naturaleza", typeof(string));
                dtNaturaleza.Rows.Add(new object[] { "D", "Debito" });
                dtNaturaleza.Rows.Add(new object[] { "C", "Credito" });
                grdRetencion.DataSource = ribi.clsImpuestos.SeleccionarImpuestosRetencion();
                // The Codigo column is bound but hidden in the retention picker.
                vwRetencion.Columns["Codigo"].Visible = false;
                // The search grid is bound through a filter on the marker number '*NINGUNO*',
                // which sets up its columns, including the Fecha column formatted just below.
                grdbusqueda.DataSource = ribi.clsNotas_CxP.SeleccionarFiltrado("numero='*NINGUNO*'");

                // Dates in the search results show as year-month-day, for example 2024-03-05.
                vwbusqueda.Columns["Fecha"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                vwbusqueda.Columns["Fecha"].DisplayFormat.FormatString = "yyyy-MM-dd";

                // Creation, document and due dates all start at the current moment;
                // LimpiarControles resets them the same way.
                dtmFechaCreacion.DateTime = System.DateTime.Now;
                dtmfecha.DateTime = System.DateTime.Now;
                dtmFechaVencimiento.DateTime = System.DateTime.Now;

                // Receives the number passed to the second constructor, or an empty string when
                // the form was opened with the parameterless constructor.
                CargarNota(txtNumero.Text);
                // The retention picker is kept disabled after load whatever the note load did;
                // BloquearControles(false) is what enables it again.
                dropDBRetencion.Enabled = false;
                // The warehouse lookup uses the same cost-centre query as the cmbidcentrocostos
                // grid editor.
                cmbIdBodega.Properties.DataSource = SELRAZO.ReglasNegocio.clsCentroCostos.SeleccionarCombobox();
                cmbIdBodega.Properties.ValueMember = "IdCentroCosto";
                cmbIdBodega.Properties.DisplayMember = "CentroCosto";
                // Columns are generated from the data source first, so the IdCentroCosto column
                // exists and can be hidden on the next line.
                cmbIdBodega.Properties.PopulateViewColumns();
                cmbIdBodega.Properties.View.Columns["IdCentroCosto"].Visible = false;
                // Starts with no warehouse chosen, even though a data source is bound.
                cmbIdBodega.EditValue = null;
                // With exactly one consecutive there is nothing to choose, so it is selected and
                // applied right away. With zero or several, the combo is left blank and the user
                // must pick one.
                if (cmbConsecutivo.Items.Count == 1)
                {
                    cmbConsecutivo.SelectedIndex = 0;
                    SeleccionConsecutivo();
                }
                else
                {
                    cmbConsecutivo.SelectedIndex = -1;
                }

            }
            catch (Exception ex)
            {
                // The error form is shown modally and disposed as soon as it closes, and the form
                // stays open in whatever partial state load had reached.
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog();
                frm.Dispose();
            }
        }

        /// <summary>
        /// Configures the four lookup editors used in the detail grid. Each one stores a key column
        /// (ValueMember) and shows a readable column (DisplayMember), and each one lets the user
        /// type to filter with a contains match while the popup opens right away.
        /// </summary>
        private void cargarrepositorios()
        {
            // Supplier lookup: stores the Nit and shows RazonSocial.
            cmbnit.DataSource = SELRAZO.ReglasNegocio.clsProveedores.SeleccionarCombo();
            cmbnit.ValueMember = "Nit";
            cmbnit.DisplayMember = "RazonSocial";
            cmbnit.PopupFilterMode = DevExpress.XtraEditors.PopupFilterMode.Contains;
            cmbnit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            cmbnit.ImmediatePopup = true;

            cmbidcentrocostos.DataSource = SELRAZO.ReglasNegocio.clsCentroCostos.SeleccionarCombobox();
            cmbidcentrocostos.ValueMember = "IdCentroCosto";
            cmbidcentrocostos.DisplayMember = "CentroCosto";
            cmbidcentrocostos.PopupFilterMode = DevExpress.XtraEditors.PopupFilterMode.Contains;
            cmbidcentrocostos.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            cmbidcentrocostos.ImmediatePopup = true;

            // Only active accounting concepts are offered; the stored value is IdConceptoContable
            // and the text shown is Descripcion.
            idconceptocontable.DataSource = SELRAZO.ReglasNegocio.clsConceptosContables.SeleccionarActivosCombo();
            idconceptocontable.ValueMember = "IdConceptoContable";
            idconceptocontable.DisplayMember = "Descripcion";
            idconceptocontable.PopupFilterMode = DevExpress.XtraEditors.PopupFilterMode.Contains;
            idconceptocontable.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            idconceptocontable.ImmediatePopup = true;

            // At this point dtNaturaleza has no columns or rows yet; they are added later in the
            // load sequence to the same table object.
            cmbnaturaleza.DataSource = dtNaturaleza;
            cmbnaturaleza.ValueMember = "IdNaturaleza";
            cmbnaturaleza.DisplayMember = "Naturaleza";
            cmbnaturaleza.PopupFilterMode = DevExpress.XtraEditors.PopupFilterMode.Contains;
            cmbnaturaleza.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            cmbnaturaleza.ImmediatePopup = true;
        }

        /// <summary>
        /// Applies the consecutive chosen in cmbConsecutivo. With no selection it warns the user,
        /// clears IdConsecutivo and puts focus back on the combo. With a selection it stores the
        /// id, locks the combo so the series cannot change afterwards, puts the ribbon in browse
        /// mode with the editors locked, and enables the search grid.
        /// </summary>
        private void SeleccionConsecutivo()
        {
            if (cmbConsecutivo.SelectedValue == null)
            {
                FlyoutMessageBox.Show("Debe seleccionar un consecutivo válido de la lista!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                IdConsecutivo = "";
                cmbConsecutivo.Focus();
            }
            else
            {
                // The ribbon is enabled as a whole here; individual buttons are then set by
                // BloqueaMenu(false).
                ribbon.Enabled = true;
                BloqueaMenu(false);
                BloquearControles(true);
                IdConsecutivo = cmbConsecutivo.SelectedValue.ToString();
                cmbConsecutivo.Enabled = false;
                grdbusqueda.Enabled = true;
            }
        }

        /// <summary>
        /// true makes the note read-only and false opens it for editing. txtNombreProveedor and
        /// chkAnulado stay disabled in both modes, so the supplier name and the void flag can only
        /// be changed from code.
        /// </summary>
        public void BloquearControles(bool bloquea)
        {
            try
            {
                if (bloquea == true)
                {
                    cmbfactura.Enabled = false;
                    txtIdProveedor.Enabled = false;
                    txtNombreProveedor.Enabled = false;
                    // The observations memo is set read-only instead of disabled, so its text can
                    // still be selected and scrolled while locked.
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
                    // Stops cell editing in the detail grid without disabling the grid, so locked
                    // rows remain viewable.
                    vwDetalle.OptionsBehavior.Editable = false;
                }
                else
                {
                    cmbfactura.Enabled = true;
                    txtIdProveedor.Enabled = true;
                    txtNombreProveedor.Enabled = false;
                    txtObservaciones.Properties.ReadOnly = false;
                    txtCuenta.Enabled = true;
                    dtmfecha.Enabled = true;
                    dtmFechaVencimiento.Enabled = true;
                    txtTotalOtrasRetenciones.Enabled = true;
                    cmbIdBodega.Enabled = true;
                    tgaplicafactura.Enabled = true;
                    // Kept disabled even when editing.
                    chkAnulado.Enabled = false;
                    chkcalculareteiva.Enabled = true;
                    dropDBRetencion.Enabled = true;
                    vwDetalle.OptionsBehavior.Editable = true;
                }
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog();
                frm.Dispose();
            }
        }

        /// <summary>
        /// The flag is inverted compared with its name: true is edit mode, where only Guardar and
        /// Cancelar are enabled, and false is browse mode, where those two are disabled and every
        /// other action (new, edit, void, print, navigation, search) is enabled.
        /// </summary>
        public void BloqueaMenu(bool bloquea)
        {
            try
            {
                if (bloquea == true)
                {
                    // In edit mode only save and cancel are offered, so the user has to finish or
                    // abandon the change before navigating away.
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
                }
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog();
                frm.Dispose();
            }
        }

        /// <summary>
        /// Resets the header and detail grid to a blank state for a new note. Date editors go back
        /// to the current moment, the retention percentage text goes to "0", and the
        /// other-retentions total, void check and apply-to-invoice toggle are zeroed or switched
        /// off. The warehouse lookup, the reteiva check and the invoice total fields are left
        /// unchanged here.
        /// </summary>
        private void LimpiarControles()
        {
            txtNumero.Text = "";
            txtObservaciones.Text = "";
            txtIdProveedor.Text = "";
            txtNombreProveedor.Text = "";
            // The invoice lookup is cleared with an empty string rather than null.
            cmbfactura.EditValue = "";
            txtIdProveedorgrid.Text = "";
            txtNombreProveedorGrid.Text = "";
            txtCuenta.Text = "";
            txtCodigoRetencion.Text = "";
            txtPorcentajeRetencion.Text = "0";
            txtDescripcionRetencion.Text = "";
            dtmFechaCreacion.DateTime = System.DateTime.Now;
            dtmfecha.DateTime = System.DateTime.Now;
            dtmFechaVencimiento.DateTime = System.DateTime.Now;
            txtTotalOtrasRetenciones.EditValue = 0;
            chkAnulado.Checked = false;
            tgaplicafactura.EditValue = false;
            // The detail grid is rebound through the same marker query used at load, which
            // replaces any rows the previous note had.
            grdDetalle.DataSource = ribi.clsNotas_CxP.SeleccionarDetalle("**NINGUNO**");
        }
    }
}
