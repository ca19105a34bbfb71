/*
 * Reads and writes appointment rows in the Agenda table. Each method opens its own connection from
 * the "globalConexion" connection string and closes and disposes it in finally. The two lookups
 * return a DataTable of one seller's appointments or of one appointment by id. Guardar inserts
 * when Id is empty and updates otherwise. It then copies the start time, type and observations to
 * the SolicitudCitasMovil rows linked by IdAgenda, and hands a non-empty IdSolicitudCita to
 * clsCitasMovil.Guardar. Errors are rethrown as a new Exception carrying the original message.
 */
using SELRAZO.AccesoDatos;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;

namespace SELRAZO.ReglasNegocio
{
    /// <summary>
    /// Holds only static methods and no state, so every call works through its own connection.
    /// </summary>
    class clsAgenda
    {
        /// <summary>
        /// Selecciona la agenda de un operario especifico
        /// </summary>
        /// <param name="Nit">Nit del operario a quien desea cosultar la agenda</param>
        /// <returns></returns>
        public static DataTable SeleccionarAgendaOperario(string Nit)
        {
            SqlConnection Conexion = new SqlConnection();
            Conexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;

            SqlDataAdapter own_SqlCommand = new SqlDataAdapter();

            try
            {
                Conexion.Open();

                string sqlScrip = @"select * from dbo.Agenda where IdVendedor=@nit";

                own_SqlCommand.SelectCommand = new SqlCommand(sqlScrip, Conexion);
                // A null Nit is sent as an empty string, so it matches only rows whose IdVendedor
                // is empty.
                own_SqlCommand.SelectCommand.Parameters.AddWithValue("@nit", Nit ?? "");

                DataTable dt = new DataTable();

                own_SqlCommand.Fill(dt);

                // Returning from inside try still runs finally. The DataTable stays usable after
                // the connection closes because Fill has already copied the rows into it.
                return dt;
            }
            catch (Exception ex)
            {                
                // Callers get a plain Exception with the original message and the original's inner
                // exception. The original exception object itself is not attached.
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                // The connection is closed only if Open succeeded. Dispose runs either way.
                if (Conexion.State == ConnectionState.Open)
                    Conexion.Close();

                Conexion.Dispose();
                own_SqlCommand.Dispose();
            }
        }

        /// <summary>
        /// Selecciona una cita especifica de la agenda
        /// </summary>
        /// <param name="Id">Id de la cita a buscar</param>
        /// <returns></returns>
        public static DataTable SeleccionarAgenda(string Id)
        {
            SqlConnection Conexion = new SqlConnection();
            Conexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;

            SqlDataAdapter own_SqlCommand = new SqlDataAdapter();

            try
            {
                Conexion.Open();

                string bdAdmitivo = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];

                string sqlScrip = string.Format(@"select * from Agenda where Id=@id", bdAdmitivo);

                own_SqlCommand.SelectCommand = new SqlCommand(sqlScrip, Conexion);
                own_SqlCommand.SelectCommand.Parameters.AddWithValue("@id", Id ?? "");

                DataTable dt = new DataTable();

                own_SqlCommand.Fill(dt);

                return dt;
            }
            catch (Exception ex)
            {                
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                if (Conexion.State == ConnectionState.Open)
                    Conexion.Close();

                Conexion.Dispose();
                own_SqlCommand.Dispose();
            }
        }

        /// <summary>
        /// Guarda Agenda
        /// </summary>
        /// <param name="Id">Id de la cita a editar o "" si es nueva</param>
        /// <param name="NitVendedor">Nit del vendedor de la cita</param>        
        /// <param name="NitCliente">Nit del cliente de la cita</param>        
        /// <param name="Placa">Placa del vehiculo para cita taller</param>        
        /// <param name="FechaInicio">Fecha y hora de inicio</param>        
        /// <param name="FechaFin">Fecha y hora de fin</param>
        public static void Guardar(string Id, string NitVendedor, string NitCliente, string Placa, DateTime FechaInicio, DateTime FechaFin, string TipoCita, string Observaciones, string IdSolicitudCita)
        {
            SqlConnection Conexion = new SqlConnection();
            Conexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;

            SqlDataAdapter own_SqlCommand = new SqlDataAdapter();

            try
            {
                Conexion.Open();

                string bdAdmitivo = System.Configuration.ConfigurationManager.AppSettings["bdAdmitivo"];

                string sqlScrip = "";

                // Only the exact empty string selects the insert. Any other value, null included,
                // runs the update.
                switch (Id)
                {
                    case "": // Nuevo
                        // OUTPUT inserted.Id returns the new key as a one-row result, which
                        // ExecuteScalar reads further down.
                        sqlScrip = string.Format(@"insert into Agenda(IdVendedor, IdCliente, Placa, FechaInicio, FechaFin, IdTipoCita, Observaciones)
                                                    output inserted.Id
	                                                values (@idvendedor, @idcliente, @placa, @fechainicio, @fechafin, @idtipocita, @observaciones)",
                                                    bdAdmitivo);
                        break;

                    default: // Editar
                        sqlScrip = string.Format(@"update Agenda
                                                   set IdVendedor=@idvendedor, 
                                                       IdCliente=@idcliente,
                                                       Placa=@placa, 
                                                       FechaInicio=@fechainicio, 
                                                       FechaFin=@fechafin, 
                                                       IdTipoCita=@idtipocita, 
                                                       Observaciones=@observaciones
	                                                where id=@id",
                                                    bdAdmitivo);
                        break;
                }

                own_SqlCommand.SelectCommand = new SqlCommand(sqlScrip, Conexion);
                // @id is added for both statements. The insert text never references it.
                own_SqlCommand.SelectCommand.Parameters.AddWithValue("@id", Id ?? "");
                own_SqlCommand.SelectCommand.Parameters.AddWithValue("@idvendedor", NitVendedor ?? "");
                own_SqlCommand.SelectCommand.Parameters.AddWithValue("@idcliente", NitCliente ?? "");
                own_SqlCommand.SelectCommand.Parameters.AddWithValue("@placa", Placa ?? "");
                // Dates are sent as text: year, month and day without separators, then the 24-hour
                // time, so a start at five past nine in the morning ends in "09:05:00".
                own_SqlCommand.SelectCommand.Parameters.AddWithValue("@fechainicio", FechaInicio.ToString("yyyyMMdd HH:mm:ss"));
                own_SqlCommand.SelectCommand.Parameters.AddWithValue("@fechafin", FechaFin.ToString("yyyyMMdd HH:mm:ss"));
                own_SqlCommand.SelectCommand.Parameters.AddWithValue("@idtipocita", TipoCita ?? "");
                own_SqlCommand.SelectCommand.Parameters.AddWithValue("@observaciones", Observaciones ?? "");

                // For an update the statement returns no result set, so ExecuteScalar gives null
                // and Id keeps the caller's value.
                object nuevoId = own_SqlCommand.SelectCommand.ExecuteScalar();
                // Only a new appointment takes the generated key, which is needed so the next
                // statement can find rows by IdAgenda.
                if (Id == "" && nuevoId != null && nuevoId != DBNull.Value)
                    Id = nuevoId.ToString();

                // FechaCita takes the start time and IdServicio takes TipoCita. If no row has this
                // IdAgenda, nothing changes and no error is raised.
                sqlScrip = string.Format(@"update SolicitudCitasMovil
                                                   set FechaCita=@fechacita, 
                                                       IdServicio = @idservicio,
                                                       ObservacionEstablecimiento=@observaciones
	                                                where IdAgenda=@id",
                                                    bdAdmitivo);

                own_SqlCommand.SelectCommand = new SqlCommand(sqlScrip, Conexion);
                own_SqlCommand.SelectCommand.Parameters.AddWithValue("@id", Id ?? "");
                own_SqlCommand.SelectCommand.Parameters.AddWithValue("@fechacita", FechaInicio.ToString("yyyyMMdd HH:mm:ss"));
                own_SqlCommand.SelectCommand.Parameters.AddWithValue("@idservicio", TipoCita ?? "");
                own_SqlCommand.SelectCommand.Parameters.AddWithValue("@observaciones", Observaciones ?? "");

                // No transaction wraps the two statements. If this update fails, the Agenda insert
                // or update above stays written.
                own_SqlCommand.SelectCommand.ExecuteNonQuery();

                // Only an empty string stops here. A null IdSolicitudCita goes on to the call
                // below.
                if (IdSolicitudCita == "")
                    return;

                clsCitasMovil.Guardar(IdSolicitudCita, Observaciones, FechaInicio);
            }
            catch (Exception ex)
            {             
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                if (Conexion.State == ConnectionState.Open)
                    Conexion.Close();

                Conexion.Dispose();
                own_SqlCommand.Dispose();
            }
        }
    }
}
