/*
 * Reads and writes physical inventory counts: headers in InventarioFisico1 keyed by Numero and
 * counted lines in InventarioFisico2. The read methods each run one parameterised query through
 * clsAccesoDatos.EjecutarQry and return the resulting DataTable, and the navigation methods step
 * through headers ordered by fechacreacion. Guardar opens its own connection and transaction,
 * takes a new number from clsConsecutivos when none is given, upserts the header, replaces every
 * detail line and writes an audit row before committing. The two approval methods refresh each
 * line's Saldo from saldosbodega, post the adjusting stock movements and mark the header approved:
 * one does this from C# through clsSalidas and clsEntradas, the other in a single SQL batch. Every
 * method turns a failure into a new Exception that carries the original message and inner
 * exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using SELRAZO.AccesoDatos;
using System.Configuration;
using System.Data.SqlClient;
using System.Windows.Forms;
using SELRAZO.Formularios;

namespace SELRAZO.ReglasNegocio
{
    /// <summary>
    /// All members are static, and each method creates its own clsAccesoDatos or SqlConnection, so
    /// calls share no state and the class never needs an instance.
    /// </summary>
    class clsInventarioFisico
    {
        /// <summary>
        /// Returns every header column of the inventory whose Numero equals the argument. The query
        /// yields no rows when no header has that Numero. A null Numero reaches the SqlParameter as
        /// it is, while the navigation methods below substitute an empty string.
        /// </summary>
        public static DataTable Seleccionar(string Numero)
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                // string.Format has no placeholders here, so the SQL text passes through as
                // written, and the value travels only as the @numero parameter.
                dt = accesoDatos.EjecutarQry(string.Format(@"select * 
                                                             from InventarioFisico1 
                                                             where Numero=@numero"),
                                             new SqlParameter("numero", Numero));

                return dt;

            }
            catch (Exception ex)
            {
                // Callers receive a plain Exception with the same Message and the caught
                // exception's InnerException, not the original exception type or stack trace.
                // Every method in this class rethrows this way.
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos = null;
                dt.Dispose();
            }
        }

        /// <summary>
        /// Returns the counted lines of one inventory in the same column set that Guardar reads
        /// from each row, so a table read here keeps the shape Guardar expects.
        /// </summary>
        public static DataTable SeleccionarDetalle(string Numero)
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                // 0*1.0 gives every row a Diferencia of zero typed as numeric rather than int, so
                // the column accepts fractional values such as 2.5 when it is later set. Guardar
                // never reads or stores this column.
                dt = accesoDatos.EjecutarQry(string.Format(@"select ID, Numero, IdReferencia, Referencia, Grupo, Costo, PrecioVenta1, PrecioVenta2, PrecioVenta3, PrecioVenta4, Ubicacion, Saldo, Cantidad, lote, idunidad, 0*1.0 as Diferencia from InventarioFisico2 where numero=@numero"),
                                             new SqlParameter("numero", Numero));

                return dt;

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos = null;
                dt.Dispose();
            }
        }

        /// <summary>
        /// Returns the header with the earliest fechacreacion, or no rows when InventarioFisico1 is
        /// empty. The navigation methods below use the same column for their order.
        /// </summary>
        public static DataTable SeleccionarPrimerRegistro()
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                // When fechacreacion values are equal, TOP 1 may return either row. Because the
                // next and previous methods compare with strict > and <, headers that share a
                // creation time cannot be reached from one another by stepping.
                dt = accesoDatos.EjecutarQry(string.Format(@"SELECT TOP 1  * 
                                                             from InventarioFisico1
                                                             order by fechacreacion"));

                return dt;

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos = null;
                dt.Dispose();
            }
        }

        /// <summary>
        /// Mirrors SeleccionarPrimerRegistro: descending order makes TOP 1 the most recently
        /// created header.
        /// </summary>
        public static DataTable SeleccionarUltimoRegistro()
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                dt = accesoDatos.EjecutarQry(string.Format(@"SELECT TOP 1   * 
                                                             from InventarioFisico1
                                                             order by fechacreacion desc"));

                return dt;

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos = null;
                dt.Dispose();
            }
        }

        /// <summary>
        /// Returns the header created immediately after the one numbered Numero. With headers A, B
        /// and C created in that order, B yields C and C yields no rows.
        /// </summary>
        public static DataTable SeleccionarSiguienteRegistro(string Numero)
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                // The subquery fetches the reference header's fechacreacion. For an unknown or
                // empty Numero it is NULL, the > comparison is never true and the result is empty.
                // The subquery must produce at most one row, otherwise SQL Server raises an error
                // that the catch rewraps.
                dt = accesoDatos.EjecutarQry(string.Format(@"SELECT TOP 1  * 
                                                             from InventarioFisico1 
                                                            where  fechacreacion > (select fechacreacion from InventarioFisico1 where numero=@numero)
                                                             order by fechacreacion"),
                                             new SqlParameter("numero", Numero ?? ""));

                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos = null;
                dt.Dispose();
            }
        }

        /// <summary>
        /// Returns the header created immediately before Numero. With A, B and C as above, B yields
        /// A and A yields no rows.
        /// </summary>
        public static DataTable SeleccionarAnteriorRegistro(string Numero)
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                // The same subquery rule applies as in SeleccionarSiguienteRegistro. Descending
                // order picks the closest earlier header rather than the oldest one.
                dt = accesoDatos.EjecutarQry(string.Format(@"SELECT TOP 1  * 
                                                             from InventarioFisico1 
                                                             where fechacreacion < (select fechacreacion from InventarioFisico1 where numero=@numero) 
                                                             order by fechacreacion desc"),
                                             new SqlParameter("numero", Numero ?? ""));

                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos = null;
                dt.Dispose();
            }
        }

        /// <summary>
        /// Searches the headers with Filtro as the whole WHERE condition and returns only the
        /// summary columns listed in the select.
        /// </summary>
        public static DataTable SeleccionarFiltrado(string Filtro)
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                // A blank or whitespace-only filter returns null instead of a table, so callers
                // must test the result for null. A null Filtro makes Trim throw, and the catch
                // rewraps that error.
                if (Filtro.Trim() == "") return null;

                // {0} inserts the text of Filtro into the SQL as written, so it must be a complete
                // condition such as Aprobado=0.
                dt = accesoDatos.EjecutarQry(string.Format(@"select  Numero, IdBodega, Fecha, Observaciones, Aprobado, Entrega, Recibe
                                                             from InventarioFisico1
                                                             where {0} ", Filtro));

                return dt;

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos = null;
                dt.Dispose();
            }

        }

        /// <summary>
        /// This overload reads InventarioFisico, not InventarioFisico1 or InventarioFisico2, and
        /// returns the rows of one IdBodega and Modulo whose Aprobado is 0, so approved rows never
        /// come back. Null arguments become empty strings, which match only rows that hold those
        /// empty values.
        /// </summary>
        public static DataTable Seleccionar(string IdBodega, string Modulo)
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                dt = accesoDatos.EjecutarQry(string.Format(@"select * 
                                                             from InventarioFisico 
                                                             where IdBodega=@idbodega AND Modulo=@modulo AND Aprobado=0"),
                                             new SqlParameter("idbodega", IdBodega ?? ""),
                                             new SqlParameter("modulo", Modulo ?? ""));

                return dt;

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos = null;
                dt.Dispose();
            }
        }

        /// <summary>
        /// Sums Cantidad of the unapproved InventarioFisico rows of one warehouse per IdReferencia,
        /// Descripcion and Observaciones. For example, two rows of the same reference with Cantidad
        /// 3 and 2 and equal Observaciones come back as one row with 5; if their Observaciones
        /// differ, they stay as two rows.
        /// </summary>
        public static DataTable SeleccionarTotalizado(string IdBodega)
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                string BD = ConfigurationManager.AppSettings["bdAdmitivo"];

                // The CAST to NVARCHAR(MAX) appears in both the select list and GROUP BY. The two
                // expressions must stay identical, or SQL Server rejects Observaciones as a column
                // that is not grouped.
                dt = accesoDatos.EjecutarQry(string.Format(@"select IdBodega, CAST(Observaciones AS NVARCHAR(MAX)) AS Observaciones, IdReferencia, Descripcion, SUM(Cantidad) AS Cantidad 
                                                             from InventarioFisico 
                                                             where IdBodega=@idbodega 
	                                                            AND Aprobado=0
                                                             group by IdBodega, CAST(Observaciones AS NVARCHAR(MAX)), IdReferencia, Descripcion"),
                                             new SqlParameter("idbodega", IdBodega ?? ""));

                return dt;

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos = null;
                dt.Dispose();
            }
        }

        /// <summary>
        /// Saves one inventory, its header and all detail lines, in a single transaction and
        /// returns its final Numero. A blank paraNumero means a new document that takes its number
        /// from the consecutive idconsecutivo; any other value updates that header. paraAprobado
        /// only chooses the audit label: a new header always starts with aprobado false, and an
        /// edit leaves the stored flag as it was.
        /// </summary>
        public static string Guardar(string idconsecutivo, string paraNumero, string paraIdBodega, DateTime paraFecha, string paraObservaciones, bool paraAprobado, string paraEntrega, string paraRecibe, DataTable paradtDetalleInventario)
        {
            // Only 0 and 2 are assigned in this method, and the value decides the audit label
            // chosen near the end.
            int tipoDocumento = 0; //0 nuevo, 1 duplicado, 2 editado
            SqlConnection conexion = new SqlConnection();
            SqlTransaction transaccionSQL = null;
            // The adapter serves only as a holder for its SelectCommand, which carries the
            // connection and the transaction. It is handed to clsConsecutivos and clsAuditoria so
            // that their statements run inside this transaction.
            SqlDataAdapter cmdTransaccionSQL = new SqlDataAdapter();

            try
            {
                // The connection is read and opened inside try. A missing globalConexion entry or
                // a failed Open ends in the catch while transaccionSQL is still null, so no
                // rollback is attempted.
                conexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                conexion.Open();
                // The transaction opens before a number is taken. The consecutive change, the
                // header, every detail line and the audit row therefore commit together or not at
                // all, and a failing detail line also undoes the number taken for a new document.
                transaccionSQL = conexion.BeginTransaction();

                // Creamos el objeto de comando
                cmdTransaccionSQL.SelectCommand = new SqlCommand();
                cmdTransaccionSQL.SelectCommand.Connection = conexion;
                cmdTransaccionSQL.SelectCommand.Transaction = transaccionSQL;

                //Guardo encabezado
                if (paraNumero.Trim() == "")
                {
                    // For a new document, the number and the prefix are both read through the
                    // transactional command and then passed to AumentarConsecutivo, so all three
                    // calls run inside this transaction.
                    paraNumero = clsConsecutivos.SeleccionarConsecutivo(idconsecutivo, cmdTransaccionSQL);
                    string prefijo = clsConsecutivos.SeleccionarPrefijo(idconsecutivo, cmdTransaccionSQL);
                    clsConsecutivos.AumentarConsecutivo(idconsecutivo, paraNumero, prefijo, cmdTransaccionSQL);
                    // The prefix is joined only after AumentarConsecutivo has received the bare
                    // number. For example, prefix IF and number 0007 give a stored Numero of
                    // IF0007.
                    paraNumero = prefijo + paraNumero;
                }
                else
                    tipoDocumento = 2;

                // A new SqlCommand, bound to the same connection and transaction, starts the
                // header save with an empty parameter collection, whatever the consecutive helpers
                // left on the previous command.
                cmdTransaccionSQL.SelectCommand = new SqlCommand();
                cmdTransaccionSQL.SelectCommand.Connection = conexion;
                cmdTransaccionSQL.SelectCommand.Transaction = transaccionSQL;

                // Update-then-insert keeps one header per Numero. For an existing number, the
                // update rewrites the editable columns and NOT EXISTS blocks the insert. For a new
                // number, the update matches nothing and the insert creates the row. fechacreacion
                // and aprobado are set only by the insert, so edits keep the creation time that
                // the navigation methods order by.
                cmdTransaccionSQL.SelectCommand.CommandText = string.Format(@"update InventarioFisico1
                                                                            set idbodega=@idbodega,
                                                                                observaciones=@observaciones,
                                                                                entrega=@entrega,
                                                                                recibe=@recibe,
                                                                                idusuario=@idusuario,
                                                                                fechamodificacion=@fechamodificacion
                                                                            where numero=@numero;
                                                                     
                                                                            insert into InventarioFisico1(numero, idbodega, fechacreacion, observaciones, aprobado, entrega, recibe, idusuario, fechamodificacion)
                                                                             select @numero, @idbodega, @fechacreacion, @observaciones, @aprobado, @entrega, @recibe, @idusuario, @fechamodificacion 
                                                                            where NOT EXISTS(select Numero from InventarioFisico1 where numero=@numero);");
                
                cmdTransaccionSQL.SelectCommand.Parameters.AddWithValue("numero", paraNumero);
                cmdTransaccionSQL.SelectCommand.Parameters.AddWithValue("idbodega", paraIdBodega);
                cmdTransaccionSQL.SelectCommand.Parameters.AddWithValue("observaciones", paraObservaciones);
                // This value is always false and only the insert uses it. Approval is recorded by
                // AprobarInventario or AprobarInventarioProcedimiento, not by saving.
                cmdTransaccionSQL.SelectCommand.Parameters.AddWithValue("aprobado", false);
                cmdTransaccionSQL.SelectCommand.Parameters.AddWithValue("entrega", paraEntrega);
                cmdTransaccionSQL.SelectCommand.Parameters.AddWithValue("recibe", paraRecibe);
                // Both timestamps come from the client clock at the moment of saving. On an edit
                // only fechamodificacion is written, because fechacreacion appears only in the
                // insert.
                cmdTransaccionSQL.SelectCommand.Parameters.AddWithValue("fechamodificacion", DateTime.Now);
                cmdTransaccionSQL.SelectCommand.Parameters.AddWithValue("fechacreacion", DateTime.Now);
                // The user comes from drarolorLogin.IdUsuario rather than from a parameter and is
                // recorded on every save.
                cmdTransaccionSQL.SelectCommand.Parameters.AddWithValue("idusuario", drarolorLogin.IdUsuario);

                cmdTransaccionSQL.SelectCommand.ExecuteNonQuery();
                // The same command object runs every statement, so its parameters are cleared
                // after each execution. Otherwise the next statement would receive a second
                // parameter with the same name.
                cmdTransaccionSQL.SelectCommand.Parameters.Clear();

                //Borro el detalle anterior y luego guardo el nuevo-Siempre va a quedar el nuevo
                cmdTransaccionSQL.SelectCommand.CommandText = string.Format(@"delete from InventarioFisico2 where numero=@numero");
                // Deleting all existing lines before inserting makes the passed table the complete
                // new detail. Rows the caller removed disappear, and IDs regenerated from index 0
                // cannot collide with old ones.
                cmdTransaccionSQL.SelectCommand.Parameters.AddWithValue("numero", paraNumero);
                cmdTransaccionSQL.SelectCommand.ExecuteNonQuery();
                cmdTransaccionSQL.SelectCommand.Parameters.Clear();

                // id is reassigned for every row inside the loop; the empty initial value is never
                // written.
                string id = "";

                // An empty table leaves the header with no lines. A null table makes Rows throw,
                // which rolls back the whole save, including a newly taken number.
                for (int i = 0; i < paradtDetalleInventario.Rows.Count; i++)
                {
                    // IDs depend on the row index, so the same Numero and row position always give
                    // the same ID, and the order of rows in the table decides which ID each line
                    // gets.
                    id = GenerarID(paraNumero, i);
                    //Verifico estos campos para que no aparezcan vacíos
                    if (paradtDetalleInventario.Rows[i]["Costo"].ToString().Trim() == "") paradtDetalleInventario.Rows[i]["Costo"] = decimal.Parse("0");
                    // These assignments write into the caller's DataTable, so blank cells read 0
                    // there after the save. DBNull.ToString() returns an empty string, so null
                    // cells are caught by the same test.
                    if (paradtDetalleInventario.Rows[i]["PrecioVenta1"].ToString().Trim() == "") paradtDetalleInventario.Rows[i]["PrecioVenta1"] = decimal.Parse("0");
                    if (paradtDetalleInventario.Rows[i]["PrecioVenta2"].ToString().Trim() == "") paradtDetalleInventario.Rows[i]["PrecioVenta2"] = decimal.Parse("0");
                    if (paradtDetalleInventario.Rows[i]["PrecioVenta3"].ToString().Trim() == "") paradtDetalleInventario.Rows[i]["PrecioVenta3"] = decimal.Parse("0");
                    if (paradtDetalleInventario.Rows[i]["PrecioVenta4"].ToString().Trim() == "") paradtDetalleInventario.Rows[i]["PrecioVenta4"] = decimal.Parse("0");
                    if (paradtDetalleInventario.Rows[i]["Saldo"].ToString().Trim() == "") paradtDetalleInventario.Rows[i]["Saldo"] = decimal.Parse("0");
                    if (paradtDetalleInventario.Rows[i]["Cantidad"].ToString().Trim() == "") paradtDetalleInventario.Rows[i]["Cantidad"] = decimal.Parse("0");

                    cmdTransaccionSQL.SelectCommand.CommandText = string.Format(@"insert into InventarioFisico2(ID, Numero, IdReferencia, Referencia, Grupo, Costo, PrecioVenta1, PrecioVenta2, PrecioVenta3, PrecioVenta4, Ubicacion, Saldo, Cantidad, lote, idunidad)
                                                                            values(@ID, @Numero, @IdReferencia, @Referencia, @grupo, @Costo, @PrecioVenta1, @PrecioVenta2, @PrecioVenta3, @PrecioVenta4, @ubicacion, @saldo, @Cantidad, @lote, @idunidad)");

                    cmdTransaccionSQL.SelectCommand.Parameters.AddWithValue("ID", id);
                    cmdTransaccionSQL.SelectCommand.Parameters.AddWithValue("Numero", paraNumero);
                    cmdTransaccionSQL.SelectCommand.Parameters.AddWithValue("IdReferencia", paradtDetalleInventario.Rows[i]["IdReferencia"].ToString());
                    cmdTransaccionSQL.SelectCommand.Parameters.AddWithValue("Referencia", paradtDetalleInventario.Rows[i]["Referencia"].ToString());
                    // decimal.Parse uses the current culture, the same one ToString used to format
                    // the cell, so stored decimals round-trip. Text that is not a number throws
                    // FormatException, and the whole save rolls back.
                    cmdTransaccionSQL.SelectCommand.Parameters.AddWithValue("Costo", decimal.Parse(paradtDetalleInventario.Rows[i]["Costo"].ToString()));
                    cmdTransaccionSQL.SelectCommand.Parameters.AddWithValue("PrecioVenta1", decimal.Parse(paradtDetalleInventario.Rows[i]["PrecioVenta1"].ToString()));
                    cmdTransaccionSQL.SelectCommand.Parameters.AddWithValue("PrecioVenta2", decimal.Parse(paradtDetalleInventario.Rows[i]["PrecioVenta2"].ToString()));
                    cmdTransaccionSQL.SelectCommand.Parameters.AddWithValue("PrecioVenta3", decimal.Parse(paradtDetalleInventario.Rows[i]["PrecioVenta3"].ToString()));
                    cmdTransaccionSQL.SelectCommand.Parameters.AddWithValue("PrecioVenta4", decimal.Parse(paradtDetalleInventario.Rows[i]["PrecioVenta4"].ToString()));
                    // Cantidad is rounded to the number of decimals in
                    // drarolorLogin.NumDecimalInventario using Math.Round's default
                    // midpoint-to-even rule. With 2 decimals, 3.4567 becomes 3.46 and 2.345
                    // becomes 2.34. A non-numeric NumDecimalInventario throws and rolls back the
                    // save.
                    cmdTransaccionSQL.SelectCommand.Parameters.AddWithValue("Cantidad", Math.Round(decimal.Parse(paradtDetalleInventario.Rows[i]["Cantidad"].ToString()), int.Parse(drarolorLogin.NumDecimalInventario)));
                    // Saldo is stored exactly as the caller gives it; both approval methods
                    // recompute it from saldosbodega before they use it.
                    cmdTransaccionSQL.SelectCommand.Parameters.AddWithValue("saldo", decimal.Parse(paradtDetalleInventario.Rows[i]["Saldo"].ToString()));
                    cmdTransaccionSQL.SelectCommand.Parameters.AddWithValue("grupo", paradtDetalleInventario.Rows[i]["Grupo"].ToString());
                    cmdTransaccionSQL.SelectCommand.Parameters.AddWithValue("ubicacion", paradtDetalleInventario.Rows[i]["Ubicacion"].ToString());
                    cmdTransaccionSQL.SelectCommand.Parameters.AddWithValue("lote", paradtDetalleInventario.Rows[i]["lote"].ToString());
                    cmdTransaccionSQL.SelectCommand.Parameters.AddWithValue("idunidad", paradtDetalleInventario.Rows[i]["idunidad"].ToString());
                    

                    cmdTransaccionSQL.SelectCommand.ExecuteNonQuery();
                    cmdTransaccionSQL.SelectCommand.Parameters.Clear();
                }

                //Se guarda la auditoria
                string tipoAuditoria = "";
                // NUEVO is chosen for every new document even when paraAprobado is true. For an
                // existing document, paraAprobado picks APROBADO or EDITAR.
                if (tipoDocumento == 0)
                    tipoAuditoria = "NUEVO";
                else
                {
                    if (paraAprobado)
                        tipoAuditoria = "APROBADO";
                    else
                        tipoAuditoria = "EDITAR";
                }
                // The audit row goes through the transactional command, so it exists only if the
                // document itself commits.
                clsAuditoria.GuardarAuditoria("INVENTARIO FISICO", idconsecutivo, paraNumero, DateTime.Now, tipoAuditoria, drarolorLogin.IdUsuario, cmdTransaccionSQL);

                // Commit comes after every write. For a new document the returned value is the
                // generated number, which the caller needs because it passed a blank Numero.
                transaccionSQL.Commit();

                return paraNumero;
            }
            catch (Exception ex)
            {
                // Rollback runs only when BeginTransaction has succeeded; the rewrapped exception
                // then reaches the caller.
                if (transaccionSQL != null) transaccionSQL.Rollback();
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                // This runs on success and on failure alike. The connection is closed only if it
                // is still open, and then the connection, adapter and transaction are disposed.
                if (conexion.State == ConnectionState.Open)
                    conexion.Close();
                conexion.Dispose();
                cmdTransaccionSQL.Dispose();
                if (transaccionSQL != null) transaccionSQL.Dispose();
            }
        }

        /// <summary>
        /// Builds a detail line ID by passing the inventory number, the fixed argument 7 and the
        /// zero-based row index to General.GenerarID.
        /// </summary>
        private static string GenerarID(string Numero, int fila)
        {
            return General.GenerarID(Numero, 7, fila);
        }

        /// <summary>
        /// Approves an inventory from C# within one transaction. It refreshes each line's Saldo,
        /// compares it with the counted Cantidad, posts one Salida for lines whose difference is
        /// negative and one Entrada for lines whose difference is positive, copies each line's
        /// Ubicacion to Referencias and marks the header approved with the movement numbers.
        /// clsSalidas.Guardar and clsEntradas.Guardar receive the transactional command, so their
        /// documents commit or roll back together with the approval.
        /// </summary>
        public static void AprobarInventario(string paranumero, string paraIdBodega, string paraIdConsecutivoSalida, string paraIdConsecutivoEntrada)
        {
            SqlConnection conexion = new SqlConnection();
            SqlTransaction transaccionSQL = null;
            SqlDataAdapter cmdTransaccionSQL = new SqlDataAdapter();
            // The three tables are created up front so that finally can dispose them even when no
            // Salida or Entrada is built.
            DataTable dtResultado = new DataTable();
            DataTable dtSalida = new DataTable();
            DataTable dtEntrada = new DataTable();

            try
            {
                conexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                conexion.Open();
                // Every statement below runs inside this transaction, including those issued by
                // clsSalidas.Guardar and clsEntradas.Guardar.
                transaccionSQL = conexion.BeginTransaction();

                // Creamos el objeto de comando
                cmdTransaccionSQL.SelectCommand = new SqlCommand();
                cmdTransaccionSQL.SelectCommand.Connection = conexion;
                cmdTransaccionSQL.SelectCommand.Transaction = transaccionSQL;

                //Primero que todo se le actualizan las cantidades del saldo para reflejar el inventario del momento
                //ya que pudo haber cambiado aunque haya quedado almacenado este físico.
                cmdTransaccionSQL.SelectCommand.CommandText = string.Format(@"--Se actualizan las cantidades de la columna saldo antes de comenzar a hacer el ajuste.
                                                                       UPDATE InventarioFisico2 
                                                                            SET Saldo = round((SELECT ISNULL(saldosbodega.saldoinicial,0) + ISNULL(saldosbodega.compras,0) + ISNULL(saldosbodega.entradas,0) - ISNULL(saldosbodega.Salidas,0) - ISNULL(saldosbodega.Ventas,0)
                                                                                          FROM saldosbodega
                                                                                          WHERE (InventarioFisico2.IdReferencia = saldosbodega.IdReferencia)
                                                                                            AND (ISNULL(InventarioFisico2.lote,'') = ISNULL(saldosbodega.lote,''))
                                                                                            AND (saldosbodega.IdBodega = @idbodega) and InventarioFisico2.Numero=@numero),5)
                                                                                            
                                                                            WHERE  EXISTS (SELECT *
                                                                                          FROM saldosbodega
                                                                                          WHERE (InventarioFisico2.IdReferencia = saldosbodega.IdReferencia)
                                                                                            AND (ISNULL(InventarioFisico2.lote,'') = ISNULL(saldosbodega.lote,''))
                                                                                            AND (saldosbodega.IdBodega = @idbodega) and InventarioFisico2.Numero=@numero);");

                // The refresh sets Saldo to saldoinicial + compras + entradas − salidas − ventas,
                // taken from the saldosbodega row with the same IdReferencia, the same lote (NULL
                // and empty count as equal) and paraIdBodega, rounded to 5 decimals. For example,
                // 10 + 5 + 2 − 3 − 4 gives 10. EXISTS limits the update to lines of this inventory
                // that have such a row, so other lines keep their stored Saldo. More than one
                // matching row makes the subquery fail.
                cmdTransaccionSQL.SelectCommand.Parameters.AddWithValue("numero", paranumero);
                cmdTransaccionSQL.SelectCommand.Parameters.AddWithValue("idbodega", paraIdBodega);

                cmdTransaccionSQL.SelectCommand.ExecuteNonQuery();
                cmdTransaccionSQL.SelectCommand.Parameters.Clear();

                //Se ajustan primero los que tengan saldo negativo ya que no se puede hacer salida con un saldo negativo, por eso se hacen estas operaciones a cero
                //Se busca el detalle del inventario con todos los datos
                cmdTransaccionSQL.SelectCommand.CommandText = string.Format(@"select inv2.*, 0 as IVA, 0 AS Descuento, Cantidad - Saldo as  Diferencia
                                                                     from inventariofisico2 inv2 
                                                                        INNER JOIN referencias r ON inv2.idreferencia=r.idreferencia
                                                                     where inv2.numero=@numero");

                // The re-read joins referencias, so lines whose IdReferencia has no Referencias
                // row drop out of the adjustment. IVA and Descuento are added as 0, and Diferencia
                // = Cantidad − Saldo uses the refreshed Saldo. A count of 8 against Saldo 10 gives
                // −2, a count of 12 gives +2, and equal values give 0 and post nothing.
                cmdTransaccionSQL.SelectCommand.Parameters.AddWithValue("numero", paranumero);

                // Fill runs the query on the transactional command, so it sees the Saldo values
                // just updated within this transaction.
                cmdTransaccionSQL.Fill(dtResultado);
                cmdTransaccionSQL.SelectCommand.Parameters.Clear();

                // NumeroSalida stays empty when no line has a negative difference, and that empty
                // string is what the header stores.
                string NumeroSalida = "";

                // The filter uses DataTable expression syntax on the numeric Diferencia column.
                // The Length check must come before CopyToDataTable, which throws when it is given
                // no rows.
                if (dtResultado.Select("Diferencia<0").Length > 0)
                {
                    dtSalida = dtResultado.Select("Diferencia<0").CopyToDataTable();
                    // The copy is reshaped before it goes to clsSalidas.Guardar. ID and Numero are
                    // dropped here and re-added below as new empty string columns, and the counted
                    // Cantidad is removed so that the difference is the only quantity left.
                    dtSalida.Columns.Remove("ID");
                    dtSalida.Columns.Remove("Numero");
                    // Optional columns are removed only when present, so the same code works
                    // whatever extra columns inv2.* brings.
                    if (dtSalida.Columns.Contains("Modulo")) dtSalida.Columns.Remove("Modulo");
                    if (dtSalida.Columns.Contains("Cantidad")) dtSalida.Columns.Remove("Cantidad");

                    // The renames carry the values under Descripcion, Valor and CantidadTotal, so
                    // Costo becomes the unit value of each movement line.
                    dtSalida.Columns["Referencia"].ColumnName = "Descripcion";
                    dtSalida.Columns["Costo"].ColumnName = "Valor";
                    dtSalida.Columns["Diferencia"].ColumnName = "CantidadTotal";
                    dtSalida.Columns.Add("ID", typeof(string));
                    dtSalida.Columns.Add("Numero", typeof(string));

                    //Se guarda el movimiento de salida con cantidades en cero
                    NumeroSalida = clsSalidas.Guardar(paraIdConsecutivoSalida, "", false, paraIdBodega, "", "", "Ajuste de inventario físico de cantidades a cero", dtSalida, "", paraIdBodega, cmdTransaccionSQL);
                }

                // Like NumeroSalida, this stays empty when no line was counted above its balance.
                string NumeroEntrada = "";

                if (dtResultado.Select("Diferencia>0").Length > 0)
                {
                    // The Entrada copy gets the same reshaping as the Salida copy, except that
                    // Grupo is dropped instead of Modulo and the difference is named Cantidad.
                    dtEntrada = dtResultado.Select("Diferencia>0").CopyToDataTable();
                    dtEntrada.Columns.Remove("ID");
                    dtEntrada.Columns.Remove("Numero");
                    if (dtEntrada.Columns.Contains("Grupo")) dtEntrada.Columns.Remove("Grupo");
                    // The original Cantidad must be removed before Diferencia is renamed to
                    // Cantidad, because renaming a column to a name already in the table throws
                    // DuplicateNameException.
                    if (dtEntrada.Columns.Contains("Cantidad")) dtEntrada.Columns.Remove("Cantidad");

                    dtEntrada.Columns["Referencia"].ColumnName = "Descripcion";
                    dtEntrada.Columns["Costo"].ColumnName = "Valor";
                    dtEntrada.Columns["Diferencia"].ColumnName = "Cantidad";
                    dtEntrada.Columns.Add("ID", typeof(string));
                    dtEntrada.Columns.Add("Numero", typeof(string));

                    for (int j = 0; j < dtEntrada.Rows.Count; j++)
                    {
                        // Each quantity becomes its absolute value rounded to 3 decimals through
                        // double; for example, 2.34567 gives 2.346. Every row here has a positive
                        // difference, so Abs leaves the values unchanged apart from rounding.
                        dtEntrada.Rows[j]["Cantidad"] = Math.Round(Math.Abs(double.Parse(dtEntrada.Rows[j]["Cantidad"].ToString())), 3);
                    }

                    //Se guarda el movimiento de entradas con las cantidades del cliente.
                    NumeroEntrada = clsEntradas.Guardar(paraIdConsecutivoEntrada, "", false, paraIdBodega, DateTime.Now, "", "", "Ajuste de inventario físico de cantidades a cero", dtEntrada, cmdTransaccionSQL);
                }    

                // No statement in this method assigns NumeroEntradaAjuste, so this path stores
                // numeroentradaajuste as an empty string.
                string NumeroEntradaAjuste = "";

                //Actualizo la ubicacion del producto
                for (int j = 0; j < dtResultado.Rows.Count; j++)
                {
                    // This runs for every line in dtResultado, including those with no difference.
                    // Referencias is updated by IdReferencia alone, so when two lines share a
                    // reference, for example with different lotes, the later row's Ubicacion is
                    // the one kept.
                    cmdTransaccionSQL.SelectCommand.CommandText = string.Format(@"update Referencias 
                                                                    set Ubicacion=@ubicacion
                                                                    where IdReferencia=@idreferencia");

                    cmdTransaccionSQL.SelectCommand.Parameters.AddWithValue("idreferencia", dtResultado.Rows[j]["IdReferencia"].ToString());
                    cmdTransaccionSQL.SelectCommand.Parameters.AddWithValue("ubicacion", dtResultado.Rows[j]["Ubicacion"].ToString());

                    cmdTransaccionSQL.SelectCommand.ExecuteNonQuery();
                    cmdTransaccionSQL.SelectCommand.Parameters.Clear();
                }

                //Actualizamos la columna de aprobado a True en la tabla InventarioFisico1, indicando que ya la cantidad de productos existentes en el inventario
                //al día corresponden a las del inventario físico
                cmdTransaccionSQL.SelectCommand.CommandText = string.Format(@"update InventarioFisico1 
                                                                    set aprobado=@aprobado,
                                                                        numeroentrada=@numeroentrada,
                                                                        numerosalida=@numerosalida,
                                                                        numeroentradaajuste=@numeroentradaajuste 
                                                                    where numero=@numero");

                // The header update records the approval and the movement numbers, which are empty
                // where no movement was posted.
                cmdTransaccionSQL.SelectCommand.Parameters.AddWithValue("numero", paranumero);
                cmdTransaccionSQL.SelectCommand.Parameters.AddWithValue("numeroentrada", NumeroEntrada);
                cmdTransaccionSQL.SelectCommand.Parameters.AddWithValue("numerosalida", NumeroSalida);
                cmdTransaccionSQL.SelectCommand.Parameters.AddWithValue("numeroentradaajuste", NumeroEntradaAjuste);
                cmdTransaccionSQL.SelectCommand.Parameters.AddWithValue("aprobado", true);

                cmdTransaccionSQL.SelectCommand.ExecuteNonQuery();
                cmdTransaccionSQL.SelectCommand.Parameters.Clear();

                // Committing here makes the refreshed balances, both movements, the location
                // changes and the approved flag visible together.
                transaccionSQL.Commit();
            }
            catch (Exception ex)
            {
                if (transaccionSQL != null) transaccionSQL.Rollback();
                throw new Exception(ex.Message, ex.InnerException);

            }
            finally
            {
                if (conexion.State == ConnectionState.Open)
                    conexion.Close();
                conexion.Dispose();
                cmdTransaccionSQL.Dispose();
                if (transaccionSQL != null) transaccionSQL.Dispose();

                dtResultado.Dispose();
                dtSalida.Dispose();
                dtEntrada.Dispose();
            }
        }

        /// <summary>
        /// Performs the approval as one T-SQL batch that needs no C# processing of the lines. The
        /// batch brings each balance to zero with an automatic Entrada or Salida, enters the
        /// counted quantity as a further Entrada, updates saldosbodega from the posted lines and
        /// marks the header approved with the three document numbers. The consecutives are read and
        /// advanced inside SQL, within the same transaction.
        /// </summary>
        public static void AprobarInventarioProcedimiento(string paranumero, string paraIdBodega, string paraIdConsecutivoSalida, string paraIdConsecutivoEntrada)
        {
            SqlConnection conexion = new SqlConnection();
            SqlTransaction transaccionSQL = null;
            SqlDataAdapter cmdTransaccionSQL = new SqlDataAdapter();
            DataTable dtResultado = new DataTable();
            DataTable dtSalida = new DataTable();
            DataTable dtEntrada = new DataTable();

            try
            {
                conexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                conexion.Open();
                transaccionSQL = conexion.BeginTransaction();

                // Creamos el objeto de comando
                cmdTransaccionSQL.SelectCommand = new SqlCommand();
                cmdTransaccionSQL.SelectCommand.Connection = conexion;
                cmdTransaccionSQL.SelectCommand.Transaction = transaccionSQL;
                // The batch first rewrites Saldo for every line of this inventory from
                // saldosbodega of the header's IdBodega. The left join together with ISNULL turns
                // a missing balance into 0, so a reference with no saldosbodega row gets Saldo 0,
                // while 10 + 5 + 0 − 3 − 2 gives 10. The three IF blocks that follow test this
                // refreshed Saldo and the counted Cantidad.
                cmdTransaccionSQL.SelectCommand.CommandText = string.Format(@"--Se actualizan las cantidades de la columna saldo antes de comenzar a hacer el ajuste.
                                                                        update InventarioFisico2
                                                                        set Saldo=ISNULL(sb.saldoinicial,0)+ISNULL(sb.compras,0)+ISNULL(sb.entradas,0)-ISNULL(sb.Salidas,0)-ISNULL(sb.Ventas,0)
                                                                        from InventarioFisico2 de 
                                                                        inner join InventarioFisico1 en on en.Numero=de.Numero
                                                                        left outer join saldosbodega sb on sb.IdReferencia=de.IdReferencia and sb.IdBodega=en.IdBodega
                                                                        where en.numero=@numeroInventarioFisico

                                                                        declare @consecutivoEntradaCeros as varchar(15)
                                                                        declare @consecutivoSalidaCeros as varchar(15)
                                                                        declare @consecutivoEntradaCantidad as varchar(15)


                                                                        --Los productos que tienen saldo negativo quedan en 0
                                                                        IF (
	                                                                        select count(de.idreferencia) 
	                                                                        from InventarioFisico2 de 
		                                                                        inner join InventarioFisico1 en on en.Numero=de.Numero
		                                                                        left outer join saldosbodega sb on sb.IdReferencia=de.IdReferencia and sb.IdBodega=en.IdBodega
	                                                                        where en.numero=@numeroInventarioFisico	and saldo<0
                                                                           )>0
                                                                        BEGIN
	                                                                        select @consecutivoEntradaCeros=rtrim(ltrim(Prefijo))+right('000000000000000'+cast(actual as varchar), len(actual)) 
	                                                                    from consecutivos where idconsecutivo=@idConsecutivoEntradas

	                                                                    --Encabezado
	                                                                    insert into Entradas1(Numero, Mes, Anulado, IdBodega, CuentaDebito, CuentaCredito, Observaciones, FechaCreacion, IdUsuario,
			                                                                    Recibe, idProyecto, fechamodificacion, IdConsecutivo, op, fecha, idcliente)
	                                                                    select @consecutivoEntradaCeros, '201303', '0', en.IdBodega, '', '', 'ENTRADA AUTOMATICA para ajustar inventario a 0. Desde Inventario Fisico: '+@numeroInventarioFisico,
	                                                                    getdate(), @idusuario, NULL, '', getdate(), @idConsecutivoEntradas, NULL, NULL, NULL
	                                                                    From InventarioFisico1 en where en.numero=@numeroInventarioFisico


	                                                                    ----Detalle
	                                                                    --insert into Entradas2(ID, Numero, IdReferencia, Descripcion, Cantidad, Valor, IVA, Descuento, remision, idfuente)
	                                                                    --select @consecutivoEntradaCeros+'_'+right('000000000'+cast(row_number() over (order by de.Referencia) as varchar),9), @consecutivoEntradaCeros, de.idreferencia,
	                                                                    --de.Referencia as Descripcion, ABS(de.saldo), de.Costo, 0, 0, NULL, NULL
	                                                                    --From InventarioFisico1 en inner join InventarioFisico2 de on en.numero=de.numero 
	                                                                    --where en.numero=@numeroInventarioFisico and de.saldo<0

	                                                                    --Detalle
	                                                                    declare @idEO as varchar(25), @numeroEO as varchar(15), @idreferenciaEO as varchar(50), @descripcionEO as varchar(500), 
	                                                                    @cantidadEO as numeric(14,2), @valorEO as numeric(14,2)

	                                                                    DECLARE cEntradasCero CURSOR FOR
		                                                                    select @consecutivoEntradaCeros+'_'+right('000000000'+cast(row_number() over (order by de.Referencia) as varchar),9) as Id,
		                                                                    @consecutivoEntradaCeros as Numero, de.idreferencia, de.Referencia as Descripcion, ABS(de.saldo) as Cantidad, de.Costo as Valor
		                                                                    From InventarioFisico1 en inner join InventarioFisico2 de on en.numero=de.numero 
		                                                                    where en.numero=@numeroInventarioFisico and de.saldo<0
	                                                                    OPEN cEntradasCero
	                                                                    FETCH cEntradasCero INTO @idEO, @numeroEO, @idreferenciaEO, @descripcionEO, @cantidadEO, @valorEO

	                                                                    WHILE (@@FETCH_STATUS = 0 )
		                                                                    BEGIN		
	
			                                                                    insert into Entradas2(ID, Numero, IdReferencia, Descripcion, Cantidad, Valor, IVA, Descuento, remision, idfuente)
			                                                                    select @idEO, @numeroEO, @idreferenciaEO, @descripcionEO, @cantidadEO, @valorEO, 0 as IVA, 0 as Descuento, NULL as remision, 
			                                                                    NULL as idfuente
		
			                                                                    FETCH cEntradasCero INTO @idEO, @numeroEO, @idreferenciaEO, @descripcionEO, @cantidadEO, @valorEO
		                                                                    END

	                                                                    CLOSE cEntradasCero
	                                                                    DEALLOCATE cEntradasCero

	                                                                    --Actualizo el consecutivo
	                                                                    update Consecutivos
	                                                                    set actual=right('000000000000000'+cast(actual+1 as varchar), len(actual)) 
	                                                                    from consecutivos where idconsecutivo=@idConsecutivoEntradas

                                                                    END

                                                                    --Los productos que tienen saldo positivo quedan en 0
                                                                    IF (
	                                                                    select count(de.idreferencia) 
	                                                                    from InventarioFisico2 de 
		                                                                    inner join InventarioFisico1 en on en.Numero=de.Numero
		                                                                    left outer join saldosbodega sb on sb.IdReferencia=de.IdReferencia and sb.IdBodega=en.IdBodega
	                                                                    where en.numero=@numeroInventarioFisico	and saldo>0
                                                                       )>0
                                                                    BEGIN
	                                                                    select @consecutivoSalidaCeros=rtrim(ltrim(Prefijo))+right('000000000000000'+cast(actual as varchar), len(actual)) 
	                                                                    from consecutivos where idconsecutivo=@idConsecutivoSalidas

	                                                                    --Encabezado
	                                                                    insert into Salidas1(Numero, Mes, Anulado, IdBodega, CuentaDebito, CuentaCredito, Observaciones, FechaCreacion, IdUsuario,
			                                                                    Recibe, idProyecto, fechamodificacion, IdConsecutivo, op, fecha)
	                                                                    select @consecutivoSalidaCeros, '201303', '0', en.IdBodega, '', '', 'SALIDA AUTOMATICA para ajustar inventario a 0. Desde Inventario Fisico: '+@numeroInventarioFisico,
	                                                                    getdate(), @idusuario, NULL, '', getdate(), @idConsecutivoSalidas, NULL, NULL
	                                                                    From InventarioFisico1 en where en.numero=@numeroInventarioFisico

	                                                                    --Detalle
	                                                                    insert into Salidas2(ID, Numero, IdReferencia, Descripcion, Cantidad, Valor, IVA, Descuento)
	                                                                    select @consecutivoSalidaCeros+'_'+right('000000000'+cast(row_number() over (order by de.Referencia) as varchar),9), @consecutivoSalidaCeros, de.idreferencia,
	                                                                    de.Referencia as Descripcion, de.saldo, de.Costo, 0, 0
	                                                                    From InventarioFisico1 en inner join InventarioFisico2 de on en.numero=de.numero 
	                                                                    where en.numero=@numeroInventarioFisico and de.saldo>0

	                                                                    --Actualizo el consecutivo
	                                                                    update Consecutivos
	                                                                    set actual=right('000000000000000'+cast(actual+1 as varchar), len(actual)) 
	                                                                    from consecutivos where idconsecutivo=@idConsecutivoSalidas
                                                                    END

                                                                    --Se ajusta el inventario de acuerdo a las cantidades puestas por el cliente
                                                                    IF (
	                                                                    select count(de.idreferencia) 
	                                                                    from InventarioFisico2 de 
		                                                                    inner join InventarioFisico1 en on en.Numero=de.Numero
		                                                                    left outer join saldosbodega sb on sb.IdReferencia=de.IdReferencia and sb.IdBodega=en.IdBodega
	                                                                    where en.numero=@numeroInventarioFisico	and cantidad>0
                                                                       )>0
                                                                    BEGIN
	                                                                    select @consecutivoEntradaCantidad=rtrim(ltrim(Prefijo))+right('000000000000000'+cast(actual as varchar), len(actual)) 
	                                                                    from consecutivos where idconsecutivo=@idConsecutivoEntradas

	                                                                    --Encabezado
	                                                                    insert into Entradas1(Numero, Mes, Anulado, IdBodega, CuentaDebito, CuentaCredito, Observaciones, FechaCreacion, IdUsuario,
			                                                                    Recibe, idProyecto, fechamodificacion, IdConsecutivo, op, fecha, idcliente)
	                                                                    select @consecutivoEntradaCantidad, '201303', '0', en.IdBodega, '', '', 'ENTRADA AUTOMATICA para ajustar inventario segun CONTEO FISICO. Desde Inventario Fisico: '+@numeroInventarioFisico,
	                                                                    getdate(), @idusuario, NULL, '', getdate(), @idConsecutivoEntradas, NULL, NULL, NULL
	                                                                    From InventarioFisico1 en where en.numero=@numeroInventarioFisico

	                                                                    ----Detalle
	                                                                    --insert into Entradas2(ID, Numero, IdReferencia, Descripcion, Cantidad, Valor, IVA, Descuento, remision, idfuente)
	                                                                    --select @consecutivoEntradaCantidad+'_'+right('000000000'+cast(row_number() over (order by de.Referencia) as varchar),9), @consecutivoEntradaCantidad, de.idreferencia,
	                                                                    --de.Referencia as Descripcion, de.Cantidad, de.Costo, 0, 0, NULL, NULL
	                                                                    --From InventarioFisico1 en inner join InventarioFisico2 de on en.numero=de.numero 
	                                                                    --where en.numero=@numeroInventarioFisico and cantidad>0

	                                                                    --Detalle
	                                                                    declare @idECA as varchar(25), @numeroECA as varchar(15), @idreferenciaECA as varchar(50), @descripcionECA as varchar(500), 
	                                                                    @cantidadECA as numeric(14,2), @valorECA as numeric(14,2)

	                                                                    DECLARE cEntradasCero CURSOR FOR
		                                                                    select @consecutivoEntradaCantidad+'_'+right('000000000'+cast(row_number() over (order by de.Referencia) as varchar),9) as Id,
		                                                                    @consecutivoEntradaCantidad as Numero, de.idreferencia, de.Referencia as Descripcion, de.Cantidad, de.Costo as Valor
		                                                                    From InventarioFisico1 en inner join InventarioFisico2 de on en.numero=de.numero 
		                                                                    where en.numero=@numeroInventarioFisico and cantidad>0
	                                                                    OPEN cEntradasCero
	                                                                    FETCH cEntradasCero INTO @idECA, @numeroECA, @idreferenciaECA, @descripcionECA, @cantidadECA, @valorECA

	                                                                    WHILE (@@FETCH_STATUS = 0 )
		                                                                    BEGIN		
	
			                                                                    insert into Entradas2(ID, Numero, IdReferencia, Descripcion, Cantidad, Valor, IVA, Descuento, remision, idfuente)
			                                                                    select @idECA, @numeroECA, @idreferenciaECA, @descripcionECA, @cantidadECA, @valorECA, 
			                                                                    0 as IVA, 0 as Descuento, NULL as remision, 
			                                                                    NULL as idfuente
		
			                                                                    FETCH cEntradasCero INTO @idECA, @numeroECA, @idreferenciaECA, @descripcionECA, @cantidadECA, @valorECA
		                                                                    END

	                                                                    CLOSE cEntradasCero
	                                                                    DEALLOCATE cEntradasCero

	                                                                    --Actualizo el consecutivo
	                                                                    update Consecutivos
	                                                                    set actual=right('000000000000000'+cast(actual+1 as varchar), len(actual)) 
	                                                                    from consecutivos where idconsecutivo=@idConsecutivoEntradas
                                                                    END

                                                                    --Si se llenan las tablas de entradas y salidas sin problemas, se actualiza saldosbodega

                                                                    --De la entrada a ceros
                                                                    IF (@consecutivoEntradaCeros is not null)
                                                                    BEGIN
	                                                                    --select @consecutivoEntradaCeros
	                                                                    update saldosbodega
	                                                                    set Entradas=entradas+de.Cantidad
	                                                                    from SaldosBodega sb 
	                                                                    inner join Entradas2 de on de.IdReferencia=sb.idreferencia
	                                                                    inner join Entradas1 en on en.numero=de.numero and sb.IdBodega=en.IdBodega
	                                                                    where en.Numero=@consecutivoEntradaCeros
                                                                    END

                                                                    --De la salida a ceros
                                                                    IF (@consecutivoSalidaCeros is not null)
                                                                    BEGIN
	                                                                    --select @consecutivoSalidaCeros
	                                                                    update saldosbodega
	                                                                    set Salidas=Salidas+de.Cantidad
	                                                                    from SaldosBodega sb 
	                                                                    inner join Salidas2 de on de.IdReferencia=sb.idreferencia
	                                                                    inner join Salidas1 en on en.numero=de.numero and sb.IdBodega=en.IdBodega
	                                                                    where en.Numero=@consecutivoSalidaCeros
                                                                    END

                                                                    --De la entrada de las cantidades del cliente
                                                                    IF (@consecutivoEntradaCantidad is not null)
                                                                    BEGIN

	                                                                    BEGIN
		                                                                    insert into saldosbodega(idbodega, mes, IdReferencia, SaldoInicial, Ventas, Compras, Entradas, Salidas, costoponderado)
		                                                                    select en.idbodega, '201303', de.IdReferencia, 0, 0, 0, de.cantidad, 0, de.valor
		                                                                    from Entradas2 de
		                                                                    inner join Entradas1 en on en.numero=de.numero
		                                                                    left outer join SaldosBodega sb on de.IdReferencia=sb.idreferencia and sb.IdBodega=en.IdBodega
		                                                                    where en.Numero=@consecutivoEntradaCantidad and sb.IdReferencia is null
	                                                                    END
	
	                                                                    --select @consecutivoEntradaCantidad
	                                                                    update saldosbodega
	                                                                    set Entradas=entradas+de.Cantidad, costoponderado=de.valor
	                                                                    from SaldosBodega sb
	                                                                    inner join Entradas2 de on de.IdReferencia=sb.idreferencia
	                                                                    inner join Entradas1 en on en.numero=de.numero and sb.IdBodega=en.IdBodega
	                                                                    where en.Numero=@consecutivoEntradaCantidad

                                                                    END

                                    --Se actualiza la informacion en InventarioFisico1
					                Update inventarioFisico1
					                set aprobado=@aprobado, numeroentrada=ISNULL(@consecutivoEntradaCeros,''), numerosalida=ISNULL(@consecutivoSalidaCeros,''),
					                numeroentradaajuste=ISNULL(@consecutivoEntradaCantidad,'')
					                where numero=@numeroInventarioFisico

                ");

                // Each IF block runs only when at least one line qualifies. Saldo < 0 posts an
                // Entradas document with ABS(Saldo) per line, Saldo > 0 posts a Salidas document
                // with Saldo, and Cantidad > 0 posts another Entradas document with the counted
                // Cantidad. A line with Saldo −4 and Cantidad 6 therefore gets entries of 4 and 6,
                // one with Saldo 7 and Cantidad 6 gets a Salida of 7 and an entry of 6, and a line
                // counted 0 is only zeroed.
                cmdTransaccionSQL.SelectCommand.Parameters.AddWithValue("numeroInventarioFisico", paranumero);
                // Both Entradas blocks draw from this consecutive. Each number is the trimmed
                // Prefijo followed by actual, padded to actual's own length, and actual is then
                // raised by one while keeping that width: Prefijo 'EA ' with actual '0099' gives
                // EA0099 and leaves '0100'. The second Entradas block reads the consecutive after
                // the first has advanced it, so the two documents get different numbers.
                cmdTransaccionSQL.SelectCommand.Parameters.AddWithValue("idConsecutivoEntradas", paraIdConsecutivoEntrada);
                // Only the Salidas block uses this consecutive, and it inserts all its lines with
                // one INSERT…SELECT. In every block, detail IDs are the document number, an
                // underscore and a 9-digit row number ordered by Referencia, such as
                // EA0099_000000001. The Entradas cursors hold Cantidad and Valor in numeric(14,2),
                // so those lines carry 2 decimals.
                cmdTransaccionSQL.SelectCommand.Parameters.AddWithValue("idConsecutivoSalidas", paraIdConsecutivoSalida);
                // This value is stored as IdUsuario on every Entradas1 and Salidas1 header the
                // batch creates. Both Entradas blocks declare the cursor name cEntradasCero, which
                // works only because the first block closes and deallocates it before the second
                // one declares it.
                cmdTransaccionSQL.SelectCommand.Parameters.AddWithValue("idusuario", drarolorLogin.IdUsuario);
                // The batch's final update writes this flag together with the three document
                // numbers. ISNULL turns the number of any block that did not run into an empty
                // string.
                cmdTransaccionSQL.SelectCommand.Parameters.AddWithValue("aprobado", true);
                // CommandTimeout is in seconds, so the whole batch gets 120 seconds instead of the
                // default 30. A timeout ends in the catch and rolls everything back.
                cmdTransaccionSQL.SelectCommand.CommandTimeout=120;
                // Before the header update, the batch adds the posted quantities to saldosbodega,
                // matched by reference and warehouse. The zeroing Entrada raises Entradas and the
                // zeroing Salida raises Salidas. For the counted Entrada, references with no
                // saldosbodega row first get a row inserted; matching rows then have Entradas
                // raised by the count and costoponderado set to the line's Valor.
                cmdTransaccionSQL.SelectCommand.ExecuteNonQuery();
                cmdTransaccionSQL.SelectCommand.Parameters.Clear();

                // The commit covers everything the batch did, including the consecutive increments
                // and the saldosbodega changes.
                transaccionSQL.Commit();
            }
            catch (Exception ex)
            {
                if (transaccionSQL != null) transaccionSQL.Rollback();
                throw new Exception(ex.Message, ex.InnerException);

            }
            finally
            {
                if (conexion.State == ConnectionState.Open)
                    conexion.Close();
                conexion.Dispose();
                cmdTransaccionSQL.Dispose();
                if (transaccionSQL != null) transaccionSQL.Dispose();

                dtResultado.Dispose();
                dtSalida.Dispose();
                dtEntrada.Dispose();
            }
        }
    }
}
