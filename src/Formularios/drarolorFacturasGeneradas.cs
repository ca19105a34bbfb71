/*
 * Lists the invoices generated between two dates and shows the lines of the selected invoice in a
 * lower grid. From there the user can void an invoice, reprint one or all of the listed invoices,
 * view one as text on screen, or export the list to an xlsx file. Load fills the date editors,
 * configures the detail grid from a placeholder query, then calls configurargrid to load and
 * format the invoice grid; consultar later re-queries with whatever range the editors hold. The
 * focused row of vwFacturas drives every per-invoice action, and bd_Admin is passed to most data
 * and printing calls. Every handler catches exceptions and shows them in a modal frmErrores dialog
 * instead of letting them escape.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;
using DevExpress.Export;
using DevExpress.Export.Xl;
using DevExpress.Printing.ExportHelpers;

namespace SELRAZO.Formularios
{
    public partial class drarolorFacturasGeneradas : Form
    {
        #region Constructor
        /// <summary>
        /// Database identifier given by the caller and forwarded to most clsFacturacion,
        /// clsSeguridad, clsUsuario and General calls; an empty value also picks the plain company
        /// name for the title in the constructor.
        /// </summary>
        private string bd_Admin = "";

        /// <summary>
        /// Builds the controls, stores the database identifier and sets a title with the company
        /// name: looked up by bd_Admin when it is non-empty, otherwise taken from
        /// nombrecomercial(). The title is replaced by "Facturas generadas" when configurargrid or
        /// consultar succeeds.
        /// </summary>
        public drarolorFacturasGeneradas(string bd)
        {
            InitializeComponent();
            bd_Admin = bd;
            if (!string.IsNullOrEmpty(bd_Admin))
                this.Text = "FACTURAS GENERADAS - " + clsEmpresas.nombrecomercialrutabd(bd_Admin);
            else
                this.Text = "FACTURAS GENERADAS - " + clsEmpresas.nombrecomercial();
        }
        #endregion

        #region Eventos
        private void drarolorFacturasGeneradasP_Load(object sender, EventArgs e)
        {
            // The range starts at midnight today and ends at the current moment. The first
            // query, run from configurargrid at the end of Load, uses this range.
            dtmFechaInicio.DateTime = DateTime.Today;
            dtmFechaFin.DateTime = DateTime.Now;


            try
            {
                // Binds the detail grid to the result for the placeholder number "**NINGUNO**" so
                // the view builds its columns from the returned table before they are hidden and
                // formatted below; the indexers below return null for a column that is not in the
                // result, so any missing unguarded column throws, jumps to the catch and skips
                // configurargrid.
                grdDetalleFacturas.DataSource = clsFacturacion.SeleccionarDetalleAnular("**NINGUNO**", bd_Admin);

                vwDetalleFacturas.RowHeight = 20;
                vwDetalleFacturas.Appearance.Row.Font = new Font("Tahoma", 8);

                vwDetalleFacturas.Columns["ID"].Visible = false;
                vwDetalleFacturas.Columns["IdReferencia"].Visible = false;
           
                vwDetalleFacturas.Columns["Anulado"].Visible = false;
                vwDetalleFacturas.Columns["remision"].Visible = false;
                vwDetalleFacturas.Columns["pedido"].Visible = false;
                vwDetalleFacturas.Columns["idfuente"].Visible = false;
                vwDetalleFacturas.Columns["numordenservicio"].Visible = false;
                vwDetalleFacturas.Columns["oculto"].Visible = false;
                vwDetalleFacturas.Columns["imprimir"].Visible = false;
                vwDetalleFacturas.Columns["estado"].Visible = false;
                vwDetalleFacturas.Columns["idregistro"].Visible = false;
                vwDetalleFacturas.Columns["fechaenviocomanda"].Visible = false;
                vwDetalleFacturas.Columns["comandaenviada"].Visible = false;
                // These three columns may be absent from the result, so each is hidden only after
                // Contains confirms it; Contains(null) is false when the indexer finds no column
                // of that name.
                if (vwDetalleFacturas.Columns.Contains(vwDetalleFacturas.Columns["faltaseriales"]))
                    vwDetalleFacturas.Columns["faltaseriales"].Visible = false;
                if (vwDetalleFacturas.Columns.Contains(vwDetalleFacturas.Columns["descripunidad"]))
                    vwDetalleFacturas.Columns["descripunidad"].Visible = false;
                if (vwDetalleFacturas.Columns.Contains(vwDetalleFacturas.Columns["tipo"]))
                    vwDetalleFacturas.Columns["tipo"].Visible = false; 
                // Only the value "PELQ" keeps the seller columns visible; every other
                // point-of-sale type hides both Vendedor and idvendedor.
                switch (drarolorLogin.Tipo_TPV)
                {
                    case "PELQ"://PELUQUERÍAS
                        break;
                    default:
                        vwDetalleFacturas.Columns["Vendedor"].Visible = false;
                        vwDetalleFacturas.Columns["idvendedor"].Visible = false;

                        break;
                }

                vwDetalleFacturas.Columns["Descripcion"].Width = 250;
                vwDetalleFacturas.Columns["Numero"].Width = 120;
                vwDetalleFacturas.Columns["Valor"].Width = 110;
                vwDetalleFacturas.Columns["DevuelveInventario"].Width = 110;
                vwDetalleFacturas.Columns["DevuelveInventario"].Visible = false;

                vwDetalleFacturas.Columns["Valor"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                vwDetalleFacturas.Columns["Valor"].DisplayFormat.FormatString = "c2";

                vwDetalleFacturas.Columns["Cantidad"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                // Builds a currency format string from the configured inventory decimals; for
                // example NumDecimalInventario = 3 gives "c3", so a quantity of 2 is shown as
                // currency with three decimal places.
                vwDetalleFacturas.Columns["Cantidad"].DisplayFormat.FormatString = "c" + drarolorLogin.NumDecimalInventario.ToString();

                // Locks editing column by column, including Anulado, which is already hidden
                // above; the view itself is also set non-editable in InitializeComponent.
                vwDetalleFacturas.Columns["Numero"].OptionsColumn.AllowEdit = false;
                vwDetalleFacturas.Columns["Descripcion"].OptionsColumn.AllowEdit = false;
                vwDetalleFacturas.Columns["Valor"].OptionsColumn.AllowEdit = false;
                vwDetalleFacturas.Columns["Descuento"].OptionsColumn.AllowEdit = false;
                vwDetalleFacturas.Columns["Anulado"].OptionsColumn.AllowEdit = false;
                vwDetalleFacturas.Columns["Cantidad"].OptionsColumn.AllowEdit = false;
                vwDetalleFacturas.Columns["idvendedor"].OptionsColumn.AllowEdit = false;
                vwDetalleFacturas.Columns["Vendedor"].OptionsColumn.AllowEdit = false;

                // Runs last and inside the same try, so it loads the invoice list for the range
                // set at the top only when every detail-grid column step above has succeeded.
                configurargrid();
            }
            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }


        }

        /// <summary>
        /// Reloads the detail grid for whichever invoice row holds focus at click time; when the
        /// grid has no data row focused, GetDataRow yields null and nothing changes.
        /// </summary>
        private void grdFacturas_Click(object sender, EventArgs e)
        {
            DataRow row = null;
            try
            {
                row = vwFacturas.GetDataRow(vwFacturas.FocusedRowHandle);
                if (row == null) return;
                grdDetalleFacturas.DataSource = clsFacturacion.SeleccionarDetalleAnular(row["Numero"].ToString(), bd_Admin);

            }
            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
            finally
            {
                row = null;
            }
        }

        /// <summary>
        /// Enter reloads the detail of the focused invoice; the arrow keys move focus by hand and
        /// then reload the detail, so the lower grid follows keyboard navigation.
        /// </summary>
        private void grdFacturas_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                switch (e.KeyData)
                {
                    case Keys.Return:
                        cargardetalle();
                        break;
                    case Keys.Left:
                    case Keys.Up:
                    case Keys.Right:
                    case Keys.Down:
                        vwFacturas.PostEditor();

                        DataRow row = vwFacturas.GetDataRow(vwFacturas.FocusedRowHandle);
                        if (row == null) return;

                        switch (e.KeyData)
                        {
                            case Keys.Left:
                                // A hidden focused column has VisibleIndex -1, so focus first
                                // jumps to the first visible column before stepping left.
                                if (vwFacturas.FocusedColumn.VisibleIndex < 0) vwFacturas.FocusedColumn = vwFacturas.VisibleColumns[0];
                                // Steps one visible column left only when not already on the
                                // first; e.Handled is set so the grid does not also apply its own
                                // move, which would skip a column.
                                if (vwFacturas.FocusedColumn.VisibleIndex > 0)
                                {
                                    vwFacturas.FocusedColumn = vwFacturas.VisibleColumns[vwFacturas.FocusedColumn.VisibleIndex - 1];
                                    e.Handled = true;
                                }
                                break;
                            case Keys.Right:
                                if (vwFacturas.FocusedColumn.VisibleIndex < 0) vwFacturas.FocusedColumn = vwFacturas.VisibleColumns[0];
                                // Steps right only while there is a visible column after the
                                // current one; for 10 visible columns the last step lands on index
                                // 9.
                                if (vwFacturas.FocusedColumn.VisibleIndex > -1 && vwFacturas.FocusedColumn.VisibleIndex < vwFacturas.VisibleColumns.Count - 1)
                                {
                                    vwFacturas.FocusedColumn = vwFacturas.VisibleColumns[vwFacturas.FocusedColumn.VisibleIndex + 1];
                                    e.Handled = true;
                                }
                                break;
                            case Keys.Up:
                                // On the first row Up returns early, so cargardetalle is not
                                // called and the detail stays as it is.
                                if (vwFacturas.FocusedRowHandle <= 0) return;
                                vwFacturas.FocusedRowHandle = vwFacturas.GetRowHandle(vwFacturas.FocusedRowHandle - 1);
                                e.Handled = true;
                                break;
                            case Keys.Down:
                                // On the last row (RowCount - 1) Down returns early, again without
                                // reloading the detail.
                                if (vwFacturas.FocusedRowHandle == vwFacturas.RowCount - 1) return;
                                vwFacturas.FocusedRowHandle = vwFacturas.GetRowHandle(vwFacturas.FocusedRowHandle + 1);
                                e.Handled = true;
                                break;
                        }
                        cargardetalle();
                        break;
                }
            }
            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Voids the focused invoice after a chain of gates, each of which can stop it: open cash
        /// register, permission 25 or an administrator override, not already voided, not
        /// electronic, user confirmation and a non-empty reason. After saving it prints the invoice
        /// and refreshes both grids.
        /// </summary>
        private void btnAnular_Click(object sender, EventArgs e)
        {
            DataRow row = null;

            DataTable dtsqlAdmin = new DataTable();
            DataTable dtsql = new DataTable();
            DataTable dtpermisos = new DataTable();
            DataTable dtfacturadetalle = new DataTable();
            try
            {
                row = vwFacturas.GetDataRow(vwFacturas.FocusedRowHandle);
                if (row == null) return;

                // A non-empty FechaCierre means the cash session of the invoice was closed, so
                // voiding is refused; a DBNull value converts to "" and counts as open.
                if (row["FechaCierre"].ToString() != "")
                {
                    MessageBox.Show("No se pueden anular facturas de cajas cerradas, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // Looks up permission "25" for the logged-in user; no row at all means no
                // permission and the method ends.
                dtpermisos = clsSeguridad.ValidarPermisos("25", drarolorLogin.IdUsuario, bd_Admin);
                if (dtpermisos.Rows.Count == 0)
                {
                    MessageBox.Show("El administrador no le ha otorgado permisos para anular este documento.", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // A user whose IdGrupo is "1" skips the Anular check; for any other group only an
                // Anular value of "False" or empty forces the override below, and any other value
                // such as "True" lets the void proceed.
                if (dtpermisos.Rows[0]["IdGrupo"].ToString() != "1")
                {
                    switch (dtpermisos.Rows[0]["Anular"].ToString())
                    {
                        case "False":
                        case "":
                            MessageBox.Show("El administrador no le ha otorgado permisos para anular este documento.", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            // The override asks for another user's credentials; leaving the user
                            // ID or the password blank cancels without a message.
                            drarolorLogin2 drarolorLogin2 = new drarolorLogin2();
                            drarolorLogin2.ShowDialog();
                            if (drarolorLogin2.IdUsuario.Trim() == "")
                            {
                                drarolorLogin2.Dispose();
                                return;
                            }
                            if (drarolorLogin2.ClaveUsuario.Trim() == "")
                            {
                                drarolorLogin2.Dispose();
                                return;
                            }

                            // The credentials must match a user row, and that user's Grupo must be
                            // "1"; the override does not look at that user's Anular flag.
                            dtsql = clsSeguridad.ValidarUsuario(drarolorLogin2.IdUsuario, drarolorLogin2.ClaveUsuario, bd_Admin);
                            if (dtsql.Rows.Count == 0)
                            {
                                MessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                drarolorLogin2.Dispose();
                                return;
                            }
                            if (dtsql.Rows[0]["Grupo"].ToString() != "1")
                            {
                                MessageBox.Show("El Usuario no tiene suficientes permisos para este proceso, debe ser un usuario administrador, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                drarolorLogin2.Dispose();
                                return;
                            }
                            drarolorLogin2.Dispose();
                            break;
                    }
                }
                // The voided and electronic checks run after the permission step, so an override
                // login may be requested before the user learns the invoice cannot be voided.
                if (clsFacturacion.FacturaAnulada(row["Numero"].ToString(), bd_Admin))
                {
                    MessageBox.Show("La factura ya se encuentra anulada, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                if (clsFacturacion.FacturaElectronica(row["Numero"].ToString(), bd_Admin))
                {

                    MessageBox.Show(string.Format("La factura no se puede anular porque es una factura electronica, por favor verifique"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                if (MessageBox.Show(string.Format("¿Esta seguro de anular la factura {0} ?", row["Numero"].ToString()), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
                drarolorInputBox drarolorInputBox = new drarolorInputBox(this.Text, "Ingrese el motivo por el cual desea anular el documento");
                drarolorInputBox.ShowDialog();

                // Closing the input box with no reason, null or empty, cancels the void without
                // saving anything.
                if (drarolorInputBox.Valor == null || drarolorInputBox.Valor == "")
                {
                    drarolorInputBox.Dispose();
                    return;
                }
                string Observacion;
                // The saved note records the reason, the logged-in user as responsible, even when
                // another user authorized the override, and the current time; reason "R" by user
                // "U" gives "  Motivo de la Anulacion: R; Responsable: U; Fecha: " followed by the
                // current date and time.
                Observacion = "  Motivo de la Anulacion: " + drarolorInputBox.Valor.ToString() + "; Responsable: " + drarolorLogin.IdUsuario + "; Fecha: " + DateTime.Now;
                string mensaje;
                mensaje = "";
                mensaje = clsFacturacion.GuardarAnularFactura(row["Numero"].ToString(), true, Observacion, bd_Admin);
                // GuardarAnularFactura returns "OK" or throws into the catch below, so the print
                // and reload below run only after a saved void.
                if (mensaje == "OK")
                    MessageBox.Show("Factura anulada exitosamente.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);

                // Print format follows the ImpresoraFacturaTexto setting: "1" prints the full text
                // invoice, "3" the short text form, and any other value calls
                // General.ImprimirFactura with only the number.
                if (drarolorLogin.ImpresoraFacturaTexto == "1")
                    General.ImprimirFacturaTexto(row["Numero"].ToString(), bd_Admin, false);
                else
                {
                    if (drarolorLogin.ImpresoraFacturaTexto == "3")
                        General.ImprimirFacturaTextoCorta(row["Numero"].ToString(), bd_Admin);
                    else
                        General.ImprimirFactura(row["Numero"].ToString());
                }

                // Re-queries the list so the voided state shows, then reloads the detail for
                // whatever row is focused in the refreshed list.
                consultar();
                cargardetalle();

                drarolorInputBox.Dispose();
            }
            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
            finally
            {
                row = null;
                dtpermisos.Dispose();
                dtsql.Dispose();
                dtsqlAdmin.Dispose();
                dtfacturadetalle.Dispose();
            }
        }

        /// <summary>
        /// Reprints the focused invoice. When the logged-in user lacks reprint permission, another
        /// user must log in with valid credentials and also hold reprint permission; that override
        /// covers only this one print.
        /// </summary>
        private void btnCopiaFactura_Click(object sender, EventArgs e)
        {
            DataRow row = null;
            try
            {
                row = vwFacturas.GetDataRow(vwFacturas.FocusedRowHandle);
                if (row == null) return;
                if (!clsUsuario.reimprimirfacturaspos(drarolorLogin.IdUsuario, bd_Admin))
                {
                    MessageBox.Show("Señor usuario usted no tiene permisos para reimprimir facturas!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    drarolorLogin2 drarolorLogin2 = new drarolorLogin2();
                    drarolorLogin2.ShowDialog();
                    if (drarolorLogin2.IdUsuario.Trim() == "")
                    {
                        drarolorLogin2.Dispose();
                        return;
                    }
                    if (drarolorLogin2.ClaveUsuario.Trim() == "")
                    {
                        drarolorLogin2.Dispose();
                        return;
                    }

                    // ValidarUsuario returns no rows for a wrong user or password, which stops the
                    // reprint with a message.
                    DataTable dtsql = clsSeguridad.ValidarUsuario(drarolorLogin2.IdUsuario, drarolorLogin2.ClaveUsuario, bd_Admin);
                    if (dtsql.Rows.Count == 0)
                    {

                        MessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        drarolorLogin2.Dispose();
                        dtsql.Dispose();
                        return;
                    }
                    if (!clsUsuario.reimprimirfacturaspos(drarolorLogin2.IdUsuario, bd_Admin))
                    {
                        MessageBox.Show("Señor usuario usted no tiene permisos para reimprimir facturas!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        drarolorLogin2.Dispose();
                        dtsql.Dispose();
                        return;
                    }

                    drarolorLogin2.Dispose();
                    dtsql.Dispose();
                }
                // ImprimirFactura chooses between the short and the full text format.
                ImprimirFactura(row["Numero"].ToString());

            }
            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
            finally
            {
                row = null;

            }
        }

        /// <summary>
        /// Re-queries the invoice list with the dates now in the editors.
        /// </summary>
        private void btnconsultar_Click(object sender, EventArgs e)
        {
            consultar();
        }

        /// <summary>
        /// KeyPreview is set on the form, so this runs for keys pressed in any child control before
        /// that control's own handler: F5 re-queries, Escape closes the form, and the arrow keys
        /// move focus to the invoice view.
        /// </summary>
        private void drarolorFacturasGeneradasP_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                switch (e.KeyData)
                {
                    case Keys.F5:
                        consultar();
                        break;
                    case Keys.Escape:
                        Close();
                        break;
                    case Keys.Left:
                    case Keys.Up:
                    case Keys.Right:
                    case Keys.Down:
                        vwFacturas.Focus();
                        vwFacturas.PostEditor();
                        break;
                }
            }
            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
        }
        #endregion
        #region Metodos

        /// <summary>
        /// Replaces the invoice grid data for the current date range and resets the title; the
        /// detail grid keeps showing the previously loaded invoice until a row is clicked or
        /// navigated to.
        /// </summary>
        private void consultar()
        {
            try
            {
                grdFacturas.DataSource = clsFacturacion.SeleccionarFacturasGeneradas(dtmFechaInicio.DateTime, dtmFechaFin.DateTime, bd_Admin);
                this.Text = "Facturas generadas";
            }
            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
        }
        #endregion

        #region Funciones
        /// <summary>
        /// Loads the payment methods and the invoice list, then sets widths, captions and display
        /// formats on the invoice view. Any fixed column named here that is missing from the result
        /// throws, and the catch skips the rest of the formatting and the title change.
        /// </summary>
        private void configurargrid()
        {
            DataTable DtMedios = new DataTable();
            try
            {
                // This payment-method query is the only data call in the form made without
                // bd_Admin.
                DtMedios = clsMediosPago.ConsultarMediosPagos();
                grdFacturas.DataSource = clsFacturacion.SeleccionarFacturasGeneradas(dtmFechaInicio.DateTime, dtmFechaFin.DateTime, bd_Admin);

                vwFacturas.Columns["numeroticket"].Visible = false;
                vwFacturas.Columns["Numero"].Width = 60;
                vwFacturas.Columns["Mesa"].Width = 50;
                vwFacturas.Columns["Caja"].Width = 50;
                vwFacturas.Columns["Anulado"].Width = 60;
                vwFacturas.Columns["Nit"].Width = 60;
                vwFacturas.Columns["Vale"].Width = 50;
                vwFacturas.Columns["NumeroCajaApertura"].Width = 90;
                vwFacturas.Columns["NumeroCajaApertura"].Caption = "Numero Apertura";
                vwFacturas.Columns["Fecha"].Width = 100;
                vwFacturas.Columns["Fecha"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                vwFacturas.Columns["Fecha"].DisplayFormat.FormatString = "yyyy-MM-dd HH:mm";
                vwFacturas.Columns["FechaApertura"].Width = 100;
                vwFacturas.Columns["FechaApertura"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                vwFacturas.Columns["FechaApertura"].DisplayFormat.FormatString = "yyyy-MM-dd HH:mm";
                vwFacturas.Columns["FechaCierre"].Width = 100;
                vwFacturas.Columns["FechaCierre"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                vwFacturas.Columns["FechaCierre"].DisplayFormat.FormatString = "yyyy-MM-dd HH:mm";
                vwFacturas.RowHeight = 20;
                vwFacturas.Appearance.Row.Font = new Font("Tahoma", 8);
                vwFacturas.Columns["Total"].Width = 90;
                vwFacturas.Columns["Total"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                // "c0" shows the value as currency with no decimals, so 15000.6 is displayed
                // rounded to 15001 with the currency symbol.
                vwFacturas.Columns["Total"].DisplayFormat.FormatString = "c0";
                vwFacturas.Columns["TotalIVA"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                vwFacturas.Columns["TotalIVA"].DisplayFormat.FormatString = "c0";
                vwFacturas.Columns["TotalImpoconsumo"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                vwFacturas.Columns["TotalImpoconsumo"].DisplayFormat.FormatString = "c0";
                vwFacturas.Columns["TotalPropina"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                vwFacturas.Columns["TotalPropina"].DisplayFormat.FormatString = "c0";
                vwFacturas.Columns["TotalDescuento"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                vwFacturas.Columns["TotalDescuento"].DisplayFormat.FormatString = "c0";
                vwFacturas.Columns["TotalDescuento"].Width = 90;


                // Each payment method's description with spaces removed is taken as a column name,
                // for example "Tarjeta Credito" becomes "TarjetaCredito"; only methods whose
                // column exists in the result are widened and formatted as currency.
                for (int i = 0; i < DtMedios.Rows.Count; i++)
                {
                    if (vwFacturas.Columns.Contains(vwFacturas.Columns[DtMedios.Rows[i]["descripcion"].ToString().Replace(" ", "")]))
                    {
                        vwFacturas.Columns[DtMedios.Rows[i]["descripcion"].ToString().Replace(" ", "")].Width = 90;
                        vwFacturas.Columns[DtMedios.Rows[i]["descripcion"].ToString().Replace(" ", "")].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                        vwFacturas.Columns[DtMedios.Rows[i]["descripcion"].ToString().Replace(" ", "")].DisplayFormat.FormatString = "c0";
                    }


                }
                this.Text = "Facturas generadas";

            }
            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
            finally
            {
            }
        }
        /// <summary>
        /// Shows the lines of the focused invoice in the lower grid. It has no try block of its
        /// own, so errors reach the catch of the handler that called it.
        /// </summary>
        private void cargardetalle()
        {
            DataRow row = null;
            row = vwFacturas.GetDataRow(vwFacturas.FocusedRowHandle);
            if (row == null) return;


            grdDetalleFacturas.DataSource = clsFacturacion.SeleccionarDetalleAnular(row["Numero"].ToString(), bd_Admin);
        }

        /// <summary>
        /// Prints one invoice as text: the setting "3" selects the short form, and any other value,
        /// including "1", selects the full form with false as the last argument.
        /// </summary>
        private void ImprimirFactura(string Numero)
        {
            if (drarolorLogin.ImpresoraFacturaTexto == "3")
                General.ImprimirFacturaTextoCorta(Numero, bd_Admin);
            else
                General.ImprimirFacturaTexto(Numero, bd_Admin, false);
        }
        /// <summary>
        /// Exports the invoice grid to an .xlsx file chosen by the user and opens it with the
        /// default program for that file type. An empty grid exports nothing.
        /// </summary>
        private void btnExportarExcel_Click(object sender, EventArgs e)
        {
            try
            {

                if (vwFacturas.RowCount == 0) return;

                // DefaultExportType is a static DevExpress setting, so choosing data-aware export
                // here also applies to later exports anywhere in the process.
                DevExpress.Export.ExportSettings.DefaultExportType = DevExpress.Export.ExportType.DataAware;
                DevExpress.XtraPrinting.XlsxExportOptionsEx options = new DevExpress.XtraPrinting.XlsxExportOptionsEx();
                // The header handler runs during ExportToXlsx and writes the company and
                // date-range block above the exported rows.
                options.CustomizeSheetHeader += options_CustomizeSheetHeader;
                this.sfdRuta.Filter = "Archivos Excel | *.xlsx";
                this.sfdRuta.FileName = "FacturasGeneradas";
                if (this.sfdRuta.ShowDialog() == DialogResult.OK)
                {

                    grdFacturas.ExportToXlsx(sfdRuta.FileName, options);
                    System.Diagnostics.Process.Start(sfdRuta.FileName);

                }


            }
            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
        }
        /// <summary>
        /// Writes a title block at the top of the sheet: company data from the database, a title
        /// line and the start and end dates, in one bold cell centered horizontally and aligned to
        /// the top.
        /// </summary>
        void options_CustomizeSheetHeader(ContextEventArgs e)
        {
            try
            {
                string texto = clsEmpresas.SeleccionarDatosEmpresas(bd_Admin);
                texto = texto + "Facturas generadas " + Environment.NewLine;
                texto = texto + "Fecha inicio: " + this.dtmFechaInicio.DateTime + Environment.NewLine;
                texto = texto + "Fecha fin: " + this.dtmFechaFin.DateTime + Environment.NewLine;
                CellObject rowObj = new CellObject();
                rowObj.Value = texto;
                XlFormattingObject formating = new XlFormattingObject();
                formating.Font = new XlCellFont() { Bold = true, Size = 12 };
                formating.Alignment = new DevExpress.Export.Xl.XlCellAlignment()
                {
                    HorizontalAlignment = DevExpress.Export.Xl.XlHorizontalAlignment.Center,
                    VerticalAlignment = DevExpress.Export.Xl.XlVerticalAlignment.Top
                };
                rowObj.Formatting = formating;
                // Adds the text row and then an empty row, so the merge below spans two rows.
                e.ExportContext.AddRow(rowObj);
                e.ExportContext.AddRow();
                // Merges from column 0, row 0 to the last column of the bound DataTable, row 1;
                // with 20 columns the range is (0,0) to (19,1). The count includes hidden columns
                // such as numeroticket, not only the exported ones.
                e.ExportContext.MergeCells(
                 new XlCellRange(new XlCellPosition(0, 0), new XlCellPosition(((DataTable)grdFacturas.DataSource).Columns.Count - 1, 1)));
            }
            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
        }

        private void btnExportarPDF_Click(object sender, EventArgs e)
        {
            try
            {

                if (vwFacturas.RowCount == 0) return;

                this.sfdRuta.Filter = "Pdf Files|*.pdf";
                sfdRuta.FileName = "FacturasGeneradas";
                if (this.sfdRuta.ShowDialog() == DialogResult.OK)
                    grdFacturas.ExportToPdf(sfdRuta.FileName);

            }
            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
        }

        /// <summary>
        /// Prints every listed invoice after the same reprint permission gate as
        /// btnCopiaFactura_Click and a confirmation prompt.
        /// </summary>
        private void btnImprimirTodas_Click(object sender, EventArgs e)
        {
            try
            {
                DataRow row = null;

                if (!clsUsuario.reimprimirfacturaspos(drarolorLogin.IdUsuario, bd_Admin))
                {
                    MessageBox.Show("Señor usuario usted no tiene permisos para reimprimir facturas!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    drarolorLogin2 drarolorLogin2 = new drarolorLogin2();
                    drarolorLogin2.ShowDialog();
                    if (drarolorLogin2.IdUsuario.Trim() == "")
                    {
                        drarolorLogin2.Dispose();
                        return;
                    }
                    if (drarolorLogin2.ClaveUsuario.Trim() == "")
                    {
                        drarolorLogin2.Dispose();
                        return;
                    }

                    DataTable dtsql = clsSeguridad.ValidarUsuario(drarolorLogin2.IdUsuario, drarolorLogin2.ClaveUsuario, bd_Admin);
                    if (dtsql.Rows.Count == 0)
                    {

                        MessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        drarolorLogin2.Dispose();
                        dtsql.Dispose();
                        return;
                    }
                    if (!clsUsuario.reimprimirfacturaspos(drarolorLogin2.IdUsuario, bd_Admin))
                    {
                        MessageBox.Show("Señor usuario usted no tiene permisos para reimprimir facturas!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        drarolorLogin2.Dispose();
                        dtsql.Dispose();
                        return;
                    }

                    drarolorLogin2.Dispose();
                    dtsql.Dispose();
                }

                if (MessageBox.Show(string.Format("¿Esta seguro de imprimir todas las facturas seleccionada?"), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;

                // DataRowCount counts data rows only, and GetRowHandle(i) walks them in the order
                // the view shows; an exception while printing one invoice stops the loop, so the
                // later invoices are not printed.
                for (int i = 0; i < vwFacturas.DataRowCount; i++)
                {
                    row = vwFacturas.GetDataRow(vwFacturas.GetRowHandle(i));
                    ImprimirFactura(row["Numero"].ToString());
                }
            }
            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }

        }

        /// <summary>
        /// Shows the focused invoice as text in a modal window: ImprimirFacturaTexto is called with
        /// true and the text it returns is passed to drarolorFacturaEnPantalla. The full text
        /// format is always used here, whatever the ImpresoraFacturaTexto setting.
        /// </summary>
        private void btnEnPantalla_Click(object sender, EventArgs e)
        {
            try
            {
                DataRow row = vwFacturas.GetDataRow(vwFacturas.FocusedRowHandle);
                if (row == null) return;
                string texto = General.ImprimirFacturaTexto(row["Numero"].ToString(), bd_Admin, true);
                drarolorFacturaEnPantalla frm = new drarolorFacturaEnPantalla(texto);
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.BringToFront();
                frm.ShowDialog();
            }
            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
        }
        #endregion


    }
}
