/*
 * Shows a ribbon form for browsing and editing remission documents: a header (number, client,
 * warehouse, salesperson, cost centre, dates) above a detail grid of lines with price, IVA,
 * discount and lot columns. Load reads the decimal setting, binds the combos, builds the grid
 * columns and loads the document named in txtNumero. BloquearControles and BloqueaMenu switch
 * between a read-only browse mode and an edit mode. New checks permissions before clearing the
 * form, Save commits the cell being edited before totalling and saving, and ValidarPermisos
 * enables Edit and Anular by the document's date. IdBodega, IdConsecutivo and gnumdecimales carry
 * state between these methods.
 */
using DevExpress.Data;
using DevExpress.Printing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraPrinting;
using SELRAZO.ReglasNegocio;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace SELRAZO.Formularios
{
    public partial class drarolorRemisiones : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region Controles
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
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage2;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgEdicion;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgNavegacion;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private GroupControl groupControl1;
        private CheckEdit chkAnulado;
        private LabelControl LabelControl4;
        /// <summary>
        /// Holds the document number, which Load passes to CargarRemision, so setting it before the
        /// form loads chooses which document is shown.
        /// </summary>
        public TextEdit txtNumero;
        private LabelControl labelControl1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private GridControl grdDetalle;
        private GridView vwDetalle;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.SplitterItem splitterItem1;
        private LabelControl labelControl6;
        public ComboBox cmbIdVendedor;
        private LabelControl labelControl3;
        public TextEdit txtIdCliente;
        private MemoEdit txtObservaciones;
        private LabelControl labelControl2;
        public TextEdit txtNombreCliente;
        private LabelControl labelControl5;
        private DateEdit dtmFecha;
        private LabelControl labelControl12;
        private DateEdit dtmFechaVencimiento;
        public ComboBox cmbConsecutivo;
        private LabelControl labelControl13;
        private GroupControl groupControl5;
        private LabelControl labelControl14;
        private DateEdit dtmFechaCreacion;
        private DevExpress.XtraBars.BarButtonItem bbImprimir;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgImpresion;
        public ComboBox cmbCentroCosto;
        private LabelControl labelControl15;
        private DevExpress.XtraBars.BarButtonItem bbAyuda;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgAyuda;
        private DevExpress.XtraBars.BarButtonItem bbCerrar;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgCerrar;
        private SimpleButton btnActualizarCliente;
        private LabelControl labelControl17;
        private LabelControl labelControl16;
        private LabelControl labelControl44;
        private GroupControl groupControl7;
        private LabelControl labelControl23;
        public TextEdit txtTotalDescuento;
        private LabelControl labelControl22;
        public TextEdit txtTotalUnidad;
        public TextEdit txtTotalFactura;
        private LabelControl labelControl11;
        public TextEdit txtValorIVA;
        private LabelControl labelControl10;
        public TextEdit txtTotalAntesDescuento;
        private LabelControl labelControl8;
        private DevExpress.XtraBars.BarButtonItem bbSaldos;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgSaldos;
        private DevExpress.XtraBars.BarButtonItem bbBuscar;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgBusqueda;
        private DevExpress.XtraBars.PopupControlContainer popupGrigBusqueda;
        private GridControl grdbusqueda;
        private GridView vwbusqueda;
        public TextEdit txtTotalImpoconsumo;
        private LabelControl labelControl9;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem bblotes;
        private DevExpress.XtraBars.PopupMenu popupLote;
        public ComboBox cmbSede;
        private LabelControl labelControl7;
        private DevExpress.XtraBars.BarButtonItem bbImprimirTirilla;
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Declaracion de Variables
        /// <summary>
        /// Consecutive that LimpiarControles reselects in cmbConsecutivo when the form is cleared
        /// for a new document.
        /// </summary>
        string IdConsecutivo = "";
        string IdCaja = "";
        /// <summary>
        /// Warehouse combo, bound in Load to the active warehouses with IdBodega as value and
        /// Descripcion as text.
        /// </summary>
        public ComboBox cmbIdBodega;
        /// <summary>
        /// Filled from the "idbodega" app setting only when there are fewer than two active
        /// warehouses; LimpiarControles reselects it on every new document, so with two or more
        /// warehouses it stays empty in this code and the combo is cleared.
        /// </summary>
        string IdBodega = "";
        DataTable gdtSerialesDocumento = new DataTable();
        /// <summary>
        /// Number of decimals in the currency masks of the price columns. It defaults to 2 and is
        /// replaced in Load by the "numdecimales" setting, which must happen before
        /// ConfiguraAnchoColumnasGrid builds the masks; a setting of 4 gives the mask "c4".
        /// </summary>
        int gnumdecimales = 2;
        #endregion

        #region Formulario

        /// <summary>
        /// With no document number the form opens fully locked: every ribbon action is disabled and
        /// only the consecutive combo can be used. The search grid is disabled too.
        /// </summary>
        public drarolorRemisiones()
        {
            InitializeComponent();
            BloquearControles(true);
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
            this.bbSaldos.Enabled = false;
            this.bbBuscar.Enabled = false;
            this.cmbConsecutivo.Enabled = true;
            this.grdbusqueda.Enabled = false;
        }
        /// <summary>
        /// Tag "82" is the form id passed to clsSeguridad.ValidarPermisos by New and
        /// ValidarPermisos, and the number put into txtNumero is the document Load loads. The form
        /// opens read-only with the navigation menu on.
        /// </summary>
        public drarolorRemisiones(string paraNumero)
        {
            InitializeComponent();
            this.Tag = "82";
            this.txtNumero.Text = paraNumero;
            BloquearControles(true);
            BloqueaMenu(false);
        }
        /// <summary>
        /// Order matters here: decimals first, then the combos, then the grid columns, then the lot
        /// editor and delete column that index those columns by name, and only then the document
        /// load and the consecutive choice. Any exception stops the remaining steps and is shown in
        /// frmErrores, the same pattern used by the other methods.
        /// </summary>
        private void drarolorRemisiones_Load(object sender, EventArgs e)
        {
            try
            {
                // A "numdecimales" value that is present but not an integer makes int.Parse throw.
                // The catch then shows the error, and no combo or grid set-up below it runs.
                DataTable dtblconfig = clsConfiguracion.Seleccionar("numdecimales");
                if (dtblconfig.Rows.Count > 0)
                    if (!string.IsNullOrEmpty(dtblconfig.Rows[0]["Valor"].ToString().Trim()))
                        gnumdecimales = int.Parse(dtblconfig.Rows[0]["Valor"].ToString().Trim());

                DataTable dtblBodegas = clsBodegas.SeleccionarActivos();
                cmbIdBodega.DataSource = dtblBodegas;
                cmbIdBodega.ValueMember = "IdBodega";
                cmbIdBodega.DisplayMember = "Descripcion";
                cmbIdBodega.SelectedIndex = -1;
                // With zero or one active warehouse the user is not asked: the app setting
                // decides. A setting naming no existing warehouse ends the form.
                if (dtblBodegas.Rows.Count < 2)
                {
                    IdBodega = ConfigurationManager.AppSettings["idbodega"];

                    //se valida que la bodega a seleccionar en el config exista en la base de datos, sino muestra mensaje y cierra forma.
                    if (!SELRAZO.ReglasNegocio.clsBodegas.ExisteBodega(IdBodega))
                    {
                        MessageBox.Show(String.Format("La bodega {0} registrada en el Config no se encuentra registrada!", IdBodega), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // Close is queued with BeginInvoke so it runs after this Load handler has
                        // returned. The return skips all remaining set-up.
                        this.BeginInvoke((MethodInvoker)this.Close);
                        return;
                    }
                    cmbIdBodega.SelectedValue = IdBodega;
                }
                // The "M" argument is passed as it stands to choose which consecutives this form
                // offers.
                cmbConsecutivo.DataSource = clsConsecutivos.SeleccionarConsecutivosFormulario("M");
                cmbConsecutivo.ValueMember = "IdConsecutivo";
                cmbConsecutivo.DisplayMember = "Consecutivo";

                cmbCentroCosto.DataSource = clsCentroCostos.SeleccionarCentroCostoActivos();
                cmbCentroCosto.ValueMember = "IdCentroCosto";
                cmbCentroCosto.DisplayMember = "CentroCosto";
                cmbCentroCosto.SelectedIndex = -1;

                cmbIdVendedor.DataSource = clsVendedores.SeleccionarActivos();
                cmbIdVendedor.ValueMember = "Documento";
                cmbIdVendedor.DisplayMember = "Nombres";
                cmbIdVendedor.SelectedIndex = -1;

                this.chkAnulado.Enabled = false;
                // Binds the empty detail table, so every column named in the lines below exists
                // before it is indexed.
                ConfiguraAnchoColumnasGrid();
                List<string> relacion = new List<string>();

                // Lot column editor listing lots from clsLotes; value and display are both the
                // "lote" field, and the relation list is passed empty.
                AccRepositoryItemLookUpEdit editor = new AccRepositoryItemLookUpEdit(clsLotes.SeleccionarCombobox("**NINGUNO**"), "lote", relacion);
                editor.ValueMember = "lote";
                editor.DisplayMember = "lote";
                vwDetalle.Columns["lote"].ColumnEdit = editor;

                // Columns[" "] gives null when there is no such column, so Contains is false and
                // the delete column is added. The test keeps a second pass from adding the column
                // again or hooking the click handler twice, which would delete twice per click.
                if (!vwDetalle.Columns.Contains(vwDetalle.Columns[" "]))
                {
                    General.GridBtnEliminar(vwDetalle, grdDetalle); //resive el gridview y el gridcontrol en el que esta sitiada la columna de eliminar
                    this.grdDetalle.RepositoryItems["btneliminar"].Click += DrarolorRemisiones_Click;
                }
                // Seeds the search grid with the result for the placeholder number, the same
                // pattern used to load an empty detail table.
                grdbusqueda.DataSource = clsRemisiones.SeleccionarFiltrado("numero='*NINGUNO*'");
                // With the parameterless constructor txtNumero is still empty here.
                CargarRemision(txtNumero.Text);

                //Llenar consecutivos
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
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this); frm.Dispose();
            }
        }

        /// <summary>
        /// Click of the grid's delete button; removes the line through eliminarregistro.
        /// </summary>
        private void DrarolorRemisiones_Click(object sender, EventArgs e)
        {
            eliminarregistro();
        }

        /// <summary>
        /// true makes the header and grid read-only, false makes them editable. txtNumero and
        /// chkAnulado stay disabled in both cases, so the number and the annulled flag are only
        /// ever set by code. dtmFechaCreacion is not touched.
        /// </summary>
        public void BloquearControles(bool bloquea)
        {
            try
            {
                if (bloquea)
                {
                    txtNumero.Enabled = false;
                    txtIdCliente.Enabled = false;
                    txtObservaciones.Properties.ReadOnly = true;
                    cmbIdBodega.Enabled = false;
                    cmbIdVendedor.Enabled = false;
                    cmbCentroCosto.Enabled = false;
                    cmbSede.Enabled = false;
                    dtmFecha.Enabled = false;
                    dtmFechaVencimiento.Enabled = false;
                    chkAnulado.Enabled = false;
                    vwDetalle.OptionsBehavior.Editable = false;
                }
                else
                {
                    txtNumero.Enabled = false;
                    txtIdCliente.Enabled = true;
                    txtObservaciones.Properties.ReadOnly = false;
                    cmbIdVendedor.Enabled = true;
                    cmbIdBodega.Enabled = true;
                    cmbCentroCosto.Enabled = true;
                    cmbSede.Enabled = true;
                    dtmFecha.Enabled = true;
                    dtmFechaVencimiento.Enabled = true;
                    chkAnulado.Enabled = false;
                    vwDetalle.OptionsBehavior.Editable = true;
                }

            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this); frm.Dispose();
            }
        }

        /// <summary>
        /// Despite its name, true turns on edit mode: Save, Cancel, Print and Saldos on, and New,
        /// Edit, Anular, navigation and search off. false turns on browse mode with the reverse
        /// set, except that Print stays on in both.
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
                    this.bbPrimero.Enabled = false;
                    this.bbAnterior.Enabled = false;
                    this.bbSiguiente.Enabled = false;
                    this.bbUltimo.Enabled = false;
                    this.bbImprimir.Enabled = true;
                    this.bbBuscar.Enabled = false;
                    this.bbSaldos.Enabled = true;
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
                    this.bbImprimir.Enabled = true;
                    this.bbBuscar.Enabled = true;
                    this.bbSaldos.Enabled = false;
                }

            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this); frm.Dispose();
            }
        }
        /// <summary>
        /// Resets only the header. The detail grid is left as it is, which is why New binds a fresh
        /// empty detail table right after calling this.
        /// </summary>
        private void LimpiarControles()
        {
            txtNumero.Text = "";
            txtObservaciones.Text = "";
            txtIdCliente.Text = "";
            txtNombreCliente.Text = "";
            // Restores the stored consecutive and warehouse instead of clearing them, so
            // consecutive documents keep the same choice.
            cmbConsecutivo.SelectedValue = IdConsecutivo; //Se selecciona el consecutivo previamente seleccionado por defecto
            cmbIdBodega.SelectedValue = IdBodega; //Se selecciona la bodega previamente seleccionada por defecto
            cmbIdVendedor.SelectedIndex = -1;
            cmbCentroCosto.SelectedIndex = -1;
            cmbSede.SelectedIndex = -1;
            dtmFecha.Text = DateTime.Now.ToShortDateString();
            dtmFechaVencimiento.Text = DateTime.Now.ToShortDateString();
            // Sets the creation date and, through the chained assignment, the document date again.
            dtmFechaCreacion.Text = dtmFecha.Text = DateTime.Now.ToShortDateString();
            chkAnulado.Checked = false;
        }
        /// <summary>
        /// Builds the detail grid's column layout by binding an empty detail table with two extra
        /// Single columns. It then sets widths and captions, hides key and bookkeeping columns,
        /// makes computed columns read-only and attaches numeric masks. New adds the same two
        /// columns the same way, so a change to the table's shape must be made in both.
        /// </summary>
        private void ConfiguraAnchoColumnasGrid()
        {
            DataTable dtbldetalle = new DataTable();
            try
            {
                dtbldetalle = clsRemisiones.SeleccionarDetalle("**NINGUNO**"); //Carga una tabla vacia
                dtbldetalle.Columns.Add("SubTotal", typeof(System.Single));
                dtbldetalle.Columns.Add("ValorSinIVA", typeof(System.Single));
                // SetOrdinal is zero-based: ValorSinIVA moves to the seventh position and the
                // columns after it shift right.
                dtbldetalle.Columns["ValorSinIVA"].SetOrdinal(6); ; //escoge la posicion 6
                grdDetalle.DataSource = dtbldetalle; //Carga datatable al grid como fuente de datos
                vwDetalle.Columns["IdReferencia"].Width = 100;
                vwDetalle.Columns["Descripcion"].Width = 300;
                vwDetalle.Columns["Valor"].Width = 100;
                vwDetalle.Columns["ValorSinIVA"].Width = 100;
                vwDetalle.Columns["IVA"].Width = 50;
                vwDetalle.Columns["Descuento"].Width = 60;
                vwDetalle.Columns["pedido"].Width = 90;
                vwDetalle.Columns["SubTotal"].Width = 100;
                vwDetalle.Columns["Valor"].Caption = "Valor Con IVA";
                vwDetalle.Columns["IdReferencia"].Caption = "IdReferencia \n Buscar con +";
                vwDetalle.Columns["ID"].Visible = false;
                vwDetalle.Columns["Numero"].Visible = false;
                vwDetalle.Columns["Placa"].Visible = false;
                vwDetalle.Columns["idfuente"].Visible = false;
                vwDetalle.Columns["Anulado"].Visible = false;

                // Lots are shown only when the company setting is anything other than "NO".
                if (drarolorLogin.ManejaLotes == "NO") //si la empresa no maneja lotes oculta la columna
                {
                    vwDetalle.Columns["lote"].Visible = false;
                    vwDetalle.Columns["lote"].OptionsColumn.ReadOnly = true;
                }
                // IVA, SubTotal, pedido and impoconsumo are read-only because the user is not
                // meant to type them.
                vwDetalle.Columns["IVA"].OptionsColumn.ReadOnly = true;
                vwDetalle.Columns["SubTotal"].OptionsColumn.ReadOnly = true;
                vwDetalle.Columns["pedido"].OptionsColumn.ReadOnly = true;
                vwDetalle.Columns["impoconsumo"].OptionsColumn.ReadOnly = true;

                // Price columns use the configured decimals. Cantidad and Descuento always use
                // two, so with gnumdecimales 0 a price shows "c0" while a quantity still shows
                // "c2".
                RepositoryItemTextEdit RipteDecimales = new RepositoryItemTextEdit();
                RipteDecimales.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                RipteDecimales.Mask.UseMaskAsDisplayFormat = true;
                RipteDecimales.Mask.EditMask = "c" + gnumdecimales.ToString();

                RepositoryItemTextEdit RipteDos = new RepositoryItemTextEdit();
                RipteDos.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                RipteDos.Mask.UseMaskAsDisplayFormat = true;
                RipteDos.Mask.EditMask = "c2";

                RepositoryItemTextEdit Ipt_porcentaje = new RepositoryItemTextEdit();
                Ipt_porcentaje.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                Ipt_porcentaje.Mask.UseMaskAsDisplayFormat = true;
                Ipt_porcentaje.Mask.EditMask = "c2";
                // A five-character limit keeps a discount to values such as 99.99.
                Ipt_porcentaje.MaxLength = 5;

                vwDetalle.Columns["Cantidad"].ColumnEdit = RipteDos;
                vwDetalle.Columns["Descuento"].ColumnEdit = Ipt_porcentaje;
                vwDetalle.Columns["Valor"].ColumnEdit = RipteDecimales;
                vwDetalle.Columns["ValorSinIVA"].ColumnEdit = RipteDecimales;
                vwDetalle.Columns["SubTotal"].ColumnEdit = RipteDecimales;

                //si el usuario logueado no puede modificar los precios muestra los valores sin edicion
                if (drarolorLogin.ModificaPrecios == false)
                {
                    vwDetalle.Columns["Valor"].OptionsColumn.AllowEdit = false;
                    vwDetalle.Columns["ValorSinIVA"].OptionsColumn.AllowEdit = false;
                }
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this); frm.Dispose();
            }
            finally
            {
                dtbldetalle.Dispose();
            }
        }

        //EVENTOS DE LOS CONTROLES
        private void bbNuevo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Creates a new document after a permission check on form Tag and user. With no
            // permission row it refuses. Group "1" skips the check. For other groups a "Nuevo"
            // flag of "False" or empty asks for a second login, which must belong to group "1";
            // any other flag value lets the user go on. Then it switches to edit mode, clears the
            // header, sets the default salesperson and binds an empty detail table.
            DataTable dtblpermisos = new DataTable();
            DataTable dtblUsuario = new DataTable();
            try
            {
                dtblpermisos = clsSeguridad.ValidarPermisos(this.Tag.ToString(), drarolorLogin.IdUsuario);
                if (dtblpermisos.Rows.Count == 0)
                {
                    MessageBox.Show("El administrador no le ha otorgado permisos para crear documentos!", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Group "1" is treated as administrator and is not checked against the "Nuevo"
                // flag.
                if (dtblpermisos.Rows[0]["IdGrupo"].ToString() != "1")
                {
                    switch (dtblpermisos.Rows[0]["Nuevo"].ToString())
                    {
                        case "False":
                        case "":
                            MessageBox.Show("El administrador no le ha otorgado permisos para crear documentos!", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            // Lets another user authorise the action. An empty id or password from
                            // that dialog cancels without a message.
                            drarolorLogin2 login2 = new drarolorLogin2();
                            login2.ShowDialog();
                            if (login2.IdUsuario == "") return;
                            if (login2.ClaveUsuario == "") return;
                            dtblUsuario = clsSeguridad.ValidarUsuario(login2.IdUsuario, login2.ClaveUsuario);
                            if (dtblUsuario.Rows.Count == 0)
                            {
                                MessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            else
                            {
                                // The authorising user must also be in group "1". Valid
                                // credentials from any other group are refused.
                                if (dtblUsuario.Rows[0]["Grupo"].ToString() != "1")
                                {
                                    MessageBox.Show("El Usuario no tiene suficientes permisos para este proceso, debe ser un usuario administrador, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                            }
                            break;
                    }
                }

                BloquearControles(false);
                BloqueaMenu(true);
                LimpiarControles();
                // The "idvendedor" app setting preselects the salesperson. If it is missing or
                // empty, the combo starts with nothing selected.
                if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["idvendedor"]))
                    cmbIdVendedor.SelectedValue = ConfigurationManager.AppSettings["idvendedor"].ToString();
                else
                    cmbIdVendedor.SelectedIndex = -1;
                // Replaces any lines still shown from the last document with an empty table shaped
                // as in ConfiguraAnchoColumnasGrid.
                DataTable dtbldetalle = clsRemisiones.SeleccionarDetalle("**NINGUNO**"); //Carga una tabla vacia
                dtbldetalle.Columns.Add("SubTotal", typeof(System.Single));
                dtbldetalle.Columns.Add("ValorSinIVA", typeof(System.Single));
                dtbldetalle.Columns["ValorSinIVA"].SetOrdinal(6); ;//escoge la posicion 6;
                grdDetalle.DataSource = dtbldetalle; //Carga datatable al grid como fuente de datos
                cmbIdBodega.Focus();
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this); frm.Dispose();
            }
            finally
            {
                dtblpermisos.Dispose();
                dtblUsuario.Dispose();
            }
        }
        /// <summary>
        /// PostEditor commits the value in the cell being typed, and UpdateCurrentRow pushes that
        /// row into the bound table. Without them Totalizar and GuardarRemision would miss the last
        /// edit.
        /// </summary>
        private void bbGuardar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            vwDetalle.PostEditor();
            vwDetalle.UpdateCurrentRow();
            Totalizar();
            GuardarRemision();
        }
        /// <summary>
        /// Enables Edit and Anular for a document dated in the current month of the current year.
        /// Older documents need the "modificadocmesanteriores" permission. The same month in an
        /// earlier year counts as older, because both year and month must match.
        /// </summary>
        private void ValidarPermisos(DateTime fechadocumento)
        {
            DataTable dtblpermisos = new DataTable();
            try
            {
                if (fechadocumento.Year == DateTime.Now.Year && fechadocumento.Month == DateTime.Now.Month)
                {
                    this.bbEditar.Enabled = true;
                    this.bbAnular.Enabled = true;
                }
                else
                {
                    // Older documents depend on the "modificadocmesanteriores" flag. Only "False"
                    // disables the buttons; any other value leaves them as they were. No
                    // permission row counts as "False".
                    dtblpermisos = clsSeguridad.ValidarPermisos(this.Tag.ToString(), drarolorLogin.IdUsuario);
                    switch (dtblpermisos.Rows.Count > 0 ? dtblpermisos.Rows[0]["modificadocmesanteriores"].ToString() : "False")
                    {
                        case "False":
                            this.bbEditar.Enabled = false;
                            this.bbAnular.Enabled = false;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this); frm.Dispose();
            }
            finally
            {
                dtblpermisos.Dispose();
            }
        }


        #endregion


    }
}
