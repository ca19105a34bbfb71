/*
 * Drives the purchase-of-merchandise document form: header combos for consecutive, warehouse and
 * cost center, a detail grid of purchased lines, and boxes for totals and withholdings. Both
 * constructors build the controls, lock the header, and set the state of the ribbon buttons. The
 * Load handler then fills the combos from the business-layer classes and creates the numeric
 * editors. Next, BloquearColumnasGrid binds an empty detail table so the grid columns exist, and
 * MascaraDetalle and the lot and unit lookups configure those columns. Last, CargarCompra runs
 * with whatever number is in txtNumero, so the order of these steps matters.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System.Collections.Generic;
using System.Configuration;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraGrid.Views.Base;
using System.Linq;

namespace SELRAZO.Formularios
{
    public partial class drarolorComprasMercancia : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Form-wide state kept between handlers; each value starts empty, zero or false and is
        /// changed by the form's handlers as a document is loaded or edited.
        /// </summary>
        private string IdConsecutivo = "";
        private int DiasCredito = 0;
        /// <summary>
        /// Serial table for the document; the Load handler replaces this empty table with the
        /// result of clsSeriales.SeleccionarDetalle.
        /// </summary>
        private DataTable dtSeriales = new DataTable();
        private bool gtieneproductos = false;
        private bool gtieneservicios = false;
        private string gtipoEmpresa = "";
        private string gtipoEmpresaProveedor = "";
        /// <summary>
        /// Shared editor for quantity-like columns, created in the Load handler with the inventory
        /// decimal count; MascaraDetalle expects it to exist already.
        /// </summary>
        private RepositoryItemTextEdit editorCantidad;
        private RepositoryItemTextEdit editorDescuento;
        /// <summary>
        /// Shared editor for money columns; its mask uses gnumdecimales, so it must be created
        /// after that value is read from configuration.
        /// </summary>
        private RepositoryItemTextEdit editorCosto;
        /// <summary>
        /// Created with the field so the Load handler can subscribe to its Enter event before
        /// anything else touches it.
        /// </summary>
        private RepositoryItemGridLookUpEdit cmbidcentrocostos = new RepositoryItemGridLookUpEdit();
        DataTable gdtSerialesDocumento = new DataTable();
        /// <summary>
        /// Raw text of the "calcularetencionautomaticamente" setting as returned by
        /// clsConfiguracion, stored without parsing.
        /// </summary>
        string gcalcularetencionautomaticamente = "";
        bool gproveedor_autoretenedor = false;
        bool gaplica_impuesto_retefuente_Proveedor = false;
        bool gaplica_impuesto_reteiva_Proveedor = false;
        bool gaplica_impuesto_reteica_Proveedor = false;
        private bool gaplica_reteica_proveedor = false;
        private bool gproveedor_esdebogota = false;
        private bool gcambiaretencionmanual = false;
        /// <summary>
        /// Decimal places for money columns; stays 2 unless the "numdecimales" setting holds a
        /// non-blank value.
        /// </summary>
        int gnumdecimales = 2;

        /// <summary>
        /// The fields from here down hold the ribbon, layout, grids, popups and editors that
        /// InitializeComponent creates; the public ones can be read or set from outside this class.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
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
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraGrid.Views.Grid.GridView vwDetalle;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraEditors.CheckEdit chkAnulado;
        private DevExpress.XtraEditors.MemoEdit txtObservaciones;
        private DevExpress.XtraEditors.DateEdit dtmFechaCreacion;
        private DevExpress.XtraEditors.LabelControl LabelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        public DevExpress.XtraEditors.TextEdit txtNumero;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit txtFactura;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraLayout.SplitterItem splitterItem1;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        public System.Windows.Forms.ComboBox cmbIdBodega;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.DateEdit dtmFechaVencimiento;
        private DevExpress.XtraGrid.GridControl grdDetalle;
        private DevExpress.XtraBars.BarButtonItem bbimprimir;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgImprimir;
        private DevExpress.XtraBars.BarButtonItem bbSaldos;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgAccesosDirectos;
        private DevExpress.XtraBars.BarButtonItem bbexportardetalle;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.DateEdit dtmfecha;
        public System.Windows.Forms.ComboBox cmbCentroCostos;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.GroupControl groupControl7;
        public DevExpress.XtraEditors.TextEdit txtTotalFactura;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        public DevExpress.XtraEditors.TextEdit txtValorIVA;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        public DevExpress.XtraEditors.TextEdit txtTotalAntesDescuento;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DevExpress.XtraEditors.GroupControl groupControl5;
        public System.Windows.Forms.ComboBox cmbConsecutivo;
        private DevExpress.XtraEditors.LabelControl labelControl15;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgAyuda;
        private DevExpress.XtraBars.BarButtonItem bbAyuda;
        private DevExpress.XtraEditors.LabelControl labelControl18;
        private DevExpress.XtraEditors.LabelControl labelControl17;
        private DevExpress.XtraEditors.LabelControl labelControl16;
        private DevExpress.XtraBars.BarButtonItem bbCerrar;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgCerrar;
        private DevExpress.XtraEditors.SimpleButton btnActualizarProveedor;
        public DevExpress.XtraEditors.TextEdit txtTotalUnidad;
        private DevExpress.XtraEditors.LabelControl labelControl20;
        public DevExpress.XtraEditors.TextEdit txtNombreProveedor;
        public DevExpress.XtraEditors.TextEdit txtIdProveedor;
        public DevExpress.XtraEditors.TextEdit txtTotalDescuento;
        private DevExpress.XtraEditors.LabelControl labelControl21;
        private DevExpress.XtraBars.BarButtonItem bbBuscar;
        private DevExpress.XtraBars.PopupControlContainer popupGridBusqueda;
        private DevExpress.XtraGrid.GridControl grdbusqueda;
        private DevExpress.XtraGrid.Views.Grid.GridView vwbusqueda;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgBusqueda;
        public DevExpress.XtraEditors.TextEdit txtDescripcionRetencion;
        public DevExpress.XtraEditors.TextEdit txtPorcentajeRetencion;
        private DevExpress.XtraEditors.LabelControl labelControl23;
        private DevExpress.XtraBars.PopupControlContainer popupGridRetencion;
        private DevExpress.XtraGrid.GridControl grdRetencion;
        private DevExpress.XtraGrid.Views.Grid.GridView vwRetencion;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        public DevExpress.XtraEditors.TextEdit txtTotalRetencion;
        private DevExpress.XtraEditors.DropDownButton dropDBRetencion;
        public DevExpress.XtraEditors.TextEdit txtCodigoRetencion;
        public DevExpress.XtraEditors.TextEdit txtvalordescuentoglobal;
        public DevExpress.XtraEditors.TextEdit txtporcdescuentoglobal;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraEditors.LabelControl labelControl22;
        public DevExpress.XtraEditors.TextEdit txtTotalReteICA;
        private DevExpress.XtraEditors.LabelControl labelControl24;
        public DevExpress.XtraEditors.TextEdit txtTotalReteIVA;
        private DevExpress.XtraEditors.CheckEdit chkcalculareteiva;
        private DevExpress.XtraBars.PopupControlContainer popdocumentosimportacion;
        private DevExpress.XtraGrid.GridControl grddocumentosimportacion;
        private DevExpress.XtraGrid.Views.Grid.GridView vwdocumentosimportacion;
        private DevExpress.XtraBars.BarButtonItem bbdocumentosimportacion;
        private DevExpress.XtraBars.BarButtonItem bbdocumentoequivalente;
        private DevExpress.XtraBars.BarButtonItem bbdeclaracionproduccion;
        private DevExpress.XtraBars.BarButtonItem bbMenuPrincipal;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgMenuPrincipal;
        private DevExpress.XtraBars.Ribbon.RadialMenu radialMenu1;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.BarButtonItem bbdocumentos;
        private DevExpress.XtraBars.PopupControlContainer popdocumentos;
        private DevExpress.XtraGrid.GridControl grddocumentosadjuntos;
        private DevExpress.XtraGrid.Views.Grid.GridView vwdocumentosadjuntos;
        private DevExpress.XtraEditors.LabelControl labelControl29;
        public DevExpress.XtraEditors.TextEdit txttotalflete;
        private DevExpress.XtraEditors.CheckEdit chkcalculareteica;
        private DevExpress.XtraBars.BarButtonItem bbexportarcontabilidad;
        private DevExpress.XtraBars.PopupControlContainer popupexportarmega;
        private DevExpress.XtraEditors.DateEdit dtmfechafin;
        private DevExpress.XtraEditors.LabelControl labelControl30;
        private DevExpress.XtraEditors.DateEdit dtmfechainicio;
        private DevExpress.XtraEditors.SimpleButton btnaceptarexportarmega;
        private DevExpress.XtraEditors.LabelControl labelControl31;
        private DevExpress.XtraBars.BarButtonItem bblotes;
        private DevExpress.XtraBars.PopupMenu popupLote;
        private DevExpress.XtraBars.BarButtonItem bbImprimirTirilla;
        public DevExpress.XtraEditors.TextEdit txtTotalIPC;
        private DevExpress.XtraEditors.LabelControl labelControl19;
        public DevExpress.XtraEditors.TextEdit txtTotalICUI;
        private DevExpress.XtraEditors.LabelControl labelControl26;
        public DevExpress.XtraEditors.TextEdit txtTotalIBUA;
        private DevExpress.XtraEditors.LabelControl labelControl25;

        // Crea CompraMercancia
        public drarolorComprasMercancia()
        {
            // InitializeComponent must run first, because every statement below uses the controls
            // it creates.
            InitializeComponent();
            // Sets the form's Tag to the string "124"; the other constructor assigns the same
            // value.
            this.Tag = "124";

            // Locks the header editors, so the form opens read-only.
            BloquearControles(true);

            grdbusqueda.Enabled = false;

            // Disables every editing, navigation, export and print button. Only Cerrar and Ayuda
            // are left enabled when this constructor is used.
            bbGuardar.Enabled = false;
            bbCancelar.Enabled = false;
            bbNuevo.Enabled = false;
            bbEditar.Enabled = false;
            bbAnular.Enabled = false;
            bbexportardetalle.Enabled = false;
            bbEditarMaterial.Enabled = false;
            bbimprimir.Enabled = false;

            bbdocumentoequivalente.Enabled = false;
            bbdocumentoequivalente.Enabled = false;
            bbSaldos.Enabled = false;
            bbexportarcontabilidad.Enabled = false;
            bbPrimero.Enabled = false;
            bbAnterior.Enabled = false;
            bbSiguiente.Enabled = false;
            bbUltimo.Enabled = false;
            bbBuscar.Enabled = false;
            bbCerrar.Enabled = true;
            bbAyuda.Enabled = true;
            dropDBRetencion.Enabled = false;
        }

        //ShowDialog
        public drarolorComprasMercancia(string paraNumero)
        {
            // Opens the form on a given document. The number goes into txtNumero before Load runs,
            // so the CargarCompra call at the end of Load picks it up.
            InitializeComponent();
            this.Tag = "124";
            txtNumero.Text = paraNumero;

            BloquearControles(true);

            // Unlike the parameterless constructor, this one leaves the buttons alone and calls
            // BloqueaMenu(false) instead.
            BloqueaMenu(false);
        }

        // Show
        private void drarolorComprasMercancia_Load(object sender, EventArgs e)
        {
            // dtUnidad is created here and disposed in the finally block.
            DataTable dtUnidad = new DataTable();
            DataTable dtRetencion = new DataTable();
            DataTable dtBodegas = new DataTable();
            DataTable dtconfiguracion = new DataTable();

            try
            {
                //CALCULARETENCIONAUTOMATICAMENTE
                gcalcularetencionautomaticamente = clsConfiguracion.SeleccionarValor("calcularetencionautomaticamente");


                // Loads the consecutives for the "CM" form key. With exactly one row it is
                // selected and SeleccionConsecutivo runs at once; with zero or several rows
                // nothing is selected and the user must choose.
                cmbConsecutivo.DataSource = clsConsecutivos.SeleccionarConsecutivosFormulario("CM");
                cmbConsecutivo.ValueMember = "IdConsecutivo";
                cmbConsecutivo.DisplayMember = "Consecutivo";
                if (cmbConsecutivo.Items.Count == 1)
                {
                    cmbConsecutivo.SelectedIndex = 0;
                    SeleccionConsecutivo();
                }
                else
                    cmbConsecutivo.SelectedIndex = -1;

                // Only active warehouses are offered. The combo starts with no selection, and that
                // stays so when there are two or more.
                dtBodegas = clsBodegas.SeleccionarActivos();
                cmbIdBodega.DataSource = dtBodegas; ;
                cmbIdBodega.ValueMember = "IdBodega";
                cmbIdBodega.DisplayMember = "Descripcion";
                cmbIdBodega.SelectedIndex = -1;

                // With zero or one active warehouse, the "idbodega" app setting decides the
                // warehouse. For example, one active warehouse plus a configured id that
                // ExisteBodega accepts gets that id selected automatically.
                if (dtBodegas.Rows.Count < 2)
                {
                    string gBodegaactual = System.Configuration.ConfigurationManager.AppSettings["idbodega"];

                    if (!clsBodegas.ExisteBodega(gBodegaactual))
                    {
                        MessageBox.Show(String.Format("La bodega {0} registrada en el Config no se encuentra registrada!", gBodegaactual), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // BeginInvoke queues Close until after this handler returns. The return
                        // skips the rest of setup, including CargarCompra, though the finally
                        // block still runs.
                        this.BeginInvoke(new MethodInvoker(this.Close));
                        return;
                    }
                    else
                    {
                        cmbIdBodega.SelectedValue = gBodegaactual;
                    }
                }


                // Cost centers are bound the same way as warehouses and start with no selection.
                cmbCentroCostos.DataSource = clsCentroCostos.SeleccionarCentroCostoActivos();
                cmbCentroCostos.ValueMember = "IdCentroCosto";
                cmbCentroCostos.DisplayMember = "CentroCosto";
                cmbCentroCostos.SelectedIndex = -1;

                // Quantity editor: a numeric mask whose decimals follow
                // drarolorLogin.NumDecimalInventario. For example, a value of 3 gives mask "c3".
                // txtTotalUnidad uses the same mask, so totals show the same precision.
                editorCantidad = new RepositoryItemTextEdit();
                editorCantidad.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                editorCantidad.Mask.EditMask = "c" + drarolorLogin.NumDecimalInventario;  
                editorCantidad.Mask.UseMaskAsDisplayFormat = true;
                txtTotalUnidad.Properties.Mask.EditMask = "c" + drarolorLogin.NumDecimalInventario;

                // Reads "numdecimales" only when a row exists and its trimmed Valor is non-blank.
                // A value of "4" makes gnumdecimales 4 and the cost mask "c4". A non-numeric value
                // makes int.Parse throw, and the catch below handles it.
                dtconfiguracion = clsConfiguracion.Seleccionar("numdecimales");
                if (dtconfiguracion.Rows.Count > 0)
                    if (!string.IsNullOrEmpty(dtconfiguracion.Rows[0]["Valor"].ToString().Trim()))
                        gnumdecimales = int.Parse(dtconfiguracion.Rows[0]["Valor"].ToString().Trim());    


                // Must follow the gnumdecimales lookup, because the mask text is built from it
                // here.
                editorCosto = new RepositoryItemTextEdit();
                editorCosto.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                editorCosto.Mask.EditMask = "c" + gnumdecimales.ToString();
                editorCosto.Mask.UseMaskAsDisplayFormat = true;

                // BloquearColumnasGrid binds the detail table that creates the vwDetalle columns,
                // and MascaraDetalle and the lookups below index those columns by name, so this
                // order is required.
                cargarrepositorios();
                BloquearColumnasGrid();

                MascaraDetalle();

                // The lot column gets a lookup over clsLotes rows, using "lote" as both value and
                // display, with an empty extra-field list.
                List<string> listaCampos = new List<string>();
                AccRepositoryItemLookUpEdit RIactualizaSeleccionarLote = new AccRepositoryItemLookUpEdit(clsLotes.SeleccionarCombobox("**NINGUNO**"), "lote", listaCampos);
                RIactualizaSeleccionarLote.ValueMember = "lote";
                RIactualizaSeleccionarLote.DisplayMember = "lote";
                vwDetalle.Columns["lote"].ColumnEdit = RIactualizaSeleccionarLote;

                // The unit column shows Descripción while storing Código. Typing is disabled, the
                // popup opens at once, and filtering matches any part of the text.
                RepositoryItemGridLookUpEdit riunidad = new RepositoryItemGridLookUpEdit();
                riunidad.DataSource = clsUnidades.SeleccionarCombobox();
                riunidad.ValueMember = "Código";
                riunidad.DisplayMember = "Descripción";
                riunidad.PopupFilterMode = DevExpress.XtraEditors.PopupFilterMode.Contains;
                riunidad.TextEditStyle = TextEditStyles.DisableTextEditor;
                riunidad.ImmediatePopup = true;
                vwDetalle.Columns["idunidad"].ColumnEdit = riunidad;


                // The delete button column and its Click handler are added only when the view has
                // no column found under the name " ". The handler is looked up in the grid's
                // repository items as "btneliminar".
                if (!vwDetalle.Columns.Contains(vwDetalle.Columns[" "]))
                {
                    General.GridBtnEliminar(vwDetalle, grdDetalle);
                    grdDetalle.RepositoryItems["btneliminar"].Click += new EventHandler(DrarolorComprasMercancia_Click);
                }

                // Serial details are fetched once at load and kept in dtSeriales for the rest of
                // the form's life.
                dtSeriales = clsSeriales.SeleccionarDetalle("***NINGUNO***");

                // The withholding grid is bound before its Codigo column is hidden, because the
                // view creates its columns only on binding.
                dtRetencion = clsImpuestos.SeleccionarImpuestosRetencion();
                grdRetencion.DataSource = dtRetencion;
                vwRetencion.Columns["Codigo"].Visible = false;

                // Enter on the cost-center editor is handled by Cmbidcentrocostos_Enter,
                // subscribed once per load.
                cmbidcentrocostos.Enter += Cmbidcentrocostos_Enter;

                // Runs last, so the combos, editors and grid columns are all in place before a
                // document is shown.
                CargarCompra(txtNumero.Text);
            }
            catch (Exception ex)
            {
                // Any failure above is shown in a modal frmErrores dialog, which is disposed after
                // it closes. The form itself stays open with whatever setup had finished.
                frmErrores ofrmErrores = new frmErrores(ex);
                ofrmErrores.BringToFront();
                ofrmErrores.ShowDialog(this);
                ofrmErrores.Dispose();
            }
            finally
            {
                dtUnidad.Dispose();
            }
        }

        /// <summary>
        /// Handler for the grid's delete button; it hands off to eliminarregistro.
        /// </summary>
        private void DrarolorComprasMercancia_Click(object sender, EventArgs e)
        {
            eliminarregistro();
        }

        #region GRID

        /// <summary>
        /// Sizes, captions and editors for the detail columns. It depends on BloquearColumnasGrid
        /// having bound the table, and on the Load handler having created editorCantidad and
        /// editorCosto first.
        /// </summary>
        public void MascaraDetalle()
        {
            vwDetalle.Columns["IdReferencia"].Width = 110;
            vwDetalle.Columns["Descripcion"].Width = 220;
            vwDetalle.Columns["Cantidad"].Width = 60;
            vwDetalle.Columns["desperdicio"].Width = 80;
            vwDetalle.Columns["CantidadTotal"].Width = 90;
            vwDetalle.Columns["IVA"].Width = 50;
            vwDetalle.Columns["Descuento"].Width = 60;
            vwDetalle.Columns["descuentounitario"].Width = 60;
            vwDetalle.Columns["IdCentroCosto"].Width = 100;
            vwDetalle.Columns["ley"].Width = 70;
            vwDetalle.Columns["peso"].Width = 70;
            vwDetalle.Columns["ipc"].Width = 70;
            vwDetalle.Columns["icui"].Width = 70;
            vwDetalle.Columns["icui"].Width = 70;

            // The captions set here replace the grid's default headers. "Valor" is shown as the
            // amount including VAT.
            vwDetalle.Columns["Valor"].Caption = "Valor Con IVA";
            vwDetalle.Columns["ipc"].Caption = "IPC";
            vwDetalle.Columns["icui"].Caption= "ICUI";
            vwDetalle.Columns["ibua"].Caption = "IBUA";
            vwDetalle.Columns["descuentounitario"].Caption = "Desc.Unit";
            vwDetalle.Columns["IdReferencia"].Caption= "Código \n Buscar con +";
            vwDetalle.Columns["idunidad"].Caption = "Unidad";
            vwDetalle.Columns["desperdicio"].Caption = "Desperdicio %";
            vwDetalle.Columns["CantidadTotal"].Caption = "Cantidad Total";

            // editorCantidad and editorCosto are single shared instances, so a mask change on one
            // affects every column that uses it.
            vwDetalle.Columns["Cantidad"].ColumnEdit = editorCantidad;
            vwDetalle.Columns["CantidadTotal"].ColumnEdit = editorCantidad;
            vwDetalle.Columns["ValorSinIVA"].ColumnEdit = editorCosto;            
            vwDetalle.Columns["SubTotal"].ColumnEdit = editorCosto;
            vwDetalle.Columns["ipc"].ColumnEdit = editorCosto;
            vwDetalle.Columns["ibua"].ColumnEdit = editorCosto;
            vwDetalle.Columns["Valor"].ColumnEdit = editorCosto;
            vwDetalle.Columns["precioventa1"].ColumnEdit = editorCosto;


            // A new percentage-style editor is built on every call. Its mask always uses two
            // decimals, whatever the inventory or money settings say.
            editorDescuento = new RepositoryItemTextEdit();
            editorDescuento.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            editorDescuento.Mask.EditMask = "c2";
            editorDescuento.Mask.UseMaskAsDisplayFormat = true;
            // MaxLength 5 limits what can be typed: "12.50" fits, while "100.00" does not.
            editorDescuento.MaxLength = 5;
            vwDetalle.Columns["IVA"].ColumnEdit = editorDescuento;
            vwDetalle.Columns["icui"].ColumnEdit = editorDescuento;
            vwDetalle.Columns["Descuento"].ColumnEdit = editorDescuento;
            // The unit discount uses the quantity editor, so it follows the inventory decimal
            // count rather than the two-decimal percentage mask.
            vwDetalle.Columns["descuentounitario"].ColumnEdit = editorCantidad;
            vwDetalle.Columns["desperdicio"].ColumnEdit = editorDescuento;

            // Cantidad Total cannot be typed into; it is made both non-editable and read-only.
            vwDetalle.Columns["CantidadTotal"].OptionsColumn.AllowEdit = false;
            vwDetalle.Columns["CantidadTotal"].OptionsColumn.ReadOnly = true;
        }

        // BloquearColumnasGRID.
        private void BloquearColumnasGrid()
        {
            // Builds the detail schema from the table clsComprasMercancia returns and adds five
            // decimal columns when they are missing. It then binds the result to grdDetalle, hides
            // the internal columns and locks the derived ones. Any exception goes to frmErrores,
            // and the grid keeps whatever had been applied up to that point.
            DataTable dt = new DataTable();
            try
            {
                dt = clsComprasMercancia.SeleccionarDetalle("**NINGUNO**");

                // Each column is added only when missing, so a query that already returns it keeps
                // its own type and position.
                if (!dt.Columns.Contains("ValorSinIVA")) dt.Columns.Add("ValorSinIVA", typeof(decimal));
                if (!dt.Columns.Contains("SubTotal")) dt.Columns.Add("SubTotal", typeof(decimal));
                if (!dt.Columns.Contains("margen")) dt.Columns.Add("margen", typeof(decimal));
                if (!dt.Columns.Contains("desperdicio")) dt.Columns.Add("desperdicio", typeof(decimal));
                if (!dt.Columns.Contains("CantidadTotal")) dt.Columns.Add("CantidadTotal", typeof(decimal));

                dt.Columns["margen"].Caption = "Margen";
                dt.Columns["desperdicio"].Caption = "Desperdicio %";
                dt.Columns["CantidadTotal"].Caption = "Cantidad Total";
               
                // Moving ValorSinIVA to ordinal 10 needs at least 11 columns; a shorter table
                // throws, and the catch block reports it.
                dt.Columns["ValorSinIVA"].SetOrdinal(10);
                // The position of Cantidad is read after the move, so it already reflects the
                // shift. If Cantidad ends up at ordinal 5, then desperdicio goes to 6 and
                // CantidadTotal to 7, right after it.
                int posicionCantidad = dt.Columns["Cantidad"].Ordinal;

                dt.Columns["desperdicio"].SetOrdinal(posicionCantidad + 1);
                dt.Columns["CantidadTotal"].SetOrdinal(posicionCantidad + 2);


                // Binding creates the vwDetalle columns; every column lookup below needs this to
                // have happened.
                grdDetalle.DataSource = dt;

                // Hides the key, document-number, source and type columns, plus unit discount,
                // weight and "ley".
                vwDetalle.Columns["ID"].Visible = false;
                vwDetalle.Columns["Numero"].Visible = false;
                vwDetalle.Columns["idfuente"].Visible = false;
                vwDetalle.Columns["tipo"].Visible = false;

                vwDetalle.Columns["descuentounitario"].Visible = false;
                vwDetalle.Columns["peso"].Visible = false;
                vwDetalle.Columns["ley"].Visible = false;

                // The lot column is hidden and locked only when ManejaLotes is exactly "NO"; any
                // other text leaves it visible and editable.
                if (drarolorLogin.ManejaLotes == "NO")
                {
                    vwDetalle.Columns["lote"].Visible = false;
                    vwDetalle.Columns["lote"].OptionsColumn.AllowEdit = false;
                }

                // The order and entry numbers, description, unit, subtotal, ICUI, IBUA and VAT
                // columns are display-only. In the grid, the user edits only the remaining
                // columns.
                vwDetalle.Columns["NumOrdenCompra"].OptionsColumn.AllowEdit = false;
                vwDetalle.Columns["NumEntradaCia"].OptionsColumn.AllowEdit = false;
                vwDetalle.Columns["SubTotal"].OptionsColumn.AllowEdit = false;
                vwDetalle.Columns["Descripcion"].OptionsColumn.AllowEdit = false;
                vwDetalle.Columns["idunidad"].OptionsColumn.AllowEdit = false;
                vwDetalle.Columns["icui"].OptionsColumn.AllowEdit = false;
                vwDetalle.Columns["ibua"].OptionsColumn.AllowEdit = false;

                vwDetalle.Columns["IVA"].OptionsColumn.AllowEdit = false;
                vwDetalle.Columns["CantidadTotal"].OptionsColumn.AllowEdit = false;
                vwDetalle.Columns["CantidadTotal"].OptionsColumn.ReadOnly = true;
            }
            catch (Exception ex)
            {
                frmErrores ofrmErrores = new frmErrores(ex);
                ofrmErrores.BringToFront();
                ofrmErrores.ShowDialog(this);
                ofrmErrores.Dispose();
            }
            finally
            {
                // dt is disposed in the finally block once binding and column setup are done, or
                // after a failure has been reported.
                dt.Dispose();
            }
        }

        #endregion
    }
}
