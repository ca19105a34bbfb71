/*
 * Lists the pending balances the caller may bring into a document and returns the rows the user
 * ticks. Load fills the radio group with the balance codes allowed for the SaldosDe mode and
 * selects the first one. That selection fires rgTipoSaldo_EditValueChanged, which calls
 * CargarSaldos to bind the matching table to the grid. Aceptar copies the ticked rows into
 * dtResultado and closes the form. The caller reads dtResultado and TipoSaldo once the modal form
 * returns. Every handler shows exceptions in frmErrores and leaves the form open.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using SELRAZO.AccesoDatos;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Lista los saldos pendientes de un tercero (o de una factura, en las notas) para traerlos al
    /// documento que se está elaborando. Las filas marcadas quedan en dtResultado y el tipo de
    /// saldo escogido en TipoSaldo: "1" pedidos, "2" remisiones, "3" órdenes de compra,
    /// "4" entradas de mercancía, "8" referencias de la factura.
    /// </summary>
    public partial class drarolorFacturacionSaldos : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Only decides which codes appear in the radio group: Facturas offers 1 and 2, Pedidos 1,
        /// Remisiones 2, Compras 3 and 4, and NC only 8.
        /// </summary>
        public enum SaldosDe { Facturas, NC, Remisiones, Pedidos, Compras }

        /// <summary>
        /// Stays null unless Aceptar finds at least one ticked row. When set, it has the same
        /// columns as the table shown in the grid.
        /// </summary>
        public DataTable dtResultado = null;
        /// <summary>
        /// Rewritten with the selected code every time the radio value changes, so after Cancelar
        /// it still holds the last code shown.
        /// </summary>
        public string TipoSaldo = "";
        private readonly string gDocumento;
        private readonly SaldosDe gSaldosDe;

        /// <summary>
        /// paraDocumento es el nit del cliente o proveedor; en las notas (SaldosDe.NC) es el número
        /// de la factura.
        /// </summary>
        public drarolorFacturacionSaldos(string paraDocumento, SaldosDe paraSaldosDe)
        {
            InitializeComponent();
            // A null argument becomes an empty string, so the queries and lookups receive ""
            // instead of null.
            gDocumento = paraDocumento ?? "";
            gSaldosDe = paraSaldosDe;
        }

        private void drarolorFacturacionSaldos_Load(object sender, EventArgs e)
        {
            try
            {
                // Each enum value adds at least one item, so Items[0] below exists; a value
                // outside the enum would leave the list empty and make Items[0] throw into the
                // catch.
                switch (gSaldosDe)
                {
                    case SaldosDe.Facturas:
                        rgTipoSaldo.Properties.Items.Add(new DevExpress.XtraEditors.Controls.RadioGroupItem("1", "Pedidos"));
                        rgTipoSaldo.Properties.Items.Add(new DevExpress.XtraEditors.Controls.RadioGroupItem("2", "Remisiones"));
                        break;
                    case SaldosDe.Pedidos:
                        rgTipoSaldo.Properties.Items.Add(new DevExpress.XtraEditors.Controls.RadioGroupItem("1", "Pedidos"));
                        break;
                    case SaldosDe.Remisiones:
                        rgTipoSaldo.Properties.Items.Add(new DevExpress.XtraEditors.Controls.RadioGroupItem("2", "Remisiones"));
                        break;
                    case SaldosDe.Compras:
                        rgTipoSaldo.Properties.Items.Add(new DevExpress.XtraEditors.Controls.RadioGroupItem("3", "Órdenes de compra"));
                        rgTipoSaldo.Properties.Items.Add(new DevExpress.XtraEditors.Controls.RadioGroupItem("4", "Entradas de mercancía"));
                        break;
                    case SaldosDe.NC:
                        rgTipoSaldo.Properties.Items.Add(new DevExpress.XtraEditors.Controls.RadioGroupItem("8", "Referencias de la factura"));
                        break;
                }
                // Escoger el tipo carga sus saldos (rgTipoSaldo_EditValueChanged).
                rgTipoSaldo.EditValue = rgTipoSaldo.Properties.Items[0].Value;
            }
            catch (Exception ex)
            {
                // The error dialog is modal and is disposed after it closes; the grid keeps
                // whatever it was bound to before.
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        private void rgTipoSaldo_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                CargarSaldos();
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        private void CargarSaldos()
        {
            // EditValue is null while nothing is selected; returning here leaves both the grid and
            // TipoSaldo unchanged.
            if (rgTipoSaldo.EditValue == null) return;
            TipoSaldo = rgTipoSaldo.EditValue.ToString();
            DataTable dtSaldos = null;
            // A code with no case leaves dtSaldos null, which clears the grid further down.
            switch (TipoSaldo)
            {
                case "1":
                    dtSaldos = clsClientes.SaldosPedidos(gDocumento);
                    break;
                case "2":
                    dtSaldos = clsClientes.SaldosRemisiones(gDocumento);
                    break;
                case "3":
                    // Saldo is cantidad + salidas - entradas per line, and only lines above zero
                    // are listed: for example 10 + 1 - 4 gives 7. Activo starts false and Cantidad
                    // starts at 0 for the user to fill in. @nit is bound in SaldosProveedor.
                    dtSaldos = SaldosProveedor(@"select CONVERT(bit, 0) AS Activo, scomp.ID, scomp.numero, scomp.referencia AS IdReferencia, oc2.Descripcion AS Referencia,
                                                        scomp.cantidad+scomp.salidas-scomp.entradas AS Saldo, 0 AS Cantidad, oc2.Valor, oc2.Descuento, oc2.IVA,
                                                        oc2.IdCentroCosto AS CentroCosto, r.PrecioVenta1
                                                 from OrdenesCompra1 oc1
                                                    inner join OrdenesCompra2 oc2 ON oc1.Numero=oc2.Numero
                                                    inner join saldoscompras scomp ON oc2.ID=scomp.ID
                                                    inner join Referencias r ON oc2.IdReferencia=r.IdReferencia
                                                 where oc1.Nit=@nit
                                                    AND oc1.Anulado=0
                                                    AND scomp.cantidad+scomp.salidas-scomp.entradas > 0
                                                 order by scomp.numero");
                    break;
                case "4":
                    // Same column list and aliases as case "3", so the grid and Aceptar treat both
                    // sources the same way.
                    dtSaldos = SaldosProveedor(@"select CONVERT(bit, 0) AS Activo, scomp.ID, scomp.numero, scomp.referencia AS IdReferencia, em2.Descripcion AS Referencia,
                                                        scomp.cantidad+scomp.salidas-scomp.entradas AS Saldo, 0 AS Cantidad, em2.Valor, em2.Descuento, em2.IVA,
                                                        em2.IdCentroCosto AS CentroCosto, r.PrecioVenta1
                                                 from EntradasMercancia1 em1
                                                    inner join EntradasMercancia2 em2 ON em1.Numero=em2.Numero
                                                    inner join saldosentradas scomp ON em2.ID=scomp.ID
                                                    inner join Referencias r ON em2.IdReferencia=r.IdReferencia
                                                 where em1.Nit=@nit
                                                    AND em1.Anulado=0
                                                    AND scomp.cantidad+scomp.salidas-scomp.entradas > 0
                                                 order by scomp.numero");
                    break;
                case "8":
                    dtSaldos = clsNotas_CxC.SeleccionarDetalleFacturaPendientes(gDocumento);
                    // This source has no Activo column, so one is added with every row set to
                    // false rather than DBNull. It is then moved to the first position, matching
                    // the other queries.
                    dtSaldos.Columns.Add("Activo", typeof(bool));
                    foreach (DataRow dr in dtSaldos.Rows) dr["Activo"] = false;
                    dtSaldos.Columns["Activo"].SetOrdinal(0);
                    break;
            }

            // Clearing the columns before rebinding lets the grid build columns for the new
            // table's schema instead of keeping the columns of the previous balance type.
            vwSaldos.Columns.Clear();
            grdSaldos.DataSource = dtSaldos;
            if (dtSaldos == null) return;
            // Solo se marcan las filas y se escribe la cantidad a traer.
            foreach (DevExpress.XtraGrid.Columns.GridColumn columna in vwSaldos.Columns)
                columna.OptionsColumn.AllowEdit = columna.FieldName == "Activo" || columna.FieldName == "Cantidad";
            // ID is only hidden, so it stays in the table and is copied into dtResultado.
            if (vwSaldos.Columns["ID"] != null) vwSaldos.Columns["ID"].Visible = false;
        }

        private DataTable SaldosProveedor(string strQuery)
        {
            // A new data-access object is created for each query and disposed in finally, even
            // when the query throws.
            clsAccesoDatos objAcceso = new clsAccesoDatos();
            try
            {
                // gDocumento is passed as a parameter value, never concatenated into the SQL text.
                return objAcceso.EjecutarQry(strQuery, new SqlParameter("nit", gDocumento));
            }
            finally
            {
                objAcceso.Dispose();
            }
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            try
            {
                // These calls push a checkbox or quantity that is still being edited into the
                // DataTable; without them the last edit could be missing from the loop below.
                vwSaldos.PostEditor();
                vwSaldos.UpdateCurrentRow();
                DataTable dtSaldos = grdSaldos.DataSource as DataTable;
                if (dtSaldos == null) return;

                // Clone copies only the schema. The ticked rows are added from their values, so
                // dtResultado does not depend on the grid's table.
                DataTable dtSeleccion = dtSaldos.Clone();
                foreach (DataRow dr in dtSaldos.Rows)
                {
                    if (dr["Activo"] == DBNull.Value || !Convert.ToBoolean(dr["Activo"])) continue;
                    // ItemArray matches because both tables share the schema. For example, Saldo 7
                    // with Cantidad 0 or empty becomes 7, while Cantidad 3 stays 3. Without a
                    // Saldo column, the entered quantity is kept as it is.
                    DataRow drNueva = dtSeleccion.Rows.Add(dr.ItemArray);
                    // Una fila marcada sin cantidad trae todo su saldo.
                    if (dtSeleccion.Columns.Contains("Saldo") && (drNueva["Cantidad"] == DBNull.Value || decimal.Parse(drNueva["Cantidad"].ToString()) == 0))
                        drNueva["Cantidad"] = drNueva["Saldo"];
                }

                // With nothing ticked, the form stays open after the warning and dtResultado keeps
                // its previous value.
                if (dtSeleccion.Rows.Count == 0)
                {
                    MessageBox.Show("Debe seleccionar al menos un saldo de la lista!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Assigned before Close, so it is already set when ShowDialog returns to the
                // caller.
                dtResultado = dtSeleccion;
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

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            // Null tells the caller that nothing was chosen, whatever rows were ticked.
            dtResultado = null;
            this.Close();
        }
    }
}
