/*
 * Renumbers an existing invoice to pnumeroreemplazo and saves the caller's edited header, lines
 * and payments, all in one SQL Server transaction. It first undoes the stock, order and remission
 * effects of the invoice's stored lines. It then rewrites the header, the pending electronic
 * document, the lines and the payments, re-applies stock effects unless the invoice is annulled,
 * and rebuilds its receivable. Only then does it move the old number to the new one across the
 * dependent tables. Each step sets CommandText on one shared SqlDataAdapter, adds parameters,
 * executes and clears them, and any exception rolls back every change.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using System.Windows.Forms;
using System.Web.Services.Protocols;
using SELRAZO.Formularios;



namespace SELRAZO.ReglasNegocio
{
    partial class clsFacturacion
    {
        /// <summary>
        /// Returns pnumeroreemplazo once the rename has committed, or Numero when dtFormaPago is
        /// null, because that path commits before any renaming. The caller's dtDetalleFactura and
        /// dtFormaPago are modified in place: generated IDs are written into both, and empty
        /// payment fields get defaults. Every month value comes from the first six characters of
        /// drarolorLogin.Mes, so that string must have at least six characters. A shorter one
        /// throws ArgumentOutOfRangeException and the whole transaction rolls back.
        /// </summary>
        public static string ReemplazarNumero(string IdConsecutivo, string Numero, string Cotizacion, bool Anulado,
            string IdBodega, string CentroCosto, string Nit,
            string paranombrecliente, string paraEmail, string Vendedor, decimal Descuento, float Cortesia,
            string Observaciones, string IdCaja, DataTable dtDetalleFactura, DateTime FechaVencimiento,
            DateTime Fecha, DateTime FechaCreacion, DataTable dtFormaPago, 
            string placa, float kilometraje, bool espera, string OrdenServicio, float Flete, DataTable dtSeriales, string Linea, string IdSede,
            decimal paratotalfactura, string paraidimpuesto, double paraporcretefuente, double pararetefuente,
            decimal parasubtotal, decimal paravalordescuento, decimal paravaloriva, decimal paravalorimpoconsumo,
            DataTable paradtSeriales, decimal paratotalanticipo, decimal parareteiva, decimal parareteica, string paratipoempresa, string paratipocliente,
            bool paracalculareteiva, bool paracalculareteica, string pnumeroreemplazo, string paravale, decimal paraporcpropina,
            decimal paravalorpropina, decimal paratotalipc, decimal paratotal_icui, decimal paratotal_ibua)

        {
            // vPaso is set to 2 only after the shared command has been tied to the connection and
            // transaction, and the reversal of the stored lines is gated on that value.
            int vPaso = 0;
            SqlConnection vConexion = new SqlConnection();
            SqlTransaction vTransaccion = null;
            // This one adapter carries every statement in the method. Its SelectCommand is used
            // for updates, inserts and deletes through ExecuteNonQuery, and for the two Fill
            // calls. For that reason each block clears Parameters after executing, so leftover
            // parameters do not reach the next statement.
            SqlDataAdapter vDataAdapter = new SqlDataAdapter();

            DataTable dtFacturasDetalle = new DataTable();
            DataTable dtFacturas1 = new DataTable();
            DataTable dtReferencias = new DataTable();
            DataTable dtReferencias2 = new DataTable();
            DataTable dtMediosPagos = new DataTable();
            DataTable dtConfiguracion = new DataTable();
            DataTable dtCxCFactura = new DataTable();

            try
            {
                // The connection string comes from the "globalConexion" entry in the application
                // configuration. A missing entry fails inside the try, while vTransaccion is still
                // null, and the catch handles that case.
                vConexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                vConexion.Open();
                // Every later command runs under this transaction. The reversals, the rewrites and
                // the renames therefore all commit together at the end or are all undone by the
                // rollback in the catch.
                vTransaccion = vConexion.BeginTransaction();

                vDataAdapter.SelectCommand = new SqlCommand();
                vDataAdapter.SelectCommand.Connection = vConexion;
                vDataAdapter.SelectCommand.Transaction = vTransaccion;
                vPaso = 2;


                // Refuses to go on when the target number already has a record, so the rename at
                // the end cannot collide with it. Unlike most lookups below, this call is given no
                // adapter.
                dtCxCFactura = clsFacturacion.Seleccionar(pnumeroreemplazo);
                if (dtCxCFactura.Rows.Count > 0)
                {
                    throw new Exception(string.Format("Ya existe un registro con el nuevo consecutivo generado por el sistema. Número: {0}, por favor comuníquese con el administrador del sistema!", pnumeroreemplazo));
                }

                string vselect = "";
                if (vPaso == 2)
                {
                    // The stored header is read through the transactional adapter. Its IdBodega is
                    // used below as the warehouse to return stock to, so an invoice with detail
                    // rows must still have its header row, or Rows[0] throws.
                    dtFacturas1 = clsFacturacion.Seleccionar(Numero, vDataAdapter);
                    // These are the lines as they are stored in the database before this save, not
                    // the caller's edited lines. Each of them is undone in the loop below before
                    // Facturas2 is deleted and rebuilt.
                    dtFacturasDetalle = clsFacturacion.SeleccionarDetalle(Numero);

                    // Undoes, for each stored line, exactly what a save applied. It subtracts
                    // sales from warehouse stock and exits from order or remission balances, so
                    // the new lines can be applied later without counting twice.
                    for (int i = 0; i < dtFacturasDetalle.Rows.Count; i++)
                    {
                        // A line linked to a remission only moves the remission balance (the else
                        // branch). It never touches SaldosBodega, which mirrors the way lines are
                        // applied further down.
                        if (string.IsNullOrEmpty(dtFacturasDetalle.Rows[i]["Remision"].ToString()))
                        {
                            // The reference's flags drive the branches below. The reference must
                            // exist, or Rows[0] throws and everything rolls back.
                            dtReferencias = clsReferencias.SeleccionarTipoRefer(dtFacturasDetalle.Rows[i]["IdReferencia"].ToString(), vDataAdapter);

                            // bool.Parse accepts only "True" or "False", so an empty Tipo throws
                            // here. A reference with Tipo true skips the stock reversal, but its
                            // order reversal below still runs.
                            if (!bool.Parse(dtReferencias.Rows[0]["Tipo"].ToString()))
                            {

                                // An empty Compuesto is read as "False", so a reference with no
                                // value is treated as a simple stocked item.
                                if (!bool.Parse(dtReferencias.Rows[0]["Compuesto"].ToString() == "" ? "False" : dtReferencias.Rows[0]["Compuesto"].ToString()))
                                {
                                    // Matching lots through isnull on both sides makes a NULL lot
                                    // in the table equal to an empty lot from the line, because a
                                    // DBNull cell turns into an empty string through ToString().
                                    vselect = string.Format(@"update SaldosBodega 
                                                               set ventas=ventas - @cantidad
                                                               where idbodega=@idbodega and idreferencia=@idreferencia and isnull(lote,'')=isnull(@lote,'');", Anulado);



                                    vDataAdapter.SelectCommand.CommandText = vselect;
                                    vDataAdapter.SelectCommand.Parameters.AddWithValue("idreferencia", dtFacturasDetalle.Rows[i]["IdReferencia"].ToString());
                                    // The quantity is rounded to two decimals with the default
                                    // midpoint-to-even rule. For example, 2.345 becomes 2.34 and
                                    // 2.355 becomes 2.36.
                                    vDataAdapter.SelectCommand.Parameters.AddWithValue("cantidad", Math.Round(decimal.Parse(dtFacturasDetalle.Rows[i]["Cantidad"].ToString()), 2));
                                    // The warehouse is the one stored on the old header, not the
                                    // IdBodega argument. Stock goes back to the warehouse it was
                                    // taken from, even when this save moves the invoice to another
                                    // warehouse.
                                    vDataAdapter.SelectCommand.Parameters.AddWithValue("idbodega", dtFacturas1.Rows[0]["IdBodega"].ToString());
                                    vDataAdapter.SelectCommand.Parameters.AddWithValue("lote", dtFacturasDetalle.Rows[i]["lote"].ToString());
                                    vDataAdapter.SelectCommand.ExecuteNonQuery();
                                    vDataAdapter.SelectCommand.Parameters.Clear();
                                }
                                else
                                {
                                    // A compound reference that does not manage its own inventory
                                    // is reversed like a plain item, on its own SaldosBodega row.
                                    if (!bool.Parse(dtReferencias.Rows[0]["ManejaInventario"].ToString()))
                                    {
                                        vselect = string.Format(@"update SaldosBodega 
                                                               set ventas=ventas - @cantidad
                                                               where idbodega=@idbodega and idreferencia=@idreferencia and isnull(lote,'')=isnull(@lote,'');", Anulado);



                                        vDataAdapter.SelectCommand.CommandText = vselect;
                                        vDataAdapter.SelectCommand.Parameters.AddWithValue("idreferencia", dtFacturasDetalle.Rows[i]["IdReferencia"].ToString());
                                        vDataAdapter.SelectCommand.Parameters.AddWithValue("cantidad", Math.Round(decimal.Parse(dtFacturasDetalle.Rows[i]["Cantidad"].ToString()), 2));
                                        vDataAdapter.SelectCommand.Parameters.AddWithValue("idbodega", dtFacturas1.Rows[0]["IdBodega"].ToString());
                                        vDataAdapter.SelectCommand.Parameters.AddWithValue("lote", dtFacturasDetalle.Rows[i]["lote"].ToString());
                                        vDataAdapter.SelectCommand.ExecuteNonQuery();
                                        vDataAdapter.SelectCommand.Parameters.Clear();
                                    }
                                    else
                                    {
                                        // The component list is looked up with the IdBodega
                                        // argument, while the subtractions below go to the old
                                        // header's warehouse.
                                        dtReferencias2 = clsProduccionCompuestos.SeleccionarReferenciaCompuesto(dtFacturasDetalle.Rows[i]["IdReferencia"].ToString(), IdBodega, vDataAdapter);

                                        for (int a = 0; a < dtReferencias2.Rows.Count; a++)
                                        {
                                            // Only components that EsProducto accepts have stock
                                            // to return; the other components are skipped.
                                            if (clsReferencias.EsProducto(dtReferencias2.Rows[a]["IdReferencia"].ToString(), vDataAdapter))
                                            {
                                                vselect = string.Format(@"update SaldosBodega 
                                                                           set ventas=ventas - @cantidad
                                                                           where idbodega=@idbodega and idreferencia=@idreferencia and isnull(lote,'')=isnull(@lote,'');", Anulado);



                                                vDataAdapter.SelectCommand.CommandText = vselect;
                                                vDataAdapter.SelectCommand.Parameters.AddWithValue("idreferencia", dtReferencias2.Rows[a]["IdReferencia"].ToString());
                                                // The component quantity is scaled by the line
                                                // quantity. For example, 3 units of a compound that
                                                // uses 0.25 of a component return 0.75 of that
                                                // component.
                                                vDataAdapter.SelectCommand.Parameters.AddWithValue("cantidad", Math.Round(decimal.Parse(dtFacturasDetalle.Rows[i]["Cantidad"].ToString()) * decimal.Parse(dtReferencias2.Rows[a]["Cantidad"].ToString()), 2));
                                                vDataAdapter.SelectCommand.Parameters.AddWithValue("idbodega", dtFacturas1.Rows[0]["IdBodega"].ToString());
                                                vDataAdapter.SelectCommand.Parameters.AddWithValue("lote", dtReferencias2.Rows[a]["lote"].ToString());
                                                vDataAdapter.SelectCommand.ExecuteNonQuery();
                                                vDataAdapter.SelectCommand.Parameters.Clear();
                                            }
                                        }

                                    }
                                }
                            }

                            // The order balance is reversed for every line without a remission
                            // that names an order, whatever the reference's Tipo or Compuesto
                            // flags are.
                            if (!string.IsNullOrEmpty(dtFacturasDetalle.Rows[i]["Pedido"].ToString()))
                            {
                                vselect = string.Format(@"update saldosPedidos
		                                                       set salidas=salidas-@cantidad
		                                                       where mes=@mes
		                                                        AND numero=@pedido
                                                                AND ID=@idfuente
		                                                        AND referencia=@idreferencia", Anulado);

                                vDataAdapter.SelectCommand.CommandText = vselect;

                                // The month key is the first six characters of drarolorLogin.Mes,
                                // which is the session month and not the invoice date. A balance
                                // row that belongs to another month is not matched, and the update
                                // then changes nothing.
                                vDataAdapter.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                                vDataAdapter.SelectCommand.Parameters.AddWithValue("pedido", dtFacturasDetalle.Rows[i]["pedido"].ToString());
                                vDataAdapter.SelectCommand.Parameters.AddWithValue("idfuente", dtFacturasDetalle.Rows[i]["idfuente"].ToString());
                                vDataAdapter.SelectCommand.Parameters.AddWithValue("idreferencia", dtFacturasDetalle.Rows[i]["IdReferencia"].ToString());
                                vDataAdapter.SelectCommand.Parameters.AddWithValue("cantidad", decimal.Parse(dtFacturasDetalle.Rows[i]["Cantidad"].ToString()));
                                vDataAdapter.SelectCommand.ExecuteNonQuery();
                                vDataAdapter.SelectCommand.Parameters.Clear();
                            }
                        }
                        else
                        {
                            // The remission balance is matched on the session month, the remission
                            // number, the source line ID and the reference. Here salidas is
                            // reduced by the full stored quantity, with no rounding.
                            vselect = string.Format(@"update saldosremisiones
		                                                   set salidas=salidas-@cantidad
		                                                   where mes=@mes
		                                                    AND numero=@remision
                                                            AND ID=@idfuente
		                                                    AND referencia=@idreferencia", Anulado);



                            vDataAdapter.SelectCommand.CommandText = vselect;

                            vDataAdapter.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                            vDataAdapter.SelectCommand.Parameters.AddWithValue("remision", dtFacturasDetalle.Rows[i]["remision"].ToString());
                            vDataAdapter.SelectCommand.Parameters.AddWithValue("idfuente", dtFacturasDetalle.Rows[i]["idfuente"].ToString());
                            vDataAdapter.SelectCommand.Parameters.AddWithValue("idreferencia", dtFacturasDetalle.Rows[i]["IdReferencia"].ToString());
                            vDataAdapter.SelectCommand.Parameters.AddWithValue("cantidad", decimal.Parse(dtFacturasDetalle.Rows[i]["Cantidad"].ToString()));
                            vDataAdapter.SelectCommand.ExecuteNonQuery();
                            vDataAdapter.SelectCommand.Parameters.Clear();
                        }
                    }


                }

                // Clears the opening balance of the old number's receivable. It stays at zero
                // unless the payments below add up to a positive amount that generates
                // receivables.
                vselect = string.Format(@"update cxc
	                                        set SaldoInicial=0                                                      
	                                        where Numero=@numero");

                vDataAdapter.SelectCommand.CommandText = vselect;
                vDataAdapter.SelectCommand.Parameters.AddWithValue("numero", Numero);
                vDataAdapter.SelectCommand.ExecuteNonQuery();
                vDataAdapter.SelectCommand.Parameters.Clear();

                // The update runs first, and the insert happens only when the update found no
                // header. Mes, IdUsuario, IdCaja and numerocajaapertura appear only in the insert,
                // so an existing invoice keeps its original values for them.
                vselect = string.Format(@"-- Actualización de Facturas1
                                                UPDATE Facturas1
                                                SET 
                                                    Anulado = @anulado,
                                                    IdBodega = @idbodega,
                                                    Nit = @nit,
                                                    Vendedor = @vendedor,
                                                    Descuento = @descuento,
                                                    Observaciones = @observaciones,                                                                   
                                                    FechaVencimiento = @fechavencimiento,
                                                    Fecha = @fecha,      
                                                    fechacreacion = @fechacreacion,                                              
                                                    placa = @placa,
                                                    kilometraje = @kilometraje,
                                                    espera = @espera,
                                                    ordenservicio = @ordenservicio,
                                                    IdCentroCosto = @idCentroCosto,
                                                    Cortesia = @cortesia,
                                                    Cotizacion = @cotizacion,
                                                    IdConsecutivo = @idconsecutivo,
                                                    Flete = @flete,
                                                    IdLinea = @idlinea,
                                                    IdSede = @idsede,
                                                    idimpuesto = @idimpuesto,
                                                    porcretefuente = @porcretefuente,
                                                    retefuente = @retefuente,
                                                    totalitems = @totalitems,
                                                    subtotal = @subtotal,
                                                    valordescuento = @valordescuento,
                                                    valoriva = @valoriva,
                                                    valorimpoconsumo = @valorimpoconsumo,
                                                    total = @total,
                                                    totalanticipo = @totalanticipo,
                                                    reteiva = @reteiva,
                                                    reteica = @reteica,
                                                    tipoempresa = @tipoempresa, 
                                                    tipocliente = @tipocliente,
                                                    calculareteiva = @calculareteiva,
                                                    calculareteica = @calculareteica,
                                                    vale = @vale,
                                                    valorpropina = @valorpropina,
                                                    propina = @propina, 
                                                    totalipc = @totalipc,
                                                    total_icui = @total_icui, 
                                                    total_ibua = @total_ibua
                                                WHERE numero = @numero;

                                                -- Inserción condicional en Facturas1
                                                IF NOT EXISTS (SELECT Numero FROM Facturas1 WHERE numero = @numero)
                                                BEGIN
                                                    INSERT INTO Facturas1 (
                                                        Numero, Mes, Anulado, IdBodega, Nit, Vendedor, Descuento, FechaCreacion, 
                                                        Observaciones, IdUsuario, FechaVencimiento, Fecha, IdCaja, placa, 
                                                        kilometraje, espera, ordenservicio, IdCentroCosto, Cortesia, Cotizacion, 
                                                        IdConsecutivo, Flete, IdLinea, IdSede, propina, idimpuesto, porcretefuente, 
                                                        retefuente, numerocajaapertura, totalitems, subtotal, valordescuento, 
                                                        valoriva, valorimpoconsumo, total, totalanticipo, reteiva, reteica, 
                                                        tipoempresa, tipocliente, calculareteiva, calculareteica, vale, 
                                                        valorpropina, totalipc, total_icui, total_ibua
                                                    )
                                                    VALUES (
                                                        @numero, @mes, @anulado, @idbodega, @nit, @vendedor, @descuento, @fechacreacion, 
                                                        @observaciones, @idusuario, @fechavencimiento, @fecha, @idcaja, @placa, 
                                                        @kilometraje, @espera, @ordenservicio, @idCentroCosto, @cortesia, @cotizacion, 
                                                        @idconsecutivo, @flete, @idlinea, @idsede, @propina, @idimpuesto, @porcretefuente, 
                                                        @retefuente, @numerocajaapertura, @totalitems, @subtotal, @valordescuento, 
                                                        @valoriva, @valorimpoconsumo, @total, @totalanticipo, @reteiva, @reteica, 
                                                        @tipoempresa, @tipocliente, @calculareteiva, @calculareteica, @vale, 
                                                        @valorpropina, @totalipc, @total_icui, @total_ibua
                                                    );
                                                END");

                vDataAdapter.SelectCommand.CommandText = vselect;

                // The header parameters are added in one block for both statements of the batch.
                // Each @name in the SQL needs a matching parameter here even when only the insert
                // branch uses it.
                vDataAdapter.SelectCommand.Parameters.AddWithValue("numero", Numero);
                vDataAdapter.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                vDataAdapter.SelectCommand.Parameters.AddWithValue("anulado", Anulado);
                vDataAdapter.SelectCommand.Parameters.AddWithValue("idbodega", IdBodega);
                vDataAdapter.SelectCommand.Parameters.AddWithValue("nit", Nit);
                vDataAdapter.SelectCommand.Parameters.AddWithValue("vendedor", Vendedor);
                vDataAdapter.SelectCommand.Parameters.AddWithValue("descuento", Descuento);
                vDataAdapter.SelectCommand.Parameters.AddWithValue("observaciones", Observaciones);
                vDataAdapter.SelectCommand.Parameters.AddWithValue("idusuario", drarolorLogin.IdUsuario);
                vDataAdapter.SelectCommand.Parameters.AddWithValue("idcaja", IdCaja);
                vDataAdapter.SelectCommand.Parameters.AddWithValue("placa", placa);
                vDataAdapter.SelectCommand.Parameters.AddWithValue("fechacreacion", FechaCreacion);
                vDataAdapter.SelectCommand.Parameters.AddWithValue("fechavencimiento", FechaVencimiento);
                vDataAdapter.SelectCommand.Parameters.AddWithValue("fecha", Fecha);
                vDataAdapter.SelectCommand.Parameters.AddWithValue("kilometraje", kilometraje);
                vDataAdapter.SelectCommand.Parameters.AddWithValue("espera", espera);
                vDataAdapter.SelectCommand.Parameters.AddWithValue("ordenservicio", OrdenServicio);
                vDataAdapter.SelectCommand.Parameters.AddWithValue("IdCentroCosto", CentroCosto);
                vDataAdapter.SelectCommand.Parameters.AddWithValue("cortesia", Cortesia);
                vDataAdapter.SelectCommand.Parameters.AddWithValue("cotizacion", Cotizacion);
                vDataAdapter.SelectCommand.Parameters.AddWithValue("idconsecutivo", IdConsecutivo);
                vDataAdapter.SelectCommand.Parameters.AddWithValue("flete", Flete);
                vDataAdapter.SelectCommand.Parameters.AddWithValue("idlinea", Linea);
                vDataAdapter.SelectCommand.Parameters.AddWithValue("idsede", IdSede);
                vDataAdapter.SelectCommand.Parameters.AddWithValue("idimpuesto", paraidimpuesto);
                vDataAdapter.SelectCommand.Parameters.AddWithValue("porcretefuente", paraporcretefuente);
                vDataAdapter.SelectCommand.Parameters.AddWithValue("retefuente", pararetefuente);
                // These two values are only used when a new header row is inserted: an empty
                // cash-opening number and a zero item count.
                vDataAdapter.SelectCommand.Parameters.AddWithValue("numerocajaapertura", "");
                vDataAdapter.SelectCommand.Parameters.AddWithValue("totalitems", decimal.Parse("0"));
                vDataAdapter.SelectCommand.Parameters.AddWithValue("subtotal", parasubtotal);
                vDataAdapter.SelectCommand.Parameters.AddWithValue("valordescuento", paravalordescuento);
                vDataAdapter.SelectCommand.Parameters.AddWithValue("valoriva", paravaloriva);
                vDataAdapter.SelectCommand.Parameters.AddWithValue("valorimpoconsumo", paravalorimpoconsumo);
                vDataAdapter.SelectCommand.Parameters.AddWithValue("total", paratotalfactura);
                vDataAdapter.SelectCommand.Parameters.AddWithValue("totalanticipo", paratotalanticipo);
                vDataAdapter.SelectCommand.Parameters.AddWithValue("reteiva", parareteiva);
                vDataAdapter.SelectCommand.Parameters.AddWithValue("reteica", parareteica);
                vDataAdapter.SelectCommand.Parameters.AddWithValue("tipoempresa", paratipoempresa);
                vDataAdapter.SelectCommand.Parameters.AddWithValue("tipocliente", paratipocliente);
                vDataAdapter.SelectCommand.Parameters.AddWithValue("calculareteiva", paracalculareteiva);
                vDataAdapter.SelectCommand.Parameters.AddWithValue("calculareteica", paracalculareteica);
                vDataAdapter.SelectCommand.Parameters.AddWithValue("vale", paravale);
                vDataAdapter.SelectCommand.Parameters.AddWithValue("valorpropina", paravalorpropina);
                vDataAdapter.SelectCommand.Parameters.AddWithValue("propina", paraporcpropina);
                vDataAdapter.SelectCommand.Parameters.AddWithValue("totalipc", paratotalipc);
                vDataAdapter.SelectCommand.Parameters.AddWithValue("total_icui", paratotal_icui);
                vDataAdapter.SelectCommand.Parameters.AddWithValue("total_ibua", paratotal_ibua);

                vDataAdapter.SelectCommand.ExecuteNonQuery();
                vDataAdapter.SelectCommand.Parameters.Clear();

                // An invoice saved in waiting mode (espera) gets no electronic document row.
                // Otherwise transmitefe decides, per consecutive, whether this invoice type is
                // transmitted.
                if (!espera)
                {
                    bool puede = clsConsecutivos.transmitefe(IdConsecutivo, vDataAdapter);
                    if (puede)
                    {
                        // Only rows not yet transmitted are updated. If the number's only row is
                        // already transmitted, the existence check does not see it, and the insert
                        // then adds a second, untransmitted row with the same document number.
                        vDataAdapter.SelectCommand.CommandText = string.Format(@"UPDATE fe_documentos
                                                                                SET nit = @nit,
                                                                                    nombres = @nombres,
                                                                                    fechadocumento = @fechadocumento,
                                                                                    fechavencimiento = @fechavencimiento,
                                                                                    subtotal = @subtotal,
                                                                                    iva = @iva,
                                                                                    impoconsumo = @impoconsumo,
                                                                                    valor = @valor
                                                                                WHERE documento = @numero AND isnull(transmitido, 0) = 0;

                                                                                IF NOT EXISTS (SELECT documento FROM fe_documentos WHERE documento = @numero AND isnull(transmitido, 0) = 0)
                                                                                BEGIN
                                                                                    INSERT INTO fe_documentos (documento, tipo, nit, nombres, valor, fechacreacion, fechadocumento, fechavencimiento, transmitido, subtotal, iva, impoconsumo)
                                                                                    VALUES (@numero, @tipo, @nit, @nombres, @valor, @fechacreacion, @fechadocumento, @fechavencimiento, 0, @subtotal, @iva, @impoconsumo)
                                                                                END");
                        vDataAdapter.SelectCommand.Parameters.AddWithValue("numero", Numero);
                        vDataAdapter.SelectCommand.Parameters.AddWithValue("tipo", "F");
                        vDataAdapter.SelectCommand.Parameters.AddWithValue("nit", Nit);
                        vDataAdapter.SelectCommand.Parameters.AddWithValue("nombres", paranombrecliente);
                        // The amounts sent to the electronic document are rounded to whole units,
                        // using midpoint-to-even. For example, 1500.5 becomes 1500 and 1501.5
                        // becomes 1502.
                        vDataAdapter.SelectCommand.Parameters.AddWithValue("valor", Math.Round(decimal.Parse(paratotalfactura.ToString())));
                        vDataAdapter.SelectCommand.Parameters.AddWithValue("fechadocumento", Fecha);
                        vDataAdapter.SelectCommand.Parameters.AddWithValue("fechavencimiento", FechaVencimiento);
                        vDataAdapter.SelectCommand.Parameters.AddWithValue("subtotal", Math.Round(parasubtotal));
                        vDataAdapter.SelectCommand.Parameters.AddWithValue("iva", Math.Round(paravaloriva));
                        vDataAdapter.SelectCommand.Parameters.AddWithValue("impoconsumo", Math.Round(paravalorimpoconsumo));
                        vDataAdapter.SelectCommand.Parameters.AddWithValue("fechacreacion", FechaCreacion);

                        vDataAdapter.SelectCommand.ExecuteNonQuery();
                        vDataAdapter.SelectCommand.Parameters.Clear();
                    }
                }

                // When the setting row is missing, the scalar subquery yields NULL and isnull
                // turns it into '0'. Fill therefore always returns exactly one row.
                vselect = string.Format(@"select isnull((select valor from Configuracion where definicion='FacturaNegativos'),'0') as valor");
                vDataAdapter.SelectCommand.CommandText = vselect;
                vDataAdapter.Fill(dtConfiguracion);

                // With the value "0", the stock checks below throw when a line needs more stock
                // than is available. Any other value lets the sale go negative.
                string valorconfig = dtConfiguracion.Rows[0]["valor"].ToString();
                // All stored lines are removed and rebuilt from dtDetalleFactura. The reversal
                // above had to read them first, because after this delete their quantities are
                // gone.
                vselect = string.Format(@"delete from Facturas2 where numero=@numero");

                vDataAdapter.SelectCommand.CommandText = vselect;
                vDataAdapter.SelectCommand.Parameters.AddWithValue("numero", Numero);
                vDataAdapter.SelectCommand.ExecuteNonQuery();
                vDataAdapter.SelectCommand.Parameters.Clear();


                // paraSaldoIventario holds the last warehouse balance read for a simple reference.
                // It is compared with the line quantity and is overwritten on each line.
                decimal paraSaldoIventario = new decimal();
                string vIdDetalle = "";
                string vIdfactura2OrigenRemoto = "";
                for (int i = 0; i < dtDetalleFactura.Rows.Count; i++)
                {
                    // New lines have no ID. One is generated from Numero and the line's position
                    // i, and it is written back into the caller's table.
                    if (dtDetalleFactura.Rows[i]["ID"].ToString() == "") //PARA CUANDO SEA UN REGISTRO NUEVO.
                    {
                        vIdDetalle = GenerarID(Numero, i);
                        dtDetalleFactura.Rows[i]["ID"] = vIdDetalle;
                    }
                    else
                    {
                        vIdDetalle = dtDetalleFactura.Rows[i]["ID"].ToString();
                        vIdfactura2OrigenRemoto = dtDetalleFactura.Rows[i]["ID"].ToString();
                    }

                    // An ID that starts with an underscore is replaced by a freshly generated one.
                    // The previous value is kept in vIdfactura2OrigenRemoto. This check follows
                    // the one above, so the ID is no longer empty when Substring runs.
                    if (dtDetalleFactura.Rows[i]["ID"].ToString().Substring(0, 1) == "_")// PARA CUANDO SE ESTAN REEMPLAZANDO LOS REGISTROS DESDE LA COMPILACION
                    {
                        vIdfactura2OrigenRemoto = dtDetalleFactura.Rows[i]["ID"].ToString();
                        vIdDetalle = GenerarID(Numero, i);
                        dtDetalleFactura.Rows[i]["ID"] = vIdDetalle;
                    }


                    // Most values are passed as strings taken from the DataTable, and SQL Server
                    // converts them to the column types. A text that cannot be converted fails the
                    // insert and rolls everything back.
                    vselect = string.Format(@"insert into Facturas2(ID, Numero, IdReferencia, Descripcion, Cantidad, Valor, Descuento, IVA,  Anulado, remision, pedido, idfuente, numordenservicio, oculto, impoconsumo, imprimir, estado, faltaseriales, tipo, descripunidad, costo, ipc, imp_icui, imp_ibua)
                                                values(@id, @numero, @idreferencia, @descripcion, @cantidad, @valor,  @descuento, @iva, @anulado, @remision, @pedido, @idfuente, @numordenservicio, @oculto, @impoconsumo, @imprimir, @estado, @faltaseriales, @tipo, @descripunidad, @costo, @ipc, @imp_icui, @imp_ibua)");


                    vDataAdapter.SelectCommand.CommandText = vselect;
                    vDataAdapter.SelectCommand.Parameters.AddWithValue("id", vIdDetalle);
                    vDataAdapter.SelectCommand.Parameters.AddWithValue("numero", Numero);
                    vDataAdapter.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalleFactura.Rows[i]["IdReferencia"].ToString());

                    vDataAdapter.SelectCommand.Parameters.AddWithValue("descripcion", dtDetalleFactura.Rows[i]["Descripcion"].ToString());
                    vDataAdapter.SelectCommand.Parameters.AddWithValue("cantidad", dtDetalleFactura.Rows[i]["Cantidad"].ToString());
                    vDataAdapter.SelectCommand.Parameters.AddWithValue("valor", dtDetalleFactura.Rows[i]["Valor"].ToString());
                    vDataAdapter.SelectCommand.Parameters.AddWithValue("descuento", dtDetalleFactura.Rows[i]["Descuento"].ToString());
                    vDataAdapter.SelectCommand.Parameters.AddWithValue("iva", dtDetalleFactura.Rows[i]["IVA"].ToString());
                    // Lines are always stored as not annulled, even when the header is saved with
                    // Anulado true.
                    vDataAdapter.SelectCommand.Parameters.AddWithValue("anulado", false);
                    vDataAdapter.SelectCommand.Parameters.AddWithValue("remision", dtDetalleFactura.Rows[i]["remision"].ToString());
                    vDataAdapter.SelectCommand.Parameters.AddWithValue("pedido", dtDetalleFactura.Rows[i]["pedido"].ToString());
                    vDataAdapter.SelectCommand.Parameters.AddWithValue("idfuente", dtDetalleFactura.Rows[i]["idfuente"].ToString());
                    vDataAdapter.SelectCommand.Parameters.AddWithValue("numordenservicio", dtDetalleFactura.Rows[i]["numordenservicio"].ToString());
                    vDataAdapter.SelectCommand.Parameters.AddWithValue("oculto", dtDetalleFactura.Rows[i]["oculto"].ToString());
                    // An empty impoconsumo is sent as "0" and an empty imprimir as false, so those
                    // columns get a value instead of an empty string.
                    vDataAdapter.SelectCommand.Parameters.AddWithValue("impoconsumo", dtDetalleFactura.Rows[i]["impoconsumo"].ToString() == "" ? "0" : dtDetalleFactura.Rows[i]["impoconsumo"]);
                    vDataAdapter.SelectCommand.Parameters.AddWithValue("imprimir", dtDetalleFactura.Rows[i]["imprimir"].ToString() == "" ? false : dtDetalleFactura.Rows[i]["imprimir"]);
                    vDataAdapter.SelectCommand.Parameters.AddWithValue("estado", dtDetalleFactura.Rows[i]["estado"].ToString());
                    vDataAdapter.SelectCommand.Parameters.AddWithValue("faltaseriales", dtDetalleFactura.Rows[i]["faltaseriales"].ToString());
                    vDataAdapter.SelectCommand.Parameters.AddWithValue("tipo", dtDetalleFactura.Rows[i]["tipo"].ToString());
                    vDataAdapter.SelectCommand.Parameters.AddWithValue("descripunidad", dtDetalleFactura.Rows[i]["descripunidad"].ToString());
                    vDataAdapter.SelectCommand.Parameters.AddWithValue("costo", dtDetalleFactura.Rows[i]["costo"].ToString());
                    // The line table names these columns ipc, icui and ibua, while Facturas2
                    // stores them as ipc, imp_icui and imp_ibua. Empty cells count as zero.
                    vDataAdapter.SelectCommand.Parameters.AddWithValue("ipc", decimal.Parse(dtDetalleFactura.Rows[i]["ipc"].ToString() == "" ? "0" : dtDetalleFactura.Rows[i]["ipc"].ToString()));
                    vDataAdapter.SelectCommand.Parameters.AddWithValue("imp_icui", decimal.Parse(dtDetalleFactura.Rows[i]["icui"].ToString() == "" ? "0" : dtDetalleFactura.Rows[i]["icui"].ToString()));
                    vDataAdapter.SelectCommand.Parameters.AddWithValue("imp_ibua", decimal.Parse(dtDetalleFactura.Rows[i]["ibua"].ToString() == "" ? "0" : dtDetalleFactura.Rows[i]["ibua"].ToString()));

                    vDataAdapter.SelectCommand.ExecuteNonQuery();
                    vDataAdapter.SelectCommand.Parameters.Clear();


                    // An annulled invoice gets no stock checks and no stock, order or remission
                    // effects from its new lines. The reversal above is then the last word on
                    // those balances.
                    if (!Anulado)
                    {
                        dtReferencias = clsReferencias.SeleccionarTipoRefer(dtDetalleFactura.Rows[i]["IdReferencia"].ToString(), vDataAdapter);

                        if (!bool.Parse(dtReferencias.Rows[0]["Tipo"].ToString()))
                        {
                            // The balance is read through the transactional adapter after the
                            // stored lines were reversed and after earlier lines in this loop were
                            // applied. For example, when two lines share a reference, the second
                            // line's check already sees the first line's quantity.
                            paraSaldoIventario = clsSaldosBodega.ConsultarSaldosBodega(dtDetalleFactura.Rows[i]["IdReferencia"].ToString(), IdBodega, dtDetalleFactura.Rows[i]["lote"].ToString(), vDataAdapter);

                            if (!bool.Parse(dtReferencias.Rows[0]["Compuesto"].ToString() == "" ? "False" : dtReferencias.Rows[0]["Compuesto"].ToString()))
                            {
                                if (string.IsNullOrEmpty(dtDetalleFactura.Rows[i]["Remision"].ToString()))
                                {
                                    // For example, with a balance of 5 and a line quantity of 7,
                                    // the save is aborted when valorconfig is "0". Lines tied to a
                                    // remission are not checked in this branch.
                                    if (decimal.Parse(dtDetalleFactura.Rows[i]["Cantidad"].ToString()) > paraSaldoIventario)
                                    {
                                        if (valorconfig == "0")

                                            throw new Exception(string.Format("La referencia {0} no tiene inventario disponible. Saldo disponible: {1}, Cantidad ingresada: {2} , por favor verifique!", dtDetalleFactura.Rows[i]["IdReferencia"].ToString(), paraSaldoIventario, float.Parse(dtDetalleFactura.Rows[i]["Cantidad"].ToString())));
                                    }
                                }
                            }
                            else
                            {
                                // A compound that does not manage inventory is checked against its
                                // own balance. Unlike a simple item, this check also runs for
                                // lines tied to a remission.
                                if (!bool.Parse(dtReferencias.Rows[0]["ManejaInventario"].ToString()))
                                {
                                    if (decimal.Parse(dtDetalleFactura.Rows[i]["Cantidad"].ToString()) > paraSaldoIventario)
                                    {
                                        if (valorconfig == "0")

                                            throw new Exception(string.Format("La referencia {0} no tiene inventario disponible. Saldo disponible: {1}, Cantidad ingresada: {2} , por favor verifique!", dtDetalleFactura.Rows[i]["IdReferencia"].ToString(), paraSaldoIventario, float.Parse(dtDetalleFactura.Rows[i]["Cantidad"].ToString())));
                                    }
                                }
                                else
                                {
                                    // The component list supplies each component's quantity per
                                    // unit and a Saldo column, and that Saldo is what the check
                                    // below compares against.
                                    dtReferencias2 = clsProduccionCompuestos.SeleccionarReferenciaCompuesto(dtDetalleFactura.Rows[i]["IdReferencia"].ToString(), IdBodega, vDataAdapter);

                                    for (int j = 0; j < dtReferencias2.Rows.Count; j++)
                                    {
                                        if (clsReferencias.EsProducto(dtReferencias2.Rows[j]["IdReferencia"].ToString(), vDataAdapter))
                                        {
                                            // For example, 4 units of a compound that uses 2 of a
                                            // component need 8. When that component's Saldo is 6,
                                            // the save is aborted if valorconfig is "0".
                                            if (decimal.Parse(dtReferencias2.Rows[j]["Cantidad"].ToString()) * decimal.Parse(dtDetalleFactura.Rows[i]["Cantidad"].ToString()) > decimal.Parse(dtReferencias2.Rows[j]["Saldo"].ToString()))
                                            {
                                                if (valorconfig == "0")

                                                    throw new Exception(string.Format("El insumo {0} no tiene inventario disponible. Saldo disponible: {1}, Cantidad a descargar: {2} , por favor verifique!", dtReferencias2.Rows[j]["IdReferencia"].ToString(), decimal.Parse(dtReferencias2.Rows[j]["Saldo"].ToString()), (decimal.Parse(dtReferencias2.Rows[j]["Cantidad"].ToString()) * decimal.Parse(dtDetalleFactura.Rows[i]["Cantidad"].ToString()))));
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // Applies the new line with the same branches as the reversal, but adds to
                        // the balances. Stock goes to the IdBodega argument, not to the stored
                        // header's warehouse.
                        if (string.IsNullOrEmpty(dtDetalleFactura.Rows[i]["Remision"].ToString()))
                        {
                            if (!bool.Parse(dtReferencias.Rows[0]["Tipo"].ToString()))
                            {

                                if (!bool.Parse(dtReferencias.Rows[0]["Compuesto"].ToString() == "" ? "False" : dtReferencias.Rows[0]["Compuesto"].ToString()))
                                {
                                    // The update adds to an existing stock row. When no row
                                    // exists, the insert creates one with this month and sales
                                    // equal to the quantity. The insert lists no columns, so the
                                    // selected values must follow the table's column order.
                                    vselect = string.Format(@"update SaldosBodega 
                                                                set ventas=ventas+@cantidad
                                                                where idbodega=@idbodega and idreferencia=@idreferencia and isnull(lote,'')=isnull(@lote,'');

                                                                insert into saldosbodega
                                                                select @idbodega AS bodega, @mes AS mes, @idreferencia AS idreferencia, 0 AS saldoinicial, 
                                                                @cantidad AS ventas, 0 AS compras, 0 AS entradas, 0 AS salidas, 0 AS costoponderado, @lote
                                                                where NOT EXISTS(select * from saldosbodega where idbodega=@idbodega and idreferencia=@idreferencia and isnull(lote,'')=isnull(@lote,''));");



                                    vDataAdapter.SelectCommand.CommandText = vselect;
                                    vDataAdapter.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                                    vDataAdapter.SelectCommand.Parameters.AddWithValue("idbodega", IdBodega);
                                    vDataAdapter.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalleFactura.Rows[i]["IdReferencia"].ToString());
                                    vDataAdapter.SelectCommand.Parameters.AddWithValue("lote", dtDetalleFactura.Rows[i]["lote"].ToString());
                                    vDataAdapter.SelectCommand.Parameters.AddWithValue("cantidad", decimal.Parse(dtDetalleFactura.Rows[i]["Cantidad"].ToString()));
                                    vDataAdapter.SelectCommand.ExecuteNonQuery();
                                    vDataAdapter.SelectCommand.Parameters.Clear();
                                }
                                else
                                {
                                    // As in the reversal, a compound that does not manage
                                    // inventory is booked on its own stock row through the same
                                    // update-or-insert batch.
                                    if (!bool.Parse(dtReferencias.Rows[0]["ManejaInventario"].ToString()))
                                    {
                                        vselect = string.Format(@"update SaldosBodega 
                                                                set ventas=ventas+@cantidad
                                                                where idbodega=@idbodega and idreferencia=@idreferencia and isnull(lote,'')=isnull(@lote,'');
                                                                insert into saldosbodega
                                                                select @idbodega AS bodega, @mes AS mes, @idreferencia AS idreferencia, 0 AS saldoinicial, 
                                                                @cantidad AS ventas, 0 AS compras, 0 AS entradas, 0 AS salidas, 0 AS costoponderado, @lote
                                                                where NOT EXISTS(select * from saldosbodega where idbodega=@idbodega and idreferencia=@idreferencia and isnull(lote,'')=isnull(@lote,''));");


                                        vDataAdapter.SelectCommand.CommandText = vselect;
                                        vDataAdapter.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                                        vDataAdapter.SelectCommand.Parameters.AddWithValue("idbodega", IdBodega);
                                        vDataAdapter.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalleFactura.Rows[i]["IdReferencia"].ToString());
                                        vDataAdapter.SelectCommand.Parameters.AddWithValue("lote", dtDetalleFactura.Rows[i]["lote"].ToString());
                                        vDataAdapter.SelectCommand.Parameters.AddWithValue("cantidad", decimal.Parse(dtDetalleFactura.Rows[i]["Cantidad"].ToString()));
                                        vDataAdapter.SelectCommand.ExecuteNonQuery();
                                        vDataAdapter.SelectCommand.Parameters.Clear();

                                    }
                                    else
                                    {
                                        dtReferencias2 = clsProduccionCompuestos.SeleccionarReferenciaCompuesto(dtDetalleFactura.Rows[i]["IdReferencia"].ToString(), IdBodega, vDataAdapter);

                                        for (int a = 0; a < dtReferencias2.Rows.Count; a++)
                                        {
                                            if (clsReferencias.EsProducto(dtReferencias2.Rows[a]["IdReferencia"].ToString(), vDataAdapter))
                                            {
                                                vselect = string.Format(@"update SaldosBodega 
                                                                set ventas=ventas+@cantidad
                                                                where idbodega=@idbodega and idreferencia=@idreferencia and isnull(lote,'')=isnull(@lote,'');
                                                                insert into saldosbodega
                                                                select @idbodega AS bodega, @mes AS mes, @idreferencia AS idreferencia, 0 AS saldoinicial, 
                                                                @cantidad AS ventas, 0 AS compras, 0 AS entradas, 0 AS salidas, 0 AS costoponderado, @lote
                                                                where NOT EXISTS(select * from saldosbodega where idbodega=@idbodega and idreferencia=@idreferencia and isnull(lote,'')=isnull(@lote,''));");



                                                vDataAdapter.SelectCommand.CommandText = vselect;
                                                vDataAdapter.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                                                vDataAdapter.SelectCommand.Parameters.AddWithValue("idbodega", IdBodega);
                                                vDataAdapter.SelectCommand.Parameters.AddWithValue("idreferencia", dtReferencias2.Rows[a]["IdReferencia"].ToString());
                                                vDataAdapter.SelectCommand.Parameters.AddWithValue("lote", dtReferencias2.Rows[a]["lote"].ToString());
                                                // The component quantity is line quantity times
                                                // component quantity, without rounding. For example,
                                                // 3 × 0.25 adds 0.75 to the component's sales.
                                                vDataAdapter.SelectCommand.Parameters.AddWithValue("cantidad", decimal.Parse(dtDetalleFactura.Rows[i]["Cantidad"].ToString()) * decimal.Parse(dtReferencias2.Rows[a]["Cantidad"].ToString()));
                                                vDataAdapter.SelectCommand.ExecuteNonQuery();
                                                vDataAdapter.SelectCommand.Parameters.Clear();
                                            }
                                        }

                                    }
                                }
                            }

                            // Order exits grow by the line quantity. The update only matches an
                            // existing balance row for the session month, and no row is created
                            // when none exists.
                            if (!string.IsNullOrEmpty(dtDetalleFactura.Rows[i]["Pedido"].ToString()))
                            {
                                vselect = string.Format(@"update saldosPedidos
		                                                           set salidas=salidas+@cantidad
		                                                           where mes=@mes
		                                                        AND numero=@pedido
                                                                AND ID=@idfuente
		                                                        AND referencia=@idreferencia");

                                vDataAdapter.SelectCommand.CommandText = vselect;

                                vDataAdapter.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                                vDataAdapter.SelectCommand.Parameters.AddWithValue("pedido", dtDetalleFactura.Rows[i]["pedido"].ToString());
                                vDataAdapter.SelectCommand.Parameters.AddWithValue("idfuente", dtDetalleFactura.Rows[i]["idfuente"].ToString());
                                vDataAdapter.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalleFactura.Rows[i]["IdReferencia"].ToString());
                                vDataAdapter.SelectCommand.Parameters.AddWithValue("cantidad", decimal.Parse(dtDetalleFactura.Rows[i]["Cantidad"].ToString()));
                                vDataAdapter.SelectCommand.ExecuteNonQuery();
                                vDataAdapter.SelectCommand.Parameters.Clear();
                            }
                        }
                        else
                        {
                            // Remission exits grow by the line quantity, with the same
                            // session-month match as the order update. Stock is not touched for
                            // these lines.
                            vselect = string.Format(@"update saldosremisiones
		                                                           set salidas=salidas+@cantidad
		                                                           where mes=@mes
		                                                        AND numero=@remision
                                                                AND ID=@idfuente
		                                                        AND referencia=@idreferencia");

                            vDataAdapter.SelectCommand.CommandText = vselect;

                            vDataAdapter.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                            vDataAdapter.SelectCommand.Parameters.AddWithValue("remision", dtDetalleFactura.Rows[i]["remision"].ToString());
                            vDataAdapter.SelectCommand.Parameters.AddWithValue("idfuente", dtDetalleFactura.Rows[i]["idfuente"].ToString());
                            vDataAdapter.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalleFactura.Rows[i]["IdReferencia"].ToString());
                            vDataAdapter.SelectCommand.Parameters.AddWithValue("cantidad", decimal.Parse(dtDetalleFactura.Rows[i]["Cantidad"].ToString()));
                            vDataAdapter.SelectCommand.ExecuteNonQuery();
                            vDataAdapter.SelectCommand.Parameters.Clear();
                        }
                    }
                }

                vDataAdapter.SelectCommand.Parameters.Clear();
                // All stored payment rows are removed before the caller's payments are inserted
                // again. A save therefore replaces the payments rather than adding to them.
                vDataAdapter.SelectCommand.CommandText = string.Format("delete from FormasPago where numero=@numero");
                vDataAdapter.SelectCommand.Parameters.AddWithValue("numero", Numero);
                vDataAdapter.SelectCommand.ExecuteNonQuery();
                vDataAdapter.SelectCommand.Parameters.Clear();

                // When no payment table is given, the method commits and returns the original
                // Numero. The renaming of CxC, FormasPago, Facturas2, Facturas1, CajasAperturas
                // and fe_documentos below does not run on this path.
                if (dtFormaPago == null)
                {
                    if (Anulado)
                        AnularFormasPago(Numero, vDataAdapter);

                    vTransaccion.Commit();
                    return Numero;
                }

                for (int i = 0; i < dtFormaPago.Rows.Count; i++)
                {
                    // Empty FechaCobro, Anulado and Devuelta cells get defaults written into the
                    // caller's table. The receivable sum below reads Devuelta from these same
                    // rows, so it needs a number there.
                    if (dtFormaPago.Rows[i]["FechaCobro"].ToString() == "")
                        dtFormaPago.Rows[i]["FechaCobro"] = Fecha;

                    if (dtFormaPago.Rows[i]["Anulado"].ToString() == "")
                        dtFormaPago.Rows[i]["Anulado"] = false;

                    if (dtFormaPago.Rows[i]["Devuelta"].ToString() == "")
                        dtFormaPago.Rows[i]["Devuelta"] = 0;

                    // Every payment row gets a new ID generated from Numero and its position, and
                    // any ID it already had is overwritten.
                    dtFormaPago.Rows[i]["ID"] = GenerarIDFormasPago(Numero, i);

                    vselect = string.Format(@"insert into FormasPago(ID, Numero, Tipo, Mes, Fecha, MedioPago, Cheque, Entidad, FechaCobro, Valor, Devuelta, Anulado, IdBodega, IdCaja, IdUsuario, numerocajaapertura, voucher)
                                                        values(@id, @numero, @tipo, @mes, @fecha, @mediopago, @cheque, @entidad, @fechacobro, @valor, @devuelta, @anulado, @idbodega, @idcaja, @idusuario, @numerocajaapertura, @voucher)");


                    // Parameters are added before CommandText is set. This works because both are
                    // in place before ExecuteNonQuery runs.
                    vDataAdapter.SelectCommand.Parameters.AddWithValue("id", dtFormaPago.Rows[i]["ID"].ToString());
                    vDataAdapter.SelectCommand.Parameters.AddWithValue("numero", Numero);
                    vDataAdapter.SelectCommand.Parameters.AddWithValue("tipo", "F");
                    vDataAdapter.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                    // The stored fecha and fechacobro both take FechaCreacion. The FechaCobro
                    // default written into the row above is not what gets inserted.
                    vDataAdapter.SelectCommand.Parameters.AddWithValue("fecha", FechaCreacion);
                    vDataAdapter.SelectCommand.Parameters.AddWithValue("mediopago", dtFormaPago.Rows[i]["Codigo"].ToString());
                    vDataAdapter.SelectCommand.Parameters.AddWithValue("cheque", dtFormaPago.Rows[i]["Cheque"].ToString());
                    vDataAdapter.SelectCommand.Parameters.AddWithValue("entidad", dtFormaPago.Rows[i]["Entidad"].ToString());
                    vDataAdapter.SelectCommand.Parameters.AddWithValue("fechacobro", FechaCreacion);
                    vDataAdapter.SelectCommand.Parameters.AddWithValue("anulado", false);
                    vDataAdapter.SelectCommand.Parameters.AddWithValue("idbodega", IdBodega);
                    vDataAdapter.SelectCommand.Parameters.AddWithValue("idcaja", IdCaja);
                    vDataAdapter.SelectCommand.Parameters.AddWithValue("idusuario", drarolorLogin.IdUsuario);
                    vDataAdapter.SelectCommand.Parameters.AddWithValue("valor", decimal.Parse(dtFormaPago.Rows[i]["Valor"].ToString()));
                    vDataAdapter.SelectCommand.Parameters.AddWithValue("numerocajaapertura", "");
                    // The row's own change is kept for code "10", or when it is the only payment.
                    // Otherwise 0 is stored. For example, two rows with codes "10" and "20" and
                    // change 5 each store 5 and 0.
                    if (dtFormaPago.Rows[i]["Codigo"].ToString() == "10")
                        vDataAdapter.SelectCommand.Parameters.AddWithValue("devuelta", dtFormaPago.Rows[i]["Devuelta"].ToString());
                    else if (dtFormaPago.Rows.Count == 1)
                        vDataAdapter.SelectCommand.Parameters.AddWithValue("devuelta", dtFormaPago.Rows[i]["Devuelta"].ToString());//SIEMPRE Y CUANDO SOLO HAYA UN FROMA DE PAGO Y NO SEA EFECTIVO!
                    else
                        vDataAdapter.SelectCommand.Parameters.AddWithValue("devuelta", 0);

                    // Payment tables without a voucher column are accepted, and an empty voucher
                    // is stored for them.
                    if (dtFormaPago.Columns.Contains("voucher"))
                        vDataAdapter.SelectCommand.Parameters.AddWithValue("voucher", dtFormaPago.Rows[i]["voucher"].ToString());
                    else
                        vDataAdapter.SelectCommand.Parameters.AddWithValue("voucher", "");


                    vDataAdapter.SelectCommand.CommandText = vselect;
                    vDataAdapter.SelectCommand.ExecuteNonQuery();
                    vDataAdapter.SelectCommand.Parameters.Clear();
                }

                //******************se crea fac en cxc con saldo generado por las formas de pago que consultan cartera
                vDataAdapter.SelectCommand.CommandText = string.Format("select * from MediosPago where estado=1");
                // Only payment methods with estado=1 are loaded, so a payment whose code is not
                // among the active methods has no match below.
                vDataAdapter.Fill(dtMediosPagos);

                double saldoiniciacliente = 0;
                for (int i = 0; i < dtFormaPago.Rows.Count; i++)
                {
                    // filas[0] assumes the code exists among the active methods. When it does not,
                    // an IndexOutOfRangeException rolls back the whole save.
                    DataRow[] filas = dtMediosPagos.Select(string.Format("codigo='{0}'", dtFormaPago.Rows[i]["Codigo"].ToString()));

                    if (Convert.ToBoolean(filas[0]["GeneraCxC"].ToString()))
                    {
                        // The receivable adds value minus change for each method flagged
                        // GeneraCxC, using the Devuelta held in the row, not the value chosen for
                        // the insert. For example, 100000 with 0 change adds 100000.
                        saldoiniciacliente += double.Parse(dtFormaPago.Rows[i]["Valor"].ToString()) - double.Parse(dtFormaPago.Rows[i]["Devuelta"].ToString());
                    }
                }

                // When no receivable amount remains, the opening balance stays at the zero set
                // near the start, and no CxC row is created.
                if (saldoiniciacliente > 0)
                {
                    // The update refreshes an existing receivable, and the insert creates one with
                    // zero debits and credits only when no row for the number exists.
                    vDataAdapter.SelectCommand.CommandText = string.Format(@"update CxC
                                                                            set SaldoInicial=@saldoinicial, Nit=@nit, Vencimiento=@fechavencimiento, fecha=@fecha
                                                                            where numero=@numero;
                                                                       
                                                                            insert into CxC (Numero, Mes, Nit, Anulado, Fecha, Vencimiento, SaldoInicial, Debitos, Creditos)
                                                                            select @numero, @mes, @nit, @anulado, @fecha, @fechavencimiento, @saldoinicial, 0, 0 
                                                                            where NOT EXISTS(select numero from CxC where numero=@numero);");


                    vDataAdapter.SelectCommand.Parameters.AddWithValue("numero", Numero);
                    vDataAdapter.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                    vDataAdapter.SelectCommand.Parameters.AddWithValue("nit", Nit);
                    vDataAdapter.SelectCommand.Parameters.AddWithValue("anulado", Anulado);
                    vDataAdapter.SelectCommand.Parameters.AddWithValue("fechavencimiento", FechaVencimiento);
                    vDataAdapter.SelectCommand.Parameters.AddWithValue("fecha", Fecha);
                    vDataAdapter.SelectCommand.Parameters.AddWithValue("saldoinicial", saldoiniciacliente);
                    vDataAdapter.SelectCommand.ExecuteNonQuery();
                    vDataAdapter.SelectCommand.Parameters.Clear();
                }

                // From here every table that refers to the old number is moved to
                // pnumeroreemplazo. All of this runs in the same transaction, so a failed rename
                // undoes the whole save.
                vDataAdapter.SelectCommand.CommandText = string.Format(@"update CxC
                                                                            set numero=@numreemplazo
                                                                            where numero=@numero;");


                vDataAdapter.SelectCommand.Parameters.AddWithValue("numero", Numero);
                vDataAdapter.SelectCommand.Parameters.AddWithValue("numreemplazo", pnumeroreemplazo);
                vDataAdapter.SelectCommand.ExecuteNonQuery();
                vDataAdapter.SelectCommand.Parameters.Clear();

                vDataAdapter.SelectCommand.CommandText = string.Format(@"update FormasPago
                                                                            set numero=@numreemplazo
                                                                            where numero=@numero;");


                vDataAdapter.SelectCommand.Parameters.AddWithValue("numero", Numero);
                vDataAdapter.SelectCommand.Parameters.AddWithValue("numreemplazo", pnumeroreemplazo);
                vDataAdapter.SelectCommand.ExecuteNonQuery();
                vDataAdapter.SelectCommand.Parameters.Clear();

                // The line rows move to the new number, but their IDs, generated above from the
                // old Numero, are not regenerated.
                vDataAdapter.SelectCommand.CommandText = string.Format(@"update Facturas2
                                                                            set numero=@numreemplazo
                                                                            where numero=@numero;");


                vDataAdapter.SelectCommand.Parameters.AddWithValue("numero", Numero);
                vDataAdapter.SelectCommand.Parameters.AddWithValue("numreemplazo", pnumeroreemplazo);
                vDataAdapter.SelectCommand.ExecuteNonQuery();
                vDataAdapter.SelectCommand.Parameters.Clear();

                vDataAdapter.SelectCommand.CommandText = string.Format(@"update Facturas1
                                                                            set numero=@numreemplazo
                                                                            where numero=@numero;");


                vDataAdapter.SelectCommand.Parameters.AddWithValue("numero", Numero);
                vDataAdapter.SelectCommand.Parameters.AddWithValue("numreemplazo", pnumeroreemplazo);
                vDataAdapter.SelectCommand.ExecuteNonQuery();
                vDataAdapter.SelectCommand.Parameters.Clear();

                // A cash-register opening whose first or last invoice was the old number now
                // points at the new one. The two boundaries are updated by separate statements.
                vDataAdapter.SelectCommand.CommandText = string.Format(@"update  CajasAperturas 
                                                                        set facturainicial=@numreemplazo
                                                                        where facturainicial=@numero");


                vDataAdapter.SelectCommand.Parameters.AddWithValue("numero", Numero);
                vDataAdapter.SelectCommand.Parameters.AddWithValue("numreemplazo", pnumeroreemplazo);
                vDataAdapter.SelectCommand.ExecuteNonQuery();
                vDataAdapter.SelectCommand.Parameters.Clear();

                vDataAdapter.SelectCommand.CommandText = string.Format(@"update CajasAperturas 
                                                                         set facturafinal=@numreemplazo
                                                                        where facturafinal=@numero ");


                vDataAdapter.SelectCommand.Parameters.AddWithValue("numero", Numero);
                vDataAdapter.SelectCommand.Parameters.AddWithValue("numreemplazo", pnumeroreemplazo);
                vDataAdapter.SelectCommand.ExecuteNonQuery();
                vDataAdapter.SelectCommand.Parameters.Clear();

                if (!espera)
                {
                    // transmitefe is asked again with the same consecutive, so the rename below
                    // follows the same decision as the electronic document upsert above.
                    bool puede = clsConsecutivos.transmitefe(IdConsecutivo, vDataAdapter);
                    if (puede)
                    {

                        // Only an untransmitted row of type 'F' is renamed. A document that was
                        // already transmitted keeps the old number.
                        vDataAdapter.SelectCommand.CommandText = string.Format(@" update fe_documentos
                                                                            set documento=@numreemplazo

                                                                            where documento=@numero AND isnull(transmitido, 0)=0 and tipo='F'; ");
                        vDataAdapter.SelectCommand.Parameters.AddWithValue("numero", Numero);
                        vDataAdapter.SelectCommand.Parameters.AddWithValue("numreemplazo", pnumeroreemplazo);
                        vDataAdapter.SelectCommand.ExecuteNonQuery();
                        vDataAdapter.SelectCommand.Parameters.Clear();
                    }
                }


                // Nothing is persisted until this commit. On success the new number is returned to
                // the caller.
                vTransaccion.Commit();

                return pnumeroreemplazo;
            }
            catch (Exception ex)
            {
                // When the failure happened before BeginTransaction, vTransaccion is null and the
                // null-conditional skips the rollback.
                vTransaccion?.Rollback();
                // The new exception keeps the message, and its InnerException is the original's
                // inner exception, not the original itself. The original exception's type and
                // stack trace do not reach the caller.
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                // Runs on both success and failure. It closes the connection only if it is still
                // open, then disposes the adapter, the transaction and the work tables.
                if (vConexion.State == ConnectionState.Open)
                    vConexion.Close();
                vConexion.Dispose();
                vDataAdapter.Dispose();
                vTransaccion?.Dispose();
                dtFacturasDetalle.Dispose();
                dtFacturas1.Dispose();
                dtReferencias.Dispose();
                dtReferencias2.Dispose();
                dtConfiguracion.Dispose();
                dtMediosPagos.Dispose();
            }
        }
    }
}
