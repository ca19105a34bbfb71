/*
 * Maintains the Modelos table, where each row carries an IdMarca column: existence check, full
 * listing, listing by IdMarca, lookup by IdModelo, first/last/next/previous browsing and an
 * insert-or-update save. Each method creates its own AccesoDatos.clsAccesoDatos, runs one
 * statement through EjecutarQry and disposes the data-access object in finally, so calls share no
 * state. Browsing follows the same pattern as clsMarcas: start with the first or last record, then
 * pass the current IdModelo to the next or previous method until an empty table is returned.
 * Errors are rethrown as a base Exception that keeps only the message and inner exception.
 */
using System;
using System.Linq;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

namespace SELRAZO.ReglasNegocio
{
    class clsModelos
    {


        /// <summary>
        /// True when a Modelos row has this IdModelo. Unlike the navigation methods, the code is
        /// bound as given, with no empty-string substitution for null.
        /// </summary>
        public static bool ExisteModelo(string Codigo)
        {
            AccesoDatos.clsAccesoDatos DLLAccesoDatos = new AccesoDatos.clsAccesoDatos();

            DataTable dtConsulta = new DataTable();
            try
            {
                string strBD = ConfigurationManager.AppSettings["bdAdmitivo"];
                dtConsulta = DLLAccesoDatos.EjecutarQry(@"select IdModelo 
                                                             from Modelos
                                                             where IdModelo=@idmodelo ",
                                                             new SqlParameter("idmodelo", Codigo)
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

                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                // Here the data-access object is disposed, while clsMarcas only clears its local
                // reference.
                DLLAccesoDatos.Dispose();
            }

        }


        /// <summary>
        /// Returns every model for every IdMarca, with no filter on Estado and no ordering.
        /// </summary>
        public static DataTable Seleccionar()
        {
            AccesoDatos.clsAccesoDatos DLLAccesoDatos = new AccesoDatos.clsAccesoDatos();
            DataTable dtConsulta = new DataTable();

            try
            {
                string strBD = ConfigurationManager.AppSettings["bdAdmitivo"];
                dtConsulta = DLLAccesoDatos.EjecutarQry(@"select *
                                                             from Modelos");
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
        /// Returns the models of one IdMarca, sorted by Descripcion ascending. An IdMarca with no
        /// models, or one that does not exist, gives an empty table. The argument is bound without
        /// null substitution.
        /// </summary>
        public static DataTable SeleccionarIdMarca(string IdMarca)
        {
            AccesoDatos.clsAccesoDatos DLLAccesoDatos = new AccesoDatos.clsAccesoDatos();
            DataTable dtConsulta = new DataTable();

            try
            {
                string strBD = ConfigurationManager.AppSettings["bdAdmitivo"];
                dtConsulta = DLLAccesoDatos.EjecutarQry(@"select *
                                                             from Modelos where IdMarca=@idmarca order by Descripcion asc ",
                                                             new SqlParameter("idmarca", IdMarca)
                                                             );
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
        /// Returns the rows whose IdModelo equals the code, and an empty table when none matches.
        /// Null is not replaced by an empty string here.
        /// </summary>
        public static DataTable Seleccionar(string Codigo)
        {
            AccesoDatos.clsAccesoDatos DLLAccesoDatos = new AccesoDatos.clsAccesoDatos();
            DataTable dtConsulta = new DataTable();
            try
            {

                string strBD = ConfigurationManager.AppSettings["bdAdmitivo"];
                dtConsulta = DLLAccesoDatos.EjecutarQry(@"select *
                                                             from Modelos
                                                             where IdModelo=@idmodelo ",
                                                             new SqlParameter("idmodelo", Codigo)
                                                             );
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
        /// Lowest IdModelo by the column's own ordering.
        /// </summary>
        public static DataTable SeleccionarPrimerRegistro()
        {
            AccesoDatos.clsAccesoDatos DLLAccesoDatos = new AccesoDatos.clsAccesoDatos();
            DataTable dtConsulta = new DataTable();
            try
            {
                string strBD = ConfigurationManager.AppSettings["bdAdmitivo"];
                // Returns a single row, or an empty table when Modelos has no rows.
                dtConsulta = DLLAccesoDatos.EjecutarQry(@"select top 1 * from Modelos order by IdModelo asc");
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
        /// Gives the highest IdModelo, which is the entry point for browsing backwards. The table
        /// is empty when Modelos has no rows.
        /// </summary>
        public static DataTable SeleccionarUltimoRegistro()
        {
            AccesoDatos.clsAccesoDatos DLLAccesoDatos = new AccesoDatos.clsAccesoDatos();
            DataTable dtConsulta = new DataTable();

            try
            {
                string strBD = ConfigurationManager.AppSettings["bdAdmitivo"];
                dtConsulta = DLLAccesoDatos.EjecutarQry(@"select top 1 * from Modelos order by IdModelo desc");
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
        /// Lowest IdModelo above the given code; an empty table means no next
        /// record.
        /// </summary>
        public static DataTable SeleccionarSiguienteRegistro(string Codigo)
        {
            AccesoDatos.clsAccesoDatos DLLAccesoDatos = new AccesoDatos.clsAccesoDatos();
            DataTable dtConsulta = new DataTable();
            try
            {
                string strBD = ConfigurationManager.AppSettings["bdAdmitivo"];
                // The code need not exist, since only > is tested. With IdModelo values 10, 20 and
                // 30, passing 15 returns the 20 row, and passing 30 returns an empty table, which
                // marks the end.
                dtConsulta = DLLAccesoDatos.EjecutarQry(@"select top 1 * from Modelos where IdModelo >@idmodelo order by IdModelo asc",
                                                             new SqlParameter("idmodelo", Codigo ?? ""));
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

        public static DataTable SeleccionarAnteriorRegistro(string Codigo)
        {
            AccesoDatos.clsAccesoDatos DLLAccesoDatos = new AccesoDatos.clsAccesoDatos();
            DataTable dtConsulta = new DataTable();
            try
            {
                string strBD = ConfigurationManager.AppSettings["bdAdmitivo"];
                // Gives the highest IdModelo below the code. With 10, 20 and 30, passing 20
                // returns the 10 row, and passing 10 returns an empty table. A null code is sent
                // as an empty string.
                dtConsulta = DLLAccesoDatos.EjecutarQry(@"select top 1 * from Modelos where IdModelo <@idmodelo order by IdModelo desc",
                                                             new SqlParameter("idmodelo", Codigo ?? ""));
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

        public static void Guardar(string IdCiudad, string Ciudad, string IdDepartamento, bool Estado)
        {
            AccesoDatos.clsAccesoDatos DLLAccesoDatos = new AccesoDatos.clsAccesoDatos();
            try
            {
                string strBD = ConfigurationManager.AppSettings["bdAdmitivo"];

                string strSQL = "";

                // The table is not qualified with the bdAdmitivo database name as it is in
                // clsMarcas.Guardar, so it resolves in the connection's current database. IF
                // EXISTS chooses between update and insert. An update also rewrites IdMarca, so
                // saving model 20 with IdMarca 05 when it held 01 repoints it to 05.
                strSQL = @"if exists(select IdModelo from Modelos where IdModelo=@idmodelo) 
                                    update Modelos
	                                    set Descripcion=@descripcion,
                                            Estado=@estado,
                                            IdMarca=@idmarca
	                                where IdModelo=@idmodelo
                                    else
	                                insert into Modelos(IdModelo, Descripcion, IdMarca, Estado)
	                                values (@idmodelo, @descripcion, @idmarca, @estado)";

                // Null arguments are sent as empty strings, and Estado is bound as a bool.
                DLLAccesoDatos.EjecutarQry(strSQL,
                                           new SqlParameter("idmodelo", IdCiudad ?? ""),
                                           new SqlParameter("descripcion", Ciudad ?? ""),
                                           new SqlParameter("idmarca", IdDepartamento ?? ""),
                                           new SqlParameter("estado", Estado));

            }
            catch (Exception ex)
            {
                // No value is returned, so this rethrown exception is the only sign to the caller
                // that the save failed.
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                DLLAccesoDatos.Dispose();
            }

        }

    }
}
