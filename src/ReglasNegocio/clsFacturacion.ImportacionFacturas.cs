/*
 * Imports invoice headers and invoice lines from a spreadsheet into the Facturas1 and Facturas2
 * tables. Each of the two public import methods works the same way: it reads the sheet into a
 * DataTable with General.leerExcelDataReader, opens its own connection and transaction, and runs
 * an update-then-insert batch for every row that has a key. A single bad cell rolls back the whole
 * file. The private helpers turn loose spreadsheet text into booleans, decimals and nullable
 * dates, so every cell is converted the same way. The methods are static and keep no shared state,
 * so either one can be called on its own and in any order.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using SELRAZO.AccesoDatos;
using System.ServiceModel;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using System.Windows.Forms; //Para usar MDI frmprincipal

namespace SELRAZO.ReglasNegocio
{
    /// <summary>
    /// Clase que maneja la facturacion y las notas credito y debito
    /// </summary>
    partial class clsFacturacion
    {
        /// <summary>
        /// Importa los datos de facturas1 a partir del archivo excel
        /// </summary>
        /// <param name="RutaArchivoExcel"></param>
        /// <returns></returns>
        public static bool ImportarFacturas1(string RutaArchivoExcel)
        {
            // Desde la plataforma antigua hasta core, los métodos para importar datos de datatables a bd son compatiple
            SELRAZO.AccesoDatos.clsAccesoDatos obj = new clsAccesoDatos();
            // The connection is created here with no connection string so that the finally block
            // can always check and dispose it, even when reading the sheet fails before it is
            // configured.
            SqlConnection conn = new SqlConnection();
            // The adapter is never filled here; it only holds the one SqlCommand that is reused
            // for every row.
            SqlDataAdapter dataAdapter = new SqlDataAdapter();

            // The transaction stays null until BeginTransaction succeeds, and the catch block
            // relies on that null to skip Rollback when the failure happened earlier, for example
            // while reading the file or looking up the connection string.
            SqlTransaction tran = null;
            //Por cada fila de la tabla, guardar el registro correspondiente en la bd
            DataTable dtFacturas1 = new DataTable();


            try
            {
                // The empty table created above is replaced by the sheet's contents; having a
                // table from the start lets finally dispose it on every path.
                dtFacturas1 = SELRAZO.ReglasNegocio.General.leerExcelDataReader(RutaArchivoExcel);

                //Configurar el Adapter
                conn.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                conn.Open();
                // Every row's command runs under this one transaction, so the file is imported as
                // a whole or not at all.
                tran = conn.BeginTransaction();
                // An empty sheet returns false before any command runs; nothing is committed, and
                // finally still closes and disposes the connection.
                if (dtFacturas1.Rows.Count == 0) return false;

                // The command is bound to both the connection and the transaction, as SqlClient
                // requires for commands run while a transaction is open on that connection.
                dataAdapter.SelectCommand = new SqlCommand("", conn, tran);

                // Each row is handled in sheet order. If two rows share a Numero, the first
                // inserts the invoice and the second updates it, so the later row's values are the
                // ones kept.
                for (int i = 0; i < dtFacturas1.Rows.Count; i++)
                {
                    string numero = dtFacturas1.Rows[i]["Numero"].ToString();
                    // A row whose Numero is blank or only spaces is skipped and counts neither as
                    // a success nor as an error.
                    if (numero.Trim() == "") continue;

                    // The batch first updates the header with this Numero and then inserts it only
                    // if none exists. For an existing Numero the UPDATE changes one row and the
                    // INSERT's NOT EXISTS filter adds nothing; for a new one the UPDATE affects no
                    // rows and the INSERT adds it. Both statements share the same parameters.
                    string sqlUpsert = @"
                                        UPDATE Facturas1 SET
                                            Mes = @Mes, Anulado = @Anulado, IdBodega = @IdBodega, Nit = @Nit, 
                                            Vendedor = @Vendedor, Descuento = @Descuento, FechaCreacion = @FechaCreacion,
                                            Observaciones = @Observaciones, IdUsuario = @IdUsuario, FechaVencimiento = @FechaVencimiento,
                                            Fecha = @Fecha, IdCaja = @IdCaja, Transmitido = @Transmitido, placa = @placa,
                                            kilometraje = @kilometraje, espera = @espera, ordenservicio = @ordenservicio,
                                            IdCentroCosto = @IdCentroCosto, Cortesia = @Cortesia, Cotizacion = @Cotizacion,
                                            IdConsecutivo = @IdConsecutivo, Flete = @Flete, IdLinea = @IdLinea,
                                            idsede = @idsede, IdContrato = @IdContrato, propina = @propina,
                                            idimpuesto = @idimpuesto, porcretefuente = @porcretefuente, retefuente = @retefuente,
                                            numerocajaapertura = @numerocajaapertura, totalItems = @totalItems,
                                            subtotal = @subtotal, valordescuento = @valordescuento, valoriva = @valoriva,
                                            valorimpoconsumo = @valorimpoconsumo, total = @total, totalanticipo = @totalanticipo,
                                            tipoempresa = @tipoempresa, tipocliente = @tipocliente, calculareteiva = @calculareteiva,
                                            reteiva = @reteiva, reteica = @reteica, calculareteica = @calculareteica,
                                            numerofe = @numerofe, xmloriginal = @xmloriginal, xmlfirmado = @xmlfirmado,
                                            cufe = @cufe, transmitidodian = @transmitidodian, numeroticket = @numeroticket,
                                            cantidadclientes = @cantidadclientes, valorpropina = @valorpropina,
                                            prefijo = @prefijo, desde = @desde, hasta = @hasta, resolucion = @resolucion,
                                            fecharesolucion = @fecharesolucion, fechafinresolucion = @fechafinresolucion,
                                            contingencia = @contingencia, tipopedido = @tipopedido, vale = @vale,
                                            fechadespacho = @fechadespacho, recogerdinero = @recogerdinero,
                                            totalipc = @totalipc, total_ibua = @total_ibua, total_icui = @total_icui,
                                            idestudiante = @idestudiante, transmitidocontabilidad = @transmitidocontabilidad
                                        WHERE Numero = @Numero;

                                        INSERT INTO Facturas1 (Numero, Mes, Anulado, IdBodega, Nit, Vendedor, Descuento,
                                            FechaCreacion, Observaciones, IdUsuario, FechaVencimiento, Fecha, IdCaja,
                                            Transmitido, placa, kilometraje, espera, ordenservicio, IdCentroCosto,
                                            Cortesia, Cotizacion, IdConsecutivo, Flete, IdLinea, idsede,
                                            IdContrato, propina, idimpuesto, porcretefuente, retefuente,
                                            numerocajaapertura, totalItems, subtotal, valordescuento, valoriva,
                                            valorimpoconsumo, total, totalanticipo, tipoempresa, tipocliente,
                                            calculareteiva, reteiva, reteica, calculareteica, numerofe,
                                            xmloriginal, xmlfirmado, cufe, transmitidodian, numeroticket,
                                            cantidadclientes, valorpropina, prefijo, desde, hasta, resolucion,
                                            fecharesolucion, fechafinresolucion, contingencia, tipopedido, vale,
                                            fechadespacho, recogerdinero, totalipc, total_ibua, total_icui,
                                            idestudiante, transmitidocontabilidad)
                                        SELECT @Numero, @Mes, @Anulado, @IdBodega, @Nit, @Vendedor, @Descuento,
                                            @FechaCreacion, @Observaciones, @IdUsuario, @FechaVencimiento, @Fecha, @IdCaja,
                                            @Transmitido, @placa, @kilometraje, @espera, @ordenservicio, @IdCentroCosto,
                                            @Cortesia, @Cotizacion, @IdConsecutivo, @Flete, @IdLinea, @idsede,
                                            @IdContrato, @propina, @idimpuesto, @porcretefuente, @retefuente,
                                            @numerocajaapertura, @totalItems, @subtotal, @valordescuento, @valoriva,
                                            @valorimpoconsumo, @total, @totalanticipo, @tipoempresa, @tipocliente,
                                            @calculareteiva, @reteiva, @reteica, @calculareteica, @numerofe,
                                            @xmloriginal, @xmlfirmado, @cufe, @transmitidodian, @numeroticket,
                                            @cantidadclientes, @valorpropina, @prefijo, @desde, @hasta, @resolucion,
                                            @fecharesolucion, @fechafinresolucion, @contingencia, @tipopedido, @vale,
                                            @fechadespacho, @recogerdinero, @totalipc, @total_ibua, @total_icui,
                                            @idestudiante, @transmitidocontabilidad
                                        WHERE NOT EXISTS(SELECT Numero FROM Facturas1 WHERE Numero = @Numero)";
                    // The command text is set again on every pass, although the SQL is the same
                    // each time; only the parameter values change from row to row.
                    dataAdapter.SelectCommand.CommandText = sqlUpsert;
                    // This is the command's own parameter collection, so values added here go
                    // straight to the statement that runs below.
                    SqlParameterCollection parms = dataAdapter.SelectCommand.Parameters;
                    
                    // Agregar parámetros
                    parms.AddWithValue("@Numero", numero);
                    // Cells passed as they are let AddWithValue infer the SQL type from the
                    // reader's .NET value, and an empty cell that comes through as DBNull is
                    // stored as NULL.
                    parms.AddWithValue("@Mes", dtFacturas1.Rows[i]["Mes"]);
                    // bool.Parse accepts only the text True or False in any letter case; an empty
                    // cell, 1 or SI throws, and the whole import is rolled back. ConvertToBoolean
                    // is not used for this column.
                    parms.AddWithValue("@Anulado", bool.Parse(dtFacturas1.Rows[i]["Anulado"].ToString()));
                    parms.AddWithValue("@IdBodega", dtFacturas1.Rows[i]["IdBodega"]);
                    parms.AddWithValue("@Nit", dtFacturas1.Rows[i]["Nit"]);
                    parms.AddWithValue("@Vendedor", dtFacturas1.Rows[i]["Vendedor"]);
                    // Descuento must hold a number in the current culture's format; an empty cell
                    // throws here instead of becoming 0 as it would through ConvertToDecimal.
                    parms.AddWithValue("@Descuento", decimal.Parse(dtFacturas1.Rows[i]["Descuento"].ToString()));
                    // A date that is missing or cannot be read becomes null, and the cast to
                    // object lets the ?? fall back to DBNull.Value so the column is written as
                    // NULL instead of failing the row.
                    parms.AddWithValue("@FechaCreacion", ParseFechaExcel(dtFacturas1.Rows[i]["FechaCreacion"], "FechaCreacion") ?? (object)DBNull.Value);
                    parms.AddWithValue("@Observaciones", dtFacturas1.Rows[i]["Observaciones"]);
                    parms.AddWithValue("@IdUsuario", dtFacturas1.Rows[i]["IdUsuario"]);
                    parms.AddWithValue("@FechaVencimiento", ParseFechaExcel(dtFacturas1.Rows[i]["FechaVencimiento"], "FechaVencimiento") ?? (object)DBNull.Value);
                    parms.AddWithValue("@Fecha", ParseFechaExcel(dtFacturas1.Rows[i]["Fecha"], "Fecha") ?? (object)DBNull.Value);
                    parms.AddWithValue("@IdCaja", dtFacturas1.Rows[i]["IdCaja"]);
                    // Flag columns go through ConvertToBoolean, so blanks and unrecognised words
                    // become false instead of stopping the import.
                    parms.AddWithValue("@Transmitido", ConvertToBoolean(dtFacturas1.Rows[i]["Transmitido"]));
                    parms.AddWithValue("@placa", dtFacturas1.Rows[i]["placa"]);
                    // Numeric columns go through ConvertToDecimal: a blank cell becomes 0, while
                    // text that is not a number still throws and rolls back the file.
                    parms.AddWithValue("@kilometraje", ConvertToDecimal(dtFacturas1.Rows[i]["kilometraje"]));
                    parms.AddWithValue("@espera", ConvertToBoolean(dtFacturas1.Rows[i]["espera"]));
                    parms.AddWithValue("@ordenservicio", dtFacturas1.Rows[i]["ordenservicio"]);
                    parms.AddWithValue("@IdCentroCosto", dtFacturas1.Rows[i]["IdCentroCosto"]);
                    parms.AddWithValue("@Cortesia", ConvertToBoolean(dtFacturas1.Rows[i]["Cortesia"]));
                    parms.AddWithValue("@Cotizacion", ConvertToBoolean(dtFacturas1.Rows[i]["Cotizacion"]));
                    parms.AddWithValue("@IdConsecutivo", dtFacturas1.Rows[i]["IdConsecutivo"]);
                    parms.AddWithValue("@Flete", ConvertToDecimal(dtFacturas1.Rows[i]["Flete"]));
                    parms.AddWithValue("@IdLinea", dtFacturas1.Rows[i]["IdLinea"]);
                    parms.AddWithValue("@idsede", dtFacturas1.Rows[i]["idsede"]);
                    parms.AddWithValue("@IdContrato", dtFacturas1.Rows[i]["IdContrato"]);
                    parms.AddWithValue("@propina", ConvertToDecimal(dtFacturas1.Rows[i]["propina"]));
                    parms.AddWithValue("@idimpuesto", dtFacturas1.Rows[i]["idimpuesto"]);
                    parms.AddWithValue("@porcretefuente", ConvertToDecimal(dtFacturas1.Rows[i]["porcretefuente"]));
                    parms.AddWithValue("@retefuente", ConvertToDecimal(dtFacturas1.Rows[i]["retefuente"]));
                    parms.AddWithValue("@numerocajaapertura", dtFacturas1.Rows[i]["numerocajaapertura"]);
                    parms.AddWithValue("@totalItems", ConvertToDecimal(dtFacturas1.Rows[i]["totalItems"]));
                    parms.AddWithValue("@subtotal", ConvertToDecimal(dtFacturas1.Rows[i]["subtotal"]));
                    parms.AddWithValue("@valordescuento", ConvertToDecimal(dtFacturas1.Rows[i]["valordescuento"]));
                    parms.AddWithValue("@valoriva", ConvertToDecimal(dtFacturas1.Rows[i]["valoriva"]));
                    parms.AddWithValue("@valorimpoconsumo", ConvertToDecimal(dtFacturas1.Rows[i]["valorimpoconsumo"]));
                    parms.AddWithValue("@total", ConvertToDecimal(dtFacturas1.Rows[i]["total"]));
                    parms.AddWithValue("@totalanticipo", ConvertToDecimal(dtFacturas1.Rows[i]["totalanticipo"]));
                    parms.AddWithValue("@tipoempresa", dtFacturas1.Rows[i]["tipoempresa"]);
                    parms.AddWithValue("@tipocliente", dtFacturas1.Rows[i]["tipocliente"]);
                    parms.AddWithValue("@calculareteiva", ConvertToBoolean(dtFacturas1.Rows[i]["calculareteiva"]));
                    parms.AddWithValue("@reteiva", ConvertToDecimal(dtFacturas1.Rows[i]["reteiva"]));
                    parms.AddWithValue("@reteica", ConvertToDecimal(dtFacturas1.Rows[i]["reteica"]));
                    parms.AddWithValue("@calculareteica", ConvertToBoolean(dtFacturas1.Rows[i]["calculareteica"]));
                    parms.AddWithValue("@numerofe", dtFacturas1.Rows[i]["numerofe"]);
                    parms.AddWithValue("@xmloriginal", dtFacturas1.Rows[i]["xmloriginal"]);
                    parms.AddWithValue("@xmlfirmado", dtFacturas1.Rows[i]["xmlfirmado"]);
                    parms.AddWithValue("@cufe", dtFacturas1.Rows[i]["cufe"]);
                    parms.AddWithValue("@transmitidodian", ConvertToBoolean(dtFacturas1.Rows[i]["transmitidodian"]));
                    parms.AddWithValue("@numeroticket", dtFacturas1.Rows[i]["numeroticket"]);
                    parms.AddWithValue("@cantidadclientes", ConvertToDecimal(dtFacturas1.Rows[i]["cantidadclientes"]));
                    parms.AddWithValue("@valorpropina", ConvertToDecimal(dtFacturas1.Rows[i]["valorpropina"]));
                    parms.AddWithValue("@prefijo", dtFacturas1.Rows[i]["prefijo"]);
                    parms.AddWithValue("@desde", dtFacturas1.Rows[i]["desde"]);
                    parms.AddWithValue("@hasta", dtFacturas1.Rows[i]["hasta"]);
                    parms.AddWithValue("@resolucion", dtFacturas1.Rows[i]["resolucion"]);
                    // Both resolution dates are sent as text made by ToString, not parsed, so a
                    // DBNull cell arrives as an empty string rather than NULL.
                    parms.AddWithValue("@fecharesolucion", dtFacturas1.Rows[i]["fecharesolucion"].ToString());
                    parms.AddWithValue("@fechafinresolucion", dtFacturas1.Rows[i]["fechafinresolucion"].ToString());
                    parms.AddWithValue("@contingencia", ConvertToBoolean(dtFacturas1.Rows[i]["contingencia"]));
                    parms.AddWithValue("@tipopedido", dtFacturas1.Rows[i]["tipopedido"]);
                    parms.AddWithValue("@vale", ConvertToBoolean(dtFacturas1.Rows[i]["vale"]));
                    // fechadespacho goes through the same date parsing as the other header dates,
                    // so a value that cannot be read is stored as NULL.
                    parms.AddWithValue("@fechadespacho", ParseFechaExcel(dtFacturas1.Rows[i]["fechadespacho"], "fechadespacho") ?? (object)DBNull.Value);
                    parms.AddWithValue("@recogerdinero", ConvertToBoolean(dtFacturas1.Rows[i]["recogerdinero"]));
                    parms.AddWithValue("@totalipc", ConvertToDecimal(dtFacturas1.Rows[i]["totalipc"]));
                    parms.AddWithValue("@total_ibua", ConvertToDecimal(dtFacturas1.Rows[i]["total_ibua"]));
                    parms.AddWithValue("@total_icui", ConvertToDecimal(dtFacturas1.Rows[i]["total_icui"]));
                    parms.AddWithValue("@idestudiante", dtFacturas1.Rows[i]["idestudiante"]);
                    parms.AddWithValue("@transmitidocontabilidad", ConvertToBoolean(dtFacturas1.Rows[i]["transmitidocontabilidad"]));
                    
                    // ExecuteNonQuery runs the update and insert batch in one round trip; its
                    // affected-row count is not used.
                    dataAdapter.SelectCommand.ExecuteNonQuery();
                    // The parameters must be cleared before the next row, because the same command
                    // object is reused. Otherwise each AddWithValue would add a second parameter
                    // with the same name.
                    dataAdapter.SelectCommand.Parameters.Clear();
                }

                // The commit is reached only after every non-blank row has run without an
                // exception.
                tran.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // Rolling back here undoes the rows already written, so a failure on the last row
                // leaves the table as it was before the import.
                if (tran != null) tran.Rollback(); 
                // The wrapper adds a Spanish prefix to the message and keeps the original
                // exception as InnerException, so callers still see the SqlException or
                // FormatException behind it.
                throw new Exception(string.Format("Error al importar facturas: {0}", ex.Message), ex);
            }
            finally
            {
                // The connection is closed only when it actually opened, then disposed. This runs
                // after the commit, the rollback or the early return for an empty sheet.
                if (conn.State == ConnectionState.Open) conn.Close();
                conn.Dispose();
                dataAdapter.Dispose();
                dtFacturas1.Dispose();
                obj.Dispose();
            }
        }
        
        /// <summary>
        /// Convierte un valor a boolean de forma segura
        /// </summary>
        private static bool ConvertToBoolean(object value)
        {
            // Missing values count as false, so an empty flag cell never stops a row.
            if (value == null || value == DBNull.Value) return false;
            string strValue = value.ToString().ToUpper();
            // The value is upper-cased and compared against a fixed set of words. For example,
            // true, 1, yes, s and si all give true, while no, 0, False or any other text give
            // false.
            return strValue == "TRUE" || strValue == "1" || strValue == "YES" || strValue == "S" || strValue == "SI";
        }
        
        /// <summary>
        /// Convierte un valor a decimal de forma segura
        /// </summary>
        private static decimal ConvertToDecimal(object value)
        {
            // A null, DBNull, empty or whitespace value becomes 0.
            if (value == null || value == DBNull.Value || string.IsNullOrWhiteSpace(value.ToString())) return 0;
            // Any other text is parsed with the current culture's number format, and anything that
            // is not a number throws FormatException to the calling import.
            return decimal.Parse(value.ToString());
        }

        /// <summary>
        /// Función auxiliar para parsear fechas con formato Excel (incluyendo p.m./a.m.)
        /// </summary>
        private static DateTime? ParseFechaExcel(object value, string columnName)
        {
            // Missing or blank cells return null, which the callers turn into DBNull.
            if (value == null || value == DBNull.Value || string.IsNullOrEmpty(value.ToString().Trim()))
                return null;

            // A cell that the reader already returned as a DateTime is turned into text with the
            // current culture here and is parsed back with the same culture below.
            string fechaStr = value.ToString().Trim();

            try
            {
                // Manejar formatos con p.m. y a.m.
                if (fechaStr.Contains(" p. m."))
                {
                    // The Spanish p. m. marker is removed before parsing, so the time is first
                    // read as a plain 24-hour clock value and then adjusted.
                    fechaStr = fechaStr.Replace(" p. m.", "");
                    var fecha = DateTime.Parse(fechaStr);
                    // For example, 01:58:48 p. m. parses as 01:58:48 and becomes 13:58:48, while
                    // 12:15:00 p. m. is already noon and stays 12:15:00.
                    return fecha.Hour == 12 ? fecha : fecha.AddHours(12);
                }
                else if (fechaStr.Contains(" a. m."))
                {
                    // The a. m. marker is removed the same way as the p. m. one above.
                    fechaStr = fechaStr.Replace(" a. m.", "");
                    var fecha = DateTime.Parse(fechaStr);
                    // For example, 12:30:00 a. m. parses as 12:30:00 and becomes 00:30:00, while
                    // 09:00:00 a. m. stays 09:00:00.
                    return fecha.Hour == 12 ? fecha.AddHours(-12) : fecha;
                }
                else
                {
                    // Intentar parse automático
                    return DateTime.Parse(fechaStr);
                }
            }
            catch
            {
                // Any parse failure, in either branch or in the plain parse, gives null, so a bad
                // date never stops the import; the row is written with NULL in that column.
                return null; // Si no se puede parsear, retornar null
            }
        }
        
        /// <summary>
        /// Función auxiliar para parsear fechas con formato Excel específico para FeDocumentos
        /// Formato esperado: 07/11/2025 01:58:48 p. m.
        /// </summary>
        private static DateTime? ParseFechaExcelFeDocumentos(object value, string columnName)
        {
            // Missing or blank values return null before any text handling takes place.
            if (value == null || value == DBNull.Value || string.IsNullOrEmpty(value.ToString().Trim()))
                return null;

            string fechaStr = value.ToString().Trim();

            try
            {
                // Manejar el formato específico con "p. m." que viene del Excel
                // Ejemplo: "07/11/2025 01:58:48 p. m."
                fechaStr = fechaStr.Replace(" p. m.", " PM")
                                  .Replace(" a. m.", " AM")
                                  .Replace("p.m.", "PM")
                                  .Replace("a.m.", "AM");

                // The Spanish markers have been rewritten as AM and PM, both with and without a
                // leading space, so TryParse can read them with the current culture.
                DateTime fecha;
                
                // TryParse is used instead of Parse, so text it cannot read leads to the final
                // return of null rather than an exception.
                if (DateTime.TryParse(fechaStr, out fecha))
                {
                    // Si termina en AM y la hora es 12, convertir a medianoche
                    if (fechaStr.EndsWith("AM", StringComparison.OrdinalIgnoreCase))
                    {
                        // The check reads the rewritten text, not the parsed value, so only text
                        // ending in AM is affected, and an hour of 12 becomes midnight. For
                        // example, 12:10:00 AM becomes 00:10:00.
                        if (fecha.Hour == 12)
                            fecha = fecha.AddHours(-12);
                    }
                    // Si termina en PM y la hora es 12, dejarlo así (mediodía)
                    else if (fechaStr.EndsWith("PM", StringComparison.OrdinalIgnoreCase))
                    {
                        // A PM hour that is still below 12 gains 12 hours. For example, 01:58:48
                        // PM read as 01:58:48 becomes 13:58:48, and a value already read as 13:58
                        // is left as it is.
                        if (fecha.Hour < 12)
                            fecha = fecha.AddHours(12);
                    }
                    
                    // Validar que la fecha esté en rango válido para SQL Server
                    if (fecha < new DateTime(1753, 1, 1) || fecha > new DateTime(9999, 12, 31))
                        return null;
                    
                    // Only dates inside the bounds checked just above are returned; anything
                    // outside them gives null.
                    return fecha;
                }
                
                // Si falla, retornar null
                return null;
            }
            catch
            {
                // Any exception thrown while converting is swallowed, and null is returned to the
                // caller.
                return null; // Si no se puede parsear, retornar null
            }
        }
        
        /// <summary>
        /// Función auxiliar para parsear fechas con formato Excel específico para Clientes
        /// Maneja formatos estándar de fecha y hora
        /// </summary>
        private static DateTime? ParseFechaExcelClientes(object value, string columnName)
        {
            // Missing or blank values return null.
            if (value == null || value == DBNull.Value || string.IsNullOrEmpty(value.ToString().Trim()))
                return null;

            string fechaStr = value.ToString().Trim();

            try
            {
                // Intentar varios formatos comunes
                DateTime fecha;
                
                // The six exact patterns are tried with the invariant culture, year-first and
                // day-first, each with seconds, without seconds and without a time. For example,
                // text in day/month/year order with hours and minutes but no seconds matches
                // dd/MM/yyyy HH:mm.
                if (DateTime.TryParseExact(fechaStr, 
                    new[] { "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm", "yyyy-MM-dd", 
                            "dd/MM/yyyy HH:mm:ss", "dd/MM/yyyy HH:mm", "dd/MM/yyyy" },
                    System.Globalization.CultureInfo.InvariantCulture,
                    System.Globalization.DateTimeStyles.None,
                    out fecha))
                {
                    // Validar que la fecha esté en rango válido para SQL Server
                    if (fecha < new DateTime(1753, 1, 1) || fecha > new DateTime(9999, 12, 31, 23, 59, 59))
                        return null;
                    // A match within the range checked above is returned without trying the
                    // regional parse below.
                    return fecha;
                }
                
                // Si los formatos fallan, intentar Parse directo (formato regional)
                fecha = DateTime.Parse(fechaStr);
                // Text that fits none of the exact patterns is parsed with the current culture and
                // then checked against the same bounds. If Parse throws, the catch below handles
                // it.
                if (fecha < new DateTime(1753, 1, 1) || fecha > new DateTime(9999, 12, 31, 23, 59, 59))
                    return null;
                return fecha;
            }
            catch (Exception ex)
            {
                // The column name and the raw text go only to the debug output, so a failed date
                // is visible while debugging but gives null at run time.
                System.Diagnostics.Debug.WriteLine("Error al parsear fecha en columna " + columnName + ": " + fechaStr + ". Error: " + ex.Message);
                return null; // Si no se puede parsear, retornar null
            }
        }
        
        /// <summary>
        /// Importa los datos de facturas2 a partir del archivo excel
        /// </summary>
        public static bool ImportarFacturas2(string RutaArchivoExcel)
        {
            // Desde la plataforma antigua hasta core, los métodos para importar datos de datatables a bd son compatiple
            SELRAZO.AccesoDatos.clsAccesoDatos obj = new clsAccesoDatos();
            // The connection, adapter, transaction and table follow the same pattern as the header
            // import above, so finally can clean up on every path.
            SqlConnection conn = new SqlConnection();
            SqlDataAdapter dataAdapter = new SqlDataAdapter();

            SqlTransaction tran = null;
            //Por cada fila de la tabla, guardar el registro correspondiente en la bd
            DataTable dtFacturas2 = new DataTable();

            try
            {
                // The sheet is read the same way as for the headers; the detail sheet is expected
                // to have an ID column and one column per parameter added below.
                dtFacturas2 = SELRAZO.ReglasNegocio.General.leerExcelDataReader(RutaArchivoExcel);

                //Configurar el Adapter
                conn.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                conn.Open();
                tran = conn.BeginTransaction();
                // An empty sheet returns false before any command runs, and finally closes the
                // connection.
                if (dtFacturas2.Rows.Count == 0) return false;

                dataAdapter.SelectCommand = new SqlCommand("", conn, tran);

                for (int i = 0; i < dtFacturas2.Rows.Count; i++)
                {
                    // Detail rows are keyed by ID, not by Numero; a blank ID skips the row, and a
                    // repeated ID in the sheet updates the line inserted by the earlier row.
                    string id = dtFacturas2.Rows[i]["ID"].ToString();
                    if (id.Trim() == "") continue;

                    // The same update-then-insert pattern as for the headers, keyed on ID. An
                    // existing line is changed in place, including its Numero, and a new ID is
                    // inserted.
                    string sqlUpsert = @"
           UPDATE Facturas2 SET
               Numero = @Numero, IdReferencia = @IdReferencia, Descripcion = @Descripcion,
               Cantidad = @Cantidad, Valor = @Valor, Descuento = @Descuento, IVA = @IVA,
               Anulado = @Anulado, remision = @remision, pedido = @pedido,
               idfuente = @idfuente, numordenservicio = @numordenservicio, oculto = @oculto,
               impoconsumo = @impoconsumo, imprimir = @imprimir, estado = @estado,
               faltaseriales = @faltaseriales, tipo = @tipo, idregistro = @idregistro,
               fechaenviocomanda = @fechaenviocomanda, comandaenviada = @comandaenviada,
               descripunidad = @descripunidad, idvendedor = @idvendedor, costo = @costo,
               idbodega = @idbodega, lote = @lote, ipc = @ipc, imp_ibua = @imp_ibua,
               imp_icui = @imp_icui
           WHERE ID = @ID;

           INSERT INTO Facturas2 (ID, Numero, IdReferencia, Descripcion, Cantidad,
               Valor, Descuento, IVA, Anulado, remision, pedido, idfuente,
               numordenservicio, oculto, impoconsumo, imprimir, estado, faltaseriales,
               tipo, idregistro, fechaenviocomanda, comandaenviada, descripunidad,
               idvendedor, costo, idbodega, lote, ipc, imp_ibua, imp_icui)
           SELECT @ID, @Numero, @IdReferencia, @Descripcion, @Cantidad, @Valor,
               @Descuento, @IVA, @Anulado, @remision, @pedido, @idfuente,
               @numordenservicio, @oculto, @impoconsumo, @imprimir, @estado,
               @faltaseriales, @tipo, @idregistro, @fechaenviocomanda, @comandaenviada,
               @descripunidad, @idvendedor, @costo, @idbodega, @lote, @ipc,
               @imp_ibua, @imp_icui
           WHERE NOT EXISTS(SELECT ID FROM Facturas2 WHERE ID = @ID)";
                    dataAdapter.SelectCommand.CommandText = sqlUpsert;
                    // The parameter collection of the reused command receives this row's values.
                    SqlParameterCollection parms = dataAdapter.SelectCommand.Parameters;
                    
                    // Agregar parámetros
                    parms.AddWithValue("@ID", id);
                    // Numero is passed as the reader returned it, so an empty cell becomes NULL in
                    // the line's Numero column.
                    parms.AddWithValue("@Numero", dtFacturas2.Rows[i]["Numero"]);
                    parms.AddWithValue("@IdReferencia", dtFacturas2.Rows[i]["IdReferencia"]);
                    parms.AddWithValue("@Descripcion", dtFacturas2.Rows[i]["Descripcion"]);
                    // Cantidad, Valor, Descuento and IVA use decimal.Parse directly, so an empty
                    // or non-numeric cell in any of them throws and rolls back the whole detail
                    // import.
                    parms.AddWithValue("@Cantidad", decimal.Parse(dtFacturas2.Rows[i]["Cantidad"].ToString()));
                    parms.AddWithValue("@Valor", decimal.Parse(dtFacturas2.Rows[i]["Valor"].ToString()));
                    parms.AddWithValue("@Descuento", decimal.Parse(dtFacturas2.Rows[i]["Descuento"].ToString()));
                    parms.AddWithValue("@IVA", decimal.Parse(dtFacturas2.Rows[i]["IVA"].ToString()));
                    // bool.Parse accepts only True or False in any letter case; any other text,
                    // including an empty cell, aborts the import.
                    parms.AddWithValue("@Anulado", bool.Parse(dtFacturas2.Rows[i]["Anulado"].ToString()));
                    parms.AddWithValue("@remision", dtFacturas2.Rows[i]["remision"]);
                    parms.AddWithValue("@pedido", dtFacturas2.Rows[i]["pedido"]);
                    parms.AddWithValue("@idfuente", dtFacturas2.Rows[i]["idfuente"]);
                    parms.AddWithValue("@numordenservicio", dtFacturas2.Rows[i]["numordenservicio"]);
                    parms.AddWithValue("@oculto", ConvertToBoolean(dtFacturas2.Rows[i]["oculto"]));
                    parms.AddWithValue("@impoconsumo", ConvertToDecimal(dtFacturas2.Rows[i]["impoconsumo"]));
                    parms.AddWithValue("@imprimir", ConvertToBoolean(dtFacturas2.Rows[i]["imprimir"]));
                    parms.AddWithValue("@estado", dtFacturas2.Rows[i]["estado"]);
                    parms.AddWithValue("@faltaseriales", ConvertToBoolean(dtFacturas2.Rows[i]["faltaseriales"]));
                    parms.AddWithValue("@tipo", dtFacturas2.Rows[i]["tipo"]);
                    parms.AddWithValue("@idregistro", dtFacturas2.Rows[i]["idregistro"]);
                    // fechaenviocomanda uses the p. m. and a. m. aware parser, and a value it
                    // cannot read is stored as NULL.
                    parms.AddWithValue("@fechaenviocomanda", ParseFechaExcel(dtFacturas2.Rows[i]["fechaenviocomanda"], "fechaenviocomanda") ?? (object)DBNull.Value);
                    parms.AddWithValue("@comandaenviada", ConvertToBoolean(dtFacturas2.Rows[i]["comandaenviada"]));
                    parms.AddWithValue("@descripunidad", dtFacturas2.Rows[i]["descripunidad"]);
                    parms.AddWithValue("@idvendedor", dtFacturas2.Rows[i]["idvendedor"]);
                    parms.AddWithValue("@costo", ConvertToDecimal(dtFacturas2.Rows[i]["costo"]));
                    parms.AddWithValue("@idbodega", dtFacturas2.Rows[i]["idbodega"]);
                    parms.AddWithValue("@lote", dtFacturas2.Rows[i]["lote"]);
                    parms.AddWithValue("@ipc", ConvertToDecimal(dtFacturas2.Rows[i]["ipc"]));
                    parms.AddWithValue("@imp_ibua", ConvertToDecimal(dtFacturas2.Rows[i]["imp_ibua"]));
                    parms.AddWithValue("@imp_icui", ConvertToDecimal(dtFacturas2.Rows[i]["imp_icui"]));
                    
                    // One round trip per line runs the update and then the conditional insert.
                    dataAdapter.SelectCommand.ExecuteNonQuery();
                    // The parameters are cleared so the next line's AddWithValue calls do not add
                    // a second parameter with the same name.
                    dataAdapter.SelectCommand.Parameters.Clear();
                }

                // All detail lines are committed together, only after every non-blank row has
                // succeeded.
                tran.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // Rolling back undoes every line written so far; the rollback is skipped when the
                // failure came before the transaction began.
                if (tran != null) tran.Rollback(); 
                throw new Exception(string.Format("Error al importar detalles de facturas: {0}", ex.Message), ex);
            }
            finally
            {
                // Cleanup matches the header import: the connection is closed if it is open, then
                // the connection, adapter, table and data-access object are disposed.
                if (conn.State == ConnectionState.Open) conn.Close();
                conn.Dispose();
                dataAdapter.Dispose();
                dtFacturas2.Dispose();
                obj.Dispose();
            }
        }
    }
}
