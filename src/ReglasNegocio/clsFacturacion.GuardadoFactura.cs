/*
 * Saves an invoice in a single SQL Server transaction and returns its number. A blank Numero draws
 * the next number from the consecutive series, while a filled one re-saves the stored invoice and
 * first subtracts the stock, order and remission movements of its old lines. The header is
 * upserted into Facturas1, a row may be upserted into fe_documentos, detail lines in Facturas2 and
 * payments in FormasPago are deleted and rewritten, and the credit part of the payments is written
 * to CxC. Every statement built here runs through one SqlDataAdapter whose SelectCommand is bound
 * to the transaction; each step sets its SQL and parameters, executes, then clears the parameters
 * so the next step starts empty. Any exception rolls the transaction back and is rethrown with the
 * same message and inner exception.
 */
using DevExpress.XtraPrinting;
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using SELRAZO.Formularios;


namespace SELRAZO.ReglasNegocio
{
    partial class clsFacturacion
    {
        /// <summary>
        /// Header amounts and taxes are stored as passed in; only the fe_documentos step rounds
        /// them and only the CxC step derives a value, from the payment rows. The caller's
        /// dtDetalleFactura and dtFormaPago tables are changed in place, since generated IDs and
        /// blank payment fields are written back into their rows. The returned number includes the
        /// prefix, so a new invoice from counter "1501" with prefix "PRE" returns "PRE1501".
        /// </summary>
        public static string Guardar(string IdConsecutivo, string Numero, string Cotizacion, Boolean Anulado, string IdBodega, string CentroCosto, string Nit, string paranombrecliente, string paraEmail, string Vendedor, decimal Descuento, float Cortesia, string Observaciones, string IdCaja, DataTable dtDetalleFactura, DateTime FechaVencimiento, DateTime Fecha, DateTime FechaCreacion, DataTable dtFormaPago, string placa, float kilometraje, Boolean espera, string OrdenServicio, float Flete, DataTable dtSeriales, string Linea, string IdSede, decimal paratotalfactura, string paraidimpuesto, double paraporcretefuente, double pararetefuente, decimal parasubtotal, decimal paravalordescuento, decimal paravaloriva, decimal paravalorimpoconsumo, DataTable paradtSeriales, decimal paratotalanticipo, decimal parareteiva, decimal parareteica, string paratipoempresa, string paratipocliente, Boolean paracalculareteiva, Boolean paracalculareteica, string paravale, decimal paraporcpropina, decimal paravalorpropina, decimal paratotalipc, decimal paratotal_icui, decimal paratotal_ibua, bool paraRepetir = false)
        {
            // Operacion becomes 1 when a new number is drawn and 2 when an existing invoice is
            // re-saved; the value 0 lasts only until the blank-number check below.
            int Operacion = 0;
            // The connection and transaction are declared outside the try so the catch can roll
            // back and the finally can close and dispose them; myTrans stays null if Open or
            // BeginTransaction fails, and then no rollback is attempted.
            SqlConnection myConexion = new SqlConnection();
            SqlTransaction myTrans = null;

            // One adapter carries every command of the save: its SelectCommand is reused for
            // updates and inserts as well as for Fill, and the adapter itself is handed to the
            // clsConsecutivos, clsReferencias, clsSaldosBodega and clsProduccionCompuestos calls.
            SqlDataAdapter myAdaptador = new SqlDataAdapter();
            // mydtDatos will hold the stored lines of an edited invoice, mydtCierreInventario its
            // stored header, dtNegativos the FacturaNegativos setting and dtTipoRef the active
            // payment methods; all four are disposed in finally.
            DataTable mydtDatos = new DataTable();
            DataTable dtTipoRefer = new DataTable();
            DataTable mydtCierreInventario = new DataTable();
            DataTable dtSaldosBodega = new DataTable();
            DataTable dtCompuestos = new DataTable();
            DataTable dtTipoRef = new DataTable();
            DataTable dtNegativos = new DataTable();
            DataTable myQuery = new DataTable();
            DataTable dtExistente = new DataTable();
            DataTable dtValidarReferencia = new DataTable();
            // Set from the series' transmitefe flag; together with FPOS it decides whether an
            // fe_documentos row is written and with which tipo.
            bool Factura_FE = false;

            try
            {
                // A missing "globalConexion" entry throws a NullReferenceException here, before
                // any transaction exists, so the catch has nothing to roll back.
                myConexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                myConexion.Open();
                myTrans = myConexion.BeginTransaction();

                myAdaptador.SelectCommand = new SqlCommand();

                myAdaptador.SelectCommand.Connection = myConexion;
                // Binding the transaction to the command is required: SqlClient refuses to run a
                // command on a connection with a pending local transaction unless the command's
                // Transaction property is set to it.
                myAdaptador.SelectCommand.Transaction = myTrans;

                // These hold the resolution data copied onto a new header row. prefijo stays empty
                // on an edit, but the header insert that uses it fires only when the number has no
                // row yet.
                string prefijo = "";
                string desde = "";
                string hasta = "";
                string resolucion = "";
                string fecharesolucion = "";
                string fechafinresolucion = "";
                // Filled only on an edit, from the stored header, and stamped on each FormasPago
                // row; on a new invoice every payment gets an empty value.
                string numcajaapertura = "";

                // The series query must return at least one row; on an empty table Rows[0] throws
                // and the whole save is rolled back.
                DataTable dtResoluciones = clsConsecutivos.SeleccionarDatosResolucion(IdConsecutivo, myAdaptador);
                // A blank transmitefe or fepos counts as false; any other text must parse as a
                // Boolean (True or False, case-insensitive) or Boolean.Parse throws.
                Factura_FE = dtResoluciones.Rows[0]["transmitefe"].ToString() == string.Empty ? false : Boolean.Parse(dtResoluciones.Rows[0]["transmitefe"].ToString());
                Boolean FPOS = dtResoluciones.Rows[0]["fepos"].ToString() == string.Empty ? false : Boolean.Parse(dtResoluciones.Rows[0]["fepos"].ToString());
                desde = dtResoluciones.Rows[0]["Desde"].ToString();
                hasta = dtResoluciones.Rows[0]["Hasta"].ToString();
                resolucion = dtResoluciones.Rows[0]["Resolucion"].ToString();
                fecharesolucion = dtResoluciones.Rows[0]["FechaResolucion"].ToString();
                fechafinresolucion = dtResoluciones.Rows[0]["FechaFinResolucion"].ToString();

                dtResoluciones.Dispose();

                // A null Numero throws here; a blank or all-space value means a new invoice.
                if (Numero.Trim() == "")
                {
                    // The availability check runs before the number is read, so a series past its
                    // range aborts before anything is written.
                    Boolean Disponible = clsConsecutivos.ConsecutivoFacDisponible(IdConsecutivo, myAdaptador);

                    if (!Disponible)
                    {
                        throw new Exception(string.Format("Señor usuario se ha superado el consecutivo de la resolución de facturación, por favor comuníquese con el administrador del sistema!"));
                    }

                    // The number is read, then the prefix, then the counter is increased with
                    // both, all through the transaction-bound adapter, before the header is
                    // written. Example: counter value "1501" and prefix "PRE" give Numero
                    // "PRE1501".
                    Numero = clsConsecutivos.SeleccionarConsecutivo(IdConsecutivo, myAdaptador);
                    prefijo = clsConsecutivos.SeleccionarPrefijo(IdConsecutivo, myAdaptador);
                    clsConsecutivos.AumentarConsecutivo(IdConsecutivo, Numero, prefijo, myAdaptador);

                    Numero = prefijo + Numero;

                    Operacion = 1;
                }
                else
                {
                    // A supplied number is treated as an existing invoice; the edit branch below
                    // needs its stored header to exist.
                    Operacion = 2;
                }

                if (Operacion != 2) // con un consecutivo nuevo se debe validar que no exista ya en la tabla
                {
                    // Any stored row under the freshly built number aborts the save before the
                    // header or lines are written.
                    dtExistente = Seleccionar(Numero);

                    if (dtExistente.Rows.Count > 0)
                    {
                        throw new Exception(string.Format("Ya existe un registro con el nuevo consecutivo generado por el sistema. Número: {0}, por favor comuníquese con el administrador del sistema!", Numero));
                    }
                }

                string strSQL = "";


                // Edit path: the old lines are read and their movements subtracted before
                // Facturas2 is cleared and the new lines posted. Example: a line saved with
                // Cantidad 5 and re-saved with 3 subtracts 5 from ventas, then adds 3, a net
                // change of -2.
                if (Operacion == 2)
                {

                    // An unknown number leaves this table empty and Rows[0] below throws, rolling
                    // the save back.
                    mydtCierreInventario = Seleccionar(Numero);

                    // The stored cash-opening number is kept so the re-saved payments carry the
                    // same value; a null column yields an empty string.
                    numcajaapertura = mydtCierreInventario.Rows[0]["numerocajaapertura"].ToString();

                    mydtDatos = SeleccionarDetalle(Numero);

                    // Movements are reversed only when the stored invoice was not voided
                    // (Anulado). A null Anulado makes Boolean.Parse throw.
                    if (!Boolean.Parse(mydtCierreInventario.Rows[0]["Anulado"].ToString()))
                    {

                    // Each old line is reversed along the same branches the save path uses to post
                    // it: remission lines through saldosremisiones, other lines through
                    // SaldosBodega when Tipo is false and through saldosPedidos when Pedido is
                    // set.
                    for (int i = 0; i < mydtDatos.Rows.Count; i++)
                    {

                        if (String.IsNullOrEmpty(mydtDatos.Rows[i]["Remision"].ToString()))
                        {
                            // Tipo must hold Boolean text or Boolean.Parse throws; Compuesto, by
                            // contrast, counts as False when empty. An empty result throws on
                            // Rows[0].
                            dtValidarReferencia = clsReferencias.SeleccionarTipoRefer(mydtDatos.Rows[i]["IdReferencia"].ToString(), myAdaptador);

                            // Only references whose Tipo parses false have stock movements
                            // reversed.
                            if (!Boolean.Parse(dtValidarReferencia.Rows[0]["Tipo"].ToString()))
                            {

                                // A plain reference reverses its own balance row; a compound one
                                // reverses itself when ManejaInventario is false, or else its
                                // product components.
                                if (!Boolean.Parse(dtValidarReferencia.Rows[0]["Compuesto"].ToString() == string.Empty ? "False" : dtValidarReferencia.Rows[0]["Compuesto"].ToString()))
                                {

                                    // Only an existing balance row is decremented; with no
                                    // matching row nothing changes. ISNULL(lote,'') lets a stored
                                    // null lote match an empty lote, which is what a null lote
                                    // cell turns into through ToString.
                                    strSQL = string.Format(@"UPDATE SaldosBodega 
                                                                    SET ventas = ventas - @cantidad
                                                                    WHERE idbodega = @idbodega 
                                                                      AND idreferencia = @idreferencia  
                                                                      AND ISNULL(lote, '') = @lote;");

                                    myAdaptador.SelectCommand.CommandText = strSQL;
                                    myAdaptador.SelectCommand.Parameters.AddWithValue("idreferencia", mydtDatos.Rows[i]["IdReferencia"].ToString());
                                    // Rounded to two decimals with the default to-even rule: 2.345
                                    // becomes 2.34 and 2.355 becomes 2.36.
                                    myAdaptador.SelectCommand.Parameters.AddWithValue("cantidad", Math.Round(decimal.Parse(mydtDatos.Rows[i]["Cantidad"].ToString()), 2));
                                    // A line with no idbodega of its own falls back to the bodega
                                    // stored on the invoice header, not to the IdBodega argument
                                    // of this call.
                                    myAdaptador.SelectCommand.Parameters.AddWithValue("idbodega", mydtDatos.Rows[i]["idbodega"].ToString() == string.Empty ? mydtCierreInventario.Rows[0]["IdBodega"].ToString() : mydtDatos.Rows[i]["idbodega"].ToString());
                                    myAdaptador.SelectCommand.Parameters.AddWithValue("lote", mydtDatos.Rows[i]["lote"].ToString());
                                    myAdaptador.SelectCommand.ExecuteNonQuery();
                                    // Clearing is needed because the command is reused. Leftover
                                    // parameters would travel with the next statement, and adding
                                    // the same names again would send duplicates that SQL Server
                                    // rejects.
                                    myAdaptador.SelectCommand.Parameters.Clear();

                                }
                                else
                                {
                                    // A compound reference with ManejaInventario false is reversed
                                    // on its own balance row, exactly like a plain reference.
                                    if (!Boolean.Parse(dtValidarReferencia.Rows[0]["ManejaInventario"].ToString()))
                                    {
                                        strSQL = string.Format(@"UPDATE SaldosBodega 
                                                                        SET ventas = ventas - @cantidad
                                                                        WHERE idbodega = @idbodega 
                                                                          AND idreferencia = @idreferencia  
                                                                          AND ISNULL(lote, '') = @lote;");

                                        myAdaptador.SelectCommand.CommandText = strSQL;
                                        myAdaptador.SelectCommand.Parameters.AddWithValue("idreferencia", mydtDatos.Rows[i]["IdReferencia"].ToString());
                                        myAdaptador.SelectCommand.Parameters.AddWithValue("cantidad", Math.Round(decimal.Parse(mydtDatos.Rows[i]["Cantidad"].ToString()), 2));
                                        myAdaptador.SelectCommand.Parameters.AddWithValue("idbodega", mydtDatos.Rows[i]["idbodega"].ToString() == string.Empty ? mydtCierreInventario.Rows[0]["IdBodega"].ToString() : mydtDatos.Rows[i]["idbodega"].ToString());
                                        myAdaptador.SelectCommand.Parameters.AddWithValue("lote", mydtDatos.Rows[i]["lote"].ToString());
                                        myAdaptador.SelectCommand.ExecuteNonQuery();
                                        myAdaptador.SelectCommand.Parameters.Clear();

                                    }
                                    else
                                    {
                                        // The composition is read now, for the line's bodega, so
                                        // the reversal uses the component quantities on record at
                                        // the time of this save.
                                        dtCompuestos = clsProduccionCompuestos.SeleccionarReferenciaCompuesto(mydtDatos.Rows[i]["IdReferencia"].ToString(), (mydtDatos.Rows[i]["idbodega"].ToString() == string.Empty) ? mydtCierreInventario.Rows[0]["IdBodega"].ToString() : mydtDatos.Rows[i]["idbodega"].ToString(), myAdaptador);

                                        for (int j = 0; j < dtCompuestos.Rows.Count; j++)
                                        {
                                            // Only components for which EsProducto returns true
                                            // are reversed; the others are skipped.
                                            if (clsReferencias.EsProducto(dtCompuestos.Rows[j]["IdReferencia"].ToString(), myAdaptador))
                                            {
                                                strSQL = string.Format(@"UPDATE SaldosBodega 
                                                                                SET ventas = ventas - @cantidad
                                                                                WHERE idbodega = @idbodega 
                                                                                AND idreferencia = @idreferencia 
                                                                                AND ISNULL(lote,'') = @lote;");

                                                myAdaptador.SelectCommand.CommandText = strSQL;
                                                myAdaptador.SelectCommand.Parameters.AddWithValue("idreferencia", dtCompuestos.Rows[j]["IdReferencia"].ToString());
                                                // Component quantity is line quantity times per-unit
                                                // component quantity, rounded to two decimals: 3 ×
                                                // 0.3333 = 0.9999 becomes 1.00.
                                                myAdaptador.SelectCommand.Parameters.AddWithValue("cantidad", Math.Round(decimal.Parse(mydtDatos.Rows[i]["Cantidad"].ToString()) * decimal.Parse(dtCompuestos.Rows[j]["Cantidad"].ToString()), 2));
                                                myAdaptador.SelectCommand.Parameters.AddWithValue("idbodega", mydtDatos.Rows[i]["idbodega"].ToString() == string.Empty ? mydtCierreInventario.Rows[0]["IdBodega"].ToString() : mydtDatos.Rows[i]["idbodega"].ToString());
                                                // The lote comes from the composition row, not from
                                                // the invoice line.
                                                myAdaptador.SelectCommand.Parameters.AddWithValue("lote", dtCompuestos.Rows[j]["lote"].ToString());
                                                myAdaptador.SelectCommand.ExecuteNonQuery();
                                                myAdaptador.SelectCommand.Parameters.Clear();
                                            }
                                        }
                                    }
                                }
                            }

                            // Order balances are reversed whatever Tipo is, for any non-remission
                            // line that names a Pedido.
                            if (!String.IsNullOrEmpty(mydtDatos.Rows[i]["Pedido"].ToString()))
                            {

                                // The row is matched by period, order number, source line ID and
                                // reference, with the reference compared case-insensitively
                                // through UPPER; with no matching row nothing is reversed.
                                strSQL = string.Format(@"UPDATE saldosPedidos
                                                                SET salidas = salidas - @cantidad
                                                                WHERE mes = @mes
                                                                  AND numero = @pedido
                                                                  AND ID = @idfuente
                                                                  AND UPPER(referencia) = UPPER(@idreferencia)");

                                myAdaptador.SelectCommand.CommandText = strSQL;
                                // The period is the first six characters of drarolorLogin.Mes. A
                                // shorter value throws here. The reversal only hits the balance
                                // row of the current login period, whatever period the invoice was
                                // saved in.
                                myAdaptador.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                                // Pedido and idfuente come from the stored line, so the reversal
                                // targets the order row that line was saved against.
                                myAdaptador.SelectCommand.Parameters.AddWithValue("pedido", mydtDatos.Rows[i]["pedido"].ToString());
                                myAdaptador.SelectCommand.Parameters.AddWithValue("idfuente", mydtDatos.Rows[i]["idfuente"].ToString());
                                myAdaptador.SelectCommand.Parameters.AddWithValue("idreferencia", mydtDatos.Rows[i]["IdReferencia"].ToString());
                                // This quantity goes in as parsed, without rounding.
                                myAdaptador.SelectCommand.Parameters.AddWithValue("cantidad", decimal.Parse(mydtDatos.Rows[i]["Cantidad"].ToString()));
                                myAdaptador.SelectCommand.ExecuteNonQuery();
                                myAdaptador.SelectCommand.Parameters.Clear();
                            }


                        }

                        else
                        {

                            // Remission lines touch neither SaldosBodega nor saldosPedidos; only
                            // their remission balance is reduced, and here the reference is
                            // compared without UPPER.
                            strSQL = string.Format(@"update saldosremisiones
	                                                   set salidas=salidas-@cantidad
	                                                   where mes=@mes
		                                                AND numero=@remision
                                                        AND ID=@idfuente
		                                                AND referencia=@idreferencia ");

                            myAdaptador.SelectCommand.CommandText = strSQL;
                            myAdaptador.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                            myAdaptador.SelectCommand.Parameters.AddWithValue("remision", mydtDatos.Rows[i]["remision"].ToString());
                            myAdaptador.SelectCommand.Parameters.AddWithValue("idfuente", mydtDatos.Rows[i]["idfuente"].ToString());
                            myAdaptador.SelectCommand.Parameters.AddWithValue("idreferencia", mydtDatos.Rows[i]["IdReferencia"].ToString());
                            myAdaptador.SelectCommand.Parameters.AddWithValue("cantidad", decimal.Parse(mydtDatos.Rows[i]["Cantidad"].ToString()));
                            myAdaptador.SelectCommand.ExecuteNonQuery();
                            myAdaptador.SelectCommand.Parameters.Clear();

                        }
                    }





                }


                }

                //Mientras se guardan los datos de la factura se le borra el saldo a la cxc para proteger el saldo en caso de que se modifique la cuenta que se esta guardando

                strSQL = string.Format(@"update cxc
	                                        set SaldoInicial=0                                                      
	                                        where Numero=@numero");

                // Runs on every save, new or edited; with no CxC row for the number it changes
                // nothing. The balance is set again near the end only when the payments produce a
                // positive receivable.
                myAdaptador.SelectCommand.CommandText = strSQL;
                myAdaptador.SelectCommand.Parameters.AddWithValue("numero", Numero);
                myAdaptador.SelectCommand.ExecuteNonQuery();
                myAdaptador.SelectCommand.Parameters.Clear();


                // One timestamp, the local clock at save time, serves as creation date for both
                // the header insert and the fe_documentos insert.
                DateTime FechaCreacion1 = DateTime.Now;

                // Upsert by number: the UPDATE changes an existing header and the INSERT fires
                // only when no row exists. On an edit, the columns outside the SET list keep their
                // stored values: Mes, FechaCreacion, IdUsuario, IdCaja, placa, numerocajaapertura,
                // prefijo, the resolution fields and contingencia.
                strSQL = string.Format(@"update Facturas1
	                                            set Anulado=@anulado,
                                                    IdBodega=@idbodega,
                                                    Nit=@nit,
                                                    Vendedor=@vendedor,
                                                    Descuento=@descuento,
                                                    Observaciones=@observaciones,                                                                   
                                                    FechaVencimiento=@fechavencimiento,
                                                    Fecha=@fecha,    
                                                    kilometraje=@kilometraje,
                                                    espera=@espera,
                                                    ordenservicio=@ordenservicio,
                                                    IdCentroCosto=@idCentroCosto,
                                                    Cortesia=@cortesia,
                                                    Cotizacion=@cotizacion,
                                                    IdConsecutivo=@idconsecutivo,
                                                    Flete=@flete,
                                                    IdLinea=@idlinea,
                                                    IdSede=@idsede,
                                                    idimpuesto=@idimpuesto,
                                                    porcretefuente=@porcretefuente,
                                                    retefuente=@retefuente,
                                                    totalitems=@totalitems,
                                                    subtotal=@subtotal,
                                                    valordescuento=@valordescuento,
                                                    valoriva=@valoriva,
                                                    valorimpoconsumo=@valorimpoconsumo,
                                                    total=@total,
                                                    totalanticipo=@totalanticipo,
                                                    reteiva=@reteiva,
                                                    reteica=@reteica,
                                                    tipoempresa=@tipoempresa, 
                                                    tipocliente=@tipocliente,
                                                    calculareteiva=@calculareteiva,
                                                    calculareteica=@calculareteica, vale=@vale,
                                                    valorpropina=@valorpropina,
                                                    propina=@propina, totalipc=@totalipc, 
                                                    total_icui=@total_icui, total_ibua=@total_ibua, repetirFactura=@repetirFactura

	                                            where numero=@numero;
            
                                                insert into Facturas1(Numero, Mes, Anulado, IdBodega, Nit, Vendedor, Descuento, FechaCreacion, Observaciones, IdUsuario, FechaVencimiento, Fecha, IdCaja, placa, kilometraje, espera, ordenservicio, IdCentroCosto, Cortesia, Cotizacion, IdConsecutivo, Flete, IdLinea, IdSede, propina, idimpuesto, porcretefuente, retefuente, numerocajaapertura, totalitems, subtotal, valordescuento, valoriva, valorimpoconsumo, total, totalanticipo, reteiva, reteica, tipoempresa, tipocliente, calculareteiva, calculareteica, prefijo, desde, hasta, resolucion, fecharesolucion, valorpropina, fechafinresolucion, contingencia, vale, totalipc, total_icui, total_ibua, repetirFactura)
	                                            select @numero, @mes, @anulado, @idbodega, @nit, @vendedor, @descuento, @fechacreacion, @observaciones, @idusuario, @fechavencimiento, @fecha, @idcaja, @placa, @kilometraje, @espera, @ordenservicio, @idCentroCosto, @cortesia, @cotizacion, @idconsecutivo, @flete, @idlinea, @idsede, @propina, @idimpuesto, @porcretefuente, @retefuente, @numerocajaapertura,  @totalitems, @subtotal, @valordescuento, @valoriva, @valorimpoconsumo, @total, @totalanticipo,  @reteiva, @reteica, @tipoempresa, @tipocliente, @calculareteiva, @calculareteica,  @prefijo, @desde, @hasta, @resolucion, @fecharesolucion, @valorpropina, @fechafinresolucion, @contingencia, @vale, @totalipc, @total_icui, @total_ibua, @repetirFactura
                                                   where NOT EXISTS(select Numero from Facturas1 where numero=@numero);");

                myAdaptador.SelectCommand.CommandText = strSQL;
                myAdaptador.SelectCommand.Parameters.AddWithValue("numero", Numero);
                // The header's period comes from the login period, not from Fecha, and it is
                // written only when the row is created.
                myAdaptador.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                myAdaptador.SelectCommand.Parameters.AddWithValue("anulado", Anulado);
                myAdaptador.SelectCommand.Parameters.AddWithValue("idbodega", IdBodega);
                myAdaptador.SelectCommand.Parameters.AddWithValue("nit", Nit);
                myAdaptador.SelectCommand.Parameters.AddWithValue("vendedor", Vendedor);
                myAdaptador.SelectCommand.Parameters.AddWithValue("descuento", Descuento);
                myAdaptador.SelectCommand.Parameters.AddWithValue("observaciones", Observaciones);
                // The logged-in user from drarolorLogin is recorded only on creation, since the
                // UPDATE leaves IdUsuario alone.
                myAdaptador.SelectCommand.Parameters.AddWithValue("idusuario", drarolorLogin.IdUsuario);
                myAdaptador.SelectCommand.Parameters.AddWithValue("idcaja", IdCaja);
                myAdaptador.SelectCommand.Parameters.AddWithValue("placa", placa);
                myAdaptador.SelectCommand.Parameters.AddWithValue("fechacreacion", FechaCreacion1);
                myAdaptador.SelectCommand.Parameters.AddWithValue("fechavencimiento", FechaVencimiento);
                myAdaptador.SelectCommand.Parameters.AddWithValue("fecha", Fecha);
                myAdaptador.SelectCommand.Parameters.AddWithValue("kilometraje", kilometraje);
                myAdaptador.SelectCommand.Parameters.AddWithValue("espera", espera);
                myAdaptador.SelectCommand.Parameters.AddWithValue("ordenservicio", OrdenServicio);
                myAdaptador.SelectCommand.Parameters.AddWithValue("IdCentroCosto", CentroCosto);
                myAdaptador.SelectCommand.Parameters.AddWithValue("cortesia", Cortesia);
                myAdaptador.SelectCommand.Parameters.AddWithValue("cotizacion", Cotizacion);
                myAdaptador.SelectCommand.Parameters.AddWithValue("idconsecutivo", IdConsecutivo);
                myAdaptador.SelectCommand.Parameters.AddWithValue("flete", Flete);
                myAdaptador.SelectCommand.Parameters.AddWithValue("idlinea", Linea);
                myAdaptador.SelectCommand.Parameters.AddWithValue("idsede", IdSede);
                // propina receives the tip percentage argument and valorpropina, further down, the
                // tip amount.
                myAdaptador.SelectCommand.Parameters.AddWithValue("propina", paraporcpropina);
                myAdaptador.SelectCommand.Parameters.AddWithValue("idimpuesto", paraidimpuesto);
                myAdaptador.SelectCommand.Parameters.AddWithValue("porcretefuente", paraporcretefuente);
                myAdaptador.SelectCommand.Parameters.AddWithValue("retefuente", pararetefuente);
                // Sent empty every time; because the UPDATE does not set this column, an edited
                // header keeps whatever it already held.
                myAdaptador.SelectCommand.Parameters.AddWithValue("numerocajaapertura", "");
                // totalitems is stored as 0 on both insert and update.
                myAdaptador.SelectCommand.Parameters.AddWithValue("totalitems", decimal.Parse("0"));
                myAdaptador.SelectCommand.Parameters.AddWithValue("subtotal", parasubtotal);
                myAdaptador.SelectCommand.Parameters.AddWithValue("valordescuento", paravalordescuento);
                myAdaptador.SelectCommand.Parameters.AddWithValue("valoriva", paravaloriva);
                myAdaptador.SelectCommand.Parameters.AddWithValue("valorimpoconsumo", paravalorimpoconsumo);
                myAdaptador.SelectCommand.Parameters.AddWithValue("total", paratotalfactura);
                myAdaptador.SelectCommand.Parameters.AddWithValue("totalanticipo", paratotalanticipo);
                myAdaptador.SelectCommand.Parameters.AddWithValue("reteiva", parareteiva);
                myAdaptador.SelectCommand.Parameters.AddWithValue("reteica", parareteica);
                myAdaptador.SelectCommand.Parameters.AddWithValue("tipoempresa", paratipoempresa);
                myAdaptador.SelectCommand.Parameters.AddWithValue("tipocliente", paratipocliente);
                myAdaptador.SelectCommand.Parameters.AddWithValue("calculareteiva", paracalculareteiva);
                myAdaptador.SelectCommand.Parameters.AddWithValue("calculareteica", paracalculareteica);
                myAdaptador.SelectCommand.Parameters.AddWithValue("prefijo", prefijo);
                myAdaptador.SelectCommand.Parameters.AddWithValue("desde", desde);
                myAdaptador.SelectCommand.Parameters.AddWithValue("hasta", hasta);
                myAdaptador.SelectCommand.Parameters.AddWithValue("resolucion", resolucion);
                myAdaptador.SelectCommand.Parameters.AddWithValue("fecharesolucion", fecharesolucion);
                myAdaptador.SelectCommand.Parameters.AddWithValue("fechafinresolucion", fechafinresolucion);
                myAdaptador.SelectCommand.Parameters.AddWithValue("valorpropina", paravalorpropina);
                // Every header this method creates has contingencia false.
                myAdaptador.SelectCommand.Parameters.AddWithValue("contingencia", false);
                myAdaptador.SelectCommand.Parameters.AddWithValue("vale", paravale);
                myAdaptador.SelectCommand.Parameters.AddWithValue("totalipc", paratotalipc);
                myAdaptador.SelectCommand.Parameters.AddWithValue("total_ibua", paratotal_ibua);
                myAdaptador.SelectCommand.Parameters.AddWithValue("total_icui", paratotal_icui);
                myAdaptador.SelectCommand.Parameters.AddWithValue("repetirFactura", paraRepetir);

                myAdaptador.SelectCommand.ExecuteNonQuery();
                myAdaptador.SelectCommand.Parameters.Clear();

                // An invoice saved with espera true gets no fe_documentos insert or update.
                if (!espera)
                {

                    // The UPDATE only touches a row not yet transmitted, and the INSERT fires when
                    // no untransmitted row exists, so a re-save after transmission adds a second,
                    // untransmitted row with the same documento.
                    if (Factura_FE)
                    {
                        myAdaptador.SelectCommand.CommandText = string.Format(@"update fe_documentos
                                                                            set nit=@nit,
                                                                                nombres=@nombres,
                                                                                fechadocumento=@fechadocumento,
                                                                                fechavencimiento=@fechavencimiento,
                                                                                subtotal=@subtotal,
                                                                                iva=@iva,
                                                                                impoconsumo=@impoconsumo,
                                                                                valor=@valor
                                                                            where documento=@numero AND ISNULL(transmitido,0)=0;
                                                                            insert into fe_documentos (documento, tipo, nit, nombres, valor, fechacreacion, fechadocumento, fechavencimiento, transmitido, subtotal, iva, impoconsumo)
                                                                            select @numero, @tipo, @nit, @nombres, @valor, @fechacreacion, @fechadocumento, @fechavencimiento, 0, @subtotal, @iva, @impoconsumo
                                                                            where NOT EXISTS(select documento from fe_documentos where documento=@numero AND ISNULL(transmitido,0)=0);");

                        myAdaptador.SelectCommand.Parameters.AddWithValue("numero", Numero);

                        // With transmitefe on, tipo is "FP" when fepos is set and "F" otherwise;
                        // the UPDATE part never changes an existing row's tipo.
                        if (FPOS)
                            myAdaptador.SelectCommand.Parameters.AddWithValue("tipo", "FP");
                        else
                            myAdaptador.SelectCommand.Parameters.AddWithValue("tipo", "F");

                        myAdaptador.SelectCommand.Parameters.AddWithValue("nit", Nit);
                        myAdaptador.SelectCommand.Parameters.AddWithValue("nombres", paranombrecliente);
                        // Amounts are rounded to whole units with Math.Round's default to-even
                        // rule: 1234.5 becomes 1234 and 1235.5 becomes 1236. The total first makes
                        // a string round trip in the current culture.
                        myAdaptador.SelectCommand.Parameters.AddWithValue("valor", Math.Round(decimal.Parse(paratotalfactura.ToString())));
                        myAdaptador.SelectCommand.Parameters.AddWithValue("fechadocumento", Fecha);
                        myAdaptador.SelectCommand.Parameters.AddWithValue("fechavencimiento", FechaVencimiento);
                        myAdaptador.SelectCommand.Parameters.AddWithValue("subtotal", Math.Round(parasubtotal));
                        myAdaptador.SelectCommand.Parameters.AddWithValue("iva", Math.Round(paravaloriva));
                        myAdaptador.SelectCommand.Parameters.AddWithValue("impoconsumo", Math.Round(paravalorimpoconsumo));
                        myAdaptador.SelectCommand.Parameters.AddWithValue("fechacreacion", FechaCreacion1);
                        myAdaptador.SelectCommand.ExecuteNonQuery();
                        myAdaptador.SelectCommand.Parameters.Clear();
                    }
                    else
                    {
                        // Without transmitefe, only an fepos series gets a document row, always
                        // with tipo "FP"; when both flags are false nothing is written.
                        if (FPOS)
                        {
                            myAdaptador.SelectCommand.CommandText = string.Format(@"update fe_documentos
                                                                                        set nit = @nit,
                                                                                            nombres = @nombres,
                                                                                            fechadocumento = @fechadocumento,
                                                                                            fechavencimiento = @fechavencimiento,
                                                                                            subtotal = @subtotal,
                                                                                            iva = @iva,
                                                                                            impoconsumo = @impoconsumo,
                                                                                            valor = @valor
                                                                                        where documento = @numero AND ISNULL(transmitido, 0) = 0;

                                                                                        insert into fe_documentos (documento, tipo, nit, nombres, valor, fechacreacion, fechadocumento, fechavencimiento, transmitido, subtotal, iva, impoconsumo)
                                                                                        select @numero, @tipo, @nit, @nombres, @valor, @fechacreacion, @fechadocumento, @fechavencimiento, 0, @subtotal, @iva, @impoconsumo
                                                                                        where NOT EXISTS(select documento from fe_documentos where documento = @numero AND ISNULL(transmitido, 0) = 0);");

                            myAdaptador.SelectCommand.Parameters.AddWithValue("numero", Numero);
                            myAdaptador.SelectCommand.Parameters.AddWithValue("tipo", "FP");
                            myAdaptador.SelectCommand.Parameters.AddWithValue("nit", Nit);
                            myAdaptador.SelectCommand.Parameters.AddWithValue("nombres", paranombrecliente);
                            myAdaptador.SelectCommand.Parameters.AddWithValue("valor", Math.Round(decimal.Parse(paratotalfactura.ToString())));
                            myAdaptador.SelectCommand.Parameters.AddWithValue("fechadocumento", Fecha);
                            myAdaptador.SelectCommand.Parameters.AddWithValue("fechavencimiento", FechaVencimiento);
                            myAdaptador.SelectCommand.Parameters.AddWithValue("subtotal", Math.Round(parasubtotal));
                            myAdaptador.SelectCommand.Parameters.AddWithValue("iva", Math.Round(paravaloriva));
                            myAdaptador.SelectCommand.Parameters.AddWithValue("impoconsumo", Math.Round(paravalorimpoconsumo));
                            myAdaptador.SelectCommand.Parameters.AddWithValue("fechacreacion", FechaCreacion1);
                            myAdaptador.SelectCommand.ExecuteNonQuery();
                            myAdaptador.SelectCommand.Parameters.Clear();
                        }
                    }
                }



                // FacturaNegativos defaults to '0' when its row is missing or its valor is null.
                // '0' turns every stock shortfall below into an error, and any other value lets
                // the sale through. More than one such row makes the scalar subquery fail, and the
                // save rolls back.
                strSQL = string.Format(@"SELECT ISNULL((SELECT valor FROM Configuracion WHERE definicion = 'FacturaNegativos'), '0') AS valor");
                myAdaptador.SelectCommand.CommandText = strSQL;
                myAdaptador.Fill(dtNegativos);
                string paranegativos = dtNegativos.Rows[0]["valor"].ToString();


                // All stored lines are deleted and the caller's lines inserted again; on an edit
                // the old lines were already reversed above, and for a new number the delete
                // normally finds nothing.
                strSQL = string.Format(@"delete from Facturas2 where numero=@numero");

                myAdaptador.SelectCommand.CommandText = strSQL;
                myAdaptador.SelectCommand.Parameters.AddWithValue("numero", Numero);
                myAdaptador.SelectCommand.ExecuteNonQuery();
                myAdaptador.SelectCommand.Parameters.Clear();


                decimal Saldo = new decimal();
                string id = "";
                string parareme = "";
                // For each line: validate it, insert it into Facturas2, then, unless the invoice
                // is voided, check stock and post the sale.
                for (int i = 0; i < dtDetalleFactura.Rows.Count; i++)
                {
                    // A negative Valor or a Cantidad of zero or less aborts the whole save, and
                    // text that is not a number throws a FormatException; both end in the catch
                    // and a rollback.
                    if (decimal.Parse(dtDetalleFactura.Rows[i]["Valor"].ToString()) < 0)
                        throw new Exception("No se puede guardar el documento porque tiene registros con valor en cero, por favor verifique!");
                    if (decimal.Parse(dtDetalleFactura.Rows[i]["Cantidad"].ToString()) <= 0)
                        throw new Exception("No se puede guardar el documento porque tiene registros con valor en cero, por favor verifique!");

                    // A blank ID gets one built from Numero and the row index, which is also
                    // written back into the caller's table.
                    if (dtDetalleFactura.Rows[i]["ID"].ToString() == "")
                    {
                        id = GenerarID(Numero, i);
                        dtDetalleFactura.Rows[i]["ID"] = id;
                    }
                    else
                    {
                        id = dtDetalleFactura.Rows[i]["ID"].ToString();
                        parareme = dtDetalleFactura.Rows[i]["ID"].ToString();
                    }

                    // An ID starting with "_" is also replaced by a generated one, after its old
                    // value is kept in parareme. Any other ID the caller supplied is stored
                    // unchanged, so re-saved lines keep their IDs.
                    if (dtDetalleFactura.Rows[i]["ID"].ToString().Substring(0, 1) == "_")
                    {
                        parareme = dtDetalleFactura.Rows[i]["ID"].ToString();
                        id = GenerarID(Numero, i);
                        dtDetalleFactura.Rows[i]["ID"] = id;
                    }

                    strSQL = string.Format(@"insert into Facturas2(ID, Numero, IdReferencia, Descripcion, Cantidad, Valor, Descuento, IVA,  Anulado, remision, pedido, idfuente, numordenservicio, oculto, impoconsumo, imprimir, estado, faltaseriales, tipo, descripunidad, costo, idbodega, lote, ipc, imp_icui, imp_ibua)
                                                values(@id, @numero, @idreferencia, @descripcion, @cantidad, @valor,  @descuento, @iva, @anulado, @remision, @pedido, @idfuente, @numordenservicio, @oculto, @impoconsumo, @imprimir, @estado, @faltaseriales, @tipo, @descripunidad, @costo, @idbodega, @lote, @ipc, @imp_icui, @imp_ibua)");

                    myAdaptador.SelectCommand.CommandText = strSQL;
                    myAdaptador.SelectCommand.Parameters.AddWithValue("id", id);
                    myAdaptador.SelectCommand.Parameters.AddWithValue("numero", Numero);
                    myAdaptador.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalleFactura.Rows[i]["IdReferencia"].ToString());
                    myAdaptador.SelectCommand.Parameters.AddWithValue("descripcion", dtDetalleFactura.Rows[i]["Descripcion"].ToString());
                    // Cantidad, Valor, Descuento and IVA go in as strings, and SQL Server converts
                    // them to the column types.
                    myAdaptador.SelectCommand.Parameters.AddWithValue("cantidad", dtDetalleFactura.Rows[i]["Cantidad"].ToString());
                    myAdaptador.SelectCommand.Parameters.AddWithValue("valor", dtDetalleFactura.Rows[i]["Valor"].ToString());
                    myAdaptador.SelectCommand.Parameters.AddWithValue("descuento", dtDetalleFactura.Rows[i]["Descuento"].ToString());
                    myAdaptador.SelectCommand.Parameters.AddWithValue("iva", dtDetalleFactura.Rows[i]["IVA"].ToString());
                    // Detail lines are always stored with anulado false, even when the invoice
                    // itself is voided.
                    myAdaptador.SelectCommand.Parameters.AddWithValue("anulado", false);
                    myAdaptador.SelectCommand.Parameters.AddWithValue("remision", dtDetalleFactura.Rows[i]["remision"].ToString());
                    myAdaptador.SelectCommand.Parameters.AddWithValue("pedido", dtDetalleFactura.Rows[i]["pedido"].ToString());
                    myAdaptador.SelectCommand.Parameters.AddWithValue("idfuente", dtDetalleFactura.Rows[i]["idfuente"].ToString());
                    myAdaptador.SelectCommand.Parameters.AddWithValue("numordenservicio", dtDetalleFactura.Rows[i]["numordenservicio"].ToString());
                    myAdaptador.SelectCommand.Parameters.AddWithValue("oculto", dtDetalleFactura.Rows[i]["oculto"].ToString());
                    // A blank impoconsumo becomes "0" and a blank imprimir becomes false;
                    // otherwise the raw cell value is sent.
                    myAdaptador.SelectCommand.Parameters.AddWithValue("impoconsumo", dtDetalleFactura.Rows[i]["impoconsumo"].ToString() == "" ? "0" : dtDetalleFactura.Rows[i]["impoconsumo"]);
                    myAdaptador.SelectCommand.Parameters.AddWithValue("imprimir", dtDetalleFactura.Rows[i]["imprimir"].ToString() == "" ? false : dtDetalleFactura.Rows[i]["imprimir"]);
                    myAdaptador.SelectCommand.Parameters.AddWithValue("estado", dtDetalleFactura.Rows[i]["estado"].ToString());
                    myAdaptador.SelectCommand.Parameters.AddWithValue("faltaseriales", dtDetalleFactura.Rows[i]["faltaseriales"].ToString());
                    myAdaptador.SelectCommand.Parameters.AddWithValue("tipo", dtDetalleFactura.Rows[i]["tipo"].ToString());
                    myAdaptador.SelectCommand.Parameters.AddWithValue("descripunidad", dtDetalleFactura.Rows[i]["descripunidad"].ToString());
                    // costo has no blank default, so an empty cell makes decimal.Parse throw; the
                    // value is rounded to two decimals.
                    myAdaptador.SelectCommand.Parameters.AddWithValue("costo", Math.Round(decimal.Parse(dtDetalleFactura.Rows[i]["costo"].ToString()), 2));
                    // On this path the fallback bodega is the IdBodega argument.
                    myAdaptador.SelectCommand.Parameters.AddWithValue("idbodega", dtDetalleFactura.Rows[i]["idbodega"].ToString() == string.Empty ? IdBodega : dtDetalleFactura.Rows[i]["idbodega"].ToString());
                    myAdaptador.SelectCommand.Parameters.AddWithValue("lote", dtDetalleFactura.Rows[i]["lote"].ToString());
                    // A blank ipc, icui or ibua is taken as 0; anything else must parse as a
                    // decimal.
                    myAdaptador.SelectCommand.Parameters.AddWithValue("ipc", decimal.Parse(dtDetalleFactura.Rows[i]["ipc"].ToString() == "" ? "0" : dtDetalleFactura.Rows[i]["ipc"].ToString()));
                    myAdaptador.SelectCommand.Parameters.AddWithValue("imp_icui", decimal.Parse(dtDetalleFactura.Rows[i]["icui"].ToString() == "" ? "0" : dtDetalleFactura.Rows[i]["icui"].ToString()));
                    myAdaptador.SelectCommand.Parameters.AddWithValue("imp_ibua", decimal.Parse(dtDetalleFactura.Rows[i]["ibua"].ToString() == "" ? "0" : dtDetalleFactura.Rows[i]["ibua"].ToString()));

                    myAdaptador.SelectCommand.ExecuteNonQuery();
                    myAdaptador.SelectCommand.Parameters.Clear();

                    // A voided invoice still stores its lines but gets no stock check and posts no
                    // stock, order or remission movement.
                    if (!Anulado)
                    {
                        // Tipo and ManejaInventario must be Boolean text, while Compuesto may be
                        // blank and then counts as False; an empty result table throws on Rows[0].
                        myQuery = clsReferencias.SeleccionarTipoRefer(dtDetalleFactura.Rows[i]["IdReferencia"].ToString(), myAdaptador);

                        if (!Boolean.Parse(myQuery.Rows[0]["Tipo"].ToString()))
                        {
                            // Saldo is read before this line's own sale is posted and after the
                            // edit-path reversal earlier in the same run.
                            Saldo = clsSaldosBodega.ConsultarSaldosBodega(dtDetalleFactura.Rows[i]["IdReferencia"].ToString(), (dtDetalleFactura.Rows[i]["idbodega"].ToString() == string.Empty) ? IdBodega : dtDetalleFactura.Rows[i]["idbodega"].ToString(), dtDetalleFactura.Rows[i]["lote"].ToString(), myAdaptador);

                            if (!Boolean.Parse(myQuery.Rows[0]["Compuesto"].ToString() == string.Empty ? "False" : myQuery.Rows[0]["Compuesto"].ToString()))
                            {

                                if (String.IsNullOrEmpty(dtDetalleFactura.Rows[i]["Remision"].ToString()))
                                {
                                    // For a plain non-remission line the whole quantity must fit
                                    // the balance: Saldo 4 with Cantidad 5 fails when
                                    // FacturaNegativos is '0', while Cantidad 4 passes, because
                                    // only a strictly greater quantity is refused.
                                    if (decimal.Parse(dtDetalleFactura.Rows[i]["Cantidad"].ToString()) > Saldo)
                                    {
                                        if (paranegativos == "0")
                                        {
                                            throw new Exception(string.Format("La referencia {0} no tiene inventario disponible. Saldo disponible: {1}, Cantidad ingresada: {2} , por favor verifique!", dtDetalleFactura.Rows[i]["IdReferencia"].ToString(), Saldo, float.Parse(dtDetalleFactura.Rows[i]["Cantidad"].ToString())));
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // A compound reference without ManejaInventario is checked against
                                // its own balance, and this check applies whether or not the line
                                // has a remission.
                                if (!Boolean.Parse(myQuery.Rows[0]["ManejaInventario"].ToString()))
                                {
                                    if (decimal.Parse(dtDetalleFactura.Rows[i]["Cantidad"].ToString()) > Saldo)
                                    {
                                        if (paranegativos == "0")
                                        {
                                            throw new Exception(string.Format("La referencia {0} no tiene inventario disponible. Saldo disponible: {1}, Cantidad ingresada: {2} , por favor verifique!", dtDetalleFactura.Rows[i]["IdReferencia"].ToString(), Saldo, float.Parse(dtDetalleFactura.Rows[i]["Cantidad"].ToString())));
                                        }
                                    }
                                }
                                else
                                {
                                    // For a compound that manages inventory, each product
                                    // component is checked against the Saldo column returned with
                                    // the composition, not against the Saldo read above.
                                    dtCompuestos = clsProduccionCompuestos.SeleccionarReferenciaCompuesto(dtDetalleFactura.Rows[i]["IdReferencia"].ToString(), (dtDetalleFactura.Rows[i]["idbodega"].ToString() == string.Empty) ? IdBodega : dtDetalleFactura.Rows[i]["idbodega"].ToString(), myAdaptador);

                                    for (int j = 0; j < dtCompuestos.Rows.Count; j++)
                                    {
                                        if (clsReferencias.EsProducto(dtCompuestos.Rows[j]["IdReferencia"].ToString(), myAdaptador))
                                        {
                                            // Needed quantity is per-unit component quantity times
                                            // line quantity: 0.5 × 4 = 2, which fails against a
                                            // component Saldo of 1.5 when FacturaNegativos is '0'.
                                            if (decimal.Parse(dtCompuestos.Rows[j]["Cantidad"].ToString()) * decimal.Parse(dtDetalleFactura.Rows[i]["Cantidad"].ToString()) > decimal.Parse(dtCompuestos.Rows[j]["Saldo"].ToString()))
                                            {
                                                if (paranegativos == "0")
                                                {
                                                    throw new Exception(string.Format("El insumo {0} no tiene inventario disponible. Saldo disponible: {1}, Cantidad a descargar: {2} , por favor verifique!", dtCompuestos.Rows[j]["IdReferencia"].ToString(), decimal.Parse(dtCompuestos.Rows[j]["Saldo"].ToString()), decimal.Parse(dtCompuestos.Rows[j]["Cantidad"].ToString()) * decimal.Parse(dtDetalleFactura.Rows[i]["Cantidad"].ToString())));
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // Posting mirrors the reversal: non-remission lines post to SaldosBodega
                        // when Tipo is false and to saldosPedidos when Pedido is set, and
                        // remission lines post only to saldosremisiones.
                        if (String.IsNullOrEmpty(dtDetalleFactura.Rows[i]["Remision"].ToString()))
                        {
                            if (!Boolean.Parse(myQuery.Rows[0]["Tipo"].ToString()))
                            {
                                if (!Boolean.Parse(myQuery.Rows[0]["Compuesto"].ToString() == string.Empty ? "False" : myQuery.Rows[0]["Compuesto"].ToString()))
                                {
                                    // Balance upsert: the UPDATE adds to ventas on any row for
                                    // that bodega, reference and lote, whatever its mes, and only
                                    // when none exists is a row created for the current period
                                    // with this quantity as ventas and all other counters at 0.
                                    // The INSERT has no column list, so its select order must
                                    // match the table's column order.
                                    strSQL = string.Format(@"update SaldosBodega 
                                                                set ventas = ventas + @cantidad
                                                                where idbodega = @idbodega and idreferencia = @idreferencia and ISNULL(lote,'') = @lote;

                                                                insert into saldosbodega
                                                                select @idbodega AS idbodega, @mes AS mes, @idreferencia AS idreferencia, 0 AS saldoinicial, 
                                                                @cantidad AS ventas, 0 AS compras, 0 AS entradas, 0 AS salidas, 0 AS costoponderado, @lote
                                                                where NOT EXISTS(select * from saldosbodega where idbodega = @idbodega and idreferencia = @idreferencia and ISNULL(lote,'') = @lote);");

                                    myAdaptador.SelectCommand.CommandText = strSQL;
                                    myAdaptador.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                                    myAdaptador.SelectCommand.Parameters.AddWithValue("idbodega", dtDetalleFactura.Rows[i]["idbodega"].ToString() == string.Empty ? IdBodega : dtDetalleFactura.Rows[i]["idbodega"].ToString());
                                    myAdaptador.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalleFactura.Rows[i]["IdReferencia"].ToString());
                                    myAdaptador.SelectCommand.Parameters.AddWithValue("lote", dtDetalleFactura.Rows[i]["lote"].ToString());
                                    // The posted quantity is the parsed Cantidad, with no
                                    // rounding.
                                    myAdaptador.SelectCommand.Parameters.AddWithValue("cantidad", decimal.Parse(dtDetalleFactura.Rows[i]["Cantidad"].ToString()));
                                    myAdaptador.SelectCommand.ExecuteNonQuery();
                                    myAdaptador.SelectCommand.Parameters.Clear();
                                }
                                else
                                {
                                    if (!Boolean.Parse(myQuery.Rows[0]["ManejaInventario"].ToString()))
                                    {
                                        strSQL = string.Format(@"UPDATE SaldosBodega 
                                                                        SET ventas = ventas + @cantidad
                                                                        WHERE idbodega = @idbodega AND idreferencia = @idreferencia AND ISNULL(lote, '') = @lote;

                                                                        INSERT INTO saldosbodega
                                                                        SELECT @idbodega AS idbodega, @mes AS mes, @idreferencia AS idreferencia, 0 AS saldoinicial, 
                                                                               @cantidad AS ventas, 0 AS compras, 0 AS entradas, 0 AS salidas, 0 AS costoponderado, @lote
                                                                        WHERE NOT EXISTS(SELECT * FROM saldosbodega WHERE idbodega = @idbodega AND idreferencia = @idreferencia AND ISNULL(lote, '') = @lote);");

                                        myAdaptador.SelectCommand.CommandText = strSQL;
                                        myAdaptador.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                                        myAdaptador.SelectCommand.Parameters.AddWithValue("idbodega", dtDetalleFactura.Rows[i]["idbodega"].ToString() == string.Empty ? IdBodega : dtDetalleFactura.Rows[i]["idbodega"].ToString());
                                        myAdaptador.SelectCommand.Parameters.AddWithValue("lote", dtDetalleFactura.Rows[i]["lote"].ToString());
                                        myAdaptador.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalleFactura.Rows[i]["IdReferencia"].ToString());
                                        myAdaptador.SelectCommand.Parameters.AddWithValue("cantidad", decimal.Parse(dtDetalleFactura.Rows[i]["Cantidad"].ToString()));
                                        myAdaptador.SelectCommand.ExecuteNonQuery();
                                        myAdaptador.SelectCommand.Parameters.Clear();
                                    }
                                    else
                                    {
                                        // The composition is read for the line's bodega, or for
                                        // the IdBodega argument when the line has none, and each
                                        // product component gets its own balance upsert.
                                        dtCompuestos = clsProduccionCompuestos.SeleccionarReferenciaCompuesto(dtDetalleFactura.Rows[i]["IdReferencia"].ToString(), (dtDetalleFactura.Rows[i]["idbodega"].ToString() == string.Empty) ? IdBodega : dtDetalleFactura.Rows[i]["idbodega"].ToString(), myAdaptador);

                                        for (int j = 0; j < dtCompuestos.Rows.Count; j++)
                                        {
                                            if (clsReferencias.EsProducto(dtCompuestos.Rows[j]["IdReferencia"].ToString(), myAdaptador))
                                            {
                                                strSQL = string.Format(@"-- Actualización de SaldosBodega
                                                                                    UPDATE SaldosBodega 
                                                                                    SET ventas = ventas + @cantidad
                                                                                    WHERE idbodega = @idbodega 
                                                                                      AND idreferencia = @idreferencia  
                                                                                      AND ISNULL(lote, '') = @lote;

                                                                                    -- Inserción condicional en SaldosBodega
                                                                                    INSERT INTO SaldosBodega (idbodega, mes, idreferencia, saldoinicial, ventas, compras, entradas, salidas, costoponderado, lote)
                                                                                    SELECT @idbodega, @mes, @idreferencia, 0, @cantidad, 0, 0, 0, 0, @lote
                                                                                    WHERE NOT EXISTS (
                                                                                        SELECT 1 
                                                                                        FROM SaldosBodega 
                                                                                        WHERE idbodega = @idbodega 
                                                                                          AND idreferencia = @idreferencia  
                                                                                          AND ISNULL(lote, '') = @lote
                                                                                    );");
                                                myAdaptador.SelectCommand.CommandText = strSQL;
                                                myAdaptador.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                                                myAdaptador.SelectCommand.Parameters.AddWithValue("idbodega", dtDetalleFactura.Rows[i]["idbodega"].ToString() == string.Empty ? IdBodega : dtDetalleFactura.Rows[i]["idbodega"].ToString());
                                                myAdaptador.SelectCommand.Parameters.AddWithValue("idreferencia", dtCompuestos.Rows[j]["IdReferencia"].ToString());
                                                myAdaptador.SelectCommand.Parameters.AddWithValue("lote", dtCompuestos.Rows[j]["lote"].ToString());
                                                // Posted component quantity is line quantity times
                                                // per-unit quantity, unrounded: 3 × 0.3333 posts
                                                // 0.9999.
                                                myAdaptador.SelectCommand.Parameters.AddWithValue("cantidad", decimal.Parse(dtDetalleFactura.Rows[i]["Cantidad"].ToString()) * decimal.Parse(dtCompuestos.Rows[j]["Cantidad"].ToString()));
                                                myAdaptador.SelectCommand.ExecuteNonQuery();
                                                myAdaptador.SelectCommand.Parameters.Clear();
                                            }
                                        }
                                    }
                                }
                            }

                            if (!String.IsNullOrEmpty(dtDetalleFactura.Rows[i]["Pedido"].ToString()))
                            {

                                // The order balance is only updated, never created, so the row
                                // must already exist for the current login period for the sale to
                                // count against the order.
                                strSQL = string.Format(@"UPDATE saldosPedidos
                                                            SET salidas = salidas + @cantidad
                                                            WHERE mes = @mes
                                                              AND numero = @pedido
                                                              AND ID = @idfuente
                                                              AND UPPER(referencia) = UPPER(@idreferencia)");

                                myAdaptador.SelectCommand.CommandText = strSQL;
                                myAdaptador.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                                myAdaptador.SelectCommand.Parameters.AddWithValue("pedido", dtDetalleFactura.Rows[i]["pedido"].ToString());
                                myAdaptador.SelectCommand.Parameters.AddWithValue("idfuente", dtDetalleFactura.Rows[i]["idfuente"].ToString());
                                myAdaptador.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalleFactura.Rows[i]["IdReferencia"].ToString());
                                myAdaptador.SelectCommand.Parameters.AddWithValue("cantidad", decimal.Parse(dtDetalleFactura.Rows[i]["Cantidad"].ToString()));
                                myAdaptador.SelectCommand.ExecuteNonQuery();
                                myAdaptador.SelectCommand.Parameters.Clear();
                            }

                        }
                        else
                        {
                            // Remission balances are likewise only updated; when no row matches,
                            // nothing is inserted.
                            strSQL = string.Format(@"update saldosremisiones
	                                                       set salidas=salidas+@cantidad
	                                                       where mes=@mes
		                                                    AND numero=@remision
                                                            AND ID=@idfuente
		                                                    AND referencia=@idreferencia");

                            myAdaptador.SelectCommand.CommandText = strSQL;
                            myAdaptador.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                            myAdaptador.SelectCommand.Parameters.AddWithValue("remision", dtDetalleFactura.Rows[i]["remision"].ToString());
                            myAdaptador.SelectCommand.Parameters.AddWithValue("idfuente", dtDetalleFactura.Rows[i]["idfuente"].ToString());
                            myAdaptador.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalleFactura.Rows[i]["IdReferencia"].ToString());
                            myAdaptador.SelectCommand.Parameters.AddWithValue("cantidad", decimal.Parse(dtDetalleFactura.Rows[i]["Cantidad"].ToString()));
                            myAdaptador.SelectCommand.ExecuteNonQuery();
                            myAdaptador.SelectCommand.Parameters.Clear();
                        }



                    }




                }

                myAdaptador.SelectCommand.Parameters.Clear();

                // Payments are deleted before the null check below, so a call without a payment
                // table leaves the invoice with no FormasPago rows.
                myAdaptador.SelectCommand.CommandText = string.Format(@"delete from FormasPago where numero=@numero");
                myAdaptador.SelectCommand.Parameters.AddWithValue("numero", Numero);
                myAdaptador.SelectCommand.ExecuteNonQuery();
                myAdaptador.SelectCommand.Parameters.Clear();



                // A null payment table commits right after the lines, with no payment insert and
                // no CxC balance, so any CxC row keeps the zero set earlier. On a voided invoice
                // AnularFormasPago runs first, still inside the transaction.
                if (dtFormaPago == null)
                {

                    if (Anulado)
                        AnularFormasPago(Numero, myAdaptador);

                    myTrans.Commit();
                    return Numero;
                }

                for (int i = 0; i < dtFormaPago.Rows.Count; i++)
                {
                    // Blank FechaCobro, Anulado and Devuelta are filled in the caller's table. The
                    // insert below still stores false as Anulado.
                    if (dtFormaPago.Rows[i]["FechaCobro"].ToString() == "")
                        dtFormaPago.Rows[i]["FechaCobro"] = Fecha;

                    if (dtFormaPago.Rows[i]["Anulado"].ToString() == "")
                        dtFormaPago.Rows[i]["Anulado"] = false;

                    if (dtFormaPago.Rows[i]["Devuelta"].ToString() == "")
                        dtFormaPago.Rows[i]["Devuelta"] = 0;

                    // Each payment ID is rebuilt from Numero and the row index, overwriting any ID
                    // the caller had.
                    dtFormaPago.Rows[i]["ID"] = GenerarIDFormasPago(Numero, i);

                    strSQL = string.Format(@"insert into FormasPago(ID, Numero, Tipo, Mes, Fecha, MedioPago, Cheque, Entidad, FechaCobro, Valor, Devuelta, Anulado, IdBodega, IdCaja, IdUsuario, numerocajaapertura, voucher)
                                                        values(@id, @numero, @tipo, @mes, @fecha, @mediopago, @cheque, @entidad, @fechacobro, @valor, @devuelta, @anulado, @idbodega, @idcaja, @idusuario, @numerocajaapertura, @voucher)");

                    myAdaptador.SelectCommand.Parameters.AddWithValue("id", dtFormaPago.Rows[i]["ID"].ToString());
                    myAdaptador.SelectCommand.Parameters.AddWithValue("numero", Numero);
                    // Every payment row is stored with tipo "F", the current login period and the
                    // invoice Fecha as its date.
                    myAdaptador.SelectCommand.Parameters.AddWithValue("tipo", "F");
                    myAdaptador.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                    myAdaptador.SelectCommand.Parameters.AddWithValue("fecha", Fecha);
                    myAdaptador.SelectCommand.Parameters.AddWithValue("mediopago", dtFormaPago.Rows[i]["Codigo"].ToString());
                    myAdaptador.SelectCommand.Parameters.AddWithValue("cheque", dtFormaPago.Rows[i]["Cheque"].ToString());
                    myAdaptador.SelectCommand.Parameters.AddWithValue("entidad", dtFormaPago.Rows[i]["Entidad"].ToString());
                    myAdaptador.SelectCommand.Parameters.AddWithValue("fechacobro", dtFormaPago.Rows[i]["FechaCobro"]);
                    myAdaptador.SelectCommand.Parameters.AddWithValue("anulado", false);
                    myAdaptador.SelectCommand.Parameters.AddWithValue("idbodega", IdBodega);
                    myAdaptador.SelectCommand.Parameters.AddWithValue("idcaja", IdCaja);
                    myAdaptador.SelectCommand.Parameters.AddWithValue("idusuario", drarolorLogin.IdUsuario);
                    // Valor must parse as a decimal; an empty payment value throws and rolls the
                    // save back.
                    myAdaptador.SelectCommand.Parameters.AddWithValue("valor", decimal.Parse(dtFormaPago.Rows[i]["Valor"].ToString()));
                    // Empty on a new invoice; on an edit, the value read from the stored header.
                    myAdaptador.SelectCommand.Parameters.AddWithValue("numerocajaapertura", numcajaapertura);

                    // Devuelta is kept for a row whose Codigo is "10" and for the only row of a
                    // one-row table, and every other row stores 0. Example: two rows, one with
                    // Codigo "10" and Devuelta 2000 and another with Devuelta 500, store 2000 and
                    // 0.
                    if (dtFormaPago.Rows[i]["Codigo"].ToString() == "10")
                    {
                        myAdaptador.SelectCommand.Parameters.AddWithValue("devuelta", dtFormaPago.Rows[i]["Devuelta"].ToString());
                    }
                    else if (dtFormaPago.Rows.Count == 1)
                    {
                        myAdaptador.SelectCommand.Parameters.AddWithValue("devuelta", dtFormaPago.Rows[i]["Devuelta"].ToString());
                    }
                    else
                    {
                        myAdaptador.SelectCommand.Parameters.AddWithValue("devuelta", 0);
                    }


                    // The voucher column is optional in the caller's table; without it an empty
                    // string is stored.
                    if (dtFormaPago.Columns.Contains("voucher"))
                        myAdaptador.SelectCommand.Parameters.AddWithValue("voucher", dtFormaPago.Rows[i]["voucher"].ToString());
                    else
                        myAdaptador.SelectCommand.Parameters.AddWithValue("voucher", "");

                    myAdaptador.SelectCommand.CommandText = strSQL;
                    myAdaptador.SelectCommand.ExecuteNonQuery();
                    myAdaptador.SelectCommand.Parameters.Clear();
                }

                // Only methods with estado=1 are loaded, so a payment whose Codigo is not among
                // them leaves foundRows empty, and foundRows[0] throws and rolls the save back.
                myAdaptador.SelectCommand.CommandText = string.Format(@"select * from MediosPago where estado=1");
                myAdaptador.Fill(dtTipoRef);
                Double _saldocxc = 0;

                // The receivable is the sum of Valor minus Devuelta over rows whose method has
                // GeneraCxC true. Example: a GeneraCxC row of 200000 with Devuelta 0, plus a row
                // whose method lacks GeneraCxC, gives 200000; a GeneraCxC row of 50000 with
                // Devuelta 5000 would add 45000.
                for (int i = 0; i < dtFormaPago.Rows.Count; i++)
                {
                    DataRow[] foundRows = dtTipoRef.Select(string.Format("codigo='{0}'", dtFormaPago.Rows[i]["Codigo"].ToString()));

                    // GeneraCxC must be Boolean text; Convert.ToBoolean throws on an empty string.
                    if (Convert.ToBoolean(foundRows[0]["GeneraCxC"].ToString()))
                    {
                        _saldocxc = _saldocxc + (Double.Parse(dtFormaPago.Rows[i]["Valor"].ToString()) - Double.Parse(dtFormaPago.Rows[i]["Devuelta"].ToString()));
                    }
                }

                // Only a positive sum writes CxC; a zero or negative sum leaves any existing row
                // with the SaldoInicial of 0 set earlier.
                if (_saldocxc > 0)
                {
                    // Upsert by number: an existing row gets the new balance, Nit and due date and
                    // keeps its Mes, Anulado, Fecha, Debitos and Creditos, while a new row starts
                    // with Debitos and Creditos at 0.
                    myAdaptador.SelectCommand.CommandText = string.Format(@"update CxC
                                                                            set SaldoInicial=@saldoinicial, Nit=@nit, Vencimiento=@fechavencimiento
                                                                            where numero=@numero;
                                                                       
                                                                            insert into CxC (Numero, Mes, Nit, Anulado, Fecha, Vencimiento, SaldoInicial, Debitos, Creditos)
                                                                            select @numero, @mes, @nit, @anulado, @fecha, @fechavencimiento, @saldoinicial, 0, 0 
                                                                            where NOT EXISTS(select numero from CxC where numero=@numero);");

                    myAdaptador.SelectCommand.Parameters.AddWithValue("numero", Numero);
                    myAdaptador.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                    myAdaptador.SelectCommand.Parameters.AddWithValue("nit", Nit);
                    myAdaptador.SelectCommand.Parameters.AddWithValue("anulado", Anulado);
                    myAdaptador.SelectCommand.Parameters.AddWithValue("fechavencimiento", FechaVencimiento);
                    myAdaptador.SelectCommand.Parameters.AddWithValue("fecha", Fecha);
                    // The Double sum goes in through AddWithValue as a float parameter.
                    myAdaptador.SelectCommand.Parameters.AddWithValue("saldoinicial", _saldocxc);
                    myAdaptador.SelectCommand.ExecuteNonQuery();
                    myAdaptador.SelectCommand.Parameters.Clear();
                }

                // Commit is the last step, so everything written since BeginTransaction takes
                // effect together.
                myTrans.Commit();
                return Numero;

            }
            catch (Exception ex)
            {
                // Rollback runs only when a transaction was begun; if the connection never opened
                // there is nothing to undo.
                if (myTrans != null)
                    myTrans.Rollback();

                // The new exception carries the caught message and inner exception but not the
                // caught exception itself, so its stack trace is not kept.
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                // Cleanup runs on success and failure alike: the connection is closed if still
                // open, then disposed along with the adapter, the transaction and the work tables.
                if (myConexion.State == System.Data.ConnectionState.Open)
                    myConexion.Close();

                myConexion.Dispose();
                myAdaptador.Dispose();
                if (myTrans != null)
                    myTrans.Dispose();
                mydtDatos.Dispose();
                dtTipoRefer.Dispose();

                mydtCierreInventario.Dispose();
                dtSaldosBodega.Dispose();
                dtCompuestos.Dispose();
                dtTipoRef.Dispose();
                dtNegativos.Dispose();
            }
        }
    }
}
