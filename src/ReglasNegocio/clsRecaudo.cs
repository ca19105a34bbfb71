/*
 * Reads and writes rows of the Recaudo table: lookups by calendar day with an optional idbodega, a
 * 50-row list newest first, single-row first, last, next and previous navigation ordered by fecha,
 * and an insert. Each read builds its SQL text with String.Format, runs it through a new
 * clsAccesoDatos with EjecutarQry and returns the resulting DataTable. The insert instead opens
 * its own SqlConnection from the globalConexion connection string and sends its values as
 * parameters. The navigation calls can be chained: passing the fecha of a returned row to the next
 * or previous method steps through the table, and an empty table marks either end.
 */
using SELRAZO.AccesoDatos;
using System;
using System.Data;
using System.Data.SqlClient;

namespace SELRAZO.ReglasNegocio
{
    /// <summary>
    /// Holds only static methods, so no state is kept between calls; each call creates its own data
    /// access object or connection.
    /// </summary>
    class clsRecaudo
    {
        /// <summary>
        /// Returns true when at least one Recaudo row for the given idbodega falls on fecha's
        /// calendar day, whatever its time of day; it uses the same filter as Seleccionar(fecha,
        /// idbodega) but only checks the row count.
        /// </summary>
        public static Boolean ExisteRecaudo(DateTime fecha, string idbodega)
        {
            clsAccesoDatos objConsultas = new clsAccesoDatos();
            try
            {
                String baseDeDatosAdmitivo = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];
                DataTable dtconsec = new DataTable();

                // Year, month and day are compared separately, so any time on that day matches.
                // The parts are written without leading zeros, so month 3 becomes '3', and SQL
                // Server converts that text to a number for the comparison. A null idbodega
                // becomes an empty string, and each single quote is doubled, so A'1 is written as
                // 'A''1' inside the literal.
                dtconsec = objConsultas.EjecutarQry(String.Format(@"select * 
                                                            from Recaudo
                                                            where year(fecha)='{1}' AND month(fecha)='{2}' AND day(fecha)='{3}'
                                                                AND idbodega='{4}'", baseDeDatosAdmitivo, fecha.Year.ToString(), fecha.Month.ToString(), fecha.Day.ToString(), (idbodega ?? "").Replace("'", "''")));
                if (dtconsec.Rows.Count > 0)                
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as a plain Exception carrying the original message and
                // the original's inner exception, so callers see only the base Exception type.
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objConsultas = null;
            }
        }

        /// <summary>
        /// Returns every Recaudo row on fecha's calendar day across all bodegas, or an empty table
        /// when there are none.
        /// </summary>
        public static DataTable Seleccionar(DateTime fecha)
        {
            clsAccesoDatos objConsultas = new clsAccesoDatos();
            try
            {
                String baseDeDatosAdmitivo = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];
                DataTable dtconsec = new DataTable();

                dtconsec = objConsultas.EjecutarQry(String.Format(@"select * 
                                                            from Recaudo
                                                            where year(fecha)='{1}' AND month(fecha)='{2}' AND day(fecha)='{3}' ",
                        baseDeDatosAdmitivo, fecha.Year.ToString(), fecha.Month.ToString(), fecha.Day.ToString()));
                return dtconsec;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objConsultas = null;
            }
        }

        /// <summary>
        /// Returns at most 50 rows with the most recent fecha first; the order among rows with an
        /// equal fecha is left to the server.
        /// </summary>
        public static DataTable SeleccionarGrid()
        {
            clsAccesoDatos objConsultas = new clsAccesoDatos();
            try
            {
                String baseDeDatosAdmitivo = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];
                DataTable dtconsec = new DataTable();

                dtconsec = objConsultas.EjecutarQry(String.Format(@"select top 50 * 
                                                            from Recaudo
                                                            order by fecha desc ",
                        baseDeDatosAdmitivo));
                return dtconsec;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objConsultas = null;
            }
        }

        /// <summary>
        /// Applies the same day and idbodega filter as ExisteRecaudo but returns the matching rows
        /// themselves.
        /// </summary>
        public static DataTable Seleccionar(DateTime fecha, string idbodega)
        {
            clsAccesoDatos objConsultas = new clsAccesoDatos();
            try
            {
                String baseDeDatosAdmitivo = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];
                DataTable dtconsec = new DataTable();

                dtconsec = objConsultas.EjecutarQry(String.Format(@"select * 
                                                            from Recaudo
                                                            where year(fecha)='{1}' AND month(fecha)='{2}' AND day(fecha)='{3}'
                                                                AND idbodega='{4}'",
                        baseDeDatosAdmitivo, fecha.Year.ToString(), fecha.Month.ToString(), fecha.Day.ToString(), (idbodega ?? "").Replace("'", "''")));
                return dtconsec;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objConsultas = null;
            }
        }

        /// <summary>
        /// Returns the row with the earliest fecha as a table of zero or one row; it is empty when
        /// Recaudo has no rows.
        /// </summary>
        public static DataTable SeleccionarPrimerRegistro()
        {
            clsAccesoDatos objConsultas = new clsAccesoDatos();
            try
            {
                String baseDeDatosAdmitivo = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];
                DataTable dtconsec = new DataTable();

                dtconsec = objConsultas.EjecutarQry(String.Format("select top 1 * from Recaudo order by fecha asc", baseDeDatosAdmitivo));
                return dtconsec;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objConsultas = null;
            }
        }
        /// <summary>
        /// Returns the row with the latest fecha as a table of zero or one row.
        /// </summary>
        public static DataTable SeleccionarUltimoRegistro()
        {
            clsAccesoDatos objConsultas = new clsAccesoDatos();
            try
            {
                String baseDeDatosAdmitivo = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];
                DataTable dtconsec = new DataTable();

                dtconsec = objConsultas.EjecutarQry(String.Format("select top 1 * from Recaudo order by fecha desc", baseDeDatosAdmitivo));
                return dtconsec;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objConsultas = null;
            }
        }
        /// <summary>
        /// Returns the first row whose fecha is strictly later than the given value, or an empty
        /// table when the given value is already the last. Because the comparison is strict,
        /// another row with exactly the same fecha is not returned.
        /// </summary>
        public static DataTable SeleccionarSiguienteRegistro(DateTime fecha)
        {
            clsAccesoDatos objConsultas = new clsAccesoDatos();
            try
            {
                String baseDeDatosAdmitivo = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];
                DataTable dtconsec = new DataTable();

                // SET DATEFORMAT ymd makes SQL Server read the literal below as year-month-day
                // whatever the session language is. The value keeps its milliseconds through the
                // "fff" format.
                dtconsec = objConsultas.EjecutarQry(String.Format("set dateformat ymd " +
                    " select top 1 * from Recaudo where fecha>'{1}' order by fecha asc", baseDeDatosAdmitivo, fecha.ToString("yyyy-MM-dd HH:mm:ss.fff")));
                return dtconsec;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objConsultas = null;
            }
        }
        /// <summary>
        /// Mirrors SeleccionarSiguienteRegistro: returns the row with the greatest fecha strictly
        /// earlier than the given value, or an empty table when the given value is already the
        /// first.
        /// </summary>
        public static DataTable SeleccionarAnteriorRegistro(DateTime fecha)
        {
            clsAccesoDatos objConsultas = new clsAccesoDatos();
            try
            {
                String baseDeDatosAdmitivo = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];
                DataTable dtconsec = new DataTable();

                dtconsec = objConsultas.EjecutarQry(String.Format("set dateformat ymd " +
                    " select top 1 * from Recaudo where fecha<'{1}' order by fecha desc", baseDeDatosAdmitivo, fecha.ToString("yyyy-MM-dd HH:mm:ss.f")));
                return dtconsec;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objConsultas = null;
            }
        }
        /// <summary>
        /// Inserts one Recaudo row and returns true. A failure is thrown as an exception instead of
        /// being reported as false, so the method never returns false.
        /// </summary>
        public static Boolean Guardar(string idbodega,decimal recaudo,string observaciones)
        {
            SqlConnection myConnection = new SqlConnection();
            SqlDataAdapter myRes = new SqlDataAdapter();
            try
            {
                myConnection.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                // The connection must be open before ExecuteNonQuery runs the insert.
                myConnection.Open();

                String baseDeDatosAdmitivo = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];
                // The adapter's SelectCommand only holds the insert command; no Fill is done, and
                // ExecuteNonQuery runs the command directly.
                myRes.SelectCommand = new SqlCommand();
                string strSql = "";

                // The caller does not supply fecha: GETDATE() stamps the row with the database
                // server's current date and time, and the navigation methods later order by that
                // value.
                strSql = String.Format(@"insert into Recaudo(idbodega, fecha, recaudo, observaciones)
	                                        values (@idbodega, GETDATE(), @recaudo, @observaciones)", baseDeDatosAdmitivo);

                myRes.SelectCommand.Parameters.AddWithValue("idbodega", idbodega);
                // AddWithValue infers the SQL type from the .NET type. A decimal is sent as a decimal.
                myRes.SelectCommand.Parameters.AddWithValue("recaudo", recaudo);
                myRes.SelectCommand.Parameters.AddWithValue("observaciones", observaciones);

                myRes.SelectCommand.Connection = myConnection;
                myRes.SelectCommand.CommandText = strSql;
                myRes.SelectCommand.ExecuteNonQuery();

                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                // The connection is closed only when it is open, because Open can fail before the
                // state changes. Dispose then releases both the connection and the adapter,
                // whether or not the insert succeeded.
                if (myConnection.State == System.Data.ConnectionState.Open)
                    myConnection.Close();

                myConnection.Dispose();
                myRes.Dispose();
            }
        }
    }
}
