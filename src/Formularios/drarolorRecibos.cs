/*
 * Runs a ribbon form for cash receipts: the user picks a numbering series, which unlocks the
 * ribbon and fills the search grid, and then creates, edits, voids, browses, prints or exports
 * receipts of that series. A receipt's header comes from clsRecibos and clsClientes, and its lines
 * sit in an editable DataTable bound to grdDetalle; Totalizar recomputes their net after cell
 * edits, row changes and row validation. GuardarRecibo sends the header, the lines and, for a
 * positive net, payment methods from a dialog to clsRecibos.Guardar, then reloads the receipt
 * through CargarRecibo. BloquearControles and BloqueaMenu switch together between a browse state
 * and an editing state, and IdConsecutivo is the series id that navigation, search, saving and
 * export share. The new, edit and void actions check permissions keyed by the form's Tag and can
 * fall back to an administrator login.
 */
#region Using
using System;
using System.Collections.Generic;
using System.Data;
using DevExpress.XtraEditors;
using SELRAZO.ReglasNegocio;
using DevExpress.XtraEditors.Repository;
using System.Configuration;
using DevExpress.XtraBars;
using System.Data.SqlClient;
using System.IO;
using System.Drawing.Printing;
using SELRAZO.AccesoDatos;
using ribiLicencia;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;
using System.Text;
using System.Windows.Forms;
#endregion

namespace SELRAZO.Formularios
{
    public partial class drarolorRecibos : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region "Variables globales"
        /// <summary>
        /// Lookup of the current client's invoices, used as the Factura column editor.
        /// CargarCliente rebuilds it from SeleccionarFacturasPendientesCliente and CargarRecibo
        /// from SeleccionarFacturasCliente. Each rebuild hooks cmbFacturasCliente_EditValueChanged,
        /// which copies the chosen invoice's balance into the focused line.
        /// </summary>
        private AccRepositoryItemLookUpEdit cmbFacturasCliente;
        /// <summary>
        /// Grid lookup of active accounting concepts, shared by every IdConceptoContable cell.
        /// cargarrepositorios fills it once at load, vwDetalle_CustomRowCellEdit hands it to the
        /// cells, and Cmbconceptocontable_EditValueChanged reads the porcbase of the selected
        /// concept into porcentaje and base.
        /// </summary>
        private RepositoryItemGridLookUpEdit cmbconceptocontable = new RepositoryItemGridLookUpEdit();
        /// <summary>
        /// Passed unchanged to clsRecibos.Guardar on every save; nothing in this form assigns it.
        /// </summary>
        private string IdCaja = "";
        /// <summary>
        /// Id of the selected numbering series, kept as text. SeleccionConsecutivo and CargarRecibo
        /// set it, and saving and export read it. The navigation buttons and the search filter pass
        /// it through int.Parse, so it must hold a numeric id before they run.
        /// </summary>
        private string IdConsecutivo = "";
        /// <summary>
        /// Grid lookup offering D (Débito) and C (Crédito) for Naturaleza cells. Load builds its
        /// table and vwDetalle_CustomRowCellEdit assigns it, so the value stored in the cell is the
        /// one-letter code that Totalizar and cmbFacturasCliente_EditValueChanged work with.
        /// </summary>
        private RepositoryItemGridLookUpEdit cmbnaturaleza = new RepositoryItemGridLookUpEdit();
        #endregion
        #region "constructor de la clase"
        /// <summary>
        /// Starts with every header control locked and every ribbon action disabled except Ayuda
        /// and Cerrar, which leaves the series combo as the only way forward. Picking a series runs
        /// SeleccionConsecutivo, which enables the browse actions and the search grid.
        /// </summary>
        public drarolorRecibos()
        {
            InitializeComponent();
            // Read back as the form key by each clsSeguridad.ValidarPermisos call and by the help
            // button.
            this.Tag = "59";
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
            this.bbAyuda.Enabled = true;
            this.bbCerrar.Enabled = true;
            this.cmbConsecutivo.Enabled = true;
            // Kept off until a series is chosen, because vwbusqueda_ColumnFilterChanged parses
            // IdConsecutivo.
            this.grdbusqueda.Enabled = false;
            this.bbexportarcontabilidad.Enabled = false;
        }
        /// <summary>
        /// Opens with a given receipt number. Load passes txtNumero to CargarRecibo, which fills
        /// the form and sets IdConsecutivo from that receipt. The browse actions are enabled at
        /// once through BloqueaMenu(false) instead of waiting for a series to be chosen.
        /// </summary>
        public drarolorRecibos(string paraNumero)
        {
            InitializeComponent();
            this.Tag = "59";
            this.txtNumero.Text = paraNumero;
            BloquearControles(true);
            BloqueaMenu(false);
        }
        #endregion

        #region "Eventos del formulario"        
            /// <summary>
            /// Prepares the lookups and the detail grid, then loads the receipt whose number is in
            /// txtNumero. The detail table must be bound before ConfiguraAnchoColumnasGrid runs,
            /// because that method addresses columns by name. cargarrepositorios must fill
            /// cmbconceptocontable before any concept cell is edited. With a single series
            /// available, that series is selected and applied at once; otherwise the combo is
            /// cleared and the user must pick one.
            /// </summary>
            private void drarolorRecibos_Load(object sender, EventArgs e)
            {
                try
                {
                    // cargamos el combo de centros de costos                
                    cmbCentroCosto.Properties.DataSource = clsCentroCostos.SeleccionarCentroCostoActivos();
                    cmbCentroCosto.Properties.ValueMember = "IdCentroCosto";
                    cmbCentroCosto.Properties.DisplayMember = "CentroCosto";
                    cmbCentroCosto.Properties.PopulateViewColumns();
                    // PopulateViewColumns creates the popup columns from the data source, so the
                    // id column can only be hidden after that call. The user sees the names, while
                    // EditValue keeps IdCentroCosto.
                    cmbCentroCosto.Properties.View.Columns["IdCentroCosto"].Visible = false;
                    cmbCentroCosto.EditValue = null;
                    // The one-letter codes D and C are what each detail line stores in Naturaleza.
                    // Totalizar adds lines coded C and subtracts every other line.
                    DataTable dtnaturaleza = new DataTable();
                    dtnaturaleza.Columns.Add("IdNaturaleza", typeof(System.String));
                    dtnaturaleza.Columns.Add("Naturaleza", typeof(System.String));
                    dtnaturaleza.Rows.Add("D", "Débito");
                    dtnaturaleza.Rows.Add("C", "Crédito");
                    cmbnaturaleza.DataSource = dtnaturaleza;
                    cmbnaturaleza.ValueMember = "IdNaturaleza";
                    cmbnaturaleza.DisplayMember = "Naturaleza";
                    cmbnaturaleza.PopupFilterMode = PopupFilterMode.Contains;
                    cmbnaturaleza.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
                    cmbnaturaleza.ImmediatePopup = true;
                    // Series for this form are fetched with the code "R"; the same code goes to
                    // drarolorFormasPagoPosBar when a receipt is saved.
                    this.cmbConsecutivo.DataSource = clsConsecutivos.SeleccionarConsecutivosFormulario("R");
                    this.cmbConsecutivo.ValueMember = "IdConsecutivo";
                    this.cmbConsecutivo.DisplayMember = "Consecutivo";
                    this.chkAnulado.Enabled = false;                    
                    // The table returned for "**NINGUNO**" gives the grid its columns (Factura,
                    // Valor, Naturaleza, porcentaje, base, ID, Anulado and the rest) before
                    // ConfiguraAnchoColumnasGrid looks them up by name.
                    grdDetalle.DataSource = clsRecibos.SeleccionarDetalle("**NINGUNO**");
                    ConfiguraAnchoColumnasGrid();
                    cargarrepositorios();
                    // With the number given to the second constructor this fills the form. When
                    // clsRecibos.Seleccionar finds no row, CargarRecibo returns without changing
                    // anything.
                    CargarRecibo(this.txtNumero.Text);
                    // SelectionChangeCommitted is raised only by a user's choice, so a selection
                    // made in code has to call SeleccionConsecutivo directly.
                    if(this.cmbConsecutivo.Items.Count == 1)
                    {
                        this.cmbConsecutivo.SelectedIndex = 0;
                        SeleccionConsecutivo();
                    }
                    else
                        this.cmbConsecutivo.SelectedIndex = -1;
                }
                catch (Exception eError)
                {
                    // Each catch in this form reports errors the same way: it shows a modal
                    // frmErrores owned by this form and disposes it once closed. Execution then
                    // continues after the catch, so callers see no exception.
                    frmErrores frmTipoError = new frmErrores(eError);
                    frmTipoError.BringToFront();
                    frmTipoError.ShowDialog(this);
                    frmTipoError.Dispose();
                }
                finally
                {

                }
            }
            /// <summary>
            /// Applies the chosen series. Without a selection it warns, clears IdConsecutivo and
            /// returns focus to the combo. Otherwise it switches to the browse state, stores the
            /// series id and locks the combo. Nothing in this form enables the combo again, so the
            /// series stays fixed until the form closes. The search grid is then loaded for that
            /// series and its columns are sized, which needs the columns SeleccionarFiltrado
            /// returns.
            /// </summary>
            private void SeleccionConsecutivo()
            {
                if (this.cmbConsecutivo.SelectedValue == null)
                {
                    MessageBox.Show("Debe seleccionar un consecutivo válido de la lista!", this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    IdConsecutivo = "";
                    this.cmbConsecutivo.Focus();
                }
                else
                {
                    ribbon.Enabled = true;
                    BloqueaMenu(false);
                    BloquearControles(true);
                    IdConsecutivo = this.cmbConsecutivo.SelectedValue.ToString();
                    this.cmbConsecutivo.Enabled = false;
                    this.grdbusqueda.Enabled = true;
                    grdbusqueda.DataSource = clsRecibos.SeleccionarFiltrado(IdConsecutivo);
                    ConfiguraAnchoColumnasGridBusqueda();
                }
            }
            /// <summary>
            /// true gives the read-only browse state and false gives the editing state. The switch
            /// covers the header fields, the detail toolbar buttons and the grid's editability.
            /// chkAnulado stays disabled in both states, so the voided flag changes only through
            /// bbAnular or when CargarRecibo loads a receipt.
            /// </summary>
            public  void BloquearControles(bool bloquea)
            {
                try
                {
                    if (bloquea)
                    {
                        this.cmbCentroCosto.Enabled = false;
                        this.txtNombreCliente.Enabled = false;
                        this.txtIdCliente.Enabled = false;
                        this.dtmFecha.Enabled = false;
                        this.txtObservaciones.Enabled = false;
                        chkAnulado.Enabled = false;
                        this.bbAdicionarMaterial.Enabled = false;
                        this.bbEditarMaterial.Enabled = false;
                        this.bbQuitarMaterial.Enabled = false;
                        this.vwDetalle.OptionsBehavior.Editable = false;
                    }
                    else
                    {
                        this.cmbCentroCosto.Enabled = true;
                        this.txtNombreCliente.Enabled = true;
                        this.txtIdCliente.Enabled = true;
                        this.txtObservaciones.Enabled = true;
                        this.dtmFecha.Enabled = true;
                        this.chkAnulado.Enabled = false;
                        this.bbAdicionarMaterial.Enabled = true;
                        this.bbEditarMaterial.Enabled = true;
                        this.bbQuitarMaterial.Enabled = true;
                        this.vwDetalle.OptionsBehavior.Editable = true;
                    }
                }
                catch(Exception e)
                {
                    frmErrores frmTipoError = new frmErrores(e);
                    frmTipoError.BringToFront();
                    frmTipoError.ShowDialog(this);
                    frmTipoError.Dispose();
                }
            }
            /// <summary>
            /// true is the editing state, where only Guardar and Cancelar are available, so the
            /// user must finish or discard the edit. false is the browse state, with creation,
            /// editing, voiding, printing, navigation, search and export available. Callers pair
            /// BloqueaMenu(true) with BloquearControles(false), and the reverse. ValidarPermisos
            /// may later disable Editar and Anular again after a browse switch.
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
                        this.bbexportarcontabilidad.Enabled = false;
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
                        this.bbexportarcontabilidad.Enabled = true;
                }
                }
                catch(Exception e)
                {
                    frmErrores frmTipoError = new frmErrores(e);
                    frmTipoError.BringToFront();
                    frmTipoError.ShowDialog(this);
                    frmTipoError.Dispose();
                }
            }
            /// <summary>
            /// Sets the editors, widths and formats of the detail grid. It needs a bound table with
            /// the columns Factura, Descripcion, Naturaleza, IdConceptoContable, Valor, porcentaje,
            /// base, ID, Anulado and Numero. If one is missing, Columns[...] returns null and the
            /// assignment throws. HideEditor first closes any open cell editor before its column's
            /// repository is replaced.
            /// </summary>
            private void ConfiguraAnchoColumnasGrid()
            {
                this.vwDetalle.HideEditor();
                DataTable dtNaturaleza = new DataTable();
                dtNaturaleza.Columns.Add("IdNaturaleza", typeof(string));
                dtNaturaleza.Columns.Add("Naturaleza", typeof(string));
                dtNaturaleza.Rows.Add("D", "Debito");
                dtNaturaleza.Rows.Add("C", "Credito");
                List<string> columnasocultar = new List<string>();
                // vwDetalle_CustomRowCellEdit gives Naturaleza cells cmbnaturaleza, which carries
                // the same D and C values.
                AccRepositoryItemLookUpEdit editorNaturaleza = new AccRepositoryItemLookUpEdit(dtNaturaleza, "IdNaturaleza", columnasocultar);
                editorNaturaleza.ValueMember = "IdNaturaleza";
                editorNaturaleza.DisplayMember = "Naturaleza";
                vwDetalle.Columns["Naturaleza"].ColumnEdit = editorNaturaleza;

                vwDetalle.Columns["Factura"].Width = 120;
                vwDetalle.Columns["Descripcion"].Width = 320;
                vwDetalle.Columns["Naturaleza"].Width = 120;
                vwDetalle.Columns["IdConceptoContable"].Width = 250;
                vwDetalle.Columns["IdConceptoContable"].Caption = "Concepto Contable";
                vwDetalle.Columns["Valor"].Width =110;
                vwDetalle.Columns["porcentaje"].Width = 80;
                vwDetalle.Columns["base"].Width = 100;
                // ID, Anulado and Numero stay in the table for saving, vwDetalle_ShowingEditor and
                // Totalizar, but are hidden from the user.
                vwDetalle.Columns["ID"].Visible = false;
                vwDetalle.Columns["Anulado"].Visible = false;
                vwDetalle.Columns["Numero"].Visible = false;
                vwDetalle.Columns["Valor"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                vwDetalle.Columns["Valor"].DisplayFormat.FormatString = "c2";
                // basereposit has a numeric mask in two-decimal currency format and edits both
                // Valor and porcentaje. valorreposit has no decimals and edits base, which the
                // code fills with whole numbers from Math.Round.
                RepositoryItemTextEdit basereposit = new RepositoryItemTextEdit();
                basereposit.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                basereposit.Mask.UseMaskAsDisplayFormat = true;
                basereposit.Mask.EditMask = "c2";
                vwDetalle.Columns["Valor"].ColumnEdit = basereposit;
                RepositoryItemTextEdit valorreposit = new RepositoryItemTextEdit();
                valorreposit.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                valorreposit.Mask.UseMaskAsDisplayFormat = true;
                valorreposit.Mask.EditMask = "c0";
                vwDetalle.Columns["base"].ColumnEdit = valorreposit;
                vwDetalle.Columns["porcentaje"].ColumnEdit = basereposit;
                // Columns["Eliminar"] is null before the button column exists, so Contains is
                // false and the button is added once. A repeat call would find the column and
                // would not attach a second Click handler.
                if (!vwDetalle.Columns.Contains(vwDetalle.Columns["Eliminar"]))
                {
                    ReglasNegocio.General.GridBtnEliminar(vwDetalle, grdDetalle);
                    // The button's Click goes to eliminarregistro, which ignores it unless the
                    // form is in the editing state.
                    grdDetalle.RepositoryItems["btneliminar"].Click += DrarolorRecibos_Click;
                }

            }

        private void DrarolorRecibos_Click(object sender, EventArgs e)
        {
            eliminarregistro();
        }

        /// <summary>
        /// Needs the Numero, Nit, Nombres, Observaciones, FechaCreacion and IdCentroCosto columns
        /// returned by clsRecibos.SeleccionarFiltrado.
        /// </summary>
        private void ConfiguraAnchoColumnasGridBusqueda()
            {
                this.vwbusqueda.Columns["Numero"].Width = 150;
                this.vwbusqueda.Columns["Nit"].Width = 100;
                this.vwbusqueda.Columns["Nombres"].Width = 170;
                this.vwbusqueda.Columns["Observaciones"].Width = 120;
                this.vwbusqueda.Columns["FechaCreacion"].Width = 90;
                this.vwbusqueda.Columns["IdCentroCosto"].Width = 100;
        }
            /// <summary>
            /// Resets only the header. The detail grid is rebound separately by the caller, as
            /// bbNuevo does with an empty detail table.
            /// </summary>
            private void LimpiarControles()
            {
                this.txtNumero.Text = "";
                this.txtObservaciones.Text = "";
                this.txtIdCliente.Text = "";
                this.txtNombreCliente.Text = "";
                this.cmbCentroCosto.EditValue = null;
                this.cmbCentroCosto.Text = "";
                this.dtmFecha.DateTime = DateTime.Now;
                this.dtmFechaCreacion.DateTime = DateTime.Now;
                this.chkAnulado.Checked = false;
            }
            /// <summary>
            /// Returns true only when the client in txtIdCliente exists and is active, after
            /// writing the name and rebuilding the Factura editor with that client's pending
            /// invoices. An unknown document leads to an offer to create the client. No clears the
            /// box and returns false. Yes opens drarolorMaestroClientes with the typed document and
            /// then calls this method again, so the prompt repeats until the client exists or the
            /// user declines.
            /// </summary>
            private bool CargarCliente()
            {
                try
                {
                    DataTable dtcliente = clsClientes.Seleccionar(this.txtIdCliente.Text);
                    if (dtcliente.Rows.Count == 0)
                    {
                        this.txtNombreCliente.Text = "";
                        if (MessageBox.Show($"El documento {this.txtIdCliente.Text.Trim()} no existe, ¿desea crear el cliente?", this.Text,
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            this.txtIdCliente.Text = "";
                            this.txtIdCliente.Focus();
                            return false;
                        }
                        else
                        {
                            drarolorMaestroClientes frmClientes = new drarolorMaestroClientes(this.txtIdCliente.Text);
                            frmClientes.ShowDialog();
                            return CargarCliente();
                        }
                        
                    }
                    else
                    {
                        // Verificamos si el cliente está activo ...
                        if (!Convert.ToBoolean(dtcliente.Rows[0]["Estado"].ToString()))
                        {
                            MessageBox.Show($"El cliente {dtcliente.Rows[0]["Nombres"].ToString()} se encuentra inactivo!", this.Text,
                           MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            this.txtIdCliente.Focus();
                            this.txtIdCliente.SelectAll();
                            return false;
                        }

                        this.txtNombreCliente.Text = dtcliente.Rows[0]["Nombres"].ToString();
                        
                    }
                    // Only pending invoices are offered while a receipt is being entered;
                    // CargarRecibo uses the client's full invoice list instead.
                    List<string> columnasocultar = new List<string>();
                    cmbFacturasCliente = new AccRepositoryItemLookUpEdit(clsRecibos.SeleccionarFacturasPendientesCliente(this.txtIdCliente.Text)
                        , "Factura", columnasocultar);
                    cmbFacturasCliente.ValueMember = "Factura";
                    cmbFacturasCliente.DisplayMember = "Factura";
                    cmbFacturasCliente.EditValueChanged += cmbFacturasCliente_EditValueChanged;                    
                    vwDetalle.Columns["Factura"].ColumnEdit = cmbFacturasCliente;                
                    return true;
                }
                catch(Exception e)
                {
                    frmErrores frmTipoError = new frmErrores(e);
                    frmTipoError.BringToFront();
                    frmTipoError.ShowDialog(this);
                    frmTipoError.Dispose();
                    return false;
                }
            }
            /// <summary>
            /// Copies the chosen invoice's balance into the focused line. The amount is stored as a
            /// positive Valor and its sign picks the nature: a balance of -150000 gives Valor
            /// 150000 with D, while 80000 gives Valor 80000 with C. Since Totalizar adds C lines
            /// and subtracts the rest, an invoice with a positive balance raises the receipt total.
            /// </summary>
            private void cmbFacturasCliente_EditValueChanged(object sender, EventArgs e)
            {
                LookUpEdit itemedit = (LookUpEdit)sender;
                // Clearing the lookup raises this event with no value; the line is then left as it
                // was.
                if (itemedit.EditValue == null)
                    return;
                double valorfactura = clsRecibos.SeleccionarSaldoFactura(this.txtIdCliente.Text, itemedit.EditValue.ToString());
                DataRow dr = vwDetalle.GetDataRow(vwDetalle.FocusedRowHandle);
                dr["Valor"] = Math.Abs(valorfactura);
                if (valorfactura < 0)
                    dr["Naturaleza"] = "D";
                else
                    dr["Naturaleza"] = "C";

            }
            /// <summary>
            /// Creating a receipt needs a permission row for this form's Tag. Users in group 1 pass
            /// directly. For other users, a Nuevo value of False or empty asks for an
            /// administrator's user and password, and the process goes on only if that account
            /// validates and belongs to group 1. Any other Nuevo value lets the user continue. The
            /// form then enters the editing state with a cleared header and an empty detail table.
            /// </summary>
            private void bbNuevo_ItemClick(object sender, ItemClickEventArgs e)
            {
                try
                {
                    DataTable dt = clsSeguridad.ValidarPermisos(this.Tag.ToString(), drarolorLogin.IdUsuario);
                    if (dt.Rows.Count == 0)
                    {
                        MessageBox.Show("El administrador no le ha otorgado permisos para crear documentos.", "Permiso Inválido",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    if (dt.Rows[0]["IdGrupo"].ToString() != "1")
                    {
                        switch (dt.Rows[0]["Nuevo"].ToString())
                        {
                            case "False":
                            case "":
                                MessageBox.Show("El administrador no le ha otorgado permisos para crear documentos.", "Permiso Inválido",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                drarolorInputBox frmInput = new drarolorInputBox("Validación Administrador", string.Format("Ingrese un usuario Administrador "), false);
                                frmInput.ShowDialog();
                                // An empty user name ends the process without asking for a
                                // password.
                                if (frmInput.Valor.ToString() == "")
                                {
                                    return;
                                }
                                drarolorInputBox frmInput2 = new drarolorInputBox("Validación Administrador", string.Format("Ingrese la clave del usuario Administrador {0}", frmInput.Valor.ToString()), true);
                                frmInput2.ShowDialog();

                                DataTable dtusuario = clsSeguridad.ValidarUsuario(frmInput.Valor.ToString(), frmInput2.Valor.ToString());
                                if (dtusuario.Rows.Count == 0)
                                {
                                    MessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", this.Text, MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning);
                                    return;
                                }
                                if (dtusuario.Rows[0]["Grupo"].ToString() != "1")
                                {
                                    MessageBox.Show("El Usuario no tiene suficientes permisos para este proceso, debe ser un usuario administrador, por favor verifique!", this.Text, MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning);
                                    return;
                                }
                                break;
                        }
                    }

                    // txtNumero stays empty here; GuardarRecibo replaces it with the number that
                    // clsRecibos.Guardar returns.
                    BloquearControles(false);
                    BloqueaMenu(true);
                    LimpiarControles();
                    this.txtIdCliente.Enabled = true;
                    this.txtIdCliente.Focus();
                    grdDetalle.DataSource = clsRecibos.SeleccionarDetalle("**NINGUNO**");
                }
                catch(Exception eError)
                {
                    frmErrores frmTipoError = new frmErrores(eError);
                    frmTipoError.BringToFront();
                    frmTipoError.ShowDialog(this);
                    frmTipoError.Dispose();
                }
            }

            /// <summary>
            /// PostEditor and UpdateCurrentRow push the value still in the open cell editor and the
            /// focused row into the bound DataTable. Without them, the last typed value would be
            /// missing from the table that GuardarRecibo sends.
            /// </summary>
            private void bbGuardar_ItemClick(object sender, ItemClickEventArgs e)
            {
                vwDetalle.PostEditor();
                vwDetalle.UpdateCurrentRow();
                Totalizar();
                GuardarRecibo();
            }
            /// <summary>
            /// Validates the header and detail, then saves through clsRecibos.Guardar in one of
            /// three ways that differ only in the payment methods sent. A voided receipt, or one
            /// whose net total is zero or below, is saved with none. A positive total first opens
            /// drarolorFormasPagoPosBar to collect them. When a non-empty number comes back, the
            /// receipt is reloaded and the form returns to the browse state; otherwise it stays in
            /// the editing state.
            /// </summary>
            private void GuardarRecibo()
            {
                DataTable dt= (DataTable)grdDetalle.DataSource;
                try
                {
                    // Validaciones de datos                
                    if (!clsClientes.ExisteCliente(this.txtIdCliente.Text.Trim()))
                    {
                        MessageBox.Show("Debe ingresar el documento del cliente.", this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.txtIdCliente.Focus();
                        return;
                    }
                    // An empty detail is refused. The check runs on the bound table, so lines
                    // removed with eliminarregistro no longer count.
                    if (dt.Rows.Count == 0)
                    {
                        MessageBox.Show("Para guardar el documento debe insertar al menos un registro en el detalle.", this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    
                    string IdRecibo= "";
                    string IdCentroCosto = "";
                    if (this.cmbCentroCosto.EditValue != null)
                        IdCentroCosto = this.cmbCentroCosto.EditValue.ToString();
                    
                    // A voided receipt skips the total and the payment dialog entirely; this is
                    // the path that bbAnular uses.
                    if (!this.chkAnulado.Checked)
                    {
                        // Totalizar is evaluated twice, the second time for the amount the payment
                        // dialog must cover: lines C 100000 and D 20000 give 80000 to collect. If
                        // Totalizar fails it returns 0, and the save takes the path without
                        // payment methods.
                        if(Totalizar()>0)
                        {
                            drarolorFormasPagoPosBar frmformaspago = new drarolorFormasPagoPosBar(this.txtNumero.Text,"R",Totalizar(),this.txtIdCliente.Text);
                            frmformaspago.StartPosition = FormStartPosition.CenterParent;
                            frmformaspago.ShowDialog();
                            // A null FormasPago after the dialog closes stops the save with
                            // nothing written.
                            if (frmformaspago.FormasPago == null)
                                return;

                            IdRecibo = clsRecibos.Guardar(IdConsecutivo, this.txtNumero.Text, this.chkAnulado.Checked,
                            this.txtIdCliente.Text, IdCentroCosto,
                            this.txtObservaciones.Text, dt, frmformaspago.FormasPago, IdCaja, dtmFecha.DateTime, drarolorLogin.IdUsuario);

                        }
                        else
                        IdRecibo = clsRecibos.Guardar(IdConsecutivo, this.txtNumero.Text, this.chkAnulado.Checked,
                         this.txtIdCliente.Text, IdCentroCosto,
                         this.txtObservaciones.Text, dt, null, IdCaja, dtmFecha.DateTime, drarolorLogin.IdUsuario);
                    }
                    else
                        IdRecibo = clsRecibos.Guardar(IdConsecutivo, this.txtNumero.Text, this.chkAnulado.Checked,
                        this.txtIdCliente.Text, IdCentroCosto,
                        this.txtObservaciones.Text, dt,null, IdCaja, dtmFecha.DateTime, drarolorLogin.IdUsuario);
                    
                    // An empty number back from Guardar leaves the form in the editing state, so
                    // the user can correct the data and try again.
                    if (IdRecibo == "")
                        return;
                    this.txtNumero.Text = IdRecibo;
                    CargarRecibo(this.txtNumero.Text.Trim());
                    BloquearControles(true);
                    BloqueaMenu(false);
                }
                catch (Exception e)
                {
                    frmErrores frmTipoError = new frmErrores(e);
                    frmTipoError.BringToFront();
                    frmTipoError.ShowDialog(this);
                    frmTipoError.Dispose();
                }
                finally
                {
                    dt.Dispose();
                }
            }
            /// <summary>
            /// Enables Editar and Anular for a receipt dated in the current calendar month and
            /// year. For other months, it disables both when the user's permission row has
            /// modificadocmesanteriores set to False, or when there is no permission row. Any other
            /// value leaves the buttons as they were. Because only month and year are compared, a
            /// receipt dated the last day of the previous month already falls under the stricter
            /// rule.
            /// </summary>
            private void ValidarPermisos(DateTime fechadocumento)
            {
                if (fechadocumento.Year == DateTime.Now.Year && fechadocumento.Month == DateTime.Now.Month)
                {
                    this.bbEditar.Enabled = true;
                    this.bbAnular.Enabled = true;
                }
                else
                {
                    //Verificamos el grupo del usuario autenticado
                    DataTable dt = clsSeguridad.ValidarPermisos(this.Tag.ToString(), drarolorLogin.IdUsuario);
                    string ModificaMesesAnteriores = dt.Rows.Count > 0 ? dt.Rows[0]["modificadocmesanteriores"].ToString() : "False";
                    if (ModificaMesesAnteriores == "False")
                    {
                        this.bbEditar.Enabled = false;
                        this.bbAnular.Enabled = false;
                    }
                }
            }
            /// <summary>
            /// Loads a saved receipt into the form: header fields, detail lines, series, voided
            /// flag and client name. It then recomputes the total and applies ValidarPermisos to
            /// the receipt date. When clsRecibos.Seleccionar finds no row, it returns without
            /// touching the form. The series combo and IdConsecutivo are taken from the receipt, so
            /// navigation continues within that receipt's series.
            /// </summary>
            private void CargarRecibo(string Numero)
            {
                DataTable dtrecibo = new DataTable();
                DataTable dtdetalle = new DataTable();
                try
                {
                    dtrecibo = clsRecibos.Seleccionar(Numero);
                    if (dtrecibo.Rows.Count == 0)
                        return;
                    dtdetalle = clsRecibos.SeleccionarDetalle(Numero);
                    grdDetalle.DataSource = dtdetalle;
                    this.txtNumero.Text = dtrecibo.Rows[0]["Numero"].ToString();
                    this.txtIdCliente.Text = dtrecibo.Rows[0]["Nit"].ToString();
                    this.dtmFecha.Text = dtrecibo.Rows[0]["Fecha"].ToString();
                    this.dtmFechaCreacion.Text = dtrecibo.Rows[0]["FechaCreacion"].ToString();
                    this.txtObservaciones.Text = dtrecibo.Rows[0]["Observaciones"].ToString();
                    this.cmbCentroCosto.EditValue = dtrecibo.Rows[0]["IdCentroCosto"].ToString();
                    this.cmbConsecutivo.SelectedValue = dtrecibo.Rows[0]["IdConsecutivo"].ToString();
                    IdConsecutivo = dtrecibo.Rows[0]["IdConsecutivo"].ToString();
                    // Anulado is parsed from its text and must read True or False.
                    chkAnulado.Checked = Convert.ToBoolean(dtrecibo.Rows[0]["Anulado"].ToString());

                    List<string> columnasocultar = new List<string>();
                    // The client's full invoice list is used here, not only the pending invoices
                    // that CargarCliente offers.
                    cmbFacturasCliente = new AccRepositoryItemLookUpEdit(clsRecibos.SeleccionarFacturasCliente(this.txtIdCliente.Text)
                        , "Factura", columnasocultar);
                    cmbFacturasCliente.ValueMember = "Factura";
                    cmbFacturasCliente.DisplayMember = "Factura";
                    cmbFacturasCliente.EditValueChanged += cmbFacturasCliente_EditValueChanged;            
                    vwDetalle.Columns["Factura"].ColumnEdit = cmbFacturasCliente;


                    // Fills only the name; unlike CargarCliente, it shows no prompts and does not
                    // rebuild the invoice editor.
                    CargarNombreCliente();
                    this.cmbConsecutivo.Enabled = false;
                    Totalizar();
                    // Must follow the dtmFecha assignment, because it reads the date just loaded.
                    ValidarPermisos(dtmFecha.DateTime);
                }
                catch (Exception e)
                {
                    frmErrores frmTipoError = new frmErrores(e);
                    frmTipoError.BringToFront();
                    frmTipoError.ShowDialog(this);
                    frmTipoError.Dispose();
                }
                finally
                {
                    dtrecibo.Dispose();
                    dtdetalle.Dispose();
                }
            }
            /// <summary>
            /// Writes the client's name for the id in txtIdCliente. When the client is not found,
            /// the name box keeps whatever it held.
            /// </summary>
            private void CargarNombreCliente()
            {
                DataTable dtcliente = clsClientes.Seleccionar(this.txtIdCliente.Text);
                try
                {
                    if (dtcliente.Rows.Count > 0)
                        this.txtNombreCliente.Text = dtcliente.Rows[0]["Nombres"].ToString();
                }
                catch (Exception e)
                {
                    frmErrores frmTipoError = new frmErrores(e);
                    frmTipoError.BringToFront();
                    frmTipoError.ShowDialog(this);
                    frmTipoError.Dispose();
                }
                finally
                {
                    dtcliente.Dispose();
                }
            }
            /// <summary>
            /// Editing follows the same permission rule as creation, read from the Editar column.
            /// Here the administrator override uses drarolorLogin2 and needs both a user and a
            /// password. A receipt must be loaded and must not be voided; the form then enters the
            /// editing state. ValidarPermisos may already have disabled this button for receipts
            /// from earlier months.
            /// </summary>
            private void bbEditar_ItemClick(object sender, ItemClickEventArgs e)
            {
                DataTable dt = clsSeguridad.ValidarPermisos(this.Tag.ToString(), drarolorLogin.IdUsuario);
                try
                {
                    dt = clsSeguridad.ValidarPermisos(this.Tag.ToString(), drarolorLogin.IdUsuario);
                    if (dt.Rows.Count == 0)
                    {
                        MessageBox.Show("El administrador no le ha otorgado permisos para editar este documento.", "Permiso Inválido",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    if (dt.Rows[0]["IdGrupo"].ToString() != "1")
                    {
                        switch (dt.Rows[0]["Editar"].ToString())
                        {
                            case "False":
                            case "":
                                MessageBox.Show("El administrador no le ha otorgado permisos para editar este documento.", "Permiso Inválido",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                drarolorLogin2 frmLogin2 = new drarolorLogin2();
                                frmLogin2.ShowDialog();
                                if (frmLogin2.IdUsuario == "")
                                {
                                    return;
                                }
                                if (frmLogin2.ClaveUsuario == "")
                                {
                                    return;
                                }
                                DataTable dtusuario = clsSeguridad.ValidarUsuario(frmLogin2.IdUsuario, frmLogin2.ClaveUsuario);
                                if (dtusuario.Rows.Count == 0)
                                {
                                    MessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", this.Text, MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning);
                                    return;
                                }
                                if (dtusuario.Rows[0]["Grupo"].ToString() != "1")
                                {
                                    MessageBox.Show("El Usuario no tiene suficientes permisos para este proceso, debe ser un usuario administrador, por favor verifique!", this.Text, MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning);
                                    return;
                                }
                                break;
                        }
                    }
                    if (this.txtNumero.Text.Trim() == "")
                    {
                        MessageBox.Show("Debe seleccionar primero una recibo para editarlo!", this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    if (chkAnulado.Checked)
                    {
                        MessageBox.Show("No se puede editar una recibo anulado", this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    this.txtIdCliente.Enabled = false;
                    BloquearControles(false);
                    BloqueaMenu(true);                                          
                }
                catch (Exception eError)
                {
                    frmErrores frmTipoError = new frmErrores(eError);
                    frmTipoError.BringToFront();
                    frmTipoError.ShowDialog(this);
                    frmTipoError.Dispose();
                }
                finally
                {
                    dt.Dispose();
                }
            }
            /// <summary>
            /// Discards the edit. If txtNumero has no saved receipt, as while a new one is being
            /// created, the header is cleared; otherwise the stored receipt is reloaded over the
            /// edited values. Both branches return to the browse state.
            /// </summary>
            private void bbCancelar_ItemClick(object sender, ItemClickEventArgs e)
            {
                DataTable dt = clsRecibos.Seleccionar(this.txtNumero.Text);
                try
                {
                    if (dt.Rows.Count == 0)
                    {
                        CargarRecibo("*NINGUNO*");
                        LimpiarControles();
                        BloquearControles(true);
                        BloqueaMenu(false);
                        return;
                    }
                    CargarRecibo(this.txtNumero.Text);
                    BloquearControles(true);
                    BloqueaMenu(false);
                }
                catch (Exception eError)
                {
                    frmErrores frmTipoError = new frmErrores(eError);
                    frmTipoError.BringToFront();
                    frmTipoError.ShowDialog(this);
                    frmTipoError.Dispose();
                }
                finally
                {
                    dt.Dispose();
                }
            }
            /// <summary>
            /// Moves to the first receipt of the current series; an empty result leaves the form
            /// unchanged. IdConsecutivo must hold a numeric id here, because its int.Parse runs
            /// before the try block.
            /// </summary>
            private void bbPrimero_ItemClick(object sender, ItemClickEventArgs e)
            {
                DataTable dt = clsRecibos.SeleccionarPrimerRegistroConsecutivo(int.Parse(IdConsecutivo));
                try
                {
                    if (dt.Rows.Count == 0 )
                        return;
                    this.txtNumero.Text = dt.Rows[0]["Numero"].ToString();
                    CargarRecibo(this.txtNumero.Text);
                }
                catch (Exception eError)
                {
                    frmErrores frmTipoError = new frmErrores(eError);
                    frmTipoError.BringToFront();
                    frmTipoError.ShowDialog(this);
                    frmTipoError.Dispose();
                }
                finally
                {
                    dt.Dispose();
                }
            }
            /// <summary>
            /// Same pattern as bbPrimero_ItemClick, but it asks for the receipt before the number
            /// in txtNumero; an empty result leaves the form unchanged.
            /// </summary>
            private void bbAnterior_ItemClick(object sender, ItemClickEventArgs e)
            {
                DataTable dt = clsRecibos.SeleccionarAnteriorRegistroConsecutivo(this.txtNumero.Text, int.Parse(IdConsecutivo));
                try
                {
                    if (dt.Rows.Count == 0 )
                        return;
                    this.txtNumero.Text = dt.Rows[0]["Numero"].ToString();
                    CargarRecibo(this.txtNumero.Text);
                }
                catch (Exception eError)
                {
                    frmErrores frmTipoError = new frmErrores(eError);
                    frmTipoError.BringToFront();
                    frmTipoError.ShowDialog(this);
                    frmTipoError.Dispose();
                }
                finally
                {
                    dt.Dispose();
                }
            }
            /// <summary>
            /// Same pattern as bbAnterior_ItemClick, asking for the receipt after the number in
            /// txtNumero.
            /// </summary>
            private void bbSiguiente_ItemClick(object sender, ItemClickEventArgs e)
            {
                DataTable dt = clsRecibos.SeleccionarSiguienteRegistroConsecutivo(this.txtNumero.Text, int.Parse(IdConsecutivo));
                try
                {
                    if (dt.Rows.Count == 0 )
                        return;
                    this.txtNumero.Text = dt.Rows[0]["Numero"].ToString();
                    CargarRecibo(this.txtNumero.Text);
                }
                catch (Exception eError)
                {
                    frmErrores frmTipoError = new frmErrores(eError);
                    frmTipoError.BringToFront();
                    frmTipoError.ShowDialog(this);
                    frmTipoError.Dispose();
                }
                finally
                {
                    dt.Dispose();
                }
            }
            /// <summary>
            /// Same pattern as bbPrimero_ItemClick, asking for the last receipt of the series.
            /// </summary>
            private void bbUltimo_ItemClick(object sender, ItemClickEventArgs e)
            {
                DataTable dt = clsRecibos.SeleccionarUltimoRegistroConsecutivo(int.Parse(IdConsecutivo));
                try
                {
                    if (dt.Rows.Count== 0 )
                        return;
                    this.txtNumero.Text = dt.Rows[0]["Numero"].ToString();
                    CargarRecibo(this.txtNumero.Text);
                }
                catch (Exception eError)
                {
                    frmErrores frmTipoError = new frmErrores(eError);
                    frmTipoError.BringToFront();
                    frmTipoError.ShowDialog(this);
                    frmTipoError.Dispose();
                }
                finally
                {
                    dt.Dispose();
                }
            }
            /// <summary>
            /// Voids the loaded receipt. Permission follows the rule of bbEditar, read from the
            /// Anular column. An already voided receipt is refused; otherwise the user must confirm
            /// and then give a reason, and a null or empty reason cancels. The reason is appended
            /// to Observaciones with no separator, so Pago parcial followed by Error cliente
            /// becomes Pago parcialError cliente. The receipt is then saved through the voided path
            /// of GuardarRecibo.
            /// </summary>
            private void bbAnular_ItemClick(object sender, ItemClickEventArgs e)
            {
                DataTable dt = clsSeguridad.ValidarPermisos(this.Tag.ToString(), drarolorLogin.IdUsuario);
                try
                {
                    if (dt.Rows.Count == 0)
                    {
                        MessageBox.Show("El administrador no le ha otorgado permisos para anular este documento.", "Permiso Inválido",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    if (dt.Rows[0]["IdGrupo"].ToString() != "1")
                    {
                        switch (dt.Rows[0]["Anular"].ToString())
                        {
                            case "False":
                            case "":
                                MessageBox.Show("El administrador no le ha otorgado permisos para anular este documento.", "Permiso Inválido",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                drarolorLogin2 frmLogin2 = new drarolorLogin2();
                                frmLogin2.ShowDialog();
                                if (frmLogin2.IdUsuario == "")
                                {
                                    return;
                                }
                                if (frmLogin2.ClaveUsuario == "")
                                {
                                    return;
                                }
                                DataTable dtusuario = clsSeguridad.ValidarUsuario(frmLogin2.IdUsuario, frmLogin2.ClaveUsuario);
                                if (dtusuario.Rows.Count == 0)
                                {
                                    MessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", this.Text, MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning);
                                    return;
                                }
                                if (dtusuario.Rows[0]["Grupo"].ToString() != "1")
                                {
                                    MessageBox.Show("El Usuario no tiene suficientes permisos para este proceso, debe ser un usuario administrador, por favor verifique!", this.Text, MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning);
                                    return;
                                }
                                break;
                        }
                    }
                    
                    if (this.chkAnulado.Checked)
                    {
                        MessageBox.Show("El recibo de caja ya se encuentra anulado!", this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    if (MessageBox.Show($"¿Desea anular el recibo de caja {this.txtNumero.Text} ?", this.Text,
                  MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        return;
                    drarolorInputBox frmInput = new drarolorInputBox(this.Text, "Ingrese el motivo por el cual desea anular el documento");
                    frmInput.ShowDialog();
                    if (frmInput.Valor == null || frmInput.Valor == "")
                        return;
                    this.txtObservaciones.Text +=frmInput.Valor.ToString();
                    this.chkAnulado.Checked = true;
                    GuardarRecibo();
                    // The reload puts the stored Anulado flag and observations back into the
                    // controls, whether the save worked or not.
                    CargarRecibo(this.txtNumero.Text);
                }
                catch (Exception eError)
                {
                    frmErrores frmTipoError = new frmErrores(eError);
                    frmTipoError.BringToFront();
                    frmTipoError.ShowDialog(this);
                    frmTipoError.Dispose();
                }
                finally
                {
                    dt.Dispose();
                }
            }
            /// <summary>
            /// Enter in the client box either searches or validates. With the box empty,
            /// drarolorBusqueda lets the user pick a client: cancelling clears the box, while a
            /// pick fills id and name and runs CargarCliente. CargarCliente then runs again for the
            /// id now in the box. On success, focus returns to the id with its text selected. On
            /// failure, the name is cleared and the id box keeps the text CargarCliente left in it.
            /// </summary>
            private void txtIdCliente_KeyDown(object sender, KeyEventArgs e)
            {
                try
                {

                    Keys tecla = e.KeyData;
                    switch (tecla)
                    {
                        case Keys.Enter:
                            if (this.txtIdCliente.Text.Trim() == "")
                            {
                                drarolorBusqueda frmBuscar = new drarolorBusqueda("clientes", "Recibos de caja: Búsqueda de clientes");
                                frmBuscar.ShowDialog();
                                DataRow dr = frmBuscar.drRegistroSeleccionado;
                                if (dr == null)
                                {
                                    txtIdCliente.Text = "";
                                    this.txtIdCliente.Focus();
                                    return;
                                }
                                this.txtIdCliente.Text = dr["IdCliente"].ToString();
                                this.txtNombreCliente.Text = dr["Nombres"].ToString();
                                this.cmbCentroCosto.Focus();
                                this.cmbCentroCosto.SelectAll();
                                CargarCliente();
                            }
                            if (CargarCliente())
                            {
                                this.txtIdCliente.Focus();
                                this.txtIdCliente.SelectAll();
                            }
                            else
                            {
                                string Documento = this.txtIdCliente.Text;
                                this.txtNombreCliente.Text = "";
                                this.txtIdCliente.Text = Documento;
                            }
                            break;
                    }

                }
                catch (Exception eError)
                {
                    frmErrores frmTipoError = new frmErrores(eError);
                    frmTipoError.BringToFront();
                    frmTipoError.ShowDialog(this);
                    frmTipoError.Dispose();
                } 
            }
            /// <summary>
            /// Reacts to edits in the detail grid by column name, then recomputes the total. A
            /// change to porcentaje or Valor recalculates base as Valor divided by porcentaje
            /// percent, rounded to a whole number. Valor 19000 at 19 gives 100000, and Valor 10 at
            /// 3 gives 333.33, rounded to 333. A porcentaje of 0 gives base 0 instead of dividing
            /// by zero.
            /// </summary>
            private void vwDetalle_CellValueChanged(object sender, CellValueChangedEventArgs e)
            {           
                DataRow dr = vwDetalle.GetDataRow(e.RowHandle);
                switch (e.Column.Name.ToLower())
                {
                    // The test !(IndexOf(...) < 0) is true when the text contains NUEVO ANTICIPO;
                    // such values, and a null value, skip the receivables check. An invoice that
                    // fails the check only brings a warning, and the typed value stays in the
                    // cell.
                    case "colfactura":
                        if (dr == null)
                            return;
                        // Evitamos el error cuando seleccionan NUEVO ANTICIPO
                        if (e.Value == null || !(e.Value.ToString().IndexOf("NUEVO ANTICIPO") < 0))
                            return;
                        // Verificamos que exista la factura corespondiente
                        if (!clsRecibos.ExisteFacturaEnCxC(this.txtIdCliente.Text.Trim(), e.Value.ToString()))
                        {
                            MessageBox.Show("El documento ingresado no existe.", this.Text, MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                            return;
                        }                        
                    break;
                    case "colporcentaje":
                    case "colvalor":
                        if (dr == null)
                            return;
                        if (dr["Valor"].ToString() == "")
                            dr["Valor"] = 0;
                        if (dr["porcentaje"].ToString() == "")
                            dr["porcentaje"] = 0;
                        if (Decimal.Parse( dr["porcentaje"].ToString())>0)
                        {
                            // Math.Round on a decimal rounds halves to even, so a quotient of 2.5
                            // becomes 2 and 3.5 becomes 4.
                            dr["base"]=Math.Round(Decimal.Parse(dr["Valor"].ToString())/(Decimal.Parse(dr["porcentaje"].ToString())/100));
                        }
                        else
                            dr["base"] = 0;
                        break;
                    // The choice of a concept is handled by Cmbconceptocontable_EditValueChanged,
                    // attached here to the shared lookup.
                    case "colidconceptocontable":
                        cmbconceptocontable.EditValueChanged += Cmbconceptocontable_EditValueChanged;

                        break;
                }                
                    Totalizar();
            }
            /// <summary>
            /// Returns the net of the detail lines and shows it in txtTotalFactura in the current
            /// culture's currency format. Voided lines are skipped. Lines coded C are summed into
            /// Debito and every other line into Credito, and the result is Debito minus Credito.
            /// With C 100000, C 50000, D 30000 and a voided C 40000, the result is 120000. Empty
            /// Anulado, Valor, base and porcentaje cells are written back as false or 0, so the
            /// table is normalized before GuardarRecibo sends it.
            /// </summary>
            private decimal Totalizar()
            {
                try
                {
                    vwDetalle.PostEditor();
                    Decimal Total = 0;
                    Decimal Debito = 0;
                    Decimal Credito = 0;
                    DataRow dr;
                    for (int i = 0; i < vwDetalle.DataRowCount; i++)
                    {
                        dr = vwDetalle.GetDataRow(vwDetalle.GetRowHandle(i));
                        // A row handle without a data row ends the loop, and no later rows are
                        // summed.
                        if (dr == null)
                            break;
                        if (dr["Anulado"].ToString() == "")
                            dr["Anulado"] = false;
                        if (Convert.ToBoolean(dr["Anulado"]))
                            continue;
                        if (dr["Valor"].ToString() == "")
                            dr["Valor"] = 0;
                        if (dr["base"].ToString() == "")
                            dr["base"] = 0;
                        if (dr["porcentaje"].ToString() == "")
                            dr["porcentaje"] = 0;
                        if (dr["Naturaleza"].ToString() == "C")
                            Debito = Debito + Decimal.Parse(dr["Valor"].ToString());
                        else
                            Credito = Credito + Decimal.Parse(dr["Valor"].ToString());

                    }
                    Total = Debito - Credito;
                    this.txtTotalFactura.Text = Total.ToString("c2");
                    return Total;
				
                }
                catch (Exception eError)
                {
                    frmErrores frmTipoError = new frmErrores(eError);
                    frmTipoError.BringToFront();
                    frmTipoError.ShowDialog(this);
                    frmTipoError.Dispose();
                    // A failure returns 0, so GuardarRecibo takes the path without payment
                    // methods.
                    return 0;
                }
            }
            private void vwDetalle_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
            {
                Totalizar();
            }
            /// <summary>
            /// Blocks editing of saved lines flagged Anulado. A line whose ID is empty returns
            /// before the Anulado check, so it stays editable.
            /// </summary>
            private void vwDetalle_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
            {
                GridView view = sender as GridView;
                if (view.FocusedRowHandle < 0) return;
                string Id = view.GetRowCellValue(view.FocusedRowHandle, "ID").ToString();
                if (Id == "")
                    return;
                bool Anulado = Convert.ToBoolean(view.GetRowCellValue(view.FocusedRowHandle, "Anulado"));
                if (Anulado)
                    e.Cancel = true;
            }
            private void bbImprimir_ItemClick(object sender, ItemClickEventArgs e)
            {
                ImprimirRecibo(this.txtNumero.Text);

            }
            /// <summary>
            /// An empty number does nothing. The report is built from txtNumero.Text; its only
            /// caller passes that same text.
            /// </summary>
            private void ImprimirRecibo(string numero)
            {
            if (numero.Trim() == "")
                return;
            
            drarolorReporteRecibos frmReporte = new drarolorReporteRecibos(this.txtNumero.Text);
            frmReporte.StartPosition = FormStartPosition.CenterScreen;
            frmReporte.BringToFront();
            frmReporte.ShowDialog();
            frmReporte.Dispose();
           
            }

            /// <summary>
            /// Rebuilds the search list by querying clsRecibos again rather than filtering rows
            /// already loaded. The condition pairs the focused column, as text, with the focused
            /// value and doubles single quotes, so a focused value O'Neil becomes like '%O''Neil%'.
            /// The query is limited to the current series, which makes IdConsecutivo required here.
            /// </summary>
            private void vwbusqueda_ColumnFilterChanged(object sender, EventArgs e)
            {
                string filtro = vwbusqueda.FocusedColumn + " like '%" + Convert.ToString(vwbusqueda.FocusedValue).Replace("'", "''") + "%'";
                grdbusqueda.DataSource = clsRecibos.SeleccionarFiltradoConsecutivo(filtro, int.Parse(IdConsecutivo));
                vwbusqueda.RefreshData();
            }
            /// <summary>
            /// Loads the double-clicked receipt; clicks outside a data row give no row and are
            /// ignored.
            /// </summary>
            private void vwbusqueda_DoubleClick(object sender, EventArgs e)
            {
                DataRow dr = vwbusqueda.GetDataRow(vwbusqueda.FocusedRowHandle);
                if (dr == null)
                    return;
                CargarRecibo(dr["Numero"].ToString());
            }
        private void cmbConsecutivo_SelectionChangeCommitted(object sender, EventArgs e)
        {
            SeleccionConsecutivo();
        }       
        /// <summary>
        /// The Delete key goes through eliminarregistro, so it acts only in the editing state.
        /// </summary>
        private void vwDetalle_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                //elimina el registro seleccionado
                eliminarregistro();
            }
        }
        /// <summary>
        /// Removes the focused detail line after confirmation, and only while editing, when Guardar
        /// is enabled. The row is removed from the bound table rather than marked deleted.
        /// AcceptChanges then marks every remaining row Unchanged, so the table sent to
        /// clsRecibos.Guardar carries no trace of removed lines. The total is recomputed
        /// afterwards.
        /// </summary>
        private void eliminarregistro()
        {
            if (!bbGuardar.Enabled)
                return;
            DataRow dr = vwDetalle.GetDataRow(vwDetalle.FocusedRowHandle);
            if (dr == null)
                return;
            if (MessageBox.Show($"¿Esta seguro de eliminar el registro {dr["Factura"].ToString()} del gasto ?", this.Text,
            MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                return;
            DataTable dt = grdDetalle.DataSource as DataTable;
            dt.Rows.Remove(dr);
            dt.AcceptChanges();
            Totalizar();
        }
        #endregion
        #region "Evento de los botones Ayuda y cerrar"
        /// <summary>
        /// Refuses to commit a line with an empty Valor or Naturaleza, showing a warning and
        /// keeping the row invalid. A valid line moves focus to the Factura column for the next
        /// entry, and the total is recomputed.
        /// </summary>
        private void vwDetalle_ValidateRow(object sender, DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs e)
        {
            DataRowView dtv = (DataRowView)e.Row;
            try
            {
                if (dtv == null)
                    return;
                e.ErrorText = "";
                if (dtv.Row["Valor"] != null)
                {
                    if (dtv.Row["Valor"].ToString() == "")
                    {
                        MessageBox.Show("Debe ingresar un valor válido.", this.Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        e.Valid = false;
                        return;
                    }
                }
                if (dtv.Row["Naturaleza"] != null)
                {
                    if (dtv.Row["Naturaleza"].ToString() == "")
                    {
                        MessageBox.Show("Debe seleccionar una naturaleza válida.", this.Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        e.Valid = false;
                        return;
                    }
                }

                vwDetalle.FocusedColumn = vwDetalle.Columns["Factura"];
                e.Valid = true;
                Totalizar();
            }
            catch (Exception eError)
            {
                frmErrores frmTipoError = new frmErrores(eError);
                frmTipoError.BringToFront();
                frmTipoError.ShowDialog(this);
                frmTipoError.Dispose();
            }
        }
        private void vwDetalle_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {
                      
        }
        /// <summary>
        /// Handles invalid values typed into a cell: ExceptionMode.Ignore suppresses the grid's own
        /// error handling, and HideEditor closes the editor.
        /// </summary>
        private void vwDetalle_InvalidValueException(object sender, DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs e)
        {
            e.ExceptionMode = DevExpress.XtraEditors.Controls.ExceptionMode.Ignore;
            e.WindowCaption = this.Text;           
            this.vwDetalle.HideEditor();
        }
            /// <summary>
            /// Opens the help for this form's Tag as a separate, non-modal window.
            /// </summary>
            private void bbAyuda_ItemClick(object sender, ItemClickEventArgs e)
            {
                drarolorCapacitacion frmAyuda = new drarolorCapacitacion(this.Tag.ToString());
                frmAyuda.Show();
            }
            private void bbCerrar_ItemClick(object sender, ItemClickEventArgs e)
            {
                this.Close();
            }
            /// <summary>
            /// With a document in the box, opens the client master for it and then rereads the
            /// client through CargarCliente. That refreshes the name, the active check and the
            /// pending invoice list. An empty box does nothing.
            /// </summary>
            private void btnCargarCliente_Click(object sender, EventArgs e)
            {
                try
                {
                    if (txtIdCliente.Text.Trim() != "")
                    {
                        drarolorMaestroClientes frmClientes = new drarolorMaestroClientes(this.txtIdCliente.Text);
                        frmClientes.StartPosition = FormStartPosition.CenterScreen;
                        frmClientes.ShowDialog();
                        CargarCliente();
                    }

                }
                catch (Exception eError)
                {
                    frmErrores frmTipoError = new frmErrores(eError);
                    frmTipoError.BringToFront();
                    frmTipoError.ShowDialog(this);
                    frmTipoError.Dispose();
                }
            }
               /// <summary>
               /// Ctrl+C copies the focused cell's displayed text rather than its stored value, so
               /// a Valor cell copies the currency-formatted text. The key is marked handled even
               /// when nothing is copied.
               /// </summary>
               private void grdDetalle_KeyDown(object sender, KeyEventArgs e)
            {
                if (e.Control && e.KeyCode == Keys.C)
                {
                    if (!string.IsNullOrEmpty(vwDetalle.GetFocusedDisplayText()))
                        Clipboard.SetText(vwDetalle.GetFocusedDisplayText());
                    e.Handled = true;
                }

            }

        /// <summary>
        /// Chooses the editor for each cell by field name. Concept cells get cmbconceptocontable
        /// with its IdConceptoContable and porcbase columns hidden, so the concept data must
        /// contain both. Naturaleza cells get cmbnaturaleza. Its Enter handler is removed before
        /// being added, so repeated calls keep a single subscription.
        /// </summary>
        private void vwDetalle_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            switch (e.Column.FieldName.ToLower())
            {
                case "idconceptocontable":
                    cmbconceptocontable.PopulateViewColumns();
                    cmbconceptocontable.View.Columns["IdConceptoContable"].Visible = false;
                    cmbconceptocontable.View.Columns["porcbase"].Visible = false;
                    e.RepositoryItem = cmbconceptocontable;
                break;
                case "naturaleza":
                    cmbnaturaleza.PopulateViewColumns();
                    cmbnaturaleza.View.Columns["IdNaturaleza"].Visible = false;
                    cmbnaturaleza.Enter -= Cmbnaturaleza_Enter;
                    cmbnaturaleza.Enter += Cmbnaturaleza_Enter;
                    e.RepositoryItem = cmbnaturaleza;
                    break;
            }
        }

        /// <summary>
        /// Opens the list as soon as the cell editor receives focus, so the choices appear without
        /// an extra click.
        /// </summary>
        private void Cmbnaturaleza_Enter(object sender, EventArgs e)
        {
            GridLookUpEdit edit = sender as GridLookUpEdit;
            edit.ShowPopup();
        }

        /// <summary>
        /// Fills the concept lookup once from the active concepts;
        /// Cmbconceptocontable_EditValueChanged reads the porcbase column of this data. The popup
        /// filter matches any part of the typed text.
        /// </summary>
        private void cargarrepositorios()
        {
            cmbconceptocontable.DataSource = clsConceptosContables.SeleccionarActivosCombo();
            cmbconceptocontable.ValueMember = "IdConceptoContable";
            cmbconceptocontable.DisplayMember = "Descripcion";
            cmbconceptocontable.PopupFilterMode = PopupFilterMode.Contains;
            cmbconceptocontable.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            cmbconceptocontable.Enter += cmbconceptocontable_Enter;
        }

        /// <summary>
        /// Same as Cmbnaturaleza_Enter, for the concept lookup.
        /// </summary>
        private void cmbconceptocontable_Enter(object sender, EventArgs e)
        {
            GridLookUpEdit edit = sender as GridLookUpEdit;
            edit.ShowPopup();
        }

        /// <summary>
        /// Applies a newly chosen concept to the focused line. PostEditor first commits the
        /// selection. The concept's porcbase then becomes porcentaje, and base is recomputed as in
        /// vwDetalle_CellValueChanged: porcbase 4 with Valor 2000 gives 2000 / 0.04 = 50000. An
        /// empty Valor becomes 0, a porcbase of 0 gives base 0, and porcbase is parsed with the
        /// current culture.
        /// </summary>
        private void Cmbconceptocontable_EditValueChanged(object sender, EventArgs e)
        { 
            vwDetalle.PostEditor();
            DataRow dr = vwDetalle.GetDataRow(vwDetalle.FocusedRowHandle);
            if (dr == null)
                return;
            GridLookUpEdit edit = sender as GridLookUpEdit;
            if (edit == null)
                return;
          
            if (edit.GetSelectedDataRow() == null)
                return;
            DataRow row = (edit.GetSelectedDataRow() as DataRowView).Row;
            Decimal porcentajebase = Decimal.Parse(row["porcbase"].ToString());
            dr["porcentaje"] =  porcentajebase;
            if (dr["Valor"].ToString() == "")
                dr["Valor"] = 0;
            if (Decimal.Parse(dr["porcentaje"].ToString()) > 0)
            {
                dr["base"] = Math.Round(Decimal.Parse(dr["Valor"].ToString()) / (Decimal.Parse(dr["porcentaje"].ToString()) / 100));
                
            }
            else
                dr["base"] = 0;            
        }

        private void popupexportargyg_Popup(object sender, EventArgs e)
        {

        }
        private void bbMenuPrincipal_ItemClick(object sender, ItemClickEventArgs e)
        {
            ReglasNegocio.General.RadialMenu(this, radialMenu1, barManager1);
        }

        /// <summary>
        /// Shows contextMenuStrip1 over a detail line only while editing, only on a receipt that is
        /// not voided, and only for a line that already has an invoice number. The clicked row is
        /// focused first, so the menu items, which act on the focused row, use the line under the
        /// pointer.
        /// </summary>
        private void vwDetalle_PopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
        {
            try
            {
            if (e.HitInfo.InRow)
                {
                    if (!bbGuardar.Enabled)
                        return;
                    if (chkAnulado.Checked)
                        return;
                    GridView view = sender as GridView;
                view.FocusedRowHandle = e.HitInfo.RowHandle;
                DataRowView row = (DataRowView)((GridView)vwDetalle).GetRow(e.HitInfo.RowHandle);
                if (row == null)
                    return;
                    if (row["Factura"].ToString().Trim() == "")
                        return;
                contextMenuStrip1.Show( (System.Windows.Forms.Control)view.GridControl,e.Point);
            }
            }
            catch (System.Exception eError)
            {
                frmErrores frmTipoError = new frmErrores(eError);
                frmTipoError.BringToFront();
                frmTipoError.ShowDialog(this);
                frmTipoError.Dispose();
            }
        }

        private void eliminarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            eliminarregistro();
        }

        /// <summary>
        /// Opens the tax dialog for the focused line's invoice, passing the client and the whole
        /// detail table. When the dialog leaves gdtdetalle set, that table replaces the grid's data
        /// source; otherwise the current table stays. The total is recomputed either way. Nothing
        /// happens without an existing client or a focused row.
        /// </summary>
        private void aplicarImpuestosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                vwDetalle.UpdateCurrentRow();                
                if (!clsClientes.ExisteCliente(txtIdCliente.Text))
                    return;
                DataRow dr = vwDetalle.GetDataRow(vwDetalle.FocusedRowHandle);
                if (dr == null)
                    return;
                drarolorImpuestosRecibos frmImpuestos = new drarolorImpuestosRecibos(dr["Factura"].ToString(),
                    txtIdCliente.Text,(DataTable)grdDetalle.DataSource);
                frmImpuestos.ShowDialog();
                if (frmImpuestos.gdtdetalle != null)
                    grdDetalle.DataSource = frmImpuestos.gdtdetalle;
                frmImpuestos.Dispose();
                Totalizar();

            }
            catch (Exception eError)
            {
                frmErrores frmTipoError = new frmErrores(eError);
                frmTipoError.BringToFront();
                frmTipoError.ShowDialog(this);
                frmTipoError.Dispose();
            }
        }

        /// <summary>
        /// A new detail line attaches Cmbconceptocontable_EditValueChanged, so a concept chosen on
        /// it fills porcentaje and base.
        /// </summary>
        private void vwDetalle_InitNewRow(object sender, DevExpress.XtraGrid.Views.Grid.InitNewRowEventArgs e)
        {
            cmbconceptocontable.EditValueChanged += Cmbconceptocontable_EditValueChanged;
        }
        /// <summary>
        /// Runs the export, then closes the date popup whatever the outcome.
        /// </summary>
        private void btnaceptarexportarmega_Click(object sender, EventArgs e)
        {
            ejecutarexportarcontabilidad();
            popupexportarmega.HidePopup();
        }
        /// <summary>
        /// Exports accounting entries for the current series as a text file. The SQL stored in the
        /// series' querycontabilidad is read and run against the database named by the bdAdmitivo
        /// setting, with inicio and fin taken from the date editors. Its rows are written one per
        /// line. A missing series, an empty query or an empty result stops the export with a
        /// warning and no file.
        /// </summary>
        private void ejecutarexportarcontabilidad()
        {
            clsAccesoDatos accesodatos = new clsAccesoDatos();
            DataTable dt = new DataTable();
            SaveFileDialog guardar = new SaveFileDialog();
            try
            {
                string bdadmitivo = ConfigurationManager.AppSettings["bdAdmitivo"];
                SqlParameter[] param = new SqlParameter[1];
                param[0] = new SqlParameter("idconsecutivo", IdConsecutivo);
                // ISNULL turns a null query into an empty string, so the single empty check below
                // covers both cases.
                dt = accesodatos.EjecutarQry(string.Format("select ISNULL(querycontabilidad,'') AS querycontabilidad from consecutivos where idconsecutivo=@idconsecutivo", bdadmitivo), param);
                if (dt.Rows.Count == 0)
                {
                    MessageBox.Show("No se encontró el consecutivo seleccionado, por favor verifique!",
                this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if(dt.Rows[0]["querycontabilidad"].ToString().Trim() == "") 
                {
                    MessageBox.Show("El consecutivo no tiene definido un query para la exportación, por favor verifique!",
                this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                string query = dt.Rows[0]["querycontabilidad"].ToString();
                dt.Reset();
                param = new SqlParameter[2];
                param[0] = new SqlParameter("inicio", dtmfechainicio.DateTime);
                param[1] = new SqlParameter("fin", dtmfechafin.DateTime);
                // The stored query must use the parameter names inicio and fin given here.
                dt = accesodatos.EjecutarQry(bdadmitivo, query, param);
                if(dt.Rows.Count == 0)
                {
                    MessageBox.Show("No se encontraron registros para exportar!",
                this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Each row becomes its values joined by !, with dates in the current culture's
                // format and everything else in the invariant culture. The trailing ! is cut off
                // and every comma is removed from the line. Values 1001, 2500.5 and "Caja,
                // principal" give 1001!2500.5!Caja principal.
                StringBuilder build = new StringBuilder();
                string guion = "";
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    for (int j = 0; j < dt.Columns.Count; j++)
                    {
                        guion = guion + (dt.Rows[i][j] is DateTime ? dt.Rows[i][j].ToString() : Convert.ToString(dt.Rows[i][j], System.Globalization.CultureInfo.InvariantCulture)) + "!";
                    }
                    guion = guion.Substring(0, guion.Length - 1);
                    build.AppendLine(guion.Replace(",", ""));
                    guion = "";
                }
                guardar.Filter = "txt files|*.txt";
                guardar.ShowDialog();
                // A cancelled dialog leaves FileName empty, so nothing is written and no message
                // is shown.
                if (guardar.FileName != "")
                {
                    // File.WriteAllText replaces any existing file and writes UTF-8 without a byte
                    // order mark.
                    File.WriteAllText(guardar.FileName, build.ToString());
                    MessageBox.Show("Proceso completo!",
                this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                

            }
            catch (Exception eError)
            {
                frmErrores frmTipoError = new frmErrores(eError);
                frmTipoError.BringToFront();
                frmTipoError.ShowDialog(this);
                frmTipoError.Dispose();
            }
            finally
            {
                accesodatos = null;
                dt.Dispose();
                guardar.Dispose();
            }
        }
        #endregion


    }
}
