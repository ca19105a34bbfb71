/*
 * Queries the payment method catalogue (mediospago) and the FormasPago rows recorded against
 * documents. Three methods build a clsAccesoDatos, run one query through EjecutarQry and dispose
 * it in finally. SeleccionarFormasPagoDocumento instead runs on an adapter supplied by the caller,
 * using whatever connection and transaction that adapter's command already carries. Errors are
 * rethrown as a new Exception with the original message and inner exception.
 */
using SELRAZO.AccesoDatos;
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
namespace SELRAZO.ReglasNegocio
{
    class clsFormasPago
    {
        /// <summary>
        /// Returns true when at least one mediospago row has Codigo equal to pcodigo. The
        /// argument-less string.Format leaves the SQL text unchanged.
        /// </summary>
        public static bool ExisteFormasPago(string pcodigo)
        {
            clsAccesoDatos myconsulta = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {

                dt = myconsulta.EjecutarQry(string.Format("select Codigo\r\n                                                             from mediospago \r\n                                                             where   Codigo=@codigo ", new object[] { }), new SqlParameter[] { new SqlParameter("codigo", pcodigo) });

                if (dt.Rows.Count > 0)
                    return true;

                return false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                myconsulta.Dispose();
                dt.Dispose();
            }
        }


        /// <summary>
        /// The caller must pass an adapter whose SelectCommand already exists and has a connection.
        /// Its CommandText is overwritten, and its parameters are cleared after Fill so the adapter
        /// can take another query. The rows returned are the payments matching both numero and
        /// tipo, plus the method's muevebancos, which is 0 when null.
        /// </summary>
        public static DataTable SeleccionarFormasPagoDocumento(string paranumero, string paratipo, SqlDataAdapter sqladapt)
        {
            DataTable dt = new DataTable();
            try
            {
                string bd_Admin = ConfigurationManager.AppSettings["bdAdmitivo"];
                sqladapt.SelectCommand.CommandText = string.Format("select fp.* , ISNULL(mp.muevebancos, 0) AS muevebancos \r\n                                                                     from FormasPago fp\r\n\t                                                                    inner join MediosPago mp ON fp.MedioPago=mp.Codigo\r\n                                                                     where fp.numero=@numero AND fp.tipo=@tipo", bd_Admin);
                sqladapt.SelectCommand.Parameters.AddWithValue("numero", paranumero);
                sqladapt.SelectCommand.Parameters.AddWithValue("tipo", paratipo);
                sqladapt.Fill(dt);
                sqladapt.SelectCommand.Parameters.Clear();

                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                dt.Dispose();
            }
        }




        //SELECCIONA UN DATATABLE COMPLETO PARA LAS FORAS DE PAGO DE UNA FACTURA
        public static DataTable SeleccionarFormasPagoFactura(string Numero, string Tipo)
        {
            clsAccesoDatos myconsulta = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                // Codes 10, 48, 49, 30 and 31 come first in that order, and every other code
                // follows, sorted by Descripcion. For example, a '48' row gets rank 1, so it sorts
                // after '10' and before '49'.
                string orderBy = @"ORDER BY 
                                            CASE mp.Codigo 
                                                WHEN '10' THEN 0
                                                WHEN '48' THEN 1
                                                WHEN '49' THEN 2
                                                WHEN '30' THEN 3
                                                WHEN '31' THEN 4
                                                ELSE 5 
                                            END, mp.Descripcion";

                //si el tipo es "R" (remitido) no usa el medio de pago 03 que es credito
                if (Tipo == "R")
                {
                    // The tipo and numero conditions sit in the ON clause, not in WHERE, so every
                    // active method is listed even when the document has no payment with it. Its
                    // fp columns are then null. A null Numero or Tipo is sent as an empty string.
                    // CodigoBono is always an empty literal column.
                    dt = myconsulta.EjecutarQry(string.Format(@"select mp.Codigo, mp.Descripcion, 
                                             fp.*, mp.bono as Bono, '' CodigoBono
                                         from mediospago mp 
                                          LEFT OUTER JOIN FormasPago fp ON fp.MedioPago=mp.Codigo AND  fp.Tipo=@tipo AND fp.Numero=@numero 
                                         where mp.Estado=1 and mp.Codigo <>'03'
                                         {0}", orderBy), new SqlParameter[] { new SqlParameter("numero", Numero ?? ""), new SqlParameter("tipo", Tipo ?? "") });
                }
                else
                {
                    dt = myconsulta.EjecutarQry(string.Format(@"select mp.Codigo, mp.Descripcion, 
                                             fp.*,  mp.bono as Bono, '' CodigoBono
                                         from mediospago mp 
                                          LEFT OUTER JOIN FormasPago fp ON fp.MedioPago=mp.Codigo AND  fp.Tipo=@tipo AND fp.Numero=@numero 
                                         where mp.Estado=1
                                         {0}", orderBy), new SqlParameter[] { new SqlParameter("numero", Numero ?? ""), new SqlParameter("tipo", Tipo ?? "") });
                }
                
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                myconsulta.Dispose();
                dt.Dispose();
            }
        }


        /// <summary>
        /// Lists the Codigo and Descripcion of the active methods, leaving out code '03'.
        /// </summary>
        public static DataTable SeleccionarFormasPagoCombobox()
        {
            clsAccesoDatos myconsulta = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                dt = myconsulta.EjecutarQry(string.Format("select mp.Codigo, mp.Descripcion \r\n                                                            from mediospago mp  \r\n                                                        where mp.Estado=1 and mp.Codigo <> '03' ", new object[] { }));


                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                myconsulta.Dispose();
                dt.Dispose();
            }
        }



    }
}
