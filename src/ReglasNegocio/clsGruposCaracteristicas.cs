/*
 * Manages characteristic groups in gruposcaracteristicas, the characteristics listed under each in
 * caracteristicas, and the link from Referencias to a group. Reads go through clsAccesoDatos with
 * parameterized queries and return DataTables, and the navigation methods walk groups by IdGrupo.
 * Multi-row writes open their own SqlConnection from the globalConexion connection string and run
 * every statement through one reused command inside one transaction. That transaction is committed
 * at the end and rolled back on any exception. Eliminar relies on GrupoEliminable to refuse
 * deleting a group still used by Referencias, and the three imports read rows from an Excel file
 * through General before writing them.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using SELRAZO.AccesoDatos;
using System.Data.OleDb;
using System.Linq;
using System.Windows.Forms;



namespace SELRAZO.ReglasNegocio
{
    class clsGruposCaracteristicas
    {
        /// <summary>
        /// Returns true when gruposcaracteristicas has a row with this IdGrupo.
        /// </summary>
        public static bool ExisteGrupo(string IdGrupo)
        {
            clsAccesoDatos o_AccesoDatos = new clsAccesoDatos();
            DataTable dtConsulta = new DataTable();

            try
            {
                dtConsulta = o_AccesoDatos.EjecutarQry(string.Format(@"select IdGrupo 
                                                      from gruposcaracteristicas where IdGrupo=@idgrupo ")
                                                        , new SqlParameter("idgrupo", IdGrupo)
                                                         );

                if (dtConsulta.Rows.Count > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                // Rethrown as a plain Exception with the original message and inner exception, so
                // callers cannot catch a SqlException by its type.
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dtConsulta.Dispose();
                o_AccesoDatos.Dispose();
            }
        }

        /// <summary>
        /// A group counts as deletable only while no Referencias row points at it through
        /// idgrupocaracteristica. TOP 1 is enough because one match already decides the answer.
        /// </summary>
        public static bool GrupoEliminable(string IdGrupo)
        {
            clsAccesoDatos o_AccesoDatos = new clsAccesoDatos();
            DataTable dtConsulta = new DataTable();

            try
            {
                dtConsulta = o_AccesoDatos.EjecutarQry(string.Format(@"SELECT TOP 1  IdReferencia
                                                             from Referencias where idgrupocaracteristica=@idgrupo"), new SqlParameter("idgrupo", IdGrupo));

                if (dtConsulta.Rows.Count > 0)
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dtConsulta.Dispose();
                o_AccesoDatos.Dispose();
            }
        }

        public static void Eliminar(string IdGrupo)
        {
            clsAccesoDatos o_AccesoDatos = new clsAccesoDatos();

            try
            {

                // The check runs before the delete, so a referenced group is never removed. The
                // exception it raises passes through the catch below with its message kept.
                if (!GrupoEliminable(IdGrupo))
                {
                    throw new Exception(string.Format("El grupo {0} no se puede eliminar porque se encuentra relacionado en otras tablas.", IdGrupo));
                }

                // This statement removes only the gruposcaracteristicas row for the group.
                o_AccesoDatos.EjecutarQry(string.Format(@"delete from gruposcaracteristicas where IdGrupo=@idgrupo "), new SqlParameter("idgrupo", IdGrupo));               
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                o_AccesoDatos.Dispose();
            }
        }

        /// <summary>
        /// Returns all groups, active or not, with the same column names the other reads use.
        /// </summary>
        public static DataTable Seleccionar()
        {
            clsAccesoDatos o_AccesoDatos = new clsAccesoDatos();
            DataTable dtConsulta = new DataTable();

            try
            {
                dtConsulta = o_AccesoDatos.EjecutarQry(string.Format(@"select IdGrupo as IdGrupo, Grupo as Grupo, Estado as Estado
                                                             from gruposcaracteristicas"));

                return dtConsulta;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dtConsulta.Dispose();
                o_AccesoDatos.Dispose();
            }
        }

        /// <summary>
        /// Same columns as Seleccionar, limited to groups with Estado=1.
        /// </summary>
        public static DataTable SeleccionarActivos()
        {
            clsAccesoDatos o_AccesoDatos = new clsAccesoDatos();
            DataTable dtConsulta = new DataTable();

            try
            {
                dtConsulta = o_AccesoDatos.EjecutarQry(string.Format(@"select IdGrupo , Grupo , Estado
                                                             from gruposcaracteristicas where Estado=1"));

                return dtConsulta;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dtConsulta.Dispose();
                o_AccesoDatos.Dispose();
            }
        }

        /// <summary>
        /// Yields zero or one row for the given IdGrupo.
        /// </summary>
        public static DataTable Seleccionar(string IdGrupo)
        {
            clsAccesoDatos o_AccesoDatos = new clsAccesoDatos();
            DataTable dtConsulta = new DataTable();

            try
            {
                dtConsulta = o_AccesoDatos.EjecutarQry(string.Format(@"select IdGrupo, Grupo, Estado
                                                from gruposcaracteristicas
                                                where IdGrupo=@idgrupo"), new SqlParameter("idgrupo", IdGrupo));

                return dtConsulta;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dtConsulta.Dispose();
                o_AccesoDatos.Dispose();
            }
        }

        /// <summary>
        /// Returns every characteristic of the group, active or inactive. The Caracteristica and
        /// Estado columns are the ones Guardar reads from its dtCaracteristica argument.
        /// </summary>
        public static DataTable SeleccionarCaracteristicas(string IdGrupo)
        {
            clsAccesoDatos o_AccesoDatos = new clsAccesoDatos();
            DataTable dtConsulta = new DataTable();

            try
            {
                dtConsulta = o_AccesoDatos.EjecutarQry(string.Format(@"select IdGrupo as IdGrupo , Caracteristica as Caracteristica, Estado as Estado
                                                from caracteristicas
                                                where IdGrupo=@idgrupo"), new SqlParameter("idgrupo", IdGrupo));

                return dtConsulta;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dtConsulta.Dispose();
                o_AccesoDatos.Dispose();
            }
        }

        /// <summary>
        /// Only active characteristics (estado=1) are returned, each paired with an idreferencia
        /// column that is always an empty string. Callers therefore get a table that already has
        /// both columns.
        /// </summary>
        public static DataTable SeleccionarIdGrupoDetalle(string IdGrupo)
        {
            clsAccesoDatos o_AccesoDatos = new clsAccesoDatos();
            DataTable dtConsulta = new DataTable();

            try
            {
                dtConsulta = o_AccesoDatos.EjecutarQry(string.Format(@"select '' idreferencia,  Caracteristica as caracteristica 
                                                from caracteristicas
                                                where IdGrupo=@idgrupo and estado=1"), new SqlParameter("idgrupo", IdGrupo));

                return dtConsulta;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dtConsulta.Dispose();
                o_AccesoDatos.Dispose();
            }
        }

        /// <summary>
        /// Ascending order makes this the group with the lowest IdGrupo, or an empty table when
        /// there are no groups.
        /// </summary>
        public static DataTable SeleccionarPrimerRegistro()
        {
            clsAccesoDatos o_AccesoDatos = new clsAccesoDatos();
            DataTable dtConsulta = new DataTable();

            try
            {
                dtConsulta = o_AccesoDatos.EjecutarQry(string.Format(@"SELECT TOP 1  * from gruposcaracteristicas order by IdGrupo"));

                return dtConsulta;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dtConsulta.Dispose();
                o_AccesoDatos.Dispose();
            }
        }

        /// <summary>
        /// Descending order makes this the group with the highest IdGrupo, which is the last one in
        /// navigation order.
        /// </summary>
        public static DataTable SeleccionarUltimoRegistro()
        {
            clsAccesoDatos o_AccesoDatos = new clsAccesoDatos();
            DataTable dtConsulta = new DataTable();

            try
            {
                dtConsulta = o_AccesoDatos.EjecutarQry(string.Format(@"SELECT TOP 1  * from gruposcaracteristicas order by IdGrupo desc"));

                return dtConsulta;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dtConsulta.Dispose();
                o_AccesoDatos.Dispose();
            }
        }

        /// <summary>
        /// Returns an empty table at the last group; ordering ascending picks the nearest higher
        /// IdGrupo.
        /// </summary>
        public static DataTable SeleccionarSiguienteRegistro(string IdGrupo)
        {
            clsAccesoDatos o_AccesoDatos = new clsAccesoDatos();
            DataTable dtConsulta = new DataTable();

            try
            {
                dtConsulta = o_AccesoDatos.EjecutarQry(string.Format(@"SELECT TOP 1  * from gruposcaracteristicas where IdGrupo > @idgrupo order by IdGrupo"), new SqlParameter("idgrupo", IdGrupo));

                return dtConsulta;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dtConsulta.Dispose();
                o_AccesoDatos.Dispose();
            }
        }

        /// <summary>
        /// Returns an empty table at the first group. Ordering descending picks the nearest lower
        /// IdGrupo.
        /// </summary>
        public static DataTable SeleccionarAnteriorRegistro(string IdGrupo)
        {
            clsAccesoDatos o_AccesoDatos = new clsAccesoDatos();
            DataTable dtConsulta = new DataTable();

            try
            {
                dtConsulta = o_AccesoDatos.EjecutarQry(string.Format(@"SELECT TOP 1 * from gruposcaracteristicas where IdGrupo < @idgrupo order by IdGrupo desc"), new SqlParameter("idgrupo", IdGrupo));

                return dtConsulta;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dtConsulta.Dispose();
                o_AccesoDatos.Dispose();
            }
        }

        /// <summary>
        /// Saves the group header and replaces its whole characteristic list in one transaction,
        /// then returns the IdGrupo it was given.
        /// </summary>
        public static string Guardar(string IdGrupo, string Grupo, Boolean Estado, DataTable dtCaracteristica)
        {
            SqlConnection cnn = new SqlConnection();
            SqlTransaction tr = null;
            SqlDataAdapter sqlDataAdapter = new SqlDataAdapter();

            try
            {
                // If reading the globalConexion entry or opening the connection throws, tr is
                // still null and the catch skips the rollback.
                cnn.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                cnn.Open();
                tr = cnn.BeginTransaction();

                sqlDataAdapter.SelectCommand = new SqlCommand();
                sqlDataAdapter.SelectCommand.Connection = cnn;
                sqlDataAdapter.SelectCommand.Transaction = tr;

                string sqlQuery = "";

                // The update changes the row when it exists, and the guarded insert adds it only
                // when it is missing. One batch therefore creates or edits the header without a
                // separate existence query.
                sqlQuery = string.Format(
                                        @"update gruposcaracteristicas
	                                            set Grupo=@grupo,
	                                                Estado=@estado
                                                  
	                                        where IdGrupo=@idgrupo;
                                       
	                                        insert into gruposcaracteristicas(IdGrupo, Grupo, Estado)
	                                        select @idgrupo, @grupo, @estado 
                                            where NOT EXISTS(select IdGrupo from gruposcaracteristicas where IdGrupo=@idgrupo);");

                sqlDataAdapter.SelectCommand.CommandText = sqlQuery;
                sqlDataAdapter.SelectCommand.Parameters.AddWithValue("idgrupo", IdGrupo);
                sqlDataAdapter.SelectCommand.Parameters.AddWithValue("grupo", Grupo);
                sqlDataAdapter.SelectCommand.Parameters.AddWithValue("estado", Estado);
                sqlDataAdapter.SelectCommand.ExecuteNonQuery();
                // Parameters are cleared after each statement because the same command object
                // carries every statement that follows.
                sqlDataAdapter.SelectCommand.Parameters.Clear();

                
                // Existing characteristics are deleted and rebuilt from dtCaracteristica. Any
                // characteristic missing from the table is gone after the commit, and an empty
                // table leaves the group with none.
                sqlDataAdapter.SelectCommand.CommandText = string.Format(@"delete  from caracteristicas where idgrupo=@idgrupo");
                sqlDataAdapter.SelectCommand.Parameters.AddWithValue("idgrupo", IdGrupo);
                sqlDataAdapter.SelectCommand.ExecuteNonQuery();
                sqlDataAdapter.SelectCommand.Parameters.Clear();

                


                for (int i = 0; i < dtCaracteristica.Rows.Count; i++)
                {
                    sqlDataAdapter.SelectCommand.CommandText = string.Format(@"insert into caracteristicas (idgrupo, caracteristica, estado) values(@idgrupo, @caracteristica, @estado)");
                    sqlDataAdapter.SelectCommand.Parameters.AddWithValue("idgrupo", IdGrupo);
                    sqlDataAdapter.SelectCommand.Parameters.AddWithValue("caracteristica", dtCaracteristica.Rows[i]["Caracteristica"].ToString());                    
                    // An empty Estado is saved as true, and DBNull counts as empty because its
                    // ToString is an empty string. Any other text must parse as a boolean, such as
                    // "True" or "false". Otherwise Boolean.Parse throws and the whole save, header
                    // included, is rolled back.
                    sqlDataAdapter.SelectCommand.Parameters.AddWithValue("estado", Boolean.Parse(dtCaracteristica.Rows[i]["Estado"].ToString()==""?"True" : dtCaracteristica.Rows[i]["Estado"].ToString()));
                    sqlDataAdapter.SelectCommand.ExecuteNonQuery();
                    sqlDataAdapter.SelectCommand.Parameters.Clear();

                }

                tr.Commit();

                return IdGrupo;
            }
            catch (Exception ex)
            {
                // The rollback undoes the header upsert, the delete and every insert that already
                // ran.
                if (tr != null) tr.Rollback();
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                if (cnn.State == ConnectionState.Open) cnn.Close();

                cnn.Dispose();
                sqlDataAdapter.Dispose();
                if (tr != null) tr.Dispose();
                // The caller's dtCaracteristica is disposed here whether the save succeeds or
                // fails, so it should not be reused after the call.
                dtCaracteristica.Dispose();
            }
        }

        /// <summary>
        /// Inserts one group per row of the Excel file, all in one transaction. Returns false
        /// without writing anything when the sheet has no rows.
        /// </summary>
        public static bool ImportarGrupos(string RutaArchivoExcel)
        {
            clsAccesoDatos o_AccesoDatos = new clsAccesoDatos();
            SqlConnection cnn = new SqlConnection();
            SqlDataAdapter sqlDataAdapter = new SqlDataAdapter();
            SqlTransaction tr = null;

            DataTable dtArchivoExcel = new DataTable();
            DataTable dtExcel = new DataTable();
            DataTable dtBdLocal = new DataTable();

            try
            {
                cnn.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                cnn.Open();
                // The transaction begins before the file is read, so a read error also goes
                // through the rollback path in the catch.
                tr = cnn.BeginTransaction();


                // This import reads through General.leerExcelDataReader, while the other two use
                // General.leerExcel.
                dtExcel = General.leerExcelDataReader(RutaArchivoExcel);
                // Returning here skips the commit. The finally block still closes the connection,
                // and nothing has been written yet.
                if (dtExcel.Rows.Count == 0) return false;


                sqlDataAdapter.SelectCommand = new SqlCommand("", cnn, tr);

                string sqlQuery = "";
                for (int i = 0; i < dtExcel.Rows.Count; i++)
                {
                        // This is a plain insert with no existence check, unlike Guardar. Each row
                        // needs the columns idgrupo, grupo and estado.
                        sqlQuery = string.Format(@" insert into gruposcaracteristicas(idgrupo, grupo,  estado)
	                                                                     select @idgrupo, @grupo,  @estado ");
                        sqlDataAdapter.SelectCommand.CommandText = sqlQuery;
                        sqlDataAdapter.SelectCommand.Parameters.AddWithValue("idgrupo", dtExcel.Rows[i]["idgrupo"].ToString());
                        sqlDataAdapter.SelectCommand.Parameters.AddWithValue("grupo", dtExcel.Rows[i]["grupo"].ToString());
                        // estado must be text that Boolean.Parse accepts, such as True or false. A
                        // value like 1 throws and rolls back every row already inserted by this
                        // import.
                        sqlDataAdapter.SelectCommand.Parameters.AddWithValue("estado", Boolean.Parse(dtExcel.Rows[i]["estado"].ToString()));
                        sqlDataAdapter.SelectCommand.ExecuteNonQuery();
                        sqlDataAdapter.SelectCommand.Parameters.Clear();
                }

                // The commit happens only after every row succeeds, so the import applies all rows
                // or none.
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
                dtExcel.Dispose();
                o_AccesoDatos.Dispose();

            }
        }


        /// <summary>
        /// Follows the same flow as ImportarGrupos, inserting characteristics from the columns
        /// idgrupo, caracteristica and estado.
        /// </summary>
        public static bool ImportarCaracteristica(string RutaArchivoExcel)
        {
            clsAccesoDatos o_AccesoDatos = new clsAccesoDatos();
            SqlConnection cnn = new SqlConnection();
            SqlDataAdapter sqlDataAdapter = new SqlDataAdapter();
            SqlTransaction tr = null;

            DataTable dtArchivoExcel = new DataTable();
            DataTable dtExcel = new DataTable();
            DataTable dtBdLocal = new DataTable();

            try
            {
                cnn.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                cnn.Open();
                tr = cnn.BeginTransaction();

                dtExcel = General.leerExcel(RutaArchivoExcel);
                // An empty sheet returns false before any insert, leaving the open transaction
                // uncommitted.
                if (dtExcel.Rows.Count == 0) return false;

                sqlDataAdapter.SelectCommand = new SqlCommand("", cnn, tr);
                string sqlQuery = "";

                for (int i = 0; i < dtExcel.Rows.Count; i++)
                {
                    sqlQuery = string.Format(@" insert into caracteristicas(idgrupo, caracteristica,  estado)
	                                                        select @idgrupo, @caracteristica,  @estado ");
                    sqlDataAdapter.SelectCommand.CommandText = sqlQuery;
                    sqlDataAdapter.SelectCommand.Parameters.AddWithValue("idgrupo", dtExcel.Rows[i]["idgrupo"].ToString());
                    sqlDataAdapter.SelectCommand.Parameters.AddWithValue("caracteristica", dtExcel.Rows[i]["caracteristica"].ToString());                   
                    // Unlike Guardar, an empty estado gets no default here. Boolean.Parse throws
                    // on it and the whole import rolls back.
                    sqlDataAdapter.SelectCommand.Parameters.AddWithValue("estado", Boolean.Parse(dtExcel.Rows[i]["estado"].ToString()));
                    sqlDataAdapter.SelectCommand.ExecuteNonQuery();
                    sqlDataAdapter.SelectCommand.Parameters.Clear();
                    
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
                dtExcel.Dispose();
                o_AccesoDatos.Dispose();

            }
        }

        /// <summary>
        /// Reassigns references to characteristic groups from an Excel file with the columns
        /// idreferencia and idgrupocaracteristica, all in one transaction.
        /// </summary>
        public static bool ImportarReferenciasCaracteristica(string RutaArchivoExcel)
        {
            clsAccesoDatos o_AccesoDatos = new clsAccesoDatos();
            SqlConnection cnn = new SqlConnection();
            SqlDataAdapter sqlDataAdapter = new SqlDataAdapter();
            SqlTransaction tr = null;

            DataTable dtArchivoExcel = new DataTable();
            DataTable dtExcel = new DataTable();
            DataTable dtBdLocal = new DataTable();

            try
            {
                cnn.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                cnn.Open();
                tr = cnn.BeginTransaction();

                dtExcel = General.leerExcel(RutaArchivoExcel);
                if (dtExcel.Rows.Count == 0) return false;

                sqlDataAdapter.SelectCommand = new SqlCommand("", cnn, tr);
                string sqlQuery = "";

                for (int i = 0; i < dtExcel.Rows.Count; i++)
                {
                    // This is an update, not an insert. A row whose idreferencia matches no
                    // Referencias row changes nothing and does not fail the import.
                    sqlQuery = string.Format(@" Update Referencias
                                                    set idgrupocaracteristica=@idgrupocaracteristica
                                                    where IdReferencia=@idreferencia");
                    sqlDataAdapter.SelectCommand.CommandText = sqlQuery;
                    sqlDataAdapter.SelectCommand.Parameters.AddWithValue("idreferencia", dtExcel.Rows[i]["idreferencia"].ToString());
                    sqlDataAdapter.SelectCommand.Parameters.AddWithValue("idgrupocaracteristica", dtExcel.Rows[i]["idgrupocaracteristica"].ToString());
                    sqlDataAdapter.SelectCommand.ExecuteNonQuery();
                    sqlDataAdapter.SelectCommand.Parameters.Clear();

                }

                // The commit comes only after every update has run, so one failing row rolls back
                // all earlier reassignments.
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
                dtExcel.Dispose();
                o_AccesoDatos.Dispose();

            }
        }

    }
}
