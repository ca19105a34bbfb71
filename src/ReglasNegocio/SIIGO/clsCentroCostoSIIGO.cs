/*
 * Writes and reads cost center records in the centrocosto_siigo table. GuardarCentroCosto_SIIGO
 * upserts each element of an array by id over one open connection. SeleccionarCentroCosto returns
 * the active records sorted by name as a DataTable. Both build their connection from the
 * globalConexion setting, close it in finally and rethrow errors as a new Exception.
 */
using System;
using System.Linq;


using System.Configuration;
using System.Data.SqlClient;
using System.Data;
using System.Net.Http;
using System.Net.Http.Headers;

using Newtonsoft.Json;


namespace SELRAZO.ReglasNegocio.SIIGO
{
    class clsCentroCostoSIIGO
    {
        /// <summary>
        /// One cost center; its four properties map one to one onto the table's id, code, name and
        /// active columns.
        /// </summary>
        public class ListarCentroCostos
        {            
            public int id { get; set; }
            public string code { get; set; }
            public string name { get; set; }
            public bool active { get; set; }
        }       

        /// <summary>
        /// Each item runs an UPDATE by id followed by an INSERT guarded by NOT EXISTS, so a known
        /// id is updated and a new id is inserted once. Items are written one by one without a
        /// transaction, so a failure partway leaves the earlier items saved. An empty array runs no
        /// command.
        /// </summary>
        public static void GuardarCentroCosto_SIIGO(ListarCentroCostos[] list_centrocosto)
{
            SqlConnection conn = new SqlConnection();
            SqlDataAdapter df = new SqlDataAdapter();

            try
            {
                conn.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;

                conn.Open();

                df.SelectCommand = new SqlCommand();
                df.SelectCommand.Connection = conn;

                string sentencia = "";


                for (int i = 0; i < list_centrocosto.Length; i++)
                {
                    sentencia = String.Format(@"update centrocosto_siigo
                                         set name=@name,
                                             code=@code, 
                                             active=@active

                                     where id=@id;

                                     insert into centrocosto_siigo(id, code, name,  active)
                                                    select @id, @code, @name, @active
                                               where NOT EXISTS(select id from centrocosto_siigo where  id=@id);");

                    // Parameters are cleared after each execution, so the same four names can be
                    // added again for the next item.
                    df.SelectCommand.Parameters.AddWithValue("id",list_centrocosto[i].id);
                    df.SelectCommand.Parameters.AddWithValue("code",list_centrocosto[i].code);
                    df.SelectCommand.Parameters.AddWithValue("name",list_centrocosto[i].name);
                    df.SelectCommand.Parameters.AddWithValue("active",list_centrocosto[i].active);

                    df.SelectCommand.CommandText = sentencia;
                    df.SelectCommand.ExecuteNonQuery();

                    df.SelectCommand.Parameters.Clear();

                }

            }
            catch (Exception ex)
            {
                // The new exception keeps the caught message and the caught exception's
                // InnerException, not the caught exception itself.
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                // Open may have thrown, so the connection is closed only if it actually opened.
                if (conn.State == ConnectionState.Open)
                    conn.Close();

                conn.Dispose();

                df.Dispose();
            }
        }

        /// <summary>
        /// Returns rows with active = 1, ordered by name, with the columns id, code and name. The
        /// connection is closed in finally before the caller reads the table; Fill has already
        /// copied the rows into the DataTable.
        /// </summary>
        public static DataTable SeleccionarCentroCosto()
        {
            SqlConnection conn = new SqlConnection();
            SqlDataAdapter df = new SqlDataAdapter();
            DataTable dt = new DataTable();

            try
            {
                conn.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                conn.Open();

                df.SelectCommand = new SqlCommand();
                df.SelectCommand.Connection = conn;

                string sentencia = "";

                sentencia = String.Format(@"SELECT  id, code, name  FROM centrocosto_siigo where active=1 order by name  ");

                df.SelectCommand.CommandText = sentencia;
                df.Fill(dt);

                return dt;

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                if (conn.State == ConnectionState.Open)
                    conn.Close();

                conn.Dispose();

                df.Dispose();
            }
        }
    }
}
