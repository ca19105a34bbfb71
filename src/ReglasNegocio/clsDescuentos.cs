/*
 * Reads and writes the descuentos table of discount percentages and the permisosdescuentos table
 * that grants those percentages to users. Each public static method opens a new clsAccesoDatos and
 * runs one parameterised statement through EjecutarQry. GuardarPermisos is the exception: it opens
 * its own connection and transaction. The percentage is the key throughout, used by lookups, the
 * upsert, the delete and the first, last, next and previous navigation. No state is kept between
 * calls, so the methods can be called in any order.
 */
using System;
using System.Linq;
using System.Data;
using SELRAZO.AccesoDatos;
using System.Data.SqlClient;

namespace SELRAZO.ReglasNegocio
{
    class clsDescuentos
    {
        /// <summary>
        /// Returns true when at least one descuentos row has this percentage and false otherwise;
        /// Codigo is sent as a string parameter and the comparison with porcentaje happens on the
        /// server.
        /// </summary>
        public static bool ExistePorcentaje(string Codigo)
        {
            clsAccesoDatos objDAtos = new clsAccesoDatos();
            DataTable dtbDatos = new DataTable();
            try
            {
                dtbDatos = objDAtos.EjecutarQry(string.Format(@"select porcentaje 
                                                            from descuentos
                                                            where porcentaje=@porcentaje "), new SqlParameter("porcentaje", Codigo));
                if (dtbDatos.Rows.Count > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                // Only the message and the inner exception of ex are carried over, not its type or
                // stack trace, so callers of any method in these classes cannot catch SqlException
                // or other specific types; the same rewrap is used in every catch below.
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objDAtos = null;
                dtbDatos.Dispose();
            }
        }

        /// <summary>
        /// Every column of every discount, active or not, with no ORDER BY, so row order is
        /// whatever the server returns.
        /// </summary>
        public static DataTable Seleccionar()
        {
            clsAccesoDatos objDAtos = new clsAccesoDatos();
            DataTable dtbDatos = new DataTable();
            try
            {
                dtbDatos = objDAtos.EjecutarQry(string.Format(@"select *
                                                             from descuentos"));
                return dtbDatos;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objDAtos = null;
                dtbDatos.Dispose();
            }
        }

        /// <summary>
        /// Only rows whose Estado is 1, the value Guardar writes when pestado is true, since a bool
        /// parameter reaches SQL Server as a bit.
        /// </summary>
        public static DataTable SeleccionarActivos()
        {
            clsAccesoDatos objDAtos = new clsAccesoDatos();
            DataTable dtbDatos = new DataTable();
            try
            {
                dtbDatos = objDAtos.EjecutarQry(string.Format(@"select *
                                                             from descuentos where Estado=1"));
                return dtbDatos;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objDAtos = null;
                dtbDatos.Dispose();
            }
        }

        /// <summary>
        /// Builds a full checklist of discounts for one user. The first branch returns the user's
        /// permission rows with their stored estado and the description looked up from descuentos.
        /// The second branch adds every discount the user has no permission row for, with estado 0.
        /// For example, with percentages 5, 10 and 15 and one permission row for 10 with estado 1,
        /// the result holds 10 with estado 1 plus 5 and 15 with estado 0.
        /// </summary>
        public static DataTable SeleccionarDescuentosUsuarios(string pidusuario)
        {
            clsAccesoDatos objDAtos = new clsAccesoDatos();
            DataTable dtbDatos = new DataTable();
            try
            {
                dtbDatos = objDAtos.EjecutarQry(string.Format(@"select idusuario, porcentaje, 
                       (select descripcion from descuentos d where d.porcentaje=permisosdescuentos.porcentaje) as descripcion, 
                       estado
                from permisosdescuentos 
                where idusuario=@idusuario

                union 

                select @idusuario, porcentaje, descripcion, 0
                from descuentos 
                where porcentaje NOT IN(select porcentaje from permisosdescuentos where idusuario=@idusuario)"), new SqlParameter("idusuario", pidusuario));
                return dtbDatos;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objDAtos = null;
                dtbDatos.Dispose();
            }
        }
        /// <summary>
        /// Only the percentages the user may apply: the inner join keeps permission rows whose
        /// percentage still exists in descuentos, both estado columns must be '1', and the list is
        /// sorted from the lowest percentage up.
        /// </summary>
        public static DataTable SeleccionarDescuentosUsuario(string pidusuario)
        {
            clsAccesoDatos objDAtos = new clsAccesoDatos();
            DataTable dtbDatos = new DataTable();
            try
            {
                dtbDatos = objDAtos.EjecutarQry(string.Format(@"select p.porcentaje, d.descripcion from permisosdescuentos p 
                                                                    inner join descuentos d on p.porcentaje=d.porcentaje
                                                                    where p.idusuario=@idusuario  
                                                                     and p.estado='1' and d.estado='1'
                                                                    order by p.porcentaje")
                                                                         , new SqlParameter("idusuario", pidusuario));
                return dtbDatos;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objDAtos = null;
                dtbDatos.Dispose();
            }
        }

        /// <summary>
        /// Full row for one percentage, or an empty table when none matches; unlike
        /// ExistePorcentaje it returns every column instead of a yes or no.
        /// </summary>
        public static DataTable Seleccionar(string Codigo)
        {
            clsAccesoDatos objDAtos = new clsAccesoDatos();
            DataTable dtbDatos = new DataTable();
            try
            {
                dtbDatos = objDAtos.EjecutarQry(string.Format(@"select *
                                                            from descuentos
                                                            where porcentaje=@porcentaje"), new SqlParameter("porcentaje", Codigo));
                return dtbDatos;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objDAtos = null;
                dtbDatos.Dispose();
            }
        }

        /// <summary>
        /// Navigation starts at the lowest porcentaje; when descuentos is empty the result is an
        /// empty table rather than an error.
        /// </summary>
        public static DataTable SeleccionarPrimerRegistro()
        {
            clsAccesoDatos objDAtos = new clsAccesoDatos();
            DataTable dtbDatos = new DataTable();
            try
            {
                dtbDatos = objDAtos.EjecutarQry(string.Format(@"SELECT TOP 1  * from descuentos order by porcentaje asc"));
                return dtbDatos;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objDAtos = null;
                dtbDatos.Dispose();
            }
        }

        public static DataTable SeleccionarUltimoRegistro()
        {
            clsAccesoDatos objDAtos = new clsAccesoDatos();
            DataTable dtbDatos = new DataTable();
            try
            {
                dtbDatos = objDAtos.EjecutarQry(string.Format(@"SELECT TOP 1  * from descuentos order by porcentaje desc"));
                return dtbDatos;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objDAtos = null;
                dtbDatos.Dispose();
            }
        }

        /// <summary>
        /// With percentages 5, 10 and 15, Codigo "10" gives the row for 15 and "15" gives an empty
        /// table, which marks the end of navigation; Codigo need not exist, since "12" also yields
        /// 15.
        /// </summary>
        public static DataTable SeleccionarSiguienteRegistro(string Codigo)
        {
            clsAccesoDatos objDAtos = new clsAccesoDatos();
            DataTable dtbDatos = new DataTable();
            try
            {
                // Returns only the next higher percentage, ordered ascending, mirroring the
                // previous-record version.
                dtbDatos = objDAtos.EjecutarQry(string.Format(@"select TOP 1  * from descuentos where porcentaje > @porcentaje order by porcentaje asc"), new SqlParameter("porcentaje", Codigo));
                return dtbDatos;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objDAtos = null;
                dtbDatos.Dispose();
            }
        }

        /// <summary>
        /// Steps down instead: with 5, 10 and 15, Codigo "10" gives 5 and "5" gives an empty table.
        /// </summary>
        public static DataTable SeleccionarAnteriorRegistro(string Codigo)
        {
            clsAccesoDatos objDAtos = new clsAccesoDatos();
            DataTable dtbDatos = new DataTable();
            try
            {
                dtbDatos = objDAtos.EjecutarQry(string.Format(@"SELECT TOP 1  * from descuentos where porcentaje < @porcentaje order by porcentaje desc"),
                                   new SqlParameter("porcentaje", Codigo));
                return dtbDatos;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objDAtos = null;
                dtbDatos.Dispose();
            }
        }

        /// <summary>
        /// Upserts one discount in a single batch. The UPDATE changes the row with a matching
        /// percentage, and the INSERT adds one only when no such row exists, so saving the same
        /// percentage twice updates it rather than duplicating it. The percentage itself is the
        /// match key and is never changed here. Returns true whenever no exception is thrown,
        /// including when only the update ran.
        /// </summary>
        public static bool Guardar(decimal pporcentaje, string pdescripcion, bool pestado, string pcuentacontable)
        {
            clsAccesoDatos objData = new clsAccesoDatos();
            try
            {
                string qry = "";
                qry = string.Format(@" update descuentos
	                                    set Estado=@estado, descripcion=@descripcion, cuentacontable=@cuentacontable

	                                where porcentaje=@porcentaje;                            

	                                insert into descuentos(porcentaje, descripcion, Estado, cuentacontable)
	                                select @porcentaje, @descripcion, @estado, @cuentacontable
                                    where NOT EXISTS(select porcentaje from descuentos where porcentaje=@porcentaje);");
                objData.EjecutarQry(qry,
                                    new SqlParameter("porcentaje", pporcentaje),
                                    new SqlParameter("descripcion", pdescripcion),
                                    new SqlParameter("estado", pestado),
                                    new SqlParameter("cuentacontable", pcuentacontable)
                                    );

                return true;
            }
            catch (Exception ex)
            { throw new Exception(ex.Message, ex.InnerException); }
            finally
            {
                objData = null;
            }
        }

        /// <summary>
        /// Replaces a user's whole set of discount permissions. In one transaction it deletes every
        /// permisosdescuentos row for the user, then inserts one row per row of paradtdetalle,
        /// which must have porcentaje and estado columns. If any insert fails, the rollback also
        /// undoes the delete, so the previous permissions stay intact. An empty paradtdetalle
        /// leaves the user with no permission rows after commit.
        /// </summary>
        public static void GuardarPermisos(string pidusuario, DataTable paradtdetalle)
        {
            clsAccesoDatos objDAtos = new clsAccesoDatos();
            SqlConnection objConn = new SqlConnection();
            SqlTransaction transaccion = null;
            SqlDataAdapter objSQLData = new SqlDataAdapter();

            try
            {
                // If the globalConexion entry is missing, this lookup throws before any
                // transaction exists, which is why the catch and finally check transaccion for
                // null.
                objConn.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                objConn.Open();
                transaccion = objConn.BeginTransaction();

                objSQLData.SelectCommand = new SqlCommand();
                objSQLData.SelectCommand.Connection = objConn;
                objSQLData.SelectCommand.Transaction = transaccion;
                string qry = "";
                qry = string.Format(@" delete from permisosdescuentos where idusuario=@idusuario");
                objSQLData.SelectCommand.CommandText = qry;
                objSQLData.SelectCommand.Parameters.AddWithValue("idusuario", pidusuario);
                objSQLData.SelectCommand.ExecuteNonQuery();
                // One command object is reused for every statement, so its parameters are cleared
                // after each execution; otherwise the next pass would add a second parameter with
                // the same name.
                objSQLData.SelectCommand.Parameters.Clear();

                for (int i = 0; i < paradtdetalle.Rows.Count; i++)
                {
                    qry = string.Format(@" insert into permisosdescuentos(idusuario, porcentaje, estado)
	                                             values(@idusuario, @porcentaje, @estado)");
                    objSQLData.SelectCommand.CommandText = qry;
                    objSQLData.SelectCommand.Parameters.AddWithValue("idusuario", pidusuario);
                    // The cell is turned to text and parsed back as a decimal, so an empty or
                    // non-numeric porcentaje cell throws and triggers the rollback.
                    objSQLData.SelectCommand.Parameters.AddWithValue("porcentaje", decimal.Parse(paradtdetalle.Rows[i]["porcentaje"].ToString()));
                    // Only a cell whose text is exactly "1" becomes true; any other text, such as
                    // "0" or an empty cell, is stored as false.
                    objSQLData.SelectCommand.Parameters.AddWithValue("estado", bool.Parse((paradtdetalle.Rows[i]["estado"].ToString().ToLower() == "1" ? "True" : "False")));
                    objSQLData.SelectCommand.ExecuteNonQuery();
                    objSQLData.SelectCommand.Parameters.Clear();
                }

                transaccion.Commit();
            }
            catch (Exception ex)
            {
                if (transaccion != null)
                    transaccion.Rollback();
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                if (objConn.State == ConnectionState.Open)
                    objConn.Close();

                objConn.Dispose();
                objSQLData.Dispose();
                if (transaccion != null)
                    transaccion.Dispose();
            }
        }

        /// <summary>
        /// Deletes the discount with this percentage and returns true even when no row matched;
        /// this method issues no statement against permisosdescuentos.
        /// </summary>
        public static bool Eliminar(decimal pporcentaje)
        {
            clsAccesoDatos objData = new clsAccesoDatos();
            try
            {
                string qry = "";
                qry = string.Format(@" delete from descuentos where porcentaje=@porcentaje;");
                objData.EjecutarQry(qry,
                                    new SqlParameter("porcentaje", pporcentaje)
                                    );

                return true;
            }
            catch (Exception ex)
            { throw new Exception(ex.Message, ex.InnerException); }
            finally
            {
                objData = null;
            }
        }
    }
}
