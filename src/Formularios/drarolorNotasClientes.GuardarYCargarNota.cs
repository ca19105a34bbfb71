/*
 * Saves, reloads, prints and checks customer credit or debit notes on this ribbon form.
 * GuardarNota validates the form, reads every total editor and passes it to clsNotas_CxC.Guardar.
 * It then writes the returned number back and calls CargarNota, which refills all controls from
 * the stored header and detail rows and ends with ValidarPermisos. When the API setting is present
 * and the consecutive's flags allow it, the saved note is then transmitted. Imprimir and
 * CargarInfoCliente are standalone helpers that read the current note number or the grid's client
 * field.
 */
using Newtonsoft.Json;
using DevExpress.XtraEditors;
using SELRAZO.ReglasNegocio;
using System;
using System.Configuration;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;

namespace SELRAZO.Formularios
{
    public partial class drarolorNotasClientes : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region Metodos
        /// <summary>
        /// Checks run in a fixed order (transmitted note, client exists, cost center chosen, no
        /// cash receipt, at least one detail row), and each failure shows a message and returns
        /// before anything is saved. After a successful save it reloads the note, may transmit it,
        /// and locks the editors. Any exception, including a failed decimal.Parse on an empty
        /// editor, is caught by the outer handler, and nothing after the failing step runs.
        /// </summary>
        private void GuardarNota()
        {
            // Both tables start as empty instances so the finally block can dispose them even when
            // an early return or exception happens before they are reassigned.
            DataTable dt = new DataTable();
            DataTable dtdetalle = new DataTable();
            try
            {
                #region Validaciones
                // For a new note txtNumero is still empty, and that empty string is what gets
                // passed to the transmitted check.
                if (clsFacturacion.documentotransmitido(txtNumero.Text))
                {
                    MessageBox.Show("No se puede editar una nota transmitida, por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // The client id is trimmed before the existence lookup, so leading or trailing
                // spaces alone do not fail the check.
                if (clsClientes.ExisteCliente(txtIdCliente.Text.Trim()) == false)
                {
                    MessageBox.Show("Debe ingresar el documento del cliente!", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    txtIdCliente.Focus();
                    return;
                }

                if (bool.Parse(tgaplicafactura.EditValue.ToString()) == true)
                {

                }

                if (cmbIdBodega.EditValue == null || cmbIdBodega.EditValue.ToString() == "")
                {
                    MessageBox.Show("Debe seleccionar un centro de costos de la lista, por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    cmbIdBodega.Focus();
                    return;
                }

                // Only an already numbered note can have receipts. For a new note this lookup is
                // skipped, and the first receipt row's number is what the message reports.
                if (txtNumero.Text != "")
                {
                    dt = clsNotas_CxC.NotaEnRecibos(txtNumero.Text);
                    if (dt.Rows.Count > 0)
                    {
                        MessageBox.Show(string.Format("El documento ya tiene un recibo de caja por lo tanto no puede ser modificado, Numero del Recibo de Caja: {0}", dt.Rows[0]["Numero"].ToString()), Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                }

                // The detail rows come straight from the grid's bound DataTable, and an empty
                // table blocks the save.
                dtdetalle = (DataTable)grdDetalle.DataSource;
                if (dtdetalle.Rows.Count == 0)
                {
                    MessageBox.Show("Debe ingresar almenos un registro para crear la nota!", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    vwDetalle.Focus();
                    return;
                }
                #endregion

                string TipoNota = "";
                if (rbnc.Checked)
                    TipoNota = "NC";
                if (rbnd.Checked)
                    TipoNota = "ND";
                // The related number is always sent empty from here.
                string NumeroRelacionado = "";

                // Totalizar runs before the totals are read from the editors, so whatever it
                // writes into them is what Guardar receives. It also runs when the note type check
                // below then stops the save.
                Totalizar();


                string Bodega = "";
                if (cmbIdBodega.EditValue != null)
                    Bodega = cmbIdBodega.EditValue.ToString();
                // With no invoice selected, an empty invoice number is saved.
                string NumeroFactura = "";
                if (cmbfactura.EditValue != null)
                    NumeroFactura = cmbfactura.EditValue.ToString();

                if (string.IsNullOrWhiteSpace(TipoNota))
                {
                    MessageBox.Show("Debe seleccionar el tipo de nota", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    return;
                }

                // When no user id is held on the form, the logged-in user from the login form is
                // used.
                if (string.IsNullOrEmpty(IdUsuario))
                    IdUsuario = drarolorLogin.IdUsuario;

                string Resultado_Numero = "";
                // Every decimal and double parse uses the editor's EditValue text in the current
                // culture. An empty or null editor throws here, before anything is saved, and the
                // outer catch shows the error.
                Resultado_Numero = clsNotas_CxC.Guardar(IdUsuario, IdConsecutivo, txtNumero.Text, chkAnulado.Checked, NumeroFactura, txtIdCliente.Text, dtmfecha.DateTime, dtmFechaVencimiento.DateTime, IdCaja, txtObservaciones.Text, dtdetalle, txtCuenta.Text, double.Parse(txtTotalFactura.EditValue.ToString()), txtCodigoRetencion.Text, decimal.Parse(txtTotalReteIVA.EditValue.ToString()), decimal.Parse(txtTotalReteICA.EditValue.ToString()), decimal.Parse(txtPorcentajeRetencion.EditValue.ToString()), decimal.Parse(txtTotalRetencion.EditValue.ToString()), decimal.Parse(txtValorIVA.EditValue.ToString()), decimal.Parse(txtTotalFactura.EditValue.ToString()), gtipoEmpresa, gtipoEmpresaCliente, chkcalculareteiva.Checked, decimal.Parse(txtTotalOtrasRetenciones.EditValue.ToString()), Bodega, decimal.Parse(txtTotalAntesDescuento.EditValue.ToString()), bool.Parse(tgaplicafactura.EditValue.ToString()), decimal.Parse(txtsaldofactura.EditValue.ToString()), txtNombreCliente.Text, decimal.Parse(txtsubtotalproductos.EditValue.ToString()), decimal.Parse(txtsubtotalservicios.EditValue.ToString()), txtCodigoRetencionServicios.Text, decimal.Parse(txtTotalRetencionServicios.EditValue.ToString()), decimal.Parse(txtPorcentajeRetencionServicios.EditValue.ToString()), decimal.Parse(txtvalorflete.EditValue.ToString()), txtCodigoRetencionFlete.Text, decimal.Parse(txtTotalRetencionFlete.EditValue.ToString()), decimal.Parse(txtPorcentajeRetencionFlete.EditValue.ToString()), decimal.Parse(txtporcIVAFlete.EditValue.ToString()), decimal.Parse(txtTotalRetencionFlete.EditValue.ToString()), decimal.Parse(txtTotalDescuento.EditValue.ToString()), chkcalcularetecree.Checked, decimal.Parse(txtporcretecree.EditValue.ToString()), decimal.Parse(txtTotalReteCree.EditValue.ToString()), TipoNota, null, decimal.Parse(txtTotalImpoconsumo.EditValue.ToString()), NumeroRelacionado, decimal.Parse(txtPorcentajePropina.EditValue.ToString()), decimal.Parse(txtTotalPropina.EditValue.ToString()), decimal.Parse(txtTotalIPC.EditValue.ToString()), decimal.Parse(txtTotalICUI.EditValue.ToString()), decimal.Parse(txtTotalIBUA.EditValue.ToString()));

                // An empty returned number means Guardar produced no note, so the form stays
                // editable and no reload or transmission happens.
                if (Resultado_Numero == "")
                    return;
                // The returned number is written back first because CargarNota reloads by that
                // number. The reload shows the stored values and reruns the permission check.
                txtNumero.Text = Resultado_Numero;
                CargarNota(txtNumero.Text.Trim());

                // Transmission is attempted only when the api_comprobantes_url app setting has a
                // non-empty value.
                if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["api_comprobantes_url"]))
                {
                    try
                    {
                        var result = clsConsecutivos.Seleccionar(IdConsecutivo);
                        if (result.Rows.Count > 0)
                        {
                            Boolean Contingencia = Convert.ToBoolean(result.Rows[0]["Contingencia"]);
                            // An empty transmitefe or fepos value is read as False. For example,
                            // "" gives false and "True" gives true.
                            Boolean Transmite = Boolean.Parse(result.Rows[0]["transmitefe"].ToString() == "" ? "False" : result.Rows[0]["transmitefe"].ToString());
                            Boolean fepos = Boolean.Parse(result.Rows[0]["fepos"].ToString() == "" ? "False" : result.Rows[0]["fepos"].ToString());
                            //Transmitir Nota Crédito
                            if (Contingencia == false && (Transmite || fepos))
                            {

                                // Transmission happens only outside contingency and when at least
                                // one flag is set. For example, Contingencia false, transmitefe ""
                                // and fepos "True" transmits, while Contingencia true never does.
                                TransmitirNotaCredito(Resultado_Numero);

                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // The using block disposes the error dialog after it closes.
                        using (frmErrores f = new frmErrores(ex))
                        {
                            f.BringToFront();
                            f.ShowDialog();
                        }
                    }
                }


                // Any open grid cell editor is closed before the controls and menu are switched
                // over. These steps are reached only after a save that returned a number.
                vwDetalle.HideEditor();
                this.BloquearControles(true);
                BloqueaMenu(false);

            }
            catch (Exception ex)
            {
                // The dialog is shown modally with this form as owner and disposed once it closes.
                frmErrores mensaje = new frmErrores(ex);
                mensaje.BringToFront();
                mensaje.ShowDialog(this);
                mensaje.Dispose();
            }
            finally
            {
                // Runs on every path, including the validation returns.
                dtdetalle.Dispose();
                dt.Dispose();
            }
        }
        /// <summary>
        /// A creation date in the current month and year always enables Editar and Anular and skips
        /// the permission lookup. A date in the same month one year earlier fails the year test and
        /// falls through to the per-user permission.
        /// </summary>
        private void ValidarPermisos(DateTime fechadocumento)
        {
            DataTable dt = new DataTable();
            try
            {
                if (fechadocumento.Year == DateTime.Now.Year && fechadocumento.Month == DateTime.Now.Month)
                {
                    bbEditar.Enabled = true;
                    bbAnular.Enabled = true;
                    return;
                }

                // The form's Tag is used as the permission key together with the logged-in user.
                // Only the literal "False" turns the buttons off, so any other value leaves them
                // in their current state. An empty result table counts as "False".
                dt = clsSeguridad.ValidarPermisos(Tag.ToString(), drarolorLogin.IdUsuario);
                switch (dt.Rows.Count > 0 ? dt.Rows[0]["modificadocmesanteriores"].ToString() : "False")
                {
                    case "False":
                        bbEditar.Enabled = false;
                        bbAnular.Enabled = false;
                        break;
                }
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
                dt.Dispose();
            }
        }
        /// <summary>
        /// Fills the form from the stored note with the given number. If no header row exists, it
        /// returns without touching any control. The header values are applied field by field, so
        /// an exception partway leaves the earlier controls filled and the later ones unchanged.
        /// </summary>
        private void CargarNota(string Numero)
        {
            DataTable dt = new DataTable();
            DataTable dtdetalle = new DataTable();
            DataTable dtr = new DataTable();
            try
            {
                dt = clsNotas_CxC.Seleccionar(Numero);

                if (dt.Rows.Count == 0)
                    return;

                dtdetalle = clsNotas_CxC.SeleccionarDetalle(Numero);
                // Clearing the DataSource and forcing initialization before binding the new table
                // makes the grid rebind to the fresh detail table.
                grdDetalle.DataSource = null;
                grdDetalle.ForceInitialize();
                grdDetalle.DataSource = dtdetalle;

                txtNumero.Text = dt.Rows[0]["Numero"].ToString();

                txtIdCliente.Text = dt.Rows[0]["Nit"].ToString();

                // Both the combo and the IdConsecutivo field are set, because GuardarNota and the
                // transmission check read the field, not the combo.
                cmbConsecutivo.SelectedValue = dt.Rows[0]["IdConsecutivo"].ToString();
                IdConsecutivo = dt.Rows[0]["IdConsecutivo"].ToString();

                txtObservaciones.Text = dt.Rows[0]["Observaciones"].ToString();
                txtCuenta.Text = dt.Rows[0]["Cuenta"].ToString();

                txtusuario.Text = dt.Rows[0]["IdUsuario"].ToString();
                cmbIdBodega.EditValue = dt.Rows[0]["idbodega"].ToString();


                // bool.Parse throws on an empty Anulado or aplicafactura value, which sends
                // control to the catch with only the earlier fields loaded.
                chkAnulado.Checked = bool.Parse(dt.Rows[0]["Anulado"].ToString());
                tgaplicafactura.EditValue = bool.Parse(dt.Rows[0]["aplicafactura"].ToString());

                CargarCliente();

                // The invoice list for this client is loaded before the stored invoice is
                // assigned, so the value can match an entry in the list.
                cmbfactura.Properties.DataSource = clsNotas_CxC.SeleccionarFacturasClientes(txtIdCliente.Text);
                cmbfactura.Properties.ValueMember = "Factura";
                cmbfactura.Properties.DisplayMember = "Factura";
                cmbfactura.Properties.PopulateViewColumns();

                // Resetting to null first means assigning the stored invoice is always a change
                // from the previous value.
                cmbfactura.EditValue = null;
                cmbfactura.EditValue = dt.Rows[0]["Factura"].ToString();

                // An empty saldofactura loads as 0.
                txtsaldofactura.EditValue = decimal.Parse(dt.Rows[0]["saldofactura"].ToString() == "" ? "0" : dt.Rows[0]["saldofactura"].ToString());

                // Empty date columns clear the editor instead of being parsed. Non-empty ones go
                // through Convert.ToDateTime in the current culture.
                if (dt.Rows[0]["FechaCreacion"].ToString() != "")
                    dtmFechaCreacion.DateTime = Convert.ToDateTime(dt.Rows[0]["FechaCreacion"].ToString());
                else
                    dtmFechaCreacion.EditValue = "";

                if (dt.Rows[0]["Fecha"].ToString() != "")
                    dtmfecha.DateTime = Convert.ToDateTime(dt.Rows[0]["Fecha"].ToString());
                else
                    dtmfecha.EditValue = "";

                if (dt.Rows[0]["Vencimiento"].ToString() != "")
                    dtmFechaVencimiento.DateTime = Convert.ToDateTime(dt.Rows[0]["Vencimiento"].ToString());
                else
                    dtmFechaVencimiento.EditValue = "";

                txtCodigoRetencion.Text = dt.Rows[0]["idimpuesto"].ToString();
                txtCodigoRetencionServicios.Text = dt.Rows[0]["idimpuestoservicios"].ToString();
                txtCodigoRetencionFlete.Text = dt.Rows[0]["idimpuestoflete"].ToString();

                // Each percentage loads as 0 when its column is empty. The same empty-to-zero
                // pattern repeats for the totals below.
                txtPorcentajeRetencion.EditValue = dt.Rows[0]["porcretefuente"].ToString() != "" ? decimal.Parse(dt.Rows[0]["porcretefuente"].ToString()) : 0;
                txtPorcentajeRetencionServicios.EditValue = dt.Rows[0]["porcretefuenteservicios"].ToString() != "" ? decimal.Parse(dt.Rows[0]["porcretefuenteservicios"].ToString()) : 0;
                txtPorcentajeRetencionFlete.EditValue = dt.Rows[0]["porcretefuenteflete"].ToString() != "" ? decimal.Parse(dt.Rows[0]["porcretefuenteflete"].ToString()) : 0;

                // When the note has no stored company type, the current company type is used, and
                // the client's type is filled the same way from the client record.
                gtipoEmpresa = dt.Rows[0]["tipoempresa"].ToString();
                if (gtipoEmpresa.Trim() == "")
                    gtipoEmpresa = clsEmpresas.tipoempresa();
                gtipoEmpresaCliente = dt.Rows[0]["tipoproveedor"].ToString();
                if (gtipoEmpresaCliente.Trim() == "")
                    gtipoEmpresaCliente = clsClientes.SeleccionarTipoEmpresa(txtIdCliente.Text);


                // Each of the three withholding codes gets its description from its own lookup,
                // and a code with no match leaves the description blank. Reset clears the previous
                // result before the table is reused.
                dtr = clsImpuestos.SeleccionarImpuestosRetencion(txtCodigoRetencion.Text);

                if (dtr.Rows.Count > 0)
                {
                    txtDescripcionRetencion.Text = dtr.Rows[0]["Descripcion"].ToString();
                }
                else
                {
                    txtDescripcionRetencion.Text = "";
                }

                dtr.Reset();
                dtr = clsImpuestos.SeleccionarImpuestosRetencion(txtCodigoRetencionServicios.Text);
                if (dtr.Rows.Count > 0)
                    txtDescripcionRetencionServicios.Text = dtr.Rows[0]["Descripcion"].ToString();
                else
                    txtDescripcionRetencionServicios.Text = "";

                dtr.Reset();
                dtr = clsImpuestos.SeleccionarImpuestosRetencion(txtCodigoRetencionFlete.Text);
                if (dtr.Rows.Count > 0)
                    txtDescripcionRetencionFlete.Text = dtr.Rows[0]["Descripcion"].ToString();
                else
                    txtDescripcionRetencionFlete.Text = "";

                string tiponota = dt.Rows[0]["tiponota"].ToString();
                // The rbnc handler is detached so that setting the stored type does not run
                // rbnc_CheckedChanged. A stored type other than NC or ND leaves both buttons
                // unchecked, and GuardarNota will then refuse to save until one is chosen.
                rbnc.CheckedChanged -= new EventHandler(rbnc_CheckedChanged);
                rbnc.Checked = false;
                rbnd.Checked = false;

                if (tiponota == "NC")
                    rbnc.Checked = true;
                if (tiponota == "ND")
                    rbnd.Checked = true;

                rbnc.CheckedChanged += new EventHandler(rbnc_CheckedChanged);


                chkcalculareteiva.Checked = dt.Rows[0]["calculareteiva"].ToString() != "" ? bool.Parse(dt.Rows[0]["calculareteiva"].ToString()) : false;
                // Once a note is loaded, its consecutive can no longer be changed from the combo.
                cmbConsecutivo.Enabled = false;

                // Handlers are detached around these assignments so loading stored retention
                // values does not raise their change events.
                chkcalcularetecree.CheckedChanged -= new EventHandler(chkcalcularetecree_CheckedChanged);
                chkcalcularetecree.Checked = dt.Rows[0]["calcularetecree"].ToString() != "" ? bool.Parse(dt.Rows[0]["calcularetecree"].ToString()) : false;
                chkcalcularetecree.CheckedChanged += new EventHandler(chkcalcularetecree_CheckedChanged);

                txtporcretecree.EditValueChanged -= new EventHandler(txtporcretecree_EditValueChanged);
                // Whitespace or empty values load as 0 for both the rate and the total.
                txtporcretecree.EditValue = double.Parse(string.IsNullOrWhiteSpace(dt.Rows[0]["porcretecree"].ToString()) ? "0" : dt.Rows[0]["porcretecree"].ToString());
                txtporcretecree.EditValueChanged += new EventHandler(txtporcretecree_EditValueChanged);
                txtTotalReteCree.EditValue = double.Parse(string.IsNullOrWhiteSpace(dt.Rows[0]["retecree"].ToString()) ? "0" : dt.Rows[0]["retecree"].ToString());

                txtsubtotalproductos.EditValue = dt.Rows[0]["baseproductos"].ToString() != "" ? decimal.Parse(dt.Rows[0]["baseproductos"].ToString()) : 0;
                txtsubtotalservicios.EditValue = dt.Rows[0]["baseservicios"].ToString() != "" ? decimal.Parse(dt.Rows[0]["baseservicios"].ToString()) : 0;
                txtvalorflete.EditValue = dt.Rows[0]["baseflete"].ToString() != "" ? decimal.Parse(dt.Rows[0]["baseflete"].ToString()) : 0;
                txtTotalAntesDescuento.EditValue = dt.Rows[0]["subtotal"].ToString() != "" ? decimal.Parse(dt.Rows[0]["subtotal"].ToString()) : 0;
                txtValorIVA.EditValue = dt.Rows[0]["totaliva"].ToString() != "" ? decimal.Parse(dt.Rows[0]["totaliva"].ToString()) : 0;


                txtTotalImpoconsumo.EditValue = dt.Rows[0]["totalimpoconsumo"].ToString() != "" ? decimal.Parse(dt.Rows[0]["totalimpoconsumo"].ToString()) : 0;
                txtTotalIPC.EditValue = dt.Rows[0]["totalipc"].ToString() != "" ? decimal.Parse(dt.Rows[0]["totalipc"].ToString()) : 0;

                txtTotalDescuento.EditValue = dt.Rows[0]["valordescuento"].ToString() != "" ? decimal.Parse(dt.Rows[0]["valordescuento"].ToString()) : 0;
                txtTotalFactura.EditValue = dt.Rows[0]["total"].ToString() != "" ? decimal.Parse(dt.Rows[0]["total"].ToString()) : 0;
                txtTotalRetencion.EditValue = dt.Rows[0]["retefuente"].ToString() != "" ? decimal.Parse(dt.Rows[0]["retefuente"].ToString()) : 0;
                txtTotalRetencionServicios.EditValue = dt.Rows[0]["retefuenteservicios"].ToString() != "" ? decimal.Parse(dt.Rows[0]["retefuenteservicios"].ToString()) : 0;
                txtTotalRetencionFlete.EditValue = dt.Rows[0]["retefuenteflete"].ToString() != "" ? decimal.Parse(dt.Rows[0]["retefuenteflete"].ToString()) : 0;
                txtTotalReteIVA.EditValue = dt.Rows[0]["reteiva"].ToString() != "" ? decimal.Parse(dt.Rows[0]["reteiva"].ToString()) : 0;
                txtTotalReteICA.EditValue = dt.Rows[0]["valorindustriacomercio"].ToString() != "" ? decimal.Parse(dt.Rows[0]["valorindustriacomercio"].ToString()) : 0;
                txtTotalOtrasRetenciones.EditValue = dt.Rows[0]["otrasretenciones"].ToString() != "" ? decimal.Parse(dt.Rows[0]["otrasretenciones"].ToString()) : 0;
                txtPorcentajePropina.EditValue = dt.Rows[0]["porcpropina"].ToString() != "" ? decimal.Parse(dt.Rows[0]["porcpropina"].ToString()) : 0;
                txtTotalPropina.EditValue = dt.Rows[0]["valorpropina"].ToString() != "" ? decimal.Parse(dt.Rows[0]["valorpropina"].ToString()) : 0;

                txtTotalICUI.EditValue = dt.Rows[0]["total_icui"].ToString() != "" ? decimal.Parse(dt.Rows[0]["total_icui"].ToString()) : 0;
                txtTotalIBUA.EditValue = dt.Rows[0]["total_ibua"].ToString() != "" ? decimal.Parse(dt.Rows[0]["total_ibua"].ToString()) : 0;

                // Permissions are checked last and are based on the creation date, not on the
                // document date in dtmfecha.
                ValidarPermisos(dtmFechaCreacion.DateTime);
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
                dtr.Dispose();
                dtdetalle.Dispose();
                dt.Dispose();
            }
        }
        /// <summary>
        /// The report is opened for the number currently shown in txtNumero and does nothing while
        /// no note number is present. ShowDialog blocks until the report closes, and the using
        /// block then disposes it.
        /// </summary>
        private void Imprimir(string Numero)
        {
            try
            {
                if (txtNumero.Text == "")
                    return;
                using (drarolorReporteNotasClientes formulario = new drarolorReporteNotasClientes(txtNumero.Text))
                {
                    formulario.StartPosition = FormStartPosition.CenterScreen;
                    formulario.BringToFront();
                    formulario.ShowDialog();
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
        /// Commits any pending grid edit so the focused row reflects it, then returns quietly if no
        /// data row has focus. Otherwise it looks up the client typed in txtIdClientegrid and shows
        /// a flyout warning naming that id when no client row comes back.
        /// </summary>
        private void CargarInfoCliente()
        {
            DataRow drFila;
            DataTable dt = new DataTable();
            try
            {
                vwDetalle.PostEditor();
                drFila = vwDetalle.GetDataRow(vwDetalle.FocusedRowHandle);
                if (drFila == null)
                    return;

                dt = clsClientes.Seleccionar(txtIdClientegrid.Text);
                if (dt.Rows.Count == 0)
                {
                    FlyoutMessageBox.Show(String.Format("El cliente {0} no existe por favor verifique de nuevo!", txtIdClientegrid.Text), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return;
                }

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
                dt.Dispose();
                drFila = null;
            }
        }
        #endregion
    }
}
