/*
 * Manages the Paises table with an existence check, full and single-row selects,
 * first/last/next/previous navigation ordered by IdPais, and an insert-or-update save. Each method
 * creates a clsAccesoDatos, runs one parameterized query, and returns its DataTable or a result
 * derived from it, so nothing is shared between calls. Failures are rethrown as a plain Exception
 * with the original message and the original's inner exception, which replaces the original type
 * and stack trace.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using SELRAZO.AccesoDatos;

namespace SELRAZO.ReglasNegocio
{
    class clsPaises
    {
        //Verificar si el pais ya existe
        public static bool ExistePais(string Codigo)
        {
            // Returns true when at least one Paises row has this IdPais and false otherwise; an
            // unknown or empty code gives false.
            clsAccesoDatos DatosConsulta = new clsAccesoDatos();
            DataTable DatosPais = new DataTable();
            try
            {
                DatosPais = DatosConsulta.EjecutarQry(
                                                @"select IdPais 
                                                            from Paises
                                                            where IdPais=@idpais ",
                                                new SqlParameter("idpais", Codigo));

                if (DatosPais.Rows.Count > 0)
                    return true;

                return false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                DatosConsulta = null;
                DatosPais.Dispose();
            }
        }

        //Seleccionar todos los registros
        public static DataTable Seleccionar()
        {
            // Returns all countries, active and inactive. string.Format with no arguments returns
            // the text unchanged, so the query text must not contain braces, or it throws.
            clsAccesoDatos DatosConsulta = new clsAccesoDatos();
            DataTable DatosPais = new DataTable();
            try
            {
                DatosPais = DatosConsulta.EjecutarQry(
                                                string.Format(
                                                @"select IdPais, Pais, Estado
                                                             from Paises"));
                return DatosPais;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                DatosConsulta = null;
                DatosPais.Dispose();
            }
        }

        //Seleccionar un registro
        public static DataTable Seleccionar(string Codigo)
        {
            // Returns one country by IdPais with the same three columns; no match gives an empty
            // table, not null.
            clsAccesoDatos DatosConsulta = new clsAccesoDatos();
            DataTable DatosPais = new DataTable();
            try
            {
                DatosPais = DatosConsulta.EjecutarQry(
                                                @"select IdPais, Pais, Estado
                                                            from Paises
                                                            where IdPais=@idpais",
                                                new SqlParameter("idpais", Codigo));
                return DatosPais;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                DatosConsulta = null;
                DatosPais.Dispose();
            }
        }

        //Retorna el primer registro de la tabla de Paises
        public static DataTable SeleccionarPrimerRegistro()
        {
            // Returns all columns of the country with the lowest IdPais; the result is empty when
            // the table has no rows.
            clsAccesoDatos DatosConsulta = new clsAccesoDatos();
            DataTable DatosPais = new DataTable();
            try
            {
                DatosPais = DatosConsulta.EjecutarQry(
                                                string.Format(
                                                @"SELECT TOP 1  * from Paises order by IdPais asc"));
                return DatosPais;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                DatosConsulta = null;
                DatosPais.Dispose();
            }
        }

        //Retorna el ultimo registro de la tabla de Paises
        public static DataTable SeleccionarUltimoRegistro()
        {
            // Mirror of the first-record query ordered descending, giving the country with the
            // highest IdPais.
            clsAccesoDatos DatosConsulta = new clsAccesoDatos();
            DataTable DatosPais = new DataTable();
            try
            {
                DatosPais = DatosConsulta.EjecutarQry(
                                                string.Format(
                                                @"SELECT TOP 1  * from Paises order by IdPais desc"));
                return DatosPais;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                DatosConsulta = null;
                DatosPais.Dispose();
            }
        }

        //Retorna el siguiente registro de la tabla de Paises
        public static DataTable SeleccionarSiguienteRegistro(string Codigo)
        {
            // Takes the smallest IdPais strictly greater than Codigo; past the last record the
            // result is empty, which is how a caller can tell it reached the end. Comparison and
            // order follow the IdPais column's SQL type and collation.
            clsAccesoDatos DatosConsulta = new clsAccesoDatos();
            DataTable DatosPais = new DataTable();
            try
            {
                DatosPais = DatosConsulta.EjecutarQry(
                                                @"SELECT TOP 1  * from Paises where IdPais > @idpais order by IdPais asc",
                                                new SqlParameter("idpais", Codigo));
                return DatosPais;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                DatosConsulta = null;
                DatosPais.Dispose();
            }
        }

        //Retorna el anterior registro de la tabla Paises
        public static DataTable SeleccionarAnteriorRegistro(string Codigo)
        {
            // Takes the largest IdPais strictly below Codigo; before the first record the result
            // is empty.
            clsAccesoDatos DatosConsulta = new clsAccesoDatos();
            DataTable DatosPais = new DataTable();
            try
            {
                DatosPais = DatosConsulta.EjecutarQry(
                                                @"SELECT TOP 1 * from Paises where IdPais<@idpais order by IdPais desc",
                                                new SqlParameter("idpais", Codigo));
                return DatosPais;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                DatosConsulta = null;
                DatosPais.Dispose();
            }
        }

        //Guardar los datos
        public static bool Guardar(string Codigo, string Descripcion, bool Estado)
        {
            // Runs an update followed by an insert guarded by NOT EXISTS, so an existing IdPais
            // receives the new Pais and Estado values and a new code is inserted. The result is
            // true on every path that does not throw, so a failed save shows up only as an
            // exception.
            clsAccesoDatos DatosConsulta = new clsAccesoDatos();
            DataTable DatosPaises = new DataTable();
            try
            {
                string Ins = "";
                Ins = string.Format(@"update Paises
	                                    set Pais=@pais,
                                            Estado=@estado
	                                where IdPais=@idpais;
                                
	                                insert into Paises(IdPais, Pais, Estado)
	                                select @idpais, @pais, @estado
                                    where NOT EXISTS(select IdPais from Paises where IdPais=@idpais);");


                DatosConsulta.EjecutarQry(Ins,
                    new SqlParameter("idpais", Codigo),
                    new SqlParameter("pais", Descripcion),
                    new SqlParameter("estado", Estado));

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
