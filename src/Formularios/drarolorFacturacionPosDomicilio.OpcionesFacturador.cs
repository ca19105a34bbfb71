/*
 * Carries out the extra cashier actions of a point-of-sale billing form and handles its detail
 * grid. btnMasOpciones_Click opens a menu dialog and routes its choice to actions such as a
 * per-line discount, a kitchen-order reprint, joining two tables' tickets, picking a delivery
 * client, or showing the invoice detail. Most actions work on the DataTable bound to grdDetalle,
 * then call Totalizar and GuardarFactura to recompute and store it. Adding a product puts its
 * required and chosen optional components in the same table as hidden rows that share the
 * product's idregistro. The guardaractivado flag is checked and set around the save-bearing steps
 * of AjuntarMesas and btnAgregar_Modifica_Ref_Click, and cleared in their finally blocks.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;
using System.Data.SqlClient;
using SELRAZO.Formularios;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;

namespace SELRAZO.Formularios
{
    public partial class drarolorFacturacionPosDomicilio : Form
    {
        /// <summary>
        /// Opens the per-line discount dialog on the grid's own table and binds its gdtResultado
        /// back to the grid when the dialog returns one. gidusuario starts as the logged-in user
        /// and becomes the second user's id when a second login grants the right, so the dialog
        /// receives whoever authorised the discount.
        /// </summary>
        void DescuentoUnitario()
        {
            DataTable dtbTemporal = new DataTable();

            try
            {
                string gidusuario = IdUsuario;

                // When the logged-in user lacks the POS discount right, a second login is asked
                // for. An empty id or password ends the action silently, while a wrong pair or a
                // user who also lacks the right shows a message and stops.
                if (!clsUsuario.modificadescuentoPOS(IdUsuario))
                {
                    MessageBox.Show("El usuario no tiene permisos para aplicar descuentos, por favor verifique de nuevo!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                    drarolorLogin2 frm = new drarolorLogin2();
                    frm.ShowDialog();

                    if (frm.IdUsuario.Trim() == "") return;
                    if (frm.ClaveUsuario.Trim() == "") return;

                    // ValidarUsuario returns no rows for a wrong id and password pair, so a zero
                    // count is read as a failed login.
                    DataTable dtbValidaPermiso = clsSeguridad.ValidarUsuario(frm.IdUsuario, frm.ClaveUsuario);

                    if (dtbValidaPermiso.Rows.Count == 0)
                    {
                        MessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        frm.Dispose();
                        dtbValidaPermiso.Dispose();
                        return;
                    }

                    if (!clsUsuario.modificadescuentoPOS(frm.IdUsuario))
                    {
                        MessageBox.Show("El usuario ingresado no tiene permisos para aplicar descuentos.", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        frm.Dispose();
                        dtbValidaPermiso.Dispose();
                        return;
                    }

                    // From here the second user's id, not the logged-in one, is what the discount
                    // dialog receives.
                    gidusuario = frm.IdUsuario;
                    frm.Dispose();
                    dtbValidaPermiso.Dispose();
                }

                // A per-line discount is refused while the invoice has a global discount
                // percentage, so this path never mixes the two kinds.
                if (this.Totales_PorcDescuento != 0)
                {
                    MessageBox.Show("La factura ya tiene descuento global asignado, por favor verifique de nuevo!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                dtbTemporal = (DataTable)grdDetalle.DataSource;

                // With no lines there is nothing to discount, and the dialog is not opened.
                if (dtbTemporal.Rows.Count == 0) return;

                drarolorAplicarDescuentoUnitario formu_aplicardescuento = new drarolorAplicarDescuentoUnitario(dtbTemporal, gidusuario);

                formu_aplicardescuento.StartPosition = FormStartPosition.CenterScreen;
                formu_aplicardescuento.BringToFront();
                formu_aplicardescuento.ShowDialog();

                // A null result means the dialog closed without producing a table, so the grid
                // keeps its lines and totals.
                if (formu_aplicardescuento.gdtResultado == null)
                {
                    formu_aplicardescuento.Dispose();
                    return;
                }

                grdDetalle.DataSource = formu_aplicardescuento.gdtResultado;

                formu_aplicardescuento.Dispose();
                // Totals are recomputed after the discounted table is bound, so they reflect the
                // new per-line discounts.
                Totalizar();
            }
            catch (Exception ex)
            {
                frmErrores fmr = new frmErrores(ex);
                fmr.BringToFront();
                fmr.ShowDialog(this);
                fmr.Dispose();
            }
            finally
            {
                dtbTemporal.Dispose();
            }
        }

        /// <summary>
        /// Reprints the kitchen order of an invoice that is still on hold and not voided. The
        /// invoice is saved first, the reprint dialog gets the grid's lines, and afterwards the
        /// detail is reloaded from storage with SeleccionarDetallePOS and totalled, so the grid
        /// shows the stored lines once the dialog closes.
        /// </summary>
        void ReimprimirComanda()
        {
            DataTable dtbTemporal = new DataTable();

            try
            {
                // An empty number means the invoice has never been saved, so there is no stored
                // order to reprint.
                if (txtNumero.Text == "") return;

                if (txtNumero.Text.Length > 0)
                {
                    // A voided invoice is rejected first; an invoice that is no longer on hold
                    // counts as already billed and cannot have its order reprinted.
                    if (SELRAZO.ReglasNegocio.clsFacturacion.FacturaAnulada(txtNumero.Text))
                    {
                        MessageBox.Show("La factura ya se encuentra anulada, por favor verifique de nuevo!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }

                    if (!SELRAZO.ReglasNegocio.clsFacturacion.FacturaEnEspera(txtNumero.Text))
                    {
                        MessageBox.Show("No se puede imprimir comanda porque el documento ya facturado", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                }


                // Unlike DescuentoUnitario, the supervisor's id is only checked here, and
                // IdUsuario is still the one passed on to drarolorReimprimirComanda.
                if (!clsUsuario.reimprimircomandas(IdUsuario))
                {
                    drarolorLogin2 frm = new drarolorLogin2();
                    frm.ShowDialog();

                    if (frm.IdUsuario.Trim() == "") return;
                    if (frm.ClaveUsuario.Trim() == "") return;

                    DataTable dtbValidaPermiso = clsSeguridad.ValidarUsuario(frm.IdUsuario, frm.ClaveUsuario);

                    if (dtbValidaPermiso.Rows.Count == 0)
                    {
                        MessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        frm.Dispose();
                        dtbValidaPermiso.Dispose();
                        return;
                    }

                    if (!clsUsuario.reimprimircomandas(frm.IdUsuario))
                    {
                        MessageBox.Show("El usuario ingresado no tiene permisos para reimprimir facturas.", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        frm.Dispose();
                        dtbValidaPermiso.Dispose();
                        return;
                    }
                }

                // Saving before the dialog makes the stored detail match the grid; a failed save
                // stops the action before anything is printed.
                if (!GuardarFactura()) return;

                dtbTemporal = (DataTable)grdDetalle.DataSource;

                if (dtbTemporal.Rows.Count == 0) return;

                drarolorReimprimirComanda formu_reimprimirda = new drarolorReimprimirComanda(txtNumero.Text, dtbTemporal, IdUsuario);

                formu_reimprimirda.StartPosition = FormStartPosition.CenterScreen;
                formu_reimprimirda.BringToFront();
                formu_reimprimirda.ShowDialog();   
                formu_reimprimirda.Dispose();

                // The grid is rebound to the stored detail rather than to the table that was
                // passed to the dialog.
                grdDetalle.DataSource = clsFacturacion.SeleccionarDetallePOS(txtNumero.Text);
                Totalizar();
            }
            catch (Exception ex)
            {
                frmErrores fmr = new frmErrores(ex);
                fmr.BringToFront();
                fmr.ShowDialog(this);
                fmr.Dispose();
            }
            finally
            {
                dtbTemporal.Dispose();
            }
        }

        /// <summary>
        /// Opens the client payments form for the current till, user and client as a modeless
        /// window. A form the user may not open is disposed at once; otherwise it is shown when
        /// ValidaFormAbierto returns false and only brought to the front when it returns true.
        /// </summary>
        void AbonosACartera()
        {
            DataTable dtbTemporal = new DataTable();

            try
            {
                drarolorRecibosPos frmu = new drarolorRecibosPos(IdCaja, IdUsuario, txtIdCliente.Text);

                if (!General.ValidarPermisosFormulario(frmu))
                {
                    frmu.Dispose();
                    return;
                }

                if (!General.ValidaFormAbierto(frmu))
                {
                    frmu.BringToFront();
                    frmu.StartPosition = FormStartPosition.CenterScreen;
                    frmu.Show();
                }
                else frmu.BringToFront();
                            
            }
            catch (Exception ex)
            {
                frmErrores fmr = new frmErrores(ex);
                fmr.BringToFront();
                fmr.ShowDialog(this);
                fmr.Dispose();
            }
            finally
            {
                dtbTemporal.Dispose();
            }
        }

        /// <summary>
        /// Merges another table's open ticket into this invoice. It saves the current invoice on
        /// hold, lets the user pick a second ticket, copies that ticket's lines into the grid's
        /// table, saves again, and only then frees the second table and its vehicle link.
        /// </summary>
        void AjuntarMesas()
        {
            DataTable dtbTemporal = new DataTable();
            DataTable dtbTemporalDetalleMesa2 = new DataTable();

            try
            {
                if (txtNumero.Text == "") return;
                // Nothing happens while gsepararcuenta is set or while another save is under way.
                if (gsepararcuenta) return;
                if (guardaractivado) return;

                // The flag is set here and cleared in finally, so every return below releases it.
                guardaractivado = true; 

                if (txtNumero.Text.Length > 0)
                {
                    // Only an invoice still on hold can take more lines; one already billed can
                    // only be voided.
                    if (!SELRAZO.ReglasNegocio.clsFacturacion.FacturaEnEspera(txtNumero.Text))
                    {
                        MessageBox.Show("No se puede editar un documento ya facturado, solo puede anular la factura!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }

                    if (SELRAZO.ReglasNegocio.clsFacturacion.FacturaAnulada(txtNumero.Text))
                    {
                        MessageBox.Show("La factura ya se encuentra anulada, por favor verifique de nuevo!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                }

                // The current invoice is marked on hold, totalled and saved before the other table
                // is chosen, so it has a stored number and state before the merge.
                chkespera.Checked = true;
                Totalizar();
                if (!GuardarFactura()) return;

                dtbTemporal = (DataTable)grdDetalle.DataSource;
                DataRow fila;

                string strnumfacturamesa2 = "";

                // MapaMesasActivo "1" opens the visual table map and any other value opens the
                // table list; both hand back the chosen ticket in NumTicket, which is empty when
                // nothing was chosen.
                if (drarolorLogin.MapaMesasActivo == "1")
                {
                    drarolorMapaMesas frmu = new drarolorMapaMesas("ajuntarmesas");

                    frmu.StartPosition = FormStartPosition.CenterScreen;
                    frmu.BringToFront();
                    frmu.ShowDialog();

                    strnumfacturamesa2 = frmu.NumTicket;
                    frmu.Dispose();
                }
                else
                {
                    drarolorCargarMesas frmu = new drarolorCargarMesas("ajuntarmesas");

                    frmu.StartPosition = FormStartPosition.CenterScreen;
                    frmu.BringToFront();
                    frmu.ShowDialog();

                    strnumfacturamesa2 = frmu.NumTicket;
                    frmu.Dispose();
                }

                if (strnumfacturamesa2 == "") return;

                // Picking the invoice already open would copy its lines onto itself, so it is
                // refused.
                if (strnumfacturamesa2 == txtNumero.Text)
                {
                    MessageBox.Show("La mesa seleccionada no puede ser la misma, por favor verifique de nuevo!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                string strmesa2 = strnumfacturamesa2;
                // The value that clsVehiculos.LiberarMesa needs is read from the second ticket
                // here, before any table is freed.
                string strnumfacturavehiculo2 = clsFacturacion.SeleccionarMesa(strnumfacturamesa2);

                dtbTemporalDetalleMesa2 = clsFacturacion.SeleccionarDetallePOS(strmesa2);

                // Each copied row gets an empty ID and Numero, while the other columns, idregistro
                // included, are copied as they are. A parent line and its hidden component that
                // share one idregistro therefore stay tied after the copy. For example, a two-row
                // ticket holding a product and its component yields two new rows with that same
                // idregistro.
                for (int i = 0; i < dtbTemporalDetalleMesa2.Rows.Count; i++)
                {
                    fila = dtbTemporal.NewRow();

                    fila["ID"] = "";
                    fila["Numero"] = "";
                    fila["IdReferencia"] = dtbTemporalDetalleMesa2.Rows[i]["IdReferencia"];
                    fila["Descripcion"] = dtbTemporalDetalleMesa2.Rows[i]["Descripcion"];
                    fila["Descuento"] = dtbTemporalDetalleMesa2.Rows[i]["Descuento"];
                    fila["Cantidad"] = dtbTemporalDetalleMesa2.Rows[i]["Cantidad"];
                    fila["IVA"] = dtbTemporalDetalleMesa2.Rows[i]["IVA"];
                    fila["oculto"] = dtbTemporalDetalleMesa2.Rows[i]["oculto"];
                    fila["impoconsumo"] = dtbTemporalDetalleMesa2.Rows[i]["impoconsumo"];
                    fila["imprimir"] = dtbTemporalDetalleMesa2.Rows[i]["imprimir"];
                    fila["comandaenviada"] = dtbTemporalDetalleMesa2.Rows[i]["comandaenviada"];
                    fila["fechaenviocomanda"] = dtbTemporalDetalleMesa2.Rows[i]["fechaenviocomanda"];
                    fila["Valor"] = dtbTemporalDetalleMesa2.Rows[i]["Valor"];
                    fila["ipc"] = dtbTemporalDetalleMesa2.Rows[i]["ipc"];
                    fila["icui"] = dtbTemporalDetalleMesa2.Rows[i]["icui"];
                    fila["ibua"] = dtbTemporalDetalleMesa2.Rows[i]["ibua"];
                    fila["tipo"] = dtbTemporalDetalleMesa2.Rows[i]["tipo"];
                    fila["idregistro"] = dtbTemporalDetalleMesa2.Rows[i]["idregistro"];
                    fila["costo"] = dtbTemporalDetalleMesa2.Rows[i]["costo"];
                    fila["idbodega"] = dtbTemporalDetalleMesa2.Rows[i]["idbodega"];

                    dtbTemporal.Rows.Add(fila);
                }

                dtbTemporal.AcceptChanges();

                grdDetalle.DataSource = dtbTemporal;

                chkespera.Checked = true;
                Totalizar();
                
                // The second table is freed only after the merged invoice saves; when the save
                // fails, the other ticket is left as it was.
                if (!GuardarFactura()) return;

                // LibararMesas takes the second ticket number, while LiberarMesa takes the value
                // read earlier through SeleccionarMesa.
                clsFacturacion.LibararMesas(strmesa2);
                clsVehiculos.LiberarMesa(strnumfacturavehiculo2);

            }
            catch (Exception ex)
            {
                frmErrores fmr = new frmErrores(ex);
                fmr.BringToFront();
                fmr.ShowDialog(this);
                fmr.Dispose();
            }
            finally
            {
                guardaractivado = false;
                dtbTemporalDetalleMesa2.Dispose();
                dtbTemporal.Dispose();
            }
        }

        /// <summary>
        /// Picks a client through the search dialog and loads it into the invoice. A non-empty
        /// PrioridadRegistro takes precedence over the IdCliente column of the chosen row.
        /// Cancelling clears the client field and puts the focus on it.
        /// </summary>
        void Domicilios()
        {
            DataRow drfila;

            try
            {
                drarolorBusquedaClientes formu_busquedaclientes = new drarolorBusquedaClientes("clientes", "Facturación: Búsqueda de clientes");

                formu_busquedaclientes.BringToFront();
                formu_busquedaclientes.StartPosition = FormStartPosition.CenterScreen;
                formu_busquedaclientes.ShowDialog();

                drfila = formu_busquedaclientes.drRegistroSeleccionado;

                if (drfila == null)
                {
                    txtIdCliente.Text = "";
                    txtIdCliente.Focus();
                    formu_busquedaclientes.Dispose();
                    return;
                }

                if (!String.IsNullOrEmpty(formu_busquedaclientes.PrioridadRegistro)) txtIdCliente.Text = formu_busquedaclientes.PrioridadRegistro;
                else txtIdCliente.Text = drfila["IdCliente"].ToString();


                CargarCliente(txtIdCliente.Text);

                formu_busquedaclientes.Dispose();
            }
            catch (Exception ex)
            {
                frmErrores fmr = new frmErrores(ex);
                fmr.BringToFront();
                fmr.ShowDialog(this);
                fmr.Dispose();
            }
            finally
            {
                drfila = null;
            }
        }

        /// <summary>
        /// Shows the invoice detail dialog with a Copy of the grid's table, so the dialog works on
        /// its own rows, together with the tip percentage, the client and the invoice date.
        /// </summary>
        void DetalleFactura()
        {
            DataTable dt = new DataTable();

            try
            {
                dt = (DataTable)grdDetalle.DataSource;

                drarolorDetalleFactura formu_detalle = new drarolorDetalleFactura(dt.Copy(), Totales_PorcentajePropina, txtIdCliente.Text, txtNombreCliente.Text, dtmFecha);

                formu_detalle.BringToFront();
                formu_detalle.StartPosition = FormStartPosition.CenterScreen;
                formu_detalle.ShowDialog();
            }
            catch (Exception ex)
            {
                frmErrores fmr = new frmErrores(ex);
                fmr.BringToFront();
                fmr.ShowDialog(this);
                fmr.Dispose();
            }
            finally
            {
                dt.Dispose();
            }
        }

        /// <summary>
        /// Opens the recent-invoices dialog for the client whose id and name are in the client
        /// fields.
        /// </summary>
        void UltimasFacturas()
        {
            try
            {
                drarolorUltimasFacturasClientes formu_ultimas = new drarolorUltimasFacturasClientes(txtIdCliente.Text, txtNombreCliente.Text);

                formu_ultimas.BringToFront();
                formu_ultimas.StartPosition = FormStartPosition.CenterScreen;
                formu_ultimas.ShowDialog();
                formu_ultimas.Dispose();
            }
            catch (Exception ex)
            {
                frmErrores fmr = new frmErrores(ex);
                fmr.BringToFront();
                fmr.ShowDialog(this);
                fmr.Dispose();
            }
        }

        #region "Eventos control grdDetalle"

        /// <summary>
        /// Rows whose oculto column is true, the component rows added with a product, are drawn in
        /// small bold blue text and stay blue on white when selected. An empty oculto value counts
        /// as False, and any other value must parse as a boolean.
        /// </summary>
        private void grdDetalle_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            bool oculto = bool.Parse(grdDetalle.Rows[e.RowIndex].Cells["oculto"].Value.ToString() == "" ? "False" : grdDetalle.Rows[e.RowIndex].Cells["oculto"].Value.ToString());

            if (oculto)
            {
                e.CellStyle.ForeColor = Color.Blue;
                e.CellStyle.Font = new Font("Microsoft Sans Serif", (float)7.0, FontStyle.Bold);
                e.CellStyle.SelectionBackColor = Color.White;
                e.CellStyle.SelectionForeColor = Color.Blue;
            }
        }

        #endregion

        #region "Agregar Modifica"

        /// <summary>
        /// Adds a new line or updates the one being edited; a non-empty LecturaItems_ID marks an
        /// edit and finds the row by its ID. For a new line it then saves the invoice if it has no
        /// number yet, adds the required components as hidden rows, and asks for the optional ones
        /// level by level. It then totals, and when the product has characteristics it saves and
        /// opens the characteristics dialog. It ends by selecting the last grid row.
        /// </summary>
        private void btnAgregar_Modifica_Ref_Click(object sender, EventArgs e)
        {
            DataTable dtbTemporal = new DataTable();
            DataTable dtbCarac = new DataTable();

            DataRow Fila;

            DataTable dtbCaracteristicas = new DataTable();

            try
            {
                // An empty code, an unknown reference, or an item whose description was not read
                // stops the action with nothing changed.
                if (txtCodigoRef.Text == "") return;

                if (!SELRAZO.ReglasNegocio.clsReferencias.ExisteReferencia(txtCodigoRef.Text)) return;

                if (LecturaItems_DescripcionRef == "") return;

                dtbTemporal = (DataTable)grdDetalle.DataSource;

                // For an edit, the row is found by filtering on its ID placed inside quotes, and
                // the first match is used.
                if (LecturaItems_ID.Trim() == "")
                    Fila = dtbTemporal.NewRow();
                else
                    Fila = dtbTemporal.Select(string.Format("ID='{0}'", LecturaItems_ID))[0];

                Fila["IdReferencia"] = txtCodigoRef.Text;
                Fila["Descripcion"] = LecturaItems_DescripcionRef;
                Fila["Cantidad"] = txtCantidad_Modifica_Ref.EditValue;
                Fila["Valor"] = txtValor_Modifica_Ref.EditValue;
                Fila["ipc"] = LecturaItems_IPC;
                Fila["icui"] = LecturaItems_ICUI;
                Fila["ibua"] = LecturaItems_IBUA;
                Fila["impoconsumo"] = LecturaItems_Impoconsumo;
                Fila["IVA"] = LecturaItems_IVA;
                Fila["estado"] = "E";
                Fila["tipo"] = LecturaItems_EsServicio;
                Fila["costo"] = LecturaItems_Costo;
                Fila["idbodega"] = LecturaItems_IdBodega;

                // Each new line gets a fresh idregistro of "_" plus the first 15 hex digits of a
                // GUID, 16 characters in all; an edited line keeps its own. The required and
                // optional component rows added below reuse this same value, which ties them to
                // their parent line.
                bool esNuevo = LecturaItems_ID.Trim() == "";
                // esNuevo is taken before the row is added, so the later steps that only new lines
                // need can still tell the two cases apart.
                string strregistro = esNuevo ? "_" + Guid.NewGuid().ToString("N").Substring(0, 15) : Fila["idregistro"].ToString();

                Fila["idregistro"] = strregistro;
                LecturaItems_IdRegistro = strregistro;

                // A global discount percentage, when set, replaces the item's own discount. For
                // example, with Totales_PorcDescuento 10 and an item discount of 5, the line gets
                // 10.
                if (Totales_PorcDescuento != 0)
                    Fila["Descuento"] = Totales_PorcDescuento;
                else
                    Fila["Descuento"] = LecturaItems_DescuentoRef;

                // Only a new row gets an ID and is added to the table. An edited row is already in
                // the table, so it keeps its ID and its idregistro.
                if (LecturaItems_ID == "")
                {
                    Fila["ID"] = "_" + Guid.NewGuid().ToString("N").Substring(0, 15);
                    dtbTemporal.Rows.Add(Fila);
                }

                grdDetalle.DataSource = dtbTemporal;

                int intcelda = grdDetalle.CurrentCell.RowIndex;
                // The code and description are kept here because LimpiarControlesDetalle clears
                // the fields they came from.
                string strrecurso = txtCodigoRef.Text;
                string strdescrecurso = LecturaItems_DescripcionRef;

                LimpiarControlesDetalle();
                txtCodigoRef.Enabled = true;
                txtCodigoRef.Focus();

                // A first line on an unsaved invoice saves it on hold, so txtNumero has a number
                // before the options and characteristics dialogs receive it.
                if (txtNumero.Text == "")
                {
                    chkespera.Checked = true;
                    Totalizar();
                    
                    if (!GuardarFactura()) return;
                }

                Int32 i;

                // Components are added to a new line only; an edited line already has them.
                if (esNuevo) dtbCarac = SELRAZO.ReglasNegocio.clsReferencias.ConsultarObligatorios(strrecurso);

                for (i = 0; i < dtbCarac.Rows.Count; i++)
                {
                    Fila = dtbTemporal.NewRow();

                    Fila["ID"] = "_" + Guid.NewGuid().ToString("N").Substring(0, 15);
                    Fila["IdReferencia"] = dtbCarac.Rows[i]["idcomponente"].ToString();
                    Fila["Descripcion"] = dtbCarac.Rows[i]["componente"].ToString();
                    // Quantity, value, impoconsumo, IVA and cost come as text and go through
                    // decimal.Parse, so a non-numeric value throws and the error form is shown.
                    // The ipc, icui and ibua values are looked up for each component.
                    Fila["Cantidad"] = decimal.Parse(dtbCarac.Rows[i]["cantidad"].ToString());
                    Fila["Valor"] = decimal.Parse(dtbCarac.Rows[i]["valor"].ToString());
                    Fila["ipc"] = SELRAZO.ReglasNegocio.clsReferencias.SeleccionarIPC(dtbCarac.Rows[i]["idcomponente"].ToString());
                    Fila["impoconsumo"] = decimal.Parse(dtbCarac.Rows[i]["impoconsumo"].ToString());
                    Fila["IVA"] = decimal.Parse(dtbCarac.Rows[i]["iva"].ToString());
                    Fila["icui"] = SELRAZO.ReglasNegocio.clsReferencias.SeleccionarICUI(dtbCarac.Rows[i]["idcomponente"].ToString());
                    Fila["ibua"] = SELRAZO.ReglasNegocio.clsReferencias.SeleccionarIBUA(dtbCarac.Rows[i]["idcomponente"].ToString());

                    // A component with impoconsumo above zero gets IVA 0, so it never carries both
                    // taxes. For example, impoconsumo 8 and iva 19 leave IVA at 0.
                    if (decimal.Parse(dtbCarac.Rows[i]["impoconsumo"].ToString()) > 0) Fila["IVA"] = decimal.Parse("0");

                    // Components carry no discount, are not printed and are marked oculto, which
                    // gives them the blue formatting in grdDetalle_CellFormatting.
                    Fila["Descuento"] = decimal.Parse("0");
                    Fila["estado"] = "E";
                    Fila["imprimir"] = false;
                    Fila["oculto"] = true;
                    Fila["idregistro"] = strregistro;
                    Fila["costo"] = decimal.Parse(dtbCarac.Rows[i]["costoreal"].ToString());
                    Fila["idbodega"] = dtbCarac.Rows[i]["idbodega"].ToString();

                    dtbTemporal.Rows.Add(Fila);
                }

                grdDetalle.DataSource = dtbTemporal;

                Fila = null;

                dtbCarac.Rows.Clear();
                dtbCarac.Columns.Clear();
                // The table is emptied and reset before it is reused; for an edit it stays empty,
                // so the optional step is skipped.
                dtbCarac.Reset();


                if (esNuevo) dtbCarac = SELRAZO.ReglasNegocio.clsReferencias.ConsultarOpcionales(strrecurso);

                if (dtbCarac.Rows.Count > 0)
                {
                    DataTable dtbNivel = dtbCarac.Clone();
                    // Grouping on the Int64 nivel column and keeping the first row of each group
                    // gives one row per level, in the order in which the levels first appear. For
                    // example, rows with levels 1, 1, 2 give two rows and so two dialogs.
                    dtbNivel = dtbCarac.AsEnumerable().GroupBy(r => r.Field<Int64>("nivel")).Select(g => g.First()).CopyToDataTable();

                    for (int a = 0; a < dtbNivel.Rows.Count; a++)
                    {
                        drarolorReferenciasArticulos formu_opcionales = new drarolorReferenciasArticulos(txtNumero.Text, strrecurso, strdescrecurso, strregistro, 1, drarolorReferenciasArticulos.Tipo.Opcionales, int.Parse(dtbNivel.Rows[a]["nivel"].ToString()));
                        
                        formu_opcionales.StartPosition = FormStartPosition.CenterScreen;
                        formu_opcionales.ShowDialog();

                        // A cancelled level adds nothing, and the loop goes on to the next level.
                        if (formu_opcionales.gcancelar)
                        {
                        }
                        else
                        {
                            if (dtbCarac != null)
                            {
                                dtbCarac.Rows.Clear();
                                dtbCarac.Columns.Clear();
                            }
                            // The dialog's dtResultado replaces the table, and its rows get the
                            // same treatment as the required ones, including IVA 0 where
                            // impoconsumo is positive.
                            dtbCarac = formu_opcionales.dtResultado;

                            if (dtbCarac != null)
                            {
                                for (i = 0; i < dtbCarac.Rows.Count; i++)
                                {
                                    Fila = dtbTemporal.NewRow();

                                    Fila["ID"] = "_" + Guid.NewGuid().ToString("N").Substring(0, 15);
                                    Fila["IdReferencia"] = dtbCarac.Rows[i]["idcomponente"].ToString();
                                    Fila["Descripcion"] = dtbCarac.Rows[i]["componente"].ToString();
                                    Fila["Cantidad"] = decimal.Parse(dtbCarac.Rows[i]["cantidad"].ToString());
                                    Fila["Valor"] = decimal.Parse(dtbCarac.Rows[i]["valor"].ToString());
                                    Fila["ipc"] = SELRAZO.ReglasNegocio.clsReferencias.SeleccionarIPC(dtbCarac.Rows[i]["idcomponente"].ToString());
                                    Fila["impoconsumo"] = decimal.Parse(dtbCarac.Rows[i]["impoconsumo"].ToString());
                                    Fila["IVA"] = decimal.Parse(dtbCarac.Rows[i]["iva"].ToString());

                                    if (decimal.Parse(dtbCarac.Rows[i]["impoconsumo"].ToString()) > 0) Fila["IVA"] = decimal.Parse("0");

                                    Fila["Descuento"] = decimal.Parse("0");
                                    Fila["estado"] = "E";
                                    Fila["imprimir"] = false;
                                    Fila["oculto"] = true;
                                    Fila["idregistro"] = strregistro;
                                    Fila["icui"] = SELRAZO.ReglasNegocio.clsReferencias.SeleccionarICUI(dtbCarac.Rows[i]["idcomponente"].ToString());
                                    Fila["ibua"] = SELRAZO.ReglasNegocio.clsReferencias.SeleccionarIBUA(dtbCarac.Rows[i]["idcomponente"].ToString());
                                    Fila["costo"] = decimal.Parse(dtbCarac.Rows[i]["costoreal"].ToString());
                                    Fila["idbodega"] = dtbCarac.Rows[i]["idbodega"].ToString();

                                    dtbTemporal.Rows.Add(Fila);
                                }

                                grdDetalle.DataSource = dtbTemporal;
                            }

                            formu_opcionales.Dispose();
                        }
                    }
                    dtbNivel.Dispose();
                }

                // If a save is already under way, the method stops here after adding the lines,
                // with no totals and no characteristics dialog.
                if (guardaractivado) return;
                guardaractivado = true;

                chkespera.Checked = true;
                Totalizar();

                // Characteristics are looked up for every line, new or edited. When there are any,
                // the invoice is saved first, so the dialog gets a current number and a stored
                // idregistro.
                dtbCaracteristicas = SELRAZO.ReglasNegocio.clsReferencias.SeleccionarCaracteristicas(strrecurso);

                if (dtbCaracteristicas.Rows.Count > 0)
                {
                    if (!GuardarFactura()) return;

                    drarolorReferenciasCaracteristicas frmfunc = new drarolorReferenciasCaracteristicas(strrecurso, txtNumero.Text, strregistro, drarolorReferenciasCaracteristicas.Tipo.Caracteristicas);

                    frmfunc.StartPosition = FormStartPosition.CenterScreen;
                    frmfunc.ShowDialog();
                    frmfunc.Dispose();
                }

                // The last row is made current on its Descripcion cell, selected and scrolled into
                // view, and the focus goes back to the code field for the next item.
                grdDetalle.ClearSelection();
                grdDetalle.FirstDisplayedScrollingRowIndex = grdDetalle.RowCount - 1;
                grdDetalle.Refresh();
                grdDetalle.CurrentCell = grdDetalle.Rows[grdDetalle.RowCount - 1].Cells["Descripcion"];
                grdDetalle.Rows[grdDetalle.RowCount - 1].Selected = true;

                txtCodigoRef.Focus();
            }
            catch (Exception ex)
            {
                frmErrores fmr = new frmErrores(ex);
                fmr.BringToFront();
                fmr.ShowDialog(this);
                fmr.Dispose();
            }
            finally
            {
                guardaractivado = false;

                dtbCaracteristicas.Dispose();
                if (dtbCarac != null) dtbCarac.Dispose();
                if (dtbTemporal != null) dtbTemporal.Dispose();
            }
        }

        /// <summary>
        /// Enter moves the focus from the quantity field to the value field.
        /// </summary>
        private void txtCantidad_Modifica_Ref_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Return) txtValor_Modifica_Ref.Focus();
        }

        private void txtValor_Modifica_Ref_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the value field presses the add button, so a line can be entered from the
            // keyboard alone.
            if (e.KeyData == Keys.Return) btnAgregar_Modifica_Ref.PerformClick();
        }

        #endregion

        #region "Eventos"
        private void btnParallevar_Click(object sender, EventArgs e)
        {
            TipoPedido = "PARA LLEVAR";
            configurarcolorbotondomicilio();
        }

        private void btnDomicilios_Click(object sender, EventArgs e)
        {
            TipoPedido = "DOMICILIO";
            configurarcolorbotondomicilio();
        }

        private void btnConsumir_Click(object sender, EventArgs e)
        {
            TipoPedido = "CONSUMIR";
            configurarcolorbotondomicilio();
        }

        /// <summary>
        /// The chosen order type is shown in Turquoise and the other two in MediumAquamarine. Any
        /// TipoPedido other than the two named cases, CONSUMIR included, highlights btnConsumir.
        /// </summary>
        void configurarcolorbotondomicilio()
        {
            switch(TipoPedido)
            {
                case "PARA LLEVAR":
                    btnParallevar.BackColor = Color.Turquoise;
                    btnDomicilios.BackColor = Color.MediumAquamarine;
                    btnConsumir.BackColor = Color.MediumAquamarine;                
                    break;
                case "DOMICILIO":
                    btnParallevar.BackColor = Color.MediumAquamarine;
                    btnDomicilios.BackColor = Color.Turquoise;
                    btnConsumir.BackColor = Color.MediumAquamarine;                
                    break;
                default :
                    btnParallevar.BackColor = Color.MediumAquamarine;
                    btnDomicilios.BackColor = Color.MediumAquamarine;
                    btnConsumir.BackColor = Color.Turquoise;                
                    break;            
            }        
        }

        /// <summary>
        /// Opens the cashier's options and runs the one chosen among those this screen has; an
        /// option it lacks does nothing.
        /// </summary>
        private void btnMasOpciones_Click(object sender, EventArgs e)
        {
            drarolorOpcionesFacturador frmopciones = new drarolorOpcionesFacturador(IdCaja, IdUsuario, IdBodega);
            try
            {
                frmopciones.StartPosition = FormStartPosition.CenterScreen;
                frmopciones.ShowDialog();
                // TipoBoton is lower-cased before matching, so the case it comes back in does not
                // matter.
                switch (frmopciones.TipoBoton.ToLower())
                {
                    case "descuentounitario":
                        DescuentoUnitario();
                        break;
                    case "reimprimircomanda":
                        ReimprimirComanda();
                        break;
                    case "abonoscartera":
                        AbonosACartera();
                        break;
                    case "ajuntarmesas":
                        AjuntarMesas();
                        break;
                    case "domicilios":
                        Domicilios();
                        break;
                    case "detallefactura":
                        DetalleFactura();
                        break;
                    case "ultimasfacturas":
                        UltimasFacturas();
                        break;
                    case "cambiarmesa":
                        CambiarMesa();
                        break;
                    case "pedidosrappi":
                        PedidosRappi();
                        break;
                    case "listaprecios":
                        SeleccionarListaPrecios();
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
            finally
            {
                frmopciones.Dispose();
            }
        }

        /// <summary>
        /// Returns to the order list and closes this form. With no number and no lines it leaves at
        /// once; with a number but no lines it first frees the table; otherwise it saves and prints
        /// the kitchen order first, and a failed save keeps this form open.
        /// </summary>
        private void btnPedidos_Click(object sender, EventArgs e)
        {
            try
            {   
                // Marking the invoice on hold first makes any save below store it as a pending
                // order.
                chkespera.Checked = true;

                drarolorListaPedidos frmListaPedidos = new drarolorListaPedidos(IdCaja, IdUsuario, IdConsecutivo, IdBodega);

                if (txtNumero.Text == "" && ((DataTable)grdDetalle.DataSource).Rows.Count == 0)
                {
                    frmListaPedidos.StartPosition = FormStartPosition.CenterScreen;
                    frmListaPedidos.BringToFront();
                    frmListaPedidos.Show();
                    this.Close();
                    return;
                }

                if (txtNumero.Text != "" && ((DataTable)grdDetalle.DataSource).Rows.Count == 0)
                {
                    SELRAZO.ReglasNegocio.clsFacturacion.LibararMesas(txtNumero.Text);

                    frmListaPedidos.StartPosition = FormStartPosition.CenterScreen;
                    frmListaPedidos.BringToFront();
                    frmListaPedidos.Show();
                    this.Close();

                    return;
                }

                if (!GuardarFactura()) return;
                ImprimirComanda(txtNumero.Text);

                frmListaPedidos.StartPosition = FormStartPosition.CenterScreen;
                frmListaPedidos.BringToFront();
                frmListaPedidos.Show();
                this.Close();
            }
            catch (Exception ex)
            {
                frmErrores fmr = new frmErrores(ex);
                fmr.BringToFront();
                fmr.ShowDialog(this);
                fmr.Dispose();
            }
        }

        /// <summary>
        /// Stores the current order and starts a new one. An empty order frees its table, and one
        /// with lines has its kitchen order printed. After NuevaFactura the user picks a client. A
        /// cancelled search or an id that ClienteExiste does not find falls back to the fixed id
        /// 222222222222.
        /// </summary>
        private void btnNuevoPedido_Click(object sender, EventArgs e)
        {
            try
            {
                chkespera.Checked = true;

                // A failed save stops here, so the current order is neither cleared nor printed.
                if (!GuardarFactura()) return;

                if (((DataTable)grdDetalle.DataSource).Rows.Count == 0) 
                    SELRAZO.ReglasNegocio.clsFacturacion.LibararMesas(txtNumero.Text);
                else
                    ImprimirComanda(txtNumero.Text);

                NuevaFactura();

                drarolorBusquedaClientes formu_busquedaclientes = new drarolorBusquedaClientes("clientes", "Facturación: Búsqueda de clientes");

                formu_busquedaclientes.ShowDialog();

                DataRow drfila = formu_busquedaclientes.drRegistroSeleccionado;

                if (drfila == null)
                {
                    txtIdCliente.Text = "222222222222";
                    CargarCliente(txtIdCliente.Text);
                }
                else
                {
                    // A non-empty PrioridadRegistro takes precedence over the chosen row's
                    // IdCliente, as in Domicilios.
                    if (!String.IsNullOrEmpty(formu_busquedaclientes.PrioridadRegistro)) txtIdCliente.Text = formu_busquedaclientes.PrioridadRegistro;
                    else txtIdCliente.Text = drfila["IdCliente"].ToString();

                    #region "Validaciones datos cliente"

                    if (SELRAZO.ReglasNegocio.clsClientes.ExisteCliente(txtIdCliente.Text))
                    {
                        CargarCliente(txtIdCliente.Text);
                    }
                    else
                    {
                        txtIdCliente.Text = "222222222222";
                        CargarCliente(txtIdCliente.Text);
                    }

                    #endregion
                }

                formu_busquedaclientes.Dispose();
            }
            catch (Exception ex)
            {
                frmErrores fmr = new frmErrores(ex);
                fmr.BringToFront();
                fmr.ShowDialog(this);
                fmr.Dispose();
            }
        }

        /// <summary>
        /// The grid follows the current line of each table it is bound to. On Windows the first
        /// line that reaches an empty grid becomes its current cell; under Mono the grid hears of
        /// the line only after it moved, so the line is made current here, and the handlers that
        /// read CurrentCell find it.
        /// </summary>
        private void grdDetalle_DataSourceChanged(object sender, EventArgs e)
        {
            // Without a source or a binding context there is no CurrencyManager to listen to.
            // Removing the handler before adding it keeps a single subscription when the same
            // source is bound again; removing a handler that was never added does nothing.
            if (grdDetalle.DataSource == null || grdDetalle.BindingContext == null) return;
            CurrencyManager cm = (CurrencyManager)grdDetalle.BindingContext[grdDetalle.DataSource];
            cm.ListChanged -= grdDetalle_FilaAgregada;
            cm.ListChanged += grdDetalle_FilaAgregada;
        }

        private void grdDetalle_FilaAgregada(object sender, System.ComponentModel.ListChangedEventArgs e)
        {
            // Runs on every list change and acts only while the grid has rows but no current cell.
            if (grdDetalle.CurrentCell != null || grdDetalle.RowCount == 0) return;
            // The manager's position is clamped to the grid's rows. For example, position 5 with 3
            // rows gives row 2, and position -1 gives row 0.
            int fila = Math.Max(0, Math.Min(((CurrencyManager)sender).Position, grdDetalle.RowCount - 1));
            // The first visible column is used because a hidden cell cannot become current; when
            // no column is visible, nothing is set.
            foreach (DataGridViewColumn columna in grdDetalle.Columns)
            {
                if (!columna.Visible) continue;
                grdDetalle.CurrentCell = grdDetalle[columna.Index, fila];
                return;
            }
        }

        private void grdDetalle_KeyDown(object sender, KeyEventArgs e)
        {
            // The Delete key removes the selected line through EliminarRegistro.
            if (e.KeyData == Keys.Delete) EliminarRegistro();
        }

        #endregion
    }
}
