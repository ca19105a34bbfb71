/*
 * Loads customers from a spreadsheet into the Clientes table, and lists or checks orders (Ticket1,
 * Ticket3) and invoices (Facturas1) with single SELECT queries. ImportarClientes reads the sheet
 * through General.leerExcelDataReader and runs one insert-or-update command per row inside a
 * single transaction. It converts cells with ConvertToInt, ConvertToDecimalClientes and
 * ParseFechaExcelClientes. Most query methods create their own clsAccesoDatos, run one query
 * through EjecutarQry and dispose the object in finally, while PedidoFacturado borrows the
 * caller's adapter and its connection instead. The status checks return true when a matching row
 * exists, except FacturaAnulada, which reads the Anulado value of the first row.
 */
using SELRAZO.AccesoDatos;
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Configuration;
using RawPrint;
using System.Drawing.Printing;

namespace SELRAZO.ReglasNegocio
{
    internal partial class clsFacturacion
    {
        /// <summary>
        /// Returns true when the transaction commits and false when the sheet has no rows. On any
        /// failure it rolls back and throws, so a file is saved in full or not at all.
        /// </summary>
        public static bool ImportarClientes(string RutaArchivoExcel)
        {
            clsAccesoDatos ObjAcceso = new clsAccesoDatos();
            SqlConnection Conexion = new SqlConnection();
            SqlDataAdapter sqlAdapt = new SqlDataAdapter();
            // Transaccion stays null until BeginTransaction succeeds, and the catch relies on this
            // through ?. so that a failure while reading the file or opening the connection has
            // nothing to roll back.
            SqlTransaction Transaccion = null;
            DataTable dt = new DataTable();

            try
            {
                // Leer Excel
                dt = General.leerExcelDataReader(RutaArchivoExcel);

                // The sheet is read before the connection opens, so an unreadable file fails
                // without touching the database.
                Conexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                Conexion.Open();
                Transaccion = Conexion.BeginTransaction();

                // An empty sheet returns false after the transaction has begun. Nothing has been
                // written, and the finally block closes the connection without a commit.
                if (dt.Rows.Count == 0) return false;

                // One command, bound to this connection and transaction, is reused for every row,
                // and only its text and parameters change.
                sqlAdapt.SelectCommand = new SqlCommand("", Conexion, Transaccion);

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // The sheet must have an IdCliente column, or the indexer throws and the
                    // import rolls back. A DBNull cell becomes an empty string through ToString,
                    // so blank keys reach the skip below.
                    string idCliente = dt.Rows[i]["IdCliente"]?.ToString()?.Trim() ?? "";
                    
                    // Rows without a customer id are skipped without error, so trailing empty
                    // spreadsheet rows do not stop the import.
                    if (string.IsNullOrEmpty(idCliente))
                        continue;

                    // Verificar si el cliente ya existe
                    string sqlUpsert = @"
            IF EXISTS (SELECT 1 FROM Clientes WHERE IdCliente = @IdCliente)
                UPDATE Clientes SET
                    Nombres = @Nombres,
                    Telefono = @Telefono,
                    Direccion = @Direccion,
                    Celular = @Celular,
                    Email = @Email,
                    Estado = @Estado,
                    FechaNacimiento = @FechaNacimiento,
                    IdCiudad = @IdCiudad,
                    IdDepartamento = @IdDepartamento,
                    IdTipoTercero = @IdTipoTercero,
                    IdActividadEconomica = @IdActividadEconomica,
                    CxC = @CxC,
                    Contacto = @Contacto,
                    ListaPrecio = @ListaPrecio,
                    Nombre1 = @Nombre1,
                    Nombre2 = @Nombre2,
                    Apellido1 = @Apellido1,
                    Apellido2 = @Apellido2,
                    DV = @DV,
                    retefuente = @retefuente,
                    vendedor = @vendedor,
                    cupo = @cupo,
                    diascredito = @diascredito,
                    tipo = @tipo,
                    autoretenedor = @autoretenedor,
                    conductor = @conductor,
                    fechainicio = @fechainicio,
                    fechalicencia = @fechalicencia,
                    fecharetiro = @fecharetiro,
                    tratamientodatos = @tratamientodatos,
                    usuariositio = @usuariositio,
                    clavesitio = @clavesitio,
                    nombrereporte = @nombrereporte,
                    fechacreacion = @fechacreacion,
                    grupo = @grupo,
                    codigolectura = @codigolectura,
                    numerointerno = @numerointerno,
                    idproveedor = @idproveedor,
                    idpais = @idpais,
                    nombrecomercial = @nombrecomercial,
                    tipopersona = @tipopersona,
                    Obligaciones = @Obligaciones,
                    transmitidos_siigo = @transmitidos_siigo
                WHERE IdCliente = @IdCliente
            ELSE
                INSERT INTO Clientes (IdCliente, Nombres, Telefono, Direccion, Celular, Email, Estado, FechaNacimiento, 
                    IdCiudad, IdDepartamento, IdTipoTercero, IdActividadEconomica, CxC, Contacto, ListaPrecio, 
                    Nombre1, Nombre2, Apellido1, Apellido2, DV, retefuente, vendedor, cupo, diascredito, tipo, 
                    autoretenedor, conductor, fechainicio, fechalicencia, fecharetiro, tratamientodatos, usuariositio, 
                    clavesitio, nombrereporte, fechacreacion, grupo, codigolectura, numerointerno, idproveedor, idpais, 
                    nombrecomercial, tipopersona, Obligaciones, transmitidos_siigo)
                VALUES (@IdCliente, @Nombres, @Telefono, @Direccion, @Celular, @Email, @Estado, @FechaNacimiento, 
                    @IdCiudad, @IdDepartamento, @IdTipoTercero, @IdActividadEconomica, @CxC, @Contacto, @ListaPrecio, 
                    @Nombre1, @Nombre2, @Apellido1, @Apellido2, @DV, @retefuente, @vendedor, @cupo, @diascredito, @tipo, 
                    @autoretenedor, @conductor, @fechainicio, @fechalicencia, @fecharetiro, @tratamientodatos, @usuariositio, 
                    @clavesitio, @nombrereporte, @fechacreacion, @grupo, @codigolectura, @numerointerno, @idproveedor, @idpais, 
                    @nombrecomercial, @tipopersona, @Obligaciones, @transmitidos_siigo)";

                    // The IF EXISTS batch updates the customer whose IdCliente matches and inserts
                    // it otherwise. If the file repeats an IdCliente, the later row overwrites the
                    // earlier one inside the same transaction.
                    sqlAdapt.SelectCommand.CommandText = sqlUpsert;
                    SqlParameterCollection parms = sqlAdapt.SelectCommand.Parameters;
                    // Parameters are cleared before each row is filled, because the reused command
                    // still holds every name added for the previous row.
                    parms.Clear();

                    DataRow row = dt.Rows[i];

                    // Campos obligatorios
                    parms.AddWithValue("@IdCliente", idCliente);
                    // Nombres is always sent as text. ToString on a DBNull cell yields an empty
                    // string, so a blank name is stored as an empty string rather than NULL.
                    parms.AddWithValue("@Nombres", row["Nombres"]?.ToString() ?? "");

                    // Campos opcionales
                    parms.AddWithValue("@Telefono", row["Telefono"]?.ToString() ?? (object)DBNull.Value);
                    // These text columns follow the same rule. A blank cell arrives as DBNull,
                    // whose ToString is empty, so the DBNull fallback is reached only when the
                    // indexer yields null.
                    parms.AddWithValue("@Direccion", row["Direccion"]?.ToString() ?? (object)DBNull.Value);
                    parms.AddWithValue("@Celular", row["Celular"]?.ToString() ?? (object)DBNull.Value);
                    parms.AddWithValue("@Email", row["Email"]?.ToString() ?? (object)DBNull.Value);
                    // Estado is true only when the cell's text is exactly "1". Values such as
                    // "True", "SI", " 1" or a blank cell store false. retefuente, autoretenedor,
                    // conductor, tratamientodatos and transmitidos_siigo use the same test.
                    parms.AddWithValue("@Estado", row["Estado"] != null && row["Estado"].ToString() == "1");
                    // A date that is blank or cannot be read becomes NULL instead of failing the
                    // row.
                    parms.AddWithValue("@FechaNacimiento", ParseFechaExcelClientes(row["FechaNacimiento"], "FechaNacimiento") ?? (object)DBNull.Value);
                    parms.AddWithValue("@IdCiudad", row["IdCiudad"]?.ToString() ?? (object)DBNull.Value);
                    parms.AddWithValue("@IdDepartamento", row["IdDepartamento"]?.ToString() ?? (object)DBNull.Value);
                    parms.AddWithValue("@IdTipoTercero", row["IdTipoTercero"]?.ToString() ?? (object)DBNull.Value);
                    parms.AddWithValue("@IdActividadEconomica", row["IdActividadEconomica"]?.ToString() ?? (object)DBNull.Value);
                    parms.AddWithValue("@CxC", row["CxC"]?.ToString() ?? (object)DBNull.Value);
                    parms.AddWithValue("@Contacto", row["Contacto"]?.ToString() ?? (object)DBNull.Value);
                    // ListaPrecio, diascredito and tipopersona go through ConvertToInt, so a blank
                    // or non-numeric cell stores 0 rather than NULL.
                    parms.AddWithValue("@ListaPrecio", ConvertToInt(row["ListaPrecio"]));
                    parms.AddWithValue("@Nombre1", row["Nombre1"]?.ToString() ?? (object)DBNull.Value);
                    parms.AddWithValue("@Nombre2", row["Nombre2"]?.ToString() ?? (object)DBNull.Value);
                    parms.AddWithValue("@Apellido1", row["Apellido1"]?.ToString() ?? (object)DBNull.Value);
                    parms.AddWithValue("@Apellido2", row["Apellido2"]?.ToString() ?? (object)DBNull.Value);
                    parms.AddWithValue("@DV", row["DV"]?.ToString() ?? (object)DBNull.Value);
                    parms.AddWithValue("@retefuente", row["retefuente"] != null && row["retefuente"].ToString() == "1");
                    parms.AddWithValue("@vendedor", row["vendedor"]?.ToString() ?? (object)DBNull.Value);
                    // cupo goes through ConvertToDecimalClientes. A blank cell gives 0, "1,5"
                    // gives 1.5, and values beyond ±999999999999.99 are clamped to that limit.
                    parms.AddWithValue("@cupo", ConvertToDecimalClientes(row["cupo"]));
                    parms.AddWithValue("@diascredito", ConvertToInt(row["diascredito"]));
                    parms.AddWithValue("@tipo", row["tipo"]?.ToString() ?? (object)DBNull.Value);
                    parms.AddWithValue("@autoretenedor", row["autoretenedor"] != null && row["autoretenedor"].ToString() == "1");
                    parms.AddWithValue("@conductor", row["conductor"] != null && row["conductor"].ToString() == "1");
                    parms.AddWithValue("@fechainicio", ParseFechaExcelClientes(row["fechainicio"], "fechainicio") ?? (object)DBNull.Value);
                    parms.AddWithValue("@fechalicencia", ParseFechaExcelClientes(row["fechalicencia"], "fechalicencia") ?? (object)DBNull.Value);
                    parms.AddWithValue("@fecharetiro", ParseFechaExcelClientes(row["fecharetiro"], "fecharetiro") ?? (object)DBNull.Value);
                    parms.AddWithValue("@tratamientodatos", row["tratamientodatos"] != null && row["tratamientodatos"].ToString() == "1");
                    parms.AddWithValue("@usuariositio", row["usuariositio"]?.ToString() ?? (object)DBNull.Value);
                    parms.AddWithValue("@clavesitio", row["clavesitio"]?.ToString() ?? (object)DBNull.Value);
                    parms.AddWithValue("@nombrereporte", row["nombrereporte"]?.ToString() ?? (object)DBNull.Value);
                    parms.AddWithValue("@fechacreacion", ParseFechaExcelClientes(row["fechacreacion"], "fechacreacion") ?? (object)DBNull.Value);
                    parms.AddWithValue("@grupo", row["grupo"]?.ToString() ?? (object)DBNull.Value);
                    parms.AddWithValue("@codigolectura", row["codigolectura"]?.ToString() ?? (object)DBNull.Value);
                    parms.AddWithValue("@numerointerno", row["numerointerno"]?.ToString() ?? (object)DBNull.Value);
                    parms.AddWithValue("@idproveedor", row["idproveedor"]?.ToString() ?? (object)DBNull.Value);
                    parms.AddWithValue("@idpais", row["idpais"]?.ToString() ?? (object)DBNull.Value);
                    parms.AddWithValue("@nombrecomercial", row["nombrecomercial"]?.ToString() ?? (object)DBNull.Value);
                    parms.AddWithValue("@tipopersona", ConvertToInt(row["tipopersona"]));
                    // A blank Obligaciones cell stores the default code R-99-PN instead of an
                    // empty value.
                    parms.AddWithValue("@Obligaciones", string.IsNullOrEmpty(row["Obligaciones"]?.ToString()) ? "R-99-PN" : row["Obligaciones"].ToString());
                    parms.AddWithValue("@transmitidos_siigo", row["transmitidos_siigo"] != null && row["transmitidos_siigo"].ToString() == "1");

                    // Any SQL error here, such as a value the column type rejects, lands in the
                    // catch and undoes every row already written.
                    sqlAdapt.SelectCommand.ExecuteNonQuery();
                }

                // Commit runs only after every row has executed.
                Transaccion.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // The rollback runs before the rethrow. The new exception keeps the original as
                // InnerException, so the cause of the failing row is preserved.
                Transaccion?.Rollback();
                throw new Exception($"Error al importar clientes: {ex.Message}", ex);
            }
            finally
            {
                // This block runs on success, on failure and on the early return. It closes the
                // connection only if it was opened.
                if (Conexion.State == ConnectionState.Open) Conexion.Close();
                Conexion.Dispose();
                sqlAdapt.Dispose();
                dt.Dispose();
                ObjAcceso.Dispose();
            }
        }

        /// <summary>
        /// Turns a cell into an int without throwing. Null, DBNull and blank text give 0. Whole
        /// numbers parse directly. Otherwise a decimal parse in the current culture is tried and
        /// the fraction is truncated toward zero, so where the dot is the decimal separator "12.7"
        /// gives 12 and "-3.9" gives -3. Any other text gives 0.
        /// </summary>
        private static int ConvertToInt(object value)
        {
            if (value == null || value == DBNull.Value || string.IsNullOrWhiteSpace(value.ToString()))
                return 0;

            if (int.TryParse(value.ToString(), out int result))
                return result;

            if (decimal.TryParse(value.ToString(), out decimal decResult))
                return (int)decResult;

            return 0;
        }

        /// <summary>
        /// Turns a cell into a decimal and never throws, because any failure in the block returns
        /// 0.
        /// </summary>
        private static decimal ConvertToDecimalClientes(object value)
        {
            try
            {
                if (value == null || value == DBNull.Value || string.IsNullOrWhiteSpace(value.ToString()))
                    return 0m;
                
                // Commas become dots, so "1,5" reads as 1.5. A value with both separators, such as
                // "1.234,50", becomes "1.234.50", fails to parse and yields 0.
                string cleanValue = value.ToString().Replace(",", ".");
                // Text longer than 20 characters returns decimal.MaxValue without parsing and
                // skips the limits below.
                if (cleanValue.Length > 20)
                    return decimal.MaxValue;
                    
                // The invariant culture with NumberStyles.Any also accepts a sign, parentheses for
                // negatives and exponent notation, so "1E3" gives 1000.
                if (decimal.TryParse(cleanValue, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out decimal result))
                {
                    // Results are clamped to ±999999999999.99. For example, "2500000000000" is
                    // returned as 999999999999.99.
                    if (result > 999999999999.99m)
                        return 999999999999.99m;
                    if (result < -999999999999.99m)
                        return -999999999999.99m;
                    return result;
                }
                
                return 0m;
            }
            catch
            {
                return 0m;
            }
        }        
      
        /// <summary>
        /// Returns invoice headers of one IdConsecutivo that match a WHERE fragment written by the
        /// caller, newest first. filtro must not be null, since Trim is called on it.
        /// </summary>
        public static DataTable SeleccionarFiltrado(string filtro, int IdConsecutivo)
        {
            clsAccesoDatos ObjAcceso = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {

                // An empty filter is replaced with a condition on the literal Numero '*NINGUNO*',
                // so the WHERE clause is never left empty.
                if (filtro.Trim() == "")
                    filtro = "numero='*NINGUNO*'";

                // Column names in the filter are rewritten, case-sensitively and in this order, to
                // the aliased columns of the query. For example, "Numero = '100' AND Cliente LIKE
                // 'A%'" becomes "f1.Numero = '100' AND C.Nombres LIKE 'A%'". A filter already
                // written with f1.Fecha is turned back into plain Fecha.
                filtro = filtro.Replace("Numero", "f1.Numero");
                filtro = filtro.Replace("Mes", "f1.Mes");
                filtro = filtro.Replace("Nit", "f1.Nit");
                filtro = filtro.Replace("Cliente", "C.Nombres");
                filtro = filtro.Replace("Vendedor", "f1.Vendedor");
                filtro = filtro.Replace("f1.Fecha", "Fecha");
                filtro = filtro.Replace("nombrecomercial", "C.nombrecomercial");

                // The filter text becomes the start of the WHERE clause, followed by AND and the
                // IdConsecutivo value. Sede comes from the first Sucursales row that matches the
                // invoice's Nit and idsede. The LEFT JOIN keeps invoices whose Nit has no
                // customer, and for those Cliente is NULL.
                dt = ObjAcceso.EjecutarQry("SELECT " +
                                                        "f1.Numero, " +
                                                        "f1.Mes, " +
                                                        "f1.Fecha, " +
                                                        "f1.Nit, " +
                                                        "C.Nombres AS Cliente, " +
                                                        "C.nombrecomercial, " +
                                                        "(SELECT TOP 1 s.Descripcion " +
                                                         "FROM Sucursales s " +
                                                         "WHERE s.idcliente = f1.Nit AND s.Codigo = f1.idsede) AS Sede, " +
                                                        "f1.Vendedor, " +
                                                        "IdBodega" +
                                                    @" FROM 
                                                        Facturas1 f1
                                                        LEFT JOIN Clientes C ON f1.Nit = C.IdCliente      
                                                    WHERE 
                                                        " + filtro + " AND IdConsecutivo = " + IdConsecutivo.ToString() + @"  
                                                    ORDER BY 
                                                        f1.Fecha DESC");

                return dt;
            }
            catch (Exception ex)
            {
                // The rethrown exception carries the original message and the original's own
                // InnerException, not the original exception itself. The other query methods below
                // rethrow the same way.
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                ObjAcceso.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Reports whether order Numero in Ticket1 is invoiced and not voided. It runs on the
        /// caller's adapter, whose SelectCommand must already have an open connection, plus the
        /// caller's transaction if one is in use. Its CommandText is left holding this query.
        /// </summary>
        public static bool PedidoFacturado(string Numero, SqlDataAdapter sqlAdapt)
        {
            DataTable dt = new DataTable();

            try
            {
                string Qry = string.Format(@"select Numero 
                                                             from Ticket1
                                                             where Numero=@numero  and ISNULL(facturado,0)=1  and anulado=0 ");

                sqlAdapt.SelectCommand.CommandText = Qry;
                // The parameter is added without clearing first, so the caller's command must not
                // already hold a "numero" parameter. It is removed again after Fill, but only when
                // Fill succeeds.
                sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", Numero);
                sqlAdapt.Fill(dt);
                sqlAdapt.SelectCommand.Parameters.Clear();


                if (dt.Rows.Count > 0)
                    return true;
                else
                    return false;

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
        /// True when Ticket1 has this order not yet invoiced, with facturado 0 or NULL, and not
        /// voided.
        /// </summary>
        public static bool FacturaEnEspera(string IdFactura)
        {
            clsAccesoDatos ObjAcceso = new clsAccesoDatos();
            DataTable dtResultado = new DataTable();

            try
            {
                dtResultado = ObjAcceso.EjecutarQry(string.Format(@"select Numero 
                                                             from Ticket1 
                                                             where Numero=@numero  and ISNULL(facturado,0)=0 and anulado=0"), new SqlParameter("numero", IdFactura));

                if (dtResultado.Rows.Count > 0)
                    return true;
                else
                    return false;

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                ObjAcceso.Dispose();
                dtResultado.Dispose();

            }
        }

        /// <summary>
        /// True when the Ticket3 order is marked facturado, where a NULL value counts as not
        /// invoiced. Voided orders are not excluded by this check.
        /// </summary>
        public static bool PedidoRappiFacturado(string IdFactura)
        {
            clsAccesoDatos ObjAcceso = new clsAccesoDatos();
            DataTable dtResultado = new DataTable();

            try
            {
                dtResultado = ObjAcceso.EjecutarQry(string.Format(@"select Numero 
                                                             from Ticket3 
                                                             where Numero=@numero  and ISNULL(facturado,0)=1 "), new SqlParameter("numero", IdFactura));


                if (dtResultado.Rows.Count > 0)
                    return true;
                else
                    return false;

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                ObjAcceso.Dispose();
                dtResultado.Dispose();

            }
        }

        /// <summary>
        /// True only when the Ticket3 order has anulado equal to 1. A NULL anulado does not match.
        /// </summary>
        public static bool PedidoRappiAnulado(string IdFactura)
        {
            clsAccesoDatos ObjAcceso = new clsAccesoDatos();
            DataTable dtResultado = new DataTable();

            try
            {
                dtResultado = ObjAcceso.EjecutarQry(string.Format(@"select Numero 
                                                             from Ticket3 
                                                             where Numero=@numero  and anulado=1 "), new SqlParameter("numero", IdFactura));


                if (dtResultado.Rows.Count > 0)
                    return true;
                else
                    return false;

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                ObjAcceso.Dispose();
                dtResultado.Dispose();

            }
        }

        /// <summary>
        /// True when the Facturas1 invoice is not voided, has recogerdinero set and has espera
        /// other than 1. Under SQL comparison rules a NULL espera fails espera &lt;&gt; 1, so such
        /// an invoice returns false.
        /// </summary>
        public static bool FacturaPendientePorLiberar(string IdFactura)
        {
            clsAccesoDatos ObjAcceso = new clsAccesoDatos();
            DataTable dtResultado = new DataTable();

            try
            {
                dtResultado = ObjAcceso.EjecutarQry(string.Format(@"select recogerdinero
                                                             from Facturas1 
                                                             where Numero=@numero  
                                                                and ISNULL(recogerdinero,0)='1' AND espera <> 1  and anulado=0 "), new SqlParameter("numero", IdFactura));

                if (dtResultado.Rows.Count > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                ObjAcceso.Dispose();
                dtResultado.Dispose();
            }
        }

        /// <summary>
        /// Reads Anulado of the invoice in Facturas1 and returns false when no row exists. Only the
        /// first row is examined, and its text must parse as "True" or "False". A NULL Anulado
        /// gives an empty string, so bool.Parse throws and the error is rethrown.
        /// </summary>
        public static bool FacturaAnulada(string IdFactura)
        {
            clsAccesoDatos ObjAcceso = new clsAccesoDatos();
            DataTable dtResultado = new DataTable();

            try
            {
                dtResultado = ObjAcceso.EjecutarQry(string.Format(@"select Anulado
                                                             from Facturas1
                                                             where Numero=@numero"), new SqlParameter("numero", IdFactura));


                if (dtResultado.Rows.Count > 0)
                {
                    if (bool.Parse(dtResultado.Rows[0]["Anulado"].ToString()))
                        return true;
                    else
                        return false;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                ObjAcceso.Dispose();
                dtResultado.Dispose();
            }
        }

        /// <summary>
        /// Performs the same check as the one-argument overload. When bd_Admin is given, the
        /// globalConexion string is taken from that configuration file instead of the application's
        /// own. The connection is opened and closed within the call.
        /// </summary>
        public static bool FacturaAnulada(string IdFactura, string bd_Admin)
        {
            DataTable dtResultado = new DataTable();
            SqlConnection Conexion = new SqlConnection();
            SqlDataAdapter sqlAdapt = new SqlDataAdapter();

            try
            {
                if (!string.IsNullOrEmpty(bd_Admin))
                {
                    // OpenMappedExeConfiguration loads the file at path bd_Admin. If that file has
                    // no globalConexion entry, the indexer returns null, the property access
                    // throws, and the error is wrapped below.
                    Conexion.ConnectionString = ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap { ExeConfigFilename = bd_Admin }, ConfigurationUserLevel.None).ConnectionStrings.ConnectionStrings["globalConexion"].ConnectionString;
                }
                else
                {
                    Conexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                }


                Conexion.Open();

                sqlAdapt.SelectCommand = new SqlCommand();
                sqlAdapt.SelectCommand.Connection = Conexion;
                sqlAdapt.SelectCommand.CommandText = string.Format(@"select Anulado
                                                             from Facturas1
                                                             where Numero=@numero");
                sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", IdFactura);

                sqlAdapt.Fill(dtResultado);
                sqlAdapt.SelectCommand.Parameters.Clear();

                if (dtResultado.Rows.Count > 0)
                {
                    if (bool.Parse(dtResultado.Rows[0]["Anulado"].ToString()))
                        return true;
                    else
                        return false;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                sqlAdapt.Dispose();
                // Close does nothing on a connection that never opened, so cleanup is the same on
                // every path.
                Conexion.Close();
                Conexion.Dispose();
                dtResultado.Dispose();
            }
        }

        /// <summary>
        /// Lists open Ticket1 orders of one order type that are not voided and have facturado 0,
        /// dated from pinicio to pfin, newest first.
        /// </summary>
        public static DataTable SeleccionarPedidos(string filtro, DateTime pinicio, DateTime pfin)
        {
            clsAccesoDatos ObjAcceso = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                // An order with a NULL tipopedido counts as CONSUMIR, while a null filtro is sent
                // as an empty string and matches only orders stored with an empty type. Dates are
                // compared without time, so both ends are inclusive: 1 to 3 March returns orders
                // of 1, 2 and 3 March at any hour. Orders with a NULL facturado do not match
                // facturado=0. The inner joins drop orders whose customer or seller is missing.
                // FormasPago and fechadespacho are empty, so the columns line up with those of
                // SeleccionarPedidosFacturados.
                dt = ObjAcceso.EjecutarQry(@"select f1.Numero, f1.Numero AS Pedido, f1.Fecha, f1.Nit, c.Nombres, c.Telefono, c.Direccion, f1.vendedor AS IdVendedor, v.nombres AS Vendedor, f1.placa AS IdMesa,  m.modelo AS Mesa, f1.IdCaja, f1.tipopedido AS Tipo, f1.total AS Total, f1.idformapago, '' AS FormasPago, '' AS fechadespacho
                                                                from Ticket1 f1 
                                                                inner join Clientes c on f1.nit=c.idcliente 
                                                                inner join Vendedores v on f1.vendedor=v.idvendedor 
                                                                left join Vehiculos m on f1.placa=m.placa 
                                                                where ISNULL(f1.tipopedido,'CONSUMIR')=@tipopedido and f1.anulado=0 and f1.facturado=0 
                                                                AND CAST(f1.fecha AS DATE)>=CAST(@inicio AS DATE)
                                                                AND CAST(f1.fecha AS DATE)<=CAST(@fin AS DATE)
                                                                order by f1.Fecha desc", 
                                                                new SqlParameter("tipopedido", (object)filtro ?? ""),
                                                                new SqlParameter("inicio", pinicio),
                                                                 new SqlParameter("fin", pfin));
                // Activo is added with no value in any row, and the caller fills it.
                dt.Columns.Add("Activo", typeof(bool));
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                ObjAcceso.Dispose();
                dt.Dispose();
            }
        }
        
        /// <summary>
        /// Lists Facturas1 invoices that are neither voided nor waiting, by Numero descending. Both
        /// date bounds are DateTime.Now, so only invoices dated on the current day are returned.
        /// </summary>
        public static DataTable SeleccionarPedidosFacturados()
        {
            clsAccesoDatos ObjAcceso = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                // The inner join with FormasPago yields one row per payment entry. An invoice paid
                // by two means therefore appears twice, and an invoice with no FormasPago row is
                // left out. Pedido shows the invoice's numeroticket, and FormasPago shows the
                // description of that entry's payment means.
                dt = ObjAcceso.EjecutarQry(@"SELECT 
                                                            f1.Numero,  
                                                            numeroticket AS Pedido, 
                                                            f1.Fecha, 
                                                            f1.Nit, 
                                                            c.Nombres, 
                                                            c.Telefono, 
                                                            c.Direccion,  
                                                            f1.vendedor AS IdVendedor, 
                                                            v.nombres AS Vendedor,  
                                                            f1.placa AS IdMesa, 
                                                            m.modelo AS Mesa, 
                                                            f1.IdCaja,  
                                                            f1.tipopedido AS Tipo, 
                                                            f1.total AS Total, 
                                                            '' AS idformapago, 
                                                            (SELECT TOP 1 mp.Descripcion 
                                                             FROM MediosPago mp 
                                                             WHERE mp.codigo = fp.mediopago) AS FormasPago, 
                                                            f1.fechadespacho
                                                        FROM 
                                                            Facturas1 f1 
                                                            INNER JOIN FormasPago fp ON f1.Numero = fp.Numero
                                                            INNER JOIN Clientes c ON f1.nit = c.idcliente 
                                                            INNER JOIN Vendedores v ON f1.vendedor = v.idvendedor 
                                                            LEFT JOIN Vehiculos m ON f1.placa = m.placa 
                                                        WHERE  
                                                            f1.espera = 0 
                                                            AND f1.anulado = 0  
                                                            AND CAST(f1.fecha AS DATE) >= CAST(@inicio AS DATE) 
                                                            AND CAST(f1.fecha AS DATE) <= CAST(@fin AS DATE)
                                                        ORDER BY 
                                                            f1.Numero DESC", new SqlParameter("inicio", DateTime.Now),
                                                                            new SqlParameter("fin", DateTime.Now));
                // As in SeleccionarPedidos, Activo starts empty for the caller to fill.
                dt.Columns.Add("Activo", typeof(bool));
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                ObjAcceso.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Lists unbilled, non-voided Ticket1 orders of one IdCaja within the date range, newest
        /// first. Unlike SeleccionarPedidos, a NULL facturado counts as not billed here.
        /// </summary>
        public static DataTable SeleccionarFacturasEnEspera(DateTime pinicio, DateTime pfin, string pidcaja)
        {
            clsAccesoDatos ObjAcceso = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                // UPPER on both sides makes the Nit match ignore letter case. No Activo column is
                // added to this result.
                dt = ObjAcceso.EjecutarQry(@"select f1.Numero, f1.Fecha, f1.Nit, c.Nombres, 
                                                    f1.placa AS IdMesa, f1.IdCaja, f1.total AS Total 
                                                    from Ticket1 f1 
                                                    inner join Clientes c on UPPER(f1.nit)=UPPER(c.idcliente)   
                                                    where f1.anulado=0 
                                                    and ISNULL(f1.facturado,0)=0 
                                                    AND f1.IdCaja=@idcaja
                                                    AND CONVERT(date, f1.fecha) >= CONVERT(date, @inicio)
                                                    AND CONVERT(date, f1.fecha) <= CONVERT(date, @fin) 
                                                    order by f1.Fecha desc",
                                                    new SqlParameter("inicio", pinicio),
                                                    new SqlParameter("fin", pfin),
                                                    new SqlParameter("idcaja", pidcaja));

                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                ObjAcceso.Dispose();
                dt.Dispose();
            }
        }
    }
}
