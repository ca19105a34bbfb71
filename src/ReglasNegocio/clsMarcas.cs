/*
 * Maintains the Marcas table through an existence check, listings, first/last/next/previous
 * navigation by IdMarca, and an insert-or-update save. Every method builds its own
 * AccesoDatos.clsAccesoDatos, runs a single statement through EjecutarQry and returns a DataTable
 * or a bool, so no state carries over between calls. The navigation methods form a record browser:
 * a caller starts from SeleccionarPrimerRegistro or SeleccionarUltimoRegistro, then passes the
 * current IdMarca to SeleccionarSiguienteRegistro or SeleccionarAnteriorRegistro, and stops when
 * an empty table comes back. Failures are rethrown as a base Exception that keeps only the
 * original message and inner exception.
 */
using System;
using System.Linq;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

namespace SELRAZO.ReglasNegocio
{
    class clsMarcas
    {
        /// <summary>
        /// True when at least one Marcas row has the given IdMarca. A null code is sent as an empty
        /// string, so it matches only a row whose IdMarca is empty.
        /// </summary>
        public static bool ExisteMarca(string Codigo)
        {
            AccesoDatos.clsAccesoDatos DLLAccesoDatos = new AccesoDatos.clsAccesoDatos();
            try
            {
                string strBD = ConfigurationManager.AppSettings["bdAdmitivo"];
                DataTable dtConsulta = new DataTable();
                dtConsulta = DLLAccesoDatos.EjecutarQry(@"select IdMarca 
                                                            from Marcas
                                                            where IdMarca=@idmarca ",
                                                            new SqlParameter("idmarca", Codigo ?? "")
                                                            );

                if (dtConsulta.Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {

                // Callers receive a new base Exception rather than the original exception object,
                // so they cannot catch the original exception's type here.
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                DLLAccesoDatos = null;
            }

        }


        /// <summary>
        /// Lists every brand, active or not, sorted by descripcion ascending.
        /// </summary>
        public static DataTable Seleccionar()
        {
            AccesoDatos.clsAccesoDatos DLLAccesoDatos = new AccesoDatos.clsAccesoDatos();
            DataTable dtConsulta = new DataTable();
            try
            {
                string strBD = ConfigurationManager.AppSettings["bdAdmitivo"];
                dtConsulta = DLLAccesoDatos.EjecutarQry(@"select *
                                                             from Marcas order by descripcion asc");
                return dtConsulta;
            }
            catch (Exception ex)
            {

                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                DLLAccesoDatos.Dispose();
                dtConsulta.Dispose();
            }
        }

        /// <summary>
        /// Unlike Seleccionar, this keeps only rows with Estado=1 and has no ORDER BY, so the row
        /// order is whatever the server returns.
        /// </summary>
        public static DataTable SeleccionarActivos()
        {
            AccesoDatos.clsAccesoDatos DLLAccesoDatos = new AccesoDatos.clsAccesoDatos();
            try
            {
                string strBD = ConfigurationManager.AppSettings["bdAdmitivo"];
                DataTable dtConsulta = new DataTable();
                dtConsulta = DLLAccesoDatos.EjecutarQry(@"select *
                                                             from Marcas where Estado=1");
                return dtConsulta;
            }
            catch (Exception ex)
            {

                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                DLLAccesoDatos = null;
            }
        }


        /// <summary>
        /// Returns the rows whose IdMarca equals the code, and an empty table when the code is not
        /// present. A null code is sent as an empty string.
        /// </summary>
        public static DataTable Seleccionar(string Codigo)
        {
            AccesoDatos.clsAccesoDatos DLLAccesoDatos = new AccesoDatos.clsAccesoDatos();
            try
            {

                string strBD = ConfigurationManager.AppSettings["bdAdmitivo"];
                DataTable dtConsulta = new DataTable();
                dtConsulta = DLLAccesoDatos.EjecutarQry(@"select *
                                                            from Marcas
                                                            where IdMarca=@idmarca",
                                                            new SqlParameter("idmarca", Codigo ?? "")
                                                            );
                return dtConsulta;
            }
            catch (Exception ex)
            {

                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                DLLAccesoDatos = null;
            }

        }

        /// <summary>
        /// The first record is the lowest IdMarca.
        /// </summary>
        public static DataTable SeleccionarPrimerRegistro()
        {
            AccesoDatos.clsAccesoDatos DLLAccesoDatos = new AccesoDatos.clsAccesoDatos();
            try
            {
                string strBD = ConfigurationManager.AppSettings["bdAdmitivo"];
                DataTable dtConsulta = new DataTable();
                // TOP 1 with ascending order gives one row, or an empty table when Marcas has no
                // rows.
                dtConsulta = DLLAccesoDatos.EjecutarQry(@"select top 1 * from Marcas order by IdMarca asc");
                return dtConsulta;
            }
            catch (Exception ex)
            {

                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                DLLAccesoDatos = null;
            }

        }

        /// <summary>
        /// Gives the highest IdMarca, which is the starting point for browsing backwards. The table
        /// is empty when Marcas has no rows.
        /// </summary>
        public static DataTable SeleccionarUltimoRegistro()
        {
            AccesoDatos.clsAccesoDatos DLLAccesoDatos = new AccesoDatos.clsAccesoDatos();
            try
            {
                string strBD = ConfigurationManager.AppSettings["bdAdmitivo"];
                DataTable dtConsulta = new DataTable();
                dtConsulta = DLLAccesoDatos.EjecutarQry(@"select top 1 * from Marcas order by IdMarca desc");
                return dtConsulta;
            }
            catch (Exception ex)
            {

                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                DLLAccesoDatos = null;
            }

        }

        /// <summary>
        /// Next means the lowest IdMarca above the given one. An empty table means there is no
        /// next record.
        /// </summary>
        public static DataTable SeleccionarSiguienteRegistro(string Codigo)
        {
            AccesoDatos.clsAccesoDatos DLLAccesoDatos = new AccesoDatos.clsAccesoDatos();
            try
            {
                string strBD = ConfigurationManager.AppSettings["bdAdmitivo"];
                DataTable dtConsulta = new DataTable();
                // Only the > comparison is used, so the given code need not exist itself. With
                // IdMarca values 01, 05 and 09, passing 05 or 03 returns the 09 row, and passing
                // 09 returns an empty table.
                dtConsulta = DLLAccesoDatos.EjecutarQry(@"select top 1 * from Marcas where IdMarca>@idmarca order by IdMarca asc",
                                                            new SqlParameter("idmarca", Codigo ?? ""));
                return dtConsulta;
            }
            catch (Exception ex)
            {

                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                DLLAccesoDatos = null;
            }

        }

        /// <summary>
        /// Works like SeleccionarSiguienteRegistro in the other direction and gives the highest
        /// IdMarca below the code. With 01, 05 and 09, passing 05 returns the 01 row, and passing
        /// 01 returns an empty table, which means there is no previous record.
        /// </summary>
        public static DataTable SeleccionarAnteriorRegistro(string Codigo)
        {
            AccesoDatos.clsAccesoDatos DLLAccesoDatos = new AccesoDatos.clsAccesoDatos();
            try
            {
                string strBD = ConfigurationManager.AppSettings["bdAdmitivo"];
                DataTable dtConsulta = new DataTable();
                dtConsulta = DLLAccesoDatos.EjecutarQry(@"select top 1 * from Marcas where IdMarca <@idmarca order by IdMarca desc",
                                                            new SqlParameter("idmarca", Codigo ?? ""));
                return dtConsulta;
            }
            catch (Exception ex)
            {

                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                DLLAccesoDatos = null;
            }

        }

        public static bool Guardar(string Codigo, string Descripcion, bool Estado)
        {
            AccesoDatos.clsAccesoDatos DLLAccesoDatos = new AccesoDatos.clsAccesoDatos();
            try
            {
                string strBD = ConfigurationManager.AppSettings["bdAdmitivo"];

                string strSQL = "";

                // The bdAdmitivo setting is put into the text with string.Format, so this
                // statement names that database in {0}.dbo.Marcas, while the other queries here
                // use the bare table name. The values still go in as parameters. IF EXISTS chooses
                // the branch: saving code 05 the first time inserts a row, and saving it again
                // overwrites Descripcion and Estado of that same row.
                strSQL = string.Format(@"if exists(select IdMarca from {0}.dbo.Marcas where IdMarca=@idmarca) 
                                    update {0}.dbo.Marcas
	                                    set Descripcion=@descripcion,
                                            Estado=@estado
	                                where IdMarca=@idmarca
                                    else
	                                insert into {0}.dbo.Marcas(IdMarca, Descripcion, Estado)
	                                values (@idmarca, @descripcion, @estado)",
                                                    strBD
                                    );

                // Estado is bound as a bool parameter. A null code or description is sent as an
                // empty string.
                DLLAccesoDatos.EjecutarQry(strSQL,
                                           new SqlParameter("idmarca", Codigo ?? ""),
                                           new SqlParameter("descripcion", Descripcion ?? ""),
                                           new SqlParameter("estado", Estado));
                // True whenever the batch completes. A failure shows up as the rethrown exception,
                // never as false.
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                DLLAccesoDatos = null;
            }

        }

    }
}
