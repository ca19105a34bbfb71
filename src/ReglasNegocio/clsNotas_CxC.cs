/*
 * Reads and writes customer notes against accounts receivable: note headers in Notas_CxC1, note
 * lines in Notas_CxC2, balances in cxc, warehouse stock in SaldosBodega and cash receipts in
 * Recibos1 and Recibos2. The read helpers come in two shapes. Some open their own clsAccesoDatos
 * on each call. Others take a SqlDataAdapter whose SelectCommand is already bound to an open
 * connection and transaction; they rewrite its CommandText and clear its Parameters so the caller
 * can reuse it. Guardar is the write path: inside one transaction it reserves a number for a new
 * note, undoes the stock effect of a stored note's old lines, upserts the header and the
 * electronic-document row, rewrites the lines and stock, posts the note to cxc and can record a
 * crossing receipt through GuardarRecibos on the same adapter. It then audits and commits, and any
 * exception rolls the whole save back.
 */
using System;
using System.Data;
using System.Configuration;
using SELRAZO.AccesoDatos;
using System.Data.SqlClient;
using SELRAZO.Formularios;

namespace SELRAZO.ReglasNegocio
{
    /// <summary>
    /// Every member is static and the class keeps no fields, so all state travels through
    /// arguments, through the shared SqlDataAdapter of a save, or through the database itself.
    /// </summary>
    class clsNotas_CxC
    {

        /// <summary>
        /// Seleccionar todas los datos de las notas de clientes
        /// </summary>
        public static DataTable Seleccionar()
        {
            // Returns every row and column of Notas_CxC1 with no filter or ordering. The text has
            // no placeholder, so string.Format leaves it unchanged and ignores the extra empty
            // argument. A failure is rethrown as a new Exception with the original message and
            // inner exception, and the clsAccesoDatos instance is disposed in finally whether the
            // query succeeded or not.
            clsAccesoDatos bd = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                dt = bd.EjecutarQry(string.Format(@"select * 
                                                             from Notas_CxC1",
                                                               ""));
                return dt;
            }
            catch (Exception ex) { throw new Exception(ex.Message, ex.InnerException); }
            finally
            {
                bd.Dispose();
            }
        }

        /// <summary>
        /// Seleccionar todas las notas de clientes registradas
        /// </summary>
        public static DataTable Seleccionar(string Numero)
        {
            // Returns the Notas_CxC1 header whose numero equals Numero, normally zero rows or one.
            // The value travels as the @numero parameter rather than inside the text, and a null
            // Numero is sent as an empty string, which only matches a header stored with an empty
            // numero.
            clsAccesoDatos bd = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                dt = bd.EjecutarQry(string.Format(@"select * 
                                                             from  Notas_CxC1 
                                                             where numero=@numero",
                                                                ""), new SqlParameter("numero", Numero ?? ""));

                return dt;
            }
            catch (Exception ex) { throw new Exception(ex.Message, ex.InnerException); }
            finally
            {
                bd.Dispose();
                dt.Dispose();
            }
        }


        /// <summary>
        /// Seleccionar todas las notas de clientes registradas
        /// </summary>
        /// <param name="paranumero">Numero de la nota</param>
        /// <param name="parasqladapt">Instancia del comando</param>
        public static DataTable Seleccionar(string paranumero, SqlDataAdapter parasqladapt)
        {
            // Same lookup as the overload above, run through the caller's adapter, so it executes
            // on whatever connection and transaction that SelectCommand carries. Guardar relies on
            // this to see rows written earlier in its own uncommitted transaction. The parameter
            // collection is cleared before the query, so leftovers from a previous statement
            // cannot clash with @numero. It is cleared again in finally, so the next statement on
            // the shared command starts with an empty collection.
            DataTable dt = new DataTable();
            try
            {
                
                parasqladapt.SelectCommand.Parameters.Clear();
                parasqladapt.SelectCommand.CommandText = string.Format(@"select * 
                                                                         from  Notas_CxC1 
                                                                         where numero=@numero");
                parasqladapt.SelectCommand.Parameters.AddWithValue("numero", paranumero);
                // Fill opens and closes the connection only when it finds it closed; Guardar
                // passes an open one, so the connection stays open for the statements that follow.
                parasqladapt.Fill(dt);

                return dt;
            }
            catch (Exception ex) { throw new Exception(ex.Message, ex.InnerException); }
            finally
            {
                parasqladapt.SelectCommand.Parameters.Clear();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Seleccionar la bodega de la factura
        /// </summary>
        /// <param name="paraFactura">ID DE LA FACTURA</param>
        /// <param name="sqlAdapt">INSTANCIA DEL COMANDO</param>
        public static string seleccionarbodega(string paraFactura, SqlDataAdapter sqlAdapt)
        {
            // Returns the idbodega of the Facturas1 invoice whose Numero is paraFactura, as text,
            // or an empty string when no invoice matches; only the first row counts if several
            // match. Unlike Seleccionar above, it does not clear the parameter collection first,
            // so the caller must hand over a command with no parameters left, as Guardar does by
            // clearing after every statement; it clears again in finally. Facturas1_Aux is not
            // consulted here, only in the overload without an adapter.
            DataTable dt = new DataTable();
            try
            {
                string s = string.Format(@"select idbodega
                                                        from  Facturas1                                                                 
                                                        where  Numero=@factura");
                sqlAdapt.SelectCommand.CommandText = s;
                sqlAdapt.SelectCommand.Parameters.AddWithValue("factura", paraFactura);
                sqlAdapt.Fill(dt);

                // A DBNull idbodega also becomes an empty string through ToString, so the result
                // is the same for a missing invoice and for an invoice without a warehouse.
                if (dt.Rows.Count > 0) return dt.Rows[0]["idbodega"].ToString();
                else return "";
            }
            catch (Exception ex) { throw new Exception(ex.StackTrace, ex.InnerException); }
            finally
            {
                dt.Dispose();
                sqlAdapt.SelectCommand.Parameters.Clear();
            }
        }

        /// <summary>
        /// Seleccionar el vendedor de la factura
        /// </summary>
        /// <param name="paraFactura">ID DE LA FACTURA</param>
        /// <param name="sqlAdapt">INSTANCIA DEL COMANDO</param>
        public static string seleccionarvendedor(string paraFactura, SqlDataAdapter sqlAdapt)
        {
            // Reads the vendedor of the Facturas1 invoice numbered paraFactura through the shared
            // adapter, with the same rules as seleccionarbodega above. The parameter collection
            // must arrive empty, only the first matching row counts, and both no match and a NULL
            // vendedor yield an empty string.
            DataTable dt = new DataTable();
            try
            {
                string s = string.Format(@"select vendedor
                                                        from  Facturas1                                                                 
                                                        where  Numero=@factura");
                sqlAdapt.SelectCommand.CommandText = s;
                sqlAdapt.SelectCommand.Parameters.AddWithValue("factura", paraFactura);
                sqlAdapt.Fill(dt);

                if (dt.Rows.Count > 0) return dt.Rows[0]["vendedor"].ToString();
                else return "";
            }
            catch (Exception ex) { throw new Exception(ex.StackTrace, ex.InnerException); }
            finally
            {
                dt.Dispose();
                sqlAdapt.SelectCommand.Parameters.Clear();
            }
        }

        /// <summary>
        /// Finds a receipt that already carries Numero as a detail line. It takes Recibos2 rows
        /// whose Factura column equals the number, joins them to their Recibos1 header and keeps
        /// them only when that header's anulado is 0. TOP 1 has no ORDER BY, so when several live
        /// receipts qualify, which one is returned is not fixed. Guardar passes a note number here
        /// when editing, so it can reuse the crossing receipt written on an earlier save instead of
        /// reserving another.
        /// </summary>
        public static DataTable NotaEnRecibos(string Numero)
        {
            clsAccesoDatos bd = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                dt = bd.EjecutarQry(string.Format(@"SELECT TOP 1  r2.Numero
                                                             from  Recibos2 r2
                                                              inner join  Recibos1 r1 on r2.numero=r1.numero
                                                             where r2.Factura=@numero  and r1.anulado=0 ",
                                                                ""), new SqlParameter("numero", Numero ?? ""));

                return dt;
            }
            catch (Exception ex) { throw new Exception(ex.Message, ex.InnerException); }
            finally
            {
                bd.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Seleccionar el detalle de todas las notas de clientes registradas
        /// </summary>
        public static DataTable SeleccionarDetalle(string Numero)
        {
            // Returns every column of the Notas_CxC2 lines that belong to note Numero, in no
            // guaranteed order; a null Numero is sent as an empty string.
            clsAccesoDatos bd = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                dt = bd.EjecutarQry(string.Format(@"select  *
                                                                from  Notas_CxC2 where numero=@numero ",
                                                                 ""), new SqlParameter("numero", Numero ?? ""));

                return dt;
            }
            catch (Exception ex) { throw new Exception(ex.Message, ex.InnerException); }
            finally
            {
                bd.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Seleccionar el detalle de todas las notas de clientes registradas
        /// </summary>
        public static DataTable SeleccionarDetallePOS(string Numero)
        {
            // Returns the same rows as SeleccionarDetalle, but with an explicit column list, so
            // the result keeps this fixed set and order of columns even if Notas_CxC2 gains more.
            // Callers can count on ID, Numero, idreferencia, the tax columns IVA, impoconsumo,
            // ipc, imp_icui and imp_ibua, the source links idfuente and numerofuente, costo,
            // esflete and lote being present.
            clsAccesoDatos bd = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                dt = bd.EjecutarQry(string.Format(@"select  ID, Numero, idreferencia, Descripcion, cantidad, Valor, descuento,  Naturaleza, IVA, impoconsumo, ipc, imp_icui, imp_ibua, Factura, Anulado, CuentaContable, ConceptoContable, IdCentroCosto, IdConceptoContable, ivaporcompra, porcentaje, base, Documento, esproducto, idfuente, numerofuente, costo, esflete, lote
                                                                from  Notas_CxC2 where numero=@numero ",
                                                                 ""), new SqlParameter("numero", Numero ?? ""));

                return dt;
            }
            catch (Exception ex) { throw new Exception(ex.Message, ex.InnerException); }
            finally
            {
                bd.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Seleccionar la bodega de la factura
        /// </summary>
        /// <param name="paraFactura">ID DE LA FACTURA</param>
        public static string seleccionarbodega(string paraFactura)
        {
            // Looks up the invoice's warehouse in two steps on its own clsAccesoDatos: Facturas1
            // first and, when no row matches, Facturas1_Aux. The first query returns one row per
            // matching invoice, so the fallback fires only when paraFactura is absent from
            // Facturas1. Example: an invoice stored only in Facturas1_Aux gives zero rows on the
            // first query, and the second query returns its idbodega. A number found in neither
            // table returns an empty string.
            DataTable dt = new DataTable();
            clsAccesoDatos bd = new clsAccesoDatos();
            try
            {
                dt = bd.EjecutarQry(string.Format(@"select idbodega
                                                        from  Facturas1                                                                 
                                                        where  Numero=@factura "), new SqlParameter("factura", paraFactura));

                //Preguntamos si esta facturada
                if (dt.Rows.Count <= 0)
                    dt = bd.EjecutarQry(string.Format(@"select idbodega
                                                        from  Facturas1_Aux                                                                 
                                                        where  Numero=@factura "), new SqlParameter("factura", paraFactura));

                if (dt.Rows.Count > 0) return dt.Rows[0]["idbodega"].ToString();
                else return "";
            }
            catch (Exception ex) { throw new Exception(ex.StackTrace, ex.InnerException); }
            finally
            {
                dt.Dispose();
                bd.Dispose();
            }
        }


        /// <summary>
        /// Seleccionar la propina de la factura
        /// </summary>
        /// <param name="paraFactura">ID DE LA FACTURA</param>
        public static decimal seleccionarporcpropinafactura(string paraFactura)
        {
            // Returns the summed propina of invoice paraFactura, trying Facturas1 and then
            // Facturas1_Aux. The query is an aggregate with no GROUP BY, so it always yields
            // exactly one row; the fallback therefore depends on the sum being zero, not on the
            // row count. The inner ISNULL turns NULL propina values into 0, and the outer one
            // turns the NULL sum of no rows into 0. Example: an invoice absent from Facturas1 sums
            // to 0, so Facturas1_Aux is queried; it returns 10 if the invoice holds propina 10
            // there, and 0 if the invoice is absent there too.
            DataTable dt = new DataTable();
            clsAccesoDatos bd = new clsAccesoDatos();
            try
            {
                dt = bd.EjecutarQry(string.Format(@"select ISNULL(sum(ISNULL(propina,0)),0) as propina
                                                        from  Facturas1                                                                 
                                                        where  Numero=@factura "), new SqlParameter("factura", paraFactura));

                //Preguntamos si esta facturada
                if (dt.Rows.Count <= 0 || decimal.Parse(dt.Rows[0]["propina"].ToString()) == 0)
                    dt = bd.EjecutarQry(string.Format(@"select ISNULL(sum(ISNULL(propina,0)),0) as propina
                                                        from  Facturas1_Aux                                                                 
                                                        where  Numero=@factura "), new SqlParameter("factura", paraFactura));

                if (dt.Rows.Count > 0) return decimal.Parse(dt.Rows[0]["propina"].ToString());
                else return 0;
            }
            catch (Exception ex) { throw new Exception(ex.StackTrace, ex.InnerException); }
            finally
            {
                dt.Dispose();
                bd.Dispose();
            }
        }

       /// <summary>
       /// Seleccionar el valor de la propina de la factura
       /// </summary>
       /// <param name="paraFactura">ID DE LA FACTURA</param>
        public static decimal seleccionarvalorpropinafactura(string paraFactura)
        {
            // Applies the same two-table fallback as seleccionarporcpropinafactura to
            // valorpropina: Facturas1 first, then Facturas1_Aux when the Facturas1 sum comes back
            // as zero. An invoice that exists in Facturas1 with a valorpropina of 0 is therefore
            // looked up again in Facturas1_Aux. The Aux result is what gets returned, and it is 0
            // when the invoice is absent there.
            DataTable dt = new DataTable();
            clsAccesoDatos bd = new clsAccesoDatos();
            try
            {
                dt = bd.EjecutarQry(string.Format(@"select ISNULL(sum(ISNULL(valorpropina,0)),0) as valorpropina
                                                        from  Facturas1                                                                 
                                                        where  Numero=@factura "), new SqlParameter("factura", paraFactura));

                //Preguntamos si esta facturada
                if (dt.Rows.Count <= 0 || decimal.Parse(dt.Rows[0]["valorpropina"].ToString()) == 0)
                    dt = bd.EjecutarQry(string.Format(@"select ISNULL(sum(ISNULL(valorpropina,0)),0) as valorpropina
                                                        from  Facturas1_Aux                                                                
                                                        where  Numero=@factura "), new SqlParameter("factura", paraFactura));

                if (dt.Rows.Count > 0) return decimal.Parse(dt.Rows[0]["valorpropina"].ToString());
                else return 0;
            }
            catch (Exception ex) { throw new Exception(ex.StackTrace, ex.InnerException); }
            finally
            {
                dt.Dispose();
                bd.Dispose();
            }
        }

        /// <summary>
        /// Returns the summed total of invoice paraFactura from Facturas1 only. There is no
        /// Facturas1_Aux fallback here, so an invoice kept only in the auxiliary table reads as 0.
        /// The aggregate always returns one row, and ISNULL makes a missing invoice give 0 rather
        /// than DBNull, whose empty text decimal.Parse would reject.
        /// </summary>
        public static decimal seleccionartotalfactura(string paraFactura)
        {
            DataTable dt = new DataTable();
            clsAccesoDatos bd = new clsAccesoDatos();
            try
            {
                dt = bd.EjecutarQry(string.Format(@"select ISNULL(sum(ISNULL(total,0)),0) as total
                                                        from  Facturas1                                                                 
                                                        where  Numero=@factura"), new SqlParameter("factura", paraFactura));

                if (dt.Rows.Count > 0) return decimal.Parse(dt.Rows[0]["total"].ToString());
                else return 0;
            }
            catch (Exception ex) { throw new Exception(ex.StackTrace, ex.InnerException); }
            finally
            {
                dt.Dispose();
                bd.Dispose();
            }
        }

        /// <summary>
        /// Returns the summed total of the Notas_CxC1 rows that match both the note number and the
        /// invoice it was issued against, or 0 when the pair does not match. Example: note A15
        /// stored against invoice F9 with total 250 gives 250 for (A15, F9) and 0 for (A15, F10).
        /// </summary>
        public static decimal seleccionartotalnota(string paraNumero, string paraFactura)
        {
            DataTable dt = new DataTable();
            clsAccesoDatos bd = new clsAccesoDatos();

            try
            {
                dt = bd.EjecutarQry(string.Format(@"select ISNULL(sum(ISNULL(total,0)),0) as total
                                                        from  Notas_CxC1                                                                 
                                                        where  Numero=@numero and Factura=@factura  "), 
                                                        new SqlParameter("numero", paraNumero), new SqlParameter("factura", paraFactura));

                if (dt.Rows.Count > 0) return decimal.Parse(dt.Rows[0]["total"].ToString());
                else return 0;
            }
            catch (Exception ex) { throw new Exception(ex.StackTrace, ex.InnerException); }
            finally
            {
                dt.Dispose();
                bd.Dispose();
            }
        }

        /// <summary>
        /// Seleccionar todo el detalle de todas la notas de clientes registrados
        /// </summary>
        /// <param name="paranumero">Numero de la nota</param>
        /// <param name="parasqladapt">Instancia del comando</param>
        public static DataTable SeleccionarDetalle(string paranumero, SqlDataAdapter parasqladapt)
        {
            // Adapter version of SeleccionarDetalle: it reads the Notas_CxC2 lines of paranumero
            // on the caller's connection and transaction. Guardar calls it when editing, before it
            // deletes the lines, so the returned lines are the ones last saved and are used to
            // undo their stock movement. The collection is cleared before and after, as in
            // Seleccionar with an adapter.
            DataTable dt = new DataTable();
            try
           {
                
                parasqladapt.SelectCommand.Parameters.Clear();
                parasqladapt.SelectCommand.CommandText = string.Format(@"select * 
                                                                         from Notas_CxC2 
                                                                         where  numero=@numero ");
                parasqladapt.SelectCommand.Parameters.AddWithValue("numero", paranumero);
                parasqladapt.Fill(dt);

                return dt;
            }
            catch (Exception ex) { throw new Exception(ex.Message, ex.InnerException); }
            finally
            {
                parasqladapt.SelectCommand.Parameters.Clear();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Seleccionar las notas de clientes filtrados
        /// </summary>
        /// <param name="filtro">Condición de búsqueda</param>
        /// <param name="IdConsecutivo">Consecutivo</param>
        public static DataTable SeleccionarFiltrado(string filtro, int IdConsecutivo)
        {
            // Lists Numero, Nit, Fecha and Anulado of the notes in one consecutive that satisfy
            // filtro. filtro is placed into the WHERE clause as raw SQL text through
            // string.Format, so it must be a complete boolean condition, and any quotes inside its
            // literal values must already be written in SQL form by the caller. A null filtro
            // throws at Trim, and the exception is rethrown like any other.
            clsAccesoDatos bd = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                // An empty or blank filter is replaced by a condition that numero equal the
                // literal '*NINGUNO*'. The screen therefore gets an empty list instead of every
                // note of the consecutive, unless a note is actually stored under that number.
                if (filtro.Trim() == "") filtro = "numero='*NINGUNO*'";
                
                // IdConsecutivo is an int formatted into the text, so it can only contribute a
                // number to the query.
                dt = bd.EjecutarQry(string.Format(@"select  Numero, Nit, Fecha, Anulado 
                                                             from Notas_CxC1 
                                                             where {0} and IdConsecutivo={1}",
                                                               filtro, IdConsecutivo));

                return dt;
            }
            catch (Exception ex) { throw new Exception(ex.Message, ex.InnerException); }
            finally
            {
                bd = null;
                dt.Dispose();
            }
        }

        /// <summary>
        /// Seleccionar el detalle pendiente por devolver de la factura
        /// </summary>
        /// <param name="Numero">Numero de la factura</param>
        public static DataTable SeleccionarDetalleFacturaPendientes(string Numero)
        {
            // Returns the lines of invoice Numero that still have quantity left to return. The
            // inner query stacks three sources with UNION ALL: lines of the live invoice in
            // Facturas1 and Facturas2, the same lines in Facturas1_Aux and Facturas2_Aux, and
            // lines of live notes whose header Factura is this invoice, with Cantidad negated. The
            // note branch reports idfuente as ID and the header's Factura as Numero, so a note
            // line falls into the same group as the invoice line it came from. Every branch
            // inner-joins Clientes on Nit, so documents whose Nit has no customer row contribute
            // nothing.
            clsAccesoDatos bd = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                // The grouping covers every column except Cantidad. A note line therefore nets
                // against an invoice line only when ID, Numero, IdReferencia, Referencia, Valor,
                // Descuento, IVA, impoconsumo, Anulado, lote and the three extra taxes all
                // coincide. Before the comparison, note Valor is rounded to whole units and
                // Descuento and IVA are cast to two decimals. HAVING keeps groups whose summed
                // quantity is positive. Example: an invoice line of 10 units with returns of 3 and
                // 2 sums to 5 and is listed; once returns reach 10 the sum is 0 and the line is
                // dropped.
                dt = bd.EjecutarQry(string.Format(@"SELECT 
                                                                DEV.ID, 
                                                                DEV.Numero, 
                                                                DEV.IdReferencia, 
                                                                DEV.Referencia, 
                                                                SUM(DEV.Cantidad) AS Cantidad, 
                                                                DEV.Valor, 
                                                                DEV.Descuento, 
                                                                DEV.IVA, 
                                                                DEV.impoconsumo AS Impoconsumo, 
                                                                DEV.Anulado, 
                                                                DEV.lote, 
                                                                DEV.IPC AS IPC, 
                                                                DEV.imp_ibua AS IBUA, 
                                                                DEV.imp_icui AS ICUI
                                                            FROM 
                                                                (
                                                                SELECT  
                                                                    CAST(de.ID AS VARCHAR(50)) AS ID, 
                                                                    CAST(de.Numero AS VARCHAR(50)) AS Numero, 
                                                                    CAST(de.IdReferencia AS VARCHAR(50)) AS IdReferencia, 
                                                                    CAST(de.Descripcion AS VARCHAR(MAX)) AS Referencia, 
                                                                    de.Cantidad, 
                                                                    de.Valor AS Valor, 
                                                                    de.Descuento, 
                                                                    de.IVA, 
                                                                    de.impoconsumo, 
                                                                    CAST(de.Anulado AS VARCHAR(10)) AS Anulado, 
                                                                    ISNULL(CAST(de.lote AS VARCHAR(50)),'') AS lote,
                                                                    ISNULL(de.ipc,0) AS ipc,
                                                                    ISNULL(de.imp_ibua,0) AS imp_ibua,
                                                                    ISNULL(de.imp_icui,0) AS imp_icui
                                                                FROM facturas1 en 
                                                                INNER JOIN Facturas2 de ON CAST(en.Numero AS VARCHAR(50)) = CAST(de.Numero AS VARCHAR(50))
                                                                INNER JOIN Clientes c ON CAST(en.Nit AS VARCHAR(50)) = CAST(c.IdCliente AS VARCHAR(50))
                                                                WHERE CAST(en.anulado AS VARCHAR(10)) = '0' AND CAST(en.Numero AS VARCHAR(50)) = @numero 
                                                                UNION ALL
                                                                SELECT  
                                                                    CAST(de.ID AS VARCHAR(50)) AS ID, 
                                                                    CAST(de.Numero AS VARCHAR(50)) AS Numero, 
                                                                    CAST(de.IdReferencia AS VARCHAR(50)) AS IdReferencia, 
                                                                    CAST(de.Descripcion AS VARCHAR(MAX)) AS Referencia, 
                                                                    de.Cantidad, 
                                                                    de.Valor AS Valor, 
                                                                    de.Descuento, 
                                                                    de.IVA, 
                                                                    de.impoconsumo, 
                                                                    CAST(de.Anulado AS VARCHAR(10)) AS Anulado, 
                                                                    ISNULL(CAST(de.lote AS VARCHAR(50)),'') AS lote,
                                                                    ISNULL(de.ipc,0) AS ipc,
                                                                    ISNULL(de.imp_ibua,0) AS imp_ibua,
                                                                    ISNULL(de.imp_icui,0) AS imp_icui
                                                                FROM facturas1_Aux en 
                                                                INNER JOIN Facturas2_Aux de ON CAST(en.Numero AS VARCHAR(50)) = CAST(de.Numero AS VARCHAR(50))
                                                                INNER JOIN Clientes c ON CAST(en.Nit AS VARCHAR(50)) = CAST(c.IdCliente AS VARCHAR(50))
                                                                WHERE CAST(en.anulado AS VARCHAR(10)) = '0' AND CAST(en.Numero AS VARCHAR(50)) = @numero 
                                                                UNION ALL
                                                                SELECT  
                                                                    CAST(de.idfuente AS VARCHAR(50)) AS ID, 
                                                                    CAST(en.Factura AS VARCHAR(50)) AS Numero, 
                                                                    CAST(de.IdReferencia AS VARCHAR(50)) AS IdReferencia, 
                                                                    CAST(de.Descripcion AS VARCHAR(MAX)) AS Referencia, 
                                                                    CAST(de.Cantidad * -1 AS DECIMAL(18,2)) AS Cantidad, 
                                                                    ROUND(de.Valor, 0) AS Valor, 
                                                                    CAST(de.Descuento AS DECIMAL(18,2)) AS Descuento, 
                                                                    CAST(de.IVA AS DECIMAL(18,2)) AS IVA, 
                                                                    de.impoconsumo, 
                                                                    CAST(de.Anulado AS VARCHAR(10)) AS Anulado, 
                                                                    ISNULL(CAST(de.lote AS VARCHAR(50)),'') AS lote,
                                                                    ISNULL(de.ipc,0) AS ipc,
                                                                    ISNULL(de.imp_ibua,0) AS imp_ibua,
                                                                    ISNULL(de.imp_icui,0) AS imp_icui
                                                                FROM Notas_CxC1 en 
                                                                INNER JOIN Notas_CxC2 de ON CAST(en.Numero AS VARCHAR(50)) = CAST(de.Numero AS VARCHAR(50))
                                                                INNER JOIN Clientes c ON CAST(en.Nit AS VARCHAR(50)) = CAST(c.IdCliente AS VARCHAR(50))
                                                                WHERE CAST(en.Anulado AS VARCHAR(10)) = '0' AND CAST(en.factura AS VARCHAR(50)) = @numero  
                                                                ) AS DEV 
                                                            GROUP BY 
                                                                DEV.ID, DEV.Numero, DEV.IdReferencia, DEV.Referencia, 
                                                                DEV.Valor, DEV.Descuento, DEV.IVA, DEV.impoconsumo, 
                                                                DEV.Anulado, DEV.lote, DEV.IPC, DEV.imp_ibua, DEV.imp_icui
                                                            HAVING 
                                                                SUM(DEV.Cantidad) > 0
                                                                                                                           ",
                                                               ""), new SqlParameter("numero", Numero ?? ""));

                return dt;
            }
            catch (Exception ex) { throw new Exception(ex.Message, ex.InnerException); }
            finally
            {
                bd.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Seleccionar las nota de clientes del primer registro del consecutivo
        /// </summary>
        /// <param name="IdConsecutivo">Consecutivo</param>
        public static DataTable SeleccionarPrimerRegistroConsecutivo(int IdConsecutivo)
        {
            // Returns the whole header row of the note with the lowest numero in the consecutive,
            // or an empty table when the consecutive has no notes. The order is the SQL ordering
            // of the numero column, and the same ordering defines first, last, next and previous
            // in the navigation methods below.
            clsAccesoDatos bd = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                dt = bd.EjecutarQry(string.Format(@"SELECT TOP 1   * 
                                                             from Notas_CxC1 
                                                             where  IdConsecutivo={0}
                                                             order by numero",
                                                               IdConsecutivo));

                return dt;
            }
            catch (Exception ex) { throw new Exception(ex.Message, ex.InnerException); }
            finally
            {
                bd = null;
                dt.Dispose();
            }
        }

        /// <summary>
        /// Seleccionar las nota de clientes del último registro del consecutivo
        /// </summary>
        /// <param name="IdConsecutivo">Consecutivo</param>
        public static DataTable SeleccionarUltimoRegistroConsecutivo(int IdConsecutivo)
        {
            // Mirror of the first-record query: with descending order, TOP 1 is the note with the
            // highest numero in the consecutive.
            clsAccesoDatos bd = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                dt = bd.EjecutarQry(string.Format(@"SELECT TOP 1   * 
                                                             from Notas_CxC1 
                                                             where IdConsecutivo={0}
                                                             order by numero desc",
                                                               IdConsecutivo));

                return dt;
            }
            catch (Exception ex) { throw new Exception(ex.Message, ex.InnerException); }
            finally
            {
                bd = null;
                dt.Dispose();
            }
        }

        /// <summary>
        /// Seleccionar la siguiente nota del Consecutivo
        /// </summary>
        /// <param name="Numero">Numero de la nota actual</param>
        /// <param name="IdConsecutivo">Consecutivo</param>
        public static DataTable SeleccionarSiguienteRegistroConsecutivo(string Numero, int IdConsecutivo)
        {
            // Returns the note that follows Numero within the consecutive, meaning the smallest
            // numero strictly greater than the current one. Because the comparison is strict, the
            // current note is never returned, and on the last note the result is empty. Numero is
            // passed as a parameter, with null sent as an empty string, while IdConsecutivo is
            // formatted into the text.
            clsAccesoDatos bd = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                dt = bd.EjecutarQry(string.Format(@"SELECT TOP 1   * 
                                                             from Notas_CxC1 
                                                             where  numero>@numero and IdConsecutivo={0}
                                                             order by numero",
                                                               IdConsecutivo), new SqlParameter("numero", Numero ?? ""));

                return dt;
            }
            catch (Exception ex) { throw new Exception(ex.Message, ex.InnerException); }
            finally
            {
                bd = null;
                dt.Dispose();
            }
        }

        /// <summary>
        /// Returns the vendedor of Facturas1 invoice paranumero through the shared adapter, or an
        /// empty string when the invoice is not there. Unlike seleccionarvendedor, it clears the
        /// parameter collection first and caps the read at TOP 1, so it still works when the caller
        /// left parameters behind. Guardar uses it to fill idvendedor on the note's CxC row.
        /// </summary>
        public static string SeleccionarVendedorFactura(string paranumero, SqlDataAdapter parasqladapt)
        {
            DataTable dt = new DataTable();
            try
            {

                parasqladapt.SelectCommand.Parameters.Clear();
                parasqladapt.SelectCommand.CommandText = string.Format(@"SELECT TOP 1  vendedor 
                                                                         from Facturas1 
                                                                         where numero=@numero");
                parasqladapt.SelectCommand.Parameters.AddWithValue("numero", paranumero);
                parasqladapt.Fill(dt);

                if (dt.Rows.Count > 0) return dt.Rows[0]["vendedor"].ToString();
                else return String.Empty;
            }
            catch (Exception ex) { throw new Exception(ex.Message, ex.InnerException); }
            finally
            {
                parasqladapt.SelectCommand.Parameters.Clear();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Seleccionar la nota de cliente del registro anterior del Consecutivo
        /// </summary>
        /// <param name="Numero">Numero de la nota actual</param>
        /// <param name="IdConsecutivo">Consecutivo</param>
        public static DataTable SeleccionarAnteriorRegistroConsecutivo(string Numero, int IdConsecutivo)
        {
            // Counterpart of SeleccionarSiguienteRegistroConsecutivo: it takes numero strictly
            // below the current one in descending order, so TOP 1 is the nearest earlier note. On
            // the first note of the consecutive the table is empty.
            clsAccesoDatos bd = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                dt = bd.EjecutarQry(string.Format(@"SELECT TOP 1  * 
                                                             from Notas_CxC1 
                                                             where numero<@numero and IdConsecutivo={0} 
                                                             order by numero desc",
                                                               IdConsecutivo), new SqlParameter("numero", Numero ?? ""));

                return dt;
            }
            catch (Exception ex) { throw new Exception(ex.Message, ex.InnerException); }
            finally
            {
                bd = null;
                dt.Dispose();
            }
        }

        /// <summary>
        /// Lists documents that a note can be issued against for customer Nit, newest first, capped
        /// at 20000 rows. It merges three sources. The first is cxc rows that are not annulled
        /// (NULL counts as not annulled), are not NC or ND documents and still have SaldoInicial +
        /// Debitos - Creditos different from zero. The others are every non-annulled invoice in
        /// Facturas1 and in Facturas1_Aux. The cxc branch reports SaldoInicial as Saldo rather than
        /// the computed balance, and invoices report their total.
        /// </summary>
        public static DataTable SeleccionarFacturasPendientesClientes(string Nit)
        {
            clsAccesoDatos bd = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                // DISTINCT only merges rows identical in Factura, Saldo and Fecha, and casting
                // Fecha to DATE drops the time part. An invoice present in cxc and Facturas1 with
                // the same amount on the same day therefore collapses to one row even if the
                // stored times differ. Example: cxc SaldoInicial 800 and Facturas1 total 800 on
                // the same day give one row; if cxc held 750, the invoice would appear twice, once
                // with each Saldo.
                dt = bd.EjecutarQry(string.Format(@"SELECT DISTINCT TOP 20000 Factura, Saldo, Fecha
                                                                FROM (
                                                                    SELECT Numero AS Factura, SaldoInicial AS Saldo, CAST(Fecha AS DATE) AS Fecha
                                                                    FROM cxc
                                                                    WHERE Nit = @nit
                                                                    AND ISNULL(Anulado, 0) = 0
                                                                    AND SaldoInicial + Debitos - Creditos <> 0
                                                                    AND tipodocumento NOT IN ('NC', 'ND')
    
                                                                    UNION ALL 
    
                                                                    SELECT Numero AS Factura, total AS Saldo, CAST(Fecha AS DATE) AS Fecha
                                                                    FROM Facturas1
                                                                    WHERE Nit = @nit AND Anulado = 0
    
                                                                    UNION ALL 
    
                                                                    SELECT Numero AS Factura, total AS Saldo, CAST(Fecha AS DATE) AS Fecha
                                                                    FROM Facturas1_Aux
                                                                    WHERE Nit = @nit AND Anulado = 0
                                                                ) AS fact
                                                                ORDER BY Fecha DESC", ""), new SqlParameter("nit", Nit));

                return dt;
            }
            catch (Exception ex) { throw new Exception(ex.Message, ex.InnerException); }
            finally
            {
                bd.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Same union as SeleccionarFacturasPendientesClientes but without the non-zero balance
        /// filter and without the TOP cap, so cxc documents already settled are listed too. NC and
        /// ND rows of cxc are still excluded.
        /// </summary>
        public static DataTable SeleccionarFacturasClientes(string Nit)
        {
            clsAccesoDatos bd = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                dt = bd.EjecutarQry(string.Format(@"SELECT DISTINCT Factura, Saldo, Fecha 
                                                                FROM (
                                                                    SELECT Numero AS Factura, SaldoInicial AS Saldo, CAST(Fecha AS DATE) AS Fecha
                                                                    FROM cxc
                                                                    WHERE Nit = @nit
                                                                    AND ISNULL(Anulado, 0) = 0 
                                                                    AND tipodocumento NOT IN ('NC', 'ND')
    
                                                                    UNION ALL
    
                                                                    SELECT Numero AS Factura, total AS Saldo, CAST(Fecha AS DATE) AS Fecha
                                                                    FROM Facturas1 
                                                                    WHERE Nit = @nit 
                                                                    AND Anulado = 0
    
                                                                    UNION ALL
    
                                                                    SELECT Numero AS Factura, total AS Saldo, CAST(Fecha AS DATE) AS Fecha
                                                                    FROM Facturas1_Aux 
                                                                    WHERE Nit = @nit 
                                                                    AND Anulado = 0
                                                                ) AS fact
                                                                ORDER BY Fecha DESC", ""), new SqlParameter("nit", Nit));

                return dt;
            }
            catch (Exception ex) { throw new Exception(ex.Message, ex.InnerException); }
            finally
            {
                bd.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Seleccionar el saldo de la cantidad de la factura
        /// </summary>
        /// <param name="Numero">Numero de la factura</param>
        /// <param name="ID">ID del registro de la factura</param>
        /// <param name="IdReferencia">Referencia</param>
        public static decimal SeleccionarSaldoCantidadFactura(string Numero, string ID, string IdReferencia)
        {
            // Returns how many units of one invoice line remain available to return. That is the
            // line's Cantidad in Facturas2 for a live invoice, minus the Cantidad of every line in
            // live notes whose numerofuente, idfuente and IdReferencia point back to that invoice
            // line. Only Facturas1 and Facturas2 are read, not the _Aux tables. HAVING drops the
            // single aggregate row when the sum is not positive, and also when nothing matched and
            // the sum is NULL, so both cases return 0. Example: 12 sold with 4 and 3 returned
            // gives 5; 12 sold and 12 returned gives no row, hence 0.
            clsAccesoDatos bd = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                string cnAdmitivo = ConfigurationManager.AppSettings["bdAdmitivo"];

                dt = bd.EjecutarQry(string.Format(@"SELECT  sum(DEV.Cantidad) as Cantidad
                                                             FROM 
                                                                (select  de.Cantidad
                                                                from facturas1 en 
                                                                inner join Facturas2 de on en.Numero=de.Numero 
                                                                where en.anulado='0' and en.Numero =@numero and de.IdReferencia=@idreferencia and de.ID=@id

                                                                UNION ALL

                                                                select  de.Cantidad*-1 as Cantidad
                                                                from Notas_CxC1 en 
                                                                inner join Notas_CxC2 de on en.Numero=de.Numero  
                                                                where  en.Anulado='0' and de.numerofuente=@numero and de.IdReferencia=@idreferencia and de.idfuente=@id
                                                                ) AS DEV  
                                                                having SUM(DEV.Cantidad) > 0", ""),
                                                                new SqlParameter("numero", Numero ?? ""), new SqlParameter("idreferencia", IdReferencia ?? ""), new SqlParameter("id", ID ?? ""));

                if (dt.Rows.Count > 0) return decimal.Parse(dt.Rows[0]["Cantidad"].ToString());
                else return 0;
            }
            catch (Exception ex) { throw new Exception(ex.Message, ex.InnerException); }
            finally
            {
                bd.Dispose();
                dt.Dispose();
            }
        }

        public static decimal SeleccionarSaldoFactura(string paranit, string paranumero, SqlDataAdapter parasqladapt)
        {
            // Returns the open balance SaldoInicial + Debitos - Creditos of document paranumero
            // for customer paranit from cxc, using the caller's adapter and transaction. It
            // returns 0 when no live row exists. If cxc holds several rows for the pair, only the
            // first returned row is read. Example: SaldoInicial 1000, Debitos 0 and Creditos 350
            // give 650.
            clsAccesoDatos bd = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                parasqladapt.SelectCommand.Parameters.Clear();
                parasqladapt.SelectCommand.CommandText = string.Format(@"select SaldoInicial + Debitos - Creditos AS Saldo
                                                                         from cxc 
                                                                           where   Nit=@nit
                                                                                   AND Numero=@numero
	                                                                               AND Anulado=0");
                parasqladapt.SelectCommand.Parameters.AddWithValue("numero", paranumero);
                parasqladapt.SelectCommand.Parameters.AddWithValue("nit", paranit);
                parasqladapt.Fill(dt);

                if (dt.Rows.Count > 0) return decimal.Parse(dt.Rows[0]["Saldo"].ToString());
                else return 0;
            }
            catch (Exception ex) { throw new Exception(ex.Message, ex.InnerException); }
            finally
            {
                bd.Dispose();
                dt.Dispose();
                parasqladapt.SelectCommand.Parameters.Clear();
            }
        }

        /// <summary>
        /// Guardar la nota de cliente
        /// </summary>
        /// <returns>Retorna el numero de la nota</returns>
        public static string Guardar(string paraIdUsuario, string IdConsecutivo,
                                                    string Numero, bool Anulado, string Factura,
                                                    string Nit,
                                                    DateTime Fecha, DateTime FechaVencimiento, 
                                                    string paraIdcaja, string Observaciones, DataTable paradtDetalleNota, 
                                                    string Cuenta, double paraValorcxp, 
                                                    string paraidimpuesto, decimal parareteiva, decimal parareteica, decimal paraporcretefuente, decimal pararetefuente, decimal paratotaliva, decimal paratotal, 
                                                    string paratipoempresa, string paratipoempresaproveedor, 
                                                    bool paracalculareteiva, decimal paraotrasretenciones, string paraidbodega, decimal parasubtotal, 
                                                    bool paraaplicafactura, decimal paraasaldofactura, 
                                                    string paranombrecliente,
                                                    decimal parabaseproductos, decimal parabaseservicios, string paraidimpuestoservicios, decimal pararetefuenteservicios, decimal paraporcretefuenteservicios,
                                                    decimal parabaseflete, string paraidimpuestoflete, decimal pararetefuenteflete, decimal paraporcretefuenteflete, decimal paraporcivaflete, decimal paravalorflete,
                                                    decimal paravalordescuento, bool paracalcularetecree, decimal paraporcretecree, decimal pararetecree,
                                                    string paratiponota, DataTable paradtSeriales, decimal paratotalimpoconsumo,
                                                    string paraidconsecutivorecibo,
                                                    decimal paraporcpropina,
                                                    decimal paratotalpropina,
                                                    decimal paratotalipc,
                                                    decimal paratotalicui,
                                                    decimal paratotalibua)
        {
            // guardado records the mode chosen below: 1 when Numero arrives blank and a new number
            // is reserved, 2 when an existing note is rewritten. Later steps branch on it: the
            // existence check for 1, undoing old stock and the cxc posting for 2, and the choice
            // of audit action.
            int guardado = 0;
            SqlConnection SqlCnn = new SqlConnection();
            SqlTransaction SqlTrans = null;
            // A single adapter carries every statement of the save. Its SelectCommand is bound to
            // the connection and transaction once, and each step swaps CommandText, refills
            // Parameters and clears them after executing, so the next step starts from an empty
            // collection. Seleccionar, SeleccionarDetalle, seleccionarbodega,
            // SeleccionarVendedorFactura and GuardarRecibos all receive this adapter and follow
            // the same convention.
            SqlDataAdapter sqlAdapt = new SqlDataAdapter();

            DataTable dtTemp = new DataTable();
            DataTable dt = new DataTable();
            DataTable dtNotaDetalle = new DataTable();

            DataTable dtRecibo = new DataTable();

            try
            {
                // The connection string comes from the globalConexion entry of the configuration.
                // If that entry is missing, the call throws before any transaction exists, and the
                // catch block finds SqlTrans null and skips the rollback.
                SqlCnn.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                SqlCnn.Open();
                // Every statement from here to the commit runs in this transaction, including
                // those issued through the adapter by clsConsecutivos, GuardarRecibos and
                // clsAuditoria. A failure anywhere, even in the final audit insert, undoes the
                // note, stock, cxc and receipt writes together.
                SqlTrans = SqlCnn.BeginTransaction();
                sqlAdapt.SelectCommand = new SqlCommand();
                sqlAdapt.SelectCommand.Connection = SqlCnn;
                sqlAdapt.SelectCommand.Transaction = SqlTrans;
                string s = "";


                //guardado: 1=NUEVO 2=EDITAR
                if (Numero.Trim() == "") 
                {
                    guardado = 1;
                    // The new number is built from the consecutive's current value and its prefix.
                    // AumentarConsecutivo goes through the same adapter before the note is
                    // written, so its change is part of this transaction. Example: value 15 with
                    // prefix A gives note number A15; an empty prefix leaves the plain value.
                    Numero = clsConsecutivos.SeleccionarConsecutivo(IdConsecutivo, sqlAdapt);
                    string prefijo = clsConsecutivos.SeleccionarPrefijo(IdConsecutivo, sqlAdapt);
                    clsConsecutivos.AumentarConsecutivo(IdConsecutivo, Numero, prefijo, sqlAdapt);
                    Numero = prefijo + Numero;
                    guardado = 1;
                }

                else guardado = 2;

                //Saber si el nuevo numero existe//
                if (guardado == 1)
                {
                    //Seleccionar la nota
                    dt = Seleccionar(Numero, sqlAdapt);
                    // A freshly reserved number that already exists in Notas_CxC1 means the
                    // consecutive and the stored notes disagree. Throwing here rolls back the
                    // increment instead of letting the upsert below overwrite the other note.
                    if (dt.Rows.Count > 0)
                    {
                        throw new Exception(string.Format(@"Ya existe un registro con el nuevo consecutivo generado por el sistema. Número: {0}, por favor comuníquese con el administrador del sistema!", Numero));
                    }
                }

                //Ajustar Inventario SaldosBodega 
                string bodega;
                s = "";
                bodega = "";
                decimal costobase = 0;
                //Ajustar Inventario SaldosBodega
                if (guardado == 2)
                {
                    //Seleccionar la nota
                    dt = Seleccionar(Numero, sqlAdapt);

                    //Seleccionar el detalle de la nota
                    dtTemp = SeleccionarDetalle(Numero, sqlAdapt);

                    // Undo phase for an edit. Each stored line's quantity is added back to Ventas
                    // in the warehouse of its source invoice, the opposite of the subtraction in
                    // the apply phase further down, which then applies the new lines. Example: a
                    // line saved with 3 units and re-saved with 5 first adds 3 and then subtracts
                    // 5. Ventas ends 5 below its value before the note existed. This loop reads
                    // the saved lines loaded just above, not paradtDetalleNota.
                    for (int i = 0; i < dtTemp.Rows.Count; i++)
                    {
                        //Seleccionar el tipo de la referencia
                        dtNotaDetalle = clsReferencias.SeleccionarTipoRefer(dtTemp.Rows[i]["IdReferencia"].ToString());

                        // Lines with an empty IdReferencia move no stock. The type lookup just
                        // above runs for them too and takes no adapter; its result is only read
                        // inside this branch, where Rows[0] must exist for the reference.
                        if (dtTemp.Rows[i]["IdReferencia"].ToString() != "")
                        {
                            // The warehouse is the one of the invoice named in the line's
                            // numerofuente, looked up in Facturas1 through the shared adapter. An
                            // invoice that is not found gives an empty idbodega, and the update
                            // then only reaches stock rows stored with an empty IdBodega.
                            bodega = seleccionarbodega(dtTemp.Rows[i]["numerofuente"].ToString(), sqlAdapt);
                            #region ACTUALIZAR EL SALDO DE LA BODEGA ELIMINADA
                            // Tipo true marks a service, which holds no stock, so the line is
                            // skipped. A blank Compuesto is read as False, so references whose
                            // Compuesto is NULL take the simple-product path. bool.Parse accepts
                            // only True or False in any letter case, so other text aborts the
                            // save.
                            if (!bool.Parse(dtNotaDetalle.Rows[0]["Tipo"].ToString()))//Sino es servicio
                            {
                                if (!bool.Parse((dtNotaDetalle.Rows[0]["Compuesto"].ToString()) == "" ? "False" : dtNotaDetalle.Rows[0]["Compuesto"].ToString())) //Sino es compuesto
                                {
                                    // Simple product: Ventas for the exact warehouse, reference
                                    // and lot grows by the stored Cantidad. ISNULL(lote,'') lets a
                                    // NULL lot in SaldosBodega match the empty lot text of a line
                                    // without a lot. No row is created here, so if the stock row
                                    // is missing this UPDATE affects nothing.
                                    s = string.Format(@"update SaldosBodega
	                                                            set Ventas=Ventas + @cantidad
	                                                            where IdBodega=@idbodega 
		                                                            AND IdReferencia=@idreferencia  AND ISNULL(lote,'')=@lote ;",
                                                        "");
                                    sqlAdapt.SelectCommand.CommandText = s;
                                    sqlAdapt.SelectCommand.Parameters.AddWithValue("idbodega", bodega);
                                    sqlAdapt.SelectCommand.Parameters.AddWithValue("idreferencia", dtTemp.Rows[i]["IdReferencia"].ToString());
                                    sqlAdapt.SelectCommand.Parameters.AddWithValue("lote", dtTemp.Rows[i]["lote"].ToString());
                                    sqlAdapt.SelectCommand.Parameters.AddWithValue("cantidad",  dtTemp.Rows[i]["Cantidad"]);
                                    sqlAdapt.SelectCommand.ExecuteNonQuery();
                                    sqlAdapt.SelectCommand.Parameters.Clear();
                                }
                                else //ES compuesto
                                {
                                    //Si no maneja inventario el compuesto
                                    if (!bool.Parse(dtNotaDetalle.Rows[0]["ManejaInventario"].ToString()))
                                    {
                                        // Compound whose ManejaInventario is false: it is handled
                                        // like a simple product, and the compound's own stock row
                                        // gets the quantity back.
                                        s = string.Format(@" update SaldosBodega
	                                                                    set Ventas=Ventas + @cantidad
	                                                                    where IdBodega=@idbodega 
		                                                                    AND IdReferencia=@idreferencia  AND ISNULL(lote,'')=@lote ;",
                                                        ""); 
                                        sqlAdapt.SelectCommand.CommandText = s;
                                        sqlAdapt.SelectCommand.Parameters.AddWithValue("idbodega", bodega);
                                        sqlAdapt.SelectCommand.Parameters.AddWithValue("idreferencia", dtTemp.Rows[i]["IdReferencia"].ToString());
                                        sqlAdapt.SelectCommand.Parameters.AddWithValue("lote", dtTemp.Rows[i]["lote"].ToString());
                                        sqlAdapt.SelectCommand.Parameters.AddWithValue("cantidad",  dtTemp.Rows[i]["Cantidad"]);
                                        sqlAdapt.SelectCommand.ExecuteNonQuery();
                                        sqlAdapt.SelectCommand.Parameters.Clear();
                                    }
                                    else //Si maneja inventario
                                    {
                                        //Actualizar el compuesto como si fuera producto
                                        DataTable dtCompuesto = clsProduccionCompuestos.SeleccionarReferenciaCompuesto(dtTemp.Rows[i]["IdReferencia"].ToString(), bodega, sqlAdapt);
                                        // When ManejaInventario is true, the stock effect goes to
                                        // the components that clsProduccionCompuestos returns for
                                        // this reference and warehouse, each scaled by its own
                                        // Cantidad per unit. Example: returning 2 units of a
                                        // compound made of 3 units of X and 0.5 of Y adds 6 to X
                                        // and 1 to Y. Each component's lot comes from the
                                        // component row, not from the note line.
                                        for (int j = 0; j < dtCompuesto.Rows.Count; j++)
                                        {
                                            s = string.Format(@" update SaldosBodega
	                                                                    set Ventas=Ventas + @cantidad
	                                                                    where IdBodega=@idbodega
		                                                                    AND IdReferencia=@idreferencia  AND ISNULL(lote,'')=@lote ;",
                                                                "");
                                            sqlAdapt.SelectCommand.CommandText = s;
                                            sqlAdapt.SelectCommand.Parameters.AddWithValue("idbodega", bodega);
                                            sqlAdapt.SelectCommand.Parameters.AddWithValue("idreferencia", dtCompuesto.Rows[j]["IdReferencia"].ToString());
                                            sqlAdapt.SelectCommand.Parameters.AddWithValue("lote", dtCompuesto.Rows[j]["lote"].ToString());
                                            sqlAdapt.SelectCommand.Parameters.AddWithValue("cantidad", decimal.Parse(dtTemp.Rows[i]["Cantidad"].ToString())*decimal.Parse(dtCompuesto.Rows[j]["Cantidad"].ToString()));
                                            sqlAdapt.SelectCommand.ExecuteNonQuery();
                                            sqlAdapt.SelectCommand.Parameters.Clear();
                                        }
                                    }
                                }
                            }
                            #endregion
                        }
                    }

                    // dt.Rows[0] assumes the edited number exists in Notas_CxC1; an unknown number
                    // throws here and the save rolls back.
                    costobase = decimal.Parse(dt.Rows[0]["total"].ToString());

                    //Eliminar CxC
                    s = string.Format(@"delete from cxc where Numero=@numero AND nit=@nit ");
                    // The note's own cxc posting is removed so that the plain INSERT further down
                    // can write it again. It is keyed by the Nit stored before this edit, so a
                    // change of customer still removes the old posting.
                    sqlAdapt.SelectCommand.CommandText = s;
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", Numero);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("nit", dt.Rows[0]["Nit"].ToString());
                    sqlAdapt.SelectCommand.ExecuteNonQuery();
                    sqlAdapt.SelectCommand.Parameters.Clear();
                }

                // The opening-cash id is looked up from the user and the cash register, with no
                // adapter passed. Only the INSERT branch below writes it, so an edited note keeps
                // the numerocajaapertura stored when it was created.
                string cajaApertura;
                //Seleccionar el Id de la caja apertura
                cajaApertura = clsCajas.ConsultarIdCajaApertura(paraIdUsuario, paraIdcaja);

                //Insertar o actualizar en la tabla principal
                s = string.Format(@" update Notas_CxC1
	                                            set Anulado=@anulado,
                                                    Factura=@factura,
                                                    Nit=@nit,
                                                    Observaciones=@observaciones,
                                                    Fecha=@fecha,
                                                    Vencimiento=@vencimiento,  
                                                    IdConsecutivo=@idconsecutivo,
                                                    Cuenta=@cuenta,
                                                    idimpuesto=@idimpuesto,
                                                    reteiva=@reteiva,
                                                    reteica=@reteica,
                                                    porcretefuente=@porcretefuente,
                                                    retefuente=@retefuente,
                                                    totaliva=@totaliva,
                                                    total=@total,
                                                    tipoempresa=@tipoempresa,
                                                    tipoproveedor=@tipoproveedor,
                                                    calculareteiva=@calculareteiva,
                                                    otrasretenciones=@otrasretenciones,
                                                    idbodega=@idbodega,
                                                    valorindustriacomercio=@valorindustriacomercio,
                                                    subtotal=@subtotal,
                                                    aplicafactura=@aplicafactura,
                                                    valorfactura=0,
                                                    valornota=0,
                                                    saldofactura=@saldofactura,
                                                    baseproductos=@baseproductos,
                                                    baseservicios=@baseservicios,
                                                    idimpuestoservicios=@idimpuestoservicios,
                                                    retefuenteservicios=@retefuenteservicios,
                                                    porcretefuenteservicios=@porcretefuenteservicios,
                                                    baseflete=@baseflete,
                                                    idimpuestoflete=@idimpuestoflete,
                                                    retefuenteflete=@retefuenteflete,
                                                    porcretefuenteflete=@porcretefuenteflete,
                                                    porcivaflete=@porcivaflete,
                                                    valorflete=@valorflete,
                                                    valordescuento=@valordescuento,
                                                    calcularetecree=@calcularetecree,
                                                    porcretecree=@porcretecree,
                                                    retecree=@retecree,
                                                    tiponota=@tiponota,
                                                    totalimpoconsumo=@totalimpoconsumo,
                                                    porcpropina=@porcpropina,
                                                    valorpropina=@valorpropina,
                                                    totalipc= @totalipc,
                                                    total_icui=@total_icui,
                                                    total_ibua=@total_ibua

	                                            where Mes=@mes AND Numero=@numero;
                                           
	                                            insert into Notas_CxC1(Numero, Mes, Factura, Fecha, Anulado, Nit, FechaCreacion, Vencimiento, Observaciones, IdCaja, IdUsuario, IdConsecutivo, Cuenta, idimpuesto, reteiva, reteica, porcretefuente, retefuente, totaliva, total, tipoempresa, tipoproveedor, calculareteiva, otrasretenciones, idbodega, valorindustriacomercio, subtotal, aplicafactura, valorfactura, valornota, saldofactura, baseproductos, baseservicios, idimpuestoservicios, retefuenteservicios, porcretefuenteservicios, baseflete, idimpuestoflete, retefuenteflete, porcretefuenteflete, porcivaflete, valorflete, valordescuento, calcularetecree, porcretecree, retecree, tiponota, totalimpoconsumo, numerocajaapertura, porcpropina, valorpropina, totalipc, total_icui, total_ibua)
	                                            select @numero, @mes,  @factura, @fecha,  @anulado, @nit, @fechacreacion, @vencimiento,  @observaciones, @idcaja, @idusuario, @idconsecutivo, @cuenta, @idimpuesto, @reteiva, @reteica, @porcretefuente, @retefuente, @totaliva, @total, @tipoempresa, @tipoproveedor, @calculareteiva, @otrasretenciones, @idbodega, @valorindustriacomercio, @subtotal, @aplicafactura, 0, 0, @saldofactura, @baseproductos, @baseservicios, @idimpuestoservicios, @retefuenteservicios, @porcretefuenteservicios, @baseflete, @idimpuestoflete, @retefuenteflete, @porcretefuenteflete, @porcivaflete, @valorflete, @valordescuento, @calcularetecree, @porcretecree, @retecree, @tiponota, @totalimpoconsumo, @numerocajaapertura,@porcpropina, @valorpropina, @totalipc, @total_icui, @total_ibua
                                                where NOT EXISTS(select Numero from Notas_CxC1 where numero=@numero);",
                                            "");
                // The batch pairs an UPDATE with a conditional INSERT. The UPDATE needs both Mes
                // and Numero to match, while the INSERT's NOT EXISTS checks Numero alone. A new
                // number is inserted, and a number already stored under the bound Mes is
                // overwritten. Mes, FechaCreacion, IdCaja, IdUsuario and numerocajaapertura appear
                // only in the INSERT, so edits keep their first values. valorfactura and valornota
                // are always written as 0.
                sqlAdapt.SelectCommand.CommandText = s;
                sqlAdapt.SelectCommand.Parameters.AddWithValue("Numero", Numero);
                // Mes is bound to a fixed literal string rather than being derived from Fecha; the
                // SaldosBodega and CxC inserts further down bind the same literal.
                sqlAdapt.SelectCommand.Parameters.AddWithValue("mes", "201303");
                sqlAdapt.SelectCommand.Parameters.AddWithValue("Factura", Factura);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("anulado", Anulado);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("Nit", Nit);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("fecha", Fecha);
                // fechacreacion takes the local clock at save time and is only read by the INSERT
                // branch.
                sqlAdapt.SelectCommand.Parameters.AddWithValue("fechacreacion", DateTime.Now);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("Vencimiento", FechaVencimiento);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("Observaciones", Observaciones);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("IdCaja", paraIdcaja);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("IdUsuario", paraIdUsuario);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idconsecutivo", IdConsecutivo);
                
                sqlAdapt.SelectCommand.Parameters.AddWithValue("cuenta", Cuenta);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idimpuesto", paraidimpuesto);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("reteiva", parareteiva);
                // The reteica column is always written as zero; the parareteica argument is stored
                // in valorindustriacomercio a few lines below.
                sqlAdapt.SelectCommand.Parameters.AddWithValue("reteica", decimal.Parse("0"));
                sqlAdapt.SelectCommand.Parameters.AddWithValue("porcretefuente", paraporcretefuente);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("retefuente", pararetefuente);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("totaliva", paratotaliva);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("total", paratotal);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("tipoempresa", paratipoempresa);
                // The column written is tipoproveedor, and it is filled from
                // paratipoempresaproveedor.
                sqlAdapt.SelectCommand.Parameters.AddWithValue("tipoproveedor", paratipoempresaproveedor);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("calculareteiva", paracalculareteiva);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("otrasretenciones", paraotrasretenciones);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idbodega", paraidbodega);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("valorindustriacomercio", parareteica);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("subtotal", parasubtotal);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("aplicafactura", paraaplicafactura);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("saldofactura", paraasaldofactura);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("baseproductos", parabaseproductos);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("baseservicios", parabaseservicios);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idimpuestoservicios", paraidimpuestoservicios);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("retefuenteservicios", pararetefuenteservicios);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("porcretefuenteservicios", paraporcretefuenteservicios);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("baseflete", parabaseflete);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idimpuestoflete", paraidimpuestoflete);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("retefuenteflete", pararetefuenteflete);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("porcretefuenteflete", paraporcretefuenteflete);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("porcivaflete", paraporcivaflete);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("valorflete", paravalorflete);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("valordescuento", paravalordescuento);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("calcularetecree", paracalcularetecree);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("porcretecree", paraporcretecree);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("retecree", pararetecree);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("tiponota", paratiponota);

                sqlAdapt.SelectCommand.Parameters.AddWithValue("totalimpoconsumo", paratotalimpoconsumo);

                //Caja de apertura
                sqlAdapt.SelectCommand.Parameters.AddWithValue("numerocajaapertura", cajaApertura);

                sqlAdapt.SelectCommand.Parameters.AddWithValue("porcpropina", paraporcpropina);
                // porcpropina stores the rate as passed, and valorpropina stores the amount from
                // paratotalpropina.
                sqlAdapt.SelectCommand.Parameters.AddWithValue("valorpropina", paratotalpropina);

                sqlAdapt.SelectCommand.Parameters.AddWithValue("totalipc", paratotalipc);
                // Parameters bind by name, so their order in the collection is irrelevant;
                // total_ibua receives paratotalibua and total_icui receives paratotalicui.
                sqlAdapt.SelectCommand.Parameters.AddWithValue("total_ibua", paratotalibua);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("total_icui", paratotalicui);
                // One ExecuteNonQuery runs both statements of the batch. The collection is cleared
                // right after because the next step reuses names such as numero, nit, subtotal and
                // fechacreacion with different values.
                sqlAdapt.SelectCommand.ExecuteNonQuery();
                sqlAdapt.SelectCommand.Parameters.Clear();
                

                //Transmitir Electronicamente el documento
                bool transmitirfe;
                // transmitefe is decided per consecutive. fe_documentos is touched only when it
                // returns true, through the same adapter and transaction.
                transmitirfe = clsConsecutivos.transmitefe(IdConsecutivo, sqlAdapt);
                if (transmitirfe)
                {
                    // fe_documentos is upserted by document number. The UPDATE skips rows already
                    // marked transmitido, so after a document has been sent, later edits of the
                    // note leave its row unchanged. The INSERT creates the row with transmitido 0
                    // only when the number is absent. tipo carries paratiponota.
                    sqlAdapt.SelectCommand.CommandText = string.Format(@"  update fe_documentos
                                                                            set nit=@nit,
                                                                                nombres=@nombres,
                                                                                fechadocumento=@fechadocumento,
                                                                                fechavencimiento=@fechavencimiento,
                                                                                subtotal=@subtotal,
                                                                                iva=@iva,
                                                                                impoconsumo=@impoconsumo,
                                                                                valor=@valor,
                                                                                tipo=@tipo
                                                                            where documento=@numero
                                                                                AND ISNULL(transmitido,0)=0;
 
                                                                            insert into fe_documentos (documento, tipo, nit, nombres, valor, fechacreacion, fechadocumento, fechavencimiento, transmitido, subtotal, iva, impoconsumo)
                                                                            select @numero, @tipo, @nit, @nombres, @valor, @fechacreacion, @fechadocumento, @fechavencimiento, 0, @subtotal, @iva, @impoconsumo
                                                                            where NOT EXISTS(select documento from fe_documentos where documento=@numero);",
                                                            "");

                    sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", Numero);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("tipo", paratiponota);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("nit", Nit);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("nombres", paranombrecliente);
                    // Amounts go in as absolute values. Example: a paratotal of -250 is queued
                    // with valor 250, and the sign survives only in the cxc posting's
                    // tipodocumento.
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("valor", Math.Abs(paratotal));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("fechadocumento", Fecha);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("fechacreacion", DateTime.Now);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("fechavencimiento", FechaVencimiento);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("subtotal", Math.Abs(parasubtotal));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("iva", Math.Abs(paratotaliva));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("impoconsumo", Math.Abs(paratotalimpoconsumo));
                    sqlAdapt.SelectCommand.ExecuteNonQuery();
                    sqlAdapt.SelectCommand.Parameters.Clear();
                }

                //ELIMINAR EL DETALLE DE LA NOTA
                s = string.Format(@"delete from Notas_CxC2 where numero=@numero");

                // The detail is rewritten by delete-then-insert. All stored lines of the number
                // are removed and every row of paradtDetalleNota is inserted again, so a line
                // missing from the table disappears from the note. For a new number the delete
                // removes nothing.
                sqlAdapt.SelectCommand.CommandText = s;
                sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", Numero);
                sqlAdapt.SelectCommand.ExecuteNonQuery();
                sqlAdapt.SelectCommand.Parameters.Clear();


                //Guardar el Detalle de la nota
                string ID = "";
                // Detail loop: each row is normalised in place, which modifies the caller's
                // paradtDetalleNota, then inserted, then applied to stock unless the note is
                // annulled.
                for (int i = 0; i < paradtDetalleNota.Rows.Count; i++)
                {
                    // Blank Valor becomes 0 and blank ivaporcompra becomes false. These values are
                    // written back into the row so that the decimal.Parse and bool.Parse calls on
                    // the insert below can succeed.
                    if (paradtDetalleNota.Rows[i]["Valor"].ToString() == "") paradtDetalleNota.Rows[i]["Valor"] = 0;
                    if (paradtDetalleNota.Rows[i]["ivaporcompra"].ToString() == "") paradtDetalleNota.Rows[i]["ivaporcompra"] = false;
                    // A line without Naturaleza aborts the whole save. The exception reaches the
                    // catch, which rolls back everything written so far, including the reserved
                    // number and the header.
                    if (paradtDetalleNota.Rows[i]["Naturaleza"].ToString().Trim() == "")
                        throw new Exception("No se puede guardar el documento porque tiene registros sin asociar una naturaleza, por favor verifique!");

                    // ivaporcompra is forced to false for lines whose IVA is zero or negative. IVA
                    // has no blank guard, so an empty or non-numeric IVA throws here.
                    if (decimal.Parse(paradtDetalleNota.Rows[i]["IVA"].ToString()) <= 0) paradtDetalleNota.Rows[i]["ivaporcompra"] = false;
                    // esproducto and esflete default to false when blank or whitespace, because
                    // bool.Parse on the insert accepts only True or False.
                    if (String.IsNullOrWhiteSpace(paradtDetalleNota.Rows[i]["esproducto"].ToString())) paradtDetalleNota.Rows[i]["esproducto"] = false;

                    if (String.IsNullOrWhiteSpace(paradtDetalleNota.Rows[i]["esflete"].ToString())) paradtDetalleNota.Rows[i]["esflete"] = false;
                    
                    // A row keeps its stored ID unless that ID is blank or starts with an
                    // underscore, the prefix used for temporary IDs. Those rows get a fresh ID
                    // from GenerarID, built from the note number and the row index. Example: row 2
                    // with ID _abc gets GenerarID(Numero, 2). Substring(0, 1) is only reached for
                    // non-empty IDs, so it cannot run past the end of the string.
                    if (paradtDetalleNota.Rows[i]["ID"].ToString() == "")
                    {
                        ID = GenerarID(Numero, i);
                    }
                    else
                    {
                        if (paradtDetalleNota.Rows[i]["ID"].ToString().Substring(0, 1) == "_")
                        {
                            ID = GenerarID(Numero, i);
                        }
                        else
                        {
                            ID = paradtDetalleNota.Rows[i]["ID"].ToString();
                        }
                    }
                    

                    // idfuente and numerofuente link the line to the invoice line and the invoice
                    // it returns. SeleccionarSaldoCantidadFactura and
                    // SeleccionarDetalleFacturaPendientes subtract returned quantities through
                    // these columns and the header's Factura.
                    s = string.Format(@"insert into Notas_CxC2(ID, Numero, Descripcion, Valor, IdCentroCosto, Naturaleza, IdConceptoContable, Documento, iva, descuento, base, porcentaje, ivaporcompra, idreferencia, cantidad, esproducto, idfuente, numerofuente, esflete, costo, impoconsumo, ipc, imp_icui, imp_ibua)
                                                values(@id, @numero, @descripcion, @valor, @idCentroCosto, @naturaleza, @idconceptocontable, @documento, @iva, @descuento, @base, @porcentaje, @ivaporcompra, @idreferencia, @cantidad, @esproducto, @idfuente, @numerofuente, @esflete, @costo, @impoconsumo, @ipc, @imp_icui, @imp_ibua)",
                                            "");
                    sqlAdapt.SelectCommand.CommandText = s;
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("ID", ID);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("Numero", Numero);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("Descripcion", paradtDetalleNota.Rows[i]["Descripcion"].ToString());
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("Valor", decimal.Parse(paradtDetalleNota.Rows[i]["Valor"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("IdCentroCosto", paradtDetalleNota.Rows[i]["IdCentroCosto"].ToString());
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("Naturaleza", paradtDetalleNota.Rows[i]["Naturaleza"].ToString());
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("idconceptocontable", paradtDetalleNota.Rows[i]["IdConceptoContable"].ToString());
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("documento", paradtDetalleNota.Rows[i]["Documento"].ToString());
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("iva", decimal.Parse(paradtDetalleNota.Rows[i]["IVA"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("descuento", decimal.Parse(paradtDetalleNota.Rows[i]["descuento"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("base", decimal.Parse(paradtDetalleNota.Rows[i]["base"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("porcentaje", decimal.Parse(paradtDetalleNota.Rows[i]["porcentaje"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("ivaporcompra", bool.Parse(paradtDetalleNota.Rows[i]["ivaporcompra"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("idreferencia", paradtDetalleNota.Rows[i]["idreferencia"].ToString());
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("cantidad", decimal.Parse(paradtDetalleNota.Rows[i]["cantidad"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("esproducto", bool.Parse(paradtDetalleNota.Rows[i]["esproducto"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("idfuente", paradtDetalleNota.Rows[i]["idfuente"].ToString());
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("numerofuente", paradtDetalleNota.Rows[i]["numerofuente"].ToString());
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("esflete", bool.Parse(paradtDetalleNota.Rows[i]["esflete"].ToString()));
                    // costo and the taxes impoconsumo, ipc, imp_icui and imp_ibua read as 0 when
                    // blank. descuento, base, porcentaje and cantidad have no such guard and must
                    // hold numbers.
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("costo", decimal.Parse(paradtDetalleNota.Rows[i]["costo"].ToString() == "" ? "0" : paradtDetalleNota.Rows[i]["costo"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("impoconsumo", decimal.Parse(paradtDetalleNota.Rows[i]["impoconsumo"].ToString() == "" ? "0" : paradtDetalleNota.Rows[i]["impoconsumo"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("ipc", decimal.Parse(paradtDetalleNota.Rows[i]["ipc"].ToString() == "" ? "0" : paradtDetalleNota.Rows[i]["ipc"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("imp_icui", decimal.Parse(paradtDetalleNota.Rows[i]["imp_icui"].ToString() == "" ? "0" : paradtDetalleNota.Rows[i]["imp_icui"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("imp_ibua", decimal.Parse(paradtDetalleNota.Rows[i]["imp_ibua"].ToString() == "" ? "0" : paradtDetalleNota.Rows[i]["imp_ibua"].ToString()));
                    sqlAdapt.SelectCommand.ExecuteNonQuery();
                    sqlAdapt.SelectCommand.Parameters.Clear();

                    costobase += decimal.Parse(paradtDetalleNota.Rows[i]["Valor"].ToString());


                   

                    //Si no está anulada
                    if (!Anulado)
                    {
                        //Si es una referencia
                        if (paradtDetalleNota.Rows[i]["IdReferencia"].ToString() != "")
                        {
                            // Apply phase. For a live note, each referenced line subtracts its
                            // quantity from Ventas in the warehouse of its source invoice,
                            // mirroring the undo phase with the same branching on Tipo, Compuesto
                            // and ManejaInventario. For an annulled note this phase is skipped, so
                            // after the undo the stock stands as if the note had never been
                            // applied.
                            bodega = seleccionarbodega(paradtDetalleNota.Rows[i]["numerofuente"].ToString(),sqlAdapt);
                            dtNotaDetalle = clsReferencias.SeleccionarTipoRefer(paradtDetalleNota.Rows[i]["IdReferencia"].ToString());
                            if (!bool.Parse(dtNotaDetalle.Rows[0]["Tipo"].ToString()))//Sino es servicio
                            {
                                if (!bool.Parse((dtNotaDetalle.Rows[0]["Compuesto"].ToString()) == "" ? "False" : dtNotaDetalle.Rows[0]["Compuesto"].ToString())) //Sino es compuesto
                                {
                                    // The UPDATE and the conditional INSERT form an upsert on
                                    // warehouse, reference and lot. When the stock row exists, the
                                    // UPDATE writes and NOT EXISTS stops the INSERT. When it does
                                    // not exist, the UPDATE finds nothing and the INSERT creates
                                    // the row with zero opening balance, purchases, entries, exits
                                    // and weighted cost. ISNULL(lote,'') is used in both checks,
                                    // so a NULL stored lot and an empty line lot count as the same
                                    // lot.
                                    s = string.Format(@" update SaldosBodega
	                                                            set Ventas=Ventas - @cantidad
	                                                            where IdBodega=@idbodega
		                                                            AND IdReferencia=@idreferencia AND ISNULL(lote,'')=@lote ;

                                                                    insert into SaldosBodega  (idbodega, mes, idreferencia,   saldoinicial, ventas, compras, entradas, salidas, costoponderado, lote) 
                                                                    select @idbodega, @mes, @idreferencia,  0, @cantidad, 0, 0, 0, 0 , @lote
                                                                    where NOT EXISTS(select IdBodega from SaldosBodega where IdBodega=@idbodega AND IdReferencia=@idreferencia AND ISNULL(lote,'')=@lote );",
                                                        "");
                                    sqlAdapt.SelectCommand.CommandText = s;
                                    // mes is read only by the INSERT branch and carries the same
                                    // fixed literal as the header.
                                    sqlAdapt.SelectCommand.Parameters.AddWithValue("mes", "201303");
                                    sqlAdapt.SelectCommand.Parameters.AddWithValue("idbodega", bodega);
                                    sqlAdapt.SelectCommand.Parameters.AddWithValue("idreferencia", paradtDetalleNota.Rows[i]["IdReferencia"].ToString());
                                    sqlAdapt.SelectCommand.Parameters.AddWithValue("lote", paradtDetalleNota.Rows[i]["lote"].ToString());
                                    sqlAdapt.SelectCommand.Parameters.AddWithValue("cantidad",  paradtDetalleNota.Rows[i]["Cantidad"]);
                                    sqlAdapt.SelectCommand.ExecuteNonQuery();
                                    sqlAdapt.SelectCommand.Parameters.Clear();
                                }
                                else //ES compuesto
                                {
                                    //Si no maneja inventario el compuesto
                                    if (!bool.Parse(dtNotaDetalle.Rows[0]["ManejaInventario"].ToString()))
                                    {
                                        s = string.Format(@" update SaldosBodega
	                                                                    set Ventas=Ventas - @cantidad
	                                                                    where IdBodega=@idbodega
		                                                                    AND IdReferencia=@idreferencia AND ISNULL(lote,'')=@lote ;

                                                                        insert into SaldosBodega(idbodega, mes, idreferencia,  saldoinicial, ventas, compras, entradas, salidas, costoponderado, lote) 
                                                                       select @idbodega, @mes, @idreferencia, 0, @cantidad, 0, 0, 0, 0, @lote
                                                                        where NOT EXISTS(select IdBodega from SaldosBodega where IdBodega=@idbodega AND IdReferencia=@idreferencia AND ISNULL(lote,'')=@lote );",
                                                        "");
                                        sqlAdapt.SelectCommand.CommandText = s;
                                        sqlAdapt.SelectCommand.Parameters.AddWithValue("mes", "201303");
                                        sqlAdapt.SelectCommand.Parameters.AddWithValue("idbodega", bodega);
                                        sqlAdapt.SelectCommand.Parameters.AddWithValue("idreferencia", paradtDetalleNota.Rows[i]["IdReferencia"].ToString());
                                        sqlAdapt.SelectCommand.Parameters.AddWithValue("lote", paradtDetalleNota.Rows[i]["lote"].ToString());
                                        sqlAdapt.SelectCommand.Parameters.AddWithValue("cantidad",  paradtDetalleNota.Rows[i]["Cantidad"]);
                                        sqlAdapt.SelectCommand.ExecuteNonQuery();
                                        sqlAdapt.SelectCommand.Parameters.Clear();
                                    }
                                    else //Si maneja inventario
                                    {
                                        //Actualizar el compuesto como si fuera producto
                                        DataTable dtCompuesto = clsProduccionCompuestos.SeleccionarReferenciaCompuesto(paradtDetalleNota.Rows[i]["IdReferencia"].ToString(), bodega, sqlAdapt);
                                        // Component loop of the apply phase. Scaling is the same
                                        // as in the undo phase, line quantity times component
                                        // quantity per unit, and each component is upserted on its
                                        // own lot.
                                        for (int j = 0; j < dtCompuesto.Rows.Count; j++)
                                        {
                                            s = string.Format(@" update SaldosBodega
	                                                                        set Ventas=Ventas - @cantidad
	                                                                        where IdBodega=@idbodega
		                                                                        AND IdReferencia=@idreferencia AND ISNULL(lote,'')=@lote ;
                                                                            
                                                                                insert into SaldosBodega  (idbodega, mes, idreferencia, saldoinicial, ventas, compras, entradas, salidas, costoponderado, lote) 
                                                                                 select @idbodega, @mes, @idreferencia, 0, @cantidad, 0, 0, 0, 0, @lote
                                                                                where NOT EXISTS(select IdBodega from SaldosBodega where IdBodega=@idbodega AND IdReferencia=@idreferencia AND ISNULL(lote,'')=@lote );",
                                                                "");
                                            sqlAdapt.SelectCommand.CommandText = s;
                                            sqlAdapt.SelectCommand.Parameters.AddWithValue("mes", "201303");
                                            sqlAdapt.SelectCommand.Parameters.AddWithValue("idbodega", bodega);
                                            sqlAdapt.SelectCommand.Parameters.AddWithValue("idreferencia", dtCompuesto.Rows[j]["IdReferencia"].ToString());
                                            sqlAdapt.SelectCommand.Parameters.AddWithValue("lote", dtCompuesto.Rows[j]["lote"].ToString());
                                            sqlAdapt.SelectCommand.Parameters.AddWithValue("cantidad", decimal.Parse(paradtDetalleNota.Rows[i]["Cantidad"].ToString()) * decimal.Parse(dtCompuesto.Rows[j]["Cantidad"].ToString()));
                                            sqlAdapt.SelectCommand.ExecuteNonQuery();
                                            sqlAdapt.SelectCommand.Parameters.Clear();
                                        }
                                        // A new component table is fetched for each line, so each
                                        // one is disposed before the loop moves on.
                                        dtCompuesto.Dispose();
                                    }
                                }
                            }
                            // dtNotaDetalle is disposed after every referenced line and reassigned
                            // by the next lookup; finally disposes whatever instance it holds
                            // last.
                            dtNotaDetalle.Dispose();
                        }
                    }          
                }

                //Registrar la nota en la CxC
                if (!Anulado)
                {
                    

                    // The seller comes from the invoice the note is issued against. An empty
                    // Factura, or one not in Facturas1, leaves idvendedor empty. The extra Clear
                    // below keeps the next statement starting from an empty collection.
                    string idvendedor = SeleccionarVendedorFactura(Factura, sqlAdapt);
                    sqlAdapt.SelectCommand.Parameters.Clear();
                    //Actualizar o Agregar el valor a la CxC
                    sqlAdapt.SelectCommand.CommandText = string.Format(@"insert into CxC(Numero, Mes, Nit, Anulado, Fecha, Vencimiento, SaldoInicial, Debitos, Creditos, tipodocumento, factura, idvendedor)
                                                                                         values(@numero,  @mes, @nit, @anulado, @fecha, @vencimiento, @saldoinicial, @debitos, @creditos, @tipodocumento, @factura, @idvendedor)",
                                                              "");
                    // The note is posted to cxc with a plain INSERT, which works because the edit
                    // path already deleted the previous posting for this number and Nit. An
                    // annulled note skips this block and ends with no cxc posting at all. Debitos
                    // and Creditos start at 0, and factura links the posting to the invoice.
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("Numero", Numero);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("Mes", "201303");
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("Nit", Nit);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("Anulado", Anulado);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("Fecha", Fecha);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("Vencimiento", FechaVencimiento);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("debitos", 0);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("creditos", 0);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("factura", Factura);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("idvendedor", idvendedor);
                    // SaldoInicial is the total rounded to whole units with its sign flipped;
                    // Math.Round on a decimal rounds halves to the even neighbour. Example:
                    // paratotal 1234.6 gives -1235, 1234.5 gives -1234 and -400 gives 400.
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("SaldoInicial", Math.Round(paratotal) * -1);
                    

                    //Si el valor es mayor o igual a 0
                    if (paratotal >= 0)
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("tipodocumento", "NC");
                    else
                        sqlAdapt.SelectCommand.Parameters.AddWithValue("tipodocumento", "ND");

                    // tipodocumento is NC for a total of zero or more and ND for a negative one.
                    // These codes are the ones the cxc branch of the invoice lists above excludes.
                    sqlAdapt.SelectCommand.ExecuteNonQuery();
                    sqlAdapt.SelectCommand.Parameters.Clear();
                }

                //Si se esta actualizando recibos
                string numerorecibo = "";
                // A crossing receipt is written only when the note is live, names an invoice and a
                // receipt consecutive is supplied. Otherwise numerorecibo stays empty and no
                // receipt rows are touched.
                if (!Anulado)
                {
                    if (!String.IsNullOrEmpty(Factura))
                    {
                        if (!String.IsNullOrEmpty(paraidconsecutivorecibo))
                        {
                            //Recorrer el detalle de los recibos
                            dtRecibo = new DataTable();
                            // The receipt detail table is built from scratch with the columns
                            // GuardarRecibos reads, all as text except Anulado (bool) and Valor
                            // (decimal). IdConceptoContable is never set, so it reaches the insert
                            // as DBNull.
                            foreach (string columna in new[] { "ID", "Factura", "Descripcion", "Naturaleza", "porcentaje", "base", "Nit", "Documento", "IdConceptoContable" }) dtRecibo.Columns.Add(columna, typeof(string));
                            dtRecibo.Columns.Add("Anulado", typeof(bool));
                            dtRecibo.Columns.Add("Valor", typeof(decimal));
                            // totalrecibo equals paratotal. It is the amount of the invoice line
                            // and also the header total passed to GuardarRecibos.
                            decimal totalrecibo = paratotal;

                            //Agregar la nota
                            DataRow dr = dtRecibo.NewRow();
                            // The first receipt line points at the note itself as the document,
                            // with Naturaleza C and the note total as Valor.
                            dr["Factura"] = Numero;
                            dr["Descripcion"] = "Cruce de nota : " + Numero;
                            dr["Naturaleza"] = "C";
                            dr["Anulado"] = false;
                            dr["porcentaje"] = "0";
                            dr["base"] = "0";
                            dr["Nit"] = Nit;
                            dr["Documento"] = "";
                            dr["Valor"] = paratotal;
                            // The ID is an underscore followed by 24 hex digits of a new Guid, the
                            // same temporary-ID convention the note lines use. GuardarRecibos
                            // assigns its own GenerarID values regardless.
                            dr["ID"] = "_" + Guid.NewGuid().ToString("N").Substring(0, 24);

                            dtRecibo.Rows.Add(dr);

                            //Agregar la factura
                            dr = dtRecibo.NewRow();
                            // The second receipt line applies the same amount to the invoice, also
                            // with Naturaleza C. Example: note A15 of 500 against invoice F9
                            // yields two lines, Factura A15 Valor 500 and Factura F9 Valor 500.
                            // Because the receipt is saved approved, GuardarRecibos adds 500 to
                            // Creditos of each document's cxc row for the Mes taken from
                            // drarolorLogin, creating the row when missing.
                            dr["Factura"] = Factura;
                            dr["Descripcion"] = "Abono a factura : " + Factura;
                            dr["Naturaleza"] = "C";
                            dr["Anulado"] = false;
                            dr["porcentaje"] = "0";
                            dr["base"] = "0";
                            dr["Nit"] = Nit;
                            dr["Documento"] = "";
                            dr["Valor"] = totalrecibo;
                            dr["ID"] = "_" + Guid.NewGuid().ToString("N").Substring(0, 24);

                            dtRecibo.Rows.Add(dr);

                            // AcceptChanges marks both rows as unchanged. GuardarRecibos walks
                            // Rows, which includes unchanged rows, so both lines are still saved.
                            dtRecibo.AcceptChanges();

                            //Actualizar el recibo
                            if (guardado == 2)
                            {
                                // When editing, the receipt already linked to this note is reused.
                                // NotaEnRecibos finds a live receipt whose detail names the note
                                // number, and passing that number makes GuardarRecibos update it
                                // instead of reserving a new one. NotaEnRecibos runs through its
                                // own clsAccesoDatos rather than the shared adapter. With no
                                // match, numerorecibo stays empty and a new receipt is created.
                                DataTable dtNotaRecibo = NotaEnRecibos(Numero);
                                if (dtNotaRecibo.Rows.Count > 0) numerorecibo = dtNotaRecibo.Rows[0]["Numero"].ToString();
                            }
                            // The receipt is saved as approved for the note total, on the shared
                            // adapter and so inside this transaction. Its audit user is
                            // drarolorLogin.IdUsuario, not paraIdUsuario. GuardarRecibos disposes
                            // dtRecibo before returning.
                            numerorecibo = GuardarRecibos(paraidconsecutivorecibo, numerorecibo, false, Nit, "", "Cruce de cuenta", dtRecibo,
                                                            "", Fecha, drarolorLogin.IdUsuario, true, totalrecibo, sqlAdapt);

                        }
                    }
                }
               
                //Auditoría de la nueva nota
                string accion = "";
                // The audit action is NUEVO for any new number, even one saved already annulled.
                // For an existing number it is ANULAR when Anulado is set and EDITAR otherwise.
                if (guardado == 1) accion = "NUEVO";
                else
                {
                    if (Anulado) accion = "ANULAR";
                    else accion = "EDITAR";
                }

                // The audit row is written through the same adapter, so it commits or rolls back
                // together with the note.
                clsAuditoria.GuardarAuditoria("NOTAS CLIENTES", IdConsecutivo, Numero, DateTime.Now, accion, paraIdUsuario, sqlAdapt);

                // The commit comes only after every step, receipt and audit included. The number
                // returned afterwards is the final one, with its prefix.
                SqlTrans.Commit();

                return Numero;
            }
            catch (Exception ex)
            {
                // Before the rollback, the result of General.GetQuery on the last command is
                // captured and appended after "Query Error:" to the new exception's message. The
                // new exception keeps only the message and the inner exception of the original.
                string paranitombre = sqlAdapt.SelectCommand != null ? General.GetQuery(sqlAdapt.SelectCommand) : "";
                if (SqlTrans != null) SqlTrans.Rollback();
                throw new Exception(ex.Message + ". Query Error: " + paranitombre, ex.InnerException);
            }
            finally
            {
                // Cleanup always runs: the connection is closed if open, and the adapter,
                // transaction and tables are disposed. paradtDetalleNota comes from the caller but
                // is disposed here too, so the caller must not use that table after Guardar
                // returns or throws.
                if (SqlCnn.State == ConnectionState.Open) SqlCnn.Close();
                SqlCnn.Dispose();
                sqlAdapt.Dispose();
                if (SqlTrans != null) SqlTrans.Dispose();
                paradtDetalleNota.Dispose();
                dt.Dispose();
                dtNotaDetalle.Dispose();
            }
        }


        /// <summary>
        /// Seleccionar un Recibo
        /// </summary>
        public static DataTable SeleccionarRecibo(string Numero)
        {
            // Returns the full Recibos1 header of receipt Numero through its own clsAccesoDatos,
            // with a null Numero sent as an empty string. GuardarRecibos reads aprobado and Mes
            // from this row.
            clsAccesoDatos bd = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                string cnAdmitivo = ConfigurationManager.AppSettings["bdAdmitivo"];

                dt = bd.EjecutarQry(string.Format(@"select * 
                                                             from Recibos1 
                                                             where numero=@numero",
                                                               cnAdmitivo), new SqlParameter("numero", Numero ?? ""));
                return dt;
            }
            catch (Exception ex) { throw new Exception(ex.Message, ex.InnerException); }
            finally
            {
                bd = null;
                dt.Dispose();
            }
        }

        /// <summary>
        /// Seleccionar el detalle de un Recibo
        /// </summary>
        public static DataTable SeleccionarReciboDetalle(string Numero)
        {
            // Returns the detail lines of receipt Numero joined to their header. Nit falls back to
            // the header's Nit when the line's is NULL. GuardarRecibos uses these lines to undo
            // their effect on cxc before rewriting them.
            clsAccesoDatos bd = new clsAccesoDatos();
            DataTable dt = new DataTable();

            try
            {
                string cnAdmitivo = ConfigurationManager.AppSettings["bdAdmitivo"];

                dt = bd.EjecutarQry(string.Format(@"select r2.ID, r2.Numero, r2.Descripcion, ISNULL(r2.Nit,r1.Nit) as Nit, r2.Factura, 
                                                                r2.IdConceptoContable, r2.Naturaleza, 
                                                                r2.Valor, r2.porcentaje, r2.base, 
                                                                r2.Documento, r2.Anulado 
                                                                        from Recibos1 r1
                                                                        inner join Recibos2 r2 on r1.Numero=r2.Numero
                                                                         where r1.numero=@numero",
                                                               cnAdmitivo), new SqlParameter("numero", Numero ?? ""));

                return dt;
            }
            catch (Exception ex) { throw new Exception(ex.Message, ex.InnerException); }
            finally
            {
                bd = null;
                dt.Dispose();
            }
        }


        /// <summary>
        /// Guardar el documento en la tabla de recibos
        /// </summary>
        /// <returns>Retorna el numero del recibo</returns>
        public static string GuardarRecibos(string IdConsecutivo,
                                                    string Numero, bool Anulado,
                                                    string Nit, string CentroCosto, string Observaciones, DataTable dtDetalleRecibo,
                                                    string Caja, DateTime Fecha, string paraIdUsuario, bool paraAprobado, decimal paratotal, SqlDataAdapter sqlAdapt)
        {
            // Saves a receipt inside the caller's transaction. It opens no connection and never
            // commits, and relies on sqlAdapt's SelectCommand being bound to an open connection
            // and transaction, as Guardar sets it up. The flow mirrors Guardar: reserve a number
            // when Numero is blank, undo an approved stored receipt's effect on cxc, upsert
            // Recibos1, rewrite Recibos2, apply the new lines to cxc and customer follow-ups,
            // clear payment forms and audit.
            int guardado = 0;
            DataTable dt = new DataTable();
            DataTable dtTemp = new DataTable(); 

            try
            {
                string cnAdmitivo = ConfigurationManager.AppSettings["bdAdmitivo"];

                string s = "";

                //guardado: 1=NUEVO 2=EDITAR

                //Si el consecutivo es nuevo
                if (Numero.Trim() == "")
                {
                    // Number reservation works as in Guardar: clsConsecutivos on the shared
                    // adapter, giving prefix plus value.
                    guardado = 1;
                    Numero = clsConsecutivos.SeleccionarConsecutivo(IdConsecutivo, sqlAdapt);
                    string prefijo = clsConsecutivos.SeleccionarPrefijo(IdConsecutivo, sqlAdapt);
                    clsConsecutivos.AumentarConsecutivo(IdConsecutivo, Numero, prefijo, sqlAdapt);
                    Numero = prefijo + Numero;
                }
                else guardado = 2;


                //Saber si el nuevo numero existe//
                if (guardado == 1)
                {
                    //Seleccionar el Recibo
                    dt = SeleccionarRecibo(Numero);
                    // SeleccionarRecibo runs through clsAccesoDatos rather than sqlAdapt. A hit on
                    // the fresh number throws, and when called from Guardar this rolls back the
                    // whole save.
                    if (dt.Rows.Count > 0)
                    {
                        throw new Exception(string.Format(@"Ya existe un registro con el nuevo consecutivo generado por el sistema. Numero: {0}, por favor comuníquese con el administrador del sistema!", Numero));
                    }
                }

                //Ajustar el  cxc
                s = "";
                // Undo phase for an edit. If the stored receipt is approved (a blank aprobado
                // counts as approved), each live line takes its Valor back off cxc: from Creditos
                // for C lines and from Debitos for D lines. The match uses the receipt's stored
                // Mes, the line's Factura as number and its Nit. Naturaleza is upper-cased, so c
                // and d work too. Example: a stored C line of 500 against F9 lowers F9's Creditos
                // by 500 before the new lines add theirs. dt.Rows[0] requires the receipt to
                // exist.
                if (guardado == 2)
                {
                    //Seleccionar el recibo
                    dt = SeleccionarRecibo(Numero);

                    //Verificar si vamos a Actualizar las CxC y el detalle si está aprobado el Recibo
                    if (bool.Parse((dt.Rows[0]["aprobado"].ToString() == "") ? "True" : dt.Rows[0]["aprobado"].ToString()))
                    {
                        // Seleccionar el detalle del recibo
                        dtTemp = SeleccionarReciboDetalle(Numero);

                        //Actualizar CxC
                        for (int i = 0; i < dtTemp.Rows.Count; i++)
                        {
                            //Si está anulado continuar con el siguiente
                            if (Convert.ToBoolean(dtTemp.Rows[i]["Anulado"])) continue;

                            //Validar la naturaleza del registro
                            switch (dtTemp.Rows[i]["Naturaleza"].ToString().ToUpper())
                            {
                                //Si es C
                                case "C":
                                    // The if exists guard checks Mes and Numero, while the UPDATE
                                    // also filters on Nit, so a matching document stored under
                                    // another customer is left unchanged.
                                    s = string.Format(@"if exists(select numero from cxc where Mes=@mes AND Numero=@numero)
	                                                        update cxc
	                                                        set Creditos=Creditos - @valor
	                                                        where Mes=@mes
		                                                    and Numero=@numero
                                                            and Nit=@nit",
                                                        cnAdmitivo);
                                    break;
                                //Si es D
                                case "D":
                                    s = string.Format(@"if exists(select numero from cxc where Mes=@mes AND Numero=@numero)
	                                                        update cxc
	                                                        set Debitos=Debitos - @valor
	                                                        where Mes=@mes
		                                                    and  Numero=@numero
                                                            and Nit=@nit",
                                                        cnAdmitivo);
                                    break;
                            }

                            sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", dtTemp.Rows[i]["Factura"]);
                            sqlAdapt.SelectCommand.Parameters.AddWithValue("nit", dtTemp.Rows[i]["Nit"].ToString());
                            sqlAdapt.SelectCommand.Parameters.AddWithValue("mes", dt.Rows[0]["Mes"].ToString());
                            // The value taken back is the Valor stored in Recibos2, parsed as
                            // decimal without rounding.
                            sqlAdapt.SelectCommand.Parameters.AddWithValue("valor", decimal.Parse(dtTemp.Rows[i]["Valor"].ToString()));
                            sqlAdapt.SelectCommand.CommandText = s;
                            sqlAdapt.SelectCommand.ExecuteNonQuery();
                            sqlAdapt.SelectCommand.Parameters.Clear();
                        }
                    }
                }

                //Insertar o actualizar en la tabla principal
                s = string.Format(@"if exists(select numero from Recibos1 where numero=@numero) 
                                            update Recibos1
	                                            set Anulado=@anulado,
                                                    Nit=@nit,
                                                    IdCentroCosto=@idcentrocosto,
                                                    Observaciones=@observaciones,                                                    
                                                    IdConsecutivo=@idconsecutivo,
                                                    IdCaja=@idcaja,
                                                    fecha=@fecha,
                                                    aprobado=@aprobado,
                                                    total=@total

	                                        where numero=@numero
                                            else
	                                        insert into Recibos1(Numero, Mes, Anulado, Nit, IdCentroCosto, fecha, Observaciones, IdUsuario, IdConsecutivo, IdCaja, fechacreacion, aprobado, total)
	                                        values (@numero, @mes, @anulado, @nit, @idcentrocosto, @fecha, @observaciones, @idusuario, @idconsecutivo, @idcaja, GETDATE(), @aprobado, @total)",
                                            cnAdmitivo);

                // The header is upserted with if exists/else on numero. The update branch leaves
                // Mes, IdUsuario and fechacreacion alone, so they keep the values from the first
                // save, and fechacreacion comes from the server's GETDATE(). Mes is the first six
                // characters of drarolorLogin.Mes, which must be at least that long or Substring
                // throws.
                sqlAdapt.SelectCommand.CommandText = s;
                sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", Numero);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                sqlAdapt.SelectCommand.Parameters.AddWithValue("anulado", Anulado);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("nit", Nit);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idcentrocosto", CentroCosto);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("fecha", Fecha);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("observaciones", Observaciones);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idusuario", paraIdUsuario);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idconsecutivo", IdConsecutivo);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("idcaja", Caja);
                
                // aprobado is stored as given. Guardar always passes true, and that is what lets
                // the apply phase below post to cxc.
                sqlAdapt.SelectCommand.Parameters.AddWithValue("aprobado", paraAprobado);
                sqlAdapt.SelectCommand.Parameters.AddWithValue("total", paratotal);
                sqlAdapt.SelectCommand.ExecuteNonQuery();
                sqlAdapt.SelectCommand.Parameters.Clear();

                //Eliminar detalle
                s = string.Format(@"delete Recibos2 where numero=@numero",
                                    cnAdmitivo);

                // As in Guardar, the whole detail is deleted and reinserted from dtDetalleRecibo,
                // so the table must contain every line the receipt should keep.
                sqlAdapt.SelectCommand.CommandText = s;
                sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", Numero);
                sqlAdapt.SelectCommand.ExecuteNonQuery();
                sqlAdapt.SelectCommand.Parameters.Clear();

                
                //Guardar el Detalle del recibo
                string ID = "";

                //Evaluar vendedor
                if (!dtDetalleRecibo.Columns.Contains("idvendedor")) dtDetalleRecibo.Columns.Add("idvendedor", typeof(string)); 
                
                // IDs are always regenerated from the receipt number and the row index, whatever
                // the ID column holds, so the temporary underscore IDs put in by Guardar never
                // reach Recibos2. Before this loop an idvendedor column is added to the table when
                // it is missing.
                for (int i = 0; i < dtDetalleRecibo.Rows.Count; i++)
                {
                    ID = GenerarID(Numero, i);

                    s = string.Format(@"insert into Recibos2(ID, Numero, Factura, Valor, Descripcion, Naturaleza, Anulado, IdConceptoContable, documento, porcentaje, base, nit)
                                                values(@id, @numero, @factura, @valor, @descripcion, @naturaleza, @anulado, @idconceptocontable, @documento, @porcentaje, @base, @nit)",
                                            cnAdmitivo);

                    sqlAdapt.SelectCommand.CommandText = s;
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("id", ID);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", Numero);
                    // Nit, Factura, Descripcion, Naturaleza, Anulado, IdConceptoContable and
                    // Documento are passed as raw cell objects, so a DBNull cell is sent as SQL
                    // NULL. Valor must parse as decimal, while porcentaje and base default to 0
                    // when blank.
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("nit", dtDetalleRecibo.Rows[i]["Nit"]);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("factura", dtDetalleRecibo.Rows[i]["Factura"]);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("valor", decimal.Parse(dtDetalleRecibo.Rows[i]["Valor"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("descripcion", dtDetalleRecibo.Rows[i]["Descripcion"]);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("naturaleza", dtDetalleRecibo.Rows[i]["Naturaleza"]);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("anulado", dtDetalleRecibo.Rows[i]["Anulado"]);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("idconceptocontable", dtDetalleRecibo.Rows[i]["IdConceptoContable"]);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("documento", dtDetalleRecibo.Rows[i]["Documento"]);
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("porcentaje", decimal.Parse(dtDetalleRecibo.Rows[i]["porcentaje"].ToString() == "" ? "0" : dtDetalleRecibo.Rows[i]["porcentaje"].ToString()));
                    sqlAdapt.SelectCommand.Parameters.AddWithValue("base", decimal.Parse(dtDetalleRecibo.Rows[i]["base"].ToString() == "" ? "0" : dtDetalleRecibo.Rows[i]["base"].ToString()));
                    sqlAdapt.SelectCommand.ExecuteNonQuery();
                    sqlAdapt.SelectCommand.Parameters.Clear();



                    //Si no está anulada
                    if (!Anulado)
                    {
                        //Si el registro está anulado saltar al siguiente registro
                        if (Convert.ToBoolean(dtDetalleRecibo.Rows[i]["Anulado"])) continue;

                        //Si se tiene aprobado el recibo
                        if (paraAprobado)
                        {

                            // Apply phase for a live receipt: annulled lines are skipped. When the
                            // receipt is approved, a line with no Factura is skipped entirely,
                            // including the follow-up step below. Lines of an annulled receipt
                            // stay in Recibos2 but touch neither cxc nor follow-ups.
                            if (dtDetalleRecibo.Rows[i]["Factura"].ToString().Trim() == "") continue;


                            //Asignarlo a la CxC de la Factura
                            //Validar la naturaleza
                            switch (dtDetalleRecibo.Rows[i]["Naturaleza"].ToString().ToUpper())
                            {
                                //Si es C
                                case "C":
                                    // A C line upserts the document's cxc row for the receipt's
                                    // Mes. An existing row gains the rounded Valor in Creditos and
                                    // takes this line's Nit. A missing row is created with zero
                                    // SaldoInicial and Debitos, Creditos equal to the value, and
                                    // Fecha as both date and due date. Math.Round sends halves to
                                    // the even neighbour: 150.5 becomes 150 and 151.5 becomes 152.
                                    sqlAdapt.SelectCommand.CommandText = string.Format(@"if exists(select numero from CxC where mes=@mes and numero=@numero)
                                                                                        update CxC
                                                                                        set Creditos=Creditos+ @valor, nit=@nit
                                                                                        where mes=@mes and numero=@numero 
                                                                                    else
                                                                                        insert into CxC(Numero, Mes, Nit, Anulado, Fecha, Vencimiento, SaldoInicial, Debitos, Creditos)
                                                                                        values(@numero, @mes, @nit, @anulado, @fecha, @vencimiento, @saldoinicial, @debitos, @valor)",cnAdmitivo);
                                    sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", dtDetalleRecibo.Rows[i]["Factura"].ToString());
                                    sqlAdapt.SelectCommand.Parameters.AddWithValue("mes", drarolorLogin.Mes.Substring(0, 6));
                                    sqlAdapt.SelectCommand.Parameters.AddWithValue("Nit", dtDetalleRecibo.Rows[i]["Nit"].ToString());
                                    // Anulado is bound as the cell's text. Lines that reach this
                                    // point are never annulled, so the text is always False.
                                    sqlAdapt.SelectCommand.Parameters.AddWithValue("Anulado", dtDetalleRecibo.Rows[i]["Anulado"].ToString());
                                    sqlAdapt.SelectCommand.Parameters.AddWithValue("Fecha", Fecha);
                                    sqlAdapt.SelectCommand.Parameters.AddWithValue("Vencimiento", Fecha);
                                    sqlAdapt.SelectCommand.Parameters.AddWithValue("SaldoInicial", 0);
                                    sqlAdapt.SelectCommand.Parameters.AddWithValue("Debitos", 0);
                                    sqlAdapt.SelectCommand.Parameters.AddWithValue("valor", Math.Round(decimal.Parse(dtDetalleRecibo.Rows[i]["Valor"].ToString())));
                                    sqlAdapt.SelectCommand.ExecuteNonQuery();
                                    sqlAdapt.SelectCommand.Parameters.Clear();
                                    break;
                                //Si es D
                                case "D":
                                    // A D line mirrors the C case, with the roles carried by the
                                    // parameter names. @creditos holds the rounded Valor and is
                                    // added to Debitos. The INSERT lists @creditos under Debitos
                                    // and @debitos, which is 0, under Creditos. Example: a D line
                                    // of 80.4 adds 80 to Debitos.
                                    sqlAdapt.SelectCommand.CommandText = string.Format(@"if exists(select numero from CxC where mes=@mes and numero=@numero)
                                                                                            update CxC
                                                                                            set Debitos=Debitos+@creditos, nit=@nit
                                                                                            where mes=@mes and numero=@numero 
                                                                                        else
                                                                                            insert into CxC(Numero, Mes, Nit, Anulado, Fecha, Vencimiento, SaldoInicial, Debitos, Creditos)
                                                                                            values(@numero, @mes, @nit, @anulado, @fecha, @vencimiento, @saldoinicial, @creditos, @debitos)",cnAdmitivo);
                                    sqlAdapt.SelectCommand.Parameters.AddWithValue("Numero", dtDetalleRecibo.Rows[i]["Factura"].ToString());
                                    sqlAdapt.SelectCommand.Parameters.AddWithValue("Mes", drarolorLogin.Mes.Substring(0, 6));
                                    sqlAdapt.SelectCommand.Parameters.AddWithValue("Nit", dtDetalleRecibo.Rows[i]["Nit"].ToString());
                                    sqlAdapt.SelectCommand.Parameters.AddWithValue("Anulado", dtDetalleRecibo.Rows[i]["Anulado"].ToString());
                                    sqlAdapt.SelectCommand.Parameters.AddWithValue("Fecha", Fecha);
                                    sqlAdapt.SelectCommand.Parameters.AddWithValue("Vencimiento", Fecha);
                                    sqlAdapt.SelectCommand.Parameters.AddWithValue("SaldoInicial", 0);
                                    sqlAdapt.SelectCommand.Parameters.AddWithValue("Debitos", 0);
                                    sqlAdapt.SelectCommand.Parameters.AddWithValue("Creditos", Math.Round(decimal.Parse(dtDetalleRecibo.Rows[i]["Valor"].ToString())));
                                    
                                    sqlAdapt.SelectCommand.ExecuteNonQuery();
                                    sqlAdapt.SelectCommand.Parameters.Clear();
                                    break;
                            }
                        }


                        //Actualizar el estado de cuenta
                        if (!String.IsNullOrEmpty(dtDetalleRecibo.Rows[i]["Factura"].ToString()))
                        {
                            // Runs for every live line that names a Factura, approved or not. Open
                            // follow-ups (cerrado 0) for that document and customer are closed,
                            // marked cumplido, linked to this receipt and get the line's
                            // description appended after a space. Rows already closed are
                            // excluded, so saving the receipt again does not append twice.
                            sqlAdapt.SelectCommand.CommandText = string.Format(@" update clientesseguimientos
                                                                                    set cerrado=@cerrado, cumplido=@cumplido, recibo=@recibo, notacliente= notacliente + ' ' + @notacliente
                                                                                    where cerrado=0 and documento=@numero  and nit=@nit ",cnAdmitivo);
                            
                            sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", dtDetalleRecibo.Rows[i]["Factura"].ToString());
                            sqlAdapt.SelectCommand.Parameters.AddWithValue("nit", dtDetalleRecibo.Rows[i]["Nit"].ToString());
                            sqlAdapt.SelectCommand.Parameters.AddWithValue("recibo", Numero);
                            sqlAdapt.SelectCommand.Parameters.AddWithValue("cerrado", true);
                            sqlAdapt.SelectCommand.Parameters.AddWithValue("cumplido", true);
                            sqlAdapt.SelectCommand.Parameters.AddWithValue("notacliente", dtDetalleRecibo.Rows[i]["Descripcion"].ToString());
                            sqlAdapt.SelectCommand.ExecuteNonQuery();
                            sqlAdapt.SelectCommand.Parameters.Clear();
                        }
                    }
                }


                //Eliminar las formas de pago
                s = string.Format(@"delete FormasPago where numero=@numero",
                                            cnAdmitivo);
                // All FormasPago rows of the receipt number are deleted and none are written here,
                // so a receipt saved through this method ends with no payment forms.
                sqlAdapt.SelectCommand.CommandText = s;
                sqlAdapt.SelectCommand.Parameters.AddWithValue("numero", Numero);
                sqlAdapt.SelectCommand.ExecuteNonQuery();
                sqlAdapt.SelectCommand.Parameters.Clear();
                
                //Auditoría de el nuevo recibo
                string accion = "";
                // The audit action follows the same rule as in Guardar. The user recorded is
                // drarolorLogin.IdUsuario rather than paraIdUsuario, and the row is written
                // through the caller's transaction.
                if (guardado == 1) accion = "NUEVO";
                else
                {
                    if (Anulado) accion = "ANULAR";
                    else accion = "EDITAR";
                }

                clsAuditoria.GuardarAuditoria("RECIBOS DE CAJAS", IdConsecutivo, Numero, DateTime.Now, accion, drarolorLogin.IdUsuario, sqlAdapt);

                
                // Returns the final receipt number with its prefix, which Guardar keeps in
                // numerorecibo. The finally block also disposes dtDetalleRecibo, which the caller
                // supplied.
                return Numero;
            }
            catch (Exception ex) { throw new Exception(ex.Message, ex.InnerException); }
            finally
            {
                dtTemp.Dispose();
                dt.Dispose();
                dtDetalleRecibo.Dispose();
            }
        }

        /// <summary>
        /// Métodos Privados
        /// </summary>
        #region 

        /// <summary>
        /// Generar el ID de la tabla SQL
        /// </summary>
        /// <param name="Numero">Numero del documento</param>
        /// <param name="fila">Fila del detalle</param>
        private static string GenerarID(string Numero, int fila)
        {
            // Delegates to General.GenerarID with the document number, the fixed argument 6 and
            // the row index. Guardar and GuardarRecibos pass their loop index, so each row in one
            // save gets a distinct index.
            return General.GenerarID(Numero, 6, fila);
        }

        #endregion
    }
}
