/*
 * Reads and saves remissions, each stored as a header row in Remisiones1 and line rows in
 * Remisiones2. The Seleccionar* methods and RemisionEnFactura each run one query through a new
 * clsAccesoDatos and return a DataTable. The consecutive variants step through the headers of one
 * IdConsecutivo series. Guardar does all writing inside one SqlTransaction, using one reused
 * SqlCommand. It numbers a new remission, or undoes the stock, order and remission balances of an
 * edited one, then upserts the header, replaces every line and reapplies balances unless the
 * remission is annulled. Any exception rolls back all of it and reaches the caller as false, with
 * the message in strerror.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using SELRAZO.AccesoDatos;
using System.Configuration;
using SELRAZO.Formularios;

namespace SELRAZO.ReglasNegocio
{
    /// <summary>
    /// All members are static and there are no fields, so no state survives between calls; each
    /// method creates and releases its own data access object or connection.
    /// </summary>
    class clsRemisiones
    {
        /// <summary>
        /// Returns every column of the header rows whose numero equals Numero. An empty table means
        /// the number is unused, and Guardar relies on that to reject a freshly generated number
        /// that already exists.
        /// </summary>
        public static DataTable Seleccionar(string Numero)
        {
            // A new clsAccesoDatos is created per call, and the finally block disposes it whether
            // the query returns or throws.
            clsAccesoDatos calldatos = new clsAccesoDatos();
            DataTable dtDatos = new DataTable();
            try
            {
                // Numero travels as the @numero parameter, so its value is never spliced into the
                // SQL text.
                dtDatos = calldatos.EjecutarQry(@"select *
                                                             from Remisiones1 
                                                             where numero=@numero", new SqlParameter("numero", Numero));
                return dtDatos;
            }
            catch (Exception ex)
            {
                // The new exception copies ex's message and takes ex's own inner exception, so ex
                // itself and its stack trace are not attached to what the caller receives.
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            { calldatos.Dispose(); dtDatos.Dispose(); }
        }

        /// <summary>
        /// Returns a remission's stored lines with a fixed column list. Guardar reads Anulado,
        /// IdReferencia, lote, Cantidad, pedido, idfuente and ID from this result when it reverses
        /// balances, so those columns must stay in the list.
        /// </summary>
        public static DataTable SeleccionarDetalle(string Numero)
        {
            
            clsAccesoDatos calldatos = new clsAccesoDatos();
            DataTable dtDatos = new DataTable();
            try
            {
                // Unlike the header query, this one names its columns, so a column added to
                // Remisiones2 does not appear here until it is added to the list.
                dtDatos = calldatos.EjecutarQry(
                    @"select ID, Numero, IdReferencia, Descripcion, lote, Cantidad, Valor, Descuento, IVA, impoconsumo, Anulado, Placa, pedido, idfuente
                                                                    from Remisiones2 where numero=@numero", new SqlParameter("numero", Numero));
                return dtDatos;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            { calldatos.Dispose(); dtDatos.Dispose(); }
        }

        /// <summary>
        /// Narrows a remission's lines to one line ID. The result can hold zero or more rows,
        /// because nothing here enforces uniqueness.
        /// </summary>
        public static DataTable SeleccionarDetalle(string Numero, string ID)
        {

            clsAccesoDatos calldatos = new clsAccesoDatos();
            DataTable dtDatos = new DataTable();
            try
            {
                // Both values are passed as parameters, so an ID beginning with an underscore or
                // holding quotes is compared literally.
                dtDatos = calldatos.EjecutarQry("select * from Remisiones2 where numero=@numero and ID=@id"
                    , new SqlParameter("numero", Numero)
                    , new SqlParameter("id", ID));
                return dtDatos;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            { calldatos.Dispose(); dtDatos.Dispose(); }
        }

        /// <summary>
        /// Finds a remission's lines for one reference and one lot.
        /// </summary>
        public static DataTable SeleccionarDetalleLote(string Numero, string IdReferencia,  string lote)
        {

            clsAccesoDatos calldatos = new clsAccesoDatos();
            DataTable dtDatos = new DataTable();
            try
            {
                // ISNULL(lote,'') lets an empty lote match lines whose lot is NULL as well as
                // lines stored as ''. For example, lote "" returns both kinds, while "L1" returns
                // only rows stored as L1. The string.Format call has no placeholders or arguments
                // and leaves the text unchanged.
                dtDatos = calldatos.EjecutarQry(string.Format(@"select * from  Remisiones2 where numero=@numero and idreferencia=@idreferencia   and  ISNULL(lote,'')=@lote  ")
                    , new SqlParameter("numero", Numero)
                    , new SqlParameter("idreferencia", IdReferencia)
                    , new SqlParameter("lote", lote));
                return dtDatos;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            { calldatos.Dispose(); dtDatos.Dispose(); }
        }

        /// <summary>
        /// Lists up to 500 header rows matching a WHERE condition that the caller passes in as
        /// text.
        /// </summary>
        public static DataTable SeleccionarFiltrado(string filtro)
        {
            clsAccesoDatos calldatos = new clsAccesoDatos();
            DataTable dtDatos = new DataTable();
            try
            {
                // A blank filter is replaced by a comparison against a fixed numero literal. The
                // WHERE clause is therefore never empty, and a search with no criteria does not
                // list every header.
                if (filtro.Trim() == "") filtro = "numero='*NINGUNO*'";

                // filtro is inserted into the SQL text exactly as given, so it must be valid T-SQL
                // over Remisiones1 columns. TOP 500 caps the result, and with no ORDER BY the
                // server decides which 500 rows come back.
                dtDatos = calldatos.EjecutarQry(string.Format(@"SELECT TOP 500 Numero, Nit, IdBodega,  Fecha, Vendedor, Observaciones
                                                             from Remisiones1 
                                                             where {0}", filtro));
                return dtDatos;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            { calldatos.Dispose(); dtDatos.Dispose(); }

        }

        /// <summary>
        /// Same listing as SeleccionarFiltrado, restricted to one consecutive series.
        /// </summary>
        public static DataTable SeleccionarFiltradoConsecutivo(string filtro, int IdConsecutivo)
        {
            clsAccesoDatos calldatos = new clsAccesoDatos();
            DataTable dtDatos = new DataTable();
            try
            {
                // Without this substitution, a blank filter would produce "where  and
                // IdConsecutivo=…", which is not valid SQL.
                if (filtro.Trim() == "") filtro = "numero='*NINGUNO*'";

                // IdConsecutivo is an int, so string.Format writes it as plain digits. The filter
                // is joined with AND without parentheses, so a filter containing OR needs its own
                // parentheses for the series restriction to apply to all of it.
                dtDatos = calldatos.EjecutarQry(string.Format(@"SELECT TOP 500 Numero, Nit, IdBodega,  Fecha, Vendedor, Observaciones
                                                             from Remisiones1 
                                                             where {0} and IdConsecutivo={1}", filtro, IdConsecutivo));
                return dtDatos;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            { calldatos.Dispose(); dtDatos.Dispose(); }

        }

        /// <summary>
        /// Returns the header with the lowest numero in the series, using the database's ordering
        /// for that column. The result is empty when the series has no remissions.
        /// </summary>
        public static DataTable SeleccionarPrimerRegistroConsecutivo(int IdConsecutivo)
        {

            clsAccesoDatos calldatos = new clsAccesoDatos();
            DataTable dtDatos = new DataTable();
            try
            {
                dtDatos = calldatos.EjecutarQry(string.Format(@"SELECT TOP 1 * 
                                                             from Remisiones1 
                                                             where IdConsecutivo={0}
                                                             order by numero", IdConsecutivo));
                return dtDatos;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            { calldatos.Dispose(); dtDatos.Dispose(); }

        }

        /// <summary>
        /// Descending order makes TOP 1 pick the highest numero in the series; the result is empty
        /// for a series with no headers.
        /// </summary>
        public static DataTable SeleccionarUltimoRegistroConsecutivo(int IdConsecutivo)
        {
            clsAccesoDatos calldatos = new clsAccesoDatos();
            DataTable dtDatos = new DataTable();
            try
            {
                dtDatos = calldatos.EjecutarQry(string.Format(@"SELECT TOP 1  * 
                                                             from Remisiones1 
                                                             where IdConsecutivo={0}
                                                             order by numero desc", IdConsecutivo));
                return dtDatos;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            { calldatos.Dispose(); dtDatos.Dispose(); }

        }

        /// <summary>
        /// Steps forward by creation time rather than by number. It returns the earliest header in
        /// the series whose fechacreacion is later than that of Numero.
        /// </summary>
        public static DataTable SeleccionarSiguienteRegistroConsecutivo(string Numero, int IdConsecutivo)
        {
            clsAccesoDatos calldatos = new clsAccesoDatos();
            DataTable dtDatos = new DataTable();
            try
            {
                // If Numero does not exist, the subquery yields NULL, the comparison is never
                // true, and the result is empty. If several headers share that numero, the
                // subquery returns more than one value and SQL Server raises an error, which is
                // rethrown. A header whose fechacreacion equals that of Numero is not returned.
                dtDatos = calldatos.EjecutarQry(string.Format(@"SELECT TOP 1  * 
                                                             from Remisiones1 
                                                             where fechacreacion > (select fechacreacion from Remisiones1 where numero=@numero)
                                                            and IdConsecutivo={0}
                                                            order by fechacreacion", IdConsecutivo), new SqlParameter("numero", Numero));
                return dtDatos;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            { calldatos.Dispose(); dtDatos.Dispose(); }

        }

        /// <summary>
        /// Steps backward by numero comparison, not by creation time. It returns the highest numero
        /// below the given one within the series, and the given number does not need to exist.
        /// </summary>
        public static DataTable SeleccionarAnteriorRegistroConsecutivo(string Numero, int IdConsecutivo)
        {
            clsAccesoDatos calldatos = new clsAccesoDatos();
            DataTable dtDatos = new DataTable();
            try
            {
                dtDatos = calldatos.EjecutarQry(string.Format(@"SELECT TOP 1  * 
                                                             from Remisiones1 
                                                             where   numero<@numero and IdConsecutivo={0} 
                                                            order by numero desc", IdConsecutivo), new SqlParameter("numero", Numero));
                return dtDatos;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            { calldatos.Dispose(); dtDatos.Dispose(); }

        }

        /// <summary>
        /// Returns invoice lines in facturas2 whose remision equals Numero. Any row counts, even
        /// one on an annulled invoice, whereas the annulment check inside Guardar ignores annulled
        /// invoices.
        /// </summary>
        public static DataTable RemisionEnFactura(string Numero)
        {
            clsAccesoDatos calldatos = new clsAccesoDatos();
            DataTable dtDatos = new DataTable();
            try
            {
                dtDatos = calldatos.EjecutarQry(@"select * 
                                                             from facturas2 
                                                             where remision=@numero ", new SqlParameter("numero", Numero));
                return dtDatos;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            { calldatos.Dispose(); dtDatos.Dispose(); }
        }

        /// <summary>
        /// Saves a new or existing remission in one transaction; an empty Numero means new. On
        /// success it returns true with the saved number, prefix included, in strerror. On failure
        /// it rolls back and returns false with the error message in strerror. It also writes
        /// generated IDs back into dtDetalleRemision rows whose ID was empty or began with an
        /// underscore.
        /// </summary>
        public static bool Guardar(string IdConsecutivo, string Numero, bool Anulado, string IdBodega, string CentroCosto, 
                                   string Nit, string Vendedor, float Descuento, string Observaciones, string IdCaja, 
                                   DataTable dtDetalleRemision, DateTime FechaVencimiento, DateTime Fecha, DataTable dtFormaPago, out string strerror,
                                   decimal ptotalitems, decimal psubtotal, decimal pvalordescuento, decimal pvaloriva, decimal pvalorimpoconsumo, decimal ptotal, string pidsede)
        {
            // As an out parameter, strerror must be assigned before any return; on success it is
            // reused to carry the saved number.
            strerror = "";
            // 0 marks a new remission. The else branch below sets 2 for an existing one, and that
            // value alone enables the reversal block.
            int numConsecutivo = 0;
            // The connection, transaction and adapter are created before the try so the catch and
            // finally blocks can reach them.
            SqlConnection miconexionsql = new SqlConnection();
            // This stays null until BeginTransaction succeeds; the catch and finally test it
            // before using it.
            SqlTransaction transaccionregistrar = null;
            SqlDataAdapter dtactualizar = new SqlDataAdapter();
            DataTable dtrevisar = new DataTable();
            DataTable dtconf = new DataTable();
            DataTable dtpedido = new DataTable();
            DataTable dtsaldos = new DataTable();
            DataTable dtNoresidible = new DataTable();
            DataTable dtFacturaAsociada = new DataTable();


            try
            {
                // A missing globalConexion entry throws inside the try. The catch is then reached
                // with transaccionregistrar still null, so no rollback is attempted.
                miconexionsql.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                miconexionsql.Open();
                // Every statement below runs on dtactualizar.SelectCommand, which is bound to this
                // connection and transaction. The same adapter is passed to clsConsecutivos,
                // clsReferencias, clsSaldosBodega and clsProduccionCompuestos so they can work on
                // that connection and transaction.
                transaccionregistrar = miconexionsql.BeginTransaction();
                dtactualizar.SelectCommand = new SqlCommand();
                dtactualizar.SelectCommand.Connection = miconexionsql;
                dtactualizar.SelectCommand.Transaction = transaccionregistrar;
                string qry;

                //tema de numeros y consecutivos
                if (Numero.Trim() == "")
                {   //nuevo registro
                    // Order matters: the current number and prefix are read first, then the series
                    // is asked to advance past Numero, and only then is the prefix joined on.
                    Numero = clsConsecutivos.SeleccionarConsecutivo(IdConsecutivo, dtactualizar);
                    string prefijoconsecutivo = clsConsecutivos.SeleccionarPrefijo(IdConsecutivo, dtactualizar);
                    clsConsecutivos.AumentarConsecutivo(IdConsecutivo, Numero, prefijoconsecutivo , dtactualizar);
                    // Example: prefix "RM" and number "1050" give "RM1050", which is the value
                    // stored in every table and returned in strerror.
                    Numero = prefijoconsecutivo + Numero;

                    //validación en duro
                    dtrevisar = Seleccionar(Numero);
                    // A header that already holds the generated number aborts the save. Otherwise,
                    // the upsert below would quietly update that existing remission instead of
                    // creating a new one.
                    if (dtrevisar.Rows.Count > 0)
                    {
                        throw new Exception(String.Format("Ya existe un registro con el nuevo consecutivo generado por el sistema. Número: {0}, por favor comuníquese con el administrador del sistema!", Numero));
                    }
                }
                else
                    numConsecutivo = 2;

                qry = "";
                //primero verificamos que no esté anulado para eliminar los saldos
                if (numConsecutivo == 2)
                {
                    // Annulling is refused while any non-annulled invoice has a line pointing at
                    // this remission; invoices that are themselves annulled do not block it.
                    if (Anulado)
                    {
                        qry = @"SELECT TOP 1 f1.numero 
                                                   from Facturas1 f1
	                                                    inner join Facturas2 f2 on f1.Numero=f2.Numero
                                                   where f2.remision=@numero
	                                                    AND f1.Anulado=0";
                        // This check runs before any reversal, so a refused annulment throws
                        // before a single balance is touched.
                        dtactualizar.SelectCommand.CommandText = qry;
                        dtactualizar.SelectCommand.Parameters.AddWithValue("numero", Numero);
                        dtactualizar.Fill(dtFacturaAsociada);
                        // Clearing after each statement stops this statement's parameters from
                        // being sent along with the next text assigned to the shared command.
                        dtactualizar.SelectCommand.Parameters.Clear();
                        if (dtFacturaAsociada.Rows.Count > 0)
                        {
                            throw new Exception(string.Format("No se puede anular la remisión porque ya tiene la factura {0} asociada!", dtFacturaAsociada.Rows[0]["numero"].ToString()));
                        }
                    }
                    // The warehouse comes from the stored header, not from IdBodega, so the
                    // reversal hits the warehouse the old lines were charged to, even when the
                    // edit moves the remission elsewhere. A number with no header makes Rows[0]
                    // throw, and the save rolls back.
                    dtrevisar = Seleccionar(Numero);
                    string idbodega = dtrevisar.Rows[0]["IdBodega"].ToString();

                    // The stored lines are the old state to undo. They must be read here, before
                    // the delete of Remisiones2 further down, or there would be nothing left to
                    // reverse.
                    dtNoresidible = SeleccionarDetalle(Numero);
                    for (int t = 0; t < dtNoresidible.Rows.Count; t++)
                    {
                        // Lines flagged as annulled are skipped. A null Anulado converts to "",
                        // which Boolean.Parse rejects, so such a row fails the whole save.
                        if (Boolean.Parse(dtNoresidible.Rows[t]["Anulado"].ToString()) == true)
                            continue;

                        // The reference's flags decide how it is reversed. Tipo true skips
                        // warehouse stock entirely, and an empty Compuesto counts as false.
                        dtrevisar = clsReferencias.SeleccionarTipoRefer(dtNoresidible.Rows[t]["IdReferencia"].ToString(), dtactualizar);

                        //actualización del saldo de la bodega
                        if (Boolean.Parse(dtrevisar.Rows[0]["Tipo"].ToString()) == false)
                        {
                            // Plain reference: the line quantity, rounded to two decimals, is
                            // subtracted from ventas of the row matching warehouse, reference and
                            // lot. A null lot converts to "" and matches through ISNULL.
                            if (Boolean.Parse((dtrevisar.Rows[0]["Compuesto"].ToString() == "" ? "False" : dtrevisar.Rows[0]["Compuesto"].ToString())) == false)
                            {
                                qry = @"update SaldosBodega 
                                                               set ventas=ventas - @cantidad
                                                               where idbodega=@idbodega and idreferencia=@idreferencia  AND ISNULL(lote,'')=@lote  ;";
                                dtactualizar.SelectCommand.CommandText = qry;
                                dtactualizar.SelectCommand.Parameters.AddWithValue("idreferencia", dtNoresidible.Rows[t]["IdReferencia"].ToString());
                                dtactualizar.SelectCommand.Parameters.AddWithValue("lote", dtNoresidible.Rows[t]["lote"].ToString());
                                dtactualizar.SelectCommand.Parameters.AddWithValue("cantidad", Math.Round(decimal.Parse(dtNoresidible.Rows[t]["Cantidad"].ToString()), 2));
                                dtactualizar.SelectCommand.Parameters.AddWithValue("idbodega", idbodega);
                                dtactualizar.SelectCommand.ExecuteNonQuery();
                                dtactualizar.SelectCommand.Parameters.Clear();
                            }
                            //la referencia es compuesta
                            else
                            {
                                // A compound reference that does not manage inventory is reversed
                                // on its own stock row, exactly like a plain one.
                                if (Boolean.Parse(dtrevisar.Rows[0]["ManejaInventario"].ToString()) == false)
                                {
                                    qry = @"update SaldosBodega 
                                                               set ventas=ventas - @cantidad
                                                               where idbodega=@idbodega and idreferencia=@idreferencia   AND ISNULL(lote,'')=@lote  ;";
                                    dtactualizar.SelectCommand.CommandText = qry;
                                    dtactualizar.SelectCommand.Parameters.AddWithValue("idreferencia", dtNoresidible.Rows[t]["IdReferencia"].ToString());
                                    dtactualizar.SelectCommand.Parameters.AddWithValue("cantidad", Math.Round(decimal.Parse(dtNoresidible.Rows[t]["Cantidad"].ToString()), 2));
                                    dtactualizar.SelectCommand.Parameters.AddWithValue("idbodega", idbodega);
                                    dtactualizar.SelectCommand.Parameters.AddWithValue("lote", dtNoresidible.Rows[t]["lote"].ToString());
                                    dtactualizar.SelectCommand.ExecuteNonQuery();
                                    dtactualizar.SelectCommand.Parameters.Clear();
                                }
                                else
                                {
                                    // A compound that manages inventory was charged through its
                                    // components. Each component for which EsProducto returns true
                                    // is reversed by line quantity times component quantity. For
                                    // example, 4 units of a compound using 0.25 of a component
                                    // subtract 1.00, rounded to two decimals.
                                    dtsaldos = clsProduccionCompuestos.SeleccionarReferenciaCompuesto(dtNoresidible.Rows[t]["IdReferencia"].ToString(), idbodega, dtactualizar);
                                    for (int j = 0; j < dtsaldos.Rows.Count; j++)
                                    {
                                        if (clsReferencias.EsProducto(dtsaldos.Rows[j]["IdReferencia"].ToString(), dtactualizar) == true)
                                        {
                                            qry = @"update SaldosBodega 
                                                                           set ventas=ventas - @cantidad
                                                                           where idbodega=@idbodega and idreferencia=@idreferencia    AND ISNULL(lote,'')=@lote ;";
                                            dtactualizar.SelectCommand.CommandText = qry;
                                            dtactualizar.SelectCommand.Parameters.AddWithValue("idreferencia", dtsaldos.Rows[j]["IdReferencia"].ToString());
                                            dtactualizar.SelectCommand.Parameters.AddWithValue("lote", dtsaldos.Rows[j]["lote"].ToString());
                                            dtactualizar.SelectCommand.Parameters.AddWithValue("cantidad", Math.Round(decimal.Parse(dtNoresidible.Rows[t]["Cantidad"].ToString()) * decimal.Parse(dtsaldos.Rows[j]["Cantidad"].ToString()), 2));
                                            dtactualizar.SelectCommand.Parameters.AddWithValue("idbodega", idbodega);
                                            dtactualizar.SelectCommand.ExecuteNonQuery();
                                            dtactualizar.SelectCommand.Parameters.Clear();
                                        }
                                    }
                                }
                            }
                        }

                        //ACTUALIZAR PROGRAMACIÓN DE ENTREGAS
                        if (string.IsNullOrEmpty(dtNoresidible.Rows[t]["pedido"].ToString()) == false)
                        {
                            // A line tied to an order has its quantity taken back out of that
                            // order's salidas, matched by month, idfuente as ID, order number and
                            // reference. The month is the first six characters of
                            // drarolorLogin.Mes at save time, so only that month's order row is
                            // touched.
                            qry = @"update saldosPedidos
	                                                        set salidas=salidas - @cantidad
	                                                        where Mes=@mes
                                                                AND ID=@id
		                                                        AND Numero=@numero
		                                                        AND referencia=@referencia ";
                            dtactualizar.SelectCommand.CommandText = qry;
                            dtactualizar.SelectCommand.Parameters.AddWithValue("id", dtNoresidible.Rows[t]["idfuente"].ToString());
                            dtactualizar.SelectCommand.Parameters.AddWithValue("numero", dtNoresidible.Rows[t]["pedido"].ToString());
                            dtactualizar.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                            dtactualizar.SelectCommand.Parameters.AddWithValue("referencia", dtNoresidible.Rows[t]["IdReferencia"].ToString());
                            dtactualizar.SelectCommand.Parameters.AddWithValue("cantidad", decimal.Parse(dtNoresidible.Rows[t]["Cantidad"].ToString(), System.Globalization.NumberStyles.Float));
                            dtactualizar.SelectCommand.ExecuteNonQuery();
                            dtactualizar.SelectCommand.Parameters.Clear();
                        }

                        // The line's remission balance row, matched by line ID, reference and the
                        // same month, is reduced as well. These rows are then deleted for the
                        // whole number after the header upsert and rebuilt line by line.
                        qry = @"update saldosremisiones
	                                                    set Cantidad=Cantidad - @cantidad
	                                                    where Mes=@mes
                                                            AND ID=@id
		                                                    AND numero=@numero
		                                                    AND referencia=@referencia ";
                        dtactualizar.SelectCommand.CommandText = qry;
                        dtactualizar.SelectCommand.Parameters.AddWithValue("numero", Numero);
                        dtactualizar.SelectCommand.Parameters.AddWithValue("id", dtNoresidible.Rows[t]["ID"].ToString());
                        dtactualizar.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                        dtactualizar.SelectCommand.Parameters.AddWithValue("referencia", dtNoresidible.Rows[t]["IdReferencia"].ToString());
                        dtactualizar.SelectCommand.Parameters.AddWithValue("cantidad", decimal.Parse(dtNoresidible.Rows[t]["Cantidad"].ToString(), System.Globalization.NumberStyles.Float));
                        dtactualizar.SelectCommand.ExecuteNonQuery();
                        dtactualizar.SelectCommand.Parameters.Clear();
                    }
                }
                //insertamos el nuevo registro
                qry = @"update Remisiones1
	                                            set Anulado=@anulado,
                                                    IdBodega=@idbodega,
                                                    Nit=@nit,
                                                    Vendedor=@vendedor,
                                                    Descuento=@descuento,
                                                    Observaciones=@observaciones,
                                                    IdUsuario=@idusuario,
                                                    FechaVencimiento=@fechavencimiento,
                                                    Fecha=@fecha,                                                   
                                                    fechamodificacion=@fechamodificacion, 
                                                    IdCentroCosto=@idCentroCosto,
                                                    IdConsecutivo=@idconsecutivo,
                                                    totalitems=@totalitems,
                                                    subtotal=@subtotal,
                                                    valordescuento=@valordescuento,
                                                    valoriva=@valoriva,
                                                    valorimpoconsumo=@valorimpoconsumo,
                                                    total=@total,
                                                    idsede=@idsede

	                                            where  numero=@numero;
                                            
	                                            insert into Remisiones1(Numero, Mes, Anulado, IdBodega, Nit, Vendedor, Descuento, FechaCreacion, Observaciones, IdUsuario, FechaVencimiento, Fecha, IdCaja, fechamodificacion, IdCentroCosto, IdConsecutivo, totalitems, subtotal, valordescuento, valoriva, valorimpoconsumo, total, idsede)
	                                            select @numero, @mes, @anulado, @idbodega, @nit, @vendedor, @descuento, @fechacreacion, @observaciones, @idusuario, @fechavencimiento, @fecha, @idcaja, @fechamodificacion, @idCentroCosto, @idconsecutivo, @totalitems, @subtotal, @valordescuento, @valoriva, @valorimpoconsumo, @total, @idsede
                                                where NOT EXISTS(select Numero from Remisiones1 where numero=@numero);";
                // One batch acts as an upsert. The update changes the header when numero exists,
                // and the insert runs only when it does not. Mes, FechaCreacion and IdCaja appear
                // only in the insert, so an edit keeps their original values.
                dtactualizar.SelectCommand.CommandText = qry;
                dtactualizar.SelectCommand.Parameters.AddWithValue("numero", Numero);
                // Substring(0, 6) throws when Mes is shorter than six characters, and that sends
                // the save to the catch and rollback.
                dtactualizar.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                dtactualizar.SelectCommand.Parameters.AddWithValue("anulado", Anulado);
                dtactualizar.SelectCommand.Parameters.AddWithValue("idbodega", IdBodega);
                dtactualizar.SelectCommand.Parameters.AddWithValue("nit", Nit);
                dtactualizar.SelectCommand.Parameters.AddWithValue("vendedor", Vendedor);
                dtactualizar.SelectCommand.Parameters.AddWithValue("descuento", Descuento);
                dtactualizar.SelectCommand.Parameters.AddWithValue("observaciones", Observaciones);
                dtactualizar.SelectCommand.Parameters.AddWithValue("idusuario", drarolorLogin.IdUsuario);
                dtactualizar.SelectCommand.Parameters.AddWithValue("fechavencimiento", FechaVencimiento);
                dtactualizar.SelectCommand.Parameters.AddWithValue("fecha", Fecha);
                // Both timestamps use the local clock. fechacreacion is written only by the
                // insert, and SeleccionarSiguienteRegistroConsecutivo orders by it.
                dtactualizar.SelectCommand.Parameters.AddWithValue("fechacreacion", DateTime.Now);
                dtactualizar.SelectCommand.Parameters.AddWithValue("fechamodificacion", DateTime.Now);
                dtactualizar.SelectCommand.Parameters.AddWithValue("idcaja", IdCaja);
                dtactualizar.SelectCommand.Parameters.AddWithValue("IdCentroCosto", CentroCosto);
                dtactualizar.SelectCommand.Parameters.AddWithValue("idconsecutivo", IdConsecutivo);
                dtactualizar.SelectCommand.Parameters.AddWithValue("totalitems", ptotalitems);
                dtactualizar.SelectCommand.Parameters.AddWithValue("subtotal", psubtotal);
                dtactualizar.SelectCommand.Parameters.AddWithValue("valordescuento", pvalordescuento);
                dtactualizar.SelectCommand.Parameters.AddWithValue("valoriva", pvaloriva);
                dtactualizar.SelectCommand.Parameters.AddWithValue("valorimpoconsumo", pvalorimpoconsumo);
                dtactualizar.SelectCommand.Parameters.AddWithValue("total", ptotal);
                dtactualizar.SelectCommand.Parameters.AddWithValue("idsede", pidsede);
                dtactualizar.SelectCommand.ExecuteNonQuery();
                dtactualizar.SelectCommand.Parameters.Clear();

                //miramos si permitimos negativos o no a ese nivel
                qry = @"select ISNULL((select valor from Configuracion where definicion='FacturaNegativos'),'0') as valor";
                // A missing FacturaNegativos row yields '0'. Only "0" makes the checks below
                // reject quantities above the available stock; any other value lets stock go
                // negative.
                dtactualizar.SelectCommand.CommandText = qry;
                dtactualizar.Fill(dtconf);
                string permitirnegativos = dtconf.Rows[0]["valor"].ToString();


                // All lines of the number are deleted and reinserted from dtDetalleRemision. Lines
                // the caller removed from the table therefore disappear, and the table passed in
                // becomes the complete new detail.
                qry = "delete from Remisiones2 where numero=@numero";
                dtactualizar.SelectCommand.CommandText = qry;
                dtactualizar.SelectCommand.Parameters.AddWithValue("numero", Numero);
                dtactualizar.SelectCommand.ExecuteNonQuery();
                dtactualizar.SelectCommand.Parameters.Clear();


                // Remission balance rows are rebuilt the same way, one per line charged in the
                // loop below.
                qry = "delete from saldosremisiones where numero=@numero ";
                dtactualizar.SelectCommand.CommandText = qry;
                dtactualizar.SelectCommand.Parameters.AddWithValue("numero", Numero);
                dtactualizar.SelectCommand.ExecuteNonQuery();
                dtactualizar.SelectCommand.Parameters.Clear();

                // Holds the warehouse balance of the current line; it is reassigned for each line
                // before it is compared.
                decimal cantidadbodega = 0;

                // The ID under which the current line goes into both Remisiones2 and
                // saldosremisiones, so the two rows stay linked for a later reversal.
                string l_strIDRef = "";  //almacena el id del registro
                string l_strRefer = "";
                //ahora actualizamos/insertamos los registros del detalle
                for (int i = 0; i < dtDetalleRemision.Rows.Count; i++)
                {
                    // An empty ID is replaced by a generated one and written back into the
                    // caller's row, so after the save the caller holds the stored ID.
                    if (dtDetalleRemision.Rows[i]["ID"].ToString() == "")
                    {
                        l_strIDRef = GenerarID(Numero, i);
                        dtDetalleRemision.Rows[i]["ID"] = l_strIDRef;
                    }
                    else
                    {
                        l_strIDRef = dtDetalleRemision.Rows[i]["ID"].ToString();
                        l_strRefer = dtDetalleRemision.Rows[i]["ID"].ToString();
                    }

                    //si el ID empieza con "_" se genera un id nuevo
                    if (dtDetalleRemision.Rows[i]["ID"].ToString().Substring(0, 1) == "_")
                    {
                        // An ID starting with an underscore is treated as provisional and replaced
                        // the same way. The empty case is handled first, so the cell is never
                        // empty when Substring(0, 1) reads it.
                        l_strRefer = dtDetalleRemision.Rows[i]["ID"].ToString();
                        l_strIDRef = GenerarID(Numero, i);
                        dtDetalleRemision.Rows[i]["ID"] = l_strIDRef;
                    }

                    // Every line is stored with Anulado false; the remission-level Anulado is kept
                    // only in the header.
                    qry = @"insert into Remisiones2(ID, Numero, IdReferencia, Descripcion, Cantidad, Valor, Descuento, IVA, Anulado, pedido, idfuente, impoconsumo, lote)
                                                values(@ID, @numero, @idreferencia, @descripcion, @cantidad, @valor, @descuento, @iva, @anulado, @pedido, @idfuente, @impoconsumo, @lote)";
                    dtactualizar.SelectCommand.CommandText = qry;
                    dtactualizar.SelectCommand.Parameters.AddWithValue("ID", l_strIDRef);
                    dtactualizar.SelectCommand.Parameters.AddWithValue("numero", Numero);
                    dtactualizar.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalleRemision.Rows[i]["IdReferencia"].ToString());
                    dtactualizar.SelectCommand.Parameters.AddWithValue("descripcion", dtDetalleRemision.Rows[i]["Descripcion"].ToString());
                    // decimal.Parse uses the current culture, so Cantidad, Valor, Descuento and
                    // IVA must be non-empty numbers in that format. Only impoconsumo turns an
                    // empty cell into 0.
                    dtactualizar.SelectCommand.Parameters.AddWithValue("cantidad", decimal.Parse(dtDetalleRemision.Rows[i]["Cantidad"].ToString()));
                    dtactualizar.SelectCommand.Parameters.AddWithValue("valor", decimal.Parse(dtDetalleRemision.Rows[i]["Valor"].ToString()));
                    dtactualizar.SelectCommand.Parameters.AddWithValue("descuento", decimal.Parse(dtDetalleRemision.Rows[i]["Descuento"].ToString()));
                    dtactualizar.SelectCommand.Parameters.AddWithValue("iva", decimal.Parse(dtDetalleRemision.Rows[i]["IVA"].ToString()));
                    dtactualizar.SelectCommand.Parameters.AddWithValue("impoconsumo", decimal.Parse(dtDetalleRemision.Rows[i]["impoconsumo"].ToString() == "" ? "0" : dtDetalleRemision.Rows[i]["impoconsumo"].ToString()));
                    dtactualizar.SelectCommand.Parameters.AddWithValue("anulado", false);
                    // A null pedido, idfuente or lote converts to an empty string and is stored
                    // that way.
                    dtactualizar.SelectCommand.Parameters.AddWithValue("pedido", dtDetalleRemision.Rows[i]["pedido"].ToString());
                    dtactualizar.SelectCommand.Parameters.AddWithValue("idfuente", dtDetalleRemision.Rows[i]["idfuente"].ToString());
                    dtactualizar.SelectCommand.Parameters.AddWithValue("lote", dtDetalleRemision.Rows[i]["lote"].ToString());
                    dtactualizar.SelectCommand.ExecuteNonQuery();
                    dtactualizar.SelectCommand.Parameters.Clear();

                    // An annulled remission keeps its lines but charges no stock, order or
                    // remission balance. Combined with the reversal above, annulling an existing
                    // remission returns all of its quantities.
                    if (Anulado == false)
                    {
                        dtrevisar = clsReferencias.SeleccionarTipoRefer(dtDetalleRemision.Rows[i]["IdReferencia"].ToString(), dtactualizar);
                        //verificamos los saldos disponibles
                        if (Boolean.Parse(dtrevisar.Rows[0]["Tipo"].ToString()) == false)
                        {
                            // The balance is read for the new IdBodega and the line's lot, for
                            // every reference with Tipo false, even when only components are
                            // checked below.
                            cantidadbodega = clsSaldosBodega.ConsultarSaldosBodega(dtDetalleRemision.Rows[i]["IdReferencia"].ToString(), IdBodega, dtDetalleRemision.Rows[i]["lote"].ToString(), dtactualizar);

                            if (Boolean.Parse((dtrevisar.Rows[0]["Compuesto"].ToString() == "" ? "False" : dtrevisar.Rows[0]["Compuesto"].ToString())) == false)
                            {
                                // Example: a Cantidad of 10 against a balance of 8 throws when the
                                // setting is "0" and passes otherwise. A quantity equal to the
                                // balance always passes.
                                if (decimal.Parse(dtDetalleRemision.Rows[i]["Cantidad"].ToString()) > cantidadbodega && permitirnegativos == "0")
                                {
                                    throw new Exception(String.Format("La referencia {0} no tiene inventario disponible. Saldo disponible: {1}, Cantidad ingresada: {2} , por favor verifique!", dtDetalleRemision.Rows[i]["IdReferencia"].ToString(), cantidadbodega, decimal.Parse(dtDetalleRemision.Rows[i]["Cantidad"].ToString())));
                                }
                            }
                            else
                            {
                                if (Boolean.Parse(dtrevisar.Rows[0]["ManejaInventario"].ToString()) == false)
                                {
                                    if (decimal.Parse(dtDetalleRemision.Rows[i]["Cantidad"].ToString()) > cantidadbodega && permitirnegativos == "0")
                                    {
                                        throw new Exception(String.Format("La referencia {0} no tiene inventario disponible. Saldo disponible: {1}, Cantidad ingresada: {2} , por favor verifique!", dtDetalleRemision.Rows[i]["IdReferencia"].ToString(), cantidadbodega, decimal.Parse(dtDetalleRemision.Rows[i]["Cantidad"].ToString())));
                                    }
                                }
                                else
                                {
                                    // For a compound that manages inventory, the check is per
                                    // component: component quantity times line quantity must not
                                    // exceed that component's Saldo column. For example, 3 units
                                    // needing 2 each require a Saldo of at least 6.
                                    dtsaldos = clsProduccionCompuestos.SeleccionarReferenciaCompuesto(dtDetalleRemision.Rows[i]["IdReferencia"].ToString(), IdBodega, dtactualizar);
                                    for (int p = 0; p < dtsaldos.Rows.Count; p++)
                                    {
                                        if (clsReferencias.EsProducto(dtsaldos.Rows[p]["IdReferencia"].ToString(), dtactualizar) == true)
                                        {
                                            if ((decimal.Parse(dtsaldos.Rows[p]["Cantidad"].ToString()) * decimal.Parse(dtDetalleRemision.Rows[i]["Cantidad"].ToString())) > decimal.Parse(dtsaldos.Rows[p]["Saldo"].ToString()) && permitirnegativos == "0")
                                            {
                                                throw new Exception(String.Format("El insumo {0} no tiene inventario disponible. Saldo disponible: {1}, Cantidad a descargar: {2} , por favor verifique!", dtsaldos.Rows[p]["IdReferencia"].ToString(), decimal.Parse(dtsaldos.Rows[p]["Saldo"].ToString()), (decimal.Parse(dtsaldos.Rows[p]["Cantidad"].ToString()) * decimal.Parse(dtDetalleRemision.Rows[i]["Cantidad"].ToString()))));
                                            }
                                        }
                                    }
                                }
                            }

                            if (Boolean.Parse(dtrevisar.Rows[0]["Tipo"].ToString()) == false)
                            {
                                if (Boolean.Parse((dtrevisar.Rows[0]["Compuesto"].ToString() == "" ? "False" : dtrevisar.Rows[0]["Compuesto"].ToString())) == false)
                                {
                                    // Upsert on the stock row: the quantity, rounded to three
                                    // decimals, is added to ventas. When no row exists for that
                                    // warehouse, reference and lot, one is inserted with the
                                    // quantity as ventas and zeros elsewhere. The insert has no
                                    // column list, so it depends on saldosbodega's column order.
                                    qry = @"update SaldosBodega 
                                                                set ventas=ventas+@cantidad
                                                                where idbodega=@idbodega and idreferencia=@idreferencia   AND ISNULL(lote,'')=@lote ;

                                                                insert into saldosbodega
                                                                select @idbodega as bodega, @mes as mes, @idreferencia as idreferencia, 0 as saldoinicial, 
                                                                @cantidad as ventas, 0 as compras, 0 as entradas, 0 as salidas, 0 as costoponderado, @lote
                                                                where NOT EXISTS(select * from saldosbodega where idbodega=@idbodega and idreferencia=@idreferencia  AND ISNULL(lote,'')=@lote );";
                                    dtactualizar.SelectCommand.CommandText = qry;
                                    dtactualizar.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                                    dtactualizar.SelectCommand.Parameters.AddWithValue("idbodega", IdBodega);
                                    dtactualizar.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalleRemision.Rows[i]["IdReferencia"].ToString());
                                    dtactualizar.SelectCommand.Parameters.AddWithValue("lote", dtDetalleRemision.Rows[i]["lote"].ToString());
                                    dtactualizar.SelectCommand.Parameters.AddWithValue("cantidad", Math.Round(decimal.Parse(dtDetalleRemision.Rows[i]["Cantidad"].ToString()), 3));
                                    dtactualizar.SelectCommand.ExecuteNonQuery();
                                    dtactualizar.SelectCommand.Parameters.Clear();
                                }
                                //la referencia es compuesta
                                else
                                {
                                    // A compound without inventory handling is charged on its own
                                    // stock row, just like a plain reference.
                                    if (Boolean.Parse(dtrevisar.Rows[0]["ManejaInventario"].ToString()) == false)
                                    {
                                        qry = @"update SaldosBodega 
                                                                set ventas=ventas+@cantidad
                                                                where idbodega=@idbodega and idreferencia=@idreferencia   AND ISNULL(lote,'')=@lote ; 

                                                                insert into saldosbodega
                                                                select @idbodega as bodega, @mes as mes, @idreferencia as idreferencia, 0 as saldoinicial, 
                                                                @cantidad as ventas, 0 as compras, 0 as entradas, 0 as salidas, 0 as costoponderado,  @lote
                                                                where NOT EXISTS(select * from saldosbodega where idbodega=@idbodega and idreferencia=@idreferencia  AND ISNULL(lote,'')=@lote );";
                                        dtactualizar.SelectCommand.CommandText = qry;
                                        dtactualizar.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                                        dtactualizar.SelectCommand.Parameters.AddWithValue("idbodega", IdBodega);
                                        dtactualizar.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalleRemision.Rows[i]["IdReferencia"].ToString());
                                        dtactualizar.SelectCommand.Parameters.AddWithValue("lote", dtDetalleRemision.Rows[i]["lote"].ToString());
                                        dtactualizar.SelectCommand.Parameters.AddWithValue("cantidad", Math.Round(decimal.Parse(dtDetalleRemision.Rows[i]["Cantidad"].ToString()), 3));
                                        dtactualizar.SelectCommand.ExecuteNonQuery();
                                        dtactualizar.SelectCommand.Parameters.Clear();
                                    }
                                    else
                                    {
                                        // Components are charged with line quantity times
                                        // component quantity, each under its own lot. For example,
                                        // 2 units of a compound using 1.5 of a component add 3.000
                                        // to that component's ventas.
                                        dtsaldos = clsProduccionCompuestos.SeleccionarReferenciaCompuesto(dtDetalleRemision.Rows[i]["IdReferencia"].ToString(), IdBodega, dtactualizar);
                                        for (int p = 0; p < dtsaldos.Rows.Count; p++)
                                        {
                                            if (clsReferencias.EsProducto(dtsaldos.Rows[p]["IdReferencia"].ToString(), dtactualizar) == true)
                                            {
                                                qry = @"update SaldosBodega 
                                                                set ventas=ventas+@cantidad
                                                                where idbodega=@idbodega and idreferencia=@idreferencia  AND ISNULL(lote,'')=@lote ;

                                                                insert into saldosbodega
                                                                select @idbodega as bodega, @mes as mes, @idreferencia as idreferencia, 0 as saldoinicial, 
                                                                @cantidad as ventas, 0 as compras, 0 as entradas, 0 as salidas, 0 as costoponderado,  @lote
                                                                where NOT EXISTS(select * from saldosbodega where idbodega=@idbodega and idreferencia=@idreferencia  AND ISNULL(lote,'')=@lote );";
                                                dtactualizar.SelectCommand.CommandText = qry;
                                                dtactualizar.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                                                dtactualizar.SelectCommand.Parameters.AddWithValue("idbodega", IdBodega);
                                                dtactualizar.SelectCommand.Parameters.AddWithValue("idreferencia", dtsaldos.Rows[p]["IdReferencia"].ToString());
                                                dtactualizar.SelectCommand.Parameters.AddWithValue("lote", dtsaldos.Rows[p]["lote"].ToString());
                                                dtactualizar.SelectCommand.Parameters.AddWithValue("cantidad", Math.Round(decimal.Parse(dtDetalleRemision.Rows[i]["Cantidad"].ToString()) * decimal.Parse(dtsaldos.Rows[p]["Cantidad"].ToString()), 3));
                                                dtactualizar.SelectCommand.ExecuteNonQuery();
                                                dtactualizar.SelectCommand.Parameters.Clear();
                                            }
                                        }
                                    }
                                }
                            }
                        }


                        //ACTUALIZAR PROGRAMACIÓN DE ENTREGAS
                        if (string.IsNullOrEmpty(dtDetalleRemision.Rows[i]["pedido"].ToString()) == false)
                        {
                            // Adds the line quantity to salidas of the matching order balance row
                            // for the current month. If no such row exists, nothing is updated and
                            // no row is created.
                            qry = @"update saldosPedidos
	                                                       set salidas=salidas+@cantidad
	                                                       where mes=@mes
                                                            AND ID=@id
		                                                    AND numero=@numeropedido                                                        
		                                                    AND referencia=@referencia ";
                            dtactualizar.SelectCommand.CommandText = qry;
                            dtactualizar.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                            dtactualizar.SelectCommand.Parameters.AddWithValue("id", dtDetalleRemision.Rows[i]["idfuente"].ToString());
                            dtactualizar.SelectCommand.Parameters.AddWithValue("numeropedido", dtDetalleRemision.Rows[i]["pedido"].ToString());
                            dtactualizar.SelectCommand.Parameters.AddWithValue("referencia", dtDetalleRemision.Rows[i]["IdReferencia"].ToString());
                            dtactualizar.SelectCommand.Parameters.AddWithValue("cantidad", decimal.Parse(dtDetalleRemision.Rows[i]["Cantidad"].ToString()));
                            dtactualizar.SelectCommand.ExecuteNonQuery();
                            dtactualizar.SelectCommand.Parameters.Clear();
                        }

                        // A new remission balance row for each charged line, keyed by the line ID
                        // so a later edit's reversal can find it; entradas and salidas start at
                        // zero.
                        qry = @"insert into saldosremisiones(ID, numero, mes, referencia, cantidad, entradas, salidas, saldoinicial)
                                                       values(@ID, @numero, @mes, @referencia, @cantidad, @entradas, @salidas, @saldoinicial)";
                        dtactualizar.SelectCommand.CommandText = qry;
                        dtactualizar.SelectCommand.Parameters.AddWithValue("ID", l_strIDRef);
                        dtactualizar.SelectCommand.Parameters.AddWithValue("numero", Numero);
                        dtactualizar.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                        dtactualizar.SelectCommand.Parameters.AddWithValue("referencia", dtDetalleRemision.Rows[i]["IdReferencia"].ToString());
                        dtactualizar.SelectCommand.Parameters.AddWithValue("cantidad", decimal.Parse(dtDetalleRemision.Rows[i]["Cantidad"].ToString(), System.Globalization.NumberStyles.Float));
                        dtactualizar.SelectCommand.Parameters.AddWithValue("entradas", 0);
                        dtactualizar.SelectCommand.Parameters.AddWithValue("salidas", 0);
                        dtactualizar.SelectCommand.Parameters.AddWithValue("saldoinicial", false);
                        dtactualizar.SelectCommand.ExecuteNonQuery();
                        dtactualizar.SelectCommand.Parameters.Clear();

                    }
                }

                // Only this commit makes the number, header, lines and balances permanent; any
                // exception before it lands in the catch.
                transaccionregistrar.Commit();
                // For a new remission this is the generated number with its prefix, which the
                // caller learns only from here.
                strerror = Numero;
                return true;
            }
            catch (Exception ex)
            {
                // Rollback undoes every statement run on the transaction. If the failure came
                // before BeginTransaction, there is nothing to roll back.
                if (transaccionregistrar != null) transaccionregistrar.Rollback();
                strerror = ex.Message;
                return false;
            }
            finally
            {
                // Cleanup runs on both paths, and the connection is closed only if it actually
                // reached the Open state.
                if (miconexionsql.State == System.Data.ConnectionState.Open) miconexionsql.Close();
                miconexionsql.Dispose();
                dtactualizar.Dispose();
                if (transaccionregistrar != null) transaccionregistrar.Dispose();
                dtrevisar.Dispose();
                dtFacturaAsociada.Dispose();
                dtNoresidible.Dispose();
                dtconf.Dispose();
                dtsaldos.Dispose();
            }
        }
        /// <summary>
        /// Builds a line ID from the remission number, the row index padded to five digits and the
        /// first four hex characters of a new GUID. For example, "RM1050" and row 3 give
        /// "RM1050_00003_" followed by four hex digits. The GUID part makes a repeat unlikely when
        /// the same row index is reused on a later save.
        /// </summary>
        private static string GenerarID(string Numero, int fila)
        {
            return Numero + "_" + fila.ToString().PadLeft(5, '0') + "_" + Guid.NewGuid().ToString("N").Substring(0, 4);
        }
    }
}
