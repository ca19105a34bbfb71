/*
 * Maintains report groups in GruposReportes, covering an existence check, listing, lookup by code
 * and first, last, next and previous navigation ordered by IdGrupo. Each read creates its own
 * clsAccesoDatos and returns a DataTable from a parameterized query. Guardar creates or updates a
 * group, and only for a new group it seeds permissions by copying the report list of group '1' as
 * inactive. GuardarPermisoAdmin registers a report in Reportes when needed and then grants it
 * fully to the given group.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using SELRAZO.AccesoDatos;

namespace SELRAZO.ReglasNegocio
{
    class clsGrupoResportes
    {
        /// <summary>
        /// Returns true when at least one GruposReportes row has this IdGrupo. The query selects
        /// only the key.
        /// </summary>
        public static bool ExisteGrupoReportes(string Codigo)
        {
            clsAccesoDatos o_AccesoDatos = new clsAccesoDatos();
            DataTable dtConsulta = new DataTable();

            try
            {
                dtConsulta = o_AccesoDatos.EjecutarQry(string.Format(@"SELECT IdGrupo 
                                                            FROM GruposReportes
                                                            WHERE IdGrupo=@idgrupo "), new SqlParameter("idgrupo", Codigo));
                if (dtConsulta.Rows.Count > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                // Failures are rethrown as a plain Exception with the original message and inner
                // exception.
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                o_AccesoDatos = null;
                dtConsulta.Dispose();
            }
        }

        /// <summary>
        /// Returns every group with its description and state, unfiltered and without an ORDER BY.
        /// </summary>
        public static DataTable Seleccionar()
        {
            clsAccesoDatos o_AccesoDatos = new clsAccesoDatos();
            DataTable dtConsulta = new DataTable();

            try
            {
                dtConsulta = o_AccesoDatos.EjecutarQry(string.Format(@"SELECT IdGrupo, Descripcion, Estado
                                                             FROM GruposReportes"));

                return dtConsulta;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                o_AccesoDatos = null;
                dtConsulta.Dispose();
            }
        }

        /// <summary>
        /// Yields zero or one row, depending on whether the code exists.
        /// </summary>
        public static DataTable Seleccionar(string Codigo)
        {
            clsAccesoDatos o_AccesoDatos = new clsAccesoDatos();
            DataTable dtConsulta = new DataTable();

            try
            {
                dtConsulta = o_AccesoDatos.EjecutarQry(string.Format(@"SELECT IdGrupo, Descripcion, Estado
                                                             FROM GruposReportes
                                                            WHERE IdGrupo=@idgrupo "), new SqlParameter("idgrupo", Codigo));

                return dtConsulta;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                o_AccesoDatos = null;
                dtConsulta.Dispose();
            }
        }

        /// <summary>
        /// Ordered by IdGrupo, so the row returned is the one with the lowest IdGrupo.
        /// </summary>
        public static DataTable SeleccionarPrimerRegistro()
        {
            clsAccesoDatos o_AccesoDatos = new clsAccesoDatos();
            DataTable dtConsulta = new DataTable();

            try
            {
                dtConsulta = o_AccesoDatos.EjecutarQry(string.Format(@"SELECT TOP 1 * FROM GruposReportes ORDER BY IdGrupo"));

                return dtConsulta;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                o_AccesoDatos = null;
                dtConsulta.Dispose();
            }
        }

        /// <summary>
        /// Ordering by IdGrupo descending makes the single row the group with the highest IdGrupo.
        /// An empty table means there are no groups.
        /// </summary>
        public static DataTable SeleccionarUltimoRegistro()
        {
            clsAccesoDatos o_AccesoDatos = new clsAccesoDatos();
            DataTable dtConsulta = new DataTable();

            try
            {
                dtConsulta = o_AccesoDatos.EjecutarQry(string.Format(@"SELECT TOP 1 * FROM GruposReportes ORDER BY IdGrupo DESC"));

                return dtConsulta;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                o_AccesoDatos = null;
                dtConsulta.Dispose();
            }
        }

        /// <summary>
        /// Returns an empty table at the last group; ordering ascending picks the nearest higher
        /// IdGrupo.
        /// </summary>
        public static DataTable SeleccionarSiguienteRegistro(string Codigo)
        {
            clsAccesoDatos o_AccesoDatos = new clsAccesoDatos();
            DataTable dtConsulta = new DataTable();

            try
            {
                dtConsulta = o_AccesoDatos.EjecutarQry(string.Format(@"SELECT TOP 1 * FROM GruposReportes WHERE IdGrupo > @idgrupo ORDER BY IdGrupo"), new SqlParameter("idgrupo", Codigo));

                return dtConsulta;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                o_AccesoDatos = null;
                dtConsulta.Dispose();
            }
        }

        /// <summary>
        /// This mirrors SeleccionarSiguienteRegistro. It returns an empty table at the first group,
        /// and ordering descending picks the nearest lower IdGrupo.
        /// </summary>
        public static DataTable SeleccionarAnteriorRegistro(string Codigo)
        {
            clsAccesoDatos o_AccesoDatos = new clsAccesoDatos();
            DataTable dtConsulta = new DataTable();

            try
            {
                dtConsulta = o_AccesoDatos.EjecutarQry(string.Format(@"SELECT TOP 1 * FROM GruposReportes WHERE IdGrupo < @idgrupo ORDER BY IdGrupo DESC"), new SqlParameter("idgrupo", Codigo));

                return dtConsulta;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                o_AccesoDatos = null;
                dtConsulta.Dispose();
            }
        }

        /// <summary>
        /// Upserts the group header. For a code not seen before, it also gives the group one
        /// permission row per report that group '1' holds.
        /// </summary>
        public static bool Guardar(string Codigo, string Descripcion, bool Estado)
        {
            clsAccesoDatos o_AccesoDatos = new clsAccesoDatos();

            try
            {

                #region Se inserta en la tabla GrupoPermisosReportes el nuevo grupo con todos los Permisos prefabricados del grupo 
                // This must run before the upsert below. Once the group row exists, NOT EXISTS
                // becomes false and nothing would be copied. Copied rows get Activo 0 and no
                // vermesesanteriores value, so a new group starts with every report of group '1'
                // listed but disabled. Saving an existing group again copies nothing.
                string strQry = string.Format(@"INSERT INTO GruposPermisosReportes (IdGrupo, Reporte, Activo)
                                                        SELECT @idgrupo AS IdGrupo, Reporte, 0 AS Activo
                                                        FROM GruposPermisosReportes 
                                                        WHERE IdGrupo = '1'
                                                          AND NOT EXISTS (
                                                            select IdGrupo from GruposReportes where IdGrupo=@idgrupo);");
                o_AccesoDatos.EjecutarQry(strQry, new SqlParameter("idgrupo", Codigo));

                #endregion

                // IF EXISTS chooses between the update and the insert, so the same call both
                // creates and edits a group.
                o_AccesoDatos.EjecutarQry(string.Format(@"IF EXISTS(select IdGrupo from GruposReportes where IdGrupo=@idgrupo)
                                                        update GruposReportes
	                                                        set Descripcion=@descripcion,
                                                                Estado=@estado                                            
	                                                    where IdGrupo=@idgrupo 
                                                       else
	                                                    insert into GruposReportes(IdGrupo, Descripcion, Estado)
	                                                    values( @idgrupo, @descripcion, @estado)"), new SqlParameter("idgrupo", Codigo), new SqlParameter("descripcion", Descripcion), new SqlParameter("estado", Estado));

                

                // On success the result is always true. Failures surface as exceptions instead.
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                o_AccesoDatos = null;
            }
        }

        /// <summary>
        /// Makes sure the report exists in Reportes, then sets Activo and vermesesanteriores to
        /// true for this group and report, creating or updating each row as needed.
        /// </summary>
        public static bool GuardarPermisoAdmin(string pgrupo, string pnombrereporte)
        {
            clsAccesoDatos o_AccesoDatos = new clsAccesoDatos();

            try
            {


                // A new report gets the next id after the current maximum. For example, the
                // highest id 7 gives 8, and an empty Reportes gives 1 because ISNULL turns the
                // missing maximum into 0. The description is the report name itself and
                // nombrepadre is NULL. For an existing report, only the description is overwritten
                // with the name.
                o_AccesoDatos.EjecutarQry(@"
            IF NOT EXISTS (SELECT 1 FROM Reportes WHERE nombrereporte = @nombrereporte)
            BEGIN
                INSERT INTO Reportes (id, nombrereporte, descripcion, nombrepadre)
                VALUES ((SELECT ISNULL(MAX(id), 0) + 1 FROM Reportes), @nombrereporte, @descripcion, NULL)
            END
            ELSE
            BEGIN
                UPDATE Reportes
                SET descripcion = @descripcion
                WHERE nombrereporte = @nombrereporte
            END",
                    new SqlParameter("nombrereporte", pnombrereporte),
                    new SqlParameter("descripcion", pnombrereporte)
                );

                // The key is IdGrupo plus Reporte, so calling this twice for the same pair updates
                // the one row instead of inserting a second.
                o_AccesoDatos.EjecutarQry(@"
            IF NOT EXISTS (SELECT 1 FROM GruposPermisosReportes WHERE IdGrupo = @idgrupo AND Reporte = @reporte)
            BEGIN
                INSERT INTO GruposPermisosReportes (IdGrupo, Reporte, Activo, vermesesanteriores)
                VALUES (@idgrupo, @reporte, @activo, @vermesesanteriores)
            END
            ELSE
            BEGIN
                UPDATE GruposPermisosReportes
                SET Activo = @activo, vermesesanteriores = @vermesesanteriores
                WHERE IdGrupo = @idgrupo AND Reporte = @reporte
            END",
                    new SqlParameter("idgrupo", pgrupo),
                    new SqlParameter("reporte", pnombrereporte),
                    new SqlParameter("activo", true),
                    new SqlParameter("vermesesanteriores", true)
                );



                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                o_AccesoDatos = null;
            }
        }

    }
}
