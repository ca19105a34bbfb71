/*
 * Stores and reads the label-printing settings kept in the etiquetasconfiguracion table.
 * Configuracion returns that table's rows through clsAccesoDatos. Guardar writes directly over its
 * own SqlConnection, built from the globalConexion connection string. Guardar replaces the table's
 * contents: it deletes all rows and inserts the new settings inside one transaction, so a
 * successful commit leaves the new row in place of the old ones, and a failure rolls back and
 * keeps the previous rows.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;

namespace SELRAZO.ReglasNegocio
{
    class clsEtiquetas
    {
        /// <summary>
        /// Returns all columns of all stored rows, and because Guardar clears the table before
        /// inserting, a caller normally finds one row, or none if nothing was ever saved.
        /// </summary>
        public static DataTable Configuracion()
        {
            AccesoDatos.clsAccesoDatos ad = new AccesoDatos.clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {   
                dt = ad.EjecutarQry(string.Format(@"select * 
                                                             from etiquetasconfiguracion "));

                return dt;
            }
            catch (Exception exc)
            {
                throw new Exception(exc.Message, exc.InnerException);
            }
            finally
            {
                ad.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Each setting arrives as a separate argument and maps to one column, but
        /// ptamañoletradescripcion is written to the column tamañoletra and
        /// ptamañoletranombreempresa to tamañoletraempresa, so argument and column names do not
        /// match one-to-one.
        /// </summary>
        public static void Guardar(string pcodigo, int pcantidadcolumnas, int panchoetiqueta, int paltoetiqueta, int pespacioarriba, int pespacioabajo, bool pincluircodigo,bool pincluirnombre, bool pincluirprecio, bool ptextonegrita, bool pbordeetiqueta, int ptamañoletradescripcion, int ptamañoletraprecio, int ptamañoletracodigo, int pespacioentreetiqueta, int panchocodigobarra, bool pincluircosto, bool pincluirnombreempresa, int ptamañoletranombreempresa, bool pcostocompleto)
        {
            System.Data.SqlClient.SqlConnection cnn = new System.Data.SqlClient.SqlConnection();
            System.Data.SqlClient.SqlTransaction transaction = null;
            // The adapter serves only as a holder for SelectCommand, which runs both the delete
            // and the insert as non-queries on the same connection and transaction.
            System.Data.SqlClient.SqlDataAdapter sda = new System.Data.SqlClient.SqlDataAdapter();
            try
            {
                cnn.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                cnn.Open();
                // Both statements run under this transaction, so the delete never takes effect on
                // its own; if the insert fails, the catch rolls back and the old configuration
                // survives.
                transaction = cnn.BeginTransaction();
                sda.SelectCommand = new System.Data.SqlClient.SqlCommand();
                sda.SelectCommand.Connection = cnn;
                sda.SelectCommand.Transaction = transaction;

                string strSql = "";

                // The delete must run before the insert, otherwise the new row would be removed
                // together with the old ones.
                strSql = string.Format(" delete from etiquetasconfiguracion");
                sda.SelectCommand.CommandText = strSql;
                sda.SelectCommand.ExecuteNonQuery();
                // The same command object is reused for the insert, so its parameter list is
                // cleared before the insert's twenty parameters are added.
                sda.SelectCommand.Parameters.Clear();

                // An INSERT ... SELECT over parameter values alone, with no FROM, produces exactly
                // one row.
                strSql = string.Format(@"insert into etiquetasconfiguracion(codigo, cantidadcolumnas,  anchoetiqueta, altoetiqueta, espacioarriba, espacioabajo, incluircodigo, incluirnombre, incluirprecio, textonegrita, bordeetiqueta, tamañoletra, tamañoletraprecio, tamañoletracodigo, espacioentreetiqueta, anchocodigobarra, incluircosto, incluirnombreempresa, tamañoletraempresa, costocompleto)
	                                                     select @codigo, @cantidadcolumnas, @anchoetiqueta, @altoetiqueta, @espacioarriba, @espacioabajo, @incluircodigo, @incluirnombre, @incluirprecio, @textonegrita, @bordeetiqueta, @tamañoletra, @tamañoletraprecio, @tamañoletracodigo, @espacioentreetiqueta, @anchocodigobarra, @incluircosto, @incluirnombreempresa, @tamañoletraempresa, @costocompleto");
                sda.SelectCommand.CommandText = strSql;
                sda.SelectCommand.Parameters.AddWithValue("codigo", pcodigo);
                sda.SelectCommand.Parameters.AddWithValue("cantidadcolumnas", pcantidadcolumnas);
                sda.SelectCommand.Parameters.AddWithValue("anchoetiqueta", panchoetiqueta);
                sda.SelectCommand.Parameters.AddWithValue("altoetiqueta", paltoetiqueta);
                sda.SelectCommand.Parameters.AddWithValue("espacioarriba", pespacioarriba);
                sda.SelectCommand.Parameters.AddWithValue("espacioabajo", pespacioabajo);
                sda.SelectCommand.Parameters.AddWithValue("incluircodigo", pincluircodigo);
                sda.SelectCommand.Parameters.AddWithValue("incluirnombre", pincluirnombre);
                sda.SelectCommand.Parameters.AddWithValue("incluirprecio", pincluirprecio);
                sda.SelectCommand.Parameters.AddWithValue("textonegrita", ptextonegrita);
                sda.SelectCommand.Parameters.AddWithValue("bordeetiqueta", pbordeetiqueta);
                sda.SelectCommand.Parameters.AddWithValue("tamañoletra", ptamañoletradescripcion);
                sda.SelectCommand.Parameters.AddWithValue("tamañoletraprecio", ptamañoletraprecio);
                sda.SelectCommand.Parameters.AddWithValue("tamañoletracodigo", ptamañoletracodigo);
                sda.SelectCommand.Parameters.AddWithValue("espacioentreetiqueta", pespacioentreetiqueta);
                sda.SelectCommand.Parameters.AddWithValue("anchocodigobarra", panchocodigobarra);
                sda.SelectCommand.Parameters.AddWithValue("incluircosto", pincluircosto);
                sda.SelectCommand.Parameters.AddWithValue("incluirnombreempresa", pincluirnombreempresa);
                sda.SelectCommand.Parameters.AddWithValue("tamañoletraempresa", ptamañoletranombreempresa);
                sda.SelectCommand.Parameters.AddWithValue("costocompleto", pcostocompleto);
                sda.SelectCommand.ExecuteNonQuery();
                sda.SelectCommand.Parameters.Clear();
                transaction.Commit();
            }
            catch (Exception e)
            {
                // SelectCommand is still null when the connection-string lookup or Open fails, and
                // then an empty query text is appended; otherwise the failing statement, as
                // rendered by General.GetQuery, travels with the exception message.
                string query = sda.SelectCommand != null ? General.GetQuery(sda.SelectCommand) : "";
                // If the connection fails to open, transaction is still null when this line runs,
                // so there is nothing to roll back.
                if (transaction != null)
                    transaction.Rollback();
                throw new Exception(e.Message + ". QUERY ERROR: " + query, e.InnerException);
            }
            finally
            {
                // The connection is closed only if it actually opened, and Dispose is then called
                // in either case.
                if (cnn.State == System.Data.ConnectionState.Open)
                    cnn.Close();
                cnn.Dispose();
                sda.Dispose();
                // transaction is null when the failure happened before BeginTransaction, so it is
                // only disposed when it exists.
                if (transaction != null)
                    transaction.Dispose();
            }
        }
    }
}
