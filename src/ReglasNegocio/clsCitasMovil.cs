/*
 * Reads the active mobile service types and records an establishment's confirmation of a mobile
 * appointment request. Each method creates its own AccesoDatos.clsAccesoDatos and runs one SQL
 * statement, and any failure is rethrown as a base Exception with the original message and inner
 * exception.
 */
using System;
using System.Linq;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

namespace SELRAZO.ReglasNegocio
{
    class clsCitasMovil
    {

        /// <summary>
        /// Returns only rows with Estado=1, with the IdServicio, Descripcion and Estado columns. An
        /// empty table means there is no active service type.
        /// </summary>
        public static DataTable SeleccionarTipoServicios()
        {
            AccesoDatos.clsAccesoDatos DLLAccesoDatos = new AccesoDatos.clsAccesoDatos();
            try
            {
                string strBD = ConfigurationManager.AppSettings["bdAdmitivo"];
                DataTable dtConsulta = new DataTable();
                dtConsulta = DLLAccesoDatos.EjecutarQry(@"select IdServicio, Descripcion, Estado
                                                             from ServiciosMovil where Estado=1"
                                                         );
                return dtConsulta;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                DLLAccesoDatos = null;
            }
        }


        public static bool Guardar(string IdSolicitud, string ObservacionEstablecimiento, DateTime FechaCita)
        {
            AccesoDatos.clsAccesoDatos DLLAccesoDatos = new AccesoDatos.clsAccesoDatos();
            try
            {
                string strBD = ConfigurationManager.AppSettings["bdAdmitivo"];

                string strSQL = "";

                // The batch first sets the session date format to ymd, so the text bound to
                // @fechacita is read as year, month and day. The update always sets Confirmado to
                // 1.
                strSQL = @"set dateformat ymd update SolicitudCitasMovil
	                                       set ObservacionEstablecimiento=@observacion,
                                            FechaCita=@fechacita,
                                            Confirmado =1
	                                      where IdSolicitud=@idsolicitud";


                // The date is sent as text in yyyyMMdd HH:mm:ss form, so 14:30 on any day becomes
                // the eight-digit date followed by 14:30:00. A null id is sent as an empty string,
                // so it matches only a row whose IdSolicitud is empty.
                DLLAccesoDatos.EjecutarQry(strSQL,
                                           new SqlParameter("observacion", ObservacionEstablecimiento ?? ""),
                                           new SqlParameter("fechacita", FechaCita.ToString("yyyyMMdd HH:mm:ss")),
                                           new SqlParameter("idsolicitud", IdSolicitud ?? ""));
                // True is returned whenever the statement runs without error, even when no row has
                // the given IdSolicitud.
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                DLLAccesoDatos = null;
            }

        }

    }
}
