/*
 * Edits the detail lines of a POS delivery order shown in grdDetalle: deleting a line, stepping or
 * typing its quantity, searching a reference, opening characteristics, moving the order to another
 * table and leaving for the table picker. The row handlers work on the grid's current row and
 * ignore hidden rows (oculto true). They treat hidden rows that share a line's idregistro as its
 * children, which are removed or rescaled with it. Lines whose comanda was already sent
 * (comandaenviada) cannot change quantity and are deleted only through a path that checks
 * permissions, asks for a motive, can return stock and writes an audit record. The guardaractivado
 * flag keeps save-driven actions from overlapping and is cleared in a finally block.
 */
using SELRAZO.ReglasNegocio;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.Data.Filtering;
using System.Threading.Tasks;
using System.Drawing.Printing;
using RawPrint;
using DIANCore;
using System.Security.AccessControl;
using System.Security.Principal;

namespace SELRAZO.Formularios
{
    public partial class drarolorFacturacionPosDomicilio : Form
    {
        /// <summary>
        /// Removes the current detail line together with the rows sharing its idregistro, and only
        /// when ControlFoco is "IdReferencia"; any other focus does nothing. Unsent lines are
        /// deleted directly, while sent lines go through authorization, motive selection, an
        /// optional inventory return, an audit record and optional printing of the cancellation
        /// comanda. Any exception, such as decimal.Parse failing on a blank amount, is shown
        /// through frmErrores and not rethrown.
        /// </summary>
        void EliminarRegistro()
        {
            DataRow drDetalle = null;
            DataTable dt = new DataTable();
            try
            {
                switch (ControlFoco)
                {
                    case "IdReferencia":
                        #region ///Productos
                        // Stops silently when there is no current cell, no bound row or the row is
                        // hidden; hidden rows leave the grid only together with their visible
                        // parent.
                        if (grdDetalle.CurrentCell == null) return;

                        int intRowIndex = grdDetalle.CurrentCell.RowIndex;
                        if (grdDetalle.Rows[intRowIndex].DataBoundItem == null) return;
                        drDetalle = ((grdDetalle.Rows[intRowIndex].DataBoundItem as DataRowView).Row);
                        if (drDetalle == null) return;
                        // A blank oculto value is read as False so bool.Parse does not throw on
                        // empty cells; other text that is not True or False throws and ends in the
                        // catch.
                        if (bool.Parse(drDetalle["oculto"].ToString() == "" ? "False" : drDetalle["oculto"].ToString())) return;

                        // Grid position of the deleted line, used after the rows shift to put the
                        // selection back near where it was.
                        int intRegistro = intRowIndex;

                        // comandaenviada picks the path: true means the kitchen already has this
                        // line, so deletion needs authorization and leaves an audit record.
                        bool blnEnviada = bool.Parse(drDetalle["comandaenviada"].ToString() == "" ? "False" : drDetalle["comandaenviada"].ToString());
                        string strDevuelveInv = "";
                        string strMotivo = "";

                        // idregistro links the visible line to its child rows; an empty value
                        // means no children are looked up.
                        string strIdRegistro = drDetalle["idregistro"].ToString();
                        string strIdReferencia = drDetalle["IdReferencia"].ToString();
                        int rowafterdelete = 0;
                        // Numero is the invoice number stored on the line; empty means the line
                        // exists only in the grid, and the unsent path then skips the pre-invoice
                        // and characteristic steps.
                        string Numero = drDetalle["Numero"].ToString();

                        if (blnEnviada)
                        {
                            #region ///variables

                            // When the logged-in user lacks the delete permission, another user
                            // may authorize: the deletion continues only if that user's
                            // credentials validate and that user also has the permission.
                            if (!SELRAZO.ReglasNegocio.clsUsuario.puedeeliminarproductosPOS(IdUsuario))
                            {
                                MessageBox.Show("El administrador no le ha otorgado permisos para eliminar productos.", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                                drarolorLogin2 f = new drarolorLogin2();
                                f.ShowDialog();
                                // A blank user or password from the login dialog cancels the
                                // deletion without a message.
                                if (f.IdUsuario.Trim() == "") return;
                                if (f.ClaveUsuario.Trim() == "") return;

                                // ValidarUsuario returns no rows for an unknown user or wrong
                                // password.
                                DataTable dtUsuario = SELRAZO.ReglasNegocio.clsSeguridad.ValidarUsuario(f.IdUsuario, f.ClaveUsuario);
                                if (dtUsuario.Rows.Count == 0)
                                {
                                    MessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    f.Dispose();
                                    dtUsuario.Dispose();
                                    return;
                                }

                                if (!SELRAZO.ReglasNegocio.clsUsuario.puedeeliminarproductosPOS(f.IdUsuario))
                                {
                                    MessageBox.Show("El usuario ingresado no tiene permisos para eliminar productos.", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    f.Dispose();
                                    dtUsuario.Dispose();
                                    return;
                                }
                                f.Dispose();
                                dtUsuario.Dispose();
                            }
                            // With PreguntaSiDescargaInventario set to "1" the user chooses
                            // whether stock goes back; any other setting fixes the answer to "NO",
                            // the branch that does not return inventory.
                            if (drarolorLogin.PreguntaSiDescargaInventario == "1")
                            {
                                drarolorEliminarDevuelveInventario f = new drarolorEliminarDevuelveInventario();
                                f.StartPosition = FormStartPosition.CenterScreen;
                                f.BringToFront();
                                f.ShowDialog();
                                strDevuelveInv = f.DevuelveInventario;
                                f.Dispose();
                            }
                            else
                                strDevuelveInv = "NO";

                            // The chosen motive goes both into the audit record and into the
                            // printed cancellation detail.
                            drarolorSeleccionarMotivoAnulacion frm = new drarolorSeleccionarMotivoAnulacion();
                            frm.StartPosition = FormStartPosition.CenterScreen;
                            frm.BringToFront();
                            frm.ShowDialog();
                            strMotivo = frm.Respuesta;

                            // The line's values are read here, before any row is removed, so the
                            // audit call receives the line as it was.
                            string ID = drDetalle["ID"].ToString();
                            string Descripcion = drDetalle["Descripcion"].ToString();
                            decimal Cantidad = decimal.Parse(drDetalle["Cantidad"].ToString());
                            decimal Valor = decimal.Parse(drDetalle["Valor"].ToString());
                            decimal Descuento = decimal.Parse(drDetalle["Descuento"].ToString());
                            decimal IVA = decimal.Parse(drDetalle["IVA"].ToString());
                            decimal impoconsumo = decimal.Parse(drDetalle["impoconsumo"].ToString());

                            // The open session of this user's till is stored with the deletion
                            // record.
                            string IdCajaApertura = SELRAZO.ReglasNegocio.clsCajas.ConsultarIdCajaApertura(IdUsuario, IdCaja);

                            string strPlantillaEncabezado = "";
                            string strDetalleCom = "";
                            // A reference with no comanda printer gets no print texts, and the
                            // printing block further down then prints nothing.
                            string strImpresoraComandas = SELRAZO.ReglasNegocio.clsReferencias.SeleccionarNombreImpresora(strIdReferencia);
                            if (!string.IsNullOrEmpty(strImpresoraComandas))
                            {
                                // Both print texts are composed here, before the rows and
                                // characteristics are deleted below.
                                strPlantillaEncabezado = SELRAZO.ReglasNegocio.General.EncabezadoImprimirComandas(txtNumero.Text);
                                strDetalleCom = SELRAZO.ReglasNegocio.General.DetalleImprimirProductoEliminado(txtNumero.Text, strMotivo, strIdRegistro);
                            }
                            #endregion

                            #region ///Si devuelve inventario
                            // Without inventory return the line is removed first and then every
                            // remaining row with the same idregistro, each through
                            // clsFacturacion.EliminarProducto and from the grid table.
                            if (strDevuelveInv == "NO")
                            {
                                dt = (grdDetalle.DataSource as DataTable);
                                SELRAZO.ReglasNegocio.clsFacturacion.EliminarProducto(drDetalle["ID"].ToString(), txtNumero.Text, drDetalle["IdReferencia"].ToString());
                                dt.Rows.Remove(drDetalle);
                                dt.AcceptChanges();
                                grdDetalle.DataSource = dt;

                                if (strIdRegistro != "")
                                {
                                    // This select is not limited to hidden rows, so any row still
                                    // carrying the idregistro goes with the parent.
                                    DataRow[] drDetalleBorrar = dt.Select(string.Format("idregistro='{0}'", strIdRegistro));
                                    foreach (DataRow dr in drDetalleBorrar)
                                    {
                                        if (dr == null) return;
                                        dt = (grdDetalle.DataSource as DataTable);
                                        SELRAZO.ReglasNegocio.clsFacturacion.EliminarProducto(dr["ID"].ToString(), txtNumero.Text, dr["IdReferencia"].ToString());
                                        dt.Rows.Remove(dr);
                                        dt.AcceptChanges();
                                        grdDetalle.DataSource = dt;
                                        // intRegistro follows the grid's current cell after each
                                        // removal, so the selection restore below starts from
                                        // where the grid moved the cursor.
                                        if (grdDetalle.CurrentCell != null)
                                            intRegistro = grdDetalle.CurrentCell.RowIndex;
                                    }
                                }
                                // The pre-invoice step runs on the reduced grid; characteristic
                                // cleanup and the audit entry, flagged true on this path, follow
                                // only when the invoice has a number.
                                btnPreFactura.PerformClick();
                                if (txtNumero.Text != "")
                                {
                                    SELRAZO.ReglasNegocio.clsFacturacion.EliminarCaracteristicas(txtNumero.Text, strIdReferencia, strIdRegistro);
                                    SELRAZO.ReglasNegocio.clsFacturacion.RegistrarProductoEliminado(ID, txtNumero.Text, IdCaja, IdCajaApertura, IdUsuario, strCodigoMesa, gIdMesero, strIdReferencia, Descripcion, Cantidad, Valor, Descuento, IVA, impoconsumo, true, strMotivo);
                                }
                            }
                            else
                            {
                                // The inventory-returning path acts only on an invoice that
                                // already has a number; with txtNumero empty nothing is removed.
                                if (txtNumero.Text != "")
                                {
                                    dt = (grdDetalle.DataSource as DataTable);
                                    DataRow[] drHijos = null;
                                    if (strIdRegistro != "")
                                    {
                                        // Only hidden children are gathered, and they are handed
                                        // to the audit call with the parent's values before any of
                                        // them leave the grid.
                                        drHijos = dt.Select(string.Format("idregistro='{0}' and oculto=1", strIdRegistro));
                                    }
                                    // Unlike the non-returning branch, this call receives
                                    // IdBodega, the child rows and a false flag.
                                    SELRAZO.ReglasNegocio.clsFacturacion.RegistrarProductoEliminadoDevuelveInventario(ID, strIdRegistro, txtNumero.Text, IdBodega, IdCaja, IdCajaApertura, IdUsuario, strCodigoMesa, gIdMesero, strIdReferencia, Descripcion, Cantidad, Valor, Descuento, IVA, impoconsumo, false, strMotivo, drHijos);

                                    if (drHijos != null)
                                    {
                                        foreach (DataRow dr in drHijos)
                                        {
                                            if (dr == null) return;
                                            dt = (grdDetalle.DataSource as DataTable);
                                            SELRAZO.ReglasNegocio.clsFacturacion.EliminarProducto(dr["ID"].ToString(), txtNumero.Text, dr["IdReferencia"].ToString());
                                            dt.Rows.Remove(dr);
                                            dt.AcceptChanges();
                                        }
                                    }
                                    drHijos = null;

                                    // The parent goes last, after its children, and Totalizar then
                                    // runs on the remaining rows.
                                    dt = (grdDetalle.DataSource as DataTable);
                                    SELRAZO.ReglasNegocio.clsFacturacion.EliminarProducto(drDetalle["ID"].ToString(), txtNumero.Text, drDetalle["IdReferencia"].ToString());
                                    dt.Rows.Remove(drDetalle);
                                    dt.AcceptChanges();
                                    grdDetalle.DataSource = dt;
                                    Totalizar();
                                }
                            }

                            // ImprimeProductosAnulados "1" asks before printing, "2" prints
                            // without asking, and any other value prints nothing; both printing
                            // cases also need a comanda printer for the reference.
                            if (drarolorLogin.ImprimeProductosAnulados == "1")
                            {
                                if (!string.IsNullOrEmpty(strImpresoraComandas))
                                {
                                    if (MessageBox.Show(string.Format("¿Desea imprimir comanda con producto anulado?", new object[] { }), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                    {
                                        SELRAZO.ReglasNegocio.General.ImprimirProductoEliminado(txtNumero.Text, strPlantillaEncabezado, strDetalleCom, strImpresoraComandas);
                                    }
                                }
                            }
                            else
                                if (drarolorLogin.ImprimeProductosAnulados == "2")
                                {
                                    if (!string.IsNullOrEmpty(strImpresoraComandas))
                                    {
                                        SELRAZO.ReglasNegocio.General.ImprimirProductoEliminado(txtNumero.Text, strPlantillaEncabezado, strDetalleCom, strImpresoraComandas);
                                    }
                                }
                            #endregion
                        }
                        else
                        {
                            // An unsent line is deleted with no authorization or audit, followed
                            // by every row sharing its idregistro.
                            dt = (grdDetalle.DataSource as DataTable);
                            SELRAZO.ReglasNegocio.clsFacturacion.EliminarProducto(drDetalle["ID"].ToString(), txtNumero.Text, drDetalle["IdReferencia"].ToString());
                            dt.Rows.Remove(drDetalle);
                            dt.AcceptChanges();
                            grdDetalle.DataSource = dt;

                            if (strIdRegistro != "")
                            {
                                DataRow[] drDetalleBorrar = dt.Select(string.Format("idregistro='{0}'", strIdRegistro));

                                foreach (DataRow dr in drDetalleBorrar)
                                {
                                    if (dr == null) return;
                                    dt = (grdDetalle.DataSource as DataTable);
                                    SELRAZO.ReglasNegocio.clsFacturacion.EliminarProducto(dr["ID"].ToString(), txtNumero.Text, dr["IdReferencia"].ToString());
                                    dt.Rows.Remove(dr);
                                    dt.AcceptChanges();
                                    grdDetalle.DataSource = dt;
                                    if (grdDetalle.CurrentCell != null)
                                        intRegistro = grdDetalle.CurrentCell.RowIndex;
                                }
                            }

                            // A line with no invoice number skips the pre-invoice and
                            // characteristic steps: the selection is restored, totals are
                            // recomputed and the method returns here.
                            if (Numero == "")
                            {
                                rowafterdelete = grdDetalle.RowCount;
                                grdDetalle.ClearSelection();

                                // If the deleted row was the last one, RowCount now equals its old
                                // index and the previous row is selected; otherwise the row that
                                // moved up into its slot is. Example: with 5 rows, deleting index
                                // 4 leaves RowCount 4 and selects row 3, while deleting index 2
                                // selects the new row 2.
                                if (grdDetalle.RowCount > 0)
                                {
                                    if (rowafterdelete == intRegistro)
                                    {
                                        grdDetalle.FirstDisplayedScrollingRowIndex = intRegistro - 1;
                                        grdDetalle.Refresh();
                                        grdDetalle.CurrentCell = grdDetalle.Rows[intRegistro - 1].Cells["Descripcion"];
                                        grdDetalle.Rows[intRegistro - 1].Selected = true;
                                    }
                                    else
                                    {
                                        grdDetalle.FirstDisplayedScrollingRowIndex = intRegistro;
                                        grdDetalle.Refresh();
                                        grdDetalle.CurrentCell = grdDetalle.Rows[intRegistro].Cells["Descripcion"];
                                        grdDetalle.Rows[intRegistro].Selected = true;
                                    }
                                }
                                else
                                    Totales_PorcDescuento = decimal.Zero;

                                Totalizar();
                                return;
                            }

                            // Lines already on an invoice trigger the pre-invoice step and have
                            // their saved characteristics deleted.
                            btnPreFactura.PerformClick();
                            SELRAZO.ReglasNegocio.clsFacturacion.EliminarCaracteristicas(txtNumero.Text, strIdReferencia, strIdRegistro);
                        }

                        // Same selection restore as above, reached by the sent-line path and by
                        // unsent lines on a numbered invoice.
                        rowafterdelete = grdDetalle.RowCount;
                        grdDetalle.ClearSelection();

                        if (grdDetalle.RowCount > 0)
                        {
                            if (rowafterdelete == intRegistro)
                            {
                                grdDetalle.FirstDisplayedScrollingRowIndex = intRegistro - 1;
                                grdDetalle.Refresh();
                                grdDetalle.CurrentCell = grdDetalle.Rows[intRegistro - 1].Cells["Descripcion"];
                                grdDetalle.Rows[intRegistro - 1].Selected = true;
                            }
                            else
                            {
                                grdDetalle.FirstDisplayedScrollingRowIndex = intRegistro;
                                grdDetalle.Refresh();
                                grdDetalle.CurrentCell = grdDetalle.Rows[intRegistro].Cells["Descripcion"];
                                grdDetalle.Rows[intRegistro].Selected = true;
                            }
                        }
                        else
                            Totales_PorcDescuento = decimal.Zero;
                        #endregion
                        break;
                }
            }
            catch (Exception Ex)
            {
                // Failures are shown modally through frmErrores and not rethrown to the caller.
                frmErrores frm = new frmErrores(Ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                drDetalle = null;
                dt.Dispose();
            }
        }

        /// <summary>
        /// Adds one unit to the current visible, unsent line and grows its hidden children in
        /// proportion, then recomputes totals; it acts only when ControlFoco is "IdReferencia".
        /// </summary>
        private void btnAumentarCantidad_Click(object sender, EventArgs e)
        {
            DataRow drDetalle = null;
            DataTable dt = new DataTable();
            try
            {

                switch (ControlFoco)
                {
                    case "IdReferencia":
                        #region ///Productos
                        if (grdDetalle.CurrentCell == null) return;

                        int intRowIndex = grdDetalle.CurrentCell.RowIndex;

                        if (grdDetalle.Rows[intRowIndex].DataBoundItem == null) return;
                        drDetalle = ((grdDetalle.Rows[intRowIndex].DataBoundItem as DataRowView).Row);

                        if (drDetalle == null) return;
                        if (bool.Parse(drDetalle["oculto"].ToString() == "" ? "False" : drDetalle["oculto"].ToString())) return;

                        bool blnEnviada = bool.Parse(drDetalle["comandaenviada"].ToString() == "" ? "False" : drDetalle["comandaenviada"].ToString());

                        // Sent lines cannot grow; the message tells the user to enter a new line
                        // instead.
                        if (blnEnviada)
                        {
                            MessageBox.Show(string.Format("No se puede aumentar la cantidad del producto {0} porque ya se le genero comanda, ingrese un nuevo registro!", drDetalle["Descripcion"].ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        string strIdRegistro = drDetalle["idregistro"].ToString();
                        // Cantidad keeps the parent's quantity before the increment and serves as
                        // the divisor for each child's per-unit share.
                        decimal Cantidad = decimal.Parse(drDetalle["Cantidad"].ToString());
                        drDetalle["Cantidad"] = decimal.Parse(drDetalle["Cantidad"].ToString()) + (decimal)1;

                        if (strIdRegistro != "")
                        {
                            dt = (DataTable)grdDetalle.DataSource;
                            DataRow[] drHijos = dt.Select(string.Format("idregistro='{0}' AND  oculto=1", strIdRegistro));
                            foreach (DataRow dr in drHijos)
                            {
                                if (dr == null) return;
                                // Each child gains one parent unit's worth, child divided by the
                                // old parent quantity. Example: parent 2 with a child of 6 becomes
                                // parent 3 and child 6 + 6/2 = 9, keeping 3 per unit. A parent
                                // quantity of zero makes the division throw, and the catch reports
                                // it.
                                dr["Cantidad"] = decimal.Parse(dr["Cantidad"].ToString()) + (decimal.Parse(dr["Cantidad"].ToString()) / Cantidad);
                            }
                        }

                        Totalizar();
                        grdDetalle.Rows[intRowIndex].Selected = true;
                        #endregion
                        break;
                }
            }
            catch (Exception Ex)
            {
                frmErrores frm = new frmErrores(Ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                drDetalle = null;
                dt.Dispose();
            }
        }

        /// <summary>
        /// Takes one unit off the current visible, unsent line, never going below 1, and shrinks
        /// its hidden children by the same per-unit share.
        /// </summary>
        private void btnDisminuirCantidad_Click(object sender, EventArgs e)
        {
            DataRow drDetalle = null;
            DataTable dt = new DataTable();
            try
            {
                switch (ControlFoco)
                {
                    case "IdReferencia":
                        #region ///Productos
                        if (grdDetalle.CurrentCell == null) return;

                        int intRowIndex = grdDetalle.CurrentCell.RowIndex;

                        if (grdDetalle.Rows[intRowIndex].DataBoundItem == null) return;
                        drDetalle = ((grdDetalle.Rows[intRowIndex].DataBoundItem as DataRowView).Row);

                        if (drDetalle == null) return;
                        if (bool.Parse(drDetalle["oculto"].ToString() == "" ? "False" : drDetalle["oculto"].ToString())) return;

                        bool blnEnviada = bool.Parse(drDetalle["comandaenviada"].ToString() == "" ? "False" : drDetalle["comandaenviada"].ToString());
                        if (blnEnviada)
                        {
                            MessageBox.Show(string.Format("No se puede modificar la cantidad del producto {0} porque ya se le genero comanda, por favor verifique!", drDetalle["Descripcion"].ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        int intRegistro = intRowIndex;
                        string strIdRegistro = drDetalle["idregistro"].ToString();
                        decimal Cantidad = decimal.Parse(drDetalle["Cantidad"].ToString());
                        drDetalle["Cantidad"] = decimal.Parse(drDetalle["Cantidad"].ToString()) - (decimal)1;
                        // The parent is clamped at 1: from 1 it would drop to 0 and is set back to
                        // 1.
                        if (decimal.Parse(drDetalle["Cantidad"].ToString()) <= decimal.Zero) drDetalle["Cantidad"] = 1;

                        decimal TempCantidad = decimal.Zero;

                        if (strIdRegistro != "")
                        {
                            dt = (DataTable)grdDetalle.DataSource;
                            DataRow[] drHijos = dt.Select(string.Format("idregistro='{0}' AND  oculto=1", strIdRegistro));
                            foreach (DataRow dr in drHijos)
                            {
                                if (dr == null) return;
                                // TempCantidad keeps the child's prior value so a child that would
                                // reach zero or less is restored. Example: parent 3 with child 9
                                // gives parent 2 and child 9 - 9/3 = 6; at parent 1 the child
                                // would become 0 and stays unchanged, matching the parent clamp.
                                TempCantidad = decimal.Parse(dr["Cantidad"].ToString());
                                dr["Cantidad"] = decimal.Parse(dr["Cantidad"].ToString()) - (decimal.Parse(dr["Cantidad"].ToString()) / Cantidad);
                                if (decimal.Parse(dr["Cantidad"].ToString()) <= decimal.Zero) dr["Cantidad"] = TempCantidad;
                            }
                        }

                        Totalizar();
                        grdDetalle.Rows[intRegistro].Selected = true;
                        #endregion
                        break;
                }
            }
            catch (Exception Ex)
            {
                frmErrores frm = new frmErrores(Ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                drDetalle = null;
                dt.Dispose();
            }
        }

        /// <summary>
        /// Lets the user type a new quantity for the current visible, unsent line on an on-screen
        /// keypad. This handler has no child rescaling, and it ignores ControlFoco.
        /// </summary>
        private void btnTecladoTactil_Click(object sender, EventArgs e)
        {
            DataTable dt = new DataTable();
            try
            {
                int intRowIndex = grdDetalle.CurrentCell.RowIndex;
                if (grdDetalle.Rows[intRowIndex].DataBoundItem == null) return;
                DataRow drDetalle = ((grdDetalle.Rows[intRowIndex].DataBoundItem as DataRowView).Row);

                if (drDetalle == null) return;
                if (bool.Parse(drDetalle["oculto"].ToString() == "" ? "False" : drDetalle["oculto"].ToString())) return;

                bool blnEnviada = bool.Parse(drDetalle["comandaenviada"].ToString() == "" ? "False" : drDetalle["comandaenviada"].ToString());

                if (blnEnviada)
                {
                    MessageBox.Show(string.Format("No se puede modificar la cantidad del producto {0} porque ya se le genero comanda, por favor verifique!", drDetalle["Descripcion"].ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                decimal Cantidad = decimal.Parse(drDetalle["Cantidad"].ToString());

                string strIdRegistro = drDetalle["idregistro"].ToString();

                if (strIdRegistro != "")
                {
                    dt = (DataTable)grdDetalle.DataSource;
                    DataRow[] drHijos = dt.Select(string.Format("idregistro='{0}' AND  oculto=1", strIdRegistro));

                    // A line with any hidden child is left untouched, and the handler returns
                    // without a message.
                    if (drHijos.Length > 0)
                    {
                        return;
                    }
                }

                drarolorTecladoTactilP frm = new drarolorTecladoTactilP(Cantidad.ToString());
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.BringToFront();
                frm.ShowDialog(this);
                // DatoModificado is parsed as decimal, so keypad text that is not a number throws
                // and ends in the error form; of the numeric values only zero is rejected below.
                decimal _Cantidad = decimal.Parse(frm.DatoModificado);
                frm.Dispose();

                if (_Cantidad == decimal.Zero)
                {
                    MessageBox.Show(string.Format("No se permite ingresar cantidades en cero, por favor verifique!", new object[] { }), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                drDetalle["Cantidad"] = _Cantidad;

                // A line already tied to an invoice number is refreshed through btnPreFactura; a
                // line that exists only in the grid just has its totals recomputed.
                if (drDetalle["Numero"].ToString() != "")
                    btnPreFactura.PerformClick();
                else
                {
                    Totalizar();
                }

                grdDetalle.Rows[intRowIndex].Selected = true;
            }
            catch (Exception Ex)
            {
                frmErrores frm = new frmErrores(Ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                dt.Dispose();
            }
        }

        /// <summary>
        /// Opens the reference search for the form's IdBodega and loads the chosen reference into
        /// the entry controls.
        /// </summary>
        private void btnBuscar_Click(object sender, EventArgs e)
        {
            try
            {
                DataRow drRegistro = null;
                drarolorBusqueda frm = new drarolorBusqueda("referenciafacturaciontpv", "Facturación POS: Búsqueda de referencias", "", IdBodega);
                frm.ShowDialog();
                drRegistro = frm.drRegistroSeleccionado;
                frm.Dispose();
                // Closing the search without a choice clears the code and puts focus back on it.
                if (drRegistro == null)
                {
                    txtCodigoRef.Text = "";
                    txtCodigoRef.Focus();
                    return;
                }

                txtCodigoRef.Text = drRegistro["IdReferencia"].ToString();
                // When CargarInfoReferencia fails, the detail controls are cleared, the selected
                // code is written back into txtCodigoRef and totals are not recomputed.
                if (CargarInfoReferencia()) { }
                else
                {
                    string _codigo = txtCodigoRef.Text;
                    LimpiarControlesDetalle();
                    txtCodigoRef.Text = _codigo;
                    return;
                }

                Totalizar();
            }
            catch (Exception Ex)
            {
                frmErrores frm = new frmErrores(Ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        /// <summary>
        /// Moves the open order to another table: saves the invoice, lets the user pick a table,
        /// updates the form's table, frees the old table and registers the new one as in use. It
        /// does nothing while an account is being split or while another save-driven action holds
        /// guardaractivado.
        /// </summary>
        void CambiarMesa()
        {
            DataTable dtMesa = new DataTable();
            try
            {
                // The guard is set before GuardarFactura and cleared in finally, including after
                // early returns and failures.
                if (gsepararcuenta) return;
                if (guardaractivado) return;
                guardaractivado = true;

                // A failed save stops the move before any table is offered.
                if (!GuardarFactura()) return;

                string strMesa = "";
                // This local IdCaja shadows the form's field; the title below uses this.IdCaja,
                // the form's own till, while the local holds the till chosen in the picker.
                string IdCaja = "";
                // MapaMesasActivo "1" shows the graphical table map; any other value shows the
                // table list.
                if (drarolorLogin.MapaMesasActivo == "1")
                {
                    drarolorMapaMesas frm = new drarolorMapaMesas("cambiomesa");
                    frm.StartPosition = FormStartPosition.CenterParent;
                    frm.ShowDialog();
                    // An empty IdCaja from the picker means nothing was chosen; the invoice has
                    // already been saved by then.
                    if (frm.IdCaja == "") return;
                    IdCaja = frm.IdCaja;
                    strMesa = frm.CodigoMesa.ToUpper();
                    frm.Dispose();
                }
                else
                {
                    drarolorCargarMesas frm = new drarolorCargarMesas("cambiomesa");
                    frm.StartPosition = FormStartPosition.CenterParent;
                    frm.ShowDialog();
                    if (frm.IdCaja == "") return;
                    IdCaja = frm.IdCaja;
                    strMesa = frm.CodigoMesa.ToUpper();
                    frm.Dispose();
                }

                dtMesa = SELRAZO.ReglasNegocio.clsCajas.Seleccionar(IdCaja);
                // The change goes ahead only if clsCajas finds the chosen till.
                if (dtMesa.Rows.Count == 0) return;
                string strMesaAnterior = strCodigoMesa;

                // The previous code is kept in strMesaAnterior so that table can be freed after
                // the switch.
                strCodigoMesa = strMesa;
                lblMesa.Text = "Mesa: " + strCodigoMesa;
                this.Text = "FACTURACIÓN - CAJA: " + this.IdCaja + "  | Mesa: " + strCodigoMesa;
                // A numbered invoice is saved again, with a note appended to txtObservaciones,
                // after strCodigoMesa has been updated.
                if (txtNumero.Text != "")
                {
                    txtObservaciones.Text = txtObservaciones.Text + " Cambio de mesa";
                    GuardarFactura();
                }
                // The old table is freed before the new one is registered with a text joining the
                // table label, invoice number and txtIdMesero, plus the user and that user's
                // description.
                SELRAZO.ReglasNegocio.clsVehiculos.LiberarMesa(strMesaAnterior);
                SELRAZO.ReglasNegocio.clsVehiculos.RegistrarMesaEnUso(
                    strCodigoMesa
                    , (lblMesa.Text + " " + txtNumero.Text + " " + txtIdMesero.Text)
                    , IdUsuario
                    , SELRAZO.ReglasNegocio.clsUsuario.descripcionusuario(drarolorLogin.IdUsuario)
                    );
            }
            catch (Exception Ex)
            {
                frmErrores frm = new frmErrores(Ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                guardaractivado = false;
                dtMesa.Dispose();
            }
        }

        /// <summary>
        /// Leaves the order and goes back to the table picker, taking one of three paths by whether
        /// the invoice has a number and whether the grid has rows.
        /// </summary>
        private void btnMesas_Click(object sender, EventArgs e)
        {
            try
            {
                if (guardaractivado) return;
                guardaractivado = true;
                // No number and no rows: nothing is saved, the form closes and the picker opens.
                if (txtNumero.Text == "" && ((DataTable)grdDetalle.DataSource).Rows.Count == 0)
                {
                    Close();
                    if (drarolorLogin.MapaMesasActivo == "1")
                    {
                        // The picker is created by type name from the executing assembly, since
                        // the assembly name is null, and unwrapped from its ObjectHandle;
                        // ValidaFormAbierto decides whether it is shown or only brought to front.
                        Form frm = (Form)Activator.CreateInstance(null, "SELRAZO.Formularios.drarolorMapaMesas").Unwrap();
                        if (SELRAZO.ReglasNegocio.General.ValidaFormAbierto(frm) == false)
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
                        if (SELRAZO.ReglasNegocio.General.ValidaFormAbierto(frm) == false)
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

                // A numbered invoice whose lines were all deleted frees its tables through
                // LibararMesas and closes; the picker reopens only when no account is being split.
                if (txtNumero.Text != "" && ((DataTable)grdDetalle.DataSource).Rows.Count == 0)
                {
                    SELRAZO.ReglasNegocio.clsFacturacion.LibararMesas(txtNumero.Text);
                    Close();
                    if (!gsepararcuenta)
                    {
                        if (drarolorLogin.MapaMesasActivo == "1")
                        {
                            Form frm = (Form)Activator.CreateInstance(null, "SELRAZO.Formularios.drarolorMapaMesas").Unwrap();
                            if (SELRAZO.ReglasNegocio.General.ValidaFormAbierto(frm) == false)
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
                            if (SELRAZO.ReglasNegocio.General.ValidaFormAbierto(frm) == false)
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

                // Otherwise the invoice is saved and its comanda printed; a failed save stops here
                // and the form stays open.
                if (!GuardarFactura()) return;
                ImprimirComanda(txtNumero.Text);

                // When a "conexionserver" connection string is configured, the ticket, its detail,
                // characteristics and printable references are read and stored through
                // GuardarTicketSQLServer along with the anulado state.
                if (ConfigurationManager.ConnectionStrings["conexionserver"] != null)
                {
                    SELRAZO.ReglasNegocio.clsFacturacion.ActualizarImprimirComanda(txtNumero.Text);
                    System.Data.DataTable dtTicket = SELRAZO.ReglasNegocio.clsFacturacion.SeleccionarTicketSQLServer(txtNumero.Text);
                    System.Data.DataTable dtDetalle = SELRAZO.ReglasNegocio.clsFacturacion.SeleccionarDetalleSQLServer(txtNumero.Text);
                    System.Data.DataTable dtDetalleCaracteristica = SELRAZO.ReglasNegocio.clsFacturacion.SeleccionarDetalleCaracteristicasSQLServer(txtNumero.Text);
                    System.Data.DataTable dtDetalleReferencias = SELRAZO.ReglasNegocio.clsFacturacion.SeleccionarDetalleReferenciasImprimirSQLServer(txtNumero.Text);
                    SELRAZO.ReglasNegocio.clsFacturacion.GuardarTicketSQLServer(txtNumero.Text, chkAnulado.Checked, dtTicket, dtDetalle, dtDetalleCaracteristica, dtDetalleReferencias);
                    dtTicket.Dispose();
                    dtDetalle.Dispose();
                    dtDetalleCaracteristica.Dispose();
                    dtDetalleReferencias.Dispose();
                }

                // Close runs before the picker opens; the rest of this handler still executes.
                Close();

                // While an account is being split the picker is not reopened.
                if (!gsepararcuenta)
                {
                    if (drarolorLogin.MapaMesasActivo == "1")
                    {
                        Form frm = (Form)Activator.CreateInstance(null, "SELRAZO.Formularios.drarolorMapaMesas").Unwrap();
                        if (SELRAZO.ReglasNegocio.General.ValidaFormAbierto(frm) == false)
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
                        if (SELRAZO.ReglasNegocio.General.ValidaFormAbierto(frm) == false)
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
            catch (Exception Ex)
            {
                frmErrores frm = new frmErrores(Ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                guardaractivado = false;
            }
        }

        /// <summary>
        /// While a numbered invoice is marked as waiting in chkespera, shows the time since
        /// dtmFechaCreacion as total hours and minutes, with days folded into hours. Example: 1
        /// day, 2 hours and 5 minutes shows 26:5, since minutes are not zero-padded.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (txtNumero.Text != "" && chkespera.Checked)
            {
                gtimespan = DateTime.Now - dtmFechaCreacion;

                int dy, hr;
                dy = gtimespan.Days;
                hr = gtimespan.Hours;
                hr = hr + (dy * 24);
                int mn = gtimespan.Minutes;
                lblTiempoTrans.Text = hr.ToString() + ":" + mn.ToString();
            }
        }

        /// <summary>
        /// Opens the characteristics editor for the current visible line after saving the invoice,
        /// then puts the selection back on the same row index.
        /// </summary>
        private void btnCaracteristicas_Click(object sender, EventArgs e)
        {
            try
            {
                if (guardaractivado) return;
                guardaractivado = true;

                #region ///Productos
                if (grdDetalle.CurrentCell == null) return;
                int intRowIndex = grdDetalle.CurrentCell.RowIndex;
                if (grdDetalle.Rows[intRowIndex].DataBoundItem == null) return;
                DataRow drDetalle = ((grdDetalle.Rows[intRowIndex].DataBoundItem as DataRowView).Row);
                if (drDetalle == null) return;
                if (bool.Parse(drDetalle["oculto"].ToString() == "" ? "False" : drDetalle["oculto"].ToString())) return;

                // GuardarFactura runs before the dialog, which receives the reference, txtNumero
                // and the line's idregistro; a failed save skips the dialog.
                if (!GuardarFactura()) return;
                drarolorReferenciasCaracteristicas frm = new drarolorReferenciasCaracteristicas(drDetalle["IdReferencia"].ToString(), txtNumero.Text, drDetalle["idregistro"].ToString(), drarolorReferenciasCaracteristicas.Tipo.Caracteristicas);
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.ShowDialog();
                frm.Dispose();

                // After the dialog closes, the same row index is scrolled into view, made current
                // on Descripcion and selected again.
                grdDetalle.ClearSelection();
                grdDetalle.FirstDisplayedScrollingRowIndex = intRowIndex;
                grdDetalle.Refresh();
                grdDetalle.CurrentCell = grdDetalle.Rows[intRowIndex].Cells["Descripcion"];
                grdDetalle.Rows[intRowIndex].Selected = true;
                #endregion
            }
            catch (Exception Ex)
            {
                frmErrores frm = new frmErrores(Ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                // Clearing the guard in finally lets the next save-driven action run even after an
                // early return or a failure.
                guardaractivado = false;
            }
        }
    }
}
