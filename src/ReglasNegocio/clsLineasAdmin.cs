/*
 * Maintains the lineas table, keyed by idlinea, for single-record work and for bulk loading from a
 * spreadsheet. Single-record methods each open a fresh clsAccesoDatos and run one parameterised
 * statement through EjecutarQry. These cover existence checks, listings, navigation in idlinea
 * order, an upsert and a delete, plus a check against Referencias that tells whether a line may be
 * removed. ImportarLineas instead opens its own connection and runs every row's upsert in one
 * transaction, so an import is applied completely or not at all. Errors are rewrapped as plain
 * Exception objects carrying the original message and inner exception.
 */
using SELRAZO.AccesoDatos;
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;

namespace SELRAZO.ReglasNegocio
{
    class clsLineasAdmin
    {
        /// <summary>
        /// Returns true when a lineas row with this idlinea exists, false otherwise.
        /// </summary>
        public static bool Existelinea(string Codigo)
        {
            clsAccesoDatos objDAtos = new clsAccesoDatos();
            DataTable dtbDatos = new DataTable();
            try
            {
                dtbDatos = objDAtos.EjecutarQry(string.Format(@"select idlinea 
                                                             from Lineas
                                                             where idlinea=@idlinea "),
                                  new SqlParameter("idlinea", Codigo));
                if (dtbDatos.Rows.Count > 0)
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
                objDAtos = null;
                dtbDatos.Dispose();
            }
        }

        /// <summary>
        /// A line counts as deletable only when no Referencias row points to it; TOP 1 stops at the
        /// first reference, since one is enough to answer false.
        /// </summary>
        public static bool GrupoEliminable(string IdGrupo)
        {
            clsAccesoDatos objDatos = new clsAccesoDatos();
            DataTable dtbDatos = new DataTable();
            try
            {
                dtbDatos = objDatos.EjecutarQry(string.Format(@"SELECT TOP 1 idlinea
                                                             from Referencias where idlinea=@idlinea "),
                                   new SqlParameter("idlinea", IdGrupo));
                if (dtbDatos.Rows.Count > 0)
                    return false;
                else
                    return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dtbDatos.Dispose();
                objDatos.Dispose();
            }
        }

        /// <summary>
        /// Deletes without any reference check of its own, so it does not consult GrupoEliminable;
        /// an unknown code deletes nothing and raises no error.
        /// </summary>
        public static void Eliminar(string IdLinea)
        {
            clsAccesoDatos objDatos = new clsAccesoDatos();
            try
            {
                objDatos.EjecutarQry(string.Format(@"delete  FROM lineas where idlinea=@idlinea "), new SqlParameter("idlinea", IdLinea));
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objDatos.Dispose();
            }
        }

        /// <summary>
        /// All lines, active and inactive, in no set order.
        /// </summary>
        public static DataTable Seleccionar()
        {
            clsAccesoDatos objDAtos = new clsAccesoDatos();
            DataTable dtbDatos = new DataTable();
            try
            {
                dtbDatos = objDAtos.EjecutarQry(string.Format(@"select *
                                                             from lineas"));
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
        /// Only lines whose estado is 1, the value Guardar writes for pestado true and
        /// ImportarLineas writes for every imported row.
        /// </summary>
        public static DataTable SeleccionarActivos()
        {
            clsAccesoDatos objDAtos = new clsAccesoDatos();
            DataTable dtbDatos = new DataTable();
            try
            {
                dtbDatos = objDAtos.EjecutarQry(string.Format(@"select *
                                                             from lineas where estado=1"));
                return dtbDatos;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objDAtos.Dispose();
                dtbDatos.Dispose();
            }
        }

        /// <summary>
        /// One line by id, or an empty table when the id is unknown.
        /// </summary>
        public static DataTable Seleccionar(string Codigo)
        {
            clsAccesoDatos objDAtos = new clsAccesoDatos();
            DataTable dtbDatos = new DataTable();
            try
            {
                dtbDatos = objDAtos.EjecutarQry(string.Format(@"select *
                                                            from lineas
                                                            where idlinea=@idlinea"),
                                            new SqlParameter("idlinea", Codigo));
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
        /// Navigation runs from the lowest to the highest idlinea in the column's sort order; an
        /// empty lineas table yields no row.
        /// </summary>
        public static DataTable SeleccionarPrimerRegistro()
        {
            clsAccesoDatos objDAtos = new clsAccesoDatos();
            DataTable dtbDatos = new DataTable();
            try
            {
                dtbDatos = objDAtos.EjecutarQry(string.Format(@"SELECT TOP 1 * from lineas order by idlinea asc"));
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
                dtbDatos = objDAtos.EjecutarQry(string.Format(@"SELECT TOP 1  * from lineas order by idlinea desc"));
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
        /// Codigo need not exist: a code that falls between two ids still returns the next one
        /// above it.
        /// </summary>
        public static DataTable SeleccionarSiguienteRegistro(string Codigo)
        {
            clsAccesoDatos objDAtos = new clsAccesoDatos();
            DataTable dtbDatos = new DataTable();
            try
            {
                // Ordered by idlinea, TOP 1 over "idlinea > code" is the nearest next id, or no
                // row at the last record.
                dtbDatos = objDAtos.EjecutarQry(string.Format(@"SELECT TOP 1 * from lineas where idlinea > @idlinea order by idlinea asc"), new SqlParameter("idlinea", Codigo));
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
        /// Nearest idlinea below Codigo, or an empty table when Codigo is at or before the first
        /// record.
        /// </summary>
        public static DataTable SeleccionarAnteriorRegistro(string Codigo)
        {
            clsAccesoDatos objDAtos = new clsAccesoDatos();
            DataTable dtbDatos = new DataTable();
            try
            {
                dtbDatos = objDAtos.EjecutarQry(string.Format(@"SELECT TOP 1 * from lineas where idlinea<@idlinea order by idlinea desc"),
                                   new SqlParameter("idlinea", Codigo));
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
        /// Upserts one line. The UPDATE changes the name and state of a matching idlinea, and the
        /// INSERT runs only when no row has that id, so repeated saves never create duplicates.
        /// ImportarLineas repeats the same batch text, so both must change together to keep writing
        /// the same columns. Returns true whenever no exception is thrown.
        /// </summary>
        public static bool Guardar(string pidlinea, string plinea, bool pestado)
        {
            clsAccesoDatos objData = new clsAccesoDatos();
            try
            {
                string qry = "";
                          qry = string.Format(@"  update lineas
	                                            set linea=@linea,
                                                    estado=@estado
	                                        where idlinea=@idlinea;
                                            
	                                        insert into lineas(idlinea, linea, estado)
	                                        select @idlinea, @linea, @estado
                                            where not exists (select idlinea from lineas where idlinea=@idlinea); "
                                             );
                objData.EjecutarQry(qry,
                                               new SqlParameter("idlinea", pidlinea),
                                               new SqlParameter("linea", plinea),
                                               new SqlParameter("estado", pestado));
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
        /// Imports lines from a spreadsheet file. Rows are read with General.leerExcelDataReader,
        /// and each row with a non-blank idlinea is upserted with estado true. Everything runs in
        /// one transaction that is committed only after the last row. Returns false when the sheet
        /// has no rows and true after a commit; any failing row rolls back every earlier row of the
        /// same import.
        /// </summary>
        public static bool ImportarLineas(string RutaArchivoExcel)
        {
            clsAccesoDatos objData = new clsAccesoDatos();
            SqlConnection objConn = new SqlConnection();
            SqlDataAdapter objSQLData = new SqlDataAdapter();
            SqlTransaction transaccion = null;
            DataTable dtbDatos = new DataTable();
            DataTable dtbProductos = new DataTable();
            try
            {
                objConn.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                // The connection and transaction are opened before the file is read, so a failure
                // while reading the file also passes through the rollback in the catch.
                objConn.Open();
                transaccion = objConn.BeginTransaction();
                dtbProductos = General.leerExcelDataReader(RutaArchivoExcel);

                // With no rows nothing has been written; the method returns false before any
                // command is built, and the finally block still closes the connection.
                if (dtbProductos.Rows.Count == 0)
                    return false;

                objSQLData.SelectCommand = new SqlCommand("", objConn, transaccion);
                string qry = "";
                string codigo = "";
                for (int i = 0; i < dtbProductos.Rows.Count; i++)
                {
                    // The sheet needs columns named idlinea and linea, or the indexer throws; the
                    // trim below serves only the blank test, and codigo is sent to SQL as read.
                    codigo = dtbProductos.Rows[i]["idlinea"].ToString();
                    if (codigo.Trim() == "")
                    {
                        continue;
                    }
                    // A non-breaking space (U+00A0) anywhere in the code stops the whole import
                    // with a message naming the code, and the catch rolls back the rows already
                    // written.
                    if (codigo.IndexOf('\u00A0') >= 0)
                    {
                        throw new Exception(string.Format("La linea {0} tiene un caracter no válido, comuníquese con el departamento de soporte técnico para que lo guíe en la solución", codigo));
                    }

                    // Same upsert as Guardar, so if the sheet lists one idlinea twice the later
                    // row wins: rows A1 "Tools" then A1 "Hardware" leave A1 named Hardware.
                    qry = string.Format(" update lineas\r\n	                                            set linea=@linea,\r\n                                                    estado=@estado\r\n	                                        where idlinea=@idlinea;\r\n                                            \r\n	                                        insert into lineas(idlinea, linea, estado)\r\n	                                        select @idlinea, @linea, @estado\r\n                                            where not exists (select idlinea from lineas where idlinea=@idlinea);");
                    objSQLData.SelectCommand.CommandText = qry;
                    objSQLData.SelectCommand.Parameters.AddWithValue("idlinea", codigo);
                    // The linea cell is passed as its raw object, without ToString, so its SQL
                    // type follows whatever type the reader stored in the table.
                    objSQLData.SelectCommand.Parameters.AddWithValue("linea", dtbProductos.Rows[i]["linea"]);
                    objSQLData.SelectCommand.Parameters.AddWithValue("estado", true);
                    objSQLData.SelectCommand.ExecuteNonQuery();
                    // Cleared so the next row starts with an empty parameter list on the shared
                    // command.
                    objSQLData.SelectCommand.Parameters.Clear();
                }
                transaccion.Commit();
                return true;
            }
            catch (Exception ex)
            {
                if (transaccion != null) transaccion.Rollback();
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                if (objConn.State == ConnectionState.Open)
                    objConn.Close();

                objConn.Dispose();
                objSQLData.Dispose();
                dtbProductos.Dispose();
                objData.Dispose();
            }
        }
    }
}
