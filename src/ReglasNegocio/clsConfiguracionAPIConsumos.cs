/*
 * Stores settings (url, client_id, client_secret, grant_type, puntoventa) as a single row in
 * configuracionapiconsumos. Each getter runs its own TOP 1 query for one column and returns an
 * empty string when the table has no rows. Reading all five therefore costs five round trips, and
 * the values are not read as one snapshot. Guardar replaces the stored settings by deleting every
 * row and inserting one new row inside a transaction.
 */
using System;

using SELRAZO.AccesoDatos;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;

namespace SELRAZO.ReglasNegocio
{
    class clsConfiguracionAPIConsumos
    {
        /// <summary>
        /// Returns every settings row with all columns; after a successful Guardar there is exactly
        /// one.
        /// </summary>
        public static DataTable Seleccionar()
        {
            clsAccesoDatos objconsultasdatos = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                dt = objconsultasdatos.EjecutarQry(string.Format(
                    @"select *
                                                             from configuracionapiconsumos "));

                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objconsultasdatos = null;
                dt.Dispose();
            }
        }

        /// <summary>
        /// Returns url from the first row. TOP 1 without ORDER BY takes whichever row the server
        /// yields first, which matters only if the table holds more than one row. A NULL column
        /// also comes back as an empty string, because DBNull's ToString returns one.
        /// </summary>
        public static string url()
        {
            clsAccesoDatos objconsultasdatos = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                dt = objconsultasdatos.EjecutarQry(string.Format(
                    @"SELECT TOP 1 url
                                                             from configuracionapiconsumos"));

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
                objconsultasdatos = null;
                dt.Dispose();
            }
        }

        /// <summary>
        /// Same pattern as url() for client_id: the first row's value, or an empty string when
        /// there is no row or the column is NULL.
        /// </summary>
        public static string client_id()
        {
            clsAccesoDatos objconsultasdatos = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                dt = objconsultasdatos.EjecutarQry(string.Format(
                    @"SELECT TOP 1 client_id
                                                             from configuracionapiconsumos"));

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
                objconsultasdatos = null;
                dt.Dispose();
            }
        }

        /// <summary>
        /// Same pattern as url() for the client_secret column.
        /// </summary>
        public static string client_secret()
        {
            clsAccesoDatos objconsultasdatos = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                dt = objconsultasdatos.EjecutarQry(string.Format(
                    @"SELECT TOP 1 client_secret
                                                             from configuracionapiconsumos"));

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
                objconsultasdatos = null;
                dt.Dispose();
            }
        }

        /// <summary>
        /// Same pattern as url() for the grant_type column.
        /// </summary>
        public static string grant_type()
        {
            clsAccesoDatos objconsultasdatos = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                dt = objconsultasdatos.EjecutarQry(string.Format(
                    @"SELECT TOP 1 grant_type
                                                             from configuracionapiconsumos"));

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
                objconsultasdatos = null;
                dt.Dispose();
            }
        }

        /// <summary>
        /// Same pattern as url() for the puntoventa column.
        /// </summary>
        public static string puntoventa()
        {
            clsAccesoDatos objconsultasdatos = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                dt = objconsultasdatos.EjecutarQry(string.Format(
                    @"SELECT TOP 1 puntoventa
                                                             from configuracionapiconsumos"));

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
                objconsultasdatos = null;
                dt.Dispose();
            }
        }

        /// <summary>
        /// Replaces the whole configuration. The delete and the insert share one transaction, so a
        /// failed insert rolls back to the previous rows and a failed save never leaves the table
        /// empty.
        /// </summary>
        public static void Guardar(string purl, string pclient_id, string pclient_secret, string pgrant_type, string ppuntoventa)
        {
            SqlConnection Conexion = new SqlConnection();
            SqlDataAdapter sqlDa = new SqlDataAdapter();
            SqlTransaction trans = null;
            try
            {
                Conexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                Conexion.Open();
                trans = Conexion.BeginTransaction();
                // The command gets the connection and the transaction when it is created, so both
                // statements below run inside the transaction.
                sqlDa.SelectCommand = new SqlCommand("", Conexion, trans);

                string strQry;
                strQry = "";
                // Removes every row, not a selected one, so after commit the table holds exactly
                // the row inserted below.
                strQry = string.Format(@"delete from configuracionapiconsumos");
                sqlDa.SelectCommand.CommandText = strQry;
                sqlDa.SelectCommand.ExecuteNonQuery();
                sqlDa.SelectCommand.Parameters.Clear();


                // The INSERT ... SELECT of parameters alone always produces exactly one row.
                strQry = string.Format(@" insert into configuracionapiconsumos(url, client_id, client_secret, grant_type, puntoventa)
	                                                                 select @url, @client_id, @client_secret, @grant_type, @puntoventa");
                sqlDa.SelectCommand.CommandText = strQry;
                sqlDa.SelectCommand.Parameters.AddWithValue("url", purl);
                sqlDa.SelectCommand.Parameters.AddWithValue("client_id", pclient_id);
                sqlDa.SelectCommand.Parameters.AddWithValue("client_secret", pclient_secret);
                sqlDa.SelectCommand.Parameters.AddWithValue("grant_type", pgrant_type);
                sqlDa.SelectCommand.Parameters.AddWithValue("puntoventa", ppuntoventa);
                sqlDa.SelectCommand.ExecuteNonQuery();
                sqlDa.SelectCommand.Parameters.Clear();

                trans.Commit();
            }
            catch (Exception Ex)
            {
                // trans is still null when connection setup failed before BeginTransaction, and
                // then there is nothing to roll back.
                if (trans != null)
                    trans.Rollback();
                throw new Exception(Ex.Message, Ex.InnerException);
            }
            finally
            {
                // Only Close depends on the if; Conexion.Dispose and sqlDa.Dispose on the
                // following line run every time the finally block runs.
                if (Conexion.State == ConnectionState.Open)

                    Conexion.Close(); Conexion.Dispose(); sqlDa.Dispose();
            }
        }

    }
}
