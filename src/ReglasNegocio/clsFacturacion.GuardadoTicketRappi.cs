/*
 * Saves a delivery order received from Rappi as a ticket inside one SQL Server transaction. It
 * takes the next number from the ticket consecutive and upserts the header row in Ticket3, with
 * totals computed from the detail table. It then upserts each detail line into Ticket4 and queues
 * print rows in facturasreferenciasimprimir, one for each printer configured on the line's
 * reference. Every statement runs through the single SqlCommand held by the adapter, bound to the
 * same connection and transaction, and its parameters are cleared after each statement so the next
 * one starts empty. On any failure the transaction is rolled back and the error is rethrown with
 * the text of the last prepared command.
 */
namespace SELRAZO.ReglasNegocio {
    using System;
    using System.Configuration;
    using System.Data;
    using System.Data.SqlClient;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Views.Grid;
    using SELRAZO.Formularios;

    partial class clsFacturacion {
        /// <summary>
        /// Returns the generated ticket number, which is the prefix followed by the consecutive:
        /// prefix "RP" and consecutive "105" give "RP105". dtDetalleFactura must carry the columns
        /// Cantidad, Valor, IVA, impoconsumo, Descuento, IdReferencia, ID, Descripcion, estado,
        /// idvendedor, costo, idbodega, imprimir, oculto, tipo and idregistro, because a missing
        /// column throws from the DataRow indexer. Generated line IDs are written back into its
        /// rows, and the finally block disposes the table.
        /// </summary>
        public static string GuardarTicketRappi(
            string orderIdRappi, DataTable dtDetalleFactura,
            string Vendedor, string nitCliente) {

            // Transaccion starts as null so the catch block can tell whether BeginTransaction was
            // reached before it tries to roll back.
            int intReintento = 0; SqlConnection Conexion = new SqlConnection(); SqlTransaction Transaccion = null;
            // The adapter never fills anything. Its SelectCommand is the one command object that
            // runs every statement below, and the helper classes receive the adapter itself.
            SqlDataAdapter da = new SqlDataAdapter();

            DataTable Tabla = new DataTable();
            DataTable dtTicket = new DataTable();
            DataTable dtReferencia = new DataTable();
            try {
                // If no connection string named globalConexion exists, the indexer returns null
                // and this line throws NullReferenceException before any transaction exists.
                Conexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                Conexion.Open();
                Transaccion = Conexion.BeginTransaction();

                da.SelectCommand = new SqlCommand();
                // Both properties are needed. SqlClient refuses to execute a command on a
                // connection with a pending local transaction unless that transaction is assigned
                // to the command.
                da.SelectCommand.Connection = Conexion; da.SelectCommand.Transaction = Transaccion;

                //GENERACION DEL CONSECUTIVO POR REST
                string strNumero = "";
                string strConsecutivo = "";
                string strPrefijo = "";
                // An empty id means no consecutive is configured for tickets, and the save stops
                // before anything is written.
                strConsecutivo = clsConsecutivos.SeleccionarIdConsecutivoEspera(da);
                if (strConsecutivo == "")
                    throw new Exception("No se ha definido el consecutivo para los tickets, por favor comuníquese con el administrador del sistema!");
                else {
                    // The number and prefix are read before AumentarConsecutivo, so the ticket
                    // takes the value held before the increment.
                    strNumero = clsConsecutivos.SeleccionarConsecutivo(strConsecutivo, da);
                    strPrefijo = clsConsecutivos.SeleccionarPrefijo(strConsecutivo, da);
                    //AUMENTAR EN 1 EL CONSECUTIVO
                    clsConsecutivos.AumentarConsecutivo(strConsecutivo, strNumero, strPrefijo, da);
                    strNumero = strPrefijo + strNumero;
                }

                intReintento = 1;

                // intReintento was just set to 1, so this duplicate check always runs. If a ticket
                // with the new number already exists, the save aborts instead of overwriting it
                // through the upsert below.
                if (intReintento != 2) {
                    dtTicket = SeleccionarPedidoRappi(strNumero);
                    if (dtTicket.Rows.Count > 0) {
                        throw new Exception(string.Format("Ya existe un registro con el consecutivo generado. Numero: {0}", strNumero));
                    }
                }

                //VERIFICAR ID USUARIO
                string sIdUsuario = drarolorLogin.IdUsuario ?? "1";

                //VERIFICAR ID CAJA
                string sIdCaja = drarolorLogin.IdCaja ?? "1";

                //VERIFICAR ID BODEGA
                string sIdBodega = drarolorLogin.IdBodega ?? "1";

                // The apertura code that clsCajas returns for this user and caja is saved in the
                // header's numerocajaapertura column.
                string strCodCajaApertura = clsCajas.ConsultarIdCajaApertura(sIdUsuario, sIdCaja, da);

                decimal dcSubTotal, dcValorIVA, dcValorImpoConsumo, dcValorDescuentoTicket, dcTotal, dcCortesia;
                decimal dcCantidadActual, dcValorActual, dcIvaActual, dcImpoConsumoActual, dcDescuentoActual;

                // All accumulators start at zero, so an empty detail table yields a header with
                // every total at 0 and no Ticket4 rows.
                dcSubTotal = dcValorIVA = dcValorImpoConsumo = dcValorDescuentoTicket = dcTotal = dcCortesia = 0;

                // Each amount is multiplied by the line quantity. Take two lines: {Cantidad 2,
                // Valor 10000, IVA 1900, impoconsumo 0, Descuento 500} and {Cantidad 1, Valor
                // 5000, IVA 0, impoconsumo 400, Descuento null}. They give subtotal 25000, IVA
                // 3800, impoconsumo 400, discount 1000 and total items 3.
                foreach (DataRow dr in dtDetalleFactura.Rows) {

                    // Cantidad and Valor have no DBNull guard. Convert.ToDecimal throws
                    // InvalidCastException on DBNull, which aborts the whole save.
                    dcCantidadActual = Convert.ToDecimal(dr["Cantidad"]);
                    dcValorActual = Convert.ToDecimal(dr["Valor"]);
                    dcIvaActual = dr["IVA"] != DBNull.Value ? Convert.ToDecimal(dr["IVA"]) : 0;
                    dcImpoConsumoActual = dr["impoconsumo"] != DBNull.Value ? Convert.ToDecimal(dr["impoconsumo"]) : 0;
                    dcDescuentoActual = dr["Descuento"] != DBNull.Value ? Convert.ToDecimal(dr["Descuento"]) : 0;

                    dcSubTotal += dcCantidadActual * dcValorActual;
                    dcValorIVA += dcCantidadActual * dcIvaActual;
                    dcValorImpoConsumo += dcCantidadActual * dcImpoConsumoActual;
                    dcValorDescuentoTicket += dcCantidadActual * dcDescuentoActual;
                    // dcCortesia holds the sum of quantities and is saved as totalitems. The
                    // cortesia column itself is written as 0.
                    dcCortesia += dcCantidadActual;
                }

                // Taxes are added first and discounts subtracted after. With the example above:
                // 25000 + 3800 + 400 - 1000 = 28200.
                dcTotal = ((dcSubTotal + dcValorIVA + dcValorImpoConsumo) - dcValorDescuentoTicket);

                // The upsert keys on numero alone. The UPDATE branch leaves FechaCreacion,
                // IdUsuario, IdCaja and IdConsecutivo untouched; those are set only on insert,
                // although their parameters are supplied either way.
                da.SelectCommand.CommandText = @"
        IF EXISTS(SELECT Numero FROM Ticket3 WHERE numero = @numero)  
            UPDATE Ticket3
            SET Anulado = @anulado,
                IdBodega = @idbodega,
                Nit = @nit,
                Vendedor = @vendedor,
                Descuento = @descuento,
                Observaciones = @observaciones,                                                    
                FechaVencimiento = @fechavencimiento,
                Fecha = @fecha,                                                    
                placa = @placa,  
                Cortesia = @cortesia,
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
                tipopedido = @tipopedido,
                vale = @vale,
                facturado = @facturado
            WHERE numero = @numero 
         
        ELSE 
            INSERT INTO Ticket3(Numero, Anulado, IdBodega, Nit, Vendedor, Descuento, FechaCreacion, Observaciones, IdUsuario, FechaVencimiento, Fecha, IdCaja, placa, Cortesia, IdConsecutivo, Flete, propina, Transmitido, numerocajaapertura, totalitems, subtotal, valordescuento, valoriva, valorimpoconsumo, total, tipopedido, vale, facturado)
            VALUES(@numero, @anulado, @idbodega, @nit, @vendedor, @descuento, @fechacreacion, @observaciones, @idusuario, @fechavencimiento, @fecha, @idcaja, @placa, @cortesia, @idconsecutivo, @flete, @propina, @transmitido, @numerocajaapertura, @totalitems, @subtotal, @valordescuento, @valoriva, @valorimpoconsumo, @total, @tipopedido, @vale, @facturado)
         ";
                da.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                da.SelectCommand.Parameters.AddWithValue("anulado", false);
                da.SelectCommand.Parameters.AddWithValue("idbodega", sIdBodega);
                da.SelectCommand.Parameters.AddWithValue("nit", nitCliente);
                da.SelectCommand.Parameters.AddWithValue("vendedor", Vendedor);
                da.SelectCommand.Parameters.AddWithValue("descuento", 0);
                // The Rappi order id is stored three times: inside the observaciones text, in
                // placa and in vale.
                da.SelectCommand.Parameters.AddWithValue("observaciones", string.Format("Pedido Rappi - OrderID: {0}", orderIdRappi));
                da.SelectCommand.Parameters.AddWithValue("idusuario", sIdUsuario);
                da.SelectCommand.Parameters.AddWithValue("idcaja", sIdCaja);
                da.SelectCommand.Parameters.AddWithValue("placa", orderIdRappi);
                da.SelectCommand.Parameters.AddWithValue("fechacreacion", DateTime.Now);
                // The due date is one day after now. The creation date and the document date each
                // read the local clock separately.
                da.SelectCommand.Parameters.AddWithValue("fechavencimiento", DateTime.Now.AddDays(1));
                da.SelectCommand.Parameters.AddWithValue("fecha", DateTime.Now);
                da.SelectCommand.Parameters.AddWithValue("cortesia", 0);
                da.SelectCommand.Parameters.AddWithValue("idconsecutivo", strConsecutivo);
                da.SelectCommand.Parameters.AddWithValue("flete", 0);
                da.SelectCommand.Parameters.AddWithValue("propina", 0);
                da.SelectCommand.Parameters.AddWithValue("transmitido", false);
                da.SelectCommand.Parameters.AddWithValue("numerocajaapertura", strCodCajaApertura);
                da.SelectCommand.Parameters.AddWithValue("totalitems", dcCortesia);
                da.SelectCommand.Parameters.AddWithValue("subtotal", dcSubTotal);
                da.SelectCommand.Parameters.AddWithValue("valordescuento", dcValorDescuentoTicket);
                da.SelectCommand.Parameters.AddWithValue("valoriva", dcValorIVA);
                da.SelectCommand.Parameters.AddWithValue("valorimpoconsumo", dcValorImpoConsumo);
                da.SelectCommand.Parameters.AddWithValue("total", dcTotal);
                da.SelectCommand.Parameters.AddWithValue("tipopedido", "RAPPI");
                da.SelectCommand.Parameters.AddWithValue("vale", orderIdRappi);
                da.SelectCommand.Parameters.AddWithValue("facturado", false);
                da.SelectCommand.ExecuteNonQuery();
                // The command is reused for every statement, so clearing here keeps these header
                // parameters from being carried into the next statement.
                da.SelectCommand.Parameters.Clear();

                //ELIMINAR REGISTROS PARA IMPRIMIR EXISTENTES DE ESTE TICKET
                da.SelectCommand.CommandText = @"DELETE FROM facturasreferenciasimprimir WHERE numero = @numero";
                da.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                // Deleting this ticket's print rows first means a resave queues each line again
                // rather than adding to the earlier entries.
                da.SelectCommand.ExecuteNonQuery();
                da.SelectCommand.Parameters.Clear();

                string strIDUnico = "";

                for (int i = 0; i < dtDetalleFactura.Rows.Count; i++) {
                    // These checks run after the header is written but still inside the
                    // transaction, so a rejected line also undoes the header. A Valor of 0 passes
                    // and only a negative one throws; Cantidad must be above 0.
                    if (decimal.Parse(dtDetalleFactura.Rows[i]["Valor"].ToString()) < 0) {
                        throw new Exception("No se puede guardar el documento porque tiene registros con valor en cero, por favor verifique!");
                    }
                    if (decimal.Parse(dtDetalleFactura.Rows[i]["Cantidad"].ToString()) <= 0) {
                        throw new Exception("No se puede guardar el documento porque tiene registros con cantidad en cero, por favor verifique!");
                    }

                    //SELECCIONAR REFERENCIA PARA PODER SABER LA IMPRESORA QUE DEBE DE IMPRIMIR LA COMANDA
                    dtReferencia = clsReferencias.SeleccionarTipoRefer(dtDetalleFactura.Rows[i]["IdReferencia"].ToString(), da);

                    // A reference with no rows is a free product. Such a line is written to
                    // Ticket4 like any other line, but not to the print queue.
                    {
                        // An empty ID, or one starting with an underscore, is replaced by
                        // GenerarID(strNumero, i) and written back into the row, so the caller's
                        // table holds the ID sent to Ticket4. Any other ID is kept and updates
                        // that existing line of the ticket.
                        if (dtDetalleFactura.Rows[i]["ID"].ToString() == "") {
                            strIDUnico = GenerarID(strNumero, i);
                            dtDetalleFactura.Rows[i]["ID"] = strIDUnico;
                        } else {
                            // Substring(0, 1) is reached only for a non-empty ID, so it cannot run
                            // past the end of the string.
                            if (dtDetalleFactura.Rows[i]["ID"].ToString().Substring(0, 1) == "_") {
                                strIDUnico = GenerarID(strNumero, i);
                                dtDetalleFactura.Rows[i]["ID"] = strIDUnico;
                            } else
                                strIDUnico = dtDetalleFactura.Rows[i]["ID"].ToString();
                        }

                        // The batch matches on numero plus ID. If the ID already belongs to a line
                        // of another ticket, the batch builds a new one from numero, an underscore
                        // and a NEWID. That value exists only inside the batch, so strIDUnico, and
                        // the print rows below, keep the original ID.
                        da.SelectCommand.CommandText = @"
            IF EXISTS (SELECT 1 FROM Ticket4 WHERE numero = @numero AND ID = @id)
            BEGIN
                UPDATE Ticket4
                SET 
                    IdReferencia = @idreferencia,
                    Descripcion = @descripcion,
                    Cantidad = @cantidad,
                    Valor = @valor,
                    Descuento = @descuento,
                    IVA = @iva,
                    impoconsumo = @impoconsumo,
                    estado = @estado,
                    comandaenviada = @comandaenviada,
                    fechaenviocomanda = @fechaenviocomanda,
                    idvendedor = @idvendedor,
                    costo = @costo,
                    idbodega = @idbodega,
                    imprimir = @imprimir,
                    oculto = @oculto,
                    tipo = @tipo,
                    idregistro = @idregistro
                WHERE numero = @numero AND ID = @id
            END
            ELSE
            BEGIN
                IF EXISTS (SELECT 1 FROM Ticket4 WHERE ID = @id AND numero != @numero)
                BEGIN
                    SET @id = @numero + '_' + CAST(NEWID() AS VARCHAR(36))
                END

                INSERT INTO Ticket4 (
                    ID, Numero, IdReferencia, Descripcion, Cantidad, 
                    Valor, IVA, Descuento, Anulado, impoconsumo, 
                    estado, comandaenviada, fechaenviocomanda, 
                    idvendedor, costo, idbodega, imprimir, oculto,
                    tipo, idregistro
                )
                VALUES (
                    @id, @numero, @idreferencia, @descripcion, @cantidad,
                    @valor, @iva, @descuento, @anulado, @impoconsumo,
                    @estado, @comandaenviada, @fechaenviocomanda,
                    @idvendedor, @costo, @idbodega, @imprimir, @oculto,
                    @tipo, @idregistro
                )
            END";


                        da.SelectCommand.Parameters.AddWithValue("id", strIDUnico); da.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                        da.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalleFactura.Rows[i]["IdReferencia"]);
                        da.SelectCommand.Parameters.AddWithValue("descripcion", dtDetalleFactura.Rows[i]["Descripcion"]);
                        // Math.Round uses banker's rounding by default. A Cantidad of 1.2345 is
                        // stored as 1.234 and 1.2355 as 1.236; Valor and costo round to two places
                        // the same way.
                        da.SelectCommand.Parameters.AddWithValue("cantidad", Math.Round(decimal.Parse(dtDetalleFactura.Rows[i]["Cantidad"].ToString()), 3));
                        da.SelectCommand.Parameters.AddWithValue("valor", Math.Round(decimal.Parse(dtDetalleFactura.Rows[i]["Valor"].ToString()), 2));
                        // IVA and Descuento are sent as the row's text, so a DBNull goes to SQL
                        // Server as an empty string rather than 0. impoconsumo, a few lines down,
                        // substitutes "0" instead.
                        da.SelectCommand.Parameters.AddWithValue("iva", dtDetalleFactura.Rows[i]["IVA"].ToString());
                        da.SelectCommand.Parameters.AddWithValue("descuento", dtDetalleFactura.Rows[i]["Descuento"].ToString());
                        da.SelectCommand.Parameters.AddWithValue("anulado", false);
                        da.SelectCommand.Parameters.AddWithValue("impoconsumo", dtDetalleFactura.Rows[i]["impoconsumo"].ToString() == "" ? "0" : dtDetalleFactura.Rows[i]["impoconsumo"]);
                        da.SelectCommand.Parameters.AddWithValue("estado", dtDetalleFactura.Rows[i]["estado"].ToString()); da.SelectCommand.Parameters.AddWithValue("comandaenviada", false);
                        // Each line is stored as not yet sent to the printers, with no send date.
                        da.SelectCommand.Parameters.AddWithValue("fechaenviocomanda", DBNull.Value);
                        da.SelectCommand.Parameters.AddWithValue("idvendedor", dtDetalleFactura.Rows[i]["idvendedor"]);
                        // decimal.Parse reads the text in the current culture. An empty costo
                        // throws FormatException and rolls back the whole ticket.
                        da.SelectCommand.Parameters.AddWithValue("costo", Math.Round(decimal.Parse(dtDetalleFactura.Rows[i]["costo"].ToString()), 2));
                        // Empty per-line values fall back to defaults: idbodega to the session
                        // bodega, imprimir to true, and oculto and tipo to false.
                        da.SelectCommand.Parameters.AddWithValue("idbodega", (dtDetalleFactura.Rows[i]["idbodega"].ToString() == "" ? sIdBodega : dtDetalleFactura.Rows[i]["idbodega"].ToString()));
                        da.SelectCommand.Parameters.AddWithValue("imprimir", dtDetalleFactura.Rows[i]["imprimir"].ToString() == "" ? (object)true : dtDetalleFactura.Rows[i]["imprimir"]);
                        da.SelectCommand.Parameters.AddWithValue("oculto", dtDetalleFactura.Rows[i]["oculto"].ToString() == "" ? (object)false : dtDetalleFactura.Rows[i]["oculto"]);
                        da.SelectCommand.Parameters.AddWithValue("tipo", dtDetalleFactura.Rows[i]["tipo"].ToString() == "" ? (object)(false) : dtDetalleFactura.Rows[i]["tipo"]);
                        da.SelectCommand.Parameters.AddWithValue("idregistro", dtDetalleFactura.Rows[i]["idregistro"].ToString());
                        da.SelectCommand.ExecuteNonQuery();
                        da.SelectCommand.Parameters.Clear();

                        //REGISTRO PARA IMPRESION DE COMANDA POR TIPO DE REFERENCIA

                        bool boolOculto = bool.Parse(dtDetalleFactura.Rows[i]["oculto"].ToString() == "" ? "False" : dtDetalleFactura.Rows[i]["oculto"].ToString());
                        // A line with reference data is queued whether or not it is hidden. A
                        // visible line gets tipo R; a line with oculto true gets tipo A and a
                        // description prefixed with "--> ". Any oculto text other than empty, True
                        // or False has already made bool.Parse throw.
                        if (dtReferencia.Rows.Count == 0) {
                            //NO GUARDA EN FACTURASREFERENCIASIMPRIMIR PORQUE ES UN PRODUCTO LIBRE
                        } else if (boolOculto == false) {

                            //GUARDAR EN LA TABLA facturasreferenciasimprimir
                            da.SelectCommand.CommandText = @"
                INSERT INTO facturasreferenciasimprimir(id, numero, idreferencia, descripcion, cantidad, tipo, idregistro, nombreimpresora)
                SELECT @id, @numero, @idreferencia, @descripcion, @cantidad, @tipo, @idregistro, 
                    r.nombreimpresora
                FROM Referencias r 
                WHERE r.idreferencia = @idreferencia AND ISNULL(r.nombreimpresora, '') <> ''

                UNION ALL

                SELECT @id, @numero, @idreferencia, @descripcion, @cantidad, @tipo, @idregistro, 
                    r.nombreimpresora2
                FROM Referencias r 
                WHERE r.idreferencia = @idreferencia AND ISNULL(r.nombreimpresora2, '') <> ''

                UNION ALL

                SELECT @id, @numero, @idreferencia, @descripcion, @cantidad, @tipo, @idregistro, 
                    ISNULL(r.nombreimpresora3, '')
                FROM Referencias r 
                WHERE r.idreferencia = @idreferencia AND ISNULL(r.nombreimpresora3, '') <> ''

                UNION ALL

                SELECT @id, @numero, @idreferencia, @descripcion, @cantidad, @tipo, @idregistro, 
                    ISNULL(r.nombreimpresora4, '')
                FROM Referencias r 
                WHERE r.idreferencia = @idreferencia AND ISNULL(r.nombreimpresora4, '') <> ''

                UNION ALL

                SELECT @id, @numero, @idreferencia, @descripcion, @cantidad, @tipo, @idregistro, 
                    ISNULL(r.nombreimpresora5, '')
                FROM Referencias r 
                WHERE r.idreferencia = @idreferencia AND ISNULL(r.nombreimpresora5, '') <> ''

                UNION ALL

                SELECT @id, @numero, @idreferencia, @descripcion, @cantidad, @tipo, @idregistro, 
                    ISNULL(r.nombreimpresora6, '')
                FROM Referencias r 
                WHERE r.idreferencia = @idreferencia AND ISNULL(r.nombreimpresora6, '') <> ''

                UNION ALL

                SELECT @id, @numero, @idreferencia, @descripcion, @cantidad, @tipo, @idregistro, 
                    ISNULL(r.nombreimpresora7, '')
                FROM Referencias r 
                WHERE r.idreferencia = @idreferencia AND ISNULL(r.nombreimpresora7, '') <> ''";

                            // The batch inserts one row for each non-empty printer column of the
                            // reference, nombreimpresora through nombreimpresora7. A reference
                            // with printers in columns 1 and 3 queues two rows for this line; a
                            // reference with none queues nothing.
                            da.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                            da.SelectCommand.Parameters.AddWithValue("id", strIDUnico);
                            da.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalleFactura.Rows[i]["IdReferencia"].ToString());
                            da.SelectCommand.Parameters.AddWithValue("descripcion", dtDetalleFactura.Rows[i]["Descripcion"].ToString());
                            da.SelectCommand.Parameters.AddWithValue("cantidad", dtDetalleFactura.Rows[i]["Cantidad"].ToString());
                            // The print row's tipo is the fixed letter R, not the value of the
                            // line's tipo column.
                            da.SelectCommand.Parameters.AddWithValue("tipo", "R");
                            da.SelectCommand.Parameters.AddWithValue("idregistro", dtDetalleFactura.Rows[i]["idregistro"].ToString());
                            da.SelectCommand.ExecuteNonQuery();
                            da.SelectCommand.Parameters.Clear();
                        } else {
                            da.SelectCommand.CommandText = @"
                INSERT INTO facturasreferenciasimprimir(id, numero, idreferencia, descripcion, cantidad, tipo, idregistro, nombreimpresora)
                SELECT @id, @numero, @idreferencia, @descripcion, @cantidad, @tipo, @idregistro, 
                    r.nombreimpresora
                FROM Referencias r 
                WHERE r.idreferencia = @idreferencia AND ISNULL(r.nombreimpresora, '') <> ''

                UNION ALL

                SELECT @id, @numero, @idreferencia, @descripcion, @cantidad, @tipo, @idregistro, 
                    r.nombreimpresora2
                FROM Referencias r 
                WHERE r.idreferencia = @idreferencia AND ISNULL(r.nombreimpresora2, '') <> ''

                UNION ALL

                SELECT @id, @numero, @idreferencia, @descripcion, @cantidad, @tipo, @idregistro, 
                    ISNULL(r.nombreimpresora3, '')
                FROM Referencias r 
                WHERE r.idreferencia = @idreferencia AND ISNULL(r.nombreimpresora3, '') <> ''

                UNION ALL

                SELECT @id, @numero, @idreferencia, @descripcion, @cantidad, @tipo, @idregistro, 
                    ISNULL(r.nombreimpresora4, '')
                FROM Referencias r 
                WHERE r.idreferencia = @idreferencia AND ISNULL(r.nombreimpresora4, '') <> ''

                UNION ALL

                SELECT @id, @numero, @idreferencia, @descripcion, @cantidad, @tipo, @idregistro, 
                    ISNULL(r.nombreimpresora5, '')
                FROM Referencias r 
                WHERE r.idreferencia = @idreferencia AND ISNULL(r.nombreimpresora5, '') <> ''

                UNION ALL

                SELECT @id, @numero, @idreferencia, @descripcion, @cantidad, @tipo, @idregistro, 
                    ISNULL(r.nombreimpresora6, '')
                FROM Referencias r 
                WHERE r.idreferencia = @idreferencia AND ISNULL(r.nombreimpresora6, '') <> ''

                UNION ALL

                SELECT @id, @numero, @idreferencia, @descripcion, @cantidad, @tipo, @idregistro, 
                    ISNULL(r.nombreimpresora7, '')
                FROM Referencias r 
                WHERE r.idreferencia = @idreferencia AND ISNULL(r.nombreimpresora7, '') <> ''";

                            da.SelectCommand.Parameters.AddWithValue("numero", strNumero);
                            da.SelectCommand.Parameters.AddWithValue("id", strIDUnico);
                            da.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalleFactura.Rows[i]["IdReferencia"].ToString());
                            // The arrow prefix and tipo A mark rows that come from hidden lines.
                            da.SelectCommand.Parameters.AddWithValue("descripcion", "--> " + dtDetalleFactura.Rows[i]["Descripcion"].ToString());
                            da.SelectCommand.Parameters.AddWithValue("cantidad", dtDetalleFactura.Rows[i]["Cantidad"].ToString());
                            da.SelectCommand.Parameters.AddWithValue("tipo", "A");
                            da.SelectCommand.Parameters.AddWithValue("idregistro", dtDetalleFactura.Rows[i]["idregistro"].ToString());
                            da.SelectCommand.ExecuteNonQuery();
                            da.SelectCommand.Parameters.Clear();

                        }
                    }
                }

                // The commit comes only after every line is written. An exception anywhere before
                // this point reaches the catch, and nothing is kept.
                Transaccion.Commit();
                return strNumero;
            }
            catch (Exception ex) {
                // The command still holds the text of the statement that was being prepared or run
                // when the failure happened. General.GetQuery turns it into the message suffix.
                string query = da.SelectCommand != null ? General.GetQuery(da.SelectCommand) : "";
                if (Transaccion != null) Transaccion.Rollback();
                // The new exception carries ex.InnerException rather than ex, so the original
                // exception's stack trace is not attached.
                throw new Exception(ex.Message + ". QUERY ERROR: " + query, ex.InnerException);
            }
            finally {
                // The close runs only if Open succeeded. Transaccion may still be null here, which
                // is why the disposals use the null-conditional operator.
                if (Conexion.State == ConnectionState.Open) Conexion.Close();
                Conexion?.Dispose();
                Transaccion?.Dispose();
                da?.Dispose();
                Tabla?.Dispose();
                dtReferencia?.Dispose();
                dtTicket?.Dispose();
                // This also disposes the caller's dtDetalleFactura, on success and failure alike.
                dtDetalleFactura?.Dispose();
            }
        }
    }
}
