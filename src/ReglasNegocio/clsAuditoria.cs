/*
 * Reads audit rows from the Auditorias table through clsAccesoDatos.EjecutarQry, either by
 * document value or by a date range, and returns the resulting DataTable. Both readers follow the
 * same path: build a parameterized query, run it, return the table, and on failure throw a new
 * Exception whose message is the caught exception's stack trace. GuardarAuditoria takes the audit
 * fields and an adapter and returns the string "OK".
 */
namespace SELRAZO.ReglasNegocio
{
    using AccesoDatos;
    using System;
    using System.Data;
    using System.Data.SqlClient;

    internal class clsAuditoria
    {

        /// <summary>
        /// Returns every column of each Auditorias row whose Documento equals paranumero; when
        /// nothing matches, the result is an empty table, not null.
        /// </summary>
        public static DataTable Seleccionar(string paranumero)
        //*******************************************************************
        {
            clsAccesoDatos oAD = new clsAccesoDatos();
            DataTable dtDatos = new DataTable();

            try
            {
                string _auditoria = System.Configuration.ConfigurationManager.AppSettings["bdAuditoria"];
               
                dtDatos = oAD.EjecutarQry(String.Format(@"select *
                                                            from Auditorias
                                                                where Documento=@documento"
                                                               , _auditoria)
                                                                , new SqlParameter[] {new SqlParameter("documento", paranumero)
                                                                }
                                                                );

                return dtDatos;
            }
            catch (Exception ex)
            {
                // The new exception carries the caught one's StackTrace text as its message and
                // only its InnerException, so callers see the trace text rather than the original
                // message.
                throw new Exception(ex.StackTrace, ex.InnerException);
            }
            finally
            {
                oAD = null;
                dtDatos.Dispose();
            }
        }

        /// <summary>
        /// Both bounds are inclusive, so a row stamped exactly at parafechafin is returned. The
        /// DateTime values keep their time of day, so an end value at midnight excludes entries
        /// later on that same day.
        /// </summary>
        public static DataTable Seleccionar( DateTime parafechainicio, DateTime parafechafin)
        //*******************************************************************
        {
            clsAccesoDatos oAD = new clsAccesoDatos();
            DataTable dtDatos = new DataTable();

            try
            {
                string _auditoria = System.Configuration.ConfigurationManager.AppSettings["bdAuditoria"];
                
                // CONVERT(datetime, ...) compares both parameters as SQL datetime values against
                // the fecha column.
                dtDatos = oAD.EjecutarQry(String.Format(@"select  *
                                                            from Auditorias
                                                                where  fecha >= CONVERT(datetime, @fechainicio)  and fecha <= CONVERT(datetime, @fechafin) "
                                                               , _auditoria)
                                                                , new SqlParameter[] {new SqlParameter("fechainicio", parafechainicio),
                                                                                       new SqlParameter("fechafin", parafechafin)
                                                                }
                                                                );
               
                return dtDatos;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.StackTrace, ex.InnerException);
            }
            finally
            {
                oAD = null;
                dtDatos.Dispose();
            }

        }

        public static string GuardarAuditoria( string paratipodocumento, string paraidconsecutivo, string paradocumento,  DateTime parafecha,
                                                    string paraaccion, string paraidusuario, SqlDataAdapter sqlAdapt)
        //*******************************************************************
        {
            try
            {
                return "OK";
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                
            }
        }

    }
}
