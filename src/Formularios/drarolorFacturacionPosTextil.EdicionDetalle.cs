/*
 * Edits the detail lines of a POS invoice shown in grdDetalle, whose DataSource is a DataTable.
 * Each action first reads the current grid row and ignores rows whose "oculto" column is true;
 * those hidden rows share an "idregistro" value with a visible row and are changed or deleted
 * along with it. Once a row's "comandaenviada" flag is set, its quantity can no longer be edited,
 * and deleting it takes a permission check, a reason and a logged record. Changes reach the
 * database through clsFacturacion. Totals are then recalculated through Totalizar or by triggering
 * btnPreFactura.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DevExpress.XtraGrid.Views.Grid;
using System.Data;

namespace SELRAZO.Formularios
{
    public partial class drarolorFacturacionPosTextil : Form
    {

        /// <summary>
        /// Deletes the current detail line and every row that shares its idregistro, from the
        /// database and from the grid's table, then reselects a nearby row. The path depends on
        /// whether a comanda was already sent for the line.
        /// </summary>
        void EliminarRegistro()
        {
            DataRow fila = null;
            DataTable tblDetalle = new DataTable();

            try
            {
                // Only the "IdReferencia" focus value leads to a deletion; with any other
                // ControlFoco value the method does nothing.
                switch (ControlFoco)
                {
                    case "IdReferencia":

                        if (grdDetalle.CurrentCell == null) return;
                        int fil = grdDetalle.CurrentCell.RowIndex;
                        if (grdDetalle.Rows[fil].DataBoundItem == null) return;
                        fila = ((DataRowView)grdDetalle.Rows[fil].DataBoundItem).Row;
                        if (fila == null) return;
                        // An empty "oculto" cell counts as False. Hidden rows cannot be deleted on
                        // their own here; they are removed together with their visible row further
                        // down.
                        if (bool.Parse((fila["oculto"].ToString() == "") ? "False" : fila["oculto"].ToString())) return;

                        // The grid index of the deleted row, kept so a neighbouring row can be
                        // selected after the removal.
                        int NumeroRow = fil;

                        bool comandaenviada = bool.Parse((fila["comandaenviada"].ToString() == "") ? "False" : fila["comandaenviada"].ToString());
                        string DevuelveInventario = "";
                        string strMotivoeliminacion = "";
                        string idRegistro = fila["idregistro"].ToString();
                        string strIdReferencia = fila["IdReferencia"].ToString();
                        int rowafterdelete = 0;
                        string strNumero = fila["Numero"].ToString();

                        // Sent lines need a user allowed to delete POS products, an optional
                        // inventory choice and a reason, and the deletion is recorded through
                        // RegistrarProductoEliminado or
                        // RegistrarProductoEliminadoDevuelveInventario.
                        if (comandaenviada)
                        {

                            //pedir la clave de permiso para eliminar productos...
                            if (!SELRAZO.ReglasNegocio.clsUsuario.puedeeliminarproductosPOS(this.IdUsuario))
                            {
                                MessageBox.Show("El administrador no le ha otorgado permisos para eliminar productos.", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                                // If the logged-in user lacks the permission, another user's
                                // credentials are requested. Blank credentials, a failed
                                // validation or a second user who also lacks the permission each
                                // end the method without deleting anything.
                                drarolorLogin2 frm7 = new drarolorLogin2();
                                frm7.ShowDialog();
                                if (frm7.IdUsuario.Trim() == "") return;
                                if (frm7.ClaveUsuario.Trim() == "") return;

                                DataTable dtbUsuarios = SELRAZO.ReglasNegocio.clsSeguridad.ValidarUsuario(frm7.IdUsuario, frm7.ClaveUsuario);
                                if (dtbUsuarios.Rows.Count == 0)
                                {
                                    MessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    frm7.Dispose();
                                    dtbUsuarios.Dispose();
                                    return;
                                }

                                if (!SELRAZO.ReglasNegocio.clsUsuario.puedeeliminarproductosPOS(frm7.IdUsuario))
                                {
                                    MessageBox.Show("El usuario ingresado no tiene permisos para eliminar productos.", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    frm7.Dispose();
                                    dtbUsuarios.Dispose();
                                    return;
                                }

                                frm7.Dispose();
                                dtbUsuarios.Dispose();
                            }


                            // The inventory question is asked only when the login setting equals
                            // "1"; otherwise the value is forced to "NO" and the non-returning
                            // path below is taken.
                            if (drarolorLogin.PreguntaSiDescargaInventario == "1")
                            {
                                using (drarolorEliminarDevuelveInventario frm = new drarolorEliminarDevuelveInventario())
                                {
                                    frm.StartPosition = FormStartPosition.CenterScreen;
                                    frm.BringToFront();
                                    frm.ShowDialog();
                                    DevuelveInventario = frm.DevuelveInventario;
                                }
                            }
                            else
                                DevuelveInventario = "NO";


                            //solicitar el motivo de la eliminación.
                            drarolorSeleccionarMotivoAnulacion frm1 = new drarolorSeleccionarMotivoAnulacion();
                            frm1.StartPosition = FormStartPosition.CenterScreen;
                            frm1.BringToFront();
                            frm1.ShowDialog();



                            // The reason selected in the dialog is passed both to the printed
                            // detail and to the deletion record.
                            strMotivoeliminacion = frm1.Respuesta;

                            // These values are read from the row while it is still in the table,
                            // because the record calls below need them after the row has been
                            // removed. They are parsed with decimal.Parse, so a non-numeric cell
                            // throws and ends in the error dialog.
                            string ID = fila["ID"].ToString();
                            string Descripcion = fila["Descripcion"].ToString();
                            decimal Cantidad = decimal.Parse(fila["Cantidad"].ToString());
                            decimal Valor = decimal.Parse(fila["Valor"].ToString());
                            decimal Descuento = decimal.Parse(fila["Descuento"].ToString());
                            decimal IVA = decimal.Parse(fila["IVA"].ToString());
                            decimal impoconsumo = decimal.Parse(fila["impoconsumo"].ToString());

                            // The open register session of this user and register is looked up and
                            // stored with the deletion record.
                            string idcajaapertura = SELRAZO.ReglasNegocio.clsCajas.ConsultarIdCajaApertura(this.IdUsuario, this.IdCaja);
                            string encabezado = "";
                            string detalle = "";

                            // The printer assigned to the reference decides whether a deletion
                            // ticket can be printed. The header and detail text are built here,
                            // before any row is deleted, and printed only at the end of the
                            // branch.
                            string nombre_impresora = SELRAZO.ReglasNegocio.clsReferencias.SeleccionarNombreImpresora(strIdReferencia);
                            if (!String.IsNullOrEmpty(nombre_impresora))
                            {
                                encabezado = SELRAZO.ReglasNegocio.General.EncabezadoImprimirComandas(this.txtNumero.Text);
                                detalle = SELRAZO.ReglasNegocio.General.DetalleImprimirProductoEliminado(this.txtNumero.Text, strMotivoeliminacion, idRegistro);
                            }

                            // "NO" deletes without returning stock. Any other answer from the
                            // dialog takes the else branch, which records the deletion with the
                            // hidden rows so inventory can be returned.
                            if (DevuelveInventario == "NO")
                            {
                                tblDetalle = (DataTable)this.grdDetalle.DataSource;
                                SELRAZO.ReglasNegocio.clsFacturacion.EliminarProducto(fila["ID"].ToString(), txtNumero.Text, fila["IdReferencia"].ToString());
                                tblDetalle.Rows.Remove(fila);
                                tblDetalle.AcceptChanges();
                                grdDetalle.DataSource = tblDetalle;

                                if (idRegistro != "")
                                {
                                    // The filter has no "oculto" condition, so it matches every
                                    // remaining row with the same idregistro. Each match is
                                    // deleted in the database and removed from the table one by
                                    // one, and NumeroRow follows the grid's current cell.
                                    DataRow[] rows = tblDetalle.Select(string.Format("idregistro='{0}'", idRegistro));
                                    foreach (var row in rows)
                                    {
                                        if (row == null) return;
                                        tblDetalle = (DataTable)this.grdDetalle.DataSource;
                                        SELRAZO.ReglasNegocio.clsFacturacion.EliminarProducto(row["ID"].ToString(), txtNumero.Text, row["IdReferencia"].ToString());
                                        tblDetalle.Rows.Remove(row);
                                        tblDetalle.AcceptChanges();
                                        grdDetalle.DataSource = tblDetalle;
                                        if (grdDetalle.CurrentCell != null) NumeroRow = grdDetalle.CurrentCell.RowIndex;
                                    }
                                }


                                // Triggers the pre-invoice button's handler after the rows are
                                // gone, before the characteristics are deleted and the deletion is
                                // recorded.
                                btnPreFactura.PerformClick();
                                if (txtNumero.Text != "")
                                {
                                    SELRAZO.ReglasNegocio.clsFacturacion.EliminarCaracteristicas(txtNumero.Text, strIdReferencia, idRegistro);
                                    // The boolean argument is true on this path and false on the
                                    // inventory-returning path below.
                                    SELRAZO.ReglasNegocio.clsFacturacion.RegistrarProductoEliminado(ID, txtNumero.Text, this.IdCaja, idcajaapertura, this.IdUsuario, this.strCodigoMesa, gIdMesero, strIdReferencia, Descripcion, Cantidad, Valor, Descuento, IVA, impoconsumo, true, strMotivoeliminacion);
                                }
                            }
                            else
                            {
                                // The inventory-returning path works only for a line that belongs
                                // to a numbered invoice. With an empty txtNumero this branch
                                // deletes nothing.
                                if (txtNumero.Text != "")
                                {

                                    tblDetalle = (DataTable)this.grdDetalle.DataSource;
                                    DataRow[] rowsfinal = null;
                                    if (idRegistro != "")
                                        rowsfinal = tblDetalle.Select(string.Format("idregistro='{0}' and oculto=1", idRegistro));


                                    // The hidden rows are handed to the record call before they
                                    // are removed from the table.
                                    SELRAZO.ReglasNegocio.clsFacturacion.RegistrarProductoEliminadoDevuelveInventario(ID, idRegistro, txtNumero.Text, IdBodega, this.IdCaja, idcajaapertura, this.IdUsuario, this.strCodigoMesa, gIdMesero, strIdReferencia, Descripcion, Cantidad, Valor, Descuento, IVA, impoconsumo, false, strMotivoeliminacion, rowsfinal);
                                    if (rowsfinal != null)
                                    {
                                        foreach (var row in rowsfinal)
                                        {
                                            if (row == null) return;
                                            tblDetalle = (DataTable)this.grdDetalle.DataSource;

                                            SELRAZO.ReglasNegocio.clsFacturacion.EliminarProducto(row["ID"].ToString(), txtNumero.Text, row["IdReferencia"].ToString());

                                            tblDetalle.Rows.Remove(row);
                                            tblDetalle.AcceptChanges();
                                        }
                                    }
                                    rowsfinal = null;

                                    //se elimina el registro en la vista;
                                    tblDetalle = (DataTable)this.grdDetalle.DataSource;
                                    // The visible row is deleted last, after its hidden rows, and
                                    // Totalizar then recomputes the totals.
                                    SELRAZO.ReglasNegocio.clsFacturacion.EliminarProducto(fila["ID"].ToString(), txtNumero.Text, fila["IdReferencia"].ToString());

                                    tblDetalle.Rows.Remove(fila);
                                    tblDetalle.AcceptChanges();
                                    grdDetalle.DataSource = tblDetalle;


                                    Totalizar();


                                }

                            }



                            // The print setting "1" asks before printing the deletion ticket, "2"
                            // prints without asking, and any other value prints nothing. Both
                            // cases need a printer name for the reference.
                            if (drarolorLogin.ImprimeProductosAnulados == "1")
                            {
                                if (!String.IsNullOrEmpty(nombre_impresora))
                                {
                                    if (MessageBox.Show(String.Format("¿Desea imprimir comanda con producto anulado?"), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                    {
                                        SELRAZO.ReglasNegocio.General.ImprimirProductoEliminado(txtNumero.Text, encabezado, detalle, nombre_impresora);
                                    }
                                }
                            }
                            else if (drarolorLogin.ImprimeProductosAnulados == "2")
                            {
                                if (!String.IsNullOrEmpty(nombre_impresora))
                                {
                                    SELRAZO.ReglasNegocio.General.ImprimirProductoEliminado(txtNumero.Text, encabezado, detalle, nombre_impresora);
                                }

                            }



                        }
                        else
                        {

                            // No comanda was sent, so the line is deleted straight away with no
                            // permission check, reason or deletion record.
                            tblDetalle = (DataTable)this.grdDetalle.DataSource;
                            //eliminamos de base de datos el registro
                            SELRAZO.ReglasNegocio.clsFacturacion.EliminarProducto(fila["ID"].ToString(), txtNumero.Text, fila["IdReferencia"].ToString());

                            //eliminamos de la temporal de vista
                            tblDetalle.Rows.Remove(fila);
                            tblDetalle.AcceptChanges();
                            this.grdDetalle.DataSource = tblDetalle;
                            if (idRegistro != "")
                            {
                                DataRow[] rows = tblDetalle.Select(string.Format("idregistro='{0}'", idRegistro));
                                foreach (var row in rows)
                                {
                                    if (row == null) return;

                                    tblDetalle = (DataTable)this.grdDetalle.DataSource;
                                    SELRAZO.ReglasNegocio.clsFacturacion.EliminarProducto(row["ID"].ToString(), txtNumero.Text, row["IdReferencia"].ToString());
                                    tblDetalle.Rows.Remove(row);
                                    tblDetalle.AcceptChanges();
                                    grdDetalle.DataSource = tblDetalle;
                                    if (grdDetalle.CurrentCell != null) NumeroRow = grdDetalle.CurrentCell.RowIndex;
                                }
                            }




                            // An empty "Numero" means the line was never saved under an invoice
                            // number, so only the grid is repositioned and totals recalculated,
                            // and the method returns before the pre-invoice and characteristics
                            // steps.
                            if (strNumero == "")
                            {
                                // Same selection rule as the shared block below: if the row count
                                // after deletion equals the deleted index, that row was last and
                                // the previous index is selected; otherwise the same index, now
                                // holding the next row, is selected.
                                rowafterdelete = grdDetalle.RowCount;
                                grdDetalle.ClearSelection();
                                if (grdDetalle.RowCount > 0)
                                {
                                    if (rowafterdelete == NumeroRow)
                                    {
                                        grdDetalle.FirstDisplayedScrollingRowIndex = NumeroRow - 1;
                                        grdDetalle.Refresh();
                                        grdDetalle.CurrentCell = this.grdDetalle.Rows[NumeroRow - 1].Cells["Descripcion"];
                                        grdDetalle.Rows[NumeroRow - 1].Selected = true;
                                    }
                                    else
                                    {
                                        grdDetalle.FirstDisplayedScrollingRowIndex = NumeroRow;
                                        grdDetalle.Refresh();
                                        grdDetalle.CurrentCell = this.grdDetalle.Rows[NumeroRow].Cells["Descripcion"];
                                        grdDetalle.Rows[NumeroRow].Selected = true;
                                    }
                                }
                                else
                                {
                                    // With no lines left, the discount percentage of the totals is
                                    // reset to 0 before Totalizar.
                                    this.Totales_PorcDescuento = 0;
                                }
                                Totalizar();
                                return;
                            }

                            // Saved lines also refresh the pre-invoice and have their
                            // characteristics deleted before the shared repositioning below.
                            btnPreFactura.PerformClick();
                            SELRAZO.ReglasNegocio.clsFacturacion.EliminarCaracteristicas(txtNumero.Text, strIdReferencia, idRegistro);
                        }



                        // Example: with 5 rows, deleting index 4 leaves RowCount 4, which equals
                        // NumeroRow, so index 3 is selected. Deleting index 2 leaves RowCount 4,
                        // which differs, so index 2, formerly row 3, is selected.
                        rowafterdelete = grdDetalle.RowCount;
                        grdDetalle.ClearSelection();
                        if (grdDetalle.RowCount > 0)
                        {
                            if (rowafterdelete == NumeroRow)
                            {
                                grdDetalle.FirstDisplayedScrollingRowIndex = NumeroRow - 1;
                                grdDetalle.Refresh();
                                grdDetalle.CurrentCell = this.grdDetalle.Rows[NumeroRow - 1].Cells["Descripcion"];
                                grdDetalle.Rows[NumeroRow - 1].Selected = true;
                            }
                            else
                            {
                                grdDetalle.FirstDisplayedScrollingRowIndex = NumeroRow;
                                grdDetalle.Refresh();
                                grdDetalle.CurrentCell = this.grdDetalle.Rows[NumeroRow].Cells["Descripcion"];
                                grdDetalle.Rows[NumeroRow].Selected = true;
                            }
                        }
                        else
                        {
                            // An empty grid resets the totals' discount percentage to 0.
                            this.Totales_PorcDescuento = 0;
                        }


                        break;
                }











            }
            catch (Exception ex)
            {
                // Any exception in the deletion steps is shown in the error form. Steps that
                // already ran, such as database deletions, are not undone.
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                fila = null; tblDetalle.Dispose();
            }
        }

        /// <summary>
        /// Adds one to the current line's quantity and scales its hidden rows by the same
        /// proportion. Lines whose comanda was already sent are refused with a warning.
        /// </summary>
        private void btnAumentarCantidad_Click(object sender, EventArgs e)
        {

            DataRow fila = null;
            DataTable tblDetalle = new DataTable();

            try
            {
                switch (ControlFoco)
                {
                    case "IdReferencia":

                        if (grdDetalle.CurrentCell == null) return;
                        int fil = grdDetalle.CurrentCell.RowIndex;
                        if (grdDetalle.Rows[fil].DataBoundItem == null) return;
                        fila = ((DataRowView)grdDetalle.Rows[fil].DataBoundItem).Row;
                        if (fila == null) return;
                        if (bool.Parse((fila["oculto"].ToString() == "") ? "False" : fila["oculto"].ToString())) return;

                        bool comandaenviada = bool.Parse((fila["comandaenviada"].ToString() == "") ? "False" : fila["comandaenviada"].ToString());
                        if (comandaenviada)
                        {
                            MessageBox.Show(String.Format("No se puede aumentar la cantidad del producto {0} porque ya se le genero comanda, ingrese un nuevo registro!", fila["Descripcion"].ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        string idRegistro = fila["idregistro"].ToString();
                        // The quantity before the increment, used as the divisor that keeps the
                        // hidden rows proportional.
                        decimal cantprin = decimal.Parse(fila["Cantidad"].ToString());

                        // The visible row changes in place in the bound DataTable, so the grid
                        // shows the new value without rebinding.
                        fila["Cantidad"] = decimal.Parse(fila["Cantidad"].ToString()) + decimal.One;





                        if (idRegistro != "")
                        {
                            tblDetalle = (DataTable)this.grdDetalle.DataSource;
                            // Only hidden rows of the same idregistro are scaled; visible rows
                            // sharing the id are left unchanged.
                            DataRow[] rows = tblDetalle.Select(string.Format("idregistro='{0}' AND  oculto=1", idRegistro));
                            foreach (var row in rows)
                            {
                                if (row == null) return;
                                // Each hidden row gains its per-unit share. Example: parent 2
                                // becoming 3 with a hidden row of 6 gives 6 + 6/2 = 9, keeping 3
                                // per unit. An original parent quantity of 0 makes the decimal
                                // division throw, and the error form is shown after the parent was
                                // already incremented.
                                row["Cantidad"] = decimal.Parse(row["Cantidad"].ToString()) + decimal.Parse(row["Cantidad"].ToString()) / cantprin;
                            }
                        }


                        Totalizar();

                        // The row is selected again after Totalizar, using the index read at the
                        // start.
                        this.grdDetalle.Rows[fil].Selected = true;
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
                fila = null; tblDetalle.Dispose();
            }
        }

        /// <summary>
        /// Subtracts one from the current line's quantity, never going below 1, and shrinks its
        /// hidden rows in proportion. Lines whose comanda was already sent are refused.
        /// </summary>
        private void btnDisminuirCantidad_Click(object sender, EventArgs e)
        {

            DataRow fila = null;
            DataTable tblDetalle = new DataTable();


            try
            {
                switch (ControlFoco)
                {
                    case "IdReferencia":

                        if (grdDetalle.CurrentCell == null) return;
                        int fil = grdDetalle.CurrentCell.RowIndex;
                        if (grdDetalle.Rows[fil].DataBoundItem == null) return;
                        fila = ((DataRowView)grdDetalle.Rows[fil].DataBoundItem).Row;
                        if (fila == null) return;
                        if (bool.Parse((fila["oculto"].ToString() == "") ? "False" : fila["oculto"].ToString())) return;

                        bool comandaenviada = bool.Parse((fila["comandaenviada"].ToString() == "") ? "False" : fila["comandaenviada"].ToString());
                        if (comandaenviada)
                        {
                            MessageBox.Show(String.Format("No se puede modificar la cantidad del producto {0} porque ya se le genero comanda, por favor verifique!", fila["Descripcion"].ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        int NumeroRow = fil;
                        string idRegistro = fila["idregistro"].ToString();
                        decimal cantprin = decimal.Parse(fila["Cantidad"].ToString());


                        fila["Cantidad"] = decimal.Parse(fila["Cantidad"].ToString()) - decimal.One;
                        // A result of zero or less is set back to 1, so decreasing a quantity of 1
                        // leaves it at 1.
                        if (decimal.Parse(fila["Cantidad"].ToString()) <= decimal.Zero)
                            fila["Cantidad"] = 1;
                        decimal cantmostrar;
                        cantmostrar = 0;





                        if (idRegistro != "")
                        {
                            tblDetalle = (DataTable)this.grdDetalle.DataSource;
                            DataRow[] rows = tblDetalle.Select(string.Format("idregistro='{0}' AND  oculto=1", idRegistro));
                            foreach (var row in rows)
                            {
                                if (row == null) return;
                                // The hidden row's quantity before the change, restored if the
                                // subtraction would reach zero.
                                cantmostrar = decimal.Parse(row["Cantidad"].ToString());
                                // Each hidden row loses one unit's share. Example: parent 3
                                // becoming 2 with a hidden row of 9 gives 9 - 9/3 = 6. When the
                                // parent is 1, the hidden row would drop to 0 and is restored by
                                // the next line.
                                row["Cantidad"] = decimal.Parse(row["Cantidad"].ToString()) - decimal.Parse(row["Cantidad"].ToString()) / cantprin;
                                if (decimal.Parse(row["Cantidad"].ToString()) <= decimal.Zero) row["Cantidad"] = cantmostrar;
                            }
                        }

                        Totalizar();

                        this.grdDetalle.Rows[NumeroRow].Selected = true;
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
                fila = null; tblDetalle.Dispose();
            }
        }

        /// <summary>
        /// Lets the user type a new quantity for the current line on a touch keypad. Lines with a
        /// sent comanda, lines that have hidden rows and a zero entry are all refused.
        /// </summary>
        private void btnTecladoTactil_Click(object sender, EventArgs e)
        {
            DataTable tblDetalle = new DataTable();


            try
            {

                int fil = grdDetalle.CurrentCell.RowIndex;
                if (grdDetalle.Rows[fil].DataBoundItem == null) return;
                DataRow fila = ((DataRowView)grdDetalle.Rows[fil].DataBoundItem).Row;
                if (fila == null) return;
                if (bool.Parse((fila["oculto"].ToString() == "") ? "False" : fila["oculto"].ToString())) return;

                bool comandaenviada = bool.Parse((fila["comandaenviada"].ToString() == "") ? "False" : fila["comandaenviada"].ToString());
                if (comandaenviada)
                {
                    MessageBox.Show(String.Format("No se puede modificar la cantidad del producto {0} porque ya se le genero comanda, por favor verifique!", fila["Descripcion"].ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                decimal cantidad = decimal.Parse(fila["Cantidad"].ToString());
                string idRegistro = fila["idregistro"].ToString();
                // A line with hidden rows returns silently here, because a typed quantity would
                // not rescale those rows the way the increase and decrease buttons do.
                if (idRegistro != "")
                {
                    tblDetalle = (DataTable)this.grdDetalle.DataSource;
                    DataRow[] rows = tblDetalle.Select(string.Format("idregistro='{0}' AND  oculto=1", idRegistro));
                    if (rows.Length != 0)
                    {
                        return;
                    }
                }

                // The keypad opens with the current quantity as its starting text.
                drarolorTecladoTactilP frm = new drarolorTecladoTactilP(cantidad.ToString());
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.BringToFront();
                frm.ShowDialog(this);

                // The keypad's result is parsed with decimal.Parse, so text that is not a number
                // throws and ends in the error form without changing the row.
                decimal cantidadnueva = decimal.Parse(frm.DatoModificado);
                frm.Dispose();

                if (cantidadnueva == 0)
                {
                    MessageBox.Show(String.Format("No se permite ingresar cantidades en cero, por favor verifique!"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                fila["Cantidad"] = cantidadnueva;
                // A line already saved under an invoice number is recalculated through the
                // pre-invoice button; unsaved lines only go through Totalizar.
                if (fila["Numero"].ToString() != "")
                    btnPreFactura.PerformClick();
                else
                {
                    Totalizar();
                }




                this.grdDetalle.Rows[fil].Selected = true;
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
                tblDetalle.Dispose();
            }
        }

        /// <summary>
        /// Opens the reference search filtered by the form's warehouse and loads the chosen
        /// reference into the entry fields.
        /// </summary>
        private void btnBuscar_Click(object sender, EventArgs e)
        {
            try
            {


                DataRow row;
                drarolorBusqueda busqueda = new drarolorBusqueda("referenciafacturaciontpv", "Facturación POS: Búsqueda de referencias", "", this.IdBodega);
                busqueda.ShowDialog();
                row = busqueda.drRegistroSeleccionado;
                busqueda.Dispose();

                // Closing the search without a selection clears the code box and returns focus to
                // it.
                if (row == null)
                {
                    txtCodigoRef.Text = "";
                    txtCodigoRef.Focus();
                    return;
                }


                txtCodigoRef.Text = row["IdReferencia"].ToString();


                if (CargarInfoReferencia())
                {

                }
                else
                {
                    // If the reference fails to load, the detail controls are cleared but the
                    // typed code is put back, and totals are not recalculated.
                    string strReferencia = txtCodigoRef.Text; LimpiarControlesDetalle(); txtCodigoRef.Text = strReferencia; return;
                }

                Totalizar();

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
        /// Leaves the invoice to return to the tables view. A non-empty invoice is saved on hold
        /// first, and an empty numbered invoice releases its tables.
        /// </summary>
        private void btnMesas_Click(object sender, EventArgs e)
        {
            try
            {

                if (txtNumero.Text != "")
                {
                    // A numbered invoice with no lines frees its tables instead of being saved.
                    if (((DataTable)this.grdDetalle.DataSource).Rows.Count == 0)
                        SELRAZO.ReglasNegocio.clsFacturacion.LibararMesas(txtNumero.Text);
                    else
                    {
                        // Setting the hold checkbox before GuardarFactura saves the invoice as on
                        // hold. If the save fails the form stays open.
                        chkespera.Checked = true;
                        if (!GuardarFactura()) return;
                    }

                }
                else
                {
                    if (((DataTable)this.grdDetalle.DataSource).Rows.Count > 0)
                    {
                        chkespera.Checked = true;
                        if (!GuardarFactura()) return;
                    }
                }


                // Reached after a successful save, after the tables are released, or when an
                // unnumbered invoice has no lines.
                this.Close();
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
        /// While a numbered invoice is on hold, shows the time elapsed since dtmFechaCreacion as
        /// hours:minutes and keeps the span in the gtimespan field.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {

            if (txtNumero.Text != "" && chkespera.Checked)
            {
                gtimespan = DateTime.Now - dtmFechaCreacion;
                int dias = gtimespan.Days;
                int horas = gtimespan.Hours;
                // Days are folded into hours so the display can pass 24. Example: 1 day 2 hours 5
                // minutes shows "26:5", because the minutes are not zero-padded.
                horas = horas + (dias * 24);
                int minutes = gtimespan.Minutes;
                lblTiempoTrans.Text = horas.ToString() + ":" + minutes.ToString();
            }
        }

        /// <summary>
        /// Saves the invoice and opens the characteristics dialog for the current line, then
        /// reselects that line in the grid.
        /// </summary>
        private void btnCaracteristicas_Click(object sender, EventArgs e)
        {
            try
            {

                // guardaractivado is set while the handler runs and cleared in the finally block,
                // including after the early returns.
                if (this.guardaractivado)
                    return;
                this.guardaractivado = true;
                if (grdDetalle.CurrentCell == null) return;
                DataRow fila = null;

                int fil = grdDetalle.CurrentCell.RowIndex;
                if (grdDetalle.Rows[fil].DataBoundItem == null) return;
                fila = ((DataRowView)grdDetalle.Rows[fil].DataBoundItem).Row;
                if (fila == null) return;
                if (bool.Parse((fila["oculto"].ToString() == "") ? "False" : fila["oculto"].ToString())) return;
                // The invoice is saved before the dialog opens, and a failed save leaves without
                // opening it.
                if (!GuardarFactura()) return;


                // The dialog receives the line's reference, the invoice number and the line's
                // idregistro, so its changes apply to that single line.
                drarolorReferenciasCaracteristicas frm = new drarolorReferenciasCaracteristicas(fila["IdReferencia"].ToString(), txtNumero.Text, fila["idregistro"].ToString(), drarolorReferenciasCaracteristicas.Tipo.Caracteristicas);
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.ShowDialog();
                frm.Dispose();
                // After the dialog closes, the grid is scrolled back to the same row index, with
                // the focus on its "Descripcion" cell.
                this.grdDetalle.ClearSelection();
                grdDetalle.FirstDisplayedScrollingRowIndex = fil;
                grdDetalle.Refresh();
                grdDetalle.CurrentCell = this.grdDetalle.Rows[fil].Cells["Descripcion"];
                grdDetalle.Rows[fil].Selected = true;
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
                this.guardaractivado = false;
            }

        }
    }
}
