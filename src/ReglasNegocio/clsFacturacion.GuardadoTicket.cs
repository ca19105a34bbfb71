/*
 * Saves a point-of-sale ticket in one SQL transaction that is committed only at the end. The
 * header goes to Ticket1, each priced line to Ticket2, print copies of the lines to
 * facturasreferenciasimprimir, and an optional linked order in Ticket3 is flagged. Control runs in
 * a fixed order: open the connection, take a number from clsConsecutivos if none is given, run two
 * guard checks and look up the cash-register opening. It then upserts the header and, unless the
 * ticket is annulled, runs a per-line loop that upserts each line and queues its print rows. Every
 * step shares one SqlDataAdapter whose SelectCommand carries the open connection and transaction.
 * That adapter is passed to each helper call and reused for every statement here, which is why
 * parameters are cleared after each execution. On any exception the catch rolls back and rethrows
 * with the running command's text, and the finally block closes the connection and disposes the
 * tables, including the caller's detail table.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using SELRAZO.AccesoDatos;
using Newtonsoft.Json;
using System.ServiceModel.Description;
using System.Net.Http;

namespace SELRAZO.ReglasNegocio
{
    partial class clsFacturacion
    {
        /// <summary>
        /// Saves a ticket header and its line items in one transaction and returns the final ticket
        /// number. An empty Numero takes a new number from the ticket sequence. A given Numero
        /// updates that ticket if it exists and inserts it if not. Any exception rolls back every
        /// step, including the sequence increment. After the call dtDetalleFactura is disposed and
        /// its ID column may hold newly generated values.
        /// </summary>
        public static string GuardarTicket(string Numero, string Cotizacion, bool Anulado, string IdBodega,
            string CentroCosto, string Nit, string paranombrecliente, string Vendedor,
            decimal Descuento, decimal Cortesia, string Observaciones, string IdCaja,
            System.Data.DataTable dtDetalleFactura, DateTime FechaVencimiento, DateTime Fecha,
            DateTime FechaCreacion, string placa, decimal Flete, string IdUsuario, string idsede,
            decimal paraPorcentajePropina,
            bool paraTrasmitido,
            decimal paratotalitems,
            decimal parasubtotal,
            decimal paravalordescuento,
            decimal paravaloriva,
            decimal paravalorimpoconsumo,
            decimal paratotal,
            decimal paratotalanticipo,
            string paraidimpuesto,
            decimal paraporcretefuente,
            decimal pararetefuente,
            decimal parareteiva,
            decimal parareteica,
            string paratipoempresa,
            string paratipocliente,
            bool paracalculareteiva,
            bool paracalculareteica,
            int paracantidadclientes,
            decimal paravalorpropina,
            string paratipopedido, string paravale,
            string numrappi, string pidformapago,
            bool prescatada,
            decimal ptotalipc,
            decimal ptotal_icui,
            decimal ptotal_ibua,
            string pidestudiante
        )
        {
            // Records how the ticket number was obtained: 1 when this call drew it from the
            // sequence, 2 when the caller supplied it. The numbering branch always sets one of the
            // two before the value is read, and the value is never returned or stored.
            int resultado = 0;
            // Created empty and outside the try, so the finally block can always close and dispose
            // it, even when reading the connection string throws before Open is reached.
            SqlConnection miConexionSQL = new SqlConnection();
            // Stays null until BeginTransaction succeeds. The catch and finally blocks use the
            // null-conditional operator on it, so a failure while opening the connection does not
            // become a NullReferenceException that hides the real error.
            SqlTransaction miTransaccionSQL = null;
            // Serves only as a holder for the shared SelectCommand; nothing in this method calls
            // Fill on it. It is declared before the try so the catch can read the current command
            // text and the finally can dispose it.
            SqlDataAdapter miAdaptadorSQL = new SqlDataAdapter();
            // Receives the duplicate-number lookup. It starts as an empty table so the finally
            // block can dispose it even when a caller-supplied number skips that lookup.
            DataTable dt = new DataTable();
            DataTable dtDetalles = new DataTable();
            // Reassigned with the reference-type lookup for each detail line. The empty starting
            // table keeps the final Dispose call valid when the loop never runs, for example on an
            // annulled save or an empty detail table.
            DataTable tipoReferencia = new DataTable();
            // Everything from reading the configuration to the commit sits in this try. Any
            // failure, including a parse error in a single detail cell, therefore leaves the
            // database as it was before the call.
            try
            {
                // The "globalConexion" entry must exist in the configuration file; if it does not,
                // this line throws before a transaction exists.
                miConexionSQL.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                // The connection must be open before BeginTransaction can be called. Opening it
                // first also means a bad connection string or an unreachable server fails before
                // any work starts.
                miConexionSQL.Open();
                // Statements run through the shared command below are tied to this transaction and
                // become visible to other connections only at the commit near the end.
                miTransaccionSQL = miConexionSQL.BeginTransaction();

                // One command object is reused for every statement on the connection and
                // transaction. Every statement must therefore clear its parameters afterwards, or
                // the next statement would fail on a duplicated parameter name.
                miAdaptadorSQL.SelectCommand = new SqlCommand();
                // Binds the shared command to the connection opened above. Every later statement
                // in this method runs through this one command object.
                miAdaptadorSQL.SelectCommand.Connection = miConexionSQL;
                // SqlClient refuses to run a command on a connection with a pending local
                // transaction unless the command's Transaction property is set, so this assignment
                // must happen before the first ExecuteNonQuery.
                miAdaptadorSQL.SelectCommand.Transaction = miTransaccionSQL;
                // Filled only when a number is generated. With a caller-supplied Numero it stays
                // empty and the number is used as given.
                string Prefijo = "";

                // Tickets saved here are always stored with contingencia set to false.
                bool Contingencia = false;
                // Stays empty for a caller-supplied Numero, and that empty string is what the
                // INSERT branch stores as IdConsecutivo when such a ticket is new. Numero itself
                // must not be null, because the Trim call below would throw. A Numero made only of
                // spaces counts as empty and takes a new number.
                string idConsecutivo = "";

                // SELECCIONAR EL ID DEL CONSECUTIVO
                if (Numero.Trim() == "")
                {
                    // An empty id means no ticket sequence is configured, and the save stops
                    // before anything is written.
                    idConsecutivo = clsConsecutivos.SeleccionarIdConsecutivoEspera(miAdaptadorSQL);

                    // The exception is thrown inside the try, so the catch still rolls back the
                    // transaction and appends the current command text to this message.
                    if (idConsecutivo == "")
                        throw new System.Exception(string.Format("Señor usuario no se a definido el consecutivo para los tickets, por favor comuníquese con el administrador del sistema!"));

                    // The value read here, before AumentarConsecutivo runs, is the one this ticket
                    // receives, not whatever the sequence holds after the increment below.
                    Numero = clsConsecutivos.SeleccionarConsecutivo(idConsecutivo, miAdaptadorSQL);
                    // Read for the same sequence id. An empty prefix leaves the ticket number as
                    // the bare sequence value, for example "105".
                    Prefijo = clsConsecutivos.SeleccionarPrefijo(idConsecutivo, miAdaptadorSQL);

                    // The sequence is advanced inside the same transaction, so a failure later in
                    // this method rolls the increment back and the number is not skipped.
                    clsConsecutivos.AumentarConsecutivo(idConsecutivo, Numero, Prefijo, miAdaptadorSQL);
                    // The stored ticket number is the prefix followed by the sequence value. For
                    // example, prefix "T" and value "105" give "T105", and that combined value is
                    // what the duplicate check, the header and the lines use.
                    Numero = Prefijo + Numero;

                    // Marks the number as generated, so the duplicate check below runs for it.
                    resultado = 1;
                }
                else
                    resultado = 2;

                // resultado is 1 only when this call produced the number, so only a freshly
                // generated number is checked for an existing ticket. A caller-supplied number is
                // expected to exist already and is updated by the upsert below.
                if (resultado != 2)
                {
                    // Looks up the combined number through the shared adapter, inside the open
                    // transaction, before anything is written for this ticket.
                    dt = SeleccionarTicket(Numero, miAdaptadorSQL);
                    // A matching row means the sequence has fallen behind tickets already stored.
                    // Without this check, the header upsert below would merge this sale into that
                    // existing ticket instead of creating a new one.
                    if (dt.Rows.Count > 0)
                    {
                        // The rollback in the catch also undoes AumentarConsecutivo, so the
                        // sequence is left at the value that collided.
                        throw new System.Exception(string.Format("Ya existe un registro con el nuevo consecutivo generado por el sistema. Numero: {0}, por favor comuníquese con el administrador del sistema!", Numero));
                    }
                }

                // This runs for both generated and supplied numbers, so an already-invoiced ticket
                // can never be overwritten through this method.
                if (PedidoFacturado(Numero, miAdaptadorSQL))
                    throw new System.Exception(string.Format("El ticket {0} ya fue facturado, por favor comuníquese con el administrador del sistema!", Numero));

                // miQuery is reassigned before every statement. The shared command only picks it
                // up when CommandText is set from it.
                string miQuery = "";

                // CONSULTAR EL ID DE LA CAJA DE APERTURA
                string idCajaApertura = clsCajas.ConsultarIdCajaApertura(IdUsuario, IdCaja, miAdaptadorSQL);

                // Upsert keyed on numero. The UPDATE branch leaves FechaCreacion, IdUsuario,
                // IdConsecutivo, cantidadclientes, contingencia and facturado untouched, so those
                // keep their first-insert values when a ticket is saved again. A new column must
                // be added to both branches if it should change on every save.
                miQuery = @"
                                IF EXISTS(SELECT Numero FROM Ticket1 WHERE numero = @numero)  
                                    UPDATE Ticket1
                                    SET Anulado = @anulado,
                                        IdBodega = @idbodega,
                                        Nit = @nit,
                                        idsede = @idsede,
                                        IdCaja = @idcaja,
                                        Vendedor = @vendedor,
                                        Descuento = @descuento,
                                        Observaciones = @observaciones,                                                    
                                        FechaVencimiento = @fechavencimiento,
                                        Fecha = @fecha,                                                    
                                        placa = @placa,  
                                        IdCentroCosto = @idCentroCosto,
                                        Cortesia = @cortesia,
                                        Cotizacion = @cotizacion, 
                                        Flete = @flete,                                                    
                                        propina = @propina,
                                        numerocajaapertura = @numerocajaapertura,
                                        Transmitido = @transmitido,
                                        totalitems = @totalitems,
                                        subtotal = @subtotal,
                                        valordescuento = @valordescuento,
                                        valoriva = @valoriva,
                                        valorimpoconsumo = @valorimpoconsumo,
                                        total = @total,
                                        totalanticipo = @totalanticipo,
                                        idimpuesto = @idimpuesto,
                                        porcretefuente = @porcretefuente,
                                        retefuente = @retefuente,
                                        reteiva = @reteiva,
                                        reteica = @reteica,
                                        tipoempresa = @tipoempresa, 
                                        tipocliente = @tipocliente,
                                        calculareteiva = @calculareteiva,
                                        calculareteica = @calculareteica,
                                        valorpropina = @valorpropina, 
                                        tipopedido = @tipopedido, 
                                        vale = @vale, 
                                        idformapago = @idformapago, 
                                        rescatada = @rescatada,
                                        totalipc = @totalipc,
                                        total_icui = @total_icui, 
                                        total_ibua = @total_ibua
                                    WHERE numero = @numero 
                                 
                                ELSE 
                                    INSERT INTO Ticket1(Numero, Anulado, IdBodega, Nit, idsede, Vendedor, Descuento, FechaCreacion, Observaciones, IdUsuario, FechaVencimiento, Fecha, IdCaja, placa, IdCentroCosto, Cortesia, Cotizacion, IdConsecutivo, Flete, propina, Transmitido, numerocajaapertura, totalitems, subtotal, valordescuento, valoriva, valorimpoconsumo, total, totalanticipo, idimpuesto, porcretefuente, retefuente, reteiva, reteica, tipoempresa, tipocliente, calculareteiva, calculareteica, cantidadclientes, valorpropina, contingencia, tipopedido, vale, facturado, idformapago, rescatada, totalipc, total_icui, total_ibua)
                                    VALUES(@numero, @anulado, @idbodega, @nit, @idsede, @vendedor, @descuento, @fechacreacion, @observaciones, @idusuario, @fechavencimiento, @fecha, @idcaja, @placa, @idCentroCosto, @cortesia, @cotizacion, @idconsecutivo, @flete, @propina, @transmitido, @numerocajaapertura, @totalitems, @subtotal, @valordescuento, @valoriva, @valorimpoconsumo, @total, @totalanticipo, @idimpuesto, @porcretefuente, @retefuente, @reteiva, @reteica, @tipoempresa, @tipocliente, @calculareteiva, @calculareteica, @cantidadclientes, @valorpropina, @contingencia, @tipopedido, @vale, @facturado, @idformapago, @rescatada, @totalipc, @total_icui, @total_ibua)
                                 ";

                // The IF/ELSE batch runs as a single command, so exactly one branch executes per
                // save. Both branches draw on the same parameter set added below, and the UPDATE
                // branch simply ignores the ones it does not name.
                miAdaptadorSQL.SelectCommand.CommandText = miQuery;
                // Parameter names are given without "@"; SqlClient adds the prefix when matching
                // them to the placeholders in the query.
                miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("numero", Numero);
                // Each string argument here must be non-null. A parameter whose Value is null,
                // rather than DBNull.Value, is not sent at all, and SQL Server then reports it as
                // missing, which fails and rolls back the save. AddWithValue infers the SQL type
                // from the .NET value, so this bool goes as bit.
                miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("anulado", Anulado);
                // The header warehouse is also the fallback for any detail line whose own idbodega
                // cell is empty.
                miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("idbodega", IdBodega);
                // Nit is rewritten on every save, so saving an existing ticket again can assign it
                // to a different customer.
                miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("nit", Nit);
                miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("idsede", idsede);
                // Vendedor is the header seller. Each line carries its own idvendedor from the
                // detail table, and this value does not fill it in.
                miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("vendedor", Vendedor);
                miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("descuento", Descuento);
                // Observaciones overwrites the stored text on every save, and an empty string
                // clears it.
                miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("observaciones", Observaciones);
                // IdUsuario reaches only the INSERT branch, so the user recorded is the one who
                // first saved the ticket. The same value has already been used above to find the
                // cash-register opening.
                miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("idusuario", IdUsuario);
                // IdCaja is rewritten on every save, while the opening found from it goes into
                // numerocajaapertura below.
                miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("idcaja", IdCaja);
                // placa is stored on the header and, further down, is also sent as @idmesa to
                // choose the dining-room printer.
                miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("placa", placa);
                // Used only by the INSERT branch, so later saves keep the first creation time.
                miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("fechacreacion", FechaCreacion);
                // FechaVencimiento and Fecha are rewritten on every save, unlike FechaCreacion.
                miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("fechavencimiento", FechaVencimiento);
                miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("fecha", Fecha);

                // The caller's CentroCosto value feeds the IdCentroCosto column in both branches.
                miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("IdCentroCosto", CentroCosto);
                miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("cortesia", Cortesia);
                miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("cotizacion", Cotizacion);

                // Empty when the caller supplied Numero. The UPDATE branch ignores this parameter,
                // so a stored sequence id is never overwritten by a later save.
                miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("idconsecutivo", idConsecutivo);

                miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("flete", Flete);
                miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("propina", paraPorcentajePropina);
                // paraTrasmitido is written as given in both branches, so saving a ticket again
                // can set the transmitted flag back to false.
                miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("transmitido", paraTrasmitido);

                // Ties the ticket to the cash-register opening found for this user and register.
                miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("numerocajaapertura", idCajaApertura);
                // From here to calculareteica, the totals, taxes and withholdings are stored
                // exactly as the caller computed them. Nothing in this method checks that
                // subtotal, discount, taxes and total agree with the detail lines.
                miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("totalitems", paratotalitems);
                miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("subtotal", parasubtotal);
                miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("valordescuento", paravalordescuento);
                miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("valoriva", paravaloriva);
                miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("valorimpoconsumo", paravalorimpoconsumo);
                miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("total", paratotal);
                miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("totalanticipo", paratotalanticipo);
                // idimpuesto is passed as a string, unlike the decimal amounts around it.
                miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("idimpuesto", paraidimpuesto);
                miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("porcretefuente", paraporcretefuente);
                miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("retefuente", pararetefuente);
                miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("reteiva", parareteiva);
                miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("reteica", parareteica);
                miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("tipoempresa", paratipoempresa);
                miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("tipocliente", paratipocliente);
                miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("calculareteiva", paracalculareteiva);
                miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("calculareteica", paracalculareteica);
                // Only the INSERT branch uses cantidadclientes, so a guest count changed on a
                // later save is not stored.
                miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("cantidadclientes", paracantidadclientes);
                miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("valorpropina", paravalorpropina);
                // Also used only by the INSERT branch, so an existing ticket keeps whatever
                // contingencia value it was created with.
                miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("contingencia", Contingencia);
                miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("tipopedido", paratipopedido);
                miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("vale", paravale);
                // A new ticket is always inserted as not invoiced. The UPDATE branch never resets
                // this flag.
                miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("facturado", false);
                // idformapago is rewritten on every save, so the latest value passed replaces the
                // earlier one.
                miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("idformapago", pidformapago);
                miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("rescatada", prescatada);
                // The three header totals correspond to the per-line ipc, imp_icui and imp_ibua
                // values written for each detail row below. They are taken from the caller, not
                // summed here.
                miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("totalipc", ptotalipc);
                miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("total_icui", ptotal_icui);
                miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("total_ibua", ptotal_ibua);
                miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("idestudiante", pidestudiante);
                // The affected-row count is ignored, since either branch normally touches one row.
                // A failure here rolls back the sequence increment as well.
                miAdaptadorSQL.SelectCommand.ExecuteNonQuery();
                // Cleared so the next statement can reuse names such as "numero".
                miAdaptadorSQL.SelectCommand.Parameters.Clear();

                // An annulled save rewrites only the header. The existing detail rows and print
                // queue rows stay as they are.
                if (!Anulado) // CUANDO SE ANULA NO SE BORRA EL DETALLE
                {
                    // BORRAR TODOS LSO FACTURASREFERENCIASIMPRIMIR DEL NUMERO
                    miQuery = string.Format("DELETE FROM facturasreferenciasimprimir WHERE numero=@numero");
                    // Every print row for the ticket is removed, so the loop below can rebuild the
                    // queue from the current lines. Ticket2 rows are never deleted in this method,
                    // so a line dropped from the detail table keeps its stored row.
                    miAdaptadorSQL.SelectCommand.CommandText = miQuery;
                    miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("numero", Numero);
                    // A line whose reference-type lookup returns nothing ends up with no print row
                    // at all once this delete has run.
                    miAdaptadorSQL.SelectCommand.ExecuteNonQuery();
                    miAdaptadorSQL.SelectCommand.Parameters.Clear();
                }
                // Holds the current line's id. Every line that gets processed sets it before use,
                // so no value carries over from one line to the next.
                string ID = "";
                // Annulled saves skip the whole loop, so no line is validated, upserted or queued
                // for printing, and a null detail table is never read.
                if (!Anulado)
                {
                    // The row index f also feeds GenerarID, so generated ids depend on each row's
                    // position in the table. An empty table saves only the header and leaves the
                    // print queue empty.
                    for (int f = 0; f < dtDetalleFactura.Rows.Count; f++)
                    {
                        // A line value of zero is accepted and only a negative value is rejected.
                        // Quantity must be strictly positive. decimal.Parse uses the current
                        // culture and throws on an empty or non-numeric cell, which aborts the
                        // whole save.
                        if (decimal.Parse(dtDetalleFactura.Rows[f]["Valor"].ToString()) < 0)
                            throw new System.Exception(string.Format("No se puede guardar el documento porque tiene registros con valor en cero, por favor verifique!"));

                        // The same Cantidad cell is read again below: rounded to three decimals
                        // for Ticket2 and as raw text for the print queue. A quantity of 0 or -1
                        // stops the save here.
                        if (decimal.Parse(dtDetalleFactura.Rows[f]["Cantidad"].ToString()) <= 0)
                            throw new System.Exception(string.Format("No se puede guardar el documento porque tiene registros con valor en cero, por favor verifique!"));

                        // Lines whose reference returns no type row are skipped entirely. They get
                        // no detail row and no print row, and the method raises no error for them.
                        tipoReferencia = clsReferencias.SeleccionarTipoRefer(dtDetalleFactura.Rows[f]["IdReferencia"].ToString(), miAdaptadorSQL);

                        // An empty result from SeleccionarTipoRefer is the only case that skips a
                        // line. The returned type row is not read any further.
                        if (tipoReferencia.Rows.Count == 0)
                        {
                        }
                        else
                        {
                            // Lines with no ID get one generated from the ticket number and row
                            // index, and it is written back into the table. IDs beginning with "_"
                            // are replaced the same way, so only IDs without that leading
                            // underscore are reused as they are.
                            if (dtDetalleFactura.Rows[f]["ID"].ToString() == "")
                            {
                                // The caller's row is updated so it holds the same id that is
                                // stored in Ticket2 for this line.
                                ID = GenerarID(Numero, f);
                                dtDetalleFactura.Rows[f]["ID"] = ID;
                            }
                            else
                            {
                                // Substring(0, 1) cannot fail here because the empty-string case
                                // is handled in the branch above.
                                if (dtDetalleFactura.Rows[f]["ID"].ToString().Substring(0, 1) == "_")
                                {
                                    // Uses the same regeneration as an empty id, keyed on this
                                    // ticket's number and the row index.
                                    ID = GenerarID(Numero, f);
                                    dtDetalleFactura.Rows[f]["ID"] = ID;
                                }
                                else
                                    ID = dtDetalleFactura.Rows[f]["ID"].ToString();
                            }

                            // Upsert of one line keyed on (numero, ID). If the ID already belongs
                            // to another ticket, the inserted row gets a new ID made of the ticket
                            // number, an underscore and a GUID, so lines from two tickets never
                            // share an ID. That replacement is read back into the C# variable ID
                            // and into the table, and is the one written to the print queue.
                            miQuery = string.Format(@"
                                                IF EXISTS (
                                                    SELECT 1 
                                                    FROM Ticket2 
                                                    WHERE numero = @numero 
                                                      AND ID = @id
                                                )
                                                BEGIN
                                                    UPDATE Ticket2
                                                    SET 
                                                        IdReferencia = @idreferencia,
                                                        Descripcion = @descripcion,
                                                        Cantidad = @cantidad,
                                                        Valor = @valor,
                                                        Descuento = @descuento,
                                                        IVA = @iva,
                                                        remision = @remision,
                                                        pedido = @pedido,
                                                        idfuente = @idfuente,
                                                        oculto = @oculto,
                                                        impoconsumo = @impoconsumo,
                                                        imprimir = @imprimir,
                                                        tipo = @tipo,
                                                        idregistro = @idregistro,
                                                        comandaenviada = @comandaenviada,
                                                        fechaenviocomanda = @fechaenviocomanda,
                                                        numordenservicio = @numordenservicio,
                                                        idvendedor = @idvendedor,
                                                        idbodega = @idbodega,
                                                        costo = @costo,
                                                        lote = @lote,
                                                        ipc = @ipc,
                                                        imp_icui = @imp_icui,
                                                        imp_ibua = @imp_ibua
                                                    WHERE numero = @numero 
                                                      AND ID = @id
                                                END
                                                ELSE
                                                BEGIN
                                                    -- Verificar si existe algún registro con el mismo ID pero diferente número
                                                    IF EXISTS (SELECT 1 FROM Ticket2 WHERE ID = @id AND numero != @numero)
                                                    BEGIN
                                                        SET @id = @numero + '_' + CAST(NEWID() AS VARCHAR(36))
                                                    END

                                                    INSERT INTO Ticket2 (
                                                        ID, Numero, IdReferencia, Descripcion, Cantidad, 
                                                        Valor, IVA, Descuento, Anulado, remision, 
                                                        pedido, idfuente, numordenservicio, oculto, 
                                                        impoconsumo, imprimir, estado, tipo, idregistro, 
                                                        comandaenviada, fechaenviocomanda, idvendedor, 
                                                        costo, idbodega, lote, ipc, imp_icui, imp_ibua
                                                    )
                                                    VALUES (
                                                        @id, @numero, @idreferencia, @descripcion, @cantidad,
                                                        @valor, @iva, @descuento, @anulado, @remision,
                                                        @pedido, @idfuente, @numordenservicio, @oculto,
                                                        @impoconsumo, @imprimir, @estado, @tipo, @idregistro,
                                                        @comandaenviada, @fechaenviocomanda, @idvendedor,
                                                        @costo, @idbodega, @lote, @ipc, @imp_icui, @imp_ibua
                                                    )
                                                END");

                            // The upsert reuses the shared command. Parameters from the
                            // print-queue delete or the previous line have already been cleared,
                            // so each name is added only once.
                            miAdaptadorSQL.SelectCommand.CommandText = miQuery;
                            // AddWithValue returns the parameter it creates. It is kept in parId
                            // so its value can be read back after the statement runs.
                            SqlParameter parId = miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("id", ID);
                            // InputOutput lets the SET @id in the ELSE branch flow back to .NET.
                            // With a plain input parameter, the replacement id would stay on the
                            // server.
                            parId.Direction = ParameterDirection.InputOutput;
                            // Size -1 means maximum length, so the returned id is not cut to the
                            // length of the value sent. For Numero "T105" the replacement is 4 + 1
                            // + 36 = 41 characters, which can be longer than the id passed in.
                            parId.Size = -1;
                            // Numero is the combined prefix and sequence value, so Ticket2 rows
                            // match the header key exactly.
                            miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("numero", Numero);
                            // IdReferencia and Descripcion are passed as raw cell objects, so a
                            // DBNull cell is sent as SQL NULL rather than an empty string.
                            miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalleFactura.Rows[f]["IdReferencia"]);
                            miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("descripcion", dtDetalleFactura.Rows[f]["Descripcion"]);
                            // Quantity is kept to three decimals and value to two, using
                            // Math.Round's default midpoint-to-even rule. For example, 1.2345
                            // becomes 1.234 and 10.005 becomes 10.00.
                            miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("cantidad", Math.Round(decimal.Parse(dtDetalleFactura.Rows[f]["Cantidad"].ToString()), 3));
                            miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("valor", Math.Round(decimal.Parse(dtDetalleFactura.Rows[f]["Valor"].ToString()), 2));
                            // IVA and Descuento are passed as text. Their conversion to the column
                            // type therefore happens on the server by its own rules, not by the
                            // .NET culture that decimal.Parse uses above.
                            miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("iva", dtDetalleFactura.Rows[f]["IVA"].ToString());
                            miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("descuento", dtDetalleFactura.Rows[f]["Descuento"].ToString());
                            // Lines are always inserted as not annulled. The UPDATE branch touches
                            // neither Anulado nor estado, so existing lines keep their stored
                            // values for both.
                            miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("anulado", false);
                            // remision, pedido, idfuente and numordenservicio are always sent as
                            // empty strings. The UPDATE branch sets them too, so saving a line
                            // again clears any value they held.
                            miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("remision", "");
                            miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("pedido", "");
                            miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("idfuente", "");
                            miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("numordenservicio", "");
                            // oculto goes as the cell's text, for example "True". The same cell is
                            // parsed again as a bool after the upsert to choose the print branch.
                            miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("oculto", dtDetalleFactura.Rows[f]["oculto"].ToString());
                            // An empty cell, which is also what DBNull turns into via ToString(),
                            // is stored as 0 instead of NULL.
                            miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("impoconsumo", dtDetalleFactura.Rows[f]["impoconsumo"].ToString() == "" ? "0" : dtDetalleFactura.Rows[f]["impoconsumo"]);
                            // imprimir and comandaenviada default to false when the cell is empty.
                            miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("imprimir", dtDetalleFactura.Rows[f]["imprimir"].ToString() == "" ? (object)false : dtDetalleFactura.Rows[f]["imprimir"]);
                            miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("comandaenviada", dtDetalleFactura.Rows[f]["comandaenviada"].ToString() == "" ? (object)false : dtDetalleFactura.Rows[f]["comandaenviada"]);
                            // estado reaches only the INSERT branch, so a line keeps its first
                            // state on later saves.
                            miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("estado", dtDetalleFactura.Rows[f]["estado"].ToString());
                            miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("tipo", dtDetalleFactura.Rows[f]["tipo"].ToString());
                            // idregistro is also copied into every print row for this line.
                            miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("idregistro", dtDetalleFactura.Rows[f]["idregistro"].ToString());
                            // Passed as the raw cell object, so a DBNull send date reaches the
                            // database as NULL.
                            miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("fechaenviocomanda", dtDetalleFactura.Rows[f]["fechaenviocomanda"]);
                            miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("idvendedor", dtDetalleFactura.Rows[f]["idvendedor"]);
                            // Unlike ipc, icui and ibua, an empty costo cell has no default, so
                            // decimal.Parse throws and aborts the save. A value such as 1234.567
                            // is stored as 1234.57.
                            miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("costo", Math.Round(decimal.Parse(dtDetalleFactura.Rows[f]["costo"].ToString()), 2));
                            // A line without its own warehouse inherits the header IdBodega.
                            miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("idbodega", dtDetalleFactura.Rows[f]["idbodega"].ToString() == "" ? IdBodega : dtDetalleFactura.Rows[f]["idbodega"].ToString());
                            // Empty tax cells parse as 0 before rounding to two decimals. The icui
                            // and ibua columns feed the imp_icui and imp_ibua parameters.
                            miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("ipc", Math.Round(decimal.Parse(dtDetalleFactura.Rows[f]["ipc"].ToString() == "" ? "0" : dtDetalleFactura.Rows[f]["ipc"].ToString()), 2));
                            // Midpoint values round to even here as well: 0.125 becomes 0.12 and
                            // 0.135 becomes 0.14.
                            miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("imp_icui", Math.Round(decimal.Parse(dtDetalleFactura.Rows[f]["icui"].ToString() == "" ? "0" : dtDetalleFactura.Rows[f]["icui"].ToString()), 2));
                            miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("imp_ibua", Math.Round(decimal.Parse(dtDetalleFactura.Rows[f]["ibua"].ToString() == "" ? "0" : dtDetalleFactura.Rows[f]["ibua"].ToString()), 2));
                            // The lote column is optional in the incoming table; when it is absent
                            // an empty string is stored.
                            if (dtDetalleFactura.Columns.Contains("lote"))
                                miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("lote", dtDetalleFactura.Rows[f]["lote"].ToString());
                            else
                                miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("lote", "");

                            // Runs the line upsert. Afterwards, parId.Value holds either the id
                            // that was sent or the replacement set by the ELSE branch.
                            miAdaptadorSQL.SelectCommand.ExecuteNonQuery();
                            // The id only changes when the ELSE branch found the same ID under
                            // another ticket number. The null and DBNull checks keep an empty
                            // output from overwriting the local id.
                            if (parId.Value != null && parId.Value != DBNull.Value && parId.Value.ToString() != ID)
                            {
                                // The replacement must be used from here on, so the print rows
                                // below point at the Ticket2 row that was actually inserted.
                                ID = parId.Value.ToString();
                                // Writes the replacement into the caller's row. A later save that
                                // passes this table again then finds the row by numero and ID and
                                // updates it.
                                dtDetalleFactura.Rows[f]["ID"] = ID;
                            }
                            // Cleared so the print-queue insert can add its own @id and @numero,
                            // which would otherwise repeat names left from the upsert.
                            miAdaptadorSQL.SelectCommand.Parameters.Clear();

                            // An empty oculto cell counts as not hidden. Any other value must
                            // parse as a bool, or the save fails.
                            if (!bool.Parse(dtDetalleFactura.Rows[f]["oculto"].ToString() == "" ? "False" : dtDetalleFactura.Rows[f]["oculto"].ToString()))
                            {
                                // Queues one print row for each of the reference's seven printer
                                // slots that is non-empty. If the reference has
                                // prioridadimpresorasalon = 1, each queued row goes to the printer
                                // of the dining room that holds the table in placa. If that room
                                // has no printer, or the table is not found, the row falls back to
                                // the slot's own printer. With room priority on, a reference with
                                // three filled slots therefore queues three rows to the same room
                                // printer. A reference with no filled slot queues nothing.
                                miQuery = string.Format(@"INSERT INTO facturasreferenciasimprimir(id, numero, idreferencia, descripcion, cantidad, tipo, idregistro, nombreimpresora)
                                                                SELECT @id, @numero, @idreferencia, @descripcion, @cantidad, @tipo, @idregistro, 
                                                                    ISNULL((CASE 
                                                                        WHEN ISNULL(r.prioridadimpresorasalon, 0) = 1 
                                                                        THEN (
                                                                            SELECT TOP 1 NULLIF(s.impresora, '')
                                                                            FROM salones s 
                                                                            INNER JOIN mapamesas mp ON mp.idsalon = s.codigo
                                                                            WHERE mp.tipo = 'mesa' AND mp.codigo = @idmesa
                                                                        )
                                                                        ELSE r.nombreimpresora
                                                                    END), r.nombreimpresora) AS nombreimpresora 
                                                                FROM Referencias r 
                                                                WHERE r.idreferencia = @idreferencia AND r.nombreimpresora <> ''

                                                                UNION ALL

                                                                SELECT @id, @numero, @idreferencia, @descripcion, @cantidad, @tipo, @idregistro, 
                                                                    ISNULL((CASE 
                                                                        WHEN ISNULL(r.prioridadimpresorasalon, 0) = 1 
                                                                        THEN (
                                                                            SELECT TOP 1 NULLIF(s.impresora, '')
                                                                            FROM salones s 
                                                                            INNER JOIN mapamesas mp ON mp.idsalon = s.codigo
                                                                            WHERE mp.tipo = 'mesa' AND mp.codigo = @idmesa
                                                                        )
                                                                        ELSE r.nombreimpresora2
                                                                    END), r.nombreimpresora2) AS nombreimpresora2 
                                                                FROM Referencias r 
                                                                WHERE r.idreferencia = @idreferencia AND r.nombreimpresora2 <> ''

                                                                UNION ALL

                                                                SELECT @id, @numero, @idreferencia, @descripcion, @cantidad, @tipo, @idregistro, 
                                                                    ISNULL((CASE 
                                                                        WHEN ISNULL(r.prioridadimpresorasalon, 0) = 1 
                                                                        THEN (
                                                                            SELECT TOP 1 NULLIF(s.impresora, '')
                                                                            FROM salones s 
                                                                            INNER JOIN mapamesas mp ON mp.idsalon = s.codigo
                                                                            WHERE mp.tipo = 'mesa' AND mp.codigo = @idmesa
                                                                        )
                                                                        ELSE ISNULL(r.nombreimpresora3, '')
                                                                    END), ISNULL(r.nombreimpresora3, '')) AS nombreimpresora3 
                                                                FROM Referencias r 
                                                                WHERE r.idreferencia = @idreferencia AND ISNULL(r.nombreimpresora3, '') <> ''

                                                                UNION ALL

                                                                SELECT @id, @numero, @idreferencia, @descripcion, @cantidad, @tipo, @idregistro, 
                                                                    ISNULL((CASE 
                                                                        WHEN ISNULL(r.prioridadimpresorasalon, 0) = 1 
                                                                        THEN (
                                                                            SELECT TOP 1 NULLIF(s.impresora, '')
                                                                            FROM salones s 
                                                                            INNER JOIN mapamesas mp ON mp.idsalon = s.codigo
                                                                            WHERE mp.tipo = 'mesa' AND mp.codigo = @idmesa
                                                                        )
                                                                        ELSE ISNULL(r.nombreimpresora4, '')
                                                                    END), ISNULL(r.nombreimpresora4, '')) AS nombreimpresora4 
                                                                FROM Referencias r 
                                                                WHERE r.idreferencia = @idreferencia AND ISNULL(r.nombreimpresora4, '') <> ''

                                                                UNION ALL

                                                                SELECT @id, @numero, @idreferencia, @descripcion, @cantidad, @tipo, @idregistro, 
                                                                    ISNULL((CASE 
                                                                        WHEN ISNULL(r.prioridadimpresorasalon, 0) = 1 
                                                                        THEN (
                                                                            SELECT TOP 1 NULLIF(s.impresora, '')
                                                                            FROM salones s 
                                                                            INNER JOIN mapamesas mp ON mp.idsalon = s.codigo
                                                                            WHERE mp.tipo = 'mesa' AND mp.codigo = @idmesa
                                                                        )
                                                                        ELSE ISNULL(r.nombreimpresora5, '')
                                                                    END), ISNULL(r.nombreimpresora5, '')) AS nombreimpresora5 
                                                                FROM Referencias r 
                                                                WHERE r.idreferencia = @idreferencia AND ISNULL(r.nombreimpresora5, '') <> ''

                                                                UNION ALL

                                                                SELECT @id, @numero, @idreferencia, @descripcion, @cantidad, @tipo, @idregistro, 
                                                                    ISNULL((CASE 
                                                                        WHEN ISNULL(r.prioridadimpresorasalon, 0) = 1 
                                                                        THEN (
                                                                            SELECT TOP 1 NULLIF(s.impresora, '')
                                                                            FROM salones s 
                                                                            INNER JOIN mapamesas mp ON mp.idsalon = s.codigo
                                                                            WHERE mp.tipo = 'mesa' AND mp.codigo = @idmesa
                                                                        )
                                                                        ELSE ISNULL(r.nombreimpresora6, '')
                                                                    END), ISNULL(r.nombreimpresora6, '')) AS nombreimpresora6 
                                                                FROM Referencias r 
                                                                WHERE r.idreferencia = @idreferencia AND ISNULL(r.nombreimpresora6, '') <> ''

                                                                UNION ALL

                                                                SELECT @id, @numero, @idreferencia, @descripcion, @cantidad, @tipo, @idregistro, 
                                                                    ISNULL((CASE 
                                                                        WHEN ISNULL(r.prioridadimpresorasalon, 0) = 1 
                                                                        THEN (
                                                                            SELECT TOP 1 NULLIF(s.impresora, '')
                                                                            FROM salones s 
                                                                            INNER JOIN mapamesas mp ON mp.idsalon = s.codigo
                                                                            WHERE mp.tipo = 'mesa' AND mp.codigo = @idmesa
                                                                        )
                                                                        ELSE ISNULL(r.nombreimpresora7, '')
                                                                    END), ISNULL(r.nombreimpresora7, '')) AS nombreimpresora7 
                                                                FROM Referencias r 
                                                                WHERE r.idreferencia = @idreferencia AND ISNULL(r.nombreimpresora7, '') <> ''", ID);

                                // Visible lines reuse the shared command. After the clear above,
                                // the parameters added below are the only ones present.
                                miAdaptadorSQL.SelectCommand.CommandText = miQuery;
                                miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("numero", Numero);
                                // ID here is the value actually stored in Ticket2, including any
                                // replacement read back from parId.
                                miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("id", ID);
                                // DataRow lookup by column name falls back to case-insensitive
                                // matching, so "idreferencia" reads the same IdReferencia column
                                // used for the upsert.
                                miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalleFactura.Rows[f]["idreferencia"].ToString());
                                miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("descripcion", dtDetalleFactura.Rows[f]["descripcion"].ToString());
                                // The print row takes the quantity as the cell's text, unrounded,
                                // whereas Ticket2 received it rounded to three decimals.
                                miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("cantidad", dtDetalleFactura.Rows[f]["cantidad"].ToString());
                                // "R" marks a visible line in the print queue, as opposed to "A"
                                // for hidden ones.
                                miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("tipo", "R");
                                miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("idregistro", dtDetalleFactura.Rows[f]["idregistro"].ToString());
                                // placa carries the table code that picks the dining room for
                                // printer priority.
                                miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("idmesa", placa);
                                // Inserts one row for each non-empty printer slot of the
                                // reference. A reference with no filled slot inserts zero rows and
                                // raises no error.
                                miAdaptadorSQL.SelectCommand.ExecuteNonQuery();
                                // Cleared before the next line starts its upsert.
                                miAdaptadorSQL.SelectCommand.Parameters.Clear();
                            }
                            else
                            {
                                // Same routing as the visible-line branch, but for hidden lines.
                                // These rows are typed "A" and their description is prefixed with
                                // "--> ", so the printed ticket can show them as attached to the
                                // previous item. The COLLATE clause fixes the comparison collation
                                // for the reference id in this query only.
                                miQuery = string.Format(@"INSERT INTO facturasreferenciasimprimir(id, numero, idreferencia, descripcion, cantidad, tipo, idregistro, nombreimpresora)
                                                                        SELECT @id, @numero, @idreferencia, @descripcion, @cantidad, @tipo, @idregistro, 
                                                                            ISNULL((CASE 
                                                                                WHEN ISNULL(r.prioridadimpresorasalon,0) = 1 
                                                                                THEN (SELECT TOP 1 NULLIF(s.impresora,'') 
                                                                                      FROM salones s 
                                                                                      INNER JOIN mapamesas mp ON mp.idsalon = s.codigo
                                                                                      WHERE mp.tipo = 'mesa' AND mp.codigo = @idmesa)
                                                                                ELSE r.nombreimpresora
                                                                            END), r.nombreimpresora) AS nombreimpresora
                                                                        FROM Referencias r 
                                                                        WHERE r.idreferencia = @idreferencia COLLATE SQL_Latin1_General_CP1_CI_AS AND r.nombreimpresora <> ''

                                                                        UNION ALL

                                                                        SELECT @id, @numero, @idreferencia, @descripcion, @cantidad, @tipo, @idregistro, 
                                                                            ISNULL((CASE 
                                                                                WHEN ISNULL(r.prioridadimpresorasalon,0) = 1 
                                                                                THEN (SELECT TOP 1 NULLIF(s.impresora,'') 
                                                                                      FROM salones s 
                                                                                      INNER JOIN mapamesas mp ON mp.idsalon = s.codigo
                                                                                      WHERE mp.tipo = 'mesa' AND mp.codigo = @idmesa)
                                                                                ELSE r.nombreimpresora2
                                                                            END), r.nombreimpresora2) AS nombreimpresora2
                                                                        FROM Referencias r 
                                                                        WHERE r.idreferencia = @idreferencia COLLATE SQL_Latin1_General_CP1_CI_AS AND r.nombreimpresora2 <> ''

                                                                        UNION ALL

                                                                        SELECT @id, @numero, @idreferencia, @descripcion, @cantidad, @tipo, @idregistro, 
                                                                            ISNULL((CASE 
                                                                                WHEN ISNULL(r.prioridadimpresorasalon,0) = 1 
                                                                                THEN (SELECT TOP 1 NULLIF(s.impresora,'') 
                                                                                      FROM salones s 
                                                                                      INNER JOIN mapamesas mp ON mp.idsalon = s.codigo
                                                                                      WHERE mp.tipo = 'mesa' AND mp.codigo = @idmesa)
                                                                                ELSE ISNULL(r.nombreimpresora3,'')
                                                                            END), ISNULL(r.nombreimpresora3,'')) AS nombreimpresora3
                                                                        FROM Referencias r 
                                                                        WHERE r.idreferencia = @idreferencia COLLATE SQL_Latin1_General_CP1_CI_AS AND ISNULL(r.nombreimpresora3,'') <> ''

                                                                        UNION ALL

                                                                        SELECT @id, @numero, @idreferencia, @descripcion, @cantidad, @tipo, @idregistro, 
                                                                            ISNULL((CASE 
                                                                                WHEN ISNULL(r.prioridadimpresorasalon,0) = 1 
                                                                                THEN (SELECT TOP 1 NULLIF(s.impresora,'') 
                                                                                      FROM salones s 
                                                                                      INNER JOIN mapamesas mp ON mp.idsalon = s.codigo
                                                                                      WHERE mp.tipo = 'mesa' AND mp.codigo = @idmesa)
                                                                                ELSE ISNULL(r.nombreimpresora4,'')
                                                                            END), ISNULL(r.nombreimpresora4,'')) AS nombreimpresora4
                                                                        FROM Referencias r 
                                                                        WHERE r.idreferencia = @idreferencia COLLATE SQL_Latin1_General_CP1_CI_AS AND ISNULL(r.nombreimpresora4,'') <> ''

                                                                        UNION ALL

                                                                        SELECT @id, @numero, @idreferencia, @descripcion, @cantidad, @tipo, @idregistro, 
                                                                            ISNULL((CASE 
                                                                                WHEN ISNULL(r.prioridadimpresorasalon,0) = 1 
                                                                                THEN (SELECT TOP 1 NULLIF(s.impresora,'') 
                                                                                      FROM salones s 
                                                                                      INNER JOIN mapamesas mp ON mp.idsalon = s.codigo
                                                                                      WHERE mp.tipo = 'mesa' AND mp.codigo = @idmesa)
                                                                                ELSE ISNULL(r.nombreimpresora5,'')
                                                                            END), ISNULL(r.nombreimpresora5,'')) AS nombreimpresora5
                                                                        FROM Referencias r 
                                                                        WHERE r.idreferencia = @idreferencia COLLATE SQL_Latin1_General_CP1_CI_AS AND ISNULL(r.nombreimpresora5,'') <> ''

                                                                        UNION ALL

                                                                        SELECT @id, @numero, @idreferencia, @descripcion, @cantidad, @tipo, @idregistro, 
                                                                            ISNULL((CASE 
                                                                                WHEN ISNULL(r.prioridadimpresorasalon,0) = 1 
                                                                                THEN (SELECT TOP 1 NULLIF(s.impresora,'') 
                                                                                      FROM salones s 
                                                                                      INNER JOIN mapamesas mp ON mp.idsalon = s.codigo
                                                                                      WHERE mp.tipo = 'mesa' AND mp.codigo = @idmesa)
                                                                                ELSE ISNULL(r.nombreimpresora6,'')
                                                                            END), ISNULL(r.nombreimpresora6,'')) AS nombreimpresora6
                                                                        FROM Referencias r 
                                                                        WHERE r.idreferencia = @idreferencia COLLATE SQL_Latin1_General_CP1_CI_AS AND ISNULL(r.nombreimpresora6,'') <> ''

                                                                        UNION ALL

                                                                        SELECT @id, @numero, @idreferencia, @descripcion, @cantidad, @tipo, @idregistro, 
                                                                            ISNULL((CASE 
                                                                                WHEN ISNULL(r.prioridadimpresorasalon,0) = 1 
                                                                                THEN (SELECT TOP 1 NULLIF(s.impresora,'') 
                                                                                      FROM salones s 
                                                                                      INNER JOIN mapamesas mp ON mp.idsalon = s.codigo
                                                                                      WHERE mp.tipo = 'mesa' AND mp.codigo = @idmesa)
                                                                                ELSE ISNULL(r.nombreimpresora7,'')
                                                                            END), ISNULL(r.nombreimpresora7,'')) AS nombreimpresora7
                                                                        FROM Referencias r 
                                                                        WHERE r.idreferencia = @idreferencia COLLATE SQL_Latin1_General_CP1_CI_AS AND ISNULL(r.nombreimpresora7,'') <> ''", ID);

                                // Hidden lines build their print rows here instead. For a given
                                // reference and table, they are routed to the same printers the
                                // visible branch would choose.
                                miAdaptadorSQL.SelectCommand.CommandText = miQuery;
                                miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("numero", Numero);
                                miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("id", ID);
                                miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalleFactura.Rows[f]["idreferencia"].ToString());
                                // For a description "Extra cheese" the queued text is "--> Extra
                                // cheese". The Ticket2 row keeps the description without the
                                // prefix.
                                miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("descripcion", "--> " + dtDetalleFactura.Rows[f]["descripcion"].ToString());
                                miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("cantidad", dtDetalleFactura.Rows[f]["cantidad"].ToString());
                                miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("tipo", "A");
                                // placa again picks the dining room when the reference has room
                                // priority turned on.
                                miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("idmesa", placa);
                                miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("idregistro", dtDetalleFactura.Rows[f]["idregistro"].ToString());
                                // As in the visible branch, inserting zero rows is a normal
                                // outcome.
                                miAdaptadorSQL.SelectCommand.ExecuteNonQuery();
                                miAdaptadorSQL.SelectCommand.Parameters.Clear();
                            }
                        }
                    }
                }

                // When a delivery order number is supplied, that order is marked as invoiced in
                // the same transaction. An unknown number updates no rows and raises no error.
                if (!string.IsNullOrWhiteSpace(numrappi))
                {
                    // The update finds the Ticket3 row by the numrappi value, not by this ticket's
                    // Numero. The two numbers are linked only by being saved in the same call.
                    miQuery = string.Format(@"UPDATE Ticket3
                                               SET facturado=1 
                                                WHERE numero=@numero");
                    // Reuses the shared command like every statement above, so this update commits
                    // or rolls back together with the ticket.
                    miAdaptadorSQL.SelectCommand.CommandText = miQuery;
                    // The @numero name is reused with numrappi as its value. It does not clash,
                    // because every earlier statement cleared its parameters after running.
                    miAdaptadorSQL.SelectCommand.Parameters.AddWithValue("numero", numrappi);
                    miAdaptadorSQL.SelectCommand.ExecuteNonQuery();
                    miAdaptadorSQL.SelectCommand.Parameters.Clear();
                }

                // Committing before returning makes the number, header, lines, print queue and
                // delivery flag visible together.
                miTransaccionSQL.Commit();
                // Returns the stored number including any prefix, for example "T105" for a
                // generated ticket, or the caller's Numero unchanged and untrimmed.
                return Numero;
            }
            catch (Exception e)
            {
                // The query text is captured before rollback so the rethrown message shows the
                // statement that was running. Only the original exception's inner exception is
                // passed on, not the original exception itself.
                string ss = miAdaptadorSQL.SelectCommand != null ? General.GetQuery(miAdaptadorSQL.SelectCommand) : "";
                // Rolls back the header, lines, print rows, Ticket3 flag and sequence increment
                // together. When the failure came before BeginTransaction there is nothing to roll
                // back and the call is skipped.
                miTransaccionSQL?.Rollback();
                // The rethrown message is the original message, the marker ". QUERY ERROR: " and
                // the captured query text. Because the new exception is created here, callers see
                // this throw site rather than the original one.
                throw new Exception(e.Message + ". QUERY ERROR: " + ss, e.InnerException);
            }
            finally
            {
                // Resources are released on both success and failure. The caller's detail table is
                // disposed here as well, so the caller must not use it after this call.
                if (miConexionSQL.State == ConnectionState.Open) { miConexionSQL.Close(); }
                // Dispose also releases a connection that never reached Open, for example when the
                // connection string lookup failed.
                miConexionSQL.Dispose();
                // The null check covers failures that happened before BeginTransaction.
                miTransaccionSQL?.Dispose();
                miAdaptadorSQL.Dispose();
                // dt and tipoReferencia hold only lookup results created in this method, so
                // disposing them affects nothing outside it.
                dt.Dispose();
                tipoReferencia.Dispose();
                dtDetalles.Dispose();

                // The null check only matters for annulled saves. A non-annulled save with a null
                // table has already failed in the loop and been rolled back.
                if (dtDetalleFactura != null)
                    dtDetalleFactura.Dispose();
            }
        }
    }
}
