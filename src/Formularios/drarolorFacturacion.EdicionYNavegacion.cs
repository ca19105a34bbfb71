/*
 * Provides the invoicing form's screen reset, detail-grid setup and ribbon commands for new, save,
 * edit, cancel and record navigation. New and edit first check the current user's rights for the
 * form through clsSeguridad.ValidarPermisos, keyed by the form's Tag. A user outside group "1" who
 * lacks the right can still go on only if another user with group "1" signs in through
 * drarolorLogin2. The four navigation buttons look up an invoice number inside the current
 * consecutive IdConsecutivo, clear the subtotals, put the number in txtNumero and reload the
 * invoice with CargarFactura. Every handler shows exceptions in a modal frmErrores dialog and
 * disposes its DataTables in finally.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using System.Data.SqlClient;
using SELRAZO.ReglasNegocio;
using DevExpress.XtraGrid.Views.Base;
using System.Xml.XPath;
using DevExpress.XtraGrid;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
namespace SELRAZO.Formularios
{
    public partial class drarolorFacturacion : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region Funciones para todos los formularios InicioPlantilla
        /// <summary>
        /// Resets every header field, total and flag for a blank invoice. The consecutive and
        /// warehouse combos go back to IdConsecutivo and IdBodega rather than to empty, so a new
        /// invoice keeps the form's current numbering series and warehouse, while cost centre and
        /// site are deselected with -1. Company-level flags (type, self-withholder, ReteICA,
        /// municipal industry and commerce tax) are re-read from clsEmpresas on each call, so a
        /// change to company settings applies from the next cleared invoice. The customer type is
        /// blanked until a customer is chosen.
        /// </summary>
        private void LimpiarControles()
        {
            txtNumero.Text = "";
            txtNumeroReemPlazar.Text = "";
            txtObservaciones.Text = "";
            txtIdCliente.Text = "";
            txtNombreCliente.Text = "";
            txtCotizacion.Text = "";
            txtDescripcionRetencion.Text = "";                            
            txtCodigoRetencion.Text = "";
            txtPlaca.Text = "";
            txtVale.Text = "";
            txtNotaCredito.Text = "";
            cmbConsecutivo.SelectedValue = IdConsecutivo;
            cmbIdBodega.SelectedValue = IdBodega;
            cmbCentroCosto.SelectedIndex = -1; 
            cmbSede.SelectedIndex = -1;
            dtmFecha.DateTime = DateTime.Now;
            dtmFechaVencimiento.DateTime = DateTime.Now;
            dtmFechaCreacion.DateTime = DateTime.Now;
            chkAnulado.Checked = false;
            // IdCaja and placa are form fields, not controls, and are cleared together with the
            // screen so the next invoice does not inherit them.
            IdCaja = "";
            placa = "";
            txtPorcentajeRetencion.Text = "0";
            txtTotalAnticipo.Text = "0";
            txtCortesia.Text = "0";
            txtFlete.Text = "0";
            txtTotalReteIVA.Text = "0";
            txtTotalReteICA.Text = "0";
            txtTotalRetencion.Text = "0";
            txtTotalAntesDescuento.Text = "0";
            txtTotalFactura.Text = "0";
            txtValorIVA.Text = "0";
            txtTotalDescuento.Text = "0";
            txtTotalImpoconsumo.Text = "0";
            txtPorcDescuento.Text = "0";
            txtDescuentoEnValor.Text = "0";
            txtTotalPropina.Text = "0";
            txtPorcentajePropina.Text = "0";
            txtTotalIPC.Text = "0";
            txtTotalICUI.Text = "0";
            txtTotalIBUA.Text = "0";
            gtipoEmpresa = SELRAZO.ReglasNegocio.clsEmpresas.tipoempresa();
            gtipoEmpresaCliente = "";
            gAutoRetenedor = SELRAZO.ReglasNegocio.clsEmpresas.Autoretenedor();
            gAplicaReteIca = SELRAZO.ReglasNegocio.clsEmpresas.AplicaReteICA();
            gimpindustriacomercio = SELRAZO.ReglasNegocio.clsEmpresas.SeleccionarImpIndustriaComercioMunicipioEmpresa();
            chkcalculareteiva.Checked = false;
            chkcalculareteica.Checked = false;
        }

        /// <summary>
        /// Zeroes only the totals, discount, tip and withholding fields and unticks the two
        /// recalculation checkboxes, leaving number, customer, dates and combos as they are. Unlike
        /// LimpiarControles it does not touch txtPorcentajeRetencion or txtTotalAnticipo. The
        /// navigation handlers call it before CargarFactura so the totals of the invoice shown
        /// before are cleared first.
        /// </summary>
        private void LimpiarControlesSubtotales()
        {
            txtCortesia.Text = "0";
            txtFlete.Text = "0";
            txtTotalAntesDescuento.Text = "0";
            txtTotalFactura.Text = "0";
            txtValorIVA.Text = "0";
            txtTotalDescuento.Text = "0";
            txtTotalImpoconsumo.Text = "0";
            txtPorcDescuento.Text = "0";
            txtDescuentoEnValor.Text = "0";
            txtTotalReteIVA.Text = "0";
            txtTotalReteICA.Text = "0";
            txtTotalPropina.Text = "0";
            txtPorcentajePropina.Text = "0";
            txtTotalRetencion.Text = "0";
            txtTotalIPC.Text = "0";
            txtTotalICUI.Text = "0";
            txtTotalIBUA.Text = "0";
            chkcalculareteiva.Checked = false;
            chkcalculareteica.Checked = false;
        }        

        /// <summary>
        /// Builds the detail grid's layout from the detail table's schema. It adds the computed
        /// columns SubTotal and ValorSinIVA, binds the table, hides internal columns, locks
        /// computed and tax columns, and sets widths, captions and numeric masks. Because the
        /// grid's columns come from the bound table, every column name used below must be present
        /// in what clsFacturacion.SeleccionarDetalle returns. Failures go to the error dialog.
        /// </summary>
        private void ConfiguraAnchoColumnasGrid()
        {
            System.Data.DataTable dt = new System.Data.DataTable();

            try
            {
                // The placeholder number is passed to obtain the detail table's column set for a
                // blank invoice. SubTotal is appended as the last column.
                dt = clsFacturacion.SeleccionarDetalle("**NINGUNO**");
                dt.Columns.Add("SubTotal", typeof(decimal));
                dt.Columns.Add("ValorSinIVA",typeof(decimal));
                // SetOrdinal is zero-based, so ValorSinIVA becomes the eighth column, which sets
                // where it appears once the grid is bound.
                dt.Columns["ValorSinIVA"].SetOrdinal(7);

                // Binding makes the view generate its columns from dt, which is why all column
                // lookups come after this line.
                grdDetalle.DataSource = dt;
                vwDetalle.Columns["ID"].Visible = false;
                vwDetalle.Columns["Numero"].Visible = false;
                vwDetalle.Columns["idfuente"].Visible = false;
                vwDetalle.Columns["numordenservicio"].Visible = false;
                vwDetalle.Columns["oculto"].Visible = false;
                vwDetalle.Columns["Anulado"].Visible = false;
                vwDetalle.Columns["imprimir"].Visible = false;
                vwDetalle.Columns["estado"].Visible = false;
                vwDetalle.Columns["faltaseriales"].Visible = false;
                vwDetalle.Columns["tipo"].Visible = false;                
                vwDetalle.Columns["idregistro"].Visible = false;
                vwDetalle.Columns["fechaenviocomanda"].Visible = false;
                vwDetalle.Columns["comandaenviada"].Visible = false;
                vwDetalle.Columns["idvendedor"].Visible = false;                
                vwDetalle.Columns["costo"].Visible = false;
                vwDetalle.Columns["idbodega"].Visible = false;

                // The lot column is hidden and locked only when the login value is exactly "NO";
                // any other value leaves it visible and editable.
                if (drarolorLogin.ManejaLotes == "NO")
                {
                    vwDetalle.Columns["lote"].Visible = false;
                    vwDetalle.Columns["lote"].OptionsColumn.AllowEdit = false;
                }

                vwDetalle.Columns["costo"].OptionsColumn.AllowEdit = false;
                vwDetalle.Columns["idbodega"].OptionsColumn.AllowEdit = false;
                vwDetalle.Columns["remision"].OptionsColumn.AllowEdit = false;
                vwDetalle.Columns["Anulado"].OptionsColumn.AllowEdit = false;
                vwDetalle.Columns["IVA"].OptionsColumn.AllowEdit = false;
                // pedido is made both read-only and non-editable, so it cannot be changed through
                // the grid editor.
                vwDetalle.Columns["pedido"].OptionsColumn.ReadOnly = true;
                vwDetalle.Columns["pedido"].OptionsColumn.AllowEdit = false;
                vwDetalle.Columns["SubTotal"].OptionsColumn.AllowEdit = false;
                vwDetalle.Columns["impoconsumo"].OptionsColumn.AllowEdit = false;
                vwDetalle.Columns["ipc"].OptionsColumn.AllowEdit = false;
                vwDetalle.Columns["ibua"].OptionsColumn.AllowEdit = false;
                vwDetalle.Columns["icui"].OptionsColumn.AllowEdit = false;

                vwDetalle.Columns["IdReferencia"].Width = 100;
                vwDetalle.Columns["Descripcion"].Width = 200;
                vwDetalle.Columns["Descuento"].Width = 60;
                vwDetalle.Columns["Cantidad"].Width = 80;
                vwDetalle.Columns["ipc"].Width = 70;
                vwDetalle.Columns["Valor"].Width = 100;
                vwDetalle.Columns["IVA"].Width = 40;
                vwDetalle.Columns["SubTotal"].Width = 100;
                vwDetalle.Columns["descripunidad"].Width = 120;

                vwDetalle.Columns["ipc"].Caption = "IPC";
                vwDetalle.Columns["ibua"].Caption = "IBUA";
                vwDetalle.Columns["icui"].Caption = "% ICUI";
                vwDetalle.Columns["Valor"].Caption = "Valor Con IVA";
                vwDetalle.Columns["impoconsumo"].Caption = "Impoconsumo";
                // The "\n" splits the header over two lines to show the hint about searching with
                // +.
                vwDetalle.Columns["IdReferencia"].Caption = "IdReferencia \n Buscar con +";

                // When the configuration key manejamanifiesto is "1", the unit description column
                // is relabelled; its data is unchanged.
                if (clsConfiguracion.SeleccionarValor("manejamanifiesto") == "1")
                    vwDetalle.Columns["descripunidad"].Caption = "Manifiesto";

                // Three shared numeric editors are built here. txtedit uses a currency mask whose
                // decimal count follows gnumdecimales; for example gnumdecimales 0 gives "c0" and
                // no decimals. It serves the money columns. txtedit1 uses "c2" and serves Cantidad
                // and costo.
                RepositoryItemTextEdit txtedit = new RepositoryItemTextEdit();
                txtedit.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                txtedit.Mask.UseMaskAsDisplayFormat = true;
                txtedit.Mask.EditMask = "c" + gnumdecimales.ToString();

                RepositoryItemTextEdit txtedit1 = new RepositoryItemTextEdit();
                txtedit1.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                txtedit1.Mask.UseMaskAsDisplayFormat = true;
                txtedit1.Mask.EditMask = "c2";

                // txtedit2 also uses "c2" but caps input at 5 characters. It is shared by the
                // percentage-like columns Descuento, IVA and icui.
                RepositoryItemTextEdit txtedit2 = new RepositoryItemTextEdit();
                txtedit2.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                txtedit2.Mask.UseMaskAsDisplayFormat = true;
                txtedit2.Mask.EditMask = "c2";
                txtedit2.MaxLength = 5;

                vwDetalle.Columns["Cantidad"].ColumnEdit = txtedit1;
                vwDetalle.Columns["Descuento"].ColumnEdit = txtedit2;
                vwDetalle.Columns["IVA"].ColumnEdit = txtedit2;
                vwDetalle.Columns["icui"].ColumnEdit = txtedit2;
                vwDetalle.Columns["Valor"].ColumnEdit = txtedit;
                vwDetalle.Columns["ValorSinIVA"].ColumnEdit = txtedit;
                vwDetalle.Columns["SubTotal"].ColumnEdit = txtedit;
                vwDetalle.Columns["ipc"].ColumnEdit = txtedit;
                vwDetalle.Columns["ibua"].ColumnEdit = txtedit;
                vwDetalle.Columns["costo"].ColumnEdit = txtedit1;

                //Para que si el usuario no tiene el permiso de modificar precios no se los pueda cambiar
                if (drarolorLogin.ModificaPrecios == false)
                {
                    vwDetalle.Columns["Valor"].OptionsColumn.AllowEdit = false;
                    vwDetalle.Columns["ValorSinIVA"].OptionsColumn.AllowEdit = false;
                }

                // dtSeriales is replaced with the serial-number layout for a placeholder document,
                // so serials kept from an earlier invoice are dropped each time the grid is
                // reconfigured.
                dtSeriales = clsSeriales.SeleccionarDetalle("***NINGUNO***");
            }
            catch (System.Exception ex)
            {
                frmErrores f = new frmErrores(ex);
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
        /// Starts a new invoice. With no permission row the user is refused. Group "1" skips the
        /// flag check. Otherwise a "Nuevo" value of "False" or empty shows a warning and asks for
        /// another user's credentials. A blank (trimmed) user or password cancels, wrong
        /// credentials cancel, and a user whose Grupo is not "1" cancels. A valid one falls through
        /// to create the document. Any other "Nuevo" value, such as "True", matches no case and
        /// continues directly.
        /// </summary>
        private void bbNuevo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            System.Data.DataTable dtv = new System.Data.DataTable();
            System.Data.DataTable dt = new System.Data.DataTable();

            try
            {
                dtv = clsSeguridad.ValidarPermisos(this.Tag.ToString(), drarolorLogin.IdUsuario);

                if (dtv.Rows.Count == 0)
                {
                    MessageBox.Show("El administrador no le ha otorgado permisos para crear documentos!", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (dtv.Rows[0]["IdGrupo"].ToString() != "1")
                {
                    switch (dtv.Rows[0]["Nuevo"].ToString())
                    {
                        case "False":
                        case "":
                            MessageBox.Show("El administrador no le ha otorgado permisos para crear documentos!", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            drarolorLogin2 login = new drarolorLogin2();
                            login.ShowDialog();

                            if (login.IdUsuario.Trim() == "") return;
                            if (login.ClaveUsuario.Trim() == "") return;

                            dt = clsSeguridad.ValidarUsuario(login.IdUsuario, login.ClaveUsuario);

                            if (dt.Rows.Count == 0)
                            {
                                MessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            if (dt.Rows[0]["Grupo"].ToString() != "1")
                            {
                                MessageBox.Show("El Usuario no tiene suficientes permisos para este proceso, debe ser un usuario administrador, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            break;
                    }
                }

                // The order matters: controls are unlocked and the menu switched to editing mode,
                // then the screen is cleared, the serials emptied and the grid rebuilt before
                // totals are computed.
                BloquearControles(false);
                BloqueaMenu(true);
                LimpiarControles();
                gdtSerialesDocumento = clsSeriales.Seleccionar("F", "**NINGUNO**");

                ConfiguraAnchoColumnasGrid();
                // ReteIVA recalculation always starts disabled on a new invoice. ReteICA is
                // disabled only when the company does not apply it; otherwise it keeps the state
                // BloquearControles left.
                chkcalculareteiva.Enabled = false;

                if (!gAplicaReteIca)
                    chkcalculareteica.Enabled = false;

                // Totalizar runs after the grid is rebound, so the totals reflect the empty detail
                // and not the previous invoice.
                Totalizar();

                // Active sellers are reloaded on every new invoice. The combo's value is the
                // seller's Documento and its display text is Nombres.
                cmbIdVendedor.DataSource = clsVendedores.SeleccionarActivos();
                cmbIdVendedor.ValueMember = "Documento";
                cmbIdVendedor.DisplayMember = "Nombres";
            }
            catch (System.Exception ex)
            {
                frmErrores f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }
            finally
            {
                dtv.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// PostEditor commits the cell still being typed into the view, and UpdateCurrentRow pushes
        /// that row into the data source. Only then does Totalizar see the last value entered. A
        /// monthly licence result of "N" or "F" stops the save here. Any other result goes on to
        /// GuardarFactura.
        /// </summary>
        private void bbGuardar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            vwDetalle.PostEditor();
            vwDetalle.UpdateCurrentRow();
            Totalizar();

            string resulvalidacion = "";
            resulvalidacion = General.ValidaLicenciaMensual();

            if (resulvalidacion == "N" || resulvalidacion == "F") return;

            GuardarFactura();
        }

        /// <summary>
        /// Opens the loaded invoice for editing after the same permission flow as new, based on the
        /// "Editar" flag. Then come, in order: an invoice must be loaded, it must not be voided, it
        /// must not have been transmitted electronically, and it must not appear on a cash receipt.
        /// </summary>
        private void bbEditar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            System.Data.DataTable dtv = new System.Data.DataTable();
            System.Data.DataTable dt = new System.Data.DataTable();
            System.Data.DataTable dtrecibos = new System.Data.DataTable();

            try
            {
                dtv = clsSeguridad.ValidarPermisos(this.Tag.ToString(), drarolorLogin.IdUsuario);

                if (dtv.Rows.Count == 0)
                {
                    MessageBox.Show("El administrador no le ha otorgado permisos para editar este documento!", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (dtv.Rows[0]["IdGrupo"].ToString() != "1")
                {
                    switch (dtv.Rows[0]["Editar"].ToString())
                    {
                        case "False":
                        case "":
                            MessageBox.Show("El administrador no le ha otorgado permisos para editar este documento!", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            drarolorLogin2 login = new drarolorLogin2();
                            login.ShowDialog();
                            if (login.IdUsuario == "") return;
                            if (login.ClaveUsuario == "") return;

                            dt = clsSeguridad.ValidarUsuario(login.IdUsuario, login.ClaveUsuario);

                            if (dt.Rows.Count == 0)
                            {
                                MessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            if (dt.Rows[0]["Grupo"].ToString() != "1")
                            {
                                MessageBox.Show("El Usuario no tiene suficientes permisos para este proceso, debe ser un usuario administrador, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            break;
                    }
                }

                if (txtNumero.Text.Trim() == "")
                {
                    MessageBox.Show("Debe seleccionar primero una factura para editarla!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (chkAnulado.Checked == true)
                {
                    MessageBox.Show("No se puede editar una factura anulada!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // A transmitted invoice stays locked except for the repeat option. Save, cancel,
                // mail and both print buttons stay enabled, while new, edit, void, navigation,
                // search and remissions are disabled, so the user leaves this state only through
                // save or cancel. The early return skips the warehouse lock and read-only grid set
                // further down.
                if (clsFacturacion.FacturaElectronicaTransmitidad(txtNumero.Text))
                {
                    MessageBox.Show("La factura no se puede editar porque ya fue transmitida a la DIAN. Solo se permite modificar la opción de repetir factura.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    BloquearControles(true);
                    chkRepetir.Enabled = true;    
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
                    bbCorreo.Enabled = true;
                    bbImprimir.Enabled = true;
                    bbImprimirManifiesto.Enabled = true;
                    bbRemisiones.Enabled = false;
                    return;
                }

                // FacturaEnRecibos returns the cash receipts that reference this invoice. Any row
                // blocks editing, and the first receipt's Numero is quoted in the message.
                dtrecibos= clsFacturacion.FacturaEnRecibos(txtNumero.Text);

                if (dtrecibos.Rows.Count>0)
                {
                    MessageBox.Show(String.Format("El documento ya tiene un recibo de caja por lo tanto no puede ser modificada. Número del recibo de caja: {0}", dtrecibos.Rows[0]["Numero"].ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                dtrecibos.Dispose();

                // The warehouse combo is disabled for an existing invoice before the rest of the
                // form is unlocked.
                cmbIdBodega.Enabled = false;

                if (!gAplicaReteIca)
                    chkcalculareteica.Enabled = false;

                // Commits any pending cell edit before the controls change state.
                vwDetalle.PostEditor();
                BloquearControles(false);
                BloqueaMenu(true);
                chkRepetir.Enabled = true;    
                // The quotation reference cannot be changed while editing an existing invoice.
                txtCotizacion.Enabled = false;

                // When gmodificarfacturas is set, the number is frozen, the creation date becomes
                // editable, and the replacement-number label and field are shown.
                if (gmodificarfacturas)
                {
                    txtNumero.Enabled = false;
                    dtmFechaCreacion.Enabled = true;
                    lblReemplazo.Visible = true;
                    txtNumeroReemPlazar.Visible = true;
                }
                // Unless the configuration key modificadetallefactura is "1", the detail lines are
                // read-only and only the header can be changed.
                if (SELRAZO.ReglasNegocio.clsConfiguracion.SeleccionarValor("modificadetallefactura") != "1")
                    vwDetalle.OptionsBehavior.ReadOnly = true;
            }
            catch (System.Exception ex)
            {
                frmErrores f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }
            finally
            {
                dtv.Dispose();
                dt.Dispose();
                dtrecibos.Dispose();
            }
        }

        /// <summary>
        /// Discards unsaved changes. If txtNumero does not match a stored invoice (a blank form or
        /// an unsaved new one), the placeholder number "*NINGUNO*" is loaded to reset the screen.
        /// Otherwise the stored invoice is reloaded. Both paths then lock the controls and return
        /// the menu to browse mode.
        /// </summary>
        private void bbCancelar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            System.Data.DataTable dt = new System.Data.DataTable();

            try
            {
                dt = clsFacturacion.Seleccionar(txtNumero.Text);
                if (dt.Rows.Count == 0)
                {
                    CargarFactura("*NINGUNO*");
                    BloquearControles(true);
                    BloqueaMenu(false);
                    return;
                }
                CargarFactura(txtNumero.Text);
                BloquearControles(true);
                BloqueaMenu(false);
            }
            catch (System.Exception ex)
            {
                frmErrores f = new frmErrores(ex);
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
        /// Loads the first invoice of the current consecutive. int.Parse throws when IdConsecutivo
        /// is not numeric, and that ends in the error dialog. An empty result leaves the screen
        /// unchanged. Otherwise subtotals are cleared before CargarFactura fills the form.
        /// </summary>
        private void bbPrimero_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            try
            {
                dt = clsFacturacion.SeleccionarPrimerRegistroConsecutivo(int.Parse(IdConsecutivo));
                if (dt.Rows.Count == 0) return;
                LimpiarControlesSubtotales();
                txtNumero.Text = dt.Rows[0]["Numero"].ToString();
                CargarFactura(txtNumero.Text);
            }
            catch (System.Exception ex)
            {
                frmErrores f = new frmErrores(ex);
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
        /// Looks up the invoice before the one in txtNumero within the same consecutive. At the
        /// first invoice the result is empty and nothing changes.
        /// </summary>
        private void bbAnterior_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            System.Data.DataTable dt = new System.Data.DataTable();

            try
            {
                dt = clsFacturacion.SeleccionarAnteriorRegistroConsecutivo(txtNumero.Text,int.Parse(IdConsecutivo));
                if (dt.Rows.Count == 0) return;
                LimpiarControlesSubtotales();
                txtNumero.Text = dt.Rows[0]["Numero"].ToString();
                CargarFactura(txtNumero.Text);               
            }
            catch (System.Exception ex)
            {
                frmErrores f = new frmErrores(ex);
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
        /// Looks up the invoice after the one in txtNumero within the same consecutive. At the last
        /// invoice the result is empty and the current one stays on screen.
        /// </summary>
        private void bbSiguiente_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            System.Data.DataTable dt = new System.Data.DataTable();

            try
            {
                dt = clsFacturacion.SeleccionarSiguienteRegistroConsecutivo(txtNumero.Text, int.Parse(IdConsecutivo));
                if (dt.Rows.Count == 0) return;
                LimpiarControlesSubtotales();
                txtNumero.Text = dt.Rows[0]["Numero"].ToString();
                CargarFactura(txtNumero.Text);
            }
            catch (System.Exception ex)
            {
                frmErrores f = new frmErrores(ex);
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
        /// Jumps to the last invoice of the current consecutive, using the same clear-then-load
        /// sequence as the other navigation buttons.
        /// </summary>
        private void bbUltimo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            System.Data.DataTable dt = new System.Data.DataTable();

            try
            {
                dt = clsFacturacion.SeleccionarUltimoRegistroConsecutivo(int.Parse(IdConsecutivo));
                if (dt.Rows.Count == 0) return;
                LimpiarControlesSubtotales();
                txtNumero.Text = dt.Rows[0]["Numero"].ToString();
                CargarFactura(txtNumero.Text);
                
            }
            catch (System.Exception ex)
            {
                frmErrores f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }
            finally
            {
                dt.Dispose();
            }            
        }

       
        #endregion Funciones para todos los formularios
    }
}
