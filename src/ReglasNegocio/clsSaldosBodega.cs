/*
 * Reads and changes per-warehouse stock balances held in the SaldosBodega table, where a row's
 * balance is saldoinicial + compras + entradas - ventas - salidas. The query methods sum that
 * expression for an item, warehouse, lot and Mes key, list the lots that still hold stock in
 * lot-date order, or build a costed report. The mover and returner methods add or subtract a
 * quantity in one movement column; for a composite item whose clsReferencias.manejaInventario
 * check is true, they write to each component row instead. Methods that take a SqlDataAdapter run
 * on the caller's SelectCommand and clear its parameters once a command has run, while the others
 * work through a clsAccesoDatos or connection created inside the call. Wherever a method filters
 * or writes by Mes without taking Mes as an argument, it uses the first six characters of
 * drarolorLogin.Mes.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Configuration;
using SELRAZO.AccesoDatos;
using SELRAZO.Formularios;

namespace SELRAZO.ReglasNegocio
{
    /// <summary>
    /// Every member is static, so the class keeps no instance state of its own. The only shared
    /// state is the caller's SqlDataAdapter, where one is passed, and the values read from
    /// drarolorLogin.
    /// </summary>
    class clsSaldosBodega
    {
        public enum enmtipoSaldo
        {
            Ventas,
            Compras,
            Entradas,
            Salidas, 
        }

        /// <summary>
        /// Returns the stock of one item in one warehouse and lot for the login Mes. It runs on the
        /// caller's adapter, so Fill uses whatever connection and transaction the caller set on
        /// that SelectCommand. The CommandText the caller had there is overwritten.
        /// </summary>
        public static decimal ConsultarSaldosBodega(string IdReferencia, string IdBodega, string Lote, SqlDataAdapter sqlAdapt)
        {
            DataTable TablaI = new DataTable();
            try
            {
                // SUM adds the balance of every matching row; with no match SUM gives NULL, ISNULL
                // turns that into 0, and ROUND keeps 3 decimals. Example: a row with saldoinicial
                // 10, ventas 3, Salidas 1, compras 5 and entradas 2 gives 10-3-1+5+2 = 13.000.
                // Through ISNULL(lote,''), rows whose lot is NULL compare as an empty string, so
                // an empty Lote argument selects them.
                string q = string.Format(@"SELECT ROUND(ISNULL(SUM(saldoinicial - ventas - Salidas + compras + entradas), 0), 3) AS saldo
                                                            FROM SaldosBodega
                                                            WHERE Mes = @mes 
                                                                AND IdBodega = @idbodega 
                                                                AND IdReferencia = @idreferencia 
                                                                AND ISNULL(lote, '') = @lote");
                sqlAdapt.SelectCommand.CommandText = q;
                // Substring(0, 6) throws ArgumentOutOfRangeException when drarolorLogin.Mes is
                // shorter than six characters.
                sqlAdapt.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idbodega", IdBodega);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idreferencia", IdReferencia);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("lote", Lote);
                sqlAdapt.Fill(TablaI);
                // Clearing after Fill means the next command built on this shared adapter starts
                // from an empty parameter list.
                sqlAdapt.SelectCommand.Parameters.Clear();

                decimal saldo = 0;
                // An aggregate without GROUP BY returns exactly one row, so the Rows.Count check
                // only guards the parse. decimal.Parse reads the value's text form in the current
                // culture, the same culture ToString used to write it.
                if (TablaI.Rows.Count > 0) saldo = decimal.Parse(TablaI.Rows[0]["saldo"].ToString());
                // This second rounding uses the place count in drarolorLogin.NumDecimalInventario
                // and Math.Round's default round-half-to-even. Example: 12.346 with "2" gives
                // 12.35, and 2.125 with "2" gives 2.12. A non-numeric setting makes int.Parse
                // throw, which reaches the catch below.
                saldo = Math.Round(saldo, int.Parse(drarolorLogin.NumDecimalInventario));
                return saldo;
            }
            catch (Exception exc)
            {
                // Callers get a new plain Exception that carries the original message and the
                // original's inner exception, not the caught exception itself. A catch for
                // SqlException or any other specific type will not match what leaves this method.
                throw new Exception(exc.Message, exc.InnerException);
            }
            finally
            {
                // Only the local table is disposed; the adapter belongs to the caller and is left
                // as it is.
                TablaI.Dispose();
            }
        }


        /// <summary>
        /// Uses the same query and rounding as the adapter overload, but runs it through a
        /// clsAccesoDatos created here and disposed in finally, rather than through a caller's
        /// adapter.
        /// </summary>
        public static decimal ConsultarSaldosBodega(string IdReferencia, string IdBodega, string Lote)
        {
            DataTable TablaI = new DataTable();
            clsAccesoDatos objetoConectarBd = new clsAccesoDatos();

            try
            {
                string q = string.Format(@"select round(ISNULL(SUM(saldoinicial-ventas-Salidas+compras+entradas),0),3) as saldo
                                                               from SaldosBodega
                                                               where Mes=@mes 
                                                                    AND IdBodega=@idbodega 
                                                                    AND IdReferencia=@idreferencia 
                                                                    AND ISNULL(lote,'')=@lote ");

                // The four values go to EjecutarQry as SqlParameter objects. TablaI is replaced by
                // the table EjecutarQry returns, and that returned table is the one disposed in
                // finally.
                TablaI = objetoConectarBd.EjecutarQry(q, new SqlParameter("mes", drarolorLogin.Mes.Substring(0, 6)),
                                                                new SqlParameter("idbodega", IdBodega),
                                                                new SqlParameter("idreferencia", IdReferencia),
                                                                new SqlParameter("lote", Lote));
                decimal saldo = 0;
                // Gives 0 when no row comes back; otherwise the SQL value is rounded again to
                // NumDecimalInventario places, as in the adapter overload.
                if (TablaI.Rows.Count > 0) saldo = decimal.Parse(TablaI.Rows[0]["saldo"].ToString());
                saldo = Math.Round(saldo, int.Parse(drarolorLogin.NumDecimalInventario));
                return saldo;
            }
            catch (Exception exc)
            {
                throw new Exception(exc.Message, exc.InnerException);
            }
            finally
            {
                TablaI.Dispose();
                // The finally block disposes the clsAccesoDatos after both success and failure.
                objetoConectarBd.Dispose();
            }
        }

        /// <summary>
        /// Returns one item's stock in one warehouse across every lot and every Mes row, because
        /// the WHERE has no Mes or lote condition. Example: two rows with balances 5 and 7 under
        /// different Mes values give 12.
        /// </summary>
        public static decimal ConsultarSaldoReferencia(string IdReferencia, string IdBodega)
        {
            DataTable TablaI = new DataTable();
            clsAccesoDatos objetoConectarBd = new clsAccesoDatos();

            try
            {
                string q = string.Format(@"select round(ISNULL(SUM(saldoinicial-ventas-Salidas+compras+entradas),0),3) as saldo
                                                               from SaldosBodega
                                                               where  IdBodega=@idbodega 
                                                                    AND IdReferencia=@idreferencia ");

                TablaI = objetoConectarBd.EjecutarQry(q, new SqlParameter("idbodega", IdBodega),
                                                                new SqlParameter("idreferencia", IdReferencia));
                decimal saldo = 0;
                // The ternary reads an empty text form, such as that of a DBNull cell, as "0"
                // before decimal.Parse, so that case yields zero instead of a FormatException.
                if (TablaI.Rows.Count > 0) saldo = decimal.Parse(TablaI.Rows[0]["saldo"].ToString()==""?"0":TablaI.Rows[0]["saldo"].ToString());
                saldo = Math.Round(saldo, int.Parse(drarolorLogin.NumDecimalInventario));
                return saldo;
            }
            catch (Exception exc)
            {
                throw new Exception(exc.Message, exc.InnerException);
            }
            finally
            {
                TablaI.Dispose();
                objetoConectarBd.Dispose();
            }
        }

        /// <summary>
        /// Lists the lots of one item in one warehouse for the given Mes whose balance is above
        /// zero, with columns Lote, Fecha, IdReferencia and Saldo. parametodolote picks the order:
        /// "N", "F" and the empty string sort by lot date oldest first, and "L" sorts newest first.
        /// Any other value returns the empty table created above, with no query run.
        /// </summary>
        public static DataTable SeleccionarInventarioBodegaLotes(string IdReferencia, string Mes, string IdBodega, string parametodolote)
        {
            clsAccesoDatos objetoConectarBd = new clsAccesoDatos();
            DataTable TablaI = new DataTable();
            try
            {
                switch (parametodolote)
                {
                    case "N":
                    case "":
                    case "F":
                        // The joins are outer, but the WHERE conditions on sb columns drop
                        // references that have no SaldosBodega row. A lot missing from lotes still
                        // appears, with NULL Lote and Fecha, and SQL Server sorts such NULL dates
                        // first in ascending order. Mes here is the caller's argument, cut to its
                        // first six characters. Example: lots with balances 4, 0 and -2 leave only
                        // the lot with 4.
                        TablaI = objetoConectarBd.EjecutarQry(@" select L.Lote, L.Fecha, r.IdReferencia, sb.saldoinicial+sb.compras+sb.entradas-sb.ventas-sb.salidas Saldo
					                                                        from Referencias r 
					                                                        left outer join saldosbodega sb on sb.idreferencia=r.idreferencia  
					                                                        left outer join lotes l on l.lote=sb.lote 
					                                                        where r.IdReferencia=@idreferencia  AND sb.IdBodega=@idbodega AND sb.Mes=@mes AND sb.saldoinicial+sb.compras+sb.entradas-sb.ventas-sb.salidas > 0
					                                                        order by l.fecha ASC	 ",
                                                                    new SqlParameter("mes", Mes.Substring(0, 6)),
                                                                    new SqlParameter("idbodega", IdBodega),
                                                                    new SqlParameter("idreferencia", IdReferencia));
                        break;

                    // Same query with the order reversed, so the lot with the latest date comes
                    // first and NULL dates come last.
                    case "L":
                        TablaI = objetoConectarBd.EjecutarQry(@" select L.Lote, L.Fecha, r.IdReferencia, sb.saldoinicial+sb.compras+sb.entradas-sb.ventas-sb.salidas  as Saldo                     
                                                                            from  Referencias r 
                                                                            left outer join  saldosbodega sb on sb.idreferencia=r.idreferencia  
                                                                            left outer join  lotes l on l.lote=sb.lote 
                                                                            where r.IdReferencia=@idreferencia  AND sb.IdBodega=@idbodega AND sb.Mes=@mes AND sb.saldoinicial+sb.compras+sb.entradas-sb.ventas-sb.salidas > 0
                                                                            order by l.fecha desc ",
                                                                new SqlParameter("mes", Mes.Substring(0, 6)),
                                                                new SqlParameter("idbodega", IdBodega),
                                                                new SqlParameter("idreferencia", IdReferencia));
                        break;
                }
                return TablaI;
            }
            catch (Exception exc)
            {
                throw new Exception(exc.Message, exc.InnerException);
            }
            finally
            {
                objetoConectarBd.Dispose();
                TablaI.Dispose();
            }
        }

        /// <summary>
        /// Adds paracantidad to one movement column of SaldosBodega for the login Mes. A
        /// non-product returns without writing, and a simple item updates its own row. A composite
        /// for which clsReferencias.manejaInventario is false updates its own row, and any other
        /// composite updates each component row instead. Each write runs through ExecuteNonQuery on
        /// parasqladapt.SelectCommand, so the caller must already have opened that command's
        /// connection and set any transaction on it.
        /// </summary>
        public static void moversaldosinventario(string paraidbodega, string paraidreferencia, string paralote, decimal paracantidad,
            enmtipoSaldo paratiposaldo, SqlDataAdapter parasqladapt, DateTime parafecha)
        {
            DataTable tablaCompuestos= new DataTable();

            try
            {
                // When EsProducto is false the method returns before any SQL text is set, and
                // SaldosBodega is left untouched.
                if (!clsReferencias.EsProducto(paraidreferencia, parasqladapt)) return;
                bool esCompuesto = clsReferencias.esCompuesto(paraidreferencia, parasqladapt);


                if (esCompuesto == false)
                {
                    // This UPDATE is filtered by Mes, so it adds only to the login month's row for
                    // that warehouse, item and lot.
                    parasqladapt.SelectCommand.CommandText = string.Format(@"update SaldosBodega
	                                                                            set {0}={0}+@cantidad
	                                                                            where  Mes=@mes AND IdBodega=@idbodega
		                                                                            AND IdReferencia=@idreferencia 
                                                                                    AND ISNULL(lote,'')=@lote ;

                                                                                    insert into SaldosBodega(idbodega, mes, idreferencia, saldoinicial, ventas, compras, entradas, salidas, costoponderado, lote)", paratiposaldo);

                    
                    // The switch appends the SELECT that feeds the INSERT. It puts @cantidad in
                    // the slot that matches paratiposaldo and 0 everywhere else, so a first
                    // movement creates a row with saldoinicial 0 and costoponderado 0. Example:
                    // Salidas of 3 with no row yet inserts 0,0,0,0,3,0 in the saldoinicial to
                    // costoponderado slots, a balance of -3.
                    switch (paratiposaldo)
                    {
                        case enmtipoSaldo.Ventas:
                            parasqladapt.SelectCommand.CommandText += @"select @idbodega, @mes, @idreferencia, 0, @cantidad, 0, 0, 0, 0, @lote
                                                                             where NOT EXISTS(select IdBodega from SaldosBodega where Mes=@mes AND IdBodega=@idbodega AND IdReferencia=@idreferencia  AND ISNULL(lote,'')=@lote );";
                            break;
                        case enmtipoSaldo.Compras:
                            // NOT EXISTS inserts a row only when the UPDATE found none, so the
                            // quantity is never counted twice. This check is limited to the same
                            // Mes as the UPDATE.
                            parasqladapt.SelectCommand.CommandText += @"select @idbodega, @mes, @idreferencia, 0, 0, @cantidad, 0, 0, 0, @lote
                                                                             where NOT EXISTS(select IdBodega from SaldosBodega where Mes=@mes AND IdBodega=@idbodega AND IdReferencia=@idreferencia  AND ISNULL(lote,'')=@lote );";
                            break;
                        case enmtipoSaldo.Entradas:
                            parasqladapt.SelectCommand.CommandText += @"select @idbodega, @mes, @idreferencia, 0, 0, 0, @cantidad, 0, 0, @lote
                                                                             where NOT EXISTS(select IdBodega from SaldosBodega where Mes=@mes AND IdBodega=@idbodega AND IdReferencia=@idreferencia  AND ISNULL(lote,'')=@lote );";
                            break;
                        case enmtipoSaldo.Salidas:
                            parasqladapt.SelectCommand.CommandText += @"select @idbodega, @mes, @idreferencia, 0, 0, 0, 0, @cantidad, 0, @lote
                                                                             where NOT EXISTS(select IdBodega from SaldosBodega where Mes=@mes AND IdBodega=@idbodega AND IdReferencia=@idreferencia  AND ISNULL(lote,'')=@lote );";
                            break;
                    }

                    // The parameters are attached after the text is complete. The same @mes,
                    // @idbodega, @idreferencia and @lote values serve both the UPDATE and the NOT
                    // EXISTS check, so both statements point at the same row key.
                    parasqladapt.SelectCommand.Parameters.AddWithValue("idbodega", paraidbodega);
                    parasqladapt.SelectCommand.Parameters.AddWithValue("idreferencia", paraidreferencia);
                    parasqladapt.SelectCommand.Parameters.AddWithValue("lote", paralote);
                    parasqladapt.SelectCommand.Parameters.AddWithValue("cantidad", paracantidad);
                    parasqladapt.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                    // ExecuteNonQuery sends the UPDATE and the conditional INSERT as one batch.
                    // This branch leaves its parameters in place for the Clear in finally to
                    // remove.
                    parasqladapt.SelectCommand.ExecuteNonQuery();
                }
                else
                {
                    // This branch writes the same SQL as the simple-item branch, against the
                    // composite's own IdReferencia and paralote.
                    if (!clsReferencias.manejaInventario(paraidreferencia, parasqladapt)) //si no maneja inventario entonces afecta solo la compuesta
                    {
                        parasqladapt.SelectCommand.CommandText = string.Format(@" update SaldosBodega
	                                                                                    set {0}={0}+@cantidad
	                                                                                    where Mes=@mes
		                                                                                    AND IdBodega=@idbodega
		                                                                                    AND IdReferencia=@idreferencia 
                                                                                            AND ISNULL(lote,'')=@lote ;

                                                                                    insert into SaldosBodega(idbodega, mes, idreferencia, saldoinicial, ventas, compras, entradas, salidas, costoponderado, lote)", paratiposaldo);
                        switch (paratiposaldo)
                        {
                            case enmtipoSaldo.Ventas:
                                parasqladapt.SelectCommand.CommandText += @"select @idbodega, @mes, @idreferencia, 0, @cantidad, 0, 0, 0, 0, @lote
                                                                             where NOT EXISTS(select IdBodega from SaldosBodega where Mes=@mes AND IdBodega=@idbodega AND IdReferencia=@idreferencia  AND ISNULL(lote,'')=@lote );";
                                break;
                            case enmtipoSaldo.Compras:
                                parasqladapt.SelectCommand.CommandText += @"select @idbodega, @mes, @idreferencia, 0, 0, @cantidad, 0, 0, 0, @lote
                                                                             where NOT EXISTS(select IdBodega from SaldosBodega where Mes=@mes AND IdBodega=@idbodega AND IdReferencia=@idreferencia  AND ISNULL(lote,'')=@lote );";
                                break;
                            case enmtipoSaldo.Entradas:
                                parasqladapt.SelectCommand.CommandText += @"select @idbodega, @mes, @idreferencia, 0, 0, 0, @cantidad, 0, 0, @lote
                                                                             where NOT EXISTS(select IdBodega from SaldosBodega where Mes=@mes AND IdBodega=@idbodega AND IdReferencia=@idreferencia  AND ISNULL(lote,'')=@lote );";
                                break;
                            case enmtipoSaldo.Salidas:
                                parasqladapt.SelectCommand.CommandText += @"select @idbodega, @mes, @idreferencia, 0, 0, 0, 0, @cantidad, 0, @lote
                                                                             where NOT EXISTS(select IdBodega from SaldosBodega where Mes=@mes AND IdBodega=@idbodega AND IdReferencia=@idreferencia  AND ISNULL(lote,'')=@lote );";
                                break;
                        }

                        parasqladapt.SelectCommand.Parameters.AddWithValue("idbodega", paraidbodega);
                        parasqladapt.SelectCommand.Parameters.AddWithValue("idreferencia", paraidreferencia);
                        parasqladapt.SelectCommand.Parameters.AddWithValue("lote", paralote);
                        parasqladapt.SelectCommand.Parameters.AddWithValue("cantidad", paracantidad);
                        parasqladapt.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                        parasqladapt.SelectCommand.ExecuteNonQuery();
                        parasqladapt.SelectCommand.Parameters.Clear();
                    }
                    else
                    {
                        // Each returned row is written as its own movement, using that row's
                        // IdReferencia, lote and Cantidad; an empty table writes nothing.
                        tablaCompuestos= clsProduccionCompuestos.SeleccionarReferenciaCompuesto(paraidreferencia, paraidbodega, parasqladapt);
                        for (int i = 0; i < tablaCompuestos.Rows.Count; i++)
                        {
                            // CommandText is reset by assignment on each pass because the switch
                            // below appends to it; without the reset a second INSERT would be
                            // stacked onto the previous text.
                            parasqladapt.SelectCommand.CommandText = string.Format(@"update SaldosBodega
	                                                                                    set {0}={0}+@cantidad
	                                                                                    where Mes=@mes
		                                                                                    AND IdBodega=@idbodega
		                                                                                    AND IdReferencia=@idreferencia 
                                                                                            AND ISNULL(lote,'')=@lote ;

                                                                                        insert into SaldosBodega(idbodega, mes, idreferencia, saldoinicial, ventas, compras, entradas, salidas, costoponderado, lote)", paratiposaldo);
                            switch (paratiposaldo)
                            {
                                case enmtipoSaldo.Ventas:
                                    parasqladapt.SelectCommand.CommandText += @"select @idbodega, @mes, @idreferencia, 0, @cantidad, 0, 0, 0, 0, @lote
                                                                             where NOT EXISTS(select IdBodega from SaldosBodega where Mes=@mes AND IdBodega=@idbodega AND IdReferencia=@idreferencia  AND ISNULL(lote,'')=@lote );";
                                    break;
                                case enmtipoSaldo.Compras:
                                    parasqladapt.SelectCommand.CommandText += @"select @idbodega, @mes, @idreferencia, 0, 0, @cantidad, 0, 0, 0, @lote
                                                                             where NOT EXISTS(select IdBodega from SaldosBodega where Mes=@mes AND IdBodega=@idbodega AND IdReferencia=@idreferencia  AND ISNULL(lote,'')=@lote );";
                                    break;
                                case enmtipoSaldo.Entradas:
                                    parasqladapt.SelectCommand.CommandText += @"select @idbodega, @mes, @idreferencia, 0, 0, 0, @cantidad, 0, 0, @lote
                                                                             where NOT EXISTS(select IdBodega from SaldosBodega where Mes=@mes AND IdBodega=@idbodega AND IdReferencia=@idreferencia  AND ISNULL(lote,'')=@lote );";
                                    break;
                                case enmtipoSaldo.Salidas:
                                    parasqladapt.SelectCommand.CommandText += @"select @idbodega, @mes, @idreferencia, 0, 0, 0, 0, @cantidad, 0, @lote
                                                                                where NOT EXISTS(select IdBodega from SaldosBodega where Mes=@mes AND IdBodega=@idbodega AND IdReferencia=@idreferencia  AND ISNULL(lote,'')=@lote );";
                                    break;
                            }

                            parasqladapt.SelectCommand.Parameters.AddWithValue("idbodega", paraidbodega);
                            parasqladapt.SelectCommand.Parameters.AddWithValue("idreferencia", tablaCompuestos.Rows[i]["IdReferencia"].ToString());
                            // The row's own lot is used here, not paralote, so the composite's lot
                            // plays no part in component writes.
                            parasqladapt.SelectCommand.Parameters.AddWithValue("lote", tablaCompuestos.Rows[i]["lote"].ToString());
                            // The component quantity is paracantidad times the row's Cantidad,
                            // which decimal.Parse reads in the current culture. Example: selling 2
                            // of a composite whose row has Cantidad 3 adds 6 to that component's
                            // Ventas.
                            parasqladapt.SelectCommand.Parameters.AddWithValue("cantidad", paracantidad * decimal.Parse(tablaCompuestos.Rows[i]["Cantidad"].ToString()));
                            parasqladapt.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                            parasqladapt.SelectCommand.ExecuteNonQuery();
                            // Clearing inside the loop lets the next component add the same
                            // parameter names to an empty list.
                            parasqladapt.SelectCommand.Parameters.Clear();
                        }
                    }
                }
            }

            catch (Exception e)
            {
                throw new Exception(e.Message, e.InnerException);
            }
            finally
            {
                // Because this runs in finally, the shared command's parameters are cleared after
                // success, after failure and after the early return for non-products.
                tablaCompuestos.Dispose();
                parasqladapt.SelectCommand.Parameters.Clear();
            }
        }

        public static void devuelvesaldosinventario(string paraidbodega, string paraidreferencia, string paralote, decimal paracantidad,
            enmtipoSaldo paratiposaldo, SqlDataAdapter parasqladapt, DateTime parafecha)
        {
            DataTable tablaCompuestos= new DataTable();

            try
            {
                if (!clsReferencias.EsProducto(paraidreferencia, parasqladapt)) return;
                bool esCompuesto = clsReferencias.esCompuesto(paraidreferencia, parasqladapt);


                if (esCompuesto == false)
                {
                    // As in moversaldosinventario, this UPDATE is filtered by Mes.
                    parasqladapt.SelectCommand.CommandText = string.Format(@"update SaldosBodega
	                                                                                set {0}={0}-@cantidad
	                                                                                where  Mes=@mes AND IdBodega=@idbodega
		                                                                                AND IdReferencia=@idreferencia 
                                                                                        AND ISNULL(lote,'')=@lote ;
                                                                                 
                                                                                    insert into SaldosBodega(idbodega, mes, idreferencia, saldoinicial, ventas, compras, entradas, salidas, costoponderado, lote) ", paratiposaldo);

                    // Each case fills the same INSERT slot as the matching case in
                    // moversaldosinventario, so Compras lands in the compras column and Salidas in
                    // the salidas column.
                    switch (paratiposaldo)
                    {
                        case enmtipoSaldo.Ventas:
                            // When no row exists, the INSERT stores -@cantidad, so the new row
                            // takes the movement back as the UPDATE would.
                            parasqladapt.SelectCommand.CommandText += @"select @idbodega, @mes, @idreferencia, 0, -@cantidad, 0, 0, 0, 0, @lote
                                                                        where NOT EXISTS(select IdBodega from SaldosBodega where Mes=@mes AND IdBodega=@idbodega AND IdReferencia=@idreferencia  AND ISNULL(lote,'')=@lote );";
                            break;
                        case enmtipoSaldo.Compras:
                            parasqladapt.SelectCommand.CommandText += @"select @idbodega, @mes, @idreferencia, 0, 0, -@cantidad, 0, 0, 0, @lote
                                                                             where NOT EXISTS(select IdBodega from SaldosBodega where Mes=@mes AND IdBodega=@idbodega AND IdReferencia=@idreferencia  AND ISNULL(lote,'')=@lote );";
                            break;
                        case enmtipoSaldo.Entradas:
                            parasqladapt.SelectCommand.CommandText += @"select @idbodega, @mes, @idreferencia, 0, 0, 0, -@cantidad, 0, 0, @lote
                                                                             where NOT EXISTS(select IdBodega from SaldosBodega where Mes=@mes AND IdBodega=@idbodega AND IdReferencia=@idreferencia  AND ISNULL(lote,'')=@lote );";
                            break;
                        case enmtipoSaldo.Salidas:
                            parasqladapt.SelectCommand.CommandText += @"select @idbodega, @mes, @idreferencia, 0, 0, 0, 0, -@cantidad, 0, @lote
                                                                            where NOT EXISTS(select IdBodega from SaldosBodega where Mes=@mes AND IdBodega=@idbodega AND IdReferencia=@idreferencia  AND ISNULL(lote,'')=@lote );";
                            break;
                    }

                    parasqladapt.SelectCommand.Parameters.AddWithValue("idbodega", paraidbodega);
                    parasqladapt.SelectCommand.Parameters.AddWithValue("idreferencia", paraidreferencia);
                    parasqladapt.SelectCommand.Parameters.AddWithValue("lote", paralote);
                    parasqladapt.SelectCommand.Parameters.AddWithValue("cantidad", paracantidad);
                    parasqladapt.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                    parasqladapt.SelectCommand.ExecuteNonQuery();
                    // Each branch of this method clears the parameters right after its own
                    // ExecuteNonQuery.
                    parasqladapt.SelectCommand.Parameters.Clear();
                }
                else
                {
                    // Same rule as in the mover: here only the composite's own row is reduced.
                    if (!clsReferencias.manejaInventario(paraidreferencia, parasqladapt)) //si no maneja inventario entonces afecta solo la compuesta
                    {
                        parasqladapt.SelectCommand.CommandText = string.Format(@"update SaldosBodega
	                                                                                    set {0}={0}-@cantidad
	                                                                                    where  Mes=@mes AND IdBodega=@idbodega
		                                                                                    AND IdReferencia=@idreferencia 
                                                                                            AND ISNULL(lote,'')=@lote ;
                                                                                 
                                                                                        insert into SaldosBodega(idbodega, mes, idreferencia, saldoinicial, ventas, compras, entradas, salidas, costoponderado, lote) ", paratiposaldo);
                        switch (paratiposaldo)
                        {
                            case enmtipoSaldo.Ventas:
                                parasqladapt.SelectCommand.CommandText += @"select @idbodega, @mes, @idreferencia, 0, -@cantidad, 0, 0, 0, 0, @lote
                                                                                where NOT EXISTS(select IdBodega from SaldosBodega where Mes=@mes AND IdBodega=@idbodega AND IdReferencia=@idreferencia  AND ISNULL(lote,'')=@lote );";
                                break;
                            case enmtipoSaldo.Compras:
                                parasqladapt.SelectCommand.CommandText += @"select @idbodega, @mes, @idreferencia, 0, 0, -@cantidad, 0, 0, 0, @lote
                                                                                where NOT EXISTS(select IdBodega from SaldosBodega where Mes=@mes AND IdBodega=@idbodega AND IdReferencia=@idreferencia  AND ISNULL(lote,'')=@lote );";
                                break;
                            case enmtipoSaldo.Entradas:
                                parasqladapt.SelectCommand.CommandText += @"select @idbodega, @mes, @idreferencia, 0, 0, 0, -@cantidad, 0, 0, @lote
                                                                                where NOT EXISTS(select IdBodega from SaldosBodega where Mes=@mes AND IdBodega=@idbodega AND IdReferencia=@idreferencia  AND ISNULL(lote,'')=@lote );";
                                break;
                            case enmtipoSaldo.Salidas:
                                parasqladapt.SelectCommand.CommandText += @"select @idbodega, @mes, @idreferencia, 0, 0, 0, 0, -@cantidad, 0, @lote
                                                                                where NOT EXISTS(select IdBodega from SaldosBodega where Mes=@mes AND IdBodega=@idbodega AND IdReferencia=@idreferencia  AND ISNULL(lote,'')=@lote );";
                                break;
                        }

                        parasqladapt.SelectCommand.Parameters.AddWithValue("idbodega", paraidbodega);
                        parasqladapt.SelectCommand.Parameters.AddWithValue("idreferencia", paraidreferencia);
                        parasqladapt.SelectCommand.Parameters.AddWithValue("lote", paralote);
                        parasqladapt.SelectCommand.Parameters.AddWithValue("cantidad", paracantidad);
                        parasqladapt.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                        parasqladapt.SelectCommand.ExecuteNonQuery();
                        parasqladapt.SelectCommand.Parameters.Clear();
                    }
                    else
                    {
                        // Components come from the same SeleccionarReferenciaCompuesto call the
                        // mover uses. A return therefore undoes per component what the mover
                        // added, provided the component rows and their Cantidad values are the
                        // same at both calls.
                        tablaCompuestos= clsProduccionCompuestos.SeleccionarReferenciaCompuesto(paraidreferencia, paraidbodega, parasqladapt);
                        for (int i = 0; i < tablaCompuestos.Rows.Count; i++)
                        {
                            parasqladapt.SelectCommand.CommandText = string.Format(@"update SaldosBodega
	                                                                                        set {0}={0}-@cantidad
	                                                                                        where Mes=@mes
		                                                                                        AND IdBodega=@idbodega
		                                                                                        AND IdReferencia=@idreferencia 
                                                                                                AND ISNULL(lote,'')=@lote ;
                                                                                                 
                                                                                            insert into SaldosBodega(idbodega, mes, idreferencia, saldoinicial, ventas, compras, entradas, salidas, costoponderado, lote) ", paratiposaldo);
                            switch (paratiposaldo)
                            {
                                case enmtipoSaldo.Ventas:
                                    parasqladapt.SelectCommand.CommandText += @"select @idbodega, @mes, @idreferencia, 0, -@cantidad, 0, 0, 0, 0, @lote
                                                                                    where NOT EXISTS(select IdBodega from SaldosBodega where Mes=@mes AND IdBodega=@idbodega AND IdReferencia=@idreferencia  AND ISNULL(lote,'')=@lote );";
                                    break;
                                case enmtipoSaldo.Compras:
                                    parasqladapt.SelectCommand.CommandText += @"select @idbodega, @mes, @idreferencia, 0, 0, -@cantidad, 0, 0, 0, @lote
                                                                                    where NOT EXISTS(select IdBodega from SaldosBodega where Mes=@mes AND IdBodega=@idbodega AND IdReferencia=@idreferencia  AND ISNULL(lote,'')=@lote );";
                                    break;
                                case enmtipoSaldo.Entradas:
                                    parasqladapt.SelectCommand.CommandText += @"select @idbodega, @mes, @idreferencia, 0, 0, 0, -@cantidad, 0, 0, @lote
                                                                                    where NOT EXISTS(select IdBodega from SaldosBodega where Mes=@mes AND IdBodega=@idbodega AND IdReferencia=@idreferencia  AND ISNULL(lote,'')=@lote );";
                                    break;
                                case enmtipoSaldo.Salidas:
                                    parasqladapt.SelectCommand.CommandText += @"select @idbodega, @mes, @idreferencia, 0, 0, 0, 0, -@cantidad, 0, @lote
                                                                                    where NOT EXISTS(select IdBodega from SaldosBodega where Mes=@mes AND IdBodega=@idbodega AND IdReferencia=@idreferencia  AND ISNULL(lote,'')=@lote );";
                                    break;
                            }

                            parasqladapt.SelectCommand.Parameters.AddWithValue("idbodega", paraidbodega);
                            parasqladapt.SelectCommand.Parameters.AddWithValue("idreferencia", tablaCompuestos.Rows[i]["IdReferencia"].ToString());
                            parasqladapt.SelectCommand.Parameters.AddWithValue("lote", tablaCompuestos.Rows[i]["lote"].ToString());
                            // Example: returning 2 of a composite whose component row has Cantidad
                            // 1.5 subtracts 3 from that component's column.
                            parasqladapt.SelectCommand.Parameters.AddWithValue("cantidad", paracantidad * decimal.Parse(tablaCompuestos.Rows[i]["Cantidad"].ToString()));
                            parasqladapt.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                            parasqladapt.SelectCommand.ExecuteNonQuery();
                            parasqladapt.SelectCommand.Parameters.Clear();
                        }
                    }
                }
            }

            catch (Exception e)
            {
                throw new Exception(e.Message, e.InnerException);
            }
            finally
            {
                tablaCompuestos.Dispose();
            }
        }

        /// <summary>
        /// Loads balance rows from an Excel file into SaldosBodega for the login Mes. The work runs
        /// in one transaction on a connection of its own, built from the globalConexion connection
        /// string. All inserted rows commit together at the end, and an exception inside the loop
        /// rolls back every row this call inserted before the error is rethrown.
        /// </summary>
        public static bool ImportarSaldosBodegas(string RutaArchivoExcel)
        {
            clsAccesoDatos objetoConectarBd = new clsAccesoDatos();

            SqlConnection conexion = new SqlConnection();
            SqlDataAdapter adapt = new SqlDataAdapter();
            SqlTransaction objTransaction = null;
            DataTable dt = new DataTable();

            try
            {
                // leerExcel supplies the sheet as a DataTable. It must have the columns IdBodega,
                // IdReferencia, SaldoInicial, Ventas, Compras, Entradas, Salidas, costoponderado
                // and lote, since each one is read by name below.
                dt = General.leerExcel(RutaArchivoExcel);
                conexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                conexion.Open();
                objTransaction = conexion.BeginTransaction();
                // An empty sheet returns false before any insert, and finally then closes and
                // disposes the connection.
                if (dt.Rows.Count == 0) { return (false); }

                // A single SqlCommand bound to this connection and transaction is reused for every
                // row, so each insert joins the same transaction.
                adapt.SelectCommand = new SqlCommand("", conexion, objTransaction);
                string q="";
                string idbodega = "";

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    idbodega = dt.Rows[i]["IdBodega"].ToString();
                    // A row whose IdBodega is blank or only spaces is skipped without error; any
                    // other IdBodega is inserted untrimmed.
                    if (idbodega.Trim() == "") { continue; }
                    // Each row becomes a plain INSERT with no check against rows already stored
                    // for the same warehouse, Mes, item and lot.
                    q = string.Format(@"insert into SaldosBodega(IdBodega, Mes, IdReferencia, SaldoInicial, Ventas, Compras, Entradas, Salidas, costoponderado, lote)
                                                                 values(@idbodega, @mes, @idreferencia, @saldoinicial, @ventas, @compras, @entradas, @salidas, @costoponderado, @lote)");
                    adapt.SelectCommand.CommandText = q;
                    adapt.SelectCommand.Parameters.AddWithValue("idbodega", idbodega);
                    adapt.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                    adapt.SelectCommand.Parameters.AddWithValue("idreferencia", dt.Rows[i]["IdReferencia"].ToString());
                    // decimal.Parse reads each numeric cell's text in the current culture. A blank
                    // or non-numeric cell throws, which rolls back every row inserted so far.
                    adapt.SelectCommand.Parameters.AddWithValue("saldoinicial", decimal.Parse(dt.Rows[i]["SaldoInicial"].ToString()));
                    adapt.SelectCommand.Parameters.AddWithValue("ventas", decimal.Parse(dt.Rows[i]["Ventas"].ToString()));
                    adapt.SelectCommand.Parameters.AddWithValue("compras", decimal.Parse(dt.Rows[i]["Compras"].ToString()));
                    adapt.SelectCommand.Parameters.AddWithValue("entradas", decimal.Parse(dt.Rows[i]["Entradas"].ToString()));
                    adapt.SelectCommand.Parameters.AddWithValue("salidas", decimal.Parse(dt.Rows[i]["Salidas"].ToString()));
                    adapt.SelectCommand.Parameters.AddWithValue("costoponderado", decimal.Parse(dt.Rows[i]["costoponderado"].ToString()));
                    adapt.SelectCommand.Parameters.AddWithValue("lote", dt.Rows[i]["lote"].ToString());
                    adapt.SelectCommand.ExecuteNonQuery();
                    // Clear lets the next row add the same parameter names on the shared command.
                    adapt.SelectCommand.Parameters.Clear();
                }

                // Commit is reached only after the whole loop has run, so rows are kept only when
                // every row succeeds.
                objTransaction.Commit();
                return (true);
            }
            catch (Exception exc)
            {
                // objTransaction is still null when the failure comes before BeginTransaction, as
                // in leerExcel or Open, and then there is nothing to roll back.
                if (objTransaction != null) objTransaction.Rollback();
                throw new Exception(exc.Message, exc.InnerException);
            }
            finally
            {
                // Close is called only on an open connection, while Dispose runs in every case.
                if (conexion.State == ConnectionState.Open) conexion.Close();
                conexion.Dispose();
                adapt.Dispose();
                objetoConectarBd.Dispose();
                dt.Dispose();
            }
        }

           /// <summary>
           /// Builds a report over every SaldosBodega row, with no Mes filter. It names the
           /// warehouse and group and shows each movement column, the balance, the latest unit cost
           /// and the balance times that cost. Referencias and Bodegas are inner joins, so rows
           /// whose item or warehouse is not found there are left out, while Grupos is a left join.
           /// </summary>
           public static DataTable Saldosbodega()
        {
            clsAccesoDatos objetoConectarBd = new clsAccesoDatos();
            DataTable TablaI = new DataTable();
            
            try
            {
                // COALESCE(g.inventario, '1') keeps items whose group is marked '1' as well as
                // items with no group. Costo is the valor of the latest line by fecha across the
                // compras1/compras2 and Entradas1/Entradas2 pairs for the item, in any warehouse,
                // or 0 when there is none. CostoTotal multiplies the balance by that same cost.
                // Example: balance 4.5 and cost 2.2 give 9.900. DECIMAL(14,3) holds at most 11
                // digits before the point, so a larger balance raises an overflow error.
                string qry = string.Format(
                    @"SELECT 
                            b.descripcion AS Bodega, 
                            g.Grupo AS Familia, 
                            sb.idreferencia, 
                            r.referencia, 
                            sb.saldoinicial, 
                            sb.compras, 
                            sb.entradas, 
                            sb.ventas, 
                            sb.salidas, 
                            ROUND(CAST(COALESCE((sb.SaldoInicial + sb.Compras + sb.Entradas - sb.Salidas - sb.Ventas), 0) AS DECIMAL(14,3)), 3) AS Saldo, 
                            COALESCE((
                                SELECT TOP 1 valor 
                                FROM (
                                    SELECT en.fecha, de.valor 
                                    FROM compras1 en 
                                    INNER JOIN compras2 de ON en.numero = de.numero 
                                    WHERE de.idreferencia = sb.idreferencia 
                                    UNION ALL
                                    SELECT en.fecha, de.valor 
                                    FROM Entradas1 en 
                                    INNER JOIN Entradas2 de ON en.numero = de.numero 
                                    WHERE de.idreferencia = sb.idreferencia
                                ) AS CombinedData
                                ORDER BY fecha DESC
                            ), 0) AS Costo,
                            ROUND(
                                CAST(COALESCE((sb.SaldoInicial + sb.Compras + sb.Entradas - sb.Salidas - sb.Ventas), 0) AS DECIMAL(14,3)) * 
                                COALESCE((
                                    SELECT TOP 1 valor 
                                    FROM (
                                        SELECT en.fecha, de.valor 
                                        FROM compras1 en 
                                        INNER JOIN compras2 de ON en.numero = de.numero 
                                        WHERE de.idreferencia = sb.idreferencia 
                                        UNION ALL
                                        SELECT en.fecha, de.valor 
                                        FROM Entradas1 en 
                                        INNER JOIN Entradas2 de ON en.numero = de.numero 
                                        WHERE de.idreferencia = sb.idreferencia
                                    ) AS CombinedData
                                    ORDER BY fecha DESC
                                ), 0), 
                            3) AS CostoTotal
                        FROM 
                            saldosbodega sb 
                            INNER JOIN Referencias r ON sb.idreferencia = r.idreferencia
                            LEFT JOIN Grupos g ON r.IdGrupo = g.IdGrupo	
                            INNER JOIN Bodegas b ON sb.idbodega = b.idbodega
                        WHERE 
                            COALESCE(g.inventario, '1') = '1'
                        ORDER BY 
                            sb.idreferencia"
                    );

                // EjecutarQry gets the query alone, because this SQL takes no parameters.
                TablaI = objetoConectarBd.EjecutarQry(qry);

          
                return TablaI;
            }
            catch (Exception exc)
            {
                throw new Exception(exc.Message, exc.InnerException);
            }
            finally
            {
                TablaI.Dispose();
                objetoConectarBd.Dispose();

            }
        }
    }
}
