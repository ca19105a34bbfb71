/*
 * Edits the sale detail grid of a point-of-sale bill. It removes lines, raises or lowers
 * quantities, sets a quantity from an on-screen keypad, searches a reference, changes the table,
 * returns to the table screen, shows how long the bill has waited, and opens a line's
 * characteristics. The grid actions read the selected row of grdDetalle through its bound
 * DataRowView and skip rows flagged "oculto". Rows that share an "idregistro" form a group: a
 * visible parent line plus hidden add-on rows whose quantities follow the parent. Lines marked
 * "comandaenviada" cannot have their quantity edited, and removing one needs permission plus
 * stock-return and reason dialogs. Changes are stored through clsFacturacion, and totals are
 * refreshed by Totalizar or by clicking btnPreFactura, while guardaractivado blocks re-entry into
 * save-driven actions until their finally block clears it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using SELRAZO.ReglasNegocio;
using System.IO.Ports;
using SELRAZO.Clases;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.DXErrorProvider;
using RawPrint;
using BarcodeLib;
using static System.Windows.Forms.VisualStyles.VisualStyleElement;
using System.Media;
using System.Threading.Tasks;
using System.Timers;
using PdfiumViewer;
using DevExpress.Utils;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Formulario Facturacion POS Carniceria
    /// </summary>
    public partial class drarolorFacturacionPosCarniceria : Form
    {
        #region Metodos




        /// <summary>
        /// Eliminar registro del detalle
        /// </summary>
        private void EliminarRegistro()
        {
            // Removal acts only while ControlFoco is "IdReferencia"; any other value falls through
            // the switch, and the method does nothing but run the finally block.
            DataRow drFila = null;
            DataTable dtDatosGrid = new DataTable();
            try
            {
                switch (this.ControlFoco)
                {
                    case "IdReferencia":

                        // Returns quietly when there is no current cell or no bound row, so an
                        // empty grid or an unbound row changes nothing.
                        if (this.grdDetalle.CurrentCell == null) return;
                        int intRowposition = this.grdDetalle.CurrentCell.RowIndex;
                        if (this.grdDetalle.Rows[intRowposition].DataBoundItem == null) return;
                        drFila = ((DataRowView)this.grdDetalle.Rows[intRowposition].DataBoundItem).Row;
                        if (drFila == null) return;
                        // An empty "oculto" value is read as false. Hidden add-on rows cannot be
                        // removed on their own; they go only together with their parent line.
                        bool oculto = bool.Parse(drFila["oculto"].ToString() == "" ? "False" : drFila["oculto"].ToString());
                        if (oculto) return;
                        // inttemp keeps the removed row's index so that a neighbouring row can be
                        // selected again once the rows are gone.
                        int inttemp = intRowposition;
                        bool isComandaEnviada = bool.Parse(drFila["comandaenviada"].ToString() == "" ? "False" : drFila["comandaenviada"].ToString());
                        string strDevuelveInventario = "";
                        string strMotivoAnulacion = "";
                        string strIdRegistro = drFila["idregistro"].ToString();
                        string strIdReferenci = drFila["IdReferencia"].ToString();
                        int intNumeroProductosEliminar = 0;
                        // An empty "Numero" on the row sends the not-yet-sent branch down a
                        // shorter path that only reselects a row and totals locally.
                        string strNumeroRegistro = drFila["Numero"].ToString();

                        // Lines already sent on an order ticket take the guarded path: permission,
                        // return-to-stock choice, reason, a removal record and an optional
                        // cancellation printout.
                        if (isComandaEnviada)
                        {
                            // If the logged user lacks the removal permission, another user can
                            // authorize through drarolorLogin2. A blank id, a blank key, a failed
                            // ValidarUsuario check or a second user without the permission each
                            // end the removal with nothing changed.
                            if (!clsUsuario.puedeeliminarproductosPOS(this.IdUsuario))
                            {
                                MessageBox.Show("El administrador no le ha otorgado permisos para eliminar productos.", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                drarolorLogin2 dlg2 = new drarolorLogin2();
                                dlg2.ShowDialog();
                                if (dlg2.IdUsuario.Trim() == "") return;
                                if (dlg2.ClaveUsuario.Trim() == "") return;
                                DataTable dtUsuario = clsSeguridad.ValidarUsuario(dlg2.IdUsuario, dlg2.ClaveUsuario);
                                if (dtUsuario.Rows.Count == 0)
                                {
                                    MessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    dlg2.Dispose();
                                    dtUsuario.Dispose();
                                    return;
                                }
                                if (!clsUsuario.puedeeliminarproductosPOS(dlg2.IdUsuario))
                                {
                                    MessageBox.Show("El usuario ingresado no tiene permisos para eliminar productos.", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    dlg2.Dispose();
                                    dtUsuario.Dispose();
                                    return;
                                }
                                dlg2.Dispose();
                                dtUsuario.Dispose();
                            }
                            // The answer from this dialog picks the branch below. "NO" removes the
                            // rows without returning stock, and any other answer, including an
                            // empty one, takes the return-to-stock path.
                            drarolorEliminarDevuelveInventario objfrmEliminarInventario = new drarolorEliminarDevuelveInventario();
                            objfrmEliminarInventario.StartPosition = FormStartPosition.CenterScreen;
                            objfrmEliminarInventario.BringToFront();
                            objfrmEliminarInventario.ShowDialog();
                            strDevuelveInventario = objfrmEliminarInventario.DevuelveInventario;
                            objfrmEliminarInventario.Dispose();

                            // The chosen reason is passed to the removal record and to the
                            // cancellation ticket detail.
                            drarolorSeleccionarMotivoAnulacion objfrmmotivoanula = new drarolorSeleccionarMotivoAnulacion();
                            objfrmmotivoanula.StartPosition = FormStartPosition.CenterScreen;
                            objfrmmotivoanula.BringToFront();
                            objfrmmotivoanula.ShowDialog();
                            strMotivoAnulacion = objfrmmotivoanula.Respuesta;
                            // Valida si se imprimen productos enviados a comandas.
                            string strIdElimina = drFila["ID"].ToString();
                            string strDescripcionElimina = drFila["Descripcion"].ToString();
                            // These values are read while the row still exists, because it leaves
                            // the table further down. decimal.Parse throws on empty text, and that
                            // exception lands in the catch.
                            decimal decCantidadElimina = decimal.Parse(drFila["Cantidad"].ToString());
                            decimal decValorElimina = decimal.Parse(drFila["Valor"].ToString());
                            decimal decDescuentoElimina = decimal.Parse(drFila["Descuento"].ToString());
                            decimal decIVAElimina = decimal.Parse(drFila["IVA"].ToString());
                            decimal decIpoConsumoElimina = decimal.Parse(drFila["impoconsumo"].ToString());
                            string strIdCajaAperturaElimina = clsCajas.ConsultarIdCajaApertura(this.IdUsuario, this.IdCaja);
                            string strEncabezado = "";
                            string strDetalle = "";
                            // The ticket header and detail are built only when the reference has a
                            // printer name. They are built before any row is deleted, so both are
                            // ready whichever branch runs.
                            string strNombreImpresora = clsReferencias.SeleccionarNombreImpresora(strIdReferenci);
                            if (!string.IsNullOrEmpty(strNombreImpresora))
                            {
                                strEncabezado = General.EncabezadoImprimirComandas(txtNumero.Text);
                                strDetalle = General.DetalleImprimirProductoEliminado(txtNumero.Text, strMotivoAnulacion, strIdRegistro);
                            }

                            // In the "NO" path the parent row is deleted first, then every other
                            // row carrying the same idregistro, hidden or not.
                            if (strDevuelveInventario == "NO")
                            {
                                // Eliminar productos 
                                dtDatosGrid = (DataTable)grdDetalle.DataSource;
                                // EliminarProducto removes the line from storage before the row
                                // leaves the grid table. AcceptChanges also commits any pending
                                // edits on the remaining rows.
                                clsFacturacion.EliminarProducto(drFila["ID"].ToString(), txtNumero.Text, drFila["IdReferencia"].ToString());
                                dtDatosGrid.Rows.Remove(drFila);
                                dtDatosGrid.AcceptChanges();
                                grdDetalle.DataSource = dtDatosGrid;
                                if (strIdRegistro != "")
                                {
                                    // The parent is already gone, so this Select returns only the
                                    // remaining rows with that id. For example, a parent with id
                                    // 'A' and two add-ons leads to two more EliminarProducto calls
                                    // here.
                                    DataRow[] drAdicionales = dtDatosGrid.Select(string.Format("idregistro='{0}'", strIdRegistro));
                                    // Eliminar productos 
                                    foreach (DataRow item in drAdicionales)
                                    {
                                        if (item == null) return;
                                        dtDatosGrid = (DataTable)grdDetalle.DataSource;
                                        clsFacturacion.EliminarProducto(item["ID"].ToString(), txtNumero.Text, item["IdReferencia"].ToString());
                                        dtDatosGrid.Rows.Remove(item);
                                        dtDatosGrid.AcceptChanges();
                                        grdDetalle.DataSource = dtDatosGrid;
                                        if (grdDetalle.CurrentCell != null) inttemp = this.grdDetalle.CurrentCell.RowIndex;
                                    }
                                }
                                // In this branch, clicking btnPreFactura runs that button's
                                // handler in place of a direct call to Totalizar.
                                btnPreFactura.PerformClick();
                                if (txtNumero.Text != "")
                                {
                                    // Only a bill that has a number gets its characteristics
                                    // cleared and the removal recorded. The flag passed here is
                                    // true, whereas the return-to-stock path passes false.
                                    clsFacturacion.EliminarCaracteristicas(txtNumero.Text, strIdReferenci, strIdRegistro);
                                    clsFacturacion.RegistrarProductoEliminado(strIdElimina, txtNumero.Text, this.IdCaja, strIdCajaAperturaElimina, this.IdUsuario, strCodigoMesa, gIdMesero, strIdReferenci, strDescripcionElimina, decCantidadElimina, decValorElimina, decDescuentoElimina, decIVAElimina, decIpoConsumoElimina, true, strMotivoAnulacion);
                                }
                            }
                            else
                            {
                                // The return-to-stock path deletes nothing when the bill has no
                                // number, yet the print step below still runs with the text built
                                // earlier.
                                if (txtNumero.Text != "")
                                {
                                    dtDatosGrid = (DataTable)grdDetalle.DataSource;
                                    DataRow[] drAdicionales = null;
                                    if (strIdRegistro != "")
                                    {
                                        // Only hidden add-ons (oculto=1) are collected here,
                                        // unlike the "NO" path, and they go to the record call
                                        // before being deleted. Without an idregistro,
                                        // drAdicionales stays null and the loop below is skipped.
                                        drAdicionales = dtDatosGrid.Select(string.Format("idregistro='{0}' and oculto=1", strIdRegistro));
                                    }
                                    // Registrar movimiento en productos eliminados
                                    clsFacturacion.RegistrarProductoEliminadoDevuelveInventario(strIdElimina, strIdRegistro, txtNumero.Text, this.IdBodega, this.IdCaja, strIdCajaAperturaElimina, this.IdUsuario, strCodigoMesa, gIdMesero, strIdReferenci, strDescripcionElimina, decCantidadElimina, decValorElimina, decDescuentoElimina, decIVAElimina, decIpoConsumoElimina, false, strMotivoAnulacion, drAdicionales);
                                    // Eliminar productos 
                                    if (drAdicionales != null)
                                    {
                                        // Add-ons are deleted before the parent row. The grid is
                                        // not rebound inside this loop, only once after the parent
                                        // is removed.
                                        foreach (DataRow item in drAdicionales)
                                        {
                                            if (item == null) return;
                                            dtDatosGrid = (DataTable)grdDetalle.DataSource;
                                            clsFacturacion.EliminarProducto(item["ID"].ToString(), txtNumero.Text, item["IdReferencia"].ToString());
                                            dtDatosGrid.Rows.Remove(item);
                                            dtDatosGrid.AcceptChanges();
                                        }
                                    }
                                    drAdicionales = null;
                                    // Eliminar primer registro
                                    dtDatosGrid = (DataTable)grdDetalle.DataSource;
                                    // The parent row is removed last, then the grid is rebound and
                                    // Totalizar recomputes the totals.
                                    clsFacturacion.EliminarProducto(drFila["ID"].ToString(), txtNumero.Text, drFila["IdReferencia"].ToString());
                                    dtDatosGrid.Rows.Remove(drFila);
                                    dtDatosGrid.AcceptChanges();
                                    grdDetalle.DataSource = dtDatosGrid;
                                    Totalizar();
                                }
                            }

                            // ImprimeProductosAnulados "1" asks before printing the cancellation
                            // ticket and "2" prints without asking. Any other value prints
                            // nothing, and both options also need a printer name for the
                            // reference.
                            if (drarolorLogin.ImprimeProductosAnulados == "1")
                            {
                                if (!string.IsNullOrEmpty(strNombreImpresora))
                                {
                                    if (MessageBox.Show(string.Format("¿Desea imprimir comanda con producto anulado?"), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                    {
                                        General.ImprimirProductoEliminado(txtNumero.Text, strEncabezado, strDetalle, strNombreImpresora);
                                    }
                                }
                            }
                            else
                            {
                                if (drarolorLogin.ImprimeProductosAnulados == "2")
                                {
                                    if (!string.IsNullOrEmpty(strNombreImpresora))
                                    {
                                        General.ImprimirProductoEliminado(txtNumero.Text, strEncabezado, strDetalle, strNombreImpresora);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Eliminar productos 
                            dtDatosGrid = (DataTable)grdDetalle.DataSource;
                            // Lines not yet sent are deleted together with all their same-id rows,
                            // with no permission check, no dialogs and no removal record.
                            clsFacturacion.EliminarProducto(drFila["ID"].ToString(), txtNumero.Text, drFila["IdReferencia"].ToString());
                            dtDatosGrid.Rows.Remove(drFila);
                            dtDatosGrid.AcceptChanges();
                            grdDetalle.DataSource = dtDatosGrid;
                            if (strIdRegistro != "")
                            {
                                DataRow[] drAdicionales = dtDatosGrid.Select(string.Format("idregistro='{0}'", strIdRegistro));
                                // Eliminar productos 
                                foreach (DataRow item in drAdicionales)
                                {
                                    if (item == null) return;
                                    dtDatosGrid = (DataTable)grdDetalle.DataSource;
                                    clsFacturacion.EliminarProducto(item["ID"].ToString(), txtNumero.Text, item["IdReferencia"].ToString());
                                    dtDatosGrid.Rows.Remove(item);
                                    dtDatosGrid.AcceptChanges();
                                    grdDetalle.DataSource = dtDatosGrid;
                                    if (grdDetalle.CurrentCell != null) inttemp = this.grdDetalle.CurrentCell.RowIndex;

                                }
                            }
                            // When the row has no "Numero", the code reselects a neighbour, totals
                            // locally and returns. It skips btnPreFactura, EliminarCaracteristicas
                            // and the shared reselection block below.
                            if (strNumeroRegistro == "")
                            {
                                intNumeroProductosEliminar = this.grdDetalle.RowCount;
                                grdDetalle.ClearSelection();
                                // When the grid ends up empty, the bill-level discount percentage
                                // Totales_PorcDescuento is reset to 0 instead of reselecting a
                                // row.
                                if (grdDetalle.RowCount > 0)
                                {
                                    // Example: with 5 rows, removing the last one (index 4) leaves
                                    // RowCount 4, which equals inttemp 4, so index 3 is selected.
                                    // Removing index 1 leaves RowCount 4, so index 1 is selected,
                                    // which is now the row that followed. Inside the add-on loop
                                    // inttemp may be replaced by the current cell's index.
                                    if (intNumeroProductosEliminar == inttemp)
                                    {
                                        this.grdDetalle.FirstDisplayedScrollingRowIndex = inttemp - 1;
                                        this.grdDetalle.Refresh();
                                        this.grdDetalle.CurrentCell = this.grdDetalle.Rows[inttemp - 1].Cells["Descripcion"];
                                        this.grdDetalle.Rows[inttemp - 1].Selected = true;
                                    }
                                    else
                                    {
                                        this.grdDetalle.FirstDisplayedScrollingRowIndex = inttemp;
                                        this.grdDetalle.Refresh();
                                        this.grdDetalle.CurrentCell = this.grdDetalle.Rows[inttemp].Cells["Descripcion"];
                                        this.grdDetalle.Rows[inttemp].Selected = true;

                                    }
                                }
                                else Totales_PorcDescuento = 0;
                                Totalizar();
                                return;
                            }
                            btnPreFactura.PerformClick();

                            clsFacturacion.EliminarCaracteristicas(txtNumero.Text, strIdReferenci, strIdRegistro);
                        }
                        // Validar que registro marcar
                        intNumeroProductosEliminar = this.grdDetalle.RowCount;
                        // The same reselection rule as above runs after the order-ticket path and
                        // after the numbered not-yet-sent path.
                        this.grdDetalle.ClearSelection();
                        if (this.grdDetalle.RowCount > 0)
                        {
                            if (intNumeroProductosEliminar == inttemp)
                            {
                                this.grdDetalle.FirstDisplayedScrollingRowIndex = inttemp - 1;
                                this.grdDetalle.Refresh();
                                this.grdDetalle.CurrentCell = this.grdDetalle.Rows[inttemp - 1].Cells["Descripcion"];
                                this.grdDetalle.Rows[inttemp - 1].Selected = true;
                            }
                            else
                            {
                                this.grdDetalle.FirstDisplayedScrollingRowIndex = inttemp;
                                this.grdDetalle.Refresh();
                                this.grdDetalle.CurrentCell = this.grdDetalle.Rows[inttemp].Cells["Descripcion"];
                                this.grdDetalle.Rows[inttemp].Selected = true;

                            }
                        }
                        else Totales_PorcDescuento = 0;
                        break;
                }
            }
            catch (Exception err)
            {
                // Any exception from the dialogs, parsing or storage calls is shown in a modal
                // frmErrores window instead of propagating to the caller.
                frmErrores frm = new frmErrores(err);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                // The finally block also runs on each early return inside the switch.
                drFila = null;
                dtDatosGrid.Dispose();

            }

        }


        #endregion

        #region Eventos_Botones

        /// <summary>
        /// Adds one to the selected visible line when ControlFoco is "IdReferencia". Lines already
        /// sent on an order ticket are refused with a message. Each hidden add-on with the same
        /// idregistro grows by its own quantity divided by the parent's old quantity, which keeps
        /// the per-unit ratio. Example: parent 2 and add-on 4 become parent 3 and add-on 4 + 4/2 =
        /// 6.
        /// </summary>
        private void btnAumentarCantidad_Click(object sender, EventArgs e)
        {
            DataRow drFila = null;
            DataTable dtDatosGrid = new DataTable();
            try
            {
                switch (this.ControlFoco)
                {
                    case "IdReferencia":

                        if (this.grdDetalle.CurrentCell == null) return;
                        int intRowposition = this.grdDetalle.CurrentCell.RowIndex;
                        if (this.grdDetalle.Rows[intRowposition].DataBoundItem == null) return;
                        drFila = ((DataRowView)this.grdDetalle.Rows[intRowposition].DataBoundItem).Row;
                        if (drFila == null) return;
                        bool oculto = bool.Parse(drFila["oculto"].ToString() == "" ? "False" : drFila["oculto"].ToString());
                        if (oculto) return;
                        bool isComandaEnviada = bool.Parse(drFila["comandaenviada"].ToString() == "" ? "False" : drFila["comandaenviada"].ToString());
                        if (isComandaEnviada)
                        {
                            MessageBox.Show(string.Format("No se puede aumentar la cantidad del producto {0} porque ya se le genero comanda, ingrese un nuevo registro!", drFila["Descripcion"].ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }

                        string strIdRegistro = drFila["idregistro"].ToString();
                        // decCantidad holds the quantity before the increment; it is the divisor
                        // for scaling the add-ons.
                        decimal decCantidad = decimal.Parse(drFila["Cantidad"].ToString());


                        drFila["Cantidad"] = decimal.Parse(drFila["Cantidad"].ToString()) + 1;

                        if (strIdRegistro != "")
                        {
                            dtDatosGrid = (DataTable)grdDetalle.DataSource;
                            DataRow[] drAdicionales = dtDatosGrid.Select(string.Format("idregistro='{0}' AND  oculto=1", strIdRegistro));

                            foreach (var item in drAdicionales)
                            {
                                if (item == null) return;
                                // A parent quantity of 0 makes this division throw, and the catch
                                // shows the error.
                                item["Cantidad"] = decimal.Parse(item["Cantidad"].ToString()) + (decimal.Parse(item["Cantidad"].ToString()) / decCantidad);
                            }
                        }
                        // Totalizar recomputes the totals, and the same grid row is marked
                        // selected again.
                        Totalizar();
                        grdDetalle.Rows[intRowposition].Selected = true;

                        break;
                }
            }
            catch (Exception err)
            {
                frmErrores frm = new frmErrores(err);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                drFila = null;
                dtDatosGrid.Dispose();
            }
        }

        /// <summary>
        /// Subtracts one from the selected visible line, never going below 1, and refuses lines
        /// already sent on an order ticket. Hidden add-ons shrink by their quantity divided by the
        /// parent's old quantity. Example: parent 3 and add-on 6 become parent 2 and add-on 6 − 6/3
        /// = 4.
        /// </summary>
        private void btnDisminuirCantidad_Click(object sender, EventArgs e)
        {
            DataRow drFila = null;
            DataTable dtDatosGrid = new DataTable();
            try
            {
                switch (this.ControlFoco)
                {
                    case "IdReferencia":

                        if (this.grdDetalle.CurrentCell == null) return;
                        int intRowposition = this.grdDetalle.CurrentCell.RowIndex;
                        if (this.grdDetalle.Rows[intRowposition].DataBoundItem == null) return;
                        drFila = ((DataRowView)this.grdDetalle.Rows[intRowposition].DataBoundItem).Row;
                        if (drFila == null) return;
                        bool oculto = bool.Parse(drFila["oculto"].ToString() == "" ? "False" : drFila["oculto"].ToString());
                        if (oculto) return;
                        bool isComandaEnviada = bool.Parse(drFila["comandaenviada"].ToString() == "" ? "False" : drFila["comandaenviada"].ToString());
                        if (isComandaEnviada)
                        {
                            MessageBox.Show(string.Format("No se puede modificar la cantidad del producto {0} porque ya se le genero comanda, por favor verifique!", drFila["Descripcion"].ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                        int inttempfila = intRowposition;
                        string strIdRegistro = drFila["idregistro"].ToString();
                        // decCantidad is the quantity before the decrement and serves as the
                        // divisor for the add-ons.
                        decimal decCantidad = decimal.Parse(drFila["Cantidad"].ToString());


                        drFila["Cantidad"] = decimal.Parse(drFila["Cantidad"].ToString()) - 1;
                        // A parent at 1 drops to 0 and is set back to 1, so its quantity does not
                        // change.
                        if (decimal.Parse(drFila["Cantidad"].ToString()) <= 0) drFila["Cantidad"] = 1;

                        decimal decCantidadPadre = 0;
                        if (strIdRegistro != "")
                        {
                            dtDatosGrid = (DataTable)grdDetalle.DataSource;
                            DataRow[] drAdicionales = dtDatosGrid.Select(string.Format("idregistro='{0}' AND  oculto=1", strIdRegistro));

                            foreach (var item in drAdicionales)
                            {
                                if (item == null) return;
                                // decCantidadPadre holds the add-on's own value before the change
                                // so it can be restored.
                                decCantidadPadre = decimal.Parse(item["Cantidad"].ToString());
                                item["Cantidad"] = decimal.Parse(item["Cantidad"].ToString()) - (decimal.Parse(item["Cantidad"].ToString()) / decCantidad);
                                // With the parent at 1, an add-on of 2 becomes 2 − 2/1 = 0 and is
                                // restored to 2, so the group stays unchanged just as the parent
                                // did.
                                if (decimal.Parse(item["Cantidad"].ToString()) <= 0) item["Cantidad"] = decCantidadPadre;
                            }
                        }
                        Totalizar();
                        grdDetalle.Rows[inttempfila].Selected = true;

                        break;
                }
            }
            catch (Exception err)
            {
                frmErrores frm = new frmErrores(err);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                drFila = null;
                dtDatosGrid.Dispose();
            }

        }



        /// <summary>
        /// Replaces the selected line's quantity with a value typed on drarolorTecladoTactilP.
        /// Lines already sent on an order ticket are refused with a message. Lines that have hidden
        /// add-ons are left unchanged with no message, so add-on scaling only happens through the
        /// plus and minus buttons.
        /// </summary>
        private void btnTecladoTactil_Click(object sender, EventArgs e)
        {
            DataTable dtDatosGrid = new DataTable();
            try
            {
                int intRowposition = this.grdDetalle.CurrentCell.RowIndex;
                if (this.grdDetalle.Rows[intRowposition].DataBoundItem == null) return;
                DataRow drFila = ((DataRowView)this.grdDetalle.Rows[intRowposition].DataBoundItem).Row;
                if (drFila == null) return;
                bool oculto = bool.Parse(drFila["oculto"].ToString() == "" ? "False" : drFila["oculto"].ToString());
                if (oculto) return;
                bool isComandaEnviada = bool.Parse(drFila["comandaenviada"].ToString() == "" ? "False" : drFila["comandaenviada"].ToString());
                if (isComandaEnviada)
                {
                    MessageBox.Show(string.Format("No se puede modificar la cantidad del producto {0} porque ya se le genero comanda, por favor verifique!", drFila["Descripcion"].ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                decimal decCantidad = decimal.Parse(drFila["Cantidad"].ToString());

                string strIdRegistro = drFila["idregistro"].ToString();
                if (strIdRegistro != "")
                {
                    dtDatosGrid = (DataTable)grdDetalle.DataSource;
                    DataRow[] drAdicionales = dtDatosGrid.Select(string.Format("idregistro='{0}' AND  oculto=1", strIdRegistro));
                    if (drAdicionales.Length > 0)
                    {
                        return;
                    }
                }
                drarolorTecladoTactilP dlg = new drarolorTecladoTactilP(decCantidad.ToString());
                dlg.StartPosition = FormStartPosition.CenterScreen;
                dlg.BringToFront();
                dlg.ShowDialog(this);
                // The keypad's text is parsed as a decimal; text that does not parse throws and
                // reaches the catch.
                decimal decCantidadModificar = decimal.Parse(dlg.DatoModificado);
                dlg.Dispose();
                // A quantity of exactly zero is rejected with a message, and the row keeps its old
                // value.
                if (decCantidadModificar == 0)
                {
                    MessageBox.Show(string.Format("No se permite ingresar cantidades en cero, por favor verifique!"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                drFila["Cantidad"] = decCantidadModificar;
                // A row with a "Numero" refreshes through btnPreFactura; an unnumbered row only
                // runs Totalizar.
                if (drFila["Numero"].ToString() != "") btnPreFactura.PerformClick();
                else
                {
                    Totalizar();
                }

                grdDetalle.Rows[intRowposition].Selected = true;
            }
            catch (Exception err)
            {
                frmErrores frm = new frmErrores(err);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                dtDatosGrid.Dispose();
            }

        }

        /// <summary>
        /// Opens the reference search for the current IdBodega. Cancelling clears and refocuses
        /// txtCodigoRef. When CargarInfoReferencia returns false, the detail controls are cleared
        /// but the chosen code is kept in txtCodigoRef, and totals are recomputed only after a
        /// successful load.
        /// </summary>
        private void btnBuscar_Click(object sender, EventArgs e)
        {
            try
            {
                DataRow drReferencia;
                drarolorBusqueda dlg = new drarolorBusqueda("referenciafacturaciontpv", "Facturación POS: Búsqueda de referencias", "", IdBodega);
                dlg.ShowDialog();
                drReferencia = dlg.drRegistroSeleccionado;
                dlg.Dispose();
                if (drReferencia == null)
                {
                    txtCodigoRef.Text = "";
                    this.txtCodigoRef.Focus();
                    return;
                }
                this.txtCodigoRef.Text = drReferencia["IdReferencia"].ToString();
                if (CargarInfoReferencia()) { }
                else
                {
                    string strIdRefTemp = txtCodigoRef.Text;
                    LimpiarControlesDetalle();
                    txtCodigoRef.Text = strIdRefTemp;
                    return;
                }
                Totalizar();
            }
            catch (Exception err)
            {
                frmErrores frm = new frmErrores(err);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        /// <summary>
        /// Moves the bill to another table, with guardaractivado blocking a second run until the
        /// finally block clears it. The bill must save through GuardarFactura before a table is
        /// picked, so a failed save stops the change.
        /// </summary>
        private void CambiarMesa()
        {
            DataTable dtDatosCaja = new DataTable();
            try
            {
                if (guardaractivado) return;
                guardaractivado = true;
                if (!this.GuardarFactura()) return;

                string strCodigoMesaTemp = "";
                string strIdCaja = "";
                // MapaMesasActivo "1" chooses the graphic table map; any other value uses the
                // table list. In both cases an empty IdCaja means no selection, and nothing
                // changes.
                if (drarolorLogin.MapaMesasActivo == "1")
                {
                    drarolorMapaMesas dlg = new drarolorMapaMesas("cambiomesa");
                    dlg.StartPosition = FormStartPosition.CenterParent;
                    dlg.ShowDialog();
                    if (dlg.IdCaja == "") return;
                    strIdCaja = dlg.IdCaja;
                    strCodigoMesaTemp = dlg.CodigoMesa.ToUpper();
                    dlg.Dispose();
                }
                else
                {
                    drarolorCargarMesas dlg = new drarolorCargarMesas("cambiomesa");
                    dlg.StartPosition = FormStartPosition.CenterParent;
                    dlg.ShowDialog();
                    if (dlg.IdCaja == "") return;
                    strIdCaja = dlg.IdCaja;
                    strCodigoMesaTemp = dlg.CodigoMesa.ToUpper();
                    dlg.Dispose();
                }
                // The chosen table's cash register must exist. If it does not, the method returns
                // and the old table stays registered as in use.
                dtDatosCaja = clsCajas.Seleccionar(strIdCaja);
                if (dtDatosCaja.Rows.Count == 0)
                    return;

                // The old table is freed before strCodigoMesa takes the new table code. The new
                // table is registered again after saving, so it carries the saved order number.
                clsVehiculos.LiberarMesa(this.strCodigoMesa);
                this.strCodigoMesa = strCodigoMesaTemp;
                lblMesa.Text = "Mesa: " + this.strCodigoMesa;
                // The in-use label combines the table text, the bill number and the waiter id,
                // together with the user's description.
                clsVehiculos.RegistrarMesaEnUso(this.strCodigoMesa, lblMesa.Text + " " + txtNumero.Text + " " + txtIdMesero.Text, this.IdUsuario, clsUsuario.descripcionusuario(drarolorLogin.IdUsuario));
                if (txtNumero.Text != "")
                {
                    // A numbered bill gets " Cambio de mesa" appended to its observations and is
                    // saved again, so the change is stored with the bill.
                    txtObservaciones.Text = txtObservaciones.Text + " Cambio de mesa";
                    GuardarFactura();
                }
                clsVehiculos.RegistrarMesaEnUso(this.strCodigoMesa, lblMesa.Text + " " + txtNumero.Text + " " + txtIdMesero.Text, this.IdUsuario, clsUsuario.descripcionusuario(drarolorLogin.IdUsuario));
            }

            catch (Exception err)
            {
                frmErrores frm = new frmErrores(err);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                guardaractivado = false;
                dtDatosCaja.Dispose();

            }

        }

   

   
 

        /// <summary>
        /// Leaves the bill and returns to the table screen. With no bill number and an empty grid,
        /// it just closes. With a number but an empty grid, it frees the bill's tables and closes.
        /// Otherwise it saves the ticket as waiting, prints its order ticket and closes. The table
        /// screen is reopened after closing, except in the last two cases when gsepararcuenta is
        /// set.
        /// </summary>
        private void btnMesas_Click(object sender, EventArgs e)
        {
            DataTable dtDatos = new DataTable();
            try
            {
                if (guardaractivado) return;
                guardaractivado = true;
                // DataSource is cast to DataTable here, so the grid is expected to be bound to a
                // DataTable.
                if (txtNumero.Text == "" && ((DataTable)grdDetalle.DataSource).Rows.Count == 0)
                {
                    this.Close();
                    if (drarolorLogin.MapaMesasActivo == "1")
                    {
                        // The table screen is created by type name from the running assembly. If
                        // General.ValidaFormAbierto reports false, the new instance is shown;
                        // otherwise BringToFront is called on it.
                        Form existcargamesas = (Form)Activator.CreateInstance(null, "SELRAZO.Formularios.drarolorMapaMesas").Unwrap();
                        if (!General.ValidaFormAbierto(existcargamesas))
                        {
                            existcargamesas.StartPosition = FormStartPosition.CenterScreen;
                            existcargamesas.BringToFront();
                            existcargamesas.Show();
                        }
                        else
                            existcargamesas.BringToFront();
                    }
                    else
                    {
                        Form existcargamesas = (Form)Activator.CreateInstance(null, "SELRAZO.Formularios.drarolorCargarMesas").Unwrap();
                        if (!General.ValidaFormAbierto(existcargamesas))
                        {
                            existcargamesas.StartPosition = FormStartPosition.CenterScreen;
                            existcargamesas.BringToFront();
                            existcargamesas.Show();
                        }
                        else
                            existcargamesas.BringToFront();
                    }
                    return;
                }
                if (txtNumero.Text != "" && ((DataTable)grdDetalle.DataSource).Rows.Count == 0)
                {
                    clsFacturacion.LibararMesas(txtNumero.Text);
                    this.Close();
                    if (!gsepararcuenta)
                    {
                        if (drarolorLogin.MapaMesasActivo == "1")
                        {
                            Form existcargamesas = (Form)Activator.CreateInstance(null, "SELRAZO.Formularios.drarolorMapaMesas").Unwrap();
                            if (!General.ValidaFormAbierto(existcargamesas))
                            {
                                existcargamesas.StartPosition = FormStartPosition.CenterScreen;
                                existcargamesas.BringToFront();
                                existcargamesas.Show();
                            }
                            else
                                existcargamesas.BringToFront();
                        }
                        else
                        {
                            Form existcargamesas = (Form)Activator.CreateInstance(null, "SELRAZO.Formularios.drarolorCargarMesas").Unwrap();
                            if (!General.ValidaFormAbierto(existcargamesas))
                            {
                                existcargamesas.StartPosition = FormStartPosition.CenterScreen;
                                existcargamesas.BringToFront();
                                existcargamesas.Show();
                            }
                            else
                                existcargamesas.BringToFront();
                        }
                        return;
                    }
                    return;
                }
                // chkespera is checked before GuardarTicket runs; timer1_Tick shows the elapsed
                // time only while it is checked.
                chkespera.Checked = true;
                // If the ticket does not save, the form stays open and no order ticket is printed.
                if (!this.GuardarTicket()) return;
                ImprimirComanda(txtNumero.Text);
                this.Close();
                if (!gsepararcuenta)
                {
                    if (drarolorLogin.MapaMesasActivo == "1")
                    {
                        Form existcargamesas = (Form)Activator.CreateInstance(null, "SELRAZO.Formularios.drarolorMapaMesas").Unwrap();
                        if (!General.ValidaFormAbierto(existcargamesas))
                        {
                            existcargamesas.StartPosition = FormStartPosition.CenterScreen;
                            existcargamesas.BringToFront();
                            existcargamesas.Show();
                        }
                        else
                            existcargamesas.BringToFront();
                    }
                    else
                    {
                        Form existcargamesas = (Form)Activator.CreateInstance(null, "SELRAZO.Formularios.drarolorCargarMesas").Unwrap();
                        if (!General.ValidaFormAbierto(existcargamesas))
                        {
                            existcargamesas.StartPosition = FormStartPosition.CenterScreen;
                            existcargamesas.BringToFront();
                            existcargamesas.Show();
                        }
                        else
                            existcargamesas.BringToFront();
                    }
                    return;
                }
            }
            catch (Exception err)
            {
                frmErrores frm = new frmErrores(err);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                guardaractivado = false;
                dtDatos.Dispose();
            }
        }

        /// <summary>
        /// Shows how long a numbered, waiting bill has been open, counting from dtmFechaCreacion.
        /// Days are folded into hours, and minutes are not zero-padded. For example, 1 day 2 hours
        /// 5 minutes shows as "26:5".
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (txtNumero.Text != "" && chkespera.Checked)
            {
                gtimespan = DateTime.Now - dtmFechaCreacion;
                int intdias = gtimespan.Days;
                int inthoras = gtimespan.Hours;
                inthoras += intdias * 24;
                int intminutos = gtimespan.Minutes;
                lblTiempoTrans.Text = inthoras.ToString() + ":" + intminutos.ToString();

            }

        }

        /// <summary>
        /// Opens the characteristics editor for the selected visible line, guarded by
        /// guardaractivado. The bill is saved first, so the editor receives the current bill number
        /// along with the line's reference and idregistro. Afterwards the same row index is
        /// scrolled into view and selected again.
        /// </summary>
        private void btnCaracteristicas_Click(object sender, EventArgs e)
        {
            
            try
            {
                if (guardaractivado) return;
                guardaractivado = true;
                if (grdDetalle.CurrentCell == null) return;
                DataRow drFila;
                int intRowposition = this.grdDetalle.CurrentCell.RowIndex;
                if (this.grdDetalle.Rows[intRowposition].DataBoundItem == null) return;
                drFila = ((DataRowView)this.grdDetalle.Rows[intRowposition].DataBoundItem).Row;
                if (drFila == null) return;
                bool oculto = bool.Parse(drFila["oculto"].ToString() == "" ? "False" : drFila["oculto"].ToString());
                if (oculto) return;
                if (!this.GuardarFactura()) return;
                drarolorReferenciasCaracteristicas frm = new drarolorReferenciasCaracteristicas(drFila["IdReferencia"].ToString(), this.txtNumero.Text, drFila["idregistro"].ToString(), drarolorReferenciasCaracteristicas.Tipo.Caracteristicas);
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.ShowDialog();
                frm.Dispose();
                grdDetalle.ClearSelection();
                this.grdDetalle.FirstDisplayedScrollingRowIndex = intRowposition;
                this.grdDetalle.Refresh();
                this.grdDetalle.CurrentCell = this.grdDetalle.Rows[intRowposition].Cells["Descripcion"];
                this.grdDetalle.Rows[intRowposition].Selected = true;
            }
            catch (Exception err)
            {
                frmErrores frm = new frmErrores(err);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {

                guardaractivado = false;
            }

        }


        #endregion



    }
}
