/*
 * Reads and rewrites the report permissions of one group in the GruposPermisosReportes table.
 * Seleccionar builds a full permission grid for the group by merging its stored rows with every
 * report in Reportes that has no row yet. Its columns Informe, Activo and VerMesesAnteriores are
 * the ones Guardar reads back, so a table loaded by one can be handed to the other. Guardar
 * replaces the group's rows as a whole inside one transaction on its own connection.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using SELRAZO.AccesoDatos;

namespace SELRAZO.ReglasNegocio
{
     class clsGrupoPermisosReportes
    {
         /// <summary>
         /// Stored permissions come first. The second half of the union adds each report in
         /// Reportes that has no row for this group, with both flags defaulted to true. For
         /// example, with reports A, B and C and a stored row only for A with Activo false, the
         /// result holds A (false) plus B and C (true, true). Categoria comes from the first
         /// Reportes row with the same name, so it is null when the stored report no longer exists
         /// there.
         /// </summary>
         public static DataTable Seleccionar(string Codigo)
         {
             clsAccesoDatos o_AccesoDatos = new clsAccesoDatos();
             DataTable dtConsulta = new DataTable();

             try
             {
                 dtConsulta = o_AccesoDatos.EjecutarQry(string.Format(@"  select IdGrupo, Reporte as Informe, (select top 1 nombrepadre from Reportes r where r.nombrereporte=GruposPermisosReportes.Reporte  ) as  Categoria, Activo, vermesesanteriores as VerMesesAnteriores 
                                                                from GruposPermisosReportes
                                                                where IdGrupo=@idgrupo                                                        
                                                                union all
                                                                select @idgrupo as IdGrupo, nombrereporte, nombrepadre as Categoria, cast('1' as bit) as Activo, cast('1' as bit) as VerMesesAnteriores   from Reportes
                                                                where nombrereporte NOT IN(select Reporte from GruposPermisosReportes where IdGrupo=@idgrupo)
                                                                "), new SqlParameter("idgrupo", Codigo));

                 return dtConsulta;
             }
             catch (Exception ex)
             {
                 // Callers receive a plain Exception carrying the original message and the
                 // original's inner exception, so the original exception type is not what they
                 // catch.
                 throw new Exception(ex.Message, ex.InnerException);
             }
             finally
             {
                 o_AccesoDatos = null;
                 dtConsulta.Dispose();
             }
         }

         public static bool Guardar(string IdGrupo, DataTable dtGrupoPermisos)
         {
             SqlConnection cnn = new SqlConnection();
             SqlDataAdapter sqlDataAdapter = new SqlDataAdapter();
             SqlTransaction tr = null;

             try
             {
                 // The connection string comes from the globalConexion entry. If reading it or
                 // opening the connection throws, tr is still null and the catch skips the
                 // rollback.
                 cnn.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                 cnn.Open();
                 // The delete and every insert share this transaction, so a failure partway
                 // through leaves the group's previous permissions in place.
                 tr = cnn.BeginTransaction();               

                 sqlDataAdapter.SelectCommand = new SqlCommand();
                 sqlDataAdapter.SelectCommand.Connection = cnn;
                 sqlDataAdapter.SelectCommand.Transaction = tr;
                 string sqlQuery = "";

                 // A null table commits without touching anything. A table with zero rows deletes
                 // every permission of the group and inserts none.
                 if (dtGrupoPermisos != null)
                 {
                     sqlQuery = string.Format(@"delete FROM  GruposPermisosReportes where Idgrupo=@idgrupo");
                     sqlDataAdapter.SelectCommand.CommandText = sqlQuery;
                     sqlDataAdapter.SelectCommand.Parameters.AddWithValue("idgrupo", IdGrupo);
                     sqlDataAdapter.SelectCommand.ExecuteNonQuery();
                     sqlDataAdapter.SelectCommand.Parameters.Clear();

                     // Each row needs the columns Informe, Activo and VerMesesAnteriores. A
                     // missing column throws, which also rolls back the delete above.
                     for (int i = 0; i < dtGrupoPermisos.Rows.Count; i++)
                     {
                         sqlQuery = string.Format(@"insert into GruposPermisosReportes (IdGrupo, Reporte, Activo, vermesesanteriores)
                                                            values (@idgrupo, @reporte, @activo, @vermesesanteriores)");
                         sqlDataAdapter.SelectCommand.CommandText = sqlQuery;
                         sqlDataAdapter.SelectCommand.Parameters.AddWithValue("idgrupo", IdGrupo);
                         sqlDataAdapter.SelectCommand.Parameters.AddWithValue("reporte", dtGrupoPermisos.Rows[i]["Informe"]);
                         sqlDataAdapter.SelectCommand.Parameters.AddWithValue("activo", dtGrupoPermisos.Rows[i]["Activo"]);
                         sqlDataAdapter.SelectCommand.Parameters.AddWithValue("vermesesanteriores", dtGrupoPermisos.Rows[i]["VerMesesAnteriores"]);
                         sqlDataAdapter.SelectCommand.ExecuteNonQuery();
                         // The same command object is reused for every statement, so its
                         // parameters are cleared before the next row adds its own.
                         sqlDataAdapter.SelectCommand.Parameters.Clear();
                     }
                 }
                 
                 tr.Commit();

                 return true;
             }
             catch (Exception ex)
             {
                 if (tr != null) tr.Rollback();
                 throw new Exception(ex.Message, ex.InnerException);
             }
             finally
             {
                 if (cnn.State == ConnectionState.Open) cnn.Close();
                 cnn.Dispose();
                 sqlDataAdapter.Dispose();

             }
         }

    }
}
