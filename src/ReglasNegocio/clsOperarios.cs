/*
 * Reads and writes the dbo.Operarios table through clsAccesoDatos. It offers an existence check, a
 * deletion check, delete, full and single-row selects, first/last/next/previous navigation by
 * IdOperario, and an insert-or-update save. Each method creates its own clsAccesoDatos, runs one
 * parameterized statement with EjecutarQry, and returns the DataTable or a value derived from its
 * row count, so no state is kept between calls. Any failure is rethrown as a plain Exception
 * carrying the original message and the original's inner exception, so callers lose the original
 * exception type and stack trace.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using SELRAZO.AccesoDatos;

namespace SELRAZO.ReglasNegocio
{
    class clsOperarios
    {
        /// <summary>
        /// Returns true when the lookup yields at least one row and false when it yields none; an
        /// id with no match, including an empty string, gives false.
        /// </summary>
        public static bool ExisteOperario(string IdOperario)
        {
            clsAccesoDatos DatosConsulta = new clsAccesoDatos();
            try
            {

                DataTable DatosOperarios = new DataTable();
                DatosOperarios = DatosConsulta.EjecutarQry(
                                                @"select IdOperario 
                                                from dbo.Operarios where IdOperario=@idoperario ",
                                                new SqlParameter("idoperario", IdOperario));
                // Setting the local to null only drops the reference; the catch block does the
                // same, so both paths end alike.
                DatosConsulta = null;

                if (DatosOperarios.Rows.Count > 0)
                    return true;

                return false;
            }
            catch (Exception ex)
            {
                DatosConsulta = null;
                throw new Exception(ex.Message, ex.InnerException);
            }
        }

        //Verificar si el registro del operario se puede eliminar
        public static bool OperarioEliminable(string IdOperario)
        {
            // Looks the id up in dbo.Operario and returns false as soon as one row comes back,
            // true when none does; TOP 1 limits the read to a single row because only presence
            // matters.
            clsAccesoDatos DatosConsulta = new clsAccesoDatos();
            try
            {
                DataTable DatosOperarios = new DataTable();
                DatosOperarios = DatosConsulta.EjecutarQry(
                                                @"select top 1 IdOperario 
                                                             from dbo.Operario where IdOperario=@idoperario ",
                                                new SqlParameter("idoperario", IdOperario));

                //Si existe en alguna transaccion no se puede eliminar
                if (DatosOperarios.Rows.Count > 0)
                {
                    DatosConsulta = null;
                    return false;
                }

                DatosConsulta = null;
                return true;
            }
            catch (Exception ex)
            {
                DatosConsulta = null;
                throw new Exception(ex.Message, ex.InnerException);
            }
        }

        //Eliminar
        public static void Eliminar(string IdOperario)
        {
            // Runs the delete with no check of its own, so calling OperarioEliminable first is
            // left to the caller; an id with no match deletes nothing and raises no error.
            clsAccesoDatos DatosConsulta = new clsAccesoDatos();
            try
            {
                DataTable DatosOperarios = new DataTable();
                DatosOperarios = DatosConsulta.EjecutarQry(
                                                @"delete dbo.Operarios where IdOperario=@idoperario ",
                                                new SqlParameter("idoperario", IdOperario));
                DatosConsulta = null;
            }
            catch (Exception ex)
            {
                DatosConsulta = null;
                throw new Exception(ex.Message, ex.InnerException);
            }
        }

        //Seleccionar todos los registros
        public static DataTable Seleccionar()
        {
            // Columns are aliased Código and Descripción, with accents, so code that reads this
            // result by column name must use those aliases rather than IdOperario and Nombres.
            // Every operator is returned regardless of Estado.
            clsAccesoDatos DatosConsulta = new clsAccesoDatos();
            try
            {
                DataTable DatosOperarios = new DataTable();
                DatosOperarios = DatosConsulta.EjecutarQry(
                                                @"select IdOperario AS Código, Nombres AS Descripción, Salario, Estado
                                                from dbo.Operarios ");
                DatosConsulta = null;

                return DatosOperarios;
            }
            catch (Exception ex)
            {
                DatosConsulta = null;
                throw new Exception(ex.Message, ex.InnerException);
            }
        }

        //Seleccionar un registro
        public static DataTable Seleccionar(string IdOperario)
        {
            // Same columns and aliases as the parameterless overload, filtered to one id; no match
            // gives an empty table, not null.
            clsAccesoDatos DatosConsulta = new clsAccesoDatos();
            try
            {
                DataTable DatosOperarios = new DataTable();
                DatosOperarios = DatosConsulta.EjecutarQry(
                                                @"select IdOperario AS Código, Nombres AS Descripción, Salario, Estado
                                                from dbo.Operarios
                                                where IdOperario=@idoperario",
                                                new SqlParameter("idoperario", IdOperario));
                DatosConsulta = null;

                return DatosOperarios;
            }
            catch (Exception ex)
            {
                DatosConsulta = null;
                throw new Exception(ex.Message, ex.InnerException);
            }
        }

        //Retorna el primer registro de la tabla de operarios
        public static DataTable SeleccionarPrimerRegistro()
        {
            // Returns all columns, unaliased, of the operator with the lowest IdOperario; an empty
            // table gives an empty result.
            clsAccesoDatos DatosConsulta = new clsAccesoDatos();
            try
            {
                DataTable DatosOperarios = new DataTable();
                DatosOperarios = DatosConsulta.EjecutarQry(
                                                @"select top 1 * from dbo.Operarios order by IdOperario asc");
                DatosConsulta = null;

                return DatosOperarios;
            }
            catch (Exception ex)
            {
                DatosConsulta = null;
                throw new Exception(ex.Message, ex.InnerException);
            }
        }

        //Retorna el ultimo registro de la tabla de operarios
        public static DataTable SeleccionarUltimoRegistro()
        {
            // Mirror of the first-record query ordered descending, so it returns the operator with
            // the highest IdOperario.
            clsAccesoDatos DatosConsulta = new clsAccesoDatos();
            try
            {
                DataTable DatosOperarios = new DataTable();
                DatosOperarios = DatosConsulta.EjecutarQry(
                                                @"select top 1 * from dbo.Operarios order by IdOperario desc");
                DatosConsulta = null;

                return DatosOperarios;
            }
            catch (Exception ex)
            {
                DatosConsulta = null;
                throw new Exception(ex.Message, ex.InnerException);
            }
        }

        //Retorna el siguiente registro de la tabla de operarios
        public static DataTable SeleccionarSiguienteRegistro(string IdOperario)
        {
            // Takes the smallest IdOperario strictly greater than the given one; past the last
            // record the result is empty, which is how a caller can tell it reached the end.
            // Comparison and order follow the column's SQL type and collation.
            clsAccesoDatos DatosConsulta = new clsAccesoDatos();
            try
            {
                DataTable DatosOperarios = new DataTable();
                DatosOperarios = DatosConsulta.EjecutarQry(
                                                @"select top 1 * from dbo.Operarios where IdOperario>@idoperario order by IdOperario asc",
                                                new SqlParameter("idoperario", IdOperario));
                DatosConsulta = null;

                return DatosOperarios;
            }
            catch (Exception ex)
            {
                DatosConsulta = null;
                throw new Exception(ex.Message, ex.InnerException);
            }
        }

        //Retorna el anterior registro de la tabla de operarios
        public static DataTable SeleccionarAnteriorRegistro(string IdOperario)
        {
            // Takes the largest IdOperario strictly below the given one; before the first record
            // the result is empty.
            clsAccesoDatos DatosConsulta = new clsAccesoDatos();
            try
            {
                DataTable DatosOperarios = new DataTable();
                DatosOperarios = DatosConsulta.EjecutarQry(
                                                @"select top 1 * from dbo.Operarios where IdOperario<@idoperario order by IdOperario desc",
                                                new SqlParameter("idoperario", IdOperario));
                DatosConsulta = null;
                return DatosOperarios;
            }
            catch (Exception ex)
            {
                DatosConsulta = null;
                throw new Exception(ex.Message, ex.InnerException);
            }
        }

        //Guardar los datos
        public static void Guardar(string IdOperario, string Operario, float Salario, bool Estado)
        {
            // Sends one batch that updates the row when IdOperario exists and inserts it
            // otherwise, so the same call serves new and edited operators. Salario arrives as a
            // float and Estado as a bool, so those parameters are typed from the CLR types as real
            // and bit.
            clsAccesoDatos DatosConsulta = new clsAccesoDatos();
            try
            {
                string Ins = "";

                Ins = "if exists(select IdOperario from dbo.Operarios where IdOperario=@idoperario) " +
                            "update dbo.Operarios " +
                                "set Nombres=@nombres," +
                                        "Salario=@salario," +
                                    "Estado=@estado " +
                                "where IdOperario=@idoperario " +
                            "else " +
                                "insert into dbo.Operarios(IdOperario, Nombres, Salario, Estado) " +
                                "values (@idoperario, @nombres, @salario, @estado)";
                                
                // The table EjecutarQry returns is ignored here because the batch only modifies
                // data.
                DatosConsulta.EjecutarQry(Ins,
                    new SqlParameter("idoperario", IdOperario),
                    new SqlParameter("nombres", Operario),
                    new SqlParameter("salario", Salario),
                    new SqlParameter("estado", Estado));

                DatosConsulta = null;
            }
            catch (Exception ex)
            {
                DatosConsulta = null;
                throw new Exception(ex.Message, ex.InnerException);
            }
        }
    }

   
}
