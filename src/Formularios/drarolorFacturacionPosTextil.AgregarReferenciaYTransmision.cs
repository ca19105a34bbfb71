/*
 * Adds, merges and transmits lines of a point-of-sale ticket whose detail lines live in the
 * DataTable bound to grdDetalle. Most methods here change that table and then call Totalizar and
 * GuardarFactura, so the stored ticket follows the grid. Adding an item also appends its mandatory
 * and chosen optional components as hidden rows that share the item's idregistro key, then opens
 * the characteristics dialog. Merging copies another ticket's lines into this one, then frees that
 * ticket and its table. Transmitting checks client, seller, vale, cash box and numbering, takes
 * payment and saves through clsFacturacion.GuardarPOS, then either starts electronic transmission
 * in the background or prints and clears the form; the guardaractivado flag keeps a second save
 * from starting while one runs.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.Net.Http;
using DevExpress.XtraGrid;
using System.Data;
using System;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraEditors;
using RawPrint;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    public partial class drarolorFacturacionPosTextil : System.Windows.Forms.Form
    {
        /// <summary>
        /// Merges another open ticket into the current one. The current ticket is saved on hold
        /// first and a table dialog picks the other ticket. Its lines are appended and the merged
        /// ticket is saved again. Only after that second save succeeds are the other ticket and its
        /// table released, so a failed save leaves the other ticket untouched.
        /// </summary>
        private void AjuntarMesas()
        {
            DataTable diTabla = new DataTable();
            DataTable diTabla2 = new DataTable();
            try
            {
                // A ticket with no number has nothing to merge into, and the account-splitting
                // mode blocks merging. The guardaractivado test stops a second merge while a save
                // is running; the finally block clears the flag again however the method ends.
                if (txtNumero.Text == "") return;
                if (gsepararcuenta) return;
                if (guardaractivado) return;
                guardaractivado = true;
                if (txtNumero.Text.Length > 0)
                {
                    // Only tickets still on hold may take more lines; a billed or voided ticket
                    // stops here with a warning.
                    if (!clsFacturacion.FacturaEnEspera(txtNumero.Text))
                    {
                        MessageBox.Show("No se puede editar un documento ya facturado, solo puede anular la factura!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    if (clsFacturacion.FacturaAnulada(txtNumero.Text))
                    {
                        MessageBox.Show("La factura ya se encuentra anulada, por favor verifique de nuevo!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
                // Saving the current lines on hold before the dialog opens means that, if
                // GuardarFactura fails, nothing is merged.
                chkespera.Checked = true;
                this.Totalizar();
                if (this.GuardarFactura() == false) return;
                diTabla = (DataTable)grdDetalle.DataSource;
                string numTicket = "";
                // The login setting chooses between the graphic table map and the plain table
                // list. Both return the chosen ticket in NumTicket, and an empty value ends the
                // merge with nothing changed.
                if (drarolorLogin.MapaMesasActivo == "1")
                {
                    drarolorMapaMesas frm = new drarolorMapaMesas("ajuntarmesas");
                    frm.StartPosition = FormStartPosition.CenterScreen;
                    frm.BringToFront();
                    frm.ShowDialog();
                    numTicket = frm.NumTicket;
                    frm.Dispose();
                }
                else
                {
                    drarolorCargarMesas frm = new drarolorCargarMesas("ajuntarmesas");
                    frm.StartPosition = FormStartPosition.CenterScreen;
                    frm.BringToFront();
                    frm.ShowDialog();
                    numTicket = frm.NumTicket;
                    frm.Dispose();
                }
                if (numTicket == "") return;
                // Merging a ticket into itself would duplicate every line, so it is refused.
                if (numTicket == txtNumero.Text)
                {
                    MessageBox.Show("La mesa seleccionada no puede ser la misma, por favor verifique de nuevo!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                string vNumTicketAjustar;
                string vCodigoMesa;
                DataRow DR;
                vNumTicketAjustar = numTicket;
                // The table code is read here so the table can be freed once the merged ticket is
                // saved.
                vCodigoMesa = clsFacturacion.SeleccionarMesa(numTicket);
                diTabla2 = clsFacturacion.SeleccionarDetallePOS(vNumTicketAjustar);
                for (int i = 0; i < diTabla2.Rows.Count; i++)
                {
                    DR = diTabla.NewRow();
                    // ID and Numero are cleared so copied lines carry no identifiers of the other
                    // ticket. idregistro is copied as is, so each item keeps its grouping with its
                    // hidden components.
                    DR["ID"] = "";
                    DR["Numero"] = "";
                    DR["IdReferencia"] = diTabla2.Rows[i]["IdReferencia"];
                    DR["Descripcion"] = diTabla2.Rows[i]["Descripcion"];
                    DR["Descuento"] = diTabla2.Rows[i]["Descuento"];
                    DR["Cantidad"] = diTabla2.Rows[i]["Cantidad"];
                    DR["IVA"] = diTabla2.Rows[i]["IVA"];
                    DR["icui"] = diTabla2.Rows[i]["icui"];
                    DR["ibua"] = diTabla2.Rows[i]["ibua"];
                    DR["oculto"] = diTabla2.Rows[i]["oculto"];
                    DR["impoconsumo"] = diTabla2.Rows[i]["impoconsumo"];
                    DR["imprimir"] = diTabla2.Rows[i]["imprimir"];
                    DR["comandaenviada"] = diTabla2.Rows[i]["comandaenviada"];
                    DR["fechaenviocomanda"] = diTabla2.Rows[i]["fechaenviocomanda"];
                    DR["Valor"] = diTabla2.Rows[i]["Valor"];
                    DR["ipc"] = diTabla2.Rows[i]["ipc"];
                    DR["tipo"] = diTabla2.Rows[i]["tipo"];
                    DR["idregistro"] = diTabla2.Rows[i]["idregistro"];
                    DR["costo"] = diTabla2.Rows[i]["costo"];
                    DR["idbodega"] = diTabla2.Rows[i]["idbodega"];
                    diTabla.Rows.Add(DR);
                }
                // AcceptChanges marks every row, old and copied, as Unchanged before the table is
                // rebound, totalized and saved.
                diTabla.AcceptChanges();
                grdDetalle.DataSource = diTabla;
                chkespera.Checked = true;
                this.Totalizar();
                if (this.GuardarFactura() == false) return;
                // Runs only after the merged ticket saved: the other ticket is released through
                // clsFacturacion and its table code through clsVehiculos.
                clsFacturacion.LibararMesas(vNumTicketAjustar);
                clsVehiculos.LiberarMesa(vCodigoMesa);
            }
            catch (Exception ex)
            {
                // Any failure, such as a column missing from either table during the copy, is
                // shown in the error window and the method ends.
                frmErrores ventana = new frmErrores(ex);
                ventana.BringToFront();
                ventana.ShowDialog(this);
                ventana.Dispose();
            }
            finally
            {
                guardaractivado = false;
                diTabla2.Dispose();
                diTabla.Dispose();
            }
        }
        /// <summary>
        /// Lets the user pick a client from the search dialog and loads it into the form. A
        /// non-empty PrioridadRegistro from the dialog wins over the IdCliente column of the chosen
        /// row; with no row chosen the client box is cleared and focused.
        /// </summary>
        private void Domicilios()
        {
            DataRow DR = null;
            try
            {
                drarolorBusquedaClientes frm = new drarolorBusquedaClientes("clientes", "Facturación: Búsqueda de clientes");

                frm.BringToFront();
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.ShowDialog();
                DR = frm.drRegistroSeleccionado;
                if (DR == null)
                {
                    txtIdCliente.Text = "";
                    txtIdCliente.Focus();
                    frm.Dispose();
                    return;
                }
                if (!string.IsNullOrEmpty(frm.PrioridadRegistro))
                    txtIdCliente.Text = frm.PrioridadRegistro;
                else
                    txtIdCliente.Text = DR["IdCliente"].ToString();
                CargarCliente(txtIdCliente.Text);
                frm.Dispose();
            }
            catch (Exception ex)
            {
                frmErrores ventana = new frmErrores(ex);
                ventana.BringToFront();
                ventana.ShowDialog(this);
                ventana.Dispose();
            }
            finally
            {
                DR = null;
            }
        }
        private void DetalleFactura()
        {
            DataTable diTabla = new DataTable();
            try
            {
                diTabla = (DataTable)grdDetalle.DataSource;
                // The dialog gets a Copy of the grid table, with schema and rows duplicated, so
                // nothing it does to its table changes the grid's rows.
                drarolorDetalleFactura frm = new drarolorDetalleFactura(diTabla.Copy(), Totales_PorcentajePropina, txtIdCliente.Text, txtNombreCliente.Text, dtmFecha);
                frm.BringToFront();
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.ShowDialog();
            }
            catch (Exception ex)
            {
                frmErrores ventana = new frmErrores(ex);
                ventana.BringToFront();
                ventana.ShowDialog(this);
                ventana.Dispose();
            }
            finally
            {
                diTabla.Dispose();
            }
        }
        private void UltimasFacturas()
        {
            try
            {
                // Shows the recent invoices for whatever client id and name the form holds, passed
                // as they are even when empty.
                drarolorUltimasFacturasClientes frm = new drarolorUltimasFacturasClientes(txtIdCliente.Text, txtNombreCliente.Text);
                frm.BringToFront();
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.ShowDialog();
                frm.Dispose();
            }
            catch (Exception ex)
            {
                frmErrores ventana = new frmErrores(ex);
                ventana.BringToFront();
                ventana.ShowDialog(this);
                ventana.Dispose();
            }
        }
        private void grdDetalle_CellFormatting(System.Object sender, System.Windows.Forms.DataGridViewCellFormattingEventArgs e)
        {
            // Component rows added under an item have oculto set true and are drawn in small bold
            // blue. An empty cell counts as False, while any other text that is not True or False
            // makes bool.Parse throw.
            if (bool.Parse(grdDetalle.Rows[e.RowIndex].Cells["oculto"].Value.ToString() == "" ? "False" : grdDetalle.Rows[e.RowIndex].Cells["oculto"].Value.ToString()))
            {
                e.CellStyle.ForeColor = Color.Blue;
                e.CellStyle.Font = new Font("Microsoft Sans Serif", 7F, FontStyle.Bold);
                // A white selection background with blue text keeps these rows recognisable when
                // selected.
                e.CellStyle.SelectionBackColor = Color.White;
                e.CellStyle.SelectionForeColor = Color.Blue;
            }   
        }

        /// <summary>
        /// Adds a new item line, or updates the line whose ID is in LecturaItems_ID, from the entry
        /// controls. For a new item it then appends the mandatory components. For any item it asks
        /// for optional components level by level and opens the characteristics dialog when the
        /// reference has characteristics. Added component rows share the item's idregistro and are
        /// marked hidden and not printable.
        /// </summary>
        private void btnAgregar_Modifica_Ref_Click(object sender, EventArgs e)
        {
            DataTable diTabla = new DataTable();
            DataTable diCompo = new DataTable();
            DataTable diOpcio = new DataTable();
            DataRow DR;
            DataTable diCarac = new DataTable();
            try
            {
                // Nothing happens unless the code exists as a reference and its description was
                // read into LecturaItems_DescripcionRef.
                if (txtCodigoRef.Text == "") return;
                if (!clsReferencias.ExisteReferencia(txtCodigoRef.Text)) return;
                if (LecturaItems_DescripcionRef == "") return;
                diTabla = (DataTable)grdDetalle.DataSource;
                // A blank LecturaItems_ID means a new line; otherwise the row with that ID is
                // edited in place, and Select(...)[0] throws if no row has it, ending in the error
                // window.
                if (LecturaItems_ID.Trim() == "")
                    DR = diTabla.NewRow();
                else
                    DR = diTabla.Select(string.Format("ID='{0}'", LecturaItems_ID))[0];
                DR["IdReferencia"] = txtCodigoRef.Text;
                DR["Descripcion"] = LecturaItems_DescripcionRef;
                DR["Cantidad"] = txtCantidad_Modifica_Ref.EditValue;
                DR["Valor"] = txtValor_Modifica_Ref.EditValue;
                DR["ipc"] = LecturaItems_IPC;
                DR["icui"] = LecturaItems_ICUI;
                DR["ibua"] = LecturaItems_IBUA;
                DR["impoconsumo"] = LecturaItems_Impoconsumo;
                DR["IVA"] = LecturaItems_IVA;
                DR["estado"] = "0";
                DR["tipo"] = LecturaItems_EsServicio;
                DR["costo"] = LecturaItems_Costo;
                DR["idbodega"] = LecturaItems_IdBodega;
                String vIdRegArticulo;
                bool vEsNuevo = LecturaItems_ID.Trim() == "";
                // "_" plus 15 hex digits from a new Guid gives a 16-character key. The same value
                // goes on the item and on every component added below, which is what groups them.
                // An edited line keeps its existing key.
                if (vEsNuevo)
                    vIdRegArticulo = "_" + Guid.NewGuid().ToString("N").Substring(0, 15);
                else
                    vIdRegArticulo = DR["idregistro"].ToString();
                DR["idregistro"] = vIdRegArticulo;
                LecturaItems_IdRegistro = vIdRegArticulo;
                // A ticket-wide discount overrides the item's own. With Totales_PorcDescuento 10
                // the line gets 10; with 0 it gets the reference discount, say 5.
                if (Totales_PorcDescuento != 0)
                    DR["Descuento"] = Totales_PorcDescuento;
                else
                    DR["Descuento"] = LecturaItems_DescuentoRef;
                // New rows get their own random 16-character ID built like idregistro and are
                // added to the table; an edited row is already there and is not added again.
                if (LecturaItems_ID == "")
                {
                    DR["ID"] = "_" + Guid.NewGuid().ToString("N").Substring(0, 15);
                    diTabla.Rows.Add(DR);
                }
                grdDetalle.DataSource = diTabla;
                int idRowRefSelec = grdDetalle.CurrentCell.RowIndex;
                // The code and description are copied to locals before LimpiarControlesDetalle
                // runs; every later step uses these copies rather than the controls.
                string vIdReferenciaSelec = txtCodigoRef.Text;
                string vDescRefSele = LecturaItems_DescripcionRef;
                LimpiarControlesDetalle();
                txtCodigoRef.Enabled = true;
                txtCodigoRef.Focus();
                // An unnumbered ticket is saved on hold here, before components are added; if that
                // save fails the method stops with just the item line in the grid.
                if (txtNumero.Text == "")
                {
                    chkespera.Checked = true;
                    this.Totalizar();
                    if (this.GuardarFactura() == false) return;
                }
                // Mandatory components are loaded only for a new item; for an edit diCompo stays
                // empty and the loop adds nothing.
                if (vEsNuevo)
                    diCompo = clsReferencias.ConsultarObligatorios(vIdReferenciaSelec);
                for (int i = 0; i < diCompo.Rows.Count; i++)
                {
                    DR = diTabla.NewRow();
                    DR["ID"] = "_" + Guid.NewGuid().ToString("N").Substring(0, 15);
                    DR["IdReferencia"] = diCompo.Rows[i]["idcomponente"].ToString();
                    DR["Descripcion"] = diCompo.Rows[i]["componente"].ToString();
                    DR["Cantidad"] = decimal.Parse(diCompo.Rows[i]["cantidad"].ToString());
                    DR["Valor"] = decimal.Parse(diCompo.Rows[i]["valor"].ToString());
                    DR["ipc"] = clsReferencias.SeleccionarIPC(diCompo.Rows[i]["idcomponente"].ToString());
                    DR["icui"] = clsReferencias.SeleccionarICUI(diCompo.Rows[i]["idcomponente"].ToString());
                    DR["ibua"] = clsReferencias.SeleccionarIBUA(diCompo.Rows[i]["idcomponente"].ToString());
                    DR["impoconsumo"] = decimal.Parse(diCompo.Rows[i]["impoconsumo"].ToString());
                    DR["IVA"] = decimal.Parse(diCompo.Rows[i]["iva"].ToString());
                    // A component with impoconsumo above zero has its IVA set to 0: impoconsumo 8
                    // with iva 19 is stored as IVA 0, while impoconsumo 0 keeps 19.
                    if (decimal.Parse(diCompo.Rows[i]["impoconsumo"].ToString()) > 0)
                        DR["IVA"] = decimal.Parse("0");
                    DR["Descuento"] = decimal.Parse("0");
                    DR["estado"] = "0";
                    // Components carry no discount, are not printed and are hidden, which is what
                    // grdDetalle_CellFormatting colours; the shared idregistro ties them to the
                    // item.
                    DR["imprimir"] = false;
                    DR["oculto"] = true;
                    DR["idregistro"] = vIdRegArticulo;
                    DR["costo"] = decimal.Parse(diCompo.Rows[i]["costoreal"].ToString());
                    DR["idbodega"] = diCompo.Rows[i]["idbodega"].ToString();
                    diTabla.Rows.Add(DR);
                }
                grdDetalle.DataSource = diTabla;
                DR = null;
                diCompo.Rows.Clear();
                diCompo.Columns.Clear();
                diCompo.Reset();
                // Optional components are queried for both new and edited items, unlike the
                // mandatory ones.
                diOpcio = clsReferencias.ConsultarOpcionales(vIdReferenciaSelec);
                if (diOpcio.Rows.Count > 0)
                {
                    DataTable vagrupadoNiveles = diOpcio.Clone();
                    // One row is kept per distinct nivel, in first-seen order, so levels 1, 1, 2
                    // give two dialogs, for level 1 and then level 2. Field<long> needs nivel
                    // stored as Int64 and throws otherwise.
                    vagrupadoNiveles = diOpcio.AsEnumerable()
                                .GroupBy(r => r.Field<long>("nivel")) //Use generic type to specify field type
                                .Select(g => g.First()) //Use LINQ methods that are on IEnumerable<T>
                                .CopyToDataTable();
                    int vnivel = 0;
                    while (vnivel < vagrupadoNiveles.Rows.Count)
                    {
                        // Each dialog gets the ticket number, the item's code, description and
                        // idregistro, and the single level to offer.
                        drarolorReferenciasArticulos frm = new drarolorReferenciasArticulos(txtNumero.Text, vIdReferenciaSelec, vDescRefSele, vIdRegArticulo, decimal.One, drarolorReferenciasArticulos.Tipo.Opcionales, int.Parse(vagrupadoNiveles.Rows[vnivel]["nivel"].ToString()));
                        frm.StartPosition = FormStartPosition.CenterScreen;
                        frm.ShowDialog();
                        // A cancelled level adds nothing and moves on to the next level.
                        if (frm.gcancelar)
                        {
                            vnivel = vnivel + 1;
                            continue;
                        }
                        if (diOpcio != null)
                        {
                            diOpcio.Rows.Clear();
                            diOpcio.Columns.Clear();
                        }
                        // The dialog's dtResultado replaces diOpcio. Its rows become hidden
                        // component rows built like the mandatory ones, and a null result adds
                        // nothing for that level.
                        diOpcio = frm.dtResultado;
                        if (!(diOpcio == null))
                        {
                            for (int vOpcio = 0; vOpcio < diOpcio.Rows.Count; vOpcio++)
                            {
                                DR = diTabla.NewRow();
                                DR["ID"] = "_" + Guid.NewGuid().ToString("N").Substring(0, 15);
                                DR["IdReferencia"] = diOpcio.Rows[vOpcio]["idcomponente"].ToString();
                                DR["Descripcion"] = diOpcio.Rows[vOpcio]["componente"].ToString();
                                DR["Cantidad"] = decimal.Parse(diOpcio.Rows[vOpcio]["cantidad"].ToString());
                                DR["Valor"] = decimal.Parse(diOpcio.Rows[vOpcio]["valor"].ToString());
                                DR["ipc"] = clsReferencias.SeleccionarIPC(diOpcio.Rows[vOpcio]["idcomponente"].ToString());
                                DR["impoconsumo"] = decimal.Parse(diOpcio.Rows[vOpcio]["impoconsumo"].ToString());
                                DR["IVA"] = decimal.Parse(diOpcio.Rows[vOpcio]["iva"].ToString());
                                if (decimal.Parse(diOpcio.Rows[vOpcio]["impoconsumo"].ToString()) > 0)
                                    DR["IVA"] = decimal.Parse("0");
                                DR["Descuento"] = decimal.Parse("0");
                                DR["estado"] = "0";
                                DR["imprimir"] = false;
                                DR["oculto"] = true;
                                DR["idregistro"] = vIdRegArticulo;
                                DR["icui"] = clsReferencias.SeleccionarICUI(diOpcio.Rows[vOpcio]["idcomponente"].ToString());
                                DR["ibua"] = clsReferencias.SeleccionarIBUA(diOpcio.Rows[vOpcio]["idcomponente"].ToString());
                                DR["costo"] = decimal.Parse(diOpcio.Rows[vOpcio]["costoreal"].ToString());
                                DR["idbodega"] = diOpcio.Rows[vOpcio]["idbodega"].ToString();
                                diTabla.Rows.Add(DR);
                            }
                            grdDetalle.DataSource = diTabla;
                        }
                        vnivel = vnivel + 1;
                        frm.Dispose();
                    }
                    vagrupadoNiveles.Dispose();
                }
                // The reentry flag is taken only here, after the option dialogs; if another save
                // holds it the method returns without totalizing.
                if (guardaractivado) return;
                guardaractivado = true;
                chkespera.Checked = true;
                this.Totalizar();   
                // Debe hacerce asi el espero se tiene que grabaron las opciones para luego abrir caracteristicas y alli volver a totalizar
                diCarac = clsReferencias.SeleccionarCaracteristicas(vIdReferenciaSelec);
                // The ticket is saved before the characteristics dialog, which receives the ticket
                // number and idregistro. When the reference has no characteristics, neither the
                // save nor the dialog happens.
                if (diCarac.Rows.Count > 0)
                {
                    if (GuardarFactura() == false) return;
                    drarolorReferenciasCaracteristicas frmC = new drarolorReferenciasCaracteristicas(vIdReferenciaSelec, txtNumero.Text, vIdRegArticulo, drarolorReferenciasCaracteristicas.Tipo.Caracteristicas);
                    frmC.StartPosition = FormStartPosition.CenterScreen;
                    frmC.ShowDialog();
                    frmC.Dispose();
                }
                // The last row is made current, selected and scrolled into view so the newest line
                // shows, and focus returns to the code box for the next item.
                grdDetalle.ClearSelection();
                grdDetalle.FirstDisplayedScrollingRowIndex = grdDetalle.RowCount - 1;
                grdDetalle.Refresh();
                grdDetalle.CurrentCell = grdDetalle.Rows[grdDetalle.RowCount - 1].Cells["Descripcion"];
                grdDetalle.Rows[grdDetalle.RowCount - 1].Selected = true;
                txtCodigoRef.Focus();
            }
            catch (Exception ex)
            {
                frmErrores ventana = new frmErrores(ex);
                ventana.BringToFront();
                ventana.ShowDialog(this);
                ventana.Dispose();
            }
            finally
            {
                guardaractivado = false;
                diCarac.Dispose();
                if(diOpcio != null)diOpcio.Dispose();
                diCompo.Dispose();
                diTabla.Dispose();
            }
        }
        private void txtCantidad_Modifica_Ref_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Enter moves from quantity to value, and Enter on value runs the add button, so an
            // item can be entered by keyboard alone: code, quantity, value, Enter.
            if (e.KeyData == Keys.Enter)
                txtValor_Modifica_Ref.Focus();
        }
        private void txtValor_Modifica_Ref_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyData == Keys.Enter)
            {
                btnAgregar_Modifica_Ref.PerformClick();
                return;
            }
        }
        private void cmbVendedor_SelectionChangeCommitted(System.Object sender, System.EventArgs e)
        {
            // gIdMesero changes only when a real item is committed; a null value or no selection
            // leaves the previous seller.
            if (cmbVendedor.SelectedValue == null) return;
            if (cmbVendedor.SelectedIndex == -1) return;
            gIdMesero = cmbVendedor.SelectedValue.ToString();
        }

        /// <summary>
        /// The grid follows the current line of each table it is bound to. On Windows the first
        /// line that reaches an empty grid becomes its current cell; under Mono the grid hears of
        /// the line only after it moved, so the line is made current here, and the handlers that
        /// read CurrentCell find it.
        /// </summary>
        private void grdDetalle_DataSourceChanged(object sender, EventArgs e)
        {
            if (grdDetalle.DataSource == null || grdDetalle.BindingContext == null) return;
            CurrencyManager cm = (CurrencyManager)grdDetalle.BindingContext[grdDetalle.DataSource];
            // Removing before adding keeps exactly one subscription when the same list is bound
            // again; removing a handler that was never added does nothing.
            cm.ListChanged -= grdDetalle_FilaAgregada;
            cm.ListChanged += grdDetalle_FilaAgregada;
        }

        private void grdDetalle_FilaAgregada(object sender, System.ComponentModel.ListChangedEventArgs e)
        {
            // Acts only while the grid has rows but no current cell, so later list changes leave
            // the user's position alone.
            if (grdDetalle.CurrentCell != null || grdDetalle.RowCount == 0) return;
            // The manager's Position is clamped into the grid's row range: Position -1 with 3 rows
            // gives row 0, and Position 5 gives row 2.
            int fila = Math.Max(0, Math.Min(((CurrencyManager)sender).Position, grdDetalle.RowCount - 1));
            foreach (DataGridViewColumn columna in grdDetalle.Columns)
            {
                // A hidden column cannot hold the current cell, so the first visible column is
                // used; with no visible column nothing is set.
                if (!columna.Visible) continue;
                grdDetalle.CurrentCell = grdDetalle[columna.Index, fila];
                return;
            }
        }

        private void grdDetalle_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete pressed on the grid removes the current line through EliminarRegistro.
            if (e.KeyData == Keys.Delete)
                EliminarRegistro();
            return;
        }

        private void btnHuellero_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                SELRAZO.DigitalPersona.VerificacionHuellaVenta verificarNuevo = new SELRAZO.DigitalPersona.VerificacionHuellaVenta();
                // Verification against Template may yield a client, which is loaded only when not
                // empty, and a student id. The student id is always copied to gIdEstudiante and
                // looked up for the name box, even when empty.
                verificarNuevo.Verify(Template);
                if (!string.IsNullOrEmpty(verificarNuevo.gidcliente))
                    CargarCliente(verificarNuevo.gidcliente);
                gIdEstudiante = verificarNuevo.gidestudiante;

                verificarNuevo.Dispose();
 txtNombreEstudiante.Text = clsClientes.SeleccionarNombres(gIdEstudiante);
            }

            catch (Exception ex)
            {
                frmErrores ventana = new frmErrores(ex);
                ventana.BringToFront();
                ventana.ShowDialog(this);
                ventana.Dispose();
            }
        }

        /// <summary>
        /// Finishes the sale: saves the ticket, takes the payment and saves the invoice under the
        /// selected numbering. It then either starts electronic transmission in the background or
        /// prints the invoice and comanda and clears the form. Any failed check shows a warning and
        /// returns, and finally clears guardaractivado and gtransmite_enlinea on every exit.
        /// </summary>
        private void btnTransmitirLinea_Click(object sender, EventArgs e)
        {
            string vNumTicketTemporal = txtNumero.Text;
            var impresionRealizada = false;

            try
            {
                if (guardaractivado) return;
                guardaractivado = true;
                var seguardaespera = chkespera.Checked;
                // The ticket must save before any check runs; a failed save ends the method.
                if (!GuardarTicket()) return;
                var fecha = dtmFecha;
                var fechacreacion = dtmFechaCreacion;
                // A ticket that was on hold takes the current time as its invoice, creation and
                // due dates, then leaves hold.
                if (chkespera.Checked)
                {
                    dtmFecha = DateTime.Now;
                    dtmFechaCreacion = DateTime.Now;
                    dtmFechaVencimiento = DateTime.Now;
                }
                chkespera.Checked = false;
                // Math.Round on a decimal with 0 digits rounds halves to even, so 1500.5 becomes
                // 1500 and 1501.5 becomes 1502. This whole-number total is what the payment dialog
                // receives.
                decimal vtotaltickete = Math.Round(Totalizar(), 0);
                if (IdConsecutivo == "")
                {
                    MessageBox.Show("Debe seleccionar un consecutivo para poder continuar la facturación!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (!clsClientes.ExisteCliente(txtIdCliente.Text.Trim()))
                {
                    MessageBox.Show("Debe ingresar el documento del cliente.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtIdCliente.Focus();
                    return;
                }
                DataTable diTabla = (DataTable)grdDetalle.DataSource;
                if (diTabla.Rows.Count == 0 && chkespera.Checked == false)
                {
                    MessageBox.Show("Debe ingresar al menos un artículo para facturar.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // A typed vale must not already be registered for this ticket number. An empty
                // vale is refused only when the configuration value valeobligatorioenfactura is 1.
                if (!string.IsNullOrEmpty(txtVale.Text.Trim()))
                {
                    if (clsFacturacion.ValeRegistrado(txtNumero.Text, txtVale.Text))
                    {
                        MessageBox.Show("El vale ingresado ya fue registrado, por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtVale.Focus();
                        return;
                    }
                }
                else
                {
                    if (chkespera.Checked == false && clsConfiguracion.SeleccionarValor("valeobligatorioenfactura") == "1")
                    {
                        MessageBox.Show("Debe ingresar un vale, por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
                // A ticket without a number takes the current dates and a seller: gIdVendedor if
                // set, otherwise the waiter dialog when PideMeseroEnFactura is 1. With neither,
                // gIdMesero keeps its earlier value and the next check decides.
                if (txtNumero.Text == "")
                {
                    dtmFecha = DateTime.Now;
                    dtmFechaCreacion = DateTime.Now;
                    dtmFechaVencimiento = DateTime.Now;
                    if (string.IsNullOrEmpty(gIdVendedor))
                    {
                        if (drarolorLogin.PideMeseroEnFactura == "1")
                        {
                            using (drarolorSeleccionarMesero frmM = new drarolorSeleccionarMesero())
                            {
                                frmM.StartPosition = FormStartPosition.CenterScreen;
                                frmM.ShowDialog();
                                gIdMesero = frmM.Documento;
                                cmbVendedor.SelectedValue = gIdMesero;
                            }
                        }
                    }
                    else
                    {
                        gIdMesero = gIdVendedor;
                        cmbVendedor.SelectedValue = gIdVendedor;
                    }
                }
                if (gIdMesero.Trim() == "")
                {
                    MessageBox.Show("Debe seleccionar un vendedor de la lista.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // An empty order type defaults to CONSUMIR before it is stored.
                if (string.IsNullOrEmpty(TipoPedido)) TipoPedido = "CONSUMIR";
                string Respuesta;
                string vCodSede = "";
                vCodSede = cmbSede.SelectedValue != null ? cmbSede.SelectedValue.ToString() : "";
                // gtransmite_enlinea stays true until the outer finally clears it.
                gtransmite_enlinea = true;
                Respuesta = "";
                try
                {
                    // The logged-in user must have this cash box open; the answer NO stops
                    // invoicing.
                    if (clsCajas.CajaAperturaUsuarioAbierta(IdUsuario, IdCaja) == "NO")
                    {
                        MessageBox.Show("El usuario logueado en el sistema no ha realizado la apertura de caja. Vaya al módulo de POS y realice la apertura de caja!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    drarolorFormasPagoPosBarDetalleP frm = new drarolorFormasPagoPosBarDetalleP(txtNumero.Text, "F", vtotaltickete, txtIdCliente.Text, diTabla, Totales_PorcentajePropina, false, IdConsecutivo);
                    frm.StartPosition = FormStartPosition.CenterScreen;
                    frm.BringToFront();
                    frm.ShowDialog();
                    // A null FormasPago means no payment was confirmed, so nothing is saved.
                    if (frm.FormasPago == null)
                    {
                        frm.Dispose();
                        return;
                    }
                    // The tip percentage, tip total and invoice total from the payment dialog
                    // replace the form's values and are what GuardarPOS stores.
                    Totales_PorcentajePropina = frm.PorcentajePropina;
                    Totales_TotalPropina = frm.TotalValorPropina;
                    Totales_TotalFactura = frm.TotalFactura;
                    string vNumTicket = txtNumero.Text;
                    DataTable diConsecutivo = clsConsecutivos.Seleccionar(IdConsecutivo);
                    // Contingencia, transmitefe and fepos come from the first row of the selected
                    // numbering; an empty transmitefe or fepos counts as false.
                    bool vContingencia = Convert.ToBoolean(diConsecutivo.Rows[0]["Contingencia"]);
                    bool vTransmiteFactura = bool.Parse(diConsecutivo.Rows[0]["transmitefe"].ToString() == "" ? "False" : diConsecutivo.Rows[0]["transmitefe"].ToString());
                    bool vTransmiteDesdePOS = bool.Parse(diConsecutivo.Rows[0]["fepos"].ToString() == "" ? "False" : diConsecutivo.Rows[0]["fepos"].ToString());
                    // The numbering and expiry checks below stop the invoicing; the range check
                    // only warns.
                    if (!clsConsecutivos.ConsecutivoFacDisponible(IdConsecutivo))
                    {
                        MessageBox.Show("Señor usuario se ha superado el consecutivo de la resolución de facturación, por favor comuníquese con el administrador del sistema!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    string vFacDesde = diConsecutivo.Rows[0]["Hasta"].ToString().Trim();
                    string vFacActual = diConsecutivo.Rows[0]["Actual"].ToString().Trim();
                    // Actual is compared as an integer with Hasta: Actual 5001 against Hasta 5000
                    // shows the warning and invoicing continues.
                    if (int.Parse(vFacActual) > int.Parse(vFacDesde))
                    {
                        MessageBox.Show("Señor usuario se ha superado el rango de facturación, por favor comuníquese con el administrador del sistema!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    // A blank end date skips the expiry check.
                    if (!string.IsNullOrWhiteSpace(diConsecutivo.Rows[0]["fechafinresolucion"].ToString()))
                    {
                        // Both dates become yyyyMMdd integers, so only the day counts: an end date
                        // of today still passes, while yesterday's stops the invoice.
                        if (int.Parse(DateTime.Parse(diConsecutivo.Rows[0]["fechafinresolucion"].ToString()).ToString("yyyyMMdd")) < int.Parse(DateTime.Now.ToString("yyyyMMdd")))
                        {
                            MessageBox.Show("Señor usuario, la fecha de la resolución de facturación se encuentra vencida, por favor contacte a su contador para que genere una nueva resolución en la DIAN y posteriormente realice la configuración de la misma en el sistema.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                    int diasdecredito = clsClientes.SeleccionarDiasCredito(txtIdCliente.Text);
                    // The due date is the invoice date plus the client's credit days: 30 days
                    // later, or the same day with 0.
                    dtmFechaVencimiento = dtmFecha.AddDays(diasdecredito);
                    // GuardarPOS returns the new invoice number. An empty answer skips
                    // transmission and printing, and the form keeps its data.
                    Respuesta = clsFacturacion.GuardarPOS(IdConsecutivo, "", txtNumero.Text, "", chkAnulado.Checked,
                            IdBodega, "", txtIdCliente.Text, txtNombreCliente.Text, gIdMesero,
                            Totales_PorcDescuento, 0, txtObservaciones.Text, IdCaja, diTabla,
                            dtmFechaVencimiento, dtmFecha, dtmFechaCreacion, frm.FormasPago,
                            strCodigoMesa, decimal.Parse("0"), "", decimal.Zero, null,
                            IdUsuario, vCodSede, Totales_PorcentajePropina, chkTrasmitido.Checked,
                            Totales_TotalUnidades, Totales_TotalAntesDescuento,
                            Totales_TotalDescuento, Totales_ValorIVA,
                            Totales_TotalImpoconsumo, Totales_TotalFactura, 0, "",
                            0, 0, 0, 0, "", "",
                            false, false, gCantidadClientes, Totales_TotalPropina, TipoPedido,
                            txtVale.Text, Totales_IPC, Totales_ICUI, Totales_IBUA, gIdEstudiante);
                    if (!string.IsNullOrEmpty(Respuesta))
                    {
                        // Online transmission needs a non-contingency numbering, an
                        // api_comprobantes_url in the app settings and either transmit flag;
                        // otherwise the invoice is printed locally at once.
                        if (!vContingencia && !string.IsNullOrEmpty(System.Configuration.ConfigurationManager.AppSettings["api_comprobantes_url"]) && (vTransmiteDesdePOS || vTransmiteFactura))
                        {
                            var bodyCufe = GeneraCufeQR(Respuesta);
                            if (!string.IsNullOrEmpty(bodyCufe))
                            {
                                // The transmission runs on the thread pool and is not awaited, so
                                // exceptions from it never reach this method's catch. On this path
                                // the form is neither printed nor cleared here, and an empty CUFE
                                // body starts nothing at all.
                                Task.Run(() => TransmitirComprobanteEnLinea(Respuesta, vNumTicket));
                            }
                        }
                        else
                        {
                            txtNumero.Text = Respuesta;
                            SELRAZO.ReglasNegocio.clsFacturacion.GuardarReimpresion(Respuesta, IdUsuario);
                            // The comanda-receipt setting is forced to 0 only while the invoice
                            // prints and is then restored. The comanda uses the ticket number
                            // taken before txtNumero was replaced with the invoice number, and
                            // NuevaFactura then clears the form for the next sale.
                            var ps_pc_seteoimpresioncomanda = imprimecomprobantedeconsumo;
                            imprimecomprobantedeconsumo = "0";
                            ImprimirFactura(txtNumero.Text, true);
                            ImprimirComanda(vNumTicket);
                            imprimecomprobantedeconsumo = ps_pc_seteoimpresioncomanda;
                            NuevaFactura();
                            impresionRealizada = true;
                        }
                    }
                    frm.Dispose();
                }
                finally
                {
                    if (diTabla != null) diTabla.Dispose();
                }
            }
            catch (Exception ex)
            {
                frmErrores ventana = new frmErrores(ex);
                ventana.BringToFront();
                ventana.ShowDialog(this);
                ventana.Dispose();
            }
            finally
            {
                guardaractivado = false;
                gtransmite_enlinea = false;
            }
        }

        /// <summary>
        /// Transmits the invoice saved from ticket numTicket to the tax authority.
        /// </summary>
        private void TransmitirComprobanteEnLinea(string numero, string numTicket)
        {
            TrasmitirFE(numero);
        }
    }
}
