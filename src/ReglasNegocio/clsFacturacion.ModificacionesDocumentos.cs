/*
 * Edits invoices and tickets that are already stored in SQL Server: it renumbers an invoice,
 * rebuilds its payment lines and receivable, overwrites header totals, replaces line
 * characteristics, hands tables between waiters, changes sellers, and stamps dispatch,
 * kitchen-send and reprint events. Every method is a standalone static call with no shared fields,
 * and each opens and closes its own connection, from the "globalConexion" or "conexionserver"
 * configuration entry or through clsAccesoDatos. Methods that run several statements reuse one
 * SqlCommand held by a SqlDataAdapter and clear its parameters after each statement. Most of them
 * wrap the work in one local transaction that is committed last and rolled back on any error.
 * Failures are rethrown as a new Exception, some with the last command's text appended, and some
 * values are read from drarolorLogin.Mes and drarolorLogin.IdUsuario.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using SELRAZO.Formularios;

namespace SELRAZO.ReglasNegocio
{
    internal partial class clsFacturacion
    {


        /// <summary>
        /// Renumbers an invoice from Numero to NumeroReemplazo in every table shown here, all
        /// inside one transaction, so either every table moves to the new number or none does.
        /// </summary>
        public static string ReemplazarFacturas(string Numero, string NumeroReemplazo)
        {

            #region "Declaracion"

            // The connection is created unopened and gets its connection string inside the try. If
            // the "globalConexion" entry is missing, reading ConnectionString throws a
            // NullReferenceException, which still passes through the catch and the finally.
            SqlConnection  Conexion = new SqlConnection();
            // MyTransaccion stays null until BeginTransaction succeeds, so the catch and finally
            // blocks can tell whether there is anything to roll back or dispose. A failure while
            // opening the connection skips the rollback.
            SqlTransaction MyTransaccion = null;
            // The adapter serves only as a holder for a single SqlCommand that runs every
            // statement below in turn. Its Fill is never used in this method.
            SqlDataAdapter myCommand = new SqlDataAdapter();

            #endregion



            try
            {
                Conexion.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                Conexion.Open();
                // Every statement that follows must run inside this transaction, so that all the
                // renames either commit together or roll back together.
                MyTransaccion = Conexion.BeginTransaction();

                myCommand.SelectCommand              = new SqlCommand();
                myCommand.SelectCommand.Connection   = Conexion;
                // SqlClient rejects commands on a connection with a pending local transaction
                // unless the command's Transaction is set. Leaving this out would make the first
                // ExecuteNonQuery throw.
                myCommand.SelectCommand.Transaction  = MyTransaccion;

                // string.Format has no placeholders here and leaves the text unchanged. The values
                // travel only as SQL parameters.
                myCommand.SelectCommand.CommandText = string.Format(@"update CxC
                                                                            set numero=@numreemplazo
                                                                            where numero=@numero;", Numero);
                // Parameter names are given without the @ prefix, and SqlClient matches them to
                // @numero and @numreemplazo in the text.
                myCommand.SelectCommand.Parameters.AddWithValue("numero", Numero);
                myCommand.SelectCommand.Parameters.AddWithValue("numreemplazo", NumeroReemplazo);
                // An invoice number with no CxC row updates zero rows and raises no error. No row
                // counts are checked anywhere in this method, so an unknown Numero still commits
                // and returns NumeroReemplazo.
                myCommand.SelectCommand.ExecuteNonQuery();
                // The command is reused for the next statement. Without Clear, the next
                // AddWithValue would add a second "numero" parameter, and the server rejects
                // duplicate parameter declarations.
                myCommand.SelectCommand.Parameters.Clear();

                myCommand.SelectCommand.CommandText = string.Format(@"update FormasPago
                                                                            set numero=@numreemplazo
                                                                            where numero=@numero;", Numero);
                myCommand.SelectCommand.Parameters.AddWithValue("numero", Numero);
                myCommand.SelectCommand.Parameters.AddWithValue("numreemplazo", NumeroReemplazo);
                // Every payment line recorded under the old number moves with it, whatever its
                // method or state.
                myCommand.SelectCommand.ExecuteNonQuery();
                myCommand.SelectCommand.Parameters.Clear();


                myCommand.SelectCommand.CommandText = string.Format(@"update Facturas2
                                                                            set numero=@numreemplazo
                                                                            where numero=@numero;", Numero);
                myCommand.SelectCommand.Parameters.AddWithValue("numero", Numero);
                myCommand.SelectCommand.Parameters.AddWithValue("numreemplazo", NumeroReemplazo);
                // The detail rows move under the same transaction as the header. If the header
                // update below fails, these changes roll back too.
                myCommand.SelectCommand.ExecuteNonQuery();
                myCommand.SelectCommand.Parameters.Clear();

                // This also overwrites observaciones with a marker plus the current user's id, so
                // any earlier observation text on the header is lost.
                myCommand.SelectCommand.CommandText = string.Format(@"update Facturas1
                                                                            set numero=@numreemplazo, observaciones=@observaciones
                                                                            where numero=@numero;", Numero);
                myCommand.SelectCommand.Parameters.AddWithValue("numero", Numero);
                myCommand.SelectCommand.Parameters.AddWithValue("numreemplazo", NumeroReemplazo );
                myCommand.SelectCommand.Parameters.AddWithValue("observaciones", "REEMPLAZADAS:" + drarolorLogin.IdUsuario);
                // The header is matched on the old number, so after this statement the old number
                // no longer names any header row.
                myCommand.SelectCommand.ExecuteNonQuery();
                myCommand.SelectCommand.Parameters.Clear();

                // The initial and final invoice of a cash opening are updated in two separate
                // statements, because the number being replaced may sit in either column, or in
                // both.
                myCommand.SelectCommand.CommandText = string.Format(@"update  CajasAperturas 
                                                                        set facturainicial=@numreemplazo
                                                                        where facturainicial=@numero", Numero);
                myCommand.SelectCommand.Parameters.AddWithValue("numero", Numero);
                myCommand.SelectCommand.Parameters.AddWithValue("numreemplazo", NumeroReemplazo);
                // An opening whose initial invoice is the replaced number now points at the
                // replacement, which keeps the cash-session range in step with the renamed
                // invoice.
                myCommand.SelectCommand.ExecuteNonQuery();
                myCommand.SelectCommand.Parameters.Clear();

                myCommand.SelectCommand.CommandText = string.Format(@"update CajasAperturas 
                                                                         set facturafinal=@numreemplazo
                                                                        where facturafinal=@numero ", Numero);
                myCommand.SelectCommand.Parameters.AddWithValue("numero", Numero);
                myCommand.SelectCommand.Parameters.AddWithValue("numreemplazo", NumeroReemplazo);
                // This is the last rename. Only after it does the method reach the commit.
                myCommand.SelectCommand.ExecuteNonQuery();
                myCommand.SelectCommand.Parameters.Clear();

                // The replacement number is returned only after the commit succeeds. Any failure
                // rolls back every rename above.
                MyTransaccion.Commit();

                // The finally block still runs after this return and closes and disposes the
                // connection, the adapter and the committed transaction.
                return NumeroReemplazo;
            }
            catch (Exception ex)
            {
                // Rollback runs only when BeginTransaction was reached, so errors from opening the
                // connection skip it.
                if (MyTransaccion != null) MyTransaccion.Rollback();
                // Callers get a plain Exception that carries the original message.
                throw (new Exception(ex.Message, ex.InnerException));
            }
            finally
            {
                // This runs on both success and failure. The state check avoids closing a
                // connection that never opened.
                if (Conexion.State == ConnectionState.Open)
                    Conexion.Close();
                Conexion.Dispose();
                myCommand.Dispose();
                // The transaction is disposed last, after the connection has already been closed
                // and disposed.
                if (MyTransaccion != null) MyTransaccion.Dispose();
            }
        }


        /// <summary>
        /// Replaces every payment line of an invoice with the rows in dtFormaPago and rebuilds its
        /// receivable (CxC) from the payment methods that generate one. Everything runs in one
        /// transaction.
        /// </summary>
        public static string ModificarFormasPago(string Numero, DataTable dtFormaPago)
        {

            #region "Declaracion"

            // Same connection, transaction and reusable command pattern as the renumbering above.
            SqlConnection Conexion = new SqlConnection();
            SqlTransaction MyTransaccion = null;
            SqlDataAdapter myCommand = new SqlDataAdapter();
            // This holds the active payment-method catalogue that is loaded later to decide which
            // lines generate a receivable.
            DataTable dtMedioPago = new DataTable();
            // A placeholder table. The real invoice data replaces it when the invoice row is
            // selected.
            DataTable dtFactura = new DataTable();

            #endregion



            try
            {
                Conexion.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                Conexion.Open();
                // The balance reset, the payment delete, the reinserts and the receivable rebuild
                // all share this transaction, so a failure at any point restores the old payments
                // and balance.
                MyTransaccion = Conexion.BeginTransaction();

                myCommand.SelectCommand = new SqlCommand();
                myCommand.SelectCommand.Connection = Conexion;
                myCommand.SelectCommand.Transaction = MyTransaccion;

                // The string.Format calls that receive Numero have no placeholders. Values reach
                // the SQL only through parameters.
                string query = "";
                //PREPARAR PARA BORRAR CXC   
                query = string.Format(@" update cxc
	                                        set SaldoInicial=0
	                                                      
	                                        where Numero=@numero"
                                        , Numero);
                // Zeroing the balance first matters when the new payments generate no receivable.
                // For example, switching a 30000 credit sale to full cash leaves pSaldoInicial at
                // 0, so the update further down is skipped and the CxC row remains with
                // SaldoInicial 0 instead of 30000.
                myCommand.SelectCommand.CommandText = query;
                myCommand.SelectCommand.Parameters.AddWithValue("numero", Numero);
                myCommand.SelectCommand.ExecuteNonQuery();
                // Clear must run before the invoice is read, because that read goes through the
                // same command.
                myCommand.SelectCommand.Parameters.Clear();

                //TOMAR DATOS DE LA FACTURA
                dtFactura = Seleccionar(Numero, myCommand);

                // Rows[0] requires the invoice to exist. An unknown number throws here, and the
                // whole operation rolls back.
                string pIdCliente = dtFactura.Rows[0]["Nit"].ToString();
                // The cash register, warehouse and opening number read here are copied into every
                // new payment line, so rebuilt lines keep the invoice's original cash session even
                // if the user is now on another.
                string pIdCaja = dtFactura.Rows[0]["IdCaja"].ToString();
                string pIdBodega = dtFactura.Rows[0]["IdBodega"].ToString();
                // These dates are parsed from their string form, so parsing depends on the current
                // culture. A null date yields an empty string and throws.
                DateTime pFecha = DateTime.Parse(dtFactura.Rows[0]["Fecha"].ToString());
                DateTime pFechaCreacion = DateTime.Parse(dtFactura.Rows[0]["FechaCreacion"].ToString());
                DateTime pFechaVencimiento = DateTime.Parse(dtFactura.Rows[0]["FechaVencimiento"].ToString());
                // The user stored on each payment line is the invoice's user, not the user making
                // this change.
                string pIdUsuario = dtFactura.Rows[0]["IdUsuario"].ToString();
                // A null column yields an empty string, which is then inserted as the opening
                // number.
                string pnumeroapertura = dtFactura.Rows[0]["numerocajaapertura"].ToString();

                //BORRAR FORMA DE PAGO
                myCommand.SelectCommand.CommandText = string.Format(@"delete from FormasPago where numero=@numero", Numero);
                // Every existing payment line is removed, whatever its state. The loop below must
                // reinsert the full set, and an empty dtFormaPago leaves the invoice with no
                // payment lines.
                myCommand.SelectCommand.Parameters.AddWithValue("numero", Numero);
                myCommand.SelectCommand.ExecuteNonQuery();
                myCommand.SelectCommand.Parameters.Clear();

                //CREAR FORMA DE PAGO
                string pID = "";
                // Blank FechaCobro, Anulado and Devuelta cells are filled in the caller's own
                // table before use, so the caller sees those defaults afterwards. FechaCobro
                // defaults to the invoice date and not today.
                for (int i = 0; i < dtFormaPago.Rows.Count; i++)
                {
                    //Generar ID en String
                    if (dtFormaPago.Rows[i]["FechaCobro"].ToString() == "")
                        dtFormaPago.Rows[i]["FechaCobro"] = pFecha;
                    // The defaults let the ToString calls below send "False" and "0" instead of
                    // empty strings.
                    if (dtFormaPago.Rows[i]["Anulado"].ToString() == "")
                        dtFormaPago.Rows[i]["Anulado"] = false;
                    if (dtFormaPago.Rows[i]["Devuelta"].ToString() == "")
                        dtFormaPago.Rows[i]["Devuelta"] = 0;

                    // The ID depends only on the invoice number and the row position, so
                    // reordering dtFormaPago changes which ID each payment gets.
                    pID = GenerarIDFormasPago(Numero, i);

                    // Every line gets Tipo "F" and the invoice's own date as Fecha, whatever those
                    // values were before.
                    query = string.Format(@"insert into FormasPago(ID, Numero, Tipo, Mes, Fecha, MedioPago, Cheque, Entidad, FechaCobro, Valor, Devuelta, Anulado, IdBodega, IdCaja, IdUsuario, numerocajaapertura, voucher)
                                                        values(@id, @numero, @tipo, @mes, @fecha, @mediopago, @cheque, @entidad, @fechacobro, @valor, @devuelta, @anulado, @idbodega, @idcaja, @idusuario, @numerocajaapertura, @voucher)", Numero);
                    myCommand.SelectCommand.CommandText = query;
                    myCommand.SelectCommand.Parameters.AddWithValue("id", pID);
                    myCommand.SelectCommand.Parameters.AddWithValue("numero", Numero);
                    myCommand.SelectCommand.Parameters.AddWithValue("tipo", "F");
                    // Only the first 6 characters of the login month are stored. A shorter value
                    // throws ArgumentOutOfRangeException.
                    myCommand.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                    // The incoming table must have Codigo, Cheque, Entidad, FechaCobro, Valor,
                    // Anulado and Devuelta columns. A missing column throws ArgumentException and
                    // rolls back the delete above.
                    myCommand.SelectCommand.Parameters.AddWithValue("mediopago", dtFormaPago.Rows[i]["Codigo"].ToString());
                    myCommand.SelectCommand.Parameters.AddWithValue("cheque", dtFormaPago.Rows[i]["Cheque"].ToString());
                    myCommand.SelectCommand.Parameters.AddWithValue("entidad", dtFormaPago.Rows[i]["Entidad"].ToString());
                    // FechaCobro is passed as its object, not as a string, so a DateTime cell
                    // reaches the server as a date.
                    myCommand.SelectCommand.Parameters.AddWithValue("fechacobro", dtFormaPago.Rows[i]["FechaCobro"]);
                    // Anulado is sent as the text "True" or "False", which SQL Server converts
                    // when it stores a bit column.
                    myCommand.SelectCommand.Parameters.AddWithValue("anulado", dtFormaPago.Rows[i]["Anulado"].ToString());
                    myCommand.SelectCommand.Parameters.AddWithValue("idbodega", pIdBodega);
                    myCommand.SelectCommand.Parameters.AddWithValue("idcaja", pIdCaja);
                    myCommand.SelectCommand.Parameters.AddWithValue("idusuario", pIdUsuario);
                    myCommand.SelectCommand.Parameters.AddWithValue("numerocajaapertura", pnumeroapertura);
                    // Valor is sent as text, so the server does the numeric conversion. The
                    // receivable sum below parses the same cell separately on the client.
                    myCommand.SelectCommand.Parameters.AddWithValue("valor", dtFormaPago.Rows[i]["Valor"].ToString());
                    myCommand.SelectCommand.Parameters.AddWithValue("fecha", pFecha);
                    // Change given is kept for method code "10", or when there is a single payment
                    // line. In a split payment every other line stores 0, so change is recorded
                    // once at most outside code "10".
                    if (dtFormaPago.Rows[i]["Codigo"].ToString() == "10")
                        myCommand.SelectCommand.Parameters.AddWithValue("devuelta", dtFormaPago.Rows[i]["Devuelta"].ToString());
                    else if (dtFormaPago.Rows.Count == 1)
                        myCommand.SelectCommand.Parameters.AddWithValue("devuelta", dtFormaPago.Rows[i]["Devuelta"].ToString());
                    else
                        myCommand.SelectCommand.Parameters.AddWithValue("devuelta", 0);
                    // The voucher column is optional in the incoming table. Without it, an empty
                    // string is stored.
                    if (dtFormaPago.Columns.Contains("voucher"))
                        myCommand.SelectCommand.Parameters.AddWithValue("voucher", dtFormaPago.Rows[i]["voucher"].ToString());
                    else
                        myCommand.SelectCommand.Parameters.AddWithValue("voucher", "");
                    // Each line is a separate insert. A failure on line i keeps the earlier
                    // inserts only until the catch rolls them all back.
                    myCommand.SelectCommand.ExecuteNonQuery();
                    myCommand.SelectCommand.Parameters.Clear();
                }

                //GENERAR NUEVA CXC
                //TOMAR TIPOS DE PAGO
                myCommand.SelectCommand.CommandText = string.Format(@"select * from MediosPago where estado=1");
                // Fill runs through the same command, so this read is enlisted in the open
                // transaction. Only methods with estado=1 are loaded.
                myCommand.Fill(dtMedioPago);


                // The receivable balance is summed as a double, and the sum is then passed as the
                // @saldoinicial parameter.
                double pSaldoInicial = 0;
                // Receivable balance is the sum of line values whose method has GeneraCxC. For
                // example, 50000 paid with a non-CxC method plus 30000 with a CxC method gives
                // 30000.
                for (int i = 0; i < dtFormaPago.Rows.Count; i++)
                {
                    // If a line's code is missing from the active methods, rows is empty and
                    // rows[0] throws IndexOutOfRangeException. That undoes every step of this
                    // method, so only codes with estado=1 can be saved.
                    var rows = dtMedioPago.Select(string.Format("codigo='{0}'", dtFormaPago.Rows[i]["Codigo"].ToString()));
                    // GeneraCxC is converted from its string form, so it must read as "True" or
                    // "False". Anything else throws.
                    if (Convert.ToBoolean(rows[0]["GeneraCxC"].ToString()))
                    {
                        // double.Parse follows the current culture. An empty Valor throws
                        // FormatException and rolls everything back.
                        pSaldoInicial = pSaldoInicial + double.Parse(dtFormaPago.Rows[i]["Valor"].ToString());
                    }
                }


                //ACTUALIZAR CXC
                if (pSaldoInicial > 0)
                {
                    // The update runs first. The insert then adds a row only when no CxC row
                    // exists for the number, for example when an all-cash invoice becomes partly
                    // credit. An existing row keeps its Debitos and Creditos and gets a new
                    // balance, client and due date.
                    myCommand.SelectCommand.CommandText = string.Format(@" update CxC
                                                                            set SaldoInicial=@saldoinicial, Nit=@nit, Vencimiento=@fechavencimiento
                                                                            where  numero=@numero;
                                                                       
                                                                            insert into CxC (Numero, Mes, Nit, Anulado, Fecha, Vencimiento, SaldoInicial, Debitos, Creditos)
                                                                            select @numero, @mes, @nit, @anulado, @fecha, @fechavencimiento, @saldoinicial, 0, 0
                                                                              where NOT EXISTS(select numero from CxC where numero=@numero);  ", Numero);
                    myCommand.SelectCommand.Parameters.AddWithValue("numero", Numero);
                    // The month is cut to 6 characters here too, and only a newly inserted CxC row
                    // uses it.
                    myCommand.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                    // The client on the receivable is always reset to the invoice's Nit, so a
                    // receivable moved to another client follows the invoice header again.
                    myCommand.SelectCommand.Parameters.AddWithValue("nit", pIdCliente);
                    myCommand.SelectCommand.Parameters.AddWithValue("anulado", false);
                    myCommand.SelectCommand.Parameters.AddWithValue("fechavencimiento", pFechaVencimiento);
                    // A new CxC row gets the invoice date and due date read at the start, not the
                    // current date.
                    myCommand.SelectCommand.Parameters.AddWithValue("fecha", pFecha);
                    myCommand.SelectCommand.Parameters.AddWithValue("saldoinicial", pSaldoInicial);
                    myCommand.SelectCommand.ExecuteNonQuery();
                    myCommand.SelectCommand.Parameters.Clear();
                }








                // The commit comes only after the receivable step, so the payment lines and the
                // balance are never left out of step with each other.
                MyTransaccion.Commit();
                // Returns the same number it received. It does not report how many lines were
                // written.
                return Numero;
            }
            catch (Exception ex)
            {
                // The failing command text is captured before rollback so it can be attached to
                // the rethrown message.
                string pdebug = myCommand.SelectCommand != null ? General.GetQuery(myCommand.SelectCommand) : "";
                // The command text is captured before the rollback, so the reported query is the
                // one that failed.
                if (MyTransaccion != null) MyTransaccion.Rollback();
                // The text from General.GetQuery is appended to the message after ". QUERY ERROR:
                // ".
                throw (new Exception(ex.Message + ". QUERY ERROR: " + pdebug, ex.InnerException));
            }
            finally
            {
                if (Conexion.State == ConnectionState.Open)
                    Conexion.Close();
                Conexion.Dispose();
                if (MyTransaccion != null) MyTransaccion.Dispose();
                myCommand.Dispose();
                // Only the catalogue and the invoice table created here are disposed. The caller's
                // dtFormaPago stays usable.
                dtMedioPago.Dispose();
                dtFactura.Dispose();
            }
        }


        /// <summary>
        /// Sets recogerdinero to '0' on the invoice header. A null number is sent as an empty
        /// string rather than DBNull.
        /// </summary>
        public static string LiberarFacturaDinero(string Numero)
        {
            // The data-access object is created before the try so that finally can always dispose
            // it, even when the query throws.
            SELRAZO.AccesoDatos.clsAccesoDatos myconexion = new SELRAZO.AccesoDatos.clsAccesoDatos();
            try
            {
                // Only the recogerdinero column changes. Invoices are matched by number, and an
                // unknown number updates nothing without error.
                string query = string.Format(@"update Facturas1
                                                        set recogerdinero='0'
                                                        where numero=@numero ");
                // Numero ?? "" sends an empty string instead of DBNull, so a null number simply
                // matches no invoice.
                myconexion.EjecutarQry(query, new System.Data.SqlClient.SqlParameter("numero", Numero ?? ""));

                // The value returned is Numero as passed in, so a null argument returns null even
                // though an empty string was sent.
                return Numero;
            }
            catch (Exception ex)
            {
                // Callers get a plain Exception that keeps the original message and inner
                // exception.
                throw (new Exception(ex.Message, ex.InnerException));
            }
            finally
            {
                myconexion.Dispose();
            }
        }


        /// <summary>
        /// Writes totals exactly as passed in, with no recalculation on the server. The caller must
        /// supply values that are consistent with each other.
        /// </summary>
        public static string RecalcularFacturas(string Numero, decimal paratotalitems, decimal paraPorcentajePropina, decimal paravalorpropina, decimal parasubtotal, decimal paravalordescuento, decimal paravaloriva, decimal paravalorimpoconsumo, decimal paratotal)
        {

            #region "Declaracion"

            // Same connection and reusable command setup as above, used here for a single
            // statement.
            SqlConnection Conexion = new SqlConnection();
            SqlTransaction MyTransaccion = null;
            SqlDataAdapter myCommand = new SqlDataAdapter();


            #endregion



            try
            {
                Conexion.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                Conexion.Open();
                // The transaction covers one update, so the commit or rollback applies only to
                // this header.
                MyTransaccion = Conexion.BeginTransaction();

                myCommand.SelectCommand = new SqlCommand();
                myCommand.SelectCommand.Connection = Conexion;
                myCommand.SelectCommand.Transaction = MyTransaccion;



                // All eight totals are written in one statement, so either every column changes or
                // none does.
                myCommand.SelectCommand.CommandText = string.Format(@" update Facturas1
                                                                     set   propina=@propina,
                                                                           totalitems=@totalitems,
                                                                           subtotal=@subtotal,
                                                                           valordescuento=@valordescuento,
                                                                           valoriva=@valoriva,
                                                                           valorimpoconsumo=@valorimpoconsumo,
                                                                           total=@total,
                                                                           valorpropina=@valorpropina

                                                                       where  numero=@numero; ", Numero);
                // The invoice is matched only by number. An unknown number updates zero rows, and
                // the method still commits and returns Numero.
                myCommand.SelectCommand.Parameters.AddWithValue("numero", Numero);
                // propina takes the tip percentage, while valorpropina below takes the tip amount.
                myCommand.SelectCommand.Parameters.AddWithValue("propina", paraPorcentajePropina);
                // Each decimal is passed through AddWithValue, so it keeps its exact value as a
                // decimal parameter.
                myCommand.SelectCommand.Parameters.AddWithValue("totalitems", paratotalitems);
                myCommand.SelectCommand.Parameters.AddWithValue("subtotal", parasubtotal);
                myCommand.SelectCommand.Parameters.AddWithValue("valordescuento", paravalordescuento);
                myCommand.SelectCommand.Parameters.AddWithValue("valoriva", paravaloriva);
                myCommand.SelectCommand.Parameters.AddWithValue("valorimpoconsumo", paravalorimpoconsumo);
                myCommand.SelectCommand.Parameters.AddWithValue("total", paratotal);
                myCommand.SelectCommand.Parameters.AddWithValue("valorpropina", paravalorpropina);
                myCommand.SelectCommand.ExecuteNonQuery();
                myCommand.SelectCommand.Parameters.Clear();


                // Nothing else happens before the commit, and the detail rows are never read to
                // check these totals.
                MyTransaccion.Commit();
                return Numero;
            }
            catch (Exception ex)
            {
                // The transaction always exists by this point unless opening the connection
                // failed.
                if (MyTransaccion != null) MyTransaccion.Rollback();
                throw (new Exception(ex.Message, ex.InnerException));
            }
            finally
            {
                if (Conexion.State == ConnectionState.Open)
                    Conexion.Close();
                Conexion.Dispose();
                if (MyTransaccion != null) MyTransaccion.Dispose();
                myCommand.Dispose();
            }
        }


        /// <summary>
        /// Deletes every print-reference row for the invoice. Calling it when there are none is
        /// harmless.
        /// </summary>
        public static string EliminarReferenciasImprimir(string Numero)
        {
            // The data-access object is disposed in finally whether or not the delete succeeds.
            SELRAZO.AccesoDatos.clsAccesoDatos myconexion = new SELRAZO.AccesoDatos.clsAccesoDatos();
            try
            {
                // All print-reference rows for the number are removed in one statement.
                string query = string.Format(@"delete from facturasreferenciasimprimir where numero=@numero  ");
                // A null number is sent as an empty string and so deletes only rows whose number
                // is empty.
                myconexion.EjecutarQry(query, new System.Data.SqlClient.SqlParameter("numero", Numero ?? ""));

                // Returns the number that was passed in, whether or not any rows were deleted.
                return Numero;
            }
            catch (Exception ex)
            {
                throw (new Exception(ex.Message, ex.InnerException));
            }
            finally
            {
                myconexion.Dispose();
            }
        }


        /// <summary>
        /// Appends one audit row per reprint. Repeated calls are never deduplicated, and the time
        /// comes from the local machine clock.
        /// </summary>
        public static void GuardarReimpresion(string pnumero, string pidusuario)
        {
            // The same data-access object handles the single insert and is disposed in finally.
            SELRAZO.AccesoDatos.clsAccesoDatos myconexion = new SELRAZO.AccesoDatos.clsAccesoDatos();
            // This table is created and disposed but never filled or read.
            DataTable dtreimpresion = new DataTable();
            try
            {
                // One row is written per call, keyed by nothing but the values given, so two
                // reprints in the same instant give two rows.
                string query = string.Format(@" insert into facturasreimpresion(numero, fecha, idusuario)
	                                                                        values (@numero, @fecha, @idusuario)");
                // The parameters are named, so their order in the call does not have to match the
                // column order in the insert. pnumero and pidusuario are passed with no null
                // substitution.
                myconexion.EjecutarQry(query, new System.Data.SqlClient.SqlParameter("numero", pnumero),
                                                new System.Data.SqlClient.SqlParameter("idusuario", pidusuario),
                                                new System.Data.SqlClient.SqlParameter("fecha", DateTime.Now));
            }
            catch (Exception ex)
            {
                // The reprint insert is not part of any transaction, so a failure writes nothing.
                throw (new Exception(ex.Message, ex.InnerException));
            }
            finally
            {
                myconexion.Dispose();
                dtreimpresion.Dispose();
            }
        }


        /// <summary>
        /// Hands each listed table from one waiter to another. One handover log row is written per
        /// table, and the ticket's seller is reassigned. All of it runs in one transaction.
        /// </summary>
        public static string GuardarEntregaMesas(string pidcaja, string pidusuario, string pnumeroapertura, string pidmeseroentrega, string pidmeserorecibe, DataTable pdtMesas)
        {

            #region "Declaracion"

            // Same connection, transaction and reusable command pattern, covering both statements
            // for every table.
            SqlConnection Conexion = new SqlConnection();
            SqlTransaction MyTransaccion = null;
            SqlDataAdapter myCommand = new SqlDataAdapter();

            #endregion



            try
            {
                Conexion.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                Conexion.Open();
                // The log inserts and the seller updates for all tables share this transaction, so
                // a failure on any table undoes the whole handover.
                MyTransaccion = Conexion.BeginTransaction();

                myCommand.SelectCommand = new SqlCommand();
                myCommand.SelectCommand.Connection = Conexion;
                myCommand.SelectCommand.Transaction = MyTransaccion;

                string query = "";
                // An empty pdtMesas commits nothing and still returns pidcaja.
                for (int i = 0; i < pdtMesas.Rows.Count; i++)
                {

                    // Each table gets its own log row, with the register, opening and acting user
                    // taken from the arguments.
                    query = string.Format(@"insert into entregamesas(idmeseroentrega, idmeserorecibe, ticket, mesa, caja, numeroapertura, idusuario, fecha, total)
                                                                       values(@idmeseroentrega, @idmeserorecibe, @ticket, @mesa, @caja, @numeroapertura, @idusuario, @fecha, @total )");
                    myCommand.SelectCommand.CommandText = query;
                    myCommand.SelectCommand.Parameters.AddWithValue("idmeseroentrega", pidmeseroentrega);
                    myCommand.SelectCommand.Parameters.AddWithValue("idmeserorecibe", pidmeserorecibe);
                    // pdtMesas must have idmesa, Ticket and total columns. A missing column throws
                    // ArgumentException and rolls back the batch.
                    myCommand.SelectCommand.Parameters.AddWithValue("mesa", pdtMesas.Rows[i]["idmesa"].ToString());
                    myCommand.SelectCommand.Parameters.AddWithValue("ticket", pdtMesas.Rows[i]["Ticket"].ToString());
                    myCommand.SelectCommand.Parameters.AddWithValue("caja", pidcaja);
                    myCommand.SelectCommand.Parameters.AddWithValue("numeroapertura", pnumeroapertura);
                    myCommand.SelectCommand.Parameters.AddWithValue("idusuario", pidusuario);
                    // The time is read separately for each table, so rows in one batch can carry
                    // slightly different times.
                    myCommand.SelectCommand.Parameters.AddWithValue("fecha", DateTime.Now);
                    // The total must parse as a decimal in the current culture. An empty or
                    // non-numeric value throws and rolls back every table in the batch.
                    myCommand.SelectCommand.Parameters.AddWithValue("total", decimal.Parse(pdtMesas.Rows[i]["total"].ToString()));
                    // Clear must follow each statement because the update below reuses the names
                    // idmeseroentrega and idmeserorecibe.
                    myCommand.SelectCommand.ExecuteNonQuery();
                    myCommand.SelectCommand.Parameters.Clear();


                    // The seller moves only while the ticket is unbilled and still belongs to the
                    // handing waiter. The log row above is inserted even when this update matches
                    // no row.
                    query = string.Format(@"update Ticket1 
                         set Vendedor = @idmeserorecibe 
                         where numero = @numero 
                         and ISNULL(facturado,0) = 0 
                         and vendedor = @idmeseroentrega");
                    // For example, a ticket already moved to another waiter, or one that is
                    // already billed, keeps its seller here while its log row is still written.
                    myCommand.SelectCommand.CommandText = query;
                    myCommand.SelectCommand.Parameters.AddWithValue("idmeseroentrega", pidmeseroentrega);
                    myCommand.SelectCommand.Parameters.AddWithValue("idmeserorecibe", pidmeserorecibe);
                    // The ticket number for the update comes from the same Ticket column that was
                    // logged above.
                    myCommand.SelectCommand.Parameters.AddWithValue("numero", pdtMesas.Rows[i]["Ticket"].ToString());
                    myCommand.SelectCommand.ExecuteNonQuery();
                    myCommand.SelectCommand.Parameters.Clear();

                }


                // The commit comes only after every table has been logged and updated.
                MyTransaccion.Commit();
                // The register id is returned whether or not any rows were passed.
                return pidcaja;
            }
            catch (Exception ex)
            {
                // The command text is taken before the rollback, so it shows whichever of the two
                // statements failed.
                string pdebug = myCommand.SelectCommand != null ? General.GetQuery(myCommand.SelectCommand) : "";
                if (MyTransaccion != null) MyTransaccion.Rollback();
                throw (new Exception(ex.Message + ". QUERY ERROR: " + pdebug, ex.InnerException));
            }
            finally
            {
                if (Conexion.State == ConnectionState.Open)
                    Conexion.Close();
                Conexion.Dispose();
                if (MyTransaccion != null) MyTransaccion.Dispose();
                myCommand.Dispose();
                // The caller's DataTable is disposed here, so it must not be used after this call.
                pdtMesas.Dispose();
            }
        }

        /// <summary>
        /// Sets the seller on every listed ticket. There is no transaction, so the tickets updated
        /// before a failure keep their new seller.
        /// </summary>
        public static string CambiarVendedor(DataTable pdtVendedor, string pidvendedor)
        {
            #region "Declaracion"

            // This method opens no transaction. Each update commits on its own as it runs.
            SqlConnection Conexion = new SqlConnection();
            SqlDataAdapter myCommand = new SqlDataAdapter();
            #endregion

            try
            {
                Conexion.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                Conexion.Open();

                myCommand.SelectCommand = new SqlCommand();
                myCommand.SelectCommand.Connection = Conexion;

                string query = "";
                // pdtVendedor must have a Numero column. An empty table runs nothing and still
                // returns "OK".
                for (int i = 0; i < pdtVendedor.Rows.Count; i++)
                {
                    // Unlike the table handover, this ignores the billed state and the current
                    // seller.
                    query = string.Format(@"update Ticket1
                                                set Vendedor=@idvendedor
                                                where numero=@numero ");
                    myCommand.SelectCommand.CommandText = query;
                    // The same seller id is written to every listed ticket.
                    myCommand.SelectCommand.Parameters.AddWithValue("idvendedor", pidvendedor);
                    myCommand.SelectCommand.Parameters.AddWithValue("numero", pdtVendedor.Rows[i]["Numero"].ToString());
                    myCommand.SelectCommand.ExecuteNonQuery();
                    myCommand.SelectCommand.Parameters.Clear();
                }


                // "OK" is returned once the loop ends, even when some numbers matched no ticket.
                return "OK";
            }
            catch (Exception ex)
            {
                // The text of the failing update is appended to the message. Updates that ran
                // earlier are not undone.
                string pdebug = myCommand.SelectCommand != null ? General.GetQuery(myCommand.SelectCommand) : "";
                throw (new Exception(ex.Message + ". QUERY ERROR: " + pdebug, ex.InnerException));
            }
            finally
            {
                if (Conexion.State == ConnectionState.Open)
                    Conexion.Close();
                Conexion.Dispose();
                myCommand.Dispose();
            }
        }

        /// <summary>
        /// Stamps the dispatch time with the local clock. Each call overwrites the previous stamp.
        /// </summary>
        public static string RegistrarDespachoPedido(string pnumero)
        {
            #region "Declaracion"

            // A single update with no transaction, using the same reusable command setup.
            SqlConnection Conexion = new SqlConnection();
            SqlDataAdapter myCommand = new SqlDataAdapter();
            #endregion

            try
            {
                Conexion.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                Conexion.Open();

                myCommand.SelectCommand = new SqlCommand();
                myCommand.SelectCommand.Connection = Conexion;

                string query = "";

                // Only fechadespacho changes. An unknown number updates zero rows and the method
                // still returns "OK".
                query = string.Format(@"update Facturas1
                                                set fechadespacho=@fechadespacho
                                                where numero=@numero ");
                myCommand.SelectCommand.CommandText = query;
                // The time comes from the local machine's clock, not the database server's.
                myCommand.SelectCommand.Parameters.AddWithValue("fechadespacho", DateTime.Now);
                myCommand.SelectCommand.Parameters.AddWithValue("numero", pnumero);
                myCommand.SelectCommand.ExecuteNonQuery();
                myCommand.SelectCommand.Parameters.Clear();


                // The result does not show whether any invoice was stamped.
                return "OK";
            }
            catch (Exception ex)
            {
                // The failing update's text is appended to the rethrown message.
                string pdebug = myCommand.SelectCommand != null ? General.GetQuery(myCommand.SelectCommand) : "";
                throw (new Exception(ex.Message + ". QUERY ERROR: " + pdebug, ex.InnerException));
            }
            finally
            {
                if (Conexion.State == ConnectionState.Open)
                    Conexion.Close();
                Conexion.Dispose();
                myCommand.Dispose();
            }
        }



        /// <summary>
        /// Replaces the full set of characteristics for one invoice line, identified by number,
        /// reference and record. It deletes first and then inserts, so an empty table leaves the
        /// line with none.
        /// </summary>
        public static string GuardarCaracteristicas(string Numero, string IdReferencia, string IdRegistro, DataTable dtCaracteristicas)
        {

            #region "Declaracion"

            // Same connection, transaction and reusable command pattern, covering the delete and
            // every insert.
            SqlConnection Conexion = new SqlConnection();
            SqlTransaction MyTransaccion = null;
            SqlDataAdapter myCommand = new SqlDataAdapter();

            #endregion



            try
            {
                Conexion.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                Conexion.Open();
                MyTransaccion = Conexion.BeginTransaction();

                myCommand.SelectCommand = new SqlCommand();
                myCommand.SelectCommand.Connection = Conexion;
                myCommand.SelectCommand.Transaction = MyTransaccion;

                string query = "";

                // The delete and the inserts share one transaction, so a failed insert restores
                // the previous set.
                myCommand.SelectCommand.CommandText = string.Format(@"delete from facturascaracteristicas where numero=@numero and idreferencia=@idreferencia and idregistro=@idregistro");
                myCommand.SelectCommand.Parameters.AddWithValue("numero", Numero);
                myCommand.SelectCommand.Parameters.AddWithValue("idreferencia", IdReferencia);
                myCommand.SelectCommand.Parameters.AddWithValue("idregistro", IdRegistro);
                myCommand.SelectCommand.ExecuteNonQuery();
                myCommand.SelectCommand.Parameters.Clear();


                // Rows are inserted in the table's order, and duplicate values are inserted as
                // given, with no check.
                for (int i = 0; i < dtCaracteristicas.Rows.Count; i++)
                {
                    query = string.Format(@"insert into facturascaracteristicas(numero, idreferencia, idregistro, caracteristica)
                                                        values(@numero, @idreferencia, @idregistro, @caracteristica)");
                    myCommand.SelectCommand.CommandText = query;
                    myCommand.SelectCommand.Parameters.AddWithValue("numero", Numero);
                    myCommand.SelectCommand.Parameters.AddWithValue("idreferencia", IdReferencia);
                    myCommand.SelectCommand.Parameters.AddWithValue("idregistro", IdRegistro);
                    // dtCaracteristicas must have a caracteristica column. A missing column throws
                    // and the delete above is undone.
                    myCommand.SelectCommand.Parameters.AddWithValue("caracteristica", dtCaracteristicas.Rows[i]["caracteristica"].ToString());
                    myCommand.SelectCommand.ExecuteNonQuery();
                    myCommand.SelectCommand.Parameters.Clear();
                }
                

                // Nothing is committed until every row has been inserted.
                MyTransaccion.Commit();
                return Numero;
            }
            catch (Exception ex)
            {
                // The failing command text is taken before the rollback and appended to the
                // message.
                string pdebug = myCommand.SelectCommand != null ? General.GetQuery(myCommand.SelectCommand) : "";
                if (MyTransaccion != null) MyTransaccion.Rollback();
                throw (new Exception(ex.Message + ". QUERY ERROR: " + pdebug, ex.InnerException));
            }
            finally
            {
                if (Conexion.State == ConnectionState.Open)
                    Conexion.Close();
                Conexion.Dispose();
                if (MyTransaccion != null) MyTransaccion.Dispose();
                myCommand.Dispose();
                // The caller's DataTable is disposed here.
                dtCaracteristicas.Dispose();
            }
        }

        /// <summary>
        /// Same replacement as GuardarCaracteristicas, but against TicketCaracteristicas over the
        /// "conexionserver" connection string. It also stamps the ticket header.
        /// </summary>
        public static string GuardarCaracteristicasSQlServer(string Numero, string IdReferencia, string IdRegistro, DataTable dtCaracteristicas)
        {

            #region "Declaracion"

            // Same structure as GuardarCaracteristicas, but the connection string is read from
            // "conexionserver".
            SqlConnection Conexion = new SqlConnection();
            SqlTransaction MyTransaccion = null;
            SqlDataAdapter myCommand = new SqlDataAdapter();

            #endregion



            try
            {
                // If the "conexionserver" entry is missing, this throws before any transaction
                // exists, so the catch skips the rollback.
                Conexion.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["conexionserver"].ConnectionString;
                Conexion.Open();
                MyTransaccion = Conexion.BeginTransaction();

                myCommand.SelectCommand = new SqlCommand();
                myCommand.SelectCommand.Connection = Conexion;
                myCommand.SelectCommand.Transaction = MyTransaccion;

                string query = "";

                // All three keys must match, so other lines of the ticket are left alone.
                myCommand.SelectCommand.CommandText = string.Format(@"delete from TicketCaracteristicas where numero=@numero and idreferencia=@idreferencia and idregistro=@idregistro");
                myCommand.SelectCommand.Parameters.AddWithValue("numero", Numero);
                myCommand.SelectCommand.Parameters.AddWithValue("idreferencia", IdReferencia);
                myCommand.SelectCommand.Parameters.AddWithValue("idregistro", IdRegistro);
                myCommand.SelectCommand.ExecuteNonQuery();
                myCommand.SelectCommand.Parameters.Clear();


                // Duplicate rows are inserted as given. An empty table leaves the ticket line with
                // no characteristics.
                for (int i = 0; i < dtCaracteristicas.Rows.Count; i++)
                {
                    query = string.Format(@"insert into TicketCaracteristicas(numero, idreferencia, idregistro, caracteristica)
                                                        values(@numero, @idreferencia, @idregistro, @caracteristica)");
                    myCommand.SelectCommand.CommandText = query;
                    myCommand.SelectCommand.Parameters.AddWithValue("numero", Numero);
                    myCommand.SelectCommand.Parameters.AddWithValue("idreferencia", IdReferencia);
                    myCommand.SelectCommand.Parameters.AddWithValue("idregistro", IdRegistro);
                    // dtCaracteristicas must have a caracteristica column. A missing column throws
                    // and undoes the delete.
                    myCommand.SelectCommand.Parameters.AddWithValue("caracteristica", dtCaracteristicas.Rows[i]["caracteristica"].ToString());
                    myCommand.SelectCommand.ExecuteNonQuery();
                    myCommand.SelectCommand.Parameters.Clear();
                }
                // The value is the number, an underscore, and 15 hex characters from a new GUID,
                // so it differs on every save even when the characteristics are unchanged.
                string pcomodin = Numero + "_" + System.Guid.NewGuid().ToString("N").Substring(0, 15);


                // This header stamp is in the same transaction as the characteristics, so it
                // changes only if they were saved.
                query = string.Format(@" update  dbo.Ticket1
	                                     set comodin=@comodin
                                                           
	                                where numero=@numero ");
                // The header is matched by number only. A number with no Ticket1 row still commits
                // the characteristics, and the stamp updates nothing.
                myCommand.SelectCommand.CommandText = query;
                myCommand.SelectCommand.Parameters.AddWithValue("numero", Numero);
                myCommand.SelectCommand.Parameters.AddWithValue("comodin", pcomodin);
                myCommand.SelectCommand.ExecuteNonQuery();
                myCommand.SelectCommand.Parameters.Clear();


                // The commit follows the header stamp, so the characteristics and the new stamp
                // appear together.
                MyTransaccion.Commit();
                return Numero;
            }
            catch (Exception ex)
            {
                // Unlike the method above, this catch does not append the command text to the
                // message.
                if (MyTransaccion != null) MyTransaccion.Rollback();
                throw (new Exception(ex.Message, ex.InnerException));
            }
            finally
            {
                if (Conexion.State == ConnectionState.Open)
                    Conexion.Close();
                Conexion.Dispose();
                if (MyTransaccion != null) MyTransaccion.Dispose();
                myCommand.Dispose();
                // The caller's DataTable is disposed here and must not be used after this call.
                dtCaracteristicas.Dispose();
            }
        }

        /// <summary>
        /// Removes one line's characteristics without a transaction. Null keys are sent as empty
        /// strings.
        /// </summary>
        public static string EliminarCaracteristicas(string Numero, string IdReferencia, string IdRegistro)
        {
            // A single delete with no transaction, through the data-access object that finally
            // disposes.
            SELRAZO.AccesoDatos.clsAccesoDatos myconexion = new SELRAZO.AccesoDatos.clsAccesoDatos();
            try
            {
                // Only rows matching all three keys are removed. When nothing matches, the delete
                // affects no rows and raises no error.
                string query = string.Format(@"delete from facturascaracteristicas where numero=@numero 
                                                             and idreferencia=@idreferencia 
                                                             and idregistro=@idregistro  ");
                myconexion.EjecutarQry(query, new System.Data.SqlClient.SqlParameter("numero", Numero ?? ""),
                                                new System.Data.SqlClient.SqlParameter("idreferencia", IdReferencia ?? ""),
                                                new System.Data.SqlClient.SqlParameter("idregistro", IdRegistro ?? ""));

                // Returns Numero as passed in, which can be null even though an empty string was
                // sent.
                return Numero;
            }
            catch (Exception ex)
            {
                throw (new Exception(ex.Message, ex.InnerException));
            }
            finally
            {
                myconexion.Dispose();
            }
        }

        /// <summary>
        /// Marks a ticket's kitchen lines as sent. Only lines not yet sent are touched, so the
        /// first send time is kept and repeated calls change nothing.
        /// </summary>
        public static string ActualizarImprimirComanda(string Numero)
        {

            #region "Declaracion"

            // A single update with no transaction, using the same reusable command setup.
            SqlConnection Conexion = new SqlConnection();
            SqlDataAdapter myCommand = new SqlDataAdapter();
            #endregion

            try
            {
                Conexion.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                Conexion.Open();

                myCommand.SelectCommand = new SqlCommand();
                myCommand.SelectCommand.Connection = Conexion;

                string query = "";
                // Both conditions must hold, so a line already flagged as sent, or one that
                // already has a send time, is skipped. For example, if a ticket has three lines
                // and one was sent earlier, only the other two get this call's time.
                query = string.Format(@"update Ticket2
	                                            set comandaenviada=@comandaenviada, fechaenviocomanda=@fecha
                                                where numero=@numero and ISNULL(comandaenviada,0)=0 and fechaenviocomanda is null");
                myCommand.SelectCommand.CommandText = query;
                myCommand.SelectCommand.Parameters.AddWithValue("numero", Numero);
                // The value true is stored as 1 in the comandaenviada column.
                myCommand.SelectCommand.Parameters.AddWithValue("comandaenviada", true);
                // The time is read once per call, so every line updated in this call shares the
                // same send time.
                myCommand.SelectCommand.Parameters.AddWithValue("fecha", DateTime.Now);

                myCommand.SelectCommand.ExecuteNonQuery();
                myCommand.SelectCommand.Parameters.Clear();


                // The number is returned even when no line needed updating.
                return Numero;
            }
            catch (Exception ex)
            {
                // The text of the failing update is appended to the rethrown message.
                string pdebug = myCommand.SelectCommand != null ? General.GetQuery(myCommand.SelectCommand) : "";
                throw (new Exception(ex.Message + ". QUERY ERROR: " + pdebug, ex.InnerException));
            }
            finally
            {
                if (Conexion.State == ConnectionState.Open)
                    Conexion.Close();
                Conexion.Dispose();
                myCommand.Dispose();
            }
        }

        
        
        
    }
}
