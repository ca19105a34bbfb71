/*
 * Shows a read-only grid of past documents of one chosen kind for the third party whose Nit is
 * passed to the constructor, and opens a document's own form when its row is double-clicked. The
 * Tercero value set at construction drives each step: Load fills the filter combo with customer or
 * supplier document kinds, and the same combo ids are switched on again when a kind is committed
 * and when a row is double-clicked. Committing a kind clears the grid, runs one parameterized
 * query through clsAccesoDatos, then sizes and formats columns by the aliases that query returns.
 * The SQL aliases, the column lookups and the double-click field reads therefore have to stay in
 * step. Errors in these handlers are shown in a modal frmErrores rather than propagated.
 */
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Data;
using System.Linq;
using System.Data.SqlClient;
using SELRAZO.AccesoDatos;
using SELRAZO.ReglasNegocio;
using System.Windows.Forms;
using DevExpress.XtraEditors;


namespace SELRAZO.Formularios
{
    public partial class drarolorHistoricoCliente : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region Constructor

        String Nit = "";
        String NombreFormulario = "";
        /// <summary>
        /// Chooses which document kinds the combo offers and which query and form each combo id
        /// maps to. The same id means different documents for each member: 2 is Remisiones for
        /// Clientes but Notas de CxP for Proveedores.
        /// </summary>
        public enum TipoTerceros
        {
            Clientes = 0,
            Proveedores = 1
        }

        /// <summary>
        /// The one-argument constructor never assigns this, so it keeps its default, Clientes,
        /// because that member is 0.
        /// </summary>
        private TipoTerceros Tercero;
        /// <summary>
        /// Opens the customer history for strNit. Tercero is not assigned here, so it stays
        /// Clientes.
        /// </summary>
        public drarolorHistoricoCliente(String strNit)
        {
            InitializeComponent();
            this.Tag = "28";
            Nit = strNit;
        }

        /// <summary>
        /// Opens the history of strNit as a customer or a supplier. Tercero is set before Load can
        /// run, because Load fires only when the form is shown.
        /// </summary>
        public drarolorHistoricoCliente(String strNit, TipoTerceros TipoTercero)
        {
            InitializeComponent();
            this.Tag = "28";
            Nit = strNit;
            Tercero = TipoTercero;
        }



        #endregion

        #region "Eventos"

        /// <summary>
        /// Builds an in-memory id/descripcion table for the combo rather than reading the kinds
        /// from a database. The ids become the keys that the selection and double-click handlers
        /// later switch on as strings.
        /// </summary>
        private void drarolorHistoricoCliente_Load(object sender, EventArgs e)
        {

            System.Data.DataTable objDt = new DataTable();

            try
            {
                // Typing id as int makes SelectedValue an int, which the handlers turn into
                // strings such as "1" or "8" for their case labels.
                objDt.Columns.Add("id", typeof(int));
                objDt.Columns.Add("descripcion", typeof(string));


                // Only the two enum members add rows. Any other value would leave the combo empty
                // and keep the designer caption.
                switch (Tercero)
                {
                    case TipoTerceros.Clientes:

                        // Customer ids skip 6 and 7, so Notas de CxC is 8. These numbers must
                        // match the case labels in both handlers.
                        objDt.Rows.Add(new object[] { 1, "Pedidos" });
                        objDt.Rows.Add(new object[] { 2, "Remisiones" });
                        objDt.Rows.Add(new object[] { 3, "Cotizaciones" });
                        objDt.Rows.Add(new object[] { 4, "Facturas" });
                        objDt.Rows.Add(new object[] { 5, "Recibos" });
                        objDt.Rows.Add(new object[] { 8, "Notas de CxC" });
                        // Replaces the designer caption so the title shows whether a customer or a
                        // supplier is being viewed.
                        this.Text = "Historico Cliente";
                        break;
                    case TipoTerceros.Proveedores:
                        // Supplier ids start at 2 and skip 5; Compras Mercancias is 6.
                        objDt.Rows.Add(new object[] { 2, "Notas de CxP" });
                        objDt.Rows.Add(new object[] { 3, "Gastos" });
                        objDt.Rows.Add(new object[] { 4, "Egresos" });
                        objDt.Rows.Add(new object[] { 6, "Compras Mercancias" });
                        this.Text = "Historico Proveedor";
                        break;

                }

                // DataSource is bound before ValueMember and DisplayMember name its columns, so
                // the combo shows descripcion and returns id.
                cmbIdFiltro.DataSource = objDt;
                cmbIdFiltro.ValueMember = "id";
                cmbIdFiltro.DisplayMember = "descripcion";
                // Leaves nothing selected, so no query runs until the user picks a kind.
                // SelectionChangeCommitted is raised only by a user's selection, not by this
                // assignment.
                cmbIdFiltro.SelectedIndex = -1;
                // The wheel handler below swallows scrolling over the combo, so the filter changes
                // only through an explicit pick.
                cmbIdFiltro.MouseWheel += new MouseEventHandler(cmbIdFiltro_MouseWheel);


            }
            catch (Exception ex)
            {
                // Any failure while building the combo is reported modally over this form, and the
                // error form is disposed once closed. The history form itself stays open.
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }


            finally
            {

            }


        }

        /// <summary>
        /// The combo raises MouseWheel with HandledMouseEventArgs. Marking it handled stops the
        /// wheel from moving the selection, which would otherwise change the filter while the user
        /// scrolls.
        /// </summary>
        private void cmbIdFiltro_MouseWheel(object sender, MouseEventArgs e)
        {
            ((HandledMouseEventArgs)e).Handled = true;
        }

        /// <summary>
        /// Rebuilds the grid for the committed kind in three steps: unbind, query, then adjust
        /// columns. Each case addresses columns by name right after binding, so a result lacking
        /// one of those aliases throws into the catch with the new data already bound.
        /// </summary>
        private void cmbIdFiltro_SelectionChangeCommitted(object sender, EventArgs e)
        {


            String strConexion = ConfigurationManager.AppSettings["bdAdmitivo"];
            String strSql = "";

            clsAccesoDatos objCliente = new clsAccesoDatos();

            try
            {
                // Unbinding and clearing columns first lets the view build a fresh column set from
                // the next result, since each kind returns different fields (Recibos adds Factura,
                // supplier kinds use RazonSocial and Mes). Kinds with no query are left showing an
                // empty grid.
                this.grdDetalle.DataSource = null;
                this.vwDetalle.Columns.Clear();

                // The outer switch picks the customer or supplier table family; the inner switch
                // picks the document kind by combo id.
                switch (Tercero)
                {

                    case TipoTerceros.Clientes:

                        // SelectedValue is the int id from the combo table, turned into a string
                        // to match the case labels.
                        switch (cmbIdFiltro.SelectedValue.ToString())
                        {
                            case "1": //pedidos
                                // Returns one row per order. Pedidos2 lines are summed per Numero,
                                // each line contributing Cantidad times Valor minus that amount
                                // times Descuento/100. FechaCreacion is exposed as Fecha, newest
                                // first, so the column setup below matches the other kinds.
                                strSql = string.Format(
                                    @"select P1.Numero,  P1.FechaCreacion as Fecha,  P1.Nit, c.Nombres,  sum((P2.Cantidad * P2.Valor) - ((P2.Cantidad * P2.Valor) * (P2.Descuento / 100))) as Valor
                                                      from Pedidos1 P1
                                                      inner join  Pedidos2 P2 on P1.Numero=P2.Numero
                                                      inner join  Clientes c on P1.Nit=c.IdCliente  
                                                      where  P1.Nit=@nit   AND P1.Anulado=0
                                                      group by P1.Numero,  P1.Nit, c.Nombres, P1.FechaCreacion 
                                                      order by  P1.FechaCreacion desc");


                                // Binding the query result is what creates the view columns that
                                // the next lines look up by name.
                                this.grdDetalle.DataSource = objCliente.EjecutarQry(strSql, new SqlParameter("nit", Nit));

                                // The field keeps the name Numero, which the double-click handler
                                // reads, while the header shows Documento.
                                this.vwDetalle.Columns["Numero"].Width = 110;
                                this.vwDetalle.Columns["Numero"].Caption = "Documento";

                                this.vwDetalle.Columns["Nit"].Width = 100;
                                this.vwDetalle.Columns["Nombres"].Width = 220;
                                this.vwDetalle.Columns["Fecha"].Width = 67;

                                this.vwDetalle.Columns["Valor"].Width = 100;
                                this.vwDetalle.Columns["Valor"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                                // c2 shows Valor as currency with two decimals in the current
                                // culture; for example, 1500 displays as $1,500.00 under en-US.
                                this.vwDetalle.Columns["Valor"].DisplayFormat.FormatString = "c2";

                                break;

                            case "2": // Remisiones

                                // Remisiones and Facturas take the stored header total as Valor
                                // instead of summing detail lines, so no GROUP BY is needed.
                                strSql = string.Format(
                                    @"select R1.Numero,  R1.Fecha,  R1.Nit, c.Nombres,   R1.total as Valor
                                                      from  Remisiones1 R1 
                                                      inner join  Clientes c on R1.Nit=c.IdCliente  
                                                      where R1.Nit=@nit   AND R1.Anulado=0 
                                                      order by  R1.Fecha desc");

                                this.grdDetalle.DataSource = objCliente.EjecutarQry(strSql, new SqlParameter("nit", Nit));

                                this.vwDetalle.Columns["Numero"].Width = 110;
                                this.vwDetalle.Columns["Numero"].Caption = "Documento";

                                this.vwDetalle.Columns["Nit"].Width = 100;
                                this.vwDetalle.Columns["Nombres"].Width = 220;
                                this.vwDetalle.Columns["Fecha"].Width = 67;

                                this.vwDetalle.Columns["Valor"].Width = 100;
                                this.vwDetalle.Columns["Valor"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                                this.vwDetalle.Columns["Valor"].DisplayFormat.FormatString = "c2";

                                break;


                            case "3": //Cotizaciones

                                // Uses the same line-total formula and grouping as orders, but
                                // orders by the header Fecha instead of FechaCreacion.
                                strSql = string.Format(
                                    @"select Cot1.Numero, Cot1.Fecha,  Cot1.Nit, c.Nombres, sum((Cot2.Cantidad * Cot2.Valor) - ((Cot2.Cantidad * Cot2.Valor) * (Cot2.Descuento / 100))) as Valor
                                                      from  Cotizaciones1 Cot1
                                                      inner join  Cotizaciones2 Cot2 on Cot1.Numero=Cot2.Numero
                                                      inner join  Clientes c on Cot1.Nit=c.IdCliente  
                                                      where Cot1.Nit=@nit   AND Cot1.Anulado=0
                                                      group by Cot1.Numero,  Cot1.Nit, c.Nombres, Cot1.Fecha 
                                                      order by Cot1.Fecha desc");

                                this.grdDetalle.DataSource = objCliente.EjecutarQry(strSql, new SqlParameter("nit", Nit));

                                this.vwDetalle.Columns["Numero"].Width = 110;
                                this.vwDetalle.Columns["Numero"].Caption = "Documento";

                                this.vwDetalle.Columns["Nit"].Width = 100;
                                this.vwDetalle.Columns["Nombres"].Width = 220;
                                this.vwDetalle.Columns["Fecha"].Width = 67;

                                this.vwDetalle.Columns["Valor"].Width = 100;
                                this.vwDetalle.Columns["Valor"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                                this.vwDetalle.Columns["Valor"].DisplayFormat.FormatString = "c2";

                                break;

                            case "4": // Facturas

                                // Same shape as Remisiones, over Facturas1, with the header total
                                // as Valor.
                                strSql = string.Format(
                                    @"select F1.Numero, F1.Fecha,  F1.Nit, c.Nombres, F1.total as Valor
                                                      from  Facturas1 F1 
                                                      inner join  Clientes c on F1.Nit=c.IdCliente  
                                                      where  F1.Nit=@nit   AND F1.Anulado=0 
                                                      order by F1.Fecha desc");

                                this.grdDetalle.DataSource = objCliente.EjecutarQry(strSql, new SqlParameter("nit", Nit));

                                this.vwDetalle.Columns["Numero"].Width = 110;
                                this.vwDetalle.Columns["Numero"].Caption = "Documento";

                                this.vwDetalle.Columns["Nit"].Width = 100;
                                this.vwDetalle.Columns["Nombres"].Width = 220;
                                this.vwDetalle.Columns["Fecha"].Width = 67;

                                this.vwDetalle.Columns["Valor"].Width = 100;
                                this.vwDetalle.Columns["Valor"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                                this.vwDetalle.Columns["Valor"].DisplayFormat.FormatString = "c2";

                                break;

                            case "5": // Recibos

                                // Grouping by R2.Factura gives one row per receipt and invoice
                                // paid. A receipt covering two invoices appears twice with the
                                // same Numero, and each row sums only that invoice's R2 values.
                                strSql = string.Format(
                                    @"select R1.Numero, R2.Factura AS Factura,   R1.FechaCreacion as Fecha,  R1.Nit, c.Nombres , sum(r2.Valor) as Valor
                                                      from  Recibos1 R1
                                                      inner join  Recibos2 R2 on R1.Numero=r2.Numero
                                                      inner join  Clientes c on R1.Nit=c.IdCliente  
                                                      where   R1.Nit=@nit   AND R1.Anulado=0
                                                      group by R1.Numero, R2.Factura, R1.Mes, R1.Nit, c.Nombres, R1.FechaCreacion 
                                                      order by  R1.FechaCreacion desc");

                                this.grdDetalle.DataSource = objCliente.EjecutarQry(strSql, new SqlParameter("nit", Nit));

                                // Widths are narrower than in the other kinds to make room for the
                                // extra Factura column.
                                this.vwDetalle.Columns["Numero"].Width = 90;
                                this.vwDetalle.Columns["Numero"].Caption = "Documento";

                                this.vwDetalle.Columns["Factura"].Width = 90;
                                this.vwDetalle.Columns["Nit"].Width = 90;
                                this.vwDetalle.Columns["Nombres"].Width = 200;
                                this.vwDetalle.Columns["Fecha"].Width = 70;

                                this.vwDetalle.Columns["Valor"].Width = 90;
                                this.vwDetalle.Columns["Valor"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                                this.vwDetalle.Columns["Valor"].DisplayFormat.FormatString = "c2";

                                break;

                            // Ids 6, 7 and 9 only break, leaving the grid empty after the clear
                            // above.
                            case "6": // Abonos

                                break;

                            case "7":  // notas créditos
                                break;


                            case "8": // Nota CxC

                                // Rows are split per invoice, Descripcion and Naturaleza, so one
                                // note can span several rows. Each row's Valor sums only that
                                // combination's Notas_CxC2 lines.
                                strSql = string.Format(
                                    @"select N1.Numero, N2.Factura AS Factura,  N1.Fecha, N1.Nit, c.Nombres,  N2.Descripcion, N2.Naturaleza ,sum(N2.Valor) as Valor
                                                      from  Notas_CxC1 N1
                                                      inner join  Notas_CxC2 N2 on N1.Numero=N2.Numero
                                                      inner join  Clientes c on N1.Nit=c.IdCliente 
                                                      where N1.Nit=@nit  AND N1.Anulado=0
                                                      group by N1.Numero, N2.Factura, N1.Nit, c.Nombres, N1.Fecha, N2.Descripcion, N2.Naturaleza
                                                      order by  N1.Fecha desc");

                                this.grdDetalle.DataSource = objCliente.EjecutarQry(strSql, new SqlParameter("nit", Nit));


                                this.vwDetalle.Columns["Numero"].Width = 90;
                                this.vwDetalle.Columns["Numero"].Caption = "Documento";
                                this.vwDetalle.Columns["Factura"].Width = 90;
                                this.vwDetalle.Columns["Nit"].Width = 90;
                                this.vwDetalle.Columns["Nombres"].Width = 220;
                                this.vwDetalle.Columns["Fecha"].Width = 65;
                                this.vwDetalle.Columns["Naturaleza"].Width = 70;
                                this.vwDetalle.Columns["Valor"].Width = 80;
                                this.vwDetalle.Columns["Valor"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                                this.vwDetalle.Columns["Valor"].DisplayFormat.FormatString = "c2";

                                break;

                            case "9": // notas de ajuste de saldos

                                break;

                            default:
                                break;
                        }

                        break;
                    case TipoTerceros.Proveedores:
                        // Supplier cases 1, 5 and 7 only break, leaving the grid empty.
                        switch (cmbIdFiltro.SelectedValue.ToString())
                        {
                            case "1":   //Abonos

                                break;

                            case "2":
                                // Supplier queries join Proveedores on Nit and show RazonSocial
                                // and Mes. Otherwise this note query is grouped like the customer
                                // notes: one row per invoice, description and Naturaleza.
                                strSql = string.Format(
                                    @"select N1.Numero, N2.Factura AS Factura, N1.Mes, N1.Nit, p.RazonSocial,  N1.Fecha, N2.Descripcion, N2.Naturaleza ,sum(N2.Valor) as Valor
                                                              from Notas_CxP1 N1
                                                              inner join  Notas_CxP2 N2 on N1.Numero=N2.Numero
                                                              inner join  Proveedores p on N1.Nit=p.Nit 
                                                              where  N1.Nit=@nit  AND N1.Anulado=0
                                                              group by N1.Numero, N2.Factura, N1.Mes, N1.Nit, p.RazonSocial, N1.Fecha, N2.Descripcion, N2.Naturaleza
                                                              order by  N1.Fecha desc");

                                this.grdDetalle.DataSource = objCliente.EjecutarQry(strSql, new SqlParameter("nit", Nit));

                                this.vwDetalle.Columns["Numero"].Width = 90;
                                this.vwDetalle.Columns["Numero"].Caption = "Documento";

                                this.vwDetalle.Columns["Factura"].Width = 90;
                                this.vwDetalle.Columns["Mes"].Width = 45;
                                this.vwDetalle.Columns["Nit"].Width = 80;
                                this.vwDetalle.Columns["RazonSocial"].Width = 210;
                                this.vwDetalle.Columns["Descripcion"].Width = 120;
                                this.vwDetalle.Columns["Fecha"].Width = 65;
                                this.vwDetalle.Columns["Naturaleza"].Width = 70;
                                this.vwDetalle.Columns["Valor"].Width = 80;
                                this.vwDetalle.Columns["Valor"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                                this.vwDetalle.Columns["Valor"].DisplayFormat.FormatString = "c2";
                                break;
                            case "3": //Gastos

                                // Here Factura comes from the Gastos1 header, so each expense is
                                // one row summing all of its Gastos2 lines.
                                strSql = string.Format(
                                    @"select G1.Numero, G1.Factura AS Factura, G1.Mes, G1.Nit, p.RazonSocial,  G1.Fecha , sum(G2.Valor) as Valor
                                                              from  Gastos1 G1
                                                              inner join  Gastos2 G2 on G1.Numero=G2.Numero
                                                              inner join  Proveedores p on G1.Nit=p.Nit 
                                                              where  G1.Nit=@nit  AND G1.Anulado=0
                                                              group by G1.Numero, G1.Factura, G1.Mes, G1.Nit, p.RazonSocial, G1.Fecha
                                                            order by  G1.Fecha desc");

                                this.grdDetalle.DataSource = objCliente.EjecutarQry(strSql, new SqlParameter("nit", Nit));

                                this.vwDetalle.Columns["Numero"].Width = 100;
                                this.vwDetalle.Columns["Numero"].Caption = "Documento";
                                this.vwDetalle.Columns["Factura"].Width = 90;
                                this.vwDetalle.Columns["Mes"].Width = 45;
                                this.vwDetalle.Columns["Nit"].Width = 90;
                                this.vwDetalle.Columns["RazonSocial"].Width = 220;
                                this.vwDetalle.Columns["Fecha"].Width = 65;
                                this.vwDetalle.Columns["Valor"].Width = 80;
                                this.vwDetalle.Columns["Valor"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                                this.vwDetalle.Columns["Valor"].DisplayFormat.FormatString = "c2";
                                break;
                            case "4": // Egresos
                                // Egresos are split per invoice and description from Egresos2, so
                                // a payment covering several invoices yields one row for each.
                                strSql = string.Format(
                                    @"select E1.Numero, E2.Factura AS Factura, E1.Mes, E1.Nit, p.RazonSocial,  E1.Fecha, E2.Descripcion ,sum(E2.Valor) as Valor
                                                            from  Egresos1 E1
                                                            inner join  Egresos2 E2 on E1.Numero=E2.Numero
                                                            inner join  Proveedores p on E1.Nit=p.Nit 
                                                            where   E1.Nit=@nit  AND E1.Anulado=0
                                                            group by E1.Numero, E2.Factura, E1.Mes, E1.Nit, p.RazonSocial, E1.Fecha, E2.Descripcion
                                                        order by  E1.Fecha desc");

                                this.grdDetalle.DataSource = objCliente.EjecutarQry(strSql, new SqlParameter("nit", Nit));

                                this.vwDetalle.Columns["Numero"].Width = 100;
                                this.vwDetalle.Columns["Numero"].Caption = "Documento";
                                this.vwDetalle.Columns["Factura"].Width = 100;
                                this.vwDetalle.Columns["Mes"].Width = 55;
                                this.vwDetalle.Columns["Nit"].Width = 80;
                                this.vwDetalle.Columns["RazonSocial"].Width = 210;
                                this.vwDetalle.Columns["Descripcion"].Width = 180;
                                this.vwDetalle.Columns["Fecha"].Width = 67;
                                this.vwDetalle.Columns["Valor"].Width = 100;
                                this.vwDetalle.Columns["Valor"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                                this.vwDetalle.Columns["Valor"].DisplayFormat.FormatString = "c2";

                                break;
                            case "5": // Saldos iniciales

                                break;

                            case "6": // Compras mercancía

                                // Unlike the other kinds, Numero is aliased Documento and
                                // NumFactura is aliased Factura. The column setup below and the
                                // double-click handler both read Documento, so all three must
                                // change together.
                                strSql = string.Format(
                                    @"select CP1.Numero AS Documento, CP1.NumFactura AS Factura ,CP1.Mes, CP1.Nit, p.RazonSocial,  CP1.Fecha, CP1.total  as Valor
                                                              from  Compras1 CP1 
                                                              inner join  Proveedores p on CP1.Nit=p.Nit 
                                                              where  CP1.Nit=@nit  AND CP1.Anulado=0 
                                                            order by  CP1.Fecha desc");

                                this.grdDetalle.DataSource = objCliente.EjecutarQry(strSql, new SqlParameter("nit", Nit));

                                // No Caption is set, because the field is already named Documento.
                                this.vwDetalle.Columns["Documento"].Width = 110;
                                this.vwDetalle.Columns["Factura"].Width = 110;
                                this.vwDetalle.Columns["Mes"].Width = 60;
                                this.vwDetalle.Columns["Nit"].Width = 100;
                                this.vwDetalle.Columns["RazonSocial"].Width = 280;
                                this.vwDetalle.Columns["Fecha"].Width = 80;
                                this.vwDetalle.Columns["Valor"].Width = 100;
                                this.vwDetalle.Columns["Valor"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                                this.vwDetalle.Columns["Valor"].DisplayFormat.FormatString = "c2";
                                break;

                            case "7": // Abono


                                break;


                            default:
                                break;
                        }
                        break;
                    default:
                        break;
                }
            }

            catch (Exception ex)
            {
                // Reports query or column errors modally. The grid keeps whatever was bound before
                // the failure.
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }

            finally
            {
                // Drops the reference to the data-access object on both success and failure.
                objCliente = null;
            }






        }



        /// <summary>
        /// Closes the form regardless of grid or combo state.
        /// </summary>
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Ctrl+C copies only the focused cell's display text, so formatting such as the c2
        /// currency is kept in the copied value.
        /// </summary>
        private void grdDetalle_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.C)
            {
                String texto = this.vwDetalle.GetFocusedDisplayText();
                // Clipboard.SetText throws on a null or empty string, hence the check.
                if (!String.IsNullOrEmpty(texto))
                    Clipboard.SetText(texto);
                // Marked handled even when nothing was copied, so the grid's own Ctrl+C processing
                // does not also run.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Opens the document behind the double-clicked row in its own form. The form is chosen by
        /// Tercero and the committed combo id, and it receives that row's number.
        /// </summary>
        private void vwDetalle_DoubleClick(object sender, EventArgs e)
        {
            // GetDataRow returns null when the focused handle has no data row, such as in an empty
            // grid, and then nothing opens.
            DataRow dr = vwDetalle.GetDataRow(vwDetalle.FocusedRowHandle);
            if (dr == null)
                return;


            try
            {


                switch (Tercero)
                {

                    case TipoTerceros.Clientes:

                        // The combo value is read again here, so it must still be the id whose
                        // query filled the grid. Facturas (4) has no case, so double-clicking an
                        // invoice row opens nothing.
                        switch (cmbIdFiltro.SelectedValue.ToString())
                        {
                            case "1": // Pedidos

                                // Every opener follows the same order: construct with the row's
                                // number, check permissions, show modally when ValidaFormAbierto
                                // returns false, then dispose.
                                drarolorPedidosClientes frmpedido = new drarolorPedidosClientes(dr["Numero"].ToString());

                                // When the permission check fails, the new form is disposed and
                                // the handler returns; finally still runs.
                                if (!General.ValidarPermisosFormulario(frmpedido))
                                {
                                    frmpedido.Dispose();
                                    return;
                                }

                                // The form is shown centered and modal only when ValidaFormAbierto
                                // returns false. It is disposed on both paths.
                                if (!General.ValidaFormAbierto(frmpedido))
                                {
                                    frmpedido.StartPosition = FormStartPosition.CenterScreen;
                                    frmpedido.ShowDialog();
                                }
                                frmpedido.Dispose();
                                break;

                            case "2":  //Remisiones

                                drarolorRemisiones FrmRemisiones = new drarolorRemisiones(dr["Numero"].ToString());

                                if (!General.ValidarPermisosFormulario(FrmRemisiones))
                                {
                                    FrmRemisiones.Dispose();
                                    return;
                                }

                                if (!General.ValidaFormAbierto(FrmRemisiones))
                                {
                                    FrmRemisiones.StartPosition = FormStartPosition.CenterScreen;
                                    FrmRemisiones.ShowDialog();
                                }
                                FrmRemisiones.Dispose();
                                break;

                            case "3":  //Cotizacion

                                drarolorCotizacion frmcotizacion = new drarolorCotizacion(dr["Numero"].ToString());

                                if (!General.ValidarPermisosFormulario(frmcotizacion))
                                {
                                    frmcotizacion.Dispose();
                                    return;
                                }

                                if (!General.ValidaFormAbierto(frmcotizacion))
                                {
                                    frmcotizacion.StartPosition = FormStartPosition.CenterScreen;
                                    frmcotizacion.ShowDialog();
                                }
                                frmcotizacion.Dispose();
                                break;
                            // Recibos rows repeat a Numero once per invoice, so any of them opens
                            // the same receipt.
                            case "5":  //Recibos

                                drarolorRecibos FrmRecibos = new drarolorRecibos(dr["Numero"].ToString());

                                if (!General.ValidarPermisosFormulario(FrmRecibos))
                                {
                                    FrmRecibos.Dispose();
                                    return;
                                }

                                if (!General.ValidaFormAbierto(FrmRecibos))
                                {
                                    FrmRecibos.StartPosition = FormStartPosition.CenterScreen;
                                    FrmRecibos.ShowDialog();
                                }
                                FrmRecibos.Dispose();
                                break;

                            case "8":    // Nota CxC

                                // This form is built without arguments, so the clicked row serves
                                // only to confirm that one was focused.
                                drarolorNotasClientes FrmNotasClientes = new drarolorNotasClientes();

                                if (!General.ValidarPermisosFormulario(FrmNotasClientes))
                                {
                                    FrmNotasClientes.Dispose();
                                    return;
                                }

                                if (!General.ValidaFormAbierto(FrmNotasClientes))
                                {
                                    FrmNotasClientes.StartPosition = FormStartPosition.CenterScreen;
                                    FrmNotasClientes.ShowDialog();
                                }
                                FrmNotasClientes.Dispose();


                                break;
                            default:
                                break;
                        }
                        break;
                    case TipoTerceros.Proveedores:
                        // Supplier ids 1 and 5 have no form and do nothing on double-click.
                        switch (cmbIdFiltro.SelectedValue.ToString())
                        {
                            case "1":   //Abonos

                                break;

                            case "2":  //Nota CxP

                                // Notas de CxP rows may repeat a Numero once per invoice, and any
                                // of them opens the same note.
                                drarolorNotasProveedores FrmNotasProveedores = new drarolorNotasProveedores(dr["Numero"].ToString());

                                if (!General.ValidarPermisosFormulario(FrmNotasProveedores))
                                {
                                    FrmNotasProveedores.Dispose();
                                    return;
                                }

                                if (!General.ValidaFormAbierto(FrmNotasProveedores))
                                {
                                    FrmNotasProveedores.StartPosition = FormStartPosition.CenterScreen;
                                    FrmNotasProveedores.ShowDialog();
                                }
                                FrmNotasProveedores.Dispose();
                                break;

                            case "3":  //Gastos


                                // Gastos rows expose Numero, which is passed as the form's
                                // argument.
                                drarolorCausacionGastos FrmGastos = new drarolorCausacionGastos(dr["Numero"].ToString());

                                if (!General.ValidarPermisosFormulario(FrmGastos))
                                {
                                    FrmGastos.Dispose();
                                    return;
                                }

                                if (!General.ValidaFormAbierto(FrmGastos))
                                {
                                    FrmGastos.StartPosition = FormStartPosition.CenterScreen;
                                    FrmGastos.ShowDialog();
                                }
                                FrmGastos.Dispose();

                                break;
                            case "4":  //Egresos

                                drarolorEgresos FrmEgresos = new drarolorEgresos(dr["Numero"].ToString());

                                if (!General.ValidarPermisosFormulario(FrmEgresos))
                                {
                                    FrmEgresos.Dispose();
                                    return;
                                }

                                if (!General.ValidaFormAbierto(FrmEgresos))
                                {
                                    FrmEgresos.StartPosition = FormStartPosition.CenterScreen;
                                    FrmEgresos.ShowDialog();
                                }
                                FrmEgresos.Dispose();
                                break;
                            case "6": // Compras Mercancia

                                // Reads Documento because the Compras query aliases Numero that
                                // way; reading Numero here would throw into the catch.
                                drarolorComprasMercancia FrmCompras = new drarolorComprasMercancia(dr["Documento"].ToString());

                                if (!General.ValidarPermisosFormulario(FrmCompras))
                                {
                                    FrmCompras.Dispose();
                                    return;
                                }

                                if (!General.ValidaFormAbierto(FrmCompras))
                                {
                                    FrmCompras.StartPosition = FormStartPosition.CenterScreen;
                                    FrmCompras.ShowDialog();
                                }
                                FrmCompras.Dispose();
                                
                                break;

                            default:
                                break;
                        }
                        break;

                    default:
                        break;

                }




            }
            catch (Exception ex)
            {
                // Failures while opening forms, including a field name missing from dr, are shown
                // modally over this form.
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }


            finally
            {

                // Clears the local row reference on every exit path, including the early returns
                // after a failed permission check.
                dr = null;
            }


        }





        #endregion


    }
}
