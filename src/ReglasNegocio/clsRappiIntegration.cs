/*
 * Builds Rappi menu payloads from product rows in the SQL Server database and sends them through
 * clsRappiApi. SincronizarProductoConRappi sends one product whose fields and component table come
 * from the caller, while ActualizarMenuCompletoRappi reads every row with Rappi = 1 and Estado = 1
 * and sends them all in a single request. Both paths run in the same order: get a token with
 * GetToken2Async, read access_token, build a MenuRequest with the store id, add a PRODUCT item
 * with TOPPING children for active component rows, print and save the JSON, call UpdateMenuAsync,
 * then write the outcome to RappiSincronizacion. Each helper opens its own connection from the
 * "globalConexion" connection string, and most of them swallow their errors and return fallback
 * values. Exceptions in the main flow are caught at the top and stored as failed audit rows rather
 * than passed to the caller.
 */
using SELRAZO.ReglasNegocios;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using System.IO;
using ribiLicencia;

namespace SELRAZO.ReglasNegocio
{
    /// <summary>
    /// Holds no fields or shared state; the only coupling between calls is the database, the
    /// RappiLogs folder and the RappiSincronizacion table they all write to.
    /// </summary>
    public static class clsRappiIntegration
    {
        /// <summary>
        /// Sincroniza un producto con Rappi, actualizando su información en la plataforma
        /// </summary>
        public static async System.Threading.Tasks.Task SincronizarProductoConRappi(
            string idReferencia,
            string referencia,
            decimal precio,
            decimal costo,
            float iva,
            float impoconsumo,
            bool rappi,
            bool compuesto,
            DataTable dtComponentes)
        {
            // Everything below sits inside this try, so any exception from the token, database or
            // HTTP steps ends in RegistrarErrorRappi plus a console message, and the returned Task
            // still completes normally; a caller cannot tell success from failure except through
            // that table or the console.
            try
            {
                // Returns before any network or database work, so a product not flagged for Rappi
                // leaves no audit row at all.
                if (!rappi)
                    return; // Si no está marcado como disponible para Rappi, no hacemos nada

                // 1. Autenticarse con Rappi
                clsRappiApi rappiApi = new clsRappiApi();
                // The token call returns the raw response body as a string, which is parsed as
                // JSON just below rather than being used directly.
                string tokenResponse = await rappiApi.GetToken2Async();
                
                // Extraer el token de la respuesta
                dynamic tokenData = JsonConvert.DeserializeObject(tokenResponse);
                // Declared outside the try so it stays in scope after the extraction attempt.
                string token;
                
                // Any failure while reading access_token from the dynamic object is turned into an
                // exception whose message carries the whole raw response, and that message is what
                // the outer catch stores in the audit table.
                try
                {
                    // Primero intentamos obtener el token de forma estándar
                    token = tokenData.access_token.ToString();
                }
                catch
                {
                    // Si falla, mostramos la respuesta cruda para diagnóstico
                    throw new Exception($"No se pudo extraer el token de la respuesta: {tokenResponse}");
                }
                
                // Covers a response that has access_token present but empty, which the try above
                // would not reject.
                if (string.IsNullOrEmpty(token))
                {
                    // Thrown inside the outer try, so it becomes an Exitoso = 0 row like every
                    // other failure.
                    throw new Exception("No se pudo obtener el token de autenticación de Rappi");
                }
                
                // 2. Preparar los datos del producto para enviar a Rappi
                MenuRequest menuRequest = new MenuRequest
                {
                    StoreId = rappiApi.GetStoreId(),
                    Items = new List<MenuItem>()
                };
                
                // Obtener datos completos del producto de la base de datos
                string idGrupo = ObtenerIdGrupoProducto(idReferencia);
                // When the group lookup failed and idGrupo is empty, this still runs the query
                // with an empty id and normally gets the "General" fallback.
                string nombreGrupo = ObtenerNombreGrupo(idGrupo);
                
                // Validar y limitar longitud de cadenas según requerimientos de Rappi
                string nombreProducto = referencia;
                // Blank names and names under 3 characters are replaced by "Producto " plus the
                // id, and names over 40 are cut to their first 40 characters; for example, a
                // 45-character name loses its last 5 characters, while a 3-character name is kept
                // as it is.
                if (string.IsNullOrWhiteSpace(nombreProducto) || nombreProducto.Length < 3)
                {
                    nombreProducto = "Producto " + idReferencia;
                }
                else if (nombreProducto.Length > 40)
                {
                    // Substring(0, 40) is only reached when Length > 40, so it cannot go out of
                    // range.
                    nombreProducto = nombreProducto.Substring(0, 40);
                }
                
                // Because ObtenerNombreGrupo falls back to "General", this replacement only
                // applies to blank or very short names stored in Grupos; longer names are capped
                // at 30 characters.
                if (string.IsNullOrWhiteSpace(nombreGrupo) || nombreGrupo.Length < 3)
                {
                    nombreGrupo = "Categoría General";
                }
                else if (nombreGrupo.Length > 30)
                {
                    nombreGrupo = nombreGrupo.Substring(0, 30);
                }
                
                // Built from the already adjusted names, so, for instance, product "Hamburguesa"
                // in group "Comidas" yields "Hamburguesa - Comidas".
                string descripcionProducto = $"{nombreProducto} - {nombreGrupo}";
                if (descripcionProducto.Length < 3)
                {
                    descripcionProducto = "Producto de calidad";
                }
                
                // Mapear la categoría del grupo a una categoría válida en Rappi
                string idCategoriaRappi = MapearCategoriaRappi(idGrupo, nombreGrupo);
                
                // Obtener imagen del producto
                string imageUrl = ObtenerImagenProducto(idReferencia);
                
                // Crear elemento del menú principal
                MenuItem menuItem = new MenuItem
                {
                    Category = new Category
                    {
                        Id = idCategoriaRappi,
                        MaxQty = 0,
                        MinQty = 0,
                        Name = nombreGrupo,
                        SortingPosition = 0
                    },
                    Name = nombreProducto,
                    Description = descripcionProducto,
                    Price = precio, // Valor numérico
                    Sku = idReferencia,
                    SortingPosition = 0,
                    Type = "PRODUCT",
                    Combo = compuesto,
                    Children = new List<MenuChild>()
                };
                
                // Agregar imagen si se encontró una válida
                if (!string.IsNullOrEmpty(imageUrl))
                {
                    // Only set when ObtenerImagenProducto returned an http or https address;
                    // otherwise the property keeps its default and the item is sent without an
                    // image.
                    menuItem.imageUrl = imageUrl;
                    Console.WriteLine($"✅ Imagen agregada a producto {idReferencia}: {imageUrl}");
                }
                else
                {
                    // A missing image does not stop the sync; it is only reported on the console.
                    Console.WriteLine($"⚠️ No se encontró imagen válida para producto {idReferencia}");
                }
                
                // 3. Procesar componentes/modificadores
                if (dtComponentes != null && dtComponentes.Rows.Count > 0)
                {
                    // Each row is expected to have the columns estado, idcomponente, valor,
                    // numtoquesmaximo, numtoquesminimo and componente; a missing column throws and
                    // aborts the whole sync through the outer catch.
                    foreach (DataRow row in dtComponentes.Rows)
                    {
                        // Only rows with estado true become toppings. Convert.ToBoolean throws on
                        // DBNull, so a null estado ends the sync in the outer catch instead of
                        // skipping the row.
                        if (Convert.ToBoolean(row["estado"]))
                        {
                            // Obtener información del componente
                            var infoComponente = ObtenerInfoComponente(row["idcomponente"].ToString());
                            
                            // Obtener el grupo del componente
                            string idGrupoComponente = ObtenerIdGrupoProducto(row["idcomponente"].ToString());
                            
                            // The topping price comes from the component row's valor, not from the
                            // component's own sale price.
                            decimal valor = 0;
                            try {
                                // A null or non-numeric valor makes Convert.ToDecimal throw, and
                                // the empty catch leaves the price at 0.
                                valor = Convert.ToDecimal(row["valor"]);
                            }
                            catch {
                                // Mantener valor predeterminado 0
                            }
                            
                            // Para los modificadores, usar los campos específicos de la tabla
                            int numToquesMaximo = 1; // Por defecto 1
                            // These defaults only survive when the columns below cannot be read.
                            int numToquesMinimo = 0; // Por defecto 0

                            try {
                                // Math.Max clamps the maximum to at least 1, so a stored 0 or -2
                                // becomes 1, while 3 stays 3.
                                numToquesMaximo = Math.Max(1, Convert.ToInt32(row["numtoquesmaximo"]));
                            }
                            catch {
                                // An unreadable maximum, such as a null, also ends up as 1.
                                numToquesMaximo = 1;
                            }
                                
                            try {
                                // The minimum is taken exactly as stored, with no clamp and no
                                // comparison against the maximum; a null or unreadable value
                                // leaves it at 0.
                                numToquesMinimo = Convert.ToInt32(row["numtoquesminimo"]);
                            }
                            catch {
                                // Mantener valor predeterminado 0
                            }
                            
                            // Validar nombre del modificador
                            string nombreModificador = row["componente"].ToString();
                            // Modifier names follow the same rule as product names but with a
                            // 100-character cap; blank or short names become "Modificador " plus
                            // the component id.
                            if (string.IsNullOrWhiteSpace(nombreModificador) || nombreModificador.Length < 3)
                            {
                                nombreModificador = "Modificador " + row["idcomponente"].ToString();
                            }
                            else if (nombreModificador.Length > 100)
                            {
                                // Reached only when Length > 100, so the cut is always within
                                // range.
                                nombreModificador = nombreModificador.Substring(0, 100);
                            }
                            
                            // Crear elemento hijo (modificador)
                            var menuChild = new MenuChild
                            {
                                Category = new Category
                                {
                                    Id = string.IsNullOrEmpty(idGrupoComponente) ? "211" : idGrupoComponente,
                                    MaxQty = numToquesMaximo,
                                    MinQty = numToquesMinimo,
                                    Name = ObtenerNombreGrupo(idGrupoComponente),
                                    SortingPosition = 0
                                },
                                Name = nombreModificador,
                                Description = "Adicional: " + nombreModificador,
                                Price = valor, // Enviar como número
                                Sku = row["idcomponente"].ToString(),
                                SortingPosition = 1,
                                Type = "TOPPING",
                                MaxLimit = numToquesMaximo,
                                Children = new List<object>() // Lista vacía explícita
                            };
                            
                            // The child's category id is the component's own group, or "211" when
                            // that lookup returned empty. Its category name comes from a separate
                            // ObtenerNombreGrupo call that returns "General" on a miss, and
                            // MaxLimit repeats the clamped maximum.
                            menuItem.Children.Add(menuChild);
                        }
                    }
                }
                
                // Agregar el ítem al request
                menuRequest.Items.Add(menuItem);
                
                // Para depuración - MOSTRAR EL JSON COMPLETO
                string requestJson = Newtonsoft.Json.JsonConvert.SerializeObject(menuRequest, Newtonsoft.Json.Formatting.Indented);
                // The indented JSON printed here is the same string saved to disk below, so
                // console output and file match the payload exactly.
                Console.WriteLine("============== PETICIÓN RAPPI ==============");
                Console.WriteLine(requestJson);
                Console.WriteLine("============================================");
                
                // Guardar JSON en archivo para revisión
                try {
                    // Logs go to a RappiLogs folder under the application base directory, which is
                    // created on first use.
                    string logPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RappiLogs");
                    if (!Directory.Exists(logPath))
                        Directory.CreateDirectory(logPath);
                        
                    // The name has one-second resolution, so two syncs of the same product within
                    // the same second share a file name, and WriteAllText makes the later one
                    // overwrite the earlier.
                    string fileName = $"rappi_request_{idReferencia}_{DateTime.Now:yyyyMMdd_HHmmss}.json";
                    File.WriteAllText(Path.Combine(logPath, fileName), requestJson);
                }
                catch (Exception ex) {
                    // A logging failure is only printed; the request to Rappi is still sent.
                    Console.WriteLine($"Error al guardar log: {ex.Message}");
                }
                
                // Enviar a Rappi
                var response = await rappiApi.UpdateMenuAsync(token, menuRequest);
                
                // Mostrar respuesta completa
                Console.WriteLine("============== RESPUESTA RAPPI ==============");
                // After this, the response is stored with Exitoso = 1 whatever its content,
                // because only an exception from UpdateMenuAsync or earlier leads to an Exitoso =
                // 0 row.
                Console.WriteLine(response);
                Console.WriteLine("=============================================");
                
                // Registrar el resultado en la base de datos
                RegistrarActualizacionRappi(idReferencia, response);
            }
            catch (Exception ex)
            {
                // Registrar el error
                RegistrarErrorRappi(idReferencia, ex.Message);
                // Mostrar mensaje en consola para diagnóstico
                Console.WriteLine($"Error al sincronizar con Rappi: {ex.Message}");
                // Prints the inner exception's message only, one level deep, and only on the
                // console; the audit row keeps just the outer message.
                if (ex.InnerException != null)
                {
                    Console.WriteLine($"Inner exception: {ex.InnerException.Message}");
                }
            }
        }

        /// <summary>
        /// Obtiene el ID del grupo de un producto
        /// </summary>
        private static string ObtenerIdGrupoProducto(string idReferencia)
        {
            // Returns the product's IdGrupo as text, or an empty string when there is no row, the
            // column is NULL, or anything fails. Callers map that empty value to "0" for products
            // and "211" for toppings.
            try
            {
                // If the "globalConexion" entry is missing, reading ConnectionString throws, and
                // the catch below turns that into the empty result.
                string conexion = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                using (SqlConnection conn = new SqlConnection(conexion))
                {
                    conn.Open();
                    SqlCommand cmd = new SqlCommand("SELECT IdGrupo FROM Referencias WHERE IdReferencia = @idReferencia", conn);
                    cmd.Parameters.AddWithValue("@idReferencia", idReferencia);
                    
                    // ExecuteScalar returns null when no row matches and DBNull.Value when IdGrupo
                    // is NULL, and both cases fall through to the empty return.
                    var result = cmd.ExecuteScalar();
                    if (result != null && result != DBNull.Value)
                    {
                        return result.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors only reach the console, so a database outage looks the same to the caller
                // as a product without a group.
                Console.WriteLine($"Error al obtener IdGrupo: {ex.Message}");
            }
            
            return string.Empty;
        }

        /// <summary>
        /// Obtiene el nombre de un grupo por su ID
        /// </summary>
        private static string ObtenerNombreGrupo(string idGrupo)
        {
            // Same pattern as the IdGrupo lookup, but its fallback is the non-empty "General", so
            // callers always get some name back.
            try
            {
                string conexion = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                using (SqlConnection conn = new SqlConnection(conexion))
                {
                    conn.Open();
                    SqlCommand cmd = new SqlCommand("SELECT Grupo FROM Grupos WHERE IdGrupo = @idGrupo", conn);
                    cmd.Parameters.AddWithValue("@idGrupo", idGrupo);
                    
                    var result = cmd.ExecuteScalar();
                    if (result != null && result != DBNull.Value)
                    {
                        return result.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Error al obtener nombre de grupo: {ex.Message}");
            }
            
            // Returned for a missing row, a NULL name, an empty id or any error.
            return "General";
        }

        /// <summary>
        /// Mapea un grupo a un identificador de categoría válido como string para Rappi
        /// </summary>
        private static string MapearCategoriaRappi(string idGrupo, string nombreGrupo)
        {
            // Devolver el IdGrupo como string directamente para evitar problemas de tipo
            if (!string.IsNullOrWhiteSpace(idGrupo))
            {
                // The group id is passed through unchanged as the category id. Null, empty or
                // whitespace ids give "0".
                return idGrupo;
            }
            
            // Si no hay ID de grupo, usar siempre "0" como valor por defecto
            return "0";
        }

        /// <summary>
        /// Obtiene información de un componente
        /// </summary>
        private static InfoComponente ObtenerInfoComponente(string idReferencia)
        {
            // Unlike the other lookups, this one has no try, so a connection or query error, or a
            // NULL PrecioVenta1 that makes Convert.ToDecimal throw, propagates to the caller and
            // aborts the whole sync.
            using (SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("SELECT IdReferencia, Referencia, PrecioVenta1 FROM Referencias WHERE IdReferencia = @idReferencia", conn);
                cmd.Parameters.AddWithValue("@idReferencia", idReferencia);
                
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    // Only the first matching row is read; an unknown id yields a placeholder with
                    // the requested id, a fixed description and price 0 instead of null.
                    if (reader.Read())
                    {
                        return new InfoComponente
                        {
                            IdReferencia = reader["IdReferencia"].ToString(),
                            Descripcion = reader["Referencia"].ToString(),
                            Precio = Convert.ToDecimal(reader["PrecioVenta1"])
                        };
                    }
                    else
                    {
                        // Retornar un valor predeterminado si no se encuentra el componente
                        return new InfoComponente
                        {
                            IdReferencia = idReferencia,
                            Descripcion = "Producto no encontrado",
                            Precio = 0
                        };
                    }
                }
            }
        }

        /// <summary>
        /// Clase auxiliar para almacenar información de componentes
        /// </summary>
        private class InfoComponente
        {
            /// <summary>
            /// Filled either from IdReferencia, Referencia and PrecioVenta1 of Referencias or from
            /// the not-found placeholder values.
            /// </summary>
            public string IdReferencia { get; set; }
            public string Descripcion { get; set; }
            public decimal Precio { get; set; }
        }

        /// <summary>
        /// Registra una sincronización exitosa con Rappi
        /// </summary>
        private static void RegistrarActualizacionRappi(string idReferencia, string response)
        {
            // Writes one Exitoso = 1 row per call, creating the audit table on first use; every
            // failure, including one while creating the table, is only printed so the sync result
            // is not affected.
            try
            {
                string conexion = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                using (SqlConnection conn = new SqlConnection(conexion))
                {
                    conn.Open();
                    
                    // Verificar si existe la tabla de auditoría
                    SqlCommand cmdCheck = new SqlCommand(
                        "SELECT COUNT(*) FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'RappiSincronizacion'", conn);
                    // The check matches the table name in INFORMATION_SCHEMA.TABLES regardless of
                    // schema.
                    int exists = Convert.ToInt32(cmdCheck.ExecuteScalar());
                    
                    if (exists == 0)
                    {
                        // Crear la tabla si no existe
                        SqlCommand cmdCreate = new SqlCommand(
                            @"CREATE TABLE RappiSincronizacion (
                                Id INT IDENTITY(1,1) PRIMARY KEY,
                                IdReferencia VARCHAR(50) NOT NULL,
                                FechaSincronizacion DATETIME NOT NULL DEFAULT GETDATE(),
                                Respuesta TEXT NULL,
                                Exitoso BIT NOT NULL DEFAULT 0
                            )", conn);
                        // Both register methods carry the same CREATE TABLE, so whichever runs
                        // first on a new database creates the table.
                        cmdCreate.ExecuteNonQuery();
                    }
                    
                    // Insertar registro
                    SqlCommand cmd = new SqlCommand(
                        @"INSERT INTO RappiSincronizacion (IdReferencia, FechaSincronizacion, Respuesta, Exitoso)
                          VALUES (@idReferencia, @fecha, @respuesta, 1)", conn);
                    
                    cmd.Parameters.AddWithValue("@idReferencia", idReferencia);
                    // The timestamp comes from the application's clock rather than the column's
                    // GETDATE() default.
                    cmd.Parameters.AddWithValue("@fecha", DateTime.Now);
                    cmd.Parameters.AddWithValue("@respuesta", response);
                    
                    // IdReferencia is VARCHAR(50) in the table, and the full menu path stores the
                    // literal "MENU_COMPLETO" here instead of a product id.
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                // Solo log en consola, no interrumpir el flujo principal
                Console.WriteLine($"Error al registrar actualización Rappi: {ex.Message}");
            }
        }

        /// <summary>
        /// Registra un error en la sincronización con Rappi
        /// </summary>
        private static void RegistrarErrorRappi(string idReferencia, string error)
        {
            // Mirrors RegistrarActualizacionRappi but inserts Exitoso = 0 and stores the exception
            // message in Respuesta.
            try
            {
                string conexion = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                using (SqlConnection conn = new SqlConnection(conexion))
                {
                    conn.Open();
                    
                    // Verificar si existe la tabla de auditoría
                    SqlCommand cmdCheck = new SqlCommand(
                        "SELECT COUNT(*) FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'RappiSincronizacion'", conn);
                    // Checks for the audit table by name, as the success path does, before
                    // creating it.
                    int exists = Convert.ToInt32(cmdCheck.ExecuteScalar());
                    
                    if (exists == 0)
                    {
                        // Crear la tabla si no existe
                        SqlCommand cmdCreate = new SqlCommand(
                            @"CREATE TABLE RappiSincronizacion (
                                Id INT IDENTITY(1,1) PRIMARY KEY,
                                IdReferencia VARCHAR(50) NOT NULL,
                                FechaSincronizacion DATETIME NOT NULL DEFAULT GETDATE(),
                                Respuesta TEXT NULL,
                                Exitoso BIT NOT NULL DEFAULT 0
                            )", conn);
                        // Runs only when the table is absent, so later calls go straight to the
                        // insert.
                        cmdCreate.ExecuteNonQuery();
                    }
                    
                    // Insertar registro de error
                    SqlCommand cmd = new SqlCommand(
                        @"INSERT INTO RappiSincronizacion (IdReferencia, FechaSincronizacion, Respuesta, Exitoso)
                          VALUES (@idReferencia, @fecha, @respuesta, 0)", conn);
                    
                    cmd.Parameters.AddWithValue("@idReferencia", idReferencia);
                    cmd.Parameters.AddWithValue("@fecha", DateTime.Now);
                    cmd.Parameters.AddWithValue("@respuesta", error);
                    
                    // If this insert fails, the error itself is only printed, so the failure
                    // leaves no row.
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                // Solo log en consola, no interrumpir el flujo principal
                Console.WriteLine($"Error al registrar error Rappi: {ex.Message}");
            }
        }

        /// <summary>
        /// Actualiza el menú completo de Rappi con todos los productos activos
        /// </summary>
        public static async System.Threading.Tasks.Task ActualizarMenuCompletoRappi()
        {
            // Sends every active Rappi product in one request, logged under the single key
            // "MENU_COMPLETO", so one bad product row aborts the whole menu and records a single
            // failure.
            try
            {
                // Obtener todos los productos disponibles para Rappi
                DataTable dtProductosRappi = new DataTable();
                
                // This connection is disposed before the token call, so it is not held open during
                // the HTTP work.
                using (SqlConnection sqlCon = new SqlConnection(ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString))
                {
                    sqlCon.Open();
                    // The price sent is PrecioVentaRappi, while components are looked up
                    // separately per product; only active rows flagged for Rappi are included.
                    string strQuery = @"SELECT r.IdReferencia, r.Referencia, r.PrecioVentaRappi, r.Costo, r.IVA, 
                      r.impoconsumo, r.Compuesto, r.IdGrupo, r.RutaImagen
                      FROM Referencias r 
                      WHERE r.Rappi = 1 AND r.Estado = 1";

                    SqlCommand cmd = new SqlCommand(strQuery, sqlCon);
                    SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                    adapter.Fill(dtProductosRappi);
                }
                
                // With no products, the code records an Exitoso = 1 row carrying a message and
                // returns without asking for a token or calling Rappi.
                if (dtProductosRappi.Rows.Count == 0)
                {
                    RegistrarActualizacionRappi("MENU_COMPLETO", "No hay productos marcados para Rappi.");
                    return;
                }
                
                // The count printed here is the number of products the loop below will add to the
                // request.
                Console.WriteLine($"Procesando {dtProductosRappi.Rows.Count} productos para Rappi...");
                
                // 1. Autenticarse con Rappi
                clsRappiApi rappiApi = new clsRappiApi();
                // Same token steps as the single-product path; the token is requested once and
                // used for the one UpdateMenuAsync call.
                string tokenResponse = await rappiApi.GetToken2Async();
                
                // Extraer el token de la respuesta
                dynamic tokenData = JsonConvert.DeserializeObject(tokenResponse);
                // Declared outside the try so it stays in scope after the extraction attempt.
                string token;
                
                try
                {
                    // Any failure reading access_token leads to the exception below, which carries
                    // the raw response text.
                    token = tokenData.access_token.ToString();
                }
                catch
                {
                    // Caught by the outer catch and stored as a failed "MENU_COMPLETO" row.
                    throw new Exception($"No se pudo extraer el token de la respuesta: {tokenResponse}");
                }
                
                // Rejects a token that is present but empty.
                if (string.IsNullOrEmpty(token))
                {
                    // Thrown inside the outer try, so it becomes an Exitoso = 0 row.
                    throw new Exception("No se pudo obtener el token de autenticación de Rappi");
                }
                
                // 2. Preparar los datos del menú con todos los productos
                MenuRequest menuRequest = new MenuRequest
                {
                    StoreId = rappiApi.GetStoreId(),
                    Items = new List<MenuItem>()
                };
                
                // Procesar cada producto
                foreach (DataRow productoRow in dtProductosRappi.Rows)
                {
                    // Column values are read straight from the product query; no per-product
                    // lookup is made for the group id, unlike the single-product path.
                    string idReferencia = productoRow["IdReferencia"].ToString();
                    string referencia = productoRow["Referencia"].ToString();
                    // Convert.ToDecimal throws on a NULL PrecioVentaRappi, which stops the entire
                    // menu update through the outer catch.
                    decimal precioVentaRappi = Convert.ToDecimal(productoRow["PrecioVentaRappi"]);
                    // Convert.ToBoolean throws on a NULL Compuesto, with the same effect on the
                    // whole menu.
                    bool compuesto = Convert.ToBoolean(productoRow["Compuesto"]);
                    // A NULL IdGrupo becomes an empty string here, which maps to category "0"
                    // below.
                    string idGrupo = productoRow["IdGrupo"].ToString();
                    
                    // One console line per product makes it easy to see which row was being
                    // processed if a later step throws.
                    Console.WriteLine($"Procesando producto: {idReferencia} - {referencia}");
                    
                    // Obtener modificadores del producto
                    DataTable dtModificadores = new DataTable();
                    // A new connection is opened per product to load its component rows, so the
                    // number of round trips grows with the product count.
                    using (SqlConnection sqlCon = new SqlConnection(ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString))
                    {
                        // This connection is closed before the nested lookups below open their
                        // own.
                        sqlCon.Open();
                        // SELECT * means the rows must provide estado, idcomponente, valor,
                        // obligatorio, cantidad and componente for the topping code below.
                        SqlCommand cmd = new SqlCommand(
                            "SELECT * FROM referenciascomponentes WHERE IdReferencia = @idReferencia", sqlCon);
                        // The product id is passed as a parameter, as in the other lookups.
                        cmd.Parameters.AddWithValue("@idReferencia", idReferencia);
                        SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                        // An empty result leaves the table with no rows, and the product is sent
                        // without toppings.
                        adapter.Fill(dtModificadores);
                    }
                    
                    // Obtener información del grupo
                    string nombreGrupo = ObtenerNombreGrupo(idGrupo);
                    
                    // Validar y limitar longitud de cadenas según requerimientos de Rappi
                    string nombreProducto = referencia;
                    // Same naming rules as the single-product path: blank or under 3 characters
                    // falls back to "Producto " plus the id, and over 40 is cut to 40.
                    if (string.IsNullOrWhiteSpace(nombreProducto) || nombreProducto.Length < 3)
                    {
                        nombreProducto = "Producto " + idReferencia;
                    }
                    else if (nombreProducto.Length > 40)
                    {
                        // Reached only when Length > 40, so the cut is in range.
                        nombreProducto = nombreProducto.Substring(0, 40);
                    }
                    
                    // Only blank or short names stored in Grupos reach this fallback, since a
                    // failed lookup already returns "General".
                    if (string.IsNullOrWhiteSpace(nombreGrupo) || nombreGrupo.Length < 3)
                    {
                        nombreGrupo = "Categoría General";
                    }
                    else if (nombreGrupo.Length > 30)
                    {
                        // Caps group names at 30 characters.
                        nombreGrupo = nombreGrupo.Substring(0, 30);
                    }
                    
                    // Uses the adjusted names, so "Pizza" in "Pizzas" gives "Pizza - Pizzas".
                    string descripcionProducto = $"{nombreProducto} - {nombreGrupo}";
                    if (descripcionProducto.Length < 3)
                    {
                        descripcionProducto = "Producto de calidad";
                    }
                    
                    // Mapear la categoría
                    string idCategoriaRappi = MapearCategoriaRappi(idGrupo, nombreGrupo);
                    
                    // Obtener imagen del producto
                    string imageUrl = ObtenerImagenProducto(idReferencia);
                    
                    // Crear elemento del menú principal
                    MenuItem menuItem = new MenuItem
                    {
                        Category = new Category
                        {
                            Id = idCategoriaRappi,
                            MaxQty = 0,
                            MinQty = 0,
                            Name = nombreGrupo,
                            SortingPosition = 0
                        },
                        Name = nombreProducto,
                        Description = descripcionProducto,
                        Price = precioVentaRappi,
                        Sku = idReferencia,
                        SortingPosition = 0,
                        Type = "PRODUCT",
                        Combo = compuesto,
                        Children = new List<MenuChild>()
                    };
                    
                    // Agregar imagen si se encontró una válida
                    if (!string.IsNullOrEmpty(imageUrl))
                    {
                        // Set only for http or https addresses; any other stored path leaves the
                        // item without an image.
                        menuItem.imageUrl = imageUrl;
                        Console.WriteLine($"✅ Imagen agregada a producto {idReferencia}: {imageUrl}");
                    }
                    else
                    {
                        // A missing image is only reported; the product is still sent.
                        Console.WriteLine($"⚠️ No se encontró imagen válida para producto {idReferencia}");
                    }
                    
                    // Procesar modificadores
                    if (dtModificadores != null && dtModificadores.Rows.Count > 0)
                    {
                        // This count includes rows with estado false, which the loop then skips.
                        Console.WriteLine($"Procesando {dtModificadores.Rows.Count} modificadores para producto {idReferencia}");
                        
                        // Each active component row becomes a TOPPING child of the current
                        // product.
                        foreach (DataRow row in dtModificadores.Rows)
                        {
                            // Inactive rows are skipped; a NULL estado throws and aborts the whole
                            // menu.
                            if (Convert.ToBoolean(row["estado"]))
                            {
                                // Looks up the component; an error here propagates to the outer
                                // catch.
                                var infoComponente = ObtenerInfoComponente(row["idcomponente"].ToString());
                                // An empty result makes the child's category id fall back to "211"
                                // below.
                                string idGrupoComponente = ObtenerIdGrupoProducto(row["idcomponente"].ToString());
                                
                                // The topping price comes from valor on the component row.
                                decimal valor = 0;
                                try {
                                    // A null or non-numeric valor makes this throw, and the empty
                                    // catch leaves the price at 0.
                                    valor = Convert.ToDecimal(row["valor"]);
                                }
                                catch {
                                    // Mantener valor predeterminado 0
                                }
                                
                                // Determinar si el producto es obligatorio
                                bool esObligatorio = false;
                                // Unlike the single-product path, limits come from obligatorio and
                                // cantidad, not from the numtoques columns.
                                int cantidad = 0;
                                // Stays 0 unless the row is mandatory.
                                int numToquesMaximo = 0; // Por defecto 0 para opcionales
                                // Stays 0 unless the row is mandatory.
                                int numToquesMinimo = 0; // Por defecto 0 para opcionales
                                
                                // An unreadable or NULL obligatorio counts as optional.
                                try {
                                    // This reads the obligatorio column of the component row.
                                    esObligatorio = Convert.ToBoolean(row["obligatorio"]);
                                }
                                catch {
                                    // Si no se puede determinar, asumimos que es opcional
                                    esObligatorio = false;
                                }
                                
                                // A missing or non-numeric cantidad gives 0.
                                try {
                                    // cantidad sets both limits for mandatory rows.
                                    cantidad = Convert.ToInt32(row["cantidad"]);
                                }
                                catch {
                                    // Because of this fallback, a mandatory row with an unreadable
                                    // cantidad ends up with both limits at 0.
                                    cantidad = 0;
                                }
                                
                                // Solo establecer valores mínimos y máximos si el producto es obligatorio
                                if (esObligatorio)
                                {
                                    // For a mandatory row with cantidad 2, min and max are both 2
                                    // and MaxLimit is 2; there is no clamp, so a negative cantidad
                                    // is sent as is.
                                    numToquesMaximo = cantidad;
                                    // Equal limits mean a mandatory topping must be chosen exactly
                                    // cantidad times.
                                    numToquesMinimo = cantidad;
                                }
                                else
                                {
                                    // Para opcionales, mantenemos el valor por defecto (0)
                                    numToquesMaximo = 0; // Máximo 0 significa que es opcional
                                    // Optional rows always send 0 for MinQty, MaxQty and MaxLimit.
                                    numToquesMinimo = 0; // Mínimo 0 significa que es opcional
                                }
                                
                                // Validar nombre del modificador
                                string nombreModificador = row["componente"].ToString();
                                // Blank or short names fall back to "Modificador " plus the
                                // component id.
                                if (string.IsNullOrWhiteSpace(nombreModificador) || nombreModificador.Length < 3)
                                {
                                    // The fallback uses the component id so the topping still has
                                    // a distinct name.
                                    nombreModificador = "Modificador " + row["idcomponente"].ToString();
                                }
                                else if (nombreModificador.Length > 100)
                                {
                                    // Reached only when Length > 100.
                                    nombreModificador = nombreModificador.Substring(0, 100);
                                }
                                
                                // Apart from how the limits were derived, the child is built the
                                // same way as in the single-product path.
                                var menuChild = new MenuChild
                                {
                                    Category = new Category
                                    {
                                        Id = string.IsNullOrEmpty(idGrupoComponente) ? "211" : idGrupoComponente,
                                        MaxQty = numToquesMaximo,
                                        MinQty = numToquesMinimo,
                                        Name = ObtenerNombreGrupo(idGrupoComponente),
                                        SortingPosition = 0
                                    },
                                    Name = nombreModificador,
                                    Description = "Adicional: " + nombreModificador,
                                    Price = valor, // Enviar como número
                                    Sku = row["idcomponente"].ToString(),
                                    SortingPosition = 1,
                                    Type = "TOPPING",
                                    MaxLimit = numToquesMaximo,
                                    Children = new List<object>() // Lista vacía explícita
                                };
                                
                                // Attached to the current product only; the same component appears
                                // again under each product that lists it.
                                menuItem.Children.Add(menuChild);
                            }
                        }
                    }
                    
                    // Agregar el item al menú
                    menuRequest.Items.Add(menuItem);
                }
                
                // This count equals the number of product rows, since every row adds exactly one
                // item.
                Console.WriteLine($"✅ {menuRequest.Items.Count} productos preparados para envío a Rappi");
                
                // 3. Mostrar JSON completo de la petición
                string requestJson = JsonConvert.SerializeObject(menuRequest, Formatting.Indented);
                // The whole payload is printed before sending, so it is visible even if the
                // request fails.
                Console.WriteLine("============== PETICIÓN RAPPI MENÚ COMPLETO ==============");
                Console.WriteLine(requestJson);
                Console.WriteLine("=========================================================");
                
                // Guardar JSON en archivo para revisión
                try {
                    // Uses the same RappiLogs folder as the single-product path.
                    string logPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RappiLogs");
                    if (!Directory.Exists(logPath))
                        Directory.CreateDirectory(logPath);
                        
                    // One file per second; two full updates in the same second overwrite each
                    // other.
                    string fileName = $"rappi_menu_completo_{DateTime.Now:yyyyMMdd_HHmmss}.json";
                    string fullPath = Path.Combine(logPath, fileName);
                    // WriteAllText replaces any existing file with the same name.
                    File.WriteAllText(fullPath, requestJson);
                    Console.WriteLine($"📄 Log guardado en: {fullPath}");
                }
                catch (Exception ex) {
                    // A logging failure does not stop the send.
                    Console.WriteLine($"Error al guardar log: {ex.Message}");
                }
                
                // 4. Enviar el menú completo a Rappi
                Console.WriteLine("📤 Enviando menú completo a Rappi...");
                // One request carries every product, so its size grows with the number of products
                // and toppings.
                var response = await rappiApi.UpdateMenuAsync(token, menuRequest);
                
                // Mostrar respuesta completa
                Console.WriteLine("============== RESPUESTA RAPPI MENÚ COMPLETO ==============");
                // Printed as returned, before it is stored.
                Console.WriteLine(response);
                Console.WriteLine("==========================================================");
                
                // Registrar el resultado en la base de datos
                RegistrarActualizacionRappi("MENU_COMPLETO", response);
                
                // Printed whenever UpdateMenuAsync returned without throwing, whatever the
                // response says.
                Console.WriteLine("✅ Menú completo enviado a Rappi exitosamente");
            }
            catch (Exception ex)
            {
                // Registrar el error
                RegistrarErrorRappi("MENU_COMPLETO", ex.Message);
                
                // Mostrar mensaje en consola para diagnóstico
                Console.WriteLine($"❌ Error al actualizar menú completo Rappi: {ex.Message}");
                // Only one level of inner exception is shown, and only on the console.
                if (ex.InnerException != null)
                {
                    Console.WriteLine($"Inner exception: {ex.InnerException.Message}");
                }
            }
        }

        /// <summary>
        /// Obtiene la URL de la imagen de un producto si existe
        /// </summary>
        private static string ObtenerImagenProducto(string idReferencia)
        {
            try
            {
                // Solo aceptamos URLs remotas para Rappi (deben iniciar con http)
                using (SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString))
                {
                    // Opens a separate connection for each product's image.
                    conn.Open();
                    SqlCommand cmd = new SqlCommand("SELECT RutaImagen FROM Referencias WHERE IdReferencia = @idReferencia", conn);
                    cmd.Parameters.AddWithValue("@idReferencia", idReferencia);
                    
                    // Null means no matching row, and DBNull means the column is NULL.
                    object result = cmd.ExecuteScalar();
                    if (result != null && result != DBNull.Value)
                    {
                        string rutaImagen = result.ToString();
                        
                        // Si es una URL completa (http), la usamos directamente
                        if (!string.IsNullOrEmpty(rutaImagen) && rutaImagen.StartsWith("http", StringComparison.OrdinalIgnoreCase))
                        {
                            // Remote addresses are passed on unchanged.
                            Console.WriteLine($"Imagen encontrada para {idReferencia}: {rutaImagen}");
                            return rutaImagen;
                        }
                        // Si es una ruta local, mostrar mensaje en consola para diagnóstico
                        else if (!string.IsNullOrEmpty(rutaImagen))
                        {
                            // Local file paths are reported and dropped, so the product is sent
                            // without an image.
                            Console.WriteLine($"Imagen local detectada para {idReferencia}, no enviada a Rappi: {rutaImagen}");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are only printed, and the method falls through to the null result.
                Console.WriteLine($"Error al obtener imagen para {idReferencia}: {ex.Message}");
            }
            
            // Null is the single result for no row, a NULL or empty path, a local path, or a
            // failed query; callers check it with IsNullOrEmpty.
            return null; // No hay imagen disponible o no es una URL válida
        }
    }
}
