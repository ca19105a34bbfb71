/*
 * Reads and summarizes serial-number records for the inventory screens, mostly from the seriales,
 * Seriales1 and Seriales2 tables, plus one lookup and one save against Bancos. Most methods create
 * their own clsAccesoDatos, pass SQL text with SqlParameter values to EjecutarQry, return the
 * resulting DataTable and release the helper in finally. The saldoserial and validaexistencia
 * overloads that take a SqlDataAdapter work differently: they reuse the caller's adapter and
 * replace its SelectCommand text and parameters. Stock of a serial is always computed the same
 * way, per reference, serial and bodega. It is the sum of cantidad over rows whose tipo is in the
 * entry list, minus the sum over rows whose tipo is in the exit list.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using SELRAZO.AccesoDatos;

namespace SELRAZO.ReglasNegocio
{
    /// <summary>
    /// A stateless holder of static queries. No field is shared between calls, so the methods can
    /// be called in any order. Each catch wraps the failure in a new Exception built from the
    /// caught message and its InnerException. Callers therefore see the text but neither the caught
    /// exception's type nor its stack trace.
    /// </summary>
    class clsSeriales
    {

        /// <summary>
        /// Returns every row and column of Seriales1 with no filter and no ORDER BY, so the row
        /// order is whatever the server produces.
        /// </summary>
        public static DataTable Seleccionar()
        {
            clsAccesoDatos CdCnx = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                string Fuente = ConfigurationManager.AppSettings["bdAdmitivo"];

                string qry = string.Format(@"select *
                                                             from Seriales1");
                dt = CdCnx.EjecutarQry(qry);
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                // The finally block runs after the return value has been chosen, so the helper is
                // released on both success and failure.
                CdCnx.Dispose();
                dt.Dispose();
            }
        }


        /// <summary>
        /// Looks up one Bancos row by IdBanco and returns IdBanco, Banco and Estado. A code that
        /// matches nothing selects no rows.
        /// </summary>
        public static DataTable Seleccionar(string Codigo)
        {
            clsAccesoDatos CdCnx = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                string Fuente = ConfigurationManager.AppSettings["bdAdmitivo"];

                string qry = string.Format(@"select IdBanco, Banco, Estado
                                                            from Bancos
                                                            where IdBanco=@codigo"
                                            , Fuente, Codigo);

                // Codigo travels as the parameter named codigo, bound to @codigo in the text, so
                // its value is never part of the SQL string.
                dt = CdCnx.EjecutarQry(qry,
                                      new SqlParameter("codigo", Codigo));
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                CdCnx.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Returns the Seriales2 rows whose Numero equals Codigo. Numero is the same key the
        /// navigation methods use on Seriales1.
        /// </summary>
        public static DataTable SeleccionarDetalle(string Codigo)
        {
            clsAccesoDatos CdCnx = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                string Fuente = ConfigurationManager.AppSettings["bdAdmitivo"];

                string qry = string.Format(@"select  * from Seriales2 where Numero=@codigo"
                                            , Fuente, Codigo);

                dt = CdCnx.EjecutarQry(qry,
                                      new SqlParameter("codigo", Codigo));
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                CdCnx.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Returns the seriales rows of one movement document: tipo must equal paraformulario and
        /// numero must equal paranumero. The same number under two different tipo values therefore
        /// gives two separate sets of rows.
        /// </summary>
        public static DataTable Seleccionar(string paraformulario, string paranumero)
        {
            clsAccesoDatos CdCnx = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                string Fuente = ConfigurationManager.AppSettings["bdAdmitivo"];

                string qry = string.Format(@"select *
                                                             from seriales
                                                             where tipo=@tipo
                                                                AND numero=@numero");
                dt = CdCnx.EjecutarQry(qry,
                                      new SqlParameter("tipo", paraformulario),
                                      new SqlParameter("numero", paranumero));
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                CdCnx.Dispose();
                dt.Dispose();
            }
        }
        /// <summary>
        /// Uses the same filter as the two-argument overload, narrowed to a single reference
        /// through idreferencia. All three values are compared exactly as sent.
        /// </summary>
        public static DataTable Seleccionar(string paraformulario, string paranumero, string paraidreferencia)
        {
            clsAccesoDatos CdCnx = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                string Fuente = ConfigurationManager.AppSettings["bdAdmitivo"];

                string qry = string.Format(@"select *
                                                             from seriales
                                                             where tipo=@tipo
                                                                AND numero=@numero
                                                                AND idreferencia=@idreferencia");
                dt = CdCnx.EjecutarQry(qry,
                                      new SqlParameter("tipo", paraformulario),
                                      new SqlParameter("numero", paranumero),
                                      new SqlParameter("idreferencia", paraidreferencia));
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                CdCnx = null;
                dt.Dispose();
            }
        }


        /// <summary>
        /// Returns the first Seriales1 record by ascending Numero. TOP 1 combined with ORDER BY
        /// picks the lowest number, and an empty table means Seriales1 has no rows.
        /// </summary>
        public static DataTable SeleccionarPrimerRegistro()
        {
            clsAccesoDatos CdCnx = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                string Fuente = ConfigurationManager.AppSettings["bdAdmitivo"];

                string qry = string.Format(@"select top 1 * from Seriales1 order by Numero");

                dt = CdCnx.EjecutarQry(qry);
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                CdCnx.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Mirrors SeleccionarPrimerRegistro. Ordering descending makes TOP 1 return the highest
        /// Numero.
        /// </summary>
        public static DataTable SeleccionarUltimoRegistro()
        {
            clsAccesoDatos CdCnx = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                string Fuente = ConfigurationManager.AppSettings["bdAdmitivo"];

                string qry = string.Format(@"select top 1 * from Seriales1 order by Numero desc");

                dt = CdCnx.EjecutarQry(qry);
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                CdCnx.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Next record: the nearest Numero greater than the current one.
        /// </summary>
        public static DataTable SeleccionarSiguienteRegistro(string Codigo)
        {
            // Example: with Numero values 10, 20 and 30, Codigo 20 returns the row for 30, and
            // Codigo 30 returns no rows, which tells the caller it is already at the last record.
            // The ORDER BY is what makes TOP 1 the nearest greater number rather than an arbitrary
            // greater one.
            clsAccesoDatos CdCnx = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                string Fuente = ConfigurationManager.AppSettings["bdAdmitivo"];

                string qry = string.Format(@"select top 1 * from Seriales1 where Numero>@codigo order by Numero"
                                            , Fuente, Codigo);

                dt = CdCnx.EjecutarQry(qry,
                                      new SqlParameter("codigo", Codigo));
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                CdCnx.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// The strict less-than skips the current record, and descending order makes TOP 1 the
        /// nearest smaller Numero. With 10, 20 and 30, Codigo 20 gives 10 and Codigo 10 gives no
        /// rows.
        /// </summary>
        public static DataTable SeleccionarAnteriorRegistro(string Codigo)
        {
            clsAccesoDatos CdCnx = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                string Fuente = ConfigurationManager.AppSettings["bdAdmitivo"];

                string qry = string.Format(@"select top 1 * from Seriales1 where Numero<@codigo order by Numero desc"
                                            , Fuente, Codigo);

                dt = CdCnx.EjecutarQry(qry,
                                      new SqlParameter("codigo", Codigo));
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                CdCnx.Dispose();
                dt.Dispose();
            }
        }


        /// <summary>
        /// Computes the stock of one serial of one reference in one bodega as entries minus exits,
        /// using two separate queries on the same helper. Example: two entry rows with cantidad 1
        /// and one exit row with cantidad 1 give 2 - 1 = 1, and a serial with no rows gives 0 - 0 =
        /// 0. A negative result is returned as is when exits exceed entries.
        /// </summary>
        public static int validaexistencia(string paraidbodega, string paraidreferencia, string paraserial)
        {
            clsAccesoDatos CdCnx = new clsAccesoDatos();
            DataTable dt = new DataTable();
            int entradas = 0;
            int salidas = 0;
            try
            {
                string Fuente = ConfigurationManager.AppSettings["bdAdmitivo"];

                // ISNULL turns the NULL that SUM gives over no rows into 0, so the query yields
                // one row with a number even when nothing matches, and int.Parse receives "0". The
                // tipo codes in this list are the ones counted as entries and match the lists used
                // by saldoserial and seleccionarserialesbodega.
                dt = CdCnx.EjecutarQry(string.Format(@"select ISNULL(SUM(cantidad),0) as entradas
                                                                        from seriales 
                                                                        where idreferencia=@idreferencia
                                                                            AND serial=@serial
                                                                            AND idbodega=@idbodega
                                                                            AND tipo IN('EN', 'EM', 'TB', 'CM')"), 
                                                                            new SqlParameter("idreferencia", paraidreferencia),
                                                                            new SqlParameter("serial", paraserial),
                                                                            new SqlParameter("idbodega", paraidbodega));
                // The Rows.Count check leaves entradas at 0 if the helper returns no rows at all.
                if (dt.Rows.Count > 0)
                    entradas = int.Parse(dt.Rows[0]["entradas"].ToString());
                // Reset clears the columns and rows of the first result before dt is pointed at
                // the second query's table.
                dt.Reset();

                // Applies the same three filters as the entry query but with the exit codes, so
                // both sums cover exactly the same reference, serial and bodega.
                dt = CdCnx.EjecutarQry(string.Format(@"select ISNULL(SUM(cantidad),0) as salidas
                                                                        from seriales 
                                                                        where idreferencia=@idreferencia
                                                                            AND serial=@serial
                                                                            AND idbodega=@idbodega
                                                                            AND tipo IN('SA', 'TBS', 'M', 'F')"), 
                                                                            new SqlParameter("idreferencia", paraidreferencia),
                                                                            new SqlParameter("serial", paraserial),
                                                                            new SqlParameter("idbodega", paraidbodega));
                if (dt.Rows.Count > 0)
                    salidas = int.Parse(dt.Rows[0]["salidas"].ToString());


                return entradas - salidas;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                CdCnx.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Finds which bodega currently holds a serial of a reference. For each bodega with any row
        /// for that serial, the subqueries sum its entries and exits, and the outer WHERE keeps
        /// only bodegas with a positive balance. Returns the idbodega of the first row kept, or an
        /// empty string when the balance is positive nowhere. Example: if bodega A has 1 entry and
        /// 1 exit and bodega B has 1 entry, only B remains and its idbodega is returned.
        /// </summary>
        public static string saldoserial(string paraidreferencia, string paraserial)
        {
            clsAccesoDatos CdCnx = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                string Fuente = ConfigurationManager.AppSettings["bdAdmitivo"];

                // The correlated subqueries key on s.idbodega, s.idreferencia and s.serial from
                // each outer row, so each bodega's sums include only that bodega's rows. DISTINCT
                // then reduces the result to one row per bodega.
                dt = CdCnx.EjecutarQry(string.Format(@"select *
                                                            from(
	                                                            select distinct idbodega,
		                                                            ISNULL((select SUM(cantidad)
			                                                            from seriales 
			                                                                where idbodega=s.idbodega
					                                                                AND idreferencia=s.idreferencia
					                                                                AND serial=s.serial
					                                                                AND tipo IN('EN', 'EM', 'TB', 'CM')),0) AS entradas,
		                                                            ISNULL((select SUM(cantidad)
			                                                            from seriales 
			                                                            where idbodega=s.idbodega
					                                                            AND idreferencia=s.idreferencia
					                                                            AND serial=s.serial
					                                                            AND tipo IN('SA', 'TBS', 'M', 'F')),0) AS salidas
	                                                            from seriales s
	                                                            where idreferencia=@idreferencia
		                                                            AND serial=@serial) as tabla
                                                            where entradas-salidas>0"),
                                                                        new SqlParameter("idreferencia", paraidreferencia),
                                                                        new SqlParameter("serial", paraserial));

                // The query has no ORDER BY, so if more than one bodega has a positive balance,
                // the one returned is whichever row the server lists first.
                if (dt.Rows.Count > 0)
                    return dt.Rows[0]["idbodega"].ToString();
                else
                    return "";
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                CdCnx.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Runs the same lookup as the two-argument saldoserial, but through an adapter the caller
        /// supplies instead of a new clsAccesoDatos. The query therefore runs over whatever
        /// connection, and any transaction, the caller set on the adapter's SelectCommand. The
        /// adapter is not disposed here and stays owned by the caller.
        /// </summary>
        public static string saldoserial(string paraidreferencia, string paraserial, 
                                        SqlDataAdapter parasqlAdapt)
        {
            DataTable dt = new DataTable();

            try
            {
                string Fuente = ConfigurationManager.AppSettings["bdAdmitivo"];

                // Clearing first removes parameters left over from an earlier use of the shared
                // adapter; otherwise they would be sent along with this query.
                parasqlAdapt.SelectCommand.Parameters.Clear();
                parasqlAdapt.SelectCommand.CommandText = string.Format(@"select *
                                                                        from(
	                                                                        select distinct idbodega,
		                                                                        ISNULL((select SUM(cantidad)
			                                                                        from seriales 
			                                                                            where idbodega=s.idbodega
					                                                                            AND idreferencia=s.idreferencia
					                                                                            AND serial=s.serial
					                                                                            AND tipo IN('EN', 'EM', 'TB', 'CM')),0) AS entradas,
		                                                                        ISNULL((select SUM(cantidad)
			                                                                        from seriales 
			                                                                        where idbodega=s.idbodega
					                                                                        AND idreferencia=s.idreferencia
					                                                                        AND serial=s.serial
					                                                                        AND tipo IN('SA', 'TBS', 'M', 'F')),0) AS salidas
	                                                                        from seriales s
	                                                                        where idreferencia=@idreferencia
		                                                                        AND serial=@serial) as tabla
                                                                        where entradas-salidas>0", Fuente);
                parasqlAdapt.SelectCommand.Parameters.AddWithValue("idreferencia", paraidreferencia);
                parasqlAdapt.SelectCommand.Parameters.AddWithValue("serial", paraserial);
                // Fill opens the command's connection only if it is closed and then closes it
                // again. A connection the caller left open stays open.
                parasqlAdapt.Fill(dt);

                if (dt.Rows.Count > 0)
                    return dt.Rows[0]["idbodega"].ToString();
                else
                    return "";
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                // Clearing again in finally hands the adapter back with no parameters whatever the
                // outcome, although its CommandText still holds this query.
                parasqlAdapt.SelectCommand.Parameters.Clear();
                dt.Dispose();
            }
        }

        /// <summary>
        /// The adapter-based twin of the three-argument validaexistencia. It computes the same two
        /// sums and the same entries-minus-exits result, but runs both queries one after the other
        /// through the caller's adapter into a single DataTable.
        /// </summary>
        public static int validaexistencia(string paraidbodega, string paraidreferencia, string paraserial,
                                            SqlDataAdapter parasqlAdapt)
        {
            DataTable dt = new DataTable();
            int entradas = 0;
            int salidas = 0;
            try
            {
                string Fuente = ConfigurationManager.AppSettings["bdAdmitivo"];

                parasqlAdapt.SelectCommand.Parameters.Clear();
                parasqlAdapt.SelectCommand.CommandText = string.Format(@"select ISNULL(SUM(cantidad),0) as entradas
                                                                        from seriales 
                                                                        where idreferencia=@idreferencia
                                                                            AND serial=@serial
                                                                            AND idbodega=@idbodega
                                                                            AND tipo IN('EN', 'EM', 'TB', 'CM')", Fuente);
                parasqlAdapt.SelectCommand.Parameters.AddWithValue("idreferencia", paraidreferencia);
                parasqlAdapt.SelectCommand.Parameters.AddWithValue("serial", paraserial);
                parasqlAdapt.SelectCommand.Parameters.AddWithValue("idbodega", paraidbodega);
                parasqlAdapt.Fill(dt);

                if (dt.Rows.Count > 0)
                    entradas = int.Parse(dt.Rows[0]["entradas"].ToString());
                // Reset is required here because both Fill calls write into the same dt. Without
                // it, the second Fill would add a salidas column and a second row to the entries
                // table. Rows[0]["salidas"] would then read the empty value of the first row, and
                // int.Parse would throw.
                dt.Reset();

                // Clearing before the exit query stops the entry query's three parameters from
                // being sent twice.
                parasqlAdapt.SelectCommand.Parameters.Clear();
                parasqlAdapt.SelectCommand.CommandText = string.Format(@"select ISNULL(SUM(cantidad),0) as salidas
                                                                        from seriales 
                                                                        where idreferencia=@idreferencia
                                                                            AND serial=@serial
                                                                            AND idbodega=@idbodega
                                                                            AND tipo IN('SA', 'TBS', 'M', 'F')", Fuente);
                parasqlAdapt.SelectCommand.Parameters.AddWithValue("idreferencia", paraidreferencia);
                parasqlAdapt.SelectCommand.Parameters.AddWithValue("serial", paraserial);
                parasqlAdapt.SelectCommand.Parameters.AddWithValue("idbodega", paraidbodega);
                parasqlAdapt.Fill(dt);
                if (dt.Rows.Count > 0)
                    salidas = int.Parse(dt.Rows[0]["salidas"].ToString());


                return entradas - salidas;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                parasqlAdapt.SelectCommand.Parameters.Clear();
                dt.Dispose();
            }
        }


        /// <summary>
        /// Lists the serials of one reference that have positive stock in one bodega, one row per
        /// serial, with columns idreferencia, serial, entradas and salidas. DISTINCT collapses a
        /// serial's many movement rows into one row, and the subqueries sum that serial's entries
        /// and exits. Example: a serial with 2 entries and 1 exit appears with entradas 2 and
        /// salidas 1, while one with 1 and 1 is dropped by entradas-salidas&gt;0.
        /// </summary>
        public static DataTable seleccionarserialesbodega(string paraidbodega, string paraidreferencia)
        {
            clsAccesoDatos CdCnx = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                string Fuente = ConfigurationManager.AppSettings["bdAdmitivo"];

                string qry = string.Format(@"select *
                                                            from (
	                                                            select distinct idreferencia, serial,
		                                                            ISNULL((select ISNULL(SUM(cantidad),0)
			                                                            from seriales 
			                                                            where idreferencia=s.idreferencia
					                                                            AND idbodega=s.idbodega
					                                                            AND serial=s.serial
					                                                            AND tipo IN('EN', 'EM', 'TB', 'CM')),0) AS entradas,
		                                                            ISNULL((select ISNULL(SUM(cantidad),0) as salidas
			                                                            from seriales 
			                                                            where idreferencia=s.idreferencia
					                                                            AND idbodega=s.idbodega
					                                                            AND serial=s.serial
					                                                            AND tipo IN('SA', 'TBS', 'M', 'F')),0) AS salidas
	                                                            from seriales s
	                                                            where idreferencia=@idreferencia
		                                                            AND idbodega=@idbodega) AS tabla
                                                            where entradas-salidas>0");

                dt = CdCnx.EjecutarQry(qry,
                                        new SqlParameter("idreferencia", paraidreferencia),
                                        new SqlParameter("idbodega", paraidbodega));
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                CdCnx.Dispose();
                dt.Dispose();
            }
        }
        /// <summary>
        /// Like the two-argument overload, but it also returns the serials of the reference that
        /// the exits of movement document numero took, with 0 entries and 0 exits. This keeps them
        /// selectable while that document is being edited even though its exits have already taken
        /// them out of stock.
        /// </summary>
        public static DataTable seleccionarserialesbodega(string paranumero, string paraidbodega, string paraidreferencia)
        {
            // The part after UNION is not filtered by idbodega, so exit rows of that document from
            // any bodega add their serials. UNION drops only rows that are equal in all four
            // columns. Several exit rows for the same serial collapse into one, but a serial still
            // in stock that is also among the document's exits appears twice: once with its real
            // sums and once with 0 and 0.
            clsAccesoDatos CdCnx = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                string Fuente = ConfigurationManager.AppSettings["bdAdmitivo"];

                string qry = string.Format(@"select *
                                                            from (
	                                                            select distinct idreferencia, serial,
		                                                            ISNULL((select ISNULL(SUM(cantidad),0)
			                                                            from seriales 
			                                                            where idreferencia=s.idreferencia
					                                                            AND idbodega=s.idbodega
					                                                            AND serial=s.serial
					                                                            AND tipo IN('EN', 'EM', 'TB', 'CM')),0) AS entradas,
		                                                            ISNULL((select ISNULL(SUM(cantidad),0) as salidas
			                                                            from seriales 
			                                                            where idreferencia=s.idreferencia
					                                                            AND idbodega=s.idbodega
					                                                            AND serial=s.serial
					                                                            AND tipo IN('SA', 'TBS', 'M', 'F')),0) AS salidas
	                                                            from seriales s
	                                                            where idreferencia=@idreferencia
		                                                            AND idbodega=@idbodega) AS tabla
                                                            where entradas-salidas>0
                                                            UNION
                                                            select idreferencia, serial, 0, 0
                                                            from seriales 
                                                            where numero=@numero
                                                                AND idreferencia=@idreferencia AND tipo IN('SA', 'TBS', 'M', 'F')");

                // Each SqlParameter binds by name, so the order does not matter, and numero can
                // come last even though only the part after UNION uses it.
                dt = CdCnx.EjecutarQry(qry,
                                        new SqlParameter("idreferencia", paraidreferencia),
                                        new SqlParameter("idbodega", paraidbodega),
                                        new SqlParameter("numero", paranumero));
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                CdCnx.Dispose();
                dt.Dispose();
            }
        }
        /// <summary>
        /// Same as the three-argument overload, but the serials added back are limited to exit rows
        /// whose ID also equals paraID. Only that one line of the document, not the whole document,
        /// contributes serials that remain selectable.
        /// </summary>
        public static DataTable seleccionarserialesbodega(string paranumero, string paraID, string paraidbodega, string paraidreferencia)
        {
            clsAccesoDatos CdCnx = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                string Fuente = ConfigurationManager.AppSettings["bdAdmitivo"];

                string qry = string.Format(@"select *
                                                            from (
	                                                            select distinct idreferencia, serial,
		                                                            ISNULL((select ISNULL(SUM(cantidad),0)
			                                                            from seriales 
			                                                            where idreferencia=s.idreferencia
					                                                            AND idbodega=s.idbodega
					                                                            AND serial=s.serial
					                                                            AND tipo IN('EN', 'EM', 'TB', 'CM')),0) AS entradas,
		                                                            ISNULL((select ISNULL(SUM(cantidad),0) as salidas
			                                                            from seriales 
			                                                            where idreferencia=s.idreferencia
					                                                            AND idbodega=s.idbodega
					                                                            AND serial=s.serial
					                                                            AND tipo IN('SA', 'TBS', 'M', 'F')),0) AS salidas
	                                                            from seriales s
	                                                            where idreferencia=@idreferencia
		                                                            AND idbodega=@idbodega) AS tabla
                                                            where entradas-salidas>0
                                                            UNION
                                                            select idreferencia, serial, 0, 0
                                                            from seriales 
                                                            where numero=@numero
                                                                AND ID=@id
                                                                AND idreferencia=@idreferencia AND tipo IN('SA', 'TBS', 'M', 'F')");

                dt = CdCnx.EjecutarQry(qry,
                                        new SqlParameter("idreferencia", paraidreferencia),
                                        new SqlParameter("idbodega", paraidbodega),
                                        new SqlParameter("numero", paranumero),
                                        new SqlParameter("id", paraID));
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                CdCnx.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Saves a Bancos row in a single batch sent to the server: if the IdBanco exists, its
        /// Banco and Estado are updated; otherwise a new row is inserted. Returns true when the
        /// batch runs. Any failure is thrown, so false is never returned.
        /// </summary>
        public static bool Guardar(string Codigo, string Descripcion, bool Estado)
        {
            clsAccesoDatos CdCnx = new clsAccesoDatos();
            try
            {
                string Fuente = ConfigurationManager.AppSettings["bdAdmitivo"];
                string qry = "";

                // Only the {3} slot appears in the text, so the database name read from the
                // bdAdmitivo setting is the one value spliced in as SQL text and must be a valid
                // database name. Codigo, Descripcion and Estado are sent as parameters.
                qry = string.Format(@"if exists(select IdBanco from {3}.dbo.Bancos where IdBanco=@codigo) 
                                                update {3}.dbo.Bancos
	                                                set Banco=@descripcion,
                                                        Estado=@estado
	                                            where IdBanco=@codigo
                                            else
	                                            insert into {3}.dbo.Bancos(IdBanco, Banco, Estado)
	                                            values (@codigo, @descripcion, @estado)"
                                , Codigo, Descripcion, Estado, Fuente);

                // Estado is sent as the string from bool.ToString, either True or False, and the
                // server converts it to the column's type. The DataTable that EjecutarQry returns
                // is not used.
                CdCnx.EjecutarQry(qry,
                                  new SqlParameter("codigo", Codigo),
                                  new SqlParameter("descripcion", Descripcion),
                                  new SqlParameter("estado", Estado.ToString()));

                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                CdCnx.Dispose();
            }
        }
    }
}
