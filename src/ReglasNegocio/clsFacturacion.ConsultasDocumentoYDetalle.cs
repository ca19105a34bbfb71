/*
 * Reads invoice, ticket and order documents and their lines from SQL Server and returns them as
 * DataTables. Most methods create a clsAccesoDatos, run one parameterized query through
 * EjecutarQry and dispose the accessor in finally. The overloads that take a SqlDataAdapter
 * instead reuse the caller's SelectCommand: they overwrite its CommandText and clear its
 * parameters after the fill, so the next query starts with none. SeleccionarDetalleAnular builds
 * its own connection from a chosen configuration file. The four consecutive methods step through
 * the Facturas1 rows of one IdConsecutivo ordered by fechacreacion, and every method rewraps
 * failures in a new Exception.
 */
using System;
using System.Data;
using SELRAZO.AccesoDatos;

namespace SELRAZO.ReglasNegocio
{
    partial class clsFacturacion
    {
        #region SeleccionarFacturas
        /// <summary>
        /// Lists Ticket3 rows that are not annulled and not yet invoiced, newest Fecha first,
        /// together with the customer's Nombres. The INNER JOIN on Clientes drops any ticket whose
        /// nit has no matching idcliente. ISNULL lets a NULL facturado count as not invoiced. The
        /// placa column comes back under the name IdMesa.
        /// </summary>
        public static DataTable SeleccionarPedidosRappi()
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                // The interpolated verbatim string has no holes, so the SQL text is sent exactly
                // as written, with no parameters.
                dt = accesoDatos.EjecutarQry($@"
                SELECT f1.Numero, f1.Fecha, f1.placa AS IdMesa, f1.Nit, c.Nombres, f1.total AS Total
                FROM Ticket3 f1
                INNER JOIN Clientes c ON f1.nit = c.idcliente
                WHERE f1.anulado = 0 AND ISNULL(f1.facturado, 0) = 0
                ORDER BY f1.Fecha DESC");
                return dt;
            }
            catch (Exception ex)
            {
                // Rewraps the failure as a plain Exception that holds the caught message and the
                // caught exception's InnerException, not the caught exception itself. Every method
                // below repeats this pattern.
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                // Runs whether the query succeeds or throws, so the accessor is released on both
                // paths.
                accesoDatos.Dispose();
                dt.Dispose();

            }
        }

        /// <summary>
        /// Returns the numbers of open Ticket1 tickets (anulado 0 and facturado 0) on tables that
        /// controlmesasusuarios assigns to the current user, limited to tickets created on an
        /// earlier calendar day than today. Here facturado must equal 0, so a row with a NULL
        /// facturado does not match, unlike the ISNULL test in SeleccionarPedidosRappi.
        /// </summary>
        public static DataTable SeleccionarTicketBloqueadas()
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                // Environment.UserName is the account name of the running process. It must match
                // the stored usuarioequipo value for any row to come back.
                String user = System.Environment.UserName;

                // Both sides go through CONVERT(date, ...), so the time of day is ignored. A
                // ticket created late yesterday qualifies, and one created a minute ago today does
                // not.
                dt = accesoDatos.EjecutarQry(string.Format(@"select f.Numero from controlmesasusuarios cm  
                                                                inner join Ticket1 f on f.placa=cm.idmesa 
                                                                where f.anulado=0 and f.facturado=0 and cm.usuarioequipo=@idusuario 
                                                                and CONVERT(date, f.fechacreacion) < CONVERT(date, @fecha) "),
                        new System.Data.SqlClient.SqlParameter("idusuario", user),
                        new System.Data.SqlClient.SqlParameter("fecha", DateTime.Now));
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos.Dispose();
                dt.Dispose();

            }
        }

        /// <summary>
        /// Reads fechacreacion of the Facturas1 row with the given numero through the caller's
        /// adapter. The query runs on the connection, and any transaction, that the adapter's
        /// SelectCommand already holds, so SelectCommand must be non-null. The caller's previous
        /// CommandText is overwritten and is not restored.
        /// </summary>
        public static DateTime SeleccionarFechaCreacion(String paranumero,
                                                                System.Data.SqlClient.SqlDataAdapter sqladapt){
            DataTable dt = new DataTable();
            try{
                sqladapt.SelectCommand.CommandText = string.Format(@"select fechacreacion
                                                             from Facturas1
                                                             where numero=@numero");
                // AddWithValue infers the parameter type from the argument, so numero is sent as a
                // string value.
                sqladapt.SelectCommand.Parameters.AddWithValue("numero", paranumero);
                sqladapt.Fill(dt);
                // Clearing after Fill lets the same adapter take the next query's parameters. If
                // Fill throws, this line is skipped and the numero parameter stays on the shared
                // command.
                sqladapt.SelectCommand.Parameters.Clear();

                // A number with no invoice yields the current time instead of an error.
                if (dt.Rows.Count == 0)
                    return DateTime.Now;
                
                // The stored value is formatted and reparsed with the current culture. A NULL
                // fechacreacion becomes an empty string, DateTime.Parse throws a FormatException,
                // and the catch rewraps it.
                return DateTime.Parse(dt.Rows[0]["fechacreacion"].ToString());

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dt.Dispose();
            }
        }

        /// <summary>
        /// Returns the Facturas1 row for one number plus two lookups. color comes from a vehiculos
        /// row with the same placa. NotaCredito is the number of a Notas_CxC1 row whose factura
        /// equals this invoice. Each subquery yields NULL when nothing matches. When several rows
        /// match, TOP 1 without ORDER BY picks any one of them.
        /// </summary>
        public static DataTable Seleccionar(String Numero)
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                // The @numero placeholder is filled by the SqlParameter. string.Format with no
                // arguments and no braces leaves the text unchanged.
                dt = accesoDatos.EjecutarQry(string.Format(@"SELECT 
                                                        Facturas1.*, 
                                                        (SELECT TOP 1 color 
                                                         FROM vehiculos 
                                                         WHERE placa = Facturas1.placa) AS color,
                                                        (SELECT TOP 1 Numero 
                                                         FROM Notas_CxC1 
                                                         WHERE factura = Facturas1.Numero) AS NotaCredito
                                                    FROM 
                                                        Facturas1 
                                                    WHERE  
                                                        numero = @numero"),
                new System.Data.SqlClient.SqlParameter("numero", Numero)
                );
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos.Dispose();
                dt.Dispose();

            }
        }

        /// <summary>
        /// Same shape as Seleccionar, but for Ticket1: all ticket columns plus color looked up by
        /// placa, with no credit-note column.
        /// </summary>
        public static DataTable SeleccionarTicket(String Numero)
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                dt = accesoDatos.EjecutarQry(string.Format(@"SELECT 
                                                                Ticket1.*, 
                                                                (SELECT TOP 1 color 
                                                                 FROM vehiculos 
                                                                 WHERE placa = Ticket1.placa) AS color 
                                                            FROM 
                                                                Ticket1 
                                                            WHERE  
                                                                numero = @numero"),
                new System.Data.SqlClient.SqlParameter("numero", Numero)
                );
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos.Dispose();
                dt.Dispose();

            }
        }

        /// <summary>
        /// Same lookup against Ticket3. It returns the row and the color for its placa, and an
        /// unknown number gives an empty table.
        /// </summary>
        public static DataTable SeleccionarPedidoRappi(String Numero)
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                dt = accesoDatos.EjecutarQry(string.Format(@"SELECT 
                                                                Ticket3.*, 
                                                                (SELECT TOP 1 color 
                                                                 FROM vehiculos 
                                                                 WHERE placa = Ticket3.placa) AS color 
                                                            FROM 
                                                                Ticket3 
                                                            WHERE  
                                                                numero = @numero"),
                new System.Data.SqlClient.SqlParameter("numero", Numero)
                );
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos.Dispose();
                dt.Dispose();

            }
        }

        /// <summary>
        /// Returns the numbers of Facturas1 invoices that are not annulled, have espera 0, and have
        /// a fecha inside the inclusive day range from inicio to fin.
        /// </summary>
        public static DataTable SeleccionarFacturasTotalizar(DateTime inicio, DateTime fin)
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                // Both bounds are sent as yyyy-MM-dd strings and compared against fecha cast to
                // date, so times are dropped on both sides. Passing the same day as inicio and fin
                // returns every invoice of that whole day. Passing an inicio later than fin makes
                // BETWEEN match nothing.
                dt = accesoDatos.EjecutarQry(string.Format(@"SELECT numero 
                                                        FROM Facturas1 
                                                        WHERE anulado=0 
                                                        AND espera=0 
                                                        AND CONVERT(date, fecha) BETWEEN @inicio AND @fin"),
                    new System.Data.SqlClient.SqlParameter("inicio", inicio.ToString("yyyy-MM-dd")),
                    new System.Data.SqlClient.SqlParameter("fin", fin.ToString("yyyy-MM-dd"))
                    );
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Adapter-based variant that returns every Facturas1 column for one number, without the
        /// color or credit-note lookups. It runs on the caller's connection and, after a successful
        /// fill, leaves the adapter with no parameters.
        /// </summary>
        public static DataTable Seleccionar(String Numero, System.Data.SqlClient.SqlDataAdapter sqlAdapt)
        {
            DataTable dt = new DataTable();
            try
            {
                String query = string.Format(@"select * from Facturas1 
                                                             where  numero=@numero");
                // This replaces whatever command text the caller's adapter held before.
                sqlAdapt.SelectCommand.CommandText = query;
                sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", Numero);
                sqlAdapt.Fill(dt);
                sqlAdapt.SelectCommand.Parameters.Clear();
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dt.Dispose();

            }
        }

        /// <summary>
        /// Ticket1 counterpart of the adapter-based Seleccionar, with the same overwrite-then-clear
        /// handling of the shared command.
        /// </summary>
        public static DataTable SeleccionarTicket(String Numero, System.Data.SqlClient.SqlDataAdapter sqlAdapt)
        {
            DataTable dt = new DataTable();
            try
            {
                String query = string.Format(@"select * from Ticket1 
                                                             where  numero=@numero");
                sqlAdapt.SelectCommand.CommandText = query;
                sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", Numero);
                sqlAdapt.Fill(dt);
                sqlAdapt.SelectCommand.Parameters.Clear();
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dt.Dispose();

            }
        }

        #region ConsecutivoDocumentosPuntodeventa
        /// <summary>
        /// Returns the earliest-created Facturas1 row of a consecutive series. This is the starting
        /// point for stepping through the series with the Siguiente and Anterior methods. An empty
        /// table means the series has no invoices.
        /// </summary>
        public static DataTable SeleccionarPrimerRegistroConsecutivo(Int32 IdConsecutivo)
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                // The Int32 is written into the SQL text as its decimal digits instead of going
                // through a parameter.
                dt = accesoDatos.EjecutarQry(string.Format($@"SELECT TOP 1 * 
                                                                FROM Facturas1 
                                                                WHERE IdConsecutivo = {IdConsecutivo}
                                                                ORDER BY fechacreacion"));
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos.Dispose();
                dt.Dispose();

            }
        }

        /// <summary>
        /// Steps forward through a series. It first finds the fechacreacion of the given number
        /// within the series, then returns the series row with the nearest later fechacreacion.
        /// Example: for rows A, B and C created in that order, passing B returns C and passing C
        /// returns an empty table. A number that is not in the series makes the subquery NULL, the
        /// comparison is never true, and the result is empty.
        /// </summary>
        public static DataTable SeleccionarSiguienteRegistroConsecutivo(string Numero, Int32 IdConsecutivo)
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                // The comparison is strict, so rows whose fechacreacion equals the current row's
                // are returned by neither the forward step nor the backward step. Ascending order
                // with TOP 1 picks the nearest later row, not the last one.
                dt = accesoDatos.EjecutarQry(string.Format(@"SELECT TOP 1 * 
                                                                FROM Facturas1 
                                                                WHERE fechacreacion > (
                                                                    SELECT TOP 1 fechacreacion 
                                                                    FROM Facturas1 
                                                                    WHERE numero = @numero AND IdConsecutivo = @idconsecutivo
                                                                )
                                                                AND IdConsecutivo = @idconsecutivo
                                                                ORDER BY fechacreacion"),
                                                    new System.Data.SqlClient.SqlParameter("idconsecutivo", IdConsecutivo),
                                                    new System.Data.SqlClient.SqlParameter("numero", Numero)
                    );
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Mirror of the forward step. It returns the series row with the latest fechacreacion that
        /// is earlier than the given number's. With A, B and C, passing B gives A and passing A
        /// gives an empty table.
        /// </summary>
        public static DataTable SeleccionarAnteriorRegistroConsecutivo(String Numero, Int32 IdConsecutivo)
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                // Descending order with TOP 1 picks the immediate predecessor rather than the
                // first row of the series.
                dt = accesoDatos.EjecutarQry(string.Format(@"SELECT TOP 1 * 
                                                                FROM Facturas1 
                                                                WHERE IdConsecutivo = @idconsecutivo
                                                                AND fechacreacion < (
                                                                    SELECT TOP 1 fechacreacion 
                                                                    FROM Facturas1 
                                                                    WHERE numero = @numero AND IdConsecutivo = @idconsecutivo
                                                                )
                                                                ORDER BY fechacreacion DESC"),
                        new System.Data.SqlClient.SqlParameter("idconsecutivo", IdConsecutivo),
                        new System.Data.SqlClient.SqlParameter("numero", Numero)

                    );
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos.Dispose();
                dt.Dispose();

            }
        }

        /// <summary>
        /// Returns the latest-created row of the series, the end point for navigation. The table is
        /// empty when the series has no invoices.
        /// </summary>
        public static DataTable SeleccionarUltimoRegistroConsecutivo(Int32 IdConsecutivo)
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                dt = accesoDatos.EjecutarQry(string.Format($@"SELECT TOP 1 * 
                                                                FROM Facturas1 
                                                                WHERE IdConsecutivo = {IdConsecutivo}
                                                                ORDER BY fechacreacion DESC"));
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos.Dispose();
                dt.Dispose();

            }
        }
        #endregion

        #region POS
        /// <summary>
        /// Returns a reduced set of Facturas2 line columns for one invoice: number, reference,
        /// description, quantity, value and discount. There is no ORDER BY, so the row order is not
        /// fixed.
        /// </summary>
        public static DataTable SeleccionarDetallePosDia(String Numero)
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                dt = accesoDatos.EjecutarQry(String.Format(@"select Numero, IdReferencia, Descripcion, Cantidad, Valor, Descuento from Facturas2 where numero=@numero"),
                    new System.Data.SqlClient.SqlParameter("numero", Numero));
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Returns the Facturas2 lines of one invoice with lot, tax, status and kitchen-order
        /// columns. ISNULL turns a NULL imp_icui, imp_ibua, ipc or costo into 0 and a NULL
        /// idvendedor into an empty string. It also renames the two imp_ columns to icui and ibua,
        /// so callers read those names and never see DBNull in these columns.
        /// </summary>
        public static DataTable SeleccionarDetalle(String Numero)
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                dt = accesoDatos.EjecutarQry(String.Format(@"SELECT ID, Numero, IdReferencia, Descripcion, lote, Cantidad, Valor, IVA, 
                                                               impoconsumo, ISNULL(imp_icui, 0) AS icui, ISNULL(imp_ibua, 0) AS ibua, 
                                                               ISNULL(ipc, 0) AS ipc, Descuento, Anulado, 
                                                               remision, pedido, idfuente, numordenservicio, 
                                                               oculto, imprimir, estado, faltaseriales, tipo, idregistro, comandaenviada, 
                                                               fechaenviocomanda, descripunidad, ISNULL(idvendedor, '') AS idvendedor, 
                                                               ISNULL(costo, 0) AS costo, idbodega
                                                        FROM Facturas2 
                                                        WHERE numero = @numero"),
                    new System.Data.SqlClient.SqlParameter("numero", Numero));

                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Returns the single Facturas2 line that matches both the invoice number and the line ID.
        /// ID is passed as a string parameter, so the server does the conversion. An unmatched pair
        /// gives an empty table.
        /// </summary>
        public static DataTable SeleccionarDetalle(String Numero, String ID)
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                dt = accesoDatos.EjecutarQry(String.Format(@"select * from Facturas2 where numero=@numero and ID=@id"),
                    new System.Data.SqlClient.SqlParameter("numero", Numero),
                    new System.Data.SqlClient.SqlParameter("id", ID));
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos.Dispose();
                dt.Dispose();
            }
        }
        #endregion

        #region Anulando Factura

        /// <summary>
        /// Loads the Facturas2 lines of an invoice for annulment on a connection it builds itself,
        /// then sets a DevuelveInventario flag to true on every line. It does not use
        /// clsAccesoDatos, so it opens, closes and disposes its own SqlConnection.
        /// </summary>
        public static DataTable SeleccionarDetalleAnular(String Numero,String bd_Admin)
        {
            System.Data.SqlClient.SqlConnection sqlCnn = new System.Data.SqlClient.SqlConnection();
            System.Data.SqlClient.SqlDataAdapter dataAdap = new System.Data.SqlClient.SqlDataAdapter();
            DataTable dt = new DataTable();

            try
            {
                // Configurar conexión basada en si bd_Admin tiene valor o no
                try
                {
                    // A non-empty bd_Admin is taken as the path of an executable's configuration
                    // file, and its globalConexion string replaces the running application's own.
                    // If the file or the entry is absent, the lookup throws and the catch below
                    // reports the path.
                    if (!string.IsNullOrEmpty(bd_Admin))
                    {
                        // Usar la configuración específica para administración
                        System.Configuration.ExeConfigurationFileMap Map = new System.Configuration.ExeConfigurationFileMap();
                        Map.ExeConfigFilename = bd_Admin;
                        System.Configuration.Configuration Config = System.Configuration.ConfigurationManager.OpenMappedExeConfiguration(Map, System.Configuration.ConfigurationUserLevel.None);
                        String connectionString = Config.ConnectionStrings.ConnectionStrings["globalConexion"].ConnectionString;
                        sqlCnn.ConnectionString = connectionString;
                    }
                    else
                    {
                        // Usar la configuración por defecto
                        sqlCnn.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                    }
                }
                catch (Exception ex)
                {
                    // Puts the path into the message and attaches the original as inner. The outer
                    // catch then rewraps again, keeping this message and passing on this wrapper's
                    // inner, which is the original exception.
                    throw new Exception($"Error al configurar la conexión desde {bd_Admin}: {ex.Message}", ex);
                }

                // Abrir la conexión
                sqlCnn.Open();

                // Configurar comando SQL
                dataAdap.SelectCommand = new System.Data.SqlClient.SqlCommand();
                // The command is bound to the connection opened just above. Fill leaves an already
                // open connection open, which is why the finally block closes it.
                dataAdap.SelectCommand.Connection = sqlCnn;
                // Vendedor is looked up per line by idvendedor and falls back to an empty string
                // when no seller row matches.
                dataAdap.SelectCommand.CommandText = string.Format(@"SELECT *, 
                                                                        ISNULL((SELECT TOP 1 Nombres FROM Vendedores WHERE idvendedor = Facturas2.idvendedor), '') AS Vendedor
                                                                        FROM Facturas2 
                                                                        WHERE numero = @numero");
                
                dataAdap.SelectCommand.Parameters.AddWithValue("numero", Numero);
                dataAdap.Fill(dt);

                // The column is added only when the query did not already return one with that
                // name, so a stored DevuelveInventario column is reused. Either way, every row is
                // then set to true, overwriting any stored value.
                if (!dt.Columns.Contains("DevuelveInventario")) dt.Columns.Add("DevuelveInventario", typeof(Boolean));
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    dt.Rows[i]["DevuelveInventario"] = true;
                }

                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                // Runs on every path, including when configuration or Open failed. In that case
                // Close is applied to a connection that was never opened and has no effect.
                dataAdap.Dispose();
                sqlCnn.Close();
                sqlCnn.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Returns invoice lines in the same column layout as the ticket detail queries. ID comes
        /// back as an empty string instead of the stored line ID. SubTotal is a constant 0 that the
        /// caller must compute. NULL taxes, costo and idvendedor are replaced by 0 or an empty
        /// string.
        /// </summary>
        public static DataTable SeleccionarDetalleFactura(String Numero)
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                dt = accesoDatos.EjecutarQry(String.Format(@"select '' as ID, 
                       Numero, 
                       IdReferencia, 
                       Descripcion, 
                       Cantidad, 
                       Valor, 
                       Descuento, 
                       IVA,  
                       impoconsumo, 
                       ISNULL(imp_icui, 0) as icui, 
                       ISNULL(imp_ibua, 0) as ibua,  
                       ISNULL(ipc, 0) as ipc, 
                       0 as SubTotal, 
                       oculto, 
                       imprimir, 
                       estado, 
                       tipo, 
                       idregistro, 
                       comandaenviada, 
                       fechaenviocomanda, 
                       ISNULL(idvendedor, '') as idvendedor, 
                       ISNULL(costo, 0) as costo, 
                       idbodega
                from Facturas2 
                where numero=@numero 
                order by ID asc"),
                    new System.Data.SqlClient.SqlParameter("numero", Numero));

                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos.Dispose();
                dt.Dispose();
            }
        }
        #endregion

        #region Rappi
        /// <summary>
        /// Runs two statements in one batch against Ticket4. The first sets fechaenviocomanda to
        /// NULL on every line of the given number, and the second selects those lines. Each call
        /// therefore clears the send timestamp, and the returned fechaenviocomanda column is NULL
        /// on every row. An unknown number updates nothing and returns an empty table.
        /// </summary>
        public static DataTable SeleccionarDetalleRappi(String Numero)
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                // The CASE returns oculto as text: 0 and 1 become 'False' and 'True', and any
                // other value becomes its own text. A NULL oculto matches no WHEN, is cast as NULL
                // and stays NULL. This also moves oculto ahead of impoconsumo in the column order.
                String query = $@"
            UPDATE Ticket4 
            SET fechaenviocomanda = @fechaenvio
            WHERE numero = @numero;

            SELECT 
                ID, 
                Numero, 
                IdReferencia, 
                Descripcion, 
                Cantidad, 
                Valor, 
                Descuento, 
                IVA, 
                ISNULL(imp_icui, 0) AS icui, 
                ISNULL(imp_ibua, 0) AS ibua,  
                ISNULL(ipc, 0) AS ipc, 
                0 AS SubTotal,
                CASE 
                    WHEN oculto = 0 THEN 'False'  
                    WHEN oculto = 1 THEN 'True' 
                    ELSE CAST(oculto AS VARCHAR)
                END AS oculto,
                impoconsumo, 
                imprimir, 
                estado, 
                tipo, 
                idregistro, 
                comandaenviada, 
                fechaenviocomanda, 
                ISNULL(idvendedor, '') AS idvendedor, 
                ISNULL(costo, 0) AS costo, 
                idbodega
            FROM Ticket4 
            WHERE numero = @numero 
            ORDER BY ID ASC";
                // @fechaenvio is fixed to DBNull.Value, and that is what makes the UPDATE clear
                // the column.
                dt = accesoDatos.EjecutarQry(query,
                                             new System.Data.SqlClient.SqlParameter("@fechaenvio", DBNull.Value),
                                             new System.Data.SqlClient.SqlParameter("@numero", Numero));
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos.Dispose();
                dt.Dispose();
            }
        }
        #endregion

        #region TicketPuntodeventa

        /// <summary>
        /// Returns the lines of one Ticket2 ticket ordered by ID. It uses the same columns and
        /// defaults as SeleccionarDetalleFactura but keeps the real line ID.
        /// </summary>
        public static DataTable SeleccionarDetallePOS(String Numero)
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                String query = $@"SELECT 
                                        ID, 
                                        Numero, 
                                        IdReferencia, 
                                        Descripcion, 
                                        Cantidad, 
                                        Valor, 
                                        Descuento, 
                                        IVA, 
                                        impoconsumo, 
                                        ISNULL(imp_icui, 0) AS icui, 
                                        ISNULL(imp_ibua, 0) AS ibua,  
                                        ISNULL(ipc, 0) AS ipc,  
                                        0 AS SubTotal, 
                                        oculto, 
                                        imprimir, 
                                        estado, 
                                        tipo, 
                                        idregistro, 
                                        comandaenviada, 
                                        fechaenviocomanda, 
                                        ISNULL(idvendedor, '') AS idvendedor, 
                                        ISNULL(costo, 0) AS costo, 
                                        idbodega
                                    FROM 
                                        Ticket2 
                                    WHERE 
                                        numero = @numero 
                                    ORDER BY 
                                        ID ASC";

                // Usas la consulta SQL y el parámetro @numero
                System.Data.SqlClient.SqlParameter[] parametros = new System.Data.SqlClient.SqlParameter[]
                {
            new System.Data.SqlClient.SqlParameter("@numero", Numero)
                };

                dt = accesoDatos.EjecutarQry(query, parametros);
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos.Dispose();
                dt.Dispose();
            }
        }

        //SELECCIONAR DETALLE SI MANEJA LOTE
        public static DataTable SeleccionarDetallePOSLote(String Numero)
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                // Lot-aware variant of SeleccionarDetallePOS: the same Ticket2 lines, order and
                // defaults, with the lote column inserted after Descripcion.
                dt = accesoDatos.EjecutarQry(String.Format(@"SELECT 
                                                                ID, 
                                                                Numero, 
                                                                IdReferencia, 
                                                                Descripcion, 
                                                                lote, 
                                                                Cantidad, 
                                                                Valor, 
                                                                Descuento, 
                                                                IVA, 
                                                                impoconsumo, 
                                                                ISNULL(imp_icui, 0) AS icui, 
                                                                ISNULL(imp_ibua, 0) AS ibua, 
                                                                ISNULL(ipc, 0) AS ipc, 
                                                                0 AS SubTotal, 
                                                                oculto, 
                                                                imprimir, 
                                                                estado, 
                                                                tipo, 
                                                                idregistro, 
                                                                comandaenviada, 
                                                                fechaenviocomanda, 
                                                                ISNULL(idvendedor, '') AS idvendedor, 
                                                                ISNULL(costo, 0) AS costo, 
                                                                idbodega
                                                            FROM 
                                                                Ticket2 
                                                            WHERE 
                                                                numero = @numero 
                                                            ORDER BY 
                                                                ID ASC"),
                    new System.Data.SqlClient.SqlParameter("numero", Numero));
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// TOP 0 makes the query return no rows, only the column layout, so the result is an empty
        /// table whose schema a caller can fill. The numero value therefore has no effect on the
        /// output. tipo is cast to bit, so it arrives as a boolean column, and lote is placed last.
        /// </summary>
        public static DataTable SeleccionarDetalleTicketConfigurar(String Numero)
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                String query = $@"
            SELECT TOP 0
                ID, 
                Numero, 
                IdReferencia, 
                Descripcion, 
                Cantidad, 
                Valor, 
                Descuento, 
                IVA, 
                impoconsumo, 
                ISNULL(imp_icui, 0) AS icui, 
                ISNULL(imp_ibua, 0) AS ibua, 
                ISNULL(ipc, 0) AS ipc, 
                0 AS SubTotal, 
                oculto,  
                imprimir, 
                estado, 
                CAST(tipo AS bit) AS tipo,
                idregistro, 
                comandaenviada, 
                fechaenviocomanda, 
                ISNULL(idvendedor, '') AS idvendedor, 
                ISNULL(costo, 0) AS costo,   
                idbodega,
                lote
            FROM Ticket2 
            WHERE numero = @numero 
            ORDER BY ID ASC";

                System.Data.SqlClient.SqlParameter parametro = new System.Data.SqlClient.SqlParameter("@numero", Numero);
                dt = accesoDatos.EjecutarQry(query, new System.Data.SqlClient.SqlParameter[] { parametro });
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Also uses TOP 0, so only the schema comes back. Here lote sits after Descripcion, ipc
        /// comes before icui and ibua, and tipo keeps its stored type instead of being cast to bit.
        /// </summary>
        public static DataTable SeleccionarDetalleTicketConfigurarLote(String Numero)
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                dt = accesoDatos.EjecutarQry(String.Format(@"SELECT TOP 0
                                                                    ID, 
                                                                    Numero, 
                                                                    IdReferencia, 
                                                                    Descripcion, 
                                                                    lote, 
                                                                    Cantidad, 
                                                                    Valor, 
                                                                    Descuento, 
                                                                    IVA, 
                                                                    impoconsumo, 
                                                                    ISNULL(ipc, 0) AS ipc, 
                                                                    ISNULL(imp_icui, 0) AS icui, 
                                                                    ISNULL(imp_ibua, 0) AS ibua, 
                                                                    0 AS SubTotal, 
                                                                    oculto,  
                                                                    imprimir, 
                                                                    estado, 
                                                                    tipo, 
                                                                    idregistro, 
                                                                    comandaenviada, 
                                                                    fechaenviocomanda, 
                                                                    ISNULL(idvendedor, '') AS idvendedor, 
                                                                    ISNULL(costo, 0) AS costo, 
                                                                    idbodega
                                                                FROM 
                                                                    Ticket2 
                                                                WHERE 
                                                                    numero = @numero 
                                                                ORDER BY 
                                                                    ID ASC"),
                    new System.Data.SqlClient.SqlParameter("numero", Numero));
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos.Dispose();
                dt.Dispose();
            }
        }
        #endregion 

        #region TicketPuntodeventaSQLServer
        /// <summary>
        /// Returns a summary of one Ticket1 ticket under lower-case column names. placa is returned
        /// as idmesa, mesa is the modelo of a vehiculos row with that placa, and mesero is the
        /// Nombres of the seller in the vendedor column. Either lookup yields NULL when no row
        /// matches.
        /// </summary>
        public static DataTable SeleccionarTicketSQLServer(String Numero)
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                dt = accesoDatos.EjecutarQry(string.Format(@"SELECT 
                                                            numero AS numero, 
                                                            fecha AS fecha, 
                                                            placa AS idmesa,  
                                                            (SELECT TOP 1 modelo FROM vehiculos WHERE placa = Ticket1.placa) AS mesa, 
                                                            (SELECT TOP 1 v.nombres FROM vendedores v WHERE v.idvendedor = Ticket1.vendedor) AS mesero, 
                                                            facturado, 
                                                            anulado  
                                                        FROM Ticket1 
                                                        WHERE numero = @numero"),
                new System.Data.SqlClient.SqlParameter("numero", Numero)
                );
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Returns the Ticket2 lines of a ticket, ordered by ID, with a reduced set of columns
        /// under lower-case aliases, including the kitchen-order sent flag and send date.
        /// </summary>
        public static DataTable SeleccionarDetalleSQLServer(String Numero)
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                dt = accesoDatos.EjecutarQry(String.Format(@"select ID AS id, Numero AS numero, IdReferencia AS idreferencia, descripcion, Cantidad AS cantidad, estado , comandaenviada, fechaenviocomanda
                                                                from Ticket2 where numero=@numero order by ID asc"),
                    new System.Data.SqlClient.SqlParameter("numero", Numero));
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Returns the facturascaracteristicas rows of one number. Each row carries idreferencia
        /// and idregistro alongside its caracteristica text.
        /// </summary>
        public static DataTable SeleccionarDetalleCaracteristicasSQLServer(String Numero)
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                dt = accesoDatos.EjecutarQry(String.Format(@"select numero, idreferencia, idregistro, caracteristica
                                                                from facturascaracteristicas where numero=@numero "),
                    new System.Data.SqlClient.SqlParameter("numero", Numero));
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Returns the facturasreferenciasimprimir rows of one number, giving the printer name in
        /// nombreimpresora for each referenced line.
        /// </summary>
        public static DataTable SeleccionarDetalleReferenciasImprimirSQLServer(String Numero)
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                dt = accesoDatos.EjecutarQry(String.Format(@"select id,  numero,  idreferencia, descripcion,  tipo, idregistro, nombreimpresora
                                                                from facturasreferenciasimprimir where numero=@numero "),
                    new System.Data.SqlClient.SqlParameter("numero", Numero));
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Returns each distinct printer that still has lines of this ticket to print. A
        /// facturasreferenciasimprimir row counts only if its Ticket2 line, matched on numero, id
        /// and idreferencia, has comandaenviada 0 or NULL, and the Ticket1 header does not have
        /// rescatada equal to 1, with NULL treated as 0. GROUP BY collapses the lines to one row
        /// per printer. Once every line is sent, or the ticket is flagged rescatada, the result is
        /// empty.
        /// </summary>
        public static DataTable SeleccionarImpresorasComanda(String Numero)
        {
            clsAccesoDatos accesoDatos = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                dt = accesoDatos.EjecutarQry(String.Format(@"select  fr.nombreimpresora  
                                                                from facturasreferenciasimprimir  fr
                                                                inner join Ticket2 f2 on fr.numero=f2.numero and fr.id=f2.id and fr.idreferencia=f2.idreferencia
                                                                inner join Ticket1 f1 on f1.numero=f2.numero
                                                                where fr.numero=@numero  and ISNULL(f2.comandaenviada,0)=0 and ISNULL(f1.rescatada,0) <> 1
                                                                group by fr.nombreimpresora"),
                    new System.Data.SqlClient.SqlParameter("numero", Numero));
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                accesoDatos.Dispose();
                dt.Dispose();
            }
        }
            #endregion 

            #endregion

        }
    }
