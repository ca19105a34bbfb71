/*
 * Lists restaurant orders of one kind (DOMICILIO, PARA LLEVAR, CONSUMIR) or already invoiced ones
 * (CERRADAS) in a master grid. A second grid shows the lines of the focused order and how long ago
 * each was sent. The shared field TipoPedido drives almost everything: the kind buttons set it,
 * configurarcolorbotondomicilio highlights the button and calls CargarPedidos, and configurargrid
 * switches columns on it. Rows ticked in the Activo column feed the bulk actions, seller
 * reassignment and batch invoicing. Batch invoicing runs each pending order through Totalizar,
 * whose Totales_ fields feed GuardarPOS, then prints the invoice and kitchen tickets. Per-row
 * buttons open an order in the POS form, register dispatch, or change an invoice's payment
 * methods.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using SELRAZO.ReglasNegocio;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
namespace SELRAZO.Formularios
{
    /// <summary>
    /// WinForms window whose designer part sits at the bottom of the class. The per-row grid button
    /// handlers are attached in configurargrid, not in InitializeComponent.
    /// </summary>
    public class drarolorListaPedidos : Form
    {
        /// <summary>
        /// TipoPedido holds the current list mode; only btnFacturadas_Click sets "CERRADAS".
        /// gIdConsecutivo keeps the constructor's consecutive, and IdConsecutivo is reset from it
        /// before each invoice. A configured override for payment "10" therefore applies to one
        /// order only and does not carry over to the next. IdCaja and IdUsuario are the constructor
        /// values used by batch invoicing.
        /// </summary>
        public string TipoPedido = "DOMICILIO", IdCaja = "", IdUsuario = "", IdConsecutivo = "", gIdConsecutivo = "", IdBodega = "";
        #region Totales
        /// <summary>
        /// The Totales_ fields are scratch results for the order being invoiced. Totalizar
        /// overwrites them for each order, and GuardarPOS reads them right after.
        /// </summary>
        decimal Totales_TotalUnidades = 0;
        decimal Totales_TotalAntesDescuento = 0;
        decimal Totales_TotalDescuento = 0;
        decimal Totales_ValorIVA = 0;
        decimal Totales_IPC = 0;
        decimal Totales_TotalImpoconsumo = 0;
        /// <summary>
        /// Set from the order's ticket before Totalizar runs, because Totalizar reads it to compute
        /// the tip.
        /// </summary>
        decimal Totales_PorcentajePropina = 0;
        decimal Totales_TotalPropina = 0;
        decimal Totales_TotalFactura = 0;
        /// <summary>
        /// Passed to GuardarPOS but never assigned in this class, so it stays 0.
        /// </summary>
        decimal Totales_PorcDescuento = 0;
        #endregion
        #region Repositorios
        /// <summary>
        /// In-cell lookup editor for the idformapago column in the pending modes. The value picked
        /// per row overrides the cmbFormasPago choice during batch invoicing.
        /// </summary>
        DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit cmbidformaspago = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
        #endregion
        /// <summary>
        /// The consecutive is stored twice so that gIdConsecutivo stays as the baseline for each
        /// later reset.
        /// </summary>
        public drarolorListaPedidos(string pidcaja, string pidusuario, string pidconsecutivo, string pidbodega)
        {
            InitializeComponent();
            IdCaja = pidcaja;
            IdUsuario = pidusuario;
            IdConsecutivo = pidconsecutivo;
            gIdConsecutivo = pidconsecutivo;
            IdBodega = pidbodega;
        }
        /// <summary>
        /// Both dates start at the current moment, so the first query covers today. The orders grid
        /// is bound here and then rebound by configurarcolorbotondomicilio through CargarPedidos.
        /// </summary>
        private void drarolorListaPedidos_Load(object sender, EventArgs e)
        {
            #region Fechas
            dtmFechaFin.DateTime = DateTime.Now;
            dtmFechaInicio.DateTime = DateTime.Now;
            #endregion
            #region combobox
            // The same payment-method list feeds two editors: the per-row grid editor here and the
            // header combo below.
            cmbidformaspago.DataSource = clsFormasPago.SeleccionarFormasPagoCombobox();
            cmbidformaspago.ValueMember = "Codigo";
            cmbidformaspago.DisplayMember = "Descripcion";
            cmbidformaspago.PopupFilterMode = DevExpress.XtraEditors.PopupFilterMode.StartsWith;
            cmbidformaspago.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            cmbidformaspago.ImmediatePopup = true;
            cmbFormasPago.Properties.DataSource = clsFormasPago.SeleccionarFormasPagoCombobox();
            cmbFormasPago.Properties.ValueMember = "Codigo";
            cmbFormasPago.Properties.DisplayMember = "Descripcion";
            // PopulateViewColumns must run first; until it does, the Columns lookups that follow
            // would find no "Codigo" or "Descripcion" column.
            cmbFormasPago.Properties.PopulateViewColumns();
            cmbFormasPago.Properties.View.Columns["Codigo"].Width = 100;
            cmbFormasPago.Properties.View.Columns["Descripcion"].Width = 250;
            cmbFormasPago.Properties.View.RowHeight = 30;
            cmbFormasPago.EditValue = null;
            // "10" is the default payment method. Batch invoicing restores it after each run and
            // treats it specially when picking the consecutive.
            cmbFormasPago.EditValue = "10";
            #endregion
            #region Configurando Grid
            grdPedidos.DataSource = clsFacturacion.SeleccionarPedidos(this.TipoPedido, dtmFechaInicio.DateTime, dtmFechaFin.DateTime);
            configurarcolorbotondomicilio();
            
            configurargrid();
            #endregion
            #region Configurando Vendedores
            cmbVendedores.Properties.DataSource = clsVendedores.SeleccionarCombobox();
            cmbVendedores.Properties.ValueMember = "Documento";
            cmbVendedores.Properties.DisplayMember = "Nombres";
            // Same order as for the payment combo: build the view columns before sizing them by
            // name.
            cmbVendedores.Properties.PopulateViewColumns();
            cmbVendedores.Properties.View.Columns["Documento"].Width = 100;
            cmbVendedores.Properties.View.Columns["Nombres"].Width = 250;
            cmbVendedores.EditValue = null;
            #endregion
            // Only the batch invoicing button is disabled; the per-row actions stay available.
            if (drarolorLogin.OcultarFacturacion) btnFacturarPedidos.Enabled =false;
        }
        #region Botones
        /// <summary>
        /// Highlights the button of the current kind and reloads the list. The default branch
        /// covers "CONSUMIR" and any other value. Callers must set TipoPedido before calling,
        /// because both the switch and CargarPedidos read it.
        /// </summary>
        private void configurarcolorbotondomicilio()
        {
            switch (this.TipoPedido)
            {
                case "PARA LLEVAR":
                    btnParallevar.BackColor = Color.Turquoise;
                    btnDomicilios.BackColor = Color.MediumAquamarine;
                    btnConsumir.BackColor = Color.MediumAquamarine;
                    btnFacturadas.BackColor = Color.MediumAquamarine;
                    break;
                case "DOMICILIO":
                    btnParallevar.BackColor = Color.MediumAquamarine;
                    btnDomicilios.BackColor = Color.Turquoise;
                    btnConsumir.BackColor = Color.MediumAquamarine;
                    btnFacturadas.BackColor = Color.MediumAquamarine;
                    break;
                default:
                    btnParallevar.BackColor = Color.MediumAquamarine;
                    btnDomicilios.BackColor = Color.MediumAquamarine;
                    btnConsumir.BackColor = Color.Turquoise;
                    btnFacturadas.BackColor = Color.MediumAquamarine;
                    break;
            }
            //Sin datos detalle
            grdDetalle.DataSource = clsFacturacion.SeleccionarDetalleTiempoEnvioComandaPOS("**NINGUNO***");
            CargarPedidos();
        }
        /// <summary>
        /// Each kind button only changes TipoPedido and delegates the highlight and the reload.
        /// </summary>
        private void btnConsumir_Click(object sender, EventArgs e)
        {
            this.TipoPedido = "CONSUMIR";
            configurarcolorbotondomicilio();
        }
        private void btnDomicilios_Click(object sender, EventArgs e)
        {
            this.TipoPedido = "DOMICILIO";
            configurarcolorbotondomicilio();
        }
        private void btnParallevar_Click(object sender, EventArgs e)
        {
            this.TipoPedido = "PARA LLEVAR";
            configurarcolorbotondomicilio();
        }

        #endregion
        /// <summary>
        /// Reloads the current kind within the chosen dates. Emptying the detail grid and its
        /// columns first means no lines from the previous order remain shown. configurargrid is
        /// then reapplied to the fresh binding. Errors are shown in frmErrores rather than thrown.
        /// </summary>
        private void CargarPedidos()
        {
            try
            {
                grdDetalle.DataSource = null;
                vwDetalle.Columns.Clear();
                // Both dates are read from the editors, so the range is whatever the user set, not
                // always today.
                grdPedidos.DataSource = clsFacturacion.SeleccionarPedidos(TipoPedido, dtmFechaInicio.DateTime, dtmFechaFin.DateTime);
                configurargrid();


            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally { }
        }

        /// <summary>
        /// Lays out vwPedidos after every rebind. Every column named here must exist in the query
        /// result. A missing one throws, the error dialog appears, and the remaining settings are
        /// skipped.
        /// </summary>
        private void configurargrid()
        {
            try
            {
                #region Configurando Grid
                vwPedidos.Columns["IdMesa"].Visible = false;
                vwPedidos.Columns["Mesa"].Visible = false;
                vwPedidos.Columns["IdVendedor"].Visible = false;
                vwPedidos.Columns["IdCaja"].Visible = false;
                // The checkbox column used to tick orders for the bulk actions; its values are
                // read with Select("Activo=1").
                vwPedidos.Columns["Activo"].VisibleIndex = 8;

                vwPedidos.Columns["Numero"].Width = 65;
                vwPedidos.Columns["Pedido"].Width = 65;
                vwPedidos.Columns["Nit"].Width = 80;
                vwPedidos.Columns["Nombres"].Width = 120;
                vwPedidos.Columns["Vendedor"].Width = 110;
                vwPedidos.Columns["Direccion"].Width = 150;
                vwPedidos.Columns["Telefono"].Width = 100;
                vwPedidos.Columns["Total"].Width = 100;
                vwPedidos.Columns["Activo"].Width = 50;
                vwPedidos.Columns["Tipo"].Width = 105;
                vwPedidos.Columns["idformapago"].Width = 90;
                vwPedidos.Columns["Fecha"].Width = 110;



                vwPedidos.Columns["Fecha"].DisplayFormat.FormatType = FormatType.DateTime;
                vwPedidos.Columns["Fecha"].DisplayFormat.FormatString = "yyyy-MM-dd HH:mm";
                vwPedidos.Columns["Total"].DisplayFormat.FormatType = FormatType.Numeric;
                vwPedidos.Columns["Total"].DisplayFormat.FormatString = "c0";

                vwPedidos.Columns["Numero"].OptionsColumn.AllowEdit = false;
                vwPedidos.Columns["Nit"].OptionsColumn.AllowEdit = false;
                vwPedidos.Columns["Fecha"].OptionsColumn.AllowEdit = false;
                vwPedidos.Columns["Mesa"].OptionsColumn.AllowEdit = false;
                vwPedidos.Columns["Nombres"].OptionsColumn.AllowEdit = false;
                vwPedidos.Columns["Vendedor"].OptionsColumn.AllowEdit = false;
                vwPedidos.Columns["Direccion"].OptionsColumn.AllowEdit = false;
                vwPedidos.Columns["Telefono"].OptionsColumn.AllowEdit = false;
                vwPedidos.Columns["Total"].OptionsColumn.AllowEdit = false;
                vwPedidos.Columns["Tipo"].OptionsColumn.AllowEdit = false;
                vwPedidos.Columns["Pedido"].OptionsColumn.AllowEdit = false;
                vwPedidos.Columns["FormasPago"].OptionsColumn.AllowEdit = false;
                vwPedidos.Columns["FormasPago"].Width = 90;

                //Columnas Adicionadas
                vwPedidos.Columns["fechadespacho"].Caption = "F. Despacho";
                vwPedidos.Columns["fechadespacho"].Width = 110;
                vwPedidos.Columns["idformapago"].Caption = "Formas pago";
                vwPedidos.Columns["fechadespacho"].Width = 100;

                vwPedidos.Columns["fechadespacho"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                vwPedidos.Columns["fechadespacho"].DisplayFormat.FormatString = "yyyy-MM-dd HH:mm";
                vwPedidos.Columns["fechadespacho"].OptionsColumn.AllowEdit = false;
                // Attaches the per-row payment picker. Its visibility and editability are set in
                // the switch below.
                vwPedidos.Columns["idformapago"].ColumnEdit = cmbidformaspago;

                // When no such column exists, the indexer returns null and Contains(null) is
                // false, so the column is added. Later calls find it and skip the block. This
                // keeps the button column and its Click handler from being added again on each
                // reload.
                if (!vwPedidos.Columns.Contains(vwPedidos.Columns["btnFormasPago"]))
                {
                    DevExpress.XtraGrid.Columns.GridColumn ageColumn = vwPedidos.Columns.AddVisible("btnFormasPago", string.Empty);
                    // Unbound, so the column holds no data and only hosts the button editor.
                    ageColumn.UnboundType = DevExpress.Data.UnboundColumnType.Object;
                    DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit btnEditarCantidad = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
                    btnEditarCantidad.Name = "btnFormasPago";
                    btnEditarCantidad.Buttons[0].ToolTip = "Modificar formas pago";
                    btnEditarCantidad.Buttons[0].Kind = ButtonPredefines.Glyph;
                    btnEditarCantidad.Buttons[0].Image = DevExpress.Images.ImageResourceCache.Default.GetImage("office2013/actions/convert_16x16.png");
                    btnEditarCantidad.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
                    btnEditarCantidad.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
                    this.grdPedidos.RepositoryItems.Add(btnEditarCantidad);
                    ageColumn.ColumnEdit = btnEditarCantidad;
                    ageColumn.Width = 100;
                    // Positioned relative to the column count at this moment, which includes the
                    // column just added, rather than by a fixed index.
                    ageColumn.VisibleIndex = this.vwPedidos.Columns.Count - 7;
                    vwPedidos.Columns["btnFormasPago"].Caption = "Modificar Pago";
                    ageColumn.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
                    // The repository item's Click fires when the cell button is pressed; the
                    // handler then works on the focused row.
                    this.grdPedidos.RepositoryItems["btnFormasPago"].Click += new EventHandler(btnFormasPago_Click);
                }

                if (!vwPedidos.Columns.Contains(vwPedidos.Columns["btnDespacho"]))
                {
                    DevExpress.XtraGrid.Columns.GridColumn ageColumn = vwPedidos.Columns.AddVisible("btnDespacho", string.Empty);
                    ageColumn.UnboundType = DevExpress.Data.UnboundColumnType.Object;
                    DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit btnEditarCantidad = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
                    btnEditarCantidad.Name = "btnDespacho";
                    btnEditarCantidad.Buttons[0].ToolTip = "Registrar salida";
                    btnEditarCantidad.Buttons[0].Kind = ButtonPredefines.Glyph;
                    btnEditarCantidad.Buttons[0].Image = DevExpress.Images.ImageResourceCache.Default.GetImage("devav/sales/salesperiodlifetime_16x16.png");
                    btnEditarCantidad.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
                    btnEditarCantidad.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
                    this.grdPedidos.RepositoryItems.Add(btnEditarCantidad);
                    ageColumn.ColumnEdit = btnEditarCantidad;
                    ageColumn.Width = 100;
                    // Placed at the current count, which puts it after the existing columns.
                    ageColumn.VisibleIndex = this.vwPedidos.Columns.Count;
                    vwPedidos.Columns["btnDespacho"].Caption = "Despachar";
                    ageColumn.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
                    this.grdPedidos.RepositoryItems["btnDespacho"].Click += new EventHandler(btnDespacho_Click);
                }

                if (!vwPedidos.Columns.Contains(vwPedidos.Columns["btnVer"]))
                {
                    DevExpress.XtraGrid.Columns.GridColumn ageColumn = vwPedidos.Columns.AddVisible("btnVer", string.Empty);
                    ageColumn.UnboundType = DevExpress.Data.UnboundColumnType.Object;
                    DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit btnEditarCantidad = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
                    btnEditarCantidad.Name = "btnVer";
                    btnEditarCantidad.Buttons[0].ToolTip = "Abrir";
                    btnEditarCantidad.Buttons[0].Kind = ButtonPredefines.Glyph;
                    btnEditarCantidad.Buttons[0].Image = DevExpress.Images.ImageResourceCache.Default.GetImage("office2013/actions/open_16x16.png");
                    btnEditarCantidad.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
                    btnEditarCantidad.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
                    this.grdPedidos.RepositoryItems.Add(btnEditarCantidad);
                    ageColumn.ColumnEdit = btnEditarCantidad;
                    ageColumn.Width = 70;
                    ageColumn.VisibleIndex = this.vwPedidos.Columns.Count - 4;
                    vwPedidos.Columns["btnVer"].Caption = "Abrir";
                    ageColumn.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
                    // Opens the focused order in the POS form.
                    this.grdPedidos.RepositoryItems["btnVer"].Click += new EventHandler(this.DrarolorListaPedidos_Click);
                }

                // Widths are reapplied on every call, not only when the button columns are first
                // created.
                vwPedidos.Columns["btnVer"].Width = 70;
                vwPedidos.Columns["btnDespacho"].Width = 100;
                vwPedidos.Columns["btnFormasPago"].Width = 100;

                // Invoiced lists show dispatch data, the dispatch and payment-change buttons, and
                // the read-only FormasPago text. Pending lists instead show the open button and
                // the editable idformapago picker used by batch invoicing.
                switch (this.TipoPedido)
                {
                    case "CERRADAS":
                        vwPedidos.Columns["fechadespacho"].Visible = true;
                        vwPedidos.Columns["btnFormasPago"].Visible = true;
                        vwPedidos.Columns["btnDespacho"].Visible = true;
                        vwPedidos.Columns["FormasPago"].Visible = true;
                        vwPedidos.Columns["btnVer"].Visible = false;
                        vwPedidos.Columns["idformapago"].OptionsColumn.AllowEdit = false;
                        vwPedidos.Columns["idformapago"].Visible = false;
                        break;
                    default:
                        vwPedidos.Columns["fechadespacho"].Visible =false;
                        vwPedidos.Columns["btnFormasPago"].Visible = false;
                        vwPedidos.Columns["btnDespacho"].Visible = false;
                        vwPedidos.Columns["btnVer"].Visible = true;
                        vwPedidos.Columns["FormasPago"].Visible = false;
                        vwPedidos.Columns["idformapago"].Visible = true;
                        vwPedidos.Columns["idformapago"].OptionsColumn.AllowEdit = true;
                        break;
                }
                #endregion
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally { }
        }

        /// <summary>
        /// Opens the focused pending order in the POS form and closes this list. The order must
        /// pass every check first: still an order, still waiting, an open cash register for the
        /// logged-in user, the table not held by another user, and the optional cashier password.
        /// Any failed check returns without touching the table.
        /// </summary>
        private void DrarolorListaPedidos_Click(object sender, EventArgs e)
        {
            DataRow drf;
            DataTable dtCaja = new DataTable();
            DataTable dt = new DataTable();
            try
            {
                // GetDataRow gives null when no data row is focused, for example in an empty grid.
                drf = this.vwPedidos.GetDataRow(this.vwPedidos.FocusedRowHandle);
                if (drf == null) return;
                //SE VALIDA SI LA FACTURA EN ESPERA
                if (drf["Numero"].ToString() != drf["Pedido"].ToString())
                {
                    MessageBox.Show("El pedido ya fuen facturado, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                if (!clsFacturacion.FacturaEnEspera(drf["Numero"].ToString()))
                {
                    MessageBox.Show("El pedido ya fuen facturado, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // The cash-register check uses the logged-in user from drarolorLogin, not the
                // IdUsuario passed to this form.
                dtCaja = clsCajas.SeleccionarCajaAperturaUsuario(drarolorLogin.IdUsuario);
                if (dtCaja.Rows.Count == 0)
                {
                    MessageBox.Show(String.Format("EL usuario logueado en el sistema no ha realizado apertura de caja , vaya al módulo de POS y realice la apertura de caja!"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                //SE VALIDA SI LA FACTURA EN ESPERA
                if (!clsFacturacion.FacturaEnEspera(drf["Numero"].ToString())) return;
                //se verifica cuantos usuarios estan ocupando la misma mesa
                if (drf["IdMesa"].ToString() != "DOMIC1" && drf["IdMesa"].ToString() != "DOMIC2")
                {
                    dt = clsVehiculos.ControlMesa(drf["IdMesa"].ToString());
                    if (dt.Rows.Count > 0)
                    {
                        MessageBox.Show(string.Format("La mesa se encuentra en uso por el usuario {0}, por favor verifique!", dt.Rows[0]["usuario"].ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                }
                // When the setting is "1", any answer from the password dialog other than "OK"
                // aborts, before the table is marked in use.
                if (drarolorLogin.PideClaveCajeroAbrirMesas == "1")
                {
                    drarolorConfirmarClaveCajero ofrm = new drarolorConfirmarClaveCajero(drarolorLogin.IdUsuario);
                    ofrm.StartPosition = FormStartPosition.CenterScreen;
                    ofrm.BringToFront();
                    ofrm.ShowDialog();
                    string Respuesta = ofrm.Respuesta;
                    ofrm.Dispose();
                    if (Respuesta != "OK") return;
                }
                // The table is marked in use only after all checks pass, so a cancelled open
                // leaves no lock behind.
                if (drf["IdMesa"].ToString() != "DOMIC1" && drf["IdMesa"].ToString() != "DOMIC2")
                    clsVehiculos.RegistrarMesaEnUso(drf["IdMesa"].ToString(), drf["IdMesa"].ToString(), drarolorLogin.IdUsuario, clsUsuario.descripcionusuario(drarolorLogin.IdUsuario));
                // Uses the constructor's IdCaja together with the order number so the POS form
                // works on this order.
                drarolorFacturacionPosDomicilio frm =new drarolorFacturacionPosDomicilio(drf["IdMesa"].ToString(), IdCaja, drarolorLogin.IdUsuario,"", 1, drf["Numero"].ToString());
                // The form name is what ValidaFormAbierto is given to decide whether this table's
                // form is already open.
                frm.Name = "M. " + drf["IdMesa"].ToString();
                // The new form is shown, and the invoice loaded into it, only when
                // ValidaFormAbierto returns false.
                if (!General.ValidaFormAbierto(frm))
                {
                    frm.BringToFront();
                    frm.StartPosition = FormStartPosition.CenterScreen;
                    frm.Show();
                    if(drf["Numero"].ToString()!="")
                    {
                        frm.CargarFactura(drf["Numero"].ToString());
                    }
                }
                frm.BringToFront();
                // This list closes even when the POS form was not shown.
                this.Close();
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally{
                drf = null;
                dtCaja.Dispose();
                
            }
        }
        /// <summary>
        /// Records dispatch for an invoiced order. It rejects the order when a dispatch date
        /// already exists, when Numero still equals Pedido, or when FacturaEnEspera reports it
        /// still waiting. Afterwards it reloads the list for the current mode. In CERRADAS mode the
        /// reload is the invoiced-orders query, which does not use the date range.
        /// </summary>
        private void btnDespacho_Click(object sender, EventArgs e)
        {
            DataRow drf;
            try
            {
                drf = this.vwPedidos.GetDataRow(this.vwPedidos.FocusedRowHandle);
                if (drf == null) return;
                if (!string.IsNullOrEmpty(drf["fechadespacho"].ToString()))
                {
                    MessageBox.Show("El pedido ya fue despachado, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                if (drf["Numero"].ToString() == drf["Pedido"].ToString())
                {
                    MessageBox.Show("El pedido no ha sido facturado, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                if (clsFacturacion.FacturaEnEspera(drf["Numero"].ToString()))
                {
                    MessageBox.Show("El pedido no ha sido facturado, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                clsFacturacion.RegistrarDespachoPedido(drf["Numero"].ToString());
                if (TipoPedido == "CERRADAS")
                {
                    grdPedidos.DataSource = clsFacturacion.SeleccionarPedidosFacturados();
                    
                }
                else
                {
                    CargarPedidos();
                }
                // The grid is rebound above, so the layout and the detail lines are rebuilt for
                // it.
                configurargrid();
                cargardetalle();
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
                drf = null;
            }

        }
        /// <summary>
        /// Changes the payment methods of an invoiced order. The logged-in user must be allowed to
        /// invoice and the order must already be invoiced. The payment-change permission itself may
        /// come from another user, as the existing comment describes. Cancelling the payment dialog
        /// leaves FormasPago null, and nothing is saved.
        /// </summary>
        private void btnFormasPago_Click(object sender, EventArgs e)
        {
            DataRow drf;
            try
            {
                drf = this.vwPedidos.GetDataRow(this.vwPedidos.FocusedRowHandle);
                if (drf == null) return;
                if (!drarolorLogin.PuedeFacturar)
                {
                    MessageBox.Show("El usuario no tiene permisos para facturar, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (drf["Numero"].ToString() == drf["Pedido"].ToString())
                {
                    MessageBox.Show("El pedido no ha sido facturado, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                if (clsFacturacion.FacturaEnEspera(drf["Numero"].ToString()))
                {
                    MessageBox.Show("El pedido no ha sido facturado, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                #region Permisos
                // A user without the payment-change permission can still go ahead if another user
                // passes both the credential check and the same permission check in drarolorLogin2. A
                // blank user or password counts as cancel.
                if (!clsUsuario.modificaformaspagopos(drarolorLogin.IdUsuario))
                {
                    MessageBox.Show("Señor usuario usted no tiene permisos para cambiar formas de pago!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);

                    drarolorLogin2 frmAdmin = new drarolorLogin2();
                    frmAdmin.ShowDialog();
                    //Si presiona el boton cancelar
                    if (frmAdmin.IdUsuario.Trim() == "") return;
                    if (frmAdmin.ClaveUsuario.Trim() == "") return;
                    //Valida si existe el usuario
                    DataTable dt = clsSeguridad.ValidarUsuario(frmAdmin.IdUsuario, frmAdmin.ClaveUsuario);
                    if (dt.Rows.Count == 0)
                    {
                        MessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        frmAdmin.Dispose();
                        dt.Dispose();
                        return;
                    }
                    //Se valida si el usuario tiene permisos para realizar esta operación
                    if (!clsUsuario.modificaformaspagopos(frmAdmin.IdUsuario))
                    {
                        MessageBox.Show("El usuario ingresado no tiene permisos para cambiar las formas de pago.", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        frmAdmin.Dispose();
                        dt.Dispose();
                        return;
                    }
                    frmAdmin.Dispose();
                    dt.Dispose();
                }
                #endregion
                // Totals, client, consecutive, tip percentage and lines are read from storage by
                // number, not from the grid row, so the dialog starts from the saved invoice.
                string Numero = drf["Numero"].ToString();
                decimal Total = clsFacturacion.totalfactura(Numero);
                string Nit = clsFacturacion.SeleccionarNit(Numero);
                string IdConsecutivo = clsFacturacion.SeleccionarIdConsecutivo(Numero);
                decimal porcentajePropina = clsFacturacion.porcentajepropina(Numero);
                DataTable dtd = clsFacturacion.SeleccionarDetalle(Numero);
                drarolorFormasPagoPosBarDetalleP frm = new drarolorFormasPagoPosBarDetalleP(Numero, "F", Total, Nit, dtd, porcentajePropina, true, IdConsecutivo);
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.ShowDialog();
                if (frm.FormasPago == null) return;
                //Guarda las formas de pago
                clsFacturacion.ModificarFormasPago(Numero, frm.FormasPago);
                frm.Dispose();
                dtd.Dispose();
                if (TipoPedido == "CERRADAS")
                {
                    grdPedidos.DataSource = clsFacturacion.SeleccionarPedidosFacturados();
                }
                else CargarPedidos();
                configurargrid();
                cargardetalle();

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
                drf = null;
            }
        }


        /// <summary>
        /// Clicking anywhere in the orders grid reloads the detail for whichever row is then
        /// focused.
        /// </summary>
        private void grdPedidos_Click(object sender, EventArgs e)
        {
            try
            {
                cargardetalle();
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
        /// Loads the lines of the focused order, using the closed or the pending query depending on
        /// the mode. It fills Tiempo as hours:minutes elapsed since FechaEnvio. Example: sent 1
        /// day, 2 h and 5 min ago gives Days=1, Hours=2, Minutes=5, and the text "26:5", since days
        /// are folded into hours and minutes are not zero-padded.
        /// </summary>
        private void cargardetalle()
        {
            DataTable dtDetallesPosAdicion = new DataTable();
            DataRow dr;
            try
            {
                dr = this.vwPedidos.GetDataRow(this.vwPedidos.FocusedRowHandle);
                if (dr == null) return;
                if (TipoPedido == "CERRADAS")
                    dtDetallesPosAdicion = clsFacturacion.SeleccionarDetalleCerradaEnvioComandaPOS(dr["Numero"].ToString());
                else
                    dtDetallesPosAdicion = clsFacturacion.SeleccionarDetalleTiempoEnvioComandaPOS(dr["Numero"].ToString());
                TimeSpan ts;
                ts = new TimeSpan();
                int dias, horas, minutos;
                dias = 0; horas = 0; minutos = 0;
                for (int i = 0; i < dtDetallesPosAdicion.Rows.Count; i++)
                {
                    // Lines never sent have an empty FechaEnvio and keep whatever Tiempo the query
                    // returned.
                    if (dtDetallesPosAdicion.Rows[i]["FechaEnvio"].ToString() == "") continue;
                    // FechaEnvio is parsed from its string form, so it goes through the current
                    // culture's date parsing.
                    ts = DateTime.Now - DateTime.Parse(dtDetallesPosAdicion.Rows[i]["FechaEnvio"].ToString());
                    dias = ts.Days;
                    horas = ts.Hours;
                    horas = horas + (dias * 24);
                    minutos = ts.Minutes;
                    dtDetallesPosAdicion.Rows[i]["Tiempo"] = horas.ToString() + ":" + minutos.ToString();
                }
                // Accepting the changes keeps the computed Tiempo values from standing as pending
                // row edits.
                dtDetallesPosAdicion.AcceptChanges();
                grdDetalle.DataSource = dtDetallesPosAdicion;
                vwDetalle.Columns["ID"].Visible = false;
                vwDetalle.Columns["Numero"].Visible = false;
                vwDetalle.Columns["IdReferencia"].Width = 120;
                vwDetalle.Columns["Descripcion"].Width = 250;
                vwDetalle.Columns["Cantidad"].Width = 110;
                vwDetalle.Columns["FechaEnvio"].Width = 130;
                vwDetalle.Columns["Tiempo"].Width = 80;
                vwDetalle.Columns["FechaEnvio"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                vwDetalle.Columns["FechaEnvio"].DisplayFormat.FormatString = "yyyy-MM-dd HH:mm";
                vwDetalle.Columns["Cantidad"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                // Currency format with the configured number of decimals; a setting of 2 gives
                // "c2".
                vwDetalle.Columns["Cantidad"].DisplayFormat.FormatString = "c" + drarolorLogin.NumDecimalInventario;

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
                dtDetallesPosAdicion.Dispose();
                dr = null;
            }
        }

        /// <summary>
        /// Enter reloads the detail. Arrow keys first commit any open cell edit, such as the Activo
        /// checkbox or the payment picker, then move focus by hand and reload the detail. e.Handled
        /// stops the grid from applying the same move a second time. Up on the first row and Down
        /// on the last row return without reloading.
        /// </summary>
        private void grdPedidos_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                switch (e.KeyData)
                {
                    case Keys.Enter:
                        cargardetalle();
                        break;
                    case Keys.Left:
                    case Keys.Up:
                    case Keys.Right:
                    case Keys.Down:
                        this.vwPedidos.PostEditor();
                        DataRow drdgv = this.vwPedidos.GetDataRow(this.vwPedidos.FocusedRowHandle);
                        if (drdgv == null) return;
                        switch (e.KeyData)
                        {
                            case Keys.Left:
                                // A focused column with VisibleIndex -1 is hidden, so focus first
                                // goes to the first visible column.
                                if (this.vwPedidos.FocusedColumn.VisibleIndex < 0)
                                    this.vwPedidos.FocusedColumn = this.vwPedidos.VisibleColumns[0];
                                // Moves left only when there is a column to the left; at index 0
                                // the key is left to the grid.
                                if (this.vwPedidos.FocusedColumn.VisibleIndex > 0)
                                {
                                    this.vwPedidos.FocusedColumn = this.vwPedidos.VisibleColumns[this.vwPedidos.FocusedColumn.VisibleIndex - 1];
                                    e.Handled = true;
                                }
                                break;
                            case Keys.Right:
                                if (this.vwPedidos.FocusedColumn.VisibleIndex < 0)
                                    this.vwPedidos.FocusedColumn = this.vwPedidos.VisibleColumns[0];
                                if (this.vwPedidos.FocusedColumn.VisibleIndex != -1)
                                {
                                    this.vwPedidos.FocusedColumn = this.vwPedidos.VisibleColumns[this.vwPedidos.FocusedColumn.VisibleIndex + 1];
                                    e.Handled = true;
                                }
                                break;
                            case Keys.Up:
                                // Handles of 0 or below are the first row or a non-data row, so
                                // there is nothing above to move to.
                                if (!(this.vwPedidos.FocusedRowHandle > 0)) return;
                                this.vwPedidos.FocusedRowHandle = this.vwPedidos.GetRowHandle(this.vwPedidos.FocusedRowHandle - 1);
                                e.Handled = true;
                                break;
                            case Keys.Down:
                                // RowCount - 1 is the last row's handle in an ungrouped list;
                                // there is nothing below it.
                                if (this.vwPedidos.FocusedRowHandle == this.vwPedidos.RowCount - 1) return;
                                this.vwPedidos.FocusedRowHandle = this.vwPedidos.GetRowHandle(this.vwPedidos.FocusedRowHandle + 1);
                                e.Handled = true;
                                break;
                        }
                        cargardetalle();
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
        /// The only path into CERRADAS mode. It does not go through configurarcolorbotondomicilio,
        /// so it sets the highlight itself. It loads invoiced orders without the date range.
        /// TipoPedido must be set before configurargrid, which switches the visible columns on it.
        /// </summary>
        private void btnFacturadas_Click(object sender, EventArgs e)
        {
            try
            {
                btnParallevar.BackColor = Color.MediumAquamarine;
                btnDomicilios.BackColor = Color.MediumAquamarine;
                btnConsumir.BackColor = Color.MediumAquamarine;
                btnFacturadas.BackColor = Color.Turquoise;
                grdPedidos.DataSource = clsFacturacion.SeleccionarPedidosFacturados();
                grdDetalle.DataSource = null;
                vwDetalle.Columns.Clear();
                TipoPedido = "CERRADAS";
                configurargrid();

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
        /// Assigns the chosen seller to every ticked order. The seller must be selected and must
        /// exist. The ticked rows are copied into a clone of the grid table, which has the same
        /// schema, and that copy is sent. With nothing ticked nothing is sent and no reload
        /// happens. The combo is cleared either way.
        /// </summary>
        private void btnCambiarVendedor_Click(object sender, EventArgs e)
        {
            DataTable dt = new DataTable();
            try
            {
                if (cmbVendedores.EditValue == null)
                {
                    MessageBox.Show("Debe seleccionar un vendedor de la lista, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (!clsVendedores.ExisteVendedor(cmbVendedores.EditValue.ToString()))
                {
                    MessageBox.Show("Debe seleccionar un vendedor de la lista, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                DataRow[] drb = (grdPedidos.DataSource as DataTable).Select("Activo=1");
                dt = (grdPedidos.DataSource as DataTable).Clone();
                // OverwriteChanges loads the copied rows as unchanged rows in the clone.
                drb.CopyToDataTable<DataRow>(dt, LoadOption.OverwriteChanges);
                if (dt.Rows.Count > 0)
                {
                    clsFacturacion.CambiarVendedor(dt, cmbVendedores.EditValue.ToString());
                    if (TipoPedido == "CERRADAS")
                    {
                        grdPedidos.DataSource = clsFacturacion.SeleccionarPedidosFacturados();
                    }
                    else CargarPedidos();
                    configurargrid();
                    cargardetalle();
                }
                cmbVendedores.EditValue = null;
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
        /// Starts a new order on the shared DOMIC1 slot with an empty number. Unlike the other
        /// actions, it takes the cash register from the user's open cash record (its first row)
        /// rather than from the constructor's IdCaja. The list closes afterwards.
        /// </summary>
        private void btnNuevoPedido_Click(object sender, EventArgs e)
        {
            DataTable dtCaja = new DataTable();
            try
            {
                dtCaja = clsCajas.SeleccionarCajaAperturaUsuario(drarolorLogin.IdUsuario);

                if (dtCaja.Rows.Count == 0)
                {
                    MessageBox.Show(String.Format("EL usuario logueado en el sistema no ha realizado a apertura de caja , vaya al módulo de POS y realice la apertura de caja!"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                drarolorFacturacionPosDomicilio frm = new drarolorFacturacionPosDomicilio("DOMIC1", dtCaja.Rows[0]["Caja"].ToString(), drarolorLogin.IdUsuario, "", 1, "");
                frm.Name = "M. DOMIC1";
                if (!General.ValidaFormAbierto(frm))
                {
                    frm.BringToFront();
                    frm.StartPosition = FormStartPosition.CenterScreen;
                    frm.Show();
                }
                frm.BringToFront();
                this.Close();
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
                dtCaja.Dispose();
            }
        }

        /// <summary>
        /// With a null assembly name, Activator.CreateInstance looks the type up in the calling
        /// assembly. The tables form is then shown, or brought forward if ValidaFormAbierto reports
        /// it open, and this list closes.
        /// </summary>
        private void btnMesas_Click(object sender, EventArgs e)
        {
            try
            {
                Form frmBuscar =(Form)Activator.CreateInstance(null, "SELRAZO.Formularios.drarolorCargarMesas").Unwrap();
                if (!General.ValidaFormAbierto(frmBuscar))
                {
                    frmBuscar.StartPosition = FormStartPosition.CenterScreen;
                    frmBuscar.BringToFront();
                    frmBuscar.Show();
                }
                else frmBuscar.BringToFront();
                this.Close();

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
        /// Invoices every ticked pending order in one batch. It checks the mode, the permission,
        /// the seller, the payment method, the consecutive and the open cash register. Then it asks
        /// for confirmation and loops over the ticked rows. Each order gets its totals from
        /// Totalizar, one payment line, a save through GuardarPOS, and its invoice and kitchen
        /// tickets printed.
        /// </summary>
        private void btnFacturarPedidos_Click(object sender, EventArgs e)
        {
            #region DataTable y Data
            DataTable dt = new DataTable();
            DataTable dtdetalle = new DataTable();
            DataTable dtformasPago = new DataTable();
            DataTable dtFP = new DataTable();
            #endregion
            try
            {
                // Invoiced orders are never batch invoiced; the click is ignored silently in
                // CERRADAS mode.
                if (TipoPedido == "CERRADAS") return;
                if (!drarolorLogin.PuedeFacturar) 
                {
                    MessageBox.Show("El usuario no tiene permisos para facturar, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (cmbVendedores.EditValue == null)
                {
                    MessageBox.Show("Debe seleccionar un vendedor de la lista, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (!clsVendedores.ExisteVendedor(cmbVendedores.EditValue.ToString()))
                {
                    MessageBox.Show("Debe seleccionar un vendedor de la lista, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (cmbFormasPago.EditValue == null)
                {
                    MessageBox.Show("Debe seleccionar una forma de pago de la lista, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (!clsFormasPago.ExisteFormasPago(cmbFormasPago.EditValue.ToString()))
                {
                    MessageBox.Show("Debe seleccionar una forma de pago de la lista, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Checks up front that the combo's payment choice leads to a consecutive. When it
                // is "10" and "consecutivopredeterminado" is "SI", a non-empty "idconsecutivo"
                // setting replaces the baseline.
                IdConsecutivo = gIdConsecutivo;
                if (cmbFormasPago.EditValue.ToString() == "10")
                {
                    if (clsConfiguracion.SeleccionarValor("consecutivopredeterminado").Trim() == "SI")
                    {
                        string variableidconsecutivo = clsConfiguracion.SeleccionarValor("idconsecutivo").Trim();
                        if (!string.IsNullOrEmpty(variableidconsecutivo)) IdConsecutivo = variableidconsecutivo;
                    }
                }
                if (IdConsecutivo == "")
                {
                    MessageBox.Show("Debe seleccionar un consecutivo para poder continuar la facturación!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Uses the IdUsuario and IdCaja given to the constructor, not the logged-in user.
                if (clsCajas.CajaAperturaUsuarioAbierta(IdUsuario, IdCaja) == "NO")
                {
                    MessageBox.Show(String.Format("EL usuario logueado en el sistema no ha realizado la apertura de caja , vaya al módulo de POS y realice la apertura de caja!"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The ticked rows are copied out so the loop works on a copy that reloading the
                // grid does not disturb.
                DataRow[] drb = (grdPedidos.DataSource as DataTable).Select("Activo=1");
                dt = (grdPedidos.DataSource as DataTable).Clone();
                drb.CopyToDataTable<DataRow>(dt, LoadOption.OverwriteChanges);
                if (dt.Rows.Count == 0)
                {
                    MessageBox.Show("Señor usuario no hay pedidos seleccionados para facturar, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (MessageBox.Show(String.Format("¿Esta seguro de facturar los pedidos seleccionados?"), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;
                DateTime dtFechaEnvio = DateTime.Now;
                DateTime dtFechaServira = dtFechaEnvio;
                DateTime FechaFactura = dtFechaEnvio;

                string Numero = "", IdFormasPago = "";
                // Orders are saved one by one. A return inside the loop stops the batch, but
                // orders already saved earlier in the loop stay invoiced.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    
                    // Rows already invoiced (Numero differs from Pedido) or no longer waiting are
                    // skipped, not reported.
                    if (dt.Rows[i]["Numero"].ToString() != dt.Rows[i]["Pedido"].ToString()) continue;
                    if (!clsFacturacion.FacturaEnEspera(dt.Rows[i]["Numero"].ToString())) continue;
                    // A missing client stops the whole remaining batch, not just this order.
                    if (!clsClientes.ExisteCliente(dt.Rows[i]["Nit"].ToString()))
                    {
                        MessageBox.Show(String.Format("El pedido {0} no tiene un cliente asignado, por favor verifique!", dt.Rows[i]["Numero"].ToString() ), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }


                    // The consecutive is reset for each order, because the "10" override below
                    // depends on that order's own payment method.
                    IdConsecutivo = gIdConsecutivo;
                    // The row's idformapago, set with the grid picker, wins over the header combo.
                    if (!string.IsNullOrEmpty(dt.Rows[i]["idformapago"].ToString())) IdFormasPago = dt.Rows[i]["idformapago"].ToString();
                    else IdFormasPago = cmbFormasPago.EditValue.ToString();
                    if (IdFormasPago == "10")
                    {
                        if (clsConfiguracion.SeleccionarValor("consecutivopredeterminado").Trim() == "SI")
                        {
                            string variableidconsecutivo = clsConfiguracion.SeleccionarValor("idconsecutivo").Trim();
                            if (!string.IsNullOrEmpty(variableidconsecutivo)) IdConsecutivo = variableidconsecutivo;
                        }
                       
                    }
                    if (IdConsecutivo == "")
                    {
                        MessageBox.Show("Debe seleccionar un consecutivo para poder continuar la facturación!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    dtdetalle.Reset();
                    // The order's lines are loaded from storage; an order without lines stops the
                    // batch.
                    dtdetalle= clsFacturacion.SeleccionarDetallePOS(  dt.Rows[i]["Numero"].ToString());
                    if (dtdetalle.Rows.Count == 0)
                    {
                        MessageBox.Show("Debe ingresar almenos un artículo para facturar.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        grdDetalle.Focus();
                        return;
                    }
                    // All three dates are refreshed per order, so each invoice carries the moment
                    // it was saved.
                    dtFechaEnvio = DateTime.Now;
                    dtFechaServira = dtFechaEnvio;
                    FechaFactura = dtFechaEnvio;
                    // Totalizar runs here, before GuardarPOS at 942, because it refills the
                    // Totales_ fields passed there for this order.
                    // The order's tip percentage is kept on its ticket (Ticket1), not on an invoice.
                    DataTable dtTicket = clsFacturacion.SeleccionarTicket(dt.Rows[i]["Numero"].ToString());
                    // An empty tip on the ticket counts as 0%.
                    Totales_PorcentajePropina = decimal.Parse(dtTicket.Rows[0]["propina"].ToString() == "" ? "0" : dtTicket.Rows[0]["propina"].ToString());
                    dtTicket.Dispose();
                    // Totalizar also refills the Totales_ fields. Rounding is to whole units with
                    // midpoints away from zero, so 10450.5 becomes 10451.
                    decimal Total = Totalizar(dtdetalle);
                    Total = Math.Round(Total, MidpointRounding.AwayFromZero);
                    //Obtiene las formas de pago
                    dtformasPago.Reset();
                    // Takes the full list of payment methods and puts the whole total on the
                    // chosen one. If that code is not in the list, no method carries a value; dtFP
                    // then ends empty and the order is skipped below.
                    dtformasPago = clsFormasPago.SeleccionarFormasPagoFactura("", "F");
                    DataRow[] drsPago = dtformasPago.Select($"codigo='{IdFormasPago}'");
                    if (dtformasPago.Rows.Count > 0)
                    {
                        if (drsPago.Length > 0)
                        {
                            drsPago[0]["Valor"] = Total;
                        }
                    }
                    dtFP.Reset();
                    dtFP = dtformasPago.Clone();
                    // Keeps only methods with a positive value, with ID blanked and Devuelta set
                    // to 0, copying each one into dtFP.
                    for (int j = 0; j < dtformasPago.Rows.Count; j++)
                    {
                        DataRow dr = dtformasPago.Rows[j];
                        if (dr["Valor"] == null) dr["Valor"] = 0;
                        if (dr["Valor"].ToString() == "") dr["Valor"] = 0;
                        if (decimal.Parse(dr["Valor"].ToString()) <= 0)
                            continue;
                        if (dr["ID"].ToString().Length > 0) dr["ID"] = "";
                        dr["Devuelta"] = 0;
                        dtFP.ImportRow(dr);
                    }
                    // When more than one method carries a value, an EFECTIVO "10" line with 0 is
                    // added if none is present.
                    if (dtFP.Rows.Count > 1)
                    {
                        bool incluyeefectivo = false;
                        for (int j = 0; j < dtFP.Rows.Count; j++)
                        {
                            if (dtFP.Rows[j]["Codigo"].ToString() == "10") incluyeefectivo = true;
                        }
                        if (!incluyeefectivo)
                        {

                            DataRow dtd = dtFP.NewRow();
                            dtd["Codigo"] = "10";
                            dtd["Descripcion"] = "EFECTIVO";
                            dtd["Valor"] = "0";
                            dtd["Devuelta"] = "0";
                            dtFP.Rows.Add(dtd);
                            dtd = null;
                        }
                    }
                    if (dtFP.Rows.Count == 0) continue;

                    // An empty mode falls back to DOMICILIO, because GuardarPOS receives
                    // TipoPedido as the order type.
                    if (string.IsNullOrEmpty(TipoPedido)) TipoPedido = "DOMICILIO";
                    string PedidoAux = dt.Rows[i]["Numero"].ToString();
                    string PedidoAux2 = "";
                    Numero = "";

                    // GuardarPOS gets the order number as the source, the Totales_ fields computed
                    // above for this order, and the seller from the combo. It returns the new
                    // invoice number, or "" when nothing was saved.
                    Numero = clsFacturacion.GuardarPOS(IdConsecutivo, "", dt.Rows[i]["Numero"].ToString(), "", false, IdBodega, "", dt.Rows[i]["Nit"].ToString(), dt.Rows[i]["Nombres"].ToString(), cmbVendedores.EditValue.ToString(), Totales_PorcDescuento, 0, "", IdCaja, dtdetalle, dtFechaServira, FechaFactura, dtFechaEnvio, dtFP, dt.Rows[i]["IdMesa"].ToString(), decimal.Parse("0"), "", 0, null, IdUsuario, PedidoAux2, Totales_PorcentajePropina, false, Totales_TotalUnidades, Totales_TotalAntesDescuento, Totales_TotalDescuento, Totales_ValorIVA, Totales_TotalImpoconsumo, Totales_TotalFactura, 0, "", 0, 0, 0, 0, "", "", false, false, 1, Totales_TotalPropina, TipoPedido, "", Totales_IPC,0,0,"");
                    if (Numero != "")
                    {
                        // The ticket is also marked invoiced through FacturarTicketSQLServer only
                        // when a "conexionserver" connection string is configured.
                        if (ConfigurationManager.ConnectionStrings["conexionserver"] != null)
                        {
                            clsFacturacion.FacturarTicketSQLServer(PedidoAux);
                        }
                        clsFacturacion.GuardarReimpresion(Numero, this.IdUsuario);
                         // The invoice is printed under its new number, and the kitchen tickets
                         // under the original order number.
                         ImprimirFactura(Numero, true);
                         ImprimirComanda(PedidoAux);

                    }
                }
                
                // Both combos are cleared, the list is reloaded, and the payment combo is set back
                // to the default "10" for the next batch.
                cmbFormasPago.EditValue = null;
                cmbVendedores.EditValue = null;
                if (TipoPedido == "CERRADAS")
                {
                    grdPedidos.DataSource = clsFacturacion.SeleccionarPedidosFacturados();
                }
                else CargarPedidos();
                configurargrid();
                cargardetalle();
                cmbFormasPago.EditValue = "10";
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
                dt.Dispose();
                dtformasPago.Dispose();
                dtdetalle.Dispose();
                dtFP.Dispose();
            }
        }
        #region Guardar
        /// <summary>
        /// Computes an order's totals from its lines, where Valor is the unit price with taxes
        /// included. Blank columns are filled with defaults in the rows themselves. Line results
        /// are summed, then rounded to whole units. The results go into the Totales_ fields, and
        /// the invoice total is returned. On an error it shows the error dialog and returns 0.
        /// </summary>
        private decimal Totalizar(DataTable dtInfoDetalle)
        {
            DataRow dtRow;
            try
            {
                decimal SubTotalSinImpuestos, SubTotalConDescuento, TotalSubTotalSinImpuestos, TotalSubTotalConDescuento, TotalDescuento,
                        ValorIVA, TotalValorIVA, ValorImpoConsumo, TotalImpoconsumo, ValorPropina, IPC, UnidadesTotales;
                SubTotalSinImpuestos = 0; SubTotalConDescuento = 0; TotalSubTotalSinImpuestos = 0; TotalSubTotalConDescuento = 0; TotalDescuento = 0;
                ValorIVA = 0; TotalValorIVA = 0; ValorImpoConsumo = 0; TotalImpoconsumo = 0; ValorPropina = 0; IPC = 0; UnidadesTotales = 0;
                for (int i = 0; i < dtInfoDetalle.Rows.Count; i++)
                {                    
                    dtRow = dtInfoDetalle.Rows[i];
                    if (dtRow == null)
                    {
                        break;
                    }
                    // Defaults are written into the rows so the parsing below and the later save
                    // see values instead of blanks.
                    if (dtRow["oculto"].ToString() == "") dtRow["oculto"] = false;                    
                    if (dtRow["Valor"].ToString() == "") dtRow["Valor"] = "0";
                    if (dtRow["costo"].ToString() == "") dtRow["costo"] = "0";
                    if (dtRow["IVA"].ToString() == "") dtRow["IVA"] = "0";
                    if (dtRow["impoconsumo"].ToString() == "") dtRow["impoconsumo"] = "0";
                    if (dtRow["imprimir"].ToString() == "") dtRow["imprimir"] = false;
                    if (dtRow["comandaenviada"].ToString() == "") dtRow["comandaenviada"] = false;
                    if (dtRow["estado"].ToString() == "") dtRow["estado"] = "E";
                    if (dtRow["ipc"].ToString() == "") dtRow["ipc"] = "0";
                    #region Formulas
                    #region Subtotal sin impuestos
                    // Removes the per-unit ipc and then divides out IVA and impoconsumo. Example:
                    // Valor 11900, ipc 0, IVA 19, impoconsumo 0 and Cantidad 2 give 11900 / 1.19 ×
                    // 2 = 20000.
                    SubTotalSinImpuestos = (decimal.Parse(dtRow["Valor"].ToString()) - decimal.Parse(dtRow["ipc"].ToString())) / (decimal.Parse(dtRow["IVA"].ToString()) / 100 + decimal.Parse(dtRow["impoconsumo"].ToString()) / 100 + 1) * decimal.Parse(dtRow["Cantidad"].ToString());
                    #endregion
                    #region Subtotal con descuento
                    // Applies the line discount percentage: with Descuento 10, 20000 becomes
                    // 18000, and 2000 is added to TotalDescuento below.
                    SubTotalConDescuento = -1 * SubTotalSinImpuestos * decimal.Parse(dtRow["Descuento"].ToString()) / 100 + SubTotalSinImpuestos;
                    TotalSubTotalConDescuento += SubTotalConDescuento;
                    #endregion
                    #region Valor Descuento
                    TotalDescuento += (SubTotalSinImpuestos - SubTotalConDescuento);
                    #endregion
                    #region Valor IVA
                    // Taxes are computed on the discounted base: 18000 × 19% = 3420.
                    ValorIVA = SubTotalConDescuento * (decimal.Parse(dtRow["IVA"].ToString()) / 100);
                    TotalValorIVA += ValorIVA;
                    #endregion
                    #region Valor ImpoConsumo
                    ValorImpoConsumo = SubTotalConDescuento * (decimal.Parse(dtRow["impoconsumo"].ToString()) / 100);
                    TotalImpoconsumo += ValorImpoConsumo;
                    #endregion
                    #endregion

                    if (dtRow["SubTotal"].ToString() == "") dtRow["SubTotal"] = "0";
                    // SubTotal is the gross line amount, Valor × Cantidad, for example 11900 × 2 =
                    // 23800.
                    dtRow["SubTotal"] = decimal.Parse(dtRow["Valor"].ToString()) * decimal.Parse(dtRow["Cantidad"].ToString());

                    TotalSubTotalSinImpuestos += SubTotalSinImpuestos;
                    // ipc is a fixed amount per unit, so it adds quantity × ipc rather than a
                    // percentage.
                    IPC += (decimal.Parse(dtRow["Cantidad"].ToString()) * decimal.Parse(dtRow["ipc"].ToString()));
                    #region Unidades
                    UnidadesTotales += decimal.Parse(dtRow["Cantidad"].ToString());
                    #endregion
                }
                // Each total is rounded on its own after summing, not line by line.
                TotalSubTotalSinImpuestos = Math.Round(TotalSubTotalSinImpuestos, MidpointRounding.AwayFromZero);
                TotalSubTotalConDescuento = Math.Round(TotalSubTotalConDescuento, MidpointRounding.AwayFromZero);
                TotalDescuento = Math.Round(TotalDescuento, MidpointRounding.AwayFromZero);
                TotalValorIVA = Math.Round(TotalValorIVA, MidpointRounding.AwayFromZero);
                TotalImpoconsumo = Math.Round(TotalImpoconsumo, MidpointRounding.AwayFromZero);
                #region Asignar totales a la factura
                Totales_TotalUnidades = UnidadesTotales;
                Totales_TotalAntesDescuento = TotalSubTotalSinImpuestos;
                Totales_TotalDescuento = TotalDescuento;
                Totales_ValorIVA = TotalValorIVA;
                Totales_TotalImpoconsumo = TotalImpoconsumo;
                Totales_IPC = Math.Round(IPC, MidpointRounding.AwayFromZero);
                #endregion

                #region Propina
                // The tip is the percentage of the discounted pre-tax base, rounded to 2 decimals:
                // (20000 - 2000) × 10% = 1800.00.
                ValorPropina = (TotalSubTotalSinImpuestos - TotalDescuento) * (Totales_PorcentajePropina / 100);
                ValorPropina = Math.Round(ValorPropina, 2);
                Totales_TotalPropina = ValorPropina;
                #endregion

                // In the example this gives 18000 + 3420 + 0 + 1800 + 0 = 23220.
                Totales_TotalFactura = TotalSubTotalConDescuento + Totales_ValorIVA + TotalImpoconsumo + ValorPropina + Totales_IPC;
                return Totales_TotalFactura;
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
                return 0;
            }
            finally {
                dtRow = null;
                dtInfoDetalle.Dispose();
            }
        }
        #endregion

        /// <summary>
        /// Prints an invoice in the mode set by drarolorLogin.ImpresoraFacturaTexto. "1", "2" and
        /// "3" go to General's text, PDF and short-text printers, and any other value other than
        /// "0" goes to General.ImprimirFactura. An empty number prints nothing.
        /// </summary>
        private void ImprimirFactura(string Numero, bool facturanueva)
        {
            try
            {
                if (Numero == "") return;
                int i;
                switch (drarolorLogin.ImpresoraFacturaTexto)
                {
                    // In mode "0" the copy count comes from the "numerocopiasfacturas" setting
                    // when it is non-empty and above 0, for example "2" gives two ImprimirFactura
                    // objects. When it is missing or 0 the count comes from
                    // drarolorLogin.NumeroCopiasFactura. A non-numeric setting throws and ends in
                    // the error dialog.
                    case "0":
                        string rutaFacturasEnEspera = ConfigurationManager.AppSettings["numerocopiasfacturas"];

                        if(!string.IsNullOrEmpty(rutaFacturasEnEspera))
                        {
                            if (!((int.Parse(rutaFacturasEnEspera.Trim())) > 0))
                            {
                                for (i = 1; i <= drarolorLogin.NumeroCopiasFactura; i++)
                                {
                                    ImprimirFactura cImprimirFactura = new ImprimirFactura(Numero, null);
                                }
                            }
                            else
                            {
                                for (i = 1; i <= int.Parse(rutaFacturasEnEspera.Trim()); i++)
                                {
                                    ImprimirFactura cImprimirFactura = new ImprimirFactura(Numero, null);
                                }
                            }
                        }
                        else
                        {
                            for (i = 1; i <= drarolorLogin.NumeroCopiasFactura; i++)
                            {
                                ImprimirFactura cImprimirFactura = new ImprimirFactura(Numero, null);
                            }
                        }
                        
                        break;
                    case "1":
                        General.ImprimirFacturaTexto(Numero,"",false);
                        break;
                    case "2":
                        General.ImprimirFacturaPDF(Numero);
                        break;
                    case "3":
                        General.ImprimirFacturaTextoCorta(Numero,"");
                        break;
                    default:
                        General.ImprimirFactura(Numero);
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
        /// Sends an order's kitchen tickets to each of its printers. A printer is skipped when its
        /// name is blank or when clsImpresoras says it shows tickets on screen. If the order has no
        /// printers at all, nothing is recorded or updated. Otherwise the reprint is recorded first
        /// and the order is marked through ActualizarImprimirComanda at the end.
        /// </summary>
        private void ImprimirComanda(string numero)
        {

            DataTable dt = new DataTable();
            try
            {
                dt = clsFacturacion.SeleccionarImpresorasComanda(numero);
                if (dt.Rows.Count == 0) return;
                //Guarda la reimpresion
                clsFacturacion.GuardarReimpresion(numero, this.IdUsuario);
                string NombreImpresora = "";
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    NombreImpresora = dt.Rows[i]["nombreimpresora"].ToString();
                    if (dt.Rows[i]["nombreimpresora"].ToString() == "") continue;
                    if (clsImpresoras.ComandaEnPantalla(NombreImpresora.Trim()))  continue;
                    string MarcaImpresora = clsImpresoras.MarcaImpresora(NombreImpresora.Trim());
                    // The brand is compared in lower case, so "Driver" or "DRIVER" also takes the
                    // ImprimirComanda path; every other brand goes to General.ImprimirComandas.
                    switch (MarcaImpresora.ToLower())
                    {
                        case "driver":
                            ImprimirComanda cImprimirComanda = new ImprimirComanda(numero, dt.Rows[i]["nombreimpresora"].ToString());
                            break;
                        default:
                            General.ImprimirComandas(numero, dt.Rows[i]["nombreimpresora"].ToString());
                            break;
                    }
                }
                clsFacturacion.ActualizarImprimirComanda(numero);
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
                dt.Dispose();
            }
        }

        /// <summary>
        /// Copies whatever Documento the picker leaves into the seller combo. The bulk actions then
        /// check it with ExisteVendedor before using it.
        /// </summary>
        private void btnSeleccionarVendedor_Click(object sender, EventArgs e)
        {
            try
            {
                drarolorSeleccionarMesero frm = new drarolorSeleccionarMesero();
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.ShowDialog();
                cmbVendedores.EditValue = frm.Documento;
                frm.Dispose();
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
        /// Puts the cursor in the scan box so a code can be read straight into it.
        /// </summary>
        private void btnCodigoRefBarra_Click(object sender, EventArgs e)
        {
            txtLectura.Focus();
        }

        /// <summary>
        /// On Enter, ticks Activo on every row whose Numero equals the scanned text, ignoring case
        /// and surrounding spaces. The box is then emptied and refocused so the next code can be
        /// scanned. A code with no match changes nothing.
        /// </summary>
        private void txtLectura_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Enter)
                {
                    DataTable dtPedidos = grdPedidos.DataSource as DataTable;
                    for (int i = 0; i < dtPedidos.Rows.Count; i++)
                    {
                        if (dtPedidos.Rows[i]["Numero"].ToString().ToLower() == txtLectura.Text.Trim().ToLower())
                            dtPedidos.Rows[i]["Activo"] = true;
                    }
                    dtPedidos.AcceptChanges();
                    dtPedidos.Dispose();
                    txtLectura.Text = "";
                    txtLectura.Focus();
                }
            }
            catch(Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        #region Diseñador
        /// <summary>
        /// Designer container of components; Dispose releases it together with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraGrid.GridControl grdPedidos;
        private DevExpress.XtraGrid.Views.Grid.GridView vwPedidos;
        private System.Windows.Forms.Button btnParallevar;
        private System.Windows.Forms.Button btnDomicilios;
        private System.Windows.Forms.Button btnConsumir;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl2;
        private DevExpress.XtraGrid.GridControl grdDetalle;
        private DevExpress.XtraGrid.Views.Grid.GridView vwDetalle;
        private System.Windows.Forms.Button btnFacturadas;
        private System.Windows.Forms.Button btnCambiarVendedor;
        private System.Windows.Forms.Button btnNuevoPedido;
        private System.Windows.Forms.Button btnMesas;
        private DevExpress.XtraEditors.DateEdit dtmFechaInicio;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.DateEdit dtmFechaFin;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.GridLookUpEdit cmbVendedores;
        private DevExpress.XtraGrid.Views.Grid.GridView gridLookUpEdit1View;
        private System.Windows.Forms.Button btnFacturarPedidos;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.GridLookUpEdit cmbFormasPago;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private System.Windows.Forms.Button btnSeleccionarVendedor;
        private System.Windows.Forms.Button btnCodigoRefBarra;
        private System.Windows.Forms.TextBox txtLectura;

        /// <summary>
        /// Standard designer disposal: the container is disposed only on an explicit dispose,
        /// before the base form.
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
        /// Designer layout: filters, combos and buttons in the top panel, and the orders and detail
        /// grids stacked in the bottom panel. It wires the Load, button, grid Click and KeyDown,
        /// and scan-box events.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(drarolorListaPedidos));
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.txtLectura = new System.Windows.Forms.TextBox();
            this.btnCodigoRefBarra = new System.Windows.Forms.Button();
            this.btnSeleccionarVendedor = new System.Windows.Forms.Button();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.cmbFormasPago = new DevExpress.XtraEditors.GridLookUpEdit();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.btnFacturarPedidos = new System.Windows.Forms.Button();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.cmbVendedores = new DevExpress.XtraEditors.GridLookUpEdit();
            this.gridLookUpEdit1View = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.dtmFechaInicio = new DevExpress.XtraEditors.DateEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.dtmFechaFin = new DevExpress.XtraEditors.DateEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.btnMesas = new System.Windows.Forms.Button();
            this.btnNuevoPedido = new System.Windows.Forms.Button();
            this.btnCambiarVendedor = new System.Windows.Forms.Button();
            this.btnFacturadas = new System.Windows.Forms.Button();
            this.btnParallevar = new System.Windows.Forms.Button();
            this.btnDomicilios = new System.Windows.Forms.Button();
            this.btnConsumir = new System.Windows.Forms.Button();
            this.splitContainerControl2 = new DevExpress.XtraEditors.SplitContainerControl();
            this.grdPedidos = new DevExpress.XtraGrid.GridControl();
            this.vwPedidos = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.grdDetalle = new DevExpress.XtraGrid.GridControl();
            this.vwDetalle = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFormasPago.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbVendedores.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLookUpEdit1View)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaInicio.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaInicio.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaFin.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaFin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl2)).BeginInit();
            this.splitContainerControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdPedidos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwPedidos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetalle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwDetalle)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.Horizontal = false;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Controls.Add(this.txtLectura);
            this.splitContainerControl1.Panel1.Controls.Add(this.btnCodigoRefBarra);
            this.splitContainerControl1.Panel1.Controls.Add(this.btnSeleccionarVendedor);
            this.splitContainerControl1.Panel1.Controls.Add(this.labelControl4);
            this.splitContainerControl1.Panel1.Controls.Add(this.cmbFormasPago);
            this.splitContainerControl1.Panel1.Controls.Add(this.btnFacturarPedidos);
            this.splitContainerControl1.Panel1.Controls.Add(this.labelControl3);
            this.splitContainerControl1.Panel1.Controls.Add(this.cmbVendedores);
            this.splitContainerControl1.Panel1.Controls.Add(this.dtmFechaInicio);
            this.splitContainerControl1.Panel1.Controls.Add(this.labelControl1);
            this.splitContainerControl1.Panel1.Controls.Add(this.dtmFechaFin);
            this.splitContainerControl1.Panel1.Controls.Add(this.labelControl2);
            this.splitContainerControl1.Panel1.Controls.Add(this.btnMesas);
            this.splitContainerControl1.Panel1.Controls.Add(this.btnNuevoPedido);
            this.splitContainerControl1.Panel1.Controls.Add(this.btnCambiarVendedor);
            this.splitContainerControl1.Panel1.Controls.Add(this.btnFacturadas);
            this.splitContainerControl1.Panel1.Controls.Add(this.btnParallevar);
            this.splitContainerControl1.Panel1.Controls.Add(this.btnDomicilios);
            this.splitContainerControl1.Panel1.Controls.Add(this.btnConsumir);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            this.splitContainerControl1.Panel2.Controls.Add(this.splitContainerControl2);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(1072, 581);
            this.splitContainerControl1.SplitterPosition = 128;
            this.splitContainerControl1.TabIndex = 0;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // txtLectura
            // 
            this.txtLectura.BackColor = System.Drawing.Color.White;
            this.txtLectura.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLectura.ForeColor = System.Drawing.Color.Black;
            this.txtLectura.Location = new System.Drawing.Point(907, 68);
            this.txtLectura.MaxLength = 50;
            this.txtLectura.Name = "txtLectura";
            this.txtLectura.Size = new System.Drawing.Size(144, 22);
            this.txtLectura.TabIndex = 108;
            this.txtLectura.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtLectura_KeyDown);
            // 
            // btnCodigoRefBarra
            // 
            this.btnCodigoRefBarra.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlLight;
            this.btnCodigoRefBarra.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCodigoRefBarra.Image = ((System.Drawing.Image)(resources.GetObject("btnCodigoRefBarra.Image")));
            this.btnCodigoRefBarra.Location = new System.Drawing.Point(907, 46);
            this.btnCodigoRefBarra.Name = "btnCodigoRefBarra";
            this.btnCodigoRefBarra.Size = new System.Drawing.Size(40, 22);
            this.btnCodigoRefBarra.TabIndex = 107;
            this.btnCodigoRefBarra.UseVisualStyleBackColor = true;
            this.btnCodigoRefBarra.Click += new System.EventHandler(this.btnCodigoRefBarra_Click);
            // 
            // btnSeleccionarVendedor
            // 
            this.btnSeleccionarVendedor.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnSeleccionarVendedor.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlLight;
            this.btnSeleccionarVendedor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSeleccionarVendedor.Image = ((System.Drawing.Image)(resources.GetObject("btnSeleccionarVendedor.Image")));
            this.btnSeleccionarVendedor.Location = new System.Drawing.Point(639, 7);
            this.btnSeleccionarVendedor.Name = "btnSeleccionarVendedor";
            this.btnSeleccionarVendedor.Size = new System.Drawing.Size(42, 35);
            this.btnSeleccionarVendedor.TabIndex = 106;
            this.btnSeleccionarVendedor.UseVisualStyleBackColor = false;
            this.btnSeleccionarVendedor.Click += new System.EventHandler(this.btnSeleccionarVendedor_Click);
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl4.Location = new System.Drawing.Point(712, 15);
            this.labelControl4.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(79, 18);
            this.labelControl4.TabIndex = 105;
            this.labelControl4.Text = "Forma Pago";
            // 
            // cmbFormasPago
            // 
            this.cmbFormasPago.Location = new System.Drawing.Point(797, 12);
            this.cmbFormasPago.Name = "cmbFormasPago";
            this.cmbFormasPago.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbFormasPago.Properties.Appearance.Options.UseFont = true;
            this.cmbFormasPago.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbFormasPago.Properties.ImmediatePopup = true;
            this.cmbFormasPago.Properties.PopupFilterMode = DevExpress.XtraEditors.PopupFilterMode.StartsWith;
            this.cmbFormasPago.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.cmbFormasPago.Properties.View = this.gridView1;
            this.cmbFormasPago.Size = new System.Drawing.Size(254, 24);
            this.cmbFormasPago.TabIndex = 104;
            // 
            // gridView1
            // 
            this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // btnFacturarPedidos
            // 
            this.btnFacturarPedidos.BackColor = System.Drawing.Color.DarkGray;
            this.btnFacturarPedidos.FlatAppearance.BorderColor = System.Drawing.Color.CadetBlue;
            this.btnFacturarPedidos.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFacturarPedidos.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFacturarPedidos.ForeColor = System.Drawing.Color.Black;
            this.btnFacturarPedidos.Image = ((System.Drawing.Image)(resources.GetObject("btnFacturarPedidos.Image")));
            this.btnFacturarPedidos.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnFacturarPedidos.Location = new System.Drawing.Point(659, 53);
            this.btnFacturarPedidos.Margin = new System.Windows.Forms.Padding(2);
            this.btnFacturarPedidos.Name = "btnFacturarPedidos";
            this.btnFacturarPedidos.Size = new System.Drawing.Size(105, 37);
            this.btnFacturarPedidos.TabIndex = 103;
            this.btnFacturarPedidos.Text = "Facturar \r\npedidos";
            this.btnFacturarPedidos.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnFacturarPedidos.UseVisualStyleBackColor = false;
            this.btnFacturarPedidos.Click += new System.EventHandler(this.btnFacturarPedidos_Click);
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl3.Location = new System.Drawing.Point(281, 14);
            this.labelControl3.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(77, 18);
            this.labelControl3.TabIndex = 102;
            this.labelControl3.Text = "Vendedores";
            // 
            // cmbVendedores
            // 
            this.cmbVendedores.Location = new System.Drawing.Point(361, 11);
            this.cmbVendedores.Name = "cmbVendedores";
            this.cmbVendedores.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbVendedores.Properties.Appearance.Options.UseFont = true;
            this.cmbVendedores.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbVendedores.Properties.ImmediatePopup = true;
            this.cmbVendedores.Properties.PopupFilterMode = DevExpress.XtraEditors.PopupFilterMode.StartsWith;
            this.cmbVendedores.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.cmbVendedores.Properties.View = this.gridLookUpEdit1View;
            this.cmbVendedores.Size = new System.Drawing.Size(272, 24);
            this.cmbVendedores.TabIndex = 101;
            // 
            // gridLookUpEdit1View
            // 
            this.gridLookUpEdit1View.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridLookUpEdit1View.Name = "gridLookUpEdit1View";
            this.gridLookUpEdit1View.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridLookUpEdit1View.OptionsView.ShowGroupPanel = false;
            // 
            // dtmFechaInicio
            // 
            this.dtmFechaInicio.EditValue = null;
            this.dtmFechaInicio.Location = new System.Drawing.Point(41, 12);
            this.dtmFechaInicio.Name = "dtmFechaInicio";
            this.dtmFechaInicio.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtmFechaInicio.Properties.Appearance.Options.UseFont = true;
            this.dtmFechaInicio.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtmFechaInicio.Properties.CalendarTimeEditing = DevExpress.Utils.DefaultBoolean.False;
            this.dtmFechaInicio.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtmFechaInicio.Properties.DisplayFormat.FormatString = "yyyy-MM-dd";
            this.dtmFechaInicio.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dtmFechaInicio.Properties.EditFormat.FormatString = "yyyy-MM-dd";
            this.dtmFechaInicio.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dtmFechaInicio.Properties.Mask.EditMask = "yyyy-MM-dd";
            this.dtmFechaInicio.Size = new System.Drawing.Size(105, 24);
            this.dtmFechaInicio.TabIndex = 97;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1.Location = new System.Drawing.Point(5, 14);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(33, 18);
            this.labelControl1.TabIndex = 98;
            this.labelControl1.Text = "Inicio";
            // 
            // dtmFechaFin
            // 
            this.dtmFechaFin.EditValue = null;
            this.dtmFechaFin.Location = new System.Drawing.Point(172, 12);
            this.dtmFechaFin.Name = "dtmFechaFin";
            this.dtmFechaFin.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtmFechaFin.Properties.Appearance.Options.UseFont = true;
            this.dtmFechaFin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtmFechaFin.Properties.CalendarTimeEditing = DevExpress.Utils.DefaultBoolean.False;
            this.dtmFechaFin.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtmFechaFin.Properties.DisplayFormat.FormatString = "yyyy-MM-dd";
            this.dtmFechaFin.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dtmFechaFin.Properties.EditFormat.FormatString = "yyyy-MM-dd";
            this.dtmFechaFin.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dtmFechaFin.Properties.Mask.EditMask = "yyyy-MM-dd";
            this.dtmFechaFin.Size = new System.Drawing.Size(105, 24);
            this.dtmFechaFin.TabIndex = 99;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl2.Location = new System.Drawing.Point(150, 14);
            this.labelControl2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(18, 18);
            this.labelControl2.TabIndex = 100;
            this.labelControl2.Text = "Fin";
            // 
            // btnMesas
            // 
            this.btnMesas.BackColor = System.Drawing.Color.DarkGray;
            this.btnMesas.FlatAppearance.BorderColor = System.Drawing.Color.CadetBlue;
            this.btnMesas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMesas.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMesas.ForeColor = System.Drawing.Color.Black;
            this.btnMesas.Image = ((System.Drawing.Image)(resources.GetObject("btnMesas.Image")));
            this.btnMesas.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnMesas.Location = new System.Drawing.Point(549, 53);
            this.btnMesas.Margin = new System.Windows.Forms.Padding(2);
            this.btnMesas.Name = "btnMesas";
            this.btnMesas.Size = new System.Drawing.Size(105, 37);
            this.btnMesas.TabIndex = 96;
            this.btnMesas.Text = "Mesas";
            this.btnMesas.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnMesas.UseVisualStyleBackColor = false;
            this.btnMesas.Click += new System.EventHandler(this.btnMesas_Click);
            // 
            // btnNuevoPedido
            // 
            this.btnNuevoPedido.BackColor = System.Drawing.Color.DarkGray;
            this.btnNuevoPedido.FlatAppearance.BorderColor = System.Drawing.Color.CadetBlue;
            this.btnNuevoPedido.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNuevoPedido.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNuevoPedido.ForeColor = System.Drawing.Color.Black;
            this.btnNuevoPedido.Image = ((System.Drawing.Image)(resources.GetObject("btnNuevoPedido.Image")));
            this.btnNuevoPedido.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnNuevoPedido.Location = new System.Drawing.Point(440, 53);
            this.btnNuevoPedido.Margin = new System.Windows.Forms.Padding(2);
            this.btnNuevoPedido.Name = "btnNuevoPedido";
            this.btnNuevoPedido.Size = new System.Drawing.Size(105, 37);
            this.btnNuevoPedido.TabIndex = 95;
            this.btnNuevoPedido.Text = "Nuevo Pedido";
            this.btnNuevoPedido.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnNuevoPedido.UseVisualStyleBackColor = false;
            this.btnNuevoPedido.Click += new System.EventHandler(this.btnNuevoPedido_Click);
            // 
            // btnCambiarVendedor
            // 
            this.btnCambiarVendedor.BackColor = System.Drawing.Color.DarkGray;
            this.btnCambiarVendedor.FlatAppearance.BorderColor = System.Drawing.Color.CadetBlue;
            this.btnCambiarVendedor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCambiarVendedor.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCambiarVendedor.ForeColor = System.Drawing.Color.Black;
            this.btnCambiarVendedor.Image = global::SELRAZO.Properties.Resources.CambiarVendedor;
            this.btnCambiarVendedor.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCambiarVendedor.Location = new System.Drawing.Point(794, 53);
            this.btnCambiarVendedor.Margin = new System.Windows.Forms.Padding(2);
            this.btnCambiarVendedor.Name = "btnCambiarVendedor";
            this.btnCambiarVendedor.Size = new System.Drawing.Size(105, 37);
            this.btnCambiarVendedor.TabIndex = 93;
            this.btnCambiarVendedor.Text = "Asignar\r\nvendedor";
            this.btnCambiarVendedor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCambiarVendedor.UseVisualStyleBackColor = false;
            this.btnCambiarVendedor.Click += new System.EventHandler(this.btnCambiarVendedor_Click);
            // 
            // btnFacturadas
            // 
            this.btnFacturadas.BackColor = System.Drawing.Color.MediumAquamarine;
            this.btnFacturadas.FlatAppearance.BorderColor = System.Drawing.Color.CadetBlue;
            this.btnFacturadas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFacturadas.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFacturadas.ForeColor = System.Drawing.Color.Black;
            this.btnFacturadas.Image = global::SELRAZO.Properties.Resources.btnordencompra;
            this.btnFacturadas.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnFacturadas.Location = new System.Drawing.Point(327, 53);
            this.btnFacturadas.Name = "btnFacturadas";
            this.btnFacturadas.Size = new System.Drawing.Size(101, 38);
            this.btnFacturadas.TabIndex = 92;
            this.btnFacturadas.Text = "Cerradas";
            this.btnFacturadas.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnFacturadas.UseVisualStyleBackColor = false;
            this.btnFacturadas.Click += new System.EventHandler(this.btnFacturadas_Click);
            // 
            // btnParallevar
            // 
            this.btnParallevar.BackColor = System.Drawing.Color.MediumAquamarine;
            this.btnParallevar.FlatAppearance.BorderColor = System.Drawing.Color.CadetBlue;
            this.btnParallevar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnParallevar.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnParallevar.ForeColor = System.Drawing.Color.Black;
            this.btnParallevar.Image = ((System.Drawing.Image)(resources.GetObject("btnParallevar.Image")));
            this.btnParallevar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnParallevar.Location = new System.Drawing.Point(113, 53);
            this.btnParallevar.Name = "btnParallevar";
            this.btnParallevar.Size = new System.Drawing.Size(101, 38);
            this.btnParallevar.TabIndex = 88;
            this.btnParallevar.Text = "Par llevar";
            this.btnParallevar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnParallevar.UseVisualStyleBackColor = false;
            this.btnParallevar.Click += new System.EventHandler(this.btnParallevar_Click);
            // 
            // btnDomicilios
            // 
            this.btnDomicilios.BackColor = System.Drawing.Color.MediumAquamarine;
            this.btnDomicilios.FlatAppearance.BorderColor = System.Drawing.Color.CadetBlue;
            this.btnDomicilios.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDomicilios.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDomicilios.ForeColor = System.Drawing.Color.Black;
            this.btnDomicilios.Image = ((System.Drawing.Image)(resources.GetObject("btnDomicilios.Image")));
            this.btnDomicilios.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDomicilios.Location = new System.Drawing.Point(6, 53);
            this.btnDomicilios.Name = "btnDomicilios";
            this.btnDomicilios.Size = new System.Drawing.Size(101, 38);
            this.btnDomicilios.TabIndex = 89;
            this.btnDomicilios.Text = "Domicilio";
            this.btnDomicilios.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDomicilios.UseVisualStyleBackColor = false;
            this.btnDomicilios.Click += new System.EventHandler(this.btnDomicilios_Click);
            // 
            // btnConsumir
            // 
            this.btnConsumir.BackColor = System.Drawing.Color.MediumAquamarine;
            this.btnConsumir.FlatAppearance.BorderColor = System.Drawing.Color.CadetBlue;
            this.btnConsumir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConsumir.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnConsumir.ForeColor = System.Drawing.Color.Black;
            this.btnConsumir.Image = ((System.Drawing.Image)(resources.GetObject("btnConsumir.Image")));
            this.btnConsumir.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnConsumir.Location = new System.Drawing.Point(220, 53);
            this.btnConsumir.Name = "btnConsumir";
            this.btnConsumir.Size = new System.Drawing.Size(101, 38);
            this.btnConsumir.TabIndex = 90;
            this.btnConsumir.Text = "Consumir";
            this.btnConsumir.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnConsumir.UseVisualStyleBackColor = false;
            this.btnConsumir.Click += new System.EventHandler(this.btnConsumir_Click);
            // 
            // splitContainerControl2
            // 
            this.splitContainerControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl2.Horizontal = false;
            this.splitContainerControl2.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl2.Name = "splitContainerControl2";
            this.splitContainerControl2.Panel1.Controls.Add(this.grdPedidos);
            this.splitContainerControl2.Panel1.Text = "Panel1";
            this.splitContainerControl2.Panel2.Controls.Add(this.grdDetalle);
            this.splitContainerControl2.Panel2.Text = "Panel2";
            this.splitContainerControl2.Size = new System.Drawing.Size(1072, 448);
            this.splitContainerControl2.SplitterPosition = 358;
            this.splitContainerControl2.TabIndex = 3;
            this.splitContainerControl2.Text = "splitContainerControl2";
            // 
            // grdPedidos
            // 
            this.grdPedidos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdPedidos.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.grdPedidos.Location = new System.Drawing.Point(0, 0);
            this.grdPedidos.MainView = this.vwPedidos;
            this.grdPedidos.Margin = new System.Windows.Forms.Padding(4);
            this.grdPedidos.Name = "grdPedidos";
            this.grdPedidos.Size = new System.Drawing.Size(1072, 358);
            this.grdPedidos.TabIndex = 2;
            this.grdPedidos.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.vwPedidos});
            this.grdPedidos.Click += new System.EventHandler(this.grdPedidos_Click);
            this.grdPedidos.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grdPedidos_KeyDown);
            // 
            // vwPedidos
            // 
            this.vwPedidos.Appearance.FocusedRow.BackColor = System.Drawing.Color.LightGray;
            this.vwPedidos.Appearance.FocusedRow.Options.UseBackColor = true;
            this.vwPedidos.Appearance.SelectedRow.BackColor = System.Drawing.Color.LightGray;
            this.vwPedidos.Appearance.SelectedRow.Options.UseBackColor = true;
            this.vwPedidos.GridControl = this.grdPedidos;
            this.vwPedidos.Name = "vwPedidos";
            this.vwPedidos.OptionsView.ShowFooter = true;
            this.vwPedidos.RowHeight = 25;
            // 
            // grdDetalle
            // 
            this.grdDetalle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdDetalle.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.grdDetalle.Location = new System.Drawing.Point(0, 0);
            this.grdDetalle.MainView = this.vwDetalle;
            this.grdDetalle.Margin = new System.Windows.Forms.Padding(4);
            this.grdDetalle.Name = "grdDetalle";
            this.grdDetalle.Size = new System.Drawing.Size(1072, 85);
            this.grdDetalle.TabIndex = 3;
            this.grdDetalle.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.vwDetalle});
            // 
            // vwDetalle
            // 
            this.vwDetalle.GridControl = this.grdDetalle;
            this.vwDetalle.Name = "vwDetalle";
            this.vwDetalle.OptionsBehavior.Editable = false;
            this.vwDetalle.OptionsView.ColumnAutoWidth = false;
            this.vwDetalle.OptionsView.RowAutoHeight = true;
            this.vwDetalle.OptionsView.ShowFooter = true;
            // 
            // drarolorListaPedidos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1072, 581);
            this.Controls.Add(this.splitContainerControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "drarolorListaPedidos";
            this.Text = "Lista pedidos";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.drarolorListaPedidos_Load);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cmbFormasPago.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbVendedores.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLookUpEdit1View)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaInicio.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaInicio.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaFin.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaFin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl2)).EndInit();
            this.splitContainerControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdPedidos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwPedidos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetalle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwDetalle)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
