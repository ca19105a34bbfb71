/*
 * Keeps a local table, clientes_siigo, that pairs each SIIGO client id with an identification
 * number (nit), and looks ids up again by that number. GuardarClientes_SIIGO takes an array of the
 * nested Result objects and upserts one row per element. ID_Cliente later maps a nit back to its
 * id. Both methods open their own connection from the "globalConexion" connection string, close
 * and dispose it in finally, and rethrow any failure as a plain Exception with the same message.
 */
using System;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Windows.Forms;
using System.Configuration;
using System.Data.SqlClient;

namespace SELRAZO.ReglasNegocio.SIIGO
{
    class clsListarClientesSIIGO
    {

        #region Metodos
        /// <summary>
        /// Writes the elements in array order over one open connection, reusing a single command.
        /// There is no enclosing transaction, so if element 5 fails, elements 0 to 4 stay saved and
        /// the rest are skipped. A null array fails at clientes.Length; an empty one opens and
        /// closes the connection and writes nothing.
        /// </summary>
        public  static void GuardarClientes_SIIGO(clsListarClientesSIIGO.Result[] clientes)
        {
            SqlConnection SqlConexion = new SqlConnection();
            SqlDataAdapter adaptador = new SqlDataAdapter();
            try
            {
                SqlConexion.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                SqlConexion.Open();
                adaptador.SelectCommand = new SqlCommand();
                adaptador.SelectCommand.Connection = SqlConexion;
                string sqlstring = "";


                for (int i=0; i< clientes.Length; i++)
                {
                    // Runs the update first, then inserts only when no row has the id. For a new
                    // id "A1" the update touches 0 rows and the insert adds (A1, nit); sent again
                    // with another nit, the update changes it and the insert adds nothing. If the
                    // array holds the same id twice, the later element's nit is what remains.
                    sqlstring = string.Format(@"update clientes_siigo
                                         set nit=@nit
                                     where id=@id;

                                     insert into clientes_siigo(id, nit)
                                                    select @id, @nit
                                               where NOT EXISTS(select nit from clientes_siigo where  id=@id);");
                    // Only id and identification are read from each Result; every other field is
                    // ignored here.
                    adaptador.SelectCommand.Parameters.AddWithValue("id", clientes[i].id);
                    adaptador.SelectCommand.Parameters.AddWithValue("nit", clientes[i].identification);
                    adaptador.SelectCommand.CommandText = sqlstring;
                    adaptador.SelectCommand.ExecuteNonQuery();
                    // Clearing is needed because the command is reused; without it the next
                    // element would add a second @id and @nit to the same collection.
                    adaptador.SelectCommand.Parameters.Clear();
                }
            }
            catch (Exception ex)
            {
                // Callers therefore see a plain Exception, never a SqlException, carrying the
                // original message and the original's inner exception.
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                // Close runs only when Open succeeded, while disposal runs in every case,
                // including when the connection string could not be read.
                if (SqlConexion.State == ConnectionState.Open) SqlConexion.Close();
                SqlConexion.Dispose();
                adaptador.Dispose();
            }
        }
        #endregion

        #region Funciones
        /// <summary>
        /// Returns the stored id as a string, or "" when no row matches, so callers test for an
        /// empty string rather than null.
        /// </summary>
        public static string ID_Cliente(string paranit)
        {
            SqlConnection SqlConexion = new SqlConnection();
            SqlDataAdapter adaptador = new SqlDataAdapter();
            DataTable documentos = new DataTable();
            try
            {
                SqlConexion.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                SqlConexion.Open();
                adaptador.SelectCommand = new SqlCommand();
                adaptador.SelectCommand.Connection = SqlConexion;
                string sqlstring = "";
                // TOP 1 has no ORDER BY, so if several rows share this nit, which of their ids
                // comes back is not fixed by the query.
                sqlstring = string.Format(@"Select top 1 id from clientes_siigo 
                                    where nit=@nit");
                adaptador.SelectCommand.Parameters.AddWithValue("nit", paranit);
                adaptador.SelectCommand.CommandText = sqlstring;
                adaptador.Fill(documentos);

                if (documentos.Rows.Count > 0)
                    return documentos.Rows[0]["id"].ToString();
                else
                    return "";
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                if (SqlConexion.State == ConnectionState.Open) SqlConexion.Close();
                // The id has already been copied into a string, so disposing the table here does
                // not affect the returned value.
                SqlConexion.Dispose(); adaptador.Dispose(); documentos.Dispose();
            }
        }
        #endregion

        /// <summary>
        /// Holds one page of clients: paging counts, the client records in results, and self and
        /// next links, each a single href string.
        /// </summary>
        public class ListarClientes
        {
            public Pagination pagination { get; set; }
            public Result[] results { get; set; }
            public _Links _links { get; set; }
        }

        public class Pagination
        {
            public int page { get; set; }
            public int page_size { get; set; }
            public int total_results { get; set; }
        }

        public class _Links
        {
            public Self self { get; set; }
            public Next next { get; set; }
        }

        public class Self
        {
            public string href { get; set; }
        }

        public class Next
        {
            public string href { get; set; }
        }

        /// <summary>
        /// One client record; id is the key written to clientes_siigo and identification becomes
        /// its nit.
        /// </summary>
        public class Result
        {
            public string id { get; set; }
            public string type { get; set; }
            public string person_type { get; set; }
            public Id_Type id_type { get; set; }
            public string identification { get; set; }
            public int branch_office { get; set; }
            public string check_digit { get; set; }
            public string[] name { get; set; }
            public bool active { get; set; }
            public bool vat_responsible { get; set; }
            public Fiscal_Responsibilities[] fiscal_responsibilities { get; set; }
            public Address address { get; set; }
            public Phone[] phones { get; set; }
            public Contact[] contacts { get; set; }
            public Metadata metadata { get; set; }
            public string commercial_name { get; set; }
        }

        public class Id_Type
        {
            public string code { get; set; }
            public string name { get; set; }
        }

        public class Address
        {
            public string address { get; set; }
            public City city { get; set; }
            public string postal_code { get; set; }
        }

        public class City
        {
            public string country_code { get; set; }
            public string country_name { get; set; }
            public string state_code { get; set; }
            public string state_name { get; set; }
            public string city_code { get; set; }
            public string city_name { get; set; }
        }

        public class Metadata
        {
            public DateTime created { get; set; }
            public DateTime last_updated { get; set; }
        }

        public class Fiscal_Responsibilities
        {
            public string code { get; set; }
            public string name { get; set; }
        }

        public class Phone
        {
            public string number { get; set; }
            public string indicative { get; set; }
            public string extension { get; set; }
        }

        public class Contact
        {
            public string first_name { get; set; }
            public string last_name { get; set; }
            public string email { get; set; }
            public Phone1 phone { get; set; }
        }

        /// <summary>
        /// Unlike Phone, Phone1 has no extension; it is the type of Contact.phone.
        /// </summary>
        public class Phone1
        {
            public string number { get; set; }
            public string indicative { get; set; }
        }
    }


}
