/*
 * Reads the installment rows of the cuotascompras table for one supplier invoice, identified by
 * the pair factura and nit, through clsAccesoDatos.EjecutarQry. Each method creates its own
 * data-access object, runs one query, and disposes the object and its DataTable in finally, so
 * calls share no state. Saldo and CuotasPendientes both treat valor minus abonado as the unpaid
 * part of a row: Saldo sums it, and CuotasPendientes lists the rows where it is still positive.
 * Errors are rethrown as a plain Exception that carries the original message and inner exception.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Data.SqlClient;

namespace SELRAZO.ReglasNegocio
{
    class clsCuotasProveedor
    {
        /// <summary>
        /// Returns at most one row with the columns formapago, numerocuotas, fechapago and valor,
        /// filtered on a fixed factura literal, so the result's columns give the shape of an
        /// installment row.
        /// </summary>
        public static DataTable SeleccionarEstructuras()
        {
            AccesoDatos.clsAccesoDatos ad = new AccesoDatos.clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                string bdAdmitivo = ConfigurationManager.AppSettings["bdAdmitivo"];

                dt = ad.EjecutarQry(string.Format(@"select top 1  formapago, numerocuotas, fechapago, valor
                                                                from cuotascompras where factura='*NINUNO*' ", bdAdmitivo));

                return dt;
            }
            catch (Exception exc)
            {
                throw new Exception(exc.Message, exc.InnerException);
            }
            finally
            {
                ad.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Adds valor minus abonado over every installment of the invoice; for installments of 100
        /// with 40 paid and 50 with nothing paid, the result is 60 + 50 = 110.
        /// </summary>
        public static decimal Saldo(string pnumero, string pnit)
        {
            AccesoDatos.clsAccesoDatos ad = new AccesoDatos.clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                string bdAdmitivo = ConfigurationManager.AppSettings["bdAdmitivo"];

                dt = ad.EjecutarQry(string.Format(@"select sum(valor - abonado) as saldo from cuotascompras where factura=@factura and nit=@nit",bdAdmitivo),
                                                                new SqlParameter("factura", pnumero),
                                                                new SqlParameter("nit", pnit));

                // SUM over no matching rows yields NULL rather than 0, so an unknown factura and
                // nit pair comes back as DBNull and is returned as zero.
                if (dt.Rows.Count > 0 && dt.Rows[0]["saldo"] != DBNull.Value)
                    return decimal.Parse(dt.Rows[0]["saldo"].ToString());
                else
                    return decimal.Zero;
            }
            catch (Exception exc)
            {
                throw new Exception(exc.Message, exc.InnerException);
            }
            finally
            {
                ad.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Lists only installments that still owe money, earliest due date first; the stored valor
        /// is exposed as total, saldo holds the unpaid part, and a constant valor column of 0 is
        /// added for the caller to fill.
        /// </summary>
        public static DataTable CuotasPendientes(string pnumero, string pnit)
        {
            AccesoDatos.clsAccesoDatos ad = new AccesoDatos.clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                string bdAdmitivo = ConfigurationManager.AppSettings["bdAdmitivo"];

                // DV is the number of days past fechapago, clamped at zero: a due date three days
                // ago gives 3, and one due in five days gives DATEDIFF -5 and therefore 0.
                dt = ad.EjecutarQry(string.Format(@"select  numero, factura, fechapago,   case 
		                                                                    when DATEDIFF(DAY,fechapago,GETDATE()) <0 then 0
		                                                                    else DATEDIFF(DAY,fechapago,GETDATE())
		                                                                    end as DV, valor as total, (valor - abonado) as saldo, 0  as valor
                                                                  from cuotascompras 
	                                                                where (valor - abonado) > 0  
                                                                    and factura=@factura and nit=@nit 
	                                                                order by fechapago asc", bdAdmitivo),
                                                                new SqlParameter("factura", pnumero),
                                                                new SqlParameter("nit", pnit));

                return dt;
            }
            catch (Exception exc)
            {
                throw new Exception(exc.Message, exc.InnerException);
            }
            finally
            {
                ad.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Returns true when at least one installment row exists for the pair, so several
        /// installments of one invoice still give true, and the same factura under another nit
        /// gives false.
        /// </summary>
        public static bool ExisteFactura(string pnumero, string pnit)
        {
            AccesoDatos.clsAccesoDatos ad = new AccesoDatos.clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                string bdAdmitivo = ConfigurationManager.AppSettings["bdAdmitivo"];

                dt = ad.EjecutarQry(string.Format(@"select factura from cuotascompras where factura=@factura and nit=@nit  ", bdAdmitivo), new SqlParameter("factura", pnumero), new SqlParameter("nit", pnit));

                if (dt.Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exc)
            {
                throw new Exception(exc.Message, exc.InnerException);
            }
            finally
            {
                ad.Dispose();
                dt.Dispose();
            }
        }
    }
}
