/*
 * Saves a point-of-sale invoice and returns its final number, doing all database work in one SQL
 * transaction that is rolled back as a whole if any step throws. It reads the numbering-resolution
 * data for the consecutive. It then either draws a fresh prefixed number (insert mode) or keeps
 * the caller's number (edit mode), in which case the sales previously posted for it are reversed.
 * Next it upserts the header in Facturas1 and, depending on resolution flags, in fe_documentos,
 * rewrites the detail in Facturas2 while checking and posting stock in SaldosBodega, and marks the
 * ticket invoiced. Finally it rewrites the payment rows in FormasPago, derives a receivable
 * balance in CxC from payment methods flagged GeneraCxC, and stamps the open cash-register
 * session. The statements written here all reuse one adapter's SelectCommand by swapping its
 * CommandText and clearing its Parameters between blocks, and the helper calls are handed that
 * same adapter.
 */
using System;
using System.Configuration;
using System.Data; //para el .Read()
using System.Data.SqlClient;  //Para usar el objeto SqlConnection
using System.Linq;
using Newtonsoft.Json;
using SELRAZO.Formularios;

namespace SELRAZO.ReglasNegocio
{
    partial class clsFacturacion
    {
        /// <summary>
        /// Pass an empty or blank Numero to create a new invoice; any other value edits that
        /// invoice in place. The header totals, taxes and withholdings arrive already computed and
        /// are stored as given, not recalculated from the detail rows. The caller's
        /// dtDetalleFactura and dtFormaPago are disposed in the finally block whether the save
        /// succeeds or fails, so the caller must not reuse them afterwards. On success the method
        /// returns the stored invoice number, with prefix, for both modes.
        /// </summary>
        public static string GuardarPOS(string IdConsecutivo, string Numero, string NumeroTicket, string Cotizacion, bool Anulado, string IdBodega, string CentroCosto, string Nit, string paranombrecliente, string Vendedor, decimal Descuento, decimal Cortesia, string Observaciones, string IdCaja, System.Data.DataTable dtDetalleFactura, System.DateTime FechaVencimiento, System.DateTime Fecha, System.DateTime FechaCreacion, System.Data.DataTable dtFormaPago, string placa, decimal kilometraje, string OrdenServicio, decimal Flete, System.Data.DataTable dtSeriales, string IdUsuario, string idsede, decimal paraPorcentajePropina, bool paraTrasmitido, decimal paratotalitems, decimal parasubtotal, decimal paravalordescuento, decimal paravaloriva, decimal paravalorimpoconsumo, decimal paratotal, decimal paratotalanticipo, string paraidimpuesto, decimal paraporcretefuente, decimal pararetefuente, decimal parareteiva, decimal parareteica, string paratipoempresa, string paratipocliente, bool paracalculareteiva, bool paracalculareteica, int paracantidadclientes, decimal paravalorpropina, string paratipopedido, string paravale, decimal paratotalipc, decimal paratotal_icui, decimal paratotal_ibua, string pidestudiante)
        {
            // Set to 1 when a new number is drawn and to 2 when the caller supplies Numero; later
            // blocks branch on it to decide between the duplicate check and the stock reversal.
            int vStr_TipoMod = 0;
            // The connection and adapter are built before the try block so the catch and finally
            // blocks can reach them; the transaction starts as null so the catch only rolls back
            // one that was actually begun.
            SqlConnection vSqlConnection = new SqlConnection();
            SqlTransaction vSqlTransaction = null;
            SqlDataAdapter vSqlDataAdapter = new SqlDataAdapter();

            // Read before the connection below is opened, so this lookup does not go through this
            // method's transaction.
            string IdConsecutivoConfig = clsConfiguracion.SeleccionarValor("idconsecutivo").Trim();
            // All working tables are created up front so the finally block can dispose them even
            // when an early step fails and they were never filled.
            DataTable dtconsecutivo = new DataTable();
            DataTable dt = new DataTable();
            DataTable dtExistente = new DataTable();
            DataTable dtValidarReferencia = new DataTable();
            DataTable dtdetalle = new DataTable();
            DataTable dtMedios = new DataTable();

            try
            {
                // The connection string is read from the "globalConexion" entry in the application
                // configuration; a missing entry throws inside the try, before any transaction
                // exists.
                vSqlConnection.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                vSqlConnection.Open();
                // The transaction is attached to the single SelectCommand below; every statement
                // in this method runs through that command, and the helper classes receive the
                // same adapter, which carries it.
                vSqlTransaction = vSqlConnection.BeginTransaction();
                vSqlDataAdapter.SelectCommand = new SqlCommand();
                vSqlDataAdapter.SelectCommand.Connection = vSqlConnection;
                vSqlDataAdapter.SelectCommand.Transaction = vSqlTransaction;


                // These values end up in the header insert. The prefix stays empty in edit mode,
                // where the header already exists and the guarded insert does not run.
                string prefijo = "";
                string prefijofactura = "";
                string desde = "";
                string hasta = "";
                string resolucion = "";
                string fecharesolucion = "";
                string fechafinresoluicon = "";
                bool contingencia = false;
                bool transmitefactura = false;
                bool facturaelectronica = false;               

                // Only the first row of the resolution lookup is used; an empty result throws an
                // index error, which is caught and rolls the transaction back.
                DataTable dtResoluciones = clsConsecutivos.SeleccionarDatosResolucion(IdConsecutivo, vSqlDataAdapter);
                // The range and resolution fields are copied as text, so their database types are
                // not checked here; they go into the header unchanged.
                desde = dtResoluciones.Rows[0]["Desde"].ToString();
                hasta = dtResoluciones.Rows[0]["Hasta"].ToString();
                resolucion = dtResoluciones.Rows[0]["Resolucion"].ToString();
                fecharesolucion = dtResoluciones.Rows[0]["FechaResolucion"].ToString();
                fechafinresoluicon = dtResoluciones.Rows[0]["FechaFinResolucion"].ToString();
                // An empty value, which is also what a database NULL turns into through ToString,
                // counts as false. Any other text must parse as True or False, in any letter case,
                // or bool.Parse throws and the save is rolled back.
                transmitefactura = dtResoluciones.Rows[0]["transmitefe"].ToString()== "" ? false : bool.Parse(dtResoluciones.Rows[0]["transmitefe"].ToString());
               // The same empty-means-false rule applies to the fepos flag; it later chooses the
               // fe_documentos type "FP" and, on its own, also causes a fe_documentos row to be
               // written.
               facturaelectronica = dtResoluciones.Rows[0]["fepos"].ToString() == "" ? false : bool.Parse(dtResoluciones.Rows[0]["fepos"].ToString());
               
                // A blank number (after trimming) selects insert mode. Any other value, even one
                // that does not exist yet, selects edit mode.
                if (Numero.Trim() == "")
                {

                    // The order matters: the current counter and prefix are read first, the
                    // counter is advanced with the unprefixed value, and only then is the prefix
                    // added. For example, prefix "FV" and counter "120" give the stored number
                    // "FV120".
                    Numero = clsConsecutivos.SeleccionarConsecutivo(IdConsecutivo, vSqlDataAdapter);
                    prefijo = clsConsecutivos.SeleccionarPrefijo(IdConsecutivo, vSqlDataAdapter);
                    prefijofactura = prefijo;
                    clsConsecutivos.AumentarConsecutivo(IdConsecutivo, Numero, prefijo, vSqlDataAdapter);
                    Numero = prefijo + Numero;

                    // Contingency is only considered in insert mode, so an edited invoice keeps
                    // whatever contingency value its header already had.
                    vStr_TipoMod = 1; // insertar
                    // Contingency is only taken from the resolution when the app setting
                    // "contingenciaactiva" is exactly "1"; an empty resolution column is read as
                    // "False".
                    if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["contingenciaactiva"]))
                    {
                        if (ConfigurationManager.AppSettings["contingenciaactiva"].ToString() == "1")
                            contingencia = bool.Parse(dtResoluciones.Rows[0]["contingencia"].ToString() == "" ? "False" : dtResoluciones.Rows[0]["contingencia"].ToString());
                    }
                }
                else
                    vStr_TipoMod = 2; // modificar

                // Disposed once its values are copied into the string and boolean locals above;
                // nothing reads it afterwards.
                dtResoluciones.Dispose();

                // The duplicate check runs only for newly drawn numbers, because in edit mode the
                // invoice is expected to exist already.
                if (vStr_TipoMod != 2)
                {
                    dtExistente = Seleccionar(Numero, vSqlDataAdapter);

                    if (dtExistente.Rows.Count > 0)
                    {
                        // Throwing here rolls back the counter advance as well, so a clash between
                        // the counter and an existing invoice leaves both unchanged.
                        throw (new Exception(string.Format("Ya existe un registro con el nuevo consecutivo generado por el sistema. Numero: {0}, por favor comuníquese con el administrador del sistema!", Numero)));
                    }
                }
                

                     // This check runs in both modes and aborts the whole save, including the
                     // counter advance, whenever PedidoFacturado reports the ticket as already
                     // invoiced.
                     if (PedidoFacturado(NumeroTicket, vSqlDataAdapter))
                        throw (new Exception(string.Format("El ticket {0} ya fue facturado, por favor comuníquese con el administrador del sistema!", Numero)));
               
                // Shared SQL text buffer; each block below overwrites it before assigning it to
                // the command.
                string str = "";
                // Actualizo inventario - en caso de modificacion descargo
                if (vStr_TipoMod == 2)
                {
                    
                    // In edit mode the previously stored detail is loaded so its quantities can be
                    // taken back out of SaldosBodega.ventas before the new detail is posted. For
                    // example, an old quantity of 5 and a new one of 3 give ventas -5 then +3, a
                    // net change of -2.
                    dtdetalle = SeleccionarDetalle(Numero, vSqlDataAdapter);

                    // This loop mirrors the posting branches further down, with subtraction in
                    // place of addition, so a reference must be classified the same way both times
                    // for the reversal to undo the original posting.
                    for (int i = 0; i < dtdetalle.Rows.Count; i++)
                    {
                        // Rows[0] is read without a row-count check, so a stored detail whose
                        // reference no longer exists throws and rolls back the edit.
                        dtValidarReferencia = clsReferencias.SeleccionarTipoRefer(dtdetalle.Rows[i]["IdReferencia"].ToString(), vSqlDataAdapter);

                        // Only references whose Tipo parses as false touch SaldosBodega; those
                        // with Tipo true are skipped entirely when reversing.
                        if (bool.Parse(dtValidarReferencia.Rows[0]["Tipo"].ToString()) == false)
                        {
                            // A reference that is not composite (empty Compuesto is read as false)
                            // has its own stock row reduced by the stored quantity.
                            if (bool.Parse(dtValidarReferencia.Rows[0]["Compuesto"].ToString() == "" ? "False" : dtValidarReferencia.Rows[0]["Compuesto"].ToString()) == false)
                            {
                                // The match ignores letter case on the reference, and ISNULL turns
                                // a NULL lote into '', so a detail row with an empty lote matches
                                // a balance row whose lote is NULL.
                                str = string.Format("UPDATE SaldosBodega " +
                                              "SET ventas = ventas - @cantidad " +
                                              "WHERE IdBodega = @idbodega " +
                                              "AND UPPER(IdReferencia) = UPPER(@idreferencia) " +
                                              "AND ISNULL(UPPER(lote),'') = UPPER(@lote)");
                                vSqlDataAdapter.SelectCommand.CommandText = str;

                                vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("idreferencia", dtdetalle.Rows[i]["IdReferencia"].ToString());
                                // The stored quantity is rounded to two decimals with .NET's
                                // default to-even rule, so 2.345 becomes 2.34 before it is
                                // subtracted.
                                vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("cantidad", Math.Round(decimal.Parse(dtdetalle.Rows[i]["Cantidad"].ToString()), 2));  // con esto descargo lo que existia, para despues sumar lo nuevo
                                // A detail row with no warehouse of its own falls back to the
                                // header warehouse IdBodega; the same fallback is used everywhere
                                // below.
                                vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("idbodega", dtdetalle.Rows[i]["idbodega"].ToString() == "" ? IdBodega : dtdetalle.Rows[i]["idbodega"].ToString());
                                vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("lote", dtdetalle.Rows[i]["lote"].ToString());
                                vSqlDataAdapter.SelectCommand.ExecuteNonQuery();
                                // Clearing is required because the command object is reused;
                                // adding the same parameter names again would make SQL Server
                                // reject the batch for declaring a variable twice.
                                vSqlDataAdapter.SelectCommand.Parameters.Clear();
                            }
                            else
                            {
                                // A composite reference that does not handle inventory itself is
                                // treated like a plain one: its own balance row is reduced.
                                if (bool.Parse(dtValidarReferencia.Rows[0]["ManejaInventario"].ToString()) == false)
                                {
                                    str = string.Format("UPDATE SaldosBodega " +
                                              "SET ventas = ventas - @cantidad " +
                                              "WHERE IdBodega = @idbodega " +
                                              "AND UPPER(idreferencia) = UPPER(@idreferencia) " +
                                              "AND ISNULL(UPPER(lote),'') = UPPER(@lote)");
                                    vSqlDataAdapter.SelectCommand.CommandText = str;

                                    vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("idreferencia", dtdetalle.Rows[i]["IdReferencia"].ToString());
                                    vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("lote", dtdetalle.Rows[i]["lote"].ToString());
                                    vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("cantidad", Math.Round(decimal.Parse(dtdetalle.Rows[i]["Cantidad"].ToString()), 2));
                                    vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("idbodega", dtdetalle.Rows[i]["idbodega"].ToString() == "" ? IdBodega : dtdetalle.Rows[i]["idbodega"].ToString());
                                    vSqlDataAdapter.SelectCommand.ExecuteNonQuery();
                                    vSqlDataAdapter.SelectCommand.Parameters.Clear();
                                }
                                else
                                {
                                    // A composite that handles inventory is broken into its
                                    // components, looked up for the detail's warehouse, and the
                                    // stock reversal is applied to those components instead of the
                                    // composite.
                                    dt = clsProduccionCompuestos.SeleccionarReferenciaCompuesto(dtdetalle.Rows[i]["IdReferencia"].ToString(), dtdetalle.Rows[i]["idbodega"].ToString() == "" ? IdBodega : dtdetalle.Rows[i]["idbodega"].ToString(), vSqlDataAdapter);



                                    for (int j = 0; j < dt.Rows.Count; j++)
                                    {
                                        // Only components that EsProducto accepts are adjusted;
                                        // any other component rows in the list are passed over.
                                        if (clsReferencias.EsProducto(dt.Rows[j]["IdReferencia"].ToString(), vSqlDataAdapter) == true)
                                        {
                                            str = string.Format("UPDATE SaldosBodega " +
                                                          "SET ventas = ventas - @cantidad " +
                                                          "WHERE IdBodega = @idbodega " +
                                                          "AND UPPER(idreferencia) = UPPER(@idreferencia) " +
                                                          "AND ISNULL(UPPER(lote),'') = UPPER(@lote)");
                                            vSqlDataAdapter.SelectCommand.CommandText = str;

                                            vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("idreferencia", dt.Rows[j]["IdReferencia"].ToString());
                                            vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("lote", dt.Rows[j]["lote"].ToString());
                                            // The amount reversed per component is the detail
                                            // quantity times the component's quantity per unit,
                                            // rounded to two decimals. For example, 2 units of a
                                            // composite that uses 0.5 of a component give 1.00.
                                            vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("cantidad", Math.Round(decimal.Parse(dtdetalle.Rows[i]["Cantidad"].ToString()) * decimal.Parse(dt.Rows[j]["Cantidad"].ToString()), 2));
                                            vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("idbodega", dtdetalle.Rows[i]["idbodega"].ToString() == "" ? IdBodega : dtdetalle.Rows[i]["idbodega"].ToString());
                                            vSqlDataAdapter.SelectCommand.ExecuteNonQuery();
                                            vSqlDataAdapter.SelectCommand.Parameters.Clear();
                                        }
                                    }
                                }
                            }

                        }

                    }
                }

                // Runs in both modes before the payments are written. In edit mode it zeroes the
                // previous receivable, and a new balance is only written further down if a payment
                // method generates one, so an edit that drops credit payment leaves the receivable
                // at 0. A new number matches no CxC row, so nothing changes.
                str = string.Format(" update cxc\r\n" +
                                            "set SaldoInicial=0\r\n" +
                                               "where Numero=@numero"); // borra el saldo de facturas a credito
                // No rows matching is not an error here; ExecuteNonQuery simply affects nothing.
                vSqlDataAdapter.SelectCommand.CommandText = str;
                vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("numero", Numero);
                vSqlDataAdapter.SelectCommand.ExecuteNonQuery();
                vSqlDataAdapter.SelectCommand.Parameters.Clear();


                // Actualizo encabezados
                string NumeroCajaApertura = clsCajas.ConsultarIdCajaApertura(IdUsuario, IdCaja, vSqlDataAdapter);

                // This update-then-insert batch acts as an upsert keyed on numero: the update
                // changes an existing header, and the insert runs only when no header with that
                // number exists. Mes, FechaCreacion, IdUsuario, IdCaja, numerocajaapertura,
                // numeroticket, cantidadclientes, recogerdinero, the resolution fields, prefijo
                // and contingencia are set only by the insert, so an edit keeps their original
                // values.
                str = string.Format("update Facturas1\r\n" +
                                        "set Anulado=@anulado,\r\n" +
                                        "IdBodega=@idbodega,\r\n" +
                                        "Nit=@nit,\r\n" +
                                        "idsede=@idsede,\r\n" +
                                        "Vendedor=@vendedor,\r\n" +
                                        "Descuento=@descuento,\r\n" +
                                        "Observaciones=@observaciones,\r\n" +
                                        "FechaVencimiento=@fechavencimiento,\r\n" +
                                        "Fecha=@fecha,\r\n" +
                                        "placa=@placa,\r\n" +
                                        "kilometraje=@kilometraje,\r\n" +
                                        "espera=@espera,\r\n" +
                                        "ordenservicio=@ordenservicio,\r\n" +
                                        "IdCentroCosto=@idCentroCosto,\r\n" +
                                        "Cortesia=@cortesia,\r\n" +
                                        "Cotizacion=@cotizacion,\r\n" +
                                        "IdConsecutivo=@idconsecutivo,\r\n" +
                                        "IdContrato=@idcontrato,\r\n" +
                                        "propina=@propina,\r\n" +
                                        "Transmitido=@transmitido,\r\n" +
                                        "totalitems=@totalitems,\r\n" +
                                        "subtotal=@subtotal,\r\n" +
                                        "valordescuento=@valordescuento,\r\n" +
                                        "valoriva=@valoriva,\r\n" +
                                        "valorimpoconsumo=@valorimpoconsumo,\r\n" +
                                        "total=@total,\r\n" +
                                        "totalanticipo=@totalanticipo,\r\n" +
                                        "Flete=@flete,\r\n" +
                                        "idimpuesto=@idimpuesto,\r\n" +
                                        "porcretefuente=@porcretefuente,\r\n" +
                                        "retefuente=@retefuente,\r\n" +
                                        "reteiva=@reteiva,\r\n" +
                                        "reteica=@reteica,\r\n" +
                                        "tipoempresa=@tipoempresa, \r\n" +
                                        "tipocliente=@tipocliente,\r\n" +
                                        "calculareteiva=@calculareteiva,\r\n" +
                                        "calculareteica=@calculareteica,\r\n" +
                                        "valorpropina=@valorpropina, tipopedido=@tipopedido, vale=@vale,\r\n" +
                                        "totalipc=@totalipc, " +
                                        "total_icui=@total_icui, total_ibua=@total_ibua," +
                                        "idestudiante=@idestudiante" +
                                    "\r\n where  numero=@numero;" +
                                    "\r\n " +
                                    "\r\n insert into Facturas1(Numero, Mes, Anulado, IdBodega, Nit, idsede, Vendedor, Descuento, FechaCreacion, Observaciones, IdUsuario, FechaVencimiento, " +
                                                                                                                "Fecha, IdCaja, placa, kilometraje, espera, ordenservicio, IdCentroCosto, Cortesia, Cotizacion, IdConsecutivo, Flete, IdContrato, " +
                                                                                                                "propina, Transmitido, numerocajaapertura, totalitems, subtotal, valordescuento, valoriva, valorimpoconsumo, total, totalanticipo, idimpuesto, " +
                                                                                                                "porcretefuente, retefuente, reteiva, reteica, tipoempresa, tipocliente, calculareteiva, calculareteica, numeroticket, cantidadclientes, valorpropina, prefijo, desde, hasta, resolucion, fecharesolucion, fechafinresolucion, contingencia, tipopedido, vale, recogerdinero, " +
                                                                                                                "totalipc, total_icui, total_ibua, idestudiante)" +
                                    "\r\n select @numero, @mes, @anulado, @idbodega, @nit, @idsede, @vendedor, @descuento, @fechacreacion, @observaciones, @idusuario, @fechavencimiento, @fecha, @idcaja, @placa, " +
                                        "@kilometraje, @espera, @ordenservicio, @idCentroCosto, @cortesia, @cotizacion, @idconsecutivo, @flete, @idcontrato, @propina, @transmitido, @numerocajaapertura, " +
                                        "@totalitems, @subtotal, @valordescuento, @valoriva, @valorimpoconsumo, @total, @totalanticipo, @idimpuesto, @porcretefuente, @retefuente, @reteiva, @reteica, " +
                                        "@tipoempresa, @tipocliente, @calculareteiva, @calculareteica, @numeroticket, @cantidadclientes, @valorpropina, @prefijo, @desde, @hasta, @resolucion, @fecharesolucion, @fechafinresolucion, @contingencia, @tipopedido, @vale, @recogerdinero," +
                                          "@totalipc, @total_icui, @total_ibua, @idestudiante" +
                                    "\r\n  where NOT EXISTS(select Numero from Facturas1 where numero=@numero);  "
                                    );
                // Both statements in the batch share one parameter set and run in a single round
                // trip.
                vSqlDataAdapter.SelectCommand.CommandText = str;

                // SqlClient accepts parameter names with or without the leading @, so "numero"
                // binds to @numero.
                vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("numero", Numero);
                // Only the first six characters of the login month are stored; a shorter value
                // makes Substring throw and roll back the save. The same slice is used for detail
                // stock, payments and CxC.
                vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("anulado", Anulado);
                vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("idbodega", IdBodega);
                vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("nit", Nit);
                vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("idsede", idsede);
                vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("vendedor", Vendedor);
                vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("descuento", Descuento);
                vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("observaciones", Observaciones);
                vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("idusuario", IdUsuario);
                vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("idcaja", IdCaja);
                vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("placa", placa);
                vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("fechacreacion", FechaCreacion);
                vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("fechavencimiento", FechaVencimiento);
                vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("fecha", Fecha);
                vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("kilometraje", kilometraje);
                // New headers are always written with espera false and an empty contract id;
                // neither comes from the caller.
                vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("espera", false);
                vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("ordenservicio", OrdenServicio);
                vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("IdCentroCosto", CentroCosto);
                vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("cortesia", Cortesia);
                vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("cotizacion", Cotizacion);
                vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("idconsecutivo", IdConsecutivo);
                vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("flete", Flete);
                vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("idcontrato", "");
                vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("propina", paraPorcentajePropina);
                vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("transmitido", paraTrasmitido);
                // The open cash-register session resolved above is recorded on a new header and
                // repeated on every payment row below.
                vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("numerocajaapertura", NumeroCajaApertura);
                vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("totalitems", paratotalitems);
                vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("subtotal", parasubtotal);
                vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("valordescuento", paravalordescuento);
                vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("valoriva", paravaloriva);
                vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("valorimpoconsumo", paravalorimpoconsumo);
                vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("total", paratotal);
                vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("totalanticipo", paratotalanticipo);
                vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("idimpuesto", paraidimpuesto);
                vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("porcretefuente", paraporcretefuente);
                vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("retefuente", pararetefuente);
                vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("reteiva", parareteiva);
                vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("reteica", parareteica);
                vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("tipoempresa", paratipoempresa);
                vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("tipocliente", paratipocliente);
                vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("calculareteiva", paracalculareteiva);
                vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("calculareteica", paracalculareteica);
                vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("numeroticket", NumeroTicket);
                vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("cantidadclientes", paracantidadclientes);
                vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("valorpropina", paravalorpropina);
                // Taken from the login state, not from a parameter, and only stored when the
                // header is first inserted.
                vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("recogerdinero", drarolorLogin.RecogerDineroFactura);
                // Empty in edit mode; the insert is skipped then anyway, because the header
                // already exists.
                vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("prefijo", prefijofactura);
                vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("desde", desde);
                vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("hasta", hasta);
                vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("resolucion", resolucion);
                vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("fecharesolucion", fecharesolucion);
                vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("fechafinresolucion", fechafinresoluicon);
                vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("contingencia", contingencia);
                vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("tipopedido", paratipopedido);
                vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("vale", paravale);
                vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("totalipc", paratotalipc);
                vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("total_icui", paratotal_icui);
                vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("total_ibua", paratotal_ibua);
                vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("idestudiante", pidestudiante);
                // Executes the update and the guarded insert together; exactly one of them affects
                // a row, as long as numero is unique in Facturas1.
                vSqlDataAdapter.SelectCommand.ExecuteNonQuery();
                vSqlDataAdapter.SelectCommand.Parameters.Clear();

                //ACTUALIZAR FE_DOCUMENTOS
                if (transmitefactura)
                {
                    // The update only touches rows not yet transmitted, and the insert only runs
                    // when no untransmitted row exists for the number. So once a row is marked
                    // transmitted, saving again adds a new untransmitted row for the same document
                    // instead of changing the transmitted one.
                    vSqlDataAdapter.SelectCommand.CommandText = string.Format("UPDATE fe_documentos\r\n" +
                    "SET nit = @nit,\r\n" +
                        "nombres = @nombres,\r\n" +
                        "fechadocumento = @fechadocumento,\r\n" +
                        "fechavencimiento = @fechavencimiento,\r\n" +
                        "subtotal = @subtotal,\r\n" +
                        "iva = @iva,\r\n" +
                        "impoconsumo = @impoconsumo,\r\n" +
                        "valor = @valor\r\n" +
                    "WHERE documento = @numero \r\n" +
                    "AND ISNULL(transmitido,0) = 0;\r\n" +
                    "\r\n" +
                    "INSERT INTO fe_documentos (\r\n" +
                        "documento, tipo, nit, nombres, valor, \r\n" +
                        "fechacreacion, fechadocumento, fechavencimiento, \r\n" +
                        "transmitido, subtotal, iva, impoconsumo\r\n" +
                    ")\r\n" +
                    "SELECT @numero, @tipo, @nit, @nombres, @valor, \r\n" +
                           "@fechacreacion, @fechadocumento, @fechavencimiento, \r\n" +
                           "0, @subtotal, @iva, @impoconsumo\r\n" +
                    "WHERE NOT EXISTS(\r\n" +
                        "SELECT documento \r\n" +
                        "FROM fe_documentos \r\n" +
                        "WHERE documento = @numero \r\n" +
                        "AND ISNULL(transmitido,0) = 0\r\n" +
                    "); ");
                    vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("numero", Numero);
                    // The document type is "FP" when the resolution's fepos flag is true and "F"
                    // otherwise.
                    if (facturaelectronica)
                        vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("tipo", "FP");
                    else
                        vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("tipo", "F");
                    vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("nit", Nit);
                    vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("nombres", paranombrecliente);
                    // The stored document value is the caller's total, while subtotal, IVA and
                    // impoconsumo are stored separately from their own parameters.
                    vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("valor", paratotal);
                    vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("fechadocumento", Fecha);
                    vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("fechavencimiento", FechaVencimiento);
                    vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("subtotal", parasubtotal);
                    vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("iva", paravaloriva);
                    vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("impoconsumo", paravalorimpoconsumo);
                    vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("fechacreacion", FechaCreacion);
                    vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("@ConfigIdConsecutivo", IdConsecutivoConfig);
                    vSqlDataAdapter.SelectCommand.ExecuteNonQuery();
                    vSqlDataAdapter.SelectCommand.Parameters.Clear();
                }
                else
                {
                    if (facturaelectronica)
                    {
                        // Same upsert as in the transmitefe branch, but reached only when fepos is
                        // true, so the type here is always "FP".
                        vSqlDataAdapter.SelectCommand.CommandText = string.Format("UPDATE fe_documentos\r\n" +
                        "SET nit = @nit,\r\n" +
                            "nombres = @nombres,\r\n" +
                            "fechadocumento = @fechadocumento,\r\n" +
                            "fechavencimiento = @fechavencimiento,\r\n" +
                            "subtotal = @subtotal,\r\n" +
                            "iva = @iva,\r\n" +
                            "impoconsumo = @impoconsumo,\r\n" +
                            "valor = @valor\r\n" +
                        "WHERE documento = @numero \r\n" +
                        "AND ISNULL(transmitido,0) = 0;\r\n" +
                        "\r\n" +
                        "INSERT INTO fe_documentos (\r\n" +
                            "documento, tipo, nit, nombres, valor, \r\n" +
                            "fechacreacion, fechadocumento, fechavencimiento, \r\n" +
                            "transmitido, subtotal, iva, impoconsumo\r\n" +
                        ")\r\n" +
                        "SELECT @numero, @tipo, @nit, @nombres, @valor, \r\n" +
                               "@fechacreacion, @fechadocumento, @fechavencimiento, \r\n" +
                               "0, @subtotal, @iva, @impoconsumo\r\n" +
                        "WHERE NOT EXISTS(\r\n" +
                            "SELECT documento \r\n" +
                            "FROM fe_documentos \r\n" +
                            "WHERE documento = @numero \r\n" +
                            "AND ISNULL(transmitido,0) = 0\r\n" +
                        ");");
                        vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("numero", Numero);
                        vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("tipo", "FP");
                        vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("nit", Nit);
                        vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("nombres", paranombrecliente);
                        vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("valor", paratotal);
                        vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("fechadocumento", Fecha);
                        vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("fechavencimiento", FechaVencimiento);
                        vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("subtotal", parasubtotal);
                        vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("iva", paravaloriva);
                        vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("impoconsumo", paravalorimpoconsumo);
                        vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("fechacreacion", FechaCreacion);
                        vSqlDataAdapter.SelectCommand.ExecuteNonQuery();
                        vSqlDataAdapter.SelectCommand.Parameters.Clear();
                    }
                }

                // An unset or empty FacturaNegativos value is normalised to "0", which enables the
                // stock checks below; any other value skips the checks but still posts the sales.
                string FacturaNegativos = clsConfiguracion.SeleccionarValor("FacturaNegativos");
                if (string.IsNullOrEmpty(FacturaNegativos)) FacturaNegativos = "0";



                // Guardo los registros del detalle de la factura.
                if (Anulado == false)
                {
                    str = string.Format("delete from Facturas2 where numero=@numero");

                    vSqlDataAdapter.SelectCommand.CommandText = str;
                    vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("numero", Numero);
                    vSqlDataAdapter.SelectCommand.ExecuteNonQuery();
                    vSqlDataAdapter.SelectCommand.Parameters.Clear();
                }

                // ID, lote and saldo are reused across loop passes; lote is reset on every row
                // before use.
                string ID = "";
                string lote = "";
                decimal saldo;

                // Guardo los registros del detalle de la factura.
                if (Anulado == false)
                {

                    // Each detail row is validated, inserted into Facturas2, checked against stock
                    // and then posted to SaldosBodega, all inside the transaction, so one bad row
                    // undoes the whole invoice.
                    for (int h = 0; h < dtDetalleFactura.Rows.Count; h++)
                    {
                        // A negative line value aborts the save while a value of zero passes; the
                        // quantity must be strictly greater than zero.
                        if (decimal.Parse(dtDetalleFactura.Rows[h]["Valor"].ToString()) < 0)
                            throw (new Exception(string.Format(("No se puede guardar el documento porque tiene registros con valor en cero, por favor verifique!"))));

                        if (decimal.Parse(dtDetalleFactura.Rows[h]["Cantidad"].ToString()) <= 0)
                            throw (new Exception(string.Format(("No se puede guardar el documento porque tiene registros con valor en cero, por favor verifique!"))));

                        // A row whose reference is not found is skipped silently: no detail row,
                        // no stock check and no stock posting.
                        dtValidarReferencia = clsReferencias.SeleccionarTipoRefer(dtDetalleFactura.Rows[h]["IdReferencia"].ToString(), vSqlDataAdapter);
                        if (dtValidarReferencia.Rows.Count == 0)
                        {
                            continue;
                        }

                        // The ID is built from the invoice number and the row position h,
                        // including positions of rows skipped above.
                        ID = GenerarID(Numero, h);
                        str = string.Format("insert into Facturas2(ID, Numero, IdReferencia, Descripcion, Cantidad, Valor, IVA, Descuento, Anulado, remision, pedido, idfuente, numordenservicio, oculto, impoconsumo, imprimir, estado, tipo, idregistro, comandaenviada, fechaenviocomanda, idvendedor, costo, idbodega, lote, ipc, imp_icui, imp_ibua)\r\n" +
                                                "values(@id, @numero, @idreferencia, @descripcion, @cantidad, @valor, @iva, @descuento, @anulado, @remision, @pedido, @idfuente, @numordenservicio, @oculto, @impoconsumo, @imprimir, @estado, @tipo, @idregistro, @comandaenviada, @fechaenviocomanda, @idvendedor, @costo, @idbodega, @lote, @ipc, @imp_icui, @imp_ibua)");

                        vSqlDataAdapter.SelectCommand.CommandText = str;

                        vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("id", ID);
                        vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("numero", Numero);
                        vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalleFactura.Rows[h]["IdReferencia"]);
                        vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("descripcion", dtDetalleFactura.Rows[h]["Descripcion"]);
                        // The quantity is kept to three decimals and the line value to two, both
                        // with .NET's default to-even rounding.
                        vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("cantidad", Math.Round(decimal.Parse(dtDetalleFactura.Rows[h]["Cantidad"].ToString()), 3));
                        vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("valor", Math.Round(decimal.Parse(dtDetalleFactura.Rows[h]["Valor"].ToString()), 2));
                        vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("iva", dtDetalleFactura.Rows[h]["IVA"].ToString());
                        vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("descuento", dtDetalleFactura.Rows[h]["Descuento"].ToString());
                        vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("anulado", false);
                        vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("remision", "");
                        vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("pedido", "");
                        vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("idfuente", "");
                        vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("numordenservicio", "");
                        vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("oculto", dtDetalleFactura.Rows[h]["oculto"].ToString());
                        // An empty impoconsumo is stored as "0" instead of an empty string.
                        vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("impoconsumo", dtDetalleFactura.Rows[h]["impoconsumo"].ToString() == "" ? "0" : dtDetalleFactura.Rows[h]["impoconsumo"]);
                        // The (object) cast gives both branches of the conditional a common type;
                        // an empty value becomes false.
                        vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("imprimir", dtDetalleFactura.Rows[h]["imprimir"].ToString() == "" ? (object)false : dtDetalleFactura.Rows[h]["imprimir"]);
                        vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("comandaenviada", dtDetalleFactura.Rows[h]["comandaenviada"].ToString() == "" ? (object)false : dtDetalleFactura.Rows[h]["comandaenviada"]);
                        vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("estado", dtDetalleFactura.Rows[h]["estado"].ToString());
                        vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("tipo", dtDetalleFactura.Rows[h]["tipo"].ToString());
                        vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("idregistro", dtDetalleFactura.Rows[h]["idregistro"].ToString());
                        // Passed as read from the table, so a DBNull in the row is sent as SQL
                        // NULL.
                        vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("fechaenviocomanda", dtDetalleFactura.Rows[h]["fechaenviocomanda"]);
                        vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("idvendedor", dtDetalleFactura.Rows[h]["idvendedor"]);
                        vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("costo", Math.Round(decimal.Parse(dtDetalleFactura.Rows[h]["costo"].ToString()), 2));
                        vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("idbodega", dtDetalleFactura.Rows[h]["idbodega"].ToString() == "" ? IdBodega : dtDetalleFactura.Rows[h]["idbodega"].ToString());                        
                        // Empty tax cells become 0 before parsing. The source table must still
                        // contain the ipc, ibua and icui columns, or reading them throws.
                        vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("ipc", Math.Round(decimal.Parse(dtDetalleFactura.Rows[h]["ipc"].ToString() == "" ? "0": dtDetalleFactura.Rows[h]["ipc"].ToString()), 2));
                        vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("imp_ibua", Math.Round(decimal.Parse(dtDetalleFactura.Rows[h]["ibua"].ToString() == "" ? "0" : dtDetalleFactura.Rows[h]["ibua"].ToString()), 2));
                        vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("imp_icui", Math.Round(decimal.Parse(dtDetalleFactura.Rows[h]["icui"].ToString() == "" ? "0" : dtDetalleFactura.Rows[h]["icui"].ToString()), 2));
                        // The lote column is optional in the caller's table; when it is absent the
                        // line is stored with an empty lote.
                        if (dtDetalleFactura.Columns.Contains("lote")) vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("lote", dtDetalleFactura.Rows[h]["lote"].ToString());
                        else vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("lote", "");

                        vSqlDataAdapter.SelectCommand.ExecuteNonQuery();
                        vSqlDataAdapter.SelectCommand.Parameters.Clear();

                        // Reset on each row so a lote from the previous row cannot carry over when
                        // the column is missing.
                        lote = "";
                        if (dtDetalleFactura.Columns.Contains("lote")) lote = dtDetalleFactura.Rows[h]["lote"].ToString();

                        // The stock check runs after the detail row has been inserted; if it
                        // throws, the rollback removes that row along with everything else.
                        if (FacturaNegativos == "0")
                        {


                            // verifica saldo disponible.
                            if (bool.Parse(dtValidarReferencia.Rows[0]["Tipo"].ToString()) == false)
                            {
                                // In edit mode this balance is read after the old quantities were
                                // given back above, so the edited invoice is checked against stock
                                // that no longer includes its own previous sale.
                                saldo = clsSaldosBodega.ConsultarSaldosBodega(dtDetalleFactura.Rows[h]["IdReferencia"].ToString(), dtDetalleFactura.Rows[h]["idbodega"].ToString() == "" ? IdBodega : dtDetalleFactura.Rows[h]["idbodega"].ToString(), lote, vSqlDataAdapter);


                                if (bool.Parse(dtValidarReferencia.Rows[0]["Compuesto"].ToString() == "" ? "False" : dtValidarReferencia.Rows[0]["Compuesto"].ToString()) == false)
                                {
                                    // The check uses the unrounded quantity and a strict
                                    // comparison: a balance of 4 allows a quantity of 4 but
                                    // rejects 4.5.
                                    if (decimal.Parse(dtDetalleFactura.Rows[h]["Cantidad"].ToString()) > saldo)
                                    {
                                        throw (new Exception(string.Format(("La referencia {0} no tiene inventario disponible. Saldo disponible: {1}, Cantidad ingresada: {2} , por favor verifique!"), dtDetalleFactura.Rows[h]["IdReferencia"].ToString(), saldo, decimal.Parse(dtDetalleFactura.Rows[h]["Cantidad"].ToString()))));
                                    }
                                }
                                else
                                {
                                    // A composite that does not handle inventory is checked
                                    // against its own balance, just like a plain reference.
                                    if (bool.Parse(dtValidarReferencia.Rows[0]["ManejaInventario"].ToString()) == false)
                                    {
                                        if (decimal.Parse(dtDetalleFactura.Rows[h]["Cantidad"].ToString()) > saldo)
                                        {
                                            throw (new Exception(string.Format(("La referencia {0} no tiene inventario disponible. Saldo disponible: {1}, Cantidad ingresada: {2} , por favor verifique!"), dtDetalleFactura.Rows[h]["IdReferencia"].ToString(), saldo, decimal.Parse(dtDetalleFactura.Rows[h]["Cantidad"].ToString()))));
                                        }
                                    }
                                    else
                                    {
                                        // For a composite that handles inventory, each component's
                                        // required amount is checked against the Saldo column
                                        // returned by SeleccionarReferenciaCompuesto, not against
                                        // the saldo read above.
                                        dt = clsProduccionCompuestos.SeleccionarReferenciaCompuesto(dtDetalleFactura.Rows[h]["IdReferencia"].ToString(), dtDetalleFactura.Rows[h]["idbodega"].ToString() == "" ? IdBodega : dtDetalleFactura.Rows[h]["idbodega"].ToString(), vSqlDataAdapter);


                                        for (int j = 0; j < dt.Rows.Count; j++)
                                        {
                                            if (clsReferencias.EsProducto(dt.Rows[j]["IdReferencia"].ToString(), vSqlDataAdapter) == true)
                                            {
                                                // The required amount is the component quantity per
                                                // unit times the line quantity. For example, 0.25
                                                // per unit times 3 units needs 0.75, which a
                                                // component Saldo of 0.5 cannot cover, so the save
                                                // aborts.
                                                if ((decimal.Parse(dt.Rows[j]["Cantidad"].ToString()) * decimal.Parse(dtDetalleFactura.Rows[h]["Cantidad"].ToString())) > decimal.Parse(dt.Rows[j]["Saldo"].ToString()))
                                                {
                                                    throw (new Exception(string.Format(("El insumo {0} no tiene inventario disponible. Saldo disponible: {1}, Cantidad a descargar: {2} , por favor verifique!"), dt.Rows[j]["IdReferencia"].ToString(), decimal.Parse(dt.Rows[j]["Saldo"].ToString()), decimal.Parse(dt.Rows[j]["Cantidad"].ToString()) * decimal.Parse(dtDetalleFactura.Rows[h]["Cantidad"].ToString()))));
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }


                        // actualiza inventario.
                        if (bool.Parse(dtValidarReferencia.Rows[0]["Tipo"].ToString()) == false)
                        {
                            if (bool.Parse(dtValidarReferencia.Rows[0]["Compuesto"].ToString() == "" ? "False" : dtValidarReferencia.Rows[0]["Compuesto"].ToString()) == false)
                            {
                                // The inserted row uses the login month only as its mes; the
                                // existence test ignores mes, so an existing row from any month
                                // receives the update instead.
                                str = string.Format("UPDATE SaldosBodega " +
                                                "SET ventas = ventas + @cantidad " +
                                                "WHERE idbodega = @idbodega " +
                                                "AND UPPER(idreferencia) = UPPER(@idreferencia)" +
                                                "AND ISNULL(UPPER(lote),'') = UPPER(@lote);\r\n" +
                                                "\r\n" +
                                                "INSERT INTO saldosbodega (\r\n" +
                                                    "IdBodega, mes, IdReferencia, SaldoInicial,\r\n" +
                                                    "Ventas, Compras, Entradas, Salidas, \r\n" +
                                                    "costoponderado, lote\r\n" +
                                                ")\r\n" +
                                                "SELECT \r\n" +
                                                    "@idbodega as IdBodega,\r\n" +
                                                    "@mes as mes, \r\n" +
                                                    "@idreferencia as IdReferencia, \r\n" +
                                                    "0 as SaldoInicial, \r\n" +
                                                    "@cantidad as Ventas, \r\n" +
                                                    "0 as Compras, \r\n" +
                                                    "0 as Entradas, \r\n" +
                                                    "0 as Salidas, \r\n" +
                                                    "0 as costoponderado, \r\n" +
                                                    "@lote\r\n" +
                                                "WHERE NOT EXISTS(\r\n" +
                                                    "SELECT * \r\n" +
                                                    "FROM saldosbodega \r\n" +
                                                    "WHERE idbodega = @idbodega \r\n" +
                                                    "AND UPPER(idreferencia) = UPPER(@idreferencia)\r\n" +
                                                    "AND ISNULL(UPPER(lote),'') = UPPER(@lote)\r\n" +
                                                ");");

                                vSqlDataAdapter.SelectCommand.CommandText = str;

                                // In this branch the lote comes from the detail row, while the
                                // composite branch below takes each component's lote from the
                                // component list.
                                vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                                vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("lote", lote);
                                vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("idbodega", dtDetalleFactura.Rows[h]["idbodega"].ToString() == "" ? IdBodega : dtDetalleFactura.Rows[h]["idbodega"].ToString());
                                vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalleFactura.Rows[h]["IdReferencia"].ToString());
                                // Posted with three decimals, the same rounding used for the
                                // stored detail quantity.
                                vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("cantidad", Math.Round(decimal.Parse(dtDetalleFactura.Rows[h]["Cantidad"].ToString()), 3));
                                vSqlDataAdapter.SelectCommand.ExecuteNonQuery();
                                vSqlDataAdapter.SelectCommand.Parameters.Clear();
                            }
                            else
                            {
                                if (bool.Parse(dtValidarReferencia.Rows[0]["ManejaInventario"].ToString()) == false)
                                {
                                    // This insert has no column list, so its values are matched by
                                    // position and only line up while SaldosBodega keeps its
                                    // columns in the order listed.
                                    str = string.Format("UPDATE SaldosBodega " +
                                                "SET ventas = ventas + @cantidad " +
                                                "WHERE idbodega = @idbodega " +
                                                "AND UPPER(idreferencia) = UPPER(@idreferencia) " +
                                                "AND ISNULL(UPPER(lote),'') = UPPER(@lote);\r\n" +
                                                "\r\n" +
                                                "INSERT INTO saldosbodega\r\n" +
                                                "SELECT \r\n" +
                                                    "@idbodega as bodega, \r\n" +
                                                    "@mes as mes, \r\n" +
                                                    "@idreferencia as idreferencia, \r\n" +
                                                    "0 as saldoinicial, \r\n" +
                                                    "@cantidad as ventas, \r\n" +
                                                    "0 as compras, \r\n" +
                                                    "0 as entradas, \r\n" +
                                                    "0 as salidas, \r\n" +
                                                    "0 as costoponderado, \r\n" +
                                                    "@lote\r\n" +
                                                "WHERE NOT EXISTS(\r\n" +
                                                    "SELECT * \r\n" +
                                                    "FROM saldosbodega \r\n" +
                                                    "WHERE idbodega = @idbodega \r\n" +
                                                    "AND UPPER(idreferencia) = UPPER(@idreferencia)\r\n" +
                                                    "AND ISNULL(UPPER(lote),'') = UPPER(@lote)\r\n" +
                                                ");");

                                    vSqlDataAdapter.SelectCommand.CommandText = str;

                                    vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                                    vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("idbodega", dtDetalleFactura.Rows[h]["idbodega"].ToString() == "" ? IdBodega : dtDetalleFactura.Rows[h]["idbodega"].ToString());
                                    vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalleFactura.Rows[h]["IdReferencia"].ToString());
                                    vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("lote", lote);
                                    vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("cantidad", Math.Round(decimal.Parse(dtDetalleFactura.Rows[h]["Cantidad"].ToString()), 3));
                                    vSqlDataAdapter.SelectCommand.ExecuteNonQuery();
                                    vSqlDataAdapter.SelectCommand.Parameters.Clear();
                                }
                                else
                                {
                                    // The components are fetched again with the same arguments as
                                    // in the stock check, because dt may have been replaced since
                                    // that check.
                                    dt = clsProduccionCompuestos.SeleccionarReferenciaCompuesto(dtDetalleFactura.Rows[h]["IdReferencia"].ToString(), dtDetalleFactura.Rows[h]["idbodega"].ToString() == "" ? IdBodega : dtDetalleFactura.Rows[h]["idbodega"].ToString(), vSqlDataAdapter);


                                    for (int j = 0; j < dt.Rows.Count; j++)
                                    {
                                        if (clsReferencias.EsProducto(dt.Rows[j]["IdReferencia"].ToString(), vSqlDataAdapter) == true)
                                        {
                                            str = string.Format("UPDATE SaldosBodega " +
                                                        "SET ventas = ventas + @cantidad " +
                                                        "WHERE IdBodega = @idbodega " +
                                                        "AND UPPER(idreferencia) = UPPER(@idreferencia)" +
                                                        "AND ISNULL(UPPER(lote),'') = UPPER(@lote);\r\n" +
                                                        "\r\n" +
                                                        "INSERT INTO saldosbodega\r\n" +
                                                        "SELECT \r\n" +
                                                            "@idbodega as bodega, \r\n" +
                                                            "@mes as mes, \r\n" +
                                                            "@idreferencia as idreferencia, \r\n" +
                                                            "0 as saldoinicial, \r\n" +
                                                            "@cantidad as ventas, \r\n" +
                                                            "0 as compras, \r\n" +
                                                            "0 as entradas, \r\n" +
                                                            "0 as salidas, \r\n" +
                                                            "0 as costoponderado, \r\n" +
                                                            "@lote\r\n" +
                                                        "WHERE NOT EXISTS(\r\n" +
                                                            "SELECT * \r\n" +
                                                            "FROM saldosbodega \r\n" +
                                                            "WHERE idbodega = @idbodega \r\n" +
                                                            "AND UPPER(idreferencia) = UPPER(@idreferencia)\r\n" +
                                                            "AND ISNULL(UPPER(lote),'') = UPPER(@lote)\r\n" +
                                                        ");");

                                            vSqlDataAdapter.SelectCommand.CommandText = str;

                                            vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                                            vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("idbodega", dtDetalleFactura.Rows[h]["idbodega"].ToString() == "" ? IdBodega : dtDetalleFactura.Rows[h]["idbodega"].ToString());
                                            vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("idreferencia", dt.Rows[j]["IdReferencia"].ToString());
                                            vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("lote", dt.Rows[j]["lote"].ToString());
                                            // Each component is increased by the line quantity
                                            // times its per-unit quantity, rounded to three
                                            // decimals.
                                            vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("cantidad", Math.Round(decimal.Parse(dtDetalleFactura.Rows[h]["Cantidad"].ToString()) * decimal.Parse(dt.Rows[j]["Cantidad"].ToString()), 3));
                                            vSqlDataAdapter.SelectCommand.ExecuteNonQuery();
                                            vSqlDataAdapter.SelectCommand.Parameters.Clear();
                                        }
                                    }
                                }
                            }

                        }

                    }
                }


                // Cambio del estado del ticket a facturado.
                str = string.Format("update Ticket1 \r\n" +
                                            "set facturado=1\r\n" +
                                               "where  numero=@numero");

                // Runs in every mode, annulled included, keyed on the caller's ticket number, so
                // the ticket is flagged as invoiced together with the invoice.
                vSqlDataAdapter.SelectCommand.CommandText = str;
                vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("numero", NumeroTicket);
                vSqlDataAdapter.SelectCommand.ExecuteNonQuery();
                vSqlDataAdapter.SelectCommand.Parameters.Clear();


                //El vehiculo pasa a camino a la casa.
                str = string.Format("update vehiculos\r\n" +
                                       "set color=''\r\n" +
                                       "where placa=@placa");
                // Runs on every save and clears the color of any vehicle row whose placa equals
                // the given plate.
                vSqlDataAdapter.SelectCommand.CommandText = str;
                vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("placa", placa);
                vSqlDataAdapter.SelectCommand.ExecuteNonQuery();
                vSqlDataAdapter.SelectCommand.Parameters.Clear();



                // Read from the stored header, so in edit mode it is the original creation date,
                // since the header update never changes FechaCreacion. It becomes the Fecha of
                // each payment row.
                DateTime FechaCreacionFactura = new DateTime();
                FechaCreacionFactura = SeleccionarFechaCreacion(Numero, vSqlDataAdapter);

                #region Anulacion de Formas de Pago
                //ANULAR FORMAS DE PAGO(Eliminacion)
                vSqlDataAdapter.SelectCommand.CommandText = string.Format("delete from FormasPago where numero=@numero");
                // Existing payment rows are always removed before the new set is written, annulled
                // or not, so payments are replaced rather than merged.
                vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("numero", Numero);
                vSqlDataAdapter.SelectCommand.ExecuteNonQuery();
                vSqlDataAdapter.SelectCommand.Parameters.Clear();
                #endregion

                // Without a payment table the method commits right here, skipping the receivable
                // and cash-register updates. For an annulled invoice AnularFormasPago is called
                // first.
                if (dtFormaPago == null)
                {
                    if (Anulado)
                    {
                        AnularFormasPago(Numero, vSqlDataAdapter);

                    }
                    vSqlTransaction.Commit(); // FIN TRANSACION
                    return Numero;
                }

                // Guardo las formas de pago
                for (int Forma = 0; Forma < dtFormaPago.Rows.Count; Forma++)
                {
                    // These writes modify the caller's table in place: FechaCobro is set to the
                    // invoice date, and empty Anulado and Devuelta cells become false and 0 before
                    // the values are read below.
                    dtFormaPago.Rows[Forma]["FechaCobro"] = Fecha;
                    if (dtFormaPago.Rows[Forma]["Anulado"].ToString() == "")
                        dtFormaPago.Rows[Forma]["Anulado"] = false;
                    if (dtFormaPago.Rows[Forma]["Devuelta"].ToString() == "")
                        dtFormaPago.Rows[Forma]["Devuelta"] = 0;

                    // The ID is derived from the invoice number and the row index, so repeated
                    // saves regenerate the same IDs for the same positions after the delete above.
                    ID = GenerarIDFormasPago(Numero, Forma);
                    str = string.Format("insert into FormasPago(ID, Numero, Tipo, Mes, Fecha, MedioPago, Cheque, Entidad, FechaCobro, Valor, Devuelta, Anulado, IdBodega, IdCaja, IdUsuario, numerocajaapertura, voucher)\r\n" +
                                                        "values(@id, @numero, @tipo, @mes, @fecha, @mediopago, @cheque, @entidad, @fechacobro, @valor, @devuelta, @anulado, @idbodega, @idcaja, @idusuario, @numerocajaapertura, @voucher)");

                    // The parameters are added before CommandText is assigned at the end of the
                    // loop body; the order does not matter as long as both are set before
                    // execution.
                    vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("id", ID);
                    vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("numero", Numero);
                    vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("tipo", "F");
                    vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                    vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("mediopago", dtFormaPago.Rows[Forma]["Codigo"].ToString());
                    vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("cheque", dtFormaPago.Rows[Forma]["Cheque"].ToString());
                    vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("entidad", dtFormaPago.Rows[Forma]["Entidad"].ToString());
                    vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("fechacobro", Fecha);
                    // Sent as the text "True" or "False", which SQL Server converts when storing
                    // into a bit column.
                    vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("anulado", dtFormaPago.Rows[Forma]["Anulado"].ToString());
                    vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("idbodega", IdBodega);
                    vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("idcaja", IdCaja);
                    vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("idusuario", IdUsuario);
                    vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("numerocajaapertura", NumeroCajaApertura);
                    vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("valor", dtFormaPago.Rows[Forma]["Valor"].ToString());
                    vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("fecha", FechaCreacionFactura);

                    // Change is stored for the cash code, whatever the number of payment rows. Any
                    // other code keeps its Devuelta only when it is the single payment row, so in
                    // a two-row payment a card row with Devuelta 5 is stored with 0.
                    if (dtFormaPago.Rows[Forma]["Codigo"].ToString() == "10") // Pago en efectivo
                        vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("devuelta", dtFormaPago.Rows[Forma]["Devuelta"].ToString());
                    else  // Pago con otro medio.
                    {

                        if (dtFormaPago.Rows.Count == 1)
                            vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("devuelta", dtFormaPago.Rows[Forma]["Devuelta"].ToString());
                        else
                            vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("devuelta", 0);
                    }

                    // The voucher column is optional; without it every payment row gets an empty
                    // voucher.
                    if (dtFormaPago.Columns.Contains("voucher"))
                        vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("voucher", dtFormaPago.Rows[Forma]["voucher"].ToString());
                    else
                        vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("voucher", "");

                    vSqlDataAdapter.SelectCommand.CommandText = str;
                    vSqlDataAdapter.SelectCommand.ExecuteNonQuery();
                    vSqlDataAdapter.SelectCommand.Parameters.Clear();
                }


                //Guardo saldo a favor del cliente

                vSqlDataAdapter.SelectCommand.CommandText = string.Format("select * from MediosPago where estado=1");
                // Active payment methods are loaded once, then used to look up the GeneraCxC flag
                // for each payment row.
                vSqlDataAdapter.Fill(dtMedios);


                // Sum of the payment values whose method generates a receivable; it is kept as a
                // double and passed as such to the CxC statement.
                Double VarSaldoInicial = 0;

                for (int j = 0; j < dtFormaPago.Rows.Count; j++)
                {
                    DataRow[] foundRows;
                    // The filter expects the row's code to be among the active methods; if it is
                    // not, foundRows is empty, reading foundRows[0] throws, and the save rolls
                    // back.
                    foundRows = dtMedios.Select(String.Format("codigo='{0}'", dtFormaPago.Rows[j]["Codigo"].ToString()));

                    // Only methods flagged GeneraCxC add to the sum. For example, a payment of
                    // 30000 on a credit method plus 20000 in cash gives 30000, assuming only the
                    // credit method is flagged.
                    if (Convert.ToBoolean(foundRows[0]["GeneraCxC"].ToString()))
                    {
                        VarSaldoInicial = VarSaldoInicial + double.Parse(dtFormaPago.Rows[j]["Valor"].ToString());
                    }
                }

                // genera cartera
                if (VarSaldoInicial > 0)
                {
                    // Upsert keyed on numero: an existing receivable gets the new balance, Nit and
                    // due date but keeps its Mes, Fecha, Anulado, Debitos and Creditos; otherwise
                    // a new row starts with zero debits and credits.
                    vSqlDataAdapter.SelectCommand.CommandText = string.Format("update CxC\r\n" +
                                                                       "set SaldoInicial=@saldoinicial, Nit=@nit, Vencimiento=@fechavencimiento\r\n" +
                                                                       "where numero=@numero;\r\n" +
                                                                       "\r\n" +
                                                                       "insert into CxC (Numero, Mes, Nit, Anulado, Fecha, Vencimiento, SaldoInicial, Debitos, Creditos)\r\n" +
                                                                       "select @numero, @mes, @nit, @anulado, @fecha, @fechavencimiento, @saldoinicial, 0, 0 \r\n" +
                                                                       "where NOT EXISTS(select numero from CxC where numero=@numero);");

                    vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("numero", Numero);
                    vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                    vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("nit", Nit);
                    vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("anulado", Anulado);
                    vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("fechavencimiento", FechaVencimiento);
                    vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("fecha", Fecha);
                    vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("saldoinicial", VarSaldoInicial);
                    vSqlDataAdapter.SelectCommand.ExecuteNonQuery();
                    vSqlDataAdapter.SelectCommand.Parameters.Clear();
                }


                // Actualizo variables en las cajas.
                vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("idcaja", IdCaja);
                vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("numero", Numero);
                vSqlDataAdapter.SelectCommand.Parameters.AddWithValue("idusuario", IdUsuario);

                vSqlDataAdapter.SelectCommand.CommandText = string.Format("UPDATE Facturas1 set IdCaja= UPPER(@idcaja) WHERE Numero=@numero"); // Aqui coloco en mayusculas el ID caja
                vSqlDataAdapter.SelectCommand.ExecuteNonQuery();

                // Sets the session's first invoice only while it is still NULL, so only the first
                // invoice saved in an open session is recorded there.
                vSqlDataAdapter.SelectCommand.CommandText = string.Format("UPDATE CajasAperturas \r\n" +
                                                                    "SET facturainicial = UPPER(@numero) \r\n" +
                                                                    "WHERE caja = @idcaja \r\n" +
                                                                    "AND IdUsuario = UPPER(@idusuario) \r\n" +
                                                                    "AND fechacierre IS NULL \r\n" +
                                                                    "AND facturainicial IS NULL");
                vSqlDataAdapter.SelectCommand.ExecuteNonQuery();


                // The final invoice is overwritten on every save in an open session, so it holds
                // the number of the last save, including an edit of an older invoice.
                vSqlDataAdapter.SelectCommand.CommandText = string.Format("update CajasAperturas set facturafinal=@numero where UPPER(caja) = UPPER(@idcaja) AND UPPER(IdUsuario)= UPPER(@idusuario) AND fechacierre is null");
                vSqlDataAdapter.SelectCommand.ExecuteNonQuery();
                vSqlDataAdapter.SelectCommand.Parameters.Clear();

                // Committing here makes the counter advance, the header, detail, stock, payments
                // and receivable permanent together.
                vSqlTransaction.Commit(); // FIN TRANSACION
                return Numero;
            }
            catch (Exception exc)
            {
                // The text of whatever statement the shared command held when the failure happened
                // is appended to the message; if the failure came before SelectCommand was
                // created, an empty string is used.
                string cmd = vSqlDataAdapter.SelectCommand != null ? General.GetQuery(vSqlDataAdapter.SelectCommand) : "";
                // The rollback undoes every write made through the transaction, the consecutive
                // increment included.
                if (vSqlTransaction != null) vSqlTransaction.Rollback();
                // The new exception wraps exc.InnerException, not exc itself, and puts the
                // original message plus the SQL text in its own message.
                throw (new Exception((exc.Message + ". QUERY ERROR: " + cmd), exc.InnerException));
            }
            finally
            {
                // Cleanup runs on both success and failure; the connection is closed only if it is
                // still open, then disposed along with the transaction and adapter.
                if (vSqlConnection.State == ConnectionState.Open)
                    vSqlConnection.Close();
                vSqlConnection.Dispose();
                if (vSqlTransaction != null) vSqlTransaction.Dispose();
                vSqlDataAdapter.Dispose();
                dtconsecutivo.Dispose();
                dtValidarReferencia.Dispose();
                dtExistente.Dispose();
                dtdetalle.Dispose();
                dt.Dispose();
                dtMedios.Dispose();
                // The caller's tables are disposed here, so callers must treat them as consumed by
                // this method.
                if (dtSeriales != null)
                    dtSeriales.Dispose();
                if (dtFormaPago != null)
                    dtFormaPago.Dispose();
                if (dtDetalleFactura != null)
                    dtDetalleFactura.Dispose();
            }
        }
    }
}
