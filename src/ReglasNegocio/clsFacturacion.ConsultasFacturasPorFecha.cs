/*
 * Runs the read-only invoice, ticket, receipt and payment queries behind kitchen-order printing
 * and the sales, voids and restock reports, each returning a DataTable. Most methods create a
 * clsAccesoDatos, run parameterized queries through EjecutarQry and dispose it in finally, and
 * every method rethrows failures as a plain Exception. SeleccionarDetalle instead reuses an
 * adapter owned by the caller, and the two SeleccionarFacturasGenerada methods build their own
 * SqlConnection from a configuration file. Three reports first read the payment methods ordered by
 * codigo and then generate one amount column per method, so their column list depends on the
 * MediosPago rows at call time. No state is kept between calls.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using SELRAZO.Reportes;
using System.Windows.Forms;
using SELRAZO.AccesoDatos;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;

namespace SELRAZO.ReglasNegocio
{
    partial class clsFacturacion
    {
        /// <summary>
        /// Lists the printer names that still have unsent kitchen-order lines for one ticket
        /// number, reading Ticket4 lines and the Ticket3 header. For example, if ticket 105 has two
        /// unsent lines for printer A and one for printer B, the table has two rows, A and B. Once
        /// A's lines have comandaenviada = 1, only B remains, and if the header has rescatada = 1
        /// the table is empty. A null Numero is sent as an empty string, which matches only rows
        /// whose numero is empty.
        /// </summary>
        public static DataTable SeleccionarImpresorasComandaRappi(string Numero)
        {
            clsAccesoDatos cAD = new clsAccesoDatos();
            // dtR starts as an empty table and is then replaced by the table EjecutarQry returns.
            // The finally block disposes whatever dtR holds at that point, which is the same
            // object handed back to the caller.
            DataTable dtR = new DataTable();

            try
            {

                // One row per printer name: GROUP BY collapses the many lines of an order that go
                // to the same printer. A NULL comandaenviada counts as not yet sent, and a NULL
                // rescatada counts as not rescued, so both stay in the list.
                dtR = cAD.EjecutarQry($@"select  fr.nombreimpresora  
                                                                from facturasreferenciasimprimir  fr
                                                                inner join Ticket4 f2 on fr.numero=f2.numero and fr.id=f2.id and fr.idreferencia=f2.idreferencia
                                                                inner join Ticket3 f1 on f1.numero=f2.numero
                                                                where fr.numero=@numero  and ISNULL(f2.comandaenviada,0)=0 and ISNULL(f1.rescatada,0) <> 1
                                                                group by fr.nombreimpresora", new SqlParameter("numero", Numero ?? string.Empty));

                return dtR;
            }
            catch (Exception ex)
            {
                // The error is rethrown as a plain Exception carrying the original message and
                // inner exception. Callers therefore cannot catch it as SqlException.
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                cAD.Dispose();
                // Dispose on a DataTable does not clear its rows, so the caller still reads the
                // table returned above.
                dtR.Dispose();
            }
        }

        /// <summary>
        /// Lists the printers of the Ticket2 lines of one ticket that are flagged for printing, one
        /// row per printer. Unlike SeleccionarImpresorasComandaRappi, no header table is joined and
        /// no sent or rescued flag is checked. Only the ticket number and the imprimir flag decide
        /// which printers appear.
        /// </summary>
        public static DataTable SeleccionarImpresorasReimprimirComanda(string Numero)
        {
            clsAccesoDatos cAD = new clsAccesoDatos();
            DataTable dtR = new DataTable();

            try
            {
                // This returns only the printers that have at least one line marked imprimir = 1,
                // one row per printer.
                dtR = cAD.EjecutarQry($@"select  fr.nombreimpresora  from facturasreferenciasimprimir  fr
                                                                inner join Ticket2 f2 on fr.numero=f2.numero and fr.id=f2.id and fr.idreferencia=f2.idreferencia
                                                                where fr.numero=@numero and f2.imprimir=@imprimir
                                                                group by fr.nombreimpresora", new SqlParameter("imprimir", true), new SqlParameter("numero", Numero ?? string.Empty));

                // The parameters are matched by name, so their order in the call does not have to
                // follow their order in the query text.
                return dtR;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                cAD.Dispose();
                dtR.Dispose();
            }
        }

        /// <summary>
        /// Returns every Ticket2 line of one ticket with its quantity and the moment its kitchen
        /// order was sent. FechaEnvio is NULL for lines whose FechaEnvioComanda was never set. The
        /// query has no ORDER BY, so rows come back in whatever order the server returns them.
        /// </summary>
        public static DataTable SeleccionarDetalleTiempoEnvioComandaPOS(string Numero)
        {
            clsAccesoDatos cAD = new clsAccesoDatos();
            DataTable dtR = new DataTable();

            try
            {

                // Tiempo is a fixed '00:00' text on every row. No elapsed time is computed in this
                // query.
                dtR = cAD.EjecutarQry($@"select ID, Numero, IdReferencia, Descripcion, Cantidad, FechaEnvioComanda AS FechaEnvio, '00:00' AS Tiempo
                                                                from Ticket2 where numero=@numero", new SqlParameter("numero", Numero ?? string.Empty));

                // A ticket with no lines yields an empty table, not null.
                return dtR;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                cAD.Dispose();
                dtR.Dispose();
            }
        }

        /// <summary>
        /// The column list matches SeleccionarDetalleTiempoEnvioComandaPOS exactly, so code that
        /// reads one result by column name reads the other the same way.
        /// </summary>
        public static DataTable SeleccionarDetalleCerradaEnvioComandaPOS(string Numero)
        {
            clsAccesoDatos cAD = new clsAccesoDatos();
            DataTable dtR = new DataTable();

            try
            {

                // This has the same columns as SeleccionarDetalleTiempoEnvioComandaPOS but reads
                // Facturas2, the closed invoice lines, instead of Ticket2.
                dtR = cAD.EjecutarQry($@"select ID, Numero, IdReferencia, Descripcion, Cantidad, FechaEnvioComanda AS FechaEnvio, '00:00' AS Tiempo
                                                                from Facturas2 where numero=@numero", new SqlParameter("numero", Numero ?? string.Empty));

                return dtR;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                cAD.Dispose();
                dtR.Dispose();
            }
        }

        /// <summary>
        /// Returns all Ticket4 lines of one order with quantity and Valor. Unlike
        /// SeleccionarImpresorasComandaRappi, no comandaenviada or rescatada condition applies, so
        /// lines already sent to a printer are included.
        /// </summary>
        public static DataTable SeleccionarDetallePedidoRappi(string Numero)
        {
            clsAccesoDatos cAD = new clsAccesoDatos();
            DataTable dtR = new DataTable();

            try
            {

                dtR = cAD.EjecutarQry($@"select ID, Numero, IdReferencia, Descripcion, Cantidad, Valor
                                                                from Ticket4 where numero=@numero", new SqlParameter("numero", Numero ?? string.Empty));

                return dtR;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                cAD.Dispose();
                dtR.Dispose();
            }
        }

        /// <summary>
        /// This uses the caller's adapter and connection and only swaps its SelectCommand text and
        /// parameters. The caller owns the adapter and must have its SelectCommand set.
        /// </summary>
        public static DataTable SeleccionarDetalle(string Numero, SqlDataAdapter sqlAdapt)
        {
            // dt is the table handed back. It is disposed in finally like the tables of the other
            // methods, and its rows stay readable to the caller.
            DataTable dt = new DataTable();

            try
            {
                // select * returns every column of Facturas2, so the shape of the result follows
                // the table definition rather than a fixed column list.
                string strSql = $@"select * from Facturas2 
                                                             where  numero=@numero";

                sqlAdapt.SelectCommand.CommandText = strSql;
                // Numero is passed as given, without the null-to-empty substitution that the other
                // methods apply.
                sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", Numero);
                // Fill opens the adapter's connection if it is closed and closes it again
                // afterwards. If the caller already opened it, Fill leaves it open.
                sqlAdapt.Fill(dt);
                // The parameter is cleared after Fill so the same adapter can be reused with a
                // different query. If Fill throws, this line is skipped and the parameter stays on
                // the command.
                sqlAdapt.SelectCommand.Parameters.Clear();

                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dt.Dispose();
            }
        }

        /// <summary>
        /// Builds a restock list: for each reference sold on invoices created between the two
        /// moments, the total quantity sold and its weighted cost in one warehouse. If reference R
        /// appears on two invoices in range with quantities 3 and 2 and the same description and
        /// IVA, one row has CantidadPedida 5. A line with a different IVA would put R on a second
        /// row. No Anulado or espera condition applies, so every invoice in range counts. BETWEEN
        /// compares exact times, so a fin at 00:00 of a day leaves out sales made later that day.
        /// </summary>
        public static DataTable SeleccionarReponerInventario(DateTime paraFehcaInicio, DateTime paraFechaFin, string paraIdBodega)
        {
            clsAccesoDatos cAD = new clsAccesoDatos();
            DataTable dtR = new DataTable();

            try
            {
                #region CreacionParametros

                #endregion CreacionParametros

                // Text and zero constants fill ID, Numero, CantidadEntregada, Descuento,
                // CantidadTotal and IdCentroCosto, so every row has the same fixed values in those
                // columns. Valor is the weighted cost of the reference in @idbodega, or 0 when
                // that warehouse has no balance row. The subquery must return at most one row per
                // reference and warehouse, otherwise SQL Server raises an error.
                dtR = cAD.EjecutarQry($@"select '' AS ID, '' AS Numero, f2.IdReferencia, f2.Descripcion, sum(f2.Cantidad) AS CantidadPedida, 0 AS CantidadEntregada,
                                                                ISNULL((select costoponderado from SaldosBodega sb where sb.IdReferencia=r.IdReferencia AND sb.IdBodega=@idbodega),0) AS Valor,
                                                                0 AS Descuento, f2.IVA AS Iva, 0 AS CantidadTotal, '' AS IdCentroCosto
                                                                from Facturas1 f1
                                                                inner join Facturas2 f2 on f1.Numero=f2.Numero
                                                                inner join Referencias r on f2.IdReferencia=r.IdReferencia
                                                                where (f1.FechaCreacion BETWEEN @inicio AND @fin)
                                                                group by f2.IdReferencia, f2.Descripcion, f2.IVA,  r.IdReferencia
                                                                order by f2.Descripcion",
                                                                new SqlParameter("inicio", paraFehcaInicio),
                                                                new SqlParameter("fin", paraFechaFin),
                                                                new SqlParameter("idbodega", paraIdBodega ?? string.Empty));


                return dtR;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                cAD.Dispose();
                dtR.Dispose();
            }
        }

        /// <summary>
        /// Receipts whose Anulado is NULL are not matched, because NULL = 0 is not true in SQL.
        /// With a null Numero, only receipt lines whose Factura is empty can match.
        /// </summary>
        public static DataTable FacturaEnRecibos(string Numero)
        {
            clsAccesoDatos cAD = new clsAccesoDatos();
            DataTable dtR = new DataTable();

            try
            {

                // A non-empty result means the invoice appears in at least one receipt that is not
                // voided. An empty table means it appears in none. TOP 1 is enough because only
                // existence is checked.
                dtR = cAD.EjecutarQry($@"SELECT TOP 1 r1.* 
                                                                FROM Recibos1 r1
                                                                INNER JOIN Recibos2 r2 ON r1.Numero = r2.Numero
                                                                WHERE r2.Factura = @numero AND r1.Anulado = 0", new SqlParameter("numero", Numero ?? string.Empty));

                return dtR;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                cAD.Dispose();
                dtR.Dispose();
            }
        }

        /// <summary>
        /// This checks only the Devoluciones1 header and its Factura column. Returns with a NULL
        /// Anulado are not matched, because NULL = 0 is not true in SQL.
        /// </summary>
        public static DataTable FacturaEnDevolucion(string Numero)
        {
            clsAccesoDatos cAD = new clsAccesoDatos();
            DataTable dtR = new DataTable();

            try
            {

                // A non-empty result means there is a return against this invoice that is not
                // voided. An empty table means there is none.
                dtR = cAD.EjecutarQry($@"SELECT TOP 1 * 
                                                                FROM Devoluciones1 
                                                                WHERE Factura = @numero AND Anulado = 0", new SqlParameter("numero", Numero ?? string.Empty));

                return dtR;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                cAD.Dispose();
                dtR.Dispose();
            }
        }

        // Reporte de Turnos - ventas POS

        public static DataTable SeleccionarFacturasDiaPOS(string pIdUsuario, string pIdCaja, DateTime parafechainicio, DateTime parafechafinal)
        {
            // Lists the non-voided POS sales of one till over a range of whole days, with the
            // opening and closing times of each invoice's till session. Invoices on hold are left
            // out, and a NULL espera counts as not on hold. For example, a start at 18:00 on one
            // day and an end at 06:00 on the next return every matching invoice of both whole
            // days. Rows are ordered by day only, newest first, so the order within one day is not
            // fixed. Fecha is returned as DATETIME.
            clsAccesoDatos cAD = new clsAccesoDatos();
            DataTable dtR = new DataTable();

            try
            {
                #region CreacionParametros

                #endregion CreacionParametros

                // The inner join drops invoices whose NumeroCajaApertura has no matching till
                // opening. Days are compared as whole dates, so the times in both parameters are
                // ignored and both end days are included.
                dtR = cAD.EjecutarQry($@"SELECT 
                                                            f1.Numero, 
                                                            f1.Nit, 
                                                            CONVERT(DATETIME, f1.fecha) AS Fecha, 
                                                            f1.placa AS Mesa, 
                                                            f1.espera,
                                                            f1.NumeroCajaApertura AS NumeroCajaApertura, 
                                                            cap.FechaApertura, 
                                                            cap.FechaCierre, 
                                                            ISNULL(f1.total, 0) AS Total
                                                        FROM 
                                                            Facturas1 f1
                                                        INNER JOIN 
                                                            CajasAperturas cap ON f1.numerocajaapertura = cap.numero
                                                        WHERE 
                                                            f1.Anulado = 0 
                                                            AND ISNULL(f1.espera, 0) = 0
                                                            AND CAST(f1.fecha AS DATE) >= CAST(@fechainicio AS DATE)
                                                            AND CAST(f1.fecha AS DATE) <= CAST(@fechafinal AS DATE)
                                                            AND IdCaja = @idcaja
                                                        ORDER BY 
                                                            CAST(f1.fecha AS DATE) DESC",
                                                            new SqlParameter("idcaja", pIdCaja),
                                                            new SqlParameter("fechainicio", parafechainicio),
                                                            new SqlParameter("fechafinal", parafechafinal));



                return dtR;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                cAD.Dispose();
                dtR.Dispose();
            }
        }

       

        /// <summary>
        /// Lists, for all tills, the invoices of a range of whole days that were voided or that
        /// carry an active credit note. A voided invoice with no matching till opening is left out
        /// of the first branch. The second branch has no till join, so it keeps invoices whatever
        /// their opening. An invoice cannot come from both branches, because they require opposite
        /// Anulado values. DISTINCT compares every column, Observaciones included, so it merges
        /// only rows that are fully identical.
        /// </summary>
        public static DataTable SeleccionarFacturasAnuladasPOS(DateTime parafechainicio, DateTime parafechafinal)
        {
            clsAccesoDatos cAD = new clsAccesoDatos();
            DataTable dtR = new DataTable();

            try
            {
                #region CreacionParametros

                #endregion CreacionParametros

                // The first branch lists voided invoices that are linked to a till opening. The
                // second lists invoices that are not voided but have an active credit note.
                // DISTINCT over the UNION ALL keeps one row for an invoice that has several credit
                // notes.
                dtR = cAD.EjecutarQry($@"SELECT DISTINCT * FROM (
                                                                        SELECT 
                                                                            f1.Numero, 
                                                                            f1.Nit, 
                                                                            CAST(f1.fecha AS DATETIME) AS Fecha, 
                                                                            f1.placa AS Mesa, 
                                                                            f1.Observaciones, 
                                                                            ISNULL(f1.total, 0) AS Total
                                                                        FROM 
                                                                            Facturas1 f1
                                                                            INNER JOIN CajasAperturas cap ON f1.numerocajaapertura = cap.numero
                                                                        WHERE 
                                                                            f1.Anulado = 1  
                                                                            AND CAST(f1.fecha AS DATE) >= CAST(@fechainicio AS DATE) 
                                                                            AND CAST(f1.fecha AS DATE) <= CAST(@fechafinal AS DATE)
                                                                        -- AND IdCaja = @idcaja

                                                                        UNION ALL

                                                                        SELECT 
                                                                            f1.Numero, 
                                                                            f1.Nit, 
                                                                            CAST(f1.fecha AS DATETIME) AS Fecha, 
                                                                            f1.placa AS Mesa, 
                                                                            f1.Observaciones, 
                                                                            ISNULL(f1.total, 0) AS Total
                                                                        FROM 
                                                                            Facturas1 f1
                                                                            INNER JOIN Notas_CxC1 n1 ON f1.Numero = n1.Factura
                                                                        WHERE 
                                                                            f1.Anulado = 0 
                                                                            AND n1.Anulado = 0
                                                                            AND CAST(f1.fecha AS DATE) >= CAST(@fechainicio AS DATE) 
                                                                            AND CAST(f1.fecha AS DATE) <= CAST(@fechafinal AS DATE)
                                                                        -- AND IdCaja = @idcaja
                                                                    ) fact
                                                                    ORDER BY fecha DESC",
                                                                            new SqlParameter("fechainicio", parafechainicio),
                                                                            new SqlParameter("fechafinal", parafechafinal));


                return dtR;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                cAD.Dispose();
                dtR.Dispose();
            }
        }

        /// <summary>
        /// The rows come from facturasreferenciasanuladas with all of its columns, for every till
        /// and user. They are ordered by day only, newest first, so the order within one day is not
        /// fixed.
        /// </summary>
        public static DataTable SeleccionarProductosEliminados(DateTime parafechainicio, DateTime parafechafinal)
        {
            clsAccesoDatos cAD = new clsAccesoDatos();
            DataTable dtR = new DataTable();

            try
            {

                // This returns every deleted line whose day falls between the two dates, both days
                // included and times ignored.
                dtR = cAD.EjecutarQry($@"select f1.*  from facturasreferenciasanuladas f1
                                                                        where  CONVERT(DATE, f1.fecha)>=CONVERT(DATE, @fechainicio) 
                                                                        AND CONVERT(DATE, f1.fecha)<= CONVERT(DATE, @fechafinal)                                                              
                                                                        order by  CONVERT(DATE, f1.fecha) desc",
                                                                        new SqlParameter("fechainicio", parafechainicio),
                                                                        new SqlParameter("fechafinal", parafechafinal));


                return dtR;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                cAD.Dispose();
                dtR.Dispose();
            }
        }

        public static DataTable SeleccionarFacturasGeneradas(DateTime parafechainicio, DateTime parafechafinal, string bd_Admin)
        {
            
            // cmdConexion starts without a connection string. The configuration block below sets
            // one before Open is called.
            SqlConnection cmdConexion = new SqlConnection();

            // A single adapter serves both queries: its SelectCommand is created after the
            // connection opens, and only its text and parameters change between the two queries.
            SqlDataAdapter sdaAdaptadorFacturas = new SqlDataAdapter();
            DataTable dtFacturas = new DataTable();
            DataTable dtMedios = new DataTable();
            try
            {

                #region ConfiguracionConexion

                try
                {
                    // A non-empty bd_Admin is the path of an exe config file to read the
                    // connection from. Otherwise this process's own config file is used. Either
                    // file must define "globalConexion". If it is missing, the resulting error is
                    // wrapped below with the path in its message.
                    if (!string.IsNullOrEmpty(bd_Admin))
                    {
                        System.Configuration.ExeConfigurationFileMap configFilesMap = new System.Configuration.ExeConfigurationFileMap();
                        configFilesMap.ExeConfigFilename = bd_Admin;

                        System.Configuration.Configuration configuration =
                            System.Configuration.ConfigurationManager.OpenMappedExeConfiguration(configFilesMap, System.Configuration.ConfigurationUserLevel.None);

                        string connectionString = configuration.ConnectionStrings.ConnectionStrings["globalConexion"].ConnectionString;
                        cmdConexion.ConnectionString = connectionString;
                    }
                    else
                    {
                        cmdConexion.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                    }
                }
                catch (Exception ex)
                {
                    // This wrapper keeps the original exception as its inner exception. The outer
                    // catch then wraps it again with the method name, so a configuration failure
                    // surfaces as a two-level chain.
                    throw new Exception($"Error al configurar la conexión desde {bd_Admin}: {ex.Message}", ex);
                }

                #endregion ConfiguracionConexion

                // The connection is opened once and both queries run on it. It is closed in
                // finally whether they succeed or fail.
                cmdConexion.Open();

                sdaAdaptadorFacturas.SelectCommand = new SqlCommand();
                sdaAdaptadorFacturas.SelectCommand.Connection = cmdConexion;


                // Only descripcion comes back. Each generated column later looks up its method's
                // codigo again by row number instead of taking it from this table.
                sdaAdaptadorFacturas.SelectCommand.CommandText = @"SELECT descripcion 
                                               FROM (
                                                   SELECT 
                                                       ROW_NUMBER() OVER (ORDER BY codigo) AS fila,
                                                       *
                                                   FROM mediospago
                                               ) AS subquery";
                sdaAdaptadorFacturas.Fill(dtMedios);
                // The first query has no parameters. Clearing them keeps the command empty before
                // @inicio and @fin are added for the second query.
                sdaAdaptadorFacturas.SelectCommand.Parameters.Clear();

                // strRecibos collects the generated column expressions. It is inserted right after
                // "cap.FechaCierre," in the main query, so mediospago must hold at least one row.
                // With none, the text before FROM ends in a comma and the server rejects the
                // query.
                string strRecibos = "";

                // Each pass appends one correlated subquery for one invoice and one method. For an
                // invoice with cash rows in range of valor 30000 with devuelta 5000 and valor
                // 10000 with devuelta 0, plus a voided card row of 20000, the cash column shows
                // 35000 and the card column 0. A method with no rows for the invoice also shows 0
                // through ISNULL. A formaspago row whose anulado is NULL counts in full here.
                for (int i = 0; i < dtMedios.Rows.Count; i++)
                {
                    // Each description becomes a column name: dashes, spaces, commas and single
                    // quotes are dropped and "]" is doubled so it stays inside the [..]
                    // identifier. For example "Bono - Regalo" becomes [BonoRegalo]. Two methods
                    // whose descriptions match after stripping would give two columns with the
                    // same name.
                    string medioPagoDesc = dtMedios.Rows[i]["descripcion"].ToString().Replace("-", "").Replace(" ", "").Replace(",", "").Replace("'", "").Replace("]", "]]");

                    // The column at position i reads the payment method at row number i + 1 when
                    // ordered by codigo. This is the same order used to fill dtMedios, so each
                    // column's name and its amount refer to the same method. Both queries must
                    // keep ORDER BY codigo.
                    strRecibos += $@"ISNULL((SELECT b.Total 
                FROM 
                    (SELECT codigo 
                     FROM (SELECT ROW_NUMBER() OVER (ORDER BY codigo) AS fila, * 
                           FROM MediosPago) AS subquery
                     WHERE fila = {i + 1}) a 
                INNER JOIN
                    (SELECT numero, mediopago, mp.descripcion, 
                     SUM(CASE WHEN FP.anulado = 1 THEN 0 ELSE valor - devuelta END) AS Total
                     FROM formaspago FP 
                     INNER JOIN mediospago mp ON mp.codigo = FP.mediopago  
                     WHERE (fp.Fecha BETWEEN @inicio AND @fin)
                     GROUP BY FP.numero, FP.mediopago, mp.descripcion) b 
                ON a.codigo = b.MedioPago
                WHERE b.numero = f1.numero), 0) AS [{medioPagoDesc}]";

                    // The separator goes only between columns, because the last column is followed
                    // directly by FROM.
                    if (i < dtMedios.Rows.Count - 1)
                    {
                        strRecibos += ", ";
                    }
                }

                // Voided invoices stay in the list, but their Total and TotalDescuento are forced
                // to 0, while TotalIVA, TotalImpoconsumo and TotalPropina keep their stored
                // values. The inner join to Clientes drops invoices whose Nit has no client row.
                // The left join keeps invoices with no matching till opening, which get NULL
                // FechaApertura and FechaCierre. Payment amounts count only formaspago rows whose
                // own Fecha falls in the same range, so a payment recorded outside it is left out
                // even when the invoice is inside.
                string strSql = $@"SELECT 
            f1.Numero, 
            f1.Nit, 
            c.Nombres, 
            f1.fecha AS Fecha, 
            f1.Vale AS Vale, 
            f1.Anulado, 
            f1.IdCaja AS Caja,  
            f1.IdUsuario AS Usuario, 
            f1.placa AS Mesa, 
            f1.numeroticket,
            f1.valoriva AS TotalIVA, 
            f1.valorimpoconsumo AS TotalImpoconsumo, 
            f1.valorpropina AS TotalPropina,
            CASE 
                WHEN f1.anulado = 1 THEN 0
                ELSE ISNULL(f1.valordescuento, 0) 
            END AS TotalDescuento,  
            CASE 
                WHEN f1.anulado = 1 THEN 0
                ELSE ISNULL(f1.total, 0) 
            END AS Total,
            f1.NumeroCajaApertura AS NumeroCajaApertura, 
            cap.FechaApertura, 
            cap.FechaCierre,  
            {strRecibos}
        FROM 
            Facturas1 f1
            INNER JOIN Clientes c ON f1.Nit = c.IdCliente 
            LEFT JOIN CajasAperturas cap ON f1.numerocajaapertura = ISNULL(cap.numero, f1.numerocajaapertura)
        WHERE 
            f1.espera = 0  
            AND (f1.Fecha BETWEEN @inicio AND @fin)                                                        
        ORDER BY  
            f1.fecha DESC";

                sdaAdaptadorFacturas.SelectCommand.CommandText = strSql;
                // The same @inicio and @fin pair serves the main WHERE and every generated
                // subquery, so these two parameters are all the command needs.
                sdaAdaptadorFacturas.SelectCommand.Parameters.AddWithValue("@inicio", parafechainicio);
                sdaAdaptadorFacturas.SelectCommand.Parameters.AddWithValue("@fin", parafechafinal);

                // The connection was opened explicitly above, so Fill leaves it open. The finally
                // block is what closes it.
                sdaAdaptadorFacturas.Fill(dtFacturas);

                return dtFacturas;
            }
            catch (Exception ex)
            {
                // Configuration errors also pass through here, so their message carries both
                // prefixes.
                throw new Exception($"Error en SeleccionarFacturasGeneradas: {ex.Message}", ex);
            }
            finally
            {
                sdaAdaptadorFacturas.Dispose();
                cmdConexion.Close();
                cmdConexion.Dispose();
                // dtFacturas is not disposed here because it is the returned table. Only the
                // helper table of payment methods is released.
                dtMedios.Dispose();
            }
        }

        /// <summary>
        /// Follows the same steps as SeleccionarFacturasGeneradas: pick the connection from
        /// bd_Admin, read the payment methods, generate one column per method, then run the main
        /// query on one open connection. The result adds an Empresa column at the front and has no
        /// TotalDescuento column. As there, mediospago must hold at least one row, and column names
        /// must stay distinct after stripping.
        /// </summary>
        public static DataTable SeleccionarFacturasGeneradasEmpresa(DateTime parafechainicio, DateTime parafechafinal, string bd_Admin)
        {
           
            // The connection string is set in the configuration block below before Open is called.
            SqlConnection cmdConexion = new SqlConnection();
            SqlDataAdapter sdaAdaptadorFacturas = new SqlDataAdapter();
            DataTable dtFacturas = new DataTable();
            DataTable dtMedios = new DataTable();

            try
            {
                #region ConfiguracionConexion
                try
                {
                    if (!string.IsNullOrEmpty(bd_Admin))
                    {
                        System.Configuration.ExeConfigurationFileMap configFilesMap = new System.Configuration.ExeConfigurationFileMap();
                        configFilesMap.ExeConfigFilename = bd_Admin;

                        System.Configuration.Configuration configuration =
                            System.Configuration.ConfigurationManager.OpenMappedExeConfiguration(configFilesMap, System.Configuration.ConfigurationUserLevel.None);

                        string connectionString = configuration.ConnectionStrings.ConnectionStrings["globalConexion"].ConnectionString;
                        cmdConexion.ConnectionString = connectionString;
                    }
                    else
                    {
                        cmdConexion.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                    }
                }
                catch (Exception ex)
                {
                    // The outer catch wraps this error once more, adding the method name.
                    throw new Exception($"Error al configurar la conexión desde {bd_Admin}: {ex.Message}", ex);
                }

                #endregion ConfiguracionConexion

                cmdConexion.Open();

                sdaAdaptadorFacturas.SelectCommand = new SqlCommand();
                sdaAdaptadorFacturas.SelectCommand.Connection = cmdConexion;

                sdaAdaptadorFacturas.SelectCommand.CommandText = @"SELECT descripcion 
                                           FROM (
                                               SELECT 
                                                   ROW_NUMBER() OVER (ORDER BY codigo) AS fila,
                                                   *
                                               FROM mediospago
                                           ) AS subquery";
                sdaAdaptadorFacturas.Fill(dtMedios);
                sdaAdaptadorFacturas.SelectCommand.Parameters.Clear();

                // The generated columns follow "cap.FechaCierre," directly. An empty mediospago
                // would leave a comma before FROM, which the server rejects.
                string strRecibos = "";

                for (int i = 0; i < dtMedios.Rows.Count; i++)
                {
                    // This applies the same column-name rules as SeleccionarFacturasGeneradas:
                    // dashes, spaces, commas and quotes are removed and "]" is doubled.
                    // Descriptions must stay distinct after stripping.
                    string medioPagoDesc = dtMedios.Rows[i]["descripcion"].ToString().Replace("-", "").Replace(" ", "").Replace(",", "").Replace("'", "").Replace("]", "]]");

                    // Column i pairs with row number i + 1 of MediosPago ordered by codigo. This
                    // matches the order of dtMedios, so the header and the amount refer to the
                    // same method.
                    strRecibos += $@"ISNULL((SELECT b.Total 
            FROM 
                (SELECT codigo 
                 FROM (SELECT ROW_NUMBER() OVER (ORDER BY codigo) AS fila, * 
                       FROM MediosPago) AS subquery
                 WHERE fila = {i + 1}) a 
            INNER JOIN
                (SELECT numero, mediopago, mp.descripcion, 
                 SUM(CASE WHEN FP.anulado = 1 THEN 0 ELSE valor - devuelta END) AS Total
                 FROM formaspago FP 
                 INNER JOIN mediospago mp ON mp.codigo = FP.mediopago  
                 WHERE (fp.Fecha BETWEEN @inicio AND @fin)
                 GROUP BY FP.numero, FP.mediopago, mp.descripcion) b 
            ON a.codigo = b.MedioPago
            WHERE b.numero = f1.numero), 0) AS [{medioPagoDesc}]";

                    // No comma after the last payment column, because the FROM clause follows it.
                    if (i < dtMedios.Rows.Count - 1)
                    {
                        strRecibos += ", ";
                    }
                }

                // Empresa is the nombrecomercial of one InformacionEmpresa row, repeated on every
                // invoice row, and NULL if that table is empty. Counting the fixed columns, this
                // report and SeleccionarFacturasGeneradas both have 18 before the payment columns,
                // so code that reads payments by position starts at index 18 in either. Total is 0
                // for voided invoices. The joins, the time range and the payment rules are the
                // same as in the other report.
                string strSql = $@"SELECT 
                        (SELECT TOP 1 nombrecomercial FROM InformacionEmpresa) AS Empresa,
                        f1.Numero,
                        f1.Nit,
                        c.Nombres,
                        f1.fecha AS Fecha,
                        f1.vale AS Vale,
                        f1.Anulado,
                        f1.IdCaja AS Caja,
                        f1.IdUsuario AS Usuario,
                        f1.placa AS Mesa,
                        f1.numeroticket,
                        f1.valoriva AS TotalIVA,
                        f1.valorimpoconsumo AS TotalImpoconsumo,
                        f1.valorpropina AS TotalPropina,
                        CASE 
                            WHEN f1.anulado = 1 THEN 0
                            ELSE ISNULL(f1.total, 0) 
                        END AS Total,
                        f1.NumeroCajaApertura AS NumeroCajaApertura,
                        cap.FechaApertura,
                        cap.FechaCierre,
                        {strRecibos}
                    FROM 
                        Facturas1 f1
                    INNER JOIN 
                        Clientes c ON f1.Nit = c.IdCliente 
                    LEFT JOIN 
                        CajasAperturas cap ON f1.numerocajaapertura = ISNULL(cap.numero, f1.numerocajaapertura)
                    WHERE 
                        f1.espera = 0 
                        AND (f1.Fecha BETWEEN @inicio AND @fin)
                    ORDER BY 
                        f1.fecha DESC";

                sdaAdaptadorFacturas.SelectCommand.CommandText = strSql;
                sdaAdaptadorFacturas.SelectCommand.Parameters.AddWithValue("@inicio", parafechainicio);
                sdaAdaptadorFacturas.SelectCommand.Parameters.AddWithValue("@fin", parafechafinal);

                sdaAdaptadorFacturas.Fill(dtFacturas);

                return dtFacturas;
            }
            catch (Exception ex)
            {
                throw new Exception($"Error en SeleccionarFacturasGeneradasEmpresa: {ex.Message}", ex);
            }
            finally
            {
                sdaAdaptadorFacturas.Dispose();
                cmdConexion.Close();
                cmdConexion.Dispose();
                dtMedios.Dispose();
            }
        }

        /// <summary>
        /// Lists voided invoices over an exact time range for all tills. No espera condition or
        /// till join applies, so invoices on hold and invoices with no till opening are included.
        /// SeleccionarFacturasAnuladasPOS, by contrast, compares whole days, requires a till
        /// opening and adds invoices with credit notes.
        /// </summary>
        public static DataTable SeleccionarFacturasAnuladas(DateTime parafechainicio, DateTime parafechafinal)
        {
            clsAccesoDatos cAD = new clsAccesoDatos();
            DataTable dtR = new DataTable();

            try
            {
                #region CreacionParametros

                #endregion CreacionParametros


                // The range is compared at exact times, both ends included.
                dtR = cAD.EjecutarQry($@"SELECT 
                                                                f1.Numero,
                                                                f1.Nit, 
                                                                f1.fecha AS Fecha,  
                                                                f1.IdCaja AS Caja, 
                                                                f1.NumeroCajaApertura AS NumeroCajaApertura, 
                                                                f1.IdUsuario AS Usuario, 
                                                                f1.placa AS Mesa, 
                                                                ISNULL(f1.total, 0) AS Total, 
                                                                f1.Observaciones
                                                            FROM Facturas1 f1
                                                            WHERE f1.Anulado = 1 
                                                                AND (f1.Fecha BETWEEN @inicio AND @fin)                                                                
                                                            ORDER BY f1.fecha DESC",
                                                                new SqlParameter("inicio", parafechainicio),
                                                                new SqlParameter("fin", parafechafinal));


                return dtR;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                cAD.Dispose();
                dtR.Dispose();
            }
        }

        /// <summary>
        /// Lists the non-voided, not-on-hold invoices of one till so they can be reprinted. Fecha
        /// comes back as text in style 120, "yyyy-mm-dd hh:mi:ss", rather than as a date value.
        /// Unlike SeleccionarFacturasDiaPOS, no till opening is joined and rows are ordered by the
        /// full date and time, newest first.
        /// </summary>
        public static DataTable SeleccionarFacturasPOSReemprimir(string pIdUsuario, string pIdCaja, DateTime parafechainicio, DateTime parafechafinal)
        {
            clsAccesoDatos cAD = new clsAccesoDatos();
            DataTable dtR = new DataTable();

            try
            {
                #region CreacionParametros

                #endregion CreacionParametros
                // The dates are sent as "yyyy-MM-dd HH:mm" text and cast to DATE on the server, so
                // the minutes are discarded and only the day counts. Both end days are included.
                dtR = cAD.EjecutarQry($@"select f1.Numero, f1.Nit, CONVERT(varchar, f1.fecha, 120) as Fecha, f1.placa as Mesa, f1.NumeroCajaApertura as NumeroCajaApertura, isnull(f1.total,0) as Total
                                                     from Facturas1 f1
                                                     where f1.Anulado=0 and isnull(f1.espera,0)=0
                                                        and cast(f1.fecha as date)>=cast(@fechainicio as date) 
                                                        AND cast(f1.fecha as date)<= cast(@fechafinal as date)
                                                        and IdCaja=@idcaja
                                                     order by f1.fecha desc",
                                                     new SqlParameter("idcaja", pIdCaja),
                                                     new SqlParameter("fechainicio", parafechainicio.ToString("yyyy-MM-dd HH:mm")),
                                                     new SqlParameter("fechafinal", parafechafinal.ToString("yyyy-MM-dd HH:mm")));

                return dtR;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                cAD.Dispose();
                dtR.Dispose();
            }
        }

        /// <summary>
        /// Adds one amount column per payment method to the per-till sales list of whole days,
        /// without the till session columns of SeleccionarFacturasDiaPOS. Here payments are also
        /// compared by day, so every payment row of the first and last days counts. A formaspago
        /// row whose anulado is NULL adds 0 here, while the two SeleccionarFacturasGenerada reports
        /// add its full valor - devuelta.
        /// </summary>
        public static DataTable SeleccionarFacturasDiaPOSFormasPago(string pIdUsuario, string pIdCaja, DateTime parafechainicio, DateTime parafechafinal)
        {
            clsAccesoDatos cAD = new clsAccesoDatos();
            DataTable dtR = new DataTable();
            // dtAuxiliar holds the method descriptions that decide how many columns are generated
            // and what each is called. It is disposed with the others in finally.
            DataTable dtAuxiliar = new DataTable(); //medios de pago

            try
            {
                #region CreacionParametros

                #endregion CreacionParametros

                // The row number is computed but not returned. What matters is that the rows come
                // back in the order the loop below uses for fila = i + 1.
                dtAuxiliar = cAD.EjecutarQry($@"Select descripcion from (
                                                        select row_number() over (order by codigo) fila, * from mediospago) AS subquery");

                // If mediospago is empty, strRecibos stays empty and the main query ends in "AS
                // Total, FROM", which the server rejects. At least one payment method must exist.
                string strRecibos = "";

                for (int i = 0; i < dtAuxiliar.Rows.Count; i++)
                {
                    if (i == dtAuxiliar.Rows.Count - 1)
                    {
                        // This is the last payment column, so it has no trailing comma; every
                        // other column adds one in the branch below. Unlike the reports above,
                        // commas and quotes are not removed from this name, only dashes and
                        // spaces.
                        strRecibos += $@"ISNULL((SELECT b.Total FROM 
                                                        (SELECT codigo FROM (SELECT ROW_NUMBER() OVER (ORDER BY codigo) AS fila, * FROM MediosPago) AS subquery WHERE fila = {i + 1}) a 
                                                        INNER JOIN
                                                        (SELECT numero, mediopago, mp.descripcion, 
                                                            SUM(CASE WHEN FP.anulado = 0 THEN valor - devuelta ELSE 0 END) AS Total
                                                        FROM formaspago FP 
                                                        INNER JOIN mediospago mp ON mp.codigo = FP.mediopago  
                                                        WHERE CONVERT(date, FP.fecha) >= CONVERT(date, @inicio) 
                                                        AND CONVERT(date, FP.fecha) <= CONVERT(date, @fin)
                                                        GROUP BY FP.numero, FP.mediopago, mp.descripcion) b 
                                                        ON a.codigo = b.MedioPago
                                                    WHERE b.numero = f1.numero), 0) AS [{dtAuxiliar.Rows[i]["descripcion"].ToString().Replace("-", "").Replace(" ", "").Replace("]", "]]")}]";
                    }
                    else
                    {
                        // Every column except the last ends with a comma. Apart from that, this
                        // expression matches the last-column branch, so a change to one must be
                        // made in the other as well.
                        strRecibos += $@"ISNULL((SELECT b.Total FROM 
                                                    (SELECT codigo FROM (SELECT ROW_NUMBER() OVER (ORDER BY codigo) AS fila, * FROM MediosPago) AS subquery WHERE fila = {i + 1}) a 
                                                    INNER JOIN
                                                    (SELECT numero, mediopago, mp.descripcion, 
                                                        SUM(CASE WHEN FP.anulado = 0 THEN valor - devuelta ELSE 0 END) AS Total
                                                    FROM formaspago FP 
                                                    INNER JOIN mediospago mp ON mp.codigo = FP.mediopago  
                                                    WHERE CONVERT(date, FP.fecha) >= CONVERT(date, @inicio) 
                                                    AND CONVERT(date, FP.fecha) <= CONVERT(date, @fin)
                                                    GROUP BY FP.numero, FP.mediopago, mp.descripcion) b 
                                                    ON a.codigo = b.MedioPago
                                                WHERE b.numero = f1.numero), 0) AS [{dtAuxiliar.Rows[i]["descripcion"].ToString().Replace("-", "").Replace(" ", "").Replace("]", "]]")}],";
                    }
                }

                // strRecibos already ends without a comma, so it can sit directly before FROM.
                // Invoices on hold (espera = 1) and voided invoices are left out, and a NULL
                // espera counts as not on hold.
                dtR = cAD.EjecutarQry($@"SELECT f1.Numero, f1.Nit, CONVERT(datetime, f1.fecha) AS Fecha, f1.placa AS Mesa, 
                                                                       ISNULL(f1.total, 0) AS Total, {strRecibos}
                                                                FROM Facturas1 f1 
                                                                WHERE f1.Anulado = 0 
                                                                  AND CONVERT(date, f1.fecha) >= CONVERT(date, @inicio) 
                                                                  AND CONVERT(date, f1.fecha) <= CONVERT(date, @fin)
                                                                  AND f1.IdCaja = @idcaja 
                                                                  AND ISNULL(f1.espera, 0) = 0
                                                                ORDER BY f1.fecha DESC",
                                                                    new SqlParameter("idcaja", pIdCaja),
                                                                    new SqlParameter("inicio", parafechainicio),
                                                                    new SqlParameter("fin", parafechafinal));


                return dtR;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                cAD.Dispose();
                dtR.Dispose();
                dtAuxiliar.Dispose();
            }
        }
    }
}
