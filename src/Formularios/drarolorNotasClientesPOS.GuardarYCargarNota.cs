/*
 * Saves, reloads, prints and checks a customer credit or debit note on a point-of-sale form.
 * GuardarNota validates the header fields and the detail grid, then passes every on-screen total
 * to clsNotas_CxC.Guardar. When that returns a non-empty number, it reloads the note through
 * CargarNota and may send it on for electronic transmission. CargarNota fills each control from
 * the stored header row and the POS detail rows. While doing so it detaches a few change handlers
 * so they do not run as stored values are written. It ends by calling ValidarPermisos, which
 * decides from the creation date and the user's permissions whether editing and voiding stay
 * enabled. Every method catches its own exceptions and shows them in frmErrores instead of
 * rethrowing.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Configuration;
using SELRAZO.ReglasNegocio;
using DevExpress.XtraEditors.Repository;

namespace SELRAZO.Formularios
{
    public partial class drarolorNotasClientesPOS : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Runs its checks in a fixed order: transmitted note, existing client, invoice when the
        /// note applies to one, cost center, link to a cash receipt, and a non-empty detail grid.
        /// Any failed check shows a message and returns before anything is saved. The note type is
        /// checked only after Totalizar has run.
        /// </summary>
        private void GuardarNota()
        {
            // Both tables start as empty instances, so the finally block can dispose them even
            // when an early return or exception happens before they are reassigned.
            DataTable dt = new DataTable();
            DataTable dtdetalle = new DataTable();

            try
            {
                // This check runs first, so a note that has already been transmitted is rejected
                // before any other validation takes place.
                if (clsFacturacion.documentotransmitido(txtNumero.Text))
                {
                    MessageBox.Show("No se puede editar una nota transmitida, por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                if (!clsClientes.ExisteCliente(txtIdCliente.Text.Trim()))
                {
                    MessageBox.Show("Debe ingresar el documento del cliente!", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    txtIdCliente.Focus();
                    return;
                }

                // The toggle's value is read as text and passed to bool.Parse, so it must hold a
                // boolean. Anything else ends in the error dialog of the outer catch.
                if (bool.Parse(tgaplicafactura.EditValue.ToString()))
                {
                    if (cmbfactura.EditValue == null || cmbfactura.EditValue.ToString() == "")
                    {
                        MessageBox.Show("Debe ingresar el número de factura!", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                        cmbfactura.Focus();
                        return;
                    }
                }

                if (cmbIdBodega.EditValue == null || cmbIdBodega.EditValue.ToString() == "")
                {
                    MessageBox.Show("Debe seleccionar un centro de costos de la lista, por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    cmbIdBodega.Focus();
                    return;
                }

                if (bool.Parse(tgaplicafactura.EditValue.ToString()) && (cmbfactura.EditValue == null || cmbfactura.EditValue.ToString() == ""))
                {
                    MessageBox.Show("Debe seleccionar una factura de la lista, por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    cmbfactura.Focus();
                    return;
                }

                // A new note has no number yet, so only notes that already exist are checked for a
                // cash receipt that references them.
                if (txtNumero.Text != "")
                {
                    // When a receipt exists, the first row's Numero is shown in the message and
                    // the save is abandoned.
                    dt = clsNotas_CxC.NotaEnRecibos(txtNumero.Text);
                    if (dt.Rows.Count > 0)
                    {
                        MessageBox.Show(string.Format("El documento ya tiene un recibo de caja por lo tanto no puede ser modificado, Numero del Recibo de Caja: {0}", dt.Rows[0]["Numero"].ToString()), Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                }

                // The grid's data source is cast to DataTable, so the grid must be bound to a
                // table at this point for the row count check to work.
                dtdetalle = (DataTable)grdDetalle.DataSource;

                if (dtdetalle.Rows.Count == 0)
                {
                    MessageBox.Show("Debe ingresar almenos un registro para crear la nota!", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    vwDetalle.Focus();
                    return;
                }

                // When both radio buttons read as checked, "ND" wins because it is assigned last.
                // When neither is checked the type stays empty and the save is rejected further
                // down.
                string tiponota = "";

                if (rbnc.Checked) tiponota = "NC";
                if (rbnd.Checked) tiponota = "ND";

                string numeroundocumentorefernecia = "";

                // Totalizar is called before the total text boxes are read into the Guardar
                // arguments below.
                Totalizar();

                string idbodega = "";
                if (cmbIdBodega.EditValue != null) idbodega = cmbIdBodega.EditValue.ToString();

                string factura = "";
                if (cmbfactura.EditValue != null) factura = cmbfactura.EditValue.ToString();

                if (string.IsNullOrWhiteSpace(tiponota))
                {
                    MessageBox.Show("Debe seleccionar el tipo de nota", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    return;
                }

                // When the form has no user of its own, the id of the user who logged in is used.
                if (string.IsNullOrEmpty(IdUsuario)) IdUsuario = drarolorLogin.IdUsuario;

                var NumeroDevolucion = "";
                // Each amount is read as EditValue.ToString() and parsed with decimal.Parse
                // (double.Parse for the first total). An empty or null editor value throws, which
                // skips the save and shows the error dialog. The argument order must match the
                // parameter order of clsNotas_CxC.Guardar.
                NumeroDevolucion = clsNotas_CxC.Guardar(
                                           IdUsuario,
                                           IdConsecutivo,
                                           txtNumero.Text,
                                           chkAnulado.Checked,
                                           factura,
                                           txtIdCliente.Text,
                                           dtmfecha.DateTime,
                                           dtmFechaVencimiento.DateTime,
                                           IdCaja,
                                           txtObservaciones.Text,
                                           dtdetalle,
                                           txtCuenta.Text,
                                           double.Parse(txtTotalFactura.EditValue.ToString()),
                                           txtCodigoRetencion.Text,
                                           decimal.Parse(txtTotalReteIVA.EditValue.ToString()),
                                           decimal.Parse(txtTotalReteICA.EditValue.ToString()),
                                           decimal.Parse(txtPorcentajeRetencion.EditValue.ToString()),
                                           decimal.Parse(txtTotalRetencion.EditValue.ToString()),
                                           decimal.Parse(txtValorIVA.EditValue.ToString()),
                                           decimal.Parse(txtTotalFactura.EditValue.ToString()),
                                           gtipoEmpresa,gtipoEmpresaCliente,
                                           chkcalculareteiva.Checked,
                                           decimal.Parse(txtTotalOtrasRetenciones.EditValue.ToString()),
                                           idbodega,
                                           decimal.Parse(txtTotalAntesDescuento.EditValue.ToString()),
                                           bool.Parse(tgaplicafactura.EditValue.ToString()),
                                           decimal.Parse(txtsaldofactura.EditValue.ToString()),
                                           txtNombreCliente.Text,
                                           decimal.Parse(txtsubtotalproductos.EditValue.ToString()),
                                           decimal.Parse(txtsubtotalservicios.EditValue.ToString()),
                                           txtCodigoRetencionServicios.Text,
                                           decimal.Parse(txtTotalRetencionServicios.EditValue.ToString()),
                                           decimal.Parse(txtPorcentajeRetencionServicios.EditValue.ToString()),
                                           decimal.Parse(txtvalorflete.EditValue.ToString()),
                                           txtCodigoRetencionFlete.Text,
                                           decimal.Parse(txtTotalRetencionFlete.EditValue.ToString()),
                                           decimal.Parse(txtPorcentajeRetencionFlete.EditValue.ToString()),
                                           decimal.Parse(txtporcIVAFlete.EditValue.ToString()),
                                           decimal.Parse(txtTotalRetencionFlete.EditValue.ToString()),
                                           decimal.Parse(txtTotalDescuento.EditValue.ToString()),
                                           chkcalcularetecree.Checked,
                                           decimal.Parse(txtporcretecree.EditValue.ToString()),
                                           decimal.Parse(txtTotalReteCree.EditValue.ToString()),
                                           tiponota,
                                           null,
                                           decimal.Parse(txtTotalImpoconsumo.EditValue.ToString()),
                                           numeroundocumentorefernecia,
                                           decimal.Parse(txtPorcentajePropina.EditValue.ToString()),
                                           decimal.Parse(txtTotalPropina.EditValue.ToString()),
                                           decimal.Parse(txtTotalIPC.EditValue.ToString()),
                                           decimal.Parse(txtTotalICUI.EditValue.ToString()),
                                           decimal.Parse(txtTotalIBUA.EditValue.ToString()));

                // An empty result from Guardar means nothing was stored. The method then returns
                // with the form still editable and no reload.
                if (NumeroDevolucion == "") return;

                // The returned number is written back first so that CargarNota can fetch the
                // stored note, including the number it was assigned, and refresh every control
                // from the database.
                txtNumero.Text = NumeroDevolucion;
                CargarNota(txtNumero.Text.Trim());


                // Transmission is attempted only when the api_comprobantes_url app setting exists
                // and is not empty.
                if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["api_comprobantes_url"]))
                {
                    // This inner try keeps a transmission error from reaching the outer catch. The
                    // note stays saved, the error is shown, and the grid and controls are still
                    // locked afterwards.
                    try
                    {
                        var dataConsecutivos = clsConsecutivos.Seleccionar(IdConsecutivo);

                        if (dataConsecutivos.Rows.Count > 0)
                        {
                            var contingencia = Convert.ToBoolean(dataConsecutivos.Rows[0]["Contingencia"]);
                            // Empty column text is replaced by "False" before bool.Parse, so a
                            // missing transmitefe value (and fepos below) counts as false.
                            // Contingencia is converted directly with Convert.ToBoolean.
                            var transmitefe = bool.Parse(dataConsecutivos.Rows[0]["transmitefe"].ToString() == "" ? "False" : dataConsecutivos.Rows[0]["transmitefe"].ToString());
                            var fepos = bool.Parse(dataConsecutivos.Rows[0]["fepos"].ToString() == "" ? "False" : dataConsecutivos.Rows[0]["fepos"].ToString());

                            // Transmits only outside contingency and when at least one flag is
                            // set. For example, contingencia false, transmitefe false and fepos
                            // true leads to transmission, while contingencia true blocks it
                            // whatever the flags are.
                            if (!contingencia && (transmitefe | fepos))
                            {
                                TransmitirNotaCredito(NumeroDevolucion);

                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        using (var f = new Formularios.frmErrores(ex))
                        {
                            f.BringToFront();
                            f.ShowDialog();
                        }
                    }
                }

                // Closes any open cell editor in the detail grid. This is reached only after a
                // successful save, whether or not transmission succeeded.
                vwDetalle.HideEditor();

                BloquearControles(true);
                BloqueaMenu(false);
            }
            catch (Exception ex)
            {
                Formularios.frmErrores f = new Formularios.frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }
            finally
            {
                // Runs on every exit path, including the early returns after failed validation.
                dtdetalle.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Enables editing and voiding for a document dated in the current calendar month and year.
        /// Any other date needs the user's modificadocmesanteriores permission.
        /// </summary>
        private void ValidarPermisos(DateTime fechadocumento)
        {
            DataTable dt = new DataTable();

            try
            {
                // Both year and month must match. The same month of another year, or a date only
                // one day into the previous month, falls through to the permission lookup.
                if (fechadocumento.Year == DateTime.Now.Year && fechadocumento.Month == DateTime.Now.Month)
                {
                    bbEditar.Enabled = true;
                    bbAnular.Enabled = true;
                    return;
                }

                // Permissions are looked up by the form's Tag, so Tag must be set before this
                // runs. No permission row counts as "False".
                dt = clsSeguridad.ValidarPermisos(Tag.ToString(), drarolorLogin.IdUsuario);

                // The permission value is compared as exact text, and only "False" disables the
                // buttons. Any other value, such as "True", leaves them as they already were; this
                // branch never enables them.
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
                Formularios.frmErrores f = new Formularios.frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }
            finally
            {
                dt.Dispose();
            }
        }

        /// <summary>
        /// Loads a note by its number into every control. If no header row is found it returns and
        /// leaves the form untouched.
        /// </summary>
        private void CargarNota(string Numero)
        {
            DataTable dt = new DataTable();
            DataTable dtdetalle = new DataTable();
            DataTable loadimpuestosretencion = new DataTable();
            try
            {
                dt = clsNotas_CxC.Seleccionar(Numero);
                if (dt.Rows.Count == 0) return;

                dtdetalle = clsNotas_CxC.SeleccionarDetallePOS(Numero);

                // Setting the data source to null and calling ForceInitialize before binding the
                // new table makes the grid rebuild for the freshly loaded detail rows.
                grdDetalle.DataSource = null;
                grdDetalle.ForceInitialize();
                grdDetalle.DataSource = dtdetalle;

                txtNumero.Text = dt.Rows[0]["Numero"].ToString();
                txtIdCliente.Text = dt.Rows[0]["Nit"].ToString();
                // The consecutive is stored both in the combo box and in IdConsecutivo.
                // GuardarNota and the transmission check read IdConsecutivo.
                cmbConsecutivo.SelectedValue = dt.Rows[0]["IdConsecutivo"].ToString();
                IdConsecutivo = dt.Rows[0]["IdConsecutivo"].ToString();
                txtObservaciones.Text = dt.Rows[0]["Observaciones"].ToString();
                txtCuenta.Text = dt.Rows[0]["Cuenta"].ToString();
                txtusuario.Text = dt.Rows[0]["IdUsuario"].ToString();
                cmbIdBodega.EditValue = dt.Rows[0]["idbodega"].ToString();
                // bool.Parse needs the stored Anulado and aplicafactura values to read True or
                // False. Any other text throws and stops the rest of the load.
                chkAnulado.Checked = bool.Parse(dt.Rows[0]["Anulado"].ToString());
                tgaplicafactura.EditValue = bool.Parse(dt.Rows[0]["aplicafactura"].ToString());
                // Called only after txtIdCliente holds the stored client id.
                CargarCliente();

                // The invoice list is loaded for this client before the stored invoice is
                // assigned, so that value can be matched against the list's Factura column.
                cmbfactura.Properties.DataSource = clsNotas_CxC.SeleccionarFacturasClientes(txtIdCliente.Text);
                cmbfactura.Properties.ValueMember = "Factura";
                cmbfactura.Properties.DisplayMember = "Factura";
                cmbfactura.Properties.PopulateViewColumns();

                cmbfactura.EditValue = null;
                cmbfactura.EditValue = dt.Rows[0]["Factura"].ToString();
                // An empty stored balance is shown as 0.
                txtsaldofactura.EditValue = decimal.Parse(dt.Rows[0]["saldofactura"].ToString() == "" ? "0" : dt.Rows[0]["saldofactura"].ToString());

                // An empty stored date clears the editor instead of being passed to
                // Convert.ToDateTime. The same applies to Fecha and Vencimiento.
                if (dt.Rows[0]["FechaCreacion"].ToString() != "") dtmFechaCreacion.DateTime = Convert.ToDateTime(dt.Rows[0]["FechaCreacion"].ToString()); else dtmFechaCreacion.EditValue = "";
                if (dt.Rows[0]["Fecha"].ToString() != "") dtmfecha.DateTime = Convert.ToDateTime(dt.Rows[0]["Fecha"].ToString()); else dtmfecha.EditValue ="";
                if (dt.Rows[0]["Vencimiento"].ToString() != "") dtmFechaVencimiento.DateTime = Convert.ToDateTime(dt.Rows[0]["Vencimiento"].ToString()); else dtmFechaVencimiento.EditValue ="";

                txtCodigoRetencion.Text = dt.Rows[0]["idimpuesto"].ToString();
                txtCodigoRetencionServicios.Text = dt.Rows[0]["idimpuestoservicios"].ToString();
                txtCodigoRetencionFlete.Text = dt.Rows[0]["idimpuestoflete"].ToString();

                // The same rule holds for all three retention percentages: empty text becomes
                // decimal.Zero, and anything else must parse as a decimal.
                txtPorcentajeRetencion.EditValue = (dt.Rows[0]["porcretefuente"].ToString() != "" ? decimal.Parse(dt.Rows[0]["porcretefuente"].ToString()) : decimal.Zero);
                txtPorcentajeRetencionServicios.EditValue = (dt.Rows[0]["porcretefuenteservicios"].ToString() != "" ? decimal.Parse(dt.Rows[0]["porcretefuenteservicios"].ToString()) : decimal.Zero);
                txtPorcentajeRetencionFlete.EditValue = (dt.Rows[0]["porcretefuenteflete"].ToString() != "" ? decimal.Parse(dt.Rows[0]["porcretefuenteflete"].ToString()) : decimal.Zero);

                // When the note has no stored company type, the current type from clsEmpresas is
                // used. The client type below falls back to the client record in the same way.
                gtipoEmpresa = dt.Rows[0]["tipoempresa"].ToString();
                if (gtipoEmpresa.Trim() == "") gtipoEmpresa = clsEmpresas.tipoempresa();

                gtipoEmpresaCliente = dt.Rows[0]["tipoproveedor"].ToString();
                if (gtipoEmpresaCliente.Trim() == "") gtipoEmpresaCliente = clsClientes.SeleccionarTipoEmpresa(txtIdCliente.Text);

                // Each retention code is looked up on its own. When no row comes back, the
                // matching description box is cleared rather than keeping the text of an earlier
                // note.
                loadimpuestosretencion = clsImpuestos.SeleccionarImpuestosRetencion(txtCodigoRetencion.Text);

                if (loadimpuestosretencion.Rows.Count > 0)
                {
                    txtDescripcionRetencion.Text = loadimpuestosretencion.Rows[0]["Descripcion"].ToString();
                }
                else
                {
                    txtDescripcionRetencion.Text = "";
                }

                // Reset empties the previous lookup result before the same variable receives the
                // next one.
                loadimpuestosretencion.Reset();

                #region calcular retencion servicios
                loadimpuestosretencion = clsImpuestos.SeleccionarImpuestosRetencion(txtCodigoRetencionServicios.Text);

                if (loadimpuestosretencion.Rows.Count > 0)
                    txtDescripcionRetencionServicios.Text = loadimpuestosretencion.Rows[0]["Descripcion"].ToString();
                else
                    txtDescripcionRetencionServicios.Text = "";

                loadimpuestosretencion.Reset();
                #endregion

                #region calcular retencionx flete
                loadimpuestosretencion = clsImpuestos.SeleccionarImpuestosRetencion(txtCodigoRetencionFlete.Text);

                if (loadimpuestosretencion.Rows.Count > 0)
                    txtDescripcionRetencionFlete.Text = loadimpuestosretencion.Rows[0]["Descripcion"].ToString();
                else
                    txtDescripcionRetencionFlete.Text = "";
                #endregion


                string tiponota = dt.Rows[0]["tiponota"].ToString();
                // The rbnc handler is detached while both buttons are cleared and set, so it does
                // not run during loading. A tiponota value other than "NC" or "ND" leaves both
                // buttons unchecked.
                rbnc.CheckedChanged -= new EventHandler(rbnc_CheckedChanged);
                rbnc.Checked = false;
                rbnd.Checked = false;
                if (tiponota == "NC") rbnc.Checked = true;
                if (tiponota == "ND") rbnd.Checked = true;
                rbnc.CheckedChanged += new EventHandler(rbnc_CheckedChanged);


                #region calculareteiva

                // An empty stored flag counts as unchecked.
                chkcalculareteiva.Checked = dt.Rows[0]["calculareteiva"].ToString() != "" ? bool.Parse(dt.Rows[0]["calculareteiva"].ToString()) : false;

                #endregion

                // Once a note is loaded its consecutive cannot be changed.
                cmbConsecutivo.Enabled = false;

                #region retecree
                // The checkbox and percentage handlers are detached while the stored values are
                // written, so they do not run during loading. They are attached again right after.
                chkcalcularetecree.CheckedChanged -= new EventHandler(chkcalcularetecree_CheckedChanged);
                chkcalcularetecree.Checked = dt.Rows[0]["calcularetecree"].ToString() != "" ? bool.Parse(dt.Rows[0]["calcularetecree"].ToString()) : false;
                chkcalcularetecree.CheckedChanged +=new EventHandler(chkcalcularetecree_CheckedChanged);

                txtporcretecree.EditValueChanged -= new EventHandler(txtporcretecree_EditValueChanged);            

                // Blank or whitespace text becomes 0 before double.Parse, both for the percentage
                // and for the total on the next line.
                txtporcretecree.EditValue = double.Parse(string.IsNullOrWhiteSpace(dt.Rows[0]["porcretecree"].ToString()) ? "0" : dt.Rows[0]["porcretecree"].ToString());
                txtporcretecree.EditValueChanged += new EventHandler(txtporcretecree_EditValueChanged);
                txtTotalReteCree.EditValue = double.Parse(string.IsNullOrWhiteSpace(dt.Rows[0]["retecree"].ToString()) ? "0" : dt.Rows[0]["retecree"].ToString());

                #endregion

                // From here on, the stored bases, taxes, discounts, retentions, tips and totals
                // are shown as saved, with empty columns shown as decimal.Zero.
                txtsubtotalproductos.EditValue = (dt.Rows[0]["baseproductos"].ToString() != "" ? decimal.Parse(dt.Rows[0]["baseproductos"].ToString()) : decimal.Zero);
                txtsubtotalservicios.EditValue = (dt.Rows[0]["baseservicios"].ToString() != "" ? decimal.Parse(dt.Rows[0]["baseservicios"].ToString()) : decimal.Zero);
                txtvalorflete.EditValue = (dt.Rows[0]["baseflete"].ToString() != "" ? decimal.Parse(dt.Rows[0]["baseflete"].ToString()) : decimal.Zero);
                txtTotalAntesDescuento.EditValue = (dt.Rows[0]["subtotal"].ToString() != "" ? decimal.Parse(dt.Rows[0]["subtotal"].ToString()) : decimal.Zero);
                txtValorIVA.EditValue = (dt.Rows[0]["totaliva"].ToString() != "" ? decimal.Parse(dt.Rows[0]["totaliva"].ToString()) : decimal.Zero);
                txtTotalImpoconsumo.EditValue = (dt.Rows[0]["totalimpoconsumo"].ToString() != "" ? decimal.Parse(dt.Rows[0]["totalimpoconsumo"].ToString()) : decimal.Zero);
                txtTotalIPC.EditValue = (dt.Rows[0]["totalipc"].ToString() != "" ? decimal.Parse(dt.Rows[0]["totalipc"].ToString()) : decimal.Zero);

                txtTotalDescuento.EditValue = (dt.Rows[0]["valordescuento"].ToString() != "" ? decimal.Parse(dt.Rows[0]["valordescuento"].ToString()) : decimal.Zero);
                txtTotalFactura.EditValue = (dt.Rows[0]["total"].ToString() != "" ? decimal.Parse(dt.Rows[0]["total"].ToString()) : decimal.Zero);
                txtTotalRetencion.EditValue = (dt.Rows[0]["retefuente"].ToString() != "" ? decimal.Parse(dt.Rows[0]["retefuente"].ToString()) : decimal.Zero);
                txtTotalRetencionServicios.EditValue = (dt.Rows[0]["retefuenteservicios"].ToString() != "" ? decimal.Parse(dt.Rows[0]["retefuenteservicios"].ToString()) : decimal.Zero);
                txtTotalRetencionFlete.EditValue = (dt.Rows[0]["retefuenteflete"].ToString() != "" ? decimal.Parse(dt.Rows[0]["retefuenteflete"].ToString()) : decimal.Zero);
                txtTotalReteIVA.EditValue = (dt.Rows[0]["reteiva"].ToString() != "" ? decimal.Parse(dt.Rows[0]["reteiva"].ToString()) : decimal.Zero);
                txtTotalReteICA.EditValue = (dt.Rows[0]["valorindustriacomercio"].ToString() != "" ? decimal.Parse(dt.Rows[0]["valorindustriacomercio"].ToString()) : decimal.Zero);
                txtTotalOtrasRetenciones.EditValue = (dt.Rows[0]["otrasretenciones"].ToString() != "" ? decimal.Parse(dt.Rows[0]["otrasretenciones"].ToString()) : decimal.Zero);

                txtPorcentajePropina.EditValue = (dt.Rows[0]["porcpropina"].ToString() != "" ? decimal.Parse(dt.Rows[0]["porcpropina"].ToString()) : decimal.Zero);
                txtTotalPropina.EditValue = (dt.Rows[0]["valorpropina"].ToString() != "" ? decimal.Parse(dt.Rows[0]["valorpropina"].ToString()) : decimal.Zero);

                txtTotalICUI.EditValue = (dt.Rows[0]["total_icui"].ToString() != "" ? decimal.Parse(dt.Rows[0]["total_icui"].ToString()) : decimal.Zero);
                txtTotalIBUA.EditValue = (dt.Rows[0]["total_ibua"].ToString() != "" ? decimal.Parse(dt.Rows[0]["total_ibua"].ToString()) : decimal.Zero);

                // Permissions are decided from the creation date that was just loaded, not from
                // the note date.
                ValidarPermisos(dtmFechaCreacion.DateTime);
            }
            catch (Exception ex)
            {
                Formularios.frmErrores f = new Formularios.frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }
            finally
            {
                // Runs on every exit path, including the early return when no header row exists.
                dtdetalle.Dispose();
                dt.Dispose();
                loadimpuestosretencion.Dispose();
            }
        }

        /// <summary>
        /// Opens the note report modally for the number currently in txtNumero, and does nothing
        /// when that box is empty.
        /// </summary>
        private void Imprimir(string Numero)
        {
            try
            {
                if (txtNumero.Text == "") return;

                drarolorReporteNotasClientes f = new drarolorReporteNotasClientes(txtNumero.Text);
                f.StartPosition = FormStartPosition.CenterScreen;
                f.BringToFront();
                f.ShowDialog();
                f.Dispose();
            }
            catch (Exception ex)
            {
                Formularios.frmErrores f = new Formularios.frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }
        }

        /// <summary>
        /// Checks the client id typed for the focused detail row.
        /// </summary>
        private void CargarInfoCliente()
        {     
            DataRow row;
            DataTable dt = new DataTable();
            try
            {
                // PostEditor commits the cell being edited, so the focused row and the client id
                // reflect what was typed. When no data row has focus the method returns.
                vwDetalle.PostEditor();
                row = vwDetalle.GetDataRow(vwDetalle.FocusedRowHandle);
                if (row == null) return;

                // The lookup uses the text in txtIdClientegrid. When no client row comes back, a
                // flyout message names that id.
                dt = clsClientes.Seleccionar(txtIdClientegrid.Text);

                if (dt.Rows.Count == 0)
                {
                    DevExpress.XtraBars.FlyoutMessageBox.Show(string.Format("El cliente {0} no existe por favor verifique de nuevo!", txtIdClientegrid.Text), Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    return;
                }
            }
            catch (Exception ex)
            {
                Formularios.frmErrores f = new Formularios.frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }
            finally
            {
                // The table is disposed on every exit path, including the early returns.
                dt.Dispose();
                row = null;
            }

        }
    }
}
