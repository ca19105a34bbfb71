/*
 * Manages rows of CajasTurnos, each a time range from horainicio to horafin belonging to an idcaja
 * and identified by idturno. ExisteTurno and ExisteRango are yes/no checks that are true when any
 * matching row exists. Seleccionar and SeleccionarTurno return rows by idcaja or by idturno, and
 * Guardar inserts or updates one row, stamping it with the current user id. Every query goes
 * through clsAccesoDatos.EjecutarQry with parameters, and failures are rethrown as a plain
 * Exception with the original message.
 */
using System;

using SELRAZO.AccesoDatos;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;

namespace SELRAZO.ReglasNegocio
{
    class clsCajasTurnos
    {
        /// <summary>
        /// True when at least one CajasTurnos row has this idturno. Guardar makes the same idturno
        /// test in SQL to choose between update and insert.
        /// </summary>
        public static bool ExisteTurno(string paraidturno)
        {
            clsAccesoDatos objconsultasdatos = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                string parabdadmisionesynomina = ConfigurationManager.AppSettings["bdAdmitivo"];
                dt = objconsultasdatos.EjecutarQry(string.Format(@"select idturno from CajasTurnos where idturno=@idturno ", parabdadmisionesynomina), new System.Data.SqlClient.SqlParameter[] { new System.Data.SqlClient.SqlParameter("idturno", paraidturno) });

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
                objconsultasdatos = null;
                dt.Dispose();
            }
        }

        /// <summary>
        /// Returns true when any row of the same idcaja overlaps parainicio–parafin. Ranges overlap
        /// when the new start is at or before an existing end and the new end is at or after an
        /// existing start, so touching ranges count. For example, an existing 08:00–14:00 against a
        /// new 14:00–20:00 gives 14:00 &lt;= 14:00 and 20:00 &gt;= 08:00, so the result is true.
        /// All rows of the idcaja are compared, whatever their estado or idturno.
        /// </summary>
        public static bool ExisteRango(string paraidcaja, TimeSpan parainicio, TimeSpan parafin)
        {
            clsAccesoDatos objconsultasdatos = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                string parabdadmisionesynomina = ConfigurationManager.AppSettings["bdAdmitivo"];
                dt = objconsultasdatos.EjecutarQry(string.Format(@"select * 
                                                             from CajasTurnos 
                                                             where idcaja=@idcaja AND ((@horainicio <= horafin)  and  (@horafin >= horainicio)) ", parabdadmisionesynomina),
                                                             new System.Data.SqlClient.SqlParameter[] { new System.Data.SqlClient.SqlParameter("idcaja", paraidcaja),
                                                             new System.Data.SqlClient.SqlParameter("horainicio", parainicio), new System.Data.SqlClient.SqlParameter("horafin", parafin) });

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
                objconsultasdatos = null;
                dt.Dispose();
            }
        }

        /// <summary>
        /// Returns every row of one idcaja in no particular order; an unknown idcaja yields an
        /// empty table.
        /// </summary>
        public static DataTable Seleccionar(string paraidcaja)
        {
            clsAccesoDatos objconsultasdatos = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                string parabdadmisionesynomina = ConfigurationManager.AppSettings["bdAdmitivo"];
                dt = objconsultasdatos.EjecutarQry(string.Format(
                    @"select * from CajasTurnos where idcaja=@idcaja", parabdadmisionesynomina)
                     , new System.Data.SqlClient.SqlParameter[] { new System.Data.SqlClient.SqlParameter("idcaja", paraidcaja) });

                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objconsultasdatos = null;
                dt.Dispose();
            }
        }

        /// <summary>
        /// Returns the row for one idturno, or an empty table when it does not exist.
        /// </summary>
        public static DataTable SeleccionarTurno(string paraidturno)
        {
            clsAccesoDatos objconsultasdatos = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                string parabdadmisionesynomina = ConfigurationManager.AppSettings["bdAdmitivo"];
                dt = objconsultasdatos.EjecutarQry(string.Format(
                    @"select * from CajasTurnos where idturno=@idturno", parabdadmisionesynomina),
                    new System.Data.SqlClient.SqlParameter[] { new System.Data.SqlClient.SqlParameter("idturno", paraidturno) });

                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objconsultasdatos = null;
                dt.Dispose();
            }
        }
        
        /// <summary>
        /// Upsert keyed on idturno. An existing row gets new hours, estado, fechamodificacion and
        /// idusuario but keeps its idcaja and fechacreacion; a new row gets both dates set to the
        /// server time. Success always returns true, and a failure throws instead of returning
        /// false. Overlap is not checked here; ExisteRango is a separate call.
        /// </summary>
        public static bool Guardar(string paraidturno, string paraidcaja, TimeSpan parahorainicio, TimeSpan parahorafin, bool paraestado)
        {
            clsAccesoDatos objconsultasdatos = new clsAccesoDatos();
            try
            {
                string parabdadmisionesynomina = ConfigurationManager.AppSettings["bdAdmitivo"];
                string strQry = string.Format(@"if exists(select idturno from cajasturnos where idturno=@idturno) 
                                                    update cajasturnos
	                                                    set horainicio=@horainicio,
	                                                        horafin=@horafin,
                                                            estado=@estado,
                                                            fechamodificacion=GETDATE(),
                                                            idusuario=@idusuario
	                                                where idturno=@idturno
                                                else
	                                                insert into cajasturnos(idturno, idcaja, horainicio, horafin, estado, fechacreacion, fechamodificacion, idusuario)
	                                                values (@idturno, @idcaja, @horainicio, @horafin, @estado, GETDATE(), GETDATE(), @idusuario)", parabdadmisionesynomina);

                // idusuario is read from SELRAZO.Formularios.drarolorLogin.IdUsuario when Guardar
                // runs, so the stored value is whatever that member holds at that moment.
                objconsultasdatos.EjecutarQry(strQry, new System.Data.SqlClient.SqlParameter[] { new System.Data.SqlClient.SqlParameter("idturno", paraidturno), 
                    new System.Data.SqlClient.SqlParameter("idcaja", paraidcaja), new System.Data.SqlClient.SqlParameter("horainicio", parahorainicio), new System.Data.SqlClient.SqlParameter("horafin", parahorafin),
                    new System.Data.SqlClient.SqlParameter("estado", paraestado), new System.Data.SqlClient.SqlParameter("idusuario", SELRAZO.Formularios.drarolorLogin.IdUsuario)});

                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                objconsultasdatos = null;
            }
        }
    }
}
