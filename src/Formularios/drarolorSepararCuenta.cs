/*
 * Splits one order into two by moving single units of each line between two grids. The constructor
 * stores the order number, and on Load grdFactura is filled with that order's lines while
 * grdDetalle is filled from the same query with a placeholder number, so both tables share one
 * column set. Añadir moves a unit from grdFactura to grdDetalle and Quitar moves it back. Both
 * also carry along the hidden rows (oculto true) that share the line's idregistro, in proportion
 * to the units moved, and then recompute both totals. Aceptar hands both tables to the caller
 * through public fields, and Salir clears them.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System.Data;

namespace SELRAZO.Formularios
{
    public partial class drarolorSepararCuenta : Form
    {
        /// <summary>
        /// Rows to split off; the caller reads this after Aceptar closes the form with
        /// DialogResult.OK. It refers to the same DataTable bound to grdDetalle, and Salir sets it
        /// to null.
        /// </summary>
        public System.Data.DataTable gdtSeparar;
        /// <summary>
        /// Rows left on the original order; the same DataTable bound to grdFactura, set by Aceptar
        /// and set to null by Salir.
        /// </summary>
        public System.Data.DataTable gdtFactura;
        /// <summary>
        /// Order number given to the constructor; Load uses it to fetch the original order lines.
        /// </summary>
        private string Numero = "";
        
        /// <summary>
        /// Numero is stored here so it is set before the Load handler reads it.
        /// </summary>
        public drarolorSepararCuenta(string paranumero)
        {
            InitializeComponent();
            Numero = paranumero;
        }

        /// <summary>
        /// Binds both grids, hides bookkeeping columns, sets widths, headers and formats, then
        /// computes both totals. Any exception, such as a missing column name, is caught and shown
        /// modally in frmErrores, and the form stays open.
        /// </summary>
        private void drarolorSepararCuentaP_Load(object sender, EventArgs e)
        {
            try
            {
                //cargar los detalles de la comanda
                grdFactura.DataSource = ReglasNegocio.clsFacturacion.SeleccionarDetallePOS(Numero);
                
                // Hidden columns remain in the DataTable and their cells can still be read, as
                // CellFormatting does with "oculto" and the move handlers do with ID and
                // idregistro.
                grdFactura.Columns["ID"].Visible = false;
                grdFactura.Columns["Numero"].Visible = false;
                grdFactura.Columns["IdReferencia"].Visible = false;
                grdFactura.Columns["Descuento"].Visible = false;
                grdFactura.Columns["IVA"].Visible = false;
                grdFactura.Columns["oculto"].Visible = false;
                grdFactura.Columns["impoconsumo"].Visible = false;
                grdFactura.Columns["imprimir"].Visible = false;
                grdFactura.Columns["comandaenviada"].Visible = false;
                grdFactura.Columns["fechaenviocomanda"].Visible = false;
                grdFactura.Columns["estado"].Visible = false;
                grdFactura.Columns["SubTotal"].Visible = false;
                grdFactura.Columns["idvendedor"].Visible = false;
                grdFactura.Columns["costo"].Visible = false;
                grdFactura.Columns["idbodega"].Visible = false;
                grdFactura.Columns["ipc"].Visible = false;
                grdFactura.Columns["ibua"].Visible = false;
                grdFactura.Columns["icui"].Visible = false;
                // "tipo" and "idregistro" are hidden only when the grid has them, while every
                // other column above is assumed to exist.
                if (grdFactura.Columns.Contains(grdFactura.Columns["tipo"])) grdFactura.Columns["tipo"].Visible = false;
                if (grdFactura.Columns.Contains(grdFactura.Columns["idregistro"])) grdFactura.Columns["idregistro"].Visible = false;

                // Widths apply only to the three columns left visible, Descripcion, Cantidad and
                // Valor, which fill most of the 399-pixel grid.
                grdFactura.Columns["Descripcion"].Width = 235;
                grdFactura.Columns["Cantidad"].Width = 73;
                grdFactura.Columns["Valor"].Width = 90;

                //renombrar columnas
                grdFactura.Columns["IdReferencia"].HeaderText = "Código";
                grdFactura.Columns["Descripcion"].HeaderText = "Descripción";
                grdFactura.Columns["Descuento"].HeaderText = "Desc";
                grdFactura.Columns["Cantidad"].HeaderText = "Cant";
                //formatear columnas
                grdFactura.Columns["Valor"].DefaultCellStyle.Format = "c0";
                // Cantidad uses a two-decimal format because the linked hidden rows receive
                // fractional quantities when units are split; see Añadir.
                grdFactura.Columns["Cantidad"].DefaultCellStyle.Format = "c2";
                grdFactura.Columns["SubTotal"].DefaultCellStyle.Format = "c0";


                //grdDetalle
                grdDetalle.DataSource = ReglasNegocio.clsFacturacion.SeleccionarDetallePOS("**NINGUNO**");

                // grdDetalle gets the same hiding, widths, headers and formats as grdFactura, so
                // both halves of the split look alike.
                grdDetalle.Columns["ID"].Visible = false;
                grdDetalle.Columns["Numero"].Visible = false;
                grdDetalle.Columns["IdReferencia"].Visible = false;
                grdDetalle.Columns["Descuento"].Visible = false;
                grdDetalle.Columns["IVA"].Visible = false;
                grdDetalle.Columns["oculto"].Visible = false;
                grdDetalle.Columns["impoconsumo"].Visible = false;
                grdDetalle.Columns["imprimir"].Visible = false;
                grdDetalle.Columns["comandaenviada"].Visible = false;
                grdDetalle.Columns["fechaenviocomanda"].Visible = false;

                grdDetalle.Columns["idvendedor"].Visible = false;
                grdDetalle.Columns["costo"].Visible = false;
                grdDetalle.Columns["idbodega"].Visible = false;

                grdDetalle.Columns["ipc"].Visible = false;
                grdDetalle.Columns["icui"].Visible = false;
                grdDetalle.Columns["ibua"].Visible = false;

                grdDetalle.Columns["estado"].Visible = false;
                grdDetalle.Columns["SubTotal"].Visible = false;
                if (grdDetalle.Columns.Contains(grdDetalle.Columns["tipo"])) grdDetalle.Columns["tipo"].Visible = false;
                if (grdDetalle.Columns.Contains(grdDetalle.Columns["idregistro"])) grdDetalle.Columns["idregistro"].Visible = false;


                grdDetalle.Columns["Descripcion"].Width = 245;
                grdDetalle.Columns["Cantidad"].Width = 72;
                grdDetalle.Columns["Valor"].Width = 90;

                //renombrar columnas
                grdDetalle.Columns["IdReferencia"].HeaderText = "Código";
                grdDetalle.Columns["Descripcion"].HeaderText = "Descripción";
                grdDetalle.Columns["Cantidad"].HeaderText = "Cant"; 

                //formatear columnas
                grdDetalle.Columns["Valor"].DefaultCellStyle.Format = "c0";
                grdDetalle.Columns["Cantidad"].DefaultCellStyle.Format = "c2";
                grdDetalle.Columns["SubTotal"].DefaultCellStyle.Format = "c0";

                //Calcular totales
                TotalizarFactura();
                // Both totals are computed once here and again after every Añadir and Quitar, so
                // each header box always shows the current value of its grid.
                TotalizarComodin();
            }
            catch (System.Exception ex)
            {
                // The error form is shown modally with this form as owner and disposed right after
                // it closes.
                frmErrores f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }
        }

        /// <summary>
        /// Accepts the split only if each side keeps at least one row, so a split can never empty
        /// the original order or produce an empty new one.
        /// </summary>
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            try
            {
                // Casting the grid sources back to DataTable works because both grids are bound
                // directly to DataTables in Load and in the move handlers.
                gdtSeparar = (System.Data.DataTable)grdDetalle.DataSource;
                gdtFactura = (System.Data.DataTable)grdFactura.DataSource;
                // No rows moved yet: warn and keep the form open with the fields already set.
                if (gdtSeparar.Rows.Count == 0)
                {
                    MessageBox.Show("Señor usuario debe separar al menos un producto para poder continuar, por favor verifique de nuevo!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // Añadir never lets the last visible unit leave grdFactura, but this check still
                // guards the original side.
                if (gdtFactura.Rows.Count == 0)
                {
                    MessageBox.Show("Señor usuario debe quedar al menos un producto del pedido orginal para poder continuar, por favor verifique de nuevo!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // Setting DialogResult before Close tells a ShowDialog caller that gdtSeparar and
                // gdtFactura hold the result.
                DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }
            catch (System.Exception ex)
            {
                frmErrores f = new frmErrores(ex);
                f.ShowDialog(this);
                f.Dispose();
            }
        }

        /// <summary>
        /// Totals the lines in grdFactura and shows the result in txtTotalFactura. Each row's Valor
        /// is taken as a unit price that already includes IVA and impoconsumo. The tax is taken out
        /// to find the base, the line discount is applied to the base, and the taxes are added back
        /// on the discounted base.
        /// </summary>
        private void TotalizarFactura()
        {
            System.Data.DataRow rwAux = null;
            System.Data.DataTable dtAux = new System.Data.DataTable();
            try
            {

                decimal vSubtotal = 0;
                decimal vCantidadYValor = 0;
                decimal vValorUnitario = 0;

                decimal vBase = 0;
                decimal vValorDescuento = 0;
                decimal vValorIva = 0;
                decimal vTotalDescuento = 0;
                decimal vTotalBase = 0;
                decimal vTotalIva = 0;
                decimal vTotalImpoconsumo = 0;
                decimal vValorImpoconsumo = 0;
                decimal vTotalNeto = 0;

                // Reads the grid's own table, so the defaults and SubTotal written below change
                // the rows that are displayed and handed to the caller.
                dtAux = (System.Data.DataTable)grdFactura.DataSource;
                for (int i = 0; i < dtAux.Rows.Count; i++)
                {
                    rwAux = dtAux.Rows[i];
                    // Rows.Count bounds the loop, and this check ends it early if a null row is
                    // ever returned.
                    if (rwAux == null)
                    {
                        break;
                    }
                    // DBNull and empty values become "" through ToString, so these defaults let
                    // Convert.ToDecimal parse the columns. Cantidad and Descuento get no default,
                    // so a blank in either throws, and the catch shows frmErrores with the total
                    // unchanged.
                    if (rwAux["oculto"].ToString() == "") rwAux["oculto"] = false;
                    if (rwAux["Valor"].ToString() == "") rwAux["Valor"] = "0";
                    if (rwAux["IVA"].ToString() == "") rwAux["IVA"] = "0";
                    if (rwAux["costo"].ToString() == "") rwAux["costo"] = "0";
                    if (rwAux["impoconsumo"].ToString() == "") rwAux["impoconsumo"] = "0";
                    if (rwAux["imprimir"].ToString() == "") rwAux["imprimir"] = false;
                    if (rwAux["estado"].ToString() == "") rwAux["estado"] = "0";

                    //Cálculos totales a nivel de renglón
                    vSubtotal += Convert.ToDecimal(rwAux["Valor"].ToString());
                    // Pre-tax base for the whole line. For example, Valor 11900, IVA 19,
                    // impoconsumo 0 and Cantidad 2 give 11900 / 1.19 = 10000 per unit, so the line
                    // base is 20000.
                    vValorUnitario = (Convert.ToDecimal(rwAux["Valor"].ToString()) / (((Convert.ToDecimal(rwAux["IVA"].ToString()) / 100)) + ((Convert.ToDecimal(rwAux["impoconsumo"].ToString()) / 100)) + 1)) * Convert.ToDecimal(rwAux["Cantidad"].ToString());
                    // The discount is a percentage of the pre-tax base and is stored negative;
                    // with Descuento 10 the example line gets -2000 and a base of 18000.
                    vValorDescuento = -1 * vValorUnitario * Convert.ToDecimal(rwAux["Descuento"].ToString()) / 100;
                    vBase = vValorUnitario + vValorDescuento;
                    vTotalBase += vBase;
                    vTotalDescuento += vValorUnitario - vBase;
                    // Taxes are charged on the discounted base: 19% of 18000 adds 3420 of IVA, so
                    // the example line contributes 21420 to the total.
                    vValorIva = vBase * (Convert.ToDecimal(rwAux["IVA"].ToString()) / 100);
                    vTotalIva += vValorIva;
                    vValorImpoconsumo = vBase * (Convert.ToDecimal(rwAux["impoconsumo"].ToString()) / 100);
                    vTotalImpoconsumo += vValorImpoconsumo;

                    vCantidadYValor += Convert.ToDecimal(rwAux["Valor"].ToString()) * Convert.ToDecimal(rwAux["Cantidad"].ToString());
                    if (rwAux["SubTotal"].ToString() == "") rwAux["SubTotal"] = "0";
                    // SubTotal is rewritten as the gross Valor × Cantidad, 23800 in the example.
                    // It ignores the discount, so it is not the same as the line's share of the
                    // total.
                    rwAux["SubTotal"] = Convert.ToDecimal(rwAux["Valor"].ToString()) * Convert.ToDecimal(rwAux["Cantidad"].ToString());
                }


                // The displayed total is base plus IVA plus impoconsumo, with vTotalNeto still at
                // its initial 0. The "c0" mask shows the total with no decimals.
                txtTotalFactura.EditValue = vTotalBase + vTotalIva + vTotalImpoconsumo + vTotalNeto ;
            }
            catch (System.Exception ex)
            {
                frmErrores f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }
            finally
            {
                // Runs on success and on error alike; dtAux points to the grid's table at this
                // point unless the cast at the top failed.
                rwAux = null;
                dtAux.Dispose();
            }

        }

        /// <summary>
        /// Same calculation as TotalizarFactura, applied to grdDetalle's rows and shown in
        /// txtTotalFacturaComodin, so the two boxes show the split-off total and the remaining
        /// total.
        /// </summary>
        private void TotalizarComodin()
        {
            System.Data.DataRow rwAux = null;
            System.Data.DataTable dtAux = new System.Data.DataTable();
            try
            {

                decimal vSubtotal = 0;
                decimal vCantidadYValor = 0;
                decimal vValorUnitario = 0;

                decimal vBase = 0;
                decimal vValorDescuento = 0;
                decimal vValorIva = 0;
                decimal vTotalDescuento = 0;
                decimal vTotalBase = 0;
                decimal vTotalIva = 0;
                decimal vTotalImpoconsumo = 0;
                decimal vValorImpoconsumo = 0;
                decimal vTotalNeto = 0;

                // Any defaults written in this loop go into grdDetalle's bound table, which
                // Aceptar later hands to the caller.
                dtAux = (System.Data.DataTable)grdDetalle.DataSource;
                for (int i = 0; i < dtAux.Rows.Count; i++)
                {
                    rwAux = dtAux.Rows[i];
                    if (rwAux == null)
                    {
                        break;
                    }
                    if (rwAux["oculto"].ToString() == "") rwAux["oculto"] = false;
                    if (rwAux["Valor"].ToString() == "") rwAux["Valor"] = "0";
                    if (rwAux["IVA"].ToString() == "") rwAux["IVA"] = "0";
                    if (rwAux["costo"].ToString() == "") rwAux["costo"] = "0";
                    if (rwAux["impoconsumo"].ToString() == "") rwAux["impoconsumo"] = "0";
                    if (rwAux["imprimir"].ToString() == "") rwAux["imprimir"] = false;
                    if (rwAux["estado"].ToString() == "") rwAux["estado"] = "0";

                    //Cálculos totales a nivel de renglón
                    vSubtotal += Convert.ToDecimal(rwAux["Valor"].ToString());
                    vValorUnitario = (Convert.ToDecimal(rwAux["Valor"].ToString()) / (((Convert.ToDecimal(rwAux["IVA"].ToString()) / 100)) + ((Convert.ToDecimal(rwAux["impoconsumo"].ToString()) / 100)) + 1)) * Convert.ToDecimal(rwAux["Cantidad"].ToString());
                    vValorDescuento = -1 * vValorUnitario * Convert.ToDecimal(rwAux["Descuento"].ToString()) / 100;
                    vBase = vValorUnitario + vValorDescuento;
                    vTotalBase += vBase;
                    vTotalDescuento += vValorUnitario - vBase;
                    vValorIva = vBase * (Convert.ToDecimal(rwAux["IVA"].ToString()) / 100);
                    vTotalIva += vValorIva;
                    vValorImpoconsumo = vBase * (Convert.ToDecimal(rwAux["impoconsumo"].ToString()) / 100);
                    vTotalImpoconsumo += vValorImpoconsumo;

                    vCantidadYValor += Convert.ToDecimal(rwAux["Valor"].ToString()) * Convert.ToDecimal(rwAux["Cantidad"].ToString());
                    // The same gross Valor × Cantidad as in TotalizarFactura.
                    rwAux["SubTotal"] = Convert.ToDecimal(rwAux["Valor"].ToString()) * Convert.ToDecimal(rwAux["Cantidad"].ToString());
                }


                // Shows the total in the right-hand box, with the same formula and "c0" display as
                // the original side.
                txtTotalFacturaComodin.EditValue = vTotalBase + vTotalIva + vTotalImpoconsumo + vTotalNeto ;
            }
            catch (System.Exception ex)
            {
                frmErrores f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }
            finally
            {
                rwAux = null;
                dtAux.Dispose();
            }

        }

        /// <summary>
        /// Moves one unit of the selected visible line from grdFactura to grdDetalle. If the line
        /// is already on the detail side its quantity goes up by one; otherwise a copy with
        /// quantity 1 is added. Hidden rows linked by idregistro move in proportion to the units. A
        /// source line that reaches zero is removed together with its hidden rows.
        /// </summary>
        private void btnAñadir_Click(object sender, EventArgs e)
        {
            System.Data.DataRow rwAux = null;
            System.Data.DataTable dtAux = new System.Data.DataTable();
            System.Data.DataTable gdtAux = new System.Data.DataTable();
            System.Data.DataRow nRow;
            System.Data.DataRow nRowAux;
            System.Data.DataRow mR;
            System.Data.DataRow[] mrAux;
            
            int position;
            string id, idregistro;
            decimal contad, contad1;
            bool Existe;
            try
            {
                // With no current cell, or a row that is not bound to data, there is nothing to
                // move.
                if (grdFactura.CurrentCell == null) return;
                 position = grdFactura.CurrentCell.RowIndex;
                 if (grdFactura.Rows[position].DataBoundItem == null) return;
                 // The DataGridView row is mapped back to its DataRow, so the edits below change
                 // the bound table directly.
                 rwAux = ((DataRowView)grdFactura.Rows[position].DataBoundItem).Row;

                if (rwAux == null) return;
                gdtAux = (System.Data.DataTable)grdFactura.DataSource;
                dtAux = (System.Data.DataTable)grdDetalle.DataSource;
                id = rwAux["ID"].ToString();
                idregistro = rwAux["idregistro"].ToString();
                
                // Hidden rows move only together with their visible line and cannot be selected
                // and moved on their own.
                if (((rwAux["oculto"].ToString() == "" ? false : Convert.ToBoolean(rwAux["oculto"].ToString()))))
                {
                    return;
                }
                // Keeps at least one unit on the original side. With two or more visible rows the
                // move is always allowed. With one visible row holding Cantidad 1 the handler
                // returns, and with Cantidad 3 it goes on.
                mrAux = gdtAux.Select("oculto=0");
                if (mrAux.Length > 1)
                {
                }
                else
                {
                    foreach (System.Data.DataRow rwAux2 in mrAux)
                    {
                        if (rwAux2 == null) return;
                        if (Convert.ToDecimal(rwAux2["Cantidad"].ToString()) <= 1) return;
                    }
                }

                Existe = false;
                // Lines are matched across the two tables by ID. The loop checks every row and
                // does not stop at the first match.
                for (int i = 0; i < dtAux.Rows.Count; i++)
                {
                    if (id == dtAux.Rows[i]["ID"].ToString()) Existe = true;
                }
                if (Existe) //Existe en la otra tabla disminuyo en 1
                {
                    // contad is the source quantity before the decrement; it is compared with 1
                    // below and used as the divisor for the linked hidden rows.
                    contad = Convert.ToDecimal(rwAux["Cantidad"].ToString());
                    rwAux["Cantidad"] = Convert.ToDecimal(rwAux["Cantidad"].ToString()) - 1;

                    // Takes the first detail row with this ID, which the Existe loop has just
                    // shown to exist. contad1 is that row's quantity before the increment.
                    mR = dtAux.Select(string.Format("ID='{0}'", id))[0];
                    contad1 = Convert.ToDecimal(mR["Cantidad"].ToString());
                    mR["Cantidad"] = Convert.ToDecimal(mR["Cantidad"].ToString()) + 1;

                    // The last unit has left, so the source line and its hidden rows are removed
                    // from the original table.
                    if (contad == 1)
                    {
                        gdtAux.Rows.Remove(rwAux);
                        gdtAux.AcceptChanges();
                        grdFactura.DataSource = gdtAux;

                        if (idregistro != "")
                        {
                            // Select returns an array, so removing rows from the table while
                            // looping over that array does not upset the loop.
                            mrAux = gdtAux.Select(string.Format("idregistro='{0}' AND  oculto=1", idregistro));
                            foreach (System.Data.DataRow rwAux3 in mrAux)
                            {
                                if (rwAux3 == null) continue;
                                gdtAux = (System.Data.DataTable)grdFactura.DataSource;
                                gdtAux.Rows.Remove(rwAux3);
                                gdtAux.AcceptChanges();
                                grdFactura.DataSource = gdtAux;
                            }
                        }

                        if (idregistro != "")
                        {
                            mrAux = dtAux.Select(string.Format("idregistro='{0}' AND  oculto=1", idregistro));
                            foreach (System.Data.DataRow rwAux3 in mrAux)
                            {
                                if (rwAux3 == null) continue;
                                // Scales each linked hidden row by one more unit: with contad1 2
                                // and a hidden quantity of 4 (2 per unit), it becomes 4 + 4/2 = 6,
                                // which is 2 per unit for 3 units.
                                rwAux3["Cantidad"] = Convert.ToDecimal(rwAux3["Cantidad"].ToString()) + Convert.ToDecimal(rwAux3["Cantidad"].ToString()) / contad1;
                            }
                        }
                    }
                    else
                    {
                        decimal eNuevaCantidad = 0;

                        if (idregistro != "")
                        {
                            mrAux = gdtAux.Select(string.Format("idregistro='{0}' AND  oculto=1", idregistro));
                            foreach (System.Data.DataRow rwAux3 in mrAux)
                            {
                                if (rwAux3 == null) continue;

                                // Takes one unit's share out of each linked hidden row: with
                                // contad 3 and a quantity of 6 it becomes 6 - 6/3 = 4. A result of
                                // zero or less is reset to the old value.
                                eNuevaCantidad = Convert.ToDecimal(rwAux3["Cantidad"].ToString());
                                rwAux3["Cantidad"] = Convert.ToDecimal(rwAux3["Cantidad"].ToString()) - Convert.ToDecimal(rwAux3["Cantidad"].ToString()) / contad;
                                if (Convert.ToDecimal(rwAux3["Cantidad"].ToString()) <= 0) rwAux3["Cantidad"] = eNuevaCantidad;
                            }
                        }
                        if (idregistro != "")
                        {
                            mrAux = dtAux.Select(string.Format("idregistro='{0}' AND  oculto=1", idregistro));
                            foreach (System.Data.DataRow rwAux3 in mrAux)
                            {
                                if (rwAux3 == null) continue;
                                // The detail side gains the same one-unit share, worked out from
                                // its own unit count contad1.
                                rwAux3["Cantidad"] = Convert.ToDecimal(rwAux3["Cantidad"].ToString()) + Convert.ToDecimal(rwAux3["Cantidad"].ToString()) / contad1;
                            }
                        }

                    }
                }
                else //En caso de que NO exista en la otra tabla agrego y disminuyo en 1
                {
                    // Quantity before the move; both the share copied for the hidden rows and the
                    // removal check depend on it.
                    contad = Convert.ToDecimal(rwAux["Cantidad"].ToString());

                    // Copies every column of the source line into a new detail row. Numero and ID
                    // are kept, so the row still points to the same order line.
                    nRow = dtAux.NewRow();
                    nRow["ID"] = rwAux["ID"];
                    nRow["Numero"] = rwAux["Numero"];
                    nRow["IdReferencia"] = rwAux["IdReferencia"];
                    nRow["Descripcion"] = rwAux["Descripcion"];
                    nRow["Descuento"] = rwAux["Descuento"];
                    // A new detail line always starts with exactly the one unit being moved.
                    nRow["Cantidad"] = Convert.ToDecimal("1");
                    nRow["IVA"] = rwAux["IVA"];
                    nRow["ipc"] = rwAux["ipc"];
                    nRow["ibua"] = rwAux["ibua"];
                    nRow["icui"] = rwAux["icui"];
                    nRow["oculto"] = rwAux["oculto"];
                    nRow["impoconsumo"] = rwAux["impoconsumo"];
                    nRow["imprimir"] = rwAux["imprimir"];
                    nRow["comandaenviada"] = rwAux["comandaenviada"];
                    nRow["fechaenviocomanda"] = rwAux["fechaenviocomanda"];
                    nRow["Valor"] = rwAux["Valor"];
                    nRow["tipo"] = rwAux["tipo"];
                    nRow["idregistro"] = rwAux["idregistro"];
                    nRow["costo"] = rwAux["costo"];
                    nRow["idbodega"] = rwAux["idbodega"];
                    nRow["Estado"] = rwAux["Estado"];
                    dtAux.Rows.Add(nRow);
                    dtAux.AcceptChanges();
                    grdDetalle.DataSource = dtAux;

                    // Linked hidden rows are found by idregistro among rows with oculto=1, so the
                    // search can never return the visible line itself.
                    if (idregistro != "")
                    {
                        mrAux = gdtAux.Select(string.Format("idregistro='{0}' AND  oculto=1", idregistro));
                        foreach (System.Data.DataRow rwAux3 in mrAux)
                        {
                            if (rwAux3 == null) continue;
                            nRowAux = dtAux.NewRow();
                            nRowAux["ID"] = rwAux3["ID"];
                            nRowAux["Numero"] = rwAux3["Numero"];
                            nRowAux["IdReferencia"] = rwAux3["IdReferencia"];
                            nRowAux["Descripcion"] = rwAux3["Descripcion"];
                            nRowAux["Descuento"] = rwAux3["Descuento"];
                            // Linked hidden rows are copied with Cantidad / contad, the same
                            // share their source rows lose below.
                            nRowAux["Cantidad"] = Convert.ToDecimal(rwAux3["Cantidad"].ToString()) / contad;
                            nRowAux["IVA"] = rwAux3["IVA"];
                            nRowAux["ipc"] = rwAux3["ipc"];
                            nRowAux["icui"] = rwAux3["icui"];
                            nRowAux["ibua"] = rwAux3["ibua"];
                            nRowAux["oculto"] = rwAux3["oculto"];
                            nRowAux["impoconsumo"] = rwAux3["impoconsumo"];
                            nRowAux["imprimir"] = rwAux3["imprimir"];
                            nRowAux["comandaenviada"] = rwAux3["comandaenviada"];
                            nRowAux["fechaenviocomanda"] = rwAux3["fechaenviocomanda"];
                            nRowAux["Valor"] = rwAux3["Valor"];
                            nRowAux["tipo"] = rwAux3["tipo"];
                            nRowAux["idregistro"] = rwAux3["idregistro"];
                            nRowAux["costo"] = rwAux3["costo"];
                            nRowAux["idbodega"] = rwAux3["idbodega"];
                            nRowAux["Estado"] = rwAux3["Estado"];
                            dtAux.Rows.Add(nRowAux);
                            dtAux.AcceptChanges();
                            grdDetalle.DataSource = dtAux;

                            // When contad is 1 the subtraction gives 0, so the quantity is reset
                            // to its old value; that row is then removed with the emptied source
                            // line below.
                            decimal eNuevaCantidad = Convert.ToDecimal(rwAux3["Cantidad"].ToString());
                            rwAux3["Cantidad"] = Convert.ToDecimal(rwAux3["Cantidad"].ToString()) - Convert.ToDecimal(rwAux3["Cantidad"].ToString()) / contad;
                            if (Convert.ToDecimal(rwAux3["Cantidad"].ToString()) <= 0) rwAux3["Cantidad"] = eNuevaCantidad;

                        }
                    }

                    // The source loses its unit only after the hidden rows are handled, because
                    // their shares are based on contad, the quantity before the move.
                    rwAux["Cantidad"] = Convert.ToDecimal(rwAux["Cantidad"].ToString()) - 1;
                    // contad 1 means the line has now reached zero, so it and its linked hidden
                    // rows leave the original table.
                    if (contad == 1)
                    {
                        gdtAux.Rows.Remove(rwAux);
                        gdtAux.AcceptChanges();
                        grdFactura.DataSource = gdtAux;

                        if (idregistro != "")
                        {
                            mrAux = gdtAux.Select(string.Format("idregistro='{0}' AND  oculto=1", idregistro));
                            foreach (System.Data.DataRow rwAux3 in mrAux)
                            {
                                if (rwAux3 == null) continue;

                                gdtAux = (System.Data.DataTable)grdFactura.DataSource;
                                gdtAux.Rows.Remove(rwAux3);
                                gdtAux.AcceptChanges();
                                grdFactura.DataSource = gdtAux;
                            }
                        }
                    }

                }

                // Both totals are recomputed because every move changes both tables.
                TotalizarFactura();
                TotalizarComodin();
            }
            catch (System.Exception ex)
            {
                frmErrores f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }
            finally
            {
                rwAux = null;
                nRow = null;
                dtAux.Dispose();
                gdtAux.Dispose();
                
            }
        }

        /// <summary>
        /// Reverse of Añadir: moves one unit of the selected visible detail line back to
        /// grdFactura, with the same rules for linked hidden rows. There is no minimum check, so
        /// the detail table can become empty, and Aceptar then refuses it.
        /// </summary>
        private void btnQuitar_Click(object sender, EventArgs e)
        {
            System.Data.DataRow rwAux = null;
            System.Data.DataTable dtAux = new System.Data.DataTable();
            System.Data.DataTable gdtAux = new System.Data.DataTable();
            System.Data.DataRow nRow;
            System.Data.DataRow nRowAux;
            System.Data.DataRow mR;
            System.Data.DataRow[] mrAux;
            
            int position;
            string id, idregistro;
            decimal contad, contad1;
            bool Existe;
            try
            {
                // The selection is read from grdDetalle here, not from grdFactura.
                if (grdDetalle.CurrentCell == null) return;
                position = grdDetalle.CurrentCell.RowIndex;
                if (grdDetalle.Rows[position].DataBoundItem == null) return;
                rwAux = ((DataRowView)grdDetalle.Rows[position].DataBoundItem).Row;
                if (rwAux == null) return;
                gdtAux = (System.Data.DataTable)grdFactura.DataSource;
                dtAux = (System.Data.DataTable)grdDetalle.DataSource;
                id = rwAux["ID"].ToString();
                idregistro = rwAux["idregistro"].ToString();

                // A hidden detail row cannot be moved on its own; it goes back only together with
                // its visible line.
                if (((rwAux["oculto"].ToString() == "" ? false : Convert.ToBoolean(rwAux["oculto"].ToString()))))
                {
                    return;
                }

                Existe = false;
                // Searches the original table for the same ID to decide between adding to an
                // existing line and creating a new one.
                for (int i = 0; i < gdtAux.Rows.Count; i++)
                {
                    if (id == gdtAux.Rows[i]["ID"].ToString()) Existe = true;
                }
                if (Existe)
                {
                    // contad is the detail quantity before the decrement, and contad1 below is the
                    // matching original line's quantity before the increment.
                    contad = Convert.ToDecimal(rwAux["Cantidad"].ToString());
                    rwAux["Cantidad"] = Convert.ToDecimal(rwAux["Cantidad"].ToString()) - 1;
                    mR = gdtAux.Select(string.Format("ID='{0}'", id))[0];
                    contad1 = Convert.ToDecimal(mR["Cantidad"].ToString());
                    mR["Cantidad"] = Convert.ToDecimal(mR["Cantidad"].ToString()) + 1;

                    // The detail line is now empty, so it and its hidden rows are removed from the
                    // detail table.
                    if (contad == 1)
                    {
                        dtAux.Rows.Remove(rwAux);
                        dtAux.AcceptChanges();
                        grdDetalle.DataSource = dtAux;

                        if (idregistro != "")
                        {
                            mrAux = dtAux.Select(string.Format("idregistro='{0}' AND  oculto=1", idregistro));
                            foreach (System.Data.DataRow rwAux3 in mrAux)
                            {
                                if (rwAux3 == null) continue;

                                dtAux = (System.Data.DataTable)grdDetalle.DataSource;
                                dtAux.Rows.Remove(rwAux3);
                                dtAux.AcceptChanges();
                                grdDetalle.DataSource = dtAux;
                            }

                        }

                        if (idregistro != "")
                        {
                            mrAux = gdtAux.Select(string.Format("idregistro='{0}' AND  oculto=1", idregistro));
                            foreach (System.Data.DataRow rwAux3 in mrAux)
                            {
                                if (rwAux3 == null) continue;
                                // The original side's hidden rows grow by one unit's share; for
                                // example, contad1 1 and a quantity of 2 give 2 + 2/1 = 4.
                                rwAux3["Cantidad"] = Convert.ToDecimal(rwAux3["Cantidad"].ToString()) + Convert.ToDecimal(rwAux3["Cantidad"].ToString()) / contad1;
                            }
                        }
                    }
                    else
                    {
                        decimal eNuevaCantidad = 0;
                        if (idregistro != "")
                        {
                            mrAux = dtAux.Select(string.Format("idregistro='{0}' AND  oculto=1", idregistro));
                            foreach (System.Data.DataRow rwAux3 in mrAux)
                            {
                                if (rwAux3 == null) continue;

                                eNuevaCantidad = Convert.ToDecimal(rwAux3["Cantidad"].ToString());
                                // The detail side's hidden rows give up one unit's share, and the
                                // old value is restored if the result would be zero or less.
                                rwAux3["Cantidad"] = Convert.ToDecimal(rwAux3["Cantidad"].ToString()) - Convert.ToDecimal(rwAux3["Cantidad"].ToString()) / contad;
                                if (Convert.ToDecimal(rwAux3["Cantidad"].ToString()) <= 0) rwAux3["Cantidad"] = eNuevaCantidad;
                            }
                        }
                        if (idregistro != "")
                        {
                            mrAux = gdtAux.Select(string.Format("idregistro='{0}' AND  oculto=1", idregistro));
                            foreach (System.Data.DataRow rwAux3 in mrAux)
                            {
                                if (rwAux3 == null) continue;
                                rwAux3["Cantidad"] = Convert.ToDecimal(rwAux3["Cantidad"].ToString()) + Convert.ToDecimal(rwAux3["Cantidad"].ToString()) / contad1;
                            }
                        }

                    }
                }
                else
                {
                    // The line is not in the original table, for example when it was fully moved
                    // earlier, so a copy with quantity 1 is added there.
                    contad = Convert.ToDecimal(rwAux["Cantidad"].ToString());

                    nRow = gdtAux.NewRow();
                    nRow["ID"] = rwAux["ID"];
                    nRow["Numero"] = rwAux["Numero"];
                    nRow["IdReferencia"] = rwAux["IdReferencia"];
                    nRow["Descripcion"] = rwAux["Descripcion"];
                    nRow["Descuento"] = rwAux["Descuento"];
                    nRow["Cantidad"] = Convert.ToDecimal("1");
                    nRow["IVA"] = rwAux["IVA"];
                    nRow["ipc"] = rwAux["ipc"];
                    nRow["ibua"] = rwAux["ibua"];
                    nRow["icui"] = rwAux["icui"];
                    nRow["oculto"] = rwAux["oculto"];
                    nRow["impoconsumo"] = rwAux["impoconsumo"];
                    nRow["imprimir"] = rwAux["imprimir"];
                    nRow["comandaenviada"] = rwAux["comandaenviada"];
                    nRow["fechaenviocomanda"] = rwAux["fechaenviocomanda"];
                    nRow["Valor"] = rwAux["Valor"];
                    nRow["tipo"] = rwAux["tipo"];
                    nRow["idregistro"] = rwAux["idregistro"];
                    nRow["costo"] = rwAux["costo"];
                    nRow["idbodega"] = rwAux["idbodega"];
                    nRow["Estado"] = rwAux["Estado"];
                    gdtAux.Rows.Add(nRow);
                    gdtAux.AcceptChanges();
                    grdFactura.DataSource = gdtAux;

                    if (idregistro != "")
                    {
                        mrAux = dtAux.Select(string.Format("idregistro='{0}' AND  oculto=1", idregistro));
                        foreach (System.Data.DataRow rwAux3 in mrAux)
                        {
                            if (rwAux3 == null) continue;
                            nRowAux = gdtAux.NewRow();
                            nRowAux["ID"] = rwAux3["ID"];
                            nRowAux["Numero"] = rwAux3["Numero"];
                            nRowAux["IdReferencia"] = rwAux3["IdReferencia"];
                            nRowAux["Descripcion"] = rwAux3["Descripcion"];
                            nRowAux["Descuento"] = rwAux3["Descuento"];
                            // The hidden row brings back one unit's share, its quantity divided by
                            // the detail line's unit count.
                            nRowAux["Cantidad"] = Convert.ToDecimal(rwAux3["Cantidad"].ToString()) / contad;
                            nRowAux["IVA"] = rwAux3["IVA"];
                            nRowAux["ipc"] = rwAux3["ipc"];
                            nRowAux["icui"] = rwAux3["icui"];
                            nRowAux["ibua"] = rwAux3["ibua"];
                            nRowAux["oculto"] = rwAux3["oculto"];
                            nRowAux["impoconsumo"] = rwAux3["impoconsumo"];
                            nRowAux["imprimir"] = rwAux3["imprimir"];
                            nRowAux["comandaenviada"] = rwAux3["comandaenviada"];
                            nRowAux["fechaenviocomanda"] = rwAux3["fechaenviocomanda"];
                            nRowAux["Valor"] = rwAux3["Valor"];
                            nRowAux["tipo"] = rwAux3["tipo"];
                            nRowAux["idregistro"] = rwAux3["idregistro"];
                            nRowAux["costo"] = rwAux3["costo"];
                            nRowAux["idbodega"] = rwAux3["idbodega"];
                            nRowAux["Estado"] = rwAux3["Estado"];
                            gdtAux.Rows.Add(nRowAux);
                            gdtAux.AcceptChanges();
                            grdFactura.DataSource = gdtAux;

                            decimal eNuevaCantidad = Convert.ToDecimal(rwAux3["Cantidad"].ToString());
                            rwAux3["Cantidad"] = Convert.ToDecimal(rwAux3["Cantidad"].ToString()) - Convert.ToDecimal(rwAux3["Cantidad"].ToString()) / contad;
                            if (Convert.ToDecimal(rwAux3["Cantidad"].ToString()) <= 0) rwAux3["Cantidad"] = eNuevaCantidad;

                        }
                    }

                    // As in Añadir, the unit is subtracted only after the hidden rows' shares have
                    // used the old quantity.
                    rwAux["Cantidad"] = Convert.ToDecimal(rwAux["Cantidad"].ToString()) - 1;
                    if (contad == 1)
                    {
                        dtAux.Rows.Remove(rwAux);
                        dtAux.AcceptChanges();
                        grdDetalle.DataSource = dtAux;

                        if (idregistro != "")
                        {
                            mrAux = dtAux.Select(string.Format("idregistro='{0}' AND  oculto=1", idregistro));
                            foreach (System.Data.DataRow rwAux3 in mrAux)
                            {
                                if (rwAux3 == null) continue;
                                dtAux = (System.Data.DataTable)grdDetalle.DataSource;
                                dtAux.Rows.Remove(rwAux3);
                                dtAux.AcceptChanges();
                                grdDetalle.DataSource = dtAux;
                            }
                        }

                    }
                }

                // Both totals are refreshed so the two boxes match the new tables.
                TotalizarFactura();
                TotalizarComodin();
            }
            catch (System.Exception ex)
            {
                frmErrores f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }
            finally
            {
                rwAux = null;
                nRow = null;
                dtAux.Dispose();
                gdtAux.Dispose();
            }
        }

        /// <summary>
        /// Clearing both fields before closing means a caller never sees a partial split after
        /// leaving with Salir.
        /// </summary>
        private void btnSalir_Click(object sender, EventArgs e)
        {
            gdtFactura = null;
            gdtSeparar = null;
            
            this.Close();
        }

        /// <summary>
        /// DevExpress GridView row filter that hides any row whose oculto flag is true. A blank
        /// flag counts as false.
        /// </summary>
        private void vwFactura_CustomRowFilter(object sender, RowFilterEventArgs e)
        {
            GridView view = sender as GridView;
            DataView table = view.DataSource as DataView;

            // The row is looked up by its index in the DataView, and Handled stops the grid from
            // applying its own filter to it.
            if ((table[e.ListSourceRow]["oculto"].ToString() == "" ? false : Convert.ToBoolean(table[e.ListSourceRow]["oculto"].ToString())))
            {
                e.Visible = false;
                e.Handled = true;
            }

        }
        private void vwDetalle_CustomRowFilter(object sender, RowFilterEventArgs e)
        {

        }

        private void drarolorSepararCuentaP_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Hidden linked rows stay in the grid but are drawn in a small blue font, with white
        /// selection, so they look set apart from the visible line they go with.
        /// </summary>
        private void grdFactura_CellFormatting(object sender, System.Windows.Forms.DataGridViewCellFormattingEventArgs e)
        {
            // The oculto column is hidden but its cell value can still be read. A blank value
            // counts as false, and any other value must parse as a Boolean.
            if ((grdFactura.Rows[e.RowIndex].Cells["oculto"].Value.ToString() == "" ? false : Convert.ToBoolean(grdFactura.Rows[e.RowIndex].Cells["oculto"].Value.ToString())))
            {
                e.CellStyle.ForeColor = System.Drawing.Color.Blue;
                e.CellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 7, System.Drawing.FontStyle.Bold);
                e.CellStyle.SelectionBackColor = System.Drawing.Color.White;
                e.CellStyle.SelectionForeColor = System.Drawing.Color.Blue;
            }
        }

        private void grdDetalle_CellFormatting(object sender, System.Windows.Forms.DataGridViewCellFormattingEventArgs e)
        {
            if ((grdDetalle.Rows[e.RowIndex].Cells["oculto"].Value.ToString() == "" ? false : Convert.ToBoolean(grdDetalle.Rows[e.RowIndex].Cells["oculto"].Value.ToString())))
            {
                e.CellStyle.ForeColor = System.Drawing.Color.Blue;
                e.CellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 7, System.Drawing.FontStyle.Bold);
                e.CellStyle.SelectionBackColor = System.Drawing.Color.White;
                e.CellStyle.SelectionForeColor = System.Drawing.Color.Blue;
            }
        }

    }
}
