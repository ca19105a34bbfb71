/*
 * Writes restaurant tickets to SQL Server and reads them back: a header row in Ticket1, line items
 * in Ticket2, and related rows in TicketCaracteristicas and TicketReferenciasImprimir, plus
 * helpers that mark a ticket invoiced, delete one line and read a line's Estado. A Rappi order
 * enters through ProcesarOrdenRappiATicket, which builds a detail table from the dynamic payload,
 * hands it to GuardarTicketRappi and logs a per-group summary. Each database method opens its own
 * connection from a named connection string and reuses one SqlCommand for all its statements. The
 * write methods run everything in one SqlTransaction, committed only after every statement
 * succeeds and rolled back otherwise. Lines are keyed by numero, IdReferencia and ID; the header
 * is keyed by numero alone.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Linq;

namespace SELRAZO.ReglasNegocio
{
    partial class clsFacturacion
    {
        // ================== Procesar orden de Rappi ==================
        public static string ProcesarOrdenRappiATicket(dynamic orderData, string vendedor = "RAPPI", string nitCliente = "222222222")
        {
            // Any exception from conversion, saving or the console summary is logged and rethrown
            // with throw;, so the caller gets the original exception type and stack trace.
            try
            {
                // 1) Convertir a DataTable
                DataTable dtDetalle = ConvertirPedidoRappiADataTable(orderData);

                // 2) Obtener OrderID
                string orderId = orderData.order_detail?.order_id?.ToString() ?? "";

                // Validar que se obtuvo el OrderID
                if (string.IsNullOrEmpty(orderId))
                {
                    // A null order_detail or order_id makes the null-conditional chain yield null,
                    // which ?? turns into an empty string, so the order is rejected here before
                    // GuardarTicketRappi writes anything.
                    throw new Exception("No se pudo obtener el OrderID de Rappi");
                }

                // 3) Guardar
                string numeroGenerado = GuardarTicketRappi(
                    orderIdRappi: orderId,
                    dtDetalleFactura: dtDetalle,
                    Vendedor: vendedor,
                    nitCliente: nitCliente
                );

                Console.WriteLine($"Ticket creado exitosamente: {numeroGenerado} para orden Rappi: {orderId}");
                // The count is every row of the table, hidden article rows included, not the
                // number of products ordered.
                Console.WriteLine($"Detalles procesados: {dtDetalle.Rows.Count} items total");

                // 4) Debug
                var grupos = dtDetalle.AsEnumerable()
                    .GroupBy(row => row["idregistro"].ToString())
                    .Select(g => new
                    {
                        IdRegistro = g.Key,
                        ProductoPrincipal = g.FirstOrDefault(r => !(bool)r["oculto"])?.Field<string>("Descripcion") ?? "Sin producto principal",
                        Articulos = g.Where(r => (bool)r["oculto"]).Select(r => r.Field<string>("Descripcion")).ToArray(),
                        TotalItems = g.Count()
                    });

                // The grouping query is lazy and runs only here, after the ticket is already
                // saved. Every row needs idregistro, Descripcion and a non-null bool oculto, or
                // the cast throws and the catch reports an error for a ticket that was in fact
                // stored.
                foreach (var grupo in grupos)
                {
                    // Example: rows (3, Hamburguesa, false), (3, Papas, true), (3, Gaseosa, true)
                    // print "Grupo 3: Hamburguesa" and then "  Artículos: Papas, Gaseosa". A group
                    // made only of hidden rows prints "Sin producto principal".
                    Console.WriteLine($"Grupo {grupo.IdRegistro}: {grupo.ProductoPrincipal}");
                    if (grupo.Articulos.Length > 0)
                    {
                        Console.WriteLine($"  Artículos: {string.Join(", ", grupo.Articulos)}");
                    }
                }

                // The number comes unchanged from GuardarTicketRappi; nothing here checks or
                // reformats it.
                return numeroGenerado;
            }
            catch (Exception ex)
            {
                // Only the message is logged here; the full exception goes on to the caller.
                Console.WriteLine($"Error al procesar orden de Rappi: {ex.Message}");
                throw;
            }
        }

        // ================== INSERCIÓN (SQL SERVER) ==================

        // Crea (o actualiza) el ticket y sus detalles.
        // El comodin de la cabecera se guarda en Ticket1.comodin
        // Retorna el "Numero" ya insertado/actualizado.
        public static string GuardarTicketSQLServer(
            string Numero,
            bool Anulado,
            DataTable dtencabezado,
            DataTable dtdetalle,
            DataTable dtcaracteristicas,
            DataTable dtreferenciasimprimir)
        {
            // The three objects are created before try so finally can close and dispose them
            // whatever step fails.
            SqlConnection mySqlConnection = new SqlConnection();
            // Starts as null so the catch and finally can tell whether BeginTransaction was
            // reached before the failure.
            SqlTransaction transaction = null;
            SqlDataAdapter myAdapter = new SqlDataAdapter();

            try
            {
                // Reads the "conexionserver" entry from the configuration file; a missing entry
                // throws before the connection opens and is rethrown from the catch.
                mySqlConnection.ConnectionString = ConfigurationManager.ConnectionStrings["conexionserver"].ConnectionString;
                mySqlConnection.Open();
                transaction = mySqlConnection.BeginTransaction();

                // One command object serves every statement in this method, so each use must reset
                // CommandText and clear Parameters afterward.
                myAdapter.SelectCommand = new SqlCommand();
                myAdapter.SelectCommand.Connection = mySqlConnection;
                myAdapter.SelectCommand.Transaction = transaction;

                string Query = "";

                // When Anulado is true, the reference, characteristic and detail tables are left
                // untouched and only the header upsert below runs.
                if (!Anulado)
                {
                    // Referencias a imprimir
                    Query = string.Format(@"DELETE FROM TicketReferenciasImprimir WHERE numero=@numero");
                    myAdapter.SelectCommand.CommandText = Query;
                    // A re-save replaces these rows wholesale: delete by numero first, then
                    // bulk-insert the table's current rows.
                    myAdapter.SelectCommand.Parameters.AddWithValue("numero", Numero);
                    myAdapter.SelectCommand.ExecuteNonQuery();
                    // Without this Clear, the next AddWithValue("numero") on the same command
                    // would add a second parameter with that name and the next statement would
                    // fail.
                    myAdapter.SelectCommand.Parameters.Clear();

                    // An empty table still leaves the delete in effect, so saving with no
                    // references clears any the ticket had.
                    if (dtreferenciasimprimir.Rows.Count > 0)
                    {
                        // Passing the open transaction puts the bulk insert in the same unit of
                        // work, so a later failure also rolls these rows back. With no column
                        // mappings, SqlBulkCopy matches columns by position, so the DataTable's
                        // column order must follow the destination table.
                        using (SqlBulkCopy copy = new SqlBulkCopy(mySqlConnection, SqlBulkCopyOptions.Default, transaction))
                        {
                            // Timeout is in seconds, so a single bulk write may run up to five
                            // minutes.
                            copy.BulkCopyTimeout = 300;
                            copy.DestinationTableName = "dbo.TicketReferenciasImprimir";
                            copy.WriteToServer(dtreferenciasimprimir);
                        }
                    }

                    // Características (limpiar y reinsertar)
                    Query = string.Format(@"DELETE FROM TicketCaracteristicas WHERE numero=@numero");
                    myAdapter.SelectCommand.CommandText = Query;
                    myAdapter.SelectCommand.Parameters.AddWithValue("numero", Numero);
                    myAdapter.SelectCommand.ExecuteNonQuery();
                    myAdapter.SelectCommand.Parameters.Clear();

                    // Same delete-then-bulk-insert pattern as the references; an empty table
                    // simply leaves the ticket with no characteristics.
                    if (dtcaracteristicas.Rows.Count > 0)
                    {
                        using (SqlBulkCopy copy = new SqlBulkCopy(mySqlConnection, SqlBulkCopyOptions.Default, transaction))
                        {
                            copy.BulkCopyTimeout = 300;
                            copy.DestinationTableName = "dbo.TicketCaracteristicas";
                            copy.WriteToServer(dtcaracteristicas);
                        }
                    }

                    // Detalle (UPSERT controlado por PK (numero,IdReferencia,ID))
                    if (dtdetalle.Rows.Count > 0)
                    {
                        // Lines are upserted one round trip per row; lines already in Ticket2 but
                        // absent from dtdetalle are neither updated nor deleted.
                        for (int jk = 0; jk < dtdetalle.Rows.Count; jk++)
                        {
                            // An existing line gets a new description, quantity and command flags
                            // but keeps its stored estado; estado is written only when the line is
                            // first inserted.
                            Query = string.Format(@"IF EXISTS (SELECT numero FROM dbo.Ticket2 WHERE numero = @numero AND IdReferencia = @idreferencia AND ID = @id)
                                                            BEGIN
                                                                UPDATE dbo.Ticket2
                                                                SET Descripcion = @descripcion, 
                                                                    Cantidad = @cantidad, 
                                                                    comandaenviada = @comandaenviada,
                                                                    fechaenviocomanda = @fechaenviocomanda
                                                                WHERE numero = @numero AND IdReferencia = @idreferencia AND ID = @id
                                                            END
                                                            ELSE
                                                            BEGIN
                                                                INSERT INTO dbo.Ticket2 (ID, Numero, IdReferencia, Descripcion, Cantidad, estado, comandaenviada, fechaenviocomanda)
                                                                VALUES (@id, @numero, @idreferencia, @descripcion, @cantidad, @estado, @comandaenviada, @fechaenviocomanda)
                                                            END");
                            myAdapter.SelectCommand.CommandText = Query;

                            // The line key comes from the row's id and IdReferencia columns, while
                            // numero always comes from the method argument, never from the row.
                            myAdapter.SelectCommand.Parameters.AddWithValue("id", dtdetalle.Rows[jk]["id"]);
                            myAdapter.SelectCommand.Parameters.AddWithValue("numero", Numero);
                            myAdapter.SelectCommand.Parameters.AddWithValue("idreferencia", dtdetalle.Rows[jk]["IdReferencia"]);
                            myAdapter.SelectCommand.Parameters.AddWithValue("descripcion", dtdetalle.Rows[jk]["Descripcion"]);
                            // The quantity goes through its string form and decimal.Parse under
                            // the current culture, then Math.Round to three places with the
                            // default to-even rule: 2.0005 becomes 2.000 and 1.23456 becomes
                            // 1.235.
                            myAdapter.SelectCommand.Parameters.AddWithValue("cantidad", Math.Round(decimal.Parse(dtdetalle.Rows[jk]["Cantidad"].ToString()), 3));
                            myAdapter.SelectCommand.Parameters.AddWithValue("estado", dtdetalle.Rows[jk]["estado"].ToString());
                            // A DBNull or empty comandaenviada renders as "" and is sent as false;
                            // any other value is passed through as stored.
                            myAdapter.SelectCommand.Parameters.AddWithValue("comandaenviada", dtdetalle.Rows[jk]["comandaenviada"].ToString() == "" ? false : dtdetalle.Rows[jk]["comandaenviada"]);
                            // Passed as stored, so a DBNull here is written as SQL NULL.
                            myAdapter.SelectCommand.Parameters.AddWithValue("fechaenviocomanda", dtdetalle.Rows[jk]["fechaenviocomanda"]);
                            myAdapter.SelectCommand.ExecuteNonQuery();
                            myAdapter.SelectCommand.Parameters.Clear();
                        }
                    }
                }

                // Cabecera (UPSERT por numero)
                if (dtencabezado.Rows.Count > 0)
                {
                    // Builds the comodin value: the ticket number, an underscore and the first 15
                    // of the 32 hex digits of a new GUID, e.g. "T100_" plus 15 hex characters. A
                    // fresh value is generated on every save, so an update also replaces the
                    // previous comodin.
                    string idTicket = Numero + "_" + Guid.NewGuid().ToString("N").Substring(0, 15);

                    // Only the first header row is read. fecha is set only when the header is
                    // inserted; updates leave the stored date alone.
                    Query = string.Format(@"IF EXISTS (SELECT numero FROM dbo.Ticket1 WHERE numero = @numero)
                                                    BEGIN
                                                        UPDATE dbo.Ticket1
                                                        SET idmesa = @idmesa,
                                                            mesa = @mesa,
                                                            mesero = @mesero,
                                                            facturado = @facturado,
                                                            anulado = @anulado,
                                                            comodin = @comodin
                                                        WHERE numero = @numero
                                                    END
                                                    ELSE
                                                    BEGIN
                                                        INSERT INTO dbo.Ticket1 (numero, fecha, idmesa, mesa, mesero, facturado, anulado, comodin)
                                                        VALUES (@numero, @fecha, @idmesa, @mesa, @mesero, @facturado, @anulado, @comodin)
                                                    END");
                    myAdapter.SelectCommand.CommandText = Query;

                    myAdapter.SelectCommand.Parameters.AddWithValue("numero", Numero);
                    // fecha is parsed even when the UPDATE branch will ignore it, so an unparsable
                    // date fails the whole save either way.
                    myAdapter.SelectCommand.Parameters.AddWithValue("fecha", DateTime.Parse(dtencabezado.Rows[0]["fecha"].ToString()));
                    myAdapter.SelectCommand.Parameters.AddWithValue("idmesa", dtencabezado.Rows[0]["idmesa"].ToString());
                    myAdapter.SelectCommand.Parameters.AddWithValue("mesa", dtencabezado.Rows[0]["mesa"].ToString());
                    myAdapter.SelectCommand.Parameters.AddWithValue("mesero", dtencabezado.Rows[0]["mesero"].ToString());
                    // bool.Parse accepts only "True" or "False" in any letter case; a value such
                    // as "1" or an empty cell throws and rolls back the save.
                    myAdapter.SelectCommand.Parameters.AddWithValue("facturado", bool.Parse(dtencabezado.Rows[0]["facturado"].ToString()));
                    // The header's anulado column comes from this table row, not from the Anulado
                    // argument, which only decides whether child tables are written.
                    myAdapter.SelectCommand.Parameters.AddWithValue("anulado", bool.Parse(dtencabezado.Rows[0]["anulado"].ToString()));
                    myAdapter.SelectCommand.Parameters.AddWithValue("comodin", idTicket);
                    myAdapter.SelectCommand.ExecuteNonQuery();
                    myAdapter.SelectCommand.Parameters.Clear();
                }

                // Nothing is visible to other connections until this commit; any earlier exception
                // leaves the database as it was.
                transaction.Commit();
                return Numero;
            }
            catch (Exception error)
            {
                // Null only when the failure happened before BeginTransaction, such as a bad
                // connection string or an unreachable server.
                transaction?.Rollback();
                // The new exception keeps the message and the original's inner exception, but not
                // the original exception type or its stack trace.
                throw new Exception(error.Message, error.InnerException);
            }
            finally
            {
                if (mySqlConnection.State == ConnectionState.Open) mySqlConnection.Close();
                mySqlConnection.Dispose();
                transaction?.Dispose();
                myAdapter.Dispose();
                // The caller's DataTables are disposed on success and on failure alike, so the
                // caller must not reuse them after this call.
                dtcaracteristicas.Dispose();
                dtdetalle.Dispose();
                dtencabezado.Dispose();
                if (dtreferenciasimprimir != null) dtreferenciasimprimir.Dispose();
            }
        }

        // Marcar como facturado
        public static string FacturarTicketSQLServer(string Numero)
        {
            // Same connection, transaction and single-command setup as GuardarTicketSQLServer,
            // against the same "conexionserver" entry.
            SqlConnection mySqlConnection = new SqlConnection();
            SqlTransaction transaction = null;
            SqlDataAdapter myAdapter = new SqlDataAdapter();

            try
            {
                mySqlConnection.ConnectionString = ConfigurationManager.ConnectionStrings["conexionserver"].ConnectionString;
                mySqlConnection.Open();
                transaction = mySqlConnection.BeginTransaction();

                myAdapter.SelectCommand = new SqlCommand();
                myAdapter.SelectCommand.Connection = mySqlConnection;
                myAdapter.SelectCommand.Transaction = transaction;

                string Query = "";

                // Sets facturado only; if no Ticket1 row has this numero, nothing changes and the
                // method still returns Numero without error.
                Query = string.Format(@"  update  dbo.Ticket1
	                                     set facturado=@facturado 
                                                           
	                                where numero=@numero ");
                myAdapter.SelectCommand.CommandText = Query;

                myAdapter.SelectCommand.Parameters.AddWithValue("numero", Numero);
                myAdapter.SelectCommand.Parameters.AddWithValue("facturado", true);
                myAdapter.SelectCommand.ExecuteNonQuery();
                myAdapter.SelectCommand.Parameters.Clear();

                transaction.Commit();
                // Returns the argument, not a value read back from the database.
                return Numero;
            }
            catch (Exception error)
            {
                transaction?.Rollback();
                throw new Exception(error.Message, error.InnerException);
            }
            finally
            {
                if (mySqlConnection.State == ConnectionState.Open) mySqlConnection.Close();
                mySqlConnection.Dispose();
                transaction?.Dispose();
                myAdapter.Dispose();
            }
        }

        // Eliminar detalle por llave
        public static string EliminarProducto(string ID, string Numero, string IdReferencia)
        {
            SqlConnection mySqlConnection = new SqlConnection();
            SqlTransaction transaction = null;
            SqlDataAdapter myAdapter = new SqlDataAdapter();

            try
            {
                // This delete reads the "globalConexion" connection string, not "conexionserver",
                // so it acts on whichever database that entry names.
                mySqlConnection.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                mySqlConnection.Open();
                transaction = mySqlConnection.BeginTransaction();

                myAdapter.SelectCommand = new SqlCommand();
                myAdapter.SelectCommand.Connection = mySqlConnection;
                myAdapter.SelectCommand.Transaction = transaction;

                string Query = "";
                // Removes exactly one line by its full key; a key that matches no row deletes
                // nothing and raises no error.
                Query = string.Format(@" delete from Ticket2    
                                                   where  numero=@numero and IdReferencia=@idreferencia and ID=@id; ");
                myAdapter.SelectCommand.CommandText = Query;

                myAdapter.SelectCommand.Parameters.AddWithValue("id", ID);
                myAdapter.SelectCommand.Parameters.AddWithValue("numero", Numero);
                myAdapter.SelectCommand.Parameters.AddWithValue("idreferencia", IdReferencia);
                myAdapter.SelectCommand.ExecuteNonQuery();
                myAdapter.SelectCommand.Parameters.Clear();

                transaction.Commit();
                return Numero;
            }
            catch (Exception error)
            {
                // SelectCommand is null only if the failure came before it was assigned; otherwise
                // the text returned by General.GetQuery for that command is appended to the error
                // message.
                string sql = myAdapter.SelectCommand != null ? General.GetQuery(myAdapter.SelectCommand) : "";
                transaction?.Rollback();
                throw new Exception(error.Message + ". QUERY ERROR: " + sql, error.InnerException);
            }
            finally
            {
                if (mySqlConnection.State == ConnectionState.Open) mySqlConnection.Close();
                mySqlConnection.Dispose();
                transaction?.Dispose();
                myAdapter.Dispose();
            }
        }

        // Eliminar detalle por llave en SQL Server
        public static string EliminarProductoSQLServer(string ID, string Numero, string IdReferencia)
        {
            SqlConnection mySqlConnection = new SqlConnection();
            SqlTransaction transaction = null;
            SqlDataAdapter myAdapter = new SqlDataAdapter();

            try
            {
                // Same statement and key as EliminarProducto, but against "conexionserver", and
                // its errors carry no query text.
                mySqlConnection.ConnectionString = ConfigurationManager.ConnectionStrings["conexionserver"].ConnectionString;
                mySqlConnection.Open();
                transaction = mySqlConnection.BeginTransaction();

                myAdapter.SelectCommand = new SqlCommand();
                myAdapter.SelectCommand.Connection = mySqlConnection;
                myAdapter.SelectCommand.Transaction = transaction;

                string Query = "";
                Query = string.Format(@" delete from Ticket2    
                                                   where  numero=@numero and IdReferencia=@idreferencia and ID=@id; ");
                myAdapter.SelectCommand.CommandText = Query;

                myAdapter.SelectCommand.Parameters.AddWithValue("id", ID);
                myAdapter.SelectCommand.Parameters.AddWithValue("numero", Numero);
                myAdapter.SelectCommand.Parameters.AddWithValue("idreferencia", IdReferencia);
                myAdapter.SelectCommand.ExecuteNonQuery();
                myAdapter.SelectCommand.Parameters.Clear();

                transaction.Commit();
                return Numero;
            }
            catch (Exception error)
            {
                transaction?.Rollback();
                throw new Exception(error.Message, error.InnerException);
            }
            finally
            {
                if (mySqlConnection.State == ConnectionState.Open) mySqlConnection.Close();
                mySqlConnection.Dispose();
                transaction?.Dispose();
                myAdapter.Dispose();
            }
        }

        // Estado actual de detalle
        public static string EstadoSQLServer(string ID, string Numero, string IdReferencia)
        {
            // A read with no transaction; it returns the Estado of one line.
            SqlConnection mySqlConnection = new SqlConnection();
            SqlDataAdapter myAdapter = new SqlDataAdapter();
            DataTable DatosSQL = new DataTable();

            try
            {
                mySqlConnection.ConnectionString = ConfigurationManager.ConnectionStrings["conexionserver"].ConnectionString;
                mySqlConnection.Open();

                myAdapter.SelectCommand = new SqlCommand();
                myAdapter.SelectCommand.Connection = mySqlConnection;

                string Query = "";
                // The line is looked up by its full key, so at most one row is expected.
                Query = string.Format(@"Select Estado from Ticket2    
                                                   where  numero=@numero and IdReferencia=@idreferencia and ID=@id; ");
                myAdapter.SelectCommand.CommandText = Query;

                myAdapter.SelectCommand.Parameters.AddWithValue("id", ID);
                myAdapter.SelectCommand.Parameters.AddWithValue("numero", Numero);
                myAdapter.SelectCommand.Parameters.AddWithValue("idreferencia", IdReferencia);
                // Fill runs on the connection already opened above and leaves it open; finally
                // closes it.
                myAdapter.Fill(DatosSQL);
                myAdapter.SelectCommand.Parameters.Clear();

                // A missing line returns an empty string, and so does a NULL Estado, because
                // DBNull renders as "", so callers cannot tell those two cases apart.
                if (DatosSQL.Rows.Count > 0) return DatosSQL.Rows[0]["Estado"].ToString();
                else return "";
            }
            catch (Exception error)
            {
                // Rethrown like the writers: message and inner exception kept, original type and
                // stack trace dropped.
                throw new Exception(error.Message, error.InnerException);
            }
            finally
            {
                if (mySqlConnection.State == ConnectionState.Open) mySqlConnection.Close();
                mySqlConnection.Dispose();
                myAdapter.Dispose();
            }
        }
    }
}
