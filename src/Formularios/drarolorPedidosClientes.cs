/*
 * A customer-order form ("Pedidos de Clientes") on a DevExpress ribbon: a header with client,
 * warehouse, cost center, seller, date and notes sits above a grid of reference lines, and
 * Totalizar turns those lines into the totals boxes. Load reads the decimal setting, fills the
 * combos, shapes both grids and loads any order number passed to the constructor. The user must
 * pick a consecutive before navigation or search work, because those paths parse IdConsecutivo as
 * an int. Nuevo and Editar check permissions and then switch the form into edit mode through
 * LimpiarControles, BloquearControles(false) and BloqueaMenu(true). Guardar commits the grid edit,
 * recomputes totals and saves through GuardarPedido, which reloads the saved order with
 * CargarPedido. The grid's DataTable, IdConsecutivo and gnumdecimales are the state every handler
 * shares.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using SELRAZO.ReglasNegocio;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;
using DevExpress.Utils.Menu;
namespace SELRAZO.Formularios
{
    /// <summary>
    /// Ribbon form whose Tag "54" is the form key sent to clsSeguridad.ValidarPermisos and to the
    /// help form, so every permission lookup here depends on that value staying in step with the
    /// security data.
    /// </summary>
    public class drarolorPedidosClientes : DevExpress.XtraBars.Ribbon.RibbonForm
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
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage2;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgEdicion;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgNavegacion;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraGrid.GridControl grdMateriales;
        private DevExpress.XtraGrid.Views.Grid.GridView vwMateriales;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.TextEdit txtDescuento;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.CheckEdit chkAnulado;
        private DevExpress.XtraEditors.MemoEdit txtObservaciones;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.DateEdit dtmFechaCreacion;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        public DevExpress.XtraEditors.TextEdit txtNumero;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.SplitterItem splitterItem1;
        private DevExpress.XtraEditors.GroupControl groupControl8;
        public System.Windows.Forms.ComboBox cmbConsecutivo;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbgpImprimir;
        private DevExpress.XtraBars.BarButtonItem bbImprimir;
        public DevExpress.XtraEditors.TextEdit txtNombreCliente;
        public DevExpress.XtraEditors.TextEdit txtIdCliente;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraBars.BarButtonItem bbAyuda;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgAyuda;
        private DevExpress.XtraBars.BarButtonItem bbCerrar;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgCerrar;
        private DevExpress.XtraEditors.SimpleButton btnActualizarCliente;
        private DevExpress.XtraEditors.LabelControl labelControl16;
        private DevExpress.XtraEditors.SimpleButton btnCargarPlantilla;
        private DevExpress.XtraEditors.SimpleButton btnCrearPlantilla;
        public System.Windows.Forms.ComboBox cmbCentroCosto;
        private DevExpress.XtraEditors.LabelControl labelControl42;
        private DevExpress.XtraEditors.LabelControl labelControl44;
        public System.Windows.Forms.ComboBox cmbIdBodega;
        private DevExpress.XtraEditors.LabelControl LabelControl4;
        private DevExpress.XtraEditors.GroupControl groupControl7;
        private DevExpress.XtraEditors.LabelControl labelControl23;
        public DevExpress.XtraEditors.TextEdit txtTotalDescuento;
        private DevExpress.XtraEditors.LabelControl labelControl22;
        public DevExpress.XtraEditors.TextEdit txtTotalUnidad;
        public DevExpress.XtraEditors.TextEdit txtTotalFactura;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        public DevExpress.XtraEditors.TextEdit txtValorIVA;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        public DevExpress.XtraEditors.TextEdit txtTotalAntesDescuento;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraBars.BarButtonItem bbBuscar;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgBusqueda;
        private DevExpress.XtraBars.PopupControlContainer popupGrigBusqueda;
        private DevExpress.XtraGrid.GridControl grdbusqueda;
        private DevExpress.XtraGrid.Views.Grid.GridView vwbusqueda;
        private DevExpress.XtraEditors.SimpleButton btnActualizarVendedor;
        public System.Windows.Forms.ComboBox cmbIdVendedor;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.CheckEdit chkTransmitido;
        /// <summary>
        /// Consecutive id of the current series, kept as text. It stays empty until a consecutive
        /// is chosen in cmbConsecutivo or an order is loaded by CargarPedido. Navigation and the
        /// search filter call int.Parse on it, so those paths need it set first; otherwise the
        /// exception is caught and shown through frmErrores.
        /// </summary>
        String IdConsecutivo = "";
        /// <summary>
        /// Decimal places used to round the per-unit value without IVA in Totalizar and to build
        /// the "c" currency mask of the value columns. Defaults to 2 and is replaced in Load by the
        /// "numdecimales" configuration value when that value is not blank.
        /// </summary>
        int gnumdecimales = 2;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Opens with everything read-only and every menu action disabled except the consecutive
        /// combo. cmbConsecutivo_SelectionChangeCommitted is therefore the only way forward: it
        /// sets IdConsecutivo and switches the menu into browse mode.
        /// </summary>
        public drarolorPedidosClientes()
        {
            InitializeComponent();
            this.Tag = "54";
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
            btnCargarPlantilla.Enabled = false;
            btnCrearPlantilla.Enabled = false;
            btnActualizarCliente.Enabled = false;
            btnActualizarVendedor.Enabled = false;
            cmbConsecutivo.Enabled = true;
            grdbusqueda.Enabled = false;

        }
        /// <summary>
        /// Stores the requested number in txtNumero so that Load's final CargarPedido call shows
        /// that order. The menu starts directly in browse mode, without waiting for a consecutive
        /// to be picked.
        /// </summary>
        public drarolorPedidosClientes(String paraNumero)
        {
            InitializeComponent();
            this.Tag = "54";
            this.txtNumero.Text = paraNumero;
            BloquearControles(true);
            BloqueaMenu(false);
        }
        private void drarolorPedidosClientes_Load(object sender, EventArgs e)
        {
            try
            {
                // Only the first row's Valor is used, trimmed. A blank value keeps the default of
                // 2; a non-numeric value throws and aborts the rest of Load.
                DataTable oConfig = clsConfiguracion.Seleccionar("numdecimales");
                if (oConfig.Rows.Count > 0)
                    if (!string.IsNullOrEmpty(oConfig.Rows[0]["Valor"].ToString().Trim()))
                        gnumdecimales = int.Parse(oConfig.Rows[0]["Valor"].ToString().Trim());
                cmbConsecutivo.DataSource = clsConsecutivos.SeleccionarConsecutivosFormulario("P");
                cmbConsecutivo.ValueMember = "IdConsecutivo";
                cmbConsecutivo.DisplayMember = "Consecutivo";
                cmbConsecutivo.SelectedIndex = -1;
                cmbCentroCosto.DataSource = clsCentroCostos.SeleccionarCentroCostoActivos();
                cmbCentroCosto.ValueMember = "IdCentroCosto";
                cmbCentroCosto.DisplayMember = "CentroCosto";
                cmbCentroCosto.SelectedIndex = -1;
                DataTable dtBodegas = clsBodegas.SeleccionarActivos();
                cmbIdBodega.DataSource = dtBodegas;
                cmbIdBodega.ValueMember = "IdBodega";
                cmbIdBodega.DisplayMember = "Descripcion";
                cmbIdBodega.SelectedIndex = -1;
                // With zero or one active warehouse, the warehouse is forced from the app setting
                // "idbodega". When that id is not registered, Close is queued with BeginInvoke so
                // that it runs after Load has returned, and no further setup is done.
                if (dtBodegas.Rows.Count < 2)
                {
                    String gbodega = System.Configuration.ConfigurationManager.AppSettings["idbodega"];
                    if (!clsBodegas.ExisteBodega(gbodega))
                    {
                        MessageBox.Show(String.Format("La bodega {0} registrada en el Config no se encuentra registrada!", gbodega), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.BeginInvoke(new MethodInvoker(Close));
                        return;
                    }
                    cmbIdBodega.SelectedValue = gbodega;
                }
                cmbIdVendedor.DataSource = clsVendedores.SeleccionarActivos();
                cmbIdVendedor.ValueMember = "Documento";
                cmbIdVendedor.DisplayMember = "Nombres";
                cmbIdVendedor.SelectedIndex = -1;
                chkAnulado.Enabled = false;
                // Binds the search grid to a filter on a placeholder number. This gives the grid
                // its columns so that MascaraDetalleBusqueda can size them; real results replace
                // it in vwbusqueda_ColumnFilterChanged.
                grdbusqueda.DataSource = clsPedidosClientes.SeleccionarFiltrado("numero='*NINGUNO*'");

                MascaraDetalle();
                MascaraDetalleBusqueda();
                // Columns[" "] yields null when no column has that name, and Contains(null) is
                // false. The delete-button column and its Click handler are therefore added only
                // when the column is absent, so the handler is never attached twice.
                if (!vwMateriales.Columns.Contains(vwMateriales.Columns[" "]))
                {
                    General.GridBtnEliminar(vwMateriales, grdMateriales);
                    grdMateriales.RepositoryItems["btneliminar"].Click += DrarolorPedidosClientes_Click;
                }
                // With the parameterless constructor txtNumero is empty. If no order matches the
                // number, CargarPedido returns without touching the form.
                CargarPedido(txtNumero.Text);
            }
            catch (Exception ex)
            {
                frmErrores fr = new frmErrores(ex);
                fr.BringToFront();
                fr.ShowDialog(this);
                fr.Dispose();
            }
        } 

        /// <summary>
        /// The grid's delete button and the Delete key (vwMateriales_KeyDown) both go through
        /// eliminarregistro, so both ask for the same confirmation.
        /// </summary>
        private void DrarolorPedidosClientes_Click(object sender, EventArgs e)
        {
            eliminarregistro();
        }

        /// <summary>
        /// true gives a read-only view and false an editable header and grid. In both branches
        /// txtNumero and chkAnulado stay disabled: the number only comes back from
        /// clsPedidosClientes.Guardar or from loading, and the annul flag is set only by
        /// bbAnular_ItemClick.
        /// </summary>
        public void BloquearControles(Boolean bloquea)
        {
            try
            {
                if (bloquea)
                {
                    txtNumero.Enabled = false;
                    txtObservaciones.Properties.ReadOnly = true;
                    txtDescuento.Enabled = false;
                    cmbIdBodega.Enabled = false;
                    cmbCentroCosto.Enabled = false;
                    cmbIdVendedor.Enabled = false;
                    dtmFechaCreacion.Enabled = false;
                    chkAnulado.Enabled = false;
                    txtIdCliente.Enabled = false;
                    vwMateriales.OptionsBehavior.Editable = false;
                    vwMateriales.OptionsBehavior.ReadOnly = true;
                }
                else
                {
                    txtNumero.Enabled = false;
                    txtObservaciones.Properties.ReadOnly = false;
                    txtDescuento.Enabled = true;
                    cmbIdBodega.Enabled = true;
                    cmbCentroCosto.Enabled = true;
                    cmbIdVendedor.Enabled = true;
                    dtmFechaCreacion.Enabled = true;
                    chkAnulado.Enabled = false;
                    txtIdCliente.Enabled = true;
                    vwMateriales.OptionsBehavior.Editable = true;
                    vwMateriales.OptionsBehavior.ReadOnly = false;
                }
            }
            catch (Exception ex)
            {
                frmErrores fr = new frmErrores(ex);
                fr.BringToFront();
                fr.ShowDialog(this);
                fr.Dispose();
            }
        }
        /// <summary>
        /// true means edit mode: only Guardar, Cancelar, template loading and the client and seller
        /// update buttons are enabled. false means browse mode: new, edit, annul, navigation,
        /// search, print and template creation are enabled. Every change of mode pairs this call
        /// with BloquearControles using the opposite flag.
        /// </summary>
        public void BloqueaMenu(Boolean bloquea)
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
                    bbImprimir.Enabled = false;
                    btnCrearPlantilla.Enabled = false;
                    btnCargarPlantilla.Enabled = true;
                    btnActualizarCliente.Enabled = true;
                    btnActualizarVendedor.Enabled = true;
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
                    bbImprimir.Enabled = true;
                    btnCrearPlantilla.Enabled = true;
                    btnCargarPlantilla.Enabled = false;
                    btnActualizarCliente.Enabled = false;
                    btnActualizarVendedor.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + " " + ex.InnerException, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Resets the header to an empty new order dated today and rebinds the detail grid to a
        /// table with the detail schema plus the computed SubTotal and ValorSinIVA columns. This
        /// must run before the user types a client, because the grid binding is replaced.
        /// </summary>
        public void LimpiarControles()
        {
            DataTable dtDetalle = new DataTable();
            try
            {
                txtNumero.Text = "";
                txtDescuento.Text = "";         
                txtObservaciones.Text = "";
                txtIdCliente.Text = "";
                txtNombreCliente.Text = "";
                cmbIdBodega.SelectedIndex = -1;
                cmbCentroCosto.SelectedIndex = -1;
                cmbIdVendedor.SelectedIndex = -1;
                chkTransmitido.Checked = false;
                dtmFechaCreacion.Text = DateTime.Now.ToShortDateString();
                chkAnulado.Checked = false;
                txtIdCliente.Focus();
                // The placeholder number serves to get the detail schema. The two extra columns
                // are float, and SetOrdinal(6) moves ValorSinIVA to index 6 so that it sits beside
                // the other value columns, as in MascaraDetalle.
                dtDetalle= clsPedidosClientes.SeleccionarDetalle("**NINGUNO**");
                dtDetalle.Columns.Add("SubTotal", typeof(float));
                dtDetalle.Columns.Add("ValorSinIVA", typeof(float));
                dtDetalle.Columns["ValorSinIVA"].SetOrdinal(6);
                grdMateriales.DataSource = dtDetalle;
            }
            catch (Exception ex)
            {
                frmErrores fr = new frmErrores(ex);
                fr.BringToFront();
                fr.ShowDialog(this);
                fr.Dispose();
            }
            finally
            {
                dtDetalle.Dispose();
            }
        }
        /// <summary>
        /// Builds the grid columns once from the detail schema and fixes captions, widths and
        /// editors. Later rebinds that keep the same field names reuse these column settings, which
        /// is why CargarPedido only adds the two extra columns. A missing field name makes a
        /// Columns[...] lookup null, and the exception is reported through frmErrores.
        /// </summary>
        public void MascaraDetalle()
        {
            DataTable dtDetalle = new DataTable();
            try
            {
                dtDetalle = clsPedidosClientes.SeleccionarDetalle("**NINGUNO**");
                dtDetalle.Columns.Add("SubTotal", typeof(float));
                dtDetalle.Columns.Add("ValorSinIVA", typeof(float));
                dtDetalle.Columns["ValorSinIVA"].SetOrdinal(6);
                grdMateriales.DataSource = dtDetalle;
                vwMateriales.Columns["ID"].Visible = false;
                vwMateriales.Columns["Numero"].Visible = false;
                vwMateriales.Columns["Valor"].Caption = "Valor Con IVA";
                // The caption tells the user to type "+" in IdReferencia.
                // vwMateriales_CellValueChanging commits that keystroke at once, and
                // vwMateriales_CellValueChanged then opens the reference search.
                vwMateriales.Columns["IdReferencia"].Caption = "IdReferencia \n Buscar con +";
                vwMateriales.Columns["IdReferencia"].Width = 120;
                vwMateriales.Columns["Descripcion"].Width = 250;
                // One shared editor formats Valor, ValorSinIVA and SubTotal. Its mask follows
                // gnumdecimales: with 0 decimals it is "c0", so a value of 1234.56 is shown
                // rounded to whole currency units.
                RepositoryItemTextEdit risubtotal = new RepositoryItemTextEdit();
                risubtotal.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                risubtotal.Mask.UseMaskAsDisplayFormat = true;
                risubtotal.Mask.EditMask = "c" + gnumdecimales.ToString();

                RepositoryItemTextEdit ricantidad = new RepositoryItemTextEdit();
                ricantidad.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                ricantidad.Mask.UseMaskAsDisplayFormat = true;
                ricantidad.Mask.EditMask = "c2";

                RepositoryItemTextEdit ridescuento = new RepositoryItemTextEdit();
                ridescuento.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                ridescuento.Mask.UseMaskAsDisplayFormat = true;
                ridescuento.Mask.EditMask = "c2";
                // Limits discount input to five characters, e.g. "12.50", on top of the
                // two-decimal numeric mask.
                ridescuento.MaxLength = 5;
                vwMateriales.Columns["Cantidad"].ColumnEdit = ricantidad;
                vwMateriales.Columns["Descuento"].ColumnEdit = ridescuento;
                vwMateriales.Columns["Valor"].ColumnEdit = risubtotal;
                vwMateriales.Columns["ValorSinIVA"].ColumnEdit = risubtotal;
                vwMateriales.Columns["SubTotal"].ColumnEdit = risubtotal;
                // SubTotal is rewritten by Totalizar on every pass, and IVA comes from the
                // reference in CargarInfoReferencia. Neither column is editable, so the computed
                // values cannot be overwritten by hand.
                vwMateriales.Columns["SubTotal"].OptionsColumn.ReadOnly = true;
                vwMateriales.Columns["SubTotal"].OptionsColumn.AllowEdit = false;
                vwMateriales.Columns["IVA"].OptionsColumn.ReadOnly = true;
                vwMateriales.Columns["IVA"].OptionsColumn.AllowEdit = false;
            }
            catch (Exception ex)
            {
                frmErrores fr = new frmErrores(ex);
                fr.BringToFront();
                fr.ShowDialog(this);
                fr.Dispose();
            }
            finally
            {
                dtDetalle.Dispose();
            }
        }
        /// <summary>
        /// Expects the search result to have Numero, Nit, FechaCreacion and Observaciones columns.
        /// There is no own try block, so a missing column raises an exception that Load's handler
        /// shows.
        /// </summary>
        public void MascaraDetalleBusqueda()
        {
            vwbusqueda.Columns["Numero"].Width = 120;
            vwbusqueda.Columns["Nit"].Width = 120;
            vwbusqueda.Columns["FechaCreacion"].Width = 100;
            vwbusqueda.Columns["Observaciones"].Width = 250;
        }
        /// <summary>
        /// A document dated in the current month and year always gets Editar and Anular enabled.
        /// Any other date, including the same month of another year, asks for the
        /// modificadocmesanteriores flag, and a missing permission row counts as "False". Only
        /// "False" disables the buttons; any other value leaves them as they were. Example: with
        /// today in April, a March document whose flag is "False" shows both buttons disabled.
        /// </summary>
        private void ValidarPermisos(DateTime fechadocumento)
        {
            DataTable dtPermisos = new DataTable();
            try
            {
                if (fechadocumento.Year == DateTime.Now.Year && fechadocumento.Month == DateTime.Now.Month)
                {
                    bbEditar.Enabled = true;
                    bbAnular.Enabled = true;
                }
                else
                {
                    dtPermisos = clsSeguridad.ValidarPermisos(this.Tag.ToString(), drarolorLogin.IdUsuario);
                    switch (dtPermisos.Rows.Count > 0 ? dtPermisos.Rows[0]["modificadocmesanteriores"].ToString() : "False")
                    {
                        case ("False"):
                            bbEditar.Enabled = false;
                            bbAnular.Enabled = false;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                frmErrores fr = new frmErrores(ex);
                fr.BringToFront();
                fr.ShowDialog(this);
                fr.Dispose();
            }
            finally
            {
                dtPermisos.Dispose();
            }
        }
        /// <summary>
        /// Permission gate shared in shape with Editar and Anular. No permission row means refusal.
        /// Group "1" skips the check. Otherwise a "Nuevo" value of "False" or empty requires an
        /// override login in drarolorLogin2 by a user whose Grupo is "1"; any other value passes
        /// straight through.
        /// </summary>
        private void bbNuevo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataTable dtPermiso = new DataTable();
            DataTable dtUsuario = new DataTable();
            try
            {
                dtPermiso = clsSeguridad.ValidarPermisos(this.Tag.ToString(), drarolorLogin.IdUsuario);
                if (dtPermiso.Rows.Count == 0)
                {
                    MessageBox.Show("El administrador no le ha otorgado permisos para crear documentos.", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (dtPermiso.Rows[0]["IdGrupo"].ToString() != "1")
                {
                    switch (dtPermiso.Rows[0]["Nuevo"].ToString())
                    {
                        case ("False"):
                        case (""):
                            MessageBox.Show("El administrador no le ha otorgado permisos para crear documentos.", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            SELRAZO.Formularios.drarolorLogin2 fr = new SELRAZO.Formularios.drarolorLogin2();
                            fr.ShowDialog();
                            // Closing the login dialog with a blank user or password ends the
                            // action without a message.
                            if (fr.IdUsuario.Trim() == "") return;
                            if (fr.ClaveUsuario.Trim() == "") return;
                            dtUsuario = clsSeguridad.ValidarUsuario(fr.IdUsuario, fr.ClaveUsuario);
                            if (dtUsuario.Rows.Count == 0)
                            {
                                MessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            if (dtUsuario.Rows[0]["Grupo"].ToString() != "1")
                            {
                                MessageBox.Show("El Usuario no tiene suficientes permisos para este proceso, debe ser un usuario administrador, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            break;
                    }
                }
                // Clears first, then unlocks the fields, then puts the menu in edit mode, so the
                // editable grid is already bound to an empty table when the user starts typing.
                LimpiarControles();
                BloquearControles(false);
                BloqueaMenu(true);
            }
            catch (Exception ex)
            {
                frmErrores fr = new frmErrores(ex);
                fr.BringToFront();
                fr.ShowDialog(this);
                fr.Dispose();
            }
            finally
            {
                dtUsuario.Dispose();
                dtPermiso.Dispose();
            }
        }
        /// <summary>
        /// PostEditor pushes the value still inside the active cell editor, and UpdateCurrentRow
        /// ends the row edit into the DataTable. Without both, Totalizar and GuardarPedido would
        /// miss the last value typed.
        /// </summary>
        private void bbGuardar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            vwMateriales.PostEditor();
            vwMateriales.UpdateCurrentRow();
            Totalizar();
            GuardarPedido();
        }
        /// <summary>
        /// After the same permission gate as Nuevo, the order itself must qualify. It needs a
        /// number, must not be annulled or transmitted, and must not appear in a remission or an
        /// invoice. The number of the first remission or invoice found is shown in the refusal.
        /// </summary>
        private void bbEditar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataTable dtPermiso = new DataTable();
            DataTable dtUsuario = new DataTable();
            DataTable dtRemision = new DataTable();
            DataTable dtFactura = new DataTable();
            try
            {
                dtPermiso = clsSeguridad.ValidarPermisos(this.Tag.ToString(), drarolorLogin.IdUsuario);
                if (dtPermiso.Rows.Count == 0)
                {
                    MessageBox.Show("El administrador no le ha otorgado permisos para editar este documento.", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (dtPermiso.Rows[0]["IdGrupo"].ToString() != "1")
                {
                    switch (dtPermiso.Rows[0]["Editar"].ToString())
                    {
                        case ("False"):
                        case (""):
                            MessageBox.Show("El administrador no le ha otorgado permisos para editar este documento.", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            SELRAZO.Formularios.drarolorLogin2 fr = new SELRAZO.Formularios.drarolorLogin2();
                            fr.ShowDialog();
                            if (fr.IdUsuario == "") return;
                            if (fr.ClaveUsuario == "") return;
                            dtUsuario = clsSeguridad.ValidarUsuario(fr.IdUsuario, fr.ClaveUsuario);
                            if (dtUsuario.Rows.Count == 0)
                            {
                                MessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            if (dtUsuario.Rows[0]["Grupo"].ToString() != "1")
                            {
                                MessageBox.Show("El Usuario no tiene suficientes permisos para este proceso, debe ser un usuario administrador, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            break;
                    }
                }
                if (txtNumero.Text.Trim() == "")
                {
                    MessageBox.Show("Debe seleccionar primero un pedido para editarlo!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (chkAnulado.Checked)
                {
                    MessageBox.Show("No se puede editar un pedido anulado", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (chkTransmitido.Checked)
                {
                    MessageBox.Show("No se puede editar el pedido porque ya fue transmitido", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                dtRemision = clsPedidosClientes.PedidoEnRemision(txtNumero.Text);
                if (dtRemision.Rows.Count > 0)
                {
                    MessageBox.Show(string.Format("El documento ya tiene una remisión por lo tanto no puede ser modificado, Numero de la remisión: {0}", dtRemision.Rows[0]["Numero"].ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                dtFactura = clsPedidosClientes.PedidoEnFactura(txtNumero.Text);
                if (dtFactura.Rows.Count > 0)
                {
                    MessageBox.Show(string.Format("El documento ya tiene una factura por lo tanto no puede ser modificado, Numero de la factura: {0}", dtFactura.Rows[0]["Numero"].ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                BloquearControles(false);
                BloqueaMenu(true);
            }
            catch (Exception ex)
            {
                frmErrores fr = new frmErrores(ex);
                fr.BringToFront();
                fr.ShowDialog(this);
                fr.Dispose();
            }
            finally
            {
                dtPermiso.Dispose();
                dtUsuario.Dispose();
                dtRemision.Dispose();
                dtFactura.Dispose();
            }
        }
        /// <summary>
        /// Drops unsaved changes by reloading the stored order. When the current number is not
        /// stored, as with an unsaved new order, a placeholder number is passed to CargarPedido; if
        /// nothing matches it, CargarPedido changes nothing and the form is only locked back into
        /// browse mode.
        /// </summary>
        private void bbCancelar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataTable dtPedido = new DataTable();
            try
            {
                dtPedido = clsPedidosClientes.Seleccionar(txtNumero.Text);
                if (dtPedido.Rows.Count == 0)
                {
                    CargarPedido("*NINGUNO*");
                    BloquearControles(true);
                    BloqueaMenu(false);
                    return;
                }
                CargarPedido(txtNumero.Text);
                BloquearControles(true);
                BloqueaMenu(false);
            }
            catch (Exception ex)
            {
                frmErrores fr = new frmErrores(ex);
                fr.BringToFront();
                fr.ShowDialog(this);
                fr.Dispose();
            }
            finally
            {
                dtPedido.Dispose();
            }
        }
        /// <summary>
        /// After the permission gate, the user confirms, then must give a reason; a null or empty
        /// reason cancels. The order is then saved as annulled through GuardarPedido, so the usual
        /// save checks (valid client, warehouse, at least one detail line) still apply, and the
        /// order is reloaded.
        /// </summary>
        private void bbAnular_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataTable dtPermiso = new DataTable();
            DataTable dtUsuario = new DataTable();
            try
            {
                dtPermiso = clsSeguridad.ValidarPermisos(this.Tag.ToString(), drarolorLogin.IdUsuario);
                if (dtPermiso.Rows.Count == 0)
                {
                    MessageBox.Show("El administrador no le ha otorgado permisos para anular este documento.", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (dtPermiso.Rows[0]["IdGrupo"].ToString() != "1")
                {
                    switch (dtPermiso.Rows[0]["Anular"].ToString())
                    {
                        case ("False"):
                        case (""):
                            MessageBox.Show("El administrador no le ha otorgado permisos para anular este documento.", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            SELRAZO.Formularios.drarolorLogin2 fr = new SELRAZO.Formularios.drarolorLogin2();
                            fr.ShowDialog();
                            if (fr.IdUsuario.Trim() == "") return;
                            if (fr.ClaveUsuario.Trim() == "") return;
                            dtUsuario = clsSeguridad.ValidarUsuario(fr.IdUsuario, fr.ClaveUsuario);
                            if (dtUsuario.Rows.Count == 0)
                            {
                                MessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            if (dtUsuario.Rows[0]["Grupo"].ToString() != "1")
                            {
                                MessageBox.Show("El Usuario no tiene suficientes permisos para este proceso, debe ser un usuario administrador, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            break;
                    }
                }
                if (MessageBox.Show(string.Format("¿Desea anular el pedido {0} ?", txtNumero.Text), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;
                drarolorInputBox fr1 = new drarolorInputBox(this.Text, "Ingrese el motivo por el cual desea anular el documento");
                fr1.ShowDialog();
                if (fr1.Valor == null || fr1.Valor == "") return;
                // The reason is appended with no separator, so notes "Urgente" plus reason
                // "Duplicado" become "UrgenteDuplicado".
                txtObservaciones.Text += fr1.Valor.ToString();
                chkAnulado.Checked = true;
                GuardarPedido();
                CargarPedido(txtNumero.Text);
            }
            catch (Exception ex)
            {
                frmErrores fr = new frmErrores(ex);
                fr.BringToFront();
                fr.ShowDialog(this);
                fr.Dispose();
            }
            finally
            {
                dtPermiso.Dispose();
                dtUsuario.Dispose();
            }
        }
        /// <summary>
        /// The four navigation handlers share one pattern. They look up a number within the current
        /// consecutive, leave the form unchanged when nothing is found, and otherwise load that
        /// order.
        /// </summary>
        private void bbPrimero_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataTable dt = new DataTable();
            try
            {
                dt = clsPedidosClientes.SeleccionarPrimerRegistroConsecutivo(int.Parse(IdConsecutivo));
                if (dt.Rows.Count == 0)
                    return;
                txtNumero.Text = dt.Rows[0]["Numero"].ToString();
                CargarPedido(txtNumero.Text);
            }
            catch (Exception ex)
            {
                frmErrores fr = new frmErrores(ex);
                fr.BringToFront();
                fr.ShowDialog(this);
                fr.Dispose();
            }
            finally
            {
                dt.Dispose();
            }
        }
        private void bbAnterior_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataTable dt = new DataTable();
            try
            {
                // Previous and next use the number on screen as the pivot, so after a new order is
                // cleared (empty number) the result depends on how the lookup treats an empty
                // pivot.
                dt = clsPedidosClientes.SeleccionarAnteriorRegistroConsecutivo(txtNumero.Text, int.Parse(IdConsecutivo));
                if (dt.Rows.Count == 0)
                    return;
                txtNumero.Text = dt.Rows[0]["Numero"].ToString();
                CargarPedido(txtNumero.Text);
            }
            catch (Exception ex)
            {
                frmErrores fr = new frmErrores(ex);
                fr.BringToFront();
                fr.ShowDialog(this);
                fr.Dispose();
            }
            finally
            {
                dt.Dispose();
            }
        }
        private void bbSiguiente_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataTable dt = new DataTable();
            try
            {
                dt = clsPedidosClientes.SeleccionarSiguienteRegistroConsecutivo(txtNumero.Text, int.Parse(IdConsecutivo));
                if (dt.Rows.Count == 0)
                    return;
                txtNumero.Text = dt.Rows[0]["Numero"].ToString();
                CargarPedido(txtNumero.Text);
            }
            catch (Exception ex)
            {
                frmErrores fr = new frmErrores(ex);
                fr.BringToFront();
                fr.ShowDialog(this);
                fr.Dispose();
            }
            finally
            {
                dt.Dispose();
            }
        }
        private void bbUltimo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataTable dt = new DataTable();
            try
            {
                dt = clsPedidosClientes.SeleccionarUltimoRegistroConsecutivo(int.Parse(IdConsecutivo));
                if (dt.Rows.Count == 0)
                    return;
                txtNumero.Text = dt.Rows[0]["Numero"].ToString();
                CargarPedido(txtNumero.Text);
            }
            catch (Exception ex)
            {
                frmErrores fr = new frmErrores(ex);
                fr.BringToFront();
                fr.ShowDialog(this);
                fr.Dispose();
            }
            finally
            {
                dt.Dispose();
            }
        }
        private void bbImprimir_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ImprimirPedido();
        }
        private void bbAyuda_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            drarolorCapacitacion drarolorCap = new SELRAZO.Formularios.drarolorCapacitacion(this.Tag.ToString());
            drarolorCap.Show();
        }
        private void bbCerrar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Validates in order: the client exists, a warehouse is chosen, an empty discount becomes
        /// "0", and the detail has at least one row. The first failure returns with a warning. Cost
        /// center and seller are optional and are sent as empty strings when nothing is selected.
        /// </summary>
        private void GuardarPedido()
        {
            try
            {
                if(!clsClientes.ExisteCliente(txtIdCliente.Text.Trim()))
                {
                    MessageBox.Show("Debe ingresar un cliente válido.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtIdCliente.Focus();
                    return;
                }
                if (cmbIdBodega.SelectedIndex == -1)
                {
                    MessageBox.Show("Debe seleccionar una bodega de la lista.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbIdBodega.Focus();
                    return;
                }
                string gcentrocosto = "";
                string gvendedor = "";
                if (cmbCentroCosto.SelectedValue != null)
                    gcentrocosto = cmbCentroCosto.SelectedValue.ToString();
                if (cmbIdVendedor.SelectedValue != null)
                    gvendedor = cmbIdVendedor.SelectedValue.ToString();
                if (txtDescuento.Text == "") txtDescuento.Text = 0.ToString();           
                // Every binding path in this form sets the grid source to a DataTable, so the cast
                // holds. Rows counts every row in the table, including any not yet validated.
                if (((DataTable)grdMateriales.DataSource).Rows.Count <= 0)
                {
                    MessageBox.Show("Para guardar el documento debe insertar al menos un registro en el detalle.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Guardar returns the order number, which is new for a new order, and it is
                // written back to txtNumero. The reload that follows shows what was stored and
                // recomputes the totals.
                txtNumero.Text = clsPedidosClientes.Guardar(IdConsecutivo, txtNumero.Text, chkAnulado.Checked, txtIdCliente.Text, txtDescuento.Text.ToString(), txtObservaciones.Text, dtmFechaCreacion.Text, (DataTable)grdMateriales.DataSource, cmbIdBodega.SelectedValue.ToString(), gcentrocosto, gvendedor, chkTransmitido.Checked);
                CargarPedido(txtNumero.Text.Trim());
                BloquearControles(true);
                BloqueaMenu(false);
            }
            catch (Exception ex)
            {
                frmErrores fr = new frmErrores(ex);
                fr.BringToFront();
                fr.ShowDialog(this);
                fr.Dispose();
            }
        }
        /// <summary>
        /// Loads header and detail for a number and returns silently when the header is not found.
        /// IdConsecutivo is also taken from the order, so navigation afterwards follows the loaded
        /// order's consecutive. The steps end by validating the client (which may prompt),
        /// recomputing totals, applying the month rule of ValidarPermisos and locking the
        /// consecutive combo.
        /// </summary>
        private void CargarPedido(string Numero)
        {
            DataTable dtPedido = new DataTable();
            DataTable dtDetallePedido = new DataTable();
            try
            {
                dtPedido = clsPedidosClientes.Seleccionar(Numero);
                if (dtPedido.Rows.Count == 0)
                    return;
                dtDetallePedido = clsPedidosClientes.SeleccionarDetalle(Numero);
                // The stored detail lacks the two computed columns, so they are added before
                // binding, and Totalizar fills them a few lines later.
                dtDetallePedido.Columns.Add("SubTotal", typeof(float));
                dtDetallePedido.Columns.Add("ValorSinIVA", typeof(float));
                grdMateriales.DataSource = dtDetallePedido;
                txtNumero.Text = dtPedido.Rows[0]["Numero"].ToString();
                txtIdCliente.Text = dtPedido.Rows[0]["Nit"].ToString();
                txtDescuento.Text = dtPedido.Rows[0]["Descuento"].ToString();
                dtmFechaCreacion.Text = dtPedido.Rows[0]["FechaCreacion"].ToString();
                txtObservaciones.Text = dtPedido.Rows[0]["Observaciones"].ToString();
                cmbIdBodega.SelectedValue = dtPedido.Rows[0]["IdBodega"].ToString();
                cmbCentroCosto.SelectedValue = dtPedido.Rows[0]["IdCentroCosto"].ToString();
                cmbIdVendedor.SelectedValue = dtPedido.Rows[0]["vendedor"].ToString();
                cmbConsecutivo.SelectedValue = dtPedido.Rows[0]["IdConsecutivo"].ToString();
                IdConsecutivo = dtPedido.Rows[0]["IdConsecutivo"].ToString();
                chkAnulado.Checked = bool.Parse(dtPedido.Rows[0]["Anulado"].ToString());
                // An empty transmitido is read as "False". bool.Parse accepts "True" or "False" in
                // any case, and any other text throws, which is reported through frmErrores.
                chkTransmitido.Checked = bool.Parse(dtPedido.Rows[0]["transmitido"].ToString() == "" ? "False" : dtPedido.Rows[0]["transmitido"].ToString());
                // CargarCliente runs even when only browsing. A client that no longer exists
                // triggers the create-client prompt during navigation.
                CargarCliente();
                Totalizar();
                ValidarPermisos(dtmFechaCreacion.DateTime);
                cmbConsecutivo.Enabled = false;
            }
            catch (Exception ex)
            {
                frmErrores fr = new frmErrores(ex);
                fr.BringToFront();
                fr.ShowDialog(this);
                fr.Dispose();
            }
            finally
            {
                dtDetallePedido.Dispose();
                dtPedido.Dispose();
            }
        }
        /// <summary>
        /// Does nothing without a number. Otherwise it shows the order report modally for the
        /// current number and disposes it when closed.
        /// </summary>
        private void ImprimirPedido()
        {
            try
            {
                if (txtNumero.Text == "")
                    return;
                SELRAZO.drarolorReportePedidosClientes drarolorRep = new SELRAZO.drarolorReportePedidosClientes(txtNumero.Text);
                drarolorRep.StartPosition = FormStartPosition.CenterScreen;
                drarolorRep.BringToFront();
                drarolorRep.ShowDialog();
                drarolorRep.Dispose();
            }
            catch (Exception ex)
            {
                frmErrores fr = new frmErrores(ex);
                fr.BringToFront();
                fr.ShowDialog(this);
                fr.Dispose();
            }
        }
        /// <summary>
        /// Returns true only when the client exists and its Estado is true, filling in the name.
        /// For a missing client the user may decline, which clears the id and returns false, or
        /// create the client in drarolorMaestroClientes. The method then calls itself with the
        /// document returned, repeating until an existing client is loaded or the user declines.
        /// </summary>
        private Boolean CargarCliente()
        {
            DataTable dtCliente = new DataTable();
            try
            {
                dtCliente = clsClientes.Seleccionar(txtIdCliente.Text);
                if (dtCliente.Rows.Count == 0)
                {
                    txtNombreCliente.Text = "";
                    if (MessageBox.Show(String.Format("El documento {0} no existe, ¿desea crear el cliente?", txtIdCliente.Text.Trim()), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        txtIdCliente.Text = "";
                        txtIdCliente.Focus();
                        return false;
                    }
                    SELRAZO.Formularios.drarolorMaestroClientes frCliente = new drarolorMaestroClientes(txtIdCliente.Text);
                    frCliente.gcrear_desde_documento = true;
                    frCliente.ShowDialog();
                    txtIdCliente.Text = frCliente.gdocumento;
                    frCliente.Dispose();
                    return CargarCliente();
                }
                // Convert.ToBoolean on the text accepts "True" or "False". Other text throws,
                // which the catch turns into an error dialog and a false result.
                if (!Convert.ToBoolean(dtCliente.Rows[0]["Estado"].ToString()))
                {
                    MessageBox.Show(String.Format("El cliente {0} se encuentra inactivo!", dtCliente.Rows[0]["Nombres"].ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtIdCliente.Focus();
                    txtIdCliente.SelectAll();
                    return false;
                }
                txtNombreCliente.Text = dtCliente.Rows[0]["Nombres"].ToString();
                return true;
            }
            catch (Exception ex)
            {
                frmErrores fr = new frmErrores(ex);
                fr.ShowDialog(this);
                fr.Dispose();
                return false;
            }
            finally
            {
                dtCliente.Dispose();
            }
        }
        /// <summary>
        /// For each row, Valor is a unit price with IVA. The unit base is round(Valor / (1 +
        /// IVA/100), gnumdecimales), times Cantidad; the line discount is then taken from that, and
        /// IVA is charged on the discounted base. Example with 2 decimals: Valor 119, IVA 19,
        /// Cantidad 2, Descuento 10 gives base 100.00 × 2 = 200, discounted 180, discount 20, IVA
        /// 34.20. The subtotal box shows 200 and the document total is 180 + 34.20 = 214.20.
        /// Returns that total, or 0 after an error.
        /// </summary>
        private double Totalizar()
        {
            DataRow dr;
            try
            {
                decimal subtotal, descuento, cantidadunidades, valordesc, totaldescuento, totaldescuentoacumulado, valoriva,
                        totaliva, valorsiniva, totaldocumento, subtotaldesacumulado;
                subtotal = descuento =
                cantidadunidades = valordesc = totaldescuento =
                totaldescuentoacumulado = valoriva = totaliva =
                valorsiniva = totaldocumento = cantidadunidades =
                subtotaldesacumulado = 0;
                vwMateriales.Columns["Valor"].Caption = "Valor Con IVA";
                vwMateriales.Columns["ValorSinIVA"].DisplayFormat.FormatString = "c2";
                // Walks the view's data rows in display order and stops at the first row handle
                // that has no DataRow behind it.
                for (int fila = 0; fila < vwMateriales.DataRowCount; fila++)
                {
                    dr = vwMateriales.GetDataRow(vwMateriales.GetRowHandle(fila));
                    if (dr == null)
                    {
                        break;
                    }
                    // Blank Valor and IVA are written back into the row as "0" so that the decimal
                    // parses below succeed, and a new line with no price counts as zero.
                    if (dr["Valor"].ToString() == "") dr["Valor"] = "0";
                    if (dr["IVA"].ToString() == "") dr["IVA"] = "0";
                    descuento += decimal.Parse(dr["Valor"].ToString());
                    valorsiniva = Math.Round((decimal.Parse(dr["Valor"].ToString()) / ((decimal.Parse(dr["IVA"].ToString()) / 100) + 1)), gnumdecimales) * decimal.Parse(dr["Cantidad"].ToString());
                    // Written as -base × pct/100 + base, which is base × (1 − pct/100): a base of
                    // 200 with 10 percent gives 180.
                    valordesc = (-1) * valorsiniva * decimal.Parse(dr["Descuento"].ToString()) / 100 + valorsiniva;
                    subtotaldesacumulado += valordesc;
                    totaldescuento += valorsiniva - valordesc;
                    valoriva = valordesc * (decimal.Parse(dr["IVA"].ToString()) / 100);
                    totaliva += valoriva;
                    totaldescuentoacumulado += decimal.Parse(dr["Valor"].ToString()) * decimal.Parse(dr["Cantidad"].ToString());
                    if (dr["SubTotal"].ToString() == "") dr["SubTotal"] = "0";
                    dr["SubTotal"] = valorsiniva;
                    subtotal += valorsiniva;
                    cantidadunidades += decimal.Parse(dr["Cantidad"].ToString());
                    // Per-unit value without IVA, with the same rounding as the line base: Valor
                    // 119 with IVA 19 stores 100.00.
                    dr["ValorSinIVA"] = Math.Round(decimal.Parse(dr["Valor"].ToString()) / ((decimal.Parse(dr["IVA"].ToString()) / 100) + 1), gnumdecimales);
                }
                txtTotalAntesDescuento.EditValue = subtotal;
                totaldescuentoacumulado = subtotaldesacumulado - totaldescuentoacumulado;
                txtTotalUnidad.EditValue = cantidadunidades;
                txtTotalDescuento.EditValue = totaldescuento;
                txtValorIVA.EditValue = totaliva;
                // Total is the discounted subtotal plus the IVA, read back from the box just set.
                // Grid rows and total boxes therefore always come from the same pass.
                txtTotalFactura.EditValue = subtotaldesacumulado + decimal.Parse(txtValorIVA.EditValue.ToString());
                return double.Parse(txtTotalFactura.EditValue.ToString());
            }
            catch (Exception ex)
            {
                frmErrores fr = new frmErrores(ex);
                fr.BringToFront();
                fr.ShowDialog(this);
                fr.Dispose();
                return 0;
            }
            finally
            {
                dr = null;
            }
        }
        /// <summary>
        /// Resolves the typed IdReferencia for the focused row. Several billing matches open a
        /// barcode chooser. No match and more than three characters try the homologation lookup,
        /// with a chooser when it yields several rows. An unknown or inactive reference clears
        /// IdReferencia and Descripcion. A valid one fills description, quantity, price, IVA and
        /// discount and recomputes the totals.
        /// </summary>
        private void CargarInfoReferencia()
        {
            DataRow drFila;
            DataTable dtCliente = new DataTable();
            DataTable dtReferencia = new DataTable();
            DataTable dtTop = new DataTable();
            try
            {
                // Commits the cell editor first so that the lookup reads the reference just typed
                // and not the previous value.
                vwMateriales.PostEditor();
                drFila = vwMateriales.GetDataRow(vwMateriales.FocusedRowHandle);
                if (drFila == null) return;
                dtReferencia = clsReferencias.SeleccionarFacturacion(drFila["IdReferencia"].ToString());
                if (dtReferencia.Rows.Count > 1)
                {
                    SELRAZO.Formularios.drarolorReferenciasCodigoBarras fr = new drarolorReferenciasCodigoBarras(drFila["IdReferencia"].ToString(), drarolorReferenciasCodigoBarras.Tipo.codigobarras);
                    fr.ShowDialog();
                    drFila["IdReferencia"] = fr.CodigoRetornado;
                    dtReferencia = clsReferencias.SeleccionarFacturacion(drFila["IdReferencia"].ToString());
                    fr.Dispose();
                }
                if (dtReferencia.Rows.Count == 0)
                {
                    if (drFila["IdReferencia"].ToString().Trim().Length > 3)
                    {
                        dtReferencia = clsReferencias.SeleccionarReferenciaHomologacion(drFila["IdReferencia"].ToString());
                        if (dtReferencia.Rows.Count > 1)
                        {
                            SELRAZO.Formularios.drarolorReferenciasCodigoBarras fr = new drarolorReferenciasCodigoBarras(drFila["IdReferencia"].ToString(), drarolorReferenciasCodigoBarras.Tipo.homologaciontaller);
                            fr.ShowDialog();
                            drFila["IdReferencia"] = fr.CodigoRetornado;
                            dtReferencia = clsReferencias.SeleccionarFacturacion(drFila["IdReferencia"].ToString());
                            fr.Dispose();
                        }
                    }
                }
                if (dtReferencia.Rows.Count == 0)
                {
                    MessageBox.Show("La referencia ingresada no existe, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    drFila["IdReferencia"] = "";
                    drFila["Descripcion"] = "";       
                    return;
                }
                if (dtReferencia.Rows[0]["Estado"].ToString() == "False")
                {
                    MessageBox.Show("La referencia ingresada se encuentra inactiva, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    drFila["IdReferencia"] = "";
                    drFila["Descripcion"] = "";
                    return;
                }
                drFila["IdReferencia"] = dtReferencia.Rows[0]["IdReferencia"].ToString();
                drFila["Descripcion"] = dtReferencia.Rows[0]["Referencia"].ToString();
                // Quantity is reset to 1 each time a reference is resolved, including when an
                // existing line's reference is changed.
                drFila["Cantidad"] = 1;
                // The price column is chosen from the client's price list: ListaPrecio "3" reads
                // PrecioVenta3, while an empty list or a client not found uses PrecioVenta1. The
                // client is looked up from txtIdCliente, so choosing the client before the lines
                // decides which list applies.
                dtCliente = clsClientes.Seleccionar(txtIdCliente.Text);
                if (dtCliente.Rows.Count > 0)
                    drFila["Valor"] = float.Parse(dtReferencia.Rows[0]["PrecioVenta" + (dtCliente.Rows[0]["ListaPrecio"].ToString() == "" ? "1" : dtCliente.Rows[0]["ListaPrecio"].ToString())].ToString());
                else
                    drFila["Valor"] = float.Parse(dtReferencia.Rows[0]["PrecioVenta1"].ToString());
                drFila["IVA"] = dtReferencia.Rows[0]["IVA"].ToString() == "" ? 0 : float.Parse(dtReferencia.Rows[0]["IVA"].ToString());
                drFila["Descuento"] = dtReferencia.Rows[0]["Descuento"].ToString() == "" ? 0 : float.Parse(dtReferencia.Rows[0]["Descuento"].ToString());
                // When the precioventaconivaincluido setting is "0", the stored price is taken as
                // excluding IVA and IVA is added: 100 with IVA 19 becomes 119. Any other value, or
                // no setting, keeps the stored price as the with-IVA value.
                dtTop = clsConfiguracion.Seleccionar("precioventaconivaincluido");
                if (dtTop.Rows.Count > 0)
                {                    
                    if (dtTop.Rows[0]["Valor"].ToString() == "0")
                    {
                        drFila["Valor"] = float.Parse(drFila["Valor"].ToString()) + (float.Parse(drFila["Valor"].ToString()) * float.Parse(drFila["IVA"].ToString()) / 100);
                    }
                }
                // Stores the per-unit value without IVA from the final Valor, e.g. 119 / 1.19 =
                // 100, so that both value columns agree before Totalizar runs.
                drFila["ValorSinIVA"] = float.Parse(drFila["Valor"].ToString()) / (1 + float.Parse(drFila["IVA"].ToString()) / 100);
                Totalizar();
            }
            catch (Exception ex)
            {
                frmErrores fr = new frmErrores(ex);
                fr.ShowDialog(this);
                fr.Dispose();
            }
            finally
            {
                drFila = null;
                dtCliente.Dispose();
                dtReferencia.Dispose();
                dtTop.Dispose();
            }
        }
        /// <summary>
        /// Builds a LIKE filter from the focused column and its filter value and queries orders of
        /// the current consecutive. Single quotes are doubled so the value stays one literal:
        /// O'Neil becomes 'O''Neil'. The search grid is only enabled after a consecutive is chosen,
        /// which keeps IdConsecutivo parseable here.
        /// </summary>
        private void vwbusqueda_ColumnFilterChanged(object sender, EventArgs e)
        {
            String cmdtxt = vwbusqueda.FocusedColumn + " like '%" + Convert.ToString(vwbusqueda.FocusedValue).Replace("'", "''") + "%'";
            grdbusqueda.DataSource = clsPedidosClientes.SeleccionarFiltradoConsecutivo(cmdtxt, int.Parse(IdConsecutivo));
            vwbusqueda.RefreshData();
        }
        /// <summary>
        /// Loads the double-clicked search row by its Numero; a click outside any row (no DataRow)
        /// is ignored.
        /// </summary>
        private void vwbusqueda_DoubleClick(object sender, EventArgs e)
        {
            DataRow drFila;
            try
            {
                drFila = vwbusqueda.GetDataRow(vwbusqueda.FocusedRowHandle);
                if (drFila == null) return;
                CargarPedido(drFila["Numero"].ToString());
            }
            catch (Exception ex)
            {
                frmErrores fr = new frmErrores(ex);
                fr.ShowDialog(this);
                fr.Dispose();
            }
            finally
            {
                drFila = null;
            }
        }
        /// <summary>
        /// Enter in the client box validates the id. A blank id opens the client search. A choice
        /// fills id and name, moves focus to the discount box and validates; cancelling clears the
        /// id. A typed id is validated directly, and the text remaining after CargarCliente is kept
        /// while the name is cleared on failure.
        /// </summary>
        private void txtIdCliente_KeyDown(object sender, KeyEventArgs e)
        {
            DataRow drCliente;
            try
            {
                Keys k = e.KeyData;
                if (k != Keys.Return) return;
                if (txtIdCliente.Text.Trim() == "")
                {
                    drarolorBusqueda fr = new drarolorBusqueda("clientes", "Pedidos de clientes: Búsqueda de clientes");
                    fr.ShowDialog();
                    drCliente = fr.drRegistroSeleccionado;
                    fr.Dispose();
                    if (drCliente == null)
                    {
                        txtIdCliente.Text = "";
                        txtIdCliente.Focus();
                        return;
                    }
                    txtIdCliente.Text = drCliente["IdCliente"].ToString();
                    txtNombreCliente.Text = drCliente["Nombres"].ToString();
                    txtDescuento.Focus();
                    txtDescuento.SelectAll();
                    CargarCliente();
                }
                else
                {
                    if (CargarCliente())
                    {
                        txtIdCliente.Focus();
                        txtIdCliente.SelectAll();
                    }
                    else
                    {
                        // Captured after CargarCliente has run, so if that call cleared the id
                        // (the user declined to create the client) it stays cleared; only the name
                        // is reset here.
                        String documento_temp = txtIdCliente.Text;
                        txtNombreCliente.Text = "";
                        txtIdCliente.Text = documento_temp;
                    }
                }
            }
            catch (Exception ex)
            {
                frmErrores fr = new frmErrores(ex);
                fr.BringToFront();
                fr.ShowDialog(this);
                fr.Dispose();
            }
            finally
            {
                drCliente = null;
            }
        }
        /// <summary>
        /// Choosing a consecutive sets IdConsecutivo, puts the menu in browse mode and enables the
        /// search grid. The combo then stays disabled, so the series cannot be changed within this
        /// form afterwards. A null SelectedValue clears IdConsecutivo and asks again.
        /// </summary>
        private void cmbConsecutivo_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (cmbConsecutivo.SelectedValue == null)
            {
                MessageBox.Show("Debe seleccionar un consecutivo válido de la lista!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                IdConsecutivo = "";
                cmbConsecutivo.Focus();
                return;
            }
            else
            {
                BloqueaMenu(false);
                BloquearControles(true);
                IdConsecutivo = cmbConsecutivo.SelectedValue.ToString();
                cmbConsecutivo.Enabled = false;
                grdbusqueda.Enabled = true;
            }
        }
        /// <summary>
        /// Totals are recomputed on every row focus change, so edits made in a row show in the
        /// totals once the user leaves it.
        /// </summary>
        private void vwMateriales_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            Totalizar();
        }
        private void vwMateriales_InitNewRow(object sender, DevExpress.XtraGrid.Views.Grid.InitNewRowEventArgs e)
        {
            // After recomputing, focus goes to IdReferencia so that each new line starts with the
            // reference entry that drives CargarInfoReferencia.
            Totalizar();
            vwMateriales.FocusedColumn = vwMateriales.Columns["IdReferencia"];
        }
        /// <summary>
        /// Dispatches on the column's Name in lower case, so the cases depend on the grid columns
        /// keeping the names colidreferencia, colvalor and colvalorsiniva. A reference needs a
        /// warehouse first. The two value columns keep each other in step through IVA, and every
        /// accepted change ends in Totalizar.
        /// </summary>
        private void vwMateriales_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            vwMateriales.PostEditor();
            DataRow drFila, dr;
            try
            {
                drFila = vwMateriales.GetDataRow(e.RowHandle);
                // Without a warehouse the reference search cannot be filtered, so the typed
                // reference is cleared and the user is told to choose one.
                if (cmbIdBodega.SelectedIndex == -1)
                {
                    MessageBox.Show("Debe seleccionar la bodega para poder continuar!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    drFila["IdReferencia"] = "";
                    return;
                }
                switch (e.Column.Name.ToLower())
                {
                    case ("colidreferencia"):
                        // "+" opens the reference search limited to the selected warehouse.
                        // Cancelling clears the cell, and a choice writes its IdReferencia before
                        // the normal lookup runs.
                        if (e.Value.ToString() == "+")
                        {
                            SELRAZO.Formularios.drarolorBusqueda fr = new drarolorBusqueda("referenciafacturacionbodega", "Pedidos de Clientes: Búsqueda de referencias", "", cmbIdBodega.SelectedValue.ToString());
                            fr.ShowDialog();
                            dr = fr.drRegistroSeleccionado;
                            fr.Dispose();
                            if (dr == null)
                            {
                                drFila["IdReferencia"] = "";
                                return;
                            }
                            drFila["IdReferencia"] = dr["IdReferencia"];
                        }
                        CargarInfoReferencia();
                        break;
                    case ("colvalor"):
                        dr = vwMateriales.GetDataRow(vwMateriales.FocusedRowHandle);
                        if (dr == null) return;
                        if (dr["Valor"].ToString() == "") dr["Valor"] = 0;
                        // Editing the price with IVA recomputes the value without IVA: 119 with
                        // IVA 19 gives 100. A blank price is first set to 0.
                        dr["ValorSinIVA"] = float.Parse(dr["Valor"].ToString()) / (1 + float.Parse(dr["IVA"].ToString()) / 100);
                        break;
                    case ("colvalorsiniva"):
                        dr = vwMateriales.GetDataRow(vwMateriales.FocusedRowHandle);
                        if (dr == null) return;
                        if (dr["ValorSinIVA"].ToString() == "") dr["ValorSinIVA"] = 0;
                        // Editing the value without IVA recomputes the price: 100 with IVA 19
                        // gives 100 × 0.19 + 100 = 119. A blank value is first set to 0.
                        drFila["Valor"] = (float.Parse(dr["ValorSinIVA"].ToString()) * (float.Parse(dr["IVA"].ToString()) / 100)) + float.Parse(dr["ValorSinIVA"].ToString());
                        break;
                }
                Totalizar();
            }
            catch (Exception ex)
            {
                frmErrores fr = new frmErrores(ex);
                fr.BringToFront();
                fr.ShowDialog(this);
                fr.Dispose();
            }
            finally
            {
                dr = null;
                drFila = null;
            }
        }
        /// <summary>
        /// A row without a reference is rejected silently, so an empty new row can be left without
        /// leaving a half-filled line. A quantity of zero or less is rejected with a warning.
        /// </summary>
        private void vwMateriales_ValidateRow(object sender, DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs e)
        {
            DataRow drFila;
            try
            {
                drFila = vwMateriales.GetDataRow(vwMateriales.FocusedRowHandle);
                if (drFila == null) return;
                if (drFila["IdReferencia"].ToString() == "")
                {
                    e.Valid = false;
                    return;
                }
                if (float.Parse(drFila["Cantidad"].ToString()) <= 0)
                {
                    MessageBox.Show("La cantidad ingresada debe ser mayor a cero!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Valid = false;
                    return;
                }
            }
            catch (Exception ex)
            {
                frmErrores fr = new frmErrores(ex);
                fr.BringToFront();
                fr.ShowDialog(this);
                fr.Dispose();
            }
            finally
            {
                drFila = null;
            }
        }
        private void vwMateriales_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                eliminarregistro();
            }
        }
        /// <summary>
        /// Asks for confirmation using the line's description, removes the focused DataRow from the
        /// bound table and recomputes the totals. AcceptChanges also marks every remaining row as
        /// Unchanged.
        /// </summary>
        private void eliminarregistro()
        {
            try
            {
                DataRow drFila = vwMateriales.GetDataRow(vwMateriales.FocusedRowHandle);
                if (drFila == null)
                    return;
                // Ends any pending row edit before the removal so that the row is not still in
                // edit mode when it is taken out of the table.
                vwMateriales.UpdateCurrentRow();
                if (MessageBox.Show(String.Format("¿Esta seguro de eliminar el registro {0} ?", drFila["Descripcion"].ToString()), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;
                DataTable dt = grdMateriales.DataSource as DataTable;
                dt.Rows.Remove(drFila);
                dt.AcceptChanges();
                Totalizar();
            }
            catch (Exception ex)
            {
                frmErrores fr = new frmErrores(ex);
                fr.BringToFront();
                fr.ShowDialog(this);
                fr.Dispose();
            }
        }
        /// <summary>
        /// Ctrl+C copies only the focused cell's display text, such as a formatted currency value,
        /// and marks the key handled so the grid's own copy does not run. An empty cell copies
        /// nothing.
        /// </summary>
        private void grdMateriales_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.C)
            {
                string textoCelda = vwMateriales.GetFocusedDisplayText();
                if (!string.IsNullOrEmpty(textoCelda))
                    Clipboard.SetText(textoCelda);
                e.Handled = true;
            }
        }
        /// <summary>
        /// Opens the client master for the current id in create-from-document mode, takes back the
        /// document it returns and revalidates it. A blank id does nothing.
        /// </summary>
        private void btnActualizarCliente_Click(object sender, EventArgs e)
        {
            try
            {
                if (txtIdCliente.Text.Trim() != "")
                {
                    SELRAZO.Formularios.drarolorMaestroClientes fr = new SELRAZO.Formularios.drarolorMaestroClientes(txtIdCliente.Text);
                    fr.StartPosition = FormStartPosition.CenterScreen;
                    fr.gcrear_desde_documento = true;
                    fr.ShowDialog();
                    txtIdCliente.Text = fr.gdocumento;
                    CargarCliente();
                    fr.Dispose();
                }
            }
            catch (Exception ex)
            {
                frmErrores fr = new frmErrores(ex);
                fr.BringToFront();
                fr.ShowDialog(this);
                fr.Dispose();
            }
        }
        /// <summary>
        /// Works only in edit mode, detected by bbNuevo being disabled. The chosen template of type
        /// "P" is read with the same order queries, using its Codigo as the number. Template
        /// loading replaces the grid lines, client and notes, recomputing totals, while warehouse,
        /// cost center, seller and date keep their current values.
        /// </summary>
        private void btnCargarPlantilla_Click(object sender, EventArgs e)
        {
            DataRow drPlantilla;
            DataTable dtPlantilla = new DataTable();
            DataTable dtDetalle = new DataTable();
            try
            {
                if (bbNuevo.Enabled == true)
                    return;
                SELRAZO.Formularios.drarolorConsultarPlantillas fr = new SELRAZO.Formularios.drarolorConsultarPlantillas("P", "Plantillas de Pedidos a Clientes");
                fr.ShowDialog();
                drPlantilla = fr.drRegistroSeleccionado;
                fr.Dispose();
                if (drPlantilla == null)
                    return;
                dtPlantilla = clsPedidosClientes.Seleccionar(drPlantilla["Codigo"].ToString());
                if (dtPlantilla.Rows.Count == 0)
                    return;
                dtDetalle = clsPedidosClientes.SeleccionarDetalle(drPlantilla["Codigo"].ToString());
                dtDetalle.Columns.Add("SubTotal", typeof(float));
                dtDetalle.Columns.Add("ValorSinIVA", typeof(float));
                grdMateriales.DataSource = dtDetalle;
                txtIdCliente.Text = dtPlantilla.Rows[0]["Nit"].ToString();
                txtObservaciones.Text = dtPlantilla.Rows[0]["Observaciones"].ToString();
                CargarCliente();
                Totalizar();
            }
            catch (Exception ex)
            {
                frmErrores fr = new frmErrores(ex);
                fr.BringToFront();
                fr.ShowDialog(this);
                fr.Dispose();
            }
            finally
            {
                drPlantilla = null;
                dtPlantilla.Dispose();
                dtDetalle.Dispose();
            }
        }
        /// <summary>
        /// Opens the template master non-modally for the current order number, and only when the
        /// user has permission and that form is not already open; otherwise the new instance is
        /// disposed at once.
        /// </summary>
        private void btnCrearPlantilla_Click(object sender, EventArgs e)
        {
            try
            {
                if (txtNumero.Text.Trim() == "")
                    return;
                SELRAZO.Formularios.drarolorMaestroPlantillas fr = new SELRAZO.Formularios.drarolorMaestroPlantillas(txtNumero.Text, "P");
                if (!General.ValidarPermisosFormulario(fr))
                {
                    fr.Dispose();
                    return;
                }
                if (!General.ValidaFormAbierto(fr))
                {
                    fr.StartPosition = FormStartPosition.CenterScreen;
                    fr.Show();
                }
                else
                    fr.Dispose();
            }
            catch (Exception ex)
            {
                frmErrores fr = new frmErrores(ex);
                fr.BringToFront();
                fr.ShowDialog(this);
                fr.Dispose();
            }
        }
        /// <summary>
        /// Opens the seller master for the selected seller and then rebinds the active seller list.
        /// Selecting the previous value again means a seller who is no longer active ends up with
        /// no selection.
        /// </summary>
        private void btnActualizarVendedor_Click(object sender, EventArgs e)
        {
            try
            {
                string gvendedor = "";
                if (cmbIdVendedor.SelectedValue != null)
                    gvendedor = cmbIdVendedor.SelectedValue.ToString();
                SELRAZO.Formularios.drarolorMaestroVendedores fr = new drarolorMaestroVendedores(gvendedor);
                if (!General.ValidarPermisosFormulario(fr))
                {
                    fr.Dispose();
                    return;
                }
                if (!General.ValidaFormAbierto(fr))
                {
                    fr.StartPosition = FormStartPosition.CenterScreen;
                    fr.ShowDialog();
                }
                cmbIdVendedor.DataSource = clsVendedores.SeleccionarActivos();
                cmbIdVendedor.ValueMember = "Documento";
                cmbIdVendedor.DisplayMember = "Nombres";
                cmbIdVendedor.SelectedIndex = -1;
                cmbIdVendedor.SelectedValue = gvendedor;
                fr.Dispose();
            }
            catch (Exception ex)
            {
                frmErrores fr = new frmErrores(ex);
                fr.BringToFront();
                fr.ShowDialog(this);
                fr.Dispose();
            }
        }
        /// <summary>
        /// Sends Enter as soon as "+" is typed in IdReferencia, which commits the cell and raises
        /// CellValueChanged. That handler then opens the reference search without the user pressing
        /// Enter.
        /// </summary>
        private void vwMateriales_CellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            if (e.Column.FieldName.ToLower() == "idreferencia")
                if (e.Value.ToString().Trim() == "+")
                    SendKeys.Send("{ENTER}");
        }
        /// <summary>
        /// Disposes the designer component container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer layout and event wiring. Several controls start hidden, among them
        /// chkTransmitido, txtDescuento with its label, and both template buttons, yet the code
        /// still reads and writes their values. The search grid sits in the Buscar drop-down popup,
        /// and the detail grid adds new rows at the bottom.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(drarolorPedidosClientes));
            this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.bbPrimero = new DevExpress.XtraBars.BarButtonItem();
            this.bbAnterior = new DevExpress.XtraBars.BarButtonItem();
            this.bbNuevo = new DevExpress.XtraBars.BarButtonItem();
            this.bbGuardar = new DevExpress.XtraBars.BarButtonItem();
            this.bbAnular = new DevExpress.XtraBars.BarButtonItem();
            this.bbSiguiente = new DevExpress.XtraBars.BarButtonItem();
            this.bbUltimo = new DevExpress.XtraBars.BarButtonItem();
            this.bbEditar = new DevExpress.XtraBars.BarButtonItem();
            this.bbCancelar = new DevExpress.XtraBars.BarButtonItem();
            this.bbImprimir = new DevExpress.XtraBars.BarButtonItem();
            this.bbAyuda = new DevExpress.XtraBars.BarButtonItem();
            this.bbCerrar = new DevExpress.XtraBars.BarButtonItem();
            this.bbBuscar = new DevExpress.XtraBars.BarButtonItem();
            this.popupGrigBusqueda = new DevExpress.XtraBars.PopupControlContainer(this.components);
            this.grdbusqueda = new DevExpress.XtraGrid.GridControl();
            this.vwbusqueda = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.ribbonPage2 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rbpgEdicion = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rbpgNavegacion = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rbgpImprimir = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rbpgBusqueda = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rbpgAyuda = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rbpgCerrar = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.grdMateriales = new DevExpress.XtraGrid.GridControl();
            this.vwMateriales = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.chkTransmitido = new DevExpress.XtraEditors.CheckEdit();
            this.btnActualizarVendedor = new DevExpress.XtraEditors.SimpleButton();
            this.cmbIdVendedor = new System.Windows.Forms.ComboBox();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl7 = new DevExpress.XtraEditors.GroupControl();
            this.labelControl23 = new DevExpress.XtraEditors.LabelControl();
            this.txtTotalDescuento = new DevExpress.XtraEditors.TextEdit();
            this.labelControl22 = new DevExpress.XtraEditors.LabelControl();
            this.txtTotalUnidad = new DevExpress.XtraEditors.TextEdit();
            this.txtTotalFactura = new DevExpress.XtraEditors.TextEdit();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.txtValorIVA = new DevExpress.XtraEditors.TextEdit();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.txtTotalAntesDescuento = new DevExpress.XtraEditors.TextEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl44 = new DevExpress.XtraEditors.LabelControl();
            this.cmbIdBodega = new System.Windows.Forms.ComboBox();
            this.LabelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.cmbCentroCosto = new System.Windows.Forms.ComboBox();
            this.labelControl42 = new DevExpress.XtraEditors.LabelControl();
            this.btnCargarPlantilla = new DevExpress.XtraEditors.SimpleButton();
            this.btnCrearPlantilla = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
            this.btnActualizarCliente = new DevExpress.XtraEditors.SimpleButton();
            this.txtNombreCliente = new DevExpress.XtraEditors.TextEdit();
            this.txtIdCliente = new DevExpress.XtraEditors.TextEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl8 = new DevExpress.XtraEditors.GroupControl();
            this.cmbConsecutivo = new System.Windows.Forms.ComboBox();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.txtDescuento = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.chkAnulado = new DevExpress.XtraEditors.CheckEdit();
            this.txtObservaciones = new DevExpress.XtraEditors.MemoEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.dtmFechaCreacion = new DevExpress.XtraEditors.DateEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.txtNumero = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.splitterItem1 = new DevExpress.XtraLayout.SplitterItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupGrigBusqueda)).BeginInit();
            this.popupGrigBusqueda.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdbusqueda)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwbusqueda)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMateriales)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwMateriales)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkTransmitido.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl7)).BeginInit();
            this.groupControl7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalDescuento.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalUnidad.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalFactura.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtValorIVA.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalAntesDescuento.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNombreCliente.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIdCliente.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescuento.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAnulado.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtObservaciones.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaCreacion.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaCreacion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNumero.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            this.SuspendLayout();
            this.ribbon.ApplicationButtonText = null;
            this.ribbon.AutoSizeItems = true;
            this.ribbon.DrawGroupsBorder = false;
            this.ribbon.ExpandCollapseItem.Id = 0;
            this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbon.ExpandCollapseItem,
            this.bbPrimero,
            this.bbAnterior,
            this.bbNuevo,
            this.bbGuardar,
            this.bbAnular,
            this.bbSiguiente,
            this.bbUltimo,
            this.bbEditar,
            this.bbCancelar,
            this.bbImprimir,
            this.bbAyuda,
            this.bbCerrar,
            this.bbBuscar});
            this.ribbon.Location = new System.Drawing.Point(0, 0);
            this.ribbon.MaxItemId = 30;
            this.ribbon.Name = "ribbon";
            this.ribbon.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage2});
            this.ribbon.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2010;
            this.ribbon.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.ShowCategoryInCaption = false;
            this.ribbon.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.True;
            this.ribbon.ShowFullScreenButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Hide;
            this.ribbon.ShowToolbarCustomizeItem = false;
            this.ribbon.Size = new System.Drawing.Size(1045, 102);
            this.ribbon.Toolbar.ShowCustomizeItem = false;
            this.ribbon.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            this.bbPrimero.Caption = "Primer Registro";
            this.bbPrimero.Glyph = ((System.Drawing.Image)(resources.GetObject("bbPrimero.Glyph")));
            this.bbPrimero.Id = 13;
            this.bbPrimero.ItemAppearance.Normal.Options.UseImage = true;
            this.bbPrimero.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbPrimero.LargeGlyph")));
            this.bbPrimero.Name = "bbPrimero";
            this.bbPrimero.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.bbPrimero.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbPrimero_ItemClick);
            this.bbAnterior.Caption = "Registro Anterior";
            this.bbAnterior.Description = "Registro Anterior";
            this.bbAnterior.Glyph = ((System.Drawing.Image)(resources.GetObject("bbAnterior.Glyph")));
            this.bbAnterior.Id = 14;
            this.bbAnterior.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbAnterior.LargeGlyph")));
            this.bbAnterior.Name = "bbAnterior";
            this.bbAnterior.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.bbAnterior.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbAnterior_ItemClick);
            this.bbNuevo.Caption = "Nuevo";
            this.bbNuevo.Glyph = ((System.Drawing.Image)(resources.GetObject("bbNuevo.Glyph")));
            this.bbNuevo.Id = 15;
            this.bbNuevo.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbNuevo.LargeGlyph")));
            this.bbNuevo.Name = "bbNuevo";
            this.bbNuevo.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.bbNuevo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbNuevo_ItemClick);
            this.bbGuardar.Caption = "Guardar";
            this.bbGuardar.Glyph = ((System.Drawing.Image)(resources.GetObject("bbGuardar.Glyph")));
            this.bbGuardar.Id = 16;
            this.bbGuardar.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbGuardar.LargeGlyph")));
            this.bbGuardar.Name = "bbGuardar";
            this.bbGuardar.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.bbGuardar.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbGuardar_ItemClick);
            this.bbAnular.Caption = "Anular";
            this.bbAnular.Glyph = ((System.Drawing.Image)(resources.GetObject("bbAnular.Glyph")));
            this.bbAnular.Id = 17;
            this.bbAnular.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbAnular.LargeGlyph")));
            this.bbAnular.Name = "bbAnular";
            this.bbAnular.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.bbAnular.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbAnular_ItemClick);
            this.bbSiguiente.Caption = "Registro Siguiente";
            this.bbSiguiente.Glyph = ((System.Drawing.Image)(resources.GetObject("bbSiguiente.Glyph")));
            this.bbSiguiente.Id = 19;
            this.bbSiguiente.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbSiguiente.LargeGlyph")));
            this.bbSiguiente.Name = "bbSiguiente";
            this.bbSiguiente.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbSiguiente_ItemClick);
            this.bbUltimo.Caption = "Ultimo Registro";
            this.bbUltimo.Glyph = ((System.Drawing.Image)(resources.GetObject("bbUltimo.Glyph")));
            this.bbUltimo.Id = 20;
            this.bbUltimo.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbUltimo.LargeGlyph")));
            this.bbUltimo.Name = "bbUltimo";
            this.bbUltimo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbUltimo_ItemClick);
            this.bbEditar.Caption = "Editar";
            this.bbEditar.Glyph = ((System.Drawing.Image)(resources.GetObject("bbEditar.Glyph")));
            this.bbEditar.Id = 21;
            this.bbEditar.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbEditar.LargeGlyph")));
            this.bbEditar.Name = "bbEditar";
            this.bbEditar.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbEditar_ItemClick);
            this.bbCancelar.Caption = "Cancelar";
            this.bbCancelar.Glyph = ((System.Drawing.Image)(resources.GetObject("bbCancelar.Glyph")));
            this.bbCancelar.Id = 22;
            this.bbCancelar.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbCancelar.LargeGlyph")));
            this.bbCancelar.Name = "bbCancelar";
            this.bbCancelar.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbCancelar_ItemClick);
            this.bbImprimir.Caption = "Imprimir";
            this.bbImprimir.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.bbImprimir.Glyph = ((System.Drawing.Image)(resources.GetObject("bbImprimir.Glyph")));
            this.bbImprimir.Id = 26;
            this.bbImprimir.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbImprimir.LargeGlyph")));
            this.bbImprimir.Name = "bbImprimir";
            this.bbImprimir.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbImprimir_ItemClick);
            this.bbAyuda.Caption = "Ayuda";
            this.bbAyuda.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.bbAyuda.Glyph = ((System.Drawing.Image)(resources.GetObject("bbAyuda.Glyph")));
            this.bbAyuda.Id = 27;
            this.bbAyuda.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbAyuda.LargeGlyph")));
            this.bbAyuda.Name = "bbAyuda";
            this.bbAyuda.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbAyuda_ItemClick);
            this.bbCerrar.Caption = "Cerrar";
            this.bbCerrar.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.bbCerrar.Glyph = ((System.Drawing.Image)(resources.GetObject("bbCerrar.Glyph")));
            this.bbCerrar.Id = 28;
            this.bbCerrar.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbCerrar.LargeGlyph")));
            this.bbCerrar.Name = "bbCerrar";
            this.bbCerrar.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbCerrar_ItemClick);
            this.bbBuscar.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.bbBuscar.Caption = "Buscar";
            this.bbBuscar.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.bbBuscar.DropDownControl = this.popupGrigBusqueda;
            this.bbBuscar.Glyph = ((System.Drawing.Image)(resources.GetObject("bbBuscar.Glyph")));
            this.bbBuscar.Id = 29;
            this.bbBuscar.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbBuscar.LargeGlyph")));
            this.bbBuscar.Name = "bbBuscar";
            this.popupGrigBusqueda.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.popupGrigBusqueda.Controls.Add(this.grdbusqueda);
            this.popupGrigBusqueda.Location = new System.Drawing.Point(216, 249);
            this.popupGrigBusqueda.Name = "popupGrigBusqueda";
            this.popupGrigBusqueda.Ribbon = this.ribbon;
            this.popupGrigBusqueda.Size = new System.Drawing.Size(633, 303);
            this.popupGrigBusqueda.TabIndex = 163;
            this.popupGrigBusqueda.Visible = false;
            this.grdbusqueda.Location = new System.Drawing.Point(0, 0);
            this.grdbusqueda.MainView = this.vwbusqueda;
            this.grdbusqueda.MenuManager = this.ribbon;
            this.grdbusqueda.Name = "grdbusqueda";
            this.grdbusqueda.Size = new System.Drawing.Size(633, 303);
            this.grdbusqueda.TabIndex = 52;
            this.grdbusqueda.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.vwbusqueda});
            this.vwbusqueda.Appearance.Row.Font = new System.Drawing.Font("Tahoma", 12F);
            this.vwbusqueda.Appearance.Row.Options.UseFont = true;
            this.vwbusqueda.GridControl = this.grdbusqueda;
            this.vwbusqueda.Name = "vwbusqueda";
            this.vwbusqueda.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.vwbusqueda.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.vwbusqueda.OptionsBehavior.Editable = false;
            this.vwbusqueda.OptionsBehavior.KeepFocusedRowOnUpdate = false;
            this.vwbusqueda.OptionsBehavior.ReadOnly = true;
            this.vwbusqueda.OptionsNavigation.AutoFocusNewRow = true;
            this.vwbusqueda.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.vwbusqueda.OptionsView.ShowAutoFilterRow = true;
            this.vwbusqueda.OptionsView.ShowGroupPanel = false;
            this.vwbusqueda.ColumnFilterChanged += new System.EventHandler(this.vwbusqueda_ColumnFilterChanged);
            this.vwbusqueda.DoubleClick += new System.EventHandler(this.vwbusqueda_DoubleClick);
            this.ribbonPage2.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rbpgEdicion,
            this.rbpgNavegacion,
            this.rbgpImprimir,
            this.rbpgBusqueda,
            this.rbpgAyuda,
            this.rbpgCerrar});
            this.ribbonPage2.Name = "ribbonPage2";
            this.ribbonPage2.Text = "Menú";
            this.rbpgEdicion.ItemLinks.Add(this.bbNuevo);
            this.rbpgEdicion.ItemLinks.Add(this.bbGuardar);
            this.rbpgEdicion.ItemLinks.Add(this.bbEditar);
            this.rbpgEdicion.ItemLinks.Add(this.bbCancelar);
            this.rbpgEdicion.ItemLinks.Add(this.bbAnular);
            this.rbpgEdicion.Name = "rbpgEdicion";
            this.rbpgEdicion.Text = "Edición";
            this.rbpgNavegacion.ItemLinks.Add(this.bbPrimero);
            this.rbpgNavegacion.ItemLinks.Add(this.bbAnterior);
            this.rbpgNavegacion.ItemLinks.Add(this.bbSiguiente);
            this.rbpgNavegacion.ItemLinks.Add(this.bbUltimo);
            this.rbpgNavegacion.Name = "rbpgNavegacion";
            this.rbpgNavegacion.Text = "Navegación";
            this.rbgpImprimir.ItemLinks.Add(this.bbImprimir);
            this.rbgpImprimir.Name = "rbgpImprimir";
            this.rbgpImprimir.ShowCaptionButton = false;
            this.rbgpImprimir.Text = "Imprimir";
            this.rbpgBusqueda.ItemLinks.Add(this.bbBuscar);
            this.rbpgBusqueda.Name = "rbpgBusqueda";
            this.rbpgBusqueda.Text = "Busqueda";
            this.rbpgAyuda.ItemLinks.Add(this.bbAyuda);
            this.rbpgAyuda.Name = "rbpgAyuda";
            this.rbpgAyuda.ShowCaptionButton = false;
            this.rbpgAyuda.Text = "Ayuda";
            this.rbpgCerrar.ItemLinks.Add(this.bbCerrar);
            this.rbpgCerrar.Name = "rbpgCerrar";
            this.rbpgCerrar.ShowCaptionButton = false;
            this.rbpgCerrar.Text = "Cerrar";
            this.layoutControl1.Controls.Add(this.grdMateriales);
            this.layoutControl1.Controls.Add(this.groupControl1);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 102);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(497, 278, 250, 350);
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(1045, 598);
            this.layoutControl1.TabIndex = 2;
            this.layoutControl1.Text = "layoutControl1";
            this.grdMateriales.Location = new System.Drawing.Point(12, 236);
            this.grdMateriales.MainView = this.vwMateriales;
            this.grdMateriales.MenuManager = this.ribbon;
            this.grdMateriales.Name = "grdMateriales";
            this.grdMateriales.Size = new System.Drawing.Size(1021, 350);
            this.grdMateriales.TabIndex = 36;
            this.grdMateriales.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.vwMateriales});
            this.grdMateriales.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grdMateriales_KeyDown);
            this.vwMateriales.ColumnPanelRowHeight = 40;
            this.vwMateriales.GridControl = this.grdMateriales;
            this.vwMateriales.Name = "vwMateriales";
            this.vwMateriales.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.vwMateriales.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.vwMateriales.OptionsView.EnableAppearanceEvenRow = true;
            this.vwMateriales.OptionsView.EnableAppearanceOddRow = true;
            this.vwMateriales.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.vwMateriales.OptionsView.ShowGroupPanel = false;
            this.vwMateriales.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(this.vwMateriales_InitNewRow);
            this.vwMateriales.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.vwMateriales_FocusedRowChanged);
            this.vwMateriales.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.vwMateriales_CellValueChanged);
            this.vwMateriales.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.vwMateriales_CellValueChanging);
            this.vwMateriales.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.vwMateriales_ValidateRow);
            this.vwMateriales.KeyDown += new System.Windows.Forms.KeyEventHandler(this.vwMateriales_KeyDown);
            this.groupControl1.Controls.Add(this.chkTransmitido);
            this.groupControl1.Controls.Add(this.btnActualizarVendedor);
            this.groupControl1.Controls.Add(this.cmbIdVendedor);
            this.groupControl1.Controls.Add(this.labelControl8);
            this.groupControl1.Controls.Add(this.popupGrigBusqueda);
            this.groupControl1.Controls.Add(this.groupControl7);
            this.groupControl1.Controls.Add(this.labelControl44);
            this.groupControl1.Controls.Add(this.cmbIdBodega);
            this.groupControl1.Controls.Add(this.LabelControl4);
            this.groupControl1.Controls.Add(this.cmbCentroCosto);
            this.groupControl1.Controls.Add(this.labelControl42);
            this.groupControl1.Controls.Add(this.btnCargarPlantilla);
            this.groupControl1.Controls.Add(this.btnCrearPlantilla);
            this.groupControl1.Controls.Add(this.labelControl16);
            this.groupControl1.Controls.Add(this.btnActualizarCliente);
            this.groupControl1.Controls.Add(this.txtNombreCliente);
            this.groupControl1.Controls.Add(this.txtIdCliente);
            this.groupControl1.Controls.Add(this.labelControl6);
            this.groupControl1.Controls.Add(this.groupControl8);
            this.groupControl1.Controls.Add(this.cmbConsecutivo);
            this.groupControl1.Controls.Add(this.labelControl13);
            this.groupControl1.Controls.Add(this.txtDescuento);
            this.groupControl1.Controls.Add(this.labelControl3);
            this.groupControl1.Controls.Add(this.chkAnulado);
            this.groupControl1.Controls.Add(this.txtObservaciones);
            this.groupControl1.Controls.Add(this.labelControl5);
            this.groupControl1.Controls.Add(this.dtmFechaCreacion);
            this.groupControl1.Controls.Add(this.labelControl2);
            this.groupControl1.Controls.Add(this.txtNumero);
            this.groupControl1.Controls.Add(this.labelControl1);
            this.groupControl1.Location = new System.Drawing.Point(12, 12);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.ShowCaption = false;
            this.groupControl1.Size = new System.Drawing.Size(1021, 215);
            this.groupControl1.TabIndex = 35;
            this.groupControl1.Text = "groupControl1";
            this.chkTransmitido.Enabled = false;
            this.chkTransmitido.Location = new System.Drawing.Point(460, 31);
            this.chkTransmitido.MenuManager = this.ribbon;
            this.chkTransmitido.Name = "chkTransmitido";
            this.chkTransmitido.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.chkTransmitido.Properties.Appearance.Options.UseFont = true;
            this.chkTransmitido.Properties.Caption = "Transmitido";
            this.chkTransmitido.Size = new System.Drawing.Size(107, 19);
            this.chkTransmitido.TabIndex = 168;
            this.chkTransmitido.Visible = false;
            this.btnActualizarVendedor.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnActualizarVendedor.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnActualizarVendedor.Appearance.Options.UseFont = true;
            this.btnActualizarVendedor.Appearance.Options.UseForeColor = true;
            this.btnActualizarVendedor.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnActualizarVendedor.Image = ((System.Drawing.Image)(resources.GetObject("btnActualizarVendedor.Image")));
            this.btnActualizarVendedor.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnActualizarVendedor.Location = new System.Drawing.Point(79, 99);
            this.btnActualizarVendedor.Name = "btnActualizarVendedor";
            this.btnActualizarVendedor.Size = new System.Drawing.Size(24, 21);
            this.btnActualizarVendedor.TabIndex = 167;
            this.btnActualizarVendedor.ToolTip = "Actualizar Vendedor";
            this.btnActualizarVendedor.Click += new System.EventHandler(this.btnActualizarVendedor_Click);
            this.cmbIdVendedor.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cmbIdVendedor.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbIdVendedor.DropDownHeight = 1000;
            this.cmbIdVendedor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbIdVendedor.DropDownWidth = 500;
            this.cmbIdVendedor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbIdVendedor.FormattingEnabled = true;
            this.cmbIdVendedor.IntegralHeight = false;
            this.cmbIdVendedor.ItemHeight = 13;
            this.cmbIdVendedor.Location = new System.Drawing.Point(109, 99);
            this.cmbIdVendedor.Name = "cmbIdVendedor";
            this.cmbIdVendedor.Size = new System.Drawing.Size(362, 21);
            this.cmbIdVendedor.TabIndex = 4;
            this.labelControl8.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl8.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControl8.LineColor = System.Drawing.Color.Orange;
            this.labelControl8.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            this.labelControl8.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            this.labelControl8.LineVisible = true;
            this.labelControl8.Location = new System.Drawing.Point(21, 102);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(54, 16);
            this.labelControl8.TabIndex = 165;
            this.labelControl8.Text = "Vendedor";
            this.groupControl7.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupControl7.Appearance.Options.UseFont = true;
            this.groupControl7.Controls.Add(this.labelControl23);
            this.groupControl7.Controls.Add(this.txtTotalDescuento);
            this.groupControl7.Controls.Add(this.labelControl22);
            this.groupControl7.Controls.Add(this.txtTotalUnidad);
            this.groupControl7.Controls.Add(this.txtTotalFactura);
            this.groupControl7.Controls.Add(this.labelControl11);
            this.groupControl7.Controls.Add(this.txtValorIVA);
            this.groupControl7.Controls.Add(this.labelControl10);
            this.groupControl7.Controls.Add(this.txtTotalAntesDescuento);
            this.groupControl7.Controls.Add(this.labelControl7);
            this.groupControl7.Location = new System.Drawing.Point(492, 64);
            this.groupControl7.Name = "groupControl7";
            this.groupControl7.ShowCaption = false;
            this.groupControl7.Size = new System.Drawing.Size(346, 131);
            this.groupControl7.TabIndex = 162;
            this.groupControl7.Text = "groupControl7";
            this.groupControl7.UseDisabledStatePainter = false;
            this.labelControl23.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl23.Appearance.ForeColor = System.Drawing.Color.DarkRed;
            this.labelControl23.LineColor = System.Drawing.Color.Orange;
            this.labelControl23.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            this.labelControl23.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            this.labelControl23.LineVisible = true;
            this.labelControl23.Location = new System.Drawing.Point(10, 55);
            this.labelControl23.Name = "labelControl23";
            this.labelControl23.Size = new System.Drawing.Size(115, 19);
            this.labelControl23.TabIndex = 50;
            this.labelControl23.Text = "Valor Descuento";
            this.txtTotalDescuento.EditValue = "$0";
            this.txtTotalDescuento.Location = new System.Drawing.Point(148, 56);
            this.txtTotalDescuento.Name = "txtTotalDescuento";
            this.txtTotalDescuento.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalDescuento.Properties.Appearance.Options.UseFont = true;
            this.txtTotalDescuento.Properties.Appearance.Options.UseTextOptions = true;
            this.txtTotalDescuento.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtTotalDescuento.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTotalDescuento.Properties.Mask.EditMask = "c0";
            this.txtTotalDescuento.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtTotalDescuento.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtTotalDescuento.Properties.MaxLength = 10;
            this.txtTotalDescuento.Properties.ReadOnly = true;
            this.txtTotalDescuento.Size = new System.Drawing.Size(187, 22);
            this.txtTotalDescuento.TabIndex = 49;
            this.labelControl22.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl22.Appearance.ForeColor = System.Drawing.Color.DarkRed;
            this.labelControl22.LineColor = System.Drawing.Color.Orange;
            this.labelControl22.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            this.labelControl22.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            this.labelControl22.LineVisible = true;
            this.labelControl22.Location = new System.Drawing.Point(8, 5);
            this.labelControl22.Name = "labelControl22";
            this.labelControl22.Size = new System.Drawing.Size(107, 19);
            this.labelControl22.TabIndex = 48;
            this.labelControl22.Text = "Total Unidades";
            this.txtTotalUnidad.EditValue = "0";
            this.txtTotalUnidad.Location = new System.Drawing.Point(148, 5);
            this.txtTotalUnidad.Name = "txtTotalUnidad";
            this.txtTotalUnidad.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalUnidad.Properties.Appearance.Options.UseFont = true;
            this.txtTotalUnidad.Properties.Appearance.Options.UseTextOptions = true;
            this.txtTotalUnidad.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtTotalUnidad.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTotalUnidad.Properties.Mask.EditMask = "n2";
            this.txtTotalUnidad.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtTotalUnidad.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtTotalUnidad.Properties.MaxLength = 10;
            this.txtTotalUnidad.Properties.ReadOnly = true;
            this.txtTotalUnidad.Size = new System.Drawing.Size(187, 22);
            this.txtTotalUnidad.TabIndex = 47;
            this.txtTotalFactura.EditValue = "$0";
            this.txtTotalFactura.Location = new System.Drawing.Point(148, 105);
            this.txtTotalFactura.Name = "txtTotalFactura";
            this.txtTotalFactura.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.txtTotalFactura.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalFactura.Properties.Appearance.ForeColor = System.Drawing.Color.Green;
            this.txtTotalFactura.Properties.Appearance.Options.UseBackColor = true;
            this.txtTotalFactura.Properties.Appearance.Options.UseFont = true;
            this.txtTotalFactura.Properties.Appearance.Options.UseForeColor = true;
            this.txtTotalFactura.Properties.Appearance.Options.UseTextOptions = true;
            this.txtTotalFactura.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtTotalFactura.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTotalFactura.Properties.Mask.EditMask = "c0";
            this.txtTotalFactura.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtTotalFactura.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtTotalFactura.Properties.MaxLength = 10;
            this.txtTotalFactura.Properties.ReadOnly = true;
            this.txtTotalFactura.Size = new System.Drawing.Size(187, 22);
            this.txtTotalFactura.TabIndex = 51;
            this.labelControl11.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl11.Appearance.ForeColor = System.Drawing.Color.DarkRed;
            this.labelControl11.LineColor = System.Drawing.Color.Orange;
            this.labelControl11.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            this.labelControl11.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            this.labelControl11.LineVisible = true;
            this.labelControl11.Location = new System.Drawing.Point(10, 103);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(118, 19);
            this.labelControl11.TabIndex = 43;
            this.labelControl11.Text = "Total Documento";
            this.txtValorIVA.EditValue = "$0";
            this.txtValorIVA.Location = new System.Drawing.Point(148, 81);
            this.txtValorIVA.Name = "txtValorIVA";
            this.txtValorIVA.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtValorIVA.Properties.Appearance.Options.UseFont = true;
            this.txtValorIVA.Properties.Appearance.Options.UseTextOptions = true;
            this.txtValorIVA.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtValorIVA.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtValorIVA.Properties.Mask.EditMask = "c0";
            this.txtValorIVA.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtValorIVA.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtValorIVA.Properties.MaxLength = 10;
            this.txtValorIVA.Properties.ReadOnly = true;
            this.txtValorIVA.Size = new System.Drawing.Size(187, 22);
            this.txtValorIVA.TabIndex = 50;
            this.labelControl10.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl10.Appearance.ForeColor = System.Drawing.Color.DarkRed;
            this.labelControl10.LineColor = System.Drawing.Color.Orange;
            this.labelControl10.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            this.labelControl10.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            this.labelControl10.LineVisible = true;
            this.labelControl10.Location = new System.Drawing.Point(10, 81);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(111, 19);
            this.labelControl10.TabIndex = 41;
            this.labelControl10.Text = "Total Impuestos";
            this.txtTotalAntesDescuento.EditValue = "0";
            this.txtTotalAntesDescuento.Location = new System.Drawing.Point(148, 31);
            this.txtTotalAntesDescuento.Name = "txtTotalAntesDescuento";
            this.txtTotalAntesDescuento.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalAntesDescuento.Properties.Appearance.Options.UseFont = true;
            this.txtTotalAntesDescuento.Properties.Appearance.Options.UseTextOptions = true;
            this.txtTotalAntesDescuento.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtTotalAntesDescuento.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTotalAntesDescuento.Properties.Mask.EditMask = "c0";
            this.txtTotalAntesDescuento.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtTotalAntesDescuento.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtTotalAntesDescuento.Properties.MaxLength = 10;
            this.txtTotalAntesDescuento.Properties.ReadOnly = true;
            this.txtTotalAntesDescuento.Size = new System.Drawing.Size(187, 22);
            this.txtTotalAntesDescuento.TabIndex = 48;
            this.labelControl7.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl7.Appearance.ForeColor = System.Drawing.Color.DarkRed;
            this.labelControl7.LineColor = System.Drawing.Color.Orange;
            this.labelControl7.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            this.labelControl7.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            this.labelControl7.LineVisible = true;
            this.labelControl7.Location = new System.Drawing.Point(10, 29);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(57, 19);
            this.labelControl7.TabIndex = 35;
            this.labelControl7.Text = "Subtotal";
            this.labelControl44.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl44.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelControl44.LineColor = System.Drawing.Color.Orange;
            this.labelControl44.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            this.labelControl44.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            this.labelControl44.LineVisible = true;
            this.labelControl44.Location = new System.Drawing.Point(9, 79);
            this.labelControl44.Name = "labelControl44";
            this.labelControl44.Size = new System.Drawing.Size(5, 16);
            this.labelControl44.TabIndex = 161;
            this.labelControl44.Text = "*";
            this.cmbIdBodega.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cmbIdBodega.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbIdBodega.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbIdBodega.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbIdBodega.FormattingEnabled = true;
            this.cmbIdBodega.ItemHeight = 13;
            this.cmbIdBodega.Location = new System.Drawing.Point(109, 77);
            this.cmbIdBodega.Name = "cmbIdBodega";
            this.cmbIdBodega.Size = new System.Drawing.Size(362, 21);
            this.cmbIdBodega.TabIndex = 3;
            this.LabelControl4.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelControl4.Appearance.ForeColor = System.Drawing.Color.Black;
            this.LabelControl4.Location = new System.Drawing.Point(21, 79);
            this.LabelControl4.Name = "LabelControl4";
            this.LabelControl4.Size = new System.Drawing.Size(43, 13);
            this.LabelControl4.TabIndex = 160;
            this.LabelControl4.Text = "Bodega";
            this.cmbCentroCosto.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cmbCentroCosto.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbCentroCosto.DropDownHeight = 1000;
            this.cmbCentroCosto.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCentroCosto.DropDownWidth = 500;
            this.cmbCentroCosto.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbCentroCosto.FormattingEnabled = true;
            this.cmbCentroCosto.IntegralHeight = false;
            this.cmbCentroCosto.ItemHeight = 13;
            this.cmbCentroCosto.Location = new System.Drawing.Point(109, 122);
            this.cmbCentroCosto.Name = "cmbCentroCosto";
            this.cmbCentroCosto.Size = new System.Drawing.Size(362, 21);
            this.cmbCentroCosto.TabIndex = 5;
            this.labelControl42.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl42.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControl42.LineColor = System.Drawing.Color.Orange;
            this.labelControl42.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            this.labelControl42.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            this.labelControl42.LineVisible = true;
            this.labelControl42.Location = new System.Drawing.Point(21, 124);
            this.labelControl42.Name = "labelControl42";
            this.labelControl42.Size = new System.Drawing.Size(73, 16);
            this.labelControl42.TabIndex = 157;
            this.labelControl42.Text = "Centro Costo";
            this.btnCargarPlantilla.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCargarPlantilla.Appearance.Options.UseFont = true;
            this.btnCargarPlantilla.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnCargarPlantilla.Location = new System.Drawing.Point(861, 64);
            this.btnCargarPlantilla.Name = "btnCargarPlantilla";
            this.btnCargarPlantilla.Size = new System.Drawing.Size(102, 30);
            this.btnCargarPlantilla.TabIndex = 9;
            this.btnCargarPlantilla.Text = "&Cargar Plantilla";
            this.btnCargarPlantilla.Visible = false;
            this.btnCargarPlantilla.Click += new System.EventHandler(this.btnCargarPlantilla_Click);
            this.btnCrearPlantilla.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCrearPlantilla.Appearance.Options.UseFont = true;
            this.btnCrearPlantilla.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnCrearPlantilla.Location = new System.Drawing.Point(861, 103);
            this.btnCrearPlantilla.Name = "btnCrearPlantilla";
            this.btnCrearPlantilla.Size = new System.Drawing.Size(102, 30);
            this.btnCrearPlantilla.TabIndex = 10;
            this.btnCrearPlantilla.Text = "&Crear Plantilla";
            this.btnCrearPlantilla.Visible = false;
            this.btnCrearPlantilla.Click += new System.EventHandler(this.btnCrearPlantilla_Click);
            this.labelControl16.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl16.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelControl16.LineColor = System.Drawing.Color.Orange;
            this.labelControl16.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            this.labelControl16.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            this.labelControl16.LineVisible = true;
            this.labelControl16.Location = new System.Drawing.Point(9, 59);
            this.labelControl16.Name = "labelControl16";
            this.labelControl16.Size = new System.Drawing.Size(5, 16);
            this.labelControl16.TabIndex = 144;
            this.labelControl16.Text = "*";
            this.btnActualizarCliente.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnActualizarCliente.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnActualizarCliente.Appearance.Options.UseFont = true;
            this.btnActualizarCliente.Appearance.Options.UseForeColor = true;
            this.btnActualizarCliente.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnActualizarCliente.Image = ((System.Drawing.Image)(resources.GetObject("btnActualizarCliente.Image")));
            this.btnActualizarCliente.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnActualizarCliente.Location = new System.Drawing.Point(80, 54);
            this.btnActualizarCliente.Name = "btnActualizarCliente";
            this.btnActualizarCliente.Size = new System.Drawing.Size(25, 21);
            this.btnActualizarCliente.TabIndex = 141;
            this.btnActualizarCliente.ToolTip = "Actualizar Cliente";
            this.btnActualizarCliente.Click += new System.EventHandler(this.btnActualizarCliente_Click);
            this.txtNombreCliente.Location = new System.Drawing.Point(217, 55);
            this.txtNombreCliente.Name = "txtNombreCliente";
            this.txtNombreCliente.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNombreCliente.Properties.MaxLength = 10;
            this.txtNombreCliente.Properties.ReadOnly = true;
            this.txtNombreCliente.Size = new System.Drawing.Size(254, 20);
            this.txtNombreCliente.TabIndex = 2;
            this.txtIdCliente.Location = new System.Drawing.Point(109, 55);
            this.txtIdCliente.Name = "txtIdCliente";
            this.txtIdCliente.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtIdCliente.Properties.MaxLength = 20;
            this.txtIdCliente.Size = new System.Drawing.Size(104, 20);
            this.txtIdCliente.TabIndex = 1;
            this.txtIdCliente.Tag = "122";
            this.txtIdCliente.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtIdCliente_KeyDown);
            this.labelControl6.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl6.LineColor = System.Drawing.Color.Orange;
            this.labelControl6.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            this.labelControl6.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            this.labelControl6.LineVisible = true;
            this.labelControl6.Location = new System.Drawing.Point(21, 57);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(45, 16);
            this.labelControl6.TabIndex = 60;
            this.labelControl6.Text = "Clientes";
            this.groupControl8.Location = new System.Drawing.Point(8, 29);
            this.groupControl8.Name = "groupControl8";
            this.groupControl8.ShowCaption = false;
            this.groupControl8.Size = new System.Drawing.Size(400, 2);
            this.groupControl8.TabIndex = 59;
            this.groupControl8.Text = "groupControl5";
            this.cmbConsecutivo.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cmbConsecutivo.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbConsecutivo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbConsecutivo.ForeColor = System.Drawing.Color.DarkRed;
            this.cmbConsecutivo.FormattingEnabled = true;
            this.cmbConsecutivo.ItemHeight = 13;
            this.cmbConsecutivo.Location = new System.Drawing.Point(109, 5);
            this.cmbConsecutivo.Name = "cmbConsecutivo";
            this.cmbConsecutivo.Size = new System.Drawing.Size(337, 21);
            this.cmbConsecutivo.TabIndex = 57;
            this.cmbConsecutivo.SelectionChangeCommitted += new System.EventHandler(this.cmbConsecutivo_SelectionChangeCommitted);
            this.labelControl13.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl13.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControl13.Location = new System.Drawing.Point(18, 4);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(70, 13);
            this.labelControl13.TabIndex = 58;
            this.labelControl13.Text = "Consecutivo";
            this.txtDescuento.Location = new System.Drawing.Point(96, 245);
            this.txtDescuento.MenuManager = this.ribbon;
            this.txtDescuento.Name = "txtDescuento";
            this.txtDescuento.Properties.MaxLength = 16;
            this.txtDescuento.Size = new System.Drawing.Size(104, 20);
            this.txtDescuento.TabIndex = 3;
            this.txtDescuento.Visible = false;
            this.labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl3.Location = new System.Drawing.Point(8, 248);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(60, 13);
            this.labelControl3.TabIndex = 25;
            this.labelControl3.Text = "Descuento";
            this.labelControl3.Visible = false;
            this.chkAnulado.Enabled = false;
            this.chkAnulado.Location = new System.Drawing.Point(460, 7);
            this.chkAnulado.MenuManager = this.ribbon;
            this.chkAnulado.Name = "chkAnulado";
            this.chkAnulado.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.chkAnulado.Properties.Appearance.Options.UseFont = true;
            this.chkAnulado.Properties.Caption = "Anulado";
            this.chkAnulado.Size = new System.Drawing.Size(75, 19);
            this.chkAnulado.TabIndex = 7;
            this.txtObservaciones.Location = new System.Drawing.Point(109, 145);
            this.txtObservaciones.Name = "txtObservaciones";
            this.txtObservaciones.Properties.MaxLength = 500;
            this.txtObservaciones.Size = new System.Drawing.Size(362, 65);
            this.txtObservaciones.TabIndex = 6;
            this.labelControl5.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl5.Location = new System.Drawing.Point(601, 8);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(33, 13);
            this.labelControl5.TabIndex = 9;
            this.labelControl5.Text = "Fecha";
            this.dtmFechaCreacion.EditValue = null;
            this.dtmFechaCreacion.Enabled = false;
            this.dtmFechaCreacion.Location = new System.Drawing.Point(640, 5);
            this.dtmFechaCreacion.Name = "dtmFechaCreacion";
            this.dtmFechaCreacion.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtmFechaCreacion.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtmFechaCreacion.Size = new System.Drawing.Size(150, 20);
            this.dtmFechaCreacion.TabIndex = 8;
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl2.Location = new System.Drawing.Point(21, 144);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(83, 13);
            this.labelControl2.TabIndex = 2;
            this.labelControl2.Text = "Observaciones";
            this.txtNumero.Enabled = false;
            this.txtNumero.Location = new System.Drawing.Point(109, 33);
            this.txtNumero.Name = "txtNumero";
            this.txtNumero.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNumero.Properties.MaxLength = 10;
            this.txtNumero.Size = new System.Drawing.Size(165, 20);
            this.txtNumero.TabIndex = 0;
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl1.Location = new System.Drawing.Point(21, 36);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(44, 13);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Número";
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem2,
            this.layoutControlItem3,
            this.splitterItem1});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(1045, 598);
            this.layoutControlGroup1.TextVisible = false;
            this.layoutControlItem2.Control = this.groupControl1;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(1025, 219);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            this.layoutControlItem3.Control = this.grdMateriales;
            this.layoutControlItem3.CustomizationFormText = "layoutControlItem3";
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 224);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(1025, 354);
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            this.splitterItem1.AllowHotTrack = true;
            this.splitterItem1.CustomizationFormText = "splitterItem1";
            this.splitterItem1.Location = new System.Drawing.Point(0, 219);
            this.splitterItem1.Name = "splitterItem1";
            this.splitterItem1.Size = new System.Drawing.Size(1025, 5);
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(844, 168);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1045, 700);
            this.Controls.Add(this.layoutControl1);
            this.Controls.Add(this.ribbon);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "drarolorPedidosClientes";
            this.Ribbon = this.ribbon;
            this.Tag = "54";
            this.Text = "Pedidos de Clientes";
            this.Load += new System.EventHandler(this.drarolorPedidosClientes_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupGrigBusqueda)).EndInit();
            this.popupGrigBusqueda.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdbusqueda)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwbusqueda)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdMateriales)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwMateriales)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkTransmitido.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl7)).EndInit();
            this.groupControl7.ResumeLayout(false);
            this.groupControl7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalDescuento.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalUnidad.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalFactura.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtValorIVA.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalAntesDescuento.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNombreCliente.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIdCliente.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescuento.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAnulado.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtObservaciones.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaCreacion.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaCreacion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNumero.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
