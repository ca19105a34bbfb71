/*
 * Reads and writes exchange documents made of a CambiosFacturas1 header and three line tables
 * joined on numero, and works out how much of an invoice is still open after earlier exchanges and
 * devolutions. The read methods each build one query, pass it with SqlParameter values to
 * clsAccesoDatos.EjecutarQry and return the resulting DataTable; several of them filter by the
 * working month, which is the first six characters of drarolorLogin.Mes. Guardar is the single
 * write path. On one connection and transaction it assigns a number, undoes the stock effect of a
 * stored version, rewrites the header and lines, reapplies stock, rewrites payments, may write a
 * CxC row and records an audit entry, committing only at the end. GenerarID and ValidaExisteID
 * supply line and payment IDs inside that same transaction, and Guardar calls AnularFormasPago
 * when it receives no payment table.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using System.Configuration;
using SELRAZO.AccesoDatos;
using SELRAZO.Formularios;

namespace SELRAZO.ReglasNegocio
{
    /// <summary>
    /// Holds only static methods and no fields. The read methods create their own clsAccesoDatos
    /// per call. Guardar and its helpers share the SqlConnection and SqlTransaction that Guardar
    /// opens. Apart from that shared connection, the only values that carry across calls are the
    /// drarolorLogin values that several methods read.
    /// </summary>
    class clsCambiosFacturas
    {

         /// <summary>
         /// Returns every header whose mes equals the first six characters of drarolorLogin.Mes, or
         /// an empty table when the working month has none. Substring(0, 6) throws if that value is
         /// shorter than six characters, and the catch turns the error into a new Exception with
         /// the same message.
         /// </summary>
         public static DataTable Seleccionar()
         {
             // Every read method has the same shape: create a clsAccesoDatos, run one query
             // through EjecutarQry, return its table, and on failure rethrow a new Exception that
             // carries the message and the original's inner exception. The finally only drops the
             // local reference.
             clsAccesoDatos objConexion = new clsAccesoDatos();
             try
             {
                 string bdAdmi = ConfigurationManager.AppSettings["bdAdmitivo"];
                 DataTable dt = new DataTable();
                 dt = objConexion.EjecutarQry(String.Format(@"select * 
                                                             from CambiosFacturas1
                                                             where mes='{1}'", bdAdmi, drarolorLogin.Mes.Substring(0, 6)));

                 return dt;
             }
             catch (Exception ex)
             { throw new Exception(ex.Message, ex.InnerException); }
             finally
             { objConexion = null; }
         }


         /// <summary>
         /// Looks up one header by number, but only within the working month. A document with the
         /// same number stored under another mes is not returned. Guardar relies on this lookup to
         /// detect that a freshly generated number is already taken. A null Numero is sent as an
         /// empty string.
         /// </summary>
         public static DataTable Seleccionar(string Numero)
         {
             clsAccesoDatos objConexion = new clsAccesoDatos();
             try
             {
                 string bdAdmi = ConfigurationManager.AppSettings["bdAdmitivo"];
                 DataTable dt = new DataTable();
                 dt = objConexion.EjecutarQry(String.Format(@"select * 
                                                             from CambiosFacturas1 
                                                             where mes='{2}' AND numero=@numero", bdAdmi, Numero, drarolorLogin.Mes.Substring(0, 6)), new SqlParameter("numero", Numero ?? ""));

                 return dt;
             }
             catch (Exception ex)
             { throw new Exception(ex.Message, ex.InnerException); }
             finally
             { objConexion = null; }
         }

         /// <summary>
         /// Returns the CambiosFacturas2 lines of a document with no month filter. Guardar added
         /// these quantities to Ventas when it saved the document, so on an edit it reads them here
         /// and subtracts them before deleting and rewriting the table.
         /// </summary>
         public static DataTable SeleccionarDetalleCambios(string Numero)
         {
             clsAccesoDatos objConexion = new clsAccesoDatos();
             try
             {
                 string bdAdmi = ConfigurationManager.AppSettings["bdAdmitivo"];
                 DataTable dt = new DataTable();
                 dt = objConexion.EjecutarQry(String.Format(@"select * from CambiosFacturas2 where numero=@numero", bdAdmi), new SqlParameter("numero", Numero ?? ""));

                 return dt;
             }
             catch (Exception ex)
             { throw new Exception(ex.Message, ex.InnerException); }
             finally
             { objConexion = null; }
         }

         /// <summary>
         /// Returns the CambiosFacturas3 lines of a document, including idfuente, which the
         /// pending-quantity queries expose as the invoice line ID. Guardar subtracted these
         /// quantities from Ventas when it saved them, so on an edit it reads them here and adds
         /// them back before the table is rewritten.
         /// </summary>
         public static DataTable SeleccionarDetalleDevolucion(string Numero)
         {
             clsAccesoDatos objConexion = new clsAccesoDatos();
             try
             {
                 string bdAdmi = ConfigurationManager.AppSettings["bdAdmitivo"];
                 DataTable dt = new DataTable();
                 dt = objConexion.EjecutarQry(String.Format(@"select * from CambiosFacturas3 where numero=@numero", bdAdmi), new SqlParameter("numero", Numero ?? ""));

                 return dt;
             }
             catch (Exception ex)
             { throw new Exception(ex.Message, ex.InnerException); }
             finally
             { objConexion = null; }
         }


         /// <summary>
         /// Returns the invoice-line copy stored in CambiosFacturas4 for a document, using a fixed
         /// column list that matches the columns Guardar inserts from dtDetalleFactura. Unlike the
         /// other detail readers, it passes Numero with no empty-string fallback.
         /// </summary>
         public static DataTable SeleccionarDetalleFactura(string Numero)
         {
             clsAccesoDatos objConexion = new clsAccesoDatos();
             string bdAdmi = ConfigurationManager.AppSettings["bdAdmitivo"];
             DataTable dt = new DataTable();
             try
             {
                 dt = objConexion.EjecutarQry(String.Format(@"select ID, Numero, IdReferencia, Descripcion, Cantidad, Valor, Descuento, IVA, Anulado
                                                                from CambiosFacturas4 where numero=@numero", bdAdmi, bdAdmi), new SqlParameter("numero", Numero));
                 return dt;
             }
             catch (Exception ex)
             { throw new Exception(ex.Message, ex.InnerException); }
             finally
             {
                 objConexion = null;
                 dt.Dispose();
             }
         }

         /// <summary>
         /// Computes how many units of each line of invoice Numero are still open. The invoice's
         /// own Facturas2 quantities count as positive. Lines of non-annulled exchanges
         /// (CambiosFacturas3) and devolutions (Devoluciones2) whose header points at that invoice
         /// count as negative. Only headers with anulado '0' take part, and the inner joins to
         /// Clientes drop any row whose Nit has no client.
         /// </summary>
         public static DataTable SeleccionarDetalleFacturaPendientes(string Numero)
         {
             clsAccesoDatos objConexion = new clsAccesoDatos();
             string bdAdmi = ConfigurationManager.AppSettings["bdAdmitivo"];
             DataTable dt = new DataTable();
             try
             {
                 // Rows are grouped on every column except Cantidad. A negative row therefore
                 // cancels invoice units only when its idfuente, IdReferencia, Descripcion, Valor,
                 // Descuento, IVA and Anulado all equal the invoice line's values. Valor is
                 // rounded to whole units in every branch, so values that differ only in decimals
                 // meet in one group. Example: 5 invoiced, 2 taken back by an exchange and 1 by a
                 // devolution gives 5 - 2 - 1 = 2, so the line shows Cantidad 2. Once all 5 are
                 // taken back the sum is 0 and HAVING removes the line.
                 dt = objConexion.EjecutarQry(String.Format(@"SELECT DEV.ID, DEV.Numero, DEV.IdReferencia, DEV.Descripcion, sum(DEV.Cantidad) as Cantidad, DEV.Valor, DEV.Descuento, DEV.IVA, DEV.Anulado
                                                             FROM 
                                                                (select  de.ID, de.Numero, de.IdReferencia, de.Descripcion, de.Cantidad,  round(de.Valor, 0) as Valor, de.Descuento, de.IVA, de.Anulado
                                                                from facturas1 en 
                                                                inner join Facturas2 de on en.Numero=de.Numero
                                                                inner join Clientes c on en.Nit=c.IdCliente
                                                                where en.anulado='0' and en.Numero =@numero

                                                                UNION ALL

                                                                select  de.idfuente as ID, en.Factura as Numero, de.IdReferencia, de.Descripcion, de.Cantidad*-1 as Cantidad, round(de.Valor, 0) as Valor, de.Descuento, de.IVA, de.Anulado
                                                                from CambiosFacturas1 en 
                                                                inner join CambiosFacturas3 de on en.Numero=de.Numero 
                                                                inner join Clientes c on en.Nit=c.IdCliente
                                                                where  en.Anulado='0' and en.factura=@numero

                                                                UNION ALL

                                                                select  de.idfuente as ID, en.Factura as Numero, de.IdReferencia, de.Descripcion, de.Cantidad*-1 as Cantidad, round(de.Valor, 0) as Valor, de.Descuento, de.IVA, de.Anulado
                                                                from Devoluciones1 en 
                                                                inner join Devoluciones2 de on en.Numero=de.Numero 
                                                                inner join Clientes c on en.Nit=c.IdCliente
                                                                where  en.Anulado='0' and en.factura=@numero
                                                                ) AS DEV 
                                                                group by DEV.ID, DEV.Numero, DEV.IdReferencia, DEV.Descripcion,  DEV.Valor, DEV.Descuento, DEV.IVA, DEV.Anulado
                                                                having SUM(DEV.Cantidad) > 0", bdAdmi), new SqlParameter("numero", Numero ?? ""));
                 return dt;
             }
             catch (Exception ex)
             { throw new Exception(ex.Message, ex.InnerException); }
             finally
             {
                 objConexion = null;
                 dt.Dispose();
             }
         } 

         /// <summary>
         /// Returns the Recibos2 lines whose Factura equals Numero and whose Recibos1 header has
         /// Anulado = 0. An empty table means that no active receipt refers to the invoice, and
         /// rows from annulled receipts are never counted.
         /// </summary>
         public static DataTable FacturaEnRecibos(string Numero)
         {
             clsAccesoDatos objConexion = new clsAccesoDatos();
             DataTable dt = new DataTable();
             try
             {
                 string bdAdmi = ConfigurationManager.AppSettings["bdAdmitivo"];
                 dt = objConexion.EjecutarQry(String.Format(@"select r2.* 
                                                             from Recibos2 r2
                                                              inner join Recibos1 r1 on r2.Numero=r1.Numero
                                                             where r2.Factura=@factura and r1.Anulado=0", bdAdmi), new SqlParameter("factura", Numero));
                 return dt;
             }
             catch (Exception ex)
             { throw new Exception(ex.Message, ex.InnerException); }
             finally
             {
                 objConexion = null;
                 dt.Dispose();
             }
         }  

         /// <summary>
         /// Returns at most one header: the lowest numero across all months and consecutives. When
         /// CambiosFacturas1 is empty, it returns an empty table. The order is whatever ordering
         /// the database applies to the numero column.
         /// </summary>
         public static DataTable SeleccionarPrimerRegistro()
         {
             clsAccesoDatos objConexion = new clsAccesoDatos();
             DataTable dt = new DataTable();
             try
             {
                 string bdAdmi = ConfigurationManager.AppSettings["bdAdmitivo"];
                 dt = objConexion.EjecutarQry(String.Format(@"select top 1 * 
                                                             from CambiosFacturas1
                                                             order by numero", bdAdmi));
                 return dt;
             }
             catch (Exception ex)
             { throw new Exception(ex.Message, ex.InnerException); }
             finally
             {
                 objConexion = null;
                 dt.Dispose();
             }
         }

         /// <summary>
         /// Works like the parameterless version but only considers headers of one IdConsecutivo.
         /// Navigation therefore stays among the documents numbered from that consecutive. A
         /// consecutive with no documents yields an empty table.
         /// </summary>
         public static DataTable SeleccionarPrimerRegistro(string IdConsecutivo)
         {
             clsAccesoDatos objConexion = new clsAccesoDatos();
             DataTable dt = new DataTable();
             try
             {
                 string bdAdmi = ConfigurationManager.AppSettings["bdAdmitivo"];
                 dt = objConexion.EjecutarQry(String.Format(@"select top 1 * 
                                                             from CambiosFacturas1 
                                                             where IdConsecutivo=@idconsecutivo
                                                             order by numero", bdAdmi), new SqlParameter("idconsecutivo", IdConsecutivo));
                 return dt;
             }
             catch (Exception ex)
             { throw new Exception(ex.Message, ex.InnerException); }
             finally
             {
                 objConexion = null;
                 dt.Dispose();
             }
         }

         /// <summary>
         /// Returns the header with the highest numero across all months and consecutives, or an
         /// empty table when there is none. It mirrors SeleccionarPrimerRegistro with the order
         /// reversed.
         /// </summary>
         public static DataTable SeleccionarUltimoRegistro()
         {
             clsAccesoDatos objConexion = new clsAccesoDatos();
             DataTable dt = new DataTable();
             try
             {
                 string bdAdmi = ConfigurationManager.AppSettings["bdAdmitivo"];
                 dt = objConexion.EjecutarQry(String.Format(@"select top 1 * 
                                                             from CambiosFacturas1                                                              
                                                             order by numero desc", bdAdmi));
                 return dt;
             }
             catch (Exception ex)
             { throw new Exception(ex.Message, ex.InnerException); }
             finally
             {
                 objConexion = null;
                 dt.Dispose();
             }
         }

         /// <summary>
         /// Returns the highest-numbered header of one IdConsecutivo, or an empty table. Together
         /// with the First, Next and Previous variants, it lets a screen walk through a single
         /// consecutive from either end.
         /// </summary>
         public static DataTable SeleccionarUltimoRegistro(string IdConsecutivo)
         {
             clsAccesoDatos objConexion = new clsAccesoDatos();
             DataTable dt = new DataTable();
             try
             {
                 string bdAdmi = ConfigurationManager.AppSettings["bdAdmitivo"];
                 dt = objConexion.EjecutarQry(String.Format(@"select top 1 * 
                                                             from CambiosFacturas1 
                                                             where IdConsecutivo=@idconsecutivo
                                                             order by numero desc", bdAdmi), new SqlParameter("idconsecutivo", IdConsecutivo));
                 return dt;
             }
             catch (Exception ex)
             { throw new Exception(ex.Message, ex.InnerException); }
             finally
             {
                 objConexion = null;
                 dt.Dispose();
             }
         }

         /// <summary>
         /// Returns the header with the smallest numero strictly greater than Numero, so the given
         /// document itself is excluded. When Numero is already the last one, it returns an empty
         /// table. The comparison and order follow the database ordering of the numero column.
         /// </summary>
         public static DataTable SeleccionarSiguienteRegistro(string Numero)
         {
             clsAccesoDatos objConexion = new clsAccesoDatos();
             DataTable dt = new DataTable();
             try
             {
                 string bdAdmi = ConfigurationManager.AppSettings["bdAdmitivo"];
                 dt = objConexion.EjecutarQry(String.Format(@"select top 1 * 
                                                             from CambiosFacturas1 
                                                             where numero > @numero
                                                             order by numero", bdAdmi), new SqlParameter("numero", Numero));
                 return dt;
             }
             catch (Exception ex)
             { throw new Exception(ex.Message, ex.InnerException); }
             finally
             {
                 objConexion = null;
                 dt.Dispose();
             }
         }

        /// <summary>
        /// Same step forward as the one-argument overload, with both conditions applied together.
        /// It returns the next number within one IdConsecutivo and skips documents of other
        /// consecutives that sort in between.
        /// </summary>
        public static DataTable SeleccionarSiguienteRegistro(string Numero, string IdConsecutivo)
         {
             clsAccesoDatos objConexion = new clsAccesoDatos();
             DataTable dt = new DataTable();
             try
             {
                 string bdAdmi = ConfigurationManager.AppSettings["bdAdmitivo"];
                 dt = objConexion.EjecutarQry(String.Format(@"select top 1 * 
                                                             from CambiosFacturas1 
                                                             where numero > @numero and IdConsecutivo=@idconsecutivo
                                                             order by numero", bdAdmi),
                                                              new SqlParameter("numero", Numero), new SqlParameter("idconsecutivo", IdConsecutivo));
                 return dt;
             }
             catch (Exception ex)
             { throw new Exception(ex.Message, ex.InnerException); }
             finally
             {
                 objConexion = null;
                 dt.Dispose();
             }
         }

         /// <summary>
         /// Returns the header with the largest numero strictly below Numero, ordered descending so
         /// that TOP 1 picks the nearest one. It returns an empty table at the start of the
         /// sequence.
         /// </summary>
         public static DataTable SeleccionarAnteriorRegistro(string Numero)
         {
             clsAccesoDatos objConexion = new clsAccesoDatos();
             DataTable dt = new DataTable();
             try
             {
                 string bdAdmi = ConfigurationManager.AppSettings["bdAdmitivo"];
                 dt = objConexion.EjecutarQry(String.Format(@"select top 1 * 
                                                             from CambiosFacturas1 
                                                             where  numero < @numero
                                                             order by numero desc", bdAdmi), new SqlParameter("numero", Numero));
                 return dt;
             }
             catch (Exception ex)
             { throw new Exception(ex.Message, ex.InnerException); }
             finally
             {
                 objConexion = null;
                 dt.Dispose();
             }
         }

         /// <summary>
         /// Steps back within one IdConsecutivo. It is the counterpart of the two-argument
         /// SeleccionarSiguienteRegistro.
         /// </summary>
         public static DataTable SeleccionarAnteriorRegistro(string Numero, string IdConsecutivo)
         {
             clsAccesoDatos objConexion = new clsAccesoDatos();
             DataTable dt = new DataTable();
             try
             {
                 string bdAdmi = ConfigurationManager.AppSettings["bdAdmitivo"];
                 dt = objConexion.EjecutarQry(String.Format(@"select top 1 * 
                                                             from CambiosFacturas1 
                                                             where numero < @numero and IdConsecutivo=@idconsecutivo
                                                             order by numero desc", bdAdmi), new SqlParameter("numero", Numero), new SqlParameter("idconsecutivo", IdConsecutivo));
                 return dt;
             }
             catch (Exception ex)
             { throw new Exception(ex.Message, ex.InnerException); }
             finally
             {
                 objConexion = null;
                 dt.Dispose();
             }
         }
        
         /// <summary>
         /// Returns up to 2000 headers of one IdConsecutivo that match a condition built by the
         /// caller. Filtro is inserted verbatim as the first term of the WHERE clause, so it must
         /// be a complete SQL boolean expression over CambiosFacturas1 columns. Because AND binds
         /// tighter than OR, a Filtro containing OR needs its own parentheses, or the IdConsecutivo
         /// condition will apply to its last term only.
         /// </summary>
         public static DataTable SeleccionarFiltrado(string Filtro, string IdConsecutivo)
         {
             clsAccesoDatos objConexion = new clsAccesoDatos();
             try
             {
                 // A blank or whitespace-only Filtro returns null rather than an empty table, so
                 // callers have to check for null. A null Filtro throws on Trim, and the catch
                 // rethrows that error.
                 if (Filtro.Trim() == "")
                     return null;
                 else
                 {
                     string bdAdmi = ConfigurationManager.AppSettings["bdAdmitivo"];
                     DataTable dt = new DataTable();
                     dt = objConexion.EjecutarQry(String.Format(@"select TOP 2000 Numero,  Fecha, Factura,  Nit, Anulado, IdBodega
                                                             from CambiosFacturas1
                                                             where {1} AND IdConsecutivo=@idconsecutivo", bdAdmi, Filtro), new SqlParameter("idconsecutivo", IdConsecutivo ?? ""));
                     return dt;
                 }
             }
             catch (Exception ex)
             { throw new Exception(ex.Message, ex.InnerException); }
             finally
             { objConexion = null; }
         }

         /// <summary>
         /// Lists the invoices of client Codigo whose number contains Filtro and that still have
         /// units not taken back, one row per invoice, with the newest Fecha first. The invoice
         /// branch adds positive quantities. The exchange and devolution branches add negative
         /// quantities for every non-annulled document, without the client or Filtro condition, and
         /// take Fecha from the invoice through the left join to facturas1.
         /// </summary>
         public static DataTable ConsultarFacturas(string Filtro, string Codigo)
         {
             clsAccesoDatos objConexion = new clsAccesoDatos();
             string bdAdmi = ConfigurationManager.AppSettings["bdAdmitivo"];
             DataTable dt = new DataTable();
             try
             {
                 // Grouping is on factura, Nit, Nombres, Fecha and IdBodega, so a negative row
                 // reduces an invoice only when all five match the invoice's row. A group made
                 // only of negative rows sums below zero, and HAVING removes it. Example: invoice
                 // lines of 3 and 2 units with an exchange taking back 5 give 3 + 2 - 5 = 0, so
                 // the invoice is not listed. The '%' on both sides matches Filtro anywhere in the
                 // number, and an empty Filtro matches every invoice of the client.
                 dt = objConexion.EjecutarQry(String.Format(@"SELECT  DEV.factura as Numero, DEV.Nit,  DEV.Nombres, DEV.Fecha, DEV.IdBodega
                                                                 FROM 
                                                                (select en.numero as factura, de.Cantidad, en.Nit, c.Nombres, en.Fecha, en.IdBodega
                                                                from facturas1 en inner join Facturas2 de on en.Numero=de.Numero
                                                                inner join Clientes c on en.Nit=c.IdCliente
                                                                where en.nit=@codigo and 
                                                                en.anulado='0' and en.Numero  like '%' + @filtro + '%'

                                                                UNION ALL

                                                                select en.Factura as factura, de.Cantidad*-1,  en.Nit, c.Nombres, f1.Fecha, en.IdBodega
                                                                from CambiosFacturas1 en 
                                                                inner join CambiosFacturas3 de on en.Numero=de.Numero 
                                                                left join facturas1 f1 on f1.Numero=en.Factura 
                                                                inner join Clientes c on en.Nit=c.IdCliente
                                                                where  en.Anulado='0' 

                                                                UNION ALL

                                                                select en.Factura as factura, de.Cantidad*-1,  en.Nit, c.Nombres, f1.Fecha, en.IdBodega
                                                                from Devoluciones1 en 
                                                                inner join Devoluciones2 de on en.Numero=de.Numero 
                                                                left join facturas1 f1 on f1.Numero=en.Factura 
                                                                inner join Clientes c on en.Nit=c.IdCliente
                                                                where  en.Anulado='0' 
                                                                
                                                                ) AS DEV                                                                
                                                                group by dev.factura, dev.Nit, DEV.Nombres, DEV.Fecha, DEV.IdBodega
                                                                having SUM(DEV.Cantidad)> 0
                                                                order by DEV.Fecha desc", bdAdmi), new SqlParameter("filtro", Filtro ?? ""), new SqlParameter("codigo", Codigo ?? ""));
                 return dt;
             }
             catch (Exception ex)
             { throw new Exception(ex.Message, ex.InnerException); }
             finally
             { objConexion = null; dt.Dispose(); }
         } 

        /// <summary>
        /// Searches non-annulled exchange headers of all months with one text and returns the
        /// newest first. Numero, Nit and the client's Nombres are joined end to end before LIKE, so
        /// a match can span their boundary. Example: Numero 'CF7' and Nit '900' produce
        /// 'CF7900...', which '7900' matches. Headers whose Nit has no Clientes row are left out by
        /// the inner join.
        /// </summary>
        public static DataTable ConsultarCambios(string Filtro)
        {
            clsAccesoDatos objConexion = new clsAccesoDatos();
            DataTable dt = new DataTable();
            try
            {
                string bdAdmi = ConfigurationManager.AppSettings["bdAdmitivo"];
                dt = objConexion.EjecutarQry(
                    string.Format(@" select Numero, Factura, Nit, c.Nombres, Fecha
                                                                from CambiosFacturas1                                                                                                                                
                                                                inner join Clientes c on Nit=c.IdCliente
                                                                where anulado=0 and Numero + Nit + c.Nombres like '%' + @filtro + '%'                                                                                                                             
                                                                order by Fecha desc", bdAdmi), new SqlParameter("filtro", Filtro ?? ""));
                return dt;
            }
            catch (Exception ex)
            { throw new Exception(ex.Message, ex.InnerException); }
            finally
            { objConexion = null; dt.Dispose(); }
        }

         /// <summary>
         /// Saves a whole exchange document in one transaction and returns its number. An empty or
         /// whitespace Numero means a new document whose number comes from IdConsecutivo; any other
         /// value means an edit or annulment of that number. The order is fixed: reverse the stock
         /// of the stored lines, upsert the header, replace the CambiosFacturas2, 3 and 4 lines,
         /// reapply stock unless Anulado, replace payments, possibly write CxC, write the audit
         /// entry, then commit. Any exception rolls the transaction back.
         /// </summary>
         public static string Guardar(string IdConsecutivo, string Numero, bool Anulado, string IdBodega, string IdCaja, string Nit, string Vendedor, float Descuento, string Observaciones,
                                     DataTable dtDetalleDevolucion, DataTable dtDetalleCambio, DateTime FechaVencimiento, DateTime Fecha, string Factura, DataTable dtDetalleFactura,
                                     DataTable dtFormaPago, string Recibo, decimal Diferencia)
         {
             // Opcion only takes the values 0 and 2 here. It decides whether the duplicate-number
             // check or the stock reversal runs, and later it chooses the audit label.
             int Opcion = 0; //0=Guardar Nuevo  2=Editar o Anular
             SqlConnection sqlCon = new SqlConnection();
             SqlTransaction sqlTran = null;
             // One adapter's SelectCommand is reused for every statement. Each step sets
             // CommandText, adds its parameters, executes, then clears Parameters. Leaving out a
             // Clear would carry the previous statement's parameters into the next one, which
             // reuses the same names.
             SqlDataAdapter sqlCmd = new SqlDataAdapter();
             DataTable dtIngre = new DataTable();
             // The connection string comes from the globalConexion entry. The connection,
             // transaction and adapter are all released in the finally block whether the save
             // succeeds or fails.
             sqlCon.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
             string sqlComm = "";
             string bdAdmi = ConfigurationManager.AppSettings["bdAdmitivo"];
             DataTable dtRefeTipoServi = new DataTable();
             DataTable dtFacturas = new DataTable();
             DataTable dtDetalleFacturas = new DataTable();
             try
             {
                 sqlCon.Open();
                 // Every later statement runs on this transaction. That includes the calls handed
                 // sqlCmd (clsConsecutivos, clsAuditoria) and the helpers handed sqlCon and
                 // sqlTran (GenerarID, AnularFormasPago), so the whole document commits or rolls
                 // back as one unit.
                 sqlTran = sqlCon.BeginTransaction();
                 sqlCmd.SelectCommand = new SqlCommand();
                 sqlCmd.SelectCommand.Connection = sqlCon;
                 sqlCmd.SelectCommand.Transaction = sqlTran;

                 // New document: read the counter and prefix of IdConsecutivo, advance the
                 // counter, then join them. Example: prefix 'CF' and counter '15' give Numero
                 // 'CF15'. AumentarConsecutivo receives the bare counter, so the concatenation has
                 // to stay after that call.
                 if (Numero.Trim() == "")
                 {
                     //Seleccionar el consecutivo actual;si no existe se debe insertar uno en la tabla; si existe se selecciona
                     Numero = clsConsecutivos.SeleccionarConsecutivo(IdConsecutivo, sqlCmd);

                     //Seleccionar el Prefijo del consecutivo
                     string Prefijo = clsConsecutivos.SeleccionarPrefijo(IdConsecutivo, sqlCmd);

                     //Actualizar en uno este consecutivo
                     clsConsecutivos.AumentarConsecutivo(IdConsecutivo, Numero, Prefijo, sqlCmd);

                     //concatenar el Preijo
                     Numero = Prefijo + Numero;
                 }
                 else
                     Opcion = 2;

                 // For a generated number, an existing header with the same number in the working
                 // month stops the save. The message names the number, and the catch rolls the
                 // transaction back.
                 if (Opcion != 2)
                 {
                     dtFacturas = Seleccionar(Numero);
                     if (dtFacturas.Rows.Count > 0)
                     {
                         throw new Exception(String.Format("Ya existe un registro con el nuevo consecutivo generado por el sistema. Numero: {0}, por favor comuníquese con el administrador del sistema!", Numero));
                     }
                 }

                 // Edit or annul: the stored lines are read back and their effect on Ventas is
                 // undone for merchandise references. Without this step, the reapplication further
                 // down would count them twice. It must run before the delete statements below,
                 // because those remove the rows being read here.
                 if (Opcion == 2)
                 {
                     dtFacturas = SeleccionarDetalleDevolucion(Numero);                                                                                            
                     for (int i = 0; i < dtFacturas.Rows.Count; i++)
                     {
                         // SeleccionarTipoRefer must return at least one row for every reference,
                         // and Tipo must parse as a bool. True marks a service, whose lines never
                         // touch stock balances; False marks merchandise. A reference with no row
                         // throws on Rows[0], and the whole save rolls back.
                         dtRefeTipoServi = clsReferencias.SeleccionarTipoRefer(dtFacturas.Rows[i]["IdReferencia"].ToString());
                         if (!bool.Parse(dtRefeTipoServi.Rows[0]["Tipo"].ToString())) //True es servicio, False es mercancía
                         {
                             // Stored CambiosFacturas3 lines lowered Ventas when they were saved,
                             // so their quantity is added back here. This statement keys the
                             // balance by the six-character working month. Because it uses if
                             // exists, nothing changes and no row is created when no balance row
                             // matches.
                             sqlComm = String.Format(@"if exists(select idbodega from SaldosBodega where Mes='{1}' AND IdBodega=@idbodega AND IdReferencia=@idreferencia)
	                                                update SaldosBodega
	                                                set Ventas=Ventas+@cantidad
	                                                where Mes='{1}'
		                                                AND IdBodega=@idbodega
		                                                AND IdReferencia=@idreferencia", bdAdmi, drarolorLogin.Mes.Substring(0, 6), IdBodega);
                             sqlCmd.SelectCommand.CommandText = sqlComm;
                             sqlCmd.SelectCommand.Parameters.AddWithValue("idreferencia", dtFacturas.Rows[i]["IdReferencia"].ToString());
                             sqlCmd.SelectCommand.Parameters.AddWithValue("cantidad", float.Parse(dtFacturas.Rows[i]["Cantidad"].ToString()));
                             sqlCmd.SelectCommand.Parameters.AddWithValue("idbodega", IdBodega);
                             sqlCmd.SelectCommand.ExecuteNonQuery();
                             sqlCmd.SelectCommand.Parameters.Clear();

                             // The same reversal for saldosmercancia, whose Mes is matched against
                             // Fecha formatted as yyyyMMdd rather than against the working month.
                             sqlComm = String.Format(@"if exists(select idbodega from saldosmercancia where Mes='{1}' AND IdBodega=@idbodega AND IdReferencia=@idreferencia)
	                                                update saldosmercancia
	                                                set Ventas=Ventas+@cantidad
	                                                where Mes='{1}'
		                                                AND IdBodega=@idbodega
		                                                AND IdReferencia=@idreferencia", bdAdmi, Fecha.ToString("yyyyMMdd"), IdBodega);
                             sqlCmd.SelectCommand.CommandText = sqlComm;
                             sqlCmd.SelectCommand.Parameters.AddWithValue("idreferencia", dtFacturas.Rows[i]["IdReferencia"].ToString());
                             sqlCmd.SelectCommand.Parameters.AddWithValue("cantidad", float.Parse(dtFacturas.Rows[i]["Cantidad"].ToString()));
                             sqlCmd.SelectCommand.Parameters.AddWithValue("idbodega", IdBodega);
                             sqlCmd.SelectCommand.ExecuteNonQuery();
                             sqlCmd.SelectCommand.Parameters.Clear();
                         }
                     }

                     // Stored CambiosFacturas2 lines raised Ventas, so their quantity is
                     // subtracted here. Example: a stored version with 3 units in CambiosFacturas3
                     // and 2 in CambiosFacturas2 is undone as Ventas + 3 and Ventas - 2, and the
                     // block under !Anulado then applies the new version.
                     dtDetalleFacturas = SeleccionarDetalleCambios(Numero);                                                                                            
                     for (int i = 0; i < dtDetalleFacturas.Rows.Count; i++)
                     {
                         dtRefeTipoServi = clsReferencias.SeleccionarTipoRefer(dtDetalleFacturas.Rows[i]["IdReferencia"].ToString());
                         if (!bool.Parse(dtRefeTipoServi.Rows[0]["Tipo"].ToString())) //True es servicio, False es mercancía
                         {
                             sqlComm = String.Format(@"if exists(select idbodega from SaldosBodega where Mes='{1}' AND IdBodega=@idbodega AND IdReferencia=@idreferencia)
	                                                update SaldosBodega
	                                                set Ventas=Ventas - @cantidad
	                                                where Mes='{1}'
		                                                AND IdBodega=@idbodega
		                                                AND IdReferencia=@idreferencia", bdAdmi, drarolorLogin.Mes.Substring(0, 6), IdBodega);
                             sqlCmd.SelectCommand.CommandText = sqlComm;
                             sqlCmd.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalleFacturas.Rows[i]["IdReferencia"].ToString());
                             sqlCmd.SelectCommand.Parameters.AddWithValue("cantidad", float.Parse(dtDetalleFacturas.Rows[i]["Cantidad"].ToString()));
                             sqlCmd.SelectCommand.Parameters.AddWithValue("idbodega", IdBodega);
                             sqlCmd.SelectCommand.ExecuteNonQuery();
                             sqlCmd.SelectCommand.Parameters.Clear();

                             // The saldosmercancia side of the same subtraction, again keyed by
                             // Fecha as yyyyMMdd and again changing nothing when no balance row
                             // exists.
                             sqlComm = String.Format(@"if exists(select idbodega from saldosmercancia where Mes='{1}' AND IdBodega=@idbodega AND IdReferencia=@idreferencia)
	                                                update saldosmercancia
	                                                set Ventas=Ventas - @cantidad
	                                                where Mes='{1}'
		                                                AND IdBodega=@idbodega
		                                                AND IdReferencia=@idreferencia", bdAdmi, Fecha.ToString("yyyyMMdd"), IdBodega);
                             sqlCmd.SelectCommand.CommandText = sqlComm;
                             sqlCmd.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalleFacturas.Rows[i]["IdReferencia"].ToString());
                             sqlCmd.SelectCommand.Parameters.AddWithValue("cantidad", float.Parse(dtDetalleFacturas.Rows[i]["Cantidad"].ToString()));
                             sqlCmd.SelectCommand.Parameters.AddWithValue("idbodega", IdBodega);
                             sqlCmd.SelectCommand.ExecuteNonQuery();
                             sqlCmd.SelectCommand.Parameters.Clear();
                         }
                     }
                 }

                 // Looks up the open cash-register id for the current user once. This value is
                 // written only into a newly inserted header's numerocajaapertura, because the
                 // update branch does not touch that column.
                 string idCaja = clsCajas.ConsultarIdCajaApertura(drarolorLogin.IdUsuario);

                 //Guardar en Tabla CambiosFacturas1
                 sqlComm = String.Format(@"if exists(select numero from CambiosFacturas1 where mes=@mes AND numero=@numero) 
                                            update CambiosFacturas1
	                                            set Anulado=@anulado,
                                                    IdBodega=@idbodega,
                                                    Nit=@nit,
                                                    Vendedor=@vendedor,
                                                    Descuento=@descuento,
                                                    Observaciones=@observaciones,
                                                    IdUsuario=@idusuario,
                                                    FechaVencimiento=@fechavencimiento,
                                                    Fecha=@fecha,
                                                    Factura=@factura,                                                    
                                                    IdConsecutivo=@idconsecutivo
	                                        where mes=@mes AND numero=@numero
                                            else
	                                        insert into CambiosFacturas1(Numero, Mes, Anulado, IdBodega, Nit, Vendedor, Descuento, FechaCreacion, Observaciones, IdUsuario, FechaVencimiento, Fecha, Factura, IdConsecutivo, numerocajaapertura)
	                                        values (@numero, @mes, @anulado, @idbodega, @nit, @vendedor, @descuento, GETDATE(), @observaciones, @idusuario, @fechavencimiento, @fecha, @factura, @idconsecutivo, @numerocajaapertura)",
                     bdAdmi);
                 // Upserts the header keyed by mes and numero. A row in the working month is
                 // updated in place; otherwise a row is inserted, with FechaCreacion taken from
                 // the server clock.
                 sqlCmd.SelectCommand.CommandText = sqlComm;
                 sqlCmd.SelectCommand.Parameters.AddWithValue("numero", Numero);
                 // mes is always the six-character working month taken from drarolorLogin.Mes. It
                 // does not depend on the Fecha argument.
                 sqlCmd.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                 sqlCmd.SelectCommand.Parameters.AddWithValue("idbodega", IdBodega);
                 sqlCmd.SelectCommand.Parameters.AddWithValue("anulado", System.Convert.ToBoolean(Anulado));
                 sqlCmd.SelectCommand.Parameters.AddWithValue("nit", Nit);
                 sqlCmd.SelectCommand.Parameters.AddWithValue("vendedor", Vendedor);
                 sqlCmd.SelectCommand.Parameters.AddWithValue("descuento", Descuento);
                 sqlCmd.SelectCommand.Parameters.AddWithValue("observaciones", Observaciones);
                 sqlCmd.SelectCommand.Parameters.AddWithValue("idusuario", drarolorLogin.IdUsuario);
                sqlCmd.SelectCommand.Parameters.AddWithValue("fechavencimiento", FechaVencimiento);
                 sqlCmd.SelectCommand.Parameters.AddWithValue("fecha", Fecha);
                 sqlCmd.SelectCommand.Parameters.AddWithValue("factura", Factura);
                 sqlCmd.SelectCommand.Parameters.AddWithValue("idconsecutivo", IdConsecutivo);
                 sqlCmd.SelectCommand.Parameters.AddWithValue("numerocajaapertura", idCaja);
                 sqlCmd.SelectCommand.ExecuteNonQuery();
                 sqlCmd.SelectCommand.Parameters.Clear();

                 //Borrar Tabla CambiosFacturas2 Detalle
                 sqlComm = String.Format(@"delete CambiosFacturas2 where numero=@numero", bdAdmi);
                 // The line tables are replaced rather than merged: all rows for the number are
                 // deleted and the caller's rows are inserted again. dtDetalleCambio,
                 // dtDetalleDevolucion and dtDetalleFactura must therefore hold the document's
                 // complete set of lines, not only the changed ones.
                 sqlCmd.SelectCommand.CommandText = sqlComm;
                 sqlCmd.SelectCommand.Parameters.AddWithValue("numero", Numero);
                 sqlCmd.SelectCommand.ExecuteNonQuery();
                 sqlCmd.SelectCommand.Parameters.Clear();

                 //Guardar CambiosFacturas2 Detalle
                 for (int f = 0; f < dtDetalleCambio.Rows.Count; f++)
                 {
                     // Each CambiosFacturas2 line gets an ID made from Numero plus the row index,
                     // an underscore and an 8-digit GUID fragment. Example: Numero 'CF15' and f =
                     // 2 give 'CF152_' followed by eight hex digits.
                     string ID = GenerarID(8, Numero + f, sqlCon, sqlTran);
                     sqlComm = String.Format(@"insert into CambiosFacturas2(ID, Numero, IdReferencia, Descripcion, Cantidad, Valor, IVA, Descuento, Anulado)
                                                values(@id, @numero, @idreferencia, @descripcion, @cantidad, @valor, @iva, @descuento, @anulado)", bdAdmi);
                     sqlCmd.SelectCommand.Parameters.AddWithValue("id", ID);
                     sqlCmd.SelectCommand.Parameters.AddWithValue("numero", Numero);
                     sqlCmd.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalleCambio.Rows[f]["IdReferencia"]);
                     sqlCmd.SelectCommand.Parameters.AddWithValue("descripcion", dtDetalleCambio.Rows[f]["Descripcion"]);
                     // Numeric cells are parsed from their ToString text, so an empty or
                     // non-numeric cell throws and the whole save rolls back.
                     sqlCmd.SelectCommand.Parameters.AddWithValue("cantidad", float.Parse(dtDetalleCambio.Rows[f]["Cantidad"].ToString()));
                     sqlCmd.SelectCommand.Parameters.AddWithValue("valor", float.Parse(dtDetalleCambio.Rows[f]["Valor"].ToString()));
                     sqlCmd.SelectCommand.Parameters.AddWithValue("iva", float.Parse(dtDetalleCambio.Rows[f]["IVA"].ToString()));
                     sqlCmd.SelectCommand.Parameters.AddWithValue("descuento", float.Parse(dtDetalleCambio.Rows[f]["Descuento"].ToString()));
                     // Anulado is sent as the text of the cell, so a bool cell arrives as 'True'
                     // or 'False'.
                     sqlCmd.SelectCommand.Parameters.AddWithValue("anulado", dtDetalleCambio.Rows[f]["Anulado"].ToString());
                     sqlCmd.SelectCommand.CommandText = sqlComm;
                     sqlCmd.SelectCommand.ExecuteNonQuery();
                     sqlCmd.SelectCommand.Parameters.Clear();
                 }

                 //Borrar Tabla CambiosFacturas3 Detalle
                 sqlComm = String.Format(@"delete CambiosFacturas3 where numero=@numero", bdAdmi);
                 // CambiosFacturas3 is replaced the same way. Each line keeps its idfuente, which
                 // the pending-quantity queries use to match it with the invoice line it reduces.
                 sqlCmd.SelectCommand.CommandText = sqlComm;
                 sqlCmd.SelectCommand.Parameters.AddWithValue("numero", Numero);
                 sqlCmd.SelectCommand.ExecuteNonQuery();
                 sqlCmd.SelectCommand.Parameters.Clear();

                 //Guardar CambiosFacturas3 Detalle
                 for (int d = 0; d < dtDetalleDevolucion.Rows.Count; d++)
                 {
                     // Unlike CambiosFacturas2, these IDs put Numero alone before the GUID
                     // fragment, so all lines share the 'Numero_' prefix and only the fragment
                     // tells them apart.
                     string ID = GenerarID(8, Numero, sqlCon, sqlTran);
                     sqlComm = String.Format(@"insert into CambiosFacturas3(ID, Numero, IdReferencia, Descripcion, Cantidad, Valor, IVA, Descuento, Anulado, idfuente)
                                                values(@id, @numero, @idreferencia, @descripcion, @cantidad, @valor, @iva, @descuento, @anulado, @idfuente)", bdAdmi);
                     sqlCmd.SelectCommand.Parameters.AddWithValue("id", ID);
                     sqlCmd.SelectCommand.Parameters.AddWithValue("numero", Numero);
                     sqlCmd.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalleDevolucion.Rows[d]["IdReferencia"]);
                     sqlCmd.SelectCommand.Parameters.AddWithValue("descripcion", dtDetalleDevolucion.Rows[d]["Descripcion"]);
                     sqlCmd.SelectCommand.Parameters.AddWithValue("cantidad", float.Parse(dtDetalleDevolucion.Rows[d]["Cantidad"].ToString()));
                     sqlCmd.SelectCommand.Parameters.AddWithValue("valor", float.Parse(dtDetalleDevolucion.Rows[d]["Valor"].ToString()));
                     sqlCmd.SelectCommand.Parameters.AddWithValue("iva", float.Parse(dtDetalleDevolucion.Rows[d]["IVA"].ToString()));
                     sqlCmd.SelectCommand.Parameters.AddWithValue("descuento", float.Parse(dtDetalleDevolucion.Rows[d]["Descuento"].ToString()));
                     sqlCmd.SelectCommand.Parameters.AddWithValue("anulado", dtDetalleDevolucion.Rows[d]["Anulado"].ToString());
                     sqlCmd.SelectCommand.Parameters.AddWithValue("idfuente", dtDetalleDevolucion.Rows[d]["idfuente"].ToString());
                     sqlCmd.SelectCommand.CommandText = sqlComm;
                     sqlCmd.SelectCommand.ExecuteNonQuery();
                     sqlCmd.SelectCommand.Parameters.Clear();
                 }


                 //Borrar Tabla CambiosFacturas4 Detalle
                 sqlComm = String.Format(@"delete CambiosFacturas4 where numero=@numero", bdAdmi);
                 // The invoice-line copy is replaced too, but each row keeps the ID from
                 // dtDetalleFactura instead of receiving a generated one.
                 sqlCmd.SelectCommand.CommandText = sqlComm;
                 sqlCmd.SelectCommand.Parameters.AddWithValue("numero", Numero);
                 sqlCmd.SelectCommand.ExecuteNonQuery();
                 sqlCmd.SelectCommand.Parameters.Clear();

                 //Guardar CambiosFacturas4 Detalle
                 for (int d = 0; d < dtDetalleFactura.Rows.Count; d++)
                 {
                     sqlComm = String.Format(@"insert into CambiosFacturas4(ID, Numero, IdReferencia, Descripcion, Cantidad, Valor, IVA, Descuento, Anulado)
                                                values(@id, @numero, @idreferencia, @descripcion, @cantidad, @valor, @iva, @descuento, @anulado)", bdAdmi, Numero);
                     sqlCmd.SelectCommand.Parameters.AddWithValue("id", dtDetalleFactura.Rows[d]["ID"]);
                     sqlCmd.SelectCommand.Parameters.AddWithValue("numero", Numero);
                     sqlCmd.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalleFactura.Rows[d]["IdReferencia"]);
                     sqlCmd.SelectCommand.Parameters.AddWithValue("descripcion", dtDetalleFactura.Rows[d]["Descripcion"]);
                     sqlCmd.SelectCommand.Parameters.AddWithValue("cantidad", float.Parse(dtDetalleFactura.Rows[d]["Cantidad"].ToString()));
                     sqlCmd.SelectCommand.Parameters.AddWithValue("valor", float.Parse(dtDetalleFactura.Rows[d]["Valor"].ToString()));
                     sqlCmd.SelectCommand.Parameters.AddWithValue("iva", float.Parse(dtDetalleFactura.Rows[d]["IVA"].ToString()));
                     sqlCmd.SelectCommand.Parameters.AddWithValue("descuento", float.Parse(dtDetalleFactura.Rows[d]["Descuento"].ToString()));
                     sqlCmd.SelectCommand.Parameters.AddWithValue("anulado", dtDetalleFactura.Rows[d]["Anulado"].ToString());
                     sqlCmd.SelectCommand.CommandText = sqlComm;
                     sqlCmd.SelectCommand.ExecuteNonQuery();
                     sqlCmd.SelectCommand.Parameters.Clear();
                 }


                 // Stock is applied only for a document that is not annulled. Annulling therefore
                 // leaves Ventas as the reversal above left it, which removes the document's
                 // effect entirely. A new document had no reversal, so this block is its only
                 // stock effect.
                 if (!Anulado)
                 {
                     //Guardar actualización de saldos
                     for (int i = 0; i < dtDetalleDevolucion.Rows.Count; i++)
                     {
                         // CambiosFacturas3 merchandise lowers Ventas by its quantity in the month
                         // balance. Service references are skipped, as they were in the reversal.
                         dtRefeTipoServi = clsReferencias.SeleccionarTipoRefer(dtDetalleDevolucion.Rows[i]["IdReferencia"].ToString());
                         if (!bool.Parse(dtRefeTipoServi.Rows[0]["Tipo"].ToString())) //True es servicio, False es mercancía
                         {
                             sqlComm = String.Format(@"if exists(select idbodega from SaldosBodega where Mes='{1}' AND IdBodega=@idbodega AND IdReferencia=@idreferencia)
	                                                update SaldosBodega
	                                                set Ventas=Ventas-@cantidad
	                                                where Mes='{1}'
		                                                AND IdBodega=@idbodega
		                                                AND IdReferencia=@idreferencia", bdAdmi, drarolorLogin.Mes.Substring(0, 6), IdBodega);
                             sqlCmd.SelectCommand.CommandText = sqlComm;
                             sqlCmd.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalleDevolucion.Rows[i]["IdReferencia"].ToString());
                             sqlCmd.SelectCommand.Parameters.AddWithValue("cantidad", float.Parse(dtDetalleDevolucion.Rows[i]["Cantidad"].ToString()));
                             sqlCmd.SelectCommand.Parameters.AddWithValue("idbodega", IdBodega);
                             sqlCmd.SelectCommand.ExecuteNonQuery();
                             sqlCmd.SelectCommand.Parameters.Clear();

                             // The same decrease in saldosmercancia, matched on Fecha as yyyyMMdd.
                             // It changes nothing when the row is missing.
                             sqlComm = String.Format(@"if exists(select idbodega from saldosmercancia where Mes='{1}' AND IdBodega=@idbodega AND IdReferencia=@idreferencia)
                                                    update saldosmercancia
                                                    set Ventas=Ventas-@cantidad
                                                    where Mes='{1}'
                                                        AND IdBodega=@idbodega
                                                        AND IdReferencia=@idreferencia", bdAdmi, Fecha.ToString("yyyyMMdd"), IdBodega);
                             sqlCmd.SelectCommand.CommandText = sqlComm;
                             sqlCmd.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalleDevolucion.Rows[i]["IdReferencia"].ToString());
                             sqlCmd.SelectCommand.Parameters.AddWithValue("cantidad", float.Parse(dtDetalleDevolucion.Rows[i]["Cantidad"].ToString()));
                             sqlCmd.SelectCommand.Parameters.AddWithValue("idbodega", IdBodega);
                             sqlCmd.SelectCommand.ExecuteNonQuery();
                             sqlCmd.SelectCommand.Parameters.Clear();
                         }
                     }

                     // CambiosFacturas2 merchandise raises Ventas. Continuing the earlier example,
                     // a new version with 2 units in CambiosFacturas3 and 4 in CambiosFacturas2
                     // applies Ventas - 2 and Ventas + 4.
                     for (int i = 0; i < dtDetalleCambio.Rows.Count; i++)
                     {
                        dtRefeTipoServi = clsReferencias.SeleccionarTipoRefer(dtDetalleCambio.Rows[i]["IdReferencia"].ToString());
                         if (!bool.Parse(dtRefeTipoServi.Rows[0]["Tipo"].ToString())) //True es servicio, False es mercancía
                         {
                             sqlComm = String.Format(@"if exists(select idbodega from SaldosBodega where Mes='{1}' AND IdBodega=@idbodega AND IdReferencia=@idreferencia)
	                                                update SaldosBodega
	                                                set Ventas=Ventas+@cantidad
	                                                where Mes='{1}'
		                                                AND IdBodega=@idbodega
		                                                AND IdReferencia=@idreferencia", bdAdmi, drarolorLogin.Mes.Substring(0, 6), IdBodega);
                             sqlCmd.SelectCommand.CommandText = sqlComm;
                             sqlCmd.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalleCambio.Rows[i]["IdReferencia"].ToString());
                             sqlCmd.SelectCommand.Parameters.AddWithValue("cantidad", float.Parse(dtDetalleCambio.Rows[i]["Cantidad"].ToString()));
                             sqlCmd.SelectCommand.Parameters.AddWithValue("idbodega", IdBodega);
                             sqlCmd.SelectCommand.ExecuteNonQuery();
                             sqlCmd.SelectCommand.Parameters.Clear();

                             // The matching increase in saldosmercancia, keyed by Fecha as
                             // yyyyMMdd.
                             sqlComm = String.Format(@"if exists(select idbodega from saldosmercancia where Mes='{1}' AND IdBodega=@idbodega AND IdReferencia=@idreferencia)
	                                                update saldosmercancia
	                                                set Ventas=Ventas+@cantidad
	                                                where Mes='{1}'
		                                                AND IdBodega=@idbodega
		                                                AND IdReferencia=@idreferencia", bdAdmi, Fecha.ToString("yyyyMMdd"), IdBodega);
                             sqlCmd.SelectCommand.CommandText = sqlComm;
                             sqlCmd.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalleCambio.Rows[i]["IdReferencia"].ToString());
                             sqlCmd.SelectCommand.Parameters.AddWithValue("cantidad", float.Parse(dtDetalleCambio.Rows[i]["Cantidad"].ToString()));
                             sqlCmd.SelectCommand.Parameters.AddWithValue("idbodega", IdBodega);
                             sqlCmd.SelectCommand.ExecuteNonQuery();
                             sqlCmd.SelectCommand.Parameters.Clear();
                         }
                     }
                 }

                 //Guardar las Formas de Pago
                 sqlCmd.SelectCommand.CommandText = String.Format(@"delete FormasPago where numero=@numero", bdAdmi);
                 // Deletes every FormasPago row carrying this number, whatever its Tipo or month,
                 // before the payments are written again.
                 sqlCmd.SelectCommand.Parameters.AddWithValue("numero", Numero);
                 sqlCmd.SelectCommand.ExecuteNonQuery();
                 sqlCmd.SelectCommand.Parameters.Clear();

                 // Without a payment table the save ends here. An annulment first calls
                 // AnularFormasPago; then the transaction commits and the number is returned, so
                 // the CxC and audit steps below do not run on this path.
                 if (dtFormaPago == null)
                 {
                     if (Anulado)
                         AnularFormasPago(Numero, sqlCon, sqlTran);

                     sqlTran.Commit();
                     return Numero;
                 }

                 // Blank cells get defaults before they are used: FechaCobro becomes the current
                 // time, Anulado false and Devuelta 0. These assignments change the caller's
                 // DataTable.
                 for (int i = 0; i < dtFormaPago.Rows.Count; i++)
                 {
                     if (dtFormaPago.Rows[i]["FechaCobro"].ToString() == "")
                         dtFormaPago.Rows[i]["FechaCobro"] = DateTime.Now;

                     if (dtFormaPago.Rows[i]["Anulado"].ToString() == "")
                         dtFormaPago.Rows[i]["Anulado"] = false;

                     if (dtFormaPago.Rows[i]["Devuelta"].ToString() == "")
                         dtFormaPago.Rows[i]["Devuelta"] = 0;

                     // An empty ID marks a payment that has not been stored yet; it is inserted
                     // with a generated ID. Any other ID goes through an update-or-insert keyed by
                     // that ID.
                     switch (dtFormaPago.Rows[i]["ID"].ToString())
                     {
                         case ""://Si es nuevo la forma de Pago
                             {
                                 // Payment IDs, like CambiosFacturas3 IDs, are Numero, an
                                 // underscore and a GUID fragment, with no row index.
                                 string FormaPagoID = GenerarID(8, Numero, sqlCon, sqlTran);
                                 sqlComm = string.Format(@"insert into FormasPago(ID, Numero, Tipo, Mes, Fecha, MedioPago, Cheque, Entidad, FechaCobro, Valor, Devuelta, Anulado, IdBodega, IdCaja, IdUsuario)
                                                        values(@id, @numero, @tipo, @mes, GETDATE(), @mediopago, @cheque, @entidad, @fechacobro, @valor, @devuelta, @anulado, @idbodega, @idcaja, @idusuario)", bdAdmi);
                                 sqlCmd.SelectCommand.Parameters.AddWithValue("id", FormaPagoID);
                                 sqlCmd.SelectCommand.Parameters.AddWithValue("numero", Numero);
                                 // Payments written here always carry Tipo 'C', while
                                 // AnularFormasPago works only on Tipo 'F' rows.
                                 sqlCmd.SelectCommand.Parameters.AddWithValue("tipo", "C");
                                 sqlCmd.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                                 sqlCmd.SelectCommand.Parameters.AddWithValue("mediopago", dtFormaPago.Rows[i]["Codigo"].ToString());
                                 // FechaCobro is parsed and sent as a yyyy-MM-dd string, so any
                                 // time part is dropped.
                                 sqlCmd.SelectCommand.Parameters.AddWithValue("fechacobro", Convert.ToDateTime(dtFormaPago.Rows[i]["FechaCobro"].ToString()).ToString("yyyy-MM-dd"));
                                 sqlCmd.SelectCommand.Parameters.AddWithValue("anulado", dtFormaPago.Rows[i]["Anulado"].ToString());
                                 // IdBodega and IdCaja fall back to empty strings, because
                                 // AddWithValue with a null value leaves the parameter without a
                                 // value and the command fails.
                                 sqlCmd.SelectCommand.Parameters.AddWithValue("idbodega", IdBodega ?? "");
                                 // The payment's IdCaja comes from the argument, while the
                                 // header's numerocajaapertura comes from the id looked up for the
                                 // user.
                                 sqlCmd.SelectCommand.Parameters.AddWithValue("idcaja", IdCaja ?? "");
                                 sqlCmd.SelectCommand.Parameters.AddWithValue("idusuario", drarolorLogin.IdUsuario);
                                 sqlCmd.SelectCommand.Parameters.AddWithValue("cheque", dtFormaPago.Rows[i]["Cheque"].ToString());
                                 sqlCmd.SelectCommand.Parameters.AddWithValue("entidad", dtFormaPago.Rows[i]["Entidad"].ToString());
                                 sqlCmd.SelectCommand.Parameters.AddWithValue("valor", float.Parse(dtFormaPago.Rows[i]["Valor"].ToString()));
                                 // Devuelta is kept for medio de pago code '10', or for any code
                                 // when it is the only payment row; otherwise 0 is stored.
                                 // Example: a single row with code '20' keeps its Devuelta, but
                                 // with two rows coded '20' and '10' the first stores 0 and the
                                 // second its real value.
                                 if (dtFormaPago.Rows[i]["Codigo"].ToString() == "10")
                                     sqlCmd.SelectCommand.Parameters.AddWithValue("devuelta", float.Parse(dtFormaPago.Rows[i]["Devuelta"].ToString()));
                                 else
                                     if (dtFormaPago.Rows.Count == 1)
                                         sqlCmd.SelectCommand.Parameters.AddWithValue("devuelta", float.Parse(dtFormaPago.Rows[i]["Devuelta"].ToString()));
                                     else
                                         sqlCmd.SelectCommand.Parameters.AddWithValue("devuelta", 0);
                             }
                             break;

                         default://Si ya existe la forma de Pago; si se va ha editar
                             // The update is limited to Tipo 'C' rows of the working month with
                             // this number and ID. When no row with that ID exists, the payment is
                             // inserted with the same ID and Tipo 'C'.
                             sqlComm = string.Format(@"if exists(select ID from FormasPago where ID=@id)
                                                       update FormasPago
                                                       set MedioPago=@mediopago, 
                                                           Cheque=@cheque, 
                                                           Entidad=@entidad, 
                                                           FechaCobro=@fechacobro, 
                                                           Valor=@valor, 
                                                           Devuelta=@devuelta, 
                                                           Anulado=@anulado,
                                                           IdBodega=@idbodega,
                                                           IdCaja=@idcaja,
                                                           IdUsuario=@idusuario
                                                       where mes=@mes 
                                                         AND Numero=@numero
                                                         AND Tipo='C'
                                                         AND ID=@id
                                                       else
                                                       insert into FormasPago(ID, Numero, Tipo, Mes, Fecha, MedioPago, Cheque, Entidad, FechaCobro, Valor, Devuelta, Anulado, IdBodega, IdCaja, IdUsuario)
                                                       values(@id, @numero, 'C', @mes, GETDATE(), @mediopago, @cheque, @entidad, @fechacobro, @valor, @devuelta, @anulado, @idbodega, @idcaja, @idusuario)", bdAdmi);
                             sqlCmd.SelectCommand.Parameters.AddWithValue("id", dtFormaPago.Rows[i]["ID"].ToString());
                             sqlCmd.SelectCommand.Parameters.AddWithValue("numero", Numero);
                             sqlCmd.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                             sqlCmd.SelectCommand.Parameters.AddWithValue("mediopago", dtFormaPago.Rows[i]["Codigo"].ToString());
                             sqlCmd.SelectCommand.Parameters.AddWithValue("fechacobro", Convert.ToDateTime(dtFormaPago.Rows[i]["FechaCobro"].ToString()).ToString("yyyy-MM-dd"));
                             sqlCmd.SelectCommand.Parameters.AddWithValue("anulado", dtFormaPago.Rows[i]["Anulado"].ToString());
                             sqlCmd.SelectCommand.Parameters.AddWithValue("idbodega", IdBodega ?? "");
                             sqlCmd.SelectCommand.Parameters.AddWithValue("idcaja", IdCaja ?? "");
                             sqlCmd.SelectCommand.Parameters.AddWithValue("idusuario", drarolorLogin.IdUsuario);
                             sqlCmd.SelectCommand.Parameters.AddWithValue("cheque", dtFormaPago.Rows[i]["Cheque"].ToString());
                             sqlCmd.SelectCommand.Parameters.AddWithValue("entidad", dtFormaPago.Rows[i]["Entidad"].ToString());
                             sqlCmd.SelectCommand.Parameters.AddWithValue("valor", float.Parse(dtFormaPago.Rows[i]["Valor"].ToString()));
                             // This branch applies the same Devuelta rule as the insert branch, so
                             // both paths store the same value for the same input row.
                             if (dtFormaPago.Rows[i]["Codigo"].ToString() == "10")
                                 sqlCmd.SelectCommand.Parameters.AddWithValue("devuelta", float.Parse(dtFormaPago.Rows[i]["Devuelta"].ToString()));
                             else
                                 if (dtFormaPago.Rows.Count == 1)
                                     sqlCmd.SelectCommand.Parameters.AddWithValue("devuelta", float.Parse(dtFormaPago.Rows[i]["Devuelta"].ToString()));
                                 else
                                     sqlCmd.SelectCommand.Parameters.AddWithValue("devuelta", 0);

                             break;
                     }

                     // Both switch branches only add parameters, so the chosen statement text is
                     // assigned and executed here, once per payment row.
                     sqlCmd.SelectCommand.CommandText = sqlComm;
                     sqlCmd.SelectCommand.ExecuteNonQuery();
                     sqlCmd.SelectCommand.Parameters.Clear();
                 }

                 DataTable dtMediosPago = new DataTable();
                 // Only active payment methods (estado = 1) are loaded. Fill uses the same
                 // command, so the read runs inside the transaction.
                 sqlCmd.SelectCommand.CommandText = String.Format(@"select * from MediosPago where estado=1", bdAdmi);
                 sqlCmd.Fill(dtMediosPago);

                 decimal Saldo = 0;
                 for (int i = 0; i < dtFormaPago.Rows.Count; i++)
                 {
                     // Single quotes in the code are doubled so the value can sit inside a
                     // DataTable.Select string literal. A code with no active MediosPago row
                     // leaves foundRows empty, foundRows[0] throws, and the save rolls back.
                     System.Data.DataRow[] foundRows = dtMediosPago.Select(String.Format("codigo='{0}'", dtFormaPago.Rows[i]["Codigo"].ToString().Replace("'", "''")));
                     if (Convert.ToBoolean(foundRows[0]["GeneraCxC"].ToString()))
                     {
                         // Saldo totals the Valor of payments whose method has GeneraCxC true.
                         // Example: 100 under a method without it and 300 under a method with it
                         // give Saldo 300.
                         Saldo += decimal.Parse(dtFormaPago.Rows[i]["Valor"].ToString());
                     }
                 }

                 // A CxC row is written only when Saldo is positive. If the number already has a
                 // CxC row in the working month, only its SaldoInicial is replaced. Otherwise a
                 // row is inserted with Debitos and Creditos 0 and Anulado as the bool's text.
                 // Saldo is formatted with the invariant culture so the decimal separator is a dot
                 // whatever the regional settings.
                 if (Saldo > 0)
                 {
                     //Generar CxC si la formas de Pago incluyen medios que generen CxC
                     sqlCmd.SelectCommand.CommandText = String.Format(@"if exists(select numero from CxC where mes='{2}' and numero=@numero)
                                                                            update CxC
                                                                            set SaldoInicial='{5}'
                                                                            where mes='{2}' and numero=@numero
                                                                        else
                                                                            insert into CxC (Numero, Mes, Nit, Anulado, Fecha, Vencimiento, SaldoInicial, Debitos, Creditos)
                                                                            values(@numero,'{2}',@nit,'{4}', GETDATE(), @fechavencimiento,'{5}','{6}','{7}')",
                     bdAdmi, Numero, drarolorLogin.Mes.Substring(0, 6), Nit, Anulado, Saldo.ToString(System.Globalization.CultureInfo.InvariantCulture), 0, 0);

                     sqlCmd.SelectCommand.Parameters.Add(new SqlParameter("fechavencimiento", FechaVencimiento));
                     sqlCmd.SelectCommand.Parameters.AddWithValue("numero", Numero);
                     sqlCmd.SelectCommand.Parameters.AddWithValue("nit", Nit);
                     sqlCmd.SelectCommand.ExecuteNonQuery();
                     sqlCmd.SelectCommand.Parameters.Clear();
                 }

                 // The audit label is NUEVO for a generated number, ANULAR for an annulled edit
                 // and EDITAR for any other edit.
                 string Movimiento = "";
                 if (Opcion == 0)
                     Movimiento = "NUEVO";
                 else
                 {
                     if (Anulado)
                         Movimiento = "ANULAR";
                     else
                         Movimiento = "EDITAR";
                 }

                 //Guardar Auditoria
                 clsAuditoria.GuardarAuditoria("CAMBIOS FACTURAS", IdConsecutivo, Numero, DateTime.Now, Movimiento, drarolorLogin.IdUsuario, sqlCmd);

                 // Committing after the audit entry makes the header, lines, stock changes,
                 // payments, CxC and audit record take effect together.
                 sqlTran.Commit();
                 return Numero;
             }
            catch (Exception ex)
            {
                // On any failure, including the duplicate-number exception thrown above, the
                // transaction is rolled back if it was started. The caller receives a new
                // Exception with the original message, whose InnerException is the original's
                // inner exception rather than the original exception.
                if (sqlTran != null)
                    sqlTran.Rollback();
                throw new Exception(ex.Message, ex.InnerException);
            }
            finally
            {
                // Cleanup runs on both success and failure. It closes the connection if it is
                // still open and also disposes the caller's dtDetalleCambio, dtDetalleFactura and
                // dtFormaPago, so callers should not rely on those tables after the call.
                if (sqlCon.State == ConnectionState.Open)
                    sqlCon.Close();
                sqlCon.Dispose();
                if (sqlTran != null)
                    sqlTran.Dispose();
                sqlCmd.Dispose();
                dtDetalleCambio.Dispose();
                dtDetalleFactura.Dispose();
                dtFacturas.Dispose();
                if (dtFormaPago != null)
                    dtFormaPago.Dispose();
                dtIngre.Dispose();
                dtRefeTipoServi.Dispose();
                dtDetalleFacturas.Dispose();
            }
        }

         /// <summary>
         /// Marks as annulled every Tipo 'F' payment of Numero in the working month. It runs on the
         /// caller's connection and transaction, so the change commits or rolls back with the
         /// caller's work. It neither commits nor closes anything itself and disposes only its own
         /// adapter.
         /// </summary>
         public static void AnularFormasPago(string Numero, SqlConnection sqlCon, SqlTransaction sqlTran)
         {
             string bdAdmi = ConfigurationManager.AppSettings["bdAdmitivo"];
             DataTable dtRefer = new DataTable();
             SqlDataAdapter sqlCmd = new SqlDataAdapter();
             try
             {
                 string sqlComm = String.Format(@"update FormasPago
                                                    set Anulado=1
                                                    where Mes='{1}' 
                                                        AND Tipo='F'
                                                        AND Numero=@numero", bdAdmi, drarolorLogin.Mes.Substring(0, 6));
                 sqlCmd.SelectCommand = new SqlCommand(sqlComm, sqlCon, sqlTran);
                 sqlCmd.SelectCommand.Parameters.AddWithValue("numero", Numero ?? "");
                 sqlCmd.SelectCommand.ExecuteNonQuery();
             }
             catch (Exception ex)
             {
                 throw new Exception(ex.Message, ex.InnerException);
             }
             finally
             {
                 sqlCmd.Dispose();
             }
         }

         /// <summary>
         /// Builds an ID from Numero, an underscore and the first longitud hex digits of a new
         /// GUID. The 'N' format has 32 digits, so a longitud above 32 throws. While ValidaExisteID
         /// reports the candidate as taken, the method calls itself with a fresh GUID.
         /// </summary>
         private static string GenerarID(int longitud, string Numero, SqlConnection sqlConexion, SqlTransaction sqlTransaccion)
         {
             string id = Numero + "_" + Guid.NewGuid().ToString("N").Substring(0, longitud);
             if (ValidaExisteID(id, sqlConexion, sqlTransaccion))
                 return GenerarID(longitud, Numero, sqlConexion, sqlTransaccion);

             return id;
         }

         /// <summary>
         /// Returns true when Devoluciones2 already has a row with this ID. The query runs inside
         /// the caller's transaction, so rows inserted earlier in that transaction are visible. A
         /// null ID is sent as an empty string, and query errors are rethrown with their message.
         /// </summary>
         private static bool ValidaExisteID(string ID, SqlConnection sqlConexion, SqlTransaction sqlTransaccion)
         {
             SqlDataAdapter sqlCmd = new SqlDataAdapter();
             try
             {
                 string bdAdmitivo = ConfigurationManager.AppSettings["bdAdmitivo"];
                  DataTable dtRecibos1 = new DataTable();

                  string sqlComm = String.Format(@"select ID from Devoluciones2 where ID=@id ", bdAdmitivo);

                  sqlCmd.SelectCommand = new SqlCommand(sqlComm, sqlConexion, sqlTransaccion);
                  sqlCmd.SelectCommand.Parameters.AddWithValue("id", ID ?? "");
                  sqlCmd.Fill(dtRecibos1);

                 //Verificar si existe el ID
                 if (dtRecibos1.Rows.Count == 0)
                     return false;
                 else
                     return true;
             }             
             catch (Exception ex)
             {
                 throw new Exception(ex.Message, ex.InnerException);
             }
             finally
             {
                 sqlCmd.Dispose();
             }
         }

    }
}
