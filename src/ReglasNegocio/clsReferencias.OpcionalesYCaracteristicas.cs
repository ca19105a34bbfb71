/*
 * Static queries that read a product reference's components, connector, characteristics and the
 * products flagged as sold out, each returning rows from the database. Every method follows the
 * same pattern: it creates its own clsAccesoDatos, runs one parameterized query through
 * EjecutarQry, and returns the DataTable or a single value. On failure, it throws a new Exception
 * with the original message and the original's inner exception. A finally block disposes the table
 * and the connection object. No state is shared between calls, so they can be made in any order.
 */
using SELRAZO.AccesoDatos;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace SELRAZO.ReglasNegocio
{
    partial class clsReferencias
    {
        /// <summary>
        /// Returns the optional components of a reference that sit at one level, joined with each
        /// component's own reference data for tax, cost and warehouse.
        /// </summary>
        public static DataTable ConsultarOpcionalesNivel(string IdReferencia, int Nivel)
        {
            clsAccesoDatos conexion = new clsAccesoDatos();
            DataTable datos = new DataTable();

            try
            {

                // A null nivel counts as level 1 and a null obligatorio counts as optional. For
                // example, Nivel 1 matches components stored with nivel 1 or with no level at all.
                // Rows are ordered by component name within the level.
                datos = conexion.EjecutarQry(string.Format(@"select rc.IdReferencia, rc.idcomponente, rc.componente, rc.cantidad, ISNULL(rc.valor,0) as valor, rc.obligatorio, CAST(ISNULL(rc.nivel,1) as INTEGER) as nivel, rc.estado, r.iva, r.impoconsumo, ISNULL(r.costoreal,0) as costoreal, r.idbodega
                                                                    from referenciascomponentes  rc
                                                                    inner join referencias r on rc.idcomponente=r.IdReferencia 
                                                                  where rc.IdReferencia=@IdReferencia  and ISNULL(rc.obligatorio,0)=0 and ISNULL(rc.nivel,1)=@nivel
                                                            order by CAST(ISNULL(rc.nivel,1) as INTEGER), rc.componente"), new SqlParameter("IdReferencia", IdReferencia), new SqlParameter("nivel", Nivel));

                return datos;
            }
            catch (Exception ex)
            {
                // The new exception keeps the original message and inner exception, but not the
                // original exception object itself.
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                // This runs after the return value has been chosen, on the same table instance
                // that is returned.
                datos.Dispose();
                conexion.Dispose();
            }
        }


        /// <summary>
        /// Same as the two-argument overload, but narrowed to one component. It returns at most the
        /// rows linking this reference to that component at the given level.
        /// </summary>
        public static DataTable ConsultarOpcionalesNivel(string IdReferencia, string IdComponente, int Nivel)
        {
            clsAccesoDatos conexion = new clsAccesoDatos();
            DataTable datos = new DataTable();

            try
            {

                // Uses the same null handling as the other overload: a missing level is treated as
                // 1 and a missing obligatorio as optional.
                datos = conexion.EjecutarQry(string.Format(@"select rc.IdReferencia, rc.idcomponente, rc.componente, rc.cantidad, ISNULL(rc.valor,0) as valor, rc.obligatorio, CAST(ISNULL(rc.nivel,1) as INTEGER) as nivel, rc.estado, r.iva, r.impoconsumo, ISNULL(r.costoreal,0) as costoreal, r.idbodega
                                                                    from referenciascomponentes  rc
                                                                    inner join referencias r on rc.idcomponente=r.IdReferencia 
                                                                  where rc.IdReferencia=@IdReferencia  and rc.idcomponente=@idcomponente  and ISNULL(rc.obligatorio,0)=0 and ISNULL(rc.nivel,1)=@nivel
                                                            order by CAST(ISNULL(rc.nivel,1) as INTEGER), rc.componente"), new SqlParameter("IdReferencia", IdReferencia), new SqlParameter("idcomponente", IdComponente), new SqlParameter("nivel", Nivel));

                return datos;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                datos.Dispose();
                conexion.Dispose();
            }
        }

        /// <summary>
        /// Returns the connector text for one level of a reference's components, or an empty string
        /// when that level has no components.
        /// </summary>
        public static string ConsultarConectorNivel(string IdReferencia, int Nivel)
        {
            clsAccesoDatos conexion = new clsAccesoDatos();
            DataTable datos = new DataTable();

            try
            {
                // The subquery looks up each component's connector by idconector. GROUP BY yields
                // one row per distinct idconector at the level. This level filter does not exclude
                // obligatory components. A component whose idconector has no match in conectores
                // yields a NULL conector.
                datos = conexion.EjecutarQry(string.Format(@"SELECT 
                                                                (SELECT TOP 1 c.conector 
                                                                 FROM conectores c 
                                                                 WHERE idconector = rc.idconector) AS conector
                                                            FROM referenciascomponentes rc 
                                                            WHERE rc.IdReferencia = @IdReferencia 
                                                              AND ISNULL(rc.nivel, 1) = @nivel
                                                            GROUP BY rc.idconector"),
                                                new SqlParameter("IdReferencia", IdReferencia),
                                                new SqlParameter("nivel", Nivel));

                // Only the first row is read. If components at one level use two different
                // connectors, two rows come back, and the query has no ORDER BY to decide which
                // one is first. A NULL conector comes back as DBNull, whose ToString is an empty
                // string.
                if (datos.Rows.Count > 0)
                    return datos.Rows[0]["conector"].ToString();
                else
                    return "";
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                datos.Dispose();
                conexion.Dispose();
            }
        }


        /// <summary>
        /// Returns the components marked obligatory for a reference, with the tax and cost fields
        /// of each component's own reference, plus ipc. Level is not considered here.
        /// </summary>
        public static DataTable ConsultarObligatorios(string IdReferencia)
        {
            clsAccesoDatos conexion = new clsAccesoDatos();
            DataTable datos = new DataTable();

            try
            {

                // Only rows with obligatorio equal to 1 qualify, so a null obligatorio is never
                // obligatory. Missing valor, costoreal and ipc are returned as 0.
                datos = conexion.EjecutarQry(string.Format(@"select rc.IdReferencia, rc.idcomponente, rc.componente, rc.cantidad, ISNULL(rc.valor,0) as valor, rc.obligatorio, rc.estado, r.iva, r.impoconsumo, ISNULL(r.costoreal,0) as costoreal, r.idbodega, ISNULL(r.ipc,0) as ipc
                                                                from referenciascomponentes rc
                                                                inner join referencias r on rc.idcomponente=r.IdReferencia 
                                                                where rc.IdReferencia=@IdReferencia  and ISNULL(rc.obligatorio,0) = 1
                                                            order by rc.componente"), new SqlParameter("IdReferencia", IdReferencia));

                return datos;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                datos.Dispose();
                conexion.Dispose();
            }
        }


        /// <summary>
        /// Lists the characteristic names of the group assigned to a reference.
        /// </summary>
        public static DataTable SeleccionarCaracteristicas(string IdReferencia)
        {
            clsAccesoDatos conexion = new clsAccesoDatos();
            DataTable datos = new DataTable();

            try
            {
                // Inner joins mean a reference with no characteristic group, or with a group that
                // has no characteristics, returns an empty table. A characteristic with a null
                // estado counts as active. Names are sorted in descending order.
                datos = conexion.EjecutarQry(string.Format(@"select r.IdReferencia as IdReferencia, c.caracteristica from Referencias r 
                                                                inner join gruposcaracteristicas gc on r.idgrupocaracteristica=gc.idgrupo
                                                                inner join caracteristicas c on gc.idgrupo=c.idgrupo
                                                                where r.IdReferencia=@IdReferencia and ISNULL(c.estado,1)=1
                                                                order by c.caracteristica desc"),
                                                    new SqlParameter("IdReferencia", IdReferencia));

                return datos;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                datos.Dispose();
                conexion.Dispose();
            }
        }
        /// <summary>
        /// Returns the id and name, aliased as Descripcion, of every reference whose
        /// productoagotado flag is 1, sorted by name.
        /// </summary>
        public static DataTable SeleccionarProdcutosAgotados()
        {
            clsAccesoDatos conexion = new clsAccesoDatos();
            DataTable datos = new DataTable();

            try
            {
                string bdAdmitivo = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];
                // A null productoagotado is treated as 0, so those references are left out.
                datos = conexion.EjecutarQry(string.Format(@"select IdReferencia, Referencia as Descripcion
                                                                    from Referencias 
                                                                    where ISNULL(productoagotado,0)=1
                                                                   order by Referencia ", bdAdmitivo));

                return datos;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                datos.Dispose();
                conexion.Dispose();
            }
        }
    }
}
