/*
 * Reads the supplier classification tables: the classifications in
 * ProveedoresClasificacionMaestro, the options under one classification and the entries recorded
 * for one supplier by nit. Each method creates its own clsAccesoDatos, runs one query through
 * EjecutarQry and returns the resulting DataTable. Errors are rethrown as a plain Exception with
 * the original message and inner exception. Nothing is written, and no state is kept between
 * calls.
 */
using SELRAZO.AccesoDatos;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace SELRAZO.ReglasNegocio
{
    class clsProveedoresClasificacion
    {
        /// <summary>
        /// Returns every classification, active or not, with no ordering.
        /// </summary>
        public static DataTable SeleccionarClasificaciones()
        {
            clsAccesoDatos dt = new clsAccesoDatos();
            DataTable dtinfo = new DataTable();
            try
            {
                string sql = "";
                sql = string.Format(@"select *
                                                             from ProveedoresClasificacionMaestro");
                dtinfo = dt.EjecutarQry(sql);
                return dtinfo;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dt = null;
                dtinfo.Dispose();
            }
        }

        /// <summary>
        /// Returns the options whose idclasificacion equals pclasificacion. A null value is sent as
        /// '', and an empty table means the classification has no options.
        /// </summary>
        public static DataTable SeleccionarClasificacionesOpciones(string pclasificacion)
        {
            clsAccesoDatos dt = new clsAccesoDatos();
            DataTable dtinfo = new DataTable();
            try
            {
                string sql = "";
                sql = string.Format(@"select *
                                                             from ProveedoresClasificacionOpciones
                                                             where idclasificacion=@idclasificacion");
                dtinfo = dt.EjecutarQry(sql, new SqlParameter("idclasificacion", pclasificacion ?? ""));
                return dtinfo;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dt = null;
                dtinfo.Dispose();
            }
        }

        /// <summary>
        /// Returns the classification rows stored for supplier pnit, or an empty table when none
        /// exist. A null nit is looked up as ''.
        /// </summary>
        public static DataTable SeleccionarClasificacionesOpcionesProveedor(string pnit)
        {
            clsAccesoDatos dt = new clsAccesoDatos();
            DataTable dtinfo = new DataTable();
            try
            {
                string sql = "";
                sql = string.Format(@"select *
                                                             from ProveedoresClasificacion
                                                             where nit=@nit");
                dtinfo = dt.EjecutarQry(sql, new SqlParameter("nit", pnit ?? ""));
                return dtinfo;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dt = null;
                dtinfo.Dispose();
            }
        }

        /// <summary>
        /// Returns the subset of SeleccionarClasificaciones whose Estado equals 1; classifications
        /// with any other Estado value are left out.
        /// </summary>
        public static DataTable SeleccionarClasificacionesActivos()
        {
            clsAccesoDatos dt = new clsAccesoDatos();
            DataTable dtinfo = new DataTable();
            try
            {
                string sql = "";
                sql = string.Format(@"select *
                                                             from ProveedoresClasificacionMaestro 
                                                             where Estado=1");
                dtinfo = dt.EjecutarQry(sql);
                return dtinfo;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dt = null;
                dtinfo.Dispose();
            }
        }


    }
}
