/*
 * Queries and maintains the Unidades table, each static method creating its own clsAccesoDatos and
 * running one parameterized statement through EjecutarQry. ExisteUnidad and the Seleccionar
 * overloads read, and Guardar inserts or updates by IdUnidad. Deletion is split in two:
 * UnidadEliminable looks for any row in Referencias using the unit, and Eliminar removes the row
 * without that check, so the caller must ask UnidadEliminable first to keep the rule. Errors are
 * rethrown as a plain Exception carrying the original message and inner exception.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using SELRAZO.AccesoDatos;

namespace SELRAZO.ReglasNegocio
{
    /// <summary>
    /// Lo que el maestro de unidades de medida usa de la tabla Unidades: IdUnidad es la unidad que
    /// guardan las referencias y Codigo el código de la unidad ante la DIAN.
    /// </summary>
    partial class clsUnidades
    {
        public static bool ExisteUnidad(string IdUnidad)
        {
            clsAccesoDatos DatosConsulta = new clsAccesoDatos();
            DataTable DatosUnidad = new DataTable();
            try
            {
                DatosUnidad = DatosConsulta.EjecutarQry(@"select IdUnidad from Unidades where IdUnidad=@idunidad",
                                                new SqlParameter("idunidad", IdUnidad));
                // IdUnidad is matched exactly, and any matching row gives true.
                return DatosUnidad.Rows.Count > 0;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                DatosConsulta = null;
                DatosUnidad.Dispose();
            }
        }

        public static DataTable Seleccionar()
        {
            clsAccesoDatos DatosConsulta = new clsAccesoDatos();
            try
            {
                // There is no ORDER BY, so rows come in whatever order the server returns and a
                // caller needing a sorted list must sort it.
                return DatosConsulta.EjecutarQry(@"select IdUnidad, Unidad, Codigo from Unidades");
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                DatosConsulta = null;
            }
        }

        public static DataTable Seleccionar(string IdUnidad)
        {
            clsAccesoDatos DatosConsulta = new clsAccesoDatos();
            try
            {
                // These are the same three columns as the full list, filtered to one IdUnidad; an
                // unknown id gives an empty table.
                return DatosConsulta.EjecutarQry(@"select IdUnidad, Unidad, Codigo from Unidades where IdUnidad=@idunidad",
                                                new SqlParameter("idunidad", IdUnidad));
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                DatosConsulta = null;
            }
        }

        //Una unidad que usan las referencias no se puede borrar
        public static bool UnidadEliminable(string IdUnidad)
        {
            clsAccesoDatos DatosConsulta = new clsAccesoDatos();
            DataTable DatosUnidad = new DataTable();
            try
            {
                // TOP 1 is enough because a single referencing item already forbids the delete.
                DatosUnidad = DatosConsulta.EjecutarQry(@"select TOP 1 IdReferencia from Referencias where IdUnidad=@idunidad",
                                                new SqlParameter("idunidad", IdUnidad));
                // True only when no row of Referencias carries this IdUnidad.
                return DatosUnidad.Rows.Count == 0;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                DatosConsulta = null;
                DatosUnidad.Dispose();
            }
        }

        public static void Eliminar(string IdUnidad)
        {
            clsAccesoDatos DatosConsulta = new clsAccesoDatos();
            try
            {
                // The delete is unconditional; an id with no row deletes nothing and raises no
                // error.
                DatosConsulta.EjecutarQry(@"delete from Unidades where IdUnidad=@idunidad", new SqlParameter("idunidad", IdUnidad));
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                DatosConsulta = null;
            }
        }

        public static bool Guardar(string IdUnidad, string Unidad, string Codigo)
        {
            clsAccesoDatos DatosConsulta = new clsAccesoDatos();
            try
            {
                // This is the same update-then-insert batch as the invoice texts. An existing
                // IdUnidad gets Unidad and Codigo overwritten, a new one is inserted, and NOT
                // EXISTS keeps the insert from running after an update.
                DatosConsulta.EjecutarQry(@"update Unidades
	                                    set Unidad=@unidad,
                                            Codigo=@codigo
	                                where IdUnidad=@idunidad;

	                                insert into Unidades(IdUnidad, Unidad, Codigo)
	                                select @idunidad, @unidad, @codigo
                                    where NOT EXISTS(select IdUnidad from Unidades where IdUnidad=@idunidad);",
                    new SqlParameter("idunidad", IdUnidad),
                    new SqlParameter("unidad", Unidad),
                    new SqlParameter("codigo", Codigo));
                // True whenever the method returns; failures arrive as exceptions.
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                DatosConsulta = null;
            }
        }
    }
}
