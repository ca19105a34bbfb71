/*
 * Keeps the licence record in the licencia table: Seleccionar reads it, Guardar replaces it and
 * Eliminar clears it. Guardar works on its own SqlConnection so that the delete and the insert
 * share one transaction. The other two methods go through clsAccesoDatos.
 */
using SELRAZO.AccesoDatos;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;

namespace SELRAZO.ReglasNegocio
{
    class clsLicencia
    {
        /// <summary>
        /// Returns at most one row with all columns; an empty table means no licence is stored.
        /// </summary>
        public static DataTable Seleccionar()
        {
            clsAccesoDatos ObjetoConexion = new clsAccesoDatos();
            DataTable infoLicencia = new DataTable();
            try
            {
                infoLicencia = ObjetoConexion.EjecutarQry(string.Format(@"SELECT TOP 1  *
                                                             from  licencia"));

                return infoLicencia;

            }
            catch (Exception Err)
            {
                throw new Exception(Err.Message, Err.InnerException);
            }
            finally
            {
                ObjetoConexion = null;
                infoLicencia.Dispose();
            }
        }

        /// <summary>
        /// Replaces the stored licence with the given values and returns "OK" after the commit. Any
        /// failure rolls the transaction back and is rethrown as a plain Exception with the
        /// original message and inner exception.
        /// </summary>
        public static string Guardar(string nit,
                                       string razonsocial,
                                       string nombrecomercial,
                                       DateTime fecha,
                                       string ubicacioncomercial,
                                       string ciudad,
                                       string telefono,
                                       string version,
                                       string numerolicencia,
                                       string numeroremotos,
                                       int cantidadusuario,
                                       string numerofacturacompra,
                                       DateTime fechacompra,
                                       DateTime fechavencimiento,
                                       string tipolicencia
            )
        {
            SqlConnection ObjetoConexion = new SqlConnection();
            SqlTransaction Transaccion = null;
            SqlDataAdapter infoAdapter = new SqlDataAdapter();

            try
            {
                ObjetoConexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;

                ObjetoConexion.Open();
                Transaccion = ObjetoConexion.BeginTransaction();


                // The command is bound to both the connection and the transaction, which SqlClient
                // requires while a local transaction is open on that connection.
                infoAdapter.SelectCommand = new SqlCommand();
                infoAdapter.SelectCommand.Connection = ObjetoConexion;
                infoAdapter.SelectCommand.Transaction = Transaccion;

                string Qry = "";

                // Deleting every row first means that, after commit, the table holds only the row
                // inserted below. Because both statements share the transaction, a failed insert
                // also undoes the delete and the previous licence stays in place.
                infoAdapter.SelectCommand.CommandText = string.Format(@"delete from licencia ");
                infoAdapter.SelectCommand.ExecuteNonQuery();

                infoAdapter.SelectCommand.Parameters.Clear();
                Qry = string.Format(@" insert into  licencia(id, nit, razonsocial, nombrecomercial, fecha, ubicacioncomercial, ciudad, telefono, version, numerolicencia, numeroremotos, cantidadusuario, numerofacturacompra, fechacompra, fechavencimiento, tipolicencia)
	                                        values (@id, @nit, @razonsocial, @nombrecomercial, @fecha, @ubicacioncomercial, @ciudad, @telefono, @version, @numerolicencia, @numeroremotos, @cantidadusuario, @numerofacturacompra, @fechacompra, @fechavencimiento, @tipolicencia)");

                infoAdapter.SelectCommand.CommandText = Qry;

                // The id is fixed at "01" rather than taken from the caller, so every save writes
                // the same id.
                infoAdapter.SelectCommand.Parameters.AddWithValue("id", "01");    
                infoAdapter.SelectCommand.Parameters.AddWithValue("nit", nit);
                infoAdapter.SelectCommand.Parameters.AddWithValue("razonsocial", razonsocial);     
                infoAdapter.SelectCommand.Parameters.AddWithValue("nombrecomercial", nombrecomercial);   
                infoAdapter.SelectCommand.Parameters.AddWithValue("fecha", fecha); 
                infoAdapter.SelectCommand.Parameters.AddWithValue("ubicacioncomercial", ubicacioncomercial);                     
                infoAdapter.SelectCommand.Parameters.AddWithValue("ciudad", ciudad);     
                infoAdapter.SelectCommand.Parameters.AddWithValue("telefono", telefono); 
                infoAdapter.SelectCommand.Parameters.AddWithValue("version", version);      
                infoAdapter.SelectCommand.Parameters.AddWithValue("numerolicencia", numerolicencia);    
                infoAdapter.SelectCommand.Parameters.AddWithValue("numeroremotos", numeroremotos);    
                infoAdapter.SelectCommand.Parameters.AddWithValue("cantidadusuario", cantidadusuario);              
                infoAdapter.SelectCommand.Parameters.AddWithValue("numerofacturacompra", numerofacturacompra);                             
                infoAdapter.SelectCommand.Parameters.AddWithValue("fechacompra", fechacompra);      
                infoAdapter.SelectCommand.Parameters.AddWithValue("fechavencimiento", fechavencimiento); 
                infoAdapter.SelectCommand.Parameters.AddWithValue("tipolicencia", tipolicencia);
                            
                infoAdapter.SelectCommand.ExecuteNonQuery();

                infoAdapter.SelectCommand.Parameters.Clear();
                Transaccion.Commit();
                return "OK";
            }
            catch (Exception err)
            {
                Transaccion.Rollback();
                throw new Exception(err.Message, err.InnerException);
            }
            finally
            {
                if (ObjetoConexion.State == ConnectionState.Open)
                    ObjetoConexion.Close();

                ObjetoConexion.Dispose();
                infoAdapter.Dispose();
                Transaccion.Dispose();
            }

        }

        /// <summary>
        /// Deletes every licence row in one statement, outside any explicit transaction. It returns
        /// nothing, and errors are rethrown as plain Exceptions.
        /// </summary>
        public static void Eliminar()
        {
            clsAccesoDatos ObjetoConexion = new clsAccesoDatos();

            try
            {
                ObjetoConexion.EjecutarQry(string.Format(@"delete from  licencia"));
            }
            catch (Exception Err)
            {
                throw new Exception(Err.Message, Err.InnerException);
            }
            finally
            {
                ObjetoConexion = null;
            }
        }

    }
}
