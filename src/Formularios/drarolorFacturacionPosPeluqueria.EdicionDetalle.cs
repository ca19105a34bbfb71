/*
 * Handles edits to the line grid (grdDetalle) of a point-of-sale invoice form: deleting a line,
 * changing its quantity by one or through a touch keypad, picking a reference through a search
 * dialog, moving the ticket to another table, leaving for the table screen, showing elapsed time
 * and opening a line's characteristics. Lines are DataRows in the grid's DataTable. A parent line
 * and its hidden companion rows share one idregistro value, and the companions carry oculto=1, so
 * every quantity change or delete on a parent is carried to those rows as well. The comandaenviada
 * flag separates lines that can be freely edited from lines that need permission checks, a reason
 * and optional printing before removal. The guardaractivado field blocks re-entry into the
 * save-driven actions and is cleared in each finally block. Any exception is shown in a modal
 * frmErrores dialog.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing.Imaging;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    public partial class drarolorFacturacionPosPeluqueria : System.Windows.Forms.Form
    {
        #region "Metodos"
        /// <summary>
        /// Removes the grid's current line and its companion rows, choosing the path from the
        /// line's comandaenviada flag. A sent line needs delete permission, either from the current
        /// user or from a login entered on the spot. For product references it asks whether stock
        /// is returned, asks for a reason, records the deletion and may print a notice. An unsent
        /// line is removed directly. Afterwards the selection moves to the row that took the
        /// deleted row's place.
        /// </summary>
        private void EliminarRegistro()
        {
            DataRow drRow = null;
            // Starts as an empty table so the Dispose in finally always has an object, even on the
            // early returns before the grid's table is assigned.
            DataTable dtreferencia = new DataTable();
            try
            {
                // Runs only when ControlFoco is "IdReferencia"; any other value falls through the
                // switch and nothing is removed.
                switch (ControlFoco)
                {
                    case "IdReferencia":
                        if (grdDetalle.CurrentCell == null)
                            return;
                        int RowIndex = grdDetalle.CurrentCell.RowIndex;
                        if (grdDetalle.Rows[RowIndex].DataBoundItem == null)
                            return;
                        drRow = ((DataRowView)grdDetalle.Rows[RowIndex].DataBoundItem).Row;
                        if (drRow == null)
                            return;
                        // An empty oculto cell counts as False. Hidden companion rows cannot be
                        // deleted on their own; they are only removed together with their parent.
                        if (bool.Parse(drRow["oculto"].ToString() == "" ? "False" : drRow["oculto"].ToString()) == true)
                            return;
                        int rowindex = RowIndex;
                        // comandaenviada uses the same empty-as-False rule; this flag selects
                        // between the guarded path below and the direct path in the else branch.
                        bool lblnEnviado = bool.Parse(drRow["comandaenviada"].ToString() == "" ? "False" : drRow["comandaenviada"].ToString());
                        // Stays "NO" unless the inventory dialog is shown and returns another
                        // value, so non-product references always take the not-returned path.
                        string gstrdevinventario = "NO";
                        string strRazon = "";
                        // idregistro is the grouping key shared by a parent and its companion
                        // rows; an empty value means the line has no companions.
                        string stridregistrok = drRow["idregistro"].ToString();
                        string stridreferencia = drRow["IdReferencia"].ToString();
                        int rowindexcount = 0;
                        // The row's Numero is kept so the unsent path can tell a line of an
                        // unsaved ticket (empty) from one already stored.
                        string stridfactura = drRow["Numero"].ToString();
                        if (lblnEnviado == true)
                        {
                            // When the logged-in user lacks delete permission, another user can
                            // authorise through drarolorLogin2. An empty user or password, failed
                            // credentials (no rows from ValidarUsuario) or a user without
                            // permission each end the method with nothing removed.
                            if (clsUsuario.puedeeliminarproductosPOS(IdUsuario) == false) {
                                MessageBox.Show("El administrador no le ha otorgado permisos para eliminar productos.", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                drarolorLogin2 frmLogin = new drarolorLogin2();
                                frmLogin.ShowDialog();
                                if (frmLogin.IdUsuario.Trim() == "")
                                    return;
                                if (frmLogin.ClaveUsuario.Trim() == "")
                                    return;
                                DataTable fila = clsSeguridad.ValidarUsuario(frmLogin.IdUsuario, frmLogin.ClaveUsuario);
                                if (fila.Rows.Count == 0)
                                {
                                    MessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    frmLogin.Dispose();
                                    fila.Dispose();
                                    return;
                                }
                                // Permission is checked for the user typed into the login dialog.
                                // The deletion is still recorded further down under the form's own
                                // IdUsuario.
                                if (clsUsuario.puedeeliminarproductosPOS(frmLogin.IdUsuario) == false)
                                {
                                    MessageBox.Show("El usuario ingresado no tiene permisos para eliminar productos.", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    frmLogin.Dispose();
                                    fila.Dispose();
                                    return;
                                }
                                frmLogin.Dispose();
                                fila.Dispose();

                            }
                            // Only references that clsReferencias.EsProducto reports as products
                            // show the return-to-inventory dialog; its DevuelveInventario answer
                            // chooses the branch below.
                            if (clsReferencias.EsProducto(stridreferencia)==true)
                            { 
                            drarolorEliminarDevuelveInventario frm = new drarolorEliminarDevuelveInventario();
                            frm.StartPosition = FormStartPosition.CenterScreen;
                            frm.BringToFront();
                            frm.ShowDialog();
                            gstrdevinventario = frm.DevuelveInventario;
                                frm.Dispose();
                            }
                            // The reason picked here goes both into the printed notice and into
                            // the deletion record.
                            drarolorSeleccionarMotivoAnulacion frmx = new drarolorSeleccionarMotivoAnulacion();
                            frmx.StartPosition = FormStartPosition.CenterScreen;
                            frmx.BringToFront();
                            frmx.ShowDialog();
                            strRazon = frmx.Respuesta;


                            // ID identifies this single line, while stridregistrok (idregistro)
                            // groups it with its companions; both are passed on.
                            string stridregistro = drRow["ID"].ToString();
                            string strdescripcion = drRow["Descripcion"].ToString();
                            // These decimal.Parse calls run before anything is removed. An empty
                            // or non-numeric cell throws into the catch, so the line stays in the
                            // grid.
                            decimal decCantidad = decimal.Parse(drRow["Cantidad"].ToString());
                            decimal decValor = decimal.Parse(drRow["Valor"].ToString());
                            decimal decPrcDesc = decimal.Parse(drRow["Descuento"].ToString());
                            decimal decPiva = decimal.Parse(drRow["IVA"].ToString());
                            decimal decImpoconsumo = decimal.Parse(drRow["impoconsumo"].ToString());
                            string gstrIdCajaApertura = clsCajas.ConsultarIdCajaApertura(IdUsuario, IdCaja);
                            string encabezadoimprimir = "";
                            string detalleimprimir = "";
                            // The printer comes from the reference. When it is null or empty, no
                            // print text is built and both print modes below skip printing.
                            string impresora = clsReferencias.SeleccionarNombreImpresora(stridreferencia);
                            if (string.IsNullOrEmpty(impresora) == false)
                            {
                                // The header and detail texts are built here, before any row is
                                // deleted below.
                                encabezadoimprimir = General.EncabezadoImprimirComandas(txtNumero.Text);
                                detalleimprimir = General.DetalleImprimirProductoEliminado(txtNumero.Text, strRazon, stridregistrok);
                            }
                            // Path when stock is not returned: the parent row goes first, then any
                            // remaining rows with the same idregistro, whatever their oculto
                            // value.
                            if (gstrdevinventario == "NO")
                            {
                                dtreferencia = (DataTable)grdDetalle.DataSource;
                                clsFacturacion.EliminarProducto(drRow["ID"].ToString(), txtNumero.Text, drRow["IdReferencia"].ToString());
                                // AcceptChanges after Remove commits the removal, so the table
                                // keeps no deleted-state row before the grid is rebound.
                                dtreferencia.Rows.Remove(drRow);
                                dtreferencia.AcceptChanges();
                                grdDetalle.DataSource = dtreferencia;
                                if (stridregistrok != "")
                                {
                                    // The parent is already gone, so this Select finds only its
                                    // companions. Rebinding after each removal keeps the grid in
                                    // step, and rowindex follows the grid's current cell.
                                    DataRow[] drhijos = dtreferencia.Select(string.Format("idregistro='{0}'", stridregistrok));
                                    foreach (DataRow dr in drhijos)
                                    {
                                        if (dr == null)
                                            return;
                                        dtreferencia = (DataTable)grdDetalle.DataSource;
                                        clsFacturacion.EliminarProducto(dr["ID"].ToString(), txtNumero.Text, dr["IdReferencia"].ToString());
                                        dtreferencia.Rows.Remove(dr);
                                        dtreferencia.AcceptChanges();
                                        grdDetalle.DataSource = dtreferencia;
                                        if (grdDetalle.CurrentCell != null)
                                            rowindex = grdDetalle.CurrentCell.RowIndex;
                                    }
                                }
                                // Triggers the pre-invoice button's handler after the rows are
                                // removed, then characteristics are cleared and the deletion
                                // recorded only when the ticket has a number. The true argument
                                // marks this path; the inventory path passes false.
                                btnPreFactura.PerformClick();
                                if (txtNumero.Text != "")
                                {
                                    clsFacturacion.EliminarCaracteristicas(txtNumero.Text, stridreferencia, stridregistrok);
                                    clsFacturacion.RegistrarProductoEliminado(stridregistro, txtNumero.Text, IdCaja, gstrIdCajaApertura, IdUsuario, strCodigoMesa, gIdMesero, stridreferencia, strdescripcion, decCantidad, decValor, decPrcDesc, decPiva, decImpoconsumo,true,strRazon);
                                }

                            }
                            else
                            {
                                // Path when stock is returned: everything happens only when the
                                // ticket already has a number; with an empty txtNumero no row is
                                // removed on this path.
                                if (txtNumero.Text != "")
                                {
                                    dtreferencia = (DataTable)grdDetalle.DataSource;
                                    DataRow[] dr;
                                    dr = null;
                                    if (stridregistrok != "")
                                    {
                                        // Only hidden companions (oculto=1) are selected, and they
                                        // are handed to
                                        // RegistrarProductoEliminadoDevuelveInventario before they
                                        // are removed from the table.
                                        dr = dtreferencia.Select(string.Format("idregistro='{0}' and oculto=1", stridregistrok));
                                    }
                                    clsFacturacion.RegistrarProductoEliminadoDevuelveInventario(stridregistro, stridregistrok, txtNumero.Text,IdBodega, IdCaja, gstrIdCajaApertura, IdUsuario, strCodigoMesa, gIdMesero, stridreferencia, strdescripcion, decCantidad, decValor, decPrcDesc, decPiva, decImpoconsumo, false,strRazon, dr);
                                    // With no idregistro, dr stays null and the coalesce to an
                                    // empty array skips the loop; companions are removed before
                                    // the parent.
                                    foreach (DataRow dr1 in dr ?? new DataRow[0])
                                    {
                                        if (dr1 == null)
                                            return;
                                        dtreferencia = (DataTable)grdDetalle.DataSource;
                                        clsFacturacion.EliminarProducto(dr1["ID"].ToString(), txtNumero.Text, dr1["IdReferencia"].ToString());
                                        dtreferencia.Rows.Remove(dr1);
                                        dtreferencia.AcceptChanges();
                                    }
                                    dr = null;
                                    dtreferencia = (DataTable)grdDetalle.DataSource;
                                    clsFacturacion.EliminarProducto(drRow["ID"].ToString(), txtNumero.Text, drRow["IdReferencia"].ToString());
                                    dtreferencia.Rows.Remove(drRow);
                                    dtreferencia.AcceptChanges();
                                    grdDetalle.DataSource = dtreferencia; 
                                    // This path recalculates with Totalizar directly, while the
                                    // other path goes through btnPreFactura.
                                    Totalizar();
                                }
                            }
                            // Printing mode: "1" asks with a Yes/No prompt, "2" prints without
                            // asking, and any other value prints nothing. It applies only to sent
                            // lines with a printer.
                            if (drarolorLogin.ImprimeProductosAnulados == "1")
                            {
                                if (string.IsNullOrEmpty(impresora) == false)
                                {
                                    if (MessageBox.Show(string.Format("¿Desea imprimir comanda con producto anulado?",""), Text, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                                    {
                                        General.ImprimirProductoEliminado(txtNumero.Text, encabezadoimprimir, detalleimprimir, impresora);
                                    }
                                }
                            }
                            else
                            {
                                if (drarolorLogin.ImprimeProductosAnulados == "2")
                                {
                                    if (string.IsNullOrEmpty(impresora) == false)
                                    {
                                        General.ImprimirProductoEliminado(txtNumero.Text, encabezadoimprimir, detalleimprimir, impresora);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Unsent line: no permission, reason or inventory question. The parent
                            // is removed and then every remaining row sharing its idregistro.
                            dtreferencia = (DataTable)grdDetalle.DataSource;
                            clsFacturacion.EliminarProducto(drRow["ID"].ToString(), txtNumero.Text, drRow["IdReferencia"].ToString());
                            dtreferencia.Rows.Remove(drRow);
                            dtreferencia.AcceptChanges();
                            grdDetalle.DataSource = dtreferencia;
                            if (stridregistrok != "")
                            {
                                DataRow[] drhijos = dtreferencia.Select(string.Format("idregistro='{0}'", stridregistrok));
                                foreach (DataRow dr in drhijos)
                                {
                                    if (dr == null)
                                        return;
                                    dtreferencia = (DataTable)grdDetalle.DataSource;
                                    clsFacturacion.EliminarProducto(dr["ID"].ToString(), txtNumero.Text, dr["IdReferencia"].ToString());
                                    dtreferencia.Rows.Remove(dr);
                                    dtreferencia.AcceptChanges();
                                    grdDetalle.DataSource = dtreferencia;
                                    if (grdDetalle.CurrentCell != null)
                                        rowindex = grdDetalle.CurrentCell.RowIndex;
                                }
                            }
                            // A line with no Numero belongs to an unsaved ticket: the selection is
                            // moved, totals are recalculated and the method returns without the
                            // pre-invoice step or the characteristics cleanup.
                            if (stridfactura == "")
                            {

                                rowindexcount = grdDetalle.RowCount;
                                grdDetalle.ClearSelection();
                                if (grdDetalle.RowCount > 0)
                                {
                                    // Selection rule, also used below: if the deleted row was the
                                    // last one, its index now equals RowCount and the row above is
                                    // selected. With 5 rows, deleting index 4 leaves 4 rows and
                                    // selects index 3; deleting index 2 selects the new row 2. An
                                    // empty grid instead resets Totales_PorcDescuento to 0.
                                    if (rowindexcount == rowindex)
                                    {
                                        grdDetalle.FirstDisplayedScrollingRowIndex = rowindex - 1;
                                        grdDetalle.Refresh();
                                        grdDetalle.CurrentCell = grdDetalle.Rows[rowindex - 1].Cells["Descripcion"];
                                        grdDetalle.Rows[rowindex - 1].Selected = true;
                                    }
                                    else
                                    {
                                        grdDetalle.FirstDisplayedScrollingRowIndex = rowindex;
                                        grdDetalle.Refresh();
                                        grdDetalle.CurrentCell = grdDetalle.Rows[rowindex].Cells["Descripcion"];
                                        grdDetalle.Rows[rowindex].Selected = true;
                                    }
                                }
                                else
                                    Totales_PorcDescuento = 0;
                                Totalizar();
                                return;
                            }
                            btnPreFactura.PerformClick();
                            clsFacturacion.EliminarCaracteristicas(txtNumero.Text, stridreferencia, stridregistrok);

                        }
                        // Common repositioning for sent lines and for saved unsent lines, using
                        // the same last-row rule as above.
                        rowindexcount = grdDetalle.RowCount;
                        grdDetalle.ClearSelection();
                        if (grdDetalle.RowCount > 0)
                        {
                            if (rowindexcount == rowindex)
                            {
                                grdDetalle.FirstDisplayedScrollingRowIndex = rowindex - 1;
                                grdDetalle.Refresh();
                                grdDetalle.CurrentCell = grdDetalle.Rows[rowindex - 1].Cells["Descripcion"];
                                grdDetalle.Rows[rowindex - 1].Selected = true;
                            }
                            else
                            {
                                grdDetalle.FirstDisplayedScrollingRowIndex = rowindex;
                                grdDetalle.Refresh();
                                grdDetalle.CurrentCell = grdDetalle.Rows[rowindex].Cells["Descripcion"];
                                grdDetalle.Rows[rowindex].Selected = true;
                            }   
                        }
                        else
                            Totales_PorcDescuento = 0;
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any failure, including parse errors and errors from the clsFacturacion calls, is
                // shown modally over this form; rows already removed before the failure stay
                // removed.
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                drRow = null;
                // Disposes whatever dtreferencia refers to at this point, either the empty
                // starting table or the grid's DataSource table.
                dtreferencia.Dispose();
            }
        }
        #endregion

        #region Eventos

        /// <summary>
        /// Adds one to the current line's quantity and scales its hidden companions by the same
        /// proportion. Hidden rows and lines whose comanda was sent are not changed, and the latter
        /// get a warning.
        /// </summary>
        private void btnAumentarCantidad_Click(object sender, EventArgs e)
        {
            DataRow drRow = null;
            DataTable dtreferencia = new DataTable();
            try
            {
                switch (ControlFoco)
                {
                    case "IdReferencia":
                        if (grdDetalle.CurrentCell == null)
                            return;
                        int incr = grdDetalle.CurrentCell.RowIndex;
                        if (grdDetalle.Rows[incr].DataBoundItem == null)
                            return;
                        drRow = ((DataRowView)grdDetalle.Rows[incr].DataBoundItem).Row;
                        if (drRow == null)
                            return;
                        // Hidden companion rows are skipped silently; their quantities only change
                        // through their parent.
                        if (bool.Parse(drRow["oculto"].ToString() == "" ? "False" : drRow["oculto"].ToString()) == true)
                            return;
                        bool lblnEnviado = bool.Parse(drRow["comandaenviada"].ToString() == "" ? "False" : drRow["comandaenviada"].ToString());
                        // A sent line keeps its quantity; the message asks the user to add a new
                        // line instead.
                        if (lblnEnviado == true)
                        {
                                MessageBox.Show(string.Format("No se puede aumentar la cantidad del producto {0} porque ya se le genero comanda, ingrese un nuevo registro!", drRow["Descripcion"].ToString()), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                        }
                        string stridregistrok = drRow["idregistro"].ToString();
                        // The quantity before the increment is kept so each companion can grow by
                        // its per-unit share. A non-numeric Cantidad throws into the catch.
                        decimal decCantidad1 = decimal.Parse(drRow["Cantidad"].ToString());
                        drRow["Cantidad"] = decimal.Parse(drRow["Cantidad"].ToString()) + 1;
                        if (stridregistrok != "")
                        {
                            dtreferencia = (DataTable)grdDetalle.DataSource;
                            // Only companions with oculto=1 are scaled here.
                            DataRow[] drhijos = dtreferencia.Select(string.Format("idregistro='{0}' AND  oculto=1", stridregistrok));
                            foreach (DataRow dr in drhijos)
                            {
                                if (dr == null)
                                    return;
                                    // Each companion gains its quantity divided by the parent's
                                    // old quantity. With parent 2 and companion 6 the parent
                                    // becomes 3 and the companion 6 + 6/2 = 9, keeping 3 per unit.
                                    // A parent quantity of 0 would throw a division by zero into
                                    // the catch.
                                    dr["Cantidad"] = decimal.Parse(dr["Cantidad"].ToString()) + (decimal.Parse(dr["Cantidad"].ToString()) / decCantidad1);
                            }
                        }
                        // Totals are recalculated and the edited row is selected again.
                        Totalizar();
                        grdDetalle.Rows[incr].Selected = true;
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
                drRow = null;
                dtreferencia.Dispose();
            }
        }

        /// <summary>
        /// Subtracts one from the current line's quantity, never going below 1, and shrinks hidden
        /// companions by the same per-unit share. Hidden rows and sent lines are refused under the
        /// same rules as the increment.
        /// </summary>
        private void btnDisminuirCantidad_Click(object sender, EventArgs e)
        {
            DataRow drRow = null;
            DataTable dtreferencia = new DataTable();
            try
            {
                switch (ControlFoco)
                {
                    case "IdReferencia":
                        if (grdDetalle.CurrentCell == null)
                            return;
                        int decr = grdDetalle.CurrentCell.RowIndex;
                        if (grdDetalle.Rows[decr].DataBoundItem == null)
                            return;
                        drRow = ((DataRowView)grdDetalle.Rows[decr].DataBoundItem).Row;
                        if (drRow == null)
                            return;
                        if (bool.Parse(drRow["oculto"].ToString() == "" ? "False" : drRow["oculto"].ToString()) == true)
                            return;
                        bool lblnEnviado = bool.Parse(drRow["comandaenviada"].ToString() == "" ? "False" : drRow["comandaenviada"].ToString());
                        if (lblnEnviado == true)
                        {
                            MessageBox.Show(string.Format("No se puede modificar la cantidad del producto {0} porque ya se le genero comanda, por favor verifique!", drRow["Descripcion"].ToString()), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        int rowindex = decr;
                        string stridregistrok = drRow["idregistro"].ToString();
                        // The quantity before the decrement is the divisor for the companions'
                        // per-unit share.
                        decimal decCantidad1 = decimal.Parse(drRow["Cantidad"].ToString());
                        drRow["Cantidad"] = decimal.Parse(drRow["Cantidad"].ToString()) - 1;
                        // The floor is 1. A parent at 1 drops to 0 and is set back to 1, so the
                        // quantity cannot reach zero through this button.
                        if (decimal.Parse(drRow["Cantidad"].ToString()) <= 0)
                            drRow["Cantidad"] = 1;
                        // Holds each companion's quantity before it is reduced, so it can be
                        // restored.
                        decimal decCantidadPadre;
                        decCantidadPadre = 0;
                     
                        if (stridregistrok != "")
                        {
                            dtreferencia = (DataTable)grdDetalle.DataSource;
                            DataRow[] drhijos = dtreferencia.Select(string.Format("idregistro='{0}' AND  oculto=1", stridregistrok));
                            foreach (DataRow dr in drhijos)
                            {
                                if (dr == null)
                                    return;
                                decCantidadPadre = decimal.Parse(dr["Cantidad"].ToString());
                                // Each companion loses its quantity divided by the parent's old
                                // quantity. With parent 3 and companion 9 the result is 2 and 9 -
                                // 3 = 6. With parent 1 and companion 3 the companion would reach 0
                                // and is restored to 3, matching the parent staying at 1.
                                dr["Cantidad"] = decimal.Parse(dr["Cantidad"].ToString()) - (decimal.Parse(dr["Cantidad"].ToString())/decCantidad1);
                                if (decimal.Parse(dr["Cantidad"].ToString()) <= 0)
                                    dr["Cantidad"] = decCantidadPadre;
                            }
                        }
                        // Recalculates totals and reselects the row by its saved index.
                        Totalizar();
                        grdDetalle.Rows[rowindex].Selected = true;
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
                drRow = null;
                dtreferencia.Dispose();
            }
        }
        /// <summary>
        /// Replaces the current line's quantity with a value typed on the touch keypad. The row
        /// must not be hidden, must not have a sent comanda and must have no hidden companions. A
        /// saved line is then pushed through btnPreFactura; an unsaved one only gets Totalizar.
        /// </summary>
        private void btnTecladoTactil_Click(object sender, EventArgs e)
        {
            DataTable dtreferencia = new DataTable();
            try
            {
                int RowIndex = grdDetalle.CurrentCell.RowIndex;
                if (grdDetalle.Rows[RowIndex].DataBoundItem == null)
                    return;
                DataRow drRow = ((DataRowView)grdDetalle.Rows[RowIndex].DataBoundItem).Row;
                if (drRow == null)
                    return;
                if (bool.Parse(drRow["oculto"].ToString() == "" ? "False" : drRow["oculto"].ToString()) == true)
                    return;
                bool lblnEnviado = bool.Parse(drRow["comandaenviada"].ToString() == "" ? "False" : drRow["comandaenviada"].ToString());
                if (lblnEnviado == true)
                {
                    MessageBox.Show(string.Format("No se puede modificar la cantidad del producto {0} porque ya se le genero comanda, por favor verifique!", drRow["Descripcion"].ToString()), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                decimal decCantidad = decimal.Parse(drRow["Cantidad"].ToString());
                string stridregistrok = drRow["idregistro"].ToString();
                // Lines with hidden oculto=1 companions return silently, because a typed quantity
                // would not scale the companions the way the +1/-1 buttons do.
                if (stridregistrok != "")
                {
                    dtreferencia = (DataTable)grdDetalle.DataSource;
                    DataRow[] drhijos = dtreferencia.Select(string.Format("idregistro='{0}' AND  oculto=1", stridregistrok));
                    if (drhijos.Length> 0)
                    {
                        return;
                    }
                }
                // The keypad opens with the current quantity as its starting text.
                drarolorTecladoTactilP frm = new drarolorTecladoTactilP(decCantidad.ToString());
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.BringToFront();
                frm.ShowDialog(this);
                // DatoModificado must parse as a decimal; otherwise the exception goes to the
                // catch and the quantity is unchanged.
                decimal decNuevaCantidad = decimal.Parse(frm.DatoModificado);
                frm.Dispose();
                // Only zero is rejected here, with a warning; any other parsed value is written to
                // Cantidad.
                if (decNuevaCantidad == 0)
                {
                    MessageBox.Show(string.Format("No se permite ingresar cantidades en cero, por favor verifique!"), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                drRow["Cantidad"] = decNuevaCantidad;
                // A non-empty Numero means the ticket is stored, so the pre-invoice handler runs;
                // otherwise only the totals are recalculated locally.
                if (drRow["Numero"].ToString() != "")
                    btnPreFactura.PerformClick();
                else
                {
                    Totalizar();
                }
                    grdDetalle.Rows[RowIndex].Selected = true;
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
                dtreferencia.Dispose();
            }
        }

        /// <summary>
        /// Opens the reference search filtered by the form's IdBodega. The chosen IdReferencia goes
        /// into txtCodigoRef and is loaded with CargarInfoReferencia.
        /// </summary>
        private void btnBuscar_Click(object sender, EventArgs e)
        {
            try
            {
                DataRow drRow;
                drarolorBusqueda frm = new drarolorBusqueda("referenciafacturaciontpv", "Facturación POS: Búsqueda de referencias", "",IdBodega);
                frm.ShowDialog();
                drRow = frm.drRegistroSeleccionado;
                frm.Dispose();
                // Closing the search without a selection clears the code box and puts focus back
                // on it for typing.
                if (drRow == null)
                {
                    txtCodigoRef.Text = "";
                    txtCodigoRef.Focus();
                    return;
                }
                txtCodigoRef.Text = drRow["IdReferencia"].ToString();
                // A true result leaves the loaded data as is. A false result clears the detail
                // controls but puts the reference code back, so the user sees what was searched.
                if (CargarInfoReferencia())
                {
                }
                else
                {
                    string IdReferencia = txtCodigoRef.Text;
                    LimpiarControlesDetalle();
                    txtCodigoRef.Text = IdReferencia;
                }
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }
        /// <summary>
        /// Saves the ticket, asks for a destination table, then releases the old table and
        /// registers the new one as in use under the label, ticket number and waiter.
        /// guardaractivado blocks re-entry while this runs and is reset in finally on every exit,
        /// including the early returns.
        /// </summary>
        private void CambiarMesa()
        {
            DataTable dtmesa = new DataTable();
            try
            {
                if (guardaractivado == true)
                    return;
                guardaractivado = true;
                // The ticket must save before moving; a failed save stops the change with the
                // current table kept.
                if (GuardarFactura() == false)
                    return;
                string stridmesa = "";
                string stridcaja = "";                
                // MapaMesasActivo "1" selects the map picker, any other value the list picker;
                // both are opened in "cambiomesa" mode and return IdCaja and CodigoMesa.
                if (drarolorLogin.MapaMesasActivo == "1")
                {
                    drarolorMapaMesas frm = new drarolorMapaMesas("cambiomesa");
                    frm.StartPosition = FormStartPosition.CenterParent;
                    frm.ShowDialog();
                    // An empty IdCaja means no table was picked and the method ends with nothing
                    // changed.
                    if (frm.IdCaja == "")
                        return;
                    stridcaja = frm.IdCaja;
                    stridmesa = frm.CodigoMesa.ToUpper();
                    frm.Dispose();
                }
                else
                {
                    drarolorCargarMesas frm = new drarolorCargarMesas("cambiomesa");
                    frm.StartPosition = FormStartPosition.CenterParent;
                    frm.ShowDialog();
                    if (frm.IdCaja == "")
                        return;
                    stridcaja = frm.IdCaja;
                    stridmesa = frm.CodigoMesa.ToUpper();
                    frm.Dispose();
                }

                // The chosen IdCaja must exist in clsCajas; with no rows, the old table stays
                // assigned and is not released.
                dtmesa = clsCajas.Seleccionar(stridcaja);
                if (dtmesa.Rows.Count == 0)
                    return;
                    // The old table is released before strCodigoMesa is overwritten, since it is
                    // the only reference to the previous code.
                    clsVehiculos.LiberarMesa(strCodigoMesa);
                strCodigoMesa = stridmesa;
                lblPuesto.Text = "Puesto: " + strCodigoMesa;
                // Only a numbered ticket gets " Cambio de puesto" added to its observations and is
                // saved a second time.
                if (txtNumero.Text != "")
                {
                    txtObservaciones.Text = txtObservaciones.Text + " Cambio de puesto";
                    GuardarFactura();
                }
                clsVehiculos.RegistrarMesaEnUso(strCodigoMesa, lblPuesto.Text + " " + txtNumero.Text + " " + txtIdMesero.Text, IdUsuario, clsUsuario.descripcionusuario(drarolorLogin.IdUsuario));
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
                guardaractivado = false;
                dtmesa.Dispose();
            }
        }

        /// <summary>
        /// Leaves this form for the table screen, with one of three outcomes. An empty, unnumbered
        /// ticket just closes. A numbered ticket with no lines calls LibararMesas on its number and
        /// closes. Anything else is marked waiting, saved as a ticket, has its comanda printed and
        /// closes.
        /// </summary>
        private void btnMesas_Click(object sender, EventArgs e)
        {
            DataTable dt = new DataTable();
            try
            {
                if (guardaractivado == true)
                    return;
                guardaractivado = true;
                // The cast assumes the grid is bound to a DataTable; any other source throws into
                // the catch.
                if (txtNumero.Text == "" && ((DataTable)grdDetalle.DataSource).Rows.Count == 0)
                {
                    Close();
                    if (drarolorLogin.MapaMesasActivo == "1")
                    {
                        // Activator.CreateInstance with a null assembly name looks up the type in
                        // the executing assembly. If General.ValidaFormAbierto returns false the
                        // new instance is shown centred; otherwise only BringToFront is called on
                        // it.
                        Form frm = (Form)Activator.CreateInstance(null, "SELRAZO.Formularios.drarolorMapaMesas").Unwrap();
                        if (General.ValidaFormAbierto(frm) == false)
                        {
                            frm.StartPosition = FormStartPosition.CenterScreen;
                            frm.BringToFront();
                            frm.Show();
                        }
                        else
                            frm.BringToFront();
                    }
                    else
                    {
                        Form frm = (Form)Activator.CreateInstance(null, "SELRAZO.Formularios.drarolorCargarMesas").Unwrap();
                        if (General.ValidaFormAbierto(frm) == false)
                        {
                            frm.StartPosition = FormStartPosition.CenterScreen;
                            frm.BringToFront();
                            frm.Show();
                        }
                        else
                            frm.BringToFront();
                    }
                    return;
                }
                if (txtNumero.Text != "" && ((DataTable)grdDetalle.DataSource).Rows.Count == 0)
                {
                    clsFacturacion.LibararMesas(txtNumero.Text);
                    Close();
                    // When gsepararcuenta is set, the form closes without opening the table
                    // screen.
                    if (gsepararcuenta == false)
                    {
                        if (drarolorLogin.MapaMesasActivo == "1")
                        {
                            Form frm = (Form)Activator.CreateInstance(null, "SELRAZO.Formularios.drarolorMapaMesas").Unwrap();
                            if (General.ValidaFormAbierto(frm) == false)
                            {
                                frm.StartPosition = FormStartPosition.CenterScreen;
                                frm.BringToFront();
                                frm.Show();
                            }
                            else
                                frm.BringToFront();
                        }
                        else
                        {
                            Form frm = (Form)Activator.CreateInstance(null, "SELRAZO.Formularios.drarolorCargarMesas").Unwrap();
                            if (General.ValidaFormAbierto(frm) == false)
                            {
                                frm.StartPosition = FormStartPosition.CenterScreen;
                                frm.BringToFront();
                                frm.Show();
                            }
                            else
                                frm.BringToFront();
                        }
                    }
                    return;
                }
                // The ticket is marked waiting before it is saved; a failed GuardarTicket leaves
                // the form open and prints nothing.
                chkespera.Checked = true;
                if (GuardarTicket() == false)
                    return;
                // The comanda is printed after a successful save, then the form closes and the
                // table screen opens unless gsepararcuenta is set.
                ImprimirComanda(txtNumero.Text);
                Close();
                if (gsepararcuenta == false)
                {
                    if (drarolorLogin.MapaMesasActivo == "1")
                    {
                        Form frm = (Form)Activator.CreateInstance(null, "SELRAZO.Formularios.drarolorMapaMesas").Unwrap();
                        if (General.ValidaFormAbierto(frm) == false)
                        {
                            frm.StartPosition = FormStartPosition.CenterScreen;
                            frm.BringToFront();
                            frm.Show();
                        }
                        else
                            frm.BringToFront();
                    }
                    else
                    {
                        Form frm = (Form)Activator.CreateInstance(null, "SELRAZO.Formularios.drarolorCargarMesas").Unwrap();
                        if (General.ValidaFormAbierto(frm) == false)
                        {
                            frm.StartPosition = FormStartPosition.CenterScreen;
                            frm.BringToFront();
                            frm.Show();
                        }
                        else
                            frm.BringToFront();
                    }
                }
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally {
                // Resets the re-entry flag on every exit path.
                guardaractivado = false;
                dt.Dispose();
            }
        }

        /// <summary>
        /// Shows the time since the ticket was created, but only for numbered tickets with
        /// chkespera checked.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (txtNumero.Text != "" && chkespera.Checked == true)
            {
                // The label shows whole hours (days × 24 plus the hours part), a colon, then the
                // minutes part with no zero padding. For 1 day, 2 hours and 5 minutes it shows
                // "26:5".
                gtimespan = DateTime.Now - dtmFechaCreacion;
                int horas = gtimespan.Days;
                int minutos = gtimespan.Hours;
                minutos = minutos + (horas * 24);
                int segundos = gtimespan.Minutes;
                lblTiempoTrans.Text = minutos.ToString() + ":" + segundos.ToString();
            }
        }

        /// <summary>
        /// Saves the ticket, then opens the characteristics editor for the current line with its
        /// reference, the ticket number and the line's idregistro. Afterwards the same row is
        /// scrolled to and selected again.
        /// </summary>
        private void btnCaracteristicas_Click(object sender, EventArgs e)
        {
            try
            {
                // guardaractivado is set before the grid checks; each early return still reaches
                // finally, which clears it.
                if (guardaractivado == true)
                    return;
                guardaractivado = true;
                if (grdDetalle.CurrentCell == null)
                    return;
                int RowIndex = grdDetalle.CurrentCell.RowIndex;
                if (grdDetalle.Rows[RowIndex].DataBoundItem == null)
                    return;
                DataRow drRow = ((DataRowView)grdDetalle.Rows[RowIndex].DataBoundItem).Row;
                if (drRow == null)
                    return;
                // Hidden companion rows have no characteristics of their own to edit, so they
                // return here.
                if (bool.Parse(drRow["oculto"].ToString() == "" ? "False" : drRow["oculto"].ToString()) == true)
                    return;
                // The ticket is saved before the editor opens, and a failed save cancels it; the
                // editor is keyed on txtNumero.
                if (GuardarFactura() == false)
                    return;
                drarolorReferenciasCaracteristicas frm = new drarolorReferenciasCaracteristicas(drRow["IdReferencia"].ToString(), txtNumero.Text, drRow["idregistro"].ToString(), drarolorReferenciasCaracteristicas.Tipo.Caracteristicas);
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.ShowDialog();
                frm.Dispose();
                // The saved RowIndex is reused to restore the selection, with focus on the
                // Descripcion cell.
                grdDetalle.ClearSelection();
                grdDetalle.FirstDisplayedScrollingRowIndex = RowIndex;
                grdDetalle.Refresh();
                grdDetalle.CurrentCell = grdDetalle.Rows[RowIndex].Cells["Descripcion"];
                grdDetalle.Rows[RowIndex].Selected = true;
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
                // Clears the re-entry flag whatever path the handler took.
                guardaractivado = false;
            }
        }
        #endregion

    }
}
