/*
 * Sets up the ticket detail grid, resets the form's item, totals and header state, loads a
 * customer, and saves the current sale as either a held ticket or a paid POS invoice. An empty
 * txtNumero marks a document not yet saved; CargarCliente, GuardarFactura and GuardarTicket each
 * check it before stamping dates or choosing a salesperson. The Totales_* and LecturaItems_*
 * fields hold the running totals and the item being read, and the save calls send them to
 * clsFacturacion. Closing the form goes through btnCerrar_Click, which saves any pending lines
 * with GuardarFactura before leaving. For a paid sale, GuardarFactura validates the consecutive,
 * optionally starts electronic transmission in the background, prints, and then either closes to
 * the tables screen or starts a new invoice.
 */
namespace SELRAZO.Formularios
{
    using DevExpress.Images;
    using DevExpress.LookAndFeel;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    using DevExpress.XtraLayout;
    using DevExpress.XtraLayout.Utils;
    using SELRAZO.AccesoDatos;
    using SELRAZO.Clases;
    using SELRAZO.ReglasNegocio;
    using Newtonsoft.Json;
    using System;
    using System.Configuration;
    using System.Data;
    using System.Data.SqlClient;
    using System.Drawing.Imaging;
    using System.Net.Http;
    using System.Runtime.CompilerServices;
    using System.Threading.Tasks;
    using System.Web;
    using System.Web.Services.Description;
    using System.Windows.Forms;

    public partial class drarolorFacturacionPosCarniceria : Form
    {
        /// <summary>
        /// Binds the grid to a ticket-detail table fetched with a fixed literal key, using only its
        /// columns, then hides internal columns and sets widths, captions and display formats.
        /// Every column name used without a check must exist in the returned table. If one is
        /// missing, the setup stops at that line and the error dialog opens, leaving the remaining
        /// columns unformatted.
        /// </summary>
        private void ConfiguraGrid()
        {
            try
            {
                // The column set comes from this query's result. Every later line in this method
                // addresses columns by these names.
                this.grdDetalle.DataSource = clsFacturacion.SeleccionarDetalleTicketConfigurar("**NINGUNO**");
                this.grdDetalle.Columns["ID"].Visible = false;
                this.grdDetalle.Columns["Numero"].Visible = false;
                this.grdDetalle.Columns["IdReferencia"].Visible = false;
                this.grdDetalle.Columns["Descuento"].Visible = false;
                this.grdDetalle.Columns["IVA"].Visible = false;
                this.grdDetalle.Columns["oculto"].Visible = false;
                this.grdDetalle.Columns["impoconsumo"].Visible = false;
                this.grdDetalle.Columns["imprimir"].Visible = false;
                this.grdDetalle.Columns["comandaenviada"].Visible = false;
                this.grdDetalle.Columns["fechaenviocomanda"].Visible = false;
                this.grdDetalle.Columns["costo"].Visible = false;
                this.grdDetalle.Columns["idbodega"].Visible = false;
                this.grdDetalle.Columns["ipc"].Visible = false;
                this.grdDetalle.Columns["icui"].Visible = false;
                this.grdDetalle.Columns["ibua"].Visible = false;
                // Only these three columns are tested for presence before hiding, so the grid
                // still works when the query leaves them out.
                if (this.grdDetalle.Columns.Contains(this.grdDetalle.Columns["tipo"]))
                {
                    this.grdDetalle.Columns["tipo"].Visible = false;
                }
                if (this.grdDetalle.Columns.Contains(this.grdDetalle.Columns["idregistro"]))
                {
                    this.grdDetalle.Columns["idregistro"].Visible = false;
                }
                if (this.grdDetalle.Columns.Contains(this.grdDetalle.Columns["idvendedor"]))
                {
                    this.grdDetalle.Columns["idvendedor"].Visible = false;
                }
                // Hidden columns such as IdReferencia, Descuento and IVA still get widths and
                // captions here; these only take effect if the column is made visible again.
                this.grdDetalle.Columns["IdReferencia"].Width = 100;
                this.grdDetalle.Columns["Descripcion"].Width = 210;
                this.grdDetalle.Columns["Cantidad"].Width = 55;
                this.grdDetalle.Columns["Descuento"].Width = 60;
                this.grdDetalle.Columns["Valor"].Width = 85;
                // The hexadecimal widths are plain pixel counts: SubTotal is 95 and estado is 35.
                this.grdDetalle.Columns["SubTotal"].Width = 0x5f;
                this.grdDetalle.Columns["IVA"].Width = 40;
                this.grdDetalle.Columns["estado"].Width = 0x23;
                this.grdDetalle.Columns["Descripcion"].HeaderText = "Descripción";
                this.grdDetalle.Columns["IdReferencia"].HeaderText = "Código";
                this.grdDetalle.Columns["Cantidad"].HeaderText = "Cant";
                this.grdDetalle.Columns["Descuento"].HeaderText = "Desc";
                this.grdDetalle.Columns["SubTotal"].HeaderText = "Total";
                this.grdDetalle.Columns["estado"].HeaderText = "Est";
                this.grdDetalle.Columns["Valor"].HeaderText = "Precio";
                this.grdDetalle.Columns["ipc"].HeaderText = "IPC";
                this.grdDetalle.Columns["icui"].HeaderText = "ICUI";
                this.grdDetalle.Columns["ibua"].HeaderText = "IBUA";
                // The "c" formats use the current culture's currency symbol, and the digit gives
                // the decimals shown. A Valor of 12500.4 under "c0" displays with no decimals,
                // rounded to 12500.
                this.grdDetalle.Columns["ipc"].DefaultCellStyle.Format = "c0";
                this.grdDetalle.Columns["Valor"].DefaultCellStyle.Format = "c0";
                this.grdDetalle.Columns["costo"].DefaultCellStyle.Format = "c2";
                this.grdDetalle.Columns["ibua"].DefaultCellStyle.Format = "c2";
                // Cantidad is shown in currency format with three decimals, so a weighed quantity
                // such as 1.255 keeps all three digits on screen.
                this.grdDetalle.Columns["Cantidad"].DefaultCellStyle.Format = "c3";
                this.grdDetalle.Columns["SubTotal"].DefaultCellStyle.Format = "c0";
            }
            catch (Exception exception)
            {
                // The same error pattern appears throughout this form: the exception is shown in a
                // modal frmErrores owned by this form, and the dialog is then disposed.
                frmErrores errores = new frmErrores(exception);
                errores.BringToFront();
                errores.ShowDialog(this);
                errores.Dispose();
            }
        }

        /// <summary>
        /// Resets the document header for a new sale. The customer fields and the detail grid are
        /// left as they are. Clearing txtNumero is what makes the next save treat the sale as new,
        /// with fresh dates and a salesperson prompt.
        /// </summary>
        private void LimpiarControles()
        {
            this.txtNumero.Text = "";
            this.txtIdMesero.Text = "";
            this.txtObservaciones.Text = "";
            this.Totales_PorcDescuento = 0M;
            this.Totales_PorcentajePropina = 0M;
            this.gIdMesero = "";
            this.gIdEstudiante = "";
            // All three dates restart at the current time. The save paths stamp them again for a
            // new document, and CargarCliente recomputes the due date from the customer's credit
            // days.
            this.dtmFecha = DateTime.Now;
            this.dtmFechaVencimiento = DateTime.Now;
            this.dtmFechaCreacion = DateTime.Now;
            this.chkAnulado.Checked = false;
            this.chkespera.Checked = false;
            this.chkTrasmitido.Checked = false;
            this.lblTiempoTrans.Text = "00:00";
            this.cmbSede.SelectedIndex = -1;
            this.mensajemostrado_uvt = false;
            // grescatada goes to clsFacturacion.GuardarTicket unchanged, so it has to be false
            // again before the next held ticket is saved.
            grescatada = false;
        }

        /// <summary>
        /// Clears the fields describing the item currently being read, including its taxes, cost
        /// and warehouse, so a later item cannot inherit any of them.
        /// </summary>
        private void LimpiarControlesLecturaItems()
        {
            this.LecturaItems_ID = "";
            this.LecturaItems_CodigoRef = "";
            this.LecturaItems_DescripcionRef = "";
            this.LecturaItems_IdRegistro = "";
            this.LecturaItems_CantidadRef = 0M;
            this.LecturaItems_Valor = 0M;
            this.LecturaItems_IVA = 0M;
            this.LecturaItems_IPC = 0M;
            this.LecturaItems_IBUA = 0M;
            this.LecturaItems_ICUI = 0M;
            this.LecturaItems_DescuentoRef = 0M;
            this.LecturaItems_Impoconsumo = 0M;
            this.LecturaItems_Costo = 0M;
            this.LecturaItems_IdBodega = "";
            this.LecturaItems_EsServicio = false;
            this.txtDescripcion_Modifica_Ref.Text = "";
            // The quantity editor goes back to 1 and the price to 0, so the next item starts with
            // one unit. decimal.Parse of these digit-only literals gives the same value in any
            // culture.
            this.txtCantidad_Modifica_Ref.EditValue = decimal.Parse("1");
            this.txtValor_Modifica_Ref.EditValue = decimal.Parse("0");
        }

        /// <summary>
        /// Zeroes every accumulated total, including the discount and tip percentages that
        /// LimpiarControles also clears, so the two can be called in either order.
        /// </summary>
        private void LimpiarControlesSubtotales()
        {
            this.Totales_TotalUnidades = 0M;
            this.Totales_TotalAntesDescuento = 0M;
            this.Totales_TotalDescuento = 0M;
            this.Totales_ValorIVA = 0M;
            this.Totales_IPC = 0M;
            this.Totales_IBUA = 0M;
            this.Totales_ICUI = 0M;
            this.Totales_TotalImpoconsumo = 0M;
            this.Totales_PorcentajePropina = 0M;
            this.Totales_TotalPropina = 0M;
            this.Totales_TotalFactura = 0M;
            this.Totales_PorcDescuento = 0M;
        }

        /// <summary>
        /// Like LimpiarControlesLecturaItems, but it also empties the code and scale-barcode text
        /// boxes. It leaves LecturaItems_CodigoRef and LecturaItems_IdRegistro untouched, and its
        /// quantity field is set to 0 rather than left for the reader to fill.
        /// </summary>
        private void LimpiarControlesDetalle()
        {
            try
            {
                this.LecturaItems_ID = "";
                this.txtCodigoRef.Text = "";
                this.txtCodigoBarraBalanza.Text = "";
                this.LecturaItems_DescripcionRef = "";
                this.LecturaItems_CantidadRef = decimal.Parse("0");
                this.LecturaItems_Valor = decimal.Parse("0");
                this.LecturaItems_IPC = decimal.Parse("0");
                this.LecturaItems_ICUI = decimal.Parse("0");
                this.LecturaItems_IBUA = decimal.Parse("0");
                this.LecturaItems_DescuentoRef = decimal.Parse("0");
                this.LecturaItems_IVA = decimal.Parse("0");
                this.LecturaItems_Impoconsumo = decimal.Parse("0");
                this.LecturaItems_Costo = decimal.Parse("0");
                this.LecturaItems_IdBodega = "";
                this.LecturaItems_EsServicio = false;
                this.txtDescripcion_Modifica_Ref.Text = "";
                this.txtCantidad_Modifica_Ref.EditValue = decimal.Parse("1");
                this.txtValor_Modifica_Ref.EditValue = decimal.Parse("0");
            }
            catch (Exception exception)
            {
                frmErrores errores = new frmErrores(exception);
                errores.BringToFront();
                errores.ShowDialog(this);
                errores.Dispose();
            }
        }

        /// <summary>
        /// Looks up the customer by document and returns true only when an active customer was
        /// loaded. On a missing customer it offers to create one and retries with the document the
        /// creation form returns. An inactive customer, a declined creation or any exception
        /// returns false.
        /// </summary>
        public bool CargarCliente(string Nit)
        {
            DataTable table = new DataTable();
            try
            {
                // The document is written to the text box first, and the lookup reads it back from
                // there. The lookup itself receives it untrimmed, while the message and
                // ExisteCliente in the save paths trim it.
                this.txtIdCliente.Text = Nit;
                table = clsClientes.Seleccionar(this.txtIdCliente.Text);
                if (table.Rows.Count == 0)
                {
                    this.txtNombreCliente.Text = "";
                    // Answering No clears the document and returns focus to it, so the caller sees
                    // false and an empty customer.
                    if (MessageBox.Show(string.Format("El documento {0} no existe, ¿desea crear el cliente?", this.txtIdCliente.Text.Trim()), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        this.txtIdCliente.Text = "";
                        this.txtIdCliente.Focus();
                        return false;
                    }
                    // The creation form is opened with the typed document and the
                    // gcrear_desde_documento flag set. Its gdocumento value, read after it closes,
                    // replaces the text box content before the reload.
                    drarolorMaestroClientesPos pos = new drarolorMaestroClientesPos(this.txtIdCliente.Text) {
                        StartPosition = FormStartPosition.CenterScreen
                    };
                    pos.gcrear_desde_documento = true;
                    pos.ShowDialog();
                    this.txtIdCliente.Text = pos.gdocumento;
                    // Reloads with the document the customer form reported. This recursive call
                    // fills the name, due date and branches, or asks again if that document still
                    // does not exist. This call returns what the reload returned.
                    bool creado = this.CargarCliente(this.txtIdCliente.Text);
                    // The creation form is only disposed after the recursive reload returns, so
                    // its gdocumento value is read while it is still alive.
                    pos.Dispose();
                    return creado;
                }
                // Estado is read as text and converted, so "True" or "False" in any letter case
                // work. Any other text throws, and the catch then returns false.
                if (!Convert.ToBoolean(table.Rows[0]["Estado"].ToString()))
                {
                    MessageBox.Show(string.Format("El cliente {0} se encuentra inactivo!", table.Rows[0]["Nombres"].ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    this.txtIdCliente.Focus();
                    this.txtIdCliente.SelectAll();
                    return false;
                }
                this.txtNombreCliente.Text = table.Rows[0]["Nombres"].ToString();
                // The due date is only recomputed for an unsaved document. Changing the customer
                // on a saved one keeps its stored due date.
                if (this.txtNumero.Text == "")
                {
                    this.dtmFechaVencimiento = DateTime.Now;
                    // An empty diascredito counts as zero days. For example, "30" gives a due date
                    // 30 days after the current time, and "" gives the current time.
                    this.dtmFechaVencimiento = this.dtmFechaVencimiento.AddDays(double.Parse((table.Rows[0]["diascredito"].ToString() == "") ? "0" : table.Rows[0]["diascredito"].ToString()));
                }
                // The branch list is reloaded for this customer, and nothing is selected after the
                // reload. Until the user picks a branch, the save paths send an empty branch id.
                this.cmbSede.DataSource = clsSucursales.SeleccionarActivos(this.txtIdCliente.Text);
                this.cmbSede.ValueMember = "Codigo";
                this.cmbSede.DisplayMember = "Descripcion";
                this.cmbSede.SelectedIndex = -1;
                return true;
            }
            catch (Exception exception)
            {
                frmErrores errores = new frmErrores(exception);
                errores.BringToFront();
                errores.ShowDialog(this);
                errores.Dispose();
                return false;
            }
            finally
            {
                // The finally block also runs on each early return, so the lookup table is
                // disposed on every exit from the method.
                table.Dispose();
            }
        }

        /// <summary>
        /// Closes the sale screen. A saved number with no lines releases the tables through
        /// LibararMesas. Lines present means the sale must save first, and a failed or cancelled
        /// save keeps the form open. With no number and no lines, the form simply closes.
        /// </summary>
        private void btnCerrar_Click(object sender, EventArgs e)
        {
            try
            {
                if ((this.txtNumero.Text != "") && (((DataTable) this.grdDetalle.DataSource).Rows.Count == 0))
                {
                    clsFacturacion.LibararMesas(this.txtNumero.Text);
                }
                else if (((DataTable) this.grdDetalle.DataSource).Rows.Count > 0)
                {
                    // When GuardarFactura takes the payment path outside self-service, it has
                    // already called Close and opened the tables screen itself. The same steps
                    // below then run again.
                    if (!this.GuardarFactura())
                    {
                        return;
                    }
                }
                this.Close();
                // In split-account mode the caller handles what comes next, so no tables screen is
                // opened.
                if (!this.gsepararcuenta)
                {
                    Form form;
                    if (drarolorLogin.MapaMesasActivo == "1")
                    {
                        // The next screen is created by type name from the current assembly. The
                        // MapaMesasActivo setting picks between the table map and the table list.
                        // General.ValidaFormAbierto decides whether to bring an open instance
                        // forward or show the new one.
                        form = (Form) Activator.CreateInstance(null, "SELRAZO.Formularios.drarolorMapaMesas").Unwrap();
                        if (General.ValidaFormAbierto(form))
                        {
                            form.BringToFront();
                        }
                        else
                        {
                            form.StartPosition = FormStartPosition.CenterScreen;
                            form.BringToFront();
                            form.Show();
                        }
                    }
                    else
                    {
                        form = (Form) Activator.CreateInstance(null, "SELRAZO.Formularios.drarolorCargarMesas").Unwrap();
                        if (General.ValidaFormAbierto(form))
                        {
                            form.BringToFront();
                        }
                        else
                        {
                            form.StartPosition = FormStartPosition.CenterScreen;
                            form.BringToFront();
                            form.Show();
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                frmErrores errores = new frmErrores(exception);
                errores.BringToFront();
                errores.ShowDialog(this);
                errores.Dispose();
            }
        }

        /// <summary>
        /// Saves the current sale and returns true when the caller may proceed. The validations run
        /// in a fixed order: consecutive chosen, customer exists, at least one line unless the sale
        /// is held, then salesperson. A voided sale is not saved and falls through to true. A held
        /// sale is stored as a ticket and reloaded. Otherwise the payment dialog runs, followed by
        /// cash-register and consecutive checks, an optional discount justification, the POS save,
        /// electronic invoicing, printing, and either closing or starting a new invoice.
        /// </summary>
        public bool GuardarFactura()
        {
            DataTable table = new DataTable();
            DataTable dtConsecutivos = new DataTable();
            try
            {
                if (this.IdConsecutivo == "")
                {
                    MessageBox.Show("Debe seleccionar un consecutivo para poder continuar la facturación!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
                // The trimmed document must exist as a customer. CargarCliente's active-status
                // check is not repeated here.
                if (!clsClientes.ExisteCliente(this.txtIdCliente.Text.Trim()))
                {
                    MessageBox.Show("Debe ingresar el documento del cliente.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    this.txtIdCliente.Focus();
                    return false;
                }
                // The grid's own DataTable is passed to the save calls, so the lines saved are
                // exactly what the grid holds.
                table = (DataTable) this.grdDetalle.DataSource;
                if ((table.Rows.Count == 0) && !this.chkespera.Checked)
                {
                    MessageBox.Show("Debe ingresar almenos un artículo para facturar.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
                // Only an unsaved document gets new dates and a salesperson. A held ticket being
                // finished keeps its stored dates and its gIdMesero.
                if (this.txtNumero.Text == "")
                {
                    this.dtmFecha = DateTime.Now;
                    this.dtmFechaCreacion = DateTime.Now;
                    this.dtmFechaVencimiento = DateTime.Now;
                    // A preset gIdVendedor always wins. Without one, the salesperson picker is
                    // shown only outside self-service and when the PideMeseroEnFactura setting is
                    // "1". In any other case gIdMesero keeps its current value.
                    if (string.IsNullOrEmpty(this.gIdVendedor))
                    {
                        if (drarolorLogin.EsAutoServicio != "1")
                        {
                            if (drarolorLogin.PideMeseroEnFactura == "1")
                            {
                                drarolorSeleccionarMesero mesero = new drarolorSeleccionarMesero {
                                    StartPosition = FormStartPosition.CenterScreen
                                };
                                mesero.ShowDialog();
                                this.gIdMesero = mesero.Documento;
                                this.txtIdMesero.Text = this.gIdMesero + " - " + mesero.Nombres;
                                mesero.Dispose();
                            }
                        }
                    }
                    else
                    {
                        this.gIdMesero = this.gIdVendedor;
                    }
                }
                // Every route must leave a salesperson here; an empty one, for example after
                // closing the picker without choosing, stops the save.
                if (this.gIdMesero.Trim() == "")
                {
                    MessageBox.Show("Debe seleccionar un vendedor de la lista.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
                string strResultado = "";
                string idsede = "";
                // With no branch selected, an empty branch id is sent.
                if (this.cmbSede.SelectedValue != null)
                {
                    idsede = this.cmbSede.SelectedValue.ToString();
                }
                // A voided document skips both save branches entirely and the method returns true
                // without writing anything.
                if (!this.chkAnulado.Checked)
                {
                    if (this.chkespera.Checked)
                    {
                        // A held ticket is saved without payments. Several of the later arguments
                        // are passed as fixed zeros, empty strings or false.
                        strResultado = clsFacturacion.GuardarTicket(this.txtNumero.Text, "", this.chkAnulado.Checked, this.IdBodega, "", this.txtIdCliente.Text, this.txtNombreCliente.Text, this.gIdMesero, this.Totales_PorcDescuento, 0M, this.txtObservaciones.Text, this.IdCaja, table, this.dtmFechaVencimiento, this.dtmFecha, this.dtmFechaCreacion, this.strCodigoMesa, decimal.Parse("0"), this.IdUsuario, idsede, this.Totales_PorcentajePropina, this.chkTrasmitido.Checked, this.Totales_TotalUnidades, this.Totales_TotalAntesDescuento, this.Totales_TotalDescuento, this.Totales_ValorIVA, this.Totales_TotalImpoconsumo, this.Totales_TotalFactura, 0M, "", 0M, 0M, 0M, 0M, "", "", false, false, this.gCantidadClientes, this.Totales_TotalPropina, "", "", "", "", this.grescatada, this.Totales_IPC, this.Totales_ICUI, this.Totales_IBUA, this.gIdEstudiante);
                        this.txtNumero.Text = strResultado;
                        // The number returned by the ticket save becomes the form's number, and
                        // the ticket is reloaded from storage under it.
                        this.CargarFactura(this.txtNumero.Text);
                    }
                    else
                    {
                        // The total is recomputed from the lines and rounded to whole units with
                        // midpoints away from zero. For example, 10250.5 becomes 10251 and
                        // 10250.49 becomes 10250. That amount is what the payment dialog is asked
                        // to cover.
                        decimal totalfactura = this.Totalizar();
                        totalfactura = Math.Round(totalfactura, MidpointRounding.AwayFromZero);
                        drarolorFormasPagoPosBarDetalleP ip = new drarolorFormasPagoPosBarDetalleP(this.txtNumero.Text, "F", totalfactura, this.txtIdCliente.Text, table, this.Totales_PorcentajePropina, false, this.IdConsecutivo) {
                            StartPosition = FormStartPosition.CenterScreen
                        };
                        ip.BringToFront();
                        ip.ShowDialog();
                        // A null payment table means the payment dialog was closed without
                        // confirming, so nothing is saved.
                        if (ip.FormasPago == null)
                        {
                            ip.Dispose();
                            return false;
                        }
                        // The cash-register opening is checked only after payment is chosen. A
                        // register this user has not opened blocks the save, even though the
                        // payments were already entered.
                        if (clsCajas.CajaAperturaUsuarioAbierta(this.IdUsuario, this.IdCaja) == "NO")
                        {
                            MessageBox.Show(string.Format("EL usuario logueado en el sistema no ha realizado la apertura de caja , vaya al módulo de POS y realice la apertura de caja!", new object[0]), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return false;
                        }
                        // The sale normally uses the form's consecutive. It switches to the
                        // configured "idconsecutivo" only when all of these hold: there is exactly
                        // one payment row, its code is the fixed value checked here, the
                        // "consecutivopredeterminado" setting is "SI", the customer document
                        // equals the fixed document in the code, and the configured id is not
                        // empty.
                        string iDConsecutivo = this.IdConsecutivo;
                        if (ip.FormasPago.Rows.Count == 1)
                        {
                            if (ip.FormasPago.Rows[0]["Codigo"].ToString() == "10")
                            {
                                if (clsConfiguracion.SeleccionarValor("consecutivopredeterminado").Trim() == "SI")
                                {
                                    if (this.txtIdCliente.Text == "222222222222")
                                    {
                                        string consecutivopredeterminado = clsConfiguracion.SeleccionarValor("idconsecutivo").Trim();
                                        if (!string.IsNullOrEmpty(consecutivopredeterminado))
                                        {
                                            iDConsecutivo = consecutivopredeterminado;
                                        }
                                    }
                                }
                            }
                        }
                        // The consecutive's first row supplies the contingency flag, the range,
                        // the transmission flags and the resolution end date. An empty result
                        // throws and ends in the catch.
                        dtConsecutivos = clsConsecutivos.Seleccionar(iDConsecutivo);
                        bool contingencia = Convert.ToBoolean(dtConsecutivos.Rows[0]["Contingencia"]);
                        // This check and the expiry check below stop the save; the range check
                        // only warns the user.
                        if (!clsConsecutivos.ConsecutivoFacDisponible(iDConsecutivo))
                        {
                            MessageBox.Show("Señor usuario se ha superado el consecutivo de la resolución de facturación, por favor comuníquese con el administrador del sistema!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return false;
                        }
                        // Hasta and Actual are parsed as integers. For example, Actual 5001 with
                        // Hasta 5000 only shows the range warning, and the save continues.
                        // Non-numeric text throws into the catch.
                        string hasta = dtConsecutivos.Rows[0]["Hasta"].ToString().Trim();
                        string actual = dtConsecutivos.Rows[0]["Actual"].ToString().Trim();
                        // An empty transmitefe or fepos counts as false. Other text must be "True"
                        // or "False", in any case.
                        bool transmitefe = bool.Parse((dtConsecutivos.Rows[0]["transmitefe"].ToString() == "") ? "False" : dtConsecutivos.Rows[0]["transmitefe"].ToString());
                        bool fepos = bool.Parse((dtConsecutivos.Rows[0]["fepos"].ToString() == "") ? "False" : dtConsecutivos.Rows[0]["fepos"].ToString());
                        if (int.Parse(actual) > int.Parse(hasta))
                        {
                            MessageBox.Show(string.Format("Señor usuario se ha superado el rango de facturación, por favor comuníquese con el administrador del sistema!", new object[0]), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                        // Both dates become yyyyMMdd integers, so only the calendar day matters. A
                        // resolution ending today passes; one that ended yesterday yields a
                        // smaller number and stops the save.
                        if (!string.IsNullOrWhiteSpace(dtConsecutivos.Rows[0]["fechafinresolucion"].ToString()) && (int.Parse(DateTime.Parse(dtConsecutivos.Rows[0]["fechafinresolucion"].ToString()).ToString("yyyyMMdd")) < int.Parse(DateTime.Now.ToString("yyyyMMdd"))))
                        {
                            MessageBox.Show(string.Format("Señor usuario, la fecha de la resolución de facturación se encuentra vencida, por favor contacte a su contador para que genere una nueva resolución en la DIAN y posteriormente realice la configuración de la misma en el sistema.", new object[0]), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return false;
                        }
                        // The tip percentage, tip amount and invoice total are taken from the
                        // payment dialog and replace the form's values, so the saved totals match
                        // what was paid.
                        this.Totales_PorcentajePropina = ip.PorcentajePropina;
                        this.Totales_TotalPropina = ip.TotalValorPropina;
                        this.Totales_TotalFactura = ip.TotalFactura;
                        // The number as it stood before saving, which is empty for a new sale or
                        // the held ticket's number, is kept for printing the kitchen order after
                        // the save.
                        string idnumerofactura = this.txtNumero.Text;
                        string texto = "";
                        bool tieneDescuento = false;
                        bool mostrarPopUp = false;
                        // The justification prompt is enabled only when this setting is exactly
                        // "1". An empty value or any other value leaves it off.
                        string valor = clsConfiguracion.SeleccionarValor("observaciondescuento").Trim();
                        if (!(string.IsNullOrEmpty(valor) || (valor != "1")))
                        {
                            mostrarPopUp = true;
                        }
                        // A header discount percentage is enough. Otherwise the first line with a
                        // Descuento above zero marks the sale as discounted, and the loop stops
                        // there.
                        if (this.Totales_PorcDescuento > 0M)
                        {
                            tieneDescuento = true;
                        }
                        else
                        {
                            foreach (DataRow row in table.Rows)
                            {
                                if (Convert.ToDecimal(row["Descuento"]) > 0M)
                                {
                                    tieneDescuento = true;
                                    break;
                                }
                            }
                        }
                        if (tieneDescuento && mostrarPopUp)
                        {
                            drarolorInputBox box = new drarolorInputBox(this.Text, "Ingrese la justificación del descuento aplicado");
                            box.ShowDialog();
                            // An empty justification cancels the save before anything is written.
                            if (string.IsNullOrEmpty(box.Valor))
                            {
                                MessageBox.Show("Debe ingresar una justificación para el descuento aplicado.", "Advertencia", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                box.Dispose();
                                return false;
                            }
                            texto = box.Valor;
                            box.Dispose();
                        }
                        // The POS save receives the chosen consecutive and the payment table. It
                        // returns the new document number, or an empty string, which the code
                        // treats as failure.
                        strResultado = clsFacturacion.GuardarPOS(iDConsecutivo, "", this.txtNumero.Text, "", this.chkAnulado.Checked, this.IdBodega, "", this.txtIdCliente.Text, this.txtNombreCliente.Text, this.gIdMesero, this.Totales_PorcDescuento, 0M, this.txtObservaciones.Text, this.IdCaja, table, this.dtmFechaVencimiento, this.dtmFecha, this.dtmFechaCreacion, ip.FormasPago, this.strCodigoMesa, decimal.Parse("0"), "", 0M, null, this.IdUsuario, idsede, this.Totales_PorcentajePropina, this.chkTrasmitido.Checked, this.Totales_TotalUnidades, this.Totales_TotalAntesDescuento, this.Totales_TotalDescuento, this.Totales_ValorIVA, this.Totales_TotalImpoconsumo, this.Totales_TotalFactura, 0M, "", 0M, 0M, 0M, 0M, "", "", false, false, this.gCantidadClientes, this.Totales_TotalPropina, "", "", this.Totales_IPC, this.Totales_ICUI, this.Totales_IBUA, this.gIdEstudiante);
                        // The justification is written in a separate parameterized update keyed by
                        // the returned number. It happens only when the save produced a number and
                        // a justification was entered.
                        if ((tieneDescuento && mostrarPopUp) && (!string.IsNullOrEmpty(strResultado) && !string.IsNullOrEmpty(texto)))
                        {
                            using (clsAccesoDatos datos = new clsAccesoDatos())
                            {
                                datos.EjecutarComando("UPDATE Facturas1 SET ObservacionesDesc = @ObservacionesDesc WHERE Numero = @Numero", new SqlParameter[] { new SqlParameter("@ObservacionesDesc", SqlDbType.VarChar) { Value = texto }, new SqlParameter("@Numero", SqlDbType.VarChar) { Value = strResultado } });
                            }
                        }
                        // The payment dialog is disposed only here, after its payments and totals
                        // have been read for the save.
                        ip.Dispose();
                        if (strResultado == "")
                        {
                            return false;
                        }
                        this.txtNumero.Text = strResultado;
                        // A reprint record is saved under the new number and the user before any
                        // transmission or printing.
                        clsFacturacion.GuardarReimpresion(strResultado, this.IdUsuario);
                        // Electronic invoicing runs only outside contingency and when the
                        // api_comprobantes_url app setting is present. Errors inside it are shown
                        // but do not stop printing.
                        if ((!contingencia && !string.IsNullOrEmpty(ConfigurationManager.AppSettings["api_comprobantes_url"])))
                        {
							try {
                                string id_consecutivo_pedidos = clsConfiguracion.SeleccionarValor("idconsecutivo").Trim();
                                // For the configured default consecutive with transmitefe, only
                                // the CUFE and QR are generated, with no transmission. Other
                                // consecutives with fepos or transmitefe generate them and, when
                                // the result is not empty, transmit.
                                if (!contingencia && iDConsecutivo == id_consecutivo_pedidos && transmitefe)
                                {
                                    string cufe = GeneraCufeQR(strResultado);
                                }
                                else if ((fepos || transmitefe) && iDConsecutivo != clsConfiguracion.SeleccionarValor("idconsecutivo").Trim())
                                {
                                    string cufe = GeneraCufeQR(strResultado);
                                    if (!string.IsNullOrEmpty(cufe))
                                    {
                                        // Ejecutar de forma asíncrona sin detener el flujo de la interfaz
                                        Task.Run(() =>
                                        {
                                            try
                                            {
                                                // TrasmitirFE runs on a thread-pool thread while the
                                                // form carries on printing and closing. Anything it
                                                // does with controls happens off the UI thread.
                                                this.TrasmitirFE(strResultado);
                                            }
                                            catch (Exception ex)
                                            {
                                                // Manejo de errores en segundo plano (mostrar en el hilo principal)
                                                Control destino = (!this.IsDisposed && this.IsHandleCreated) ? (Control) this : ((Application.OpenForms.Count > 0) ? Application.OpenForms[0] : null);
                                                // Errors are shown on this form when it is still
                                                // alive with a handle. Otherwise they go to the
                                                // first open form, and when no form is open they are
                                                // not shown.
                                                if (destino != null)
                                                destino.BeginInvoke(new Action(() =>
                                                {
                                                    using (frmErrores errorForm = new frmErrores(ex))
                                                    {
                                                        errorForm.BringToFront();
                                                        errorForm.ShowDialog();
                                                    }
                                                }));
                                            }
                                        });
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                using (frmErrores errorForm = new frmErrores(ex))
                                {
                                    errorForm.BringToFront();
                                    errorForm.ShowDialog();
                                }
                            }
                        
                        }
                        // The invoice prints under the new number. The kitchen order prints under
                        // the number the sale had before this save.
                        this.ImprimirFactura(this.txtNumero.Text, true);
                        this.ImprimirComanda(idnumerofactura);
                        // Outside self-service the form closes and the tables screen opens, unless
                        // the account is being split. In self-service mode NuevaFactura prepares
                        // the same form for the next sale.
                        if (drarolorLogin.EsAutoServicio != "1")
                        {
                            this.Close();
                            if (!this.gsepararcuenta)
                            {
                                Form form;
                                if (drarolorLogin.MapaMesasActivo == "1")
                                {
                                    form = (Form) Activator.CreateInstance(null, "SELRAZO.Formularios.drarolorMapaMesas").Unwrap();
                                    if (General.ValidaFormAbierto(form))
                                    {
                                        form.BringToFront();
                                    }
                                    else
                                    {
                                        form.StartPosition = FormStartPosition.CenterScreen;
                                        form.BringToFront();
                                        form.Show();
                                    }
                                }
                                else
                                {
                                    form = (Form) Activator.CreateInstance(null, "SELRAZO.Formularios.drarolorCargarMesas").Unwrap();
                                    if (General.ValidaFormAbierto(form))
                                    {
                                        form.BringToFront();
                                    }
                                    else
                                    {
                                        form.StartPosition = FormStartPosition.CenterScreen;
                                        form.BringToFront();
                                        form.Show();
                                    }
                                }
                            }
                        }
                        else
                        {
                            this.NuevaFactura();
                        }
                    }
                }
                // Reached by voided, held and paid sales alike. A true result only means nothing
                // stopped the flow.
                return true;
            }
            catch (Exception exception)
            {
                frmErrores errores = new frmErrores(exception);
                errores.BringToFront();
                errores.ShowDialog(this);
                errores.Dispose();
                return false;
            }
            finally
            {
                // The finally block disposes the grid's DataTable and the consecutive table on
                // every exit, including each early return.
                table.Dispose();
                dtConsecutivos.Dispose();
            }
        }

        /// <summary>
        /// Runs the same validations as GuardarFactura and stores the sale only when it is marked
        /// as held. It returns true without saving when it is not held. Unlike GuardarFactura it
        /// does not reload the ticket after saving.
        /// </summary>
        public bool GuardarTicket()
        {
            DataTable table = new DataTable();
            try
            {
                if (this.IdConsecutivo == "")
                {
                    MessageBox.Show("Debe seleccionar un consecutivo para poder continuar la facturación!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
                if (!clsClientes.ExisteCliente(this.txtIdCliente.Text.Trim()))
                {
                    MessageBox.Show("Debe ingresar el documento del cliente.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    this.txtIdCliente.Focus();
                    return false;
                }
                table = (DataTable) this.grdDetalle.DataSource;
                if ((table.Rows.Count == 0) && !this.chkespera.Checked)
                {
                    MessageBox.Show("Debe ingresar almenos un artículo para facturar.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
                if (this.txtNumero.Text == "")
                {
                    this.dtmFecha = DateTime.Now;
                    this.dtmFechaCreacion = DateTime.Now;
                    this.dtmFechaVencimiento = DateTime.Now;
                    if (string.IsNullOrEmpty(this.gIdVendedor))
                    {
                        if (drarolorLogin.EsAutoServicio != "1")
                        {
                            if (drarolorLogin.PideMeseroEnFactura == "1")
                            {
                                drarolorSeleccionarMesero mesero = new drarolorSeleccionarMesero {
                                    StartPosition = FormStartPosition.CenterScreen
                                };
                                mesero.ShowDialog();
                                this.gIdMesero = mesero.Documento;
                                this.txtIdMesero.Text = this.gIdMesero + " - " + mesero.Nombres;
                                mesero.Dispose();
                            }
                        }
                    }
                    else
                    {
                        this.gIdMesero = this.gIdVendedor;
                    }
                }
                if (this.gIdMesero.Trim() == "")
                {
                    MessageBox.Show("Debe seleccionar un vendedor de la lista.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
                string strResultado = "";
                string idsede = "";
                if (this.cmbSede.SelectedValue != null)
                {
                    idsede = this.cmbSede.SelectedValue.ToString();
                }
                // Only the held-ticket save exists here. An unchecked chkespera, including a
                // voided sale, performs no write.
                if (this.chkespera.Checked)
                {
                    strResultado = clsFacturacion.GuardarTicket(this.txtNumero.Text, "", this.chkAnulado.Checked, this.IdBodega, "", this.txtIdCliente.Text, this.txtNombreCliente.Text, this.gIdMesero, this.Totales_PorcDescuento, 0M, this.txtObservaciones.Text, this.IdCaja, table, this.dtmFechaVencimiento, this.dtmFecha, this.dtmFechaCreacion, this.strCodigoMesa, decimal.Parse("0"), this.IdUsuario, idsede, this.Totales_PorcentajePropina, this.chkTrasmitido.Checked, this.Totales_TotalUnidades, this.Totales_TotalAntesDescuento, this.Totales_TotalDescuento, this.Totales_ValorIVA, this.Totales_TotalImpoconsumo, this.Totales_TotalFactura, 0M, "", 0M, 0M, 0M, 0M, "", "", false, false, this.gCantidadClientes, this.Totales_TotalPropina, "", "", "", "", this.grescatada, this.Totales_IPC, this.Totales_ICUI, this.Totales_IBUA, this.gIdEstudiante);
                    // The returned number becomes the form's number, so a later save updates the
                    // same ticket rather than creating a new one.
                    this.txtNumero.Text = strResultado;
                }
                return true;
            }
            catch (Exception exception)
            {
                frmErrores errores = new frmErrores(exception);
                errores.BringToFront();
                errores.ShowDialog(this);
                errores.Dispose();
                return false;
            }
            finally
            {
                // The finally block disposes the grid's DataTable on every exit, as in
                // GuardarFactura.
                table.Dispose();
            }
        }
    }
}
