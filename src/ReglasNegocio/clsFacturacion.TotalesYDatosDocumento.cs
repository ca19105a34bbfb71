/*
 * Reads single values and small row sets about invoices and tickets from the database for the
 * billing rules. Every method follows the same pattern. It creates its own data-access object and
 * DataTable, runs one parameterized query through EjecutarQry, reads the first row if there is
 * one, and disposes both objects in finally. The scalar readers fall back to 0 or an empty string
 * when no row matches, so callers cannot tell a missing document from a zero or blank value. No
 * state is shared between calls, so they can be made in any order.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;

namespace SELRAZO.ReglasNegocio
{
    partial class clsFacturacion
    {

        /// <summary>
        /// Consulta el Total iva de la factura que se ingrese
        /// </summary>
        public static decimal totaliva(string paraNit, string paraFactura)
        {

            // Each call builds its own access object and table, and both are disposed in finally
            // whether the query returns normally or throws.
            SELRAZO.AccesoDatos.clsAccesoDatos nacceso = new SELRAZO.AccesoDatos.clsAccesoDatos();
            DataTable nDatos = new DataTable();

            try
            {
                string parametros;

                // string.Format gets no arguments and the text has no braces, so the SQL passes
                // through unchanged. The values travel as the @nit and @factura parameters. Only
                // non-voided rows (Anulado=0) for that Nit and invoice number are read, and ISNULL
                // turns a NULL oriva into 0.
                parametros = string.Format(@"select ISNULL(oriva,0) AS totaliva
                                                                 from Facturas1                                                                 
                                                                 where Nit=@nit 
                                                                   AND Anulado=0 AND Numero=@factura");

                nDatos = nacceso.EjecutarQry(parametros, new SqlParameter[] {new SqlParameter("nit", paraNit),
                                                                             new SqlParameter("factura", paraFactura)});

                // Only the first matching row is used. Because ISNULL guarantees a value, ToString
                // never yields an empty string here. For example, a NULL oriva comes back as 0, is
                // formatted as text and parsed back to 0m, and both steps use the current culture.
                if (nDatos.Rows.Count > 0)
                    return decimal.Parse(nDatos.Rows[0]["totaliva"].ToString());

                // No matching row, such as a voided or unknown invoice, gives 0, the same result
                // as a NULL amount.
                return 0;
            }
            catch (Exception ex)
            {
                // The new exception's message is the caught exception's stack trace, and its inner
                // exception is the caught one's inner exception. The caught exception's own
                // message and type are not carried along.
                throw new Exception(ex.StackTrace, ex.InnerException);
            }
            finally
            {
                nacceso.Dispose();
                nDatos.Dispose();
            }
        }

        /// <summary>
        /// Consulta el Subtotal de la factura que se ingrese
        /// </summary>
        public static decimal sutotal(string paraNit, string paraFactura)
        {

            SELRAZO.AccesoDatos.clsAccesoDatos nacceso = new SELRAZO.AccesoDatos.clsAccesoDatos();
            DataTable nDatos = new DataTable();

            try
            {
                string parametros;

                // Same filter as totaliva, but it reads the total column. A NULL total becomes 0,
                // and a missing or voided invoice also returns 0.
                parametros = string.Format(@"select ISNULL(total,0) AS subtotal
                                                                 from Facturas1                                                                 
                                                                 where Nit=@nit 
                                                                   AND Anulado=0 AND Numero=@factura");

                nDatos = nacceso.EjecutarQry(parametros, new SqlParameter[] {new SqlParameter("nit", paraNit),
                                                                             new SqlParameter("factura", paraFactura)});

                if (nDatos.Rows.Count > 0)
                    return decimal.Parse(nDatos.Rows[0]["subtotal"].ToString());

                return 0;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.StackTrace, ex.InnerException);
            }
            finally
            {
                nacceso.Dispose();
                nDatos.Dispose();
            }
        }

        public static decimal totalfactura(string pNumero)
        {

            SELRAZO.AccesoDatos.clsAccesoDatos nacceso = new SELRAZO.AccesoDatos.clsAccesoDatos();
            DataTable nDatos = new DataTable();

            try
            {
                string parametros;

                // sutotal reads the same total column, but this query looks up by Numero only,
                // without Nit or Anulado. A voided invoice still returns its total, and if several
                // rows share the number, the first row returned is used.
                parametros = string.Format(@"SELECT ISNULL(total, 0) AS total
                                                                FROM Facturas1
                                                                WHERE Numero = @numero");

                nDatos = nacceso.EjecutarQry(parametros, new SqlParameter[] { new SqlParameter("numero", pNumero)});

                if (nDatos.Rows.Count > 0)
                    return decimal.Parse(nDatos.Rows[0]["total"].ToString());

                return 0;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.StackTrace, ex.InnerException);
            }
            finally
            {
                nacceso.Dispose();
                nDatos.Dispose();
            }

        }
            
        public static decimal porcentajepropina(string pNumero)
        {

            SELRAZO.AccesoDatos.clsAccesoDatos nacceso = new SELRAZO.AccesoDatos.clsAccesoDatos();
            DataTable nDatos = new DataTable();

            try
            {
                string parametros;

                // Like totalfactura, this filters on Numero alone and does not exclude voided
                // invoices. NULL propina is mapped to 0, and the stored value is returned without
                // any scaling.
                parametros = string.Format(@"SELECT ISNULL(propina, 0) AS propina
                                                                FROM Facturas1
                                                                WHERE Numero = @numero");

                nDatos = nacceso.EjecutarQry(parametros, new SqlParameter[] { new SqlParameter("numero", pNumero)});

                if (nDatos.Rows.Count > 0)
                    return decimal.Parse(nDatos.Rows[0]["propina"].ToString());

                return 0;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.StackTrace, ex.InnerException);
            }
            finally
            {
                nacceso.Dispose();
                nDatos.Dispose();
            }
        }


        public static string SeleccionarIdConsecutivo(string pNumero)
        {

            SELRAZO.AccesoDatos.clsAccesoDatos nacceso = new SELRAZO.AccesoDatos.clsAccesoDatos();
            DataTable nDatos = new DataTable();

            try
            {
                string parametros;

                // There is no ISNULL here. A NULL idconsecutivo arrives as DBNull, whose ToString
                // is an empty string, which is the same result as when no row matches.
                parametros = string.Format(@"select idconsecutivo
                                                                 from Facturas1                                                                 
                                                                 where Numero=@numero");

                nDatos = nacceso.EjecutarQry(parametros, new SqlParameter[] { new SqlParameter("numero", pNumero)});

                if (nDatos.Rows.Count > 0)
                    return nDatos.Rows[0]["idconsecutivo"].ToString();

                return "";
            }
            catch (Exception ex)
            {
                throw new Exception(ex.StackTrace, ex.InnerException);
            }
            finally
            {
                nacceso.Dispose();
                nDatos.Dispose();
            }
        }


        public static string SeleccionarNit(string pNumero)
        {

            SELRAZO.AccesoDatos.clsAccesoDatos nacceso = new SELRAZO.AccesoDatos.clsAccesoDatos();
            DataTable nDatos = new DataTable();

            try
            {
                string parametros;

                // Same lookup by Numero as SeleccionarIdConsecutivo. A NULL nit and a missing row
                // both come back as an empty string.
                parametros = string.Format(@"select nit
                                                                 from Facturas1                                                                 
                                                                 where Numero=@numero");

                nDatos = nacceso.EjecutarQry(parametros, new SqlParameter[] { new SqlParameter("numero", pNumero)});

                if (nDatos.Rows.Count > 0)
                    return nDatos.Rows[0]["nit"].ToString();

                return "";
            }
            catch (Exception ex)
            {
                throw new Exception(ex.StackTrace, ex.InnerException);
            }
            finally
            {
                nacceso.Dispose();
                nDatos.Dispose();
            }
        }



         public static string SeleccionarMesa(string pNumero)
        {

            SELRAZO.AccesoDatos.clsAccesoDatos nacceso = new SELRAZO.AccesoDatos.clsAccesoDatos();
            DataTable nDatos = new DataTable();

            try
            {
                string parametros;

                // This reads the placa column from Ticket1 rather than Facturas1, so pNumero is
                // matched against ticket numbers here.
                parametros = string.Format(@"select placa
                                                                 from Ticket1                                                                 
                                                                 where Numero=@numero");

                nDatos = nacceso.EjecutarQry(parametros, new SqlParameter[] { new SqlParameter("numero", pNumero)});

                if (nDatos.Rows.Count > 0)
                    return nDatos.Rows[0]["placa"].ToString();

                return "";
            }
            catch (Exception ex)
            {
                throw new Exception(ex.StackTrace, ex.InnerException);
            }
            finally
            {
                nacceso.Dispose();
                nDatos.Dispose();
            }
        }




        /// <summary>
        /// Returns the characteristic rows for one line of a document, identified by number,
        /// referencia and registro, sorted by caracteristica. No rows gives an empty table rather
        /// than an error.
        /// </summary>
        public static DataTable SeleccionarCaracteristicasDocumento(string pnumero, string pidreferencia, string pidregistro)
        {
            SELRAZO.AccesoDatos.clsAccesoDatos MiAccesoDatos = new SELRAZO.AccesoDatos.clsAccesoDatos();
            DataTable miTabla = new DataTable();

            try
            {
                // This overload takes the parameters as separate arguments rather than an explicit
                // array. Binding is by parameter name.
                miTabla = MiAccesoDatos.EjecutarQry(@"select numero, idreferencia, idregistro, caracteristica from facturascaracteristicas 
                                                                where numero=@numero and idreferencia=@idreferencia and idregistro=@idregistro
                                                                order by caracteristica",
                                                    new SqlParameter("numero", pnumero),
                                                    new SqlParameter("idreferencia", pidreferencia),
                                                    new SqlParameter("idregistro", pidregistro));
                return miTabla;
            }
            catch (Exception ex)
            {
                // Unlike the scalar readers, the rethrown exception keeps the caught exception's
                // message instead of its stack trace.
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                miTabla.Dispose();
                MiAccesoDatos.Dispose();
            }
        }



        /// <summary>
        /// Returns the component lines of one ticket line at a given nesting level, joined to their
        /// definitions in referenciascomponentes by the parent referencia.
        /// </summary>
        public static DataTable SeleccionarComponentesDocumento(string pnumero, string pidreferencia, string pidregistro, int pnivel)
        {
            SELRAZO.AccesoDatos.clsAccesoDatos MiAccesoDatos = new SELRAZO.AccesoDatos.clsAccesoDatos();
            DataTable miTabla = new DataTable();

            try
            {
                // Codes are compared with UPPER on both sides, so matching ignores letter case.
                // Only ticket lines whose oculto column equals the text 'True' are returned.
                // ISNULL(r.nivel,1) treats components with no level as level 1, so pnivel 1 also
                // picks those up while pnivel 2 does not. obligatorio, costo and comandaenviada
                // default to 0 when NULL. The parameters are listed in a different order from the
                // query, which is harmless because SqlParameter binds by name.
                miTabla = MiAccesoDatos.EjecutarQry(@"SELECT r.idreferencia, 
                       f2.idreferencia AS idcomponente, 
                       f2.descripcion AS componente, 
                       f2.cantidad AS cantidad, 
                       f2.valor AS valor, 
                       f2.iva, 
                       f2.impoconsumo,
                       ISNULL(r.obligatorio,0) AS obligatorio, 
                       r.estado AS estado,
                       f2.idregistro,
                       ISNULL(costo,0) AS costoreal,
                       f2.idbodega,
                       f2.fechaenviocomanda,
                       ISNULL(comandaenviada,0) AS comandaenviada
                FROM Ticket2 f2
                INNER JOIN referenciascomponentes r ON UPPER(f2.idreferencia) = UPPER(r.idcomponente)
                AND UPPER(r.idreferencia) = UPPER(@idreferencia)
                WHERE f2.numero = @numero 
                AND f2.idregistro = @idregistro 
                AND CASE WHEN f2.oculto='True' THEN 1 ELSE 0 END = 1
                AND ISNULL(r.nivel,1) = @nivel
                ORDER BY f2.descripcion",
                new SqlParameter("numero", pnumero),
                new SqlParameter("idregistro", pidregistro),
                new SqlParameter("idreferencia", pidreferencia),
                new SqlParameter("nivel", pnivel));

                return miTabla;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                miTabla.Dispose();
                MiAccesoDatos.Dispose();
            }
        }


        /// <summary>
        /// Lists a waiter's open tickets, meaning tickets not yet invoiced, with the ticket number,
        /// table code, table name, date and total, matched on the Vendedor column.
        /// </summary>
        public static DataTable SeleccionarMesasOcupadasPorMesero(string pidmesero)
        {
            SELRAZO.AccesoDatos.clsAccesoDatos MiAccesoDatos = new SELRAZO.AccesoDatos.clsAccesoDatos();
            DataTable miTabla = new DataTable();

            try
            {
                // ISNULL(f1.facturado,0)=0 counts a NULL facturado as not invoiced, and ISNULL on
                // total reports 0 for tickets without an amount. The LEFT JOIN keeps tickets whose
                // placa has no Vehiculos row. Their Mesa is NULL, and in SQL Server's ascending
                // order those rows sort first.
                miTabla = MiAccesoDatos.EjecutarQry(@"select Numero AS Ticket, 
                       f1.placa AS idmesa, 
                       v.modelo AS Mesa, 
                       f1.Fecha, 
                       ISNULL(f1.total, 0) AS Total
                from Ticket1 f1
                left JOIN Vehiculos v on f1.placa=v.placa 
                where ISNULL(f1.facturado, 0)=0 
                      and f1.Vendedor=@idmesero
                order by v.modelo asc",
                new SqlParameter("idmesero", pidmesero));

                return miTabla;
            }
            catch (Exception ex)
            {
                // Failures are rethrown with the caught exception's message and its inner
                // exception, the same as the other table-returning readers.
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                miTabla.Dispose();
                MiAccesoDatos.Dispose();
            }
        }

    }
}
