/*
 * Data access for cash registers (rows of Cajas) and their sessions (rows of CajasAperturas). It
 * covers register master data and consecutive assignments, opening and closing sessions, cash
 * movements in cajasingresos, status checks, a cash-balance total, a spreadsheet import of closed
 * sessions and a per-session stock report. Most read methods create a clsAccesoDatos, run one
 * parameterized statement through EjecutarQry, and turn the DataTable into a flag, a string, a
 * number or the table itself. AbrirCaja, Guardar, GuardarMovimientoCaja, CerrarCaja and
 * ImportarCierreCajas each open their own SqlConnection from globalConexion, run every statement
 * on one adapter's SelectCommand inside one transaction, and commit or roll back as a unit. The
 * private ID helpers reuse the caller's command, so their lookups run in the caller's transaction;
 * a session's Numero is the key that ties movements, balances and closing together.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;

using SELRAZO.AccesoDatos;


namespace SELRAZO.ReglasNegocio
{
    /// <summary>
    /// The class declares static methods only and no fields, so calls share no in-memory state;
    /// whatever they coordinate lives in the tables Cajas, CajasConsecutivos, CajasAperturas and
    /// cajasingresos.
    /// </summary>
    class clsCajas
    {

        /// <summary>
        /// Reports whether a Cajas row with this IdCaja exists; the answer is true when the query
        /// returns at least one row.
        /// </summary>
        public static bool ExisteCaja(string Codigo)
        {
            // The read methods below all follow this pattern: a new accessor and a new DataTable
            // on each call, both disposed in finally whether the query succeeds or throws.
            clsAccesoDatos lngAccesoDatos = new clsAccesoDatos();
            DataTable dtbTabla = new DataTable();
            try
            {
                // Only IdCaja is selected because the caller needs just the row count, not the
                // row's contents.
                dtbTabla = lngAccesoDatos.EjecutarQry(String.Format(@"select IdCaja 
                                                            from Cajas
                                                            where IdCaja=@idcaja "), new SqlParameter("idcaja", Codigo));

                if (dtbTabla.Rows.Count > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                // The rethrow builds a new Exception from the original message and the original's
                // own InnerException. The caught exception is not attached, so its type and stack
                // trace are lost. Every catch in this class has this shape.
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                lngAccesoDatos.Dispose();
                dtbTabla.Dispose();
            }
        }

        /// <summary>
        /// Returns the expected cash for one session, where pnumeroapertura is a
        /// CajasAperturas.Numero. The SQL gathers seven signed totals from the session's expenses,
        /// receipts, manual cash movements, cash payments, invoice discounts and opening base, and
        /// the C# code adds them into one double.
        /// </summary>
        public static double EfectivoCaja(string pnumeroapertura)
        {
            clsAccesoDatos lngAccesoDatos = new clsAccesoDatos();
            DataTable dtbTabla = new DataTable();
            try
            {
                // Each UNION ALL branch fills exactly one column and leaves the others at 0, so
                // the outer SUMs collapse the branches into one row with one value per column.
                // Expenses use D as positive and then negate the total; for example, D 100 and C
                // 20 give 80, stored as -80. Receipts count C as positive: C 50 and D 10 give 40.
                // cajasingresos salidas are negated and ingresos are kept positive. Only
                // FormasPago rows with mediopago '10' add valor minus devuelta, and discounts and
                // Base are added as stored.
                dtbTabla = lngAccesoDatos.EjecutarQry(String.Format(@"Select sum(PagoAProveedores) PagoAProveedores, sum(IngresoCartera) IngresoCartera, sum(TotalGastosCaja) TotalGastosCaja,  sum(TotalIngresosCaja) TotalIngresosCaja, sum(IngresosEfectivo) IngresosEfectivo, sum(ValorDescuento) ValorDescuento, sum(Base) Base from 
                                                                (
                                                                ----obtengo el total de los gastos que se han generados en la caja
                                                                select ISNULL(SUM(case when Egresos2.Naturaleza='D' then Egresos2.Valor else Egresos2.Valor*-1 end),0)*-1 PagoAProveedores, 0 IngresoCartera, 0 TotalGastosCaja, 0 TotalIngresosCaja,
                                                                0 IngresosEfectivo, 0 ValorDescuento,  0 Base
                                                                from Egresos1
                                                                inner join Egresos2 on Egresos1.Numero=Egresos2.Numero
                                                                where Egresos1.Anulado=0 and Egresos1.numerocajaapertura=@numero
                                                                UNION ALL
                                                                ----obtengo el total de los recibos que se han generados en la caja
                                                                select 0 PagoAProveedores, ISNULL(SUM(case when recibos2.Naturaleza='C' then recibos2.Valor else recibos2.Valor*-1 end), 0) IngresoCartera, 0 TotalGastosCaja, 0 TotalIngresosCaja,
                                                                0 IngresosEfectivo, 0 ValorDescuento,  0 Base
                                                                from recibos1
                                                                inner join recibos2 on recibos1.Numero=recibos2.Numero
                                                                where recibos1.Anulado=0 and recibos1.numerocajaapertura=@numero
                                                                UNION ALL
                                                                --Obtengo el valor de otros gastos
                                                                select 0 PagoAProveedores, 0 IngresoCartera, ISNULL(sum(salida),0)*-1 TotalGastosCaja, 0 TotalIngresosCaja, 0 IngresosEfectivo, 0 ValorDescuento,  0 Base
                                                                from cajasingresos where numeroapertura=@numero
                                                                UNION ALL
                                                                --Obtengo el valor de otros ingresos
                                                                select 0 PagoAProveedores, 0 IngresoCartera, 0 TotalGastosCaja, ISNULL(sum(ingreso),0) TotalIngresosCaja, 0 IngresosEfectivo, 0 ValorDescuento,  0 Base
                                                                from cajasingresos where numeroapertura=@numero
                                                                UNION ALL
                                                                --Ingresos en efectivo
                                                                select 0 PagoAProveedores, 0 IngresoCartera, 0 TotalGastosCaja, 0 TotalIngresosCaja, ISNULL(sum(valor-devuelta),0) IngresosEfectivo, 0 ValorDescuento,  0 Base
                                                                from FormasPago fp
                                                                where numerocajaapertura=@numero and fp.mediopago='10'
                                                                UNION ALL
                                                                --Valor Descuento sobre valor final de la factura
                                                                select  0 PagoAProveedores, 0 IngresoCartera, 0 TotalGastosCaja, 0 TotalIngresosCaja, 0 IngresosEfectivo, ISNULL(sum(valordescuento),0) ValorDescuento, 0 Base
                                                                from Facturas1 f1
                                                                where f1.Anulado=0 and f1.espera=0 and f1.numerocajaapertura=@numero 

                                                                union all 

                                                                select 0 PagoAProveedores, 0 IngresoCartera, 0 TotalGastosCaja, 0 TotalIngresosCaja, 0 IngresosEfectivo, 0 ValorDescuento, ISNULL(sum(Base),0) as Base
                                                                from CajasAperturas where numero=@numero

                                                                ) IngresosGastos"), new SqlParameter("numero", pnumeroapertura));

                // An aggregate with no GROUP BY always returns one row, and each branch wraps its
                // sum in ISNULL. The parses below therefore see numbers rather than DBNull, and
                // this guard acts only as a fallback.
                if (dtbTabla.Rows.Count == 0)
                    return 0;

                // The total is the plain sum of all seven columns. For example, Base 100000 +
                // IngresosEfectivo 250000 + PagoAProveedores -30000 + TotalGastosCaja -20000 +
                // TotalIngresosCaja 10000 + IngresoCartera 5000 + ValorDescuento 0 gives 315000.
                // ToString and double.Parse both use the current culture, so the text round trip
                // agrees on the same machine.
                return double.Parse(dtbTabla.Rows[0]["PagoAProveedores"].ToString()) + double.Parse(dtbTabla.Rows[0]["IngresoCartera"].ToString()) + double.Parse(dtbTabla.Rows[0]["TotalGastosCaja"].ToString())
                    + double.Parse(dtbTabla.Rows[0]["TotalIngresosCaja"].ToString()) + double.Parse(dtbTabla.Rows[0]["IngresosEfectivo"].ToString()) + double.Parse(dtbTabla.Rows[0]["ValorDescuento"].ToString())
                    + double.Parse(dtbTabla.Rows[0]["Base"].ToString());

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                lngAccesoDatos.Dispose();
                dtbTabla.Dispose();
            }
        }


        /// <summary>
        /// Runs the stored procedure paMovimientoCaja for a session number and a movement type and
        /// returns its result set. When the procedure yields no rows the method returns null rather
        /// than an empty table, so callers must test for null.
        /// </summary>
        public static DataTable TirillaMovimientoCaja(string Numero, string tipomovimiento)
        {
            clsAccesoDatos lngAccesoDatos = new clsAccesoDatos();
            DataTable dtbTabla = new DataTable();
            try
            {
                dtbTabla = lngAccesoDatos.EjecutarQry(String.Format(@"exec paMovimientoCaja @numero, @tipomovimiento "),
                    new SqlParameter("numero", Numero),
                    new SqlParameter("tipomovimiento", tipomovimiento));

                if (dtbTabla.Rows.Count == 0)
                    return null;

                return dtbTabla;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                lngAccesoDatos.Dispose();
                dtbTabla.Dispose();
            }
        }


        /// <summary>
        /// Reads the configured base amount of one caja as a decimal. A NULL Base becomes 0 through
        /// ISNULL, and an unknown IdCaja also returns 0, so a caller cannot tell these cases apart
        /// from a real base of zero.
        /// </summary>
        public static decimal SeleccionarBase(string IdCaja)
        {
            clsAccesoDatos lngAccesoDatos = new clsAccesoDatos();
            DataTable dtbTabla = new DataTable();
            try
            {
                dtbTabla = lngAccesoDatos.EjecutarQry(String.Format(@"SELECT ISNULL(base,0) as Base
                                                             FROM Cajas WHERE IdCaja=@idcaja"),
                    new SqlParameter("idcaja", IdCaja)
                    );

                if (dtbTabla.Rows.Count > 0)
                    return decimal.Parse(dtbTabla.Rows[0]["Base"].ToString());

                return 0;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                lngAccesoDatos = null;
                dtbTabla.Dispose();
            }
        }
        /// <summary>
        /// Opens a new session for a caja inside one transaction. It computes the next session
        /// Numero in the normal or contingency series, computes the next numcierre for this caja,
        /// generates a unique ID, then inserts the CajasAperturas row. The method returns true on
        /// commit and throws after rolling back on any failure. Base and SaldoInicial are stored as
        /// given, and the session is marked with the contingency flag from configuration.
        /// </summary>
        public static bool AbrirCaja(string IdBodega, string IdCaja, double Base, int SaldoInicial, string IdUsuario, string responsable)
        {
            SqlConnection sqlConexion = new SqlConnection();
            SqlTransaction sqlTrans = null;
            SqlDataAdapter sqlAdapt = new SqlDataAdapter();
            DataTable dtbTabla = new DataTable();
            DataTable tablaConsecutivos = new DataTable();
            try
            {
                String lngConsulta = "";
                // ConnectionStrings returns null for a missing globalConexion entry, so the
                // .ConnectionString access then throws. At that point sqlTrans is still null, and
                // the catch skips the rollback.
                sqlConexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;

                sqlConexion.Open();
                // Every later statement, including the MAX reads and the ID check, is bound to
                // this transaction. A failure at any step leaves no partial session row behind.
                sqlTrans = sqlConexion.BeginTransaction();



                // Contingency and normal sessions are numbered in separate series, told apart by
                // whether the number contains "CT". The filter chooses the series whose maximum is
                // incremented, a contingency one without its "CT".
                if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["contingenciaactiva"]))
                {
                    // In the contingency series, REPLACE strips "CT" before MAX and +1, so
                    // existing CT00000041 yields 42. The MAX compares text, and it matches numeric
                    // order only while every stored number has the same zero-padded width. When no
                    // row matches, ISNULL gives 0 and the next value is 1.
                    if (ConfigurationManager.AppSettings["contingenciaactiva"].ToString() == "1")
                        sqlAdapt.SelectCommand = new SqlCommand(String.Format("select ISNULL(MAX(REPLACE(Numero,'CT','')),0)+1 AS Numero from CajasAperturas  where numero like '%CT%'"), sqlConexion, sqlTrans);
                    else
                        sqlAdapt.SelectCommand = new SqlCommand(String.Format("select ISNULL(MAX(Numero),0)+1 AS Numero from CajasAperturas  where numero not like '%CT%'"), sqlConexion, sqlTrans);
                }
                else
                    sqlAdapt.SelectCommand = new SqlCommand(String.Format("select ISNULL(MAX(Numero),0)+1 AS Numero from CajasAperturas  where numero not like '%CT%'"), sqlConexion, sqlTrans);

                // The adapter fills tablaConsecutivos with the single computed column Numero.
                sqlAdapt.Fill(tablaConsecutivos);

                string Numero = "";

                // The MAX query always returns one row, so the else branch below serves only as a
                // fallback that starts the normal series at 0000000001.
                if (tablaConsecutivos.Rows.Count > 0)
                {

                    if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["contingenciaactiva"]))
                    {
                        if (ConfigurationManager.AppSettings["contingenciaactiva"].ToString() == "1")
                            Numero = "CT" + tablaConsecutivos.Rows[0]["Numero"].ToString().PadLeft(8, '0');
                        else
                            Numero = tablaConsecutivos.Rows[0]["Numero"].ToString().PadLeft(10, '0');
                    }
                    else
                        Numero = tablaConsecutivos.Rows[0]["Numero"].ToString().PadLeft(10, '0');
                }
                else
                {
                    Numero = "1";
                    Numero = Numero.PadLeft(10, '0');

                }

                int numerocierre = 0;

                // Reset drops both the rows and the Numero column from the first query. Without
                // it, the next Fill would add numcierre beside the old schema instead of producing
                // a fresh one-row table.
                tablaConsecutivos.Reset();
                // numcierre counts sessions per caja rather than globally: a caja whose highest
                // numcierre is 7 gets 8, and a caja with no sessions gets 1.
                sqlAdapt.SelectCommand = new SqlCommand(String.Format(@"select ISNULL(MAX(numcierre),0)+1 AS numcierre FROM CajasAperturas WHERE caja=@idcaja  "), sqlConexion, sqlTrans);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idcaja", IdCaja);
                sqlAdapt.Fill(tablaConsecutivos);
                // Parameters are cleared after each statement so that the next statement on this
                // shared command does not inherit a stale @idcaja.
                sqlAdapt.SelectCommand.Parameters.Clear();
                if (tablaConsecutivos.Rows.Count > 0)
                    numerocierre = int.Parse(tablaConsecutivos.Rows[0]["numcierre"].ToString());
                else
                    numerocierre = 1;




                lngConsulta = "";

                // With an empty prefix and length 32, the ID is "_" followed by all 32 hex digits
                // of a new GUID. The existence check runs on sqlAdapt's command, which replaces
                // its CommandText.
                String ID = GenerarID(32, "", sqlAdapt);

                lngConsulta = String.Format(@" insert into CajasAperturas(ID, Caja, FechaApertura, Base, IdUsuario, IdBodega, SaldoInicial, numero, Consecutivo, Contingencia, numcierre, responsable)
                                                        values(@id, @caja, @fechaapertura, @base, @idusuario, @idbodega, @saldoinicial, @numero, @consecutivo, @contingencia, @numcierre, @responsable)"
                    );

                // The insert reuses the same SelectCommand, which is still bound to the open
                // connection and transaction. Its text is set here because GenerarID left the
                // lookup query in place.
                sqlAdapt.SelectCommand.CommandText = lngConsulta;

                sqlAdapt.SelectCommand.Parameters.AddWithValue("id", ID);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("caja", IdCaja);
                // The opening timestamp comes from the application machine's clock, not from the
                // database server.
                sqlAdapt.SelectCommand.Parameters.AddWithValue("fechaapertura", DateTime.Now);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("base", Base);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idusuario", IdUsuario);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idbodega", IdBodega);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("saldoinicial", SaldoInicial);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", Numero);
                // Every new session starts with consecutivo 1.
                sqlAdapt.SelectCommand.Parameters.AddWithValue("consecutivo", 1);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("numcierre", numerocierre);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("responsable", responsable);




                // The contingencia column mirrors the configuration value that chose the numbering
                // series above, so a CT-numbered session is stored with contingencia = true.
                if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["contingenciaactiva"]))
                {
                    if (ConfigurationManager.AppSettings["contingenciaactiva"].ToString() == "1")
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("contingencia", true);
                    else
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("contingencia", false);
                }
                else
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("contingencia", false);


                // The insert runs through the adapter's SelectCommand with ExecuteNonQuery.
                // Parameters are matched by name, so the order in which they were added above does
                // not matter.
                sqlAdapt.SelectCommand.ExecuteNonQuery();
                sqlAdapt.SelectCommand.Parameters.Clear();



                // The commit happens only after the insert succeeds, so the number, numcierre and
                // ID are persisted together.
                sqlTrans.Commit();

                return true;
            }
            catch (Exception ex)
            {
                // sqlTrans is null only when the failure happened before BeginTransaction, for
                // example while opening the connection.
                if (sqlTrans != null) sqlTrans.Rollback();
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                // The cleanup runs on both success and failure. The connection is closed only if
                // it reached the Open state, and the other objects are disposed regardless.
                if (sqlConexion.State == ConnectionState.Open)
                    sqlConexion.Close();
                sqlConexion.Dispose();
                dtbTabla.Dispose();
                if (sqlTrans != null) sqlTrans.Dispose();
                sqlAdapt.Dispose();
                tablaConsecutivos.Dispose();
            }
        }
        /// <summary>
        /// Lists every caja with no filter and no ORDER BY, so the row order is whatever the server
        /// returns.
        /// </summary>
        public static DataTable Seleccionar()
        {
            clsAccesoDatos lngAccesoDatos = new clsAccesoDatos();
            DataTable dtbTabla = new DataTable();
            try
            {
                dtbTabla = lngAccesoDatos.EjecutarQry(String.Format(@"select IdCaja, Caja,IdConsecutivo, IdBodega, Estado, Base
                                                             from Cajas"));

                return dtbTabla;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                lngAccesoDatos.Dispose();
                dtbTabla.Dispose();
            }
        }
        /// <summary>
        /// Returns the IdConsecutivo of an active (estado = 1) assignment in CajasConsecutivos for
        /// this caja, or "" when there is none. With several active rows and no ORDER BY, which one
        /// comes first is up to the server.
        /// </summary>
        public static string SeleccionarCajaConsecutivoFE(string pidcaja)
        {
            clsAccesoDatos lngAccesoDatos = new clsAccesoDatos();
            DataTable dtbTabla = new DataTable();
            try
            {
                dtbTabla = lngAccesoDatos.EjecutarQry(String.Format(@"select cc.idconsecutivo as IdConsecutivo
                                                            from  CajasConsecutivos cc 
                                                            where cc.idcaja=@idcaja     and cc.estado=1"), new SqlParameter("idcaja", pidcaja));

                if (dtbTabla.Rows.Count > 0)
                    return dtbTabla.Rows[0]["IdConsecutivo"].ToString();
                else
                    return "";
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                lngAccesoDatos.Dispose();
                dtbTabla.Dispose();
            }
        }


        /// <summary>
        /// Builds lookup rows whose display text joins IdCaja and the name with " | ". Under SQL
        /// Server's default null handling, a NULL name makes the whole label NULL.
        /// </summary>
        public static DataTable SeleccionarCombobox()
        {
            clsAccesoDatos lngAccesoDatos = new clsAccesoDatos();
            DataTable dtbTabla = new DataTable();
            try
            {
                dtbTabla = lngAccesoDatos.EjecutarQry(String.Format(@"select IdCaja, IdCaja + ' | ' + Caja as Caja
                                                             from Cajas order by Caja"));

                return dtbTabla;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                lngAccesoDatos.Dispose();
                dtbTabla.Dispose();
            }
        }

        /// <summary>
        /// Same columns as Seleccionar(), limited to cajas whose Estado is 1.
        /// </summary>
        public static DataTable SeleccionarActivos()
        {
            clsAccesoDatos lngAccesoDatos = new clsAccesoDatos();
            DataTable dtbTabla = new DataTable();
            try
            {
                dtbTabla = lngAccesoDatos.EjecutarQry(String.Format(@"SELECT IdCaja, Caja,IdConsecutivo, IdBodega, Estado, Base
                                                             FROM Cajas where Estado=1"));

                return dtbTabla;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                lngAccesoDatos.Dispose();
                dtbTabla.Dispose();
            }
        }
        /// <summary>
        /// Returns the full editing row for one caja, including IdListaPrecios and serial, with a
        /// NULL Base read as 0. An unknown code yields an empty table rather than null.
        /// </summary>
        public static DataTable Seleccionar(string Codigo)
        {
            clsAccesoDatos lngAccesoDatos = new clsAccesoDatos();
            DataTable dtbTabla = new DataTable();
            try
            {
                dtbTabla = lngAccesoDatos.EjecutarQry(String.Format(@"SELECT IdCaja, Caja, IdConsecutivo, IdBodega, Estado, IdListaPrecios, ISNULL(Base,0) as Base, serial as  Serial
                                                            FROM Cajas
                                                            WHERE IdCaja=@idcaja "),
                    new SqlParameter("idcaja", Codigo)
                    );

                return dtbTabla;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                lngAccesoDatos.Dispose();
                dtbTabla.Dispose();
            }
        }
        /// <summary>
        /// Reads the single IdConsecutivo stored on the Cajas row itself, unlike
        /// SeleccionarCajaConsecutivoFE, which reads the assignment table. DBNull converts to "",
        /// so a NULL column and a missing caja both return "".
        /// </summary>
        public static string SeleccionarConsecutivo(string pidcaja)
        {
            clsAccesoDatos lngAccesoDatos = new clsAccesoDatos();
            DataTable dtbTabla = new DataTable();
            try
            {
                dtbTabla = lngAccesoDatos.EjecutarQry(String.Format(@"SELECT  IdConsecutivo 
                                                            FROM Cajas   
                                                            WHERE idcaja=@idcaja "),
                    new SqlParameter("idcaja", pidcaja)
                    );

                if (dtbTabla.Rows.Count > 0)
                    return dtbTabla.Rows[0]["IdConsecutivo"].ToString();
                else
                    return "";
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                lngAccesoDatos.Dispose();
                dtbTabla.Dispose();
            }
        }
        /// <summary>
        /// Lists every consecutive assigned to the caja in CajasConsecutivos, with the caja name
        /// and consecutive description looked up by TOP 1 subqueries. A missing match leaves that
        /// column NULL instead of dropping the row.
        /// </summary>
        public static DataTable SeleccionarCajaConsecutivos(string pidcaja)
        {
            clsAccesoDatos lngAccesoDatos = new clsAccesoDatos();
            DataTable dtbTabla = new DataTable();
            try
            {
                dtbTabla = lngAccesoDatos.EjecutarQry(String.Format(@"SELECT 
                                                            cc.idcaja AS IdCaja, 
                                                            (SELECT TOP 1 Caja FROM Cajas c WHERE cc.idcaja = c.idcaja) AS Caja, 
                                                            cc.idconsecutivo AS IdConsecutivo,  
                                                            (SELECT TOP 1 Consecutivo FROM Consecutivos c WHERE cc.idconsecutivo = c.idconsecutivo) AS Consecutivo, 
                                                            cc.estado AS Estado 
                                                        FROM CajasConsecutivos cc 
                                                        WHERE cc.idcaja = @idcaja;"),
                    new SqlParameter("idcaja", pidcaja)
                    );

                return dtbTabla;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                lngAccesoDatos.Dispose();
                dtbTabla.Dispose();
            }
        }


        /// <summary>
        /// Same shape as SeleccionarCajaConsecutivos, keeping only assignments whose estado is 1.
        /// </summary>
        public static DataTable SeleccionarCajaConsecutivosActivos(string pidcaja)
        {
            clsAccesoDatos lngAccesoDatos = new clsAccesoDatos();
            DataTable dtbTabla = new DataTable();
            try
            {
                dtbTabla = lngAccesoDatos.EjecutarQry(String.Format(@"SELECT 
                                                                cc.idcaja AS IdCaja, 
                                                                (SELECT TOP 1 Caja FROM Cajas c WHERE cc.idcaja = c.idcaja) AS Caja, 
                                                                cc.idconsecutivo AS IdConsecutivo,  
                                                                (SELECT TOP 1 Consecutivo FROM Consecutivos c WHERE cc.idconsecutivo = c.idconsecutivo) AS Consecutivo, 
                                                                cc.estado AS Estado 
                                                            FROM CajasConsecutivos cc 
                                                            WHERE cc.idcaja = @idcaja AND cc.estado = 1;"),
                    new SqlParameter("idcaja", pidcaja)
                    );

                return dtbTabla;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                lngAccesoDatos.Dispose();
                dtbTabla.Dispose();
            }
        }
        /// <summary>
        /// Finds a session of this user that is still open (FechaCierre NULL) and returns its Caja
        /// and IdUsuario. TOP 1 without ORDER BY picks one arbitrary open session when there are
        /// several, and no open session gives an empty table.
        /// </summary>
        public static DataTable SeleccionarCajaAperturaUsuario(string IdUsuario)
        {
            clsAccesoDatos lngAccesoDatos = new clsAccesoDatos();
            DataTable dtbTabla = new DataTable();
            try
            {
                string lngConsulta = @"SELECT TOP 1 Caja, IdUsuario
                         FROM CajasAperturas
                         WHERE IdUsuario = @IdUsuario  
                         AND FechaCierre IS NULL";
                SqlParameter param = new SqlParameter("@IdUsuario", IdUsuario);
                dtbTabla = lngAccesoDatos.EjecutarQry(lngConsulta, param);

                return dtbTabla;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                lngAccesoDatos.Dispose();
                dtbTabla.Dispose();
            }
        }
        /// <summary>
        /// Answers "SI" when the user has at least one open session on this caja and "NO"
        /// otherwise, as strings rather than a bool.
        /// </summary>
        public static string CajaAperturaUsuarioAbierta(string IdUsuario, string IdCaja)
        {
            clsAccesoDatos lngAccesoDatos = new clsAccesoDatos();
            DataTable dtbTabla = new DataTable();
            try
            {
                dtbTabla = lngAccesoDatos.EjecutarQry(String.Format(@"SELECT TOP 1  Caja, IdUsuario
                                                             from CajasAperturas
                                                             where IdUsuario=@idusuario  
                                                                AND Caja=@idcaja  
                                                             AND FechaCierre IS NULL"),
                    new SqlParameter("idusuario", IdUsuario),
                    new SqlParameter("idcaja", IdCaja));

                if (dtbTabla.Rows.Count == 0)
                    return "NO";
                else
                    return "SI";

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                lngAccesoDatos.Dispose();
                dtbTabla.Dispose();
            }
        }

        /// <summary>
        /// Lists the manual cash movements of one user, caja and session, newest first. Each row
        /// carries every cajasingresos column plus the supplier's razonsocial, matched on nit by a
        /// TOP 1 subquery that yields NULL for a movement without a known supplier.
        /// </summary>
        public static DataTable ConsultarCajaIngresos(string pidusuario, string pidcaja, string pnumeroapertura)
        {
            clsAccesoDatos lngAccesoDatos = new clsAccesoDatos();
            DataTable dtbTabla = new DataTable();
            try
            {
                dtbTabla = lngAccesoDatos.EjecutarQry(String.Format(@"select 

                                                            (SELECT TOP 1 razonsocial from Proveedores  where nit=c.idproveedor) as Proveedor,

                                                            c.*

                                                             from cajasingresos c
                                                             where c.idusuario=@idusuario  
                                                                and c.caja=@idcaja  
                                                                and c.numeroapertura=@numeroapertura  
                                                             order by c.fecha desc"),
                    new SqlParameter("idusuario", pidusuario),
                    new SqlParameter("idcaja", pidcaja),
                    new SqlParameter("numeroapertura", pnumeroapertura)
                    );

                return dtbTabla;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                lngAccesoDatos.Dispose();
                dtbTabla.Dispose();
            }
        }


        /// <summary>
        /// Returns the Numero of the user's most recently opened session that is still open on any
        /// caja, or "" when none is open. The row is read as "numero" although the query names it
        /// Numero; DataRow lookups by name ignore case when no two columns differ only by case.
        /// </summary>
        public static string ConsultarIdCajaApertura(string pIdUsuario)
        {
            clsAccesoDatos lngAccesoDatos = new clsAccesoDatos();
            DataTable dtbTabla = new DataTable();
            try
            {
                dtbTabla = lngAccesoDatos.EjecutarQry(String.Format(@"SELECT TOP 1 Numero
                                                             from CajasAperturas
                                                             where IdUsuario=@idusuario 
                                                                AND FechaCierre IS NULL  
                                                             Order by FechaApertura desc"),
                    new SqlParameter("idusuario", pIdUsuario)
                    );

                if (dtbTabla.Rows.Count > 0)
                    return dtbTabla.Rows[0]["numero"].ToString();
                else
                    return "";
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                lngAccesoDatos.Dispose();
                dtbTabla.Dispose();
            }
        }
        /// <summary>
        /// Same as the one-argument overload, but limited to one caja, so a user with open sessions
        /// on two cajas gets the one for the caja asked about.
        /// </summary>
        public static string ConsultarIdCajaApertura(string pIdUsuario, string pIdCaja)
        {
            clsAccesoDatos lngAccesoDatos = new clsAccesoDatos();
            DataTable dtbTabla = new DataTable();
            try
            {
                dtbTabla = lngAccesoDatos.EjecutarQry(String.Format(@"SELECT TOP 1 numero
                                                             from CajasAperturas
                                                             where IdUsuario=@idusuario  
                                                             and Caja=@idcaja   
                                                                AND FechaCierre IS NULL  
                                                             Order by FechaApertura desc"),
                    new SqlParameter("idusuario", pIdUsuario), new SqlParameter("idcaja", pIdCaja)
                    );

                if (dtbTabla.Rows.Count > 0)
                    return dtbTabla.Rows[0]["numero"].ToString();
                else
                    return "";
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                lngAccesoDatos.Dispose();
                dtbTabla.Dispose();
            }
        }
        /// <summary>
        /// Returns the Numero of a session of this caja opened on the same calendar day as pfecha;
        /// the time part is dropped by CONVERT(date). Open and closed sessions both qualify, and
        /// with several that day and no ORDER BY, which one is returned is up to the server.
        /// </summary>
        public static string ConsultarNumeroCajaApertura(DateTime pfecha, string pIdCaja)
        {
            clsAccesoDatos lngAccesoDatos = new clsAccesoDatos();
            DataTable dtbTabla = new DataTable();
            try
            {
                dtbTabla = lngAccesoDatos.EjecutarQry(String.Format(@"SELECT TOP 1 numero
                                                             from CajasAperturas
                                                             where  Caja=@idcaja   
                                                                AND CONVERT(date, FechaApertura)=CONVERT(date, @fecha)"),
                    new SqlParameter("fecha", pfecha)
                    , new SqlParameter("idcaja", pIdCaja)
                    );

                if (dtbTabla.Rows.Count > 0)
                    return dtbTabla.Rows[0]["numero"].ToString();
                else
                    return "";
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                lngAccesoDatos.Dispose();
                dtbTabla.Dispose();
            }
        }

        /// <summary>
        /// Same lookup as the two-argument overload, but run on the caller's adapter, so it sees
        /// uncommitted rows of the caller's transaction. The caller must already have set
        /// SelectCommand with its connection. This method replaces that command's CommandText and
        /// clears its parameters, so the caller must set new text before reusing it.
        /// </summary>
        public static string ConsultarIdCajaApertura(string pIdUsuario, string pIdCaja, SqlDataAdapter sqlAdapt)
        {
            DataTable dtbTabla = new DataTable();
            try
            {
                string lngConsulta = String.Format(@"SELECT TOP 1 numero
                                                    FROM CajasAperturas
                                                    WHERE IdUsuario = @idusuario 
                                                      AND Caja = @idcaja 
                                                      AND FechaCierre IS NULL  
                                                    ORDER BY FechaApertura DESC");

                sqlAdapt.SelectCommand.CommandText = lngConsulta;
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idusuario", pIdUsuario);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idcaja", pIdCaja);

                sqlAdapt.Fill(dtbTabla);
                sqlAdapt.SelectCommand.Parameters.Clear();

                if (dtbTabla.Rows.Count > 0)
                    return dtbTabla.Rows[0]["numero"].ToString();
                else
                    return "";
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dtbTabla.Dispose();
            }
        }

        /// <summary>
        /// The four navigation methods return at most one Cajas row, ordered by IdCaja; this one
        /// returns the lowest.
        /// </summary>
        public static DataTable SeleccionarPrimerRegistro()
        {
            clsAccesoDatos lngAccesoDatos = new clsAccesoDatos();
            DataTable dtbTabla = new DataTable();
            try
            {
                dtbTabla = lngAccesoDatos.EjecutarQry(String.Format(@"SELECT TOP 1 * FROM Cajas ORDER BY IdCaja"));

                return dtbTabla;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                lngAccesoDatos.Dispose();
                dtbTabla.Dispose();
            }
        }
        /// <summary>
        /// Returns the Cajas row with the highest IdCaja, or an empty table when Cajas is empty.
        /// </summary>
        public static DataTable SeleccionarUltimoRegistro()
        {
            clsAccesoDatos lngAccesoDatos = new clsAccesoDatos();
            DataTable dtbTabla = new DataTable();
            try
            {
                dtbTabla = lngAccesoDatos.EjecutarQry(String.Format(@"SELECT TOP 1 * FROM Cajas ORDER BY IdCaja DESC"));

                return dtbTabla;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                lngAccesoDatos.Dispose();
                dtbTabla.Dispose();
            }
        }
        /// <summary>
        /// Returns the row whose IdCaja sorts immediately after Codigo. At the last caja the table
        /// comes back empty, and Codigo itself need not exist.
        /// </summary>
        public static DataTable SeleccionarSiguienteRegistro(string Codigo)
        {
            clsAccesoDatos lngAccesoDatos = new clsAccesoDatos();
            DataTable dtbTabla = new DataTable();
            try
            {
                dtbTabla = lngAccesoDatos.EjecutarQry(String.Format(@"SELECT TOP 1 * FROM Cajas WHERE IdCaja > @idcaja ORDER BY IdCaja"), new SqlParameter("idcaja", Codigo));

                return dtbTabla;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                lngAccesoDatos.Dispose();
                dtbTabla.Dispose();
            }
        }
        /// <summary>
        /// Mirror of SeleccionarSiguienteRegistro: returns the nearest IdCaja before Codigo, or an
        /// empty table at the first caja.
        /// </summary>
        public static DataTable SeleccionarAnteriorRegistro(string Codigo)
        {
            clsAccesoDatos lngAccesoDatos = new clsAccesoDatos();
            DataTable dtbTabla = new DataTable();
            try
            {
                dtbTabla = lngAccesoDatos.EjecutarQry(String.Format(@"SELECT TOP 1   * from Cajas where IdCaja < @idcaja  order by IdCaja desc"), new SqlParameter("idcaja", Codigo));

                return dtbTabla;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                lngAccesoDatos.Dispose();
                dtbTabla.Dispose();
            }
        }
        /// <summary>
        /// Creates or updates a caja and replaces its whole set of consecutive assignments in one
        /// transaction. dtConsecutivo must contain the columns idconsecutivo and estado; a missing
        /// column, a bad estado value or any SQL error rolls back both the Cajas change and the
        /// assignment rewrite.
        /// </summary>
        public static bool Guardar(string Codigo, string Descripcion, bool Estado, string IdConsecutivo, string IdBodega, string IdListaPrecios, decimal Base, DataTable dtConsecutivo, string pserial)
        {
            SqlConnection sqlConexion = new SqlConnection();
            SqlTransaction sqlTrans = null;
            SqlDataAdapter sqlAdapt = new SqlDataAdapter();

            try
            {
                String lngConsulta = "";
                sqlConexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;

                sqlConexion.Open();
                sqlTrans = sqlConexion.BeginTransaction();

                sqlAdapt.SelectCommand = new SqlCommand();
                sqlAdapt.SelectCommand.Connection = sqlConexion;
                sqlAdapt.SelectCommand.Transaction = sqlTrans;

                // The batch is an upsert. UPDATE changes the row if it exists; INSERT ... WHERE
                // NOT EXISTS then adds it only when the UPDATE found nothing. Both statements
                // share the same parameter values.
                lngConsulta = String.Format(@"update Cajas
	                                    set Caja=@caja,
                                            Estado=@estado,
                                            IdConsecutivo=@idconsecutivo,
                                            IdBodega=@idbodega,
                                            IdListaPrecios=@listaprecio,
                                            Base=@base, serial=@serial

	                                where IdCaja=@idcaja ;
                                   
	                                insert into Cajas(IdCaja, Caja, Estado, IdConsecutivo, IdBodega, IdListaPrecios, Base, serial)
	                                 select @idcaja, @caja, @estado, @idconsecutivo, @idbodega, @listaprecio, @base, @serial
                                    where NOT EXISTS(select IdCaja from Cajas where IdCaja=@idcaja );"
                    );

                sqlAdapt.SelectCommand.Parameters.AddWithValue("idcaja", Codigo);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("caja", Descripcion);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("estado", Estado);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idconsecutivo", IdConsecutivo);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idbodega", IdBodega);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("listaprecio", IdListaPrecios);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("base", Base);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("serial", pserial);

                sqlAdapt.SelectCommand.CommandText = lngConsulta;
                sqlAdapt.SelectCommand.ExecuteNonQuery();
                sqlAdapt.SelectCommand.Parameters.Clear();



                // All existing assignments for the caja are deleted first, and the loop below
                // reinserts the rows from dtConsecutivo. The table in the database ends up exactly
                // matching the caller's grid.
                lngConsulta = String.Format(@"delete from CajasConsecutivos where idcaja=@idcaja");
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idcaja", Codigo);
                sqlAdapt.SelectCommand.CommandText = lngConsulta;
                sqlAdapt.SelectCommand.ExecuteNonQuery();
                sqlAdapt.SelectCommand.Parameters.Clear();


                for (int i = 0; i < dtConsecutivo.Rows.Count; i++)
                {
                    // Blank grid rows, such as an unfilled new row, are skipped rather than
                    // inserted with an empty id.
                    if (dtConsecutivo.Rows[i]["idconsecutivo"].ToString().Trim() == "")
                        continue;

                    lngConsulta = String.Format(@" insert into CajasConsecutivos(idcaja, idconsecutivo, estado)
	                                             select @idcaja, @idconsecutivo, @estado");

                    sqlAdapt.SelectCommand.Parameters.AddWithValue("idcaja", Codigo);
                    // An empty estado is treated as "True". Other values go through bool.Parse,
                    // which accepts only true or false in any letter case, so a value such as 1
                    // throws and rolls back the whole save.
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("estado", bool.Parse(dtConsecutivo.Rows[i]["estado"].ToString() == "" ? "True" : dtConsecutivo.Rows[i]["estado"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("idconsecutivo", dtConsecutivo.Rows[i]["idconsecutivo"].ToString());
                    sqlAdapt.SelectCommand.CommandText = lngConsulta;
                    sqlAdapt.SelectCommand.ExecuteNonQuery();
                    sqlAdapt.SelectCommand.Parameters.Clear();
                }





                // The commit covers the upsert, the delete and every reinsert together, so a
                // failure partway leaves the previous assignments in place.
                sqlTrans.Commit();

                return true;
            }
            catch (Exception ex)
            {
                if (sqlTrans != null) sqlTrans.Rollback();
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                if (sqlConexion.State == ConnectionState.Open)
                    sqlConexion.Close();
                sqlConexion.Dispose();
                sqlAdapt.Dispose();
                if (sqlTrans != null) sqlTrans.Dispose();
            }
        }
        /// <summary>
        /// Records one manual cash movement (ingreso or salida) for a session in cajasingresos and
        /// returns the generated ID. paravalor goes into the column chosen by paratipomovimiento,
        /// and the other column gets 0.
        /// </summary>
        public static String GuardarMovimientoCaja(string paracaja, string paraidbodega, string paranumeroapertura, string paraidusuario, string paraconcepto, decimal paravalor, string paratipomovimiento, string paraidproveedor, string paraformapago)
        {
            SqlConnection sqlConexion = new SqlConnection();
            SqlTransaction sqlTrans = null;
            SqlDataAdapter sqlAdapt = new SqlDataAdapter();

            try
            {
                String lngConsulta;
                sqlConexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;

                sqlConexion.Open();
                sqlTrans = sqlConexion.BeginTransaction();

                sqlAdapt.SelectCommand = new SqlCommand();
                sqlAdapt.SelectCommand.Connection = sqlConexion;
                sqlAdapt.SelectCommand.Transaction = sqlTrans;


                lngConsulta = "";
                // The ID is the session number, an underscore, and the first 10 hex digits of a
                // new GUID. Session 0000000012 might get 0000000012_3f9a1c2b7d.
                string ID = GenerarIDIngresoCaja(paranumeroapertura, sqlAdapt);
                lngConsulta = String.Format(@"insert into cajasingresos(id, caja, idusuario, idbodega, numeroapertura, concepto, fecha, ingreso, salida, idproveedor, formapago)
                                                   values(@id, @caja, @idusuario, @idbodega, @numeroapertura, @concepto, @fecha, @ingreso, @salida, @idproveedor, @formapago)"
                    );

                sqlAdapt.SelectCommand.CommandText = lngConsulta;
                sqlAdapt.SelectCommand.Parameters.AddWithValue("id", ID);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("caja", paracaja);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idusuario", paraidusuario);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idbodega", paraidbodega);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("numeroapertura", paranumeroapertura);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("concepto", paraconcepto);
                // The movement time is taken from the application machine's clock.
                sqlAdapt.SelectCommand.Parameters.AddWithValue("fecha", DateTime.Now);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idproveedor", paraidproveedor);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("formapago", paraformapago);
                // Only the exact lowercase texts "ingreso" and "salida" add the two amount
                // parameters. Any other value leaves @ingreso and @salida undeclared, so the
                // insert fails and is handled by the catch below.
                switch (paratipomovimiento)
                {
                    case "ingreso":
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("ingreso", paravalor);
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("salida", 0);
                        break;
                    case "salida":
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("ingreso", 0);
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("salida", paravalor);
                        break;
                }

                sqlAdapt.SelectCommand.ExecuteNonQuery();
                sqlAdapt.SelectCommand.Parameters.Clear();



                sqlTrans.Commit();

                return ID;
            }
            catch (Exception ex)
            {
                // The failing command's text, as rendered by General.GetQuery, is captured before
                // the rollback and appended to the message to show which statement failed.
                string query = sqlAdapt.SelectCommand != null ? General.GetQuery(sqlAdapt.SelectCommand) : "";
                if (sqlTrans != null) sqlTrans.Rollback();
                throw new Exception(ex.Message + ". QUERY ERROR: " + query, ex.InnerException);
            }
            finally
            {
                if (sqlConexion.State == ConnectionState.Open)
                    sqlConexion.Close();
                sqlConexion.Dispose();

                if (sqlTrans != null) sqlTrans.Dispose();
                sqlAdapt.Dispose();
            }
        }
        /// <summary>
        /// Reports whether the caja has an open session. Because the query keeps only rows with
        /// FechaCierre NULL, any row it finds yields "A", and a caja with no open session yields
        /// "N".
        /// </summary>
        public static string CajaAbierta(string IdCaja)
        {
            clsAccesoDatos lngAccesoDatos = new clsAccesoDatos();
            DataTable dtbTabla = new DataTable();

            try
            {
                string lngConsulta = @"SELECT TOP 1 FechaApertura, FechaCierre
                         FROM CajasAperturas
                         WHERE Caja = @Caja AND FechaCierre IS NULL";
                SqlParameter param = new SqlParameter("@Caja", IdCaja);

                dtbTabla = lngAccesoDatos.EjecutarQry(lngConsulta, param);

                if (dtbTabla.Rows.Count == 0)
                    return "N"; // No existe
                else
                {
                    if (Convert.IsDBNull(dtbTabla.Rows[0]["FechaCierre"]))
                        return "A"; // Abierta
                    else
                        return "C"; // Cerrada
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                lngAccesoDatos.Dispose();
                dtbTabla.Dispose();
            }
        }
        /// <summary>
        /// Checks for an open session of this user on this caja and bodega opened today, with the
        /// day taken from the application clock and compared by date only. Like CajaAbierta, the
        /// filter means the result is "A" or "N".
        /// </summary>
        public static string EstadoCaja(string IdBodega, string IdCaja, string IdUsuario, string Vacio)
        {
            clsAccesoDatos lngAccesoDatos = new clsAccesoDatos();
            DataTable dtbTabla = new DataTable();

            try
            {
                string lngConsulta = @"
            SELECT TOP 1 FechaApertura, FechaCierre
            FROM CajasAperturas
            WHERE IdBodega = @IdBodega 
                AND Caja = @IdCaja 
                AND IdUsuario = @IdUsuario 
                AND CAST(FechaApertura AS DATE) = CAST(@fecha AS DATE)
                AND FechaCierre IS NULL
            ORDER BY FechaApertura DESC";

                // DateTime.Now is passed whole, and CAST(@fecha AS DATE) drops its time so that
                // any opening time today matches.
                SqlParameter[] lngParams = new SqlParameter[]
                {
                    new SqlParameter("@IdBodega", IdBodega),
                    new SqlParameter("@IdCaja", IdCaja),
                    new SqlParameter("@IdUsuario", IdUsuario),
                    new SqlParameter("@fecha", DateTime.Now)
                };

                dtbTabla = lngAccesoDatos.EjecutarQry(lngConsulta, lngParams);

                if (dtbTabla.Rows.Count == 0)
                    return "N"; // No existe
                else
                {
                    if (Convert.IsDBNull(dtbTabla.Rows[0]["FechaCierre"]))
                        return "A"; // Abierta
                    else
                        return "C"; // Cerrada
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                lngAccesoDatos.Dispose();
                dtbTabla.Dispose();
            }
        }
        /// <summary>
        /// Looks at every open session of the user across all cajas, newest first. The result is
        /// "A" when at least one exists and "N" when none do.
        /// </summary>
        public static string EstadoCajaUsuario(string IdCaja, string IdUsuario)
        {
            clsAccesoDatos lngAccesoDatos = new clsAccesoDatos();
            DataTable dtbTabla = new DataTable();
            try
            {
                dtbTabla = lngAccesoDatos.EjecutarQry(String.Format(@"select  FechaApertura, FechaCierre
                                                             from CajasAperturas
                                                             where IdUsuario=@idusuario  AND FechaCierre IS NULL                                                              
                                                             order by FechaApertura desc"), new SqlParameter("idusuario", IdUsuario));
                if (dtbTabla.Rows.Count == 0)
                    return "N";
                else
                {
                    // The loop returns "A" at the first row whose FechaCierre is NULL, which is
                    // the first row given the query's filter.
                    for (int i = 0; i < dtbTabla.Rows.Count; i++)
                        if (Convert.IsDBNull(dtbTabla.Rows[i]["FechaCierre"]))
                            return "A";

                    return "C";
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                lngAccesoDatos.Dispose();
                dtbTabla.Dispose();
            }
        }
        /// <summary>
        /// Variant of EstadoCaja that takes the day as text. Fecha must be eight digits in
        /// year-month-day order to equal FORMAT(FechaApertura, 'yyyyMMdd'). UPPER on both sides
        /// makes the user match ignore letter case whatever the column collation.
        /// </summary>
        public static string EstadoCaja(string IdBodega, string IdCaja, string Fecha, string IdUsuario, string Vacio)
        {
            clsAccesoDatos lngAccesoDatos = new clsAccesoDatos();
            DataTable dtbTabla = new DataTable();
            try
            {
                dtbTabla = lngAccesoDatos.EjecutarQry(String.Format(
                    @"SELECT FechaApertura, FechaCierre
                                                            FROM CajasAperturas
                                                            WHERE IdBodega = @idbodega
                                                              AND Caja = @idcaja
                                                              AND UPPER(IdUsuario) = UPPER(@idusuario)
                                                              AND FORMAT(FechaApertura, 'yyyyMMdd') = @fecha
                                                              AND FechaCierre IS NULL"),
                    new SqlParameter("idbodega", IdBodega),
                    new SqlParameter("idcaja", IdCaja),
                    new SqlParameter("fecha", Fecha),
                    new SqlParameter("idusuario", IdUsuario));

                if (dtbTabla.Rows.Count == 0)
                    return "N";
                else
                {
                    if (Convert.IsDBNull(dtbTabla.Rows[0]["FechaCierre"]))
                        return "A";
                    else
                        return "C";
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                lngAccesoDatos.Dispose();
                dtbTabla.Dispose();
            }
        }
        /// <summary>
        /// Closes one session, identified by numeroapertura, inside a transaction. It stores the
        /// closing time, the cash and count totals, the count of each note and coin denomination,
        /// and the current contingency flag. When cierreDiasAnteriores is false the closing time is
        /// now; otherwise it is the caller's Fecha, so an earlier day can be closed with that day's
        /// date.
        /// </summary>
        public static bool CerrarCaja(string numeroapertura, string IdBodega, string IdCaja, string Fecha, bool cierreDiasAnteriores, double Efectivo, double Arqueo, int Billete100, int Billete50, int Billete20, int Billete10, int Billete5, int Billete2, int Billete1, int Moneda1000, int Moneda500, int Moneda200, int Moneda100, int Moneda50, int Moneda20, string IdUsuario)
        {
            var resultado = true;
            SqlConnection sqlConexion = new SqlConnection();
            SqlTransaction sqlTrans = null;
            SqlDataAdapter sqlAdapt = new SqlDataAdapter();

            try
            {
                String lngConsulta = "";
                sqlConexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;

                sqlConexion.Open();
                sqlTrans = sqlConexion.BeginTransaction();


                lngConsulta = "";
                sqlAdapt.SelectCommand = new SqlCommand();
                sqlAdapt.SelectCommand.Connection = sqlConexion;
                sqlAdapt.SelectCommand.Transaction = sqlTrans;
                // The command waits up to 150 seconds before timing out.
                sqlAdapt.SelectCommand.CommandTimeout = 150;

                // Closing today's session: FechaCierre is stamped with the application clock.
                if (cierreDiasAnteriores == false)
                {

                    lngConsulta = String.Format(@"update CajasAperturas
                                                  set FechaCierre=@fechacierre,
                                                      ValorEfectivo=@valorefectivo,
                                                      valorArqueo=@valorarqueo,
                                                      Billete100=@billete100,
                                                      Billete50=@billete50,
                                                      Billete20=@billete20,
                                                      Billete10=@billete10,
                                                      Billete5=@billete5,
                                                      Billete2=@billete2,
                                                      Billete1=@billete1,
                                                      Moneda1000=@moneda1000,
                                                      Moneda500=@moneda500,
                                                      Moneda200=@moneda200,
                                                      Moneda100=@moneda100,
                                                      Moneda50=@moneda50,
                                                      Moneda20=@moneda20,
                                                      contingencia=@contingencia 
                                                      --- responsable=@responsable

                                                  where numero=@numero");


                    sqlAdapt.SelectCommand.CommandText = lngConsulta;
                    // The UPDATE refers only to @numero for its row. The bodega, caja, user and
                    // date values added here are not used to pick the row, so numeroapertura alone
                    // decides which session is closed.
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("idbodega", IdBodega);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("idcaja", IdCaja);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("idusuario", IdUsuario);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("fecha", Fecha);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("fechacierre", DateTime.Now);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("valorefectivo", Efectivo);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("valorarqueo", Arqueo);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("billete100", Billete100);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("billete50", Billete50);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("billete20", Billete20);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("billete10", Billete10);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("billete5", Billete5);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("billete2", Billete2);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("billete1", Billete1);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("moneda1000", Moneda1000);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("moneda500", Moneda500);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("moneda200", Moneda200);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("moneda100", Moneda100);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("moneda50", Moneda50);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("moneda20", Moneda20);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", numeroapertura);

                    // The contingencia column is rewritten from the configuration at closing time,
                    // so it reflects the setting in effect when the session is closed, not when it
                    // was opened.
                    if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["contingenciaactiva"]))
                    {
                        if (ConfigurationManager.AppSettings["contingenciaactiva"].ToString() == "1")
                            sqlAdapt.SelectCommand.Parameters.AddWithValue("contingencia", true);
                        else
                            sqlAdapt.SelectCommand.Parameters.AddWithValue("contingencia", false);
                    }
                    else
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("contingencia", false);

                    sqlAdapt.SelectCommand.ExecuteNonQuery();
                    sqlAdapt.SelectCommand.Parameters.Clear();

                }
                else
                {

                    // resultado is set to true above and never changed, so this condition holds
                    // whenever this else branch is reached, that is, whenever cierreDiasAnteriores
                    // is true.
                    if (cierreDiasAnteriores == resultado)
                    {
                        lngConsulta = String.Format(@"update CajasAperturas
                                                  set FechaCierre=@fecha,
                                                      ValorEfectivo=@valorefectivo,
                                                      valorArqueo=@valorarqueo,
                                                      Billete100=@billete100,
                                                      Billete50=@billete50,
                                                      Billete20=@billete20,
                                                      Billete10=@billete10,
                                                      Billete5=@billete5,
                                                      Billete2=@billete2,
                                                      Billete1=@billete1,
                                                      Moneda1000=@moneda1000,
                                                      Moneda500=@moneda500,
                                                      Moneda200=@moneda200,
                                                      Moneda100=@moneda100,
                                                      Moneda50=@moneda50,
                                                      Moneda20=@moneda20,
                                                      contingencia=@contingencia  
                                                      ---  responsable=@responsable

                                                  where numero=@numero");

                        sqlAdapt.SelectCommand.CommandText = lngConsulta;
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("idbodega", IdBodega);
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("idcaja", IdCaja);
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("idusuario", IdUsuario);
                        // @fecha becomes FechaCierre here. The Fecha string must be a format that
                        // SQL Server can convert to the column's date type, or the update fails
                        // and rolls back.
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("fecha", Fecha);
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("valorefectivo", Efectivo);
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("valorarqueo", Arqueo);
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("billete100", Billete100);
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("billete50", Billete50);
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("billete20", Billete20);
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("billete10", Billete10);
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("billete5", Billete5);
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("billete2", Billete2);
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("billete1", Billete1);
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("moneda1000", Moneda1000);
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("moneda500", Moneda500);
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("moneda200", Moneda200);
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("moneda100", Moneda100);
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("moneda50", Moneda50);
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("moneda20", Moneda20);
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", numeroapertura);


                        if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["contingenciaactiva"]))
                        {
                            if (ConfigurationManager.AppSettings["contingenciaactiva"].ToString() == "1")
                                sqlAdapt.SelectCommand.Parameters.AddWithValue("contingencia", true);
                            else
                                sqlAdapt.SelectCommand.Parameters.AddWithValue("contingencia", false);
                        }
                        else
                            sqlAdapt.SelectCommand.Parameters.AddWithValue("contingencia", false);

                        sqlAdapt.SelectCommand.ExecuteNonQuery();
                        sqlAdapt.SelectCommand.Parameters.Clear();

                    }
                }

                // Reached on both paths. If no session has this number, the UPDATE changes nothing
                // and the method still commits and returns true.
                sqlTrans.Commit();

                return true;
            }
            catch (Exception ex)
            {
                if (sqlTrans != null) sqlTrans.Rollback();
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                if (sqlConexion.State == ConnectionState.Open)
                    sqlConexion.Close();
                sqlConexion.Dispose();

                if (sqlTrans != null) sqlTrans.Dispose();
                sqlAdapt.Dispose();
            }
        }
        /// <summary>
        /// Lists the user's still-open sessions on this bodega and caja, oldest first, with
        /// FechaApertura reduced to its 10-character yyyy-mm-dd text by CONVERT style 120. The
        /// method returns null when there are none, so callers test for null rather than for zero
        /// rows.
        /// </summary>
        public static DataTable ValidaCierresPendientes(string IdBodega, string IdCaja, string IdUsuario)
        {
            clsAccesoDatos lngAccesoDatos = new clsAccesoDatos();
            DataTable dtbTabla = new DataTable();
            try
            {
                dtbTabla = lngAccesoDatos.EjecutarQry(String.Format(@"SELECT ID, 
                                                           CONVERT(VARCHAR(10), FechaApertura, 120) AS FechaApertura, 
                                                           Base
                                                    FROM CajasAperturas
                                                    WHERE IdBodega = @idbodega
                                                      AND Caja = @idcaja
                                                      AND UPPER(IdUsuario) = UPPER(@idusuario)
                                                      AND FechaCierre IS NULL
                                                    ORDER BY FechaApertura ASC"),
                    new SqlParameter("idbodega", IdBodega),
                    new SqlParameter("idcaja", IdCaja),
                    new SqlParameter("idusuario", IdUsuario));

                if (dtbTabla.Rows.Count == 0)
                    return null;
                else
                    return dtbTabla;

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                lngAccesoDatos.Dispose();
                dtbTabla.Dispose();
            }
        }
        /// <summary>
        /// Returns one row per caja on which the user has at least one open session; GROUP BY Caja
        /// removes duplicates when a caja has several.
        /// </summary>
        public static DataTable ValidaCierresPorCajasPendientes(string IdUsuario)
        {
            clsAccesoDatos lngAccesoDatos = new clsAccesoDatos();
            DataTable dtbTabla = new DataTable();
            try
            {
                dtbTabla = lngAccesoDatos.EjecutarQry(String.Format(@"select  Caja
                                                             from CajasAperturas
                                                             where IdUsuario=@idusuario 
                                                             AND FechaCierre IS NULL  
                                                             group by Caja"), new SqlParameter("idusuario", IdUsuario));

                return dtbTabla;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                lngAccesoDatos.Dispose();
                dtbTabla.Dispose();
            }
        }
        /// <summary>
        /// Builds a candidate CajasAperturas ID from the Numero prefix, an underscore and the first
        /// longitud hex digits of a new GUID. It checks the candidate on the caller's adapter, so
        /// the check runs on the caller's connection and transaction. longitud must not exceed 32,
        /// the length of the "N" GUID format, or Substring throws.
        /// </summary>
        private static string GenerarID(int longitud, string Numero, SqlDataAdapter sqlAdapt)
        {
            string _guid = Numero + "_" + Guid.NewGuid().ToString("N").Substring(0, longitud);
            if (ValidaExisteID(_guid, sqlAdapt))
                GenerarID(longitud, Numero, sqlAdapt);

            return _guid;
        }
        /// <summary>
        /// Reports whether a CajasAperturas row already carries this ID. It overwrites the caller's
        /// SelectCommand text and clears its parameters afterwards, so the caller must set its next
        /// statement's text again.
        /// </summary>
        private static bool ValidaExisteID(string ID, SqlDataAdapter sqlAdapt)
        {
            DataTable dtbTabla = new DataTable();
            try
            {
                string lngConsulta = String.Format(@"select ID from CajasAperturas where ID=@id ");

                sqlAdapt.SelectCommand.CommandText = lngConsulta;
                sqlAdapt.SelectCommand.Parameters.AddWithValue("id", ID);

                sqlAdapt.Fill(dtbTabla);
                // The clear runs only after a successful Fill; on failure, the caller's catch
                // rolls back the transaction.
                sqlAdapt.SelectCommand.Parameters.Clear();

                if (dtbTabla.Rows.Count == 0)
                    return false;
                else
                    return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dtbTabla.Dispose();
            }
        }
        /// <summary>
        /// Same scheme as GenerarID for cajasingresos IDs: the session number, an underscore and 10
        /// GUID hex digits, checked on the caller's adapter within its transaction.
        /// </summary>
        private static string GenerarIDIngresoCaja(string Numero, SqlDataAdapter sqlAdapt)
        {
            string _guid = Numero + "_" + Guid.NewGuid().ToString("N").Substring(0, 10);
            if (ValidaExisteIDIngresoCaja(_guid, sqlAdapt))
                GenerarIDIngresoCaja(Numero, sqlAdapt);
            return _guid;
        }
        /// <summary>
        /// Reports whether a cajasingresos row already has this id. It has the same side effects on
        /// the shared command as ValidaExisteID.
        /// </summary>
        private static bool ValidaExisteIDIngresoCaja(string ID, SqlDataAdapter sqlAdapt)
        {
            DataTable dtbTabla = new DataTable();
            try
            {
                string lngConsulta = String.Format(@"select id from cajasingresos where id=@id ");

                sqlAdapt.SelectCommand.CommandText = lngConsulta;
                sqlAdapt.SelectCommand.Parameters.AddWithValue("id", ID);

                sqlAdapt.Fill(dtbTabla);
                sqlAdapt.SelectCommand.Parameters.Clear();

                if (dtbTabla.Rows.Count == 0)
                    return false;
                else
                    return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dtbTabla.Dispose();
            }
        }
        /// <summary>
        /// Imports closed sessions from a spreadsheet: each non-blank row becomes one
        /// CajasAperturas insert, all in a single transaction. Any unparsable cell, invalid id or
        /// SQL error rolls back the whole file, so the import either adds every row or none.
        /// </summary>
        public static bool ImportarCierreCajas(string RutaArchivoExcel)
        {
            clsAccesoDatos lngAccesoDatos = new clsAccesoDatos();
            SqlConnection sqlConexion = new SqlConnection();
            SqlDataAdapter sqlAdapt = new SqlDataAdapter();
            SqlTransaction sqlTrans = null;
            DataTable tablaExcel = new DataTable();
            try
            {
                // The file is read before the connection opens, so a read failure never starts a
                // transaction.
                tablaExcel = General.leerExcel(RutaArchivoExcel);
                sqlConexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                sqlConexion.Open();
                sqlTrans = sqlConexion.BeginTransaction();


                // An empty sheet returns false after the transaction has begun. The finally block
                // then closes the connection without committing, and SqlClient discards the
                // uncommitted transaction.
                if (tablaExcel.Rows.Count == 0)
                    return false;

                sqlAdapt.SelectCommand = new SqlCommand("", sqlConexion, sqlTrans);

                string lngConsulta = "";

                string id = "";
                for (int i = 0; i < tablaExcel.Rows.Count; i++)
                {
                    id = tablaExcel.Rows[i]["id"].ToString();
                    // Rows with a blank id are skipped, so trailing empty spreadsheet lines do not
                    // stop the import.
                    if (id.Trim() == "")
                        continue;

                    // An id containing a non-breaking space (U+00A0) aborts the whole import with
                    // a support message. This character survives Trim and would otherwise be
                    // stored as part of the key.
                    if (id.IndexOf('\u00A0') >= 0)
                    {
                        throw new Exception(String.Format("La apertura {0} tiene un caracter no válido, comuníquese con el departamento de soporte técnico para que lo guíe en la solución", id));
                    }

                    // The insert copies the spreadsheet columns one-for-one, including
                    // FacturaInicial, FacturaFinal and the stored numero. Unlike AbrirCaja it
                    // generates nothing, so the IDs and numbers come from the file as they are.
                    lngConsulta = String.Format(@"insert into CajasAperturas(ID, IdBodega, Caja, FacturaInicial, FacturaFinal, FechaApertura, FechaCierre, Base, IdUsuario, valorEfectivo, valorArqueo, Billete50, Billete20, Billete10, Billete5, Billete2, Billete1, Moneda1000, Moneda500, Moneda200, Moneda100, Moneda50, Moneda20, SaldoInicial, Consecutivo, Transmitido, turno, horacierre, numero, Billete100)
                                                        values(@id, @idbodega, @caja, @facturainicial, @facturafinal, @fechaapertura, @fechacierre, @base, @idusuario, @valorEfectivo, @valorArqueo, @billete50, @billete20, @billete10, @billete5, @billete2, @billete1, @moneda1000, @moneda500, @moneda200, @moneda100, @moneda50, @moneda20, @saldoInicial, @consecutivo, @transmitido, @turno, @horacierre, @numero, @billete100)"
                        );

                    sqlAdapt.SelectCommand.CommandText = lngConsulta;
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("id", tablaExcel.Rows[i]["ID"].ToString());
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("idbodega", tablaExcel.Rows[i]["IdBodega"].ToString());
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("caja", tablaExcel.Rows[i]["Caja"].ToString());
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("facturainicial", tablaExcel.Rows[i]["FacturaInicial"].ToString());
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("facturafinal", tablaExcel.Rows[i]["FacturaFinal"].ToString());
                    // DateTime.Parse and decimal.Parse use the current culture, so the file's
                    // dates and amounts must be written in the machine's regional format.
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("fechaapertura", DateTime.Parse(tablaExcel.Rows[i]["FechaApertura"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("fechacierre", DateTime.Parse(tablaExcel.Rows[i]["FechaCierre"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("base", decimal.Parse(tablaExcel.Rows[i]["Base"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("idusuario", tablaExcel.Rows[i]["IdUsuario"].ToString());
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("valorEfectivo", decimal.Parse(tablaExcel.Rows[i]["valorEfectivo"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("valorArqueo", decimal.Parse(tablaExcel.Rows[i]["valorArqueo"].ToString()));

                    sqlAdapt.SelectCommand.Parameters.AddWithValue("billete100", int.Parse(tablaExcel.Rows[i]["Billete100"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("billete50", int.Parse(tablaExcel.Rows[i]["Billete50"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("billete20", int.Parse(tablaExcel.Rows[i]["Billete20"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("billete10", int.Parse(tablaExcel.Rows[i]["Billete10"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("billete5", int.Parse(tablaExcel.Rows[i]["Billete5"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("billete2", int.Parse(tablaExcel.Rows[i]["Billete2"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("billete1", int.Parse(tablaExcel.Rows[i]["Billete1"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("moneda1000", int.Parse(tablaExcel.Rows[i]["Moneda1000"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("moneda500", int.Parse(tablaExcel.Rows[i]["Moneda500"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("moneda200", int.Parse(tablaExcel.Rows[i]["Moneda200"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("moneda100", int.Parse(tablaExcel.Rows[i]["Moneda100"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("moneda50", int.Parse(tablaExcel.Rows[i]["Moneda50"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("moneda20", int.Parse(tablaExcel.Rows[i]["Moneda20"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("saldoInicial", decimal.Parse(tablaExcel.Rows[i]["SaldoInicial"].ToString()));
                    // Every imported row is marked transmitido "0", and turno and horacierre are
                    // stored as NULL.
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("transmitido", "0");

                    sqlAdapt.SelectCommand.Parameters.AddWithValue("consecutivo", tablaExcel.Rows[i]["Consecutivo"].ToString());
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("turno", System.DBNull.Value);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("horacierre", System.DBNull.Value);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", tablaExcel.Rows[i]["numero"].ToString());

                    // Each row is sent as its own insert. A duplicate ID or other constraint error
                    // on any row jumps to the catch and undoes the rows already inserted.
                    sqlAdapt.SelectCommand.ExecuteNonQuery();
                    sqlAdapt.SelectCommand.Parameters.Clear();

                }

                // The commit happens only after every row has been inserted.
                sqlTrans.Commit();

                return true;
            }
            catch (Exception ex)
            {
                if (sqlTrans != null) sqlTrans.Rollback();
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                if (sqlConexion.State == ConnectionState.Open)
                    sqlConexion.Close();


                sqlConexion.Dispose();
                sqlAdapt.Dispose();

                lngAccesoDatos.Dispose();
                tablaExcel.Dispose();
            }
        }

        /// <summary>
        /// Builds a stock report for the bodega of one session: for each product and lot that moved
        /// in the session window, it gives the opening stock, the purchases, entries, sales and
        /// outputs, and the closing stock. The movement totals are read from the purchase, entry,
        /// invoice and output detail tables, and the balances are derived from the current
        /// SaldosBodega totals.
        /// </summary>
        public static DataTable KardexProductosPorCaja(string idCajaApertura)
        {
            clsAccesoDatos lngAccesoDatos = new clsAccesoDatos();
            DataTable dtbTabla = new DataTable();

            try
            {
                // Obtener datos de la apertura de caja
                SqlConnection sqlConexion = new SqlConnection();
                // The method uses its own connection with no transaction, since it only reads.
                sqlConexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                sqlConexion.Open();

                // Obtenemos las fechas y datos del cierre de caja

                SqlDataAdapter sqlAdapt = new SqlDataAdapter();
                // The first query loads the session's dates, bodega and caja, which define the
                // report window.
                sqlAdapt.SelectCommand = new SqlCommand(
                    String.Format(@"
            SELECT 
                FechaApertura, 
                FechaCierre, 
                IdBodega, 
                Caja 
            FROM 
                CajasAperturas 
            WHERE 
                numero = @numero"), sqlConexion);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", idCajaApertura);
                // Both report queries may run for up to 300 seconds.
                sqlAdapt.SelectCommand.CommandTimeout = 300;
                DataTable dtCaja = new DataTable();
                sqlAdapt.Fill(dtCaja);

                // An unknown session number returns the table before any columns are added, so the
                // caller gets an empty table with no schema.
                if (dtCaja.Rows.Count == 0)
                    return dtbTabla;

                DateTime fechaApertura = (DateTime)dtCaja.Rows[0]["FechaApertura"];
                // A session that is still open uses the current time as the end of its window.
                DateTime fechaCierre = dtCaja.Rows[0]["FechaCierre"] != DBNull.Value ?
                                       (DateTime)dtCaja.Rows[0]["FechaCierre"] :
                                       DateTime.Now;
                string idBodega = dtCaja.Rows[0]["IdBodega"].ToString();
                string caja = dtCaja.Rows[0]["Caja"].ToString();

                // Ajustamos las fechas para capturar desde la fecha apertura 6:00 am hasta la fecha de cierre
                DateTime fechaDesde = new DateTime(fechaApertura.Year, fechaApertura.Month, fechaApertura.Day, 6, 0, 0);
                DateTime fechaHasta = fechaCierre;

                // Configurar las columnas del DataTable de resultados
                dtbTabla.Columns.Add("COD BODEGA", typeof(string));
                // These column names must match the query's aliases exactly, because the copy loop
                // below reads each result column by the same name.
                dtbTabla.Columns.Add("BODEGA", typeof(string));
                dtbTabla.Columns.Add("COD PRODUCTO", typeof(string));
                dtbTabla.Columns.Add("DESCRIPCIÓN", typeof(string));
                dtbTabla.Columns.Add("Familia", typeof(string));
                dtbTabla.Columns.Add("FECHA", typeof(DateTime));
                dtbTabla.Columns.Add("SALDO INICIAL", typeof(decimal));
                dtbTabla.Columns.Add("COMPRAS", typeof(decimal));
                dtbTabla.Columns.Add("ENTRADAS", typeof(decimal));
                dtbTabla.Columns.Add("VENTAS", typeof(decimal));
                dtbTabla.Columns.Add("SALIDAS", typeof(decimal));
                dtbTabla.Columns.Add("SALDO FINAL", typeof(decimal));
                dtbTabla.Columns.Add("SALDO EN BODEGA", typeof(decimal));
                dtbTabla.Columns.Add("COSTO PROM", typeof(decimal));
                dtbTabla.Columns.Add("LOTE", typeof(string));

                // Consulta de movimientos de inventario del periodo
                sqlAdapt.SelectCommand = new SqlCommand(
                    String.Format(@"
            -- Primero, obtener todos los productos con movimientos en el rango de fechas
            WITH ProductosConMovimientos AS (
                -- Compras en el rango
                SELECT DISTINCT c2.IdReferencia
                FROM Compras1 c1
                INNER JOIN Compras2 c2 ON c1.Numero = c2.Numero
                WHERE c1.Anulado = 0
                AND c1.FechaCreacion > '{0}'
                AND c1.FechaCreacion <= '{1}'
                AND c1.IdBodega = @idbodega
                
                UNION
                
                -- Entradas en el rango
                SELECT DISTINCT e2.IdReferencia
                FROM Entradas1 e1
                INNER JOIN Entradas2 e2 ON e1.Numero = e2.Numero
                WHERE e1.Anulado = 0
                AND e1.FechaCreacion > '{0}'
                AND e1.FechaCreacion <= '{1}'
                AND e1.IdBodega = @idbodega
                
                UNION
                
                -- Ventas en el rango
                SELECT DISTINCT f2.IdReferencia
                FROM Facturas1 f1
                INNER JOIN Facturas2 f2 ON f1.Numero = f2.Numero
                WHERE f1.Anulado = 0 AND f1.espera = 0
                AND f1.FechaCreacion > '{0}'
                AND f1.FechaCreacion <= '{1}'
                AND f1.IdBodega = @idbodega
                
                UNION
                
                -- Salidas en el rango
                SELECT DISTINCT s2.IdReferencia
                FROM Salidas1 s1
                INNER JOIN Salidas2 s2 ON s1.Numero = s2.Numero
                WHERE s1.Anulado = 0
                AND s1.FechaCreacion > '{0}'
                AND s1.FechaCreacion <= '{1}'
                AND s1.IdBodega = @idbodega
                
                UNION
                
                -- Componentes de productos compuestos vendidos en el rango
                SELECT DISTINCT rc.IdReferencia
                FROM Facturas1 f1
                INNER JOIN Facturas2 f2 ON f1.Numero = f2.Numero
                INNER JOIN Referencias r ON f2.IdReferencia = r.IdReferencia
                INNER JOIN ReferenciasCompuestos rc ON f2.IdReferencia = rc.IdCompuesto
                WHERE f1.Anulado = 0 AND f1.espera = 0
                AND f1.FechaCreacion > '{0}'
                AND f1.FechaCreacion <= '{1}'
                AND f1.IdBodega = @idbodega
                AND r.Compuesto = 1 AND r.ManejaInventario = 1
            ),
            
            MovimientosPosteriorAFechaDesde AS (
                -- Compras posteriores a fechaDesde (para calcular el saldo inicial)
                SELECT 
                    c1.IdBodega,
                    c2.IdReferencia,
                    'Compra' AS TipoMovimiento,
                    c2.CantidadTotal AS Cantidad,
                    c2.lote
                FROM Compras1 c1
                INNER JOIN Compras2 c2 ON c1.Numero = c2.Numero
                WHERE c1.Anulado = 0
                AND c1.FechaCreacion > '{0}'
                AND EXISTS (SELECT 1 FROM ProductosConMovimientos p WHERE p.IdReferencia = c2.IdReferencia)
                
                UNION ALL
                
                -- Entradas posteriores a fechaDesde
                SELECT 
                    e1.IdBodega,
                    e2.IdReferencia,
                    'Entrada' AS TipoMovimiento,
                    e2.Cantidad,
                    e2.lote
                FROM Entradas1 e1
                INNER JOIN Entradas2 e2 ON e1.Numero = e2.Numero
                WHERE e1.Anulado = 0
                AND e1.FechaCreacion > '{0}'
                AND EXISTS (SELECT 1 FROM ProductosConMovimientos p WHERE p.IdReferencia = e2.IdReferencia)
                
                UNION ALL
                
                -- Ventas posteriores a fechaDesde
                SELECT 
                    f1.IdBodega,
                    f2.IdReferencia,
                    'Venta' AS TipoMovimiento,
                    f2.Cantidad,
                    f2.lote
                FROM Facturas1 f1
                INNER JOIN Facturas2 f2 ON f1.Numero = f2.Numero
                WHERE f1.Anulado = 0 AND f1.espera = 0
                AND f1.FechaCreacion > '{0}'
                AND EXISTS (SELECT 1 FROM ProductosConMovimientos p WHERE p.IdReferencia = f2.IdReferencia)
                
                UNION ALL
                
                -- Salidas posteriores a fechaDesde
                SELECT 
                    s1.IdBodega,
                    s2.IdReferencia,
                    'Salida' AS TipoMovimiento,
                    s2.Cantidad,
                    s2.lote
                FROM Salidas1 s1
                INNER JOIN Salidas2 s2 ON s1.Numero = s2.Numero
                WHERE s1.Anulado = 0
                AND s1.FechaCreacion > '{0}'
                AND EXISTS (SELECT 1 FROM ProductosConMovimientos p WHERE p.IdReferencia = s2.IdReferencia)
                
                UNION ALL
                
                -- Componentes de productos compuestos vendidos posteriores a fechaDesde
                SELECT 
                    f1.IdBodega,
                    rc.IdReferencia,
                    'Venta' AS TipoMovimiento,
                    (f2.Cantidad * rc.Cantidad) AS Cantidad,
                    '' AS lote
                FROM Facturas1 f1
                INNER JOIN Facturas2 f2 ON f1.Numero = f2.Numero
                INNER JOIN Referencias r ON f2.IdReferencia = r.IdReferencia
                INNER JOIN ReferenciasCompuestos rc ON f2.IdReferencia = rc.IdCompuesto
                WHERE f1.Anulado = 0 AND f1.espera = 0
                AND f1.FechaCreacion > '{0}'
                AND r.Compuesto = 1 AND r.ManejaInventario = 1
                AND EXISTS (SELECT 1 FROM ProductosConMovimientos p WHERE p.IdReferencia = rc.IdReferencia)
            ),
            
            MovimientosPosteriorAFechaHasta AS (
                -- Compras posteriores a fechaHasta (para calcular el saldo actual)
                SELECT 
                    c1.IdBodega,
                    c2.IdReferencia,
                    'Compra' AS TipoMovimiento,
                    c2.CantidadTotal AS Cantidad,
                    c2.lote
                FROM Compras1 c1
                INNER JOIN Compras2 c2 ON c1.Numero = c2.Numero
                WHERE c1.Anulado = 0
                AND c1.FechaCreacion > '{1}'
                AND EXISTS (SELECT 1 FROM ProductosConMovimientos p WHERE p.IdReferencia = c2.IdReferencia)
                
                UNION ALL
                
                -- Entradas posteriores a fechaHasta
                SELECT 
                    e1.IdBodega,
                    e2.IdReferencia,
                    'Entrada' AS TipoMovimiento,
                    e2.Cantidad,
                    e2.lote
                FROM Entradas1 e1
                INNER JOIN Entradas2 e2 ON e1.Numero = e2.Numero
                WHERE e1.Anulado = 0
                AND e1.FechaCreacion > '{1}'
                AND EXISTS (SELECT 1 FROM ProductosConMovimientos p WHERE p.IdReferencia = e2.IdReferencia)
                
                UNION ALL
                
                -- Ventas posteriores a fechaHasta
                SELECT 
                    f1.IdBodega,
                    f2.IdReferencia,
                    'Venta' AS TipoMovimiento,
                    f2.Cantidad,
                    f2.lote
                FROM Facturas1 f1
                INNER JOIN Facturas2 f2 ON f1.Numero = f2.Numero
                WHERE f1.Anulado = 0 AND f1.espera = 0
                AND f1.FechaCreacion > '{1}'
                AND EXISTS (SELECT 1 FROM ProductosConMovimientos p WHERE p.IdReferencia = f2.IdReferencia)
                
                UNION ALL
                
                -- Salidas posteriores a fechaHasta
                SELECT 
                    s1.IdBodega,
                    s2.IdReferencia,
                    'Salida' AS TipoMovimiento,
                    s2.Cantidad,
                    s2.lote
                FROM Salidas1 s1
                INNER JOIN Salidas2 s2 ON s1.Numero = s2.Numero
                WHERE s1.Anulado = 0
                AND s1.FechaCreacion > '{1}'
                AND EXISTS (SELECT 1 FROM ProductosConMovimientos p WHERE p.IdReferencia = s2.IdReferencia)
                
                UNION ALL
                
                -- Componentes de productos compuestos vendidos posteriores a fechaHasta
                SELECT 
                    f1.IdBodega,
                    rc.IdReferencia,
                    'Venta' AS TipoMovimiento,
                    (f2.Cantidad * rc.Cantidad) AS Cantidad,
                    '' AS lote
                FROM Facturas1 f1
                INNER JOIN Facturas2 f2 ON f1.Numero = f2.Numero
                INNER JOIN Referencias r ON f2.IdReferencia = r.IdReferencia
                INNER JOIN ReferenciasCompuestos rc ON f2.IdReferencia = rc.IdCompuesto
                WHERE f1.Anulado = 0 AND f1.espera = 0
                AND f1.FechaCreacion > '{1}'
                AND r.Compuesto = 1 AND r.ManejaInventario = 1
                AND EXISTS (SELECT 1 FROM ProductosConMovimientos p WHERE p.IdReferencia = rc.IdReferencia)
            ),
            
            -- Movimientos en el rango fechaDesde a fechaHasta (para mostrar en el grid)
            MovimientosFiltrados AS (
                -- Compras en el rango
                SELECT 
                    c1.IdBodega,
                    c2.IdReferencia,
                    'Compra' AS TipoMovimiento,
                    c2.CantidadTotal AS Cantidad,
                    c2.lote
                FROM Compras1 c1
                INNER JOIN Compras2 c2 ON c1.Numero = c2.Numero
                WHERE c1.Anulado = 0
                AND c1.FechaCreacion > '{0}'
                AND c1.FechaCreacion <= '{1}'
                AND c1.IdBodega = @idbodega
                AND EXISTS (SELECT 1 FROM ProductosConMovimientos p WHERE p.IdReferencia = c2.IdReferencia)
                
                UNION ALL
                
                -- Entradas en el rango
                SELECT 
                    e1.IdBodega,
                    e2.IdReferencia,
                    'Entrada' AS TipoMovimiento,
                    e2.Cantidad,
                    e2.lote
                FROM Entradas1 e1
                INNER JOIN Entradas2 e2 ON e1.Numero = e2.Numero
                WHERE e1.Anulado = 0
                AND e1.FechaCreacion > '{0}'
                AND e1.FechaCreacion <= '{1}'
                AND e1.IdBodega = @idbodega
                AND EXISTS (SELECT 1 FROM ProductosConMovimientos p WHERE p.IdReferencia = e2.IdReferencia)
                
                UNION ALL
                
                -- Ventas en el rango
                SELECT 
                    f1.IdBodega,
                    f2.IdReferencia,
                    'Venta' AS TipoMovimiento,
                    f2.Cantidad,
                    f2.lote
                FROM Facturas1 f1
                INNER JOIN Facturas2 f2 ON f1.Numero = f2.Numero
                WHERE f1.Anulado = 0 AND f1.espera = 0
                AND f1.FechaCreacion > '{0}'
                AND f1.FechaCreacion <= '{1}'
                AND f1.IdBodega = @idbodega
                AND EXISTS (SELECT 1 FROM ProductosConMovimientos p WHERE p.IdReferencia = f2.IdReferencia)
                
                UNION ALL
                
                -- Salidas en el rango
                SELECT 
                    s1.IdBodega,
                    s2.IdReferencia,
                    'Salida' AS TipoMovimiento,
                    s2.Cantidad,
                    s2.lote
                FROM Salidas1 s1
                INNER JOIN Salidas2 s2 ON s1.Numero = s2.Numero
                WHERE s1.Anulado = 0
                AND s1.FechaCreacion > '{0}'
                AND s1.FechaCreacion <= '{1}'
                AND s1.IdBodega = @idbodega
                AND EXISTS (SELECT 1 FROM ProductosConMovimientos p WHERE p.IdReferencia = s2.IdReferencia)
                
                UNION ALL
                
                -- Componentes de productos compuestos vendidos en el rango
                SELECT 
                    f1.IdBodega,
                    rc.IdReferencia,
                    'Venta' AS TipoMovimiento,
                    (f2.Cantidad * rc.Cantidad) AS Cantidad,
                    '' AS lote
                FROM Facturas1 f1
                INNER JOIN Facturas2 f2 ON f1.Numero = f2.Numero
                INNER JOIN Referencias r ON f2.IdReferencia = r.IdReferencia
                INNER JOIN ReferenciasCompuestos rc ON f2.IdReferencia = rc.IdCompuesto
                WHERE f1.Anulado = 0 AND f1.espera = 0
                AND f1.FechaCreacion > '{0}'
                AND f1.FechaCreacion <= '{1}'
                AND f1.IdBodega = @idbodega
                AND r.Compuesto = 1 AND r.ManejaInventario = 1
                AND EXISTS (SELECT 1 FROM ProductosConMovimientos p WHERE p.IdReferencia = rc.IdReferencia)
            ),
            
            -- Resumen de movimientos posteriores a fecha desde (para saldo inicial)
            ResumenPosteriorDesde AS (
                SELECT
                    IdBodega,
                    IdReferencia,
                    lote,
                    SUM(CASE WHEN TipoMovimiento = 'Compra' THEN Cantidad ELSE 0 END) AS TotalCompras,
                    SUM(CASE WHEN TipoMovimiento = 'Entrada' THEN Cantidad ELSE 0 END) AS TotalEntradas,
                    SUM(CASE WHEN TipoMovimiento = 'Venta' THEN Cantidad ELSE 0 END) AS TotalVentas,
                    SUM(CASE WHEN TipoMovimiento = 'Salida' THEN Cantidad ELSE 0 END) AS TotalSalidas
                FROM MovimientosPosteriorAFechaDesde
                GROUP BY IdBodega, IdReferencia, lote
            ),
            
            -- Resumen de movimientos posteriores a fecha hasta (para saldo actual)
            ResumenPosteriorHasta AS (
                SELECT
                    IdBodega,
                    IdReferencia,
                    lote,
                    SUM(CASE WHEN TipoMovimiento = 'Compra' THEN Cantidad ELSE 0 END) AS TotalCompras,
                    SUM(CASE WHEN TipoMovimiento = 'Entrada' THEN Cantidad ELSE 0 END) AS TotalEntradas,
                    SUM(CASE WHEN TipoMovimiento = 'Venta' THEN Cantidad ELSE 0 END) AS TotalVentas,
                    SUM(CASE WHEN TipoMovimiento = 'Salida' THEN Cantidad ELSE 0 END) AS TotalSalidas
                FROM MovimientosPosteriorAFechaHasta
                GROUP BY IdBodega, IdReferencia, lote
            ),
            
            -- Resumen de movimientos en el período seleccionado (para mostrar en el grid)
            ResumenPeriodo AS (
                SELECT
                    IdBodega,
                    IdReferencia,
                    lote,
                    SUM(CASE WHEN TipoMovimiento = 'Compra' THEN Cantidad ELSE 0 END) AS TotalCompras,
                    SUM(CASE WHEN TipoMovimiento = 'Entrada' THEN Cantidad ELSE 0 END) AS TotalEntradas,
                    SUM(CASE WHEN TipoMovimiento = 'Venta' THEN Cantidad ELSE 0 END) AS TotalVentas,
                    SUM(CASE WHEN TipoMovimiento = 'Salida' THEN Cantidad ELSE 0 END) AS TotalSalidas
                FROM MovimientosFiltrados
                GROUP BY IdBodega, IdReferencia, lote
            )
            
            -- Consulta final
            SELECT 
                sb.IdBodega AS [COD BODEGA],
                b.Descripcion AS [BODEGA],
                sb.IdReferencia AS [COD PRODUCTO],
                r.Referencia AS [DESCRIPCIÓN],
                g.Grupo AS [Familia],
                
                -- Saldo inicial: es el saldo en SaldosBodega MENOS los movimientos posteriores a fechaDesde
                ROUND(CAST(
                    ISNULL((
                        ISNULL(sb.SaldoInicial, 0) + 
                        ISNULL(sb.Compras, 0) + 
                        ISNULL(sb.Entradas, 0) - 
                        ISNULL(sb.Salidas, 0) - 
                        ISNULL(sb.Ventas, 0)
                    ), 0) - 
                    ISNULL(rd.TotalCompras, 0) - 
                    ISNULL(rd.TotalEntradas, 0) + 
                    ISNULL(rd.TotalVentas, 0) + 
                    ISNULL(rd.TotalSalidas, 0)
                AS DECIMAL(20,4)), 4) AS [SALDO INICIAL],
                
                -- Movimientos del período
                ISNULL(rp.TotalCompras, 0) AS [COMPRAS],
                ISNULL(rp.TotalEntradas, 0) AS [ENTRADAS],
                ISNULL(rp.TotalVentas, 0) AS [VENTAS],
                ISNULL(rp.TotalSalidas, 0) AS [SALIDAS],
                
                -- Saldo final: es el saldo inicial más movimientos del período
                ROUND(CAST(
                    (ISNULL((
                        ISNULL(sb.SaldoInicial, 0) + 
                        ISNULL(sb.Compras, 0) + 
                        ISNULL(sb.Entradas, 0) - 
                        ISNULL(sb.Salidas, 0) - 
                        ISNULL(sb.Ventas, 0)
                    ), 0) - 
                    ISNULL(rd.TotalCompras, 0) - 
                    ISNULL(rd.TotalEntradas, 0) + 
                    ISNULL(rd.TotalVentas, 0) + 
                    ISNULL(rd.TotalSalidas, 0)) +
                    ISNULL(rp.TotalCompras, 0) +
                    ISNULL(rp.TotalEntradas, 0) -
                    ISNULL(rp.TotalVentas, 0) -
                    ISNULL(rp.TotalSalidas, 0)
                AS DECIMAL(20,4)), 4) AS [SALDO FINAL],
                
                -- Saldo desde SaldosBodega para comparación
                ROUND(CAST(
                    ISNULL((
                        ISNULL(sb.SaldoInicial, 0) + 
                        ISNULL(sb.Compras, 0) + 
                        ISNULL(sb.Entradas, 0) - 
                        ISNULL(sb.Salidas, 0) - 
                        ISNULL(sb.Ventas, 0)
                    ), 0)
                AS DECIMAL(20,4)), 4) AS [SALDO EN BODEGA],
                
                CASE 
                    WHEN r.Costo IS NOT NULL THEN r.Costo 
                    ELSE 0 
                END AS [COSTO PROM],
                sb.lote AS [LOTE]
            FROM SaldosBodega sb
            INNER JOIN Referencias r ON sb.IdReferencia = r.IdReferencia
            INNER JOIN Bodegas b ON sb.IdBodega = b.IdBodega
            LEFT JOIN Grupos g ON r.IdGrupo = g.IdGrupo
            LEFT JOIN ResumenPosteriorDesde rd ON 
                sb.IdBodega = rd.IdBodega AND 
                sb.IdReferencia = rd.IdReferencia AND 
                (sb.lote = rd.lote OR (sb.lote IS NULL AND rd.lote IS NULL))
            LEFT JOIN ResumenPosteriorHasta rh ON 
                sb.IdBodega = rh.IdBodega AND 
                sb.IdReferencia = rh.IdReferencia AND 
                (sb.lote = rh.lote OR (sb.lote IS NULL AND rh.lote IS NULL))
            LEFT JOIN ResumenPeriodo rp ON 
                sb.IdBodega = rp.IdBodega AND 
                sb.IdReferencia = rp.IdReferencia AND 
                (sb.lote = rp.lote OR (sb.lote IS NULL AND rp.lote IS NULL))
            WHERE sb.IdBodega = @idbodega
            AND EXISTS (SELECT 1 FROM ProductosConMovimientos p WHERE p.IdReferencia = sb.IdReferencia)
            -- Asegurarse que realmente hay movimientos (compras, entradas, ventas o salidas)
            AND (
                ISNULL(rp.TotalCompras, 0) <> 0
                OR
                ISNULL(rp.TotalEntradas, 0) <> 0
                OR
                ISNULL(rp.TotalVentas, 0) <> 0
                OR
                ISNULL(rp.TotalSalidas, 0) <> 0
            )
            ORDER BY sb.IdBodega, r.Referencia
        ",
                    fechaDesde.ToString("yyyy-MM-dd HH:mm:ss"),
                    fechaHasta.ToString("yyyy-MM-dd HH:mm:ss"),
                    idBodega,
                    idCajaApertura),
                sqlConexion);
                // The query text above receives the two window limits as literal date strings;
                // @idbodega is the only real parameter. ProductosConMovimientos keeps products
                // that moved in this bodega during the window, including components of composite
                // products sold there. Only those products appear in the result.
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idbodega", idBodega);

                // The report query may run for up to 300 seconds.
                sqlAdapt.SelectCommand.CommandTimeout = 300;
                DataTable dtResultados = new DataTable();
                // In each row, SALDO INICIAL is the current SaldosBodega total minus the net
                // movement after the window start. SALDO FINAL adds the window's own net movement.
                // For example, a current stock of 50 with 20 bought and 15 sold since the start
                // gives 45; with 20 bought and 10 sold inside the window, the final is 55. Rows
                // with no window movement are dropped. Component quantities carry lote '' and join
                // only to SaldosBodega rows whose lote is the empty string.
                sqlAdapt.Fill(dtResultados);

                // The connection is closed once both queries have run, because the remaining work
                // is in memory.
                sqlConexion.Close();
                sqlConexion.Dispose();

                // Convertir los resultados al formato espera en el DataTable de salida
                foreach (DataRow row in dtResultados.Rows)
                {
                    // Each result row is copied into the typed output table, with FECHA added.
                    DataRow newRow = dtbTabla.NewRow();
                    newRow["COD BODEGA"] = row["COD BODEGA"];
                    newRow["BODEGA"] = row["BODEGA"];
                    newRow["COD PRODUCTO"] = row["COD PRODUCTO"];
                    newRow["DESCRIPCIÓN"] = row["DESCRIPCIÓN"];
                    newRow["Familia"] = row["Familia"];
                    newRow["FECHA"] = fechaDesde.Date; // Usamos la fecha de inicio del período
                    newRow["SALDO INICIAL"] = row["SALDO INICIAL"];
                    newRow["COMPRAS"] = row["COMPRAS"];
                    newRow["ENTRADAS"] = row["ENTRADAS"];
                    newRow["VENTAS"] = row["VENTAS"];
                    newRow["SALIDAS"] = row["SALIDAS"];
                    newRow["SALDO FINAL"] = row["SALDO FINAL"];
                    newRow["SALDO EN BODEGA"] = row["SALDO EN BODEGA"];
                    newRow["COSTO PROM"] = row["COSTO PROM"];
                    newRow["LOTE"] = row["LOTE"];

                    dtbTabla.Rows.Add(newRow);
                }

                // The rows come back ordered by bodega and product description.
                return dtbTabla;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                lngAccesoDatos.Dispose();
            }
        }

        /// <summary>
        /// Returns the identifying data of one session (Id, caja, bodega, user, open and close
        /// times, Numero) looked up by Numero. An unknown number yields an empty table.
        /// </summary>
        public static DataTable ObtenerDatosCajaApertura(string idApertura)
        {
            clsAccesoDatos lngAccesoDatos = new clsAccesoDatos();
            DataTable dtbTabla = new DataTable();

            try
            {
                dtbTabla = lngAccesoDatos.EjecutarQry(String.Format(@"SELECT Id, Caja, IdBodega, FechaApertura, FechaCierre, IdUsuario, Numero
                                                    FROM CajasAperturas
                                                    WHERE Numero = @numero"), new SqlParameter("numero", idApertura));

                return dtbTabla;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                lngAccesoDatos.Dispose();
            }
        }
    }
}
