/*
 * Builds a monthly plain-text report that combines electronic invoice rows from fe_documentos with
 * expense rows from Gastos1. It sends the report by SMTP email and hands a structured copy to
 * _gestorVPS.EnviarReporteAWeb, then records in Control_Reportes each period that reached at least
 * one channel. The month being reported lives in the shared field reportMonth: the scheduled run
 * uses the month before construction, while the backfill and manual resend methods point it at
 * another month, run the generators, and restore it in a finally block. Every generation follows
 * the same order: header, global body, email with retries, web upload, then RegistrarEnvioReporte,
 * whose rows are what ReporteYaEnviado and the backfill lookups later read to skip months. Most
 * steps catch their own exceptions and write to daily log files through LogError, so a failed
 * channel is recorded as ERROR instead of stopping the run.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Net;
using System.Net.Mail;
using System.Text;
using System.IO;
using System.Threading.Tasks;
using System.Collections.Generic;
using SELRAZO.AccesoDatos;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Reportes
{
    /// <summary>
    /// Administra la generación y envío de reportes mensuales consolidados para facturas y gastos
    /// Versión con integración VPS/Página Web
    /// </summary>
    public class ReporteMensualManager
    {
        #region Campos Privados
        
        /// <summary>
        /// Data-access object used for every query and command in this class; the code treats a
        /// null DataTable from it the same as an empty result.
        /// </summary>
        private readonly clsAccesoDatos _accesoDatos;
        /// <summary>
        /// Gateway for the web side. It receives the assembled ReporteData, supplies statistics
        /// text and a connectivity probe for ObtenerEstadisticasCompletasAsync, and is the only
        /// resource released by Dispose.
        /// </summary>
        private readonly clsGestorReportesVPS _gestorVPS;
        /// <summary>
        /// Single fixed recipient of every email report; the sender account and SMTP settings come
        /// from appSettings instead.
        /// </summary>
        private const string ADMIN_EMAIL = "reportes@destino.example";
        /// <summary>
        /// Month currently being reported; only its year and month are read. The generators derive
        /// a first-to-last-day range from it, and the header and email subject print it. Backfill
        /// and resend methods overwrite it temporarily and restore it, so it must hold the target
        /// month for the whole generate-and-send sequence.
        /// </summary>
        private DateTime reportMonth;
        
        #endregion

        #region Constructor
        
        /// <summary>
        /// Construction touches the database: besides creating the two collaborators it runs the
        /// CREATE TABLE check for Control_Reportes, whose failure is only logged.
        /// </summary>
        public ReporteMensualManager()
        {
            _accesoDatos = new clsAccesoDatos();
            _gestorVPS = new clsGestorReportesVPS();
            // Fixed once here, so the scheduled run reports the month before the instance was
            // created, not the month before the call. Example: created on 2025-03-31,
            // AddMonths(-1) clamps to 2025-02-28, giving period "2025-02"; created on 2025-01-15
            // it gives "2024-12".
            reportMonth = DateTime.Now.AddMonths(-1);
            
            // Verificar que existe la tabla de control
            VerificarTablasControl();
            
            // LogError is the general logger for this class; it writes informational lines as well
            // as errors.
            LogError("ReporteMensualManager inicializado con integración VPS");
        }
        
        #endregion

        #region Métodos Públicos Principales
        
        /// <summary>
        /// Método asíncrono para la verificación de reportes faltantes al iniciar la aplicación
        /// Revisa los reportes del último año y año actual por si hubo errores de envío
        /// </summary>
        public async Task VerificarReportesAlIniciarAsync()
        {
            // Runs the same backfill as VerificarYGenerarReportesFaltantesAsync, bracketed by
            // start and end log lines. Any exception that reaches this block is logged and
            // swallowed, so application start-up never sees it.
            try
            {
                LogError("Verificando reportes faltantes al iniciar la aplicación (año actual y anterior)...");
                await VerificarYGenerarReportesFaltantesAsync();
                LogError("Verificación de reportes al iniciar completada");
            }
            catch (Exception ex)
            {
                // Only ex.Message is logged here; the stack trace is not.
                LogError($"Error al verificar reportes al iniciar: {ex.Message}");
            }
        }

        /// <summary>
        /// Método síncrono para la verificación de reportes faltantes al iniciar la aplicación
        /// </summary>
        public void VerificarReportesAlIniciar()
        {
            // Blocking twin of the method above. Through the synchronous backfill, each web upload
            // holds the calling thread until _gestorVPS answers.
            try
            {
                LogError("Verificando reportes faltantes al iniciar la aplicación (año actual y anterior)...");
                VerificarYGenerarReportesFaltantes();
                LogError("Verificación de reportes al iniciar completada");
            }
            catch (Exception ex)
            {
                LogError($"Error al verificar reportes al iniciar: {ex.Message}");
            }
        }
        
        /// <summary>
        /// Genera y envía el reporte mensual consolidado de forma asíncrona con integración VPS
        /// </summary>
        public async Task GenerarReportesMensualesAsync()
        {
            // Scheduled entry point. Two gates come first, the calendar day and then a
            // Control_Reportes lookup. Only after both does it build the report and send it over
            // both channels.
            try
            {
                // Verificar si es día entre el 1 y 10
                if (DateTime.Now.Day < 1 || DateTime.Now.Day > 10)
                {
                    // Reached from the 11th onward. Returning here records nothing, so a run later
                    // in the month leaves the period for the backfill methods to find.
                    LogError($"No se ejecutó el reporte porque hoy es día {DateTime.Now.Day} y debe ejecutarse entre los días 1 y 10");
                    return;
                }

                // Verificar si ya se envió el reporte para el mes anterior
                string periodoReporte = reportMonth.ToString("yyyy-MM");
                // Guards against a second send. ReporteYaEnviado counts rows with Enviado = 1 for
                // the "yyyy-MM" period, and such a row is written only when at least one channel
                // succeeded. If both channels failed last time, this check lets the report be
                // generated again.
                if (ReporteYaEnviado(periodoReporte))
                {
                    LogError($"No se ejecutó el reporte porque ya existe un envío registrado para el período {periodoReporte}");
                    return;
                }

                LogError($"Generando reporte para el período {periodoReporte}");
                
                // One buffer holds the whole plain-text report. The same string becomes the email
                // body and the ContenidoCompleto of the web upload.
                StringBuilder reporteCompleto = new StringBuilder();
                bool enviadoEmail = false;
                bool enviadoWeb = false;
                
                // Exceptions from header or body generation land in the catch below and are
                // rethrown. Send failures are caught in their own blocks, so they never reach it.
                try
                {
                    // Inicializar encabezado del reporte
                    InicializarEncabezadoReporte(reporteCompleto);
                    
                    // Generar contenido del reporte
                    GenerarReporteGlobal(reporteCompleto);
                    
                    // INTENTO 1: Enviar por email (sistema tradicional)
                    try
                    {
                        // Blocks for up to three SMTP attempts, pausing one and then two seconds
                        // between them, and then throws. A throw only sets enviadoEmail to false.
                        EnviarReportePorEmailConReintentos(reporteCompleto.ToString());
                        enviadoEmail = true;
                        LogError($"Reporte {periodoReporte} enviado exitosamente por email");
                    }
                    catch (Exception emailEx)
                    {
                        LogError($"Error al enviar reporte por email: {emailEx.Message}");
                        enviadoEmail = false;
                    }
                    
                    // INTENTO 2: Enviar a página web (nuevo sistema asíncrono)
                    try
                    {
                        // The web upload is tried even when email failed, so the two outcomes are
                        // independent. EnviarReporteAWebAsync already returns false instead of
                        // throwing, which makes this catch a second line of defence.
                        enviadoWeb = await EnviarReporteAWebAsync(reporteCompleto.ToString(), periodoReporte);
                    }
                    catch (Exception webEx)
                    {
                        LogError($"Error al enviar reporte a web: {webEx.Message}");
                        enviadoWeb = false;
                    }
                    
                    // Registrar el envío con el resultado de ambos métodos
                    string observaciones = CrearObservacionesEnvio(enviadoWeb, enviadoEmail);
                    // Observaciones ends up as, for example, "Web: OK - Email: ERROR". The two
                    // flags also decide inside RegistrarEnvioReporte whether any row is written.
                    RegistrarEnvioReporte(periodoReporte, observaciones, enviadoWeb, enviadoEmail);
                    
                    LogError($"Reporte {periodoReporte} procesado - Web: {(enviadoWeb ? "OK" : "ERROR")}, Email: {(enviadoEmail ? "OK" : "ERROR")}");
                }
                catch (Exception procesamientoEx)
                {
                    // The error is logged here with its stack trace and rethrown to the outer
                    // catch, which logs it once more and rethrows to the caller. One failure
                    // therefore produces three log lines.
                    LogError($"Error crítico en GenerarReportesMensualesAsync: {procesamientoEx.Message}");
                    LogError($"StackTrace: {procesamientoEx.StackTrace}");
                    throw; // Re-lanzar para que se maneje en el nivel superior si es necesario
                }
            }
            catch (Exception ex)
            {
                // Anything not handled above is logged and rethrown. Unlike the start-up and
                // backfill methods, this entry point propagates exceptions to its caller.
                LogError($"Error general en GenerarReportesMensualesAsync: {ex.Message}");
                throw;
            }
        }
        
        /// <summary>
        /// Genera y envía el reporte mensual consolidado de forma síncrona con integración VPS
        /// </summary>
        public void GenerarReportesMensuales()
        {
            // Same flow as GenerarReportesMensualesAsync; the only difference is that the web
            // upload goes through EnviarReporteAWebSync and blocks.
            try
            {
                // Verificar si es día entre el 1 y 10
                if (DateTime.Now.Day < 1 || DateTime.Now.Day > 10)
                {
                    LogError($"No se ejecutó el reporte porque hoy es día {DateTime.Now.Day} y debe ejecutarse entre los días 1 y 10");
                    return;
                }

                // Verificar si ya se envió el reporte para el mes anterior
                string periodoReporte = reportMonth.ToString("yyyy-MM");
                if (ReporteYaEnviado(periodoReporte))
                {
                    LogError($"No se ejecutó el reporte porque ya existe un envío registrado para el período {periodoReporte}");
                    return;
                }

                LogError($"Generando reporte para el período {periodoReporte}");
                
                StringBuilder reporteCompleto = new StringBuilder();
                bool enviadoEmail = false;
                bool enviadoWeb = false;
                
                try
                {
                    // Inicializar encabezado del reporte
                    InicializarEncabezadoReporte(reporteCompleto);
                    
                    // Generar contenido del reporte
                    GenerarReporteGlobal(reporteCompleto);
                    
                    // INTENTO 1: Enviar por email (sistema tradicional)
                    try
                    {
                        // Email goes first, and its retries, including the pauses, finish before
                        // the web attempt starts.
                        EnviarReportePorEmailConReintentos(reporteCompleto.ToString());
                        enviadoEmail = true;
                        LogError($"Reporte {periodoReporte} enviado exitosamente por email");
                    }
                    catch (Exception emailEx)
                    {
                        LogError($"Error al enviar reporte por email: {emailEx.Message}");
                        enviadoEmail = false;
                    }
                    
                    // INTENTO 2: Enviar a página web (nuevo sistema)
                    try
                    {
                        // Blocks this thread until the upload task completes. A false result and
                        // an exception both end as enviadoWeb = false.
                        enviadoWeb = EnviarReporteAWebSync(reporteCompleto.ToString(), periodoReporte);
                    }
                    catch (Exception webEx)
                    {
                        LogError($"Error al enviar reporte a web: {webEx.Message}");
                        enviadoWeb = false;
                    }
                    
                    // Registrar el envío con el resultado de ambos métodos
                    string observaciones = CrearObservacionesEnvio(enviadoWeb, enviadoEmail);
                    RegistrarEnvioReporte(periodoReporte, observaciones, enviadoWeb, enviadoEmail);
                    
                    LogError($"Reporte {periodoReporte} procesado - Web: {(enviadoWeb ? "OK" : "ERROR")}, Email: {(enviadoEmail ? "OK" : "ERROR")}");
                }
                catch (Exception procesamientoEx)
                {
                    LogError($"Error crítico en GenerarReportesMensuales: {procesamientoEx.Message}");
                    LogError($"StackTrace: {procesamientoEx.StackTrace}");
                    throw; // Re-lanzar para que se maneje en el nivel superior si es necesario
                }
            }
            catch (Exception ex)
            {
                LogError($"Error general en GenerarReportesMensuales: {ex.Message}");
                throw;
            }
        }

        #endregion

        #region Métodos Públicos para Gestión de Reportes Faltantes

        /// <summary>
        /// Verifica y genera reportes faltantes para los dos años específicos: anterior y actual
        /// Ejemplo: 2024-2025, 2025-2026, etc.
        /// </summary>
        public async Task VerificarYGenerarReportesFaltantesAsync()
        {
            // Backfill over a two-year window computed from today. Example: on 2025-05-07 it
            // checks 2024-01 through 2024-12 and 2025-01 through 2025-04; the current month is
            // never included.
            try
            {
                int añoActual = DateTime.Now.Year;
                int mesActual = DateTime.Now.Month;
                int añoAnterior = añoActual - 1;
                
                // In January this log line prints "hasta mes 0", matching the skipped current-year
                // check below.
                LogError($"Verificando reportes faltantes para los años {añoAnterior} (completo) y {añoActual} (hasta mes {mesActual - 1})");

                // Verificar año anterior completo (12 meses)
                await VerificarYGenerarReportesPorAñoAsync(añoAnterior, 12);
                
                // Verificar año actual hasta el mes anterior al mes actual
                if (mesActual > 1) // Solo si ya pasó enero del año actual
                {
                    // The awaits are sequential. The previous year is fully processed before the
                    // current one, and missing months are sent one after another, never in
                    // parallel.
                    await VerificarYGenerarReportesPorAñoAsync(añoActual, mesActual - 1);
                }
                
                LogError("Verificación de reportes faltantes completada para ambos años");
            }
            catch (Exception ex)
            {
                LogError($"Error al verificar reportes faltantes: {ex.Message}");
            }
        }

        /// <summary>
        /// Método síncrono para verificar y generar reportes faltantes
        /// </summary>
        public void VerificarYGenerarReportesFaltantes()
        {
            // Blocking twin of the async backfill; it walks the same months in the same order
            // using the synchronous per-year method.
            try
            {
                int añoActual = DateTime.Now.Year;
                int mesActual = DateTime.Now.Month;
                int añoAnterior = añoActual - 1;
                
                LogError($"Verificando reportes faltantes para los años {añoAnterior} (completo) y {añoActual} (hasta mes {mesActual - 1})");

                // Verificar año anterior completo (12 meses)
                VerificarYGenerarReportesPorAño(añoAnterior, 12);
                
                // Verificar año actual hasta el mes anterior al mes actual
                if (mesActual > 1) // Solo si ya pasó enero del año actual
                {
                    VerificarYGenerarReportesPorAño(añoActual, mesActual - 1);
                }
                
                LogError("Verificación de reportes faltantes completada para ambos años");
            }
            catch (Exception ex)
            {
                LogError($"Error al verificar reportes faltantes: {ex.Message}");
            }
        }

        #endregion

        #region Métodos Privados para Verificación por Año

        /// <summary>
        /// Método privado asíncrono para verificar y generar reportes faltantes por año específico
        /// </summary>
        /// <param name="año">Año a verificar</param>
        /// <param name="mesLimite">Mes hasta el cual verificar</param>
        private async Task VerificarYGenerarReportesPorAñoAsync(int año, int mesLimite)
        {
            // Finds which months of one year lack a registered send. For each one it builds the
            // same header and body as the scheduled run and sends them over both channels. A
            // failure in one month is logged and the loop continues with the next.
            try
            {
                LogError($"Verificando reportes para el año {año} hasta el mes {mesLimite}");
                
                // Buscar en la tabla Control_Reportes los períodos ya procesados para el año específico
                string queryPeriodosReportados = $@"
                    SELECT Periodo FROM Control_Reportes 
                    WHERE Periodo LIKE '{año}-%' AND Enviado = 1";
                
                // The year is formatted into the LIKE pattern. For example, 2024 becomes Periodo
                // LIKE '2024-%', which matches every "2024-MM" value.
                DataTable dtPeriodosReportados = _accesoDatos.EjecutarQry(queryPeriodosReportados);
                HashSet<string> periodosReportados = new HashSet<string>();
                
                if (dtPeriodosReportados != null && dtPeriodosReportados.Rows.Count > 0)
                {
                    foreach (DataRow row in dtPeriodosReportados.Rows)
                    {
                        // A HashSet absorbs duplicate rows, since resends can register the same
                        // period several times.
                        periodosReportados.Add(row["Periodo"].ToString());
                    }
                }
                
                // An empty set here means every month up to mesLimite will be generated in the
                // loop below.
                LogError($"Periodos ya reportados para el año {año}: {string.Join(", ", periodosReportados)}");

                // Verificar cada mes desde enero hasta el mes límite del año especificado
                for (int mes = 1; mes <= mesLimite; mes++)
                {
                    // D2 pads the month so the key matches the stored format: month 3 of 2024
                    // becomes "2024-03", not "2024-3".
                    string periodo = $"{año}-{mes:D2}";
                    
                    // Si el período no está en los reportados, generar el reporte
                    if (!periodosReportados.Contains(periodo))
                    {
                        // Only months with no Enviado = 1 row reach here. A month whose last
                        // attempt failed on both channels is therefore retried on each backfill
                        // run.
                        LogError($"Periodo faltante detectado: {periodo}. Generando reporte...");
                        
                        // Guardar el mes actual de reporte
                        DateTime reportMonthOriginal = reportMonth;
                        
                        // Configurar el mes del reporte al período faltante
                        reportMonth = new DateTime(año, mes, 1);
                        
                        // reportMonth is switched before generation because the header, the body
                        // queries and the web statistics all read that field rather than the loop
                        // variables. The finally below puts the previous value back even when
                        // generation throws.
                        try
                        {
                            // Generar reporte para el período faltante
                            StringBuilder reporteCompleto = new StringBuilder();
                            InicializarEncabezadoReporte(reporteCompleto);
                            GenerarReporteGlobal(reporteCompleto);
                            
                            // Enviar reporte con registros separados
                            bool enviadoEmail = false;
                            bool enviadoWeb = false;
                            
                            // INTENTO 1: Enviar por email
                            try
                            {
                                EnviarReportePorEmailConReintentos(reporteCompleto.ToString());
                                enviadoEmail = true;
                            }
                            catch (Exception emailEx)
                            {
                                LogError($"Error al enviar reporte faltante por email {periodo}: {emailEx.Message}");
                                enviadoEmail = false;
                            }
                            
                            // INTENTO 2: Enviar a web
                            try
                            {
                                // The periodo string goes into the upload, while the statistics
                                // inside it come from reportMonth, which was set to the same month
                                // above; the two must agree.
                                enviadoWeb = await EnviarReporteAWebAsync(reporteCompleto.ToString(), periodo);
                            }
                            catch (Exception webEx)
                            {
                                LogError($"Error al enviar reporte faltante a web {periodo}: {webEx.Message}");
                                enviadoWeb = false;
                            }
                            
                            // Registrar el envío
                            string observaciones = $"Envío automático de reporte faltante - Año {año} - " + 
                                                 CrearObservacionesEnvio(enviadoWeb, enviadoEmail);
                            // The prefix tags these rows as automatic backfills, e.g. "Envío
                            // automático de reporte faltante - Año 2024 - Web: OK - Email: ERROR".
                            RegistrarEnvioReporte(periodo, observaciones, enviadoWeb, enviadoEmail);
                            
                            LogError($"Reporte faltante para el periodo {periodo} generado y procesado - Web: {(enviadoWeb ? "OK" : "ERROR")}, Email: {(enviadoEmail ? "OK" : "ERROR")}");
                        }
                        catch (Exception ex)
                        {
                            // Catches a header or other generation failure for this month only,
                            // and the loop moves on. Since nothing was registered, the month will
                            // be found missing again on the next run.
                            LogError($"Error al generar reporte faltante para el periodo {periodo}: {ex.Message}");
                        }
                        finally
                        {
                            // Restaurar el mes original de reporte
                            reportMonth = reportMonthOriginal;
                        }
                    }
                    else
                    {
                        LogError($"Periodo {periodo} ya tiene reporte enviado");
                    }
                }
            }
            catch (Exception ex)
            {
                // Reached mainly when the Control_Reportes lookup fails; no month of that year is
                // then checked in this run.
                LogError($"Error al verificar reportes para el año {año}: {ex.Message}");
            }
        }

        /// <summary>
        /// Método privado síncrono para verificar y generar reportes faltantes por año específico
        /// </summary>
        private void VerificarYGenerarReportesPorAño(int año, int mesLimite)
        {
            // Synchronous copy of the per-year backfill; only the web upload differs, going
            // through EnviarReporteAWebSync.
            try
            {
                LogError($"Verificando reportes para el año {año} hasta el mes {mesLimite}");
                
                // Buscar en la tabla Control_Reportes los períodos ya procesados para el año específico
                string queryPeriodosReportados = $@"
                    SELECT Periodo FROM Control_Reportes 
                    WHERE Periodo LIKE '{año}-%' AND Enviado = 1";
                
                DataTable dtPeriodosReportados = _accesoDatos.EjecutarQry(queryPeriodosReportados);
                HashSet<string> periodosReportados = new HashSet<string>();
                
                if (dtPeriodosReportados != null && dtPeriodosReportados.Rows.Count > 0)
                {
                    foreach (DataRow row in dtPeriodosReportados.Rows)
                    {
                        periodosReportados.Add(row["Periodo"].ToString());
                    }
                }
                
                LogError($"Periodos ya reportados para el año {año}: {string.Join(", ", periodosReportados)}");

                // Verificar cada mes desde enero hasta el mes límite del año especificado
                for (int mes = 1; mes <= mesLimite; mes++)
                {
                    string periodo = $"{año}-{mes:D2}";
                    
                    // Si el período no está en los reportados, generar el reporte
                    if (!periodosReportados.Contains(periodo))
                    {
                        LogError($"Periodo faltante detectado: {periodo}. Generando reporte...");
                        
                        // Guardar el mes actual de reporte
                        DateTime reportMonthOriginal = reportMonth;
                        
                        // Configurar el mes del reporte al período faltante
                        reportMonth = new DateTime(año, mes, 1);
                        
                        try
                        {
                            // Generar reporte para el período faltante
                            StringBuilder reporteCompleto = new StringBuilder();
                            InicializarEncabezadoReporte(reporteCompleto);
                            GenerarReporteGlobal(reporteCompleto);
                            
                            // Generar y enviar el reporte con registros separados
                            bool enviadoEmail = false;
                            bool enviadoWeb = false;
                            
                            // INTENTO 1: Enviar por email
                            try
                            {
                                EnviarReportePorEmailConReintentos(reporteCompleto.ToString());
                                enviadoEmail = true;
                            }
                            catch (Exception emailEx)
                            {
                                LogError($"Error al enviar reporte faltante por email {periodo}: {emailEx.Message}");
                                enviadoEmail = false;
                            }
                            
                            // INTENTO 2: Enviar a web
                            try
                            {
                                // Blocks while the upload task runs, so a slow web side holds up
                                // every later month in the loop.
                                enviadoWeb = EnviarReporteAWebSync(reporteCompleto.ToString(), periodo);
                            }
                            catch (Exception webEx)
                            {
                                LogError($"Error al enviar reporte faltante a web {periodo}: {webEx.Message}");
                                enviadoWeb = false;
                            }
                            
                            // Registrar el envío
                            string observaciones = $"Envío automático de reporte faltante - Año {año} - " + 
                                                 CrearObservacionesEnvio(enviadoWeb, enviadoEmail);
                            RegistrarEnvioReporte(periodo, observaciones, enviadoWeb, enviadoEmail);
                            
                            LogError($"Reporte faltante para el periodo {periodo} generado y procesado - Web: {(enviadoWeb ? "OK" : "ERROR")}, Email: {(enviadoEmail ? "OK" : "ERROR")}");
                        }
                        catch (Exception ex)
                        {
                            LogError($"Error al generar reporte faltante para el periodo {periodo}: {ex.Message}");
                        }
                        finally
                        {
                            // Restaurar el mes original de reporte
                            reportMonth = reportMonthOriginal;
                        }
                    }
                    else
                    {
                        LogError($"Periodo {periodo} ya tiene reporte enviado");
                    }
                }
            }
            catch (Exception ex)
            {
                LogError($"Error al verificar reportes para el año {año}: {ex.Message}");
            }
        }

        #endregion

        #region Métodos Públicos para Consultas Manuales

        /// <summary>
        /// Método para verificar manualmente qué reportes están faltando y generarlos
        /// Retorna un resumen de los reportes que se generaron (para año anterior y actual)
        /// </summary>
        public string VerificarYGenerarReportesFaltantesManual()
        {
            // Covers the same two-year window as the automatic backfill. Its own progress messages
            // go into the text this method returns. Any exception leaves the text built so far
            // plus an error line.
            StringBuilder resultado = new StringBuilder();
            resultado.AppendLine("Verificación de reportes faltantes (año anterior y actual):");
            
            try
            {
                int añoActual = DateTime.Now.Year;
                int mesActual = DateTime.Now.Month;
                int añoAnterior = añoActual - 1;
                int totalGenerados = 0;
                
                resultado.AppendLine($"- Verificando reportes para el año {añoAnterior} (completo) y {añoActual} (hasta mes {mesActual - 1})");

                // Verificar año anterior completo
                resultado.AppendLine($"\n=== VERIFICACIÓN AÑO {añoAnterior} ===");
                // Each per-year call returns how many months it processed; the sum decides which
                // closing summary is written.
                totalGenerados += VerificarYGenerarReportesPorAñoManual(añoAnterior, 12, resultado);
                
                // Verificar año actual hasta el mes anterior
                if (mesActual > 1)
                {
                    resultado.AppendLine($"\n=== VERIFICACIÓN AÑO {añoActual} ===");
                    totalGenerados += VerificarYGenerarReportesPorAñoManual(añoActual, mesActual - 1, resultado);
                }
                else
                {
                    resultado.AppendLine($"\n=== AÑO {añoActual} ===");
                    // In January mesActual - 1 would be 0, so the current year is skipped and only
                    // the previous year is checked.
                    resultado.AppendLine("- No hay períodos a verificar en el año actual (aún estamos en enero)");
                }
                
                if (totalGenerados > 0)
                {
                    resultado.AppendLine($"\n*** RESUMEN FINAL ***");
                    resultado.AppendLine($"Se generaron y enviaron {totalGenerados} reportes faltantes en total.");
                }
                else
                {
                    resultado.AppendLine($"\n*** RESUMEN FINAL ***");
                    resultado.AppendLine("No se encontraron períodos faltantes que requieran generación de reportes.");
                }
            }
            catch (Exception ex)
            {
                resultado.AppendLine($"\nError durante la verificación: {ex.Message}");
            }
            
            return resultado.ToString();
        }

        /// <summary>
        /// Método privado para verificar y generar reportes faltantes por año específico en modo manual
        /// </summary>
        /// <param name="año">Año a verificar</param>
        /// <param name="mesLimite">Mes hasta el cual verificar</param>
        /// <param name="resultadoLog">StringBuilder para registrar los resultados</param>
        /// <returns>Número de reportes generados</returns>
        private int VerificarYGenerarReportesPorAñoManual(int año, int mesLimite, StringBuilder resultadoLog)
        {
            // Counts months that reached the end of generation and registration, not months that
            // were delivered. A month where both channels failed still increments it.
            int reportesGenerados = 0;
            
            try
            {
                // Buscar en la tabla Control_Reportes los períodos ya procesados para el año específico
                string queryPeriodosReportados = $@"
                    SELECT Periodo FROM Control_Reportes 
                    WHERE Periodo LIKE '{año}-%' AND Enviado = 1";
                
                // Same Enviado = 1 lookup as the automatic backfill.
                DataTable dtPeriodosReportados = _accesoDatos.EjecutarQry(queryPeriodosReportados);
                HashSet<string> periodosReportados = new HashSet<string>();
                
                if (dtPeriodosReportados != null && dtPeriodosReportados.Rows.Count > 0)
                {
                    foreach (DataRow row in dtPeriodosReportados.Rows)
                    {
                        periodosReportados.Add(row["Periodo"].ToString());
                    }
                }
                
                // This variant writes its own messages to resultadoLog instead of LogError, so
                // they appear in the returned text. The helpers it calls still write to the daily
                // log file.
                resultadoLog.AppendLine($"- Periodos ya reportados para {año}: {string.Join(", ", periodosReportados)}");

                // Verificar cada mes desde enero hasta el mes límite del año especificado
                for (int mes = 1; mes <= mesLimite; mes++)
                {
                    string periodo = $"{año}-{mes:D2}";
                    
                    // Si el período no está en los reportados, generar el reporte
                    if (!periodosReportados.Contains(periodo))
                    {
                        resultadoLog.AppendLine($"- Periodo faltante detectado: {periodo}. Generando reporte...");
                        
                        // Guardar el mes actual de reporte
                        DateTime reportMonthOriginal = reportMonth;
                        
                        // Configurar el mes del reporte al período faltante
                        reportMonth = new DateTime(año, mes, 1);
                        
                        try
                        {
                            // Generar reporte para el período faltante
                            StringBuilder reporteCompleto = new StringBuilder();
                            // Generation and sending reuse the same helpers as the automatic path;
                            // reportMonth was switched to the missing month just above.
                            InicializarEncabezadoReporte(reporteCompleto);
                            GenerarReporteGlobal(reporteCompleto);
                            
                            // Generar y enviar el reporte con registros separados
                            bool enviadoEmail = false;
                            bool enviadoWeb = false;
                            
                            // INTENTO 1: Enviar por email
                            try
                            {
                                // Email and web failures are written into the returned text along
                                // with the period, so the reader sees which channel failed for
                                // which month.
                                EnviarReportePorEmailConReintentos(reporteCompleto.ToString());
                                enviadoEmail = true;
                            }
                            catch (Exception emailEx)
                            {
                                resultadoLog.AppendLine($"- Error al enviar reporte por email para {periodo}: {emailEx.Message}");
                                enviadoEmail = false;
                            }
                            
                            // INTENTO 2: Enviar a web
                            try
                            {
                                enviadoWeb = EnviarReporteAWebSync(reporteCompleto.ToString(), periodo);
                            }
                            catch (Exception webEx)
                            {
                                resultadoLog.AppendLine($"- Error al enviar reporte a web para {periodo}: {webEx.Message}");
                                enviadoWeb = false;
                            }
                            
                            // Registrar el envío
                            string observaciones = $"Envío manual de reporte faltante - Año {año} - " + 
                                                 CrearObservacionesEnvio(enviadoWeb, enviadoEmail);
                            RegistrarEnvioReporte(periodo, observaciones, enviadoWeb, enviadoEmail);
                            
                            // Incremented after RegistrarEnvioReporte whatever the two flags are;
                            // the OK/ERROR line that follows shows the real outcome.
                            reportesGenerados++;
                            resultadoLog.AppendLine($"- Reporte para el periodo {periodo} generado exitosamente - Web: {(enviadoWeb ? "OK" : "ERROR")}, Email: {(enviadoEmail ? "OK" : "ERROR")}");
                        }
                        catch (Exception ex)
                        {
                            resultadoLog.AppendLine($"- Error al generar reporte para el periodo {periodo}: {ex.Message}");
                        }
                        finally
                        {
                            // Restaurar el mes original de reporte
                            reportMonth = reportMonthOriginal;
                        }
                    }
                    else
                    {
                        resultadoLog.AppendLine($"- Periodo {periodo} ya tiene reporte enviado");
                    }
                }
            }
            catch (Exception ex)
            {
                // A failed lookup or other error at year level stops this year and returns
                // whatever was counted before the failure.
                resultadoLog.AppendLine($"- Error al verificar año {año}: {ex.Message}");
            }
            
            return reportesGenerados;
        }

        /// <summary>
        /// Método para obtener un resumen de los reportes generados para los dos años específicos
        /// </summary>
        public string ObtenerResumenReportesAnual()
        {
            // Read-only report of the Control_Reportes state for the previous year and for the
            // current year up to last month; it generates nothing.
            StringBuilder resumen = new StringBuilder();
            int añoActual = DateTime.Now.Year;
            int añoAnterior = añoActual - 1;
            
            try
            {
                resumen.AppendLine($"ESTADO DE REPORTES MENSUALES - AÑOS {añoAnterior} Y {añoActual}");
                resumen.AppendLine("===========================================================\n");
                
                // Resumen del año anterior completo
                resumen.AppendLine($"=== AÑO {añoAnterior} (COMPLETO) ===");
                ObtenerResumenPorAño(añoAnterior, 12, resumen);
                
                // Resumen del año actual hasta el mes anterior
                int mesActual = DateTime.Now.Month;
                resumen.AppendLine($"\n=== AÑO {añoActual} (HASTA MES {mesActual - 1}) ===");
                // In January mesActual - 1 is 0. The header then reads "HASTA MES 0", no month
                // lines are printed and the year shows "0 de 0 requeridos".
                ObtenerResumenPorAño(añoActual, mesActual - 1, resumen);
                
                // Estadísticas generales
                resumen.AppendLine($"\n=== ESTADÍSTICAS GLOBALES ===");
                // Percentages for both years come from separate COUNT queries in
                // ObtenerEstadisticasGlobales.
                ObtenerEstadisticasGlobales(añoAnterior, añoActual, resumen);
            }
            catch (Exception ex)
            {
                resumen.AppendLine($"\nError al obtener el resumen de reportes: {ex.Message}");
            }
            
            return resumen.ToString();
        }

        /// <summary>
        /// Método para obtener estadísticas completas incluyendo verificación de conexión web
        /// </summary>
        public async Task<string> ObtenerEstadisticasCompletasAsync()
        {
            // Joins the local Control_Reportes summary with two results from _gestorVPS: its own
            // statistics text and a live connectivity probe. A failure at any step ends the text
            // with an error line and keeps what was already appended.
            StringBuilder resultado = new StringBuilder();
            
            try
            {
                // Obtener estadísticas locales
                string estadisticasLocales = ObtenerResumenReportesAnual();
                resultado.AppendLine(estadisticasLocales);
                
                resultado.AppendLine("\n" + "=".PadRight(60, '='));
                resultado.AppendLine("ESTADO DE SINCRONIZACIÓN CON PÁGINA WEB");
                resultado.AppendLine("=".PadRight(60, '='));
                
                // Obtener estadísticas del VPS
                string estadisticasWeb = _gestorVPS.ObtenerEstadisticasReportes();
                // Whatever text _gestorVPS returns is appended unchanged.
                resultado.AppendLine(estadisticasWeb);
                
                // Probar conectividad
                resultado.AppendLine("\nPRUEBA DE CONECTIVIDAD");
                resultado.AppendLine("-".PadRight(40, '-'));
                // The probe runs on every call, so the status reflects the moment of the call.
                bool conexionOK = await _gestorVPS.ProbarConexionWeb();
                resultado.AppendLine($"Estado actual: {(conexionOK ? "CONECTADO" : "SIN CONEXIÓN")}");
                
                if (!conexionOK)
                {
                    resultado.AppendLine("Sin conexión a la página web - Los reportes se guardarán para envío posterior");
                }
            }
            catch (Exception ex)
            {
                resultado.AppendLine($"\nError al obtener estadísticas: {ex.Message}");
            }
            
            return resultado.ToString();
        }

        /// <summary>
        /// Método privado auxiliar para obtener resumen por año específico
        /// </summary>
        private void ObtenerResumenPorAño(int año, int mesLimite, StringBuilder resumen)
        {
            // Prints one line per month from January to mesLimite, marking each as GENERADO with
            // its send time and observaciones, or as PENDIENTE, and then prints totals.
            try
            {
                // Consultar los reportes enviados en la tabla Control_Reportes para el año específico
                string query = $@"
                    SELECT Periodo, FechaEnvio, Observaciones 
                    FROM Control_Reportes 
                    WHERE Periodo LIKE '{año}-%' AND Enviado = 1 
                    ORDER BY Periodo";
                    
                // ORDER BY Periodo only sorts by month. When a month has several rows, the one
                // read last is the one kept below.
                DataTable dtResultados = _accesoDatos.EjecutarQry(query);
                
                // Crear un diccionario para organizar los resultados por mes
                Dictionary<int, DateTime> reportesPorMes = new Dictionary<int, DateTime>();
                Dictionary<int, string> observacionesPorMes = new Dictionary<int, string>();
                
                // Llenar el diccionario con los datos de Control_Reportes filtrados por año
                if (dtResultados != null && dtResultados.Rows.Count > 0)
                {
                    foreach (DataRow row in dtResultados.Rows)
                    {
                        string periodo = row["Periodo"].ToString();
                        DateTime fechaEnvio = Convert.ToDateTime(row["FechaEnvio"]);
                        // A DBNull Observaciones becomes an empty string through ToString, and
                        // empty observaciones are not appended to the month line.
                        string observaciones = row["Observaciones"]?.ToString() ?? string.Empty;
                        
                        // Verificar que el periodo pertenece al año especificado
                        if (periodo.Length == 7 && periodo.StartsWith($"{año}-"))
                        {
                            // Parses the month from the fixed layout. For "2024-03" the length
                            // check passes, Substring(5, 2) gives "03" and TryParse yields 3. Rows
                            // not shaped like that are skipped.
                            if (int.TryParse(periodo.Substring(5, 2), out int numeroMes))
                            {
                                // Keyed by month number, so repeated rows for a period collapse
                                // into one entry.
                                reportesPorMes[numeroMes] = fechaEnvio;
                                observacionesPorMes[numeroMes] = observaciones;
                            }
                        }
                    }
                }
                
                // Mostrar resumen para cada mes del año especificado
                for (int mes = 1; mes <= Math.Min(mesLimite, 12); mes++)
                {
                    // Month names come from the current culture, and ToUpper turns, for example,
                    // "marzo" into "MARZO" under a Spanish culture.
                    string nombreMes = new DateTime(año, mes, 1).ToString("MMMM").ToUpper();
                    string estado;
                    
                    if (reportesPorMes.ContainsKey(mes))
                    {
                        // The send time is printed day first, for example 07/05/2025 08:30:00.
                        estado = $"GENERADO el {reportesPorMes[mes]:dd/MM/yyyy HH:mm:ss}";
                        if (!string.IsNullOrEmpty(observacionesPorMes[mes]))
                        {
                            estado += $" - {observacionesPorMes[mes]}";
                        }
                    }
                    else
                    {
                        estado = "PENDIENTE - No se ha generado el reporte para este mes";
                    }
                    
                    resumen.AppendLine($"{mes:D2}. {nombreMes}: {estado}");
                }
                
                // Resumen adicional para el año específico
                int reportesGenerados = reportesPorMes.Count;
                // Math.Max keeps the pending figure from going negative. For mesLimite 4 with 3
                // months found it prints 1 pending.
                int pendientes = Math.Max(0, mesLimite - reportesGenerados);
                
                // The generated count is the dictionary size, so a month registered twice counts
                // once here.
                resumen.AppendLine($"\nReportes generados: {reportesGenerados} de {mesLimite} requeridos");
                resumen.AppendLine($"Reportes pendientes: {pendientes}");
            }
            catch (Exception ex)
            {
                resumen.AppendLine($"Error al procesar año {año}: {ex.Message}");
            }
        }

        /// <summary>
        /// Método privado para estadísticas globales del período
        /// </summary>
        private void ObtenerEstadisticasGlobales(int añoAnterior, int añoActual, StringBuilder resumen)
        {
            // Counts Enviado = 1 rows per year and compares them with the expected totals: 12 for
            // the previous year and mesActual - 1 for the current one.
            try
            {
                int mesActual = DateTime.Now.Month;
                
                // Contar reportes por año
                string queryAñoAnterior = $@"
                    SELECT COUNT(*) FROM Control_Reportes 
                    WHERE Periodo LIKE '{añoAnterior}-%' AND Enviado = 1";
                DataTable dtAñoAnterior = _accesoDatos.EjecutarQry(queryAñoAnterior);
                // COUNT(*) always returns one row, so the Rows.Count check only matters when the
                // data layer hands back null or an empty table; both give 0.
                int reportesAñoAnterior = dtAñoAnterior?.Rows.Count > 0 ? Convert.ToInt32(dtAñoAnterior.Rows[0][0]) : 0;
                
                string queryAñoActual = $@"
                    SELECT COUNT(*) FROM Control_Reportes 
                    WHERE Periodo LIKE '{añoActual}-%' AND Enviado = 1";
                DataTable dtAñoActual = _accesoDatos.EjecutarQry(queryAñoActual);
                int reportesAñoActual = dtAñoActual?.Rows.Count > 0 ? Convert.ToInt32(dtAñoActual.Rows[0][0]) : 0;
                
                // Calcular totales esperados
                int totalEsperadoAñoAnterior = 12;
                // Example on 2025-05-07: 12 + 4 = 16 months are expected. With 11 and 3 rows
                // registered, 14 of 16 gives 87.5% and 2 pending.
                int totalEsperadoAñoActual = Math.Max(0, mesActual - 1);
                int totalEsperado = totalEsperadoAñoAnterior + totalEsperadoAñoActual;
                int totalGenerado = reportesAñoAnterior + reportesAñoActual;
                int pendientes = totalEsperado - totalGenerado;
                
                // For example, 9 of 12 prints 75.0%. The current-year and total lines guard
                // against dividing by zero and print 0.0% when nothing is expected, as for the
                // current year in January.
                resumen.AppendLine($"Año {añoAnterior}: {reportesAñoAnterior} de 12 reportes ({(reportesAñoAnterior * 100.0 / 12):F1}%)");
                resumen.AppendLine($"Año {añoActual}: {reportesAñoActual} de {totalEsperadoAñoActual} reportes ({(totalEsperadoAñoActual > 0 ? (reportesAñoActual * 100.0 / totalEsperadoAñoActual) : 0):F1}%)");
                resumen.AppendLine($"TOTAL: {totalGenerado} de {totalEsperado} reportes ({(totalEsperado > 0 ? (totalGenerado * 100.0 / totalEsperado) : 0):F1}%)");
                resumen.AppendLine($"PENDIENTES: {pendientes} reportes");
                
                // The recommendation is text only; nothing is generated from here.
                if (pendientes > 0)
                {
                    resumen.AppendLine($"\n*** RECOMENDACIÓN ***");
                    resumen.AppendLine("Se recomienda ejecutar 'VerificarYGenerarReportesFaltantesManual()' para generar los reportes pendientes.");
                }
            }
            catch (Exception ex)
            {
                resumen.AppendLine($"Error en estadísticas globales: {ex.Message}");
            }
        }

        #endregion

        #region Métodos Privados para VPS/Web

        /// <summary>
        /// Envía reporte a la página web VPS de forma asíncrona
        /// </summary>
        private async Task<bool> EnviarReporteAWebAsync(string reportContent, string periodo)
        {
            // Wraps the text report in a structured ReporteData and hands it to _gestorVPS. It
            // returns false, never throwing, for missing company data, a rejection from the web
            // side or any exception.
            try
            {
                LogError($"Enviando reporte {periodo} a página web...");
                
                // Without an InformacionEmpresa row there is no upload at all, and the caller
                // records the web channel as ERROR.
                var empresaInfo = ObtenerInformacionEmpresa();
                if (empresaInfo == null)
                {
                    LogError("No se pudo obtener información de la empresa para envío a web");
                    return false;
                }
                
                // Only Periodo and ContenidoCompleto come from the arguments. The three statistics
                // blocks are queried again from reportMonth, so they describe whatever month that
                // field holds at this moment.
                var reporteData = new ReporteData
                {
                    Periodo = periodo, // Usar el período correcto del reporte
                    FechaGeneracion = DateTime.Now,
                    ContenidoCompleto = reportContent, // Este es el campo clave
                    Empresa = new EmpresaInfo
                    {
                        RazonSocial = empresaInfo.RazonSocial,
                        NombreComercial = empresaInfo.NombreComercial,
                        NIT = empresaInfo.Nit,
                        Email = empresaInfo.Email,
                        Telefono = empresaInfo.Telefono
                    },
                    Estadisticas = GenerarEstadisticasReporte(),
                    DetalleFacturas = GenerarDetalleFacturas(),
                    DetalleGastos = GenerarDetalleGastos()
                };
                
                // Only resultado.Exito decides the return value; MensajeError is used just for the
                // log line.
                var resultado = await _gestorVPS.EnviarReporteAWeb(reporteData, periodo);
                
                if (resultado.Exito)
                {
                    LogError($"Reporte {periodo} enviado exitosamente a la web");
                    return true;
                }
                else
                {
                    LogError($"Error enviando {periodo} a la web: {resultado.MensajeError}");
                    return false;
                }
            }
            catch (Exception ex)
            {
                LogError($"Error en EnviarReporteAWebAsync: {ex.Message}");
                return false;
            }
        }

        /// <summary>
        /// Envía reporte a la página web VPS de forma síncrona
        /// </summary>
        private bool EnviarReporteAWebSync(string reportContent, string periodo)
        {
            // Same payload as the async version; the upload runs on a thread-pool task and this
            // thread waits for it.
            try
            {
                LogError($"Enviando reporte {periodo} a página web (sync)...");
                
                var empresaInfo = ObtenerInformacionEmpresa();
                if (empresaInfo == null)
                {
                    LogError("No se pudo obtener información de la empresa para envío a web");
                    return false;
                }
                
                var reporteData = new ReporteData
                {
                    Periodo = periodo, // Usar el período correcto del reporte
                    FechaGeneracion = DateTime.Now,
                    ContenidoCompleto = reportContent, // Este es el campo clave
                    Empresa = new EmpresaInfo
                    {
                        RazonSocial = empresaInfo.RazonSocial,
                        NombreComercial = empresaInfo.NombreComercial,
                        NIT = empresaInfo.Nit,
                        Email = empresaInfo.Email,
                        Telefono = empresaInfo.Telefono
                    },
                    Estadisticas = GenerarEstadisticasReporte(),
                    DetalleFacturas = GenerarDetalleFacturas(),
                    DetalleGastos = GenerarDetalleGastos()
                };
                
                // Usar Task.Run para evitar problemas de deadlock en UI
                var resultado = Task.Run(async () => await _gestorVPS.EnviarReporteAWeb(reporteData, periodo)).Result;
                
                // If the upload task faults, .Result rethrows the error wrapped in an
                // AggregateException. The catch below turns that into false and logs the wrapper's
                // message.
                if (resultado.Exito)
                {
                    LogError($"Reporte {periodo} enviado exitosamente a la web");
                    return true;
                }
                else
                {
                    LogError($"Error enviando {periodo} a la web: {resultado.MensajeError}");
                    return false;
                }
            }
            catch (Exception ex)
            {
                LogError($"Error en EnviarReporteAWebSync: {ex.Message}");
                return false;
            }
        }

        /// <summary>
        /// Obtiene información de la empresa desde la base de datos
        /// </summary>
        private InformacionEmpresa ObtenerInformacionEmpresa()
        {
            // Reads the first InformacionEmpresa row with ISNULL defaults, so every field comes
            // back as a string. It returns null only when the table has no rows or the query
            // fails.
            try
            {
                string query = @"
                    SELECT TOP 1 
                        ISNULL(Nit, '') as Nit,
                        ISNULL(RazonSocial, 'Sin Definir') as RazonSocial, 
                        ISNULL(NombreComercial, 'Sin Definir') as NombreComercial,
                        ISNULL(Direccion, '') as Direccion,
                        ISNULL(Telefono, '') as Telefono,
                        ISNULL(Celular, '') as Celular,
                        ISNULL(email, '') as Email
                    FROM InformacionEmpresa WITH(NOLOCK)";
                
                DataTable dtEmpresa = _accesoDatos.EjecutarQry(query);
                
                if (dtEmpresa?.Rows.Count > 0)
                {
                    DataRow row = dtEmpresa.Rows[0];
                    return new InformacionEmpresa
                    {
                        Nit = row["Nit"].ToString(),
                        RazonSocial = row["RazonSocial"].ToString(),
                        NombreComercial = row["NombreComercial"].ToString(),
                        Direccion = row["Direccion"].ToString(),
                        Telefono = row["Telefono"].ToString(),
                        Celular = row["Celular"].ToString(),
                        Email = row["Email"].ToString()
                    };
                }
            }
            catch (Exception ex)
            {
                LogError($"Error en ObtenerInformacionEmpresa: {ex.Message}");
            }
            
            // Both web senders check for this null before building the payload.
            return null;
        }

        /// <summary>
        /// Genera resumen estadístico combinado de facturas y gastos
        /// </summary>
        private ReglasNegocio.EstadisticasReporte GenerarEstadisticasReporte()
        {
            // Combined figures for the month in reportMonth: document count, transmitted count and
            // total value across fe_documentos and Gastos1, plus the success rate. Any failure
            // yields a default EstadisticasReporte.
            try
            {
                DateTime startDate = new DateTime(reportMonth.Year, reportMonth.Month, 1);
                // Builds an inclusive month range for BETWEEN. For March 2024 the start is
                // 2024-03-01 00:00:00; AddMonths(1) gives 2024-04-01, AddDays(-1) gives
                // 2024-03-31, and the added time makes 23:59:59. February 2024 ends on the 29th
                // the same way.
                DateTime endDate = startDate.AddMonths(1).AddDays(-1).AddHours(23).AddMinutes(59).AddSeconds(59);
                
                // Estadísticas combinadas de facturas y gastos
                var parametros = new Dictionary<string, object>
                {
                    { "@startDate", startDate },
                    { "@endDate", endDate }
                };
                
                // Each table is aggregated in its own subquery and the results are added. The
                // ISNULL calls keep a month with no rows in one table from turning the whole sum
                // into NULL.
                string queryEstadisticas = @"
                    SELECT 
                        (SELECT COUNT(*) FROM fe_documentos WITH(NOLOCK) WHERE fechacreacion BETWEEN @startDate AND @endDate) +
                        (SELECT COUNT(*) FROM Gastos1 WITH(NOLOCK) WHERE FechaCreacion BETWEEN @startDate AND @endDate) as TotalDocumentos,
                        
                        ISNULL((SELECT SUM(CASE WHEN transmitido = 1 THEN 1 ELSE 0 END) FROM fe_documentos WITH(NOLOCK) WHERE fechacreacion BETWEEN @startDate AND @endDate), 0) +
                        ISNULL((SELECT SUM(CASE WHEN transmitido = 1 THEN 1 ELSE 0 END) FROM Gastos1 WITH(NOLOCK) WHERE FechaCreacion BETWEEN @startDate AND @endDate), 0) as DocumentosExitosos,
                        
                        (SELECT ISNULL(SUM(valor), 0) FROM fe_documentos WITH(NOLOCK) WHERE fechacreacion BETWEEN @startDate AND @endDate) +
                        (SELECT ISNULL(SUM(total), 0) FROM Gastos1 WITH(NOLOCK) WHERE FechaCreacion BETWEEN @startDate AND @endDate) as TotalValor";
                
                DataTable dtEstadisticas = _accesoDatos.EjecutarQryConParametros(queryEstadisticas, parametros);
                
                if (dtEstadisticas?.Rows.Count > 0)
                {
                    DataRow row = dtEstadisticas.Rows[0];
                    // ConvertirEntero and ConvertirDecimal turn DBNull or unparsable values into 0
                    // rather than throwing.
                    int totalDocumentos = ConvertirEntero(row["TotalDocumentos"]);
                    int documentosExitosos = ConvertirEntero(row["DocumentosExitosos"]);
                    decimal totalValor = ConvertirDecimal(row["TotalValor"]);
                    
                    // TasaExito is a percentage: 45 transmitted out of 50 documents gives 90.0.
                    // Zero documents gives 0 instead of a division by zero.
                    return new ReglasNegocio.EstadisticasReporte
                    {
                        TotalDocumentos = totalDocumentos,
                        DocumentosExitosos = documentosExitosos,
                        TotalValor = totalValor,
                        TasaExito = totalDocumentos > 0 ? (double)documentosExitosos / totalDocumentos * 100 : 0
                    };
                }
            }
            catch (Exception ex)
            {
                LogError($"Error en GenerarEstadisticasReporte: {ex.Message}");
            }
            
            // Reached on failure; the default object goes into the upload instead of aborting it.
            return new ReglasNegocio.EstadisticasReporte();
        }

        /// <summary>
        /// Genera detalle de facturas
        /// </summary>
        private ReglasNegocio.DetalleFacturas GenerarDetalleFacturas()
        {
            // Same range and shape as the combined statistics but for fe_documentos alone, summing
            // valor. No IdConsecutivo exclusion is applied here, so these figures can differ from
            // the invoice section of the text report when that setting is present.
            try
            {
                DateTime startDate = new DateTime(reportMonth.Year, reportMonth.Month, 1);
                DateTime endDate = startDate.AddMonths(1).AddDays(-1).AddHours(23).AddMinutes(59).AddSeconds(59);
                
                var parametros = new Dictionary<string, object>
                {
                    { "@startDate", startDate },
                    { "@endDate", endDate }
                };
                
                string query = @"
                    SELECT 
                        COUNT(*) as TotalDocumentos,
                        ISNULL(SUM(CASE WHEN transmitido = 1 THEN 1 ELSE 0 END), 0) as DocumentosExitosos,
                        ISNULL(SUM(valor), 0) as TotalValor
                    FROM fe_documentos WITH(NOLOCK)
                    WHERE fechacreacion BETWEEN @startDate AND @endDate";
                
                DataTable dt = _accesoDatos.EjecutarQryConParametros(query, parametros);
                
                if (dt?.Rows.Count > 0)
                {
                    DataRow row = dt.Rows[0];
                    int totalDocumentos = ConvertirEntero(row["TotalDocumentos"]);
                    int documentosExitosos = ConvertirEntero(row["DocumentosExitosos"]);
                    decimal totalValor = ConvertirDecimal(row["TotalValor"]);
                    
                    return new ReglasNegocio.DetalleFacturas
                    {
                        TotalDocumentos = totalDocumentos,
                        DocumentosExitosos = documentosExitosos,
                        TotalValor = totalValor,
                        TasaExito = totalDocumentos > 0 ? (double)documentosExitosos / totalDocumentos * 100 : 0
                    };
                }
            }
            catch (Exception ex)
            {
                LogError($"Error en GenerarDetalleFacturas: {ex.Message}");
            }
            
            return new ReglasNegocio.DetalleFacturas();
        }

        /// <summary>
        /// Genera detalle de gastos
        /// </summary>
        private ReglasNegocio.DetalleGastos GenerarDetalleGastos()
        {
            // Expense counterpart: uses Gastos1 with its FechaCreacion and total columns, and
            // returns a default DetalleGastos on failure.
            try
            {
                DateTime startDate = new DateTime(reportMonth.Year, reportMonth.Month, 1);
                DateTime endDate = startDate.AddMonths(1).AddDays(-1).AddHours(23).AddMinutes(59).AddSeconds(59);
                
                var parametros = new Dictionary<string, object>
                {
                    { "@startDate", startDate },
                    { "@endDate", endDate }
                };
                
                string query = @"
                    SELECT 
                        COUNT(*) as TotalDocumentos,
                        ISNULL(SUM(CASE WHEN transmitido = 1 THEN 1 ELSE 0 END), 0) as DocumentosExitosos,
                        ISNULL(SUM(total), 0) as TotalValor
                    FROM Gastos1 WITH(NOLOCK)
                    WHERE FechaCreacion BETWEEN @startDate AND @endDate";
                
                DataTable dt = _accesoDatos.EjecutarQryConParametros(query, parametros);
                
                if (dt?.Rows.Count > 0)
                {
                    DataRow row = dt.Rows[0];
                    int totalDocumentos = ConvertirEntero(row["TotalDocumentos"]);
                    int documentosExitosos = ConvertirEntero(row["DocumentosExitosos"]);
                    decimal totalValor = ConvertirDecimal(row["TotalValor"]);
                    
                    return new ReglasNegocio.DetalleGastos
                    {
                        TotalDocumentos = totalDocumentos,
                        DocumentosExitosos = documentosExitosos,
                        TotalValor = totalValor,
                        TasaExito = totalDocumentos > 0 ? (double)documentosExitosos / totalDocumentos * 100 : 0
                    };
                }
            }
            catch (Exception ex)
            {
                LogError($"Error en GenerarDetalleGastos: {ex.Message}");
            }
            
            return new ReglasNegocio.DetalleGastos();
        }

        /// <summary>
        /// Crea observaciones informativas para el registro de envío
        /// </summary>
        private string CrearObservacionesEnvio(bool enviadoAWeb, bool enviadoPorEmail)
        {
            // Builds the fixed two-part status text; for example, a failed web upload with email
            // sent gives "Web: ERROR - Email: OK". Backfills and resends prepend their own prefix.
            StringBuilder observaciones = new StringBuilder();
            
            observaciones.Append("Web: ").Append(enviadoAWeb ? "OK" : "ERROR");
            observaciones.Append(" - Email: ").Append(enviadoPorEmail ? "OK" : "ERROR");
            
            return observaciones.ToString();
        }

        /// <summary>
        /// Convierte un valor object a entero de forma segura
        /// </summary>
        private int ConvertirEntero(object valor)
        {
            // null and DBNull give 0. Otherwise the value is parsed from its string form, so 42
            // gives 42, while a decimal such as 12.5 fails int.TryParse and also gives 0.
            if (valor == null || valor == DBNull.Value)
                return 0;
            
            if (int.TryParse(valor.ToString(), out int resultado))
                return resultado;
            
            return 0;
        }

        /// <summary>
        /// Convierte un valor object a decimal de forma segura
        /// </summary>
        private decimal ConvertirDecimal(object valor)
        {
            // Same approach for decimals; parsing goes through ToString and the current culture,
            // and anything unparsable becomes 0m.
            if (valor == null || valor == DBNull.Value)
                return 0m;
            
            if (decimal.TryParse(valor.ToString(), out decimal resultado))
                return resultado;
            
            return 0m;
        }

        #endregion

        #region Métodos Privados para Reporte Local

        /// <summary>
        /// Inicializa el encabezado del reporte
        /// </summary>
        private void InicializarEncabezadoReporte(StringBuilder reporteCompleto)
        {
            // Writes the fixed title, the generation time, the month in reportMonth and the
            // company names. The query is not wrapped in try, so a database failure here
            // propagates to the calling method's own catch.
            if (reporteCompleto == null)
                throw new ArgumentNullException(nameof(reporteCompleto));

            // SQL simplificado sin parámetros - usando campos existentes
            string razonSocialSql = "SELECT TOP 1 RazonSocial, NombreComercial FROM InformacionEmpresa WITH(NOLOCK)";
            DataTable dtRazonSocial = _accesoDatos.EjecutarQry(razonSocialSql);
            string razonSocial = "Sin Definir";
            string nombreComercial = "Sin Definir";
            
            if (dtRazonSocial != null && dtRazonSocial.Rows.Count > 0)
            {
                // A missing row keeps "Sin Definir". A DBNull column converts to an empty string
                // rather than null, so it prints as an empty name.
                razonSocial = dtRazonSocial.Rows[0]["RazonSocial"]?.ToString() ?? "Sin Definir";
                nombreComercial = dtRazonSocial.Rows[0]["NombreComercial"]?.ToString() ?? "Sin Definir";
            }

            reporteCompleto.AppendLine($"REPORTE MENSUAL CONSOLIDADO DE FACTURACIÓN ELECTRÓNICA");
            reporteCompleto.AppendLine($"Fecha de generación: {DateTime.Now:dd/MM/yyyy HH:mm:ss}");
            // MMMM yyyy follows the current culture, for example "marzo 2024" under a Spanish
            // culture.
            reporteCompleto.AppendLine($"Período analizado: {reportMonth:MMMM yyyy}");
            reporteCompleto.AppendLine($"Razón Social: {razonSocial}");
            reporteCompleto.AppendLine($"Nombre Comercial: {nombreComercial}");
            reporteCompleto.AppendLine($"================================================\n");
        }

        /// <summary>
        /// Genera la sección del reporte global permitiendo excluir un IdConsecutivo específico
        /// </summary>
        private void GenerarReporteGlobal(StringBuilder reporteCompleto)
        {
            // Declarar las variables de fecha antes del bloque try
            var startDate = new DateTime(reportMonth.Year, reportMonth.Month, 1);
            // Same inclusive first-to-last-day range as the web statistics, e.g. 2024-03-01
            // 00:00:00 to 2024-03-31 23:59:59.
            var endDate = startDate.AddMonths(1).AddDays(-1).AddHours(23).AddMinutes(59).AddSeconds(59);
            // Declared outside the try so that the closing note after it can still mention an
            // exclusion.
            string idConsecutivoExcluir = string.Empty;
            
            LogError($"Generando reporte global - Período: {startDate:dd/MM/yyyy} a {endDate:dd/MM/yyyy}");
            
            // Inicializar el diccionario de parámetros antes del try
            var parametros = new Dictionary<string, object>
            {
                { "@startDate", startDate },
                { "@endDate", endDate }
            };
            
            // Any query failure below is caught at the end and turned into an error section inside
            // the report, so the report is still sent with the error text in it.
            try
            {
                // Obtener el valor de idconsecutivo para excluir
                try
                {
                    // Reads the "idconsecutivo" configuration value; trimming keeps surrounding
                    // spaces from breaking the equality test in SQL.
                    idConsecutivoExcluir = SELRAZO.ReglasNegocio.clsConfiguracion.SeleccionarValor("idconsecutivo");
                    if (!string.IsNullOrEmpty(idConsecutivoExcluir))
                    {
                        idConsecutivoExcluir = idConsecutivoExcluir.Trim(); // Eliminar espacios
                    }
                    LogError($"IdConsecutivo a excluir: {idConsecutivoExcluir}");
                }
                catch (Exception ex)
                {
                    // If the setting cannot be read, the value stays empty and all invoices are
                    // included.
                    LogError($"Error al obtener idconsecutivo: {ex.Message}");
                }
                
                // Consulta para tabla Facturas con exclusión de IdConsecutivo
                string queryFacturas;
                if (string.IsNullOrEmpty(idConsecutivoExcluir))
                {
                    // Over a month with no rows, COUNT(*) gives 0 while the CASE sums give NULL.
                    // The reading code below maps those DBNull values to 0.
                    queryFacturas = @"
                SELECT 
                    COUNT(*) as DocumentosTransmitidos,
                    SUM(CASE WHEN transmitido = 1 THEN 1 ELSE 0 END) as DocumentosExitosos,
                    SUM(CASE WHEN recibido = 1 THEN 1 ELSE 0 END) as DocumentosRecibidos,
                    SUM(CASE WHEN aceptacion = 1 THEN 1 ELSE 0 END) as DocumentosAceptados,
                    SUM(CASE WHEN rechazo = 1 THEN 1 ELSE 0 END) as DocumentosRechazados,
                    ISNULL(SUM(subtotal), 0) as TotalSubtotal,
                    ISNULL(SUM(iva), 0) as TotalIVA,
                    ISNULL(SUM(valor), 0) as TotalValor
                FROM fe_documentos WITH(NOLOCK)
                WHERE fechacreacion BETWEEN @startDate AND @endDate";
                }
                else
                {
                    // The LEFT JOIN plus the IS NULL test keeps invoices that have no Facturas1
                    // match. Only rows whose IdConsecutivo equals the setting are dropped.
                    queryFacturas = @"
                SELECT 
                    COUNT(*) as DocumentosTransmitidos,
                    SUM(CASE WHEN fd.transmitido = 1 THEN 1 ELSE 0 END) as DocumentosExitosos,
                    SUM(CASE WHEN fd.recibido = 1 THEN 1 ELSE 0 END) as DocumentosRecibidos,
                    SUM(CASE WHEN fd.aceptacion = 1 THEN 1 ELSE 0 END) as DocumentosAceptados,
                    SUM(CASE WHEN fd.rechazo = 1 THEN 1 ELSE 0 END) as DocumentosRechazados,
                    ISNULL(SUM(fd.subtotal), 0) as TotalSubtotal,
                    ISNULL(SUM(fd.iva), 0) as TotalIVA,
                    ISNULL(SUM(fd.valor), 0) as TotalValor
                FROM fe_documentos fd WITH(NOLOCK)
                LEFT JOIN Facturas1 f1 WITH(NOLOCK) ON fd.documento = f1.Numero
                WHERE fd.fechacreacion BETWEEN @startDate AND @endDate
                AND (f1.IdConsecutivo IS NULL OR f1.IdConsecutivo <> @idConsecutivoExcluir)";
                }

                // Agregar parámetro para IdConsecutivo si existe
                if (!string.IsNullOrEmpty(idConsecutivoExcluir))
                {
                    // The parameter is added only when the joined queries need it; the same
                    // dictionary then also goes to the Gastos1 query.
                    parametros.Add("@idConsecutivoExcluir", idConsecutivoExcluir);
                }

                DataTable dtDocumentos = _accesoDatos.EjecutarQryConParametros(queryFacturas, parametros);
                
                // Consulta para tabla Gastos (sin filtro de IdConsecutivo ya que Gastos1 no tiene este campo)
                string queryGastos = @"
            SELECT 
                COUNT(*) as DocumentosTransmitidos,
                SUM(CASE WHEN transmitido = 1 THEN 1 ELSE 0 END) as DocumentosExitosos,
                0 as DocumentosRecibidos,
                0 as DocumentosAceptados,
                0 as DocumentosRechazados,
                ISNULL(SUM(subtotal), 0) as TotalSubtotal,
                ISNULL(SUM(totaliva), 0) as TotalIVA,
                ISNULL(SUM(total), 0) as TotalValor
            FROM Gastos1 WITH(NOLOCK)
            WHERE FechaCreacion BETWEEN @startDate AND @endDate";
                
                // Recibido, aceptado and rechazado are returned as constant 0, so both results
                // share one column layout.
                DataTable dtGastos = _accesoDatos.EjecutarQryConParametros(queryGastos, parametros);
                
                // Verificar si hay datos antes de calcular razón
                string queryVerificacion;
                // This count mirrors the invoice filter and is only logged; the report text does
                // not use it.
                if (string.IsNullOrEmpty(idConsecutivoExcluir))
                {
                    queryVerificacion = @"SELECT COUNT(*) FROM fe_documentos WITH(NOLOCK) WHERE fechacreacion BETWEEN @startDate AND @endDate";
                }
                else
                {
                    queryVerificacion = @"
                SELECT COUNT(*) 
                FROM fe_documentos fd WITH(NOLOCK)
                LEFT JOIN Facturas1 f1 WITH(NOLOCK) ON fd.documento = f1.Numero
                WHERE fd.fechacreacion BETWEEN @startDate AND @endDate
                AND (f1.IdConsecutivo IS NULL OR f1.IdConsecutivo <> @idConsecutivoExcluir)";
                }
                
                DataTable dtVerificacion = _accesoDatos.EjecutarQryConParametros(queryVerificacion, parametros);
                
                if (dtVerificacion?.Rows.Count > 0)
                {
                    int conteoDocumentos = 0;
                    // Checks for DBNull first because Convert.ToInt32 throws on DBNull.
                    if (dtVerificacion.Rows[0][0] != DBNull.Value)
                    {
                        conteoDocumentos = Convert.ToInt32(dtVerificacion.Rows[0][0]);
                    }
                    LogError($"Total de documentos encontrados para el período {startDate:dd/MM/yyyy} - {endDate:dd/MM/yyyy}: {conteoDocumentos}");
                    
                    if (!string.IsNullOrEmpty(idConsecutivoExcluir))
                    {
                        LogError($"Se están excluyendo documentos con IdConsecutivo = {idConsecutivoExcluir}");
                    }
                }
                
                // Both aggregate queries return one row whenever they succeed, so this branch is
                // taken unless both come back null or empty. The else branch writes a no-data
                // error instead.
                if (dtDocumentos?.Rows.Count > 0 || dtGastos?.Rows.Count > 0)
                {
                    // Inicializar variables agregadas
                    int totalDocumentosTransmitidosAgregados = 0;
                    int totalDocumentosExitososAgregados = 0;
                    int totalDocumentosRecibidosAgregados = 0;
                    int totalDocumentosAceptadosAgregados = 0;
                    int totalDocumentosRechazadosAgregados = 0;
                    decimal totalSubtotalAgregado = 0;
                    decimal totalIvaAgregado = 0;
                    decimal totalValorAgregado = 0;
                    
                    // Procesar datos de fe_documentos
                    if (dtDocumentos?.Rows.Count > 0)
                    {
                        // Adds the invoice figures into the combined totals. Each column is
                        // checked for DBNull, so an empty month adds 0 instead of throwing.
                        DataRow rowDocumentos = dtDocumentos.Rows[0];
                        totalDocumentosTransmitidosAgregados += rowDocumentos["DocumentosTransmitidos"] != DBNull.Value ? Convert.ToInt32(rowDocumentos["DocumentosTransmitidos"]) : 0;
                        totalDocumentosExitososAgregados += rowDocumentos["DocumentosExitosos"] != DBNull.Value ? Convert.ToInt32(rowDocumentos["DocumentosExitosos"]) : 0;
                        totalDocumentosRecibidosAgregados += rowDocumentos["DocumentosRecibidos"] != DBNull.Value ? Convert.ToInt32(rowDocumentos["DocumentosRecibidos"]) : 0;
                        totalDocumentosAceptadosAgregados += rowDocumentos["DocumentosAceptados"] != DBNull.Value ? Convert.ToInt32(rowDocumentos["DocumentosAceptados"]) : 0;
                        totalDocumentosRechazadosAgregados += rowDocumentos["DocumentosRechazados"] != DBNull.Value ? Convert.ToInt32(rowDocumentos["DocumentosRechazados"]) : 0;
                        totalSubtotalAgregado += rowDocumentos["TotalSubtotal"] != DBNull.Value ? Convert.ToDecimal(rowDocumentos["TotalSubtotal"]) : 0;
                        totalIvaAgregado += rowDocumentos["TotalIVA"] != DBNull.Value ? Convert.ToDecimal(rowDocumentos["TotalIVA"]) : 0;
                        totalValorAgregado += rowDocumentos["TotalValor"] != DBNull.Value ? Convert.ToDecimal(rowDocumentos["TotalValor"]) : 0;
                        
                        int docsFacturasDetalladas = rowDocumentos["DocumentosTransmitidos"] != DBNull.Value ? Convert.ToInt32(rowDocumentos["DocumentosTransmitidos"]) : 0;
                        LogError($"Documentos de fe_documentos para incluir en el reporte: {docsFacturasDetalladas}");
                    }
                    
                    // Procesar datos de Gastos
                    if (dtGastos?.Rows.Count > 0)
                    {    
                        // Adds the expense figures to the same totals; the recibido, aceptado and
                        // rechazado columns contribute 0 here.
                        DataRow rowGastos = dtGastos.Rows[0];
                        totalDocumentosTransmitidosAgregados += rowGastos["DocumentosTransmitidos"] != DBNull.Value ? Convert.ToInt32(rowGastos["DocumentosTransmitidos"]) : 0;
                        totalDocumentosExitososAgregados += rowGastos["DocumentosExitosos"] != DBNull.Value ? Convert.ToInt32(rowGastos["DocumentosExitosos"]) : 0;
                        totalDocumentosRecibidosAgregados += rowGastos["DocumentosRecibidos"] != DBNull.Value ? Convert.ToInt32(rowGastos["DocumentosRecibidos"]) : 0;
                        totalDocumentosAceptadosAgregados += rowGastos["DocumentosAceptados"] != DBNull.Value ? Convert.ToInt32(rowGastos["DocumentosAceptados"]) : 0;
                        totalDocumentosRechazadosAgregados += rowGastos["DocumentosRechazados"] != DBNull.Value ? Convert.ToInt32(rowGastos["DocumentosRechazados"]) : 0;
                        totalSubtotalAgregado += rowGastos["TotalSubtotal"] != DBNull.Value ? Convert.ToDecimal(rowGastos["TotalSubtotal"]) : 0;
                        totalIvaAgregado += rowGastos["TotalIVA"] != DBNull.Value ? Convert.ToDecimal(rowGastos["TotalIVA"]) : 0;
                        totalValorAgregado += rowGastos["TotalValor"] != DBNull.Value ? Convert.ToDecimal(rowGastos["TotalValor"]) : 0;
                        
                        int docsGastos = rowGastos["DocumentosTransmitidos"] != DBNull.Value ? Convert.ToInt32(rowGastos["DocumentosTransmitidos"]) : 0;
                        LogError($"Documentos de Gastos1 para incluir en el reporte: {docsGastos}");
                    }
                    
                    LogError($"Total de documentos combinados para incluir en el reporte: {totalDocumentosTransmitidosAgregados}");
                    
                    // Verificar si todos los documentos fueron excluidos
                    if (totalDocumentosTransmitidosAgregados == 0)
                    {
                        // Zero combined documents, from an empty month or from every invoice being
                        // excluded, prints a short no-documents section and skips the rates, so no
                        // division happens.
                        reporteCompleto.AppendLine($"\nDETALLE DE FACTURACIÓN");
                        reporteCompleto.AppendLine($"====================\n");
                        reporteCompleto.AppendLine($"Período: {startDate:dd/MM/yyyy} - {endDate:dd/MM/yyyy}");
                        reporteCompleto.AppendLine($"No se encontraron documentos para este período.\n");
                    }
                    else
                    {
                        // Calcular tasa sobre total de documentos (facturas + gastos)
                        double tasaExito = totalDocumentosTransmitidosAgregados > 0 ? 
                            (double)totalDocumentosExitososAgregados / totalDocumentosTransmitidosAgregados * 100 : 0;

                        // SECCIÓN 1: RESUMEN GLOBAL
                        reporteCompleto.AppendLine($"\nDETALLE DE FACTURACIÓN ELECTRÓNICA");
                        reporteCompleto.AppendLine($"==============================\n");
                        reporteCompleto.AppendLine($"Período: {startDate:dd/MM/yyyy} - {endDate:dd/MM/yyyy}\n");
                        
                        reporteCompleto.AppendLine("Estadísticas de Documentos (Facturas y Gastos):");
                        // Example: 40 invoices with 36 transmitted plus 10 expenses with 9
                        // transmitted give a total of 50, with 45 transmitted and 5 not
                        // transmitted.
                        reporteCompleto.AppendLine($"- Total Documentos: {totalDocumentosTransmitidosAgregados}");
                        reporteCompleto.AppendLine($"- Documentos Transmitidos Exitosamente: {totalDocumentosExitososAgregados}");
                        reporteCompleto.AppendLine($"- Documentos NO Transmitidos: {totalDocumentosTransmitidosAgregados - totalDocumentosExitososAgregados}\n");

                        reporteCompleto.AppendLine("Indicadores de Efectividad:");
                        // Continuing the example, 45 / 50 * 100 gives 90.00%, and the failure rate
                        // is 100 - 90 = 10.00%.
                        reporteCompleto.AppendLine($"- Tasa de Transmisión Exitosa: {tasaExito:F2}%");
                        reporteCompleto.AppendLine($"- Tasa de Fallos en Transmisión: {100 - tasaExito:F2}%\n");

                        reporteCompleto.AppendLine("Resumen Financiero:");
                        // The dollar sign is literal text before the interpolation; N2 uses the
                        // current culture's separators with two decimals.
                        reporteCompleto.AppendLine($"- Subtotal: ${totalSubtotalAgregado:N2}");
                        reporteCompleto.AppendLine($"- IVA: ${totalIvaAgregado:N2}");
                        reporteCompleto.AppendLine($"- Total: ${totalValorAgregado:N2}\n");
                        
                        // SECCIÓN 2: DETALLE POR TIPO DE DOCUMENTO (SEPARADO)
                        reporteCompleto.AppendLine("\nDETALLE POR TIPO DE DOCUMENTO");
                        reporteCompleto.AppendLine("==========================\n");
                        
                        // Detalle de Facturas (fe_documentos)
                        if (dtDocumentos?.Rows.Count > 0)
                        {
                            // Per-type figures are read again from the same rows. A type with zero
                            // documents shows 0.00% transmitted and 100.00% not transmitted
                            // because its rate defaults to 0.
                            DataRow rowFacturas = dtDocumentos.Rows[0];
                            int facturasTransmitidas = rowFacturas["DocumentosTransmitidos"] != DBNull.Value ? Convert.ToInt32(rowFacturas["DocumentosTransmitidos"]) : 0;
                            int facturasExitosas = rowFacturas["DocumentosExitosos"] != DBNull.Value ? Convert.ToInt32(rowFacturas["DocumentosExitosos"]) : 0;
                            double facturasTasa = facturasTransmitidas > 0 ? (double)facturasExitosas / facturasTransmitidas * 100 : 0;
                            decimal facturasValorTotal = rowFacturas["TotalValor"] != DBNull.Value ? Convert.ToDecimal(rowFacturas["TotalValor"]) : 0;
                            
                            reporteCompleto.AppendLine("Facturas Electrónicas:");
                            reporteCompleto.AppendLine($"- Total Documentos: {facturasTransmitidas}");
                            reporteCompleto.AppendLine($"- Transmitidos Exitosamente: {facturasExitosas} ({facturasTasa:F2}%)");
                            reporteCompleto.AppendLine($"- NO Transmitidos: {facturasTransmitidas - facturasExitosas} ({100 - facturasTasa:F2}%)");
                            reporteCompleto.AppendLine($"- Valor Total: ${facturasValorTotal:N2}\n");
                        }
                        
                        // Detalle de Gastos (Gastos1)
                        if (dtGastos?.Rows.Count > 0)
                        {
                            // Same per-type block for Gastos1, using its own counts and total.
                            DataRow rowGastos = dtGastos.Rows[0];
                            int gastosTransmitidos = rowGastos["DocumentosTransmitidos"] != DBNull.Value ? Convert.ToInt32(rowGastos["DocumentosTransmitidos"]) : 0;
                            int gastosExitosos = rowGastos["DocumentosExitosos"] != DBNull.Value ? Convert.ToInt32(rowGastos["DocumentosExitosos"]) : 0;
                            double gastosTasa = gastosTransmitidos > 0 ? (double)gastosExitosos / gastosTransmitidos * 100 : 0;
                            decimal gastosValorTotal = rowGastos["TotalValor"] != DBNull.Value ? Convert.ToDecimal(rowGastos["TotalValor"]) : 0;
                            
                            reporteCompleto.AppendLine("Documentos de Gastos:");
                            reporteCompleto.AppendLine($"- Total Documentos: {gastosTransmitidos}");
                            reporteCompleto.AppendLine($"- Transmitidos Exitosamente: {gastosExitosos} ({gastosTasa:F2}%)");
                            reporteCompleto.AppendLine($"- NO Transmitidos: {gastosTransmitidos - gastosExitosos} ({100 - gastosTasa:F2}%)");
                            reporteCompleto.AppendLine($"- Valor Total: ${gastosValorTotal:N2}\n");
                        }
                    }
                }
                else
                {
                    // Reached only when neither query returned a row.
                    reporteCompleto.AppendLine($"\nDETALLE DE FACTURACIÓN");
                    reporteCompleto.AppendLine($"====================\n");
                    reporteCompleto.AppendLine($"Período: {startDate:dd/MM/yyyy} - {endDate:dd/MM/yyyy}");
                    reporteCompleto.AppendLine($"Error: No se pudo obtener información para este período.\n");
                }
            }
            catch (Exception ex)
            {
                // The error text is written into the report body, so callers still send a report
                // containing the exception message.
                LogError($"Error al generar reporte global: {ex.Message}");
                LogError($"StackTrace: {ex.StackTrace}");
                
                reporteCompleto.AppendLine($"\nERROR AL GENERAR REPORTE");
                reporteCompleto.AppendLine($"========================\n");
                reporteCompleto.AppendLine($"Se produjo un error al generar el reporte para el período {startDate:dd/MM/yyyy} - {endDate:dd/MM/yyyy}:");
                reporteCompleto.AppendLine($"Error: {ex.Message}\n");
            }

            // Nota final
            reporteCompleto.AppendLine("\nNOTA IMPORTANTE:");
            // The closing note is appended in every case, including after an error section.
            reporteCompleto.AppendLine("Este reporte incluye documentos de las tablas fe_documentos y Gastos1 procesados durante el período indicado.");
            if (!string.IsNullOrEmpty(idConsecutivoExcluir))
            {
                reporteCompleto.AppendLine($"Se han excluido los documentos con IdConsecutivo = {idConsecutivoExcluir}.");
            }
            reporteCompleto.AppendLine("Solo se evalúa el estado de transmisión (transmitido/no transmitido) para ambas tablas.");
            reporteCompleto.AppendLine("\n================================================");
        }

        /// <summary>
        /// Método mejorado para enviar correo electrónico con reintentos
        /// </summary>
        private void EnviarReportePorEmailConReintentos(string reportContent)
        {
            // Makes up to three attempts, each with a new SmtpClient and MailMessage. It returns
            // on the first successful Send; after the third failure it throws with the last
            // exception as the inner exception.
            const int MAX_REINTENTOS = 3;
            int intentos = 0;
            Exception ultimoError = null;

            // La cuenta, el servidor, el puerto y el SSL vienen de appSettings
            string correoRemitente = ConfigurationManager.AppSettings["correoreportemensual"];
            // The sender address also serves as the SMTP user name; both come from the
            // correoreportemensual key.
            string usuarioSmtp = ConfigurationManager.AppSettings["correoreportemensual"];
            string claveSmtp = ConfigurationManager.AppSettings["clavecorreoreportemensual"];
            string host = ConfigurationManager.AppSettings["servidorsmtp"];
            // Read before the loop, so a missing or non-numeric puertosmtp makes int.Parse throw
            // here. No attempt is then made, and the caller sees that exception directly.
            int puerto = int.Parse(ConfigurationManager.AppSettings["puertosmtp"]);
            // SSL is enabled only when sslsmtp is exactly "1"; any other value, including a
            // missing key, disables it.
            bool useSsl = ConfigurationManager.AppSettings["sslsmtp"] == "1";

            while (intentos < MAX_REINTENTOS)
            {
                try
                {
                    // Both objects are disposed after each attempt, so a retry never reuses the
                    // client from a failed send.
                    using (SmtpClient smtpClient = new SmtpClient())
                    {
                        smtpClient.Host = host;
                        smtpClient.Port = puerto;
                        smtpClient.EnableSsl = useSsl;
                        smtpClient.Credentials = new NetworkCredential(usuarioSmtp, claveSmtp);

                        using (MailMessage mensaje = new MailMessage())
                        {
                            mensaje.From = new MailAddress(correoRemitente);
                            // The subject month comes from reportMonth, so backfills and resends
                            // set that field before calling.
                            mensaje.Subject = $"Reporte Mensual Consolidado de Facturación Electrónica - {reportMonth:MMMM yyyy}";
                            mensaje.Body = reportContent;
                            mensaje.IsBodyHtml = false;
                            mensaje.To.Add(ADMIN_EMAIL);

                            smtpClient.Send(mensaje);
                            LogError($"Reporte enviado exitosamente a {ADMIN_EMAIL}");
                            // Returning inside the using blocks disposes the message and the
                            // client before leaving.
                            return;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // intentos advances only on failure; the logged attempt number is 1-based.
                    ultimoError = ex;
                    LogError($"Intento {intentos + 1} fallido: {ex.Message}");
                    intentos++;
                    
                    if (intentos < MAX_REINTENTOS)
                    {
                        // Linear backoff: it waits 1 s after the first failure and 2 s after the
                        // second, with no wait after the third because the loop ends. Thread.Sleep
                        // blocks the calling thread even when reached from the async methods.
                        System.Threading.Thread.Sleep(intentos * 1000);
                    }
                }
            }
            
            // The message includes the last error. ultimoError is always set by this point because
            // the loop only ends through failures.
            throw new Exception($"Error al enviar el correo electrónico después de {MAX_REINTENTOS} intentos: " + 
                               (ultimoError != null ? ultimoError.Message : "Error desconocido"), ultimoError);
        }
        
        #endregion

        #region Métodos de Utilidad
        
        /// <summary>
        /// Método mejorado para registrar logs
        /// </summary>
        private void LogError(string mensaje)
        {
            // Never throws. It writes a timestamped line to Logs\ReporteMensual_yyyyMMdd.log under
            // the application folder and optionally copies it to a global folder. If the main log
            // fails, it falls back to an emergency file in the application folder.
            try
            {
                // Crear directorio de logs si no existe
                string appPath = AppDomain.CurrentDomain.BaseDirectory;
                string logDirectory = Path.Combine(appPath, "Logs");
                
                if (!Directory.Exists(logDirectory))
                    Directory.CreateDirectory(logDirectory);
                
                // Log específico para reportes mensuales
                string logPath = Path.Combine(logDirectory, $"ReporteMensual_{DateTime.Now:yyyyMMdd}.log");
                // Uses one file per day; each call opens, appends and closes it.
                File.AppendAllText(logPath, $"{DateTime.Now:yyyy-MM-dd HH:mm:ss} - {mensaje}{Environment.NewLine}");
                
                // También registrar en el log global si está activado
                if (System.Configuration.ConfigurationManager.AppSettings["activarlog"] == "1")
                {
                    // The global copy is written only when activarlog is "1". Its folder comes
                    // from the RutaPDFs key, with a fixed fallback folder when that key is
                    // missing.
                    string logGlobaleRuta = System.Configuration.ConfigurationManager.AppSettings["RutaPDFs"] ?? "C:\\Logs";
                    string logGlobalPath = Path.Combine(logGlobaleRuta, $"ReporteMensual_{DateTime.Now:yyyyMMdd}.log");
                    
                    try
                    {
                        if (!Directory.Exists(logGlobaleRuta))
                            Directory.CreateDirectory(logGlobaleRuta);
                            
                        // Errors from the global copy are ignored here, so they never trigger the
                        // emergency file.
                        File.AppendAllText(logGlobalPath, $"{DateTime.Now:yyyy-MM-dd HH:mm:ss} - {mensaje}{Environment.NewLine}");
                    }
                    catch
                    {
                        // Fallar en silencio si hay problemas con el log global
                    }
                }
            }
            catch
            {
                // Intentar un log de emergencia sin afectar la operación principal
                try
                {
                    // Reached when the main log cannot be written; a failure here is swallowed
                    // too.
                    string appPath = AppDomain.CurrentDomain.BaseDirectory;
                    string backupLogPath = Path.Combine(appPath, $"ReporteMensual_Emergency_{DateTime.Now:yyyyMMdd}.log");
                    File.AppendAllText(backupLogPath, $"{DateTime.Now:yyyy-MM-dd HH:mm:ss} - {mensaje}{Environment.NewLine}");
                }
                catch { }
            }
        }
        
        /// <summary>
        /// Verifica si un período ya fue reportado
        /// </summary>
        private bool ReporteYaEnviado(string periodo)
        {
            // Returns true when at least one Enviado = 1 row exists for the exact "yyyy-MM"
            // period. Any error returns false, so a database problem lets the caller go on and
            // generate.
            try
            {
                 var parametros = new Dictionary<string, object>
            {
                {"@periodo", periodo}
            };

            string query = @"SELECT COUNT(*) FROM Control_Reportes WHERE Periodo = @periodo AND Enviado = 1";
            DataTable dt = _accesoDatos.EjecutarQryConParametros(query, parametros);
            
            if (dt?.Rows.Count > 0)
            {
                // COUNT(*) yields one row, and duplicates for the same period still give true.
                int conteo = Convert.ToInt32(dt.Rows[0][0]);
                return conteo > 0;
            }
                return false;
            }
            catch (Exception ex)
            {
                LogError($"Error al verificar si el reporte ya fue enviado: {ex.Message}");
                return false;
            }
        }

        /// <summary>
        /// Registra el envío del reporte en la tabla de control
        /// </summary>
        private void RegistrarEnvioReporte(string periodo, string observaciones, bool enviadoWeb, bool enviadoEmail)
        {
            // The period is recorded only when email or web succeeded, so a period where both
            // failed stays pending for ReporteYaEnviado and the backfill query.
            if (!enviadoWeb && !enviadoEmail)
                return;
            try
            {
                // Each accepted call inserts a new row. Earlier rows for the same period are never
                // updated, so resends add further rows.
                string query = @"
                    INSERT INTO Control_Reportes (Periodo, FechaEnvio, Enviado, Observaciones)
                    VALUES (@periodo, @fechaEnvio, 1, @observaciones)";

                SqlParameter[] parametros = {
                    new SqlParameter("@periodo", periodo),
                    new SqlParameter("@fechaEnvio", DateTime.Now),
                    new SqlParameter("@observaciones", observaciones)
                };

                // Failures are logged and swallowed, so the caller's flow continues and the period
                // stays unregistered.
                _accesoDatos.EjecutarComando(query, parametros);
                LogError($"Reporte para el período {periodo} registrado correctamente en Control_Reportes");
            }
            catch (Exception ex)
            {
                LogError($"Error al registrar el envío del reporte: {ex.Message}");
            }
        }
        
        #endregion

        #region Método Público para Reenvío Manual
        
        /// <summary>
        /// Método asíncrono para reenviar manualmente el reporte mensual de un período específico con integración VPS
        /// </summary>
        /// <param name="año">Año del reporte a reenviar</param>
        /// <param name="mes">Mes del reporte a reenviar</param>
        public async Task<string> ReenviarReporteManualAsync(int año, int mes)
        {
            // Regenerates and sends one chosen month on request, skipping the day window and the
            // ReporteYaEnviado check. A period that is already registered is sent and recorded
            // again.
            try
            {
                // Validar parámetros
                if (año < 2000 || año > 2100 || mes < 1 || mes > 12)
                {
                    // Invalid input returns a message instead of throwing; reportMonth has not
                    // been touched yet at this point.
                    return "Año o mes inválidos. El año debe estar entre 2000 y 2100, y el mes entre 1 y 12.";
                }

                // Guardar el valor original y establecer el mes específico
                DateTime reportMonthOriginal = reportMonth;
                // reportMonth must point at the requested month before any generator runs; the
                // finally below restores the previous value whatever happens.
                reportMonth = new DateTime(año, mes, 1);
                
                string periodoReporte = reportMonth.ToString("yyyy-MM");
                LogError($"Reenvío manual solicitado para el período {periodoReporte}");

                // There is no catch here. A header failure passes through the finally, which
                // restores reportMonth, and the outer catch then turns it into an error message.
                try
                {
                    // Generar reporte
                    StringBuilder reporteCompleto = new StringBuilder();
                    bool enviadoEmail = false;
                    bool enviadoWeb = false;
                    
                    InicializarEncabezadoReporte(reporteCompleto);
                    GenerarReporteGlobal(reporteCompleto);
                    
                    // Intentar enviar por email
                    try
                    {
                        EnviarReportePorEmailConReintentos(reporteCompleto.ToString());
                        enviadoEmail = true;
                    }
                    catch (Exception emailEx)
                    {
                        LogError($"Error al enviar reporte manual por email: {emailEx.Message}");
                        enviadoEmail = false;
                    }
                    
                    // Intentar enviar a web
                    try
                    {
                        enviadoWeb = await EnviarReporteAWebAsync(reporteCompleto.ToString(), periodoReporte);
                    }
                    catch (Exception webEx)
                    {
                        LogError($"Error al enviar reporte manual a web: {webEx.Message}");
                        enviadoWeb = false;
                    }
                    
                    // Registrar el envío
                    string observaciones = $"Reenvío manual - {CrearObservacionesEnvio(enviadoWeb, enviadoEmail)}";
                    // Observaciones here begins with "Reenvío manual - ", and a row is written
                    // only if a channel succeeded.
                    RegistrarEnvioReporte(periodoReporte, observaciones, enviadoWeb, enviadoEmail);
                    
                    // The returned text gives each channel's outcome, e.g. "Reporte para 2024-03
                    // procesado - Web: OK, Email: ERROR".
                    return $"Reporte para {periodoReporte} procesado - Web: {(enviadoWeb ? "OK" : "ERROR")}, Email: {(enviadoEmail ? "OK" : "ERROR")}";
                }
                finally
                {
                    // Restaurar el valor original
                    reportMonth = reportMonthOriginal;
                }
            }
            catch (Exception ex)
            {
                LogError($"Error en ReenviarReporteManualAsync: {ex.Message}");
                // Errors come back as text, so callers of the resend methods never receive an
                // exception.
                return $"Error al reenviar el reporte: {ex.Message}";
            }
        }

        /// <summary>
        /// Método síncrono para reenviar manualmente el reporte mensual de un período específico
        /// </summary>
        /// <param name="año">Año del reporte a reenviar</param>
        /// <param name="mes">Mes del reporte a reenviar</param>
        public string ReenviarReporteManual(int año, int mes)
        {
            // Blocking counterpart of ReenviarReporteManualAsync, with the same validation,
            // restore step and result text.
            try
            {
                // Validar parámetros
                if (año < 2000 || año > 2100 || mes < 1 || mes > 12)
                {
                    return "Año o mes inválidos. El año debe estar entre 2000 y 2100, y el mes entre 1 y 12.";
                }

                // Guardar el valor original y establecer el mes específico
                DateTime reportMonthOriginal = reportMonth;
                reportMonth = new DateTime(año, mes, 1);
                
                string periodoReporte = reportMonth.ToString("yyyy-MM");
                LogError($"Reenvío manual solicitado para el período {periodoReporte}");

                try
                {
                    // Generar reporte
                    StringBuilder reporteCompleto = new StringBuilder();
                    bool enviadoEmail = false;
                    bool enviadoWeb = false;
                    
                    InicializarEncabezadoReporte(reporteCompleto);
                    GenerarReporteGlobal(reporteCompleto);
                    
                    // Intentar enviar por email
                    try
                    {
                        EnviarReportePorEmailConReintentos(reporteCompleto.ToString());
                        enviadoEmail = true;
                    }
                    catch (Exception emailEx)
                    {
                        LogError($"Error al enviar reporte manual por email: {emailEx.Message}");
                        enviadoEmail = false;
                    }
                    
                    // Intentar enviar a web
                    try
                    {
                        // The only difference from the async version is that this web upload
                        // blocks the thread.
                        enviadoWeb = EnviarReporteAWebSync(reporteCompleto.ToString(), periodoReporte);
                    }
                    catch (Exception webEx)
                    {
                        LogError($"Error al enviar reporte manual a web: {webEx.Message}");
                        enviadoWeb = false;
                    }
                    
                    // Registrar el envío
                    string observaciones = $"Reenvío manual - {CrearObservacionesEnvio(enviadoWeb, enviadoEmail)}";
                    RegistrarEnvioReporte(periodoReporte, observaciones, enviadoWeb, enviadoEmail);
                    
                    return $"Reporte para {periodoReporte} procesado - Web: {(enviadoWeb ? "OK" : "ERROR")}, Email: {(enviadoEmail ? "OK" : "ERROR")}";
                }
                finally
                {
                    // Restaurar el valor original
                    reportMonth = reportMonthOriginal;
                }
            }
            catch (Exception ex)
            {
                LogError($"Error en ReenviarReporteManual: {ex.Message}");
                return $"Error al reenviar el reporte: {ex.Message}";
            }
        }
        
        #endregion

        #region Verificación de Tablas
        
        /// <summary>
        /// Creates Control_Reportes when INFORMATION_SCHEMA shows no table by that name and leaves
        /// an existing table as it is. Periodo is VARCHAR(7), exactly the length of "yyyy-MM".
        /// </summary>
        private void VerificarTablasControl()
        {
            try
            {
                // Verificar si existe la tabla Control_Reportes
                string queryCrearTabla = @"
                    IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'Control_Reportes')
                    BEGIN
                        CREATE TABLE Control_Reportes (
                            ID INT IDENTITY(1,1) PRIMARY KEY,
                            Periodo VARCHAR(7) NOT NULL,
                            FechaEnvio DATETIME NOT NULL,
                            Enviado BIT DEFAULT 1,
                            Observaciones VARCHAR(500)
                        )
                    END";
                
                // An empty parameter array is passed because the batch takes no parameters.
                // Failures are logged and construction continues, so later lookups may also fail
                // and be logged in turn.
                _accesoDatos.EjecutarComando(queryCrearTabla, new SqlParameter[0]);
                LogError("Se verificó/creó la tabla Control_Reportes");
            }
            catch (Exception ex)
            {
                LogError($"Error al verificar/crear la tabla Control_Reportes: {ex.Message}");
            }
        }
        
        #endregion

        #region Dispose Pattern

        /// <summary>
        /// Libera los recursos utilizados por el gestor
        /// </summary>
        public void Dispose()
        {
            // Releases _gestorVPS and logs the result; errors during disposal are logged, not
            // thrown.
            try
            {
                // The null-conditional call skips disposal when _gestorVPS is null.
                _gestorVPS?.Dispose();
                LogError("Recursos del ReporteMensualManager liberados correctamente");
            }
            catch (Exception ex)
            {
                LogError($"Error al liberar recursos: {ex.Message}");
            }
        }

        #endregion
    }
}
