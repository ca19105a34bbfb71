/*
 * Reads and writes warehouse exit records, with a header in Salidas1 and detail rows in Salidas2,
 * and keeps the SaldosBodega stock totals in step with them. The read methods return DataTables by
 * number, by position within a consecutive series ordered on fechacreacion, or by a filter the
 * caller builds. The save methods share one order of steps: obtain or keep the number, reverse the
 * stock of the stored detail when editing, upsert the header, delete and reinsert the detail, then
 * check and move stock for the lines of an exit that is not void. Within a save every statement
 * reuses one SqlDataAdapter's SelectCommand, so its parameters are cleared after each execution.
 */
using System;
using System.Linq;
using System.Data;
using SELRAZO.AccesoDatos;
using System.Data.SqlClient;
using System.Configuration;
using System.Dynamic;
using System.Windows.Forms;
using SELRAZO.Formularios;

namespace SELRAZO.ReglasNegocio
{
    /// <summary>
    /// All members are static and the class has no fields, so each call depends only on its
    /// arguments, the application configuration and the drarolorLogin values it reads.
    /// </summary>
    class clsSalidas
    {
        //Seleccionar
        public static DataTable Seleccionar()
        {
            // Each of these reads builds its own clsAccesoDatos helper instead of using a caller's
            // SqlDataAdapter; the overloads that take an adapter are the ones to use when a read
            // must run on a caller's command.
            clsAccesoDatos ad = new clsAccesoDatos();
            DataTable dtResultado = new DataTable();

            try
            {
                // No WHERE or ORDER BY is applied, so every header comes back and the row order is
                // whatever SQL Server returns.
                dtResultado = ad.EjecutarQry
                   (string.Format(@"select * 
                                                             from Salidas1"
                                                             ));

                return dtResultado;
            }
            catch (Exception ex)
            {
                // The rethrow keeps the original message and inner exception but not the original
                // exception type or stack trace, so a caller that catches SqlException or
                // ArgumentException only sees System.Exception; the same pattern is used by every
                // method in the class.
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                // finally runs after the return value has been evaluated, so it runs on both the
                // success and the failure path and releases the helper in either case.
                dtResultado.Dispose();
                ad.Dispose();
            }
        }
        //Seleccionar registro
        public static DataTable Seleccionar(string Numero)
        {
            // Looks up one header by its number; an empty result means no exit has that number,
            // which is how Guardar detects that a freshly generated number is already taken.
            clsAccesoDatos ad = new clsAccesoDatos();
            DataTable dtResultado = new DataTable();

            try
            {
                // TextoSql doubles single quotes before the value goes between the quotes of the
                // literal, e.g. A'1 becomes A''1; a null number is formatted by string.Format as
                // an empty string, giving numero=''.
                dtResultado = ad.EjecutarQry
                   (string.Format(@"select * 
                                                             from Salidas1 
                                                             where numero='{0}'", TextoSql(Numero)
                                                             ));

                return dtResultado;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dtResultado.Dispose();
                ad.Dispose();
            }
        }

        //Seleccionar detalle
        public static DataTable SeleccionarDetalle(string Numero)
        {
            // Returns the detail lines of one exit; Guardar and the adapter-based Guardar read
            // this table back when an exit is edited, to give its old quantities back to stock.
            clsAccesoDatos ad = new clsAccesoDatos();
            DataTable dtResultado = new DataTable();

            try
            {
                // ISNULL turns missing tax values into 0 so callers can parse impoconsumo, ipc,
                // imp_ibua and imp_icui without handling DBNull; the other columns come back as
                // stored, nulls included.
                dtResultado = ad.EjecutarQry
                   (string.Format(@"select ID, Numero, IdReferencia, Descripcion, lote, idunidad, Cantidad, Valor, Descuento,  IVA, ISNULL(impoconsumo,0) as impoconsumo, ISNULL(ipc,0) as ipc, ISNULL(imp_ibua,0) as imp_ibua, ISNULL(imp_icui,0) as imp_icui
                                                                 from Salidas2 where numero='{0}'", TextoSql(Numero)
                                                                ));

                return dtResultado;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dtResultado.Dispose();
                ad.Dispose();
            }
        }
        //Seleccionar detalle con objeto que me viene por parametro
        public static System.Data.DataTable SeleccionarDetalle(string Numero, System.Data.SqlClient.SqlDataAdapter sqlAdapt)
        {
            // Runs on the caller's SqlDataAdapter, so the query uses whatever connection and
            // transaction the caller attached to its SelectCommand and, in SQL Server, can see
            // rows that transaction has written but not yet committed.
            System.Data.DataTable dt = new System.Data.DataTable();

            try
            {
                string qrySQL;

                qrySQL = string.Format(
                       @"select * from Salidas2 where numero=@numero"
                       );
                // The shared command's text is overwritten, so whatever statement the caller had
                // placed on it is replaced.
                sqlAdapt.SelectCommand.CommandText = qrySQL;
                // Clearing first removes parameters left by an earlier statement on the shared
                // command; otherwise they would be sent along with numero.
                sqlAdapt.SelectCommand.Parameters.Clear();
                // A null number is sent as an empty string, so the comparison is made against ''
                // rather than against NULL.
                sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", Numero ?? "");
                sqlAdapt.Fill(dt);
                // Clearing again hands the command back without parameters; when Fill throws this
                // line is skipped and numero stays on the command for the caller.
                sqlAdapt.SelectCommand.Parameters.Clear();

                return dt;
            }
            catch (System.Exception ex)
            {
                throw new System.Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dt.Dispose();
            }
        }
        // Seleccione IdReferencia and lote
        public static DataTable SeleccionarDetalleLote(string Numero, string IdReferencia, string lote)
        {
            // Matches a detail row on number, reference and lote together; lote is compared
            // directly, so rows whose lote is NULL are not returned even when an empty lote is
            // passed.
            clsAccesoDatos ad = new clsAccesoDatos();
            DataTable dtResultado = new DataTable();

            try
            {

                // All three values pass through TextoSql because each is placed inside a quoted
                // literal.
                dtResultado = ad.EjecutarQry(string.Format(
                    @"select * from Salidas2 where numero='{0}' and idreferencia='{1}'  and  lote='{2}'  "
                    , TextoSql(Numero), TextoSql(IdReferencia), TextoSql(lote)));



                return dtResultado;
            }
            catch (System.Exception ex)
            {

                throw new System.Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                ad = null;
                dtResultado.Dispose();
            }
        }

        
        //Seleccionar con objeto que me viene por parametro
        public static DataTable Seleccionar(string Numero, System.Data.SqlClient.SqlDataAdapter sqlAdapt)
        {
            // Same query as the single-argument Seleccionar but run on the caller's adapter;
            // GuardarFac and Anular use it so the header read shares the caller's command and
            // connection.
            System.Data.DataTable dt = new System.Data.DataTable();

            try
            {
                string qrySQL;

                qrySQL = string.Format(
                       @"select * from Salidas1 where numero=@numero"
                       );
                sqlAdapt.SelectCommand.CommandText = qrySQL;
                sqlAdapt.SelectCommand.Parameters.Clear();
                // A null number is sent as an empty string, the same rule as the adapter-based
                // SeleccionarDetalle.
                sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", Numero ?? "");
                sqlAdapt.Fill(dt);
                sqlAdapt.SelectCommand.Parameters.Clear();
                return dt;
            }
            catch (System.Exception ex)
            {
                throw new System.Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dt.Dispose();
            }
        }

        //Seleccionar primer registro Consecutivo
        public static DataTable SeleccionarPrimerRegistroConsecutivo(int IdConsecutivo)
        {
            // Returns the earliest-created exit of one consecutive series, or an empty table when
            // the series has no exits; IdConsecutivo is an int, so it is written into the query
            // without quotes.
            clsAccesoDatos ad = new clsAccesoDatos();
            DataTable dtResultado = new DataTable();

            try
            {
                dtResultado = ad.EjecutarQry
                   (string.Format(@"SELECT TOP 1   * 
                                                             from Salidas1 
                                                             where  IdConsecutivo={0}
                                                             order by fechacreacion asc", IdConsecutivo
                                                             ));

                return dtResultado;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dtResultado.Dispose();
                ad.Dispose();

            }
        }
        //Seleccionar ultimo registro Consecutivo
        public static DataTable SeleccionarUltimoRegistroConsecutivo(int IdConsecutivo)
        {
            // Mirror of the first-record query with descending order, giving the latest-created
            // exit of the series.
            clsAccesoDatos ad = new clsAccesoDatos();
            DataTable dtResultado = new DataTable();

            try
            {
                dtResultado = ad.EjecutarQry
                   (string.Format(@"SELECT TOP 1   * 
                                                             from Salidas1 
                                                             where  IdConsecutivo={0}
                                                             order by fechacreacion desc", IdConsecutivo
                                                             ));

                return dtResultado;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                ad.Dispose();
                dtResultado.Dispose();
            }
        }
        //Seleccionar siguiente registro Consecutivo
        public static DataTable SeleccionarSiguienteRegistroConsecutivo(string Numero, int IdConsecutivo)
        {
            // Finds the exit created right after the given one within the same series: the
            // subquery takes the given exit's fechacreacion and the outer query keeps the earliest
            // later row. Example: with creation times 10:00, 10:05 and 10:09 and Numero at 10:05,
            // the 10:09 row is returned; at the last exit the table is empty.
            clsAccesoDatos ad = new clsAccesoDatos();
            DataTable dtResultado = new DataTable();

            try
            {
                string nombreBDAdmitivo;
                nombreBDAdmitivo = ConfigurationManager.AppSettings["bdAdmitivo"];

                // The comparison is strict, so another exit with exactly the same fechacreacion is
                // passed over; when Numero does not exist the subquery yields NULL and no row
                // matches; if several headers shared that number the subquery would return more
                // than one value and SQL Server would raise an error.
                dtResultado = ad.EjecutarQry
                   (string.Format(@"SELECT TOP 1  * 
                                                             from Salidas1 
                                                             where  fechacreacion > (select fechacreacion from Salidas1 where numero='{0}')
                                                                and IdConsecutivo={1}
                                                             order by fechacreacion asc", TextoSql(Numero), IdConsecutivo
                                                             ));

                return dtResultado;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                ad.Dispose();
                dtResultado.Dispose();
            }
        }
        //Seleccionar anterior registro Consecutivo
        public static DataTable SeleccionarAnteriorRegistroConsecutivo(string Numero, int IdConsecutivo)
        {
            // Symmetric to the next-record query: strictly earlier fechacreacion, descending
            // order, TOP 1. From the 10:05 exit it returns the 10:00 one; at the first exit of the
            // series the table is empty.
            clsAccesoDatos ad = new clsAccesoDatos();
            DataTable dtResultado = new DataTable();

            try
            {
                dtResultado = ad.EjecutarQry
                   (string.Format(@"SELECT TOP 1   * 
                                                             from Salidas1 
                                                             where   fechacreacion < (select fechacreacion from Salidas1 where numero='{0}') and IdConsecutivo={1} 
                                                             order by fechacreacion desc", TextoSql(Numero), IdConsecutivo
                                                             ));

                return dtResultado;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dtResultado.Dispose();
                ad.Dispose();
            }
        }
        //Seleccionar con filtro
        public static DataTable SeleccionarFiltrado2(string filtro)
        {
            // Lists headers that match a condition built by the caller; only seven header columns
            // are returned, with IdProyecto aliased as Proyecto.
            clsAccesoDatos ad = new clsAccesoDatos();
            DataTable dtResultado = new DataTable();

            try
            {
                // A blank filter is replaced by an equality on a literal number, so the WHERE
                // clause is never empty and only rows with that number come back instead of the
                // whole table; a null filter throws on Trim and surfaces as the wrapped exception.
                if (filtro.Trim() == "") filtro = "numero='*NINGUNO*'";

                // The filter text becomes the whole condition as it stands, so it must be a
                // complete SQL boolean expression, e.g. IdBodega='01', with any quotes inside
                // values already doubled.
                dtResultado = ad.EjecutarQry(string.Format(
                     @"select  Numero, Anulado, IdBodega, Observaciones, FechaCreacion, Recibe, IdProyecto AS Proyecto
                                                             from Salidas1 
                                                             where {0}", filtro
                    ));

                return dtResultado;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dtResultado.Dispose();
                ad.Dispose();
            }
        }
        //Seleccionar filtro por IdConsecutivo
        public static DataTable SeleccionarFiltradoConsecutivo(string filtro, int IdConsecutivo)
        {
            // Same search as SeleccionarFiltrado2 but restricted to one consecutive series.
            clsAccesoDatos ad = new clsAccesoDatos();
            DataTable dtResultado = new DataTable();

            try
            {
                if (filtro.Trim() == "") filtro = "numero='*NINGUNO*'";

                // The filter is joined with AND and no parentheses, so a caller's OR condition
                // must be wrapped in parentheses: a OR b AND IdConsecutivo=5 is evaluated as a OR
                // (b AND IdConsecutivo=5), and rows of other series would match a.
                dtResultado = ad.EjecutarQry(string.Format(
                     @"select  Numero, Anulado, IdBodega, Observaciones, FechaCreacion, Recibe, IdProyecto AS Proyecto
                                                             from Salidas1 
                                                             where {0} and IdConsecutivo={1}", filtro, IdConsecutivo
                    ));

                return dtResultado;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dtResultado.Dispose();
                ad.Dispose();
            }
        }

        // Seleccionar Consecutivo
        public static int SeleccionarConsecutivo(string Numero)
        {
            // Returns the series id of an exit, or -1 when no header has that number.
            clsAccesoDatos ad = new clsAccesoDatos();
            DataTable dtResultado = new DataTable();

            try
            {
                dtResultado = ad.EjecutarQry
                   (string.Format(@"select IdConsecutivo 
                                                             from Salidas1 
                                                             where Numero='{0}'", TextoSql(Numero)
                                                             ));

                // Only the first row is read; a NULL IdConsecutivo becomes an empty string,
                // int.Parse throws FormatException and the caller receives it wrapped.
                if (dtResultado.Rows.Count > 0)
                    return int.Parse(dtResultado.Rows[0]["IdConsecutivo"].ToString());
                else
                    return -1;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dtResultado.Dispose();
                ad.Dispose();

            }
        }

        //Guardar
        public static string Guardar(string IdConsecutivo, string Numero, bool Anulado, string IdBodega,
                                     string CuentaDebito, string CuentaCredito, string Observaciones,
            //Propiedades parael detalle de la salida***************
                                    DataTable dtDetalleSalida,
            //*******************************************************
                            string Recibe, string IdProyecto, DateTime FechaCreacion, DateTime parafecha, DataTable paradtSeriales,
                            //totales
                            decimal parasubtotal, decimal paratotal_iva, decimal paratotal_impoconsumo, decimal paratotal_ipc, decimal paratotal_ibua, decimal paratotal_icui, decimal paratotal)
        {
            // Saves a whole exit inside its own transaction on a new connection and returns the
            // number it was saved under. existe stays 0 for a new exit and becomes 2 when the
            // caller passes a number, which marks an edit; that value decides whether old stock is
            // reversed and which audit action is written. Every statement run through sqlAdapt is
            // committed at the end or rolled back by the catch, so header, detail, stock moves and
            // audit record are kept or dropped together.
            int existe = 0;

            SqlConnection sqlConnection1 = new
            System.Data.SqlClient.SqlConnection();

            SqlTransaction transaction = null;

            SqlDataAdapter sqlAdapt = new System.Data.SqlClient.SqlDataAdapter();
            // These tables only receive the results of reads; the finally block releases them
            // whether the save succeeds or fails.
            DataTable dtEnc = new DataTable();
            DataTable dtDetalle = new DataTable();
            DataTable dtComponentes = new DataTable();
            DataTable vdtrefcompuestas = new DataTable();

            try
            {
                // The connection string is read from the globalConexion entry; Open must succeed
                // before BeginTransaction, and if it throws, transaction is still null and the
                // catch skips Rollback.
                sqlConnection1.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                sqlConnection1.Open();

                transaction = sqlConnection1.BeginTransaction();

                // This SelectCommand is the single command for every statement in the save and is
                // bound to the transaction, so helpers handed sqlAdapt receive a command already
                // tied to this connection and transaction.
                sqlAdapt.SelectCommand = new System.Data.SqlClient.SqlCommand();
                sqlAdapt.SelectCommand.Connection = sqlConnection1;
                sqlAdapt.SelectCommand.Transaction = transaction;


                //genero el consecutivo si el numero esta en blanco
                string Prefijo = "";
                // A blank number means a new exit: the next value of the series and its prefix are
                // read, the series counter is advanced, and the prefix is put in front, e.g.
                // prefix SB and value 105 give SB105. A number passed in is used exactly as given
                // and marks an edit.
                if (Numero.Trim() == "")
                {
                    Numero = clsConsecutivos.SeleccionarConsecutivo(IdConsecutivo, sqlAdapt);
                    Prefijo = clsConsecutivos.SeleccionarPrefijo(IdConsecutivo, sqlAdapt);
                    clsConsecutivos.AumentarConsecutivo(IdConsecutivo, Numero, Prefijo, sqlAdapt);

                    Numero = Prefijo + Numero;
                }
                else
                    existe = 2;

                // Only a generated number is checked; a header already holding it stops the save
                // with an ArgumentException, which the catch rolls back and rethrows as a plain
                // Exception carrying the same message.
                if (existe != 2)
                {
                    //Verifico que ese numero no exista ya
                    dtEnc = clsSalidas.Seleccionar(Numero);

                    if (dtEnc.Rows.Count > 0)
                    {
                        throw new ArgumentException("Ya existe un registro con el nuevo consecutivo generado por el sistema. Número: " + Numero +
                            ", por favor comuníquese con el administrador del sistema!");
                    }

                }

                //devuelve saldos de bodega
                string quSql = "";
                // When editing, the stored detail is given back to stock before anything else, so
                // the moves made later for the new detail do not count the old quantities twice.
                // It has to run before the Salidas2 delete below, because the old quantities are
                // read from the very rows that delete removes. The header and detail here are read
                // through clsAccesoDatos, not through sqlAdapt.
                if (existe == 2)
                {
                    dtEnc = clsSalidas.Seleccionar(Numero);
                    dtDetalle = clsSalidas.SeleccionarDetalle(Numero);
                    // The warehouse comes from the stored header, so when an edit moves the exit
                    // to another warehouse the old one gets its stock back; a number with no
                    // header makes Rows[0] throw and the whole save rolls back.
                    string cc = dtEnc.Rows[0]["IdBodega"].ToString();
                    for (int i = 0; i < dtDetalle.Rows.Count; ++i)
                    {
                        // Each old line is reversed with its own reference, lote and quantity as
                        // an exit-type movement, using the FechaCreacion passed in by the caller.
                        clsSaldosBodega.devuelvesaldosinventario(cc, dtDetalle.Rows[i]["IdReferencia"].ToString(), dtDetalle.Rows[i]["lote"].ToString(),
                            decimal.Parse(dtDetalle.Rows[i]["Cantidad"].ToString()), clsSaldosBodega.enmtipoSaldo.Salidas, sqlAdapt, FechaCreacion);
                    }
                }

                #region encabezado
                //primero actualizo el encabezado
                quSql = string.Format(@"update Salidas1
	                                            set Anulado=@anulado,
                                                    IdBodega=@idbodega,
                                                    CuentaDebito=@cuentadebito,
                                                    CuentaCredito=@cuentacredito,
                                                    Observaciones=@observaciones,
                                                    IdUsuario=@idusuario,
                                                    Recibe=@recibe,
                                                    IdProyecto=@idproyecto,
                                                    fechamodificacion=@fechamodificacion,
                                                    IdConsecutivo=@idconsecutivo,
                                                    fecha=@fecha,
                                                    subtotal=@subtotal,
                                                    total_iva=@total_iva,
                                                    total_impoconsumo=@total_impoconsumo,
                                                    total_ipc=@total_ipc,
                                                    total_ibua=@total_ibua,
                                                    total_icui=@total_icui,   
                                                    total=@total

	                                            where  numero=@numero;

	                                            insert into Salidas1(Numero, Mes, Anulado, IdBodega, CuentaDebito, CuentaCredito, Observaciones, FechaCreacion, IdUsuario, Recibe, IdProyecto, fechamodificacion, IdConsecutivo, fecha, 
                                                subtotal, total_iva, total_impoconsumo, total_ipc, total_ibua, total_icui, total)
	                                            select @numero, @mes, @anulado, @idbodega, @cuentadebito, @cuentacredito, @observaciones, @fechacreacion, @idusuario, @recibe, @idproyecto, @fechamodificacion, @idconsecutivo, @fecha,
                                                        @subtotal, @total_iva, @total_impoconsumo, @total_ipc, @total_ibua, @total_icui, @total 
                                                where NOT EXISTS(select Numero from Salidas1 where numero=@numero);");

                // One batch updates the header and then inserts it only when no row has the
                // number, so the same text serves new and edited exits; for an existing exit the
                // insert finds the row and does nothing, so Mes and FechaCreacion keep their
                // stored values while the totals and fecha are overwritten.
                sqlAdapt.SelectCommand.CommandText = quSql;
                sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", Numero);
                // Mes takes the first six characters of drarolorLogin.Mes; a shorter value makes
                // Substring throw and the save roll back.
                sqlAdapt.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                sqlAdapt.SelectCommand.Parameters.AddWithValue("anulado", Anulado);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idbodega", IdBodega);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("cuentadebito", CuentaDebito);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("cuentacredito", CuentaCredito);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("observaciones", Observaciones);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idusuario", drarolorLogin.IdUsuario);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("recibe", Recibe);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idproyecto", IdProyecto);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idconsecutivo", IdConsecutivo);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("fechacreacion", FechaCreacion);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("fecha", parafecha);
                // fechamodificacion uses this machine's clock at save time, while fechacreacion
                // and fecha come from the caller.
                sqlAdapt.SelectCommand.Parameters.AddWithValue("fechamodificacion", DateTime.Now);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("subtotal", parasubtotal);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("total_iva", paratotal_iva);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("total_impoconsumo", paratotal_impoconsumo);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("total_ipc", paratotal_ipc);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("total_ibua", paratotal_ibua);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("total_icui", paratotal_icui);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("total", paratotal);
                sqlAdapt.SelectCommand.ExecuteNonQuery();
                // Parameters are cleared after each statement because the same command runs the
                // next one with its own set.
                sqlAdapt.SelectCommand.Parameters.Clear();
                #endregion

                //eliminando detalle

                //elimino el detalle anterior de Salidas2***************
                quSql = string.Format(@"delete from Salidas2 where numero=@numero");
                // The stored detail is deleted and rebuilt from dtDetalleSalida, so lines the user
                // removed disappear and every remaining line is written again.
                sqlAdapt.SelectCommand.CommandText = quSql;
                sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", Numero);
                sqlAdapt.SelectCommand.ExecuteNonQuery();
                sqlAdapt.SelectCommand.Parameters.Clear();


                //fin de eliminacion detalle**************


                //guardar el detalle 
                decimal saldo;
                string ID = "";
                string serie = "";
                // Each line gets its ID before it is inserted: an empty ID is generated from the
                // number and row index, an existing one is kept, and one starting with an
                // underscore is treated as not yet saved and replaced. Generated IDs are written
                // back into dtDetalleSalida, so the caller's table is changed in place even if the
                // save later rolls back.
                for (int i = 0; i < dtDetalleSalida.Rows.Count; ++i)
                {
                    //obtengo el idunico
                    if (dtDetalleSalida.Rows[i]["ID"].ToString() == "")
                    {//guardado nuevo
                        ID = GenerarID(Numero, i, sqlAdapt);
                        dtDetalleSalida.Rows[i]["ID"] = ID;
                    }
                    else

                    {//guardado viejo
                        ID = dtDetalleSalida.Rows[i]["ID"].ToString();
                        serie = dtDetalleSalida.Rows[i]["ID"].ToString();
                    }

                    // This test runs after the empty-ID case, so a row that arrived with an empty
                    // ID is tested on the value just generated for it.
                    if (dtDetalleSalida.Rows[i]["ID"].ToString().Substring(0, 1) == "_")
                    {// no tiene save id valido, el id viene con caracter "_"
                        serie = dtDetalleSalida.Rows[i]["ID"].ToString();
                        ID = GenerarID(Numero, i, sqlAdapt);
                        dtDetalleSalida.Rows[i]["ID"] = ID;
                    }

                    //inserto todas las filas del detalle
                    quSql = string.Format(@"insert into Salidas2(ID, Numero, IdReferencia, Descripcion, Cantidad, Valor, IVA, Descuento, lote, idunidad, impoconsumo, ipc, imp_ibua, imp_icui)
                                                values(@ID, @numero, @idreferencia, @descripcion, @cantidad, @valor, @iva, @descuento, @lote, @idunidad, @impoconsumo, @ipc, @imp_ibua, @imp_icui)");

                    //realizo el insert 
                    sqlAdapt.SelectCommand.CommandText = quSql;
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("ID", ID);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", Numero);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalleSalida.Rows[i]["IdReferencia"]);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("descripcion", dtDetalleSalida.Rows[i]["Descripcion"]);
                    // Cantidad, Valor, IVA and Descuento go through decimal.Parse under the
                    // current culture; an empty or DBNull cell becomes an empty string and throws,
                    // which rolls back the whole save.
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("cantidad", decimal.Parse(dtDetalleSalida.Rows[i]["Cantidad"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("valor", decimal.Parse(dtDetalleSalida.Rows[i]["Valor"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("iva", decimal.Parse(dtDetalleSalida.Rows[i]["IVA"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("descuento", decimal.Parse(dtDetalleSalida.Rows[i]["Descuento"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("lote", dtDetalleSalida.Rows[i]["lote"].ToString());
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("idunidad", dtDetalleSalida.Rows[i]["idunidad"].ToString());
                    // The four tax columns instead treat an empty cell as 0, so lines entered
                    // without those taxes still save; a non-numeric value still throws.
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("impoconsumo", decimal.Parse(dtDetalleSalida.Rows[i]["impoconsumo"].ToString() == "" ? "0" : dtDetalleSalida.Rows[i]["impoconsumo"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("ipc", decimal.Parse(dtDetalleSalida.Rows[i]["ipc"].ToString() == "" ? "0" : dtDetalleSalida.Rows[i]["ipc"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("imp_ibua", decimal.Parse(dtDetalleSalida.Rows[i]["imp_ibua"].ToString() == "" ? "0" : dtDetalleSalida.Rows[i]["imp_ibua"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("imp_icui", decimal.Parse(dtDetalleSalida.Rows[i]["imp_icui"].ToString() == "" ? "0" : dtDetalleSalida.Rows[i]["imp_icui"].ToString()));
                    sqlAdapt.SelectCommand.ExecuteNonQuery();
                    sqlAdapt.SelectCommand.Parameters.Clear();


                    //actualizar saldos de bodega
                    if (!(Anulado))
                    {


                        // A void exit is stored with its detail but moves no stock. Otherwise
                        // SeleccionarTipoRefer supplies the reference's Tipo, Compuesto and
                        // ManejaInventario flags, and Rows[0] requires the reference to exist. The
                        // balance checks below only run when Tipo is false, while the
                        // moversaldosinventario call at the end of this block runs for every line
                        // of a non-void exit, whatever its Tipo.
                        dtComponentes = clsReferencias.SeleccionarTipoRefer(dtDetalleSalida.Rows[i]["IdReferencia"].ToString(), sqlAdapt);

                        //REBAJA INVENTARIO
                        if (!(Convert.ToBoolean(dtComponentes.Rows[0]["Tipo"].ToString())))
                        {
                            // The balance for this reference, warehouse and lote is read through
                            // the same adapter, after the old detail of an edited exit was given
                            // back, so an edit can reuse its own previous quantity.
                            saldo = clsSaldosBodega.ConsultarSaldosBodega(dtDetalleSalida.Rows[i]["IdReferencia"].ToString(), IdBodega, dtDetalleSalida.Rows[i]["lote"].ToString(), sqlAdapt);

                            // An empty Compuesto is read as False. A plain reference fails when
                            // the line asks for more than the balance: quantity 12 against a
                            // balance of 10 throws, while equal values pass.
                            if (!(Convert.ToBoolean(dtComponentes.Rows[0]["Compuesto"].ToString() == "" ? "False" : dtComponentes.Rows[0]["Compuesto"].ToString())))
                            {

                                //valido si el articulo tiene saldo para hacer la salida
                                if (decimal.Parse(dtDetalleSalida.Rows[i]["Cantidad"].ToString()) > saldo)
                                {
                                    throw new Exception("La referencia " + dtDetalleSalida.Rows[i]["IdReferencia"].ToString() +
                                    " no tiene inventario disponible. lote: " + dtDetalleSalida.Rows[i]["lote"].ToString() + ",  Saldo disponible: " + saldo.ToString() + ", Cantidad ingresada: " + decimal.Parse(dtDetalleSalida.Rows[i]["Cantidad"].ToString()) + " , por favor verifique!");
                                }



                            }


                            else
                            {//fin valido articulo no compuesto

                                // For a compound, ManejaInventario false means its own balance is
                                // checked just like a plain reference; true means the balances of
                                // its components are checked instead.
                                if (!(Convert.ToBoolean(dtComponentes.Rows[0]["ManejaInventario"].ToString())))
                                {
                                    //valido si el articulo tiene saldo para hacer la salida
                                    if (decimal.Parse(dtDetalleSalida.Rows[i]["Cantidad"].ToString()) > saldo)
                                    {
                                        throw new Exception("La referencia " + dtDetalleSalida.Rows[i]["IdReferencia"].ToString() +
                                        " no tiene inventario disponible. Saldo disponible: " + saldo.ToString() + ", Cantidad ingresada: " + decimal.Parse(dtDetalleSalida.Rows[i]["Cantidad"].ToString()) + " , por favor verifique!");
                                    }

                                }
                                else
                                {//valido saldo de los insumos del compuesto
                                    // The component list is read for the exit's warehouse and
                                    // supplies, for each component, the quantity per unit of the
                                    // compound and its current Saldo.
                                    vdtrefcompuestas = clsProduccionCompuestos.SeleccionarReferenciaCompuesto(dtDetalleSalida.Rows[i]["IdReferencia"].ToString(), IdBodega, sqlAdapt);

                                    for (int j = 0; j < vdtrefcompuestas.Rows.Count; ++j)//INSUMOS
                                    {

                                        // Only components for which EsProducto is true are
                                        // checked; each needs its per-unit Cantidad times the line
                                        // quantity. Example: 0.5 per unit on a line of 4 needs 2,
                                        // so a Saldo of 1.5 throws and the save rolls back.
                                        if (clsReferencias.EsProducto(vdtrefcompuestas.Rows[j]["IdReferencia"].ToString(), sqlAdapt))
                                        {
                                            if (decimal.Parse(vdtrefcompuestas.Rows[j]["Cantidad"].ToString()) * decimal.Parse(dtDetalleSalida.Rows[i]["Cantidad"].ToString()) > decimal.Parse(vdtrefcompuestas.Rows[j]["Saldo"].ToString()))
                                            {
                                                throw new Exception("El insumo " + vdtrefcompuestas.Rows[j]["IdReferencia"].ToString() +
                                                " no tiene inventario disponible. Saldo disponible: " + decimal.Parse(vdtrefcompuestas.Rows[j]["Saldo"].ToString()) + ", Cantidad a descargar: " + (decimal.Parse(vdtrefcompuestas.Rows[j]["Cantidad"].ToString()) * decimal.Parse(dtDetalleSalida.Rows[i]["Cantidad"].ToString())) + " , por favor verifique!");
                                            }


                                        }//fin esprodducto
                                    }//fin for insumos

                                }

                            }//fin valido si es compuesto


                        }//fin rebaja inventario



                        //ACTUALIZA EL SALDO DE LA REFERENCIA Y LIQUIDA
                        clsSaldosBodega.moversaldosinventario(IdBodega, dtDetalleSalida.Rows[i]["IdReferencia"].ToString(),
                                                            dtDetalleSalida.Rows[i]["lote"].ToString(),
                                                            decimal.Parse(dtDetalleSalida.Rows[i]["Cantidad"].ToString())
                                                            , clsSaldosBodega.enmtipoSaldo.Salidas, sqlAdapt, FechaCreacion);
                    }
                }

                //Guarda la auditoria
                string xAccion = "";
                // The audit action is NUEVO when the number was generated here, otherwise ANULAR
                // for a void exit and EDITAR for the rest; since existe is only ever 0 or 2, a new
                // exit saved already void is still logged as NUEVO.
                if (existe == 0)
                    xAccion = "NUEVO";
                else
                {
                    if (Anulado)
                        xAccion = "ANULAR";
                    else
                        xAccion = "EDITAR";
                }
                // The audit record is written through sqlAdapt before Commit, so it is committed
                // or rolled back together with the exit.
                clsAuditoria.GuardarAuditoria("SALIDAS A BODEGAS", IdConsecutivo, Numero, System.DateTime.Now, xAccion, drarolorLogin.IdUsuario, sqlAdapt);

                // Commit comes only after every check has passed; any exception before this point
                // reaches the catch, where Rollback undoes every statement run on this
                // transaction.
                transaction.Commit();

                return Numero;


            }
            catch (System.Exception ex)
            {
                // Rollback is only possible once BeginTransaction has run; the exception is then
                // rethrown wrapped, with its original message.
                if (transaction != null) transaction.Rollback();
                throw new System.Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                // The connection is closed only if it is open, then connection, adapter and
                // transaction are disposed; this runs after both Commit and Rollback.
                if (sqlConnection1.State == System.Data.ConnectionState.Open)
                    sqlConnection1.Close();
                sqlConnection1.Dispose();
                sqlAdapt.Dispose();
                if (transaction != null) transaction.Dispose();
                dtEnc.Dispose();
                dtComponentes.Dispose();
                vdtrefcompuestas.Dispose();

            }


        }

        /// <summary>
        /// Variant of Guardar that runs on the caller's SqlDataAdapter and leaves connection,
        /// transaction, commit and rollback to the caller; it writes no audit record and no totals.
        /// Quantities come from CantidadTotal, stock is moved with inline SQL on SaldosBodega,
        /// every line ID is regenerated, and the number saved under is returned, generated from the
        /// series when it comes in blank.
        /// </summary>
        public static string Guardar(string IdConsecutivo, string Numero, bool Anulado, string IdBodega,
                                    string CuentaDebito, string CuentaCredito, string Observaciones,
                            //Propiedades parael detalle de la salida***************
                                   DataTable paradtDetalleSalida,
                            //*******************************************************
                                   string Recibe, string IdProyecto, System.Data.SqlClient.SqlDataAdapter sqlAdapt)
        {
            int existe = 0;

            DataTable dtEnc = new DataTable();
            // Holds the stored detail of an edited exit so its old quantities can be given back
            // before the detail is replaced.
            DataTable dtDetalle = new DataTable();

            try
            {
                //genero el consecutivo si el numero esta en blanco
                string Prefijo = "";
                if (Numero.Trim() == "")
                {
                    Numero = clsConsecutivos.SeleccionarConsecutivo(IdConsecutivo, sqlAdapt);
                    Prefijo = clsConsecutivos.SeleccionarPrefijo(IdConsecutivo, sqlAdapt);
                    clsConsecutivos.AumentarConsecutivo(IdConsecutivo, Numero, Prefijo, sqlAdapt);

                    Numero = Prefijo + Numero;
                }
                else
                    existe = 2;

                // The duplicate check uses clsSalidas.Seleccionar(string), which reads through its
                // own clsAccesoDatos rather than through sqlAdapt.
                if (existe != 2)
                {
                    //Verifico que ese numero no exista ya
                    dtEnc = clsSalidas.Seleccionar(Numero);

                    if (dtEnc.Rows.Count > 0)
                    {
                        throw new ArgumentException("Ya existe un registro con el nuevo consecutivo generado por el sistema. Número: " + Numero +
                            ", por favor comuníquese con el administrador del sistema!");
                    }

                }

                //devuelve saldos de bodega
                string quSql = "";
                // On edit every stored line is reversed by subtracting its Cantidad from Salidas
                // of the stored header's warehouse, and this happens before the detail is deleted
                // below, since the quantities are read from those rows.
                if (existe == 2)
                {
                    dtEnc = clsSalidas.Seleccionar(Numero);
                    dtDetalle = clsSalidas.SeleccionarDetalle(Numero);
                    for (int i = 0; i < dtDetalle.Rows.Count; ++i)
                    {
                        //cambio el saldo del inventario
                        quSql = string.Format(@" update SaldosBodega
	                                                    set Salidas=Salidas-@cantidad
	                                                    where  IdBodega=@idbodega
		                                                    AND IdReferencia=@idreferencia 
                                                            AND ISNULL(lote,'')=@lote ;
                                                 
	                                                    insert into SaldosBodega (idbodega, mes, idreferencia, saldoinicial, ventas, compras, entradas, salidas, costoponderado, lote)
                                                           select       @idbodega, @mes, @idreferencia, 0, 0, 0, 0, @cantidad, 0, @lote
                                                           where NOT EXISTS(select IdBodega from SaldosBodega where IdBodega=@idbodega AND IdReferencia=@idreferencia  and ISNULL(lote,'')=@lote ); ");
                        // The update matches on warehouse, reference and ISNULL(lote,''), so a
                        // NULL lote and an empty lote are the same key; the insert that follows
                        // only runs when no such row exists, creating one for the current month.
                        sqlAdapt.SelectCommand.CommandText = quSql;
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("idbodega", dtEnc.Rows[0]["IdBodega"].ToString());
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalle.Rows[i]["IdReferencia"].ToString());
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("cantidad", decimal.Parse(dtDetalle.Rows[i]["Cantidad"].ToString()));
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("lote", dtDetalle.Rows[i]["lote"].ToString());
                        sqlAdapt.SelectCommand.ExecuteNonQuery();
                        sqlAdapt.SelectCommand.Parameters.Clear();
                    }
                }


                #region encabezado
                //primero actualizo el encabezado
                quSql = string.Format(@"update Salidas1
	                                            set Anulado=@anulado,
                                                    IdBodega=@idbodega,
                                                    CuentaDebito=@cuentadebito,
                                                    CuentaCredito=@cuentacredito,
                                                    Observaciones=@observaciones,
                                                    IdUsuario=@idusuario,
                                                    Recibe=@recibe,
                                                    IdProyecto=@idproyecto,
                                                    fechamodificacion=@fechamodificacion,
                                                    IdConsecutivo=@idconsecutivo
	                                            where numero=@numero;
                                            
	                                            insert into Salidas1(Numero, Mes, Anulado, IdBodega, CuentaDebito, CuentaCredito, Observaciones, FechaCreacion, IdUsuario, Recibe, IdProyecto, fechamodificacion, IdConsecutivo, fecha)
	                                            select @numero, @mes, @anulado, @idbodega, @cuentadebito, @cuentacredito, @observaciones, @fechacreacion, @idusuario, @recibe, @idproyecto, @fechamodificacion, @idconsecutivo, @fecha
                                                where NOT EXISTS(select Numero from Salidas1 where numero=@numero);");


                // Only the insert uses fechacreacion and fecha, both set to the current time, so
                // an edited exit keeps its stored creation date and fecha while its other header
                // fields are overwritten.
                sqlAdapt.SelectCommand.CommandText = quSql;
                sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", Numero);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                sqlAdapt.SelectCommand.Parameters.AddWithValue("anulado", Anulado);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idbodega", IdBodega);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("cuentadebito", CuentaDebito);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("cuentacredito", CuentaCredito);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("observaciones", Observaciones);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idusuario", drarolorLogin.IdUsuario);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("recibe", Recibe);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idproyecto", IdProyecto);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idconsecutivo", IdConsecutivo);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("fechamodificacion", DateTime.Now);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("fechacreacion", DateTime.Now);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("fecha", DateTime.Now);
                sqlAdapt.SelectCommand.ExecuteNonQuery();
                sqlAdapt.SelectCommand.Parameters.Clear();
                #endregion



                #region detalle
                //elimino el detalle anterior***************
                quSql = string.Format(@"delete from Salidas2 where numero=@numero");
                // The stored detail is removed and rebuilt from paradtDetalleSalida in the loop
                // below.
                sqlAdapt.SelectCommand.CommandText = quSql;
                sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", Numero);
                sqlAdapt.SelectCommand.ExecuteNonQuery();
                sqlAdapt.SelectCommand.Parameters.Clear();


                //fin de eliminacion detalle**************


                //guardar el detalle 
                string ID = "";
                // IDs are always generated from the number and the row index here; any ID already
                // present in the caller's table is ignored.
                for (int i = 0; i < paradtDetalleSalida.Rows.Count; ++i)
                {
                    //obtengo el idunico
                    ID = GenerarID(Numero, i, sqlAdapt);

                    string aux = paradtDetalleSalida.Rows[i]["IdReferencia"].ToString();

                    // CantidadTotal in the caller's table is replaced by its absolute value, e.g.
                    // -3.5 becomes 3.5, before it is used for the detail row and for the stock
                    // move.
                    paradtDetalleSalida.Rows[i]["CantidadTotal"] = Math.Abs(decimal.Parse(paradtDetalleSalida.Rows[i]["CantidadTotal"].ToString()));

                    //realizo el insert
                    quSql = string.Format(@"insert into Salidas2(ID, Numero, IdReferencia, Descripcion, Cantidad, Valor, IVA, Descuento, lote, idunidad)
                                                values(@ID, @numero, @idreferencia, @descripcion, @cantidad, @valor, @iva, @descuento, @lote, @idunidad)");

                    sqlAdapt.SelectCommand.CommandText = quSql;
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("ID", ID);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", Numero);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("idreferencia", paradtDetalleSalida.Rows[i]["IdReferencia"]);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("descripcion", paradtDetalleSalida.Rows[i]["Descripcion"]);
                    // The stored quantity is rounded to 3 decimals with Math.Round's default
                    // to-even rule: 2.34567 becomes 2.346, and an exact midpoint such as 2.3445
                    // goes to the even digit, 2.344.
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("cantidad", Math.Round(decimal.Parse(paradtDetalleSalida.Rows[i]["CantidadTotal"].ToString()), 3));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("valor", decimal.Parse(paradtDetalleSalida.Rows[i]["Valor"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("iva", decimal.Parse("0"));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("descuento", decimal.Parse("0"));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("lote", paradtDetalleSalida.Rows[i]["lote"]);
                    // The idunidad column is optional in the caller's table; when it is missing an
                    // empty unit is stored.
                    if (paradtDetalleSalida.Columns.Contains("idunidad"))
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("idunidad", paradtDetalleSalida.Rows[i]["idunidad"]);
                    else
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("idunidad", "");
                    sqlAdapt.SelectCommand.ExecuteNonQuery();
                    sqlAdapt.SelectCommand.Parameters.Clear();


                    //actualizar saldos de bodega
                    if (!(Anulado))
                    {
                        decimal saldo;

                        //Valido saldo de materias primas
                        saldo = clsSaldosBodega.ConsultarSaldosBodega(paradtDetalleSalida.Rows[i]["IdReferencia"].ToString(), IdBodega, paradtDetalleSalida.Rows[i]["lote"].ToString(), sqlAdapt);
                        // The check compares the balance with CantidadTotal rounded to
                        // drarolorLogin.NumDecimalInventario decimals; with 2, a quantity of 1.005
                        // rounds to 1.00, so a balance of 1.00 passes. A non-numeric
                        // NumDecimalInventario makes int.Parse throw.
                        if (saldo < Math.Round(decimal.Parse(paradtDetalleSalida.Rows[i]["CantidadTotal"].ToString()), int.Parse(drarolorLogin.NumDecimalInventario)))
                        {
                            // Before throwing, the parameters and text are cleared so the caller's
                            // shared command is left empty; the caller is still responsible for
                            // rolling back what already ran.
                            sqlAdapt.SelectCommand.Parameters.Clear();
                            sqlAdapt.SelectCommand.CommandText = "";

                            throw new Exception("La referencia " + paradtDetalleSalida.Rows[i]["IdReferencia"].ToString() + " no tiene saldo disponible, por favor verifique");
                        }

                        //rebaja saldo de bodega
                        quSql = string.Format(@"update SaldosBodega
	                                                set Salidas=Salidas+@cantidad
	                                                where  IdBodega=@idbodega
		                                                AND IdReferencia=@idreferencia 
                                                        AND ISNULL(lote,'')=@lote ;
                                                        
                                                        insert into SaldosBodega(idbodega, mes, idreferencia, saldoinicial, ventas, compras, entradas, salidas, costoponderado, lote) 
                                                        select @idbodega, @mes, @idreferencia, 0, 0, 0, 0, @cantidad, 0, @lote
                                                        where NOT EXISTS(select IdBodega from SaldosBodega where IdBodega=@idbodega AND IdReferencia=@idreferencia   AND ISNULL(lote,'')=@lote );");
                        // The exit quantity is added to Salidas with the same rounding used in the
                        // check, or a row for the current month is created when the warehouse,
                        // reference and lote key is missing.
                        sqlAdapt.SelectCommand.CommandText = quSql;
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("idbodega", IdBodega);
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("idreferencia", paradtDetalleSalida.Rows[i]["IdReferencia"]);
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("cantidad", Math.Round(decimal.Parse(paradtDetalleSalida.Rows[i]["CantidadTotal"].ToString()), int.Parse(drarolorLogin.NumDecimalInventario)));
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("lote", paradtDetalleSalida.Rows[i]["lote"]);
                        sqlAdapt.SelectCommand.ExecuteNonQuery();
                        sqlAdapt.SelectCommand.Parameters.Clear();
                    }
                }
                #endregion

                return Numero;


            }
            catch (System.Exception ex)
            {
                // Nothing is rolled back here: every statement already executed stays pending on
                // the caller's transaction, and the caller must roll it back.
                throw new System.Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dtEnc.Dispose();
                dtDetalle.Dispose();

            }


        }
        // Guardar factura para las actu de facturacion
        public static string GuardarFac(string IdConsecutivo, string Numero, bool Anulado, string IdBodega,
                                  string CuentaDebito, string CuentaCredito, string Observaciones,
                          //Propiedades parael detalle de la salida***************
                                 DataTable paradtDetalleSalida,
                          //*******************************************************
                                 string Recibe, string IdProyecto, System.Data.SqlClient.SqlDataAdapter sqlAdapt)
        {
            // Runs on the caller's adapter with no commit and no audit, like the previous
            // overload, but reads the stored exit through sqlAdapt and applies the reference's
            // Tipo, Compuesto and ManejaInventario flags both to the reversal of old lines and to
            // the new stock moves, including component lines of compounds.
            int existe = 0;
            DataTable dtEnc = new DataTable();
            DataTable dtDetalle = new DataTable();
            DataTable dtDetalleTipo = new DataTable();
            DataTable dtrefcompu = new DataTable();

            try
            {
                //genero el consecutivo si el numero esta en blanco
                string Prefijo = "";
                if (Numero.Trim() == "")
                {
                    Numero = clsConsecutivos.SeleccionarConsecutivo(IdConsecutivo, sqlAdapt);
                    Prefijo = clsConsecutivos.SeleccionarPrefijo(IdConsecutivo, sqlAdapt);
                    clsConsecutivos.AumentarConsecutivo(IdConsecutivo, Numero, Prefijo, sqlAdapt);

                    Numero = Prefijo + Numero;
                }
                else
                    existe = 2;

                // Unlike the other save methods, the duplicate check uses the adapter overload, so
                // it runs on the caller's command and sees rows written earlier in the caller's
                // transaction.
                if (existe != 2)
                {
                    //Verifico que ese numero no exista ya
                    dtEnc = clsSalidas.Seleccionar(Numero, sqlAdapt);

                    if (dtEnc.Rows.Count > 0)
                    {
                        throw new ArgumentException("Ya existe un registro con el nuevo consecutivo generado por el sistema. Número: " + Numero +
                            ", por favor comuníquese con el administrador del sistema!");
                    }

                }

                //devuelve saldos de bodega
                string quSql = "";
                // On edit only references with Tipo false touch stock; each branch subtracts from
                // Salidas in the stored header's warehouse, and there is no insert fallback, so
                // when no SaldosBodega row matches nothing is changed.
                if (existe == 2)
                {
                    dtEnc = clsSalidas.Seleccionar(Numero, sqlAdapt);
                    dtDetalle = clsSalidas.SeleccionarDetalle(Numero, sqlAdapt);

                    for (int i = 0; i < dtDetalle.Rows.Count; ++i)
                    {
                        // Rows[0] requires the stored reference to still have a type row;
                        // otherwise the read throws and the exception is rethrown wrapped.
                        dtDetalleTipo = clsReferencias.SeleccionarTipoRefer(dtDetalle.Rows[i]["IdReferencia"].ToString(), sqlAdapt);
                        if (!(Convert.ToBoolean(dtDetalleTipo.Rows[0]["Tipo"].ToString())))
                        {
                            if (!(Convert.ToBoolean(dtDetalleTipo.Rows[0]["Compuesto"].ToString() == "" ? "False" : dtDetalleTipo.Rows[0]["Compuesto"].ToString())))
                            {
                                quSql = string.Format(@"update SaldosBodega 
                                                               set Salidas=Salidas - @cantidad
                                                               where idbodega=@idbodega and idreferencia=@idreferencia  AND ISNULL(lote,'')=@lote ;");
                                sqlAdapt.SelectCommand.CommandText = quSql;
                                sqlAdapt.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalle.Rows[i]["IdReferencia"].ToString());
                                sqlAdapt.SelectCommand.Parameters.AddWithValue("lote", dtDetalle.Rows[i]["lote"].ToString());
                                // Reversed quantities are rounded to 2 decimals before being
                                // subtracted, e.g. 1.2345 becomes 1.23.
                                sqlAdapt.SelectCommand.Parameters.AddWithValue("cantidad", Math.Round(decimal.Parse(dtDetalle.Rows[i]["Cantidad"].ToString()), 2));
                                sqlAdapt.SelectCommand.Parameters.AddWithValue("idbodega", dtEnc.Rows[0]["idbodega"].ToString());
                                sqlAdapt.SelectCommand.ExecuteNonQuery();
                                sqlAdapt.SelectCommand.Parameters.Clear();
                            }
                            else
                            {
                                if (!(Convert.ToBoolean(dtDetalleTipo.Rows[0]["ManejaInventario"].ToString())))
                                {
                                    quSql = string.Format(@"update SaldosBodega 
                                                               set Salidas=Salidas - @cantidad
                                                               where idbodega=@idbodega and idreferencia=@idreferencia  AND ISNULL(lote,'')=@lote ;");
                                    sqlAdapt.SelectCommand.CommandText = quSql;
                                    sqlAdapt.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalle.Rows[i]["IdReferencia"].ToString());
                                    sqlAdapt.SelectCommand.Parameters.AddWithValue("lote", dtDetalle.Rows[i]["lote"].ToString());
                                    sqlAdapt.SelectCommand.Parameters.AddWithValue("cantidad", Math.Round(decimal.Parse(dtDetalle.Rows[i]["Cantidad"].ToString()), 2));
                                    sqlAdapt.SelectCommand.Parameters.AddWithValue("idbodega", dtEnc.Rows[0]["idbodega"].ToString());
                                    sqlAdapt.SelectCommand.ExecuteNonQuery();
                                    sqlAdapt.SelectCommand.Parameters.Clear();
                                }
                                else
                                {
                                    // The component list is read for the IdBodega argument, while
                                    // the updates below subtract from the stored header's
                                    // warehouse.
                                    dtrefcompu = clsProduccionCompuestos.SeleccionarReferenciaCompuesto(dtDetalle.Rows[i]["IdReferencia"].ToString(), IdBodega, sqlAdapt);
                                    for (int j = 0; j < dtrefcompu.Rows.Count; ++j)//INSUMOS
                                    {
                                        if (clsReferencias.EsProducto(dtrefcompu.Rows[j]["IdReferencia"].ToString(), sqlAdapt))
                                        {
                                            quSql = string.Format(@"update SaldosBodega 
                                                                           set Salidas=Salidas - @cantidad
                                                                           where idbodega=@idbodega and idreferencia=@idreferencia  AND ISNULL(lote,'')=@lote ;");
                                            sqlAdapt.SelectCommand.CommandText = quSql;
                                            sqlAdapt.SelectCommand.Parameters.AddWithValue("idreferencia", dtrefcompu.Rows[j]["IdReferencia"].ToString());
                                            // Component lines always use an empty lote, which
                                            // matches rows whose lote is NULL or empty.
                                            sqlAdapt.SelectCommand.Parameters.AddWithValue("lote", "");
                                            // Each component gives back the line quantity times
                                            // its per-unit quantity, e.g. 3 × 0.25 = 0.75.
                                            sqlAdapt.SelectCommand.Parameters.AddWithValue("cantidad", Math.Round(decimal.Parse(dtDetalle.Rows[i]["Cantidad"].ToString()) * decimal.Parse(dtrefcompu.Rows[j]["Cantidad"].ToString()), 2));
                                            sqlAdapt.SelectCommand.Parameters.AddWithValue("idbodega", dtEnc.Rows[0]["idbodega"].ToString());
                                            sqlAdapt.SelectCommand.ExecuteNonQuery();
                                            sqlAdapt.SelectCommand.Parameters.Clear();
                                        }
                                    }
                                }
                            }
                        }
                    }
                }


                #region encabezado
                //primero actualizo el encabezado
                quSql = string.Format(@"update Salidas1
	                                            set Anulado=@anulado,
                                                    IdBodega=@idbodega,
                                                    CuentaDebito=@cuentadebito,
                                                    CuentaCredito=@cuentacredito,
                                                    Observaciones=@observaciones,
                                                    IdUsuario=@idusuario,
                                                    Recibe=@recibe,
                                                    IdProyecto=@idproyecto,
                                                    fechamodificacion=@fechamodificacion,
                                                    IdConsecutivo=@idconsecutivo
	                                            where numero=@numero;
                                            
	                                            insert into Salidas1(Numero, Mes, Anulado, IdBodega, CuentaDebito, CuentaCredito, Observaciones, FechaCreacion, IdUsuario, Recibe, IdProyecto, fechamodificacion, IdConsecutivo, fecha)
	                                            select @numero, @mes, @anulado, @idbodega, @cuentadebito, @cuentacredito, @observaciones, @fechacreacion, @idusuario, @recibe, @idproyecto, @fechamodificacion, @idconsecutivo, @fecha
                                                where NOT EXISTS(select Numero from Salidas1 where numero=@numero);");


                // Same header upsert as the previous overload: on edit the insert is skipped, so
                // Mes, fechacreacion and fecha keep their stored values.
                sqlAdapt.SelectCommand.CommandText = quSql;
                sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", Numero);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                sqlAdapt.SelectCommand.Parameters.AddWithValue("anulado", Anulado);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idbodega", IdBodega);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("cuentadebito", CuentaDebito);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("cuentacredito", CuentaCredito);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("observaciones", Observaciones);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idusuario", drarolorLogin.IdUsuario);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("recibe", Recibe);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idproyecto", IdProyecto);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idconsecutivo", IdConsecutivo);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("fechamodificacion", DateTime.Now);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("fechacreacion", DateTime.Now);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("fecha", DateTime.Now);
                sqlAdapt.SelectCommand.ExecuteNonQuery();
                sqlAdapt.SelectCommand.Parameters.Clear();
                #endregion



                #region detalle
                //elimino el detalle anterior***************
                quSql = string.Format(@"delete from Salidas2 where numero=@numero");
                // The detail is deleted by number and rebuilt from paradtDetalleSalida in the loop
                // below.
                sqlAdapt.SelectCommand.CommandText = quSql;
                sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", Numero);
                sqlAdapt.SelectCommand.ExecuteNonQuery();
                sqlAdapt.SelectCommand.Parameters.Clear();


                //fin de eliminacion detalle**************


                //guardar el detalle 
                string ID = "";
                // Lines whose reference has no type row are skipped entirely, so they are neither
                // stored nor moved; because GenerarID receives the loop index, a skipped row
                // leaves its index unused for the rows after it.
                for (int i = 0; i < paradtDetalleSalida.Rows.Count; ++i)
                {
                    dtDetalleTipo = clsReferencias.SeleccionarTipoRefer(paradtDetalleSalida.Rows[i]["IdReferencia"].ToString(), sqlAdapt);
                    if (dtDetalleTipo.Rows.Count == 0)
                       continue;

                    //obtengo el idunico
                    ID = GenerarID(Numero, i, sqlAdapt);

                    //realizo el insert
                    quSql = string.Format(@"insert into Salidas2(ID, Numero, IdReferencia, Descripcion, Cantidad, Valor, IVA, Descuento, lote)
                                                values(@ID, @numero, @idreferencia, @descripcion, @cantidad, @valor, @iva, @descuento, @lote)");

                    sqlAdapt.SelectCommand.CommandText = quSql;
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("ID", ID);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", Numero);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("idreferencia", paradtDetalleSalida.Rows[i]["IdReferencia"]);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("descripcion", paradtDetalleSalida.Rows[i]["Descripcion"]);
                    // Cantidad is stored from CantidadTotal as given, without taking the absolute
                    // value or rounding.
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("cantidad", decimal.Parse(paradtDetalleSalida.Rows[i]["CantidadTotal"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("valor", decimal.Parse(paradtDetalleSalida.Rows[i]["Valor"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("iva", decimal.Parse("0"));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("descuento", decimal.Parse("0"));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("lote", paradtDetalleSalida.Rows[i]["lote"].ToString());

                    sqlAdapt.SelectCommand.ExecuteNonQuery();
                    sqlAdapt.SelectCommand.Parameters.Clear();


                    //actualizar saldos de bodega
                    if (!(Anulado))
                    {
                        // Stock is moved only for non-void exits and only when Tipo is false,
                        // using the same three branches as the reversal above: plain reference,
                        // compound without ManejaInventario, compound with components.
                        if (!(Convert.ToBoolean(dtDetalleTipo.Rows[0]["Tipo"].ToString())))
                        {
                            if (!(Convert.ToBoolean(dtDetalleTipo.Rows[0]["Compuesto"].ToString() == "" ? "False" : dtDetalleTipo.Rows[0]["Compuesto"].ToString())))
                            {
                                quSql = string.Format(@"update SaldosBodega 
                                                                set Salidas=Salidas+@cantidad
                                                                where idbodega=@idbodega and idreferencia=@idreferencia  AND ISNULL(lote,'')=@lote ;

                                                                insert into saldosbodega
                                                                select @idbodega as bodega, @mes as mes, @idreferencia as idreferencia, 0 as saldoinicial, 
                                                                0 as ventas, 0 as compras, 0 as entradas, @cantidad as salidas, 0 as costoponderado, @lote
                                                                where NOT EXISTS(select * from saldosbodega where idbodega=@idbodega and idreferencia=@idreferencia   AND ISNULL(lote,'')=@lote );");
                                // The insert names no target columns, so the selected values must
                                // follow the column order of saldosbodega: warehouse, month,
                                // reference, four zero totals except salidas, which holds the
                                // quantity, then costoponderado and lote last.
                                sqlAdapt.SelectCommand.CommandText = quSql;
                                sqlAdapt.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                                sqlAdapt.SelectCommand.Parameters.AddWithValue("idbodega", IdBodega);
                                sqlAdapt.SelectCommand.Parameters.AddWithValue("lote", paradtDetalleSalida.Rows[i]["lote"].ToString());
                                sqlAdapt.SelectCommand.Parameters.AddWithValue("idreferencia", paradtDetalleSalida.Rows[i]["IdReferencia"].ToString());
                                // The quantity added to Salidas is rounded to 3 decimals, e.g.
                                // 1.23456 becomes 1.235.
                                sqlAdapt.SelectCommand.Parameters.AddWithValue("cantidad", Math.Round(decimal.Parse(paradtDetalleSalida.Rows[i]["CantidadTotal"].ToString()), 3));
                                sqlAdapt.SelectCommand.ExecuteNonQuery();
                                sqlAdapt.SelectCommand.Parameters.Clear();
                            }
                            else
                            {
                                if (!(Convert.ToBoolean(dtDetalleTipo.Rows[0]["ManejaInventario"].ToString())))
                                {
                                    quSql = string.Format(@"update SaldosBodega 
                                                                set Salidas=Salidas+@cantidad
                                                                where idbodega=@idbodega and idreferencia=@idreferencia  AND ISNULL(lote,'')=@lote ;
                                                                insert into saldosbodega
                                                                select @idbodega as bodega, @mes as mes, @idreferencia as idreferencia, 0 as saldoinicial, 
                                                                0 as ventas, 0 as compras, 0 as entradas, @cantidad as salidas, 0 as costoponderado, @lote
                                                                where NOT EXISTS(select * from saldosbodega where idbodega=@idbodega and idreferencia=@idreferencia  AND ISNULL(lote,'')=@lote );");
                                    sqlAdapt.SelectCommand.CommandText = quSql;
                                    sqlAdapt.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                                    sqlAdapt.SelectCommand.Parameters.AddWithValue("idbodega", IdBodega);
                                    sqlAdapt.SelectCommand.Parameters.AddWithValue("idreferencia", paradtDetalleSalida.Rows[i]["IdReferencia"].ToString());
                                    sqlAdapt.SelectCommand.Parameters.AddWithValue("lote", paradtDetalleSalida.Rows[i]["lote"].ToString());
                                    sqlAdapt.SelectCommand.Parameters.AddWithValue("cantidad", Math.Round(decimal.Parse(paradtDetalleSalida.Rows[i]["CantidadTotal"].ToString()), 3));
                                    sqlAdapt.SelectCommand.ExecuteNonQuery();
                                    sqlAdapt.SelectCommand.Parameters.Clear();
                                }
                                else
                                {
                                    // The components of the compound are read for the exit's
                                    // warehouse and, like the reversal, only those for which
                                    // EsProducto is true move stock.
                                    dtrefcompu = clsProduccionCompuestos.SeleccionarReferenciaCompuesto(paradtDetalleSalida.Rows[i]["IdReferencia"].ToString(), IdBodega, sqlAdapt);
                                    for (int j = 0; j < dtrefcompu.Rows.Count; ++j)//INSUMOS
                                    {
                                        if (clsReferencias.EsProducto(dtrefcompu.Rows[j]["IdReferencia"].ToString(), sqlAdapt))
                                        {
                                            quSql = string.Format(@"update SaldosBodega 
                                                                set Salidas=Salidas+@cantidad
                                                                where idbodega=@idbodega and idreferencia=@idreferencia    AND ISNULL(lote,'')=@lote  ;
                                                                insert into saldosbodega
                                                                select @idbodega as bodega, @mes as mes, @idreferencia as idreferencia, 0 as saldoinicial, 
                                                                0 as ventas, 0 as compras, 0 as entradas,  @cantidad as salidas, 0 as costoponderado, @lote
                                                                where NOT EXISTS(select * from saldosbodega where idbodega=@idbodega and idreferencia=@idreferencia   AND ISNULL(lote,'')=@lote  );");
                                            sqlAdapt.SelectCommand.CommandText = quSql;
                                            sqlAdapt.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                                            sqlAdapt.SelectCommand.Parameters.AddWithValue("idbodega", IdBodega);
                                            sqlAdapt.SelectCommand.Parameters.AddWithValue("idreferencia", dtrefcompu.Rows[j]["IdReferencia"].ToString());
                                            sqlAdapt.SelectCommand.Parameters.AddWithValue("lote", "");
                                            // Each component adds the line's CantidadTotal times
                                            // its per-unit quantity, rounded to 3 decimals, e.g. 4
                                            // × 0.125 = 0.5.
                                            sqlAdapt.SelectCommand.Parameters.AddWithValue("cantidad", Math.Round(decimal.Parse(paradtDetalleSalida.Rows[i]["CantidadTotal"].ToString()) * decimal.Parse(dtrefcompu.Rows[j]["Cantidad"].ToString()), 3));
                                            sqlAdapt.SelectCommand.ExecuteNonQuery();
                                            sqlAdapt.SelectCommand.Parameters.Clear();
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                #endregion

                return Numero;


            }
            catch (System.Exception ex)
            {                
                // No rollback is done here; the caller's transaction must be rolled back by the
                // caller.
                throw new System.Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dtEnc.Dispose();
                dtDetalle.Dispose();
                dtDetalleTipo.Dispose();
                dtrefcompu.Dispose();               

            }


        }

        //Anular salida
        public static string Anular(string IdConsecutivo, string Numero, bool Anulado, System.Data.SqlClient.SqlDataAdapter sqlAdapt)
        {
            // Voids an exit on the caller's adapter: the stored detail quantities are given back
            // to stock, Anulado is written, and an ANULAR audit record is saved, with commit left
            // to the caller.
            string nombreBDAdmitivo;
            nombreBDAdmitivo = ConfigurationManager.AppSettings["bdAdmitivo"];

            DataTable dtEncabezado = new DataTable();
            DataTable dtDetalle = new DataTable();

            try
            {
                //devuelve saldos de bodega
                string quSql = "";
                // Header and detail are read through sqlAdapt, so they run on the caller's
                // command.
                dtEncabezado = clsSalidas.Seleccionar(Numero, sqlAdapt);
                dtDetalle = clsSalidas.SeleccionarDetalle(Numero, sqlAdapt);
                // Every stored line is reversed regardless of reference type, and the current
                // Anulado value is not checked, so each call subtracts the quantities from Salidas
                // again.
                for (int i = 0; i < dtDetalle.Rows.Count; ++i)
                {
                    //cambio el saldo del inventario
                    quSql = string.Format(@" update SaldosBodega
	                                                set Salidas=Salidas-@cantidad
	                                                where  IdBodega=@idbodega
		                                                AND IdReferencia=@idreferencia
                                                        AND ISNULL(lote,'')=@lote ;                                                  
                                             
	                                                insert into SaldosBodega (idbodega, mes, idreferencia, saldoinicial, ventas, compras, entradas, salidas, costoponderado, lote)
                                                      select @idbodega, @mes, @idreferencia, 0, 0, 0, 0, @cantidad, 0, @lote
                                                    where NOT EXISTS(select IdBodega from SaldosBodega where IdBodega=@idbodega AND IdReferencia=@idreferencia  AND ISNULL(lote,'')=@lote );",  nombreBDAdmitivo);
                    sqlAdapt.SelectCommand.CommandText = quSql;
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                    // The warehouse comes from the stored header; a number with no header makes
                    // Rows[0] throw, but only when the exit has detail lines to reverse.
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("idbodega", dtEncabezado.Rows[0]["IdBodega"].ToString());
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalle.Rows[i]["IdReferencia"].ToString());
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("cantidad", decimal.Parse(dtDetalle.Rows[i]["Cantidad"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("lote", dtDetalle.Rows[i]["lote"].ToString());
                    sqlAdapt.SelectCommand.ExecuteNonQuery();
                    sqlAdapt.SelectCommand.Parameters.Clear();
                }
                //primero actualizo el encabezado
                quSql = string.Format(@"update Salidas1
	                                            set Anulado=@anulado                                                 
	                                        where numero=@numero", nombreBDAdmitivo);


                sqlAdapt.SelectCommand.CommandText = quSql;
                sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", Numero);
                // Anulado is written exactly as passed, while the audit action below is ANULAR
                // whatever value was passed.
                sqlAdapt.SelectCommand.Parameters.AddWithValue("anulado", Anulado);
                sqlAdapt.SelectCommand.ExecuteNonQuery();
                sqlAdapt.SelectCommand.Parameters.Clear();

                //Se guarda la auditoria
                string xAccion;
                xAccion = "ANULAR";


                //Guarda la auditoria
                clsAuditoria.GuardarAuditoria("SALIDAS A BODEGAS", IdConsecutivo, Numero, System.DateTime.Now, xAccion, drarolorLogin.IdUsuario, sqlAdapt);

                return Numero;


            }
            catch (System.Exception ex)
            {
                throw new System.Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dtEncabezado.Dispose();
                dtDetalle.Dispose();


            }


        }

        /// <summary>
        /// Sets numtraslado on one header over its own connection with no transaction, so the
        /// update takes effect immediately; it returns the number it was given whether or not any
        /// row matched.
        /// </summary>
        public static string ActualizarNumTraslado(string Numero, string NumTraslado)
        {
            System.Data.SqlClient.SqlConnection sqlConnection1 = new
            System.Data.SqlClient.SqlConnection();
            System.Data.SqlClient.SqlDataAdapter sqlAdapt = new System.Data.SqlClient.SqlDataAdapter();

            try
            {
                sqlConnection1.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                sqlConnection1.Open();

                sqlAdapt.SelectCommand = new System.Data.SqlClient.SqlCommand();
                sqlAdapt.SelectCommand.Connection = sqlConnection1;

                //primero actualizo el encabezado
                string quSql = "";
                quSql = string.Format(@"update Salidas1
	                                            set numtraslado=@numtraslado                                                 
	                                        where numero=@numero");


                sqlAdapt.SelectCommand.CommandText = quSql;
                sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", Numero);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("numtraslado", NumTraslado);
                sqlAdapt.SelectCommand.ExecuteNonQuery();
                sqlAdapt.SelectCommand.Parameters.Clear();
               

                return Numero;


            }
            catch (System.Exception ex)
            {
                throw new System.Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                if (sqlConnection1.State == System.Data.ConnectionState.Open)
                    sqlConnection1.Close();
                sqlConnection1.Dispose();
                sqlAdapt.Dispose();
            }


        }

        /// <summary>
        /// Builds a detail line ID by passing the exit number, the fixed value 6 and the row index
        /// to General.GenerarID; the save methods call it with their loop index, so each row's call
        /// differs in that index.
        /// </summary>
        private static string GenerarID(string Numero, int fila, System.Data.SqlClient.SqlDataAdapter sqlAdapt)
        {
            string str;

            str = General.GenerarID(Numero, 6, fila);

            return str;

        }

        //escapa las comillas de un valor de texto para la consulta
        private static string TextoSql(string valor)
        {
            // Doubling each single quote keeps a value inside a quoted SQL literal, e.g. A'B
            // becomes A''B; a null stays null, and string.Format then writes it as an empty
            // string.
            return valor == null ? null : valor.Replace("'", "''");
        }


    }




}
