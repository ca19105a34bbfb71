/*
 * Reads and writes rows of the Celdas table, which holds a cell id (IdCelda), a description
 * (Celda) and a plate (Placa); rows whose Placa is an empty string are the ones listed as
 * available. Every method creates its own clsAccesoDatos, runs one statement through EjecutarQry
 * with named parameters and disposes the accessor in finally, so no connection or state is shared
 * between calls. The operations are lookup, full listing, first/last/next/previous navigation by
 * IdCelda, an available-cell list and an upsert. Errors are rethrown as a plain Exception carrying
 * the original message and inner exception.
 */
using System;
using System.Linq;
using System.Configuration;
using SELRAZO.AccesoDatos;
using System.Data;
using System.Data.SqlClient;

namespace SELRAZO.ReglasNegocio
{
    class clsCeldas
    {
        /// <summary>
        /// Returns true when at least one Celdas row has IdCelda equal to Codigo and false when
        /// none does. A null Codigo is sent as an empty string, so the lookup searches for an empty
        /// id instead of failing.
        /// </summary>
        public static bool ExisteCeldas(string Codigo)
        {
            clsAccesoDatos dt = new clsAccesoDatos();
            DataTable dtinfo = new DataTable();
            try
            {
                string bdPrincipal = ConfigurationManager.AppSettings["bdAdmitivo"];
                string sql = "";
                sql = string.Format(@"select IdCelda 
                                                            from Celdas
                                                            where IdCelda=@idcelda ", bdPrincipal);
                dtinfo = dt.EjecutarQry(sql, new SqlParameter("idcelda", Codigo ?? ""));
                if (dtinfo.Rows.Count > 0)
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
                dt.Dispose();
                dtinfo.Dispose();
            }
        }

        /// <summary>
        /// Returns every row and column of Celdas with no ORDER BY, so row order is whatever the
        /// database yields.
        /// </summary>
        public static DataTable Seleccionar()
        {
            clsAccesoDatos dt = new clsAccesoDatos();
            DataTable dtinfo = new DataTable();
            try
            {
                string bdPrincipal = ConfigurationManager.AppSettings["bdAdmitivo"];
                string sql = "";
                sql = string.Format(@"select *
                                                             from Celdas", bdPrincipal);
                dtinfo = dt.EjecutarQry(sql);
                return dtinfo;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dt.Dispose();
                dtinfo.Dispose();
            }
        }

        /// <summary>
        /// Lists the cells whose Placa is exactly an empty string, plus one extra row with both
        /// IdCelda and Celda empty, which gives a blank choice. Rows whose Placa is NULL don't
        /// satisfy Placa = '' and are left out. With no ORDER BY, the position of the blank row
        /// isn't fixed. UNION also removes duplicate rows, so a real cell with an empty id and an
        /// empty description would merge with the blank row.
        /// </summary>
        public static DataTable SeleccionarDisponibles()
        {
            clsAccesoDatos dt = new clsAccesoDatos();
            DataTable dtinfo = new DataTable();
            try
            {
                string bdPrincipal = ConfigurationManager.AppSettings["bdAdmitivo"];
                string sql = "";
                sql = string.Format(@"select IdCelda, Celda
                                                             from Celdas where Placa = ''
                                                             union 
                                                             select '','' ", bdPrincipal);
                dtinfo = dt.EjecutarQry(sql);
                return dtinfo;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dt.Dispose();
                dtinfo.Dispose();
            }
        }
        /// <summary>
        /// Returns the same list as the parameterless overload, but also includes cells already
        /// assigned to Placa, so the cell held by that plate stays selectable. Example: with cells
        /// A (Placa ''), B (Placa 'X1') and C (Placa 'Y2'), Placa 'X1' returns A, B and the blank
        /// row. A null Placa becomes '', which makes the result identical to the parameterless
        /// version.
        /// </summary>
        public static DataTable SeleccionarDisponibles(string Placa)
        {
            clsAccesoDatos dt = new clsAccesoDatos();
            DataTable dtinfo = new DataTable();
            try
            {
                string bdPrincipal = ConfigurationManager.AppSettings["bdAdmitivo"];
                string sql = "";
                sql = string.Format(@"select IdCelda, Celda
                                                             from Celdas where Placa = '' or Placa = @placa
                                                             union 
                                                             select '','' ", bdPrincipal);
                dtinfo = dt.EjecutarQry(sql, new SqlParameter("placa", Placa ?? ""));
                return dtinfo;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dt.Dispose();
                dtinfo.Dispose();
            }
        }

        /// <summary>
        /// Returns all columns of the rows whose IdCelda matches Codigo. An empty table means there
        /// is no such cell. A null Codigo is looked up as ''.
        /// </summary>
        public static DataTable Seleccionar(string Codigo)
        {
            clsAccesoDatos dt = new clsAccesoDatos();
            DataTable dtinfo = new DataTable();
            try
            {
                string bdPrincipal = ConfigurationManager.AppSettings["bdAdmitivo"];
                string sql = "";
                sql = string.Format(@"select *
                                                            from Celdas
                                                            where IdCelda=@idcelda", bdPrincipal);
                dtinfo = dt.EjecutarQry(sql, new SqlParameter("idcelda", Codigo ?? ""));
                return dtinfo;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dt.Dispose();
                dtinfo.Dispose();
            }
        }

        /// <summary>
        /// Returns the row with the lowest IdCelda, or an empty table when Celdas has no rows. The
        /// comparison follows the column's own ordering in the database.
        /// </summary>
        public static DataTable SeleccionarPrimerRegistro()
        {
            clsAccesoDatos dt = new clsAccesoDatos();
            DataTable dtinfo = new DataTable();
            try
            {
                string bdPrincipal = ConfigurationManager.AppSettings["bdAdmitivo"];
                string sql = "";
                sql = string.Format(@"select top 1 * from Celdas order by IdCelda", bdPrincipal);
                dtinfo = dt.EjecutarQry(sql);
                return dtinfo;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dt.Dispose();
                dtinfo.Dispose();
            }
        }

        /// <summary>
        /// Returns the row with the highest IdCelda, or an empty table when Celdas is empty.
        /// </summary>
        public static DataTable SeleccionarUltimoRegistro()
        {
            clsAccesoDatos dt = new clsAccesoDatos();
            DataTable dtinfo = new DataTable();
            try
            {
                string bdPrincipal = ConfigurationManager.AppSettings["bdAdmitivo"];
                string sql = "";
                sql = string.Format(@"select top 1 * from Celdas order by IdCelda desc", bdPrincipal);
                dtinfo = dt.EjecutarQry(sql);
                return dtinfo;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dt.Dispose();
                dtinfo.Dispose();
            }
        }

        /// <summary>
        /// Returns the single row with the smallest IdCelda strictly greater than Codigo, stepping
        /// forward through the order used by SeleccionarPrimerRegistro. Example: with ids 01, 03
        /// and 07, Codigo 03 yields 07, and Codigo 07 yields an empty table, which marks the end.
        /// </summary>
        public static DataTable SeleccionarSiguienteRegistro(string Codigo)
        {
            clsAccesoDatos dt = new clsAccesoDatos();
            DataTable dtinfo = new DataTable();
            try
            {
                string bdPrincipal = ConfigurationManager.AppSettings["bdAdmitivo"];
                string sql = "";
                sql = string.Format(@"select top 1 * from Celdas where IdCelda > @idcelda order by IdCelda", bdPrincipal);
                dtinfo = dt.EjecutarQry(sql, new SqlParameter("idcelda", Codigo ?? ""));
                return dtinfo;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dt.Dispose();
                dtinfo.Dispose();
            }
        }

        /// <summary>
        /// Mirrors SeleccionarSiguienteRegistro by returning the largest IdCelda strictly below
        /// Codigo, sorted descending. With ids 01, 03 and 07, Codigo 01 returns an empty table.
        /// </summary>
        public static DataTable SeleccionarAnteriorRegistro(string Codigo)
        {
            clsAccesoDatos dt = new clsAccesoDatos();
            DataTable dtinfo = new DataTable();
            try
            {
                string bdPrincipal = ConfigurationManager.AppSettings["bdAdmitivo"];
                string sql = "";
                sql = string.Format(@"select top 1 * from Celdas where IdCelda<@idcelda order by IdCelda desc", bdPrincipal);
                dtinfo = dt.EjecutarQry(sql, new SqlParameter("idcelda", Codigo ?? ""));
                return dtinfo;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dt.Dispose();
                dtinfo.Dispose();
            }
        }

        /// <summary>
        /// Inserts the cell when no row has IdCelda = Codigo; otherwise it updates that row's Celda
        /// and Placa. The existence check and the write are sent as one batch. Null arguments are
        /// stored as empty strings, so a null Placa puts the cell back into the
        /// SeleccionarDisponibles list. The method returns true whenever it completes, and any
        /// failure is thrown instead of returning false.
        /// </summary>
        public static bool Guardar(string Codigo, string Descripcion, string Placa)
        {
            clsAccesoDatos dt = new clsAccesoDatos();
            try
            {
                string bdPrincipal = ConfigurationManager.AppSettings["bdAdmitivo"];
                string sql = "";
                sql = string.Format(@"if exists(select IdCelda from Celdas where IdCelda=@idcelda) 
                                    update Celdas
	                                    set Celda=@celda,
                                            Placa=@placa
	                                where IdCelda=@idcelda
                                    else
	                                insert into Celdas(IdCelda, Celda, Placa)
	                                values (@idcelda, @celda, @placa)"
                                    , bdPrincipal);
                dt.EjecutarQry(sql, new SqlParameter("idcelda", Codigo ?? ""), new SqlParameter("celda", Descripcion ?? ""), new SqlParameter("placa", Placa ?? ""));
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dt.Dispose();
            }
        }
    }
}
