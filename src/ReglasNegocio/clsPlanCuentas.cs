/*
 * Reads and saves rows of the PlanCuentas table (Codigo, Descripcion, Estado), creating a fresh
 * clsAccesoDatos for each call. Lookups, the active filter and first/last/next/previous browsing
 * all use Codigo ordering: a caller starts at either end and passes the current Codigo to move one
 * row. Each method reads the bdAdmitivo app setting, and Guardar uses it as the database name that
 * qualifies the table. Guardar chooses between update and insert with an IF EXISTS check.
 */
using System;
using SELRAZO.AccesoDatos;
using System.Data;
using System.Configuration;
using System.Data.SqlClient;

namespace SELRAZO.ReglasNegocio
{
    class clsPlanCuentas
    {
        /// <summary>
        /// True when at least one PlanCuentas row has this Codigo. A null Codigo is looked up as an
        /// empty string.
        /// </summary>
        public static bool ExistePlanCuenta(string Codigo)
        {
            clsAccesoDatos AD = new clsAccesoDatos();

            try
            {

                DataTable DP = new DataTable();

                string bdAdmitivo = ConfigurationManager.AppSettings["bdAdmitivo"];
                DP = AD.EjecutarQry(String.Format(@"select Codigo 
                                                            from PlanCuentas
                                                            where Codigo=@codigo ", bdAdmitivo),
                                    new SqlParameter("codigo", Codigo ?? ""));

                if (DP.Rows.Count > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                // Callers get a plain Exception with the caught message and its InnerException,
                // not the original exception type.
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                AD = null;
            }

        }

        /// <summary>
        /// Returns all accounts, active and inactive, with only the three columns; row order is
        /// left to the database.
        /// </summary>
        public static DataTable Seleccionar()
        {
            clsAccesoDatos AD = new clsAccesoDatos();

            try
            {
                DataTable DP = new DataTable();

                string bdAdmitivo = ConfigurationManager.AppSettings["bdAdmitivo"];

                DP = AD.EjecutarQry(String.Format(@"select Codigo, Descripcion, Estado
                                                             from PlanCuentas", bdAdmitivo));
                return DP;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                AD = null;
            }
        }

        /// <summary>
        /// Returns only rows with Estado=1, which is how Guardar stores Estado=true (a bool sent as
        /// a bit).
        /// </summary>
        public static DataTable SeleccionarActivos()
        {
            clsAccesoDatos AD = new clsAccesoDatos();

            try
            {
                DataTable DP = new DataTable();

                string bdAdmitivo = ConfigurationManager.AppSettings["bdAdmitivo"];

                DP = AD.EjecutarQry(String.Format(@"select Codigo, Descripcion, Estado
                                                             from PlanCuentas where Estado=1", bdAdmitivo));
                return DP;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                AD = null;
            }
        }
        /// <summary>
        /// Returns the rows whose Codigo matches exactly, or an empty table when the code is not
        /// stored.
        /// </summary>
        public static DataTable Seleccionar(string Codigo)
        {
            clsAccesoDatos AD = new clsAccesoDatos();

            try
            {
                DataTable DP = new DataTable();

                string bdAdmitivo = ConfigurationManager.AppSettings["bdAdmitivo"];


                DP = AD.EjecutarQry(String.Format(@"select Codigo, Descripcion, Estado
                                                            from PlanCuentas
                                                            where Codigo=@codigo", bdAdmitivo),
                                    new SqlParameter("codigo", Codigo ?? ""));
                return DP;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                AD = null;
            }
        }

        /// <summary>
        /// Returns all columns through *, unlike the list queries above, and an empty table when
        /// PlanCuentas has no rows.
        /// </summary>
        public static DataTable SeleccionarPrimerRegistro()
        {
            clsAccesoDatos AD = new clsAccesoDatos();


            try
            {

                DataTable DP = new DataTable();

                string bdAdmitivo = ConfigurationManager.AppSettings["bdAdmitivo"];

                // Ordered by Codigo, so "first" is the lowest code.
                DP = AD.EjecutarQry(String.Format(@"select top 1 * from PlanCuentas order by Codigo", bdAdmitivo));

                return DP;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                AD = null;
            }
        }
        /// <summary>
        /// Takes the highest Codigo. Together with SeleccionarPrimerRegistro it sets the ends of
        /// the browse range; both return the same row when only one exists.
        /// </summary>
        public static DataTable SeleccionarUltimoRegistro()
        {
            clsAccesoDatos AD = new clsAccesoDatos();


            try
            {

                DataTable DP = new DataTable();

                string bdAdmitivo = ConfigurationManager.AppSettings["bdAdmitivo"];

                DP = AD.EjecutarQry(String.Format(@"select top 1 * from PlanCuentas order by Codigo desc", bdAdmitivo));

                return DP;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                AD = null;
            }
        }

        /// <summary>
        /// Example: with codes 1105, 1110 and 1205, passing 1110 returns 1205, passing 1200 (not
        /// stored) also returns 1205, and passing 1205 returns an empty table, which marks the end.
        /// </summary>
        public static DataTable SeleccionarSiguienteRegistro(string Codigo)
        {
            clsAccesoDatos AD = new clsAccesoDatos();


            try
            {

                DataTable DP = new DataTable();

                string bdAdmitivo = ConfigurationManager.AppSettings["bdAdmitivo"];

                // Ordered by Codigo. "Next" is the adjacent Codigo that sorts higher as a
                // string.
                DP = AD.EjecutarQry(String.Format(@"select top 1 * from PlanCuentas where Codigo > @codigo order by Codigo", bdAdmitivo),
                                    new SqlParameter("codigo", Codigo ?? ""));

                return DP;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                AD = null;
            }
        }
        /// <summary>
        /// Finds the nearest Codigo below the given one through the descending order. With the same
        /// codes, passing 1110 returns 1105 and passing 1105 returns an empty table.
        /// </summary>
        public static DataTable SeleccionarAnteriorRegistro(string Codigo)
        {
            clsAccesoDatos AD = new clsAccesoDatos();

            try
            {

                DataTable DP = new DataTable();

                string bdAdmitivo = ConfigurationManager.AppSettings["bdAdmitivo"];
                DP = AD.EjecutarQry(String.Format(@"select top 1 * from PlanCuentas where Codigo < @codigo order by Codigo desc", bdAdmitivo),
                                    new SqlParameter("codigo", Codigo ?? ""));
                return DP;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                AD = null;
            }
        }

        /// <summary>
        /// Saves one account and returns true, or throws. A null Codigo or Descripcion is stored as
        /// an empty string.
        /// </summary>
        public static bool Guardar(string Codigo, string Descripcion, bool Estado)
        {
            clsAccesoDatos AD = new clsAccesoDatos();


            try
            {
                string bdAdmitivo = ConfigurationManager.AppSettings["bdAdmitivo"];

                String strQry = "";

                // {0} is replaced by the bdAdmitivo setting, so every reference targets
                // PlanCuentas in that database. IF EXISTS runs exactly one branch: it updates
                // Descripcion and Estado of the existing row or inserts a new one. The update
                // never changes Codigo itself.
                strQry = String.Format(@"if exists(select Codigo from {0}.dbo.PlanCuentas where Codigo=@codigo) 
                                    update {0}.dbo.PlanCuentas
	                                    set Descripcion=@descripcion,
                                            Estado=@estado
	                                where Codigo=@codigo
                                    else
	                                insert into {0}.dbo.PlanCuentas(Codigo, Descripcion, Estado)
	                                values (@codigo, @descripcion, @estado)", bdAdmitivo);

                AD.EjecutarQry(strQry,
                                new SqlParameter("codigo", Codigo ?? ""),
                                new SqlParameter("descripcion", Descripcion ?? ""),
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
                AD = null;
            }
        }

    }
}
