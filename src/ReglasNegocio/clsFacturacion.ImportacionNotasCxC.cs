/*
 * Reads a spreadsheet into a DataTable and writes each row into one of two tables: Notas_CxC1,
 * keyed by Numero, or Notas_CxC2, keyed by ID. Each row is either updated or inserted. Both
 * methods follow the same path: read the file, open a connection from the "globalConexion"
 * setting, start a transaction, run one parameterized two-statement batch per row, then commit.
 * Rows with a blank key are skipped, and numeric, boolean and date cells go through the class's
 * conversion helpers before binding. Any failure rolls back every row of that file and rethrows a
 * wrapped exception, while an empty sheet returns false. The two methods share no state, and each
 * call owns its own connection and transaction.
 */
using SELRAZO.AccesoDatos;
using System;
using System.Data;
using System.Data.SqlClient;

namespace SELRAZO.ReglasNegocio
{
    internal partial class clsFacturacion
    {
        /// <summary>
        /// Importa encabezados de notas de crédito CxC (Notas_CxC1) desde un archivo Excel usando UPSERT.
        /// </summary>
        /// <param name="RutaArchivoExcel">Ruta completa del archivo Excel</param>
        /// <returns>True si la importación fue exitosa, False si el archivo no tiene filas</returns>
        public static bool ImportarNotasCxC1(string RutaArchivoExcel)
        {
            clsAccesoDatos objConexion = new clsAccesoDatos();
            // The connection is created without a connection string so it can be declared outside
            // the try. That way the finally block can still close and dispose it when reading the
            // file fails before it is opened.
            SqlConnection conn = new SqlConnection();
            // The adapter only holds its SelectCommand. Rows are written with ExecuteNonQuery, and
            // Fill is never called.
            SqlDataAdapter cmd = new SqlDataAdapter();
            // Starts as null so the catch block can tell whether the failure came before or after
            // the transaction began. Only a started transaction is rolled back.
            SqlTransaction objTransaction = null;
            DataTable dtExcel = new DataTable();

            // Everything from reading the file to the commit sits inside this try. Errors from the
            // Excel reader, the configuration lookup, opening the connection or any row all reach
            // the same catch.
            try
            {
                // Leer el archivo Excel
                dtExcel = General.leerExcelDataReader(RutaArchivoExcel);

                // If no connection string named "globalConexion" exists, the indexer returns null
                // and reading ConnectionString throws. That happens before BeginTransaction, so
                // the catch only wraps the error.
                conn.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                conn.Open();
                // One transaction covers the whole file. For a sheet of 50 rows where row 37
                // fails, rows 1 to 36 are undone as well, so the table is left as it was before
                // the call.
                objTransaction = conn.BeginTransaction();

                // Checked after the connection and transaction are open. Returning false here runs
                // no statement, and the finally block still closes and disposes the connection.
                if (dtExcel.Rows.Count == 0)
                {
                    return false;
                }

                // The command must carry the transaction, because SqlClient refuses to execute a
                // command on a connection with a pending local transaction unless the command's
                // Transaction is that transaction.
                cmd.SelectCommand = new SqlCommand("", conn, objTransaction);

                // Consulta UPSERT compatible con SQL Server 2008
                const string strSQL = @"
            UPDATE Notas_CxC1 SET
                Mes = @Mes,
                Nit = @Nit,
                Fecha = @Fecha,
                Anulado = @Anulado,
                CuentaContable = @CuentaContable,
                ConceptoContable = @ConceptoContable,
                IdCentroCosto = @IdCentroCosto,
                IdConsecutivo = @IdConsecutivo,
                cuenta = @cuenta,
                idimpuesto = @idimpuesto,
                reteiva = @reteiva,
                reteica = @reteica,
                porcretefuente = @porcretefuente,
                retefuente = @retefuente,
                totaliva = @totaliva,
                total = @total,
                tipoempresa = @tipoempresa,
                tipoproveedor = @tipoproveedor,
                calculareteiva = @calculareteiva,
                otrasretenciones = @otrasretenciones,
                idbodega = @idbodega,
                valorindustriacomercio = @valorindustriacomercio,
                subtotal = @subtotal,
                Factura = @Factura,
                Observaciones = @Observaciones,
                Vencimiento = @Vencimiento,
                IdCaja = @IdCaja,
                IdUsuario = @IdUsuario,
                FechaCreacion = @FechaCreacion,
                aplicafactura = @aplicafactura,
                valorfactura = @valorfactura,
                valornota = @valornota,
                saldofactura = @saldofactura,
                numerofe = @numerofe,
                xmloriginal = @xmloriginal,
                xmlfirmado = @xmlfirmado,
                cufe = @cufe,
                transmitidodian = @transmitidodian,
                totalimpoconsumo = @totalimpoconsumo,
                baseproductos = @baseproductos,
                baseservicios = @baseservicios,
                idimpuestoservicios = @idimpuestoservicios,
                retefuenteservicios = @retefuenteservicios,
                porcretefuenteservicios = @porcretefuenteservicios,
                baseflete = @baseflete,
                idimpuestoflete = @idimpuestoflete,
                retefuenteflete = @retefuenteflete,
                porcretefuenteflete = @porcretefuenteflete,
                porcivaflete = @porcivaflete,
                valorflete = @valorflete,
                valordescuento = @valordescuento,
                calcularetecree = @calcularetecree,
                porcretecree = @porcretecree,
                retecree = @retecree,
                tiponota = @tiponota,
                numerocajaapertura = @numerocajaapertura,
                porcpropina = @porcpropina,
                valorpropina = @valorpropina,
                totalipc = @totalipc,
                total_ibua = @total_ibua,
                total_icui = @total_icui
            WHERE Numero = @Numero;

            INSERT INTO Notas_CxC1 (Numero, Mes, Nit, Fecha, Anulado, CuentaContable, ConceptoContable,
                IdCentroCosto, IdConsecutivo, cuenta, idimpuesto, reteiva, reteica, porcretefuente,
                retefuente, totaliva, total, tipoempresa, tipoproveedor, calculareteiva, otrasretenciones,
                idbodega, valorindustriacomercio, subtotal, Factura, Observaciones, Vencimiento, IdCaja,
                IdUsuario, FechaCreacion, aplicafactura, valorfactura, valornota, saldofactura, numerofe,
                xmloriginal, xmlfirmado, cufe, transmitidodian, totalimpoconsumo, baseproductos,
                baseservicios, idimpuestoservicios, retefuenteservicios, porcretefuenteservicios,
                baseflete, idimpuestoflete, retefuenteflete, porcretefuenteflete, porcivaflete,
                valorflete, valordescuento, calcularetecree, porcretecree, retecree, tiponota,
                numerocajaapertura, porcpropina, valorpropina, totalipc, total_ibua, total_icui)
            SELECT @Numero, @Mes, @Nit, @Fecha, @Anulado, @CuentaContable, @ConceptoContable,
                @IdCentroCosto, @IdConsecutivo, @cuenta, @idimpuesto, @reteiva, @reteica, @porcretefuente,
                @retefuente, @totaliva, @total, @tipoempresa, @tipoproveedor, @calculareteiva, @otrasretenciones,
                @idbodega, @valorindustriacomercio, @subtotal, @Factura, @Observaciones, @Vencimiento, @IdCaja,
                @IdUsuario, @FechaCreacion, @aplicafactura, @valorfactura, @valornota, @saldofactura, @numerofe,
                @xmloriginal, @xmlfirmado, @cufe, @transmitidodian, @totalimpoconsumo, @baseproductos,
                @baseservicios, @idimpuestoservicios, @retefuenteservicios, @porcretefuenteservicios,
                @baseflete, @idimpuestoflete, @retefuenteflete, @porcretefuenteflete, @porcivaflete,
                @valorflete, @valordescuento, @calcularetecree, @porcretecree, @retecree, @tiponota,
                @numerocajaapertura, @porcpropina, @valorpropina, @totalipc, @total_ibua, @total_icui
            WHERE NOT EXISTS(SELECT Numero FROM Notas_CxC1 WHERE Numero = @Numero)";

                // The batch is an update followed by an insert guarded by NOT EXISTS. When Numero
                // already exists, the UPDATE changes that row and the INSERT selects nothing; when
                // it does not, the UPDATE touches zero rows and the INSERT adds it. Importing the
                // same sheet twice therefore updates the same rows instead of duplicating them.
                // The text is set once, and only the parameters change per row.
                cmd.SelectCommand.CommandText = strSQL;

                // Agregar parámetros
                var parameters = cmd.SelectCommand.Parameters;

                // Each iteration binds one spreadsheet row, runs the batch and clears the
                // parameters, so at execution time the collection holds exactly one row's values.
                for (int i = 0; i < dtExcel.Rows.Count; i++)
                {
                    // Looking up a column name the sheet does not have throws ArgumentException. A
                    // file missing any column listed below therefore fails on the first non-blank
                    // row, and the whole import rolls back.
                    string numeroNota = dtExcel.Rows[i]["Numero"].ToString();
                    // A DBNull cell converts to an empty string, so empty cells and
                    // whitespace-only keys are both skipped without reaching the database.
                    if (numeroNota.Trim() == "") continue;

                    parameters.AddWithValue("@Numero", numeroNota);
                    parameters.AddWithValue("@Mes", dtExcel.Rows[i]["Mes"]);
                    parameters.AddWithValue("@Nit", dtExcel.Rows[i]["Nit"]);
                    // The cast to object lets ?? combine the helper's result with DBNull.Value, so
                    // a null from ParseFechaExcel is sent as SQL NULL. The second argument is the
                    // column name.
                    parameters.AddWithValue("@Fecha", ParseFechaExcel(dtExcel.Rows[i]["Fecha"], "Fecha") ?? (object)DBNull.Value);
                    // Flag columns go through ConvertToBoolean and amount or rate columns through
                    // ConvertToDecimal. Because AddWithValue infers the SQL type from the value's
                    // runtime type, these helpers decide how each of those values is typed in the
                    // batch.
                    parameters.AddWithValue("@Anulado", ConvertToBoolean(dtExcel.Rows[i]["Anulado"]));
                    // Cells not passed through a helper are bound as read from the sheet. Their
                    // runtime type sets the parameter's SQL type, and a DBNull cell is sent as
                    // NULL.
                    parameters.AddWithValue("@CuentaContable", dtExcel.Rows[i]["CuentaContable"]);
                    parameters.AddWithValue("@ConceptoContable", dtExcel.Rows[i]["ConceptoContable"]);
                    parameters.AddWithValue("@IdCentroCosto", dtExcel.Rows[i]["IdCentroCosto"]);
                    parameters.AddWithValue("@IdConsecutivo", dtExcel.Rows[i]["IdConsecutivo"]);
                    parameters.AddWithValue("@cuenta", dtExcel.Rows[i]["cuenta"]);
                    parameters.AddWithValue("@idimpuesto", dtExcel.Rows[i]["idimpuesto"]);
                    parameters.AddWithValue("@reteiva", ConvertToDecimal(dtExcel.Rows[i]["reteiva"]));
                    parameters.AddWithValue("@reteica", ConvertToDecimal(dtExcel.Rows[i]["reteica"]));
                    parameters.AddWithValue("@porcretefuente", ConvertToDecimal(dtExcel.Rows[i]["porcretefuente"]));
                    parameters.AddWithValue("@retefuente", ConvertToDecimal(dtExcel.Rows[i]["retefuente"]));
                    parameters.AddWithValue("@totaliva", ConvertToDecimal(dtExcel.Rows[i]["totaliva"]));
                    parameters.AddWithValue("@total", ConvertToDecimal(dtExcel.Rows[i]["total"]));
                    parameters.AddWithValue("@tipoempresa", dtExcel.Rows[i]["tipoempresa"]);
                    parameters.AddWithValue("@tipoproveedor", dtExcel.Rows[i]["tipoproveedor"]);
                    parameters.AddWithValue("@calculareteiva", ConvertToBoolean(dtExcel.Rows[i]["calculareteiva"]));
                    parameters.AddWithValue("@otrasretenciones", ConvertToDecimal(dtExcel.Rows[i]["otrasretenciones"]));
                    parameters.AddWithValue("@idbodega", dtExcel.Rows[i]["idbodega"]);
                    parameters.AddWithValue("@valorindustriacomercio", ConvertToDecimal(dtExcel.Rows[i]["valorindustriacomercio"]));
                    parameters.AddWithValue("@subtotal", ConvertToDecimal(dtExcel.Rows[i]["subtotal"]));
                    parameters.AddWithValue("@Factura", dtExcel.Rows[i]["Factura"]);
                    parameters.AddWithValue("@Observaciones", dtExcel.Rows[i]["Observaciones"]);
                    parameters.AddWithValue("@Vencimiento", ParseFechaExcel(dtExcel.Rows[i]["Vencimiento"], "Vencimiento") ?? (object)DBNull.Value);
                    parameters.AddWithValue("@IdCaja", dtExcel.Rows[i]["IdCaja"]);
                    parameters.AddWithValue("@IdUsuario", dtExcel.Rows[i]["IdUsuario"]);
                    parameters.AddWithValue("@FechaCreacion", ParseFechaExcel(dtExcel.Rows[i]["FechaCreacion"], "FechaCreacion") ?? (object)DBNull.Value);
                    parameters.AddWithValue("@aplicafactura", ConvertToBoolean(dtExcel.Rows[i]["aplicafactura"]));
                    parameters.AddWithValue("@valorfactura", ConvertToDecimal(dtExcel.Rows[i]["valorfactura"]));
                    parameters.AddWithValue("@valornota", ConvertToDecimal(dtExcel.Rows[i]["valornota"]));
                    parameters.AddWithValue("@saldofactura", ConvertToDecimal(dtExcel.Rows[i]["saldofactura"]));
                    parameters.AddWithValue("@numerofe", dtExcel.Rows[i]["numerofe"]);
                    parameters.AddWithValue("@xmloriginal", dtExcel.Rows[i]["xmloriginal"]);
                    parameters.AddWithValue("@xmlfirmado", dtExcel.Rows[i]["xmlfirmado"]);
                    parameters.AddWithValue("@cufe", dtExcel.Rows[i]["cufe"]);
                    parameters.AddWithValue("@transmitidodian", ConvertToBoolean(dtExcel.Rows[i]["transmitidodian"]));
                    parameters.AddWithValue("@totalimpoconsumo", ConvertToDecimal(dtExcel.Rows[i]["totalimpoconsumo"]));
                    parameters.AddWithValue("@baseproductos", ConvertToDecimal(dtExcel.Rows[i]["baseproductos"]));
                    parameters.AddWithValue("@baseservicios", ConvertToDecimal(dtExcel.Rows[i]["baseservicios"]));
                    parameters.AddWithValue("@idimpuestoservicios", dtExcel.Rows[i]["idimpuestoservicios"]);
                    parameters.AddWithValue("@retefuenteservicios", ConvertToDecimal(dtExcel.Rows[i]["retefuenteservicios"]));
                    parameters.AddWithValue("@porcretefuenteservicios", ConvertToDecimal(dtExcel.Rows[i]["porcretefuenteservicios"]));
                    parameters.AddWithValue("@baseflete", ConvertToDecimal(dtExcel.Rows[i]["baseflete"]));
                    parameters.AddWithValue("@idimpuestoflete", dtExcel.Rows[i]["idimpuestoflete"]);
                    parameters.AddWithValue("@retefuenteflete", ConvertToDecimal(dtExcel.Rows[i]["retefuenteflete"]));
                    parameters.AddWithValue("@porcretefuenteflete", ConvertToDecimal(dtExcel.Rows[i]["porcretefuenteflete"]));
                    parameters.AddWithValue("@porcivaflete", ConvertToDecimal(dtExcel.Rows[i]["porcivaflete"]));
                    parameters.AddWithValue("@valorflete", ConvertToDecimal(dtExcel.Rows[i]["valorflete"]));
                    parameters.AddWithValue("@valordescuento", ConvertToDecimal(dtExcel.Rows[i]["valordescuento"]));
                    parameters.AddWithValue("@calcularetecree", ConvertToBoolean(dtExcel.Rows[i]["calcularetecree"]));
                    parameters.AddWithValue("@porcretecree", ConvertToDecimal(dtExcel.Rows[i]["porcretecree"]));
                    parameters.AddWithValue("@retecree", ConvertToDecimal(dtExcel.Rows[i]["retecree"]));
                    parameters.AddWithValue("@tiponota", dtExcel.Rows[i]["tiponota"]);
                    parameters.AddWithValue("@numerocajaapertura", dtExcel.Rows[i]["numerocajaapertura"]);
                    parameters.AddWithValue("@porcpropina", ConvertToDecimal(dtExcel.Rows[i]["porcpropina"]));
                    parameters.AddWithValue("@valorpropina", ConvertToDecimal(dtExcel.Rows[i]["valorpropina"]));
                    parameters.AddWithValue("@totalipc", ConvertToDecimal(dtExcel.Rows[i]["totalipc"]));
                    parameters.AddWithValue("@total_ibua", ConvertToDecimal(dtExcel.Rows[i]["total_ibua"]));
                    parameters.AddWithValue("@total_icui", ConvertToDecimal(dtExcel.Rows[i]["total_icui"]));

                    // Runs both statements of the batch in one round trip, so each non-blank row
                    // is either updated or inserted.
                    cmd.SelectCommand.ExecuteNonQuery();
                    // Clearing is required because the next row adds all 62 parameters with the
                    // same names again. Without it the collection would hold two parameters called
                    // @Numero, and the next execution would fail.
                    cmd.SelectCommand.Parameters.Clear();
                }

                // Reached only when every non-blank row executed without error. A sheet whose rows
                // all have blank keys still commits and returns true, although nothing was
                // written.
                objTransaction.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // Rollback runs only when the transaction was started. Failures while reading the
                // file or opening the connection leave objTransaction null.
                if (objTransaction != null)
                    objTransaction.Rollback();
                // The original exception is kept as InnerException, and its message is repeated
                // after the prefix so a caller that shows only Message still sees the cause.
                throw new Exception($"Error al importar notas CxC: {ex.Message}", ex);
            }
            finally
            {
                // Close is called only when the connection reached the Open state. The Dispose
                // calls below run in every case, including the early return for an empty sheet.
                if (conn.State == ConnectionState.Open)
                    conn.Close();
                conn.Dispose();
                cmd.Dispose();
                // dtExcel is replaced by the reader's table inside the try, so this disposes
                // whichever table the variable holds at that moment: the reader's result or the
                // initial empty one.
                dtExcel.Dispose();
                objConexion.Dispose();
            }
        }

        /// <summary>
        /// Importa detalles/items de notas de crédito CxC (Notas_CxC2) desde un archivo Excel usando UPSERT.
        /// </summary>
        /// <param name="RutaArchivoExcel">Ruta completa del archivo Excel</param>
        /// <returns>True si la importación fue exitosa, False si el archivo no tiene filas</returns>
        public static bool ImportarNotasCxC2(string RutaArchivoExcel)
        {
            clsAccesoDatos objConexion = new clsAccesoDatos();
            SqlConnection conn = new SqlConnection();
            SqlDataAdapter cmd = new SqlDataAdapter();
            SqlTransaction objTransaction = null;
            DataTable dtExcel = new DataTable();

            // Same flow as ImportarNotasCxC1: read the sheet, open the connection, start one
            // transaction for the whole file, then write row by row.
            try
            {
                // Leer el archivo Excel
                dtExcel = General.leerExcelDataReader(RutaArchivoExcel);

                conn.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                conn.Open();
                objTransaction = conn.BeginTransaction();

                // As in the header import, an empty sheet returns false after the connection and
                // transaction are already open, with no statement executed.
                if (dtExcel.Rows.Count == 0)
                {
                    return false;
                }

                // Bound to the transaction for the same reason as in the header import, so every
                // row's batch runs inside it.
                cmd.SelectCommand = new SqlCommand("", conn, objTransaction);

                // Consulta UPSERT compatible con SQL Server 2008
                const string strSQL = @"
            UPDATE Notas_CxC2 SET
                Numero = @Numero,
                Factura = @Factura,
                Descripcion = @Descripcion,
                Valor = @Valor,
                Naturaleza = @Naturaleza,
                Anulado = @Anulado,
                CuentaContable = @CuentaContable,
                ConceptoContable = @ConceptoContable,
                IdCentroCosto = @IdCentroCosto,
                IdConceptoContable = @IdConceptoContable,
                IVA = @IVA,
                descuento = @descuento,
                base = @base,
                porcentaje = @porcentaje,
                ivaporcompra = @ivaporcompra,
                Documento = @Documento,
                impoconsumo = @impoconsumo,
                idreferencia = @idreferencia,
                cantidad = @cantidad,
                esproducto = @esproducto,
                idfuente = @idfuente,
                numerofuente = @numerofuente,
                costo = @costo,
                esflete = @esflete,
                lote = @lote,
                ipc = @ipc,
                imp_ibua = @imp_ibua,
                imp_icui = @imp_icui
            WHERE ID = @ID;

            INSERT INTO Notas_CxC2 (ID, Numero, Factura, Descripcion, Valor, Naturaleza,
                Anulado, CuentaContable, ConceptoContable, IdCentroCosto, IdConceptoContable,
                IVA, descuento, base, porcentaje, ivaporcompra, Documento, impoconsumo,
                idreferencia, cantidad, esproducto, idfuente, numerofuente, costo,
                esflete, lote, ipc, imp_ibua, imp_icui)
            SELECT @ID, @Numero, @Factura, @Descripcion, @Valor, @Naturaleza,
                @Anulado, @CuentaContable, @ConceptoContable, @IdCentroCosto, @IdConceptoContable,
                @IVA, @descuento, @base, @porcentaje, @ivaporcompra, @Documento, @impoconsumo,
                @idreferencia, @cantidad, @esproducto, @idfuente, @numerofuente, @costo,
                @esflete, @lote, @ipc, @imp_ibua, @imp_icui
            WHERE NOT EXISTS(SELECT ID FROM Notas_CxC2 WHERE ID = @ID)";

                // Here the row is matched on ID, not Numero. The UPDATE also rewrites Numero, so
                // changing that cell moves an existing detail row to another Numero. The INSERT
                // supplies ID explicitly, and only when no row with that ID exists.
                cmd.SelectCommand.CommandText = strSQL;

                // Agregar parámetros
                var parameters = cmd.SelectCommand.Parameters;

                for (int i = 0; i < dtExcel.Rows.Count; i++)
                {
                    // Each line's key comes from the ID column. A missing column throws here and
                    // aborts the import, while a blank cell skips only that line.
                    string idDetalle = dtExcel.Rows[i]["ID"].ToString();
                    if (idDetalle.Trim() == "") continue;

                    // ID is bound as the string taken from the cell, while every other column not
                    // passed through a helper keeps the type the reader gave it.
                    parameters.AddWithValue("@ID", idDetalle);
                    // Numero is passed as read, with no blank check, so a detail line with an
                    // empty Numero cell is still written.
                    parameters.AddWithValue("@Numero", dtExcel.Rows[i]["Numero"]);
                    parameters.AddWithValue("@Factura", dtExcel.Rows[i]["Factura"]);
                    parameters.AddWithValue("@Descripcion", dtExcel.Rows[i]["Descripcion"]);
                    // The value, tax, quantity and cost columns go through ConvertToDecimal. The
                    // four flag columns (Anulado, ivaporcompra, esproducto and esflete) go through
                    // ConvertToBoolean.
                    parameters.AddWithValue("@Valor", ConvertToDecimal(dtExcel.Rows[i]["Valor"]));
                    parameters.AddWithValue("@Naturaleza", dtExcel.Rows[i]["Naturaleza"]);
                    parameters.AddWithValue("@Anulado", ConvertToBoolean(dtExcel.Rows[i]["Anulado"]));
                    parameters.AddWithValue("@CuentaContable", dtExcel.Rows[i]["CuentaContable"]);
                    parameters.AddWithValue("@ConceptoContable", dtExcel.Rows[i]["ConceptoContable"]);
                    parameters.AddWithValue("@IdCentroCosto", dtExcel.Rows[i]["IdCentroCosto"]);
                    parameters.AddWithValue("@IdConceptoContable", dtExcel.Rows[i]["IdConceptoContable"]);
                    parameters.AddWithValue("@IVA", ConvertToDecimal(dtExcel.Rows[i]["IVA"]));
                    parameters.AddWithValue("@descuento", ConvertToDecimal(dtExcel.Rows[i]["descuento"]));
                    parameters.AddWithValue("@base", ConvertToDecimal(dtExcel.Rows[i]["base"]));
                    parameters.AddWithValue("@porcentaje", ConvertToDecimal(dtExcel.Rows[i]["porcentaje"]));
                    parameters.AddWithValue("@ivaporcompra", ConvertToBoolean(dtExcel.Rows[i]["ivaporcompra"]));
                    parameters.AddWithValue("@Documento", dtExcel.Rows[i]["Documento"]);
                    parameters.AddWithValue("@impoconsumo", ConvertToDecimal(dtExcel.Rows[i]["impoconsumo"]));
                    parameters.AddWithValue("@idreferencia", dtExcel.Rows[i]["idreferencia"]);
                    parameters.AddWithValue("@cantidad", ConvertToDecimal(dtExcel.Rows[i]["cantidad"]));
                    parameters.AddWithValue("@esproducto", ConvertToBoolean(dtExcel.Rows[i]["esproducto"]));
                    parameters.AddWithValue("@idfuente", dtExcel.Rows[i]["idfuente"]);
                    parameters.AddWithValue("@numerofuente", dtExcel.Rows[i]["numerofuente"]);
                    parameters.AddWithValue("@costo", ConvertToDecimal(dtExcel.Rows[i]["costo"]));
                    parameters.AddWithValue("@esflete", ConvertToBoolean(dtExcel.Rows[i]["esflete"]));
                    parameters.AddWithValue("@lote", dtExcel.Rows[i]["lote"]);
                    parameters.AddWithValue("@ipc", ConvertToDecimal(dtExcel.Rows[i]["ipc"]));
                    parameters.AddWithValue("@imp_ibua", ConvertToDecimal(dtExcel.Rows[i]["imp_ibua"]));
                    parameters.AddWithValue("@imp_icui", ConvertToDecimal(dtExcel.Rows[i]["imp_icui"]));

                    // For each ID, one of the two statements changes a row. Re-running the same
                    // file updates the existing lines in place.
                    cmd.SelectCommand.ExecuteNonQuery();
                    // Required for the same reason as in the header import, since the next line
                    // re-adds all 29 parameter names.
                    cmd.SelectCommand.Parameters.Clear();
                }

                // Commits all detail lines in one step. A failure on any line leaves none of this
                // file's lines written.
                objTransaction.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // Same guard as the header import: only a started transaction is rolled back.
                if (objTransaction != null)
                    objTransaction.Rollback();
                // Uses a different prefix from the header import, so the message tells which of
                // the two imports failed.
                throw new Exception($"Error al importar detalles de notas CxC: {ex.Message}", ex);
            }
            finally
            {
                // Cleanup mirrors the header import and also runs on the early false return.
                if (conn.State == ConnectionState.Open)
                    conn.Close();
                conn.Dispose();
                cmd.Dispose();
                dtExcel.Dispose();
                objConexion.Dispose();
            }
        }
    }
}
