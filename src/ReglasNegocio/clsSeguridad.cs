/*
 * Reads users and their permissions from the SQL Server tables Usuarios, GrupoPermisos and
 * GruposPermisosReportes, and returns each result as a DataTable. Overloads without a bd_Admin
 * argument send a parameterized query through clsAccesoDatos.EjecutarQry. The bd_Admin overloads
 * build their own SqlConnection and SqlDataAdapter, taking the "globalConexion" connection string
 * either from an external configuration file or from the application's own configuration. Every
 * method is static and keeps no shared state. Each call creates and releases its own data objects
 * in a finally block and rethrows any failure as a plain Exception.
 */
using SELRAZO.AccesoDatos;
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using System.Configuration;


namespace SELRAZO.ReglasNegocio
{
    /// <summary>
    /// With no access modifier the class is internal, so only this assembly can call these static
    /// methods.
    /// </summary>
    class clsSeguridad
    {

        #region Metodos publicos
        /// <summary>
        /// Esta funcion permite validar los permisos que tiene cada usuario con
        /// las taggs de los formularios
        /// </summary>
        /// <param name="Tag"></param>
        /// <param name="IdUsuario"></param>
        /// <returns></returns>
        public static DataTable ValidarPermisos(string Tag, string IdUsuario)
        {
            // A new data-access object per call, released in the finally block whether the query
            // succeeds or throws.
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable dtPermisos = new DataTable();

            try
            {
                // The user reaches permissions through their group: U.Grupo is matched to
                // GP.IdGrupo and then narrowed to the form tag. An unknown user, or a group with
                // no row for that tag, yields zero rows. Duplicate GrupoPermisos rows for the same
                // group and tag yield one row each.
                string vQuery = String.Format(@"select GP.IdGrupo, GP.Apertura, GP.Edicion, GP.Nuevo, GP.Editar, GP.Anular , GP.Navegacion, GP.Impresion, GP.modificadocmesanteriores from Usuarios U
                                                                    inner join GrupoPermisos GP
                                                                    on U.Grupo=GP.IdGrupo
                                                                    where U.IdUsuario=@idusuario 
                                                                    and GP.tag=@tag  ");

                // Values travel as SqlParameter objects instead of being spliced into the SQL
                // text, so quotes in IdUsuario or Tag cannot change the statement.
                dtPermisos = accesoDatos.EjecutarQry(vQuery,
                                                     new SqlParameter("idusuario", IdUsuario),
                                                     new SqlParameter("tag", Tag));

                return dtPermisos;
            }
            catch (Exception ex)
            {
                // The new Exception keeps the original message and the original's inner exception,
                // so callers catch Exception rather than SqlException.
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                // Runs on both the return and the throw path.
                accesoDatos.Dispose();
                dtPermisos.Dispose();
            }
        }

        /// <summary>
        /// Same query as the two-argument overload, but the connection string can come from a
        /// configuration file named by bd_Admin.
        /// </summary>
        public static DataTable ValidarPermisos(string Tag, string IdUsuario, string bd_Admin)
        {

            DataTable dtPermisos = new DataTable();
            SqlConnection vConexion = new SqlConnection();
            SqlDataAdapter vComaando = new SqlDataAdapter();

            try
            {
                // A null or empty bd_Admin falls back to the running application's configuration.
                if (!string.IsNullOrEmpty(bd_Admin))
                {
                    // bd_Admin is used as the path of a configuration file that is opened on its
                    // own. If that file has no "globalConexion" entry, the indexer returns null,
                    // the property access throws, and the catch below rethrows the error.
                    vConexion.ConnectionString = ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap { ExeConfigFilename = bd_Admin }, ConfigurationUserLevel.None).ConnectionStrings.ConnectionStrings["globalConexion"].ConnectionString;

                }
                else
                {
                    vConexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                }


                // The connection is opened before Fill, and Fill leaves an already-open connection
                // open, so the explicit Close in the finally block is what ends it.
                vConexion.Open();
                vComaando.SelectCommand = new SqlCommand();
                vComaando.SelectCommand.Connection = vConexion;

                vComaando.SelectCommand.CommandText = String.Format(@"select GP.IdGrupo, GP.Apertura, GP.Edicion, GP.Nuevo, GP.Editar, GP.Anular , GP.Navegacion, GP.Impresion, GP.modificadocmesanteriores from Usuarios U
                                                                                    inner join GrupoPermisos GP
                                                                                    on U.Grupo=GP.IdGrupo
                                                                                    where U.IdUsuario=@idusuario 
                                                                                    and GP.tag=@tag  ");


                // Parameter names match the @idusuario and @tag placeholders in the command text.
                vComaando.SelectCommand.Parameters.AddWithValue("idusuario", IdUsuario);
                vComaando.SelectCommand.Parameters.AddWithValue("tag", Tag);
                // Fill adds one DataRow per result row and creates the columns from the result
                // set.
                vComaando.Fill(dtPermisos);

                vComaando.SelectCommand.Parameters.Clear();

                return dtPermisos;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                // Disposes the adapter, then closes and disposes the connection, on success and on
                // error alike.
                vComaando.Dispose();
                vConexion.Close();
                vConexion.Dispose();
                dtPermisos.Dispose();
            }

        }


        /// <summary>
        /// With no tag filter this returns every GrupoPermisos row for the user's group: a group
        /// with rows for three tags gives three rows, one per tag.
        /// </summary>
        public static DataTable ValidarPermisos(string IdUsuario)
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable dtPermisos = new DataTable();

            try
            {
                string vQuery = String.Format(@"select GP.IdGrupo, GP.Apertura, GP.Edicion, GP.Nuevo, GP.Editar, GP.Anular , GP.Navegacion, GP.Impresion, GP.modificadocmesanteriores from Usuarios U
                                                                    inner join GrupoPermisos GP
                                                                    on U.Grupo=GP.IdGrupo
                                                                    where U.IdUsuario=@idusuario  ");

                dtPermisos = accesoDatos.EjecutarQry(vQuery,
                                                     new SqlParameter("idusuario", IdUsuario));

                return dtPermisos;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos.Dispose();
                dtPermisos.Dispose();
            }

        }

        /// <summary>
        /// Funcion que devuelve los datos de usuario y si existe realmente
        /// </summary>
        /// <param name="IdUsuario"></param>
        /// <param name="ClaveUsuario"></param>
        /// <returns></returns>
        public static DataTable ValidarUsuario(string IdUsuario, string ClaveUsuario)
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable dtDatosUsuario = new DataTable();
            

            try
            {
                // A row comes back only when IdUsuario and Contraseña both equal the given values
                // and Estado is 1. A wrong password, an unknown user and an inactive account all
                // give an empty table, so these cases cannot be told apart from the result.
                string vQuery = String.Format(@"select * 
                                                                    from Usuarios 
                                                                    where IdUsuario=@idusuario 
                                                                    AND Contraseña=@contrasenia 
                                                                    AND Estado=1");

                // The password is sent as the @contrasenia parameter and compared by the database
                // in the WHERE clause, not in this code.
                dtDatosUsuario = accesoDatos.EjecutarQry(vQuery,
                                                     new SqlParameter("idusuario", IdUsuario),
                                                     new SqlParameter("contrasenia", ClaveUsuario));

  
                return dtDatosUsuario;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos.Dispose();
                dtDatosUsuario.Dispose();
            }

        }

        /// <summary>
        /// Same lookup as the two-argument ValidarUsuario, with the connection string chosen by
        /// bd_Admin exactly as in the bd_Admin overload of ValidarPermisos.
        /// </summary>
        public static DataTable ValidarUsuario(string IdUsuario, string ClaveUsuario, string bd_Admin)
        {
            SqlConnection vConexion = new SqlConnection();
            SqlDataAdapter vComaando = new SqlDataAdapter();
            DataTable dtDatosUsuario = new DataTable();

            try
            {
                if (!string.IsNullOrEmpty(bd_Admin))
                {
                    // Uses the same lookup as in ValidarPermisos. A path to a missing file, or a
                    // file without "globalConexion", ends in the catch below.
                    vConexion.ConnectionString = ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap { ExeConfigFilename = bd_Admin }, ConfigurationUserLevel.None).ConnectionStrings.ConnectionStrings["globalConexion"].ConnectionString;

                }
                else
                {
                    vConexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                }
                // Opened explicitly, so Fill does not close it; the finally block closes it.
                vConexion.Open();
                vComaando.SelectCommand = new SqlCommand();
                vComaando.SelectCommand.Connection = vConexion;
                vComaando.SelectCommand.CommandText = String.Format(@"select * 
                                                                    from Usuarios 
                                                                    where IdUsuario=@idusuario 
                                                                    AND Contraseña=@contrasenia 
                                                                    AND Estado=1");

                vComaando.SelectCommand.Parameters.AddWithValue("idusuario", IdUsuario);
                vComaando.SelectCommand.Parameters.AddWithValue("contrasenia", ClaveUsuario);
                // Fills every Usuarios column because the query selects all of them.
                vComaando.Fill(dtDatosUsuario);
                vComaando.SelectCommand.Parameters.Clear();

                return dtDatosUsuario;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                vComaando.Dispose();
                vConexion.Close();
                vConexion.Dispose();
                dtDatosUsuario.Dispose();
            }

        }


        /// <summary>
        /// Funcion que devuelve los datos de usuario y si existe realmente
        /// </summary>
        /// <param name="IdUsuario"></param>
        /// <returns></returns>
        public static DataTable ValidarTipoUsuario(string IdUsuario)
        {
            // Looks up a user by identifier alone, with no password check.
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable dtDatosUsuario = new DataTable();


            try
            {
                // Unlike ValidarUsuario, this query has no Estado condition, so an inactive user's
                // row is still returned. An unknown IdUsuario gives an empty table.
                string vQuery = String.Format(@"select * 
                                                                from Usuarios 
                                                                where IdUsuario=@idusuario ");

                dtDatosUsuario = accesoDatos.EjecutarQry(vQuery,
                                                     new SqlParameter("idusuario", IdUsuario));


                return dtDatosUsuario;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos.Dispose();
                dtDatosUsuario.Dispose();
            }

        }

        /// <summary>
        /// Report permissions use their own group link: U.idgruporeporte rather than U.Grupo.
        /// </summary>
        public static DataTable ValidarPermisosReportes(string reporte, string IdUsuario)
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable dtPermisos = new DataTable();

            try
            {
                // The join goes from the user's report group to GruposPermisosReportes and keeps
                // only the row whose Reporte equals the given report name. Activo and
                // vermesesanteriores are returned as stored, and no filter is applied on their
                // values.
                string vQuery = String.Format(@"select GP.IdGrupo, GP.Reporte, GP.Activo, GP.vermesesanteriores from Usuarios U
                                                                                    inner join GruposPermisosReportes GP
                                                                                    on U.idgruporeporte= GP.IdGrupo
                                                                                    where U.IdUsuario=@idusuario 
                                                                                    and GP.Reporte=@reporte ");

                // A report name with no matching row for the user's report group gives zero rows.
                dtPermisos = accesoDatos.EjecutarQry(vQuery,
                                                     new SqlParameter("idusuario", IdUsuario),
                                                     new SqlParameter("reporte", reporte));

                return dtPermisos;
            }
            catch (Exception ex)
            {
                // Same rethrow as the other methods, keeping the message and the inner exception.
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                // Disposed in finally, so it runs after the return value has been computed and
                // also when the query throws.
                accesoDatos.Dispose();
                dtPermisos.Dispose();
            }
        }
        #endregion

    }
}
