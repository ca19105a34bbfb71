/*
 * Adds and edits lines on a point-of-sale ticket, loads an external delivery order into an empty
 * ticket, loads a client from a fingerprint reading, prints a consumption receipt, and changes a
 * client's price list and reprices the open ticket. The shared state is the DataTable bound to
 * grdDetalle: handlers add or overwrite rows in it, call Totalizar to recompute totals, and then
 * persist through GuardarFactura or GuardarTicket. A line and its hidden component rows are tied
 * together by one idregistro value. The guardaractivado flag keeps a second save from starting
 * inside a handler that is already saving, and each such handler clears it in its finally block.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Drawing.Printing;

using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraBars;


using SELRAZO.AccesoDatos;
using SELRAZO.ReglasNegocio;

using TextBox = System.Windows.Forms.TextBox;
using System.Net.Http;
using BarcodeLib;

using iTextSharp.text;
using iTextSharp.text.pdf;

using ExcelDataReader;
using Microsoft.VisualBasic.Devices;
using System.Net.Mail;

using Newtonsoft.Json;
using System.Security.Permissions;
using DevExpress.XtraEditors.Repository;




namespace SELRAZO.Formularios
{
    public partial class drarolorFacturacionPosBar : Form
    {
		/// <summary>
		/// Adds a new line to the open ticket, or overwrites the line whose ID is in
		/// LecturaItems_ID. For a new line it then appends the reference's mandatory components
		/// and asks for its optional components level by level; it then opens the characteristics
		/// dialog. The item and all its components share one idregistro, which groups them as one
		/// sale.
		/// </summary>
		private void btnAgregar_Modifica_Ref_Click(object sender, EventArgs e)
        {
            // All three tables start as empty objects so the finally block can call Dispose on
            // each of them after any early return.
            DataTable dtItems = new DataTable();
            DataTable dtAux = new DataTable();
            DataRow drNuevoRenglon;
            DataTable dtConsultaCaracteristicas = new DataTable();

            try
            {
                // Each guard returns without a message: an empty code, a code clsReferencias does
                // not know, or no loaded description all leave the ticket untouched.
                if (txtCodigoRef.Text == "") return;
                if (!clsReferencias.ExisteReferencia(txtCodigoRef.Text)) return;
                if (LecturaItems_DescripcionRef == "") return;

                dtItems = (DataTable)grdDetalle.DataSource;
                // Select takes the first row whose ID matches; if no row matches, indexing [0]
                // throws and the error dialog in the catch block is shown.
                if (LecturaItems_ID.Trim() == "")
                    drNuevoRenglon = dtItems.NewRow();
                else
                    drNuevoRenglon = dtItems.Select(string.Format("ID='{0}'", LecturaItems_ID))[0];

                drNuevoRenglon["IdReferencia"] = txtCodigoRef.Text;
                drNuevoRenglon["Descripcion"] = LecturaItems_DescripcionRef;
                // Quantity and price come straight from the two editors' EditValue, not from the
                // reference, so a price typed by the user is kept.
                drNuevoRenglon["Cantidad"] = txtCantidad_Modifica_Ref.EditValue;
                drNuevoRenglon["Valor"] = txtValor_Modifica_Ref.EditValue;
                drNuevoRenglon["impoconsumo"] = LecturaItems_Impoconsumo;

                // A line carries either consumption tax or VAT, never both: with impoconsumo 8 and
                // IVA 19 the stored IVA becomes 0.
                drNuevoRenglon["IVA"] = LecturaItems_IVA;
                if (LecturaItems_Impoconsumo > 0) drNuevoRenglon["IVA"] = decimal.Parse("0");

                drNuevoRenglon["ipc"] = LecturaItems_IPC;
                drNuevoRenglon["icui"] = LecturaItems_ICUI;
                drNuevoRenglon["ibua"] = LecturaItems_IBUA;
                drNuevoRenglon["estado"] = "E";
                drNuevoRenglon["tipo"] = LecturaItems_EsServicio;
                drNuevoRenglon["costo"] = LecturaItems_Costo;
                drNuevoRenglon["idbodega"] = LecturaItems_IdBodega;

                // A new line gets a fresh idregistro; an edited line keeps its own, so the
                // component rows it already has stay linked to it. It is stored in
                // LecturaItems_IdRegistro, and every component row below reuses this value.
                bool esNuevo = LecturaItems_ID.Trim() == "";
                string gidregistro = esNuevo ? "_" + System.Guid.NewGuid().ToString("N").Substring(0, 15) : drNuevoRenglon["idregistro"].ToString();
                drNuevoRenglon["idregistro"] = gidregistro;
                LecturaItems_IdRegistro = gidregistro;

                // A ticket-wide discount percentage overrides the reference's own discount; with
                // Totales_PorcDescuento 10 and a reference discount of 5, the line gets 10.
                if (Totales_PorcDescuento != 0)
                    drNuevoRenglon["Descuento"] = Totales_PorcDescuento;
                else
                    drNuevoRenglon["Descuento"] = LecturaItems_DescuentoRef;

                if (LecturaItems_ID == "")
                {
                    // Only a new row gets an ID and is added to the table; an edited row is
                    // already in the table, so the assignments above change it in place.
                    drNuevoRenglon["ID"] = "_" + System.Guid.NewGuid().ToString("N").Substring(0, 15);
                    dtItems.Rows.Add(drNuevoRenglon);
                }

                grdDetalle.DataSource = dtItems;

                int fila = grdDetalle.CurrentCell.RowIndex;
                // Code and description are copied here because LimpiarControlesDetalle clears the
                // inputs, and the component lookups and dialogs below still need them.
                var gidReferencia = txtCodigoRef.Text;
                var gDescripcionRef = LecturaItems_DescripcionRef;

                LimpiarControlesDetalle();

                txtCodigoRef.Enabled = true;
                txtCodigoRef.Focus();

                // An unnumbered ticket is put on hold, totalled and saved before any component or
                // dialog step, since the dialogs are given txtNumero.Text; if the save fails, the
                // method stops before components are added.
                if (txtNumero.Text == "")
                {
                    chkespera.Checked = true;
                    Totalizar();
                    if (!GuardarFactura()) return;
                }

                // Mandatory components are added without asking the user, only to a new line: an
                // edited line already has them. They have a zero discount, are hidden and
                // unprinted, and take this item's idregistro. Each row must provide cantidad,
                // valor, impoconsumo, iva, costoreal and idbodega; decimal.Parse throws on an
                // empty value.
                if (esNuevo) dtAux = clsReferencias.ConsultarObligatorios(gidReferencia);

                // For an edited line dtAux is still the empty table created at the start, so this
                // loop runs zero times.
                for (int k = 0; k < dtAux.Rows.Count; k++)
                {
                    drNuevoRenglon = dtItems.NewRow();

                    drNuevoRenglon["ID"] = "_" + System.Guid.NewGuid().ToString("N").Substring(0, 15);
                    drNuevoRenglon["IdReferencia"] = dtAux.Rows[k]["idcomponente"].ToString();
                    drNuevoRenglon["Descripcion"] = dtAux.Rows[k]["componente"].ToString();
                    drNuevoRenglon["Cantidad"] = decimal.Parse(dtAux.Rows[k]["cantidad"].ToString());
                    drNuevoRenglon["Valor"] = decimal.Parse(dtAux.Rows[k]["valor"].ToString());
                    drNuevoRenglon["impoconsumo"] = decimal.Parse(dtAux.Rows[k]["impoconsumo"].ToString());

                    drNuevoRenglon["IVA"] = decimal.Parse(dtAux.Rows[k]["iva"].ToString());
                    if (decimal.Parse(dtAux.Rows[k]["impoconsumo"].ToString()) > 0) drNuevoRenglon["IVA"] = decimal.Parse("0");

                    // The three extra tax values are looked up per component by its id with
                    // separate calls, not read from the component query row.
                    drNuevoRenglon["ipc"] = clsReferencias.SeleccionarIPC(dtAux.Rows[k]["idcomponente"].ToString());
                    drNuevoRenglon["icui"] = clsReferencias.SeleccionarICUI(dtAux.Rows[k]["idcomponente"].ToString());
                    drNuevoRenglon["ibua"] = clsReferencias.SeleccionarIBUA(dtAux.Rows[k]["idcomponente"].ToString());
                    drNuevoRenglon["Descuento"] = decimal.Parse("0");
                    drNuevoRenglon["estado"] = "E";
                    // Components are marked not to print and hidden; RecalcularPrecios skips rows
                    // with oculto set, so a price-list change never reprices them.
                    drNuevoRenglon["imprimir"] = false;
                    drNuevoRenglon["oculto"] = true;
                    drNuevoRenglon["idregistro"] = gidregistro;
                    drNuevoRenglon["costo"] = decimal.Parse(dtAux.Rows[k]["costoreal"].ToString());
                    drNuevoRenglon["idbodega"] = dtAux.Rows[k]["idbodega"].ToString();

                    dtItems.Rows.Add(drNuevoRenglon);
                }

                grdDetalle.DataSource = dtItems;

                // dtAux is emptied and its schema reset so that, for an edited line, it stays
                // empty and the optional-component block below is skipped.
                drNuevoRenglon = null;
                dtAux.Rows.Clear();
                dtAux.Columns.Clear();
                dtAux.Reset();

                // Optional components too are asked for a new line only.
                if (esNuevo) dtAux = clsReferencias.ConsultarOpcionales(gidReferencia);

                // CopyToDataTable throws on an empty sequence, so this count check must stay ahead
                // of the grouping.
                if (dtAux.Rows.Count > 0)
                {

                    DataTable dt = dtAux.Clone();
                    // Keeps the first row of each distinct nivel, giving one dialog per level in
                    // order of first appearance; nivel values 1, 1, 2, 3, 3 produce three dialogs,
                    // for levels 1, 2 and 3.
                    dt = dtAux.AsEnumerable()
                       .GroupBy(r => Convert.ToInt32(r["nivel"]))
                       .Select(g => g.First())
                       .CopyToDataTable();

                    for (int k = 0; k < dt.Rows.Count; k++)
                    {
                        // Each dialog gets the ticket number, the item's code, description and
                        // idregistro, and the level taken from the grouped row.
                        drarolorReferenciasArticulos Grupo = new drarolorReferenciasArticulos(txtNumero.Text, gidReferencia, gDescripcionRef, gidregistro, 1, drarolorReferenciasArticulos.Tipo.Opcionales, int.Parse(dt.Rows[k]["nivel"].ToString()));
                        Grupo.StartPosition = FormStartPosition.CenterScreen;
                        Grupo.ShowDialog();

                        // A cancelled level adds nothing and moves on to the next level.
                        if (Grupo.gcancelar)
                        {
                            continue;
                        }

                        // dtAux is replaced by the dialog's result table; a null result adds no
                        // rows, and each returned row is mapped the same way as a mandatory
                        // component.
                        if (dtAux != null) dtAux.Rows.Clear();
                        if (dtAux != null) dtAux.Columns.Clear();
                        dtAux = Grupo.dtResultado;

                        if (dtAux != null)
                        {
                            for (int m = 0; m < dtAux.Rows.Count; m++)
                            {
                                drNuevoRenglon = dtItems.NewRow();

                                drNuevoRenglon["ID"] = "_" + System.Guid.NewGuid().ToString("N").Substring(0, 15);
                                drNuevoRenglon["IdReferencia"] = dtAux.Rows[m]["idcomponente"].ToString();
                                drNuevoRenglon["Descripcion"] = dtAux.Rows[m]["componente"].ToString();
                                drNuevoRenglon["Cantidad"] = decimal.Parse(dtAux.Rows[m]["cantidad"].ToString());
                                drNuevoRenglon["Valor"] = decimal.Parse(dtAux.Rows[m]["valor"].ToString());
                                drNuevoRenglon["impoconsumo"] = decimal.Parse(dtAux.Rows[m]["impoconsumo"].ToString());

                                drNuevoRenglon["IVA"] = decimal.Parse(dtAux.Rows[m]["iva"].ToString());
                                if (decimal.Parse(dtAux.Rows[m]["impoconsumo"].ToString()) > 0) drNuevoRenglon["IVA"] = decimal.Parse("0");

                                drNuevoRenglon["ipc"] = clsReferencias.SeleccionarIPC(dtAux.Rows[m]["idcomponente"].ToString());
                                drNuevoRenglon["icui"] = clsReferencias.SeleccionarICUI(dtAux.Rows[m]["idcomponente"].ToString());
                                drNuevoRenglon["ibua"] = clsReferencias.SeleccionarIBUA(dtAux.Rows[m]["idcomponente"].ToString());
                                drNuevoRenglon["Descuento"] = decimal.Parse("0");
                                drNuevoRenglon["estado"] = "E";
                                drNuevoRenglon["imprimir"] = false;
                                drNuevoRenglon["oculto"] = true;
                                drNuevoRenglon["idregistro"] = gidregistro;
                                drNuevoRenglon["costo"] = decimal.Parse(dtAux.Rows[m]["costoreal"].ToString());
                                drNuevoRenglon["idbodega"] = dtAux.Rows[m]["idbodega"].ToString();

                                dtItems.Rows.Add(drNuevoRenglon);
                            }

                            grdDetalle.DataSource = dtItems;
                        }

                        // The dialog is released only after its result rows have been copied into
                        // dtItems.
                        Grupo.Dispose();
                    }

                    dt.Dispose();

                }

                // If a save is already flagged as running, the method stops here without
                // totalling; otherwise the flag stays set until the finally block clears it.
                if (guardaractivado == true) return;
                guardaractivado = true;

                chkespera.Checked = true;
                Totalizar();

                // The characteristics dialog opens only when the reference has characteristics,
                // and the ticket is saved first; a failed save ends the method before the dialog
                // opens.
                dtConsultaCaracteristicas = clsReferencias.SeleccionarCaracteristicas(gidReferencia);

                if (dtConsultaCaracteristicas.Rows.Count > 0)
                {
                    if (!GuardarFactura()) return;

                    drarolorReferenciasCaracteristicas Caracteristica = new drarolorReferenciasCaracteristicas(gidReferencia, txtNumero.Text, gidregistro, drarolorReferenciasCaracteristicas.Tipo.Caracteristicas);
                    Caracteristica.StartPosition = FormStartPosition.CenterScreen;
                    Caracteristica.ShowDialog();
                    Caracteristica.Dispose();
                }

                // Selects and scrolls to the last grid row, which after a new item is its last
                // component or the item itself; after an edit it is the table's last row, not the
                // edited one.
                grdDetalle.ClearSelection();
                grdDetalle.FirstDisplayedScrollingRowIndex = grdDetalle.RowCount - 1;
                grdDetalle.Refresh();
                grdDetalle.CurrentCell = grdDetalle.Rows[grdDetalle.RowCount - 1].Cells["Descripcion"];
                grdDetalle.Rows[grdDetalle.RowCount - 1].Selected = true;
                txtCodigoRef.Focus();


            }
            catch (Exception ex)
            {
                // Any exception in the steps above is shown in the error dialog; the finally block
                // still clears the flag and releases the tables.
                frmErrores Err = new frmErrores(ex);
                Err.BringToFront();
                Err.ShowDialog(this);
                Err.Dispose();
            }

            finally
            {
                guardaractivado = false;

                dtConsultaCaracteristicas.Dispose();
                if (dtAux != null) dtAux.Dispose();
                dtItems.Dispose();
            }
        }

        private void txtCantidad_Modifica_Ref_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter moves from quantity to price, and Enter on price presses the add button, so a
            // line can be entered from the keyboard alone.
            if (e.KeyData == Keys.Enter) txtValor_Modifica_Ref.Focus();
        }

        private void txtValor_Modifica_Ref_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Enter) btnAgregar_Modifica_Ref.PerformClick();
        }

        private void grdDetalle_KeyDown(object sender, KeyEventArgs e)
        {
            // The Delete key on the detail grid removes the current record through
            // EliminarRegistro.
            if (e.KeyData == Keys.Delete) EliminarRegistro();
        }
        
        /// <summary>
        /// Loads a delivery order chosen in a picker into an empty ticket and saves it at once as a
        /// new open ticket under the order's code.
        /// </summary>
        private void btnPedidosRappi_Click(object sender, EventArgs e)
        {
            DataTable dtFactura = new DataTable();
            DataTable dsDetalleRappi = new DataTable();

            try
            {
                // Does nothing while the account is being split.
                if (gsepararcuenta) return;

                drarolorFacturasRappi Frm = new drarolorFacturasRappi();
                Frm.BringToFront();
                Frm.StartPosition = FormStartPosition.CenterScreen;
                Frm.ShowDialog();

                // An empty returned code means no order was chosen.
                if (Frm.CodigoRetornado == "") return;
                string sidrappi = Frm.CodigoRetornado;
                Frm.Dispose();

                if (sidrappi == "") return;

                // Verificar si ya hay productos cargados en el TicketAbierto
                if ((grdDetalle.DataSource as DataTable).Rows.Count > 0)
                {
                    MessageBox.Show("No se puede cargar el pedido porque hay productos cargados en el documento abierto, por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // An order with no header rows stops here, before any client or detail is loaded.
                dtFactura = clsFacturacion.SeleccionarPedidoRappi(sidrappi);
                if (dtFactura.Rows.Count == 0) return;

                // The waiter field shows "id - name" for the current waiter; the client comes from
                // the order's Nit.
                txtIdMesero.Text = gIdMesero + " - " + clsVendedores.SeleccionarNombres(gIdMesero);
                txtIdCliente.Text = dtFactura.Rows[0]["Nit"].ToString();
                txtNombreCliente.Text = clsClientes.SeleccionarNombres(dtFactura.Rows[0]["Nit"].ToString());

                dsDetalleRappi = clsFacturacion.SeleccionarDetalleRappi(sidrappi);

                // Preparar los items para que GuardarTicket los trate como nuevos
                for (int x = 0; x < dsDetalleRappi.Rows.Count; x++)
                {
                    // Both values are read before the row is changed; a null comandaenviada is
                    // written back as false, and a null send date stays DBNull.
                    bool comandaenviada = false;
                    object fechaenviocomanda = DBNull.Value;

                    if (dsDetalleRappi.Rows[x]["comandaenviada"] != DBNull.Value)
                    {
                        comandaenviada = Convert.ToBoolean(dsDetalleRappi.Rows[x]["comandaenviada"]);
                    }

                    if (dsDetalleRappi.Rows[x]["fechaenviocomanda"] != DBNull.Value)
                    {
                        fechaenviocomanda = dsDetalleRappi.Rows[x]["fechaenviocomanda"];
                    }

                    // "Lavado" de los datos: Eliminamos los IDs para forzar al nuevo moderador TicketAbierto
                    // a tratar estos registros como items nuevos a insertar.
                    dsDetalleRappi.Rows[x]["ID"] = "";
                    // Ticket number, seller and warehouse are blanked along with the ID, so the
                    // row carries none of the order's own identifiers.
                    dsDetalleRappi.Rows[x]["Numero"] = "";
                    dsDetalleRappi.Rows[x]["idvendedor"] = "";
                    dsDetalleRappi.Rows[x]["idbodega"] = "";
                    // The cost is replaced by the reference's current real cost, not taken from
                    // the order.
                    dsDetalleRappi.Rows[x]["costo"] = clsReferencias.SeleccionarCostoReal(dsDetalleRappi.Rows[x]["IdReferencia"].ToString());

                    dsDetalleRappi.Rows[x]["comandaenviada"] = comandaenviada; 
                    dsDetalleRappi.Rows[x]["fechaenviocomanda"] = fechaenviocomanda;

                    // Writes one trace line per item to the console with its description and send
                    // flag.
                    System.Console.WriteLine($"Item {x}: {dsDetalleRappi.Rows[x]["Descripcion"]} - Comanda enviada: {comandaenviada}");
                }
                // Commits the edits so every row's RowState is Unchanged before the table is bound
                // to the grid.
                dsDetalleRappi.AcceptChanges();

                // The grid is bound to the order's detail table in place of the previous, empty
                // one.
                grdDetalle.DataSource = dsDetalleRappi;

                // Actualizar lógica interna: Recalcular totales para reflejar cambios locales (si los hubiera)
                Totalizar();

                // Guardar inmediatamente en la BD como un TicketAbierto NUEVO
                GuardarTicket(sidrappi);
            }

            catch (Exception ex)
            {
                frmErrores Err = new frmErrores(ex);
                Err.BringToFront();
                Err.ShowDialog(this);
                Err.Dispose();
            }
        }

        private void btnHuellero_Click(object sender, EventArgs e)
        {
            try
            {
                // Runs a fingerprint verification against Template; a matched client id loads that
                // client.
                SELRAZO.DigitalPersona.VerificacionHuellaVenta rVerification = new SELRAZO.DigitalPersona.VerificacionHuellaVenta();
                rVerification.Verify(Template);

                if (!String.IsNullOrEmpty(rVerification.gidcliente))
                    CargarCliente(rVerification.gidcliente);
                // The student id is overwritten on every reading, even when no client was matched.
                gIdEstudiante = rVerification.gidestudiante;

                rVerification.Dispose();
            }

            catch (Exception ex)
            {
                frmErrores Err = new frmErrores(ex);
                Err.BringToFront();
                Err.ShowDialog(this);
                Err.Dispose();
            }
        }

        /// <summary>
        /// Saves the open ticket with the configured tip percentage and then prints its consumption
        /// receipt.
        /// </summary>
        private void btnComprobante_Click(object sender, EventArgs e)
        {
            DataTable dtPropina = new DataTable();

            try
            {
                if (guardaractivado == true) return;
                guardaractivado = true;

                // Together these two checks stop whenever the grid has no rows, numbered or not;
                // the finally block still clears the flag.
                if (txtNumero.Text == "" && (grdDetalle.DataSource as DataTable).Rows.Count == 0) return;
                if (txtNumero.Text != "" && (grdDetalle.DataSource as DataTable).Rows.Count == 0) return;

                chkespera.Checked = true;

                // A blank setting falls back to a 10 percent tip, and " 12 " is trimmed to 12; a
                // non-numeric value makes decimal.Parse throw, and the catch block shows it.
                string sporcentajepropina = clsConfiguracion.SeleccionarValor("porcentajepropina").Trim();
                if (string.IsNullOrEmpty(sporcentajepropina)) sporcentajepropina = "10";
                Totales_PorcentajePropina = decimal.Parse(sporcentajepropina);

                Totalizar();

                // The receipt is printed only after a successful save, using the ticket number
                // shown in txtNumero.
                if (!GuardarTicket("")) return;

                General.ImprimirComprobanteConsumo(txtNumero.Text, "");
            }

            catch (Exception ex)
            {
                frmErrores Err = new frmErrores(ex);
                Err.BringToFront();
                Err.ShowDialog(this);
                Err.Dispose();
            }

            finally
            {
                guardaractivado = false;
                dtPropina.Dispose();
            }
        }

        /// <summary>
        /// Builds a modal dialog in code to choose price list 1 to 4 for the selected client,
        /// stores the choice in Clientes.ListaPrecio, and can then reprice the open ticket.
        /// </summary>
        private void SeleccionarListaPrecios()
        {
            try
            {
                if (string.IsNullOrEmpty(txtIdCliente.Text.Trim()))
                {
                    MessageBox.Show("Debe seleccionar un cliente para cambiar su lista de precios", "Advertencia", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                string idCliente = txtIdCliente.Text.Trim();
                int listaActual = 1;
                string nombreCliente = "";

                // Obtener información del cliente
                using (clsAccesoDatos datos = new clsAccesoDatos())
                {
                    // The client id is passed as a parameter, not concatenated into the SQL text.
                    string query = "SELECT Nombre1, Apellido1, ListaPrecio FROM Clientes WHERE IdCliente = @IdCliente";
                    SqlParameter[] parameters = new SqlParameter[] {
                        new SqlParameter("@IdCliente", SqlDbType.VarChar) { Value = idCliente }
                    };

                    DataTable dt = datos.EjecutarQry(query, parameters);
                    if (dt.Rows.Count > 0)
                    {
                        DataRow drCliente = dt.Rows[0];
                        nombreCliente = drCliente["Nombre1"].ToString() + " " + drCliente["Apellido1"].ToString();
                        // A null ListaPrecio makes Convert.ToInt32 throw, and the outer catch
                        // shows the error; an unknown client shows a warning and stops.
                        listaActual = Convert.ToInt32(drCliente["ListaPrecio"]);
                    }
                    else
                    {
                        MessageBox.Show("No se encontró información del cliente", "Advertencia", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }

                // Crear un formulario para selección de listas de precio
                Form formListaPrecios = new Form();
                // The dialog has a fixed size and border and no minimize or maximize box, since
                // every control is placed at fixed coordinates.
                formListaPrecios.Text = "Cambiar Lista de Precios";
                formListaPrecios.StartPosition = FormStartPosition.CenterScreen;
                formListaPrecios.Width = 400;
                formListaPrecios.Height = 350;
                formListaPrecios.FormBorderStyle = FormBorderStyle.FixedDialog;
                formListaPrecios.MaximizeBox = false;
                formListaPrecios.MinimizeBox = false;

                // Etiqueta título
                Label lblTitulo = new Label();
                lblTitulo.Text = "Cambiar Lista de Precios";
                lblTitulo.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Bold);
                lblTitulo.Location = new System.Drawing.Point(12, 13);
                lblTitulo.AutoSize = true;

                // Etiqueta cliente
                Label lblCliente = new Label();
                lblCliente.Text = "Cliente:";
                lblCliente.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
                lblCliente.Location = new System.Drawing.Point(14, 50);
                lblCliente.AutoSize = true;

                // Nombre del cliente
                Label lblNombreCliente = new Label();
                lblNombreCliente.Text = nombreCliente;
                lblNombreCliente.Font = new System.Drawing.Font("Segoe UI", 9.75F);
                lblNombreCliente.Location = new System.Drawing.Point(80, 50);
                lblNombreCliente.AutoSize = true;

                // Etiqueta lista actual
                Label lblListaActual = new Label();
                lblListaActual.Text = "Lista actual:";
                lblListaActual.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
                lblListaActual.Location = new System.Drawing.Point(14, 80);
                lblListaActual.AutoSize = true;

                // Valor lista actual
                Label lblListaActualValor = new Label();
                lblListaActualValor.Text = "Lista " + listaActual.ToString();
                lblListaActualValor.Font = new System.Drawing.Font("Segoe UI", 9.75F);
                lblListaActualValor.Location = new System.Drawing.Point(110, 80);
                lblListaActualValor.AutoSize = true;

                // Radio buttons para selección de lista
                GroupBox grpListas = new GroupBox();
                grpListas.Text = "Seleccione nueva lista de precios";
                grpListas.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
                grpListas.Location = new System.Drawing.Point(17, 110);
                grpListas.Size = new System.Drawing.Size(350, 151);

                RadioButton rbLista1 = new RadioButton();
                rbLista1.Text = "Lista de Precio 1";
                rbLista1.Font = new System.Drawing.Font("Segoe UI", 12F);
                rbLista1.Location = new System.Drawing.Point(32, 30);
                rbLista1.AutoSize = true;
                // Each radio button is checked when it matches the stored list; because they share
                // one GroupBox, checking one clears the others.
                rbLista1.Checked = (listaActual == 1);

                RadioButton rbLista2 = new RadioButton();
                rbLista2.Text = "Lista de Precio 2";
                rbLista2.Font = new System.Drawing.Font("Segoe UI", 12F);
                rbLista2.Location = new System.Drawing.Point(32, 60);
                rbLista2.AutoSize = true;
                rbLista2.Checked = (listaActual == 2);

                RadioButton rbLista3 = new RadioButton();
                rbLista3.Text = "Lista de Precio 3";
                rbLista3.Font = new System.Drawing.Font("Segoe UI", 12F);
                rbLista3.Location = new System.Drawing.Point(32, 90);
                rbLista3.AutoSize = true;
                rbLista3.Checked = (listaActual == 3);

                RadioButton rbLista4 = new RadioButton();
                rbLista4.Text = "Lista de Precio 4";
                rbLista4.Font = new System.Drawing.Font("Segoe UI", 12F);
                rbLista4.Location = new System.Drawing.Point(32, 120);
                rbLista4.AutoSize = true;
                // A stored list outside 1 to 4 leaves every button unchecked, and the save handler
                // then falls back to list 1.
                rbLista4.Checked = (listaActual == 4);

                grpListas.Controls.Add(rbLista1);
                grpListas.Controls.Add(rbLista2);
                grpListas.Controls.Add(rbLista3);
                grpListas.Controls.Add(rbLista4);

                // Botones
                Button btnGuardar = new Button();
                btnGuardar.Text = "Guardar";
                btnGuardar.BackColor = System.Drawing.Color.FromArgb(0, 122, 204);
                btnGuardar.ForeColor = System.Drawing.Color.White;
                btnGuardar.Location = new System.Drawing.Point(111, 270);
                btnGuardar.Size = new System.Drawing.Size(125, 35);
                btnGuardar.FlatStyle = FlatStyle.Flat;

                Button btnCancelar = new Button();
                btnCancelar.Text = "Cancelar";
                btnCancelar.BackColor = System.Drawing.Color.FromArgb(231, 76, 60);
                btnCancelar.ForeColor = System.Drawing.Color.White;
                btnCancelar.Location = new System.Drawing.Point(258, 270);
                btnCancelar.Size = new System.Drawing.Size(125, 35);
                btnCancelar.FlatStyle = FlatStyle.Flat;

                // Agregar controles al formulario
                formListaPrecios.Controls.Add(lblTitulo);
                formListaPrecios.Controls.Add(lblCliente);
                formListaPrecios.Controls.Add(lblNombreCliente);
                formListaPrecios.Controls.Add(lblListaActual);
                formListaPrecios.Controls.Add(lblListaActualValor);
                formListaPrecios.Controls.Add(grpListas);
                formListaPrecios.Controls.Add(btnGuardar);
                formListaPrecios.Controls.Add(btnCancelar);

                // The save handler reads the checked button, starting from 1 when none is checked.
                btnGuardar.Click += (sender, e) => {
                    try
                    {
                        int nuevaLista = 1;

                        if (rbLista1.Checked) nuevaLista = 1;
                        else if (rbLista2.Checked) nuevaLista = 2;
                        else if (rbLista3.Checked) nuevaLista = 3;
                        else if (rbLista4.Checked) nuevaLista = 4;

                        // Choosing the current list again writes nothing and closes with Cancel,
                        // so no repricing follows.
                        if (nuevaLista == listaActual)
                        {
                            // No hay cambios
                            MessageBox.Show("No se realizaron cambios en la lista de precios", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            formListaPrecios.DialogResult = DialogResult.Cancel;
                            formListaPrecios.Close();
                            return;
                        }



                        // Actualizar lista de precios en la base de datos
                        using (clsAccesoDatos datos = new clsAccesoDatos())
                        {
                            // The new list and the client id are both parameters; the UPDATE
                            // changes only that client's row.
                            string query = "UPDATE Clientes SET ListaPrecio = @ListaPrecio WHERE IdCliente = @IdCliente";
                            SqlParameter[] parameters = new SqlParameter[] {
                                new SqlParameter("@ListaPrecio", SqlDbType.Int) { Value = nuevaLista },
                                new SqlParameter("@IdCliente", SqlDbType.VarChar) { Value = idCliente }
                            };

                            // Zero affected rows, such as when the client row no longer exists, is
                            // reported as a failure and closes with Cancel.
                            int filasAfectadas = datos.EjecutarComando(query, parameters);

                            if (filasAfectadas > 0)
                            {
                                MessageBox.Show("Lista de precios actualizada correctamente", "Éxito", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                formListaPrecios.DialogResult = DialogResult.OK;
                            }
                            else
                            {
                                MessageBox.Show("No se pudo actualizar la lista de precios", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                formListaPrecios.DialogResult = DialogResult.Cancel;
                            }
                        }
                    }
                    catch (Exception exGuardar)
                    {
                        MessageBox.Show("Error al actualizar lista de precios: " + exGuardar.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        formListaPrecios.DialogResult = DialogResult.Cancel;
                    }
                    finally
                    {
                        // The dialog closes on every path out of the handler, including after an
                        // exception.
                        formListaPrecios.Close();
                    }
                };

                // Cancel closes without writing anything.
                btnCancelar.Click += (sender, e) => {
                    formListaPrecios.DialogResult = DialogResult.Cancel;
                    formListaPrecios.Close();
                };

                // ShowDialog returns the DialogResult set by the handlers; closing with the
                // window's close button gives Cancel.
                DialogResult resultado = formListaPrecios.ShowDialog();

                // Only a successful update leads to repricing, and only after the user confirms
                // while the grid has rows.
                if (resultado == DialogResult.OK)
                {
                    // Actualizar los precios de los productos en la factura actual si es necesario
                    DataTable dtItems = (DataTable)grdDetalle.DataSource;
                    // The grid's table may be null or empty; either case skips the question.
                    if (dtItems != null && dtItems.Rows.Count > 0)
                    {
                        DialogResult confirmacion = MessageBox.Show("La lista de precios ha sido actualizada. ¿Desea actualizar los precios de los productos en la factura actual?", 
                            "Actualizar Precios", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                        if (confirmacion == DialogResult.Yes)
                        {
                            // Recalcular precios según la nueva lista
                            RecalcularPrecios(idCliente);

                            // Actualizar factura si ya existe
                            if (!string.IsNullOrEmpty(txtNumero.Text))
                            {
                                // The ticket is saved only when it already has a number; otherwise
                                // the new prices live only in the grid until a later save.
                                Totalizar();
                                
                                if (!chkespera.Checked)
                                    chkespera.Checked = true;
                                    
                                // The save result is not checked here, so a failed save leaves the
                                // repriced lines in the grid only.
                                GuardarFactura();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                frmErrores Err = new frmErrores(ex);
                Err.BringToFront();
                Err.ShowDialog(this);
                Err.Dispose();
            }
        }

        /// <summary>
        /// Reads the client's price list from the database again instead of taking it as an
        /// argument, so it uses the value just saved; an unknown client returns without changing
        /// any line.
        /// </summary>
        private void RecalcularPrecios(string idCliente)
        {
            try
            {
                // Obtener la lista de precios actual del cliente
                int listaPrecio = 1; // Por defecto
                
                using (clsAccesoDatos datos = new clsAccesoDatos())
                {
                    // The client id is a parameter; only the first returned row is used.
                    string query = "SELECT ListaPrecio FROM Clientes WHERE IdCliente = @IdCliente";
                    SqlParameter[] parameters = new SqlParameter[] {
                        new SqlParameter("@IdCliente", SqlDbType.VarChar) { Value = idCliente }
                    };

                    DataTable dtCliente = datos.EjecutarQry(query, parameters);
                    if (dtCliente.Rows.Count > 0)
                    {
                        listaPrecio = Convert.ToInt32(dtCliente.Rows[0]["ListaPrecio"]);
                    }
                    else
                    {
                        return;
                    }
                }

                // Rows whose oculto is "True" are skipped; an empty oculto counts as false, so a
                // row with no flag is repriced.
                DataTable dtItems = (DataTable)grdDetalle.DataSource;
                decimal totalAnterior = Totales_TotalFactura;

                foreach (DataRow dr in dtItems.Rows)
                {
                    // Saltamos si es un opcional o componente
                    if (Convert.ToBoolean(dr["oculto"].ToString() == "" ? "False" : dr["oculto"].ToString()))
                        continue;

                    // Obtener el ID de la referencia
                    string idRef = dr["IdReferencia"].ToString();

                    // Consultar el precio según la lista del cliente
                    using (clsAccesoDatos datos = new clsAccesoDatos())
                    {
                        // The column name is built from the integer list number: list 3 reads
                        // PrecioVenta3. One query runs for each visible line.
                        string query = "SELECT PrecioVenta" + listaPrecio + " FROM Referencias WHERE IdReferencia = @IdReferencia";
                        SqlParameter[] parameters = new SqlParameter[] {
                            new SqlParameter("@IdReferencia", SqlDbType.VarChar) { Value = idRef }
                        };

                        DataTable dtPrecio = datos.EjecutarQry(query, parameters);
                        if (dtPrecio.Rows.Count > 0)
                        {
                            string nombreColumna = "PrecioVenta" + listaPrecio.ToString();
                            // The row's Valor changes only when the reference exists and the
                            // result holds the expected column; otherwise the line keeps its
                            // price.
                            if (dtPrecio.Columns.Contains(nombreColumna))
                            {
                                // A null price makes Convert.ToDecimal throw; rows already
                                // processed keep their new prices, the rest keep their old ones,
                                // and the final Totalizar is skipped. Only Valor changes; quantity
                                // and discount stay as they were.
                                decimal nuevoPrecio = Convert.ToDecimal(dtPrecio.Rows[0][nombreColumna]);
                                
                                // Actualizar el precio en el detalle
                                dr["Valor"] = nuevoPrecio;
                            }
                        }
                    }
                }

                // Recalcular totales
                Totalizar();
            }
            catch (Exception ex)
            {
                frmErrores Err = new frmErrores(ex);
                Err.BringToFront();
                Err.ShowDialog(this);
                Err.Dispose();
            }
        }
    }
}
