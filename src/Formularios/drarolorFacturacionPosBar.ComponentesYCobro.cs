/*
 * Handlers of the point-of-sale invoicing form that edit the selected product's option and
 * component rows, charge the invoice in one step, dispatch the extra-options menu, toggle the tip
 * and rename the table. All of them work on state the form shares: the DataTable bound to
 * grdDetalle, the invoice number in txtNumero, the Totales_* figures that Totalizar fills, and the
 * invoice date fields. The component handler rebuilds grid rows and then saves through
 * btnPreFactura. The charge handler saves the ticket, checks the cash register and the numbering
 * sequence (consecutivo), stores the invoice with GuardarPOS, optionally transmits it, prints and
 * then closes or resets the form. Re-entry into the charge is blocked by the guardaractivado flag.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using SELRAZO.AccesoDatos;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{

    public partial class drarolorFacturacionPosBar : Form
    {
        /// <summary>
        /// The handler takes the grid's current detail row and goes through each distinct option
        /// level of its reference, opening one dialog per level. It rebuilds the row together with
        /// its hidden mandatory and optional component rows, all under the same idregistro. If no
        /// level is cancelled, it finishes by clicking btnPreFactura so the result is saved at
        /// once.
        /// </summary>
        private void btnComponentes_Click(object sender, EventArgs e) {
            DataRow fila;

            // dtOpcionales is reused. It first holds every optional row of the reference and then
            // each dialog's result, and the finally block disposes whatever it points to last.
            DataTable dtOpcionales = new DataTable();
            DataTable miTabla = new DataTable();
            try
            {
              

                // Without a current cell there is no row to act on, and a grid row with no bound
                // item (such as the new-row placeholder) is ignored as well.
                if (grdDetalle.CurrentCell == null) return;
                int rowIndex = grdDetalle.CurrentCell.RowIndex; //seleccionar el registro del detalle
                if (grdDetalle.Rows[rowIndex].DataBoundItem == null) return;

                fila = (grdDetalle.Rows[rowIndex].DataBoundItem as DataRowView).Row;
                if (fila == null) return;

                //Verificar si el producto es oculto
                if (bool.Parse(fila["oculto"].ToString() == "" ? "False" : fila["oculto"].ToString()) == true)
                {
                    // Hidden rows are the component rows this method adds with oculto = true, so
                    // clicking one of them does nothing. An empty value counts as False, and any
                    // other non-boolean text makes bool.Parse throw, which the catch below
                    // reports.
                    return;
                }


                // The same empty-as-false parsing is used here. Once a kitchen order has been
                // generated for the line, its components can no longer be changed.
                bool comandaenviada = bool.Parse(fila["comandaenviada"].ToString() == "" ? "False" : fila["comandaenviada"].ToString());
                if (comandaenviada) {
                    MessageBox.Show(string.Format("No se puede modificar el producto {0} porque ya se le genero comanda!", fila["Descripcion"].ToString()), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }


                //Guardar factura para calcular la comanda
                if (GuardarFactura() == false) return;


                //Guardar variable para verificar que la opción ya existe en la tabla y poder eliminarla, ya sea opciones o componentes
                string IdRegistroComanda = fila["idregistro"].ToString();

                // miTabla is the same instance the grid is bound to, so rows removed or added
                // below show in the grid directly. The repeated DataSource assignments rebind that
                // same table.
                miTabla = (DataTable)grdDetalle.DataSource;

                // When the reference has no optional rows, the whole block is skipped and only the
                // reselection at the end runs. In that case no mandatory components are added
                // either, because they are only added in the first level's branch.
                dtOpcionales = clsReferencias.ConsultarOpcionales(fila["IdReferencia"].ToString());
                if (dtOpcionales.Rows.Count > 0) {
                    //Agrupar por nivel los opcionales, para que permita escoger una por nivel
                    DataRow niveldr;
                    // The Clone result is replaced right away by the grouped copy, which keeps the
                    // first row of each distinct nivel in the order the levels first appear. For
                    // example, rows with nivel 1, 1, 2, 1, 3 give three rows (1, 2, 3) and
                    // therefore three dialogs. CopyToDataTable needs at least one row, which the
                    // Count check above ensures.
                    DataTable niveldt = dtOpcionales.Clone();
                    niveldt = dtOpcionales.AsEnumerable()
                        .GroupBy(r => Convert.ToInt32(r["nivel"]))  // Agrupa las filas por 'nivel'
                        .Select(g => g.First())  // Toma solo la primera fila de cada grupo
                        .CopyToDataTable();

                    // idxNivel is a position in niveldt, not a level number. Position 0 is the
                    // first distinct level found, whatever its nivel value is.
                    for (int idxNivel = 0; idxNivel < niveldt.Rows.Count; idxNivel++) {
                        //*** Mostrar formulario con opciones ***//
                        drarolorReferenciasArticulos frm = new drarolorReferenciasArticulos(txtNumero.Text, fila["IdReferencia"].ToString(), fila["Descripcion"].ToString(), IdRegistroComanda, decimal.Parse(fila["Cantidad"].ToString()), drarolorReferenciasArticulos.Tipo.Opcionales, int.Parse(niveldt.Rows[idxNivel]["nivel"].ToString()));
                        // The dialog receives the invoice number, the reference, its description,
                        // the idregistro, the line quantity, the Opcionales type and the nivel of
                        // this position.
                        frm.StartPosition = FormStartPosition.CenterScreen;
                        frm.ShowDialog();
                        // On cancel, the original grid index is reselected and the method leaves.
                        // Rows already rebuilt for earlier levels stay in the table, and
                        // btnPreFactura is not clicked.
                        if (frm.gcancelar) {

                            //Actualizar la fila
                            grdDetalle.ClearSelection();
                            grdDetalle.FirstDisplayedScrollingRowIndex = rowIndex;
                            grdDetalle.Refresh();
                            grdDetalle.CurrentCell = grdDetalle.Rows[rowIndex].Cells["Descripcion"];
                            grdDetalle.Rows[rowIndex].Selected = true;
                            return; //salir
                        }
                        //Seleccionar las opciones que se eligieron
                        dtOpcionales?.Rows.Clear();
                        // The previous table is emptied before the variable is pointed at the
                        // dialog's result; that old instance is not disposed here.
                        dtOpcionales?.Columns.Clear();
                        // A null dtResultado adds nothing for this level, and the loop goes on to
                        // the next level.
                        dtOpcionales = frm.dtResultado;
                        if (dtOpcionales != null) {

                            // Only the first level rebuilds the main line and adds the mandatory
                            // components. Later levels only append the optionals chosen in their
                            // dialog.
                            if (idxNivel == 0) {

                                // The original row's values are copied into the LecturaItems_*
                                // fields because that row is deleted just below. IVA, ipc, icui
                                // and ibua accept an empty value as 0, while Cantidad,
                                // impoconsumo, Descuento, Valor and costo are parsed directly and
                                // throw when empty.
                                LecturaItems_DescripcionRef = fila["Descripcion"].ToString();
                                LecturaItems_CodigoRef = fila["IdReferencia"].ToString();
                                LecturaItems_ID = fila["ID"].ToString();
                                LecturaItems_CantidadRef = decimal.Parse(fila["Cantidad"].ToString());
                                LecturaItems_Impoconsumo = decimal.Parse(fila["impoconsumo"].ToString());
                                LecturaItems_DescuentoRef = decimal.Parse(fila["Descuento"].ToString());
                                LecturaItems_EsServicio = bool.Parse(fila["tipo"].ToString() == "" ? "False" : fila["tipo"].ToString());
                                LecturaItems_Valor = decimal.Parse(fila["Valor"].ToString());
                                LecturaItems_IVA = fila["IVA"].ToString() == "" ? 0 : decimal.Parse(fila["IVA"].ToString());
                                LecturaItems_IPC = fila["ipc"].ToString() == "" ? 0 : decimal.Parse(fila["ipc"].ToString());
                                LecturaItems_ICUI = fila["icui"].ToString() == "" ? 0 : decimal.Parse(fila["icui"].ToString());
                                LecturaItems_IBUA = fila["ibua"].ToString() == "" ? 0 : decimal.Parse(fila["ibua"].ToString());
                                LecturaItems_Costo = decimal.Parse(fila["costo"].ToString());
                                LecturaItems_IdBodega = fila["idbodega"].ToString();

                                // With a non-empty idregistro, every row sharing it (the main line
                                // plus any components added by an earlier run) is deleted from the
                                // invoice and from the table, so running the dialog again replaces
                                // the group instead of duplicating it. With an empty idregistro
                                // nothing is deleted, and the rebuilt line is added next to the
                                // existing one.
                                if (IdRegistroComanda != "") {
                                    //se debe borrar todos 

                                    DataRow[] rowsBorrar = miTabla.Select(string.Format("idregistro='{0}' ", IdRegistroComanda));
                                    foreach (DataRow row in rowsBorrar) {
                                        if (row == null) return;
                                        //Borrar el componente de la factura
                                        clsFacturacion.EliminarProducto(row["ID"].ToString(), txtNumero.Text, row["IdReferencia"].ToString());
                                        // When a "conexionserver" connection string is configured,
                                        // the same deletion is repeated through the SQL Server
                                        // variant.
                                        if (ConfigurationManager.ConnectionStrings["conexionserver"] != null) {
                                            clsFacturacion.EliminarProductoSQLServer(row["ID"].ToString(), txtNumero.Text, row["IdReferencia"].ToString());
                                        }
                                        //remover de la tabla de productos
                                        miTabla = grdDetalle.DataSource as DataTable;
                                        // Remove takes the row out of the collection at once, and
                                        // AcceptChanges commits the state of the rows that remain.
                                        miTabla.Rows.Remove(row);
                                        miTabla.AcceptChanges();
                                    }
                                    grdDetalle.DataSource = miTabla;
                                }


                                // The main line is recreated as a new row at the end of the table
                                // with its original ID and idregistro. The final reselection by
                                // rowIndex therefore picks whichever row now sits at that index.
                                fila = miTabla.NewRow();

                                fila["IdReferencia"] = LecturaItems_CodigoRef;
                                fila["Descripcion"] = LecturaItems_DescripcionRef;
                                fila["Cantidad"] = LecturaItems_CantidadRef;
                                fila["Valor"] = LecturaItems_Valor;
                                fila["impoconsumo"] = LecturaItems_Impoconsumo;
                                fila["IVA"] = LecturaItems_IVA;
                                // When impoconsumo is above 0, IVA is forced to 0. For example,
                                // impoconsumo 8 with IVA 19 is stored as impoconsumo 8 and IVA 0.
                                // The component rows below apply the same rule.
                                if (LecturaItems_Impoconsumo > 0) fila["IVA"] = decimal.Parse("0");
                                fila["ipc"] = LecturaItems_IPC;
                                fila["icui"] = LecturaItems_ICUI;
                                fila["ibua"] = LecturaItems_IBUA;
                                // oculto = false keeps the rebuilt line clickable. The components
                                // below get oculto = true, which is what the hidden-row check at
                                // the top tests.
                                fila["estado"] = "E";
                                fila["oculto"] = false;
                                fila["Descuento"] = LecturaItems_DescuentoRef;
                                fila["tipo"] = LecturaItems_EsServicio;
                                fila["ID"] = LecturaItems_ID;
                                fila["idregistro"] = IdRegistroComanda;
                                fila["costo"] = LecturaItems_Costo;
                                fila["idbodega"] = LecturaItems_IdBodega;

                                miTabla.Rows.Add(fila);
                                grdDetalle.DataSource = miTabla;

                                LimpiarControlesDetalle();

                                //OBLIGATORIOS
                                DataTable componentes = new DataTable();
                                // Mandatory components come from the main reference and are added
                                // once per completed first level, after the main line.
                                componentes = clsReferencias.ConsultarObligatorios(fila["IdReferencia"].ToString());
                                for (int i = 0; i < componentes.Rows.Count; i++) {
                                    //Adicionar el producto y las bolsas
                                    DataRow filaNueva = miTabla.NewRow();
                                    // The ID is "_" followed by the first 15 hex characters of a
                                    // new GUID, 16 characters in all, so every generated row gets
                                    // its own value.
                                    filaNueva["ID"] = "_" + Guid.NewGuid().ToString("N").Substring(0, 15);
                                    filaNueva["IdReferencia"] = componentes.Rows[i]["idcomponente"].ToString();
                                    filaNueva["Descripcion"] = componentes.Rows[i]["componente"].ToString();
                                    // The component quantity is used as stored in the component
                                    // record. It is not multiplied by the main line's Cantidad.
                                    filaNueva["Cantidad"] = decimal.Parse(componentes.Rows[i]["cantidad"].ToString());
                                    filaNueva["Valor"] = decimal.Parse(componentes.Rows[i]["valor"].ToString());
                                    filaNueva["impoconsumo"] = decimal.Parse(componentes.Rows[i]["impoconsumo"].ToString());
                                    filaNueva["IVA"] = decimal.Parse(componentes.Rows[i]["iva"].ToString());
                                    if (decimal.Parse(componentes.Rows[i]["impoconsumo"].ToString()) > 0) filaNueva["IVA"] = decimal.Parse("0");
                                    filaNueva["Descuento"] = decimal.Parse("0");
                                    filaNueva["estado"] = "E";
                                    filaNueva["imprimir"] = false;
                                    filaNueva["oculto"] = true;
                                    // The shared idregistro is what the deletion query at the
                                    // first level selects on, so the next run removes these rows
                                    // together with the main line.
                                    filaNueva["idregistro"] = IdRegistroComanda;
                                    // ipc, icui and ibua come from separate lookups by component
                                    // id, while iva, impoconsumo, valor and costoreal come from
                                    // the component record itself.
                                    filaNueva["ipc"] = clsReferencias.SeleccionarIPC(componentes.Rows[i]["idcomponente"].ToString());
                                    filaNueva["icui"] = clsReferencias.SeleccionarICUI(componentes.Rows[i]["idcomponente"].ToString());
                                    filaNueva["ibua"] = clsReferencias.SeleccionarIBUA(componentes.Rows[i]["idcomponente"].ToString());
                                    filaNueva["costo"] = decimal.Parse(componentes.Rows[i]["costoreal"].ToString());
                                    filaNueva["idbodega"] = componentes.Rows[i]["idbodega"].ToString();
                                    miTabla.Rows.Add(filaNueva);
                                }

                                grdDetalle.DataSource = miTabla;
                                componentes.Dispose();
                            }

                            // This runs for every level, including the first, where it runs after
                            // the main line and the mandatory rows. Each selected optional becomes
                            // a hidden row under the same idregistro.
                            for (int i = 0; i < dtOpcionales.Rows.Count; i++) {
                                //Adicionar el producto y las bolsas
                                DataRow filaNueva = miTabla.NewRow();
                                filaNueva["ID"] = "_" + Guid.NewGuid().ToString("N").Substring(0, 15);
                                filaNueva["IdReferencia"] = dtOpcionales.Rows[i]["idcomponente"].ToString();
                                filaNueva["Descripcion"] = dtOpcionales.Rows[i]["componente"].ToString();
                                filaNueva["Cantidad"] = decimal.Parse(dtOpcionales.Rows[i]["cantidad"].ToString());
                                filaNueva["Valor"] = decimal.Parse(dtOpcionales.Rows[i]["valor"].ToString());
                                filaNueva["impoconsumo"] = decimal.Parse(dtOpcionales.Rows[i]["impoconsumo"].ToString());
                                filaNueva["IVA"] = decimal.Parse(dtOpcionales.Rows[i]["iva"].ToString());
                                if (decimal.Parse(dtOpcionales.Rows[i]["impoconsumo"].ToString()) > 0) filaNueva["IVA"] = decimal.Parse("0");
                                filaNueva["Descuento"] = decimal.Parse("0");
                                filaNueva["estado"] = "E";
                                filaNueva["imprimir"] = false;
                                filaNueva["oculto"] = true;
                                filaNueva["idregistro"] = IdRegistroComanda;
                                filaNueva["ipc"] = clsReferencias.SeleccionarIPC(dtOpcionales.Rows[i]["idcomponente"].ToString());
                                filaNueva["icui"] = clsReferencias.SeleccionarICUI(dtOpcionales.Rows[i]["idcomponente"].ToString());
                                filaNueva["ibua"] = clsReferencias.SeleccionarIBUA(dtOpcionales.Rows[i]["idcomponente"].ToString());
                                filaNueva["costo"] = decimal.Parse(dtOpcionales.Rows[i]["costoreal"].ToString());
                                filaNueva["idbodega"] = dtOpcionales.Rows[i]["idbodega"].ToString();
                                miTabla.Rows.Add(filaNueva);
                            }
                            grdDetalle.DataSource = miTabla;

                        }

                        // The dialog is disposed here only on the non-cancel path, because the
                        // cancel branch returns before reaching this line.
                        frm.Dispose();
                    
                    } //fin del vector de niveles
                    niveldt.Dispose();
                    niveldr = null;
                        //Guardar de inmediato, sin dejar que de enter
                        btnPreFactura.PerformClick();
                    }
                

                // The row at the original grid index is reselected and scrolled into view, both
                // when there are no options and after all levels complete.
                grdDetalle.ClearSelection();
                grdDetalle.FirstDisplayedScrollingRowIndex = rowIndex;
                grdDetalle.Refresh();
                grdDetalle.CurrentCell = grdDetalle.Rows[rowIndex].Cells["Descripcion"];
                grdDetalle.Rows[rowIndex].Selected = true;

            } catch (Exception ex) {
                // Any exception from parsing, data access or the dialogs ends the handler here and
                // is shown modally in frmErrores.
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();

            } finally { 
                // The finally block runs on every exit, including the early returns above.
                if (dtOpcionales != null) dtOpcionales.Dispose();
                if (miTabla != null) miTabla.Dispose();
            }
        }
        /// <summary>
        /// The charge runs in a fixed order: save the ticket and print the kitchen order, build the
        /// payment table, validate the seller, the cash register, the sequence and the resolution
        /// date, capture a discount justification if one is required, and store the invoice with
        /// GuardarPOS. After a successful save it mirrors, logs, transmits, prints, and then either
        /// closes the form or starts a new invoice.
        /// </summary>
        private void btnCobroRapido_Click(object sender, EventArgs e) {
            DataTable dtDetalle = new DataTable();
            DataTable dtMediosPago = new DataTable();
            DataTable miTabla = new DataTable();
            DataTable dtConsecutivo = new DataTable();

            try {
                // guardaractivado ignores a second click while a charge is running. The finally
                // block clears it, so any return makes the button usable again.
                if (guardaractivado) return;
                guardaractivado = true;

                // chkespera is checked while the ticket is saved and the kitchen order is printed,
                // and unchecked afterwards.
                chkespera.Checked = true;
                // A false result stops the charge before any date or payment value is changed.
                if (GuardarTicket("") == false) return;
                ImprimirComanda(txtNumero.Text);
                chkespera.Checked = false;

                // The detail sent to GuardarPOS is the grid's bound table as it stands after the
                // ticket save.
                dtDetalle = (DataTable)grdDetalle.DataSource;
                if (dtDetalle.Rows.Count == 0) {
                    MessageBox.Show("Debe ingresar almenos un artículo para facturar.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    grdDetalle.Focus();
                    return;
                }

                //Guardar la fecha original con la que se entró al facturador
                //para restaurarla si no se realiza el cobro
                DateTime frmFecha = dtmFecha;
                DateTime frmFechaCreacion = dtmFechaCreacion;
                // The invoice dates are set to now. Only an empty GuardarPOS result restores them,
                // so the other early returns below leave them at now. The due date is not saved
                // beforehand and is recomputed further down.
                dtmFecha = DateTime.Now;
                dtmFechaCreacion = DateTime.Now;
                dtmFechaVencimiento = DateTime.Now;


                // For an invoice that has no number yet, a non-empty gIdVendedor becomes the
                // seller (gIdMesero) used in the check below and in GuardarPOS.
                if (txtNumero.Text == "") {
                    if (!string.IsNullOrEmpty(gIdVendedor))  gIdMesero = gIdVendedor;
                }


                if (gIdMesero.Trim() == "") {
                    MessageBox.Show("Debe seleccionar un vendedor de la lista.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }


                string strResultado = "";
                // Totalizar's return value is rounded to whole units with halves away from zero.
                // For example, 12345.5 becomes 12346 and 12345.4 becomes 12345.
                decimal valorAPagar = Totalizar();
                valorAPagar = Math.Round(valorAPagar, MidpointRounding.AwayFromZero);


                    //Cargar las formas de pago
                    dtMediosPago = clsFormasPago.SeleccionarFormasPagoFactura("", "F");
                    // The payment method whose codigo is "10" receives the full rounded amount.
                    // Other methods keep whatever Valor the query returned.
                    DataRow[] arrMed = dtMediosPago.Select(string.Format("codigo='{0}'", "10"));
                    if (dtMediosPago.Rows.Count > 0) {
                    if (arrMed.Length != 0) {
                            arrMed[0]["Valor"] = valorAPagar;
                        }
                    }
                    // miTabla gets the same columns but receives only the methods with a positive
                    // Valor. Each imported row has its ID cleared and Devuelta set to 0 first, so
                    // those edits are carried into the copy.
                    miTabla = dtMediosPago.Clone();
                    //Eliminar los que sus valores estén en cero
                    DataRow row;

                    for (int rowindex = 0; rowindex < dtMediosPago.Rows.Count; rowindex++) {
                        row = dtMediosPago.Rows[rowindex];
                        // Null and empty values are written as 0 so that decimal.Parse does not
                        // throw. DBNull.ToString() returns an empty string, which the second check
                        // catches.
                        if (row["Valor"] == null) row["Valor"] = 0;
                        if (row["Valor"].ToString() == "") row["Valor"] = 0;
                        if (decimal.Parse(row["Valor"].ToString()) <= 0) continue;
                        if (row["ID"].ToString().Length > 0) row["ID"] = "";
                        row["Devuelta"] = 0;
                        miTabla.ImportRow(row);
                    }

                    // When more than one method carries a value and none has code "10", a
                    // zero-valued "10" EFECTIVO row is appended. With a single row, nothing is
                    // added; for example, when only code "10" holds the total, the table stays at
                    // one row.
                    if (miTabla.Rows.Count > 1) {
                        bool efectivo = false;
                        for (int i = 0; i < miTabla.Rows.Count; i++) {
                            if (miTabla.Rows[i]["Codigo"].ToString() == "10") efectivo = true;
                        }

                        if (efectivo == false) {
                            DataRow filaNueva = miTabla.NewRow();
                            filaNueva["Codigo"] = "10";
                            filaNueva["Descripcion"] = "EFECTIVO";
                            filaNueva["Valor"] = "0";
                            filaNueva["Devuelta"] = "0";
                            miTabla.Rows.Add(filaNueva);
                            filaNueva = null;
                        }
                    }


                // With no positive method at all (for example, a total that rounds to 0 and no
                // other value), the charge ends silently and the dates stay at now.
                if (miTabla.Rows.Count == 0) return;


                #region Variables del detalle



                //Validar que la caja esté abierta
                if (clsCajas.CajaAperturaUsuarioAbierta(IdUsuario, IdCaja) == "NO") {
                    // Only the literal "NO" from CajaAperturaUsuarioAbierta blocks the charge; any
                    // other return value lets it continue.
                    MessageBox.Show(string.Format("EL usuario logueado en el sistema no ha realizado la apertura de caja , vaya al módulo de POS y realice la apertura de caja!"), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                #endregion

                //Cargar consecutivo
                string consecutivoPredeterminado = IdConsecutivo;
                // The default sequence is IdConsecutivo. It is replaced by the configured
                // idconsecutivo only when the setting consecutivopredeterminado is "SI", the
                // customer id equals that specific literal, and the configured value is not empty.
                string consecutivoEnConfiguracion = "";
                if (clsConfiguracion.SeleccionarValor("consecutivopredeterminado").Trim() == "SI") {
                    if (txtIdCliente.Text == "222222222222") {
                        consecutivoEnConfiguracion = clsConfiguracion.SeleccionarValor("idconsecutivo").Trim();
                        if (!string.IsNullOrEmpty(consecutivoEnConfiguracion)) consecutivoPredeterminado = consecutivoEnConfiguracion;
                    }

                }


                // Rows[0] of this result is read below, so an empty result throws and ends in the
                // outer catch.
                dtConsecutivo = clsConsecutivos.Seleccionar(consecutivoPredeterminado);

                //Verificar el consecutivo si está en contingencia, con esto le avisa al cajero que con ese consecutivo no se puede facturar....

                if (clsConsecutivos.ConsecutivoFacDisponible(consecutivoPredeterminado) == false) {
                    MessageBox.Show("Señor usuario se ha superado el consecutivo de la resolución de facturación, por favor comuníquese con el administrador del sistema!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                } 


                string final = dtConsecutivo.Rows[0]["Hasta"].ToString().Trim();
                string actual = dtConsecutivo.Rows[0]["Actual"].ToString().Trim();

                // The transmitefe and fepos flags are parsed with empty treated as false. They are
                // read again from the database after the invoice is saved.
                bool transmitefe =bool.Parse(dtConsecutivo.Rows[0]["transmitefe"].ToString() == "" ? "False" : dtConsecutivo.Rows[0]["transmitefe"].ToString());
                bool transmitidofepos = bool.Parse(dtConsecutivo.Rows[0]["fepos"].ToString() == "" ? "False" : dtConsecutivo.Rows[0]["fepos"].ToString());
                if (int.Parse(actual) > int.Parse(final)) {
                    MessageBox.Show(string.Format("Señor usuario se ha superado el rango de facturación, por favor comuníquese con el administrador del sistema!"), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                // Validar la fecha de la resolución de facturacion
                if (!string.IsNullOrWhiteSpace(dtConsecutivo.Rows[0]["fechafinresolucion"].ToString())) {
                    // Both dates are compared as yyyyMMdd integers, so the time of day is ignored.
                    // An end date equal to today still passes, while an end date of the previous
                    // day gives a smaller number and blocks the charge.
                    if (int.Parse(DateTime.Parse(dtConsecutivo.Rows[0]["fechafinresolucion"].ToString()).ToString("yyyyMMdd")) < int.Parse(DateTime.Now.ToString("yyyyMMdd"))) {
                        MessageBox.Show($"Señor usuario, la fecha de la resolución de facturación se encuentra vencida, por favor contacte a su contador para que genere una nueva resolución en la DIAN y posteriormente realice la configuración de la misma en el sistema.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }

                #region Variables del encabezado
                // An empty TipoPedido defaults to "CONSUMIR" and is passed to GuardarPOS.
                if (string.IsNullOrEmpty(TipoPedido)) TipoPedido = "CONSUMIR";
                string strIdSede = "";
                if (cmbSede.SelectedValue != null) strIdSede = cmbSede.SelectedValue.ToString();

                // strIdConsecutivo keeps the number from before the save. The SQL Server mirror
                // and the final kitchen-order print use this value, while the invoice print uses
                // the new number written into txtNumero.
                string strIdConsecutivo = txtNumero.Text;
                int diasCredito = clsClientes.SeleccionarDiasCredito(txtIdCliente.Text);
                // The due date is now plus the customer's credit days, so 0 days gives today and
                // 30 days gives thirty days from now.
                dtmFechaVencimiento = dtmFecha.AddDays(diasCredito);

                //Verificar si tendria que llenar la observación por el descuento

                string justificacion = "";
                bool hayDescuento = false;
                bool requiereJustificacionDescuento = false;
                // Only the exact setting value "1" makes a discount justification mandatory.
                string requiereJustificacion = clsConfiguracion.SeleccionarValor("observaciondescuento").Trim();
                if (!string.IsNullOrEmpty(requiereJustificacion)) {
                    if (requiereJustificacion == "1") {
                        requiereJustificacionDescuento = true;
                    }
                }

                //verificar si hay descuento
                if (Totales_PorcDescuento > 0) {
                    hayDescuento = true;
                } else {
                    // A global discount percentage or any detail line with Descuento above 0
                    // counts as a discount. The loop stops at the first line that has one.
                    foreach (DataRow rowIt in dtDetalle.Rows) {
                        if (Convert.ToDecimal(rowIt["Descuento"]) > 0) {
                            hayDescuento = true;
                            break; // Salir del bucle tan pronto como se encuentra un descuento
                        }
                    }
                }

                if (hayDescuento && requiereJustificacionDescuento) {
                    // Leaving the input empty cancels the charge after the dates were already set
                    // to now. A non-empty text is kept in justificacion for the update made after
                    // saving.
                    drarolorInputBox frmDescuentoAutorizado = new drarolorInputBox(Text, "Ingrese la justificación del descuento aplicado");
                    frmDescuentoAutorizado.ShowDialog();
                    if (string.IsNullOrEmpty(frmDescuentoAutorizado.Valor)) {
                        MessageBox.Show("Debe ingresar una justificación para el descuento aplicado.", "Advertencia", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        frmDescuentoAutorizado.Dispose();
                        return;
                    } else {
                        justificacion = frmDescuentoAutorizado.Valor;
                        frmDescuentoAutorizado.Dispose();
                    }
                }

                #endregion

                //Guardar la factura
                strResultado = clsFacturacion.GuardarPOS(
                    consecutivoPredeterminado,
                    "",
                    txtNumero.Text,
                    "",
                    chkAnulado.Checked,
                    IdBodega,
                    "",
                    txtIdCliente.Text,
                    txtNombreCliente.Text,
                    gIdMesero,
                    Totales_PorcDescuento,
                    0,
                    txtObservaciones.Text,
                    IdCaja,
                    dtDetalle,
                    dtmFechaVencimiento,
                    dtmFecha,
                    dtmFechaCreacion,
                    miTabla,
                    strCodigoMesa,
                    decimal.Parse("0"),
                    "",
                    0,
                    null,
                    IdUsuario,
                    strIdSede,
                    Totales_PorcentajePropina,
                    chkTrasmitido.Checked,
                    Totales_TotalUnidades,
                    Totales_TotalAntesDescuento,
                    Totales_TotalDescuento,
                    Totales_ValorIVA,
                    Totales_TotalImpoconsumo,
                    Totales_TotalFactura,
                    0,
                    "",
                    0,
                    0,
                    Totales_TotalRetenciones,
                    Totales_TotalAutoRetenciones,
                    "",
                    "",
                    false,
                    false,
                    gCantidadClientes,
                    Totales_TotalPropina,
                    TipoPedido,
                    txtVale.Text, //VALE
                    Totales_IPC,
                    Totales_ICUI,
                    Totales_IBUA,
                    gIdEstudiante
                );
                //En caso de que aparezca la observación de descuento si el chk está presionado pues grabaría la justificación
                if (hayDescuento && requiereJustificacionDescuento && !string.IsNullOrEmpty(strResultado) && !string.IsNullOrEmpty(justificacion)) {
                    // The justification can only be stored once GuardarPOS has returned the
                    // invoice number. It is written to Facturas1.ObservacionesDesc for that Numero
                    // through parameters, not through string concatenation.
                    using (clsAccesoDatos miData = new clsAccesoDatos()) {
                        // Hacemos el update escribiendo en ObservacionesDesc
                        string miQueryUpdate = "UPDATE Facturas1 SET ObservacionesDesc = @ObservacionesDesc WHERE Numero = @Numero";
                        SqlParameter[] myParamUpd = {
                                                        new SqlParameter("@ObservacionesDesc", SqlDbType.VarChar)
                                                        {
                                                            Value = justificacion
                                                        },
                                                        new SqlParameter("@Numero", SqlDbType.VarChar)
                                                        {
                                                            Value = strResultado
                                                        }
                                                    };
                        miData.EjecutarComando(miQueryUpdate, myParamUpd);
                    }
                }
                //Restaurar las fechas si es que le han cambiado...
                arrMed = null;
                row = null;

                // An empty result means GuardarPOS did not store the invoice. This is the only
                // path that restores the original dates before leaving.
                if (strResultado == "") {
                    dtmFecha = frmFecha;
                    dtmFechaCreacion = frmFechaCreacion;
                    return;
                }

                // From here on, txtNumero holds the new invoice number, which the invoice print
                // below uses.
                txtNumero.Text = strResultado;

                //** Pasar a la base de datos Fisica en Caso de que exista **//
                if (ConfigurationManager.ConnectionStrings["conexionserver"] != null) {
                    // When a "conexionserver" connection string is configured, the ticket is
                    // mirrored there using the number from before the save.
                    clsFacturacion.FacturarTicketSQLServer(strIdConsecutivo);
                }

                //Guardar los logs de reimpresión por ejercicio de seguridad..
                if (strResultado != "") clsFacturacion.GuardarReimpresion(strResultado, IdUsuario);

                //ENVIAR FACTURA ELECTRONICA AL API


                if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["api_comprobantes_url"])) {
                    //Revisar si esta activo el envio de comprobantes electronicos
                    try {
                        // This block runs only when api_comprobantes_url is set. The sequence
                        // record is read again after saving so that the flags and the Contingencia
                        // value reflect its current state.
                        string consecutivoEnConfiguracion1 = clsConfiguracion.SeleccionarValor("idconsecutivo").Trim();
                        DataTable dtConsecutivo1 = clsConsecutivos.Seleccionar(consecutivoPredeterminado);
                        transmitefe = bool.Parse(dtConsecutivo1.Rows[0]["transmitefe"].ToString() == "" ? "False" : dtConsecutivo1.Rows[0]["transmitefe"].ToString());
                        transmitidofepos = bool.Parse(dtConsecutivo1.Rows[0]["fepos"].ToString() == "" ? "False" : dtConsecutivo1.Rows[0]["fepos"].ToString());
                        // Two cases are handled. If the sequence equals the configured
                        // idconsecutivo and transmitefe is set, only GeneraCufeQR is called. If
                        // the sequence is a different one and fepos or transmitefe is set,
                        // GeneraCufeQR is called and then transmission follows. Contingency, or a
                        // combination matching neither case, skips both.
                        bool contingenciaFacturacion = Convert.ToBoolean(dtConsecutivo1.Rows[0]["Contingencia"]);
                        #region Transmitir factura electronica df 
                        //Calcular el QR y el CUFE

                        if (contingenciaFacturacion == false && consecutivoPredeterminado == consecutivoEnConfiguracion1 && transmitefe) //Para el caso de transmitir factura electronica
                        {
                            //Solo calcula el QR y el CUFE 
                            string Retorno = GeneraCufeQR(strResultado);
                            if (!string.IsNullOrEmpty(Retorno)) {
                            }
                        } else if (contingenciaFacturacion == false && ((transmitidofepos || transmitefe) && consecutivoPredeterminado != clsConfiguracion.SeleccionarValor("idconsecutivo").Trim()))  //Para el caso de transmitir el comprobante POS
                        {
                            //Calcular el CUFE y el QR y guardarlo en la información del consecutivo
                            string Retorno = GeneraCufeQR(strResultado);
                            // Transmission starts only when GeneraCufeQR returns a non-empty
                            // value.
                            if (!string.IsNullOrEmpty(Retorno)) {
                                // Transmission runs off the UI thread so printing and closing are
                                // not held up. Its errors are posted back to the UI thread's
                                // context, because forms may only be shown on the UI thread.
                                Task.Run(() =>
                                {
                                    try {
                                        TrasmitirFE(strResultado);
                                    } catch (Exception enviarFacturaException) {
                                        contextoUI.Post(_ =>
                                        {
                                            using (frmErrores frm = new frmErrores(enviarFacturaException)) {
                                                frm.BringToFront();
                                                frm.ShowDialog();
                                            }
                                        }, null);
                                    }
                                });
                            }
                        }
                        #endregion
                    } catch (Exception ex) {
                        // Errors in this block are shown but do not stop printing and closing,
                        // because the invoice is already stored at this point.
                        using (frmErrores frm = new frmErrores(ex)) {
                            frm.BringToFront();
                            frm.ShowDialog();
                        }
                    }
                }

                //IMPRIMIR TIRILLAS
                ImprimirFactura(txtNumero.Text, true, null);
           

                //IMPRIMIR COMANDA
                ImprimirComanda(strIdConsecutivo);

                //No cerrar si es autoservicio
                if (drarolorLogin.EsAutoServicio != "1") {
                    // Outside self-service mode ("1"), the form closes and, unless the account is
                    // being split, a tables form is opened. drarolorMapaMesas is used when
                    // MapaMesasActivo is "1", and drarolorCargarMesas otherwise.
                    Close();
                    if (!gsepararcuenta) {
                        if (drarolorLogin.MapaMesasActivo == "1") {
                            // The form is created by type name through Activator, with a null
                            // assembly name meaning the executing assembly. The new instance is
                            // shown only when ValidaFormAbierto returns false; otherwise only
                            // BringToFront is called on it.
                            Form frm = (Form)Activator.CreateInstance(null, "SELRAZO.Formularios.drarolorMapaMesas").Unwrap();
                            if (!ReglasNegocio.General.ValidaFormAbierto(frm)) {
                                frm.StartPosition = FormStartPosition.CenterScreen;
                                frm.BringToFront();
                                frm.Show();
                            } else {
                                frm.BringToFront();
                            }
                        } else {
                            Form frm = (Form)Activator.CreateInstance(null, "SELRAZO.Formularios.drarolorCargarMesas").Unwrap();
                            if (!ReglasNegocio.General.ValidaFormAbierto(frm)) {
                                frm.StartPosition = FormStartPosition.CenterScreen;
                                frm.BringToFront();
                                frm.Show();
                            } else {
                                frm.BringToFront();
                            }
                        }
                    }
                } else {
                    // In self-service mode the form stays open, and NuevaFactura prepares the next
                    // sale.
                    NuevaFactura();
                }
            } catch (Exception ex) {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            } finally {
                // The guard is cleared here so that any exit, including the validation returns,
                // re-enables the button.
                guardaractivado = false;
                dtDetalle.Dispose();
                miTabla.Dispose();
                dtMediosPago.Dispose();
                dtConsecutivo.Dispose();
            }
        }
        /// <summary>
        /// The table in strCodigoMesa is released through clsVehiculos.LiberarMesa whenever this
        /// handler runs on close.
        /// </summary>
        private void drarolorFacturacionPosBarP_FormClosed(object sender, FormClosedEventArgs e) {
            //Libera la mesa, si quedo seleccionada equivocadamente
            clsVehiculos.LiberarMesa(strCodigoMesa);
        }
        /// <summary>
        /// The options dialog is shown modally, and its TipoBoton text selects the action once it
        /// closes. A value that matches no case does nothing, and the dialog is disposed in
        /// finally.
        /// </summary>
        private void btnMasOpciones_Click(object sender, EventArgs e) {
            drarolorOpcionesFacturador frm = new drarolorOpcionesFacturador(IdCaja, IdUsuario, IdBodega);
            try {
                frm.BringToFront();
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.ShowDialog();

                string tipo = frm.TipoBoton;
               
                // The choice is lowercased before matching, so "CopiaFactura" and "copiafactura"
                // select the same action.
                switch (tipo.ToLower()) {

                    case "copiafactura":
                        CopiaFactura();
                        break;

                    case "entregamesas":
                        EntregaMesas();
                        break;

                    case "cambiarmesa":
                        CambiarMesa();
                        break;

                    case "dividircuenta":
                        DividirCuenta();
                        break;

                    case "cambiarformaspago":
                        CambiarFormasPago();
                        break;
                    
                    case "anularfactura":
                        Anular();
                        break;

                    case "tiempoenviocomanda":
                        TiempoEnvioComanda();
                        break;

                    case "productosagotados":
                        ProductosAgotados();
                        break;

                    case "abrircajonmonedero":
                        AbrirCajonMonedero();
                        break;

                    case "ingresocaja":
                        IngresoCaja();
                        break;

                    case "descuentoglobal":
                        DescuentoGlobal();
                        break;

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

                    case "datosmesa":
                        DatosMesa();
                        break;

                    case "facturaelectronica":
                        FacturaElectronica();
                        break;

                    case "cambiarvendedor":
                        CambiarVendedor();
                        break;

                    case "anulardata":
                        AnularDatafono();
                        break;

                    case "borraranulacion":
                        BorrarAnulacionDatafono();
                        break;

                    case "borrarcompra":
                        BorrarCompraDatafono();
                        break;

                    case "listaprecios":
                        SeleccionarListaPrecios();
                        break;

                    case "notascredito":
                        // The credit-notes form opens non-modally, and only when the permission
                        // check passes and ValidaFormAbierto returns false. The early return still
                        // passes through finally, which disposes the options dialog.
                        drarolorNotasClientesPOS frm1 = new drarolorNotasClientesPOS(IdCaja, IdUsuario);
                        if (ReglasNegocio.General.ValidarPermisosFormulario(frm1) == false) return;
                        if (!ReglasNegocio.General.ValidaFormAbierto(frm1)) {
                            frm1.StartPosition = FormStartPosition.CenterScreen;
                            frm1.BringToFront();
                            frm1.Show();
                        }
                        break;



                    case "crearprecuenta":
                        CrearPrecuenta();
                        break;

                    case "pedidosrappi":
                        // This fires the same Click handler as btnPedidosRappi instead of calling
                        // an action directly.
                        btnPedidosRappi.PerformClick();
                        break;

                    case "validarconsumos":
                        drarolorValidarSaldoConsumo validarsaldoconsumo = new drarolorValidarSaldoConsumo();
                        validarsaldoconsumo.BringToFront();
                        validarsaldoconsumo.StartPosition = FormStartPosition.CenterScreen;
                        validarsaldoconsumo.ShowDialog();
                        break;

                    case "notas":
                        // The notes dialog starts from the current observations. After it closes,
                        // txtObservaciones is overwritten with its gnota value.
                        drarolorNotas formnota = new drarolorNotas(txtObservaciones.Text);
                        formnota.BringToFront();
                        formnota.StartPosition = FormStartPosition.CenterScreen;
                        formnota.ShowDialog();
                        txtObservaciones.Text = formnota.gnota;
                        formnota.Dispose();
                        break;

                    case "propina":
                        AgregarPropina();
                        break;
                }
            } catch (Exception ex) {
                frmErrores frm1 = new frmErrores(ex);
                frm1.BringToFront();
                frm1.ShowDialog(this);
                frm1.Dispose();

            } finally { 
                frm.Dispose();
            }
        }

        /// <summary>
        /// The tip is a toggle. A positive percentage is reset to 0; otherwise the configured
        /// porcentajepropina is used, or "10" when that setting is empty. For example, 0 becomes 10
        /// and a second press returns it to 0. Totalizar then recomputes the totals using the new
        /// percentage.
        /// </summary>
        private void AgregarPropina()
        {
            try
            {
                string PORPROPINA= clsConfiguracion.SeleccionarValor("porcentajepropina").Trim();
                if (string.IsNullOrEmpty(PORPROPINA)) PORPROPINA = "10";
                if (Totales_PorcentajePropina > 0)
                {
                    Totales_PorcentajePropina = 0;
                }
                else
                {
                    // A non-numeric setting makes decimal.Parse throw, and the error is shown in
                    // the catch below.
                    Totales_PorcentajePropina = decimal.Parse(PORPROPINA);
                }
                Totalizar();
            }
            catch (Exception ex)
            {
                frmErrores frm1 = new frmErrores(ex);
                frm1.BringToFront();
                frm1.ShowDialog();
                frm1.Dispose();
            }
        }
        /// <summary>
        /// Renaming the table applies only to invoices that already have a number. An empty or
        /// unchanged name leaves everything as it is. A new name is stored through
        /// clsVehiculos.ActualizarNombreMesa, shown in lblMesa, and used to rebuild the window
        /// title as "FACTURACIÓN - CAJA: {IdCaja}  | {name}".
        /// </summary>
        private void DatosMesa() {
            try {
                if (txtNumero.Text == "") return;
                drarolorDatosMesa frm = new drarolorDatosMesa(strCodigoMesa, lblMesa.Text);
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.BringToFront();
                frm.ShowDialog();
                string nuevoDato = frm.DatoModificado;
                frm.Dispose();
                if (string.IsNullOrEmpty(nuevoDato)) return;

                if (nuevoDato != lblMesa.Text) {
                    clsVehiculos.ActualizarNombreMesa(strCodigoMesa, nuevoDato);
                    lblMesa.Text = nuevoDato;
                    Text = "FACTURACIÓN - CAJA: " + IdCaja + "  | " + lblMesa.Text;
                }
            } catch (Exception ex) {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

    }
}
