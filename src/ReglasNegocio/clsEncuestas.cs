/*
 * Maintains surveys stored as a header row in encuestas1, keyed by numero and tied to a numbering
 * series IdConsecutivo, plus answer rows in encuestas2 linked by numero and identified by ID. Each
 * read method opens its own clsAccesoDatos and runs one query, covering lookup, listing,
 * caller-built filters and first/last/next/previous navigation by numero. The Consecutivo variants
 * of these methods stay within one series. Guardar is the only writer: it uses its own connection
 * from the globalConexion connection string and a single transaction to assign a number from the
 * series when none is given, upsert the header and replace all answers. GenerarID and
 * ValidaExisteID supply answer IDs that aren't already present in encuestas2.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using SELRAZO.AccesoDatos;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using SELRAZO.Formularios;

namespace SELRAZO.ReglasNegocio
{
    class clsEncuestas
    {
        /// <summary>
        /// Returns true when encuestas1 holds at least one row whose numero equals pCodigo, and
        /// false otherwise.
        /// </summary>
        public static bool ExisteEncuesta(string pCodigo)
        {
            clsAccesoDatos dt = new clsAccesoDatos();
            DataTable dtinfo = new DataTable();
            try
            {
                string bdPrincipal = ConfigurationManager.AppSettings["bdAdmitivo"];
                string sql = "";
                sql = string.Format(@"select numero 
                                                             from encuestas1
                                                             where numero=@numero ", bdPrincipal);
                dtinfo = dt.EjecutarQry(sql, new SqlParameter("numero", pCodigo));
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
                dt = null;
                dtinfo.Dispose();
            }
        }

        /// <summary>
        /// Returns every header row of encuestas1 across all series, with no ordering.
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
                                                             from encuestas1", bdPrincipal);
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
        /// Returns the answer rows of encuestas2 that belong to survey pnumero. An empty table
        /// means the survey has no answers or doesn't exist.
        /// </summary>
        public static DataTable SeleccionarDetalle(string pnumero)
        {
            clsAccesoDatos dt = new clsAccesoDatos();
            DataTable dtinfo = new DataTable();
            try
            {
                string bdPrincipal = ConfigurationManager.AppSettings["bdAdmitivo"];
                string sql = "";
                sql = string.Format(@"select *
                                                             from encuestas2 where numero=@numero", bdPrincipal);
                dtinfo = dt.EjecutarQry(sql, new SqlParameter("numero", pnumero));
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
        /// Returns the header rows of encuestas1 for pnumero, or an empty table when the number is
        /// unknown.
        /// </summary>
        public static DataTable Seleccionar(string pnumero)
        {
            clsAccesoDatos dt = new clsAccesoDatos();
            DataTable dtinfo = new DataTable();
            try
            {
                string bdPrincipal = ConfigurationManager.AppSettings["bdAdmitivo"];
                string sql = "";
                sql = string.Format(@"select *
                                                             from encuestas1
                                                             where numero=@numero", bdPrincipal);
                dtinfo = dt.EjecutarQry(sql, new SqlParameter("numero", pnumero));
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
        /// Filtro is placed verbatim as the WHERE condition, so it must be a complete SQL boolean
        /// expression over encuestas1 columns. Example: "estado=1" produces select TOP 500 * from
        /// encuestas1 where estado=1. At most 500 rows come back, and with no ORDER BY the database
        /// decides which 500.
        /// </summary>
        public static DataTable SeleccionarFiltrado(string Filtro)
        {
            clsAccesoDatos dt = new clsAccesoDatos();
            DataTable dtinfo = new DataTable();
            try
            {
                // A blank or whitespace-only filter returns null rather than an empty table, so
                // callers must test for null. A null Filtro throws at Trim, and the catch below
                // rethrows it.
                if (Filtro.Trim() == "")
                {
                    return null;
                }
                string bdPrincipal = ConfigurationManager.AppSettings["bdAdmitivo"];
                string sql = "";
                sql = string.Format(@"select TOP 500 *
                                                             from encuestas1
                                                             where {1}", bdPrincipal, Filtro);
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
        /// Applies Filtro as in SeleccionarFiltrado and also restricts the result to one series.
        /// The filter text is joined with AND, which binds tighter than OR, so a filter such as a=1
        /// or b=2 needs surrounding parentheses. Without them, rows matching b=2 from any series
        /// are returned.
        /// </summary>
        public static DataTable SeleccionarFiltradoConsecutivo(string Filtro, int IdConsecutivo)
        {
            clsAccesoDatos dt = new clsAccesoDatos();
            DataTable dtinfo = new DataTable();
            try
            {
                if (Filtro.Trim() == "")
                {
                    return null;
                }
                string bdPrincipal = ConfigurationManager.AppSettings["bdAdmitivo"];
                string sql = "";
                sql = string.Format(@"select TOP 500 *
                                                             from encuestas1
                                                             where {1} and IdConsecutivo=@idconsecutivo", bdPrincipal, Filtro);
                dtinfo = dt.EjecutarQry(sql, new SqlParameter("idconsecutivo", IdConsecutivo));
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
        /// Returns the lowest numero across all series, or an empty table when encuestas1 has no
        /// rows.
        /// </summary>
        public static DataTable SeleccionarPrimerRegistro()
        {
            clsAccesoDatos dt = new clsAccesoDatos();
            DataTable dtinfo = new DataTable();
            try
            {
                string bdPrincipal = ConfigurationManager.AppSettings["bdAdmitivo"];
                string sql = "";
                sql = string.Format(@"select top 1 * from encuestas1 order by numero", bdPrincipal);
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
        /// Returns the lowest numero within series IdConsecutivo. The table is empty when the
        /// series has no surveys yet.
        /// </summary>
        public static DataTable SeleccionarPrimerRegistroConsecutivo(int IdConsecutivo)
        {
            clsAccesoDatos dt = new clsAccesoDatos();
            DataTable dtinfo = new DataTable();
            try
            {
                string bdPrincipal = ConfigurationManager.AppSettings["bdAdmitivo"];
                string sql = "";
                sql = string.Format(@"select top 1 * 
                                                             from encuestas1 
                                                             where IdConsecutivo=@idconsecutivo
                                                             order by numero", bdPrincipal);
                dtinfo = dt.EjecutarQry(sql, new SqlParameter("idconsecutivo", IdConsecutivo));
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
        /// Returns the highest numero across all series, or an empty table when there are no
        /// surveys.
        /// </summary>
        public static DataTable SeleccionarUltimoRegistro()
        {
            clsAccesoDatos dt = new clsAccesoDatos();
            DataTable dtinfo = new DataTable();
            try
            {
                string bdPrincipal = ConfigurationManager.AppSettings["bdAdmitivo"];
                string sql = "";
                sql = string.Format(@"select top 1 * from encuestas1 order by numero desc", bdPrincipal);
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
        /// Returns the highest numero within series IdConsecutivo, or an empty table when the
        /// series has no surveys.
        /// </summary>
        public static DataTable SeleccionarUltimoRegistroConsecutivo(int IdConsecutivo)
        {
            clsAccesoDatos dt = new clsAccesoDatos();
            DataTable dtinfo = new DataTable();
            try
            {
                string bdPrincipal = ConfigurationManager.AppSettings["bdAdmitivo"];
                string sql = "";
                sql = string.Format(@"select top 1 * 
                                                             from encuestas1 
                                                             where IdConsecutivo=@idconsecutivo
                                                             order by numero desc", bdPrincipal);
                dtinfo = dt.EjecutarQry(sql, new SqlParameter("idconsecutivo", IdConsecutivo));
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
        /// Returns the next header after pnumero in numero order across all series, or an empty
        /// table after the last one. The comparison follows numero's type in the database; if that
        /// type is text, comparison is character by character, so E10 sorts before E9.
        /// </summary>
        public static DataTable SeleccionarSiguienteRegistro(string pnumero)
        {
            clsAccesoDatos dt = new clsAccesoDatos();
            DataTable dtinfo = new DataTable();
            try
            {
                string bdPrincipal = ConfigurationManager.AppSettings["bdAdmitivo"];
                string sql = "";
                sql = string.Format(@"select top 1 * from encuestas1 where numero>@numero order by numero", bdPrincipal);
                dtinfo = dt.EjecutarQry(sql, new SqlParameter("numero", pnumero));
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
        /// Steps forward in the same way but only among rows of series IdConsecutivo. Both
        /// conditions must hold, so a following number that belongs to another series is skipped.
        /// </summary>
        public static DataTable SeleccionarSiguienteRegistroConsecutivo(string Numero, int IdConsecutivo)
        {
            clsAccesoDatos dt = new clsAccesoDatos();
            DataTable dtinfo = new DataTable();
            try
            {
                string bdPrincipal = ConfigurationManager.AppSettings["bdAdmitivo"];
                string sql = "";
                sql = string.Format(@"select top 1 * 
                                                             from encuestas1 
                                                             where numero>@numero and IdConsecutivo=@idconsecutivo
                                                             order by numero", bdPrincipal);
                dtinfo = dt.EjecutarQry(sql, new SqlParameter("numero", Numero), new SqlParameter("idconsecutivo", IdConsecutivo));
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
        /// Returns the header just before pnumero in descending numero order across all series, or
        /// an empty table at the start.
        /// </summary>
        public static DataTable SeleccionarAnteriorRegistro(string pnumero)
        {
            clsAccesoDatos dt = new clsAccesoDatos();
            DataTable dtinfo = new DataTable();
            try
            {
                string bdPrincipal = ConfigurationManager.AppSettings["bdAdmitivo"];
                string sql = "";
                sql = string.Format(@"select top 1 * from encuestas1 where numero<@numero order by numero desc", bdPrincipal);
                dtinfo = dt.EjecutarQry(sql, new SqlParameter("numero", pnumero));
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
        /// Returns the previous header within series IdConsecutivo only, or an empty table when
        /// pnumero is the first number of that series.
        /// </summary>
        public static DataTable SeleccionarAnteriorRegistroConsecutivo(string Numero, int IdConsecutivo)
        {
            clsAccesoDatos dt = new clsAccesoDatos();
            DataTable dtinfo = new DataTable();
            try
            {
                string bdPrincipal = ConfigurationManager.AppSettings["bdAdmitivo"];
                string sql = "";
                sql = string.Format(@"select top 1 * 
                                                             from encuestas1 
                                                             where numero<@numero and IdConsecutivo=@idconsecutivo
                                                             order by numero desc", bdPrincipal);
                dtinfo = dt.EjecutarQry(sql, new SqlParameter("numero", Numero), new SqlParameter("idconsecutivo", IdConsecutivo));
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
        /// Saves one survey and its answers together and returns the numero used, which is newly
        /// assigned when pnumero is blank. All statements share da.SelectCommand, which is bound to
        /// a connection opened here and to one transaction, so the header write, the answer
        /// deletion and every insert commit or roll back together. pdtinfo must have ID and
        /// respuesta columns. Its rows fully replace the stored answers, so an answer left out of
        /// pdtinfo is deleted.
        /// </summary>
        public static string Guardar(string pnumero, string pidconsecutivo, string ppregunta, bool pestado, DataTable pdtinfo)
        {
            SqlConnection sqlConnection = new SqlConnection();
            SqlTransaction sqlTransaction = null;
            SqlDataAdapter da = new SqlDataAdapter();
            try
            {
                sqlConnection.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                sqlConnection.Open();
                // The transaction starts before any statement runs so that the catch can roll
                // everything back. If Open fails, sqlTransaction stays null and no rollback is
                // attempted.
                sqlTransaction = sqlConnection.BeginTransaction();
                da.SelectCommand = new SqlCommand();
                da.SelectCommand.Connection = sqlConnection;
                da.SelectCommand.Transaction = sqlTransaction;
                string bdPrincipal = ConfigurationManager.AppSettings["bdAdmitivo"];
                string Prefijo = "";
                // A blank number means a new survey. The next value and the prefix of series
                // pidconsecutivo are read, and the series is advanced, all through the same
                // adapter with this connection and transaction. Example: prefix ENC and value 15
                // give numero ENC15. A null pnumero throws here, after the transaction has begun,
                // and the catch rolls it back.
                if (pnumero.Trim() == "")
                {
                    pnumero = clsConsecutivos.SeleccionarConsecutivo(pidconsecutivo, da);
                    Prefijo = clsConsecutivos.SeleccionarPrefijo(pidconsecutivo, da);
                    clsConsecutivos.AumentarConsecutivo(pidconsecutivo, pnumero, Prefijo, da);
                    pnumero = Prefijo + pnumero;
                }
                // Upserts the header. An existing number keeps its fechacreacion and
                // idconsecutivo, and only pregunta, estado, fechamodificacion and idusuario
                // change. A new number gets both dates set to the server time.
                da.SelectCommand.CommandText = string.Format(@"if exists(select numero from encuestas1 where numero=@numero) 
                                                                        update encuestas1
	                                                                    set pregunta=@pregunta,
                                                                            estado=@estado,
                                                                            fechamodificacion=GETDATE(),
                                                                            idusuario=@idusuario
	                                                                    where numero=@numero
                                                                    else
	                                                                    insert into encuestas1(numero, pregunta, estado, fechacreacion, fechamodificacion, idusuario, idconsecutivo)
	                                                                    values (@numero, @pregunta, @estado, GETDATE(), GETDATE(), @idusuario, @idconsecutivo)", bdPrincipal);
                da.SelectCommand.Parameters.AddWithValue("numero", pnumero);
                da.SelectCommand.Parameters.AddWithValue("pregunta", ppregunta);
                da.SelectCommand.Parameters.AddWithValue("estado", pestado);
                da.SelectCommand.Parameters.AddWithValue("idusuario", drarolorLogin.IdUsuario);
                da.SelectCommand.Parameters.AddWithValue("idconsecutivo", pidconsecutivo);
                da.SelectCommand.ExecuteNonQuery();
                // The same command object is reused for every statement, so its parameters are
                // cleared after each run. Adding numero again without clearing would create a
                // duplicate parameter name on the command.
                da.SelectCommand.Parameters.Clear();

                // All current answers are removed before re-inserting from pdtinfo, which lets
                // existing IDs be inserted again without clashing with the old rows.
                da.SelectCommand.CommandText = string.Format(@"delete encuestas2 where numero=@numero", bdPrincipal);
                da.SelectCommand.Parameters.AddWithValue("numero", pnumero);
                da.SelectCommand.ExecuteNonQuery();
                da.SelectCommand.Parameters.Clear();

                for (int i = 0; i < pdtinfo.Rows.Count; i++)
                {
                    string xid = "";
                    // An ID starting with an underscore is handled like an empty one. It is
                    // blanked in the caller's table, so the caller sees that change, and a new ID
                    // is generated below.
                    if (pdtinfo.Rows[i]["ID"].ToString().Length > 0)
                    {
                        if (pdtinfo.Rows[i]["ID"].ToString().Substring(0, 1) == "_") { pdtinfo.Rows[i]["ID"] = ""; }
                    }
                    // A new ID's base is pnumero followed by the row index as text. Example:
                    // numero ENC15 at row 2 gives ENC152, and GenerarID then appends an underscore
                    // and five hex characters. Rows with a non-empty ID keep it, so saving again
                    // preserves answer IDs.
                    if (pdtinfo.Rows[i]["ID"].ToString() == "") { xid = GenerarID(pnumero + i, 5); } else { xid = pdtinfo.Rows[i]["ID"].ToString(); }
                    da.SelectCommand.CommandText = string.Format(@"insert into encuestas2 (ID, numero, respuesta) VALUES (@id, @numero, @respuesta)", bdPrincipal);
                    da.SelectCommand.Parameters.AddWithValue("@id", xid);
                    da.SelectCommand.Parameters.AddWithValue("@numero", pnumero);
                    da.SelectCommand.Parameters.AddWithValue("@respuesta", pdtinfo.Rows[i]["respuesta"].ToString());
                    da.SelectCommand.ExecuteNonQuery();
                    da.SelectCommand.Parameters.Clear();
                }

                // The commit happens only after every answer is inserted. The returned number is
                // the one actually written, including any prefix.
                sqlTransaction.Commit();
                return pnumero;
            }
            catch (Exception ex)
            {
                // When any step fails, everything executed in this transaction is undone before
                // the error is rethrown.
                if (sqlTransaction != null) { sqlTransaction.Rollback(); }
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                // Cleanup runs on both success and failure. The connection is closed only if it is
                // still open, then the connection, adapter and transaction are disposed.
                if (sqlConnection.State == ConnectionState.Open) { sqlConnection.Close(); }
                sqlConnection.Dispose();
                da.Dispose();
                if (sqlTransaction != null) { sqlTransaction.Dispose(); }
            }
        }

        /// <summary>
        /// Builds Numero + '_' + the first longitud characters of a GUID in 32-digit hex form
        /// ("N"). Example: base ENC152 with longitud 5 gives ENC152_ followed by five hex digits.
        /// If encuestas2 already holds that ID, the method calls itself to draw a fresh GUID and
        /// repeats until it finds an unused value.
        /// </summary>
        private static string GenerarID(string Numero, int longitud)
        {
            string xid = Numero + '_' + Guid.NewGuid().ToString("N").Substring(0, longitud);
            if (ValidaExisteID(xid)) { xid = GenerarID(Numero, longitud); }
            return xid;
        }

        /// <summary>
        /// Returns true when encuestas2 already contains a row with this ID, and false when the
        /// query returns no rows.
        /// </summary>
        private static bool ValidaExisteID(string ID)
        {
            clsAccesoDatos dt = new clsAccesoDatos();
            DataTable dtinfo = new DataTable();
            try
            {
                string bdPrincipal = ConfigurationManager.AppSettings["bdAdmitivo"];
                string sql = "";
                sql = string.Format(@"select ID from encuestas2 where ID=@id ", bdPrincipal);
                dtinfo = dt.EjecutarQry(sql, new SqlParameter("id", ID));
                if (dtinfo.Rows.Count == 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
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
