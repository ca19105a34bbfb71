/*
 * Reads and writes rows of dbo.Procesos by building SQL text and passing it to
 * clsAccesoDatos.EjecutarQry, which returns a DataTable for every statement, including the delete
 * and the save. Each public method creates its own data-access object, so no state is shared
 * between calls. String arguments go through Escapar before they are placed inside quoted SQL
 * literals. Eliminar calls ProcesoEliminable first, so the dependent tables are checked before any
 * delete runs. The first, last, next and previous methods return single rows ordered by IdProceso
 * for browsing one record at a time, and every failure is rethrown as a plain Exception that keeps
 * the original message.
 */
using System;
using System.Data;
using System.Globalization;
using System.Linq;

namespace SELRAZO.ReglasNegocio
{
    class clsProcesos
    {
        /// <summary>
        /// Doubles each single quote, so a value such as A'B becomes A''B and stays inside the
        /// surrounding quoted literal. A null value is returned as null.
        /// </summary>
        private static String Escapar(String Valor)
        {
            return Valor == null ? null : Valor.Replace("'", "''");
        }
        /// <summary>
        /// Returns true when at least one dbo.Procesos row has exactly this IdProceso. The query
        /// inspects only the row count, not the row's contents.
        /// </summary>
        public static bool ExisteProceso(String IdProceso)
        {
            AccesoDatos.clsAccesoDatos objDatos = new AccesoDatos.clsAccesoDatos();
            try
            {
                DataTable Tabla = new DataTable();
                Tabla = objDatos.EjecutarQry(String.Format(
                                                @"select IdProceso 
                                                from dbo.Procesos where IdProceso='{0}' ", Escapar(IdProceso)));
                objDatos = null;
                if (Tabla.Rows.Count > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception exc)
            {
                objDatos = null;
                // Rewraps the failure as a plain Exception with the same message and the caught
                // exception's inner exception, so callers can only catch it as Exception. Every
                // method in this class ends with the same pattern.
                throw new Exception(exc.Message, exc.InnerException);
            }
        }
        /// <summary>
        /// Checks dbo.ComponentesProcesos, dbo.OPProcesosEquipos and dbo.OPProcesoTerceros in that
        /// order. It returns false at the first table that holds the id, so the later queries are
        /// skipped. Each query uses top 1 because only existence matters. The method returns true
        /// only when none of the three tables has the id.
        /// </summary>
        public static bool ProcesoEliminable(String IdProceso)
        {
            AccesoDatos.clsAccesoDatos objDatos = new AccesoDatos.clsAccesoDatos();
            try
            {
                DataTable Tabla = new DataTable();
                Tabla = objDatos.EjecutarQry(String.Format(
                                                             @"select top 1 IdProceso 
                                                             from dbo.ComponentesProcesos where IdProceso='{0}' ", Escapar(IdProceso)));
                if (Tabla.Rows.Count > 0)
                {
                    objDatos = null;
                    return false;
                }

                Tabla = objDatos.EjecutarQry(String.Format(
                                                             @"select top 1 IdProceso 
                                                             from dbo.OPProcesosEquipos where IdProceso='{0}' ", Escapar(IdProceso)));
                if (Tabla.Rows.Count > 0)
                {
                    objDatos = null;
                    return false;
                }

                Tabla = objDatos.EjecutarQry(String.Format(
                                                             @"select top 1 IdProceso 
                                                             from dbo.OPProcesoTerceros where IdProceso='{0}' ", Escapar(IdProceso)));
                if (Tabla.Rows.Count > 0)
                {
                    objDatos = null;
                    return false;
                }

                objDatos = null;
                return true;
            }
            catch (Exception exc)
            {
                objDatos = null;
                throw new Exception(exc.Message, exc.InnerException);
            }
        }
        public static void Eliminar(String IdProceso)
        {
            AccesoDatos.clsAccesoDatos objDatos = new AccesoDatos.clsAccesoDatos();
            try
            {
                // The check runs inside the try block. Its exception therefore passes through the
                // catch below and is rewrapped with the same message before it reaches the caller.
                if (!ProcesoEliminable(IdProceso))
                {
                    throw new Exception(String.Format("El proceso {0} no se puede eliminar porque se encuentra relacionado en otras tablas.", IdProceso));
                }
                DataTable Tabla = new DataTable();
                // Runs only after ProcesoEliminable has returned true, and the returned table is
                // not used. An id with no matching row deletes nothing, and this code raises no
                // error for it.
                Tabla = objDatos.EjecutarQry(String.Format("delete dbo.Procesos where IdProceso='{0}' ", Escapar(IdProceso)));
                objDatos = null;
            }
            catch (Exception exc)
            {
                objDatos = null;
                throw new Exception(exc.Message, exc.InnerException);
            }
        }
        public static DataTable Seleccionar()
        {
            AccesoDatos.clsAccesoDatos objDatos = new AccesoDatos.clsAccesoDatos();
            try
            {
                DataTable Tabla = new DataTable();
                // The aliases Código and Descripción name the columns for display. The single-id
                // overload below returns the same five-column shape.
                Tabla = objDatos.EjecutarQry(@"select IdProceso AS Código, Proceso AS Descripción, TipoProceso, CostoEstandar, Estado
                                                from dbo.Procesos ");
                objDatos = null;
                return Tabla;
            }
            catch (Exception exc)
            {
                objDatos = null;
                throw new Exception(exc.Message, exc.InnerException);
            }
        }
        public static DataTable SeleccionarResumido()
        {
            AccesoDatos.clsAccesoDatos objDatos = new AccesoDatos.clsAccesoDatos();
            try
            {
                DataTable Tabla = new DataTable();
                // Lists only rows with estado=1 and returns just the code and description columns.
                Tabla = objDatos.EjecutarQry("select IdProceso AS Código, Proceso AS Descripción\r\n                                                from dbo.Procesos\r\n                                                where estado=1");
                objDatos = null;
                return Tabla;
            }
            catch (Exception exc)
            {
                objDatos = null;
                throw new Exception(exc.Message, exc.InnerException);
            }
        }
        public static DataTable Seleccionar(String IdProceso)
        {
            AccesoDatos.clsAccesoDatos objDatos = new AccesoDatos.clsAccesoDatos();
            try
            {
                DataTable Tabla = new DataTable();
                // Returns an empty table, rather than throwing, when no row has this id.
                Tabla = objDatos.EjecutarQry(String.Format(
                                                @"select IdProceso AS Código, Proceso AS Descripción, TipoProceso, CostoEstandar, Estado
                                                from dbo.Procesos
                                                where IdProceso='{0}'", Escapar(IdProceso)));
                objDatos = null;
                return Tabla;
            }
            catch (Exception exc)
            {
                objDatos = null;
                throw new Exception(exc.Message, exc.InnerException);
            }
        }
        public static DataTable SeleccionarPrimerRegistro()
        {
            AccesoDatos.clsAccesoDatos objDatos = new AccesoDatos.clsAccesoDatos();
            try
            {
                DataTable Tabla = new DataTable();
                // Unlike Seleccionar, returns every column. The row returned is the one with the
                // lowest IdProceso, and the table is empty when dbo.Procesos has no rows.
                Tabla = objDatos.EjecutarQry("select top 1 * from dbo.Procesos order by IdProceso");
                objDatos = null;
                return Tabla;
            }
            catch (Exception exc)
            {
                objDatos = null;
                throw new Exception(exc.Message, exc.InnerException);
            }
        }
        public static DataTable SeleccionarUltimoRegistro()
        {
            AccesoDatos.clsAccesoDatos objDatos = new AccesoDatos.clsAccesoDatos();
            try
            {
                DataTable Tabla = new DataTable();
                // Same as SeleccionarPrimerRegistro, but in descending order, so it returns the
                // row with the highest IdProceso.
                Tabla = objDatos.EjecutarQry("select top 1 * from dbo.Procesos order by IdProceso desc");
                objDatos = null;
                return Tabla;
            }
            catch (Exception exc)
            {
                objDatos = null;
                throw new Exception(exc.Message, exc.InnerException);
            }
        }
        public static DataTable SeleccionarSiguienteRegistro(String IdProceso)
        {
            AccesoDatos.clsAccesoDatos objDatos = new AccesoDatos.clsAccesoDatos();
            try
            {
                DataTable Tabla = new DataTable();
                // Picks the smallest IdProceso strictly greater than the given one. With ids A, B
                // and C, passing B returns C, and passing C returns an empty table, which marks
                // the end for the caller.
                Tabla = objDatos.EjecutarQry(String.Format("select top 1 * from dbo.Procesos where IdProceso>'{0}' order by IdProceso", Escapar(IdProceso)));
                objDatos = null;
                return Tabla;
            }
            catch (Exception exc)
            {
                objDatos = null;
                throw new Exception(exc.Message, exc.InnerException);
            }
        }
        public static DataTable SeleccionarAnteriorRegistro(String IdProceso)
        {
            AccesoDatos.clsAccesoDatos objDatos = new AccesoDatos.clsAccesoDatos();
            try
            {
                DataTable Tabla = new DataTable();
                // Mirrors the next-row query: using < with descending order gives the nearest
                // lower id. With ids A, B and C, passing B returns A, and passing A returns an
                // empty table.
                Tabla = objDatos.EjecutarQry(String.Format("select top 1 * from dbo.Procesos where IdProceso<'{0}' order by IdProceso desc", Escapar(IdProceso)));
                objDatos = null;
                return Tabla;
            }
            catch (Exception exc)
            {
                objDatos = null;
                throw new Exception(exc.Message, exc.InnerException);
            }
        }
        public static DataTable SeleccionarTerceros()
        {
            AccesoDatos.clsAccesoDatos objDatos = new AccesoDatos.clsAccesoDatos();
            try
            {
                DataTable Tabla = new DataTable();
                // Returns every column of the vwTerceros view with no filter, and takes no process
                // id.
                Tabla = objDatos.EjecutarQry(@"select *
                                               from dbo.vwTerceros");
                objDatos = null;
                return Tabla;
            }
            catch (Exception exc)
            {
                objDatos = null;
                throw new Exception(exc.Message, exc.InnerException);
            }
        }

        /// <summary>
        /// Saves in a single statement. If a row with this IdProceso exists it is updated, and
        /// otherwise a new row is inserted, so the same call serves both creating and editing.
        /// </summary>
        public static void Guardar(String IdProceso, String Proceso, String TipoProceso, float CostoEstandar, Boolean Estado)
        {
            AccesoDatos.clsAccesoDatos objDatos = new AccesoDatos.clsAccesoDatos();
            try
            {
                // Quotes in the description are removed here rather than doubled as Escapar does,
                // so a description typed as A'B is stored as AB. Proceso must not be null, or
                // Replace throws and the catch rewraps that failure.
                Proceso = Proceso.Replace("'", "");
                String SQLQuery = "";

                // CostoEstandar is formatted with the invariant culture, so 12.5 is written as
                // 12.5 even when the current culture uses a comma as the decimal separator. Estado
                // is concatenated as True or False, which SQL Server converts to 1 or 0 for a bit
                // column.
                SQLQuery = String.Concat("if exists(select IdProceso from dbo.Procesos where IdProceso='", Escapar(IdProceso), @"') 
                                    update dbo.Procesos
	                                    set Proceso='", Proceso, @"',
                                            TipoProceso='", Escapar(TipoProceso), @"',
                                            CostoEstandar='", CostoEstandar.ToString(CultureInfo.InvariantCulture), @"',
                                            Estado='", Estado, @"'
	                                where IdProceso='", Escapar(IdProceso), @"'
                                    else
	                                insert into dbo.Procesos(Proceso, TipoProceso, CostoEstandar, Estado)
	                                values ('", Proceso, "', '", Escapar(TipoProceso), "', '", CostoEstandar.ToString(CultureInfo.InvariantCulture), "', '", Estado, "')");

                // The DataTable returned for this statement is discarded.
                objDatos.EjecutarQry(SQLQuery);
                objDatos = null;
            }
            catch (Exception exc)
            {
                objDatos = null;
                throw new Exception(exc.Message, exc.InnerException);
            }
        }
    }
}
