/*
 * Reads and rewrites the configuracionapipagos table, which holds one set of payment-API settings:
 * url, client_id, client_secret, grant_type, puntoventa and nit. Seleccionar returns every column.
 * Each single-value getter runs its own TOP 1 query for one column, so reading all six settings
 * costs six round trips through clsAccesoDatos. Guardar deletes every row and inserts one new row
 * inside a single transaction, so after it succeeds the table holds exactly one row for the
 * getters to read. Every method rethrows failures as a plain Exception carrying the original
 * message and inner exception.
 */
using System;
using System.Linq;
using SELRAZO.AccesoDatos;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;

namespace SELRAZO.ReglasNegocio
{
    class clsConfiguracionAPIPagos
    {
        /// <summary>
        /// Returns all columns of every row; callers that expect a single row depend on Guardar
        /// replacing the contents rather than adding to them.
        /// </summary>
        public static DataTable Seleccionar()
        {
            clsAccesoDatos MiAccesoDatos = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                dt = MiAccesoDatos.EjecutarQry(String.Format(@"select *
                                                             from configuracionapipagos "));
                return dt;
            }
            catch (Exception ex)
            {
                // Callers receive a System.Exception with the same message and the original inner
                // exception, not the provider's exception type, so upstream handlers cannot catch
                // SqlException by type.
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                MiAccesoDatos = null;
                dt.Dispose();
            }
        }

        /// <summary>
        /// Returns the url of the first row returned, or an empty string; a NULL url also comes
        /// back empty because DBNull.ToString() yields an empty string.
        /// </summary>
        public static string url()
        {
            clsAccesoDatos MiAccesoDatos = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                dt = MiAccesoDatos.EjecutarQry(String.Format(@"SELECT TOP 1 url
                                                             from configuracionapipagos"));
                // With no rows, Rows[0] would throw IndexOutOfRangeException, so an empty table is
                // answered with an empty string instead.
                if (dt.Rows.Count > 0)
                    return dt.Rows[0]["url"].ToString();
                else
                    return "";
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                MiAccesoDatos = null;
                dt.Dispose();
            }
        }

        /// <summary>
        /// Same single-column pattern as url(): an empty table or a NULL client_id both give an
        /// empty string.
        /// </summary>
        public static string client_id()
        {
            clsAccesoDatos MiAccesoDatos = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                dt = MiAccesoDatos.EjecutarQry(String.Format(@"SELECT TOP 1 client_id
                                                             from configuracionapipagos"));
                if (dt.Rows.Count > 0)
                    return dt.Rows[0]["client_id"].ToString();
                else
                    return "";
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                MiAccesoDatos = null;
                dt.Dispose();
            }
        }

        /// <summary>
        /// Returns the stored client_secret text of the first row, or an empty string when there is
        /// no row or the column is NULL.
        /// </summary>
        public static string client_secret()
        {
            clsAccesoDatos MiAccesoDatos = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                dt = MiAccesoDatos.EjecutarQry(String.Format(@"SELECT TOP 1 client_secret
                                                             from configuracionapipagos"));
                if (dt.Rows.Count > 0)
                    return dt.Rows[0]["client_secret"].ToString();
                else
                    return "";
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                MiAccesoDatos = null;
                dt.Dispose();
            }
        }

        /// <summary>
        /// Reads grant_type the same way, with an empty string for a missing row.
        /// </summary>
        public static string grant_type()
        {
            clsAccesoDatos MiAccesoDatos = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                dt = MiAccesoDatos.EjecutarQry(String.Format(@"SELECT TOP 1 grant_type
                                                             from configuracionapipagos"));
                if (dt.Rows.Count > 0)
                    return dt.Rows[0]["grant_type"].ToString();
                else
                    return "";
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                MiAccesoDatos = null;
                dt.Dispose();
            }
        }

        /// <summary>
        /// Returns puntoventa as text whatever its column type, through ToString on the cell.
        /// </summary>
        public static string puntoventa()
        {
            clsAccesoDatos MiAccesoDatos = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                dt = MiAccesoDatos.EjecutarQry(String.Format(@"SELECT TOP 1 puntoventa
                                                             from configuracionapipagos"));
                if (dt.Rows.Count > 0)
                    return dt.Rows[0]["puntoventa"].ToString();
                else
                    return "";
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                MiAccesoDatos = null;
                dt.Dispose();
            }
        }

        /// <summary>
        /// Each getter call opens its own clsAccesoDatos, so a Guardar that runs between two getter
        /// calls can make them return values from different saves.
        /// </summary>
        public static string nit()
        {
            clsAccesoDatos MiAccesoDatos = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                dt = MiAccesoDatos.EjecutarQry(String.Format(@"SELECT TOP 1 nit
                                                             from configuracionapipagos"));
                if (dt.Rows.Count > 0)
                    return dt.Rows[0]["nit"].ToString();
                else
                    return "";
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                MiAccesoDatos = null;
                dt.Dispose();
            }
        }

        /// <summary>
        /// Replaces the whole configuration with the six given values; the delete and the insert
        /// share one connection and transaction, so on any failure the rollback leaves the previous
        /// row in place.
        /// </summary>
        public static void Guardar(string purl, string pclient_id, string pclient_secret, string pgrant_type, string ppuntoventa, string pnit)
        {
            SqlConnection conn = new SqlConnection();
            SqlDataAdapter sqlAdapt = new SqlDataAdapter();
            SqlTransaction transaccion = null;

            try
            {
                // If the globalConexion entry is missing this throws before BeginTransaction,
                // transaccion is still null, and the catch skips the rollback.
                conn.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                conn.Open();
                transaccion = conn.BeginTransaction();

                // One command bound to the connection and transaction is reused for both
                // statements, since SqlClient requires commands on a connection with an open local
                // transaction to carry that transaction.
                sqlAdapt.SelectCommand = new SqlCommand("", conn, transaccion);
                string StrSqlCommand = "";


                // Emptying the table first is what keeps it at a single row once the insert below
                // runs.
                StrSqlCommand = String.Format(@"delete from configuracionapipagos");

                sqlAdapt.SelectCommand.CommandText = StrSqlCommand;
                sqlAdapt.SelectCommand.ExecuteNonQuery();
                sqlAdapt.SelectCommand.Parameters.Clear();


                // INSERT with a parameterised SELECT writes exactly one row; all six arguments
                // must be non-null, because a parameter whose Value is null counts as not supplied
                // and the command fails.
                StrSqlCommand = String.Format(@" insert into configuracionapipagos(url, client_id, client_secret, grant_type, puntoventa, nit)
	                                                                 select @url, @client_id, @client_secret, @grant_type, @puntoventa, @nit ");
                sqlAdapt.SelectCommand.CommandText = StrSqlCommand;
                sqlAdapt.SelectCommand.Parameters.AddWithValue("url", purl);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("client_id", pclient_id);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("client_secret", pclient_secret);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("grant_type", pgrant_type);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("puntoventa", ppuntoventa);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("nit", pnit);
                sqlAdapt.SelectCommand.ExecuteNonQuery();
                sqlAdapt.SelectCommand.Parameters.Clear();

                transaccion.Commit();
            }
            catch (Exception ex)
            {
                // Undoing the delete here keeps a failed insert from leaving the table empty.
                if (transaccion != null) transaccion.Rollback();
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                // The connection is closed only if Open succeeded; connection and adapter are
                // disposed on every path, including after Commit.
                if (conn.State == ConnectionState.Open) conn.Close();
                conn.Dispose();
                sqlAdapt.Dispose();
            }

        }
    }
}
