/*
 * Edits the line items of a POS sale shown in grdDetalle. It removes lines, steps or types
 * quantities, adds a product through a search, opens a line's characteristics, changes the table,
 * returns to the table screen and shows elapsed time. The grid is bound to a DataTable whose rows
 * share an idregistro value to tie a main line to its extra lines; oculto marks hidden sub-product
 * lines and comandaenviada marks lines already sent to preparation. An empty txtNumero means no
 * invoice number yet, and several paths then recalculate with Totalizar instead of btnPreFactura.
 * The guardaractivado flag blocks re-entry into the save-driven handlers, and every handler routes
 * exceptions to the frmErrores dialog.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;
using SELRAZO.ReglasNegocio;
using System.Configuration;
using SELRAZO.Clases;
using Newtonsoft.Json;
using System.Net.Http;
using ribiLicencia;

namespace SELRAZO.Formularios
{
    public partial class drarolorFacturacionPosBar : Form
    {
        /// <summary>
        /// Removes the selected line when ControlFoco is "IdReferencia". It deletes the line from
        /// the database, also from the SQL Server copy when configured, and from the grid's
        /// DataTable, along with the other lines that share its idregistro. Lines already sent to
        /// preparation take a longer path: a permission check, an optional return to inventory, a
        /// cancellation reason, a log entry and an optional ticket to the preparation printer.
        /// Afterwards the grid selection moves to a neighbouring row.
        /// </summary>
        private void EliminarRegistro()
        {
            DataRow dr = null;
            // Starts as an empty table so the finally block has something to dispose even when the
            // method returns early.
            DataTable dt = new DataTable();

            try
            {
                // Any ControlFoco value other than "IdReferencia" matches no case, so the method
                // then does nothing at all.
                switch (ControlFoco)
                {
                    case "IdReferencia":
                        if (grdDetalle.CurrentCell == null)
                            return; //si no tiene celda, no eliminar nada, porq no tiene nada seleccionado
                        int irow = grdDetalle.CurrentCell.RowIndex;
                        if (grdDetalle.Rows[irow].DataBoundItem == null)
                            return; //cuando esta en blanco

                        // The grid is bound to a DataTable, so each bound item is a DataRowView
                        // and its Row is the live DataRow that the steps below read and remove.
                        dr = (grdDetalle.Rows[irow].DataBoundItem as DataRowView).Row;
                        if (dr == null)
                            return;


                        // An empty oculto cell counts as False. Any other text must be "True" or
                        // "False" (case-insensitive), or bool.Parse throws and the error form is
                        // shown.
                        if (bool.Parse((dr["oculto"].ToString() == "") ? "False" : dr["oculto"].ToString()))
                            return;//si es un subproducto no se puede eliminar solo el principal

                        int currentrow = irow;

                        // comandaenviada uses the same empty-as-False parsing, and a True value
                        // sends the removal down the preparation branch below.
                        bool espreparacion = bool.Parse((dr["comandaenviada"].ToString() == "") ? "False" : dr["comandaenviada"].ToString());
                        string pregunta = "";
                        string descuentainventario = "";
                        // An empty idregistro means the line has no companion lines, so every
                        // group cleanup below is skipped.
                        string sidregistro = dr["idregistro"].ToString();

                        string referencia = dr["IdReferencia"].ToString();
                        int rowafterdelete = 0;

                        // Read before any removal. An empty Numero makes the non-preparation path
                        // recalculate locally and return, without running btnPreFactura.
                        string numeroFactura = dr["Numero"].ToString();

                        //1.De entrada validar si el item que se esta eliminando esta en preparacion o no, si lo esta preguntar por que motivo a queriendo eliminarlo y si quiere volver a dejar en  el inventario
                        if (espreparacion) //
                        {
                            // Each check here cancels the removal before anything is changed: a
                            // blank id, a blank password, a wrong pair, or a substitute user
                            // without removal rights. When the form's own user lacks the right,
                            // the user who signs in is checked in their place.
                            if (!ReglasNegocio.clsUsuario.puedeeliminarproductosPOS(IdUsuario)) //si no tiene permisos para eliminar el usuario que abrio el turno entonces preguntar si tiene pemiso de anular
                            {
                                MessageBox.Show("El administrador no le ha otorgado permisos para eliminar productos.", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                drarolorLogin2 logu = new drarolorLogin2();
                                logu.ShowDialog();
                                if (logu.IdUsuario.Trim() == "")
                                    return;

                                if (logu.ClaveUsuario.Trim() == "")
                                    return;

                                // An empty result table means the id and password pair did not
                                // match any user.
                                DataTable dtval = clsSeguridad.ValidarUsuario(logu.IdUsuario, logu.ClaveUsuario);
                                if (dtval.Rows.Count == 0)
                                {
                                    MessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    logu.Dispose();
                                    dtval.Dispose();
                                    return;
                                }

                                // The rights are checked again for the user who signed in, not for
                                // the form's IdUsuario, so the removal goes ahead only for a user
                                // who holds the right.
                                if (!ReglasNegocio.clsUsuario.puedeeliminarproductosPOS(logu.IdUsuario))
                                {
                                    MessageBox.Show("El usuario ingresado no tiene permisos para eliminar productos.", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    logu.Dispose();
                                    dtval.Dispose();
                                    return;
                                }
                                logu.Dispose();
                                dtval.Dispose();
                            }

                            //SELECCIONA SI QUIEREN QUE SI O NO SE VUELVAN A DESCUENTAR INVENTARIOS**************
                            if (drarolorLogin.PreguntaSiDescargaInventario == "1") //1-si,2-no
                            {
                                // The user chooses only when the setting is "1". The branch below
                                // compares the answer with the exact text "NO": that value takes
                                // the delete-and-log path, and any other answer takes the
                                // return-to-inventory path.
                                drarolorEliminarDevuelveInventario frEliminarDevuelveInventario = new drarolorEliminarDevuelveInventario();
                                frEliminarDevuelveInventario.StartPosition = FormStartPosition.CenterScreen;
                                frEliminarDevuelveInventario.BringToFront();

                                frEliminarDevuelveInventario.ShowDialog();
                                descuentainventario = frEliminarDevuelveInventario.DevuelveInventario;//si o no descuentan inventario
                                frEliminarDevuelveInventario.Dispose();

                            }
                            else
                                descuentainventario = "NO";//si no esta activo que no descuenten,no guardar los registros

                            //--------SELECCIONA LLEGO EL MOTIVO DE ANULACION-------------------------
                            drarolorSeleccionarMotivoAnulacion oDrarolorSeleccionarMotivoAnulacion = new drarolorSeleccionarMotivoAnulacion();
                            // The cancellation reason is asked for every removal in the
                            // preparation branch, whichever inventory answer was given. It then
                            // goes both to the log call and to the printed ticket body.
                            oDrarolorSeleccionarMotivoAnulacion.StartPosition = FormStartPosition.CenterScreen;
                            oDrarolorSeleccionarMotivoAnulacion.BringToFront();
                            oDrarolorSeleccionarMotivoAnulacion.ShowDialog();


                            pregunta = oDrarolorSeleccionarMotivoAnulacion.Respuesta; //si esta o no en preparacion


                            // ID identifies this one line, while idregistro is shared by its whole
                            // group. The amounts are parsed now because the log calls run after
                            // the row is removed. An empty or non-numeric cell makes decimal.Parse
                            // throw and stops the method before any deletion.
                            string idregistro = dr["ID"].ToString();
                            string descripcioncomanda = dr["Descripcion"].ToString();
                            decimal cantidadcomanda = decimal.Parse(dr["Cantidad"].ToString());
                            decimal valorcomanda = decimal.Parse(dr["Valor"].ToString());
                            decimal descuentocomanda = decimal.Parse(dr["Descuento"].ToString());
                            decimal ivacomanda = decimal.Parse(dr["IVA"].ToString());
                            decimal impoconsumocomanda = decimal.Parse(dr["impoconsumo"].ToString());

                            // Looked up from IdUsuario and IdCaja and passed to both log calls
                            // next to IdCaja itself.
                            string idcaja = clsCajas.ConsultarIdCajaApertura(IdUsuario, IdCaja);
                            //5.imprimir la comanda con el ticket que fue eliminado
                            //van las casas de imprimir comunes
                            string encabezado = "";
                            string detalle = "";

                            string impresora = "";
                            // An empty printer name means no ticket text is built and nothing is
                            // printed, whatever the print setting says.
                            impresora = clsReferencias.SeleccionarNombreImpresora(referencia); //a partir de la referencia que estan eliminando buscar la impresora asociada a eso
                                                                                               //3.si esta en preparacion y lo que están eliminando tiene preparacion de cocina o barra, siempre se debe imprimir y preguntar

                            if (!string.IsNullOrEmpty(impresora)) //si no tiene impresora no es necesario, pregunte o no pregunte, no se puede imprimir ya que no sabe por donde se imprime, por eso se valida siempre
                            {
                                // The header and body are composed here, while the line is still
                                // in the database and the grid. They are printed only after the
                                // removal, at the end of this branch.
                                encabezado = ReglasNegocio.General.EncabezadoImprimirComandas(txtNumero.Text);
                                detalle = ReglasNegocio.General.DetalleImprimirProductoEliminado(txtNumero.Text, pregunta, idregistro);
                            }
                            //****eliminar acá*********************
                            //2.De entrada preguntar si quiere que se devuelva o elimine el producto del inventario.
                            //si lo define despues que ya guardo, y ya se descargo el inventario, no se puede volver a descargar, tendria que entrar a editar y cambiar de cantidad a cero, para que se devuelva
                            if (descuentainventario == "NO") //NO,CANTIDAD(osea pregunto=la cantidad)
                            {
                                // Delete-and-log path, in this order: the main line, then its
                                // companions, then btnPreFactura, and finally the characteristics
                                // removal and the log call, which both need an invoice number.
                                ReglasNegocio.clsFacturacion.EliminarProducto(idregistro, this.txtNumero.Text, referencia);//elimina el producto de la base de datos
                                // The secondary SQL Server copy is updated only when a connection
                                // string named "conexionserver" exists in the configuration. The
                                // same check guards every EliminarProductoSQLServer call in this
                                // method.
                                if (System.Configuration.ConfigurationManager.ConnectionStrings["conexionserver"] != null)
                                {
                                    clsFacturacion.EliminarProductoSQLServer(idregistro, this.txtNumero.Text, referencia);
                                }

                                dt = (System.Data.DataTable)grdDetalle.DataSource;
                                dt.Rows.Remove(dr); //elimina el producto del dataset
                                // AcceptChanges also commits any pending edits on the remaining
                                // rows, so the table holds no change state when it is rebound.
                                dt.AcceptChanges();
                                grdDetalle.DataSource = dt;

                                //****si es un producto principal que elimine los adicionales-----------------
                                if (sidregistro != "")
                                {
                                    // The main row is already gone, so this selection returns only
                                    // its companions. Example: a main line and two extras, all
                                    // with idregistro 7, leave two rows here, and each is deleted
                                    // from the database, the mirror and the table.
                                    System.Data.DataRow[] dres = dt.Select(string.Format("idregistro='{0}'", sidregistro));
                                    foreach (DataRow dresul in dres)
                                    {
                                        if (dresul == null) return;

                                        ReglasNegocio.clsFacturacion.EliminarProducto(dresul["ID"].ToString(), this.txtNumero.Text, dresul["IdReferencia"].ToString());//elimina el producto de la base de datos

                                        if (System.Configuration.ConfigurationManager.ConnectionStrings["conexionserver"] != null)
                                        {
                                            clsFacturacion.EliminarProductoSQLServer(dresul["ID"].ToString(), this.txtNumero.Text, dresul["IdReferencia"].ToString());
                                        }


                                        dt = (System.Data.DataTable)grdDetalle.DataSource;
                                        dt.Rows.Remove(dresul); //elimina el producto del dataset
                                        dt.AcceptChanges();
                                        grdDetalle.DataSource = dt;

                                        // currentrow follows the grid's current cell after each
                                        // removal, so the selection restore at the end starts from
                                        // where the grid actually is.
                                        if (grdDetalle.CurrentCell != null)
                                            currentrow = grdDetalle.CurrentCell.RowIndex;

                                    }
                                }

                                // Runs after the whole group is gone, so the recalculated invoice
                                // no longer counts any of the removed lines.
                                btnPreFactura.PerformClick();
                                //***fin si es producto principal eliminar los adicionales--------------------



                                //SOLO GUARDAR SI YA HIZO UNA PREFACTURA PREVIA
                                if (this.txtNumero.Text != "")
                                {
                                    //si devuelve el inventario no guarda en el log de productos eliminados
                                    //si no devuelve el inventario guarda en el log de productos eliminados
                                    ReglasNegocio.clsFacturacion.EliminarCaracteristicas(this.txtNumero.Text, referencia, sidregistro);//se envia el idregistro para que elimine las que van segun combo y adicionales
                                    // The log gets the values captured before removal, both cash
                                    // ids, the table code, the waiter and the reason. It passes
                                    // true where the return-to-inventory log passes false.
                                    ReglasNegocio.clsFacturacion.RegistrarProductoEliminado(idregistro, this.txtNumero.Text, IdCaja, idcaja, IdUsuario, this.strCodigoMesa, gIdMesero, referencia, descripcioncomanda, cantidadcomanda, valorcomanda, descuentocomanda, ivacomanda, impoconsumocomanda, true, pregunta);
                                }
                            }

                            else//SI(descarga productos compuestos desde la receta osea COMBOS de nuevo)
                            {
                                // In this path nothing is removed unless txtNumero has a value.
                                // With an empty number the line stays in the grid and only the
                                // optional print below runs.
                                if (this.txtNumero.Text != "")
                                {

                                    // The table is taken from the grid so the companion selection
                                    // and the removals below act on the rows actually displayed.
                                    dt = (System.Data.DataTable)grdDetalle.DataSource;

                                    System.Data.DataRow[] dres = null;
                                    if (sidregistro != "")
                                    {
                                        // The other lines sharing its idregistro, hidden children
                                        // and visible options alike, are collected before the log
                                        // call so they can be passed along with the main line.
                                        // They stay null when the line has no idregistro.
                                        dres = dt.Select(string.Format("idregistro='{0}' and ID<>'{1}'", sidregistro, idregistro));
                                    }

                                    // The log call runs before any deletion. It receives IdBodega,
                                    // the group's idregistro and the companion rows while they are
                                    // still in the table.
                                    ReglasNegocio.clsFacturacion.RegistrarProductoEliminadoDevuelveInventario(idregistro, sidregistro, this.txtNumero.Text, this.IdBodega, IdCaja, idcaja, IdUsuario, this.strCodigoMesa, gIdMesero, referencia, descripcioncomanda, cantidadcomanda, valorcomanda, descuentocomanda, ivacomanda, impoconsumocomanda, false, pregunta, dres);

                                    // The ?? fallback makes the loop run zero times for an
                                    // ungrouped line. Each companion is then deleted from the
                                    // database, the mirror and the table, in that order.
                                    foreach (DataRow dresul in dres ?? new DataRow[0])
                                    {
                                        if (dresul == null) return;

                                        ReglasNegocio.clsFacturacion.EliminarProducto(dresul["ID"].ToString(), this.txtNumero.Text, dresul["IdReferencia"].ToString());//elimina el producto de la base de datos

                                        if (System.Configuration.ConfigurationManager.ConnectionStrings["conexionserver"] != null)
                                        {
                                            clsFacturacion.EliminarProductoSQLServer(dresul["ID"].ToString(), this.txtNumero.Text, dresul["IdReferencia"].ToString());
                                        }


                                        dt = (System.Data.DataTable)grdDetalle.DataSource;
                                        dt.Rows.Remove(dresul); //elimina el producto del dataset
                                        dt.AcceptChanges();
                                    }

                                    dres = null;

                                    // In this path the main line is deleted after its companions,
                                    // the reverse of the delete-and-log path.
                                    ReglasNegocio.clsFacturacion.EliminarProducto(dr["ID"].ToString(), this.txtNumero.Text, dr["IdReferencia"].ToString());//elimina el producto de la base de datos

                                    if (System.Configuration.ConfigurationManager.ConnectionStrings["conexionserver"] != null)
                                    {
                                        clsFacturacion.EliminarProductoSQLServer(dr["ID"].ToString(), this.txtNumero.Text, dr["IdReferencia"].ToString());
                                    }


                                    dt = (System.Data.DataTable)grdDetalle.DataSource;
                                    dt.Rows.Remove(dr); //elimina el producto del dataset
                                    dt.AcceptChanges();

                                    // Here characteristics are removed only for grouped lines,
                                    // while the other two paths call EliminarCaracteristicas even
                                    // when idregistro is empty.
                                    if (sidregistro != "")
                                        ReglasNegocio.clsFacturacion.EliminarCaracteristicas(this.txtNumero.Text, referencia, sidregistro);//se envia el idregistro para que elimine las que van segun combo y adicionales

                                    // The table is rebound once, after the main line and all
                                    // companions are gone, and Totalizar then recalculates
                                    // locally; this path does not run btnPreFactura.
                                    grdDetalle.DataSource = dt;

                                    Totalizar();
                                }
                            }


                            // Print setting "1" asks before printing, "2" prints without asking,
                            // and any other value prints nothing. Both printing cases need a
                            // printer name and use the header and body composed before the
                            // removal, whichever inventory path ran.
                            if (drarolorLogin.ImprimeProductosAnulados == "1")//PREGUNTE SI QUIERE IMPRIMIR
                            {
                                //LO IMPRIME INDEPENDIENTEMENTE SI DEVUELVA O NO PORQUE PERO UNICAMENTE SALEN DE IMPRESORAS DE PREPARACION DE PEDIDOS POS
                                if (!string.IsNullOrEmpty(impresora))
                                {
                                    if (MessageBox.Show(string.Format("¿Desea imprimir comanda con producto anulado?"), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                    {
                                        ReglasNegocio.General.ImprimirProductoEliminado(txtNumero.Text, encabezado, detalle, impresora);
                                    }
                                }
                            }
                            else if (drarolorLogin.ImprimeProductosAnulados == "2")//NO PREGUNTE IMPRIMA
                            {
                                if (!string.IsNullOrEmpty(impresora))
                                {
                                    ReglasNegocio.General.ImprimirProductoEliminado(txtNumero.Text, encabezado, detalle, impresora);
                                }
                            }
                        }
                        else //si no esta en preparacion, entonces si eliminar
                        {
                            // Lines not yet sent to preparation are removed with no permission
                            // check, reason, log or ticket. The main line goes first, then its
                            // companions, the same order as the delete-and-log path.
                            ReglasNegocio.clsFacturacion.EliminarProducto(dr["ID"].ToString(), this.txtNumero.Text, dr["IdReferencia"].ToString());//elimina el producto de la base de datos

                            if (System.Configuration.ConfigurationManager.ConnectionStrings["conexionserver"] != null)
                            {
                                clsFacturacion.EliminarProductoSQLServer(dr["ID"].ToString(), this.txtNumero.Text, dr["IdReferencia"].ToString());
                            }

                            dt = (System.Data.DataTable)grdDetalle.DataSource;
                            dt.Rows.Remove(dr); //elimina el producto del dataset
                            dt.AcceptChanges();
                            grdDetalle.DataSource = dt;

                            //****si es un producto principal que elimine los adicionales-----------------
                            if (sidregistro != "")
                            {
                                // With the main row already removed, this returns only the
                                // companions, hidden and visible alike.
                                System.Data.DataRow[] dres = dt.Select(string.Format("idregistro='{0}'", sidregistro));
                                foreach (DataRow dresul in dres)
                                {
                                    if (dresul == null) return;

                                    ReglasNegocio.clsFacturacion.EliminarProducto(dresul["ID"].ToString(), this.txtNumero.Text, dresul["IdReferencia"].ToString());//elimina el producto de la base de datos

                                    if (System.Configuration.ConfigurationManager.ConnectionStrings["conexionserver"] != null)
                                    {
                                        clsFacturacion.EliminarProductoSQLServer(dresul["ID"].ToString(), this.txtNumero.Text, dresul["IdReferencia"].ToString());
                                    }


                                    dt = (System.Data.DataTable)grdDetalle.DataSource;
                                    dt.Rows.Remove(dresul); //elimina el producto del dataset
                                    dt.AcceptChanges();
                                    grdDetalle.DataSource = dt;

                                    // currentrow is refreshed after each companion removal so the
                                    // selection restore starts from the grid's present current
                                    // cell.
                                    if (grdDetalle.CurrentCell != null)
                                        currentrow = grdDetalle.CurrentCell.RowIndex;

                                }
                            }
                            //***fin si es producto principal eliminar los adicionales--------------------

                            //solo en el caso de que el numero factura este vacio osea no han guardado nada
                            if (numeroFactura == "")
                            {
                                // For a line with no Numero, the selection is restored and totals
                                // are recalculated locally. The method then returns, so
                                // btnPreFactura and EliminarCaracteristicas below do not run.
                                rowafterdelete = grdDetalle.RowCount;
                                grdDetalle.ClearSelection();
                                if (grdDetalle.RowCount > 0)
                                {
                                    if (rowafterdelete == currentrow)
                                    {
                                        grdDetalle.FirstDisplayedScrollingRowIndex = (currentrow - 1);
                                        grdDetalle.Refresh();
                                        grdDetalle.CurrentCell = grdDetalle.Rows[currentrow - 1].Cells["Descripcion"];
                                        grdDetalle.Rows[currentrow - 1].Selected = true;
                                    }
                                    else
                                    {
                                        grdDetalle.FirstDisplayedScrollingRowIndex = currentrow;
                                        grdDetalle.Refresh();
                                        grdDetalle.CurrentCell = grdDetalle.Rows[currentrow].Cells["Descripcion"];
                                        grdDetalle.Rows[currentrow].Selected = true;
                                    }
                                }
                                else
                                    Totales_PorcDescuento = 0;
                                Totalizar();
                                return;
                            }
                            // Reached only when the line had a Numero: the invoice is recalculated
                            // through btnPreFactura before its characteristics are removed.
                            btnPreFactura.PerformClick(); //recalculael total de la factura
                            ReglasNegocio.clsFacturacion.EliminarCaracteristicas(this.txtNumero.Text, referencia, sidregistro);//se envia el idregistro para que elimine las que van segun combo y adicionales
                        }

                        // Selection restore: the row count after removal is compared with the old
                        // index. Example: with 5 rows, removing index 4 leaves 4 rows, 4 equals 4,
                        // so row 3 becomes current. Removing index 2 also leaves 4 rows, 4 differs
                        // from 2, so index 2 (the row that moved up) becomes current. An empty
                        // grid instead resets Totales_PorcDescuento to 0.
                        rowafterdelete = grdDetalle.RowCount;
                        grdDetalle.ClearSelection();
                        if (grdDetalle.RowCount > 0)
                        {
                            if (rowafterdelete == currentrow)
                            {
                                grdDetalle.FirstDisplayedScrollingRowIndex = (currentrow - 1);
                                grdDetalle.Refresh();
                                grdDetalle.CurrentCell = grdDetalle.Rows[currentrow - 1].Cells["Descripcion"];
                                grdDetalle.Rows[currentrow - 1].Selected = true;
                            }
                            else
                            {
                                grdDetalle.FirstDisplayedScrollingRowIndex = currentrow;
                                grdDetalle.Refresh();
                                grdDetalle.CurrentCell = grdDetalle.Rows[currentrow].Cells["Descripcion"];
                                grdDetalle.Rows[currentrow].Selected = true;
                            }
                        }
                        else
                            Totales_PorcDescuento = 0;
                        break;
                }

            }
            catch (Exception ex)
            {
                // Any exception, including a bool.Parse or decimal.Parse failure on cell text, is
                // shown modally in the error form. Steps that finished before the exception stay
                // done.
                frmErrores oErrores = new frmErrores(ex);
                oErrores.BringToFront();
                oErrores.ShowDialog(this);
                oErrores.Dispose();
            }
            finally
            {
                dr = null;
                dt.Dispose();
            }
        }

        /// <summary>
        /// Adds one unit to the selected main line and scales its hidden sub-product lines in
        /// proportion, so each child keeps the same quantity per unit of the main line. Hidden
        /// lines themselves cannot be stepped, and lines already sent to preparation are refused
        /// with a warning.
        /// </summary>
        void btnAumentarCantidad_Click(object sender, EventArgs e)
        {
            DataRow dr = null;
            DataTable dt = new DataTable();

            try
            {
                switch (ControlFoco)
                {
                    case "IdReferencia":
                        if (grdDetalle.CurrentCell == null)
                            return; //si no tiene celda, no eliminar nada, porq no tiene nada seleccionado
                        int irow = grdDetalle.CurrentCell.RowIndex;
                        if (grdDetalle.Rows[irow].DataBoundItem == null)
                            return; //cuando esta en blanco

                        dr = (grdDetalle.Rows[irow].DataBoundItem as DataRowView).Row;
                        if (dr == null)
                            return;

                        if (bool.Parse((dr["oculto"].ToString() == "") ? "False" : dr["oculto"].ToString()))
                            return;//si es un subproducto no se puede cambiar la cantidad

                        // Same empty-as-False parsing as the other handlers. A sent line must be
                        // entered again as a new line, not increased.
                        bool espreparacion = bool.Parse((dr["comandaenviada"].ToString() == "") ? "False" : dr["comandaenviada"].ToString());

                        if (espreparacion)
                        {
                            MessageBox.Show(string.Format("No se puede aumentar la cantidad del producto {0} porque ya se le genero comanda, ingrese un nuevo registro!", dr["Descripcion"].ToString()), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }


                        string sidregistro = dr["idregistro"].ToString();
                        // The quantity before the increment is kept as the divisor for each
                        // child's per-unit share.
                        decimal cantidadprin = decimal.Parse(dr["Cantidad"].ToString());

                        dr["Cantidad"] = (decimal.Parse(dr["Cantidad"].ToString()) + 1);

                        if (sidregistro != "")
                        {
                            dt = (System.Data.DataTable)grdDetalle.DataSource;
                            // Only hidden (oculto=1) companions are scaled. Visible extras that
                            // share the idregistro keep their quantity.
                            System.Data.DataRow[] dres = dt.Select(string.Format("idregistro='{0}' AND  oculto=1", sidregistro));
                            foreach (DataRow dresul in dres)
                            {
                                if (dresul == null) return;

                                // Each child grows by its share per main unit. Example: main 2 and
                                // child 6 give a share of 6/2 = 3, so the child becomes 9 while
                                // the main line becomes 3. A main quantity of 0 makes the decimal
                                // division throw DivideByZeroException, which the catch handles
                                // after the main line has already been incremented.
                                dresul["Cantidad"] = (decimal.Parse(dresul["Cantidad"].ToString()) + (decimal.Parse(dresul["Cantidad"].ToString()) / cantidadprin));
                            }
                        }

                        // Totalizar recalculates locally even when the invoice already has a
                        // number; this handler does not run btnPreFactura.
                        Totalizar(); //recalculadoras
                        grdDetalle.Rows[irow].Selected = true;
                        break;
                }

            }
            catch (Exception ex)
            {
                frmErrores oErrores = new frmErrores(ex);
                oErrores.BringToFront();
                oErrores.ShowDialog(this);
                oErrores.Dispose();
            }
            finally
            {
                dr = null;
                dt.Dispose();
            }
        }

        /// <summary>
        /// Removes one unit from the selected main line, never going below 1, and shrinks its
        /// hidden sub-product lines by their per-unit share. It uses the same guards as the
        /// increase handler: a current cell, a bound row, a main line, and not sent to preparation.
        /// </summary>
        void btnDisminuirCantidad_Click(object sender, EventArgs e)
        {
            DataRow dr = null;
            DataTable dt = new DataTable();

            try
            {
                switch (ControlFoco)
                {
                    case "IdReferencia":
                        if (grdDetalle.CurrentCell == null)
                            return; //si no tiene celda, no eliminar nada, porq no tiene nada seleccionado
                        int irow = grdDetalle.CurrentCell.RowIndex;
                        if (grdDetalle.Rows[irow].DataBoundItem == null)
                            return; //cuando esta en blanco

                        dr = (grdDetalle.Rows[irow].DataBoundItem as DataRowView).Row;
                        if (dr == null)
                            return;

                        if (bool.Parse((dr["oculto"].ToString() == "") ? "False" : dr["oculto"].ToString()))
                            return;//si es un subproducto no se puede cambiar la cantidad

                        bool espreparacion = bool.Parse((dr["comandaenviada"].ToString() == "") ? "False" : dr["comandaenviada"].ToString());

                        if (espreparacion)
                        {
                            MessageBox.Show(string.Format("No se puede modificar la cantidad del producto {0} porque ya se le genero comanda, por favor verifique!", dr["Descripcion"].ToString()), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        int currentrow = irow;
                        string sidregistro = dr["idregistro"].ToString();
                        // The quantity before the decrement is the divisor for each child's
                        // per-unit share.
                        decimal cantidadprin = decimal.Parse(dr["Cantidad"].ToString());

                        // Clamp example: 1 becomes 0 and is reset to 1, and 0.5 becomes -0.5 and
                        // is also reset to 1.
                        dr["Cantidad"] = (decimal.Parse(dr["Cantidad"].ToString()) - 1);
                        if (decimal.Parse(dr["Cantidad"].ToString()) <= 0)
                            dr["Cantidad"] = 1;

                        decimal Cantidadpro;
                        Cantidadpro = 0;

                        if (sidregistro != "")
                        {
                            dt = (System.Data.DataTable)grdDetalle.DataSource;
                            System.Data.DataRow[] dres = dt.Select(string.Format("idregistro='{0}' AND  oculto=1", sidregistro));
                            foreach (DataRow dresul in dres)
                            {
                                if (dresul == null) return;

                                // Cantidadpro keeps the child's previous quantity so a
                                // non-positive result can be undone.
                                Cantidadpro = decimal.Parse(dresul["Cantidad"].ToString());
                                // Example: main 3 and child 9 give main 2 and child 9 - 9/3 = 6.
                                // From main 1 the child would reach 9 - 9/1 = 0 and is restored to
                                // 9, matching the main line staying at 1.
                                dresul["Cantidad"] = (decimal.Parse(dresul["Cantidad"].ToString()) - (decimal.Parse(dresul["Cantidad"].ToString()) / cantidadprin));
                                if (decimal.Parse(dresul["Cantidad"].ToString()) <= 0)
                                    dresul["Cantidad"] = Cantidadpro;
                            }

                        }

                        // Recalculated locally with Totalizar, the same as the increase handler.
                        Totalizar(); //recalculadoras
                        grdDetalle.Rows[currentrow].Selected = true;
                        break;
                }

            }
            catch (Exception ex)
            {
                frmErrores oErrores = new frmErrores(ex);
                oErrores.BringToFront();
                oErrores.ShowDialog(this);
                oErrores.Dispose();
            }
            finally
            {
                dr = null;
                dt.Dispose();
            }


        }

        /// <summary>
        /// Lets the user type a new quantity for the selected main line on the touch keypad. Hidden
        /// lines and lines sent to preparation are refused. A grouped line with hidden sub-products
        /// is skipped without a message, because this handler has no step that rescales the
        /// children.
        /// </summary>
        void btnTecladoTactil_Click(object sender, EventArgs e)
        {
            DataTable dt = new DataTable();
            try
            {
                int irow = grdDetalle.CurrentCell.RowIndex;
                if (grdDetalle.Rows[irow].DataBoundItem == null)
                    return;//cuando esta en blanco

                DataRow drow = (grdDetalle.Rows[irow].DataBoundItem as DataRowView).Row;
                if (drow == null)
                    return;

                if (bool.Parse((drow["oculto"].ToString() == "") ? "False" : drow["oculto"].ToString()))
                    return;//si es un subproducto no se puede cambiar la cantidad

                bool espreparacion = bool.Parse((drow["comandaenviada"].ToString() == "") ? "False" : drow["comandaenviada"].ToString());
                if (espreparacion)
                {

                    MessageBox.Show(string.Format("No se puede modificar la cantidad del producto {0} porque ya se le genero comanda, por favor verifique!", drow["Descripcion"].ToString()), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                decimal Cantidad = decimal.Parse(drow["Cantidad"].ToString());

                string sidregistro = drow["idregistro"].ToString();

                if (sidregistro != "")
                {
                    dt = (System.Data.DataTable)grdDetalle.DataSource;
                    System.Data.DataRow[] dres = dt.Select(string.Format("idregistro='{0}' AND  oculto=1", sidregistro));
                    // Any hidden companion makes the handler return silently, before the keypad
                    // opens.
                    if (dres.Length != 0)
                    {
                        return;
                    }
                }

                // The keypad starts with the current quantity as text and returns the edited text
                // in DatoModificado.
                drarolorTecladoTactilP teclado = new drarolorTecladoTactilP(Cantidad.ToString());
                teclado.StartPosition = FormStartPosition.CenterScreen;
                teclado.BringToFront();
                teclado.ShowDialog(this);

                // decimal.Parse uses the current culture. Text that does not parse throws, and the
                // error form is shown with the row unchanged.
                decimal nuevacantidad = decimal.Parse(teclado.DatoModificado);
                teclado.Dispose();

                // Zero is refused with a warning; any other parsed value is written to the row as
                // is.
                if (nuevacantidad == 0)
                {
                    MessageBox.Show(string.Format("No se permite ingresar cantidades en cero, por favor verifique!"), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                drow["Cantidad"] = nuevacantidad;

                if (drow["Numero"].ToString() != "")
                    btnPreFactura.PerformClick(); //recalcula porq ya guardó en factura y detallefac
                else
                {
                    Totalizar(); //recalculadoras
                }
                // The edited row is selected again after the recalculation.
                grdDetalle.Rows[irow].Selected = true;
            }
            catch (Exception ex)
            {
                frmErrores oErrores = new frmErrores(ex);
                oErrores.BringToFront();
                oErrores.ShowDialog(this);
                oErrores.Dispose();
            }
            finally
            {
                dt.Dispose();
            }


        }

        /// <summary>
        /// Picks a reference through the search dialog, which is given IdBodega, and loads it into
        /// the entry controls with CargarInfoReferencia. Closing the dialog with no selection
        /// clears the code box and returns the focus to it.
        /// </summary>
        private void btnBuscar_Click(object sender, EventArgs e)
        {
            try
            {
                DataRow drRegistroSeleccionado;
                drarolorBusqueda busqueda = new drarolorBusqueda("referenciafacturaciontpv", "Facturación POS: Búsqueda de referencias", "", IdBodega); //IdBodega=descuenta de la bodega predeterminada de la caja con la que esta trabajando
                busqueda.ShowDialog();
                drRegistroSeleccionado = busqueda.drRegistroSeleccionado;
                busqueda.Dispose();

                if (drRegistroSeleccionado == null)
                { txtCodigoRef.Text = ""; txtCodigoRef.Focus(); return; }

                txtCodigoRef.Text = drRegistroSeleccionado["IdReferencia"].ToString();

                // The true branch is empty; on success the only remaining work is the Totalizar
                // call after the if.
                if (CargarInfoReferencia()) //la cantidad se recibe de le función de arriba
                {
                }
                else
                {
                    // The code is saved before LimpiarControlesDetalle and written back after it,
                    // so txtCodigoRef keeps the chosen reference when loading fails.
                    string guardarcod;
                    guardarcod = txtCodigoRef.Text;

                    LimpiarControlesDetalle();
                    txtCodigoRef.Text = guardarcod;
                    return;
                }

                Totalizar();

            }
            catch (Exception ex)
            {
                frmErrores oErrores = new frmErrores(ex);
                oErrores.BringToFront();
                oErrores.ShowDialog(this);
                oErrores.Dispose();
            }
        }

        /// <summary>
        /// Moves the open sale to another table. It saves the invoice, lets the user pick a table
        /// from the map or the list, then updates the table code, the label and the window title. A
        /// numbered invoice is saved again with a note, and finally the old table is released and
        /// the new one registered as in use.
        /// </summary>
        private void CambiarMesa()
        {
            DataTable dt = new DataTable();
            try
            {
                if (gsepararcuenta)
                    return; //para que no salga del form facturacion cuando separa la cuenta y quiere cambiar de mesa antes de guardar

                // guardaractivado is the shared re-entry flag, also used by btnMesas_Click and
                // btnCaracteristicas_Click; finally resets it on every exit from this method.
                if (guardaractivado)
                    return;

                guardaractivado = true;

                // A failed save ends the move with the table unchanged.
                if (!GuardarFactura())
                    return;

                string pCodigoMesa = "";
                string pIdCaja = "";
                // Setting "1" opens the graphical map and any other value opens the list. Both are
                // opened with "cambiomesa" and return IdCaja and CodigoMesa, and the code is
                // upper-cased here. An empty IdCaja ends the move before any state changes.
                if (drarolorLogin.MapaMesasActivo == "1")
                {
                    drarolorMapaMesas frmMapaMesas = new drarolorMapaMesas("cambiomesa");
                    frmMapaMesas.StartPosition = FormStartPosition.CenterParent;
                    frmMapaMesas.ShowDialog();

                    if (frmMapaMesas.IdCaja == "")
                        return;
                    pIdCaja = frmMapaMesas.IdCaja;
                    pCodigoMesa = frmMapaMesas.CodigoMesa.ToUpper();
                    frmMapaMesas.Dispose();
                }
                else
                {

                    drarolorCargarMesas frmCargarMesas = new drarolorCargarMesas("cambiomesa");
                    frmCargarMesas.StartPosition = FormStartPosition.CenterParent;
                    frmCargarMesas.ShowDialog();

                    if (frmCargarMesas.IdCaja == "")
                        return;
                    pIdCaja = frmCargarMesas.IdCaja;
                    pCodigoMesa = frmCargarMesas.CodigoMesa.ToUpper();
                    frmCargarMesas.Dispose();
                }


                // The chosen IdCaja must match a register record; no rows ends the move before the
                // table code changes.
                dt = clsCajas.Seleccionar(pIdCaja);
                if (dt.Rows.Count == 0)
                    return;

                // The previous code is kept so that table can be released once the new one is set.
                string pCodigoMesaAux = strCodigoMesa;
                strCodigoMesa = pCodigoMesa;
                lblMesa.Text = "Mesa: " + strCodigoMesa;

                // The window title repeats the register and the new table code.
                Text = "FACTURACIÓN - CAJA: " + IdCaja + "  | Mesa: " + strCodigoMesa;


                // Only a numbered invoice is saved again, with " Cambio de mesa" appended to its
                // observations; the result of this second save is not checked.
                if (txtNumero.Text != "")
                {
                    txtObservaciones.Text = txtObservaciones.Text + " Cambio de mesa";
                    GuardarFactura();
                }

                // The old table is released before the new one is registered. The in-use text
                // joins the table label, the invoice number and the waiter id; the id passed is
                // this form's IdUsuario, while the description comes from the user in
                // drarolorLogin.IdUsuario.
                clsVehiculos.LiberarMesa(pCodigoMesaAux);
                clsVehiculos.RegistrarMesaEnUso(strCodigoMesa, lblMesa.Text + " " + txtNumero.Text + " " + txtIdMesero.Text, this.IdUsuario, ReglasNegocio.clsUsuario.descripcionusuario(drarolorLogin.IdUsuario));

            }
            catch (Exception ex)
            {
                frmErrores oErrores = new frmErrores(ex);
                oErrores.BringToFront();
                oErrores.ShowDialog(this);
                oErrores.Dispose();
            }
            finally
            {
                guardaractivado = false;
                dt.Dispose();
            }

        }
        /// <summary>
        /// Leaves this sale and returns to the table screen. A sale with no number and no lines
        /// just closes. A numbered sale with no lines releases its tables first. Any other sale is
        /// saved as waiting and its preparation order printed before closing. MapaMesasActivo picks
        /// the map or the list as the table screen.
        /// </summary>
        private void btnMesas_Click(object sender, EventArgs e)
        {
            try
            {
                if (guardaractivado)
                    return;

                guardaractivado = true;

                // First case: no invoice number and no lines. Unlike the other two cases, the
                // table screen is reopened here even while the bill is being split.
                if (txtNumero.Text == "" && ((DataTable)grdDetalle.DataSource).Rows.Count == 0)//si no hay facturación y esta el gridde detalle vacio que vuelva a el mapa, sobre salgar el  mapa
                {
                    // Close does not end this method; the code after it still runs and opens the
                    // table screen.
                    this.Close();
                    if (drarolorLogin.MapaMesasActivo == "1")
                    {
                        // Activator.CreateInstance with a null assembly name creates the form from
                        // its type name in the executing assembly, a new instance on each call. It
                        // is shown only when ValidaFormAbierto returns false; otherwise it is only
                        // brought to the front.
                        Form mapamesas = (Form)Activator.CreateInstance(null, "SELRAZO.Formularios.drarolorMapaMesas").Unwrap();
                        if (!ReglasNegocio.General.ValidaFormAbierto(mapamesas))
                        {
                            mapamesas.StartPosition = FormStartPosition.CenterScreen;
                            mapamesas.BringToFront();
                            mapamesas.Show();
                        }
                        else
                            mapamesas.BringToFront();
                    }
                    else
                    {
                        Form mapamesas = (Form)Activator.CreateInstance(null, "SELRAZO.Formularios.drarolorCargarMesas").Unwrap();
                        if (!ReglasNegocio.General.ValidaFormAbierto(mapamesas))
                        {
                            mapamesas.StartPosition = FormStartPosition.CenterScreen;
                            mapamesas.BringToFront();
                            mapamesas.Show();
                        }
                        else
                            mapamesas.BringToFront();

                    }


                    return;
                }

                // Second case: the invoice has a number but the grid has no lines.
                if (txtNumero.Text != ""&&((DataTable)grdDetalle.DataSource).Rows.Count==0)//esto es cuando ya escogio una mesa y no lleno ningún articulo y le da al boton de mesas
                {
                    ReglasNegocio.clsFacturacion.LibararMesas(txtNumero.Text); //libera la mesa
                    this.Close();
                    if (!gsepararcuenta) //cuando se esta separando la cuenta no salga del form cuando de clic en el boton mesas porq cierra el formulario seleccionar mesa
                    {
                        if (drarolorLogin.MapaMesasActivo == "1")
                        {
                            Form mapamesas = (Form)Activator.CreateInstance(null, "SELRAZO.Formularios.drarolorMapaMesas").Unwrap();
                            if (!ReglasNegocio.General.ValidaFormAbierto(mapamesas))
                            {
                                mapamesas.StartPosition = FormStartPosition.CenterScreen;
                                mapamesas.BringToFront();
                                mapamesas.Show();
                            }
                            else
                                mapamesas.BringToFront();
                        }
                        else
                        {
                            Form mapamesas = (Form)Activator.CreateInstance(null, "SELRAZO.Formularios.drarolorCargarMesas").Unwrap();
                            if (!ReglasNegocio.General.ValidaFormAbierto(mapamesas))
                            {
                                mapamesas.StartPosition = FormStartPosition.CenterScreen;
                                mapamesas.BringToFront();
                                mapamesas.Show();
                            }
                            else
                                mapamesas.BringToFront();

                        }
                        
                    }

                   
                    return;
                }

                // Third case: the sale has lines. chkespera is checked before GuardarTicket runs,
                // and the same checkbox turns on the elapsed-time display in timer1_Tick. A failed
                // save keeps the form open.
                chkespera.Checked = true;

                if (!GuardarTicket(""))
                    return;

                // The preparation order is printed after the save succeeds and before the form
                // closes.
                ImprimirComanda(txtNumero.Text);//siempre va a hacer la impresionde comanda. Porq son mesas, esto no puede pasar como factura de venta al piso 


                this.Close();
                if (!gsepararcuenta) //cuando se esta separando la cuenta no salga del form cuando de clic en el boton mesas porq cierra el formulario seleccionar mesa
                {
                    if (drarolorLogin.MapaMesasActivo == "1")
                    {
                        Form mapamesas = (Form)Activator.CreateInstance(null, "SELRAZO.Formularios.drarolorMapaMesas").Unwrap();
                        if (!ReglasNegocio.General.ValidaFormAbierto(mapamesas))
                        {
                            mapamesas.StartPosition = FormStartPosition.CenterScreen;
                            mapamesas.BringToFront();
                            mapamesas.Show();
                        }
                        else
                            mapamesas.BringToFront();
                    }
                    else
                    {
                        Form mapamesas = (Form)Activator.CreateInstance(null, "SELRAZO.Formularios.drarolorCargarMesas").Unwrap();
                        if (!ReglasNegocio.General.ValidaFormAbierto(mapamesas))
                        {
                            mapamesas.StartPosition = FormStartPosition.CenterScreen;
                            mapamesas.BringToFront();
                            mapamesas.Show();
                        }
                        else
                            mapamesas.BringToFront();

                    }

                }
            }
            catch (Exception ex)
            {
                frmErrores oErrores = new frmErrores(ex);
                oErrores.BringToFront();
                oErrores.ShowDialog(this);
                oErrores.Dispose();
            }
            finally
            {
                // The flag is reset on every exit, including the paths that closed the form.
                guardaractivado = false;
            }



        }

        /// <summary>
        /// Shows the time since dtmFechaCreacion as hours:minutes, only while the sale has a number
        /// and is marked waiting.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (txtNumero.Text != "" && chkespera.Checked)
            {

                gtimespan = (DateTime.Now) - dtmFechaCreacion;
                int hd = gtimespan.Days;
                int hh = gtimespan.Hours;

                // Days are folded into hours, and neither part is zero-padded. Example: 1 day, 3
                // hours and 5 minutes elapsed gives 3 + 1*24 = 27, shown as "27:5".
                hh = hh + hd * 24;
                
                int hm = gtimespan.Minutes;
                lblTiempoTrans.Text = hh.ToString() + ":" + hm.ToString();                
            }
        }
        
        /// <summary>
        /// Opens the characteristics dialog for the selected main line after saving the invoice,
        /// then restores the grid selection to the same row index. A hidden sub-product line or a
        /// failed save stops it before the dialog opens, and guardaractivado is reset in finally.
        /// </summary>
        private void btnCaracteristicas_Click(object sender, EventArgs e)
        {
            try
            {
                if (guardaractivado)
                    return;

                guardaractivado = true;

                //1.CAPTURAR LA REFERENCIA SELECIONADA
                if (grdDetalle.CurrentCell == null)
                    return;

                DataRow dr;
                // The row index is kept before the save and the dialog so the same position can be
                // reselected afterwards.
                int currentRow = grdDetalle.CurrentCell.RowIndex;
                if (grdDetalle.Rows[currentRow].DataBoundItem == null)
                    return;

                dr = (grdDetalle.Rows[currentRow].DataBoundItem as DataRowView).Row;
                if (dr == null)
                    return;

                if (bool.Parse((dr["oculto"].ToString() == "") ? "False" : dr["oculto"].ToString()))
                    return; //si es un subproducto no se puede agregarle

                // The invoice is saved before the dialog opens, and txtNumero is read only after
                // that save.
                if (!GuardarFactura()) return;
                //2.ENVIAR ESA REFERENCIA PARA QUE RETORNE SI TIENE O NO CARACTERISTICAS ASOCIADAS Y EN QUE GRUPOS DE ETIQUETAS ESTAN ASOCIADAS
                drarolorReferenciasCaracteristicas frmReferenciasCaracteristicas = new drarolorReferenciasCaracteristicas(dr["IdReferencia"].ToString(), txtNumero.Text, dr["idregistro"].ToString(), drarolorReferenciasCaracteristicas.Tipo.Caracteristicas);
                frmReferenciasCaracteristicas.StartPosition = FormStartPosition.CenterScreen;
                frmReferenciasCaracteristicas.ShowDialog();
                frmReferenciasCaracteristicas.Dispose();


                // The saved row index is reused: the grid scrolls to it, makes its Descripcion
                // cell current and selects the row.
                grdDetalle.ClearSelection();
                grdDetalle.FirstDisplayedScrollingRowIndex = currentRow;
                grdDetalle.Refresh();
                grdDetalle.CurrentCell = grdDetalle.Rows[currentRow].Cells["Descripcion"];
                grdDetalle.Rows[currentRow].Selected = true;
            }
            catch (Exception ex)
            {
                frmErrores oErrores = new frmErrores(ex);
                oErrores.BringToFront();
                oErrores.ShowDialog(this);
                oErrores.Dispose();
            }
            finally
            {
                guardaractivado = false;
            }
        }

    }
}
