/*
 * Reads and saves articles kept in three tables: ReferenciasArticulos1 holds one header row per
 * IdArticulo, and ReferenciasArticulos2 (materials) and ReferenciasArticulos3 (processes) hold
 * detail rows keyed by the same IdArticulo. Each read method runs one parameterised query through
 * clsAccesoDatos.EjecutarQry and returns the table or a yes/no answer, with
 * first/last/next/previous walking the header table in IdArticulo order. Guardar opens its own
 * connection and transaction instead, so the header upsert, the wiping of both detail tables and
 * the reinsertion of every detail row commit or roll back together. Detail row IDs come from
 * GenerarID2/GenerarID3, which query the detail tables again until a random suffix is unused.
 */
using System;

using SELRAZO.AccesoDatos;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;

namespace SELRAZO.ReglasNegocio
{
    /// <summary>
    /// Holds no state: every member is static and each call creates its own clsAccesoDatos, so
    /// calls do not depend on each other or on call order.
    /// </summary>
    class clsArticulos
    {
        /// <summary>
        /// Returns true when at least one header row has this IdArticulo. A null id is sent as an
        /// empty string instead of a null parameter.
        /// </summary>
        public static bool ExisteArticulo(string IdReferencia)
        {
            clsAccesoDatos objconsultasdatos = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                string parabdadmisionesynomina = ConfigurationManager.AppSettings["bdAdmitivo"];
                dt = objconsultasdatos.EjecutarQry(string.Format(@"select IdArticulo
                                                             from ReferenciasArticulos1
                                                             where IdArticulo=@idarticulo"),
                                                             new SqlParameter[] { new SqlParameter("idarticulo", IdReferencia ?? "") });

                if (dt.Rows.Count > 0)
                    return true;

                return false;
            }
            catch (Exception ex)
            {
                // Callers receive a plain Exception carrying the original message and inner
                // exception, so they cannot catch failures by the original exception type. Every
                // method in these classes rethrows this way.
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objconsultasdatos = null;
                dt.Dispose();
            }
        }

        /// <summary>
        /// Returns every header row with all columns. The rows are unfiltered and unordered, so
        /// their order is whatever the server returns.
        /// </summary>
        public static DataTable Seleccionar()
        {
            clsAccesoDatos objconsultasdatos = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                string parabdadmisionesynomina = ConfigurationManager.AppSettings["bdAdmitivo"];
                dt = objconsultasdatos.EjecutarQry(string.Format(
                    @"select * 
                                                             from ReferenciasArticulos1"));

                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objconsultasdatos = null;
                dt.Dispose();
            }
        }

        /// <summary>
        /// Returns the header row for one IdArticulo. An unknown or null code yields an empty
        /// table, not null.
        /// </summary>
        public static DataTable Seleccionar(string Codigo)
        {
            clsAccesoDatos objconsultasdatos = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                string parabdadmisionesynomina = ConfigurationManager.AppSettings["bdAdmitivo"];
                dt = objconsultasdatos.EjecutarQry(string.Format(
                    @"select * 
                                                             from ReferenciasArticulos1 
                                                             where IdArticulo=@idarticulo"),
                    new SqlParameter[] { new SqlParameter("idarticulo", Codigo ?? "") });

                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objconsultasdatos = null;
                dt.Dispose();
            }
        }

        /// <summary>
        /// Returns the material lines stored for an article. Guardar deletes and reinserts these
        /// rows on every save, so their ID values change each time the article is saved.
        /// </summary>
        public static DataTable SeleccionarDetalleMateriales(string Codigo)
        {
            clsAccesoDatos objconsultasdatos = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                string parabdadmisionesynomina = ConfigurationManager.AppSettings["bdAdmitivo"];
                dt = objconsultasdatos.EjecutarQry(string.Format(
                    @"select * from ReferenciasArticulos2 where IdArticulo=@idarticulo"),
                    new SqlParameter[] { new SqlParameter("idarticulo", Codigo ?? "") });

                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objconsultasdatos = null;
                dt.Dispose();
            }
        }

        /// <summary>
        /// Same as SeleccionarDetalleMateriales, but for the process lines in
        /// ReferenciasArticulos3, which Guardar also replaces wholesale on every save.
        /// </summary>
        public static DataTable SeleccionarDetalleProcesos(string Codigo)
        {
            clsAccesoDatos objconsultasdatos = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                string parabdadmisionesynomina = ConfigurationManager.AppSettings["bdAdmitivo"];
                dt = objconsultasdatos.EjecutarQry(string.Format(
                    @"select * from ReferenciasArticulos3 where IdArticulo=@idarticulo"),
                    new SqlParameter[] { new SqlParameter("idarticulo", Codigo ?? "") });

                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objconsultasdatos = null;
                dt.Dispose();
            }
        }

        /// <summary>
        /// Returns the header with the lowest IdArticulo, or an empty table when there are none.
        /// The ordering is the column's own SQL comparison, the same one the next/previous methods
        /// rely on.
        /// </summary>
        public static DataTable SeleccionarPrimerRegistro()
        {
            clsAccesoDatos objconsultasdatos = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                string parabdadmisionesynomina = ConfigurationManager.AppSettings["bdAdmitivo"];
                dt = objconsultasdatos.EjecutarQry(string.Format(
                    @"select top 1 * 
                                                             from ReferenciasArticulos1
                                                             order by IdArticulo"));

                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objconsultasdatos = null;
                dt.Dispose();
            }
        }

        /// <summary>
        /// Mirror of SeleccionarPrimerRegistro: the descending order picks the highest IdArticulo,
        /// and the table is empty when there are no headers.
        /// </summary>
        public static DataTable SeleccionarUltimoRegistro()
        {
            clsAccesoDatos objconsultasdatos = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                string parabdadmisionesynomina = ConfigurationManager.AppSettings["bdAdmitivo"];
                dt = objconsultasdatos.EjecutarQry(string.Format(
                    @"select top 1 * 
                                                             from ReferenciasArticulos1                                                            
                                                             order by IdArticulo desc"));

                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objconsultasdatos = null;
                dt.Dispose();
            }
        }

        /// <summary>
        /// Returns the header just after Codigo in IdArticulo order. The strict &gt; skips Codigo
        /// itself, and Codigo need not exist because it only marks a position. When Codigo is the
        /// highest id, the table comes back empty, which marks the end of the sequence.
        /// </summary>
        public static DataTable SeleccionarSiguienteRegistro(string Codigo)
        {
            clsAccesoDatos objconsultasdatos = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                string parabdadmisionesynomina = ConfigurationManager.AppSettings["bdAdmitivo"];
                dt = objconsultasdatos.EjecutarQry(string.Format(
                    @"select top 1 * 
                                                             from ReferenciasArticulos1 
                                                             where IdArticulo > @idarticulo
                                                             order by IdArticulo"),
                    new SqlParameter[] { new SqlParameter("idarticulo", Codigo ?? "") });

                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objconsultasdatos = null;
                dt.Dispose();
            }
        }

        /// <summary>
        /// Mirror of SeleccionarSiguienteRegistro: the strict &lt; with descending order gives the
        /// nearest lower id. The result is empty when Codigo is already the lowest.
        /// </summary>
        public static DataTable SeleccionarAnteriorRegistro(string Codigo)
        {
            clsAccesoDatos objconsultasdatos = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                string parabdadmisionesynomina = ConfigurationManager.AppSettings["bdAdmitivo"];
                dt = objconsultasdatos.EjecutarQry(string.Format(
                    @"select top 1 * 
                                                             from ReferenciasArticulos1 
                                                             where IdArticulo < @idarticulo
                                                             order by IdArticulo desc"),
                    new SqlParameter[] { new SqlParameter("idarticulo", Codigo ?? "") });

                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objconsultasdatos = null;
                dt.Dispose();
            }
        }

        /// <summary>
        /// Returns at most 500 header rows matching the condition given in Filtro, in no guaranteed
        /// order.
        /// </summary>
        public static DataTable SeleccionarFiltrado(string Filtro)
        {
            clsAccesoDatos objconsultasdatos = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                // A blank or whitespace-only filter returns null rather than a table, so callers
                // must test for null. A null Filtro makes Trim throw, and that error reaches the
                // caller through the rewrapping catch below.
                if (Filtro.Trim() == "")
                    return null;

                string parabdadmisionesynomina = ConfigurationManager.AppSettings["bdAdmitivo"];
                dt = objconsultasdatos.EjecutarQry(string.Format(
                    @"select TOP 500 *
                                                             from ReferenciasArticulos1
                                                             where {0} ", Filtro));

                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objconsultasdatos = null;
                dt.Dispose();
            }
        }


        /// <summary>
        /// Saves an article and replaces all its detail lines in one transaction, returning
        /// paraIdReferencia unchanged on success. Both DataTables must be non-null and must carry
        /// the columns read below; a missing column throws and everything is rolled back. Empty
        /// tables are accepted and leave the article with no detail lines.
        /// </summary>
        public static string Guardar(bool paraEstado, string paraIdReferencia, string paraDescripcionRef, string paraObservaciones
                                  , DataTable paradtMateriales, DataTable paradtProcesos
                                  , decimal paraCMD, decimal paraCMO, double paraPorCIF, decimal paraCotoTotal)
        {
            clsAccesoDatos objconsultasdatos = new clsAccesoDatos();
            SqlConnection Conexion = new SqlConnection();
            // Starts as null so the catch and finally blocks can tell whether BeginTransaction was
            // reached before they roll back or dispose.
            SqlTransaction trans = null;
            // The adapter never fills a table; it only holds the single SqlCommand that is reused
            // for every statement below.
            SqlDataAdapter sqlDa = new SqlDataAdapter();

            try
            {
                Conexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                Conexion.Open();
                trans = Conexion.BeginTransaction();
                string parabdadmisionesynomina = ConfigurationManager.AppSettings["bdAdmitivo"];
                string strQry;

                // Every statement runs on this one command, so it must carry both the connection
                // and the transaction. SqlClient rejects a command on a connection with a pending
                // transaction unless the command is enlisted in it.
                sqlDa.SelectCommand = new SqlCommand();
                sqlDa.SelectCommand.Connection = Conexion;
                sqlDa.SelectCommand.Transaction = trans;

                strQry = "";
                // Upsert keyed on IdArticulo. An existing header keeps its original Fecha while
                // its other fields are overwritten; a new header gets the server's current time in
                // Fecha via GETDATE().
                strQry = string.Format(@"if exists(select IdArticulo from ReferenciasArticulos1 where IdArticulo=@idarticulo) 
                                            update ReferenciasArticulos1
	                                            set Estado=@estado,                                                   
                                                    Articulo=@articulo,                                                    
                                                    Observaciones=@observaciones,                                                                                                                                                           
                                                    ValorCMD=@valorcmd,
                                                    ValorCMO=@valorcmo,
                                                    PorcentajeCIF=@porcentajecif,
                                                    CostoTotal=@costototal
	                                        where IdArticulo=@idarticulo
                                            else
	                                        insert into ReferenciasArticulos1(IdArticulo, Articulo, Estado, Observaciones, Fecha, ValorCMD, ValorCMO, PorcentajeCIF, CostoTotal)
	                                        values (@idarticulo, @articulo, @estado, @observaciones, GETDATE(), @valorcmd, @valorcmo, @porcentajecif, @costototal)");
                sqlDa.SelectCommand.CommandText = strQry;
                sqlDa.SelectCommand.Parameters.AddWithValue("estado", paraEstado);
                sqlDa.SelectCommand.Parameters.AddWithValue("idarticulo", paraIdReferencia);
                sqlDa.SelectCommand.Parameters.AddWithValue("articulo", paraDescripcionRef);
                sqlDa.SelectCommand.Parameters.AddWithValue("observaciones", paraObservaciones);
                // The decimal amounts are rounded to 8 places using Math.Round's default to-even
                // midpoint rule. For example, 1.234567885 becomes 1.23456788 because the kept
                // digit 8 is even. paraPorCIF is a double and is sent unrounded.
                sqlDa.SelectCommand.Parameters.AddWithValue("valorcmd", Math.Round(paraCMD,8));
                sqlDa.SelectCommand.Parameters.AddWithValue("valorcmo", Math.Round(paraCMO, 8));
                sqlDa.SelectCommand.Parameters.AddWithValue("porcentajecif", paraPorCIF);
                sqlDa.SelectCommand.Parameters.AddWithValue("costototal", Math.Round(paraCotoTotal, 8));
                sqlDa.SelectCommand.ExecuteNonQuery();
                // Because the command is reused, clearing here leaves only the next statement's
                // parameters; otherwise idarticulo would be added a second time.
                sqlDa.SelectCommand.Parameters.Clear();

                // Removing the detail lines before reinserting them means a save always leaves
                // exactly the rows present in the two DataTables, and every surviving row gets a
                // fresh ID.
                strQry = "delete ReferenciasArticulos2 where IdArticulo=@idarticulo";
                sqlDa.SelectCommand.CommandText = strQry;
                sqlDa.SelectCommand.Parameters.AddWithValue("idarticulo", paraIdReferencia);
                sqlDa.SelectCommand.ExecuteNonQuery();

                // The idarticulo parameter added for the previous delete is still attached and is
                // reused here, because Parameters.Clear only runs after this statement.
                strQry = "delete ReferenciasArticulos3 where IdArticulo=@idarticulo";
                sqlDa.SelectCommand.CommandText = strQry;
                sqlDa.SelectCommand.ExecuteNonQuery();
                sqlDa.SelectCommand.Parameters.Clear();

                // Inserts one row per material, each with a newly generated ID whose prefix comes
                // from the loop index i.
                for (int i = 0; i < paradtMateriales.Rows.Count; i++)
                {
                    string ID = "";
                    // "00" + i is string concatenation, not padding. i = 3 gives the prefix "003"
                    // and i = 12 gives "0012"; GenerarID2 then appends "_" and 8 GUID hex digits.
                    ID = GenerarID2("00" + i, 8);

                    strQry = string.Format(@"insert into ReferenciasArticulos2(ID, IdArticulo,  IdReferencia, Descripcion, Cantidad, IdBodega, CostoPonderado, IdUnidad)
                                                values(@ID, @idarticulo, @idreferencia, @descripcion, @cantidad, @idbodega, @costoponderado, @idunidad)");
                    sqlDa.SelectCommand.Parameters.AddWithValue("ID", ID.ToString());
                    sqlDa.SelectCommand.Parameters.AddWithValue("idarticulo", paraIdReferencia);
                    sqlDa.SelectCommand.Parameters.AddWithValue("idreferencia", paradtMateriales.Rows[i]["IdReferencia"].ToString());
                    sqlDa.SelectCommand.Parameters.AddWithValue("descripcion", paradtMateriales.Rows[i]["Descripcion"].ToString());
                    sqlDa.SelectCommand.Parameters.AddWithValue("cantidad", paradtMateriales.Rows[i]["Cantidad"]);
                    sqlDa.SelectCommand.Parameters.AddWithValue("idbodega", paradtMateriales.Rows[i]["IdBodega"].ToString());
                    sqlDa.SelectCommand.Parameters.AddWithValue("costoponderado", paradtMateriales.Rows[i]["CostoPonderado"]);
                    sqlDa.SelectCommand.Parameters.AddWithValue("idunidad", paradtMateriales.Rows[i]["IdUnidad"].ToString());
                    sqlDa.SelectCommand.CommandText = strQry;
                    sqlDa.SelectCommand.ExecuteNonQuery();
                    // Cleared after each row because every iteration adds the same parameter names
                    // to the reused command again.
                    sqlDa.SelectCommand.Parameters.Clear();
                }

                // Same pattern as the materials loop, writing process rows to
                // ReferenciasArticulos3 with IDs from GenerarID3.
                for (int i = 0; i < paradtProcesos.Rows.Count; i++)
                {
                    string ID = "";
                    ID = GenerarID3("00" + i, 8);

                    strQry = string.Format(@"insert into ReferenciasArticulos3(ID, IdArticulo,  IdReferencia, Descripcion, Tiempo, Costo, IdEquipo, IdUnidad)
                                                values(@ID, @idarticulo, @idreferencia, @descripcion, @tiempo, @costo, @idequipo, @idunidad)");
                    sqlDa.SelectCommand.Parameters.AddWithValue("ID", ID.ToString());
                    sqlDa.SelectCommand.Parameters.AddWithValue("idarticulo", paraIdReferencia);
                    sqlDa.SelectCommand.Parameters.AddWithValue("idreferencia", paradtProcesos.Rows[i]["IdReferencia"].ToString());
                    sqlDa.SelectCommand.Parameters.AddWithValue("descripcion", paradtProcesos.Rows[i]["Descripcion"].ToString());
                    sqlDa.SelectCommand.Parameters.AddWithValue("tiempo", paradtProcesos.Rows[i]["Tiempo"]);
                    sqlDa.SelectCommand.Parameters.AddWithValue("costo", paradtProcesos.Rows[i]["Costo"]);
                    sqlDa.SelectCommand.Parameters.AddWithValue("idequipo", paradtProcesos.Rows[i]["IdEquipo"].ToString());
                    sqlDa.SelectCommand.Parameters.AddWithValue("idunidad", paradtProcesos.Rows[i]["IdUnidad"].ToString());
                    sqlDa.SelectCommand.CommandText = strQry;
                    sqlDa.SelectCommand.ExecuteNonQuery();
                    sqlDa.SelectCommand.Parameters.Clear();
                }
                
                // Reached only after every statement has succeeded; until this call, none of the
                // header or detail changes are committed.
                trans.Commit();

                return paraIdReferencia;
            }
            catch (Exception Ex)
            {
                // trans is still null when the failure came before BeginTransaction, such as a
                // missing connection string or a failed Open, and then there is nothing to roll
                // back.
                if (trans != null)
                    trans.Rollback();
                throw new Exception(Ex.Message, Ex.InnerException);
            }
            finally
            {
                if (Conexion.State == ConnectionState.Open)
                    Conexion.Close(); Conexion.Dispose();
                sqlDa.Dispose();
                if (trans != null)
                    trans.Dispose();
            }
        }

        /// <summary>
        /// Builds Numero + "_" + the first longitud characters of a GUID in its 32-digit "N" form,
        /// so longitud above 32 makes Substring throw. It then asks whether ReferenciasArticulos2
        /// already has that ID and calls itself again until it finds an unused one. Each attempt
        /// costs one query, and the recursion only deepens on collisions.
        /// </summary>
        private static string GenerarID2(string Numero, int longitud)
        {
            string ID = Numero + "_" + Guid.NewGuid().ToString("N").Substring(0, longitud);

            if (ValidaExisteID2(ID))
                ID = GenerarID2(Numero, longitud);

            return ID;
        }

        /// <summary>
        /// Same as GenerarID2 but checked against ReferenciasArticulos3, so material IDs and
        /// process IDs are each unique only within their own table.
        /// </summary>
        private static string GenerarID3(string Numero, int longitud)
        {
            string ID = Numero + "_" + Guid.NewGuid().ToString("N").Substring(0, longitud);

            if (ValidaExisteID3(ID))
                ID = GenerarID3(Numero, longitud);

            return ID;
        }

        /// <summary>
        /// Returns true when ReferenciasArticulos2 already has a row with this ID. The query runs
        /// through clsAccesoDatos, not through the connection Guardar holds open.
        /// </summary>
        private static bool ValidaExisteID2(string ID)
        {
            clsAccesoDatos objconsultasdatos = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                string parabdadmisionesynomina = ConfigurationManager.AppSettings["bdAdmitivo"];
                dt = objconsultasdatos.EjecutarQry(string.Format(
                    @"select ID from ReferenciasArticulos2 where ID=@id "),
                    new SqlParameter[] { new SqlParameter("id", ID ?? "") });
                
                if (dt.Rows.Count == 0) 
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
                objconsultasdatos = null;
                dt.Dispose();
            }
        }

        /// <summary>
        /// Same existence check as ValidaExisteID2, against ReferenciasArticulos3, used by
        /// GenerarID3.
        /// </summary>
        private static bool ValidaExisteID3(string ID)
        {
            clsAccesoDatos objconsultasdatos = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                string parabdadmisionesynomina = ConfigurationManager.AppSettings["bdAdmitivo"];
                dt = objconsultasdatos.EjecutarQry(string.Format(
                    @"select ID from ReferenciasArticulos3 where ID=@id "),
                    new SqlParameter[] { new SqlParameter("id", ID ?? "") });

                if (dt.Rows.Count == 0)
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
                objconsultasdatos = null;
                dt.Dispose();
            }
        }
    }
}
