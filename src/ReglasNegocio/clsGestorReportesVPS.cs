/*
 * Sends period reports from the local point-of-sale database to a web reporting server over HTTP,
 * and keeps a local queue of reports that could not be sent. EnviarReporteAWeb checks that the
 * server is reachable, loads company data from the InformacionEmpresa table, builds a snake_case
 * JSON payload and posts it. On success it deletes the queued row for that period; on a retryable
 * failure it stores the serialized report in ReportesPendientesWeb. A Windows Forms timer started
 * in the constructor replays queued rows every 15 minutes through the same EnviarReporteAWeb path
 * and counts attempts per row. Each public method catches its own exceptions and reports failure
 * through its return value and daily log files.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Net.Http;
using System.Net;
using System.Threading.Tasks;
using System.Configuration;
using SELRAZO.AccesoDatos;
using SELRAZO.Reportes;
using Newtonsoft.Json;

namespace SELRAZO.ReglasNegocio
{
    public class clsGestorReportesVPS
    {
        /// <summary>
        /// Base address for every endpoint; each request appends a path such as /reportes-desde-pos
        /// to it, so a trailing slash in the configured value would produce a double slash in each
        /// URL.
        /// </summary>
        private readonly string WEB_API_URL;
        /// <summary>
        /// One HttpClient shared by all requests for the object's lifetime; its 30-second timeout
        /// caps every call, including the probe in ProbarConexionWeb, which sets no shorter limit.
        /// </summary>
        private readonly HttpClient httpClient;
        private readonly clsAccesoDatos _accesoDatos;

        /// <summary>
        /// Everything runs inside one try, so if any step throws, the fields after it stay
        /// unassigned (for example the timer is never started) and the failure is only logged.
        /// </summary>
        public clsGestorReportesVPS()
        {
            // When the WebReportesURL app setting is absent, the local fallback address is used,
            // and the constructor logs whichever URL ends up configured.
            try
            {
                // 🎯 URL actualizada al servidor VPS
                WEB_API_URL = ConfigurationManager.AppSettings["WebReportesURL"] ?? "http://127.0.0.1:7120/reportes";
                httpClient = new HttpClient();
                // Thirty seconds bounds any single request; a timeout surfaces as
                // TaskCanceledException, which RealizarEnvioHTTP maps to a retryable result.
                httpClient.Timeout = TimeSpan.FromSeconds(30);
                _accesoDatos = new clsAccesoDatos();

                LogToFile("🚀 GestorReportesVPS inicializado correctamente");
                LogToFile($"📡 URL configurada: {WEB_API_URL}");

                // Timer de sincronización automática
                timerSincronizacion = new System.Windows.Forms.Timer();
                // 900000 ms = 15 min × 60 s × 1000 ms. Windows Forms timers raise Tick through the
                // message loop of the creating thread, so replays only happen while that thread is
                // pumping messages.
                timerSincronizacion.Interval = 900000; // 15 minutos
                // Each tick calls SincronizarReportesPendientes, which replays rows stored by
                // GuardarReportePendiente.
                timerSincronizacion.Tick += TimerSincronizacion_Tick;
                timerSincronizacion.Start();
                LogToFile("⏰ Timer de sincronización iniciado (cada 15 minutos)");
            }
            catch (Exception ex)
            {
                LogError($"Error al inicializar GestorReportesVPS: {ex.Message}", ex);
            }
        }

        /// <summary>
        /// Envía un reporte a la página web VPS
        /// </summary>
        public async Task<ResultadoEnvioReporte> EnviarReporteAWeb(ReporteData reporteData, string periodo)
        {
            // The failure paths differ in what they queue. Unreachable server and exceptions
            // always queue the report. An HTTP failure queues it only when RealizarEnvioHTTP flags
            // it retryable. A missing company row returns without queuing.
            try
            {
                LogToFile($"📤 Iniciando envío de reporte a web - Período: {periodo}");

                // Verificar conectividad
                bool tieneConectividad = await VerificarConectividadWeb();
                if (!tieneConectividad)
                {
                    LogToFile("⚠️ Sin conectividad a página web - Guardando para envío posterior");
                    // GuardarReportePendiente inserts only when no row exists for the period, so
                    // repeated failures for one period, including replays from the timer, keep a
                    // single queue row.
                    GuardarReportePendiente(reporteData, periodo);
                    return new ResultadoEnvioReporte
                    {
                        Exito = false,
                        EnviadoAWeb = false,
                        MensajeError = "Sin conectividad - Guardado para reintento posterior",
                        ReintentarMasTarde = true
                    };
                }

                // Obtener información de empresa desde BD local
                var empresaInfo = ObtenerInformacionEmpresaLocal();
                // Null means either no row in InformacionEmpresa or a query error; this result
                // leaves ReintentarMasTarde false, so nothing is queued.
                if (empresaInfo == null)
                {
                    LogToFile("❌ No se pudo obtener información de la empresa local");
                    return new ResultadoEnvioReporte
                    {
                        Exito = false,
                        EnviadoAWeb = false,
                        MensajeError = "Error al obtener información de empresa local"
                    };
                }

                // Preparar datos del reporte en formato JSON para VPS
                var datosParaWeb = PrepararDatosParaWeb(reporteData, periodo, empresaInfo);

                // Realizar envío HTTP al VPS
                var resultado = await RealizarEnvioHTTP(datosParaWeb);
                
                if (resultado.Exito)
                {
                    // MarcarReportesPendientesComoEnviados deletes every queued row for the
                    // period, which is how a successful timer replay removes its own row.
                    LogToFile($"✅ Reporte enviado exitosamente a la web - Período: {periodo}");
                    
                    // Marcar reportes locales como enviados
                    MarcarReportesPendientesComoEnviados(periodo);
                }
                else
                {
                    LogToFile($"❌ Error al enviar reporte a la web: {resultado.MensajeError}");
                    
                    // Si es error temporal, guardar para reintento
                    if (resultado.ReintentarMasTarde)
                    {
                        // Reached for 408, 500, 502 and 503 responses, network errors and
                        // timeouts; statuses such as 400 or 404 are returned without queuing.
                        GuardarReportePendiente(reporteData, periodo);
                    }
                }

                return resultado;
            }
            catch (Exception ex)
            {
                LogError($"Error en EnviarReporteAWeb: {ex.Message}", ex);
                // Any exception, including a NullReferenceException from a report whose
                // Estadisticas or detail objects are null, queues the report for the timer to
                // retry.
                GuardarReportePendiente(reporteData, periodo);
                return new ResultadoEnvioReporte
                {
                    Exito = false,
                    EnviadoAWeb = false,
                    MensajeError = $"Excepción: {ex.Message}",
                    ReintentarMasTarde = true
                };
            }
        }
        /// <summary>
        /// Verifica conectividad con la página web VPS
        /// </summary>
        public async Task<bool> ProbarConexionWeb()
        {
            // Unlike VerificarConectividadWeb, this probe has no 10-second cap and may wait up to
            // the client's 30-second timeout; it also logs the response body. A non-success status
            // or any exception gives false.
            try
            {
                LogToFile("🔍 Probando conexión con la página web...");

                var url = $"{WEB_API_URL}/test-pos-connection";
                var response = await httpClient.GetAsync(url);

                if (response.IsSuccessStatusCode)
                {
                    var responseContent = await response.Content.ReadAsStringAsync();
                    LogToFile($"✅ Conexión exitosa con la página web: {responseContent}");
                    return true;
                }
                else
                {
                    LogToFile($"❌ Error HTTP {response.StatusCode} al probar conexión");
                    return false;
                }
            }
            catch (Exception ex)
            {
                LogToFile($"❌ Error al probar conexión web: {ex.Message}");
                return false;
            }
        }

        /// <summary>
        /// Obtiene estadísticas de envíos de reportes
        /// </summary>
        public string ObtenerEstadisticasReportes()
        {
            // Builds a plain-text summary. The sent and error counts depend on the markers 'Web:
            // OK' and 'Web: ERROR' inside Control_Reportes.Observaciones, which nothing in this
            // class writes.
            var stats = new StringBuilder();

            try
            {
                stats.AppendLine("=== ESTADÍSTICAS DE REPORTES VPS ===");
                stats.AppendLine($"Fecha: {DateTime.Now:dd/MM/yyyy HH:mm:ss}");
                stats.AppendLine($"URL configurada: {WEB_API_URL}");
                stats.AppendLine();

                // Estadísticas de reportes enviados exitosamente
                var queryEnviados = @"
                    SELECT COUNT(*) FROM Control_Reportes 
                    WHERE Observaciones LIKE '%Web: OK%'";

                var dtEnviados = _accesoDatos.EjecutarQry(queryEnviados);
                // A null table or empty result gives 0, because the null-conditional comparison
                // evaluates to false when dtEnviados is null.
                int enviadosExitosos = dtEnviados?.Rows.Count > 0 ? Convert.ToInt32(dtEnviados.Rows[0][0]) : 0;

                // Estadísticas de reportes con error
                var queryConError = @"
                    SELECT COUNT(*) FROM Control_Reportes 
                    WHERE Observaciones LIKE '%Web: ERROR%'";

                var dtConError = _accesoDatos.EjecutarQry(queryConError);
                int conError = dtConError?.Rows.Count > 0 ? Convert.ToInt32(dtConError.Rows[0][0]) : 0;

                // Reportes pendientes de envío
                var queryPendientes = @"
                    SELECT COUNT(*) FROM ReportesPendientesWeb";

                // Counts every queued row, including rows that reached 5 attempts and are no
                // longer replayed. If the queue table has never been created, this throws and the
                // catch appends the error after the lines already written.
                var dtPendientes = _accesoDatos.EjecutarQry(queryPendientes);
                int pendientes = dtPendientes?.Rows.Count > 0 ? Convert.ToInt32(dtPendientes.Rows[0][0]) : 0;

                stats.AppendLine($"Reportes enviados exitosamente: {enviadosExitosos}");
                stats.AppendLine($"Reportes con error de envío: {conError}");
                stats.AppendLine($"Reportes pendientes de envío: {pendientes}");

                // Pending rows are left out of the rate. Example: 8 OK and 2 ERROR give 8 / 10 ×
                // 100 = 80.0%. With no marked rows the rate line is omitted, which avoids dividing
                // by zero.
                var total = enviadosExitosos + conError;
                if (total > 0)
                {
                    var tasa = ((double)enviadosExitosos / total) * 100;
                    stats.AppendLine($"Tasa de éxito: {tasa:F1}%");
                }

                stats.AppendLine();
                stats.AppendLine("=== CONFIGURACIÓN ===");
                stats.AppendLine("Verifique en web.config:");
                stats.AppendLine("- WebReportesURL: URL de su página web");
                stats.AppendLine("- EmpresaNIT, EmpresaEmail, EmpresaTelefono (opcionales)");
            }
            catch (Exception ex)
            {
                // Errors become part of the returned text, so the caller always receives a string.
                stats.AppendLine($"Error al obtener estadísticas: {ex.Message}");
            }

            return stats.ToString();
        }
        /// <summary>
        /// Notifica que un reporte ha sido facturado desde el POS
        /// </summary>
        public async Task<bool> NotificarFacturacionReporte(string periodo, string numeroFactura, string clienteNIT)
        {
            // Posts the invoicing state for a period. Unlike report sending, nothing is queued
            // when the server is unreachable, so a false return means the notification is lost
            // unless the caller retries.
            try
            {
                LogToFile($"📋 Notificando facturación del reporte - Período: {periodo}, Factura: {numeroFactura}");

                bool tieneConectividad = await VerificarConectividadWeb();
                if (!tieneConectividad)
                {
                    LogToFile("⚠️ Sin conectividad a página web - No se pudo notificar facturación");
                    return false;
                }

                // Property names are serialized as written, so these snake_case names are the keys
                // the server receives; the timestamp is local time without a UTC offset.
                var datosFacturacion = new
                {
                    periodo = periodo,
                    numero_factura = numeroFactura,
                    cliente_nit = clienteNIT,
                    fecha_facturacion = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss"),
                    facturado = true,
                    notas = "Facturado desde sistema POS SELRAZO"
                };

                bool resultado = await RealizarNotificacionFacturacion(datosFacturacion);
                
                if (resultado)
                {
                    LogToFile($"✅ Facturación notificada exitosamente - Período: {periodo}");
                }
                else
                {
                    LogToFile($"❌ Error al notificar facturación - Período: {periodo}");
                }

                return resultado;
            }
            catch (Exception ex)
            {
                LogError($"Error en NotificarFacturacionReporte: {ex.Message}", ex);
                return false;
            }
        }

        /// <summary>
        /// Busca reportes pendientes de facturación en el servidor web
        /// </summary>
        public async Task<List<ReportePendienteFacturacion>> ObtenerReportesPendientesFacturacion()
        {
            // An empty list is returned when the server is unreachable, on an HTTP error, on a
            // null JSON body and on an exception, so callers can only tell "nothing pending" from
            // a failure through the log.
            try
            {
                LogToFile("🔍 Obteniendo reportes pendientes de facturación...");

                var reportesPendientes = new List<ReportePendienteFacturacion>();

                bool tieneConectividad = await VerificarConectividadWeb();
                if (!tieneConectividad)
                {
                    LogToFile("⚠️ Sin conectividad a página web");
                    return reportesPendientes;
                }

                var url = $"{WEB_API_URL}/reportes-pendientes-facturacion";
                // The reachability probe before this means each call makes two requests to the
                // server.
                var response = await httpClient.GetAsync(url);

                if (response.IsSuccessStatusCode)
                {
                    var jsonResponse = await response.Content.ReadAsStringAsync();
                    // A body of "null" deserializes to null and keeps the empty list; malformed
                    // JSON throws and lands in the catch.
                    var reportes = JsonConvert.DeserializeObject<List<ReportePendienteFacturacion>>(jsonResponse);
                    
                    if (reportes != null)
                    {
                        reportesPendientes = reportes;
                        LogToFile($"✅ Se obtuvieron {reportesPendientes.Count} reportes pendientes de facturación");
                    }
                }
                else
                {
                    LogToFile($"❌ Error HTTP {response.StatusCode} al obtener reportes pendientes");
                }

                return reportesPendientes;
            }
            catch (Exception ex)
            {
                LogError($"Error obteniendo reportes pendientes: {ex.Message}", ex);
                return new List<ReportePendienteFacturacion>();
            }
        }

        #region Métodos Privados

        /// <summary>
        /// Races the probe request against a 10-second delay, and whichever finishes first decides
        /// the result. When the delay wins, the request is not cancelled; it simply stops being
        /// awaited. A non-success status, a timeout or a request exception all give false.
        /// </summary>
        private async Task<bool> VerificarConectividadWeb()
        {
            try
            {
                var connectTask = httpClient.GetAsync($"{WEB_API_URL}/test-pos-connection");
                var timeoutTask = Task.Delay(10000); // 10 segundos timeout

                var completedTask = await Task.WhenAny(connectTask, timeoutTask);
                
                if (completedTask == connectTask)
                {
                    // Awaiting the finished task rethrows any exception from the request, and the
                    // catch turns it into false.
                    var response = await connectTask;
                    return response.IsSuccessStatusCode;
                }
                
                LogToFile("❌ Timeout de conectividad web");
                return false;
            }
            catch (Exception ex)
            {
                LogToFile($"❌ Error de conectividad web: {ex.Message}");
                return false;
            }
        }

        /// <summary>
        /// Builds an anonymous object whose property names become the JSON keys that
        /// RealizarEnvioHTTP posts. Subtotal, IVA, the received, accepted and rejected counts and
        /// reporteData.Empresa are not sent, and numero is always 1.
        /// </summary>
        private object PrepararDatosParaWeb(ReporteData reporteData, string periodo, InformacionEmpresa empresaInfo)
        {
            // Math.Round uses banker's rounding to two decimals: 87.456 becomes 87.46, and 87.125
            // becomes 87.12.
            return new
            {
                periodo = periodo,
                numero = 1,
                fecha_generacion = reporteData.FechaGeneracion.ToString("yyyy-MM-ddTHH:mm:ss"),
                total_documentos = reporteData.Estadisticas.TotalDocumentos,
                documentos_exitosos = reporteData.Estadisticas.DocumentosExitosos,
                valor_total = reporteData.Estadisticas.TotalValor,
                tasa_exito = Math.Round(reporteData.Estadisticas.TasaExito, 2),
                contenido_completo = reporteData.ContenidoCompleto,
                
                // Datos de la empresa
                empresa = new
                {
                    razon_social = empresaInfo.RazonSocial,
                    nombre_comercial = empresaInfo.NombreComercial,
                    nit = empresaInfo.Nit,
                    email = empresaInfo.Email,
                    telefono = empresaInfo.Telefono
                },
                
                // Detalle por tipos de documento
                detalle_facturas = new
                {
                    total_documentos = reporteData.DetalleFacturas.TotalDocumentos,
                    documentos_exitosos = reporteData.DetalleFacturas.DocumentosExitosos,
                    valor_total = reporteData.DetalleFacturas.TotalValor,
                    tasa_exito = Math.Round(reporteData.DetalleFacturas.TasaExito, 2)
                },
                
                detalle_gastos = new
                {
                    total_documentos = reporteData.DetalleGastos.TotalDocumentos,
                    documentos_exitosos = reporteData.DetalleGastos.DocumentosExitosos,
                    valor_total = reporteData.DetalleGastos.TotalValor,
                    tasa_exito = Math.Round(reporteData.DetalleGastos.TasaExito, 2)
                },
                
                observaciones = "Reporte enviado desde sistema POS SELRAZO"
            };
        }

        /// <summary>
        /// Serializes the payload with Newtonsoft and posts it to /reportes-desde-pos; on success
        /// the server's response body is kept in RespuestaServidor.
        /// </summary>
        private async Task<ResultadoEnvioReporte> RealizarEnvioHTTP(object datos)
        {
            try
            {
                string jsonData = JsonConvert.SerializeObject(datos);
                var content = new StringContent(jsonData, Encoding.UTF8, "application/json");
                
                var url = $"{WEB_API_URL}/reportes-desde-pos";
                var response = await httpClient.PostAsync(url, content);

                if (response.IsSuccessStatusCode)
                {
                    var responseContent = await response.Content.ReadAsStringAsync();
                    LogToFile($"✅ Respuesta exitosa de la web: {responseContent}");
                    
                    return new ResultadoEnvioReporte
                    {
                        Exito = true,
                        EnviadoAWeb = true,
                        RespuestaServidor = responseContent
                    };
                }
                else
                {
                    var errorContent = await response.Content.ReadAsStringAsync();
                    // Only 408, 500, 502 and 503 count as temporary; a 404, for example, yields
                    // ReintentarMasTarde false, and EnviarReporteAWeb then does not queue the
                    // report.
                    var reintentarMasTarde = response.StatusCode == HttpStatusCode.RequestTimeout ||
                                           response.StatusCode == HttpStatusCode.InternalServerError ||
                                           response.StatusCode == HttpStatusCode.BadGateway ||
                                           response.StatusCode == HttpStatusCode.ServiceUnavailable;

                    return new ResultadoEnvioReporte
                    {
                        Exito = false,
                        EnviadoAWeb = false,
                        MensajeError = $"HTTP {response.StatusCode}: {errorContent}",
                        ReintentarMasTarde = reintentarMasTarde
                    };
                }
            }
            catch (HttpRequestException ex)
            {
                // Network failures such as a refused connection or name resolution errors are
                // treated as temporary.
                return new ResultadoEnvioReporte
                {
                    Exito = false,
                    EnviadoAWeb = false,
                    MensajeError = $"Error de red: {ex.Message}",
                    ReintentarMasTarde = true
                };
            }
            catch (TaskCanceledException)
            {
                // HttpClient reports its 30-second timeout as TaskCanceledException. Exception
                // types not caught here propagate to the catch in EnviarReporteAWeb, which queues
                // the report.
                return new ResultadoEnvioReporte
                {
                    Exito = false,
                    EnviadoAWeb = false,
                    MensajeError = "Timeout de conexión",
                    ReintentarMasTarde = true
                };
            }
        }

        /// <summary>
        /// Queues at most one row per period, and the first stored payload wins, so a later,
        /// different report for a period already queued is not saved. The whole ReporteData is
        /// stored as JSON so SincronizarReportesPendientes can rebuild it. Errors are only logged,
        /// including a period longer than the 10-character column.
        /// </summary>
        private void GuardarReportePendiente(ReporteData reporteData, string periodo)
        {
            try
            {
                // Crear tabla si no existe
                CrearTablaReportesPendientes();

                // The existence check and the insert run in one batch; Intentos starts at 0 and
                // UltimoIntento stays null until the first failed replay.
                var query = @"
                    IF NOT EXISTS (SELECT 1 FROM ReportesPendientesWeb WHERE Periodo = @Periodo)
                    BEGIN
                        INSERT INTO ReportesPendientesWeb (
                            Periodo, 
                            FechaCreacion, 
                            DatosReporte, 
                            Intentos
                        ) VALUES (
                            @Periodo, 
                            GETDATE(), 
                            @DatosReporte, 
                            0
                        )
                    END";

                var parametros = new[]
                {
                    new SqlParameter("@Periodo", periodo),
                    new SqlParameter("@DatosReporte", JsonConvert.SerializeObject(reporteData))
                };

                _accesoDatos.EjecutarComando(query, parametros);
                LogToFile($"💾 Reporte guardado para envío posterior: {periodo}");
            }
            catch (Exception ex)
            {
                LogError($"Error al guardar reporte pendiente: {ex.Message}", ex);
            }
        }

        /// <summary>
        /// Runs before every queue insert and creates the table only when no table of that name
        /// exists in any schema. If creation fails, it is only logged, and the following insert
        /// then fails and is logged on its own.
        /// </summary>
        private void CrearTablaReportesPendientes()
        {
            try
            {
                var query = @"
                    IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'ReportesPendientesWeb')
                    BEGIN
                        CREATE TABLE ReportesPendientesWeb (
                            ID INT IDENTITY(1,1) PRIMARY KEY,
                            Periodo VARCHAR(10) NOT NULL,
                            FechaCreacion DATETIME NOT NULL,
                            DatosReporte NTEXT NOT NULL,
                            Intentos INT DEFAULT 0,
                            UltimoIntento DATETIME NULL,
                            UltimoError NTEXT NULL
                        )
                    END";

                _accesoDatos.EjecutarComando(query, new SqlParameter[0]);
            }
            catch (Exception ex)
            {
                LogError($"Error al crear tabla de reportes pendientes: {ex.Message}", ex);
            }
        }

        /// <summary>
        /// Deletes by period, not by ID, so it removes the row whether the send came from a caller
        /// or from the timer; a period that was never queued deletes nothing.
        /// </summary>
        private void MarcarReportesPendientesComoEnviados(string periodo)
        {
            try
            {
                // Eliminar el reporte de la tabla de pendientes
                var query = "DELETE FROM ReportesPendientesWeb WHERE Periodo = @Periodo";
                var parametros = new[] { new SqlParameter("@Periodo", periodo) };
                
                _accesoDatos.EjecutarComando(query, parametros);
                LogToFile($"🗑️ Reporte pendiente eliminado (enviado exitosamente): {periodo}");
            }
            catch (Exception ex)
            {
                LogError($"Error al marcar reporte como enviado: {ex.Message}", ex);
            }
        }

        /// <summary>
        /// Reads only the first row of InformacionEmpresa; without ORDER BY, which row that is when
        /// there are several is up to the database. DBNull values become empty strings through
        /// ToString. Direccion and Celular are loaded but not sent. Returns null when there are no
        /// rows or on any error, including a null table, which throws at dt.Rows.
        /// </summary>
        private InformacionEmpresa ObtenerInformacionEmpresaLocal()
        {
            try
            {
                var query = @"
                    SELECT 
                        Nit, 
                        RazonSocial, 
                        NombreComercial,
                        Direccion,
                        Telefono,
                        Celular,
                        email
                    FROM InformacionEmpresa";

                var dt = _accesoDatos.EjecutarQry(query);
                
                if (dt.Rows.Count > 0)
                {
                    var row = dt.Rows[0];
                    
                    return new InformacionEmpresa
                    {
                        Nit = row["Nit"]?.ToString() ?? "",
                        RazonSocial = row["RazonSocial"]?.ToString() ?? "",
                        NombreComercial = row["NombreComercial"]?.ToString() ?? "",
                        Direccion = row["Direccion"]?.ToString() ?? "",
                        Telefono = row["Telefono"]?.ToString() ?? "",
                        Celular = row["Celular"]?.ToString() ?? "",
                        Email = row["email"]?.ToString() ?? ""
                    };
                }
            }
            catch (Exception ex)
            {
                LogError($"ObtenerInformacionEmpresaLocal: {ex.Message}", ex);
            }

            return null;
        }

        /// <summary>
        /// Same POST pattern as RealizarEnvioHTTP but to /actualizar-estado-facturacion; it returns
        /// true only on a success status, and every error, including timeouts, becomes false.
        /// </summary>
        private async Task<bool> RealizarNotificacionFacturacion(object datos)
        {
            try
            {
                string jsonData = JsonConvert.SerializeObject(datos);
                var content = new StringContent(jsonData, Encoding.UTF8, "application/json");
                
                var url = $"{WEB_API_URL}/actualizar-estado-facturacion";
                var response = await httpClient.PostAsync(url, content);

                if (response.IsSuccessStatusCode)
                {
                    var responseContent = await response.Content.ReadAsStringAsync();
                    LogToFile($"✅ Respuesta exitosa de notificación: {responseContent}");
                    return true;
                }
                else
                {
                    var errorContent = await response.Content.ReadAsStringAsync();
                    LogToFile($"❌ Error HTTP {response.StatusCode} en notificación: {errorContent}");
                    return false;
                }
            }
            catch (Exception ex)
            {
                LogToFile($"❌ Excepción en notificación de facturación: {ex.Message}");
                return false;
            }
        }

        // Variable para el timer de sincronización
        private System.Windows.Forms.Timer timerSincronizacion;
        /// <summary>
        /// Prevents overlapping replays: a tick that arrives while an earlier run is still awaiting
        /// returns at once. The flag is cleared in a finally, so an exception cannot leave it set.
        /// </summary>
        private bool sincronizacionEnProceso = false;

        /// <summary>
        /// The handler is async void to match the event signature; SincronizarReportesPendientes
        /// catches its own exceptions, so none reaches the message loop.
        /// </summary>
        private async void TimerSincronizacion_Tick(object sender, EventArgs e)
        {
            await SincronizarReportesPendientes();
        }

        /// <summary>
        /// Sincroniza automáticamente los reportes pendientes cuando hay conectividad
        /// </summary>
        private async Task SincronizarReportesPendientes()
        {
            if (sincronizacionEnProceso) return;
            sincronizacionEnProceso = true;

            try
            {
                LogToFile("🔄 Iniciando sincronización de reportes pendientes...");

                // Verificar conectividad
                bool tieneConectividad = await VerificarConectividadWeb();
                if (!tieneConectividad)
                {
                    LogToFile("⚠️ Sin conectividad - Sincronización pospuesta");
                    return;
                }

                // Obtener reportes pendientes
                var query = @"
                    SELECT ID, Periodo, DatosReporte, Intentos 
                    FROM ReportesPendientesWeb 
                    WHERE Intentos < 5 
                    ORDER BY FechaCreacion";

                // Replays rows with fewer than 5 attempts, oldest first. Example: a row at
                // Intentos 4 that fails again is set to 5, is skipped from then on, and stays in
                // the table until a later send for its period succeeds.
                var dtPendientes = _accesoDatos.EjecutarQry(query);

                // A null table and an empty result are both treated as nothing to sync.
                if (dtPendientes?.Rows.Count > 0)
                {
                    LogToFile($"📋 Encontrados {dtPendientes.Rows.Count} reportes pendientes para sincronizar");

                    foreach (DataRow row in dtPendientes.Rows)
                    {
                        try
                        {
                            int id = Convert.ToInt32(row["ID"]);
                            string periodo = row["Periodo"].ToString();
                            string datosJson = row["DatosReporte"].ToString();
                            int intentos = Convert.ToInt32(row["Intentos"]);

                            LogToFile($"📤 Intentando enviar reporte pendiente: {periodo} (Intento #{intentos + 1})");

                            // Deserializar y reenviar
                            var reporteData = JsonConvert.DeserializeObject<ReporteData>(datosJson);
                            // Resending goes through EnviarReporteAWeb, which probes the server
                            // again and deletes the row by period on success. On failure it tries
                            // to queue again, which adds nothing because the row for that period
                            // already exists.
                            var resultado = await EnviarReporteAWeb(reporteData, periodo);

                            // Success needs no bookkeeping here because EnviarReporteAWeb already
                            // removed the row; any failure, including a missing company row,
                            // increments Intentos for this ID.
                            if (resultado.Exito)
                            {
                                LogToFile($"✅ Reporte pendiente enviado exitosamente: {periodo}");
                            }
                            else
                            {
                                // Actualizar intentos
                                ActualizarIntentosReportePendiente(id, intentos + 1, resultado.MensajeError);
                                LogToFile($"❌ Error en reporte pendiente {periodo}: {resultado.MensajeError}");
                            }
                        }
                        catch (Exception ex)
                        {
                            // A bad row, such as unparseable JSON, is logged and skipped without
                            // changing its attempt count, so it is read again on every tick.
                            LogError($"Error procesando reporte pendiente: {ex.Message}", ex);
                        }
                    }
                }
                else
                {
                    LogToFile("✅ No hay reportes pendientes para sincronizar");
                }
            }
            catch (Exception ex)
            {
                LogError($"SincronizarReportesPendientes: {ex.Message}", ex);
            }
            finally
            {
                sincronizacionEnProceso = false;
            }
        }

        /// <summary>
        /// Records the attempt count, the time and the last error for one row by ID; a null error
        /// is stored as an empty string.
        /// </summary>
        private void ActualizarIntentosReportePendiente(int id, int intentos, string ultimoError)
        {
            try
            {
                var query = @"
                    UPDATE ReportesPendientesWeb 
                    SET Intentos = @Intentos, 
                        UltimoIntento = GETDATE(),
                        UltimoError = @UltimoError
                    WHERE ID = @ID";

                var parametros = new[]
                {
                    new SqlParameter("@ID", id),
                    new SqlParameter("@Intentos", intentos),
                    new SqlParameter("@UltimoError", ultimoError ?? "")
                };

                _accesoDatos.EjecutarComando(query, parametros);
            }
            catch (Exception ex)
            {
                LogError($"Error al actualizar intentos: {ex.Message}", ex);
            }
        }

        /// <summary>
        /// Appends to one file per day in a Logs folder under the application base directory, named
        /// ReportesVPS_ plus the date as yyyyMMdd. The folder is created on demand, and every
        /// exception is swallowed so logging never breaks a caller.
        /// </summary>
        private void LogToFile(string mensaje)
        {
            try
            {
                var logPath = AppDomain.CurrentDomain.BaseDirectory;
                var logCarpeta = System.IO.Path.Combine(logPath, "Logs");
                
                if (!System.IO.Directory.Exists(logCarpeta))
                    System.IO.Directory.CreateDirectory(logCarpeta);

                var archivoLog = System.IO.Path.Combine(logCarpeta, $"ReportesVPS_{DateTime.Now:yyyyMMdd}.log");
                var linea = $"{DateTime.Now:yyyy-MM-dd HH:mm:ss} - {mensaje}{Environment.NewLine}";

                System.IO.File.AppendAllText(archivoLog, linea);
            }
            catch { }
        }

        /// <summary>
        /// Writes to a separate daily error file; when an exception is given, its message and stack
        /// trace follow on extra lines separated by "\n".
        /// </summary>
        private void LogError(string mensaje, Exception ex = null)
        {
            try
            {
                var logPath = AppDomain.CurrentDomain.BaseDirectory;
                var logCarpeta = System.IO.Path.Combine(logPath, "Logs");
                
                if (!System.IO.Directory.Exists(logCarpeta))
                    System.IO.Directory.CreateDirectory(logCarpeta);

                var archivoLog = System.IO.Path.Combine(logCarpeta, $"ReportesVPS_Error_{DateTime.Now:yyyyMMdd}.log");
                var linea = $"{DateTime.Now:yyyy-MM-dd HH:mm:ss} - {mensaje}";
                
                if (ex != null)
                {
                    linea += $"\nExcepción: {ex.Message}\nStack Trace: {ex.StackTrace}";
                }
                
                linea += Environment.NewLine;
                
                System.IO.File.AppendAllText(archivoLog, linea);
            }
            catch { }
        }

        /// <summary>
        /// Stops the timer first so no tick starts after the client is gone, then disposes the
        /// shared HttpClient. Later sends fail inside their own catches; for EnviarReporteAWeb the
        /// probe returns false and the report is queued.
        /// </summary>
        public void Dispose()
        {
            try
            {
                LogToFile("🔧 Liberando recursos del gestor de reportes VPS...");
                
                // Liberar timer de sincronización
                if (timerSincronizacion != null)
                {
                    timerSincronizacion.Stop();
                    timerSincronizacion.Dispose();
                }
                
                httpClient?.Dispose();
                LogToFile("✅ Recursos liberados correctamente");
            }
            catch (Exception ex)
            {
                LogError($"Error al liberar recursos: {ex.Message}", ex);
            }
        }

        #endregion
    }

    // Clases auxiliares
    public class ResultadoEnvioReporte
    {
        /// <summary>
        /// Exito and EnviadoAWeb are set together on every path shown and are true only after a
        /// success response.
        /// </summary>
        public bool Exito { get; set; }
        public bool EnviadoAWeb { get; set; }
        public string MensajeError { get; set; }
        public string RespuestaServidor { get; set; }
        /// <summary>
        /// Tells EnviarReporteAWeb whether to queue a failed send. It is true when the server is
        /// unreachable, for network errors, timeouts and exceptions, and for 408, 500, 502 and 503
        /// responses.
        /// </summary>
        public bool ReintentarMasTarde { get; set; }
    }
}
