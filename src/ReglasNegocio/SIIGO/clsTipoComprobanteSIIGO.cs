/*
 * Stores SIIGO voucher types in tipocomprobantes_siigo and reads them back.
 * GuardarTipoComprobante_SIIGO upserts an array of ListarComprobantes by id.
 * SeleccionarComprobantes lists the active ones, and SeleccionarComprobantesConsecutivos joins
 * them to the Consecutivos table to give the code linked from each row there. Every method opens
 * its own connection from "globalConexion", closes it in finally, and rethrows failures as a plain
 * Exception with the original message.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;

namespace SELRAZO.ReglasNegocio.SIIGO
{
    class clsTipoComprobanteSIIGO
    {
        /// <summary>
        /// One voucher type. Only id, code, name, description, type and active are saved by
        /// GuardarTipoComprobante_SIIGO. The cost-center, numbering and transport flags and
        /// consecutive are read into the object but not stored.
        /// </summary>
        public class ListarComprobantes
        {
            public int id { get; set; }
            public string code { get; set; }
            public string name { get; set; }
            public string description { get; set; }
            public string type { get; set; }
            public bool active { get; set; }
            public bool cost_center { get; set; }
            public bool cost_center_mandatory { get; set; }
            public bool automatic_number { get; set; }
            public int consecutive { get; set; }
            public bool cargo_transportation { get; set; }
            public bool customer_by_item { get; set; }
        }

        #region Metodos
        /// <summary>
        /// Uses one reused command over one connection, with parameters cleared after each element
        /// so names are not added twice. There is no transaction, so elements written before a
        /// failure stay saved.
        /// </summary>
        public static void GuardarTipoComprobante_SIIGO(clsTipoComprobanteSIIGO.ListarComprobantes[] tipocomprobantes)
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


                for (int i = 0; i < tipocomprobantes.Length; i++)
                {
                    // For an existing id, the update rewrites code, name, description, type and
                    // active, and the insert is skipped; for a new id, the update matches nothing
                    // and the insert adds the row. Example: id 12 saved first as active and later
                    // as inactive has active flipped to false, so SeleccionarComprobantes stops
                    // listing it.
                    sqlstring = string.Format(@"update tipocomprobantes_siigo
                                         set name=@name,
                                             description=@description,
                                             type=@type,
                                             active=@active,
                                             code=@code

                                     where id=@id;

                                     insert into tipocomprobantes_siigo(id, code, name, description, type, active)
                                                    select @id, @code, @name, @description, @type, @active
                                               where NOT EXISTS(select id from tipocomprobantes_siigo where  id=@id);");
                    adaptador.SelectCommand.Parameters.AddWithValue("id", tipocomprobantes[i].id);
                    adaptador.SelectCommand.Parameters.AddWithValue("code", tipocomprobantes[i].code);
                    adaptador.SelectCommand.Parameters.AddWithValue("name", tipocomprobantes[i].name);
                    adaptador.SelectCommand.Parameters.AddWithValue("description", tipocomprobantes[i].description);
                    adaptador.SelectCommand.Parameters.AddWithValue("type", tipocomprobantes[i].type);
                    // The bool is sent as a bit, which is what the active=1 filter in
                    // SeleccionarComprobantes compares against.
                    adaptador.SelectCommand.Parameters.AddWithValue("active", tipocomprobantes[i].active);
                    adaptador.SelectCommand.CommandText = sqlstring;
                    adaptador.SelectCommand.ExecuteNonQuery();
                    adaptador.SelectCommand.Parameters.Clear();
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                if (SqlConexion.State == ConnectionState.Open) SqlConexion.Close();
                SqlConexion.Dispose();
                adaptador.Dispose();
            }
        }
        #endregion

        #region Funciones
        /// <summary>
        /// Returns only active voucher types, sorted by name, with the six stored columns. The
        /// DataTable is not disposed here, so the caller owns it; an empty table means no active
        /// types are stored.
        /// </summary>
        public static DataTable SeleccionarComprobantes()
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

                    sqlstring = string.Format(@"SELECT  id, code, name, description, type, active  FROM tipocomprobantes_siigo where active=1 order by name  ");
                adaptador.SelectCommand.CommandText = sqlstring;
                adaptador.Fill(documentos);
                return documentos;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                if (SqlConexion.State == ConnectionState.Open) SqlConexion.Close();
                SqlConexion.Dispose(); adaptador.Dispose();
            }
        }

        /// <summary>
        /// The SIIGO voucher code chosen for each voucher of the numbering series.
        /// </summary>
        public static DataTable SeleccionarComprobantesConsecutivos()
        {
            // The inner join keeps only Consecutivos rows whose comprobantesiigo matches a stored
            // voucher type id. Rows with no match or a null link are left out, and a voucher type
            // linked from several rows appears once per row.
            SqlConnection SqlConexion = new SqlConnection();
            SqlDataAdapter adaptador = new SqlDataAdapter();
            DataTable documentos = new DataTable();
            try
            {
                SqlConexion.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                SqlConexion.Open();
                adaptador.SelectCommand = new SqlCommand();
                adaptador.SelectCommand.Connection = SqlConexion;
                adaptador.SelectCommand.CommandText = @"SELECT co.Comprobante, t.code FROM Consecutivos co
                                                        INNER JOIN tipocomprobantes_siigo t ON t.id = co.comprobantesiigo";
                adaptador.Fill(documentos);
                return documentos;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                if (SqlConexion.State == ConnectionState.Open) SqlConexion.Close();
                SqlConexion.Dispose(); adaptador.Dispose();
            }
        }

        #endregion






    }
}
