/*
 * Handles order entry for a point-of-sale invoice form: it adds a reference line together with its
 * required and optional components and characteristics, merges another table's order into the
 * current one, opens the related customer, receipt, table and detail windows, and reads scale
 * input from barcodes or exported files. Most actions work on the DataTable bound to grdDetalle.
 * Around each change they set chkespera, call Totalizar and then GuardarFactura, in that order.
 * The shared guardaractivado flag stops a second save-driven action from starting while one is
 * running, and finally blocks reset it. Scale readings go through CargarInfoReferenciaBalanza and
 * then a single Totalizar.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    public partial class drarolorFacturacionPosCarniceria : System.Windows.Forms.Form
    {
        #region Metodos

        /// <summary> 
        /// Ababos de factura a cartera
        /// </summary>
        /// <remarks></remarks>
        private void AbonosACartera()
        {
            DataTable dtbResultados = new DataTable();

            try
            {
                // The receipts window is built for the current cash register, the current user and
                // the customer code typed in txtIdCliente, so it opens already scoped to that
                // customer.
                drarolorRecibosPos objForm = new drarolorRecibosPos(IdCaja, IdUsuario, this.txtIdCliente.Text);
                // If the user lacks permission for the receipts form, the new instance is disposed
                // and nothing is shown.
                if (true != General.ValidarPermisosFormulario(objForm)) { objForm.Dispose(); return; }

                // The window is shown modelessly only when ValidaFormAbierto reports false for
                // this instance; otherwise the instance is just brought to the front.
                if (!General.ValidaFormAbierto(objForm))
                {
                    objForm.BringToFront();
                    objForm.StartPosition = FormStartPosition.CenterScreen;
                    objForm.Show();
                }
                else
                    objForm.BringToFront();
            }
            catch (Exception ex)
            {
                // Errors go to the shared error dialog, which is shown modally over this form and
                // then disposed.
                frmErrores obj = new frmErrores(ex);
                obj.BringToFront();
                obj.ShowDialog(this);
                obj.Dispose();
            }
            finally
            {
                dtbResultados.Dispose();
            }
        }
        /// <summary> 
        /// Ajuntar mesas
        /// </summary>
        /// <remarks></remarks>
        private void AjuntarMesas()
        {
            DataTable dtbTabla = new DataTable();
            DataTable dtbDetalle = new DataTable();

            try
            {
                // Merging needs a saved order number, because the current order is the one that
                // receives the other table's lines.
                if (string.IsNullOrEmpty(this.txtNumero.Text))
                    return;

                // guardaractivado is the re-entrancy guard shared with the add-line handler. The
                // finally block clears it even when the method returns early from inside the try.
                if (true == guardaractivado)
                    return;

                guardaractivado = true;

                if (this.txtNumero.Text.Length > 0)
                {
                    // Only an order that is still waiting, not yet invoiced, may receive lines. An
                    // annulled invoice is rejected as well.
                    if (clsFacturacion.FacturaEnEspera(this.txtNumero.Text) == false)
                    {
                        MessageBox.Show("No se puede editar un documento ya facturado, solo puede anular la factura!", this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                        return;
                    }
                    if (clsFacturacion.FacturaAnulada(this.txtNumero.Text))
                    {
                        MessageBox.Show("La factura ya se encuentra anulada, por favor verifique de nuevo!", this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                        return;
                    }
                }

                // The current order is saved as a waiting order before the other table is picked,
                // so its lines are stored before the grid is changed. If the save fails, the merge
                // stops here.
                chkespera.Checked = true;
                Totalizar();
                if (GuardarFactura() == false)
                    return;

                dtbTabla = (DataTable)grdDetalle.DataSource;

                string strNumMesa = "";
                DataRow drTabla;

                // MapaMesasActivo set to "1" selects the graphical table map. Any other value uses
                // the list picker. Both return the chosen ticket through NumTicket.
                if (drarolorLogin.MapaMesasActivo == "1")
                {
                    drarolorMapaMesas obj = new drarolorMapaMesas("ajuntarmesas");
                    obj.StartPosition = FormStartPosition.CenterScreen;
                    obj.BringToFront();
                    obj.ShowDialog();
                    strNumMesa = obj.NumTicket;
                    obj.Dispose();
                }
                else
                {
                    drarolorCargarMesas obj = new drarolorCargarMesas("ajuntarmesas");
                    obj.StartPosition = FormStartPosition.CenterScreen;
                    obj.BringToFront();
                    obj.ShowDialog();
                    strNumMesa = obj.NumTicket;
                    obj.Dispose();
                }

                // An empty NumTicket means the picker was closed without choosing a table.
                if (strNumMesa == "")
                    return;

                // Merging a ticket into itself would duplicate its own lines, so the same number
                // is refused.
                if (strNumMesa == this.txtNumero.Text)
                {
                    MessageBox.Show("La mesa seleccionada no puede ser la misma, por favor verifique de nuevo!", this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    return;
                }

                string strNumSeleccionada, txtNumeroMesaSeleccionada;

                strNumSeleccionada = strNumMesa;

                // Obtener numero de mesa seleccionada
                txtNumeroMesaSeleccionada = clsFacturacion.SeleccionarMesa(strNumMesa);

                dtbDetalle = clsFacturacion.SeleccionarDetallePOS(strNumSeleccionada);

                // Each line of the selected ticket is appended to the grid table. ID and Numero
                // are left blank. All other columns, idregistro included, are copied unchanged, so
                // component lines stay grouped with their main line.
                for (int intFila = 0; intFila < dtbDetalle.Rows.Count; intFila++)
                {
                    drTabla = dtbTabla.NewRow();
                    drTabla["ID"] = "";
                    drTabla["Numero"] = "";
                    drTabla["IdReferencia"] = dtbDetalle.Rows[intFila]["IdReferencia"];
                    drTabla["Descripcion"] = dtbDetalle.Rows[intFila]["Descripcion"];
                    drTabla["Descuento"] = dtbDetalle.Rows[intFila]["Descuento"];
                    drTabla["Cantidad"] = dtbDetalle.Rows[intFila]["Cantidad"];
                    drTabla["IVA"] = dtbDetalle.Rows[intFila]["IVA"];
                    drTabla["oculto"] = dtbDetalle.Rows[intFila]["oculto"];
                    drTabla["impoconsumo"] = dtbDetalle.Rows[intFila]["impoconsumo"];
                    drTabla["imprimir"] = dtbDetalle.Rows[intFila]["imprimir"];
                    drTabla["comandaenviada"] = dtbDetalle.Rows[intFila]["comandaenviada"];
                    drTabla["fechaenviocomanda"] = dtbDetalle.Rows[intFila]["fechaenviocomanda"];
                    drTabla["Valor"] = dtbDetalle.Rows[intFila]["Valor"];
                    drTabla["ipc"] = dtbDetalle.Rows[intFila]["ipc"];
                    drTabla["icui"] = dtbDetalle.Rows[intFila]["icui"];
                    drTabla["ibua"] = dtbDetalle.Rows[intFila]["ibua"];
                    drTabla["costo"] = dtbDetalle.Rows[intFila]["costo"];
                    drTabla["idbodega"] = dtbDetalle.Rows[intFila]["idbodega"];
                    drTabla["tipo"] = dtbDetalle.Rows[intFila]["tipo"];
                    drTabla["idregistro"] = dtbDetalle.Rows[intFila]["idregistro"];

                    dtbTabla.Rows.Add(drTabla);
                }

                // AcceptChanges marks the whole table, the copied rows included, as unchanged
                // before it is rebound to the grid.
                dtbTabla.AcceptChanges();
                grdDetalle.DataSource = dtbTabla;

                // The merged order is totalled and saved again. If this save fails, the method
                // returns before the source ticket and table are freed, so they stay occupied.
                chkespera.Checked = true;
                Totalizar();
                if (GuardarFactura() == false)
                    return;

                // Cambiar el estado de las mesas seleccionadas a disponible
                clsFacturacion.LibararMesas(strNumSeleccionada);
                // The ticket is released first, then the table code found earlier is freed by its
                // own call.
                clsVehiculos.LiberarMesa(txtNumeroMesaSeleccionada);

            }
            catch (Exception ex)
            {
                frmErrores obj = new frmErrores(ex);
                obj.BringToFront();
                obj.ShowDialog(this);
                obj.Dispose();
            }
            finally
            {
                guardaractivado = false;
                dtbDetalle.Dispose();
                dtbTabla.Dispose();
            }
        }
        /// <summary> 
        /// Asignar domicilios
        /// </summary>
        /// <remarks></remarks>
        private void Domicilios()
        {
            DataRow drRegistroAsignarDomicilio = null;

            try
            {
                // The customer search is modal, so the chosen row can be read as soon as
                // ShowDialog returns.
                drarolorBusquedaClientes frmAsignarDomicilios = new drarolorBusquedaClientes(("clientes"), ("Facturación: Búsqueda de clientes"));

                frmAsignarDomicilios.BringToFront();
                frmAsignarDomicilios.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                frmAsignarDomicilios.ShowDialog();

                drRegistroAsignarDomicilio = frmAsignarDomicilios.drRegistroSeleccionado;

                // No selection clears the customer code and puts the cursor back in it, so a
                // customer can be typed by hand.
                if (drRegistroAsignarDomicilio == null)
                {
                    this.txtIdCliente.Text = "";
                    this.txtIdCliente.Focus();
                    frmAsignarDomicilios.Dispose();
                    return;
                }

                // When the search returns a non-empty PrioridadRegistro, that value is used as the
                // customer code instead of the IdCliente column of the chosen row.
                if (!string.IsNullOrEmpty(frmAsignarDomicilios.PrioridadRegistro))
                    this.txtIdCliente.Text = frmAsignarDomicilios.PrioridadRegistro;
                else
                    this.txtIdCliente.Text = drRegistroAsignarDomicilio["IdCliente"].ToString();

                // CargarCliente runs with the code that was just chosen, so the rest of the
                // customer fields are filled from it.
                CargarCliente(this.txtIdCliente.Text);

                frmAsignarDomicilios.Dispose();

            }
            catch (Exception ex)
            {
                frmErrores obj = new frmErrores(ex);
                obj.BringToFront();
                obj.ShowDialog(this);
                obj.Dispose();
            }
            finally
            {
                drRegistroAsignarDomicilio = null;
            }
        }
        /// <summary> 
        /// Detalle factura
        /// </summary>
        /// <remarks></remarks>
        private void DetalleFactura()
        {
            DataTable dtbTabla = new DataTable();

            try
            {
                dtbTabla = (DataTable)grdDetalle.DataSource;

                // The detail window gets a copy of the grid table, so anything it does to its rows
                // leaves the bound grid untouched. It also gets the tip percentage, the customer
                // and the document date.
                drarolorDetalleFactura frmDetalle = new drarolorDetalleFactura(dtbTabla.Copy(), Totales_PorcentajePropina, txtIdCliente.Text, txtNombreCliente.Text, dtmFecha);

                frmDetalle.BringToFront();
                frmDetalle.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                frmDetalle.ShowDialog();
            }
            catch (Exception ex)
            {
                frmErrores obj = new frmErrores(ex);
                obj.BringToFront();
                obj.ShowDialog(this);
                obj.Dispose();
            }
            finally
            {
                dtbTabla.Dispose();
            }
        }
        /// <summary> 
        /// Historico de compras
        /// </summary>
        /// <remarks></remarks>
        private void UltimasFacturas()
        {
            try
            {
                // The purchase history is filtered by the customer code and name currently on
                // screen. The window is modal and is disposed when it closes.
                drarolorUltimasFacturasClientes obj = new drarolorUltimasFacturasClientes(this.txtIdCliente.Text, this.txtNombreCliente.Text);
                obj.BringToFront();
                obj.StartPosition = FormStartPosition.CenterScreen;
                obj.ShowDialog();
                obj.Dispose();
            }
            catch (Exception ex)
            {
                frmErrores obj = new frmErrores(ex);
                obj.BringToFront();
                obj.ShowDialog(this);
                obj.Dispose();
            }
        }
        /// <summary> 
        /// Datos adicionales de la mesa
        /// </summary>
        /// <remarks></remarks>
        private void DatosMesa()
        {
            try
            {
                // Table data can only be edited once the order has a number.
                if (string.IsNullOrEmpty(this.txtNumero.Text))
                    return;

                // The dialog gets the table code and the current display name. It returns the
                // edited name in DatoModificado.
                drarolorDatosMesa frmDatosMesa = new drarolorDatosMesa(this.strCodigoMesa, this.lblMesa.Text);
                frmDatosMesa.StartPosition = FormStartPosition.CenterScreen;
                frmDatosMesa.BringToFront();
                frmDatosMesa.ShowDialog();

                string strValor = frmDatosMesa.DatoModificado;

                frmDatosMesa.Dispose();

                // An empty result is treated as a cancel, so the current name is kept.
                if (string.IsNullOrEmpty(strValor))
                    return;

                // The new name is written through clsVehiculos before the label changes, so screen
                // and storage only differ if the update throws.
                if (strValor != this.lblMesa.Text)
                {
                    clsVehiculos.ActualizarNombreMesa(this.strCodigoMesa, strValor);
                    this.lblMesa.Text = strValor;
                }

            }
            catch (Exception ex)
            {
                frmErrores obj = new frmErrores(ex);
                obj.BringToFront();
                obj.ShowDialog(this);
                obj.Dispose();
            }
        }
        #endregion

        #region Eventos

        private void grdDetalle_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // The oculto cell is treated as false when it is empty, so bool.Parse only receives
            // text. For example, "" becomes "False" and the row keeps its normal style, while
            // "True" styles it.
            if (bool.Parse(grdDetalle.Rows[e.RowIndex].Cells["oculto"].Value.ToString() == "" ? "False" : grdDetalle.Rows[e.RowIndex].Cells["oculto"].Value.ToString()))
            {
                // Hidden component rows are drawn in blue bold at 7 points. They keep a white
                // selection background so they still read as blue when selected.
                e.CellStyle.ForeColor = Color.Blue;
                e.CellStyle.Font = new Font("Microsoft Sans Serif", 7, FontStyle.Bold);
                e.CellStyle.SelectionBackColor = Color.White;
                e.CellStyle.SelectionForeColor = Color.Blue;
            }
        }
        #endregion

        #region "validador"

        private void btnAgregar_Modifica_Ref_Click(System.Object sender, System.EventArgs e)
        {
            DataTable dtbTabla = new DataTable();
            DataTable dtbObligatorios = new DataTable();
            DataRow drModifica_Ref;
            DataRow drObligatorios;
            DataTable dtbCaracteristicasEditableMesa = new DataTable();

            try
            {
                // Solo agregar referencia si tiene código y descripcion
                if (this.txtCodigoRef.Text == "")
                    return;

                if (!clsReferencias.ExisteReferencia(txtCodigoRef.Text)) return;

                if (LecturaItems_DescripcionRef == "") return;

                dtbTabla = (DataTable)grdDetalle.DataSource;

                // Buscar si la linea en mostrador posee el codigo basual
                if (LecturaItems_ID.Trim() == "")
                    drModifica_Ref = dtbTabla.NewRow();
                else
                    drModifica_Ref = dtbTabla.Select(string.Format("ID='{0}'", LecturaItems_ID))[0];

                drModifica_Ref["IdReferencia"] = this.txtCodigoRef.Text;
                drModifica_Ref["Descripcion"] = LecturaItems_DescripcionRef;
                drModifica_Ref["Cantidad"] = this.txtCantidad_Modifica_Ref.EditValue;
                drModifica_Ref["Valor"] = this.txtValor_Modifica_Ref.EditValue;
                drModifica_Ref["ipc"] = LecturaItems_IPC;
                drModifica_Ref["icui"] = LecturaItems_ICUI;
                drModifica_Ref["ibua"] = LecturaItems_IBUA;
                drModifica_Ref["impoconsumo"] = LecturaItems_Impoconsumo;
                drModifica_Ref["IVA"] = LecturaItems_IVA;
                // A reference with impoconsumo greater than zero carries IVA 0. For example,
                // impoconsumo 8 and IVA 19 are stored as impoconsumo 8 and IVA 0.
                if (LecturaItems_Impoconsumo > 0) drModifica_Ref["IVA"] = decimal.Parse("0");
                drModifica_Ref["estado"] = "0";
                drModifica_Ref["tipo"] = LecturaItems_EsServicio;
                drModifica_Ref["costo"] = LecturaItems_Costo;
                drModifica_Ref["idbodega"] = LecturaItems_IdBodega;

                // identificador unico - linea detalle. An edited line keeps its own, so the
                // components it already has stay linked to it.
                bool esNuevo = LecturaItems_ID.Trim() == "";
                // A new line gets "_" plus the first 15 hex digits of a new GUID, 16 characters in
                // all. Every component added below receives this same idregistro.
                string Registro = esNuevo ? "_" + System.Guid.NewGuid().ToString("N").Substring(0, 15) : drModifica_Ref["idregistro"].ToString();
                drModifica_Ref["idregistro"] = Registro;
                LecturaItems_IdRegistro = Registro;

                // A non-zero order-wide discount percentage overrides the reference's own line
                // discount.
                if (Totales_PorcDescuento != 0)
                    drModifica_Ref["Descuento"] = Totales_PorcDescuento;
                else
                    drModifica_Ref["Descuento"] = LecturaItems_DescuentoRef;

                // Only a new row has to be added. An edited row is already in the table, so the
                // assignments above are enough.
                if (LecturaItems_ID == "")
                {
                    drModifica_Ref["ID"] = "_" + System.Guid.NewGuid().ToString("N").Substring(0, 15);
                    dtbTabla.Rows.Add(drModifica_Ref);
                }

                grdDetalle.DataSource = dtbTabla;

                // posicion seleccionada antes del cambio
                int intPosicion = grdDetalle.CurrentCell.RowIndex;

                // Code and description are kept here because LimpiarControlesDetalle clears the
                // fields they come from.
                string strcodigoref = this.txtCodigoRef.Text;
                string strdescripcionref = LecturaItems_DescripcionRef;

                // Limpiar
                LimpiarControlesDetalle();

                txtCodigoRef.Enabled = true;
                this.txtCodigoRef.Focus();

                // guardar el pedido
                if (txtNumero.Text == "")
                {
                    chkespera.Checked = true;
                    Totalizar();
                    if (GuardarFactura() == false)
                        return;
                }

                // Required components are added without asking, to a new line only (an edited line
                // already has them), marked oculto = true and imprimir = false. The grid shows
                // these rows in blue bold.
                if (esNuevo) dtbObligatorios = clsReferencias.ConsultarObligatorios(strcodigoref);

                // For an edited line the table stays empty, so this loop adds nothing. The
                // IVA-versus-impoconsumo rule of the main line also applies to each component.
                for (int intFila = 0; intFila < dtbObligatorios.Rows.Count; intFila++)
                {
                    drObligatorios = dtbTabla.NewRow();
                    drObligatorios["ID"] = "_" + System.Guid.NewGuid().ToString("N").Substring(0, 15);
                    drObligatorios["IdReferencia"] = dtbObligatorios.Rows[intFila]["idcomponente"].ToString();
                    drObligatorios["Descripcion"] = dtbObligatorios.Rows[intFila]["componente"].ToString();
                    drObligatorios["Cantidad"] = decimal.Parse(dtbObligatorios.Rows[intFila]["cantidad"].ToString());
                    drObligatorios["Valor"] = decimal.Parse(dtbObligatorios.Rows[intFila]["valor"].ToString());
                    // ipc, icui and ibua are looked up per component code, not taken from the
                    // components query.
                    drObligatorios["ipc"] = clsReferencias.SeleccionarIPC(dtbObligatorios.Rows[intFila]["idcomponente"].ToString());
                    drObligatorios["impoconsumo"] = decimal.Parse(dtbObligatorios.Rows[intFila]["impoconsumo"].ToString());
                    drObligatorios["IVA"] = decimal.Parse(dtbObligatorios.Rows[intFila]["iva"].ToString());
                    drObligatorios["icui"] = clsReferencias.SeleccionarICUI(dtbObligatorios.Rows[intFila]["idcomponente"].ToString());
                    drObligatorios["ibua"] = clsReferencias.SeleccionarIBUA(dtbObligatorios.Rows[intFila]["idcomponente"].ToString());
                    if (decimal.Parse(dtbObligatorios.Rows[intFila]["impoconsumo"].ToString()) > 0) drObligatorios["IVA"] = decimal.Parse("0");
                    drObligatorios["Descuento"] = decimal.Parse("0");
                    drObligatorios["estado"] = "0";
                    drObligatorios["imprimir"] = false;
                    drObligatorios["oculto"] = true;
                    drObligatorios["idregistro"] = Registro;
                    drObligatorios["costo"] = decimal.Parse(dtbObligatorios.Rows[intFila]["costoreal"].ToString());
                    drObligatorios["idbodega"] = dtbObligatorios.Rows[intFila]["idbodega"].ToString();
                    dtbTabla.Rows.Add(drObligatorios);
                }

                grdDetalle.DataSource = dtbTabla;

                drObligatorios = null;

                // The table is fully reset before it is reused for optional components, so nothing
                // from the required query can carry over.
                dtbObligatorios.Rows.Clear();
                dtbObligatorios.Columns.Clear();
                dtbObligatorios.Reset();
                if (esNuevo) dtbObligatorios = clsReferencias.ConsultarOpcionales(strcodigoref);

                DataTable dtbOpcionalesAgrupados;
                drarolorReferenciasArticulos frmOpcionales;

                // An edited line reaches this point with an empty reset table, so it skips the
                // optional-component windows.
                if (dtbObligatorios.Rows.Count > 0)
                {
                    dtbOpcionalesAgrupados = dtbObligatorios.Clone();

                    // Keeping the first row of each "nivel" gives one window per distinct level.
                    // For example, rows at levels 1, 1 and 2 open two windows, for level 1 and
                    // then level 2. Field<long> expects the nivel column to be Int64.
                    dtbOpcionalesAgrupados = dtbObligatorios
                                .AsEnumerable()
                                .GroupBy(r => r.Field<long>("nivel"))
                                .Select(g => g.First())
                                .CopyToDataTable();

                    for (int i = 0; i < dtbOpcionalesAgrupados.Rows.Count; i++)
                    {
                        // Carga Articulos
                        frmOpcionales = new drarolorReferenciasArticulos(this.txtNumero.Text.ToString(), strcodigoref, strdescripcionref, Registro, 1,
                                                                    drarolorReferenciasArticulos.Tipo.Opcionales,
                                                                    int.Parse(dtbOpcionalesAgrupados.Rows[i]["nivel"].ToString()));
                        frmOpcionales.StartPosition = FormStartPosition.CenterScreen;
                        frmOpcionales.ShowDialog();

                        // A cancelled window adds nothing, and the loop moves on to the next
                        // level.
                        if (frmOpcionales.gcancelar)
                        { }
                        else
                        {
                            if (dtbObligatorios != null) dtbObligatorios.Rows.Clear();
                            if (dtbObligatorios != null) dtbObligatorios.Columns.Clear();
                            // The rows the user chose come back in dtResultado. They replace the
                            // table's contents and are added as hidden, non-printing lines linked
                            // to Registro.
                            dtbObligatorios = frmOpcionales.dtResultado;

                            if (dtbObligatorios != null)
                            {
                                for (int intFila = 0; intFila < dtbObligatorios.Rows.Count; intFila++)
                                {
                                    drObligatorios = dtbTabla.NewRow();
                                    drObligatorios["ID"] = "_" + System.Guid.NewGuid().ToString("N").Substring(0, 15);
                                    drObligatorios["IdReferencia"] = dtbObligatorios.Rows[intFila]["idcomponente"].ToString();
                                    drObligatorios["Descripcion"] = dtbObligatorios.Rows[intFila]["componente"].ToString();
                                    drObligatorios["Cantidad"] = decimal.Parse(dtbObligatorios.Rows[intFila]["cantidad"].ToString());
                                    drObligatorios["Valor"] = decimal.Parse(dtbObligatorios.Rows[intFila]["valor"].ToString());
                                    drObligatorios["ipc"] = clsReferencias.SeleccionarIPC(dtbObligatorios.Rows[intFila]["idcomponente"].ToString());
                                    drObligatorios["icui"] = clsReferencias.SeleccionarICUI(dtbObligatorios.Rows[intFila]["idcomponente"].ToString());
                                    drObligatorios["ibua"] = clsReferencias.SeleccionarIBUA(dtbObligatorios.Rows[intFila]["idcomponente"].ToString());
                                    drObligatorios["impoconsumo"] = decimal.Parse(dtbObligatorios.Rows[intFila]["impoconsumo"].ToString());
                                    drObligatorios["IVA"] = decimal.Parse(dtbObligatorios.Rows[intFila]["iva"].ToString());
                                    if (decimal.Parse(dtbObligatorios.Rows[intFila]["impoconsumo"].ToString()) > 0) drObligatorios["IVA"] = decimal.Parse("0");
                                    drObligatorios["Descuento"] = decimal.Parse("0");
                                    drObligatorios["estado"] = "0";
                                    drObligatorios["imprimir"] = false;
                                    drObligatorios["oculto"] = true;
                                    drObligatorios["idregistro"] = Registro;
                                    drObligatorios["costo"] = decimal.Parse(dtbObligatorios.Rows[intFila]["costoreal"].ToString());
                                    drObligatorios["idbodega"] = dtbObligatorios.Rows[intFila]["idbodega"].ToString();
                                    dtbTabla.Rows.Add(drObligatorios);
                                }

                                grdDetalle.DataSource = dtbTabla;
                            }

                            frmOpcionales.Dispose();
                        }
                    }

                    dtbOpcionalesAgrupados.Dispose();
                }
                
                // guardar el pedido
                if (guardaractivado) return;
                guardaractivado = true;

                chkespera.Checked = true;
                Totalizar();
                // The reference's characteristics are looked up by the code saved above, because
                // the input fields were already cleared.
                dtbCaracteristicasEditableMesa = clsReferencias.SeleccionarCaracteristicas(strcodigoref);

                // se adiciona validacion para abril los caracteristicas y generar el recalculo de totales y estado, solo si tiene caracteristicas por seleccionar
                if (dtbCaracteristicasEditableMesa.Rows.Count > 0)
                {
                    // The characteristics window receives the order number and Registro, so the
                    // order is saved just before it opens. When there are no characteristics, the
                    // order is totalled but not saved here.
                    if (GuardarFactura() == false) return;

                    drarolorReferenciasCaracteristicas frmCaracteristicas =
                        new drarolorReferenciasCaracteristicas(strcodigoref, this.txtNumero.Text.ToString(), Registro, drarolorReferenciasCaracteristicas.Tipo.Caracteristicas);
                    frmCaracteristicas.StartPosition = FormStartPosition.CenterScreen;
                    frmCaracteristicas.ShowDialog();
                    frmCaracteristicas.Dispose();
                }

                // The last grid row is scrolled into view and selected, which is normally the most
                // recently added line or component.
                grdDetalle.ClearSelection();
                grdDetalle.FirstDisplayedScrollingRowIndex = grdDetalle.RowCount - 1;
                grdDetalle.Refresh();
                grdDetalle.CurrentCell = grdDetalle.Rows[grdDetalle.RowCount - 1].Cells["Descripcion"];
                grdDetalle.Rows[grdDetalle.RowCount - 1].Selected = true;

                // focus_ingreso chooses where typing continues: the scale barcode box after a
                // scale entry, otherwise the reference code.
                if (focus_ingreso == "balanza")
                    txtCodigoBarraBalanza.Focus();
                else
                    txtCodigoRef.Focus();
            }
            catch (Exception ex)
            {
                frmErrores obj = new frmErrores(ex);
                obj.BringToFront();
                obj.ShowDialog(this);
                obj.Dispose();
            }
            finally
            {
                // The flag is cleared on every exit path. Required and optional rows already added
                // stay in the grid even when a later step throws.
                guardaractivado = false;
                dtbCaracteristicasEditableMesa.Dispose();
                if (dtbObligatorios != null) dtbObligatorios.Dispose();
                dtbTabla.Dispose();
            }
        }

        private void txtCantidad_Modifica_Ref_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Enter in quantity moves to value, and Enter in value presses the add button, so a
            // line can be entered from the keyboard alone.
            if (e.KeyData == System.Windows.Forms.Keys.Return) this.txtValor_Modifica_Ref.Focus();
        }

        private void txtValor_Modifica_Ref_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyData == System.Windows.Forms.Keys.Return) btnAgregar_Modifica_Ref.PerformClick();
        }



        private void btnBalanzaRef_Click(object sender, EventArgs e)
        {
            // Switches entry to scale mode: it clears both code boxes, focuses the barcode box and
            // records "balanza" so that focus comes back here after each line is added.
            txtCodigoRef.Text = "";
            txtCodigoRef.Enabled = true;
            txtCodigoBarraBalanza.Text = "";
            txtCodigoBarraBalanza.Focus();
            focus_ingreso = "balanza";
        }

        private decimal ObtenerPrecioProducto(string[] lineas, string codigoProducto)
        {
            decimal precio = 0;
            // The code is padded to 7 digits to match the export's width. For example, "123"
            // becomes "0000123".
            string codigoFormateado = codigoProducto.PadLeft(7, '0');

            foreach (string linea in lineas)
            {
                // Only detail lines that start with "L01" are checked. The first sale line, "+PN"
                // or "+UN", that contains the padded code decides the price.
                if (linea.StartsWith("L01"))
                {
                    // Solo lecturas "+PN" o "+UN" del producto
                    bool esPasoN_S = linea.Contains("+PN") && linea.Contains(codigoFormateado);
                    bool esUnidadN_S = linea.Contains("+UN") && linea.Contains(codigoFormateado);

                    // The padded code is matched with Contains, so it may appear anywhere in the
                    // line, not only after the marker.
                    if (esPasoN_S | esUnidadN_S)
                    {
                        // Extraer precio de la línea
                        // Para líneas L01: el precio está en la posición 15-20
                        string precioStr = linea.Substring(15, 5).Trim();
                        // The loop stops at the first match even when parsing fails. TryParse then
                        // leaves precio at 0, which is the value returned.
                        decimal.TryParse(precioStr, out precio);
                        break;
                    }
                }
            }

            // Returns 0 when no line matches.
            return precio;
        }

        private void ProcesarNuevoFormatoTicket(string codigoBarras)
        {
            try
            {
                // Validar que el código tenga la longitud mínima esperada (13 caracteras)
                if (codigoBarras.Length < 13)
                {
                    MessageBox.Show("El código de barras no tiene el formato esperado. Es demasiado corto.",
                        "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Extraer código del producto (posiciones 3-7)
                string codigoProducto = codigoBarras.Substring(3, 4);

                // Eliminar ceros a la izquierda
                codigoProducto = codigoProducto.TrimStart('0');

                // Detectar si es un producto por unidad (verificando si existe el carácter "1" al final menos 2)
                bool esPorUnidad = false;

                if (codigoBarras.Length >= 13)
                {
                    // Verificar específicamente si el penúltimo carácter es "1"
                    char penultimoCaracter = codigoBarras[codigoBarras.Length - 2]; // Penúltimo carácter
                    esPorUnidad = (penultimoCaracter == '1'); // Verificamos si es específicamente '1'
                }

                // Procesar según si es por unidad o por peso
                decimal cantidad;

                if (esPorUnidad)
                {
                    // Para productos por unidad, la cantidad es 1
                    cantidad = 1;
                    Console.WriteLine($"Producto por unidad detectado. Código: {codigoProducto}, Cantidad: {cantidad}");
                }
                else
                {
                    // Extraer y convertir el peso a un valor manejable (posiciones 7-12)
                    string cantidadStr = codigoBarras.Substring(7, 5);
                    if (!decimal.TryParse(cantidadStr, out cantidad))
                    {
                        MessageBox.Show("Error al convertir el peso del producto.",
                        "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    // Convertir a un valor manejable (dividir entre 1000)
                    cantidad = cantidad / 1000m;
                    Console.WriteLine($"Producto por peso detectado. Código: {codigoProducto}, Peso: {cantidad} kg");
                }

                // Para el nuevo formato, no manejamos el precio como antes
                decimal precioUnitario = 0;

                // Cargar la información del producto
                if (!CargarInfoReferenciaBalanza(codigoProducto, cantidad, precioUnitario))
                {
                    return;
                }

                Totalizar();
            }
            catch (Exception ex)
            {
                // This path reports errors in a plain message box, not the shared error dialog.
                MessageBox.Show($"Error al procesar el nuevo formato de ticket: {ex.Message}",
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ProcesarArchivoBalanza(string rutaArchivo)
        {
            try
            {
                // Leer todas las líneas del archivo
                string[] lineas = File.ReadAllLines(rutaArchivo);

                // Diccionario para almacenar cantidades netas por producto
                Dictionary<string, decimal> cantidadesProductos = new Dictionary<string, decimal>();

                // Buscar líneas de detalle
                foreach (string linea in lineas)
                {
                    if (linea.StartsWith("L01"))
                    {
                        string codigoProducto = "";
                        decimal cantidad = 0;
                        bool esCancelacion = false;

                        // Patrón para productos por peso (+PN o -PS)
                        if (linea.Contains("+PN") || linea.Contains("-PS"))
                        {
                            // Determinar si es lectura o cancelación
                            esCancelacion = linea.Contains("-PS");

                            // Encontrar posición del código después del marcador
                            int posicion = esCancelacion ? linea.IndexOf("-PS") : linea.IndexOf("+PN");

                            if (posicion > 0)
                            {
                                // Extraer el código del producto (formato: +PNCODIGO o -PSCODIGO)
                                string codeSection = linea.Substring(posicion + 3);
                                // The code is everything after the three-character marker except
                                // the final character.
                                codigoProducto = codeSection.Substring(0, codeSection.Length - 1);

                                // Eliminar ceros a la izquierda
                                codigoProducto = codigoProducto.TrimStart('0');

                                // Para líneas L01 de productos por peso, la cantidad está antes del marcador
                                int cantidadPosicion = posicion - 14;
                                string cantidadStr = linea.Substring(cantidadPosicion, 6).Trim();

                                if (decimal.TryParse(cantidadStr, out cantidad))
                                {
                                    // A cancellation subtracts its quantity. For example, +2.5
                                    // then -2.5 for one code nets to 0, so that product is
                                    // skipped.
                                    if (esCancelacion)
                                    {
                                        // Si es cancelación, restar la cantidad
                                        cantidad = -cantidad;
                                    }

                                    // Actualizar o añadir a nuestro diccionario
                                    if (cantidadesProductos.ContainsKey(codigoProducto))
                                    {
                                        cantidadesProductos[codigoProducto] += cantidad;
                                    }
                                    else
                                    {
                                        cantidadesProductos[codigoProducto] = cantidad;
                                    }
                                }
                            }
                        }
                        // Patrón para productos por unidad (+UN o -US)
                        else if (linea.Contains("+UN") || linea.Contains("-US"))
                        {
                            // Determinar si es lectura o cancelación
                            esCancelacion = linea.Contains("-US");

                            // Encontrar posición del código después del marcador
                            int posicion = esCancelacion ? linea.IndexOf("-US") : linea.IndexOf("+UN");

                            if (posicion > 0)
                            {
                                // Extraer el código del producto (formato: +UNCODIGO o -USCODIGO)
                                string codeSection = linea.Substring(posicion + 3);
                                codigoProducto = codeSection.Substring(0, codeSection.Length - 1);

                                // Eliminar ceros a la izquierda
                                codigoProducto = codigoProducto.TrimStart('0');

                                // Para líneas L01 de productos por unidad, la cantidad está antes del marcador
                                int cantidadPosicion = posicion - 14;
                                string cantidadStr = linea.Substring(cantidadPosicion, 6).Trim();

                                if (decimal.TryParse(cantidadStr, out cantidad))
                                {
                                    if (esCancelacion)
                                    {
                                        // Si es cancelación, restar la cantidad
                                        cantidad = -cantidad;
                                    }

                                    // Actualizar o añadir a nuestro diccionario
                                    if (cantidadesProductos.ContainsKey(codigoProducto))
                                    {
                                        cantidadesProductos[codigoProducto] += cantidad;
                                    }
                                    else
                                    {
                                        cantidadesProductos[codigoProducto] = cantidad;
                                    }
                                }
                            }
                        }
                    }
                }

                // Ahora procesamos los productos con cantidad positiva
                foreach (KeyValuePair<string, decimal> producto in cantidadesProductos)
                {
                    string codigoProducto = producto.Key;
                    decimal cantidadNeta = producto.Value;

                    // Solo agregar si la cantidad neta es positiva
                    if (cantidadNeta > 0)
                    {
                        // Buscar el precio de este producto en el archivo
                        decimal precioUnitario = ObtenerPrecioProducto(lineas, codigoProducto);

                        Console.WriteLine($"Producto: {codigoProducto}, Cantidad neta: {cantidadNeta}, Precio: {precioUnitario}");

                        // Cargar la información del producto
                        CargarInfoReferenciaBalanza(codigoProducto, cantidadNeta, precioUnitario);
                    }
                    else
                    {
                        Console.WriteLine($"Producto cancelado o con cantidad cero: {codigoProducto}, Cantidad: {cantidadNeta}");
                    }
                }

                // Actualizar los totales después de agregar todos los productos
                Totalizar();
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error al procesar el archivo: {ex.Message}",
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // Método para extraer el ID del producto del código de barras
        private string ExtractProductIdFromBarcode(string barcode)
        {
            // Surrounding whitespace is removed first, then leading zeros. For example, " 000457 "
            // becomes "457".
            barcode = barcode.Trim();

            // Eliminar ceros a la izquierda
            string productId = barcode.TrimStart('0');

            return productId;
        }
        #endregion
    }
}
