/*
 * Reads and saves rows of the Ivas table through clsAccesoDatos, with one static method per query.
 * Each method creates its own clsAccesoDatos, runs a single parameterized statement through
 * EjecutarQry and disposes the object in finally. Lookups return a DataTable, and the Existe
 * methods reduce the row count to a bool. The Primer, Ultimo, Siguiente and Anterior methods let a
 * caller step through rows ordered by Codigo: start from either end, then pass the current Codigo
 * to move one row. Guardar inserts or updates a row keyed by Codigo in one batch.
 */
using System;
using SELRAZO.AccesoDatos;
using System.Data;
using System.Configuration;
using System.Data.SqlClient;

namespace SELRAZO.ReglasNegocio
{
    class clsIvas
    {
        /// <summary>
        /// True when at least one Ivas row has exactly this Codigo. A null Codigo is sent as an
        /// empty string, so it matches only a row whose Codigo is empty.
        /// </summary>
        public static bool ExisteIva(string Codigo)
        {
            clsAccesoDatos AD = new clsAccesoDatos();
            DataTable DP = new DataTable();

            try
            {
                DP = AD.EjecutarQry(String.Format(@"select Codigo 
                                                            from Ivas
                                                            where Codigo=@codigo "),
                                    new SqlParameter("codigo", Codigo ?? ""));

                // Any count above zero returns true, so duplicate codes still give true and no
                // match gives false.
                if (DP.Rows.Count > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                // Rethrows as a plain Exception with the caught message and the caught exception's
                // InnerException, so callers get the text but not the original exception type.
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                // Runs after the return and after the rethrow alike, so the access object is
                // released whatever the query outcome.
                AD.Dispose();
                DP.Dispose();
            }

        }
        /// <summary>
        /// True when some Ivas row's Porcentaje equals this value; the match is exact, so 12.5 does
        /// not match a stored 12.
        /// </summary>
        public static bool ExistePorcentaje(decimal pporcentaje)
        {
            clsAccesoDatos AD = new clsAccesoDatos();
            DataTable DP = new DataTable();

            try
            {
                DP = AD.EjecutarQry(String.Format(@"select Porcentaje 
                                                            from Ivas
                                                            where Porcentaje=@porcentaje "),
                                    new SqlParameter("porcentaje", pporcentaje));

                if (DP.Rows.Count > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                AD.Dispose();
                DP.Dispose();
            }

        }
        /// <summary>
        /// Returns every Ivas row, active or not, with nine columns. There is no ORDER BY, so row
        /// order is whatever the database returns.
        /// </summary>
        public static DataTable Seleccionar()
        {
            clsAccesoDatos AD = new clsAccesoDatos();
            DataTable DP = new DataTable();

            try
            {

               string bdAdmitivo = ConfigurationManager.AppSettings["bdAdmitivo"];

                DP = AD.EjecutarQry(String.Format(@"select Codigo, Porcentaje, Descripcion, Cuenta, Venta, DevVenta, Compra, DevCompra, Estado
                                                             from Ivas", bdAdmitivo));
                return DP;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                AD.Dispose();
                DP.Dispose();
            }
        }

        /// <summary>
        /// Same columns as Seleccionar, but only rows with Estado=1.
        /// </summary>
        public static DataTable SeleccionarActivos()
        {
            clsAccesoDatos AD = new clsAccesoDatos();
            DataTable DP = new DataTable();

            try
            {

                DP = AD.EjecutarQry(String.Format(@"select Codigo, Porcentaje, Descripcion, Cuenta, Venta, DevVenta, Compra, DevCompra, Estado
                                                             from Ivas where Estado=1"));
                return DP;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                AD.Dispose();
                DP.Dispose();
            }
        }
        /// <summary>
        /// Returns the rows whose Codigo equals the given one, or an empty table if none match. A
        /// null Codigo is searched as an empty string.
        /// </summary>
        public static DataTable Seleccionar(string Codigo)
        {
            clsAccesoDatos AD = new clsAccesoDatos();
            DataTable DP = new DataTable();

            try
            {

                DP = AD.EjecutarQry(String.Format(@"select Codigo, Porcentaje, Descripcion, Cuenta, Venta, DevVenta, Compra, DevCompra, Estado
                                                            from Ivas
                                                            where Codigo=@codigo"),
                                    new SqlParameter("codigo", Codigo ?? ""));
                return DP;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                AD.Dispose();
                DP.Dispose();
            }
        }

        /// <summary>
        /// The ascending order by Codigo makes TOP 1 the lowest Codigo by string comparison.
        /// SeleccionarUltimoRegistro uses the same order, descending.
        /// </summary>
        public static DataTable SeleccionarPrimerRegistro()
        {
            clsAccesoDatos AD = new clsAccesoDatos();
            DataTable DP = new DataTable();


            try
            {
                // On an empty Ivas table the result has no rows, which tells the caller there is
                // nothing to browse.
                DP = AD.EjecutarQry(String.Format(@"SELECT TOP 1  * from Ivas order by Codigo"));

                return DP;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e.InnerException);
            }
            finally
            {
                AD.Dispose();
                DP.Dispose();
            }
        }
        /// <summary>
        /// Takes the highest Codigo by the same ordering. With one row, Primer and Ultimo return
        /// that same row; with none, both return an empty table.
        /// </summary>
        public static DataTable SeleccionarUltimoRegistro()
        {
            clsAccesoDatos AD = new clsAccesoDatos();
            DataTable DP = new DataTable();


            try
            {
                DP = AD.EjecutarQry(String.Format(@"SELECT TOP 1 * from Ivas order by Codigo desc"));

                return DP;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e.InnerException);
            }
            finally
            {
                AD.Dispose();
                DP.Dispose();
            }
        }

        /// <summary>
        /// Moves forward from Codigo by comparing strings. The ascending order makes TOP 1 the
        /// closest Codigo above the given one. Returns an empty table when nothing
        /// comes after Codigo.
        /// </summary>
        public static DataTable SeleccionarSiguienteRegistro(string Codigo)
        {
            clsAccesoDatos AD = new clsAccesoDatos();
            DataTable DP = new DataTable();


            try
            {
                // Example: with codes A, C and E, passing C returns E, passing B (not stored)
                // returns C, and passing E returns no rows.
                DP = AD.EjecutarQry(String.Format(@"SELECT TOP 1 * from Ivas where Codigo > @codigo order by Codigo"),
                                    new SqlParameter("codigo", Codigo ?? ""));

                return DP;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e.InnerException);
            }
            finally
            {
                AD.Dispose();
                DP.Dispose();
            }
        }
        /// <summary>
        /// Mirror of SeleccionarSiguienteRegistro: it looks at rows below Codigo, highest first.
        /// With codes A, C and E, passing C returns A and passing A returns no rows.
        /// </summary>
        public static DataTable SeleccionarAnteriorRegistro(string Codigo)
        {
            clsAccesoDatos AD = new clsAccesoDatos();
            DataTable DP = new DataTable();

            try
            {
                DP = AD.EjecutarQry(String.Format(@"SELECT TOP 1   * from Ivas where Codigo < @codigo order by Codigo desc"),
                                    new SqlParameter("codigo", Codigo ?? ""));
                return DP;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e.InnerException);
            }
            finally
            {
                AD.Dispose();
                DP.Dispose();
            }
        }

        /// <summary>
        /// Saves one Ivas row keyed by Codigo and returns true; any failure reaches the caller as
        /// an exception, never as false.
        /// </summary>
        public static bool Guardar(string Codigo, double Porcentaje, string Descripcion, string Cuenta, string Venta, string DevVenta, string Compra, string DevCompra, bool Estado)
        {
            clsAccesoDatos AD = new clsAccesoDatos();


            try
            {
                String strQry = "";

                // Update-then-insert in one batch that shares one parameter set. If a row with
                // Codigo exists, the update rewrites its other eight columns and NOT EXISTS blocks
                // the insert. If none exists, the update changes nothing and the insert adds the
                // row.
                strQry = String.Format(@" update Ivas
	                                    set Porcentaje=@porcentaje,
                                            Descripcion=@descripcion,
                                            Cuenta=@cuenta,
                                            Venta=@venta,
                                            DevVenta=@devventa,
                                            Compra=@compra,
                                            DevCompra=@devcompra,
                                            Estado=@estado
	                                where Codigo=@codigo;
                                     
	                                insert into Ivas(Codigo, Porcentaje, Descripcion, Cuenta, Venta, DevVenta, Compra, DevCompra, Estado)
	                                select  @codigo, @porcentaje, @descripcion, @cuenta, @venta, @devventa, @compra, @devcompra, @estado
                                    where NOT EXISTS(select Codigo from Ivas where  Codigo=@codigo);");

                // Estado goes in as a bool, which SqlClient sends as a bit, so true is the 1 that
                // SeleccionarActivos filters on.
                AD.EjecutarQry(strQry,
                                new SqlParameter("codigo", Codigo),
                                new SqlParameter("porcentaje", Porcentaje),
                                new SqlParameter("descripcion", Descripcion),
                                new SqlParameter("cuenta", Cuenta),
                                new SqlParameter("venta", Venta),
                                new SqlParameter("devventa", DevVenta),
                                new SqlParameter("compra", Compra),
                                new SqlParameter("devcompra", DevCompra),
                                new SqlParameter("estado", Estado)
                             );

                return true;

            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e.InnerException);
            }
            finally
            {
                AD.Dispose();
            }
        }

    }
}
