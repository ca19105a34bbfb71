/*
 * Handles the ribbon buttons of the quotation form and the helpers behind them. txtNumero holds
 * the current quotation number and IdConsecutivo its numbering sequence. The navigation buttons
 * ask clsCotizaciones for a number in that sequence, and CargarCotizacion then fills every control
 * from the stored header and detail rows. Edit and void first check the user's permission row for
 * the form's Tag, and may ask for administrator credentials. Voiding and saving go through
 * GuardarCotizacion, which validates the form and then locks it again. Email runs three queries
 * into an RDLC report, renders it to a PDF in a temp folder and passes that path to
 * General.EnviarCorreo.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.Data;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraSplashScreen;
using SELRAZO.ReglasNegocio;
using System.IO;
using System.Configuration;
using System.Data.SqlClient;
using Microsoft.Reporting.WinForms;

namespace SELRAZO.Formularios
{
    public partial class drarolorCotizacion : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        //---------------------------------programando el boton editar------------------//
        private void bbEditar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Permissions are read for this form's Tag and the logged-in user. With no row the
            // user has no permission record, so editing stops. A user whose IdGrupo is "1" skips
            // the flag check and goes straight to the document checks.
            try
            {
                DataTable dt = clsSeguridad.ValidarPermisos(Tag.ToString(), drarolorLogin.IdUsuario);
                if (dt.Rows.Count == 0)
                {
                    MessageBox.Show("El administrador no le ha otorgado permisos para editar este documento.", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else if (dt.Rows[0]["IdGrupo"].ToString() != "1")
                {
                    // The Editar flag is compared as text. "False" or an empty value, as a
                    // database null gives through ToString, leads to the override below. "True" or
                    // any other value falls through with no prompt.
                    switch (dt.Rows[0]["Editar"].ToString())
                    {
                        case "False":
                        case "":
                            MessageBox.Show("El administrador no le ha otorgado permisos para editar este documento.", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            // Override: a second login dialog asks for other credentials. A blank
                            // user or password returns silently. The entered user must exist and
                            // have Grupo "1", and only then does the switch break and editing
                            // continue.
                            drarolorLogin2 form = new drarolorLogin2();
                            form.ShowDialog();
                            if (form.IdUsuario == "") return;
                            if (form.ClaveUsuario == "") return;
                            DataTable dtu = clsSeguridad.ValidarUsuario(form.IdUsuario, form.ClaveUsuario);
                            if (dtu.Rows.Count == 0)
                            {
                                MessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            if (dtu.Rows[0]["Grupo"].ToString() != "1")
                            {
                                MessageBox.Show("El Usuario no tiene suficientes permisos para este proceso, debe ser un usuario administrador, por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            break;
                    }
                }
                // Even with permission, a quotation must be loaded and must not be voided before
                // the form unlocks.
                if (txtNumero.Text.Trim() == "")
                {
                    MessageBox.Show("Debe seleccionar primero una cotización para editarla!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (this.chkAnulado.Checked)
                {
                    MessageBox.Show("No se puede editar una cotización anulada", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The warehouse combo stays disabled while editing. BloquearControles(false) and
                // BloqueaMenu(true) are the reverse of the calls made after a save or a cancel.
                this.cmbIdBodega.Enabled = false;
                BloquearControles(false);
                BloqueaMenu(true);
            }
            catch (Exception ex)
            {
                // Any exception is shown modally in frmErrores, which is disposed once closed.
                // Every handler in this class follows this pattern.
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
        }

        //---------------------------------programando el boton cancelar------------------//
        private void bbCancelar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // Cancel throws away on-screen edits. If the number exists it is reloaded from the
                // store, otherwise CargarCotizacion gets the placeholder "*NINGUNO*". Both
                // branches then lock the controls and restore the menu.
                DataTable dt = clsCotizaciones.Seleccionar(txtNumero.Text);
                if (dt.Rows.Count == 0)
                {
                    CargarCotizacion("*NINGUNO*");
                    BloquearControles(true);
                    BloqueaMenu(false);
                    return;
                }
                CargarCotizacion(txtNumero.Text);
                BloquearControles(true);
                BloqueaMenu(false);
            }
            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
        }

        //---------------------------------programando el boton primero------------------//
        private void bbPrimero_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // int.Parse throws on an empty or non-numeric IdConsecutivo, and the catch below
                // reports it. With no first record in the sequence, the form is left as it is.
                DataTable dt = clsCotizaciones.SeleccionarPrimerRegistroConsecutivo(int.Parse(IdConsecutivo));
                if (dt.Rows.Count == 0) return;
                // Subtotals are cleared and txtTasaCambio is reset before loading.
                // CargarCotizacion never writes txtTasaCambio, so without this reset the previous
                // quotation's value would stay.
                LimpiarControlesSubtotales();
                txtTasaCambio.Text = "0";
                txtNumero.Text = dt.Rows[0]["Numero"].ToString();
                CargarCotizacion(txtNumero.Text);
            }
            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
        }

        //---------------------------------programando el boton anterior------------------//
        private void bbAnterior_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // The previous record is found relative to the number now in txtNumero, within the
                // current sequence. On the first record nothing comes back and the form does not
                // change.
                DataTable dt = clsCotizaciones.SeleccionarAnteriorRegistroConsecutivo(txtNumero.Text, int.Parse(IdConsecutivo));
                if (dt.Rows.Count == 0) return;
                LimpiarControlesSubtotales();
                txtTasaCambio.Text = "0";
                txtNumero.Text = dt.Rows[0]["Numero"].ToString();
                CargarCotizacion(txtNumero.Text);
            }
            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
        }

        //---------------------------------programando el boton siguiente------------------//
        private void bbSiguiente_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // The next record is found relative to txtNumero. On the last record no row comes
                // back and the handler returns with the form unchanged.
                DataTable dt = clsCotizaciones.SeleccionarSiguienteRegistroConsecutivo(txtNumero.Text, int.Parse(IdConsecutivo));
                if (dt.Rows.Count == 0) return;
                LimpiarControlesSubtotales();
                txtTasaCambio.Text = "0";
                txtNumero.Text = dt.Rows[0]["Numero"].ToString();
                CargarCotizacion(txtNumero.Text);
            }
            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
        }

        //---------------------------------programando el boton ultimo------------------//
        private void bbUltimo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // Jumps to the highest record of the current sequence, with the same reset of
                // subtotals and exchange rate as the other navigation buttons.
                DataTable dt = clsCotizaciones.SeleccionarUltimoRegistroConsecutivo(int.Parse(IdConsecutivo));
                if (dt.Rows.Count == 0) return;
                LimpiarControlesSubtotales();
                txtTasaCambio.Text = "0";
                txtNumero.Text = dt.Rows[0]["Numero"].ToString();
                CargarCotizacion(txtNumero.Text);
            }
            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
        }

        //---------------------------------------programando boton anular---------------------------//
        private void bbAnular_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {

                // This is the same permission pattern as editing, but it reads the Anular flag. An
                // administrator override lets a non-administrator continue.
                DataTable dt = clsSeguridad.ValidarPermisos(Tag.ToString(), drarolorLogin.IdUsuario);
                if (dt.Rows.Count == 0)
                {
                    MessageBox.Show("El administrador no le ha otorgado permisos para anular este documento.", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else if (dt.Rows[0]["IdGrupo"].ToString() != "1")
                {
                    switch (dt.Rows[0]["Anular"].ToString())
                    {
                        case "False":
                        case "":
                            MessageBox.Show("El administrador no le ha otorgado permisos para anular este documento.", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            drarolorLogin2 form = new drarolorLogin2();
                            form.ShowDialog();
                            if (form.IdUsuario == "") return;
                            if (form.ClaveUsuario == "") return;
                            DataTable dtu = clsSeguridad.ValidarUsuario(form.IdUsuario, form.ClaveUsuario);
                            if (dtu.Rows.Count == 0)
                            {
                                MessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            if (dtu.Rows[0]["Grupo"].ToString() != "1")
                            {
                                MessageBox.Show("El Usuario no tiene suficientes permisos para este proceso, debe ser un usuario administrador, por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            break;
                    }
                }

                // A quotation already voided is refused. Otherwise the user must confirm, then
                // give a reason.
                if (chkAnulado.Checked)
                {
                    MessageBox.Show("La cotización ya se encuentra anulada!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (MessageBox.Show(string.Format("¿Desea anular la cotización {0} ?", txtNumero.Text), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;
                drarolorInputBox fInputBox = new drarolorInputBox(this.Text, "Ingrese el motivo por el cual desea anular el documento");
                fInputBox.ShowDialog();
                // A cancelled or empty reason returns before anything on the form changes.
                if (fInputBox.Valor == null || fInputBox.Valor == "") return;
                // The reason is appended directly, with no separator. For example, observations
                // "Urgente" plus reason "Error" become "UrgenteError".
                txtObservaciones.Text += fInputBox.Valor.ToString();
                // The void is stored by the normal save path, which sends chkAnulado.Checked to
                // clsCotizaciones.Guardar together with the updated observations.
                chkAnulado.Checked = true;
                GuardarCotizacion();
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
        /// Printing goes through ImprimirCotizacion, which opens the report form for the current
        /// number.
        /// </summary>
        private void bbImprimir_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ImprimirCotizacion();
        }

        private void bbCorreo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The viewer, connection, adapter and tables are created before the try, so the
            // finally block can dispose them even on the early returns below.
            ReportViewer reportViewer1 = new ReportViewer();
            SqlConnection con = new SqlConnection();
            SqlDataAdapter cmd = new SqlDataAdapter();
            DataTable dtInfoEmpresa = new DataTable();
            DataTable dtVenta = new DataTable();
            DataTable dtEncabezado = new DataTable();
            string pRutaExe = "";
            string RutaBase = "";

            try
            {
                // No email is sent without a number or for a voided quotation. The return is
                // silent, but the finally block still runs.
                if (txtNumero.Text == "") return;
                if (chkAnulado.Checked) return;
                // The connection string named "globalConexion" comes from the application
                // configuration file.
                con.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                con.Open();
                cmd.SelectCommand = new SqlCommand();
                cmd.SelectCommand.Connection = con;
                reportViewer1.LocalReport.DataSources.Clear();
                // The company logo column gets a 'file:' prefix so the report can load it as an
                // external image, which works only because EnableExternalImages is set further
                // down.
                cmd.SelectCommand.CommandText = "SELECT Nit, RazonSocial, NombreComercial, Direccion, Telefono, Celular, 'file:' + Logo as Logo, email, TipoEmpresa FROM InformacionEmpresa";
                cmd.Fill(dtInfoEmpresa);
                // One adapter and one command serve all three queries. Parameters are cleared
                // after each fill, so @numero is never added twice.
                cmd.SelectCommand.Parameters.Clear();
                // The data source names "InformacionEmpresa", "DataSet2" and "DataSet1" must match
                // the datasets defined in Cotizacion.rdlc.
                ReportDataSource reportDataSource0 = new ReportDataSource("InformacionEmpresa", dtInfoEmpresa);
                reportViewer1.LocalReport.DataSources.Add(reportDataSource0);

                // The header uses inner joins with sellers and customers. If either is missing,
                // the header table comes back empty.
                cmd.SelectCommand.CommandText = @"SELECT Vendedores.Nombres AS vendedor, 
                                                    Cotizaciones1.Nit, 
                                                    Clientes.Nombres AS Cliente, 
                                                    Clientes.Telefono, 
                                                    Clientes.Direccion, 
                                                    Clientes.Contacto, 
                                                    Cotizaciones1.Descuento, 
                                                    Cotizaciones1.FechaCreacion, 
                                                    Cotizaciones1.Observaciones, 
                                                    Cotizaciones1.TRM, 
                                                    Cotizaciones1.Flete
                                             FROM Cotizaciones1 
                                             INNER JOIN Vendedores ON Cotizaciones1.Vendedor = Vendedores.IdVendedor 
                                             INNER JOIN Clientes ON Cotizaciones1.Nit = Clientes.IdCliente  
                                             WHERE (Cotizaciones1.Numero = @numero)";
                cmd.SelectCommand.Parameters.AddWithValue("@numero", txtNumero.Text);
                cmd.Fill(dtEncabezado);
                cmd.SelectCommand.Parameters.Clear();
                ReportDataSource reportDataSource3 = new ReportDataSource("DataSet2", dtEncabezado);
                reportViewer1.LocalReport.DataSources.Add(reportDataSource3);

                // Line prices are stored with IVA included, and the base is recovered by dividing
                // by 1 + IVA/100. For example, Valor 119 with IVA 19 gives ValorSinIVA 100. With
                // Cantidad 2 and Descuento 10, ValorBase is 200, ValorDescuento 20, valorbasedesc
                // 180, ValorIva 34.2 and total 238 - 23.8 = 214.2. Voided quotations return no
                // lines, and voided lines are left out.
                cmd.SelectCommand.CommandText = @"SELECT f2.IdReferencia, 
                                                    f2.Descripcion, 
                                                    f2.Cantidad, 
                                                    f2.Valor, 
                                                    f1.Descuento AS DescDocumento, 
                                                    f2.Descuento, 
                                                    f2.IVA, 
                                                    (f2.Valor / ((f2.IVA / 100)+1)) AS ValorSinIVA, 
                                                    ((f2.Valor * f2.Cantidad) / ((f2.IVA / 100)+1)) AS ValorBase, 
                                                    (((f2.Valor * f2.Cantidad) / ((f2.IVA / 100)+1)*(f2.Descuento/100))) as ValorDescuento,
                                                    (((f2.Valor * f2.Cantidad) / ((f2.IVA / 100)+1))-(((f2.Valor * f2.Cantidad) / ((f2.IVA / 100)+1)*(f2.Descuento/100)))) as valorbasedesc,
                                                    (((f2.Valor * f2.Cantidad) / ((f2.IVA / 100)+1))-(((f2.Valor * f2.Cantidad) / ((f2.IVA / 100)+1)*(f2.Descuento/100))))*(f2.IVA / 100) as ValorIva,
                                                    (f2.Cantidad *(f2.Valor / ((f2.IVA / 100)+1))) AS subtotal,
                                                    (f2.Cantidad * f2.Valor) - ((f2.Cantidad * f2.Valor) * (f2.Descuento / 100)) AS total, 
                                                    '3' as TipoRef, 
                                                    CAST(f1.moneda as varchar) as moneda
                                             FROM Cotizaciones1 AS f1 
                                             INNER JOIN Cotizaciones2 AS f2 ON f1.Numero = f2.Numero 
                                             INNER JOIN referencias r ON r.IdReferencia = f2.IdReferencia           
                                             WHERE f1.Numero = @numero and f1.Anulado = 0 and f2.Anulado = 0";
                cmd.SelectCommand.Parameters.AddWithValue("@numero", txtNumero.Text);
                cmd.Fill(dtVenta);
                cmd.SelectCommand.Parameters.Clear();
                ReportDataSource reportDataSource2 = new ReportDataSource("DataSet1", dtVenta);
                reportViewer1.LocalReport.DataSources.Add(reportDataSource2);

                // The report definition is loaded from the executable's folder, so Cotizacion.rdlc
                // must be deployed next to it.
                pRutaExe = AppDomain.CurrentDomain.BaseDirectory;
                RutaBase = Path.Combine(pRutaExe, "Cotizacion.rdlc");
                reportViewer1.LocalReport.ReportPath = RutaBase;
                reportViewer1.LocalReport.EnableExternalImages = true;
                reportViewer1.ShowParameterPrompts = true;
                // The report must declare a parameter named "numero", or SetParameters throws.
                ReportParameter p1 = new ReportParameter("numero", txtNumero.Text);
                reportViewer1.LocalReport.SetParameters(p1);
                reportViewer1.RefreshReport();

                Warning[] warnings;
                string[] streamIds;
                string mimeType, encoding, extension;
                // A new GUID names the PDF, so repeated sends never overwrite an earlier file.
                string guid = System.Guid.NewGuid().ToString();

                // The report is rendered in memory to PDF bytes. Warnings and stream ids are
                // returned but not used.
                var bytes = reportViewer1.LocalReport.Render("PDF", null, out mimeType, out encoding, out extension, out streamIds, out warnings);
                // The file goes into a "temp" subfolder of the executable's folder. FileStream
                // does not create folders, so a missing folder throws and the error form reports
                // it.
                string _filename = System.IO.Path.Combine(pRutaExe + "temp\\", guid + ".pdf");
                using (var fs = new System.IO.FileStream(_filename, FileMode.Create))
                {
                    fs.Write(bytes, 0, bytes.Length);
                    fs.Close();
                }

                // The attachment path passed here is built separately from _filename, with a
                // doubled backslash before the file name, which Windows path parsing accepts. The
                // boolean result of EnviarCorreo chooses the success or warning message.
                if (General.EnviarCorreo(txtNumero.Text, txtIdCliente.Text, "COTIZACION", "C", pRutaExe + "temp\\\\" + guid + ".pdf"))
                    MessageBox.Show("El correo se ha enviado correctamente!", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                    MessageBox.Show("El correo no se envió correctamente, por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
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
                // Whatever the outcome, the adapter, connection and tables are released. The PDF
                // in temp is not deleted here.
                cmd.Dispose();
                con.Close();
                con.Dispose();
                dtInfoEmpresa.Dispose();
                dtVenta.Dispose();
                dtEncabezado.Dispose();
            }
        }

        //---------------------------------programando el boton cerrar------------------//
        private void bbCerrar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Closing the form ends the quotation session. There is no prompt about unsaved edits.
            this.Close();
        }

        private void bbAyuda_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The help form gets the form's Tag and opens without blocking, so it can stay open
            // beside the quotation.
            drarolorCapacitacion Ayuda = new drarolorCapacitacion(Tag.ToString());
            Ayuda.Show();
        }

        private void GuardarCotizacion()
        {
            try
            {
                // Checks run in a fixed order: sequence, warehouse, customer, seller, lines,
                // quantities. The first failure shows a message, focuses the control and returns
                // without saving.
                if (this.cmbConsecutivo.SelectedIndex == -1)
                {
                    MessageBox.Show("Debe seleccionar un consecutivo para poder continuar la facturación!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (this.cmbIdBodega.SelectedIndex == -1)
                {
                    MessageBox.Show("Debe seleccionar una bodega de la lista.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.cmbIdBodega.Focus();
                    return;
                }
                // The customer must exist when looked up with the trimmed text, though Guardar
                // later receives txtIdCliente.Text untrimmed.
                if (!clsClientes.ExisteCliente(txtIdCliente.Text.Trim()))
                {
                    MessageBox.Show("Debe ingresar el documento del cliente.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtIdCliente.Focus();
                    return;
                }
                if (this.cmbIdVendedor.SelectedIndex == -1)
                {
                    MessageBox.Show("Debe seleccionar un vendedor de la lista.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.cmbIdVendedor.Focus();
                    return;
                }
                // PostEditor commits the cell still being typed into the grid's DataTable, so the
                // last edit is checked and saved.
                vwDetalle.PostEditor();
                DataTable dt = (DataTable)grdDetalle.DataSource;
                if (dt.Rows.Count == 0)
                {
                    MessageBox.Show("Debe ingresar almenos un artículo para cotizar.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    vwDetalle.Focus();
                    return;
                }
                // A zero quantity on any line blocks the save. float.Parse follows the current
                // culture, and non-numeric text throws into the catch.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (float.Parse(dt.Rows[i]["Cantidad"].ToString()) == 0)
                    {
                        MessageBox.Show("No se pueden cotizar cantidades en cero, por favor verificar de nuevo ", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        vwDetalle.Focus();
                        return;
                    }
                }
                // An empty quoted exchange rate is written as "0" before saving.
                if (txtTRMCotizado.Text.ToString() == "")
                    txtTRMCotizado.Text = "0";

                string cNumero = "";
                string cCentroCosto = "";
                string cMoneda = "1";

                // The cost centre is sent as empty text when nothing is selected, and the currency
                // falls back to "1", the same default used when a quotation is loaded.
                if (cmbCentroCosto.SelectedValue != null)
                    cCentroCosto = cmbCentroCosto.SelectedValue.ToString();


                if (cmbmoneda.SelectedValue != null)
                    cMoneda = cmbmoneda.SelectedValue.ToString();

                // Guardar receives the sequence, the current number, the void flag, warehouse,
                // cost centre, customer, seller, observations, cash register, detail table, both
                // dates, approval, exchange rate, currency and freight. The literal 0 and ""
                // arguments are fixed values.
                cNumero = clsCotizaciones.Guardar(IdConsecutivo,
                    txtNumero.Text,
                    this.chkAnulado.Checked,
                    this.cmbIdBodega.SelectedValue.ToString(),
                    cCentroCosto,
                    txtIdCliente.Text,
                    this.cmbIdVendedor.SelectedValue.ToString(),
                    0,
                    this.txtObservaciones.Text,
                    this.IdCaja,
                    dt,
                    this.dtmFechaVencimiento.DateTime,
                    this.dtmFecha.DateTime,
                    "",
                    chkAprobada.Checked,
                    double.Parse(txtTRMCotizado.EditValue.ToString()),
                    int.Parse(cMoneda),
                    float.Parse(txtFlete.EditValue.ToString())
                    );

                // An empty number from Guardar means no record came back. The form keeps its state
                // and stays in edit mode.
                if (cNumero == "") return;
                // The returned number is written back so the form shows what was stored. DoEvents
                // lets the UI repaint before the controls are locked.
                txtNumero.Text = cNumero;
                System.Windows.Forms.Application.DoEvents();

                // Any open cell editor is closed before the grid is locked, so no editor stays
                // active over read-only data.
                vwDetalle.HideEditor();
                BloquearControles(true);
                BloqueaMenu(false);
            }
            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
        }

        private void CargarCotizacion(string Numero)
        {
            // Both tables are created outside the try so the finally block can dispose them
            // whether loading succeeds or fails.
            DataTable dt = new DataTable();
            DataTable dtd = new DataTable();
            try
            {
                //Buscar Maestro
                dt = clsCotizaciones.Seleccionar(Numero);
                // An unknown number returns at once and leaves every control as it was.
                if (dt.Rows.Count == 0) return;

                //Buscar Detalle
                dtd = clsCotizaciones.SeleccionarDetalle(Numero);
                // SubTotal and ValorSinIVA are not columns returned by SeleccionarDetalle. They
                // are added empty here, and ValorSinIVA is moved to ordinal 6 before the grid is
                // bound.
                dtd.Columns.Add("SubTotal", typeof(float));
                dtd.Columns.Add("ValorSinIVA", typeof(float));
                dtd.Columns["ValorSinIVA"].SetOrdinal(6);
                grdDetalle.DataSource = dtd;

                //Pasar Datos del Maestro a los Controles
                txtNumero.Text = dt.Rows[0]["Numero"].ToString();
                txtIdCliente.Text = dt.Rows[0]["Nit"].ToString();
                // Combo values are set as text, so they must match the combos' value members as
                // strings.
                cmbIdBodega.SelectedValue = dt.Rows[0]["IdBodega"].ToString();
                txtIdCliente.Text = dt.Rows[0]["Nit"].ToString();
                cmbIdVendedor.SelectedValue = dt.Rows[0]["Vendedor"].ToString();
                cmbCentroCosto.SelectedValue = dt.Rows[0]["IdCentroCosto"].ToString();
                // Empty currency, TRM and freight fall back to "1", "0" and "0", so the numeric
                // parsing in GuardarCotizacion has a value.
                cmbmoneda.SelectedValue = dt.Rows[0]["Moneda"].ToString() == "" ? "1" : dt.Rows[0]["Moneda"].ToString();
                txtObservaciones.Text = dt.Rows[0]["Observaciones"].ToString();
                txtTRMCotizado.Text = dt.Rows[0]["TRM"].ToString() == "" ? "0" : dt.Rows[0]["TRM"].ToString();
                txtFlete.Text = dt.Rows[0]["Flete"].ToString() == "" ? "0" : dt.Rows[0]["Flete"].ToString();
                dtmFecha.Text = dt.Rows[0]["Fecha"].ToString();
                dtmFechaCreacion.Text = dt.Rows[0]["FechaCreacion"].ToString();
                dtmFechaVencimiento.Text = dt.Rows[0]["FechaVencimiento"].ToString();
                cmbConsecutivo.SelectedValue = dt.Rows[0]["IdConsecutivo"].ToString();
                // IdConsecutivo takes the record's sequence, so later navigation stays in this
                // quotation's sequence. The sequence combo is locked below.
                IdConsecutivo = dt.Rows[0]["IdConsecutivo"].ToString();
                // Convert.ToBoolean parses "True" or "False" text. An empty value throws
                // FormatException, and the catch reports it.
                this.chkAnulado.Checked = System.Convert.ToBoolean(dt.Rows[0]["Anulado"].ToString());
                this.chkAprobada.Checked = System.Convert.ToBoolean(dt.Rows[0]["Aprobada"].ToString());
                // The customer name is refreshed through CargarCliente, and its result is ignored.
                // A stored customer that no longer exists would bring up the create prompt. Totals
                // are recalculated afterwards, and the creation date goes to ValidarPermisos.
                CargarCliente();
                cmbConsecutivo.Enabled = false;
                Totalizar();
                ValidarPermisos(dtmFechaCreacion.DateTime);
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
                dt.Dispose();
                dtd.Dispose();
            }
        }

        private void ImprimirCotizacion()
        {
            try
            {
                // With no number, printing does nothing. Otherwise the report form opens modally,
                // centred, for this number and is disposed when it closes.
                if (this.txtNumero.Text == "") return;
                drarolorReporteCotizaciones fReporte = new drarolorReporteCotizaciones(this.txtNumero.Text);
                fReporte.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                fReporte.BringToFront();
                fReporte.ShowDialog();
                fReporte.Dispose();
            }
            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
        }

        private bool CargarCliente()
        {
            try
            {
                // The lookup uses the document as typed, while the messages show it trimmed.
                DataTable dt = clsClientes.Seleccionar(txtIdCliente.Text);
                if (dt.Rows.Count == 0)
                {
                    this.txtNombreCliente.Text = "";
                    if (MessageBox.Show(string.Format("El documento {0} no existe, ¿desea crear el cliente?", txtIdCliente.Text.Trim()), Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        txtIdCliente.Text = "";
                        txtIdCliente.Focus();
                        return false;
                    }
                    // The customer form opens with the typed document and a flag set before
                    // ShowDialog that puts it in creation-from-document mode.
                    drarolorMaestroClientes form = new drarolorMaestroClientes(txtIdCliente.Text);
                    form.gcrear_desde_documento = true;
                    form.ShowDialog();
                    // The document from the customer form replaces the typed one and is looked up
                    // again, so a freshly created customer fills in the name through the recursive
                    // call, whose result is returned.
                    txtIdCliente.Text = form.gdocumento;
                    form.Dispose();
                    return CargarCliente();
                }
                // Estado is parsed as a boolean from text. An inactive customer brings a warning,
                // and the document is selected for retyping, with the name left unchanged.
                if (System.Convert.ToBoolean(dt.Rows[0]["Estado"].ToString()) == false)
                {
                    MessageBox.Show(string.Format("El cliente {0} se encuentra inactivo!", dt.Rows[0]["Nombres"].ToString()), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.txtIdCliente.Focus();
                    this.txtIdCliente.SelectAll();
                    return false;
                }
                txtNombreCliente.Text = dt.Rows[0]["Nombres"].ToString();
                return true;
            }
            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
                return false;
            }
        }

        private void vwDetalle_InvalidRowException(object sender, DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventArgs e)
        {
            // NoAction stops the grid from showing its own error dialog when a row fails
            // validation.
            e.ExceptionMode = DevExpress.XtraEditors.Controls.ExceptionMode.NoAction;
        }

        private void vwDetalle_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Editing is blocked on voided lines. A negative handle, which is not a data row,
            // returns early, and so does a line with an empty ID. Only a line whose Anulado value
            // is true gets its editor cancelled.
            var view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            if (view.FocusedRowHandle < 0) return;
            var sku = view.GetRowCellValue(view.FocusedRowHandle, "ID").ToString();
            if (sku == "") return;
            bool anulado = System.Convert.ToBoolean(view.GetRowCellValue(view.FocusedRowHandle, "Anulado"));
            if (anulado)
                e.Cancel = true;

        }
    }
}
