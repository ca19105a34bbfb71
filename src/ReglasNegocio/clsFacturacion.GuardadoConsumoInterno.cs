/*
 * Saves one internal consumption document and everything that depends on it inside a single SQL
 * Server transaction, then returns the number it was stored under. When no number is given, a new
 * one is drawn from the consecutive. The header in ConsumoInterno1 is updated or inserted and the
 * lines in ConsumoInterno2 are replaced; on a re-save, the sales of the old lines are first taken
 * back out of SaldosBodega before the new lines raise them again. The ticket is then marked
 * billed, the payment rows are rewritten, a receivable is upserted in CxC from the payment methods
 * that generate one, and the open register opening records the first and last numbers. The helpers
 * that take Da share its one SqlCommand, whose parameters are cleared after every statement, and
 * any failure rolls the whole transaction back.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using System.Windows.Forms;
using SELRAZO.Formularios;

namespace SELRAZO
{
    namespace ReglasNegocio
    {
        partial class clsFacturacion
        {
            /// <summary>
            /// Takes the header values, the lines in dtDetalleFactura and the payments in
            /// dtFormaPago, and returns the final Numero with its prefix. Totals, taxes and
            /// withholdings arrive as ready values and are written as given; nothing here
            /// recomputes them from the lines. dtDetalleFactura must not be null when Anulado is
            /// false, because its rows are read. A null dtFormaPago takes an early commit path
            /// instead. Strings sent through AddWithValue must not be null, since SqlClient treats
            /// a parameter whose Value is null as not supplied and the statement fails.
            /// </summary>
            public static string GuardarConsumoInterno(
                string IdConsecutivo,
                string Numero,
                string NumeroTicket,
                string Cotizacion,
                bool Anulado,
                string IdBodega,
                string CentroCosto,
                string Nit,
                string paranombrecliente,
                string Vendedor,
                decimal Descuento,
                decimal Cortesia,
                string Observaciones,
                string IdCaja,
                DataTable dtDetalleFactura,
                DateTime FechaVencimiento,
                DateTime Fecha,
                DateTime FechaCreacion,
                DataTable dtFormaPago,
                string placa,
                decimal kilometraje,
                string OrdenServicio,
                decimal Flete,
                DataTable dtSeriales,
                string IdUsuario,
                string idsede,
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
                string paratipopedido, 
                string paravale, 
                decimal paratotalipc, 
                decimal paratotal_icui, 
                decimal paratotal_ibua,
                string pidestudiante)
            {
                int IndConsec;
                // Conn, SqlTran and Da are declared outside the try block so that both the catch
                // and the finally can reach them whatever point the method fails at.
                SqlConnection Conn = new SqlConnection();
                // SqlTran starts as null so the catch can tell whether a transaction was ever
                // opened before it tries to roll back.
                SqlTransaction SqlTran = null;
                // Da carries the single command used for every statement in the method. Its
                // SelectCommand runs UPDATE, INSERT and DELETE statements through ExecuteNonQuery,
                // and it is also handed to the helper methods, so they work on the same
                // connection.
                SqlDataAdapter Da = new SqlDataAdapter();
                // The tables are created up front so the finally block can dispose them even when
                // an exception occurs before any of them is filled. Helper calls replace these
                // instances later.
                DataTable dtConsec = new DataTable();
                DataTable dtDatos = new DataTable();
                DataTable dtdetalle = new DataTable();
                DataTable dtrefer = new DataTable();
                DataTable dtComp = new DataTable();
                DataTable dtMedios = new DataTable();
                // StrSql holds each statement's text before it is assigned to CommandText. During
                // numbering it briefly holds the prefix instead.
                string StrSql;
                string StrIDDetalle;
                string StrIDFormasPago;
                string StrPrefijo;
                string StrDesde;
                string StrHasta;
                string StrResolucion;
                string StrFechaResolucion;
                string StrFechaFinResolucion;
                // DecSaldo receives the balance returned for the current line's reference,
                // warehouse and lot. It is compared with the line quantity only when the stock
                // check is enabled.
                decimal DecSaldo;
                // DblSaldoCxC is a double, summed from payment values parsed with double.Parse,
                // and it is written as SaldoInicial of the receivable.
                double DblSaldoCxC;
                bool BolContingencia;
                bool BolTransmitefe;
                bool BolFepos;

                // strNumeroCajaApertura is looked up once and reused for the header insert and for
                // every payment row.
                string strNumeroCajaApertura;
                // strfacturanegativos holds the FacturaNegativos setting, which decides whether
                // each line is checked against available stock.
                string strfacturanegativos;

                // conta is the row index shared by both payment loops, and each loop starts it
                // again at zero.
                Int32 conta;

                try
                {
                    // If the globalConexion entry is missing, the ConnectionStrings indexer
                    // returns null and this line throws before any transaction exists. The catch
                    // then skips the rollback because SqlTran is still null.
                    Conn.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                    Conn.Open();
                    // The transaction is opened before the first read, so the consecutive reads,
                    // the numbering and every write below share one transactional scope and are
                    // committed or rolled back together.
                    SqlTran = Conn.BeginTransaction();
                    Da.SelectCommand = new SqlCommand();
                    Da.SelectCommand.Connection = Conn;
                    // SqlClient requires a command on a connection with a pending local
                    // transaction to carry that transaction. Without this assignment, the first
                    // ExecuteNonQuery or Fill throws InvalidOperationException.
                    Da.SelectCommand.Transaction = SqlTran;

                    // Only the numbering branch sets StrPrefijo, so on a re-save it stays empty.
                    // The resolution strings below are overwritten on every call.
                    StrPrefijo = "";
                    StrDesde = "";
                    StrHasta = "";
                    StrResolucion = "";
                    StrFechaResolucion = "";
                    StrFechaFinResolucion = "";
                    // BolContingencia stays false unless the numbering branch sets it, so a
                    // caller-supplied number always carries false.
                    BolContingencia = false;
                    BolTransmitefe = false;
                    BolFepos = false;

                    // The resolution range, dates and e-invoicing flags come from the first row of
                    // the consecutive. If IdConsecutivo has no row, the indexing throws and the
                    // transaction is rolled back. BolTransmitefe and BolFepos are read here but
                    // not used again in this method.
                    dtConsec = clsConsecutivos.SeleccionarDatosResolucion(IdConsecutivo, Da);
                    // Each value goes through ToString, so a null column becomes an empty string,
                    // and that empty text is what reaches the header columns desde, hasta,
                    // resolucion and the two resolution dates.
                    StrDesde = dtConsec.Rows[0]["Desde"].ToString();
                    StrHasta = dtConsec.Rows[0]["Hasta"].ToString();
                    StrResolucion = dtConsec.Rows[0]["Resolucion"].ToString();
                    StrFechaResolucion = dtConsec.Rows[0]["FechaResolucion"].ToString();
                    StrFechaFinResolucion = dtConsec.Rows[0]["FechaFinResolucion"].ToString();

                    // A bit column read through ToString gives "True" or "False", which bool.Parse
                    // accepts. A null gives "" and is mapped to false, while any other text makes
                    // bool.Parse throw and the save roll back.
                    BolTransmitefe = dtConsec.Rows[0]["transmitefe"].ToString() == "" ? false : bool.Parse(dtConsec.Rows[0]["transmitefe"].ToString());                    
                    BolFepos = dtConsec.Rows[0]["fepos"].ToString() == "" ? false : bool.Parse(dtConsec.Rows[0]["fepos"].ToString());

                    // An empty Numero means a new document, so a number is taken and the
                    // consecutive is advanced inside the same transaction. A rollback therefore
                    // also undoes the advance. IndConsec is 1 for a new number and 2 when an
                    // existing number is re-saved.
                    if (Numero.Trim() == "")
                    {
                        // The consecutive comes back without the prefix, and it is this unprefixed
                        // value that is passed to AumentarConsecutivo on the following line.
                        Numero = clsConsecutivos.SeleccionarConsecutivo(IdConsecutivo, Da);
                        StrPrefijo = clsConsecutivos.SeleccionarPrefijo (IdConsecutivo, Da);
                        // StrSql is used here only to keep the prefix until the number is
                        // assembled; the next statement that sets StrSql overwrites it.
                        StrSql = StrPrefijo;
                        clsConsecutivos.AumentarConsecutivo(IdConsecutivo, Numero, StrPrefijo, Da);                        
                        // The stored number is the prefix followed by the consecutive. For
                        // example, a prefix of "CI" and a consecutive of "150" give "CI150".
                        Numero = StrSql+Numero;
                        IndConsec = 1;
                        // The contingency flag is only set for newly numbered documents, and only
                        // when the contingenciaactiva setting is exactly "1". An empty value in
                        // the contingencia column counts as false.
                        if (!String.IsNullOrEmpty(ConfigurationManager.AppSettings["contingenciaactiva"]))
                        {
                            if (ConfigurationManager.AppSettings["contingenciaactiva"].ToString() == "1")
                                BolContingencia = bool.Parse(dtConsec.Rows[0]["contingencia"].ToString() == "" ? "False" : dtConsec.Rows[0]["contingencia"].ToString());
                        }                      
                    }
                    else IndConsec = 2;
                    // Every value needed from dtConsec has already been copied into strings and
                    // flags, so nothing reads it after this point.
                    dtConsec.Dispose();

                    // This duplicate check only runs for newly generated numbers. A number that
                    // already exists means the consecutive is out of step with the stored
                    // documents, and the save is aborted.
                    if (IndConsec != 2)
                    {
                        // Seleccionar is called with the prefixed number, the same value that
                        // becomes the header key, so the check compares like with like.
                        dtDatos = Seleccionar(Numero, Da);
                        if (dtDatos.Rows.Count > 0)
                        {
                            throw new System.Exception(string.Format("Ya existe un registro con el nuevo consecutivo generado por el sistema. Numero: {0}, por favor comuníquese con el administrador del sistema!", Numero));
                        }
                    }

                    // A ticket that is already billed is rejected before anything is written.
                    // Ticket1 is marked as billed further down in the same transaction, which
                    // stops a second save of the same ticket.
                    if (PedidoFacturado (NumeroTicket, Da)) throw new System.Exception(string.Format("El ticket {0} ya fue facturado, por favor comuníquese con el administrador del sistema!", NumeroTicket));

                    // New numbers skip the reversal because they have no stored lines. The
                    // reversal also runs when Anulado is true. In that case no lines are inserted
                    // again, so voiding an existing number leaves its old line sales subtracted
                    // from SaldosBodega.
                    if (IndConsec == 2)
                    {
                        dtdetalle = SeleccionarDetalle(Numero, Da);
                        // When an existing number is re-saved, the sales already posted for its
                        // previous lines are subtracted here first, so the lines inserted further
                        // down can add them again without counting the stock twice. This reversal
                        // always runs before ConsumoInterno2 is deleted, because it reads the old
                        // lines from that table.
                        for (Int32 ij = 0; ij < dtdetalle.Rows.Count; ij++)
                        {
                            // In this reversal, a stored line whose reference returns no row makes
                            // Rows[0] throw and the save roll back, whereas the insert loop
                            // further down simply skips such a line.
                            dtrefer = clsReferencias.SeleccionarTipoRefer(dtdetalle.Rows[ij]["IdReferencia"].ToString(), Da);
                            // Only references whose Tipo is false take part in stock movements. A
                            // composite whose ManejaInventario is false is handled like a simple
                            // item, and one whose ManejaInventario is true moves its components
                            // instead.
                            if (!bool.Parse(dtrefer.Rows[0]["Tipo"].ToString ()))
                            {
                                // An empty Compuesto value is read as False, so the reference is
                                // reversed as a simple item.
                                if (!bool.Parse(dtrefer.Rows[0]["Compuesto"].ToString() == "" ? "False" : dtrefer.Rows[0]["Compuesto"].ToString()))
                                {
                                    // The reversal is a plain UPDATE. When no SaldosBodega row
                                    // matches the warehouse, reference and lot, nothing changes
                                    // and no row is created, unlike the increase further down,
                                    // which inserts a missing row.
                                    StrSql = string.Format(@"UPDATE SaldosBodega 
                                        SET ventas = ventas - @cantidad
                                        WHERE IdBodega = @idbodega 
                                        AND UPPER(IdReferencia) = UPPER(@idreferencia)
                                        AND ISNULL(UPPER(lote),'') = UPPER(@lote)");

                                    Da.SelectCommand.CommandText = StrSql;
                                    Da.SelectCommand.Parameters.AddWithValue("idreferencia", dtdetalle.Rows[ij]["IdReferencia"].ToString());
                                    Da.SelectCommand.Parameters.AddWithValue("cantidad", Math.Round(decimal.Parse(dtdetalle.Rows[ij]["Cantidad"].ToString()), 2));
                                    // Each stored line carries its own warehouse, and an empty
                                    // idbodega falls back to the header IdBodega. For example, a
                                    // line stored with "B2" is reversed in B2 even when the header
                                    // names another warehouse.
                                    Da.SelectCommand.Parameters.AddWithValue("idbodega", dtdetalle.Rows[ij]["idbodega"].ToString() == "" ? IdBodega : dtdetalle.Rows[ij]["idbodega"].ToString());
                                    // The lot comes from the stored line, so the reversal reaches
                                    // the same lot row that the line's sale was added to.
                                    Da.SelectCommand.Parameters.AddWithValue("lote", dtdetalle.Rows[ij]["lote"].ToString());
                                    Da.SelectCommand.ExecuteNonQuery();
                                    // The same command serves every statement, so its parameters
                                    // are cleared after each execution. Leaving them would resend
                                    // stale values, and adding a parameter with the same name
                                    // again would make the next statement fail with a duplicate
                                    // declaration.
                                    Da.SelectCommand.Parameters.Clear();

                                }
                                else
                                {
                                    // Unlike Compuesto, ManejaInventario has no empty-value
                                    // default, so a null value makes bool.Parse throw and the
                                    // whole save roll back.
                                    if (!bool.Parse(dtrefer.Rows[0]["ManejaInventario"].ToString()))
                                    {
                                        StrSql = string.Format(@"UPDATE SaldosBodega 
                                        SET ventas = ventas - @cantidad
                                        WHERE IdBodega = @idbodega 
                                        AND UPPER(idreferencia) = UPPER(@idreferencia)
                                        AND ISNULL(UPPER(lote),'') = UPPER(@lote)");

                                        Da.SelectCommand.CommandText = StrSql;
                                        Da.SelectCommand.Parameters.AddWithValue("idreferencia", dtdetalle.Rows[ij]["IdReferencia"].ToString());
                                        Da.SelectCommand.Parameters.AddWithValue("lote", dtdetalle.Rows[ij]["lote"].ToString());
                                        Da.SelectCommand.Parameters.AddWithValue("cantidad", Math.Round(decimal.Parse(dtdetalle.Rows[ij]["Cantidad"].ToString()), 2));
                                        Da.SelectCommand.Parameters.AddWithValue("idbodega", dtdetalle.Rows[ij]["idbodega"].ToString() == "" ? IdBodega : dtdetalle.Rows[ij]["idbodega"].ToString());
                                        Da.SelectCommand.ExecuteNonQuery();
                                        Da.SelectCommand.Parameters.Clear();
                                    }
                                    else
                                    {// si es compuesto
                                        // Components are looked up by composite and warehouse.
                                        // Each component row supplies IdReferencia, lote and a
                                        // per-unit Cantidad, which the reversal reads.
                                        dtComp = clsProduccionCompuestos.SeleccionarReferenciaCompuesto(dtdetalle.Rows[ij]["IdReferencia"].ToString(), dtdetalle.Rows[ij]["idbodega"].ToString() == "" ? IdBodega : dtdetalle.Rows[ij]["idbodega"].ToString(), Da);
                                        // A composite that returns no component rows reverses
                                        // nothing at all.
                                        for (int ab = 0; ab < dtComp.Rows.Count; ab++)
                                        {
                                            // EsProducto is asked per component, and components
                                            // for which it returns false are passed over without a
                                            // stock change.
                                            if (clsReferencias.EsProducto(dtComp.Rows[ab]["IdReferencia"].ToString(), Da))
                                            {
                                                StrSql = string.Format(@"UPDATE SaldosBodega 
                                            SET ventas = ventas - @cantidad
                                            WHERE IdBodega = @idbodega 
                                            AND UPPER(idreferencia) = UPPER(@idreferencia)
                                            AND ISNULL(UPPER(lote),'') = UPPER(@lote)");
                                                Da.SelectCommand.CommandText = StrSql;
                                                // The component lot comes from the component row,
                                                // not from the stored line, so a line lot plays no
                                                // part for composites that move their components.
                                                Da.SelectCommand.Parameters.AddWithValue("idreferencia", dtComp.Rows[ab]["IdReferencia"].ToString());
                                                Da.SelectCommand.Parameters.AddWithValue("lote", dtComp.Rows[ab]["lote"].ToString());
                                                // A composite line moves each component by the line
                                                // quantity times the component quantity. For
                                                // example, 3 units of a composite that uses 0.25 of
                                                // a component give 0.75, rounded to 2 places.
                                                Da.SelectCommand.Parameters.AddWithValue("cantidad", Math.Round(decimal.Parse(dtdetalle.Rows[ij]["Cantidad"].ToString()) * decimal.Parse(dtComp.Rows[ab]["Cantidad"].ToString()), 2));
                                                // Components are reversed in the warehouse of the
                                                // line, with the same fallback to the header
                                                // warehouse as simple items.
                                                Da.SelectCommand.Parameters.AddWithValue("idbodega", dtdetalle.Rows[ij]["idbodega"].ToString() == "" ? IdBodega : dtdetalle.Rows[ij]["idbodega"].ToString());
                                                Da.SelectCommand.ExecuteNonQuery();
                                                Da.SelectCommand.Parameters.Clear();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // SaldoInicial in CxC is set to zero before the payments are evaluated. When
                    // the payment methods below no longer generate a receivable, the old balance
                    // does not remain.
                    StrSql = string.Format(@" update cxc
	                                        set SaldoInicial=0                                                      
	                                        where Numero=@numero");
                    // Every statement text here goes through string.Format without arguments,
                    // which returns it unchanged because the text contains no braces.
                    Da.SelectCommand.CommandText = StrSql;
                    // Numero is already final at this point, prefixed when it was generated, so
                    // the CxC row is keyed by exactly the same value as the header.
                    Da.SelectCommand.Parameters.AddWithValue("numero", Numero);
                    Da.SelectCommand.ExecuteNonQuery();
                    Da.SelectCommand.Parameters.Clear();

                    // The header update does not set numerocajaapertura, so a re-save keeps the
                    // opening recorded on the first save, while the payment rows get the current
                    // one.
                    strNumeroCajaApertura = clsCajas.ConsultarIdCajaApertura(IdUsuario, IdCaja, Da);

                    // This is an upsert done as an update followed by an insert guarded by NOT
                    // EXISTS. A new number is inserted, and an existing number keeps its creation
                    // date, user, ticket and resolution fields while its other header fields are
                    // overwritten.
                    StrSql = string.Format(@"update ConsumoInterno1
	                                            set Anulado=@anulado,
                                                    IdBodega=@idbodega,
                                                    Nit=@nit,
                                                    idsede=@idsede,
                                                    Vendedor=@vendedor,
                                                    Descuento=@descuento,
                                                    Observaciones=@observaciones,                                                    
                                                    FechaVencimiento=@fechavencimiento,
                                                    Fecha=@fecha,                                                    
                                                    placa=@placa,
                                                    kilometraje=@kilometraje,
                                                    espera=@espera,
                                                    ordenservicio=@ordenservicio,
                                                    IdCentroCosto=@idCentroCosto,
                                                    Cortesia=@cortesia,
                                                    Cotizacion=@cotizacion,
                                                    IdConsecutivo=@idconsecutivo,                                                   
                                                    IdContrato=@idcontrato,                                                    
                                                    propina=@propina,
                                                    Transmitido=@transmitido,
                                                    totalitems=@totalitems,
                                                    subtotal=@subtotal,
                                                    valordescuento=@valordescuento,
                                                    valoriva=@valoriva,
                                                    valorimpoconsumo=@valorimpoconsumo,
                                                    total=@total,
                                                    totalanticipo=@totalanticipo,
                                                    Flete=@flete,
                                                    idimpuesto=@idimpuesto,
                                                    porcretefuente=@porcretefuente,
                                                    retefuente=@retefuente,
                                                    reteiva=@reteiva,
                                                    reteica=@reteica,
                                                    tipoempresa=@tipoempresa, 
                                                    tipocliente=@tipocliente,
                                                    calculareteiva=@calculareteiva,
                                                    calculareteica=@calculareteica,
                                                    valorpropina=@valorpropina, tipopedido=@tipopedido, vale=@vale,
                                                    totalipc=@totalipc,
                                                    total_icui=@total_icui, total_ibua=@total_ibua,
                                                    idestudiante=@idestudiante

	                                        where  numero=@numero;
                                          
	                                        insert into ConsumoInterno1(Numero, Mes, Anulado, IdBodega, Nit, idsede, Vendedor, Descuento, FechaCreacion, Observaciones, IdUsuario, FechaVencimiento, Fecha, IdCaja, placa, kilometraje, espera, ordenservicio, IdCentroCosto, Cortesia, Cotizacion, IdConsecutivo, Flete, IdContrato, propina, Transmitido, numerocajaapertura, totalitems, subtotal, valordescuento, valoriva, valorimpoconsumo, total, totalanticipo, idimpuesto, porcretefuente, retefuente, reteiva, reteica, tipoempresa, tipocliente, calculareteiva, calculareteica, numeroticket, cantidadclientes, valorpropina, prefijo, desde, hasta, resolucion, fecharesolucion, fechafinresolucion, contingencia, tipopedido, vale, recogerdinero, totalipc, total_icui, total_ibua, idestudiante)
	                                        select @numero, @mes, @anulado, @idbodega, @nit, @idsede, @vendedor, @descuento, @fechacreacion, @observaciones, @idusuario, @fechavencimiento, @fecha, @idcaja, @placa, @kilometraje, @espera, @ordenservicio, @idCentroCosto, @cortesia, @cotizacion, @idconsecutivo, @flete, @idcontrato, @propina, @transmitido, @numerocajaapertura, @totalitems, @subtotal, @valordescuento, @valoriva, @valorimpoconsumo, @total, @totalanticipo, @idimpuesto, @porcretefuente, @retefuente, @reteiva, @reteica, @tipoempresa, @tipocliente, @calculareteiva, @calculareteica, @numeroticket, @cantidadclientes, @valorpropina, @prefijo, @desde, @hasta, @resolucion, @fecharesolucion, @fechafinresolucion, @contingencia, @tipopedido, @vale, @recogerdinero, @totalipc, @total_icui, @total_ibua, @idestudiante
                                            where NOT EXISTS(select Numero from ConsumoInterno1 where numero=@numero);  ");
                    // The update and the guarded insert run as one batch in a single
                    // ExecuteNonQuery call and share the parameters added below. Values that only
                    // the insert uses are still supplied while the update runs.
                    Da.SelectCommand.CommandText = StrSql;
                    Da.SelectCommand.Parameters.AddWithValue("numero", Numero);
                    // Mes is taken from the first 6 characters of drarolorLogin.Mes. This throws if
                    // that value is shorter than 6 characters.
                    Da.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                    Da.SelectCommand.Parameters.AddWithValue("anulado", Anulado);
                    Da.SelectCommand.Parameters.AddWithValue("idbodega", IdBodega);
                    Da.SelectCommand.Parameters.AddWithValue("nit", Nit);
                    Da.SelectCommand.Parameters.AddWithValue("idsede", idsede);
                    Da.SelectCommand.Parameters.AddWithValue("vendedor", Vendedor);
                    Da.SelectCommand.Parameters.AddWithValue("descuento", Descuento);
                    Da.SelectCommand.Parameters.AddWithValue("observaciones", Observaciones);
                    Da.SelectCommand.Parameters.AddWithValue("idusuario", IdUsuario);
                    // IdCaja is stored here as passed, and only on insert. The later update near
                    // the end rewrites it in upper case on every save that reaches that step.
                    Da.SelectCommand.Parameters.AddWithValue("idcaja", IdCaja);
                    Da.SelectCommand.Parameters.AddWithValue("placa", placa);
                    Da.SelectCommand.Parameters.AddWithValue("fechacreacion", FechaCreacion);
                    Da.SelectCommand.Parameters.AddWithValue("fechavencimiento", FechaVencimiento);
                    Da.SelectCommand.Parameters.AddWithValue("fecha", Fecha);
                    Da.SelectCommand.Parameters.AddWithValue("kilometraje", kilometraje);
                    // espera is always written as false, on insert and on update alike, so a
                    // re-save sets it back to false.
                    Da.SelectCommand.Parameters.AddWithValue("espera", false);
                    Da.SelectCommand.Parameters.AddWithValue("ordenservicio", OrdenServicio);
                    Da.SelectCommand.Parameters.AddWithValue("IdCentroCosto", CentroCosto);
                    Da.SelectCommand.Parameters.AddWithValue("cortesia", Cortesia);
                    Da.SelectCommand.Parameters.AddWithValue("cotizacion", Cotizacion);
                    Da.SelectCommand.Parameters.AddWithValue("idconsecutivo", IdConsecutivo);
                    Da.SelectCommand.Parameters.AddWithValue("flete", Flete);
                    // IdContrato is always written as an empty string, so a re-save also replaces
                    // any stored contract with an empty one.
                    Da.SelectCommand.Parameters.AddWithValue("idcontrato", "");
                    // The propina column receives the tip percentage, while the valorpropina
                    // parameter further down receives the tip amount.
                    Da.SelectCommand.Parameters.AddWithValue("propina", paraPorcentajePropina);
                    // Transmitido is set from the argument on both insert and update, so a re-save
                    // can change it either way.
                    Da.SelectCommand.Parameters.AddWithValue("transmitido", paraTrasmitido);
                    Da.SelectCommand.Parameters.AddWithValue("numerocajaapertura", strNumeroCajaApertura);
                    Da.SelectCommand.Parameters.AddWithValue("totalitems", paratotalitems);
                    Da.SelectCommand.Parameters.AddWithValue("subtotal", parasubtotal);
                    Da.SelectCommand.Parameters.AddWithValue("valordescuento", paravalordescuento);

                    Da.SelectCommand.Parameters.AddWithValue("valoriva", paravaloriva);
                    Da.SelectCommand.Parameters.AddWithValue("valorimpoconsumo", paravalorimpoconsumo);
                    Da.SelectCommand.Parameters.AddWithValue("total", paratotal);
                    Da.SelectCommand.Parameters.AddWithValue("totalanticipo", paratotalanticipo);
                    Da.SelectCommand.Parameters.AddWithValue("idimpuesto", paraidimpuesto);
                    Da.SelectCommand.Parameters.AddWithValue("porcretefuente", paraporcretefuente);
					Da.SelectCommand.Parameters.AddWithValue("retefuente", pararetefuente);
					Da.SelectCommand.Parameters.AddWithValue("reteiva", parareteiva);
					Da.SelectCommand.Parameters.AddWithValue("reteica", parareteica);
					Da.SelectCommand.Parameters.AddWithValue("tipoempresa", paratipoempresa);
					Da.SelectCommand.Parameters.AddWithValue("tipocliente", paratipocliente);
					Da.SelectCommand.Parameters.AddWithValue("calculareteiva", paracalculareteiva);
					Da.SelectCommand.Parameters.AddWithValue("calculareteica", paracalculareteica);
					Da.SelectCommand.Parameters.AddWithValue("numeroticket", NumeroTicket);
					Da.SelectCommand.Parameters.AddWithValue("cantidadclientes", paracantidadclientes);
					Da.SelectCommand.Parameters.AddWithValue("valorpropina", paravalorpropina);
					// recogerdinero is read from drarolorLogin.RecogerDineroFactura and is set
					// only by the insert, so it stays as it was at the first save.
					Da.SelectCommand.Parameters.AddWithValue("recogerdinero", drarolorLogin.RecogerDineroFactura);
					Da.SelectCommand.Parameters.AddWithValue("prefijo", StrPrefijo);
					Da.SelectCommand.Parameters.AddWithValue("desde", StrDesde);
					Da.SelectCommand.Parameters.AddWithValue("hasta", StrHasta);
					Da.SelectCommand.Parameters.AddWithValue("resolucion", StrResolucion);
					Da.SelectCommand.Parameters.AddWithValue("fecharesolucion", StrFechaResolucion);
					Da.SelectCommand.Parameters.AddWithValue("fechafinresolucion", StrFechaFinResolucion);
					// contingencia is set only by the insert, so BolContingencia reaches only
					// documents whose header row is created in this call.
					Da.SelectCommand.Parameters.AddWithValue("contingencia", BolContingencia);
                    Da.SelectCommand.Parameters.AddWithValue("tipopedido", paratipopedido);
					Da.SelectCommand.Parameters.AddWithValue("vale", paravale);
					Da.SelectCommand.Parameters.AddWithValue("totalipc", paratotalipc);
					Da.SelectCommand.Parameters.AddWithValue("total_icui", paratotal_icui);
					Da.SelectCommand.Parameters.AddWithValue("total_ibua", paratotal_ibua);
					Da.SelectCommand.Parameters.AddWithValue("idestudiante", pidestudiante);
                    // The header is written before the lines and payments, so the row exists when
                    // SeleccionarFechaCreacion reads its creation date further down.
                    Da.SelectCommand.ExecuteNonQuery();
					Da.SelectCommand.Parameters.Clear();


                    // SeleccionarValor is not given Da, so it is not handed this transaction. Its
                    // result is read before any line is processed.
                    strfacturanegativos = clsConfiguracion.SeleccionarValor("FacturaNegativos");
                    if (string.IsNullOrEmpty(strfacturanegativos)) strfacturanegativos = "0";


                    if (!Anulado)
                    {
                        // The lines are deleted and then inserted again, so re-saving the same
                        // number replaces them rather than adding to them. A voided document keeps
                        // its stored lines and gets no new ones.
                        StrSql = string.Format(@"delete from ConsumoInterno2 where numero=@numero");
                        Da.SelectCommand.CommandText = StrSql;
                        Da.SelectCommand.Parameters.AddWithValue("numero", Numero);
                        Da.SelectCommand.ExecuteNonQuery();
                        Da.SelectCommand.Parameters.Clear();
                    }

                    StrIDDetalle = "";
                    var strLote = "";
                    DecSaldo = 0;

                    // dtDetalleFactura is read only inside this block, so a voided save never
                    // touches its rows. A null table is still handled by the null check in
                    // finally.
                    if (!Anulado)
                    {
                        // Rows are processed in order, and each row's insert, stock check and
                        // stock increase finish before the next row starts. When a later row is
                        // checked, the earlier rows' increases are already in SaldosBodega within
                        // this transaction.
                        for (Int32 ik = 0; ik < dtDetalleFactura.Rows.Count; ik++)
                        {
                            //validamos si hay algo cargado en el detalle y no se guarde
                            if (decimal.Parse(dtDetalleFactura.Rows[ik]["Valor"].ToString()) < 0)
                                throw new Exception("No se puede guardar el documento porque tiene registros con valor en cero, por favor verifique!");

                            // A Valor of exactly zero passes the earlier check, while a Cantidad
                            // of zero or less is rejected. Both checks run before the reference
                            // lookup, so they reject a row even when its reference would be
                            // skipped. An empty or non-numeric text makes decimal.Parse throw.
                            if (decimal.Parse(dtDetalleFactura.Rows[ik]["Cantidad"].ToString()) <= 0)
                                throw new Exception("No se puede guardar el documento porque tiene registros con valor en cero, por favor verifique!");

                            dtrefer = clsReferencias.SeleccionarTipoRefer(dtDetalleFactura.Rows[ik]["IdReferencia"].ToString(), Da);
                            // A line whose reference is not found is silently skipped. It is
                            // neither saved nor moved in stock.
                            if (dtrefer.Rows.Count == 0)
                                continue;

                            // The line ID is built from the number and the row index. Because of
                            // this, skipped rows leave gaps but never cause collisions.
                            StrIDDetalle = GenerarID(Numero, ik);

                            // The insert has no existence guard. It relies on the delete above
                            // having removed the old lines with this number, and on the IDs being
                            // unique within the call.
                            StrSql = @"insert into ConsumoInterno2(ID, Numero, IdReferencia, Descripcion, Cantidad, Valor, IVA, Descuento, Anulado, remision, pedido, idfuente, numordenservicio, oculto, impoconsumo, imprimir, estado, tipo, idregistro, comandaenviada, fechaenviocomanda, idvendedor, costo, idbodega, lote, ipc, imp_icui, imp_ibua)
                                                values(@id, @numero, @idreferencia, @descripcion, @cantidad, @valor, @iva, @descuento, @anulado, @remision, @pedido, @idfuente, @numordenservicio, @oculto, @impoconsumo, @imprimir, @estado, @tipo, @idregistro, @comandaenviada, @fechaenviocomanda, @idvendedor, @costo, @idbodega, @lote, @ipc, @imp_icui, @imp_ibua)";
                            Da.SelectCommand.CommandText = StrSql;
                            Da.SelectCommand.Parameters.AddWithValue("id", StrIDDetalle);
                            Da.SelectCommand.Parameters.AddWithValue("numero", Numero);
                            // IdReferencia, Descripcion, fechaenviocomanda and idvendedor are
                            // passed as raw row values, so a DBNull there is sent as SQL NULL.
                            // Columns read through ToString send an empty string instead.
                            Da.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalleFactura.Rows[ik]["IdReferencia"]);
                            Da.SelectCommand.Parameters.AddWithValue("descripcion", dtDetalleFactura.Rows[ik]["Descripcion"]);
                            // The quantity stored on the line is rounded to 3 places, the same as
                            // the stock increase below. The reversal at the top rounds to 2
                            // places, so a quantity with a third decimal is not fully reversed
                            // when the document is re-saved.
                            Da.SelectCommand.Parameters.AddWithValue("cantidad", Math.Round(decimal.Parse(dtDetalleFactura.Rows[ik]["Cantidad"].ToString()), 3));
                            // Valor is stored rounded to 2 places with .NET's default banker's
                            // rounding. For example, 10.125 is stored as 10.12 and 10.135 as
                            // 10.14.
                            Da.SelectCommand.Parameters.AddWithValue("valor", Math.Round(decimal.Parse(dtDetalleFactura.Rows[ik]["Valor"].ToString()), 2));
                            Da.SelectCommand.Parameters.AddWithValue("iva", dtDetalleFactura.Rows[ik]["IVA"].ToString());
                            Da.SelectCommand.Parameters.AddWithValue("descuento", dtDetalleFactura.Rows[ik]["Descuento"].ToString());
                            // Lines are inserted only when the header is not voided, so each new
                            // line is stored with anulado false.
                            Da.SelectCommand.Parameters.AddWithValue("anulado", false);
                            Da.SelectCommand.Parameters.AddWithValue("remision", "");
                            Da.SelectCommand.Parameters.AddWithValue("pedido", "");
                            Da.SelectCommand.Parameters.AddWithValue("idfuente", "");
                            Da.SelectCommand.Parameters.AddWithValue("numordenservicio", "");
                            Da.SelectCommand.Parameters.AddWithValue("oculto", dtDetalleFactura.Rows[ik]["oculto"].ToString());
                            // An empty impoconsumo becomes "0", and empty imprimir and
                            // comandaenviada become false. Any other value is sent exactly as the
                            // row holds it.
                            Da.SelectCommand.Parameters.AddWithValue("impoconsumo", dtDetalleFactura.Rows[ik]["impoconsumo"].ToString() == "" ? "0" : dtDetalleFactura.Rows[ik]["impoconsumo"]);
                            Da.SelectCommand.Parameters.AddWithValue("imprimir", dtDetalleFactura.Rows[ik]["imprimir"].ToString() == "" ? false : dtDetalleFactura.Rows[ik]["imprimir"]);
                            Da.SelectCommand.Parameters.AddWithValue("comandaenviada", dtDetalleFactura.Rows[ik]["comandaenviada"].ToString() == "" ? false : dtDetalleFactura.Rows[ik]["comandaenviada"]);
                            Da.SelectCommand.Parameters.AddWithValue("estado", dtDetalleFactura.Rows[ik]["estado"].ToString());
                            Da.SelectCommand.Parameters.AddWithValue("tipo", dtDetalleFactura.Rows[ik]["tipo"].ToString());
                            Da.SelectCommand.Parameters.AddWithValue("idregistro", dtDetalleFactura.Rows[ik]["idregistro"].ToString());
                            Da.SelectCommand.Parameters.AddWithValue("fechaenviocomanda", dtDetalleFactura.Rows[ik]["fechaenviocomanda"]);
                            Da.SelectCommand.Parameters.AddWithValue("idvendedor", dtDetalleFactura.Rows[ik]["idvendedor"]);
                            // costo has no empty-value default, so an empty or null costo makes
                            // decimal.Parse throw and the save roll back.
                            Da.SelectCommand.Parameters.AddWithValue("costo", Math.Round(decimal.Parse(dtDetalleFactura.Rows[ik]["costo"].ToString()), 2));
                            Da.SelectCommand.Parameters.AddWithValue("idbodega", dtDetalleFactura.Rows[ik]["idbodega"].ToString() == "" ? IdBodega : dtDetalleFactura.Rows[ik]["idbodega"].ToString());
                            // The row columns ipc, ibua and icui feed the table columns ipc,
                            // imp_ibua and imp_icui. An empty value becomes 0, and each is rounded
                            // to 2 places.
                            Da.SelectCommand.Parameters.AddWithValue("ipc", Math.Round(decimal.Parse(dtDetalleFactura.Rows[ik]["ipc"].ToString() == "" ? "0" : dtDetalleFactura.Rows[ik]["ipc"].ToString()), 2));
                            Da.SelectCommand.Parameters.AddWithValue("imp_ibua", Math.Round(decimal.Parse(dtDetalleFactura.Rows[ik]["ibua"].ToString() == "" ? "0" : dtDetalleFactura.Rows[ik]["ibua"].ToString()), 2));
                            Da.SelectCommand.Parameters.AddWithValue("imp_icui", Math.Round(decimal.Parse(dtDetalleFactura.Rows[ik]["icui"].ToString() == "" ? "0" : dtDetalleFactura.Rows[ik]["icui"].ToString()), 2));

                            // The lote column is optional in dtDetalleFactura. Without it, every
                            // line is stored with an empty lot, which then matches a stock row
                            // whose lot is empty or null.
                            if (dtDetalleFactura.Columns.Contains("lote"))
                                Da.SelectCommand.Parameters.AddWithValue("lote", dtDetalleFactura.Rows[ik]["lote"].ToString());
                            else
                                Da.SelectCommand.Parameters.AddWithValue("lote", "");

                            Da.SelectCommand.ExecuteNonQuery();
                            Da.SelectCommand.Parameters.Clear();

                            //actualizo inventario

                            strLote = "";
                            // The same lot value is used for the balance lookup and the stock
                            // increase of a simple item, so both refer to the lot the line was
                            // saved with.
                            if (dtDetalleFactura.Columns.Contains("lote")) strLote = dtDetalleFactura.Rows[ik]["lote"].ToString();
                            // The stock check runs only when the FacturaNegativos setting is "0",
                            // or when it is empty, which was turned into "0" above. Any other
                            // value lets a line leave the stock below zero, because the
                            // SaldosBodega update further down runs either way.
                            if (strfacturanegativos == "0")
                            {
                                if (!bool.Parse(dtrefer.Rows[0]["Tipo"].ToString()))
                                {
                                    // The balance is read before it is known whether the reference
                                    // is composite. It is compared only for simple items and for
                                    // composites that do not manage inventory; composites that
                                    // move components check the components instead.
                                    DecSaldo = clsSaldosBodega.ConsultarSaldosBodega(dtDetalleFactura.Rows[ik]["IdReferencia"].ToString(), dtDetalleFactura.Rows[ik]["idbodega"].ToString() == "" ? IdBodega : dtDetalleFactura.Rows[ik]["idbodega"].ToString(), strLote, Da);
                                    if (!bool.Parse(dtrefer.Rows[0]["Compuesto"].ToString() == "" ? "False" : dtrefer.Rows[0]["Compuesto"].ToString()))
                                    {
                                        // The unrounded quantity is compared. For example, with a
                                        // balance of 4, a quantity of 4 passes and 4.5 throws,
                                        // reporting both numbers in the message.
                                        if (decimal.Parse(dtDetalleFactura.Rows[ik]["Cantidad"].ToString()) > DecSaldo)
                                        {
                                            throw new System.Exception(string.Format("La referencia {0} no tiene inventario disponible. Saldo disponible: {1}, Cantidad ingresada: {2} , por favor verifique!", dtDetalleFactura.Rows[ik]["IdReferencia"].ToString(), DecSaldo, decimal.Parse(dtDetalleFactura.Rows[ik]["Cantidad"].ToString())));
                                        }
                                    }
                                    else
                                    {
                                        if (!bool.Parse(dtrefer.Rows[0]["ManejaInventario"].ToString()))
                                        {
                                            if (decimal.Parse(dtDetalleFactura.Rows[ik]["Cantidad"].ToString()) > DecSaldo)
                                            {
                                                throw new System.Exception(string.Format("La referencia {0} no tiene inventario disponible. Saldo disponible: {1}, Cantidad ingresada: {2} , por favor verifique!", dtDetalleFactura.Rows[ik]["IdReferencia"].ToString(), DecSaldo, decimal.Parse(dtDetalleFactura.Rows[ik]["Cantidad"].ToString())));
                                            }
                                        }
                                        else
                                        {
                                            // The component rows are loaded here for the check and
                                            // again for the increase below, each time with the
                                            // line warehouse and its header fallback.
                                            dtComp = clsProduccionCompuestos.SeleccionarReferenciaCompuesto(dtDetalleFactura.Rows[ik]["IdReferencia"].ToString(), dtDetalleFactura.Rows[ik]["idbodega"].ToString() == "" ? IdBodega : dtDetalleFactura.Rows[ik]["idbodega"].ToString(), Da);
                                            // A composite that returns no component rows passes
                                            // the check without any comparison.
                                            for (int ab = 0; ab < dtComp.Rows.Count; ab++)
                                            {
                                                if (clsReferencias.EsProducto(dtComp.Rows[ab]["IdReferencia"].ToString(), Da))
                                                {
                                                    // Components are checked against the Saldo column
                                                    // returned with the composite rows, not against
                                                    // ConsultarSaldosBodega. Only components for which
                                                    // EsProducto is true are checked, and only those are
                                                    // moved in stock.
                                                    if (decimal.Parse(dtComp.Rows[ab]["Cantidad"].ToString()) * decimal.Parse(dtDetalleFactura.Rows[ik]["Cantidad"].ToString()) > decimal.Parse(dtComp.Rows[ab]["Saldo"].ToString()))
                                                    {
                                                        throw new System.Exception(string.Format("El insumo {0} no tiene inventario disponible. Saldo disponible: {1}, Cantidad a descargar: {2} , por favor verifique!", dtComp.Rows[ab]["IdReferencia"].ToString(), decimal.Parse(dtComp.Rows[ab]["Saldo"].ToString()), decimal.Parse(dtComp.Rows[ab]["Cantidad"].ToString()) * decimal.Parse(dtDetalleFactura.Rows[ik]["Cantidad"].ToString())));
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            if (!bool.Parse(dtrefer.Rows[0]["Tipo"].ToString()))
                            {
                                if (!bool.Parse(dtrefer.Rows[0]["Compuesto"].ToString() == "" ? "False" : dtrefer.Rows[0]["Compuesto"].ToString()))
                                {
                                    // An update followed by an insert guarded by NOT EXISTS
                                    // creates the stock row on the first sale of a reference, lot
                                    // and warehouse. The row is created with the current month and
                                    // a zero opening balance. The lot is compared
                                    // case-insensitively, and a null lot matches an empty one.
                                    StrSql = string.Format(@"UPDATE SaldosBodega 
                                SET ventas = ventas + @cantidad
                                WHERE idbodega = @idbodega 
                                AND UPPER(idreferencia) = UPPER(@idreferencia)
                                AND ISNULL(UPPER(lote),'') = UPPER(@lote);

                                INSERT INTO saldosbodega (
                                    IdBodega, mes, IdReferencia, SaldoInicial,
                                    Ventas, Compras, Entradas, Salidas, 
                                    costoponderado, lote
                                )
                                SELECT 
                                    @idbodega as IdBodega,
                                    @mes as mes, 
                                    @idreferencia as IdReferencia, 
                                    0 as SaldoInicial, 
                                    @cantidad as Ventas, 
                                    0 as Compras, 
                                    0 as Entradas, 
                                    0 as Salidas, 
                                    0 as costoponderado, 
                                    @lote
                                WHERE NOT EXISTS(
                                    SELECT * 
                                    FROM saldosbodega 
                                    WHERE idbodega = @idbodega 
                                    AND UPPER(idreferencia) = UPPER(@idreferencia)
                                    AND ISNULL(UPPER(lote),'') = UPPER(@lote)
                                );");
                                    Da.SelectCommand.CommandText = StrSql;
                                    // Mes only takes effect when the insert creates the row; an
                                    // existing row keeps its own mes.
                                    Da.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                                    Da.SelectCommand.Parameters.AddWithValue("lote", strLote);
                                    Da.SelectCommand.Parameters.AddWithValue("idbodega", dtDetalleFactura.Rows[ik]["idbodega"].ToString() == "" ? IdBodega : dtDetalleFactura.Rows[ik]["idbodega"].ToString());
                                    Da.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalleFactura.Rows[ik]["IdReferencia"].ToString());
                                    // The increase is rounded to 3 places with banker's rounding.
                                    // For example, a quantity of 1.2345 adds 1.234 and 1.2355 adds
                                    // 1.236.
                                    Da.SelectCommand.Parameters.AddWithValue("cantidad", Math.Round(decimal.Parse(dtDetalleFactura.Rows[ik]["Cantidad"].ToString()), 3));
                                    Da.SelectCommand.ExecuteNonQuery();
                                    Da.SelectCommand.Parameters.Clear();
                                }
                                else
                                {
                                    if (!bool.Parse(dtrefer.Rows[0]["ManejaInventario"].ToString()))
                                    {
                                        // This insert has no column list and depends on the column
                                        // order of saldosbodega matching the values selected here.
                                        StrSql = string.Format(@"UPDATE SaldosBodega 
                                    SET ventas = ventas + @cantidad
                                    WHERE idbodega = @idbodega 
                                    AND UPPER(idreferencia) = UPPER(@idreferencia)
                                    AND ISNULL(UPPER(lote),'') = UPPER(@lote);

                                    INSERT INTO saldosbodega
                                    SELECT 
                                        @idbodega as bodega, 
                                        @mes as mes, 
                                        @idreferencia as idreferencia, 
                                        0 as saldoinicial, 
                                        @cantidad as ventas, 
                                        0 as compras, 
                                        0 as entradas, 
                                        0 as salidas, 
                                        0 as costoponderado, 
                                        @lote
                                    WHERE NOT EXISTS(
                                        SELECT * 
                                        FROM saldosbodega 
                                        WHERE idbodega = @idbodega 
                                        AND UPPER(idreferencia) = UPPER(@idreferencia)
                                        AND ISNULL(UPPER(lote),'') = UPPER(@lote)
                                    );");
                                        Da.SelectCommand.CommandText = StrSql;
                                        Da.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                                        Da.SelectCommand.Parameters.AddWithValue("idbodega", dtDetalleFactura.Rows[ik]["idbodega"].ToString() == "" ? IdBodega : dtDetalleFactura.Rows[ik]["idbodega"].ToString());
                                        Da.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalleFactura.Rows[ik]["IdReferencia"].ToString());
                                        Da.SelectCommand.Parameters.AddWithValue("lote", strLote);
                                        Da.SelectCommand.Parameters.AddWithValue("cantidad", Math.Round(decimal.Parse(dtDetalleFactura.Rows[ik]["Cantidad"].ToString()), 3));
                                        Da.SelectCommand.ExecuteNonQuery();
                                        Da.SelectCommand.Parameters.Clear();
                                    }
                                    else
                                    {
                                        dtComp = clsProduccionCompuestos.SeleccionarReferenciaCompuesto(dtDetalleFactura.Rows[ik]["IdReferencia"].ToString(), dtDetalleFactura.Rows[ik]["idbodega"].ToString() == "" ? IdBodega : dtDetalleFactura.Rows[ik]["idbodega"].ToString(), Da);
                                        for (int ab = 0; ab < dtComp.Rows.Count; ab++)
                                        {
                                            if (clsReferencias.EsProducto(dtComp.Rows[ab]["IdReferencia"].ToString(), Da))
                                            {
                                                StrSql = string.Format(@"UPDATE SaldosBodega 
                                            SET ventas = ventas + @cantidad
                                            WHERE IdBodega = @idbodega 
                                            AND UPPER(idreferencia) = UPPER(@idreferencia)
                                            AND ISNULL(UPPER(lote),'') = UPPER(@lote);

                                            INSERT INTO saldosbodega
                                            SELECT 
                                                @idbodega as bodega, 
                                                @mes as mes, 
                                                @idreferencia as idreferencia, 
                                                0 as saldoinicial, 
                                                @cantidad as ventas, 
                                                0 as compras, 
                                                0 as entradas, 
                                                0 as salidas, 
                                                0 as costoponderado, 
                                                @lote
                                            WHERE NOT EXISTS(
                                                SELECT * 
                                                FROM saldosbodega 
                                                WHERE idbodega = @idbodega 
                                                AND UPPER(idreferencia) = UPPER(@idreferencia)
                                                AND ISNULL(UPPER(lote),'') = UPPER(@lote)
                                            );");
                                                Da.SelectCommand.CommandText = StrSql;
                                                Da.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                                                Da.SelectCommand.Parameters.AddWithValue("idbodega", dtDetalleFactura.Rows[ik]["idbodega"].ToString() == "" ? IdBodega : dtDetalleFactura.Rows[ik]["idbodega"].ToString());
                                                Da.SelectCommand.Parameters.AddWithValue("idreferencia", dtComp.Rows[ab]["IdReferencia"].ToString());
                                                // Each component is increased in the lot given by
                                                // its component row and in the line's warehouse.
                                                Da.SelectCommand.Parameters.AddWithValue("lote", dtComp.Rows[ab]["lote"].ToString());
                                                // For example, 4 units of a composite whose
                                                // component quantity is 0.1234 give 0.4936, which
                                                // adds 0.494 after rounding to 3 places.
                                                Da.SelectCommand.Parameters.AddWithValue("cantidad", Math.Round(decimal.Parse(dtDetalleFactura.Rows[ik]["Cantidad"].ToString()) * decimal.Parse(dtComp.Rows[ab]["Cantidad"].ToString()), 3));
                                                Da.SelectCommand.ExecuteNonQuery();
                                                Da.SelectCommand.Parameters.Clear();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // actualizar pedido facturado

                    StrSql = string.Format(@"update Ticket1 
                                            set facturado=1
                                            where  numero=@numero");
                    // The ticket is marked billed even for a voided document, and before the
                    // payments are written. A later failure undoes the mark together with
                    // everything else.
                    Da.SelectCommand.CommandText = StrSql;
                    // An empty NumeroTicket marks only ticket rows whose number is also empty.
                    Da.SelectCommand.Parameters.AddWithValue("numero", NumeroTicket);
                    Da.SelectCommand.ExecuteNonQuery();
                    Da.SelectCommand.Parameters.Clear();

                    // The vehicle's color is cleared for the given plate. With an empty plate, the
                    // update only affects rows whose plate is also empty.
                    Da.SelectCommand.CommandText = string.Format(@"update vehiculos
                                                                    set color=''
                                                                    where placa=@placa");
                    Da.SelectCommand.Parameters.AddWithValue("placa", placa);
                    Da.SelectCommand.ExecuteNonQuery();
                    Da.SelectCommand.Parameters.Clear();


                    //Actualizar las formas de pago 
                    var wfecha = new DateTime();

                    // The payment rows take their Fecha from the stored creation date of the
                    // header. On a re-save, that date is the original one, not the value of
                    // FechaCreacion passed in.
                    wfecha = SeleccionarFechaCreacion(Numero, Da);

                    // Payment row IDs are generated from Numero and the row index, so the old rows
                    // are removed before the new rows are inserted under the same numbering.
                    Da.SelectCommand.CommandText = string.Format(@"delete from ConsumoInternoFormasPago where numero=@numero");
                    Da.SelectCommand.Parameters.AddWithValue("numero", Numero);
                    Da.SelectCommand.ExecuteNonQuery();
                    Da.SelectCommand.Parameters.Clear();


                    // A null dtFormaPago commits here, after the old payment rows have been
                    // deleted. In that case no receivable is written and no register opening is
                    // updated. When the document is voided, its payments are also voided first.
                    if (dtFormaPago == null)
                    {
                        if (Anulado)
                        {
                            AnularFormasPago(Numero, Da);
                        }
                        SqlTran.Commit();
                        // Besides skipping the receivable and the register opening, this path also
                        // leaves the header IdCaja exactly as the insert stored it, without
                        // upper-casing.
                        return Numero;
                    }


                    // The loop writes FechaCobro, Anulado and Devuelta back into the caller's rows
                    // before reading them, so the caller's table is changed as well as the
                    // database.
                    for (conta = 0; conta <= dtFormaPago.Rows.Count - 1; conta++)
                    {
                        dtFormaPago.Rows[Convert.ToInt32(conta)]["FechaCobro"] = Fecha;
                        // An empty Anulado becomes false, so the ToString below sends "False", and
                        // an empty Devuelta becomes 0.
                        if (dtFormaPago.Rows[Convert.ToInt32(conta)]["Anulado"].ToString() == "") dtFormaPago.Rows[Convert.ToInt32(conta)]["Anulado"] = false;
                        if (dtFormaPago.Rows[Convert.ToInt32(conta)]["Devuelta"].ToString() == "") dtFormaPago.Rows[Convert.ToInt32(conta)]["Devuelta"] = 0;
                        StrIDFormasPago = "";
                        StrIDFormasPago = GenerarIDFormasPago(Numero, conta);

                        StrSql = string.Format(@"insert into ConsumoInternoFormasPago(ID, Numero, Tipo, Mes, Fecha, MedioPago, Cheque, Entidad, FechaCobro, Valor, Devuelta, Anulado, IdBodega, IdCaja, IdUsuario, numerocajaapertura, voucher)
                                                        values(@id, @numero, @tipo, @mes, @fecha, @mediopago, @cheque, @entidad, @fechacobro, @valor, @devuelta, @anulado, @idbodega, @idcaja, @idusuario, @numerocajaapertura, @voucher)");
                        Da.SelectCommand.Parameters.AddWithValue("id", StrIDFormasPago);
                        Da.SelectCommand.Parameters.AddWithValue("numero", Numero);
                        // tipo is always "F" for the payment rows written here.
                        Da.SelectCommand.Parameters.AddWithValue("tipo", "F");
                        Da.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                        Da.SelectCommand.Parameters.AddWithValue("mediopago", dtFormaPago.Rows[Convert.ToInt32(conta)]["Codigo"].ToString());
                        Da.SelectCommand.Parameters.AddWithValue("cheque", dtFormaPago.Rows[Convert.ToInt32(conta)]["Cheque"].ToString());
                        Da.SelectCommand.Parameters.AddWithValue("entidad", dtFormaPago.Rows[Convert.ToInt32(conta)]["Entidad"].ToString());
                        // fechacobro takes the document Fecha, while the fecha column takes the
                        // header's stored creation date.
                        Da.SelectCommand.Parameters.AddWithValue("fechacobro", Fecha);
                        Da.SelectCommand.Parameters.AddWithValue("anulado", dtFormaPago.Rows[Convert.ToInt32(conta)]["Anulado"].ToString());
                        Da.SelectCommand.Parameters.AddWithValue("idbodega", IdBodega);
                        Da.SelectCommand.Parameters.AddWithValue("idcaja", IdCaja);
                        Da.SelectCommand.Parameters.AddWithValue("idusuario", IdUsuario);
                        Da.SelectCommand.Parameters.AddWithValue("numerocajaapertura", strNumeroCajaApertura);
                        // The value is sent as the row's text. The same text is parsed again with
                        // double.Parse when the receivable is summed.
                        Da.SelectCommand.Parameters.AddWithValue("valor", dtFormaPago.Rows[Convert.ToInt32(conta)]["Valor"].ToString());
                        Da.SelectCommand.Parameters.AddWithValue("fecha", wfecha);
                        // Change is only kept for payment code "10" or when there is a single
                        // payment method. With several methods, the other rows get zero, so the
                        // change is not counted more than once.
                        if (dtFormaPago.Rows[Convert.ToInt32(conta)]["Codigo"].ToString() == "10") Da.SelectCommand.Parameters.AddWithValue("devuelta", dtFormaPago.Rows[Convert.ToInt32(conta)]["Devuelta"].ToString()); else if (dtFormaPago.Rows.Count == 1) Da.SelectCommand.Parameters.AddWithValue("devuelta", dtFormaPago.Rows[Convert.ToInt32(conta)]["Devuelta"].ToString()); else Da.SelectCommand.Parameters.AddWithValue("devuelta", 0);

                        // voucher is optional in dtFormaPago, and without the column every payment
                        // row gets an empty voucher.
                        if (dtFormaPago.Columns.Contains("voucher")) Da.SelectCommand.Parameters.AddWithValue("voucher", dtFormaPago.Rows[Convert.ToInt32(conta)]["voucher"].ToString());
                        else Da.SelectCommand.Parameters.AddWithValue("voucher", "");
                        // CommandText is assigned after the parameters. The order does not matter,
                        // because the text and the parameters are only sent together at execution.
                        Da.SelectCommand.CommandText = StrSql;
                        Da.SelectCommand.ExecuteNonQuery();
                        Da.SelectCommand.Parameters.Clear();
                    }

                    // cargar los medios de pago y hacer el ciclo
                    Da.SelectCommand.CommandText = string.Format(@"select * from MediosPago where estado=1");
                    // Fill runs the query on the open connection inside the transaction and leaves
                    // the connection open, because it was already open when Fill was called. Only
                    // rows with estado=1 are loaded.
                    Da.Fill(dtMedios);

                    DblSaldoCxC = 0;
                    for (conta = 0; conta <= dtFormaPago.Rows.Count - 1; conta++)
                    {
                        // Each payment code must exist among the active MediosPago rows, otherwise
                        // indexing rowMedio[0] throws. The receivable is the sum of the values of
                        // the payment methods flagged GeneraCxC. For example, 30000 on credit plus
                        // 20000 in cash gives 30000.
                        var rowMedio = dtMedios.Select(string.Format("codigo='{0}'", dtFormaPago.Rows[Convert.ToInt32(conta)]["Codigo"].ToString()));
                        // GeneraCxC is read as text through Convert.ToBoolean, so "True" or
                        // "False" work, while an empty value throws and rolls the save back.
                        if (Convert.ToBoolean(rowMedio[0]["GeneraCxC"].ToString()))
                        {
                            // The sum is done in double, not decimal, and only for the payment
                            // methods flagged above.
                            DblSaldoCxC = DblSaldoCxC + double.Parse(dtFormaPago.Rows[Convert.ToInt32(conta)]["Valor"].ToString());
                        }
                    }

                    // The CxC row is upserted only when the amount is positive. A zero amount
                    // leaves the balance that was set to zero above.
                    if (DblSaldoCxC > 0)
                    {
                        // On an existing CxC row only SaldoInicial, Nit and Vencimiento change.
                        // Mes, Anulado and Fecha are set only when the row is inserted.
                        Da.SelectCommand.CommandText = string.Format(@"update CxC
                                                                            set SaldoInicial=@saldoinicial, Nit=@nit, Vencimiento=@fechavencimiento
                                                                            where numero=@numero;
                                                                       
                                                                            insert into CxC (Numero, Mes, Nit, Anulado, Fecha, Vencimiento, SaldoInicial, Debitos, Creditos)
                                                                            select @numero, @mes, @nit, @anulado, @fecha, @fechavencimiento, @saldoinicial, 0, 0 
                                                                            where NOT EXISTS(select numero from CxC where numero=@numero);");
                        Da.SelectCommand.Parameters.AddWithValue("numero", Numero);
                        Da.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                        Da.SelectCommand.Parameters.AddWithValue("nit", Nit);
                        Da.SelectCommand.Parameters.AddWithValue("anulado", Anulado);
                        Da.SelectCommand.Parameters.AddWithValue("fechavencimiento", FechaVencimiento);
                        Da.SelectCommand.Parameters.AddWithValue("fecha", Fecha);
                        Da.SelectCommand.Parameters.AddWithValue("saldoinicial", DblSaldoCxC);
                        Da.SelectCommand.ExecuteNonQuery();
                        Da.SelectCommand.Parameters.Clear();
                    }

                    // This rewrites the header IdCaja in upper case, replacing the value stored by
                    // the insert.
                    Da.SelectCommand.CommandText = string.Format(@"UPDATE ConsumoInterno1 set IdCaja= UPPER(@idcaja) WHERE Numero=@numero");
                    // The null-coalescing keeps the parameter Value from being null, which
                    // SqlClient would treat as not supplied, so a null IdCaja writes an empty
                    // string.
                    Da.SelectCommand.Parameters.AddWithValue("idcaja", IdCaja ?? "");
                    Da.SelectCommand.Parameters.AddWithValue("numero", Numero);
                    Da.SelectCommand.ExecuteNonQuery();
                    Da.SelectCommand.Parameters.Clear();

                    // facturainicial is only set while it is still null on the open register
                    // opening, so it keeps the first document number. facturafinal is overwritten
                    // on every save with the latest number.
                    Da.SelectCommand.CommandText = string.Format(@"UPDATE CajasAperturas 
                                                                    SET facturainicial = UPPER(@numero) 
                                                                    WHERE caja = @idcaja 
                                                                    AND IdUsuario = UPPER(@idusuario) 
                                                                    AND fechacierre IS NULL 
                                                                    AND facturainicial IS NULL");
                    // This update matches the stored caja against @idcaja and the stored IdUsuario
                    // against the upper-cased argument. The facturafinal update below applies
                    // UPPER to both sides of both comparisons.
                    Da.SelectCommand.Parameters.AddWithValue("numero", Numero);
                    Da.SelectCommand.Parameters.AddWithValue("idcaja", IdCaja ?? "");
                    Da.SelectCommand.Parameters.AddWithValue("idusuario", IdUsuario ?? "");
                    Da.SelectCommand.ExecuteNonQuery();
                    Da.SelectCommand.Parameters.Clear();

                    // Only openings without fechacierre are touched, so once a register opening is
                    // closed, later saves no longer change its range.
                    Da.SelectCommand.CommandText = string.Format(@"update CajasAperturas set facturafinal=@numero where UPPER(caja) = UPPER(@idcaja) AND UPPER(IdUsuario)= UPPER(@idusuario) AND fechacierre is null");
                    Da.SelectCommand.Parameters.AddWithValue("numero", Numero);
                    Da.SelectCommand.Parameters.AddWithValue("idcaja", IdCaja ?? "");
                    Da.SelectCommand.Parameters.AddWithValue("idusuario", IdUsuario ?? "");
                    Da.SelectCommand.ExecuteNonQuery();
                    Da.SelectCommand.Parameters.Clear();

                    // The commit comes only after every step has succeeded, and the number is
                    // returned only after it.
                    SqlTran.Commit();

                    return Numero;
                }
                catch (Exception ex)
                {
                    // The failing query text is captured before the rollback and appended to the
                    // message. The inner exception of the original error is passed on, not the
                    // original error itself.
                    string smensajQuery = Da.SelectCommand != null ? General.GetQuery(Da.SelectCommand) : "";
                    // The rollback undoes the consecutive advance, the header, the lines, the
                    // stock movements, the ticket mark and the payments together.
                    if (SqlTran != null) SqlTran.Rollback();
                    throw new Exception(ex.Message + ". QUERY ERROR: " + smensajQuery, ex.InnerException);
                }
                finally
                {
                    // Close runs only while the connection is still open, and Dispose then
                    // releases it. This happens after a commit, after a rollback and on the early
                    // return alike.
                    if (Conn.State == ConnectionState.Open) Conn.Close();
                    Conn.Dispose();
                    if (SqlTran != null) SqlTran.Dispose();
                    Da.Dispose();
                    // dtConsec was disposed earlier, and disposing it again here has no further
                    // effect. The caller's DataTables are disposed here too, so the caller cannot
                    // use them after this call, whether it succeeds or fails.
                    dtConsec.Dispose();
                    dtrefer.Dispose();
                    dtDatos.Dispose();
                    dtdetalle.Dispose();
                    dtComp.Dispose();
                    dtMedios.Dispose();
                    if (dtSeriales != null) dtSeriales.Dispose();
                    if (dtFormaPago != null) dtFormaPago.Dispose();
                    if (dtDetalleFactura != null) dtDetalleFactura.Dispose ();
                }
            }

        }
    }
}
