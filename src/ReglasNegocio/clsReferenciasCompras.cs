/*
 * Reads and writes rows of the ReferenciasCompras table. The four Seleccionar overloads run
 * read-only queries through clsAccesoDatos and return DataTables sorted by fecha newest first,
 * filtered by open state, by text, by date range or by both. Guardar and Eliminar each open their
 * own connection from the "globalConexion" connection string, run one statement inside a
 * transaction and then commit or roll back. Guardar passes its adapter, which already holds the
 * connection and transaction, to GenerarID and ValidaExisteID, so the ID check runs inside the
 * same transaction before the upsert.
 */
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Data;
using SELRAZO.AccesoDatos;
using SELRAZO.Formularios;

namespace SELRAZO.ReglasNegocio
{
    /// <summary>
    /// Holds only static methods; the constructor sets no state.
    /// </summary>
    class clsReferenciasCompras
    {
        public clsReferenciasCompras()
        {

        }

        /// <summary>
        /// Returns only open rows: ISNULL turns a NULL Cerrada into 0, so rows with Cerrada NULL or
        /// 0 are included and rows with Cerrada 1 are left out.
        /// </summary>
        public static DataTable Seleccionar()
        {
            clsAccesoDatos _clsAccesoDatos = new clsAccesoDatos();
            DataTable odt = new DataTable();

            try
            {
                string bdAdmitivo = ConfigurationManager.AppSettings["bdAdmitivo"];

                odt = _clsAccesoDatos.EjecutarQry(string.Format(@"select  * from ReferenciasCompras where ISNULL(Cerrada,0)=0  order by fecha desc", bdAdmitivo));

                return odt;
            }
            catch (Exception ex)
            {
                // The new exception keeps the message and the original's InnerException, but not
                // the caught exception itself, so callers see the text of the error rather than
                // its original type.
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                _clsAccesoDatos = null;
                odt.Dispose();
            }
        }

        /// <summary>
        /// Matches the filter against IdReferencia and Referencia joined into one string, so text
        /// that spans both columns also matches, e.g. "A1" plus "Tornillo" gives "A1Tornillo",
        /// which the filter "1Tor" matches; closed rows are not excluded here.
        /// </summary>
        public static DataTable Seleccionar(string parafiltro)
        {
            clsAccesoDatos _clsAccesoDatos = new clsAccesoDatos();
            DataTable odt = new DataTable();

            try
            {
                string bdAdmitivo = ConfigurationManager.AppSettings["bdAdmitivo"];

                // string.Replace is case-sensitive, so only the lowercase words are removed:
                // "Delete" stays unchanged, while "updated" becomes "d". A null filter throws here
                // and reaches the caller through the catch below.
                parafiltro = parafiltro.Replace("delete", "").Replace("drop", "")
                                       .Replace("update", "").Replace("insert", "");

                // The filter is bound as @filtro and wrapped in % on the server, so an empty
                // filter becomes '%%' and matches every row whose joined value is not NULL.
                odt = _clsAccesoDatos.EjecutarQry(string.Format(@"select * from ReferenciasCompras                                                        
                                                                            where  IdReferencia + Referencia like '%' + @filtro + '%'                                                     
                                                                            order by fecha desc", bdAdmitivo),
                                                                            new SqlParameter("filtro", parafiltro));

                return odt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                _clsAccesoDatos = null;
                odt.Dispose();
            }
        }

        /// <summary>
        /// Both bounds are inclusive; if Fecha stores a time of day, a fechafin of midnight on 10
        /// March leaves out a row dated 10 March 09:00.
        /// </summary>
        public static DataTable Seleccionar(DateTime parafechainicio, DateTime parafechafin)
        {
            clsAccesoDatos _clsAccesoDatos = new clsAccesoDatos();
            DataTable odt = new DataTable();

            try
            {
                string bdAdmitivo = ConfigurationManager.AppSettings["bdAdmitivo"];

                odt = _clsAccesoDatos.EjecutarQry(string.Format(@"select * from ReferenciasCompras                                                        
                                                                            where Fecha >= @fechainicio
                                                                            and Fecha <= @fechafin                                                       
                                                                            order by fecha desc", bdAdmitivo),
                                                                            new SqlParameter("fechainicio", parafechainicio), new SqlParameter("fechafin", parafechafin));

                return odt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                _clsAccesoDatos = null;
                odt.Dispose();
            }
        }

        /// <summary>
        /// Combines the inclusive date range with the joined-column text filter; unlike the
        /// text-only overload, this one also strips "create" from the filter.
        /// </summary>
        public static DataTable Seleccionar(DateTime parafechainicio, DateTime parafechafin, string parafiltro)
        {
            clsAccesoDatos _clsAccesoDatos = new clsAccesoDatos();
            DataTable odt = new DataTable();

            try
            {
                string bdAdmitivo = ConfigurationManager.AppSettings["bdAdmitivo"];

                parafiltro = parafiltro.Replace("delete", "").Replace("drop", "")
                                       .Replace("update", "").Replace("insert", "").Replace("create", "");

                odt = _clsAccesoDatos.EjecutarQry(string.Format(@"select * from ReferenciasCompras                                                        
                                                                            where Fecha >= @fechainicio
                                                                            and Fecha <= @fechafin  and IdReferencia + Referencia like '%' + @filtro + '%'                                                     
                                                                            order by fecha desc", bdAdmitivo),
                                                                            new SqlParameter("fechainicio", parafechainicio), new SqlParameter("fechafin", parafechafin),
                                                                            new SqlParameter("filtro", parafiltro));
                return odt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                _clsAccesoDatos = null;
                odt.Dispose();
            }
        }
 
        /// <summary>
        /// Inserts a new row or updates the row with the same ID, and returns the ID that was used,
        /// which is newly generated when paraid is the empty string.
        /// </summary>
        public static string Guardar(string paraid, string paraidreferencia, string parareferencia, DateTime parafecha, string paraproveedor1, 
                                     double paracantidad1, double parapedidas1, double parafaltantes, bool paracerrada)
        {
            SqlConnection tran = new SqlConnection();
            tran.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
            SqlTransaction cmdTransaccion;
            string bdAdmitivo = ConfigurationManager.AppSettings["bdAdmitivo"];
            SqlDataAdapter sqlAdapt = new SqlDataAdapter();

            // The connection is opened and the transaction started before the try, so a failure
            // here reaches the caller directly, with no rollback and no cleanup from the finally
            // block.
            tran.Open();
            cmdTransaccion = tran.BeginTransaction();

            try
            {
                // Connection and Transaction must be set before GenerarID runs, because ADO.NET
                // rejects a command on a connection with a pending local transaction unless that
                // transaction is assigned to it.
                sqlAdapt.SelectCommand = new SqlCommand();
                sqlAdapt.SelectCommand.Connection = tran;
                sqlAdapt.SelectCommand.Transaction = cmdTransaccion;

                string SQLTran = "";

                // Only an exact empty string triggers generation; any other value, including an ID
                // that does not exist yet, is used as given.
                if (paraid == "")
                    paraid = GenerarID(sqlAdapt);

                // One batch decides between update and insert; on update Fecha and IdUsuario are
                // left unchanged, so they are only written when the row is first inserted.
                SQLTran = string.Format(@"if exists(select ID from ReferenciasCompras where ID=@id) 
                                    update ReferenciasCompras
	                                    set IdReferencia=@idreferencia,
                                            Referencia=@referencia,
                                            Proveedor1=@proveedor1,                                            
                                            Cantidad1=@cantidad1,                                            
                                            Pedidas1=@pedidas1,    
                                            Faltantes=@faltantes,
                                            Cerrada=@cerrada
	                                where ID=@id
                                    else
	                                insert into ReferenciasCompras(ID, IdReferencia, Referencia, Fecha, Proveedor1, Cantidad1, Pedidas1, Faltantes, Cerrada, IdUsuario)
	                                values (@id, @idreferencia, @referencia, @fecha, @proveedor1, @cantidad1, @Pedidas1, @faltantes, @cerrada, @idusuario)", bdAdmitivo);

                sqlAdapt.SelectCommand.CommandText = SQLTran;
                sqlAdapt.SelectCommand.Parameters.AddWithValue("id", paraid);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idreferencia", paraidreferencia);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("referencia", parareferencia);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("fecha", parafecha);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("proveedor1", paraproveedor1);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("cantidad1", paracantidad1);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("Pedidas1", parapedidas1);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("faltantes", parafaltantes);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("cerrada", paracerrada);
                // The user recorded on insert is whatever drarolorLogin.IdUsuario holds at the
                // time of the call.
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idusuario", drarolorLogin.IdUsuario);

                sqlAdapt.SelectCommand.ExecuteNonQuery();
                sqlAdapt.SelectCommand.Parameters.Clear();
                cmdTransaccion.Commit();


                return paraid;
            }
            catch (Exception ex)
            {
                // Rolls back everything done in this transaction, including the ID lookup, before
                // rethrowing in the same way as the read methods.
                cmdTransaccion.Rollback();
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                // Runs on success and on failure, closing the connection and disposing the
                // connection, adapter and transaction that this call created.
                if (tran.State == ConnectionState.Open) tran.Close();
                tran.Dispose();
                sqlAdapt.Dispose();
                cmdTransaccion.Dispose();
            }
        }

        /// <summary>
        /// Deletes the row with the given ID and returns that ID whether or not a row matched; the
        /// row count from ExecuteNonQuery is not checked.
        /// </summary>
        public static string Eliminar(string paraid)
        {
            SqlConnection tran = new SqlConnection();
            tran.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
            SqlTransaction cmdTransaccion;
            string bdAdmitivo = ConfigurationManager.AppSettings["bdAdmitivo"];
            SqlDataAdapter sqlAdapt = new SqlDataAdapter();

            tran.Open();
            cmdTransaccion = tran.BeginTransaction();

            try
            {
                sqlAdapt.SelectCommand = new SqlCommand();
                sqlAdapt.SelectCommand.Connection = tran;
                sqlAdapt.SelectCommand.Transaction = cmdTransaccion;

                string SQLTran = "";


                SQLTran = string.Format(@"delete ReferenciasCompras where ID=@id", bdAdmitivo);

                sqlAdapt.SelectCommand.CommandText = SQLTran;
                sqlAdapt.SelectCommand.Parameters.AddWithValue("id", paraid);

                sqlAdapt.SelectCommand.ExecuteNonQuery();
                sqlAdapt.SelectCommand.Parameters.Clear();
                cmdTransaccion.Commit();


                return paraid;
            }
            catch (Exception ex)
            {
                cmdTransaccion.Rollback();
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                if (tran.State == ConnectionState.Open) tran.Close();
                tran.Dispose();
                sqlAdapt.Dispose();
                cmdTransaccion.Dispose();
            }
        }

        /// <summary>
        /// A GUID in "N" format is 32 hex digits without hyphens; taking the first 20 and prefixing
        /// "_" gives a 21-character ID.
        /// </summary>
        private static string GenerarID(SqlDataAdapter sqlAdapt)
        {
            string ID = "_" + System.Guid.NewGuid().ToString("N").Substring(0, 20);

            if (ValidaExisteID(ID, sqlAdapt))
                GenerarID(sqlAdapt);

            return ID;
        }

        /// <summary>
        /// Returns true when the shared command finds at least one row with this ID; it relies on
        /// the caller having already set the connection and transaction on sqlAdapt.SelectCommand.
        /// </summary>
        private static bool ValidaExisteID(string ID, SqlDataAdapter sqlAdapt)
        {
            DataTable odt = new DataTable();

            try
            {

                string bdAdmitivo = ConfigurationManager.AppSettings["bdAdmitivo"];

                string SQLTran = string.Format(@"select ID from ReferenciasCompras where ID= @id", bdAdmitivo);
                sqlAdapt.SelectCommand.CommandText = SQLTran;
                sqlAdapt.SelectCommand.Parameters.AddWithValue("id", ID);

                sqlAdapt.SelectCommand.ExecuteNonQuery();
                // Fill reuses the SelectCommand on the connection that is already open, and an
                // adapter leaves an already-open connection open, so Guardar can keep using it
                // afterwards.
                sqlAdapt.Fill(odt);

                // Clearing the parameters here lets Guardar add its own "id" parameter afterwards
                // without a duplicate name.
                sqlAdapt.SelectCommand.Parameters.Clear();

                if (odt.Rows.Count == 0)
                    return false;

                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                odt.Dispose();
            }
        }
    }
}
