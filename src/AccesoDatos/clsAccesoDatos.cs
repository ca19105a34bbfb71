using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

namespace SELRAZO.AccesoDatos
{
    /// <summary>
    /// Clase acceso a datos
    /// </summary>
    class clsAccesoDatos : IDisposable
    {
        /// <summary>
        /// Enumerado para establecer el motor de base de datos a ejecutar la consulta.
        /// </summary>
        private enum bdConexion
        {
            Administrativo,
            Produccion
        }

        /// <summary>
        /// Método para ejecutar una consulta directa con SQL en la base de datos ICS
        /// </summary>
        /// <param name="strQuery">cadena con la consulta SQL </param>
        /// <returns>DataTable con los datos consultados</returns>
        public DataTable EjecutarQry(string strQuery)
        {
            //Creamos e inicializamos los objetos necesarios
            SqlConnection sqlConexion = new SqlConnection();
            SqlDataAdapter sqlDataAdaptador = new SqlDataAdapter();
            DataTable tablaConsulta = new DataTable();

            //Para poder manejar errores
            try
            {
                //Establecemos la cadena de conexion con Global (Sistema Administrativo)
                sqlConexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                // Because the connection is already open, Fill does not close it; the finally
                // block closes it on both success and failure.
                sqlConexion.Open();

                //Asignamos a nuestro objeto Dataset.SelectCommand el script SQL que datos que trae desde la tabla en BD
                sqlDataAdaptador.SelectCommand = new SqlCommand(strQuery, sqlConexion);

                //Llenamos el DataTable con lo que retorna el SqlDataAdapter
                sqlDataAdaptador.Fill(tablaConsulta);

                //Retornamos el DataTable con el resultado
                return tablaConsulta;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                //Siempre al final de la consulta del objeto en uso
                //cerramos y liberamos los objetos usados.
                if (sqlConexion.State == ConnectionState.Open)
                    sqlConexion.Close();
                sqlConexion.Dispose();
                sqlDataAdaptador.Dispose();
                tablaConsulta.Dispose();
            }
        }


        /// <summary>
        /// Método para ejecutar una consulta directa con SQL en la base de datos seleccionada por el usuario
        /// </summary>
        /// <param name="strQuery">cadena con la consulta SQL </param>
        /// <returns>DataTable con los datos consultados</returns>
        public DataTable EjecutarQryRutaBD(string strQuery, string strrutabd)
        {
            //Creamos e inicializamos los objetos necesarios
            SqlConnection sqlConexion = new SqlConnection();
            SqlDataAdapter sqlDataAdaptador = new SqlDataAdapter();
            DataTable tablaConsulta = new DataTable();

            //Para poder manejar errores
            try
            {
                // The path names a .config file to read instead of the application's own. The file
                // must contain a "globalConexion" entry; if the file or the entry is missing, the
                // lookup yields null and reading ConnectionString throws.
                ExeConfigurationFileMap map = new ExeConfigurationFileMap();
                map.ExeConfigFilename = strrutabd;
                Configuration configuration = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
                string nuevaconex = configuration.ConnectionStrings.ConnectionStrings["globalConexion"].ConnectionString;
                //Establecemos la cadena de conexion con Global (Sistema Administrativo)
                sqlConexion.ConnectionString = nuevaconex;
                // The connection is opened before Fill, so Fill leaves it open and the finally
                // block is what closes it.
                sqlConexion.Open();

                //Asignamos a nuestro objeto Dataset.SelectCommand el script SQL que datos que trae desde la tabla en BD
                sqlDataAdaptador.SelectCommand = new SqlCommand(strQuery, sqlConexion);

                //Llenamos el DataTable con lo que retorna el SqlDataAdapter
                sqlDataAdaptador.Fill(tablaConsulta);

                //Retornamos el DataTable con el resultado
                return tablaConsulta;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                //Siempre al final de la consulta del objeto en uso
                //cerramos y liberamos los objetos usados.
                if (sqlConexion.State == ConnectionState.Open)
                    sqlConexion.Close();
                sqlConexion.Dispose();
                sqlDataAdaptador.Dispose();
                tablaConsulta.Dispose();
            }
        }
        public DataTable EjecutarQry(string strQuery, params SqlParameter[] pparams)
        {
            //Creamos e inicializamos los objetos necesarios
            SqlConnection sqlConexion = new SqlConnection();
            SqlDataAdapter sqlDataAdaptador = new SqlDataAdapter();
            DataTable tablaConsulta = new DataTable();

            //Para poder manejar errores
            try
            {
                //Establecemos la cadena de conexion con Global (Sistema Administrativo)
                sqlConexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                sqlConexion.Open();

                //Asignamos a nuestro objeto Dataset.SelectCommand el script SQL que datos que trae desde la tabla en BD
                sqlDataAdaptador.SelectCommand = new SqlCommand(strQuery, sqlConexion);
                // Parameters are added in the order given. A SqlParameter instance can belong to
                // only one command's collection, so callers should build new instances for each
                // call. Calling with no extra arguments gives an empty array and the loop adds
                // nothing; an explicit null array throws at Length.
                for (int i = 0; i < pparams.Length; i++)
                {
                    sqlDataAdaptador.SelectCommand.Parameters.Add(pparams[i]);
                }

                //Llenamos el DataTable con lo que retorna el SqlDataAdapter
                sqlDataAdaptador.Fill(tablaConsulta);

                //Retornamos el DataTable con el resultado
                return tablaConsulta;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                //Siempre al final de la consulta del objeto en uso
                //cerramos y liberamos los objetos usados.
                if (sqlConexion.State == ConnectionState.Open)
                    sqlConexion.Close();
                sqlConexion.Dispose();
                sqlDataAdaptador.Dispose();
                tablaConsulta.Dispose();
            }
        }

        public DataTable EjecutarQry(string pbasedatos, string strQuery, params SqlParameter[] pparams)
        {
            //Creamos e inicializamos los objetos necesarios
            SqlConnection sqlConexion = new SqlConnection();
            SqlDataAdapter sqlDataAdaptador = new SqlDataAdapter();
            DataTable tablaConsulta = new DataTable();

            //Para poder manejar errores
            try
            {
                //Establecemos la cadena de conexion con Global (Sistema Administrativo)
                sqlConexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                sqlConexion.Open();
                // ChangeDatabase needs an open connection, so it must stay after Open. The switch
                // applies only to this connection and ends when it returns to the pool; an unknown
                // database name throws a SqlException before the query runs.
                sqlConexion.ChangeDatabase(pbasedatos);

                //Asignamos a nuestro objeto Dataset.SelectCommand el script SQL que datos que trae desde la tabla en BD
                sqlDataAdaptador.SelectCommand = new SqlCommand(strQuery, sqlConexion);
                // Same rule as the other overloads: each SqlParameter instance can be attached to
                // only one command.
                for (int i = 0; i < pparams.Length; i++)
                {
                    sqlDataAdaptador.SelectCommand.Parameters.Add(pparams[i]);
                }

                //Llenamos el DataTable con lo que retorna el SqlDataAdapter
                sqlDataAdaptador.Fill(tablaConsulta);

                //Retornamos el DataTable con el resultado
                return tablaConsulta;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                //Siempre al final de la consulta del objeto en uso
                //cerramos y liberamos los objetos usados.
                if (sqlConexion.State == ConnectionState.Open)
                    sqlConexion.Close();
                sqlConexion.Dispose();
                sqlDataAdaptador.Dispose();
                tablaConsulta.Dispose();
            }
        }

        /// <summary>
        /// Static version of the parameterized query against "globalConexion", for callers that
        /// hold no instance of this class.
        /// </summary>
        public static DataTable EjecutarQryParameter(string strQuery, params SqlParameter[] pparams)
        {
            //Creamos e inicializamos los objetos necesarios
            SqlConnection sqlConexion = new SqlConnection();
            SqlDataAdapter sqlDataAdaptador = new SqlDataAdapter();
            DataTable tablaConsulta = new DataTable();

            //Para poder manejar errores
            try
            {
                //Establecemos la cadena de conexion con Global (Sistema Administrativo)
                sqlConexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                sqlConexion.Open();

                //Asignamos a nuestro objeto Dataset.SelectCommand el script SQL que datos que trae desde la tabla en BD
                sqlDataAdaptador.SelectCommand = new SqlCommand(strQuery, sqlConexion);
                // An empty params array skips the loop, so the query runs without parameters.
                for (int i = 0; i < pparams.Length; i++)
                {
                    sqlDataAdaptador.SelectCommand.Parameters.Add(pparams[i]);
                }

                //Llenamos el DataTable con lo que retorna el SqlDataAdapter
                sqlDataAdaptador.Fill(tablaConsulta);

                //Retornamos el DataTable con el resultado
                return tablaConsulta;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                //Siempre al final de la consulta del objeto en uso
                //cerramos y liberamos los objetos usados.
                if (sqlConexion.State == ConnectionState.Open)
                    sqlConexion.Close();
                sqlConexion.Dispose();
                sqlDataAdaptador.Dispose();
                tablaConsulta.Dispose();
            }
        }

        /// <summary>
        /// Same flow as EjecutarQry, but reads the "auxiliarConexion" connection string, which must
        /// exist in the application configuration.
        /// </summary>
        public DataTable EjecutarQryAuxiliar(string strQuery)
        {
            SqlConnection sqlConexion = new SqlConnection();
            SqlDataAdapter sqlDataAdaptador = new SqlDataAdapter();
            DataTable tablaConsulta = new DataTable();

            try
            {
                // A missing "auxiliarConexion" entry makes the indexer return null and this line
                // throws before any connection is made.
                sqlConexion.ConnectionString = ConfigurationManager.ConnectionStrings["auxiliarConexion"].ConnectionString;
                sqlConexion.Open();
                sqlDataAdaptador.SelectCommand = new SqlCommand(strQuery, sqlConexion);
                sqlDataAdaptador.Fill(tablaConsulta);
                return tablaConsulta;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                if (sqlConexion.State == ConnectionState.Open)
                    sqlConexion.Close();
                sqlConexion.Dispose();
                sqlDataAdaptador.Dispose();
                tablaConsulta.Dispose();
            }
        }
        /// <summary>
        /// Runs on the caller's connection and transaction. A connection with a pending transaction
        /// rejects commands not enlisted in it, so sqlTransaccion must be the transaction begun on
        /// sqlConexion, or null if none is open. The connection is opened only when it is Closed
        /// and is never closed here, so the caller owns its lifetime.
        /// </summary>
        public static DataTable EjecutarQry(string strQuery, SqlConnection sqlConexion, SqlTransaction sqlTransaccion)
        {
            //Creamos e inicializamos los objetos necesarios
            SqlDataAdapter sqlDataAdaptador = new SqlDataAdapter();
            DataTable tablaConsulta = new DataTable();

            try
            {
                //Abrimos la conexion recibida si esta cerrada
                if (sqlConexion.State == ConnectionState.Closed)
                    sqlConexion.Open();

                //Asignamos a nuestro objeto Dataset.SelectCommand el script SQL que datos que trae desde la tabla en BD
                sqlDataAdaptador.SelectCommand = new SqlCommand(strQuery, sqlConexion, sqlTransaccion);

                //Llenamos el DataTable con lo que retorna el SqlDataAdapter
                sqlDataAdaptador.Fill(tablaConsulta);

                //Retornamos el DataTable con el resultado
                return tablaConsulta;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                //Siempre al final de la consulta del objeto en uso
                //cerramos y liberamos los objetos usados.
                //No se cierra la conexion debido a que sqlConexion es un parámetro
                //la cual es establecida en una clase superior a clsAccesoDatos
                sqlDataAdaptador.Dispose();
                tablaConsulta.Dispose();
            }
        }

        /// <summary>
        /// Returns the rows affected by the statement. It returns -1 when the statement affects no
        /// rows, for example DDL, or when SET NOCOUNT ON suppresses the counts. parametros must not
        /// be null; pass an empty array when there are none.
        /// </summary>
        public int EjecutarComando(string strQuery, SqlParameter[] parametros)
        {
            // The using blocks close and release the connection and command even when
            // ExecuteNonQuery throws.
            using (SqlConnection sqlConexion = new SqlConnection(ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString))
            {
                sqlConexion.Open();
                using (SqlCommand sqlcmd = new SqlCommand(strQuery, sqlConexion))
                {
                    // AddRange attaches each parameter to this command, so the same SqlParameter
                    // instances cannot be passed to another command afterwards.
                    sqlcmd.Parameters.AddRange(parametros);
                    return sqlcmd.ExecuteNonQuery();
                }
            }

        }

        /// <summary>
        /// Each dictionary key becomes a parameter name that must match a placeholder in strQuery,
        /// and each value becomes the parameter value. The dictionary must not be null; an empty
        /// one runs the query without parameters.
        /// </summary>
        public DataTable EjecutarQryConParametros(string strQuery, Dictionary<string, object> parametros)
        {
            SqlConnection sqlConexion = new SqlConnection();
            SqlDataAdapter sqlDataAdaptador = new SqlDataAdapter();
            DataTable tablaConsulta = new DataTable();

            try
            {
                sqlConexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                sqlConexion.Open();

                sqlDataAdaptador.SelectCommand = new SqlCommand(strQuery, sqlConexion);

                // Agregar parámetros dinámicamente
                foreach (var param in parametros)
                {
                    // AddWithValue infers the SQL type from the runtime type of the value. A C#
                    // null leaves the parameter without a value and SQL Server reports it as not
                    // supplied, so database NULL must be passed as DBNull.Value.
                    sqlDataAdaptador.SelectCommand.Parameters.AddWithValue(param.Key, param.Value);
                }

                sqlDataAdaptador.Fill(tablaConsulta);
                return tablaConsulta;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                if (sqlConexion.State == ConnectionState.Open)
                    sqlConexion.Close();
                sqlConexion.Dispose();
                sqlDataAdaptador.Dispose();
                tablaConsulta.Dispose();
            }
        }


        /// <summary>
        /// Implementación de la interfase IDisposable.IDispose
        /// </summary>
        public void Dispose()
        {
            GC.SuppressFinalize(this);
            GC.WaitForPendingFinalizers();
            GC.Collect();
        }
    }
}
