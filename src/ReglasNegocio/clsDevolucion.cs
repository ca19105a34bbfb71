/*
 * Reads and writes merchandise returns against invoices and keeps stock, receivables, payment and
 * audit records in step with them. The query methods each build one SQL statement, run it through
 * clsAccesoDatos and hand back a DataTable; they cover browsing the Devoluciones1 headers (first,
 * last, next, previous, filtered), loading the Devoluciones2 and Devoluciones3 line tables, and
 * working out what is still returnable on an invoice. Guardar is the only writer. It opens its own
 * SqlConnection and one transaction, reuses a single SqlDataAdapter command for every statement,
 * and calls GenerarID, AnularFormasPago and the consecutive, reference, cash-register and audit
 * helpers with that connection or adapter, so everything commits or rolls back together.
 */
using SELRAZO.AccesoDatos;
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

using System.Linq;
using SELRAZO.Formularios;


namespace SELRAZO.ReglasNegocio
{
    /// <summary>
    /// Holds only static members and no fields, so no state is kept between calls; each method gets
    /// its settings from ConfigurationManager and opens its own data access.
    /// </summary>
    class clsDevolucion
    {
        /// <summary>
        /// Returns every header row of Devoluciones1 without filter or order. It follows the same
        /// pattern as the other query methods: a fresh clsAccesoDatos, one statement, and a rethrow
        /// on failure.
        /// </summary>
        public static DataTable Seleccionar()
        {
            clsAccesoDatos AD = new clsAccesoDatos();
            DataTable dtResul = new DataTable();

            try
            {
                string mvarBDContabilidad = ConfigurationManager.AppSettings["bdAdmitivo"];
                string mvarSql =
                                String.Format(@"select * 
                                                             from Devoluciones1", mvarBDContabilidad);
                dtResul = AD.EjecutarQry(mvarSql);
                return dtResul;
            }

            catch (Exception e)
            {
                // Rethrows as a plain Exception that carries the caught message and the caught
                // exception's InnerException, not the caught exception itself, so callers only
                // ever see the base Exception type. The same pattern repeats in every method of
                // the class.
                throw new Exception(e.Message, e.InnerException);
            }

            finally
            {
                AD = null;
                dtResul.Dispose();
            }
        }

        /// <summary>
        /// Loads the header of one return by its exact numero. Guardar also calls it after taking a
        /// new consecutive, and treats any returned row as a duplicate number.
        /// </summary>
        public static DataTable Seleccionar(string Numero)
        {
            clsAccesoDatos AD = new clsAccesoDatos();
            DataTable dtResul = new DataTable();

            try
            {
                string mvarBDContabilidad = ConfigurationManager.AppSettings["bdAdmitivo"];
                string mvarSql =
                                String.Format(@"select * 
                                                             from Devoluciones1 
                                                             where  numero=@numero", mvarBDContabilidad);


                // The number is bound as the @numero parameter, not spliced into the text, so any
                // characters in Numero reach the server as data.
                dtResul = AD.EjecutarQry(mvarSql, new SqlParameter("numero", Numero));
                return dtResul;
            }

            catch (Exception e)
            {
                throw new Exception(e.Message, e.InnerException);
            }

            finally
            {
                AD = null;
                dtResul.Dispose();
            }
        }

        /// <summary>
        /// Loads the saved lines of one return from Devoluciones2. On an edit, Guardar reads these
        /// old lines before deleting them so it can undo their stock and receivable effects first.
        /// </summary>
        public static DataTable SeleccionarDetalleDevolucion(string Numero)
        {
            clsAccesoDatos AD = new clsAccesoDatos();
            DataTable dtResul = new DataTable();

            try
            {
                string mvarBDContabilidad = ConfigurationManager.AppSettings["bdAdmitivo"];
                string mvarSql =
                                String.Format(@"select * from Devoluciones2 where numero=@numero", mvarBDContabilidad);


                dtResul = AD.EjecutarQry(mvarSql, new SqlParameter("numero", Numero));
                return dtResul;
            }

            catch (Exception e)
            {
                throw new Exception(e.Message, e.InnerException);
            }

            finally
            {
                AD = null;
                dtResul.Dispose();
            }
        }

        /// <summary>
        /// Loads the Devoluciones3 rows of one return. Guardar fills that table from the
        /// dtDetalleFactura it receives, deleting and rewriting it on each save.
        /// </summary>
        public static DataTable SeleccionarDetalleFactura(string Numero)
        {
            clsAccesoDatos AD = new clsAccesoDatos();
            DataTable dtResul = new DataTable();

            try
            {
                string mvarBDContabilidad = ConfigurationManager.AppSettings["bdAdmitivo"];
                string mvarSql =
                                String.Format(@"select *
                                                                from Devoluciones3 where numero=@numero", mvarBDContabilidad);


                dtResul = AD.EjecutarQry(mvarSql, new SqlParameter("numero", Numero));
                return dtResul;
            }

            catch (Exception e)
            {
                throw new Exception(e.Message, e.InnerException);
            }

            finally
            {
                AD = null;
                dtResul.Dispose();
            }
        }

        /// <summary>
        /// Lists, line by line, how much of one invoice can still be returned. It nets sold
        /// quantities against quantities already given back through returns and exchanges.
        /// </summary>
        public static DataTable SeleccionarDetalleFacturaPendientes(string Numero)
        {
            clsAccesoDatos AD = new clsAccesoDatos();
            DataTable dtResul = new DataTable();

            try
            {
                string mvarBDContabilidad = ConfigurationManager.AppSettings["bdAdmitivo"];
                // Invoice lines add their quantity, while Devoluciones2 and CambiosFacturas3 lines
                // subtract theirs; those two map idfuente to ID and the header Factura to Numero,
                // so they land in the same group as the invoice line. For example, sold 5,
                // returned 2 and exchanged 1 gives 2; a line fully returned sums to 0 and HAVING
                // drops it. Valor is rounded to whole units in every branch so the three rows
                // group together, but rows only net when ID, Descripcion, Valor, Descuento, IVA
                // and Anulado all agree. Annulled headers, and headers whose Nit has no Clientes
                // row, are left out by the filters and inner joins.
                string mvarSql =
                                String.Format(@"SELECT DEV.ID, DEV.Numero, DEV.IdReferencia, DEV.Descripcion, sum(DEV.Cantidad) as Cantidad, DEV.Valor, DEV.Descuento, DEV.IVA, DEV.Anulado
                                                             FROM 
                                                                (select  de.ID, de.Numero, de.IdReferencia, de.Descripcion, de.Cantidad,  round(de.Valor, 0) as Valor, de.Descuento, de.IVA, de.Anulado
                                                                from facturas1 en 
                                                                inner join Facturas2 de on en.Numero=de.Numero
                                                                inner join Clientes c on en.Nit=c.IdCliente
                                                                where en.anulado='0' and en.Numero =@numero

                                                                UNION ALL

                                                                select  de.idfuente as ID, en.Factura as Numero, de.IdReferencia, de.Descripcion, de.Cantidad*-1 as Cantidad, round(de.Valor, 0) as Valor, de.Descuento, de.IVA, de.Anulado
                                                                from Devoluciones1 en 
                                                                inner join Devoluciones2 de on en.Numero=de.Numero 
                                                                inner join Clientes c on en.Nit=c.IdCliente
                                                                where  en.Anulado='0' and en.factura=@numero

                                                                UNION ALL

                                                                select  de.idfuente as ID, en.Factura as Numero, de.IdReferencia, de.Descripcion, de.Cantidad*-1 as Cantidad, round(de.Valor, 0) as Valor, de.Descuento, de.IVA, de.Anulado
                                                                from CambiosFacturas1 en 
                                                                inner join CambiosFacturas3 de on en.Numero=de.Numero 
                                                                inner join Clientes c on en.Nit=c.IdCliente
                                                                where  en.Anulado='0' and en.factura=@numero
                                                                ) AS DEV 
                                                                group by DEV.ID, DEV.Numero, DEV.IdReferencia, DEV.Descripcion,  DEV.Valor, DEV.Descuento, DEV.IVA, DEV.Anulado
                                                                having SUM(DEV.Cantidad) > 0", mvarBDContabilidad);


                // The single @numero parameter serves all three branches: it is the invoice number
                // in the first and the Factura reference in the other two.
                dtResul = AD.EjecutarQry(mvarSql, new SqlParameter("numero", Numero));
                return dtResul;
            }

            catch (Exception e)
            {
                throw new Exception(e.Message, e.InnerException);
            }

            finally
            {
                AD = null;
                dtResul.Dispose();
            }
        }
        /// <summary>
        /// Returns the header with the lowest numero of all returns, as a table of zero or one row,
        /// and is the starting point for forward browsing.
        /// </summary>
        public static DataTable SeleccionarPrimerRegistro()
        {
            clsAccesoDatos AD = new clsAccesoDatos();
            DataTable dtResul = new DataTable();

            try
            {
                string mvarBDContabilidad = ConfigurationManager.AppSettings["bdAdmitivo"];
                string mvarSql =
                                String.Format(@"select top 1 * 
                                                             from Devoluciones1
                                                             order by numero", mvarBDContabilidad);
                dtResul = AD.EjecutarQry(mvarSql);
                return dtResul;
            }

            catch (Exception e)
            {
                throw new Exception(e.Message, e.InnerException);
            }

            finally
            {
                AD = null;
                dtResul.Dispose();
            }
        }

        /// <summary>
        /// Same as the previous overload but limited to one consecutive series, so browsing stays
        /// within the returns numbered by that IdConsecutivo.
        /// </summary>
        public static DataTable SeleccionarPrimerRegistro(string IdConsecutivo)
        {
            clsAccesoDatos AD = new clsAccesoDatos();
            DataTable dtResul = new DataTable();

            try
            {
                string mvarBDContabilidad = ConfigurationManager.AppSettings["bdAdmitivo"];
                string mvarSql =
                                String.Format(@"select top 1 * 
                                                             from Devoluciones1 
                                                             where  IdConsecutivo=@idconsecutivo
                                                             order by numero", mvarBDContabilidad);
                dtResul = AD.EjecutarQry(mvarSql, new SqlParameter("idconsecutivo", IdConsecutivo));
                return dtResul;
            }

            catch (Exception e)
            {
                throw new Exception(e.Message, e.InnerException);
            }

            finally
            {
                AD = null;
                dtResul.Dispose();
            }
        }

        /// <summary>
        /// Returns the header with the highest numero, or an empty table when Devoluciones1 has no
        /// rows.
        /// </summary>
        public static DataTable SeleccionarUltimoRegistro()
        {
            clsAccesoDatos AD = new clsAccesoDatos();
            DataTable dtResul = new DataTable();

            try
            {
                string mvarBDContabilidad = ConfigurationManager.AppSettings["bdAdmitivo"];
                string mvarSql =
                                String.Format(@"select top 1 * 
                                                             from Devoluciones1                                                              
                                                             order by numero desc", mvarBDContabilidad);
                dtResul = AD.EjecutarQry(mvarSql);
                return dtResul;
            }

            catch (Exception e)
            {
                throw new Exception(e.Message, e.InnerException);
            }

            finally
            {
                AD = null;
                dtResul.Dispose();
            }
        }

        /// <summary>
        /// Returns the last return of one consecutive series, ordered by numero descending.
        /// </summary>
        public static DataTable SeleccionarUltimoRegistro(string IdConsecutivo)
        {
            clsAccesoDatos AD = new clsAccesoDatos();
            DataTable dtResul = new DataTable();

            try
            {
                string mvarBDContabilidad = ConfigurationManager.AppSettings["bdAdmitivo"];
                string mvarSql =
                                String.Format(@"select top 1 * 
                                                             from Devoluciones1 
                                                             where IdConsecutivo=@idconsecutivo
                                                             order by numero desc", mvarBDContabilidad);
                dtResul = AD.EjecutarQry(mvarSql, new SqlParameter("idconsecutivo", IdConsecutivo));
                return dtResul;
            }

            catch (Exception e)
            {
                throw new Exception(e.Message, e.InnerException);
            }

            finally
            {
                AD = null;
                dtResul.Dispose();
            }
        }

        /// <summary>
        /// Returns the row whose numero comes right after the given one, under the server's
        /// comparison for that column; the result is empty when Numero is already the last.
        /// </summary>
        public static DataTable SeleccionarSiguienteRegistro(string Numero)
        {
            DataTable dtResultado = new DataTable();
            clsAccesoDatos AD = new clsAccesoDatos();
            try
            {
                string mvarBDContabilidad = ConfigurationManager.AppSettings["bdAdmitivo"];
                dtResultado = AD.EjecutarQry(String.Format(@"select top 1 * 
                                                             from Devoluciones1 
                                                             where  numero > @numero
                                                             order by numero", mvarBDContabilidad), new SqlParameter("numero", Numero));
                return dtResultado;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e.InnerException);
            }
            finally
            {
                AD = null;
                dtResultado.Dispose();
            }
        }

        /// <summary>
        /// Moves forward within a single IdConsecutivo; both conditions must hold, so a number from
        /// another series still positions the search, but only rows from the requested series come
        /// back.
        /// </summary>
        public static DataTable SeleccionarSiguienteRegistro(string Numero, string IdConsecutivo)
        {
            clsAccesoDatos AD = new clsAccesoDatos();
            DataTable dtResultado = new DataTable();

            try
            {
                string mvarBDContabilidad = ConfigurationManager.AppSettings["bdAdmitivo"];
                dtResultado = AD.EjecutarQry(String.Format(@"select top 1 * 
                                                             from Devoluciones1 
                                                             where numero > @numero and IdConsecutivo=@idconsecutivo
                                                             order by numero", mvarBDContabilidad),
                                             new SqlParameter("numero", Numero), new SqlParameter("idconsecutivo", IdConsecutivo));
                return dtResultado;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e.InnerException);
            }
            finally
            {
                AD = null;
                dtResultado.Dispose();
            }
        }

        /// <summary>
        /// Returns the row whose numero comes right before the given one, by picking the top row of
        /// the descending order among the smaller numbers; the result is empty at the first record.
        /// </summary>
        public static DataTable SeleccionarAnteriorRegistro(string Numero)
        {
            clsAccesoDatos AD = new clsAccesoDatos();
            DataTable dtResul = new DataTable();
            try
            {
                string mvarBDContabilidad = ConfigurationManager.AppSettings["bdAdmitivo"];
                dtResul = AD.EjecutarQry(String.Format(@"select top 1 * 
                                                             from Devoluciones1 
                                                             where numero < @numero 
                                                             order by numero desc", mvarBDContabilidad), new SqlParameter("numero", Numero));
                return dtResul;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e.InnerException);
            }
            finally
            {
                AD = null;
                dtResul.Dispose();
            }
        }
        /// <summary>
        /// Moves backward within a single IdConsecutivo, mirroring the two-parameter
        /// SeleccionarSiguienteRegistro.
        /// </summary>
        public static DataTable SeleccionarAnteriorRegistro(string Numero, string IdConsecutivo)
        {
            clsAccesoDatos AD = new clsAccesoDatos();
            DataTable dtResul = new DataTable();
            try
            {
                string mvarBDContabilidad = ConfigurationManager.AppSettings["bdAdmitivo"];
                dtResul = AD.EjecutarQry(String.Format(@"select top 1 * 
                                                             from Devoluciones1 
                                                             where numero < @numero and IdConsecutivo=@idconsecutivo
                                                             order by numero desc", mvarBDContabilidad),
                                         new SqlParameter("numero", Numero), new SqlParameter("idconsecutivo", IdConsecutivo));
                return dtResul;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e.InnerException);
            }
            finally
            {
                AD = null;
                dtResul.Dispose();
            }
        }

        /// <summary>
        /// Runs a search over headers of one consecutive series and returns at most 500 rows with a
        /// fixed set of columns.
        /// </summary>
        public static DataTable SeleccionarFiltrado(string Filtro, string IdConsecutivo)
        {
            clsAccesoDatos AD = new clsAccesoDatos();
            DataTable dtResul = new DataTable();

            try
            {

                // A blank or whitespace-only filter returns null rather than an empty table, so
                // callers must check for null. A null Filtro throws on Trim, and the catch block
                // rewraps that error.
                if (Filtro.Trim() == "")
                    return null;

                string mvarBDContabilidad = ConfigurationManager.AppSettings["bdAdmitivo"];
                // Filtro is placed as raw SQL text in the {1} slot and combined with AND, so it
                // must be a complete boolean expression in Devoluciones1 columns. There is no
                // ORDER BY, so which 500 rows come back when more match is left to the server.
                string mvarSql =
                                String.Format(@"select TOP 500 Numero, Fecha,  Nit, Anulado, IdBodega,  Factura
                                                             from Devoluciones1
                                                             where {1} AND IdConsecutivo=@idconsecutivo", mvarBDContabilidad, Filtro);


                dtResul = AD.EjecutarQry(mvarSql, new SqlParameter("idconsecutivo", IdConsecutivo));
                return dtResul;
            }

            catch (Exception e)
            {
                throw new Exception(e.Message, e.InnerException);
            }

            finally
            {
                AD = null;
                dtResul.Dispose();
            }
        }

        public static DataTable DevolucionEnRecibos(string Numero)
        {
            clsAccesoDatos AD = new clsAccesoDatos();
            DataTable dtResul = new DataTable();

            try
            {
                string mvarBDContabilidad = ConfigurationManager.AppSettings["bdAdmitivo"];
                string mvarSql =
                                String.Format(@"select r2.* 
                                                             from Recibos2 r2
                                                              inner join Recibos1 r1 on r2.Numero=r1.Numero
                                                             where r2.Factura=@factura and r1.Anulado=0", mvarBDContabilidad);


                dtResul = AD.EjecutarQry(mvarSql, new SqlParameter("factura", Numero));
                return dtResul;
            }

            catch (Exception e)
            {
                throw new Exception(e.Message, e.InnerException);
            }

            finally
            {
                AD = null;
                dtResul.Dispose();
            }
        }

        /// <summary>
        /// Lists the invoices of one client that still have quantity left to return, newest first.
        /// Callers use it to pick which invoice a new return applies to.
        /// </summary>
        public static DataTable ConsultarFacturas(string Filtro, string Codigo)
        {
            clsAccesoDatos AD = new clsAccesoDatos();
            DataTable dtResul = new DataTable();

            try
            {
                string mvarBDContabilidad = ConfigurationManager.AppSettings["bdAdmitivo"];
                // Only the invoice branch filters by client (@codigo) and by number substring
                // (@filtro). The return and exchange branches take every non-annulled document and
                // only subtract quantity; their Fecha comes from the matching invoice through the
                // left join, so they fall into the invoice's group. For example, an invoice with 3
                // units sold and 3 returned sums to 0 and is dropped. Groups made only of returns
                // for invoices that were filtered out are negative and are also removed by HAVING.
                // Rows net together only when factura, Nit, Nombres, Fecha and IdBodega all match.
                string mvarSql =
                                String.Format(@"SELECT  DEV.factura as Numero, DEV.Nit,  DEV.Nombres, DEV.Fecha, DEV.IdBodega
                                                                 FROM 
                                                                (select en.numero as factura, de.Cantidad, en.Nit, c.Nombres, en.Fecha, en.IdBodega
                                                                from facturas1 en inner join Facturas2 de on en.Numero=de.Numero
                                                                inner join Clientes c on en.Nit=c.IdCliente
                                                                where en.nit=@codigo and 
                                                                en.anulado='0' and en.Numero  like '%' + @filtro + '%'

                                                                UNION ALL

                                                                select en.Factura as factura, de.Cantidad*-1,  en.Nit, c.Nombres, f1.Fecha, en.IdBodega
                                                                from Devoluciones1 en 
                                                                inner join Devoluciones2 de on en.Numero=de.Numero 
                                                                left join facturas1 f1 on f1.Numero=en.Factura 
                                                                inner join Clientes c on en.Nit=c.IdCliente
                                                                where  en.Anulado='0' 
                                                                
                                                                UNION ALL

                                                                select en.Factura as factura, de.Cantidad*-1,  en.Nit, c.Nombres, f1.Fecha, en.IdBodega
                                                                from CambiosFacturas1 en 
                                                                inner join CambiosFacturas3 de on en.Numero=de.Numero 
                                                                left join facturas1 f1 on f1.Numero=en.Factura 
                                                                inner join Clientes c on en.Nit=c.IdCliente
                                                                where  en.Anulado='0'                                                                 

                                                                ) AS DEV       
                                                         
                                                                group by dev.factura, dev.Nit, DEV.Nombres, DEV.Fecha, DEV.IdBodega
                                                                having SUM(DEV.Cantidad)> 0
                                                                order by DEV.Fecha desc", mvarBDContabilidad);


                // The filter is matched with LIKE wrapped in %, so an empty Filtro matches every
                // invoice number of the client.
                dtResul = AD.EjecutarQry(mvarSql, new SqlParameter("filtro", Filtro), new SqlParameter("codigo", Codigo));
                return dtResul;
            }

            catch (Exception e)
            {
                throw new Exception(e.Message, e.InnerException);
            }

            finally
            {
                AD = null;
                dtResul.Dispose();
            }
        }


        /// <summary>
        /// Searches non-annulled returns by any text found in their number, client Nit or client
        /// name, newest first.
        /// </summary>
        public static DataTable ConsultarDevoluciones(string Filtro)
        {
            clsAccesoDatos AD = new clsAccesoDatos();
            DataTable dtResul = new DataTable();

            try
            {
                string mvarBDContabilidad = ConfigurationManager.AppSettings["bdAdmitivo"];
                // The three columns are joined into one string before LIKE, so a filter can match
                // across their boundary. Under SQL Server's default null handling a NULL in any of
                // them makes the whole string NULL, and that row never matches.
                string mvarSql =
                                String.Format(@" select Numero, Factura, Nit, c.Nombres, Fecha
                                                                from Devoluciones1                                                                                                                                
                                                                inner join Clientes c on Nit=c.IdCliente
                                                                where anulado=0 and Numero + Nit + c.Nombres like '%' + @filtro + '%'                                                                                                                             
                                                                order by Fecha desc", mvarBDContabilidad);
                dtResul = AD.EjecutarQry(mvarSql, new SqlParameter("filtro", Filtro));
                return dtResul;
            }

            catch (Exception e)
            {
                throw new Exception(e.Message, e.InnerException);
            }

            finally
            {
                AD = null;
                dtResul.Dispose();
            }
        }
        /// <summary>
        /// Saves a return in one transaction and returns its final number. An empty Numero means a
        /// new document: a consecutive is taken and the row is inserted. A non-empty Numero means
        /// an edit: first the old lines' stock and receivable effects are undone, then the header,
        /// both line tables and payment rows are rewritten and the new effects applied.
        /// TipoDevolucion 0 credits CxC; any other value records a negative FormasPago cash entry.
        /// It finishes by writing an audit row and committing.
        /// </summary>
        public static string Guardar(string IdConsecutivo, string Numero, Boolean Anulado,
                                   string IdBodega, string IdCaja, string Nit, string Vendedor, float Descuento, string Observaciones,
                                   DataTable dtDetalleDevolucion,
                                   DateTime FechaVencimiento, DateTime Fecha, string Factura, DataTable dtDetalleFactura, DataTable dtFormaPago,
                                   string Recibo, double VrDevolucion, Int32 TipoDevolucion, string paraIdUsuario)
        {
            // Marks which path the save is on: 0 for a new return whose number is generated here,
            // and 2 for an edit of an existing Numero. The later steps branch on this value.
            int antes = 0;

            // Guardar does not use clsAccesoDatos here, because every statement must share one
            // connection and one transaction.
            SqlConnection sqlCon = new SqlConnection();
            SqlTransaction sqlTran = null;
            sqlCon.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;

            string mvarBDContabilidad = ConfigurationManager.AppSettings["bdAdmitivo"];
            SqlDataAdapter daSql = new SqlDataAdapter();
            DataTable dtResul = new DataTable();
            DataTable dtDatos = new DataTable();
            DataTable dtDetalle = new DataTable();
            DataTable dtTipoReferencia = new DataTable();
            try
            {
                sqlCon.Open();
                // Everything from here on runs inside this transaction. Any exception reaches the
                // catch block, which rolls it back, so a failure part-way leaves no partial
                // document.
                sqlTran = sqlCon.BeginTransaction();
                // One command object is reused for every statement. Each statement sets
                // CommandText, adds its parameters, executes and then clears the parameters; if
                // the Clear calls were skipped, the next AddWithValue would hit a duplicate
                // parameter name.
                daSql.SelectCommand = new System.Data.SqlClient.SqlCommand();
                daSql.SelectCommand.Connection = sqlCon;
                daSql.SelectCommand.Transaction = sqlTran;



                //*****************************************************************************************
                //CONSECUTIVO
                if (Numero.Trim() == "")
                {
                    ///OBTENER CONSECUTIVO
                    Numero = clsConsecutivos.SeleccionarConsecutivo(IdConsecutivo, daSql);

                    // The prefix is read and the counter is advanced through the same adapter, so
                    // the counter increment is undone together with everything else if the save
                    // fails.
                    string vPrefijo = clsConsecutivos.SeleccionarPrefijo(IdConsecutivo, daSql);

                    ///AUMENTAR CONSECUTIVO
                    clsConsecutivos.AumentarConsecutivo(IdConsecutivo, Numero, vPrefijo, daSql);

                    // The stored number is the prefix followed by the consecutive value; for
                    // example, prefix "DV" and consecutive "105" give "DV105".
                    Numero = vPrefijo + Numero;
                }
                else
                    antes = 2;
                //*****************************************************************************************


                //LOS CONSECUTIVOS PUEDEN TRAER DUPLICADOS (NO DEBERIA PERO A VECES PASA)
                //PARA ESE CASO VALIDAMOS SI EXISTE LA FACTURA
                //SI YA EXISTE LA FACTURA GENERA UN MENSAJE PARA QUE NO VUELVA A GUARDAR LA NUEVA NOTA CON ESE CONSECUTIVO
                //EL USUARIO DEBE SALIR Y ENTRAR DE NUEVO PARA GENERAR EL NUEVO CONSECUTIVO
                if (antes != 2)
                {
                    // Seleccionar runs through clsAccesoDatos and not through sqlCon, so this
                    // check does not go through the command bound to the transaction.
                    dtResul = Seleccionar(Numero);
                    if (dtResul.Rows.Count > 0) //SI EXISTE ENTONCES NO DEJA GUARDAR
                    {
                        throw new Exception($"Ya existe un registro con el nuevo consecutivo generado por el sistema. Numero: {Numero}, por favor comuníquese con el administrador del sistema!");
                    }
                }

                string mvarSql = "";

                // ELIMINAR LOS ANTERIORES ITEMS DE SALDOBODEGA
                //**********************************************************************************************
                if (antes == 2)
                {
                    // Reads the lines as they are stored before this edit. Their quantities and
                    // values drive the reversal below, and must be read before Devoluciones2 is
                    // deleted further down.
                    dtDatos = SeleccionarDetalleDevolucion(Numero);

                    double Total = 0;
                    double ValorParcial = 0;
                    double Subtotal = 0;
                    double VrSubtotal = 0;
                    double VrIva = 0;


                    // Each old line is undone one by one. An empty detail leaves all totals at 0,
                    // so the CxC step below subtracts 0.
                    for (int i = 0; i < dtDatos.Rows.Count; i++)
                    {

                        //SABER SI LA REFERENCIA ES INVENTARIADO O NO....LO NUEVO
                        dtTipoReferencia = clsReferencias.SeleccionarTipoRefer(dtDatos.Rows[i]["IdReferencia"].ToString());
                        // Only references whose Tipo parses as false touch the stock tables. If
                        // the reference lookup returns no row, Rows[0] throws; if Tipo is not
                        // "True" or "False", bool.Parse throws; either error rolls back the whole
                        // save.
                        if (!bool.Parse(dtTipoReferencia.Rows[0]["Tipo"].ToString()))
                        {
                            //*******************************************************************
                            //ACTUALIZAR SALDO BODEGA
                            //*******************************************************************
                            mvarSql = String.Format(@"if exists(select idbodega from SaldosBodega where Mes='{1}' AND IdBodega=@idbodega AND IdReferencia=@idreferencia)
	                                                update SaldosBodega
	                                                set Ventas=Ventas+@cantidad
	                                                where Mes='{1}'
		                                                AND IdBodega=@idbodega
		                                                AND IdReferencia=@idreferencia",
                                                mvarBDContabilidad, drarolorLogin.Mes.Substring(0, 6), IdBodega);

                            // Adds the old returned quantity back to Ventas, undoing the
                            // subtraction made when the line was saved. Without an else branch, a
                            // missing SaldosBodega row is left alone and no row is created.
                            daSql.SelectCommand.CommandText = mvarSql;

                            daSql.SelectCommand.Parameters.AddWithValue("idreferencia", dtDatos.Rows[i]["IdReferencia"].ToString());
                            // float.Parse reads the text with the current culture, so stored
                            // quantities must use that culture's decimal separator.
                            daSql.SelectCommand.Parameters.AddWithValue("cantidad", float.Parse(dtDatos.Rows[i]["Cantidad"].ToString()));
                            daSql.SelectCommand.Parameters.AddWithValue("idbodega", IdBodega);
                            daSql.SelectCommand.ExecuteNonQuery();
                            daSql.SelectCommand.Parameters.Clear();
                            //*******************************************************************

                            mvarSql = String.Format(@"if exists(select idbodega from saldosmercancia where Mes='{1}' AND IdBodega=@idbodega AND IdReferencia=@idreferencia)
	                                                update saldosmercancia
	                                                set Ventas=Ventas+@cantidad
	                                                where Mes='{1}'
		                                                AND IdBodega=@idbodega
		                                                AND IdReferencia=@idreferencia",
                                               mvarBDContabilidad, Fecha.ToString("yyyyMMdd"), IdBodega);

                            // Same undo against saldosmercancia. Here the Mes filter is built from
                            // Fecha formatted as yyyyMMdd, while SaldosBodega uses the first six
                            // characters of drarolorLogin.Mes.
                            daSql.SelectCommand.CommandText = mvarSql;

                            daSql.SelectCommand.Parameters.AddWithValue("idreferencia", dtDatos.Rows[i]["IdReferencia"].ToString());
                            daSql.SelectCommand.Parameters.AddWithValue("cantidad", float.Parse(dtDatos.Rows[i]["Cantidad"].ToString()));
                            daSql.SelectCommand.Parameters.AddWithValue("idbodega", IdBodega);
                            daSql.SelectCommand.ExecuteNonQuery();
                            daSql.SelectCommand.Parameters.Clear();
                            //*******************************************************************
                        }


                        // Strips the tax from a tax-inclusive line total. For example, Valor 1190,
                        // Cantidad 2 and IVA 19 give 2380 / 1.19 = 2000.
                        ValorParcial = double.Parse(dtDatos.Rows[i]["Valor"].ToString()) * double.Parse(dtDatos.Rows[i]["Cantidad"].ToString()) / ((double.Parse(dtDatos.Rows[i]["IVA"].ToString()) / 100) + 1);
                        // Applies the line discount as a percentage; continuing the example,
                        // Descuento 10 turns 2000 into 2000 - 200 = 1800.
                        Subtotal = (ValorParcial * -1 * (double.Parse(dtDatos.Rows[i]["Descuento"].ToString()) / 100)) + ValorParcial;
                        VrSubtotal += Subtotal;
                        VrIva += Subtotal * (double.Parse(dtDatos.Rows[i]["IVA"].ToString()) / 100);

                    }

                    // Adds the tax back on the discounted base: 1800 plus 19% (342) makes 2142 for
                    // the example line, summed over all old lines.
                    Total = VrSubtotal + VrIva;

                    // Takes the old return's credit off the receivable for this number and client
                    // in the current month. The value is rounded to whole units, so a Creditos of
                    // 2142 would drop to 0. ABS assumes a credit may have been stored with either
                    // sign.
                    mvarSql = String.Format(@" update CxC
	                                                set Creditos=ABS(Creditos) - @valor
	                                                where Mes='{1}' and
		                                            Numero=@numero and Nit=@nit",
                             mvarBDContabilidad, drarolorLogin.Mes.Substring(0, 6));

                    daSql.SelectCommand.CommandText = mvarSql;
                    daSql.SelectCommand.Parameters.AddWithValue("numero", Numero);
                    daSql.SelectCommand.Parameters.AddWithValue("nit", Nit);
                    // The total recomputed from the stored lines is used here, not VrDevolucion,
                    // so the amount undone matches what was saved earlier only if the same formula
                    // produced it.
                    daSql.SelectCommand.Parameters.AddWithValue("valor", Math.Round(Total, 0));
                    daSql.SelectCommand.ExecuteNonQuery();
                    daSql.SelectCommand.Parameters.Clear();
                }

                // GUARDAR ENCABEZADO
                //**********************************************************************************************
                var idcajaapertura = clsCajas.ConsultarIdCajaApertura(paraIdUsuario);

                // Upserts the header keyed by mes and numero. On update, IdUsuario, FechaCreacion,
                // numerocajaapertura and IdCaja keep their first values; only the insert sets
                // them, with FechaCreacion taken from the server clock. An edit saved under a
                // different month inserts a second header row instead of updating.
                mvarSql = String.Format(@"if exists(select numero from Devoluciones1 where mes=@mes AND numero=@numero) 
                                            update Devoluciones1
	                                            set Anulado=@anulado,
                                                    IdBodega=@idbodega,
                                                    Nit=@nit,
                                                    Vendedor=@vendedor,
                                                    Descuento=@descuento,
                                                    Observaciones=@observaciones,                                                   
                                                    FechaVencimiento=@fechavencimiento,
                                                    Fecha=@fecha,
                                                    Factura=@factura,
                                                    Recibo=@recibo,
                                                    IdConsecutivo=@idconsecutivo,
                                                    TipoDevolucion=@tipodevolucion
	                                        where mes=@mes AND numero=@numero
                                            else
	                                        insert into Devoluciones1(Numero, Mes, Anulado, IdBodega, Nit, Vendedor, Descuento, FechaCreacion, Observaciones, IdUsuario, FechaVencimiento, Fecha, Factura, Recibo, IdConsecutivo, TipoDevolucion, numerocajaapertura, IdCaja)
	                                        values (@numero, @mes, @anulado, @idbodega, @nit, @vendedor, @descuento, GETDATE(), @observaciones, @idusuario, @fechavencimiento, @fecha, @factura, @recibo, @idconsecutivo, @tipodevolucion, @numerocajaapertura, @idcaja)",
             mvarBDContabilidad);

                daSql.SelectCommand.CommandText = mvarSql;
                daSql.SelectCommand.Parameters.AddWithValue("numero", Numero);
                // The month key is the first six characters of drarolorLogin.Mes; a shorter value
                // makes Substring throw and the save rolls back.
                daSql.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                daSql.SelectCommand.Parameters.AddWithValue("anulado", Anulado);
                daSql.SelectCommand.Parameters.AddWithValue("idbodega", IdBodega);
                daSql.SelectCommand.Parameters.AddWithValue("nit", Nit);
                daSql.SelectCommand.Parameters.AddWithValue("vendedor", Vendedor);
                daSql.SelectCommand.Parameters.AddWithValue("descuento", Descuento);
                daSql.SelectCommand.Parameters.AddWithValue("observaciones", Observaciones);
                daSql.SelectCommand.Parameters.AddWithValue("idusuario", paraIdUsuario);
                // Dates are sent as yyyy-MM-dd strings, so only the date part is stored and the
                // time of day is dropped.
                daSql.SelectCommand.Parameters.AddWithValue("fechavencimiento", FechaVencimiento.ToString("yyyy-MM-dd"));
                daSql.SelectCommand.Parameters.AddWithValue("fecha", Fecha.ToString("yyyy-MM-dd"));
                daSql.SelectCommand.Parameters.AddWithValue("factura", Factura);
                daSql.SelectCommand.Parameters.AddWithValue("recibo", Recibo);
                daSql.SelectCommand.Parameters.AddWithValue("idconsecutivo", IdConsecutivo);
                daSql.SelectCommand.Parameters.AddWithValue("tipodevolucion", TipoDevolucion);
                daSql.SelectCommand.Parameters.AddWithValue("numerocajaapertura", idcajaapertura);
                daSql.SelectCommand.Parameters.AddWithValue("idcaja", IdCaja);
                daSql.SelectCommand.ExecuteNonQuery();
                daSql.SelectCommand.Parameters.Clear();
                //**********************************************************************************************


                //*** GRABAR DETALLE  DEVOLUCION **************************************************************
                //**********************************************************************************************
                mvarSql = String.Format(@"delete Devoluciones2 where numero=@numero", mvarBDContabilidad);
                // The detail is replaced, not merged: all existing lines are deleted and the
                // caller's rows are inserted again. So dtDetalleDevolucion must hold the complete
                // set of lines, not just the ones that changed.
                daSql.SelectCommand.CommandText = mvarSql;
                daSql.SelectCommand.Parameters.AddWithValue("numero", Numero);
                daSql.SelectCommand.ExecuteNonQuery();
                daSql.SelectCommand.Parameters.Clear();

                String id = "";
                // An empty dtDetalleDevolucion leaves the return with no Devoluciones2 lines and
                // skips both stock loops.
                for (int i = 0; i < dtDetalleDevolucion.Rows.Count; i++)
                {
                    // The seed joins Numero and the row index as text. For example, "DV105" and i
                    // = 3 give "DV1053", and the ID then looks like "DV1053_" followed by eight
                    // hex characters. The existence check runs through the open transaction, so it
                    // also sees lines inserted earlier in this loop.
                    id = GenerarID(8, Numero + i, sqlCon, sqlTran);


                    mvarSql = String.Format(@"insert into Devoluciones2(ID, Numero, IdReferencia, Descripcion, Cantidad, Valor, IVA, Descuento, Anulado, idfuente)
                                                values(@id, @numero, @idreferencia, @descripcion, @cantidad, @valor, @iva, @descuento, @anulado, @idfuente)",
                                                    mvarBDContabilidad);



                    daSql.SelectCommand.Parameters.AddWithValue("id", id);
                    daSql.SelectCommand.Parameters.AddWithValue("numero", Numero);
                    daSql.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalleDevolucion.Rows[i]["IdReferencia"]);
                    daSql.SelectCommand.Parameters.AddWithValue("descripcion", dtDetalleDevolucion.Rows[i]["Descripcion"]);
                    daSql.SelectCommand.Parameters.AddWithValue("cantidad", float.Parse(dtDetalleDevolucion.Rows[i]["Cantidad"].ToString()));
                    daSql.SelectCommand.Parameters.AddWithValue("valor", float.Parse(dtDetalleDevolucion.Rows[i]["Valor"].ToString()));
                    daSql.SelectCommand.Parameters.AddWithValue("iva", float.Parse(dtDetalleDevolucion.Rows[i]["IVA"].ToString()));
                    daSql.SelectCommand.Parameters.AddWithValue("descuento", float.Parse(dtDetalleDevolucion.Rows[i]["Descuento"].ToString()));
                    daSql.SelectCommand.Parameters.AddWithValue("anulado", dtDetalleDevolucion.Rows[i]["Anulado"].ToString());
                    // idfuente links the return line to the invoice line it came from;
                    // SeleccionarDetalleFacturaPendientes groups by it to net returned quantities
                    // against that invoice line.
                    daSql.SelectCommand.Parameters.AddWithValue("idfuente", dtDetalleDevolucion.Rows[i]["idfuente"].ToString());

                    daSql.SelectCommand.CommandText = mvarSql;
                    daSql.SelectCommand.ExecuteNonQuery();
                    daSql.SelectCommand.Parameters.Clear();
                }

                //**********************************************************************************************
                //**********************************************************************************************
                mvarSql = String.Format(@"delete Devoluciones3 where numero=@numero", mvarBDContabilidad);
                // Devoluciones3 is also rebuilt from scratch. Unlike Devoluciones2, its IDs come
                // straight from the caller's ID column, with no generation or uniqueness check.
                daSql.SelectCommand.CommandText = mvarSql;
                daSql.SelectCommand.Parameters.AddWithValue("numero", Numero);
                daSql.SelectCommand.ExecuteNonQuery();
                daSql.SelectCommand.Parameters.Clear();


                // Every column is read by name, so dtDetalleFactura must have ID, IdReferencia,
                // Descripcion, Cantidad, Valor, IVA, Descuento and Anulado; a missing column
                // throws and rolls back.
                for (int j = 0; j < dtDetalleFactura.Rows.Count; j++)
                {

                    mvarSql = String.Format(@"insert into Devoluciones3(ID, Numero, IdReferencia, Descripcion, Cantidad, Valor, IVA, Descuento, Anulado)
                                                values(@id, @numero, @idreferencia, @descripcion, @cantidad, @valor, @iva, @descuento, @anulado)",
                                                    mvarBDContabilidad);



                    daSql.SelectCommand.Parameters.AddWithValue("id", dtDetalleFactura.Rows[j]["ID"]);
                    daSql.SelectCommand.Parameters.AddWithValue("numero", Numero);
                    daSql.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalleFactura.Rows[j]["IdReferencia"]);
                    daSql.SelectCommand.Parameters.AddWithValue("descripcion", dtDetalleFactura.Rows[j]["Descripcion"]);
                    daSql.SelectCommand.Parameters.AddWithValue("cantidad", float.Parse(dtDetalleFactura.Rows[j]["Cantidad"].ToString()));
                    daSql.SelectCommand.Parameters.AddWithValue("valor", float.Parse(dtDetalleFactura.Rows[j]["Valor"].ToString()));
                    daSql.SelectCommand.Parameters.AddWithValue("iva", float.Parse(dtDetalleFactura.Rows[j]["IVA"].ToString()));
                    daSql.SelectCommand.Parameters.AddWithValue("descuento", float.Parse(dtDetalleFactura.Rows[j]["Descuento"].ToString()));
                    daSql.SelectCommand.Parameters.AddWithValue("anulado", dtDetalleFactura.Rows[j]["Anulado"].ToString());

                    daSql.SelectCommand.CommandText = mvarSql;
                    daSql.SelectCommand.ExecuteNonQuery();
                    daSql.SelectCommand.Parameters.Clear();
                }

                // SI ES CASO HAY QUE RETORNAR EL INVENTARIO ALMACENADO EN EL SALDO BODEGA
                //**********************************************************************************************
                if (Anulado == false)
                {
                    // Applies the new lines to stock only when the return is not annulled. On an
                    // edit this comes after the reversal above, so the net change is new minus
                    // old. Annulling an existing return therefore just restores the old
                    // quantities.
                    for (int i = 0; i < dtDetalleDevolucion.Rows.Count; i++)
                    {
                        //SABER SI LA REFERENCIA ES INVENTARIADO O NO....LO NUEVO
                        dtTipoReferencia = clsReferencias.SeleccionarTipoRefer(dtDetalleDevolucion.Rows[i]["IdReferencia"].ToString());
                        // The same Tipo test as in the reversal; both loops must use identical
                        // rules, or an edit would leave stock off by the difference.
                        if (!bool.Parse(dtTipoReferencia.Rows[0]["Tipo"].ToString()))
                        {
                            // Subtracts the returned quantity from Ventas. The SaldosBodega row
                            // for month, warehouse and reference must already exist, because this
                            // statement never creates it.
                            mvarSql = String.Format(@"if exists(select idbodega from SaldosBodega where Mes='{1}' AND IdBodega=@idbodega AND IdReferencia=@idreferencia)
	                                                update SaldosBodega
	                                                set Ventas=Ventas-@cantidad
	                                                where Mes='{1}'
		                                                AND IdBodega=@idbodega
		                                                AND IdReferencia=@idreferencia",
                                                mvarBDContabilidad, drarolorLogin.Mes.Substring(0, 6), IdBodega);

                            daSql.SelectCommand.CommandText = mvarSql;

                            daSql.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalleDevolucion.Rows[i]["IdReferencia"].ToString());
                            daSql.SelectCommand.Parameters.AddWithValue("cantidad", float.Parse(dtDetalleDevolucion.Rows[i]["Cantidad"].ToString()));
                            daSql.SelectCommand.Parameters.AddWithValue("idbodega", IdBodega);
                            daSql.SelectCommand.ExecuteNonQuery();
                            daSql.SelectCommand.Parameters.Clear();

                            mvarSql = String.Format(@"if exists(select idbodega from saldosmercancia where Mes='{1}' AND IdBodega=@idbodega AND IdReferencia=@idreferencia)
	                                                update saldosmercancia
	                                                set Ventas=Ventas-@cantidad
	                                                where Mes='{1}'
		                                                AND IdBodega=@idbodega
		                                                AND IdReferencia=@idreferencia",
                                               mvarBDContabilidad, Fecha.ToString("yyyyMMdd"), IdBodega);

                            daSql.SelectCommand.CommandText = mvarSql;

                            daSql.SelectCommand.Parameters.AddWithValue("idreferencia", dtDetalleDevolucion.Rows[i]["IdReferencia"].ToString());
                            daSql.SelectCommand.Parameters.AddWithValue("cantidad", float.Parse(dtDetalleDevolucion.Rows[i]["Cantidad"].ToString()));
                            daSql.SelectCommand.Parameters.AddWithValue("idbodega", IdBodega);
                            daSql.SelectCommand.ExecuteNonQuery();
                            daSql.SelectCommand.Parameters.Clear();
                        }

                    }
                }
                //**********************************************************************************************

                //**********************************************************************************************
                daSql.SelectCommand.CommandText = String.Format(@"delete FormasPago where numero=@numero", mvarBDContabilidad);
                // Deletes every FormasPago row carrying this number, whatever its Tipo, before the
                // branch below decides whether to write a new one.
                daSql.SelectCommand.Parameters.AddWithValue("numero", Numero);
                daSql.SelectCommand.ExecuteNonQuery();
                daSql.SelectCommand.Parameters.Clear();

                // Holds the audit action: "NUEVO" for a new document, otherwise "ANULAR" or
                // "EDITAR" depending on Anulado.
                string Audi = "";


                // A TipoDevolucion of 0 settles the return as a receivable credit; any other value
                // settles it as a cash payment row.
                if (TipoDevolucion == 0) //DEVOLUCION FACTURAS --> CREDITOS
                {
                    // An annulled credit return writes nothing to CxC; the old credit was already
                    // taken off by the edit reversal above.
                    if (Anulado == false) //GUARDAR CXC
                    {

                        //*** GUARDAR CxC ****************************************************************
                        //**********************************************************************************************
                        mvarSql = String.Format(@"if exists(select numero from CxC where numero=@numero and Nit=@nit)
                                                        update CxC
                                                        set Creditos=Creditos + @valor
                                                        where numero=@numero and Nit=@nit
                                                        else
                                                            insert into CxC (Numero, Mes, Nit, Anulado, Fecha, Vencimiento, SaldoInicial, Debitos, Creditos)
                                                            values(@numero,@mes,@nit,@anulado,GETDATE(), @fechavencimiento,0,0,@valor)",
                                                            mvarBDContabilidad);

                        // This upsert matches on numero and Nit only, while the reversal matched
                        // on Mes as well. Creditos grows by the rounded VrDevolucion; for example,
                        // 2142.4 adds 2142. A new row starts with zero opening balance and zero
                        // debits.
                        daSql.SelectCommand.CommandText = mvarSql;
                        daSql.SelectCommand.Parameters.AddWithValue("numero", Numero);
                        daSql.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                        daSql.SelectCommand.Parameters.AddWithValue("nit", Nit);
                        daSql.SelectCommand.Parameters.AddWithValue("anulado", Anulado);
                        daSql.SelectCommand.Parameters.AddWithValue("valor", Math.Round(VrDevolucion, 0));
                        daSql.SelectCommand.Parameters.AddWithValue("fechavencimiento", FechaVencimiento);
                        daSql.SelectCommand.ExecuteNonQuery();
                        daSql.SelectCommand.Parameters.Clear();
                        //**********************************************************************************************
                    }
                }

                else //DEVOLUCION RECIBOS --> EFECTIVO
                {

                    //*** GUARDAR LOS PAGO ****************************************************************
                    //**********************************************************************************************
                    if (Anulado == true)
                    {
                        // For an annulled cash return, existing rows are flagged annulled and the
                        // method audits and commits right here, so no new FormasPago row is
                        // written.
                        AnularFormasPago(Numero, sqlCon, sqlTran);
                        if (antes == 0)
                            Audi = "NUEVO";
                        else
                        {
                            // Inside this branch Anulado is always true, so an edited document is
                            // audited as "ANULAR" and only a new one as "NUEVO".
                            if (Anulado)
                                Audi = "ANULAR";
                            else
                                Audi = "EDITAR";
                        }

                        // The audit is given the adapter whose command is bound to this
                        // transaction, and it runs before Commit, so it is kept or undone along
                        // with the document.
                        clsAuditoria.GuardarAuditoria("DEVOLUCION FACTURA", IdConsecutivo, Numero, DateTime.Now, Audi, paraIdUsuario, daSql);
                        sqlTran.Commit();
                        return Numero;
                    }



                    // The FormasPago ID is seeded with the number alone. ValidaExisteID checks
                    // uniqueness only against Devoluciones2.
                    id = GenerarID(8, Numero, sqlCon, sqlTran);

                    // The row is written with Tipo 'DF', the fixed MedioPago code '10', empty
                    // cheque fields, the server time as Fecha and the return date as FechaCobro.
                    mvarSql = String.Format(@"insert into FormasPago(ID, Numero, Tipo, Mes, Fecha, MedioPago, Cheque, Entidad, FechaCobro, Valor, Devuelta, Anulado, IdBodega, IdCaja, IdUsuario, numerocajaapertura)
                                                        values(@id, @numero, 'DF', @mes, GETDATE(), '10', '', '', @fechacobro, @valor, @devuelta, @anulado, @idbodega, @idcaja, @idusuario, @numerocajaapertura)",
                                                   mvarBDContabilidad);

                    daSql.SelectCommand.Parameters.AddWithValue("id", id);
                    daSql.SelectCommand.Parameters.AddWithValue("numero", Numero);
                    daSql.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                    daSql.SelectCommand.Parameters.AddWithValue("fechacobro", Fecha.ToString("yyyy-MM-dd"));
                    daSql.SelectCommand.Parameters.AddWithValue("anulado", Anulado);
                    daSql.SelectCommand.Parameters.AddWithValue("idbodega", IdBodega);
                    daSql.SelectCommand.Parameters.AddWithValue("idcaja", IdCaja);
                    daSql.SelectCommand.Parameters.AddWithValue("idusuario", paraIdUsuario);
                    // The cash entry is stored negative because money goes out; a VrDevolucion of
                    // 2142.6 is stored as -2143.
                    daSql.SelectCommand.Parameters.AddWithValue("valor", Math.Round(VrDevolucion, 0) * -1);
                    daSql.SelectCommand.Parameters.AddWithValue("devuelta", 0);
                    daSql.SelectCommand.Parameters.AddWithValue("numerocajaapertura", idcajaapertura);

                    daSql.SelectCommand.CommandText = mvarSql;
                    daSql.SelectCommand.ExecuteNonQuery();
                    daSql.SelectCommand.Parameters.Clear();



                }
                // This is reached by credit returns, annulled or not, and by non-annulled cash
                // returns.
                Audi = "";
                if (antes == 0)
                    Audi = "NUEVO";
                else
                {
                    if (Anulado)
                        Audi = "ANULAR";
                    else
                        Audi = "EDITAR";
                }

                // Runs inside the transaction, so a failing audit write rolls back the whole
                // return.
                clsAuditoria.GuardarAuditoria("DEVOLUCION FACTURA", IdConsecutivo, Numero, DateTime.Now, Audi, paraIdUsuario, daSql);
                // The commit comes only after every statement, including the audit, has succeeded.
                // Numero is returned so a new document's generated number reaches the caller.
                sqlTran.Commit();
                return Numero;
            }

            catch (Exception e)
            {
                // The transaction exists only once BeginTransaction has run. A failure while
                // opening the connection skips the rollback and just rethrows.
                if (sqlTran != null) sqlTran.Rollback();
                throw new Exception(e.Message, e.InnerException);
            }

            finally
            {

                // Closes the connection whether the save succeeded or failed, then disposes the
                // adapter, the transaction and the work tables.
                if (sqlCon.State == ConnectionState.Open)
                    sqlCon.Close();
                sqlCon.Dispose();
                daSql.Dispose();
                if (sqlTran != null) sqlTran.Dispose();
                dtResul.Dispose();
                dtDatos.Dispose();
                dtDetalle.Dispose();
                dtTipoReferencia.Dispose();
            }
        }



        /// <summary>
        /// Flags as annulled the FormasPago rows with Tipo 'F' for the given number in the current
        /// month. It must be called with an open connection and its transaction, and it commits
        /// nothing itself.
        /// </summary>
        public static void AnularFormasPago(string Numero, SqlConnection sqlCon, SqlTransaction sqlTran)
        {
            string mvarBDContabilidad = ConfigurationManager.AppSettings["bdAdmitivo"];

            DataTable DtUltimoRegistro = new DataTable();
            SqlDataAdapter SqlDa = new SqlDataAdapter();

            try
            {
                // The month goes into the text as the first six characters of drarolorLogin.Mes;
                // only the number is bound as a parameter.
                string mvarSql = String.Format(@"update FormasPago
                                                    set Anulado=1
                                                    where Mes='{1}' 
                                                        AND Tipo='F'
                                                        AND Numero=@numero",
                                        mvarBDContabilidad, drarolorLogin.Mes.Substring(0, 6));

                // The command is created on the caller's connection and transaction, so the update
                // is committed or rolled back by the caller.
                SqlDa.SelectCommand = new SqlCommand(mvarSql, sqlCon, sqlTran);
                SqlDa.SelectCommand.Parameters.AddWithValue("numero", Numero);
                SqlDa.SelectCommand.ExecuteNonQuery();

            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e.InnerException);
            }
            finally
            {
                SqlDa.Dispose();
            }
        }


        //  METODOS PARA GENERAR ID ALFANUMERICO
        //**************************************************************************************
        private static string GenerarID(int longitud, string Numero, SqlConnection sqlConexion, SqlTransaction sqlTransaccion)
        {
            // Builds an ID from the seed, an underscore and the first longitud hex digits of a new
            // GUID in "N" format (32 digits); a longitud above 32 makes Substring throw. With
            // longitud 8 and seed "DV105" the result looks like "DV105_" plus eight hex
            // characters.
            string id = Numero + "_" + Guid.NewGuid().ToString("N").Substring(0, longitud);
            // On a collision it retries with a fresh GUID by recursing, and there is no limit on
            // the number of attempts.
            if (ValidaExisteID(id, sqlConexion, sqlTransaccion))
                id = GenerarID(longitud, Numero, sqlConexion, sqlTransaccion);

            return id;
        }

        /// <summary>
        /// Reports whether an ID is already present in Devoluciones2. It runs on the caller's
        /// connection and transaction, so it sees lines inserted earlier in the same uncommitted
        /// save.
        /// </summary>
        private static bool ValidaExisteID(string ID, SqlConnection sqlConexion, SqlTransaction sqlTransaccion)
        {

            SqlDataAdapter SqlDa = new SqlDataAdapter();
            try
            {
                string mvarBDContabilidad = ConfigurationManager.AppSettings["bdAdmitivo"];


                DataTable DtUltimoRegistro = new DataTable();

                string mvarSql = String.Format(@"select ID from Devoluciones2 where ID=@id ", mvarBDContabilidad);
                // The command is bound to the caller's transaction; a command on this connection
                // that left the transaction unset would be rejected while the transaction is open.
                SqlDa.SelectCommand = new SqlCommand(mvarSql, sqlConexion, sqlTransaccion);
                SqlDa.SelectCommand.Parameters.AddWithValue("id", ID);
                SqlDa.Fill(DtUltimoRegistro);

                // Any returned row counts as existing; zero rows means the ID is free.
                if (DtUltimoRegistro.Rows.Count == 0)
                    return false;
                else
                    return true;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e.InnerException);
            }
            finally
            {
                SqlDa.Dispose();
            }
        }
        //**************************************************************************************


        public static DataTable Tirilla(string Numero)
        {
            // Runs the paTirillaDevolucionFactura stored procedure for one return number and
            // returns its rows, or null when the procedure returns no rows.
            clsAccesoDatos AD = new clsAccesoDatos();
            DataTable dtResul = new DataTable();

            try
            {
                string mvarBDContabilidad = ConfigurationManager.AppSettings["bdAdmitivo"];
                string mvarSql = String.Format(@"exec paTirillaDevolucionFactura @numero", mvarBDContabilidad);

                dtResul = AD.EjecutarQry(mvarSql, new SqlParameter("numero", Numero));

                // An empty result becomes null, unlike the other query methods, which return empty
                // tables; callers must test for null.
                if (dtResul.Rows.Count == 0)
                    return null;

                return dtResul;
            }

            catch (Exception e)
            {
                throw new Exception(e.Message, e.InnerException);
            }

            finally
            {
                AD = null;
                dtResul.Dispose();
            }
        }


    }
}
