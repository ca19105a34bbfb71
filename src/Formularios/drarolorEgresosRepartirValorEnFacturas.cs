/*
 * Splits a supplier payment across that supplier's pending invoices and builds the payment detail
 * rows for the calling form. On load, the supplier's total balance fills txtdebe, the pending
 * invoices fill grdFacturas, and grdDetalle gets the detail table's column layout. The detail can
 * be built in two ways. Clicking btnAgregar spreads the txtabono amount over the invoices in the
 * order DetalleFacturasPendientes returns them. Editing the Abona column of the invoice grid
 * rebuilds the detail from the per-invoice amounts instead. Each rebuild clears the detail first,
 * so the last one wins; Totalizar then refreshes the pending balance, and btnGuardar exposes the
 * detail table through dtregistros.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.Utils;

namespace SELRAZO.Formularios
{
    public partial class drarolorEgresosRepartirValorEnFacturas : Form
    {
        /// <summary>
        /// Supplier identifier passed to every clsProveedores call and stamped into each detail
        /// row's Nit; the parameterless constructor leaves it empty.
        /// </summary>
        string gnit = "";
        /// <summary>
        /// Set only by btnGuardar_Click, so it stays null when the form closes through Cancel or
        /// the window close box; the caller reads it after the form closes.
        /// </summary>
        public System.Data.DataTable dtregistros { get; private set; }

        public drarolorEgresosRepartirValorEnFacturas()
        {
            InitializeComponent();
        }

        public drarolorEgresosRepartirValorEnFacturas(string pnit)
        {
            InitializeComponent();
            gnit = pnit;
        }

        private void drarolorRecibosRepartirValorEnFacturas_Load(object sender, EventArgs e)
        {
            try
            {
               

                // Fills the read-only "Debe" box; Totalizar and btnAgregar_Click later parse this
                // EditValue as a decimal.
                txtdebe.EditValue= SELRAZO.ReglasNegocio.clsProveedores.Saldo(gnit);

                // The column setup below assumes this table has Factura, Fecha, Saldo,
                // Dias_Vencida and Abona columns; hacerabonosfacturas2 later reads Factura and
                // Abona back from it.
                grdFacturas.DataSource = SELRAZO.ReglasNegocio.clsProveedores.SaldoFacturas(gnit);
                vwFacturas.Columns["Factura"].Width = 100;
                vwFacturas.Columns["Fecha"].Width = 90;
                vwFacturas.Columns["Saldo"].Width = 110;
                vwFacturas.Columns["Dias_Vencida"].Width = 110;
                vwFacturas.Columns["Abona"].Width = 110;

                DevExpress.XtraEditors.Repository.RepositoryItemTextEdit ritmontos = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit(); //Creacion REPOSITORIO PARA MASQUERAR VALOR DEL CAMPO         
                ritmontos.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric; //formato del campo numero con deciamles
                ritmontos.Mask.EditMask = "c0"; //meonda
                ritmontos.Mask.UseMaskAsDisplayFormat = true;

                // One repository item serves both money columns, so changing its mask changes
                // both.
                vwFacturas.Columns["Saldo"].ColumnEdit = ritmontos;
                  vwFacturas.Columns["Abona"].ColumnEdit = ritmontos;

                  // Only Abona stays editable, which makes it the sole input for the manual split
                  // handled in vwFacturas_ValidateRow.
                  vwFacturas.Columns["Factura"].OptionsColumn.AllowEdit = false;
                vwFacturas.Columns["Dias_Vencida"].OptionsColumn.AllowEdit = false;
                vwFacturas.Columns["Fecha"].OptionsColumn.AllowEdit = false;
                vwFacturas.Columns["Saldo"].OptionsColumn.AllowEdit = false;
                
                //Carga Vacia del detalle del recibo
                grdDetalle.DataSource = SELRAZO.ReglasNegocio.clsEgresos.SeleccionarDetalle("**NINGUNO**");
                
                // Must run after the detail DataSource is assigned, because it looks columns up by
                // name in the view that source creates.
                ConfiguraAnchoColumnasGrid();
            }
            catch (Exception ex)
            {
                frmErrores f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog();
                f.Dispose();
                f = null;
            }
        }

        /// <summary>
        /// Hides the bookkeeping columns of the detail grid and sets widths, captions and money
        /// masks. A name absent from the detail table makes the Columns indexer yield null, and the
        /// exception then reaches the handler in the Load method.
        /// </summary>
        private void ConfiguraAnchoColumnasGrid()
        {
            vwDetalle.HideEditor();
            vwDetalle.Columns["ID"].Visible = false;
            vwDetalle.Columns["Numero"].Visible = false;
            vwDetalle.Columns["Anulado"].Visible = false;
            vwDetalle.Columns["IdConceptoEgreso"].Visible = false;
            vwDetalle.Columns["IdCentroCosto"].Visible = false;
            vwDetalle.Columns["documento"].Visible = false;
            vwDetalle.Columns["porcentaje"].Visible = false;
            vwDetalle.Columns["base"].Visible = false;
            vwDetalle.Columns["Naturaleza"].Visible = false;
            vwDetalle.Columns["IdConceptoContable"].Visible = false;
            vwDetalle.Columns["Nit"].Visible = false;
            vwDetalle.Columns["idreferencia"].Visible = false;

            // Widths are also set on columns hidden above, so they take effect if those columns
            // are shown again.
            vwDetalle.Columns["Nit"].Width = 210;
            vwDetalle.Columns["Factura"].Width = 120;
            vwDetalle.Columns["Descripcion"].Width = 200;
            vwDetalle.Columns["IdCentroCosto"].Width = 160;
            vwDetalle.Columns["IdConceptoContable"].Width = 160;
            vwDetalle.Columns["Valor"].Width = 110;
            vwDetalle.Columns["porcentaje"].Width = 80;
            vwDetalle.Columns["base"].Width = 100;

            vwDetalle.Columns["IdConceptoEgreso"].Caption = "Concepto Egreso";
            vwDetalle.Columns["IdCentroCosto"].Caption = "Centro Costo";
            vwDetalle.Columns["IdConceptoContable"].Caption = "Concepto Contable";
            vwDetalle.Columns["documento"].Caption = "Documento";

            vwDetalle.Columns["Valor"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            vwDetalle.Columns["Valor"].DisplayFormat.FormatString = "c2";
            

            DevExpress.XtraEditors.Repository.RepositoryItemTextEdit riDecimales = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit(); //Creacion REPOSITORIO PARA MASQUERAR VALOR DEL CAMPO
            riDecimales.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric; //formato del campo numero con decimales
            riDecimales.Mask.UseMaskAsDisplayFormat = true;
            riDecimales.Mask.EditMask = "c2";
            vwDetalle.Columns["Valor"].ColumnEdit = riDecimales;

            DevExpress.XtraEditors.Repository.RepositoryItemTextEdit riEnteros = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit(); //Creacion REPOSITORIO PARA MASQUERAR VALOR DEL CAMPO      
            riEnteros.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric; //formato del campo numero con deciamles
            riEnteros.Mask.UseMaskAsDisplayFormat = true;
            riEnteros.Mask.EditMask = "c0";
            // Base gets the whole-currency mask, while porcentaje reuses the two-decimal item
            // built for Valor.
            vwDetalle.Columns["base"].ColumnEdit = riEnteros;
            vwDetalle.Columns["porcentaje"].ColumnEdit = riDecimales;
        }

        private void btnAgregar_Click(object sender, EventArgs e)
        {
           try
            {
                // Both values come from the masked text edits. Parsing uses the current culture,
                // and a null EditValue throws into the catch below.
                if (decimal.Parse(txtabono.EditValue.ToString()) > decimal.Parse(txtdebe.EditValue.ToString()))
                {
                    MessageBox.Show("El valor abonado no puede ser mayor a saldo, por favor verifique!.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Runs after the upper-bound test, so a supplier with zero balance triggers the
                // "greater than balance" warning first for any positive amount.
                if (decimal.Parse(txtabono.EditValue.ToString()) <= 0)
                {
                    MessageBox.Show("El valor abonado debe ser mayor a cero, por favor verifique!.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                hacerabonosfacturas();
            }
            catch (Exception ex)
            {
                frmErrores f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog();
                f.Dispose();
                f = null;
            }
        }

        /// <summary>
        /// Automatic split: the amount covers whole invoice balances in the order they are
        /// returned, and the first invoice it cannot fully cover gets the remainder. For example,
        /// an amount of 500 over balances 200, 400 and 100 gives rows of 200 and 300, and nothing
        /// for the third invoice. The Abona column of the invoice grid is not touched.
        /// </summary>
        private void hacerabonosfacturas()
        {
            DataTable dtfacturas = new DataTable();
            DataTable dtdetalle = new DataTable();
            DataRow drdetalle;

            //cancelar las mas viejas facturas pendientes
            try
            {
                // This source names the invoice number column "Numero", unlike the grid table used
                // in hacerabonosfacturas2, which calls it "Factura".
                dtfacturas = SELRAZO.ReglasNegocio.clsProveedores.DetalleFacturasPendientes(gnit);
                dtdetalle = (System.Data.DataTable)grdDetalle.DataSource;
                // Clearing the table bound to the grid discards any earlier split, automatic or
                // manual.
                dtdetalle.Rows.Clear();

                decimal disponible = decimal.Parse(txtabono.EditValue.ToString());
                for (int i = 0; i < dtfacturas.Rows.Count; i++)
                {
                    // Once disponible reaches zero, an invoice whose Saldo is zero or negative
                    // still passes this test and adds a row with that value.
                    if (decimal.Parse(dtfacturas.Rows[i]["Saldo"].ToString()) <= disponible)
                    {


                        drdetalle = dtdetalle.NewRow();
                        drdetalle["Factura"] = dtfacturas.Rows[i]["Numero"].ToString();
                        drdetalle["Descripcion"] = "CANCELACION DE FACTURA: " + dtfacturas.Rows[i]["Numero"].ToString();
                        drdetalle["Naturaleza"] = "D";
                        drdetalle["Anulado"] = false;
                        drdetalle["porcentaje"] = "0";
                        drdetalle["base"] = "0";
                        drdetalle["Nit"] = gnit;
                        drdetalle["Documento"] = "";
                        drdetalle["Valor"] = decimal.Parse(dtfacturas.Rows[i]["Saldo"].ToString());
                        // Row key of "_" plus the first 24 hex digits of a new GUID, 25 characters
                        // in all, in the same style as the manual path.
                        drdetalle["ID"] = "_" + System.Guid.NewGuid().ToString("N").Substring(0, 24);
                        dtdetalle.Rows.Add(drdetalle);
                        disponible = disponible - decimal.Parse(dtfacturas.Rows[i]["Saldo"].ToString());

                    }
                    else if (disponible > 0)
                    {


                        drdetalle = dtdetalle.NewRow();
                        drdetalle["Factura"] = dtfacturas.Rows[i]["Numero"].ToString();
                        drdetalle["Descripcion"] = "CANCELACION DE FACTURA: " + dtfacturas.Rows[i]["Numero"].ToString();
                        drdetalle["Naturaleza"] = "D";
                        drdetalle["Anulado"] = false;
                        drdetalle["porcentaje"] = "0";
                        drdetalle["base"] = "0";
                        drdetalle["Nit"] = gnit;
                        drdetalle["Documento"] = "";
                        drdetalle["Valor"] = disponible;
                        drdetalle["ID"] = "_" + System.Guid.NewGuid().ToString("N").Substring(0, 24);
                        dtdetalle.Rows.Add(drdetalle);
                        // Sets the remainder to zero, so the else branch fires at most once and
                        // later invoices get rows only if their Saldo is zero or negative.
                        disponible = disponible - disponible;
                       
                    }

                }

                grdDetalle.DataSource = dtdetalle;
                // Recalculates txtSaldoPendiente from the rows just added; the returned total is
                // not used here.
                Totalizar();
            

            }

            catch (Exception ex)
            {
                frmErrores f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog();
                f.Dispose();
                f = null;
            }
            finally
            {
                dtfacturas.Dispose();
                dtdetalle.Dispose();
                drdetalle = null;
            }

        }

        /// <summary>
        /// Manual split: rebuilds the detail with one row per grid invoice whose Abona is greater
        /// than zero, using that amount as Valor. It is called from vwFacturas_ValidateRow after
        /// the row has been accepted.
        /// </summary>
        private void hacerabonosfacturas2()
        {
            DataTable dtfacturas = new DataTable();
            DataTable dtdetalle = new DataTable();
            DataRow drdetalle;

            //agregar abonos de facturas al detalle para que hagan parte del egreso
            try
            {
               

                // Commits the row being edited and the open editor into the DataTable, so the loop
                // below reads the values just typed.
                vwFacturas.UpdateCurrentRow();
                vwFacturas.PostEditor();

               
                dtdetalle = (System.Data.DataTable)grdDetalle.DataSource;
                dtdetalle.Rows.Clear();


                dtfacturas = (System.Data.DataTable)grdFacturas.DataSource;

                for (int i = 0; i < dtfacturas.Rows.Count; i++)
                {
                    // A blank Abona on any row other than the validated one would fail this parse;
                    // TotalizarAbonosFacturas, which runs first, replaces blanks with "0" for rows
                    // in the view.
                    if (decimal.Parse(dtfacturas.Rows[i]["Abona"].ToString()) > 0)
                    {
                        drdetalle = dtdetalle.NewRow();
                        drdetalle["Factura"] = dtfacturas.Rows[i]["Factura"].ToString();
                        drdetalle["Descripcion"] = "CANCELACION DE FACTURA: " + dtfacturas.Rows[i]["Factura"].ToString();
                        drdetalle["Naturaleza"] = "D";
                        drdetalle["Anulado"] = false;
                        drdetalle["porcentaje"] = "0";
                        drdetalle["base"] = "0";
                        drdetalle["Nit"] = gnit;
                        drdetalle["Documento"] = "";
                        drdetalle["Valor"] = decimal.Parse(dtfacturas.Rows[i]["Abona"].ToString());
                        drdetalle["ID"] = "_" + System.Guid.NewGuid().ToString("N").Substring(0, 24);
                        dtdetalle.Rows.Add(drdetalle);
                    }
                }

                grdDetalle.DataSource = dtdetalle;
                Totalizar();
                

            }

            catch (Exception ex)
            {
                frmErrores f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog();
                f.Dispose();
                f = null;
            }
            finally
            {
                 dtfacturas.Dispose();
                dtdetalle.Dispose();
                drdetalle = null;
            }

        }

        

        /// <summary>
        /// Sums the Abona column over the view's data rows and writes the result into txtabono, so
        /// the "Abona" box mirrors the manual split. Blank cells are written back as "0" on the
        /// way.
        /// </summary>
        private void TotalizarAbonosFacturas()
        {
            try
            {
                vwFacturas.PostEditor();

                decimal totalx = 0;
                System.Data.DataRow drx;

                // DataRowCount and GetRowHandle follow the view's current sort and filter, so rows
                // filtered out of the view are left out of the sum.
                for (int i = 0; i < vwFacturas.DataRowCount; i++)
                {
                    drx = vwFacturas.GetDataRow(vwFacturas.GetRowHandle(i));
                    if (drx == null)
                    {
                        break;
                    }

                    if (drx["Abona"].ToString() == "") drx["Abona"] = "0";

                    totalx = totalx + decimal.Parse(drx["Abona"].ToString());
                }


                txtabono.EditValue = totalx;


            }
            catch (Exception ex)
            {

                frmErrores f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog();
                f.Dispose();
                f = null;

            }


        }
        /// <summary>
        /// Computes the detail total and shows Debe minus that total in txtSaldoPendiente. For
        /// example, with Debe 1000 and two D rows of 300 and 200, the total is 500 and the pending
        /// balance is 500. On error it shows the error form and returns 0.
        /// </summary>
        private decimal Totalizar()
        {
            try
            {
                vwDetalle.PostEditor();
                decimal total = 0;
                decimal totalsuma = 0;
                decimal totalresta = 0;
                System.Data.DataRow dr;

                for (int i = 0; i < vwDetalle.DataRowCount; i++)
                {
                    dr = vwDetalle.GetDataRow(vwDetalle.GetRowHandle(i));
                    if (dr == null)
                    {
                        break;
                    }

                    // Blank flags and amounts are written back into the rows, so later readers of
                    // the table find false or "0" rather than empty values.
                    if (dr["Anulado"].ToString() == "") dr["Anulado"] = false;

                    if (Convert.ToBoolean(dr["Anulado"]) == true)
                        continue;
                    if (dr["Valor"].ToString() == "") dr["Valor"] = "0";
                    if (dr["base"].ToString() == "") dr["base"] = "0";
                    if (dr["porcentaje"].ToString() == "") dr["porcentaje"] = "0";

                    // Rows with Naturaleza "C" subtract from the total; every other value,
                    // including the "D" written by both split methods, adds to it.
                    if (dr["Naturaleza"].ToString() == "C") totalresta = totalresta + decimal.Parse(dr["Valor"].ToString()); else totalsuma = totalsuma + decimal.Parse(dr["Valor"].ToString());
                }
                total = totalsuma - totalresta;
                // Writes Text rather than EditValue, so the box's c2 mask handles the formatting.
                txtSaldoPendiente.Text = (decimal.Parse(txtdebe.EditValue.ToString()) - total).ToString();
                return total;
            }
            catch (Exception ex)
            {
                frmErrores f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog();
                f.Dispose();
                f = null;
                return 0;
            }
        }

        /// <summary>
        /// Enforces that a row's Abona never exceeds its Saldo by refusing the row, which keeps the
        /// grid on it until corrected. Only an accepted row refreshes txtabono and rebuilds the
        /// detail from the grid's amounts.
        /// </summary>
        private void vwFacturas_ValidateRow(object sender, DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs e)
        {
            System.Data.DataRowView dr = (System.Data.DataRowView)e.Row;
            try
            {
                if (dr == null) return;

                // A blank amount is stored as "0" before the comparison, so clearing a cell counts
                // as paying nothing on that invoice.
                if (dr["Abona"].ToString() == "") dr["Abona"] = "0";

                if (decimal.Parse(dr["Abona"].ToString()) > decimal.Parse(dr["Saldo"].ToString()))
                {
                    e.Valid = false;
                    return;    
                }

                e.Valid = true;
                TotalizarAbonosFacturas();
                hacerabonosfacturas2();
            }
            catch (Exception ex)
            {
                frmErrores f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog();
                f.Dispose();
                f = null;
            }
        }

        /// <summary>
        /// Only warns when the typed Abona exceeds the Saldo; the value stays in the cell, and it
        /// is vwFacturas_ValidateRow that refuses the row.
        /// </summary>
        private void vwFacturas_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            try
            {
                System.Data.DataRow dr;
                dr = vwFacturas.GetDataRow(vwFacturas.FocusedRowHandle);  //buscar datarow del registro actual



                if (dr == null) return;

                // Matches on the grid column's Name, not its field name, so this check depends on
                // the Abona column being named "colAbona" in some letter case.
                switch (e.Column.Name.ToLower())
                {

                    case "colabona":
                        
                        if (Convert.ToString(e.Value) != "" && decimal.Parse(e.Value.ToString())> decimal.Parse(dr["Saldo"].ToString())) 
                        {
                            MessageBox.Show("El valor abonar no puede ser mayor al saldo!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        break;
                }
            }
            catch (Exception ex)
            {
                frmErrores f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog();
                f.Dispose();
                f = null;
            }
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Enter only moves focus to the update button; the split runs when that button is clicked.
        /// </summary>
        private void txtabono_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Return)
                btnAgregar.Focus();
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            try
            {

                dtregistros = new DataTable();
                // The as-cast leaves dtregistros null if the detail source is not a DataTable.
                // Otherwise the caller gets the table bound to grdDetalle, filled by whichever
                // split ran last.
                dtregistros = grdDetalle.DataSource as DataTable;
                Close();
            }
            catch (Exception ex)
            {
                frmErrores f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog();
                f.Dispose();
                f = null;
            }
        }
    }
}
