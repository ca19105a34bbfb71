/*
 * Reads and replaces per-client prices for references in the ReferenciasListaPrecios table, and
 * looks up the price in force today. The two read methods filter the table by reference or by
 * client through clsAccesoDatos.EjecutarQry. The two save methods open their own connection from
 * the globalConexion connection string. In one transaction they delete the existing rows for the
 * given key, then insert every row of the supplied DataTable. SeleccionarPrecioLista combines both
 * keys with a date window to return a single price, or 0 when none applies. Every method rethrows
 * failures as a new Exception that keeps the original message.
 */
using SELRAZO.AccesoDatos;
using System;
using System.Linq;

using System.Data;
using System.Data.SqlClient;
using System.Configuration;


namespace SELRAZO.ReglasNegocio
{
    class clsReferenciasListasPrecios
    {
        /// <summary>
        /// Returns every column of every price row for one reference, across all clients. There is
        /// no date filter, so expired and future prices are included.
        /// </summary>
        public static DataTable SeleccionarXReferencia(string paraidreferencia)
        {
            clsAccesoDatos objClase = new clsAccesoDatos();
            DataTable dttablaconsulta = new DataTable();
            try
            {
                string strqry = string.Format(@"SELECT *
                                                             FROM ReferenciasListaPrecios
                                                             WHERE idreferencia=@idreferencia  ");

                dttablaconsulta = objClase.EjecutarQry(strqry,
                    new SqlParameter("idreferencia", paraidreferencia));
                return dttablaconsulta;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objClase = null;
                dttablaconsulta.Dispose();
            }

        }

        /// <summary>
        /// Same query keyed on the client instead: it returns all reference prices recorded for
        /// that client, in any date range.
        /// </summary>
        public static DataTable SeleccionarXCliente(string paraidcliente)
        {
            clsAccesoDatos objClase = new clsAccesoDatos();
            DataTable dttablaconsulta = new DataTable();
            try
            {
                string strqry = string.Format(@"SELECT *
                                                             FROM ReferenciasListaPrecios
                                                             WHERE idcliente=@idcliente  ");

                dttablaconsulta = objClase.EjecutarQry(strqry,
                    new SqlParameter("idcliente", paraidcliente));
                return dttablaconsulta;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objClase = null;
                dttablaconsulta.Dispose();
            }
        }

        /// <summary>
        /// Replaces the whole price list of one reference. The delete uses paraidreferencia, but
        /// each insert takes idreferencia from its own row. A row in paradtinfo carrying a
        /// different reference is written under that reference, and this delete does not cover it.
        /// Returns true on commit; a failure throws instead of returning false.
        /// </summary>
        public static bool GuardarXReferencia(string paraidreferencia,
                                               DataTable paradtinfo
                                              )
        {
            SqlConnection conn = new SqlConnection();
            SqlTransaction transaction = null;
            SqlDataAdapter da = new SqlDataAdapter();
            DataTable dtbuscar = new DataTable();
            DataTable dtinformacion = new DataTable();

            try
            {
                // If the globalConexion entry is missing, the indexer returns null and this line
                // throws before any transaction exists, which is why the catch checks transaction
                // for null.
                conn.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                conn.Open();
                transaction = conn.BeginTransaction();
                da.SelectCommand = new SqlCommand();
                da.SelectCommand.Connection = conn;
                // The delete and every insert reuse this one command, so all of them run on the
                // same connection inside the same transaction.
                da.SelectCommand.Transaction = transaction;


                //borrar primero
                da.SelectCommand.CommandText = String.Format(@"delete from ReferenciasListaPrecios where idreferencia=@idreferencia  ");
                 // Deleting before inserting leaves the table holding exactly the rows passed in.
                 // Because both steps share one transaction, a failed insert restores the deleted
                 // rows on rollback.
                 da.SelectCommand.Parameters.AddWithValue("idreferencia", paraidreferencia);
                 da.SelectCommand.ExecuteNonQuery();
                 // Clearing after each statement leaves the reused command with only the
                 // parameters of the next statement.
                 da.SelectCommand.Parameters.Clear();


                // An empty paradtinfo still commits the delete, leaving the reference with no
                // prices.
                for (int i = 0; i < paradtinfo.Rows.Count; i++)
                {

                    da.SelectCommand.CommandText = String.Format(@"insert into ReferenciasListaPrecios(idreferencia, nombrereferencia, idcliente, nombrecliente, valor, fechainicio, fechafin)
                                                                            VALUES(@idreferencia, @nombrereferencia, @idcliente, @nombrecliente, @valor, @fechainicio, @fechafin)");

                    da.SelectCommand.Parameters.AddWithValue("idreferencia", paradtinfo.Rows[i]["idreferencia"].ToString());
                    da.SelectCommand.Parameters.AddWithValue("nombrereferencia", paradtinfo.Rows[i]["nombrereferencia"].ToString());
                    da.SelectCommand.Parameters.AddWithValue("idcliente", paradtinfo.Rows[i]["idcliente"].ToString());
                    da.SelectCommand.Parameters.AddWithValue("nombrecliente", paradtinfo.Rows[i]["nombrecliente"].ToString());
                    // valor and the dates pass through text, and decimal.Parse and
                    // Convert.ToDateTime read that string with the current culture. An empty or
                    // DBNull cell becomes "" and throws FormatException, rolling back the whole
                    // save. Example: under a culture with a comma decimal separator, "1250,50"
                    // parses to 1250.50.
                    da.SelectCommand.Parameters.AddWithValue("valor", decimal.Parse(paradtinfo.Rows[i]["valor"].ToString()));
                    da.SelectCommand.Parameters.AddWithValue("fechainicio", Convert.ToDateTime(paradtinfo.Rows[i]["fechainicio"].ToString()));
                    da.SelectCommand.Parameters.AddWithValue("fechafin", Convert.ToDateTime(paradtinfo.Rows[i]["fechafin"].ToString()));
                    da.SelectCommand.ExecuteNonQuery();
                    da.SelectCommand.Parameters.Clear();
                }

                transaction.Commit();

                return true;

            }
            catch (Exception ex)
            {
                // Rollback runs only once BeginTransaction has succeeded. The new exception
                // carries the original message and the original's inner exception.
                if (transaction != null)
                    transaction.Rollback();
                throw new Exception(ex.Message, ex.InnerException);

            }
            finally
            {
                // Disposing closes the connection on both the success and the failure path.
                conn.Dispose();
            }

        }


       /// <summary>
       /// Mirror of GuardarXReferencia keyed on the client. The delete clears every row of
       /// paraidcliente, then each row is inserted with the idcliente held in that row.
       /// </summary>
       public static bool GuardarXCliente(string paraidcliente,
                                               DataTable paradtinfo
                                              )
        {
            SqlConnection conn = new SqlConnection();
            SqlTransaction transaction = null;
            SqlDataAdapter da = new SqlDataAdapter();
            DataTable dtbuscar = new DataTable();
            DataTable dtinformacion = new DataTable();

            try
            {
                conn.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                conn.Open();
                transaction = conn.BeginTransaction();
                da.SelectCommand = new SqlCommand();
                da.SelectCommand.Connection = conn;
                da.SelectCommand.Transaction = transaction;


                //borrar primero
                da.SelectCommand.CommandText = String.Format(@"DELETE FROM ReferenciasListaPrecios WHERE idcliente=@idcliente  ");
                 da.SelectCommand.Parameters.AddWithValue("idcliente", paraidcliente);
                 da.SelectCommand.ExecuteNonQuery();
                 da.SelectCommand.Parameters.Clear();


                for (int i = 0; i < paradtinfo.Rows.Count; i++)
                {

                    da.SelectCommand.CommandText = String.Format(@"INSERT INTO ReferenciasListaPrecios(idreferencia, nombrereferencia, idcliente, nombrecliente, valor, fechainicio, fechafin)
                                                                            VALUES(@idreferencia, @nombrereferencia, @idcliente, @nombrecliente, @valor, @fechainicio, @fechafin)");

                    da.SelectCommand.Parameters.AddWithValue("idreferencia", paradtinfo.Rows[i]["idreferencia"].ToString());
                    da.SelectCommand.Parameters.AddWithValue("nombrereferencia", paradtinfo.Rows[i]["nombrereferencia"].ToString());
                    da.SelectCommand.Parameters.AddWithValue("idcliente", paradtinfo.Rows[i]["idcliente"].ToString());
                    da.SelectCommand.Parameters.AddWithValue("nombrecliente", paradtinfo.Rows[i]["nombrecliente"].ToString());
                    da.SelectCommand.Parameters.AddWithValue("valor", decimal.Parse(paradtinfo.Rows[i]["valor"].ToString()));
                    da.SelectCommand.Parameters.AddWithValue("fechainicio", Convert.ToDateTime(paradtinfo.Rows[i]["fechainicio"].ToString()));
                    da.SelectCommand.Parameters.AddWithValue("fechafin", Convert.ToDateTime(paradtinfo.Rows[i]["fechafin"].ToString()));
                    da.SelectCommand.ExecuteNonQuery();
                    da.SelectCommand.Parameters.Clear();
                }

                transaction.Commit();

                return true;

            }
            catch (Exception ex)
            {
                if (transaction != null)
                    transaction.Rollback();
                throw new Exception(ex.Message, ex.InnerException);

            }
            finally
            {
                conn.Dispose();
            }

        }

        /// <summary>
        /// Returns the price for one client and reference whose date range contains today, or 0
        /// when no row matches. A caller therefore cannot tell a stored price of 0 from a missing
        /// one.
        /// </summary>
        public static decimal SeleccionarPrecioLista(string paraidcliente, string paraidreferencia)
        {
            clsAccesoDatos objClase = new clsAccesoDatos();
            DataTable dttablaconsulta = new DataTable();
            try
            {
                // Both bounds are inclusive and compared as dates only, because CAST(... AS DATE)
                // drops the time on both sides. For example, a row whose fechafin is today at
                // midnight still matches at any time today.
                string strqry = string.Format(@"SELECT *
                                                                FROM ReferenciasListaPrecios
                                                                WHERE idcliente = @idcliente 
                                                                  AND idreferencia = @idreferencia 
                                                                  AND (CAST(fechainicio AS DATE) <= CAST(@fecha AS DATE))
                                                                  AND (CAST(fechafin AS DATE) >= CAST(@fecha AS DATE))");

                // DateTime.Now is the clock of the machine running this code, not the database
                // server's clock.
                dttablaconsulta = objClase.EjecutarQry(strqry,
                                                        new SqlParameter("idcliente", paraidcliente),
                                                        new SqlParameter("idreferencia", paraidreferencia),
                                                        new SqlParameter("fecha", DateTime.Now)
                    );

                if (dttablaconsulta.Rows.Count == 0)
                {
                    return 0;
                }
           
                // When overlapping ranges give several matching rows, the query has no ORDER BY,
                // so which row comes first is not fixed.
                return decimal.Parse(dttablaconsulta.Rows[0]["valor"].ToString());
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objClase.Dispose();
                dttablaconsulta.Dispose();
            }

        }



    }
}
