/*
 * Builds and reads the saldosbodegames table, which holds one row per mes, idbodega, lote and
 * idreferencia with quantity columns, an opening and closing saldo and a cerrado flag. Four lookup
 * methods each open a clsAccesoDatos, run one query and report whether rows exist, whether a month
 * is closed, and the latest closed or earliest open month. The two recalculation methods share one
 * connection and transaction. They insert per-month movement totals from the Compras, Facturas,
 * Entradas, Traslados, Notas_CxC and Salidas tables, then walk consecutive month pairs in
 * ascending order, carrying each closing saldo forward and closing the earlier month.
 * consultarinformefecha adds date-range movements to one stored month.
 */
using SELRAZO.AccesoDatos;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Configuration;

namespace SELRAZO.ReglasNegocio
{
    /// <summary>
    /// Every member is static and each call creates and disposes its own data access objects, so
    /// calls share nothing but the database rows.
    /// </summary>
    class clsRecalcularInventarioMes
    {
        /// <summary>
        /// Returns true when saldosbodegames holds at least one row of any month or state.
        /// recalcularinventariomes runs the same single-row probe to decide whether to rebuild.
        /// </summary>
        public static bool ExisteRegistroEnTabla()
        {
            clsAccesoDatos Ado = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                // TOP 1 limits the read to one row, since only presence matters. string.Format
                // with no arguments leaves the text as it is.
                dt = Ado.EjecutarQry(string.Format("SELECT TOP 1 * from saldosbodegames"));

                if (dt.Rows.Count > 0) return true;
                else
                    return false;
            }
            catch (Exception e)
            {
                // The caller receives a new plain Exception carrying the original message, with
                // the original's InnerException as its inner exception. The original exception
                // object and its type are not passed on, so a catch for SqlException around these
                // calls does not match.
                throw new Exception(e.Message, e.InnerException);
            }
            finally
            {
                // Runs on success and failure alike. The bool has already been computed by then,
                // so disposing dt does not affect the result.
                Ado.Dispose();
                dt.Dispose();
            }
        }
        /// <summary>
        /// Reports whether mes has at least one row with cerrado=1. mes is compared as given, so it
        /// must match the stored form, which for rows this class inserts is the six-digit yyyyMM
        /// text produced by FORMAT. A month whose rows are partly open still counts as closed if
        /// any of its rows is closed.
        /// </summary>
        public static bool mescerrado(string mes)
        {
            clsAccesoDatos Ado = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                // group by mes folds all closed rows of the month into one row, and TOP 1 caps the
                // result, so Rows.Count is 0 or 1. The month travels as a SqlParameter rather than
                // being pasted into the SQL text.
                dt = Ado.EjecutarQry(string.Format(@"SELECT TOP 1 mes from saldosbodegames  where cerrado=1 and mes=@mes
                                                                group by mes"), new SqlParameter("mes", mes));

                // Any row means at least one row of that month carries cerrado=1.
                if (dt.Rows.Count > 0) return true;
                else
                    return false;
            }
            catch (Exception e)
            {
                // Same rewrapping as in ExisteRegistroEnTabla: message and InnerException are
                // kept, the original exception type is not.
                throw new Exception(e.Message, e.InnerException);
            }
            finally
            {
                Ado.Dispose();
                dt.Dispose();
            }
        }
        /// <summary>
        /// Returns the highest mes that has any row with cerrado=1, as text. Returns an empty
        /// string when no month is closed, including when the table is empty.
        /// </summary>
        public static string consultarultimomescerrado()
        {
            clsAccesoDatos Ado = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                // Six-digit yyyyMM values order by date whether they are compared as text or as
                // numbers, so desc puts the latest closed month first and TOP 1 keeps only it.
                dt = Ado.EjecutarQry(string.Format(@"SELECT TOP 1 mes from saldosbodegames  where cerrado=1
                                                                group by mes
                                                                order by mes desc"));

                // The empty string stands for "no closed month", so callers must test for it
                // before treating the value as a month.
                if (dt.Rows.Count > 0) return dt.Rows[0]["mes"].ToString();
                else
                    return "";
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e.InnerException);
            }
            finally
            {
                Ado.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Returns the lowest mes that has any row with cerrado=0, or an empty string when every
        /// row is closed or the table is empty. After recalcularinventariomes fills an empty table
        /// with months M1 &lt; M2 &lt; M3, only M3 keeps cerrado=0, so this returns M3.
        /// </summary>
        public static string consultarprimermesabierto()
        {
            clsAccesoDatos Ado = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                // asc puts the earliest open month first, and TOP 1 keeps only it.
                dt = Ado.EjecutarQry(string.Format(@"SELECT TOP 1 mes from saldosbodegames  where cerrado=0
                                                                group by mes
                                                                order by mes asc"));

                if (dt.Rows.Count > 0) return dt.Rows[0]["mes"].ToString();
                else
                    return "";
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e.InnerException);
            }
            finally
            {
                Ado.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Rebuilds saldosbodegames from scratch, but only when the table is empty. When the table
        /// is not empty, the method commits an untouched transaction and still returns "OK". All
        /// statements run through one SqlCommand on one connection inside one transaction, so
        /// either every month is inserted, rolled forward and closed, or none of it is kept. No
        /// date filter applies here: every non-annulled line of every date feeds the rebuild.
        /// </summary>
        public static string recalcularinventariomes()
        {

            SqlConnection connection = new SqlConnection();
            // Declared outside the try so that catch and finally can reach it. It stays null until
            // BeginTransaction succeeds.
            SqlTransaction transaction = null;
            SqlDataAdapter adapter = new SqlDataAdapter();
            DataTable dt = new DataTable();
            try
            {
                // The connection string comes from the globalConexion entry of the application
                // configuration. If the entry is missing, ConnectionStrings returns null and this
                // access throws inside the try, before any transaction exists.
                connection.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                connection.Open();
                // Every later command must carry this transaction. SqlClient refuses to run a
                // command on a connection with a pending local transaction unless the command's
                // Transaction property is set.
                transaction = connection.BeginTransaction();

                // The adapter's SelectCommand is the single command object for every statement:
                // reads go through Fill and writes through ExecuteNonQuery. Its connection and
                // transaction are set once here.
                adapter.SelectCommand = new SqlCommand();
                adapter.SelectCommand.Connection = connection;
                adapter.SelectCommand.Transaction = transaction;

                string strSentencia = "";
                // The probe reads at most one row, so its cost does not grow with the table.
                strSentencia = string.Format("select TOP 1 * from saldosbodegames");

                adapter.SelectCommand.CommandText = strSentencia;
                // Fill on a fresh table creates columns from the result and adds at most one row,
                // so Rows.Count is 0 only when saldosbodegames is empty.
                adapter.Fill(dt);
                // The command is reused for every statement, so its parameters are cleared after
                // each one. Otherwise a later AddWithValue of the same name would declare that
                // variable twice, and the statement would fail.
                adapter.SelectCommand.Parameters.Clear();

                // When the table is not empty, this whole block is skipped and no month is
                // touched.
                if (dt.Rows.Count == 0)
                {
                    // Builds one row per mes, idbodega, lote and idreferencia. The inner union
                    // turns each document table into rows that fill exactly one movement column,
                    // and the outer group by adds them up. Only lines whose header has anulado=0
                    // and whose Referencias row has tipo=0 count. saldoinicial, both cost columns
                    // and cerrado start at 0, and SaldoFinal here is only the month's net
                    // movement. A null lote is grouped and stored as an empty string, and the
                    // three key columns are trimmed of spaces.
                    strSentencia = string.Format(@"insert into saldosbodegames (mes, idbodega, lote, idreferencia, saldoinicial,  compras, facturas, entradas, salidas, notasclientes, costoponderado, costoinicial, saldofinal, cerrado)
                                            ------------------Aqui se monta el movimiento de inventario del rango de las fechas-------------------------
                                            select mes, rtrim(ltrim(Inventario.idbodega)) as idbodega, rtrim(ltrim(ISNULL(Inventario.lote,''))) as lote, 
                                            rtrim(ltrim(Inventario.idreferencia)) as idreferencia, 0 as SaldoInicial,
                                            sum([compras/entradas_mcia/devoluciones]) as 'compras', 
                                            sum([facturas/remisiones/devoluciones]) as 'facturas',
                                            sum([entradas/tralsadoEntra]) as 'entradas', 
                                            sum([salidas/trasladoSale]) as 'salidas',
                                            sum([NotasCreditoClientes]) as 'NotasClientes',
                                            0 as costoponderado, 
                                            0 as costoinicial,
                                            sum([compras/entradas_mcia/devoluciones])+sum([entradas/tralsadoEntra])-sum([facturas/remisiones/devoluciones])-sum([salidas/trasladoSale])+sum([NotasCreditoClientes]) as SaldoFinal, 0 as cerrado
                                            from
                                            (
                                            --Compras
                                            select en.idbodega, de.lote, de.idreferencia, r.Referencia, 0 as 'NotasCreditoClientes', sum(de.cantidad) as 'compras/entradas_mcia/devoluciones', 
                                            0 as 'facturas/remisiones/devoluciones', 0 as 'entradas/tralsadoEntra', 0 as 'salidas/trasladoSale', FORMAT(en.fecha, 'yyyyMM') as mes
                                            from Compras1 en 
                                            inner join compras2 de on en.numero=de.numero 
                                            inner join Referencias r on r.IdReferencia=de.IdReferencia
                                            where en.anulado=0 and r.tipo=0 --and CAST(en.fecha as date) between @inicio and @fin
                                            group by en.idbodega, de.lote, de.idreferencia, r.Referencia, FORMAT(en.fecha, 'yyyyMM')
                                            UNION ALL
                                            --Ventas
                                            select en.idbodega, de.lote, ISNULL(r2.idreferencia,de.idreferencia) idreferencia, ISNULL(r2.referencia,r.referencia) Referencia, 0 as 'NotasCreditoClientes', 0 as 'compras/entradas_mcia/devoluciones', 
                                            sum(ISNULL(de.cantidad*rc.cantidad,de.cantidad)) as 'facturas/remisiones/devoluciones', 0 as 'entradas/tralsadoEntra', 0 as 'salidas/trasladoSale', FORMAT(en.fecha, 'yyyyMM') as mes
                                            from Facturas1 en 
                                            inner join Facturas2 de on en.numero=de.numero 
                                            inner join Referencias r on r.IdReferencia=de.IdReferencia
                                            left join ReferenciasCompuestos rc on de.idreferencia=rc.idcompuesto
                                            left join Referencias r2 on rc.idreferencia=r2.idreferencia
                                            where en.anulado=0 and r.tipo=0 --and CAST(en.fecha as date) between @inicio and @fin
                                            group by en.idbodega, de.lote, ISNULL(r2.idreferencia,de.idreferencia), ISNULL(r2.referencia,r.referencia), FORMAT(en.fecha, 'yyyyMM')
                                            UNION ALL
                                            --EntradasInventario
                                            select en.idbodega, de.lote, de.idreferencia, r.Referencia, 0 as 'NotasCreditoClientes', 0 as 'compras/entradas_mcia/devoluciones', 
                                            0 as 'facturas/remisiones/devoluciones', sum(de.cantidad) as 'entradas/tralsadoEntra', 0 as 'salidas/trasladoSale', FORMAT(en.fecha, 'yyyyMM') as mes
                                            from Entradas1 en 
                                            inner join Entradas2 de on en.numero=de.numero 
                                            inner join Referencias r on r.IdReferencia=de.IdReferencia
                                            where en.anulado=0 and r.tipo=0 --and CAST(en.fecha as date) between @inicio and @fin
                                            group by en.idbodega, de.lote, de.idreferencia, r.Referencia, FORMAT(en.fecha, 'yyyyMM')
                                            UNION ALL
                                            --TrasladosIngresan
                                            select en.idbodegaDestino as idbodega, de.lotedestino as lote, de.idreferencia, r.Referencia, 0 as 'NotasCreditoClientes', 0 as 'compras/entradas_mcia/devoluciones', 
                                            0 as 'facturas/remisiones/devoluciones', sum(de.cantidad) as 'entradas/tralsadoEntra', 0 as 'salidas/trasladoSale', FORMAT(en.fecha, 'yyyyMM') as mes
                                            from Traslados1 en 
                                            inner join Traslados2 de on en.numero=de.numero 
                                            inner join Referencias r on r.IdReferencia=de.IdReferencia
                                            where en.anulado=0 and r.tipo=0 --and CAST(en.fecha as date) between @inicio and @fin
                                            group by en.idbodegaDestino, de.lotedestino, de.idreferencia, r.Referencia, FORMAT(en.fecha, 'yyyyMM')
                                            UNION ALL
                                            --Notas credito con productos
                                            select en.idbodega, de.lote, ISNULL(r2.idreferencia,de.idreferencia) idreferencia, ISNULL(r2.referencia,r.referencia) Referencia, sum(ISNULL(de.cantidad*rc.cantidad,de.cantidad)) as 'NotasCreditoClientes', 0 as 'compras/entradas_mcia/devoluciones', 
                                            0 as 'facturas/remisiones/devoluciones', 0 as 'entradas/tralsadoEntra', 0 as 'salidas/trasladoSale', FORMAT(en.fecha, 'yyyyMM') as mes
                                            from Notas_CxC1 en 
                                            inner join Notas_CxC2 de on en.numero=de.numero 
                                            inner join Referencias r on r.IdReferencia=de.IdReferencia
                                            left join ReferenciasCompuestos rc on de.idreferencia=rc.idcompuesto
                                            left join Referencias r2 on rc.idreferencia=r2.idreferencia
                                            where en.anulado=0 and r.tipo=0 --and CAST(en.fecha as date) between @inicio and @fin
                                            group by en.idbodega, de.lote, ISNULL(r2.idreferencia,de.idreferencia), ISNULL(r2.referencia,r.referencia), FORMAT(en.fecha, 'yyyyMM')
                                            UNION ALL
                                            --SalidasInventario
                                            select en.idbodega, de.lote, ISNULL(r2.idreferencia,de.idreferencia) idreferencia, ISNULL(r2.referencia,r.referencia) Referencia, 0 as 'NotasCreditoClientes', 0 as 'compras/entradas_mcia/devoluciones', 
                                            0 as 'facturas/remisiones/devoluciones', 0 as 'entradas/tralsadoEntra', sum(ISNULL(de.cantidad*rc.cantidad,de.cantidad)) as 'salidas/trasladoSale', FORMAT(en.fecha, 'yyyyMM') as mes
                                            from Salidas1 en 
                                            inner join Salidas2 de on en.numero=de.numero 
                                            inner join Referencias r on r.IdReferencia=de.IdReferencia
                                            left join ReferenciasCompuestos rc on de.idreferencia=rc.idcompuesto
                                            left join Referencias r2 on rc.idreferencia=r2.idreferencia
                                            where en.anulado=0 and r.tipo=0 --and CAST(en.fecha as date) between @inicio and @fin
                                            group by en.idbodega, de.lote, ISNULL(r2.idreferencia,de.idreferencia), ISNULL(r2.referencia,r.referencia), FORMAT(en.fecha, 'yyyyMM')
                                            UNION ALL
                                            --TrasladosSalen
                                            select en.IdBodegaOrigen as idbodega, de.loteorigen as lote, de.idreferencia, r.Referencia, 0 as 'NotasCreditoClientes', 0 as 'compras/entradas_mcia/devoluciones', 
                                            0 as 'facturas/remisiones/devoluciones', 0 as 'entradas/tralsadoEntra', sum(de.cantidad) as 'salidas/trasladoSale', FORMAT(en.fecha, 'yyyyMM') as mes
                                            from Traslados1 en 
                                            inner join Traslados2 de on en.numero=de.numero 
                                            inner join Referencias r on r.IdReferencia=de.IdReferencia
                                            where en.anulado=0 and r.tipo=0 --and CAST(en.fecha as date) between @inicio and @fin
                                            group by en.IdBodegaOrigen, de.loteorigen, de.idreferencia, r.Referencia, FORMAT(en.fecha, 'yyyyMM')
                                            ) Inventario
                                            group by idbodega, ISNULL(Inventario.lote,''), idreferencia, mes");

                    // For Facturas, Notas_CxC and Salidas lines, a reference listed as idcompuesto
                    // in ReferenciasCompuestos is replaced by each of its component references,
                    // with the quantity multiplied by the component quantity. For example, 2 units
                    // of a compound holding 3 of X count as 6 of X. Lines with no match keep their
                    // own reference and quantity through ISNULL. The tipo=0 test applies to the
                    // line's reference, not to its components.
                    adapter.SelectCommand.CommandText = strSentencia;
                    // Each Traslados line is counted twice: as entradas for idbodegaDestino and
                    // lotedestino, and as salidas for IdBodegaOrigen and loteorigen. A transfer of
                    // 5 therefore adds 5 to one key and takes 5 from the other, netting to zero
                    // across the two.
                    adapter.SelectCommand.ExecuteNonQuery();
                    adapter.SelectCommand.Parameters.Clear();



                    // Resets dt, which still holds the probe's columns, so the next Fill builds a
                    // table with only the mes column and no leftover rows.
                    dt.Rows.Clear();
                    dt.Columns.Clear();
                    // Lists the distinct months in ascending order. The carry-forward below
                    // depends on this order: month N's closing saldo must be final before it
                    // becomes month N+1's opening saldo.
                    strSentencia = "select mes from saldosbodegames group by mes order by mes asc";
                    adapter.SelectCommand.CommandText = strSentencia;
                    adapter.Fill(dt);
                    adapter.SelectCommand.Parameters.Clear();

                    string anterior = "";
                    string actual = "";
                    // Walks consecutive pairs of months. With months M1, M2 and M3, the passes
                    // handle (M1, M2) and then (M2, M3). With a single month, nothing runs and
                    // that month stays open.
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // True for every index but the last, because the last month has no
                        // successor. That month keeps cerrado=0 and becomes the open month.
                        if (i != dt.Rows.Count - 1)
                        {
                            anterior = dt.Rows[i]["mes"].ToString();
                            actual = dt.Rows[i + 1]["mes"].ToString();

                            // Carries forward keys that have a non-zero closing saldo in anterior
                            // but no row in actual. The new row gets saldoinicial and saldofinal
                            // equal to that closing saldo, zero movements, costoponderado copied
                            // into both cost columns, and cerrado=0. The five zeros fill
                            // notasclientes, compras, facturas, entradas and salidas, in that
                            // column order. Keys whose saldo is zero are not carried and are
                            // absent from later months until a document touches them again.
                            strSentencia = @"insert into saldosbodegames(mes, idbodega, lote, idreferencia, saldoinicial, notasclientes, compras, facturas, entradas, salidas, costoponderado, costoinicial, saldofinal, cerrado)
                                                    Select @actual, PM.idbodega, PM.lote, PM.idreferencia, PM.saldofinal as SaldoInicial,0,0,0,0,0, PM.costoponderado, PM.costoponderado, PM.saldofinal, 0 from
                                                    (select mes, idbodega,     lote,   idreferencia,    saldoinicial, isnull(notasclientes,0) as notasclientes, compras, facturas, entradas, salidas, costoponderado, costoinicial, saldofinal, cerrado 
                                                    from saldosbodegames where mes=@anterior) PM
                                                    left outer join 
                                                    (select * from saldosbodegames where mes=@actual) SM
                                                    on PM.idreferencia=SM.idreferencia and PM.lote=SM.lote and PM.idbodega=SM.idbodega
                                                    where SM.idreferencia is null and PM.saldofinal<>0";


                            adapter.SelectCommand.CommandText = strSentencia;
                            // anterior and actual go in as text and are compared to mes directly.
                            adapter.SelectCommand.Parameters.AddWithValue("anterior", anterior);
                            adapter.SelectCommand.Parameters.AddWithValue("actual", actual);
                            adapter.SelectCommand.ExecuteNonQuery();
                            adapter.SelectCommand.Parameters.Clear();

                            // Sets each actual-month row's saldoinicial to the anterior row's
                            // saldofinal for the same idbodega, lote and idreferencia, or to 0
                            // when there is none. In the union's second half, the SM columns are
                            // all null, so its rows never pass the correlated equality test and
                            // only the first half supplies values. Only rows with mes equal to
                            // actual change, because Saldos.mes comes from the actual side. TOP 1
                            // keeps the assignment to a single value even if several rows match.
                            strSentencia = @"update saldosbodegames
                                                    set saldoinicial=(
                                                        Select TOP 1 SaldoAnterior from (
                                                        Select SM.*, ISNULL(PM.saldofinal,0) as SaldoAnterior from 
                                                        (select * from saldosbodegames where mes=@actual) SM
                                                        left join 
                                                        (select * from saldosbodegames where mes=@anterior) PM
                                                        ON SM.idreferencia = PM.idreferencia and SM.lote = PM.lote and SM.idbodega = PM.idbodega
                                                        UNION all
                                                        Select SM.*, ISNULL(PM.saldofinal,0) as SaldoAnterior from 
                                                        (select * from saldosbodegames where mes=@anterior) PM
                                                        left join 
                                                        (select * from saldosbodegames where mes=@actual) SM
                                                        ON SM.idreferencia = PM.idreferencia
                                                        WHERE SM.idreferencia is null) Saldos
                                                        Where Saldos.idbodega=saldosbodegames.idbodega 
                                                        and Saldos.idreferencia=saldosbodegames.idreferencia 
                                                        and Saldos.lote=saldosbodegames.lote
                                                        and Saldos.mes=saldosbodegames.mes
                                                        )
                                                WHERE EXISTS (
                                                        Select * from (
                                                        Select SM.*, ISNULL(PM.saldofinal,0) as SaldoAnterior from 
                                                        (select * from saldosbodegames where mes=@actual) SM
                                                        left join 
                                                        (select * from saldosbodegames where mes=@anterior) PM
                                                        ON SM.idreferencia = PM.idreferencia
                                                        UNION all
                                                        Select SM.*, ISNULL(PM.saldofinal,0) as SaldoAnterior from 
                                                        (select * from saldosbodegames where mes=@anterior) PM
                                                        left join 
                                                        (select * from saldosbodegames where mes=@actual) SM
                                                        ON SM.idreferencia = PM.idreferencia
                                                        WHERE SM.idreferencia is null) Saldos
                                                        Where Saldos.idbodega=saldosbodegames.idbodega 
                                                        and Saldos.idreferencia=saldosbodegames.idreferencia 
                                                        and Saldos.mes=saldosbodegames.mes
                                                        );";
                            // Must run after the carry-forward insert and before the saldofinal
                            // update. Carried rows already hold the right opening value and are
                            // just rewritten with it. Rows from the first insert still have
                            // saldoinicial 0 until this statement runs.
                            adapter.SelectCommand.CommandText = strSentencia;
                            // Both parameters are added again because they were cleared after the
                            // previous statement.
                            adapter.SelectCommand.Parameters.AddWithValue("anterior", anterior);
                            adapter.SelectCommand.Parameters.AddWithValue("actual", actual);
                            adapter.SelectCommand.ExecuteNonQuery();
                            adapter.SelectCommand.Parameters.Clear();

                            // Closing saldo = saldoinicial + compras + entradas - salidas -
                            // facturas + notasclientes, with a null notasclientes taken as 0. For
                            // example, 10 + 5 + 2 - 1 - 4 + 3 = 15. This overwrites the
                            // net-movement SaldoFinal from the insert, so it must follow the
                            // saldoinicial update. Otherwise the next pass would carry a saldo
                            // that leaves out the opening stock.
                            strSentencia = @"update saldosbodegames
                                                    set saldofinal=saldoinicial+compras+entradas-salidas-Facturas  + isnull(notasclientes,0)
                                                    where mes=@actual";
                            adapter.SelectCommand.CommandText = strSentencia;
                            adapter.SelectCommand.Parameters.AddWithValue("actual", actual);
                            adapter.SelectCommand.ExecuteNonQuery();
                            adapter.SelectCommand.Parameters.Clear();

                            // Marks every anterior row closed, including the rows carried into it
                            // on the previous pass. actual is closed on the next pass, when it
                            // becomes anterior, so only the last month stays open.
                            strSentencia = @"update saldosbodegames
                                                                set cerrado=1
                                                                where mes=@anterior ";
                            adapter.SelectCommand.CommandText = strSentencia;
                            adapter.SelectCommand.Parameters.AddWithValue("anterior", anterior);
                            adapter.SelectCommand.ExecuteNonQuery();
                            adapter.SelectCommand.Parameters.Clear();

                        }
                    }

                }
                // Also reached when the table was not empty and nothing ran; committing the empty
                // transaction changes nothing.
                transaction.Commit();

                // "OK" is the only value returned; failures surface as exceptions instead.
                return "OK";
            }
            catch (Exception e)
            {
                // transaction is still null if the failure came before BeginTransaction, for
                // example from configuration or Open. Otherwise this rollback undoes every insert
                // and update made by this call.
                if (transaction != null) transaction.Rollback();
                throw new Exception(e.Message, e.InnerException);
            }
            finally
            {
                // Closes and releases the connection, adapter, transaction and table whether the
                // method returned or threw.
                if (connection.State == ConnectionState.Open) connection.Close();
                connection.Dispose();
                adapter.Dispose();
                if (transaction != null) transaction.Dispose();
                dt.Dispose();
            }
        }
        /// <summary>
        /// Recomputes the open months. It first deletes every row with cerrado=0 and leaves closed
        /// months as they are. If no rows remain, it rebuilds everything like
        /// recalcularinventariomes and ignores both dates. Otherwise it inserts movement totals
        /// only for documents dated within the range and rolls saldos forward from the latest
        /// closed month. Everything runs in one transaction, so a failure also restores the deleted
        /// rows.
        /// </summary>
        public static string recalcularentrefechas(string fechainicio, string fechafin)
        {

            SqlConnection connection = new SqlConnection();
            SqlTransaction transaction = null;
            SqlDataAdapter adapter = new SqlDataAdapter();
            DataTable dt = new DataTable();

            try
            {
                // Same configuration entry, connection and transaction setup as
                // recalcularinventariomes.
                connection.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                connection.Open();
                transaction = connection.BeginTransaction();

                adapter.SelectCommand = new SqlCommand();
                adapter.SelectCommand.Connection = connection;
                adapter.SelectCommand.Transaction = transaction;

                string strSentencia = "";
                // Removes every open row before the rebuild, so their previous figures are not
                // added to the new ones. Closed rows stay and become the starting point.
                strSentencia = "delete from saldosbodegames where cerrado=0";
                adapter.SelectCommand.CommandText = strSentencia;
                adapter.SelectCommand.ExecuteNonQuery();
                adapter.SelectCommand.Parameters.Clear();

                strSentencia = string.Format("SELECT TOP 1 * from saldosbodegames");

                adapter.SelectCommand.CommandText = strSentencia;
                // After the delete, Rows.Count is 0 only when no closed month existed.
                adapter.Fill(dt);
                adapter.SelectCommand.Parameters.Clear();

                // Empty table: full rebuild from every date. Non-empty table: incremental rebuild
                // from the date range, in the else branch.
                if (dt.Rows.Count == 0)
                {
                    // Same insert as in recalcularinventariomes: movement totals per mes,
                    // idbodega, lote and idreferencia across every date. The date test here sits
                    // inside an SQL comment, so fechainicio and fechafin play no part in this
                    // branch.
                    strSentencia = string.Format(@"insert into saldosbodegames (mes, idbodega, lote, idreferencia, saldoinicial,  compras, facturas, entradas, salidas, notasclientes, costoponderado, costoinicial, saldofinal, cerrado)
	                                            ----------------Aqui se monta el movimiento de inventario del rango de las fechas-------------------------
	                                            select mes, rtrim(ltrim(Inventario.idbodega)) as idbodega, rtrim(ltrim(ISNULL(Inventario.lote,''))) as lote, 
	                                            rtrim(ltrim(Inventario.idreferencia)) as idreferencia, 0 as SaldoInicial,
	                                            sum([compras/entradas_mcia/devoluciones]) as 'compras', 
	                                            sum([facturas/remisiones/devoluciones]) as 'facturas',
	                                            sum([entradas/tralsadoEntra]) as 'entradas', 
	                                            sum([salidas/trasladoSale]) as 'salidas',
	                                            sum([NotasCreditoClientes]) as 'NotasClientes',
	                                            0 as costoponderado, 
	                                            0 as costoinicial,
	                                            sum([compras/entradas_mcia/devoluciones])+sum([entradas/tralsadoEntra])-sum([facturas/remisiones/devoluciones])-sum([salidas/trasladoSale])+sum([NotasCreditoClientes]) as SaldoFinal, 0 as cerrado
	                                            from
	                                            (
	                                            --Compras
	                                            select en.idbodega, de.lote, de.idreferencia, r.Referencia, 0 as 'NotasCreditoClientes', sum(de.cantidad) as 'compras/entradas_mcia/devoluciones', 
	                                            0 as 'facturas/remisiones/devoluciones', 0 as 'entradas/tralsadoEntra', 0 as 'salidas/trasladoSale', FORMAT(en.fecha, 'yyyyMM') as mes
	                                            from Compras1 en 
	                                            inner join compras2 de on en.numero=de.numero 
	                                            inner join Referencias r on r.IdReferencia=de.IdReferencia
	                                            where en.anulado=0 and r.tipo=0 --and date(en.fecha) between @inicio and @fin
	                                            group by en.idbodega, de.lote, de.idreferencia, r.Referencia, FORMAT(en.fecha, 'yyyyMM')
	                                            UNION ALL
	                                            --Ventas
	                                            select en.idbodega, de.lote, ISNULL(r2.idreferencia,de.idreferencia) idreferencia, ISNULL(r2.referencia,r.referencia) Referencia, 0 as 'NotasCreditoClientes', 0 as 'compras/entradas_mcia/devoluciones', 
	                                            sum(ISNULL(de.cantidad*rc.cantidad,de.cantidad)) as 'facturas/remisiones/devoluciones', 0 as 'entradas/tralsadoEntra', 0 as 'salidas/trasladoSale', FORMAT(en.fecha, 'yyyyMM') as mes
	                                            from Facturas1 en 
	                                            inner join Facturas2 de on en.numero=de.numero 
	                                            inner join Referencias r on r.IdReferencia=de.IdReferencia
	                                            left join ReferenciasCompuestos rc on de.idreferencia=rc.idcompuesto
	                                            left join Referencias r2 on rc.idreferencia=r2.idreferencia
	                                            where en.anulado=0 and r.tipo=0 --and date(en.fecha) between @inicio and @fin
	                                            group by en.idbodega, de.lote, ISNULL(r2.idreferencia,de.idreferencia), ISNULL(r2.referencia,r.referencia), FORMAT(en.fecha, 'yyyyMM')
	                                            UNION ALL
	                                            --EntradasInventario
	                                            select en.idbodega, de.lote, de.idreferencia, r.Referencia, 0 as 'NotasCreditoClientes', 0 as 'compras/entradas_mcia/devoluciones', 
	                                            0 as 'facturas/remisiones/devoluciones', sum(de.cantidad) as 'entradas/tralsadoEntra', 0 as 'salidas/trasladoSale', FORMAT(en.fecha, 'yyyyMM') as mes
	                                            from Entradas1 en 
	                                            inner join Entradas2 de on en.numero=de.numero 
	                                            inner join Referencias r on r.IdReferencia=de.IdReferencia
	                                            where en.anulado=0 and r.tipo=0 --and date(en.fecha) between @inicio and @fin
	                                            group by en.idbodega, de.lote, de.idreferencia, r.Referencia, FORMAT(en.fecha, 'yyyyMM')
	                                            UNION ALL
	                                            --TrasladosIngresan
	                                            select en.idbodegaDestino as idbodega, de.lotedestino as lote, de.idreferencia, r.Referencia, 0 as 'NotasCreditoClientes', 0 as 'compras/entradas_mcia/devoluciones', 
	                                            0 as 'facturas/remisiones/devoluciones', sum(de.cantidad) as 'entradas/tralsadoEntra', 0 as 'salidas/trasladoSale', FORMAT(en.fecha, 'yyyyMM') as mes
	                                            from Traslados1 en 
	                                            inner join Traslados2 de on en.numero=de.numero 
	                                            inner join Referencias r on r.IdReferencia=de.IdReferencia
	                                            where en.anulado=0 and r.tipo=0 --and date(en.fecha) between @inicio and @fin
	                                            group by en.idbodegaDestino, de.lotedestino, de.idreferencia, r.Referencia, FORMAT(en.fecha, 'yyyyMM')
	                                            UNION ALL
	                                            --Notas credito con productos
	                                            select en.idbodega, de.lote, ISNULL(r2.idreferencia,de.idreferencia) idreferencia, ISNULL(r2.referencia,r.referencia) Referencia, sum(ISNULL(de.cantidad*rc.cantidad,de.cantidad)) as 'NotasCreditoClientes', 0 as 'compras/entradas_mcia/devoluciones', 
	                                            0 as 'facturas/remisiones/devoluciones', 0 as 'entradas/tralsadoEntra', 0 as 'salidas/trasladoSale', FORMAT(en.fecha, 'yyyyMM') as mes
	                                            from Notas_CxC1 en 
	                                            inner join Notas_CxC2 de on en.numero=de.numero 
	                                            inner join Referencias r on r.IdReferencia=de.IdReferencia
	                                            left join ReferenciasCompuestos rc on de.idreferencia=rc.idcompuesto
	                                            left join Referencias r2 on rc.idreferencia=r2.idreferencia
	                                            where en.anulado=0 and r.tipo=0 --and date(en.fecha) between @inicio and @fin
	                                            group by en.idbodega, de.lote, ISNULL(r2.idreferencia,de.idreferencia), ISNULL(r2.referencia,r.referencia), FORMAT(en.fecha, 'yyyyMM')
	                                            UNION ALL
	                                            --SalidasInventario
	                                            select en.idbodega, de.lote, ISNULL(r2.idreferencia,de.idreferencia) idreferencia, ISNULL(r2.referencia,r.referencia) Referencia, 0 as 'NotasCreditoClientes', 0 as 'compras/entradas_mcia/devoluciones', 
	                                            0 as 'facturas/remisiones/devoluciones', 0 as 'entradas/tralsadoEntra', sum(ISNULL(de.cantidad*rc.cantidad,de.cantidad)) as 'salidas/trasladoSale', FORMAT(en.fecha, 'yyyyMM') as mes
	                                            from Salidas1 en 
	                                            inner join Salidas2 de on en.numero=de.numero 
	                                            inner join Referencias r on r.IdReferencia=de.IdReferencia
	                                            left join ReferenciasCompuestos rc on de.idreferencia=rc.idcompuesto
	                                            left join Referencias r2 on rc.idreferencia=r2.idreferencia
	                                            where en.anulado=0 and r.tipo=0 --and date(en.fecha) between @inicio and @fin
	                                            group by en.idbodega, de.lote, ISNULL(r2.idreferencia,de.idreferencia), ISNULL(r2.referencia,r.referencia), FORMAT(en.fecha, 'yyyyMM')
	                                            UNION ALL
	                                            --TrasladosSalen
	                                            select en.IdBodegaOrigen as idbodega, de.loteorigen as lote, de.idreferencia, r.Referencia, 0 as 'NotasCreditoClientes', 0 as 'compras/entradas_mcia/devoluciones', 
	                                            0 as 'facturas/remisiones/devoluciones', 0 as 'entradas/tralsadoEntra', sum(de.cantidad) as 'salidas/trasladoSale', FORMAT(en.fecha, 'yyyyMM') as mes
	                                            from Traslados1 en 
	                                            inner join Traslados2 de on en.numero=de.numero 
	                                            inner join Referencias r on r.IdReferencia=de.IdReferencia
	                                            where en.anulado=0 and r.tipo=0 --and date(en.fecha) between @inicio and @fin
	                                            group by en.IdBodegaOrigen, de.loteorigen, de.idreferencia, r.Referencia, FORMAT(en.fecha, 'yyyyMM')
	                                            ) Inventario
	                                            group by idbodega, ISNULL(Inventario.lote,''), idreferencia, mes");

                    // Runs with no parameters, since @inicio and @fin appear only inside SQL
                    // comments in this text.
                    adapter.SelectCommand.CommandText = strSentencia;
                    adapter.SelectCommand.ExecuteNonQuery();
                    adapter.SelectCommand.Parameters.Clear();

                    // Same reset as in recalcularinventariomes before the month list is read.
                    dt.Rows.Clear();
                    dt.Columns.Clear();
                    strSentencia = "select mes from saldosbodegames group by mes order by mes asc";
                    adapter.SelectCommand.CommandText = strSentencia;
                    adapter.Fill(dt);
                    adapter.SelectCommand.Parameters.Clear();

                    string anterior = "";
                    string actual = "";
                    // Same month walk as in recalcularinventariomes. Each pair of consecutive
                    // months gets the carry-forward, opening saldo, closing saldo and closing of
                    // the earlier month, and the last month stays open.
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        if (i != dt.Rows.Count - 1)
                        {
                            anterior = dt.Rows[i]["mes"].ToString();
                            actual = dt.Rows[i + 1]["mes"].ToString();
                            // Carries forward keys with a non-zero closing saldo in anterior and
                            // no row in actual, with zero movements and the cost copied, just like
                            // the insert in recalcularinventariomes.
                            strSentencia = @"--NORVEL
insert into  saldosbodegames(mes, idbodega, lote, idreferencia, saldoinicial, notasclientes, compras, facturas, entradas, salidas, costoponderado, costoinicial, saldofinal, cerrado)
                                                    Select @actual, PM.idbodega, PM.lote, PM.idreferencia, PM.saldofinal as SaldoInicial,0,0,0,0,0, PM.costoponderado, PM.costoponderado, PM.saldofinal, 0 from
                                                    (select mes, idbodega,     lote,   idreferencia,    saldoinicial, ISNULL(notasclientes,0) as notasclientes, compras, facturas, entradas, salidas, costoponderado, costoinicial, saldofinal, cerrado 
                                                        from saldosbodegames where mes=@anterior) PM
                                                    left outer join 
                                                    (select * from saldosbodegames where mes=@actual) SM
                                                    on PM.idreferencia=SM.idreferencia and PM.lote=SM.lote and PM.idbodega=SM.idbodega
													--using(idreferencia)
                                                    where SM.idreferencia is null and PM.saldofinal<>0";
                            adapter.SelectCommand.CommandText = strSentencia;
                            adapter.SelectCommand.Parameters.AddWithValue("anterior", anterior);
                            adapter.SelectCommand.Parameters.AddWithValue("actual", actual);
                            adapter.SelectCommand.ExecuteNonQuery();
                            adapter.SelectCommand.Parameters.Clear();

                            // This value subquery has no TOP 1, unlike the one in
                            // recalcularinventariomes. Each actual row must therefore find one
                            // matching Saldos row or none. That holds while anterior has at most
                            // one row per idbodega, lote and idreferencia. A second row would make
                            // SQL Server raise a subquery error, and the whole transaction would
                            // roll back. A key absent from anterior gets 0.
                            strSentencia = @"update saldosbodegames
                                                                    set saldoinicial=(
													                                                                    Select SaldoAnterior from (
													                                                                    Select SM.*, ISNULL(PM.saldofinal,0) as SaldoAnterior from 
													                                                                    (select * from saldosbodegames where mes=@actual) SM
													                                                                    left join 
													                                                                    (select * from saldosbodegames where mes=@anterior) PM
													                                                                    on SM.idreferencia=PM.idreferencia and SM.lote=PM.lote and SM.idbodega=PM.idbodega
													                                                                    UNION all
													                                                                    Select SM.*, ISNULL(PM.saldofinal,0) as SaldoAnterior from 
													                                                                    (select * from saldosbodegames where mes=@anterior) PM
													                                                                    left join 
													                                                                    (select * from saldosbodegames where mes=@actual) SM
													                                                                    --using(idreferencia)
                                                                                         on PM.idreferencia=SM.idreferencia and PM.lote=SM.lote and PM.idbodega=SM.idbodega
													                                                                    WHERE SM.idreferencia is null) Saldos
													                                                                    Where Saldos.idbodega=saldosbodegames.idbodega and Saldos.idreferencia=saldosbodegames.idreferencia and Saldos.lote=saldosbodegames.lote and Saldos.mes=saldosbodegames.mes
													                                                                      )
                                                                    WHERE EXISTS      (
													                                                                    Select * from (
													                                                                    Select SM.*, ISNULL(PM.saldofinal,0) as SaldoAnterior from 
													                                                                    (select * from saldosbodegames where mes=@actual) SM
													                                                                    left join 
													                                                                    (select * from saldosbodegames where mes=@anterior) PM
													                                                                    on SM.idreferencia=PM.idreferencia and SM.lote=PM.lote and SM.idbodega=PM.idbodega
													                                                                    UNION all
													                                                                    Select SM.*, ISNULL(PM.saldofinal,0) as SaldoAnterior from 
													                                                                    (select * from saldosbodegames where mes=@anterior) PM
													                                                                    left join 
													                                                                    (select * from saldosbodegames where mes=@actual) SM
													                                                                    on PM.idreferencia=SM.idreferencia and PM.lote=SM.lote and PM.idbodega=SM.idbodega
													                                                                    WHERE SM.idreferencia is null) Saldos
													                                                                    Where Saldos.idbodega=saldosbodegames.idbodega and Saldos.idreferencia=saldosbodegames.idreferencia and Saldos.mes=saldosbodegames.mes
													                                                                      );";
                            adapter.SelectCommand.CommandText = strSentencia;
                            adapter.SelectCommand.Parameters.AddWithValue("anterior", anterior);
                            adapter.SelectCommand.Parameters.AddWithValue("actual", actual);
                            adapter.SelectCommand.ExecuteNonQuery();
                            adapter.SelectCommand.Parameters.Clear();

                            // Closing saldo for actual, with the same formula as above, using the
                            // opening saldo just written.
                            strSentencia = @"update   saldosbodegames
                                                            set saldofinal=saldoinicial + compras +entradas-salidas-Facturas + ISNULL(notasclientes,0)
                                                            where mes=@actual ";
                            adapter.SelectCommand.CommandText = strSentencia;
                            adapter.SelectCommand.Parameters.AddWithValue("actual", actual);
                            adapter.SelectCommand.ExecuteNonQuery();
                            adapter.SelectCommand.Parameters.Clear();

                            // Closes anterior; the final month of the list keeps cerrado=0.
                            strSentencia = @"update saldosbodegames
                                                                set cerrado=1
                                                                where mes=@anterior ";
                            adapter.SelectCommand.CommandText = strSentencia;
                            adapter.SelectCommand.Parameters.AddWithValue("anterior", anterior);
                            adapter.SelectCommand.ExecuteNonQuery();
                            adapter.SelectCommand.Parameters.Clear();

                        }
                    }

                }
                else
                {
                    // Incremental branch: the same per-month movement insert, but each document
                    // subquery keeps only headers whose fecha, cut to a date, lies between @inicio
                    // and @fin inclusive. A range from the first to the last day of a month takes
                    // that whole month. A range covering several months inserts one set of rows
                    // per month. The new rows have saldoinicial 0 and cerrado=0 until the walk
                    // below fills them in.
                    strSentencia = string.Format(@"insert into saldosbodegames(mes, idbodega, lote, idreferencia, saldoinicial,  compras, facturas, entradas, salidas, notasclientes, costoponderado, costoinicial, saldofinal, cerrado)
                                                    ----------------Aqui se monta el movimiento de inventario del rango de las fechas-------------------------
                                                    select mes, rtrim(ltrim(Inventario.idbodega)) as idbodega, rtrim(ltrim(ISNULL(Inventario.lote,''))) as lote, 
                                                    rtrim(ltrim(Inventario.idreferencia)) as idreferencia, 0 as SaldoInicial,
                                                    sum([compras/entradas_mcia/devoluciones]) as 'compras', 
                                                    sum([facturas/remisiones/devoluciones]) as 'facturas',
                                                    sum([entradas/tralsadoEntra]) as 'entradas', 
                                                    sum([salidas/trasladoSale]) as 'salidas',
													sum([NotasCreditoClientes]) as 'NotasClientes',
                                                    0 as costoponderado, 
                                                    0 as costoinicial,
                                                    sum([compras/entradas_mcia/devoluciones])+sum([entradas/tralsadoEntra])-sum([facturas/remisiones/devoluciones])-sum([salidas/trasladoSale])+sum([NotasCreditoClientes]) as SaldoFinal, 0 as cerrado
                                                    from
                                                    (
                                                    --Compras
                                                    select en.idbodega, de.lote, de.idreferencia, r.Referencia, 0 as 'NotasCreditoClientes', sum(de.cantidad) as 'compras/entradas_mcia/devoluciones', 
                                                    0 as 'facturas/remisiones/devoluciones', 0 as 'entradas/tralsadoEntra', 0 as 'salidas/trasladoSale', FORMAT(en.fecha, 'yyyyMM') as mes
                                                    from Compras1 en 
                                                    inner join compras2 de on en.numero=de.numero 
                                                    inner join Referencias r on r.IdReferencia=de.IdReferencia
                                                    where en.anulado=0 and r.tipo=0 and CAST(en.fecha as date) between @inicio and @fin
                                                    group by en.idbodega, de.lote, de.idreferencia, r.Referencia, FORMAT(en.fecha, 'yyyyMM')
                                                    UNION ALL
                                                    --Ventas
                                                    select en.idbodega, de.lote, ISNULL(r2.idreferencia,de.idreferencia) idreferencia, ISNULL(r2.referencia,r.referencia) Referencia, 0 as 'NotasCreditoClientes', 0 as 'compras/entradas_mcia/devoluciones', 
                                                    sum(ISNULL(de.cantidad*rc.cantidad,de.cantidad)) as 'facturas/remisiones/devoluciones', 0 as 'entradas/tralsadoEntra', 0 as 'salidas/trasladoSale', FORMAT(en.fecha, 'yyyyMM') as mes
                                                    from Facturas1 en 
                                                    inner join Facturas2 de on en.numero=de.numero 
                                                    inner join Referencias r on r.IdReferencia=de.IdReferencia
													left join ReferenciasCompuestos rc on de.idreferencia=rc.idcompuesto
													left join Referencias r2 on rc.idreferencia=r2.idreferencia
                                                    where en.anulado=0 and r.tipo=0 and CAST(en.fecha as date) between @inicio and @fin
                                                    group by en.idbodega, de.lote, ISNULL(r2.idreferencia,de.idreferencia), ISNULL(r2.referencia,r.referencia), FORMAT(en.fecha, 'yyyyMM')
                                                    UNION ALL
                                                    --EntradasInventario
                                                    select en.idbodega, de.lote, de.idreferencia, r.Referencia, 0 as 'NotasCreditoClientes', 0 as 'compras/entradas_mcia/devoluciones', 
                                                    0 as 'facturas/remisiones/devoluciones', sum(de.cantidad) as 'entradas/tralsadoEntra', 0 as 'salidas/trasladoSale', FORMAT(en.fecha, 'yyyyMM') as mes
                                                    from Entradas1 en 
                                                    inner join Entradas2 de on en.numero=de.numero 
                                                    inner join Referencias r on r.IdReferencia=de.IdReferencia
                                                    where en.anulado=0 and r.tipo=0 and CAST(en.fecha as date) between @inicio and @fin
                                                    group by en.idbodega, de.lote, de.idreferencia, r.Referencia, FORMAT(en.fecha, 'yyyyMM')
                                                    UNION ALL
                                                    --TrasladosIngresan
                                                    select en.idbodegaDestino as idbodega, de.lotedestino as lote, de.idreferencia, r.Referencia, 0 as 'NotasCreditoClientes', 0 as 'compras/entradas_mcia/devoluciones', 
                                                    0 as 'facturas/remisiones/devoluciones', sum(de.cantidad) as 'entradas/tralsadoEntra', 0 as 'salidas/trasladoSale', FORMAT(en.fecha, 'yyyyMM') as mes
                                                    from Traslados1 en 
                                                    inner join Traslados2 de on en.numero=de.numero 
                                                    inner join Referencias r on r.IdReferencia=de.IdReferencia
                                                    where en.anulado=0 and r.tipo=0 and CAST(en.fecha as date) between @inicio and @fin
                                                    group by en.idbodegaDestino, de.lotedestino, de.idreferencia, r.Referencia, FORMAT(en.fecha, 'yyyyMM')
                                                    UNION ALL
													--Notas credito con productos
													select en.idbodega, de.lote, ISNULL(r2.idreferencia,de.idreferencia) idreferencia, ISNULL(r2.referencia,r.referencia) Referencia, sum(ISNULL(de.cantidad*rc.cantidad,de.cantidad)) as 'NotasCreditoClientes', 0 as 'compras/entradas_mcia/devoluciones', 
													0 as 'facturas/remisiones/devoluciones', 0 as 'entradas/tralsadoEntra', 0 as 'salidas/trasladoSale', FORMAT(en.fecha, 'yyyyMM') as mes
													from Notas_CxC1 en 
													inner join Notas_CxC2 de on en.numero=de.numero 
													inner join Referencias r on r.IdReferencia=de.IdReferencia
													left join ReferenciasCompuestos rc on de.idreferencia=rc.idcompuesto
													left join Referencias r2 on rc.idreferencia=r2.idreferencia
													where en.anulado=0 and r.tipo=0 and CAST(en.fecha as date) between @inicio and @fin
													group by en.idbodega, de.lote, ISNULL(r2.idreferencia,de.idreferencia), ISNULL(r2.referencia,r.referencia), FORMAT(en.fecha, 'yyyyMM')
													UNION ALL
                                                    --SalidasInventario
                                                    select en.idbodega, de.lote, ISNULL(r2.idreferencia,de.idreferencia) idreferencia, ISNULL(r2.referencia,r.referencia) Referencia, 0 as 'NotasCreditoClientes', 0 as 'compras/entradas_mcia/devoluciones', 
                                                    0 as 'facturas/remisiones/devoluciones', 0 as 'entradas/tralsadoEntra', sum(ISNULL(de.cantidad*rc.cantidad,de.cantidad)) as 'salidas/trasladoSale', FORMAT(en.fecha, 'yyyyMM') as mes
                                                    from Salidas1 en 
                                                    inner join Salidas2 de on en.numero=de.numero 
                                                    inner join Referencias r on r.IdReferencia=de.IdReferencia
                                                    left join ReferenciasCompuestos rc on de.idreferencia=rc.idcompuesto
                                                    left join Referencias r2 on rc.idreferencia=r2.idreferencia
                                                    where en.anulado=0 and r.tipo=0 and CAST(en.fecha as date) between @inicio and @fin
                                                    group by en.idbodega, de.lote, ISNULL(r2.idreferencia,de.idreferencia), ISNULL(r2.referencia,r.referencia), FORMAT(en.fecha, 'yyyyMM')
                                                    UNION ALL
                                                    --TrasladosSalen
                                                    select en.IdBodegaOrigen as idbodega, de.loteorigen as lote, de.idreferencia, r.Referencia, 0 as 'NotasCreditoClientes', 0 as 'compras/entradas_mcia/devoluciones', 
                                                    0 as 'facturas/remisiones/devoluciones', 0 as 'entradas/tralsadoEntra', sum(de.cantidad) as 'salidas/trasladoSale', FORMAT(en.fecha, 'yyyyMM') as mes
                                                    from Traslados1 en 
                                                    inner join Traslados2 de on en.numero=de.numero 
                                                    inner join Referencias r on r.IdReferencia=de.IdReferencia
                                                    where en.anulado=0 and r.tipo=0 and CAST(en.fecha as date) between @inicio and @fin
                                                    group by en.IdBodegaOrigen, de.loteorigen, de.idreferencia, r.Referencia, FORMAT(en.fecha, 'yyyyMM')
                                                    ) Inventario
                                                    group by idbodega, ISNULL(Inventario.lote,''), idreferencia, mes");
                    // The command text matches the other two inserts except for the date test, so
                    // the parameters are attached only here.
                    adapter.SelectCommand.CommandText = strSentencia;
                    // Both dates go in as text through AddWithValue. SQL Server converts them for
                    // the comparison with the date, so they must be in a form it can read as a
                    // date.
                    adapter.SelectCommand.Parameters.AddWithValue("inicio", fechainicio);
                    adapter.SelectCommand.Parameters.AddWithValue("fin", fechafin);
                    adapter.SelectCommand.ExecuteNonQuery();
                    adapter.SelectCommand.Parameters.Clear();

                    dt.Rows.Clear();
                    dt.Columns.Clear();
                    // Month list for the walk: the latest closed month, then each month that now
                    // has open rows, sorted ascending. The delete left only closed rows and the
                    // table is not empty here, so max(mes) over cerrado=1 is not null. For
                    // example, latest closed M2 and new rows in M3 and M4 give M2, M3, M4.
                    strSentencia = @"select max(mes) as mes from  saldosbodegames where cerrado=1 
                                    union all 
                                    select mes from  saldosbodegames where cerrado=0 group by mes
                                    order by mes asc";
                    adapter.SelectCommand.CommandText = strSentencia;
                    adapter.Fill(dt);
                    adapter.SelectCommand.Parameters.Clear();

                    string anterior = "";
                    string actual = "";
                    // If the range produced no rows, the list holds only the closed month and the
                    // loop does nothing, so the only net effect is the deletion of open rows. A
                    // month without movement in the range is absent from the list. With M2 closed
                    // and rows only in M4, saldos carry from M2 straight into M4.
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        if (i != dt.Rows.Count - 1)
                        {
                            anterior = dt.Rows[i]["mes"].ToString();
                            actual = dt.Rows[i + 1]["mes"].ToString();
                            // On the first pass anterior is the latest closed month, so its
                            // closing saldos become the opening saldos of the first open month.
                            strSentencia = @"insert into  saldosbodegames(mes, idbodega, lote, idreferencia, saldoinicial, notasclientes, compras, facturas, entradas, salidas, costoponderado, costoinicial, saldofinal, cerrado)
                                                    Select @actual, PM.idbodega, PM.lote, PM.idreferencia, PM.saldofinal as SaldoInicial,0,0,0,0,0, PM.costoponderado, PM.costoponderado, PM.saldofinal, 0 from
                                                    (select mes, idbodega,  lote,  idreferencia,  saldoinicial, ISNULL(notasclientes,0) as notasclientes, compras, facturas, entradas, salidas, costoponderado, costoinicial, saldofinal, cerrado 
                                                     from  saldosbodegames where mes=@anterior) PM
                                                    left outer join 
                                                    (select * from  saldosbodegames where mes=@actual) SM
                                                    on PM.idreferencia=SM.idreferencia and PM.lote=SM.lote and PM.idbodega=SM.idbodega
                                                    where SM.idreferencia is null and PM.saldofinal<>0";
                            adapter.SelectCommand.CommandText = strSentencia;
                            adapter.SelectCommand.Parameters.AddWithValue("anterior", anterior);
                            adapter.SelectCommand.Parameters.AddWithValue("actual", actual);
                            adapter.SelectCommand.ExecuteNonQuery();
                            adapter.SelectCommand.Parameters.Clear();

                            // Same opening-saldo update as in the full rebuild branch above, with
                            // the same requirement of at most one anterior row per key.
                            strSentencia = @"update saldosbodegames
                                                                    set saldoinicial=(
													                                                                    Select SaldoAnterior from (
													                                                                    Select SM.*, ISNULL(PM.saldofinal,0) as SaldoAnterior from 
													                                                                    (select * from saldosbodegames where mes=@actual) SM
													                                                                    left join 
													                                                                    (select * from saldosbodegames where mes=@anterior) PM
													                                                                    on SM.idreferencia=PM.idreferencia and SM.lote=PM.lote and SM.idbodega=PM.idbodega
													                                                                    UNION all
													                                                                    Select SM.*, ISNULL(PM.saldofinal,0) as SaldoAnterior from 
													                                                                    (select * from saldosbodegames where mes=@anterior) PM
													                                                                    left join 
													                                                                    (select * from saldosbodegames where mes=@actual) SM
													                                                                    on PM.idreferencia=SM.idreferencia and PM.lote=SM.lote and PM.idbodega=SM.idbodega
													                                                                    WHERE SM.idreferencia is null) Saldos
													                                                                    Where Saldos.idbodega=saldosbodegames.idbodega and Saldos.idreferencia=saldosbodegames.idreferencia and Saldos.lote=saldosbodegames.lote and Saldos.mes=saldosbodegames.mes
													                                                                      )
                                                                    WHERE EXISTS      (
													                                                                    Select * from (
													                                                                    Select SM.*, ISNULL(PM.saldofinal,0) as SaldoAnterior from 
													                                                                    (select * from saldosbodegames where mes=@actual) SM
													                                                                    left join 
													                                                                    (select * from saldosbodegames where mes=@anterior) PM
													                                                                    on SM.idreferencia=PM.idreferencia and SM.lote=PM.lote and SM.idbodega=PM.idbodega
													                                                                    UNION all
													                                                                    Select SM.*, ISNULL(PM.saldofinal,0) as SaldoAnterior from 
													                                                                    (select * from saldosbodegames where mes=@anterior) PM
													                                                                    left join 
													                                                                    (select * from saldosbodegames where mes=@actual) SM
													                                                                    on PM.idreferencia=SM.idreferencia and PM.lote=SM.lote and PM.idbodega=SM.idbodega
													                                                                    WHERE SM.idreferencia is null) Saldos
													                                                                    Where Saldos.idbodega=saldosbodegames.idbodega and Saldos.idreferencia=saldosbodegames.idreferencia and Saldos.mes=saldosbodegames.mes
													                                                                      );";
                            adapter.SelectCommand.CommandText = strSentencia;
                            adapter.SelectCommand.Parameters.AddWithValue("anterior", anterior);
                            adapter.SelectCommand.Parameters.AddWithValue("actual", actual);
                            adapter.SelectCommand.ExecuteNonQuery();
                            adapter.SelectCommand.Parameters.Clear();

                            // Closing saldo for actual: the freshly written opening saldo plus the
                            // range's movements.
                            strSentencia = @"update  saldosbodegames
                                                            set saldofinal=saldoinicial+compras+entradas-salidas-Facturas + ISNULL(notasclientes,0)
                                                            where mes=@actual ";
                            adapter.SelectCommand.CommandText = strSentencia;
                            adapter.SelectCommand.Parameters.AddWithValue("actual", actual);
                            adapter.SelectCommand.ExecuteNonQuery();
                            adapter.SelectCommand.Parameters.Clear();

                            // On the first pass, anterior is already closed and setting cerrado=1
                            // again changes nothing. On later passes, this closes the open months
                            // in order, leaving only the last one open.
                            strSentencia = @"update saldosbodegames
                                                                set cerrado=1
                                                                where mes=@anterior ";
                            adapter.SelectCommand.CommandText = strSentencia;
                            adapter.SelectCommand.Parameters.AddWithValue("anterior", anterior);
                            adapter.SelectCommand.ExecuteNonQuery();
                            adapter.SelectCommand.Parameters.Clear();

                        }
                    }

                }
                // Commits the delete, the inserts and all the updates together.
                transaction.Commit();

                return "OK";
            }
            catch (Exception e)
            {
                // Rolling back here also restores the open rows removed by the initial delete.
                if (transaction != null) transaction.Rollback();
                throw new Exception(e.Message, e.InnerException);
            }
            finally
            {
                // Same cleanup as in recalcularinventariomes.
                if (connection.State == ConnectionState.Open) connection.Close();
                connection.Dispose();
                adapter.Dispose();
                if (transaction != null) transaction.Dispose();
                dt.Dispose();
            }
        }
        /// <summary>
        /// Returns one row per stored key of month mes: that month's saldoinicial plus the
        /// quantities moved by documents dated from fechainicio to fechafin. Nothing is written.
        /// mes chooses which stored opening saldos are used. The date range is applied
        /// independently and is not checked against mes.
        /// </summary>
        public static DataTable consultarinformefecha(string fechainicio, string fechafin, string mes)
        {
            clsAccesoDatos Ado = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {


                string strSentencia = "";

                // Reads SaldosBodegaMes, left-joined to the same per-month movement totals the
                // recalculation methods insert, restricted here to the date range. Inv is matched
                // on idbodega, idreferencia and lote but not on mes. A range spanning two months
                // can therefore return two rows for one key, one per month of movement. Keys
                // without movement keep their saldoinicial and get zeros through ISNULL.
                strSentencia = @"Select sbm.idbodega, sbm.lote, sbm.mes, sbm.idreferencia, 
       (select Referencia from Referencias where idreferencia=sbm.idreferencia) as Referencia,
       (select Grupo from Referencias r inner join Grupos g on r.idgrupo=g.idgrupo where idreferencia=sbm.idreferencia) as Familia, 
       sbm.saldoinicial, 
       ISNULL(Inv.compras,0) as compras, 
       ISNULL(Inv.entradas,0) as entradas, 
       ISNULL(Inv.facturas,0) as facturas, 
       ISNULL(Inv.salidas,0) as salidas, 
       ISNULL(Inv.NotasClientes,0) as NotasClientes,
       cast(ISNULL(sbm.saldoinicial,0)+ISNULL(Inv.compras,0)+ISNULL(Inv.entradas,0)-ISNULL(Inv.facturas,0)-ISNULL(Inv.salidas,0)+ISNULL(Inv.NotasClientes,0) as decimal(20,5)) as SaldoFecha,
       (select costo from Referencias where idreferencia=sbm.idreferencia) as costoponderado
from SaldosBodegaMes sbm 
left outer join
(
    select mes, rtrim(ltrim(Inventario.idbodega)) as idbodega, 
           rtrim(ltrim(ISNULL(Inventario.lote,''))) as lote, 
           rtrim(ltrim(Inventario.idreferencia)) as idreferencia, 
           0 as SaldoInicial,
           ISNULL(sum([compras/entradas_mcia/devoluciones]),0) as 'compras', 
           ISNULL(sum([facturas/remisiones/devoluciones]),0) as 'facturas',
           ISNULL(sum([entradas/tralsadoEntra]),0) as 'entradas', 
           ISNULL(sum([salidas/trasladoSale]),0) as 'salidas',
           ISNULL(sum([NotasCreditoClientes]),0) as 'NotasClientes',
           0 as costoponderado, 
           0 as costoinicial,
           ISNULL(sum([compras/entradas_mcia/devoluciones]),0)+ISNULL(sum([entradas/tralsadoEntra]),0)-ISNULL(sum([facturas/remisiones/devoluciones]),0)-ISNULL(sum([salidas/trasladoSale]),0)+ISNULL(sum([NotasCreditoClientes]),0) as SaldoFinal, 
           0 as cerrado
    from
    (
        --Compras
        select en.idbodega, de.lote, de.idreferencia, r.Referencia, 
               0 as 'NotasCreditoClientes', 
               sum(de.cantidad) as 'compras/entradas_mcia/devoluciones', 
               0 as 'facturas/remisiones/devoluciones', 
               0 as 'entradas/tralsadoEntra', 
               0 as 'salidas/trasladoSale', 
               FORMAT(en.fecha, 'yyyyMM') as mes
        from Compras1 en 
        inner join compras2 de on en.numero=de.numero 
        inner join Referencias r on r.IdReferencia=de.IdReferencia
        where en.anulado=0 and r.tipo=0 and CAST(en.fecha AS DATE) between @inicio and @fin
        group by en.idbodega, de.lote, de.idreferencia, r.Referencia, FORMAT(en.fecha, 'yyyyMM')
        
        UNION ALL
        
        --Ventas
        select en.idbodega, de.lote, 
               ISNULL(r2.idreferencia,de.idreferencia), 
               ISNULL(r2.referencia,r.referencia), 
               0 as 'NotasCreditoClientes', 
               0 as 'compras/entradas_mcia/devoluciones', 
               sum(ISNULL(de.cantidad*rc.cantidad,de.cantidad)) as 'facturas/remisiones/devoluciones', 
               0 as 'entradas/tralsadoEntra', 
               0 as 'salidas/trasladoSale', 
               FORMAT(en.fecha, 'yyyyMM') as mes
        from Facturas1 en 
        inner join Facturas2 de on en.numero=de.numero 
        inner join Referencias r on r.IdReferencia=de.IdReferencia
        left join ReferenciasCompuestos rc on de.idreferencia=rc.idcompuesto
        left join Referencias r2 on rc.idreferencia=r2.idreferencia
        where en.anulado=0 and r.tipo=0 and CAST(en.fecha AS DATE) between @inicio and @fin
        group by en.idbodega, de.lote, ISNULL(r2.idreferencia,de.idreferencia), ISNULL(r2.referencia,r.referencia), FORMAT(en.fecha, 'yyyyMM')
        
        UNION ALL
        
        --EntradasInventario
        select en.idbodega, de.lote, de.idreferencia, r.Referencia, 
               0 as 'NotasCreditoClientes', 
               0 as 'compras/entradas_mcia/devoluciones', 
               0 as 'facturas/remisiones/devoluciones', 
               sum(de.cantidad) as 'entradas/tralsadoEntra', 
               0 as 'salidas/trasladoSale', 
               FORMAT(en.fecha, 'yyyyMM') as mes
        from Entradas1 en 
        inner join Entradas2 de on en.numero=de.numero 
        inner join Referencias r on r.IdReferencia=de.IdReferencia
        where en.anulado=0 and r.tipo=0 and CAST(en.fecha AS DATE) between @inicio and @fin
        group by en.idbodega, de.lote, de.idreferencia, r.Referencia, FORMAT(en.fecha, 'yyyyMM')
        
        UNION ALL
        
        --TrasladosIngresan
        select en.idbodegaDestino as idbodega, de.lotedestino as lote, 
               de.idreferencia, r.Referencia, 
               0 as 'NotasCreditoClientes', 
               0 as 'compras/entradas_mcia/devoluciones', 
               0 as 'facturas/remisiones/devoluciones', 
               sum(de.cantidad) as 'entradas/tralsadoEntra', 
               0 as 'salidas/trasladoSale', 
               FORMAT(en.fecha, 'yyyyMM') as mes
        from Traslados1 en 
        inner join Traslados2 de on en.numero=de.numero 
        inner join Referencias r on r.IdReferencia=de.IdReferencia
        where en.anulado=0 and r.tipo=0 and CAST(en.fecha AS DATE) between @inicio and @fin
        group by en.idbodegaDestino, de.lotedestino, de.idreferencia, r.Referencia, FORMAT(en.fecha, 'yyyyMM')
        
        UNION ALL
        
        --Notas credito con productos
        select en.idbodega, de.lote, 
               ISNULL(r2.idreferencia,de.idreferencia), 
               ISNULL(r2.referencia,r.referencia), 
               sum(ISNULL(de.cantidad*rc.cantidad,de.cantidad)) as 'NotasCreditoClientes', 
               0 as 'compras/entradas_mcia/devoluciones', 
               0 as 'facturas/remisiones/devoluciones', 
               0 as 'entradas/tralsadoEntra', 
               0 as 'salidas/trasladoSale', 
               FORMAT(en.fecha, 'yyyyMM') as mes
        from Notas_CxC1 en 
        inner join Notas_CxC2 de on en.numero=de.numero 
        inner join Referencias r on r.IdReferencia=de.IdReferencia
        left join ReferenciasCompuestos rc on de.idreferencia=rc.idcompuesto
        left join Referencias r2 on rc.idreferencia=r2.idreferencia
        where en.anulado=0 and r.tipo=0 and CAST(en.fecha AS DATE) between @inicio and @fin
        group by en.idbodega, de.lote, ISNULL(r2.idreferencia,de.idreferencia), ISNULL(r2.referencia,r.referencia), FORMAT(en.fecha, 'yyyyMM')
        
        UNION ALL
        
        --SalidasInventario
        select en.idbodega, de.lote, 
               ISNULL(r2.idreferencia,de.idreferencia), 
               ISNULL(r2.referencia,r.referencia), 
               0 as 'NotasCreditoClientes', 
               0 as 'compras/entradas_mcia/devoluciones', 
               0 as 'facturas/remisiones/devoluciones', 
               0 as 'entradas/tralsadoEntra', 
               sum(ISNULL(de.cantidad*rc.cantidad,de.cantidad)) as 'salidas/trasladoSale', 
               FORMAT(en.fecha, 'yyyyMM') as mes
        from Salidas1 en 
        inner join Salidas2 de on en.numero=de.numero 
        inner join Referencias r on r.IdReferencia=de.IdReferencia
        left join ReferenciasCompuestos rc on de.idreferencia=rc.idcompuesto
        left join Referencias r2 on rc.idreferencia=r2.idreferencia
        where en.anulado=0 and r.tipo=0 and CAST(en.fecha AS DATE) between @inicio and @fin
        group by en.idbodega, de.lote, ISNULL(r2.idreferencia,de.idreferencia), ISNULL(r2.referencia,r.referencia), FORMAT(en.fecha, 'yyyyMM')
        
        UNION ALL
        
        --TrasladosSalen
        select en.IdBodegaOrigen as idbodega, de.loteorigen as lote, 
               de.idreferencia, r.Referencia, 
               0 as 'NotasCreditoClientes', 
               0 as 'compras/entradas_mcia/devoluciones', 
               0 as 'facturas/remisiones/devoluciones', 
               0 as 'entradas/tralsadoEntra', 
               sum(de.cantidad) as 'salidas/trasladoSale', 
               FORMAT(en.fecha, 'yyyyMM') as mes
        from Traslados1 en 
        inner join Traslados2 de on en.numero=de.numero 
        inner join Referencias r on r.IdReferencia=de.IdReferencia
        where en.anulado=0 and r.tipo=0 and CAST(en.fecha AS DATE) between @inicio and @fin
        group by en.IdBodegaOrigen, de.loteorigen, de.idreferencia, r.Referencia, FORMAT(en.fecha, 'yyyyMM')
    ) Inventario
    group by idbodega, ISNULL(Inventario.lote,''), idreferencia, mes
) Inv on Inv.idbodega=sbm.idbodega 
    and sbm.idreferencia=Inv.idreferencia 
    and sbm.lote=Inv.lote
where sbm.mes=@mes";

                // SaldoFecha = saldoinicial + compras + entradas - facturas - salidas +
                // NotasClientes, cast to decimal(20,5). For example, an opening 10 with 4 bought
                // and 6 invoiced in the range gives 8.00000. Referencia, Familia (the Grupo linked
                // through idgrupo) and costoponderado (Referencias.costo) come from per-row
                // subqueries, not from the stored cost columns.
                dt = Ado.EjecutarQry(strSentencia, new SqlParameter("inicio", fechainicio),new SqlParameter("fin",fechafin),new SqlParameter("mes",mes));
                return dt;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e.InnerException);
            }
            finally
            {
                // Runs after the return value has been taken, whether the query succeeded or
                // threw.
                dt.Dispose();
                Ado.Dispose();
            }
        }
    }
}
