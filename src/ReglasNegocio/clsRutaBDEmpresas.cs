/*
 * Maintains the rutabdempresas table, which pairs a codigo and nombre with a rutabd value. Both
 * read methods run the same unfiltered query through clsAccesoDatos and return every row. Guardar
 * replaces the whole table in one transaction on its own connection. It deletes all rows, then
 * inserts each supplied row that has both a codigo and a nombre.
 */
using SELRAZO.AccesoDatos;
using System;
using System.Linq;

using System.Data;
using System.Data.SqlClient;
using System.Configuration;

namespace SELRAZO.ReglasNegocio
{
    class clsRutaBDEmpresas
    {
        public static DataTable Seleccionar()
        {
            clsAccesoDatos objClase = new clsAccesoDatos();
            DataTable dttablaconsulta = new DataTable();
            try
            {
                string strqry = string.Format(@"select *
                                                             from rutabdempresas ");

                dttablaconsulta = objClase.EjecutarQry(strqry);
                return dttablaconsulta;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objClase = null;
                dttablaconsulta.Dispose();
            }
        }
        /// <summary>
        /// Runs the same query as Seleccionar, so either method returns the full table.
        /// </summary>
        public static DataTable ConsultarRutar()
        {
            clsAccesoDatos objClase = new clsAccesoDatos();
            DataTable dttablaconsulta = new DataTable();
            try
            {
                string strqry = string.Format(@"select *
                                                             from rutabdempresas ");

                dttablaconsulta = objClase.EjecutarQry(strqry);
                return dttablaconsulta;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objClase = null;
                dttablaconsulta.Dispose();
            }
        }

        /// <summary>
        /// This is a full replace, not a merge. Every existing row is deleted first, so rows left
        /// out of dtinfo disappear, and an empty dtinfo commits an empty table.
        /// </summary>
        public static void Guardar(DataTable dtinfo)
        {
            SqlConnection conn = new SqlConnection();
            SqlDataAdapter da = new SqlDataAdapter();
            SqlTransaction transaction = null;

            try
            {
                conn.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                conn.Open();
                transaction = conn.BeginTransaction();
                da.SelectCommand = new SqlCommand("", conn, transaction);

                string strqry = "";

                strqry = string.Format(@"delete from rutabdempresas");

                da.SelectCommand.CommandText = strqry;
                da.SelectCommand.ExecuteNonQuery();
                da.SelectCommand.Parameters.Clear();

                for (int i = 0; i < dtinfo.Rows.Count; i++)
                {
                    // A blank or DBNull codigo or nombre skips the row silently instead of
                    // failing, since DBNull.ToString gives "". rutabd is not checked and may be
                    // stored empty.
                    if (dtinfo.Rows[i]["codigo"].ToString() == "")
                        continue;
                    if (dtinfo.Rows[i]["nombre"].ToString() == "")
                        continue;

                    strqry = string.Format(@" insert into rutabdempresas(codigo, nombre, rutabd)
		                                                   select @codigo, @nombre, @rutabd");
                    da.SelectCommand.CommandText = strqry;
                    da.SelectCommand.Parameters.AddWithValue("codigo", dtinfo.Rows[i]["codigo"].ToString());
                    da.SelectCommand.Parameters.AddWithValue("nombre", dtinfo.Rows[i]["nombre"].ToString());
                    da.SelectCommand.Parameters.AddWithValue("rutabd", dtinfo.Rows[i]["rutabd"].ToString());
                    da.SelectCommand.ExecuteNonQuery();
                    da.SelectCommand.Parameters.Clear();
                }

                transaction.Commit();
            }
            catch (Exception ex)
            {
                // A failed insert rolls back the delete too, leaving the table as it was before
                // the call.
                if (transaction != null)
                    transaction.Rollback();
                throw new Exception(ex.Message, ex.InnerException);

            }
            finally
            {

                if (conn.State == System.Data.ConnectionState.Open)
                    conn.Close();

                conn.Dispose();
                da.Dispose();
                // The caller's DataTable is disposed here on success and on failure alike.
                dtinfo.Dispose();
            }


        }
    }
}
