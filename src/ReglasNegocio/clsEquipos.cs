/*
 * Business rules for equipment records, each a static method that opens its own data-access
 * object, builds a SQL string and runs it through EjecutarQry. Text values go through Escapar, so
 * single quotes are doubled before they are placed in literals. The read methods return the
 * DataTable as produced, and callers read the named columns from it. Navigation methods walk the
 * table in IdEquipo order. Eliminar calls EquipoEliminable first and deletes only when no process
 * tables refer to the equipment. Guardar inserts or updates in a single SQL batch.
 */
using System;
using SELRAZO.AccesoDatos;
using System.Data;

namespace SELRAZO.ReglasNegocio
{
    class clsEquipos
    {
        /// <summary>
        /// Returns true when at least one Equipos row has the given IdEquipo. The catch throws a
        /// new Exception carrying the original message and the original's InnerException, not the
        /// original exception object; every method here follows the same pattern.
        /// </summary>
        public static bool ExisteEquipo(string IdEquipo)
        {
            clsAccesoDatos Datos = new clsAccesoDatos();
            try
            {
                DataTable dt = new DataTable();
                dt = Datos.EjecutarQry(string.Format(@"select IdEquipo 
                                                from dbo.Equipos where IdEquipo='{0}' ", Escapar(IdEquipo)));
                Datos = null;
                if (dt.Rows.Count > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception err)
            {
                Datos = null;
                throw new Exception(err.Message, err.InnerException);
            }
        }
        /// <summary>
        /// An equipment record can be removed only when neither ComponentesProcesos nor
        /// OPProcesosEquipos references it. The tables are checked in that order, and the method
        /// returns false at the first one with a match, so the second query runs only if the first
        /// finds nothing.
        /// </summary>
        public static bool EquipoEliminable(string IdEquipo)
        {
            clsAccesoDatos Datos = new clsAccesoDatos();
            try
            {
                DataTable dt = new DataTable();
                // Top 1 is enough because only the existence of a reference matters, not how many
                // there are.
                dt = Datos.EjecutarQry(string.Format(@"select top 1 IdEquipo 
                                                             from dbo.ComponentesProcesos where IdEquipo='{0}' ", Escapar(IdEquipo)));
                if (dt.Rows.Count > 0)
                {
                    Datos = null;
                    return false;
                }

                dt = Datos.EjecutarQry(string.Format(@"select top 1 IdEquipo 
                                                             from dbo.OPProcesosEquipos where IdEquipo='{0}' ", Escapar(IdEquipo)));
                if (dt.Rows.Count > 0)
                {
                    Datos = null;
                    return false;
                }

                Datos = null;
                return true;
            }
            catch (Exception err)
            {
                Datos = null;
                throw new Exception(err.Message, err.InnerException);
            }
        }
        /// <summary>
        /// Deletes one equipment record after the reference check. A referenced record makes this
        /// throw with a message naming the IdEquipo, and no delete is sent.
        /// </summary>
        public static void Eliminar(string IdEquipo)
        {
            clsAccesoDatos Datos = new clsAccesoDatos();
            try
            {
                // EquipoEliminable creates its own data-access object, separate from Datos in this
                // method.
                if (!EquipoEliminable(IdEquipo))
                {
                    throw new Exception(string.Format("El equipo {0} no se puede eliminar porque se encuentra relacionado en otras tablas.", IdEquipo));
                }
                DataTable dt = new DataTable();
                dt = Datos.EjecutarQry(string.Format(@"delete dbo.Equipos where IdEquipo='{0}' ", Escapar(IdEquipo)));

                Datos = null;
            }
            catch (Exception err)
            {
                Datos = null;
                throw new Exception(err.Message, err.InnerException);
            }
        }
        /// <summary>
        /// Lists every equipment record with its unit name, capacity, per-minute value and state.
        /// The comma join with the IdUnidad condition acts as an inner join, so equipment whose
        /// IdUnidad has no Unidades row does not appear.
        /// </summary>
        public static DataTable Seleccionar()
        {
            clsAccesoDatos Datos = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                dt = Datos.EjecutarQry(@"select e.IdEquipo AS Código, e.Equipo AS Descripción, u.Unidad, e.Capacidad, e.ValorMinuto, e.Estado
                                                from dbo.Equipos e, dbo.Unidades u
                                                where e.IdUnidad=u.IdUnidad");
                Datos = null;
                return dt;
            }
            catch (Exception err)
            {
                throw new Exception(err.Message, err.InnerException);
            }
            finally
            {
                dt.Dispose();
                Datos = null;
            }
        }

        /// <summary>
        /// Same join as Seleccionar, but it returns only code, description, unit and capacity,
        /// without ValorMinuto or Estado.
        /// </summary>
        public static DataTable SeleccionarEquipos()
        {
            clsAccesoDatos Datos = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                dt = Datos.EjecutarQry(@"select e.IdEquipo AS Código, e.Equipo AS Descripción, u.Unidad, e.Capacidad
                                                from dbo.Equipos e, dbo.Unidades u
                                                where e.IdUnidad=u.IdUnidad");
                Datos = null;
                return dt;
            }
            catch (Exception err)
            {
                throw new Exception(err.Message, err.InnerException);
            }
            finally
            {
                dt.Dispose();
                Datos = null;
            }
        }
        /// <summary>
        /// Single-record lookup. Unlike the list queries it also returns e.IdUnidad, so a caller
        /// can set a unit selector as well as show the unit name. No match gives an empty table.
        /// </summary>
        public static DataTable Seleccionar(string IdEquipo)
        {
            clsAccesoDatos Datos = new clsAccesoDatos();
            try
            {
                DataTable dt = new DataTable();
                dt = Datos.EjecutarQry(string.Format(@"select e.IdEquipo AS Código, e.Equipo AS Descripción,
                                                                    e.IdUnidad, u.Unidad, e.Capacidad, e.ValorMinuto, e.Estado
                                                             from dbo.Equipos e, dbo.Unidades u
                                                             where e.IdUnidad=u.IdUnidad 
                                                                And e.IdEquipo='{0}'", Escapar(IdEquipo)));
                Datos = null;
                return dt;
            }
            catch (Exception err)
            {
                Datos = null;
                throw new Exception(err.Message, err.InnerException);
            }

        }
        /// <summary>
        /// First and last records are the lowest and highest IdEquipo in the database's string
        /// ordering, not in insertion order.
        /// </summary>
        public static DataTable SeleccionarPrimerRegistro()
        {
            clsAccesoDatos Datos = new clsAccesoDatos();
            try
            {
                DataTable dt = new DataTable();
                dt = Datos.EjecutarQry(@"select top 1 * from dbo.Equipos order by IdEquipo");
                Datos = null;
                return dt;
            }
            catch (Exception err)
            {
                Datos = null;
                throw new Exception(err.Message, err.InnerException);
            }
        }
        public static DataTable SeleccionarUltimoRegistro()
        {
            clsAccesoDatos Datos = new clsAccesoDatos();
            try
            {
                DataTable dt = new DataTable();
                dt = Datos.EjecutarQry(@"select top 1 * from dbo.Equipos order by IdEquipo desc");
                Datos = null;
                return dt;
            }
            catch (Exception err)
            {
                Datos = null;
                throw new Exception(err.Message, err.InnerException);
            }
        }
        /// <summary>
        /// Returns the next record after the given code. With codes E01, E02 and E03, the value E02
        /// yields E03, while E03 yields an empty table, which marks the end of the list.
        /// </summary>
        public static DataTable SeleccionarSiguienteRegistro(string IdEquipo)
        {
            clsAccesoDatos Datos = new clsAccesoDatos();
            try
            {
                DataTable dt = new DataTable();
                dt = Datos.EjecutarQry(string.Format(@"select top 1 * from dbo.Equipos where IdEquipo>'{0}' order by IdEquipo", Escapar(IdEquipo)));
                Datos = null;
                return dt;
            }
            catch (Exception err)
            {
                Datos = null;
                throw new Exception(err.Message, err.InnerException);
            }
        }
        /// <summary>
        /// Mirror of SeleccionarSiguienteRegistro: the comparison is reversed and the order is
        /// descending. With E01 the result is an empty table.
        /// </summary>
        public static DataTable SeleccionarAnteriorRegistro(string IdEquipo)
        {
            clsAccesoDatos Datos = new clsAccesoDatos();
            try
            {
                DataTable dt = new DataTable();
                dt = Datos.EjecutarQry(string.Format(@"select top 1 * from dbo.Equipos where IdEquipo<'{0}' order by IdEquipo desc", Escapar(IdEquipo)));
                Datos = null;
                return dt;
            }
            catch (Exception err)
            {
                Datos = null;
                throw new Exception(err.Message, err.InnerException);
            }
        }
        /// <summary>
        /// Inserts the equipment when IdEquipo is absent and updates every other column when it is
        /// present, all in one batch. A null IdEquipo or Equipo makes Replace throw, and the catch
        /// rethrows that as a plain Exception.
        /// </summary>
        public static void Guardar(string IdEquipo, string Equipo, string IdUnidad, float Capacidad, Boolean Estado, 
                                    float ValorMinuto)
        {
            clsAccesoDatos Datos = new clsAccesoDatos();
            try
            {
                // The ID and description have their quotes removed rather than doubled, so a
                // description such as 12' saw is stored as 12 saw.
                IdEquipo = IdEquipo.Replace("'", "");
                Equipo = Equipo.Replace("'", "");

                string strSql = "";
                // The numbers are formatted with the invariant culture, so 2.5 is sent as 2.5
                // rather than 2,5 under a comma-decimal culture. Estado goes in through
                // Boolean.ToString as the text True or False.
                strSql = string.Format(@"if exists(select IdEquipo from dbo.Equipos where IdEquipo='{0}') 
                                                   update dbo.Equipos
                                        	           set Equipo='{1}',
                                                           IdUnidad='{2}',
                                                           Capacidad='{3}',
                                                           Estado='{4}',
                                                           ValorMinuto='{5}'
                                        	          where IdEquipo='{0}'
                                                   else
                                        	          insert into dbo.Equipos(IdEquipo, Equipo, IdUnidad, Capacidad, Estado, ValorMinuto)
                                        	          values ('{0}', '{1}', '{2}', '{3}', '{4}', '{5}')", IdEquipo, Equipo, Escapar(IdUnidad), 
                                                                 Capacidad.ToString(System.Globalization.CultureInfo.InvariantCulture), Estado,
                                                                 ValorMinuto.ToString(System.Globalization.CultureInfo.InvariantCulture));
                Datos.EjecutarQry(strSql);
            }
            catch (Exception err)
            {
                throw new Exception(err.Message, err.InnerException);
            }
            finally
            {
                Datos = null;
            }
        }

        /// <summary>
        /// Doubles each single quote so that the value stays inside a SQL string literal: O'Brien
        /// becomes O''Brien. Null comes back as null, and string.Format writes it as empty text.
        /// </summary>
        private static string Escapar(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }
    }
}
