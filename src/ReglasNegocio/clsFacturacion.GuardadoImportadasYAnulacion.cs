/*
 * Saves, voids and deletes sales invoices in SQL Server; each public method opens its own
 * connection and runs all its statements in one transaction, committed at the end or rolled back
 * on any exception. GuardarImportadas writes the Facturas1 header by updating an existing row or
 * inserting a new one, replaces the invoice's Facturas2 lines and FormasPago rows, and zeroes the
 * matching cxc balance. GuardarAnularFactura returns stock to SaldosBodega line by line, zeroes
 * cxc for the current month, marks the header and then calls AnularFormasPago. EliminarFacturas
 * deletes every row for an invoice number from six tables. All three share one SqlCommand on the
 * adapter and rethrow failures with that command's query text appended.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using System.Windows.Forms;
using ribiLicencia;
using SELRAZO.Formularios;

namespace SELRAZO.ReglasNegocio
{
    partial class clsFacturacion
    {
        /// <summary>
        /// Writes a complete invoice under the number Numero, whether or not a header with that
        /// number already exists, and returns Numero once everything is committed. The caller's
        /// dtDetalleFactura and dtFormaPago are changed and then disposed by the finally block, so
        /// the caller must not use them after the call.
        /// </summary>
        public static string GuardarImportadas(string IdConsecutivo, string Numero, string paranumerocajaapertura, string Cotizacion,
            bool Anulado, string IdBodega, string CentroCosto, string Nit, string Vendedor, decimal Descuento,decimal Cortesia,
            string Observaciones, string IdCaja, DataTable dtDetalleFactura, DateTime FechaVencimiento, DateTime Fecha,
            DateTime FechaCreacion, DataTable dtFormaPago, string placa, decimal kilometraje, bool espera, string OrdenServicio,
            decimal Flete, string IdUsuario,string idsede,decimal paraPorcentajePropina, bool paraTrasmitido, decimal paratotalitems,decimal parasubtotal,
            decimal paravalordescuento, decimal paravaloriva, decimal paravalorimpoconsumo, decimal paratotal, decimal paratotalanticipo, string paraidimpuesto,
            decimal paraporcretefuente, decimal pararetefuente, decimal parareteiva, decimal parareteica, string paratipoempresa, string paratipocliente,
            bool paracalculareteiva, bool paracalculareteica, int paracantidadclientes, decimal paravalorpropina)
        {
            SqlConnection conn = new SqlConnection();
            SqlTransaction transaction = null;
            // The adapter is only a holder for one SqlCommand that runs every UPDATE, INSERT and
            // DELETE below, not just selects. For this reason each step sets CommandText and
            // clears Parameters after executing, so no parameter leaks into the next statement.
            SqlDataAdapter da = new SqlDataAdapter();

            DataTable dtUsuario = new DataTable();
            DataTable dtFactura = new DataTable();
            DataTable dt = new DataTable();

            try
            {
                conn.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                conn.Open();
                // Every statement below is bound to this transaction, so a failure at any step
                // undoes the header, lines and payments together.
                transaction = conn.BeginTransaction();
                da.SelectCommand = new SqlCommand();
                da.SelectCommand.Connection = conn;
                da.SelectCommand.Transaction = transaction;
                string strQuery;
                string paraprefijofactura;
                string paradesde;
                string parahasta;
                string pararesolucion;
                string parafecharesolucion;

                // These header fields are inserted as empty strings when the row is new; the
                // UPDATE branch does not list them, so an existing header keeps its stored values.
                paraprefijofactura = "";
                paradesde = "";
                parahasta = "";
                pararesolucion = "";
                parafecharesolucion = "";

                // Sets SaldoInicial to 0 on every cxc row with this number, in any month; the void
                // path below also filters by the current Mes.
                strQuery = string.Format(" update cxc" + Environment.NewLine
                                        + "	                                        set SaldoInicial=0                                                      " + Environment.NewLine
                                        + "	                                        where Numero=@numero", 0);
                da.SelectCommand.CommandText = strQuery;
                da.SelectCommand.Parameters.AddWithValue("numero", Numero);
                da.SelectCommand.ExecuteNonQuery();
                da.SelectCommand.Parameters.Clear();

                // Works as an upsert in one batch that shares the same parameters: the UPDATE
                // changes the header if the number exists, and the INSERT ... SELECT ... WHERE NOT
                // EXISTS adds a row only when it does not. Columns that appear only in the INSERT
                // (Mes, FechaCreacion, IdUsuario, IdCaja, placa, numerocajaapertura, numeroticket,
                // cantidadclientes and the resolution fields) are set only on the first save and
                // are left unchanged on later saves.
                strQuery = string.Format("update Facturas1" + Environment.NewLine
                                            + "	                                            set Anulado=@anulado,"  + Environment.NewLine
                                            + "                                                    IdBodega=@idbodega,"    + Environment.NewLine
                                            + "                                                    Nit=@nit,"  + Environment.NewLine
                                            + "                                                    idsede=@idsede,"  + Environment.NewLine
                                            + "                                                    Vendedor=@vendedor,"    + Environment.NewLine
                                            + "                                                    Descuento=@descuento,"  + Environment.NewLine
                                            + "                                                    Observaciones=@observaciones,"  + Environment.NewLine
                                            + "                                                    FechaVencimiento=@fechavencimiento,"    + Environment.NewLine
                                            + "                                                    Fecha=@fecha,"   + Environment.NewLine
                                            + "                                                    kilometraje=@kilometraje,"  + Environment.NewLine
                                            + "                                                    espera=@espera,"    + Environment.NewLine
                                            + "                                                    ordenservicio=@ordenservicio,"  + Environment.NewLine
                                            + "                                                    IdCentroCosto=@idCentroCosto,"  + Environment.NewLine
                                            + "                                                    Cortesia=@cortesia,"    + Environment.NewLine
                                            + "                                                    Cotizacion=@cotizacion,"    + Environment.NewLine
                                            + "                                                    IdConsecutivo=@idconsecutivo,"  + Environment.NewLine
                                            + "                                                    IdContrato=@idcontrato,"    + Environment.NewLine
                                            + "                                                    propina=@propina,"  + Environment.NewLine
                                            + "                                                    Transmitido=@transmitido,"  + Environment.NewLine
                                            + "                                                    totalitems=@totalitems,"    + Environment.NewLine
                                            + "                                                    subtotal=@subtotal,"    + Environment.NewLine
                                            + "                                                    valordescuento=@valordescuento,"    + Environment.NewLine
                                            + "                                                    valoriva=@valoriva,"    + Environment.NewLine
                                            + "                                                    valorimpoconsumo=@valorimpoconsumo,"    + Environment.NewLine
                                            + "                                                    total=@total,"  + Environment.NewLine
                                            + "                                                    totalanticipo=@totalanticipo,"  + Environment.NewLine
                                            + "                                                    Flete=@flete,"  + Environment.NewLine
                                            + "                                                    idimpuesto=@idimpuesto,"    + Environment.NewLine
                                            + "                                                    porcretefuente=@porcretefuente,"    + Environment.NewLine
                                            + "                                                    retefuente=@retefuente,"    + Environment.NewLine
                                            + "                                                    reteiva=@reteiva,"  + Environment.NewLine
                                            + "                                                    reteica=@reteica,"  + Environment.NewLine
                                            + "                                                    tipoempresa=@tipoempresa, " + Environment.NewLine
                                            + "                                                    tipocliente=@tipocliente,"  + Environment.NewLine
                                            + "                                                    calculareteiva=@calculareteiva,"    + Environment.NewLine
                                            + "                                                    calculareteica=@calculareteica,"    + Environment.NewLine
                                            + "                                                    valorpropina=@valorpropina" + Environment.NewLine
                                            + ""    + Environment.NewLine
                                            + "	                                        where  numero=@numero;" + Environment.NewLine
                                            + "                                          " + Environment.NewLine
                                            + "	                                        insert into Facturas1(Numero, Mes, Anulado, IdBodega, Nit, idsede, Vendedor, Descuento, FechaCreacion, Observaciones, IdUsuario, FechaVencimiento, Fecha, IdCaja, placa, kilometraje, espera, ordenservicio, IdCentroCosto, Cortesia, Cotizacion, IdConsecutivo, Flete, IdContrato, propina, Transmitido, numerocajaapertura, totalitems, subtotal, valordescuento, valoriva, valorimpoconsumo, total, totalanticipo, idimpuesto, porcretefuente, retefuente, reteiva, reteica, tipoempresa, tipocliente, calculareteiva, calculareteica, numeroticket, cantidadclientes, valorpropina, prefijo, desde, hasta, resolucion, fecharesolucion)" + Environment.NewLine
                                            + "	                                        select @numero, @mes, @anulado, @idbodega, @nit, @idsede, @vendedor, @descuento, @fechacreacion, @observaciones, @idusuario, @fechavencimiento, @fecha, @idcaja, @placa, @kilometraje, @espera, @ordenservicio, @idCentroCosto, @cortesia, @cotizacion, @idconsecutivo, @flete, @idcontrato, @propina, @transmitido, @numerocajaapertura, @totalitems, @subtotal, @valordescuento, @valoriva, @valorimpoconsumo, @total, @totalanticipo, @idimpuesto, @porcretefuente, @retefuente, @reteiva, @reteica, @tipoempresa, @tipocliente, @calculareteiva, @calculareteica, @numeroticket, @cantidadclientes, @valorpropina, @prefijo, @desde, @hasta, @resolucion, @fecharesolucion"+ Environment.NewLine +
                                            "                                            where NOT EXISTS(select Numero from Facturas1 where numero=@numero);  ",0);
                da.SelectCommand.CommandText = strQuery;
                da.SelectCommand.Parameters.AddWithValue("numero", Numero);
                // Keeps the first six characters of the session month; a shorter value throws
                // ArgumentOutOfRangeException, which the catch turns into a rollback.
                da.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                da.SelectCommand.Parameters.AddWithValue("anulado", Anulado);
                da.SelectCommand.Parameters.AddWithValue("idbodega", IdBodega);
                da.SelectCommand.Parameters.AddWithValue("nit", Nit);
                da.SelectCommand.Parameters.AddWithValue("idsede", idsede);
                da.SelectCommand.Parameters.AddWithValue("vendedor", Vendedor);
                da.SelectCommand.Parameters.AddWithValue("descuento", Descuento);
                da.SelectCommand.Parameters.AddWithValue("observaciones", Observaciones);
                da.SelectCommand.Parameters.AddWithValue("idusuario", IdUsuario);
                // An empty box id is stored on the header as "001"; any other value is stored as
                // given.
                da.SelectCommand.Parameters.AddWithValue("idcaja", (IdCaja == "") ? "001" : IdCaja);
                da.SelectCommand.Parameters.AddWithValue("placa", placa);
                da.SelectCommand.Parameters.AddWithValue("fechacreacion", FechaCreacion);
                da.SelectCommand.Parameters.AddWithValue("fechavencimiento", FechaVencimiento);
                da.SelectCommand.Parameters.AddWithValue("fecha", Fecha);
                da.SelectCommand.Parameters.AddWithValue("kilometraje", kilometraje);
                da.SelectCommand.Parameters.AddWithValue("espera", espera);
                da.SelectCommand.Parameters.AddWithValue("ordenservicio", OrdenServicio);
                da.SelectCommand.Parameters.AddWithValue("IdCentroCosto", CentroCosto);
                da.SelectCommand.Parameters.AddWithValue("cortesia", Cortesia);
                da.SelectCommand.Parameters.AddWithValue("cotizacion", Cotizacion);
                da.SelectCommand.Parameters.AddWithValue("idconsecutivo", IdConsecutivo);
                da.SelectCommand.Parameters.AddWithValue("flete", Flete);
                // The contract id is always written as an empty string, by both the UPDATE and the
                // INSERT.
                da.SelectCommand.Parameters.AddWithValue("idcontrato", "");
                da.SelectCommand.Parameters.AddWithValue("propina", paraPorcentajePropina);
                da.SelectCommand.Parameters.AddWithValue("transmitido", paraTrasmitido);
                da.SelectCommand.Parameters.AddWithValue("numerocajaapertura", paranumerocajaapertura);
                da.SelectCommand.Parameters.AddWithValue("totalitems", paratotalitems);
                da.SelectCommand.Parameters.AddWithValue("subtotal", parasubtotal);
                da.SelectCommand.Parameters.AddWithValue("valordescuento", paravalordescuento);
                da.SelectCommand.Parameters.AddWithValue("valoriva", paravaloriva);
                da.SelectCommand.Parameters.AddWithValue("valorimpoconsumo", paravalorimpoconsumo);
                da.SelectCommand.Parameters.AddWithValue("total", paratotal);
                da.SelectCommand.Parameters.AddWithValue("totalanticipo", paratotalanticipo);
                da.SelectCommand.Parameters.AddWithValue("idimpuesto", paraidimpuesto);
                da.SelectCommand.Parameters.AddWithValue("porcretefuente", paraporcretefuente);
                da.SelectCommand.Parameters.AddWithValue("retefuente", pararetefuente);
                da.SelectCommand.Parameters.AddWithValue("reteiva", parareteiva);
                da.SelectCommand.Parameters.AddWithValue("reteica", parareteica);
                da.SelectCommand.Parameters.AddWithValue("tipoempresa", paratipoempresa);
                da.SelectCommand.Parameters.AddWithValue("tipocliente", paratipocliente);
                da.SelectCommand.Parameters.AddWithValue("calculareteiva", paracalculareteiva);
                da.SelectCommand.Parameters.AddWithValue("calculareteica", paracalculareteica);
                // New headers always get an empty ticket number.
                da.SelectCommand.Parameters.AddWithValue("numeroticket", "");
                da.SelectCommand.Parameters.AddWithValue("cantidadclientes", paracantidadclientes);
                da.SelectCommand.Parameters.AddWithValue("valorpropina", paravalorpropina);
                da.SelectCommand.Parameters.AddWithValue("recogerdinero", drarolorLogin.RecogerDineroFactura);
                da.SelectCommand.Parameters.AddWithValue("prefijo", paraprefijofactura);
                da.SelectCommand.Parameters.AddWithValue("desde", paradesde);
                da.SelectCommand.Parameters.AddWithValue("hasta", parahasta);
                da.SelectCommand.Parameters.AddWithValue("resolucion", pararesolucion);
                da.SelectCommand.Parameters.AddWithValue("fecharesolucion", parafecharesolucion);

                da.SelectCommand.ExecuteNonQuery();
                da.SelectCommand.Parameters.Clear();


                // The detail is replaced, not merged: all existing lines for the number are
                // deleted and every row of dtDetalleFactura is inserted again, so a line removed
                // by the caller disappears from Facturas2.
                strQuery = string.Format("delete from Facturas2 where numero=@numero",0);
                da.SelectCommand.CommandText = strQuery;
                da.SelectCommand.Parameters.AddWithValue("numero", Numero);
                da.SelectCommand.ExecuteNonQuery();
                da.SelectCommand.Parameters.Clear();


                string vNumero;

                for (int I = 0; I < dtDetalleFactura.Rows.Count; I++)
                {
                    // The line ID comes from GenerarID using the invoice number and the row index,
                    // so IDs follow the row order of dtDetalleFactura.
                    vNumero = GenerarID(Numero,I);

                    strQuery = string.Format("insert into Facturas2(ID, Numero, IdReferencia, Descripcion, Cantidad, Valor, IVA, Descuento, Anulado, remision, pedido, idfuente, numordenservicio, oculto, impoconsumo, imprimir, estado, tipo, idregistro, comandaenviada, fechaenviocomanda, idvendedor, costo)" + Environment.NewLine
                                                + "                                                values(@id, @numero, @idreferencia, @descripcion, @cantidad, @valor, @iva, @descuento, @anulado, @remision, @pedido, @idfuente, @numordenservicio, @oculto, @impoconsumo, @imprimir, @estado, @tipo, @idregistro, @comandaenviada, @fechaenviocomanda, @idvendedor, @costo)",0);
                    da.SelectCommand.CommandText = strQuery;
                    da.SelectCommand.Parameters.AddWithValue("id", vNumero);
                    da.SelectCommand.Parameters.AddWithValue("numero", Numero);
                    da.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalleFactura.Rows[I]["IdReferencia"]);
                    da.SelectCommand.Parameters.AddWithValue("descripcion", dtDetalleFactura.Rows[I]["Descripcion"]);
                    // Quantity is rounded to three decimals and value to two, using the default
                    // banker's rounding; for example 2.0005 becomes 2.000 and 2.0015 becomes
                    // 2.002. decimal.Parse reads the cell's text in the current culture, so a null
                    // cell (which gives "") throws FormatException.
                    da.SelectCommand.Parameters.AddWithValue("cantidad",Math.Round(decimal.Parse(dtDetalleFactura.Rows[I]["Cantidad"].ToString()),3));
                    da.SelectCommand.Parameters.AddWithValue("valor",Math.Round(decimal.Parse( dtDetalleFactura.Rows[I]["Valor"].ToString()),2));
                    da.SelectCommand.Parameters.AddWithValue("iva", dtDetalleFactura.Rows[I]["IVA"].ToString());
                    da.SelectCommand.Parameters.AddWithValue("descuento", dtDetalleFactura.Rows[I]["Descuento"].ToString());
                    da.SelectCommand.Parameters.AddWithValue("anulado", false);
                    da.SelectCommand.Parameters.AddWithValue("remision", "");
                    da.SelectCommand.Parameters.AddWithValue("pedido", "");
                    da.SelectCommand.Parameters.AddWithValue("idfuente", "");
                    da.SelectCommand.Parameters.AddWithValue("numordenservicio", "");
                    da.SelectCommand.Parameters.AddWithValue("oculto", dtDetalleFactura.Rows[I]["oculto"].ToString());
                    // A null cell's ToString() is "", so missing impoconsumo is stored as "0" and
                    // missing imprimir or comandaenviada as false; any other cell value is passed
                    // through unchanged.
                    da.SelectCommand.Parameters.AddWithValue("impoconsumo", (dtDetalleFactura.Rows[I]["impoconsumo"].ToString() == "") ? "0" : dtDetalleFactura.Rows[I]["impoconsumo"]);
                    da.SelectCommand.Parameters.AddWithValue("imprimir", (dtDetalleFactura.Rows[I]["imprimir"].ToString() == "") ? false : dtDetalleFactura.Rows[I]["imprimir"]);
                    da.SelectCommand.Parameters.AddWithValue("comandaenviada", (dtDetalleFactura.Rows[I]["comandaenviada"].ToString() == "") ? false : dtDetalleFactura.Rows[I]["comandaenviada"]);
                    da.SelectCommand.Parameters.AddWithValue("estado", dtDetalleFactura.Rows[I]["estado"].ToString());
                    da.SelectCommand.Parameters.AddWithValue("tipo", dtDetalleFactura.Rows[I]["tipo"].ToString());
                    da.SelectCommand.Parameters.AddWithValue("idregistro", dtDetalleFactura.Rows[I]["idregistro"].ToString());
                    // The send date is passed as the raw cell, so a DBNull value is written as SQL
                    // NULL.
                    da.SelectCommand.Parameters.AddWithValue("fechaenviocomanda", dtDetalleFactura.Rows[I]["fechaenviocomanda"]);
                    da.SelectCommand.Parameters.AddWithValue("idvendedor", dtDetalleFactura.Rows[I]["idvendedor"]);
                    // Cost is parsed and rounded like Valor, so an empty cost cell also throws and
                    // rolls the whole save back.
                    da.SelectCommand.Parameters.AddWithValue("costo",Math.Round(decimal.Parse(dtDetalleFactura.Rows[I]["costo"].ToString()),2));
                    da.SelectCommand.ExecuteNonQuery();
                    da.SelectCommand.Parameters.Clear();
                }

                // Payments are also replaced wholesale. This delete runs before the null check
                // below, so passing a null dtFormaPago removes all stored payments and writes
                // none.
                da.SelectCommand.CommandText = string.Format("delete from FormasPago where numero=@numero",0);
                da.SelectCommand.Parameters.AddWithValue("numero", Numero);
                da.SelectCommand.ExecuteNonQuery();
                da.SelectCommand.Parameters.Clear();

                // With no payment table the save ends here and commits header and lines only; the
                // finally block skips disposing the null table.
                if (dtFormaPago == null)
                {
                    transaction.Commit();
                    return Numero;                    
                }

                for (int i = 0; i < dtFormaPago.Rows.Count; i++)
                {
                    // Every payment's FechaCobro is overwritten with the invoice date in the
                    // caller's table, and that value is then read back for the fechacobro
                    // parameter.
                    dtFormaPago.Rows[i]["FechaCobro"] = Fecha;

                    // Empty Anulado and Devuelta cells are filled in the table itself, so the
                    // reads further down see false and 0 and not an empty string.
                    if (dtFormaPago.Rows[i]["Anulado"].ToString() == "")
                        dtFormaPago.Rows[i]["Anulado"] =false;

                    if (dtFormaPago.Rows[i]["Devuelta"].ToString() == "")
                        dtFormaPago.Rows[i]["Devuelta"] = 0;

                    // The payment ID comes from GenerarIDFormasPago using the invoice number and
                    // the loop index.
                    vNumero = GenerarIDFormasPago(Numero,i);

                    strQuery = string.Format( "insert into FormasPago(ID, Numero, Tipo, Mes, Fecha, MedioPago, Cheque, Entidad, FechaCobro, Valor, Devuelta, Anulado, IdBodega, IdCaja, IdUsuario, numerocajaapertura, voucher)" + Environment.NewLine
                                    + "                                                        values(@id, @numero, @tipo, @mes, @fecha, @mediopago, @cheque, @entidad, @fechacobro, @valor, @devuelta, @anulado, @idbodega, @idcaja, @idusuario, @numerocajaapertura, @voucher)", 0);

                    // Here parameters are added before CommandText is set; the order does not
                    // matter because both are read only at ExecuteNonQuery.
                    da.SelectCommand.Parameters.AddWithValue("id", vNumero);
                    da.SelectCommand.Parameters.AddWithValue("numero", Numero);
                    da.SelectCommand.Parameters.AddWithValue("tipo", "F");
                    da.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                    da.SelectCommand.Parameters.AddWithValue("mediopago", dtFormaPago.Rows[i]["Codigo"].ToString());
                    da.SelectCommand.Parameters.AddWithValue("cheque", dtFormaPago.Rows[i]["Cheque"].ToString());
                    da.SelectCommand.Parameters.AddWithValue("entidad", dtFormaPago.Rows[i]["Entidad"].ToString());
                    da.SelectCommand.Parameters.AddWithValue("fechacobro", dtFormaPago.Rows[i]["FechaCobro"]);
                    da.SelectCommand.Parameters.AddWithValue("anulado", dtFormaPago.Rows[i]["Anulado"].ToString());
                    da.SelectCommand.Parameters.AddWithValue("idbodega", IdBodega);
                    // The payment row receives IdCaja exactly as passed, without the "001" default
                    // used for the header.
                    da.SelectCommand.Parameters.AddWithValue("idcaja", IdCaja);
                    da.SelectCommand.Parameters.AddWithValue("idusuario", IdUsuario);
                    // The opening box number is stored empty on each payment row, even though the
                    // header receives paranumerocajaapertura.
                    da.SelectCommand.Parameters.AddWithValue("numerocajaapertura", "");
                    da.SelectCommand.Parameters.AddWithValue("valor", dtFormaPago.Rows[i]["Valor"].ToString());
                    da.SelectCommand.Parameters.AddWithValue("fecha", Fecha);

                    // Change is kept on a row whose Codigo is "10", or on any row when it is the
                    // only payment; otherwise it is stored as 0. For example, rows with codes "10"
                    // and "20" that both carry Devuelta 5 store 5 and 0, while a single row with
                    // code "20" and Devuelta 5 stores 5.
                    if (dtFormaPago.Rows[i]["Codigo"].ToString() == "10")
                        da.SelectCommand.Parameters.AddWithValue("devuelta", dtFormaPago.Rows[i]["Devuelta"].ToString());
                    else
                        if (dtFormaPago.Rows.Count == 1)
                            da.SelectCommand.Parameters.AddWithValue("devuelta", dtFormaPago.Rows[i]["Devuelta"].ToString());
                        else
                            da.SelectCommand.Parameters.AddWithValue("devuelta", 0);
                    

                    // The voucher column is optional in the caller's table; when it is absent, an
                    // empty voucher is stored.
                    if (dtFormaPago.Columns.Contains("voucher"))
                        da.SelectCommand.Parameters.AddWithValue("voucher", dtFormaPago.Rows[i]["voucher"].ToString());
                    else
                        da.SelectCommand.Parameters.AddWithValue("voucher", "");
                    

                    da.SelectCommand.CommandText = strQuery;
                    da.SelectCommand.ExecuteNonQuery();
                    da.SelectCommand.Parameters.Clear();
                }
                
                transaction.Commit();

                return Numero;
            }
            catch (System.Exception ex)
            {
                // The query text is taken before the rollback, so the message shows the statement
                // that was running when the failure happened, with its parameters as they were at
                // that moment.
                string Query = da.SelectCommand != null ? General.GetQuery(da.SelectCommand) : "";
                // If the connection string lookup or Open fails, transaction is still null and
                // there is nothing to roll back.
                if (transaction != null) transaction.Rollback();
                throw (new System.Exception(ex.Message + ". QUERY ERROR: " + Query, ex.InnerException));
            }
            finally
            {
                // The connection is closed and disposed whether the save committed or failed, and
                // the transaction is disposed only if it was begun.
                if (conn.State == ConnectionState.Open) conn.Close();
                conn.Dispose();
                if (transaction != null) transaction.Dispose();
                da.Dispose();

                dtUsuario.Dispose();
                dtFactura.Dispose();
                dt.Dispose();
                // The caller's two input tables are disposed here as well, on success or failure.
                if (dtFormaPago != null) dtFormaPago.Dispose();
                if (dtDetalleFactura != null) dtDetalleFactura.Dispose();
            }
        }

        /// <summary>
        /// Voids an invoice in one transaction and returns "OK". bd_Admin, when given, is a
        /// configuration file path whose globalConexion entry selects the database. The stock
        /// reversal runs whatever value Anulado has, so it is not tied to that flag.
        /// </summary>
        public static string GuardarAnularFactura(string Numero, bool Anulado, string Observaciones, string bd_Admin = "")
        {
            SqlConnection conn = new SqlConnection();
            SqlTransaction transaction = null;
            SqlDataAdapter da = new SqlDataAdapter();
            DataTable dtFac = new DataTable();
            DataTable dt = new DataTable();
            DataTable dtBodega = new DataTable();
            DataTable dtValidarReferencia = new DataTable();

            try
            {
                // When bd_Admin is given, the connection string is the globalConexion entry of
                // that configuration file; otherwise the configured connection is used.
                if (!string.IsNullOrEmpty(bd_Admin))
                {
                    // OpenMappedExeConfiguration loads the file named by bd_Admin, and its
                    // connection strings replace those of the running application for this call
                    // only.
                    conn.ConnectionString = ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap { ExeConfigFilename = bd_Admin }, ConfigurationUserLevel.None).ConnectionStrings.ConnectionStrings["globalConexion"].ConnectionString;
                }
                else
                {
                    conn.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                }

                conn.Open();
                transaction = conn.BeginTransaction();

                da.SelectCommand = new SqlCommand();
                da.SelectCommand.Connection = conn;
                da.SelectCommand.Transaction = transaction;

                string strQuery = "";
                // Header and detail are read through the same adapter before any changes are made;
                // dtFac.Rows[0] is used later for the warehouse, so an invoice number with no
                // header throws and rolls back.
                dtFac = Seleccionar(Numero, da);//Lista la factura seleccionada
                dt = SeleccionarDetalle(Numero, da);//Lista el detalle de la factura actual
                // Each detail line has its sold quantity returned to SaldosBodega by one of three
                // routes: a physical non-compound item reduces its own Ventas, a compound that
                // does not manage inventory also reduces its own, and a compound that manages
                // inventory reduces the Ventas of each of its product components instead. Lines
                // whose Tipo is true are skipped.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    dtValidarReferencia = clsReferencias.SeleccionarTipoRefer(dt.Rows[i]["IdReferencia"].ToString(), da);//Tipo de referencia
                    // Only the first row of the type lookup is read; a reference with no row
                    // throws IndexOutOfRangeException and rolls back the void.
                    if (!(bool.Parse(dtValidarReferencia.Rows[0]["Tipo"].ToString())))//Si es una referencia físico
                    {
                        // An empty Compuesto value is treated as "False", so a reference with no
                        // compound flag takes the simple stock path.
                        if (!(bool.Parse(dtValidarReferencia.Rows[0]["Compuesto"].ToString() == "" ? "False" : dtValidarReferencia.Rows[0]["Compuesto"].ToString())))//Si es no es un compuesto
                        {
                            // Matching by ISNULL(lote,'') on both sides makes a NULL lot and an
                            // empty lot equal, and a missing lot cell becomes "" through
                            // ToString(). Quantities here are rounded to two decimals, whereas the
                            // save path stores them with three.
                            strQuery = string.Format("update SaldosBodega" + Environment.NewLine
                                                            + "	                                                set Ventas=Ventas-@cantidad" + Environment.NewLine
                                                            + "	                                                where IdBodega=@idbodega" + Environment.NewLine
                                                            + "		                                                AND IdReferencia=@idreferencia and ISNULL(lote,'') = ISNULL(@lote,'') ", 0);
                            da.SelectCommand.CommandText = strQuery;
                            da.SelectCommand.Parameters.AddWithValue("idreferencia", dt.Rows[i]["IdReferencia"].ToString());
                            da.SelectCommand.Parameters.AddWithValue("lote", dt.Rows[i]["lote"].ToString());
                            da.SelectCommand.Parameters.AddWithValue("cantidad", Math.Round(decimal.Parse(dt.Rows[i]["Cantidad"].ToString()), 2));
                            da.SelectCommand.Parameters.AddWithValue("idbodega", dtFac.Rows[0]["IdBodega"].ToString());
                            da.SelectCommand.ExecuteNonQuery();
                            da.SelectCommand.Parameters.Clear();
                        }
                        else
                        {
                            // ManejaInventario is parsed without an empty check, so an empty value
                            // throws FormatException.
                            if (!(bool.Parse(dtValidarReferencia.Rows[0]["ManejaInventario"].ToString())))//Si el compuesto no maneja inventario
                            {
                                strQuery = string.Format("update SaldosBodega" + Environment.NewLine
                                                                + "	                                                            set Ventas=Ventas-@cantidad" + Environment.NewLine
                                                                + "	                                                            where IdBodega=@idbodega" + Environment.NewLine
                                                                + "		                                                            AND IdReferencia=@idreferencia and ISNULL(lote,'') = ISNULL(@lote,'') ", 0);
                                da.SelectCommand.CommandText = strQuery;
                                da.SelectCommand.Parameters.AddWithValue("idreferencia", dt.Rows[i]["IdReferencia"].ToString());
                                da.SelectCommand.Parameters.AddWithValue("lote", dt.Rows[i]["lote"].ToString());
                                da.SelectCommand.Parameters.AddWithValue("cantidad", Math.Round(decimal.Parse(dt.Rows[i]["Cantidad"].ToString()), 2));
                                da.SelectCommand.Parameters.AddWithValue("idbodega", dtFac.Rows[0]["IdBodega"].ToString());
                                da.SelectCommand.ExecuteNonQuery();
                                da.SelectCommand.Parameters.Clear();
                            }
                            else
                            {
                                // Loads the components of the compound for this warehouse; the
                                // rows must carry IdReferencia, Cantidad and lote.
                                dtBodega = clsProduccionCompuestos.SeleccionarReferenciaCompuesto(dt.Rows[i]["IdReferencia"].ToString(), dtFac.Rows[0]["IdBodega"].ToString(), da);

                                for (int j = 0; j < dtBodega.Rows.Count; j++)
                                {
                                    // Only components that EsProducto accepts are adjusted; the
                                    // others are left unchanged.
                                    if (clsReferencias.EsProducto(dtBodega.Rows[j]["IdReferencia"].ToString(), da))
                                    {
                                        strQuery = string.Format("update SaldosBodega" + Environment.NewLine
                                                                            + "	                                                set Ventas=Ventas-@cantidad" + Environment.NewLine
                                                                            + "	                                                where IdBodega=@idbodega" + Environment.NewLine
                                                                            + "		                                                AND IdReferencia=@idreferencia and ISNULL(lote,'') = ISNULL(@lote,'') ", 0);
                                        da.SelectCommand.CommandText = strQuery;
                                        da.SelectCommand.Parameters.AddWithValue("idreferencia", dtBodega.Rows[j]["IdReferencia"].ToString());
                                        // A component's reduction is the line quantity times the
                                        // component's quantity per unit, rounded to two decimals;
                                        // for example, 3 units of a compound that uses 0.5 of a
                                        // component reduce that component's Ventas by 1.50.
                                        da.SelectCommand.Parameters.AddWithValue("cantidad", Math.Round( decimal.Parse(dt.Rows[i]["Cantidad"].ToString()) * decimal.Parse(dtBodega.Rows[j]["Cantidad"].ToString()),2));
                                        da.SelectCommand.Parameters.AddWithValue("idbodega", dtFac.Rows[0]["IdBodega"].ToString());
                                        da.SelectCommand.Parameters.AddWithValue("lote", dtBodega.Rows[j]["lote"].ToString());
                                        da.SelectCommand.ExecuteNonQuery();
                                        da.SelectCommand.Parameters.Clear();
                                    }
                                }
                            }
                        }
                    }
                }

                // Unlike the save path, only the cxc row of the current session month is zeroed,
                // so rows for the same number in other months keep their balance.
                strQuery = string.Format("update cxc" + Environment.NewLine
                                            + "	                                            set SaldoInicial=0                                                      " + Environment.NewLine
                                            + "	                                            where Mes=@mes" + Environment.NewLine
                                            + "		                                            AND Numero=@numero" , 0);
                da.SelectCommand.CommandText = strQuery;
                da.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                da.SelectCommand.Parameters.AddWithValue("numero", Numero);

                da.SelectCommand.ExecuteNonQuery();
                da.SelectCommand.Parameters.Clear();

                // Only Anulado and Observaciones are changed on the header; totals and all other
                // columns stay as stored.
                strQuery = string.Format("update Facturas1" + Environment.NewLine
                                            + "	                                            set Anulado=@anulado,                                                    " + Environment.NewLine
                                            + "                                                    Observaciones=@observaciones" + Environment.NewLine
                                            + "" + Environment.NewLine
                                            + "	                                        where numero=@numero"
                                            , 0);
                da.SelectCommand.CommandText = strQuery;

                da.SelectCommand.Parameters.AddWithValue("numero", Numero);
                da.SelectCommand.Parameters.AddWithValue("anulado", Anulado);
                da.SelectCommand.Parameters.AddWithValue("observaciones", Observaciones);
                da.SelectCommand.ExecuteNonQuery();
                da.SelectCommand.Parameters.Clear();

                // Payments are voided through the same adapter before the commit, so a failure
                // there also undoes the stock and header changes above.
                AnularFormasPago(Numero,da);
                transaction.Commit();
                return "OK";
            }
            catch (System.Exception ex)
            {
                // The query text is taken before the rollback, so it describes the statement that
                // failed.
                string Query = da.SelectCommand != null ? General.GetQuery(da.SelectCommand) : "";
                // As in the save path, a failure before the transaction starts leaves nothing to
                // roll back.
                if (transaction != null) transaction.Rollback();
                throw (new System.Exception(ex.Message + ". QUERY ERROR: " + Query, ex.InnerException));
            }
            finally
            {
                // Clean-up runs on success or failure and disposes only objects this method
                // created.
                if (conn.State == ConnectionState.Open) conn.Close();
                conn.Dispose();
                if (transaction != null) transaction.Dispose();
                da.Dispose();
                dtValidarReferencia.Dispose();

                dt.Dispose();
                dtFac.Dispose();
                dtBodega.Dispose();
            }
        }

        /// <summary>
        /// Deletes an invoice and everything keyed by its number, returning that number. It does
        /// not adjust SaldosBodega or payments beyond deleting rows, unlike GuardarAnularFactura.
        /// </summary>
        public static string EliminarFacturas(string Numero)
        {
            SqlConnection conn = new SqlConnection();
            SqlTransaction transaction = null;
            SqlDataAdapter da = new SqlDataAdapter();

            try
            {
                conn.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                conn.Open();
                transaction = conn.BeginTransaction();
                da.SelectCommand = new SqlCommand();
                da.SelectCommand.Connection = conn;
                da.SelectCommand.Transaction = transaction;
                string strQuery = "";

                // The six DELETEs run as one batch in one round trip. Child tables go first and
                // Facturas1 goes last, so rows that reference the header are already gone when it
                // is removed. A number with no rows deletes nothing and still returns normally.
                strQuery = string.Format(" delete from facturascaracteristicas where numero=@numero ;" + Environment.NewLine
                                            + "                                            delete from facturasreimpresion where numero=@numero ;" + Environment.NewLine
                                            + "                                            delete from cxc where  numero=@numero ;" + Environment.NewLine
                                            + "                                            delete from FormasPago where numero=@numero ;" + Environment.NewLine
                                            + "                                            delete from Facturas2 where  numero=@numero ;" + Environment.NewLine
                                            + "                                            delete from Facturas1 where numero=@numero ; " 
                                            ,0);
                da.SelectCommand.CommandText = strQuery;
                da.SelectCommand.Parameters.AddWithValue("numero", Numero);
                da.SelectCommand.ExecuteNonQuery();
                da.SelectCommand.Parameters.Clear();

               
                // The commit covers all six deletes; if any of them fails, the catch rolls back
                // every one.
                transaction.Commit();

                return Numero;
            }
            catch (System.Exception ex)
            {
                // The message gains the batch text so the failing delete can be identified.
                string Query = da.SelectCommand != null ? General.GetQuery(da.SelectCommand) : "";
                if (transaction != null) transaction.Rollback();
                throw (new System.Exception(ex.Message + ". QUERY ERROR: " + Query, ex.InnerException));
            }
            finally
            {
                // The connection, transaction and adapter are released whether the delete
                // committed or was rolled back.
                if (conn.State == ConnectionState.Open) conn.Close();
                conn.Dispose();
                if (transaction != null) transaction.Dispose();
                da.Dispose();
            }
        }
    }
}
