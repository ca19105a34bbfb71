/*
 * Runs a point-of-sale invoicing screen for one cash register and table. Load checks the register
 * record for a warehouse, a consecutive and a price list, and closes the form if any is missing.
 * It then loads a default customer, reads configuration values, fills the vendor list and sets up
 * the detail grid. Most state is kept in fields: LecturaItems_* hold the reference being read,
 * Totales_* hold invoice totals, and the Limpiar* methods each reset one group. Closing either
 * frees the tables of an empty numbered invoice or saves a non-empty one, then opens a
 * table-selection form.
 */
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Base;
using SELRAZO.ReglasNegocio;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Windows.Forms;
using System.Data;
using System.Globalization;
using DIANCore;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SELRAZO.Formularios
{
  public partial class drarolorFacturacionPos : Form
  {
    IDIANService _dianService;
    // The UI thread's context, taken at Load, so background transmission can still show its errors
    // after the form has closed.
    System.Threading.SynchronizationContext contextoUI;
    TimeSpan gtimespan;

    SplitContainer splitContainer1;
    SplitContainer splitContainer2;
    TextBox txtNumero;
    Label label1;
    Label label2;
    Label lblTiempoTrans;
    Label lblCliente;
    TextBox txtIdCliente;
    TextBox txtNombreCliente;
    TextBox txtCodigoRef;
    SplitContainer splitContainer3;
    FlowLayoutPanel flowLayoutPanel1;
    Button btnBuscar;
    Button btnMasOpciones;
    Button btnTotalizar;
    Button btnCobroRapido;
    Button btnMesas;
    CheckBox chkAnulado;
    CheckBox chkespera;
    CheckBox chkTrasmitido;
    TextBox txtObservaciones;
    Button btnPreFactura;
    Timer timer1;
    Label label5;
    public ComboBox cmbSede;
    public ComboBox cmbVendedor;
    DevExpress.XtraEditors.LabelControl labelFamilia;
    DevExpress.XtraGrid.GridControl grdDetalle;
    public DevExpress.XtraGrid.Views.Grid.GridView vwDetalle;
    Label label4;
    Label label7;
    DevExpress.XtraEditors.DateEdit dtmvencimiento;
    Label label6;
    DevExpress.XtraEditors.DateEdit dtmfecha;
    Label label8;
    public DevExpress.XtraEditors.TextEdit txtTotalFactura;
    Label label10;
    public DevExpress.XtraEditors.TextEdit txtTotalImpoconsumo;
    Label label9;
    public DevExpress.XtraEditors.TextEdit txtValorIVA;
    Label label11;
    public DevExpress.XtraEditors.TextEdit txtTotalDescuento;
    Label label12;
    public DevExpress.XtraEditors.TextEdit txtTotalAntesDescuento;
    Label label13;
    public DevExpress.XtraEditors.TextEdit txtTotalUnidades;
    Label label14;
    Button btnConsularClientes;
    Button btnNuevo;
    Button btnCodigoRefBarra;
    Button btnCartera;
    DevExpress.XtraEditors.LabelControl lblComodin;
    TextBox txtComodin;
    DevExpress.XtraEditors.LabelControl lblDescripcionRef;
    TextBox txtVale;
    Label label3;
    Button btnFacturasEnEspera;
    Button btnContizaciones;
    TextBox txtCotizacion;
    Label label15;
    public DevExpress.XtraEditors.TextEdit txtTotalIPC;
    Label label16;
    public DevExpress.XtraEditors.TextEdit txtTotalIBUA;
    Label label18;
    public DevExpress.XtraEditors.TextEdit txtTotalICUI;
    Label label17;
    Button btnTransmitirLinea;

    System.ComponentModel.IContainer components = null;

    public drarolorFacturacionPos()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Stores the table code, register, user, vendor, number of customers and invoice number in
    /// fields that Load and the close handler use later; the caption shows the register and table
    /// code.
    /// </summary>
    public drarolorFacturacionPos(string paraCodigoMesa, string paraIdCaja, string paraIdUsuario, string paraidvendedor, int paraCantidadClientes, string pnumfactu)
    {
      InitializeComponent();
      this.Tag = "25";
      strCodigoMesa = paraCodigoMesa;
      IdCaja = paraIdCaja;
      IdUsuario = paraIdUsuario;
      gIdVendedor = paraidvendedor;
      gCantidadClientes = paraCantidadClientes;
      gnumfact = pnumfactu;
      this.Text = "FACTURACIÓN - CAJA: " + IdCaja + "  | N: " + strCodigoMesa;
    }

    bool gtransmite_enlinea = false;

    string ControlFoco = "";
    string IdConsecutivo = "";
    string IdCaja = "";
    string IdBodega = "";
    string IdListaPrecios = "";
    string strCodigoMesa = "";
    string IdUsuario = "";
    bool guardaractivado = false;
    string gIdVendedor = "";
    string gIdMesero = "";
    string gIdEstudiante = "";
    int gCantidadClientes = 1;
    bool gsepararcuenta = false;
    /// <summary>
    /// Spanish-culture date formats, built once when the form is constructed.
    /// </summary>
    System.Globalization.DateTimeFormatInfo dateTimeFormats = new CultureInfo("Es-Es").DateTimeFormat;
    /// <summary>
    /// Set when the form is created, then set again by Load and LimpiarControles, so it records
    /// when the current invoice was started.
    /// </summary>
    DateTime dtmFechaCreacion = DateTime.Now;
    decimal Totales_PorcentajePropina = 0;
    decimal Totales_TotalPropina = 0;
    decimal Totales_PorcDescuento = 0;

    /// <summary>
    /// These fields hold the reference currently being entered, before it becomes a grid row;
    /// LimpiarControlesLecturaItems and LimpiarControlesDetalle reset them.
    /// </summary>
    string LecturaItems_ID = "";
    string LecturaItems_CodigoRef = "";
    string LecturaItems_DescripcionRef = "";
    string LecturaItems_IdRegistro = "";
    decimal LecturaItems_CantidadRef = 0;
    decimal LecturaItems_Valor = 0;
    decimal LecturaItems_IVA = 0;
    decimal LecturaItems_DescuentoRef = 0;
    decimal LecturaItems_Impoconsumo = 0;
    decimal LecturaItems_Costo = 0;
    decimal LecturaItems_IPC  = 0;
    decimal LecturaItems_IBUA = 0;
    decimal LecturaItems_ICUI = 0;
    string LecturaItems_IdBodega = "";

    bool LecturaItems_EsServicio = false;

    string TipoPedido = "CONSUMIR";
    bool grescatada = false;
    string gnumfact = "";
    decimal Totales_TotalFactura = 0;
    string CantidaX = "";
    bool gCancelatecla = false;
    /// <summary>
    /// Stays 0 unless the uvt_ventaspos setting has a value; Load parses it with the current
    /// culture.
    /// </summary>
    decimal uvt_ventaspos = 0;
    /// <summary>
    /// Reset to false by LimpiarControles, so each new invoice starts with this flag cleared again.
    /// </summary>
    bool mensajemostrado_uvt;
    /// <summary>
    /// Kept as text; Load replaces a blank configuration value with "0".
    /// </summary>
    string imprimecomprobantedeconsumo = "0";
    /// <summary>
    /// Empty unless the urlws application setting exists.
    /// </summary>
    string url_dian = "";

    private void drarolorFacturacionPos_Load(object sender, EventArgs e)
    {
      // Taken as the first step, before any check can return early, so the field is set whenever
      // Load runs.
      contextoUI = System.Threading.SynchronizationContext.Current;
      DataTable dtb = new DataTable();
      try
      {
        // Only the INMO terminal type changes the customer label; any other value keeps the
        // designer text.
        switch (drarolorLogin.Tipo_TPV)
        {
          case "INMO":
            this.lblCliente.Text = "Inquilino";
            break;
        }
        imprimecomprobantedeconsumo = clsConfiguracion.SeleccionarValor("imprimecomprobantedeconsumo").Trim();
        if (string.IsNullOrEmpty(imprimecomprobantedeconsumo))
          imprimecomprobantedeconsumo = "0";

        // Only the first row of the register query is read; an empty result stops the setup.
        dtb = clsCajas.Seleccionar(this.IdCaja);

        if (dtb.Rows.Count == 0)
        {
          MessageBox.Show(string.Format("La caja {0} no se encuentra registrada!", this.IdCaja), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
          // Close is posted with BeginInvoke rather than called during Load, so the form closes
          // after this handler returns; the return skips the rest of the setup.
          BeginInvoke(new MethodInvoker(Close));
          return;
        }

        // Si la caja esta registrada la busco
        this.IdBodega = dtb.Rows[0]["IdBodega"].ToString();
        this.IdConsecutivo = dtb.Rows[0]["IdConsecutivo"].ToString();

        // An empty consecutive id is reported as a deactivated consecutive and the form closes the
        // same way.
        if (this.IdConsecutivo == "")
        {
          MessageBox.Show(string.Format("El consecutivo {0} registrado para la caja se encuentra desactivado!", dtb.Rows[0]["Consecutivo"].ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
          BeginInvoke(new MethodInvoker(Close));
          return;
        }

        // A null price list leaves IdListaPrecios as "", so the blank check below rejects it.
        if (!Convert.IsDBNull(dtb.Rows[0]["IdListaPrecios"]))
          this.IdListaPrecios = dtb.Rows[0]["IdListaPrecios"].ToString();

        if (this.IdListaPrecios.Trim() == "")
        {
          MessageBox.Show(string.Format("La caja {0} no tiene asignada una lista de precios para facturar válida!", dtb.Rows[0]["Caja"].ToString().Trim()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
          BeginInvoke(new MethodInvoker(Close));
          return;
        }

        // Starts every invoice with this fixed customer document; CargarCliente may ask to create
        // that customer if it isn't found.
        this.txtIdCliente.Text = "222222222222";
        this.CargarCliente(this.txtIdCliente.Text);

        if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["vendedorcontado"]))
        {
          // gIdMesero is applied to the vendor combo below; if no vendor's Documento matches it,
          // the combo stays empty.
          gIdMesero = ConfigurationManager.AppSettings["vendedorcontado"].ToString();
        }

        // A value that isn't a valid decimal throws here and the catch shows the error, leaving
        // the remaining setup undone.
        var uvtstraida = clsConfiguracion.SeleccionarValor("uvt_ventaspos");
        if (!string.IsNullOrEmpty(uvtstraida))
          uvt_ventaspos = decimal.Parse(uvtstraida);


        if (ConfigurationManager.AppSettings["urlws"] != null)
          url_dian = ConfigurationManager.AppSettings["urlws"];

        // Binding a data source selects the first row, so SelectedIndex is reset to -1 before the
        // configured vendor is applied.
        this.cmbVendedor.DataSource = SELRAZO.ReglasNegocio.clsVendedores.SeleccionarActivos();
        this.cmbVendedor.ValueMember = "Documento";
        this.cmbVendedor.DisplayMember = "Nombres";
        this.cmbVendedor.SelectedIndex = -1;

        this.cmbVendedor.SelectedValue = gIdMesero;

        this.chkAnulado.Enabled = false;
        this.dtmfecha.DateTime = DateTime.Now;
        this.dtmvencimiento.DateTime = DateTime.Now;
        dtmFechaCreacion = DateTime.Now;

        // Must run before the lot editor is assigned, because binding the grid's data source
        // creates the lote column used below.
        this.ConfiguraGrid();

        List<string> ListaCampos = new List<string>();
        // Lookup editor for the lote column, filled with the lot list for that argument and keyed
        // and displayed by lot.
        SELRAZO.ReglasNegocio.AccRepositoryItemLookUpEdit LookUpEdit = new SELRAZO.ReglasNegocio.AccRepositoryItemLookUpEdit(clsLotes.SeleccionarCombobox("**NINGUNO**"),
            "lote", ListaCampos);
        LookUpEdit.ValueMember = "lote";
        LookUpEdit.DisplayMember = "lote";
        this.vwDetalle.Columns["lote"].ColumnEdit = LookUpEdit;

        if (drarolorLogin.OcultarCobroRapido)
          btnCobroRapido.Enabled = false;

        // Leaves the cursor in the reference field so items can be entered right away.
        this.txtCodigoRef.Focus();
      }
      catch (Exception Err)
      {
        // Any failure during setup is shown in the error form, and this form stays open in
        // whatever state it reached.
        frmErrores err = new frmErrores(Err);
        err.BringToFront();
        err.ShowDialog(this);
        err.Dispose();
      }
      finally
      {
        // Runs on the early returns too, so the register table is always disposed.
        dtb.Dispose();
      }
    }

    /// <summary>
    /// Binds the detail grid to an empty-shaped detail table, then sets visibility, editability,
    /// widths, captions and input masks for its columns. Any failure goes to the error form and
    /// leaves the later settings unapplied.
    /// </summary>
    private void ConfiguraGrid()
    {
      try
      {
        this.grdDetalle.DataSource = clsFacturacion.SeleccionarDetalleTicketConfigurarLote("**NINGUNO**");
        // These columns are accessed unconditionally, so each must exist in the query result; an
        // absent one ends the method in the catch.
        this.vwDetalle.Columns["ID"].Visible = false;
        this.vwDetalle.Columns["Numero"].Visible = false;
        this.vwDetalle.Columns["oculto"].Visible = false;
        this.vwDetalle.Columns["impoconsumo"].Visible = false;
        this.vwDetalle.Columns["imprimir"].Visible = false;
        this.vwDetalle.Columns["comandaenviada"].Visible = false;
        this.vwDetalle.Columns["fechaenviocomanda"].Visible = false;
        this.vwDetalle.Columns["costo"].Visible = false;
        this.vwDetalle.Columns["idbodega"].Visible = false;
        this.vwDetalle.Columns["estado"].Visible = false;
        this.vwDetalle.Columns["ipc"].Visible = false;
        this.vwDetalle.Columns["icui"].Visible = false;
        this.vwDetalle.Columns["ibua"].Visible = false;

        // Columns[name] gives null for an absent field, so Contains is false and these optional
        // columns are hidden only when the query returns them.
        if (this.vwDetalle.Columns.Contains(this.vwDetalle.Columns["tipo"]))
          this.vwDetalle.Columns["tipo"].Visible = false;

        if (this.vwDetalle.Columns.Contains(this.vwDetalle.Columns["idregistro"]))
          this.vwDetalle.Columns["idregistro"].Visible = false;

        if (this.vwDetalle.Columns.Contains(this.vwDetalle.Columns["idvendedor"]))
          this.vwDetalle.Columns["idvendedor"].Visible = false;

        // With lot handling off, the lot column is hidden and also made read-only.
        if (drarolorLogin.ManejaLotes == "NO")
        {
          this.vwDetalle.Columns["lote"].Visible = false;
          this.vwDetalle.Columns["lote"].OptionsColumn.AllowEdit = false;
        }

        // Price and discount edits depend on user permissions; tax, total, description and code
        // columns are always read-only.
        if (!drarolorLogin.ModificaPrecios)
          this.vwDetalle.Columns["Valor"].OptionsColumn.AllowEdit = false;

        if (!clsUsuario.modificadescuentoPOS(IdUsuario))
          this.vwDetalle.Columns["Descuento"].OptionsColumn.AllowEdit = false;

        this.vwDetalle.Columns["IVA"].OptionsColumn.AllowEdit = false;
        this.vwDetalle.Columns["SubTotal"].OptionsColumn.AllowEdit = false;
        this.vwDetalle.Columns["Descripcion"].OptionsColumn.AllowEdit = false;
        this.vwDetalle.Columns["IdReferencia"].OptionsColumn.AllowEdit = false;
        this.vwDetalle.Columns["ipc"].OptionsColumn.AllowEdit = false;
        this.vwDetalle.Columns["ibua"].OptionsColumn.AllowEdit = false;
        this.vwDetalle.Columns["icui"].OptionsColumn.AllowEdit = false;

        this.vwDetalle.Columns["IdReferencia"].Width = 100;
        this.vwDetalle.Columns["Descripcion"].Width = 200;
        this.vwDetalle.Columns["Cantidad"].Width = 65;
        this.vwDetalle.Columns["Descuento"].Width = 60;
        this.vwDetalle.Columns["Valor"].Width = 100;
        this.vwDetalle.Columns["SubTotal"].Width = 100;
        this.vwDetalle.Columns["IVA"].Width = 40;
        this.vwDetalle.Columns["lote"].Width = 100;

        this.vwDetalle.Columns["Descripcion"].Caption = "Descripción";
        this.vwDetalle.Columns["IdReferencia"].Caption = "Código";
        this.vwDetalle.Columns["Cantidad"].Caption = "Cant";
        this.vwDetalle.Columns["Descuento"].Caption = "Desc";
        this.vwDetalle.Columns["SubTotal"].Caption = "Total";
        this.vwDetalle.Columns["Valor"].Caption = "Precio";
        this.vwDetalle.Columns["lote"].Caption = "Lote";

        // One two-decimal currency editor is shared by price, cost, ipc, ibua and total, and is
        // used for display as well as input.
        DevExpress.XtraEditors.Repository.RepositoryItemTextEdit idobjTextoValor = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
        idobjTextoValor.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
        idobjTextoValor.Mask.EditMask = "c2";
        idobjTextoValor.Mask.UseMaskAsDisplayFormat = true;

        this.vwDetalle.Columns["Valor"].ColumnEdit = idobjTextoValor;
        this.vwDetalle.Columns["costo"].ColumnEdit = idobjTextoValor;
        this.vwDetalle.Columns["ipc"].ColumnEdit = idobjTextoValor;
        this.vwDetalle.Columns["ibua"].ColumnEdit = idobjTextoValor;
        this.vwDetalle.Columns["SubTotal"].ColumnEdit = idobjTextoValor;

        DevExpress.XtraEditors.Repository.RepositoryItemTextEdit oManejadorCantidad = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
        oManejadorCantidad.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
        // Quantity decimals follow the inventory setting, for example 3 gives mask "c3"; the units
        // total uses the same mask.
        oManejadorCantidad.Mask.EditMask = "c" + drarolorLogin.NumDecimalInventario.ToString();
        oManejadorCantidad.Mask.UseMaskAsDisplayFormat = true;

        this.vwDetalle.Columns["Cantidad"].ColumnEdit = oManejadorCantidad;

        // Percentage editor shared by discount, IVA and icui; MaxLength 5 allows entries up to
        // "99.99".
        DevExpress.XtraEditors.Repository.RepositoryItemTextEdit oManejadorPorcentaje = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
        oManejadorPorcentaje.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
        oManejadorPorcentaje.Mask.EditMask = "c2";
        oManejadorPorcentaje.Mask.UseMaskAsDisplayFormat = true;
        oManejadorPorcentaje.MaxLength = 5;

        this.vwDetalle.Columns["Descuento"].ColumnEdit = oManejadorPorcentaje;
        this.vwDetalle.Columns["IVA"].ColumnEdit = oManejadorPorcentaje;
        this.vwDetalle.Columns["icui"].ColumnEdit = oManejadorPorcentaje;

        this.txtTotalUnidades.Properties.Mask.EditMask = "c" + drarolorLogin.NumDecimalInventario.ToString();


        // The delete button and its Click handler are added only when no column named " " exists.
        if (!this.vwDetalle.Columns.Contains(this.vwDetalle.Columns[" "]))
        {
          SELRAZO.ReglasNegocio.General.GridBtnEliminar(vwDetalle, grdDetalle);
          this.grdDetalle.RepositoryItems["btneliminar"].Click += new System.EventHandler(DrarolorFacturacionPos_Click);
        }
      }
      catch (Exception Err)
      {
        frmErrores err = new frmErrores(Err);
        err.BringToFront();
        err.ShowDialog(this);
        err.Dispose();
      }
    }

    /// <summary>
    /// Forwards a delete-button click in the grid to eliminarregistro.
    /// </summary>
    private void DrarolorFacturacionPos_Click(object sender, EventArgs e)
    {
      eliminarregistro();
    }

    /// <summary>
    /// Resets the invoice header for a new invoice; the grid, the totals and the item fields are
    /// reset by the other Limpiar methods. Clearing txtNumero marks the invoice as new for
    /// CargarCliente.
    /// </summary>
    private void LimpiarControles()
    {
      this.txtNumero.Text = "";
      this.txtObservaciones.Text = "";
      this.txtVale.Text = "";
      this.txtCotizacion.Text = "";

      Totales_PorcDescuento = 0;
      Totales_PorcentajePropina = 0;

      cmbVendedor.SelectedIndex = -1;
      gIdMesero = "";
      gIdEstudiante = "";

      this.dtmfecha.DateTime = DateTime.Now;
      this.dtmvencimiento.DateTime = DateTime.Now;
      dtmFechaCreacion = DateTime.Now;

      this.chkAnulado.Checked = false;
      this.chkespera.Checked = false;
      this.chkTrasmitido.Checked = false;

      lblTiempoTrans.Text = "00:00";

      this.cmbSede.SelectedIndex = -1;

      // Lets the message tied to this flag appear again on the next invoice.
      mensajemostrado_uvt = false;
      grescatada = false;

    }

    /// <summary>
    /// Resets only the item fields, without touching any control.
    /// </summary>
    private void LimpiarControlesLecturaItems()
    {
      LecturaItems_ID = "";
      LecturaItems_CodigoRef = "";
      LecturaItems_DescripcionRef = "";
      LecturaItems_IdRegistro = "";
      LecturaItems_CantidadRef = 0;
      LecturaItems_Valor = 0;
      LecturaItems_IVA = 0;
      LecturaItems_DescuentoRef = 0;
      LecturaItems_Impoconsumo = 0;
      LecturaItems_Costo = 0;
      LecturaItems_IPC = 0;
      LecturaItems_IBUA = 0;
      LecturaItems_ICUI = 0;
      LecturaItems_IdBodega = "";
      LecturaItems_EsServicio = false;
    }

    /// <summary>
    /// Zeroes every total box and the tip and discount fields.
    /// </summary>
    private void LimpiarControlesSubtotales()
    {
      this.txtTotalUnidades.EditValue = 0;
      this.txtTotalAntesDescuento.EditValue = 0;
      this.txtTotalDescuento.EditValue = 0;
      this.txtValorIVA.EditValue = 0;
      this.txtTotalImpoconsumo.EditValue = 0;
      this.txtTotalIPC.EditValue = 0;
      this.txtTotalIBUA.EditValue = 0;
      this.txtTotalICUI.EditValue = 0;
      Totales_PorcentajePropina = 0;
      Totales_TotalPropina = 0;
      this.txtTotalFactura.EditValue = 0;
      Totales_PorcDescuento = 0;
    }

    /// <summary>
    /// Clears the reference input and its description label as well as the item fields; unlike
    /// LimpiarControlesLecturaItems, it leaves LecturaItems_CodigoRef and LecturaItems_IdRegistro
    /// as they were.
    /// </summary>
    private void LimpiarControlesDetalle()
    {
      try
      {
        LecturaItems_ID = "";
        this.txtCodigoRef.Text = "";
        this.lblDescripcionRef.Text = "";
        LecturaItems_DescripcionRef = "";
        LecturaItems_CantidadRef = decimal.Parse("0");
        LecturaItems_Valor = decimal.Parse("0");
        LecturaItems_DescuentoRef = decimal.Parse("0");
        LecturaItems_IVA = decimal.Parse("0");
        LecturaItems_Impoconsumo = decimal.Parse("0");
        LecturaItems_Costo = decimal.Parse("0");
        LecturaItems_IPC = decimal.Parse("0");
        LecturaItems_IBUA = decimal.Parse("0");
        LecturaItems_ICUI = decimal.Parse("0");
        LecturaItems_IdBodega = "";
        LecturaItems_EsServicio = false;
      }
      catch (Exception Err)
      {
        frmErrores err = new frmErrores(Err);
        err.BringToFront();
        err.ShowDialog(this);
        err.Dispose();
      }
    }

    /// <summary>
    /// Puts the multipurpose input back to "0" and its label back to "Valor Unitario".
    /// </summary>
    private void LimpiarControlesColumnas()
    {
      try
      {
        lblDescripcionRef.Text = "";
        txtComodin.Text = "";
        txtComodin.Text = "0";
        this.lblComodin.Text = "Valor Unitario";
      }
      catch (Exception Err)
      {
        frmErrores err = new frmErrores(Err);
        err.BringToFront();
        err.ShowDialog();
        err.Dispose();
      }
    }

    /// <summary>
    /// Writes the document into the customer box, then looks it up. Returns true when the customer
    /// exists and is active, after filling the name, the due date and the branch list; returns
    /// false when creation is declined, the customer is inactive or an error occurs.
    /// </summary>
    public bool CargarCliente(string Nit)
    {
      DataTable dtb = new DataTable();
      try
      {
        this.txtIdCliente.Text = Nit;

        dtb = clsClientes.Seleccionar(this.txtIdCliente.Text);

        if (dtb.Rows.Count == 0)
        {
          this.txtNombreCliente.Text = "";

          // Declining clears the document and puts focus back in it.
          if (MessageBox.Show(string.Format("El documento {0} no existe, ¿desea crear el cliente?", this.txtIdCliente.Text.Trim()), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
          {
            this.txtIdCliente.Text = "";
            this.txtIdCliente.Focus();
            return false;
          }

          // The customer form opens with the typed document; after it closes, gdocumento gives the
          // document to look up again.
          drarolorMaestroClientesPos formCliente = new drarolorMaestroClientesPos(this.txtIdCliente.Text);
          formCliente.StartPosition = FormStartPosition.CenterScreen;
          formCliente.gcrear_desde_documento = true;
          formCliente.ShowDialog();
          this.txtIdCliente.Text = formCliente.gdocumento;
          // This recursive call repeats the lookup. If the returned document still doesn't exist,
          // the user is asked again. The outer call returns what the inner call returned.
          bool creado = CargarCliente(this.txtIdCliente.Text);
          formCliente.Dispose();
          return creado;
        }
        else
        {
          // Estado is read as text and converted to a boolean; text that isn't a boolean throws
          // and the catch returns false.
          if (!Convert.ToBoolean(dtb.Rows[0]["Estado"].ToString()))
          {
            MessageBox.Show(string.Format("El cliente {0} se encuentra inactivo!", dtb.Rows[0]["Nombres"].ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            this.txtIdCliente.Focus();
            this.txtIdCliente.SelectAll();
            return false;
          }

          this.txtNombreCliente.Text = dtb.Rows[0]["Nombres"].ToString();

          // Only for a new invoice (no number loaded). Blank diascredito counts as 0. For example,
          // "30" sets the due date to today plus 30 days, while 0 leaves the due date unchanged.
          if (txtNumero.Text == "") {
            txtCotizacion.Text = "";
            Int32 n = int.Parse(dtb.Rows[0]["diascredito"].ToString()==""?"0":dtb.Rows[0]["diascredito"].ToString());

            if ( n > 0)
            {
              dtmvencimiento.DateTime = DateTime.Now.AddDays(n);
            }
          }

          // Reloads the branches for this customer and leaves none selected, so a branch must be
          // chosen again after each customer change.
          this.cmbSede.DataSource = clsSucursales.SeleccionarActivos(this.txtIdCliente.Text);
          this.cmbSede.ValueMember = "Codigo";
          this.cmbSede.DisplayMember = "Descripcion";
          this.cmbSede.SelectedIndex = -1;
        }
        return true;
      }
      catch (Exception Err)
      {
        frmErrores err = new frmErrores(Err);
        err.BringToFront();
        err.ShowDialog(this);
        err.Dispose();
        // The error is shown first; the caller then gets false.
        return false;
      }
      finally
      {
        // Runs on every return path, including after the recursive lookup.
        dtb.Dispose();
      }
    }

    /// <summary>
    /// Three cases: a numbered invoice with no rows frees its tables; any invoice with rows must
    /// save, and a failed save keeps the form open; an unnumbered empty invoice just closes.
    /// </summary>
    private void btnCerrar_Click(object sender, EventArgs e)
    {
      try
      {
        // si es nueva factura y no agrego items y no ha guarado entonces liberar las mesas
        if (this.txtNumero.Text != "" && ((DataTable)this.grdDetalle.DataSource).Rows.Count == 0)
        {
          clsFacturacion.LibararMesas(this.txtNumero.Text);
        }
        else {
          // Se ingreso una factura con productos entonces hacer la transaccion
          if (((DataTable)this.grdDetalle.DataSource).Rows.Count > 0)
            if (!GuardarFactura())
              return;
        }
        // The handler keeps running after Close and then opens the table-selection form.
        this.Close();
        // When gsepararcuenta is set, no table-selection form is opened.
        if (!gsepararcuenta)
        {
          // A setting of "1" opens the table map, and any other value opens the table list. Each
          // is created by type name from this assembly and shown centered when ValidaFormAbierto
          // reports it isn't open.
          if (drarolorLogin.MapaMesasActivo == "1")
          {
            Form fmapamesas = (Form)Activator.CreateInstance(null, "SELRAZO.Formularios.drarolorMapaMesas").Unwrap();
            if (!SELRAZO.ReglasNegocio.General.ValidaFormAbierto(fmapamesas))
            {
              fmapamesas.StartPosition = FormStartPosition.CenterScreen;
              fmapamesas.BringToFront();
              fmapamesas.Show();
            }
            else
              fmapamesas.BringToFront();
          }
          else {
            Form fmapamesas = (Form)Activator.CreateInstance(null, "SELRAZO.Formularios.drarolorCargarMesas").Unwrap();
            if (!SELRAZO.ReglasNegocio.General.ValidaFormAbierto(fmapamesas))
            {
              fmapamesas.StartPosition = FormStartPosition.CenterScreen;
              fmapamesas.BringToFront();
              fmapamesas.Show();
            }
            else
              fmapamesas.BringToFront();
          }
        }
      }
      catch (Exception Err)
      {
        // Errors while saving or opening the next form are shown in the error form.
        frmErrores err = new frmErrores(Err);
        err.BringToFront();
        err.ShowDialog(this);
        err.Dispose();
      }
    }
  }
}
