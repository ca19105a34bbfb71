/*
 * Reads and maintains the MotivosAnulacion table by code: an existence check, a list of all
 * reasons, a list of only the active ones, a lookup of one code, an upsert and a delete. Each
 * method creates its own clsAccesoDatos and runs one parameterized statement through EjecutarQry.
 * Any failure is rethrown as a plain Exception that carries the original message and inner
 * exception. The methods share no state, so they can be called in any order.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using SELRAZO.AccesoDatos;

namespace SELRAZO.ReglasNegocio
{
    /// <summary>
    /// Motivos por los que se anula un producto de una cuenta (tabla MotivosAnulacion), por código.
    /// </summary>
    class clsMotivosAnulacion
    {
        /// <summary>
        /// Returns true when at least one row has the given code, and false when none does; a
        /// missing code does not throw.
        /// </summary>
        public static bool Existe(string Codigo)
        {
            clsAccesoDatos DatosConsulta = new clsAccesoDatos();
            DataTable DatosMotivo = new DataTable();
            try
            {
                DatosMotivo = DatosConsulta.EjecutarQry(@"select Codigo from MotivosAnulacion where Codigo=@codigo",
                                                new SqlParameter("codigo", Codigo));
                return DatosMotivo.Rows.Count > 0;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                DatosConsulta = null;
                // The result was already computed from Rows.Count before finally runs, so
                // disposing the table here cannot change the returned value.
                DatosMotivo.Dispose();
            }
        }

        //Todos los motivos
        public static DataTable Seleccionar()
        {
            clsAccesoDatos DatosConsulta = new clsAccesoDatos();
            try
            {
                return DatosConsulta.EjecutarQry(@"select Codigo, Descripcion, Estado from MotivosAnulacion");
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

        //Motivos que se pueden elegir al anular
        public static DataTable SeleccionarActivos()
        {
            clsAccesoDatos DatosConsulta = new clsAccesoDatos();
            try
            {
                // Only rows with Estado=1 are listed, so a reason saved with Estado false through
                // Guardar drops out of this list but still appears in Seleccionar().
                return DatosConsulta.EjecutarQry(@"select Codigo, Descripcion from MotivosAnulacion where Estado=1");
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

        //Un motivo
        public static DataTable Seleccionar(string Codigo)
        {
            clsAccesoDatos DatosConsulta = new clsAccesoDatos();
            try
            {
                // Callers tell a missing code from a found one by the row count of the returned
                // table, since no exception is raised for an unknown code.
                return DatosConsulta.EjecutarQry(@"select Codigo, Descripcion, Estado from MotivosAnulacion where Codigo=@codigo",
                                                new SqlParameter("codigo", Codigo));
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

        public static bool Guardar(string Codigo, string Descripcion, bool Estado)
        {
            clsAccesoDatos DatosConsulta = new clsAccesoDatos();
            try
            {
                // The update and the conditional insert run as one batch. For an existing code the
                // update rewrites it and NOT EXISTS stops the insert; for a new code the update
                // touches no row and the insert creates it. Example: Guardar("A1", "Cliente
                // desiste", false) on a table without A1 inserts one row with Estado false.
                DatosConsulta.EjecutarQry(@"update MotivosAnulacion
	                                    set Descripcion=@descripcion,
                                            Estado=@estado
	                                where Codigo=@codigo;

	                                insert into MotivosAnulacion(Codigo, Descripcion, Estado)
	                                select @codigo, @descripcion, @estado
                                    where NOT EXISTS(select Codigo from MotivosAnulacion where Codigo=@codigo);",
                    new SqlParameter("codigo", Codigo),
                    new SqlParameter("descripcion", Descripcion),
                    new SqlParameter("estado", Estado));
                // The method never returns false: it returns true once the batch has run, and any
                // failure leaves through the catch.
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

        public static void Eliminar(string Codigo)
        {
            clsAccesoDatos DatosConsulta = new clsAccesoDatos();
            try
            {
                // Deleting a code that is not in the table affects no rows and raises no error.
                DatosConsulta.EjecutarQry(@"delete from MotivosAnulacion where Codigo=@codigo", new SqlParameter("codigo", Codigo));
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
