/*
 * Records per-field changes to a reference in the AuditoriaReferencias table and reads them back
 * with optional filters. RegistrarMultiplesCambios compares each before/after pair in a dictionary
 * of CambioAuditoria and passes only the differing ones to RegistrarCambio. RegistrarCambio
 * inserts one row per field, stamped with the user id from drarolorLogin, the local time, an IPv4
 * address from ObtenerIP and the machine name. Any error while inserting is caught and only
 * written to debug output, so a failed audit never reaches the caller. ConsultarAuditoria builds
 * its WHERE clause from whichever filters are given and returns the rows newest first.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Net;
using System.Net.Sockets;
using SELRAZO.AccesoDatos;
using SELRAZO.Formularios;

namespace SELRAZO.ReglasNegocio
{
    /// <summary>
    /// Clase para gestionar la auditoría de cambios en referencias
    /// </summary>
    public static class clsAuditoriaReferencias
    {
        /// <summary>
        /// Registra un cambio en la auditoría de referencias
        /// </summary>
        public static void RegistrarCambio(string idReferencia, string campo, object valorAnterior, 
                                          object valorNuevo, string tipoOperacion = "UPDATE", 
                                          string observaciones = "")
        {
            try
            {
                clsAccesoDatos Ado = new clsAccesoDatos();
                
                string sql = @"INSERT INTO AuditoriaReferencias 
                                  (IdReferencia, Usuario, FechaHora, TipoOperacion, Campo, ValorAnterior, ValorNuevo, Observaciones, IPUsuario, NombreEquipo)
                                  VALUES 
                                  (@IdReferencia, @Usuario, @FechaHora, @TipoOperacion, @Campo, @ValorAnterior, @ValorNuevo, @Observaciones, @IPUsuario, @NombreEquipo)";

                // Null arguments are stored as empty strings. The old and new values are stored as
                // their ToString text, so a decimal or DateTime is written in the current
                // culture's format.
                SqlParameter[] parameters = new SqlParameter[]
                {
                    new SqlParameter("@IdReferencia", idReferencia ?? ""),
                    new SqlParameter("@Usuario", drarolorLogin.IdUsuario ?? ""),
                    new SqlParameter("@FechaHora", DateTime.Now),
                    new SqlParameter("@TipoOperacion", tipoOperacion),
                    new SqlParameter("@Campo", campo ?? ""),
                    new SqlParameter("@ValorAnterior", valorAnterior?.ToString() ?? ""),
                    new SqlParameter("@ValorNuevo", valorNuevo?.ToString() ?? ""),
                    new SqlParameter("@Observaciones", observaciones ?? ""),
                    new SqlParameter("@IPUsuario", ObtenerIP()),
                    new SqlParameter("@NombreEquipo", Environment.MachineName)
                };

                Ado.EjecutarQry(sql, parameters);
            }
            catch (Exception ex)
            {
                // No lanzar excepción para no afectar el flujo principal
                System.Diagnostics.Debug.WriteLine("Error en auditoría: " + ex.Message);
            }
        }

        /// <summary>
        /// Registra cambios múltiples en auditoría (cuando se actualizan varios campos)
        /// </summary>
        public static void RegistrarMultiplesCambios(string idReferencia, 
                                                     System.Collections.Generic.Dictionary<string, CambioAuditoria> cambios,
                                                     string tipoOperacion = "UPDATE",
                                                     string observaciones = "")
        {
            // A null dictionary throws here. Unlike RegistrarCambio, this loop has no catch.
            foreach (var cambio in cambios)
            {
                object valorAnterior = cambio.Value.Anterior;
                object valorNuevo = cambio.Value.Nuevo;

                // Solo registrar si hay diferencia
                bool hubocambio = false;
                
                // Two nulls count as no change. Equals uses the runtime type, so a boxed int 5
                // against a long 5, or the string "5" against the int 5, is recorded as a change.
                if (valorAnterior == null && valorNuevo != null)
                    hubocambio = true;
                else if (valorAnterior != null && valorNuevo == null)
                    hubocambio = true;
                else if (valorAnterior != null && valorNuevo != null && !valorAnterior.Equals(valorNuevo))
                    hubocambio = true;

                if (hubocambio)
                {
                    // Each changed field becomes its own row, with the same operation type and
                    // observations. Because RegistrarCambio swallows its errors, a failed row does
                    // not stop the remaining fields.
                    RegistrarCambio(idReferencia, cambio.Key, valorAnterior, valorNuevo, tipoOperacion, observaciones);
                }
            }
        }

        /// <summary>
        /// Consulta la auditoría con filtros
        /// </summary>
        public static DataTable ConsultarAuditoria(string idReferencia = "", string usuario = "", 
                                                   DateTime? fechaDesde = null, DateTime? fechaHasta = null)
        {
            clsAccesoDatos Ado = new clsAccesoDatos();
            
            // Construir parámetros para consulta con filtros
            System.Collections.Generic.List<SqlParameter> parameters = new System.Collections.Generic.List<SqlParameter>();
            
            // The always-true 1=1 lets each filter below append " AND ..." without tracking
            // whether it is the first condition.
            string sql = @"SELECT 
                                  Id, IdReferencia, Usuario, FechaHora, TipoOperacion, Campo, 
                                  ValorAnterior, ValorNuevo, Observaciones, IPUsuario, NombreEquipo
                                FROM AuditoriaReferencias 
                                WHERE 1=1";

            // Null or empty text filters are skipped, so calling with no arguments returns the
            // whole table.
            if (!string.IsNullOrEmpty(idReferencia))
            {
                sql += " AND IdReferencia = @IdReferencia";
                parameters.Add(new SqlParameter("@IdReferencia", idReferencia));
            }

            if (!string.IsNullOrEmpty(usuario))
            {
                sql += " AND Usuario = @Usuario";
                parameters.Add(new SqlParameter("@Usuario", usuario));
            }

            if (fechaDesde.HasValue)
            {
                sql += " AND FechaHora >= @FechaDesde";
                parameters.Add(new SqlParameter("@FechaDesde", fechaDesde.Value));
            }

            if (fechaHasta.HasValue)
            {
                sql += " AND FechaHora <= @FechaHasta";
                // The upper bound is pushed one day later and compared with <=. A fechaHasta given
                // at midnight therefore includes every row of that day, and also a row stamped
                // exactly at the following midnight.
                parameters.Add(new SqlParameter("@FechaHasta", fechaHasta.Value.AddDays(1)));
            }

            // Newest entries come first.
            sql += " ORDER BY FechaHora DESC";

            return Ado.EjecutarQry(sql, parameters.ToArray());
        }

        /// <summary>
        /// Obtiene la dirección IP del usuario
        /// </summary>
        private static string ObtenerIP()
        {
            try
            {
                string hostName = Dns.GetHostName();
                IPAddress[] addresses = Dns.GetHostAddresses(hostName);
                
                foreach (IPAddress address in addresses)
                {
                    if (address.AddressFamily == AddressFamily.InterNetwork)
                    {
                        return address.ToString();
                    }
                }
                
                return "127.0.0.1";
            }
            catch
            {
                return "Unknown";
            }
        }
    }

    /// <summary>
    /// Clase auxiliar para almacenar un cambio de auditoría
    /// </summary>
    public class CambioAuditoria
    {
        public object Anterior { get; set; }
        public object Nuevo { get; set; }

        /// <summary>
        /// This is only a holder for the pair. The comparison happens in RegistrarMultiplesCambios.
        /// </summary>
        public CambioAuditoria(object anterior, object nuevo)
        {
            Anterior = anterior;
            Nuevo = nuevo;
        }
    }
}
