/*
 * Runs a ribbon form for entering, browsing, saving and voiding inventory transfers between an
 * origin and a destination warehouse. It has a header of combos, dates and read-only totals, and a
 * detail grid of references. Nothing is usable until a consecutive is committed:
 * SeleccionConsecutivo stores its id in IdConsecutivo, which navigation, search and saving all
 * read. BloquearControles (the fields) and BloqueaMenu (the ribbon buttons) switch the form
 * between browse mode and edit mode, and callers use them in matching pairs. Loads, grid edits and
 * deletions call Totalizar, which writes the header totals that GuardarTraslado parses and sends
 * to clsTraslados.Guardar together with the grid's DataTable. Nuevo, Editar and Anular check the
 * user's rights for this form's Tag and, if those are lacking, accept an administrator's
 * credentials instead.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraEditors.Mask;
 using System.Linq;

namespace SELRAZO.Formularios
{
    public partial class drarolorTrasladosBodegas : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Id of the consecutive committed in cmbConsecutivo, kept as a string and empty until
        /// SeleccionConsecutivo succeeds. The navigation and search handlers int.Parse it, so with
        /// an empty value they raise a FormatException instead of querying.
        /// </summary>
        private string IdConsecutivo = "";
        /// <summary>
        /// Serials tied to the shown document, passed unchanged to clsTraslados.Guardar. bbNuevo
        /// replaces it with a fresh query result, and CargarTraslado reloads it for the loaded
        /// number.
        /// </summary>
        private System.Data.DataTable gdtSerialesDocumento = new System.Data.DataTable();
        /// <summary>
        /// Document number received by the second constructor. Load opens that transfer when it is
        /// non-empty; otherwise the form waits for a consecutive.
        /// </summary>
        private string numero = "";
        /// <summary>
        /// Grid lookup editor whose Enter handler is attached in Load, so its popup opens as soon
        /// as it gets focus.
        /// </summary>
        DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit cmbUnidades = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
        public drarolorTrasladosBodegas()
        {
            InitializeComponent();
            // Tag is the key this form passes to clsSeguridad.ValidarPermisos and to the help
            // form, so both constructors set it after InitializeComponent.
            this.Tag = "65";
        }

        /// <summary>
        /// Opens the form directly on one transfer. The number is only stored here; it is loaded in
        /// Load, after the combos and the grid exist.
        /// </summary>
        public drarolorTrasladosBodegas(string paranumero)
        {
            InitializeComponent();
            this.Tag = "65";
            numero = paranumero;
        }

        /// <summary>
        /// Order matters in this handler. Each combo gets its data source before any value is
        /// selected. ConfiguraColumnasGrid must bind the detail table before the loteorigen and
        /// idunidad columns are looked up by name, because those columns exist only once a table is
        /// bound. An exception from any data call ends the rest of the setup.
        /// </summary>
        private void drarolorTrasladosBodegas_Load(object sender, System.EventArgs e)
        {
            try
            {

                ////Se cargan consecutivos
                cmbConsecutivo.DataSource = clsConsecutivos.SeleccionarConsecutivosFormulario("TB");
                // SelectedValue returns the IdConsecutivo column, which SeleccionConsecutivo
                // stores; the Consecutivo column is only the shown text.
                cmbConsecutivo.ValueMember = "IdConsecutivo";
                cmbConsecutivo.DisplayMember = "Consecutivo";

                //Se cargan las Bodegas
                this.cmbIdBodegaOrigen.DataSource = clsBodegas.SeleccionarActivos();
                this.cmbIdBodegaOrigen.ValueMember = "IdBodega";
                this.cmbIdBodegaOrigen.DisplayMember = "Descripcion";
                // Binding a DataSource selects the first row automatically, so this clears it. The
                // origin starts blank unless the idbodega app setting below preselects one.
                this.cmbIdBodegaOrigen.SelectedIndex = -1;

                //Se cargan los Centros de costos
                this.cmbCentroCosto.DataSource = clsCentroCostos.SeleccionarCentroCostoActivos();
                this.cmbCentroCosto.ValueMember = "IdCentroCosto";
                this.cmbCentroCosto.DisplayMember = "CentroCosto";
                this.cmbCentroCosto.SelectedIndex = -1;


                // A configured idbodega becomes the default origin warehouse, matched against the
                // IdBodega values of the list.
                if (!String.IsNullOrEmpty(System.Configuration.ConfigurationManager.AppSettings["idbodega"]))
                    this.cmbIdBodegaOrigen.SelectedValue = System.Configuration.ConfigurationManager.AppSettings["idbodega"];

                //Se cargan las Bodegas
                this.cmbIdBodegaDestino.DataSource = clsBodegas.SeleccionarActivos();
                this.cmbIdBodegaDestino.ValueMember = "IdBodega";
                this.cmbIdBodegaDestino.DisplayMember = "Descripcion";
                // Destination gets its own query result rather than the origin's table. If both
                // combos shared one table they would share a currency manager, and picking one
                // warehouse would move the other combo too.
                this.cmbIdBodegaDestino.SelectedIndex = -1;

                this.chkAnulado.Enabled = false;

                // Binds the detail table and sets captions, editors and visibility. This must come
                // before the lot and unit editors below, which look up columns it creates.
                ConfiguraColumnasGrid();
                cmbUnidades.Enter += CmbUnidades_Enter;

                ////LOTES ORIGEN
                List<string> lstSelecoinados = new List<string>();
                // Default lot editor for the loteorigen column, built from the lots query for
                // "**NINGUNO**". vwMateriales_CustomRowCellEdit replaces it per data row with that
                // row's reference lots, so this one only serves rows with negative handles, such
                // as the new-item row.
                AccRepositoryItemLookUpEdit Cmbloteorigen = new AccRepositoryItemLookUpEdit(clsLotes.SeleccionarCombobox("**NINGUNO**"), "lote", lstSelecoinados);
                Cmbloteorigen.ValueMember = "lote";
                Cmbloteorigen.DisplayMember = "lote";
                vwMateriales.Columns["loteorigen"].ColumnEdit = Cmbloteorigen;

                //Columna codigo de unidad en el detalle
                if (vwMateriales.Columns.Contains(vwMateriales.Columns["idunidad"]))
                {
                    vwMateriales.Columns["idunidad"].Caption = "Und.Med";

                    DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit searchLookUpEditUnidades = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
                    searchLookUpEditUnidades.DataSource = clsUnidades.SeleccionarCombobox();
                    searchLookUpEditUnidades.ValueMember = "Código";
                    searchLookUpEditUnidades.DisplayMember = "Descripción";
                    searchLookUpEditUnidades.PopupFilterMode = DevExpress.XtraEditors.PopupFilterMode.Contains;
                    searchLookUpEditUnidades.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
                    searchLookUpEditUnidades.ImmediatePopup = true;
                    vwMateriales.Columns["idunidad"].ColumnEdit = searchLookUpEditUnidades;
                    // The unit is filled from the reference by CargarInfoReferencia. The column
                    // therefore shows the Descripción matched on Código, but the user cannot edit
                    // it.
                    vwMateriales.Columns["idunidad"].OptionsColumn.AllowEdit = false;
                    vwMateriales.Columns["idunidad"].Caption = "Unidad";
                }

                // The delete-button column is added only when no column with field name " " exists
                // yet. Its repository item "btneliminar" is then wired to the same deletion
                // routine that the Delete key uses.
                bool eliminar = vwMateriales.Columns.Contains(vwMateriales.Columns[" "]);
                if (!eliminar)
                {
                    General.GridBtnEliminar(vwMateriales, grdMateriales);
                    this.grdMateriales.RepositoryItems["btneliminar"].Click += new System.EventHandler(this.DrarolorTrasladosBodegas_Click);
                }
                //fin codigo columnas eliminar 

                grdbusqueda.DataSource = clsTraslados.SeleccionarFiltrado("numero='*NINGUNO*'");

                // Header fields and the detail grid stay locked until Nuevo or Editar opens them.
                BloquearControles(true);

                if ((numero.Length > 0))
                {
                    // CargarTraslado calls SeleccionConsecutivo, which takes whatever consecutive
                    // the combo currently holds and enables the menu. On this path the buttons are
                    // not disabled first.
                    CargarTraslado(numero);
                }
                else
                {
                    // Se deshabilitan todos los botones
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

                    // Only the consecutive combo remains usable here. SeleccionConsecutivo
                    // re-enables the buttons and the search grid once a consecutive is committed.
                    this.cmbConsecutivo.Enabled = true;
                    this.grdbusqueda.Enabled = false;

                    // When the query returns exactly one consecutive, it is selected and applied
                    // without asking. With several, the combo starts blank and the user's choice
                    // fires SelectionChangeCommitted.
                    if (cmbConsecutivo.Items.Count == 1)
                    {
                        cmbConsecutivo.SelectedIndex = 0;
                        SeleccionConsecutivo();
                    }
                    else
                        cmbConsecutivo.SelectedIndex = -1;
                }
            }
            catch (Exception ex)
            {
                // Errors are shown modally in frmErrores, the pattern every handler in this form
                // follows. The form stays open with whatever setup finished before the exception.
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }

        }

        /// <summary>
        /// Click handler for the grid's delete button. It shares eliminarregistro with the Delete
        /// key, and eliminarregistro acts on the focused row.
        /// </summary>
        void DrarolorTrasladosBodegas_Click(object sender, EventArgs e)
        {
            eliminarregistro();
        }

        /// <summary>
        /// Passing true gives browse mode and false gives edit mode. txtNumero stays disabled in
        /// both branches, so the number changes only through saving or navigation. Callers that
        /// must keep the warehouses fixed (bbEditar, GuardarTraslado) disable those two combos
        /// again after calling this.
        /// </summary>
        public void BloquearControles(bool bloquea)
        {
            try
            {
                if (bloquea == true)
                {
                    this.txtNumero.Enabled = false;
                    this.txtObservaciones.Enabled = false;
                    this.txtCuentaCredito.Enabled = false;
                    this.txtCuentaDebito.Enabled = false;
                    this.dtmFechaCreacion.Enabled = false;
                    this.dtmfecha.Enabled = false;
                    this.chkAnulado.Enabled = false;
                    this.cmbCentroCosto.Enabled = false;
                    this.cmbIdBodegaDestino.Enabled = false;
                    this.cmbIdBodegaOrigen.Enabled = false;
                    this.grdMateriales.Enabled = false;

                }
                else
                {
                    this.txtNumero.Enabled = false;
                    this.txtObservaciones.Enabled = true;
                    this.txtCuentaCredito.Enabled = true;
                    this.txtCuentaDebito.Enabled = true;
                    this.dtmFechaCreacion.Enabled = true;
                    this.dtmfecha.Enabled = true;
                    //Se modificó chkAnulado a Disable para que no se pueda quitar chequeo al momento de Editar un traslado
                    this.chkAnulado.Enabled = false;
                    this.cmbCentroCosto.Enabled = true;
                    this.cmbIdBodegaDestino.Enabled = true;
                    this.cmbIdBodegaOrigen.Enabled = true;
                    this.grdMateriales.Enabled = true;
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
        /// Called together with BloquearControles: (false, true) when entering edit mode and (true,
        /// false) when leaving it. ValidarPermisos may turn Editar and Anular off again for older
        /// documents, so it has to run after BloqueaMenu(false).
        /// </summary>
        public void BloqueaMenu(bool bloquea)
        {
            try
            {
                if (bloquea == true)
                {
                    //Si esta bloqueado el menu el usuario esta en estado de edición o agregando
                    //Entonces se deshabilitan botones como Nuevo, Editar y Navegación (primero,Siguiente,anterior,ultimo)
                    //Y solo se habilitan bototnes que indiquen edición como guardar o cancelar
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
                }
                else
                {
                    //Si el sistema no esta en estado de edición se deshabilitan botones como Guardar y Cancelar
                    // y se habilitan botones como Nuevo,Editar y Navegación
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
        /// Resets header fields, totals and both dates to now for a new document. The warehouse
        /// combos and the detail grid are left to the caller, bbNuevo. txtTotalUnidades receives a
        /// numeric 0 through EditValue, while the other totals receive the text "0".
        /// </summary>
        public void LimpiarControles()
        {
            //Procedimiento para Inicializar Controles
            this.txtNumero.Text = "";
            this.txtObservaciones.Text = "";
            this.txtCuentaCredito.Text = "";
            this.txtCuentaDebito.Text = "";
            txtTotalUnidades.EditValue = 0;
            this.txtTotalAntesDescuento.Text = "0";
            this.txtTotalDocumento.Text = "0";
            this.txtValorIVA.Text = "0";
            this.txtTotalImpoconsumo.Text = "0";
            this.txtTotalIPC.Text = "0";
            this.txtTotalICUI.Text = "0";
            this.txtTotalIBUA.Text = "0";
            this.dtmFechaCreacion.DateTime = System.DateTime.Now;
            this.dtmfecha.DateTime = System.DateTime.Now;
            this.cmbCentroCosto.SelectedIndex = -1;
            this.chkAnulado.Checked = false;
        }

        /// <summary>
        /// Binds the detail table for "**NINGUNO**" and configures each column by field name. The
        /// query must return every field named here; otherwise the indexer yields null and the
        /// property access throws into the catch. It is called from Load and again from bbNuevo,
        /// where rebinding drops the previous document's rows.
        /// </summary>
        private void ConfiguraColumnasGrid()
        {
            System.Data.DataTable dtbDatos = new System.Data.DataTable();
            try
            {
                dtbDatos = clsTraslados.SeleccionarDetalle("**NINGUNO**");
                // SubTotal is not returned by the query. It is added as a float column so
                // Totalizar can store Valor × Cantidad per row, and CargarTraslado adds the same
                // column to its loaded table.
                dtbDatos.Columns.Add("SubTotal", typeof(float));
                grdMateriales.DataSource = dtbDatos;

                // These columns stay in the table and travel to Guardar but are hidden. Descuento
                // still enters Totalizar, and CargarInfoReferencia sets it to 0 on every new line.
                this.vwMateriales.Columns["ID"].Visible = false;
                this.vwMateriales.Columns["Numero"].Visible = false;
                this.vwMateriales.Columns["Descuento"].Visible = false;
                this.vwMateriales.Columns["idfuente"].Visible = false;
                this.vwMateriales.Columns["numerofuente"].Visible = false;
                this.vwMateriales.Columns["lotedestino"].Visible = false;
                this.vwMateriales.Columns["lotedestino"].OptionsColumn.AllowEdit = false;

                //Si no maneja lotes, se ocultan las columnas de lotes
                if (drarolorLogin.ManejaLotes == "NO")
                {
                    this.vwMateriales.Columns["loteorigen"].Visible = false;
                    this.vwMateriales.Columns["loteorigen"].OptionsColumn.AllowEdit = false;
                }

                //Si existe columnas de saldos y valor sugerido se visualizan
                if (vwMateriales.Columns.Contains(vwMateriales.Columns["saldo"]))
                {
                    this.vwMateriales.Columns["saldo"].OptionsColumn.ReadOnly = true;
                    this.vwMateriales.Columns["saldo"].OptionsColumn.AllowEdit = false;
                    this.vwMateriales.Columns["saldo"].Caption = "SaldoDisponible";
                    this.vwMateriales.Columns["saldo"].VisibleIndex = 4;
                }

                // Computed and tax columns are read-only. Their values come from the reference in
                // CargarInfoReferencia or from Totalizar, never from typing.
                this.vwMateriales.Columns["SubTotal"].OptionsColumn.AllowEdit = false;
                this.vwMateriales.Columns["idfuente"].OptionsColumn.AllowEdit = false;
                this.vwMateriales.Columns["numerofuente"].OptionsColumn.AllowEdit = false;
                this.vwMateriales.Columns["impoconsumo"].OptionsColumn.AllowEdit = false;
                this.vwMateriales.Columns["ipc"].OptionsColumn.AllowEdit = false;
                this.vwMateriales.Columns["imp_ibua"].OptionsColumn.AllowEdit = false;
                this.vwMateriales.Columns["imp_icui"].OptionsColumn.AllowEdit = false;
                this.vwMateriales.Columns["IVA"].OptionsColumn.AllowEdit = false;

                //Si existe columnas de saldos y valor sugerido se visualizan
                if (vwMateriales.Columns.Contains(vwMateriales.Columns["saldo"]))
                {
                    // This block runs only when saldo exists, so it relies on valorsugerido
                    // arriving in the same result. Format "c2" shows the value as currency with
                    // two decimals.
                    this.vwMateriales.Columns["valorsugerido"].OptionsColumn.ReadOnly = true;
                    this.vwMateriales.Columns["valorsugerido"].OptionsColumn.AllowEdit = false;
                    this.vwMateriales.Columns["valorsugerido"].Caption = "ValorSugerido";
                    this.vwMateriales.Columns["valorsugerido"].VisibleIndex = 6;
                    this.vwMateriales.Columns["valorsugerido"].DisplayFormat.FormatType = FormatType.Numeric;
                    this.vwMateriales.Columns["valorsugerido"].DisplayFormat.FormatString = "c2";
                }

                this.vwMateriales.Columns["IdReferencia"].Width = 100;
                this.vwMateriales.Columns["Descripcion"].Width = 250;
                this.vwMateriales.Columns["Valor"].Width = 100;
                this.vwMateriales.Columns["SubTotal"].Width = 100;

                this.vwMateriales.Columns["loteorigen"].Caption = "lote";
                // The caption tells users that typing + in this column opens the reference search,
                // handled by vwMateriales_CellValueChanging and the colidreferencia case.
                this.vwMateriales.Columns["IdReferencia"].Caption = "IdReferencia \n Buscar con +";

                // One editor instance is shared by SubTotal, Valor, IVA and the four tax columns,
                // with mask "c2": 1234.5 shows as currency with two decimals in the current
                // culture. Changing this object changes all seven columns.
                DevExpress.XtraEditors.Repository.RepositoryItemTextEdit CellDecimal = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
                CellDecimal.DisplayFormat.FormatType = FormatType.Numeric;
                CellDecimal.EditFormat.FormatType = FormatType.Numeric;
                CellDecimal.Mask.EditMask = "c2";
                CellDecimal.Mask.MaskType = MaskType.Numeric;
                CellDecimal.Mask.UseMaskAsDisplayFormat = true;

                vwMateriales.Columns["SubTotal"].ColumnEdit = CellDecimal;
                vwMateriales.Columns["Valor"].ColumnEdit = CellDecimal;
                vwMateriales.Columns["impoconsumo"].ColumnEdit = CellDecimal;
                vwMateriales.Columns["imp_ibua"].ColumnEdit = CellDecimal;
                vwMateriales.Columns["ipc"].ColumnEdit = CellDecimal;
                vwMateriales.Columns["imp_icui"].ColumnEdit = CellDecimal;
                vwMateriales.Columns["IVA"].ColumnEdit = CellDecimal;

                DevExpress.XtraEditors.Repository.RepositoryItemTextEdit CellDecimalCantidad = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
                CellDecimalCantidad.Mask.MaskType = MaskType.Numeric;
                // Quantity decimals follow the login value NumDecimalInventario; a value of 3
                // gives the mask "c3".
                CellDecimalCantidad.Mask.EditMask = "c" + drarolorLogin.NumDecimalInventario;
                CellDecimalCantidad.Mask.UseMaskAsDisplayFormat = true;
                vwMateriales.Columns["Cantidad"].ColumnEdit = CellDecimalCantidad;

                // The total-units box uses "n" with the same decimal count, so it shows a plain
                // number instead of the designer's "c2" currency mask.
                txtTotalUnidades.Properties.Mask.EditMask = "n" + drarolorLogin.NumDecimalInventario;

                //se oculta la columna del valor y Total para que el usuario No pueda evidenciar el costo del producto
                if (clsUsuario.ocultarcostoinventario(drarolorLogin.IdUsuario))
                {
                    // For users flagged by ocultarcostoinventario, Valor, SubTotal, the four tax
                    // columns and the document total are hidden. The values are still computed and
                    // saved; only their display changes.
                    this.vwMateriales.Columns["Valor"].Visible = false;
                    this.vwMateriales.Columns["SubTotal"].Visible = false;

                    this.vwMateriales.Columns["impoconsumo"].Visible = false;
                    this.vwMateriales.Columns["imp_ibua"].Visible = false;
                    this.vwMateriales.Columns["ipc"].Visible = false;
                    this.vwMateriales.Columns["imp_icui"].Visible = false;

                    this.txtTotalDocumento.Visible = false;
                    this.lblTotal.Visible = false;
                }


            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                dtbDatos.Dispose();
            }

        }

        /// <summary>
        /// Opens a new document after a rights check. Group "1" skips the per-action flags. For
        /// other users, a Nuevo flag of "False" or empty requires an administrator's user and
        /// password, entered in two input boxes; any other flag value lets the user continue. Only
        /// a validated user whose Grupo is "1" authorizes, and an empty user name ends the click.
        /// </summary>
        private void bbNuevo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            System.Data.DataTable dtbPermisos = new System.Data.DataTable();
            System.Data.DataTable dtbUsuarioAdmin = new System.Data.DataTable();
            try
            {
                //Se valida los permisos del Usuario
                dtbPermisos = clsSeguridad.ValidarPermisos(this.Tag.ToString(), drarolorLogin.IdUsuario);
                if (dtbPermisos.Rows.Count == 0)
                {
                    DevExpress.XtraBars.FlyoutMessageBox.Show("El administrador no le ha otorgado permisos para crear documentos!", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                //si el usuario es Administrador o no tiene permisos lo invita a autenticarse para dar permiso
                if (dtbPermisos.Rows[0]["IdGrupo"].ToString() != "1")
                {
                    switch (dtbPermisos.Rows[0]["Nuevo"].ToString())
                    {
                        case "False":
                        case "":
                            DevExpress.XtraBars.FlyoutMessageBox.Show("El administrador no le ha otorgado permisos para crear documentos!", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            //Se invita al administrador a autenticarse para autorizar
                            drarolorInputBox frmAut = new drarolorInputBox("Validación Administrador", string.Format("Ingrese un usuario Administrador "), false);
                            frmAut.ShowDialog();
                            if (frmAut.Valor.ToString() == "")
                                return;

                            drarolorInputBox frmClave = new drarolorInputBox("Validación Administrador", string.Format("Ingrese la clave del usuario Administrador {0}", frmAut.Valor.ToString()), true);
                            frmClave.ShowDialog();

                            dtbUsuarioAdmin = clsSeguridad.ValidarUsuario(frmAut.Valor.ToString(), frmClave.Valor.ToString());
                            if (dtbUsuarioAdmin.Rows.Count == 0)
                            {
                                DevExpress.XtraBars.FlyoutMessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            if (dtbUsuarioAdmin.Rows[0]["Grupo"].ToString() != "1")
                            {
                                DevExpress.XtraBars.FlyoutMessageBox.Show("El Usuario no tiene suficientes permisos para este proceso, debe ser un usuario administrador, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            break;
                    }
                }

                //Procedimiento para el Boton Nuevo
                this.BloquearControles(false);
                // Enters edit mode, with only Guardar and Cancelar active. LimpiarControles then
                // empties txtNumero, so the number sent to Guardar is empty until the document is
                // saved.
                this.BloqueaMenu(true);
                this.LimpiarControles();
                // The new document starts with a fresh serials selection, which later travels to
                // Guardar.
                gdtSerialesDocumento = clsSeriales.Seleccionar("TR", "**NINGUNO**");

                // With idbodega configured, the origin is preset; otherwise it is cleared for the
                // user. The destination is always cleared. The Focus call after both branches runs
                // in every case, leaving focus on the origin combo.
                if (!String.IsNullOrEmpty(System.Configuration.ConfigurationManager.AppSettings["idbodega"]))
                {
                    this.cmbIdBodegaOrigen.SelectedValue = System.Configuration.ConfigurationManager.AppSettings["idbodega"];
                    this.cmbIdBodegaDestino.Focus();
                }
                else
                {
                    this.cmbIdBodegaOrigen.Enabled = true;
                    this.cmbIdBodegaOrigen.SelectedIndex = -1;
                    this.cmbIdBodegaOrigen.Focus();
                }
                this.cmbIdBodegaDestino.SelectedIndex = -1;

                this.cmbIdBodegaOrigen.Focus();
                // Rebinding the empty detail table discards the previous document's rows.
                // Totalizar then writes zero into every total box.
                ConfiguraColumnasGrid();

                this.Totalizar();
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                dtbPermisos.Dispose();
                dtbUsuarioAdmin.Dispose();
            }

        }

        /// <summary>
        /// PostEditor pushes the open cell editor's value into the row, and UpdateCurrentRow
        /// commits that row to the DataTable. Without both calls, the last typed value would be
        /// missing from the totals and from the save. Totals are recomputed immediately before
        /// GuardarTraslado parses them.
        /// </summary>
        private void bbGuardar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            vwMateriales.PostEditor();
            vwMateriales.UpdateCurrentRow();
            Totalizar();
            GuardarTraslado();
        }

        /// <summary>
        /// Validates and saves the shown document; it is shared by Guardar and Anular. The checks
        /// run in order: origin chosen, destination chosen, the two different, at least one detail
        /// row. The first failure focuses the relevant combo or warns and returns with the form
        /// unchanged.
        /// </summary>
        private void GuardarTraslado()
        {
            try
            {
                //Validaciones
                if (this.cmbIdBodegaOrigen.SelectedIndex == -1)
                {
                    DevExpress.XtraBars.FlyoutMessageBox.Show("Debe seleccionar una bodega de origen de la lista!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.cmbIdBodegaOrigen.Focus();
                    return;
                }

                if (this.cmbIdBodegaDestino.SelectedIndex == -1)
                {
                    DevExpress.XtraBars.FlyoutMessageBox.Show("Debe seleccionar una bodega de destino de la lista!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.cmbIdBodegaDestino.Focus();
                    return;
                }

                // Compared as the text of SelectedValue, so origin "01" with destination "01" is
                // rejected.
                if (this.cmbIdBodegaOrigen.SelectedValue.ToString() == this.cmbIdBodegaDestino.SelectedValue.ToString())
                {
                    DevExpress.XtraBars.FlyoutMessageBox.Show("La bodega de destino no puede ser igual a la bodega de origen!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.cmbIdBodegaDestino.Focus();
                    return;
                }
                System.Data.DataTable dtmDatos = (System.Data.DataTable)grdMateriales.DataSource;
                if (dtmDatos.Rows.Count <= 0)
                {
                    DevExpress.XtraBars.FlyoutMessageBox.Show("Para guardar el documento debe insertar al menos un registro en el detalle!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                string IdCentroCosto = "";
                // Cost center is optional; with nothing selected, an empty id is sent.
                if (this.cmbCentroCosto.SelectedValue != null)
                    IdCentroCosto = this.cmbCentroCosto.SelectedValue.ToString();

                // txtNumero is empty for a document started by Nuevo and holds the loaded number
                // after editing or navigation. The seven totals are parsed back from the boxes
                // Totalizar just filled, so they match the grid at save time.
                string Numero = clsTraslados.Guardar(IdConsecutivo, this.txtNumero.Text, chkAnulado.Checked, this.cmbIdBodegaOrigen.SelectedValue.ToString(),
                    this.cmbIdBodegaDestino.SelectedValue.ToString(), IdCentroCosto, txtCuentaDebito.Text, txtCuentaCredito.Text,
                    this.txtObservaciones.Text, dtmFechaCreacion.DateTime, (System.Data.DataTable)grdMateriales.DataSource,
                    dtmfecha.DateTime, gdtSerialesDocumento, decimal.Parse(txtTotalAntesDescuento.EditValue.ToString()),
                    decimal.Parse(txtValorIVA.EditValue.ToString()), decimal.Parse(txtTotalImpoconsumo.EditValue.ToString()),
                    decimal.Parse(txtTotalIPC.EditValue.ToString()), decimal.Parse(txtTotalIBUA.EditValue.ToString()),
                    decimal.Parse(txtTotalICUI.EditValue.ToString()), decimal.Parse(txtTotalDocumento.EditValue.ToString()));

                // An empty returned number leaves the form in edit mode with the user's data
                // intact, so it can be corrected and saved again.
                if (Numero == "")
                    return;

                this.txtNumero.Text = Numero;
                // Back to browse mode. CargarTraslado reloads from the database so the screen
                // shows what was stored, and the warehouse combos are then locked.
                BloquearControles(true);
                BloqueaMenu(false);
                CargarTraslado(this.txtNumero.Text.Trim());
                this.cmbIdBodegaOrigen.Enabled = false;
                this.cmbIdBodegaDestino.Enabled = false;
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
        /// Reads the notification settings. It returns early when notificatraslado is set to
        /// anything other than "1", and continues when the setting is absent. It then reads the
        /// subject setting and the destination warehouse's Email, returning when that warehouse is
        /// not found. A DBNull Email leaves the address as an empty string.
        /// </summary>
        private void NotificarTraslado(string Numero)
        {

            //Verificar si se debe o no enviar correo electrónico
            if (!string.IsNullOrEmpty(System.Configuration.ConfigurationManager.AppSettings["notificatraslado"]))
                if (System.Configuration.ConfigurationManager.AppSettings["notificatraslado"] != "1")
                    return;

            //Se obtiene el asunto del correo electrónico
            string strasunto = "";
            if (!string.IsNullOrEmpty(System.Configuration.ConfigurationManager.AppSettings["asuntocorreotraslado"]))
                strasunto = System.Configuration.ConfigurationManager.AppSettings["asuntocorreotraslado"];

            //Se obtiene el correo de la bodega de destino
            string strEmailBodega = "";
            System.Data.DataTable dtbBodega = clsBodegas.Seleccionar(this.cmbIdBodegaDestino.SelectedValue.ToString());
            if (dtbBodega.Rows.Count == 0)
                return;
            if (!Convert.IsDBNull(dtbBodega.Rows[0]["Email"]))
                strEmailBodega = dtbBodega.Rows[0]["Email"].ToString();
            if (strEmailBodega == "")
            {
            }
        }

        /// <summary>
        /// Edit and void stay enabled for documents from the current calendar month. For older
        /// documents they are disabled only when modificadocmesanteriores reads "False", or when
        /// the permission query returns no rows.
        /// </summary>
        private void ValidarPermisos(DateTime fechadocumento)
        {
            System.Data.DataTable dtbPermisos = new System.Data.DataTable();

            try
            {
                //Se valida el mes del documento con el mes actual
                //Si son los mismos estos permisos siempre están habilitados sin admitir modificaciones
                if ((fechadocumento.Year == System.DateTime.Now.Year) && (fechadocumento.Month == System.DateTime.Now.Month))
                {
                    bbEditar.Enabled = true;
                    bbAnular.Enabled = true;
                    return;
                }

                // Si el documento es de un mes anterior se debe verificar los permisos del usuario
                dtbPermisos = clsSeguridad.ValidarPermisos(this.Tag.ToString(), drarolorLogin.IdUsuario);
                // When no permission row comes back, the expression yields "False". Any other flag
                // value leaves both buttons as BloqueaMenu last set them.
                switch (dtbPermisos.Rows.Count > 0 ? dtbPermisos.Rows[0]["modificadocmesanteriores"].ToString() : "False")
                {
                    case "False":
                        bbEditar.Enabled = false;
                        bbAnular.Enabled = false;
                        break;
                }
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                dtbPermisos.Dispose();
            }
        }

        /// <summary>
        /// Loads one transfer by number into the header and the grid. An unknown number returns
        /// without touching the screen. The order is: apply the consecutive, fill the header, bind
        /// the detail with SubTotal, total, load serials, then check edit rights by creation date.
        /// </summary>
        private void CargarTraslado(string Numero)
        {
            System.Data.DataTable dtbTraslados = new System.Data.DataTable();

            try
            {

                dtbTraslados = clsTraslados.Seleccionar(Numero);
                if (dtbTraslados.Rows.Count == 0)
                    return;

                // The consecutive comes from the combo's current selection, not from the loaded
                // document. The call also enables the browse buttons before ValidarPermisos
                // adjusts Editar and Anular.
                SeleccionConsecutivo();

                this.txtNumero.Text = dtbTraslados.Rows[0]["Numero"].ToString();
                this.cmbIdBodegaOrigen.SelectedValue = dtbTraslados.Rows[0]["IdBodegaOrigen"].ToString();
                this.cmbIdBodegaDestino.SelectedValue = dtbTraslados.Rows[0]["IdBodegaDestino"].ToString();
                this.cmbCentroCosto.SelectedValue = dtbTraslados.Rows[0]["IdCentroCosto"].ToString();
                this.txtCuentaCredito.Text = dtbTraslados.Rows[0]["CuentaCredito"].ToString();
                this.txtCuentaDebito.Text = dtbTraslados.Rows[0]["CuentaDebito"].ToString();
                // FechaCreacion must parse as a date. An empty fecha falls back to now. Anulado
                // must read as True or False for bool.Parse.
                dtmFechaCreacion.DateTime = DateTime.Parse(dtbTraslados.Rows[0]["FechaCreacion"].ToString());
                dtmfecha.DateTime = dtbTraslados.Rows[0]["fecha"].ToString() != "" ? DateTime.Parse(dtbTraslados.Rows[0]["fecha"].ToString()) : DateTime.Now;
                this.txtObservaciones.Text = dtbTraslados.Rows[0]["Observaciones"].ToString();
                this.chkAnulado.Checked = bool.Parse(dtbTraslados.Rows[0]["Anulado"].ToString());

                System.Data.DataTable dtbDetalle = clsTraslados.SeleccionarDetalle(Numero);
                // The same SubTotal column that ConfiguraColumnasGrid adds. Totalizar fills it and
                // the header totals right away.
                dtbDetalle.Columns.Add("SubTotal", typeof(float));
                grdMateriales.DataSource = dtbDetalle;
                Totalizar();

                gdtSerialesDocumento = clsSeriales.Seleccionar("TB", this.txtNumero.Text);

                // The creation date, not fecha, decides whether Editar and Anular stay enabled.
                ValidarPermisos(this.dtmFechaCreacion.DateTime);
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                dtbTraslados.Dispose();
            }
        }

        /// <summary>
        /// Discards edits. If txtNumero matches no stored transfer, as with a document started by
        /// Nuevo and never saved, the grid and fields are cleared. Otherwise the stored version is
        /// reloaded. Both paths end in browse mode.
        /// </summary>
        private void bbCancelar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            System.Data.DataTable dtbTraslados = new System.Data.DataTable();

            try
            {
                dtbTraslados = clsTraslados.Seleccionar(this.txtNumero.Text);
                if (dtbTraslados.Rows.Count == 0)
                {
                    this.grdMateriales.DataSource = clsTraslados.SeleccionarDetalle("");
                    this.LimpiarControles();
                    this.BloquearControles(true);
                    this.BloqueaMenu(false);
                    return;
                }
                this.BloquearControles(true);
                this.BloqueaMenu(false);
                this.CargarTraslado(this.txtNumero.Text);
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                dtbTraslados.Dispose();
            }
        }

        /// <summary>
        /// Loads the first transfer of the committed consecutive. When the query returns no row,
        /// the current document stays on screen.
        /// </summary>
        private void bbPrimero_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            System.Data.DataTable dtbTraslados = new System.Data.DataTable();
            try
            {
                dtbTraslados = clsTraslados.SeleccionarPrimerRegistroConsecutivo(int.Parse(IdConsecutivo));
                if (dtbTraslados.Rows.Count == 0)
                    return;

                this.txtNumero.Text = dtbTraslados.Rows[0]["Numero"].ToString();
                this.CargarTraslado(this.txtNumero.Text);
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                dtbTraslados.Dispose();
            }
        }

        /// <summary>
        /// Loads the transfer before the one in txtNumero within the consecutive. When the query
        /// returns no row, nothing changes.
        /// </summary>
        private void bbAnterior_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            System.Data.DataTable dtbTraslados = new System.Data.DataTable();
            try
            {
                dtbTraslados = clsTraslados.SeleccionarAnteriorRegistroConsecutivo(this.txtNumero.Text, int.Parse(IdConsecutivo));
                if (dtbTraslados.Rows.Count == 0)
                    return;

                this.txtNumero.Text = dtbTraslados.Rows[0]["Numero"].ToString();
                this.CargarTraslado(this.txtNumero.Text);
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                dtbTraslados.Dispose();
            }
        }

        /// <summary>
        /// Loads the transfer after the one in txtNumero within the consecutive. When the query
        /// returns no row, nothing changes.
        /// </summary>
        private void bbSiguiente_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            System.Data.DataTable dtbTraslados = new System.Data.DataTable();
            try
            {
                dtbTraslados = clsTraslados.SeleccionarSiguienteRegistroConsecutivo(this.txtNumero.Text, int.Parse(IdConsecutivo));
                if (dtbTraslados.Rows.Count == 0)
                    return;

                this.txtNumero.Text = dtbTraslados.Rows[0]["Numero"].ToString();
                this.CargarTraslado(txtNumero.Text);
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                dtbTraslados.Dispose();
            }
        }

        /// <summary>
        /// Loads the last transfer of the committed consecutive. When the query returns no row,
        /// nothing changes.
        /// </summary>
        private void bbUltimo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            System.Data.DataTable dtbTraslados = new System.Data.DataTable();
            try
            {
                dtbTraslados = clsTraslados.SeleccionarUltimoRegistroConsecutivo(int.Parse(IdConsecutivo));
                if (dtbTraslados.Rows.Count == 0)
                    return;

                this.txtNumero.Text = dtbTraslados.Rows[0]["Numero"].ToString();
                this.CargarTraslado(this.txtNumero.Text);
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                dtbTraslados.Dispose();
            }
        }

        /// <summary>
        /// Voids the shown transfer. The rights check works like Nuevo's but uses the Anular flag,
        /// and credentials come from drarolorLogin2, where both user and password must be
        /// non-empty. After a Yes answer and a non-empty reason, the reason is appended with no
        /// separator: "Recibido" plus "Error" gives "RecibidoError".
        /// </summary>
        private void bbAnular_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            System.Data.DataTable dtbPermisos = new System.Data.DataTable();
            System.Data.DataTable dtbUsuarioAdmin = new System.Data.DataTable();
            try
            {
                //Se valida los permisos del Usuario
                dtbPermisos = clsSeguridad.ValidarPermisos(this.Tag.ToString(), drarolorLogin.IdUsuario);
                if (dtbPermisos.Rows.Count == 0)
                {
                    DevExpress.XtraBars.FlyoutMessageBox.Show("El administrador no le ha otorgado permisos para anular este documento!", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                //si el usuario es Administrador o no tiene permisos lo invita a autenticarse para dar permiso
                if (dtbPermisos.Rows[0]["IdGrupo"].ToString() != "1")
                {
                    switch (dtbPermisos.Rows[0]["Anular"].ToString())
                    {
                        case "False":
                        case "":
                            DevExpress.XtraBars.FlyoutMessageBox.Show("El administrador no le ha otorgado permisos para anular este documento!", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            drarolorLogin2 frmAut = new drarolorLogin2();
                            frmAut.ShowDialog();

                            if (frmAut.IdUsuario == "")
                                return;
                            if (frmAut.ClaveUsuario == "")
                                return;

                            dtbUsuarioAdmin = clsSeguridad.ValidarUsuario(frmAut.IdUsuario, frmAut.ClaveUsuario);
                            if (dtbUsuarioAdmin.Rows.Count == 0)
                            {
                                DevExpress.XtraBars.FlyoutMessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            if (dtbUsuarioAdmin.Rows[0]["Grupo"].ToString() != "1")
                            {
                                DevExpress.XtraBars.FlyoutMessageBox.Show("El Usuario no tiene suficientes permisos para este proceso, debe ser un usuario administrador, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            break;
                    }
                }

                if (DevExpress.XtraBars.FlyoutMessageBox.Show(string.Format("¿Desea anular el traslado{0} ?", this.txtNumero.Text), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                    return;

                //Procedimiento para el Boton Anular
                drarolorInputBox frm = new drarolorInputBox(this.Text, "Ingrese el motivo por el cual desea anular el documento");
                frm.ShowDialog();
                if (frm.Valor == null || frm.Valor == "")
                    return;

                this.txtObservaciones.Text += frm.Valor.ToString();
                // The whole document is re-saved through GuardarTraslado with Anulado set, so its
                // validations apply. If the save is rejected, the reload that follows restores the
                // stored Anulado flag and observations from the database.
                this.chkAnulado.Checked = true;
                GuardarTraslado();
                CargarTraslado(this.txtNumero.Text);
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                dtbPermisos.Dispose();
                dtbUsuarioAdmin.Dispose();
            }

        }

        /// <summary>
        /// Opens the loaded transfer for editing. The rights check works like Anular's but uses the
        /// Editar flag. A document must be loaded and not voided. Both warehouse combos stay locked
        /// in edit mode, so an existing transfer's warehouses cannot be changed here.
        /// </summary>
        private void bbEditar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            System.Data.DataTable dtbPermisos = new System.Data.DataTable();
            System.Data.DataTable dtbUsuarioAdmin = new System.Data.DataTable();

            try
            {
                //Se valida los permisos del Usuario
                dtbPermisos = clsSeguridad.ValidarPermisos(this.Tag.ToString(), drarolorLogin.IdUsuario);
                if (dtbPermisos.Rows.Count == 0)
                {
                    DevExpress.XtraBars.FlyoutMessageBox.Show("El administrador no le ha otorgado permisos para editar este documento!", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                //si el usuario es Administrador o no tiene permisos lo invita a autenticarse para dar permiso
                if (dtbPermisos.Rows[0]["IdGrupo"].ToString() != "1")
                {
                    switch (dtbPermisos.Rows[0]["Editar"].ToString())
                    {
                        case "False":
                        case "":
                            DevExpress.XtraBars.FlyoutMessageBox.Show("El administrador no le ha otorgado permisos para editar este documento!", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            drarolorLogin2 frmAut = new drarolorLogin2();
                            frmAut.ShowDialog();

                            if (frmAut.IdUsuario == "")
                                return;
                            if (frmAut.ClaveUsuario == "")
                                return;

                            dtbUsuarioAdmin = clsSeguridad.ValidarUsuario(frmAut.IdUsuario, frmAut.ClaveUsuario);
                            if (dtbUsuarioAdmin.Rows.Count == 0)
                            {
                                DevExpress.XtraBars.FlyoutMessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            if (dtbUsuarioAdmin.Rows[0]["Grupo"].ToString() != "1")
                            {
                                DevExpress.XtraBars.FlyoutMessageBox.Show("El Usuario no tiene suficientes permisos para este proceso, debe ser un usuario administrador, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            break;
                    }
                }

                //Procedimiento para el Boton Editar
                if (this.txtNumero.Text.Trim() == "")
                {
                    DevExpress.XtraBars.FlyoutMessageBox.Show("Debe seleccionar primero un traslado para editarlo!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (this.chkAnulado.Checked)
                {
                    DevExpress.XtraBars.FlyoutMessageBox.Show("No se puede editar un traslado anulado", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                BloquearControles(false);
                BloqueaMenu(true);
                this.cmbIdBodegaOrigen.Enabled = false;
                this.cmbIdBodegaDestino.Enabled = false;

            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                dtbPermisos.Dispose();
                dtbUsuarioAdmin.Dispose();
            }

        }

        /// <summary>
        /// Fills the focused grid row from the code typed in IdReferencia. It returns true when the
        /// row was filled. It returns false after a warning or an error, clearing code and
        /// description when the reference is unknown or inactive. An origin warehouse is required
        /// because SeleccionarCompras takes it as a parameter.
        /// </summary>
        private bool CargarInfoReferencia()
        {
            System.Data.DataTable dtbReferencias = new System.Data.DataTable();

            try
            {

                //validacion de bodega en el header
                if (this.cmbIdBodegaOrigen.SelectedIndex == -1)
                {
                    DevExpress.XtraBars.FlyoutMessageBox.Show("Debe seleccionar la bodega antes de agregar una referencia o editarla!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.cmbIdBodegaOrigen.Focus();
                    return false;
                }

                System.Data.DataRow dtrMateriales = this.vwMateriales.GetDataRow(this.vwMateriales.FocusedRowHandle);
                dtbReferencias = clsReferencias.SeleccionarCompras(dtrMateriales["IdReferencia"].ToString(), cmbIdBodegaOrigen.SelectedValue.ToString());

                //si la referencia tiene varias coincidencias en codbarras abre ventana de selccion de referencia
                if (dtbReferencias.Rows.Count > 1)
                {
                    drarolorReferenciasCodigoBarras frmreferencias = new drarolorReferenciasCodigoBarras(dtrMateriales["IdReferencia"].ToString(), drarolorReferenciasCodigoBarras.Tipo.codigobarras);
                    frmreferencias.ShowDialog();
                    dtrMateriales["IdReferencia"] = frmreferencias.CodigoRetornado;
                    dtbReferencias = clsReferencias.SeleccionarFacturacion(dtrMateriales["IdReferencia"].ToString());
                    frmreferencias.Dispose();
                }


                //Si no existe la referencia se borran los datos de la fila actual
                if (dtbReferencias.Rows.Count == 0)
                {
                    DevExpress.XtraBars.FlyoutMessageBox.Show("La referencia ingresada no existe, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtrMateriales["IdReferencia"] = "";
                    dtrMateriales["Descripcion"] = "";
                    return false;
                }

                //Si existe la referencia pero esta inactiva se borran los datos de la fila actual
                if (dtbReferencias.Rows[0]["Estado"].ToString() == "False")
                {
                    DevExpress.XtraBars.FlyoutMessageBox.Show("La referencia ingresada se encuentra inactiva, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtrMateriales["IdReferencia"] = "";
                    dtrMateriales["Descripcion"] = "";
                    return false;
                }

                //Se actualizan los datos en la fila actual
                if (dtrMateriales["ID"].ToString() == "")
                {
                    // A row id is generated once: "_" followed by a GUID with dashes removed,
                    // uppercased, 33 characters in all. An existing ID, as on a loaded line, is
                    // kept.
                    dtrMateriales["ID"] = "_" + Guid.NewGuid().ToString().Replace("-", "").ToUpper();
                }

                dtrMateriales["IdReferencia"] = dtbReferencias.Rows[0]["IdReferencia"].ToString();
                dtrMateriales["Descripcion"] = dtbReferencias.Rows[0]["Referencia"].ToString();
                // Every reload of a reference resets Cantidad to 1 and Descuento to 0 and takes
                // Valor from the reference's Costo, overwriting what the row held. Empty tax
                // fields from the reference become 0.
                dtrMateriales["Cantidad"] = double.Parse("1");
                dtrMateriales["ipc"] = decimal.Parse(dtbReferencias.Rows[0]["ipc"].ToString() == "" ? "0" : dtbReferencias.Rows[0]["ipc"].ToString());
                dtrMateriales["imp_icui"] = decimal.Parse(dtbReferencias.Rows[0]["imp_icui"].ToString() == "" ? "0" : dtbReferencias.Rows[0]["imp_icui"].ToString());
                dtrMateriales["imp_ibua"] = decimal.Parse(dtbReferencias.Rows[0]["imp_ibua"].ToString() == "" ? "0" : dtbReferencias.Rows[0]["imp_ibua"].ToString());
                dtrMateriales["IVA"] = dtbReferencias.Rows[0]["IVA"].ToString() == "" ? 0 : decimal.Parse(dtbReferencias.Rows[0]["IVA"].ToString());
                dtrMateriales["impoconsumo"] = dtbReferencias.Rows[0]["impoconsumo"].ToString() == "" ? 0 : decimal.Parse(dtbReferencias.Rows[0]["impoconsumo"].ToString());

                dtrMateriales["Valor"] = decimal.Parse(dtbReferencias.Rows[0]["Costo"].ToString());
                dtrMateriales["Descuento"] = decimal.Parse("0");
                dtrMateriales["idunidad"] = dtbReferencias.Rows[0]["idunidad"].ToString();

                // Totals include the new line before the method returns.
                Totalizar();
                if (dtbReferencias.Rows[0]["manejaseriales"].ToString() == "")
                    dtbReferencias.Rows[0]["manejaseriales"] = false;
                return true;

            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
                return false;
            }
            finally
            {
                dtbReferencias.Dispose();
            }
        }

        /// <summary>
        /// Walks every detail row, recomputes each line's SubTotal and the header totals, and
        /// returns the document total, or 0 after an error. Blank Valor and tax cells are written
        /// back as "0" so the parses that follow succeed.
        /// </summary>
        private decimal Totalizar()
        {
            DataRow drw;
            System.Data.DataTable dtbDatos = new System.Data.DataTable();
            
            try
            {
                // Commits the row being edited so the loop sees its latest values.
                vwMateriales.UpdateCurrentRow();

                decimal totalantesdcto = 0;
                decimal totaldctoitem = 0;
                decimal totalconlaniva = 0;
                decimal totalitem = 0;
                decimal valoriva = 0;
                decimal totaldeunidades = 0;
                decimal subtotal = 0;

                decimal impoconsumo = 0;
                decimal icui = 0;
                decimal ibua = 0;
                decimal totaldesc = 0;

                decimal ipcTotal = 0;
                decimal icuiTotal = 0;
                decimal ibuaTotal = 0;

                dtbDatos = (System.Data.DataTable)grdMateriales.DataSource;
                for (int i = 0; i < dtbDatos.Rows.Count; i++)
                {
                    drw = dtbDatos.Rows[i];

                    if (drw == null)
                        break;

                    if (drw["Valor"].ToString() == "")
                        drw["Valor"] = "0";

                    if (drw["IVA"].ToString() == "")
                        drw["IVA"] = "0";

                    if (drw["impoconsumo"].ToString() == "")
                        drw["impoconsumo"] = "0";

                    if (drw["ipc"].ToString() == "")
                        drw["ipc"] = "0";

                    if (drw["imp_ibua"].ToString() == "")
                        drw["imp_ibua"] = "0";

                    if (drw["imp_icui"].ToString() == "")
                        drw["imp_icui"] = "0";

                    // Per row, totalitem = Valor × Cantidad, and totaldctoitem applies the
                    // percentage in Descuento. Example: Valor 1000, Cantidad 3, Descuento 10 give
                    // totalitem 3000 and totaldctoitem -1 × 3000 × 10 / 100 + 3000 = 2700.
                    totalitem = decimal.Parse(drw["Valor"].ToString()) * decimal.Parse(drw["Cantidad"].ToString());
                    totaldctoitem = (decimal.MinusOne * totalitem * decimal.Parse(drw["Descuento"].ToString()) / 100) + totalitem;
                    totalantesdcto += totaldctoitem;

                    // IVA, impoconsumo and ICUI are percentages of the discounted amount: IVA 19
                    // and impoconsumo 8 on 2700 add 513 and 216. totalconlaniva collects only IVA
                    // and totaldesc only impoconsumo, whatever their names say.
                    valoriva = totaldctoitem * (decimal.Parse(drw["IVA"].ToString()) / 100);
                    totalconlaniva += valoriva; //iva

                    impoconsumo = totaldctoitem * (decimal.Parse(drw["impoconsumo"].ToString()) / 100);
                    totaldesc += impoconsumo;   //valor impoconsumo

                    icui = totaldctoitem * (decimal.Parse(drw["imp_icui"].ToString()) / 100);
                    icuiTotal += icui;   //Valor icui

                    //la ibua es una cantidad y no porcentaje
                    ibua = decimal.Parse(drw["Cantidad"].ToString()) * decimal.Parse(drw["imp_ibua"].ToString());
                    ibuaTotal += ibua;  //Valor ibua

                    if (drw["SubTotal"].ToString() == "")
                        drw["SubTotal"] = "0";

                    // IPC is also an amount per unit, like IBUA: Cantidad 3 with ipc 20 adds 60,
                    // and with imp_ibua 50 the IBUA adds 150.
                    ipcTotal += decimal.Parse(drw["Cantidad"].ToString()) * decimal.Parse(drw["ipc"].ToString()); //ipc                    

                    // SubTotal stores the undiscounted Valor × Cantidad, 3000 in the example. The
                    // Subtotal box shows the sum of these values, while the document total below
                    // uses the discounted sum.
                    drw["SubTotal"] = totalitem;
                    subtotal += decimal.Parse(drw["SubTotal"].ToString());
                    totaldeunidades += decimal.Parse(drw["Cantidad"].ToString());
                } //encabezado para los campos de total

                // Totals round half away from zero to whole units: 512.5 becomes 513 and -0.5
                // becomes -1. The units total is not rounded.
                subtotal = Math.Round(subtotal, MidpointRounding.AwayFromZero);
                totalantesdcto = Math.Round(totalantesdcto, MidpointRounding.AwayFromZero);
                totalconlaniva = Math.Round(totalconlaniva, MidpointRounding.AwayFromZero);
                totaldesc = Math.Round(totaldesc, MidpointRounding.AwayFromZero);
                ibuaTotal = Math.Round(ibuaTotal, MidpointRounding.AwayFromZero);
                icuiTotal = Math.Round(icuiTotal, MidpointRounding.AwayFromZero);
                
                txtTotalUnidades.EditValue = totaldeunidades;
                txtTotalAntesDescuento.EditValue = subtotal;//Subtotal
                txtValorIVA.EditValue = totalconlaniva;//iva
                txtTotalImpoconsumo.EditValue = totaldesc;
                txtTotalIPC.EditValue = Math.Round(ipcTotal, MidpointRounding.AwayFromZero);
                txtTotalICUI.EditValue = icuiTotal;
                txtTotalIBUA.EditValue = ibuaTotal;

                // Document total = discounted sum + IVA + impoconsumo + IBUA + ICUI + IPC, each
                // rounded. For the example that is 2700 + 513 + 216 + 150 + 0 + 60 = 3639, while
                // the Subtotal box shows 3000.
                txtTotalDocumento.EditValue = totalantesdcto + decimal.Parse(txtValorIVA.EditValue.ToString()) + totaldesc + ibuaTotal + icuiTotal + Math.Round(ipcTotal, MidpointRounding.AwayFromZero);
                return decimal.Parse(txtTotalDocumento.EditValue.ToString());

            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
                return 0;
            }
            finally
            {
                drw = null;
                dtbDatos.Dispose();
            }

        }

        private void bbImprimir_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ImprimirTraslado();
        }

        /// <summary>
        /// Opens the transfer report modally for the shown number. It does nothing while txtNumero
        /// is empty, as with a document started by Nuevo and not yet saved.
        /// </summary>
        private void ImprimirTraslado()
        {
            try
            {
                if (txtNumero.Text == "")
                    return;

                drarolorReporteTrasladoInventario frmInforme = new drarolorReporteTrasladoInventario(this.txtNumero.Text);
                frmInforme.StartPosition = FormStartPosition.CenterScreen;
                frmInforme.BringToFront();
                frmInforme.ShowDialog();
                frmInforme.Dispose();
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
        /// The search is done in the database. The auto-filter row's criteria are turned into a
        /// DataSet-style where clause and re-queried within the committed consecutive, replacing
        /// the grid's data on each filter change. int.Parse needs a consecutive to have been
        /// committed.
        /// </summary>
        private void vwbusqueda_ColumnFilterChanged(object sender, EventArgs e)
        {
            DevExpress.Data.Filtering.CriteriaOperator criteria = this.vwbusqueda.ActiveFilterCriteria;
            var sql = DevExpress.Data.Filtering.CriteriaToWhereClauseHelper.GetDataSetWhere(criteria);
            grdbusqueda.DataSource = clsTraslados.SeleccionarFiltradoConsecutivo(sql, int.Parse(IdConsecutivo));
            vwbusqueda.RefreshData();
        }

        private void vwbusqueda_DoubleClick(object sender, EventArgs e)
        {
            // Ignored while Guardar is enabled, which means edit mode, so a double click cannot
            // replace unsaved edits with another document.
            if (this.bbGuardar.Enabled)
                return;
            DataRow drwBusqueda = vwbusqueda.GetDataRow(this.vwbusqueda.FocusedRowHandle);
            if (drwBusqueda == null)
                return;
            CargarTraslado(drwBusqueda["Numero"].ToString());
        }

        private void cmbConsecutivo_SelectionChangeCommitted(object sender, EventArgs e)
        {
            SeleccionConsecutivo();
        }

        /// <summary>
        /// With no selection, it warns and clears IdConsecutivo. Otherwise it enables the ribbon,
        /// the browse buttons and the search grid, stores the id and locks the combo. Nothing in
        /// this form re-enables the combo, so the consecutive stays fixed afterwards.
        /// </summary>
        private void SeleccionConsecutivo()
        {
            try
            {
                if (cmbConsecutivo.SelectedValue == null)
                {
                    DevExpress.XtraBars.FlyoutMessageBox.Show("Debe seleccionar un consecutivo válido de la lista!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.IdConsecutivo = "";
                    cmbConsecutivo.Focus();
                    return;
                }

                this.ribbon.Enabled = true;
                BloqueaMenu(false);
                this.grdbusqueda.Enabled = true;
                IdConsecutivo = cmbConsecutivo.SelectedValue.ToString();
                cmbConsecutivo.Enabled = false;

            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        private void bbAyuda_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Opens the help form keyed by this form's Tag, without blocking the form.
            drarolorCapacitacion frm = new drarolorCapacitacion(this.Tag.ToString()); frm.Show(); return;
        }

        private void bbCerrar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Close();
        }

        private void grdMateriales_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+C copies the focused cell's display text. Empty text is skipped because
            // Clipboard.SetText throws on an empty string. Setting Handled stops the default copy.
            if (e.Control && e.KeyCode == Keys.C)
            {
                if (!string.IsNullOrEmpty(vwMateriales.GetFocusedDisplayText()))
                    Clipboard.SetText(vwMateriales.GetFocusedDisplayText());
                e.Handled = true;
            }
        }

        /// <summary>
        /// Reacts to committed cell edits. Without an origin warehouse, the row's code is cleared
        /// and nothing else runs. The switch uses the column Name lower-cased, so designer names
        /// such as colIdReferencia match "colidreferencia".
        /// </summary>
        private void vwMateriales_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            System.Data.DataTable dtbDatos = new System.Data.DataTable();
            try
            {
                vwMateriales.PostEditor();

                DataRow dtrMateriales = this.vwMateriales.GetDataRow(e.RowHandle);
                if (cmbIdBodegaOrigen.SelectedValue == null)
                {
                    DevExpress.XtraBars.FlyoutMessageBox.Show("Debe seleccionar una bodega de origen para poder continuar, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbIdBodegaOrigen.Focus();
                    dtrMateriales["IdReferencia"] = "";
                    return;
                }
                switch (e.Column.Name.ToLower())
                {

                    case "colidreferencia":
                        // A "+" opens the reference search. When it returns no table, nothing is
                        // added. When it returns no single selection, the code cell is cleared.
                        if (e.Value.ToString() == "+")
                        {
                            drarolorBusqueda frmDatos = new drarolorBusqueda("inventarioinsumos", "Traslados de Inventario: Búsqueda de referencias", "");
                            frmDatos.ShowDialog();

                            DataRow drSelecReferencia = frmDatos.drRegistroSeleccionado;
                            dtbDatos = frmDatos.drRegistrosSeleccionados;

                            frmDatos.Dispose();
                            if (dtbDatos == null)
                                break;

                            if (drSelecReferencia == null)
                            {
                                dtrMateriales["IdReferencia"] = "";
                                return;
                            }

                            // Each selected reference goes into the new-item row when no editor is
                            // open or the editor had no previous value, and into the changed row
                            // otherwise. CargarInfoReferencia fills it and AddNewRow prepares the
                            // next one, so choosing three references fills three rows; a failed
                            // fill stops the loop.
                            for (int i = 0; i < dtbDatos.Rows.Count; i++)
                            {
                                //Se valida si son varias referencias se continua en la fila actual
                                // e insertan nuevas filas después de la seleccionada
                                if (vwMateriales.ActiveEditor == null || vwMateriales.ActiveEditor.OldEditValue == null)
                                    this.vwMateriales.SetRowCellValue(GridControl.NewItemRowHandle, this.vwMateriales.Columns["IdReferencia"], dtbDatos.Rows[i]["IdReferencia"].ToString());
                                else
                                    this.vwMateriales.SetRowCellValue(e.RowHandle, this.vwMateriales.Columns["IdReferencia"], dtbDatos.Rows[i]["IdReferencia"].ToString());

                                if (!CargarInfoReferencia())
                                    return;

                                grdMateriales.RefreshDataSource();
                                vwMateriales.AddNewRow();

                            }

                            //Se actualiza y se coloca fila en edición  y se borra fila siguiente que no existe (vacia)
                            vwMateriales.CancelUpdateCurrentRow();
                            // Focus returns to IdReferencia so the next code can be typed straight
                            // away.
                            vwMateriales.FocusedColumn = vwMateriales.Columns["IdReferencia"];

                        }
                        else
                        {
                            //Se consulta información en la referencia indicada
                            if (!CargarInfoReferencia())
                            {
                                // The refocus is posted with BeginInvoke so it runs after the grid
                                // finishes handling this change, reopening the IdReferencia editor
                                // for the user to retype the code.
                                grdMateriales.BeginInvoke(new MethodInvoker((() => { this.vwMateriales.FocusedColumn = this.vwMateriales.Columns["IdReferencia"]; this.vwMateriales.ShowEditor(); })));
                                return;
                            }
                        }
                        break;

                    case "colcantidad":
                        DataRow dtrCantidad = this.vwMateriales.GetDataRow(this.vwMateriales.FocusedRowHandle);
                        if (dtrCantidad == null)
                            return;
                        // A quantity of zero or less only warns and skips the totals; ValidateRow
                        // then rejects the row with the same text.
                        if (decimal.Parse(e.Value.ToString()) <= 0)
                        {
                            DevExpress.XtraBars.FlyoutMessageBox.Show("La cantidad ingresada debe ser mayor a cero!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        Totalizar();
                        break;

                    case "colvalor":
                        Totalizar();
                        break;


                }
                vwMateriales.PostEditor();
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                dtbDatos.Dispose();
            }

        }

        /// <summary>
        /// Typing + in IdReferencia sends Enter at once. That commits the value, so
        /// CellValueChanged opens the search without the user pressing Enter. Other columns and
        /// values pass through untouched.
        /// </summary>
        private void vwMateriales_CellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            if (e.Column.FieldName.ToLower() != "idreferencia") return;
            if (e.Value.ToString().Trim() != "+") return;
            System.Windows.Forms.SendKeys.Send("{ENTER}");
        }

        private void vwMateriales_CustomRowCellEdit(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
        {
            try
            {
                // Negative handles, such as the new-item row, keep the column editor set in Load.
                if (e.RowHandle < 0) return;
                switch (e.Column.FieldName)
                {
                    // For data rows, loteorigen gets a new lot list built from that row's
                    // IdReferencia, so each row offers only its own reference's lots. The editor
                    // is rebuilt on every request, and this is skipped when the company does not
                    // manage lots.
                    case "loteorigen":
                        if (drarolorLogin.ManejaLotes == "NO") return;
                        DevExpress.XtraGrid.Views.Grid.GridView viewlote = sender as DevExpress.XtraGrid.Views.Grid.GridView;
                        string lotereferencia = viewlote.GetRowCellValue(e.RowHandle, viewlote.Columns["IdReferencia"]).ToString();
                        List<string> lstSelecoinadoslote = new List<string>();
                        AccRepositoryItemLookUpEdit CmbRepositoryItemlote = new AccRepositoryItemLookUpEdit(clsLotes.SeleccionarCombobox(lotereferencia), "lote", lstSelecoinadoslote);
                        CmbRepositoryItemlote.ValueMember = "lote";
                        CmbRepositoryItemlote.DisplayMember = "lote";
                        e.RepositoryItem = CmbRepositoryItemlote;
                        break;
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
        /// Opens the lookup popup as soon as the lot editor gets focus, so the list shows without a
        /// click.
        /// </summary>
        private void Cmbloteorigen_Enter(object sender, EventArgs e)
        {
            (sender as DevExpress.XtraEditors.GridLookUpEdit).ShowPopup();
        }

        private void Cmblotedestino_Enter(object sender, EventArgs e)
        {
            (sender as DevExpress.XtraEditors.GridLookUpEdit).ShowPopup();
        }

        /// <summary>
        /// Attached to cmbUnidades in Load; opens its popup when it gets focus.
        /// </summary>
        private void CmbUnidades_Enter(object sender, EventArgs e)
        {
            (sender as DevExpress.XtraEditors.GridLookUpEdit).ShowPopup();
        }

        private void vwMateriales_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                switch (e.KeyCode)
                {
                    // Enter on an empty IdReferencia cell writes "+". CellValueChanging turns that
                    // into an Enter, which opens the search form. A null edit value is first
                    // replaced by "" so ToString cannot fail.
                    case Keys.Return:
                        if ((vwMateriales.FocusedColumn == vwMateriales.Columns["IdReferencia"]))
                        {
                            if (vwMateriales.ActiveEditor == null)
                                vwMateriales.ShowEditor();
                            if (vwMateriales.ActiveEditor.EditValue == null)
                                vwMateriales.ActiveEditor.EditValue = "";
                            if (vwMateriales.ActiveEditor.EditValue.ToString() == "")
                                vwMateriales.ActiveEditor.EditValue = "+";
                        }
                        break;

                    case Keys.Delete:
                        // The Delete key removes the focused row after confirmation, the same as
                        // the grid's delete button.
                        eliminarregistro();
                        break;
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
        /// Deletes the focused row after a Yes answer and refreshes the totals. Rows whose
        /// reference is not lot-managed are simply removed. Rows of a lot-managed reference are
        /// treated as one group in table order: deleting the first removes them all, deleting the
        /// last removes only that row, and a middle row stays.
        /// </summary>
        private void eliminarregistro()
        {
            try
            {
                DataRow dr = vwMateriales.GetDataRow(vwMateriales.FocusedRowHandle);
                if (dr == null)
                    return;

                if (MessageBox.Show(string.Format("¿Esta seguro de eliminar el registro {0} ?", dr["Descripcion"].ToString()), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                    return;

                System.Data.DataTable dtbDatos = grdMateriales.DataSource as System.Data.DataTable;

                //si no maneja lotes solo elimina la fila y acepta los cambios en la tabla memoria
                if (drarolorLogin.ManejaLotes == "NO")
                {
                    dtbDatos.Rows.Remove(dr);
                    dtbDatos.AcceptChanges();
                }
                else
                {
                    if (!clsReferencias.ManejaLotes(dr["IdReferencia"].ToString()))
                    {
                        dtbDatos.Rows.Remove(dr);
                        dtbDatos.AcceptChanges();
                    }
                    else
                    {
                        // Worked case: rows of reference A at positions 0, 1 and 2. Deleting 0
                        // removes all three, deleting 2 removes only row 2, and deleting 1 removes
                        // none. A single row is both first and last, so it is removed.
                        List<DataRow> lineasrelacionadas = dtbDatos.AsEnumerable().Where(w => w.Field<string>("IdReferencia") == dr["IdReferencia"].ToString()).ToList();

                        //posición de la fila entre las líneas de la misma referencia
                        int posicionrelacionada = lineasrelacionadas.IndexOf(dr);

                        if (posicionrelacionada == 0)
                        {
                            foreach (DataRow r in lineasrelacionadas)
                                dtbDatos.Rows.Remove(r);
                        }
                        else
                        {
                            if (lineasrelacionadas.Count - 1 == posicionrelacionada)
                                dtbDatos.Rows.Remove(dr);
                        }

                        // AcceptChanges marks every remaining row as unchanged after the removal.
                        dtbDatos.AcceptChanges();
                    }
                }
                //Se actualiza el encabezado de la factura
                Totalizar();

            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }

        }

        private void vwMateriales_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
        }

        private void drarolorTrasladosBodegas_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so this form-level Ctrl+C copies the focused detail cell's text
            // from anywhere in the form, with the same empty-text guard as the grid's handler.
            switch (e.KeyCode)
            {
                case Keys.C:
                    if (e.Control == true)
                    {
                        if (!string.IsNullOrEmpty(vwMateriales.GetFocusedDisplayText()))
                            Clipboard.SetText(vwMateriales.GetFocusedDisplayText());
                        e.Handled = true;
                    }
                    break;
            }
        }

        private void vwMateriales_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }

        private void bbMenuPrincipal_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Shows the main radial menu through General, using the designer's radialMenu1 and
            // barManager1.
            General.RadialMenu(this, radialMenu1, barManager1);
        }

        /// <summary>
        /// Rejects a row with no reference; no ErrorText is set there, so the grid's default
        /// message is shown. It also rejects a quantity of zero or less. When both the company and
        /// the reference manage lots, a non-empty lot that clsLotes.ExisteLote cannot find is
        /// rejected; an empty lot passes. It reads the focused row, and after an exception the row
        /// stays valid.
        /// </summary>
        private void vwMateriales_ValidateRow(object sender, DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs e)
        {
            DataRow dtrMateriales = null;

            try
            {
                dtrMateriales = this.vwMateriales.GetDataRow(this.vwMateriales.FocusedRowHandle);
                if (dtrMateriales == null)
                    return;

                if (dtrMateriales["IdReferencia"].ToString() == "")
                {
                    e.Valid = false;
                    return;
                }

                if (decimal.Parse(dtrMateriales["Cantidad"].ToString()) <= 0)
                {
                    e.ErrorText = "La cantidad ingresada debe ser mayor a cero!";
                    e.Valid = false;
                    return;
                }

                if (drarolorLogin.ManejaLotes == "SI")
                {
                    if (clsReferencias.ManejaLotes(dtrMateriales["IdReferencia"].ToString()))
                    {
                        if (!string.IsNullOrEmpty(dtrMateriales["loteorigen"].ToString().Trim()))
                        {
                            if (!clsLotes.ExisteLote(dtrMateriales["loteorigen"].ToString(), dtrMateriales["IdReferencia"].ToString()))
                            {
                                e.ErrorText = "El lote seleccionado no existe, por favor verifique!";
                                e.Valid = false;
                                return;
                            }
                        }
                    }
                }


            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally {
                dtrMateriales = null;
            }
        }
    }
}
