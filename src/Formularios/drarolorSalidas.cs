/*
 * Drives a ribbon form that edits documents made of a header and a grid of materials, under the
 * sequence type "SA". Loading fills the sequence, cost-center and warehouse combos, builds the
 * grid editors and turns off every ribbon button until a sequence is chosen. The form switches
 * between a browsing state and an editing state through two toggles: BloquearControles for the
 * input fields and grid, and BloqueaMenu for the ribbon buttons. New runs a permission check keyed
 * on the form's Tag, clears the fields and rebuilds the grid, while Save commits the grid's
 * pending edit before totaling and storing. Each handler catches exceptions and shows them in a
 * modal frmErrores dialog.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Security.Principal;
using SELRAZO.ReglasNegocio;
using DevExpress.XtraGrid.Views.Grid;
using System.Configuration;
using System.Linq;
using System.Reflection;
using DevExpress.XtraEditors.Repository;
using System.Collections.Generic;
using System.Net.Http;
using DevExpress.XtraEditors.DXErrorProvider;
namespace SELRAZO.Formularios
{
    public partial class drarolorSalidas : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region "Constructor"
        public drarolorSalidas()
        {
            InitializeComponent();
            // The Tag is the form identifier that bbNuevo_ItemClick passes to
            // clsSeguridad.ValidarPermisos, so changing it changes which permission row is
            // checked.
            this.Tag = "60";
        }
        #endregion
        #region " Métodos-Funciones "
        private void drarolorSalidas_Load(object sender, System.EventArgs e)
        {
            try
            {
                // The transfer button stays visible only when the configuration value
                // "rutabasedatosempresa" is exactly the string "1"; any other value, including an
                // empty one, hides it.
                if (clsConfiguracion.SeleccionarValor("rutabasedatosempresa") != "1")
                    btnTrasladar.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                // Kept as the raw string from app settings; no parsing happens here.
                manejacostoconiva = ConfigurationManager.AppSettings["manejacostoconiva"];
                cmbConsecutivo.DataSource = clsConsecutivos.SeleccionarConsecutivosFormulario("SA");
                cmbConsecutivo.ValueMember = "IdConsecutivo";
                cmbConsecutivo.DisplayMember = "Consecutivo";
                cmbCentroCosto.DataSource = clsCentroCostos.SeleccionarCentroCostoActivos();
                cmbCentroCosto.ValueMember = "IdCentroCosto";
                cmbCentroCosto.DisplayMember = "CentroCosto";
                // Index -1 leaves the cost center unselected, so the user has to choose one
                // explicitly.
                cmbCentroCosto.SelectedIndex = -1;
                #region " Carga Bodegas "
                DataTable dt = clsBodegas.SeleccionarActivos();
                cmbIdBodega.DataSource = dt;
                cmbIdBodega.ValueMember = "IdBodega";
                cmbIdBodega.DisplayMember = "Descripcion";
                cmbIdBodega.SelectedIndex = -1;
                // With zero or one active warehouse the configured "idbodega" must exist. For
                // example, if one warehouse is active and the setting names an unregistered one,
                // the form warns and closes; otherwise that warehouse is preselected.
                if (dt.Rows.Count < 2)
                {
                    string bodegasiesa = ConfigurationManager.AppSettings["idbodega"];
                    if (!clsBodegas.ExisteBodega(bodegasiesa))
                    {
                        MessageBox.Show(string.Format("La bodega {0} registrada en el Config no se encuentra registrada!", bodegasiesa), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        // BeginInvoke queues Close to run after the Load handler returns instead
                        // of closing the form in the middle of loading, and the return skips the
                        // rest of the setup.
                        this.BeginInvoke(new MethodInvoker(this.Close));
                        return;
                    }
                    cmbIdBodega.SelectedValue = bodegasiesa;
                }
                #endregion
                chkAnulado.Enabled = false;
                #region " Configura Columnas Grid "
                // This runs before the lot and unit editors are attached, because it binds the
                // grid's data source and so creates the "lote" and "idunidad" columns that the
                // next lines index by name.
                ConfiguraColumnasGrid();
                #endregion
                AccRepositoryItemLookUpEdit riluLote;
                List<string> listalotes = new List<string>();
                // The lot lookup takes its rows from clsLotes.SeleccionarCombobox and an empty
                // list, and both its value and its display use the "lote" field.
                riluLote = new AccRepositoryItemLookUpEdit(clsLotes.SeleccionarCombobox("**NINGUNO**"), "lote", listalotes);
                riluLote.ValueMember = "lote";
                riluLote.DisplayMember = "lote";
                vwMateriales.Columns["lote"].ColumnEdit = riluLote;
                #region " Configura Columnas Grid Materiales "
                // The unit editor filters its popup by substring and opens on typing, so partial
                // text such as "caj" matches any description that contains it.
                RepositoryItemGridLookUpEdit glueUnidad = new RepositoryItemGridLookUpEdit();
                glueUnidad.DataSource = clsUnidades.SeleccionarCombobox();
                glueUnidad.ValueMember = "Código";
                glueUnidad.DisplayMember = "Descripción";
                glueUnidad.PopupFilterMode = PopupFilterMode.Contains;
                glueUnidad.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
                glueUnidad.ImmediatePopup = true;
                vwMateriales.Columns["idunidad"].ColumnEdit = glueUnidad;
                // Columns[" "] looks up a column keyed by a single space. Only when none is found
                // is the delete button added and its "btneliminar" repository item wired to
                // DrarolorSalidas_Click, so repeated setup does not attach the handler twice.
                if (!vwMateriales.Columns.Contains(vwMateriales.Columns[" "]))
                {
                    General.GridBtnEliminar(this.vwMateriales, grdMateriales);
                    grdMateriales.RepositoryItems["btneliminar"].Click += new EventHandler(DrarolorSalidas_Click);
                }
                #endregion
                // The search grid is bound to SeleccionarFiltrado2 with the filter
                // numero='*NINGUNO*' and stays disabled until later.
                grdbusqueda.DataSource = clsSalidas.SeleccionarFiltrado2("numero='*NINGUNO*'");
                // Starts in browsing state with the fields locked. Every ribbon button is then
                // switched off one by one, leaving only the sequence combo usable.
                BloquearControles(true);
                bbGuardar.Enabled = false;
                bbCancelar.Enabled = false;
                bbNuevo.Enabled = false;
                bbEditar.Enabled = false;
                bbAnular.Enabled = false;
                bbPrimero.Enabled = false;
                bbAnterior.Enabled = false;
                bbSiguiente.Enabled = false;
                bbUltimo.Enabled = false;
                bbImprimir.Enabled = false;
                bbBuscar.Enabled = false;
                cmbConsecutivo.Enabled = true;
                grdbusqueda.Enabled = false;
                // With exactly one sequence it is selected and SeleccionConsecutivo runs right
                // away. With zero or several, nothing is selected and the user must choose.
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
                frmErrores mensaje = new frmErrores(ex);
                mensaje.BringToFront();
                mensaje.ShowDialog(this);
                mensaje.Dispose();
            }
        }
        /// <summary>
        /// Click handler for the grid's delete button; it only forwards to eliminarregistro.
        /// </summary>
        void DrarolorSalidas_Click(object sender, EventArgs e)
        {
            eliminarregistro();
        }
        /// <summary>
        /// True locks every header field and makes the grid read-only; false opens them for
        /// editing. txtNumero and chkAnulado stay disabled in both cases, so the number and the
        /// voided flag are never typed by the user. Editable and ReadOnly are always set together
        /// so the grid's two edit switches never disagree.
        /// </summary>
        public void BloquearControles(bool bloquea)
        {
            try
            {
                if (bloquea)
                {
                    txtNumero.Enabled = false;
                    txtRecibe.Enabled = false;
                    txtObservaciones.Enabled = false;
                    txtCuentaCredito.Enabled = false;
                    txtCuentaDebito.Enabled = false;
                    cmbIdBodega.Enabled = false;
                    cmbCentroCosto.Enabled = false;
                    chkAnulado.Enabled = false;
                    dtmFecha.Enabled = false;
                    bbAdicionarMaterial.Enabled = false;
                    bbEditarMaterial.Enabled = false;
                    bbQuitarMaterial.Enabled = false;
                    vwMateriales.OptionsBehavior.Editable = false;
                    vwMateriales.OptionsBehavior.ReadOnly = true;
                }
                else
                {
                    txtNumero.Enabled = false;
                    txtRecibe.Enabled = true;
                    txtObservaciones.Enabled = true;
                    txtCuentaCredito.Enabled = true;
                    txtCuentaDebito.Enabled = true;
                    cmbIdBodega.Enabled = true;
                    cmbCentroCosto.Enabled = true;
                    chkAnulado.Enabled = false;
                    dtmFecha.Enabled = true;
                    bbAdicionarMaterial.Enabled = true;
                    bbEditarMaterial.Enabled = true;
                    bbQuitarMaterial.Enabled = true;
                    vwMateriales.OptionsBehavior.Editable = true;
                    vwMateriales.OptionsBehavior.ReadOnly = false;

                }
            }
            catch (Exception ex)
            {
                frmErrores mensaje = new frmErrores(ex);
                mensaje.BringToFront();
                mensaje.ShowDialog(this);
                mensaje.Dispose();
            }
        }
        /// <summary>
        /// Resets the header for a new document. The units total is set through EditValue as the
        /// number 0 because that editor has a numeric mask, while the other totals take the text
        /// "0". Both dates are set to the current moment.
        /// </summary>
        public void LimpiarControles()
        {
            txtNumero.Text = "";
            txtObservaciones.Text = "";
            txtCuentaCredito.Text = "";
            txtCuentaDebito.Text = "";
            txtRecibe.Text = "";
            txtNumTraslado.Text = "";
            txtTotalUnidades.EditValue = 0;
            txtTotalAntesDescuento.Text = "0";
            txtTotalDocumento.Text = "0";
            txtValorIVA.Text = "0";
            txtTotalImpoconsumo.Text = "0";
            txtTotalIPC.Text = "0";
            txtTotalICUI.Text = "0";
            txtTotalIBUA.Text = "0";
            dtmFecha.Text = DateTime.Now.ToString();
            dtmFechaCreacion.Text = DateTime.Now.ToString();
            chkAnulado.Checked = false;
        }
        /// <summary>
        /// The argument means editing mode: true enables only Save and Cancel, and false enables
        /// New, Edit, Print, Void, navigation and Search while disabling Save and Cancel. Help,
        /// Close, lots, ticket printing and transfer are not touched here.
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
                    bbImprimir.Enabled = false;
                    bbAnular.Enabled = false;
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
                    bbImprimir.Enabled = true;
                    bbAnular.Enabled = true;
                    bbPrimero.Enabled = true;
                    bbAnterior.Enabled = true;
                    bbSiguiente.Enabled = true;
                    bbUltimo.Enabled = true;
                    bbBuscar.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                frmErrores mensaje = new frmErrores(ex);
                mensaje.BringToFront();
                mensaje.ShowDialog(this);
                mensaje.Dispose();
            }
        }
        /// <summary>
        /// Both tables are created up front so the finally block can dispose them even when the
        /// permission query throws.
        /// </summary>
        private void bbNuevo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataTable TablaPermisos = new DataTable();
            DataTable Autorizado = new DataTable();
            try
            {
                #region " Validación Permiso "
                TablaPermisos = clsSeguridad.ValidarPermisos(this.Tag.ToString(), drarolorLogin.IdUsuario);
                // No permission row for this user and form means creation is refused outright.
                if (TablaPermisos.Rows.Count == 0)
                {
                    MessageBox.Show("El administrador no le ha otorgado permisos para crear documentos!", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // Group "1" skips the check. For other groups, a "Nuevo" value of "False" or empty
                // asks for an administrator's username and password. Any other value, such as
                // "True", falls through the switch and creation proceeds.
                if (TablaPermisos.Rows[0]["IdGrupo"].ToString() != "1")
                {
                    switch (TablaPermisos.Rows[0]["Nuevo"].ToString())
                    {
                        case "False":
                        case "":
                            MessageBox.Show("El administrador no le ha otorgado permisos para crear documentos!", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            drarolorInputBox today = new drarolorInputBox("Validación Administrador", string.Format("Ingrese un usuario Administrador "), false);
                            today.ShowDialog();
                            // An empty username cancels the override before the password prompt is
                            // shown.
                            if ((today.Valor.ToString() == ""))
                                return;
                            drarolorInputBox yesterday = new drarolorInputBox("Validación Administrador", string.Format("Ingrese la clave del usuario Administrador {0}", today.Valor.ToString()), true);
                            yesterday.ShowDialog();
                            // Creation continues only if the credentials match a user whose
                            // "Grupo" is "1". For example, valid credentials of a group "2" user
                            // get the insufficient-permission message and stop here.
                            Autorizado = clsSeguridad.ValidarUsuario(today.Valor.ToString(), yesterday.Valor.ToString());
                            if (Autorizado.Rows.Count == 0)
                            {
                                MessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }
                            else if (Autorizado.Rows[0]["Grupo"].ToString() != "1")
                            {
                                MessageBox.Show("El Usuario no tiene suficientes permisos para este proceso, debe ser un usuario administrador, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }
                            break;
                    }
                }
                #endregion
                LimpiarControles();
                // Loads the serial table for document type "SA" with the "**NINGUNO**" argument
                // into gdtSerialesDocumento, replacing the table held for the previous document.
                gdtSerialesDocumento = clsSeriales.Seleccionar("SA", "**NINGUNO**");
                // The configured warehouse is preselected only when the setting is non-empty;
                // otherwise the combo keeps its current selection.
                if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["idbodega"]))
                    cmbIdBodega.SelectedValue = ConfigurationManager.AppSettings["idbodega"];
                cmbIdBodega.Focus();
                // Opens the fields and puts the ribbon into editing state. The sequence combo is
                // then locked so the numbering cannot change while the document is being entered.
                BloquearControles(false);
                BloqueaMenu(true);
                cmbConsecutivo.Enabled = false;
                // Rebuilding the columns rebinds the grid to a fresh detail table, so rows from
                // the previous document disappear.
                ConfiguraColumnasGrid();
            }
            catch (Exception ex)
            {
                frmErrores mensaje = new frmErrores(ex);
                mensaje.BringToFront();
                mensaje.ShowDialog(this);
                mensaje.Dispose();
            }
            finally
            {
                Autorizado.Dispose();
                TablaPermisos.Dispose();
            }
        }
        /// <summary>
        /// Binds the table returned for "**NINGUNO**" as the grid's data source, so its columns
        /// define the layout. It then sets visibility, edit rights, widths and masks by column
        /// name, and any missing name would throw and end in the error dialog.
        /// </summary>
        private void ConfiguraColumnasGrid()
        {
            DataTable dtArticulos = new DataTable();
            try
            {
                dtArticulos = clsSalidas.SeleccionarDetalle("**NINGUNO**");
                // SubTotal is added when the query lacks it because the lines below index that
                // column by name.
                if (!dtArticulos.Columns.Contains("SubTotal"))
                    dtArticulos.Columns.Add("SubTotal", typeof(decimal));
                grdMateriales.DataSource = dtArticulos;
                vwMateriales.Columns["ID"].Visible = false;
                vwMateriales.Columns["Numero"].Visible = false;
                vwMateriales.Columns["IVA"].Visible = false;
                vwMateriales.Columns["Descuento"].Visible = false;
                // When lots are not handled, the lot column is hidden and also made non-editable,
                // so it cannot be changed through keyboard navigation.
                if (drarolorLogin.ManejaLotes == "NO")
                {
                    vwMateriales.Columns["lote"].Visible = false;
                    vwMateriales.Columns["lote"].OptionsColumn.AllowEdit = false;
                }
                vwMateriales.Columns["SubTotal"].OptionsColumn.AllowEdit = false;
                vwMateriales.Columns["IVA"].OptionsColumn.AllowEdit = false;
                vwMateriales.Columns["Descripcion"].OptionsColumn.AllowEdit = false;
                vwMateriales.Columns["idunidad"].OptionsColumn.AllowEdit = false;
                vwMateriales.Columns["IdReferencia"].Width = 100;
                vwMateriales.Columns["Descripcion"].Width = 250;
                vwMateriales.Columns["Valor"].Width = 100;
                vwMateriales.Columns["SubTotal"].Width = 100;
                vwMateriales.Columns["IdReferencia"].Caption = "IdReferencia \n Buscar con +";
                vwMateriales.Columns["idunidad"].Caption = "Unidad";
                vwMateriales.Columns["SubTotal"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                vwMateriales.Columns["SubTotal"].DisplayFormat.FormatString = "c2";
                // One shared editor formats every money column with the "c2" mask, which is
                // currency with two decimals. For example, 1500 shows as 1,500.00 with the
                // culture's currency symbol.
                RepositoryItemTextEdit rite3 = new RepositoryItemTextEdit();
                rite3.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                rite3.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                rite3.Mask.EditMask = "c2";
                rite3.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                rite3.Mask.UseMaskAsDisplayFormat = true;
                vwMateriales.Columns["Valor"].ColumnEdit = rite3;
                vwMateriales.Columns["impoconsumo"].ColumnEdit = rite3;
                vwMateriales.Columns["imp_ibua"].ColumnEdit = rite3;
                vwMateriales.Columns["ipc"].ColumnEdit = rite3;
                vwMateriales.Columns["imp_icui"].ColumnEdit = rite3;
                vwMateriales.Columns["IVA"].ColumnEdit = rite3;
                RepositoryItemTextEdit ritTotaliza = new RepositoryItemTextEdit();
                ritTotaliza.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                // The quantity precision comes from the inventory decimals setting. With "3",
                // Cantidad uses "n3" and shows 2.5 as 2.500, and the units total uses "c3".
                ritTotaliza.Mask.EditMask = "n" + drarolorLogin.NumDecimalInventario;
                ritTotaliza.Mask.UseMaskAsDisplayFormat = true;
                txtTotalUnidades.Properties.Mask.EditMask = "c" + drarolorLogin.NumDecimalInventario;
                vwMateriales.Columns["Cantidad"].ColumnEdit = ritTotaliza;
                // For users flagged by ocultarcostoinventario, the cost, subtotal and tax columns
                // are hidden along with the document total and its label; quantities stay visible.
                if (clsUsuario.ocultarcostoinventario(drarolorLogin.IdUsuario))
                {
                    vwMateriales.Columns["Valor"].Visible = false;
                    vwMateriales.Columns["SubTotal"].Visible = false;
                    vwMateriales.Columns["impoconsumo"].Visible = false;
                    vwMateriales.Columns["imp_ibua"].Visible = false;
                    vwMateriales.Columns["ipc"].Visible = false;
                    vwMateriales.Columns["imp_icui"].Visible = false;
                    txtTotalDocumento.Visible = false;
                    lblTotal.Visible = false;
                }
                // The tax columns are made non-editable whether or not they are visible, so the
                // user cannot type over them.
                vwMateriales.Columns["impoconsumo"].OptionsColumn.AllowEdit = false;
                vwMateriales.Columns["ipc"].OptionsColumn.AllowEdit = false;
                vwMateriales.Columns["imp_ibua"].OptionsColumn.AllowEdit = false;
                vwMateriales.Columns["imp_icui"].OptionsColumn.AllowEdit = false;
                vwMateriales.Columns["IVA"].OptionsColumn.AllowEdit = false;
            }
            catch (Exception ex)
            {
                frmErrores mensaje = new frmErrores(ex);
                mensaje.BringToFront();
                mensaje.ShowDialog(this);
                mensaje.Dispose();
            }
            finally
            {
                dtArticulos.Dispose();
            }
        }
        /// <summary>
        /// PostEditor pushes the value still in the active cell editor, and UpdateCurrentRow
        /// commits that row to the data source. Without these two calls, the last value typed would
        /// be left out of Totalizar and GuardarSalida.
        /// </summary>
        private void bbGuardar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            vwMateriales.PostEditor();
            vwMateriales.UpdateCurrentRow();
            Totalizar();
            GuardarSalida();

        }
        #endregion
        string IdConsecutivo = "";
        /// <summary>
        /// Holds the "manejacostoconiva" app setting read during load, as text.
        /// </summary>
        string manejacostoconiva = "";

        /// <summary>
        /// Holds the serial table loaded for the current document; bbNuevo replaces it with each
        /// new document.
        /// </summary>
        DataTable gdtSerialesDocumento = new DataTable();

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
        private DevExpress.XtraEditors.GroupControl groupControl1;
        public DevExpress.XtraEditors.TextEdit txtCuentaDebito;
        public DevExpress.XtraEditors.TextEdit txtCuentaCredito;
        private DevExpress.XtraEditors.CheckEdit chkAnulado;
        private DevExpress.XtraEditors.LabelControl LabelControl4;
        public DevExpress.XtraEditors.TextEdit txtNumero;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraGrid.GridControl grdMateriales;
        private DevExpress.XtraGrid.Views.Grid.GridView vwMateriales;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        public System.Windows.Forms.ComboBox cmbIdBodega;
        public DevExpress.XtraEditors.TextEdit txtRecibe;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraLayout.SplitterItem splitterItem2;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgImpresion;
        public System.Windows.Forms.ComboBox cmbCentroCosto;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DevExpress.XtraEditors.MemoEdit txtObservaciones;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.DateEdit dtmFecha;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.GroupControl groupControl8;
        public System.Windows.Forms.ComboBox cmbConsecutivo;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraBars.BarButtonItem bbImprimir;
        private DevExpress.XtraBars.BarButtonItem bbAyuda;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgAyuda;
        private DevExpress.XtraEditors.LabelControl labelControl15;
        private DevExpress.XtraBars.BarButtonItem bbCerrar;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgCerrar;
        private DevExpress.XtraBars.Alerter.AlertControl alertControlNotificaciones;
        private DevExpress.XtraEditors.GroupControl groupControl7;
        private DevExpress.XtraBars.BarButtonItem bbBuscar;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgBusqueda;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.DateEdit dtmFechaCreacion;
        private DevExpress.XtraBars.PopupMenu popupLote;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem bblotes;
        private DevExpress.XtraBars.BarButtonItem bbImprimirTirilla;
        private DevExpress.XtraBars.BarButtonItem btnTrasladar;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        public DevExpress.XtraEditors.TextEdit txtNumTraslado;
        private DevExpress.XtraBars.PopupControlContainer popupGridBusqueda;
        private DevExpress.XtraGrid.GridControl grdbusqueda;
        private DevExpress.XtraGrid.Views.Grid.GridView vwbusqueda;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        public DevExpress.XtraEditors.TextEdit txtTotalIBUA;
        private DevExpress.XtraEditors.LabelControl labelControl26;
        public DevExpress.XtraEditors.TextEdit txtTotalICUI;
        private DevExpress.XtraEditors.LabelControl labelControl25;
        public DevExpress.XtraEditors.TextEdit txtTotalIPC;
        private DevExpress.XtraEditors.LabelControl labelControl24;
        public DevExpress.XtraEditors.TextEdit txtTotalImpoconsumo;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        public DevExpress.XtraEditors.TextEdit txtTotalDocumento;
        private DevExpress.XtraEditors.LabelControl lblTotal;
        public DevExpress.XtraEditors.TextEdit txtValorIVA;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        public DevExpress.XtraEditors.TextEdit txtTotalAntesDescuento;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        public DevExpress.XtraEditors.TextEdit txtTotalUnidades;
        private DevExpress.XtraEditors.LabelControl labelControl13;

    }
}
