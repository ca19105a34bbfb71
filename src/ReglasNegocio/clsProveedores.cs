/*
 * Answers questions about suppliers stored in the Proveedores table and their payable documents in
 * cxp, and saves a supplier together with its classifications. Almost every method has the same
 * shape: create a clsAccesoDatos, pass a parameterized query to EjecutarQry, then read the first
 * row or return the DataTable, and rethrow any error as a plain Exception carrying the original
 * message and inner exception. The first, last, next and previous methods walk suppliers in Nit
 * order, so each returned Nit can be passed back in to take the next step. Guardarinmel is the
 * only method that writes. It opens its own connection and transaction, upserts the supplier row,
 * then replaces its ProveedoresClasificacion rows, and commits only if every statement succeeds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using SELRAZO.AccesoDatos;

namespace SELRAZO.ReglasNegocio
{
    /// <summary>
    /// Groups static supplier lookups and keeps no instance state. Each call creates its own
    /// data-access object or uses the adapter handed to it, so the methods can be called in any
    /// order.
    /// </summary>
    class clsProveedores
    {

        /// <summary>
        /// Reports whether at least one Proveedores row has exactly this Nit. A null Nit is sent as
        /// an empty string, so in that case it returns true only if a supplier is stored with an
        /// empty Nit.
        /// </summary>
        public static bool ExisteProveedor(string Nit)
        {
            clsAccesoDatos acceso = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                // string.Format is called with no arguments, so the query text passes through
                // unchanged; any literal brace added to one of these queries must be doubled or
                // Format throws FormatException.
                dt = acceso.EjecutarQry(string.Format(@"select Nit 
                                                from Proveedores where Nit=@nit "),
                                                new SqlParameter("nit", Nit ?? ""));

                if (dt.Rows.Count > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                // Rethrowing as a base Exception keeps the message and the original's inner
                // exception but drops the original's type and stack trace, so callers see
                // Exception rather than SqlException; every catch block in the class does the
                // same.
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                acceso = null;
                dt.Dispose();
            }
        }

        //*************************************************************************************
        public static bool SeleccionarAutoretenedor(string paraidproveedor)
        {
            // Reads the autoretenedor flag for the supplier whose nit matches and returns false
            // when no supplier is found. It runs the same query and the same conversion as
            // Autoretenedor further down.
            clsAccesoDatos acceso = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                dt = acceso.EjecutarQry(string.Format(@"select  autoretenedor
                                                             from Proveedores
                                                             where nit=@nit ")
                                                             , new SqlParameter("nit", paraidproveedor));

                // A DBNull value prints as an empty string and is mapped to "False". Any other
                // text must be a form bool.Parse accepts, such as "True" or "false", so a value
                // shown as True or False works, while text like "1" throws FormatException, which
                // is rewrapped below.
                if (dt.Rows.Count == 0)
                    return false;
                else
                    return bool.Parse(dt.Rows[0]["autoretenedor"].ToString() == "" ? "False" : dt.Rows[0]["autoretenedor"].ToString());
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                acceso.Dispose();
                dt.Dispose();
            }
        }


        /// <summary>
        /// Same existence check as the one-argument overload, but run through the caller's adapter
        /// so it can share that caller's open connection and transaction. The adapter's
        /// SelectCommand must already have a connection. Its CommandText is overwritten and its
        /// parameters are cleared, so the caller must set its own text and parameters again before
        /// reusing the adapter.
        /// </summary>
        public static bool ExisteProveedor(string Nit, SqlDataAdapter parasqladapt)
        {
            DataTable dt = new DataTable();

            try
            {

                parasqladapt.SelectCommand.Parameters.Clear();
                parasqladapt.SelectCommand.CommandText = string.Format(@"select Nit 
                                                                       from Proveedores where Nit=@nit "); 
                // Unlike the other overload, a null Nit is not replaced with an empty string;
                // ADO.NET treats a parameter whose Value is null as not supplied, so the query
                // fails and the error is rethrown.
                parasqladapt.SelectCommand.Parameters.AddWithValue("nit", Nit);
                // Fill opens and closes the connection itself only when it starts closed, and
                // leaves an already open connection open, so a caller's pending transaction stays
                // usable after this check.
                parasqladapt.Fill(dt);

                if (dt.Rows.Count > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dt.Dispose();
                // Clearing again leaves the shared adapter with no parameters, so the next command
                // the caller sets does not inherit @nit.
                parasqladapt.SelectCommand.Parameters.Clear();
            }
        }

        /// <summary>
        /// Returns every column of every supplier with no filter; the table is empty when there are
        /// no suppliers.
        /// </summary>
        public static DataTable Seleccionar()
        {
            clsAccesoDatos acceso = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                dt = acceso.EjecutarQry(string.Format(@"select  *
                                                             from Proveedores"));
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                acceso = null;
                dt.Dispose();
            }
        }

        /// <summary>
        /// Returns the razonsocial of the supplier with this nit, or an empty string when there is
        /// no such supplier. A stored NULL also prints as an empty string, so the caller cannot
        /// tell the two cases apart.
        /// </summary>
        public static string razonsocial(string paraidproveedor)
        {
            clsAccesoDatos acceso = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                dt = acceso.EjecutarQry(string.Format(@"select razonsocial
                                                             from Proveedores
                                                             where nit=@nit  "),
                                                             new SqlParameter("nit", paraidproveedor));

                if (dt.Rows.Count == 0)
                    return "";
                else
                    return dt.Rows[0]["razonsocial"].ToString();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                acceso = null;
                dt.Dispose();
            }
        }

        //*************************************************************************************
        public static string SeleccionarTipoEmpresa(string paraidproveedor)
        {
            // Returns the tipo column of the supplier with this nit as text, or an empty string
            // when no row matches or the column is NULL.
            clsAccesoDatos acceso = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                dt = acceso.EjecutarQry(string.Format(@"select tipo
                                                             from Proveedores
                                                             where nit=@nit "),
                                                             new SqlParameter("nit", paraidproveedor));

                if (dt.Rows.Count == 0)
                    return "";
                else
                    return dt.Rows[0]["tipo"].ToString();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                acceso = null;
                dt.Dispose();
            }
        }
        //****************************************************************************

        public static DataTable Seleccionar(string Nit)
        {
            // Returns all columns for the supplier with this Nit: one row if it exists, none
            // otherwise, and more than one if several rows share that Nit. A null Nit is sent as
            // an empty string.
            clsAccesoDatos acceso = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                dt = acceso.EjecutarQry(string.Format(@"select *
                                                from Proveedores
                                                where Nit=@nit "),
                                                new SqlParameter("nit", Nit ?? ""));
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                acceso.Dispose();
                dt.Dispose();
            }
        }

        //*******************************************************************
        public static DataTable SeleccionarCombo()
        {
            // Builds a two-column list with Nit as the value and "Nit | RazonSocial" as the
            // display text; for example, Nit 123 with name Alfa gives "123 | Alfa". Inactive
            // suppliers are included here; SeleccionarComboActivo is the version limited to
            // estado=1.
            clsAccesoDatos acceso = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                // Under SQL Server's default null concatenation setting, a NULL RazonSocial makes
                // the whole display text NULL for that row.
                dt = acceso.EjecutarQry(string.Format(@"SELECT Nit, Nit + ' | ' + RazonSocial AS RazonSocial 
                                                                FROM Proveedores"));
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                acceso.Dispose();
                dt.Dispose();
            }
        }

        //*******************************************************************
        public static DataTable SeleccionarBancosCombo(string paranit)
        {
            // Lists the banks registered for a supplier in proveedoresbancos, with each bank's
            // name taken from bancosopciones. Both idbanco columns are cast to VARCHAR(50) before
            // comparing, so the join compares text whatever each column's type. The inner join
            // leaves out bank rows with no match in bancosopciones, and a supplier with no bank
            // rows yields an empty table.
            clsAccesoDatos acceso = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                dt = acceso.EjecutarQry(string.Format(@"SELECT pb.idbanco, b.banco 
                                                            FROM proveedoresbancos pb
                                                                INNER JOIN bancosopciones b ON CAST(pb.idbanco AS VARCHAR(50)) = CAST(b.idbanco AS VARCHAR(50))
                                                            WHERE pb.nit = @nit")
                                                        , new SqlParameter("nit", paranit));
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dt.Dispose();
                acceso.Dispose();
            }
        }

        //*******************************************************************
        public static DataTable SeleccionarComboActivo()
        {
            // Same display list as SeleccionarCombo, limited to suppliers whose estado is 1.
            clsAccesoDatos acceso = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                dt = acceso.EjecutarQry(string.Format(@"select Nit, Nit + ' | ' + RazonSocial AS RazonSocial 
                                                             from Proveedores where estado=1"));
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                acceso.Dispose();
                dt.Dispose();
            }
        }

        //*************************************************************************************
        public static int SeleccionarDiasCredito(string paranit)
        {
            // Returns the supplier's credit days. The result is 0 both when the supplier is
            // missing and when DiasCredito is NULL, because the query wraps the column in ISNULL.
            clsAccesoDatos acceso = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                dt = acceso.EjecutarQry(string.Format(@"select ISNULL(DiasCredito,0) AS DiasCredito 
                                                                  from Proveedores 
                                                                  where Nit=@nit")
                                                                  , new SqlParameter("nit", paranit));

                // Convert.ToInt16 accepts only -32768 to 32767, so a larger stored value throws
                // OverflowException, which the catch rewraps; a value in range widens to int on
                // return.
                if (dt.Rows.Count == 0)
                    return 0;
                else
                    return Convert.ToInt16(dt.Rows[0]["DiasCredito"]);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dt.Dispose();
                acceso.Dispose();
            }
        }

        //*************************************************************************************
        public static string SeleccionarCxP(string paranit)
        {
            // Returns the supplier's cxp text, with NULL turned into an empty string by ISNULL, so
            // an empty result means either that there is no supplier or that it has no value.
            clsAccesoDatos acceso = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                dt = acceso.EjecutarQry(string.Format(@"select ISNULL(cxp,'') AS cxp
                                                             from  proveedores
                                                             where nit=@nit ")
                                                             , new SqlParameter("nit", paranit));

                if (dt.Rows.Count == 0)
                    return "";
                else
                    return dt.Rows[0]["cxp"].ToString();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dt.Dispose();
                acceso.Dispose();
            }
        }
        //*************************************************************************************
        public static string SeleccionarCuentaBanco(string paranit, string paraidbanco)
        {
            // Looks up the account number stored for one supplier at one bank, and both keys must
            // match. If several rows match, only the first returned is read. An empty string
            // covers both a missing row and a NULL account.
            clsAccesoDatos acceso = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                dt = acceso.EjecutarQry(string.Format(@"select ISNULL(cuenta,'') AS cuenta
                                                             from  proveedoresbancos 
                                                             where nit=@nit 
                                                                AND idbanco=@idbanco  ")
                                                             , new SqlParameter("nit", paranit)
                                                             , new SqlParameter("idbanco", paraidbanco));

                if (dt.Rows.Count == 0)
                    return "";
                else
                    return dt.Rows[0]["cuenta"].ToString();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dt.Dispose();
                acceso.Dispose();
            }
        }

        //************************************************************************************
        public static DataTable DetalleFacturasPendientes(string paraNit)
        {
            // Lists the supplier's non-annulled cxp documents that still have money owed, oldest
            // first, with every cxp column plus a computed Saldo. Saldo is SaldoInicial + Creditos
            // - Debitos: 1000 + 200 - 300 = 900 is kept, while 1000 + 0 - 1000 = 0 is dropped by
            // the > 0 filter.
            clsAccesoDatos acceso = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                // If any of the three amounts is NULL, the sum is NULL, the > 0 test is not true,
                // and the document is left out.
                dt = acceso.EjecutarQry(string.Format(@"select *, (SaldoInicial + Creditos - Debitos) as Saldo
                                                            from  cxp 
                                                            where Nit=@nit 
	                                                            AND Anulado=0
	                                                            AND (SaldoInicial + Creditos - Debitos) > 0
                                                            order by fecha"),
                                                            new SqlParameter("nit", paraNit));
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                acceso = null;
                dt.Dispose();
            }
        }

        //************************************************************************************
        public static Decimal Saldo(string paraNit)
        {
            // Totals the outstanding balance over all non-annulled cxp documents of one supplier.
            // There is no > 0 filter here, so credits count against debts: documents at 900 and
            // -100 give 800.
            clsAccesoDatos acceso = new clsAccesoDatos();
            DataTable dt = new DataTable();
            Decimal paravalor = 0;

            try
            {
                // The inner join drops cxp rows whose Nit has no Proveedores row. A SUM with no
                // GROUP BY always returns one row, which is NULL when nothing matches, and ISNULL
                // turns that into 0, so an unknown supplier yields 0.
                dt = acceso.EjecutarQry(string.Format(@"select ISNULL(sum(cxp.SaldoInicial + cxp.Creditos - cxp.Debitos),0) AS Saldo
                                                                 from  cxp 
                                                                 inner join Proveedores on cxp.Nit=Proveedores.Nit 
                                                                 where cxp.Nit=@nit 
                                                                   AND cxp.Anulado=0"),
                                                                   new SqlParameter("nit", paraNit));

                // The sum is turned into text and parsed back with Decimal.Parse; both steps use
                // the current culture, so the number keeps its value through the round trip.
                if (dt.Rows.Count > 0)
                    paravalor = Decimal.Parse(dt.Rows[0]["Saldo"].ToString());

                return paravalor;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                acceso.Dispose();
                dt.Dispose();
            }
        }

        //****************************************************************************************************
        public static DataTable SaldoFacturas(string paraNit)
        {
            // Builds a payment grid for a supplier. Each row is a non-annulled cxp document with a
            // positive balance and shows its number, date, balance, days past its due date and an
            // Abona column fixed at 0, ordered by date.
            clsAccesoDatos acceso = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                // DATEDIFF(day, vencimiento, now) is positive once the due date has passed: a
                // document due ten days ago shows 10, and one due in three days shows -3. The
                // current time comes from the application's clock through DateTime.Now, not from
                // the database server. ISNULL wraps the whole sum, so a NULL amount gives 0 and
                // the row fails the > 0 filter.
                dt = acceso.EjecutarQry(string.Format(@"SELECT cxp.Numero as Factura, cxp.Fecha, 
                                                                   ISNULL((cxp.SaldoInicial + cxp.Creditos - cxp.Debitos), 0) AS Saldo,
                                                                   DATEDIFF(day, cxp.vencimiento, @fechaactual) as Dias_Vencida,
                                                                   0 as Abona
                                                            FROM cxp 
                                                            INNER JOIN Proveedores ON cxp.Nit = Proveedores.Nit 
                                                            WHERE cxp.Nit = @nit 
                                                            AND cxp.Anulado = 0 
                                                            AND ISNULL((cxp.SaldoInicial + cxp.Creditos - cxp.Debitos), 0) > 0
                                                            ORDER BY cxp.Fecha")
                                                        , new SqlParameter("nit", paraNit)
                                                        , new SqlParameter("fechaactual", DateTime.Now));
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                acceso.Dispose();
                dt.Dispose();
            }
        }

        //*******************************************************************
        public static DataTable SeleccionarPrimerRegistro()
        {
            // Returns the supplier with the lowest Nit in the table's sort order as a one-row
            // table, or an empty table when there are no suppliers.
            clsAccesoDatos acceso = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                dt = acceso.EjecutarQry(string.Format(@"SELECT TOP 1  * from Proveedores order by Nit"));
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                acceso = null;
                dt.Dispose();
            }
        }

        //*******************************************************************
        public static DataTable SeleccionarUltimoRegistro()
        {
            // Returns the supplier with the highest Nit in the table's sort order, or an empty
            // table when there are no suppliers.
            clsAccesoDatos acceso = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                dt = acceso.EjecutarQry(string.Format(@"SELECT TOP 1  * from Proveedores order by Nit desc"));
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                acceso = null;
                dt.Dispose();
            }
        }

        //*******************************************************************
        public static DataTable SeleccionarSiguienteRegistro(string Nit)
        {
            // Steps forward from a given Nit; an empty table means the given Nit was already the
            // last one.
            clsAccesoDatos acceso = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                // The next record is the smallest Nit above the given one. A null Nit becomes "",
                // which matches every non-empty Nit.
                dt = acceso.EjecutarQry(string.Format(@"SELECT TOP 1  * from Proveedores where Nit>@nit order by Nit"),
                                                        new SqlParameter("nit", Nit ?? ""));
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                acceso = null;
                dt.Dispose();
            }
        }

        //*******************************************************************
        public static DataTable SeleccionarAnteriorRegistro(string Nit)
        {
            // Returns the supplier with the largest Nit below the given one, using a strict
            // less-than with descending order, or an empty table when the given Nit is already the
            // first. A null Nit is sent as an empty string.
            clsAccesoDatos acceso = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                dt = acceso.EjecutarQry(string.Format(@"SELECT TOP 1  * from Proveedores where Nit < @nit order by Nit desc"),
                                                        new SqlParameter("nit", Nit ?? ""));
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                acceso = null;
                dt.Dispose();
            }
        }

        //*******************************************************************
        public static DataTable ConsultarProveedor(String Filtro)
        {
            // Searches active suppliers (Estado=1) whose nit or RazonSocial contains the filter
            // text and returns a few contact columns. A null or empty filter makes the pattern
            // '%%', which matches every active supplier with a non-NULL nit or name. Characters
            // such as % and _ in the filter act as LIKE wildcards, so "a_b" also matches "axb".
            clsAccesoDatos acceso = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                dt = acceso.EjecutarQry(string.Format(@"select  Nit, RazonSocial, Direccion, Telefono1, Estado
                                                               from Proveedores	                                               
                                                               where  Estado=1 and (nit like '%' + @filtro + '%' or RazonSocial like '%' + @filtro + '%' ) "),
                                                               new SqlParameter("filtro", Filtro ?? ""));
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                acceso = null;
                dt.Dispose();
            }
        }

        //*************************************************************************************
        public static bool Autoretenedor(string paraidproveedor)
        {
            // Returns the autoretenedor flag for a supplier, and false when no row matches or the
            // value is NULL, applying the same bool.Parse rules described for
            // SeleccionarAutoretenedor.
            clsAccesoDatos acceso = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                dt = acceso.EjecutarQry(string.Format(@"select  autoretenedor
                                                             from Proveedores
                                                             where nit=@nit")
                                                            , new SqlParameter("nit", paraidproveedor));
                if (dt.Rows.Count == 0)
                    return false;
                else
                    return bool.Parse(dt.Rows[0]["autoretenedor"].ToString() == "" ? "False" : dt.Rows[0]["autoretenedor"].ToString());
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                acceso.Dispose();
                dt.Dispose();
            }
        }

        //*************************************************************************************
        public static bool AplicaReteICA(string paraidproveedor)
        {
            clsAccesoDatos acceso = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                acceso.Dispose();
                dt.Dispose();
            }
        }

        //*************************************************************************************
        public static bool EsDeBogota(string paraidproveedor)
        {
            // Returns true only when a supplier with this nit also has idciudad '001' and
            // iddepartamento '11'; any other location, or no supplier at all, gives false.
            clsAccesoDatos acceso = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                dt = acceso.EjecutarQry(string.Format(@"select nit
                                                             from Proveedores
                                                             where nit=@nit 
                                                                AND idciudad='001'
                                                                 AND iddepartamento='11'")
                                                            , new SqlParameter("nit", paraidproveedor));
                if (dt.Rows.Count == 0)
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
                acceso.Dispose();
                dt.Dispose();
            }
        }
        //*************************************************************************************
        public static decimal SeleccionarImpIndustriaComercio(string paraidproveedor)
        {
            // Returns the TarifaPorcentual of the economic activity linked to the supplier through
            // its Actividad column. Because of the inner join, a supplier with no matching
            // ActividadEconomicas row yields no row and the method returns 0, and a NULL rate also
            // becomes 0. The active query applies no city or department condition.
            clsAccesoDatos acceso = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                dt = acceso.EjecutarQry(string.Format(@"select ISNULL(ae.TarifaPorcentual,0) AS impindustriacomercio
                                                             from proveedores p
	                                                             INNER JOIN ActividadEconomicas ae ON p.Actividad=ae.IdActividadEconomica
                                                             where p.Nit=@nit
	                                                           --  AND p.idciudad='001'
                                                              --   AND p.iddepartamento='11'")
                                                            , new SqlParameter("nit", paraidproveedor));

                if (dt.Rows.Count == 0)
                    return 0;
                else
                    return decimal.Parse(dt.Rows[0]["impindustriacomercio"].ToString());
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                acceso.Dispose();
                dt.Dispose();
            }
        }

        //*************************************************************************************
        public static decimal SeleccionarImpIndustriaComercioMunicipioProveedor(string paraidproveedor)
        {
            // Returns the porcreteica rate of the supplier's city from Ciudades. The join matches
            // on both iddepartamento and idciudad, so a city code alone is not enough to find the
            // row. No matching city, or a NULL rate, gives 0.
            clsAccesoDatos acceso = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                dt = acceso.EjecutarQry(string.Format(@"select ISNULL(c.porcreteica,0) AS impindustriacomercio
                                                             from proveedores p
	                                                             INNER JOIN Ciudades c ON p.iddepartamento=c.iddepartamento AND p.idciudad=c.idciudad
                                                             where p.Nit=@nit ")
                                                             , new SqlParameter("nit", paraidproveedor));

                if (dt.Rows.Count == 0)
                    return 0;
                else
                    return decimal.Parse(dt.Rows[0]["impindustriacomercio"].ToString());
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                acceso.Dispose();
                dt.Dispose();
            }
        }


        //********************************************************************************
        public static DataTable SeleccionarFacturasPendientes(string Nit)
        {
            // Builds the list of document numbers a payment can be applied to: every non-annulled
            // cxp document of the supplier whose rounded balance is not zero, plus one fixed
            // 'NUEVO ANTICIPO' entry added by UNION ALL. That entry is always present, so even a
            // supplier with no open documents gets a one-row list.
            clsAccesoDatos acceso = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                // Here the balance is SaldoInicial - Debitos + Creditos rounded to whole units and
                // compared with <> 0, so negative balances are listed too: 0.4 rounds to 0 and is
                // left out, while -0.6 rounds to -1 and is kept. DISTINCT collapses documents that
                // share a Numero.
                dt = acceso.EjecutarQry(string.Format(@"select distinct Numero AS Factura 
                                                             from cxp
                                                             where Nit=@nit
	                                                        AND Anulado=0
	                                                        AND ROUND(ISNULL((SaldoInicial - Debitos + Creditos),0),0) <> 0
                                                            UNION ALL 
                                                            select distinct 'NUEVO ANTICIPO' AS Factura ")
                                                            , new SqlParameter("nit", Nit));
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                acceso.Dispose();
                dt.Dispose();
            }
        }

        //************************************************************************************
        public static DataTable SaldoFacturasProveedor(string paraNit)
        {
            // Builds a payment grid that also carries retention columns. Each row is a distinct
            // non-annulled document with a positive rounded balance and shows its date and days to
            // due date, plus Abona, CodigoRetencion, Porcentaje, Base, ValorRetencion and Valor
            // columns set to 0 or empty, ordered by Fecha.
            clsAccesoDatos acceso = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                // DATEDIFF here runs from now to vencimiento, the reverse of SaldoFacturas: a
                // document due in five days shows 5, and one due ten days ago shows -10. Balances
                // are rounded to whole units before the > 0 test, so 0.4 is dropped and 0.6 is
                // kept as 1.
                dt = acceso.EjecutarQry(string.Format(@"select distinct Numero AS Factura, Fecha, ROUND(ISNULL((SaldoInicial - Debitos + Creditos),0),0) AS Saldo,   ROUND(Cast(DATEDIFF(day, @fechaactual, cxp.vencimiento) As decimal),0) as Dias_Vencida, 0 as Abona, '' as CodigoRetencion, 0 as Porcentaje, 0 as Base, 0 as ValorRetencion, 0 as Valor
                                                             from cxp
                                                             where Nit=@nit
	                                                        AND Anulado=0
	                                                        AND ROUND(ISNULL((SaldoInicial - Debitos + Creditos),0),0) > 0 
                                                            order by Fecha")
                                                             , new SqlParameter("nit", paraNit)
                                                             , new SqlParameter("fechaactual", DateTime.Now));
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                acceso = null;
                dt.Dispose();
            }
        }

       

        //*******************************************************************

        public static void Guardarinmel(String Nit, String Razon_Social, String Contacto1, String Contacto2, String Contacto3, String Nombre1, String Nombre2,
                                    String Apellido1, String Apellido2, String IdBanco, String Numero, String Cuenta, String Celular, String Actividad, 
                                    String Direccion, String Telefono1, String Telefono2, String Telefono3, String Fax, String Email, bool Estado, bool Autoretenedor, 
                                    String IdCiudad, int DiasCredito, String IdDepartamento, String IdTipoDocumento, String CxP, String DV, bool Retefuente, string pclasificacion, List<string> plstinfoclasificacion
                                    , bool paraaplicareteica, DateTime parafechacreacion)
        {
            // Saves a supplier and its classifications in one transaction, on a connection it
            // opens itself from the globalConexion connection string. The supplier row is updated
            // if it exists and inserted otherwise. Then all its ProveedoresClasificacion rows are
            // deleted, and one row is inserted for each entry of plstinfoclasificacion. If any
            // step throws, the transaction is rolled back, so neither the supplier nor its
            // classifications change.
            SqlConnection conn = new SqlConnection();
            SqlTransaction tran = null;
            SqlDataAdapter adaptador = new SqlDataAdapter();

            try
            {
                // If globalConexion is missing from the configuration, the indexer returns null
                // and reading ConnectionString throws before any transaction exists.
                conn.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                conn.Open();
                tran = conn.BeginTransaction();
                // The adapter's SelectCommand serves as the single command for every statement
                // below. It must carry the transaction, because SqlClient rejects a command on a
                // connection with a pending local transaction unless that command's Transaction is
                // set.
                adaptador.SelectCommand = new SqlCommand();
                adaptador.SelectCommand.Connection = conn;
                adaptador.SelectCommand.Transaction = tran;

                String SQL = "";

                //Actualiza registro en caso de existir
                SQL = String.Format(@" update Proveedores
	                                                set RazonSocial=@razonsocial,
                                                        Contacto1=@contacto1,
                                                        Direccion=@direccion,                                            
                                                        Telefono1=@telefono1,
                                                        IdCiudad=@idciudad,
                                                        Autoretenedor=@autoretenedor,
	                                                    Actividad=@actividad,
	                                                    Nombre1=@nombre1,
	                                                    Nombre2=@nombre2,
	                                                    Apellido1=@apellido1,
	                                                    Apellido2=@apellido2,
	                                                    IdBanco=@idbanco,
	                                                    Numero=@numero,
	                                                    Cuenta=@cuenta,
	                                                    Telefono2=@telefono2,
	                                                    Telefono3=@telefono3,
	                                                    Fax=@fax,
	                                                    Celular=@celular,
	                                                    Email=@email,
	                                                    Contacto2=@contacto2,
	                                                    Contacto3=@contacto3,
	                                                    Estado=@estado,
                                                        DiasCredito=@diascredito,
                                                        IdDepartamento=@iddepartamento,
                                                        IdTipoTercero=@idtipotercero,
                                                        CxP=@cxp,
                                                        DV=@dv,
                                                        retefuente=@retefuente,
                                                        clasificacion=@clasificacion,
                                                        aplicareteica=@aplicareteica,
                                                        fechacreacion=@fechacreacion

	                                            where Nit=@nit;
                                      
	                                            insert into Proveedores(Nit, RazonSocial, Contacto1, Direccion, Telefono1, IdCiudad, Autoretenedor, Actividad, Nombre1, Nombre2, 
                                                                                Apellido1, Apellido2, IdBanco, Numero, Cuenta, Telefono2, Telefono3, Fax, Celular, 
                                                                                Email, Contacto2, Contacto3, Estado, DiasCredito, IdDepartamento, IdTipoTercero, CxP, DV, retefuente, clasificacion, aplicareteica, fechacreacion)
	                                            select @nit, @razonsocial, @contacto1, @direccion, @telefono1, @idciudad, @autoretenedor, @actividad, @nombre1, @nombre2, @apellido1, @apellido2, @idbanco,
                                                        @numero, @cuenta, @telefono2, @telefono3, @fax, @celular, @email, @contacto2, @contacto3, @estado, @diascredito, @iddepartamento, @idtipotercero, 
                                                        @cxp, @dv, @retefuente, @clasificacion, @aplicareteica, @fechacreacion  
                                                        where NOT EXISTS(select Nit from Proveedores where Nit=@nit);");
                // The batch runs the UPDATE and then an INSERT guarded by NOT EXISTS. For an
                // existing Nit, the update changes the row and the insert selects nothing. For a
                // new Nit, the update touches zero rows and the insert adds the row.
                adaptador.SelectCommand.CommandText = SQL;
                // AddWithValue with a null value leaves the parameter unsupplied, so every string
                // argument must be non-null for the batch to run; otherwise it fails and the
                // transaction rolls back.
                adaptador.SelectCommand.Parameters.AddWithValue("nit", Nit);
                adaptador.SelectCommand.Parameters.AddWithValue("razonsocial", Razon_Social);
                adaptador.SelectCommand.Parameters.AddWithValue("contacto1", Contacto1);
                adaptador.SelectCommand.Parameters.AddWithValue("direccion", Direccion);
                adaptador.SelectCommand.Parameters.AddWithValue("telefono1", Telefono1);
                adaptador.SelectCommand.Parameters.AddWithValue("idciudad", IdCiudad);
                adaptador.SelectCommand.Parameters.AddWithValue("autoretenedor", Autoretenedor);
                adaptador.SelectCommand.Parameters.AddWithValue("actividad", Actividad);
                adaptador.SelectCommand.Parameters.AddWithValue("nombre1", Nombre1);
                adaptador.SelectCommand.Parameters.AddWithValue("nombre2", Nombre2);
                adaptador.SelectCommand.Parameters.AddWithValue("apellido1", Apellido1);
                adaptador.SelectCommand.Parameters.AddWithValue("apellido2", Apellido2);
                adaptador.SelectCommand.Parameters.AddWithValue("idbanco", IdBanco);
                adaptador.SelectCommand.Parameters.AddWithValue("numero", Numero);
                adaptador.SelectCommand.Parameters.AddWithValue("cuenta", Cuenta);
                adaptador.SelectCommand.Parameters.AddWithValue("telefono2", Telefono2);
                adaptador.SelectCommand.Parameters.AddWithValue("telefono3", Telefono3);
                adaptador.SelectCommand.Parameters.AddWithValue("fax", Fax);
                adaptador.SelectCommand.Parameters.AddWithValue("celular", Celular);
                adaptador.SelectCommand.Parameters.AddWithValue("email", Email);
                adaptador.SelectCommand.Parameters.AddWithValue("contacto2", Contacto2);
                adaptador.SelectCommand.Parameters.AddWithValue("contacto3", Contacto3);
                adaptador.SelectCommand.Parameters.AddWithValue("estado", Estado);
                adaptador.SelectCommand.Parameters.AddWithValue("diascredito", DiasCredito);
                adaptador.SelectCommand.Parameters.AddWithValue("iddepartamento", IdDepartamento);
                // The IdTipoDocumento argument is stored in the IdTipoTercero column.
                adaptador.SelectCommand.Parameters.AddWithValue("idtipotercero", IdTipoDocumento);
                adaptador.SelectCommand.Parameters.AddWithValue("cxp", CxP);
                adaptador.SelectCommand.Parameters.AddWithValue("dv", DV);
                adaptador.SelectCommand.Parameters.AddWithValue("retefuente", Retefuente);
                adaptador.SelectCommand.Parameters.AddWithValue("clasificacion", pclasificacion);
                adaptador.SelectCommand.Parameters.AddWithValue("aplicareteica", paraaplicareteica);
                // fechacreacion is written on both paths, so updating an existing supplier
                // replaces its stored creation date with the value passed in.
                adaptador.SelectCommand.Parameters.AddWithValue("fechacreacion", parafechacreacion);
                
                adaptador.SelectCommand.ExecuteNonQuery();

                //guardar la clasificacion del proveedor
                adaptador.SelectCommand.Parameters.Clear();
                // Delete-then-insert replaces the whole classification set. An empty list leaves
                // the supplier with no classifications. A null list throws on Count after the
                // upsert has run, and the catch then rolls everything back.
                adaptador.SelectCommand.CommandText = string.Format(@"delete from  ProveedoresClasificacion where nit=@nit");
                adaptador.SelectCommand.Parameters.AddWithValue("nit", Nit);
                adaptador.SelectCommand.ExecuteNonQuery();

                // Parameters are cleared before each statement so the command never carries two
                // @nit entries or values left over from the previous statement.
                adaptador.SelectCommand.Parameters.Clear();

                // Each entry becomes one row, in list order. Duplicate entries are inserted once
                // per occurrence unless a table constraint rejects them, and in that case the
                // whole save rolls back.
                for (int i = 0; i < plstinfoclasificacion.Count; i++)
                {
                    adaptador.SelectCommand.CommandText = string.Format(@"insert into ProveedoresClasificacion (nit, idclasificacion) values(@nit, @idclasificacion)");
                    adaptador.SelectCommand.Parameters.AddWithValue("nit", Nit);
                    adaptador.SelectCommand.Parameters.AddWithValue("idclasificacion", plstinfoclasificacion[i]);
                    adaptador.SelectCommand.ExecuteNonQuery();

                    adaptador.SelectCommand.Parameters.Clear();
                }


                // Commit is reached only after the upsert, the delete and every classification
                // insert have succeeded.
                tran.Commit();
            }
            catch (Exception ex)
            {
                // tran is still null when the failure came before BeginTransaction, such as a
                // missing connection string or a failed Open, so the rollback is skipped in that
                // case.
                if (tran != null)
                    tran.Rollback();
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                // This cleanup runs on both success and failure: the connection is closed if open,
                // then the connection, the transaction and the adapter are disposed.
                if (conn.State == System.Data.ConnectionState.Open)
                    conn.Close();

                conn.Dispose();
                if (tran != null)
                    tran.Dispose();
                adaptador.Dispose();

            }
        }
    }
}
