/*
 * Three importers load an Excel sheet into a DataTable through General.leerExcelDataReader and
 * upsert its rows into the FormasPago, CajasAperturas and fe_documentos tables of the database
 * named by the "globalConexion" connection string. Each one opens its own connection and a single
 * transaction, and runs an UPDATE followed by a conditional INSERT for every row whose key cell is
 * not blank. Cell values are converted by the class helpers ParseFechaExcel,
 * ParseFechaExcelFeDocumentos, ConvertToDecimal and ConvertToBoolean, or by strict decimal.Parse
 * and bool.Parse. A failure on any row rolls back all rows and is rethrown with a Spanish message.
 */
using System;
using System.Data.SqlClient;

namespace SELRAZO.ReglasNegocio {
    internal partial class clsFacturacion {
        /// <summary>
        /// Returns true after committing every non-blank-ID row of the sheet into FormasPago.
        /// Returns false, writing nothing, when the sheet has no rows. Throws a wrapping exception,
        /// with the whole import rolled back, when any row fails.
        /// </summary>
        public static bool ImportarFormasPagoNuevo(string RutaArchivoExcel) {
            SELRAZO.AccesoDatos.clsAccesoDatos Conexion = new SELRAZO.AccesoDatos.clsAccesoDatos();
            SqlConnection cnn = new SqlConnection();
            SqlDataAdapter sqlComando = new SqlDataAdapter();
            SqlTransaction trans = null;
            System.Data.DataTable tabla = new System.Data.DataTable();

            try {
                // The sheet is read before the connection opens, so an unreadable file fails while
                // trans is still null and the catch block skips the rollback.
                tabla = General.leerExcelDataReader(RutaArchivoExcel);

                cnn.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                cnn.Open();
                // Every row's statement runs inside this one transaction, so the import is
                // all-or-nothing rather than row by row.
                trans = cnn.BeginTransaction();

                // The emptiness check comes after the transaction has started, but nothing has
                // been executed yet, so returning here leaves the database untouched; the finally
                // block still closes and disposes the connection.
                if (tabla.Rows.Count == 0)
                    return false;

                // A single command is built once and reused for every row. It must carry trans,
                // because SqlClient refuses to run a command on a connection with a pending
                // transaction unless the command is enlisted in it.
                sqlComando.SelectCommand = new SqlCommand("", cnn, trans);
                for (int i = 0; i < tabla.Rows.Count; i++) {
                    // A null cell arrives as DBNull, whose ToString is an empty string. Null,
                    // empty and whitespace-only IDs are therefore all skipped by the next check,
                    // without counting as errors.
                    string idTexto = tabla.Rows[i]["ID"].ToString();
                    if (idTexto.Trim() == "")
                        continue;

                    // The two statements form an upsert keyed on ID. For an ID already in the
                    // table, the UPDATE rewrites it and NOT EXISTS stops the INSERT. For a new ID,
                    // the UPDATE matches nothing and the INSERT adds it. If ID 7 appears twice in
                    // the sheet, the second row updates what the first inserted, so the last
                    // occurrence wins.
                    string sqlText = @"
            UPDATE FormasPago SET
                Numero = @Numero,
                Tipo = @Tipo,
                Mes = @Mes,
                Fecha = @Fecha,
                MedioPago = @MedioPago,
                Cheque = @Cheque,
                Entidad = @Entidad,
                FechaCobro = @FechaCobro,
                Valor = @Valor,
                Devuelta = @Devuelta,
                Anulado = @Anulado,
                IdBodega = @IdBodega,
                IdCaja = @IdCaja,
                IdUsuario = @IdUsuario,
                numerocajaapertura = @numerocajaapertura,
                voucher = @voucher,
                rrn = @rrn,
                franquicia = @franquicia,
                numeroDeCuotas = @numeroDeCuotas,
                ultimosDigitosTarjeta = @ultimosDigitosTarjeta,
                codigoDeTerminal = @codigoDeTerminal,
                codigoDeAprobacion = @codigoDeAprobacion,
                numeroDeRecibo = @numeroDeRecibo
            WHERE ID = @ID;

            INSERT INTO FormasPago (ID, Numero, Tipo, Mes, Fecha, MedioPago, Cheque,
                Entidad, FechaCobro, Valor, Devuelta, Anulado, IdBodega, IdCaja, IdUsuario,
                numerocajaapertura, voucher, rrn, franquicia, numeroDeCuotas,
                ultimosDigitosTarjeta, codigoDeTerminal, codigoDeAprobacion, numeroDeRecibo)
            SELECT @ID, @Numero, @Tipo, @Mes, @Fecha, @MedioPago, @Cheque,
                @Entidad, @FechaCobro, @Valor, @Devuelta, @Anulado, @IdBodega, @IdCaja,
                @IdUsuario, @numerocajaapertura, @voucher, @rrn, @franquicia,
                @numeroDeCuotas, @ultimosDigitosTarjeta, @codigoDeTerminal,
                @codigoDeAprobacion, @numeroDeRecibo
            WHERE NOT EXISTS(SELECT ID FROM FormasPago WHERE ID = @ID)";

                    // The text is identical on every pass. Only the parameter values change
                    // between rows.
                    sqlComando.SelectCommand.CommandText = sqlText;
                    SqlParameterCollection param = sqlComando.SelectCommand.Parameters;

                    // The trimmed check above does not alter the value sent. The ID goes as the
                    // raw cell text, including any surrounding spaces, and SQL Server converts it
                    // to the column's type.
                    param.AddWithValue("@ID", idTexto);
                    // Cells passed straight through keep whatever .NET type the reader produced.
                    // AddWithValue infers the SQL type from it, and a DBNull cell is sent as NULL.
                    param.AddWithValue("@Numero", tabla.Rows[i]["Numero"]);
                    param.AddWithValue("@Tipo", tabla.Rows[i]["Tipo"]);
                    param.AddWithValue("@Mes", tabla.Rows[i]["Mes"]);
                    // When the date helper yields null, the current time is stored instead, so
                    // Fecha is never written as NULL by this importer.
                    param.AddWithValue("@Fecha", ParseFechaExcel(tabla.Rows[i]["Fecha"], "Fecha") ?? DateTime.Now);
                    param.AddWithValue("@MedioPago", tabla.Rows[i]["MedioPago"]);
                    param.AddWithValue("@Cheque", tabla.Rows[i]["Cheque"]);
                    param.AddWithValue("@Entidad", tabla.Rows[i]["Entidad"]);
                    // FechaCobro follows the same rule: a missing or unparsed value becomes the
                    // moment of import.
                    param.AddWithValue("@FechaCobro", ParseFechaExcel(tabla.Rows[i]["FechaCobro"], "FechaCobro") ?? DateTime.Now);
                    // Valor goes through decimal.Parse with the current culture, so an empty or
                    // non-numeric cell throws FormatException here, which aborts and rolls back
                    // the entire import. Devuelta below uses ConvertToDecimal instead.
                    param.AddWithValue("@Valor", decimal.Parse(tabla.Rows[i]["Valor"].ToString()));
                    param.AddWithValue("@Devuelta", ConvertToDecimal(tabla.Rows[i]["Devuelta"]));
                    // bool.Parse accepts only the texts True or False, in any case. A cell holding
                    // 1, 0, Si or nothing throws and rolls back the whole file.
                    param.AddWithValue("@Anulado", bool.Parse(tabla.Rows[i]["Anulado"].ToString()));
                    param.AddWithValue("@IdBodega", tabla.Rows[i]["IdBodega"]);
                    param.AddWithValue("@IdCaja", tabla.Rows[i]["IdCaja"]);
                    param.AddWithValue("@IdUsuario", tabla.Rows[i]["IdUsuario"]);
                    param.AddWithValue("@numerocajaapertura", tabla.Rows[i]["numerocajaapertura"]);
                    param.AddWithValue("@voucher", tabla.Rows[i]["voucher"]);
                    param.AddWithValue("@rrn", tabla.Rows[i]["rrn"]);
                    param.AddWithValue("@franquicia", tabla.Rows[i]["franquicia"]);
                    // numeroDeCuotas is converted as a decimal, not an integer, before being sent.
                    param.AddWithValue("@numeroDeCuotas", ConvertToDecimal(tabla.Rows[i]["numeroDeCuotas"]));
                    param.AddWithValue("@ultimosDigitosTarjeta", tabla.Rows[i]["ultimosDigitosTarjeta"]);
                    param.AddWithValue("@codigoDeTerminal", tabla.Rows[i]["codigoDeTerminal"]);
                    param.AddWithValue("@codigoDeAprobacion", tabla.Rows[i]["codigoDeAprobacion"]);
                    param.AddWithValue("@numeroDeRecibo", tabla.Rows[i]["numeroDeRecibo"]);

                    // ExecuteNonQuery runs both statements as one batch for this row, inside the
                    // transaction.
                    sqlComando.SelectCommand.ExecuteNonQuery();
                    // Clearing is required because the same command is reused. Without it, the
                    // next row would add a second set of same-named parameters to the collection.
                    sqlComando.SelectCommand.Parameters.Clear();
                }

                // Commit is reached only after every row has executed, so a failure on the last
                // row still discards the earlier ones.
                trans.Commit();

                return true;

            } catch (System.Exception ex) {
                // trans is null when the failure happened before BeginTransaction, for example
                // while reading the file, looking up the connection string or opening the
                // connection. In that case there is nothing to roll back.
                if (trans != null)
                    trans.Rollback();

                // The original exception is kept as InnerException, and its message is appended so
                // callers see the cause without unwrapping.
                throw new System.Exception(string.Format("Error al importar formas de pago: {0}", ex.Message), ex);

            } finally {
                // The finally block runs on every exit path, including the early return false and
                // the rethrow, so the connection is released in all cases.
                if (cnn.State == System.Data.ConnectionState.Open)
                    cnn.Close();
                // The table disposed here is the one returned by leerExcelDataReader, since the
                // initial empty DataTable was replaced on assignment.
                cnn.Dispose();
                sqlComando.Dispose();
                tabla.Dispose();
                Conexion.Dispose();
            }
        }

        /// <summary>
        /// Same flow as the FormasPago import, targeting CajasAperturas and keyed on ID. It returns
        /// false for an empty sheet, true after commit, and throws with rollback on any failing
        /// row.
        /// </summary>
        public static bool ImportarCajasAperturas(string RutaArchivoExcel) {
            SELRAZO.AccesoDatos.clsAccesoDatos Conexion = new SELRAZO.AccesoDatos.clsAccesoDatos();
            SqlConnection cnn = new SqlConnection();
            SqlDataAdapter sqlComando = new SqlDataAdapter();
            SqlTransaction trans = null;
            System.Data.DataTable tabla = new System.Data.DataTable();

            try {
                tabla = General.leerExcelDataReader(RutaArchivoExcel);

                cnn.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                cnn.Open();
                trans = cnn.BeginTransaction();

                if (tabla.Rows.Count == 0)
                    return false;

                // As in the other importers, the single reused command must be enlisted in trans
                // to run on this connection.
                sqlComando.SelectCommand = new SqlCommand("", cnn, trans);
                for (int i = 0; i < tabla.Rows.Count; i++) {
                    // Blank or null IDs are skipped silently, so a sheet made only of blank-ID
                    // rows still commits and returns true.
                    string idTexto = tabla.Rows[i]["ID"].ToString();
                    if (idTexto.Trim() == "")
                        continue;

                    // The upsert works as in FormasPago. An existing ID is updated in place, a new
                    // ID is inserted, and a repeated ID in the sheet leaves the values of its last
                    // row.
                    string sqlText = @"
            UPDATE CajasAperturas SET
                IdBodega = @IdBodega,
                Caja = @Caja,
                FacturaInicial = @FacturaInicial,
                FacturaFinal = @FacturaFinal,
                FechaApertura = @FechaApertura,
                FechaCierre = @FechaCierre,
                Base = @Base,
                IdUsuario = @IdUsuario,
                valorEfectivo = @valorEfectivo,
                valorArqueo = @valorArqueo,
                Billete100 = @Billete100,
                Billete50 = @Billete50,
                Billete20 = @Billete20,
                Billete10 = @Billete10,
                Billete5 = @Billete5,
                Billete2 = @Billete2,
                Billete1 = @Billete1,
                Moneda1000 = @Moneda1000,
                Moneda500 = @Moneda500,
                Moneda200 = @Moneda200,
                Moneda100 = @Moneda100,
                Moneda50 = @Moneda50,
                Moneda20 = @Moneda20,
                SaldoInicial = @SaldoInicial,
                Consecutivo = @Consecutivo,
                Transmitido = @Transmitido,
                turno = @turno,
                horacierre = @horacierre,
                numero = @numero,
                contingencia = @contingencia,
                vrcajero = @vrcajero,
                vrsoftware = @vrsoftware,
                vrdiferencia = @vrdiferencia,
                responsable = @responsable,
                numcierre = @numcierre
            WHERE ID = @ID;

            INSERT INTO CajasAperturas (ID, IdBodega, Caja, FacturaInicial, FacturaFinal,
                FechaApertura, FechaCierre, Base, IdUsuario, valorEfectivo, valorArqueo,
                Billete100, Billete50, Billete20, Billete10, Billete5, Billete2, Billete1,
                Moneda1000, Moneda500, Moneda200, Moneda100, Moneda50, Moneda20,
                SaldoInicial, Consecutivo, Transmitido, turno, horacierre, numero,
                contingencia, vrcajero, vrsoftware, vrdiferencia, responsable, numcierre)
            SELECT @ID, @IdBodega, @Caja, @FacturaInicial, @FacturaFinal,
                @FechaApertura, @FechaCierre, @Base, @IdUsuario, @valorEfectivo, @valorArqueo,
                @Billete100, @Billete50, @Billete20, @Billete10, @Billete5, @Billete2, @Billete1,
                @Moneda1000, @Moneda500, @Moneda200, @Moneda100, @Moneda50, @Moneda20,
                @SaldoInicial, @Consecutivo, @Transmitido, @turno, @horacierre, @numero,
                @contingencia, @vrcajero, @vrsoftware, @vrdiferencia, @responsable, @numcierre
            WHERE NOT EXISTS(SELECT ID FROM CajasAperturas WHERE ID = @ID)";

                    sqlComando.SelectCommand.CommandText = sqlText;
                    SqlParameterCollection param = sqlComando.SelectCommand.Parameters;

                    param.AddWithValue("@ID", idTexto);
                    param.AddWithValue("@IdBodega", tabla.Rows[i]["IdBodega"]);
                    param.AddWithValue("@Caja", tabla.Rows[i]["Caja"]);
                    param.AddWithValue("@FacturaInicial", tabla.Rows[i]["FacturaInicial"]);
                    param.AddWithValue("@FacturaFinal", tabla.Rows[i]["FacturaFinal"]);
                    // Unlike FormasPago, missing opening and closing dates are stored as NULL
                    // rather than the current time. The object cast lets the nullable date and
                    // DBNull.Value share one ?? expression.
                    param.AddWithValue("@FechaApertura", ParseFechaExcel(tabla.Rows[i]["FechaApertura"], "FechaApertura") ?? (object)DBNull.Value);
                    param.AddWithValue("@FechaCierre", ParseFechaExcel(tabla.Rows[i]["FechaCierre"], "FechaCierre") ?? (object)DBNull.Value);
                    // Base is the only amount here parsed with strict decimal.Parse. An empty or
                    // non-numeric Base cell aborts and rolls back the whole import, while the
                    // other amounts go through ConvertToDecimal.
                    param.AddWithValue("@Base", decimal.Parse(tabla.Rows[i]["Base"].ToString()));
                    param.AddWithValue("@IdUsuario", tabla.Rows[i]["IdUsuario"]);
                    param.AddWithValue("@valorEfectivo", ConvertToDecimal(tabla.Rows[i]["valorEfectivo"]));
                    param.AddWithValue("@valorArqueo", ConvertToDecimal(tabla.Rows[i]["valorArqueo"]));
                    // The Billete and Moneda counts are all converted as decimals before being
                    // sent.
                    param.AddWithValue("@Billete100", ConvertToDecimal(tabla.Rows[i]["Billete100"]));
                    param.AddWithValue("@Billete50", ConvertToDecimal(tabla.Rows[i]["Billete50"]));
                    param.AddWithValue("@Billete20", ConvertToDecimal(tabla.Rows[i]["Billete20"]));
                    param.AddWithValue("@Billete10", ConvertToDecimal(tabla.Rows[i]["Billete10"]));
                    param.AddWithValue("@Billete5", ConvertToDecimal(tabla.Rows[i]["Billete5"]));
                    param.AddWithValue("@Billete2", ConvertToDecimal(tabla.Rows[i]["Billete2"]));
                    param.AddWithValue("@Billete1", ConvertToDecimal(tabla.Rows[i]["Billete1"]));
                    param.AddWithValue("@Moneda1000", ConvertToDecimal(tabla.Rows[i]["Moneda1000"]));
                    param.AddWithValue("@Moneda500", ConvertToDecimal(tabla.Rows[i]["Moneda500"]));
                    param.AddWithValue("@Moneda200", ConvertToDecimal(tabla.Rows[i]["Moneda200"]));
                    param.AddWithValue("@Moneda100", ConvertToDecimal(tabla.Rows[i]["Moneda100"]));
                    param.AddWithValue("@Moneda50", ConvertToDecimal(tabla.Rows[i]["Moneda50"]));
                    param.AddWithValue("@Moneda20", ConvertToDecimal(tabla.Rows[i]["Moneda20"]));
                    param.AddWithValue("@SaldoInicial", ConvertToDecimal(tabla.Rows[i]["SaldoInicial"]));
                    param.AddWithValue("@Consecutivo", tabla.Rows[i]["Consecutivo"]);
                    // Transmitido and contingencia use ConvertToBoolean rather than bool.Parse, so
                    // this importer has no strict bool.Parse column.
                    param.AddWithValue("@Transmitido", ConvertToBoolean(tabla.Rows[i]["Transmitido"]));
                    param.AddWithValue("@turno", tabla.Rows[i]["turno"]);
                    // horacierre is passed as the raw cell, without the date helper, so its stored
                    // form depends on what the reader produced and on SQL Server's conversion.
                    param.AddWithValue("@horacierre", tabla.Rows[i]["horacierre"]);
                    param.AddWithValue("@numero", tabla.Rows[i]["numero"]);
                    param.AddWithValue("@contingencia", ConvertToBoolean(tabla.Rows[i]["contingencia"]));
                    param.AddWithValue("@vrcajero", ConvertToDecimal(tabla.Rows[i]["vrcajero"]));
                    param.AddWithValue("@vrsoftware", ConvertToDecimal(tabla.Rows[i]["vrsoftware"]));
                    param.AddWithValue("@vrdiferencia", ConvertToDecimal(tabla.Rows[i]["vrdiferencia"]));
                    param.AddWithValue("@responsable", tabla.Rows[i]["responsable"]);
                    param.AddWithValue("@numcierre", tabla.Rows[i]["numcierre"]);

                    sqlComando.SelectCommand.ExecuteNonQuery();
                    // Clearing parameters before the next row keeps a single set of named
                    // parameters on the reused command.
                    sqlComando.SelectCommand.Parameters.Clear();
                }

                // All aperture rows become visible together at commit; before it, none are
                // committed.
                trans.Commit();

                return true;

            } catch (System.Exception ex) {
                if (trans != null)
                    trans.Rollback();

                // The wrapped exception keeps the original as InnerException and prefixes it with
                // the aperture-specific message.
                throw new System.Exception(string.Format("Error al importar aperturas de caja: {0}", ex.Message), ex);

            } finally {
                if (cnn.State == System.Data.ConnectionState.Open)
                    cnn.Close();
                cnn.Dispose();
                sqlComando.Dispose();
                tabla.Dispose();
                Conexion.Dispose();
            }
        }

        /// <summary>
        /// Same transaction and upsert flow, targeting fe_documentos. The key here is the documento
        /// column rather than ID. It returns false for an empty sheet and true after commit.
        /// </summary>
        public static bool ImportarFeDocumentos(string RutaArchivoExcel) {
            SELRAZO.AccesoDatos.clsAccesoDatos Conexion = new SELRAZO.AccesoDatos.clsAccesoDatos();
            SqlConnection cnn = new SqlConnection();
            SqlDataAdapter sqlComando = new SqlDataAdapter();
            SqlTransaction trans = null;
            System.Data.DataTable tabla = new System.Data.DataTable();

            try {
                tabla = General.leerExcelDataReader(RutaArchivoExcel);

                cnn.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                cnn.Open();
                trans = cnn.BeginTransaction();

                if (tabla.Rows.Count == 0)
                    return false;

                sqlComando.SelectCommand = new SqlCommand("", cnn, trans);
                for (int i = 0; i < tabla.Rows.Count; i++) {
                    // The key is read from the documento column. A row whose documento cell is
                    // null or blank is skipped, whatever its other cells hold.
                    string documentoTexto = tabla.Rows[i]["documento"].ToString();
                    if (documentoTexto.Trim() == "")
                        continue;

                    // The upsert matches on documento in both the UPDATE and the NOT EXISTS check,
                    // so a documento repeated in the sheet ends with its last row's values.
                    string sqlText = @"
            UPDATE fe_documentos SET
                tipo = @tipo,
                nit = @nit,
                nombres = @nombres,
                fechacreacion = @fechacreacion,
                fechadocumento = @fechadocumento,
                fechavencimiento = @fechavencimiento,
                fechatransmitido = @fechatransmitido,
                transmitido = @transmitido,
                respuestadian = @respuestadian,
                respuestadianxml = @respuestadianxml,
                recibido = @recibido,
                fecharecibido = @fecharecibido,
                aceptacion = @aceptacion,
                fechaaceptacion = @fechaaceptacion,
                rechazo = @rechazo,
                fecharechazo = @fecharechazo,
                cufe = @cufe,
                numerofe = @numerofe,
                xmloriginal = @xmloriginal,
                xmlfirmado = @xmlfirmado,
                subtotal = @subtotal,
                iva = @iva,
                impoconsumo = @impoconsumo,
                valor = @valor,
                emaildestino = @emaildestino,
                emailenviado = @emailenviado,
                fechaenvioemail = @fechaenvioemail
            WHERE documento = @documento;

            INSERT INTO fe_documentos (documento, tipo, nit, nombres, fechacreacion,
                fechadocumento, fechavencimiento, fechatransmitido, transmitido,
                respuestadian, respuestadianxml, recibido, fecharecibido, aceptacion,
                fechaaceptacion, rechazo, fecharechazo, cufe, numerofe, xmloriginal,
                xmlfirmado, subtotal, iva, impoconsumo, valor, emaildestino,
                emailenviado, fechaenvioemail)
            SELECT @documento, @tipo, @nit, @nombres, @fechacreacion,
                @fechadocumento, @fechavencimiento, @fechatransmitido, @transmitido,
                @respuestadian, @respuestadianxml, @recibido, @fecharecibido, @aceptacion,
                @fechaaceptacion, @rechazo, @fecharechazo, @cufe, @numerofe, @xmloriginal,
                @xmlfirmado, @subtotal, @iva, @impoconsumo, @valor, @emaildestino,
                @emailenviado, @fechaenvioemail
            WHERE NOT EXISTS(SELECT documento FROM fe_documentos WHERE documento = @documento)";

                    sqlComando.SelectCommand.CommandText = sqlText;
                    SqlParameterCollection param = sqlComando.SelectCommand.Parameters;

                    param.AddWithValue("@documento", documentoTexto);
                    param.AddWithValue("@tipo", tabla.Rows[i]["tipo"]);
                    param.AddWithValue("@nit", tabla.Rows[i]["nit"]);
                    param.AddWithValue("@nombres", tabla.Rows[i]["nombres"]);
                    // This importer uses ParseFechaExcelFeDocumentos rather than ParseFechaExcel.
                    // The creation, document and expiry dates fall back to the current time when
                    // it yields null.
                    param.AddWithValue("@fechacreacion", ParseFechaExcelFeDocumentos(tabla.Rows[i]["fechacreacion"], "fechacreacion") ?? (object)DateTime.Now);
                    param.AddWithValue("@fechadocumento", ParseFechaExcelFeDocumentos(tabla.Rows[i]["fechadocumento"], "fechadocumento") ?? (object)DateTime.Now);
                    param.AddWithValue("@fechavencimiento", ParseFechaExcelFeDocumentos(tabla.Rows[i]["fechavencimiento"], "fechavencimiento") ?? (object)DateTime.Now);
                    // The transmission, receipt, acceptance, rejection and email dates fall back
                    // to NULL instead, so an unset event date stays empty in the table.
                    param.AddWithValue("@fechatransmitido", ParseFechaExcelFeDocumentos(tabla.Rows[i]["fechatransmitido"], "fechatransmitido") ?? (object)DBNull.Value);
                    // All flag columns here go through ConvertToBoolean. None use bool.Parse, so
                    // no flag cell is subject to bool.Parse's True/False-only rule.
                    param.AddWithValue("@transmitido", ConvertToBoolean(tabla.Rows[i]["transmitido"]));
                    param.AddWithValue("@respuestadian", tabla.Rows[i]["respuestadian"]);
                    param.AddWithValue("@respuestadianxml", tabla.Rows[i]["respuestadianxml"]);
                    param.AddWithValue("@recibido", ConvertToBoolean(tabla.Rows[i]["recibido"]));
                    param.AddWithValue("@fecharecibido", ParseFechaExcelFeDocumentos(tabla.Rows[i]["fecharecibido"], "fecharecibido") ?? (object)DBNull.Value);
                    param.AddWithValue("@aceptacion", ConvertToBoolean(tabla.Rows[i]["aceptacion"]));
                    param.AddWithValue("@fechaaceptacion", ParseFechaExcelFeDocumentos(tabla.Rows[i]["fechaaceptacion"], "fechaaceptacion") ?? (object)DBNull.Value);
                    param.AddWithValue("@rechazo", ConvertToBoolean(tabla.Rows[i]["rechazo"]));
                    param.AddWithValue("@fecharechazo", ParseFechaExcelFeDocumentos(tabla.Rows[i]["fecharechazo"], "fecharechazo") ?? (object)DBNull.Value);
                    param.AddWithValue("@cufe", tabla.Rows[i]["cufe"]);
                    param.AddWithValue("@numerofe", tabla.Rows[i]["numerofe"]);
                    // The XML and response columns are passed as the raw cell values. Their length
                    // is limited only by what the reader returned and by the column definitions.
                    param.AddWithValue("@xmloriginal", tabla.Rows[i]["xmloriginal"]);
                    param.AddWithValue("@xmlfirmado", tabla.Rows[i]["xmlfirmado"]);
                    // Every amount in this importer uses ConvertToDecimal, so none goes through
                    // decimal.Parse's strict parsing.
                    param.AddWithValue("@subtotal", ConvertToDecimal(tabla.Rows[i]["subtotal"]));
                    param.AddWithValue("@iva", ConvertToDecimal(tabla.Rows[i]["iva"]));
                    param.AddWithValue("@impoconsumo", ConvertToDecimal(tabla.Rows[i]["impoconsumo"]));
                    param.AddWithValue("@valor", ConvertToDecimal(tabla.Rows[i]["valor"]));
                    param.AddWithValue("@emaildestino", tabla.Rows[i]["emaildestino"]);
                    param.AddWithValue("@emailenviado", ConvertToBoolean(tabla.Rows[i]["emailenviado"]));
                    param.AddWithValue("@fechaenvioemail", ParseFechaExcelFeDocumentos(tabla.Rows[i]["fechaenvioemail"], "fechaenvioemail") ?? (object)DBNull.Value);

                    sqlComando.SelectCommand.ExecuteNonQuery();
                    // Parameters are cleared so the reused command starts the next row with an
                    // empty collection.
                    sqlComando.SelectCommand.Parameters.Clear();
                }

                // The commit covers every non-blank documento row in one step.
                trans.Commit();

                return true;

            } catch (System.Exception ex) {
                // As in the other importers, trans is null only when the failure came before the
                // transaction began.
                if (trans != null)
                    trans.Rollback();

                // The message names electronic documents, and the original exception is kept as
                // InnerException.
                throw new System.Exception(string.Format("Error al importar documentos electrónicos: {0}", ex.Message), ex);

            } finally {
                // This cleanup runs on every exit, including the early return for an empty sheet
                // and the rethrow after rollback.
                if (cnn.State == System.Data.ConnectionState.Open)
                    cnn.Close();
                cnn.Dispose();
                sqlComando.Dispose();
                tabla.Dispose();
                Conexion.Dispose();
            }
        }
    }
}
