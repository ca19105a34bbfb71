/*
 * Reads and writes the per-group form permissions kept in the GrupoPermisos table. Seleccionar
 * builds a group's effective list by filling the group's own rows with group '1' rows for any Tag
 * the group lacks. Guardar replaces a group's rows with the rows of a DataTable inside one
 * transaction, and reads the columns that Seleccionar returns. GuardarPermisoAdmin keeps group 1's
 * row for a form Tag up to date with one batched update-then-insert statement.
 */
using System;
using System.Linq;
using SELRAZO.ReglasNegocio;
using System.Data;

namespace SELRAZO.ReglasNegocio
{
    class clsGrupoPermisos
    {
        /// <summary>
        /// Returns the permissions for group Codigo, sorted by Formulario. The first SELECT takes
        /// the group's own rows. The second takes group '1' rows whose Tag the group has none of,
        /// and relabels them with Codigo as IdGrupo. Example: group 5 has Tag A and group 1 has A
        /// and B; the result is A with group 5's flags and B with group 1's flags, both with
        /// IdGrupo 5. When Codigo is '1' the second branch adds nothing.
        /// </summary>
        public static DataTable Seleccionar(String Codigo)
        {
            SELRAZO.AccesoDatos.clsAccesoDatos ADatos = new SELRAZO.AccesoDatos.clsAccesoDatos();
            DataTable dtGrupoPermisos = new DataTable();

            try
            {
                //Enviar Parametros
                dtGrupoPermisos = ADatos.EjecutarQry("select @idgrupo AS IdGrupo, Formulario, Categoria, Tag, Apertura, Edicion, Navegacion, Impresion, modificadocmesanteriores, Editar, Nuevo, Anular \r\n                                                             from GrupoPermisos \r\n                                                             where IdGrupo=@idgrupo\r\n                                                             UNION\r\n                                                             select @idgrupo AS IdGrupo, Formulario, Categoria,  Tag, Apertura, Edicion, Navegacion, Impresion, modificadocmesanteriores, Editar, Nuevo, Anular  \r\n                                                             from GrupoPermisos \r\n                                                             where IdGrupo='1'\r\n\t                                                            AND Tag NOT IN(select Tag from GrupoPermisos where IdGrupo=@idgrupo)  \r\n                                                             order by Formulario"
                                                                    , new System.Data.SqlClient.SqlParameter("idgrupo", Codigo));
                return dtGrupoPermisos;
            }
            catch (Exception ex)
            {
                // Rethrows with the original message and inner exception, so callers get a plain
                // Exception rather than the original exception type.
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                ADatos.Dispose();
                dtGrupoPermisos.Dispose();
            }
        }

        /// <summary>
        /// Deletes every GrupoPermisos row of IdGrupo and inserts one row per DataTable row, all in
        /// a single transaction. Returns true on success and throws on any failure. A null table
        /// deletes nothing and commits an empty transaction. An empty table leaves the group with
        /// no rows. The data adapter is used only to hold its SelectCommand, which runs each
        /// statement through ExecuteNonQuery.
        /// </summary>
        public static Boolean Guardar(String IdGrupo, DataTable dtGrupoPermisos)
        {
            System.Data.SqlClient.SqlConnection sqlcon = new System.Data.SqlClient.SqlConnection();
            System.Data.SqlClient.SqlDataAdapter sqlcmd = new System.Data.SqlClient.SqlDataAdapter();
            System.Data.SqlClient.SqlTransaction stran = null;

            try
            {
                sqlcon.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                sqlcon.Open();
                stran = sqlcon.BeginTransaction();

                sqlcmd.SelectCommand = new System.Data.SqlClient.SqlCommand();                
                sqlcmd.SelectCommand.Connection = sqlcon;                
                // SqlClient refuses to run a command on a connection that has an open transaction
                // unless the command is given that transaction.
                sqlcmd.SelectCommand.Transaction = stran;
                if (dtGrupoPermisos != null)
                {
                    //Eliminar Detalle Anterior
                    String sqlDelete = "";
                    sqlDelete = "delete from GrupoPermisos where Idgrupo=@idgrupo";
                    sqlcmd.SelectCommand.CommandText = sqlDelete;
                    sqlcmd.SelectCommand.Parameters.AddWithValue("idgrupo", IdGrupo);
                    sqlcmd.SelectCommand.ExecuteNonQuery();
                    // The parameters are cleared so the insert loop can add "idgrupo" again
                    // without a duplicate name.
                    sqlcmd.SelectCommand.Parameters.Clear();
                    
                    //Grabar Detalle
                    for (int i = 0; i < dtGrupoPermisos.Rows.Count; i++)
                    {                    
                        sqlDelete = string.Format("insert into GrupoPermisos (IdGrupo,Formulario,Tag,Apertura,Edicion, Nuevo, Editar, Anular, Navegacion,Impresion, modificadocmesanteriores, Categoria)\r\n                                                            values (@idgrupo, @formulario, @tag, @apertura, @edicion, @nuevo, @editar, @anular, @navegacion, @impresion, @modificadocmesanteriores, @categoria)");
                        sqlcmd.SelectCommand.CommandText = sqlDelete;
                        sqlcmd.SelectCommand.Parameters.AddWithValue("idgrupo", IdGrupo);
                        sqlcmd.SelectCommand.Parameters.AddWithValue("formulario", dtGrupoPermisos.Rows[i]["Formulario"].ToString());
                        sqlcmd.SelectCommand.Parameters.AddWithValue("tag", dtGrupoPermisos.Rows[i]["Tag"].ToString());
                        // Boolean.Parse accepts only "True" or "False" text, in any case. A DBNull
                        // value becomes "" and throws FormatException, which rolls back the delete
                        // as well.
                        sqlcmd.SelectCommand.Parameters.AddWithValue("apertura", Boolean.Parse(dtGrupoPermisos.Rows[i]["Apertura"].ToString()));
                        sqlcmd.SelectCommand.Parameters.AddWithValue("edicion", Boolean.Parse(dtGrupoPermisos.Rows[i]["Edicion"].ToString()));
                        // Nuevo, Editar and Anular are the only flags where an empty value, such
                        // as DBNull, is stored as False. Every other flag must hold a real
                        // boolean.
                        sqlcmd.SelectCommand.Parameters.AddWithValue("nuevo", Boolean.Parse(dtGrupoPermisos.Rows[i]["Nuevo"].ToString() == "" ? "False" : dtGrupoPermisos.Rows[i]["Nuevo"].ToString()));
                        sqlcmd.SelectCommand.Parameters.AddWithValue("editar", Boolean.Parse(dtGrupoPermisos.Rows[i]["Editar"].ToString() == "" ? "False" : dtGrupoPermisos.Rows[i]["Editar"].ToString()));
                        sqlcmd.SelectCommand.Parameters.AddWithValue("anular", Boolean.Parse(dtGrupoPermisos.Rows[i]["Anular"].ToString() == "" ? "False" : dtGrupoPermisos.Rows[i]["Anular"].ToString()));
                        sqlcmd.SelectCommand.Parameters.AddWithValue("navegacion", Boolean.Parse(dtGrupoPermisos.Rows[i]["Navegacion"].ToString()));
                        sqlcmd.SelectCommand.Parameters.AddWithValue("impresion", Boolean.Parse(dtGrupoPermisos.Rows[i]["Impresion"].ToString()));
                        // DataColumnCollection matches names without regard to case, so this name
                        // finds the lowercase "modificadocmesanteriores" column that Seleccionar
                        // returns.
                        sqlcmd.SelectCommand.Parameters.AddWithValue("modificadocmesanteriores", Boolean.Parse(dtGrupoPermisos.Rows[i]["ModificaDocMesAnteriores"].ToString()));
                        sqlcmd.SelectCommand.Parameters.AddWithValue("categoria", dtGrupoPermisos.Rows[i]["Categoria"].ToString());
                        sqlcmd.SelectCommand.ExecuteNonQuery();
                        // Each row's parameters are cleared before the next insert adds the same
                        // names again.
                        sqlcmd.SelectCommand.Parameters.Clear();
                    }
                }
                // The commit happens only after every insert has succeeded, so a partial save
                // never replaces the old rows.
                stran.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // stran is still null if Open or BeginTransaction failed, and then there is
                // nothing to roll back.
                if (stran != null) stran.Rollback();
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                if (sqlcon.State == ConnectionState.Open) sqlcon.Close();
                sqlcon.Dispose();
                sqlcmd.Dispose();
            }
        }

        /// <summary>
        /// Sends two statements in one batch. The first renames the Formulario of group 1's row for
        /// pTag. The second inserts a row for pgrupo with every flag true and an empty Categoria,
        /// but only when group 1 has no row for pTag. Example with pgrupo "1": on the first call
        /// for a new tag the update changes no rows and the insert creates the row; a later call
        /// with a new name only renames it. Returns true, or throws on failure.
        /// </summary>
        public static bool GuardarPermisoAdmin(string pgrupo, string pnombreformulario, string pTag)
        {
            SELRAZO.AccesoDatos.clsAccesoDatos ADatos = new SELRAZO.AccesoDatos.clsAccesoDatos();
            String strsql;

            try
            {
                strsql =" update grupopermisos\r\n                                                    set formulario=@formulario \r\n                                                    where idgrupo=1 AND tag=@tag ;\r\n                                                    \r\n                                                      insert into grupopermisos(idgrupo, formulario, tag, apertura, edicion, navegacion, impresion, modificadocmesanteriores, editar, nuevo, anular, categoria)\r\n                                                      select @idgrupo, @formulario, @tag, @apertura, @edicion, @navegacion, @impresion, @modificadocmesanteriores, @editar, @nuevo, @anular, @categoria\r\n                                                      where NOT EXISTS(select idgrupo from grupopermisos where idgrupo=1 AND tag=@tag );";

                ADatos.EjecutarQry(strsql,
                                                    new System.Data.SqlClient.SqlParameter("idgrupo", pgrupo),
                                                    new System.Data.SqlClient.SqlParameter("formulario", pnombreformulario),
                                                    new System.Data.SqlClient.SqlParameter("tag", pTag),
                                                    new System.Data.SqlClient.SqlParameter("apertura", true),
                                                    new System.Data.SqlClient.SqlParameter("edicion", true),
                                                    new System.Data.SqlClient.SqlParameter("navegacion", true),
                                                    new System.Data.SqlClient.SqlParameter("impresion", true),
                                                    new System.Data.SqlClient.SqlParameter("modificadocmesanteriores", true),
                                                    new System.Data.SqlClient.SqlParameter("editar", true),
                                                    new System.Data.SqlClient.SqlParameter("nuevo", true),
                                                    new System.Data.SqlClient.SqlParameter("anular", true),
                                                    new System.Data.SqlClient.SqlParameter("categoria", "")

                                                    );
                return true;
            }
            catch(Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                ADatos = null;
            }


        }
    }
}
