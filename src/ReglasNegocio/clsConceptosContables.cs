/*
 * Reads, looks up, steps through, deletes and saves rows of the ConceptosContables table. Each
 * static method builds its own clsAccesoDatos and sends one SQL batch through EjecutarQry, passing
 * the code as a parameter where one is needed. Most methods return the resulting DataTable; the
 * existence, delete and percentage checks derive a bool or decimal from its rows. The first, last,
 * next and previous lookups let a caller move record by record in IdConceptoContable order by
 * feeding each returned id back in as Codigo. Guardar writes a whole record as insert-or-update
 * keyed on IdConceptoContable, and query failures are rethrown as a plain Exception.
 */
namespace SELRAZO.ReglasNegocio
{
    using SELRAZO.AccesoDatos;
    using System;
    using System.Data;
    using System.Data.SqlClient;

    internal class clsConceptosContables
    {
        /// <summary>
        /// Checks whether a concept with this exact code exists: true when the lookup returns at
        /// least one row, false when it returns none.
        /// </summary>
        public static bool ExisteConceptoContable(string Codigo)
        {
            clsAccesoDatos datos = new clsAccesoDatos();
            DataTable qry = new DataTable();
            try
            {
                // A null code is sent as an empty string, so the parameter always has a value.
                qry = datos.EjecutarQry($@"select IdConceptoContable 
                                                            from ConceptosContables
                                                            where  IdConceptoContable=@codigo ", new SqlParameter("codigo", Codigo ?? string.Empty));
                if (qry.Rows.Count > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                // The new exception carries the same message and the original's inner exception;
                // the caught exception itself is not attached as the inner one.
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                datos = null;
                qry.Dispose();
            }
        }
        /// <summary>
        /// Deletes the concept with this code. The result is true only when the delete removed at
        /// least one row.
        /// </summary>
        public static bool EliminarConceptoContable(string Codigo)
        {
            clsAccesoDatos datos = new clsAccesoDatos();
            DataTable qry = new DataTable();
            try
            {
                // The trailing SELECT reads @@ROWCOUNT right after the DELETE in the same batch,
                // so it yields one row when something was deleted and no rows otherwise; most
                // statements placed between the two would change the count.
                qry = datos.EjecutarQry($@"delete   from ConceptosContables
                                                            where  IdConceptoContable=@codigo;
                                                            select 1 as Eliminado where @@ROWCOUNT > 0", new SqlParameter("codigo", Codigo ?? string.Empty));
                // Example: deleting an existing code gives @@ROWCOUNT 1, one row and true; an
                // unknown code gives 0, an empty table and false.
                if (qry.Rows.Count > 0)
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
                datos = null;
                qry.Dispose();
            }
        }
        /// <summary>
        /// Returns every column of every concept, unfiltered.
        /// </summary>
        public static DataTable Seleccionar()
        {
            clsAccesoDatos datos = new clsAccesoDatos();
            DataTable qry = new DataTable();
            try
            {
                qry = datos.EjecutarQry($@"select * 
                                                             from ConceptosContables");
                return qry;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                datos.Dispose();
                qry.Dispose();
            }
        }
        /// <summary>
        /// Lists only active concepts (Estado=1), limited to id and description.
        /// </summary>
        public static DataTable SeleccionarActivos()
        {
            clsAccesoDatos datos = new clsAccesoDatos();
            DataTable qry = new DataTable();
            try
            {
                qry = datos.EjecutarQry($@"select IdConceptoContable, Descripcion 
                                                             from ConceptosContables 
                                                             where Estado=1");
                return qry;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                datos = null;
                qry.Dispose();
            }
        }
        /// <summary>
        /// Feeds a selection list of active concepts: it returns the id, a display text that takes
        /// the place of Descripcion, and the base percentage.
        /// </summary>
        public static DataTable SeleccionarActivosCombo()
        {
            clsAccesoDatos datos = new clsAccesoDatos();
            DataTable qry = new DataTable();
            try
            {
                // Example: id 5105 with description Honorarios becomes '5105 | Honorarios', and a
                // NULL porcbase comes back as 0; under the default CONCAT_NULL_YIELDS_NULL setting
                // a NULL description makes the whole display text NULL.
                qry = datos.EjecutarQry($@"SELECT IdConceptoContable, 
                                                               CAST(IdConceptoContable AS VARCHAR(MAX)) + ' | ' + Descripcion AS Descripcion, 
                                                               ISNULL(porcbase, 0) AS porcbase
                                                        FROM ConceptosContables 
                                                        WHERE Estado = 1");
                return qry;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                datos = null;
                qry.Dispose();
            }
        }
        /// <summary>
        /// Returns all columns of the concept whose id equals the code; the table is empty when
        /// none matches.
        /// </summary>
        public static DataTable Seleccionar(string Codigo)
        {
            clsAccesoDatos datos = new clsAccesoDatos();
            DataTable qry = new DataTable();
            try
            {
                qry = datos.EjecutarQry($@"select *
                                                            from ConceptosContables
                                                            where IdConceptoContable=@codigo", new SqlParameter("codigo", Codigo ?? string.Empty));
                return qry;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                datos = null;
                qry.Dispose();
            }
        }
        /// <summary>
        /// Gets a concept's base percentage as a decimal, falling back to 0 both when the code
        /// matches no row and when porcbase is NULL.
        /// </summary>
        public static decimal PorcentajeBase(string Codigo)
        {
            clsAccesoDatos datos = new clsAccesoDatos();
            DataTable qry = new DataTable();
            try
            {
                qry = datos.EjecutarQry($@"select ISNULL(porcbase,0) AS porcbase 
                                                            from  ConceptosContables
                                                            where  IdConceptoContable=@codigo ", new SqlParameter("codigo", Codigo));
                // The first row's porcbase is converted by parsing its text form, so a stored 19.5
                // becomes 19.5m; a NULL has already been turned into 0 by the query.
                if (qry.Rows.Count > 0)
                    return decimal.Parse(qry.Rows[0]["porcbase"].ToString());
                else
                    return 0;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                datos.Dispose();
                qry.Dispose();
            }
        }
        /// <summary>
        /// Ordered by IdConceptoContable, so the first row is the lowest id.
        /// </summary>
        public static DataTable SeleccionarPrimerRegistro()
        {
            clsAccesoDatos datos = new clsAccesoDatos();
            DataTable qry = new DataTable();
            try
            {
                qry = datos.EjecutarQry($@"SELECT TOP 1  * from ConceptosContables order by IdConceptoContable");
                return qry;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                datos = null;
                qry.Dispose();
            }
        }
        /// <summary>
        /// Mirror of SeleccionarPrimerRegistro: the descending order makes TOP 1 the highest id,
        /// and an empty table gives an empty result.
        /// </summary>
        public static DataTable SeleccionarUltimoRegistro()
        {
            clsAccesoDatos datos = new clsAccesoDatos();
            DataTable qry = new DataTable();
            try
            {
                qry = datos.EjecutarQry($@"SELECT TOP 1  * from ConceptosContables order by IdConceptoContable desc");
                return qry;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                datos = null;
                qry.Dispose();
            }
        }
        /// <summary>
        /// Next record after the given code: the ascending order makes TOP 1 the nearest greater
        /// id. An empty result means there is nothing after it.
        /// </summary>
        public static DataTable SeleccionarSiguienteRegistro(string Codigo)
        {
            clsAccesoDatos datos = new clsAccesoDatos();
            DataTable qry = new DataTable();
            try
            {
                // Example: with ids 10, 20 and 30, code 20 returns the row for 30 and code 30
                // returns no rows.
                qry = datos.EjecutarQry($@"SELECT TOP 1   * from ConceptosContables where IdConceptoContable > @codigo order by IdConceptoContable", new SqlParameter("codigo", Codigo ?? string.Empty));
                return qry;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                datos = null;
                qry.Dispose();
            }
        }
        /// <summary>
        /// Previous record before the given code: the descending order makes TOP 1 the nearest
        /// smaller id, and an empty result means nothing comes before it.
        /// </summary>
        public static DataTable SeleccionarAnteriorRegistro(string Codigo)
        {
            clsAccesoDatos datos = new clsAccesoDatos();
            DataTable qry = new DataTable();
            try
            {
                // Example: with ids 10, 20 and 30, code 20 returns the row for 10 and code 10
                // returns no rows.
                qry = datos.EjecutarQry($@"SELECT TOP 1  * from ConceptosContables where IdConceptoContable <@codigo order by IdConceptoContable desc", new SqlParameter("codigo", Codigo ?? string.Empty));
                return qry;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                datos = null;
                qry.Dispose();
            }
        }
        public static bool Guardar(string Codigo, string Descripcion, bool Estado, string Ventas, string DevVentas, string Compras, string DevCompras, string Egresos, string Gastos, string Recibo, string pinventario, string pcosto)
        {
            clsAccesoDatos datos = new clsAccesoDatos();
            try
            {
                // The UPDATE changes the row when it exists and touches nothing otherwise; the
                // INSERT then runs only if no row with that code exists. Example: a new code
                // updates 0 rows and inserts one, while an existing code is updated and the NOT
                // EXISTS check skips the insert. porcbase is not written by this batch.
                datos.EjecutarQry($@" update ConceptosContables
	                                    set Descripcion=@descripcion,
                                            Estado=@estado,
                                            Venta=@venta,
                                            DevVenta=@devventa,
                                            Compra=@compra,
                                            DevCompra=@devcompra,
                                            Egreso=@egreso,
                                            Gasto=@gasto,
                                            Recibo=@recibo,
                                            inventario=@inventario,
                                            costo=@costo
	                                where IdConceptoContable=@codigo;
                                    
	                                insert into ConceptosContables(IdConceptoContable, Descripcion, Estado, Venta, DevVenta, Compra, DevCompra, Egreso, Gasto, Recibo, inventario, costo)
	                                SELECT  @codigo, @descripcion, @estado, @venta, @devventa, @compra, @devcompra, @egreso, @gasto, @recibo, @inventario, @costo
                                    where NOT EXISTS(select IdConceptoContable from ConceptosContables where  IdConceptoContable=@codigo)",
                                    new SqlParameter("codigo", Codigo),
                                    new SqlParameter("descripcion", Descripcion),
                                    new SqlParameter("estado", Estado),
                                    new SqlParameter("venta", Ventas),
                                    new SqlParameter("devventa", DevVentas),
                                    new SqlParameter("compra", Compras),
                                    new SqlParameter("devcompra", DevCompras),
                                    new SqlParameter("egreso", Egresos),
                                    new SqlParameter("gasto", Gastos),
                                    new SqlParameter("recibo", Recibo),
                                    new SqlParameter("inventario", pinventario),
                                    new SqlParameter("costo", pcosto));
                // Reached once the batch completes, with no check of how many rows changed.
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                datos = null;
            }
        }
    }
}
