/*
 * Reads and writes rows of the Departamentos table through clsAccesoDatos.EjecutarQry, passing
 * caller values as SqlParameter objects. Each static method creates its own clsAccesoDatos, runs
 * one SQL batch and returns the resulting DataTable or nothing. No state is shared between calls,
 * so the methods can be called in any order. The first, last, next and previous methods step
 * through rows ordered by IdDepartamento; the caller passes the current row's IdDepartamento back
 * as Codigo. Guardar saves a row with an update and then a conditional insert in one batch.
 */
using System;
using System.Data;
using SELRAZO.AccesoDatos;
using System.Data.SqlClient;

namespace SELRAZO.ReglasNegocio
{
    /// <summary>
    /// Holds only static methods, so it is used without creating an instance.
    /// </summary>
    class clsDepartamentos
    {
        /// <summary>
        /// Returns true when at least one row has this IdDepartamento, and false when the query
        /// returns no rows.
        /// </summary>
        public static bool ExisteDepartamento(string Codigo)
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            try
            {
                DataTable resultado = new DataTable();
                resultado = accesoDatos.EjecutarQry(string.Format(@"select IdDepartamento 
                                                             from Departamentos 
                                                             where IdDepartamento=@codigo "), new SqlParameter("codigo", Codigo));

                if (resultado.Rows.Count > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                // Every method rethrows in this way. The new exception is a plain Exception that
                // keeps the original message and inner exception, but not the original exception
                // object or its type, so callers cannot catch SqlException directly.
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                // Clearing the local reference here does not dispose the data-access object.
                accesoDatos = null;
            }
        }

        /// <summary>
        /// Returns all rows with four named columns, in no guaranteed order, since the query has no
        /// ORDER BY.
        /// </summary>
        public static DataTable Seleccionar()
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable Datos = new DataTable();
            try
            {
                Datos = accesoDatos.EjecutarQry(string.Format(@"select IdDepartamento, Departamento, IdPais, Estado
                                                             from Departamentos"));

                return Datos;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos = null;
                Datos.Dispose();
            }
        }

        /// <summary>
        /// ISNULL replaces a null IdPais with the literal in the query before comparing. Rows with
        /// no country therefore match only when paraidpais equals that literal.
        /// </summary>
        public static DataTable SeleccionarIdPais(string paraidpais)
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable Datos = new DataTable();
            try
            {
                Datos = accesoDatos.EjecutarQry(string.Format(@"select IdDepartamento, Departamento, IdPais, Estado
                                                             from Departamentos where ISNULL(idpais,'169')=@idpais"), new SqlParameter("idpais",paraidpais));

                return Datos;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos = null;
                Datos.Dispose();
            }
        }

        /// <summary>
        /// Returns the rows whose IdDepartamento equals Codigo, with the same columns as
        /// Seleccionar(); the table is empty when no row matches.
        /// </summary>
        public static DataTable Seleccionar(string Codigo)
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable Datos = new DataTable();
            try
            {
                Datos = accesoDatos.EjecutarQry(string.Format(@"select IdDepartamento, Departamento, IdPais, Estado
                                                             from Departamentos
                                                             where IdDepartamento=@codigo"), new SqlParameter("codigo", Codigo));

                return Datos;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos = null;
                Datos.Dispose();
            }
        }

        /// <summary>
        /// Unlike the filtered queries, this query and the navigation queries below use SELECT *,
        /// so the returned columns follow the table's definition.
        /// </summary>
        public static DataTable SeleccionarPrimerRegistro()
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable Datos = new DataTable();
            try
            {
                // Ascending order makes TOP 1 the lowest IdDepartamento.
                Datos = accesoDatos.EjecutarQry(string.Format(@"SELECT TOP 1 * from Departamentos order by IdDepartamento asc"));

                return Datos;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos = null;
                Datos.Dispose();
            }
        }

        /// <summary>
        /// Descending order makes TOP 1 the row with the highest IdDepartamento.
        /// </summary>
        public static DataTable SeleccionarUltimoRegistro()
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable Datos = new DataTable();
            try
            {
                Datos = accesoDatos.EjecutarQry(string.Format(@"SELECT TOP 1 * from Departamentos order by IdDepartamento desc"));

                return Datos;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos = null;
                Datos.Dispose();
            }
        }

        public static DataTable SeleccionarSiguienteRegistro(string Codigo)
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable Datos = new DataTable();
            try
            {
                // The next record is the row with the closest greater IdDepartamento. Ascending
                // order makes TOP 1 that row. The result is empty when Codigo is already the highest.
                Datos = accesoDatos.EjecutarQry(string.Format(@"SELECT TOP 1  * from Departamentos where IdDepartamento>@codigo order by IdDepartamento asc"), new SqlParameter("codigo", Codigo));

                return Datos;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos = null;
                Datos.Dispose();
            }
        }

        /// <summary>
        /// Mirrors SeleccionarSiguienteRegistro. It returns the row with the closest smaller
        /// IdDepartamento, or an empty table when Codigo is already the lowest.
        /// </summary>
        public static DataTable SeleccionarAnteriorRegistro(string Codigo)
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable Datos = new DataTable();
            try
            {
                // The order of IdDepartamento values depends on the column's SQL type. A Codigo
                // that has no row of its own still works, because the filter compares values and
                // does not look for an exact match.
                Datos = accesoDatos.EjecutarQry(string.Format(@"SELECT TOP 1 * from Departamentos where IdDepartamento<@codigo order by IdDepartamento desc"), new SqlParameter("codigo", Codigo));

                return Datos;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos = null;
                Datos.Dispose();
            }
        }

        /// <summary>
        /// Inserts the row, or updates it if it already exists, matching on the pair IdDepartamento
        /// and IdPais.
        /// </summary>
        public static void Guardar(string IdDepartamento, string Departamento, string IdPais, Boolean Estado)
        {
            
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            try
            {
                string stSql = "";
                // The update runs first and sets the name and status when the pair exists. The
                // insert's NOT EXISTS then finds that row and adds nothing. For example, saving
                // ("05", "Norte", "57", true) updates a row (05, 57) if there is one; otherwise it
                // inserts it. An existing row (05, 12) is not changed, because IdPais is part of
                // the match, so the insert is attempted.
                stSql = string.Format(@"update Departamentos
	                                    set Departamento=@departamento,
                                            Estado=@estado
	                                where IdDepartamento=@idepartamento AND IdPais=@idpais;
                                 
	                                insert into Departamentos(IdDepartamento, Departamento, IdPais, Estado)
	                                select @idepartamento, @departamento, @idpais, @estado 
                                    where NOT EXISTS(select IdDepartamento from Departamentos where IdDepartamento=@idepartamento AND IdPais=@idpais);");

                 // EjecutarQry is called only for its effect here; its returned DataTable is not
                 // used. Estado is passed as a Boolean parameter.
                 accesoDatos.EjecutarQry(stSql,
                     new SqlParameter("idepartamento", IdDepartamento),
                     new SqlParameter("departamento", Departamento),
                     new SqlParameter("idpais", IdPais),
                     new SqlParameter("estado", Estado)
                     );

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos = null;
            }
        }
    }
}
