/*
 * Reads and replaces the per-document line templates kept in the formatoimprimirtickets table.
 * Seleccionar returns every row for one document value through the shared data-access helper.
 * Guardar opens its own connection from the globalConexion connection string. Inside one
 * transaction it deletes the document's existing rows and inserts one row per row of the given
 * table, so a save always replaces the whole set. Any failure rolls the transaction back and
 * rethrows with the text of the command that was running attached.
 */
using System;
using System.Linq;
using System.Data;
using SELRAZO.AccesoDatos;
using System.Data.SqlClient;
using System.Configuration;

namespace SELRAZO.ReglasNegocio
{
    class clsFormatosImpresion
    {

        public static DataTable Seleccionar(string tipodocumento)
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable dtDatos = new DataTable();

            try
            {
                // The document value goes in as a parameter, not into the text. String.Format has
                // no placeholders here, so the query is used exactly as written. A document with
                // no saved lines gives an empty table.
                dtDatos = accesoDatos.EjecutarQry(String.Format(@" select *
                                                             from formatoimprimirtickets where documento=@tipodocumento"),
                                                  new SqlParameter("tipodocumento", tipodocumento)
                                                    );

                return dtDatos;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos.Dispose();
                dtDatos.Dispose();
            }

        }

        #region "Guardar Formato de impresion"

        /// <summary>
        /// Guardar un formato de impresión
        /// </summary>
        /// <param name="documento"></param>
        /// <param name="dtdetalle"></param>
        /// <returns></returns>
        public static string Guardar(string documento,DataTable dtdetalle)
        {
            SqlConnection vConexion = new SqlConnection();
            SqlTransaction vTransaccion = null;
            SqlDataAdapter vComando = new SqlDataAdapter();

            try
            {
                vConexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                vConexion.Open();
                // The delete and every insert share this transaction, so a failure on any insert
                // also restores the deleted rows; nothing changes in the table until Commit.
                vTransaccion = vConexion.BeginTransaction();

                vComando.SelectCommand = new SqlCommand();
                vComando.SelectCommand.Connection = vConexion;
                vComando.SelectCommand.Transaction = vTransaccion;

               
                string vCadenaQuery = "";

                // Deleting all existing rows first makes the saved lines exactly the rows of
                // dtdetalle. With an empty dtdetalle, the document ends up with no lines at all.
                vCadenaQuery = String.Format(@"delete from formatoimprimirtickets where documento=@documento ");

                vComando.SelectCommand.CommandText = vCadenaQuery;
                vComando.SelectCommand.Parameters.AddWithValue("documento", documento);
                vComando.SelectCommand.ExecuteNonQuery();
                // The same command object is reused for the inserts. Its parameters are cleared so
                // the next AddWithValue("documento") does not create a duplicate name.
                vComando.SelectCommand.Parameters.Clear();


                for (int i = 0; i < dtdetalle.Rows.Count; i++)
                {
                    
                    vCadenaQuery = String.Format(@" insert into formatoimprimirtickets(documento, linea, texto)
	                                                                           values (@documento, @linea, @texto)");

                    vComando.SelectCommand.CommandText = vCadenaQuery;

                    vComando.SelectCommand.Parameters.AddWithValue("documento", documento);
                    // Each row must have "linea" and "texto" columns, or the indexer throws and
                    // the whole save rolls back. Both values are sent as strings through ToString,
                    // so a DBNull cell is sent as an empty string.
                    vComando.SelectCommand.Parameters.AddWithValue("linea", dtdetalle.Rows[i]["linea"].ToString());
                    vComando.SelectCommand.Parameters.AddWithValue("texto", dtdetalle.Rows[i]["texto"].ToString());
                    vComando.SelectCommand.ExecuteNonQuery();
                    vComando.SelectCommand.Parameters.Clear();
                }

                vTransaccion.Commit();
                // Returns the same document key it was given, not anything produced by the
                // database.
                return documento;
            }
            catch (Exception ex)
            {
                // If the failure happens before the command is created, for example on a missing
                // connection string, no query text is added. vTransaccion is then still null, so
                // no rollback is tried.
                string error = vComando.SelectCommand != null ? General.GetQuery(vComando.SelectCommand) : "";
                if (vTransaccion != null) vTransaccion.Rollback();
                throw new Exception(ex.Message + ". QUERY ERROR: " + error ,ex.InnerException);
            }
            finally
            {
                if (vConexion.State == ConnectionState.Open) vConexion.Close();
                vConexion.Dispose();
                if (vTransaccion != null) vTransaccion.Dispose();
                vComando.Dispose();
                // The caller's detail table is disposed here on both success and failure, so the
                // caller must not rely on it after the call.
                dtdetalle.Dispose();
            }
        }

        #endregion
    }
}
