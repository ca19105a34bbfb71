/*
 * Reads and saves rows of the NotasBar table through clsAccesoDatos.EjecutarQry, with one static
 * method per query and no state shared between calls. Each method builds its own data-access
 * object, runs one SQL text with named parameters, and returns a DataTable, a bool, or true after
 * a save. ExisteNotasBar and Guardar cover checking a code and saving it. The
 * First/Last/Next/Previous methods let a screen step through the table in Codigo order by passing
 * the current Codigo back in. Any failure is rethrown as a plain Exception that keeps the original
 * message and inner exception.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using SELRAZO;
using SELRAZO.ReglasNegocio;
using System.Data;
using System.Configuration;

namespace SELRAZO.ReglasNegocio
{
   /// <summary>
   /// Holds only static methods and no fields, so the methods can be called in any order.
   /// </summary>
   class clsNotasBar
    {

        /// <summary>
        /// Returns true when at least one NotasBar row has exactly this Codigo. A null code is sent
        /// as an empty string rather than as NULL, so it only matches a row stored with an empty
        /// Codigo.
        /// </summary>
        public static bool ExisteNotasBar(string Codigo)
        {

            //Declarar objetos de base datos e inicializar
            SELRAZO.AccesoDatos.clsAccesoDatos miAccesoBD = new SELRAZO.AccesoDatos.clsAccesoDatos();
            DataTable dtCodigo = new DataTable();
            // Any exception from the query is caught below and replaced by a new Exception with
            // the same message and the caught exception's own InnerException, so callers see
            // neither the original exception type nor its stack trace.
            try
            {
                string Login = ConfigurationManager.AppSettings["bdAdmitivo"];

                //Seleccionar registros asociados
                dtCodigo = miAccesoBD.EjecutarQry(string.Format("select Codigo " +
                                                            "from NotasBar " +
                                                            "where Codigo=@codigo ", Login),
                                                            new SqlParameter("codigo", Codigo ?? ""));
                //Evaluar los resultados del query
                if (dtCodigo.Rows.Count > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            { throw new Exception(ex.Message, ex.InnerException); }
            finally
            {
                //Cerrar conexión
                miAccesoBD = null;
                dtCodigo.Dispose();
            }
        }

        /// <summary>
        /// Returns every NotasBar row with all its columns, whatever its Estado.
        /// </summary>
        public static DataTable Seleccionar()
        {
            //Declarar bojetos de base datos e inicializar
            SELRAZO.AccesoDatos.clsAccesoDatos miAccesoBD = new SELRAZO.AccesoDatos.clsAccesoDatos();
            DataTable dtRetVal = new DataTable();
            try
            {
                string Login = ConfigurationManager.AppSettings["bdAdmitivo"];

                dtRetVal = miAccesoBD.EjecutarQry(string.Format("select *\r\n" +
                                                            "from NotasBar",Login));//---almacenar los datos leidos en dtRestVal

                return dtRetVal;
            }
            catch (Exception ex)
            { throw new Exception(ex.Message, ex.InnerException); }
            finally
            {
                //Cerrar conexión
                miAccesoBD = null;
                dtRetVal.Dispose();
            }
        }

        /// <summary>
        /// Same query as Seleccionar() but keeps only rows whose Estado is 1, which is the value
        /// Guardar stores when its Estado argument is true.
        /// </summary>
        public static DataTable SeleccionarActivos()
        {
            //Declarar bojetos de base datos e inicializar
            SELRAZO.AccesoDatos.clsAccesoDatos miAccesoBD = new SELRAZO.AccesoDatos.clsAccesoDatos();
            DataTable dtRetVal = new DataTable();
            try
            {
                string Login = ConfigurationManager.AppSettings["bdAdmitivo"];

                dtRetVal = miAccesoBD.EjecutarQry(string.Format("select *\r\n" +
                                                            "from NotasBar where Estado=1",Login));//---almacenar los datos leidos en dtRestVal

                return dtRetVal;
            }
            catch (Exception ex)
            { throw new Exception(ex.Message, ex.InnerException); }
            finally
            {
                //Cerrar conexión
                miAccesoBD = null;
                dtRetVal.Dispose();
            }
        }

        /// <summary>
        /// Returns the rows that match one Codigo, so zero rows means the code is not stored. A
        /// null code is sent as an empty string.
        /// </summary>
        public static DataTable Seleccionar(string Codigo)
        {

            SELRAZO.AccesoDatos.clsAccesoDatos miAccesoBD = new SELRAZO.AccesoDatos.clsAccesoDatos();
            DataTable dtRetVal = new DataTable();
            try
            {
                string Login = ConfigurationManager.AppSettings["bdAdmitivo"];
                //seleccionar
                dtRetVal = miAccesoBD.EjecutarQry(string.Format("select *\r\n" +
                                                            "from NotasBar " +
                                                            "where Codigo=@codigo", Login),
                                                            new SqlParameter("codigo", Codigo ?? ""));//---almacenar los datos leidos en dtRestVal

                return dtRetVal;
            }
            catch (Exception ex)
            { throw new Exception(ex.Message, ex.InnerException); }
            finally
            {
                //Cerrar conexión
                miAccesoBD = null;
                dtRetVal.Dispose();
            }
        }

        /// <summary>
        /// The first record is the one with the lowest Codigo, compared using the column's own ordering.
        /// </summary>
        public static DataTable SeleccionarPrimerRegistro()
        {
            SELRAZO.AccesoDatos.clsAccesoDatos miAccesoBD = new SELRAZO.AccesoDatos.clsAccesoDatos();
            DataTable dtRetVal = new DataTable();

            try
            {
                string Login = ConfigurationManager.AppSettings["bdAdmitivo"];

                // When NotasBar is empty, TOP 1 yields no rows instead of failing.
                dtRetVal = miAccesoBD.EjecutarQry(string.Format("select top 1 * from NotasBar order by Codigo",Login));
                return dtRetVal;
            }
            catch (Exception ex)
            { throw new Exception(ex.Message, ex.InnerException); }
            finally
            {
                //Cerrar conexión
                miAccesoBD = null; dtRetVal.Dispose();
            }
        }

        public static DataTable SeleccionarUltimoRegistro()
        {
            SELRAZO.AccesoDatos.clsAccesoDatos miAccesoBD = new SELRAZO.AccesoDatos.clsAccesoDatos();
            DataTable dtRetVal = new DataTable();
            try
            {
                string Login = ConfigurationManager.AppSettings["bdAdmitivo"];

                // The descending order makes TOP 1 return the highest Codigo, mirroring
                // SeleccionarPrimerRegistro.
                dtRetVal = miAccesoBD.EjecutarQry(string.Format("select top 1 * from NotasBar order by Codigo desc",Login));

                return dtRetVal;
            }
            catch (Exception ex)
            { throw new Exception(ex.Message, ex.InnerException); }
            finally
            {
                //Cerrar conexión
                miAccesoBD = null; dtRetVal.Dispose();
            }
        }

        /// <summary>
        /// Only rows with a Codigo greater than the given one qualify. The ascending order makes
        /// TOP 1 return the nearest of those rows.
        /// </summary>
        public static DataTable SeleccionarSiguienteRegistro(string Codigo)
        {
            SELRAZO.AccesoDatos.clsAccesoDatos miAccesoBD = new SELRAZO.AccesoDatos.clsAccesoDatos();
            DataTable dtRetVal = new DataTable();
            try
            {
                string Login = ConfigurationManager.AppSettings["bdAdmitivo"];

                // With codes A01, A02 and A05 stored, passing A02 keeps only A05, which is
                // returned. Passing A05 qualifies no row, so the table comes back empty, which
                // marks the end of the navigation.
                dtRetVal = miAccesoBD.EjecutarQry(string.Format("select top 1 * from NotasBar " +
                                                             "where Codigo > @codigo order by Codigo", Login),
                                                             new SqlParameter("codigo", Codigo ?? ""));
                return dtRetVal;
            }
            catch (Exception ex)
            { throw new Exception(ex.Message, ex.InnerException); }
            finally
            {
                //Cerrar conexión
                miAccesoBD = null; dtRetVal.Dispose();
            }
        }

        /// <summary>
        /// Keeps strictly smaller codes in descending order, so TOP 1 is the nearest lower Codigo.
        /// Among A01, A02 and A05, passing A02 returns A01, while passing the first code returns no
        /// rows.
        /// </summary>
        public static DataTable SeleccionarAnteriorRegistro(string Codigo)
        {
            SELRAZO.AccesoDatos.clsAccesoDatos miAccesoBD = new SELRAZO.AccesoDatos.clsAccesoDatos();
            DataTable dtRetVal = new DataTable();
            try
            {
                string Login = ConfigurationManager.AppSettings["bdAdmitivo"];

                dtRetVal = miAccesoBD.EjecutarQry(string.Format("select top 1 * from NotasBar where Codigo < @codigo order by Codigo desc", Login),
                                                             new SqlParameter("codigo", Codigo ?? ""));

                return dtRetVal;
            }
            catch (Exception ex)
            { throw new Exception(ex.Message, ex.InnerException); }
            finally
            {
                //Cerrar conexión
                miAccesoBD = null; dtRetVal.Dispose();
            }
        }

        /// <summary>
        /// Saves one note as an upsert in a single batch. If the Codigo exists, its Descripcion and
        /// Estado are overwritten; otherwise a row is inserted. Calling it again with the same
        /// Codigo therefore updates the row instead of adding another.
        /// </summary>
        public static bool Guardar(string Codigo, string Descripcion,bool Estado)
        {
            SELRAZO.AccesoDatos.clsAccesoDatos miAccesoBD = new SELRAZO.AccesoDatos.clsAccesoDatos();
            try
            {
                string Login = ConfigurationManager.AppSettings["bdAdmitivo"];

                string strQry = "";
                // Placeholder {3} takes the bdAdmitivo app setting, which qualifies the table as
                // that database's dbo.NotasBar, while the values themselves travel as @
                // parameters. The \t and \r\n pieces are the only whitespace between the joined
                // fragments; dropping one would glue tokens such as NotasBar and set together.
                strQry = string.Format("if exists(select Codigo from {3}.dbo.NotasBar where Codigo=@codigo) " +
                                    "update {3}.dbo.NotasBar" +
                                    "\tset Descripcion=@descripcion," +
                                            "Estado=@estado" +
                                    "\twhere Codigo=@codigo\r\n" +
                                    "else" +
                                    "\tinsert into {3}.dbo.NotasBar(Codigo, Descripcion, Estado)" +
                                    "\tvalues (@codigo, @descripcion, @estado)",Codigo, Descripcion,Estado,Login);
                // The DataTable returned by EjecutarQry is ignored here, so true means only that
                // no exception was thrown. The bool Estado parameter is sent as a bit.
                miAccesoBD.EjecutarQry(strQry,
                                        new SqlParameter("codigo", Codigo ?? ""),
                                        new SqlParameter("descripcion", Descripcion ?? ""),
                                        new SqlParameter("estado", Estado));
                return true;
            }
            catch (Exception ex)
            { throw new Exception(ex.Message, ex.InnerException); }
            finally { miAccesoBD = null; }
        }
    }
}
