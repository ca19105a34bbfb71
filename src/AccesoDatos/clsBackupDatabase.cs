/*
 * Makes full SQL Server backups of the database named in the "globalConexion" connection string,
 * and reports on that database, its server and the backup files kept beside the application. The
 * constructor reads the connection string once and keeps the catalog name. Every public method
 * then opens its own short-lived connection, so calls need no order and nothing stays open between
 * them. Both backup methods follow the same path: pick a target file, create its folder, ask the
 * server whether it can compress, run BACKUP DATABASE, then describe the result. Most failures
 * come back as values (message text, false, 0 or an empty array), but the constructor and
 * ObtenerInformacionBaseDatos can throw.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Configuration;
using System.Windows.Forms;

namespace SELRAZO.AccesoDatos
{
    /// <summary>
    /// Holds no connection of its own, so Dispose has nothing to release. Callers can still wrap an
    /// instance in a using block.
    /// </summary>
    public class clsBackupDatabase : IDisposable
    {
        /// <summary>
        /// Full connection string from configuration. Each method builds a fresh SqlConnection from
        /// it.
        /// </summary>
        private string connectionString;
        /// <summary>
        /// Catalog name. It is the BACKUP target, part of the backup set name and of default file
        /// names, and the filter in the sys.databases query.
        /// </summary>
        private string databaseName;

        /// <summary>
        /// Throws when the "globalConexion" entry is missing, because the indexer then returns null
        /// and ConnectionString is read from it. A malformed string makes
        /// SqlConnectionStringBuilder throw as well.
        /// </summary>
        public clsBackupDatabase()
        {
            // Obtener cadena de conexión
            connectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;

            // Extraer nombre de la base de datos de la cadena de conexión
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(connectionString);
            databaseName = builder.InitialCatalog;
        }
        /// <summary>
        /// Queries the engine edition on a connection of its own and returns true for any value
        /// other than 4. No row, or any exception, gives false, so a failed probe leads to the
        /// uncompressed statement instead of stopping the backup here.
        /// </summary>
        private bool SoportaCompresion()
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(connectionString))
                {
                    conn.Open();

                    string sql = @"
                        SELECT 
                            SERVERPROPERTY('Edition') as Edition,
                            SERVERPROPERTY('EngineEdition') as EngineEdition";

                    using (SqlCommand cmd = new SqlCommand(sql, conn))
                    {
                        using (SqlDataReader reader = cmd.ExecuteReader())
                        {
                            if (reader.Read())
                            {
                                string edition = reader["Edition"].ToString().ToLower();
                                // Convert.ToInt32 on the sql_variant value. A DBNull here would
                                // throw, land in the catch below and give false.
                                int engineEdition = Convert.ToInt32(reader["EngineEdition"]);

                                // EngineEdition 4 = Express
                                // Express NO soporta compresión nativa
                                return engineEdition != 4;
                            }
                        }
                    }
                }

                return false; // Por precaución
            }
            catch
            {
                return false; // Si hay error, no usar compresión
            }
        }

        /// <summary>
        /// Realiza un backup completo de la base de datos
        /// </summary>
        /// <param name="backupPath">Ruta donde se guardará el backup</param>
        /// <returns>Mensaje de resultado</returns>
        public string RealizarBackup(string backupPath = null)
        {
            // Every failure inside, including creating the folder, is turned into a returned
            // string. Callers must check the leading ✅ or ❌ in the text rather than catch
            // exceptions.
            try
            {
                // Si no se proporciona ruta, usar la carpeta Backups en el directorio de la aplicación
                if (string.IsNullOrEmpty(backupPath))
                {
                    // The default target is the Backups folder beside the executable, named
                    // <catalog>_Backup_yyyyMMdd_HHmmss.bak, so names are unique only to the
                    // second.
                    backupPath = GenerarRutaBackupPorDefecto();
                }

                // Asegurarse de que el directorio exista
                string directoryPath = Path.GetDirectoryName(backupPath);
                // The folder is created on the machine running this code. BACKUP resolves the same
                // path on the server's disk, so the two match only when the server is local.
                if (!Directory.Exists(directoryPath))
                {
                    Directory.CreateDirectory(directoryPath);
                }

                // Conectar a SQL Server
                using (SqlConnection conn = new SqlConnection(connectionString))
                {
                    // This connection stays open while SoportaCompresion opens and closes a second
                    // one of its own.
                    conn.Open();

                    // Utilizar un comando SQL con WITH COMPRESSION
                    bool soportaCompresion = SoportaCompresion();
                    string sql;
                    // The two statements differ only in COMPRESSION. FORMAT and INIT make each run
                    // overwrite the backup sets the target file already held, so reusing a path
                    // replaces its contents instead of appending.
                    if (soportaCompresion)
                    {
                        sql = @"
                            BACKUP DATABASE @DatabaseName 
                            TO DISK = @BackupPath
                            WITH FORMAT, 
                                 INIT, 
                                 NAME = @BackupName,
                                 SKIP, 
                                 NOREWIND, 
                                 NOUNLOAD, 
                                 COMPRESSION,
                                 STATS = 10";
                    }
                    else
                    {
                        sql = @"
                            BACKUP DATABASE @DatabaseName 
                            TO DISK = @BackupPath
                            WITH FORMAT, 
                                 INIT, 
                                 NAME = @BackupName,
                                 SKIP, 
                                 NOREWIND, 
                                 NOUNLOAD,
                                 STATS = 10";
                    }

                    using (SqlCommand cmd = new SqlCommand(sql, conn))
                    {
                        cmd.Parameters.AddWithValue("@DatabaseName", databaseName);
                        // The timestamp is taken again here, apart from the one in the default
                        // file name. Across a second boundary the set name and the file name can
                        // differ by one second.
                        cmd.Parameters.AddWithValue("@BackupName", $"{databaseName}_Backup_{DateTime.Now:yyyyMMdd_HHmmss}");
                        cmd.Parameters.AddWithValue("@BackupPath", backupPath);
                        // The value is in seconds. When it runs out, the client stops waiting and
                        // the SqlException handler below reports the timeout.
                        cmd.CommandTimeout = 600; // 10 minutos timeout para bases de datos grandes

                        // Ejecutar el backup
                        cmd.ExecuteNonQuery();
                    }
                }

                // Verificar si el archivo se creó correctamente
                if (File.Exists(backupPath))
                {
                    FileInfo fileInfo = new FileInfo(backupPath);
                    // Converts bytes to megabytes with one decimal: 52,428,800 / 1024 / 1024 =
                    // 50.0. The current culture picks the decimal separator, so it may print as
                    // 50,0.
                    string tamanoMB = (fileInfo.Length / 1024.0 / 1024.0).ToString("F1");

                    return $"✅ Backup realizado exitosamente:\n{backupPath}\n\nTamaño del archivo: {tamanoMB} MB";
                }
                else
                {
                    // The server writes the file on its own disk, which may not be visible from
                    // this machine. BACKUP raises a SqlException on failure, so reaching here means success.
                    return $"✅ Backup realizado exitosamente en el servidor:\n{backupPath}";
                }
            }
            catch (SqlException sqlEx)
            {
                // sqlEx.Number is the server's error number, added so different server errors can
                // be told apart.
                return $"❌ Error de SQL Server:\n{sqlEx.Message}\n\nNúmero de error: {sqlEx.Number}";
            }
            catch (Exception ex)
            {
                return $"❌ Error al realizar backup:\n{ex.Message}";
            }
        }

        /// <summary>
        /// Realiza backup con progreso (útil para UI)
        /// </summary>
        public string RealizarBackupConProgreso(Action<int> progressCallback, string backupPath = null)
        {
            // Same sequence as RealizarBackup, plus progress at fixed points and STATS = 5 instead
            // of 10. Its SQL error message leaves out the error number.
            try
            {
                // Si no se proporciona ruta, usar la carpeta Backups en el directorio de la aplicación
                if (string.IsNullOrEmpty(backupPath))
                {
                    backupPath = GenerarRutaBackupPorDefecto();
                }

                // Asegurarse de que el directorio exista
                string directoryPath = Path.GetDirectoryName(backupPath);
                if (!Directory.Exists(directoryPath))
                {
                    Directory.CreateDirectory(directoryPath);
                }

                // Progress values are fixed checkpoints: 10 folder ready, 20 connected, 30 edition
                // probed, 40 command prepared, 100 finished. They do not come from the server's
                // STATS output, which this code never reads. The callback runs synchronously on
                // the calling thread, and a null callback is allowed.
                progressCallback?.Invoke(10);

                using (SqlConnection conn = new SqlConnection(connectionString))
                {
                    conn.Open();
                    progressCallback?.Invoke(20);

                    bool soportaCompresion = SoportaCompresion();
                    progressCallback?.Invoke(30);

                    string sql;
                    if (soportaCompresion)
                    {
                        sql = @"
                            BACKUP DATABASE @DatabaseName 
                            TO DISK = @BackupPath
                            WITH FORMAT, 
                                 INIT, 
                                 NAME = @BackupName,
                                 SKIP, 
                                 NOREWIND, 
                                 NOUNLOAD, 
                                 COMPRESSION,
                                 STATS = 5";
                    }
                    else
                    {
                        sql = @"
                            BACKUP DATABASE @DatabaseName 
                            TO DISK = @BackupPath
                            WITH FORMAT, 
                                 INIT, 
                                 NAME = @BackupName,
                                 SKIP, 
                                 NOREWIND, 
                                 NOUNLOAD,
                                 STATS = 5";
                    }

                    using (SqlCommand cmd = new SqlCommand(sql, conn))
                    {
                        cmd.Parameters.AddWithValue("@DatabaseName", databaseName);
                        cmd.Parameters.AddWithValue("@BackupName", $"{databaseName}_Backup_{DateTime.Now:yyyyMMdd_HHmmss}");
                        cmd.Parameters.AddWithValue("@BackupPath", backupPath);
                        cmd.CommandTimeout = 600;

                        progressCallback?.Invoke(40);

                        // Blocks until the whole backup ends, so nothing is reported between 40
                        // and 100. On failure 100 is never sent, and the catch returns error text
                        // instead.
                        cmd.ExecuteNonQuery();
                        progressCallback?.Invoke(100);
                    }
                }

                // Same local-disk check and size formatting as in RealizarBackup.
                if (File.Exists(backupPath))
                {
                    FileInfo fileInfo = new FileInfo(backupPath);
                    string tamanoMB = (fileInfo.Length / 1024.0 / 1024.0).ToString("F1");

                    return $"✅ Backup completado exitosamente:\n{backupPath}\n\nTamaño: {tamanoMB} MB";
                }
                else
                {
                    // The file may exist only on the server's disk; BACKUP already succeeded.
                    return $"✅ Backup completado exitosamente en el servidor:\n{backupPath}";
                }
            }
            catch (SqlException sqlEx)
            {
                return $"❌ Error de SQL Server:\n{sqlEx.Message}";
            }
            catch (Exception ex)
            {
                return $"❌ Error en backup:\n{ex.Message}";
            }
        }

        /// <summary>
        /// Genera la ruta por defecto para el archivo de backup
        /// </summary>
        private string GenerarRutaBackupPorDefecto()
        {
            // Obtener el directorio donde se ejecuta la aplicación
            string appDirectory = AppDomain.CurrentDomain.BaseDirectory;
            
            // Crear la ruta de la carpeta Backups dentro del directorio de la aplicación
            string backupFolder = Path.Combine(appDirectory, "Backups");
            
            // Generar el nombre del archivo con fecha y hora
            string nombreArchivo = $"{databaseName}_Backup_{DateTime.Now:yyyyMMdd_HHmmss}.bak";
            
            // Combinar la carpeta con el nombre del archivo
            return Path.Combine(backupFolder, nombreArchivo);
        }

        /// <summary>
        /// Obtiene información de la base de datos
        /// </summary>
        public DataTable ObtenerInformacionBaseDatos()
        {
            // Returns the sys.databases row for this catalog, with the server edition and version
            // added as columns. An unmatched name gives an empty table, not an error.
            try
            {
                using (SqlConnection conn = new SqlConnection(connectionString))
                {
                    conn.Open();

                    string sql = @"
                        SELECT 
                            name AS 'Nombre_Base_Datos',
                            database_id AS 'ID',
                            create_date AS 'Fecha_Creacion',
                            collation_name AS 'Collation',
                            state_desc AS 'Estado',
                            recovery_model_desc AS 'Modelo_Recuperacion',
                            SERVERPROPERTY('Edition') AS 'Edicion_SQL_Server',
                            SERVERPROPERTY('ProductVersion') AS 'Version_SQL_Server'
                        FROM sys.databases 
                        WHERE name = @DatabaseName";

                    using (SqlDataAdapter adapter = new SqlDataAdapter(sql, conn))
                    {
                        adapter.SelectCommand.Parameters.AddWithValue("@DatabaseName", databaseName);
                        DataTable dt = new DataTable();
                        adapter.Fill(dt);
                        return dt;
                    }
                }
            }
            catch (Exception ex)
            {
                // Wraps any failure in a plain Exception that carries only the original message
                // text, so callers must catch Exception.
                throw new Exception($"Error al obtener información de BD: {ex.Message}");
            }
        }

        /// <summary>
        /// Verifica la conectividad y permisos de backup
        /// </summary>
        public bool VerificarPermisosBackup()
        {
            // HAS_PERMS_BY_NAME with a NULL securable checks BACKUP DATABASE on the connection's
            // current database and returns 1 or 0.
            try
            {
                using (SqlConnection conn = new SqlConnection(connectionString))
                {
                    conn.Open();

                    // Verificar si el usuario tiene permisos de backup
                    string sql = @"
                        SELECT HAS_PERMS_BY_NAME(NULL, 'DATABASE', 'BACKUP DATABASE') as HasBackupPermission";

                    using (SqlCommand cmd = new SqlCommand(sql, conn))
                    {
                        object result = cmd.ExecuteScalar();
                        // Convert.ToBoolean maps 1 to true and 0 to false. A NULL result arrives
                        // as DBNull, fails the conversion and, like a connection error, ends up as
                        // false.
                        return Convert.ToBoolean(result);
                    }
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Obtiene el tamaño estimado de la base de datos
        /// </summary>
        public decimal ObtenerTamanoBaseDatos()
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(connectionString))
                {
                    conn.Open();

                    // FILEPROPERTY gives used space in 8 KB pages, so pages × 8 / 1024 is
                    // megabytes: 1,280 pages → 1,280 × 8 / 1024 = 10 MB. The type filter keeps log
                    // files out, so the figure covers data files only.
                    string sql = $@"
                        SELECT 
                            SUM(CAST(FILEPROPERTY(name, 'SpaceUsed') AS BIGINT) * 8.0 / 1024) as TamanoMB
                        FROM sys.database_files 
                        WHERE type = 0"; // Solo archivos de datos

                    using (SqlCommand cmd = new SqlCommand(sql, conn))
                    {
                        object result = cmd.ExecuteScalar();
                        // SUM over no rows is NULL, which arrives as DBNull and becomes 0. Errors
                        // also give 0, so a 0 does not tell an empty result from a failure.
                        return result != DBNull.Value ? Convert.ToDecimal(result) : 0;
                    }
                }
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Lista los archivos de backup existentes en la carpeta de la aplicación
        /// </summary>
        public string[] ListarBackupsExistentes()
        {
            // Searches only the top level of the Backups folder under the application directory,
            // which is the default target of both backup methods. Backups written to a custom path
            // are not listed, and any I/O error gives an empty array.
            try
            {
                string appDirectory = AppDomain.CurrentDomain.BaseDirectory;
                string backupFolder = Path.Combine(appDirectory, "Backups");

                if (Directory.Exists(backupFolder))
                {
                    // Full paths, in whatever order the file system returns them.
                    return Directory.GetFiles(backupFolder, "*.bak", SearchOption.TopDirectoryOnly);
                }
                return new string[0];
            }
            catch
            {
                return new string[0];
            }
        }

        /// <summary>
        /// Obtiene información sobre la edición de SQL Server
        /// </summary>
        public string ObtenerEdicionSQLServer()
        {
            // Returns a line like "<Edition> (<label>) - Versión: <version>". It returns "No
            // disponible" when the query yields no row and "Error: ..." on failure.
            try
            {
                using (SqlConnection conn = new SqlConnection(connectionString))
                {
                    conn.Open();

                    string sql = @"
                        SELECT 
                            SERVERPROPERTY('Edition') as Edition,
                            SERVERPROPERTY('EngineEdition') as EngineEdition,
                            SERVERPROPERTY('ProductVersion') as Version";

                    using (SqlCommand cmd = new SqlCommand(sql, conn))
                    {
                        using (SqlDataReader reader = cmd.ExecuteReader())
                        {
                            if (reader.Read())
                            {
                                string edition = reader["Edition"].ToString();
                                int engineEdition = Convert.ToInt32(reader["EngineEdition"]);
                                string version = reader["Version"].ToString();

                                // Mapear EngineEdition a nombre legible
                                string editionName = "";
                                // Turns the numeric engine edition into a label. Any value outside
                                // 1–6 becomes "Desconocido", while the raw Edition text is still
                                // shown beside it.
                                switch (engineEdition)
                                {
                                    case 1: editionName = "Personal/Desktop"; break;
                                    case 2: editionName = "Standard"; break;
                                    case 3: editionName = "Enterprise"; break;
                                    case 4: editionName = "Express"; break;
                                    case 5: editionName = "SQL Database"; break;
                                    case 6: editionName = "SQL Data Warehouse"; break;
                                    default: editionName = "Desconocido"; break;
                                }

                                return $"{edition} ({editionName}) - Versión: {version}";
                            }
                        }
                    }
                }

                return "No disponible";
            }
            catch (Exception ex)
            {
                return $"Error: {ex.Message}";
            }
        }

        /// <summary>
        /// Nothing to release, because every connection is opened and closed inside its own method.
        /// </summary>
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }
    }
}
