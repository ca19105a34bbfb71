/*
 * Reads and writes user groups in the GrupoUsuarios table for a record browser that can load the
 * whole list, one group, or the first, last, next or previous group by IdGrupo order. Each method
 * opens its own clsAccesoDatos and runs a single SQL batch through EjecutarQry, either as text
 * with quoted literals escaped by TextoSql or with SqlParameter values. Saving a group seeds its
 * GrupoPermisos rows from the permissions of group '1' before it upserts the group row. Every
 * failure is rethrown as a plain Exception with the original message and inner exception.
 */
using System;
using System.Linq;
using System.Data;
using SELRAZO.AccesoDatos;
using System.Data.SqlClient;


namespace SELRAZO.ReglasNegocio
{
    class clsGrupoUsuario
    {
        #region Funciones y Procedimientos Publicos

        /// <summary>
        /// Returns true when at least one GrupoUsuarios row has exactly this IdGrupo. A null code
        /// is sent as an empty literal, so it matches only a row whose IdGrupo is ''.
        /// </summary>
        public static bool ExisteGrupoUsuario(string Codigo)
        {

            clsAccesoDatos AccesoDatos = new clsAccesoDatos();
            DataTable Tabla = new DataTable();

            try
            {
                // TextoSql doubles any single quote so the code stays inside the '{0}' literal.
                Tabla = AccesoDatos.EjecutarQry(string.Format(
                                                    @"SELECT IdGrupo 
                                                            FROM GrupoUsuarios
                                                            WHERE IdGrupo='{0}' ", TextoSql(Codigo)));


                if (Tabla.Rows.Count > 0)
                    return true;

                return false;
            }
            catch (Exception ex)
            {
                // Only the message and inner exception are carried over, so callers see a plain
                // Exception rather than the original exception type.
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                AccesoDatos = null;
                Tabla.Dispose();
            }
        }

        /// <summary>
        /// Returns every group with the four columns the editor uses, in no ORDER BY order.
        /// </summary>
        public static DataTable Seleccionar()
        {

            clsAccesoDatos AccesoDatos = new clsAccesoDatos();
            DataTable Tabla = new DataTable();

            try
            {

                Tabla = AccesoDatos.EjecutarQry(string.Format(
                                                @"SELECT IdGrupo, Descripcion, Estado, CambiarFechaActual
                                                             FROM GrupoUsuarios"));
                return Tabla;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                AccesoDatos = null;
                Tabla.Dispose();
            }

        }

        /// <summary>
        /// Same columns as the parameterless overload, limited to the one IdGrupo; an unknown code
        /// gives an empty table.
        /// </summary>
        public static DataTable Seleccionar(string Codigo)
        {

            clsAccesoDatos AccesoDatos = new clsAccesoDatos();
            DataTable Tabla = new DataTable();

            try
            {

                Tabla = AccesoDatos.EjecutarQry(string.Format(
                                                @"SELECT IdGrupo, Descripcion, Estado, CambiarFechaActual
                                                             FROM GrupoUsuarios
                                                            WHERE IdGrupo='{0}'", TextoSql(Codigo)));
                return Tabla;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                AccesoDatos = null;
                Tabla.Dispose();
            }

        }

        /// <summary>
        /// Returns all columns of the group with the lowest IdGrupo, or zero rows when the table is
        /// empty.
        /// </summary>
        public static DataTable SeleccionarPrimerRegistro()
        {

            clsAccesoDatos AccesoDatos = new clsAccesoDatos();
            DataTable Tabla = new DataTable();

            try
            {

                Tabla = AccesoDatos.EjecutarQry(string.Format(@"SELECT TOP 1 * FROM GrupoUsuarios ORDER BY IdGrupo ASC"));
                return Tabla;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                AccesoDatos = null;
                Tabla.Dispose();
            }

        }

        /// <summary>
        /// Mirror of SeleccionarPrimerRegistro, sorted descending to get the highest IdGrupo.
        /// </summary>
        public static DataTable SeleccionarUltimoRegistro()
        {

            clsAccesoDatos AccesoDatos = new clsAccesoDatos();
            DataTable Tabla = new DataTable();

            try
            {

                Tabla = AccesoDatos.EjecutarQry(string.Format(@"SELECT TOP 1 * FROM GrupoUsuarios ORDER BY IdGrupo DESC"));
                return Tabla;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                AccesoDatos = null;
                Tabla.Dispose();
            }

        }

        /// <summary>
        /// Steps forward from the current code: the lowest IdGrupo strictly greater than Codigo.
        /// Past the last group the result has zero rows, which tells the caller there is no next
        /// record.
        /// </summary>
        public static DataTable SeleccionarSiguienteRegistro(string Codigo)
        {

            clsAccesoDatos AccesoDatos = new clsAccesoDatos();
            DataTable Tabla = new DataTable();

            try
            {

                Tabla = AccesoDatos.EjecutarQry(string.Format(@"SELECT TOP 1 * FROM GrupoUsuarios WHERE IdGrupo>'{0}' ORDER BY IdGrupo ASC", TextoSql(Codigo)));
                return Tabla;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                AccesoDatos = null;
                Tabla.Dispose();
            }

        }

        /// <summary>
        /// Steps backward: the highest IdGrupo strictly less than Codigo, with zero rows before the
        /// first group.
        /// </summary>
        public static DataTable SeleccionarAnteriorRegistro(string Codigo)
        {

            clsAccesoDatos AccesoDatos = new clsAccesoDatos();
            DataTable Tabla = new DataTable();

            try
            {

                Tabla = AccesoDatos.EjecutarQry(string.Format(@"SELECT TOP 1 * FROM GrupoUsuarios WHERE IdGrupo<'{0}' ORDER BY IdGrupo DESC", TextoSql(Codigo)));
                return Tabla;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                AccesoDatos = null;
                Tabla.Dispose();
            }

        }

         
        /// <summary>
        /// Creates or updates a group and returns true whenever both batches run; any error is
        /// rethrown instead of returning false.
        /// </summary>
        public static Boolean Guardar(string Codigo, string Descripcion, Boolean Estado, bool CambiarFechaActual)
        {

            clsAccesoDatos AccesoDatos = new clsAccesoDatos();

            try
            {
                string Text = "";
                // This must run before the upsert below: NOT EXISTS only holds while the group is
                // still missing from GrupoUsuarios, so permissions are copied from group '1' only
                // when the group is new, with every flag set to 0. Run after the insert, it would
                // copy nothing.
                Text = string.Format
                (@"insert into GrupoPermisos(IdGrupo,Formulario,Tag,Apertura,Edicion,Navegacion,Impresion, modificadocmesanteriores)
                                        select @idgrupo as IdGrupo, Formulario, Tag, 0 as Apertura,0 as Edicion,0 as Navegacion,0 as Impresion, 0 AS modificadocmesanteriores
                                        from GrupoPermisos 
                                        where IdGrupo='1' and NOT EXISTS(select IdGrupo from GrupoUsuarios where IdGrupo=@idgrupo); ");
                // A null Codigo is sent as an empty string here, while the upsert below passes
                // Codigo unchanged.
                AccesoDatos.EjecutarQry(Text,
                new SqlParameter("idgrupo", (object)Codigo ?? ""));



                // Upsert in one batch: the UPDATE changes an existing row, and the INSERT adds one
                // only when no row with that IdGrupo exists yet.
                Text = string.Format(
                @"update GrupoUsuarios
	                                    set Descripcion=@descripcion,
                                            Estado=@estado,
                                            CambiarFechaActual=@cambiarfechaactual
                                          
	                                where IdGrupo=@idgrupo;
                                
	                                insert into GrupoUsuarios(IdGrupo, Descripcion, Estado, CambiarFechaActual)
	                                                  select @idgrupo, @descripcion, @estado, @cambiarfechaactual 
                                    where  NOT EXISTS(select IdGrupo from GrupoUsuarios where IdGrupo=@idgrupo); ");

                AccesoDatos.EjecutarQry(Text,
                new SqlParameter("idgrupo", Codigo),
                new SqlParameter("descripcion", Descripcion),
                new SqlParameter("estado", Estado),
                new SqlParameter("cambiarfechaactual", CambiarFechaActual));


                return true;
            }

            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                AccesoDatos = null;
            }
        }

        #endregion

        #region Funciones y Procedimientos Privados

        /// <summary>
        /// Escapes text for a single-quoted SQL literal: O'Brien becomes O''Brien, and null becomes
        /// "".
        /// </summary>
        private static string TextoSql(string valor)
        {
            return valor == null ? "" : valor.Replace("'", "''");
        }

        #endregion
    }
}
